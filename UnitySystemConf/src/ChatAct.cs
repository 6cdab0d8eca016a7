/*
 * Runs the floating, draggable world chat icon panel. Dragging moves the panel and sets m_bIsDrag,
 * which CameraAnim reads to pause camera rotation. When a drag ends, the panel's active state is
 * saved as 1 or 0 in PlayerPrefs under a per-user key. Clicking toggles the CreatePlayerChat panel
 * in world chat mode. RefreshChatIconShow reads the saved value back to show or hide this panel,
 * and SetChatPoint keeps the unread union chat count label in step.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

class ChatAct : UIBasePanel
{
    public String floatChatIconShow;              //世界聊天 显示内容[0/1][隐藏标识1/2/3](0:隐藏; 1:显示),(隐藏标识0/1/2:勾选了表示只要有世界聊天内容就显示)

    private Vector2 m_vIconPos;

    private UI_ChatActUI m_uiChatAct = null;

    private bool m_bIsChatActInit;
    public bool m_bIsDrag;
    public ChatAct(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        this.m_bIsChatActInit = false;
    }

    protected override void InitView()
    {
        base.InitView();

        m_bIsChatActInit = true;

        m_uiChatAct = FrameObj.GetComponent<UI_ChatActUI>();

        UIEventListener.Get(m_uiChatAct.m_Button_ChatAct).onDrag = OnIconDrag;
        UIEventListener.Get(m_uiChatAct.m_Button_ChatAct).onClick = OnIconClicked;
        UIEventListener.Get(m_uiChatAct.m_Button_ChatAct).onDragEnd = OnIconDragEnd;
    }
    public void OnIconDragEnd(GameObject go)
    {
        m_bIsDrag = false;
        // Only the panel's visibility at drag end is saved here, not the icon's position.
        int IsActive = FrameObj.activeSelf == true ? 1 : 0;
        SaveChatIconShowInfo(IsActive);
    }

    public void OnIconClicked(GameObject go)
    {
        CreatePlayerChat mCreatePlayerChatFram = Mgr.UI.GetPanel<CreatePlayerChat>(FrameID.FRAME_CREATEPLAERCHAT);
        if (mCreatePlayerChatFram.actived)
        {
            Mgr.UI.DeActive(FrameID.FRAME_CREATEPLAERCHAT);
        }
        else
        {
            Mgr.UI.Active(FrameID.FRAME_CREATEPLAERCHAT, CreatePlayerChat.ChatType.WorldChat);
        }

        SetChatPoint(false);       
    }

    public void OnIconDrag(GameObject go, Vector2 delta)
    {
        m_bIsDrag = true;
        UIRoot root = GUIRoot.Instance.gameObject.GetComponent<UIRoot>();
        if (root)
        {
            // pixelSizeAdjustment converts screen pixel deltas into UIRoot units, so the icon
            // keeps pace with the pointer under UIRoot scaling.
            m_vIconPos += delta * root.pixelSizeAdjustment;
            FrameObj.transform.localPosition = m_vIconPos;
        }
        else
        {
            m_vIconPos += delta;
            FrameObj.transform.localPosition = m_vIconPos;
        }
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        FrameObj.SetActive(true);

        SetChatPoint(false);
    }

    public bool IsChatIconShow()
    {
        // With no stored key the icon counts as shown. Otherwise the first '|' field must parse to
        // a number above zero; e.g. "1" shows it and "0" hides it.
        bool ret = true;
        string str = JsonHashIDs.FloatChatIconInfo + UnitySystemConf.SystemData.uID;
        if (PlayerPrefs.HasKey(str))
        {
            string[] s = GetChatInfo();
            if (s.Length > 0 && int.Parse(s[0]) > 0)
            {
                ret = true;
            }
            else
            {
                ret = false;
            }
        }

        return ret;
    }

    //读取本地保存[世界聊天按钮显示隐藏] [世界聊天按钮的类型] 信息。
    public string[] GetChatInfo()
    {
        string str = JsonHashIDs.FloatChatIconInfo + UnitySystemConf.SystemData.uID;
        floatChatIconShow = PlayerPrefs.GetString(str);
        return floatChatIconShow.Split("|".ToCharArray());
    }
    //存储本地[世界聊天按钮显示隐藏] [世界聊天按钮的类型] 信息。
    public void SaveChatIconShowInfo(int floatChatIconShow)
    {
        string str = JsonHashIDs.FloatChatIconInfo + UnitySystemConf.SystemData.uID;
        string floatChatIconShowStr = floatChatIconShow.ToString();
        // Only the number is stored, so GetChatInfo splits it into a single field.
        PlayerPrefs.SetString(str, floatChatIconShowStr);
    }

    public void ShowOpenTip()
    {
        CData_AttributeName_Element element;
        element = CData_AttributeName.GetInstance().GetValue_ByIndex("ActChatOpenTip");
        if (element.GetError())
        {
            return;
        }
        m_uiChatAct.m_GameObject_opentip.SetActive(true);
        TweenScale tweenMail = m_uiChatAct.m_GameObject_opentip.GetComponent<TweenScale>();
        tweenMail.ResetToBeginning();
        tweenMail.PlayForward();
        // The coroutine runs on Mgr.Instance and hides the tip after five seconds; each call
        // starts its own timer.
        Mgr.Instance.StartCoroutine(CloseOpenTip());
    }

    IEnumerator CloseOpenTip()
    {
        yield return new WaitForSeconds(5);
        m_uiChatAct.m_GameObject_opentip.SetActive(false);
    }

    public void RefreshChatIconShow()
    {
        if (IsChatIconShow())
        {

            Active(null);
        }
        else
        {
            DeActive();
        }

        // The city screen's chat button is set to the opposite of the icon's saved state, so it
        // appears while the icon is hidden.
        if (UI_CityMainLogic.Instance().m_UIinfo)
            UI_CityMainLogic.Instance().m_UIinfo.m_Button_chatinto.SetActive(!IsChatIconShow());
    }

    public void SetChatPoint(bool bVisible)
    {
        if (!m_uiChatAct)
        {
            return;
        }
        m_uiChatAct.m_Label_unionchatPointNum.text = UnitySystemConf.SystemData.m_lArmyChatInfo.m_unReadChatMsgNum.ToString();
        // Parses as (0 == count) == false, so the label is visible only when the unread count is
        // nonzero.
        m_uiChatAct.m_Label_unionchatPointNum.gameObject.SetActive(0 == UnitySystemConf.SystemData.m_lArmyChatInfo.m_unReadChatMsgNum == false);
      
    }
}

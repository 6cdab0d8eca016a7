/*
 * Shows a small chat strip on the HUD that lists recent chat lines and opens the full world chat
 * window when clicked. InitView hooks up the clicks, prepares a hidden template row and reads two
 * Y positions from configuration; ActiveComplete then moves the panel to one of them. Each
 * AddchatinfoMiniui call clones the template, records the row's height and calls ChatListSort,
 * which drops the oldest row once the rows fill the panel and stacks the rest upward from the
 * newest. chatListInfos and chatHInfos share the same row objects and must stay in step.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

class CChatMiniNew : UIBasePanel
{
    public UI_ChatInfoMiniUI m_UIInfo;

    /// <summary>
    /// Y positions for the panel in the main city and on other maps, read from the "ChatMiniMapPos"
    /// parameter as "city;map"; both stay 0 when the entry reports an error or has fewer than two
    /// parts.
    /// </summary>
    private int nY_maincity;
    private int nY_map;

    /// <summary>
    /// Live rows in arrival order, oldest at index 0; ChatListSort trims from the front and lays
    /// out from the end.
    /// </summary>
    public List<GameObject> chatListInfos = new List<GameObject>();
    /// <summary>
    /// Label height of each live row, keyed by the same objects held in chatListInfos.
    /// </summary>
    public Dictionary<GameObject, int> chatHInfos = new Dictionary<GameObject, int>();

    public CChatMiniNew(FrameID id, Enum_PrefabName resName, eUIPrioType impower = default(eUIPrioType))
        : base(id, resName, impower)
    {
    }

    public override void Active(System.Object arg)
    {
        base.Active(arg);
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        ChangePos();
    }

    protected override void InitView()
    {
        base.InitView();
        m_UIInfo = FrameObj.GetComponent <UI_ChatInfoMiniUI>();
        UIEventListener.Get(m_UIInfo.m_GameObject_ChatInfoMini).onClick = new UIEventListener.VoidDelegate(OpenChatUI);
        UIEventListener.Get(m_UIInfo.m_Button_ChatAct).onClick = new UIEventListener.VoidDelegate(OpenChatUI);

        // The component and its label references go on the template, so every Instantiate copy
        // already carries them; the template itself is hidden and only clones are shown.
        UIChatInfoMiniInfo info = m_UIInfo.m_ChatInfoMinixx.AddComponent<UIChatInfoMiniInfo>();
        info.m_ChatChannel = m_UIInfo.m_ChatChannel;
        info.m_ChatInfoMini = m_UIInfo.m_ChatInfoMini;
        info.m_Sprite_ChannelBG = m_UIInfo.m_Sprite_ChannelBG;
        if (info.gameObject.activeSelf)
        {
            info.gameObject.SetActive(false);
        }

        CData_ParameterConfig_Element _element = CData_ParameterConfig.GetInstance().GetValue_ByIndex("ChatMiniMapPos");
        if (!_element.GetError())
        {
            string[] strInfo = _element.m_Value.Split(new char[] { ';' });
            if (strInfo.Length >= 2)
            {
                // int.Parse throws if either part is not an integer.
                nY_maincity = int.Parse(strInfo[0]);
                nY_map = int.Parse(strInfo[1]);
            }
        }


        SetScreenAdapt();
    }

    /// <summary>
    /// The panel's first local position is cached once, so repeated adapt calls offset from it
    /// instead of stacking the deltas.
    /// </summary>
    bool bInitScreenAdapt = false;
    UnityEngine.Vector3 frameObjVec3;
    public override void SetScreenAdapt()
    {
        ScreenAdapt adapt = GUIRoot.Instance.GetScreenAdapt();
        if (!adapt.m_bUseFullScreen && adapt.m_bUseCameraFov)
        {
            return;
        }

        if (!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;
            frameObjVec3 = frameObj.transform.localPosition;
        }

        float adaptX = frameObjVec3.x + adapt.m_fAdaptDeltaX;
        float adaptY = frameObjVec3.y - adapt.m_fAdaptDeltaY;
        float adaptZ = frameObjVec3.z;
        frameObj.transform.localPosition = new Vector3(adaptX, adaptY, adaptZ);
    }

    public override void DeActive()
    {
        base.DeActive();
    }
    private void OpenChatUI(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_CREATEPLAERCHAT, CreatePlayerChat.ChatType.WorldChat, true, eUIPrioType.Prio_Default);
    }

    public void ChangePos()
    {
        // Only Y changes; X and Z keep whatever SetScreenAdapt or the prefab set.
        int nY = UISceneLoading.Instance.m_SceneType == SceneType.mainCity ? nY_maincity : nY_map;
        UnityEngine.Vector3 vec3 = frameObj.transform.localPosition;
        frameObj.transform.localPosition = new Vector3(vec3.x, nY, vec3.z);
    }

    public void AddchatinfoMiniui(string strChannel, string strText)
    {
        if (m_UIInfo == null)
            return;
       

        // The filtered text, not the raw input, is what the row displays.
        string strChatContent = GameUtility.GetInstance().CheckUndueWord(strText);

        GameObject go_chatInfoMini = (GameObject)GameObject.Instantiate(m_UIInfo.m_ChatInfoMinixx);
        UIChatInfoMiniInfo chatInfoMini = go_chatInfoMini.GetComponent <UIChatInfoMiniInfo>();
        // Parenting under the chat container places the row inside its UIPanel, whose view size
        // ChatListSort uses.
        go_chatInfoMini.transform.parent = m_UIInfo.m_GameObject_ChatInfoMini.transform;
        go_chatInfoMini.transform.localScale = Vector3.one;
        go_chatInfoMini.SetActive(true);

        chatInfoMini.m_ChatChannel.text = strChannel;
        chatInfoMini.m_ChatInfoMini.onAddEmoj = new UILabel.EmojDelegate(GameUtility.GetInstance().SetEmojAtlas);

        chatInfoMini.m_ChatInfoMini.text = strChatContent;
        // Height is read after the text is assigned, so it reflects the content just set.
        int indexY = (int)chatInfoMini.m_ChatInfoMini.localSize.y;

        chatListInfos.Add(go_chatInfoMini);
        chatHInfos.Add(go_chatInfoMini, indexY);

        ChatListSort();
    }

    public void ClearInfo()
    {
        foreach (KeyValuePair<GameObject, int> kvp in chatHInfos)
        {
            UnityEngine.Object.Destroy(kvp.Key);
        }

        chatHInfos.Clear();
        chatListInfos.Clear();
    }

    private void ChatListSort()
    {
        float ViewSize_Y = 0f;
        UIPanel m_UIPanel = m_UIInfo.m_GameObject_ChatInfoMini.GetComponent<UIPanel>();
        if (m_UIPanel != null)
        {
            ViewSize_Y = m_UIPanel.GetViewSize().y;
        }

        //找出 要删除的信息
        float WaitForDelete_Y = 10f;
        foreach (int y in chatHInfos.Values)
        {
            WaitForDelete_Y += y;
        }

        if (WaitForDelete_Y >= ViewSize_Y)
        {
            if (chatHInfos.ContainsKey(chatListInfos[0]))
            {
                UnityEngine.Object.Destroy(chatListInfos[0]);
                chatHInfos.Remove(chatListInfos[0]);
            }
            chatListInfos.RemoveAt(0);
        }

        // Rows are stacked from the newest upward, each placed at its running height minus half
        // the view; with a view of 200 and heights 30 (older) and 40 (newest), the newest sits at
        // 40 - 100 = -60 and the older at 70 - 100 = -30.
        float currentY = 0;
        for (int i = chatListInfos.Count - 1; i >= 0; i--)
        {
            if (chatHInfos.ContainsKey(chatListInfos[i]))
            {
                currentY = currentY + chatHInfos[chatListInfos[i]];
                chatListInfos[i].transform.localPosition = new Vector3(m_UIInfo.m_ChatInfoMinixx.transform.localPosition.x, currentY - (ViewSize_Y / 2f), 0);
            }
        }
    }



    public class UIChatInfoMiniInfo : MonoBehaviour
    {
        public UILabel m_ChatInfoMini;
        public UISprite m_Sprite_ChannelBG;
        public UILabel m_ChatChannel;
    }
}

/*
 * Shows a scrolling chat log built from two hidden template rows, one for other players and one
 * for the local player. InitView attaches a reference-holding component to each template and hides
 * it. Addchatinfoui_Other and Addchatinfoui_My clone a template, fill it from a ChatInfo, and
 * record the label height. They append the row and call ChatListSort, which drops the oldest row
 * beyond 80 and restacks every row upward from the newest.
 */
using UnityEngine;
using System.Collections.Generic;

class CPlayerChatNew : UIBasePanel
{
    /// <summary>
    /// Holds label and sprite references on the template. When Unity instantiates the template,
    /// references to objects inside it are remapped to the copies, so each clone's component points
    /// at its own widgets.
    /// </summary>
    public class UIChatInfoOther : MonoBehaviour
    {
        public UISprite m_ChatOtherBG;
        public UILabel m_Label_playerlevel;
        public UILabel m_Label_playername;
        public UILabel m_Label_ChatInfo;
        public UISprite m_ChatInfo_HeadIcon;
        public UISprite m_ChatInfo_HeadWide;
    }

    public class UIChatInfoMy : MonoBehaviour
    {
        public UISprite m_ChatMyBG;
        public UILabel m_Label_Mylevel;
        public UILabel m_Label_Myname;
        public UILabel m_Label_ChatMyInfo;
        public UISprite m_ChatMy_HeadIcon;
        public UISprite m_ChatMy_HeadWide;
    }

    public UI_PlayerChatNewUI m_UIInfo;

    /// <summary>
    /// Rows in arrival order: index 0 is the oldest and the last index is the newest.
    /// </summary>
    public List<GameObject> chatListInfos = new List<GameObject>();

    /// <summary>
    /// Row to label height in pixels, used to stack the rows.
    /// </summary>
    public Dictionary<GameObject, int> chatHInfos = new Dictionary<GameObject, int>();
    private int nMaxListNum = 80;

    public CPlayerChatNew(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default) :
        base(id, resName, impower)
    {

    }
    
    public override void Active(object arg)
    {
        base.Active(arg);
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
    }

    protected override void InitView()
    {
        base.InitView();
        m_UIInfo = FrameObj.GetComponent<UI_PlayerChatNewUI>();

        // The component is attached to the template, so every Instantiate copy carries a filled
        // one.
        UIChatInfoOther chatInfoOther = m_UIInfo.m_GameObject_ChatOther.AddComponent<UIChatInfoOther>();
        chatInfoOther.m_ChatOtherBG = m_UIInfo.m_ChatOtherBG;
        chatInfoOther.m_Label_playerlevel = m_UIInfo.m_Label_playerlevel;
        chatInfoOther.m_Label_playername = m_UIInfo.m_Label_playername;
        chatInfoOther.m_Label_ChatInfo = m_UIInfo.m_Label_ChatInfo;
        chatInfoOther.m_ChatInfo_HeadIcon = m_UIInfo.m_ChatInfo_HeadIcon;
        chatInfoOther.m_ChatInfo_HeadWide = m_UIInfo.m_ChatInfo_HeadWide;
        // The template stays hidden, and only the clones are activated.
        if (chatInfoOther.gameObject.activeSelf == true)
        {
            chatInfoOther.gameObject.SetActive(false);
        }
        UIChatInfoMy chatInfoMy = m_UIInfo.m_GameObject_ChatMy.AddComponent<UIChatInfoMy>();
        chatInfoMy.m_ChatMyBG = m_UIInfo.m_ChatMyBG;
        chatInfoMy.m_Label_Mylevel = m_UIInfo.m_Label_Mylevel;
        chatInfoMy.m_Label_Myname = m_UIInfo.m_Label_Myname;
        chatInfoMy.m_Label_ChatMyInfo = m_UIInfo.m_Label_ChatMyInfo;
        chatInfoMy.m_ChatMy_HeadIcon = m_UIInfo.m_ChatMy_HeadIcon;
        chatInfoMy.m_ChatMy_HeadWide = m_UIInfo.m_ChatMy_HeadWide;
        if (chatInfoMy.gameObject.activeSelf == true)
        {
            chatInfoMy.gameObject.SetActive(false);
        }
    }

    public void Addchatinfoui_Other(ChatInfo ci)
    {
        GameObject go = (GameObject)UnityEngine.Object.Instantiate(m_UIInfo.m_GameObject_ChatOther);
        UIChatInfoOther chatinfoother = go.GetComponent<UIChatInfoOther>();
        go.transform.parent = m_UIInfo.m_uipos.transform;
        go.transform.localScale = Vector3.one;
        go.SetActive(true);

        chatinfoother.m_Label_playerlevel.text = ci.m_ucSrcLvl.ToString();
        chatinfoother.m_Label_playername.text = ci.m_szSrcName;
        chatinfoother.m_Label_ChatInfo.text = ci.m_szContent;
        // m_ucFlag1 is the head picture id. m_ucFlag2 is looked up as head type 2 to choose the
        // frame sprite.
        int headiconid = ci.m_ucFlag1;
        int goodname = ci.m_ucFlag2;
		StaticMethod.SetPlayHeadPic(chatinfoother.m_ChatInfo_HeadIcon,headiconid);
        chatinfoother.m_ChatInfo_HeadWide.spriteName = CData_PlayerHead.GetInstance().GetValue_ByHeadTypeAndHeadID(2, goodname).m_HeadIcon;

        // The height is read after the text is set, so it reflects the wrapped message. The
        // background width is matched to the label width.
        int nheigth = (int)chatinfoother.m_Label_ChatInfo.localSize.y;
        chatinfoother.m_ChatOtherBG.width = (int)chatinfoother.m_Label_ChatInfo.localSize.x;

        chatListInfos.Add(go);
        chatHInfos.Add(go, nheigth);
        ChatListSort();
    }

    /// <summary>
    /// Same steps as Addchatinfoui_Other, but using the local player's template and widgets.
    /// </summary>
    public void Addchatinfoui_My(ChatInfo ci)
    {
        GameObject go = (GameObject)UnityEngine.Object.Instantiate(m_UIInfo.m_GameObject_ChatMy);
        UIChatInfoMy chatinfoother = go.GetComponent<UIChatInfoMy>();
        go.transform.parent = m_UIInfo.m_uipos.transform;
        go.transform.localScale = Vector3.one;
        go.SetActive(true);

        chatinfoother.m_Label_Mylevel.text = ci.m_ucSrcLvl.ToString();
        chatinfoother.m_Label_Myname.text = ci.m_szSrcName;
        chatinfoother.m_Label_ChatMyInfo.text = ci.m_szContent;
        int headiconid = ci.m_ucFlag1;
        int goodname = ci.m_ucFlag2;
		StaticMethod.SetPlayHeadPic(chatinfoother.m_ChatMy_HeadIcon,headiconid);
        chatinfoother.m_ChatMy_HeadWide.spriteName = CData_PlayerHead.GetInstance().GetValue_ByHeadTypeAndHeadID(2, goodname).m_HeadIcon;

        int nheigth = (int)chatinfoother.m_Label_ChatMyInfo.localSize.y;
        chatinfoother.m_ChatMyBG.width = (int)chatinfoother.m_Label_ChatMyInfo.localSize.x;

        chatListInfos.Add(go);
        chatHInfos.Add(go, nheigth);
        ChatListSort();
    }

    private void ChatListSort()
    {
        // Only one row is removed per call. Because each add calls this method, the list never
        // grows past 80: the 81st row pushes out the oldest.
        if (chatListInfos.Count > nMaxListNum)
        {
            // A row is destroyed only if it has a recorded height, but it is removed from the list
            // either way.
            if (chatHInfos.ContainsKey(chatListInfos[0]))
            {
                GameObject.Destroy(chatListInfos[0]);
                chatHInfos.Remove(chatListInfos[0]);
            }
            chatListInfos.RemoveAt(0);
        }

        // Heights are summed from the newest row upward, and each row's y includes its own height.
        // With the newest row at 30 and the previous one at 50, they land at y = 30 and y = 80.
        int nTempHeigth = 0;
        for (int i = chatListInfos.Count - 1; i >= 0; --i)
        {
            if (chatHInfos.ContainsKey(chatListInfos[i]))
            {
                nTempHeigth += chatHInfos[chatListInfos[i]];
            }
            chatListInfos[i].transform.localPosition = new Vector3(0.0f, (float)nTempHeigth, 0.0f);
        }
    }
};

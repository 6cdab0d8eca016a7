/*
 * Shows a popup with another player's name, union, level, head picture and VIP marker. Active
 * stores the playerInfo argument, and ActiveComplete calls Create to bind the buttons and fill the
 * labels. The private chat, blacklist and close buttons hide this popup and then call the handler
 * of the same name on the CreatePlayerChat panel. The add-friend button sends a friend request by
 * account id.
 */
using UnityEngine;

class ChatPlayerInfo : UIBasePanel
{
    private UI_ChatPlayerInfoUI m_uiChatPlayInfo;
    private playerInfo m_PlayerInfo;

    public ChatPlayerInfo(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        :base(id, resName, impower)
    {
        
    }

    public override void Active(object arg)
    {
        // Stored before base.Active so that Create, which runs from ActiveComplete, can read it.
        m_PlayerInfo = (playerInfo)arg;
        base.Active(arg);
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();

        Create();
    }

    public void Create()
    {
        // Runs on every activation. The handlers are assigned with =, not +=, so repeated
        // activations do not stack them.
        m_uiChatPlayInfo = FrameObj.GetComponent<UI_ChatPlayerInfoUI>();
                
        UIEventListener.Get(m_uiChatPlayInfo.m_Button_siliao).onClick = OnSiLiaoClicked;
        UIEventListener.Get(m_uiChatPlayInfo.m_Button_lahei).onClick = OnLaHeiClicked;
        UIEventListener.Get(m_uiChatPlayInfo.m_Button_close  ).onClick = OnOtherPlayerInfoCloseClicked;
        UIEventListener.Get(m_uiChatPlayInfo.m_Button_FriendAdd).onClick = OnBtnClickAddFriend;
        // Reparented under the UI root with unit scale.
        FrameObj.transform.parent = Mgr.UI.Root.transform;
        FrameObj.transform.localScale = Vector3.one;
        
		m_uiChatPlayInfo.m_Label_theplayername.text = m_PlayerInfo.mName;
        // A union id above 0 shows the union name. Otherwise the label shows the text stored under
        // "chatplayerNOjuntuan"; if that lookup fails, the label keeps its previous text.
        if (m_PlayerInfo.mUnionID > 0)
        {
            m_uiChatPlayInfo.m_Label_theplayerjuntuan.text = m_PlayerInfo.mUnionName;
        }
        else
        {
            CData_AttributeName_Element attrinfo = DataHelper.GetValue_ByIndex_AttributeName("chatplayerNOjuntuan");
            if (!attrinfo.GetError())
            {
                m_uiChatPlayInfo.m_Label_theplayerjuntuan.text = attrinfo.m_Name;
            }
        }   
		m_uiChatPlayInfo.m_Label_theplayerlevel.text = m_PlayerInfo.mLevel.ToString();

        //设置头像
		StaticMethod.SetPlayHeadPic(m_uiChatPlayInfo.m_Playerinfo_HeadIcon.GetComponent<UISprite>(), m_PlayerInfo.mIconID);
        m_uiChatPlayInfo.m_Playerinfo_HeadWide.spriteName = m_PlayerInfo.mWide;
        
        //设置vip
        m_uiChatPlayInfo.m_Playerinfo_Vippos.gameObject.SetActive(m_PlayerInfo.mVipLv > 0 && (!InitServerConfig.bIosReview));
    }

    /// <summary>
    /// This popup is hidden first, then the request is forwarded to the chat panel with a null
    /// sender.
    /// </summary>
    public void OnSiLiaoClicked(GameObject go)
    {
        DeActive();
        Mgr.UI.GetPanel<CreatePlayerChat>(FrameID.FRAME_CREATEPLAERCHAT).OnSiLiaoClicked(null);
    }

    public void OnLaHeiClicked(GameObject go)
    {
        DeActive();
        Mgr.UI.GetPanel<CreatePlayerChat>(FrameID.FRAME_CREATEPLAERCHAT).OnLaHeiClicked(null);
    }

    public void OnOtherPlayerInfoCloseClicked(GameObject go)
    {
        DeActive();
        Mgr.UI.GetPanel<CreatePlayerChat>(FrameID.FRAME_CREATEPLAERCHAT).OnOtherPlayerInfoCloseClicked(null);
    }
    //点击添加好友
    public void OnBtnClickAddFriend(GameObject go)
    {
        // The friend request goes by m_accId after the popup closes.
        DeActive();
        CFriendSystem.Instance.SendMsgAddFriend(m_PlayerInfo.m_accId);

    }
}

/*
 * Shows one union member's profile, looked up by the account id passed to Active, and offers chat,
 * role appointment and expulsion depending on who is viewing. ActiveComplete fills the view
 * through InitViewData, which finds the member in SystemData.m_MemberList and closes the panel if
 * the member is gone. The appoint and expel sub-panels live on this panel's UI. Option buttons set
 * the pending role in unionPosition, and confirm sends a request to the server. The public success
 * methods close both layers and ask the union panel to reload its data.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

class CUnionPlayerInformation: UIBasePanel
{
    /// <summary>
    /// Id of the member shown. The Active argument must be a boxed UInt32, since unboxing any other
    /// type throws. DeActive resets it to 0.
    /// </summary>
    private UInt32 accountid;
    /// <summary>
    /// The three role buttons of the appoint sub-panel, in Deputy, Member, Leader order.
    /// InitViewData builds the list and DeActive clears it.
    /// </summary>
    private List<GameObject> m_AppontList;
    /// <summary>
    /// Role picked in the appoint sub-panel, which OnConfirmAppoint compares against the member's
    /// job and sends.
    /// </summary>
    private CUnion.UNION_POSITION unionPosition;

    public CUnionPlayerInformation(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default) :
        base(id, resName, impower)
    {

    }

    public override void Active(object arg)
    {
        accountid = (UInt32)arg;
        base.Active(arg);
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        {
            // InitViewData runs after the base step and reads the UI through UnionPlayerInfo,
            // which is null while FrameObj is missing.
            InitViewData();
        }
    }
     public override void DeActive() 
    {
         base.DeActive();
         // The labels are blanked so the previous member's level, name, power and frame don't
         // linger when the panel is opened for someone else.
         m_AppontList.Clear();
         accountid = 0;
         UnionPlayerInfo.m_Label_lv.text = string.Empty;
         UnionPlayerInfo.m_Label_PlayerName.text = string.Empty;
         UnionPlayerInfo.m_Label_PowerNum.text = string.Empty;
         UnionPlayerInfo.m_Sprite_quality.spriteName = string.Empty;
     }

    UI_UnionPlayerInformationUI UnionPlayerInfo
    {
        // Looks up the component on every access and yields null once the frame object is missing
        // or destroyed.
        get { return FrameObj ? FrameObj.GetComponent<UI_UnionPlayerInformationUI>() : null; }
    }

    private void InitViewData()
    {
        // Built before the member lookup so the DeActive call for a missing member can still clear
        // it.
        m_AppontList = new List<GameObject>()
        {
            UnionPlayerInfo.m_Button_Deputy
            ,UnionPlayerInfo.m_Button_Member
            ,UnionPlayerInfo.m_Button_Leader
        };

        // GetPlayerData returns null when the id is no longer in the member list; the panel then
        // closes instead of showing the profile.
        var Detail = GetPlayerData();
        if (Detail == null)
        {
            DeActive();
            return;
        }
        UnionPlayerInfo.m_Label_lv.text = Detail.m_ucLvl.ToString();

        string sprite = string.Empty;
        // Frame id 1 uses the quality rim sprite for the member's quality. Any other value takes
        // the head icon of the active-frame entry keyed by SystemData.m_ucFrameID.
        if (Detail.m_ucFrameID == 1)
        {
            sprite = StaticMethod.QualityRimName(Detail.m_ucQuality);
        }
        else
        {
            var cd = CData_PlayerHead.GetInstance()
                .GetValue_ByHeadTypeAndHeadID((int)PlayerHeadType.EPhead_ActiveFrame, UnitySystemConf.SystemData.m_ucFrameID);
            sprite = cd.m_HeadIcon;
        }
        UnionPlayerInfo.m_Sprite_quality.spriteName = sprite;

        StaticMethod.SetPlayHeadPic(UnionPlayerInfo.m_Hero_HeadIcon, (int)Detail.m_ucHeadID);

        UnionPlayerInfo.m_Label_PlayerName.text = Detail.m_szName;
        UnionPlayerInfo.m_Label_ExpelDec.text = Detail.m_szName;
        UnionPlayerInfo.m_Label_PowerNum.text = Detail.m_uiPower.ToString();

        UIEventListener.Get(UnionPlayerInfo.m_Button_Close).onClick = CloseInformationPanel;
        // Viewing your own profile hides chat, appoint and expel.
        if (Detail.m_uiAccountID.Equals(UnitySystemConf.SystemData.uID))
        {
            UnionPlayerInfo.m_Button_Chat.SetActive(false);
            UnionPlayerInfo.m_Button_Appoint.SetActive(false);
            UnionPlayerInfo.m_Button_Expel.SetActive(false);
        }
        else
        {
            UnionPlayerInfo.m_Button_Chat.SetActive(true);
            // Button visibility follows the viewer's own job in SystemData.m_UnionInfo. A leader
            // gets appoint and expel, a deputy gets expel only, and anyone else gets neither.
            if (UnitySystemConf.SystemData.m_UnionInfo.m_ucJob == ((int)CUnion.UNION_POSITION.UP_Legatus))
            {
                UnionPlayerInfo.m_Button_Appoint.SetActive(true);
                UnionPlayerInfo.m_Button_Expel.SetActive(true);
            }
            else if (UnitySystemConf.SystemData.m_UnionInfo.m_ucJob == (int)CUnion.UNION_POSITION.UP_Deputy)
            {
                UnionPlayerInfo.m_Button_Appoint.SetActive(false);
                // Compares the raw job values of viewer and target, so expel shows when the
                // deputy's value is at least the target's.
                if (UnitySystemConf.SystemData.m_UnionInfo.m_ucJob >= Detail.m_ucJob)
                {
                    UnionPlayerInfo.m_Button_Expel.SetActive(true);
                }
                else
                {
                    UnionPlayerInfo.m_Button_Expel.SetActive(false);
                }
            }
            else
            {
                UnionPlayerInfo.m_Button_Appoint.SetActive(false);
                UnionPlayerInfo.m_Button_Expel.SetActive(false);
            }
        }

        // Handlers are assigned with =, which replaces any earlier delegate, so reopening the
        // panel doesn't stack handlers.
        UIEventListener.Get(UnionPlayerInfo.m_Button_Chat).onClick = OnChat;
        UIEventListener.Get(UnionPlayerInfo.m_Button_Appoint).onClick = OnAppoint;
        UIEventListener.Get(UnionPlayerInfo.m_Button_Expel).onClick = OnExpel;
    }

    private void OnChat(GameObject go)
    {
        // The chat panel is activated before it is fetched with GetPanel. The whisper target is
        // set only if the member is still in the list, and this panel closes either way.
        Mgr.UI.Active(FrameID.FRAME_CREATEPLAERCHAT, CreatePlayerChat.ChatType.Armychat, true, eUIPrioType.Prio_Default);
        CreatePlayerChat UI_CreatePlayerChat = Mgr.UI.GetPanel<CreatePlayerChat>(FrameID.FRAME_CREATEPLAERCHAT);
        var detail = GetPlayerData();
        if (detail != null)
        {
            UI_CreatePlayerChat.WisperToArmyMember(detail.m_szName, accountid);
        }
        DeActive();
    }

    /// <summary>
    /// Linear scan of SystemData.m_MemberList that returns the first entry whose account id
    /// matches. It returns null when none does, for example after the member has left.
    /// </summary>
    private CGroupPlayerDBData GetPlayerData()
    {
        for(int i = 0;i < UnitySystemConf.SystemData.m_MemberList.Count;i++)
        {
            if(UnitySystemConf.SystemData.m_MemberList[i].m_uiAccountID == accountid)
            {
                return UnitySystemConf.SystemData.m_MemberList[i];
            }
        }

        return null;
    }

    /// <summary>
    /// Closes the appoint sub-panel and this panel, then has the union panel request fresh union
    /// data so the role change shows up.
    /// </summary>
    public void OnAppointSuccess()
    {
        OnCloseAppointPnl(null);
        CloseInformationPanel(null);
        
        (Mgr.UI.GetPanel<CUnion>(FrameID.FRAME_UNION)).SendReqUnionData();
    }

    /// <summary>
    /// Same sequence as OnAppointSuccess, for the expel sub-panel.
    /// </summary>
    public void OnExpelSuccess()
    {
        OnCloseExpelPnl(null);
        CloseInformationPanel(null);
       
        (Mgr.UI.GetPanel<CUnion>(FrameID.FRAME_UNION)).SendReqUnionData();
    }

    void CloseInformationPanel(GameObject go)
    {
        DeActive();
    }

    /// <summary>
    /// Re-enables every option and clears the description, so no role is preselected when the
    /// sub-panel reopens; the pending role is reset to the member's current job, so confirming
    /// without a pick sends nothing.
    /// </summary>
    private void OnAppoint(GameObject go)
    {
        UnionPlayerInfo.m_GameObject_Appoint.SetActive(true);
        for(int i = 0;i < m_AppontList.Count;i++)
        {
            m_AppontList[i].GetComponent<UIButton>().isEnabled = true;
        }
        UnionPlayerInfo.m_Label_AppointDec.text = string.Empty;
        var current = GetPlayerData();
        if (current != null)
        {
            unionPosition = (CUnion.UNION_POSITION)current.m_ucJob;
        }
        UIEventListener.Get(UnionPlayerInfo.m_Button_CloseAppoint).onClick = OnCloseAppointPnl;
        UIEventListener.Get(UnionPlayerInfo.m_Button_ConfirmAppoint).onClick = OnConfirmAppoint;
        for (int i = 0; i < m_AppontList.Count; i++)
        {
            UIEventListener.Get(m_AppontList[i]).onClick = OnAppointOption;
        }
    }

    private void OnAppointOption(GameObject go)
    {
        // The picked button is disabled to mark it as selected and the other two are re-enabled.
        // Picking Member after Deputy therefore re-enables Deputy and disables Member.
        for (int i = 0; i < m_AppontList.Count; i++)
        {
            if (m_AppontList[i] == go)
            {
                m_AppontList[i].GetComponent<UIButton>().isEnabled = false;
            }
            else
            {
                m_AppontList[i].GetComponent<UIButton>().isEnabled = true;
            }
        }

        CData_AttributeName_Element attri = null;

        // Each option sets the pending role and shows its rights text from the attribute-name
        // table. If the lookup reports an error, the description keeps its previous text.
        if (go == UnionPlayerInfo.m_Button_Deputy)
        {
            unionPosition = CUnion.UNION_POSITION.UP_Deputy;
            attri = CData_AttributeName.GetInstance().GetValue_ByIndex("UnionAssistLeaderRight");
            if (!attri.GetError())
            {
                UnionPlayerInfo.m_Label_AppointDec.text = attri.m_Name;
            }
        }
        else if (go == UnionPlayerInfo.m_Button_Member)
        {
            unionPosition = CUnion.UNION_POSITION.UP_Member;
            attri = CData_AttributeName.GetInstance().GetValue_ByIndex("UnionMeberrRight");
            if (!attri.GetError())
            {
                UnionPlayerInfo.m_Label_AppointDec.text = attri.m_Name;
            }
        }
        else if (go == UnionPlayerInfo.m_Button_Leader)
        {
            unionPosition = CUnion.UNION_POSITION.UP_Legatus;
            attri = CData_AttributeName.GetInstance().GetValue_ByIndex("UnionLeaderRight");
            if (!attri.GetError())
            {
                UnionPlayerInfo.m_Label_AppointDec.text = attri.m_Name;
            }
        }
    }

    private void OnExpel(GameObject go)
    {
        UnionPlayerInfo.m_GameObject_Expel.SetActive(true);
        UIEventListener.Get(UnionPlayerInfo.m_Button_CloseExpel).onClick = OnCloseExpelPnl;
        UIEventListener.Get(UnionPlayerInfo.m_Button_ConfirmExpel).onClick = OnConfirmExpel;
    }

    void OnConfirmAppoint(GameObject go)
    {
        var detail = GetPlayerData();
        // Nothing is sent when the member is gone or already holds the chosen role; both panels
        // just close.
        if (detail == null || detail.m_ucJob == (byte)unionPosition)
        {
            OnCloseAppointPnl(null);
            CloseInformationPanel(null);
        }
        else
        {
            if (unionPosition == CUnion.UNION_POSITION.UP_Deputy)
            {
                // Counts deputies in the member list. When the count equals CUnion.MaxDeputyNum, a
                // tip is shown and the sub-panel stays open. With a cap of two and two deputies
                // listed, the request is refused here.
                int num = 0;
                for (int i = 0; i < UnitySystemConf.SystemData.m_MemberList.Count; ++i)
                {
                    if (UnitySystemConf.SystemData.m_MemberList[i].m_ucJob == (int)CUnion.UNION_POSITION.UP_Deputy)
                    {
                        num++;
                    }
                }
                if (num == CUnion.MaxDeputyNum)
                {
                    MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 12001, null);
                    return;
                }
            }
            // The panels stay open after sending, and OnAppointSuccess closes them.
            CSMsgRequestAppointGroupJob msgRequest = new CSMsgRequestAppointGroupJob();

            msgRequest.uiAccountID = detail.m_uiAccountID;
            msgRequest.m_ucJob = (byte)unionPosition;
            AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_APPOINT_GROUP_JOB, msgRequest);
        }
    }

    void OnConfirmExpel(GameObject go)
    {
        CSMsgRequestKickGroupMember msgRequest = new CSMsgRequestKickGroupMember();
        // Sends the stored id directly, without checking the member list.
        msgRequest.m_uiAccountID = accountid;
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_KICK_GROUP_MEMBER, msgRequest);
    }

    void OnCloseAppointPnl(GameObject go)
    {
        UnionPlayerInfo.m_GameObject_Appoint.SetActive(false);
    }

    void OnCloseExpelPnl(GameObject go)
    {
        UnionPlayerInfo.m_GameObject_Expel.SetActive(false);
    }
}

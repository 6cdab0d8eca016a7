/*
 * Runs the guild hall screen, filling labels from the shared SystemData.m_UnionInfo and wiring its
 * buttons to popups, other screens and server requests. Popups such as the declaration editor,
 * apply list, notice, news and quit boxes are hidden on every open, shown by their buttons, and
 * closed by the matching success method called later. Apply-list and news rows are pooled or
 * cloned objects kept in lists and destroyed on rebuild and on close. Answer buttons on
 * application rows map to the applicant's account ID through m_ApplyBtns. Leader-only controls
 * depend on IsLeader, which reads the player's job in the guild.
 */
using System.Collections.Generic;
using UnityEngine;
using UnitySystemConf;

/// <summary>
/// The guild hall (FRAME_UNIONBUILD), for a player in a guild (SystemData.m_UnionInfo): the
/// guild's name, level, experience, members, declaration and leader, the buttons to its other
/// screens, and the boxes for the apply list, the news, the declaration, the notice (manifesto)
/// and quitting. Requests go out as the guild's messages (1221 quit, 1225 apply list, 1226 answer
/// an application, 1227 declaration, 1228 notice, 1254 news); the answers come back through
/// GameAllEx, which calls the matching method here.
/// </summary>
class CUnionBuild : UIBasePanel
{
    /// <summary>
    /// What a member row built by SetUnionMemberData is for.
    /// </summary>
    public enum MemberListType
    {
        MLT_MemberList,     //成员列表
        MLT_ApplyList,      //申请列表
        MLT_NextLeader,     //选择下任团长
    }

    /// <summary>
    /// Vertical step between apply-list rows, which start at y = 200.
    /// </summary>
    private const float RowGap = 70f;

    public UI_UnionBuildUI UnionBuildInfo;

    /// <summary>
    /// Apply-list rows. Each row's name holds the applicant's account ID so that RemoveApplyList
    /// can find it.
    /// </summary>
    private List<GameObject> m_ApplyRows = new List<GameObject>();
    /// <summary>
    /// Maps each Agree and Refuse button to the applicant's account ID. Both buttons of one row map
    /// to the same ID.
    /// </summary>
    private Dictionary<GameObject, uint> m_ApplyBtns = new Dictionary<GameObject, uint>();
    private List<GameObject> m_NewsRows = new List<GameObject>();
    /// <summary>
    /// Remembered so that reopening the panel restores the unread-chat mark.
    /// </summary>
    private bool m_bUnionChat = false;

    public CUnionBuild(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        bHistory = true;
        bFullScreenUI = true;
    }

    protected override void InitView()
    {
        base.InitView();
        UnionBuildInfo = FrameObj.GetComponent<UI_UnionBuildUI>();
        UI_UnionBuildUI ui = UnionBuildInfo;
        UIEventListener.Get(ui.m_CloseButton).onClick = OnClose;
        UIEventListener.Get(ui.m_Button_ChangeUnionDec).onClick = OnChangeDeclare;
        UIEventListener.Get(ui.m_Button_ChangeConfirm).onClick = OnChangeDeclareConfirm;
        UIEventListener.Get(ui.m_Button_ChangeCanel).onClick = OnChangeDeclareCancel;
        UIEventListener.Get(ui.m_Button_ApplyList).onClick = OnApplyList;
        UIEventListener.Get(ui.m_Button_CloseUpl).onClick = OnCloseApplyList;
        UIEventListener.Get(ui.m_Button_Manifeste).onClick = OnManifeste;
        UIEventListener.Get(ui.m_Button_Close_Manifeste).onClick = OnCloseManifeste;
        UIEventListener.Get(ui.m_Button_ManifesteConfirm).onClick = OnManifesteConfirm;
        UIEventListener.Get(ui.m_Button_Quit).onClick = OnQuit;
        UIEventListener.Get(ui.m_Button_QuitConfirm).onClick = OnQuitConfirm;
        UIEventListener.Get(ui.m_Button_QuitCanel).onClick = OnQuitCancel;
        // The leader's quit box shares the same confirm and cancel handlers as the normal quit
        // box.
        UIEventListener.Get(ui.m_Button_ULQuitConfirm).onClick = OnQuitConfirm;
        UIEventListener.Get(ui.m_Button_ULQuitCanel).onClick = OnQuitCancel;
        UIEventListener.Get(ui.m_Button_UnionDyn).onClick = OnUnionDyn;
        UIEventListener.Get(ui.m_Button_CloseDyn).onClick = OnCloseDyn;
        UIEventListener.Get(ui.m_Button_UnionChat).onClick = OnUnionChat;
        UIEventListener.Get(ui.m_Button_UnionPlayerList).onClick = OnPlayerList;
        UIEventListener.Get(ui.m_Button_UnionLevelup).onClick = OnLevelup;
        UIEventListener.Get(ui.m_Button_UnionShop).onClick = OnShop;
        UIEventListener.Get(ui.m_Button_UnionRankList).onClick = OnRankList;
        UIEventListener.Get(ui.m_Button_UnionSacred).onClick = OnSacred;
        UIEventListener.Get(ui.m_Button_UnionPvP1).onClick = OnPvP1;
        UIEventListener.Get(ui.m_Button_UnionPvP2).onClick = OnPvP2;
        UIEventListener.Get(ui.m_Button_PvP1).onClick = OnPvP1;
        UIEventListener.Get(ui.m_Button_PvP2).onClick = OnPvP2;
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        // Every popup starts closed, so the hall always opens on its main view.
        UnionBuildInfo.m_GameObject_UnionDec.SetActive(false);
        UnionBuildInfo.m_GameObject_UnionPlayerList.SetActive(false);
        UnionBuildInfo.m_GameObject_UnionManifeste.SetActive(false);
        UnionBuildInfo.m_GameObject_UnionQuit.SetActive(false);
        UnionBuildInfo.m_GameObject_UnionLeaderQuit.SetActive(false);
        UnionBuildInfo.m_GameObject_UnionDyn.SetActive(false);
        UpdateBuildInfo();
        RefreshUnionShopRedPoint();
        SetUnionChat(m_bUnionChat);
        UI_CityMainLogic.Instance().MoveMoneyInfo(UnionBuildInfo.m_uipos.transform);
    }

    public override void DeActive()
    {
        base.DeActive();
        ClearRows(m_ApplyRows);
        ClearRows(m_NewsRows);
        m_ApplyBtns.Clear();
        UI_CityMainLogic city = UI_CityMainLogic.Instance();
        // The city UI may already be gone when this panel closes, hence the null check.
        if (city != null)
            city.ResetMoneyInfo();
    }

    static bool IsLeader
    {
        // Also false when the player has no guild, so callers need no separate null check.
        get { return SystemData.m_UnionInfo != null && SystemData.m_UnionInfo.m_ucJob == (byte)EUnionIdentity.IDENTITY_LEADER; }
    }

    /// <summary>
    /// Shows the guild's data from SystemData.m_UnionInfo.
    /// </summary>
    public void UpdateBuildInfo()
    {
        SystemData.UnionInfo union = SystemData.m_UnionInfo;
        // Skips the update while the panel is inactive, so callers can invoke it at any time.
        if (UnionBuildInfo == null || union == null || !actived)
            return;
        UI_UnionBuildUI ui = UnionBuildInfo;
        CUnion cunion = Mgr.UI.GetPanel<CUnion>(FrameID.FRAME_UNION);
        // The logo and frame are drawn only when the CUnion panel exists; otherwise the sprites
        // keep their old images.
        if (cunion != null)
        {
            cunion.SetUnionLogo(union.m_ucIcon, ui.m_Sprite_UnionIcon);
            cunion.SetUnionLogoFrame(union.m_ucLevel, ui.m_Sprite_UnionFrame);
        }
        ui.m_Label_UnionName.text = union.m_szName;
        ui.m_Label_UnionIDNum.text = union.m_usID.ToString();
        ui.m_Label_UnionLvNum.text = union.m_ucLevel.ToString();
        ui.m_Label_UnionContributionNum.text = union.m_uiContribution.ToString();
        ui.m_Label_UnionLeaderName.text = union.m_szCmderName;
        ui.m_Label_UnionPlayerNum.text = union.m_usMemNum.ToString();
        ui.m_Label_UnionPlayerNum1.text = union.m_usMaxMemNum.ToString();
        ui.m_Label_UnionDecWord.text = union.m_szDeclare;
        ui.m_Label_UnionScoreNum.text = union.m_uiBattlePoint.ToString();
        ui.m_Label_UnionScoreRank.text = union.m_usRank.ToString();
        UpdateUnionMoney();

        // The job name comes from the AttributeName row "UnionJob" plus the job number, so job 2
        // looks up "UnionJob2". A missing row shows an empty label.
        CData_AttributeName_Element job = DataHelper.GetValue_ByIndex_AttributeName("UnionJob" + union.m_ucJob);
        ui.m_Label_MyUnionGradeName.text = job.GetError() ? string.Empty : job.m_Name;
        // Only the leader can edit the declaration or the notice.
        ui.m_Button_ChangeUnionDec.SetActive(IsLeader);
        ui.m_Button_Manifeste.SetActive(IsLeader);
    }

    /// <summary>
    /// Shows the guild's experience against its level's need.
    /// </summary>
    public void UpdateUnionMoney()
    {
        SystemData.UnionInfo union = SystemData.m_UnionInfo;
        if (UnionBuildInfo == null || union == null)
            return;
        UI_UnionBuildUI ui = UnionBuildInfo;
        ui.m_Label_UnionEXPNum1.text = union.m_uiExp.ToString();
        CData_UnionExp_Element level = CData_UnionExp.GetInstance().GetValue_ByUnionLevel(union.m_ucLevel);
        // When the level row is missing or needs 0, the need label and bar keep their old values,
        // which also avoids dividing by zero.
        if (!level.GetError() && level.m_NeedExp > 0)
        {
            ui.m_Label_UnionEXPNum2.text = level.m_NeedExp.ToString();
            // Clamped to the range 0 to 1. An experience of 150 against a need of 100 shows a full
            // bar.
            ui.m_UnionEXP.value = Mathf.Clamp01((float)union.m_uiExp / level.m_NeedExp);
        }
    }

    #region 成员
    /// <summary>
    /// Fills a member row: name, level, power, contribution, job; with the answer buttons for an
    /// application and the choice mark for the next leader.
    /// </summary>
    public void SetUnionMemberData(CGroupPlayerDBData data, UI_UnionPlayerInfoUI info, MemberListType type)
    {
        if (data == null || info == null)
            return;
        info.m_Label_PlayerName.text = data.m_szName;
        info.m_Label_lv.text = data.m_ucLvl.ToString();
        info.m_Label_PowerNum.text = data.m_uiPower.ToString();
        info.m_Label_ContributionNUm.text = data.m_uiContribution.ToString();
        CData_AttributeName_Element job = DataHelper.GetValue_ByIndex_AttributeName("UnionJob" + data.m_ucJob);
        info.m_Label_UnionPositionName.text = job.GetError() ? string.Empty : job.m_Name;
        CData_PlayerHead_Element head = CData_PlayerHead.GetInstance().GetValue_ByHeadTypeAndHeadID((int)Enum_HeadType.HeadType_Head, data.m_ucHeadID);
        // A missing head or frame row leaves the sprite unchanged, so a reused row may still show
        // its previous image.
        if (!head.GetError())
            info.m_Hero_HeadIcon.spriteName = head.m_HeadIcon;
        CData_PlayerHead_Element frame = CData_PlayerHead.GetInstance().GetValue_ByHeadTypeAndHeadID((int)Enum_HeadType.HeadType_FrameHead, data.m_ucFrameID);
        if (!frame.GetError())
            info.m_Sprite_quality.spriteName = frame.m_HeadIcon;

        // Exactly one of the three boxes shows, chosen by type.
        info.m_GameObject_Invite.SetActive(type == MemberListType.MLT_ApplyList);
        info.m_GameObject_NextLeaderChoice.SetActive(type == MemberListType.MLT_NextLeader);
        info.m_GameObject_UnionDec.SetActive(type == MemberListType.MLT_MemberList);
        if (type == MemberListType.MLT_ApplyList)
        {
            m_ApplyBtns[info.m_Button_Agree] = data.m_uiAccountID;
            m_ApplyBtns[info.m_Button_Refuse] = data.m_uiAccountID;
            // onClick is assigned rather than added, so reused rows do not stack handlers.
            UIEventListener.Get(info.m_Button_Agree).onClick = OnAgree;
            UIEventListener.Get(info.m_Button_Refuse).onClick = OnRefuse;
        }
    }

    /// <summary>
    /// Shows the applications received (answer to the apply list request).
    /// </summary>
    public void UpdateApplyList(List<CGroupPlayerDBData> list)
    {
        if (UnionBuildInfo == null)
            return;
        // The previous rows and button mappings are dropped before the new list is built.
        ClearRows(m_ApplyRows);
        m_ApplyBtns.Clear();
        foreach (CGroupPlayerDBData data in list)
        {
            GameObject row = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_UnionPlayerInfo, UnionBuildInfo.m_playerList);
            if (row == null)
                continue;
            row.SetActive(true);
            // Rows stack downward from y = 200, so the third row sits at y = 60.
            row.transform.localPosition = new Vector3(0, 200 - m_ApplyRows.Count * RowGap, 0);
            row.name = data.m_uiAccountID.ToString();
            SetUnionMemberData(data, row.GetComponent<UI_UnionPlayerInfoUI>(), MemberListType.MLT_ApplyList);
            m_ApplyRows.Add(row);
        }
    }

    /// <summary>
    /// An application was answered: its row goes. When the guild is full the rest cannot join,
    /// so the list is emptied.
    /// </summary>
    public void RemoveApplyList(uint accountId, bool isFull, bool isAgree)
    {
        // Walks backward so that RemoveAt does not skip the row after a removed one. isFull
        // removes every row.
        for (int i = m_ApplyRows.Count - 1; i >= 0; i--)
        {
            if (isFull || m_ApplyRows[i].name == accountId.ToString())
            {
                GameObject.Destroy(m_ApplyRows[i]);
                m_ApplyRows.RemoveAt(i);
            }
        }
        // Closes the gaps left by removed rows.
        for (int i = 0; i < m_ApplyRows.Count; i++)
        {
            m_ApplyRows[i].transform.localPosition = new Vector3(0, 200 - i * RowGap, 0);
        }
        // The member count goes up locally only for an accepted application that did not find the
        // guild full.
        if (isAgree && SystemData.m_UnionInfo != null && !isFull)
        {
            SystemData.m_UnionInfo.m_usMemNum++;
            UpdateBuildInfo();
        }
    }

    void OnAgree(GameObject go)
    {
        // The trailing byte picks the answer: 0 accepts here and 1 refuses in OnRefuse.
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_JOIN_GROUP_APPLY_PROCESS, new object[] { m_ApplyBtns[go], (byte)0 });
    }

    void OnRefuse(GameObject go)
    {
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_JOIN_GROUP_APPLY_PROCESS, new object[] { m_ApplyBtns[go], (byte)1 });
    }

    void OnApplyList(GameObject go)
    {
        UnionBuildInfo.m_GameObject_UnionPlayerList.SetActive(true);
        // Opening the list clears its red point before the reply arrives.
        ShowApplyBtnRedPoint(false);
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_GET_GROUP_JOIN_LIST, new object[] { new CSMsgRequestJoinGroupApplyProc() });
    }

    void OnCloseApplyList(GameObject go)
    {
        UnionBuildInfo.m_GameObject_UnionPlayerList.SetActive(false);
        ClearRows(m_ApplyRows);
        m_ApplyBtns.Clear();
    }
    #endregion

    #region 宣言 公告
    void OnChangeDeclare(GameObject go)
    {
        UnionBuildInfo.m_GameObject_UnionDec.SetActive(true);
        // Prefills the editor with the current declaration.
        UnionBuildInfo.m_Label_UnionDec.text = SystemData.m_UnionInfo != null ? SystemData.m_UnionInfo.m_szDeclare : string.Empty;
    }

    void OnChangeDeclareConfirm(GameObject go)
    {
        string text = InputText(UnionBuildInfo.m_Label_UnionDec);
        // The editor stays open until ChangeDeclareSucess closes it.
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_MODIFY_GROUP_DECLARE, new object[] { text });
    }

    void OnChangeDeclareCancel(GameObject go)
    {
        UnionBuildInfo.m_GameObject_UnionDec.SetActive(false);
    }

    /// <summary>
    /// The new declaration was taken.
    /// </summary>
    public void ChangeDeclareSucess()
    {
        // The text is read again from the input and stored locally, and the main view is then
        // refreshed to show it.
        string text = InputText(UnionBuildInfo.m_Label_UnionDec);
        if (SystemData.m_UnionInfo != null)
            SystemData.m_UnionInfo.m_szDeclare = text;
        UnionBuildInfo.m_GameObject_UnionDec.SetActive(false);
        UpdateBuildInfo();
    }

    void OnManifeste(GameObject go)
    {
        UnionBuildInfo.m_GameObject_UnionManifeste.SetActive(true);
        UnionBuildInfo.m_Label_InputManifeste.text = SystemData.m_UnionInfo != null ? SystemData.m_UnionInfo.m_szNotice : string.Empty;
    }

    void OnManifesteConfirm(GameObject go)
    {
        string text = InputText(UnionBuildInfo.m_Label_InputManifeste);
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_MODIFY_GROUP_NOTICE, new object[] { text });
    }

    void OnCloseManifeste(GameObject go)
    {
        UnionBuildInfo.m_GameObject_UnionManifeste.SetActive(false);
    }

    /// <summary>
    /// The new notice was taken.
    /// </summary>
    public void NoticeSucess()
    {
        if (SystemData.m_UnionInfo != null)
            SystemData.m_UnionInfo.m_szNotice = InputText(UnionBuildInfo.m_Label_InputManifeste);
        UnionBuildInfo.m_GameObject_UnionManifeste.SetActive(false);
    }

    static string InputText(UILabel label)
    {
        // GetComponentInParent also checks the label itself. Without a UIInput, the label's own
        // text is used. The result is trimmed, and null becomes an empty string.
        UIInput input = label.GetComponentInParent<UIInput>();
        string text = input != null ? input.value : label.text;
        return text == null ? string.Empty : text.Trim();
    }
    #endregion

    #region 动态
    void OnUnionDyn(GameObject go)
    {
        UnionBuildInfo.m_GameObject_UnionDyn.SetActive(true);
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_GET_GROUP_NEWS_LIST, new object[0]);
    }

    void OnCloseDyn(GameObject go)
    {
        UnionBuildInfo.m_GameObject_UnionDyn.SetActive(false);
        ClearRows(m_NewsRows);
    }

    /// <summary>
    /// Shows the guild's news lines, one label each.
    /// </summary>
    public void SetUnionDynNews(List<string> news)
    {
        if (UnionBuildInfo == null)
            return;
        ClearRows(m_NewsRows);
        UILabel template = UnionBuildInfo.m_Label_DynDec;
        // The template stays hidden, and each news line gets a clone placed 40 units below the
        // previous one.
        template.gameObject.SetActive(false);
        Vector3 pos = template.transform.localPosition;
        foreach (string line in news)
        {
            GameObject row = GameObject.Instantiate(template.gameObject) as GameObject;
            row.transform.parent = template.transform.parent;
            row.transform.localScale = Vector3.one;
            row.transform.localPosition = new Vector3(pos.x, pos.y - m_NewsRows.Count * 40f, pos.z);
            row.SetActive(true);
            row.GetComponent<UILabel>().text = line;
            m_NewsRows.Add(row);
        }
    }
    #endregion

    #region 退出
    void OnQuit(GameObject go)
    {
        // IsLeader ensures that m_UnionInfo is not null here. A leader with other members gets the
        // leader's quit box; a leader alone or an ordinary member gets the normal one.
        if (IsLeader && SystemData.m_UnionInfo.m_usMemNum > 1)
            UnionBuildInfo.m_GameObject_UnionLeaderQuit.SetActive(true);
        else
            UnionBuildInfo.m_GameObject_UnionQuit.SetActive(true);
    }

    void OnQuitConfirm(GameObject go)
    {
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_QUIT_GROUP, new object[0]);
    }

    void OnQuitCancel(GameObject go)
    {
        UnionBuildInfo.m_GameObject_UnionQuit.SetActive(false);
        UnionBuildInfo.m_GameObject_UnionLeaderQuit.SetActive(false);
    }

    /// <summary>
    /// The leader left: the leader's boxes close.
    /// </summary>
    public void ClearData()
    {
        UnionBuildInfo.m_GameObject_UnionLeaderQuit.SetActive(false);
        UnionBuildInfo.m_GameObject_UnionQuit.SetActive(false);
        ClearRows(m_ApplyRows);
        m_ApplyBtns.Clear();
    }
    #endregion

    #region 红点
    public void ShowLvlupBtnRedPoint(bool bShow)
    {
        if (UnionBuildInfo != null)
            UnionBuildInfo.m_Sprite_UnionLevelupRed.gameObject.SetActive(bShow);
    }

    public void ShowApplyBtnRedPoint(bool bShow)
    {
        if (UnionBuildInfo != null)
            UnionBuildInfo.m_Sprite_ApplyListRed.gameObject.SetActive(bShow && IsLeader);
    }

    /// <summary>
    /// The shop button's red point: the guild shop has something new.
    /// </summary>
    public void RefreshUnionShopRedPoint()
    {
        if (UnionBuildInfo != null)
            UnionBuildInfo.m_Sprite_UnionShopRed.gameObject.SetActive(StaticMethod.IsShopRed());
    }

    /// <summary>
    /// The chat button's mark: unread guild chat.
    /// </summary>
    public void SetUnionChat(bool bVisible)
    {
        m_bUnionChat = bVisible;
        // The flag is kept even before InitView, and ActiveComplete applies it.
        if (UnionBuildInfo != null)
            UnionBuildInfo.m_Label_UnionChatPointNum.gameObject.SetActive(bVisible);
    }

    /// <summary>
    /// The guilds at the top of the final battle: their names on the final battle's button.
    /// </summary>
    public void SetTopInfo(List<GroupSimpleInfo> tops)
    {
        if (UnionBuildInfo == null)
            return;
        List<string> names = new List<string>();
        foreach (GroupSimpleInfo top in tops)
        {
            names.Add(top.m_szName);
        }
        // Names are joined with spaces; an empty list clears the label.
        UnionBuildInfo.m_Label_UnionFinalPvPInfo.text = string.Join(" ", names.ToArray());
    }
    #endregion

    #region 跳转
    void OnUnionChat(GameObject go)
    {
        // The mark is cleared first because opening the chat counts as reading it.
        SetUnionChat(false);
        Mgr.UI.Active(FrameID.FRAME_CREATEPLAERCHAT, CreatePlayerChat.ChatType.Armychat);
    }

    void OnPlayerList(GameObject go)
    {
        // The member list panel opens before the member request goes out.
        Mgr.UI.Active(FrameID.FRAME_UNIONPLAYERLIST);
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_GET_GROUP_MEMBERS, new object[0]);
    }

    void OnLevelup(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_UNIONLEVELUP);
    }

    void OnShop(GameObject go)
    {
        // The shop panel's own request method is called instead of opening its frame directly.
        Mgr.UI.GetPanel<UnionShop>(FrameID.FRAME_UNIONSHOP).ReqForOpenUnionShop();
    }

    void OnRankList(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_UNITIONPVPRANK, (int)CUnionPvpRank.enRankType.RT_Union);
    }

    void OnSacred(GameObject go)
    {
        // The beast's info answer (ReceiveUnionBossInfo) opens FRAME_UNIONSACRED.
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_GROUP_BOSS_INFO, new object[0]);
    }

    void OnPvP1(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_UNITIONPVP);
    }

    void OnPvP2(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_UNIONPVPFINAL);
    }

    void OnClose(GameObject go)
    {
        Mgr.UI.ShowLastLinkAndClosePanel(frameID);
    }
    #endregion

    /// <summary>
    /// Shared by the apply-list and news rows; it destroys every object and then empties the list.
    /// </summary>
    static void ClearRows(List<GameObject> rows)
    {
        foreach (GameObject row in rows)
        {
            GameObject.Destroy(row);
        }
        rows.Clear();
    }
}

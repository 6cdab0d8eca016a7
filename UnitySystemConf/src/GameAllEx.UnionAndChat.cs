/*
 * Handles server packets for the union feature, union boss feeding and skills, the reset notice,
 * sweep results, account bans and chat, as part of the partial GameAllEx class. Each Receive
 * method unpacks its packet through PackUtil and checks a result code where the message has one.
 * It then writes shared state in SystemData or SystemGlobal and updates whichever panels Mgr.UI
 * returns for the matching FrameID. Many handlers touch a panel only when its actived flag is set.
 * The three chat handlers share one flow: build a SystemData.ChatMesasge, append it to the channel
 * list, raise a capped unread counter, and echo a line to the mini chat panel.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using UnitySystemConf;
using System.Linq;
/// <summary>
/// 军团
/// </summary>
public partial class GameAllEx:GameBaseAll
{
    /// <summary>
    /// Handles the reply to processing a join application. Result 1 removes the applicant from an
    /// open CUnionBuild panel's list, result 3 asks the server for the join list again, and any
    /// other result does nothing.
    /// </summary>
    private void ReceiveApplyProcess(Packet stPacket)
    {
        CSMsgResponseJoinGroupApplyProcRes stRes = (CSMsgResponseJoinGroupApplyProcRes)PackUtil.Unpack(typeof(CSMsgResponseJoinGroupApplyProcRes), stPacket);
        if (stRes.m_ucRes == 1)
        {
            CUnionBuild unionBuild = Mgr.UI.GetPanel<CUnionBuild>(FrameID.FRAME_UNIONBUILD);
            if (unionBuild != null && unionBuild.actived == true)
            {
                // An m_ucFull of 1 gives isFull. An m_ucOp of 0 gives isAgreeOrReject true, and
                // every other op value, 1 included, gives false.
                bool isFull = stRes.m_ucFull == 1 ? true : false;
                bool isAgreeOrReject = stRes.m_ucOp == 0 ? true : false;
                unionBuild.RemoveApplyList(stRes.m_ucAccountID, isFull, isAgreeOrReject);
            }
        }
        else if (stRes.m_ucRes == 3)
        {
            //刷新申请列表
            CSMsgRequestJoinGroupApplyProc lg = new CSMsgRequestJoinGroupApplyProc();
            // The request is wrapped in an object array for AppInvoker.CallServer and sent under
            // the ID_C2S_REQ_GET_GROUP_JOIN_LIST message id, with no fields set on it.
            object[] op = new object[] { lg };
            AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_GET_GROUP_JOIN_LIST, op);
        }
    }

    /// <summary>
    /// The packet body is not read. Its arrival alone shows the join-success element on the CUnion
    /// panel, and only while that panel is open.
    /// </summary>
    private void ReceiveApplyProcessOther(Packet stPacket) 
    {
        CUnion unionPanel = Mgr.UI.GetPanel<CUnion>(FrameID.FRAME_UNION);
        if (unionPanel != null && unionPanel.actived == true)
        {
            unionPanel.UnionInfo.m_GameObject_UnionJoinSuccess.SetActive(true);
        }
    }

    /// <summary>
    /// Result 1 tells an open CUnionBuild panel that the declaration change went through. Other
    /// results, or a closed panel, are ignored.
    /// </summary>
    private void ReceiveModifyDeclare(Packet stPacket)
    {
        CSMsgResponseModifyGroupDeclare Max = (CSMsgResponseModifyGroupDeclare)PackUtil.Unpack(typeof(CSMsgResponseModifyGroupDeclare), stPacket);
        if (Max.ucRes == 1)
        {
            CUnionBuild unionPanel = Mgr.UI.GetPanel<CUnionBuild>(FrameID.FRAME_UNIONBUILD);
            if (unionPanel != null && unionPanel.actived == true)
            {
                unionPanel.ChangeDeclareSucess();
            }
        }
    }

    /// <summary>
    /// Follows the same pattern as the declaration handler, but unpacks the packet as
    /// CSMsgRequireModifyGroupNotice and calls NoticeSucess.
    /// </summary>
    private void ReceiveModifyNotice(Packet stPacket)
    {
        CSMsgRequireModifyGroupNotice ms = (CSMsgRequireModifyGroupNotice)PackUtil.Unpack(typeof(CSMsgRequireModifyGroupNotice), stPacket);
        if (ms.ucRes == 1)
        {
            CUnionBuild unionPanel = Mgr.UI.GetPanel<CUnionBuild>(FrameID.FRAME_UNIONBUILD);
            if (unionPanel != null && unionPanel.actived == true)
            {
                unionPanel.NoticeSucess();
            }
        }
    }

    /// <summary>
    /// On a successful quit, tears down the local union state and returns the player to the CUnion
    /// frame.
    /// </summary>
    private void ReceiveQuitGroup(Packet stPacket)
    {
        CSMsgResponseQuitGroup mas = (CSMsgResponseQuitGroup)PackUtil.Unpack(typeof(CSMsgResponseQuitGroup), stPacket);
        if (mas.ucRes == 1)
        {
            // The leader path runs first. ClearData is called only while the build frame is still
            // active and its leader-quit element is visible, which is why it comes before the
            // DeActive call below.
            if(SystemData.m_UnionInfo.m_ucJob==(byte)EUnionIdentity.IDENTITY_LEADER)
            {
                CUnionBuild unionBuildFrame = Mgr.UI.GetPanel<CUnionBuild>(FrameID.FRAME_UNIONBUILD);
                if (unionBuildFrame != null)
                {
                    if (unionBuildFrame.actived && unionBuildFrame.UnionBuildInfo.m_GameObject_UnionLeaderQuit.activeSelf)
                    {
                        unionBuildFrame.ClearData();
                    }
                }
            }
            // From here on, every job takes the same steps. The build frame is closed, the cached
            // union info is set to null and the member list is emptied, so code that reads
            // SystemData.m_UnionInfo after this point has to handle null.
            Mgr.UI.DeActive(FrameID.FRAME_UNIONBUILD);
            SystemData.m_UnionInfo = null;
            SystemData.m_MemberList.Clear();
            Mgr.UI.Active(FrameID.FRAME_UNION, null, true, eUIPrioType.Prio_Default);
            // Repeat timers and the city union red point are cleared, and local notifications are
            // checked again, now that the player has no union.
            GameTimeMgr.Instance.ClearRepeatTime();
            UI_CityMainLogic.Instance().ShowUnionRedPoint(false);
            CheckLocalNotifications();
        }
    }

    /// <summary>
    /// Result 1 tells an open CUnionPlayerInformation panel that the appointment succeeded.
    /// </summary>
    private void ReceiveAppointGroup(Packet stPacket)
    {
        CSMsgResponseAppointGroupJob res = (CSMsgResponseAppointGroupJob)PackUtil.Unpack(typeof(CSMsgResponseAppointGroupJob), stPacket);
        if (res.ucRes == 1)
        {
            CUnionPlayerInformation unionPlayerInforFrame = Mgr.UI.GetPanel<CUnionPlayerInformation>(FrameID.FREAME_UNIONPLAYERINFORMATION);
            if (unionPlayerInforFrame != null && unionPlayerInforFrame.actived == true)
            {
                unionPlayerInforFrame.OnAppointSuccess();
            }
        }
    }

    /// <summary>
    /// Result 1 tells an open CUnionPlayerInformation panel that the expel succeeded.
    /// </summary>
    private void ReceiveKickMember(Packet stPacket)
    {
        CSMsgResponseKickGroupMember res = (CSMsgResponseKickGroupMember)PackUtil.Unpack(typeof(CSMsgResponseKickGroupMember), stPacket);
        if (res.ucRes == 1)
        {
            CUnionPlayerInformation unionPlayerInforFrame = Mgr.UI.GetPanel<CUnionPlayerInformation>(FrameID.FREAME_UNIONPLAYERINFORMATION);
            if (unionPlayerInforFrame != null && unionPlayerInforFrame.actived == true)
            {
                unionPlayerInforFrame.OnExpelSuccess();
            }
        }
    }

    /// <summary>
    /// Runs when this player is removed from the union, and the packet is not unpacked. Union info,
    /// the member list and repeat timers are cleared before any panel is touched.
    /// </summary>
    private void ReceiveKickGroupMember(Packet stPacket)
    {
        SystemData.m_UnionInfo = null;
        SystemData.m_MemberList.Clear();
        GameTimeMgr.Instance.ClearRepeatTime();
        // Each panel fetched in this method is dereferenced directly, so GetPanel has to return an
        // object for every one of these FrameIDs.
        CUnionBuild unionBuildFrame = Mgr.UI.GetPanel<CUnionBuild>(FrameID.FRAME_UNIONBUILD);
        if (unionBuildFrame.actived)
        {
            // The tip and the closing of the union sub-frames happen only if the build frame was
            // active.
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 12004);
            Mgr.UI.DeActive(FrameID.FRAME_UNIONBUILD);
            // The information frame is checked only inside the player-list branch, so it is closed
            // only when the player list was active too.
            CUnionPlayerList  unionPlayerListFrame= Mgr.UI.GetPanel<CUnionPlayerList>(FrameID.FRAME_UNIONPLAYERLIST);
            if (unionPlayerListFrame.actived)
            {
                Mgr.UI.DeActive(FrameID.FRAME_UNIONPLAYERLIST);
                CUnionPlayerInformation unionPlayerInforFrame = Mgr.UI.GetPanel<CUnionPlayerInformation>(FrameID.FREAME_UNIONPLAYERINFORMATION);
                if (unionPlayerInforFrame.actived)
                {
                    Mgr.UI.DeActive(FrameID.FREAME_UNIONPLAYERINFORMATION);
                }
            }
            CUnionLevelup unionLevelUpFrame = Mgr.UI.GetPanel<CUnionLevelup>(FrameID.FRAME_UNIONLEVELUP);
            if (unionLevelUpFrame.actived)
            {
                Mgr.UI.DeActive(FrameID.FRAME_UNIONLEVELUP);
            }
            UnionShop unionShopFrame = Mgr.UI.GetPanel<UnionShop>(FrameID.FRAME_UNIONSHOP);
            if (unionShopFrame.actived)
            {
                Mgr.UI.DeActive(FrameID.FRAME_UNIONSHOP);
            }
            CCommonRankList commonRankFrame = Mgr.UI.GetPanel<CCommonRankList>(FrameID.FRAME_COMMONRANKLIST);
            if (commonRankFrame.actived)
            {
                Mgr.UI.DeActive(FrameID.FRAME_COMMONRANKLIST);
            }
        }
        // The union PVP frame is closed whether or not the build frame was open.
        CUnionPVP unionPVPLevelUpFrame = Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP);
        if (unionPVPLevelUpFrame.actived)
        {
            Mgr.UI.DeActive(FrameID.FRAME_UNITIONPVP);
        }
        UI_CityMainLogic.Instance().ShowUnionRedPoint(false);
        CheckLocalNotifications();
    }

    /// <summary>
    /// A successful disband sets the cached union info to null and opens the CUnion frame. The
    /// member list and timers are left as they are.
    /// </summary>
    private void ReceiveDisbandGroup(Packet stPacket)
    {
        CSMsgResponseDisbandGroup res = (CSMsgResponseDisbandGroup)PackUtil.Unpack(typeof(CSMsgResponseDisbandGroup), stPacket);
        if (res.ucRes == 1)
        {
            SystemData.m_UnionInfo = null;
            Mgr.UI.Active(FrameID.FRAME_UNION, null, true, eUIPrioType.Prio_Default);
        }
    }

    /// <summary>
    /// Result 1 marks the pray as done on an open CUnionLevelup panel.
    /// </summary>
    private void ReceiveGroupPray(Packet stPacket)
    {
        CSMsgResponseGroupPray res = (CSMsgResponseGroupPray)PackUtil.Unpack(typeof(CSMsgResponseGroupPray), stPacket);
        if (res.ucRes == 1)
        {
            CUnionLevelup unionLevelUpFrame = Mgr.UI.GetPanel<CUnionLevelup>(FrameID.FRAME_UNIONLEVELUP);
            if (unionLevelUpFrame != null && unionLevelUpFrame.actived == true)
            {
                unionLevelUpFrame.SetPraySucess();
            }
        }
    }

    /// <summary>
    /// On success, an open level-up panel is told which reward type was claimed. Then the union
    /// shop red point on the build panel is refreshed, which needs that panel to exist but not to
    /// be active.
    /// </summary>
    private void ReceivePrayReward(Packet stPacket)
    {
        CSMsgResponseGetGroupPrayReward res = (CSMsgResponseGetGroupPrayReward)PackUtil.Unpack(typeof(CSMsgResponseGetGroupPrayReward), stPacket);
        if (res.ucRes == 1)
        {
            CUnionLevelup unionLevelUpFrame = Mgr.UI.GetPanel<CUnionLevelup>(FrameID.FRAME_UNIONLEVELUP);
            if (unionLevelUpFrame != null && unionLevelUpFrame.actived == true)
            {
                unionLevelUpFrame.UpdateGetRewardSucess(res.m_ucRewardType);
            }
            //更新兑换红点
            CUnionBuild unionBuildFrame = Mgr.UI.GetPanel<CUnionBuild>(FrameID.FRAME_UNIONBUILD);
            if (unionBuildFrame != null)
            {
                unionBuildFrame.RefreshUnionShopRedPoint();
            }
        }
    }

    /// <summary>
    /// Orders m_PvpRankWarDate by creation time, newest first. The delegate sorts ascending and
    /// Reverse flips the result, so times 5, 9, 7 become 5, 7, 9 and then 9, 7, 5. List.Sort is not
    /// stable, so reports with equal times may end up in any order.
    /// </summary>
    private static void ListSort()
    {
        SystemData.m_PvpRankWarDate.Sort(
            delegate(CBattleReport rt1,CBattleReport rt2)
            {
                return rt1.m_uiCreateTime.CompareTo(rt2.m_uiCreateTime);
            }
        );
        SystemData.m_PvpRankWarDate.Reverse();
    }

    /// <summary>
    /// Passes the news list to the build panel whenever that panel exists, active or not.
    /// </summary>
    public void ReceiveGroupNews(Packet stPacket)
    {
        CCSMsgResponseGetGroupNewsList msg = (CCSMsgResponseGetGroupNewsList)PackUtil.Unpack(typeof(CCSMsgResponseGetGroupNewsList), stPacket);
        CUnionBuild unionPanel = Mgr.UI.GetPanel<CUnionBuild>(FrameID.FRAME_UNIONBUILD);
        if (unionPanel != null)
        {
            unionPanel.SetUnionDynNews(msg.m_GroupNewsList);
        }
    }

    /// <summary>
    /// Splits the tip bitmask into three flags and drives three red points from them.
    /// </summary>
    public void ReceiveGroupRedPoint(Packet stPacket)
    {
        CSMsgResGetGroupTip msg = PackUtil.Unpack<CSMsgResGetGroupTip>(stPacket);

        bool showOnLobby = false;
        bool showOnLvUp = false;
        bool showOnApp = false;

        // Bits 0 up to MAX_NUM - 1 are read, and any higher bits are ignored. The JOB bit alone
        // sets showOnLvUp, and the PRAY bit alone sets showOnApp.
        for (int i = 0; i < (int)EGroupRedPointType.MAX_NUM; ++i)
        {
            bool flag = CTools.Instance().GetBitFlag_UInt32(msg.m_uiTipFlag, i);
            if (i == (int)EGroupRedPointType.JOB)
            {
                showOnLvUp = flag;
            }
            else if (i == (int)EGroupRedPointType.PRAY)
            {
                showOnApp = flag;
            }
            else
            {
                // Every other bit feeds the same lobby flag, so any set other bit turns it on.
                // For bits 2 and 3 with values 1 and 0, showOnLobby ends up true.
                showOnLobby = showOnLobby || flag;
            }

        }

        //显示红点
        UI_CityMainLogic.Instance().ShowUnionRedPoint(showOnLobby || showOnLvUp || showOnApp);
        // The city red point is on when any read bit is set. The level-up button follows JOB or
        // PRAY, and the apply button follows only the other bits. For example, with only PRAY set,
        // the city and level-up dots light and the apply dot is cleared. The build panel is used
        // without a null check.
        var theUnion =  Mgr.UI.GetPanel<CUnionBuild>(FrameID.FRAME_UNIONBUILD);
        theUnion.ShowLvlupBtnRedPoint(showOnLvUp || showOnApp);
        theUnion.ShowApplyBtnRedPoint(showOnLobby);
    }
    //军团最强称号
    public void ReceiveUnionFinalTop(Packet stPacket)
    {
        // Passes the final-top info straight to the build panel, which must exist.
        CSMsgResponseFinalTop msg = PackUtil.Unpack<CSMsgResponseFinalTop>(stPacket);
        CUnionBuild theUnion = Mgr.UI.GetPanel<CUnionBuild>(FrameID.FRAME_UNIONBUILD);      
        theUnion.SetTopInfo(msg.m_astFinalTopInfo);
    }

    /// <summary>
    /// Builds a fresh UnionSacredInfo from the boss info reply, replaces
    /// SystemData.m_UnionSacredInfo with it, and only then opens the sacred frame.
    /// </summary>
    public void ReceiveUnionBossInfo(Packet stPacket)
    {
        CCSMsgResGroupBossInfo msg = PackUtil.Unpack<CCSMsgResGroupBossInfo>(stPacket);
        SystemData.UnionSacredInfo unionSacredInfo = new SystemData.UnionSacredInfo();
        unionSacredInfo.m_ucLevel = msg.m_ucLevel;
        unionSacredInfo.m_uiExp = msg.m_uiExp;
        // m_uiNo holds the number of the last news entry in the message, or 0 when the list is
        // empty. The feed handler advances it later.
        unionSacredInfo.m_uiNo = (msg.m_vecNews.Count >0)?msg.m_vecNews[msg.m_vecNews.Count -1].m_uiNo:0;
        unionSacredInfo.m_FeedNews = msg.m_vecNews;
        // Skill levels are keyed by skill type. If the list holds a type twice, the later entry
        // wins, so (type 3, level 2) followed by (type 3, level 5) leaves type 3 at level 5.
        for (int i = 0; i < msg.m_vecSkillInfos.Count; ++i )
        {
            GroupSkillInfo skillInfo = msg.m_vecSkillInfos[i];
            if (unionSacredInfo.m_BossSkillIfo.ContainsKey(skillInfo.m_usSkillType) == false)
            {
                unionSacredInfo.m_BossSkillIfo.Add(skillInfo.m_usSkillType, skillInfo.m_usLevel);
            }
            else
            {
                unionSacredInfo.m_BossSkillIfo[skillInfo.m_usSkillType] = skillInfo.m_usLevel;
            }
        }
        SystemData.m_UnionSacredInfo = unionSacredInfo;
        Mgr.UI.Active(FrameID.FRAME_UNIONSACRED, null, true, eUIPrioType.Prio_Default);
    }

    /// <summary>
    /// Only a SUCC result is handled. m_uiNo moves to the last new entry's number even while the
    /// sacred frame is closed. The news list, crit display and exp update change only while the
    /// frame is active.
    /// </summary>
    public void ReceiveFeedBossInfo(Packet stPacket)
    {
        CCSMsgResFeedGroupBoss msg = PackUtil.Unpack<CCSMsgResFeedGroupBoss>(stPacket);
        if (msg.m_ucRes == (byte)FeedBossResult.SUCC)
        {
            if (msg.m_vecFeedNews.Count > 0)
            {
                SystemData.m_UnionSacredInfo.m_uiNo = (msg.m_vecFeedNews.Count > 0) ? msg.m_vecFeedNews[msg.m_vecFeedNews.Count - 1].m_uiNo : 0;
            }
            CunionSacred unionSacredFrame = Mgr.UI.GetPanel<CunionSacred>(FrameID.FRAME_UNIONSACRED);
            if (unionSacredFrame.actived)
            {
                if (msg.m_vecFeedNews.Count > 0)
                {
                    // A batch of exactly 20 entries replaces the stored list rather than extending
                    // it.
                    if (msg.m_vecFeedNews.Count == 20)
                    {
                        SystemData.m_UnionSacredInfo.m_FeedNews.Clear();
                    }
                    for (int i = 0; i < msg.m_vecFeedNews.Count; ++i)
                    {
                        SystemData.m_UnionSacredInfo.m_FeedNews.Add(msg.m_vecFeedNews[i]);
                    }
                    // This trims the list back to 20 entries. The list is kept newest first
                    // (UpdateFeedNews) with the new batch appended, so it is put in news-number
                    // order first and the oldest entries are removed from the front.
                    if (SystemData.m_UnionSacredInfo.m_FeedNews.Count > 20)
                    {
                        List<GroupBossNews> feedNews = SystemData.m_UnionSacredInfo.m_FeedNews;
                        feedNews.Sort(delegate(GroupBossNews rt1, GroupBossNews rt2)
                        {
                            return rt1.m_uiNo.CompareTo(rt2.m_uiNo);
                        });
                        // With 15 stored entries and 8 new ones, the list reaches 23. After
                        // sorting, the 3 entries with the lowest numbers are removed.
                        feedNews.RemoveRange(0, feedNews.Count - 20);
                    }
                }
                // Checks every new entry. Each one whose name equals this player's name exactly,
                // with a crit above DEFULT, calls ShowCrit, so one batch can call it more than
                // once.
                for (int i = 0; i < msg.m_vecFeedNews.Count; ++i)
                {
                    GroupBossNews feedNew = msg.m_vecFeedNews[i];
                    if (feedNew.m_szName.Equals(SystemData.m_strName) && feedNew.m_ucCrit > (byte)CritLevel.DEFULT)
                    {
                        unionSacredFrame.ShowCrit();
                    }
                }
                // The panel first redraws the news, then takes the exp, level and crit level from
                // the reply.
                unionSacredFrame.UpdateFeedNews();
                unionSacredFrame.UpdateExp2(msg.m_uiExp, msg.m_ucLevel, msg.m_ucCritLevel);
            }
        }
    }

    /// <summary>
    /// On SUCC, the cached level for the skill type is set or added, and the panel shows the
    /// upgrade. Both happen only while the sacred frame is active.
    /// </summary>
    public void ReceiveLevelUpBossSkill(Packet stPacket)
    {
        CSMsgResUpGroupBossSkill msg = PackUtil.Unpack<CSMsgResUpGroupBossSkill>(stPacket);
        if (msg.m_ucRes == (byte)LevelupSkillResult.SUCC)
        {
            CunionSacred unionSacredFrame = Mgr.UI.GetPanel<CunionSacred>(FrameID.FRAME_UNIONSACRED);
            if (unionSacredFrame.actived)
            {
                if (SystemData.m_UnionSacredInfo.m_BossSkillIfo.ContainsKey(msg.m_usSkillType))
                {
                    SystemData.m_UnionSacredInfo.m_BossSkillIfo[msg.m_usSkillType] = msg.m_usLevel;
                }
                else
                {
                    SystemData.m_UnionSacredInfo.m_BossSkillIfo.Add(msg.m_usSkillType, msg.m_usLevel);
                }
                unionSacredFrame.ShowSkillUpUI(msg.m_usSkillType, msg.m_usLevel);
                unionSacredFrame.UpdateSkillInfo(msg.m_usSkillType, msg.m_usLevel, false);
            }
        }
    }

    public void ReceiveBossSkillInfo(Packet stPacket)
    {
    }

    /// <summary>
    /// Handles the server's reset notice. Only the day type does its own work: the month and week
    /// cases do nothing, and every type then runs the shared steps after the switch.
    /// </summary>
    public void ReceiveNotifyResetData(Packet stPacket)
    {
        CSMsgNotifyResetData msg = PackUtil.Unpack<CSMsgNotifyResetData>(stPacket);
        switch ((CSMsgNotifyResetData.ResetType)msg.m_ucResetType)
        {
            case CSMsgNotifyResetData.ResetType.eRT_Day:
                {
                    // The day reset zeroes each hero's boss-tower damage and the PVP challenge
                    // count.
                    foreach (var info in SystemData.m_heroInfos.Values)
                    {
                        info.m_uiBossTowerHurtHP = 0;
                    }
                    //每日重置将我已挑战的次数为0
                    SystemData.m_ucPVPCount = 0;
                    // The normal luck-draw free count is reloaded from config only when the lookup
                    // reports no error.
                    CData_Luckdraw_Element ldle = CData_Luckdraw.GetInstance().GetValue_ByLuckdrawType(Luckdraw.TYPE_NORMAL);
                    if (!ldle.GetError())
                    {
                        Mgr.UI.GetPanel<UI_HeroLuckDraw>(FrameID.FRAME_BAR).NormalFreeCount = (byte)ldle.m_Freetime;
                    }
                    Mgr.Prop.WorldMap.InitEctypeCount();
                    // The cached activity shop list is emptied and requested again with
                    // SendGetActShopInfo(0). If the exchange shop is open, the business act panel
                    // is closed and the month sign-in is opened.
                    SystemData.m_ActShopListInfo.Clear();
                    //刷新活动商店数据
                    Mgr.UI.GetPanel<CBusExchangeShop>(FrameID.FRAME_BUSEXCHANGESHOP).SendGetActShopInfo(0);
                    if (Mgr.UI.GetPanel<CBusExchangeShop>(FrameID.FRAME_BUSEXCHANGESHOP).actived)
                    {
                        Mgr.UI.GetPanel<CBusAct>(FrameID.FRAME_BUSINESSACT).OnBtnClose(null);
                        UI_CityMainLogic.Instance().OpenMonthSignin(null);
                    }
                }
                break;
            case CSMsgNotifyResetData.ResetType.eRT_Month:
                {

                }
                break;
            case CSMsgNotifyResetData.ResetType.eRT_Week:
                {

                }
                break;
            default:
                break;
        }

        // These shared steps run for every reset type: mark pray as reset, then request PVP info
        // and group battle info again.
        Mgr.UI.GetPanel<CUnionLevelup>(FrameID.FRAME_UNIONLEVELUP).IsResetPray=true;
        SendGetPvpInfoMsg();
        SendGetGroupBattleInfoMsg();

        //重置每日任务
        Dictionary<int, CData_task_Element> dicTasks = CData_task.GetInstance().GetAll();
        // Every config task of TYPE_DAY ends with uiConditionsNum at 0. An existing entry is read,
        // changed and stored back under the same key. A missing entry is created with its task id.
        foreach (CData_task_Element element in dicTasks.Values)
        {
            if (element.m_TaskType == (byte)ETaskType.TYPE_DAY)
            {
                if (SystemData.m_vecTasks.ContainsKey(element.m_TaskID))
                {
                    SystemData.TaskInfo taskinfo = SystemData.m_vecTasks[element.m_TaskID];
                    taskinfo.uiConditionsNum = 0;
                    SystemData.m_vecTasks[element.m_TaskID] = taskinfo;
                }
                else
                {
                    SystemData.TaskInfo taskinfo = new SystemData.TaskInfo();
                    taskinfo.uiTaskID = element.m_TaskID;
                    taskinfo.uiConditionsNum = 0;
                    SystemData.m_vecTasks.Add(taskinfo.uiTaskID, taskinfo);
                }
            }
        }
        // An open task frame is closed and opened again, so it is rebuilt from the reset task
        // data.
        if (Mgr.UI.GetPanel<TaskFrame>(FrameID.TASK_FRAME).actived)
        {
            Mgr.UI.GetPanel<TaskFrame>(FrameID.TASK_FRAME).DeActive();
            Mgr.UI.Active(FrameID.TASK_FRAME,null, true, eUIPrioType.Prio_Default);
        }
        //重置活动
        Mgr.RPC.Remote.activity();
        //请求排位赛的剩余可挑战次数
        SendGetRankMatchNum();
        //刷新分享
        SystemData.m_ucShareFlag = 0;
        // The share flag is set back to 0, and an open share panel redraws.
        if (Mgr.UI.GetPanel<CBusActShare>(FrameID.FRAME_BUSACTSHARE).actived)
        {
            Mgr.UI.GetPanel<CBusActShare>(FrameID.FRAME_BUSACTSHARE).ShowUI();
        }
    }

    /// <summary>
    /// Counts the sweep results. Each box entry adds one to the crusade award flag and each other
    /// entry adds one to the progress, so 3 entries with one box add 1 and 2.
    /// </summary>
    public void ReceiveSpringHuntingSweep(Packet stPacket)
    {
        //扫荡
        CCSMsgResponseCrusadeSweep msg = PackUtil.Unpack<CCSMsgResponseCrusadeSweep>(stPacket);
        foreach (SpringHuntingSweepInfo info in msg.m_vecSweepInfo)
        {
            if (info.m_bIsBox)
            {
                SystemGlobal.m_activity.m_ucCrusadeEctypeAwardFlag++;
            }
            else
            {
                SystemGlobal.m_activity.m_NowProgress++;
            }
        }
        TaskFrame frame = Mgr.UI.GetFrame(FrameID.TASK_FRAME) as TaskFrame;
        if (frame != null)
        {
            // The crusade event-box task is refreshed with the total number of sweep entries,
            // boxes included. The sweep frame then opens with the whole message as its data.
            frame.RefreshTask(new int[] { (int)TASK_TYPE.TASK_TYPE_CRUSADE_EVENTBOX }, new int[] { msg.m_vecSweepInfo.Count }, true);
        }

        Mgr.UI.Active(FrameID.FRAME_SPRINGHUNTINGSWEEP, msg, true, eUIPrioType.Prio_Default);       
    }
    /// <summary>
    /// Only forbid type 0 is handled, and other types do nothing.
    /// </summary>
    public void ReceiveNotifyForbid(Packet stPacket)
    {
        //关闭SYSTEMTIP
        CCSMsgNotifyForbid msg = PackUtil.Unpack<CCSMsgNotifyForbid>(stPacket);
        switch (msg.m_ucType)
        {
            case 0:
                {
                    // Resets the system tip view, then builds the ban text from parts in this
                    // order: frozen text, trimmed reason, duration label, time text from
                    // m_iForbidTime seconds, end label, end time and help text. A failed config
                    // lookup leaves its label out, and the other parts are still appended.
                    CSystemTip.Instance.ResetView();
                    string reason = string.Empty;
                    CData_AttributeName_Element attributeName = DataHelper.GetValue_ByIndex_AttributeName("AccountFrozenText");
                    if (!attributeName.GetError())
                    {
                        reason = attributeName.m_Name;
                    }
                    //理由处理
                    reason += CTools.Instance().GetStrTextTrim(msg.m_strReason);

                    //时间处理
                    attributeName = DataHelper.GetValue_ByIndex_AttributeName("AccountFrozenDuring");
                    if (!attributeName.GetError())
                    {
                        reason += attributeName.m_Name;
                    }
                    //时间处理
                    reason += CTools.Instance().GetTimeTextByTotalSec(msg.m_iForbidTime);

                    attributeName = DataHelper.GetValue_ByIndex_AttributeName("AccountFrozenOver");
                    if (!attributeName.GetError())
                    {
                        reason += attributeName.m_Name;
                    }
                    //封禁至处理
                    DateTime bkTIme = CTools.Instance().TransTimeToServerZone((int)msg.m_uiEndTime);
                    reason += bkTIme.ToString("yyyy.MM.dd HH:mm");

                    attributeName = DataHelper.GetValue_ByIndex_AttributeName("AccountFrozenHelp");
                    if (!attributeName.GetError())
                    {
                        reason += attributeName.m_Name;
                    }

                    // The tip has a confirm button whose callback is OnExitSystemTip, so
                    // confirming ends the session.
                    SystemTipData data = SystemTipData.ParseData(eSystemTipType.SimpleTxt_Confirm, reason, OnExitSystemTip);
                    Mgr.UI.Active(FrameID.FRAME_SYSTEMTIP, data, true, eUIPrioType.Prio_Default);
                }
                break;
        }
    }

    /// <summary>
    /// Doubles the braces so chat text can be appended to a format template. "a{0}b" becomes
    /// "a{{0}}b", and string.Format then prints "a{0}b" literally instead of substituting or
    /// throwing. Null or empty text is returned unchanged.
    /// </summary>
    private static string EscapeFormatBraces(string text)
    {
        return string.IsNullOrEmpty(text) ? text : text.Replace("{", "{{").Replace("}", "}}");
    }

    /// <summary>
    /// Marks the player as logged out, sets the dialog id to -1 and loads the login scene.
    /// </summary>
    private void OnExitSystemTip(object obj)
    {
        SystemData.isLogin = false;
        SystemData.shDialogID = -1;
        Instance.GotoLoginScene();
    }
    //聊天协议
    public void ReceiveKTalk(Packet stPacket)
    {
        // Reply to a message this player sent. Result 0 means success, and any other result is
        // dropped.
        CCSMsgResponseKTalk msg = PackUtil.Unpack<CCSMsgResponseKTalk>(stPacket);
        if (msg.m_usResultID == 0)
        {
            //对方是否拉黑了自己
            if (CreatePlayerChat.GetInstance().IsLaHei(msg.m_uiDstAccID) && msg.m_ucType != (int)ChatInfoType.PrivateChat)
            {
                // For non-private messages, the handler stops when the destination account is on
                // the block list. Private replies continue regardless.
                return;
            }
            //自己发布的聊天
            SystemData.ChatMesasge info = new SystemData.ChatMesasge();
            // The record uses this player's own level, VIP and name, with both flags set to 0, and
            // stores the message's destination account id.
            info.m_ucFlag1 = 0;
            info.m_ucFlag2 = 0;
            info.m_ucSrcLvl = (byte)SystemData.m_ucLevel;
            info.m_ucSrcVIP = (byte)SystemData.m_ucVipLv;
            info.m_uiSrcAccountID = msg.m_uiDstAccID;
            info.m_szSrcName = SystemData.m_strName;
            info.m_usContentLen = msg.m_usContentLen;
            info.m_szContent = msg.m_szContent.ToString();
            // tmpCnt is the default mini-chat line, name plus content. The private branch may
            // replace it with the formatted whisper line.
            string tmpCnt = CChatNew.Instance().GetPlayerName(info.m_szSrcName) + info.m_szContent;
            string tmpStr = CChatNew.Instance().GetChatChannelName((ChatInfoType)msg.m_ucType, 0);

            //添加到聊天记录里
            CreatePlayerChat chatPanel = Mgr.UI.GetPanel<CreatePlayerChat>(FrameID.FRAME_CREATEPLAERCHAT);
            // The time is the local clock at receipt, in HH:mm.
            info.m_Time = System.DateTime.Now.ToString("HH:mm");
            if (msg.m_ucType == (int)ChatInfoType.PrivateChat)
            {
                //...正在聊天界面显示时的格式显示
                string privateChatName = CreatePlayerChat.GetInstance().GetPrivateChatPlayerName();
                CData_AttributeName_Element attributeName = DataHelper.GetValue_ByIndex_AttributeName("chatWhisperTo");
                if (!attributeName.GetError())
                {
                    string writeContent = attributeName.m_Name + EscapeFormatBraces(info.m_szContent);
                    string playerName = CTools.Instance().GetStrTextTrim(privateChatName);
                    // The config template acts as the format string and the trimmed partner name
                    // as its argument. The escaped content keeps its own braces literal. If the
                    // lookup fails, the plain line stays.
                    tmpCnt = string.Format(writeContent, playerName);
                }

                SystemData.m_lPrivateChatInfo.m_ChatMsg.Add(info);
                if (chatPanel != null && !chatPanel.IsChatOpen(CreatePlayerChat.ChatType.PrivateChat))
                {
                    // The unread count stops at m_PRIVATECHATMAXCHATNUM, so a message arriving at
                    // the cap leaves it unchanged. The private notice frame opens only when the
                    // chat panel exists and its private tab is not open.
                    if (SystemData.m_lPrivateChatInfo.m_unReadChatMsgNum < chatPanel.m_PRIVATECHATMAXCHATNUM)
                    {
                        SystemData.m_lPrivateChatInfo.m_unReadChatMsgNum++;
                    }
                    Mgr.UI.Active(FrameID.FRAME_CHATSOLEACT, null, true, eUIPrioType.Prio_Default);
                }
                CreatePlayerChat.GetInstance().AddChatMsg(info, CreatePlayerChat.ChatOwner.MyChat, CreatePlayerChat.ChatType.PrivateChat);
            }
            else
            {
                SystemData.m_lWorldChatInfo.m_ChatMsg.Add(info);
                CreatePlayerChat.GetInstance().AddChatMsg(info, CreatePlayerChat.ChatOwner.MyChat, CreatePlayerChat.ChatType.WorldChat);
            }
            // Every message that gets this far, private or world, also goes to the mini chat under
            // its channel name.
            Mgr.UI.GetPanel<CChatMiniNew>(FrameID.FRAME_CHATMININEW).AddchatinfoMiniui(tmpStr, tmpCnt);
        }
    }

    public void ReceiveNotifyKTalk(Packet stPacket)
    {
        // Message from another player. It is dropped when the result is not 0 or the sender is
        // blocked, and here the block check applies to every type.
        CCSMsgNotifyKTalk msg = PackUtil.Unpack<CCSMsgNotifyKTalk>(stPacket);
        if (msg.m_usResultID == 0)
        {
            //对方是否拉黑了自己
            if (CreatePlayerChat.GetInstance().IsLaHei(msg.m_uiSrcAccID))
            {
                return;
            }
            //世界聊天的格式显示
            SystemData.ChatMesasge info = new SystemData.ChatMesasge();
            // Head and frame ids go into the two flag fields. The union id and name are cleared,
            // and the sender's server id is kept and also passed into the channel name.
            info.m_ucFlag1 = msg.m_ucSrcHeadID;
            info.m_ucFlag2 = msg.m_ucSrcFrameID;
            info.m_ucSrcLvl = msg.m_ucSrcLevel;
            info.m_ucSrcVIP = msg.m_ucSrcVipLevel;
            info.m_uiTalkID = 0;
            info.m_uiSrcAccountID = msg.m_uiSrcAccID;
            info.m_szSrcName = msg.m_sSrcName;
            info.m_usContentLen = msg.m_usContentLen;
            info.m_szContent = msg.m_szContent;
            info.m_uiUnionID = 0;
            info.m_unionName = string.Empty;
            info.m_Time = System.DateTime.Now.ToString("HH:mm");
            info.m_iSrcServerID = msg.m_iSrcServerID;

            string tmpCnt = CChatNew.Instance().GetPlayerName(info.m_szSrcName) + info.m_szContent;
            string tmpStr = CChatNew.Instance().GetChatChannelName((ChatInfoType)msg.m_ucType, (int)info.m_iSrcServerID);

            //添加到聊天记录里
            CreatePlayerChat chatPanel = Mgr.UI.GetPanel<CreatePlayerChat>(FrameID.FRAME_CREATEPLAERCHAT);
            if (msg.m_ucType == (int)ChatInfoType.PrivateChat)
            {
                CData_AttributeName_Element attributeName = DataHelper.GetValue_ByIndex_AttributeName("chatWhisperFrom");
                if (!attributeName.GetError())
                {
                    string writeContent = attributeName.m_Name + EscapeFormatBraces(info.m_szContent);
                    string playerName = CTools.Instance().GetStrTextTrim(info.m_szSrcName);
                    tmpCnt = string.Format(writeContent, playerName);
                }

                SystemData.m_lPrivateChatInfo.m_ChatMsg.Add(info);
                if (chatPanel != null && !chatPanel.IsChatOpen(CreatePlayerChat.ChatType.PrivateChat))
                {
                    if (SystemData.m_lPrivateChatInfo.m_unReadChatMsgNum < chatPanel.m_PRIVATECHATMAXCHATNUM)
                    {
                        SystemData.m_lPrivateChatInfo.m_unReadChatMsgNum++;
                    }
                    Mgr.UI.Active(FrameID.FRAME_CHATSOLEACT, null, true, eUIPrioType.Prio_Default);
                }
                // Private messages are added as OtherPeopleChat with the whisper-from template,
                // and any other type is stored as world chat.
                Mgr.UI.GetPanel<CreatePlayerChat>(FrameID.FRAME_CREATEPLAERCHAT).AddChatMsg(info, CreatePlayerChat.ChatOwner.OtherPeopleChat, CreatePlayerChat.ChatType.PrivateChat);
            }
            else
            {
                //同时添加到世界聊天列表里
                SystemData.m_lWorldChatInfo.m_ChatMsg.Add(info);
                Mgr.UI.GetPanel<CreatePlayerChat>(FrameID.FRAME_CREATEPLAERCHAT).AddChatMsg(info, CreatePlayerChat.ChatOwner.OtherPeopleChat, CreatePlayerChat.ChatType.WorldChat);
            }
            Mgr.UI.GetPanel<CChatMiniNew>(FrameID.FRAME_CHATMININEW).AddchatinfoMiniui(tmpStr, tmpCnt);
        }
    }

    public void ReceiveNotifyTalk(Packet stPacket)
    {

        // Works like the handler above, but treats type 1 as private and Armychat separately, and
        // skips a message the channel list already Contains. Other types are not stored anywhere
        // but still reach the mini chat.
        CCSMsgNotifyTalk msg = PackUtil.Unpack<CCSMsgNotifyTalk>(stPacket);

        if (msg.m_usResultID == 0)
        {
            //对方是否拉黑了自己
            if (CreatePlayerChat.GetInstance().IsLaHei(msg.m_uiSrcAccID))
            {
                return;
            }
            SystemData.ChatMesasge info = new SystemData.ChatMesasge();
            info.m_ucFlag1 = msg.m_ucSrcHeadID;
            info.m_ucFlag2 = msg.m_ucSrcFrameID;
            info.m_ucSrcLvl = msg.m_ucSrcLevel;
            info.m_ucSrcVIP = msg.m_ucSrcVipLevel;
            info.m_uiTalkID = 0;
            info.m_uiSrcAccountID = msg.m_uiSrcAccID;
            info.m_szSrcName = msg.m_sSrcName;
            info.m_usContentLen = msg.m_usContentLen;
            info.m_szContent = msg.m_szContent;
            info.m_Time = System.DateTime.Now.ToString("HH:mm");

            string tmpCnt = CChatNew.Instance().GetPlayerName(info.m_szSrcName) + info.m_szContent;
            string tmpStr = CChatNew.Instance().GetChatChannelName((ChatInfoType)msg.m_ucType, 0);

            //添加到聊天记录里
            CreatePlayerChat chatPanel = Mgr.UI.GetPanel<CreatePlayerChat>(FrameID.FRAME_CREATEPLAERCHAT);
            //私聊
            if (msg.m_ucType == 1)
            {
                //为了防止上次没读出来的聊天（分批发送）再出现到服务器拿取聊天记录的时候重复添加同一条聊天记录
                if (!SystemData.m_lPrivateChatInfo.m_ChatMsg.Contains(info))
                {
                    // The whisper line is formatted only for messages not already in the private
                    // list.
                    CData_AttributeName_Element attributeName = DataHelper.GetValue_ByIndex_AttributeName("chatWhisperFrom");
                    if (!attributeName.GetError())
                    {
                        string writeContent = attributeName.m_Name + EscapeFormatBraces(info.m_szContent);
                        string playerName = CTools.Instance().GetStrTextTrim(info.m_szSrcName);
                        tmpCnt = string.Format(writeContent, playerName);
                    }

                    SystemData.m_lPrivateChatInfo.m_ChatMsg.Add(info);
                    if (chatPanel != null && !chatPanel.IsChatOpen(CreatePlayerChat.ChatType.PrivateChat))
                    {
                        if (SystemData.m_lPrivateChatInfo.m_unReadChatMsgNum < chatPanel.m_PRIVATECHATMAXCHATNUM)
                        {
                            SystemData.m_lPrivateChatInfo.m_unReadChatMsgNum++;
                        }
                        Mgr.UI.Active(FrameID.FRAME_CHATSOLEACT, null, true, eUIPrioType.Prio_Default);
                    }
                    CreatePlayerChat.GetInstance().AddChatMsg(info, CreatePlayerChat.ChatOwner.OtherPeopleChat, CreatePlayerChat.ChatType.PrivateChat);
                }
            }
            else if (msg.m_ucType == (int)ChatInfoType.Armychat)
            {//军团聊天
                // For army chat, the unread count is capped at m_ARMYCHATMAXCHATNUM, and the
                // panel's army chat marker is set while the army tab is closed.
                if (!SystemData.m_lArmyChatInfo.m_ChatMsg.Contains(info))
                {
                    SystemData.m_lArmyChatInfo.m_ChatMsg.Add(info);
                    if (chatPanel != null && !chatPanel.IsChatOpen(CreatePlayerChat.ChatType.Armychat))
                    {
                        if (SystemData.m_lArmyChatInfo.m_unReadChatMsgNum < chatPanel.m_ARMYCHATMAXCHATNUM)
                        {
                            SystemData.m_lArmyChatInfo.m_unReadChatMsgNum++;
                        }
                        chatPanel.SetArmyChat(true);
                    }
                    CreatePlayerChat.GetInstance().AddChatMsg(info, CreatePlayerChat.ChatOwner.OtherPeopleChat, CreatePlayerChat.ChatType.Armychat);
                }
            }
            // Runs for every result-0 message that passes the block check, duplicates and unstored
            // types included. For those messages, tmpCnt keeps the plain name-plus-content line.
            Mgr.UI.GetPanel<CChatMiniNew>(FrameID.FRAME_CHATMININEW).AddchatinfoMiniui(tmpStr, tmpCnt);
        }
    }

}

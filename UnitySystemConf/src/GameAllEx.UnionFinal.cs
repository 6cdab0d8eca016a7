/*
 * Handles packets pushed by the server: each public method takes a Packet and usually unpacks it
 * with PackUtil.Unpack into a typed message. It then either writes the message's fields into
 * shared static state (SystemData, SystemGlobal, CPVPEnter, CUnionPvpFinalData, TerritoryData,
 * GunSkillData) or hands the packet or message to a UI panel fetched from Mgr.UI by FrameID. Most
 * union PvP final notify handlers drop the message unless the final map or final panel is active,
 * then update cached position data and redraw whichever of those panels is open. Several handlers
 * send a follow-up request (team list, final positions, territory info, hot luck-draw info, PVP
 * defence), so one packet can start another round trip.
 */
using System;
using UnityEngine;
using UnitySystemConf;
//--------------------------------服务器发送消息---------------------------------
public partial class GameAllEx : UnitySystemConf.GameBaseAll
{ 
  // ---------------------------------充值礼包
    public void ReceiveMsgGetChargelist(Packet stPacket)
    {
        CCSMsgResGetChargeList stRes = (CCSMsgResGetChargeList)PackUtil.Unpack(typeof(CCSMsgResGetChargeList), stPacket);
    }


    // ---------------------------------月卡派发物品返回
    /// <summary>
    /// 月卡派发物品返回
    /// </summary>
    /// <param name="stPacket">月卡派发数据</param>
    public void ReceiveMsgActivityReward(Packet stPacket)
    {
        CSMsgResponseActivityReward stRes = (CSMsgResponseActivityReward)PackUtil.Unpack(typeof(CSMsgResponseActivityReward), stPacket);
        // m_ucType is read through the request message's reward-type enum. Only the card type is
        // handled; every other type is ignored.
        switch ((CSMsgRequestActivityReward.eActivityRewardType)stRes.m_ucType)
        {
            case CSMsgRequestActivityReward.eActivityRewardType.eART_Card:
                // The response's m_ucIndex is a key into m_DicChargeInfo, while the stored entry's
                // own m_ucIndex decides the card kind. An unknown key changes nothing: no flag is
                // set and no panel is redrawn.
                if (SystemData.m_DicChargeInfo.ContainsKey(stRes.m_ucIndex))
                {
                    // Starts as the A-card flag, so a stored card index that is neither S nor A
                    // falls to the default branch and still marks the A-card flag. For example, a
                    // stored index of eCCI_S gives eDFT_SCard.
                    ActivityWrap.eDayFlagType eDFT = ActivityWrap.eDayFlagType.eDFT_ACard;

                    switch ((SystemData.ChargeInfo.enumChargeCardIndex)SystemData.m_DicChargeInfo[stRes.m_ucIndex].m_ucIndex)
                    {
                        case SystemData.ChargeInfo.enumChargeCardIndex.eCCI_S:
                            {
                                eDFT = ActivityWrap.eDayFlagType.eDFT_SCard;
                            }
                            break;
                        case SystemData.ChargeInfo.enumChargeCardIndex.eCCI_A:
                            {
                                eDFT = ActivityWrap.eDayFlagType.eDFT_ACard;
                            }
                            break;
                        default:
                            break;
                    }

                    // Sets the flag whose position is the integer value of eDFT inside the byte
                    // array SystemGlobal.m_activity.m_ucEveryday. This happens before the
                    // month-card panel is redrawn below.
                    CTools.Instance().SetFlagStateForByteArray(SystemGlobal.m_activity.m_ucEveryday, Convert.ToUInt64(((int)eDFT)));

                    // The month-card panel is redrawn only when it is already active; a closed
                    // panel is left alone.
                    if (Mgr.UI.GetPanel<UI_MonthCard_Dlg>(FrameID.UI_MonthCard).actived)
                    {
                        Mgr.UI.GetPanel<UI_MonthCard_Dlg>(FrameID.UI_MonthCard).ShowUI(false);
                    }
                }
                break;
            default:
                break;
        }
    }

    public void GetLimitFlagRet(Packet stPacket)
    {
        CSMsgNotifyLimitFlag stRet = (CSMsgNotifyLimitFlag)PackUtil.Unpack(typeof(CSMsgNotifyLimitFlag), stPacket);
        // The server's value replaces the cached limit flag outright; nothing is merged with the
        // old value.
        SystemData.m_uiLimitFlag = stRet.m_uiLimitFlag;
    }

    public void ReceiveMsgCancelCheats(Packet stPacket)
    {
        // The raw packet goes to the hero cheats panel, which does its own unpacking. The panel
        // reference is used without a null check, here and in the other forwarding handlers.
        CHeroCheats cHeroCheats = Mgr.UI.GetPanel<CHeroCheats>(FrameID.FRAME_HEROCHEATS);
        cHeroCheats.ReceiveMsgCancelCheats(stPacket);
    }

    public void ReceiveMsgUpCheats(Packet stPacket)
    {
        CHeroCheats cHeroCheats = Mgr.UI.GetPanel<CHeroCheats>(FrameID.FRAME_HEROCHEATS);
        cHeroCheats.ReceiveMsgUpCheats(stPacket);
    }


    public void ReceiveNotifyHorn2(Packet stPacket)
    {
        CSMsgNotifyHorn2 stMsgNotifyHorn2 = (CSMsgNotifyHorn2)PackUtil.Unpack(typeof(CSMsgNotifyHorn2), stPacket);
        // The loop runs to m_usHornNum, not to the array length, so m_astHornInfo must hold at
        // least that many entries.
        for (int i = 0; i < stMsgNotifyHorn2.m_usHornNum; i++)
        {
            SystemData.ChatMesasge stChatMessage = new SystemData.ChatMesasge();
            // Messages whose sender is the local account (SystemData.uID) are skipped, so the
            // player's own horn messages are not added twice.
            if (stMsgNotifyHorn2.m_astHornInfo[i].m_uiSrcAccountID == SystemData.uID)
            {
                continue;
            }
            // Senders for whom IsLaHei returns true are also dropped, before any field is copied.
            if (CreatePlayerChat.GetInstance().IsLaHei(stMsgNotifyHorn2.m_astHornInfo[i].m_uiSrcAccountID))
            {
                continue;
            }
            stChatMessage.m_ucFlag1 = stMsgNotifyHorn2.m_astHornInfo[i].m_ucFlag1;
            stChatMessage.m_ucFlag2 = stMsgNotifyHorn2.m_astHornInfo[i].m_ucFlag2;
            stChatMessage.m_ucSrcLvl = stMsgNotifyHorn2.m_astHornInfo[i].m_ucSrcLvl;
            stChatMessage.m_ucSrcVIP = stMsgNotifyHorn2.m_astHornInfo[i].m_ucSrcVIP;

            stChatMessage.m_uiTalkID = stMsgNotifyHorn2.m_astHornInfo[i].m_uiTalkID;
            stChatMessage.m_uiSrcAccountID = stMsgNotifyHorn2.m_astHornInfo[i].m_uiSrcAccountID;

            stChatMessage.m_szSrcName = stMsgNotifyHorn2.m_astHornInfo[i].m_szSrcName;
            stChatMessage.m_usContentLen = stMsgNotifyHorn2.m_astHornInfo[i].m_usContentLen;
            stChatMessage.m_szContent = stMsgNotifyHorn2.m_astHornInfo[i].m_szContent;
            stChatMessage.m_uiUnionID = stMsgNotifyHorn2.m_astHornInfo[i].m_uiUnionID;
            stChatMessage.m_unionName = stMsgNotifyHorn2.m_astHornInfo[i].m_unionName;
            // The timestamp is the client's local clock at the moment the packet arrives, in
            // 24-hour HH:mm form (e.g. "21:07"). It is not the time the message was sent.
            stChatMessage.m_Time = DateTime.Now.ToString("HH:mm");
            // The Contains check stops an equal entry being added again. The stored world-chat
            // list and the chat view are updated together, so they stay in step.
            if (!SystemData.m_lWorldChatInfo.m_ChatMsg.Contains(stChatMessage))
            {
                SystemData.m_lWorldChatInfo.m_ChatMsg.Add(stChatMessage);
                CreatePlayerChat.GetInstance().AddChatMsg(stChatMessage, CreatePlayerChat.ChatOwner.OtherPeopleChat, CreatePlayerChat.ChatType.WorldChat);
            }
        }
    }

    public void ReceiveVortexBuyBattleCount(Packet stPacket)
    {
        // Vortex packets are forwarded unopened to the vortex panel, which does its own unpacking.
        CVortex cVortex = Mgr.UI.GetPanel<CVortex>(FrameID.FRAME_VORTEX);
        cVortex.ReceiveMsgBuyBattleCount(stPacket);
    }

    public void ReceiveVortexPassInfo(Packet stPacket)
    {
        CVortex cVortex = Mgr.UI.GetPanel<CVortex>(FrameID.FRAME_VORTEX);
        cVortex.ReceiveMsgPassData(stPacket);
    }

    public void ReceiveUnionPvpFinalFlag(Packet stPacket)
    {
        CSMsgResFinalOpenFlag stRes = (CSMsgResFinalOpenFlag)PackUtil.Unpack(typeof(CSMsgResFinalOpenFlag), stPacket);
        // Only the open flag byte is cached. Nothing is redrawn here, so panels read it the next
        // time they need it.
        SystemData.m_unionPvpFinalOpenFlag = stRes.m_ucOpenFlag;
    }

    public void ReceiveUnionPvpFinalRank(Packet stPacket)
    {
        CUnionPvpFinal cFinalInfo = Mgr.UI.GetPanel<CUnionPvpFinal>(FrameID.FRAME_UNIONPVPFINAL);
        cFinalInfo.ReceiveMsgFinalRank(stPacket);
    }

    public void ReceiveNotifyNotifyFinalDispTeam(Packet stPacket)
    {
        // The notification is discarded unless the final map or the final panel is open. Even if
        // only the final panel is open, the map panel is still fetched and updated below.
        if (!Mgr.UI.Actived(FrameID.FRAME_UNIONPVPFINALMAP) && !Mgr.UI.Actived(FrameID.FRAME_UNIONPVPFINAL))
            return;
        CSMsgNotifyFinalDispTeam stRes = (CSMsgNotifyFinalDispTeam)PackUtil.Unpack(typeof(CSMsgNotifyFinalDispTeam), stPacket);
        // The notify fields are copied into the response type, so the same map callback serves
        // both this broadcast and the direct reply handled by ReceiveUnionPvpFinalDispTeam.
        CSMsgResFinalDispTeam stNewRes = new CSMsgResFinalDispTeam();
        stNewRes.m_ucAreaIndex = stRes.m_ucAreaIndex;
        stNewRes.m_ucPosIndex = stRes.m_ucPosIndex;
        stNewRes.m_ucTeamID = stRes.m_ucTeamID;
        stNewRes.m_uiAccountID = stRes.m_uiAccountID;

        Mgr.UI.GetPanel<CUnionPvpFinalMap>(FrameID.FRAME_UNIONPVPFINALMAP).OnUnionPvpFinalDispTeamReceived(stNewRes);

        // A job code of 10 or 5 counts as bLeader. Those players re-request the full team list
        // after each change.
        bool bLeader = SystemData.m_UnionInfo.m_ucJob == 10 ||
            SystemData.m_UnionInfo.m_ucJob == 5;
        if (bLeader)
        {
            Mgr.UI.GetPanel<CUnionPvpFinalMap>(FrameID.FRAME_UNIONPVPFINALMAP).SendMsgGetAllTeam();
        }
    }

    public void ReceiveNotifyNotifyFinalCancelTeam(Packet stPacket)
    {
        // Mirrors the dispatch-team notify above: same active-panel guard, same copy into the
        // response type, same leader refresh.
        if (!Mgr.UI.Actived(FrameID.FRAME_UNIONPVPFINALMAP) && !Mgr.UI.Actived(FrameID.FRAME_UNIONPVPFINAL))
            return;
        CSMsgNotifyFinalCancelTeam stRes = (CSMsgNotifyFinalCancelTeam)PackUtil.Unpack(typeof(CSMsgNotifyFinalCancelTeam), stPacket);
        // Rebuilt as CSMsgResFinalCancelTeam, so OnUnionPvpFinalCancelTeamReceived handles the
        // broadcast the same way as the direct reply in ReceiveUnionPvpFinalCancelTeam.
        CSMsgResFinalCancelTeam stNewRes = new CSMsgResFinalCancelTeam();
        stNewRes.m_ucAreaIndex = stRes.m_ucAreaIndex;
        stNewRes.m_ucPosIndex = stRes.m_ucPosIndex;
        stNewRes.m_ucTeamID = stRes.m_ucTeamID;
        stNewRes.m_uiAccountID = stRes.m_uiAccountID;

        Mgr.UI.GetPanel<CUnionPvpFinalMap>(FrameID.FRAME_UNIONPVPFINALMAP).OnUnionPvpFinalCancelTeamReceived(stNewRes);

        bool bLeader = SystemData.m_UnionInfo.m_ucJob == 10 ||
            SystemData.m_UnionInfo.m_ucJob == 5;
        if (bLeader)
        {
            Mgr.UI.GetPanel<CUnionPvpFinalMap>(FrameID.FRAME_UNIONPVPFINALMAP).SendMsgGetAllTeam();
        }
    }

    public void ReceiveNotifyNotifyKeyDispTeam(Packet stPacket)
    {
        // The packet body is never unpacked here; the notification only triggers a fresh request
        // for final positions with argument 0, plus the leader team refresh.
        if (!Mgr.UI.Actived(FrameID.FRAME_UNIONPVPFINALMAP) && !Mgr.UI.Actived(FrameID.FRAME_UNIONPVPFINAL))
            return;
        Mgr.UI.GetPanel<CUnionPvpFinal>(FrameID.FRAME_UNIONPVPFINAL).SendMsgGetFinalPos(0);

        bool bLeader = SystemData.m_UnionInfo.m_ucJob == 10 ||
            SystemData.m_UnionInfo.m_ucJob == 5;
        if (bLeader)
        {
            Mgr.UI.GetPanel<CUnionPvpFinalMap>(FrameID.FRAME_UNIONPVPFINALMAP).SendMsgGetAllTeam();
        }
    }

    public void ReceiveNotifyFinalDispRole(Packet stPacket)
    {
        if (!Mgr.UI.Actived(FrameID.FRAME_UNIONPVPFINALMAP) && !Mgr.UI.Actived(FrameID.FRAME_UNIONPVPFINAL))
            return;

        // Records which account is assigned to one enemy position. The area and position indexes
        // come straight from the packet and index the cached arrays directly, so they must lie
        // within those arrays' bounds.
        CSMsgNotifyFinalDispRole stRes = (CSMsgNotifyFinalDispRole)PackUtil.Unpack(typeof(CSMsgNotifyFinalDispRole), stPacket);
        CUnionPvpFinalData.Instance().m_enemyUnionPvpFinalPos.m_astPosInfo[
            stRes.m_ucAreaIndex].m_astPosData[stRes.m_ucPosIndex].m_uiAttAccountIDLimit = stRes.m_uiDispAccountID;

        // Each panel is checked on its own, so both are refreshed when both are open. The map also
        // refreshes its union team list.
        if (Mgr.UI.Actived(FrameID.FRAME_UNIONPVPFINALMAP))
        {
            Mgr.UI.GetPanel<CUnionPvpFinalMap>(FrameID.FRAME_UNIONPVPFINALMAP).RefreshPvpFinalMap();
            Mgr.UI.GetPanel<CUnionPvpFinalMap>(FrameID.FRAME_UNIONPVPFINALMAP).RefreshUnionTeam();
        }

        if (Mgr.UI.Actived(FrameID.FRAME_UNIONPVPFINAL))
        {
            Mgr.UI.GetPanel<CUnionPvpFinal>(FrameID.FRAME_UNIONPVPFINAL).RefreshPosInfo();
        }
    }

    public void ReceiveNotifyNotifyFinalDispPower(Packet stPacket)
    {
        if (!Mgr.UI.Actived(FrameID.FRAME_UNIONPVPFINALMAP) && !Mgr.UI.Actived(FrameID.FRAME_UNIONPVPFINAL))
            return;

        CSMsgNotifyFinalDispPower stRes = (CSMsgNotifyFinalDispPower)PackUtil.Unpack(typeof(CSMsgNotifyFinalDispPower), stPacket);
        // The power value is stored per area, not per position. Only the map panel is redrawn,
        // because the final panel's position view is not refreshed here.
        CUnionPvpFinalData.Instance().m_enemyUnionPvpFinalPos.m_astPosInfo[stRes.m_ucAreaIndex].m_uiPowerLimit = stRes.m_uiDispPower;
        if (Mgr.UI.Actived(FrameID.FRAME_UNIONPVPFINALMAP))
        {
            Mgr.UI.GetPanel<CUnionPvpFinalMap>(FrameID.FRAME_UNIONPVPFINALMAP).RefreshPvpFinalMap();
        }
    }

    public void ReceiveUnionPvpFinalUsedHero(Packet stPacket)
    {
        // Used-hero replies are forwarded unopened to the map panel.
        CUnionPvpFinalMap cMapInfo = Mgr.UI.GetPanel<CUnionPvpFinalMap>(FrameID.FRAME_UNIONPVPFINALMAP);
        cMapInfo.ReceiveMsgUsedHero(stPacket);
    }

    public void ReceiveNotifyFinalPosStatus(Packet stPacket)
    {
        if (!Mgr.UI.Actived(FrameID.FRAME_UNIONPVPFINALMAP) && !Mgr.UI.Actived(FrameID.FRAME_UNIONPVPFINAL))
            return;
        // After the active-panel guard, the status update is handed to CUnionPvpFinalData, which
        // owns the cached position state.
        CSMsgNotifyFinalPosStatus stRes = (CSMsgNotifyFinalPosStatus)PackUtil.Unpack(typeof(CSMsgNotifyFinalPosStatus), stPacket);
        CUnionPvpFinalData.Instance().ReceiveNotifyFinalPosStatus(stRes);
    }
    public void ReceiveUnionPvpFinalOppoUnion(Packet stPacket)
    {
        // Opponent union, key dispatch, sign-team and all-team replies below are forwarded
        // unopened to their panels. Unlike the notify handlers, there is no active-panel check.
        CUnionPvpFinal cFinalInfo = Mgr.UI.GetPanel<CUnionPvpFinal>(FrameID.FRAME_UNIONPVPFINAL);
        cFinalInfo.ReceiveMsgOppoUnion(stPacket);
    }

    public void ReceiveUnionPvpFinalKeyDispTeam(Packet stPacket)
    {
        CUnionPvpFinal cFinalInfo = Mgr.UI.GetPanel<CUnionPvpFinal>(FrameID.FRAME_UNIONPVPFINAL);
        cFinalInfo.ReceiveMsgKeyAddTeam(stPacket);
    }

    public void ReceiveUnionPvpFinalSignTeam(Packet stPacket)
    {
        CUnionPvpFinalEditTeam cFinalInfo = Mgr.UI.GetPanel<CUnionPvpFinalEditTeam>(FrameID.FRAME_UNIONPVPFINALEDITTEAM);
        cFinalInfo.ReceiveMsgSetMyTeam(stPacket);
    }

    public void ReceiveUnionPvpFinalCancelTeam(Packet stPacket)
    {
        // Direct reply to this client's cancel request. It uses the same map callback as the
        // cancel broadcast, without the active-panel guard or the leader refresh.
        CSMsgResFinalCancelTeam stRes = (CSMsgResFinalCancelTeam)PackUtil.Unpack(typeof(CSMsgResFinalCancelTeam), stPacket);
        Mgr.UI.GetPanel<CUnionPvpFinalMap>(FrameID.FRAME_UNIONPVPFINALMAP).OnUnionPvpFinalCancelTeamReceived(stRes);

    }

    public void ReceiveUnionPvpFinalAllTeam(Packet stPacket)
    {
        CUnionPvpFinalMap cFinalInfo = Mgr.UI.GetPanel<CUnionPvpFinalMap>(FrameID.FRAME_UNIONPVPFINALMAP);
        cFinalInfo.ReceiveMsgGetAllTeam(stPacket);
    }

    public void ReceiveUnionPvpFinalGetMyTeam(Packet stPacket)
    {
        // My-team replies go to the show-team panel, which unpacks them itself.
        CUnionPvpFinalShowTeam cShowTeamInfo = Mgr.UI.GetPanel<CUnionPvpFinalShowTeam>(FrameID.FRAME_UNIONPVPFINALSHOWTEAM);
        cShowTeamInfo.ReceiveMsgMyTeam(stPacket);
    }

    public void ReceiveUnionPvpFinalEnd(Packet stPacket)
    {
        // PVP entry state is cleared before the result is read, so it is reset for every outcome,
        // including eGFE_Unknown.
        CPVPEnter.Instance().Clear();
        CSMsgResFinalEnd stRes = (CSMsgResFinalEnd)PackUtil.Unpack(typeof(CSMsgResFinalEnd), stPacket);
        // FindObjectOfType searches the loaded scene and returns null when no active BetterMain
        // exists; only the failure branch uses it.
        BetterMain bm = GameObject.FindObjectOfType<BetterMain>();
        // Win opens the win frame and reports BattleWin(0) to the task frame when that frame
        // exists. Failure calls OnBattleOver(1) when a BetterMain is found. Unknown and unlisted
        // values do nothing beyond the clear above.
        switch ((CSMsgResFinalEnd.enumGroupFinalEnd)stRes.m_ucWin)
        {
            case CSMsgResFinalEnd.enumGroupFinalEnd.eGFE_Unknown:
                // do nothing
                break;
            case CSMsgResFinalEnd.enumGroupFinalEnd.eGFE_Win:
                Mgr.UI.Active(FrameID.FRAME_UNIONPVPFINALWIN, null, true, eUIPrioType.Prio_Default);
                TaskFrame frame = (Mgr.UI.GetFrame(FrameID.TASK_FRAME) as TaskFrame);
                if (frame != null) frame.BattleWin(0);
                break;
            case CSMsgResFinalEnd.enumGroupFinalEnd.eGFE_Failed:
                if (bm != null) bm.OnBattleOver(1);
                break;
        }
    }


    public void ReceiveUnionPvpFinalStart(Packet stPacket)
    {
        CCSMsgResFinalStart stRes = (CCSMsgResFinalStart)PackUtil.Unpack(typeof(CCSMsgResFinalStart), stPacket);
        // Resets the PVP activity type to -1, stores the opponent, and empties both enemy hero
        // lists before refilling them, so nothing is left over from an earlier battle.
        CPVPEnter.Instance().m_nPVPActTyp = -1;
        CPVPEnter.Instance().m_CompetitorInfo_MoreHero = stRes.Competitor;
        CPVPEnter.Instance().m_listMoreHeroFirstTeam_Enemy.Clear();
        CPVPEnter.Instance().m_listMoreHeroSecondTeam_Enemy.Clear();
        int nIndex = 0;
        // Hero IDs are split by the key enumeration order of m_heroInfos. Positions 0–4 go to the
        // first team and 5–19 to the second; the rest are dropped. For example, 22 heroes give 5 +
        // 15, and the last 2 are ignored.
        foreach (int nId in CPVPEnter.Instance().m_CompetitorInfo_MoreHero.m_heroInfos.Keys)
        {
            if (nIndex < 5)
            {
                CPVPEnter.Instance().m_listMoreHeroFirstTeam_Enemy.Add(nId);
            }
            else if (nIndex < 20)
            {
                CPVPEnter.Instance().m_listMoreHeroSecondTeam_Enemy.Add(nId);
            }
            nIndex++;
        }

        // The pass ID, battle type and multi-hero PVP subtype are all set before SetRandScene and
        // OnBattleBegin run, so battle setup reads the group-final mode.
        Mgr.Prop.WorldMap.SetPassID(5);
        SystemGlobal.s_BattleType = BattleType.BaType_PVP;
        SystemGlobal.s_IsMorePvp = true;
        SystemGlobal.s_morePvpBattleType = subMorePvpBattleType.BaType_GroupFinal;
        SetRandScene();
        SelHeroFrame SelHeroF = Mgr.UI.GetPanel<SelHeroFrame>(FrameID.SELHERO_FRAME);
        // If the hero selection frame is missing, the method returns before the battle begins, and
        // the resource bar stays active.
        if (SelHeroF == null) return;
        SelHeroF.OnBattleBegin(true);
        Mgr.UI.DeActive(FrameID.FRAME_RESOURCEBAR);
    }

    public void ReceiveUnionPvpFinalDispPower(Packet stPacket)
    {
        // Direct replies for power, role and team dispatch go to the map panel's callbacks, with
        // no active-panel check.
        CSMsgResFinalDispPower stRes = (CSMsgResFinalDispPower)PackUtil.Unpack(typeof(CSMsgResFinalDispPower), stPacket);
        Mgr.UI.GetPanel<CUnionPvpFinalMap>(FrameID.FRAME_UNIONPVPFINALMAP).OnInputPowerReceived(stRes);
    }

    public void ReceiveUnionPvpFinalDispRole(Packet stPacket)
    {
        CSMsgResFinalDispRole stRes = (CSMsgResFinalDispRole)PackUtil.Unpack(typeof(CSMsgResFinalDispRole), stPacket);
        Mgr.UI.GetPanel<CUnionPvpFinalMap>(FrameID.FRAME_UNIONPVPFINALMAP).OnResFinalDisRoleReceived(stRes);
    }

    public void ReceiveUnionPvpFinalDispTeam(Packet stPacket)
    {
        CSMsgResFinalDispTeam stRes = (CSMsgResFinalDispTeam)PackUtil.Unpack(typeof(CSMsgResFinalDispTeam), stPacket);
        Mgr.UI.GetPanel<CUnionPvpFinalMap>(FrameID.FRAME_UNIONPVPFINALMAP).OnUnionPvpFinalDispTeamReceived(stRes);
    }

    public void ReceiveUnionPvpFinalPos(Packet stPacket)
    {
        // Final position, rank list and reward replies are forwarded unopened to their panels.
        CUnionPvpFinal cFinalInfo = Mgr.UI.GetPanel<CUnionPvpFinal>(FrameID.FRAME_UNIONPVPFINAL);
        cFinalInfo.ReceiveMsgFinalPos(stPacket);
    }

    public void ReceiveUnionPvpRankGet(Packet stPacket)
    {
        CUnionPvpRank cPvpRankInfo = Mgr.UI.GetPanel<CUnionPvpRank>(FrameID.FRAME_UNITIONPVPRANK);
        cPvpRankInfo.ReceiveMsgGetRankList(stPacket);
    }

    public void ReceiveUnionPvpRewardGet(Packet stPacket)
    {
        CUnionPvpReward cPvpRewardInfo = Mgr.UI.GetPanel<CUnionPvpReward>(FrameID.FRAME_UNITIONPVPREWARD);
        cPvpRewardInfo.ReceiveUnionPvpRewardGet(stPacket);
    }


    public void ReceiveUnionMoney(Packet stPacket)
    {
        // Union money is unpacked here, and the typed message is passed to the union shop panel.
        CSMsgResponseGetGroupMoney stRes = (CSMsgResponseGetGroupMoney)PackUtil.Unpack(typeof(CSMsgResponseGetGroupMoney), stPacket);
        Mgr.UI.GetPanel<UnionShop>(FrameID.FRAME_UNIONSHOP).ReceiveMessageForUnionMoney(stRes);
    }

    public void ReceiveGetTerritoryInfo(Packet stPacket)
    {
        CCSMsgResponseGetTerritoryInfo res = (CCSMsgResponseGetTerritoryInfo)PackUtil.Unpack(typeof(CCSMsgResponseGetTerritoryInfo), stPacket);

        // 1.Set Data
        TerritoryData.GetInstance().SetTerritoryInfo(res);

        // On the first reply, when openTerritory is still false, the handler only sets the flag
        // and returns without touching the panel. Every later reply reconfigures the map and
        // object states, then places the objects.
        if (!TerritoryData.GetInstance().openTerritory)
        {
            TerritoryData.GetInstance().openTerritory = true;
            return;
        }
        // 2.Set UI
        Territory panel_Territory = Mgr.UI.GetPanel<Territory>(FrameID.FRAME_TERRITORY);
        panel_Territory.ConfigureExploreMap();
        panel_Territory.ConfigureTerritoryObjState();

        // 3.Set Obj
        panel_Territory.SetTerritoryObj();
    }

    public void ReceiveBeginTerritoryPatrol(Packet stPacket)
    {
        CSMsgResponseBeginTerritoryPatrol res = 
            (CSMsgResponseBeginTerritoryPatrol)PackUtil.Unpack(typeof(CSMsgResponseBeginTerritoryPatrol), stPacket);

        // 1.Set Data
        TerritoryData.GetInstance().SetTerritoryState(res.m_ucID, true);

        // 2.Set UI
        Territory panel_Territory = Mgr.UI.GetPanel<Territory>(FrameID.FRAME_TERRITORY);
        panel_Territory.SetReqButtonState(true);
        panel_Territory.ChangeDay();
        // Requests fresh territory info right away; the reply comes back through
        // ReceiveGetTerritoryInfo.
        TerritoryData.GetInstance().ReqForTerritoryInfo();

        panel_Territory.RemoveAllRewardItemIcon();

        TaskFrame frame = (Mgr.UI.GetFrame(FrameID.TASK_FRAME) as TaskFrame);
        // Refreshes the territory activity task only when the task frame exists. The two arrays
        // pair one event subtype with one activity event.
        if (frame != null) frame.RefreshTask(new int[] { (int)EVENT_SUBTYPE.EVENT_ACTIVITY }
                , new int[] { (int)eActivityEventDef.eState_Territory }, true);
    }

    public void ReceiveGetTerritoryReward(Packet stPacket)
    {
        CCSMsgResponseGetTerritoryReward res = (CCSMsgResponseGetTerritoryReward)PackUtil.Unpack(typeof(CCSMsgResponseGetTerritoryReward), stPacket);

        // 1.Set Data
        TerritoryData.GetInstance().SetTerritoryReward(res);
        // The reward is stored, then the territory is marked as no longer patrolling, then fresh
        // info is requested, all before the panel closes its map.
        TerritoryData.GetInstance().SetTerritoryState(res.m_ucID, false);
        TerritoryData.GetInstance().ReqForTerritoryInfo();

        // 2.Set UI
        Territory panel_Territory = Mgr.UI.GetPanel<Territory>(FrameID.FRAME_TERRITORY);
        panel_Territory.SetReqButtonState(false);
        panel_Territory.OnCloseMapButtonClicked(null);

        // 3.Set Obj
        panel_Territory.SetTerritoryObj();
    }

    public void ReceiveUpGun(Packet stPacket)
    {
        CSMsgResponseUpGun Res = (CSMsgResponseUpGun)PackUtil.Unpack(typeof(CSMsgResponseUpGun), stPacket);
        // m_ucGunID is treated as 1-based: ID 3 maps to gunData[2]. IDs greater than the list
        // count are ignored entirely.
        if (Res.m_ucGunID <= GunSkillData.GetInstance().gunData.Count)
        {
            GunInfo info;
            info = new GunInfo();
            // The new level is the cached level plus one, so a stored 4 becomes 5. The entry is
            // replaced with a new GunInfo rather than edited in place.
            info.m_ucGunLv = (byte)(GunSkillData.GetInstance().gunData[Res.m_ucGunID - 1].m_ucGunLv + 1);
            // A skill ID of 0 in the reply means "keep the cached skill"; any other value replaces
            // it.
            if (Res.m_uiSkillID == 0)
            {
                info.m_uiSkillID = GunSkillData.GetInstance().gunData[Res.m_ucGunID - 1].m_uiSkillID;
            }
            else
            {
                info.m_uiSkillID = Res.m_uiSkillID;
            }
            GunSkillData.GetInstance().gunData[Res.m_ucGunID - 1] = info;
            MusicPlayer.StartPlayMusic("Sounds/UI/gunlvup", false, 1f, true);
            // The master check runs after the new entry is written, so it sees the raised level.
            // The gun ID is passed to the master-up frame.
            if (GunSkillData.GetInstance().IsMasterUp())
            {
                Mgr.UI.Active(FrameID.FRAME_GUNMASTERUP, Res.m_ucGunID, true, eUIPrioType.Prio_Default);
                Data_HeroProperty.GetData().RefreshHeroByGunMaster();
                MusicPlayer.StartPlayMusic("Sounds/UI/baowuover", false, 1f, true);


            }
            Mgr.UI.GetPanel<GunSkillUp>(FrameID.FRAME_GUNSKILLUP).Refresh(true);
            // A resulting level of 1 means the cached level was 0, i.e. the gun has just been
            // unlocked, so the 3D model is rebuilt.
            if (info.m_ucGunLv == 1)
            {
                Mgr.UI.GetPanel<GunSkillMain>(FrameID.FRAME_GUNSKILLMAIN).CleanModel();
                Mgr.UI.GetPanel<GunSkillMain>(FrameID.FRAME_GUNSKILLMAIN).CreateModel();
                // If no PVP defence gun is set yet (0), the newly unlocked gun becomes the defence
                // gun and is sent to the server along with the saved defence heroes.
                if (SystemData.m_GurPVPDefGunID == 0)
                {
                    string strKey = JsonHashIDs.PVPRankDef;
                    int[] piHeros = new int[0];
                    string strRes = string.Empty;
                    if (strKey != string.Empty)
                    {
                        // The saved defence heroes are read from PlayerPrefs under the PVPRankDef
                        // key joined with the account ID.
                        strRes = PlayerPrefs.GetString(strKey + SystemData.uID);
                    }
                    if (!string.IsNullOrEmpty(strRes))
                    {
                        // The stored string is split on '/' into integers; for example, "12/7/30"
                        // gives [12, 7, 30].
                        piHeros = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(strRes, '/'));
                    }
                    // Exactly five bytes are always sent. Extra saved heroes are dropped and
                    // missing slots stay 0. Each value is cast to byte, so 300 would wrap to 44.
                    byte[] d = new byte[5];
                    for (int i = 0; i < piHeros.Length && i < 5; i++)
                    {
                        d[i] = (byte)piHeros[i];
                    }
                    // The global defence gun is set before the message is built, and the message
                    // reads it back.
                    SystemData.m_GurPVPDefGunID = Res.m_ucGunID;
                    C2SMsgChangePVPDefence msg = new C2SMsgChangePVPDefence();
                    msg.m_ucHeros = d;
                    msg.m_ucGunID = (byte)SystemData.m_GurPVPDefGunID;
                    AppInvoker.CallServer((int)MessageKind.ID_C2S_ChangePVPDefence, msg);
                }
            }
            // The main gun panel and the city red point are refreshed for every valid upgrade, not
            // only for unlocks.
            Mgr.UI.GetPanel<GunSkillMain>(FrameID.FRAME_GUNSKILLMAIN).Refresh();
            Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN).RefreshGunRedPoint();
        }
    }

    public void ReceiveActShopInfo(Packet stPacket)
    {
        CCSMsgResponseActShopInfo Res = (CCSMsgResponseActShopInfo)PackUtil.Unpack(typeof(CCSMsgResponseActShopInfo), stPacket);
        // The exchange shop is redrawn only if it is open, but the city's activity shop view is
        // always refreshed.
        if (Mgr.UI.GetPanel<CBusExchangeShop>(FrameID.FRAME_BUSEXCHANGESHOP).actived)
        {
            Mgr.UI.GetPanel<CBusExchangeShop>(FrameID.FRAME_BUSEXCHANGESHOP).ShowUI();
        }
        Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN).RefActShop();
    }

    public void ReceiveBuyActShop(Packet stPacket)
    {
        CSMsgResponseBuyActShop Res = (CSMsgResponseBuyActShop)PackUtil.Unpack(typeof(CSMsgResponseBuyActShop), stPacket);
        // Only a result of 0 refreshes the panels; any other result leaves them unchanged.
        if (Res.m_ucResult == 0)
        {
            if (Mgr.UI.GetPanel<CBusExchangeShop>(FrameID.FRAME_BUSEXCHANGESHOP).actived)
            {
                Mgr.UI.GetPanel<CBusExchangeShop>(FrameID.FRAME_BUSEXCHANGESHOP).RefItemNum();
                Mgr.UI.GetPanel<CBusExchangeShop>(FrameID.FRAME_BUSEXCHANGESHOP).ShowUI();
                Mgr.UI.GetPanel<CBusExchangeShop>(FrameID.FRAME_BUSEXCHANGESHOP).PlayBuySucAni();
            }
            // The festival activity panel shows the same shop items, so it gets the same
            // item-count refresh when it is open.
            if (Mgr.UI.GetPanel<CFestivalActivity>(FrameID.FRAME_FESTIVALACTIVITY).actived)
            {
                Mgr.UI.GetPanel<CFestivalActivity>(FrameID.FRAME_FESTIVALACTIVITY).RefItemNum();
                Mgr.UI.GetPanel<CFestivalActivity>(FrameID.FRAME_FESTIVALACTIVITY).ShowUI();
            }
        }
        
    }

    public void ReceiveBuyActShootInfo(Packet stPacket)
    {
        CCSMsgResponseActShootInfo Res = (CCSMsgResponseActShootInfo)PackUtil.Unpack(typeof(CCSMsgResponseActShootInfo), stPacket);
        // The data is applied, and the reward check runs, only when the turntable panel is open;
        // otherwise the reply is dropped.
        if (Mgr.UI.GetPanel<CBusShotTurntable>(FrameID.FRAME_BUSSHOTTURNTABLE).actived)
        {
            Mgr.UI.GetPanel<CBusShotTurntable>(FrameID.FRAME_BUSSHOTTURNTABLE).SetData(Res.m_uiCostGold, Res.m_ucShootTimes, Res.m_uiTotalGetGold, Res.m_vecItems);
            CBusAct.Instance().CheckGanGetReward();
        }
    }

    public void ReceiveOpenFunctionInfo(Packet stPacket)
    {
        CCSMsgResOpenFunctionInfo Res = (CCSMsgResOpenFunctionInfo)PackUtil.Unpack(typeof(CCSMsgResOpenFunctionInfo), stPacket);
        // Function ID 4 is checked before and after the list is replaced, so its on/off change can
        // be detected. This order must stay as it is.
        bool bLast = CTools.Instance().IsOpenFunction(4);
        SystemData.m_vecFunctionIDs = Res.m_vecFunctionIDs;
        bool bLater = CTools.Instance().IsOpenFunction(4);
        // If function 4 was on and is now off, an open luck-draw panel (FRAME_BAR) is sent back to
        // the main city.
        if (bLast && !bLater)
        {
            if (Mgr.UI.GetPanel<UI_HeroLuckDraw>(FrameID.FRAME_BAR).actived)
            {
                Mgr.UI.GetPanel<UI_HeroLuckDraw>(FrameID.FRAME_BAR).ReturnMainCity(null);
            }
        }

        // Hot luck-draw info is requested whenever function 4 is on after the update, not only
        // when it has just turned on. The red point is refreshed in all cases.
        if (bLater) { SendLuckDrawHotInfo(); }
        UI_HeroLuckDraw.GetInstance().ShowRedPoint();
    }

    public void ReceiveLuckDrawhotInfo(Packet stPacket)
    {
        CCSMsgResLuckDrawHotInfo Res = (CCSMsgResLuckDrawHotInfo)PackUtil.Unpack(typeof(CCSMsgResLuckDrawHotInfo), stPacket);
        // Each field of the cached hot-draw info is overwritten from the reply; nothing is kept
        // from earlier replies.
        SystemData.m_LuckDrawHotInfo.m_vecHeros = Res.m_vecHeros;
        SystemData.m_LuckDrawHotInfo.m_usSoulNum = Res.m_usSoulNum;
        SystemData.m_LuckDrawHotInfo.m_vecSouls = Res.m_vecSouls; 
        SystemData.m_LuckDrawHotInfo.m_uiTenMoneyType = Res.m_uiTenMoneyType;
        SystemData.m_LuckDrawHotInfo.m_uiTenMoneyNum = Res.m_uiTenMoneyNum;
        SystemData.m_LuckDrawHotInfo.m_uiOneMoneyType = Res.m_uiOneMoneyType;
        SystemData.m_LuckDrawHotInfo.m_uiOneMoneyNum = Res.m_uiOneMoneyNum;
    }

    public void ReceiveLuckDrawhot(Packet stPacket)
    {
        CSMsgResLuckDrawHot Res = (CSMsgResLuckDrawHot)PackUtil.Unpack(typeof(CSMsgResLuckDrawHot), stPacket);
        // Only a result of 0 starts the draw: the model display is turned off first, then the draw
        // result is shown.
        if (Res.m_ucRes == 0)
        {
            UI_HeroLuckDraw.GetInstance().ChangeModelShow(false);
            UI_HeroLuckDraw.GetInstance().S2CluckDraw(true, false);
        }
    }


    public void ReceiveBuyActShoot(Packet stPacket)
    {
        CCSMsgResponseActShoot Res = (CCSMsgResponseActShoot)PackUtil.Unpack(typeof(CCSMsgResponseActShoot), stPacket);
        // Turntable shot results are applied only when the panel is open; otherwise they are
        // dropped.
        if (Mgr.UI.GetPanel<CBusShotTurntable>(FrameID.FRAME_BUSSHOTTURNTABLE).actived)
        {
            Mgr.UI.GetPanel<CBusShotTurntable>(FrameID.FRAME_BUSSHOTTURNTABLE).RefData(Res.m_uiGetGold, Res.m_uiCostGold, Res.m_vecItems);
        }
    }

    public void ReceiveGroupBattleOppnent(Packet stPacket)
    {
        CSMsgResponseGroupBattleOpponent stRes = (CSMsgResponseGroupBattleOpponent)PackUtil.Unpack(typeof(CSMsgResponseGroupBattleOpponent), stPacket);
        // The opponent is stored in CPVPEnter before the union PVP panel is redrawn, so ShowUI and
        // ShowEnemy read the new data.
        CPVPEnter.Instance().S2CMsgGetGroupBattle(stRes);
        if (Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).actived)
        {
            Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).ShowUI();
            Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).ShowEnemy();
        }
    }
}

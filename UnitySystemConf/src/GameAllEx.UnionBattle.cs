/*
 * Handles server responses for union battles, multi-hero PVP, holiday and shop events, the hall of
 * fame, hunters, battle reports and unions. Each handler unpacks the Packet into a typed message
 * with PackUtil.Unpack, copies fields into shared static state (SystemData, SystemGlobal, the
 * CPVPEnter singleton), then refreshes whichever panels are active. Battle start handlers fill the
 * enemy team lists, set the map pass, the global battle mode and a random scene, then hand off to
 * the hero selection frame. The matching end handlers clear CPVPEnter and update points or
 * counters. ReceiveAwardBegin and ReceiveAwardEnd bracket a reward delivery: the end handler
 * copies and then empties m_ItemIDAndItemNumInfos_New.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public partial class GameAllEx : UnitySystemConf.GameBaseAll {
    //开始 增加
    #region EX
    /// <summary>
    /// 收到开始联盟战斗的命令
    /// </summary>
    /// <param name="stPacket"></param>
    public void ReceiveGroupBattleStart(Packet stPacket)
    {
        // The battle count goes up as soon as the start command arrives, before the packet is even
        // unpacked.
        UnitySystemConf.SystemData.m_UnionPVPInfo.m_ucBattleNum++;
        // Clears the union PVP panel's previous data before the new opponent is stored.
        Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).ClearData();
        CSMsgResponseGroupBattleStart _rev = (CSMsgResponseGroupBattleStart)PackUtil.Unpack(typeof(CSMsgResponseGroupBattleStart), stPacket);
        // The act type is reset to -1 for this mode; ReceiveMultiPVPStart does the same.
        CPVPEnter.Instance().m_nPVPActTyp = -1;
        CPVPEnter.Instance().m_CompetitorInfo_MoreHero = _rev.Competitor;
        // Resets the win flag so a win from an earlier battle does not carry over;
        // ReceiveMultiPVPEnd sets it to true on a win.
        UnitySystemConf.SystemData.m_PVPWin = false;

        // Both enemy lists are emptied first; otherwise the new opponent's hero ids would be
        // appended after the old ones.
        CPVPEnter.Instance().m_listMoreHeroFirstTeam_Enemy.Clear();
        CPVPEnter.Instance().m_listMoreHeroSecondTeam_Enemy.Clear();
        //最多5个主将 15个副将
        int num = 0;
        // Splits hero ids in the order Keys yields them: indexes 0-4 go to the first team, 5-19 to
        // the second, and any from 20 on are dropped. Example: 23 heroes give 5 first-team ids, 15
        // second-team ids and 3 ignored.
        foreach (int id in CPVPEnter.Instance().m_CompetitorInfo_MoreHero.m_heroInfos.Keys)
        {
            if (num < 5)
            {
                CPVPEnter.Instance().m_listMoreHeroFirstTeam_Enemy.Add(id);
            }
            else if (num < 20)
            {
                CPVPEnter.Instance().m_listMoreHeroSecondTeam_Enemy.Add(id);
            }
            // num counts every key, including dropped ones, so once it reaches 20 neither branch
            // runs.
            num++;
        }
        // The union battle uses pass ID 4, while ReceiveMultiPVPStart uses 10.
        Mgr.Prop.WorldMap.SetPassID(4);
        // Global mode is PVP, multi-hero, group-battle subtype; the 3V3 start sets the same first
        // two flags with the MOREPVP subtype.
        SystemGlobal.s_BattleType = BattleType.BaType_PVP;
        SystemGlobal.s_IsMorePvp = true;
        SystemGlobal.s_morePvpBattleType = subMorePvpBattleType.BaType_GroupBattle;

        // The scene is chosen after the battle mode is set and before the selection frame starts
        // the battle.
        SetRandScene();

        SelHeroFrame _selHeroFrame = Mgr.UI.GetPanel<SelHeroFrame>(FrameID.SELHERO_FRAME);
        // Without a selection frame the method returns with all battle state already set but
        // OnBattleBegin never called.
        if (_selHeroFrame == null)
        {
            return;
        }

        _selHeroFrame.OnBattleBegin(true);
    }

    /// <summary>
    /// 设置战场地形
    /// </summary>
    void SetRandScene()
    {
        //随机场景ID
        List<CData_EctypeScene_Element> lisElement = new List<CData_EctypeScene_Element>();
        // Only scene elements whose m_StaticCamera is 0 are candidates for the random pick.
        Dictionary<int, CData_EctypeScene_Element> temp = CData_EctypeScene.GetInstance().GetAll();
        foreach (CData_EctypeScene_Element item in temp.Values)
        {
            if (item.m_StaticCamera == 0)
            {
                lisElement.Add(item);
            }
        }
        // With no candidates the current scene ID is left unchanged.
        if (lisElement.Count >= 1)
        {
            // Range with int arguments excludes the upper bound, so with 3 candidates idx is 0, 1
            // or 2.
            int idx = UnityEngine.Random.Range(0, lisElement.Count);
            Mgr.Prop.WorldMap.SetSceneID(lisElement[idx].m_ID);
        }
    }

    /// <summary>
    /// 收到修改防守联盟英雄的信息的返回
    /// </summary>
    /// <param name="stPacket"></param>
    public void ReceiveGroupBattleChangeDef(Packet stPacket)
    {
        CSMsgResGroupBattleChangeDef _Rsp = (CSMsgResGroupBattleChangeDef)PackUtil.Unpack(typeof(CSMsgResGroupBattleChangeDef), stPacket);
        // A result of 0 is success; the selection panel then saves the defence, and the union PVP
        // panel re-shows the defending heroes only if it is active.
        if (_Rsp.m_ucResult == 0)
        {
            Mgr.UI.GetPanel<CSelHeroMorePvP>(FrameID.FRAME_SELHEROMOREPVP).SaveUnionDef();
            if (Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).actived)
            {
                Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).ShowDefHero();
            }
        }
    }
    /// <summary>
    /// 收到结束联盟战斗的命令
    /// </summary>
    /// <param name="stPacket"></param>
    public void ReceiveGroupBattleEnd(Packet stPacket)
    {
        // PVP entry state is cleared before the end result is read.
        CPVPEnter.Instance().Clear();
        CSMsgResponseGroupBattleEnd _rev = (CSMsgResponseGroupBattleEnd)PackUtil.Unpack(typeof(CSMsgResponseGroupBattleEnd), stPacket);
        //修改当前的积分
        int _AddNumber = 0;
        // The fixed bonus comes from the row matching the player's level; with no row it stays 0.
        CData_UnionMatchNum_Element _Element = CData_UnionMatchNum.GetInstance().GetValue_ByMainLv(UnitySystemConf.SystemData.m_ucLevel);
        if (_Element != null)
        {
            _AddNumber = _Element.m_FixIntegral;
        }
        // The server's extra points and the fixed bonus are both added. Example: server adds 30
        // and the level row gives 20, so m_iExtraPoint rises by 50.
        UnitySystemConf.SystemData.m_UnionPVPInfo.m_iExtraPoint += (int)_rev.m_uiExtraPointAdd + _AddNumber;
        // Only a value of exactly 1 counts as a win; any other value takes the loss branch.
        bool bWin = _rev.m_ucWin == 1;
        if (bWin)
        {
            //胜利 弹出 额外积分提示界面
            Mgr.UI.Active(FrameID.FRAME_UNIONPOINTPVPWIN, (int)_rev.m_uiExtraPointAdd);
        }
        else
        {
            // On a loss the scene is searched for a BetterMain instance; if one exists it is told
            // the battle is over with argument 1.
            BetterMain _pMain = GameObject.FindObjectOfType<BetterMain>();
            if (_pMain != null)
            {
                _pMain.OnBattleOver(1);
            }
        }
        // The flag is reset after every union battle end, win or loss.
        Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).bHasPopMoreTimesWindow = false;
    }

    /// <summary>
    /// 收到服务器发过来的3V3PVP的对手信息
    /// </summary>
    /// <param name="stPacket"></param>
    public void ReceiveMultiPVPOppnent(Packet stPacket)
    {
        CSMsgResponseMultiPvpOpponent _rev = (CSMsgResponseMultiPvpOpponent)PackUtil.Unpack(typeof(CSMsgResponseMultiPvpOpponent), stPacket);
        // CPVPEnter stores the opponent data; the panel redraws only when it is active.
        CPVPEnter.Instance().S2CMsgGetMoreHeroPVP(_rev);
        if (Mgr.UI.GetPanel<CPvPMoreHero>(FrameID.FRAME_PVPMOREHERO).actived)
        {
            Mgr.UI.GetPanel<CPvPMoreHero>(FrameID.FRAME_PVPMOREHERO).ShowUI();
        }
    }


    /// <summary>
    /// 收到开始3V3的命令
    /// </summary>
    /// <param name="stPacket"></param>
    public void ReceiveMultiPVPStart(Packet stPacket)
    {
        // Same flow as ReceiveGroupBattleStart except that the battle count and union panel are
        // not touched, the pass ID is 10 and the subtype is MOREPVP.
        CSMsgResponseMultiPvpStart _rev = (CSMsgResponseMultiPvpStart)PackUtil.Unpack(typeof(CSMsgResponseMultiPvpStart), stPacket);
        CPVPEnter.Instance().m_nPVPActTyp = -1;
        CPVPEnter.Instance().m_CompetitorInfo_MoreHero = _rev.Competitor;
        UnitySystemConf.SystemData.m_PVPWin = false;

        CPVPEnter.Instance().m_listMoreHeroFirstTeam_Enemy.Clear();
        CPVPEnter.Instance().m_listMoreHeroSecondTeam_Enemy.Clear();
        //最多5个主将 15个副将
        int num = 0;
        // Same 5 + 15 split as the union battle; ids from index 20 on are dropped.
        foreach (int id in CPVPEnter.Instance().m_CompetitorInfo_MoreHero.m_heroInfos.Keys)
        {
            if (num < 5)
            {
                CPVPEnter.Instance().m_listMoreHeroFirstTeam_Enemy.Add(id);
            }
            else if (num < 20)
            {
                CPVPEnter.Instance().m_listMoreHeroSecondTeam_Enemy.Add(id);
            }
            num++;
        }
        // Pass ID 10 distinguishes this mode from the union battle's 4.
        Mgr.Prop.WorldMap.SetPassID(10);
        SystemGlobal.s_BattleType = BattleType.BaType_PVP;
        SystemGlobal.s_IsMorePvp = true;
        SystemGlobal.s_morePvpBattleType = subMorePvpBattleType.BaType_MOREPVP;

        // A random scene is picked only after the battle mode flags are set.
        SetRandScene();

        SelHeroFrame _selHeroFrame = Mgr.UI.GetPanel<SelHeroFrame>(FrameID.SELHERO_FRAME);
        // Returns with battle state already set if no selection frame exists.
        if (_selHeroFrame == null)
        {
            return;
        }

        _selHeroFrame.OnBattleBegin(true);
    }

    /// <summary>
    /// 更新本次战斗后的战力值等
    /// </summary>
    /// <param name="stPacket"></param>
    public void ReceiveMultiPVPEnd(Packet stPacket)
    {
        // Clears PVP entry state before reading the result.
        CPVPEnter.Instance().Clear();
        CSMsgResponseMultiPvpEnd _rev = (CSMsgResponseMultiPvpEnd)PackUtil.Unpack(typeof(CSMsgResponseMultiPvpEnd), stPacket);
        // A win sets the win flag, opens the random reward frame, shows and refreshes the win UI
        // and raises the reward record and achievement entry 2.
        if (_rev.m_ucWin == 1)
        {
            UnitySystemConf.SystemData.m_PVPWin = true;
            Mgr.UI.Active(FrameID.FRAME_RANDOMREWARD);
            Mgr.UI.GetPanel<CPvPMoreHero>(FrameID.FRAME_PVPMOREHERO).ShowWinUI();
            Mgr.UI.GetPanel<CPvPMoreHero>(FrameID.FRAME_PVPMOREHERO).RefUI();
            UnitySystemConf.SystemData.m_ucGetRewardRecord++;
            UnitySystemConf.SystemData.achievesInfo[2].uiNowNum++;
            // BetterMain only gates the task frame update here; on a win OnBattleOver is not
            // called.
            BetterMain _pMain = GameObject.FindObjectOfType<BetterMain>();
            if (_pMain != null)
            {
                TaskFrame taskFrame = Mgr.UI.GetFrame(FrameID.TASK_FRAME) as TaskFrame;
                if (taskFrame != null)
                {
                    taskFrame.BattleWin();
                }
            }
        }
        else
        {
            // Loss path mirrors the union battle end: notify BetterMain, if present, with
            // OnBattleOver(1).
            BetterMain _pMain = GameObject.FindObjectOfType<BetterMain>();
            if (_pMain != null)
            {
                _pMain.OnBattleOver(1);
            }
        }
        // Both rest counters are decremented after every end, win or loss, so the two copies stay
        // in step.
        UnitySystemConf.SystemData.m_ucRestNum--;
        UnitySystemConf.SystemData.m_PVPInfo.ucRestNum--;
    }

    /// <summary>
    /// 收到服务器发过来的节假日信息
    /// </summary>
    /// <param name="stPacket"></param>
    public void ReceiveGetHolidayInfo(Packet stPacket)
    {
        // Every holiday field in the response overwrites the cached value.
        CSMsgResponseGetHoliday _rev = (CSMsgResponseGetHoliday)PackUtil.Unpack(typeof(CSMsgResponseGetHoliday), stPacket);
        UnitySystemConf.SystemData.m_iHolidayMoney1 = _rev.m_iHolidayMoney1;
        UnitySystemConf.SystemData.m_iHolidayMoney2 = _rev.m_iHolidayMoney2;
        UnitySystemConf.SystemData.m_ucHolidayFlag1 = _rev.m_ucHolidayFlag1;
        UnitySystemConf.SystemData.m_uiHolidayFlag2 = _rev.m_uiHolidayFlag2;
        UnitySystemConf.SystemData.m_uiHolidayFlag3 = _rev.m_uiHolidayFlag3;
        UnitySystemConf.SystemData.m_uiHolidayCash = _rev.m_uiHolidayCash;
        UnitySystemConf.SystemData.m_usCashFlag = _rev.m_usCashFlag;
    }
    /// <summary>
    /// 购买商城物品
    /// </summary>
    /// <param name="stPacket"></param>
    public void ReceiveBuyMallItem(Packet stPacket)
    {
        CSMsgResBuyMallItem _rev = (CSMsgResBuyMallItem)PackUtil.Unpack(typeof(CSMsgResBuyMallItem), stPacket);
        // Result 0 is success; the open item info panel is redrawn and then closed through its
        // cancel handler with a null argument.
        if (_rev.m_ucRes == 0)//成功
        {
            if (Mgr.UI.GetPanel<CEquipShopBuyInfo>(FrameID.FRAME_EQUIOSHOPITEMINFO).actived)
            {
                Mgr.UI.GetPanel<CEquipShopBuyInfo>(FrameID.FRAME_EQUIOSHOPITEMINFO).ShowUI();
                Mgr.UI.GetPanel<CEquipShopBuyInfo>(FrameID.FRAME_EQUIOSHOPITEMINFO).OnBtnCancel(null);
            }
        }
    }

    /// <summary>
    /// 收到奖励发送开始通知 
    /// </summary>
    /// <param name="stPacket"></param>
    public void ReceiveAwardBegin(Packet stPacket)
    {
        // Marks a reward delivery in progress; ReceiveAwardEnd clears it.
        bGetItemStart_New = true;
    }
    /// <summary>
    /// 收到奖励发送结束通知
    /// </summary>
    /// <param name="stPacket"></param>
    public void ReceiveAwardEnd(Packet stPacket)
    {
        S2CMsgNtfAwardEnd _rev = (S2CMsgNtfAwardEnd)PackUtil.Unpack(typeof(S2CMsgNtfAwardEnd), stPacket);
        int _iGold = _rev.m_iGold;
        bGetItemStart_New = false;
        // Only the 5V5 rank-up reason does anything with the collected items; every other reason
        // just discards them at the end.
        switch ((eAwardReason)_rev.m_ucReason)
        {
            case eAwardReason.eAR_5V5PVPRANKUP:
                {
                    // A new dictionary copy is given to the panel, so the Clear at the end of the
                    // method does not empty the panel's items.
                    Mgr.UI.GetPanel<CPVPFirstRankUp>(FrameID.FRAME_PVPFIRSTRANKUP).dicItems = new Dictionary<int, int>(m_ItemIDAndItemNumInfos_New);
                    //加入钱数
                    if (_iGold > 0)
                    {
                        // Gold is merged under key 50. Example: items {50:100} and gold 30 give
                        // {50:130}; without key 50 the entry {50:30} is added.
                        if (Mgr.UI.GetPanel<CPVPFirstRankUp>(FrameID.FRAME_PVPFIRSTRANKUP).dicItems.ContainsKey(50))
                        {
                            Mgr.UI.GetPanel<CPVPFirstRankUp>(FrameID.FRAME_PVPFIRSTRANKUP).dicItems[50] = Mgr.UI.GetPanel<CPVPFirstRankUp>(FrameID.FRAME_PVPFIRSTRANKUP).dicItems[50] + _iGold;
                        }
                        else
                        {
                            Mgr.UI.GetPanel<CPVPFirstRankUp>(FrameID.FRAME_PVPFIRSTRANKUP).dicItems.Add(50, _iGold);
                        }
                    }
                    break;
                }
            // The count member and any other reason fall through with no action.
            case eAwardReason.eARCount:
                break;
            default:
                break;
        }
        // The collected items are emptied for every reason, ready for the next delivery.
        m_ItemIDAndItemNumInfos_New.Clear();
    }
    /// <summary>
    /// 收到新的分享信息
    /// </summary>
    /// <param name="stPacket"></param>
    public void ReceiveShare(Packet stPacket)
    {
        CSMsgResponseShare _rev = (CSMsgResponseShare)PackUtil.Unpack(typeof(CSMsgResponseShare), stPacket);
        // The share flag is stored for every share type, not only the two handled below.
        UnitySystemConf.SystemData.m_ucShareFlag = _rev.m_ucShareFlag;
        //请求分享信息 分享到微信，微博的消息回馈
        switch (_rev.m_ucType)
        {
            // Types 1 and 2 share one branch: redraw the share panel if it is active.
            case 1://分享到微信
            case 2://分享到微博
                {
                    if (Mgr.UI.GetPanel<CBusActShare>(FrameID.FRAME_BUSACTSHARE).actived)
                    {
                        Mgr.UI.GetPanel<CBusActShare>(FrameID.FRAME_BUSACTSHARE).ShowUI();
                    }
                    break;
                }
            // Other share types only update the flag.
            default:
                break;
        }
    }

    /// <summary>
    /// 收到排位赛的场次回应
    /// </summary>
    /// <param name="stPacket"></param>
    public void ReceiveRankMatchNum(Packet stPacket)
    {
        CSMsgResponseGetRankMatchNum _rev = (CSMsgResponseGetRankMatchNum)PackUtil.Unpack(typeof(CSMsgResponseGetRankMatchNum), stPacket);
        // Rank match count, flag and rank replace the cached values before the season display is
        // refreshed.
        UnitySystemConf.SystemData.m_uiRankMatchNum = _rev.m_uiRankMatchNum;
        UnitySystemConf.SystemData.m_ucRankMatchFlag = _rev.m_ucFlag;
        UnitySystemConf.SystemData.m_ucRankMatch = _rev.m_ucRank;

        // The season display is refreshed only while the rank activity panel is open.
        if (Mgr.UI.GetPanel<CPVPRankAct>(FrameID.FRAME_PVPRANKACT).actived)
        {
            Mgr.UI.GetPanel<CPVPRankAct>(FrameID.FRAME_PVPRANKACT).RefSeasonShow();
        }
    }
    /// <summary>
    /// 收到新的装备的货币数
    /// </summary>
    /// <param name="stPacket"></param>
    public void ReceiveEquipMoney(Packet stPacket)
    {
        CSMsgResEquipMoneys _rev = (CSMsgResEquipMoneys)PackUtil.Unpack(typeof(CSMsgResEquipMoneys), stPacket);
        // Both equipment currencies are replaced, then the resource bar redraws its two currency
        // displays without checking whether it is active.
        UnitySystemConf.SystemData.m_uiEquipMoney1 = _rev.m_uiEquipMoney1;
        UnitySystemConf.SystemData.m_uiEquipMoney2 = _rev.m_uiEquipMoney2;
        Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).SetEquipShop();
        Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).SetNoManLand();
    }
    /// <summary>
    /// 收到服务器节假日领奖回应
    /// </summary>
    /// <param name="stPacket"></param>
    public void ReceiveGetHolidayReward(Packet stPacket)
    {
        CSMsgResponseGetHolidayReward _rev = (CSMsgResponseGetHolidayReward)PackUtil.Unpack(typeof(CSMsgResponseGetHolidayReward), stPacket);
        // The reward response updates only flag 1, flag 2 and the cash flag; the holiday money and
        // flag 3 keep their cached values.
        UnitySystemConf.SystemData.m_ucHolidayFlag1 = _rev.m_ucHolidayFlag1;
        UnitySystemConf.SystemData.m_uiHolidayFlag2 = _rev.m_uiHolidayFlag2;
        UnitySystemConf.SystemData.m_usCashFlag = _rev.m_usCashFlag;
        // Both holiday-related panels are redrawn independently, each only if active.
        if (Mgr.UI.GetPanel<CFestivalActivity>(FrameID.FRAME_FESTIVALACTIVITY).actived)
        {
            Mgr.UI.GetPanel<CFestivalActivity>(FrameID.FRAME_FESTIVALACTIVITY).ShowUI();
        }
        if (Mgr.UI.GetPanel<CBusLimitCharge>(FrameID.FRAME_BUSLIMITCHARGE).actived)
        {
            Mgr.UI.GetPanel<CBusLimitCharge>(FrameID.FRAME_BUSLIMITCHARGE).ShowUI();
        }
    }

    /// <summary>
    /// 收到服务器节假日第三个界面的通知
    /// </summary>
    /// <param name="stPacket"></param>
    public void ReceiveNotifyHolidayFlag3(Packet stPacket)
    {
        // The flag 3 notice updates flag 3, holiday cash and the cash flag.
        CSMsgNotifyHolidayFlag3 _rev = (CSMsgNotifyHolidayFlag3)PackUtil.Unpack(typeof(CSMsgNotifyHolidayFlag3), stPacket);
        UnitySystemConf.SystemData.m_uiHolidayFlag3 = _rev.m_uiHolidayFlag3;
        UnitySystemConf.SystemData.m_uiHolidayCash = _rev.m_uiHolidayCash;
        UnitySystemConf.SystemData.m_usCashFlag = _rev.m_usCashFlag;
        if (Mgr.UI.GetPanel<CFestivalActivity>(FrameID.FRAME_FESTIVALACTIVITY).actived)
        {
            Mgr.UI.GetPanel<CFestivalActivity>(FrameID.FRAME_FESTIVALACTIVITY).ShowUI();
        }
        if (Mgr.UI.GetPanel<CBusLimitCharge>(FrameID.FRAME_BUSLIMITCHARGE).actived)
        {
            Mgr.UI.GetPanel<CBusLimitCharge>(FrameID.FRAME_BUSLIMITCHARGE).ShowUI();
        }
        // The && short-circuits, so the VIP panel is looked up only when the recharge VIP UI
        // object exists, and it is refreshed only when both conditions hold.
        if (CRechargeVip.Instance().mUI_GetRechargeVip != null &&
            Mgr.UI.GetPanel<CRechargeVip>(FrameID.FRAME_RECHARGEVIP).actived)
        {
            CRechargeVip.Instance().ShowVIPExpUI();
            CRechargeVip.Instance().ShowRechargeInfos();
        }
    }

    /// <summary>
    ///   收到服务器 修改签名回应
    /// </summary>
    /// <param name="stPacket"></param>
    public void ReceiveEditFameSign(Packet stPacket)
    {
        CSMsgResponseEditFameSign _rev = (CSMsgResponseEditFameSign)PackUtil.Unpack(typeof(CSMsgResponseEditFameSign), stPacket);
        // Result 0 is success; the hall of fame text is refreshed if open and message tip 209 is
        // shown in either case.
        if (_rev.m_ucResult == 0)
        {
            if (Mgr.UI.GetPanel<CHallFame>(FrameID.FRAME_HALLFAME).actived)
            {
                Mgr.UI.GetPanel<CHallFame>(FrameID.FRAME_HALLFAME).SetMyTalk();
            }
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 209);
        }
    }

    /// <summary>
    /// 收到服务器给名人堂增加热度的信息
    /// </summary>
    /// <param name="stPacket"></param>
    public void ReceiveAddKudoToFame_New(Packet stPacket)
    {
        // Same as ReceiveAddKudoToFame but for a different message type, and it also refreshes the
        // 3V3 red dot through CPVPEnter.
        CSMsgResponseAddKudo _rev = (CSMsgResponseAddKudo)PackUtil.Unpack(typeof(CSMsgResponseAddKudo), stPacket);
        if (_rev.m_ucResult == 0)//成功
        {
            if (Mgr.UI.GetPanel<CHallFame>(FrameID.FRAME_HALLFAME).actived)
            {
                // The given-kudo count is incremented only when the hall of fame panel is active;
                // a success received with it closed leaves the count unchanged.
                SystemGlobal.m_activity.m_ucGiveKudoCnt++;
                Mgr.UI.GetPanel<CHallFame>(FrameID.FRAME_HALLFAME).RefKudoNu();
            }
            //刷新主城按钮红点
            if (Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN).actived)
            {
                Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN).RefreshHallFrameRed();
            }
            //刷新3V3按钮红点
            CPVPEnter.Instance().RefreshHallFrameRed();
        }
    }
    /// <summary>
    /// 收到服务器给名人堂增加热度的信息
    /// </summary>
    /// <param name="stPacket"></param>
    public void ReceiveAddKudoToFame(Packet stPacket)
    {
        // On success the kudo count and main city red dot are refreshed; unlike the _New handler,
        // CPVPEnter is not touched.
        CSMsgResponseAddKudoToFame _rev = (CSMsgResponseAddKudoToFame)PackUtil.Unpack(typeof(CSMsgResponseAddKudoToFame), stPacket);
        if (_rev.m_ucResult == 0)//成功
        {
            if (Mgr.UI.GetPanel<CHallFame>(FrameID.FRAME_HALLFAME).actived)
            {
                SystemGlobal.m_activity.m_ucGiveKudoCnt++;
                Mgr.UI.GetPanel<CHallFame>(FrameID.FRAME_HALLFAME).RefKudoNu();
            }
            //刷新主城按钮红点
            if (Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN).actived)
            {
                Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN).RefreshHallFrameRed();
            }
        }
    }

    /// <summary>
    /// 收到召唤战宠的消息
    /// </summary>
    /// <param name="stPacket"></param>
    public void ReceiveSummonInfo(Packet stPacket)
    {
        CCSMsgResponsePetInfo _rev = (CCSMsgResponsePetInfo)PackUtil.Unpack(typeof(CCSMsgResponsePetInfo), stPacket);
        // The whole response is handed to LeadSummon to initialise summon data.
        LeadSummon.Instance().InitSummonInfo(_rev);
    }

    /// <summary>
    /// 返回服务器的昆仑开启信息
    /// </summary>
    /// <param name="stPacket"></param>
    public void ReceiveEliteFlag(Packet stPacket)
    {
        // The whole unpacked message is kept on the world map as the elite flag state.
        Mgr.Prop.WorldMap.m_EliteAchFlag = (CSMsgResponseEliteFlag)PackUtil.Unpack(typeof(CSMsgResponseEliteFlag), stPacket);
    }

    /// <summary>
    /// 购买狩猎活动返回
    /// </summary>
    /// <param name="stPacket"></param>
    public void ReceiveSpringHuntingCrusadeAward(Packet stPacket)
    {
        CSMsgResponseBuyYdayCrusadeReward _rev = (CSMsgResponseBuyYdayCrusadeReward)PackUtil.Unpack(typeof(CSMsgResponseBuyYdayCrusadeReward), stPacket);
        // Result 0 is success and lets the discount confirm UI handle the purchase result.
        if (_rev.m_ucResult == 0)
        {
            DisCountBuyConfirmUI.GetInstance().OnDisCountBuyRet();
        }
    }

    /// <summary>
    /// 收到服务器发的是否开服7天的消息
    /// </summary>
    /// <param name="stPacket"></param>
    public void ReceiveNotifyServerOpenTime(Packet stPacket)
    {
        CSMsgNotifyServerOpenTime _rev = (CSMsgNotifyServerOpenTime)PackUtil.Unpack(typeof(CSMsgNotifyServerOpenTime), stPacket);
        // The main city logic re-evaluates which rewards can be claimed.
        UI_CityMainLogic.Instance().ShowCanGetReward();
    }

    /// <summary>
    /// 收到服务器发的猎人信息当领取成功和打开狩猎宿舍的时候会收到
    /// </summary>
    /// <param name="stPacket"></param>
    public void ReceiveHunterInfo(Packet stPacket)
    {
        CSMsgResponseHunterInfo _rev = (CSMsgResponseHunterInfo)PackUtil.Unpack(typeof(CSMsgResponseHunterInfo), stPacket);
        // Hunter refresh times, level and experience replace the cached values; experience is cast
        // from unsigned to int.
        UnitySystemConf.SystemData.m_HunterRefreshTime = _rev.ucRefreshTimes;
        UnitySystemConf.SystemData.m_HunterLv = _rev.ucHunterLevel;
        UnitySystemConf.SystemData.m_HunterExp = (int)_rev.uiHunterExp;
        // The cached ectype list is rebuilt from scratch so entries from an earlier response do
        // not remain.
        UnitySystemConf.SystemData.m_HunterEctypeInfo.Clear();
        for (int i = 0; i < _rev.hunterEctypeInfo.Count; i++)
        {
            // Each entry is copied into SystemData's own HunterEctypeInfo type, keeping only the
            // ectype id and reward index.
            UnitySystemConf.SystemData.HunterEctypeInfo m_HunterEctypeInfo = new UnitySystemConf.SystemData.HunterEctypeInfo();
            HunterEctypeInfo _hunterEct = _rev.hunterEctypeInfo[i];
            m_HunterEctypeInfo.uiEctypeId = _hunterEct.uiEctypeId;
            m_HunterEctypeInfo.uiRewardIndex = _hunterEct.uiRewardIndex;
            UnitySystemConf.SystemData.m_HunterEctypeInfo.Add(m_HunterEctypeInfo);
        }
        UI_HunterHome _HunterHome = Mgr.UI.GetPanel<UI_HunterHome>(FrameID.FRAME_HUNTERHOME);
        // The hunter home is redrawn with false only when active; ReceiveRefreshHunterInfo calls
        // it with true and no active check.
        if (_HunterHome.actived)
        {
            _HunterHome.HunterHome(false);
        }
    }

    /// <summary>
    /// 收到服务器发的手动或自动刷新猎人信息
    /// </summary>
    /// <param name="stPacket"></param>
    public void ReceiveRefreshHunterInfo(Packet stPacket)
    {
        CSMsgResponseHunterRefresh _rev = (CSMsgResponseHunterRefresh)PackUtil.Unpack(typeof(CSMsgResponseHunterRefresh), stPacket);
        // A refresh replaces only the ectype list; level, experience and refresh times are left as
        // they were.
        UnitySystemConf.SystemData.m_HunterEctypeInfo.Clear();
        for (int i = 0; i < _rev.hunterEctypeInfo.Count; i++)
        {
            UnitySystemConf.SystemData.HunterEctypeInfo m_HunterEctypeInfo = new UnitySystemConf.SystemData.HunterEctypeInfo();
            HunterEctypeInfo _hunterEct = _rev.hunterEctypeInfo[i];
            m_HunterEctypeInfo.uiEctypeId = _hunterEct.uiEctypeId;
            m_HunterEctypeInfo.uiRewardIndex = _hunterEct.uiRewardIndex;
            UnitySystemConf.SystemData.m_HunterEctypeInfo.Add(m_HunterEctypeInfo);
        }
        UI_HunterHome _HunterHome = Mgr.UI.GetPanel<UI_HunterHome>(FrameID.FRAME_HUNTERHOME);
        // Redraws the hunter home with true whether or not it is active.
        _HunterHome.HunterHome(true);
    }
    #endregion
    //开始 增加
    #region 名人堂上传录音相关
    /// <summary>
    /// 上传录音的返回
    /// </summary>
    /// <param name="stPacket"></param>
    void RetuUploadFrameVoice(Packet stPacket)
    {
        CSMsgResponseUploadFameVoice _rev = (CSMsgResponseUploadFameVoice)PackUtil.Unpack(typeof(CSMsgResponseUploadFameVoice), stPacket);
        CHallFame _HallFame = Mgr.UI.GetPanel<CHallFame>(FrameID.FRAME_HALLFAME);
        // The panel is told the upload succeeded without reading any field of the response.
        _HallFame.UpVoiceSuccess();
    }

    void RetuDownLoadFrameVoice(Packet stPacket)
    {
        CCSMsgResponseDownloadFameVoice _rev = (CCSMsgResponseDownloadFameVoice)PackUtil.Unpack(typeof(CCSMsgResponseDownloadFameVoice), stPacket);
        CHallFame _HallFame = Mgr.UI.GetPanel<CHallFame>(FrameID.FRAME_HALLFAME);
        // The downloaded voice is stored under the account the hall of fame panel currently
        // reports.
        int accoutUID = _HallFame.GetAccoutUID();

        UnitySystemConf.SystemData.HallVoiceInfo _Data = new UnitySystemConf.SystemData.HallVoiceInfo();
        _Data.m_uiVoiceSize = _rev.m_uiVoiceSize;
        _Data.m_szVoiceData = _rev.m_szVoiceData;
        // Adds or replaces the cached voice, so the latest download per account wins.
        if (UnitySystemConf.SystemData.m_VoiceData.ContainsKey(accoutUID) == false)
        {
            UnitySystemConf.SystemData.m_VoiceData.Add(accoutUID, _Data);
        }
        else
        {
            UnitySystemConf.SystemData.m_VoiceData[accoutUID] = _Data;
        }
        // Each download gets a new .amr file in persistent data, named by the current time in
        // file-time ticks; FileMode.Create overwrites a file with the same name.
        string path = string.Format("{0}/{1}.amr", Application.persistentDataPath, DateTime.Now.ToFileTime());
        // The cache is updated even when the size is 0, but a file is written and played only for
        // a positive size.
        if (_rev.m_uiVoiceSize > 0)
        {
            using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.ReadWrite))
            {
                // Writes the first m_uiVoiceSize bytes of the buffer; the unsigned size is cast to
                // int.
                fs.Write(_rev.m_szVoiceData, 0, (int)_rev.m_uiVoiceSize);
            }

            // Playback of the written file is requested; the callback only logs whether result 0
            // (success) came back.
            VoiceManager.RecordStartPlayRequest(path, String.Empty, string.Empty, (success) =>
            {
                if (success.result == 0)
                {
                    ILog.Debug("play success");
                }
                else
                {
                    ILog.Debug("play failure");
                }
            }
            );
        }
    }

    #endregion
    //开始 增加
    #region PVP的战报相关
    void ReceiveBattleReport(Packet stPacket)
    {
        CCSMsgResponseGetBattleReport _rev = (CCSMsgResponseGetBattleReport)PackUtil.Unpack(typeof(CCSMsgResponseGetBattleReport), stPacket);
        // Clear empties the old list object before the reference is replaced with the received
        // vector.
        UnitySystemConf.SystemData.m_PvpRankWarDate.Clear();
        UnitySystemConf.SystemData.m_PvpRankWarDate = _rev.m_vecReport;
        // The new list is sorted before the report panel opens with the response's type.
        ListSort();
        CPvpRankWarDate.WarDateType _Type = (CPvpRankWarDate.WarDateType)_rev.m_ucType;

        Mgr.UI.Active(FrameID.FRAME_PVPRANKWARDATE, _Type);
    }

    void NoticeBattleReport(Packet stPacket)
    {
        CCSMsgNotifyNewBattleReport _rev = (CCSMsgNotifyNewBattleReport)PackUtil.Unpack(typeof(CCSMsgNotifyNewBattleReport), stPacket);
        CBattleReport _rep = _rev.m_stReport;
        // A single new report is appended and the list sorted again, without opening the panel.
        UnitySystemConf.SystemData.m_PvpRankWarDate.Add(_rep);
        ListSort();

    }
    #endregion 
    //开始 增加
    #region 联盟的相关
    void ReceiveUnionGroupList(Packet stPacket)
    {
        CCSMsgResponseGetGroupList _rev = (CCSMsgResponseGetGroupList)PackUtil.Unpack(typeof(CCSMsgResponseGetGroupList), stPacket);
        CUnion _Union = Mgr.UI.GetPanel<CUnion>(FrameID.FRAME_UNION);
        // While the union panel is searching, results go only to its search list and the cached
        // union data is untouched.
        if (_Union.UnionInfo != null && _Union.isSearch == true)
        {
            _Union.SearchUnionList(_rev.m_GroupInfo);
        }
        else
        {
            // Otherwise the list is cached, the cached union info is set to null and the member
            // list emptied before the panel shows the page.
            UnitySystemConf.SystemData.m_UnionGroupInfo = _rev.m_GroupInfo;
            UnitySystemConf.SystemData.m_UnionInfo = null;
            UnitySystemConf.SystemData.m_MemberList.Clear();

            if (_Union != null)
            {
                _Union.UpdateUnionData(_rev.m_GroupInfo, _rev.ucPage);
            }
        }

        // Local notifications are rechecked on both paths.
        CheckLocalNotifications();
    }

    void ReceivePlayGroupInfo(Packet stPacket)
    {
        CSMsgResponseGetGroupInfo _rev = (CSMsgResponseGetGroupInfo)PackUtil.Unpack(typeof(CSMsgResponseGetGroupInfo), stPacket);
        UnitySystemConf.SystemData.UnionInfo _info = new UnitySystemConf.SystemData.UnionInfo();
        //检查敏感词
        string teString = System.Text.Encoding.UTF8.GetString(_rev.m_szDeclare, 0, CUnionCreate.MAX_GROUP_DECLARE_LENGTH);
        // Declaration and notice pass through the undue word filter; name and commander name do
        // not.
        _info.m_szDeclare = GameUtility.GetInstance().CheckUndueWord(teString);

        _info.m_szName = System.Text.Encoding.UTF8.GetString(_rev.m_szName, 0, ClientComm.m_MAXNAMELENGTH);

        teString = System.Text.Encoding.UTF8.GetString(_rev.m_szNotice, 0, CUnionCreate.MAX_GROUP_NOTICE_LENGTH);
        _info.m_szNotice = GameUtility.GetInstance().CheckUndueWord(teString);

        _info.m_szCmderName = System.Text.Encoding.UTF8.GetString(_rev.m_szCmderName, 0, ClientComm.m_MAXNAMELENGTH);
        _info.m_ucIcon = _rev.m_ucIcon;
        _info.m_ucJob = _rev.m_ucJob;
        _info.m_ucLevel = _rev.m_ucLevel;
        _info.m_uiContribution = _rev.m_uiContribution;
        _info.m_uiExp = _rev.m_uiExp;
        _info.m_usID = _rev.m_usID;
        _info.m_usMaxMemNum = _rev.m_usMaxMemNum;
        _info.m_usMemNum = _rev.m_usMemNum;
        _info.m_usProgress = _rev.m_usProgress;
        _info.m_uiBitFlag = _rev.m_uiBitFlag;
        _info.m_uiBattlePoint = _rev.m_uiBattlePoint;
        _info.m_usRank = _rev.m_usRank;
        // The new info replaces the cached union before notifications are checked and the final
        // flag request is sent.
        UnitySystemConf.SystemData.m_UnionInfo = _info;
        CheckLocalNotifications();
        SendUnionFinalFlag();

        CUnionLevelup _Levelup = Mgr.UI.GetPanel<CUnionLevelup>(FrameID.FRAME_UNIONLEVELUP);
        // An open level-up panel takes priority: it is updated and the method returns before any
        // other union panel is refreshed.
        if (_Levelup != null && _Levelup.actived)
        {
            _Levelup.UpdateInfo();
            return;
        }

        CUnion _Union = Mgr.UI.GetPanel<CUnion>(FrameID.FRAME_UNION);
        if (_Union != null)
        {
            // If the union list panel is open it is swapped for the build panel and the method
            // returns.
            if (_Union.actived)
            {
                Mgr.UI.DeActive(FrameID.FRAME_UNION);
                Mgr.UI.Active(FrameID.FRAME_UNIONBUILD);
                return;
            }
            else
            {
                // With the union list panel closed, boss skill info and the group tip are
                // requested from the server.
                SendUnionBossInSkillfo();
                CSMsgReqGetGroupTip _req = new CSMsgReqGetGroupTip();
                AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_GET_GROUP_TIP, _req);
            }
        }

        CUnionBuild _Build = Mgr.UI.GetPanel<CUnionBuild>(FrameID.FRAME_UNIONBUILD);
        // When the build panel is open it is updated; the union PVP panel, which opens on top of
        // it, still gets its score refreshed below.
        if (_Build != null && _Build.actived)
        {
            _Build.UpdateBuildInfo();
        }
        // The union PVP panel refreshes its score only while active.
        CUnionPVP _unionPVP = Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP);
        if (_unionPVP != null && _unionPVP.actived)
        {
            _unionPVP.RefUnionScoreNum();
        }
    }

    void ReceiveCreateGroup(Packet stPacket)
    {
        CSMsgResponseCreateGroup _rev = (CSMsgResponseCreateGroup)PackUtil.Unpack(typeof(CSMsgResponseCreateGroup), stPacket);
        // Here result 1, not 0, means success and closes the create panel.
        if (_rev.m_ucRes == 1)
        {
            Mgr.UI.DeActive(FrameID.FRAME_UNIONCREATE);
        }
    }

    void ReceiveJoinGroup(Packet stPacket)
    {
        CSMsgResponseJoinGroup _rev = (CSMsgResponseJoinGroup)PackUtil.Unpack(typeof(CSMsgResponseJoinGroup), stPacket);
        if (_rev.m_ucRes == 1)
        {
            CUnion _Union = Mgr.UI.GetPanel<CUnion>(FrameID.FRAME_UNION);
            GameObject _applyBtn = null;
            // The apply button is looked up in the search list while searching, otherwise in the
            // main union list.
            if (_Union.UnionInfo != null && _Union.isSearch == true)
            {
                if (_Union.m_searchList.ContainsKey(_rev.m_uiID) == true)
                {
                    _applyBtn = _Union.m_searchList[_rev.m_uiID];
                }
            }
            else
            {
                // The loop keeps the last match; if no key matches, a null button is passed to
                // ApplySuccess.
                foreach (KeyValuePair<uint, GameObject> _data in _Union.m_UnionList)
                {
                    if (_data.Key == _rev.m_uiID)
                    {
                        _applyBtn = _data.Value;
                    }
                }
            }
            _Union.ApplySuccess(_applyBtn, _rev.m_uiID);
        }
    }

    void ReceiveGroupMember(Packet stPacket)
    {
        CCSMsgResponseGetGroupMembers _rev = (CCSMsgResponseGetGroupMembers)PackUtil.Unpack(typeof(CCSMsgResponseGetGroupMembers), stPacket);
        // The received member list replaces the cached one; the player list redraws only if
        // active.
        UnitySystemConf.SystemData.m_MemberList = _rev.m_GroupMemberInfo;

        CUnionPlayerList _PlayerList = Mgr.UI.GetPanel<CUnionPlayerList>(FrameID.FRAME_UNIONPLAYERLIST);
        if (_PlayerList != null && _PlayerList.actived)
            _PlayerList.UpdateList();
    }

    void ReceiveJoinGroupList(Packet stPacket)
    {
        CCSMsgResponseGetGroupJoinList _rev = (CCSMsgResponseGetGroupJoinList)PackUtil.Unpack(typeof(CCSMsgResponseGetGroupJoinList), stPacket);
        CUnionBuild _Build = Mgr.UI.GetPanel<CUnionBuild>(FrameID.FRAME_UNIONBUILD);

        // Join applications are passed straight to the build panel and not cached; they are
        // dropped when that panel is closed.
        if (_Build != null && _Build.actived)
            _Build.UpdateApplyList(_rev.m_GroupJoinListInfo);
    }
    #endregion
}

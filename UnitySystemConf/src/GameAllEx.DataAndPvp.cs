/*
 * Applies server reply packets to the client's game state. Each handler unpacks its Packet into a
 * typed message with PackUtil.Unpack, writes the result into the static SystemData and
 * SystemGlobal fields, and refreshes only those UI panels that are active or created.
 * ChangeData_ReceiveEvent works experience-style values back into levels by walking the level
 * tables. EnterPVPRet records the opponent, rank and start time of a ranked fight, and PVPEndRet
 * later sets the outcome and refreshes ranking, counts and defence data. Most other handlers pass
 * the unpacked message straight to a panel or singleton that owns that feature.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnitySystemConf;

public partial class GameAllEx : GameBaseAll
{
    /// <summary>
    /// Handles one changed stat per packet, chosen by m_ucChangeType. The new absolute value is
    /// always computed the same way up front, and each case decides whether to use it, the raw
    /// change, or the base number.
    /// </summary>
    public void ChangeData_ReceiveEvent(Packet stPacket)
    {
        Receive_ChangeData stData = (Receive_ChangeData)PackUtil.Unpack(typeof(Receive_ChangeData), stPacket);
        // The signed change is cast to uint and added to the base, so in C#'s default unchecked
        // arithmetic a negative change wraps back down. For example, base 100 with change -30
        // gives 70. The sum is stored as the new total, not added to the old one.
        uint uiTempData = stData.m_uiBaseNum + (uint)stData.m_iChangeNum;
        switch ((ChangeType)stData.m_ucChangeType)
        {
            case ChangeType.ChangeType_HeroExp://卡牌经验
                ChangeData.setHeroData(stData);
                // The hero's experience is overwritten with the server total before the level is
                // worked out, so the loop below reads the same number.
                SystemData.m_heroInfos[stData.m_ucHeroID].m_heroExp = (int)uiTempData;
                {
                    int iLevel = SystemData.m_heroInfos[stData.m_ucHeroID].m_heroLevel;
                    // Type 2 of the experience table holds hero thresholds. The loop keeps
                    // stepping while the total reaches the threshold of iLevel, then takes one
                    // step back. For example, level 3 with thresholds 100, 200 and 350 for levels
                    // 3, 4 and 5 and a total of 250 steps to 4, then to 5, and stops because 250
                    // is below 350, giving 4.
                    CData_Exp_Element cee = CData_Exp.GetInstance().GetValue_BytypeAndLevel(2, iLevel);
                    while (uiTempData >= cee.m_NeedExp)
                    {
                        iLevel++;
                        cee = CData_Exp.GetInstance().GetValue_BytypeAndLevel(2, iLevel);
                        // A lookup past the last table row ends the walk, so after the step back
                        // the level is capped at the highest level the table has.
                        if (cee.GetError())
                            break;
                    }
                    iLevel = iLevel - 1;
                    SystemData.m_heroInfos[stData.m_ucHeroID].m_heroLevel = iLevel;

                    // The hero's derived properties are rebuilt with the LevelUp refresh on every
                    // experience change, even when the level stayed the same. The experience panel
                    // is redrawn only while it is active.
                    Class_HeroProperty chp = Data_HeroProperty.GetData().m_Data[(int)stData.m_ucHeroID];
                    chp.RefreshData(Class_HeroProperty.Enum_RefreshType.LevelUp);
                    ShowHeroExpList cPanel = Mgr.UI.GetPanel<ShowHeroExpList>(FrameID.FRFRAME_HEROEATEXP);
                    if (cPanel.Actived)
                    {
                        cPanel.RefreshHeroInfo(stData.m_ucHeroID);
                    }
                }
                break;
            case ChangeType.ChangeType_LoardExp://玩家经验
                ChangeData.setPlayerData(stData);
                // Player experience is also copied onto the main hero's record, so the two stay
                // equal.
                SystemData.m_uiExp = (int)uiTempData;
                SystemData.m_heroInfos[Data_HeroProperty.MainHeroID].m_heroExp = SystemData.m_uiExp;
                {
                    int iLevel = SystemData.m_ucLevel;
                    bool bLvChange = false;

                    // The player level uses type 1 of the experience table and the same
                    // step-past-then-back walk as the hero case.
                    CData_Exp_Element cee = CData_Exp.GetInstance().GetValue_BytypeAndLevel(1, iLevel);
                    while (uiTempData >= cee.m_NeedExp)
                    {
                        iLevel++;
                        cee = CData_Exp.GetInstance().GetValue_BytypeAndLevel(1, iLevel);
                        if (cee.GetError())
                            break;
                    }
                    int iNewLV = iLevel - 1;
                    // This test passes only when the new level is strictly above the stored one,
                    // so a smaller total never lowers the player level. For example, stored 10 and
                    // computed 12 passes because 10 is at most 11, while computed 10 does not.
                    if (SystemData.m_ucLevel <= iNewLV - 1)
                    {
                        SystemData.m_ucLevel = iNewLV;
                        // During a battle scene only m_IsLeveUp is set, and the level-up frame is
                        // not opened. Outside battle the frame opens at once, with a zero position
                        // and the level-up sounds, and the flag is cleared.
                        if (UISceneLoading.Instance.m_SceneType == SceneType.battle)
                        {
                            OpenLevelup.Instance().m_IsLeveUp = true;
                        }
                        else
                        {
                            LevelupData lvupdata = new LevelupData();
                            lvupdata.m_Vc3 = Vector3.zero;
                            Mgr.UI.Active(FrameID.FRFRAME_LEVEUP, lvupdata);                            
                            OpenLevelup.Instance().m_IsLeveUp = false;

                            MusicPlayer.StartPlayMusic("Sounds/UI/playerlevelup", false, 1f, true);
                            MusicPlayer.PlayGameMusic(MusicPlayer.MuscicType.MT_MAINROLE_LEVELUP);

                            // A tutorial step is looked up by the new level. It starts only when
                            // one exists (id above zero) and its id is not below the current guide
                            // id, so earlier steps are not replayed.
                            int Id = CTutorial.GetIdByCondition(CTutorial.OnTutorCondition.TC_LevelUP, SystemData.m_ucLevel);
                            if (Id > 0)
                            {
                                if (Id >= CTutorial.GetGuideId())
                                {
                                    CTutorial.Begin(Id);
                                }
                            }
                        }

                        bLvChange = true;
                        // The main hero's level follows the player level, and its properties are
                        // refreshed so derived stats match the new level.
                        SystemData.m_heroInfos[Data_HeroProperty.MainHeroID].m_heroLevel = SystemData.m_ucLevel;

                        Class_HeroProperty chp = Data_HeroProperty.GetData().m_Data[Data_HeroProperty.MainHeroID];
                        chp.RefreshData(Class_HeroProperty.Enum_RefreshType.LevelUp);
                    }

                    // The achievement, recharge-gift and city panels react only to an actual level
                    // rise. The achievement frame is activated again only if it was already
                    // showing.
                    if (bLvChange)
                    {
                        if (Mgr.UI.GetPanel<CAchievementLvUp>(FrameID.FRAME_ACHIEVEMENTLVUP).actived)
                        {
                            Mgr.UI.Active(FrameID.FRAME_ACHIEVEMENTLVUP);
                        }
                        Mgr.UI.GetPanel<CRechargeGiftNew>(FrameID.UI_RechargeGiftNew).SetAllRechargeTimes();
                        Mgr.UI.GetPanel<CRechargeGiftNew>(FrameID.UI_RechargeGiftNew).InitRechargeTimes();

                        UI_CityMainLogic cPanel = Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN);
                        if (cPanel.Actived)
                        {
                            cPanel.ShowGrowPoint();
                            cPanel.RefreshRedSummon();
                            cPanel.ShowFestivalActivity();
                        }
                    }

                    // The avatar level label and war-point state are refreshed on every player
                    // experience packet whenever the city UI info exists, whether or not the level
                    // changed.
                    if (UI_CityMainLogic.Instance().m_UIinfo)
                    {
                        UI_CityMainLogic.Instance().m_UIinfo.m_Label_AvatarLevel.text = UnitySystemConf.SystemData.m_ucLevel.ToString();
                        UI_CityMainLogic.Instance().SetWarPointState();
                    }
                }
                break;
            case ChangeType.ChangeType_CommandExp://司令经验
                // The command experience is stored as the new total with no level walk. Only the
                // gun red-point on the city panel is refreshed.
                UnitySystemConf.SystemData.m_uiCommandExp = (int)uiTempData;
                {
                    UI_CityMainLogic cPanel = Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN);
                    cPanel.RefreshGunRedPoint();
                }
                break;
            case ChangeType.ChangeType_Fatigue://体力
                // The old value is kept so the difference to the new total can drive the gain
                // effect and the spent-fatigue tally.
                int oldFatigue = SystemData.m_ucFatigue;
                SystemData.m_ucFatigue = (int)uiTempData;
                {
                    CResourceBar cPanel = Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR);
                    if (cPanel.Actived)
                    {
                        cPanel.SetFatigue();
                    }
                    // The flag stops a second GetItemTime coroutine from starting while one is
                    // marked as running.
                    if (bGetItemStart == false)
                    {
                        bGetItemStart = true;
                        StartCoroutine(GetItemTime());
                    }
                    // Here the gain is the new total minus the old one. For example, 40 to 46
                    // gives 6, which goes into the pending item map under key 52, and 46 to 40
                    // gives -6.
                    int getNum = UnitySystemConf.SystemData.m_ucFatigue - oldFatigue;
                    // Only gains of two or more are queued and played through playItemNumEffect.
                    // They add to any amount already pending under that key.
                    if (getNum > 1)
                    {
                        if (m_ItemIDAndItemNumInfos.ContainsKey(52))
                        {
                            m_ItemIDAndItemNumInfos[52] += getNum;
                        }
                        else
                        {
                            m_ItemIDAndItemNumInfos.Add(52, getNum);
                        }
                        if (m_ItemIDAndItemNumInfos.Count != 0)
                        {                            
                            playItemNumEffect(m_ItemIDAndItemNumInfos, false);
                        }
                    }
                    // Drops add their size to the activity's m_iMinusFatigue, so -6 adds 6.
                    if (getNum < 0)
                    {
                        SystemGlobal.m_activity.m_iMinusFatigue += -getNum;
                    }
                    // When the pass frame is active, it refreshes the entry for the world map's
                    // current pass id.
                    EctypePassFrame cPanelPass = Mgr.UI.GetPanel<EctypePassFrame>(FrameID.ECTYPEPASS_FRAME);
                    if (cPanelPass.Actived)
                    {
                        cPanelPass.AddOrUpdateInfo(Mgr.Prop.WorldMap.PassID);
                    }
                }
                break;
            case ChangeType.ChangeType_PassStar://副本星级更新 (应服务器要求添加)
                // For this type the raw change number is passed on, and the computed total is not
                // used.
                Mgr.Prop.WorldMap.AddOrUpdatePassSchedule(stData.m_iChangeNum);
                break;
            case ChangeType.ChangeType_SkillPoints://技能点数
                break;
            case ChangeType.ChangeType_VipExp://vip经验
                // The VIP experience total is stored first, because the loop below compares
                // against the stored field rather than uiTempData.
                UnitySystemConf.SystemData.m_ucVipExp = (int)uiTempData;
                {
                    CData_Vip_Element cev = CData_Vip.GetInstance().GetValue_ByVipLv(UnitySystemConf.SystemData.m_ucVipLv);
                    int vipLv = UnitySystemConf.SystemData.m_ucVipLv;
                    int curVipLv = vipLv;
                    // This walk steps through VIP levels while the experience reaches
                    // m_RechargeValue, and stops when a lookup errors past the table. The level
                    // then becomes the last step minus one, like the experience walks.
                    while (UnitySystemConf.SystemData.m_ucVipExp >= cev.m_RechargeValue)
                    {
                        vipLv++;
                        cev = CData_Vip.GetInstance().GetValue_ByVipLv(vipLv);
                        if (cev.GetError())
                            break;
                    }
                    UnitySystemConf.SystemData.m_ucVipLv = vipLv - 1;
                    int newVipLv = UnitySystemConf.SystemData.m_ucVipLv;
                    // The VIP sound plays only when the level went up. The labels and recharge UI
                    // below are refreshed in every case.
                    if (curVipLv < newVipLv)
                    {
                        MusicPlayer.StartPlayMusic("Sounds/UI/vipup", false, 1f, true);
                    }

                    UI_CityMainLogic cPanel = Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN);
                    if (cPanel.Actived)
                    {
                        cPanel.m_UIinfo.m_Label_VipLevel.text = UnitySystemConf.SystemData.m_ucVipLv.ToString();
                        cPanel.ShowRecharpeBtn();
                        cPanel.ShowCanGetReward();
                    }


                    // The VIP recharge views are redrawn only when their UI object exists.
                    if (CRechargeVip.Instance().mUI_GetRechargeVip != null)
                    {
                        CRechargeVip.Instance().ShowVIPExpUI();
                        CRechargeVip.Instance().ShowRechargeInfos();
                    }                    
                }
                break;
#region GM命令改变章节的索引
            case ChangeType.ChangeType_GM_PassIndex:
                // The GM commands use the base number plus one as the map id and the change number
                // as the pass index, each narrowed to a byte.
                UnitySystemConf.SystemData.m_ucNowOrdinaryMapID = (byte)(stData.m_uiBaseNum + 1);
                UnitySystemConf.SystemData.m_ucNowOrdinaryEctypeIndex = (byte)(stData.m_iChangeNum);
                break;
            case ChangeType.ChangeType_GM_EliteIndex:
                UnitySystemConf.SystemData.m_ucNowEliteMapID = (byte)(stData.m_uiBaseNum + 1);
                UnitySystemConf.SystemData.m_ucNowEliteEctypeIndex = (byte)(stData.m_iChangeNum);
                break;
#endregion
            case ChangeType.ChangeType_PetExp:
                {
                    // Pet experience applies only to a pet already held in m_SummonInfo, and a
                    // packet for an unknown pet id is ignored.
                    if (LeadSummon.Instance().m_SummonInfo.ContainsKey(stData.m_ucHeroID))
                    {
                        CCSMsgResponsePetInfo.PetInfo TP = LeadSummon.Instance().m_SummonInfo[stData.m_ucHeroID];
                        TP.m_uiPetExp = uiTempData;                        

                        int iLevel = TP.m_ucPetLevel;
                        CData_PetExp_Element cee = CData_PetExp.GetInstance().GetValue_ByPetLv(iLevel);
                        // The same step-past-then-back walk runs over the pet experience table,
                        // and its result is narrowed to a byte.
                        while (uiTempData >= cee.m_PetExp)
                        {
                            iLevel++;
                            cee = CData_PetExp.GetInstance().GetValue_ByPetLv(iLevel);
                            if (cee.GetError())
                                break;
                        }
                        TP.m_ucPetLevel = (byte)(iLevel - 1);
                    }
                }
                break;
            case ChangeType.ChangeType_HunterExp:
                {
                    // The hunter level rises at most one step per packet. It first needs the
                    // current level's m_Exp to be below the new total, then looks at the next
                    // level.
                    UnitySystemConf.SystemData.m_HunterExp = (int)uiTempData;
                    int iLevel = UnitySystemConf.SystemData.m_HunterLv;
                    CData_EctypeHunterExp_Element ccee = CData_EctypeHunterExp.GetInstance().GetValue_ByLevel(iLevel);
                    if (!ccee.GetError() && ccee.m_Exp < UnitySystemConf.SystemData.m_HunterExp)
                    {
                        iLevel++;
                        ccee = CData_EctypeHunterExp.GetInstance().GetValue_ByLevel(iLevel);                        
                        // If the next level does not exist, break leaves the switch and the stored
                        // level stays as it is.
                        if (ccee.GetError())
                            break;
                        // The level moves up only when the next level's m_Exp is also below the
                        // total. For example, level 2 with 100 and 180 and a total of 200 becomes
                        // 3, while a total of 150 stays 2. IsLvlUp is set on the hunter panel
                        // whenever GetPanel returns one.
                        if(ccee.m_Exp < UnitySystemConf.SystemData.m_HunterExp)
                        {
                            UnitySystemConf.SystemData.m_HunterLv = iLevel;
                            UI_HunterHome cPanel = Mgr.UI.GetPanel<UI_HunterHome>(FrameID.FRAME_HUNTERHOME);
                            if (cPanel != null)
                            {
                                cPanel.IsLvlUp = true;
                            }
                        }
                    }                    
                }
                break;
            case ChangeType.ChangeType_UnionExp:
                //军团经验
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// This handler acts on the message type. Type 107 marks the version as invalid, closes the
    /// socket and shows the re-update dialog.
    /// </summary>
    public void ShowMsg_ReceiveEvent(Packet stPacket)
    {
        Receive_ShowMsg stData = (Receive_ShowMsg)PackUtil.Unpack(typeof(Receive_ShowMsg), stPacket);
        int iType = stData.ucType;
        switch (iType)
        {
            case 107:
                //客户端请求登陆时发现资源不是最新，强制弹出更新
                ReceiveMessage.m_bVersionInvalid = true;
                // The flag is set before the socket closes, so code that reacts to the closed
                // connection can see the version state.
                mjfSorket.Closed();
                ReUpdateVersion.Instance.ShowReUpdateDialog();
                break;
            default:
                //提示
                MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, stData.ucType);
                break;
        }
    }

    /// <summary>
    /// Equipping results are handled entirely by the item-info panel.
    /// </summary>
    public void WearEquip_ReceiveEvent(Packet stPacket)
    {
        Receive_WearHeroEquip stData = (Receive_WearHeroEquip)PackUtil.Unpack(typeof(Receive_WearHeroEquip), stPacket);
        Mgr.UI.GetPanel<UIItemInfo>(FrameID.FRAME_ITEMINFO).WearEquip_ReceiveEvent(stData);
    }

    /// <summary>
    /// Handles the server's answer to a ranked-fight request. Whatever the outcome, the pending
    /// activity type is reset to -1 and s_IsMorePvp is cleared. On success the battle starts, and
    /// every other result shows a tip.
    /// </summary>
    public void EnterPVPRet(Packet stPacket)
    {
        S2CMsgEnterPVP stRet = (S2CMsgEnterPVP)PackUtil.Unpack(typeof(S2CMsgEnterPVP), stPacket);
        CPVPEnter.Instance().m_nPVPActTyp = -1;
        SystemGlobal.s_IsMorePvp = false;
        switch ((S2CMsgEnterPVP.emEnterPVPRet)stRet.m_ucRet)
        {

            case S2CMsgEnterPVP.emEnterPVPRet.EP_Success:
                // The opponent list is stored first, because the reorder below and later battle
                // code index it by m_usRank.
                CPVPEnter.Instance().m_CompetitorInfos = stRet.m_PlayerInfos;
                {
                    // The chosen opponent's heroes are reordered by each hero's table m_Sort
                    // value. Heroes whose table lookup errors are left out. Each m_Sort must be
                    // distinct, since Dictionary.Add throws on a repeated key.
                    Dictionary<int, SystemData.HeroKeyInfo> heroDic = new Dictionary<int, SystemData.HeroKeyInfo>();
                    foreach (KeyValuePair<int, SystemData.HeroKeyInfo> kvpTemp in CPVPEnter.Instance().m_CompetitorInfos[stRet.m_usRank].m_heroInfos)
                    {
                        CData_Hero_Element cehe = CData_Hero.GetInstance().GetValue_ByID(kvpTemp.Key);
                        if (!cehe.GetError())
                        {
                            heroDic.Add(cehe.m_Sort, kvpTemp.Value);
                        }
                    }
                    // The list is sorted in ascending m_Sort order, for example sorts 5, 1, 3
                    // become 1, 3, 5.
                    List<KeyValuePair<int, SystemData.HeroKeyInfo>> heroList = new List<KeyValuePair<int, SystemData.HeroKeyInfo>>(heroDic);
                    heroList.Sort(delegate(KeyValuePair<int, SystemData.HeroKeyInfo> s1, KeyValuePair<int, SystemData.HeroKeyInfo> s2)
                    {
                        return s1.Key.CompareTo(s2.Key);
                    });
                    // The opponent's map is cleared and filled again, keyed by hero id, in the
                    // sorted order.
                    CPVPEnter.Instance().m_CompetitorInfos[stRet.m_usRank].m_heroInfos.Clear();
                    foreach (KeyValuePair<int, SystemData.HeroKeyInfo> kvp in heroList)
                    {
                        CPVPEnter.Instance().m_CompetitorInfos[stRet.m_usRank].m_heroInfos.Add(kvp.Value.m_heroID, kvp.Value);
                    }
                }

                // The pass id is reset to 0 and the battle type is set to PVP before
                // OnBattleBegin, so the hero-selection frame starts a PVP fight rather than a map
                // pass.
                Mgr.Prop.WorldMap.SetPassID(0);
                SystemGlobal.s_BattleType = BattleType.BaType_PVP;
                SystemGlobal.s_PvpEnemyRank = stRet.m_usRank;
                SelHeroFrame cPanel = Mgr.UI.GetPanel<SelHeroFrame>(FrameID.SELHERO_FRAME);
                cPanel.OnBattleBegin(true);

                // The last fight time is stamped with server time before CalCDTime, so the
                // cooldown counts from this fight.
                SystemData.m_uiLastPVPTime = CTools.Instance().GetSeverTime();
                CPVPRankAct.Instance().CalCDTime();

                // The rank before the fight is kept, and the win flag is reset here. PVPEndRet
                // later sets the real outcome.
                SystemData.m_MyOldPVPRank = SystemData.m_PVPInfo.usRank;
                SystemData.m_PVPWin = false;
                break;
            case S2CMsgEnterPVP.emEnterPVPRet.EP_InCD:
                // Each failure code shows a fixed message-tip id, and unknown codes get a
                // catch-all id.
                MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10075);
                break;
            case S2CMsgEnterPVP.emEnterPVPRet.EP_BeAttacking:
                MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10076);
                break;
            case S2CMsgEnterPVP.emEnterPVPRet.EP_NoCount:
                MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10073);
                break;
            case S2CMsgEnterPVP.emEnterPVPRet.EP_RankChange:
                MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10074);
                break;
            case S2CMsgEnterPVP.emEnterPVPRet.EP_Failed:
                MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10072);
                break;
            default:
                MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10077);
                break;
        }
    }

    /// <summary>
    /// Closes a ranked fight. It clears the fight data, decides win or loss, counts the challenge,
    /// updates rank and UI, and asks the server for fresh PVP data.
    /// </summary>
    public void PVPEndRet(Packet stPacket)
    {
        S2CMsgPVPEnd stRet = (S2CMsgPVPEnd)PackUtil.Unpack(typeof(S2CMsgPVPEnd), stPacket);

        CPVPEnter.Instance().Clear();
        // A win needs both m_ucWin equal to 101 and m_ucRet equal to 0. Any other pair counts as a
        // loss.
        SystemData.m_PVPWin = stRet.m_ucWin == 101 && stRet.m_ucRet == 0;

        // The challenge count goes up on every end packet, win or lose, before the count and
        // clear-time labels are redrawn.
        SystemData.m_ucPVPCount++;
        CPVPRankAct.Instance().freshChallengeNumUI();
        CPVPRankAct.Instance().freshClearTimeUI();
        SystemData.m_CurEnemyRank = stRet.m_usRank;
        CPVPRankAct.Instance().ChangeMyRank(SystemData.m_PVPWin, stRet.m_usRank);
        // SendGetPVPMsg is requested with the arguments 3 and 0 after the local rank has been
        // changed.
        CPVPEnter.Instance().SendGetPVPMsg(3, 0);

        //更新玩家防守信息

        bool bSendPvpMessage = false;
        // All five defence slots are scanned. The flag becomes true at the first non-zero hero id.
        for (int iTemp = 0; iTemp < 5; iTemp++)
        {
            int iHeroID = SystemData.m_PVPInfo.ucDefHero[iTemp];
            if (iHeroID != 0)
            {
                bSendPvpMessage = true;
                break;
            }
        }

        // SendGetPvpInfoMsg is sent only when every defence slot is zero.
        if (!bSendPvpMessage)
        {
            this.SendGetPvpInfoMsg();
        }        

        // The random-reward frame opens after every fight end.
        Mgr.UI.Active(FrameID.FRAME_RANDOMREWARD);
        //刷新每日任务
        BetterMain temp = GameObject.FindObjectOfType(typeof(BetterMain)) as BetterMain;
        // The daily-task frame is told about the battle only when a BetterMain object exists in
        // the scene and the task frame can be fetched.
        if (temp != null)
        {
            TaskFrame cPanel = Mgr.UI.GetFrame(FrameID.TASK_FRAME) as TaskFrame;
            if (cPanel != null)
            {
                cPanel.BattleWin(0);
            }
        }
    }

    /// <summary>
    /// A zero result means the defence change was accepted. The pet id is then stored, and the open
    /// ranking panel gets the new heroes and gun. Any other result changes nothing.
    /// </summary>
    public void ChangePVPDefenceRet(Packet stPacket)
    {
        S2CMsgChangePVPDefence stRet = (S2CMsgChangePVPDefence)PackUtil.Unpack(typeof(S2CMsgChangePVPDefence), stPacket);
        if (stRet.m_ucResult == 0)
        {
            SystemData.m_GurPVPDefPetID = stRet.m_ucPetID;
            // The panel is updated only while it is active. Its new list is otherwise taken up
            // later by that panel.
            if (Mgr.UI.GetPanel<CPVPRankAct>(FrameID.FRAME_PVPRANKACT).actived)
            {
                Mgr.UI.GetPanel<CPVPRankAct>(FrameID.FRAME_PVPRANKACT).SetDefHeroList(stRet.m_ucHeros);
                Mgr.UI.GetPanel<CPVPRankAct>(FrameID.FRAME_PVPRANKACT).SetPVPGun(stRet.m_ucGunID);
            }

        }
    }

    /// <summary>
    /// Quality upgrades are routed by m_ucType: 0 goes to the evolution UI and 1 goes to the
    /// equipment upgrade panel. Other types are ignored.
    /// </summary>
    void EvolutionUp_ReceiveEvent(Packet stPacket)
    {
        Receive_UpdateQuality stData = (Receive_UpdateQuality)PackUtil.Unpack(typeof(Receive_UpdateQuality), stPacket);
        if (stData.m_ucType == 0)
        {//突破
            UIHeroEvolutionNew.Instance().EvolutionUp_ReceiveEvent(stData);
        }
        else if (stData.m_ucType == 1)
        {//升阶
            UIHeroEquipUpInfo cPanel = Mgr.UI.GetPanel<UIHeroEquipUpInfo>(FrameID.FRAME_HEROEQUIPUPINFO);
            cPanel.EquipUp_ReceiveEvent(stData);            
        }
    }

    /// <summary>
    /// The skill level-up, intensify, shop, purchase and gold-hand replies each go without change
    /// to the single UI object that owns that feature.
    /// </summary>
    public void SkillLevelUp_ReceiveEvent(Packet stPacket)
    {
        Receive_UpSkillLevel stData = (Receive_UpSkillLevel)PackUtil.Unpack(typeof(Receive_UpSkillLevel), stPacket);
        UIHeroSkills.GetInstance().SkillLevelUp_ReceiveEvent(stData);
    }

    public void Intensify_ReceiveEvent(Packet stPacket)
    {
        Receive_UpGridLevel stData = (Receive_UpGridLevel)PackUtil.Unpack(typeof(Receive_UpGridLevel), stPacket);
        UIHeroEquipIntensifyInfo.Instance().Intensify_ReceiveEvent(stData);
    }

    public void ShopInfo_ReceiveEvent(Packet stPacket)
    {
        ShopReceiveWrap stData = (ShopReceiveWrap)PackUtil.Unpack(typeof(ShopReceiveWrap), stPacket);
        UishopMessage.GetInstance().ShopInfo_ReceiveEvent(stData);
    }

    public void BuyGoods_ReceiveEvent(Packet stPacket)
    {
        S2CMsgBuyPlayerShopItemRet stData = (S2CMsgBuyPlayerShopItemRet)PackUtil.Unpack(typeof(S2CMsgBuyPlayerShopItemRet), stPacket);
        Mgr.UI.GetPanel<UIItemInfo>(FrameID.FRAME_ITEMINFO).BuyGoods_ReceiveEvent(stData);
    }

    public void GetGold_ReceiveEvent(Packet stPacket)
    {
        S2CMsgUseHandGoldRet stData = (S2CMsgUseHandGoldRet)PackUtil.Unpack(typeof(S2CMsgUseHandGoldRet), stPacket);
        GoldHand.Instance().GetGold_ReceiveEvent(stData);
    }

    /// <summary>
    /// After the sign-in reply is handled, the city panel rechecks claimable rewards, but only once
    /// bHasGetActivityPack is set.
    /// </summary>
    public void MonthReward_ReceiveEvent(Packet stPacket)
    {
        C2SMsgSign_Ret stData = (C2SMsgSign_Ret)PackUtil.Unpack(typeof(C2SMsgSign_Ret), stPacket);
        CreatMonthReward.m_CreatMonthReward.MonthReward_ReceiveEvent(stData);

        if (SystemGlobal.bHasGetActivityPack)
        {
            UI_CityMainLogic.Instance().CheckCanGetReward();
        }
    }

    /// <summary>
    /// The head-change result is handled entirely by PlayerHead.
    /// </summary>
    public void ChangeHead_ReceiveEvent(Packet stPacket)
    {
        S2CMsgChangeHead_Ret stData = (S2CMsgChangeHead_Ret)PackUtil.Unpack(typeof(S2CMsgChangeHead_Ret), stPacket);
        PlayerHead.Instance().ChangeHeadRet(stData);
    }

    public void FeedDragon_ReceiveEvent(Packet stPacket)
    {
        PackUtil.Unpack(typeof(S2CMsgFeedDragon_Ret), stPacket);
    }

    public void SkillUpDragon_ReceiveEvent(Packet stPacket)
    {
        PackUtil.Unpack(typeof(S2CMsgUpDragonSkill_Ret), stPacket);
    }

    /// <summary>
    /// Creates the local record for a newly gained hero with starting values, registers it, then
    /// shows the get-hero popup where allowed and refreshes the hero list and city panels.
    /// </summary>
    public void AddHero_ReceiveEvent(Packet stPacket)
    {
        S2CMsgAddHero_Ret stData = (S2CMsgAddHero_Ret)PackUtil.Unpack(typeof(S2CMsgAddHero_Ret), stPacket);
        UnitySystemConf.SystemData.HeroKeyInfo hki = new UnitySystemConf.SystemData.HeroKeyInfo();
        hki.Init();
        int iHeroID = hki.m_heroID = stData.m_ucHeroID;
        hki.m_heroQuality = stData.m_ucQuality;
        // A new hero always starts at level 1 with no experience, stage, equipment or boss-tower
        // damage, whatever the server sends beyond id and quality.
        hki.m_heroLevel = 1;
        hki.m_heroExp = 0;
        hki.m_heroStage = 0;
        hki.m_heroEquips = 0;
        // Skill levels start as 1, 0, 0, 0, so only the first skill is unlocked. The five
        // intensify slots and two awake slots start at zero.
        hki.m_heroSkills = new List<int>() { 1, 0, 0, 0 };
        hki.m_heroEquipIntensify = new List<int>() { 0, 0, 0, 0, 0 };
        hki.m_heroAwakes = new List<int>() { 0, 0 };
        hki.m_uiBossTowerHurtHP = 0;
        // The skill id is taken from the second entry of the hero's m_BornSkill list.
        hki.m_uiSkillID = (uint)CData_Hero.GetInstance().GetValue_ByID(iHeroID).m_BornSkill[1];

        // The cheat-skill list gets one zero byte per cheat row configured for this hero, for
        // example three rows give 0, 0, 0.
        int iCheatCount = CData_HeroCheats.GetInstance().GetValue_ByHeroId(iHeroID).Count;
        byte[] arrTempCheat = new byte[iCheatCount];
        hki.m_vecCheatSkill = new List<byte>(arrTempCheat);
        // The record is added to m_heroInfos before Data_HeroProperty.AddHero is called for the
        // same id.
        SystemData.m_heroInfos.Add(iHeroID, hki);

        Data_HeroProperty.GetData().AddHero(iHeroID);

        #region 宠物主界面中，不出现小窗口，暂屏免费宠物抽卡后有小卡出现之路
        // The get-hero popup is suppressed while the luck-draw frame is visible and during a
        // battle scene. Otherwise it opens marked as a new hero.
        bool bShowNewGetHeroInfo = true;
        if(UI_HeroLuckDraw.GetInstance().frameObj != null && (UI_HeroLuckDraw.GetInstance().frameObj.activeSelf))
        {
            bShowNewGetHeroInfo = false;
        }
        // 战斗界面 不显示
        if(UISceneLoading.Instance.m_SceneType == SceneType.battle)
        {
            bShowNewGetHeroInfo = false;
        }
        if (bShowNewGetHeroInfo)
        {
            HeroGetInfo hgi = new HeroGetInfo();
            hgi.m_nHeroID = iHeroID;
            hgi.m_bIsNewHero = true;
            Mgr.UI.Active(FrameID.FRAME_GETHERO, hgi);
        }
        #endregion

        StaticMethod.RefreshRedHeroList();
        UIheroList cPanel = Mgr.UI.GetPanel<UIheroList>(FrameID.FRAME_HEROLIST);
        // A per-hero list entry is notified only when the list panel has been created and already
        // holds this hero id.
        if (cPanel.BeCreate)
        {
            if (cPanel.m_heroInfo.ContainsKey(iHeroID))
            {
                cPanel.m_heroInfo[iHeroID].AddHero_ReceiveEvent(stData);
            }
        }

        // The summon red point and total power on the city panel are refreshed only while that
        // panel is active.
        UI_CityMainLogic cPanelCitymain = Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN);
        if (cPanelCitymain.Actived)
        {
            cPanelCitymain.RefreshRedSummon();
            cPanelCitymain.RefreshTotalPower();
        }
    }

    /// <summary>
    /// Echoes the player's own chat message once the server accepts it (result 0). It files the
    /// message under private, army or world chat, and then shows it in the mini chat.
    /// </summary>
    public void ResponseTalk_ReceiveEvent(Packet stPacket)
    {
        CSMsgResponseTalk stUserChat = (CSMsgResponseTalk)PackUtil.Unpack(typeof(CSMsgResponseTalk), stPacket);
        if (stUserChat.m_usResultID == 0)
        {//发送广播成功
            // If the destination account is on the IsLaHei list, the whole echo is dropped.
            if (CreatePlayerChat.GetInstance().IsLaHei(stUserChat.m_uiDstAccID))
            {
                return;
            }

            SystemData.ChatMesasge cm = new SystemData.ChatMesasge();
            cm.m_ucFlag1 = 0;
            cm.m_ucFlag2 = 0;
            // The sender fields come from the local player: level, VIP level and name. The account
            // id is set to the destination id from the reply.
            cm.m_ucSrcLvl = (byte)UnitySystemConf.SystemData.m_ucLevel;
            cm.m_ucSrcVIP = (byte)UnitySystemConf.SystemData.m_ucVipLv;
            cm.m_uiSrcAccountID = stUserChat.m_uiDstAccID;
            cm.m_szSrcName = SystemData.m_strName;
            cm.m_usContentLen = stUserChat.m_usContentLen;
            cm.m_szContent = stUserChat.m_szContent.ToString();
            // The default display text is the formatted player name plus the content, and the
            // default channel is world chat. The private and army branches replace these.
            string strContent = CChatNew.Instance().GetPlayerName(cm.m_szSrcName) + cm.m_szContent;
            string strChannelName = CChatNew.Instance().GetChatChannelName(ChatInfoType.WorldChat, 0);
            CreatePlayerChat PlayerChat = Mgr.UI.GetPanel<CreatePlayerChat>(FrameID.FRAME_CREATEPLAERCHAT);

            // The timestamp is local device time in 24-hour hours and minutes, not server time.
            cm.m_Time = DateTime.Now.ToString("HH:mm");
            // Type 1 is private chat and type 7 is army chat. Every other type is stored in the
            // world list and passed to AddChatMsg cast directly to a ChatType.
            if (stUserChat.m_ucType == 1)
            {
                //私聊

                string strTargetName = CreatePlayerChat.GetInstance().GetPrivateChatPlayerName();
                // If the whisper template is missing, the display text keeps the name-plus-content
                // form built above.
                CData_AttributeName_Element cae = DataHelper.GetValue_ByIndex_AttributeName("chatWhisperTo");
                if (!cae.GetError())
                {
                    string strName = CTools.Instance().GetStrTextTrim(strTargetName);
                    // The whisper template takes the trimmed target name as its argument. The
                    // message content is appended after formatting, so it never goes into
                    // string.Format.
                    strContent = string.Format(cae.m_Name, strName) + cm.m_szContent;
                }
                SystemData.m_lPrivateChatInfo.m_ChatMsg.Add(cm);
                // When the private chat view is closed, the unread count goes up, but never past
                // m_PRIVATECHATMAXCHATNUM, and the private-chat frame is activated.
                if (PlayerChat != null && !PlayerChat.IsChatOpen(CreatePlayerChat.ChatType.PrivateChat))
                {
                    if (SystemData.m_lPrivateChatInfo.m_unReadChatMsgNum < PlayerChat.m_PRIVATECHATMAXCHATNUM)
                    {
                        SystemData.m_lPrivateChatInfo.m_unReadChatMsgNum += 1;
                    }

                    Mgr.UI.Active(FrameID.FRAME_CHATSOLEACT);
                }

                CreatePlayerChat.GetInstance().AddChatMsg(cm, CreatePlayerChat.ChatOwner.MyChat, CreatePlayerChat.ChatType.PrivateChat);
                strChannelName = CChatNew.Instance().GetChatChannelName(ChatInfoType.PrivateChat, 0);
            }
            else if (stUserChat.m_ucType == 7)
            {
                //军团消息
                SystemData.m_lArmyChatInfo.m_ChatMsg.Add(cm);
                // The army branch follows the same rule: while the army view is closed, the unread
                // count rises up to m_ARMYCHATMAXCHATNUM and SetArmyChat(true) marks the army
                // chat.
                if (PlayerChat != null && !PlayerChat.IsChatOpen(CreatePlayerChat.ChatType.Armychat))
                {
                    if (SystemData.m_lArmyChatInfo.m_unReadChatMsgNum < PlayerChat.m_ARMYCHATMAXCHATNUM)
                    {
                        SystemData.m_lArmyChatInfo.m_unReadChatMsgNum += 1;
                    }
                    PlayerChat.SetArmyChat(true);
                }
                CreatePlayerChat.GetInstance().AddChatMsg(cm, CreatePlayerChat.ChatOwner.MyChat, CreatePlayerChat.ChatType.Armychat);
                strChannelName = CChatNew.Instance().GetChatChannelName(ChatInfoType.Armychat, 0);
            }
            else
            {
                //公共聊天
                SystemData.m_lWorldChatInfo.m_ChatMsg.Add(cm);
                // World-type messages change no unread counter, and the channel name stays world
                // chat.
                CreatePlayerChat.GetInstance().AddChatMsg(cm, CreatePlayerChat.ChatOwner.MyChat, (CreatePlayerChat.ChatType)(stUserChat.m_ucType));
            }
            CChatMiniNew Miniui = Mgr.UI.GetPanel<CChatMiniNew>(FrameID.FRAME_CHATMININEW);

            // Every accepted message, whatever its type, reaches the mini chat with the channel
            // name and display text chosen above.
            Miniui.AddchatinfoMiniui(strChannelName, strContent);
        }
    }

    /// <summary>
    /// Adds broadcast messages from other players to world chat. It reads m_usHornNum entries from
    /// m_astHornInfo.
    /// </summary>
    public void NotifyHornTalk_ReceiveEvent(Packet stPacket)
    {
        CSMsgNotifyHorn stUserChat = (CSMsgNotifyHorn)PackUtil.Unpack(typeof(CSMsgNotifyHorn), stPacket);
        for (int iTemp = 0; iTemp < stUserChat.m_usHornNum; iTemp++)
        {//跑马灯广播信息
            SystemData.ChatMesasge cm = new SystemData.ChatMesasge();
            // Entries sent by the local account are skipped, because the player's own messages
            // arrive through ResponseTalk_ReceiveEvent. Entries from accounts on the IsLaHei list
            // are skipped too.
            if (stUserChat.m_astHornInfo[iTemp].m_uiSrcAccountID == SystemData.uID)
            {
                continue;
            }
            if (CreatePlayerChat.GetInstance().IsLaHei(stUserChat.m_astHornInfo[iTemp].m_uiSrcAccountID))
            {
                continue;
            }

            cm.m_ucFlag1 = stUserChat.m_astHornInfo[iTemp].m_ucFlag1;
            cm.m_ucFlag2 = stUserChat.m_astHornInfo[iTemp].m_ucFlag2;
            cm.m_ucSrcLvl = stUserChat.m_astHornInfo[iTemp].m_ucSrcLvl;
            cm.m_ucSrcVIP = stUserChat.m_astHornInfo[iTemp].m_ucSrcVIP;
            cm.m_uiTalkID = stUserChat.m_astHornInfo[iTemp].m_uiTalkID;
            cm.m_uiSrcAccountID = stUserChat.m_astHornInfo[iTemp].m_uiSrcAccountID;
            cm.m_szSrcName = stUserChat.m_astHornInfo[iTemp].m_szSrcName;
            cm.m_usContentLen = stUserChat.m_astHornInfo[iTemp].m_usContentLen;
            cm.m_szContent = stUserChat.m_astHornInfo[iTemp].m_szContent;
            // The timestamp is set on arrival from local device time, like the private echo.
            cm.m_Time = DateTime.Now.ToString("HH:mm");
            // Only messages that Contains does not find in the world list are added and passed to
            // the chat panel as other people's world chat.
            if (!SystemData.m_lWorldChatInfo.m_ChatMsg.Contains(cm))
            {
                SystemData.m_lWorldChatInfo.m_ChatMsg.Add(cm);

                CreatePlayerChat.GetInstance().AddChatMsg(cm, CreatePlayerChat.ChatOwner.OtherPeopleChat, CreatePlayerChat.ChatType.WorldChat);
            }
        }
    }
}

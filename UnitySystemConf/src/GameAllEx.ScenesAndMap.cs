/*
 * Handles server replies and scene hooks for the game client. Most handlers unpack a Packet with
 * PackUtil.Unpack into the message type they expect, write the result into shared state
 * (SystemData, SystemGlobal.m_activity, Mgr.Prop.WorldMap, PlayerPrefs or a panel field), and then
 * refresh only the panels that are active at that moment. Many battle, task and tower handlers do
 * no work of their own and pass the unpacked wrapper on to Mgr.RPC.Client. Login runs through
 * ReceiveNotifySign, which stores the sign, and ReceiveVerifySign, which resumes or returns to the
 * login scene. ShowMsg2_ReceiveEvent, GoToCreatePlayer and SwitchSceneComplete carry a new account
 * into the create-player or main-city flow.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;



using UnitySystemConf;

using LitJson;
using System.Security.Cryptography;

public partial class GameAllEx : GameBaseAll
{
    /// <summary>
    /// Copies the three gold-flag values from the reply into SystemData before any panel is
    /// redrawn, so the grow-fund, recharge-VIP, month-card and city panels read the new values.
    /// Each panel is refreshed only if it is active; closed panels are left alone.
    /// </summary>
    public void GetGoldFlagRet(Packet stPacket)
    {
        S2CMsgGetGoldFlag rev = (S2CMsgGetGoldFlag)PackUtil.Unpack(typeof(S2CMsgGetGoldFlag), stPacket);

        SystemData.m_uiGoldFlag = rev.m_uiGoldFlag;
        SystemData.m_uiSMCTime = rev.m_uiSMCTime;
        SystemData.m_uiBMCTime = rev.m_uiBMCTime;
        if (Mgr.UI.GetPanel<GrowFund>(FrameID.FRFRAME_GROWFUND).actived)
        {
            Mgr.UI.GetPanel<GrowFund>(FrameID.FRFRAME_GROWFUND).ShowPage(true);
            GrowFund.Instance().ShowGrowFundTextUI();
            GrowFund.Instance().ShowBuyPeopleUI();
        }

        if (Mgr.UI.GetPanel<CRechargeVip>(FrameID.FRAME_RECHARGEVIP).actived)
        {
            CRechargeVip.Instance().ShowRechargeInfos();
        }

        if (Mgr.UI.GetPanel<UI_MonthCard_Dlg>(FrameID.UI_MonthCard).actived)
        {
            Mgr.UI.GetPanel<UI_MonthCard_Dlg>(FrameID.UI_MonthCard).ShowUI(false);
        }

        // The city panel is looked up after the others and checked through Actived, not actived,
        // before its festival activity is redrawn.
        UI_CityMainLogic main = Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN);
        if (main.Actived)
            main.ShowFestivalActivity();
    }

    /// <summary>
    /// Applies a treasure level change. The treasure ID is 1-based, so the check requires 1 &lt;=
    /// ID &lt;= m_vecTreasure.Count; for example, with 8 treasures ID 8 maps to slot 7, and ID 0 or
    /// 9 is ignored.
    /// </summary>
    public void TreasureLevelUp(Packet stPacket)
    {
        S2CMsgUpTreasureLevel_Ret rev = (S2CMsgUpTreasureLevel_Ret)PackUtil.Unpack(typeof(S2CMsgUpTreasureLevel_Ret), stPacket);
        if (SystemData.m_vecTreasure.Count >= rev.m_ucTreasureID && rev.m_ucTreasureID != 0)
        {
            Treasure treasure = Mgr.UI.GetPanel<Treasure>(FrameID.FRAME_TREASURE);
            // Only a real level change updates the stored level, recomputes hero stats and plays
            // the level-up effect, fly number and sound; a repeated level skips all of these but
            // still refreshes the slider below.
            if (SystemData.m_vecTreasure[rev.m_ucTreasureID - 1] != rev.m_ucTreasureLevel)
            {
                SystemData.m_vecTreasure[rev.m_ucTreasureID - 1] = rev.m_ucTreasureLevel;
                Data_HeroProperty.GetData().RefreshHeroByTreasureChange();
                // The data and hero stats are already updated at this point, so a missing treasure
                // panel only skips the visual feedback.
                if (treasure == null)
                    return;
                treasure.ShowEffectTreasureLight(rev.m_ucTreasureLevel);
                treasure.ShowFlyNumber(rev.m_ucTreasureID, rev.m_ucTreasureLevel);

                MusicPlayer.StartPlayMusic("Sounds/UI/baowu", false);
            }
            if (treasure == null)
                return;
            treasure.ShowSliderTreasure(treasure.m_curSelTreasure, true);

            // A treasure counts as full when its stored level equals the number of level entries
            // configured for its ID; for example, 10 entries and level 10 play the completion
            // sound and the kept full effect.
            Dictionary<int, CData_Treasure_Element> valueDict = CData_Treasure.GetInstance().GetValue_ByTreasureID(rev.m_ucTreasureID);
            if (SystemData.m_vecTreasure[rev.m_ucTreasureID - 1] == valueDict.Count)
            {
                MusicPlayer.StartPlayMusic("Sounds/UI/baowuover", false);

                treasure.CreateEffectTreasureFullKeep();
                // Only treasure IDs 1 to 8 open the get-item frame, with the treasure ID passed as
                // its argument.
                if (rev.m_ucTreasureID <= 8)
                {
                    Mgr.UI.Active(FrameID.FRAME_GETITEMNEW, (int)rev.m_ucTreasureID);
                }
            }
            // The role frame's treasure red dot and the treasure panel state are refreshed on
            // every accepted reply, whether or not the level changed.
            Mgr.UI.GetPanel<OpenRoleFrame>(FrameID.FRAME_ROlEFRAME).RefreshRedTreasure();
            treasure.SetTreasureState();
        }
    }

    /// <summary>
    /// Stores up to two new random dark-hunt ectypes in SystemData.m_vecDarkHunt. The slot comes
    /// from the ectype's configured difficulty, and only difficulties 14 to 17 are placed. A config
    /// miss on either ID returns at once, which skips the rest of the handler, including the
    /// guide-talk flag.
    /// </summary>
    public void AddDarkHuntEctype(Packet stPacket)
    {
        S2CMsgAddDrakTuntRandEctype rev = (S2CMsgAddDrakTuntRandEctype)PackUtil.Unpack(typeof(S2CMsgAddDrakTuntRandEctype), stPacket);
        // The same struct is reused for both ectypes, with its flag reset to 0 and its ID
        // overwritten each time; it is stored by value, so every slot holds its own copy.
        SystemData.DarkHunt dh;
        if (rev.m_uiEctypeID1 != 0)
        {
            dh.ucFlag = 0;
            dh.uiEctypeID = rev.m_uiEctypeID1;
            CData_EctypeCfg_Element ectypeData = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(Convert.ToInt32(dh.uiEctypeID));
            if (ectypeData.GetError())
                return;
            // 获取增加的险地index
            if (ectypeData.m_EctypeDifficulty >= 14 && ectypeData.m_EctypeDifficulty <= 17)
            {
                // Slot = difficulty - 14 for the first ectype. At difficulty 16 or 17 it moves one
                // slot up if the base slot is taken; for example, difficulty 16 uses slot 2, or
                // slot 3 if slot 2 already has an ID.
                if (ectypeData.m_EctypeDifficulty >= 16)
                {
                    if (SystemData.m_vecDarkHunt[ectypeData.m_EctypeDifficulty - 14].uiEctypeID != 0)
                        SystemData.m_vecDarkHunt[ectypeData.m_EctypeDifficulty - 14 + 1] = dh;
                    else
                        SystemData.m_vecDarkHunt[ectypeData.m_EctypeDifficulty - 14] = dh;
                }
                else
                    SystemData.m_vecDarkHunt[ectypeData.m_EctypeDifficulty - 14] = dh;
            }
        }
        // The second ectype sits one slot above the first rule: difficulty 14 goes to slot 1, and
        // difficulty 17 goes to slot 4, or slot 5 when slot 3 is taken. The occupancy check sees
        // any slot the first ectype has just written.
        if (rev.m_uiEctypeID2 != 0)
        {
            dh.ucFlag = 0;
            dh.uiEctypeID = rev.m_uiEctypeID2;
            CData_EctypeCfg_Element ectypeData = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(Convert.ToInt32(dh.uiEctypeID));
            if (ectypeData.GetError())
                return;
            // 获取增加的险地index
            if (ectypeData.m_EctypeDifficulty >= 14 && ectypeData.m_EctypeDifficulty <= 17)
            {
                if (ectypeData.m_EctypeDifficulty >= 16)
                {
                    if (SystemData.m_vecDarkHunt[ectypeData.m_EctypeDifficulty - 14].uiEctypeID != 0)
                        SystemData.m_vecDarkHunt[ectypeData.m_EctypeDifficulty - 14 + 2] = dh;
                    else
                        SystemData.m_vecDarkHunt[ectypeData.m_EctypeDifficulty - 14 + 1] = dh;
                }
                else
                    SystemData.m_vecDarkHunt[ectypeData.m_EctypeDifficulty - 14 + 1] = dh;
            }
        }
        // When the guide-talk panel exists, it is flagged as having a talk to show after the new
        // ectypes arrive.
        GuideTalk talk = Mgr.UI.GetPanel<GuideTalk>(FrameID.FRAME_GUIDETALK);
        if (talk != null)
            talk.m_IsHaveGuildTalk = true;
    }
    private void UnlockNewSkill(Packet stPacket)
    {
        S2CMsgUnlockNewSkill rev = (S2CMsgUnlockNewSkill)PackUtil.Unpack(typeof(S2CMsgUnlockNewSkill), stPacket);
        UIHeroEvolutionNew.Instance().UnlockNewSkill(rev);
    }


    private void AddPower(Packet stPacket)
    {
        S2CMsgReceiveFatigue_Ret rev = (S2CMsgReceiveFatigue_Ret)PackUtil.Unpack(typeof(S2CMsgReceiveFatigue_Ret), stPacket);
        // The result byte is cast to ActRes, and only ACT_OK changes state; any other result
        // leaves the fatigue flags and the task frame untouched.
        S2CMsgReceiveFatigue_Ret.ActRes actRes = (S2CMsgReceiveFatigue_Ret.ActRes)rev.m_ucRet;
        switch (actRes)
        {
            case S2CMsgReceiveFatigue_Ret.ActRes.ACT_OK:
                // The received ID is folded into the byte-sized receive-fatigue flag through
                // CTools, and the task frame, if present, plays the effect for that same ID.
                SystemGlobal.m_activity.m_ucReceiveFatigueFlag = CTools.Instance().SetFlagStateForByte(SystemGlobal.m_activity.m_ucReceiveFatigueFlag, rev.m_ucID);
                TaskFrame panel = Mgr.UI.GetFrame(FrameID.TASK_FRAME) as TaskFrame;
                if (panel != null)
                {
                    panel.CompleteAddPowerEffect(rev.m_ucID);
                }             
                break;
            default:
                break;
        }
    }

    private void OnReceiveNewMail(Packet stPacket)
    {
        // The mail content is not read here. The mail panel's ReqFlag is set, and the city mail
        // dot is shown only when the city UI info exists.
        CSMsgNotifyNewMail rev = (CSMsgNotifyNewMail)PackUtil.Unpack(typeof(CSMsgNotifyNewMail), stPacket);

        Mgr.UI.GetPanel<UIEmailPanel>(FrameID.FRAME_SYSMAIL).ReqFlag = true;
        if (null != UI_CityMainLogic.Instance().m_UIinfo)
        {
            UI_CityMainLogic.Instance().m_UIinfo.m_Sprite_MailPoint.gameObject.SetActive(true);
        }

        JsonMgr.Init();
    }

    /// <summary>
    /// 判断副本是否有剧情
    /// </summary>
    public bool IsEctypeHaveStoryLine(int id)
    {
        // A stage has a story line when its first monster config entry (index 0 of m_MonsterCfg)
        // has a nonzero ScriptDelay. An unknown ectype ID, or a missing monster entry, yields
        // false.
        CData_EctypeCfg_Element pEctype = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(id);
        if (pEctype.GetError())
        {
            return false;
        }
        CData_EctypeMonster_Element pEctypeMonster = CData_EctypeMonster.GetInstance().GetValue_ByIndex(pEctype.m_MonsterCfg[0]);
        if (!pEctypeMonster.GetError() && pEctypeMonster.m_ScriptDelay != 0)
        {
            return true;
        }
        return false;
    }

    public void GoToCreatePlayer()
    {
        // The fight story line is paused and the world map pass ID set to 3 before StartGame runs
        // as a coroutine. This is the same ectype 3 that the NoPlayer case checks for a story
        // line.
        CLuaFightStoryLine.GetInstance().StoryLineWillPause = true;
        Mgr.Prop.WorldMap.SetPassID(3);
        StartCoroutine(StartGame());
    }

    private void ShowMsg2_ReceiveEvent(Packet stPacket)
    {
        CSMsgNotifyShowMsg rev = ((CSMsgNotifyShowMsg)PackUtil.Unpack(typeof(CSMsgNotifyShowMsg), stPacket));

        switch (rev.m_usResultID)
        {
            // NoPlayer resets the login state for a fresh account. If ectype 3 has a story line,
            // the start frame and the camera intro play and the handler returns, and the account
            // starts as a new one (StartGame plays the tutorial); otherwise the create-player
            // scene loads, and StartGame goes on to the main city.
            case (int)eShowMsgType.NoPlayer:
                UISceneLoading.Instance.bInitLoadingEnd = false;
                firstLogIn = 0;
                bStartSendHelloOK = false;
                UnitySystemConf.SystemData.m_curGameState = GameState.NotCreatePlayer;
                bCreateRole = true;
                if (IsEctypeHaveStoryLine(3))
                {
                    IsNewAccount = true;
                    Mgr.UI.Active(FrameID.FRAME_GAMESTART, null, true);
                    Mgr.UI.DeActive(FrameID.FRAME_LOGINSERVER);
                    Camera cr = StaticMethod.GetMain3DCamera();
                    if (null != cr)
                    {
                        GameObject camera = cr.gameObject;
                        // The camera is checked for its animation and for the Login_animation clip
                        // before the wrap mode is set, so a camera without the clip is skipped
                        // rather than indexed.
                        if (camera && camera.animation && camera.animation["Login_animation"])
                        {
                            camera.animation["Login_animation"].wrapMode = WrapMode.Once;
                            camera.animation.Play("Login_animation", PlayMode.StopAll);
                        }
                    }
                    return;
                }
                else
                {
                    UISceneLoading.Instance.StartLoadScene(UISceneLoading.Instance.CreatPlayerSceneName, true);
                }
                break;
        }

        // The message table ID is 11000 plus the result ID; for example, result 5 looks up entry
        // 11005.
        UInt32 unLangID = 11000u + rev.m_usResultID;

        // NoPlayer has already been handled above and shows no tip, so it leaves here even when
        // the create-player scene load was started.
        if ((int)eShowMsgType.NoPlayer == rev.m_usResultID)
            return;

        // The system tip is reset before a lookup, and a simple confirm tip opens only when the
        // table has an entry for that ID, with OnExitSystemTip as its callback.
        CSystemTip.Instance.ResetView();
        string buffer = string.Empty;
        CData_ShowMessage_Element msg = CData_ShowMessage.GetInstance().GetValue_ByID((int)unLangID);
        if (!msg.GetError())
        {
            buffer = msg.m_Message;
            SystemTipData stData = SystemTipData.ParseData(eSystemTipType.SimpleTxt_Confirm, buffer, OnExitSystemTip, null);
            Mgr.UI.Active(FrameID.FRAME_SYSTEMTIP, stData, true);
        }
    }

    public void SwitchSceneStart(SceneType type)
    {
        // Time scale is forced back to 1 when a scene switch starts, so a paused or sped-up time
        // scale from the previous scene does not carry into the next one.
        Time.timeScale = 1f;
    }

    public void SwitchSceneComplete(SceneType type)
    {
        // The mini chat is closed on every scene completion and reopened only for the main city
        // and the map.
        Mgr.UI.DeActive(FrameID.FRAME_CHATMININEW);
        switch (type)
        {
            case SceneType.CreatPlayer:
                Mgr.UI.GetPanel<LoginServer>(FrameID.FRAME_LOGINSERVER).Close();
                Mgr.UI.Active(FrameID.FRAME_CREATEPLAYER, null, true);
                break;

            case SceneType.mainCity:
                Mgr.UI.Active(FrameID.FRAME_CHATMININEW, null, true);
                UI_CityMainLogic.Instance().GuideStart();
                // The camera animation runs only when cameraAnima is set. The pop-out steps start
                // as a coroutine, so they continue after this method returns.
                if (cameraAnima != null)
                    cameraAnima.Active();
                StartCoroutine(PopOutStep());
                Mgr.UI.GetPanel<ChatAct>(FrameID.FRAME_CHATACT).RefreshChatIconShow();
                // In the main city, the map, the bar scene and battle, a nonzero unread
                // private-chat count opens the single-chat frame as soon as the scene is ready.
                if (SystemData.m_lPrivateChatInfo.m_unReadChatMsgNum != 0)
                {
                    Mgr.UI.Active(FrameID.FRAME_CHATSOLEACT, null, true);
                }

                break;
            case SceneType.map:
                Mgr.UI.Active(FrameID.FRAME_CHATMININEW, null, true);
                Mgr.UI.GetPanel<MapFrame>(FrameID.MAP_FRAME).GuideStart();
                Mgr.UI.GetPanel<ChatAct>(FrameID.FRAME_CHATACT).RefreshChatIconShow();
                if (SystemData.m_lPrivateChatInfo.m_unReadChatMsgNum != 0)
                {
                    Mgr.UI.Active(FrameID.FRAME_CHATSOLEACT, null, true);
                }
                break;

            case SceneType.BarScene:
                Mgr.UI.GetPanel<ChatAct>(FrameID.FRAME_CHATACT).RefreshChatIconShow();
                if (SystemData.m_lPrivateChatInfo.m_unReadChatMsgNum != 0)
                {
                    Mgr.UI.Active(FrameID.FRAME_CHATSOLEACT, null, true);
                }

                break;
            case SceneType.battle:
                if (SystemData.m_lPrivateChatInfo.m_unReadChatMsgNum != 0)
                {
                    Mgr.UI.Active(FrameID.FRAME_CHATSOLEACT, null, true);
                }
                break;
            default:
                break;

        }
    }

    public IEnumerator PopOutStep()
    {
        // Below level 15 the month-reward, grow-fund and 7-day flags are set to true before the
        // city pop-out sequence starts at step 0.
        if(UnitySystemConf.SystemData.m_ucLevel < 15)
        {
            UnitySystemConf.SystemData.m_bHasGetMonthReward = true;
            UnitySystemConf.SystemData.m_bHasBuyGrowFound = true;
            UnitySystemConf.SystemData.m_bPop7DayAct = true;
        }
        // Half a second passes before the first pop-out step, so the steps begin after the scene
        // switch has completed.
        yield return new WaitForSeconds(0.5f);
        Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN).PopOutStep(0);
    }

    private void RegistName_ReceiveEvent(Packet stPacket)
    {
        CSMsgResponseRegister rev = ((CSMsgResponseRegister)PackUtil.Unpack(typeof(CSMsgResponseRegister), stPacket));
        // The create-player panel's bMsgCD is cleared on every register reply, whatever the
        // result.
        Mgr.UI.GetPanel<CreatePlayer>(FrameID.FRAME_CREATEPLAYER).bMsgCD = false;
        switch (rev.m_usResultID)
        {
            // Result 0 closes the create-player panel. Results 1, 1000 to 1004 each show their own
            // message tip, result 2 opens the not-enough-money confirm, and any other code does
            // nothing.
            case 0:
                CreatePlayer.GetInstance().DeActive();
                break;
            case 1:
                MessageTip.Instance().Creat(Enum_MessageTipType.NameLengthWrong);
                break;
            case 2:
                Mgr.UI.Active(FrameID.FRFRAME_MESSAGECONFIRM, Enum_RechargeRemind.NotEnougMoney);
                break;
            case 1000:
                MessageTip.Instance().Creat(Enum_MessageTipType.NameExist);
                break;
            case 1001:
                MessageTip.Instance().Creat(Enum_MessageTipType.NameInvalid);
                break;
            case 1002:
                MessageTip.Instance().Creat(Enum_MessageTipType.SystemError);
                break;
            case 1003:
                MessageTip.Instance().Creat(Enum_MessageTipType.OutOfTime);
                break;
            case 1004:
                MessageTip.Instance().Creat(Enum_MessageTipType.NameLengthNotEnough);
                break;
            default:
                break;
        }
    }

    private void BuyPVPCount(Packet stPacket)
    {
        S2CMsgBuyPVPCount rev = ((S2CMsgBuyPVPCount)PackUtil.Unpack(typeof(S2CMsgBuyPVPCount), stPacket));
        // A successful PVP purchase adds one to the day's buy count and sets the PVP count back to
        // 0. The rank panel then redraws its challenge count and clear time and closes its price
        // box.
        SystemGlobal.m_activity.m_ucBuyPvpCount++;
        SystemData.m_ucPVPCount = 0;

        Mgr.UI.GetPanel<CPVPRankAct>(FrameID.FRAME_PVPRANKACT).freshChallengeNumUI();
        Mgr.UI.GetPanel<CPVPRankAct>(FrameID.FRAME_PVPRANKACT).freshClearTimeUI();
        Mgr.UI.GetPanel<CPVPRankAct>(FrameID.FRAME_PVPRANKACT).OnBtnClosePrice(null);

    }

    private bool initLuaGameMain()
    {
        // The Lua host is added as a component on this object and stored in the static s_Lua that
        // getLuaGameMain returns. Both callbacks are wired here, so load progress and readiness
        // reach this class.
        s_Lua = gameObject.AddComponent<LuaGameMain>();
        s_Lua.m_luaResLoadProcessCallback = luaResLoadProcessCallback;
        s_Lua.m_luaReadyCallback = luaReadyCallback;

        return true;
    }
    private void luaReadyCallback()
    {
        // Once Lua is ready, the generated bindings are registered on the raw Lua state taken from
        // the host's manager.
        IntPtr L = s_Lua.m_uluaMgr.lua.L;
        LuaBinder.Bind(L);
    }
    /// <summary>
    /// Each load step is forwarded to the preload UI as a type and a name.
    /// </summary>
    private void luaResLoadProcessCallback(string strType, string strLoad)
    {
        UIPreLoading.Instance.LoadProcessInfo(strType, strLoad);
    }

    public static LuaGameMain getLuaGameMain()
    {
        return s_Lua;
    }

    public void Enter_WorldMap(Packet stPacket)
    {
        CCSMsgResponseWorld ItemWrap = (CCSMsgResponseWorld)PackUtil.Unpack(typeof(CCSMsgResponseWorld), stPacket);
        // The world data is always stored first. What follows depends on where the map was entered
        // from: main city and map both enter the battle map, task opens the pass view only if the
        // task frame is active, and item opens the ectype view for the item-from panel's pass ID.
        // Any other source only stores the data.
        Mgr.Prop.WorldMap.SetWorldMapWrap(ItemWrap);

        MapSource mapSource = Mgr.Prop.WorldMap.BeEnterMap;
        if (mapSource == MapSource.mainCity)
        {
            StaticMethod.BattleMapEnter();
        }
        else if (mapSource == MapSource.map)
        {
            StaticMethod.BattleMapEnter();
        }
        else if (mapSource == MapSource.task)
        {
            TaskFrame passFrame = (TaskFrame)Mgr.UI.GetFrame(FrameID.TASK_FRAME);
            if (passFrame.Actived)
            {
                passFrame.OpenEctypePassView();
            }
        }
        else if (mapSource == MapSource.item)
        {
            UIItemFrom uiItemFrom = Mgr.UI.GetPanel<UIItemFrom>(FrameID.FRAME_ITEMFROM);
            StaticMethod.OpenEctypeView(uiItemFrom.m_PassID);
        }
    }

    private void WorldRand(Packet stPacket)
    {
        // The chapter used for placement is the current ordinary map ID. If the first ectype of a
        // later map has not been cleared (index 0), the previous chapter is used instead; for
        // example, map 3 with index 0 uses chapter 2, while map 1 always stays 1.
        int mapChapterID = SystemData.m_ucNowOrdinaryMapID;
        if (mapChapterID != 1)
            if (SystemData.m_ucNowOrdinaryEctypeIndex == 0)
                mapChapterID = SystemData.m_ucNowOrdinaryMapID - 1;


        MapFrame mapFrame = Mgr.UI.GetPanel<MapFrame>(FrameID.MAP_FRAME);
        CSMsgResponseWorldRand rev = (CSMsgResponseWorldRand)PackUtil.Unpack(typeof(CSMsgResponseWorldRand), stPacket);

        // The reply is skipped when the stored positions already match it. Index 0 of the
        // blood-party value is compared with the blood-party ID, and indices 0 and 3 of the box
        // value with the first two box IDs, which are the 1st and 4th fields of the
        // id/ectype/chapter/ string written below.
        int[] sArray = mapFrame.GetRandPos(JsonHashIDs.BloodPartyPos);
        if (sArray != null)
        {
            if (sArray[0] == rev.m_uiBloodParty)
            {
                sArray = mapFrame.GetRandPos(JsonHashIDs.WorldBoxPos);
                if (sArray != null)
                    if (sArray[0] == rev.m_uiBoxID[0] && sArray[3] == rev.m_uiBoxID[1])
                        return;
            }
        }

        // The reply is stored in SystemData first, and candidates are collected from the world
        // config: only standard-type points in the chosen chapter, keyed by their config key.
        SystemData.m_WorldRand = rev;
        List<int> arrayEctypeList = new List<int>();
        Dictionary<int, CData_EctypeWorldCfg_Element> dictPoints = CData_EctypeWorldCfg.GetInstance().GetAll();
        foreach (KeyValuePair<int, CData_EctypeWorldCfg_Element> point in dictPoints)
        {
            if (point.Value.m_EctypeAbility == (int)WorldUnitType.WorldUnitType_Standard &&
                    point.Value.m_ChapterID == mapChapterID)
                arrayEctypeList.Add(point.Key);
        }

        // Random.Range with ints excludes the upper bound, so the pick is a valid index into a
        // non-empty candidate list. The blood-party entry is saved as "id/pointKey/chapter/" under
        // BloodPartyPos plus the player's uID.
        int nIndexBlood = UnityEngine.Random.Range(0, arrayEctypeList.Count);
        String strDefaultPointKeyBlood = SystemData.m_WorldRand.m_uiBloodParty +
                                        "/" +
                                        arrayEctypeList[nIndexBlood] + "/" + mapChapterID + "/";
        String strKeyBlood = JsonHashIDs.BloodPartyPos + SystemData.uID;
        PlayerPrefs.SetString(strKeyBlood, strDefaultPointKeyBlood);

        String strDefaultPointKeyBoxs = "";
        int index;
        int nIndex;
        int nChapter;
        // Each box takes the candidate after the previous one, wrapping with modulo. With 5
        // candidates and the blood party at index 3, boxes land on indices 4, 0, 1 and so on, so
        // the first boxes differ from the blood-party point whenever there are enough candidates.
        foreach (uint boxID in SystemData.m_WorldRand.m_uiBoxID)
        {
            index = (int)boxID;
            nIndex = ++nIndexBlood;
            nIndex = nIndex % arrayEctypeList.Count;
            nChapter = mapChapterID;
            strDefaultPointKeyBoxs = strDefaultPointKeyBoxs + index + "/" +
                                     arrayEctypeList[nIndex]
                                    + "/" + nChapter + "/";
        }

        strKeyBlood = JsonHashIDs.WorldBoxPos + SystemData.uID;
        // All boxes are joined into one string saved under WorldBoxPos plus uID; the map frame
        // redraws its random points only if it is active.
        PlayerPrefs.SetString(strKeyBlood, strDefaultPointKeyBoxs);

        if (mapFrame.Actived)
            mapFrame.UpgradeRandomInfo();

    }

    private void Battle_Begin(Packet stPacket)
    {
        BattleBeginWrap battleBegin = (BattleBeginWrap)PackUtil.Unpack(typeof(BattleBeginWrap), stPacket);
        Mgr.RPC.Client.BattleBegin(battleBegin);

    }

    private void Battle_Over(Packet stPacket)
    {
        // The PVP entry state is cleared before the battle-over wrapper is unpacked and passed to
        // the RPC client.
        CPVPEnter.Instance().Clear();
        BattleOverWrap battleOver = (BattleOverWrap)PackUtil.Unpack(typeof(BattleOverWrap), stPacket);
        Mgr.RPC.Client.BattleOver(battleOver);
    }

    private void StarAwardAddOrUpdate(Packet stPacket)
    {
        // C# evaluates arguments left to right, so the byte is read from the packet before the
        // uint, matching the order the fields arrive in; the achieve and task handlers below read
        // their fields the same way.
        Mgr.RPC.Client.StarAwardAddOrUpdate(stPacket.GetByte(), stPacket.GetUInt());
    }

    private void AchieveAwardAddOrUpdate(Packet stPacket)
    {
        Mgr.RPC.Client.AchieveAwardAddOrUpdate(stPacket.GetByte(), stPacket.GetByte());
    }

    private void ComleteTaskAddOrUpdate(Packet stPacket)
    {
        Mgr.RPC.Client.ComleteTaskAddOrUpdate(stPacket.GetByte(), stPacket.GetInt());
    }

    private void AcceptTaskAddOrUpdate(Packet stPacket)
    {
        AcceptTaskWrap taskWrap = (AcceptTaskWrap)PackUtil.Unpack(typeof(AcceptTaskWrap), stPacket);
        Mgr.RPC.Client.AcceptTaskAddOrUpdate(taskWrap);
    }

    private void OpenDrapItemAddOrUpdate(Packet stPacket)
    {
        OpenDropItemWrap itemWrap = (OpenDropItemWrap)PackUtil.Unpack(typeof(OpenDropItemWrap), stPacket);
        Mgr.RPC.Client.OpenDrapItemAddOrUpdate(itemWrap);
    }

    private void ActivityAddOrUpdate(Packet stPacket)
    {
        ActivityWrap activityWrap = (ActivityWrap)PackUtil.Unpack(typeof(ActivityWrap), stPacket);
        Mgr.RPC.Client.ActivityAddOrUpdate(activityWrap);
    }

    private void UnlockBossTowerUpdate(Packet stPacket)
    {
        UnlockBossTowerWrap unlockBossTowerWrap = (UnlockBossTowerWrap)PackUtil.Unpack(typeof(UnlockBossTowerWrap), stPacket);
        Mgr.RPC.Client.UnlockBossTowerUpdate(unlockBossTowerWrap);
    }

    private void ReceiveBossTowerAwardUpdate(Packet stPacket)
    {
        BossTowerAwardWrap awardWrap = (BossTowerAwardWrap)PackUtil.Unpack(typeof(BossTowerAwardWrap), stPacket);
        Mgr.RPC.Client.ReceiveBossTowerAwardUpdate(awardWrap);
    }

    private void ResetBossTowerUpdate(Packet stPacket)
    {
        ResetBossTowerWrap resetWrap = (ResetBossTowerWrap)PackUtil.Unpack(typeof(ResetBossTowerWrap), stPacket);
        Mgr.RPC.Client.ResetBossTowerUpdate(resetWrap);
    }

    private void RetSweep(Packet stPacket)
    {
        SweepWrap retWrap = (SweepWrap)PackUtil.Unpack(typeof(SweepWrap), stPacket);
        // An elite stage's runs use its tries of the day, as a won fight does (BetterMain.BattleWinChangeData).
        int passID = retWrap.m_uiPassID;
        // The enter count grows by the sweep count held on the world map, not by one; for example,
        // 2 earlier entries and a sweep of 3 give 5. The pass frame is refreshed before the
        // wrapper goes to the RPC client.
        Mgr.Prop.WorldMap.SetEctypeEnterCount(passID, Mgr.Prop.WorldMap.GetEctypeEnterCount(passID) + Mgr.Prop.WorldMap.SweepCount);
        EctypePassFrame ectypePassFrame = Mgr.UI.GetPanel<EctypePassFrame>(FrameID.ECTYPEPASS_FRAME);
        if (ectypePassFrame.Actived)
            ectypePassFrame.AddOrUpdateInfo(passID);
        Mgr.RPC.Client.RetSweep(retWrap);
    }

    private void RetBuEctypeCount(Packet stPacket)
    {
        // The buy reply carries no pass ID, so the current world-map PassID is used. Its buy count
        // goes up by one and its enter count resets to 0.
        int passID = Mgr.Prop.WorldMap.PassID;
        int nBuyCnt = Mgr.Prop.WorldMap.GetEliteBuyCount(passID);
        Mgr.Prop.WorldMap.SetEctypeBuyCount(passID, nBuyCnt + 1);
        Mgr.Prop.WorldMap.SetEctypeEnterCount(passID, 0);

        // 购买成功以后如果界面打开就更新界面
        EctypePassFrame ectypePassFrame = Mgr.UI.GetPanel<EctypePassFrame>(FrameID.ECTYPEPASS_FRAME);
        if (ectypePassFrame.Actived)
            ectypePassFrame.AddOrUpdateInfo(passID);
        // 如果是由于次数不够而出现恢复次数窗口，那么次数购买成功以后应该将次数够回购窗口给关掉
        MessageConfirm confirm = Mgr.UI.GetPanel<MessageConfirm>(FrameID.FRFRAME_MESSAGECONFIRM);
        if (confirm.Actived)
            Mgr.UI.DeActive(FrameID.FRFRAME_MESSAGECONFIRM);

    }

    private void RetNomanLandInfo(Packet stPacket)
    {
        S2CMsgResNomanlandInfo rev = (S2CMsgResNomanlandInfo)PackUtil.Unpack(typeof(S2CMsgResNomanlandInfo), stPacket);



        //界面刷新
        if (Mgr.UI.GetPanel<CNoManLand>(FrameID.FRAME_ECTYPENOMANLAND).actived)
        {
            Mgr.UI.GetPanel<CNoManLand>(FrameID.FRAME_ECTYPENOMANLAND).ShowUI();
        }
    }

    private void RetNomanLandRefresh(Packet stPacket)
    {
        // Each refresh reply adds one to the stored refresh count before the no-man's-land panel
        // is redrawn.
        S2CMsgResNomanlandRefresh rev = (S2CMsgResNomanlandRefresh)PackUtil.Unpack(typeof(S2CMsgResNomanlandRefresh), stPacket);
        //已经随机过一次，需要金币洗牌
        SystemData.m_uiNoManLandRefreshTimes++;

        //界面刷新
        if (Mgr.UI.GetPanel<CNoManLand>(FrameID.FRAME_ECTYPENOMANLAND).actived)
        {
            Mgr.UI.GetPanel<CNoManLand>(FrameID.FRAME_ECTYPENOMANLAND).ShowUI();
        }
    }
    private void RetNomanLandRankBase(Packet stPacket)
    {
        CC2SMsgResMomanlandRankBase rev = (CC2SMsgResMomanlandRankBase)PackUtil.Unpack(typeof(CC2SMsgResMomanlandRankBase), stPacket);
        // The base rank list is stored on the panel even when it is closed, so the panel has the
        // data when it is opened later; it is only rebuilt now if active.
        Mgr.UI.GetPanel<CNoManLand>(FrameID.FRAME_ECTYPENOMANLAND).m_NomanlandScoreBaseInfos = rev.m_Infos;
        //刷新页面
        if (Mgr.UI.GetPanel<CNoManLand>(FrameID.FRAME_ECTYPENOMANLAND).actived)
        {
            Mgr.UI.GetPanel<CNoManLand>(FrameID.FRAME_ECTYPENOMANLAND).CreateNomanlandRankInfo();
        }
    }

    private void RetNomanLandRankDetail(Packet stPacket)
    {
        CC2SMsgResMomanlandRankDetail rev = (CC2SMsgResMomanlandRankDetail)PackUtil.Unpack(typeof(CC2SMsgResMomanlandRankDetail), stPacket);
        // The top rank list is stored on the no-man's-land panel, but it is the rank-reward panel
        // that is redrawn, and only when that panel is active.
        Mgr.UI.GetPanel<CNoManLand>(FrameID.FRAME_ECTYPENOMANLAND).m_NomanlandScoreTopInfos = rev.m_Infos;
        if (Mgr.UI.GetPanel<CNoManLandRankReward>(FrameID.FRAME_ECTYPENOMANLANDRANKREWARD).actived)
        {
            Mgr.UI.GetPanel<CNoManLandRankReward>(FrameID.FRAME_ECTYPENOMANLANDRANKREWARD).CreateUnionPersonRank();
        }
    }

    private void RetNomanLandBuyTimes(Packet stPacket)
    {
        // The purchase counter goes up as soon as the reply arrives, before unpacking, and the
        // panel then redraws its count and closes its price box if active.
        UnitySystemConf.SystemData.m_ucNoManLandBuyTime++;
        //记录一下购买次数
        S2CMsgResNomanlandBuyTimes rev = (S2CMsgResNomanlandBuyTimes)PackUtil.Unpack(typeof(S2CMsgResNomanlandBuyTimes), stPacket);
        if (Mgr.UI.GetPanel<CNoManLand>(FrameID.FRAME_ECTYPENOMANLAND).actived)
        {
            Mgr.UI.GetPanel<CNoManLand>(FrameID.FRAME_ECTYPENOMANLAND).RefNumUI();
            Mgr.UI.GetPanel<CNoManLand>(FrameID.FRAME_ECTYPENOMANLAND).OnBtnClosePrice(null);
        }
    }
    private void RetBuyFatigue(Packet stPacket)
    {
        // Only when the buy-confirm panel's fatigue flag is set does this reply raise the day's
        // fatigue buy count and refresh the confirm panel.
        if (BuyConfirm.Instance().mUI_BuyFatigueBrush)
        {
            SystemGlobal.m_activity.m_ucBuyFatigueCount++;
            Mgr.UI.GetPanel<BuyConfirm>(FrameID.FRFRAME_BUYCONFIRM).RefBuyFatigueCount();

            TaskFrame RoleProFrame = Mgr.UI.GetFrame(FrameID.TASK_FRAME) as TaskFrame;
            if (RoleProFrame != null)
            {
                // Task 11's progress in the task frame is set to the new fatigue buy count, with
                // false as the third argument.
                RoleProFrame.RefreshTask(new int[] { 11 }, new int[] { SystemGlobal.m_activity.m_ucBuyFatigueCount }, false);
            }
        }
    }

    private void ReceiveBarInfo(Packet stPacket)
    {
        S2CMsgResLuckDrawInfo rev = (S2CMsgResLuckDrawInfo)PackUtil.Unpack(typeof(S2CMsgResLuckDrawInfo), stPacket);
        UI_HeroLuckDraw.GetInstance().S2CBarInfo(rev);
    }

    private void ReceiveLuckDraw(Packet stPacket)
    {
        S2CMsgResLuckDraw rev = (S2CMsgResLuckDraw)PackUtil.Unpack(typeof(S2CMsgResLuckDraw), stPacket);
        // The draw result is reduced to a single success flag, true only for LD_Res_OK, and passed
        // on with false as the second argument.
        UI_HeroLuckDraw.GetInstance().S2CluckDraw(rev.m_ucResult == (byte)eRetLuckDrawResult.LD_Res_OK, false);

    }

    private void ReceiveHelloRet(Packet stPacket)
    {
        CSMsgResponseHello rev = (CSMsgResponseHello)PackUtil.Unpack(typeof(CSMsgResponseHello), stPacket);
        // The hello reply is unpacked, but neither the success nor the error case changes any
        // state.
        switch ((CSMsgResponseHello.RetType)rev.m_usResultID)
        {
            case CSMsgResponseHello.RetType.eCR_Success:

                break;
            case CSMsgResponseHello.RetType.eCR_Error:

                break;
            default: break;
        }

    }

    private void ReceiveNotifySign(Packet stPacket)
    {
        CSMsgNotifySign rev = (CSMsgNotifySign)PackUtil.Unpack(typeof(CSMsgNotifySign), stPacket);

        // The sign, timeout and valid time are kept on the shared Instance, where a later verify
        // step can use them.
        Instance.m_szSign = rev.m_szSign;
        Instance.m_uiTimeOut = rev.m_uiTimeOut;
        Instance.m_uiValidTime = rev.m_uiValidTime;
    }

    private void ReceiveVerifySign(Packet stPacket)
    {
        // The sign cooldown is cleared and the login flag set before the result is read, so both
        // hold whether the result is success or error.
        GameBaseAll.IsSignCD = false;
        SystemData.isLogin = true;
        CSMsgResponseVerifySign rev = (CSMsgResponseVerifySign)PackUtil.Unpack(typeof(CSMsgResponseVerifySign), stPacket);
        switch ((CSMsgResponseVerifySign.RetType)rev.m_usResultID)
        {
            case CSMsgResponseVerifySign.RetType.eCR_Success:
                CReconnection recon = Mgr.UI.GetPanel<CReconnection>(FrameID.FRAME_RECONNECTION);
                recon.ReconnectionOK();
                int msgId = Mgr.UI.GetPanel<CMsgCDWindow>(FrameID.FRAME_MSGCDWINDOW).nSendMsgID;
                Packet msgPacket = Mgr.UI.GetPanel<CMsgCDWindow>(FrameID.FRAME_MSGCDWINDOW).stSendMsgData;
                // A message cached by the cooldown window is resent only when its ID is nonzero,
                // its packet exists and the current scene is battle; account info is requested in
                // every success case.
                if (msgId != 0 && msgPacket != null && UISceneLoading.Instance.m_SceneType == SceneType.battle)
                {
                    SendData((MessageKind)msgId, msgPacket);
                }

                requstAccountInfo();
                break;
            case CSMsgResponseVerifySign.RetType.eCR_Error:
                // On error the stored sign is emptied and the dialog ID set to -1 before returning
                // to the login scene.
                Instance.m_szSign = string.Empty;
                SystemData.shDialogID = -1;
                GotoLoginScene();
                break;
            default: break;
        }
        
    }

    private void OpenPet(Packet stPacket)
    {
        Debug.Log("圣徒激活成功");
        UISummon summonPanel = Mgr.UI.GetPanel<UISummon>(FrameID.FRAME_SUMMON);
        // The pet ID comes from the summon panel's current selection, not from the packet, so that
        // selection must still hold the pet that was requested.
        int petID = summonPanel.m_CurSummonInfo.m_PetID;
        // A new pet is added at level 1 only if it is not already in the summon list, so a
        // repeated reply neither duplicates nor resets an existing entry.
        if (!LeadSummon.Instance().m_SummonInfo.ContainsKey(petID))
        {
            CCSMsgResponsePetInfo.PetInfo petInfo = new CCSMsgResponsePetInfo.PetInfo
            {
                m_ucPetID = (byte)petID,
                m_ucPetLevel = 1
            };
            LeadSummon.Instance().m_SummonInfo.Add(petID, petInfo);
        }

        if (summonPanel.Actived)
            summonPanel.CallSummonSucceed();

        // When no pet is set as current (ID 0), the new pet is requested as the active summon;
        // then the city's summon red dot is redrawn if the city panel is active.
        if (StaticMethod.GetCurPetID() == 0)
        {
            LeadSummon.Instance().SendChangeSummon(petID);
        }

        UI_CityMainLogic city = Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN);
        if (city.Actived)
            city.RefreshRedSummon();
    }
}

/*
 * Drives the client from the login-server screen into play and handles the scene hooks around it.
 * ChangeScenes starts the StartGame coroutine, which picks the main city or a tutorial battle,
 * loads shared resources once and, on a first login, sends a batch of server requests.
 * OnLevelWasLoaded calls Inst, which caches the battle prefab in scenes whose name contains "5_".
 * FightStart later instantiates that prefab, so Inst must run first. SetMsgIDLockMap and
 * IsCanUnLock pair sent message ids with the reply ids that may close the message wait window.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class GameAllEx : UnitySystemConf.GameBaseAll
{
    /// <summary>
    /// Coroutine that polls once per frame with yield return null. If the account is not new, it
    /// loads the main city. If the account is new and firstLogIn is 0, it starts a tutorial battle
    /// chosen by m_passID. A new account with any other firstLogIn value skips both branches and
    /// goes straight to resource loading.
    /// </summary>
    public IEnumerator StartGame()
    {
        // The login server panel is closed before any loading starts.
        Mgr.UI.GetPanel<LoginServer>(FrameID.FRAME_LOGINSERVER).Close();
        bool tutorial = this.IsNewAccount;

        if (tutorial == false) //非新手，进入的是主场景（进入主界面的场景）
        {
            // The scene load does not start until the server has delivered at least one hero
            // property entry.
            while (Data_HeroProperty.GetData().m_Data.Count == 0)
            {
                yield return null;
            }
            UISceneLoading.Instance.StartLoadScene(UISceneLoading.Instance.MainCitySceneName, false);
            UISceneLoading.Instance.StartProgress(500);

        }
        else if (firstLogIn == 0)
        {
            // The battle type is set to tutorial before the selection frame begins the battle.
            SystemGlobal.s_BattleType = BattleType.BaType_TUTORIAL;
            SelHeroFrame frame = Mgr.UI.GetPanel<SelHeroFrame>(FrameID.SELHERO_FRAME);
            if (frame != null)
            {
                if (Mgr.Prop.WorldMap.m_passID == 1)
                {
                    // The main hero id, cast to byte, goes into the last slot of three tutorial
                    // lineups, but only s_Tutor2Heros is handed to the frame here.
                    SystemGlobal.s_Tutor1Heros[SystemGlobal.s_Tutor1Heros.Length - 1] = (byte)Data_HeroProperty.MainHeroID;
                    SystemGlobal.s_Tutor2Heros[SystemGlobal.s_Tutor2Heros.Length - 1] = (byte)Data_HeroProperty.MainHeroID;
                    SystemGlobal.s_Tutor4Heros[SystemGlobal.s_Tutor4Heros.Length - 1] = (byte)Data_HeroProperty.MainHeroID;
                    frame.directSetSelHeros(SystemGlobal.s_Tutor2Heros);
                    // Waits 0.2 s after the lineup is set and before OnBattleBegin is called.
                    yield return new WaitForSeconds(0.2f);
                    frame.OnBattleBegin(false);

                    UISceneLoading.Instance.StartProgress(300);

                    // Only the pass-1 branch clears IsNewAccount; the pass-3 branch leaves it set.
                    this.IsNewAccount = false;
                }
                else if (Mgr.Prop.WorldMap.m_passID == 3)
                {
                    frame.directSetSelHeros(SystemGlobal.s_Tutor3Heros);
                    yield return new WaitForSeconds(0.2f);
                    frame.OnBattleBegin(false);
                    UISceneLoading.Instance.StartProgress(300);
                }
                else
                {
                    // Any pass id other than 1 or 3 falls back to loading the main city scene.
                    UISceneLoading.Instance.StartLoadScene(UISceneLoading.Instance.MainCitySceneName, false);
                    UISceneLoading.Instance.StartProgress(400);
                }
            }
        }


        // bLoadedAsset makes this block run once per session; later runs of StartGame only mark
        // the initial loading as ended.
        if (bLoadedAsset == false)
        {
            while (UISceneLoading.Instance.bPreLoadCommonRes == false)
            {
                yield return null;
            }
            // Main-hero resources are refreshed only after the common preload has finished, and
            // the coroutine then waits until the reload reports ready.
            Game.ResourceManager.Instance.UpdateMainHero();
            UISceneLoading.Instance.StartProgress(0);
            while (Game.ResourceManager.Instance.ChangemapReloadResourceReady() == false)
            {
                yield return null;
            }
            yield return null;
            // bInitLoadingEnd is set after one extra frame, and the main city UI is created only
            // once bInternational is true.
            UISceneLoading.Instance.bInitLoadingEnd = true;
            while (UIPrefabPool.Instance().bInternational == false) { yield return null; }
            CreatMainCityUI(null);
            bLoadedAsset = true;
            yield return null;
            // The four atlas prefabs are released before GC.Collect, so that UnloadUnusedAssets
            // can free them.
            UIPrefabPool.Instance().UnLoadUIPrefab(Enum_PrefabName.UI_PreAtlas);
            UIPrefabPool.Instance().UnLoadUIPrefab(Enum_PrefabName.UI_CommonAtlas);
            UIPrefabPool.Instance().UnLoadUIPrefab(Enum_PrefabName.UI_CommonAtlas2);
            UIPrefabPool.Instance().UnLoadUIPrefab(Enum_PrefabName.UI_CommonAtlas3);
            System.GC.Collect();
            Resources.UnloadUnusedAssets();

        }
        else
        {
            UISceneLoading.Instance.bInitLoadingEnd = true;
        }

        // This second wait matters for the tutorial path, which never waited for hero data above.
        while (Data_HeroProperty.GetData().m_Data.Count == 0)
        {
            yield return null;
        }

        // The one-time request batch runs when firstLogIn is 1. Resetting firstLogIn to 0 makes
        // later runs of StartGame skip it.
        if (firstLogIn == 1)
        {
            this.IsNewAccount = false;
            firstLogIn = 0;
            // Each request below is sent without waiting for a reply.
            Mgr.RPC.Remote.activity();

            SendGetPvpInfoMsg();
            SendGetGroupBattleInfoMsg();
            Mgr.UI.GetPanel<CFestivalActivity>(FrameID.FRAME_FESTIVALACTIVITY).SendGetHolidayInfo();
            Mgr.UI.GetPanel<UnionShop>(FrameID.FRAME_UNIONSHOP).ReqForUnionMoney();

            SendBarInfoMsg();
            SendRequestHunterInfo();
            SendUnionInfoMsg();
            SendGetEquipMoney();
            SendGetWorldRand();
            SendGetsGetChargeListMsg();
            SendOpenFunctionInfo();

            // 无主之地的气泡消除请求
            Mgr.UI.GetPanel<CNoManLand>(FrameID.FRAME_ECTYPENOMANLAND).SendGetNomanlandInfoMsg();
            SendGetRankMatchNum();

            SendGetShareFlag();
            CFriendSystem.Instance.Init();

            CPVPEnter.Instance().SendGetPVPMsg(1, 0);

            //漩涡获取副本挑战信息
            Mgr.UI.GetPanel<CVortex>(FrameID.FRAME_VORTEX).SendMsgGetPassData();
            //获取公会商店数据
            Mgr.UI.GetPanel<CBusExchangeShop>(FrameID.FRAME_BUSEXCHANGESHOP).SendGetActShopInfo(0);
            TerritoryData.GetInstance().ReqAndNotOpenTerritory();
            CreatePlayerChat.GetInstance().InitShow();
            CreatePlayerChat.GetInstance().ReadForbittenAccountFromClient();
        }
        if (uiYuLiaoState == 1)
        {
        }
    	
    }
    /// <summary>
    /// Each Send method follows one pattern: build the request, wrap it in an object array and pass
    /// it to AppInvoker.CallServer with its message id.
    /// </summary>
    public void SendRequestHunterInfo()
    {
        CSMsgRequestHunterInfo msg = new CSMsgRequestHunterInfo();
        object[] param = new object[] { msg };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_HUNTER_INFO, param);
    }

    private void SendBarInfoMsg()
    {
        CSMsgReqDrawInfo msg = new CSMsgReqDrawInfo();
        object[] param = new object[] { msg };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_DRAWINFO, param);
    }

    private void SendUnionBossInSkillfo()
    {
        CSMsgReqGroupSkillInfo msg = new CSMsgReqGroupSkillInfo();
        object[] param = new object[] { msg };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_GROUP_SKILL_INFO, param);
    }

    private void SendOpenFunctionInfo()
    {
        CSMsgReqOpenFunctionInfo msg = new CSMsgReqOpenFunctionInfo();
        object[] param = new object[] { msg };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_OPEN_FUNCTION_INFO, param);
    }

    public void SendLuckDrawHotInfo()
    {
        CSMsgReqLuckDrawHotInfo msg = new CSMsgReqLuckDrawHotInfo();
        object[] param = new object[] { msg };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_LUCK_DRAW_HOT_INFO, param);
    }

    /// <summary>
    /// 获取装备相关工资
    /// </summary>
    public void SendGetEquipMoney()
    {
        CSMsgReqEquipMoneys msg = new CSMsgReqEquipMoneys();
        object[] param = new object[] { msg };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_EQUIP_MONEYS, param);
    }

    public void SendGetsGetChargeListMsg()
    {
        CSMsgRequestGetChargeList msg = new CSMsgRequestGetChargeList();
        object[] param = new object[] { msg };
        // Passes a numeric id directly instead of a MessageKind value.
        AppInvoker.CallServer(1011, param);

    }

    public void SendGetShareFlag()
    {
        // Sends a share request with type 3.
        SendShareMsg(3);
    }
    /// <summary>
    /// Builds share text from the message template for nID. nV1 is used both as a hero id and for
    /// the quality key: nV1 = 35 looks up "HeroQuality3", since 35 / 10 = 3. If a lookup fails, its
    /// piece stays empty. An nID outside the cases leaves the template unformatted. The text is
    /// shared only on builds where g_useAndroidAndIos is true.
    /// </summary>
    public void GetShareText(int nID, int nV1 = 0, int nV2 = 0)
    {
        string str = string.Empty;
        CData_ShowMessage_Element mes = CData_ShowMessage.GetInstance().GetValue_ByID(nID);
        if (!mes.GetError())
            str = mes.m_Message;
        string strQuality = string.Empty;
        CData_AttributeName_Element element = DataHelper.GetValue_ByIndex_AttributeName("HeroQuality" + nV1 / 10);
        if (!element.GetError()) strQuality = element.m_Name;

        string strHeroName = string.Empty;
        CData_Hero_Element heroElement = CData_Hero.GetInstance().GetValue_ByID(nV1);
        if (!heroElement.GetError())
            strHeroName = heroElement.m_Name;
        switch (nID)
        {
            case 30002:
                str = string.Format(str, nV1);
                break;
            case 30003:
                str = string.Format(str, strHeroName, strQuality);
                break;
            case 30004:
                str = string.Format(str, strHeroName, nV2);
                break;
            case 30005:
                str = string.Format(str, strHeroName);
                break;
            case 30006:
                str = string.Format(str, nV1);
                break;
            case 30007:
                // The reward index comes from the player's current PVP points with pack type 4. If
                // the reward lookup fails, the raw template is kept.
                int nCurRewardIndex = Mgr.UI.GetPanel<CIntroduction>(FrameID.FRAME_INTRODUCTION).GetCurRankRewardIndex(0, 4, (int)UnitySystemConf.SystemData.m_PVPInfo.uiPvpPoint);
                CData_PvpRankReward_Element element1 = CData_PvpRankReward.GetInstance().GetValue_ByPackTypeAndPackId(4, nCurRewardIndex);
                if (!element1.GetError())
                    str = string.Format(str, element1.m_ShowName);
                break;
        }
        if (SdkConector.g_useAndroidAndIos)
            SdkConector.SdkShareToSNS(str);
    }
    public void SendShareMsg(byte ucType)
    {
        ILog.Warn("-------------------Unity SendShareMsg");
        CSMsgRequestShare msg = new CSMsgRequestShare();
        msg.m_ucType = ucType;
        object[] param = new object[] { msg };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_SHARE, param);
    }

    public void SendGetWorldRand()
    {
        // These requests carry no message object, only an empty argument array.
        object[] param = new object[] { };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_WORLD_RAND, param);
    }

    public void SendGetRankMatchNum()
    {
        object[] param = new object[] { };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_GET_RANK_MATCH_NUM, param);
    }

    //发送军团信息
    public void SendUnionInfoMsg()
    {
        // If the army-group function is not open yet, only CheckLocalNotifications runs and no
        // request is sent.
        if (!FunctionOpenLvl.CheckIsOpen(FunctionOpenLvl.PanelName.PN_ArmyGroup, false))
        {
            CheckLocalNotifications();
            return;
        }
        CSMsgRequestGetGroupInfo msg = new CSMsgRequestGetGroupInfo();

        msg.ucType = 0;//0:拉取自己所属的的军团信息，1：拉取军团列表

        msg.ucPage = 0;//0:当前首页，1：前一页， 2：后一页

        object[] param = new object[] { msg };

        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_GET_GROUP_INFO, param);
    }

    public void SendUnionFinalFlag()
    {
        CSMsgReqFinalOpenFlag msg = new CSMsgReqFinalOpenFlag();

        object[] param = new object[] { msg };

        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_FINAL_OPEN_FLAG, param);
    }

    public void OnCommAtlasLoad(GameObject obj)
    {
        Mgr.UI.OnCommonAtlasLoadComplete(obj);
    }

    //UI逻辑生成
    private void CreatMainCityUI(GameObject go)
    {
        // mainCity makes this idempotent: only the first call creates the logic object and its
        // UIMainCity component.
        if (mainCity != null)
        {
            return;
        }
        GameObject go1 = NGUITools.AddChild(Mgr.UI.Root.gameObject, new GameObject());
        go1.name = "HeroMainUILogic";
        go1.tag = "MainCityLogic";
        mainCity = go1.AddComponent<UIMainCity>();

    }


    /// <summary>
    /// 切换场景
    /// </summary>
    void LoadMap()
    {
        // Asks the server for the world map matching the current MapID.
        Mgr.RPC.Remote.worldMap(Mgr.Prop.WorldMap.MapID);
    }
    /// <summary>
    /// Unity calls this after a scene loads. The camera FOV is set, the main city is notified and
    /// Inst runs.
    /// </summary>
    void OnLevelWasLoaded()
    {
        Mgr.UI.Root.SetCameraFov();
        if (mainCity != null)
        {
            mainCity.LevelWasLoaded();
        }
        Inst();
    }
    public void Inst()
    {

        // For a scene whose name contains "5_" with no fight started, the first visit caches the
        // prefab and later visits destroy the previous fight object. isStartFight becomes true,
        // and any other scene resets it to false.
        if (Application.loadedLevelName.Contains("5_") && !isStartFight)
        {
            if (gamerun == null)
            {
                gamerun = UIPrefabPool.Instance().GetResObj(Enum_PrefabName.UI_GameRun);
            }
            else if (fightLogicObj != null)
            {
                GameObject.Destroy(fightLogicObj);
                fightLogicObj = null;
            }
            isStartFight = true;
        }
        else
        {
            isStartFight = false;
        }
        UISceneLoading.Instance.ChangeScene(UISceneLoading.Instance.m_SceneType);
        UISceneLoading.Instance.PalyBGMusic(UISceneLoading.Instance.m_SceneType);
        // Outside the main city, effects under the "VFX" object are filtered for low-performance
        // devices.
        if (UISceneLoading.Instance.m_SceneType != SceneType.mainCity)
        {
            GameObject vfxs = GameObject.Find("VFX");
            EffUtil.FilterLowPerfomanceObj(vfxs);
        }
    }

    /// <summary>
    /// Relies on gamerun having been cached by Inst. If the BetterControl child is present, each of
    /// its four battle components is added only when it is missing. If the child is absent, nothing
    /// is added.
    /// </summary>
    public void FightStart()
    {
        isStartFight = true;
        fightLogicObj = GameObject.Instantiate(gamerun) as GameObject;
        fightLogicObj.SetActive(true);
        Transform betterCTransform = fightLogicObj.transform.FindChild("BetterControl");
        if (null != betterCTransform)
        {
            GameObject controlObj = betterCTransform.gameObject;
            BetterMain battleContrlTarget = controlObj.GetComponent<BetterMain>();
            if (null == battleContrlTarget)
            {
                battleContrlTarget = controlObj.AddComponent<BetterMain>();
            }
            ShakeCamera shakeCameraControl = controlObj.GetComponent<ShakeCamera>();
            if (null == shakeCameraControl)
            {
                shakeCameraControl = controlObj.AddComponent<ShakeCamera>();
            }
            StateController m_battle_state = controlObj.GetComponent<StateController>();
            if (null == m_battle_state)
            {
                m_battle_state = controlObj.AddComponent<StateController>();
            }
            BetterCreater battleCreater = controlObj.GetComponent<BetterCreater>();
            if (null == battleCreater)
            {
                battleCreater = controlObj.AddComponent<BetterCreater>();
            }
        }
    }

    public override void ChangeScenes(int sceneIndex)
    {
        // Starts the StartGame coroutine again.
        StartCoroutine(StartGame());
    }

    /// <summary>
    /// Appends the reply id to the list stored under the send id. Registering the same pair twice
    /// stores it twice; IsCanUnLock stops at the first match.
    /// </summary>
    public void SetMsgIDLockMap(MessageKind iSendMsgID, MessageKind iRevMsgID)
    {
        int nSendMsgId = (int)iSendMsgID;
        int nRevMsgId = (int)iRevMsgID;
        if (MsgIDMap.ContainsKey(nSendMsgId))
        {
            MsgIDMap[nSendMsgId].Add(nRevMsgId);
        }
        else
        {
            List<int> listRev = new List<int>();
            listRev.Add(nRevMsgId);
            MsgIDMap.Add(nSendMsgId, listRev);
        }
    }

    /// <summary>
    /// ID_S2C_SHOWMSG always unlocks. Any other reply must be registered under the window's
    /// nSendMsgID. For example, after SetMsgIDLockMap(A, B) with nSendMsgID A, reply B returns true
    /// and reply C returns false. On a match the window is closed and cleared.
    /// </summary>
    public bool IsCanUnLock(MessageKind iRevMsgID)
    {
        bool bCheckOk = false;
        if (iRevMsgID == MessageKind.ID_S2C_SHOWMSG)
        {
            bCheckOk = true;
        }
        else
        {
            int nSendMsgID = Mgr.UI.GetPanel<CMsgCDWindow>(FrameID.FRAME_MSGCDWINDOW).nSendMsgID;
            int nRevMsgId = (int)iRevMsgID;

            if (MsgIDMap.ContainsKey(nSendMsgID))
            {
                for (int i=0; i < MsgIDMap[nSendMsgID].Count; i++)
                {
                    if (MsgIDMap[nSendMsgID][i] == nRevMsgId)
                    {
                        bCheckOk = true;
                        break;
                    }
                }
            }
        }

        if (bCheckOk)
        {
            Mgr.UI.GetPanel<CMsgCDWindow>(FrameID.FRAME_MSGCDWINDOW).Close();
            Mgr.UI.GetPanel<CMsgCDWindow>(FrameID.FRAME_MSGCDWINDOW).ClearMsg(true);
        }
        return bCheckOk;
    }
}

/*
 * Runs the game's persistent root object: it boots the client through a staged preload coroutine,
 * then drives per-frame message handling, back-key handling and a roughly once-per-second timer.
 * Startup waits on a chain of flags in order: atlases, server init, dependency config, Lua
 * resource extraction, config tables, scene loading and common resources, and only then opens the
 * login-server frame. The per-second timer grants PvP points locally or asks the server for fresh
 * PvP info, sends a periodic hello, and tracks the daily power windows in server time.
 * GotoLoginScene resets shared client state and reloads the login scene when the player is not
 * already there.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using LitJson;
using UnityEngine;
using ICSharpCode.SharpZipLib.Zip;


public partial class GameAllEx : UnitySystemConf.GameBaseAll
{
    /// <summary>
    /// Assigned in Start, so it stays null until the first frame of this component.
    /// </summary>
    static public GameAllEx Instance = null;
    public bool isTest;
    public bool IsNewAccount { get; set; }
    public bool VerifyBattle;
    public Font font;
    static public bool isStartFight=false;
    public CameraAnim cameraAnima;
    bool bLoadedAsset = false;

    /// <summary>
    /// Created by initLuaGameMain during preload; Update checks it for null because the back key
    /// can be pressed before that.
    /// </summary>
    private static LuaGameMain s_Lua;

    private ReceiveMessage m_ReceiveMessage;

    public bool m_bCanAddPower = false;
    public int m_nCurAddPowerType = -1;

    /// <summary>
    /// Item id to count, waiting to be shown by GetItemTime or PlayItemNumEffect.
    /// </summary>
    public Dictionary<int,int> m_ItemIDAndItemNumInfos = new Dictionary<int,int>();
    public Dictionary<int, int> m_ItemIDAndItemNumInfos_New = new Dictionary<int, int>();

    public bool bGetItemStart = false;
    public bool bGetItemStart_New = false;

    public GameObject AddGoldMusic;
    public GameObject AdddiamondMusic;
    public GameObject AdddpowerMusic;
    public GameObject playerlevelupMusic;

    GameObject gamerun=null;
    GameObject fightLogicObj = null;
    /// <summary>
    /// Seconds of real time between hello messages while bStartSendHelloOK is set.
    /// </summary>
    float fSendHelloTime = 60;

    private float fTime = 0;
    /// <summary>
    /// PvP point interval in seconds, measured with Time.time from fTime; twice this gap triggers a
    /// full refresh from the server instead.
    /// </summary>
    private float fCDTime = 300;
    bool bStartSendHelloOK = false;
    float fHelloTime=0;

    bool bStartTimeOK = false;
    public  int m_nPVPMoreHeroUpdataTime = 0;

    public Dictionary<int, List<int>> MsgIDMap = new Dictionary<int, List<int>>();

    public  bool mapToMaincity = false;
    public  bool maincityToMap = false;


    /// <summary>
    /// Sets both flags on every call, so calling with one argument also clears maincityToMap.
    /// </summary>
    public void SetFromMapOrMaincity(bool isfrommap,bool isfromcity = false)
    {
        mapToMaincity = isfrommap;
        maincityToMap = isfromcity;
    }
    
    void Start()
    {
        // Instance must be set before Init starts the preload coroutine, because other code
        // reaches this object through it.
        Instance = this;
        isTest = false;
        //判断设备性能参数-高中低
        PreformanceStrategy.Instance.setFrameRate();
        // Keeps this object alive across scene loads, so its timers and message pump keep running
        // through login and scene changes.
        DontDestroyOnLoad(this);
        Application.backgroundLoadingPriority = ThreadPriority.Low;

        // Update calls Resg on this every frame, so it must exist before the first Update.
        m_ReceiveMessage = new ReceiveMessage();
     
        gameObject.AddComponent<SdkConector>();
        
        IsNewAccount = false;

        // Every UI click anywhere now plays the click sound through this handler.
        UIEventListener.onClickEvent = onClickEvent4UIEventListener;
        Init();
    }

    public void Init()
    {
        StartCoroutine(AsyncPreLoadScene());
    }
    void onClickEvent4UIEventListener(GameObject go)
    {
        MusicPlayer.StartPlayMusic("Sounds/UI/uiclick", false, 1f, true);
    }
    /// <summary>
    /// Each stage starts work in another system and then yields one frame at a time until that
    /// system raises its completion flag, so the stages run strictly in order.
    /// </summary>
    IEnumerator AsyncPreLoadScene()
    {
        ResPathMgr.InitPrefabInfo();
        yield return null;
        Mgr.Instance.Init();
        yield return null;
        Mgr.Instance.LoadPreAtlas();
        while (!Mgr.Instance.bPreLoading)
        {
            yield return null;
        }
        UIPreLoading.Instance.UpdateLoadPrecessStep(0.2f);
        UICircle.Instance.Destory();
        yield return null;
        int nLogServerPort = 65500;
        string strLogServerIP = "203.0.113.52";
        strLogServerIP = "203.0.113.52";
        // A LogSvrAddr entry in the attribute table overrides the built-in log server address; the
        // port stays fixed.
        CData_AttributeName_Element attN = CData_AttributeName.GetInstance().GetValue_ByIndex("LogSvrAddr");
        if (!attN.GetError())
        {
            strLogServerIP = attN.m_Name;
        }
        ILog.InitLog(strLogServerIP, nLogServerPort);

        // Devices that fail the performance check quit here, before any server or resource work
        // starts.
        if (!PreformanceStrategy.Instance.bSupport)
        {
            ExitGame();
            yield break;
        }
        Mgr.Instance.initServer.Init();
        while (!Mgr.Instance.initServer.bUpdatePackageCompte)
        {
            yield return null;
        }
        float precessStep = UIPreLoading.Instance.LoadPrecessStep;
        UIPreLoading.Instance.UpdateLoadPrecessStep(precessStep + 0.01f);

        InitDependencies.Instance.Init();
        while (InitDependencies.Instance.bDependConfig)
        {
            yield return null;
        }
        // The dependency step can report that the common atlas or the language strings changed,
        // and only those are reloaded.
        if (InitDependencies.bReloadCommAtlas)
        {
            Mgr.Instance.LoadPreAtlas();
            UIPreLoading.Instance.UpdateLoadPrecessStep(precessStep + 0.2f);
        }
        if (InitDependencies.bReloadtransedchstr)
        {
            CLanguage.initLanguage();
            UIPreLoading.Instance.UpdateLoadPrecessStep(precessStep + 0.1f);
        }

        initLuaGameMain();
        CreatEvent();
        // Lua must finish extracting resources before the config tables load.
        while (!s_Lua.bExtractRes)
        {
            yield return null;
        }
        UIPreLoading.Instance.UpdateLoadPrecessStep(0.6f);
        Mgr.Config.Init();
        while (!Mgr.Config.bComplete)
        {
            yield return null;
        }
        UIPreLoading.Instance.UpdateLoadPrecessStep(0.6f);
        // uint.Parse throws if the YuLiaoState value is not a non-negative integer, which would
        // end this coroutine before the login frame opens.
        uiYuLiaoState = uint.Parse(CData_ParameterConfig.GetInstance().GetValue_ByIndex("YuLiaoState").m_Value);
        VoiceManager.m_uiYuLiaoState = uiYuLiaoState;
        if (SdkConector.g_useAndroidAndIos)
        {
            SdkConector.SdkInitSec();
            yield return null;
        }
        Mgr.Instance.LoadInitGameUI();
        SdkConector.g_channelID = StaticMethod.getChannelID();
        while (!Mgr.Instance.bSceneLoading)
        {
            yield return null;
        }

        OnPreLoadCommonRes();
        while (!UISceneLoading.Instance.bPreLoadCommonRes)
        {
            yield return null;
        }
        UIPreLoading.Instance.UpdateLoadPrecessStep(0.98f);
        yield return null;
        UIPreLoading.Instance.Destory();
        // Login-server frame is shown only after the preload screen is destroyed.
        Mgr.UI.Active(FrameID.FRAME_LOGINSERVER, null, true, eUIPrioType.Prio_Default);
        GUIRoot.Instance.InitAdapt();
        yield return null;
    }

    public void OnPreLoadCommonRes()
    {
        StartCoroutine(PreLoadCommonRes());
    }


    // 断线 回城 在本类GotoLoginScene 给出
    public void GotoLoginScene()
    {
        // Stops the periodic hello until it is turned on again.
        bStartSendHelloOK = false;
        bool isLogin = false;
        // Captured before the scene type is overwritten, so the login scene is reloaded only when
        // the player is coming from another scene.
        if (UISceneLoading.Instance.m_SceneType == SceneType.login)
        {
            isLogin = true;
        }
        UISceneLoading.Instance.m_SceneType = SceneType.login;
        CUnionPvpFinalData.Instance().Init();
        UnitySystemConf.SystemData.Init();
        Instance.IsNewAccount = false;
        Mgr.Instance.InitData();
        // If a story line is running, its action and the create-player frame are stopped and the
        // boss intro animation is skipped.
        if (CLuaFightStoryLine.GetInstance().UpdateRun)
        {
            CLuaFightStoryLine.GetInstance().SetHaveAction = false;
            Mgr.UI.DeActive(FrameID.FRAME_CREATEPLAYER);
            BossBornBlackLine.GetInstance().SkipAnim = true;
        }
        Mgr.UI.DeActive(FrameID.FRAME_GAMESTART);
        ReSetClient();
        if (!isLogin)
        {
            StartCoroutine(ReLoginScene());
        }

        Mgr.UI.GetPanel<CChatMiniNew>(FrameID.FRAME_CHATMININEW).ClearInfo();

    }
    /// <summary>
    /// Clears per-account UI panels and global data so the next login starts empty.
    /// </summary>
    void ReSetClient()
    {
        Mgr.UI.GetPanel<CreatMonthReward>(FrameID.FRFRAME_MONTHREWARD).ClearmonthRewardItemUI();
        Mgr.UI.GetPanel<CreatePlayerChat>(FrameID.FRAME_CREATEPLAERCHAT).ResetData();
        SystemGlobal.Init();
        GameTimeMgr.Instance.ClearAll();
        Mgr.UI.GetPanel<UI_HeroLuckDraw>(FrameID.FRAME_BAR).ClearData();
        Mgr.UI.GetPanel<CVortex>(FrameID.FRAME_VORTEX).InitPassData();
        UIheroList.Instance.InitHeroList();
        Mgr.UI.GetPanel<UIEmailPanel>(FrameID.FRAME_SYSMAIL).DelAllMail();
        CMailMgr.GetInstance().DelAllMail();
        Mgr.UI.GetPanel<WorldNoticeGlobal>(FrameID.FRAME_WORLDNOTICEGLOBAL).ResetView();
        Mgr.UI.GetPanel<WorldNoticeCommon>(FrameID.FRAME_WORLDNOTICECOMMON).ResetView();
        CNoManLand noManLandFrame = Mgr.UI.GetPanel<CNoManLand>(FrameID.FRAME_ECTYPENOMANLAND);
        noManLandFrame.Clear();
        Mgr.UI.GetPanel<OpenHeroSuit>(FrameID.FRAME_SUIT).ClearUIData();
        Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).Close();
        UnitySystemConf.SystemData.m_ucShareFlag = 0;

    }
    IEnumerator ReLoginScene()
    {
        // Hero collections are cleared and one frame passes before the login scene load starts,
        // with OnSwitchComplete as the completion callback.
        SystemGlobal.GetInstance().m_BattleHero.Clear();
        UnitySystemConf.SystemData.m_heroInfos.Clear();
        Data_HeroProperty.GetData().Clear();
        yield return null;
        UISceneLoading.Instance.StartLoadScene(UISceneLoading.Instance.LoginSceneName,true, null, OnSwitchComplete);
    }

    public void OnSwitchComplete(SceneType type)
    {
        Mgr.UI.Active(FrameID.FRAME_LOGINSERVER, null, true, eUIPrioType.Prio_Default);

        // Cancels every pending Invoke on this component once the login scene is ready.
        CancelInvoke();
    }

    void Update()
    {
        // Drains received network messages once per frame.
        m_ReceiveMessage.Resg();
        if (Input.GetKeyDown(KeyCode.Escape))//这是一个按键事件，Input.Get返回bool类型如果按下esc的话委true
        {
            // On mobile, back acts as in-game navigation outside the login and none scenes; during
            // login it is ignored until resources are extracted.
            if (SdkConector.g_useAndroidAndIos)
            {
                if (UISceneLoading.Instance.m_SceneType != SceneType.login && UISceneLoading.Instance.m_SceneType!=SceneType.none)
                {
                    CTools.Instance().Back();
                    return;
                }
                else if (s_Lua == null || !s_Lua.bExtractRes)
                {  //在这个时候，如果资源包还没有解压，就不退出
                    return;
                }
            }
            CData_AttributeName_Element val = DataHelper.GetValue_ByIndex_AttributeName("SystemMessage2");
            if (val.GetError())
                return;
            // The table stores line breaks as the two characters "/n", which are turned into real
            // newlines.
            string content = val.m_Name.Replace("/n", "\n");
            SystemTipData data = SystemTipData.ParseData(eSystemTipType.SimpleTxt_ConfirmAndCancel, content, OnExitGame);
            data.strCmd = DataHelper.LanguageFormat("Confirm");
            data.strCancel = DataHelper.LanguageFormat("Cancel");
            Mgr.UI.Active(FrameID.FRAME_SYSTEMTIP, data);
        }
        else
        {
            // isFirstSw is a one-shot signal: each recognised value is reset to -1 once handled,
            // so its action runs on a single frame.
            if (isFirstSw == BLOGIC_LGOUT)
            {
                isFirstSw = -1;
                GotoLoginScene();
            }
            else if (isFirstSw == 1)
            {
                Mgr.RPC.Remote.reqHeroList();
                isFirstSw = -1;
                StartCoroutine(StartGame());
            }
            else if (isFirstSw == 5014)
            {
                isFirstSw = -1;
                Data_HeroProperty.GetData().Init();
            }
            else if (isFirstSw == 5024)
            {
                isFirstSw = -1;
            }
        }

        // Runs CalTime1s at most once per second of real time, independent of Time.timeScale.
        if (Time.realtimeSinceStartup - fTimeTemp > 1.0f)
        {
            CalTime1s();
            fTimeTemp = Time.realtimeSinceStartup;
        }

        if (CTutorial.s_IsActive)
        {
            CTutorial.FrameUpdate();
        }

        ReceiptVerify.update(Time.deltaTime);

    }
    /// <summary>
    /// m_bCanAddPower mirrors IsCanAddPower every tick. For PvP, once more than 300 s have passed
    /// since fTime during 08:00–24:00 server time, a gap under 600 s adds points locally (e.g. 350
    /// s gives CalPVPRankPoint) while a longer gap (e.g. 700 s) requests fresh PvP info instead;
    /// fTime resets only in that window.
    /// </summary>
    void CalTime1s()
    {
        if (IsCanAddPower())
        {
            m_bCanAddPower = true;
        }
        else
        {
            m_bCanAddPower = false;
        }
        if (bStartTimeOK)
        {
	        if (Time.time - fTime > fCDTime)
	        {
	            if (IsCanAddPoint())
	            {
	                if (Time.time - fTime > fCDTime * 2)
	                {
	                    SendGetPvpInfoMsg();
	                }
	                else
	                {
	                    CalPVPRankPoint();
	                }
	                fTime = Time.time;
	            }
	        }
        }	     
        if (bStartSendHelloOK)
        { 
            if (Time.realtimeSinceStartup - fHelloTime > fSendHelloTime)
            {
                SendHello();
                fHelloTime=Time.realtimeSinceStartup;
            }
        }
	    if (IsMustUpdataPVPMoreHero())
	    {
	        SendGetPvpInfoMsg();
	    }
	}
    /// <summary>
    /// True only at second 0 of minute 1 of the configured hour in server time. The hour is read
    /// from config lazily while the stored value is 0, so a configured 0 is reread each call but
    /// still matches midnight.
    /// </summary>
    bool IsMustUpdataPVPMoreHero()
    {
        bool bIs = false;
	    System.DateTime dateTimeNow = CTools.Instance().TransTimeToServerZone((int)CTools.Instance().GetSeverTime());

	    if(m_nPVPMoreHeroUpdataTime==0)
	    {
	        CData_ParameterConfig_Element tParameterConfig = CData_ParameterConfig.GetInstance().GetValue_ByIndex("PvpMoreHeroAddRefreshTime");
            if (!tParameterConfig.GetError())
            {
                m_nPVPMoreHeroUpdataTime = int.Parse(tParameterConfig.m_Value);
		    }
	    }
	    if (dateTimeNow.Hour == m_nPVPMoreHeroUpdataTime&& dateTimeNow.Minute==1&& dateTimeNow.Second==0)
	    {
		    bIs=true;
	    }	
        return bIs;
    }

    /// <summary>
    /// Ranks of 0 or above 10000 earn no points.
    /// </summary>
    public void CalPVPRankPoint()
    {
        if (UnitySystemConf.SystemData.m_PVPInfo.usRank == 0 || UnitySystemConf.SystemData.m_PVPInfo.usRank > 10000)
        {
            return;
        }
	    int rank=GetCurRankRewardIndex(UnitySystemConf.SystemData.m_PVPInfo.usRank);
        CData_PVPIntegralReward_Element tempPVPIntegralReward = CData_PVPIntegralReward.GetInstance().GetValue_ByPackId(rank);
        if (!tempPVPIntegralReward.GetError())
        {
		    // Adds the reward to the local point total and refreshes the season score only if the
		    // rank panel is open.
		    UnitySystemConf.SystemData.m_PVPInfo.uiPvpPoint+=(uint)tempPVPIntegralReward.m_IntergralReward;
		    CPVPRankAct PanelCityPanel = Mgr.UI.GetPanel<CPVPRankAct>(FrameID.FRAME_PVPRANKACT);
		    if(PanelCityPanel.actived)
		    {
			    PanelCityPanel.RefSeasonScoreNum();
		    }
	    }
    }

    public void SendGetPvpInfoMsg()
    {
        C2SMsgReqPvpInfo req = new C2SMsgReqPvpInfo();

        object[] parms = new object[] { req };

        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_PVP_INFO, parms);
    }

    public void SendGetGroupBattleInfoMsg()
    {
        CSMsgReqGroupBattleInfo req = new CSMsgReqGroupBattleInfo();

        object[] parms = new object[] { req };

        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_GROUP_BATTLE_INFO, parms);
    }
    /// <summary>
    /// Returns the PackId of the first table entry, in dictionary enumeration order, whose PackId
    /// is at least the rank; with PackIds 1, 3, 10 enumerated in that order, rank 7 gives 10.
    /// Returns 0 when no entry qualifies.
    /// </summary>
    public int GetCurRankRewardIndex(int nRank)
    {
        Dictionary<int, CData_PVPIntegralReward_Element> element = CData_PVPIntegralReward.GetInstance().GetAll();
        foreach (CData_PVPIntegralReward_Element val in element.Values)
        {
            if (val.m_PackId >= nRank)
            {
                return val.m_PackId;
            }
        }
        return 0;
    }

    /// <summary>
    /// True when the current timestamp minus CurOutTime exceeds m_uiValidTime.
    /// </summary>
    public bool IsOverTime()
    {
        uint Time = CTools.Instance().GenerateTimeStamp_Int64(DateTime.Now);
        if ((Time - CurOutTime) > m_uiValidTime)
        {
            return true;
        }
        return false;
    }
    public void SendSignMsg()
    {
        IsSignCD = false;
        CSMsgRequestVerifySign req = new CSMsgRequestVerifySign();
        // Sign string is encoded with the platform default encoding, so its bytes can differ
        // between devices.
        byte[] team = Encoding.Default.GetBytes(m_szSign);
        req.m_szSign = (byte[])team.Clone();
        object[] parms = new object[] { req };
        // Sent with message id 1009 given directly instead of a MessageKind value.
        AppInvoker.CallServer(1009, parms);
        IsSignCD = true;
    }

    /// <summary>
    /// Waits half a second so items received close together are shown in one effect, then clears
    /// bGetItemStart for the next batch.
    /// </summary>
    public IEnumerator GetItemTime()
    {
        yield return new WaitForSeconds(0.5f);
        if (m_ItemIDAndItemNumInfos.Count != 0)
        {
            playItemNumEffect(m_ItemIDAndItemNumInfos, false);
        }
        bGetItemStart = false;
    }
    /// <summary>
    /// True while any of the listed panels is shown or active; item 51 counts only for the two
    /// sweep panels and item 62 only for the union level-up panel.
    /// </summary>
    bool IsSpecialUI(int nItemID)
    {
        bool bSpecial = false;
        bSpecial = Mgr.UI.GetPanel<CBusPresentCode>(FrameID.FRAME_BUSPRESENTCODE).bViewShow;
        SweepInfo tSweepInfo = Mgr.UI.GetPanel<SweepInfo>(FrameID.FRAME_ECTYPESWEEPINFO);
        if (tSweepInfo != null)
        {
            bSpecial |= (tSweepInfo.GetItemFlag && nItemID == 51);
        }
        SpringHuntingSweep tSpringHuntingSweep = Mgr.UI.GetPanel<SpringHuntingSweep>(FrameID.FRAME_SPRINGHUNTINGSWEEP);
        if (tSpringHuntingSweep != null)
        {
            bool tSpringHuntingSweepStartFlag = tSpringHuntingSweep.springHuntingSweepStart;
            bSpecial |= (tSpringHuntingSweepStartFlag && nItemID == 51);
        }
        bSpecial |= Mgr.UI.GetPanel<CBusShotTurntable>(FrameID.FRAME_BUSSHOTTURNTABLE).actived;
        bSpecial |= Mgr.UI.GetPanel<CUnionLevelup>(FrameID.FRAME_UNIONLEVELUP).actived && nItemID == 62;
        bSpecial |= Mgr.UI.GetPanel<CVortexPass>(FrameID.FRAME_VORTEXBATTLEINFO).actived;
        return bSpecial;
    }
    /// <summary>
    /// Shows the pending item effect at once, without the half-second wait of GetItemTime.
    /// </summary>
    public void PlayItemNumEffect()
    {
        bGetItemStart = false;
        if (m_ItemIDAndItemNumInfos.Count != 0)
        {
            playItemNumEffect(m_ItemIDAndItemNumInfos, false);
        }
    }
    public bool IsCanAddPoint()
    {
        bool bIsCanAdd = false;
        System.DateTime dateTimeNow = CTools.Instance().TransTimeToServerZone((int)CTools.Instance().GetSeverTime());

        // Points accrue from 08:00 up to the end of the day in server time.
        if (dateTimeNow.Hour >= 8 && dateTimeNow.Hour < 24)
        {
            bIsCanAdd = true;
        }
        return bIsCanAdd;
    }
    /// <summary>
    /// Windows in server time: 11–14 sets type 1, 18–21 type 2, 21–24 type 4; at 19:30 it returns
    /// true with type 2. Outside every window the type keeps its last value.
    /// </summary>
    public bool IsCanAddPower()
    {
        bool bIsCanAdd = false;
        System.DateTime dateTimeNow = CTools.Instance().TransTimeToServerZone((int)CTools.Instance().GetSeverTime());

        if (dateTimeNow.Hour >= 11 && dateTimeNow.Hour < 14)
        {
            m_nCurAddPowerType = 1;
            bIsCanAdd = true;
        }
        if (dateTimeNow.Hour >= 18 && dateTimeNow.Hour < 21)
        {
            m_nCurAddPowerType = 2;
            bIsCanAdd = true;
        }
        if (dateTimeNow.Hour >= 21 && dateTimeNow.Hour < 24)
        {
            m_nCurAddPowerType = 4;
            bIsCanAdd = true;
        }
        return bIsCanAdd;
    }

    UIMainCity mainCity=null;

    public static string strVoiceMessage;

    public uint uiYuLiaoState = 0;

    float fTimeTemp = 0;
    bool bCreateRole = false;
	static Action<VoiceRecordFinishPlayResp> voiceRecordFinishPlayHandler = null;
	static Comparison<CBattleReport> battleReportComparison = null;
	static Comparison<KeyValuePair<int, UnitySystemConf.SystemData.HeroKeyInfo>> heroKeyInfoComparison = null;
}

/*
 * Keeps one MonoBehaviour alive across scene loads and exposes its RPC, UI, property and config
 * managers through static accessors that read the instance set in Awake. Init starts the resource
 * layer, routes screen re-adaptation to the UI manager and loads saved system settings.
 * LoadPreAtlas and LoadInitGameUI each start a coroutine that requests UI prefabs one at a time.
 * After each request the coroutine waits on a flag that the matching load callback sets, so no
 * step begins before the previous one has finished. While the instance exists, Update ticks the UI
 * manager and the item-compound effect every frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


/// <summary>
/// 所有Mgr组件
/// </summary>
class Mgr : MonoBehaviour
{
    #region 静态数据 Instance

    /// <summary>
    /// Set in Awake and cleared in OnDestroy; the static manager accessors read through it with no
    /// null check, so they need Awake to have run first.
    /// </summary>
    static Mgr m_Instatnce = null;
    /// <summary>
    /// 静态类Instance
    /// </summary>
    public static Mgr Instance { get { return m_Instatnce; } }

    #endregion

    #region 公共数据

    /// <summary>
    /// Each sub-manager is created together with the component, so it exists as soon as Instance is
    /// set.
    /// </summary>
    RPCMgr m_rpc = new RPCMgr();
    /// <summary>
    /// 优先私有的GetCOMPONENT,这样方便后面复用和修改
    /// </summary>
    public static RPCMgr RPC { get { return Instance.m_rpc; } }

	UIMgr m_UI = new UIMgr();
	public static UIMgr UI { get { return Instance.m_UI; } }
	
	PropMgr m_Prop = new PropMgr();
	public static PropMgr Prop { get { return Instance.m_Prop; } }
    
    ConfigMgr m_configMgr = new ConfigMgr();
    public static ConfigMgr Config { get { return Instance.m_configMgr; } }
    
    #endregion

    #region 声明周期相关方法

    void Awake()
    {
        // Any later Mgr that wakes replaces this reference.
        m_Instatnce = this;
        // Keeps the component and its managers through Application.LoadLevelAsync in
        // StartLoadInitGameUI, which the running coroutine depends on.
        DontDestroyOnLoad(this);

    }

    /// <summary>
    /// Each flag is set by one prefab-load callback below and polled by a coroutine. The private
    /// flags are never cleared here, so a repeated LoadPreAtlas passes its atlas and system-tip
    /// waits at once.
    /// </summary>
    public bool bPreLoading = false;
    bool bPreAtlas = false;
    bool bSystemTip = false;
    bool bLoginServerRes = false;
    public bool bNotice = false;
	public	bool bSceneLoading = false;

    public bool bIntranet
    {
        get { return ServerConfig.bIntranet; }
    }
    InitServerConfig _initServer;
    /// <summary>
    /// Created on first access as a component added to GameAllEx's game object; if that object is
    /// null, null is returned and the next access tries again.
    /// </summary>
    public InitServerConfig initServer
    {
        get
        {
            if (_initServer == null)
            {
                GameObject go = GameAllEx.Instance.gameObject;
                if (go == null) return null;
                _initServer = go.AddComponent<InitServerConfig>();
            }
            return _initServer;
        }
    }
    public void Init()
    {
        ResMgr.Resource.UFResource.Init();
        // Uses the static UI accessor, so Awake must have run before Init.
        GUIRoot.OnResetScreenAdpt = new ResetScreenAdpt(UI.ResetScreenAdapt);
        InitSystemSetting();
    }

    public void InitData()
    {
        // Replaces the whole property holder, dropping earlier boss-tower and world-map state;
        // Mgr.Prop returns the new one from then on.
        m_Prop = new PropMgr();
        m_Prop.WorldMap.Init();
    }
    public void LoadPreAtlas()
    {
        StartCoroutine(StartLoadPreAtlas());
    }


    IEnumerator StartLoadPreAtlas()
    {
        CData_LanguageChange.GetInstance().Init();
        // Polls once per frame until the table holds at least one entry; a table that stays empty
        // keeps the coroutine waiting.
        while (CData_LanguageChange.GetInstance().GetAll().Count == 0)
        {
            yield return null;
        }
        CLanguage.initLanguage();
        while (!CLanguage.isInitOk())
        {
            yield return null;
        }
        CData_AttributeName.GetInstance().Init();
        while (CData_AttributeName.GetInstance().GetAll().Count == 0)
        {
            yield return null;
        }
        UIPrefabPool m_UIPrefabPool = UIPrefabPool.Instance();
        // OnLoadPreAtlas passes the loaded root to the UI manager before the system tip and
        // preloading prefabs are requested.
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_PreAtlas, OnLoadPreAtlas, false);
        while (!bPreAtlas)
        {
            yield return null;
        }

        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_SystemTip, OnSystemTip);
        while (!bSystemTip)
        {
            yield return null;
        }
        // OnLoadPreLoading initialises UIPreLoading, which StartLoadInitGameUI later uses to
        // report progress, so this coroutine must finish first.
        m_UIPrefabPool.LoadUIPrefab(Enum_PrefabName.UI_PreLoading, OnLoadPreLoading);
        while (!bPreLoading)
        {
            yield return null;
        }
    }
    public void LoadInitGameUI()
    {
        StartCoroutine(StartLoadInitGameUI());
    }


    IEnumerator StartLoadInitGameUI()
    {
        UIPrefabPool.Instance().LoadUIPrefab(Enum_PrefabName.UI_LoginServer, OnLoginServer);
        while (!bLoginServerRes)
        {
            yield return null;
        }
        UIPrefabPool.Instance().LoadUIPrefab(Enum_PrefabName.UI_Notice, OnNotice);
        while (!bNotice)
        {
            yield return null;
        }
        // Yielding the AsyncOperation resumes the coroutine only after the "User_Login" scene has
        // finished loading.
        AsyncOperation async = Application.LoadLevelAsync("User_Login");
        yield return async;
        UIPreLoading.Instance.UpdateLoadPrecessStep(0.4f);
        UIPrefabPool.Instance().LoadUIPrefab(Enum_PrefabName.UI_ScenesLoading, OnLoadingLoadComplete);
        while (!bSceneLoading)
        {
            yield return null;
        }

        // The UI manager is initialised only once the scene-loading prefab is in place. The next
        // three prefabs are requested without callbacks and are not waited on.
        UI.Init();
        UIPrefabPool.Instance().LoadUIPrefab(Enum_PrefabName.UI_CreatePlayer,true);
        UIPrefabPool.Instance().LoadUIPrefab(Enum_PrefabName.UI_BlackLine, true);
        UIPrefabPool.Instance().LoadUIPrefab(Enum_PrefabName.UI_MessageTip, true);
        // The login music handle is stored on UISceneLoading, played at that object's volume.
        UISceneLoading.Instance.LoginBGMusic = MusicPlayer.StartPlayMusic("Sounds/Music/track_login", true, UISceneLoading.Instance.fMusicVolume, true);
    }


    //本地初始化系统设置选项,若玩家未修改,则使用默认的
    private void InitSystemSetting()
    {
        //播放背景音乐
        int bPlayMusic = 1;
        // Each switch defaults to 1 (on) when nothing is saved. Any saved value other than 1 turns
        // it off, so a stored 0 or 2 both give false.
        if (PlayerPrefs.HasKey(JsonHashIDs.PlayMusic))
        {
            bPlayMusic = PlayerPrefs.GetInt(JsonHashIDs.PlayMusic);
        }
        UnitySystemConf.SystemData.m_SystemSetting.m_bPlayMusic = (1 == bPlayMusic);

        //播放音效
        int bPlaySound = 1;
        if (PlayerPrefs.HasKey(JsonHashIDs.PlaySound))
        {
            bPlaySound = PlayerPrefs.GetInt(JsonHashIDs.PlaySound);
        }

        UnitySystemConf.SystemData.m_SystemSetting.m_bPlaySound = (1 == bPlaySound);

        //推送
        int isPush = 1;
        if (PlayerPrefs.HasKey(JsonHashIDs.PushMsg))
        {
            isPush = PlayerPrefs.GetInt(JsonHashIDs.PushMsg);
        }
        UnitySystemConf.SystemData.m_SystemSetting.m_bPushMsg = (1 == isPush);

        //设置画质效果
        int runEffect = (int)PreformanceStrategy.Instance.customPreformanceLv;
        // The graphics level defaults to the performance strategy's custom level as an int; a
        // saved value replaces it as stored.
        if (PlayerPrefs.HasKey(JsonHashIDs.RunEffect))
        {
            runEffect = PlayerPrefs.GetInt(JsonHashIDs.RunEffect);
        }
        UnitySystemConf.SystemData.m_SystemSetting.m_nRunEffect = runEffect;

    }

    /// <summary>
    /// Sets the flag StartLoadPreAtlas waits on, then prepares the preloading view.
    /// </summary>
    void OnLoadPreLoading(GameObject obj)
    {
        bPreLoading = true;
        UIPreLoading.Instance.InitPreLoading();
    }
    void OnLoadPreAtlas(GameObject obj)
    {
        // The flag is raised before the UI manager receives the root; both happen inside this
        // callback.
        bPreAtlas = true;
        UI.OnRootLoadComplete(obj);
    }

    /// <summary>
    /// Only releases the wait in StartLoadInitGameUI; the loaded object is not used.
    /// </summary>
    void OnLoginServer(GameObject go)
    {
        bLoginServerRes = true;
    }
    void OnSystemTip(GameObject obj)
    {
        bSystemTip = true;
        // The system tip view is reset as soon as its prefab arrives.
        CSystemTip.Instance.ResetView();
    }
    void OnNotice(GameObject go)
    {
        bNotice = true;
    }
    void OnLoadingLoadComplete(GameObject go)
    {
        bSceneLoading = true;
    }
    void DeInit()
    {
        ResMgr.Resource.UFResource.DeInit();
    }

    // Update is called once per frame
    void Update()
    {
        // Skips the frame once OnDestroy has cleared the instance, since the UI accessor reads
        // through it.
        if (Instance == null)
            return;

        UI.Update();
        UIItemCompoundEffect.GetInit().Update();
    }
    void OnDestroy()
    {
        m_Instatnce = null;
    }
    #endregion
}

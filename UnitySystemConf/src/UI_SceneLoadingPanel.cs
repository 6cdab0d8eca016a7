/*
 * Runs a scene switch behind a lazily created singleton loading panel, with a second singleton
 * panel for black-bar transitions at the end. StartLoadScene resets the switch flags, classifies
 * the target scene in SetSceneName and activates the panel. ActiveComplete then plays an entry
 * effect chosen by scene type: an Animator curtain for battles, an alpha fade for fast switches or
 * for leaving the shop or bar, or no effect. When that effect ends, OnLoadAsset hands the scene
 * name to SceneLoadingShow. The public ShowOffEffect and LoadEnd finish the switch, and DeActive
 * runs once both the exit fade and the load are done. OnUpdate must be called every frame for the
 * battle curtain to advance, and the same class also owns the background-music handles.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

class UISceneLoading : UIBasePanel
{
    /// <summary>
    /// Phase of the current switch; OnAlphaFinished reads it to tell an entry fade (start loading)
    /// from an exit fade (possibly close).
    /// </summary>
    private enum LoadingState
    {
        none = -1,
        ShowOn,
        ShowOff,
        LoadingCompelte,
    }

    /// <summary>
    /// Set false on each activation and true in DeActive.
    /// </summary>
    public bool bChangSceneComplete;
    public bool bShowOnEffect;
    public UI_ScenesLoadingUI m_UIInfo;
    public SceneLoadingShow m_UIShow;
    public Animator effAnima;
    /// <summary>
    /// When true, ActiveComplete calls ResourceManager.Release before loading starts.
    /// </summary>
    public bool bInitLoadingEnd;
    public bool bPreLoadCommonRes;
    public GameObject LoginBGMusic;
    /// <summary>
    /// Set once the main city has gone through ChangeScene; bFastSwitchScene needs it before
    /// returning to the city without a full loading screen.
    /// </summary>
    public bool bCityLoaded;
    public bool bLoadEmptyScene;

    private GameObject MainCityBGMusic;
    private GameObject MapBGMusic;
    private GameObject battleMusic;
    private GameObject BeatMusic;
    private bool isPlayAnima;
    /// <summary>
    /// Both delegates are invoked by reflection with m_SceneType as the only argument, so their
    /// targets must take exactly one scene-type parameter; switchComplete fires in DeActive,
    /// switchInst in ChangeScene.
    /// </summary>
    private Delegate switchComplete;
    private Delegate switchInst;
    /// <summary>
    /// TweenAlpha components on the shot-change sprite: index 0 is the entry fade and index 1 the
    /// exit fade, so InitView requires at least two.
    /// </summary>
    private TweenAlpha[] effTAList;
    private bool bLoadEnd;

    private static UISceneLoading _install = null;

    public readonly string MainCitySceneName = "8_zhucheng";
    public readonly string LoginSceneName = "User_Login";
    public readonly string CreatPlayerSceneName = "8_dl_map";
    public readonly string ShopScene = "8_shop_map";
    public readonly string BarScene = "8_cj02_map";

    public SceneType m_SceneType = SceneType.none;
    public SceneType m_SceneTypeLast = SceneType.none;
    public string m_LoadingSceneName = "Loading";
    public string m_SceneName = string.Empty;
    public string m_PreSceneName = string.Empty;
    public float fMusicVolume = 0.6f;
    /// <summary>
    /// Map ID of the track held in MapBGMusic; PalyBGMusic compares it with the current map to
    /// choose between resuming and restarting.
    /// </summary>
    private int nCurMapBGMusicID = 1;
    public SceneType m_PreSceneType = SceneType.none;

    /// <summary>
    /// -1 means no transition effect (LoadEnd closes at once and ShowOffEffect does nothing), 1
    /// means an entry effect runs before loading, 2 means loading started directly or the closing
    /// curtain is playing.
    /// </summary>
    private int playState = -1;
    private LoadingState loadingState = LoadingState.none;
    /// <summary>
    /// Starts true, is cleared by StartLoadScene and set again when the exit fade finishes; the
    /// panel closes only once this and bLoadEnd are both true.
    /// </summary>
    private bool bShowOff = true;
    private int m_nBkgndIdx = -1;

    public UISceneLoading(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        _install = this;
        // Calls the base DeActive rather than the override, so the completion callback and
        // m_UIInfo, which is still null here, are not touched during construction.
        base.DeActive();
    }

    /// <summary>
    /// Creating the panel stores it in _install through the constructor, so later reads return the
    /// same object.
    /// </summary>
    public static UISceneLoading Instance
    {
        get
        {
            if (_install == null)
            {
                _install = new UISceneLoading(FrameID.FRAME_SCENESLOADING, Enum_PrefabName.UI_ScenesLoading, eUIPrioType.Prio_Default);
            }
            return _install;
        }
    }

    /// <summary>
    /// True for the shop and bar every time, and for the main city only after it has loaded once
    /// and when the previous type is not the enum's default value; these switches use the short
    /// alpha fade instead of the loading view.
    /// </summary>
    public bool bFastSwitchScene
    {
        get
        {
            if (m_SceneType == SceneType.mainCity && m_SceneTypeLast != default(SceneType) && Instance.bCityLoaded)
                return true;
            if (m_SceneType == SceneType.BarScene)
                return true;
            if (m_SceneType == SceneType.ShopScene)
                return true;
            return false;
        }
    }

    /// <summary>
    /// Flags are reset before activation so that a leftover bLoadEnd or bShowOff from the previous
    /// switch cannot close the new one early.
    /// </summary>
    public void StartLoadScene(string _sceneName, bool _bGoOn = true, OnSwitchComplete callBack = null, OnSwitchComplete switchInstBack = null)
    {
        bShowOff = false;
        bLoadEnd = false;
        loadingState = LoadingState.none;
        switchComplete = callBack;
        switchInst = switchInstBack;
        SetSceneName(_sceneName);
        bInitLoadingEnd = _bGoOn;
        base.Active(null);

        // For example, a first switch after startup, with m_SceneTypeLast still none, into the
        // main city counts as a first entry and gets a new background picture.
        bool firstEnterCity = (m_SceneTypeLast == default(SceneType) || m_SceneTypeLast == SceneType.none) && m_SceneType == SceneType.mainCity;
        if (m_SceneType == SceneType.map || m_SceneType == SceneType.initBattle || m_SceneType == SceneType.battle || firstEnterCity)
        {
            UpdateLoadingBg();
        }
    }

    /// <summary>
    /// Does nothing until InitView has created m_UIShow.
    /// </summary>
    public void StartProgress(int dValue = 0)
    {
        if (m_UIShow == null)
            return;

        m_UIShow.ResetLoadCount(dValue);
    }

    protected override void InitView()
    {
        base.InitView();
        m_UIInfo = FrameObj.GetComponent<UI_ScenesLoadingUI>();
        m_UIShow = FrameObj.AddComponent<SceneLoadingShow>();
        effAnima = FrameObj.GetComponent<Animator>();
        effAnima.enabled = true;

        effTAList = m_UIInfo.m_Sprite_ShotChange.GetComponents<TweenAlpha>();
        for (int i = 0; i < effTAList.Length; ++i)
        {
            effTAList[i].enabled = false;
        }
        // Both fades share one handler; loadingState decides what a finished fade means.
        EventDelegate.Add(effTAList[0].onFinished, OnAlphaFinished);
        EventDelegate.Add(effTAList[1].onFinished, OnAlphaFinished);

        m_UIInfo.m_effectUI.SetActive(false);
        m_UIInfo.m_GameObject_StarStar.SetActive(false);
        OnDisabledView(false);
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        frameObj.transform.localPosition = new Vector3(0f, 0f, -2000f);
        m_UIShow.Active();

        // With bInitLoadingEnd set, resources are released before the entry effect is chosen.
        if (bInitLoadingEnd)
            Game.ResourceManager.Instance.Release();

        bChangSceneComplete = false;
        m_UIInfo.m_Sprite_ShotChange.gameObject.SetActive(false);
        ShowOnEffect();

        GameObject starObj = m_UIInfo.m_common_ui_xingdian.gameObject;
        // Gives the star effect a fixed render queue of 31000.
        ChangeRenderQueue.SetTargetRenderQueue(starObj, 31000);
    }

    /// <summary>
    /// Closing also hides the transition effect and the black-line panel, then reports the new
    /// scene type to the stored callback and to GameAllEx.
    /// </summary>
    public override void DeActive()
    {
        base.DeActive();
        bChangSceneComplete = true;
        m_UIInfo.m_effectUI.SetActive(false);
        Mgr.UI.DeActive(FrameID.FRAME_BLACKLINE);

        if (switchComplete != null)
            switchComplete.Method.Invoke(switchComplete.Target, new object[] { m_SceneType });

        GameAllEx.Instance.SwitchSceneComplete(m_SceneType);
    }

    /// <summary>
    /// Closes every UI frame except the four listed, resets the progress bar, preloads map
    /// resources for map scenes, shows a tip, then starts the actual load; bProcess is false when
    /// called after an entry fade.
    /// </summary>
    private void OnLoadAsset(bool bProcess = true)
    {
        Mgr.UI.DeActiveAll(new FrameID[] { FrameID.FRAME_SCENESLOADING, FrameID.SELHERO_FRAME, FrameID.FRAME_BLACKLINE, FrameID.FRAME_GAMESTART });
        m_UIInfo.m_ProgressBar_loading.value = 0f;

        switch (m_SceneType)
        {
            case SceneType.CreatPlayer:
                break;
            case SceneType.map:
                Game.ResourceManager.Instance.LoadMapLoadRes();
                break;
        }

        ShowLoadingInfo();
        if (bProcess)
            PreformanceStrategy.Instance.bChangPreformance = false;

        m_UIShow.LoadScene(m_SceneName, bProcess);
    }

    /// <summary>
    /// A finished entry fade starts loading; a finished exit fade marks bShowOff and closes only if
    /// LoadEnd has already run.
    /// </summary>
    private void OnAlphaFinished()
    {
        if (loadingState == LoadingState.ShowOn)
        {
            OnLoadAsset(false);
        }
        else if (loadingState == LoadingState.ShowOff || loadingState == LoadingState.LoadingCompelte)
        {
            bShowOff = true;
            // bShowOff was just set, so this only waits for bLoadEnd.
            if (bShowOff && bLoadEnd)
                DeActive();
        }
    }

    /// <summary>
    /// The battle types are checked before bFastSwitchScene, and any scene that matches no effect
    /// branch loads at once with the loading view shown.
    /// </summary>
    public void ShowOnEffect()
    {
        loadingState = LoadingState.ShowOn;

        if (m_SceneType == SceneType.battle)
        {
            playState = 1;
            bShowOnEffect = true;
            m_UIInfo.m_effectUI.SetActive(true);
            OnDisabledView(false);
            isPlayAnima = true;
            effAnima.enabled = true;
            // Starts the first curtain clip at time 0, and Update(0) applies that pose at once
            // instead of on the next frame.
            effAnima.Play("anim_ui_baiyechuang1", 0, 0f);
            effAnima.Update(0f);
        }
        else if (m_SceneType == SceneType.initBattle)
        {
            // initBattle skips the curtain and loads straight away, but playState 2 still lets
            // LoadEnd pass its playState -1 check.
            playState = 2;
            Mgr.UI.DeActive(FrameID.SELHERO_FRAME);
            OnDisabledView(true);
            m_UIInfo.m_effectUI.SetActive(false);
            effAnima.enabled = false;
            Game.ResourceManager.Instance.ReqLoadGameObject_ChangeMap();
            m_UIShow.ResetLoadCount(0);
            OnLoadAsset(true);
        }
        else if (m_SceneType == SceneType.newbieBattle)
        {
            playState = -1;
            OnDisabledView(false);
            m_UIInfo.m_effectUI.SetActive(false);
            effAnima.enabled = false;
            Game.ResourceManager.Instance.ReqLoadGameObject_ChangeMap();
            m_UIShow.ResetLoadCount(0);
            OnLoadAsset(true);
        }
        else if (bFastSwitchScene)
        {
            playState = 1;
            OnDisabledView(false);
            effAnima.enabled = false;
            // The fade variants hide the loading view and show only the fading sprite.
            m_UIInfo.m_Sprite_ShotChange.gameObject.SetActive(true);
            effTAList[0].enabled = true;
            effTAList[0].ResetToBeginning();
        }
        else if (m_PreSceneType == SceneType.ShopScene || m_PreSceneType == SceneType.BarScene)
        {
            playState = 1;
            OnDisabledView(false);
            m_UIInfo.m_Sprite_ShotChange.gameObject.SetActive(true);
            effAnima.enabled = false;
            effTAList[0].enabled = true;
            effTAList[0].ResetToBeginning();
        }
        else
        {
            playState = -1;
            OnDisabledView(true);
            m_UIInfo.m_effectUI.SetActive(false);
            OnLoadAsset(true);
        }
    }

    /// <summary>
    /// Starts the exit fade under the same conditions that chose an entry fade; the battle-type
    /// exclusions match the order of checks in ShowOnEffect.
    /// </summary>
    public void ShowOffEffect()
    {
        loadingState = LoadingState.ShowOff;
        if (playState == -1)
            return;

        if (bFastSwitchScene)
        {
            effTAList[1].enabled = true;
            effTAList[1].ResetToBeginning();
        }
        else if ((m_PreSceneType == SceneType.ShopScene || m_PreSceneType == SceneType.BarScene)
            && m_SceneType != SceneType.battle && m_SceneType != SceneType.initBattle && m_SceneType != SceneType.newbieBattle)
        {
            effTAList[1].enabled = true;
            effTAList[1].ResetToBeginning();
        }
    }

    /// <summary>
    /// Records the end of loading, then closes at once, waits for the exit fade, or plays the
    /// second curtain clip for battle; battle types also start the fight.
    /// </summary>
    public void LoadEnd()
    {
        bLoadEnd = true;
        loadingState = LoadingState.LoadingCompelte;

        if (playState == -1)
        {
            DeActive();
        }
        else if (bFastSwitchScene)
        {
            if (bShowOff && bLoadEnd)
                DeActive();
        }
        else if ((m_PreSceneType == SceneType.ShopScene || m_PreSceneType == SceneType.BarScene)
            && m_SceneType != SceneType.battle && m_SceneType != SceneType.initBattle && m_SceneType != SceneType.newbieBattle)
        {
            if (bShowOff && bLoadEnd)
                DeActive();
        }
        else if (m_SceneType == SceneType.battle)
        {
            m_UIInfo.m_effectUI.SetActive(true);
            // playState 2 makes OnEndAnimation close the panel when this clip ends.
            playState = 2;
            OnDisabledView(false);
            isPlayAnima = true;
            effAnima.Play("anim_ui_baiyechuang2", 0, 0f);
            effAnima.Update(0f);
        }
        else
        {
            OnDisabledView(false);
            DeActive();
        }

        if (m_SceneType == SceneType.initBattle || m_SceneType == SceneType.battle || m_SceneType == SceneType.newbieBattle)
            GameAllEx.Instance.FightStart();
    }

    /// <summary>
    /// Polls layer 0 and, once the clip's normalizedTime reaches 1, switches the Animator to the
    /// other curtain clip at its first frame and handles the end.
    /// </summary>
    public void OnUpdate()
    {
        if (!isPlayAnima)
            return;

        if (effAnima.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f)
        {
            if (playState == 1)
                effAnima.Play("anim_ui_baiyechuang2", 0, 0f);
            else
                effAnima.Play("anim_ui_baiyechuang1", 0, 0f);
            effAnima.Update(0f);

            OnEndAnimation();
        }
    }

    /// <summary>
    /// With playState 1 the entry curtain has ended, so the loading view appears and loading
    /// starts; in any other state the closing curtain has ended and the panel closes.
    /// </summary>
    private void OnEndAnimation()
    {
        if (playState == 1)
        {
            OnDisabledView(true);
            Mgr.UI.DeActive(FrameID.SELHERO_FRAME);
            m_UIInfo.m_effectUI.SetActive(false);
            bShowOnEffect = false;
            Game.ResourceManager.Instance.ReqLoadGameObject_ChangeMap();
            m_UIShow.ResetLoadCount(0);
            OnLoadAsset(true);
        }
        else
        {
            DeActive();
        }
        isPlayAnima = false;
    }

    /// <summary>
    /// Matches the scene's player shadow light to the current shadow setting, if that object
    /// exists.
    /// </summary>
    private void UpdateShadow()
    {
        GameObject shadowLight = GameObject.Find("PlayerShadowLight");
        if (shadowLight == null)
            return;

        shadowLight.SetActive(PreformanceStrategy.Instance.bShadowOn);
    }

    /// <summary>
    /// The previous type and name are saved before the new type is chosen, and a name that matches
    /// no rule keeps the previous type. Names containing "5_" are battles: "5_long_boss" becomes
    /// initBattle, and "5_firstbattle" becomes newbieBattle only while PassID is 3, otherwise a
    /// plain battle.
    /// </summary>
    public void SetSceneName(string _sceneName)
    {
        m_SceneTypeLast = m_SceneType;
        m_PreSceneType = m_SceneType;
        m_PreSceneName = m_SceneName;
        m_SceneName = _sceneName;

        if (m_SceneName == LoginSceneName)
        {
            m_SceneType = SceneType.login;
        }
        else if (m_SceneName == MainCitySceneName)
        {
            m_SceneType = SceneType.mainCity;
        }
        else if (m_SceneName.Contains("worldmap_"))
        {
            m_SceneType = SceneType.map;
        }
        else if (m_SceneName.Contains("5_"))
        {
            switch (m_SceneName)
            {
                case "5_firstbattle":
                    m_SceneType = SceneType.newbieBattle;
                    break;
                case "5_zhucheng_tut":
                case "5_long_boss":
                case "5_processScene":
                    m_SceneType = SceneType.initBattle;
                    break;
                default:
                    m_SceneType = SceneType.battle;
                    break;
            }

            if (m_SceneType == SceneType.newbieBattle && Mgr.Prop.WorldMap.PassID != 3)
                m_SceneType = SceneType.battle;
        }
        else if (m_SceneName == CreatPlayerSceneName)
        {
            m_SceneType = SceneType.CreatPlayer;
        }
        else if (m_SceneName == ShopScene)
        {
            m_SceneType = SceneType.ShopScene;
        }
        else if (m_SceneName == BarScene)
        {
            m_SceneType = SceneType.BarScene;
        }

        GameAllEx.Instance.SwitchSceneStart(m_SceneType);
    }

    /// <summary>
    /// Picks a tip index from about the player's level band; for level 37, maxIndex is 40, minIndex
    /// 20 and Random.Range gives 20 to 39, while for level 5 the range is 1 to 9.
    /// </summary>
    private void ShowLoadingInfo()
    {
        int maxIndex = (UnitySystemConf.SystemData.m_ucLevel / 10 + 1) * 10;
        int minIndex = maxIndex - 20 > 1 ? maxIndex - 20 : 1;
        int index = UnityEngine.Random.Range(minIndex, maxIndex);
        string info = DataHelper.GetValue_ByIndex_AttributeName("LoadingInfo" + index).m_Name;
        m_UIInfo.m_Label_LoadingInfo.text = info;
    }

    /// <summary>
    /// true shows the loading bar, black background, background picture and stars; false hides them
    /// for the effect-only transitions.
    /// </summary>
    private void OnDisabledView(bool bflag)
    {
        m_UIInfo.m_LoadingBarPos.SetActive(bflag);
        m_UIInfo.m_Sprite_bgblack.gameObject.SetActive(bflag);
        if (m_UIInfo.m_texBkgnd != null)
            m_UIInfo.m_texBkgnd.gameObject.SetActive(bflag);
        m_UIInfo.m_GameObject_StarStar.SetActive(bflag);
    }

    /// <summary>
    /// Opens the frames the new scene needs, updates the shadow light, keeps the last panel and
    /// then fires the switchInst callback.
    /// </summary>
    public void ChangeScene(SceneType enst)
    {
        switch (enst)
        {
            case SceneType.mainCity:
                {
                    GameObject cameraAni = GameObject.Find("CameraAni");
                    if (cameraAni != null)
                        cameraAni.AddComponent<CameraAnim>();

                    bCityLoaded = true;
                    Mgr.UI.Active(FrameID.FRAME_ACHIEVEMENTLVUP, null, true, eUIPrioType.Prio_Default);
                    Mgr.UI.Active(FrameID.FRAME_OPENGIFT, null, true, eUIPrioType.Prio_Default);
                    break;
                }
            case SceneType.map:
                Mgr.UI.Active(FrameID.MAP_FRAME, null, true, eUIPrioType.Prio_Default);
                Mgr.UI.Active(FrameID.FRAME_ACHIEVEMENTLVUP, null, true, eUIPrioType.Prio_Default);
                Mgr.UI.Active(FrameID.FRAME_OPENGIFT, null, true, eUIPrioType.Prio_Default);
                break;
            case SceneType.battle:
            case SceneType.initBattle:
                Mgr.UI.DeActive(FrameID.FRAME_ACHIEVEMENTLVUP);
                break;
            case SceneType.BarScene:
                {
                    Mgr.UI.DeActive(FrameID.FRAME_ACHIEVEMENTLVUP);
                    Mgr.UI.Active(FrameID.FRAME_BAR, null, true, eUIPrioType.Prio_Default);
                    Mgr.UI.Active(FrameID.FRAME_RESOURCEBAR, null, true, eUIPrioType.Prio_Default);

                    Transform barCamera = GameObject.Find("Cj02_map_Camera").transform;
                    // Each bar entry moves the bar camera 7 units further along z from its current
                    // position.
                    barCamera.position = new Vector3(barCamera.position.x, barCamera.position.y, barCamera.position.z + 7f);
                    break;
                }
            case SceneType.ShopScene:
                Mgr.UI.DeActive(FrameID.FRAME_ACHIEVEMENTLVUP);
                Mgr.UI.Active(FrameID.FRAME_SHOP, null, true, eUIPrioType.Prio_Default);
                Mgr.UI.Active(FrameID.FRAME_RESOURCEBAR, null, true, eUIPrioType.Prio_Default);
                break;
        }

        UpdateShadow();
        Mgr.UI.HoldOnLastPanel();

        if (switchInst != null)
            switchInst.Method.Invoke(switchInst.Target, new object[] { m_SceneType });
    }

    public void StopbattleBGMusic()
    {
        if (battleMusic != null)
        {
            MusicPlayer.DestoryMusic(battleMusic);
            battleMusic = null;
        }
    }

    /// <summary>
    /// The creation, shop and bar scenes leave the current music untouched. Otherwise login, city
    /// and battle tracks are destroyed, and the map track is only paused unless the city is
    /// entered, so returning to the same map resumes it.
    /// </summary>
    public void PalyBGMusic(SceneType enst)
    {
        if (enst == SceneType.CreatPlayer || enst == SceneType.ShopScene || enst == SceneType.BarScene)
            return;

        if (LoginBGMusic != null)
        {
            MusicPlayer.DestoryMusic(LoginBGMusic);
            LoginBGMusic = null;
        }
        if (MainCityBGMusic != null)
        {
            MusicPlayer.DestoryMusic(MainCityBGMusic);
            MainCityBGMusic = null;
        }
        if (MapBGMusic != null)
        {
            MapBGMusic.audio.Pause();
        }
        if (enst == SceneType.mainCity)
        {
            MusicPlayer.DestoryMusic(MapBGMusic);
            MapBGMusic = null;
        }
        if (battleMusic != null)
        {
            MusicPlayer.DestoryMusic(battleMusic);
            battleMusic = null;
        }

        switch (enst)
        {
            case SceneType.none:
                break;
            case SceneType.login:
                if (LoginBGMusic == null)
                    LoginBGMusic = MusicPlayer.StartPlayMusic("Sounds/Music/track_login", true, fMusicVolume, false);
                break;
            case SceneType.mainCity:
                if (MainCityBGMusic == null)
                    MainCityBGMusic = MusicPlayer.StartPlayMusic("Sounds/Music/track_maincity", true, fMusicVolume, false);
                break;
            case SceneType.map:
                if (MapBGMusic == null)
                {
                    // The track path ends in the map ID, for example "track_area2" for map 2.
                    MapBGMusic = MusicPlayer.StartPlayMusic("Sounds/Music/track_area" + Mgr.Prop.WorldMap.MapID, true, fMusicVolume, false);
                    nCurMapBGMusicID = Mgr.Prop.WorldMap.MapID;
                }
                else if (nCurMapBGMusicID != Mgr.Prop.WorldMap.MapID)
                {
                    MusicPlayer.DestoryMusic(MapBGMusic);
                    MapBGMusic = MusicPlayer.StartPlayMusic("Sounds/Music/track_area" + Mgr.Prop.WorldMap.MapID, true, fMusicVolume, false);
                    nCurMapBGMusicID = Mgr.Prop.WorldMap.MapID;
                }
                else
                {
                    MapBGMusic.audio.Play();
                }
                break;
            case SceneType.battle:
            case SceneType.initBattle:
            case SceneType.newbieBattle:
                if (battleMusic == null)
                    battleMusic = MusicPlayer.StartPlayMusic("Sounds/Music/" + Mgr.Prop.WorldMap.Config.m_Music, true, fMusicVolume, false);
                break;
            default:
                if (MapBGMusic == null)
                    MapBGMusic = MusicPlayer.StartPlayMusic("Sounds/Music/track_area" + Mgr.Prop.WorldMap.MapID, true, fMusicVolume, false);
                break;
        }
    }

    /// <summary>
    /// The battle track's play flag is set to the opposite of bOpen, any earlier overlay track is
    /// destroyed, and the beat track is started only when opening.
    /// </summary>
    public void BeatMusicTime(bool bOpen)
    {
        if (battleMusic != null)
            MusicPlayer.SetOneMusicPlay(battleMusic, !bOpen);

        if (BeatMusic != null)
        {
            MusicPlayer.DestoryMusic(BeatMusic);
            BeatMusic = null;
        }

        if (bOpen && BeatMusic == null)
            BeatMusic = MusicPlayer.StartPlayMusic("Sounds/Music/track_beatgame", true, fMusicVolume, true);
    }

    /// <summary>
    /// Works like BeatMusicTime but with a caller-given track path and loop flag.
    /// </summary>
    public void StoryLineMusicTime(string mucic, bool loop, bool bOpen)
    {
        if (battleMusic != null)
            MusicPlayer.SetOneMusicPlay(battleMusic, !bOpen);

        if (BeatMusic != null)
        {
            MusicPlayer.DestoryMusic(BeatMusic);
            BeatMusic = null;
        }

        if (bOpen && BeatMusic == null)
            BeatMusic = MusicPlayer.StartPlayMusic(mucic, loop, fMusicVolume, true);
    }

    /// <summary>
    /// Picks picture 1 to picCount inclusive, using 4 when the config entry reports an error; the
    /// picture stays hidden until its download finishes.
    /// </summary>
    private void UpdateLoadingBg()
    {
        if (m_UIInfo.m_texBkgnd == null)
            return;

        int picCount = 4;
        CData_ParameterConfig_Element config = CData_ParameterConfig.GetInstance().GetValue_ByIndex("LoadingBkgndPicCount");
        if (!config.GetError())
            picCount = int.Parse(config.m_Value);

        int index = UnityEngine.Random.Range(1, picCount + 1);
        if (index == m_nBkgndIdx)
            return;

        // Index 3 formats as "LoadingBG/03.unity3d".
        string path = ResPathMgr.GetRemoteAssetPath(ResPathMgr.UIFrames, "LoadingBG/" + string.Format("{0:D2}.unity3d", index), false);
        if (m_UIInfo != null)
        {
            m_UIInfo.m_texBkgnd.gameObject.SetActive(false);
            m_UIInfo.StartCoroutine(CorotineWWW(path));
        }
    }

    private void OnReqBytesCallback(byte[] bytes)
    {
        if (bytes == null || bytes.Length < 1)
            return;
        if (m_UIInfo.m_texBkgnd == null)
            return;

        // LoadImage resizes the texture to the downloaded image, so the starting size only seeds
        // the object.
        Texture2D texture = new Texture2D(m_UIInfo.m_texBkgnd.width, m_UIInfo.m_texBkgnd.height, TextureFormat.RGB24, false);
        if (texture == null)
            return;

        texture.LoadImage(bytes);

        if (m_UIInfo.m_texBkgnd != null && m_UIInfo.m_texBkgnd.mainTexture != null)
        {
            // The previous texture is destroyed before being replaced so that each new background
            // does not leak the old one.
            UnityEngine.Object.DestroyImmediate(m_UIInfo.m_texBkgnd.mainTexture);
            m_UIInfo.m_texBkgnd.mainTexture = null;
        }

        m_UIInfo.m_texBkgnd.mainTexture = texture;
        m_UIInfo.m_texBkgnd.gameObject.SetActive(true);
    }

    /// <summary>
    /// Downloads the asset, passes its bytes on only when there is no error, and disposes the
    /// request in either case.
    /// </summary>
    private IEnumerator CorotineWWW(string strPath)
    {
        WWW www = new WWW(strPath);
        yield return www;

        if (www != null && string.IsNullOrEmpty(www.error))
            OnReqBytesCallback(www.bytes);

        www.Dispose();
    }
}

/// <summary>
/// Singleton panel that either shows a full background or plays one group of position tweens on the
/// top and bottom bars.
/// </summary>
class UI_BlackLinePanel : UIBasePanel
{
	private UI_BlackLineUI uiScripte;

    TweenPosition[] posArryUp;
    TweenPosition[] posArryDown;

    BlackLineTweenGroup tweenGroup = BlackLineTweenGroup.BgScreen;

	private static UI_BlackLinePanel _install = null;

	public UI_BlackLinePanel(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
		: base(id, resName, impower) { }


    /// <summary>
    /// All tweens are disabled here; only bottom tweens with a non-zero delay close the panel when
    /// finished, so a group with none stays open until closed elsewhere.
    /// </summary>
    protected override void InitView()
    {
        base.InitView();
        uiScripte = (UI_BlackLineUI)FrameObj.GetComponent<UI_BlackLineUI>();


        posArryDown = uiScripte.m_Sprite_downbg.GetComponents<TweenPosition>();
        posArryUp = uiScripte.m_Sprite_topbg.GetComponents<TweenPosition>();

        for (int i = 0; i < posArryUp.Length; ++i)
        {
            posArryUp[i].enabled = false;
        }
        for (int i = 0; i < posArryDown.Length; ++i)
        {
            posArryDown[i].enabled = false;

            if(posArryDown[i].delay == 0)
            {
                continue;
            }

            EventDelegate.Add(posArryDown[i].onFinished, Close);
        }
    }

    /// <summary>
    /// arg must be a boxed BlackLineTweenGroup; the background is hidden before activation so a
    /// tween group never shows it.
    /// </summary>
    public override void Active(object arg)
    {
        tweenGroup = (BlackLineTweenGroup)arg;

        uiScripte.m_Sprite_bg.gameObject.SetActive(false);

        base.Active(arg);
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();

        // BgScreen shows the static background and plays no tweens, so that panel closes only when
        // something deactivates it.
        if (tweenGroup == BlackLineTweenGroup.BgScreen)
            uiScripte.m_Sprite_bg.gameObject.SetActive(true);
        else
            SetPosPlay(tweenGroup);
    }

    /// <summary>
    /// Plays only the tweens whose tweenGroup number equals the enum value, from their start and
    /// following Time.timeScale.
    /// </summary>
    void SetPosPlay(BlackLineTweenGroup tweenGroup = BlackLineTweenGroup.Sequence1)
    {
        if (posArryDown == null || posArryUp == null)
            return;

        for (int i = 0; i < posArryDown.Length; ++i)
        {
            if ((int)tweenGroup != posArryDown[i].tweenGroup)
                continue;

            posArryDown[i].ignoreTimeScale = false;
            posArryDown[i].ResetToBeginning();
            posArryDown[i].PlayForward();
        }

        for (int i = 0; i < posArryUp.Length; ++i)
        {
            if ((int)tweenGroup != posArryUp[i].tweenGroup)
                continue;

            posArryUp[i].ignoreTimeScale = false;
            posArryUp[i].ResetToBeginning();
            posArryUp[i].PlayForward();
        }
    }

    public void Close()
    {
		DeActive();
    }

	/// <summary>
	/// Unlike UISceneLoading, the first access also registers the new panel with Mgr.UI under
	/// FRAME_BLACKLINE.
	/// </summary>
	public static UI_BlackLinePanel Instance
    {
        get
        {
            if (_install == null)
            {
                _install = new UI_BlackLinePanel(FrameID.FRAME_BLACKLINE, Enum_PrefabName.UI_BlackLine, eUIPrioType.Prio_Prompt);
                Mgr.UI.AddFrame(FrameID.FRAME_BLACKLINE, _install);
            }
            return _install;
        }
    }
};

/*
 * Runs the first-launch loading screen, which has two progress modes: resource loading and patch
 * download. UIPreLoading is a lazily created singleton frame; after InitPreLoading, each Update
 * drives either a LoadProcess or an UpdateProcess, depending on a pair of mutually exclusive
 * flags. The resource loader's callback and the download reports push targets and labels into
 * whichever mode is active. Both modes move the visible bar toward a target by 0.01 per Update.
 * ActiveUpdateLoading decides whether to ask the user first, start downloading or continue. A full
 * download bar switches back to load mode through UpdateLoadEnd, and a full load bar deactivates
 * the frame.
 */
using System;
using UnityEngine;
using ResMgr;

class UIPreLoading : BaseFrame
{
    UI_FirstLoadingUI m_UIScripte;
    GameObject m_objBarEff;
    LoadProcess loadProcess;
    UpdateProcess updateProcess;
    /// <summary>
    /// Only ActiveLoading sets these two flags, always to opposite values; until InitPreLoading
    /// runs both are false, so every progress call below is ignored.
    /// </summary>
    bool isLoadStart = false;
    bool isUpdateStart = false;
    public UIPreLoading(FrameID id, Enum_PrefabName _resName, eUIPrioType _impower = eUIPrioType.Prio_Default)
        : base(id, _resName, _impower)
    {
    }
    public void InitPreLoading()
    {
        // Setting the clear flags to Depth makes the UI camera clear only depth, so it draws over
        // what earlier cameras rendered.
        Camera ui_2D_camera = GUIRoot.Instance.ui_2D_Camera.GetComponent<Camera>();
        if (ui_2D_camera != null)
        {
            ui_2D_camera.clearFlags = CameraClearFlags.Depth;
        }
        Active();
        m_UIScripte = frameObj.GetComponent<UI_FirstLoadingUI>();
        m_UIScripte.m_ProgressBar_loading.value = 0.0f;
        m_objBarEff = m_UIScripte.m_common_ui_xingdian;
        ChangeRenderQueue.SetTargetRenderQueue(m_objBarEff, 31000);
        // These objects need m_UIScripte, and ActiveLoading needs them, so this order must hold.
        loadProcess = new LoadProcess(m_UIScripte);
        updateProcess = new UpdateProcess(m_UIScripte);

        // Starts in load mode, because bUpdate defaults to false.
        ActiveLoading();
        // The resource loader now reports each asset's type and name through
        // resLoadProcessCallBack.
        ResMgr.Resource.UFLoaderTask.g_resLoadProcessCallback = resLoadProcessCallBack;
    }
    public override void Update()
    {
        if (!Actived)
            return;

        if (isLoadStart)
            loadProcess.Update();
        else if (isUpdateStart)
            updateProcess.Update();
    }
    void resLoadProcessCallBack(string strType, string strLoad)
    {
        // Asset names are forwarded only while no scene or the login scene is current, so later
        // scene loads do not write into this screen's label.
        if (UISceneLoading.Instance.m_SceneType == SceneType.none || UISceneLoading.Instance.m_SceneType == SceneType.login)
        {
            Instance.LoadProcessInfo(strType, strLoad);
        }
    }
    public void LoadProcessInfo(string type, string strLoad)
    {
        if (isLoadStart)
            loadProcess.LoadProcessInfo(type, strLoad);
    }
    /// <summary>
    /// The float overload sets the load-mode target. The long overload below, despite sharing the
    /// name, feeds byte counts to update mode.
    /// </summary>
    public void UpdateLoadPrecessStep(float value)
    {
        if (isLoadStart)
            loadProcess.UpdatePrecessStep(value);
    }
    /// <summary>
    /// Reads the load-mode target even while update mode is running.
    /// </summary>
    public float LoadPrecessStep
    {
        get { return loadProcess.LoadPrecessStep; }
    }
    public void UpdateLoadPrecessStep(long size)
    {
        if (isUpdateStart)
            updateProcess.LoadProcessInfo(size);
    }
    public void UpdateProcessInfo(long size, float process)
    {
        if (isUpdateStart)
            updateProcess.UpdateProcessInfo(size, process);
    }
    /// <summary>
    /// totalSize is only used in update mode.
    /// </summary>
    void ActiveLoading(bool bUpdate = false, long totalSize = 0)
    {
        isLoadStart = !bUpdate;
        isUpdateStart = bUpdate;

        if (isLoadStart)
            loadProcess.Active();
        else
            updateProcess.Active(totalSize);
    }
    /// <summary>
    /// Called by UpdateProcess when its bar reaches 1. It returns to load mode so resource loading
    /// can continue on the same bar.
    /// </summary>
    public void UpdateLoadEnd()
    {
        if (!isLoadStart)
        {
            ActiveLoading();
        }
        m_UIScripte.m_Sprite_loadingLine.gameObject.SetActive(false);
    }

    /// <summary>
    /// Chooses the prompt to show. A reinstall only offers the package URL. A LAN connection
    /// downloads at once. A forced update asks to download or quit. Otherwise the user may continue
    /// without updating or download.
    /// </summary>
    public void ActiveUpdateLoading(bool bReInstall, bool bReUpdate, bool bChangVersion, long totalSize = 0)
    {
        PlayerPrefs.SetInt(JsonHashIDs.NotifyScheduled2, 0);//每个版本第一次显示公告
        CSystemTip.Instance.ResetView();
        string strTip;
        string ver = InitServerConfig.LastVersion;
        // Splits the version string into first character, middle and last two characters; for
        // example "10203" gives "ver 1.02.03". A string shorter than 3 characters makes Substring
        // throw ArgumentOutOfRangeException.
        ver = "ver " + ver.Substring(0, 1) + "." + ver.Substring(1, ver.Length - 3) + "." + ver.Substring(ver.Length - 2, 2);
        strTip = DataHelper.LanguageFormat("Downloadinfo3", ver);
        if (bReInstall)
        {
            // An empty package URL for the current channel skips the prompt and continues with the
            // installed client.
            bool emptyTag1 = InitServerConfig.g_InstallPackageUrl == string.Empty;

            bool emptyTag2 = InitServerConfig.g_InstallPackageUrl_sanxing == string.Empty;
            // The "galaxy" channel reads its own package URL, so each channel checks only its own
            // emptiness flag.
            if (SdkConector.g_strChannel == "galaxy")
            {
                ILog.Warn("ActiveUpdateLoading g_strChannel == galaxy...InitServerConfig.g_InstallPackageUrl_sanxing" + InitServerConfig.g_InstallPackageUrl_sanxing);
                if (!emptyTag2)
                {
                    // Confirm opens the package URL and cancel quits; the loading bar stays hidden
                    // while the dialog is up.
                    SystemTipData data = SystemTipData.ParseData(eSystemTipType.SimpleTxt_ConfirmAndCancel, strTip, OnLoadPackage_sanxing, ExitGame);
                    data.strCmd = DataHelper.LanguageFormat("DownloadImm", string.Empty);
                    data.strCancel = DataHelper.LanguageFormat("Downloadinfo6", string.Empty);

                    Mgr.UI.Active(FrameID.FRAME_SYSTEMTIP, data, true);
                    m_UIScripte.m_LoadingBarPos.SetActive(false);
                }
                else
                {
                    ContinueGame(null);
                }
            }
            else
            {
                if (!emptyTag1)
                {
                    SystemTipData data = SystemTipData.ParseData(eSystemTipType.SimpleTxt_ConfirmAndCancel, strTip, OnLoadPackage, ExitGame);
                    data.strCmd = DataHelper.LanguageFormat("DownloadImm", string.Empty);
                    data.strCancel = DataHelper.LanguageFormat("Downloadinfo6", string.Empty);

                    Mgr.UI.Active(FrameID.FRAME_SYSTEMTIP, data, true);
                    m_UIScripte.m_LoadingBarPos.SetActive(false);
                }
                else
                {
                    ContinueGame(null);
                }
            }
            // A reinstall never reaches the download paths below.
            return;
        }
        // A local-area-network connection starts the download without asking.
        bool wifiTag = Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork;
        if (wifiTag)
        {
            OnUpdateVersion(totalSize);
        }
        else if (bReUpdate)
        {
            strTip = strTip + "\n" + DataHelper.LanguageFormat("Downloadinfo8", string.Empty);
            // Forced update: confirm downloads and cancel quits. data.data carries the size into
            // OnUpdateVersion.
            SystemTipData data = SystemTipData.ParseData(eSystemTipType.SimpleTxt_ConfirmAndCancel, strTip, OnUpdateVersion, ExitGame);
            data.data = totalSize;
            data.strCmd = DataHelper.LanguageFormat("DownloadImm", string.Empty);
            data.strCancel = DataHelper.LanguageFormat("Downloadinfo6", string.Empty);

            Mgr.UI.Active(FrameID.FRAME_SYSTEMTIP, data, true);
            m_UIScripte.m_LoadingBarPos.SetActive(false);
        }
        else
        {
            // This branch rebuilds the tip with the raw LastVersion, not the formatted string
            // above.
            strTip = DataHelper.LanguageFormat("Downloadinfo3", InitServerConfig.LastVersion);
            strTip = strTip + "\n" + DataHelper.LanguageFormat("Downloadinfo8", InitServerConfig.LastVersion);
            // Optional update: the confirm button continues without downloading, and the cancel
            // button, labelled as download, starts it.
            SystemTipData data = SystemTipData.ParseData(eSystemTipType.SimpleTxt_ConfirmAndCancel, strTip, ContinueGame, OnUpdateVersion);
            data.data = totalSize;
            data.strCmd = DataHelper.LanguageFormat("loginlb6", string.Empty);
            data.strCancel = DataHelper.LanguageFormat("DownloadImm", string.Empty);

            Mgr.UI.Active(FrameID.FRAME_SYSTEMTIP, data, true);
            m_UIScripte.m_LoadingBarPos.SetActive(false);
        }
    }
    void OnUpdateVersion(object obj)
    {
        // obj must be a boxed long, either from data.data or from the direct call; any other type
        // throws InvalidCastException.
        long totalSize = (long)obj;
        bool bShowNotice = true;
        if (bShowNotice)
        {
            ILog.Debug("Update BigPackage, ShowNotice！");

            // Update mode is switched on before StartUpdate, so download reports arriving
            // afterwards pass the isUpdateStart check.
            ActiveLoading(true, totalSize);
            Mgr.Instance.initServer.StartUpdate();
            m_UIScripte.m_Sprite_loadingLine.gameObject.SetActive(true);
        }
        else
        {
            m_UIScripte.m_LoadingBarPos.SetActive(true);
            Mgr.Instance.initServer.StartUpdate();
            m_UIScripte.m_Sprite_loadingLine.gameObject.SetActive(true);
        }
    }

    void OnLoadPackage(object obj)
    {
        Application.OpenURL(InitServerConfig.g_InstallPackageUrl);
    }

    void OnLoadPackage_sanxing(object obj)
    {
        ILog.Warn("OnLoadPackage_sanxing..InitServerConfig.g_InstallPackageUrl_sanxing" + InitServerConfig.g_InstallPackageUrl_sanxing);
        Application.OpenURL(InitServerConfig.g_InstallPackageUrl_sanxing);
    }

    void ExitGame(object obj)
    {
        Application.Quit();
    }


    /// <summary>
    /// Also reached when a reinstall has no package URL and when the user declines an optional
    /// update.
    /// </summary>
    void ContinueGame(object obj)
    {
        InitServerConfig.bUpdateAsset = false;
        m_UIScripte.m_LoadingBarPos.SetActive(true);
        Mgr.Instance.initServer.StartUpdate();
        m_UIScripte.m_Sprite_loadingLine.gameObject.SetActive(true);
    }
    public override void DeActive()
    {
        base.DeActive();
    }
    public void Destory()
    {
        DeActive();
    }
    /// <summary>
    /// The first read of Instance builds the frame, preloads its resources and registers it with
    /// the UI manager; later reads return the same object.
    /// </summary>
    static UIPreLoading _install;
    public static UIPreLoading Instance
    {
        get
        {
            if (_install == null)
            {
                _install = new UIPreLoading(FrameID.FRAME_PRELOADING, Enum_PrefabName.UI_PreLoading, eUIPrioType.Prio_Default);
                _install.PreLoadRes();
                Mgr.UI.AddFrame(FrameID.FRAME_PRELOADING, _install);
            }
            return _install;
        }
    }
}

/// <summary>
/// Tracks two values: stepRatio, the target reported by callers, and progress, the value the bar
/// shows, which climbs toward the target.
/// </summary>
class LoadProcess
{
    UI_FirstLoadingUI m_UIScripte;
    private string strAssetType;
    private string strAssetName;
    private int fpsCount = 0;
    private float stepRatio = 0f;
    private float progress = 0f;
    private bool actived = false;
    bool bEndLoad = false;
    public LoadProcess(UI_FirstLoadingUI value)
    {
        m_UIScripte = value;
        // A target of 0.01 lets the bar move one step before any report arrives.
        stepRatio = 0.01f;
    }
    public void Active()
    {
        m_UIScripte.m_ratioLab.gameObject.SetActive(true);
        m_UIScripte.m_UpdateObj.SetActive(false);
        m_UIScripte.m_LoadingBarPos.SetActive(true);
        actived = true;
    }

    public void Update()
    {
        if (!actived)
            return;
        ShowProgress();
        UpdateShowTip();
    }
    /// <summary>
    /// The target never moves backwards, and an overtaken target is adopted at once. Example:
    /// progress 0.3, stepRatio 0.5, value 0.4. Progress jumps to 0.5, and the new target 0.4 is
    /// raised to 0.5.
    /// </summary>
    public void UpdatePrecessStep(float value)
    {
        if (stepRatio > progress)
            progress = stepRatio;
        stepRatio = value;

        if (stepRatio < progress)
            stepRatio = progress;
    }
    public float LoadPrecessStep
    {
        get { return stepRatio; }
    }

    public void LoadProcessInfo(string type, string strLoad)
    {
        strAssetType = type;
        strAssetName = strLoad;
    }

    void UpdateShowTip()
    {
        fpsCount++;
        if (fpsCount < 2)//防止播放断帧
            return;
        // The label is refreshed on every second Update call.
        fpsCount = 0;

        OnShowTip(strAssetType, strAssetName);
    }


    void OnShowTip(string type, string strLoad)
    {
        // Before any callback both fields are null; null differs from string.Empty, so the first
        // branch runs and the label becomes empty.
        string strAssetShow = string.Empty;
        // A non-empty type is shown as given, followed by the raw strLoad.
        if (type != string.Empty)
        {
            strAssetShow = type;
        }
        else
        {
            // With an empty type, the path is classified and trimmed; for example
            // "Assets/UI/Login.prefab" becomes "Loading UI: Login".
            strAssetShow = "Loading ";
            if (strLoad.Contains("UI"))
            {
                strAssetShow += "UI: ";
            }
            else if (strLoad.Contains("Document"))
            {
                strAssetShow += "Setting: ";
            }
            else if (strLoad.Contains("Art"))
            {
                strAssetShow += "Model: ";
            }
            else
            {
                strAssetShow += "Res: ";
            }
            // With no "/", the name starts at 0. With no "." after the last "/", the length is
            // negative and Substring throws ArgumentOutOfRangeException.
            int indexBegin = strLoad.LastIndexOf("/") + 1;
            int indexEnd = strLoad.LastIndexOf(".");
            strLoad = strLoad.Substring(indexBegin, indexEnd - indexBegin);
        }
        m_UIScripte.m_ratioLab.text = strAssetShow + strLoad;
    }

    void ShowProgress()
    {
        if (bEndLoad)
            return;
        // Steps of 0.01 per Update mean at least about 100 frames from 0 to full.
        if (stepRatio > progress && progress < 1)
            progress += 0.01f;

        m_UIScripte.m_ProgressBar_loading.value = progress;
        if (progress >= 1f)
        {
            bEndLoad = true;
            // Reaching 1 ends load mode and closes the whole loading frame.
            Mgr.UI.DeActive(FrameID.FRAME_PRELOADING);
        }
    }
}

/// <summary>
/// Maps download bytes onto the part of the main bar left after its value at activation. It also
/// drives a separate patch bar and the size and speed labels.
/// </summary>
class UpdateProcess
{
    UI_FirstLoadingUI m_UIScripte;
    bool actived = false;
    float initRatio = 0;
    long totalSize = 0;
    float totalMb = 0;
    long loadSize = 0;

    float stepRatio = 0;
    float progress = 0;
    bool bEndLoad = false;
    /// <summary>
    /// lastTime and lastMb are static, so all instances share them; Active resets both.
    /// </summary>
    static float lastTime;

    public UpdateProcess(UI_FirstLoadingUI value)
    {
        m_UIScripte = value;
    }

    static float lastMb = 0;
    public void Active(long value)
    {
        actived = true;
        totalSize = value;

        // Converts bytes to megabytes with two decimals using integer math; for example 5,242,880
        // bytes gives 500, then 5.00.
        long Mb = ((long)100 * totalSize / 1048576);
        int nTmp = System.Convert.ToInt32(Mb);
        totalMb = (nTmp / (float)100);

        lastMb = 0;
        lastTime = Time.time;

        m_UIScripte.m_ratioLab.gameObject.SetActive(false);
        m_UIScripte.m_UpdateObj.SetActive(true);
        m_UIScripte.m_LoadingBarPos.SetActive(true);
        m_UIScripte.m_ProgressBar_patchDL.gameObject.SetActive(true);

        // initRatio keeps the bar's current value, so the download fills only what is left instead
        // of restarting from zero.
        progress = stepRatio = initRatio = m_UIScripte.m_ProgressBar_loading.value;
        m_UIScripte.m_Label_UpdataText.text = Mgr.Instance.initServer.noticeData.strBulletinContent;

        string ver = InitServerConfig.LocalVersion;
        ver = "ver " + ver.Substring(0, 1) + "." + ver.Substring(1, ver.Length - 3) + "." + ver.Substring(ver.Length - 2, 2);
        m_UIScripte.m_Label_Patchnewnum.text = DataHelper.LanguageFormat("Downloadinfo9", ver);

        ver = InitServerConfig.LastVersion;
        ver = "ver " + ver.Substring(0, 1) + "." + ver.Substring(1, ver.Length - 3) + "." + ver.Substring(ver.Length - 2, 2);
        m_UIScripte.m_Label_Patcholdnum.text = DataHelper.LanguageFormat("Downloadinfo10", ver);

        m_UIScripte.m_patchinfo2.text = DataHelper.LanguageFormat("Downloadinfo2", 0, totalMb, 0.05);
    }

    /// <summary>
    /// size is the byte count of a completed piece, added to loadSize. Speed is the megabyte
    /// difference divided by the seconds since the previous report, truncated to two decimals.
    /// </summary>
    public void LoadProcessInfo(long size)
    {
        UIPreLoading.Instance.UpdateLoadPrecessStep(UIPreLoading.Instance.LoadPrecessStep + 0.02f);
        loadSize += size;

        long Mb = ((long)100 * loadSize / 1048576);
        int nTmp = System.Convert.ToInt32(Mb);
        float loadMb = (nTmp / (float)100);
        float timedif = loadMb - lastMb;
        float deltaTime = Time.time - lastTime;
        float downspeed = timedif / deltaTime;

        int downspeedTmp = (int)(downspeed * 100);
        downspeed = downspeedTmp / (float)100;

        lastMb = loadMb;
        lastTime = Time.time;

        m_UIScripte.m_patchinfo2.text = DataHelper.LanguageFormat("Downloadinfo2", loadMb, totalMb, downspeed);

        // Example: initRatio 0.2 and half the bytes loaded give 0.5 × 0.8 + 0.2 = 0.6.
        float ratio = (float)loadSize / totalSize;
        ratio *= 1f - initRatio;
        ratio += initRatio;

        // Same rule as LoadProcess.UpdatePrecessStep: the target never goes backwards.
        if (stepRatio > progress)
            progress = stepRatio;
        stepRatio = ratio;

        if (stepRatio < progress)
            stepRatio = progress;
        m_UIScripte.m_ProgressBar_patchDL.value = loadMb / totalMb;
    }

    /// <summary>
    /// Reports an unfinished piece: size × process is added to loadSize for the labels and patch
    /// bar only; loadSize and the main-bar target stay unchanged.
    /// </summary>
    public void UpdateProcessInfo(long size, float process)
    {
        UIPreLoading.Instance.UpdateLoadPrecessStep(UIPreLoading.Instance.LoadPrecessStep + 0.01f);
        var mCurSize = (long)(size * process);
        mCurSize += loadSize;
        long Mb = ((long)100 * mCurSize / 1048576);
        int nTmp = System.Convert.ToInt32(Mb);
        float loadMb = (nTmp / (float)100);
        float timedif = loadMb - lastMb;
        float deltaTime = Time.time - lastTime;
        float downspeed = timedif / deltaTime;

        int downspeedTmp = (int)(downspeed * 100);
        downspeed = downspeedTmp / (float)100;

        lastMb = loadMb;
        lastTime = Time.time;

        m_UIScripte.m_patchinfo2.text = DataHelper.LanguageFormat("Downloadinfo2", loadMb, totalMb, downspeed);
        m_UIScripte.m_ProgressBar_patchDL.value = loadMb / totalMb;
    }

    public void Update()
    {
        if (!actived)
            return;

        ShowProgress();
    }

    void ShowProgress()
    {
        if (bEndLoad)
            return;
        if (stepRatio > progress && progress < 1)
            progress += 0.01f;

        m_UIScripte.m_ProgressBar_loading.value = progress;
        // The percentage is truncated, so 0.999 shows 99%.
        m_UIScripte.m_patchpercent.text = (int)(progress * 100) + "%";
        if (progress >= 1f)
        {
            bEndLoad = true;
            // Stops this mode, and UpdateLoadEnd hands the bar back to load mode.
            actived = false;
            UIPreLoading.Instance.UpdateLoadEnd();
        }
    }
}

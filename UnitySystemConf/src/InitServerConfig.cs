/*
 * Drives the startup update flow as a state machine run once per frame: Update dispatches on the
 * static m_state, a bool guard starts each state's work only once, and callbacks from Downloader
 * and ResMgr move the state forward. The flow downloads and unzips the update-info zip, reads its
 * bulletin and server list, then compares the version from version.xml with the stored one. It
 * then either wipes files for a reinstall, waits for StartUpdate to fetch patch zips, or goes
 * straight to loading game data. Each downloaded patch is checked file by file against its
 * filelist.xml, copied into the persistent folder and recorded as the new local version.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.IO;            //获取目录和文件

using System.Security.Cryptography;
using System.Text;


/// <summary>
/// Must sit on a GameObject, because it relies on Update, StartCoroutine and Invoke by method name.
/// </summary>
public class InitServerConfig : MonoBehaviour
{
    /// <summary>
    /// bReInstall and bReUpdate are set by ReVersion from the parsed version strings.
    /// </summary>
    public static bool bReInstall = false;
    public static bool bReUpdate = false;               //大版本更新，奖励通知等处理
    public static bool bChangVersion = false;
    public static bool bIosReview = false;
    /// <summary>
    /// Numeric copy of LastVersion, set in ParseServerData.
    /// </summary>
    public static int m_nLastVersion = 0;
    /// <summary>
    /// Filled from the InstallPackage item whose platform is "laohuap"; the next field takes the
    /// "sanxing" item.
    /// </summary>
    public static string g_InstallPackageUrl = string.Empty;
    public static string g_InstallPackageUrl_sanxing = string.Empty;
    public NoticeData noticeData;
    public Downloader m_downLoader;

    #region 启动

    public ServerConfig serverConfig;
    #endregion

    /// <summary>
    /// Once true, Update returns at once and the whole flow stops. It is set when game data loads
    /// without needing a restart.
    /// </summary>
    public bool bUpdatePackageCompte = false;
    /// <summary>
    /// Set by ReUpdateVersion so the config pass ends in File_ReCheckVersion instead of running a
    /// new version check.
    /// </summary>
    public bool bReCheckVersion = false;

    /// <summary>
    /// Normal order: File_Init, File_UpdateConfig, then (after StartUpdate) File_CheckVersion and
    /// File_Download, ending in File_LoadGameData. File_ReCheckVersion and File_OK follow only a
    /// ReUpdateVersion pass.
    /// </summary>
    public enum eFileSystemState
    {
        File_Unknow = -1,
        File_Init,
        File_UpdateConfig,              //update.cfg 读取成功
        File_CheckVersion,             //检测持久化目录的版本
        File_Download,                 //在持久化目录直接覆盖
        File_LoadGameData,            //加载gamedata
        File_OK,                      //初始化完成

        File_ReCheckVersion,
    }
    public string limitVersion = string.Empty;
    /// <summary>
    /// Relative paths of every verified patch file, each added only once.
    /// </summary>
    public List<string> persistentFiles = new List<string>();
    /// <summary>
    /// Base URLs for the patch zips, read from the PatchServer entries.
    /// </summary>
    public List<string> patchServers = new List<string>();
    /// <summary>
    /// Static, so the current state is shared by every instance and kept across ReInit.
    /// </summary>
    static eFileSystemState m_state = eFileSystemState.File_Unknow;
    /// <summary>
    /// When StartVersion is later than LocalVersion, OnUpdateVersion starts fetching revisions from
    /// it.
    /// </summary>
    public static string StartVersion = string.Empty;
    public static string LastVersion = string.Empty;
    public static string LocalVersion = string.Empty;
    /// <summary>
    /// When false, File_CheckVersion skips straight to File_LoadGameData.
    /// </summary>
    public static bool bUpdateAsset = true;
    /// <summary>
    /// Version read from the current patch's filelist.xml; it becomes the stored local version
    /// after the files are copied.
    /// </summary>
    private string updateVersion = string.Empty;
    /// <summary>
    /// Non-empty means a patch has been unzipped and is waiting for Update to apply it.
    /// </summary>
    private string downloadPath = string.Empty;
    private Revision revision;
    private List<RevisionData> revisionFiles;


    /// <summary>
    /// These guards make each state's one-time work run once, even though Update visits the state
    /// every frame. ReInit clears all three.
    /// </summary>
    private bool bInit = false;
    private bool bUpdateConfig = false;
    private bool bCheckVersion = false;
    /// <summary>
    /// Resets the static and instance fields, then calls Init. Init builds a new Downloader,
    /// NoticeData and ServerConfig and returns the flow to File_Init.
    /// </summary>
    public void ReInit()
    {
        bReInstall = false;
        bReUpdate = false;               //大版本更新，奖励通知等处理
        bChangVersion = false;
        bIosReview = false;
        StartVersion = string.Empty;
        LastVersion = string.Empty;
        m_nLastVersion = 0;
        LocalVersion = string.Empty;
        bUpdateAsset = true;
        bUpdatePackageCompte = false;
        limitVersion = string.Empty;
        persistentFiles.Clear();
        patchServers.Clear();
        updateVersion = string.Empty;
        downloadPath = string.Empty;

        bInit = false;
        bUpdateConfig = false;
        bCheckVersion = false;
        bReCheckVersion = false;

        g_InstallPackageUrl = string.Empty;
        reUpdateReversionDelegate = null; ;

        Init();
    }

    Delegate reUpdateReversionDelegate;
    /// <summary>
    /// Runs the config pass again without a version check. Clearing the server lists lets
    /// ParseServerData refill them, and forcing bUpdateInfoConfig true lets File_Init start the
    /// download on the next frame. msgDelegate is kept for OnReCheckVersionComplete.
    /// </summary>
    public void ReUpdateVersion(OnMsgDelegate msgDelegate = null)
    {
        Mgr.UI.Active(FrameID.FRAME_MSGCDWINDOW, 0);
        bUpdatePackageCompte = false;
        downloadPath = string.Empty;
        bInit = false;
        serverConfig.bUpdateInfoConfig = true;
        bUpdateConfig = false;
        bReCheckVersion = true;

        serverConfig.ReUpdateVersion();
        reUpdateReversionDelegate = msgDelegate;

        m_downLoader.ContinueDownload();
        GotoState(eFileSystemState.File_Init);
    }

    void OnReCheckVersionComplete()
    {
        Mgr.UI.DeActive(FrameID.FRAME_MSGCDWINDOW);
        if (reUpdateReversionDelegate != null)
        {
            // Invoked through reflection with a single null argument, so the delegate must take
            // exactly one parameter.
            reUpdateReversionDelegate.Method.Invoke(reUpdateReversionDelegate.Target, new object[1] { null });
        }
        GotoState(eFileSystemState.File_OK);
    }



    /// <summary>
    /// ServerConfig.Init starts the game_config.xml request, and File_Init waits until that request
    /// sets bUpdateInfoConfig.
    /// </summary>
    public virtual void Init()
    {
        m_downLoader = new Downloader();
        m_downLoader.Init();
        noticeData = new NoticeData();
        noticeData.Init();
        serverConfig = new ServerConfig();
        serverConfig.Init();
        GotoState(eFileSystemState.File_Init);
    }

    public virtual void Update()
    {
        if (bUpdatePackageCompte)
            return;

        // UpdateAssetPackage clears downloadPath before its first yield, so one finished package
        // starts only one coroutine.
        if (downloadPath != string.Empty)
        {
            UIPreLoading.Instance.UpdateLoadPrecessStep(revisionFileSize);
            StartCoroutine(UpdateAssetPackage(downloadPath));
        }

        switch (m_state)
        {
            case eFileSystemState.File_Init:
                // Waits for ServerConfig to finish reading game_config.xml. After OnInit runs,
                // later frames pump the downloader until its callback moves the state on.
                if (!bInit && serverConfig.bUpdateInfoConfig)
                {
                    bInit = true;
                    OnInit();
                }
                else if (bInit)
                {
                    m_downLoader.UpdateDownload();
                }
                break;
            case eFileSystemState.File_UpdateConfig:
                if (!bUpdateConfig)
                {
                    bUpdateConfig = true;
                    InitUpdateConfig();
                }
                break;
            case eFileSystemState.File_CheckVersion:

                if (!bUpdateAsset)
                {
                    GotoState(eFileSystemState.File_LoadGameData);
                    return;
                }

                if (!bCheckVersion)
                {
                    bCheckVersion = true;
                    CheckVersion();
                }
                break;
            case eFileSystemState.File_Download:
                UpdateDownload();
                break;
            #region 读取本地数据
            case eFileSystemState.File_LoadGameData:
                // bUpdateGameConfig is raised when a patch contained game_config.xml or
                // DragonClient.unity3d. In that case the player is asked to confirm a restart
                // instead of the flow being marked complete.
                if (bUpdateGameConfig)
                {
					CSystemTip.Instance.ResetView();
                    string strContext = DataHelper.LanguageFormat("ReStartGame",string.Empty);
                    SystemTipData tipdata = SystemTipData.ParseData(eSystemTipType.SimpleTxt_Confirm, strContext, OnRestartApp);
                    tipdata.strCmd = DataHelper.LanguageFormat("Confirm",string.Empty);
                    Mgr.UI.Active(FrameID.FRAME_SYSTEMTIP, tipdata);
				}
				else
				{
					bUpdatePackageCompte = true;
				}
			
                UIPreLoading.Instance.UpdateLoadEnd();
                break;
            #endregion
            case eFileSystemState.File_OK:
                break;
            case eFileSystemState.File_ReCheckVersion:
                OnReCheckVersionComplete();
                break;

        }
    }

    /// <summary>
    /// Every platform except the web players takes the phone path. InitWeb does nothing, so on web
    /// players the state never leaves File_Init.
    /// </summary>
    void OnInit()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            InitPhone();
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            InitPhone();
        }
        else if (Application.platform == RuntimePlatform.WindowsWebPlayer || Application.platform == RuntimePlatform.OSXWebPlayer)
        {
            InitWeb();
        }
        else
        {
            InitPhone();
        }
    }

    void InitDev()
    {
        string path = ResPathMgr.m_LocalPersistentAssetPath;
        m_downLoader.StartDownload(serverConfig.updateInfoList, path, serverConfig.strUpdateInfoName, null, eDownloadType.Type_Zip, OnLoadUpdateZipComplete, OnLoadFaile);
    }

    void InitPhone()
    {
        string path = ResPathMgr.m_LocalPersistentAssetPath;

        // Downloads the update-info zip into the persistent folder using the URLs listed in
        // game_config.xml. Success unzips it; failure retries.
        m_downLoader.StartDownload(serverConfig.updateInfoList, path, serverConfig.strUpdateInfoName, null, eDownloadType.Type_Zip, OnLoadUpdateZipComplete, OnLoadFaile);
    }

    void InitWeb()
    {
    }

    public void OnLoadUpdateZipComplete(System.Object data)
    {
        UIPreLoading.Instance.LoadProcessInfo(serverConfig.strUpdateInfoName, string.Empty);
        UIPreLoading.Instance.UpdateLoadPrecessStep(0.21f);
        // The extracted files are later read from a folder named like the zip without ".zip".
        string srcFile = ResPathMgr.m_LocalPersistentAssetPath + serverConfig.strUpdateInfoName;
        ZipFile.UnZipFile(srcFile);
        GotoState(eFileSystemState.File_UpdateConfig);
    }

    void OnLoadFaile(System.Object data)
    {
        ILog.Warn("DownLoadFail:" + serverConfig.strUpdateInfoName);
        // Retries the whole download after 5 seconds, calling the method by name; this code sets
        // no retry limit.
        Invoke("InitPhone", 5);
    }

    /// <summary>
    /// Notice and server data are parsed first because the version callback needs limitVersion and
    /// LastVersion from NewUpdateInfo.xml.
    /// </summary>
    void InitUpdateConfig()
    {
        InitNotice();
        InitServerData();
        if (!bReCheckVersion)
            InitVersion();
        else
            GotoState(eFileSystemState.File_ReCheckVersion);
    }

    void InitNotice()
    {
        string strFolderName = serverConfig.strUpdateInfoName.Replace(".zip", string.Empty);
        string strPath = ResPathMgr.m_LocalPersistentAssetPath + strFolderName + "/bulletin.xml";
        string strContent = m_downLoader.LoadFile(strPath);
        noticeData.ParseData(strContent);
    }

    void InitVersion()
    {
        string url = ResPathMgr.GetRemoteAssetPath(ResPathMgr.VersionPath, "version.xml");
        ResMgr.Resource.UFResource.ReqText(url, LoadVersionCompelte);
    }

    /// <summary>
    /// Decides which version counts as local, and whether the persistent folder must be wiped,
    /// before OnUpdateVersion compares it with LastVersion. All version strings must parse as
    /// integers, otherwise int.Parse throws.
    /// </summary>
    void LoadVersionCompelte(string strXml)
    {
        ParseLocalVersion(strXml);
        string strlast = PlayerPrefs.GetString(JsonHashIDs.LocalVersion);

        // No stored version means a first run: record this build's version as both the stream
        // version and the local version, and wipe the persistent folder.
        if (strlast == string.Empty || strlast == null)
        {
            CreateStreamVersion(int.Parse(LocalVersion));
            m_bClearAllPackage = true;
            CreateLocalVersion(LocalVersion);
        }
        else
        {
            string strServerLocalVer = LocalVersion;
            int nlimitVer = int.Parse(limitVersion);
            int nlastVer = int.Parse(strlast);
            int nLocalVer = int.Parse(strServerLocalVer);

            int nLastStreamVersion = PlayerPrefs.GetInt(JsonHashIDs.appPreStreamVersion);

            // && binds tighter than ||, so the stored state resets when the build has reached
            // limitVersion but the stored version is below it, or when the build version differs
            // from the one recorded last time. Example: limit 100, stored 90, build 105 resets;
            // stored 104, build 104, recorded stream 104 keeps 104.
            if ((nLocalVer >= nlimitVer) && (nlastVer < nlimitVer) || (nLastStreamVersion != nLocalVer))
            {
                CreateStreamVersion(nLocalVer);
                m_bClearAllPackage = true;
                CreateLocalVersion(strServerLocalVer);
            }
            else
            {
                // Otherwise the stored version, possibly raised by earlier patches, stays the
                // local version.
                LocalVersion = strlast;
                m_bClearAllPackage = false;

            }
        }
        OnUpdateVersion();
    }

    /// <summary>
    /// Chooses between a full wipe and removing only the unzipped update-info folder in
    /// ClearPackage.
    /// </summary>
    bool m_bClearAllPackage = false;
    /// <summary>
    /// Has three outcomes: a reinstall when the local version is below limitVersion, a patch
    /// download when LastVersion is newer, or else straight to game data. In the patch case the
    /// loading UI gets the total byte size, and the flow waits for StartUpdate.
    /// </summary>
    private void OnUpdateVersion()
    {
        UIPreLoading.Instance.UpdateLoadPrecessStep(0.22f);
        string strFolderName = serverConfig.strUpdateInfoName.Replace(".zip", string.Empty);
        ReVersion();
        if (bReInstall)
        {
            ClearPackage(false);
            UIPreLoading.Instance.ActiveUpdateLoading(bReInstall, bReUpdate, bChangVersion, 0);
        }
        else if (int.Parse(LastVersion) > int.Parse(LocalVersion))
        {
            revision = new Revision();
            string strPath = ResPathMgr.m_LocalPersistentAssetPath + strFolderName + "/" + "Revision.xml";
            revision.Init(strPath);
            string start = LocalVersion;
            // Starts from the later of StartVersion and LocalVersion: local 100 with StartVersion
            // 103 fetches revisions from 103 up to LastVersion.
            if (StartVersion != string.Empty)
            {
                int nStart = Int32.Parse(StartVersion);
                int nCur = Int32.Parse(LocalVersion);
                if (nStart > nCur)
                    start = StartVersion;
            }
            revisionFiles = revision.GetUpdateVersionFiles(start, LastVersion);

            if (m_bClearAllPackage)
                ClearPackage(true);
            else
                ClearPackage(false);

            // With nothing to fetch, the game continues on its current files rather than blocking.
            if (revisionFiles == null || revisionFiles.Count == 0)
            {
                ILog.Warn("update failed, not blocked");
                GotoState(eFileSystemState.File_LoadGameData);
                return;
            }
            long revisionFileSize = 0;

            for (int i = 0; i < revisionFiles.Count; i++)
            {
                revisionFileSize += revisionFiles[i].revisionFile.size;
            }
            UIPreLoading.Instance.ActiveUpdateLoading(bReInstall, bReUpdate, bCheckVersion, revisionFileSize);
        }
        else
        {
            ILog.Debug("GameClient Ver: " + LastVersion);
            if (m_bClearAllPackage)
                ClearPackage(true);
            else
                ClearPackage(false);

            GotoState(eFileSystemState.File_LoadGameData);
        }
    }


    /// <summary>
    /// Called from outside this class to begin patching. It resumes the downloader and lets
    /// File_CheckVersion queue the revision zips.
    /// </summary>
    public void StartUpdate()
    {
        m_downLoader.ContinueDownload();
        GotoState(eFileSystemState.File_CheckVersion);
    }

    /// <summary>
    /// Queues every revision zip against the patch server list, then moves to File_Download to
    /// track progress. UpdateDownLoadEndOne handles each finished zip.
    /// </summary>
    private void CheckVersion()
    {
        ILog.Debug("CheckVersion Start");
        if ((revisionFiles != null) && (revisionFiles.Count > 0))
        {
            ILog.Debug("Update Package Count =" + revisionFiles.Count);
            string strFileName;

            string strPath = ResPathMgr.m_LocalPersistentAssetPath;
            foreach (RevisionData data in revisionFiles)
            {
                strFileName = data.fileName;
                m_downLoader.StartDownload(patchServers, strPath, strFileName, data, eDownloadType.Type_Zip, UpdateDownLoadEndOne);
            }
            GotoState(eFileSystemState.File_Download);
        }
        else
        {
            GotoState(eFileSystemState.File_LoadGameData);
        }
    }

    void InitServerData()
    {
        string strFolderName = serverConfig.strUpdateInfoName.Replace(".zip", string.Empty);
        string strPath = ResPathMgr.m_LocalPersistentAssetPath + strFolderName + "/NewUpdateInfo.xml";

        string strContent = m_downLoader.LoadFile(strPath);
        ParseServerData(strContent);
    }
    /// <summary>
    /// Reads NewUpdateInfo.xml. Missing nodes leave their fields unchanged, the LatestVersion text
    /// must be an integer or Int32.Parse throws, and only an isIosReview value of "1" turns review
    /// mode on.
    /// </summary>
    public void ParseServerData(string strXmlData)
    {
        XMLParser xmlParser = new XMLParser();
        XMLNode xmlNode = xmlParser.Parse(strXmlData);
        XMLNode element = xmlNode.GetNode("Root>0");
        XMLNode node = element.GetNode("LimitVersion>0");
        if (node != null)
        {
            limitVersion = node.GetValue("_text").Trim();
        }
        node = element.GetNode("LatestVersion>0");
        if (node != null)
        {
            string strIosReview = node.GetValue("@isIosReview");
            if (strIosReview == "1")
            {
                bIosReview = true;
            }
            else
            {
                bIosReview = false;
            }

            string startver = node.GetValue("@startVersion");
            if (startver != null && startver != string.Empty)
            {
                StartVersion = startver;
            }
            LastVersion = node.GetValue("_text").Trim();
            m_nLastVersion = Int32.Parse(LastVersion);
        }

        string strAreaList = "AreaList>0>Area>0";
        node = element.GetNode(strAreaList);
        if (node != null)
        {
            XMLNodeList nodeList = node.GetNodeList("PatchServer");
            for (int i = 0, max = nodeList.Count; i < max; i++)
            {
                XMLNode item = nodeList[i] as XMLNode;
                if (item == null)
                    continue;
                string str = item.GetValue("@url");
                // Each url attribute is appended in document order.
                patchServers.Add(str);
            }

            nodeList = node.GetNodeList("Loginserver");
            for (int i = 0, max = nodeList.Count; i < max; i++)
            {
                XMLNode item = nodeList[i] as XMLNode;

                if (item == null)
                    continue;
                serverConfig.AddServer(item);
            }
            // All servers are added to the list first, then indexed by zone id in one pass.
            serverConfig.UpdateServerData();
        }


        strAreaList = "InstallPackage>0";
        node = element.GetNode(strAreaList);
        if (node != null)
        {
            XMLNodeList nItempackList = node.GetNodeList("item");
            for (int i = 0, max = nItempackList.Count; i < max; i++)
            {
                XMLNode item = nItempackList[i] as XMLNode;

                if (item == null)
                    continue;
                string strPlatform = item.GetValue("@platform");
                string strUrl = item.GetValue("@url");
                // Only the two platform values shown are kept; other items are ignored.
                if (strPlatform == "laohuap")
                {
                    g_InstallPackageUrl = strUrl;
                }
                else if (strPlatform == "sanxing")
                {
                    g_InstallPackageUrl_sanxing = strUrl;
                }
            }

        }
    }

    private float m_fCurProcess = 0;
    /// <summary>
    /// Reports progress in steps of 0.05. With the mark at 0.10 and the downloader at 0.17, one
    /// report is sent and the mark moves to 0.15.
    /// </summary>
    private void UpdateDownload()
    {
        m_downLoader.UpdateDownload();
        if (m_downLoader.m_fCurProcess >= m_fCurProcess + 0.05f)
        {
            m_fCurProcess += 0.05f;
            UIPreLoading.Instance.UpdateProcessInfo(m_downLoader.m_CurFileSize, m_downLoader.m_fCurProcess);
        }

        // Completion is judged only by count: the flow moves on once every queued file has been
        // handled.
        if (m_downLoader.m_nCurCount == m_downLoader.m_nTotalCount)
        {
            Debug.Log("Update Package is Complete!");
            GotoState(eFileSystemState.File_LoadGameData);
        }
    }

    long revisionFileSize = 0;

    /// <summary>
    /// For a finished zip, the archive is unzipped and its folder is handed to Update through
    /// downloadPath. The downloader resumes only at the end of UpdateAssetPackage, after the
    /// package is applied. Any other data resumes it here at once.
    /// </summary>
    public void UpdateDownLoadEndOne(System.Object data)
    {
        // Resets the progress mark so reports for the next file start from zero.
        m_fCurProcess = 0;
        DownLoadData dataInfo = data as DownLoadData;
        if ((dataInfo != null) && (dataInfo.type == eDownloadType.Type_Zip))
        {
            ZipFile.UnZipFile(dataInfo.strPersistentPath);
            ILog.Debug("One assetPackage complete:");
            ILog.Debug(dataInfo.strPersistentPath);

            RevisionData revisionData = dataInfo.data as RevisionData;
            revisionFileSize = revisionData.revisionFile.size;
            downloadPath = ResPathMgr.m_LocalPersistentAssetPath + dataInfo.strFile.Replace(".zip", string.Empty);

        }
        else
        {
            m_downLoader.ContinueDownload();
        }
    }

    /// <summary>
    /// Applies one unzipped patch: verify it against filelist.xml, copy it into the persistent
    /// folder, store updateVersion, delete the temporary folder, then resume downloads. Short waits
    /// between steps spread the work over frames. A failed check restarts the app before anything
    /// is copied.
    /// </summary>
    IEnumerator UpdateAssetPackage(string path)
    {
        ILog.Debug("path:" + path);
        downloadPath = string.Empty;
        // strFold is the last path segment plus "/": ".../patch_5" gives "patch_5/".
        int index = path.LastIndexOf("/") + 1;

        string strFold = path.Substring(index, path.Length - index) + "/";

        string filelistPath = path + "/filelist.xml";
        string strVersion = m_downLoader.LoadFile(filelistPath);
        yield return null;
        bool bUpdate = UpdteLocalVersion(strVersion, strFold);
        if (!bUpdate)
        {
            OnRestartApp();
            yield break;
        }

        ILog.Debug("UnZip MoveToPersistent");
        MoveToPersistent(path + "/", ResPathMgr.m_LocalPersistentAssetPath);

        yield return new WaitForSeconds(0.1f);
        // The version is stored only after the copy, so an interrupted copy leaves the earlier
        // version recorded.
        CreateLocalVersion(updateVersion);
        LocalVersion = updateVersion;

        yield return new WaitForSeconds(0.1f);
        DeleteDir(path);

        yield return new WaitForSeconds(0.1f);
        ILog.Debug("UnZip Complete:" + path);
        m_downLoader.ContinueDownload();
    }

    private void OnRestartApp(object obj = null)
    {
		ComFunc.PluginReStart();
    }

    /// <summary>
    /// Both paths are made absolute, and the root gets a trailing separator, so "/data/files2/x"
    /// does not count as inside "/data/files". The comparison is ordinal and case-sensitive, and an
    /// empty base means the current directory.
    /// </summary>
    private static bool IsInsideFolder(string path, string baseFolder)
    {
        string root = Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? "." : baseFolder);
        string sep = Path.DirectorySeparatorChar.ToString();
        string altSep = Path.AltDirectorySeparatorChar.ToString();
        if (!root.EndsWith(sep) && !root.EndsWith(altSep))
        {
            root += sep;
        }
        string full = Path.GetFullPath(path);
        return full.StartsWith(root, StringComparison.Ordinal);
    }

    /// <summary>
    /// Acts only inside the persistent folder, and also removes the sibling ".meta" file of the
    /// same name.
    /// </summary>
    private void DeleteDir(string path)
    {
        if (!IsInsideFolder(path, ResPathMgr.m_LocalPersistentAssetPath))
        {
            ILog.Warn("DeleteDir outside persistent path: " + path);
            return;
        }

        if (Directory.Exists(path))
        {
            Directory.Delete(path, true);
        }

        path += ".meta";
        if (File.Exists(path))
        {
            File.Delete(path);
        }
    }

    /// <summary>
    /// Deletes every file in the tree but leaves the directories in place.
    /// </summary>
    public static void RemoveAllFiles(string path)
    {
        if (!Directory.Exists(path))
            return;

        string[] filelist = Directory.GetFiles(path);
        for (int i = 0; i < filelist.Length; i++)
        {
            if (File.Exists(filelist[i]))
            {
                File.Delete(filelist[i]);
            }
        }
        string[] dilelist = Directory.GetDirectories(path);
        for (int i = 0; i < dilelist.Length; i++)
        {
            RemoveAllFiles(dilelist[i]);
        }
    }

    /// <summary>
    /// Copies rather than moves; UpdateAssetPackage deletes the source tree afterwards with
    /// DeleteDir. filelist.xml and .meta files are skipped, and existing targets are replaced.
    /// </summary>
    private void MoveToPersistent(string sourcePath, string tagetPath)
    {
        if (!Directory.Exists(tagetPath))
        {
            Directory.CreateDirectory(tagetPath);
        }

        DirectoryInfo sourceFolder = new DirectoryInfo(sourcePath);

        FileInfo[] files = sourceFolder.GetFiles();

        foreach (FileInfo file in files)
        {
            if (file.Name == "filelist.xml")
                continue;
            if (file.Extension == ".meta")
                continue;
            string tagetPaht = Path.Combine(tagetPath, file.Name);
            if (File.Exists(tagetPaht))
            {
                File.Delete(tagetPaht);
            }
            file.CopyTo(tagetPaht);
        }

        DirectoryInfo[] dirs = sourceFolder.GetDirectories();
        foreach (DirectoryInfo d in dirs)
        {
            MoveToPersistent(Path.Combine(sourcePath, d.Name), Path.Combine(tagetPath, d.Name));
        }
    }

    /// <summary>
    /// Checks every listed file in order and returns false at the first one that lies outside the
    /// patch folder, has the wrong size, or has a lowercase hex MD5 different from its checksum. A
    /// missing file makes FileStream throw. Along the way it raises reload flags for specific file
    /// names.
    /// </summary>
    public bool UpdteLocalVersion(string strXmlData, string strFold)
    {
        XMLParser xmlParser = new XMLParser();
        XMLNode xmlNode = xmlParser.Parse(strXmlData);
        XMLNode element = xmlNode.GetNode("root>0");
        XMLNode node = element.GetNode("Version>0");
        if (node != null)
        {
            updateVersion = node.GetValue("@public");
        }

        node = element.GetNode("filelist>0");

        if (node != null)
        {

            FileStream fs = null;
            XMLNodeList nodelist = node.GetNodeList("add");
            int max = nodelist.Count;
            for (int i = 0; i < max; i++)
            {
                node = nodelist[i] as XMLNode;

                RevisionFile data = RevisionFile.ParseData(node);

                // These names raise flags read later by InitDependencies and by the restart check
                // in File_LoadGameData. A file matching none of them is only verified.
                if (data.filename == "BaseDepend.unity3d")
                {
                    InitDependencies.bReloadDependRes = true;
                }
                else if (data.filename == "game_config.xml" || data.filename == "DragonClient.unity3d")
                {
                    bUpdateGameConfig = true;
                }
                else if (data.filename == "UI_PreAtlas.unity3d" || data.filename == "CommonAtlas.unity3d" || data.filename == "CommonAtlas2.unity3d" || data.filename == "CommonAtlas3.unity3d")
                {
                    InitDependencies.bReloadCommAtlas = true;
                }
                else if (data.filename == "transedchstr-en.xml" || data.filename == "transedchstr-gat.xml" || data.filename == "transedchstr-gm.xml")
                {
                    InitDependencies.bReloadtransedchstr = true;
                }


                string strPath = ResPathMgr.m_LocalPersistentAssetPath + strFold + data.path.Replace("\\", "/");
                // Rejects listed paths that resolve outside the patch folder, such as one
                // containing "../".
                if (!IsInsideFolder(strPath, ResPathMgr.m_LocalPersistentAssetPath + strFold))
                {
                    ILog.Warn("版本更新文件路径无效：" + data.path);
                    return false;
                }
                fs = new FileStream(strPath, FileMode.Open);
                if (fs.Length != data.size)
                {
                    ILog.Warn("版本更新文件大小未匹配：" + data.path);
                    return false;
                }
                MD5 md5 = new MD5CryptoServiceProvider();

                byte[] retval = md5.ComputeHash(fs);


                fs.Close();

                StringBuilder sb = new StringBuilder();

                for (int j = 0; j < retval.Length; j++)
                {
                    // "x2" gives two lowercase hex digits per byte, so a matching checksum is 32
                    // lowercase hex characters.
                    sb.Append(retval[j].ToString("x2"));
                }

                string strMd = sb.ToString();

                if (strMd != data.checksum)
                {
                    ILog.Warn("版本更新文件Md5未匹配：" + data.path);
                    return false;
                }

                // Keeps each relative path in persistentFiles only once.
                if (persistentFiles.IndexOf(data.path) == -1)
                {
                    persistentFiles.Add(data.path);
                }
            }
        }

        return true;
    }


    private bool bUpdateGameConfig = false;
    public void ParseLocalVersion(string strXmlData)
    {
        XMLParser xmlParser = new XMLParser();
        XMLNode xmlNode = xmlParser.Parse(strXmlData);
        XMLNode element = xmlNode.GetNode("root>0");
        // Takes the version attribute of the root element of version.xml.
        LocalVersion = element.GetValue("@version");
    }

    private void CreateLocalVersion(string version)
    {
        PlayerPrefs.SetString(JsonHashIDs.LocalVersion, version);
        PlayerPrefs.Save();
    }

    private void CreateStreamVersion(int version)
    {
        PlayerPrefs.SetInt(JsonHashIDs.appPreStreamVersion, version);
        PlayerPrefs.Save();
    }


    void GotoState(eFileSystemState state)
    {
        m_state = state;
    }


    /// <summary>
    /// Needs limitVersion, LocalVersion and LastVersion to be integers at least three characters
    /// long. A local version below limitVersion forces a reinstall. Otherwise a difference in the
    /// first three characters marks a major update: "10305" against "10299" compares "103" with
    /// "102".
    /// </summary>
    private void ReVersion()
    {
        // True exactly when the latest and local version strings are equal.
        bChangVersion = LastVersion.Equals(LocalVersion);
        int serverVersion = int.Parse(limitVersion);
        int localVersion = int.Parse(LocalVersion);
        if (localVersion < serverVersion)
        {
            bReInstall = true;
            bReUpdate = true;
        }
        else
        {
            bReInstall = false;
            string lastServer = LastVersion.Substring(0, 3);
            string lastLocal = LocalVersion.Substring(0, 3);
            if (!lastServer.Equals(lastLocal))
            {
                bReUpdate = true;
            }
        }
    }

    /// <summary>
    /// true empties every file under the persistent folder, after stripping its trailing separator;
    /// false removes only the unzipped update-info folder.
    /// </summary>
    private void ClearPackage(bool bReInstall)
    {
        if (bReInstall)
        {
            string strFolderName = ResPathMgr.m_LocalPersistentAssetPath;
            strFolderName = strFolderName.Substring(0, strFolderName.Length - 1);
            RemoveAllFiles(strFolderName);
        }
        else
        {
            string strFolderName = serverConfig.strUpdateInfoName.Replace(".zip", string.Empty);
            DeleteDir(ResPathMgr.m_LocalPersistentAssetPath + strFolderName);
        }
    }
}

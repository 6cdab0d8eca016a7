/*
 * Notice panel driven by a small state machine: GotoState only records the next state, and each
 * Update tick runs the handler for the current state, guarded by one-shot flags. Loading an image
 * first looks for a cached local file and otherwise starts a download, pumping the shared
 * downloader from Update until a success or failure callback moves the state on. Finished loads
 * show the texture on the activity or bulletin widget, then pass through State_Ok to State_End,
 * where Update does nothing further.
 */
using UnityEngine;
using System.Collections.Generic;
using ResMgr;
using Resource = ResMgr.Resource;

class UINoticePanel : UIBasePanel
{
    private UI_NoticeUI m_script;

    private NoticeData noticeData;


    public enum eState
    {
        State_Unknow = -1,
        State_Init,
        State_LoadAct,
        State_LoadNotice,
        State_SaveImg,
        State_Ok,
        State_End,
    }

    /// <summary>
    /// The state that started the current load; ShowImg uses it to pick the target widget, since
    /// callbacks run after the load began.
    /// </summary>
    private eState loadImgState = eState.State_Unknow;
    private eState state = eState.State_Unknow;
    private string strTypeFold = string.Empty;
    private string strFileName = string.Empty;
    /// <summary>
    /// One-shot guards that let each state's start action run on the first tick only; Destory
    /// clears these, while bStateOk and bDownLoadUpdate keep their values.
    /// </summary>
    private bool bInit = false;
    private bool bLoadAct = false;
    private bool bLoadNotice = false;
    private bool bSave = false;
    private bool bStateOk = false;
    private Texture texture;
    /// <summary>
    /// Path handed to the last load, later used by Destory to unload the texture: the cached file
    /// path when one existed, otherwise m_LocalPersistentPath.
    /// </summary>
    private string m_strImgPath;


    /// <summary>
    /// Set once a download starts; while it is true, the load states pump the downloader on every
    /// later tick.
    /// </summary>
    private bool bDownLoadUpdate = false;


    public UINoticePanel(FrameID id, Enum_PrefabName _resName, eUIPrioType _impower = eUIPrioType.Prio_Default)
         : base(id, _resName, _impower)
     {        
         bHistory = false;
     }


    protected override void InitView()
    {
        base.InitView();

        // Shared with Mgr.Instance.initServer, so the panel shows whatever that object parsed.
        noticeData = Mgr.Instance.initServer.noticeData;

        m_script = FrameObj.GetComponent<UI_NoticeUI>();

        UIEventListener.Get(m_script.m_Button_Close).onClick = OnCloseHandler;
        UIEventListener.Get(m_script.m_tog_Act).onClick = OnBtnMusic;
        UIEventListener.Get(m_script.m_tog_Updata).onClick = OnBtnMusic;
    }

    /// <summary>
    /// The target widget is chosen by loadImgState; outside the two load states nothing is shown.
    /// </summary>
    void ShowImg(string fileName, Texture texture)
    {
        if (loadImgState == eState.State_LoadAct)
        {
            m_script.m_actTxture.mainTexture = texture;
        }
        else if (loadImgState == eState.State_LoadNotice)
        {
            m_script.m_updateTxture.mainTexture = texture;
        }
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        m_script.m_Label_ActText.text = noticeData.strActContent;
    }

    void OnInit()
    {
        // Init leads directly to State_Ok; image loading runs only when state is set to
        // State_LoadAct or State_LoadNotice.
        GotoState(eState.State_Ok);
    }
    
    
    void OnBtnMusic(GameObject go)
    {
        
    }

    void LoadImg(string typeFole, string url, string fileName)
    {


        // Recorded before requesting, so completion callbacks know which widget to fill.
        loadImgState = state;
        strTypeFold = typeFole;
        strFileName = fileName;

        string strPath;
        
        bool bLocalFileExist = ResPathMgr.CheckLocalPersistentFile(strTypeFold, strFileName);
        
        if (bLocalFileExist)
        {
            strPath = ResPathMgr.GetRemotePersistentPath(typeFole, fileName);            
            
			Resource.UFResource.ReqTexture(strPath, LoadLocalImgCompelte, null, false);
        }
        else
        {
			bDownLoadUpdate = true;
			Downloader downLoader = Mgr.Instance.initServer.m_downLoader;
			strPath = ResPathMgr.m_LocalPersistentPath;
			
			// The activity image is tried at every server of the activity url list, the bulletin
			// image at the url passed in; the file is the fileName passed in.
			downLoader.StartDownload(loadImgState == eState.State_LoadAct ? noticeData.actBgUrlList : new List<string> { url }, strPath , fileName, "img/", eDownloadType.Type_Texture, 
			LoadRemoteImgCompelte, LoadRemoteImgFail, false);
			
			// Called once here, then every tick from Update while bDownLoadUpdate is true.
			downLoader.UpdateDownload();
        }

        m_strImgPath = strPath;
    }

    void LoadLocalImgCompelte(Texture texture)
    {
        ShowImg(strFileName, texture);
        // A local hit skips State_SaveImg and moves on to State_Ok through SaveImgComplte.
        SaveImgComplte(null);
    }

    void LoadRemoteImgCompelte(object obj)
    {
        // The texture is kept and shown on the next tick in State_SaveImg, not inside the
        // callback.
        texture = obj as Texture;
        bSave = true;

        GotoState(eState.State_SaveImg);
    }

    void LoadRemoteImgFail(object data)
    {
        // A failed download shows no image and finishes through State_Ok.
        GotoState(eState.State_Ok);
    }

    void OnSaveImg()
    {
        // 显示已经缓存的
        ShowImg(strFileName, texture);

        SaveImgComplte(null);
    }

    void SaveImgComplte(object data)
    {
        if (!bLoadNotice)
        {
            GotoState(eState.State_Ok);
        }
        else
        {
            GotoState(eState.State_Ok);
        }
    }


    void OnSateOk()
    {
    }


    void OnCloseHandler(GameObject go)
    {
        Mgr.UI.DeActive(FrameID.FRAME_NOTICE);

        Destory();
    }

    public override void Destory()
    {
        // 重置数据
        base.Destory();
        bInit = false;
        bLoadAct = false;
        bLoadNotice = false;
        bSave = false;
        state = eState.State_Unknow;

        // 资源释放
        Resource.UFResource.UnLoadAsset(Resource.UFResUseType.Prefab_Texture, Resource.UFResourceObjectType.Texture, m_strImgPath, true);
    }


    public override void Update()
    {
        base.Update();

        // While state is State_Unknow or State_End the default branch runs and nothing happens.
        switch (state)
        {
            case eState.State_Init:
                {
                    if (!bInit)
                    {
                        bInit = true;
                        OnInit();
                    }
                }
                break;

            case eState.State_LoadAct:
                {
                    if (!bLoadAct)
                    {
                        bLoadAct = true;

                        LoadImg("img/", noticeData.actBgUrlList[0], noticeData.strActBgName);
                    }
                    else
                    {
                        // Later ticks in a load state only pump an active download; the load's
                        // callbacks change the state.
                        if (bDownLoadUpdate)
                        {
                            Mgr.Instance.initServer.m_downLoader.UpdateDownload();
                        }
                    }
                }
                break;

            case eState.State_LoadNotice:
                {
                    if (!bLoadNotice)
                    {
                        bLoadNotice = true;

                        LoadImg("img/", noticeData.strBulletinBgUrl, noticeData.strBulletBgName);
                    }
                    else
                    {
                        if (bDownLoadUpdate)
                        {
                            Mgr.Instance.initServer.m_downLoader.UpdateDownload();
                        }
                    }
                }
                break;

            case eState.State_SaveImg:
                {
                    // bSave is set by the download callback; OnSaveImg then moves the state on, so
                    // it runs once.
                    if (bSave)
                    {
                        OnSaveImg();
                    }
                }
                break;

            case eState.State_Ok:
                {
                    if (!bStateOk)
                    {
                        OnSateOk();
                    }

                    // 不要让他停留在ok状态, 不然窗口收不到tick
                    GotoState(eState.State_End);
                }
                break;

            default:
                {
                }
                break;
        }
    }

    /// <summary>
    /// Only records the state; its action runs on the next Update.
    /// </summary>
    void GotoState(eState value)
    {
        state = value;
    }
}

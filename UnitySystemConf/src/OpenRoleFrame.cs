/*
 * Drives the hero attribute screen, whose four tabs (suit, charm, lord, treasure) each open or
 * close companion panels through Mgr.UI. Opening runs ActiveComplete, which binds the root and
 * component (Creat), shifts edge widgets for the screen (SetScreenAdapt), wires the click handlers
 * and starts the background effect load (Show). Active then picks the tab from its argument or
 * from the remembered subType and refreshes the four red marks. Each tab method restyles the tab
 * row, closes the other tabs' panels, toggles part of the effect and opens its own panel. Close
 * and BackHeroInfo tear down the companion panels and the floating number effects.
 */
using System;
using UnityEngine;
using Game;

class OpenRoleFrame : UIBasePanel //打开英雄属性界面
{

    /// <summary>
    /// Last selected tab; Active falls back to it when called with a null argument, so reopening
    /// restores the previous tab.
    /// </summary>
    eRoleFrameSubType subType;
    /// <summary>
    /// Shared instance: the constructor overwrites it, so the most recently built frame is the one
    /// Instance returns.
    /// </summary>
    public static OpenRoleFrame m_OpenRoleFrame = null;
    /// <summary>
    /// Root object of the prefab, taken from FrameObj in Creat; stays null until the first
    /// ActiveComplete.
    /// </summary>
    public GameObject mUI_RoleFrame;
    public UI_RoleFrameUI m_RoleFrameInfo = null;
    /// <summary>
    /// Background effect instantiated by CreatEffectCallBack; null until the async load finishes,
    /// so ChangeEffect checks it before use.
    /// </summary>
    GameObject m_Effect = null;

    /// <summary>
    /// Set once the three original local positions below are captured, so later adapt passes offset
    /// from the prefab's positions.
    /// </summary>
    private bool bInitScreenAdapt = false;
    private Vector3 m_TopBGVec3;
    private Vector3 m_Anchor_LeftVec3;
    private Vector3 m_Button_Back2HeroInfoVec3;
    public OpenRoleFrame(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        // Registers this object as the shared instance that Instance hands out.
        m_OpenRoleFrame = this;
        bHistory = true;
        bFullScreenUI = true;
    }

    /// <summary>
    /// Creat must run before Show, because Show reads m_RoleFrameInfo, which Creat assigns; the
    /// resource bar frame is activated last.
    /// </summary>
    protected override void ActiveComplete()
    {
        Creat();

        base.ActiveComplete();

        Show();

        Mgr.UI.Active(FrameID.FRAME_RESOURCEBAR, null);
    }
    public override void DeInitView()
    {
        base.DeInitView();
    }
    //创建实例
    public static OpenRoleFrame Instance()
    {
        // Builds the frame lazily on first request with the role frame id and prefab; later calls
        // return the same object.
        if (m_OpenRoleFrame == null)
        {
            m_OpenRoleFrame = new OpenRoleFrame(FrameID.FRAME_ROlEFRAME, Enum_PrefabName.UI_RoleFrame, eUIPrioType.Prio_Default);
        }

        return m_OpenRoleFrame;
    }

    /// <summary>
    /// Binds only once: the null check on mUI_RoleFrame makes repeated activations reuse the cached
    /// component and skip the first adapt pass.
    /// </summary>
    public void Creat()
    {

        //创建角色信息
        if (mUI_RoleFrame == null)
        {
            mUI_RoleFrame = FrameObj;
            m_RoleFrameInfo = mUI_RoleFrame.GetComponent<UI_RoleFrameUI>();

            SetScreenAdapt();
        }
    }

  
    /// <summary>
    /// Moves the top background by the adapt Y delta, the left anchor by the X delta, and the back
    /// button by X while moving it down by Y.
    /// </summary>
    public override void SetScreenAdapt()
    {
        // Nothing to move before Creat has bound the component.
        if (m_RoleFrameInfo == null)
        {
            return;
        }
        ScreenAdapt screenAdapt = GUIRoot.Instance.GetScreenAdapt();
        // Skipped when the screen adapt is not full screen but uses camera FOV.
        if (!screenAdapt.m_bUseFullScreen && screenAdapt.m_bUseCameraFov)
        {
            return;
        }
        // The originals are read only once; for example a top background at y=300 with delta 20
        // lands at 320 on every call instead of 340, 360 and so on.
        if (!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;
            m_TopBGVec3 = m_RoleFrameInfo.m_TopBG.transform.localPosition;
            m_Anchor_LeftVec3 = m_RoleFrameInfo.m_Anchor_Left.transform.localPosition;
            m_Button_Back2HeroInfoVec3 = m_RoleFrameInfo.m_Button_Back2HeroInfo.transform.localPosition;
        }
        m_RoleFrameInfo.m_TopBG.transform.localPosition = new Vector3(m_TopBGVec3.x, m_TopBGVec3.y + screenAdapt.m_fAdaptDeltaY, m_TopBGVec3.z);
        m_RoleFrameInfo.m_Anchor_Left.transform.localPosition = new Vector3(m_Anchor_LeftVec3.x + screenAdapt.m_fAdaptDeltaX, m_Anchor_LeftVec3.y, m_Anchor_LeftVec3.z);
        m_RoleFrameInfo.m_Button_Back2HeroInfo.transform.localPosition = new Vector3(m_Button_Back2HeroInfoVec3.x + screenAdapt.m_fAdaptDeltaX, m_Button_Back2HeroInfoVec3.y - screenAdapt.m_fAdaptDeltaY, m_Button_Back2HeroInfoVec3.z);
    }

    /// <summary>
    /// 开启界面时
    /// </summary>
    /// <param name="arg">打开时显示的子界面类型</param>
    public override void Active(object arg)
    {
        base.Active(arg);

        // The argument is read as the integer value of eRoleFrameSubType; Type_Default and unknown
        // values leave the tabs as they are.
        eRoleFrameSubType eactiveSubType;
        if (arg == null)
        {
            eactiveSubType = subType;
        }
        else
        {
            eactiveSubType = (eRoleFrameSubType)((int)arg);
        }

        switch (eactiveSubType)
        {
            case eRoleFrameSubType.Type_Suit:
                // If the frame root does not exist yet, Suit only records the subtype and returns.
                Suit(null);
                break;
            case eRoleFrameSubType.Type_Lord:
                Lord(null);
                break;
            case eRoleFrameSubType.Type_Charm:
                Charm(null);
                break;
            case eRoleFrameSubType.Type_Tresure://打开宝物界面
                Tresure(null);
                break;
            case eRoleFrameSubType.Type_Default:
            default:
                break;
        }

        // All four marks are recomputed on each activation, whichever tab was chosen.
        RefreshRedSuit();
        RefreshRedTreasure();
        RefreshRedLord();
        RefreshRedCharm();
    }
    //刷新红点 衣服
    public void RefreshRedSuit()
    {
        // The mark's current enabled state is kept so the aggregate red mark is refreshed only
        // when this mark actually changes.
        bool oldRedMark = m_RoleFrameInfo.m_Sprite_SuitMark.enabled;
        bool newRedMark = StaticMethod.BeRedSuit();
        m_RoleFrameInfo.m_Sprite_SuitMark.enabled = newRedMark;
        if (oldRedMark != newRedMark)
            StaticMethod.RefreshRedLead();
    }

    //刷新红点 宝物
    public void RefreshRedTreasure()
    {
        bool oldRedMark = m_RoleFrameInfo.m_Sprite_TresureMark.enabled;
        bool newRedMark = StaticMethod.BeRedTreasure();
        m_RoleFrameInfo.m_Sprite_TresureMark.enabled = newRedMark;
        if (oldRedMark != newRedMark)
            StaticMethod.RefreshRedLead();
    }

    //刷新红点 帝王
    public void RefreshRedLord()
    {
        bool oldRedMark = m_RoleFrameInfo.m_Sprite_LordMark.enabled;
        bool newRedMark = StaticMethod.BeRedLord();
        m_RoleFrameInfo.m_Sprite_LordMark.enabled = newRedMark;
        if (oldRedMark != newRedMark)
            StaticMethod.RefreshRedLead();
    }

    //刷新红点 称号
    public void RefreshRedCharm()
    {
        bool oldRedMark = m_RoleFrameInfo.m_Sprite_CharmMark.enabled;
        bool newRedMark = StaticMethod.BeRedCharm();
        m_RoleFrameInfo.m_Sprite_CharmMark.enabled = newRedMark;
        if (oldRedMark != newRedMark)
            StaticMethod.RefreshRedLead();
    }

    /// <summary>
    /// 显示界面信息
    /// </summary>
    private void Show()
    {
        mUI_RoleFrame.SetActive(true);

        // Handlers are assigned with '=', so activating again replaces the old delegates instead
        // of adding duplicates.
        UIEventListener.Get(m_RoleFrameInfo.m_SuitButton).onClick = Suit;
        UIEventListener.Get(m_RoleFrameInfo.m_CharmButton).onClick = Charm;
        UIEventListener.Get(m_RoleFrameInfo.m_LordButton).onClick = Lord;
        UIEventListener.Get(m_RoleFrameInfo.m_TresureButton).onClick = Tresure;
        UIEventListener.Get(m_RoleFrameInfo.m_Button_Back2HeroInfo).onClick = BackHeroInfo;
        UIEventListener.Get(m_RoleFrameInfo.m_CloseButton).onClick = Close;
        // The effect loads asynchronously; until CreatEffectCallBack runs, m_Effect is null and
        // ChangeEffect does nothing.
        ResourceManager.Instance.AddTaskLoad("common_jm_shizhuangbeijing", CreatEffectCallBack);
        //切换按钮选中状态
        m_RoleFrameInfo.m_SuitButton.GetComponent<UIButton>().isEnabled = false;
        m_RoleFrameInfo.m_CharmButton.GetComponent<UIButton>().isEnabled = true;
        m_RoleFrameInfo.m_LordButton.GetComponent<UIButton>().isEnabled = true;
        m_RoleFrameInfo.m_TresureButton.GetComponent<UIButton>().isEnabled = true;
        m_RoleFrameInfo.m_SuitButtonSelBG.gameObject.SetActive(true);
        m_RoleFrameInfo.m_CharmButtonSelBG.gameObject.SetActive(false);
        m_RoleFrameInfo.m_LordButtonSelBG.gameObject.SetActive(false);
        m_RoleFrameInfo.m_TresureButtonSelBG.gameObject.SetActive(false);
        m_RoleFrameInfo.m_Label_SuitButton.color = new Color(1.0f, 1.0f, 1.0f);
        m_RoleFrameInfo.m_Label_CharmButton.color = new Color(0.78039217f, 0.7372549f, 0.69411767f);
        m_RoleFrameInfo.m_Label_LordButton.color = new Color(0.78039217f, 0.7372549f, 0.69411767f);
        m_RoleFrameInfo.m_Label_TresureButton.color = new Color(0.78039217f, 0.7372549f, 0.69411767f);
    }

    /// <summary>
    /// 衣服
    /// </summary>
    private void Suit(GameObject go = null)
    {
        // subType is set before the null check, so the choice is remembered even when the frame
        // root is not ready.
        subType = eRoleFrameSubType.Type_Suit;
        if (!mUI_RoleFrame)
        {
            return;
        }
        mUI_RoleFrame.SetActive(true);
        //切换按钮选中状态
        m_RoleFrameInfo.m_SuitButton.GetComponent<UIButton>().isEnabled = false;
        m_RoleFrameInfo.m_CharmButton.GetComponent<UIButton>().isEnabled = true;
        m_RoleFrameInfo.m_LordButton.GetComponent<UIButton>().isEnabled = true;
        m_RoleFrameInfo.m_TresureButton.GetComponent<UIButton>().isEnabled = true;
        m_RoleFrameInfo.m_SuitButtonSelBG.gameObject.SetActive(true);
        m_RoleFrameInfo.m_CharmButtonSelBG.gameObject.SetActive(false);
        m_RoleFrameInfo.m_LordButtonSelBG.gameObject.SetActive(false);
        m_RoleFrameInfo.m_TresureButtonSelBG.gameObject.SetActive(false);
        m_RoleFrameInfo.m_Label_SuitButton.color = new Color(1.0f, 1.0f, 1.0f);
        m_RoleFrameInfo.m_Label_CharmButton.color = new Color(0.78039217f, 0.7372549f, 0.69411767f);
        m_RoleFrameInfo.m_Label_LordButton.color = new Color(0.78039217f, 0.7372549f, 0.69411767f);
        m_RoleFrameInfo.m_Label_TresureButton.color = new Color(0.78039217f, 0.7372549f, 0.69411767f);
        // Suit and Charm share the FRAME_SUIT panel, so only the lord rank and treasure panels are
        // closed here.
        if (Mgr.UI.GetPanel<LordRank>(FrameID.FRAME_LORDRANK).Actived)
        {
            Mgr.UI.GetPanel<LordRank>(FrameID.FRAME_LORDRANK).CloseLordRank(null);
        }

        if (Mgr.UI.GetPanel<Treasure>(FrameID.FRAME_TREASURE).Actived)
        {
            Mgr.UI.GetPanel<Treasure>(FrameID.FRAME_TREASURE).CloseTreasure(null);
        }
        // Suit and charm show the effect's mx_03 child, while lord and treasure hide it.
        ChangeEffect(true);

        Mgr.UI.Active(FrameID.FRAME_SUIT, null);
        // Switches the shared panel to its suit view; Charm uses CharmInterFace on the same panel.
        Mgr.UI.GetPanel<OpenHeroSuit>(FrameID.FRAME_SUIT).SuitInterFace(null);
        // Floating numbers and the suit panel's effects are cleared after each tab switch.
        EffectTextDestroy();
    }

    /// <summary>
    /// 称号
    /// </summary>
    public void Charm(GameObject go = null)
    {
        // A locked function returns before subType or any styling changes, so the previous tab
        // stays selected.
        if (!FunctionOpenLvl.CheckIsOpen(FunctionOpenLvl.PanelName.PN_CharmButton, true))
        {
            return;
        }
        subType = eRoleFrameSubType.Type_Charm;
        mUI_RoleFrame.SetActive(true);
        //切换按钮选中状态
        m_RoleFrameInfo.m_SuitButton.GetComponent<UIButton>().isEnabled = true;
        m_RoleFrameInfo.m_CharmButton.GetComponent<UIButton>().isEnabled = false;
        m_RoleFrameInfo.m_LordButton.GetComponent<UIButton>().isEnabled = true;
        m_RoleFrameInfo.m_TresureButton.GetComponent<UIButton>().isEnabled = true;
        m_RoleFrameInfo.m_SuitButtonSelBG.gameObject.SetActive(false);
        m_RoleFrameInfo.m_CharmButtonSelBG.gameObject.SetActive(true);
        m_RoleFrameInfo.m_LordButtonSelBG.gameObject.SetActive(false);
        m_RoleFrameInfo.m_TresureButtonSelBG.gameObject.SetActive(false);
        m_RoleFrameInfo.m_Label_SuitButton.color = new Color(0.78039217f, 0.7372549f, 0.69411767f);
        m_RoleFrameInfo.m_Label_CharmButton.color = new Color(1.0f, 1.0f, 1.0f);
        m_RoleFrameInfo.m_Label_LordButton.color = new Color(0.78039217f, 0.7372549f, 0.69411767f);
        m_RoleFrameInfo.m_Label_TresureButton.color = new Color(0.78039217f, 0.7372549f, 0.69411767f);

        if (Mgr.UI.GetPanel<LordRank>(FrameID.FRAME_LORDRANK).Actived)
        {
            Mgr.UI.GetPanel<LordRank>(FrameID.FRAME_LORDRANK).CloseLordRank(null);
        }
        if (Mgr.UI.GetPanel<Treasure>(FrameID.FRAME_TREASURE).Actived)
        {
            Mgr.UI.GetPanel<Treasure>(FrameID.FRAME_TREASURE).CloseTreasure(null);
        }
        ChangeEffect(true);
        Mgr.UI.Active(FrameID.FRAME_SUIT, null);
        Mgr.UI.GetPanel<OpenHeroSuit>(FrameID.FRAME_SUIT).CharmInterFace(null);
        EffectTextDestroy();
    }

    /// <summary>
    /// 帝王
    /// </summary>
    public void Lord(GameObject go = null)
    {
        // Same unlock gate as Charm, checked against the lord button entry.
        if (!FunctionOpenLvl.CheckIsOpen(FunctionOpenLvl.PanelName.PN_LordButton, true))
        {
            return;
        }
        subType = eRoleFrameSubType.Type_Lord;
        mUI_RoleFrame.SetActive(true);
        //切换按钮选中状态
        m_RoleFrameInfo.m_SuitButton.GetComponent<UIButton>().isEnabled = true;
        m_RoleFrameInfo.m_CharmButton.GetComponent<UIButton>().isEnabled = true;
        m_RoleFrameInfo.m_LordButton.GetComponent<UIButton>().isEnabled = false;
        m_RoleFrameInfo.m_TresureButton.GetComponent<UIButton>().isEnabled = true;
        m_RoleFrameInfo.m_SuitButtonSelBG.gameObject.SetActive(false);
        m_RoleFrameInfo.m_CharmButtonSelBG.gameObject.SetActive(false);
        m_RoleFrameInfo.m_LordButtonSelBG.gameObject.SetActive(true);
        m_RoleFrameInfo.m_TresureButtonSelBG.gameObject.SetActive(false);
        m_RoleFrameInfo.m_Label_SuitButton.color = new Color(0.78039217f, 0.7372549f, 0.69411767f);
        m_RoleFrameInfo.m_Label_CharmButton.color = new Color(0.78039217f, 0.7372549f, 0.69411767f);
        m_RoleFrameInfo.m_Label_LordButton.color = new Color(1.0f, 1.0f, 1.0f);
        m_RoleFrameInfo.m_Label_TresureButton.color = new Color(0.78039217f, 0.7372549f, 0.69411767f);

        // The lord tab owns FRAME_LORDRANK, so the shared suit panel and the treasure panel are
        // closed first.
        if (Mgr.UI.GetPanel<OpenHeroSuit>(FrameID.FRAME_SUIT).Actived)
        {
            Mgr.UI.GetPanel<OpenHeroSuit>(FrameID.FRAME_SUIT).Close(null);
        }
        if (Mgr.UI.GetPanel<Treasure>(FrameID.FRAME_TREASURE).Actived)
        {
            Mgr.UI.GetPanel<Treasure>(FrameID.FRAME_TREASURE).CloseTreasure(null);
        }
        ChangeEffect(false);
        Mgr.UI.Active(FrameID.FRAME_LORDRANK, null);
        EffectTextDestroy();
    }

    /// <summary>
    /// 宝物界面
    /// </summary>
    public void Tresure(GameObject go = null)
    {
        // Treasure stays locked while the ordinary ectype index is below 15 on map 1; a message
        // tip is shown and the tab is not switched.
        if (UnitySystemConf.SystemData.m_ucNowOrdinaryEctypeIndex < 15 && UnitySystemConf.SystemData.m_ucNowOrdinaryMapID == 1)
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10032);
            return;
        }
        subType = eRoleFrameSubType.Type_Tresure;
        mUI_RoleFrame.SetActive(true);
        //切换按钮选中状态
        m_RoleFrameInfo.m_SuitButton.GetComponent<UIButton>().isEnabled = true;
        m_RoleFrameInfo.m_CharmButton.GetComponent<UIButton>().isEnabled = true;
        m_RoleFrameInfo.m_LordButton.GetComponent<UIButton>().isEnabled = true;
        m_RoleFrameInfo.m_TresureButton.GetComponent<UIButton>().isEnabled = false;
        m_RoleFrameInfo.m_SuitButtonSelBG.gameObject.SetActive(false);
        m_RoleFrameInfo.m_CharmButtonSelBG.gameObject.SetActive(false);
        m_RoleFrameInfo.m_LordButtonSelBG.gameObject.SetActive(false);
        m_RoleFrameInfo.m_TresureButtonSelBG.gameObject.SetActive(true);
        m_RoleFrameInfo.m_Label_SuitButton.color = new Color(0.78039217f, 0.7372549f, 0.69411767f);
        m_RoleFrameInfo.m_Label_CharmButton.color = new Color(0.78039217f, 0.7372549f, 0.69411767f);
        m_RoleFrameInfo.m_Label_LordButton.color = new Color(0.78039217f, 0.7372549f, 0.69411767f);
        m_RoleFrameInfo.m_Label_TresureButton.color = new Color(1.0f, 1.0f, 1.0f);

        // Closes the suit and lord rank panels before the treasure panel is activated.
        if (Mgr.UI.GetPanel<OpenHeroSuit>(FrameID.FRAME_SUIT).Actived)
        {
            Mgr.UI.GetPanel<OpenHeroSuit>(FrameID.FRAME_SUIT).Close(null);
        }
        if (Mgr.UI.GetPanel<LordRank>(FrameID.FRAME_LORDRANK).Actived)
        {
            Mgr.UI.GetPanel<LordRank>(FrameID.FRAME_LORDRANK).CloseLordRank(null);
        }
        ChangeEffect(false);

        Mgr.UI.Active(FrameID.FRAME_TREASURE, null);
        EffectTextDestroy();
    }

    /// <summary>
    /// Toggles the mx_03 child of the loaded background effect; a no-op until the effect has
    /// loaded.
    /// </summary>
    private void ChangeEffect(bool bFlag)
    {
        if (m_Effect)
        {
            GameObject go = m_Effect.transform.FindChild("mx_03").gameObject;
            if (go != null)
            {
                go.SetActive(bFlag);
            }
        }
    }


    /// <summary>
    /// The treasure panel and this frame are deactivated first, then the suit panel is asked to
    /// return to hero info.
    /// </summary>
    private void BackHeroInfo(GameObject go)
    {
        EffectTextDestroy();
        Mgr.UI.DeActive(FrameID.FRAME_TREASURE);
        DeActive();
        Mgr.UI.GetPanel<OpenHeroSuit>(FrameID.FRAME_SUIT).BackHeroInfo(null);
    }

    //关闭界面
    private void Close(GameObject go)
    {

        //关闭资源条(如果之前是打开着的)
        if (UISceneLoading.Instance.m_SceneType != SceneType.mainCity && !Mgr.UI.GetPanel<MapFrame>(FrameID.MAP_FRAME).m_mainlistOpend)
        {
            Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).Close();
        }

        //关闭此界面
        if (Mgr.UI.GetFrame(FrameID.FRAME_ROlEFRAME).Actived)
        {
            Mgr.UI.DeActive(FrameID.FRAME_ROlEFRAME);
        }

        //关闭按钮动画重置
        UIPlayTween[] tweenList1 = m_RoleFrameInfo.m_SuitButton.GetComponents<UIPlayTween>();
        foreach (UIPlayTween tween in tweenList1)
        {
            tween.Play(false);
        }
        //关闭按钮动画重置
        UIPlayTween[] tweenList2 = m_RoleFrameInfo.m_CharmButton.GetComponents<UIPlayTween>();
        foreach (UIPlayTween tween in tweenList2)
        {
            tween.Play(false);
        }
        //关闭按钮动画重置
        UIPlayTween[] tweenList3 = m_RoleFrameInfo.m_LordButton.GetComponents<UIPlayTween>();
        foreach (UIPlayTween tween in tweenList3)
        {
            tween.Play(false);
        }
        //关闭按钮动画重置
        UIPlayTween[] tweenList4 = m_RoleFrameInfo.m_TresureButton.GetComponents<UIPlayTween>();
        foreach (UIPlayTween tween in tweenList4)
        {
            tween.Play(false);
        }

        //衣服 称号 帝王 宝物界面关闭
        if (Mgr.UI.GetPanel<OpenHeroSuit>(FrameID.FRAME_SUIT).Actived)
        {
            Mgr.UI.GetPanel<OpenHeroSuit>(FrameID.FRAME_SUIT).Close(null);
        }
        EffectTextDestroy();
        Mgr.UI.DeActive(FrameID.FRAME_TREASURE);
        // Returns to the previous linked panel after this frame and its companions are closed.
        Mgr.UI.ShowLastLinkAndClosePanel(frameID, string.Empty);


        // Two atlas prefabs are unloaded from the pool when the frame closes.
        UIPrefabPool.Instance().UnLoadUIPrefab(Enum_PrefabName.UI_Atlas_GunMap1, true);
        UIPrefabPool.Instance().UnLoadUIPrefab(Enum_PrefabName.UI_Atlas_GunMap2, true);
    }

    /// <summary>
    /// Load callback for the background effect. A null result only logs; a second callback after
    /// the effect exists is ignored.
    /// </summary>
    private void CreatEffectCallBack(UnityEngine.Object obj)
    {
        if (null == obj)
        {
            ILog.Debug("Load Model common_jm_shizhuangbeijing failed!");
            return;
        }
        if (!m_Effect)
        {
            m_Effect = UnityEngine.Object.Instantiate(obj,Vector3.zero,Quaternion.identity) as GameObject;
            // Parented under the background sprite at local z 100 with unit scale, then its render
            // order is set ahead of that sprite.
            m_Effect.transform.parent = m_RoleFrameInfo.m_Sprite_bg.transform;
            m_Effect.transform.localPosition = new Vector3(0, 0, 100);
            m_Effect.transform.localScale = Vector3.one;

            if (m_RoleFrameInfo && m_RoleFrameInfo.m_Sprite_bg)
            {
                ChangeRenderQueue.SetGoBeforeTarget(m_Effect, m_RoleFrameInfo.m_Sprite_bg);
            }
        }
    }

    
    //销毁特效
    private void EffectTextDestroy()
    {
        UINumber[] tmNumberTweeners = m_RoleFrameInfo.gameObject.GetComponentsInChildren<UINumber>(true);
        for (int i = 0; i < tmNumberTweeners.Length; i++)
        {
            GameObject.Destroy(tmNumberTweeners[i].gameObject);
        }

        // The cast yields null when that frame is missing or is not an OpenHeroSuit, so the effect
        // cleanup is skipped.
        OpenHeroSuit suitFrame = Mgr.UI.GetFrame(FrameID.FRAME_SUIT) as OpenHeroSuit;
        if (suitFrame != null)
        {
            for (int i = 0; i < suitFrame.m_EffectList.Count; i++)
            {
                GameObject.Destroy(suitFrame.m_EffectList[i]);
            }
            // Clearing the list drops the destroyed objects so later cleanups do not touch them
            // again.
            suitFrame.m_EffectList.Clear();
        }
    }

}

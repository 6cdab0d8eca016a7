/*
 * Drives a full-screen map panel for a staged crusade activity whose progress,
 * SystemGlobal.m_activity.m_NowProgress, is grouped in threes: each map shows three monster points
 * and then a chest. Activation hides the frame until the road-map atlas loads; the load callback
 * runs Create, which wires buttons once, places anchors from the map and road-group tables,
 * rebuilds the MonMgr and refreshes widgets through Show. Handlers send sweep, restart and
 * chest-award requests to the server, while CrusadeRestartSucceed and OnChestGet apply the
 * results. Map changes run through a curtain tween whose dark callback swaps map and monsters and
 * whose bright callback sends them onward.
 */
using System.Collections.Generic;
using UnityEngine;

class SpringHunting : UIBasePanel
{
    //Panel内容主链接
    public UI_ActSpringHuntingUI m_uiActSpringHunting = null;
    public GameObject m_actSpringHunting = null;

    //地图好像只有number是2的变量是有用的
    private int m_Num = 2;

    /// <summary>
    /// Holds the monsters and hero movement for the current map. It is released and rebuilt in
    /// Create and OnScreenToDark, released in DeActive, and ticked from Update.
    /// </summary>
    private MonMgr m_MonMgr = new MonMgr();
    /// <summary>
    /// Z value given to every position this class places on the map; the tables supply only x and
    /// y.
    /// </summary>
    int modelZ = 0;

    /// <summary>
    /// Set when a chest award request is sent from OpenChest and cleared in OnChestGet when the run
    /// continues to the next map.
    /// </summary>
    public bool GetChestFlag = false;
    [HideInInspector]
    public UIWidget effectPosobj = null; // 点击特效所放位置

    /// <summary>
    /// Filled asynchronously by PlayBattleEff once the _keepBattleEff resource loads; chestEff is
    /// filled the same way by PlayChestEff.
    /// </summary>
    public GameObject battleEff;    // 点击特效
    public GameObject chestEff = null;      // 地图上宝箱处的特效
    public GameObject m_goCrusadeConfirm = null;
    GameObject m_goCrusadeReward = null;
    public bool bIsNeedPlayAnim = false;    // 是否需要播放动画
    private bool bInitComplete = false;
    /// <summary>
    /// Sweep threshold: IsNeedSweep requires the history maximum to exceed it. It starts at 0 and
    /// is reloaded from the parameter table on every Show, with a key that depends on the VIP
    /// level.
    /// </summary>
    private int m_icanSweepMinuse = 0;
    /// <summary>
    /// Set by the constructor and by GetInstance, so it always refers to the most recently
    /// constructed panel.
    /// </summary>
    private static SpringHunting m_Instance = null;
    /// <summary>
    /// Guards the one-time capture of the top group's original position, so repeated adaptation
    /// does not add the delta on top of an already shifted value.
    /// </summary>
    private bool bInitScreenAdapt = false;
    private Vector3 m_GameObject_TopVec3 = new Vector3();
    /// <summary>
    /// Resource names loaded by InitBattleEff and InitChestEff; the loaded objects are instantiated
    /// by the matching Play callbacks.
    /// </summary>
    public string _keepBattleEff = "common_ui_SpringHunting_BattleOn";
    public string _keepChestEff = "common_ui_SpringHunting_ChestOn";
    /// <summary>
    /// Filled by InitBattlePointName with one label object per anchor, in the order monster 1, 2,
    /// 3, then chest. ShowBattlePointName treats index 3 as the chest slot.
    /// </summary>
    public List<GameObject> m_lBattlePointName = new List<GameObject>();
    /// <summary>
    /// VIP threshold that gates resetting, selects the sweep parameter key in Show, and adds the
    /// reset case in IsNeedRedPointShow.
    /// </summary>
    public byte VIP8 = 8;
    int m_iSpringHuntingOpenLV = 25;//限时活动（开始征程）的开放等级
    /// <summary>
    /// Records itself as the static instance, so a later GetInstance returns this panel rather than
    /// building another; the panel has a back button and is full screen.
    /// </summary>
    public SpringHunting(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        m_Instance = this;
        bHistory = true;                    //需要返回按钮  
        bFullScreenUI = true;     //全屏
    }

    public MonMgr GetMonMgr
    {
        get { return m_MonMgr; }
    }
    /// <summary>
    /// Lazily builds a panel with the fixed spring-hunting frame and prefab if none has been
    /// constructed yet.
    /// </summary>
    public static SpringHunting GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new SpringHunting(FrameID.FRAME_SPRINGHUNTING, Enum_PrefabName.UI_ActSpringHunting, eUIPrioType.Prio_Default);
        }
        return m_Instance;
    }


    /// <summary>
    /// The frame stays hidden until the road-map atlas finishes loading; OnLoadImgComplete then
    /// shows it and calls Create with the pending animation flag.
    /// </summary>
    protected override void ActiveComplete()
    {
        base.ActiveComplete();

        // 在图片加载完成回调之前，隐藏整个面板
        frameObj.SetActive(false);

        // 加载图片资材
        UIDyAtlas.Instance.SetAtlas(m_uiActSpringHunting.m_RoadMap, Enum_PrefabName.UI_Atlas_ActSpringHunting, string.Empty, OnLoadImgComplete);
        // Marks the current view source; DeActive resets it to none.
        BetterMain.m_viewFrom = ViewFrom.springhunt;
    }

    /// <summary>
    /// 加载图片完成回调
    /// </summary>
    void OnLoadImgComplete()
    {
        frameObj.SetActive(true);
        Create(bIsNeedPlayAnim);
    }

    /// <summary>
    /// The atlas is released only while the panel is marked active, so deactivating an inactive
    /// panel does not release it.
    /// </summary>
    public override void DeActive()
    {
        if (actived)
            UIDyAtlas.Instance.DeactiveAtlas(Enum_PrefabName.UI_Atlas_ActSpringHunting);

        base.DeActive();
        BetterMain.m_viewFrom = ViewFrom.none;
        // Monsters are released and memory collection is requested after the base deactivation;
        // Create rebuilds the monsters on the next open.
        m_MonMgr.Release();
        Mgr.UI.GCMemory();
    }

    /// <summary>
    /// Places the three monster anchors, the chest anchor and six player nodes at x,y pairs from
    /// the road-group table reached through the map table; e.g. m_MonsterPos1 = {120, -40} moves
    /// MonsterPos1 to (120, -40, 0).
    /// </summary>
    public void InitAllPoint(int mapID)
    {
        // 用mapid表获得：1怪物的站位配置表ID、2场景配置表ID、3宝箱的站位配置表ID
        CData_SpringHuntingMapCfg_Element eleCfg = CData_SpringHuntingMapCfg.GetInstance().GetValue_ByID(mapID);
        // A missing map entry, road group or any checked array shorter than m_Num returns before
        // the first move, so either all checked anchors move or none do.
        if (eleCfg.GetError()) return;
        // 添加一个保护，防止出现m_MonsterFaceTo长度越界
        if (eleCfg.m_MonFaceTo1.Length < m_Num || eleCfg.m_MonFaceTo1.Length < m_Num || eleCfg.m_MonFaceTo1.Length < m_Num || eleCfg.m_ChestFaceTo.Length < m_Num) return;

        // 设置路组
        CData_SpringHuntingRoadGroup_Element eleRoad = CData_SpringHuntingRoadGroup.GetInstance().GetValue_ByID(eleCfg.m_RoadGroup);
        if (eleRoad.GetError()) return;
        // 添加一个保护，防止出现m_RoadGroup长度越界
        if (eleRoad.m_MonsterPos1.Length < m_Num || eleRoad.m_MonsterPos2.Length < m_Num || eleRoad.m_MonsterPos3.Length < m_Num
            || eleRoad.m_ChestPos.Length < m_Num || eleRoad.m_PlayerNode0.Length < m_Num || eleRoad.m_PlayerNode1.Length < m_Num
            || eleRoad.m_PlayerNode2.Length < m_Num || eleRoad.m_PlayerNode3.Length < m_Num || eleRoad.m_PlayerNode4.Length < m_Num)
            return;

        // Only indices 0 and 1 are read, which the m_Num length check above protects for the
        // checked arrays.
        Vector3 monstpos1 = new Vector3(eleRoad.m_MonsterPos1[0], eleRoad.m_MonsterPos1[1], modelZ);
        Vector3 monstpos2 = new Vector3(eleRoad.m_MonsterPos2[0], eleRoad.m_MonsterPos2[1], modelZ);
        Vector3 monstpos3 = new Vector3(eleRoad.m_MonsterPos3[0], eleRoad.m_MonsterPos3[1], modelZ);
        Vector3 chestpos = new Vector3(eleRoad.m_ChestPos[0], eleRoad.m_ChestPos[1], modelZ);

        m_uiActSpringHunting.m_MonsterPos1.transform.localPosition = monstpos1;
        m_uiActSpringHunting.m_MonsterPos2.transform.localPosition = monstpos2;
        m_uiActSpringHunting.m_MonsterPos3.transform.localPosition = monstpos3;
        m_uiActSpringHunting.m_ChestPos.transform.localPosition = chestpos;

        Vector3 NodePos0 = new Vector3(eleRoad.m_PlayerNode0[0], eleRoad.m_PlayerNode0[1], modelZ);
        Vector3 NodePos1 = new Vector3(eleRoad.m_PlayerNode1[0], eleRoad.m_PlayerNode1[1], modelZ);
        Vector3 NodePos2 = new Vector3(eleRoad.m_PlayerNode2[0], eleRoad.m_PlayerNode2[1], modelZ);
        Vector3 NodePos3 = new Vector3(eleRoad.m_PlayerNode3[0], eleRoad.m_PlayerNode3[1], modelZ);
        Vector3 NodePos4 = new Vector3(eleRoad.m_PlayerNode4[0], eleRoad.m_PlayerNode4[1], modelZ);
        Vector3 NodePos5 = new Vector3(eleRoad.m_PlayerNode5[0], eleRoad.m_PlayerNode5[1], modelZ);

        m_uiActSpringHunting.m_PlayerNode0.transform.localPosition = NodePos0;
        m_uiActSpringHunting.m_PlayerNode1.transform.localPosition = NodePos1;
        m_uiActSpringHunting.m_PlayerNode2.transform.localPosition = NodePos2;
        m_uiActSpringHunting.m_PlayerNode3.transform.localPosition = NodePos3;
        m_uiActSpringHunting.m_PlayerNode4.transform.localPosition = NodePos4;
        m_uiActSpringHunting.m_PlayerNode5.transform.localPosition = NodePos5;

    }

    /// <summary>
    /// Caches the frame and its UI component. The double-reward label is filled from the
    /// ActiveDouble entry for active ID 2 and hidden when its multiple is 1; e.g. a multiple of 2
    /// shows it.
    /// </summary>
    protected override void InitView()
    {
        m_actSpringHunting = FrameObj;
        if (null == m_actSpringHunting)
            return;

        m_uiActSpringHunting = m_actSpringHunting.GetComponent<UI_ActSpringHuntingUI>();

        CData_ActiveDouble_Element Element = CData_ActiveDouble.GetInstance().GetValue_ByActiveID(2);
        if (!Element.GetError())
        {
            m_uiActSpringHunting.m_Label_DoubleMarkDec.text = Element.m_ActiveDes;
            m_uiActSpringHunting.m_Label_DoubleMarkDec.gameObject.SetActive(Element.m_Multiple == 1 ? false : true);
        }
    }

    /// <summary>
    /// Rebuilds the map view for the current progress. Controls are set up only on the first call;
    /// later calls only rebuild the monsters and refresh the widgets.
    /// </summary>
    public void Create(bool bPlayAnim = true)
    {
        // Cleared so that a later atlas-load callback does not replay the intro animation unless a
        // caller sets the flag again.
        bIsNeedPlayAnim = false;
        // 初始化所有控件
        if (!bInitComplete)
        {
            // Set before the setup runs, so button listeners, curtain callbacks, point labels and
            // effect loads are registered only once per panel.
            bInitComplete = true;
            m_actSpringHunting.transform.parent = Mgr.UI.Root.transform;
            m_actSpringHunting.transform.localScale = Vector3.one;

            // 注册事件
            UIEventListener.Get(m_uiActSpringHunting.m_Button_close).bPlayBtnMusic = false;
            UIEventListener.Get(m_uiActSpringHunting.m_Button_close).onClick = CloseSprintHunting;
            UIEventListener.Get(m_uiActSpringHunting.m_Button_Help).onClick = ShowReadme;
            UIEventListener.Get(m_uiActSpringHunting.m_Button_Chest).onClick = OpenChest;
            UIEventListener.Get(m_uiActSpringHunting.m_Button_Battle).onClick = OpenBattleInfo;
            UIEventListener.Get(m_uiActSpringHunting.m_Button_Shop).onClick = OpenSpringHuntingShop;          
            UIEventListener.Get(m_uiActSpringHunting.m_Button_Reward).onClick = OpenReward;
            UIEventListener.Get(m_uiActSpringHunting.m_Button_RankView).onClick = OpenRewardView;
            UIEventListener.Get(m_uiActSpringHunting.m_Button_Sweep).onClick = OpenSweep;
            // Reset first opens a confirmation dialog; the request is sent only from
            // OnResetConfirmClicked.
            UIEventListener.Get(m_uiActSpringHunting.m_Button_Reset).onClick = ShowCrusadeConfirm;

            // 初始化地图切换黑幕
            InitMapCurtainAnim();
            // 初始化战力限制Tips
            InitBattlePointName();
            InitBattleEff();
            InitChestEff();

            // 设置面板适配
            SetScreenAdapt();
        }

        // Anchors and monsters use the next map while the chest is not yet ready to open; e.g.
        // NowProgress 4 with the chest not ready gives map 4/3 + 1 = 2, and once it is ready gives
        // map 1.
        m_MonMgr.Release();
        InitAllPoint(GetMapID(!m_MonMgr.IsReadyToOpenChest()));
        m_MonMgr.Create(GetMapID(!m_MonMgr.IsReadyToOpenChest()), bPlayAnim);

        Show();
        m_actSpringHunting.SetActive(true);
        if (bPlayAnim)
            PlayAnim();

        // Switches the resource bar to the spring-hunt coin; CloseSprintHunting sets it back to
        // CT_NULL.
        Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).ShowSpecialCoin(CResourceBar.CoinType.CT_SpringHunt);
        //ios安全审核关闭  帮助按钮
        m_uiActSpringHunting.m_Button_Help.SetActive(!InitServerConfig.bIosReview);
    }


    /// <summary>
    /// Sends the sweep request only when IsNeedSweep allows it. The sweep panel is flagged as
    /// started before the request goes out, so it is ready when the reply arrives.
    /// </summary>
    public void OpenSweep(GameObject go)
    {
        if (!IsNeedSweep())
            return;
        // 设置扫荡页面显示信息
        SpringHuntingSweep panelSweep = Mgr.UI.GetPanel<SpringHuntingSweep>(FrameID.FRAME_SPRINGHUNTINGSWEEP);
        if (panelSweep != null)
            panelSweep.springHuntingSweepStart = true;
        CSMsgReqCrusadeSweep reqmsg = new CSMsgReqCrusadeSweep();
        object[] parameter = new object[1] { reqmsg };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_CRUSADE_SWEEP, parameter);
    }

    // 看当前是否是最后一关
    public bool IsLastSpringHuntingEctype()
    {
        // The current stage counts as last when the crusade table has no entry for the next
        // progress; e.g. with entries up to 30 and NowProgress 30, looking up 31 fails and this
        // returns true.
        int nextProgress = SystemGlobal.m_activity.m_NowProgress + 1;
        CData_EctypeCrusade_Element EctypeEle = CData_EctypeCrusade.GetInstance().GetValue_ByID(nextProgress);
        if (EctypeEle.GetError())
            return true;
        return false;
    }

    /// <summary>
    /// Runs after a chest has been collected. When the activity has reached its end, the effects
    /// and monsters are hidden and the run stops; otherwise the chest flag is cleared, the monster
    /// manager is told to change map, and the hero moves on.
    /// </summary>
    public void OnChestGet()
    {
        bool isSpringEnd = m_MonMgr.IsSpringHuntingEnd();
        m_uiActSpringHunting.m_SpringEnd.SetActive(isSpringEnd);

        // 如果到一定荣誉值告一段落
        if (isSpringEnd)
        {
            SetBattleEffVisible(false);
            SetChestEffVisible(false);
            GetMonMgr.ShowAllMon(false);
            return;
        }

        // 开宝箱播放的动画完成后，需要走到下一个怪物的位置
        GetChestFlag = false;
        // ChangeMapFlag is set before GoToNextDst so that the movement which follows leads into a
        // map change.
        GetMonMgr.ChangeMapFlag = true;
        GetMonMgr.ShowAllMon(false);
        GetMonMgr.GoToNextDst();
    }


    // 开始征程的重置Button被点击时
    public void OpenReset(GameObject go)
    {
        // Only the request is sent here; the local progress reset happens in
        // CrusadeRestartSucceed.
        if (!CanReset())
            return;

        CSMsgRequestCrusadeRestart reqmsg = new CSMsgRequestCrusadeRestart();
        object[] parameter = new object[1] { reqmsg };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_CRUSADE_RESTART, parameter);
    }

    /// <summary>
    /// 是否需要显示扫荡按钮
    /// </summary>
    /// <returns></returns>
    public bool IsNeedSweep()
    {
        // A sweep is needed only at progress 0 with a history maximum above the threshold; e.g.
        // threshold 10, history 15 and progress 0 give true, and once progress reaches 1 it gives
        // false.
        bool bRet = (SystemGlobal.m_activity.m_HistoryMaxProgress > m_icanSweepMinuse);
        bRet &= (SystemGlobal.m_activity.m_NowProgress == 0);
        return bRet;
    }

    /// <summary>
    /// All three checks must pass: VIP level at least VIP8, m_ucCrusadeRestartNum equal to 0, and
    /// no pending sweep. Any nonzero restart count blocks the reset.
    /// </summary>
    public bool CanReset()
    {
        // vip等级不够，不能重置
        if (UnitySystemConf.SystemData.m_ucVipLv < VIP8)
            return false;
        // 重置次数用完，不能重置
        if (SystemGlobal.m_activity.m_ucCrusadeRestartNum > 0)
            return false;
        // 需要扫荡，不能重置
        if (IsNeedSweep())
            return false;
        return true;
    }


    /// <summary>
    /// Shows the pooled confirmation dialog under GUIRoot. Its diamond-purchase button is reused as
    /// the confirm button, and its texts come from the ResetConfirmText and Confirm attribute
    /// entries.
    /// </summary>
    public void ShowCrusadeConfirm(GameObject go)
    {
        m_goCrusadeConfirm = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_MessageConfirm, GUIRoot.Instance.gameObject);
        if (m_goCrusadeConfirm)
        {
            UI_MessageConfirmUI messageConfirm = m_goCrusadeConfirm.GetComponent<UI_MessageConfirmUI>();
            if (messageConfirm)
            {
                CData_AttributeName_Element EleConformText = DataHelper.GetValue_ByIndex_AttributeName("ResetConfirmText");
                if (EleConformText.GetError())
                    return;

                CData_AttributeName_Element EleConfirm = DataHelper.GetValue_ByIndex_AttributeName("Confirm");
                if (EleConfirm.GetError())
                    return;

                messageConfirm.m_Label_MessageConfirmText.text = EleConformText.m_Name;
                messageConfirm.m_Label_BuyDiamond.text = EleConfirm.m_Name;
                // The handlers are assigned rather than added, so reopening the dialog replaces
                // them instead of stacking callbacks.
                UIEventListener.Get(messageConfirm.m_Button_BuyDiamond).onClick = OnResetConfirmClicked;
                UIEventListener.Get(messageConfirm.m_Button_BuyCancel).onClick = OnResetCancelClicked;
            }
        }
    }


    /// <summary>
    /// OpenReset checks CanReset again before sending the request; the dialog is hidden in either
    /// case.
    /// </summary>
    public void OnResetConfirmClicked(GameObject go)
    {
        OpenReset(null);
        m_goCrusadeConfirm.SetActive(false);
    }

    public void OnResetCancelClicked(GameObject go)
    {
        m_goCrusadeConfirm.SetActive(false);
    }
    //开始征程的重置Button点击成功后，要成功那个点击结果
    public void CrusadeRestartSucceed()
    {
        // Local state is cleared to match the restart: progress, the chest award flag, every
        // hurt-blood entry and each hero's boss tower hurt HP are set to 0.
        SystemGlobal.m_activity.m_NowProgress = 0;
        SystemGlobal.m_activity.m_ucCrusadeEctypeAwardFlag = 0;
        for (int i = 0; i < SystemGlobal.m_activity.m_vecHurtBlood.Count; ++i )
            SystemGlobal.m_activity.m_vecHurtBlood[i] = 0;
        foreach (var p in UnitySystemConf.SystemData.m_heroInfos)
        {
            p.Value.m_uiBossTowerHurtHP = 0;
        }
        
        // The buttons are toggled directly; ShowSweepText at the end then sets the sweep button's
        // visibility from IsNeedSweep again.
        m_uiActSpringHunting.m_Button_Reset.SetActive(false);
        m_uiActSpringHunting.m_Button_Sweep.SetActive(true);

        // 播放地图切换黑幕动画
        PlayMapCurtainAnim();

        // The curtain tween started above calls OnScreenToDark and OnScreenToBright later, once
        // its tweens finish.
        SetSpringEndState();
        ShowSweepText();
    }

    /// <summary>
    /// Writes the sweep target into the sweep label and shows the sweep button only when a sweep is
    /// needed.
    /// </summary>
    public void ShowSweepText()
    {
        CData_AttributeName_Element Ele_AttributeName = DataHelper.GetValue_ByIndex_AttributeName("ActSpringHuntingSweepTo");
        if (!Ele_AttributeName.GetError())
        {
            // The target is the history maximum minus the threshold; e.g. history 15 with
            // threshold 10 puts 5 into the format string.
            string str = string.Format(Ele_AttributeName.m_Name, SystemGlobal.m_activity.m_HistoryMaxProgress - m_icanSweepMinuse);
            m_uiActSpringHunting.m_Label_Sweep.text = str;
        }
        m_uiActSpringHunting.m_Button_Sweep.SetActive(IsNeedSweep());
    }

    /// <summary>
    /// Shifts the top group down by the adapter's Y delta.
    /// </summary>
    public override void SetScreenAdapt()
    {
        if (m_uiActSpringHunting == null)
            return;

        ScreenAdapt Adapt = GUIRoot.Instance.GetScreenAdapt();
        // Nothing is moved when the screen is not full screen and camera FOV adaptation is in use.
        if (!Adapt.m_bUseFullScreen && Adapt.m_bUseCameraFov)
            return;

        // Because the original position is captured only once, every call sets y to original +
        // delta instead of adding the delta again; e.g. an original y of 300 with a delta of 40
        // gives 340 on each call.
        if (!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;
            m_GameObject_TopVec3 = m_uiActSpringHunting.m_GameObject_Top.transform.localPosition;
        }

        float fPosX = m_GameObject_TopVec3.x;
        float fPosY = m_GameObject_TopVec3.y + Adapt.m_fAdaptDeltaY;
        float fPosZ = m_GameObject_TopVec3.z;

        m_uiActSpringHunting.m_GameObject_Top.transform.localPosition = new Vector3(fPosX, fPosY, fPosZ);
    }

    /// <summary>
    /// Maps progress to a map ID in groups of three. With bNextRoad the next map is used, except on
    /// the last stage.
    /// </summary>
    public int GetMapID(bool bNextRoad = true)
    {
        int iMapID = 0;
        // 若当前不是在小宝箱处于激活状态，那么就地图ID就需要加1
        int roadOffset = bNextRoad == true ? 1 : 0;
        // 如果是最后一关，地图ID肯定保持当前路上的，就是进度除掉3
        roadOffset = IsLastSpringHuntingEctype() ? 0 : roadOffset;
        // Example: NowProgress 5 gives 5/3 = 1, plus 1 for the next road, so map 2; on the last
        // stage the offset is 0 and the result is map 1.
        iMapID = SystemGlobal.m_activity.m_NowProgress / 3 + roadOffset;

        return iMapID;
    }

    /// <summary>
    /// Returns the road group of the current map, or of the next map until this road's chest has
    /// been collected.
    /// </summary>
    public int GetRoadGroup()
    {
        int iRoadGroup = 0;
        // Example: NowProgress 4 with the chest not yet collected looks up map 4/3 + 1 = 2 and
        // returns its road group.
        int roadOffset = m_MonMgr.IsThisRoadChestGet() == true ? 0 : 1;
        iRoadGroup = SystemGlobal.m_activity.m_NowProgress / 3 + roadOffset;

        // If that map entry is missing, road group 1 is returned.
        CData_SpringHuntingMapCfg_Element eleCfg = CData_SpringHuntingMapCfg.GetInstance().GetValue_ByID(iRoadGroup);
        if (eleCfg.GetError())
            return 1;

        return eleCfg.m_RoadGroup;
    }


    // 初始化地图切换黑幕播放动画对应的事件
    public void InitMapCurtainAnim()
    {
        // Connects the curtain's TweenAlpha components: group 0 (to dark) calls OnScreenToDark and
        // group 1 (to bright) calls OnScreenToBright. It is called only from Create's first-time
        // setup block.
        if (m_uiActSpringHunting)
        {
            TweenAlpha[] TweenComponents = m_uiActSpringHunting.m_Sprite_MapChangeCurtain.GetComponents<TweenAlpha>();
            if (TweenComponents != null)
            {
                foreach (TweenAlpha tweenAlpha in TweenComponents)
                {
                    if (tweenAlpha.tweenGroup == 0)     // 从白到黑的切换动画
                        EventDelegate.Add(tweenAlpha.onFinished, OnScreenToDark);
                    if (tweenAlpha.tweenGroup == 1)     // 从黑到白的切换动画
                        EventDelegate.Add(tweenAlpha.onFinished, OnScreenToBright);
                }
            }
        }
    }





    #region 操作地图上路的函数

    /// <summary>
    /// Plays the player clip for a road node, named from the road group and node; e.g. road group 2
    /// and node 3 give "SpringHunting_Road2_3".
    /// </summary>
    public void SetRoadAnimRun(int node)
    {
        // "SpringHunting_Road"1_1"
        string nodeStr = "SpringHunting_Road" + GetRoadGroup() + "_" + node;
        if (!m_uiActSpringHunting)
            return;

        // When no clip has that name nothing happens; otherwise the player is reset to the origin
        // and the clip plays once, stopping any other clip.
        if (m_uiActSpringHunting.m_PlayerPos.animation[nodeStr])
        {
            m_uiActSpringHunting.m_PlayerPos.gameObject.transform.localPosition = Vector3.zero;
            m_uiActSpringHunting.m_PlayerPos.animation[nodeStr].wrapMode = WrapMode.Once;
            m_uiActSpringHunting.m_PlayerPos.animation.Play(nodeStr, PlayMode.StopAll);
        }
    }

    #endregion

    #region 战斗node上的特效操作
    /// <summary>
    /// Places the click-effect anchor at the first monster position and starts loading the battle
    /// effect. effectPosobj is set to the curtain sprite here, and the load callbacks do nothing
    /// while it is unset.
    /// </summary>
    public void InitBattleEff()
    {
        Vector3 vec = m_uiActSpringHunting.m_MonsterPos1.transform.localPosition;
        effectPosobj = m_uiActSpringHunting.m_Sprite_MapChangeCurtain;
        m_uiActSpringHunting.m_ClickEffPos.transform.localPosition = new Vector3(vec.x, vec.y, modelZ);

        // PlayBattleEff receives the loaded object when the load completes, so battleEff stays
        // null until then.
        Game.ResourceManager.Instance.AddTaskLoad(_keepBattleEff, PlayBattleEff);
    }

    /// <summary>
    /// Same as InitBattleEff, but places the anchor at the chest position and loads the chest
    /// effect.
    /// </summary>
    public void InitChestEff()
    {
        Vector3 vec = m_uiActSpringHunting.m_ChestPos.transform.localPosition;
        effectPosobj = m_uiActSpringHunting.m_Sprite_MapChangeCurtain;
        m_uiActSpringHunting.m_ClickEffPos.transform.localPosition = new Vector3(vec.x, vec.y, modelZ);

        Game.ResourceManager.Instance.AddTaskLoad(_keepChestEff, PlayChestEff);
    }
    /// <summary>
    /// Instantiates the loaded battle effect, orders its rendering in front of the road map, and
    /// parents it under the click-effect offset with its local transform reset.
    /// </summary>
    private void PlayBattleEff(UnityEngine.Object obj)
    {
        if (!effectPosobj)
            return;
        if (obj == null)
            return;

        // Later visibility changes go through SetBattleEffVisible, which toggles the parent anchor
        // rather than this instance.
        battleEff = UnityEngine.Object.Instantiate(obj, Vector3.zero, Quaternion.identity) as GameObject;
        ChangeRenderQueue.SetGoBeforeTarget(battleEff, m_uiActSpringHunting.m_RoadMap);
        battleEff.transform.parent = m_uiActSpringHunting.m_ClickEffOffset.transform;
        battleEff.transform.localPosition = Vector3.zero;
        battleEff.transform.localScale = Vector3.one;

    }

    /// <summary>
    /// Same steps as PlayBattleEff, but the instance is parented under the chest click-effect
    /// offset.
    /// </summary>
    private void PlayChestEff(UnityEngine.Object obj)
    {
        if (!effectPosobj)
            return;

        if (obj == null)
            return;

        chestEff = UnityEngine.Object.Instantiate(obj, Vector3.zero, Quaternion.identity) as GameObject;
        ChangeRenderQueue.SetGoBeforeTarget(chestEff, m_uiActSpringHunting.m_RoadMap);
        chestEff.transform.parent = m_uiActSpringHunting.m_ChestClickEffOffset.transform;
        chestEff.transform.localPosition = Vector3.zero;
        chestEff.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// Shows the curtain and enables every alpha tween on it. Their finish callbacks, registered in
    /// InitMapCurtainAnim, drive the map swap; Show hides the curtain again afterwards.
    /// </summary>
    public void PlayMapCurtainAnim()
    {
        if (!m_uiActSpringHunting)
            return;

        TweenAlpha[] TweenComponents = m_uiActSpringHunting.m_Sprite_MapChangeCurtain.GetComponents<TweenAlpha>();
        if (TweenComponents != null)
        {
            m_uiActSpringHunting.m_Sprite_MapChangeCurtain.gameObject.SetActive(true);
            foreach (TweenAlpha tweenAlpha in TweenComponents)
                tweenAlpha.enabled = true;
        }
    }

    /// <summary>
    /// 地图幕布聚集，这之后才会开始切图
    /// </summary>
    public void OnScreenToDark()
    {
        // While the screen is dark: the road sprite is swapped, the hero is reset, the anchor
        // labels are refreshed, and the anchors and monsters are rebuilt for the new map.
        SetRoadMapCurtain(true);
        ShowBattlePointName();
        m_MonMgr.SetHeroToIntialPos();

        // When a map change is ready, bNextRoad is true, so GetMapID(false) picks the map of the
        // current progress group; otherwise the next map is used, as in Create.
        bool bNextRoad = m_MonMgr.IsReadyToChangeMap();
        InitAllPoint(GetMapID(!bNextRoad));
        m_MonMgr.Release();
        m_MonMgr.Init(GetMapID(!bNextRoad), false);

        m_MonMgr.ShowAllMon(true);
        // 设置战斗特效参数
        GetInstance().SetBattleEffPos();
        // Exactly one effect is visible: the chest effect during a map change, the battle effect
        // otherwise.
        GetInstance().SetBattleEffVisible(!bNextRoad);

        // 设置宝箱特效参数
        GetInstance().SetChestEffPos();
        GetInstance().SetChestEffVisible(bNextRoad);
    }

    /// <summary>
    /// Sets the road sprite from the map table. The map is the current one after the chest is
    /// collected and the next one before; a missing map entry leaves the sprite unchanged.
    /// </summary>
    public void SetRoadMapCurtain(bool bNextRoad = false)
    {
        if (!m_uiActSpringHunting)
            return;

        bool bChestGot = IsHaveChestGet();
        int MapId = GetMapID(!bChestGot);
        CData_SpringHuntingMapCfg_Element eleCfg = CData_SpringHuntingMapCfg.GetInstance().GetValue_ByID(MapId);
        if (eleCfg.GetError())
            return;

        m_uiActSpringHunting.m_RoadMap.spriteName = eleCfg.m_RoadMapName;
    }

    /// <summary>
    /// 整个地图的幕布完全变白，这之后路上怪物开始向前进
    /// </summary>
    public void OnScreenToBright()
    {
        // The monsters move on once the curtain has cleared, and Show then refreshes the buttons
        // and labels and hides the curtain.
        m_MonMgr.GoToNextDst();

        Show();
    }

    /// <summary>
    /// 查看奖励
    /// </summary>
    /// <param name="go"></param>
    public void OpenRewardView(GameObject go)
    {
        // Asks the common rank list panel to request page 4 of rank info.
        byte nextPage = 4;
        Mgr.UI.GetPanel<CCommonRankList>(FrameID.FRAME_COMMONRANKLIST).SendGetRankInfoMsg(nextPage);
    }
    #endregion
    #region 显示界面


    /// <summary>
    /// Restarts each intro tween on the background and the raise background from its beginning; any
    /// tween that is not present is skipped.
    /// </summary>
    public void PlayAnim()
    {
        TweenScale tweenScale = m_uiActSpringHunting.m_Sprite_bg.GetComponent<TweenScale>();
        if (null != tweenScale)
        {
            tweenScale.ResetToBeginning();
            tweenScale.PlayForward();
        }

        TweenPosition tweenPosition = m_uiActSpringHunting.m_Sprite_bg.GetComponent<TweenPosition>();
        if (null != tweenPosition)
        {
            tweenPosition.ResetToBeginning();
            tweenPosition.PlayForward();
        }

        TweenAlpha tweenAlpha = m_uiActSpringHunting.m_Sprite_bg.GetComponent<TweenAlpha>();
        if (null != tweenAlpha)
        {
            tweenAlpha.ResetToBeginning();
            tweenAlpha.PlayForward();
        }

        TweenPosition tweenPosition1 = m_uiActSpringHunting.m_Sprite_RaiseBG.GetComponent<TweenPosition>();
        if (null != tweenPosition1)
        {
            tweenPosition1.ResetToBeginning();
            tweenPosition1.PlayForward();
        }
    }

    /// <summary>
    /// Refreshes every widget from the activity state; it is called after Create and after each
    /// curtain cycle.
    /// </summary>
    public void Show()
    {
        // At progress 0 the config for stage 1 is read, because there is no stage 0 entry.
        int progress = GetNowProgress();
        if (progress == 0)
            progress = 1;
        CData_EctypeCrusade_Element EctypeEle = CData_EctypeCrusade.GetInstance().GetValue_ByID(progress);
        if (EctypeEle.GetError())
            return;

        string useParameteName = "FreeProgress";
        // 初始化可扫荡的最低历史记录依赖vip等级
        if (UnitySystemConf.SystemData.m_ucVipLv >= VIP8)
            useParameteName = "NoFreeProgress";

        // The threshold stays at its previous value when the parameter is missing.
        CData_ParameterConfig_Element EleCrusadParameter = CData_ParameterConfig.GetInstance().GetValue_ByIndex(useParameteName);
        if (!EleCrusadParameter.GetError())
        {
            m_icanSweepMinuse = int.Parse(EleCrusadParameter.m_Value);
        }

        //我们要看宝箱，而且由领取的奖励与当前点亮的宝箱是同一个时，才显示。
        bool bSeeEctypeAward = (EctypeEle.m_PackageID != 0) && (((SystemGlobal.m_activity.m_NowProgress / 3) - 1) == SystemGlobal.m_activity.m_ucCrusadeEctypeAwardFlag);
        // The chest shows only when the stage has a package and the award flag equals
        // NowProgress/3 - 1; e.g. progress 6 with flag 1 shows the chest and hides the battle
        // button.
        m_uiActSpringHunting.m_Button_Chest.SetActive(bSeeEctypeAward);
        m_uiActSpringHunting.m_Button_Battle.SetActive(!bSeeEctypeAward);

        m_uiActSpringHunting.m_Label_CurStepNum.text = GetNextProgress().ToString();

        // The reward button shows whenever there is yesterday progress; RefreshView later hides it
        // once the reward has been bought.
        m_uiActSpringHunting.m_Button_Reward.SetActive(0 == SystemGlobal.m_activity.m_YesterdayProgress ? false : true);

        m_uiActSpringHunting.m_Sprite_MapChangeCurtain.gameObject.SetActive(false);

        // The sweep and reset buttons are mutually gated: CanReset returns false while IsNeedSweep
        // is true.
        m_uiActSpringHunting.m_Button_Sweep.SetActive(IsNeedSweep());
        m_uiActSpringHunting.m_Button_Reset.SetActive(CanReset());
        ShowBattlePointName();
        #region 领取次日奖励界面
        // The reward icon is created only once per panel and then reused on later calls.
        if (IsHaveYesterdayReward() && !m_goCrusadeReward)
        {
            m_goCrusadeReward = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, m_uiActSpringHunting.m_RewardItemPos);
            m_goCrusadeReward.transform.localPosition = Vector3.zero;
            m_goCrusadeReward.transform.localScale = Vector3.one;
            UIEquipPro eProStone = m_goCrusadeReward.AddComponent<UIEquipPro>();
            // The prefab's own collider is removed so that it does not affect the click area of
            // the added UIEquipPro.
            BoxCollider eProCollider = m_goCrusadeReward.GetComponent<BoxCollider>();
            //把徽标上自带的碰撞器去掉，否则影响自己手动添加的caicker的大小
            if (eProCollider)
                UnityEngine.Object.Destroy(eProCollider);
            if (eProStone)
            {
                int yesterdayProgress = SystemGlobal.m_activity.m_YesterdayProgress;
                CData_EctypeCrusadeReward_Element ele_EctypeCrusadeReward = CData_EctypeCrusadeReward.GetInstance().GetValue_ByIndexID(yesterdayProgress);
                // A failed reward lookup returns from Show here, so the label, end state, sweep
                // text and shop red point below are not refreshed on that call.
                if (ele_EctypeCrusadeReward.GetError())
                    return;

                eProStone.SetItemPro(ele_EctypeCrusadeReward.m_RewardItem);
                eProStone.ShowNum(ele_EctypeCrusadeReward.m_RewardItemNum);
            }
        }
        // The icon is hidden once yesterday progress exists and the reward has been bought;
        // otherwise it is shown.
        if (m_goCrusadeReward)
        {
            bool show = 0 == SystemGlobal.m_activity.m_YesterdayProgress ? false : true;
            show &= SystemGlobal.m_activity.m_ucIsBuyYdayCursadeReward > 0;
            m_goCrusadeReward.SetActive(!show);
        }
        #endregion


        m_uiActSpringHunting.m_Label_Reward.text = SystemGlobal.m_activity.m_YesterdayProgress.ToString();

        // 是否需要显示活动结束Sprite
        SetSpringEndState();

        // 扫荡按钮上需要显示扫荡到的层次
        ShowSweepText();

        m_uiActSpringHunting.m_Sprite_AcShopRedPoint.gameObject.SetActive(UIShop.RedPointShow(UIShop.ShopSource.SpringHuntingShop));
    }

    // 是否需要显示活动结束Sprite
    public void SetSpringEndState()
    {
        bool isSpringEnd = m_MonMgr.IsSpringHuntingEnd();
        m_uiActSpringHunting.m_SpringEnd.SetActive(isSpringEnd);
    }

    /// <summary>
    /// True when any progress was recorded yesterday.
    /// </summary>
    public bool IsHaveYesterdayReward()
    {
        return SystemGlobal.m_activity.m_YesterdayProgress > 0;
    }

    /// <summary>
    /// go is non-null only for a button click; that path plays the back sound itself, because
    /// Create turned off the close button's own click sound.
    /// </summary>
    public void CloseSprintHunting(GameObject go)
    {
        if (go != null)
            MusicPlayer.StartPlayMusic(CTools.Instance().GetMusicNameByType( BtnMusicType.BtnMusic_back), false, 1.0f);

        // Deactivates first, then returns to the previous linked panel and restores the resource
        // bar coin.
        DeActive();
        Mgr.UI.ShowLastLinkAndClosePanel(frameID, string.Empty);
        Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).ShowSpecialCoin(CResourceBar.CoinType.CT_NULL);
    }

    // 点击打开宝箱
    public void OpenChest(GameObject go)
    {
        //准备要去看奖励的进度
        int progress = SystemGlobal.m_activity.m_NowProgress;
        //当进度为0时 读1这个配置
        if (progress == 0)
            progress = 1;
        // Uses the same chest condition as Show, so the request is sent only when the chest button
        // would be visible.
        CData_EctypeCrusade_Element EctypeEle = CData_EctypeCrusade.GetInstance().GetValue_ByID(progress);
        if (EctypeEle.GetError())
            return;

        bool bOpenEctypeBox = (EctypeEle.m_PackageID != 0) && (((SystemGlobal.m_activity.m_NowProgress / 3) - 1) == SystemGlobal.m_activity.m_ucCrusadeEctypeAwardFlag);
        if (!bOpenEctypeBox)
            return;

        C2SMsgReceiveCrusadeEctypeAward_Req c2smsg = new C2SMsgReceiveCrusadeEctypeAward_Req();
        c2smsg.m_ucProgressID = SystemGlobal.m_activity.m_NowProgress;
        object[] parameter = new object[1] { c2smsg };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_RECEIVE_CRUSADE_AWARD_REQ, parameter);

        // The button is hidden at once and GetChestFlag set; OnChestGet continues the flow after
        // the award.
        m_uiActSpringHunting.m_Button_Chest.SetActive(false);
        GetChestFlag = true;
    }

    // 查看战斗信息
    public void OpenBattleInfo(GameObject go)
    {
        // needCap actually holds the player's total ability; it is compared with the power limit
        // of the next stage.
        int needCap = Data_HeroProperty.GetData().TotalAbility();
        int ectypeCap = GetEctypeCapLimitByProgress(GetNextProgress());
        if (needCap < ectypeCap)
        {
            object[] messageParam1 = new object[] { ectypeCap };
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10094, messageParam1);  // 出征战力不足
            return;
        }
        // Even with enough power, a pending sweep blocks the battle and shows a tip instead.
        if (IsNeedSweep())
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10053, null);  // 需要先扫荡
            return;
        }
        Mgr.UI.Active(FrameID.FRAME_SPRINGHUNTINGBATTLEINFO, null);
    }

    /// <summary>
    /// Enters the battle for the next stage.
    /// </summary>
    public void OpenBattle()
    {
        // 立即挑战去的应该是下一个活动
        CData_EctypeCrusade_Element EctypeEle = CData_EctypeCrusade.GetInstance().GetValue_ByID(SystemGlobal.m_activity.m_NowProgress + 1);
        // Returns without doing anything when the next stage is missing from the table.
        if (EctypeEle.GetError())
            return;

        // The pass ID is set on both the pass frame and the world map before the entry attempt.
        EctypePassFrame EctypePassUi = Mgr.UI.GetPanel<EctypePassFrame>(FrameID.ECTYPEPASS_FRAME);
        EctypePassUi.PassID = EctypeEle.m_EctypeID;
        Mgr.Prop.WorldMap.SetPassID(EctypeEle.m_EctypeID);
        // This panel closes only when entering succeeds; the war-enter frame is deactivated in
        // either case.
        if (EctypePassUi.OnEnterEctypeClicked(null))
            CloseSprintHunting(null);

        Mgr.UI.DeActive(FrameID.FRAME_WARENTER);
    }

    /// <summary>
    /// Hides the reward button once yesterday progress exists and the reward has been bought.
    /// </summary>
    public override void RefreshView()
    {
        if (!m_uiActSpringHunting)
            return;

        bool show = 0 == SystemGlobal.m_activity.m_YesterdayProgress ? false : true;
        show &= SystemGlobal.m_activity.m_ucIsBuyYdayCursadeReward > 0;
        m_uiActSpringHunting.m_Button_Reward.SetActive(!show);
    }
    // 打开领取奖励界面
    public void OpenReward(GameObject go)
    {
        // Opens the discounted purchase dialog only when there is yesterday progress and the
        // reward has not been bought yet.
        if (SystemGlobal.m_activity.m_YesterdayProgress < 1)
            return;

        if (SystemGlobal.m_activity.m_ucIsBuyYdayCursadeReward > 0)
            return;
        DisCountBuyConfirmUI.GetInstance().Create();
    }


    /// <summary>
    /// Counts heroes whose boss tower hurt HP is not 1000, excluding hero IDs 1 and 2.
    /// </summary>
    public int StillHaveHerotoFight()
    {
        // 出战的不计算进去
        int leftHeroCnt = 0;
        foreach (var p in UnitySystemConf.SystemData.m_heroInfos)
        {
            if (p.Value.m_uiBossTowerHurtHP != 1000 && p.Value.m_heroID != 1 && p.Value.m_heroID != 2)
                leftHeroCnt++;
        }

        return leftHeroCnt;
    }

    /// <summary>
    /// The red point shows when at least three heroes remain, or when a reset is available at VIP8
    /// or above; in both cases the player level must be at least 25 and the activity must not have
    /// ended.
    /// </summary>
    public bool IsNeedRedPointShow()
    {
        bool isNeedShow = true;
        #region 英雄未开放之前，不显示红点
        int stillHaveHerotoFight = StillHaveHerotoFight();
        // Example: two heroes remaining gives false here, but VIP 8 with a restart count of 0
        // turns it true below.
        isNeedShow = stillHaveHerotoFight >= 3 ? true : false;
        #endregion

        if (UnitySystemConf.SystemData.m_ucVipLv >= VIP8)
        {
            isNeedShow |= SystemGlobal.m_activity.m_ucCrusadeRestartNum > 0 ? false : true;
        }

        // The level and end checks are ANDed in after the OR, so they override both earlier cases.
        isNeedShow &= (UnitySystemConf.SystemData.m_ucLevel >= m_iSpringHuntingOpenLV);
        isNeedShow &= !m_MonMgr.IsSpringHuntingEnd();
        return isNeedShow;
    }
    // 打开开始征程的物品兑换商店界面
    public void OpenSpringHuntingShop(GameObject go)
    {
        // The shop source is set before activation, so the shop opens on the spring-hunting
        // source.
        Mgr.UI.GetPanel<UIShop>(FrameID.FRAME_SHOP).m_curSelSource = UIShop.ShopSource.SpringHuntingShop;
        Mgr.UI.Active(FrameID.FRAME_SHOP);
        Mgr.UI.GetPanel<CShopMgr>(FrameID.FRAME_SHOPMGR).ShowRed(4, true);
    }
    #endregion

    #region Update帧刷新人物动画
    // 刷新出行动画（从一个点到另外一个点怎么走的）
    public override void Update()
    {
        // Monster movement ticks only while the frame exists and is active, so nothing moves while
        // the atlas is still loading and the frame is hidden.
        if (FrameObj && FrameObj.activeSelf)
        {
            base.Update();
            m_MonMgr.Update();
        }
    }
    #endregion

    public void ShowReadme(GameObject go)
    {
        // Opens the readme frame with argument 2.
        int param = 2;
        Mgr.UI.Active(FrameID.FRAME_README, param);
    }

    /// <summary>
    /// Updates the four point labels: stage title, power limit and monster shadows.
    /// </summary>
    public void ShowBattlePointName()
    {
        if (m_lBattlePointName.Count < 3)
            return;

        for (int i = 0; i < 4; i++)
        {
            Dictionary<int, CData_EctypeCrusade_Element> crusadeConfig = CData_EctypeCrusade.GetInstance().GetAll();
            if (crusadeConfig.Count == 0)
                return;

            // Each label is visible while the current progress does not exceed the number of
            // crusade entries.
            m_lBattlePointName[i].SetActive(SystemGlobal.m_activity.m_NowProgress <= crusadeConfig.Count);

            UI_Point_AllUI ui_Point = m_lBattlePointName[i].GetComponent<UI_Point_AllUI>();
            if (ui_Point)
            {
                CData_AttributeName_Element Ele_AttributeName = DataHelper.GetValue_ByIndex_AttributeName("ActSpringHuntingMonIndex");
                if (!Ele_AttributeName.GetError())
                {
                    // Slots 0 to 2 show their stage number; slot 3 replaces the text with the
                    // chest name but still uses its progress for the power limit.
                    int progress = GetProgressByPos(i);
                    string str = string.Format(Ele_AttributeName.m_Name, progress);
                    if (i == 3)
                    {
                        CData_AttributeName_Element Element = DataHelper.GetValue_ByIndex_AttributeName("ActSpringHuntingChestBoxName");
                        if (!Element.GetError())
                        {
                            str = Element.m_Name;
                        }
                    }
                    ui_Point.m_SpringHunting_ChestName.SetActive(i == 3);
                    ui_Point.m_SpringHunting_Name.SetActive(i != 3);

                    ui_Point.m_Label_SpringHunting_Name.text = str;

                    string strPowerLimit = string.Empty;
                    CData_AttributeName_Element Element_AttributeName = CData_AttributeName.GetInstance().GetValue_ByIndex("ActSpringEnter");
                    if (!Element_AttributeName.GetError())
                    {
                        strPowerLimit = Element_AttributeName.m_Name;
                    }

                    ui_Point.m_Label_SpringHunting_PowerLimit.text = strPowerLimit;

                    // The power limit and number show only when the player's total ability is
                    // below the stage cap; a cap of 0 from a failed lookup never shows them for
                    // non-negative ability.
                    int needCap = Data_HeroProperty.GetData().TotalAbility();
                    int ectypeCap = GetEctypeCapLimitByProgress(progress);
                    ui_Point.m_Label_SpringHunting_PowerNum.text = ectypeCap.ToString();
                    ui_Point.m_Label_SpringHunting_PowerNum.gameObject.SetActive(needCap < ectypeCap);
                    ui_Point.m_Label_SpringHunting_PowerLimit.gameObject.SetActive(needCap < ectypeCap);

                    // Only the monster slots get shadows, which follow monster visibility and hide
                    // once the activity has ended.
                    if (i != 3)
                    {
                        bool isMonsterShow = m_MonMgr.GetMonVisibleByIndex(i);
                        isMonsterShow &= !m_MonMgr.IsSpringHuntingEnd();
                        ui_Point.m_Sprite_SpringHunting_Shadow1.SetActive(isMonsterShow);
                        ui_Point.m_Sprite_SpringHunting_Shadow2.SetActive(isMonsterShow);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Gets the stage's power cap through two lookups, from the crusade entry to the ectype config;
    /// either lookup failing returns 0.
    /// </summary>
    public int GetEctypeCapLimitByProgress(int progress)
    {
        CData_EctypeCrusade_Element EctypeEle = CData_EctypeCrusade.GetInstance().GetValue_ByID(progress);
        if (EctypeEle.GetError())
            return 0;
        CData_EctypeCfg_Element ectypeCfgElement = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(EctypeEle.m_EctypeID);
        if (ectypeCfgElement.GetError())
            return 0;

        return ectypeCfgElement.m_EctypeCapLimit;
    }

    /// <summary>
    /// Places the battle button and click effect on the monster for the current progress, places
    /// the chest button on the chest, and shows exactly one of the two buttons.
    /// </summary>
    public void SetBattleEffPos()
    {
        if (!m_uiActSpringHunting)
            return;

        int progress = SystemGlobal.m_activity.m_NowProgress;
        Vector3 vec = Vector3.zero;
        // Example: progress 4 gives 4 % 3 = 1, which selects MonsterPos2.
        switch (progress % 3)
        {
            case 0:
                vec = m_uiActSpringHunting.m_MonsterPos1.transform.localPosition;
                break;
            case 1:
                vec = m_uiActSpringHunting.m_MonsterPos2.transform.localPosition;
                break;
            case 2:
                vec = m_uiActSpringHunting.m_MonsterPos3.transform.localPosition;
                break;
        }
        m_uiActSpringHunting.m_ClickEffPos.transform.localPosition = new Vector3(vec.x, vec.y, modelZ);
        m_uiActSpringHunting.m_Button_Battle.transform.localPosition = new Vector3(vec.x, vec.y, modelZ);

        vec = m_uiActSpringHunting.m_ChestPos.transform.localPosition;
        m_uiActSpringHunting.m_Button_Chest.transform.localPosition = new Vector3(vec.x, vec.y, modelZ);
  
        m_uiActSpringHunting.m_Button_Battle.SetActive(!m_MonMgr.IsReadyToOpenChest());
        m_uiActSpringHunting.m_Button_Chest.SetActive(m_MonMgr.IsReadyToOpenChest());
    }

    /// <summary>
    /// Toggles the effect's parent anchor, so visibility applies even before the effect instance
    /// has loaded.
    /// </summary>
    public void SetBattleEffVisible(bool bVisible)
    {
        if (!m_uiActSpringHunting)
            return;

        m_uiActSpringHunting.m_ClickEffPos.SetActive(bVisible);
    }

    /// <summary>
    /// Like SetBattleEffVisible, but toggles the chest effect's parent anchor.
    /// </summary>
    public void SetChestEffVisible(bool bVisible)
    {
        if (!m_uiActSpringHunting)
            return;

        m_uiActSpringHunting.m_ChestClickEffPos.SetActive(bVisible);
    }

    /// <summary>
    /// Moves the chest effect anchor onto the chest position at the shared Z.
    /// </summary>
    public void SetChestEffPos()
    {
        if (!m_uiActSpringHunting)
            return;

        Vector3 vec = Vector3.zero;
        vec = m_uiActSpringHunting.m_ChestPos.transform.localPosition;
        m_uiActSpringHunting.m_ChestClickEffPos.transform.localPosition = new Vector3(vec.x, vec.y, modelZ);
    }

    /// <summary>
    /// Reads the shared activity progress; it is not cached, so server updates show up on the next
    /// call.
    /// </summary>
    public int GetNowProgress()
    {
        return SystemGlobal.m_activity.m_NowProgress;
    }

    // 获得下一关进度
    public int GetNextProgress()
    {
        // Gives progress + 1 while that stage exists, otherwise the current progress; e.g. with 30
        // stages and progress 30 it stays 30.
        CData_EctypeCrusade_Element EctypeEle = CData_EctypeCrusade.GetInstance().GetValue_ByID(GetNowProgress() + 1);
        if (EctypeEle.GetError())
            return GetNowProgress();    // 如果是最后一个了，就是最大值了
        else
            return SystemGlobal.m_activity.m_NowProgress + 1;    // 如果并不是最后一个了，就是进度加1
    }

    // 是否有宝箱处于激活状态
    public bool IsHaveChestGet()
    {
        // 当前这个宝箱开启了，
        if(GetNowProgress() % 3 == 0 && (((SystemGlobal.m_activity.m_NowProgress / 3) - 1) == SystemGlobal.m_activity.m_ucCrusadeEctypeAwardFlag))
        {
            // True when progress is a multiple of 3 and the award flag equals NowProgress/3 - 1;
            // e.g. progress 6 with flag 1 gives true, and progress 7 gives false whatever the
            // flag.
            return true;
        }
        return false;
    }

    // 根据位置确定是几阶
    public int GetProgressByPos(int pos)
    {
        // The base is the next stage, or the current one while the chest is active, so the labels
        // do not advance after the chest is collected.
        int progress = GetNextProgress();
        // 拿到宝箱之后，显示的关卡不变
        if(IsHaveChestGet())
        {
            progress = GetNowProgress();
        }

        // Aligns slots 0 to 2 to the group containing the base: for any base from 4 to 6 the slots
        // give 4, 5 and 6, and slot 3 gives 7.
        switch (progress % 3)
        {
            case 0:
                progress += (pos - 2);
                break;
            case 1:
                progress += pos;
                break;
            case 2:
                progress += (pos - 1);
                break;
            default:
                break;
        }

        return progress;
    }

    /// <summary>
    /// Creates one pooled label per anchor, for the three monsters and then the chest; the initial
    /// root value of go is replaced in every case from 0 to 3.
    /// </summary>
    public void InitBattlePointName()
    {
        GameObject go = Mgr.UI.Root.gameObject;

        for (int i = 0; i < 4; i++)
        {
            switch (i)
            {
                case 0:
                    go = m_uiActSpringHunting.m_MonsterPos1;
                    break;
                case 1:
                    go = m_uiActSpringHunting.m_MonsterPos2;
                    break;
                case 2:
                    go = m_uiActSpringHunting.m_MonsterPos3;
                    break;
                case 3:
                    go = m_uiActSpringHunting.m_ChestPos;
                    break;
                default:
                    break;
            }

            GameObject goItem = null;
            goItem = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_Point_All, go);
            // A failed display is skipped, so the list can hold fewer than four entries.
            if (goItem)
            {
                goItem.transform.localScale = Vector3.one;
                m_lBattlePointName.Add(goItem);
            }
        }
    }
}

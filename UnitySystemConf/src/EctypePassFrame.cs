/*
 * Drives the chapter screen for one world-map stage group. RefreshView reads the current pass from
 * Mgr.Prop.WorldMap, rebuilds one button per pass through LoadPassItem and ItemList, and fills the
 * detail area (rewards, enemy heads, sweep labels) through AddOrUpdateInfo whenever ChangeEctypeID
 * selects a button. Three dictionaries are filled together during that rebuild to link pass ids
 * and buttons, and they must stay in step. The enter button runs IsReadyToEctype before hiding the
 * panel and opening hero selection. The sweep buttons go through Sweep, which caps the request by
 * remaining entries and fatigue before sending it to the server; an unlock sequence requested
 * through Active runs as coroutines that DeActive stops.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

class EctypePassFrame : UIBasePanel
{
    /// <summary>
    /// Holds -1 until RefreshView copies the world map's current pass; afterwards it is the id of
    /// the highlighted button, which ChangeEctypeID keeps in step with Mgr.Prop.WorldMap.
    /// </summary>
    public int PassID = -1;
    int GridID = -1;

    /// <summary>
    /// Both arrays are indexed by GetMenuState, so valid indices are 0 and 1 only.
    /// </summary>
    string[] m_menuGeneralState = { "battleintroduse_nomalectype1", "battleintroduse_nomalectype2" };
    string[] m_menuEliteState = { "battleintroduse_hardectype1", "battleintroduse_hardectype2" };
    
    List<GameObject> itemList = new List<GameObject>();
    List<GameObject> enemylineupList = new List<GameObject>();
    /// <summary>
    /// Maps an item-property index (experience, coin, diamond, medal, expedition) to the amount
    /// given for the selected pass; ClearList empties it before each refill because Dictionary.Add
    /// throws on a repeated key.
    /// </summary>
    Dictionary<int, int> mGoldDic = new Dictionary<int, int>();//金币array
    /// <summary>
    /// menuDic and m_ButtonById map pass id to its button, and m_PassButton maps the button back to
    /// the id; ItemList fills all three and RefreshView clears all three before rebuilding.
    /// </summary>
    Dictionary<int, GameObject> menuDic = new Dictionary<int, GameObject>();//关卡list
    Dictionary<GameObject, int> m_PassButton = new Dictionary<GameObject, int>();
    Dictionary<int, GameObject> m_ButtonById = new Dictionary<int, GameObject>();

    private EctypePassFrameUI Script;
	/// <summary>
	/// 每个关卡平均长度
	/// </summary>
    private float columnLength;
    /// <summary>
    /// 手机关卡成就状态
    /// </summary>
    private bool m_achievementState = false;
    /// <summary>
    /// 要打开的目标副本passId
    /// </summary>
    public int m_openTargetPassId = 0;
    /// <summary>
    /// Static, so the last pass type written by RefreshView is shared by every instance of this
    /// panel.
    /// </summary>
    public static PassTypeEnmu m_PassType = PassTypeEnmu.Elite;

    /// <summary>
    /// Set the first time the low-fatigue prompt appears and never cleared here, so the fatigue
    /// tutorial is offered at most once while this object exists.
    /// </summary>
    private bool IsFirstNoFoot;

    /// <summary>
    /// Marks the panel as kept in UI history and as a full-screen UI.
    /// </summary>
    public EctypePassFrame(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default):base(id, resName, impower)
    {
        bHistory = true;
        bFullScreenUI = true;
    }
    private TweenScale m_tweenScale;

    // 特效名称
    private string _effectNameShowStar = "EctypeUIStarShowLight";
    private string _effectNameUnlock = "EctypeUiUnlock";
    // 副本是否刚刚解锁
    private bool _beUnlockNewEctype = false;
    // 当前副本的前一个副本
    private int _proPassId = 0;
    // 星级展示特效
    private GameObject __effectShowStar;
    // 特效合池
    private List<GameObject> _effectPool = new List<GameObject>();

    /// <summary>
    /// 设置全面屏适配的位置
    /// </summary>
    bool bInitScreenAdapt = false;
    /// <summary>
    /// Title position captured the first time adaptation runs, so every later call offsets from the
    /// original position rather than stacking offsets.
    /// </summary>
    Vector3 m_TopTitleVec3 = new Vector3();
    /// <summary>
    /// Raises or lowers the top title by the screen adapter's vertical delta; InitView calls it
    /// once Script exists.
    /// </summary>
    public override void SetScreenAdapt()
    {
        // Returns early when the view has not been bound yet, because m_TopTitle lives on Script.
        if (null == Script)
        {
            return;
        }

        ScreenAdapt tScreenAdapt = GUIRoot.Instance.GetScreenAdapt();
        // Carries on only when full-screen mode is on or camera-fov adaptation is off; any other
        // combination leaves the title where it is.
        if (!(tScreenAdapt.m_bUseFullScreen || !tScreenAdapt.m_bUseCameraFov))
        {
            return;
        }

        if (false == bInitScreenAdapt)
        {
            bInitScreenAdapt = true;
            m_TopTitleVec3 = Script.m_TopTitle.transform.localPosition;
        }

        float fEndX = m_TopTitleVec3.x;
        float fEndY = m_TopTitleVec3.y + tScreenAdapt.m_fAdaptDeltaY;
        float fEndZ = m_TopTitleVec3.z;

        Script.m_TopTitle.transform.localPosition = new Vector3(fEndX, fEndY, fEndZ);
    }
    /// <summary>
    /// 初始化panel使用控件
    /// </summary>
    protected override void InitView()
    {
        // Binds the prefab's EctypePassFrameUI; every other method reads its widgets, so this must
        // run before RefreshView or SetScreenAdapt can do anything.
        Script = frameObj.GetComponent<EctypePassFrameUI>();
        // The close button's built-in click sound is switched off because the handler plays the
        // back sound itself.
        UIEventListener.Get(Script.m_Close).bPlayBtnMusic = false;
        UIEventListener.Get(Script.m_Close).onClick = delegate(GameObject o)
        {
            // Closing tells the map frame to play its return animation and re-enable its trigger
            // before the UI manager returns to the previously linked panel.
            MapFrame mapFrame = (MapFrame)Mgr.UI.GetFrame(FrameID.MAP_FRAME);
            mapFrame.OnSetReturnAnim();
            mapFrame.OnSetTrigger(true);
            Mgr.UI.ShowLastLinkAndClosePanel(frameID);
            MusicPlayer.StartPlayMusic(CTools.Instance().GetMusicNameByType(BtnMusicType.BtnMusic_back), false);
        }; 
        UIEventListener.Get(Script.m_Enter).onClick = OnBtnClickEnter;
        UIEventListener.Get(Script.m_sweepTimes).onClick = SweepMul;
        UIEventListener.Get(Script.m_Onesweep).onClick = SweepOne;
        PassID = -1;
        GridID = -1;
        // The tween sits on the enemy group's parent; RefreshView restarts it on each refresh, so
        // a missing tween only skips the animation.
        m_tweenScale = Script.m_EnemylineupGroup.transform.parent.GetComponent<TweenScale>();

        SetScreenAdapt();
        // The pass-button template gets its PassItemGUI wired to the template's sprites here, so
        // the clones made in ItemList can reach their own sprites through that component.
        PassItemGUI passItem = Script.m_Button_PassItem.GetComponent<PassItemGUI>();
        if (passItem == null) passItem = Script.m_Button_PassItem.AddComponent<PassItemGUI>();
        passItem.BG_Sprite = Script.m_Sprite_EctypeOn;
        passItem.Sprite_AchievementDonePicList = Script.m_Sprite_AchievementDonePicList;
        passItem.Sprite_EctypeBG = Script.m_Sprite_EctypeBG;
        passItem.Sprite_EctypeHead = Script.m_Sprite_EctypeHead;
        passItem.Sprite_lock = Script.m_Sprite_lock;
        passItem.Sprite_MapShaderLeft = Script.m_Sprite_MapShaderLeft;
        passItem.Sprite_MapShaderRight = Script.m_Sprite_MapShaderRight;
        passItem.Sprite_starlost = Script.m_Sprite_starlost;
        passItem.Sprite_starSprite = new[] { Script.m_Sprite_star1, Script.m_Sprite_star2, Script.m_Sprite_star3 };
        passItem.TitleLabel = Script.m_Title;
        passItem.m_Sprite_EctypeBossLogo = Script.m_Sprite_EctypeBossLogo;

        UIEventListener.Get(Script.m_Sprite_baoxiang.gameObject).onClick = OpenStarReward;

        // 异步加载星级展示特效
        __effectShowStar = Game.ResourceManager.Instance.TryGetResObj(_effectNameShowStar, CreateShowStarEffect,null,true, true, ResMgr.Resource.UFResUseType.Prefab_EffDepend) as GameObject;
    }
    void OpenStarReward(GameObject go)
    {
        Mgr.UI.Active(FrameID.STARREWARD_FRAME);
    }

    /// <summary>
    /// 扫荡1次
    /// </summary>
    /// <param name="go">Go.</param>
    void SweepOne(GameObject go)
    {
        Sweep(1);
    }

    /// <summary>
    /// 扫荡10次
    /// </summary>
    /// <param name="go">Go.</param>
    void SweepMul(GameObject go)
    {
        Sweep(10);
    }

    /// <summary>
    /// Sends a sweep request for up to count runs of the world map's current pass, after checks on
    /// level, VIP, remaining entries and fatigue.
    /// </summary>
    void Sweep(int count)
    {
        bool shock = false;

        // Below level 10 sweeping is refused outright with a message.
        if (UnitySystemConf.SystemData.m_ucLevel < 10)
        {

            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, (int)Enum_LanguageIndex.languageIndex_10038, null);
            return;
        }

        // A multi-sweep from a player with VIP 0 and level under 20 is not sent: it only computes
        // the capped count and shows it in a message at the end.
        if (count > 1 && UnitySystemConf.SystemData.m_ucVipLv < 1 && UnitySystemConf.SystemData.m_ucLevel < 20)
        {
            shock = true;
        }

        int canSweep = StaticMethod.GetEctypeCanEnterCount(Mgr.Prop.WorldMap.PassID);
        CData_EctypeCfg_Element temp = Mgr.Prop.WorldMap.GetConfig(Mgr.Prop.WorldMap.PassID);
        // Runs affordable with current fatigue, with 10 used when the pass costs nothing; fatigue
        // 35 and a cost of 6 gives 5.
        int maxSweep = (temp.m_NeedPower == 0) ? 10 : (UnitySystemConf.SystemData.m_ucFatigue / temp.m_NeedPower);
        CData_EctypeStoryCfg_Element data = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(temp.m_EctypeID);
        // When the story entry's ability is 2 and no entries are left but fatigue would allow a
        // run, only the out-of-entries message is shown.
        if (data.m_EctypeAbility == 2 && canSweep <= 0 && maxSweep > 0)
        {

            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, (int)Enum_LanguageIndex.languageIndex_10025, null);
            return;
        }
        
        // Caps the count by fatigue, and with no fatigue for even one run it opens the buy-confirm
        // frame instead; canSweep 8 and maxSweep 5 becomes 5.
        if (canSweep >= maxSweep)
        {
            if (maxSweep <= 0)
            {
                Mgr.UI.Active(FrameID.FRFRAME_BUYCONFIRM, 50, true);
                return;
            }
            canSweep = maxSweep;
        }

        // Then caps by the button's count and floors at 0: 5 stays 5 for the ten-sweep button and
        // becomes 1 for the single sweep.
        canSweep = Mathf.Clamp(canSweep, 0, count);

        if (shock)
        {
            object[] arg = { canSweep };

            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, (int)Enum_LanguageIndex.languageIndex_10039, arg);
            return;
        }

        // The count is stored on the world map before the request, so later code can read how many
        // runs were asked for.
        Mgr.Prop.WorldMap.SweepCount = canSweep;
        Mgr.RPC.Remote.reqSweep(Mgr.Prop.WorldMap.SweepCount, Mgr.Prop.WorldMap.PassID);

        SweepInfo sweepInfo = Mgr.UI.GetPanel<SweepInfo>(FrameID.FRAME_ECTYPESWEEPINFO);
        if (sweepInfo != null)
        {
            // Flags an existing sweep result panel to take the incoming items.
            sweepInfo.GetItemFlag = true;
        }
    }
    /// <summary>
    /// 按钮进入副本
    /// </summary>
    /// <param name="go"></param>
    public void OnBtnClickEnter(GameObject go)
    {
        OnEnterEctypeClicked(go);
    }
    
    /// <summary>
    /// Returns false with no side effects beyond the prompts when checks fail; on success it hides
    /// this panel, stores the pass and opens hero selection.
    /// </summary>
    public bool OnEnterEctypeClicked(GameObject go)
    {
        if (IsReadyToEctype() == false)
        {
            return false;
        }

        DeActive();
        Mgr.Prop.WorldMap.SetPassID(PassID);

        // On mobile builds, SDK event 9 is sent once: only while its stored state is "0", and only
        // for this map, index and progress combination; the state is then set to "1" so it never
        // repeats.
        if (SdkConector.g_useAndroidAndIos && SdkConector.GetAdustState(9).Equals("0"))
        {
            CData_EctypeCfg_Element temp = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(PassID);
            if (UnitySystemConf.SystemData.m_ucNowOrdinaryMapID == 1 && temp.m_index == 9 && UnitySystemConf.SystemData.m_ucNowOrdinaryEctypeIndex == 8)
            {
                Debug.LogWarning("---------------Enter: in 2-4");

                SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken9);

                SdkConector.SetAdustState(9, "1");
            }
        }
        

        // The PVP activity type is reset to -1 before hero selection opens.
        CPVPEnter.Instance().m_nPVPActTyp = -1;
        Mgr.UI.Active(FrameID.SELHERO_FRAME);
        return true;
    }

    /// <summary>
    /// Checks in order: a valid config, the level limit, the pass's enter conditions, remaining
    /// entries when ability is 2, and fatigue for at least one run. The last two both run even if
    /// one fails, so both prompts can appear together.
    /// </summary>
    public bool IsReadyToEctype()
    {
        CData_EctypeCfg_Element passCfg = Mgr.Prop.WorldMap.GetConfig(Mgr.Prop.WorldMap.PassID);
        if (passCfg.GetError())
        {
            return false;
        }

        CData_EctypeStoryCfg_Element data = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(passCfg.m_EctypeID);

        if (UnitySystemConf.SystemData.m_ucLevel < passCfg.m_EctypeLvLimit)
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.EnterEctypeLeveNotEnought, 0, null);
            return false;
        }

        int[] conditions = passCfg.m_Condition;
        // MustSelHeroID is cleared before the condition check runs.
        Mgr.Prop.WorldMap.MustSelHeroID = 0;

        EctypeCondCheckRes res = EctypeCondition.checkCon_Enter(conditions);

        if (res != EctypeCondCheckRes.ECChkOk)
        {
            if (!string.IsNullOrEmpty(EctypeCondition.s_ErrMsg))
            {
                // The error tip is shown only when the condition checker left a message; a failed
                // check with no message fails silently.
                MessageTip.Instance().Creat(Enum_MessageTipType.EctypeEnterCondErr, 0, null);
            }
            return false;
        }

        bool isReady = true;

        //精英副本总次数检查
        if (data.m_EctypeAbility == 2)
        {
            // Entries left are the pass's entry limit minus today's entries; zero or less blocks
            // entry.
            int maxCount = Mgr.Prop.WorldMap.GetEctypeEnterNum(Mgr.Prop.WorldMap.PassID);
            int today = Mgr.Prop.WorldMap.GetEctypeEnterCount(Mgr.Prop.WorldMap.PassID);
            if (maxCount - today <= 0)
            {
                isReady = false;
                MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, (int)Enum_LanguageIndex.languageIndex_10041, null);
            }
        }

        // 可进行扫荡的次数为0时(即行动力不足10点时)，弹出"行动力不足提示窗口(加油包)"
        if (passCfg.m_NeedPower != 0 && UnitySystemConf.SystemData.m_ucFatigue / passCfg.m_NeedPower <= 0)
        {
            isReady = false;
            MusicPlayer.PlayGameMusic(MusicPlayer.MuscicType.MT_FOOT5);
            Mgr.UI.Active(FrameID.FRFRAME_BUYCONFIRM, 50, true);

            if (IsFirstNoFoot == false)
            {
                IsFirstNoFoot = true;
                int tutorId = CTutorial.GetIdByCondition(CTutorial.OnTutorCondition.TC_PhysicalPower, 0);
                // The tutorial starts only if one exists for this condition and the player's
                // rookie step has not reached it yet.
                if (tutorId > 0 && UnitySystemConf.SystemData.m_ucRookieStep < tutorId)
                {
                    CTutorial.Begin(tutorId, null);
                }
            }

           
        }

        if (isReady == false)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Rebuilds the whole panel for the world map's current pass: sets grid and pass type on the
    /// world map, destroys and recreates the pass buttons, applies any pending target pass, and
    /// starts the unlock sequence when Active asked for it.
    /// </summary>
    public override void RefreshView()
    {
        if (m_tweenScale != null)
        {
            m_tweenScale.ignoreTimeScale = false;
            m_tweenScale.ResetToBeginning();
            m_tweenScale.Play(true);
        }
        PassID = Mgr.Prop.WorldMap.PassID;
        CData_EctypeCfg_Element temp = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(PassID);
        CData_EctypeStoryCfg_Element data = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(temp.m_EctypeID);
        GridID = data.m_EctypeGID;
        Mgr.Prop.WorldMap.SetGridID(GridID);
        // The story entry's ability value is cast straight to PassTypeEnmu, and that type drives
        // title colour and the elite/general branches in AddOrUpdateInfo.
        m_PassType = (PassTypeEnmu)data.m_EctypeAbility;
        Mgr.Prop.WorldMap.PassType = m_PassType;
        
        //显示资源栏
        Mgr.UI.Active(FrameID.FRAME_RESOURCEBAR, null, true);

        TalkTriggerPoint tp = TalkTriggerPoint.ClickChapter;
        ChapterHeroTalK.Instance().ShowChapterTalk(PassID, tp, GridID);

        // Old buttons are destroyed and all three lookup dictionaries cleared together, because
        // ItemList adds to menuDic and m_PassButton without checking for existing keys.
        foreach (var item in menuDic.Values)
        {
            Object.Destroy(item);
        }
        menuDic.Clear();
        m_PassButton.Clear();
        m_ButtonById.Clear();

        m_achievementState = false;

        LoadPassItem();
        // Runs after LoadPassItem so a requested target pass overrides the default selection.
        OpenTargetEctype();



        // The flag is cleared right after the coroutine starts, so the animation plays once per
        // Active call.
        if (_beUnlockNewEctype)
        {
            Script.StartCoroutine(PlayUnlockNewEctype());
            _beUnlockNewEctype = false;
        }

        MapEctypeMenu mapMenu = Mgr.UI.Active(FrameID.FRAME_ECTYPEMENU) as MapEctypeMenu;
        // Places the shortcut menu at this panel's depth; DeActive puts it back to 0.
        mapMenu.SetShortcutsParent(FrameObj.GetComponent<UIPanel>().depth);
    }

    /// <summary>
    /// Unlock sequence: hides all stars on the _proPassId button and shows the current pass locked,
    /// waits 0.5 s, starts the unlock effect, then relights that button's earned stars one by one,
    /// 0.1 s apart. It does nothing unless _proPassId is non-zero and has a button.
    /// </summary>
    private IEnumerator PlayUnlockNewEctype()
    {
        // 播放解锁动画
        if (0 != _proPassId && m_ButtonById.ContainsKey(_proPassId))
        {
            if (null == __effectShowStar)
            {
                __effectShowStar = (Game.ResourceManager.Instance.TryGetResObj(_effectNameShowStar, CreateShowStarEffect, null, true, true, ResMgr.Resource.UFResUseType.Prefab_EffDepend)) as GameObject;
                if (null == __effectShowStar)
                {
                    // If the star effect is still loading, waits one frame and carries on; stars
                    // then show without their light.
                    yield return null;
                }
            }
            // Indexes m_ButtonById directly, so PassID must also have a button; only _proPassId is
            // checked above.
            GameObject proGo = m_ButtonById[_proPassId];
            PassItemGUI proPass = proGo.GetComponent<PassItemGUI>();
            StarState(proPass, 0);

            GameObject curGo = m_ButtonById[PassID];
            PassItemGUI curPass = curGo.GetComponent<PassItemGUI>();
            if (!curPass.Sprite_lock.gameObject.activeSelf)
            {
                curPass.Sprite_lock.gameObject.SetActive(true);
            }
            if (curPass.BG_Sprite.gameObject.activeSelf)
            {
                curPass.BG_Sprite.gameObject.SetActive(false);
            }


            yield return new WaitForSeconds(0.5f);

            // 播放解锁序列动画
            Script.StartCoroutine(CreateUnlockEffect());

            // The earned star count decides how many stars light up: with 2, the first two are
            // shown and the third stays hidden.
            int proStarCount = Mgr.Prop.WorldMap.GetEctypeStarCount(_proPassId);
            foreach (var star in proPass.Sprite_starSprite)
            {
                if (proStarCount > 0)
                {
                    star.gameObject.SetActive(true);
                    proStarCount--;

                    // The star's light plays only once its effect has arrived; a star without it
                    // still shows, and the stars after it too.
                    if (null != __effectShowStar)
                    {
                        GameObject effectStar = Object.Instantiate(__effectShowStar, star.transform.position, Quaternion.identity) as GameObject;
                        ChangeRenderQueue.SetGoBeforeTarget(effectStar, star);
                        // Spawned effects go into _effectPool so DeActive can destroy them.
                        _effectPool.Add(effectStar);
                    }
                    yield return new WaitForSeconds(0.1f);
                }
            }
        }

        yield return null;
    }
    /// <summary>
    /// Requests the unlock effect, whose callback places it when loaded, and 0.5 s later removes
    /// the lock and shows the highlight on the current pass's button.
    /// </summary>
    private IEnumerator CreateUnlockEffect()
    {
        // 异步加载解锁特效
        Game.ResourceManager.Instance.AddTaskLoad(_effectNameUnlock, CreateUnlockEffect);

        yield return new WaitForSeconds(0.5f);

        GameObject curGo = m_ButtonById[PassID];
        PassItemGUI curPass = curGo.GetComponent<PassItemGUI>();
        curPass.Sprite_lock.gameObject.SetActive(false);
        curPass.BG_Sprite.gameObject.SetActive(true);
    }
    /// <summary>
    /// Load callback: keeps the prefab used as a template for the star lights.
    /// </summary>
    private void CreateShowStarEffect(Object obj)
    {
        __effectShowStar = (GameObject)obj;
    }
    /// <summary>
    /// Load callback: spawns the unlock effect at the current pass's button, drawn in front of its
    /// lock sprite; a null result is ignored.
    /// </summary>
    private void CreateUnlockEffect(Object obj)
    {
        if (null == obj)
        {
            return;
        }

        GameObject curGo = m_ButtonById[PassID];
        PassItemGUI curPass = curGo.GetComponent<PassItemGUI>();
        GameObject effectUnlock = Object.Instantiate(obj, curGo.transform.position, Quaternion.identity) as GameObject;
        ChangeRenderQueue.SetGoBeforeTarget(effectUnlock, curPass.Sprite_lock);

        _effectPool.Add(effectUnlock);
    }
    //宝箱
    private GameObject m_boxEffect;
    string m_starWardEffName = "common_ui_starreward1";

    /// <summary>
    /// Shows the chest only while the map frame reports a star reward, and plays the sound when a
    /// reward is waiting, no box effect exists and the level is above 10.
    /// </summary>
    public void RefreshStarReward()
    {
        MapFrame mapFrame = Mgr.UI.GetPanel<MapFrame>(FrameID.MAP_FRAME);
        if(Script.m_Sprite_baoxiang.gameObject.activeSelf != mapFrame.bHaveStarWard)
        {
            Script.m_Sprite_baoxiang.gameObject.SetActive(mapFrame.bHaveStarWard);
        }

        //星星奖励动画
        if (mapFrame.bHaveStarWard && !m_boxEffect && UnitySystemConf.SystemData.m_ucLevel > 10)
        {
            MusicPlayer.PlayGameMusic(MusicPlayer.MuscicType.MT_SUMSTAR);
        }
    }
    /// <summary>
    /// Load callback for the chest glow: skipped when the object is null or the panel is hidden;
    /// otherwise attached to m_Sprite_light1 at its origin and drawn in front of it.
    /// </summary>
    private void CreateBoxEffect(UnityEngine.Object obj)
    {
        if (null == obj || !FrameObj.activeSelf)
        {
            return;
        }
        m_boxEffect = Object.Instantiate(obj) as GameObject;
        m_boxEffect.transform.parent = Script.m_Sprite_light1.transform;
        m_boxEffect.transform.localPosition = Vector3.zero;
        ChangeRenderQueue.SetGoBeforeTarget(m_boxEffect, Script.m_Sprite_light1);
    }
    public override void Active(object arg)
    {
        // A null argument means no unlock animation; any other argument must be a bool. The flag
        // is set before base.Active runs and read later by RefreshView.
        _beUnlockNewEctype = (null == arg) ? false : (bool)arg;

		base.Active(arg);

        // The money bar is moved only once InitView has bound Script.
        if (Script)
        {
            ShowMoneyUI();
        }
    }

    public void ShowMoneyUI()
    {
        UI_CityMainLogic.Instance().MoveMoneyInfo(Script.transform);
    }

    /// <summary>
    /// Undoes what an active panel set up: destroys spawned effects, resets the money bar, closes
    /// the resource bar and menu when the scene calls for it, and stops running coroutines. A
    /// second call while inactive returns at once.
    /// </summary>
    public override void DeActive()
    {
        if (Actived == false)
        {
            return;
        }

        if (m_boxEffect)
        {
            Object.Destroy(m_boxEffect);
            m_boxEffect = null;
        }

        foreach (var item in _effectPool)
        {
            Object.Destroy(item);
        }
        _effectPool.Clear();

        MapFrame mapFrame = Mgr.UI.GetPanel<MapFrame>(FrameID.MAP_FRAME);
        UI_CityMainLogic.Instance().ResetMoneyInfo();

        //返回到主城
        if (UISceneLoading.Instance.m_SceneType != SceneType.mainCity && !mapFrame.m_mainlistOpend)
        {

            CResourceBar bar = Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR);
            bar.Close();
        }

        // 跳转副本适配菜单快捷按键
        if (UISceneLoading.Instance.m_SceneType != SceneType.map)
        {
            Mgr.UI.DeActive(FrameID.FRAME_ECTYPEMENU);
        }
        
        // 添加 副本界面 适配主菜单快捷按键
        MapEctypeMenu mapMenu = Mgr.UI.GetPanel<MapEctypeMenu>(FrameID.FRAME_ECTYPEMENU);
        // Shortcut parent is reset to depth 0, undoing the depth set in RefreshView.
        mapMenu.SetShortcutsParent(0);

        // Stops the unlock and star coroutines started on Script, so none keeps working on the
        // buttons after the panel closes.
        Script.StopAllCoroutines();
        base.DeActive();
    }

    #region 关卡管理

    /// <summary>
    /// Creates one button per pass in the group of the world map's current pass and selects the
    /// button for the pass GetShowFlagPass returns; that id must be among the group's passes, or
    /// the final dictionary lookup throws.
    /// </summary>
    void LoadPassItem()
    {
        int index = 0;
        int passID = Mgr.Prop.WorldMap.PassID;
        CData_EctypeCfg_Element passCfg = Mgr.Prop.WorldMap.GetShowFlagPass(passID);
		
		if(passCfg.m_EctypeDifficulty != 1)
		{
			DeActive();
		}
       

        Dictionary<int, CData_EctypeCfg_Element> FlagDic = Mgr.Prop.WorldMap.GetFlagDictById(passID);

        Script.m_Button_PassItem.SetActive(true);
        // Spacing for the buttons: 5 passes give 100, and ItemList places them at x = 10, 210,
        // 410, 610, 810.
        columnLength = 500f / FlagDic.Count;

        int[] FlagDicTempKey = new int[FlagDic.Count];
        FlagDic.Keys.CopyTo(FlagDicTempKey, 0);

        // _proPassId ends up as the key of the first group entry whose ectype id equals the
        // current pass, or 0 if none does; PlayUnlockNewEctype uses it.
        _proPassId = 0;

        foreach (var item in FlagDic.Values)
        {
            if (0 == _proPassId && item.m_EctypeID == passID)
            {
                _proPassId = FlagDicTempKey[index];
            }

            ItemList(item.m_EctypeID, index);
            index++;
        }
        // The template is active only while clones are made, then hidden again so it never shows
        // as a pass itself.
        Script.m_Button_PassItem.SetActive(false);
        GameObject menuGO = m_ButtonById[passCfg.m_EctypeID];
        ChangeEctypeID(menuGO);
    }
    /// <summary>
    /// Builds and styles one pass button, registers it in the three lookups, and sets its click
    /// handler. Passes up to the player's progress show their stars, the next one shows unlocked,
    /// and later ones show locked with a black background.
    /// </summary>
    void ItemList(int passID, int index)
    {
        GameObject go = BaseGenerate.CreateObject(Script.m_Button_PassItem.gameObject, new Vector3(columnLength * index * 2 + 10f, 0f, 0f), Script.m_PassItemGroup.transform);
        CData_EctypeCfg_Element ectypeCfgElement = Mgr.Prop.WorldMap.GetConfig(passID);
        CData_EctypeStoryCfg_Element ectypeStoryCfgElement = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(passID);

        PassItemGUI itemGUI = go.GetComponent<PassItemGUI>();

        // Progress is encoded as map id × 1000 + pass index, and passIndex below uses the same
        // form, so map 2 index 3 gives 2003.
        int scheduleIndex = UnitySystemConf.SystemData.m_ucNowOrdinaryMapID * 1000 + UnitySystemConf.SystemData.m_ucNowOrdinaryEctypeIndex;
        // Index 4 shows the special boss logo for ordinary groups; a story entry whose ability is
        // not 1 uses index 2 and the elite progress instead.
        bool IsEctypeFlagSprite = ((index == 4)); // (普通副本最后个图片与精英副本最后个图片不一样)

        if (ectypeStoryCfgElement.m_EctypeAbility != 1)
        {
            scheduleIndex =  UnitySystemConf.SystemData.m_ucNowEliteMapID * 1000 + UnitySystemConf.SystemData.m_ucNowEliteEctypeIndex;
            IsEctypeFlagSprite = ((index == 2)); // (精英副本最后个图片)
        }

        int _nextSchedule = scheduleIndex + 1;
        int passIndex = ectypeStoryCfgElement.m_ChapterID * 1000 + ectypeCfgElement.m_index;

        itemGUI.Sprite_AchievementDonePicList.gameObject.SetActive(false);
        itemGUI.Sprite_lock.gameObject.SetActive(false);
        itemGUI.Sprite_EctypeBG.spriteName = ectypeStoryCfgElement.m_EctypePic;
        itemGUI.Sprite_EctypeHead.spriteName = ectypeStoryCfgElement.m_EctypePic2;
        itemGUI.m_Sprite_EctypeBossLogo.gameObject.SetActive(IsEctypeFlagSprite); // 特殊图片
        string countColor = "[f7f2e8]";

        if (Mgr.Prop.WorldMap.PassType == PassTypeEnmu.Elite)
        {
            if (Mgr.Prop.WorldMap.GetEliteAchFinish(passID))//精英副本达成成就
            {
                itemGUI.Sprite_AchievementDonePicList.gameObject.SetActive(true);
            }

            countColor = "[d70ff0]";
        }
        itemGUI.TitleLabel.text = countColor + ectypeCfgElement.m_EctypName + "[-]";

        // With progress 2003: a pass at 2003 or below is cleared, 2004 is the next one to unlock,
        // and 2005 or above is locked.
        if (scheduleIndex >= passIndex)//已经通关的关卡
        {
            itemGUI.BG_Sprite.gameObject.SetActive(false);

            StarState(itemGUI, Mgr.Prop.WorldMap.GetEctypeStarCount(passID));

            // The cleared pass that is currently selected also fills the detail area and gets its
            // highlight.
            if (passID == Mgr.Prop.WorldMap.PassID)
            {
                AddOrUpdateInfo(passID);
                itemGUI.BG_Sprite.gameObject.SetActive(true);
                itemGUI.Sprite_lock.gameObject.SetActive(false);
            }
        }

        else if (passIndex == _nextSchedule)//下一个解锁的关卡
        {
            StarState(itemGUI, 0);
            itemGUI.BG_Sprite.gameObject.SetActive(true);
            itemGUI.Sprite_lock.gameObject.SetActive(false);
        }
        else//还没通关的关卡
        {
            StarState(itemGUI, 0);
            itemGUI.Sprite_lock.gameObject.SetActive(true);
            itemGUI.Sprite_EctypeBG.color = Color.black;
        }

        // Each pass id must appear once per rebuild: menuDic and m_PassButton throw on a repeat,
        // while m_ButtonById keeps the first button.
        menuDic.Add(passID, go);
        m_PassButton.Add(itemGUI.gameObject, passID);

        if (!m_ButtonById.ContainsKey(passID))
        {
            m_ButtonById.Add(passID, itemGUI.gameObject);
        }

        UIEventListener.Get(itemGUI.gameObject).onClick = delegate(GameObject o)
        {
            // Clicks on passes beyond the next unlockable one are ignored, so locked passes cannot
            // be selected.
            if (passIndex > _nextSchedule)
                return;
            ChangeEctypeID(o);
        };
    }

    /// <summary>
    /// 打开目标副本
    /// </summary>
    public void OpenTargetEctype()
    {
        if (m_openTargetPassId ==0)
        {
            return;
        }
        if (!m_ButtonById.ContainsKey(m_openTargetPassId))
        {
            return;
        }
        GameObject targetGo = m_ButtonById[m_openTargetPassId];
        ChangeEctypeID(targetGo);
        m_openTargetPassId = 0;
    }

    /// <summary>
    /// Moves the highlight from the button of the old PassID to the clicked one, stores the new id
    /// on the world map and rebuilds the detail area for it. The button must come from m_PassButton
    /// or the lookup throws.
    /// </summary>
    private void ChangeEctypeID(GameObject go)
    {
        int passId = m_PassButton[go];

        if (menuDic.ContainsKey(PassID))
        {
            GameObject lastGO = menuDic[PassID].GetComponent<PassItemGUI>().BG_Sprite.gameObject;
            if (lastGO.activeSelf)
            {
                lastGO.SetActive(false);
            }
        }
        PassID = passId;
        GameObject currGO = menuDic[PassID].GetComponent<PassItemGUI>().BG_Sprite.gameObject;
        if (!currGO.activeSelf)
        {
            currGO.SetActive(true);
        }

        Mgr.Prop.WorldMap.SetPassID(passId);
        m_achievementState = false;
        AddOrUpdateInfo(PassID);
    }

    /// <summary>
    /// Picks entry num from the general or elite name list by the world map's pass type; any other
    /// type gives an empty string.
    /// </summary>
    string GetMenuState(int num)
    {
        string imageName = string.Empty;
        if (Mgr.Prop.WorldMap.PassType == PassTypeEnmu.General)
        {
            imageName = m_menuGeneralState[num];
        }
        else if (Mgr.Prop.WorldMap.PassType == PassTypeEnmu.Elite)
        {
            imageName = m_menuEliteState[num];
        }
        return imageName;
    }

    #endregion

    #region 信息管理

    /// <summary>
    /// Rebuilds the detail area for one pass: clears the old icons, fills labels, rewards and enemy
    /// heads, then sets the sweep labels and buttons. Sweep buttons are enabled only when the pass
    /// has 3 stars.
    /// </summary>
    public void AddOrUpdateInfo(int passID)
    {
        // Must run first: it destroys the previous icons and empties mGoldDic, whose Add calls
        // below would throw on keys left from the last pass.
        ClearList();
        CData_EctypeCfg_Element ectypeCfgElement = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(passID);
        CData_EctypeStoryCfg_Element ectypeStoryCfgElement = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(passID);
        CData_EctypeWorldCfg_Element worldElement = CData_EctypeWorldCfg.GetInstance().GetValue_ByID(ectypeStoryCfgElement.m_EctypeGID);
        Script.m_Label_LevelTitle.text = worldElement.m_EctypeGName;
        Script.m_Label_Descript.text = ectypeCfgElement.m_EctypeGroupDescript;
        Script.m_Label_NeedPower.text = (ectypeCfgElement.m_NeedPower).ToString();
        Script.m_Label_FlagTitle.text = ectypeCfgElement.m_EctypName;
        Script.m_Sprite_AchievementDonePicInfo.gameObject.SetActive(false);
        Script.m_GameObject_Sweep.SetActive(true);
        Script.m_GameObject_TodayLeft.SetActive(false);
        if (m_achievementState)//精英副本,通关了本类型所有关卡
        {
            Script.m_Sprite_AchievementDonePicInfo.gameObject.SetActive(true);
        }

        //显示副本通关奖励
        if (ectypeCfgElement.m_ExpAward > 0)
        {
            mGoldDic.Add((int)DataCenter.InitItemProp_Index.PlayerExp, ectypeCfgElement.m_ExpAward);
        }
        if (ectypeCfgElement.m_CoinReward > 0)
        {
            mGoldDic.Add((int)DataCenter.InitItemProp_Index.Coin, ectypeCfgElement.m_CoinReward);
        }
        if (ectypeCfgElement.m_DiamondReward > 0)
        {
            mGoldDic.Add((int)DataCenter.InitItemProp_Index.Diamond, ectypeCfgElement.m_DiamondReward);
        }
        if (ectypeCfgElement.m_MedalReward > 0)
        {
            mGoldDic.Add((int)DataCenter.InitItemProp_Index.Medal, ectypeCfgElement.m_MedalReward);
        }
        if (ectypeCfgElement.m_BrandReward > 0)
        {
            mGoldDic.Add((int)DataCenter.InitItemProp_Index.Expedition, ectypeCfgElement.m_BrandReward);
        }

        // 创建怪物头像
        GameObject forCreateMonsterHead = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_MonsterHead);
        // 添加 UI 组件
        forCreateMonsterHead.AddComponent<UIMonsterhead>();
        // 获取到怪物索引
        int monsterIndex = ectypeCfgElement.m_MonsterCfg[ectypeCfgElement.m_MonsterCfg.Length - 1];
        // 根据怪物索引获得怪物的数据类型
        CData_EctypeMonster_Element monsterData = CData_EctypeMonster.GetInstance().GetValue_ByIndex(monsterIndex);
        // 加载怪物头像
        enemylineupList = BaseGenerate.LoadGoods(monsterData.m_EnumAttr, null, 120f, Script.m_EnemylineupGroup.transform, forCreateMonsterHead, DescTipType.Monster);
        // 将怪物头像 Destroy 
        Object.Destroy(forCreateMonsterHead);
        for (int i = 0; i < enemylineupList.Count; i++)
        {
            int quamonsterId = enemylineupList[i].GetComponent<UIMonsterhead>().m_MonsterID;
            // 显示boss头像
            enemylineupList[i].GetComponent<UIMonsterhead>().m_UIInfo.m_Sprite_BossMark.gameObject.SetActive(CData_Monster.GetInstance().GetValue_ByID(quamonsterId).m_MonsterType == (int)Enum_MonsterType.MTYPE_SURPASS);
        }
        
        // 创建副本奖励头像
        GameObject EctypeAwardKind = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon);
        // 添加 UI 组件
        EctypeAwardKind.AddComponent<UIEquipPro>();
        // Cloned so the award list can be replaced or extended without touching the config's
        // array.
        int[] ectypeAwardArray = (int[])ectypeCfgElement.m_EctypeAward.Clone();
		if(CTools.Instance().IsSpecialAct(5))//485活动材料翻倍
		{
			// When the special activity is on, holiday awards come first, then the normal ones:
			// {7,8} and {1,2,3} give {7,8,1,2,3}.
			ectypeAwardArray = GetEctypeAward(ectypeCfgElement.m_EctypeHolidayAward, ectypeCfgElement.m_EctypeAward);
		}
        // 加载副本奖励
        itemList = BaseGenerate.LoadGoods(ectypeAwardArray, mGoldDic, 100f, Script.m_RewardItemGroup.transform, EctypeAwardKind, DescTipType.Item);
        // 将副本奖励头像 Destroy 
        Object.Destroy(EctypeAwardKind);

        Script.m_GameObject_HardType.SetActive(ectypeStoryCfgElement.m_EctypeAbility == 2);
        
        // Same fatigue cap as Sweep: fatigue 12 and a cost of 6 gives 2, and a free pass gives 10.
        int maxSweep = (ectypeCfgElement.m_NeedPower == 0) ? 10 : (UnitySystemConf.SystemData.m_ucFatigue / ectypeCfgElement.m_NeedPower);
        if (Mgr.Prop.WorldMap.PassType == PassTypeEnmu.Elite)//精英
        {
            // 挑战次数为0时 显示加号按钮(即购买挑战次数) 反之 显示扫荡按钮
            bool IsShowAdd = false;
            int canSweep = StaticMethod.GetEctypeCanEnterCount(Mgr.Prop.WorldMap.PassID);
            // With no entries left, the sweep area is swapped for the buy-entries area, showing
            // the price of the next purchase.
            if (canSweep <= 0)
            {
                IsShowAdd = true;
                Script.m_GameObject_Sweep.SetActive(false);
                Script.m_GameObject_TodayLeft.SetActive(true);
                UIEventListener.Get(Script.m_Button_TodayLeftBuy).onClick = BuyEliteCount;
                int todayBuyPrice = GetBuyPassMoney(Mgr.Prop.WorldMap.PassID);
                Script.m_Label_TodayLeftPrice.text = todayBuyPrice.ToString();
            }
            CData_AttributeName_Element todayLeftText = DataHelper.GetValue_ByIndex_AttributeName("EctypePassFrameTodayLeft");
            Script.m_Label_TodayLeft.text = SystemTextManager.ModifyString(todayLeftText.m_Name, "%d", canSweep, 3);

            // The label shows remaining entries capped by fatigue: 3 entries with maxSweep 2 shows
            // 2.
            if (canSweep > maxSweep)
            {
                canSweep = maxSweep;
            }
            
            // 副本扫荡剩余次数为0，且行动力>0时，显示"加油包补充行动力"成功；如果行动力为0次时，显示暂无行动力
            if (canSweep != 0)
            {
                CData_AttributeName_Element sweep10Text = DataHelper.GetValue_ByIndex_AttributeName("EctypePassFrameSweep10");
                Script.m_Label_sweepTimes.text = SystemTextManager.ModifyString(sweep10Text.m_Name, "%d", canSweep);
            }
            else
            {
                if (IsShowAdd)
                {
                    Script.m_GameObject_Sweep.SetActive(false);
                }
                
                CData_AttributeName_Element addPowerText = DataHelper.GetValue_ByIndex_AttributeName("EctypePassAddPower");
                Script.m_Label_sweepTimes.text = addPowerText.m_Name;
            }

            if (!Script.m_GameObject_LeftTime.activeSelf)
            {
                Script.m_GameObject_LeftTime.SetActive(true);
            }
        }
        else if (Mgr.Prop.WorldMap.PassType == PassTypeEnmu.General)//一般副本
        {
            // Ordinary passes have no entry limit, so the label shows 10 capped by fatigue.
            int count = 10;
            if (count > maxSweep)
            {
                count = maxSweep;
            }
            
            // 副本扫荡剩余次数为0，且行动力>0时，显示"加油包补充行动力"成功；如果行动力为0次时，显示暂无行动力
            if (count != 0)
            {
                CData_AttributeName_Element sweep10Text = DataHelper.GetValue_ByIndex_AttributeName("EctypePassFrameSweep10");
                Script.m_Label_sweepTimes.text = SystemTextManager.ModifyString(sweep10Text.m_Name, "%d", count);
            }
            else
            {
                CData_AttributeName_Element addPowerText = DataHelper.GetValue_ByIndex_AttributeName("EctypePassAddPower");
                Script.m_Label_sweepTimes.text = addPowerText.m_Name;
            }

            if (Script.m_GameObject_LeftTime.activeSelf)
            {
                Script.m_GameObject_LeftTime.SetActive(false);
            }
        }

        bool isPerfect = Mgr.Prop.WorldMap.GetEctypeStarCount(passID) == 3;

        // The lock overlay covers the sweep buttons until the pass has 3 stars; its unlock hint
        // shows only from level 10, the same level Sweep requires.
        Script.m_GameObject_LockSweep.SetActive(!isPerfect);
        if (Script.m_GameObject_LockSweep.activeSelf)
        {
            Script.m_Label_unlockSweep.enabled = UnitySystemConf.SystemData.m_ucLevel >= 10;
        }

        Script.m_sweepTimes.GetComponent<UIButton>().isEnabled = isPerfect;
        Script.m_Onesweep.GetComponent<UIButton>().isEnabled = isPerfect;
    }
    /// <summary>
    /// Returns a new array holding the first array's items followed by the second's; neither input
    /// changes.
    /// </summary>
    private int[] GetEctypeAward(int[] normalArray, int[] speicialArray)//包括普通的和精英的
    {
        //temp = normal + speical
        int tempCout = normalArray.Length + speicialArray.Length;
        int[] tempArr = new int[tempCout];

        for (int i = 0; i < normalArray.Length; i++)
        {
            tempArr[i] = normalArray[i];
        }
        for (int i = 0; i < speicialArray.Length; i++)
        {
            tempArr[normalArray.Length + i] = speicialArray[i];
        }

        return tempArr;
    }
    /// <summary>
    /// 购买精英副本进入次数
    /// </summary>
    /// <param name="go"></param>
    void BuyEliteCount(GameObject go)
    {
        Enum_RechargeRemind remindType = Enum_RechargeRemind.Null;
        CData_Vip_Element vipData = CData_Vip.GetInstance().GetValue_ByVipLv(UnitySystemConf.SystemData.m_ucVipLv);
        CData_Vip_Element nextVipData = CData_Vip.GetInstance().GetValue_ByVipLv(UnitySystemConf.SystemData.m_ucVipLv + 1);
        bool noNext = false;
        // A failed lookup for the next VIP level means the player is at the top, so the limit
        // message says no more purchases exist instead of suggesting a VIP upgrade.
        if (nextVipData.GetError())
        {
            noNext = true;
        }
        int maxCount = vipData.m_BuyEctype;
        int buyCount = Mgr.Prop.WorldMap.GetEliteBuyCount(Mgr.Prop.WorldMap.PassID);
        if (buyCount >= maxCount)
        {
            if (noNext)
                remindType = Enum_RechargeRemind.BuyEliteCount_NotCount;
            else
                remindType = Enum_RechargeRemind.BuyEliteCount_NotEnougVIP;
        }
        else if (UnitySystemConf.SystemData.m_uiDamond < GetBuyPassMoney(Mgr.Prop.WorldMap.PassID))
        {
            remindType = Enum_RechargeRemind.BuyEliteCount_NotEnougMoney;
        }
        else
        {
            remindType = Enum_RechargeRemind.BuyEliteCount;
        }
        Mgr.UI.Active(FrameID.FRFRAME_MESSAGECONFIRM, remindType, true);
    }
    /// <summary>
    /// Checks the player's balance in the currency set for elite-count purchases against the next
    /// price and sends the purchase to the server only if it covers it.
    /// </summary>
    public void BuyEctypeEnterCount()
    {
        CData_BuyPrice_Element data = CData_BuyPrice.GetInstance().GetValue_ByType((int)Enum_Buy.Buy_EliteCount);
        int moneyNum = StaticMethod.GetMoneyNumById(data.m_MoneyID);
        int price = GetBuyPassMoney(Mgr.Prop.WorldMap.PassID);
        if (moneyNum < price)
        {
            Mgr.UI.Active(FrameID.FRFRAME_MESSAGECONFIRM, Enum_RechargeRemind.NotEnougMoney, true);
            return;
        }

        Mgr.RPC.Remote.BuyResEctypeCount(Mgr.Prop.WorldMap.PassID);
    }
    /// <summary>
    /// Reads the price list as groups of three and returns the third value of the first group whose
    /// second value is at least the purchases made so far; past every group it uses the list's last
    /// value. With {a,5,10, b,10,20}: 3 purchases cost 10, 7 cost 20, 12 also 20.
    /// </summary>
    public int GetBuyPassMoney(int passId)
    {
        int count = Mgr.Prop.WorldMap.GetEliteBuyCount(passId);
        CData_BuyPrice_Element data = CData_BuyPrice.GetInstance().GetValue_ByType((int)Enum_Buy.Buy_EliteCount);

        int compareCount = count;
        int price = -1;
        // A list shorter than one group makes purchases free.
        if (data.m_Price.Length < 3)
        {
            return 0;
        }
        for (int i = 0; i < data.m_Price.Length; i += 3)
        {
            if (compareCount <= data.m_Price[i + 1])
            {
                price = data.m_Price[i + 2];
                break;
            }
        }

        if (price == -1)
        {
            price = data.m_Price[data.m_Price.Length - 1];
        }

        return price;
    }
    #endregion

    /// <summary>
    /// Only hides stars, from index count up to 2: 0 hides all three, 3 hides none. Stars below
    /// count keep their current state.
    /// </summary>
    void StarState(PassItemGUI itemGui, int count)
    {
        for (int i = count; i < 3; i++)
        {
            NGUITools.SetActive(itemGui.Sprite_starSprite[i].gameObject, false);
        }
    }

    /// <summary>
    /// Destroys the reward and enemy icons from the last AddOrUpdateInfo and empties the lists and
    /// the reward dictionary.
    /// </summary>
    void ClearList()
    {
        for (int i = 0; i < itemList.Count; i++)
        {
            Object.Destroy(itemList[i]);
        }

        for (int i = 0; i < enemylineupList.Count; i++)
        {
            Object.Destroy(enemylineupList[i]);
        }

        itemList.Clear();
        enemylineupList.Clear();
        mGoldDic.Clear();
    }
}

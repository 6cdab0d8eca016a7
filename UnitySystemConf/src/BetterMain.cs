/*
 * Runs one battle scene: the fixed-step game loop, wave progress, slow-motion and screen-lock
 * timers, camera close-ups, loot drops, PVP auto-casting and the report of the result to the
 * server. Update collects frame time and moves characters, bullets, locks, scene scrolling and
 * loot timers forward in whole 0.02 s steps. Slow-motion, the black cover fade and the story-line
 * timers run once per frame, most of them in real seconds. Time.timeScale is shared state: it is
 * the product of the slow-motion factor and m_fSetTimeScale, and bench selection and the result
 * paths also write it. Waves are numbered from 1 and index emenyAllList at curreWave - 1. A death
 * sets a flag that ShowNextButton checks after the step loop; it then either shows the next-wave
 * prompt, which TheNextWave follows, or calls GoToMain to send the result and wait for
 * OnBattleOverAck.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnitySystemConf;

public class BetterMain : BetterMainBase
{
    /// <summary>
    /// Highest alpha the black cover reaches. updateFillScr fades the sprite up to this value and
    /// clamps any overshoot back to it, and the fade speeds used in darkAllExcept and updateFillScr
    /// are sized against it.
    /// </summary>
    private const float m_fCoverOgrAlpha = 0.88235295f;
    /// <summary>
    /// Has two roles: the length in seconds of the cover fade-out before a screen fill ends, and
    /// the divisor calGridBound uses to store the grid bounds. Every reader of s_vGridBound
    /// multiplies by it again, so changing it changes both the fade timing and the stored bound
    /// values.
    /// </summary>
    private const float c_fCoverFadeOutTm = 0.3f;
    /// <summary>
    /// Written as data2 of the type-3 closing key frame that getClientVeriyInfo appends to the
    /// verify data sent to the server.
    /// </summary>
    public const UInt16 s_verifyVer = 1605;
    /// <summary>
    /// Base game-speed factor. Every slow-motion write to Time.timeScale multiplies by it,
    /// endBenchTm restores exactly this value, and RestoreTimeScale resets it to 1.
    /// </summary>
    float m_fSetTimeScale = 1f;
    /// <summary>
    /// Static handle to the battle instance, assigned in Awake; a later instance overwrites it.
    /// </summary>
    public static BetterMain s_BattleInst = null;
    /// <summary>
    /// Assigned in Start from AccountBase.Instance().
    /// </summary>
    public AccountBase accountBase;
    /// <summary>
    /// The StateController on this GameObject, fetched in Start. Pause start and end and the
    /// per-step state update go through it.
    /// </summary>
    public StateController scller;
    public UISprite nuqi = null;
    /// <summary>
    /// Slow-motion hold time left, in real seconds. updateSlomo counts it down once the delay and
    /// ramp-down phases are over.
    /// </summary>
    float m_fSlomoTm;
    /// <summary>
    /// Real seconds left before a requested slow-motion takes effect. slomo applies the scale at
    /// once when this is under 0.0001.
    /// </summary>
    float m_fSlomoDelayTm;
    /// <summary>
    /// Target slow-motion factor, kept without the base speed; every write of it to Time.timeScale
    /// multiplies it by m_fSetTimeScale.
    /// </summary>
    float m_fSlomoScale;
    /// <summary>
    /// Real seconds left for the ramp back to normal speed. When it reaches zero, updateSlomo snaps
    /// back with slomo(1, 0, 0, 0).
    /// </summary>
    float m_fSlomoRestoreCostTm;
    /// <summary>
    /// Restore rate per second, computed by slomo as (1 - scale) / restoretm.
    /// </summary>
    float m_fRestSpeed;
    /// <summary>
    /// Length of the ramp down to the target scale. It is set through StoryLineScaleCost and
    /// counted down in real seconds by updateSlomo.
    /// </summary>
    float m_fSlomoCostTm;
    /// <summary>
    /// Ramp-down rate per second, computed in updateSlomo from the target scale and m_fSlomoCostTm.
    /// </summary>
    float m_fScaleSpeed;
    /// <summary>
    /// The three camera motions are created on first use and then reused: this one by
    /// gameCameraFadetoPos, the next by gameCameraFadetoTarget, the third by gameCameraReal2Pos.
    /// Update cancels this one when the closing sequence starts, and TheNextWave cancels the target
    /// motion.
    /// </summary>
    CameraMotion m_cmLockPos = null;
    CameraMotion m_cmLockTarget = null;
    CameraMotion m_cmRealApply = null;
    public FightCamera m_FightCamera;
    /// <summary>
    /// Static, so it is looked up by the GameController tag only while it is null, and later battle
    /// instances share it. FlowTgb holds scene scrolling while it reports a shake.
    /// </summary>
    public static ShakeCamera m_comShakeCamera;
    /// <summary>
    /// Found by the SceneRoot tag in Start. It is the default root that darkAllStatics walks, and
    /// the gun close-up and CloseScene hide and show it.
    /// </summary>
    GameObject m_pSceneRoot;
    /// <summary>
    /// Signed change in alpha per second for the black cover. A positive value fades in and a
    /// negative one fades out. float.Epsilon marks it idle, because updateFillScr skips any value
    /// whose size is not above Epsilon.
    /// </summary>
    float m_fBlackCoverFadeV = float.Epsilon;
    float m_fFillScrTm = 0f; //场景填充色的停止时间
    /// <summary>
    /// Background object found by the SceneBG tag. BeginBossBorn hides it and EndBornBossBorn shows
    /// it again.
    /// </summary>
    GameObject m_sceneBG;
    public static ViewFrom m_viewFrom = ViewFrom.none;
    /// <summary>
    /// Real-second countdown to the closing sequence. onSomeoneDead sets 0.1 when the last wave is
    /// cleared. When it runs out, Update plays the final camera move, slow-motion, glow and boom at
    /// m_TerminateObj.
    /// </summary>
    float m_fTerminateDelay = 0f;
    GameObject m_TerminateObj;
    /// <summary>
    /// Renderers darkened by darkAllStatics, each stored with its original shader and color so
    /// restoreDark can put them back.
    /// </summary>
    List<stDarkObjInfo> m_listDarkeds;
    List<stDarkObjInfo> m_listDarkChars;
    /// <summary>
    /// Screen-lock time left, in seconds of fixed steps. Any value above 0 means locked. Start sets
    /// -1, EndLock sets 0, and the tutorial lock makes it huge.
    /// </summary>
    float m_fLockScrTime = 0f;
	/// <summary>
	/// Key frames recorded by addKeyFrame. getClientVeriyInfo passes this same list to the verify
	/// info and appends its closing frame to it.
	/// </summary>
	public List<stBattleKeyFrame> m_bframes = new List<stBattleKeyFrame>();
    /// <summary>
    /// Length of one fixed step. Update moves every battle system forward in steps of this size,
    /// and the lock timer, the auto-skill clock and battle time are all counted in it.
    /// </summary>
    float m_fFrameDt = 0.02f;
	
	/// <summary>
	/// True until the first successful PVP auto-cast. pvpCheckAutoSkill uses it for its first-cast
	/// tie rule, both auto-cast methods clear it on success, and Start sets it again.
	/// </summary>
	bool m_bPvpFirstActSkl = true;
	
    /// <summary>
    /// Target position for this object during scene scrolling. FlowTgb moves toward it, TheNextWave
    /// pushes it one office_sce further for each wave, and adjustBattlePos shifts it by 0.4 either
    /// way.
    /// </summary>
    Vector3 m_vDestPos;
    /// <summary>
    /// x of the current wave's scroll target without the adjustBattlePos nudge, so every nudge is
    /// measured from this base.
    /// </summary>
    float m_finalDestX;
    /// <summary>
    /// While true, each fixed step calls FlowTgb, which clears it on arrival. adjustBattlePos does
    /// nothing while it is set.
    /// </summary>
    bool m_bSwitchScene = false;
    public static Vector2 s_vGridBound = Vector2.zero; //该场景的活动空间轴线（地图左侧边和右侧边的位置）

    /// <summary>
    /// Time left in the gun-skill close-up, counted in scaled frame time. startGunSkillFoucs
    /// refuses a new close-up while this is above Epsilon.
    /// </summary>
    float m_fGunFocusTm = float.Epsilon;
    /// <summary>
    /// Countdown in fixed-step seconds after loot has been collected. At zero, updatePickTm ends
    /// the battle or moves to the next wave. Any value at or below 0, such as the -1 that Start
    /// sets, means idle.
    /// </summary>
    float m_fAutopickTmr = -1f;
    /// <summary>
    /// Countdown before loot is collected automatically. At zero, updatePickTm calls autoPickAll
    /// and then either starts the 0.3 s wait or ends the battle.
    /// </summary>
    float m_fAutopickDlytm = -1f;
    /// <summary>
    /// Real seconds left in the bench-selection slowdown; -1 means idle.
    /// </summary>
    float m_fBenchSelTm = -1f;
    /// <summary>
    /// Rate, per real second, at which updateBenchSelTm lowers the time scale during bench
    /// selection.
    /// </summary>
    float m_fBenchSelTmV = 0.5f;
    GameObject s_testEffect;

    // Use this for initialization
    void Awake()
    {
        // Set in Awake, which Unity runs before Start, so other components can already reach this
        // instance from their own Start.
        s_BattleInst = this;
        // The battle-number camera is found by tag. EndLock turns it back on if it finds it
        // inactive.
        blood_camar = GameObject.FindGameObjectWithTag("BattleNumCamera");
    }
    public void TestRemovePlayer()
    {
        // Needs a BetterCreater on this same GameObject.
        BetterCreater creater = gameObject.GetComponent<BetterCreater>();
        creater.TestRemovePlayer();
    }
	
    /// <summary>
    /// The getter returns only the base factor. The live speed, slow-motion included, is
    /// Time.timeScale.
    /// </summary>
    public float SetTimeScale
    {
        get { return m_fSetTimeScale; }
        set
        {
            // Time.timeScale carries two factors, the slow-motion scale times m_fSetTimeScale.
            // Dividing out the old factor before applying the new one keeps any slow-motion in
            // progress. Example: timeScale 0.5 with m_fSetTimeScale 2 means slomo 0.25; setting 1
            // gives 0.25.
            float lastscale = Time.timeScale / m_fSetTimeScale;
            m_fSetTimeScale = value;
            Time.timeScale = lastscale * m_fSetTimeScale;
        }
    }
    public GameObject gunHero //我方枪手
    {
        get;
        set;
    }
    public GameObject gunHeroEnemy //敌方枪手
    {
        get;
        set;
    }
    public BetterCreater RoleCreater //战斗角色创建者
    {
        get;
        set;
    }
    public float BossBornTotalTime //BOSS出场过场动画的总时长
    {
        get;
        set;
    }
    /// <summary>
    /// Start sets Req_Err, meaning no forced end. Req_Win makes isEnenyAllClear report a clear, so
    /// the battle ends at the next check. Req_Failure lets ShowMyDead skip its all-heroes-dead
    /// test.
    /// </summary>
    public SituationType ForceTerminateType //是否强制结束，结束后的状态
    {
        get;
        set;
    }
    /// <summary>
    /// Start turns it on only for PVP.
    /// </summary>
    public bool AutoFight //自动战斗
    {
        get;
        set;
    }
    /// <summary>
    /// Seconds since the auto-skill window last reset, increased by m_fFrameDt on each fixed step.
    /// Start sets float.MaxValue, so the first PVP check already passes its 0.7 s gate. A negative
    /// value freezes the clock.
    /// </summary>
    public float AutoFtAckSklTm //自动战斗技能施放时间
    {
        get; set;
    }
    /// <summary>
    /// Real-second delay, counted in Update, after which the slow-motion stored in m_CamDelay
    /// starts.
    /// </summary>
    public float StoryLineMonDelay
    {
        get { return m_fStoryLineMonDelay; }
        set { m_fStoryLineMonDelay = value; }
    }
    //剧情变慢的持续时间变化的时间（被定为该持续时间的1/3）
    public float StoryLineScaleCost
    {
        get { return m_fSlomoCostTm; }
        set { m_fSlomoCostTm = value; }
    }
    public float BattleMidZ
    {
        get; set;
    }
    /// <summary>
    /// Start clears it and OnBattleOver sets it. FightStart returns early while it is set.
    /// </summary>
    public bool IsBattleOver
    {
        get; set;
    }
    #region //机关枪场景
    /// <summary>
    /// While true, the black cover is kept hidden, enemies are not given to bossFight as targets,
    /// and the scene root is not shown again after a gun close-up.
    /// </summary>
    public bool beatingMode { get; set; }
    #endregion
    /// <summary>
    /// Sets every per-battle flag and timer to its starting value and finds the tagged scene
    /// objects. Unity runs it before the first Update, which depends on scller, bossFight and these
    /// objects.
    /// </summary>
    void Start()
    {
        // Registers the timeout handler for each kind of battle-end reply. No polling happens
        // until GoToMain sets m_bWaitAckBattleOver.
        addBattleOverMsgWait();
        m_bWaitAckBattleOver = false;
        //初始化预分配池
        BattleNumberPool.Instance().preInitPool();
        beatingMode = false;
        SystemGlobal.m_SceneTypeID = (byte)SceneType.battle;
        // Resets the bounds to the unscanned markers, so calGridBound below scans them again.
        unvalueGridBound();
        // The stage's home marker. Its position is where a stage that starts ahead scrolls back
        // to.
        tggb = transform.FindChild("tggb").gameObject;
        // Waves run from 1 to totleWave, and emenyAllList[w - 1] holds the enemies of wave w.
        totleWave = emenyAllList.Count;
        accountBase = AccountBase.Instance();
        scller = GetComponent<StateController>();
        m_fSlomoTm = 0;
        if (m_comShakeCamera == null)
        {
            m_comShakeCamera = GameObject.FindGameObjectWithTag("GameController").GetComponent<ShakeCamera>();
        }
        m_pSceneRoot = GameObject.FindGameObjectWithTag("SceneRoot");
        m_sceneBG = GameObject.FindGameObjectWithTag("SceneBG");
        // Scene settings for the current world-map scene; only m_MapStartPos is read here.
        CData_EctypeScene_Element element = CData_EctypeScene.GetInstance().GetValue_ByID(
            Mgr.Prop.WorldMap.GetSceneID());
        // Stays 0 unless the stage starts ahead. FightStart adds it to each wave's start line.
        s_fBattleStartPos = 0;

        // A start position of 2 starts the stage one office_sce ahead, and the scene scrolls back
        // to tggb.
        if (element.m_MapStartPos == 2) // 战斗场景从镜头左边开始进入
        {
            // Example: tggb at x = 0 with office_sce 10 puts this object at x = 10 and records 10
            // as s_fBattleStartPos.
            Vector3 vSrc = new Vector3(tggb.transform.position.x + office_sce,
                tggb.transform.position.y, tggb.transform.position.z);
            this.gameObject.transform.position = vSrc;
            s_fBattleStartPos = office_sce;

            m_vDestPos = tggb.transform.position;
            m_finalDestX = m_vDestPos.x;
        }
        // Runs after the possible move, so the bounds are read from the scene's starting position.
        calGridBound();
        // Fallback background color, used when a fill ends and saveCamBkgndColor was never called.
        m_camBkColor = Color.white;
        // -1 means no screen lock, because isLockScr tests for a value above 0.
        m_fLockScrTime = -1f;
        IsBattleOver = false;
        // Adds a BossFightBase when none was assigned. FightON and TheNextWave call bossFight
        // without a null check.
        if (bossFight == null)
        {
            bossFight = gameObject.AddComponent<BossFightBase>();
        }
        // Req_Err stands for no forced end. Only Req_Win and Req_Failure change how the battle
        // flows.
        ForceTerminateType = SituationType.Req_Err;
        // Gives the stage-condition code a static handle back to this battle.
        EctypeCondition.s_bm = this;
        // Only PVP starts in auto fight.
        AutoFight = (SystemGlobal.s_BattleType == BattleType.BaType_PVP);
        // float.MaxValue lets the first PVP auto-cast check pass its 0.7 s gate at once.
        AutoFtAckSklTm = float.MaxValue;
        m_bEndStoryLineRun = false;
        m_fAutopickTmr = -1;
        m_mouseD = false;
        m_fAutopickDlytm = -1;
        m_bPvpFirstActSkl = true;
        m_fTmSum = 0;
        // Marks the battle as started in the global state.
        SystemGlobal.s_BattleState = BattleState.BaType_Start;
        m_bReady2NextWave = false;
        GunSkillData gundata = GunSkillData.GetInstance();
        // Both PVP auto-cast methods allow the player's gun cast only when this is set.
        m_bSelfHaveGun = gundata.GetBeHaveGun();
    }
    /// <summary>
    /// Builds the skill camera and the black full-screen cover that darkAllExcept uses. FightON
    /// calls this at each fight start, but after the first build the first check returns at once.
    /// </summary>
    void initSkillCamera()
    {
        if (m_SkillCamera != null)
            return;
        // cm3d is the battle camera. Both new objects are parented to it, so they move with it.
        GameObject fightCamera = GetComponent<BetterCreaterBase>().cm3d;
        if (null == fightCamera)
        {
            ILog.Warn("cm3d is null");
            return;
        }
        // The skill camera copies the battle camera's field of view and viewport and sits at its
        // origin, so both render the same view.
        GameObject anotherCam = new GameObject();
        anotherCam.AddComponent<Camera>();     // 加入Camera组件  
        anotherCam.tag = string.Empty;        // 设定Tag值
        anotherCam.transform.parent = fightCamera.transform;

        anotherCam.name = "camskill";           // 重命名  
        anotherCam.camera.fieldOfView = fightCamera.camera.fieldOfView;
        anotherCam.camera.rect = fightCamera.camera.rect;
        anotherCam.transform.localPosition = Vector3.zero;
        anotherCam.transform.localRotation = Quaternion.identity;

        anotherCam.gameObject.layer = LayerMask.NameToLayer("SkillCamera");//用于显示技能编辑者的特效
        // Bit mask with only the SkillCamera layer set.
        int cullmask = (1 << LayerMask.NameToLayer("SkillCamera"));
        anotherCam.camera.cullingMask = cullmask;    //只显示SkillCamera层

        // A newly created camera has no children, so this loop has nothing to remove.
        for (int i = anotherCam.transform.childCount - 1; i >= 0; i--)// 去除背景图
        {
            UnityEngine.Object.Destroy(anotherCam.transform.GetChild(i).gameObject);
        }
        // The skill camera clears depth only, so its layer draws over the battle view.
        anotherCam.camera.clearFlags = CameraClearFlags.Depth;

        // Stays inactive until darkAllExcept turns it on; restoreDark turns it off again.
        m_SkillCamera = anotherCam;
        m_SkillCamera.camera.gameObject.SetActive(false);
        anotherCam.AddComponent<FogSetting>();

        #region
        // The cover is a UI panel placed 1.5 units in front of the battle camera and scaled by 300
        // so it fills the view.
        GameObject go = new GameObject();
        go.AddComponent<UIPanel>();     // 加入UIPanel组件  
 
        go.transform.parent = fightCamera.transform;

        go.name = "FullScrCover";           // 重命名  

        go.layer = LayerMask.NameToLayer("environment");

        UIAtlas atlas = Mgr.UI.Root.GetAtlas("newUIsource_PreLoading");
        // Without the atlas no black cover is made, and m_BlackCover stays unset.
        if (null == atlas)
            return;
        // updateFillScr fades this sprite through the alpha of its color.
        m_BlackCoverSpr = NGUITools.AddSprite(go, atlas, "Pre_BlackBlock");
        go.transform.localPosition = new Vector3(0f, 0f, 1.5f);
        go.transform.localRotation = Quaternion.Euler(new Vector3(-2f, 180f, 0f));
        go.transform.localScale = new Vector3(300f, 300f, 300f);
        m_BlackCover = go;
        // Starts hidden. darkAllExcept shows it at alpha 0 before fading it in.
        m_BlackCover.SetActive(false);
        #endregion
    }
    /// <summary>
    /// Returns false when the skill camera was never built.
    /// </summary>
    public bool isSkillCameraActive()
    {
        if (m_SkillCamera == null)
            return false;
        return m_SkillCamera.gameObject.activeSelf;
    }
    /// <summary>
    /// Pauses or resumes the AI of the current wave's enemies. Only the upper end of the wave index
    /// is checked, since waves are numbered from 1.
    /// </summary>
    public void turnBossAI(bool on)
    {
        if (curreWave - 1 < emenyAllList.Count)
            foreach (BaseUnitAI unit in emenyAllList[curreWave - 1].emenyList)
            {
                BaseUnitAI bu = unit;
                if (on) bu.OnPlayAI(); else bu.OnPausedAI();
            }
    }
    /// <summary>
    /// Unlike turnAllPlayersAI, this also shows or hides each player's rendering, and it leaves
    /// enemies alone.
    /// </summary>
    public void turnPlayerAI(bool on)
    {
        for (int i = 0; i < playerList.Count; i++)
        {
            BaseUnitAI b = playerList[i];
            b.showRender(on);
            if (on) b.OnPlayAI(); else b.OnPausedAI();
        }
    }
    public void checkBornCamEffect()
    {
        float bscl = 1f;
        string uname;
        int bornid = getCurWaveBornEffID(curreWave, out bscl, out uname);
        if (bornid > 0)
        {
        }
    }
    /// <summary>
    /// checkStoryLine registers this as the end callback of the story-line runner, so a finished
    /// closing script shows the win screen.
    /// </summary>
    public void OnStoryLineFinished()
    {
        OnBattleOver(0);
    }
    /// <summary>
    /// Countdown, in scaled game seconds, before Update runs m_StoryLineFucName as a global Lua
    /// function.
    /// </summary>
    float m_fStoryLineDelay = 0f;
    string m_StoryLineFucName = string.Empty;
    /// <summary>
    /// Backing field for StoryLineMonDelay.
    /// </summary>
    float m_fStoryLineMonDelay = 0;
    /// <summary>
    /// Scale, hold time and restore time for the story-line slow-motion that starts when
    /// m_fStoryLineMonDelay runs out.
    /// </summary>
    public stStoryLineCamDelay m_CamDelay;
    public GameObject goMusic;
    public BossFightBase bossFight;
    /// <summary>
    /// Set once the closing script is scheduled, so it is scheduled at most once per battle. If
    /// that script then fails to run, Update ends the battle.
    /// </summary>
    bool m_bEndStoryLineRun = false;
    /// <summary>
    /// Schedules the current wave's story script from stage config. endOfEctype true looks at the
    /// closing script, false at the opening one. The result tells whether a script was scheduled;
    /// Update runs it once m_fStoryLineDelay drops below zero.
    /// </summary>
    public bool checkStoryLine(bool endOfEctype = false)
    {
        CData_EctypeCfg_Element element = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(
            Mgr.Prop.WorldMap.PassID);
        // If the pass has no stage config entry, no script is scheduled.
        if (element.GetError())
            return false;
        // Waves beyond the configured monster list have no script.
        if (curreWave - 1 >= element.m_MonsterCfg.Length)
            return false;
        CData_EctypeMonster_Element mp = CData_EctypeMonster.GetInstance().GetValue_ByIndex(
            element.m_MonsterCfg[curreWave - 1]);
        if (endOfEctype)
        {
            // A path of "0" means the wave has no closing script.
            if (!mp.GetError() && mp.m_ScriptPathEnd != "0" && !m_bEndStoryLineRun)
            {
                string s = "End of Ectype StoryLine Check Succeed,time = " + Time.time + "\n";
                SystemData.m_StoryLineLog += s;
                m_bEndStoryLineRun = true;
                // A delay of 0.001 runs the script on the next frame. For example, a 0.016 s frame
                // takes the timer to -0.015, which passes the < 0 test.
                m_fStoryLineDelay = 0.001f;
                m_StoryLineFucName = mp.m_ScriptPathEnd;
                // The closing script ends the battle through OnStoryLineFinished.
                CLuaFightStoryLine.GetInstance().SetEndDelegate(OnStoryLineFinished);
                UI_BlackLinePanel.Instance.ResetView();
                Mgr.UI.Active(FrameID.FRAME_BLACKLINE, BlackLineTweenGroup.AutoPlay, true);
                UIBattleMain mainframe = Mgr.UI.GetPanel<UIBattleMain>(FrameID.FRAME_BATTELMAIN);
                // The combo counter is reset only while the battle UI is active.
                if (mainframe.Actived)
                {
                    Combo combo1 = mainframe.m_UIInfo.m_Combo.GetComponent<Combo>();
                    combo1.InitCombo();
                    combo1.beFade = false;
                }
                return true;
            }
        }
        else
        {
            // A delay of 0 means the wave has no opening script.
            if (!mp.GetError() && mp.m_ScriptDelay != 0)
            {
                string s = "Begin of Ectype StoryLine Check Succeed,time = " + Time.time + "\n";
                SystemData.m_StoryLineLog += s;
                // The configured delay is in milliseconds, so 1500 gives 1.5 s.
                m_fStoryLineDelay = mp.m_ScriptDelay / 1000f;
                m_StoryLineFucName = mp.m_ScriptPath;
                return true;
            }
        }
        return false;
    }

    public GameObject m_SkillCamera;//技能编辑时使用的摄像机
    public GameObject m_BlackCover;
    UISprite m_BlackCoverSpr = null;

    GameObject m_gunHero;
    Transform m_FoucsSight;
    GameObject m_FocusClone;
    Quaternion m_camQuat;
    Vector3 m_shakeSrc;
    Vector3 m_shakeDst;
    float m_fShakeDur;

    /// <summary>
    /// Stores the battle camera's background color, which updateFillScr puts back when a fill ends.
    /// </summary>
    public void saveCamBkgndColor()
    {
        GameObject obj = GetComponent<BetterCreaterBase>().cm3d;
        if (obj)
        {
            Camera cam = obj.camera;
            m_camBkColor = cam.backgroundColor;
        }
    }
    // find the left and right bound of the scene, store the results into s_vGridBound.

    void unvalueGridBound()
    {
        // -1000 and 1000 are the unscanned markers. calGridBound and adjustBattlePos detect them
        // by testing x against -999.
        s_vGridBound.x = -1000f;
        s_vGridBound.y = 1000f;
    }

    /// <summary>
    /// Reads the playable left and right edges from two markers under Gthepic. Start calls it, and
    /// FlowTgb calls it again on arrival after a scroll.
    /// </summary>
    void calGridBound()
    {
        // The unvalueGridBound sentinel is -1000, so any value above -999 means the bounds were
        // already scanned for this stage. They are rescanned only after TheNextWave resets them.
        if (s_vGridBound.x > -999f)
            return; // no need re-scan for the bound.
        // Without Gthepic the bounds keep their unscanned markers, and adjustBattlePos then does
        // nothing.
        Transform root = this.transform.FindChild("Gthepic");
        if (root == null)
            return; // conditions unmet. quit !
        Transform grid = root.FindChild("GridBase");
        if (grid != null)
        {
            // The bound is stored as world x divided by c_fCoverFadeOutTm, then pulled 2 units
            // inward. Every reader multiplies by c_fCoverFadeOutTm to get back to world x.
            // Example: GridBase at x = 3 gives 3 / 0.3 + 2 = 12, which reads back as 3.6.
            s_vGridBound.x = grid.position.x / c_fCoverFadeOutTm + 2.0f;
        }
        grid = root.FindChild("GridBaseend");
        if (grid != null)
        {
            // The right bound is the mirror of the left one, pulled 2 units inward before the same
            // scaling. Example: GridBaseend at x = 9 gives 30 - 2 = 28, which reads back as 8.4.
            s_vGridBound.y = grid.position.x / c_fCoverFadeOutTm - 2.0f;
        }
    }

    /// <summary>
    /// Background color put back when a screen fill ends; saveCamBkgndColor sets it.
    /// </summary>
    public Color m_camBkColor;

    /// <summary>
    /// Preview model for the boss entrance. CreatModel creates it and EndBornBossBorn destroys it.
    /// The fields below carry BeginBossBorn's settings to CreatModel, which runs when the
    /// asynchronous load completes.
    /// </summary>
    GameObject m_HeroModel = null;
    Vector3 m_MosterBornPos;
    string m_MonsterName;
    float m_MonsterRotateVal;
    string m_MonsterBornEffect;
    float m_MonsterBornScale;

    /// <summary>
    /// Item count for each drop pack, indexed by pack number. distrDropitems fills it and
    /// perDropitem reads it.
    /// </summary>
    byte[] m_aryDropPacks;
    /// <summary>
    /// Number of packs actually used in m_aryDropPacks, which can be fewer than its length.
    /// </summary>
    ushort m_usDropPackCount;
    /// <summary>
    /// Dropped boxes still on the ground. pickItem removes one per hit, and autoPickAll takes them
    /// all.
    /// </summary>
    List<GameObject> m_aryItemDroped;

    /// <summary>
    /// Whether the left mouse button is held. pickItem keeps trying to pick every frame while it is
    /// down.
    /// </summary>
    bool m_mouseD;
    public int m_uiTeamPlayerTotalSklCnt = 0; //我方一共放的技能数量
    public int m_uiTeamEnemyTotalSklCnt = 0;  //敌方一共放的技能数量

    public float m_uiBattleTime = 0;    //战斗总时长
    public float m_fTmSinceFight = 0f; //战斗开始后的时长
    /// <summary>
    /// Frame time not yet used up by whole fixed steps. It stays below m_fFrameDt after each Update
    /// loop.
    /// </summary>
    float m_fTmSum = 0f;
    /// <summary>
    /// While set, m_uiBattleTime does not advance.
    /// </summary>
    public bool m_bPasueBattleTm = false;
    bool m_bReady2NextWave = false; //设置该参数而不立即setFight是因为某些操作需要下一帧操作（防呆）
    public int m_nTryGunSklIdx = -1; //需要尝试释放的枪法编号（如果有的话）
    /// <summary>
    /// Whether the player has a gun skill, read in Start. Both PVP auto-cast methods need it before
    /// they cast the player's gun skill.
    /// </summary>
    bool m_bSelfHaveGun = false; 
    #region //pvp queue checking
    /// <summary>
    /// PVP cast order. Players and enemies are interleaved once per battle, and reserves are
    /// appended as they join.
    /// </summary>
    List<BaseUnitAI> m_lstPvpPlayerQueue;
    #endregion
    bool isFirstFight = true;

    /// <summary>
    /// Runs the slow-motion state machine once per frame. slomo fills the timers, and this method
    /// moves through four phases in order: delay, ramp down, hold and restore. Any phase whose
    /// timer is not positive is skipped.
    /// </summary>
    void updateSlomo()
    {
        // Returning at zero time scale both respects a full pause and avoids dividing by zero
        // below.
        if (Time.timeScale <= float.Epsilon)
            return;
        if (m_fSlomoDelayTm > 0f)
        {
            // Slow-motion timers count real seconds. Dividing deltaTime by timeScale undoes the
            // slow-down. Example: a deltaTime of 0.01 at scale 0.5 is 0.02 s of real time.
            m_fSlomoDelayTm -= Time.deltaTime / Time.timeScale;
            // If no ramp-down was asked for, the scale is applied at once by a slomo call with
            // zero delay, which also clears the delay.
            if (m_fSlomoDelayTm <= 0f && m_fSlomoCostTm <= 0f)
            {
                slomo(m_fSlomoScale, m_fSlomoTm, 0f, m_fSlomoRestoreCostTm);
            }
            if (m_fSlomoCostTm > 0f)
            {
                // This is the rate at which the scale drops from 1 to m_fSlomoScale over
                // m_fSlomoCostTm. Example: a target of 0.2 over 0.4 s gives 2 per second.
                m_fScaleSpeed = (1f - m_fSlomoScale) / m_fSlomoCostTm;
            }
        }
        else if (m_fSlomoCostTm > 0f)
        {
            // The ramp is counted in real seconds, like the delay.
            m_fSlomoCostTm -= Time.deltaTime / Time.timeScale;
            // The ramp stops lowering the scale once it is at or below the target.
            if (m_fScaleSpeed > 0f && Time.timeScale > m_fSlomoScale)
            {
                // Scaling the step by m_fSetTimeScale keeps the ramp in step with the base speed.
                float scale = Time.timeScale - m_fScaleSpeed * m_fSetTimeScale * Time.deltaTime;
                if (scale < 0f)
                    scale = 0f;
                Time.timeScale = scale;
            }
            // At the end of the ramp the scale is set exactly to the target, and the hold phase
            // begins.
            if (m_fSlomoCostTm <= 0f)
            {
                slomo(m_fSlomoScale, m_fSlomoTm, 0f, m_fSlomoRestoreCostTm);
            }
        }
        else if (m_fSlomoTm > 0f)
        {
            // Hold phase, counted down in real seconds.
            float realdt = Time.deltaTime / Time.timeScale;
            m_fSlomoTm -= realdt;
            if (m_fSlomoTm <= 0f)
            {
                // A restore time under 0.01 s snaps straight back to normal speed.
                if (m_fSlomoRestoreCostTm < 0.01f)
                {
                    slomo(1f, 0f, 0f, 0f);
                }
                else
                {
                    // After this frame m_fSlomoTm is no longer positive, so later frames take the
                    // restore branch below.
                    Time.timeScale += m_fRestSpeed * Time.deltaTime;
                    Time.timeScale *= m_fSetTimeScale;
                }
            }
        }
        else if (m_fSlomoRestoreCostTm > 0f)
        {
            // Restore phase: the scale rises by m_fRestSpeed per second until the restore time is
            // used up.
            float realdt = Time.deltaTime / Time.timeScale;
            m_fSlomoRestoreCostTm -= realdt;
            if (m_fSlomoRestoreCostTm <= 0f)
            {
                // Ends every phase and returns to the base speed.
                slomo(1f, 0f, 0f, 0f);
            }
            else
            {
                // Works on the slow-motion factor alone, with the base speed divided out. It is
                // capped at 1 so the ramp never overshoots normal speed.
                float scale = Time.timeScale / m_fSetTimeScale;
                scale += m_fRestSpeed * Time.deltaTime;
                if (scale > 1f)
                    scale = 1f;
                Time.timeScale = scale * m_fSetTimeScale;
            }
        }
    }

    /// <summary>
    /// Runs once per frame and drives two things: the black cover's alpha fade, and the timed
    /// background fill started by fillScreenColor.
    /// </summary>
    void updateFillScr()
    {
        // Nothing changes while the game is paused.
        if (Time.timeScale <= float.Epsilon)
            return;
        if (beatingMode)
        {
            if (m_BlackCover != null && m_BlackCover.activeSelf)
                m_BlackCover.SetActive(false);
            return;
        }
        // Runs only while a fade is in progress and the cover and its sprite exist and are shown.
        if (Mathf.Abs(m_fBlackCoverFadeV) > float.Epsilon && m_BlackCover != null && m_BlackCover.activeSelf && m_BlackCoverSpr != null)
        {
            Color clr = m_BlackCoverSpr.color;
            if (m_fBlackCoverFadeV > 0f)
            {
                // Fades in until the sprite alpha reaches m_fCoverOgrAlpha. It then parks the
                // speed at Epsilon, which the guard above treats as idle.
                if (clr.a < m_fCoverOgrAlpha)
                    clr.a += Time.deltaTime * m_fBlackCoverFadeV;
                else
                    m_fBlackCoverFadeV = float.Epsilon;
            }
            else if (clr.a > 0f)
            {
                // Fade-out: the speed is negative, so alpha falls each frame.
                clr.a += Time.deltaTime * m_fBlackCoverFadeV;
            }
            else
            {
                // Once the cover is fully transparent it is hidden and the fade goes idle.
                m_fBlackCoverFadeV = float.Epsilon;
                m_BlackCover.SetActive(false);
            }
            // Clamps alpha into the range 0 to m_fCoverOgrAlpha after the step.
            if (clr.a > m_fCoverOgrAlpha)
                clr.a = m_fCoverOgrAlpha;
            else if (clr.a < 0f)
                clr.a = 0f;
            m_BlackCoverSpr.color = clr;
        }
        if (m_fFillScrTm > 0f)
        {
            // The scale is capped at 1, so fast-forward does not shorten the fill in real time.
            // Slow-motion stretches deltaTime back to real seconds.
            float scale = Time.timeScale;
            if (scale > 1f)
                scale = 1f;
            float realdt = Time.deltaTime / scale;
            m_fFillScrTm -= realdt;
            if (m_fFillScrTm <= 0f)
            {
                // Ending the fill restores the saved background color and every darkened renderer
                // and character.
                fillScreenColor(0f, m_camBkColor, true);
                restoreDark();
            }
            if (m_fFillScrTm <= c_fCoverFadeOutTm)
            {
                // The speed is negative, so the cover fades out. Starting this c_fCoverFadeOutTm
                // before the fill ends lets the fade finish with it. Example: 0.88235295 /
                // 2.9411764 is 0.3 s, the same as the fade window.
                m_fBlackCoverFadeV = -2.9411764f;
            }
        }
    }

    /// <summary>
    /// Puts one character in the spotlight. It shows the skill camera, fades the black cover in,
    /// darkens static scene meshes and every other character, and moves the others' skill effects
    /// off the skill camera. restoreDark undoes all of this when updateFillScr finds that a fill
    /// started by fillScreenColor has run out. With justChar true, the scene meshes are left alone.
    /// </summary>
    public void darkAllExcept(GameObject root, GameObject objex, Shader shader0, bool justChar = false)
    {
        if (m_SkillCamera != null)
            m_SkillCamera.camera.gameObject.SetActive(true);
        if (m_BlackCover != null && !m_BlackCover.activeSelf)
        {
            m_BlackCover.SetActive(true);
            if (m_BlackCoverSpr != null)
                m_BlackCoverSpr.color = new Color(1f, 1f, 1f, 0f);
        }
        // 2.9411764 per second brings the cover from 0 to m_fCoverOgrAlpha in 0.3 s.
        m_fBlackCoverFadeV = 2.9411764f;
        // With no root given, the whole scene root is darkened.
        if (root == null)
            root = m_pSceneRoot;
        if (m_listDarkeds == null)
            m_listDarkeds = new List<stDarkObjInfo>();
        if (m_listDarkChars == null)
            m_listDarkChars = new List<stDarkObjInfo>();
        // Other characters' skill effects move to the effect layer, so the skill camera does not
        // draw them.
        modifyAllCharsEffectsLayerExp(objex, LayerMask.NameToLayer("effect"));
        if (objex != null)
        {
            BaseUnitAI bu = objex.GetComponent<BaseUnitAI>();
            bu.setDark(false);
        }
        // Static meshes get this shader, looked up by name.
        Shader darkShader = Shader.Find("Transparent/Diffuse");
        // Starts a fresh record for restoreDark.
        m_listDarkeds.Clear();
        m_listDarkChars.Clear();
        if (!justChar)
            darkAllStatics(root, darkShader);
        darkAllCharactersExcept(objex);
    }

    /// <summary>
    /// Walks the hierarchy under root depth first and darkens every MeshRenderer found on a
    /// descendant. The root's own renderer is not visited.
    /// </summary>
    void darkAllStatics(GameObject root, Shader shader)
    {
        if (root == null)
            return;
        foreach (Transform child in root.transform)
        {
            GameObject obj = child.gameObject;
            MeshRenderer render = obj.GetComponent<MeshRenderer>();
            // Reading render.material gives the renderer its own material instance, so only this
            // renderer changes.
            if (render != null)
            {
                stDarkObjInfo info = new stDarkObjInfo();
                info.render = render;
                // The original shader and color are kept, so restoreDark can put them back.
                info.shader = render.material.shader;
                render.material.shader = shader;
                Color clr = render.material.color;
                info.clr = clr;
                // Statics are darkened to a quarter of their color.
                clr.r *= 0.25f;
                clr.g *= 0.25f;
                clr.b *= 0.25f;
                render.material.color = clr;
                info.obj = obj;
                info.shadowclr = Color.red;
                m_listDarkeds.Add(info);
            }
            darkAllStatics(obj, shader);
        }
    }

    /// <summary>
    /// Objects without a BaseUnitAI are skipped.
    /// </summary>
    void darkACharater(GameObject obj)
    {
        if (obj == null)
            return;
        BaseUnitAI bu = obj.GetComponent<BaseUnitAI>();
        if (bu == null)
            return;
        bu.setDark(true);
    }

    /// <summary>
    /// Covers players and the current wave's enemies; emenyAllList2 is not touched.
    /// </summary>
    void darkAllCharactersExcept(GameObject objex)
    {
        for (int i = 0; i < playerList.Count; i++)
        {
            GameObject obj = playerList[i].gameObject;
            if (obj != objex)
                darkACharater(obj);
        }
        foreach (BaseUnitAI bu in emenyAllList[curreWave - 1].emenyList)
        {
            if (bu.gameObject != objex)
                darkACharater(bu.gameObject);
        }
    }

    /// <summary>
    /// Passes every character other than objex to ObjectManager.OnModificationLayer with the given
    /// layer.
    /// </summary>
    void modifyAllCharsLayerExp(GameObject objex, int layer)
    {
        for (int i = 0; i < playerList.Count; i++)
        {
            GameObject obj = playerList[i].gameObject;
            if (obj != objex)
                ObjectManager.OnModificationLayer(obj, layer, -1);
        }
        foreach (BaseUnitAI bu in emenyAllList[curreWave - 1].emenyList)
        {
            if (bu.gameObject != objex)
                ObjectManager.OnModificationLayer(bu.gameObject, layer, -1);
        }
    }

    /// <summary>
    /// Calls modifySkillEffectsLayer on every character other than objex. restoreDark returns the
    /// effects with restoreSkillEff2ItsOwnLayer.
    /// </summary>
    void modifyAllCharsEffectsLayerExp(GameObject objex, int layer)
    {
        for (int i = 0; i < playerList.Count; i++)
        {
            GameObject obj = playerList[i].gameObject;
            if (obj != objex)
            {
                BaseUnitAI bu = obj.GetComponent<BaseUnitAI>();
                bu.modifySkillEffectsLayer(layer, 0);
            }
        }
        foreach (BaseUnitAI enemy in emenyAllList[curreWave - 1].emenyList)
        {
            if (enemy.gameObject != objex)
            {
                BaseUnitAI bu = enemy.GetComponent<BaseUnitAI>();
                bu.modifySkillEffectsLayer(layer, 0);
            }
        }
    }

    /// <summary>
    /// Reverses darkAllExcept. Original shaders and colors go back, the skill camera and cover are
    /// hidden at once without a fade, and every character is un-darkened with its effects returned
    /// to their own layers.
    /// </summary>
    void restoreDark()
    {
        if (m_listDarkeds != null)
        {
            foreach (stDarkObjInfo info in m_listDarkeds)
            {
                // Records with no saved shader get only their color back.
                if (info.shader != null)
                    info.render.material.shader = info.shader;
                info.render.material.color = info.clr;
            }
            // Once the list is cleared, a second call restores nothing more for the static meshes.
            m_listDarkeds.Clear();
        }
        if (m_SkillCamera != null)
            m_SkillCamera.camera.gameObject.SetActive(false);
        if (m_BlackCover != null)
            m_BlackCover.SetActive(false);
        for (int i = 0; i < playerList.Count; i++)
        {
            BaseUnitAI bu = playerList[i];
            if (bu == null)
                continue;
            bu.setDark(false);
            bu.restoreSkillEff2ItsOwnLayer();
        }
        foreach (BaseUnitAI bu in emenyAllList[curreWave - 1].emenyList)
        {
            if (bu == null)
                continue;
            bu.setDark(false);
            bu.restoreSkillEff2ItsOwnLayer();
        }
    }

    void testKey()
    {
    }

    /// <summary>
    /// Picks up dropped boxes by touch. While the left button is held, each frame casts a ray on
    /// the environment layer and compares the hit's root object with the boxes still on the ground,
    /// so dragging across several boxes picks one per frame.
    /// </summary>
    void pickItem()
    {
        if (Input.GetMouseButtonDown(0))
            m_mouseD = true;
        else if (Input.GetMouseButtonUp(0))
            m_mouseD = false;
        if (m_aryItemDroped == null || m_aryItemDroped.Count < 1)
            return;
        if (null == Camera.main)
            return;
        if (m_mouseD)
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            int mask = LayerMask.GetMask(new string[] { "environment" });
            if (Physics.Raycast(ray, out hit, float.MaxValue, mask) && hit.transform != null)
            {
                // perDropitem creates boxes with no parent, so the root of the hit is the box
                // itself.
                GameObject item = hit.transform.root.gameObject;
                for (int i = 0; i < m_aryItemDroped.Count; i++)
                {
                    if (m_aryItemDroped[i] == item)
                    {
                        pickedItem(item);
                        // Removing inside the loop is fine here, because the loop stops right
                        // after.
                        m_aryItemDroped.Remove(item);
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Passes the box's pack count to the drop effect, 1 if the box has no CParabolaMove, plays a
    /// light at the box and destroys it. The caller removes it from the list.
    /// </summary>
    void pickedItem(GameObject item)
    {
        int count = 1;
        CParabolaMove move = item.GetComponent<CParabolaMove>();
        if (null != move)
            count = move.m_nData;
        GameObject light = Game.ResourceManager.Instance.TryGetResObj("BaoxiangDropStartLight", null, null,
            true, true, ResMgr.Resource.UFResUseType.Prefab_GeneralArt) as GameObject;
        if (null != light)
            Instantiate(light, item.transform.position, Quaternion.identity);
        StateLogic.Instance().m_StateController.CreatDropItemEffect(item, count);
        Destroy(item);
    }

    void timebreak()
    {
    }

    /// <summary>
    /// Drives the battle each frame. A gun close-up or bench selection takes the frame alone.
    /// Otherwise time is cut into fixed steps for game logic, and the per-frame work follows: the
    /// next-wave check, picking, slow-motion, the cover fade, and the closing and story timers.
    /// </summary>
    void Update()
    {
        if (Time.timeScale <= float.Epsilon)
            return;
        // While the gun-skill close-up runs, only the character updates tick, once per frame at
        // m_fFrameDt. The fixed loop below does not run.
        if (updateGunFoucs(Time.deltaTime))
        {
            updatePlayers(m_fFrameDt);
            return;
        }
        if (updateBenchSelTm())
            return;
        if (m_bWaitAckBattleOver)
        {
            // UpdateWaitTm returns the kind of a reply whose wait has timed out, or 0.
            ushort timeoutMsg = ReceiveMessage.UpdateWaitTm();
            if (timeoutMsg > 0)
            {
                OnBattleOverMsgTimeOut((MessageKind)timeoutMsg);
                m_bWaitAckBattleOver = false;
            }
        }
        // Camera motions advance once per frame, outside the fixed steps.
        CameraMotion.Update();
        m_fTmSum += Time.deltaTime;
        // This is a fixed-step loop. Every battle system advances in whole m_fFrameDt (0.02 s)
        // steps, so game logic does not depend on the frame rate. Leftover time carries into the
        // next frame.
        while (m_fTmSum >= m_fFrameDt)
        {
            // Leftover time below one step carries into the next frame.
            m_fTmSum -= m_fFrameDt;
            // A negative AutoFtAckSklTm means the auto-skill clock is frozen. updateLockScr or
            // EndLock resets it to 0.
            if (AutoFtAckSklTm >= 0f)
                AutoFtAckSklTm += m_fFrameDt;
            if (m_Fighting)
                m_fTmSinceFight += m_fFrameDt;
            // Battle time skips pauses and screen locks. It feeds the battle-talk trigger and the
            // value sent to the server.
            if (!m_bPasueBattleTm && m_Fighting && !isLockScr())
                m_uiBattleTime += m_fFrameDt;
            timebreak();
            // Players get a chance to auto-cast on every step, before the scene scroll and the
            // lock timer.
            procPveActSkills();
            if (m_Fighting && !isLockScr())
                UIBattleMain.Instance().m_HeroSkillButton.checkBattleTalk(m_uiBattleTime);
            if (m_bSwitchScene)
                FlowTgb(m_fFrameDt);
            updateLockScr(m_fFrameDt);
            myFixedUpdate(m_fFrameDt);
            if (null != bossFight)
                bossFight.myUpdate(m_fFrameDt);
            updatePlayers(m_fFrameDt);
            // FightStart only sets this flag; the fight actually starts here, inside the step
            // loop.
            if (m_bNextFStartFight)
                FightON();
            BulletBaseObject.UpdateAllBullets(m_fFrameDt);
            if (null != scller)
                scller.myUpdate(m_fFrameDt);
            updatePickTm(m_fFrameDt);
        }
        // The next-wave check runs here, outside the step loop. This lets the death that set the
        // flag finish processing in this frame first.
        if (m_bReady2NextWave)
        {
            ShowNextButton();
            m_bReady2NextWave = false;
        }
        testKey();
        pickItem();
        // Slow-motion and the cover fade run once per frame in real time, after the steps.
        updateSlomo();
        updateFillScr();
        if (m_fTerminateDelay > 0f)
        {
            // Counted in real seconds, so the closing slow-motion does not stretch the delay.
            m_fTerminateDelay -= Time.deltaTime / Time.timeScale;
            if (m_fTerminateDelay <= 0f)
            {
                // The boss fight leaves beating mode before the closing camera move.
                if (beatingMode)
                    bossFight.ResetBeatingMode(false);
                if (m_cmLockPos != null)
                    m_cmLockPos.cancelMotion();
                if (m_FightCamera)
                    m_FightCamera.CancleRotateCamera();
                // In PVP only the first wave gets the closing camera and slow-motion.
                if (SystemGlobal.s_BattleType != BattleType.BaType_PVP || curreWave <= 1)
                {
                    // Arguments: hold for 2 s, start 3.8 units away, move at speed 20, and do not
                    // hold the camera on the target.
                    gameCameraFadetoTarget(m_TerminateObj, 2f, 3.8f, 20f, false);
                    // Drops to 0.02 speed at once with no hold, so the 2.2 s restore begins on the
                    // next frame.
                    slomo(0.02f, 0f, 0f, 2.2f);
                }
                GameObject glow = Game.ResourceManager.Instance.TryGetResObj("last_mon_kill_glow", null, null,
                    true, true, ResMgr.Resource.UFResUseType.Prefab_GeneralArt) as GameObject;
                if (glow != null)
                {
                    GameObject glowObj = Instantiate(glow, glow.transform.position, glow.transform.rotation) as GameObject;
                    // The glow has no parent, so a zero local position puts it at the world
                    // origin.
                    glowObj.transform.localPosition = Vector3.zero;
                }
                if (BaseUnitAI.playSkillEffect(new string[] { "UnionBattle_EndBoom", "1" }, m_TerminateObj, Quaternion.identity, false))
                {
                    // The boom sound plays only if the effect started.
                    MusicPlayer.StartPlayMusic("UnionBattleEndBoom", false, 1f, true);
                }
            }
        }
        if (m_fStoryLineDelay > 0f)
        {
            // The story-line delay counts scaled game time, unlike the other timers here. The
            // check is < 0, so a delay of exactly 0 never fires.
            m_fStoryLineDelay -= Time.deltaTime;
            if (m_fStoryLineDelay < 0f)
            {
                // Without the Lua main component, the script is skipped.
                LuaGameMain luaMain = GameAllEx.getLuaGameMain();
                if (luaMain)
                {
                    object[] args = new object[] { Data_HeroProperty.m_MainHeroID };
                    string log = "MainHeroID = " + args[0] + " time = " + Time.time + "\n";
                    SystemData.m_StoryLineLog += log;
                    // The main hero's ID is the only argument, and a null result counts as a
                    // failed run.
                    if (luaMain.ExcuGlobalLuaFunc(m_StoryLineFucName, args) == null)
                    {
                        log = "StoryLine Exec Error!,time = " + Time.time + "\n";
                        SystemData.m_StoryLineLog += log;
                        // If the closing story script fails to run, the battle is still ended, so
                        // it cannot hang.
                        if (m_bEndStoryLineRun)
                            OnStoryLineFinished();
                    }
                    else
                    {
                        log = "StoryLine Exec Succeed!,time = " + Time.time + "\n";
                        SystemData.m_StoryLineLog += log;
                    }
                }
            }
        }
        // Counted in real seconds, unlike the story-line delay above.
        if (m_fStoryLineMonDelay > 0f)
        {
            m_fStoryLineMonDelay -= Time.deltaTime / Time.timeScale;
            // The camera slow-motion fires only if both its duration and its restore time are set.
            if (m_fStoryLineMonDelay <= 0f && m_CamDelay.durTime != 0f && m_CamDelay.restoreTm != 0f)
            {
                // A 0.001 delay goes through updateSlomo's delay phase, so a ramp set through
                // StoryLineScaleCost runs before the hold.
                slomo(m_CamDelay.scale, m_CamDelay.durTime, 0.001f, m_CamDelay.restoreTm);
            }
        }
    }

    /// <summary>
    /// Runs inside the fixed-step loop, so both loot timers count fixed-step seconds.
    /// </summary>
    void updatePickTm(float dt)
    {
        if (m_fAutopickTmr > 0f)
        {
            m_fAutopickTmr -= dt;
            if (m_fAutopickTmr <= 0f)
            {
                // Once the auto-pick delay ends, the battle ends on the last wave or on a forced
                // win. Otherwise the next wave starts.
                if (curreWave == totleWave || ForceTerminateType == SituationType.Req_Win)
                    OnBattleOver(0);
                else
                    TheNextWave();
            }
        }
        if (m_fAutopickDlytm > 0f)
        {
            m_fAutopickDlytm -= dt;
            if (m_fAutopickDlytm <= 0f)
            {
                // If nothing was left to pick, the battle ends at once. If loot was collected, the
                // short 0.3 s wait comes first.
                if (autoPickAll())
                    m_fAutopickTmr = 0.3f;
                else
                    OnBattleOver(0);
            }
        }
    }

    /// <summary>
    /// Moves every character forward by one step: all players first, then the enemies of every wave
    /// from 1 to the current one in both enemy lists. Null entries are skipped.
    /// </summary>
    void updatePlayers(float dt)
    {
        for (int i = 0; i < playerList.Count; i++)
        {
            if (playerList[i] == null)
                continue;
            playerList[i].myUpdate(dt);
        }
        BaseUnitAI enemy = null;
        // Enemies of every wave up to the current one keep updating, so earlier stragglers and
        // dying units still animate. Both enemy lists get this.
        if (curreWave >= 1 && curreWave - 1 < emenyAllList.Count)
        {
            for (int wave = 1; wave <= curreWave; wave++)
            {
                for (int j = 0; j < emenyAllList[wave - 1].emenyList.Count; j++)
                {
                    enemy = emenyAllList[wave - 1].emenyList[j];
                    if (enemy)
                        enemy.myUpdate(dt);
                }
            }
        }
        if (curreWave >= 1 && curreWave - 1 < emenyAllList2.Count)
        {
            for (int wave = 1; wave <= curreWave; wave++)
            {
                for (int j = 0; j < emenyAllList2[wave - 1].emenyList.Count; j++)
                {
                    enemy = emenyAllList2[wave - 1].emenyList[j];
                    if (enemy)
                        enemy.myUpdate(dt);
                }
            }
        }
    }

    /// <summary>
    /// isStartBetter gates this call, so no PVP auto-cast runs before the battle starts or after
    /// ShowNextButton ends the last wave.
    /// </summary>
    void myFixedUpdate(float dt)
    {
        if (isStartBetter)
            pvpCheckAutoSkill2();
    }

    /// <summary>
    /// Moves this object one step toward m_vDestPos. It counts as arrived within 0.05 on x; then
    /// scrolling ends and the grid bounds are read again at the new position.
    /// </summary>
    void FlowTgb(float dt)
    {
        if (Mathf.Abs(transform.position.x - m_vDestPos.x) > 0.05f)
        {
            // Scrolling waits while the camera shakes, so the shake offset is not mixed into the
            // scene move.
            if (m_comShakeCamera.isShake)
                return;
            // The scroll speed grows with the wave spacing, so a stage switch takes about the same
            // time whatever office_sce is. Example: office_sce 10 gives 10 / 0.2 * 0.055 = 2.75
            // units per second.
            float speed = office_sce / 0.2f * 0.055f;
            transform.position = Vector3.MoveTowards(transform.position, m_vDestPos, speed * dt);
            // The fight camera is repositioned once the scene is close enough.
            if (Vector3.Distance(transform.position, m_vDestPos) <= 0.05f && m_FightCamera)
                m_FightCamera.SetPos(m_FightCamera.gameObject.transform, false);
        }
        else
        {
            m_bSwitchScene = false;
            calGridBound();
        }
    }

    /// <summary>
    /// True while no scene scroll is in progress along x, within the same 0.05 tolerance FlowTgb
    /// uses.
    /// </summary>
    public bool canShake()
    {
        return Mathf.Abs(transform.position.x - m_vDestPos.x) <= 0.05f;
    }

    /// <summary>
    /// Jumps straight to the scroll target. m_bSwitchScene is left set, so the next FlowTgb step
    /// sees the arrival, clears it and rescans the bounds.
    /// </summary>
    void direct2Dst()
    {
        if (Mathf.Abs(transform.position.x - m_vDestPos.x) > 0.05f)
        {
            transform.position = m_vDestPos;
            if (m_FightCamera)
                m_FightCamera.SetPos(m_FightCamera.gameObject.transform, false);
        }
    }

    /// <summary>
    /// Shows or hides all head HP bars, for monsters and for helper heroes. RoleCreater must be
    /// set.
    /// </summary>
    void setAllHeadHpVisible(bool visible)
    {
        MonsterHpBar.Instance().ShowOrHideHP(visible);
        RoleCreater.ShowOrHideHelpHeroUI(visible);
    }

    /// <summary>
    /// Starts the fight for the current wave, one step after FightStart asked for it. It clears
    /// isOverOnec so the next-pass prompt can show again, tells each enemy the fight has begun, and
    /// builds the skill camera and PVP queue on first use.
    /// </summary>
    void FightON()
    {
        m_Fighting = true;
        isOverOnec = false;
        // A tutorial for auto fight starts if one is configured for the main hero.
        int guideId = CTutorial.CheckBattleGuide(CTutorial.TutorialFightOp.FOP_AutoFight, Data_HeroProperty.MainHeroID, -1);
        if (guideId > 0)
            CTutorial.Begin(guideId, this);
        UIBattleMain.Instance().StartNextPass();
        foreach (BaseUnitAI emeny in emenyAllList[curreWave - 1].emenyList)
        {
            if (emeny != null)
            {
                emeny.SetFightStart();
                if (!beatingMode && emeny.myTeam == BaseUnitAIBase.TeamType.EmenyTeam)
                {
                    bossFight.SetTargetInfo(emeny.gameObject);
                }
            }
        }
        initSkillCamera();
        m_bNextFStartFight = false;
        initPvpPlayerQueue();
    }

    public void FightStart()
    {
        // This does not start the fight itself. It sets m_bNextFStartFight, and Update's step loop
        // then calls FightON.
        if (!isStartBetter || IsBattleOver)
            return;
        if (!m_Fighting)
        {
            GameObject first = GetFirstPos(BaseUnitAIBase.TeamType.PlayerTeam);
            bool inRange = false;
            if (first != null)
            {
                BaseUnitAI bu = first.GetComponent<BaseUnitAI>();
                inRange = bu.isTargetInRang(0);
            }
            // The fight starts once the front hero has walked to within 3.6 units of this wave's
            // start line, or has a target in range. Each wave's line is one office_sce further on.
            // Example: wave 3 with office_sce 10 and start 0 triggers at x >= 16.4.
            if ((first != null && first.transform.position.x >= (curreWave - 1) * office_sce + s_fBattleStartPos - 3.6f) || inRange)
                m_bNextFStartFight = true;
            else
                m_Fighting = false;
        }
    }

    /// <summary>
    /// Nudges the scene 0.4 toward the side that is pushing. Worked example: stored bounds 12 and
    /// 28 give left 3.6 and right 8.4, so the player threshold is 3.6 + 4.8 * 0.65 = 6.72 and the
    /// enemy threshold is 3.6 + 4.8 * 0.35 = 5.28.
    /// </summary>
    public void adjustBattlePos(BaseUnitAIBase.TeamType team)
    {
        // Scene nudging only applies outside PVE.
        if (SystemGlobal.isPVE())
            return;
        if (m_bSwitchScene || !m_Fighting)
            return;
        // With unscanned bounds there is nothing to measure against.
        if (s_vGridBound.x < -999f)
            return;
        GameObject first = GetFirstPos(team);
        if (null == first)
            return;
        // The bounds are turned back into world x by undoing the division applied in calGridBound.
        float left = s_vGridBound.x * c_fCoverFadeOutTm;
        float right = s_vGridBound.y * c_fCoverFadeOutTm;
        if (team == BaseUnitAIBase.TeamType.PlayerTeam)
        {
            // The scene is pushed at most 0.4 forward of this wave's base position. The second
            // test stops a repeat push once it is already there.
            if (m_vDestPos.x > m_finalDestX + 0.4f || Mathf.Abs(m_vDestPos.x - (m_finalDestX + 0.4f)) < 0.01f)
                return;
            // The scene scrolls forward once the front hero passes 65 percent of the playable
            // width. For the enemy side the threshold is 35 percent, and the scene scrolls back.
            if (first.transform.position.x > left + (right - left) * 0.65f)
            {
                // FlowTgb carries out the move over the next steps.
                m_bSwitchScene = true;
                m_vDestPos.x = m_finalDestX + 0.4f;
            }
        }
        else
        {
            if (m_vDestPos.x < m_finalDestX - 0.4f || Mathf.Abs(m_vDestPos.x - (m_finalDestX - 0.4f)) < 0.01f)
                return;
            if (first.transform.position.x < left + (right - left) * 0.35f)
            {
                m_bSwitchScene = true;
                m_vDestPos.x = m_finalDestX - 0.4f;
            }
        }
    }

    /// <summary>
    /// Applies the result of one hit on baseUnit by setUnit. It clamps overheal, books up to three
    /// state effects through StateController, and then checks the stage's hit-count and HP-limit
    /// conditions, either of which may fail the stage.
    /// </summary>
    public void BaseAttackUnit(HeroProperty baseUnit, HeroProperty setUnit, int attack_id1, int v1, int attack_id2, int effid3, int skillID, int rageValue)
    {
        // Hits with a value under 1, or arriving outside an active fight, are ignored.
        if (v1 < 1 || !m_Fighting)
            return;
        StateController sc = GetComponent<StateController>();
        RoleStates rs = baseUnit.GetComponent<RoleStates>();
        // HP above the maximum is clamped. The excess is also taken off the team's life total, so
        // the total stays equal to the sum of member HP.
        if (baseUnit.curHP > baseUnit.maxHp)
        {
            // Example: curHP 1050 with maxHp 1000 is clamped to 1000, and 50 is removed from the
            // team total.
            float overflow = baseUnit.curHP - baseUnit.maxHp;
            baseUnit.curHP = baseUnit.maxHp;
            if (rs.isplayer)
                sc.curPlayerTotalLife -= (int)overflow;
            else
                sc.curMonsterTotalLife -= (int)overflow;
        }
        // Each non-zero effect ID is booked separately with the same value v1.
        if (attack_id1 != 0 && v1 != 0)
            sc.StateAccount(setUnit, baseUnit, attack_id1, v1, skillID);
        if (attack_id2 != 0)
            sc.StateAccount(setUnit, baseUnit, attack_id2, v1, skillID);
        if (effid3 > 0)
            sc.StateAccount(setUnit, baseUnit, effid3, v1, skillID);
        // The counter and its cap live in EctypeCondition; reaching the cap fails the stage.
        if (EctypeCondition.s_TeamHitEffCount >= EctypeCondition.s_TeamHitEffMaxCount)
            ForceTerminate(SituationType.Req_Failure);
        // The HP-limit check runs only when a stage sets a limit, and never for summons. A hero's
        // HP ratio is clamped to 0..1.
        if (EctypeCondition.s_TeamHPLessLimit >= 0.001f || EctypeCondition.s_TeamHPLessLimit2 >= 0.001f)
        {
            if (rs.isplayer)
            {
                BaseUnitAI bu = baseUnit.gameObject.GetComponent<BaseUnitAI>();
                if (!bu.IsSummon)
                {
                    // Example: curHP 300 with maxHp 1000 gives 0.3. If that is the new minimum and
                    // the first limit is 0.4, the stage fails.
                    float hpRate = baseUnit.curHP * 1f / baseUnit.maxHp;
                    if (hpRate < 0f)
                        hpRate = 0f;
                    if (hpRate > 1f)
                        hpRate = 1f;
                    // Tracks the lowest ratio seen. The hero already holding the minimum updates
                    // it even upward, so healing that hero raises the shown value.
                    if (hpRate < EctypeCondition.s_TeamHPLessMin || EctypeCondition.s_uHPLessID == bu.m_Pro.heroID)
                    {
                        EctypeCondition.s_uHPLessID = (uint)bu.m_Pro.heroID;
                        EctypeCondition.s_TeamHPLessMin = hpRate;
                        EctypeCondition.freshView(EctypeConditionType.TeamHpLessLimit);
                        EctypeCondition.freshView(EctypeConditionType.TeamHpLessLimit2);
                        // Only the first limit fails the stage. The second only refreshes its
                        // display.
                        if (EctypeCondition.s_TeamHPLessMin < EctypeCondition.s_TeamHPLessLimit)
                            ForceTerminate(SituationType.Req_Failure);
                    }
                }
            }
        }
    }

    public void SetSkill()
    {
    }

    /// <summary>
    /// Moves map progress forward after a confirmed win. It collects the passes of the same chapter
    /// and pass type to learn the chapter's length, and moves the saved next-pass pointer on for
    /// general and elite passes. It also counts elite entries and marks first achievement clears,
    /// then sets the map's unlock flags and tells the task frame.
    /// </summary>
    void BattleWinChangeData()
    {
        int curEctypeID = Mgr.Prop.WorldMap.PassID;
        CData_EctypeStoryCfg_Element element =
            CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(curEctypeID);

        PassTypeEnmu curPassType = (PassTypeEnmu)element.m_EctypeAbility;
        int curChapterID = element.m_ChapterID;

        // mapStoryCfg ends up holding this chapter's passes of this type, so its Count is the
        // chapter's last index.
        Dictionary<int, CData_EctypeStoryCfg_Element> value = CData_EctypeStoryCfg.GetInstance().GetAll();
        List<CData_EctypeStoryCfg_Element> mapStoryCfg = new List<CData_EctypeStoryCfg_Element>();
        foreach (CData_EctypeStoryCfg_Element element1 in value.Values)
        {
            if (curChapterID == element1.m_ChapterID && (int)curPassType == element1.m_EctypeAbility)
            {
                mapStoryCfg.Add(element1);
            }
        }

        CData_EctypeCfg_Element ectypeCfg = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(curEctypeID);
        MapFrame mapframe = Mgr.UI.GetPanel<MapFrame>(FrameID.MAP_FRAME);
        // The map's unlock flags are reset first, and set again below only when earned.
        mapframe.m_bUnlockFlag = false;
        mapframe.m_lastPassInMap = false;
        mapframe.m_beUnlockNewPass = false;
        bool needUnlock = false;
        if (element.m_EctypeAbility == (int)PassTypeEnmu.General)
        {
            // Progress is compared as chapter * 1000 + index, so an ordering holds across
            // chapters. Example: chapter 2 pass 5 is 2005. It only advances if the cleared pass is
            // at least the next uncleared one.
            if (element.m_ChapterID * 1000 + ectypeCfg.m_index >= SystemData.m_ucNowOrdinaryMapID * 1000 + SystemData.m_ucNowOrdinaryEctypeIndex + 1)
            {
                // Clearing the last pass of a chapter moves on to the next chapter's index 0,
                // unless this is the final chapter.
                if (ectypeCfg.m_index == mapStoryCfg.Count)
                {

                    // The chapter count comes from the map's load buttons. Clearing the last pass
                    // of the final chapter leaves progress unchanged.
                    int maxMapCount = mapframe.m_loadButton.Count;
                    if (element.m_ChapterID < maxMapCount)
                    {
                        SystemData.m_ucNowOrdinaryMapID = (byte)(element.m_ChapterID + 1);
                        SystemData.m_ucNowOrdinaryEctypeIndex = 0;
                        mapframe.m_lastPassInMap = true;
                    }
                }
                else
                {
                    // Example: index 4 becomes 5, and the map is told that a new pass is unlocked.
                    SystemData.m_ucNowOrdinaryEctypeIndex = (byte)(SystemData.m_ucNowOrdinaryEctypeIndex + 1);
                    needUnlock = true;
                }
            }
        }
        else if (element.m_EctypeAbility == (int)PassTypeEnmu.Elite)
        {
            if (element.m_ChapterID * 1000 + ectypeCfg.m_index >=
                SystemData.m_ucNowEliteMapID * 1000 + SystemData.m_ucNowEliteEctypeIndex + 1)
            {
                if (ectypeCfg.m_index == mapStoryCfg.Count)
                {
                    int maxMapCount = mapframe.m_loadButton.Count;
                    if (element.m_ChapterID < maxMapCount)
                    {
                        SystemData.m_ucNowEliteMapID = (byte)(element.m_ChapterID + 1);
                        SystemData.m_ucNowEliteEctypeIndex = 0;
                        mapframe.m_lastPassInMap = true;
                    }
                }
                else
                {
                    SystemData.m_ucNowEliteEctypeIndex = (byte)(SystemData.m_ucNowEliteEctypeIndex + 1);
                    needUnlock = true;
                }
            }

            // Elite stages count one more entry for the pass after each win.
            int enterCount = Mgr.Prop.WorldMap.GetEctypeEnterCount(Mgr.Prop.WorldMap.PassID);
            enterCount++;
            Mgr.Prop.WorldMap.SetEctypeEnterCount(
                Mgr.Prop.WorldMap.PassID, enterCount);
        }
        //成就
        else if (element.m_EctypeAbility == (int)PassTypeEnmu.EliteAchieveEctype)
        {
            MapFrame map = Mgr.UI.GetPanel<MapFrame>(FrameID.MAP_FRAME);
            map.m_bFirstEctypeAch = false;
            // Only the first clear of an achievement stage sets the flag and raises the counter.
            if (!Mgr.Prop.WorldMap.GetEliteAchFinish(curEctypeID))
            {
                map.m_bFirstEctypeAch = true;
                Mgr.Prop.WorldMap.SetEliteAchFinish(curEctypeID);
                SystemData.m_ucAchieveEctpyePassNum++;
            }
        }
        if (needUnlock)
        {
            Dictionary<int, CData_EctypeCfg_Element> ectypeIndexOfFlag = Mgr.Prop.WorldMap.GetFlagDictById(curEctypeID);
            int index = 0;
            // Counts up to this pass's position in its flag group. Reaching the end means the
            // whole flag is unlocked.
            foreach (int keys in ectypeIndexOfFlag.Keys)
            {
                index++;
                if (keys == curEctypeID)
                {
                    break;
                }
            }
            if (index != 0 && index == ectypeIndexOfFlag.Count)
            {
                mapframe.m_bUnlockFlag = true;
            }
            mapframe.m_beUnlockNewPass = true;
        }
        // The task frame is told of the win if it exists.
        TaskFrame taskFrame = Mgr.UI.GetFrame(FrameID.TASK_FRAME) as TaskFrame;
        if (taskFrame != null)
        {
            taskFrame.BattleWin(curEctypeID);
        }
    }
    /// <summary>
    /// Counts dead heroes, summons excluded. The count sets the stars on the win screen and,
    /// inverted, the star value GoToMain sends.
    /// </summary>
    int calBattleStarCount()
    {
        int totalDeadCnt = 0;
        foreach (BaseUnitAI bu in playerList)
        {
            HeroProperty hpro = bu.GetComponent<HeroProperty>();
            BaseUnitAI aibs = bu;
            if (true == aibs.IsSummon)
                continue;
            if (null != hpro && 0 >= hpro.curHP)
            {
                totalDeadCnt++;
            }
        }
        // Two or more dead heroes give 1 star, none gives 3, exactly one gives 2. Summons are not
        // counted.
        if (totalDeadCnt >= 2)
        {
            //判输
            return 1;
        }
        if (totalDeadCnt == 0)
        {
            return 3;
        }
        return 2;
    }
    /// <summary>
    /// GoToMain sets it while the battle-end reply is awaited. Update polls for a timeout and
    /// clears it when one fires.
    /// </summary>
    bool m_bWaitAckBattleOver = false;
    public void GoToExit()
    {
        Application.Quit();
    }
    /// <summary>
    /// Counts the lock down in fixed steps and ends it at zero through EndLock. It then restarts a
    /// frozen auto-skill clock once no lock remains.
    /// </summary>
    void updateLockScr(float dt)
    {
        if (m_fLockScrTime > 0f)
        {
            // dt is m_fFrameDt, so a 1 s lock ends after about 50 steps.
            m_fLockScrTime -= dt;
            if (m_fLockScrTime <= 0f)
            {
                EndLock();
            }
        }
        // Once no lock is active, a frozen auto-skill clock restarts from 0.
        if (m_fLockScrTime <= 0f && AutoFtAckSklTm < 0f)
        {
            AutoFtAckSklTm = 0;
        }
    }

    /// <summary>
    /// Freezes every character except triggerobj for locktm seconds of fixed steps: head HP bars
    /// hide, states pause, characters lock and hit effects freeze. updateLockScr ends the lock
    /// through EndLock. Returns false when the lock is refused.
    /// </summary>
    public bool startLockScr(GameObject triggerobj, float locktm)
    {
        // A lock shorter than one fixed step (0.02 s) is refused.
        if (locktm < 0.02f)
            return false;
        // Head HP bars come back in EndLock.
        setAllHeadHpVisible(false);
        if (triggerobj != null)
        {
            // Unlocks the trigger first, so it keeps acting while everyone else is frozen.
            BaseUnitAI b = triggerobj.GetComponent<BaseUnitAI>();
            if (b && b.eLockType != BaseUnitAI.LockType.None)
                b.Unlock();
        }
        m_fLockScrTime = locktm;
        // The trigger is excluded, so its states keep running.
        StatesPasueStart(triggerobj);
        lockAllCharsExcept(triggerobj);
        // Hit effects are frozen along with the characters. EndLock restarts them.
        for (int i = 0; i < m_ListHitEffects.Count; i++)
        {
            if (m_ListHitEffects[i])
            {
                Animation[] anims = m_ListHitEffects[i].GetComponentsInChildren<Animation>();
                for (int j = 0; j < anims.Length; j++)
                {
                    anims[j].Stop();
                }
                Animator[] animator = m_ListHitEffects[i].GetComponentsInChildren<Animator>();
                for (int j = 0; j < animator.Length; j++)
                {
                    animator[j].speed = 0f;
                }
                ParticleSystem[] particles = m_ListHitEffects[i].GetComponentsInChildren<ParticleSystem>();
                for (int j = 0; j < particles.Length; j++)
                {
                    particles[j].Pause();
                }
            }
        }
        return true;
    }
    /// <summary>
    /// A null exp locks every player and every enemy of the current wave.
    /// </summary>
    void lockAllCharsExcept(GameObject exp)
    {
        foreach (BaseUnitAI bu in playerList)
        {
            if (bu.gameObject == exp)
                continue;
            BaseUnitAI b = bu;
            b.Lock();
        }
        foreach (BaseUnitAI bu in emenyAllList[curreWave - 1].emenyList)
        {
            if (bu.gameObject == exp)
                continue;
            BaseUnitAI b = bu;
            b.Lock();
        }
    }
    /// <summary>
    /// Unlocks every player and every enemy of the current wave, skipping no one.
    /// </summary>
    void unlockAllChars()
    {
        foreach (BaseUnitAI bu in playerList)
        {
            bu.Unlock();
        }
        foreach (BaseUnitAI bu in emenyAllList[curreWave - 1].emenyList)
        {
            bu.Unlock();
        }
    }
    public bool isLockScr()
    {
        return (m_fLockScrTime > 0f);
    }
    /// <summary>
    /// Undoes startLockScr: restores head HP bars, resets the auto-skill clock, unfreezes
    /// characters and restarts hit effects.
    /// </summary>
    public void EndLock()
    {
        // The battle-number camera is shown again if it was turned off.
        if (blood_camar && !blood_camar.activeSelf)
        {
            blood_camar.SetActive(true);
        }
        setAllHeadHpVisible(true);
        isLocked = false;
        skilltime_temp = -1000;
        m_fLockScrTime = 0f;
        // The auto-skill clock restarts from 0, so the next PVP auto-cast waits 0.7 s.
        AutoFtAckSklTm = 0;
        StatesPasueEnd(RoleActionEvent.getAttackObj());
        unlockAllChars();
        if (m_ListHitEffects != null)
            for (int i = 0; i < m_ListHitEffects.Count; i++)
            {
                if (m_ListHitEffects[i])
                {
                    Animation[] anims = m_ListHitEffects[i].GetComponentsInChildren<Animation>();
                    for (int j = 0; j < anims.Length; j++)
                    {
                        anims[j].Play();
                    }
                    Animator[] animator = m_ListHitEffects[i].GetComponentsInChildren<Animator>();
                    for (int j = 0; j < animator.Length; j++)
                    {
                        animator[j].speed = 1f;
                    }
                    ParticleSystem[] particles = m_ListHitEffects[i].GetComponentsInChildren<ParticleSystem>();
                    for (int j = 0; j < particles.Length; j++)
                    {
                        particles[j].Play();
                    }
                }
            }
    }
    /// <summary>
    /// Example: from the idle value -1, adding float.MaxValue leaves a value near MaxValue, so
    /// isLockScr stays true and 0.02 s steps barely change it. Unlike startLockScr, this leaves
    /// head HP bars and hit effects as they are.
    /// </summary>
    public void startTutorilLockScr()
    {
        // The lock is made effectively endless. It only clears through endTutorilLockScr.
        m_fLockScrTime += float.MaxValue;
        StatesPasueStart(null);
        lockAllCharsExcept(null);
    }
    /// <summary>
    /// The tutorial lock never touched head HP bars or hit effects, so only characters, states and
    /// the two timers are reset here.
    /// </summary>
    public void endTutorilLockScr()
    {
        unlockAllChars();
        StatesPasueEnd(RoleActionEvent.getAttackObj());
        m_fLockScrTime = 0f;
        AutoFtAckSklTm = 0;
    }
    /// <summary>
    /// Passes every player to ObjectManager.OnModificationLayer with layer 9.
    /// </summary>
    public void ModifAll()
    {
        foreach (var playerlist in playerList)
        {
            ObjectManager.OnModificationLayer(playerlist.gameObject, 9, -1);
        }
    }

    /// <summary>
    /// Forwards to the StateController found in Start.
    /// </summary>
    public void StatesPasueStart(GameObject excludeObj = null)
    {
        scller.StatesPasueStart(excludeObj);
    }
    public void StatesPasueEnd(GameObject excludeObj = null)
    {
        scller.StatesPasueEnd(excludeObj);
    }
    /// <summary>
    /// Returns null when the side has no living unit that is not a summon.
    /// </summary>
    public GameObject GetFirstPos(BaseUnitAIBase.TeamType team = BaseUnitAIBase.TeamType.PlayerTeam)
    {
        GameObject frontObj = null;
        if (team == BaseUnitAIBase.TeamType.PlayerTeam)
        {
            foreach (BaseUnitAI playerPos in playerList)
            {
                if (null == playerPos)
                    continue;
                BaseUnitAI pb = playerPos;
                if (null == pb)
                    continue;
                if (pb.IsSummon) // 过滤召唤物
                    continue;
                if (pb.isDead())
                    continue;
                // The front player is the live non-summon with the greatest x. For enemies the
                // front is the smallest x, since the sides face each other along x.
                if (null == frontObj || playerPos.transform.position.x > frontObj.transform.position.x)
                {
                    frontObj = playerPos.gameObject;
                }
            }
        }
        else
        {
            foreach (BaseUnitAI enemyPos in emenyAllList[curreWave - 1].emenyList)
            {
                if (null == enemyPos)
                    continue;
                BaseUnitAI pb = enemyPos;
                if (null == pb)
                    continue;
                if (pb.IsSummon) // 过滤召唤物
                    continue;
                if (pb.isDead())
                    continue;
                if (null == frontObj || enemyPos.transform.position.x < frontObj.transform.position.x)
                {
                    frontObj = enemyPos.gameObject;
                }
            }
        }
        return frontObj;
    }

    /// <summary>
    /// Shows a copy of the m_daduan UI template over tg. The body position is taken from the main
    /// camera's screen space into the UI camera's world space, the copy is placed there under the
    /// UI root, and it is destroyed after 5 s.
    /// </summary>
    public void ShowDaDuan(GameObject tg)
    {
        BaseUnitAI bu = tg.GetComponent<BaseUnitAI>();
        ObjectOption oo = bu.getOOption();
        // Units without an ObjectOption show nothing.
        if (oo == null)
        {
            return;
        }
  
        Vector3 vecPos = Mgr.UI.Root.ui_2D_Camera.camera.ScreenToWorldPoint(
            Camera.main.WorldToScreenPoint(oo.pos_Body.position));
        vecPos.z = 0;
        GameObject daduan = (GameObject)GameObject.Instantiate(
            UIBattleMain.Instance().m_UIInfo.m_daduan.gameObject, vecPos, Quaternion.identity);
        daduan.transform.parent = Mgr.UI.Root.ui_2D_Camera.transform.parent;
        daduan.transform.localScale = new Vector3(1, 1, 1);
        daduan.SetActive(true);
        Destroy(daduan, 5);
    }
    /// <summary>
    /// Returns the hero ID of the first enemy in the given wave, counted from 1, whose monsterType
    /// is 3, or 0 if there is none. TheNextWave uses it to decide on the boss warning.
    /// </summary>
    public int ScIsBoss(int wave)
    {
        foreach (BaseUnitAI emeny in emenyAllList[wave - 1].emenyList)
        {
            if (emeny != null && emeny.GetComponent<HeroProperty>().monsterType == 3)
            {
                return emeny.GetComponent<HeroProperty>().heroID;
            }
        }
        return 0;
    }
    /// <summary>
    /// Returns the first positive born-effect ID among the wave's enemies, along with that unit's
    /// body scale and name. With none, it returns 0 with scale 1 and an empty name.
    /// </summary>
    protected int getCurWaveBornEffID(int wave, out float bodyscale, out string unitname)
    {
        bodyscale = 1f;
        unitname = string.Empty;
        // Waves are numbered from 1, so any wave up to Count, the last one included, is checked.
        if (wave > emenyAllList.Count)
            return 0;
        foreach (BaseUnitAI emeny in emenyAllList[wave - 1].emenyList)
        {
            if (emeny != null)
            {
                BaseUnitAI bu = emeny;
                if (bu == null) continue;
                int beffid = bu.BornEffectID;
                if (beffid > 0)
                {
                    bodyscale = bu.BodyScale;
                    unitname = bu.UnitName;
                    return beffid;
                }
            }
        }
        return 0;
    }
    /// <summary>
    /// Hides the boss warning.
    /// </summary>
    void UnActiveBoss()
    {
        Warning_bossfab.SetActive(false);
    }
    /// <summary>
    /// Starts a slow-motion. scale is the speed factor, slomotm the hold in real seconds, delay the
    /// wait before it applies, and restoretm the ramp back to 1; updateSlomo runs the phases. The
    /// ramp-down time is not a parameter here: it comes from StoryLineScaleCost.
    /// </summary>
    public void slomo(float scale, float slomotm, float delay, float restoretm)
    {
        // Nothing changes while the battle object is inactive.
        if (!this.gameObject.activeSelf)
            return;
        // Slow-motion is never started while the game is paused, so a pause cannot be overridden.
        if (Time.timeScale <= float.Epsilon)
            return; // disallow change
        if (!this.gameObject.activeSelf)
            return;
        m_fSlomoDelayTm = delay;
        m_fSlomoScale = scale;
        // A near-zero delay applies the scale at once. Otherwise updateSlomo applies it when the
        // delay runs out.
        if (delay < 0.0001f)
        {
            Time.timeScale = scale * m_fSetTimeScale;
        }
        m_fSlomoTm = slomotm;
        m_fSlomoRestoreCostTm = restoretm;
        // With restoretm at or below 0.01, m_fRestSpeed keeps its earlier value. The restore path
        // then snaps to 1 instead of using it.
        if (restoretm > 0.01f)
        {
            // This is the recovery rate from scale back to 1. Example: a scale of 0.02 with
            // restoretm 2.2 gives 0.445 per second.
            m_fRestSpeed = (1f - scale) / restoretm;
        }
    }
    /// <summary>
    /// Shows or hides the whole scene root.
    /// </summary>
    public void CloseScene(bool visible)
    {
        if (m_pSceneRoot)
        {
            m_pSceneRoot.SetActive(visible);
        }
    }
    /// <summary>
    /// The slow-motion timers are left as they are, so a running slow-motion keeps acting on later
    /// frames.
    /// </summary>
    public void RestoreTimeScale()
    {
        m_fSetTimeScale = 1f; //由技能遇到的常数变化
        Time.timeScale = 1f; //技能内部指令变化
    }

    void BackGroud(int getTime)
    {
        blackgroud.SetActive(true);
    }

    /// <summary>
    /// Fills the battle camera's background with fillc. With scenevisible false it hides the Sun
    /// object and starts a timer of fstaytm real seconds. When that runs out, updateFillScr
    /// restores m_camBkColor, ends any darkening and fades out the cover. With scenevisible true it
    /// shows the Sun and stops the timer. Example: fillScreenColor(1.5f, Color.black) begins the
    /// cover fade-out with 0.3 s left and restores at 0.
    /// </summary>
    public void fillScreenColor(float fstaytm, Color fillc, bool scenevisible = false)
    {
        GameObject obj = GetComponent<BetterCreaterBase>().cm3d;
        if (obj != null)
        {
            Camera cam = obj.camera;
            cam.backgroundColor = fillc;
            Transform t = obj.transform.FindChild("Sun");
            if (t != null)
            {
                GameObject sun = t.gameObject;
                sun.SetActive(scenevisible);
            }
        }
        if (m_pSceneRoot != null && PreformanceStrategy.Instance.bShadowOn)
        {
        }
        if (!scenevisible)
        {
            m_fFillScrTm = fstaytm;
        }
        else
        {
            m_fFillScrTm = 0f;
        }
    }

    /// <summary>
    /// Turns AI off for players and the current wave's enemies. Units with isON false are also
    /// skipped by the PVP auto-cast checks.
    /// </summary>
    public void allQuitAI()
    {
        for (int i = 0; i < playerList.Count; i++)
        {
            if (playerList[i] == null)
                continue;
            playerList[i].isON = false;
        }
        if (curreWave - 1 < emenyAllList.Count)
        {
            foreach (BaseUnitAI bu in emenyAllList[curreWave - 1].emenyList)
            {
                if (null == bu)
                    continue;
                bu.isON = false;
            }
        }
    }

    /// <summary>
    /// Pauses or resumes every player and every enemy of the current wave, and sets m_bAllPauseAI
    /// to the opposite of on.
    /// </summary>
    public void turnAllPlayersAI(bool on)
    {
        for (int i = 0; i < playerList.Count; i++)
        {
            if (playerList[i] == null)
                continue;
            BaseUnitAI b = playerList[i];
            if (on) b.OnPlayAI(); else b.OnPausedAI();
        }
        if (curreWave - 1 < emenyAllList.Count)
        {
            foreach (BaseUnitAI bu in emenyAllList[curreWave - 1].emenyList)
            {
                if (null == bu)
                    continue;
                if (on) bu.OnPlayAI(); else bu.OnPausedAI();
            }
        }
        m_bAllPauseAI = !on;
    }

    /// <summary>
    /// Shows or hides the shadow object of players and current-wave enemies.
    /// </summary>
    public void turnAllPlayerShadow(bool on)
    {
        for (int i = 0; i < playerList.Count; i++)
        {
            if (playerList[i] == null)
                continue;
            BaseUnitAI b = playerList[i].GetComponent<BaseUnitAI>();
            if (b.shadow)
                b.shadow.gameObject.SetActive(on);
        }
        if (curreWave - 1 < emenyAllList.Count)
        {
            foreach (BaseUnitAI bu in emenyAllList[curreWave - 1].emenyList)
            {
                if (null == bu)
                    continue;
                if (bu.shadow)
                    bu.shadow.gameObject.SetActive(on);
            }
        }
    }

    /// <summary>
    /// True when every living player and current-wave enemy reports that it can move on to the next
    /// wave. An empty team counts as finished.
    /// </summary>
    public bool isAllSkillFinished()
    {
        for (int i = 0; i < playerList.Count; i++)
        {
            if (playerList[i] == null)
                continue;
            BaseUnitAI b = playerList[i].GetComponent<BaseUnitAI>();
            if (b.isDead())
                continue;
            if (!b.isCanNextWave())
                return false;
        }
        if (curreWave - 1 < emenyAllList.Count)
        {
            foreach (BaseUnitAI bu in emenyAllList[curreWave - 1].emenyList)
            {
                if (bu == null)
                    continue;
                if (bu.isDead())
                    continue;
                if (!bu.isCanNextWave())
                    return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Cancels any pending scene scroll first, so the camera motion starts from the final scene
    /// position.
    /// </summary>
    public bool gameCameraFadetoTarget(GameObject obj, float holdtm, float fromdis = 4.5f, float movev = 15f, bool holdtarget = true)
    {
        if (!hasPlayerObj(obj))
            return false;
        direct2Dst();
        m_FightCamera.SetDirectDestination();
        if (m_cmLockTarget == null)
            m_cmLockTarget = new CameraMotion(GetComponent<BetterCreaterBase>().cm3d, 1);
        m_cmLockTarget.m_bm = this;
        // With holdtarget true the hold position is zero. Otherwise the camera holds at the unit's
        // body position, or at zero for objects that are not units.
        if (holdtarget)
        {
            m_cmLockTarget.vHoldPos = Vector3.zero;
        }
        else
        {
            BaseUnitAI bu = obj.GetComponent<BaseUnitAI>();
            if (bu != null)
                m_cmLockTarget.vHoldPos = bu.PosDef2Transform(PosEff.BODY).position;
            else
                m_cmLockTarget.vHoldPos = Vector3.zero;
        }
        // The shake stops only when FadetoTarget returns true.
        if (m_cmLockTarget.FadetoTarget(obj, holdtm, fromdis, movev))
            m_comShakeCamera.stopShake();
        return true;
    }

    /// <summary>
    /// Moves the camera to a position around obj. isForward picks +x or -x as the facing direction,
    /// and the scene is first snapped to its scroll target.
    /// </summary>
    public bool gameCameraFadetoPos(GameObject obj, float holdtm, float degree0 = 30, float distance0 = 2.3f, float hei0 = 0f, bool follow = true, bool isForward = true)
    {
        if (!hasPlayerObj(obj))
            return false;
        direct2Dst();
        m_FightCamera.SetDirectDestination();
        if (m_cmLockPos == null)
            m_cmLockPos = new CameraMotion(GetComponent<BetterCreaterBase>().cm3d, 2);
        m_cmLockPos.m_bm = this;
        Vector3 dir = new Vector3(1f, 0f, 0f);
        if (!isForward)
            dir = new Vector3(-1f, 0f, 0f);
        return m_cmLockPos.FadetoPos(obj, holdtm, dir, degree0, distance0, hei0, follow);
    }

    /// <summary>
    /// Unlike the two methods above, this does not snap the scene or the fight camera, and it
    /// always faces -x with follow on.
    /// </summary>
    public bool gameCameraReal2Pos(GameObject obj, float degree0 = 30, float holdtm = 0f, float distance0 = 2.3f, float hei0 = 0f)
    {
        if (!hasPlayerObj(obj))
            return false;
        if (m_cmRealApply == null)
            m_cmRealApply = new CameraMotion(GetComponent<BetterCreaterBase>().cm3d, 3);
        m_cmRealApply.m_bm = this;
        return m_cmRealApply.FadetoPos(obj, holdtm, new Vector3(-1f, 0f, 0f), degree0, distance0, hei0, true);
    }

    /// <summary>
    /// Hands a close-up to the FightCamera on cm3d, fetching m_FightCamera again on each call.
    /// Returns true whenever cm3d exists, even if it has no FightCamera.
    /// </summary>
    public bool gameCameraEffectPos(GameObject obj, float holdtm, float degree0, float fieldOfView, float hei0, float speed)
    {
        if (!hasPlayerObj(obj))
            return false;
        direct2Dst();
        m_FightCamera.SetDirectDestination();
        GameObject cam = GetComponent<BetterCreaterBase>().cm3d;
        if (cam != null)
        {
            m_FightCamera = cam.GetComponent<FightCamera>();
            if (m_FightCamera)
                m_FightCamera.SetFightCame(obj, degree0, cam.transform.localPosition, cam.transform.localRotation, holdtm, hei0, fieldOfView, speed);
            return true;
        }
        return false;
    }

    public bool isGameCameraRestored()
    {
        // True when no target motion was ever created.
        return m_cmLockTarget == null || m_cmLockTarget.isRestored();
    }

    /// <summary>
    /// Handles any death. It starts the closing delay when the last enemy of the last wave falls,
    /// retargets units that were aiming at the dead unit, and then runs the next-wave check for an
    /// enemy death or the defeat check for a player death.
    /// </summary>
    public void onSomeoneDead(GameObject deadman, bool isenemy)
    {
        // A kill that clears the last wave starts the 0.1 s closing delay in Update. Pause is
        // disabled so the end sequence is not interrupted.
        if (isenemy && curreWave == totleWave && isEnenyAllClear())
        {
            m_fTerminateDelay = 0.1f;
            m_TerminateObj = deadman;
            Mgr.UI.GetPanel<UIBattleMain>(FrameID.FRAME_BATTELMAIN).ButtonPauseEnable(false);
        }
        if (deadman != null)
        {
            BaseUnitAI deadAI = deadman.GetComponent<BaseUnitAI>();
            // The dead unit's enemies are the units that may have been targeting it.
            List<BaseUnitAI> enemies = deadAI.getEnemyList();
            for (int i = 0; i < enemies.Count; i++)
            {
                BaseUnitAI bu = enemies[i];
                if (bu == null || bu.isDead())
                    continue;
                if (!bu.isCanNextWave())
                    continue;
                if (bu.tagob == deadman)
                {
                    RoleAttackBase nextAtt = bu.getNextRoleAtt();
                    // A unit whose target died retargets only when other enemies exist, and its
                    // next attack does not insist on holding the target.
                    if (bu.hasMoreEnemy() && (nextAtt == null || nextAtt.HoldTarget == 0))
                    {
                        // The unit drops its target and calls FindNearestEmy for the current wave.
                        bu.tagob = null;
                        bu.FindNearestEmy(curreWave);
                    }
                }
            }
        }
        if (isenemy)
            setReady2NextWave();
        else
            ShowMyDead();
    }

    /// <summary>
    /// Picks a skill target. targetType 1 searches the source's enemies, 2 its teammates, and 3 all
    /// current-wave enemies plus all players. pro names the property to compare. Example: value1 2
    /// with pro curHP picks the living unit with the least HP. A value1 outside 2 to 4 never sets a
    /// choice, so the fallback below is returned.
    /// </summary>
    public GameObject GetSkillTarget(GameObject source, int targetType, int value1, int value2, string pro)
    {
        // value1 picks the rule: 0 returns the source itself, 2 lowest value, 3 highest value, 4
        // lowest HP ratio. Dead units are skipped.
        if (value1 == 0)
            return source;
        List<BaseUnitAI> units = null;
        if (targetType == 1)
        {
            BaseUnitAI bu = source.GetComponent<BaseUnitAI>();
            if (bu != null)
                units = bu.getEnemyList();
        }
        else if (targetType == 2)
        {
            BaseUnitAI bu = source.GetComponent<BaseUnitAI>();
            if (bu != null)
                units = bu.getTeamateList();
        }
        else if (targetType == 3)
        {
            // This builds a new list, so adding the players leaves the wave list unchanged.
            units = new List<BaseUnitAI>(emenyAllList[curreWave - 1].emenyList);
            foreach (BaseUnitAI player in playerList)
                units.Add(player);
        }
        if (units == null)
            return null;
        // Each rule keeps its own running best, starting from an extreme float value, so the first
        // living match always replaces it.
        int choosed = -1;
        float minVal = float.MaxValue;
        float maxVal = float.MinValue;
        float minRate = float.MaxValue;
        for (int i = 0; i < units.Count; i++)
        {
            HeroProperty hp = units[i].GetComponent<HeroProperty>();
            if (hp == null)
                continue;
            if (hp.curHP <= 0f)
                continue;
            float val = 0f;
            // curHP and curMP are read directly; any other name goes through the attribute table.
            if (pro == "curHP")
                val = hp.curHP;
            else if (pro == "curMP")
                val = hp.curMP;
            else if (pro != "0" && pro != string.Empty)
            {
                // Any other property name is looked up as an EA_ attribute. A name with no
                // matching enum member makes Enum.Parse throw.
                int attr = (int)Enum.Parse(typeof(CData_Hero_Element.emAttr), "EA_" + pro);
                val = hp.m_CurPro[attr];
            }
            // value2 of 0 accepts any non-zero pose. Otherwise the pose must match exactly.
            bool poseMatch = (value2 == 0) ? (hp.PoseType != 0) : (value2 == hp.PoseType);
            if (!poseMatch)
                continue;
            if (value1 == 2)
            {
                if (val < minVal)
                {
                    choosed = i;
                    minVal = val;
                }
            }
            else if (value1 == 3)
            {
                if (val > maxVal)
                {
                    choosed = i;
                    maxVal = val;
                }
            }
            else if (value1 == 4)
            {
                // Ratio of current to max HP. Example: 250 of 1000 gives 0.25.
                val = hp.curHP / hp.maxHp;
                if (val < minRate)
                {
                    choosed = i;
                    minRate = val;
                }
            }
        }
        if (choosed >= 0 && units.Count > choosed)
            return units[choosed].gameObject;
        // When nothing matches, a teammate search falls back to the caster and an enemy search
        // falls back to the current target.
        if (targetType == 2)
            return source;
        return source.GetComponent<BaseUnitAI>().tagob;
    }

    /// <summary>
    /// Spawns a summon for owner at bornpos and adds it to its side's list and to m_SummonList.
    /// ShowMyDead and ShowNextButton use that list to finish summons off at the end. Returns null
    /// without an owner or when creation fails.
    /// </summary>
    public GameObject createSummon(int monsid, Vector3 bornpos, GameObject owner, int moslevel = 0)
    {
        if (owner == null)
            return null;
        BaseUnitAI ownerAI = owner.GetComponent<BaseUnitAI>();
        HeroProperty ownerPro = owner.GetComponent<HeroProperty>();
        // A level of 0 means the summon takes its owner's level.
        if (moslevel == 0)
            moslevel = (int)ownerPro.heroLevel;
        GameObject summon = RoleCreater.createSummon(monsid, bornpos, ownerAI.myTeam, moslevel);
        if (summon == null)
            return null;
        RoleStates rs = summon.GetComponent<RoleStates>();
        if (rs != null)
            rs.isplayer = ownerAI.myTeam == BaseUnitAIBase.TeamType.PlayerTeam;
        if (ownerAI.myTeam == BaseUnitAIBase.TeamType.PlayerTeam)
        {
            // Player summons join playerList. Hero counts skip them through IsSummon.
            playerList.Add(summon.GetComponent<BaseUnitAI>());
        }
        else
        {
            emenyAllList[curreWave - 1].emenyList.Add(summon.GetComponent<BaseUnitAI>());
            // An enemy summon counts toward the stage's enemy cap, and going over it fails the
            // stage.
            EctypeCondition.s_EnemyCount = countEnemy();
            EctypeCondition.freshView(EctypeConditionType.EnemyMaxCount);
            if (EctypeCondition.s_EnemyCount > EctypeCondition.s_EnemyMaxCount)
                ForceTerminate(SituationType.Req_Failure);
        }
        if (m_SummonList == null)
            m_SummonList = new List<GameObject>();
        // m_SummonList is created on first use.
        if (summon)
            m_SummonList.Add(summon);
        return summon;
    }

    /// <summary>
    /// Counts living units in the current wave, summons included.
    /// </summary>
    public ushort countEnemy()
    {
        ushort count = 0;
        foreach (BaseUnitAI bu in emenyAllList[curreWave - 1].emenyList)
        {
            if (bu == null || bu.isDead())
                continue;
            count++;
        }
        return count;
    }

    /// <summary>
    /// Records the forced result. A win runs the next-wave check and a failure runs the defeat
    /// check; any other type is only recorded.
    /// </summary>
    public void ForceTerminate(SituationType stype)
    {
        ForceTerminateType = stype;
        if (stype == SituationType.Req_Win)
            setReady2NextWave();
        else if (stype == SituationType.Req_Failure)
            ShowMyDead();
    }

    /// <summary>
    /// Leaves the battle for the main city. It stops the music, resets speed, closes the battle UI
    /// and talk frame, loads the city scene, stops all AI and deactivates this object.
    /// </summary>
    public void Directback2Hall()
    {
        // Unity's overloaded equality makes this true once the component has been destroyed.
        if (null == this)
            return;
        MusicPlayer.DestoryMusic(goMusic);
        RestoreTimeScale();
        if (UIBattleMain.hasInstance())
            UIBattleMain.Instance().ClosedView();
        CLuaFightStoryLine.GetInstance().SetHaveAction = false;
        Mgr.UI.DeActive(FrameID.FRAME_TALK);
        // The main city scene starts loading before AI is stopped and the object is deactivated.
        UISceneLoading.Instance.StartLoadScene(UISceneLoading.Instance.MainCitySceneName, true, null, null);
        Time.timeScale = 1f;
        allQuitAI();
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Same teardown as Directback2Hall, but without stopping music or loading a scene.
    /// </summary>
    public void Directback2Worldmap()
    {
        RestoreTimeScale();
        if (UIBattleMain.hasInstance())
            UIBattleMain.Instance().ClosedView();
        CLuaFightStoryLine.GetInstance().SetHaveAction = false;
        Mgr.UI.DeActive(FrameID.FRAME_TALK);
        allQuitAI();
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Starts a gun-skill close-up for tm seconds. It locks the screen, shows the sight effect, and
    /// places a clone of the attacker in front of the tilted battle camera, sliding in from the
    /// side. The battle UI and scene are hidden, and updateGunFoucs undoes everything when the time
    /// runs out. The call is refused while another close-up runs, or when tm or either object is
    /// missing.
    /// </summary>
    public void startGunSkillFoucs(float tm, GameObject obj, GameObject srcatt)
    {
        if (tm < float.Epsilon || m_fGunFocusTm > float.Epsilon || obj == null || srcatt == null)
            return;
        m_fGunFocusTm = tm;
        m_gunHero = obj;
        // A null trigger locks every character. The lock timer does not run during the close-up,
        // because Update skips the fixed steps, so updateGunFoucs ends the lock itself.
        startLockScr(null, tm);
        if (m_FoucsSight == null)
        {
            UnityEngine.Object res = Game.ResourceManager.Instance.TryGetResObj("UI_Gunskill_yinji", null, null,
                true, true, ResMgr.Resource.UFResUseType.Prefab_GeneralArt);
            if (null != res)
            {
                GameObject sight = Instantiate(res) as GameObject;
                m_FoucsSight = sight.transform;
                m_FoucsSight.parent = GUIRoot.Instance.ui_2D_Camera.transform;
                m_FoucsSight.localScale = new Vector3(1f, 1f, 1f);
            }
        }
        if (m_FoucsSight != null)
        {
            m_FoucsSight.gameObject.SetActive(true);
            UITweener[] tweens = m_FoucsSight.GetComponentsInChildren<UITweener>();
            foreach (UITweener tw in tweens)
            {
                // The sight's tweens follow game speed and restart from the beginning on each
                // close-up.
                tw.ignoreTimeScale = false;
                tw.ResetToBeginning();
                tw.PlayForward();
            }
        }
        BaseUnitAI srcAI = srcatt.GetComponent<BaseUnitAI>();
        if (srcAI != null)
        {
            GameObject model = Game.ResourceManager.Instance.TryGetResObj(srcAI.UnitName, null, null,
                true, true, ResMgr.Resource.UFResUseType.Prefab_GeneralArt) as GameObject;
            if (model != null)
            {
                GameObject clone = Instantiate(model) as GameObject;
                clone.transform.localScale = clone.transform.localScale * srcAI.BodyScale;
                GameObject cam = GetComponent<BetterCreaterBase>().cm3d;
                if (cam == null)
                {
                    Destroy(clone);
                }
                else
                {
                    // The camera's rotation is saved so updateGunFoucs can put it back.
                    m_camQuat = cam.transform.rotation;
                    cam.transform.rotation = Quaternion.Euler(new Vector3(m_camQuat.eulerAngles.x - 90f,
                        m_camQuat.eulerAngles.y, m_camQuat.eulerAngles.z));
                    Vector3 forward = cam.transform.forward;
                    forward.Normalize();
                    Vector3 pos = cam.transform.position + forward * 4.5f;
                    ObjectOption oo = clone.GetComponent<ObjectOption>();
                    if (oo)
                    {
                        if (oo.pos_Head != null)
                        {
                            Vector3 head = oo.pos_Head.position;
                            if (head.y > 1.4f)
                            {
                                // Taller models are placed farther away. Example: a head at y 1.8
                                // gives 4.5 * 1.8 / 0.9 = 9 units.
                                float dis = 4.5f * head.y / 0.9f;
                                pos = cam.transform.position + forward * dis;
                            }
                        }
                        Vector3 up = cam.transform.up;
                        up.Normalize();
                        // The clone is lowered by its body height so the body lines up with the
                        // view center.
                        pos -= up * oo.pos_Body.position.y;
                    }
                    clone.transform.position = pos;
                    if (clone.animation["fight_idle"] != null)
                    {
                        clone.animation["fight_idle"].wrapMode = WrapMode.Loop;
                        clone.animation.Play("fight_idle");
                    }
                    m_FocusClone = clone;
                    // The clone faces the camera, then tilts 10 degrees on x.
                    clone.transform.LookAt(cam.transform);
                    Vector3 euler = clone.transform.rotation.eulerAngles;
                    euler.x += 10f;
                    clone.transform.rotation = Quaternion.Euler(euler);
                    m_fShakeDur = tm;
                    m_shakeSrc = clone.transform.position;
                    float offset = UnityEngine.Random.Range(1.5f, 1.5f);
                    Vector3 right = cam.transform.right;
                    right.Normalize();
                    m_shakeDst = m_shakeSrc;
                    // The clone starts 1.5 units to the camera's left, and updateGunFoucs slides
                    // it to m_shakeDst.
                    m_shakeSrc = m_shakeSrc - right * offset;
                    clone.transform.position = m_shakeSrc;
                    UIBattleMain.Instance().m_UIInfo.gameObject.SetActive(false);
                    if (null != m_pSceneRoot)
                        m_pSceneRoot.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Runs the close-up each frame and returns true while it lasts. When the time is used up, it
    /// hides the sight, ends the lock, destroys the clone, restores the camera rotation and shows
    /// the UI and scene again.
    /// </summary>
    bool updateGunFoucs(float dt)
    {
        if (m_gunHero == null)
            return false;
        // Counted with Time.deltaTime, so slow-motion makes the close-up last longer in real time.
        m_fGunFocusTm -= dt;
        if (m_fGunFocusTm <= 0f)
        {
            if (m_FoucsSight != null)
                m_FoucsSight.gameObject.SetActive(false);
            m_gunHero = null;
            EndLock();
            if (m_FocusClone != null)
                Destroy(m_FocusClone);
            GameObject cam = GetComponent<BetterCreaterBase>().cm3d;
            // Restores the camera rotation saved before the close-up tilted it by 90 degrees.
            cam.transform.rotation = m_camQuat;
            UIBattleMain.Instance().m_UIInfo.gameObject.SetActive(true);
            if (null != m_pSceneRoot && !beatingMode)
                m_pSceneRoot.SetActive(true);
        }
        if (m_fShakeDur > float.Epsilon && m_FocusClone != null)
        {
            // Each frame covers 3.5 * dt of the remaining distance; at a dt of 0.02 that is 7
            // percent.
            m_FocusClone.transform.position = Vector3.Lerp(m_FocusClone.transform.position, m_shakeDst, dt * 3.5f);
            m_fShakeDur -= dt;
            if (m_fShakeDur < float.Epsilon)
                m_FocusClone.transform.position = m_shakeDst;
        }
        return m_fGunFocusTm > 0f;
    }

    /// <summary>
    /// Reports defeat once all heroes are down, or at once after a forced failure, but only when
    /// every attacking unit is idle. Living summons are forced to die first through
    /// SummonForce2Die.
    /// </summary>
    public void ShowMyDead()
    {
        // Unless a failure was forced, defeat waits until every non-summon hero is dead.
        if (ForceTerminateType != SituationType.Req_Failure)
        {
            for (int i = 0; i < playerList.Count; i++)
            {
                BaseUnitAI enemyPos = playerList[i];
                BaseUnitAI aibs = enemyPos;
                if (aibs.isDead() || aibs.IsSummon)
                    continue;
                return;
            }
        }
        // Defeat is only reported once all attacking units are back in fight_idle. isOver makes it
        // report only once.
        bool isallIdle = isAllIdle();
        if (isallIdle == false)
            return;
        if (isOver == 0)
        {  //判断是否已给信息
            if (m_SummonList != null)
            {
                foreach (GameObject obj in m_SummonList)
                {
                    BaseUnitAI bu = obj.GetComponent<BaseUnitAI>();
                    if (bu == null || bu.isDead())
                        continue;
                    bu.SummonForce2Die();
                }
            }
            // The failure goes to the server through GoToMain.
            GoToMain(SituationType.Req_Failure);
            isOver = 1;
        }
    }

    public bool isEnenyAllClear()
    {
        // A forced win counts as all clear whatever units remain. Summons never block a clear.
        if (ForceTerminateType == SituationType.Req_Win)
            return true;
        foreach (BaseUnitAI enemyPos in emenyAllList[curreWave - 1].emenyList)
        {
            BaseUnitAI bu = enemyPos;
            if (bu.isDead() || bu.IsSummon)
                continue;
            return false;
        }
        return true;
    }

    /// <summary>
    /// A unit holds things up only while it is attacking and not playing fight_idle. Dead units and
    /// summons are ignored, and an empty side counts as idle.
    /// </summary>
    bool isAllIdle()
    {
        bool allIdle = true;
        foreach (BaseUnitAI playerPos in playerList)
        {
            if (playerPos != null)
            {
                BaseUnitAI playerPoss = playerPos;
                if (playerPoss.isDead() || playerPoss.IsSummon)
                    continue;
                // Units that are not attacking count as idle whatever animation they play.
                if (!playerPoss.isAttacking()) continue;
                if (!playerPoss.isPlayingAnim("fight_idle"))
                {
                    allIdle = false;
                    break;
                }
            }
        }
        if (!allIdle)
        {
            return allIdle;
        }
        foreach (BaseUnitAI emenyPos in emenyAllList[curreWave - 1].emenyList)
        {
            if (emenyPos != null)
            {
                BaseUnitAI emenyPoss = emenyPos;
                if (emenyPoss.isDead() || emenyPoss.IsSummon)
                    continue;
                if (!emenyPoss.isAttacking()) continue;
                if (!emenyPoss.isPlayingAnim("fight_idle"))
                {
                    allIdle = false;
                    break;
                }
            }
        }
        return allIdle;
    }

    /// <summary>
    /// Checks whether the current wave is clear, finishes off the remaining units, and then either
    /// ends the battle on the last wave or shows the next-pass prompt. While any unit is still
    /// attacking it returns and waits for a later call.
    /// </summary>
    public void ShowNextButton()
    {
        if (!isStartBetter) return;
        bool isCertenAllClear = isEnenyAllClear();
        if (isCertenAllClear)
        {
            // isClear lets ClearState run once per wave; TheNextWave clears it.
            if (!isClear)
            {
                isClear = true;
                scller.ClearState();
            }
            m_Fighting = false;
            // Units in the second enemy list are finished off: dead ones through real2Die if they
            // are not fully dead yet, living ones through DeadMe.
            foreach (BaseUnitAI enemyPos in emenyAllList2[curreWave - 1].emenyList)
            {
                if (enemyPos != null)
                {
                    BaseUnitAI enemyPoss = enemyPos;
                    if (enemyPoss.isDead())
                    {
                        if (!enemyPoss.isRealDead())
                            enemyPoss.real2Die();
                    }
                    else
                        enemyPoss.DeadMe(1f, null);
                }
            }//end for 
            // Summons on both sides are finished the same way, or through SummonForce2Die if still
            // alive.
            if (m_SummonList != null)
            {
                foreach (GameObject obj in m_SummonList)
                {
                    BaseUnitAI bu = obj.GetComponent<BaseUnitAI>();
                    if (bu == null) continue;
                    if (bu.isDead())
                    {
                        if (!bu.isRealDead())
                        {
                            bu.real2Die();
                        }
                    }
                    else
                    {
                        bu.SummonForce2Die();
                    }
                }
            }
            // Dead non-summon enemies of the current wave finish dying; the summon loop above
            // already handled summons.
            foreach (BaseUnitAI enemyPos in emenyAllList[curreWave - 1].emenyList)
            {
                BaseUnitAI enemyPoss = enemyPos;
                if (enemyPoss.IsSummon)
                    continue;
                if (enemyPoss.isDead())
                {
                    if (!enemyPoss.isRealDead())
                        enemyPoss.real2Die();
                }
            }
            // An active screen lock is ended before the idle check, otherwise frozen units could
            // hold up the clear forever.
            if (isLockScr())
            {
                EndLock();//如果锁屏关闭锁屏
            }
            // If anyone is still mid-attack, this returns and tries again on a later
            // setReady2NextWave.
            bool isCerBeAllIdle = isAllIdle();
            if (isCerBeAllIdle == false)
            {
                return;
            }
			if(curreWave == totleWave || ForceTerminateType == SituationType.Req_Win)
			{
				// need defeat all enemies. using for instance
                if (SystemGlobal.m_EctypeTypeID == (int)EctypeKind.Ek_Normal)
                {
                    // Normal stages raise the level limit and the finished-stage counter when the
                    // end is reached, win or lose.
                    SystemGlobal.m_LvLimit++;
                    SystemGlobal.m_FinishEctypeID++;
                }
				// Reaching the last wave is not enough to win. The stage's goals must also be met.
				if (EctypeCondition.IsAllGoalReached())
				{					
					GoToMain(SituationType.Req_Win);
				}
				else
				{
					GoToMain(SituationType.Req_Failure);
				}
				
				// Clearing isStartBetter stops further checks and PVP auto-casts.
				isStartBetter = false;
                SetPlayerListSpecialIdle();
			}
			else
            {
                // isOverOnec stops the next-pass prompt from being shown more than once per wave.
                // FightON clears it.
                if (!isOverOnec && isCerBeAllIdle)
                { 
                    UIBattleMain.Instance().ShowNextPass();
                    isOverOnec = true;

                    if (m_SummonList != null)
                    {
                        // The summon list is emptied for the next wave.
                        m_SummonList.Clear();
                    }
                }
            }
        }
    }
    /// <summary>
    /// Sets the flag that Update checks after its steps, and stops the fight at once if the wave is
    /// already clear.
    /// </summary>
    public void setReady2NextWave()
    {
        m_bReady2NextWave = true;
        if (isEnenyAllClear())
        {
            m_Fighting = false;
        }
    }
    /// <summary>
    /// Starts the boss entrance for the current wave. It returns true only when a born effect, its
    /// camera config and the camera prefab all exist. The battle camera is switched off in favour
    /// of the prefab's camera, the scene background is hidden, and the boss model loads
    /// asynchronously into CreatModel.
    /// </summary>
    public bool BeginBossBorn()
    {
        float monsterScale = 1f;
        string mname;
        int bornid = getCurWaveBornEffID(curreWave, out monsterScale, out mname);
        if (bornid > 0)
        {
            m_MonsterBornScale = monsterScale;
            CData_BossBornCamera_Element bornele = CData_BossBornCamera.GetInstance().GetValue_ByBornCameraID(bornid);
            if (bornele.GetError())
            {
                return false;
            }
            // The entrance length is made available through BossBornTotalTime.
            BossBornTotalTime = bornele.m_BornCameraKeepTime;
            GameObject bobj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.BossBornCamera); //载入Boss出生特效
            if (bobj)
            {
                GetComponent<BetterCreaterBase>().monsterBorn3d = bobj;
                GetComponent<BetterCreaterBase>().monsterBorn3d.transform.parent = GetComponent<BetterCreaterBase>().gamerun.transform;
                
                GameObject camaera3d = bobj.transform.FindChild("CameraAni").transform.gameObject; //播放摄像机动画
                MonsterBornCameraAnim monsteranim = camaera3d.GetComponent<MonsterBornCameraAnim>();
                if (monsteranim != null)
                {
                    // Camera type 1 uses the configured x; other types get -1.
                    if (bornele.m_BornCameraType == 1)
                    {
                        monsteranim.m_fCameraPosx = bornele.m_BornCameraPosX;
                    }
                    else
                    {
                        monsteranim.m_fCameraPosx = -1;
                    }
                }
                if (camaera3d.animation[bornele.m_BornCameraAni])
                {
                    camaera3d.animation[bornele.m_BornCameraAni].wrapMode = WrapMode.Once;
                    camaera3d.animation.Play(bornele.m_BornCameraAni);
                }
                // The battle camera is switched off, but its background color can still be read
                // and is copied to the entrance camera.
                GetComponent<BetterCreaterBase>().cm3d.SetActive(false);
                GetComponent<BetterCreaterBase>().monsterBorn3d.transform.FindChild("3dcamera_BossBorn").camera.backgroundColor
                    = GetComponent<BetterCreaterBase>().cm3d.camera.backgroundColor;  //使boss出场是用的摄像机与战斗时用的摄像机保持一致
                GetComponent<BetterCreaterBase>().monsterBorn3d.SetActive(true);
                m_MosterBornPos = new Vector3(bornele.m_BossBornPosX, 0, bornele.m_BossBornPosZ);
                m_MonsterName = mname;
                m_MonsterBornEffect = bornele.m_BornEffect;
                m_MonsterRotateVal = bornele.m_BosssFacing;

                m_sceneBG = GameObject.FindGameObjectWithTag("SceneBG");
                // Black lines frame the entrance; EndBornBossBorn closes them.
                BossBornBlackLine.GetInstance().Create();
                if (m_sceneBG)
                {
                    m_sceneBG.SetActive(false);
                }
                // CreatModel receives the loaded asset.
                Game.ResourceManager.Instance.AddTaskLoad(m_MonsterName, CreatModel);
                m_Fighting = false;
                return true;
            }
            return false;
        }
        return false;
    }

    /// <summary>
    /// Ends the boss entrance. The entrance objects and preview model are removed, the background
    /// and black lines go back to normal, and the battle camera returns. The fight stays stopped.
    /// </summary>
    public void EndBornBossBorn()
    {
        BossBornTotalTime = 0f;
        if (GetComponent<BetterCreaterBase>().monsterBorn3d)
        {
            GetComponent<BetterCreaterBase>().monsterBorn3d.SetActive(false);
            Destroy(GetComponent<BetterCreaterBase>().monsterBorn3d);
            Destroy(GetComponent<BetterCreaterBase>().monsterBorn3d);
        }
        //移除预览模型
        if (m_HeroModel)
        {
            Destroy(m_HeroModel);
        }
        //黑幕消失
        if (m_sceneBG)
        {
            m_sceneBG.SetActive(true);
        }
        BossBornBlackLine.GetInstance().Close();
        GetComponent<BetterCreaterBase>().cm3d.SetActive(true);
        m_Fighting = false;
    }
    /// <summary>
    /// Restores AI and the battle camera after a story scene and removes the entrance camera.
    /// </summary>
    public void EndStoryLine()
    {
        turnAllPlayersAI(true);
        if (GetComponent<BetterCreaterBase>().monsterBorn3d)
        {
            GetComponent<BetterCreaterBase>().monsterBorn3d.SetActive(false);
            Destroy(GetComponent<BetterCreaterBase>().monsterBorn3d);
            Destroy(GetComponent<BetterCreaterBase>().monsterBorn3d);
        }
        GetComponent<BetterCreaterBase>().cm3d.SetActive(true);
    }
    #region 创建模型用于战前预览
    /// <summary>
    /// Callback for the asynchronous boss-model load. It creates the preview once, scales it by the
    /// born scale, places and turns it, moves it to the entrance camera layer, and plays born with
    /// born2 queued after it. A failed load is logged and skipped.
    /// </summary>
    void CreatModel(UnityEngine.Object obj)
    {
        if (m_HeroModel == null)
        {
            if (null == obj)
            {
                ILog.Debug("Load Model " + m_MonsterName + " failed!");
                return;
            }
            m_HeroModel = Instantiate(obj, m_MosterBornPos, Quaternion.identity) as GameObject;
            EmenyTeamAI emenroleAI = m_HeroModel.GetComponent<EmenyTeamAI>();
            if (emenroleAI != null)
            {
                emenroleAI.enabled = false;
            }
            // Example: a local scale of 1 with a born scale of 1.5 gives 1.5 on each axis.
            float wid = m_HeroModel.transform.localScale.x * m_MonsterBornScale;
            float hei = m_HeroModel.transform.localScale.y * m_MonsterBornScale;
            float dep = m_HeroModel.transform.localScale.z * m_MonsterBornScale;

            m_HeroModel.transform.localScale = new Vector3(wid, hei, dep);
            m_HeroModel.transform.localPosition = m_MosterBornPos;
            // The rotation set here is all zeros. The following eulerAngles line sets the facing
            // used.
            m_HeroModel.transform.localRotation = new Quaternion(0f, 0f, 0f, 0f);
            m_HeroModel.transform.eulerAngles = new Vector3(0f, m_MonsterRotateVal, 0f);
            Transform[] trans = m_HeroModel.GetComponentsInChildren<Transform>();
            foreach (Transform tran in trans)
            {
                // Every part of the preview goes to layer 23, so only cameras that render that
                // layer show it.
                tran.gameObject.layer = (int)GameLayer.BossBornCamera;
            }
            if (null != m_HeroModel.animation["born"])
            {
                m_HeroModel.animation["born"].wrapMode = WrapMode.Once;
                m_HeroModel.animation.Play("born");
                if (null != m_HeroModel.animation["born2"])
                {
                    m_HeroModel.animation["born2"].wrapMode = WrapMode.Once;
                    m_HeroModel.animation.CrossFadeQueued("born2");
                }
            }
            //创建吓人过场动画的特效
            if (m_MonsterBornEffect != "0")
            {
                // The born effect, if one is configured, loads the same way into CreateEffect.
                Game.ResourceManager.Instance.AddTaskLoad(m_MonsterBornEffect, CreateEffect);
            }
        }
    }

    /// <summary>
    /// Spawns the born effect at the preview model, on the environment layer.
    /// </summary>
    void CreateEffect(UnityEngine.Object obj)
    {
        GameObject effect = Instantiate(obj, m_HeroModel.transform.position, Quaternion.identity) as GameObject;
        if (!effect)
        {
            ILog.Debug("Load Model " + obj.name + " failed!");
            return;
        }
        effect.gameObject.layer = (int)GameLayer.environment;
    }
    #endregion
    /// <summary>
    /// Puts living players into their victory pose. Skills end, and specialidle plays once followed
    /// by a looping city_idle, if those clips exist. Summons skip the pose but still turn.
    /// </summary>
    public void SetPlayerListSpecialIdle()
    {
        foreach (BaseUnitAI playerPos in playerList)
        {
            BaseUnitAI playerPoss = playerPos;
            if (playerPoss.isDead())
                continue;
            playerPoss.isFightSt = false;
            playerPoss.EndSkill();
            Animation pAnim = playerPoss.getAnimation();
            if (pAnim && !playerPoss.IsSummon && pAnim["specialidle"])
            {
                pAnim.Stop();
                pAnim["specialidle"].wrapMode = WrapMode.Default;
                pAnim.Play("specialidle");
                if (pAnim["city_idle"] != null)
                {
                    pAnim["city_idle"].wrapMode = WrapMode.Loop;
                    pAnim.CrossFadeQueued("city_idle");
                }
            }
            //对待我方，朝向要与战斗时 相反
            playerPoss.faceTarget(new Vector3(playerPoss.transform.position.x,
                playerPoss.transform.position.y, playerPoss.transform.position.z - 2f), false);
        }
    }
    /// <summary>
    /// Enemies queue specialidle as a loop after their current clip.
    /// </summary>
    public void SetEnemyListSpecialIdle()
    {
        foreach (BaseUnitAI emenyPos in emenyAllList[curreWave - 1].emenyList)
        {
            BaseUnitAI emenyPoss = emenyPos;
            if (emenyPoss.isDead())
                continue;
            emenyPoss.isFightSt = false;
            emenyPoss.EndSkill();
            Animation pAnim = emenyPoss.getAnimation();
            if (null != pAnim && !emenyPoss.IsSummon && pAnim["specialidle"])
            {
                pAnim["specialidle"].wrapMode = WrapMode.Loop;
                pAnim.PlayQueued("specialidle");
            }
        }
    }
    public void AllSpecIdle()
    {
        SetPlayerListSpecialIdle();
        SetEnemyListSpecialIdle();
    }
    /// <summary>
    /// Surviving current-wave enemies turn toward +x and walk 10 units that way.
    /// </summary>
    public void EnmeyRunOutofScreen()
    {
        foreach (BaseUnitAI emenyPos in emenyAllList[curreWave - 1].emenyList)
        {
            if (emenyPos != null && emenyPos.GetComponent<HeroProperty>().curHP > 0)
            {
                emenyPos.EndSkill();
                emenyPos.transform.LookAt(new Vector3(emenyPos.transform.position.x + 1,//反方向
                    emenyPos.transform.position.y, emenyPos.transform.position.z));
                Vector3 v3Dst = emenyPos.transform.position;
                v3Dst.x += 10;
                emenyPos.setMoveDst(v3Dst);
            }
        }
    }
    /// <summary>
    /// Starts the next wave, or waits for loot first. If loot is on the ground, it collects it and
    /// comes back through updatePickTm after 1.2 s. Otherwise dead heroes are revived where
    /// allowed, every hero is sent to its slot with its AI restarted, and the wave index, scroll
    /// target and bounds move forward.
    /// </summary>
    public void TheNextWave()
    {
        if (m_cmLockTarget != null)
        {
            m_cmLockTarget.cancelMotion();
        }
        // The fight camera jumps straight to its destination before the walk begins.
        m_FightCamera.SetDirectDestination();
        SetTeamPos();
        // Loot still on the ground is collected first. The wave change then waits 1.2 s and comes
        // back through updatePickTm.
        if (autoPickAll())
        {
            m_fAutopickTmr = 1.2f;
        }
        else
        {
            isClear = false;
            // Example: a hero 3 units from its slot gets speed 3 / 0.2 * 0.04 = 0.6.
            float pos_speed_scale = 0.2f;
            int iNewPosIdx = 0;
            GameRunOption gro = GetComponent<GameRunOption>();
            foreach (BaseUnitAI playerPos in playerList)
            {
                if (playerPos == null)
                    continue;
                BaseUnitAI playerPoss = playerPos;
                if (playerPoss.isDead())
                {
                    HeroProperty hp = playerPos.GetComponent<HeroProperty>();
                    // Only hero 1 is revived between waves, and only in PVE. Other dead heroes
                    // stay out.
                    if (hp.heroID == 1 &&
                        SystemGlobal.s_BattleType == BattleType.BaType_PVE)
                    {
                        PlayerTeamAI pk = playerPos.GetComponent<PlayerTeamAI>();
                        pk.Revive();
                    }
                    else
                        continue;
                }
                // Each returning hero's attack cooldowns and behaviour are reset.
                playerPos.GetComponent<BaseAttack>().AllInitAttCd();
                playerPoss.isFightSt = true;
                playerPos.GetComponent<BaseAttack>().currentBeha = 0;
                if (playerPoss.posNum == 1)
                {
                    playerPoss.setMoveDst(gro.pos1.transform.position);
                    float len1 = Vector3.Distance(playerPos.transform.position, gro.pos1.transform.position);
                    // Move speed is proportional to distance, so every hero reaches its slot at
                    // the same moment.
                    playerPos.GetComponent<BaseRole>().speedcan = (len1 / pos_speed_scale) * 0.04f;
                }
                else if (playerPoss.posNum == 2)
                {
                    playerPoss.setMoveDst(gro.pos2.transform.position);
                    playerPos.GetComponent<BaseRole>().speedcan = Vector3.Distance(playerPos.transform.position, gro.pos2.transform.position) / pos_speed_scale * 0.04f;
                }
                else if (playerPoss.posNum == 3)
                {
                    playerPoss.setMoveDst(gro.pos3.transform.position);
                    playerPos.GetComponent<BaseRole>().speedcan = Vector3.Distance(playerPos.transform.position, gro.pos3.transform.position) / pos_speed_scale * 0.04f;
                }
                else if (playerPoss.posNum == 4)
                {
                    playerPoss.setMoveDst(gro.pos4.transform.position);
                    playerPos.GetComponent<BaseRole>().speedcan = Vector3.Distance(playerPos.transform.position, gro.pos4.transform.position) / pos_speed_scale * 0.04f;
                }
                else if (playerPoss.posNum == 5)
                {
                    playerPoss.setMoveDst(gro.pos5.transform.position);
                    playerPos.GetComponent<BaseRole>().speedcan = Vector3.Distance(playerPos.transform.position, gro.pos5.transform.position) / pos_speed_scale * 0.04f;
                }
                playerPos.GetComponent<BaseRole>().isPaiLei = true;
                // The AI restart is staggered by slot order, so the heroes do not all act on the
                // same step.
                playerPoss.resetAI(BaseUnitAI.s_fAIDelayCell * iNewPosIdx, false);
                playerPoss.enableRunEff(true);
                // Each hero faces +x, yaw 90, for the walk.
                playerPoss.RotTform.rotation = Quaternion.Euler(new Vector3(0f, 90f, 0f));
                iNewPosIdx++;
            }
            // From here on curreWave is the new wave. The scene target moves one office_sce
            // forward, and the bounds are rescanned on arrival.
            curreWave++;
            // Enemies of the new wave become boss-fight targets unless beatingMode is on.
            foreach (BaseUnitAI emeny in emenyAllList[curreWave - 1].emenyList)
            {
                if (!beatingMode && emeny.myTeam == BaseUnitAIBase.TeamType.EmenyTeam)
                {
                    bossFight.SetTargetInfo(emeny.gameObject);
                }
            }
            if (ScIsBoss(curreWave) != 0)
            {
                // The boss warning appears after Warning_bossfab_endtime seconds, called by method
                // name.
                Invoke("StActiveBoss", Warning_bossfab_endtime);
            }
            m_vDestPos.x += office_sce;
            m_finalDestX = m_vDestPos.x;

            m_bSwitchScene = true;
            unvalueGridBound();
            // checkBornCamEffect and checkStoryLine run for the new wave.
            checkBornCamEffect();
            checkStoryLine(false);
        }
    }
    /// <summary>
    /// Called by name through Invoke. It shows the boss warning under the UI root and destroys it
    /// after Warning_bossfab_time.
    /// </summary>
    private void StActiveBoss()
    {
        Warning_bossfab = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_BossWarning, Mgr.UI.Root.gameObject);
        Warning_bossfab.SetActive(true);
        Destroy(Warning_bossfab, Warning_bossfab_time);
    }

    /// <summary>
    /// Ends the fight and reports the result. Tutorials finish locally. Other battles run battle
    /// verification if it is enabled, work out stars and an HP percent for the stage type, then
    /// send the result and wait for OnBattleOverAck or a timeout.
    /// </summary>
    public void GoToMain(SituationType type)
    {
        m_Fighting = false;
        // Normal speed is restored before the result is sent, so the result screen is not slowed.
        RestoreTimeScale();
        allQuitAI();

        if (SystemGlobal.s_BattleType == BattleType.BaType_TUTORIAL)
        {
            OnBattleOver(0);
        }
        else
        {
            if (GameAllEx.Instance.VerifyBattle)
            {
                BattleVerify.verfiy(this);
            }

            byte percent = 0;
            int startCount = calBattleStarCount();
            switch (Mgr.Prop.WorldMap.Difficulty)
            {
                case EctypeType.Boss:
                // Boss and Flag stages send the share of enemy HP removed.
                case EctypeType.Flag: percent = GetAllEnemyHpHurtPercent(); break;
                case EctypeType.BossTower:
                case EctypeType.Activity18: sendBossTowerHP2Server(type); break;
                case EctypeType.Vortex: startCount = GetVortexStarNumByPassId(Mgr.Prop.WorldMap.PassID); break;          
                default:break;
            }
            // Inverts the star count before sending it to the server. Example: 3 stars becomes 1,
            // 1 star becomes 3. A zero count is sent unchanged.
            if (startCount > 0)
                startCount = 4 - startCount;
			// Marks the battle-over reply as awaited. Update then polls for its timeout.
			m_bWaitAckBattleOver = true;
            // m_bWaitAckBattleOver is set just before this, so the timeout polling covers the
            // request.
            Mgr.RPC.Remote.battleOver(Mgr.Prop.WorldMap.PassID, (byte)type, (byte)startCount, percent, this);
            BattleVerify.CloseLog();
        }
    }

    /// <summary>
    /// Stars for a Vortex stage. Example: two unmet star conditions give 1 star; a config error
    /// keeps 3.
    /// </summary>
    int GetVortexStarNumByPassId(int passId)
    {
        int starNum = 3;
        CData_EctypeCfg_Element element = 
            CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(passId);

        if (!element.GetError())
        {
            // Starts from 3 stars and loses one for each star condition the stage did not reach.
            for (EctypeConditionType type = EctypeConditionType.StarConditionBegin;
                type != EctypeConditionType.StarConditionEnd;
                type = type + 1)
            {
                if (!EctypeCondition.isStarCondReached(element.m_Condition, type))
                {
                    starNum--;
                }
            }
        }
        return starNum;
    }

    /// <summary>
    /// Sums max HP and HP lost over every enemy of both lists and all waves, and returns [lost,
    /// total]. As a side effect, units at or below 0 HP are set to 0.
    /// </summary>
    public List<float> GetAllEnemyHpStatus()
    {
        List<float> list = new List<float>();

        float sumHp = 0;
        float hurtHp = 0;

        // The second enemy list is summed first, then the main one.
        for (int i = 0; i < emenyAllList2.Count; i++)
        {
            for (int j = 0; j < emenyAllList2[i].emenyList.Count; j++)
            {
                BaseUnitAI enemyPos = emenyAllList2[i].emenyList[j];
                if (enemyPos == null)
                    continue;

                HeroProperty heroPro = enemyPos.GetComponent<HeroProperty>();

                // Overkill HP is clamped to 0 on the unit itself, so damage dealt never exceeds
                // max HP.
                if (0 >= heroPro.curHP)
                {
                    heroPro.curHP = 0;
                }
                // Example: maxHp 1000 with curHP 400 adds 600 lost.
                hurtHp += heroPro.maxHp - heroPro.curHP;
                sumHp += heroPro.maxHp;
            }
        }
        for (int i = 0; i < emenyAllList.Count; i++)
        {
            for (int j = 0; j < emenyAllList[i].emenyList.Count; j++)
            {
                BaseUnitAI enemyPos = emenyAllList[i].emenyList[j];
                if (enemyPos == null)
                    continue;

                HeroProperty heroPro = enemyPos.GetComponent<HeroProperty>();

                if (0 >= heroPro.curHP)
                {
                    heroPro.curHP = 0;
                }
                hurtHp += heroPro.maxHp - heroPro.curHP;
                sumHp += heroPro.maxHp;
            }
        }
        list.Add(hurtHp);
        list.Add(sumHp);

        return list;
    }

    public byte GetAllEnemyHpHurtPercent()
    {
        float sumHp = 1;
        float hurtHp = 0;

        List<float> list = GetAllEnemyHpStatus();
        if (list.Count >= 2)
        {
            hurtHp = list[0];
            sumHp = list[1];
        }
        // The ratio is rounded to two decimals before scaling, so the percent moves in whole
        // steps. Example: 0.876 rounds to 0.88 and gives 88. sumHp starts at 1 so that an empty
        // status list gives 0 rather than a division by zero. If the enemies' max HP sums to zero,
        // the division is still unguarded.
        byte ucPercent = (byte)(GameUtility.GetInstance().Round(hurtHp / sumHp, 2) * 100);

        return ucPercent;
    }

    /// <summary>
    /// Closes the login server panel and opens character creation.
    /// </summary>
    void OnSwitchComplete(SceneType type)
    {
        Mgr.UI.GetPanel<LoginServer>(FrameID.FRAME_LOGINSERVER).Close();
        Mgr.UI.Active(FrameID.FRAME_CREATEPLAYER, null);
    }

    /// <summary>
    /// Picks the ready unit with the highest MpFullSum, players first and then enemies, and casts
    /// its skill. If nothing is cast, it tries the player's gun skill and then the enemy's on full
    /// rage. A ready unit must be alive, switched on, not a summon, and hold at least m_Mp MP.
    /// </summary>
    void pvpCheckAutoSkill()
    {
        if (SystemGlobal.s_BattleType != BattleType.BaType_PVP)
            return;
        // Auto-casts are at least 0.7 s apart, counted by AutoFtAckSklTm. They never happen during
        // a screen lock.
        if (isLockScr() || AutoFtAckSklTm < 0.7f)
            return;
        if (!m_Fighting)
            return;
        BaseUnitAI choosed = null;
        HeroProperty heropro = null;
        foreach (BaseUnitAI bu in playerList)
        {
            if (bu.isDead() || !bu.canUseActiveSkill() || !bu.isON)
                continue;
            if (bu.IsSummon)
                continue;
            HeroProperty pro = bu.m_Pro;
            if (null == pro || pro.curMP < pro.m_Mp)
                continue;
            // On a tie, the player found first keeps the turn.
            if (null == heropro || pro.MpFullSum > heropro.MpFullSum)
            {
                choosed = bu; heropro = pro;
            }
        }
        // Notes whether any player was ready before the enemies are scanned.
        bool playerChoosed = heropro != null;
        foreach (BaseUnitAI bu in emenyAllList[curreWave - 1].emenyList)
        {
            if (bu.isDead() || !bu.canUseActiveSkill() || !bu.isON)
                continue;
            if (bu.IsSummon)
                continue;
            HeroProperty pro = bu.m_Pro;
            if (null == pro || pro.curMP < pro.m_Mp)
                continue;
            // On the first PVP skill, an enemy with exactly the same fill time takes the turn with
            // a random 4-in-9 chance, and the search stops.
            if (m_bPvpFirstActSkl && playerChoosed && Mathf.Abs(pro.MpFullSum - heropro.MpFullSum) < 0.0001f)
            {
                if (GameRandom.Random(1, 10) < 5)
                {
                    choosed = bu; heropro = pro;
                }
                break;
            }
            if (null == heropro || pro.MpFullSum > heropro.MpFullSum)
            {
                choosed = bu; heropro = pro;
            }
        }
        if (null != choosed)
        {
            // Player casts go through the UI skill button; enemy casts start directly.
            if (choosed.myTeam == BaseUnitAIBase.TeamType.PlayerTeam)
            {
                RoleStates rs = choosed.gameObject.GetComponent<RoleStates>();
                if (!UIBattleMain.Instance().Skill(rs.m_UIButton))
                {
                    // A failed cast lowers its fill sum by 0.5, so another unit can win the next
                    // check.
                    heropro.MpFullSum -= 0.5f;
                }
                else
                {
                    m_bPvpFirstActSkl = false;
                    return;
                }
            }
            else
            {
                choosed.isGunSkill = false;
                if (!choosed.SkillStart(null, null, -1))
                {
                    heropro.MpFullSum -= 0.5f;
                }
                else
                {
                    m_bPvpFirstActSkl = false;
                    return;
                }
            }
        }
        // The player's gun cast needs full rage, a gun hero, a gun skill and a gun hero that can
        // cast.
        if (StateController.Instance.isRageFull() && null != gunHero && m_bSelfHaveGun)
        {
            BaseUnitAI gunai = gunHero.GetComponent<BaseUnitAI>();
            if (gunai.canUseActiveSkill())
            {
                BaseAttack battack = gunHero.GetComponent<BaseAttack>();
                UIBattleMain.Instance().gunSkill(battack.m_byPvpGunIndx);
                return;
            }
        }
        if (StateController.Instance.isRageFullEnemy() && null != gunHeroEnemy)
        {
            BaseUnitAI gunai = gunHeroEnemy.GetComponent<BaseUnitAI>();
            gunai.isGunSkill = true;
            BaseAttack battack = gunHeroEnemy.GetComponent<BaseAttack>();
            if (battack.m_byPvpGunIndx < battack.m_GunActionsList.Count && gunai.canUseActiveSkill() &&
                gunai.SkillStart(null, null, battack.m_byPvpGunIndx))
            {
                // A successful enemy gun cast empties the enemy's rage.
                StateController.Instance.enemyRage = 0;
                return;
            }
        }
    }

    /// <summary>
    /// Landing callback for a dropped box; it plays land if that clip exists.
    /// </summary>
    void dropItemHitFloor(GameObject obj)
    {
        if (obj == null)
            return;
        Animation anim = obj.GetComponentInChildren<Animation>();
        if (null != anim && anim["land"] != null)
            anim.Play("land");
    }

    /// <summary>
    /// Throws count boxes from dropfrom in arcs, and box i carries pack startidx + i. Example:
    /// count 4 gives a scatter of 1.5 (2 capped) and delays of 0, 0.01, 0.02 and 0.03 s.
    /// </summary>
    public void perDropitem(GameObject dropfrom, byte count, int startidx)
    {
        GameObject box = Game.ResourceManager.Instance.TryGetResObj("BattleDrop_baoxiang", null, null,
            true, true, ResMgr.Resource.UFResUseType.Prefab_GeneralArt) as GameObject;
        // Nothing drops if the box prefab fails to load.
        if (box == null)
            return;
        Vector3 srcPos = dropfrom.transform.position;
        BaseUnitAI bu = dropfrom.GetComponent<BaseUnitAI>();
        if (bu != null)
            srcPos = bu.PosDef2Transform(PosEff.BODY).position;
        // Drops are staggered 0.01 s apart. Their scatter grows by 0.5 per drop up to 1.5, and
        // they are kept inside the right bound.
        float totalDelay = count * 0.01f;
        float range = count * 0.5f;
        if (range > 1.5f)
            range = 1.5f;
        float delay = 0f;
        float rightBound = s_vGridBound.y * c_fCoverFadeOutTm;
        for (int i = 0; i < count; i++)
        {
            // z scatters by up to 1 either way, and boxes land at y 0.
            Vector3 dst = srcPos + new Vector3(UnityEngine.Random.Range(-range, range), 0f, UnityEngine.Random.Range(-1f, 1f));
            dst.y = 0f;
            if (dst.x > rightBound)
                dst.x = rightBound;
            GameObject item = Instantiate(box) as GameObject;
            item.transform.position = srcPos;
            // Each box flies to dst with its own delay, and dropItemHitFloor runs when it lands.
            CParabolaMove.createAction(item, dst, 1f, 0.7f, false, delay, dropItemHitFloor);
            CParabolaMove move = item.GetComponent<CParabolaMove>();
            if (move != null)
            {
                // Each box carries its pack size. Boxes without a pack entry count as 1.
                if (startidx + i < m_aryDropPacks.Length)
                    move.m_nData = m_aryDropPacks[startidx + i];
                else
                    move.m_nData = 1;
            }
            Animation anim = item.GetComponentInChildren<Animation>();
            if (null != anim && anim["rotate"] != null)
            {
                anim["rotate"].wrapMode = WrapMode.Loop;
                anim.Play("rotate");
            }
            delay += totalDelay / count;
            if (m_aryItemDroped == null)
                m_aryItemDroped = new List<GameObject>();
            m_aryItemDroped.Add(item);
        }
    }

    /// <summary>
    /// Collects every box on the ground at once and returns whether there were any.
    /// </summary>
    bool autoPickAll()
    {
        if (m_aryItemDroped == null || m_aryItemDroped.Count < 1)
            return false;
        for (int i = 0; i < m_aryItemDroped.Count; i++)
        {
            pickedItem(m_aryItemDroped[i]);
        }
        m_aryItemDroped.Clear();
        return true;
    }

    /// <summary>
    /// Splits the battle's reward items into drop packs, then gives enemies ranges of pack indices:
    /// a boss first, then elites, then common enemies, each taking from the highest index downward.
    /// Whichever dropper is left last gets every remaining index from 0.
    /// </summary>
    public void distrDropitems()
    {
        if (SystemGlobal.m_battleAtt == null || SystemGlobal.m_battleAtt.m_BattleBeginWrap == null ||
            SystemGlobal.m_battleAtt.m_BattleBeginWrap.m_itemInfo == null)
            return;
        AwardItemInfoWrap[] items = SystemGlobal.m_battleAtt.m_BattleBeginWrap.m_itemInfo;
        int packCount = items.Length;
        // With no items there are no packs.
        if (packCount < 1)
            return;
        // The array is sized for every item and then filled with one pack of 1 per counted item.
        m_aryDropPacks = new byte[packCount];
        packCount = 0;
        for (int i = 0; i < items.Length; i++)
        {
            // Items with ID 51 get no drop pack.
            if (items[i].m_uiItemID == 51u)
                continue;
            m_aryDropPacks[packCount++] = 1;
        }
        // Up to 22 packs keep one item each. The surplus is grouped into packs of 10, and the
        // remainder goes into one last pack. Example: 45 counted items give 22 single packs, two
        // packs of 10 and one pack of 3, so 25 packs in all. The array was sized for all items, so
        // these writes stay within its bounds.
        if (packCount > 22)
        {
            int rest = packCount - 22;
            packCount = 22;
            for (; rest > 10; rest -= 10)
            {
                m_aryDropPacks[packCount++] = 10;
            }
            if (rest > 0)
            {
                m_aryDropPacks[packCount++] = (byte)rest;
            }
        }
        m_usDropPackCount = (ushort)packCount;
        if (m_usDropPackCount < 1)
            return;
        List<GameObject> dropers = new List<GameObject>();
        // Packs are handed out from this index downward.
        int lastIdx = m_usDropPackCount - 1;
        // Droppers are collected from the last wave backward, so the last-wave enemies come first
        // in each pass.
        for (int wave = totleWave - 1; wave >= 0; wave--)
        {
            // Uses totleWave, so the enemies of every wave are droppers.
            int cnt = emenyAllList[wave].emenyList.Count;
            for (int j = cnt - 1; j >= 0; j--)
            {
                dropers.Add(emenyAllList[wave].emenyList[j].gameObject);
            }
        }
        // A single enemy in the whole battle gets every pack.
        if (dropers.Count == 1)
        {
            BaseUnitAI single = dropers[0].GetComponent<BaseUnitAI>();
            if (single == null)
                return;
            single.setDropitemIdx(0, (byte)lastIdx);
            return;
        }
        // boss
        int idx = 0;
        while (idx < dropers.Count)
        {
            // Once only one dropper remains, it takes every remaining index from 0 to lastIdx.
            // This way no pack goes unassigned.
            if (dropers.Count == 1)
            {
                BaseUnitAI single = dropers[0].GetComponent<BaseUnitAI>();
                if (single == null)
                    return;
                single.setDropitemIdx(0, (byte)lastIdx);
                return;
            }
            GameObject obj = dropers[idx];
            BaseUnitAI bu = obj.GetComponent<BaseUnitAI>();
            if (bu != null)
            {
                HeroProperty hp = obj.GetComponent<HeroProperty>();
                if (hp.monsterType == 3)
                {
                    // A boss takes 60 to 80 percent of all packs, rounded to the nearest whole
                    // pack. Example: with 25 packs and a rate of 0.7, fnum is 17.5. The fraction
                    // is not above 0.5, so num is 17, and the boss gets indices 7..24 when lastIdx
                    // is 24.
                    float rate = 0.6f + UnityEngine.Random.Range(0f, 0.2f);
                    float fnum = rate * m_usDropPackCount;
                    int num = (int)fnum;
                    if (fnum - num > 0.5f)
                        num++;
                    if (num > 0)
                    {
                        // Packs are handed out from the top index downward. Each dropper owns a
                        // contiguous index range ending at lastIdx.
                        bu.setDropitemIdx((byte)(lastIdx - num + 1), (byte)lastIdx);
                        lastIdx -= num;
                        if (lastIdx < 0)
                            return;
                    }
                    // A boss leaves the list whether or not it got packs. idx stays the same,
                    // because the removal shifts the next dropper into its place.
                    dropers.Remove(obj);
                    continue;
                }
            }
            idx++;
        }
        if (lastIdx < 0)
            return;
        // elite
        idx = 0;
        // Second pass: elites, using the same rounding as the boss pass.
        while (idx < dropers.Count)
        {
            if (dropers.Count == 1)
            {
                BaseUnitAI single = dropers[0].GetComponent<BaseUnitAI>();
                if (single == null)
                    return;
                single.setDropitemIdx(0, (byte)lastIdx);
                return;
            }
            GameObject obj = dropers[idx];
            BaseUnitAI bu = obj.GetComponent<BaseUnitAI>();
            if (bu != null)
            {
                HeroProperty hp = obj.GetComponent<HeroProperty>();
                if (hp.monsterType == 4)
                {
                    // An elite takes 40 to 60 percent of the total pack count, counted against the
                    // full count rather than the packs still left.
                    float rate = 0.4f + UnityEngine.Random.Range(0f, 0.2f);
                    float fnum = rate * m_usDropPackCount;
                    int num = (int)fnum;
                    if (fnum - num > 0.5f)
                        num++;
                    if (num > lastIdx + 1)
                        num = lastIdx + 1;
                    if (num > 0)
                    {
                        bu.setDropitemIdx((byte)(lastIdx - num + 1), (byte)lastIdx);
                        lastIdx -= num;
                        if (lastIdx < 0)
                            return;
                    }
                    dropers.Remove(obj);
                    continue;
                }
            }
            idx++;
        }
        if (lastIdx < 0)
            return;
        // common
        idx = 0;
        // Last pass: common enemies. Each one is removed after its turn, so the list shrinks until
        // one dropper is left.
        while (idx < dropers.Count)
        {
            if (dropers.Count == 1)
            {
                BaseUnitAI single = dropers[0].GetComponent<BaseUnitAI>();
                if (single == null)
                    return;
                single.setDropitemIdx(0, (byte)lastIdx);
                return;
            }
            GameObject obj = dropers[idx];
            BaseUnitAI bu = obj.GetComponent<BaseUnitAI>();
            if (bu != null)
            {
                // A common enemy takes 0 to 20 percent of the packs, truncated, so it may get
                // none. It is removed from the list either way, so the loop always shrinks to the
                // single-dropper case.
                float rate = UnityEngine.Random.Range(0f, 0.2f);
                int num = (int)(rate * m_usDropPackCount);
                if (num > lastIdx + 1)
                    num = lastIdx + 1;
                if (num > 0)
                {
                    bu.setDropitemIdx((byte)(lastIdx - num + 1), (byte)lastIdx);
                    lastIdx -= num;
                    if (lastIdx < 0)
                        return;
                }
                dropers.Remove(obj);
            }
            else
            {
                idx++;
            }
        }
    }

    /// <summary>
    /// Players are searched in playerList, enemies in every wave from the first to the current one.
    /// </summary>
    public bool isHeroInBattle(int heroid, BaseUnitAIBase.TeamType team)
    {
        if (team == BaseUnitAIBase.TeamType.PlayerTeam)
        {
            for (int i = 0; i < playerList.Count; i++)
            {
                if (playerList[i] == null)
                    continue;
                HeroProperty hp = playerList[i].GetComponent<HeroProperty>();
                if (hp == null)
                    continue;
                if (hp.heroID == heroid)
                    return true;
            }
        }
        else
        {
            for (int wave = 0; wave < curreWave; wave++)
            {
                foreach (BaseUnitAI bu in emenyAllList[wave].emenyList)
                {
                    if (null == bu)
                        continue;
                    HeroProperty hp = bu.GetComponent<HeroProperty>();
                    if (hp == null)
                        continue;
                    if (hp.heroID == heroid)
                        return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Brings a reserve hero into battle for team at bornpos, either heroid or, when it is -1, the
    /// next eligible reserve from getNextBenchHero. The unit is built as a monster in PVE or as a
    /// hero in PVP, inserted by sort order and registered with StateController, and its entry
    /// effect, UI and sound play. Returns false when no reserve can join.
    /// </summary>
    public bool sendBenchInBattle(BaseUnitAIBase.TeamType team, Vector3 bornpos, int heroid = -1)
    {
        int inBattleNum = calInBattleNum(team);
        // At most 5 living non-summon units per side may be in battle.
        if (inBattleNum >= 5)
            return false;
        if (team == BaseUnitAIBase.TeamType.EmenyTeam)
        {
            // Enemy reserves come from the opponent's second team list.
            List<int> benchList = CPVPEnter.Instance().m_listMoreHeroSecondTeam_Enemy;
            if (benchList.Count < 1)
                return false;
            if (heroid == -1)
                heroid = getNextBenchHero(team);
            if (heroid < 0)
                return false;
            if (!isHeroInBattle(heroid, team))
            {
                float bodyScale = 1f;
                int monsterType = 1;
                int level = 1;
                string unitName = StaticMethod.getEnemyTeamCfgUnitName(heroid, out bodyScale, out monsterType, out level);
                if (string.IsNullOrEmpty(unitName))
                    return false;
                BetterCreater creater = gameObject.GetComponent<BetterCreater>();
                GameObject obj = creater.SetMonsterSt(unitName, bornpos, 0, 0, 0f, level);
                if (obj == null)
                    return false;
                obj.SetActive(true);
                BaseUnitAI bu = null;
                HeroProperty hp = null;
                if (SystemGlobal.isPVE())
                {
                    // In PVE the reserve is set up as a monster, with body scale, type and level
                    // from the enemy team config.
                    creater.SetMonster(heroid, obj, 1);
                    bu = obj.GetComponent<BaseUnitAI>();
                    hp = bu.GetComponent<HeroProperty>();
                    bu.BodyScale = bodyScale;
                    bu.monstertype = monsterType;
                }
                else
                {
                    // In PVP the reserve is set up as a hero from the opponent's data.
                    CData_Hero_Element heroCfg = CData_Hero.GetInstance().GetValue_ByID(heroid);
                    if (heroCfg.GetError())
                        return false;
                    int mainHeroId = 1;
                    PoolHeroDataDB pvpData = creater.getPvpHeroDataDB();
                    if (pvpData == null)
                        return false;
                    if (!pvpData.m_heroInfos.ContainsKey(mainHeroId))
                        mainHeroId = 2;
                    creater.SetPlayer(heroid, obj, creater.getPvpHeroInfo(heroid), mainHeroId, false, pvpData.m_ucPetID, pvpData.m_ucPetLv, null);
                    bu = obj.GetComponent<BaseUnitAI>();
                    bu.player_sort = heroCfg.m_Sort;
                    hp = bu.GetComponent<HeroProperty>();
                    if (null != hp)
                        hp.curMP = heroCfg.m_HelperBaseMp;
                }
                int insertIdx = getPlayerInsertIdx(obj, team);
                // The index is compared with playerList.Count even on the enemy branch, so an
                // insert index equal to the player count appends.
                if (insertIdx == playerList.Count)
                    emenyAllList[curreWave - 1].emenyList.Add(bu);
                else
                    emenyAllList[curreWave - 1].emenyList.Insert(insertIdx, bu);
                StateController sc = gameObject.GetComponent<StateController>();
                RoleStates rs = obj.GetComponent<RoleStates>();
                sc.m_RoleStates.Add(rs);
                bu.setTeamType(BaseUnitAIBase.TeamType.EmenyTeam);
                sc.m_EnemyCamp.Add(obj);
                creater.SetHeroHalo(rs);
                // The reserve's AI restarts after 0.6 s.
                bu.resetAI(0.6f, true);
                bu.IsBench = true;
                bu.SetFightStart();
                if (m_lstPvpPlayerQueue != null && SystemGlobal.s_BattleType == BattleType.BaType_PVP)
                    m_lstPvpPlayerQueue.Add(bu);
                GameObject eff = Game.ResourceManager.Instance.TryGetResObj("Battle_TiBuChuChang", null, null,
                    true, true, ResMgr.Resource.UFResUseType.Prefab_GeneralArt) as GameObject;
                if (null != eff)
                    Instantiate(eff, bornpos, Quaternion.identity);
                UIBattleMain.Instance().CreateMorePvpHeadEnemy(heroid, hp.name);
                UIBattleMain.Instance().ShowMoreHeroNewHeroIn(obj, false);
                UIBattleMain.Instance().RemoveMovePvpHeadUIEnemy(heroid);
                StaticMethod.PlayHeroSound(heroid);
                UIBattleMain.Instance().OnOneBench2Battle(team);
                loadBenchRes(heroid, team, SystemGlobal.isPVE(), (int)hp.heroLevel);
                return true;
            }
        }
        else
        {
            // Player reserves come from s_PvpBenchHeros.
            if (SystemGlobal.s_PvpBenchHeros.Count < 1)
                return false;
            if (heroid == -1)
                heroid = getNextBenchHero(team);
            if (heroid < 0)
                return false;
            if (!isHeroInBattle(heroid, BaseUnitAIBase.TeamType.PlayerTeam))
            {
                CData_Hero_Element heroCfg = CData_Hero.GetInstance().GetValue_ByID(heroid);
                if (heroCfg.GetError())
                    return false;
                BetterCreater creater = gameObject.GetComponent<BetterCreater>();
                GameObject obj = creater.SetPlayerSt(heroCfg.m_UnitName, bornpos, heroCfg.m_HeroSound, 0, 0, heroCfg.m_Pose, heroCfg.m_MingqiangSound);
                if (obj == null)
                    return false;
                obj.SetActive(true);
                int petId = StaticMethod.GetCurPetID();
                int petLv = LeadSummon.Instance().GetSummonLv(petId);
                // Player reserves use the player's own hero data and current pet.
                creater.SetPlayer(heroid, obj, SystemData.m_heroInfos[heroid], Data_HeroProperty.MainHeroID, true, petId, petLv, null);
                BaseUnitAI bu = obj.GetComponent<BaseUnitAI>();
                bu.player_sort = heroCfg.m_Sort;
                HeroProperty hp = bu.GetComponent<HeroProperty>();
                if (null != hp)
                    hp.curMP = heroCfg.m_HelperBaseMp;
                int insertIdx = getPlayerInsertIdx(obj, team);
                if (insertIdx == playerList.Count)
                    playerList.Add(bu);
                else
                    playerList.Insert(insertIdx, bu);
                StateController sc = gameObject.GetComponent<StateController>();
                RoleStates rs = obj.GetComponent<RoleStates>();
                sc.m_RoleStates.Add(rs);
                creater.SetHeroHalo(rs);
                bu.resetAI(0.6f, true);
                bu.IsBench = true;
                if (m_lstPvpPlayerQueue != null && SystemGlobal.s_BattleType == BattleType.BaType_PVP)
                    m_lstPvpPlayerQueue.Add(bu);
                GameObject eff = Game.ResourceManager.Instance.TryGetResObj("Battle_TiBuChuChang", null, null,
                    true, true, ResMgr.Resource.UFResUseType.Prefab_GeneralArt) as GameObject;
                if (null != eff)
                    Instantiate(eff, bornpos, Quaternion.identity);
                UIBattleMain.Instance().CreateMorePvpHead(heroid, hp.name);
                UIBattleMain.Instance().ShowMoreHeroNewHeroIn(obj, true);
                UIBattleMain.Instance().RemoveMovePvpHeadUIMy(heroid);
                StaticMethod.PlayHeroSound(heroid);
                UIBattleMain.Instance().OnOneBench2Battle(team);
                loadBenchRes(heroid, team, false, 1);
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Preloads the born-skill resources of a reserve: at the given monster level for a PVE
    /// monster, otherwise at the hero's skill level on its side.
    /// </summary>
    void loadBenchRes(int heroid, BaseUnitAIBase.TeamType team, bool isPveMonster = false, int monsterlv = 1)
    {
        if (isPveMonster)
        {
            CData_Monster_Element monsterCfg = CData_Monster.GetInstance().GetValue_ByID(heroid);
            if (monsterCfg.GetError())
                return;
            int cnt = monsterCfg.m_BornSkill.Length;
            for (int i = 0; i < cnt; i++)
            {
                Game.ResourceManager.Instance.DirectLoadSkillResByID(monsterCfg.m_BornSkill[i], monsterlv, false, -1,
                    ResMgr.Resource.UFResUseType.Prefab_GeneralArt);
            }
        }
        else
        {
            CData_Hero_Element heroCfg = CData_Hero.GetInstance().GetValue_ByID(heroid);
            if (!heroCfg.GetError())
            {
                int cnt = heroCfg.m_BornSkill.Length;
                // The skill level is looked up per skill: the player's own level, or the PVP
                // enemy's level.
                int skillLv = 1;
                for (int i = 0; i < cnt; i++)
                {
                    if (team == BaseUnitAIBase.TeamType.PlayerTeam)
                        skillLv = SystemGlobal.GetInstance().getMySkillLv(heroid, heroCfg.m_BornSkill[i]);
                    else
                        skillLv = SystemGlobal.GetInstance().getPvpEnemySklLv(heroCfg.m_BornSkill[i]);
                    Game.ResourceManager.Instance.DirectLoadSkillResByID(heroCfg.m_BornSkill[i], skillLv, false, -1,
                        ResMgr.Resource.UFResUseType.Prefab_GeneralArt);
                }
            }
        }
    }

    /// <summary>
    /// Returns the first reserve not yet in battle whose position holds fewer than 3 living units,
    /// or -1.
    /// </summary>
    public int getNextBenchHero(BaseUnitAIBase.TeamType team)
    {
        if (team == BaseUnitAIBase.TeamType.EmenyTeam)
        {
            int cnt = CPVPEnter.Instance().m_listMoreHeroSecondTeam_Enemy.Count;
            if (cnt < 1)
                return -1;
            for (int i = 0; i < cnt; i++)
            {
                int heroid = CPVPEnter.Instance().m_listMoreHeroSecondTeam_Enemy[i];
                if (!isHeroInBattle(heroid, team))
                {
                    int pos = StaticMethod.getEnemyTeamCfgPos(heroid);
                    // A reserve may join only if fewer than 3 living units already hold its
                    // position.
                    if (pos > 0 && getInBattlePosNum(pos, team) < 3)
                        return heroid;
                }
            }
        }
        else
        {
            int cnt = SystemGlobal.s_PvpBenchHeros.Count;
            if (cnt < 1)
                return -1;
            for (int i = 0; i < cnt; i++)
            {
                int heroid = SystemGlobal.s_PvpBenchHeros[i];
                if (!isHeroInBattle(heroid, team))
                {
                    CData_Hero_Element heroCfg = CData_Hero.GetInstance().GetValue_ByID(heroid);
                    if (!heroCfg.GetError() && getInBattlePosNum(heroCfg.m_Pose, team) < 3)
                        return heroid;
                }
            }
        }
        return -1;
    }

    /// <summary>
    /// Returns the position of slkid in the side's bench list, or -1.
    /// </summary>
    public int getBenchHeroIdx(int slkid, BaseUnitAIBase.TeamType team)
    {
        if (team == BaseUnitAIBase.TeamType.EmenyTeam)
        {
            int cnt = CPVPEnter.Instance().m_listMoreHeroSecondTeam_Enemy.Count;
            if (cnt < 1)
                return -1;
            for (int i = 0; i < cnt; i++)
            {
                if (CPVPEnter.Instance().m_listMoreHeroSecondTeam_Enemy[i] == slkid)
                    return i;
            }
        }
        else
        {
            int cnt = SystemGlobal.s_PvpBenchHeros.Count;
            if (cnt < 1)
                return -1;
            for (int i = 0; i < cnt; i++)
            {
                if (SystemGlobal.s_PvpBenchHeros[i] == slkid)
                    return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// Keeps lists ordered by player_sort. It returns the index of the first unit with a larger
    /// sort, or the count to append at the end. Example: sorts 1, 3 and 5 with a new 4 give index
    /// 2.
    /// </summary>
    int getPlayerInsertIdx(GameObject obj, BaseUnitAIBase.TeamType team)
    {
        if (obj == null)
            return 0;
        BaseUnitAI newAI = obj.GetComponent<BaseUnitAI>();
        if (newAI == null)
            return 0;
        if (team == BaseUnitAIBase.TeamType.PlayerTeam)
        {
            int cnt = playerList.Count;
            for (int i = 0; i < cnt; i++)
            {
                if (null == playerList[i])
                    continue;
                BaseUnitAI bu = playerList[i].GetComponent<BaseUnitAI>();
                if (bu == null)
                    continue;
                if (bu.player_sort > newAI.player_sort)
                    return i;
            }
            return cnt;
        }
        int enemyCnt = emenyAllList[curreWave - 1].emenyList.Count;
        for (int i = 0; i < enemyCnt; i++)
        {
            if (null == emenyAllList[curreWave - 1].emenyList[i])
                continue;
            BaseUnitAI bu = emenyAllList[curreWave - 1].emenyList[i].GetComponent<BaseUnitAI>();
            if (bu == null)
                continue;
            if (bu.player_sort > newAI.player_sort)
                return i;
        }
        return enemyCnt;
    }

    /// <summary>
    /// Works out where a reserve enters. Players enter at the left bound and enemies 2 stored units
    /// inside the right bound; config difficulty 26 offsets both by the scene helper position.
    /// Example: a stored right bound of 28 gives (28 - 2) * 0.3 = 7.8.
    /// </summary>
    public Vector3 calBenchBornPos(int posidx, BaseUnitAIBase.TeamType team)
    {
        Vector3 bornpos = new Vector3();
        float[] zpos = new float[] { 1f, 1f, 1f, 1f };
        CData_BattlePosCfg_Element posCfg = CData_BattlePosCfg.GetInstance().GetValue_ByPosID(1);
        if (!posCfg.GetError() && posCfg.m_UnitPos.Length >= 4)
        {
            // The z slots take config entries in the order 1, 2, 0, 3.
            zpos[0] = posCfg.m_UnitPos[1];
            zpos[1] = posCfg.m_UnitPos[2];
            zpos[2] = posCfg.m_UnitPos[0];
            zpos[3] = posCfg.m_UnitPos[3];
        }
        List<BaseUnitAI> units = null;
        if (team == BaseUnitAIBase.TeamType.PlayerTeam)
        {
            // Stored bounds are turned back into world x with c_fCoverFadeOutTm.
            bornpos.x = s_vGridBound.x * c_fCoverFadeOutTm;
            if (Mgr.Prop.WorldMap.Config.m_EctypeDifficulty == 26)
            {
                CData_EctypeScene_Element scene = CData_EctypeScene.GetInstance().GetValue_ByID(Mgr.Prop.WorldMap.GetSceneID());
                bornpos.x = (s_vGridBound.x + scene.m_HelperPos.x) * c_fCoverFadeOutTm;
            }
            bornpos.y = 0f;
            units = playerList;
        }
        else
        {
            bornpos.x = (s_vGridBound.y - 2f) * c_fCoverFadeOutTm;
            if (Mgr.Prop.WorldMap.Config.m_EctypeDifficulty == 26)
            {
                CData_EctypeScene_Element scene = CData_EctypeScene.GetInstance().GetValue_ByID(Mgr.Prop.WorldMap.GetSceneID());
                bornpos.x = (s_vGridBound.y + scene.m_HelperPos.y) * c_fCoverFadeOutTm;
            }
            bornpos.y = 0f;
            units = emenyAllList[curreWave - 1].emenyList;
        }
        int cnt = units.Count;
        for (int i = 0; i < cnt; i++)
        {
            if (null == units[i])
                continue;
            BaseUnitAI bu = units[i];
            if (bu.player_pos != posidx)
                continue;
            if (bu.isDead())
                continue;
            for (int j = 0; j < 4; j++)
            {
                // Each living unit at this position takes its z slot. The first free slot is used.
                if (Mathf.Abs(zpos[j] - bu.transform.position.z) < float.Epsilon)
                {
                    // Epsilon marks a slot as taken. If all four are taken, z stays 0.
                    zpos[j] = float.Epsilon;
                    break;
                }
            }
        }
        for (int j = 0; j < 4; j++)
        {
            if (Mathf.Abs(zpos[j]) > float.Epsilon)
            {
                bornpos.z = zpos[j];
                break;
            }
        }
        return bornpos;
    }

    /// <summary>
    /// Counts living units that are not summons standing at posidx on one side.
    /// </summary>
    public int getInBattlePosNum(int posidx, BaseUnitAIBase.TeamType team)
    {
        List<BaseUnitAI> units = null;
        if (team == BaseUnitAIBase.TeamType.PlayerTeam)
            units = playerList;
        else
            units = emenyAllList[curreWave - 1].emenyList;
        int num = 0;
        int cnt = units.Count;
        for (int i = 0; i < cnt; i++)
        {
            if (null == units[i])
                continue;
            BaseUnitAI bu = units[i];
            if (bu.IsSummon || bu.player_pos != posidx)
                continue;
            if (bu.isDead())
                continue;
            num++;
        }
        return num;
    }

    /// <summary>
    /// Counts living units on one side, summons excluded; sendBenchInBattle compares this with 5.
    /// </summary>
    int calInBattleNum(BaseUnitAIBase.TeamType team)
    {
        List<BaseUnitAI> units = null;
        if (team == BaseUnitAIBase.TeamType.PlayerTeam)
            units = playerList;
        else
            units = emenyAllList[curreWave - 1].emenyList;
        int num = 0;
        int cnt = units.Count;
        for (int i = 0; i < cnt; i++)
        {
            if (null == units[i])
                continue;
            BaseUnitAI bu = units[i];
            if (bu.IsSummon)
                continue;
            if (bu.isDead())
                continue;
            num++;
        }
        return num;
    }

    /// <summary>
    /// Slows time during bench selection and returns true while it runs, which makes Update skip
    /// everything else. Example: starting at 0.5 and falling by 0.5 per real second, the scale
    /// reaches 0 after 1 real second, and bench selection opens.
    /// </summary>
    bool updateBenchSelTm()
    {
        if (m_fBenchSelTm > 0f)
        {
            float realdt = Time.deltaTime / Time.timeScale;
            m_fBenchSelTm -= realdt;
            if (Time.timeScale > 0f)
            {
                // Slows time linearly at 0.5 per real second from 0.5 to 0. Reserve selection then
                // opens. If it cannot open, normal speed is restored.
                float scale = Time.timeScale - m_fBenchSelTmV * realdt;
                if (scale < 0f)
                {
                    scale = 0f;
                    m_fBenchSelTm = -1f;
                    if (!UIBattleMain.Instance().beginSelBench())
                    {
                        endBenchTm();
                        return false;
                    }
                }
                // When selection opens the scale becomes 0, so Update returns at its pause check
                // until endBenchTm restores speed.
                Time.timeScale = scale;
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// Refused while a bench slowdown is already running.
    /// </summary>
    public bool startBenchTm()
    {
        if (m_fBenchSelTm > 0f)
            return false;
        // Starts bench selection at half speed for up to 1 real second.
        m_fBenchSelTm = 1f;
        Time.timeScale = 0.5f;
        return true;
    }

    /// <summary>
    /// Restores the base speed; any slow-motion is not applied again.
    /// </summary>
    public void endBenchTm()
    {
        Time.timeScale = m_fSetTimeScale;
        m_fBenchSelTm = -1f;
    }

    /// <summary>
    /// Builds the verify info for the server: battle time, skill counts, damage totals, the random
    /// seed and the recorded key frames.
    /// </summary>
    public ClientVerifyInfo getClientVeriyInfo()
    {
        ClientVerifyInfo info = new ClientVerifyInfo();
        // The time is sent in hundredths of a second and wraps past 655.35 s.
        info.m_usBattleTime = (ushort)(m_uiBattleTime * 100f);
        info.m_usEnemyTotalSkillCnt = (ushort)m_uiTeamEnemyTotalSklCnt;
        info.m_usPlayerTotalSkillCnt = (ushort)m_uiTeamPlayerTotalSklCnt;
        uint playerHurts = 0u;
        uint enemyHurts = 0u;
        for (int i = 0; i < playerList.Count; i++)
        {
            if (playerList[i] == null)
                continue;
            RoleStates rs = playerList[i].GetComponent<RoleStates>();
            if (null != rs)
                playerHurts += (uint)rs.hitTotalValue;
        }
        // Enemy damage totals cover every wave of emenyAllList, but not emenyAllList2.
        for (int wave = 1; wave <= totleWave; wave++)
        {
            foreach (BaseUnitAI bu in emenyAllList[wave - 1].emenyList)
            {
                RoleStates rs = bu.GetComponent<RoleStates>();
                if (null != rs)
                    enemyHurts += (uint)rs.hitTotalValue;
            }
        }
        info.m_uiRandSeed = GameRandom.GetSeed();
        info.m_uiEnemyHurts = enemyHurts;
        info.m_uiPlayerHurts = playerHurts;
        info.m_vecClientOperation = m_bframes;
        if (info.m_vecClientOperation != null)
        {
            // A closing frame of type 3 records the pass, the scene and s_verifyVer.
            stBattleKeyFrame frame = new stBattleKeyFrame();
            frame.type = 3;
            frame.data1 = (uint)Mgr.Prop.WorldMap.PassID;
            frame.tm = (ushort)Mgr.Prop.WorldMap.GetSceneID();
            frame.data2 = s_verifyVer;
            info.m_vecClientOperation.Add(frame);
        }
        return info;
    }

    public void addKeyFrame(byte type, uint d1, ushort d2)
    {
        stBattleKeyFrame frame = new stBattleKeyFrame();
        frame.tm = (ushort)d1;
        frame.type = type;
        // Battle time is stored in microseconds. tm takes the low 16 bits of d1.
        frame.data1 = (uint)(m_fTmSinceFight * 1e+06f);
        frame.data2 = d2;
        m_bframes.Add(frame);
    }

    void logAllCharsInfos()
    {
    }

    /// <summary>
    /// Counts dead units on one side, summons excluded; enemies are counted only in the current
    /// wave.
    /// </summary>
    public int countDeadChars(BaseUnitAIBase.TeamType team)
    {
        int ret = 0;
        if (team == BaseUnitAIBase.TeamType.PlayerTeam)
        {
            foreach (BaseUnitAI bu in playerList)
            {
                if (null == bu)
                    continue;
                if (true == bu.IsSummon)
                    continue;
                if (bu.isDead())
                    ret++;
            }
        }
        else
        {
            foreach (BaseUnitAI bu in emenyAllList[curreWave - 1].emenyList)
            {
                if (null == bu)
                    continue;
                if (true == bu.IsSummon)
                    continue;
                if (bu.isDead())
                    ret++;
            }
        }
        return ret;
    }

    /// <summary>
    /// Sends boss-tower damage to the server. Each shown-monster slot gets the share of HP lost by
    /// the first-wave enemy with that ID, scaled by m_PercentBase. Then each helper hero's lost HP
    /// is added in order. The same values are saved locally.
    /// </summary>
    void sendBossTowerHP2Server(SituationType type)
    {
        C2SMsgCrusadeHurtMonsterBoold msg = new C2SMsgCrusadeHurtMonsterBoold();

        List<int> listNum = GameUtility.GetInstance().GetPVEClientShowMonsterByPassID(Mgr.Prop.WorldMap.PassID);
        if (listNum != null)
        {
            for (int i = 0; i < listNum.Count; i++)
            {
                // A 0 entry is an empty slot and reports zero damage.
                if (listNum[i] == 0)
                {
                    msg.m_uiHurtMonsterBlood[i] = 0;
                    SystemGlobal.m_activity.m_vecHurtBlood[i] = 0;
                    continue;
                }
                // Only the first wave is searched, and no further than the slot count.
                for (int j = 0; j < emenyAllList[0].emenyList.Count && j < listNum.Count; j++)
                {
                    HeroProperty pro = emenyAllList[0].emenyList[j].GetComponent<HeroProperty>();
                    if (pro.GetComponent<BaseUnitAI>().IsSummon)
                        continue;
                    if (pro.heroID == listNum[i])
                    {
                        // Example: maxHp 2000 with hp 500 gives (2000 - 500) / 2000 = 0.75 of
                        // m_PercentBase.
                        float hp = pro.curHP;
                        if (hp < 0) hp = 0;
                        if (hp > pro.maxHp) hp = pro.maxHp;

                        float hpPercent = (pro.maxHp - hp) / pro.maxHp;
                        msg.m_uiHurtMonsterBlood[i] = (uint)((float)ClientComm.m_PercentBase * hpPercent);
                        SystemGlobal.m_activity.m_vecHurtBlood[i] = msg.m_uiHurtMonsterBlood[i];

                        // A type value of 0 sends zero damage for every boss.
                        if (0 == (uint)type)
                        {
                            msg.m_uiHurtMonsterBlood[i] = (uint)0;
                            SystemGlobal.m_activity.m_vecHurtBlood[i] = 0;
                        }
                    }
                }
                //循环第二队怪物
                for (int j = 0; j < emenyAllList2[0].emenyList.Count && j < listNum.Count; j++)
                {
                    HeroProperty pro = emenyAllList2[0].emenyList[j].GetComponent<HeroProperty>();
                    if (pro.GetComponent<BaseUnitAI>().IsSummon)
                        continue;
                    if (pro.heroID == listNum[i])
                    {
                        float hp = pro.curHP;
                        if (hp < 0) hp = 0;
                        if (hp > pro.maxHp) hp = pro.maxHp;

                        float hpPercent = (pro.maxHp - hp) / pro.maxHp;
                        msg.m_uiHurtMonsterBlood[i] = (uint)((float)ClientComm.m_PercentBase * hpPercent);
                        SystemGlobal.m_activity.m_vecHurtBlood[i] = msg.m_uiHurtMonsterBlood[i];

                        if (0 == (uint)type)
                        {
                            msg.m_uiHurtMonsterBlood[i] = (uint)0;
                            SystemGlobal.m_activity.m_vecHurtBlood[i] = 0;
                        }
                    }
                }

            }
        }

        int nIndex = 0;
        // Every hero-damage entry is created before any is filled.
        for (int i = 0; i < msg.m_stHeroHurt.Length; i++)
        {
            msg.m_stHeroHurt[i] = new C2SMsgCrusadeHurtMonsterBoold.CrusadeHeroHurtBlood();
        }

        foreach (BaseUnitAI bu in playerList)
        {
            HeroProperty pro = bu.m_Pro;
            if (true == bu.IsSummon)
                continue;
            // The main hero is left out; only helper heroes are reported.
            if (null != pro && (Data_HeroProperty.MainHeroID != pro.heroID))
            {
                float hp = pro.curHP;
                if (hp <= 0) hp = 0;
                if (hp > pro.maxHp) hp = pro.maxHp;

                msg.m_stHeroHurt[nIndex].ucHeroID = (byte)pro.heroID;

                float HpPercent = (pro.maxHp - hp) / pro.maxHp;
                // If the battle timer has run out, every helper hero is reported as fully hurt.
                if (UIBattleMain.Instance().m_time <= 0)
                {
                    HpPercent = 1;
                }
                msg.m_stHeroHurt[nIndex].uiHurtBlood = (uint)(HpPercent * 
                    (float)ClientComm.m_PercentBase);
                UnitySystemConf.SystemData.m_heroInfos[pro.heroID].m_uiBossTowerHurtHP = (int)(HpPercent * (float)ClientComm.m_PercentBase);
                ++nIndex;
            }
        }

        object[] param = new object[]
        {
            msg
        };
        // Sent directly to the server as a boss-tower HP message.
        AppInvoker.CallServer((uint)MessageKind.ID_C2S_BOSS_TOWER_REDUCE_HP, param);
    }
	
	//gun skill try to active.
    public int m_nTryAcSklHeroID = 0;//trail active a skill, loop to check out is it available.
    /// <summary>
    /// Stores a hero and gun index to try. procPveActSkills resets them to 0 and -1 after an
    /// auto-cast.
    /// </summary>
    public void setTryAcSklID(int heroid, int gunidx)
    {
        m_nTryAcSklHeroID = heroid;
        m_nTryGunSklIdx = gunidx;
    }
    /// <summary>
    /// Out-of-range indices are ignored, so the alternating loop can run past the end of the
    /// shorter side.
    /// </summary>
    void putPlayer2Queue(int idx, int maxidx)
    {
        if (idx >= maxidx)
            return;
        m_lstPvpPlayerQueue.Add(playerList[idx]);

    }
    void putEnemy2Queue(int idx, int maxidx)
    {
        if (idx >= maxidx)
            return;
        m_lstPvpPlayerQueue.Add(emenyAllList[0].emenyList[idx]);
    }
    void initPvpPlayerQueue()
    {
        if (SystemGlobal.s_BattleType != BattleType.BaType_PVP)
            return;
        // The queue is built once per battle. Reserves are appended as they join.
        if (m_lstPvpPlayerQueue != null)
            return;
        m_lstPvpPlayerQueue = new List<BaseUnitAI>();
        bool playerFirst = true;
        // Players go first in the queue with a random 6-in-10 chance. The two sides then alternate
        // until both run out.
        playerFirst = GameRandom.Random(1, 11) <= 6;

        // Example: 3 players and 5 enemies with players first give P E P E P E E E.
        int maxpl = playerList.Count;
        // The queue takes the first wave's enemies.
        int maxemy = emenyAllList[0].emenyList.Count;
        int i = 0, j = 0;
        while (i < maxpl || j < maxemy)
        {
            if (playerFirst)
            {
                putPlayer2Queue(i, maxpl);
                ++i;
                putEnemy2Queue(j, maxemy);
                ++j;
            }
            else
            {
                putEnemy2Queue(j, maxemy);
                ++j;
                putPlayer2Queue(i, maxpl);
                ++i;
            }
        }
    }
    /// <summary>
    /// Queue-based PVP auto-cast, called on every fixed step. It scans the queue for the ready unit
    /// with the highest MpFullSum, then tries the player's and the enemy's gun skills the same way
    /// pvpCheckAutoSkill does.
    /// </summary>
    void pvpCheckAutoSkill2()
    {
        if (SystemGlobal.s_BattleType != BattleType.BaType_PVP)
            return;
        if (isLockScr() || AutoFtAckSklTm < 0.7f)
            return;
        if (!m_Fighting)
            return;
        if (m_lstPvpPlayerQueue == null)
            return;
        int maxq = m_lstPvpPlayerQueue.Count;
        BaseUnitAI choosed = null;
        HeroProperty heropro = null;
        for (int i = 0; i < maxq; ++i)
        {
            BaseUnitAI bu = m_lstPvpPlayerQueue[i];
            if (bu.isDead() || !bu.canUseActiveSkill() || !bu.isON)
                continue;
            if (true == bu.IsSummon)
                continue;
            HeroProperty pro = bu.m_Pro;
            if (null == pro || pro.curMP < pro.m_Mp)
                continue;
            // Because the test is strictly greater, a tie goes to the unit earlier in the queue.
            if (null == heropro || pro.MpFullSum > heropro.MpFullSum)
            {
                choosed = bu; heropro = pro;
            }
        }
        if (null != choosed)
        {
            if (choosed.myTeam == BaseUnitAIBase.TeamType.PlayerTeam)
            {
                RoleStates rs = choosed.gameObject.GetComponent<RoleStates>();
                if (!UIBattleMain.Instance().Skill(rs.m_UIButton))
                {
                    // A failed cast lowers the unit's fill sum by 0.5.
                    heropro.MpFullSum -= 0.5f;
                }
                else
                {
                    m_bPvpFirstActSkl = false;
                    return;
                }
            }
            else
            {
                choosed.isGunSkill = false;
                if (!choosed.SkillStart(null, null, -1))
                {
                    heropro.MpFullSum -= 0.5f;
                }
                else
                {
                    m_bPvpFirstActSkl = false;
                    return;
                }
            }
        }
        if (StateController.Instance.isRageFull() && null != gunHero && m_bSelfHaveGun)
        {
            BaseUnitAI gunai = gunHero.GetComponent<BaseUnitAI>();
            if (gunai.canUseActiveSkill())
            {
                BaseAttack battack = gunHero.GetComponent<BaseAttack>();
                // Unlike pvpCheckAutoSkill, this returns only if the gun cast succeeds, so a
                // failed player gun cast still lets the enemy gun try.
                if (UIBattleMain.Instance().gunSkill(battack.m_byPvpGunIndx) == true)
                {
                    return;
                }
            }
        }
        if (StateController.Instance.isRageFullEnemy() && null != gunHeroEnemy)
        {
            BaseUnitAI gunai = gunHeroEnemy.GetComponent<BaseUnitAI>();
            gunai.isGunSkill = true;
            BaseAttack battack = gunHeroEnemy.GetComponent<BaseAttack>();
            if (battack.m_byPvpGunIndx < battack.m_GunActionsList.Count && gunai.canUseActiveSkill() &&
                gunai.SkillStart(null, null, battack.m_byPvpGunIndx))
            {
                StateController.Instance.enemyRage = 0;
                return;
            }
            
        }
    }
    /// <summary>
    /// Lets each living player that can cast try an auto-cast on each fixed step while fighting.
    /// There is no battle-type check here.
    /// </summary>
    void procPveActSkills()
    {
        if (!m_Fighting)
            return;
        for (int i = 0; i < playerList.Count; ++i)
        {
            if (playerList[i] == null)
                continue;
            BaseUnitAI b = playerList[i];
            if (b.isDead())
                continue;
            if (!b.canUseActiveSkill())
                continue;
            // Only the first hero that auto-casts this step does so. The pending gun try is
            // cleared.
            if (b.autoActiveSkill())
            {
                // The pending gun try is cleared to hero 0 and index -1.
                setTryAcSklID(0, -1);
                break;
            }
        }
    }

    private void OnClickSysTip(object obj)
    {
        // Skipped when this component has already been destroyed.
        if (null == this)
            return;
        Directback2Hall();
    }
    // 战斗结束：0 胜利，1 失败
    public void OnBattleOver(int nResult)
    {
        // Once IsBattleOver is set, FightStart does nothing. Result 0 opens the win frame and any
        // other value the lose frame.
        IsBattleOver = true;
        m_Fighting = false;
        RestoreTimeScale();
        allQuitAI();
        Mgr.UI.Active(nResult == 0 ? FrameID.BATTLEWIN_FRAME : FrameID.BATTLELOSE_FRAME, null);
    }
    // The server's answer to the battle's end: a win moves the map progress on and shows the win screen with its stars
    // after the stage's closing talk; a loss shows the lose screen.
    public void OnBattleOverAck(SituationType type)
    {
        if (type != SituationType.Req_Win)
        {
            OnBattleOver(1);
            return;
        }
        // Progress moves forward before the win screen gets its stars.
        BattleWinChangeData();
        Mgr.UI.GetPanel<BattleWinFrame>(FrameID.BATTLEWIN_FRAME).StarLevel = calBattleStarCount();
        HeroSkillButton talk = UIBattleMain.Instance().m_HeroSkillButton;
        // When no battle-over talk starts, the talk-finish handler runs at once with 0.
        if (!talk.startBattleOverTalkDelay() && !talk.checkBattleOverTalk())
            talk.OnBattleOverTalkFnsh(0);
    }
    /// <summary>
    /// Tells the player that a battle-end reply timed out; confirming returns to the hall.
    /// </summary>
    public void OnBattleOverMsgTimeOut(MessageKind msgid)
    {
        if (null == gameObject)
            return;
        ILog.Warn("OnBattleOverMsgTimeOut " + msgid.ToString());
        string desc = DataHelper.LanguageFormat("WaitAckMsgTimeOut");
        SystemTipData data = SystemTipData.ParseData(eSystemTipType.SimpleTxt_Confirm, desc, OnClickSysTip);
        data.strCmd = DataHelper.LanguageFormat("Confirm");
        Mgr.UI.Active(FrameID.FRAME_SYSTEMTIP, data);
    }
    void addBattleOverMsgWait()
    {
        // Each battle-end reply registers the same timeout handler, which offers a way back to the
        // hall.
        ReceiveMessage.AddMsgWaitAck(MessageKind.ID_S2C_BATTLE_OVER, this.OnBattleOverMsgTimeOut);
        ReceiveMessage.AddMsgWaitAck(MessageKind.ID_S2C_PVPEnd, this.OnBattleOverMsgTimeOut);
        ReceiveMessage.AddMsgWaitAck(MessageKind.ID_S2C_RES_MULTIPVP_END, this.OnBattleOverMsgTimeOut);
        ReceiveMessage.AddMsgWaitAck(MessageKind.ID_S2C_RES_GROUP_BATTLE_END, this.OnBattleOverMsgTimeOut);
        ReceiveMessage.AddMsgWaitAck(MessageKind.ID_S2C_RES_FINAL_END, this.OnBattleOverMsgTimeOut);
    }
}

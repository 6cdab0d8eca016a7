/*
 * Runs the in-battle HUD panel. It binds NGUI widgets from UI_BattleUIMainUI into per-slot arrays,
 * and RefreshView then fills them for the current battle: hero skill buttons, gun skill selector,
 * wave timer and counter, boss bars, hunting reward grades and bench and backup hero lists. Battle
 * code calls public methods such as LifeChange, ShowNextPass, StartNextPass, RefreshTime and
 * ShowButtonEffect, while Update polls hero MP, boss HP and combo fade every frame. m_heroIndex
 * maps each skill button to an index in BetterMain.playerList, and the order of its keys gives the
 * UI slot that most button methods use. Init, reached through InitView, must build the arrays
 * before RefreshView runs, and DeActive destroys the effects and head objects spawned during the
 * battle.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ResMgr;
using UnityEngine;
using Game;

/// <summary>
/// A single battle panel reached through the static Instance; the nested MonoBehaviours at the end
/// of the class are attached to widgets at runtime to hold references and drive the backup hero
/// animations.
/// </summary>
internal class UIBattleMain : UIBasePanel
{
    /// <summary>
    /// Root object of the panel, set in InitView; DeActive and HeroDeath return early while it is
    /// missing.
    /// </summary>
    public GameObject m_UIView;
    /// <summary>
    /// Generated widget holder taken from the root in Init; every array below is filled from its
    /// named fields.
    /// </summary>
    public UI_BattleUIMainUI m_UIInfo;
    /// <summary>
    /// Component added in Init and removed by DisableView, which also nulls this reference.
    /// </summary>
    public HeroSkillButton m_HeroSkillButton;
    /// <summary>
    /// Battle controller taken from BetterMain.s_BattleInst in InitData; most methods use it
    /// without a null check, so they rely on RefreshView having run first.
    /// </summary>
    public BetterMain m_BetterMain;
    /// <summary>
    /// Five skill button slots; the array index is the UI slot used by all the parallel sprite
    /// arrays below.
    /// </summary>
    public GameObject[] m_heroButton;
    /// <summary>
    /// Parallel to m_heroButton: entry k of each of these arrays belongs to button slot k, except
    /// m_enemyPerson with six icons, the gun arrays with four and m_rewardIcon with five grade
    /// icons.
    /// </summary>
    private UISprite[] m_heroPic;
    private UISprite[] m_heroLeader;
    private UISprite[] m_heroMPCharge;
    private UISprite[] m_heroQuality;
    private UISprite[] m_heroPic2;
    private UISprite[] m_heroQuality2;
    private UISlider[] m_heroHpBar;
    private UISprite[] m_heroSkillType;
    private UILabel[] m_heroSkillTypeText;
    private UISprite[] m_heroStar;
    private UISprite[] m_heroPerson;
    private UISprite[] m_enemyPerson;
    private GameObject[] m_effPos;
    private UISprite[] m_gunList;
    private UISprite[] m_gunLock;
    private UISprite[] m_SkillReadyLQ;
    private GameObject[] m_rewardIcon;
    private GameObject[] m_SpeedBtns;
    private GameObject[] m_AutoBtns;
    /// <summary>
    /// Skill button to playerList index. Buttons are added in slot order after Clear, and
    /// skillbtn2UIIdx and RefreshHeroMp take the UI slot from a key's position in enumeration, so
    /// they rely on that order.
    /// </summary>
    private Dictionary<GameObject, int> m_heroIndex = new Dictionary<GameObject, int>();
    /// <summary>
    /// Seconds left in the current wave; RefreshTime counts it down and ShowTime formats it.
    /// </summary>
    public int m_time;
    /// <summary>
    /// Reset to 0 by RefreshView.
    /// </summary>
    public float fTotorialEndTime;

    /// <summary>
    /// Running money total for ShowMoney, zeroed in InitData.
    /// </summary>
    private int m_moneyNum;
    /// <summary>
    /// Heroes currently lit in the team row; HeroDeath decrements it and turns off the person icon
    /// at the new count.
    /// </summary>
    private int m_heroNum;
    /// <summary>
    /// One-based wave number; ShowEnemyBar reads wave list m_passCur - 1 and ShowNextPass advances
    /// it.
    /// </summary>
    private int m_passCur = 1;
    /// <summary>
    /// Enemy icons lit, counted by ShowPassInfo and decremented by EnemyDeath.
    /// </summary>
    private int m_enemyNum;
    /// <summary>
    /// Last started skill-ready sound; PlaySkillMusic destroys it before starting another, so only
    /// one plays.
    /// </summary>
    private GameObject m_music;

    /// <summary>
    /// Instance of the first effect loaded in ShowMingQiangEffect; ActiveComplete and
    /// SetScreenAdapt refilter it and HideMingQiangEffect hides it.
    /// </summary>
    private GameObject _mingqiangEffect;
    /// <summary>
    /// Resource names passed to ResourceManager.TryGetResObj for the skill button and gun button
    /// effects.
    /// </summary>
    public static string m_effect_nuqi1 = "common_ui_nuqi_new01";
    public static string m_effect_nuqi2 = "common_ui_nuqi_new02";
    public static string m_effect_nuqi3 = "common_ui_nuqi_press";
    public static string _mingqiangEffectName = "common_ui_gunskillready";
    public static string _mingqiangEffectName2 = "Gunskill_nuqi_full";

    /// <summary>
    /// Current wave limit in seconds, copied into m_time at the start of each wave.
    /// </summary>
    public int WaveTime { get; set; }
    /// <summary>
    /// Static so the auto mode survives the panel; InitAutoAnSpeed loads it from PlayerPrefs and
    /// setAutoFight writes it outside PVP.
    /// </summary>
    public static bool s_IsAuto = false;
    /// <summary>
    /// Speed button index 0 to 2, kept apart for PVP and other battles; setGameSpeedIdx writes the
    /// one for the current mode.
    /// </summary>
    public static int s_GameSpeedIdx = 0;
    public static int s_GameSpeedPvPIdx = 0;
    /// <summary>
    /// Toggle used by ONClickSpeedBtn so a locked player first gets a tip and on the next click
    /// falls back to speed 0.
    /// </summary>
    private bool m_bSwitch = false;
    /// <summary>
    /// Hero whose active skill checkFireCatched may fire; it is cleared once that hero's skill
    /// starts or its MP is short.
    /// </summary>
    private GameObject m_CatchActSkillObj = null;
    /// <summary>
    /// Pending bench selection requests; catcheBench adds one and beginSelBench uses one each time
    /// it opens the list.
    /// </summary>
    private int m_nBenchReqCatchn = 0;

    /// <summary>
    /// Index in m_rewardIcon of the grade icon now shown, 0 to 4.
    /// </summary>
    private int m_preRewardIcon = 0;
    /// <summary>
    /// Reward icons spawned while the reward icon is held, destroyed when it is released.
    /// </summary>
    private List<GameObject> m_curRewardItem = new List<GameObject>();
    private List<GameObject> m_nextRewardItem = new List<GameObject>();
    /// <summary>
    /// Hunting reward grade 1 to 5, read by OnRewardIconPress to pick the current and next reward
    /// rows.
    /// </summary>
    public byte m_curRewardGrade = (byte)1;

    /// <summary>
    /// Live backup head banners on each side; CreateMorePvpHead stops at three, and
    /// MorePvpHeadUI.DestroyObj counts them down.
    /// </summary>
    public int m_curMorePvpHeadCount = 0;
    public int m_curMorePvpHeadCountEnemy = 0;
    /// <summary>
    /// Bench heroes left to join on each side, shown through freshBenchCount.
    /// </summary>
    private int m_nBenchCountMy = 0;
    private int m_nBenchCountEnemy = 0;

    /// <summary>
    /// Static so it matches the pause button's position across panels: true while the button sits
    /// 80 units lower.
    /// </summary>
    private static bool s_bVortexUIFlag = false;

    //屏幕比例自适应
    bool bInitScreenAdapt = false;
    /// <summary>
    /// Original anchor positions, captured on the first SetScreenAdapt; every later call offsets
    /// from these rather than from the current position.
    /// </summary>
    Vector3 m_Anchor_TopLeftVec3;
    Vector3 m_Anchor_BottomLeftVec3;
    Vector3 m_Anchor_BottomRightVec3;
    Vector3 m_Label_EctypePassVec3;
    Vector3 m_GameObject_ActiveTopGroupVec3;
    Vector3 m_BossBeatGameVec3;
    Vector3 m_BossInfoVec3;

    /// <summary>
    /// Every second skill-ready effect created by ShowButtonEffect, kept so DeActive can destroy
    /// them and resetHeroButtons can find one by its parent.
    /// </summary>
    private List<GameObject> m_SkillEffect = new List<GameObject>();
    /// <summary>
    /// Armed by pressing the gun button and cleared after one drag step or on release, so each
    /// press moves the selection at most one gun.
    /// </summary>
    private bool bDarg = false;

    /// <summary>
    /// Bench hero entries by hero id, rebuilt by initBenchHeroList and searched by SelHero.
    /// </summary>
    private Dictionary<int, HeroIconProp> m_TotalBenchHeros = new Dictionary<int, HeroIconProp>();
    /// <summary>
    /// Bottom button group rest position; InitData puts the group back here before the enter
    /// tweens.
    /// </summary>
    private Vector3 _btnGroupPos = Vector3.zero;

    //gunSkill
    private int m_curGunSkillIndex = 0;
    /// <summary>
    /// Skill configs of unlocked guns packed from slot 0 in gun order; slots past the unlocked
    /// count stay null.
    /// </summary>
    private CData_Skill_Element[] m_gunSkillCfg = new CData_Skill_Element[4];
    /// <summary>
    /// Packed gun slot to the gun's position in GunSkillData.gunData; SetDragOverEvent adds one to
    /// the position to get the gun id.
    /// </summary>
    private Dictionary<int, int> m_gunSkillIndex = new Dictionary<int, int>();
    /// <summary>
    /// Monster id whose HP bar shows in the current wave, or 0 when the wave has none.
    /// </summary>
    public int bossId = 0;
    /// <summary>
    /// Boss HeroProperty found by RefreshBossHP and reset to null by InitBossHP for each wave.
    /// </summary>
    private HeroProperty m_boss;

    /// <summary>
    /// Three banner slots on each side; a null entry is free for CreateMorePvpHead.
    /// </summary>
    private GameObject[] m_MorePVPHead = new GameObject[3];
    private GameObject[] m_MorePVPHeadEnemy = new GameObject[3];
    /// <summary>
    /// Vertical spacing between banner slots: slot 2 sits at y = -148.
    /// </summary>
    private float _morePvpHeadOff = 74f;
    /// <summary>
    /// Backup head icons by hero id, created in InitMorePvpHeadUI and destroyed in
    /// CleadMorePvpHeadUI.
    /// </summary>
    private Dictionary<int, GameObject> m_MorePvpMyHead = new Dictionary<int, GameObject>();
    private Dictionary<int, GameObject> m_MorePvpEnemyHead = new Dictionary<int, GameObject>();
    /// <summary>
    /// Pool of bench hero icon objects; RefreshView hides them and newBenchHeroUI reuses inactive
    /// ones before asking for a new one.
    /// </summary>
    private List<GameObject> m_uiBenchCreated = new List<GameObject>();

    //战斗提示
    private bool m_bHasShowedBatiTip = false;
    /// <summary>
    /// Seconds left before the tip closes; negative means no countdown, and Update runs
    /// showBatiTip(false) when it reaches zero.
    /// </summary>
    private float m_fBatiTipKeepTm = -1f;

    public UIBattleMain(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        // Storing the new panel in the static makes Instance return the most recently built one,
        // whether the UI manager or Instance built it.
        _script = this;
    }
    static UIBattleMain _script;
    public static UIBattleMain Instance()
    {
        // Builds the panel on first use with the battle frame id and prefab, so callers never get
        // null.
        if (_script == null)
        {
            _script = new UIBattleMain(FrameID.FRAME_BATTELMAIN, Enum_PrefabName.UI_BattleMain, eUIPrioType.Prio_Default);
        }
        return _script;
    }

    public void SetBossView(bool isOpen)
    {
        // Opening resets the bars to shield showing and broken bar hidden; closing only hides the
        // boss group.
        m_UIInfo.m_BossBeatGame.SetActive(isOpen);
        if (isOpen)
        {
            m_UIInfo.m_Foreground_BossShield.gameObject.SetActive(true);
            SetBossShieldBrokenView(false);
        }
    }

    public void SetBossShieldBrokenView(bool open)
    {
        m_UIInfo.m_BossBrokenBar.gameObject.SetActive(open);
    }

    public void SetBossSafeValue(float safeValue, float safeValueMax)
    {
        // Fills the shield bar with the ratio, e.g. 250 of 1000 gives 0.25, and hides the
        // foreground sprite once the shield reaches 0.
        m_UIInfo.m_BossShield.value = safeValue / safeValueMax;
        if (safeValue == 0)
            m_UIInfo.m_Foreground_BossShield.gameObject.SetActive(false);
        else
            m_UIInfo.m_Foreground_BossShield.gameObject.SetActive(true);
    }
    public void SetBossBrokenValue(float bValue, float bValueMax)
    {
        m_UIInfo.m_BossBrokenBar.value = bValue / bValueMax;
    }
    public void Clear()
    {
        // Refills both boss bars; RefreshView calls this for each new battle.
        m_UIInfo.m_BossShield.value = 1;
        m_UIInfo.m_BossBrokenBar.value = 1;
    }

    public static bool hasInstance()
    {
        // Lets callers check for a panel without Instance creating one.
        return _script != null;
    }
    public void ClosedView()
    {
        DeActive();
    }

    void ClearHeroSkillEffect()
    {
        // Destroys the second skill effect on each living player; DeActive then also destroys the
        // same objects through m_SkillEffect.
        foreach (BaseUnitAI role in m_BetterMain.playerList)
        {
            if (role)
            {
                UnityEngine.Object.Destroy(role.GetComponent<RoleStates>().m_effect_2);
            }
        }
    }

    public override void DeActive()
    {
        // Nothing to tear down when the view was never created.
        if (!m_UIView)
        {
            return;
        }
        // Clears pooled battle numbers and text, spawned effects, the combo state and both kinds
        // of backup head before base.DeActive hides the panel.
        BattleNumberPool.Instance().ClearBattleNum();
        FightEffectText.Instance().ClearText();
        ClearHeroSkillEffect();
        foreach (GameObject eff in m_SkillEffect)
        {
            GameObject.Destroy(eff);
        }
        m_SkillEffect.Clear();
        Combo Com = m_UIInfo.m_Combo.GetComponent<Combo>();
        Com.OnInit();
        ClearMorePvpHead();
        ClearMorePvpHeadEnemy();
        CleadMorePvpHeadUI();
        base.DeActive();

    }

    public void DisableView()
    {
        // Removes the skill button component and slides both HUD groups off screen.
        UnityEngine.GameObject.Destroy(m_HeroSkillButton);
        m_HeroSkillButton = null;

        TopViewExit();
        LowerViewExit();

    }

    protected override void InitView()
    {
        // The root must be set before Init, which reads every widget from it.
        m_UIView = FrameObj;
        Init();
    }

    protected override void ActiveComplete()
    {
        // The Combo component is added only when the panel is first created; later activations
        // reuse it, and the RefreshComboHurt call below needs it present.
        if (!BeCreate)
        {
            Combo Com = m_UIInfo.m_Combo.AddComponent<Combo>();
            Com.OnInit();
        }

        base.ActiveComplete();
        m_UIInfo.m_BossBeatGame.SetActive(false);
        m_UIInfo.m_Combo.GetComponent<Combo>().RefreshComboHurt();

        m_UIInfo.m_GameObject_ButtonGroup.SetActive(true);
        m_UIInfo.m_Anchor_BottomLeft.SetActive(true);

        // The effect is refiltered because the panel may have moved while hidden.
        if (_mingqiangEffect != null)
        {
            EffUtil.FilterNode(_mingqiangEffect);
        }
    }

    void Init()
    {
        // Builds the slot arrays once per view; HeroSkillButton gets the widget holder so it can
        // work on the same buttons.
        m_UIInfo = m_UIView.GetComponent<UI_BattleUIMainUI>();
        m_HeroSkillButton = m_UIView.AddComponent<HeroSkillButton>();
        m_HeroSkillButton.m_uiInfo = m_UIInfo;

        m_heroButton = new GameObject[5] { m_UIInfo.m_SkillButton1, m_UIInfo.m_SkillButton2, m_UIInfo.m_SkillButton3, m_UIInfo.m_SkillButton4, m_UIInfo.m_SkillButton5 };
        m_heroPic = new UISprite[5] { m_UIInfo.m_heroPic1, m_UIInfo.m_heroPic2, m_UIInfo.m_heroPic3, m_UIInfo.m_heroPic4, m_UIInfo.m_heroPic5 };
        m_heroLeader = new UISprite[5] { m_UIInfo.m_heroleader1, m_UIInfo.m_heroleader2, m_UIInfo.m_heroleader3, m_UIInfo.m_heroleader4, m_UIInfo.m_heroleader5 };
        m_heroMPCharge = new UISprite[5] { m_UIInfo.m_heroMPCharge1, m_UIInfo.m_heroMPCharge2, m_UIInfo.m_heroMPCharge3, m_UIInfo.m_heroMPCharge4, m_UIInfo.m_heroMPCharge5 };
        m_heroQuality = new UISprite[5] { m_UIInfo.m_heroQuality1, m_UIInfo.m_heroQuality2, m_UIInfo.m_heroQuality3, m_UIInfo.m_heroQuality4, m_UIInfo.m_heroQuality5 };
        m_heroPic2 = new UISprite[5] { m_UIInfo.m_herotransparentPic1, m_UIInfo.m_herotransparentPic2, m_UIInfo.m_herotransparentPic3, m_UIInfo.m_herotransparentPic4, m_UIInfo.m_herotransparentPic5 };
        m_heroQuality2 = new UISprite[5] { m_UIInfo.m_herotransparentQuality1, m_UIInfo.m_herotransparentQuality2, m_UIInfo.m_herotransparentQuality3, m_UIInfo.m_herotransparentQuality4, m_UIInfo.m_herotransparentQuality5 };
        m_heroHpBar = new UISlider[5] { m_UIInfo.m_HeroHP1, m_UIInfo.m_HeroHP2, m_UIInfo.m_HeroHP3, m_UIInfo.m_HeroHP4, m_UIInfo.m_HeroHP5 };
        m_heroSkillType = new UISprite[5] { m_UIInfo.m_heroskilltype1, m_UIInfo.m_heroskilltype2, m_UIInfo.m_heroskilltype3, m_UIInfo.m_heroskilltype4, m_UIInfo.m_heroskilltype5 };
        m_heroSkillTypeText = new UILabel[5] { m_UIInfo.m_Label_PowerSkillInfoText1, m_UIInfo.m_Label_PowerSkillInfoText2, m_UIInfo.m_Label_PowerSkillInfoText3, m_UIInfo.m_Label_PowerSkillInfoText4, m_UIInfo.m_Label_PowerSkillInfoText5 };
        m_heroStar = new UISprite[5] { m_UIInfo.m_heroStar1, m_UIInfo.m_heroStar2, m_UIInfo.m_heroStar3, m_UIInfo.m_heroStar4, m_UIInfo.m_heroStar5 };
        m_heroPerson = new UISprite[5] { m_UIInfo.m_Sprite_OwnerPerson1, m_UIInfo.m_Sprite_OwnerPerson2, m_UIInfo.m_Sprite_OwnerPerson3, m_UIInfo.m_Sprite_OwnerPerson4, m_UIInfo.m_Sprite_OwnerPerson5 };
        // Six enemy icons, matching the six monster id fields ShowPassInfo counts.
        m_enemyPerson = new UISprite[6] { m_UIInfo.m_Sprite_EnemyPerson1, m_UIInfo.m_Sprite_EnemyPerson2, m_UIInfo.m_Sprite_EnemyPerson3, m_UIInfo.m_Sprite_EnemyPerson4, m_UIInfo.m_Sprite_EnemyPerson5, m_UIInfo.m_Sprite_EnemyPerson6 };
        m_effPos = new GameObject[5] { m_UIInfo.m_SkillButtonEffPos1, m_UIInfo.m_SkillButtonEffPos2, m_UIInfo.m_SkillButtonEffPos3, m_UIInfo.m_SkillButtonEffPos4, m_UIInfo.m_SkillButtonEffPos5 };
        m_gunList = new UISprite[4] { m_UIInfo.m_Sprite_GunlistPoint1, m_UIInfo.m_Sprite_GunlistPoint2, m_UIInfo.m_Sprite_GunlistPoint3, m_UIInfo.m_Sprite_GunlistPoint4 };
        m_gunLock = new UISprite[4] { m_UIInfo.m_Sprite_GunlistPointLock1, m_UIInfo.m_Sprite_GunlistPointLock2, m_UIInfo.m_Sprite_GunlistPointLock3, m_UIInfo.m_Sprite_GunlistPointLock4 };
        // Grade icons in order plain, C, B, A, S; RefreshDarkHuntingAppearance moves through them
        // by index 0 to 4.
        m_rewardIcon = new GameObject[5] { m_UIInfo.m_Sprite_NextRewardIcon.gameObject, m_UIInfo.m_Sprite_NextRewardIconC.gameObject, m_UIInfo.m_Sprite_NextRewardIconB.gameObject, m_UIInfo.m_Sprite_NextRewardIconA.gameObject, m_UIInfo.m_Sprite_NextRewardIconS.gameObject };
        m_SkillReadyLQ = new UISprite[5] { m_UIInfo.m_SkillReady_LQ1, m_UIInfo.m_SkillReady_LQ2, m_UIInfo.m_SkillReady_LQ3, m_UIInfo.m_SkillReady_LQ4, m_UIInfo.m_SkillReady_LQ5 };

        UIEventListener.Get(m_UIInfo.m_Button_NextRewardIcon).onPress = OnRewardIconPress;

        // Only the button of the current speed is visible; clicking it hides it and shows the
        // next, so the three buttons act as one cycling control.
        m_SpeedBtns = new GameObject[3] { m_UIInfo.m_Button_speed1, m_UIInfo.m_Button_speed2, m_UIInfo.m_Button_speed3 };
        int speedIdx = s_GameSpeedIdx;
        if (SystemGlobal.s_BattleType == BattleType.BaType_PVP)
        {
            speedIdx = s_GameSpeedPvPIdx;
        }
        for (int i = 0; i < m_SpeedBtns.Length; i++)
        {
            UIEventListener e = UIEventListener.Get(m_SpeedBtns[i]);
            e.onClick = ONClickSpeedBtn;
            m_SpeedBtns[i].SetActive(i == speedIdx);
        }
        // Slot 0 is the Auto button and slot 1 the Manual button; setAutoFight later shows the
        // right one for the mode.
        m_AutoBtns = new GameObject[2] { m_UIInfo.m_Button_Auto, m_UIInfo.m_Button_Manual };
        for (int i = 0; i < m_AutoBtns.Length; i++)
        {
            UIEventListener e = UIEventListener.Get(m_AutoBtns[i]);
            e.onClick = ONClickAutoBtn;
            m_AutoBtns[i].SetActive(i == 0);
        }
        UIEventListener.Get(m_UIInfo.m_Button_pause).onClick = ONClickPauseBtn;

        SetScreenAdapt();

        m_UIInfo.m_GameObject_SummonInfo.SetActive(false);
        // Pressing the summon head shows the info panel and releasing it hides it.
        UIEventListener.Get(m_UIInfo.m_SummonHeadPicBG.gameObject).onPress = ShowSummonInfo;

        InitMorePVPHead();
        InitMorePVPHeadEnemy();
    }

    void ShowSummonInfo(GameObject go, bool bePress)
    {
        // Filled only on press and only when a pet is set; the release path skips straight to
        // hiding the panel.
        if (bePress)
        {

            if (StaticMethod.GetCurPetID() != 0)
            {

                CData_Pet_Element element = LeadSummon.Instance().Pet((int)StaticMethod.GetCurPetID());
                m_UIInfo.m_Label_SummonInfoTipNameLv.text = element.m_Name;
                // Level shown against a fixed cap, e.g. level 12 gives "12/30".
                m_UIInfo.m_Label_UpBuffLevelNumNow.text = element.m_AttLv + "/30";
                m_UIInfo.m_Label_UpBuffLevelNameNow.text = element.m_HaloSkillName;
                string str = string.Empty;
                // Joins the names of every halo position with a trailing slash, e.g. positions 1
                // and 3 give "name1/name3/".
                foreach (int it in element.m_HaloPosType)
                {
                    CData_AttributeName_Element value = CData_AttributeName.GetInstance().GetValue_ByIndex("BattlePos" + it);
                    str += value.m_Name + "/";
                }

                m_UIInfo.m_Label_UpBuffLevelArea.text = str;
                string key = string.Empty;
                string value2 = string.Empty;
                // m_EnumAttr holds attribute and value pairs, so the step is two; a zero attribute
                // is skipped, and its name lookup uses the enum name with its first three
                // characters removed.
                for (int i = 0; i < element.m_EnumAttr.Length; i += 2)
                {
                    int index = element.m_EnumAttr[i];
                    if (index == 0)
                    {
                        continue;
                    }
                    string str2 = ((CData_Hero_Element.emAttr)index).ToString().Remove(0, 3);
                    CData_AttributeName_Element element2 = DataHelper.GetValue_ByIndex_AttributeName(str2);
                    if (element2.GetError())
                    {
                        // A missing name returns before the panel is activated, so that press
                        // shows nothing.
                        return;
                    }
                    key = key + element2.m_Name + "\n";
                    value2 = value2 + "+" + element.m_EnumAttr[i + 1] + "\n";
                }
                m_UIInfo.m_Label_AttName1.text = key;
                m_UIInfo.m_Label_AttNum1.text = value2;
            }
        }
        if (m_UIInfo.m_GameObject_SummonInfo.activeSelf != bePress)
        {
            m_UIInfo.m_GameObject_SummonInfo.SetActive(bePress);
        }
    }

    public void InitAutoAnSpeed()
    {
        // Both keys include the user id, so each account keeps its own setting; a missing key
        // reads as 0, giving manual mode and speed 0.
        int autoSerialize = PlayerPrefs.GetInt(JsonHashIDs.AutoFuck + UnitySystemConf.SystemData.uID);
        s_IsAuto = (autoSerialize != 0);
        int speedSerialize = PlayerPrefs.GetInt(JsonHashIDs.SpeedFuck + UnitySystemConf.SystemData.uID);
        s_GameSpeedIdx = speedSerialize;
    }

    /// <summary>
    /// 设置boss反漂浮/反击飞/秒杀
    /// </summary>
    /// <param name="stateid"></param>
    /// <param name="isShow"></param>
    public void SetBossStateUI(StateLogic.Enum_Special stateid, bool isShow)
    {
        // A shown state gets full alpha and any other gets 0.2; values other than the three listed
        // change nothing.
        switch (stateid)
        {
            case StateLogic.Enum_Special.flight:
                m_UIInfo.m_Sprite_FloatRes.alpha = isShow == true ? 1 : 0.2f;
                break;
            case StateLogic.Enum_Special.down:
                m_UIInfo.m_Sprite_KickOffRes.alpha = isShow == true ? 1 : 0.2f;
                break;
            case StateLogic.Enum_Special.crane:
                m_UIInfo.m_Sprite_BitOffRes.alpha = isShow == true ? 1 : 0.2f;
                break;
        }
    }

    /// <summary>
    /// boss信息
    /// </summary>
    /// <param name="bossid"></param>
    void SetBossData(int bossid)
    {
       //初始化反飞/反浮/秒杀
        m_UIInfo.m_Sprite_FloatRes.alpha = 0.2f;
        // Starts all three markers dimmed; InitBossHP brightens the ones the boss resists after
        // this returns.
        m_UIInfo.m_Sprite_KickOffRes.alpha = 0.2f;
        m_UIInfo.m_Sprite_BitOffRes.alpha = 0.2f;
        // Holding the marker group opens the tip copy of the markers.
        UIEventListener.Get(m_UIInfo.m_GameObject_BuffResPic.gameObject).onPress = ClickShowRes;

        //姓名/头像/等级
        CData_Monster_Element monsterCfg = CData_Monster.GetInstance().GetValue_ByID(bossid);
        if (!monsterCfg.GetError())
        {
            m_UIInfo.m_Label_BossName.text = monsterCfg.m_Name;
            m_UIInfo.m_Label_BossLv.text = monsterCfg.m_Level.ToString();
        }

        // The atlas is chosen from the head picture prefix; with neither prefix the name stays
        // empty, no atlas matches and the sprite keeps its current atlas.
        string atlasName = string.Empty;
        CData_MonsterModle_Element modelDataElement = CData_MonsterModle.GetInstance().GetValue_ByModleID(monsterCfg.m_ModleID);
        if (modelDataElement.GetError())
        {
            return;
        }
        if (modelDataElement.m_HeadPic.Contains("mon_"))
        {
            atlasName = "newUIsource_Icon6";
        }
        else if (modelDataElement.m_HeadPic.Contains("HeroHead"))
        {
            atlasName = "newUIsource_Icon4";
        }
        foreach (UIAtlas atlas in Mgr.UI.CommAtlas.m_IconAtlas.Values)
        {
            if (atlas && atlas.name == atlasName)
            {
                m_UIInfo.m_Sprite_BossHeadIcon.atlas = atlas;
                break;
            }
        }
        m_UIInfo.m_Sprite_BossHeadIcon.spriteName = modelDataElement.m_HeadPic;
    }

    void ClickShowRes(GameObject go, bool isPress)
    {
        if (isPress)
        {
            // The tip replays its scale tween from the start and copies each marker's alpha, so it
            // mirrors the current resistances.
            TweenScale tween = m_UIInfo.m_GameObject_BuffResTip.GetComponent<TweenScale>();
            tween.ResetToBeginning();
            tween.PlayForward();
            m_UIInfo.m_GameObject_BuffResTip.SetActive(true);
            m_UIInfo.m_Sprite_FloatRestip.alpha = m_UIInfo.m_Sprite_FloatRes.alpha;
            m_UIInfo.m_Sprite_KickOffRestip.alpha = m_UIInfo.m_Sprite_KickOffRes.alpha;
            m_UIInfo.m_Sprite_BitOffRestip.alpha = m_UIInfo.m_Sprite_BitOffRes.alpha;
        }
        else
        {
            m_UIInfo.m_GameObject_BuffResTip.SetActive(false);
        }
    }

    /// <summary>
    /// 屏幕比例自适应
    /// </summary>
    public override void SetScreenAdapt()
    {
        // Returns before reading any widget when Init has not run yet.
        if (m_UIInfo == null)
        {
            return;
        }

        ScreenAdapt screenAdapt = GUIRoot.Instance.GetScreenAdapt();
        // Skips the offsets when the screen is adapted through the camera field of view instead of
        // full screen.
        if (!screenAdapt.m_bUseFullScreen && screenAdapt.m_bUseCameraFov)
        {
            return;
        }

        //记录原始坐标
        if (!bInitScreenAdapt)
        {
            // Originals are captured once, so repeated calls do not stack offsets: an original x
            // of -400 with a delta of 30 always gives -430.
            bInitScreenAdapt = true;
            m_Anchor_TopLeftVec3 = m_UIInfo.m_Anchor_TopLeft.transform.localPosition;
            m_Anchor_BottomLeftVec3 = m_UIInfo.m_Anchor_BottomLeft.transform.localPosition;
            m_Anchor_BottomRightVec3 = m_UIInfo.m_Anchor_BottomRight.transform.localPosition;
            m_Label_EctypePassVec3 = m_UIInfo.m_Label_EctypePass.transform.localPosition;
            m_GameObject_ActiveTopGroupVec3 = m_UIInfo.m_GameObject_ActiveTopGroup.transform.localPosition;
            m_BossBeatGameVec3 = m_UIInfo.m_BossBeatGame.transform.localPosition;
            m_BossInfoVec3 = m_UIInfo.m_BossInfo.transform.localPosition;
        }

        //滤镜特效需要重取位置
        else
        {
            // On later calls only the effect is refiltered, since its filter depends on the
            // positions changed below.
            EffUtil.FilterNode(_mingqiangEffect);
        }

        float value_X, value_Y, value_Z;
        //左上
        value_X = m_Anchor_TopLeftVec3.x - screenAdapt.m_fAdaptDeltaX;
        // Left anchors move by -X, right anchors by +X, top ones by +Y and bottom ones by -Y,
        // pushing each corner group toward its screen edge.
        value_Y = m_Anchor_TopLeftVec3.y + screenAdapt.m_fAdaptDeltaY;
        value_Z = m_Anchor_TopLeftVec3.z;
        m_UIInfo.m_Anchor_TopLeft.transform.localPosition = new Vector3(value_X, value_Y, value_Z);

        //左下
        value_X = m_Anchor_BottomLeftVec3.x - screenAdapt.m_fAdaptDeltaX;
        value_Y = m_Anchor_BottomLeftVec3.y - screenAdapt.m_fAdaptDeltaY;
        value_Z = m_Anchor_BottomLeftVec3.z;
        m_UIInfo.m_Anchor_BottomLeft.transform.localPosition = new Vector3(value_X, value_Y, value_Z);
        //右下
        value_X = m_Anchor_BottomRightVec3.x + screenAdapt.m_fAdaptDeltaX;
        value_Y = m_Anchor_BottomRightVec3.y - screenAdapt.m_fAdaptDeltaY;
        value_Z = m_Anchor_BottomRightVec3.z;
        m_UIInfo.m_Anchor_BottomRight.transform.localPosition = new Vector3(value_X, value_Y, value_Z);

        //副本进度
        value_X = m_Label_EctypePassVec3.x;
        value_Y = m_Label_EctypePassVec3.y + screenAdapt.m_fAdaptDeltaY;
        value_Z = m_Label_EctypePassVec3.z;
        m_UIInfo.m_Label_EctypePass.transform.localPosition = new Vector3(value_X, value_Y, value_Z);
        //左上最外层
        value_X = m_GameObject_ActiveTopGroupVec3.x - screenAdapt.m_fAdaptDeltaX;
        value_Y = m_GameObject_ActiveTopGroupVec3.y + screenAdapt.m_fAdaptDeltaY;
        value_Z = m_GameObject_ActiveTopGroupVec3.z;
        m_UIInfo.m_GameObject_ActiveTopGroup.transform.localPosition = new Vector3(value_X, value_Y, value_Z);
        //战斗-boss战斗

        value_X = m_BossBeatGameVec3.x + screenAdapt.m_fAdaptDeltaX;
        // The boss widgets shift only horizontally and keep their original height.
        value_Y = m_BossBeatGameVec3.y;
        value_Z = m_BossBeatGameVec3.z;
        m_UIInfo.m_BossBeatGame.transform.localPosition = new Vector3(value_X, value_Y, value_Z);

        //战斗-boss头像
        value_X = m_BossInfoVec3.x + screenAdapt.m_fAdaptDeltaX;
        value_Y = m_BossInfoVec3.y;
        value_Z = m_BossInfoVec3.z;
        m_UIInfo.m_BossInfo.transform.localPosition = new Vector3(value_X, value_Y, value_Z);
    }

    void InitGunSkill()
    {
        // True for every PVP battle type; it hides the gun list points at the end.
        bool beInMorePVP = (SystemGlobal.s_BattleType == BattleType.BaType_PVP);
        GunSkillData gunData = GunSkillData.GetInstance();
        bool haveGun = gunData.GetBeHaveGun();
        // Without any gun the button shows a lock and no icon, and no listeners are attached, so
        // it cannot be used.
        if (!haveGun)
        {
            //没有枪
            m_UIInfo.m_Sprite_gunskillLock.enabled = true;
            m_UIInfo.m_Sprite_GunSkillPic.spriteName = string.Empty;
            if (m_UIInfo.m_Label_GunSkillLevel.gameObject.activeSelf)
            {
                m_UIInfo.m_Label_GunSkillLevel.gameObject.SetActive(false);
            }
            if (m_UIInfo.m_Sprite_gunskillHighType.gameObject.activeSelf)
            {
                m_UIInfo.m_Sprite_gunskillHighType.gameObject.SetActive(false);
            }
            return;
        }
        // Tap fires, press and drag pick a gun, and the two arrows step through the guns.
        UIEventListener.Get(m_UIInfo.m_Button_GunSkillFire).onClick = OnGunBtnClick;
        UIEventListener.Get(m_UIInfo.m_Button_GunSkillFire).onDrag = GunSkillDrag;
        UIEventListener.Get(m_UIInfo.m_Button_GunSkillFire).onPress = GunSkillPass;        
        UIEventListener.Get(m_UIInfo.m_Button_NextGun).onClick = ChangeNextGun;
        UIEventListener.Get(m_UIInfo.m_Button_BackGun).onClick = ChangeProGun;
        m_UIInfo.m_Sprite_gunskillLock.enabled = false;
        if (!m_UIInfo.m_GunSkill.activeSelf)
        {
            m_UIInfo.m_GunSkill.SetActive(true);
        }
        if (!m_UIInfo.m_Label_GunSkillLevel.gameObject.activeSelf)
        {
            m_UIInfo.m_Label_GunSkillLevel.gameObject.SetActive(true);
        }

        // Fresh containers each refresh, so guns from an earlier battle do not linger.
        m_gunSkillCfg = new CData_Skill_Element[4];
        m_gunSkillIndex = new Dictionary<int, int>();
        int haveGunCount = 0;

        // Default selection is the one saved by SetDragOverEvent; the PVP and difficulty 26
        // branches below may replace it.
        m_curGunSkillIndex = UnitySystemConf.SystemData.m_TempSelGun;
        //解锁枪
        List<GunInfo> gunInfoData = gunData.gunData;
        // Locked guns (level 0) show their lock, and unlocked ones are packed in order. Example:
        // levels [0,3,2,0] give m_gunSkillCfg[0] = gun 1, m_gunSkillCfg[1] = gun 2 and
        // m_gunSkillIndex {0:1, 1:2}.
        for (int i = 0; i < gunInfoData.Count; i++)
        {
            if (gunInfoData[i].m_ucGunLv == 0)
            {
                m_gunLock[i].enabled = true;
            }
            else
            {
                CData_Skill_Element element = CData_Skill.GetInstance().GetValue_BySkillID((int)gunInfoData[i].m_uiSkillID);
                if (element.GetError())
                {
                    // A missing skill config stops the setup here, leaving the later guns and the
                    // icon unset.
                    return;
                }
                int index = 0;
                bool bCalIdx = true;//为true时说明时pve要计算gun的下标
                // The stored selection here is a one-based gun position, so it is compared with i
                // + 1 below.
                if (SystemGlobal.isNormalPVP())
                {
                    index = UnitySystemConf.SystemData.m_GurPVPSelGun;
                }
                else if (SystemGlobal.isMorePVP())
                {
                    switch (SystemGlobal.s_morePvpBattleType)
                    {
                        case subMorePvpBattleType.BaType_MOREPVP:
                            index = UnitySystemConf.SystemData.m_PVPMoreHeroGunID;
                            break;
                        case subMorePvpBattleType.BaType_GroupBattle:
                            index = UnitySystemConf.SystemData.m_CurUnionPVPAttGunID;
                            break;
                        case subMorePvpBattleType.BaType_GroupFinal:
                            index = UnitySystemConf.SystemData.m_CurFinalAttGunID;
                            break;
                        default:
                            break;
                    }
                }
                else if (26 == Mgr.Prop.WorldMap.Config.m_EctypeDifficulty)
                {
                    index = UnitySystemConf.SystemData.m_CurVortexGunID;
                }
                else
                {
                    bCalIdx = false;
                }
                // Maps the saved position to the packed slot: saved position 3 with gun 1 locked
                // lands on packed slot 1.
                if (bCalIdx && index == i + 1)
                {
                    m_curGunSkillIndex = haveGunCount;
                }
                m_gunSkillCfg[haveGunCount] = element;
                m_gunSkillIndex.Add(haveGunCount, i);
                m_gunLock[i].enabled = false;
                haveGunCount++;
            }
        }
        string sprName = string.Empty;
        // An empty packed slot gives an empty sprite name instead of an icon.
        if (m_gunSkillCfg.Length > 0 && m_gunSkillCfg[m_curGunSkillIndex] != null)
        {
            sprName = m_gunSkillCfg[m_curGunSkillIndex].m_SkillIcon;
        }
        m_UIInfo.m_Sprite_GunSkillPic.spriteName = sprName;

        SetDragOverEvent();

        // The gun list points show outside PVP and are hidden in it.
        if (m_UIInfo.m_GameObject_GunlistPoint.activeSelf == beInMorePVP)
        {
            m_UIInfo.m_GameObject_GunlistPoint.SetActive(!beInMorePVP);
        }
    }

    void InitData()
    {
        // ChangeData.DeInit runs first, before any other state is set for the new battle.
        ChangeData.DeInit();

        //战斗时UI初始下排
        m_UIInfo.m_GameObject_TopGroup.transform.localPosition = Vector3.zero;
        // Puts the groups at rest before InitTopLowerUI snaps them off screen and the enter tweens
        // bring them back.
        m_UIInfo.m_GameObject_ButtonGroup.transform.localPosition = _btnGroupPos;

        m_BetterMain = BetterMain.s_BattleInst;
        // StateLogic reports combos to the same Combo component the panel shows.
        StateLogic.Instance().m_Combo = m_UIInfo.m_Combo.GetComponent<Combo>();
        CData_EctypeCfg_Element ecectype = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(Mgr.Prop.WorldMap.PassID);
        // The first wave's limit is stored in milliseconds. For example, 120000 becomes 120
        // seconds. An empty list falls back to 180, as StartNextPass does.
        WaveTime = ecectype.m_TimeLimit.Length < 1 ? 180 : ecectype.m_TimeLimit[0] / 1000;
        // m_time starts the countdown from the first wave's limit, and ShowTime draws it before
        // the first tick.
        m_time = WaveTime;
        ShowTime();
        m_passCur = 1;
        m_moneyNum = 0;

        RefreshDarkHuntingAppearance();
        m_UIInfo.m_GameObject_ShowReward.SetActive(false);
        m_UIInfo.m_ProgressBar_A2S.value = 1f;

        // Rage effects fly to the gun button, and the charge bar starts at the current rage ratio:
        // 30 of 120 gives 0.25, the casts keeping it from integer division.
        StateController controller = m_BetterMain.GetComponent<StateController>();
        controller.m_RageEffectTargetPos = m_UIInfo.m_GunskillNuqiPos.transform.position;
        m_UIInfo.m_Foreground_ChargeBar.fillAmount = (float)controller.PlayerRage / (float)controller.m_RageMax;

        // The low quality ready sprites start hidden; RefreshHeroMp shows them when MP fills.
        foreach (UISprite sprite in m_SkillReadyLQ)
        {
            if (sprite.gameObject.activeSelf)
            {
                sprite.gameObject.SetActive(false);
            }
        }
    }

    public void RefreshEctypePass()
    {
        // Activity14 to Activity17 show the top activity group in place of the wave label, and PVP
        // hides the wave label too.
        bool beActivitySpecial = (Mgr.Prop.WorldMap.Difficulty == EctypeType.Activity14
            || Mgr.Prop.WorldMap.Difficulty == EctypeType.Activity15
            || Mgr.Prop.WorldMap.Difficulty == EctypeType.Activity16
            || Mgr.Prop.WorldMap.Difficulty == EctypeType.Activity17
            );
        bool beInMorePVP = (SystemGlobal.s_BattleType == BattleType.BaType_PVP);

        m_UIInfo.m_GameObject_ActiveTopGroup.SetActive(beActivitySpecial);
        m_UIInfo.m_Label_EctypePass.gameObject.SetActive(!beActivitySpecial && !beInMorePVP);

        bool beRunStory = CLuaFightStoryLine.GetInstance().UpdateRun;
        // While a fight story runs, the wave label is hidden even if the rules above showed it.
        if(m_UIInfo.m_Label_EctypePass.gameObject.activeSelf == beRunStory && beRunStory == true)
        {
            m_UIInfo.m_Label_EctypePass.gameObject.SetActive(!beRunStory);
        }
    }

    public void resetHeroButtons()
    {
        // Rebuilds the buttons from the live playerList instead of the team list, skipping dead
        // units, summons and units without HeroProperty. Slots and player indexes can then differ:
        // [dead A, B, C] maps slot 0 to index 1 and slot 1 to index 2.
        m_heroIndex.Clear();
        int playerNum = m_BetterMain.playerList.Count;
        int btnind = 0;
        for (int i = 0; i < playerNum; i++)
        {
            if (btnind >= m_heroButton.Length)
            {
                break;
            }
            BaseUnitAI one = m_BetterMain.playerList[i];
            if (one == null || one.isDead() || one.IsSummon)
            {
                continue;
            }
            HeroProperty oneHero = one.GetComponent<HeroProperty>();
            if (oneHero == null)
            {
                continue;
            }
            GameObject btn = m_heroButton[btnind];
            // The mapping stores the player index, while the slot is this button's place among the
            // keys.
            m_heroIndex.Add(btn, i);
            btn.SetActive(true);
            m_heroPerson[btnind].enabled = true;
            UIEventListener.Get(btn).onClick = OnSkillBtnClick;
            UIButton uiButton = btn.GetComponent<UIButton>();

            int heroId = oneHero.heroID;
            CData_Hero_Element cdata = CData_Hero.GetInstance().GetValue_ByID(heroId);
            bool bLeader = (heroId == Data_HeroProperty.MainHeroID);
            m_heroLeader[btnind].gameObject.SetActive(bLeader);
            // The leader's button carries the summon head picture, moved under it at a fixed
            // offset.
            if (bLeader)//引导
            {
                Transform summonPar = m_UIInfo.m_SummonHeadPicBG.transform;
                summonPar.parent = m_heroButton[btnind].transform;
                summonPar.localPosition = new Vector3(-100f, 20f, 0f);
            }

            string spriteName = cdata.m_HeadPic;
            m_heroPic[btnind].spriteName = spriteName;
            string headSprN = spriteName;
            m_heroPic2[btnind].spriteName = headSprN;
            uiButton.normalSprite = headSprN;
            uiButton.hoverSprite = headSprN;
            uiButton.disabledSprite = headSprN;
            uiButton.pressedSprite = headSprN;

            // The collider starts off; CheckSkillBtnState below turns it on when the hero can use
            // its active skill.
            m_heroButton[btnind].collider.enabled = false;
            int qualityLv = 1;
            if (UnitySystemConf.SystemData.m_heroInfos.ContainsKey(heroId))
            {
                qualityLv = UnitySystemConf.SystemData.m_heroInfos[heroId].m_heroQuality;
            }
            string rimname = StaticMethod.QualityRimName(qualityLv);
            m_heroQuality[btnind].spriteName = rimname;
            m_heroQuality2[btnind].spriteName = rimname;
            m_heroSkillType[btnind].spriteName = cdata.m_PowerSkillTypePic;
            m_heroSkillTypeText[btnind].text = cdata.m_PowerSkillTypeText;
            m_heroSkillTypeText[btnind].applyGradient = true;
            int[] colors = cdata.m_PowerSkillTypeColar;
            // The gradient needs two RGB triples; a shorter or longer array logs and leaves this
            // and every later slot unset.
            if (colors.Length != 6)
            {
                ILog.WarnFormat("color error,heroId={0}", heroId);
                return;
            }
            // Config values 0 to 255 become 0 to 1 color channels, e.g. 255 gives 1.0.
            m_heroSkillTypeText[btnind].gradientTop = new Color(colors[0] / 255f, colors[1] / 255f, colors[2] / 255f);
            m_heroSkillTypeText[btnind].gradientBottom = new Color(colors[3] / 255f, colors[4] / 255f, colors[5] / 255f);
            m_heroSkillType[btnind].alpha = m_heroPic2[btnind].alpha;
            int starLv = 1;
            if (UnitySystemConf.SystemData.m_heroInfos.ContainsKey(heroId))
            {
                starLv = UnitySystemConf.SystemData.m_heroInfos[heroId].m_heroStage;
            }
            // The star sprite index is one below the stage: stage 3 gives "battleUI_star_2".
            m_heroStar[btnind].spriteName = "battleUI_star_" + (starLv - 1);
            m_heroButton[btnind].GetComponent<UIProgressBar>().value = 0;
            m_heroQuality[btnind].fillAmount = 0;
            m_heroHpBar[btnind].value = 0;

            // beHide false makes each check below show a widget only when it is hidden, the
            // reverse of HeroDeath.
            bool beHide = false;
            if (m_heroPic[btnind].gameObject.activeSelf == beHide)
            {
                m_heroPic[btnind].gameObject.SetActive(!beHide);
            }
            if (m_heroQuality[btnind].gameObject.activeSelf == beHide)
            {
                m_heroQuality[btnind].gameObject.SetActive(!beHide);
            }
            if (m_heroHpBar[btnind].gameObject.activeSelf == beHide)
            {
                m_heroHpBar[btnind].gameObject.SetActive(!beHide);
            }
            if (m_heroSkillType[btnind].gameObject.activeSelf == beHide)
            {
                m_heroSkillType[btnind].gameObject.SetActive(!beHide);
            }
            if (m_heroSkillTypeText[btnind].gameObject.activeSelf == beHide)
            {
                m_heroSkillTypeText[btnind].gameObject.SetActive(!beHide);
            }
            if (m_heroMPCharge[btnind].gameObject.activeSelf == beHide)
            {
                m_heroMPCharge[btnind].gameObject.SetActive(!beHide);
            }

            // Links the role to this slot; RoleStates runs only while MP is below full, so a full
            // hero stops charging.
            RoleStates states = one.GetComponent<RoleStates>();
            states.m_UIButton = m_heroButton[btnind];
            states.enabled = (oneHero.curMP < oneHero.m_Mp);
            states.m_effPos = m_effPos[btnind].transform;

            // Button state is checked before the old effects are cleared and the MP timer
            // restarted at 0.
            CheckSkillBtnState(states.m_UIButton);
            states.DistroyEffect();
            states.AddMPTimer(0);

            // A first-ready effect already on the role moves onto its new button and is drawn
            // before the head picture.
            if (states.m_effect_1 != null)
            {
                states.m_effect_1.transform.position = states.m_UIButton.transform.position;
                states.m_effect_1.transform.parent = states.m_UIButton.transform;
                ChangeRenderQueue.SetGoBeforeTarget(states.m_effect_1, m_heroPic[btnind]);
            }
            // Takes a second ready effect already under this button from m_SkillEffect; if several
            // match, the last one wins.
            int effnum = m_SkillEffect.Count;

            for (int j = 0; j < effnum; j++)
            {
                if (m_SkillEffect[j] != null && m_SkillEffect[j].transform.parent == states.m_UIButton.transform)
                {
                    states.m_effect_2 = m_SkillEffect[j];
                }
            }
            if (states.m_effect_2 != null)
            {
                states.m_effect_2.transform.position = states.m_UIButton.transform.position;
                states.m_effect_2.transform.parent = states.m_UIButton.transform;
                ChangeRenderQueue.SetGoBeforeTarget(states.m_effect_2, m_heroPic[btnind]);
            }
            btnind++;
        }

        // Hides slots beyond the heroes kept, then updates their MP display.
        for (int i = btnind; i < m_heroButton.Length; i++)
        {
            m_heroButton[i].SetActive(false);
            m_heroPerson[i].enabled = false;
        }
        RefreshHeroMp();
    }

    public override void RefreshView()
    {
        // Order matters: InitData sets m_BetterMain, which setGameSpeedIdx and setAutoFight later
        // in this method use.
        InitAutoAnSpeed();
        ButtonPauseEnable(true);
        InitGunSkill();

        InitData();
        m_UIInfo.m_Label_MasterName.text = UnitySystemConf.SystemData.m_strName;
        m_UIInfo.m_Label_MasterRank.text = CData_Lords.GetInstance().GetValue_ByLordLv(UnitySystemConf.SystemData.m_ucCommandLv).m_LordName;
        List<SystemGlobal.stBattleHero> team = SystemGlobal.GetInstance().m_BattleHero;
        // Bench heroes are counted off the end of the team list: 7 heroes with 2 on the bench fill
        // 5 buttons.
        m_heroNum = team.Count - SystemGlobal.s_PvpBenchHeros.Count;

        m_heroIndex.Clear();
        for (int i = 0; i < m_heroNum; i++)
        {
            if (i >= m_heroButton.Length)
            {
                break;
            }
            SystemGlobal.stBattleHero one = team[i];
            int heroId = one.nHeroId;
            // At battle start button i maps to player i, so this assumes playerList follows the
            // team order.
            m_heroIndex.Add(m_heroButton[i], i);
            m_heroButton[i].SetActive(true);
            m_heroPerson[i].enabled = true;
            UIEventListener.Get(m_heroButton[i]).onClick = OnSkillBtnClick;
            UIButton uiButton = m_heroButton[i].GetComponent<UIButton>();
            CData_Hero_Element cdata = CData_Hero.GetInstance().GetValue_ByID(heroId);
            bool bLeader = (heroId == Data_HeroProperty.MainHeroID);
            m_heroLeader[i].gameObject.SetActive(bLeader);
            if (bLeader)//引导
            {
                Transform summonPar = m_UIInfo.m_SummonHeadPicBG.transform;
                summonPar.parent = m_heroButton[i].transform;
                summonPar.localPosition = new Vector3(-100f, 20f, 0f);

                // The leader's slot also shows the current pet's head picture.
                CData_Pet_Element petElem = LeadSummon.Instance().Pet((int)StaticMethod.GetCurPetID());
                m_UIInfo.m_SummonHeadPic.spriteName = petElem.m_PetHeadPic;
            }

            string spriteName = cdata.m_HeadPic;
            m_heroPic[i].spriteName = spriteName;
            string headSprN = spriteName;
            m_heroPic2[i].spriteName = headSprN;
            uiButton.normalSprite = headSprN;
            uiButton.hoverSprite = headSprN;
            uiButton.disabledSprite = headSprN;
            uiButton.pressedSprite = headSprN;

            m_heroButton[i].collider.enabled = false;
            int qualityLv = 1;
            if (UnitySystemConf.SystemData.m_heroInfos.ContainsKey(heroId))
            {
                qualityLv = UnitySystemConf.SystemData.m_heroInfos[heroId].m_heroQuality;
            }
            string rimname = StaticMethod.QualityRimName(qualityLv);
            m_heroQuality[i].spriteName = rimname;
            m_heroQuality2[i].spriteName = rimname;
            m_heroSkillType[i].spriteName = cdata.m_PowerSkillTypePic;
            m_heroSkillTypeText[i].text = cdata.m_PowerSkillTypeText;
            m_heroSkillTypeText[i].applyGradient = true;
            int[] colors = cdata.m_PowerSkillTypeColar;
            if (colors.Length != 6)
            {
                ILog.WarnFormat("color error,heroId={0}", heroId);
                return;
            }
            m_heroSkillTypeText[i].gradientTop = new Color(colors[0] / 255f, colors[1] / 255f, colors[2] / 255f);
            m_heroSkillTypeText[i].gradientBottom = new Color(colors[3] / 255f, colors[4] / 255f, colors[5] / 255f);
            m_heroSkillType[i].alpha = m_heroPic2[i].alpha;

            if (m_SkillReadyLQ[i].gameObject.activeSelf)
            {
                m_SkillReadyLQ[i].gameObject.SetActive(false);
            }

            int starLv = 1;
            if (UnitySystemConf.SystemData.m_heroInfos.ContainsKey(heroId))
            {
                starLv = UnitySystemConf.SystemData.m_heroInfos[heroId].m_heroStage;
            }
            m_heroStar[i].spriteName = "battleUI_star_" + (starLv - 1);
            m_heroButton[i].GetComponent<UIProgressBar>().value = 0;
            m_heroQuality[i].fillAmount = 0;
            m_heroHpBar[i].value = 0;

            bool beHide = false;
            if (m_heroPic[i].gameObject.activeSelf == beHide)
            {
                m_heroPic[i].gameObject.SetActive(!beHide);
            }
            if (m_heroQuality[i].gameObject.activeSelf == beHide)
            {
                m_heroQuality[i].gameObject.SetActive(!beHide);
            }
            if (m_heroHpBar[i].gameObject.activeSelf == beHide)
            {
                m_heroHpBar[i].gameObject.SetActive(!beHide);
            }
            if (m_heroSkillType[i].gameObject.activeSelf == beHide)
            {
                m_heroSkillType[i].gameObject.SetActive(!beHide);
            }
            if (m_heroSkillTypeText[i].gameObject.activeSelf == beHide)
            {
                m_heroSkillTypeText[i].gameObject.SetActive(!beHide);
            }
            if (m_heroMPCharge[i].gameObject.activeSelf == beHide)
            {
                m_heroMPCharge[i].gameObject.SetActive(!beHide);
            }
        }
        // When the team fills every button the start index is past the end and nothing is hidden.
        for (int i = m_heroNum; i < m_heroButton.Length; i++)
        {
            m_heroButton[i].SetActive(false);
            m_heroPerson[i].enabled = false;
        }

        ShowPassInfo();
        m_HeroSkillButton.Initialization();
        HideMingQiangEffect();
        int speedIdx = s_GameSpeedIdx;
        bool beInMorePVP = (SystemGlobal.s_BattleType == BattleType.BaType_PVP);
        bool beInVortexPVE = 26 == Mgr.Prop.WorldMap.Config.m_EctypeDifficulty;
        // The pause button is hidden in PVP; the chest drop group is hidden in PVP and in
        // difficulty 26 battles.
        if (m_UIInfo.m_Button_pause.activeSelf == beInMorePVP)
        {
            m_UIInfo.m_Button_pause.SetActive(!beInMorePVP);
        }
        if (m_UIInfo.m_GameObject_BaoXiangDrop.activeSelf == beInMorePVP || beInVortexPVE)
        {
            m_UIInfo.m_GameObject_BaoXiangDrop.SetActive(!(beInMorePVP || beInVortexPVE));
        }
        if (beInMorePVP)
        {
            speedIdx = s_GameSpeedPvPIdx;
        }
        for (int i = 0; i < m_SpeedBtns.Length; i++)
        {
            bool beActive = (i == speedIdx);
            m_SpeedBtns[i].SetActive(beActive);
        }
        // The global time scale is reset to 1 and the chosen speed goes to
        // BetterMain.SetTimeScale.
        Time.timeScale = 1;
        setGameSpeedIdx(speedIdx);
        m_AutoBtns = new GameObject[2] { m_UIInfo.m_Button_Auto, m_UIInfo.m_Button_Manual };
        if(m_UIInfo.m_Background_suo2 != null)
        {
            m_UIInfo.m_Background_suo2.gameObject.SetActive(false);
        }
        if (m_UIInfo.m_Background_suo1 != null)
        {
            // The lock over the auto button shows below level 5 or in PVP, the same cases in which
            // ONClickAutoBtn refuses.
            m_UIInfo.m_Background_suo1.gameObject.SetActive(UnitySystemConf.SystemData.m_ucLevel < 5 || beInMorePVP);
        }        
        // PVP always fights automatically; other battles restore the saved mode.
        if (beInMorePVP)
        {
            setAutoFight(true);
        }
        else
        {
            setAutoFight(s_IsAuto);
        }

        // Snaps both groups off screen; StartNextPass slides them in when the first wave begins.
        InitTopLowerUI();
        EctypeCondition.initView(m_UIInfo);

        //教程
        fTotorialEndTime = 0;

        m_UIInfo.m_SummonHeadPicBG.gameObject.SetActive(StaticMethod.GetCurPetID() != 0);

        //暗雷识别
        setCollectedDropitem(0);

        // Refills the boss bars left over from the last battle.
        Clear();

        // Bench state is reset and pooled bench icons hidden before the bench list may be rebuilt
        // for multi-hero modes.
        m_TotalBenchHeros.Clear();
        m_nBenchReqCatchn = 0;
        for (int i = m_uiBenchCreated.Count, j = 0; j < i; j++)
        {
            if (m_uiBenchCreated[j] != null)
            {
                m_uiBenchCreated[j].SetActive(false);
            }
        }
        showBenchHeroPanel(false);
        if (SystemGlobal.isMorePVP() || SystemGlobal.isMorePVE())
        {
            initBenchHeroList();
            m_nBenchCountMy = SystemGlobal.s_PvpBenchHeros.Count;
            freshBenchCount(m_nBenchCountMy, UnitySystemConf.BaseUnitAIBase.TeamType.PlayerTeam);
            m_nBenchCountEnemy = CPVPEnter.Instance().m_listMoreHeroSecondTeam_Enemy.Count;
            freshBenchCount(m_nBenchCountEnemy, UnitySystemConf.BaseUnitAIBase.TeamType.EmenyTeam);
        }
        if (m_UIInfo.m_GameObject_BackupHeroNum != null)
        {
            m_UIInfo.m_GameObject_BackupHeroNum.SetActive(false);
        }
        InitDarkHuntingReward();

        // The wave label starts transparent; ShowPassChange tweens bring it in.
        m_UIInfo.m_Label_EctypePass.alpha = 0;

        // These are the wrapper parents made by InitMorePVPHead, hidden here because they serve
        // only as templates.
        GameObject goBak = m_UIInfo.m_GameObject_BackupHeroShow.transform.parent.gameObject;
        if (goBak.activeSelf)
        {
            goBak.SetActive(false);
        }
        GameObject goBakEnemy = m_UIInfo.m_GameObject_BackupHeroShowEnemy.transform.parent.gameObject;
        if (goBakEnemy.activeSelf)
        {
            goBakEnemy.SetActive(false);
        }
        if (m_UIInfo.m_GameObject_BackupHeroList.activeSelf == true)
        {
            m_UIInfo.m_GameObject_BackupHeroList.SetActive(false);
        }
        if (m_UIInfo.m_GameObject_PVPTime.activeSelf != beInMorePVP)
        {
            m_UIInfo.m_GameObject_PVPTime.SetActive(beInMorePVP);
        }
        InitMorePvpHeadUI();

        m_bHasShowedBatiTip = false;
        m_fBatiTipKeepTm = -1f;
        if (null != m_UIInfo.m_Label_BatiTipTextInfo)
        {
            // The config text writes line breaks as "/n", turned into real newlines here.
            m_UIInfo.m_Label_BatiTipTextInfo.text = DataHelper.GetValue_ByIndex_AttributeName("BattleBatiTip").m_Name.Replace("/n", "\n");
        }
        if (null != m_UIInfo.m_GameObject_BatiTip)
        {
            m_UIInfo.m_GameObject_BatiTip.SetActive(false);
        }
        vortexUIPos(26 == Mgr.Prop.WorldMap.Config.m_EctypeDifficulty);
        if (null != m_UIInfo.m_BeatgameStart)
        {
            m_UIInfo.m_BeatgameStart.SetActive(false);
        }
    }

    void vortexUIPos(bool isVotex)
    {
        if (null != m_UIInfo.m_Button_pause)
        {
            // The static flag makes the 80 unit shift apply once: entering a difficulty 26 battle
            // twice moves the button down only the first time, and leaving moves it back up.
            if (isVotex && !s_bVortexUIFlag)
            {
                Vector3 pos = m_UIInfo.m_Button_pause.transform.localPosition;
                pos.y -= 80;
                m_UIInfo.m_Button_pause.transform.localPosition = pos;
            }
            if (!isVotex && s_bVortexUIFlag)
            {
                Vector3 pos = m_UIInfo.m_Button_pause.transform.localPosition;
                pos.y += 80;
                m_UIInfo.m_Button_pause.transform.localPosition = pos;
            }
        }
        s_bVortexUIFlag = isVotex;
    }

    void CleadMorePvpHeadUI()
    {
        // Destroys every cloned backup head and empties both maps.
        foreach (KeyValuePair<int, GameObject> item in m_MorePvpMyHead)
        {
            UnityEngine.Object.Destroy(item.Value);
        }
        m_MorePvpMyHead.Clear();
        foreach (KeyValuePair<int, GameObject> item in m_MorePvpEnemyHead)
        {
            UnityEngine.Object.Destroy(item.Value);
        }
        m_MorePvpEnemyHead.Clear();
    }

    void InitMorePvpHeadUI()
    {
        // Covers multi-hero PVP and PVE; the backup head group shows only in those modes.
        bool beInMorePVP = (SystemGlobal.isMorePVP() || SystemGlobal.isMorePVE());
        if (m_UIInfo.m_GameObject_BackupHeroNum.activeSelf != beInMorePVP)
        {
            m_UIInfo.m_GameObject_BackupHeroNum.SetActive(beInMorePVP);
        }
        List<int> listSecondTeamEnemy_MoreHero = CPVPEnter.Instance().m_listMoreHeroSecondTeam_Enemy;

        if (!beInMorePVP)
        {
            return;
        }
        if (m_UIInfo.m_GameObject_BackupHeroNum != null)
        {
            m_UIInfo.m_GameObject_BackupHeroNum.SetActive(true);
        }
        var my = m_UIInfo.m_GameObject_BackupHeroHeadMy.transform;
        var enemy = m_UIInfo.m_GameObject_BackupHeroHeadTarget.transform;
        MorePVPHeroHeadUI comp = my.GetComponent<MorePVPHeroHeadUI>();
        // The component and references are set on the templates only the first time, and the
        // templates are then hidden; clones below copy them.
        if (!comp)
        {
            comp = my.gameObject.AddComponent<MorePVPHeroHeadUI>();
            comp.m_heroHead = m_UIInfo.m_Hero_HeadIconMy;
            comp.m_heroQuality = m_UIInfo.m_Sprite_BackupHeroHeadQualityMy;

            my.gameObject.SetActive(false);

            comp = enemy.gameObject.AddComponent<MorePVPHeroHeadUI>();
            comp.m_heroHead = m_UIInfo.m_Hero_HeadIconTarget;
            comp.m_heroQuality = m_UIInfo.m_Sprite_BackupHeroHeadQualityTarget;

            enemy.gameObject.SetActive(false);
        }

        string strBachUpHero = string.Empty;
        CData_AttributeName_Element EnemyName = CData_AttributeName.GetInstance().GetValue_ByIndex("PvPMoreHeroTargetName");
        strBachUpHero = EnemyName.m_Name;

        string CurHeroName = CTools.Instance().GetStrTextTrim (UnitySystemConf.SystemData.m_strName);
        m_UIInfo.m_Label_BackupHeroMyName.text = CurHeroName + strBachUpHero;
        List<int> listSecondTeam = CPVPEnter.Instance().m_listMoreHeroSecondTeam;
        // My backup heads go to the right of the template, 50 units apart: the third sits at +100.
        for (int i = 0; i < listSecondTeam.Count; i++)
        {
            GameObject heroHead = UnityEngine.Object.Instantiate(my.gameObject) as GameObject;
            heroHead.SetActive(true);
            heroHead.transform.parent = m_UIInfo.m_GameObject_BackupHeroNum.transform;
            heroHead.transform.localPosition = my.localPosition + new Vector3(50 * i, 0, 0);
            heroHead.transform.localScale = my.localScale;
            comp = heroHead.GetComponent<MorePVPHeroHeadUI>();
            CData_Hero_Element hero = CData_Hero.GetInstance().GetValue_ByID(listSecondTeam[i]);
            comp.m_heroHead.spriteName = hero.m_HeadPic;
            comp.m_heroQuality.spriteName = StaticMethod.QualityRimName(UnitySystemConf.SystemData.m_heroInfos[listSecondTeam[i]].m_heroQuality);
            m_MorePvpMyHead.Add(listSecondTeam[i], heroHead);
        }

        PoolHeroDataDB cmptHero = CPVPEnter.Instance().m_CompetitorInfo_MoreHero;
        //敌方队伍头像
        string enemyLabel = CTools.Instance().GetStrTextTrim(cmptHero.m_szSrcName);
        m_UIInfo.m_Label_BackupHeroTargetName.text = enemyLabel + strBachUpHero;
        // Enemy heads go to the left in the same steps, and an enemy hero missing from the
        // competitor data gets quality 0.
        for (int i = 0; i < listSecondTeamEnemy_MoreHero.Count; i++)
        {
            GameObject heroHead = UnityEngine.Object.Instantiate(enemy.gameObject) as GameObject;
            heroHead.SetActive(true);
            heroHead.transform.parent = m_UIInfo.m_GameObject_BackupHeroNum.transform;
            heroHead.transform.localPosition = enemy.localPosition + new Vector3(-50 * i, 0, 0);
            heroHead.transform.localScale = enemy.localScale;
            comp = heroHead.GetComponent<MorePVPHeroHeadUI>();
           
            string head = StaticMethod.getEnemyTeamCfgHeadSpr(listSecondTeamEnemy_MoreHero[i]);
            comp.m_heroHead.spriteName = head;
            comp.m_heroHead.atlas = StaticMethod.GetHeadAtlas(head);
            int qualityLv = 0;
         
            if (cmptHero.m_heroInfos.ContainsKey(listSecondTeamEnemy_MoreHero[i]))
            {
                qualityLv = cmptHero.m_heroInfos[listSecondTeamEnemy_MoreHero[i]].m_heroQuality;
            }
            comp.m_heroQuality.spriteName = StaticMethod.QualityRimName(qualityLv);
            m_MorePvpEnemyHead.Add(listSecondTeamEnemy_MoreHero[i], heroHead);
        }
        // The next-hero marker shows while the enemy has backups.
        if (listSecondTeamEnemy_MoreHero.Count != 0 && m_UIInfo.m_Sprite_BackupHeroNext.gameObject.activeSelf == false)
        {
            m_UIInfo.m_Sprite_BackupHeroNext.gameObject.SetActive(true);
        }
    }

    public void RemoveMovePvpHeadUIMy(int heroId)
    {
        // Hides the named head and closes the gap: with A, B and C visible, removing B puts A at
        // +0 and C at +50.
        int nextPos = 0;

        foreach (KeyValuePair<int, GameObject> item in m_MorePvpMyHead)
        {
            if (!item.Value.activeSelf)
            {
                continue;
            }
            if (item.Key == heroId)
            {
                item.Value.SetActive(false);
                continue;
            }
            item.Value.transform.localPosition = m_UIInfo.m_GameObject_BackupHeroHeadMy.transform.localPosition + new Vector3(50 * nextPos, 0, 0);
            nextPos++;
        }
    }

    public void RemoveMovePvpHeadUIEnemy(int heroId)
    {
        int nextPos = 0;
        foreach (KeyValuePair<int, GameObject> item in m_MorePvpEnemyHead)
        {
            if (!item.Value.activeSelf)
            {
                continue;
            }
            if (item.Key == heroId)
            {
                item.Value.SetActive(false);
                continue;
            }
            item.Value.transform.localPosition = m_UIInfo.m_GameObject_BackupHeroHeadTarget.transform.localPosition + new Vector3(-50 * nextPos, 0, 0);
            nextPos++;
        }
        // When no enemy head is left the next-hero marker hides.
        if (nextPos == 0 && m_UIInfo.m_Sprite_BackupHeroNext.gameObject.activeSelf == true)
        {
            m_UIInfo.m_Sprite_BackupHeroNext.gameObject.SetActive(false);
        }
    }

    public void RefreshMorePvpBackUpTitle(int deadHeroId)
    {
        CData_Hero_Element Hero = CData_Hero.GetInstance().GetValue_ByID(deadHeroId);
        CData_AttributeName_Element titleText = CData_AttributeName.GetInstance().GetValue_ByIndex("BattleBackupHeroListTitle");

        CData_AttributeName_Element posText = CData_AttributeName.GetInstance().GetValue_ByIndex("BattlePos" + Hero.m_Pose);

        if (titleText.GetError() || posText.GetError()) return;
        // The title template is cut at "%s", and the result is position name, first piece, hero
        // name, second piece; the template must yield at least two pieces.
        string[] str = titleText.m_Name.Split(new string[] { 
				"%s"
			}, StringSplitOptions.RemoveEmptyEntries);
        m_UIInfo.m_Label_backupTitleText.text = posText.m_Name + str[0] + Hero.m_Name + str[1];
    }

    void InitMorePVPHead()
    {

        // Wraps the show object in a new empty parent carrying MorePvpHeadUI; CreateMorePvpHead
        // clones that parent as each banner.
        UIBattleMain.MorePvpHeadUI comp = m_UIInfo.m_GameObject_BackupHeroShow.GetComponent<UIBattleMain.MorePvpHeadUI>();
        if (comp)
        {
            return;
        }
        GameObject parent = new GameObject();
        parent.transform.parent = m_UIInfo.m_GameObject_BackupHeroShow.transform.parent;
        parent.transform.localScale = Vector3.one;
        parent.transform.localPosition = Vector3.zero;
        m_UIInfo.m_GameObject_BackupHeroShow.transform.parent = parent.transform;
        comp = parent.AddComponent<MorePvpHeadUI>();
        comp.m_Label_BackupHeroTitleText = m_UIInfo.m_Label_BackupHeroTitleText;
        comp.m_Sprite_FightShowHeroHead = m_UIInfo.m_Sprite_FightShowHeroHead;
        comp.m_Label_BackupHeroName = m_UIInfo.m_Label_BackupHeroName;
        comp.m_Sprite_FightShowBG = m_UIInfo.m_Sprite_FightShowBG;
    }

    void InitMorePVPHeadEnemy()
    {

        // Same wrapping for the enemy banner, with the enemy widget references.
        UIBattleMain.MorePvpHeadUI comp = m_UIInfo.m_GameObject_BackupHeroShowEnemy.GetComponent<UIBattleMain.MorePvpHeadUI>();
        if (comp)
        {
            return;
        }
        GameObject parent = new GameObject();
        parent.transform.parent = m_UIInfo.m_GameObject_BackupHeroShowEnemy.transform.parent;
        parent.transform.localScale = Vector3.one;
        parent.transform.localPosition = Vector3.zero;
        m_UIInfo.m_GameObject_BackupHeroShowEnemy.transform.parent = parent.transform;
        comp = parent.AddComponent<MorePvpHeadUI>();
        comp.m_Label_BackupHeroTitleText = m_UIInfo.m_Label_BackupHeroTitleTextEnemy;
        comp.m_Sprite_FightShowHeroHead = m_UIInfo.m_Sprite_FightShowHeroHeadEnemy;
        comp.m_Label_BackupHeroName = m_UIInfo.m_Label_BackupHeroNameEnemy;
        comp.m_Sprite_FightShowBG = m_UIInfo.m_Sprite_FightShowBGEnemy;
    }


    void ClearMorePvpHead()
    {
        // Destroys the banners of each side.
        for (int i = 0; i < m_MorePVPHead.Length; i++)
        {
            if (m_MorePVPHead[i] != null)
            {
                GameObject.Destroy(m_MorePVPHead[i]);
            }
        }
    }
    void ClearMorePvpHeadEnemy()
    {
        for (int i = 0; i < m_MorePVPHeadEnemy.Length; i++)
        {
            if (m_MorePVPHeadEnemy[i] != null)
            {
                GameObject.Destroy(m_MorePVPHeadEnemy[i]);
            }
        }
    }

    public void CreateMorePvpHeadEnemy(int heroId, string name)
    {
        // Does nothing once all three slots are used; otherwise it takes the first free slot,
        // defaulting to 0.
        if (m_curMorePvpHeadCountEnemy >= m_MorePVPHeadEnemy.Length)
        {
            return;
        }
        int posIndex = 0;
        for (int i = 0; i < m_MorePVPHeadEnemy.Length; i++)
        {
            if (m_MorePVPHeadEnemy[i] == null)
            {
                posIndex = i;
                break;
            }
        }
        GameObject preObj = m_UIInfo.m_GameObject_BackupHeroShowEnemy.transform.parent.gameObject;
        GameObject go = CreateMorePvpHead(preObj, heroId, posIndex, name);
        m_MorePVPHeadEnemy[posIndex] = go;
        // The count rises only when a banner was built, and DestroyObj lowers it when the banner
        // ends.
        if (go != null)
        {
            m_curMorePvpHeadCountEnemy++;
        }
    }

    public void CreateMorePvpHead(int heroId, string name)
    {
        if (m_curMorePvpHeadCount >= m_MorePVPHead.Length)
        {
            return;
        }
        int posIndex = 0;
        for (int i = 0; i < m_MorePVPHead.Length; i++)
        {
            if (m_MorePVPHead[i] == null)
            {
                posIndex = i;
                break;
            }
        }
        GameObject preObj = m_UIInfo.m_GameObject_BackupHeroShow.transform.parent.gameObject;
        GameObject go = CreateMorePvpHead(preObj, heroId, posIndex, name);
        m_MorePVPHead[posIndex] = go;
        if (go != null)
        {
            m_curMorePvpHeadCount++;
        }
    }

    private GameObject CreateMorePvpHead(GameObject preObj, int heroId, int posIndex, string name)
    {
        if (preObj == null)
        {
            return null;
        }
        // The clone hangs from the widget holder at y = -posIndex × 74 and plays its intro, which
        // leads to its own removal.
        GameObject go = UnityEngine.Object.Instantiate(preObj) as GameObject;
        go.SetActive(true);
        go.transform.parent = this.m_UIInfo.transform;
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = new Vector3(0, -posIndex * _morePvpHeadOff, 0);
        MorePvpHeadUI comp = go.GetComponent<MorePvpHeadUI>();
        // The banner head uses a sprite named from the hero id.
        comp.m_Sprite_FightShowHeroHead.spriteName = "battlehead_" + heroId;
        comp.m_Label_BackupHeroName.text = name;
        comp.InitPlayAnim();
        return go;
    }

    public void InitDarkHuntingReward()
    {
        // Resets to the plain grade icon with every other grade icon hidden.
        m_preRewardIcon = 0;
        this.m_rewardIcon[0].SetActive(true);
        for (int i = 1; i < this.m_rewardIcon.Length; i++)
        {
            this.m_rewardIcon[i].SetActive(false);
        }
    }

    void ShowPassInfo()
    {
        // Counts the non-zero monster ids of the first entry in m_MonsterCfg; up to six enemy
        // icons light, and the label reads current wave over the number of entries, e.g. "1/3".
        int[] passInfo = Mgr.Prop.WorldMap.Config.m_MonsterCfg;
        for (int j = 0; j < passInfo.Length; j++)
        {
            if (j == 0)
            {
                m_enemyNum = 0;
                CData_EctypeMonster_Element cdata = CData_EctypeMonster.GetInstance().GetValue_ByIndex(passInfo[j]);
                if (cdata.m_MonsterID1 != 0) m_enemyNum = m_enemyNum + 1;
                if (cdata.m_MonsterID2 != 0) m_enemyNum = m_enemyNum + 1;
                if (cdata.m_MonsterID3 != 0) m_enemyNum = m_enemyNum + 1;
                if (cdata.m_MonsterID4 != 0) m_enemyNum = m_enemyNum + 1;
                if (cdata.m_MonsterID5 != 0) m_enemyNum = m_enemyNum + 1;
                if (cdata.m_MonsterID6 != 0) m_enemyNum = m_enemyNum + 1;
            }
        }

        RefreshEctypePass();
        bool beRunStory = CLuaFightStoryLine.GetInstance().UpdateRun;
        if (!beRunStory)
        {
            // The wave label text is left alone while a story runs.
            m_UIInfo.m_Label_EctypePass.text = m_passCur + "/" + passInfo.Length;
        }
        ShowTime();
        //设置敌人数量
        for (int i = 0; i < m_enemyNum; i++)
        {
            if (m_enemyPerson[i])
            {
                m_enemyPerson[i].enabled = true;
            }
        }
        for (int i = m_enemyNum; i < m_enemyPerson.Length; i++)
        {
            if (m_enemyPerson[i])
            {
                m_enemyPerson[i].enabled = false;
            }
        }
        // The enemy bar refills, and the boss widgets are set up for the new wave.
        m_UIInfo.m_ProgressBar_EnemyHP.value = 1;
        InitBossHP();
    }

    void ShowPassChangeOut()
    {
        // The coroutine runs on the label's MonoBehaviour, since the panel itself is not a
        // component.
        m_UIInfo.m_Label_EctypePass.StartCoroutine(PassChangeOut());
    }
    IEnumerator PassChangeOut()
    {
        // The label stays for three seconds before the group 1 tweens take it out.
        yield return new WaitForSeconds(3);
        ShowPassChange(1);
    }

    void ShowPassChange(int group)
    {
        // Plays the tweens of one group and stops the rest; a running tween of that group means it
        // is already playing, so nothing restarts.
        UITweener[] uic = m_UIInfo.m_Label_EctypePass.GetComponentsInChildren<UITweener>();
        float deltime = 0;
        UITweener alphatween = null;
        foreach (UITweener go in uic)
        {
            if (group == go.tweenGroup)
            {
                if (go.enabled)
                {
                    return;
                }
                go.ResetToBeginning();
                go.PlayForward();

                // For group 0 the tween with the largest duration plus delay is chained to the
                // exit: among 0.5 + 0.2 and 1.0 + 0 the second is chosen.
                if (group == 0 && deltime < (go.duration + go.delay))
                {
                    deltime = (go.duration + go.delay);
                    alphatween = go;
                }
            }
            else
            {
                if (go.enabled)
                {
                    go.enabled = false;
                }
            }
        }
        if (alphatween)
        {
            alphatween.SetOnFinished(ShowPassChangeOut);
        }
    }

    /// <summary>
    /// 初始化boss血条数据
    /// </summary>
    void InitBossHP()
    {
        // Boss widgets start hidden; only a wave with a config entry and a monster whose model has
        // m_IsShowBlood equal to 1 shows them.
        m_UIInfo.m_GameObject_BuffResPic.gameObject.SetActive(false);
        m_UIInfo.m_GameObject_BuffResTip.SetActive(false);
        m_UIInfo.m_BossInfo.SetActive(false);
        m_boss = null;
        int[] cfg = Mgr.Prop.WorldMap.Config.m_MonsterCfg;
        int monsterIndex = cfg[m_BetterMain.curreWave - 1];
        // An entry of 0 means the wave has no monster config, so no boss bar.
        if (monsterIndex == 0)
            return;

        //EctypeMonster.CSV
        CData_EctypeMonster_Element modelCfg = CData_EctypeMonster.GetInstance().GetValue_ByIndex(monsterIndex);
        if (modelCfg.GetError())
        {
            ILog.Debug("EctypeMonster.CSV cannot find MonsterCfg, monsterid: " + monsterIndex + "--------ectypeId=" + Mgr.Prop.WorldMap.MapID);
            return;
        }
        bossId = 0;
        // The first non-zero monster id whose model shows blood becomes the boss; a missing
        // monster or model row stops the search with no boss.
        foreach (int monid in modelCfg.m_EnumAttr)
        {
            if (monid == 0) continue;
            CData_Monster_Element monsterModelCfg = CData_Monster.GetInstance().GetValue_ByID(monid);
            if (monsterModelCfg.GetError())
            {
                ILog.WarnFormat("monster csv error,monsterId={0}", monid);
                return;
            }
            if (monsterModelCfg.m_ModleID == 0) continue;
            //Monster.CSV
            CData_MonsterModle_Element elem = CData_MonsterModle.GetInstance().GetValue_ByModleID(monsterModelCfg.m_ModleID);
            if (elem.GetError())
            {
                UnityEngine.Debug.Log("miss---CData_MonsterModle_Element.csv----ModleID=" + monsterModelCfg.m_ModleID);
                return;
            }

            if (elem.m_IsShowBlood == 1)
            {
                bossId = monid;
                break;
            }
        }

        if (bossId != 0)
        {
            m_UIInfo.m_BossInfo.SetActive(true);
            m_UIInfo.m_GameObject_BuffResPic.gameObject.SetActive(true);
            SetBossData(bossId);

            foreach (BaseUnitAI monster in m_BetterMain.emenyAllList[m_BetterMain.curreWave - 1].emenyList)
            {
                if (null == monster)
                {
                    continue;
                }
                HeroProperty m_monster = monster.m_Pro;
                if (m_monster && m_monster.heroID == bossId)
                {
                    // A resistance of at least 1000 counts as full and lights the marker: 1000
                    // gives full alpha, 800 leaves 0.2.
                    SetBossStateUI(StateLogic.Enum_Special.flight, 1000f - m_monster.m_FloatRes <= 0f);
                    SetBossStateUI(StateLogic.Enum_Special.down, 1000f - m_monster.KickOffRes <= 0f);
                    SetBossStateUI(StateLogic.Enum_Special.crane, 1000f - m_monster.BitOffRes <= 0f);
                }
            }
        }
    }

    public void ShowPlayerBar(float curHp, int hurt)
    {
        // Rebuilt from every player instead of the arguments: HP 300 of 500 and 0 of 400 give 300
        // / 900, about 0.33, with negative HP counted as 0.
        float maxHPDef = 0;
        float curHPDef = 0;
        for (int i = 0; i < m_BetterMain.playerList.Count; i++)
        {
            HeroProperty m_player = m_BetterMain.playerList[i].GetComponent<HeroProperty>();
            maxHPDef = maxHPDef + m_player.maxHp;
            if (m_player.curHP > 0)
            {
                curHPDef = curHPDef + m_player.curHP;
            }
        }
        m_UIInfo.m_ProgressBar_OwnerHP.value = curHPDef / maxHPDef;
    }

    public void ShowEnemyBar(float curHp, int hurt)
    {
        float maxHPDef = 0;
        float curHPDef = 0;
        // Sums only the enemies of the wave at m_passCur - 1.
        List<BaseUnitAI> enemyList = m_BetterMain.emenyAllList[m_passCur - 1].emenyList;
        for (int i = 0; i < enemyList.Count; i++)
        {
            HeroProperty enemyProper = enemyList[i].GetComponent<HeroProperty>();
            maxHPDef = maxHPDef + enemyProper.maxHp;
            if (enemyProper.curHP > 0)
            {
                curHPDef = curHPDef + enemyProper.curHP;
            }
        }
        m_UIInfo.m_ProgressBar_EnemyHP.value = curHPDef / maxHPDef;
    }


    public void ShowNextPass()
    {
        // Advances only while waves remain; the MP timer stops and the buttons turn off until
        // StartNextPass starts the new wave.
        if (m_passCur < m_BetterMain.totleWave)
        {
            m_passCur = m_passCur + 1;
            m_BetterMain.GetComponent<StateController>().StopMPTimer();
            foreach (GameObject heroButton in m_heroButton)
            {
                heroButton.collider.enabled = false;
            }
            TopViewExit();
            LowerViewExit();

            m_BetterMain.TheNextWave();
        }
    }

    public void StartNextPass()
    {
        // The first wave slides the HUD in before the wave label plays.
        if (m_passCur == 1)
        {
            TopViewEnter();
            LowerViewEnter();
        }

        ShowPassChange(0);

        // A wave number past the config stops the setup here.
        if (m_passCur > Mgr.Prop.WorldMap.Config.m_MonsterCfg.Length)
        {
            return;
        }
        ShowPassInfo();

        TopViewEnter();
        LowerViewEnter();

        // The wave's limit comes from entry curreWave - 1 in milliseconds, e.g. 90000 gives 90
        // seconds; a missing row or entry gives 180.
        CData_EctypeCfg_Element element = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(Mgr.Prop.WorldMap.PassID);
        if (element.GetError() || element.m_TimeLimit.Length < m_BetterMain.curreWave)
        {
            WaveTime = 180;

            ILog.WarnFormat("ectype cfg err id=< {0} >Summon", Mgr.Prop.WorldMap.PassID);
        }
        else
        {
            WaveTime = element.m_TimeLimit[m_BetterMain.curreWave - 1] / 1000;
        }
        m_time = WaveTime;

        // Restarts MP charging and adds the per-wave attributes, then turns the buttons on again.
        m_BetterMain.GetComponent<StateController>().RestartMPTimer();
        m_BetterMain.GetComponent<StateController>().PassAddAtt();
        foreach (GameObject heroButton in m_heroButton)
        {
            heroButton.collider.enabled = true;
        }
        // Undoes the black tint HeroDeath may have set.
        m_UIInfo.m_Sprite_GunSkillPic.color = Color.white;
    }

    public void ShowMoney(int num)
    {
        m_moneyNum = m_moneyNum + num;
        // Formats the total with group separators of the current culture, e.g. 12345 as "12,345"
        // with English settings.
        m_UIInfo.m_Label_GetMoney.text = decimal.Parse(m_moneyNum.ToString()).ToString("n0");
    }

    public void RefreshTime()
    {
        // Each call removes one second and never goes below 0; the remaining time also goes to
        // EctypeCondition for its time condition.
        if (m_time <= 0)
        {
            return;
        }
        m_time = m_time - 1;
        if (m_time < 0)
        {
            m_time = 0;
        }

        EctypeCondition.s_EcPassTm = m_time;
        EctypeCondition.freshView(EctypeConditionType.PassLimitTime);

        ShowTime();
    }

    public void OnRewardIconPress(GameObject go, bool Pressed)
    {
        if (Pressed)
        {
            CData_EctypeActIndex_Element ectypeIndex = CData_EctypeActIndex.GetInstance().GetValue_ByEctypeID(Mgr.Prop.WorldMap.PassID);
            if (ectypeIndex.GetError())
            {
                return;
            }
            m_UIInfo.m_GameObject_NextReward.SetActive(true);

            m_UIInfo.m_GameObject_NextRewardIcon1.SetActive(false);
            m_UIInfo.m_GameObject_NextRewardIcon2.SetActive(false);
            m_UIInfo.m_GameObject_NextRewardIcon3.SetActive(false);

            m_UIInfo.m_GameObject_CurRewardIcon1.SetActive(false);
            m_UIInfo.m_GameObject_CurRewardIcon2.SetActive(false);
            m_UIInfo.m_GameObject_CurRewardIcon3.SetActive(false);

            // Each grade shows its reward row as current and the next row as next, with rows
            // stored as [item id, count] pairs; grade 5 has no next and hides that group.
            switch (m_curRewardGrade)
            {
                case (byte)1:
                    m_UIInfo.m_Label_CurValue.text = "D";
                    m_UIInfo.m_Label_NextValue.text = "C";
                    for (int i = 0; i < ectypeIndex.m_ShowReward1.Length; i++)
                    {
                        SetItemInfo(ectypeIndex.m_ShowReward1[i][0], ectypeIndex.m_ShowReward1[i][1], true, i);
                    }
                    for (int i = 0; i < ectypeIndex.m_ShowReward2.Length; i++)
                    {
                        SetItemInfo(ectypeIndex.m_ShowReward2[i][0], ectypeIndex.m_ShowReward2[i][1], false, i);
                    }
                    break;
                case (byte)2:
                    m_UIInfo.m_Label_CurValue.text = "C";
                    m_UIInfo.m_Label_NextValue.text = "B";
                    for (int i = 0; i < ectypeIndex.m_ShowReward2.Length; i++)
                    {
                        SetItemInfo(ectypeIndex.m_ShowReward2[i][0], ectypeIndex.m_ShowReward2[i][1], true, i);
                    }
                    for (int i = 0; i < ectypeIndex.m_ShowReward3.Length; i++)
                    {
                        SetItemInfo(ectypeIndex.m_ShowReward3[i][0], ectypeIndex.m_ShowReward3[i][1], false, i);
                    }
                    break;
                case (byte)3:
                    m_UIInfo.m_Label_CurValue.text = "B";
                    m_UIInfo.m_Label_NextValue.text = "A";
                    for (int i = 0; i < ectypeIndex.m_ShowReward3.Length; i++)
                    {
                        SetItemInfo(ectypeIndex.m_ShowReward3[i][0], ectypeIndex.m_ShowReward3[i][1], true, i);
                    }
                    for (int i = 0; i < ectypeIndex.m_ShowReward4.Length; i++)
                    {
                        SetItemInfo(ectypeIndex.m_ShowReward4[i][0], ectypeIndex.m_ShowReward4[i][1], false, i);
                    }
                    break;
                case (byte)4:
                    m_UIInfo.m_Label_CurValue.text = "A";
                    m_UIInfo.m_Label_NextValue.text = "S";
                    for (int i = 0; i < ectypeIndex.m_ShowReward4.Length; i++)
                    {
                        SetItemInfo(ectypeIndex.m_ShowReward4[i][0], ectypeIndex.m_ShowReward4[i][1], true, i);
                    }
                    for (int i = 0; i < ectypeIndex.m_ShowReward5.Length; i++)
                    {
                        SetItemInfo(ectypeIndex.m_ShowReward5[i][0], ectypeIndex.m_ShowReward5[i][1], false, i);
                    }
                    break;
                case (byte)5:
                    m_UIInfo.m_Label_CurValue.text = "S";
                    m_UIInfo.m_GameObject_NextReward.SetActive(false);
                    for (int i = 0; i < ectypeIndex.m_ShowReward5.Length; i++)
                    {
                        SetItemInfo(ectypeIndex.m_ShowReward5[i][0], ectypeIndex.m_ShowReward5[i][1], true, i);
                    }
                    for (int i = 0; i < ectypeIndex.m_ShowReward5.Length; i++)
                    {
                        SetItemInfo(ectypeIndex.m_ShowReward5[i][0], ectypeIndex.m_ShowReward5[i][1], false, i);
                    }
                    break;
                default:
                    break;
            }
        }
        else
        {
            // Releasing destroys the spawned icons; the panel hides with the last line.
            for (int i = 0; i < m_curRewardItem.Count; i++)
            {
                UnityEngine.GameObject.Destroy(m_curRewardItem[i]);
            }
            for (int i = 0; i < m_nextRewardItem.Count; i++)
            {
                UnityEngine.GameObject.Destroy(m_nextRewardItem[i]);
            }
        }
        m_UIInfo.m_GameObject_ShowReward.SetActive(Pressed);
    }

    public void SetItemInfo(int id, int num, bool curReward, int i)
    {
        // Asks the prefab pool for an item icon; with none returned nothing is shown.
        GameObject itemGo = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, null);
        if (null == itemGo)
        {
            return;
        }
        itemGo.AddComponent<UIEquipPro>().SetItemPro(id);
        itemGo.GetComponent<UIEquipPro>().ShowNum(num, true);
        itemGo.SetActive(true);
        if (curReward)
        {
            // Only the first three rewards of a row get a slot; later ones get no slot parent.
            switch (i)
            {
                case 0:
                    m_UIInfo.m_GameObject_CurRewardIcon1.SetActive(true);
                    itemGo.transform.parent = m_UIInfo.m_CurRewardIconPos1.transform;
                    m_UIInfo.m_Label_CurRewardNum1.text = "X" + num;
                    break;
                case 1:
                    m_UIInfo.m_GameObject_CurRewardIcon2.SetActive(true);
                    itemGo.transform.parent = m_UIInfo.m_CurRewardIconPos2.transform;
                    m_UIInfo.m_Label_CurRewardNum2.text = "X" + num;
                    break;
                case 2:
                    m_UIInfo.m_GameObject_CurRewardIcon3.SetActive(true);
                    itemGo.transform.parent = m_UIInfo.m_CurRewardIconPos3.transform;
                    m_UIInfo.m_Label_CurRewardNum3.text = "X" + num;
                    break;
                default:
                    break;
            }
            m_curRewardItem.Add(itemGo);

        }
        else
        {
            switch (i)
            {
                case 0:
                    m_UIInfo.m_GameObject_NextRewardIcon1.SetActive(true);
                    itemGo.transform.parent = m_UIInfo.m_NextRewardIconPos1.transform;
                    m_UIInfo.m_Label_NextRewardNum1.text = "X" + num;
                    break;
                case 1:
                    m_UIInfo.m_GameObject_NextRewardIcon2.SetActive(true);
                    itemGo.transform.parent = m_UIInfo.m_NextRewardIconPos2.transform;
                    m_UIInfo.m_Label_NextRewardNum2.text = "X" + num;
                    break;
                case 2:
                    m_UIInfo.m_GameObject_NextRewardIcon3.SetActive(true);
                    itemGo.transform.parent = m_UIInfo.m_NextRewardIconPos3.transform;
                    m_UIInfo.m_Label_NextRewardNum3.text = "X" + num;
                    break;
                default:
                    break;
            }
            m_nextRewardItem.Add(itemGo);
        }
        // Sets the icon's local position and scales it to 0.6 under its slot.
        itemGo.transform.localPosition = Vector3.one;
        itemGo.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
    }

    public void RefreshDarkHuntingAppearance()
    {
        // Only Activity14 to Activity17 use the hunting grade bars.
        if (Mgr.Prop.WorldMap.Difficulty != EctypeType.Activity14 && Mgr.Prop.WorldMap.Difficulty != EctypeType.Activity15
            && Mgr.Prop.WorldMap.Difficulty != EctypeType.Activity16 && Mgr.Prop.WorldMap.Difficulty != EctypeType.Activity17)
        {
            return;
        }
        m_UIInfo.m_ProgressBar_A2S.value = 0;
        m_UIInfo.m_ProgressBar_B2A.value = 0;
        m_UIInfo.m_ProgressBar_C2B.value = 0;
        m_UIInfo.m_ProgressBar_D2C.value = 0;

        if (null != this.m_BetterMain)
        {
            CData_EctypeActIndex_Element ectypeIndex = CData_EctypeActIndex.GetInstance().GetValue_ByEctypeID(Mgr.Prop.WorldMap.PassID);
            if (ectypeIndex.GetError())
            {
                return;
            }

            // The damage percent picks the first region containing it, and that region's bar fills
            // from its lower bound.
            byte curHPPercent = m_BetterMain.GetAllEnemyHpHurtPercent();

            if (ectypeIndex.m_HitRegion1.Length < 2 || ectypeIndex.m_HitRegion2.Length < 2 || ectypeIndex.m_HitRegion3.Length < 2 || ectypeIndex.m_HitRegion4.Length < 2 || ectypeIndex.m_HitRegion5.Length < 2)
            {
                return;
            }
            int rewardIconIndex = 0;
            // Worked example: region [0,20] and 10 percent gives 100 / 20 = 5 by integer division,
            // so the bar is 1 - 10 × 5 / 100 = 0.5.
            if (ectypeIndex.m_HitRegion1[0] <= curHPPercent && ectypeIndex.m_HitRegion1[1] >= curHPPercent)
            {
                m_curRewardGrade = 1;
                m_UIInfo.m_ProgressBar_D2C.value = 1f - curHPPercent * (100 / (ectypeIndex.m_HitRegion1[1] - ectypeIndex.m_HitRegion1[0])) / 100f;
                m_UIInfo.m_ProgressBar_C2B.value = 1f;
                rewardIconIndex = 0;
            }
            else if (ectypeIndex.m_HitRegion2[0] <= curHPPercent && ectypeIndex.m_HitRegion2[1] >= curHPPercent)
            {
                // The grade text plays only when the grade rises, not on every HP change inside a
                // region.
                if (m_curRewardGrade < 2)
                {
                    CData_AttributeName_Element element = DataHelper.GetValue_ByIndex_AttributeName("BattleHuntingDamageC");
                    if (!element.GetError())
                    {
                        ShowHurtText(element.m_Name);
                    }
                }
                m_curRewardGrade = 2;
                // Offset from the end of the region below: regions [0,20] and [21,40] with 30
                // percent give 100 / 19 = 5, so 1 - (30 - 20) × 5 / 100 = 0.5.
                m_UIInfo.m_ProgressBar_C2B.value = 1f - (curHPPercent - ectypeIndex.m_HitRegion1[1]) * (100 / (ectypeIndex.m_HitRegion2[1] - ectypeIndex.m_HitRegion2[0])) / 100f;
                m_UIInfo.m_ProgressBar_B2A.value = 1f;
                rewardIconIndex = 1;
            }
            else if (ectypeIndex.m_HitRegion3[0] <= curHPPercent && ectypeIndex.m_HitRegion3[1] >= curHPPercent)
            {
                if (m_curRewardGrade < 3)
                {
                    CData_AttributeName_Element element = DataHelper.GetValue_ByIndex_AttributeName("BattleHuntingDamageB");
                    if (!element.GetError())
                    {
                        ShowHurtText(element.m_Name);
                    }
                }
                m_curRewardGrade = 3;
                m_UIInfo.m_ProgressBar_B2A.value = 1f - (curHPPercent - ectypeIndex.m_HitRegion2[1]) * (100 / (ectypeIndex.m_HitRegion3[1] - ectypeIndex.m_HitRegion3[0])) / 100f;
                m_UIInfo.m_ProgressBar_A2S.value = 1f;
                rewardIconIndex = 2;
            }
            else if (ectypeIndex.m_HitRegion4[0] <= curHPPercent && ectypeIndex.m_HitRegion4[1] >= curHPPercent)
            {
                if (m_curRewardGrade < 4)
                {
                    CData_AttributeName_Element element = DataHelper.GetValue_ByIndex_AttributeName("BattleHuntingDamageA");
                    if (!element.GetError())
                    {
                        ShowHurtText(element.m_Name);
                    }
                }
                m_curRewardGrade = 4;
                m_UIInfo.m_ProgressBar_A2S.value = 1f - (curHPPercent - ectypeIndex.m_HitRegion3[1]) * (100 / (ectypeIndex.m_HitRegion4[1] - ectypeIndex.m_HitRegion4[0])) / 100f;
                rewardIconIndex = 3;
            }
            else if (ectypeIndex.m_HitRegion5[0] <= curHPPercent && ectypeIndex.m_HitRegion5[1] >= curHPPercent)
            {
                if (m_curRewardGrade < 5)
                {
                    CData_AttributeName_Element element = DataHelper.GetValue_ByIndex_AttributeName("BattleHuntingDamageS");
                    if (!element.GetError())
                    {
                        ShowHurtText(element.m_Name);
                    }
                }
                m_curRewardGrade = 5;
                rewardIconIndex = 4;
            }

            // Hides the icons from the previous index up to but not including the new one, then
            // shows the new one.
            if (m_preRewardIcon != rewardIconIndex)
            {
                for (int i = m_preRewardIcon; i < rewardIconIndex; i++)
                {
                    this.m_rewardIcon[i].SetActive(false);
                }
                this.m_rewardIcon[rewardIconIndex].SetActive(true);
                m_preRewardIcon = rewardIconIndex;
            }
        }

        float curHP = 0;
        List<float> HpStatus = m_BetterMain.GetAllEnemyHpStatus();
        // The damage label shows the first HP status value, or 0 when fewer than two values are
        // returned.
        if (HpStatus.Count >= 2)
        {
            curHP = HpStatus[0];
        }
        m_UIInfo.m_Label_CurDamage.text = curHP.ToString();

    }

    void ShowHurtText(string st)
    {
        m_UIInfo.m_Label_DynamicDamage.text = st;

        // Both tweens restart so each grade message plays in full even if the last one is still
        // running.
        TweenAlpha tween = m_UIInfo.m_Label_DynamicDamage.gameObject.GetComponent<TweenAlpha>();
        tween.ResetToBeginning();
        tween.PlayForward();
        TweenPosition positionTween = m_UIInfo.m_Label_DynamicDamage.gameObject.GetComponent<TweenPosition>();
        positionTween.ResetToBeginning();
        positionTween.PlayForward();

    }

    void ShowTime()
    {
        string second = string.Empty;
        // Pads seconds to two digits: 125 seconds gives "02:05".
        if ((m_time % 60) < 10)
        {
            second = "0";
        }
        m_UIInfo.m_Label_EctypeTime.text = "0" + m_time / 60 + ":" + second + m_time % 60;
        m_UIInfo.m_Label_PVPTime.text = m_UIInfo.m_Label_EctypeTime.text;
        m_UIInfo.m_Label_EctypeTime.color = Color.white;
        m_UIInfo.m_Label_PVPTime.color = Color.white;
        UITweener et1 = m_UIInfo.m_Label_EctypeTime.GetComponent<UITweener>();
        UITweener et2 = m_UIInfo.m_Label_PVPTime.GetComponent<UITweener>();
        // In the last 20 seconds both time labels play their tween; above that they stop.
        if (m_time <= 20)
        {
            if (!et1.enabled)
            {
                et1.PlayForward();
            }
            if (!et2.enabled)
            {
                et2.PlayForward();
            }
        }
        else
        {
            if (et1.enabled)
            {
                et1.enabled = false;
            }
            if (et2.enabled)
            {
                et2.enabled = false;
            }
        }
    }

    public void HeroDeath(GameObject go)
    {
        if (!m_UIView)
        {
            return;
        }
        RoleStates states = go.GetComponent<RoleStates>();
        if (states == null)
        {
            return;
        }
        if (states.m_UIButton == null)
        {
            return;
        }
        // A button missing from m_heroIndex gives a slot at or past the key count, and the check
        // below returns only when that is past the last button.
        int btnind = skillbtn2UIIdx(states.m_UIButton);
        if (btnind >= m_heroButton.Length)
        {
            return;
        }
        // Hides every widget of the dead hero's slot and disables its button.
        m_heroButton[btnind].collider.enabled = false;
        bool beHide = true;
        if (m_heroPic[btnind].gameObject.activeSelf == beHide)
        {
            m_heroPic[btnind].gameObject.SetActive(!beHide);
        }
        if (m_heroQuality[btnind].gameObject.activeSelf == beHide)
        {
            m_heroQuality[btnind].gameObject.SetActive(!beHide);
        }
        if (m_heroHpBar[btnind].gameObject.activeSelf == beHide)
        {
            m_heroHpBar[btnind].gameObject.SetActive(!beHide);
        }
        if (m_heroSkillType[btnind].gameObject.activeSelf == beHide)
        {
            m_heroSkillType[btnind].gameObject.SetActive(!beHide);
        }
        if (m_heroSkillTypeText[btnind].gameObject.activeSelf == beHide)
        {
            m_heroSkillTypeText[btnind].gameObject.SetActive(!beHide);
        }
        if (m_heroMPCharge[btnind].gameObject.activeSelf == beHide)
        {
            m_heroMPCharge[btnind].gameObject.SetActive(!beHide);
        }
        if (m_SkillReadyLQ[btnind].gameObject.activeSelf == beHide)
        {
            m_SkillReadyLQ[btnind].gameObject.SetActive(!beHide);
        }
        // Turns off the last lit person icon, not the dead hero's slot: 5 heroes dimming one
        // leaves icons 0 to 3 lit.
        m_heroNum--;
        if (m_heroNum >= 0)
        {
            m_heroPerson[m_heroNum].enabled = false;
        }

        HeroProperty heroProperty = go.GetComponent<HeroProperty>();
        // A hero whose heroID is 1 darkens the gun button.
        if (heroProperty.heroID == 1)
            m_UIInfo.m_Sprite_GunSkillPic.color = Color.black;
    }

    public void EnemyDeath(GameObject go)
    {
        // Turns off the icon at the new count: 3 enemies become 2 and icon 2 turns off.
        m_enemyNum--;
        if (m_enemyNum >= 0)
        {
            m_enemyPerson[m_enemyNum].enabled = false;
        }
    }
    public void SkillEffect(GameObject pos)
    {
        // A missing effect resource is logged and nothing is spawned.
        UnityEngine.Object eff = Game.ResourceManager.Instance.TryGetResObj(m_effect_nuqi3, null, null, true, true, ResMgr.Resource.UFResUseType.Prefab_GeneralArt);
        if (!eff)
        {
            Debug.Log("assets---" + m_effect_nuqi3 + "---miss");
            return;
        }
        GameObject go = UnityEngine.Object.Instantiate(eff, pos.transform.position, Quaternion.identity) as GameObject;
        go.transform.parent = pos.transform;
        int btnInd = 0;
        // A pos that is no skill button falls back to slot 0 for draw order.
        for (int i = 0; i < m_heroButton.Length; i++)
        {
            if (pos == m_heroButton[i])
            {
                btnInd = i;
                break;
            }
        }
        ChangeRenderQueue.SetGoBeforeTarget(go, m_heroQuality[btnInd]);
    }

    public bool Skill(GameObject go)
    {
        // Outside fighting it reports success without doing anything.
        if (m_BetterMain.m_Fighting)
        {
            if (null == go)
            {
                return false;
            }
            if (!m_heroIndex.ContainsKey(go))
            {
                return false;
            }
            int ind = m_heroIndex[go];
            BaseUnitAI hero = m_BetterMain.playerList[ind];
            if (!hero.canUseActiveSkill())
            {
                return false;
            }
            HeroProperty m_hero = hero.m_Pro;
            // A hero with MP below full cannot cast, so false tells the caller nothing started.
            if (m_hero != null && m_hero.curMP < m_hero.m_Mp)
            {
                return false;
            }
            hero.isGunSkill = false;
            // Casting clears the deferred request for this hero, so checkFireCatched will not fire
            // it again.
            if (m_CatchActSkillObj == hero.gameObject)
            {
                m_CatchActSkillObj = null;
            }
            int uiInd = skillbtn2UIIdx(go);
            return hero.SkillStart(m_heroMPCharge[uiInd], go, -1);
        }
        return true;
    }

    public void OnSkillBtnClick(GameObject btn)
    {
        // PVP ignores taps on skill buttons.
        if (SystemGlobal.s_BattleType == BattleType.BaType_PVP)
        {
            return;
        }
        if (null == m_BetterMain || !m_BetterMain.m_Fighting)
        {
            return;
        }
        if (!m_heroIndex.ContainsKey(btn))
        {
            return;
        }

        int ind = m_heroIndex[btn];
        BaseUnitAI hero = m_BetterMain.playerList[ind];
        if (!hero.canUseActiveSkill())
        {
            return;
        }
        HeroProperty m_hero = hero.m_Pro;
        if (m_hero != null && m_hero.curMP < m_hero.m_Mp)
        {
            return;
        }
        // The skill is queued through BetterMain with gun index -1 (no gun) instead of cast here.
        m_BetterMain.setTryAcSklID((byte)m_hero.heroID, -1);
    }

    public void checkFireCatched(GameObject hero)
    {
        // Acts only for the hero stored in m_CatchActSkillObj, and not while the screen is locked.
        if (null == m_CatchActSkillObj || m_CatchActSkillObj != hero)
        {
            return;
        }
        if (m_BetterMain.isLockScr())
        {
            return;
        }
        BaseUnitAI cm = hero.GetComponent<BaseUnitAI>();
        if (!cm.canUseActiveSkill())
        {
            return;
        }
        HeroProperty property = hero.GetComponent<HeroProperty>();
        // A hero without full MP drops the request instead of waiting.
        if (property.curMP < property.m_Mp)
        {
            m_CatchActSkillObj = null;
            return;
        }
        RoleStates states = hero.GetComponent<RoleStates>();
        Skill(states.m_UIButton);
    }

    public void OnGunBtnClick(GameObject btn)
    {
        if (SystemGlobal.s_BattleType == BattleType.BaType_PVP)
        {
            return;
        }
        GunSkillData gunData = GunSkillData.GetInstance();
        // With no gun a tip shows and nothing fires.
        if (!gunData.GetBeHaveGun())
        {
            //没枪不让放
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10029);
            return;
        }
        int hvGunCnt = gunData.GetHaveGunCount();
        // The charge bar must be full and rage full, and the battle must be fighting.
        if (!m_UIInfo || !m_UIInfo.m_Foreground_ChargeBar || m_UIInfo.m_Foreground_ChargeBar.fillAmount < 1f)
        {
            return; 
        }
        if (null == m_BetterMain || !m_BetterMain.scller.isRageFull())
        {
            return;
        }
        if (null == m_BetterMain || !m_BetterMain.m_Fighting)
        {
            return;
        }
        int cfgLen = null != m_gunSkillCfg ? m_gunSkillCfg.Length : 0;
        // The stored index may pass the gun count after ChangeNextGun, so it wraps: index 5 with 3
        // guns gives 2.
        int cfgIdx = m_curGunSkillIndex % hvGunCnt;
        if (cfgIdx >= cfgLen)
        {
            return;
        }
        if (null == m_gunSkillCfg[cfgIdx])
        {
            return;
        }
        GameObject gnObj = m_BetterMain.gunHero;
        if (!gnObj)
        {
            return;
        }
        BaseUnitAI cm = gnObj.GetComponent<BaseUnitAI>();
        if (!cm.canUseActiveSkill())
        {
            return;
        }
        int gunIdx = 0;
        gunIdx = m_curGunSkillIndex % hvGunCnt;
        // A null btn fires at once through gunSkill; a tap queues the gun skill through
        // BetterMain.
        if (null == btn)
        {
            gunSkill(gunIdx);
        }
        else
        {
            m_BetterMain.setTryAcSklID(cm.m_Pro.heroID, gunIdx);
        }
    }

    public bool gunSkill(int gunIdx)
    {
        GunSkillData gunData = GunSkillData.GetInstance();
        int hvGunCnt = gunData.GetHaveGunCount();
        if (hvGunCnt < 1)
        {
            return false;
        }
        // A negative index picks the selected gun the same way as above.
        if (gunIdx < 0)
        {
            gunIdx = m_curGunSkillIndex % hvGunCnt;
        }
        if (m_BetterMain && m_BetterMain.m_Fighting)
        {
            GameObject gnObj = m_BetterMain.gunHero;
            // A missing gun hero or PlayerTeamAI returns true, reporting the request as done
            // though nothing fired.
            if (!gnObj)
            {
                return true;
            }
            PlayerTeamAI cm = gnObj.GetComponent<PlayerTeamAI>();
            if (null == cm)
            {
                return true;
            }
            if (!cm.canUseActiveSkill())
            {
                return false;
            }
            cm.isGunSkill = true;
            RoleStates states = gnObj.GetComponent<RoleStates>();
            if (null == states || null == states.m_UIButton)
            {
                return false;
            }
            int uiI = skillbtn2UIIdx(states.m_UIButton);
            if (uiI < 0 || uiI >= m_heroMPCharge.Length)
            {
                return false;
            }
            // The gun hero's own slot supplies the charge sprite, and rage resets only when the
            // skill started.
            if (cm.SkillStart(m_heroMPCharge[uiI], null, gunIdx))
            {
                m_BetterMain.GetComponent<StateController>().RageReset();
                return true;

            }
            return false;
        }
        return false;
    }

    public int GetButton(GameObject go)
    {
        if (go == null)
        {
            return -1;
        }
        BaseUnitAI buai = go.GetComponent<BaseUnitAI>();
        // Summons have no button, so they return -1.
        if (buai.IsSummon)
        {
            return -1;
        }

        for (int i = 0; i < m_BetterMain.playerList.Count; i++)
        {
            if (i >= m_heroButton.Length)
            {
                break;
            }
            // Uses the player index as the slot and binds the role to that button and effect
            // position.
            if (m_BetterMain.playerList[i].gameObject == go)
            {
                RoleStates states = go.GetComponent<RoleStates>();
                states.m_UIButton = m_heroButton[i];
                states.m_effPos = m_effPos[i].transform;
                return i;
            }
        }

        return -1;
    }

    public void LifeChange(HeroProperty heroProperty)
    {
        // At zero HP the role stops updating and the death routine for its side runs; the hunting
        // bars refresh on every HP change.
        if (heroProperty.curHP <= 0)
        {
            RoleStates states = heroProperty.GetComponent<RoleStates>();
            states.enabled = false;

            if (states.isplayer)
            {
                HeroDeath(heroProperty.gameObject);
            }
            else
            {
                EnemyDeath(heroProperty.gameObject);
            }
        }
        RefreshDarkHuntingAppearance();
    }

    public void PlaySkillMusic()
    {
        // Destroying the last sound first means only one plays.
        if (m_music)
        {
            UnityEngine.GameObject.Destroy(m_music);
        }
        m_music = MusicPlayer.StartPlayMusic("Sounds/Other/HeroPowerRedy", false, 1.0f, true);
    }

    public void ButtonAnimForward(GameObject go)
    {
        // Needs at least two TweenPosition components on go; forward plays both, reverse only the
        // first.
        TweenPosition[] anim = go.GetComponents<TweenPosition>();
        anim[0].PlayForward();
        anim[1].PlayForward();
    }

    public void ButtonAnimReverse(GameObject go)
    {
        TweenPosition[] anim = go.GetComponents<TweenPosition>();
        anim[0].PlayReverse();
    }

    public GameObject PlayerFromSkillButton(GameObject btn)
    {
        // Unknown buttons and player indexes past the list give null.
        if (btn == null || !m_heroIndex.ContainsKey(btn))
        {
            return null;
        }
        int ind = m_heroIndex[btn];
        if (m_BetterMain.playerList.Count <= ind)
        {
            return null;
        }
        return m_BetterMain.playerList[ind].gameObject;
    }

    public void CheckSkillBtnState(GameObject btn)
    {
        if (btn == null)
        {
            return;
        }
        if (!m_heroIndex.ContainsKey(btn))
        {
            return;
        }
        int plyrIdx = m_heroIndex[btn];
        int uiIdx = skillbtn2UIIdx(btn);
        if (uiIdx >= m_heroButton.Length)
        {
            return;
        }
        GameObject go = m_BetterMain.playerList[plyrIdx].gameObject;
        BaseUnitAI cm = go.GetComponent<BaseUnitAI>();
        // The collider follows whether the active skill is usable; the ready effect and full alpha
        // also need full MP.
        bool isActSklAvl = cm.canUseActiveSkill();
        btn.collider.enabled = isActSklAvl;
        RoleStates states = go.GetComponent<RoleStates>();
        HeroProperty proper = go.GetComponent<HeroProperty>();
        bool isMpEnough = (isActSklAvl && proper.curMP >= proper.m_Mp);
        if (null != states.m_effect_2)
        {
            states.m_effect_2.SetActive(isMpEnough);
        }
        // The skill type sprite copies the alpha of the solid head when ready, otherwise of the
        // transparent one.
        float trans = isMpEnough ? m_heroPic[uiIdx].alpha : m_heroPic2[uiIdx].alpha;
        m_heroSkillType[uiIdx].alpha = trans;
        // The main hero's button also tints the gun button black when its skill is blocked.
        if (proper.heroID == Data_HeroProperty.MainHeroID)
        {
            m_UIInfo.m_Sprite_GunSkillPic.color = isActSklAvl ? Color.white : Color.black;
        }
        // A ready hero also gets its deferred skill fired.
        if (isMpEnough)
        {
            checkFireCatched(go);
        }
    }

    public int skillbtn2PlayerIdx(GameObject btn)
    {
        // Returns the playerList index, or -1 for an unknown button.
        if (!m_heroIndex.ContainsKey(btn))
        {
            return -1;
        }
        int plyr = m_heroIndex[btn];
        return plyr;
    }

    private int skillbtn2UIIdx(GameObject btn)
    {
        // The slot is the button's place among the keys; an unknown button returns the key count,
        // e.g. 3 with three buttons mapped, so callers check the result against
        // m_heroButton.Length.
        int uiIdx = 0;
        foreach (var item in m_heroIndex.Keys)
        {
            if (item == btn)
            {
                return uiIdx;
            }
            ++uiIdx;
        }
        return uiIdx;
    }

    public void TopViewEnter()
    {
        if (m_UIInfo)
        {
            // Half second slides: the top group enters at y 0 and exits to y 200.
            TweenPosition.Begin(m_UIInfo.m_GameObject_TopGroup, 0.5f, Vector3.zero).PlayForward();
        }
    }
    public void TopViewExit()
    {
        if (m_UIInfo)
        {
            TweenPosition.Begin(m_UIInfo.m_GameObject_TopGroup, 0.5f, new Vector3(0f, 200f, 0f)).PlayForward();
        }
    }

    public void LowerViewEnter()
    {
        if (m_UIInfo)
        {
            // The buttons and gun group slide together, exiting to y -200.
            TweenPosition.Begin(m_UIInfo.m_GameObject_ButtonGroup, 0.5f, Vector3.zero).PlayForward();
            TweenPosition.Begin(m_UIInfo.m_GunSkill, 0.5f, Vector3.zero).PlayForward();
        }
    }

    public void LowerViewExit()
    {
        if (m_UIInfo)
        {
            TweenPosition.Begin(m_UIInfo.m_GameObject_ButtonGroup, 0.5f, new Vector3(0f, -200f, 0f)).PlayForward();
            TweenPosition.Begin(m_UIInfo.m_GunSkill, 0.5f, new Vector3(0f, -200f, 0f)).PlayForward();
        }
    }

    /// <summary>
    /// 执行界面切换之前，必须做的事情
    /// </summary>
    void InitTopLowerUI()
    {
        if (m_UIInfo)
        {            
            // Zero duration snaps each group off screen, so the first entry always starts from the
            // same place.
            TweenPosition.Begin(m_UIInfo.m_GameObject_TopGroup, 0f, new Vector3(0f, 200f, 0f)).PlayForward();
            TweenPosition.Begin(m_UIInfo.m_GameObject_ButtonGroup, 0f, new Vector3(0f, -200f, 0f)).PlayForward();
            TweenPosition.Begin(m_UIInfo.m_GunSkill, 0f, new Vector3(0f, -200f, 0f)).PlayForward();
        }
    }

    public void ShowButtonEffect(RoleStates go)
    {
        // Nothing is spawned while the button group is hidden.
        if (!m_UIInfo.m_GameObject_ButtonGroup.activeSelf)
        {
            return;
        }
        int btnInd = skillbtn2UIIdx(go.m_UIButton);
        if (btnInd < 0)
        {
            return;
        }
        Vector3 btnpos = go.m_UIButton.transform.position;
        // The first ready effect and sound play once per role, when it first becomes ready.
        if (go.effectIsFirst)
        {
            go.effectIsFirst = false;
            UnityEngine.Object eff = Game.ResourceManager.Instance.TryGetResObj(m_effect_nuqi1, null, null, true, true, ResMgr.Resource.UFResUseType.Prefab_GeneralArt);
            if (eff != null)
            {
                go.m_effect_1 = UnityEngine.Object.Instantiate(eff, go.m_effPos.position, Quaternion.identity) as GameObject;
                ChangeRenderQueue.SetGoBeforeTarget(go.m_effect_1, m_heroPic[btnInd]);
            }
            UIBattleMain.Instance().PlaySkillMusic();
        }

        // The second effect is created once and kept in m_SkillEffect for cleanup; later calls
        // reactivate it.
        if (go.m_effect_2 == null)
        {
            UnityEngine.Object eff = Game.ResourceManager.Instance.TryGetResObj(m_effect_nuqi2, null, null, true, true, ResMgr.Resource.UFResUseType.Prefab_GeneralArt);
            if (eff != null)
            {
                go.m_effect_2 = UnityEngine.Object.Instantiate(eff, btnpos, Quaternion.identity) as GameObject;
                go.m_effect_2.transform.parent = go.m_UIButton.transform;
                ChangeRenderQueue.SetGoBeforeTarget(go.m_effect_2, m_heroPic[btnInd]);
                this.m_SkillEffect.Add(go.m_effect_2);
            }
        }
        else if (go.m_effect_2 != null)
        {
            go.m_effect_2.SetActive(true);
        }
    }

    void GunSkillPass(GameObject go, bool isPressed)
    {
        if (SystemGlobal.s_BattleType == BattleType.BaType_PVP)
        {
            return;
        }
        // Press arms one drag step, and release applies the selection.
        if (isPressed)
        {
            bDarg = true;
        }
        else
        {
            SetDragOverEvent();
            bDarg = false;
        }
    }

    void SetDragOverEvent()
    {
        // Picks the packed slot from the selection: selection 4 with 3 guns gives slot 1, and if
        // that slot holds position 2 the gun id is 3.
        int gunIdx = 0;
        GunSkillData gunData = GunSkillData.GetInstance();
        int hvGunCnt = gunData.GetHaveGunCount();
        if (gunData.GetBeHaveGun())
        {
            gunIdx = m_curGunSkillIndex % hvGunCnt;
        }
        if (!m_gunSkillIndex.ContainsKey(gunIdx))
        {
            return;
        }
        int gunId = m_gunSkillIndex[gunIdx] + 1;
        string picName = string.Empty;
        if (m_gunSkillCfg[gunIdx] != null)
        {
            picName = m_gunSkillCfg[gunIdx].m_SkillIcon;
        }
        CData_Gunskill_Element gunCfg = CData_Gunskill.GetInstance().GetValue_ByGunID(gunId);

        m_UIInfo.m_Sprite_GunSkillPic.spriteName = picName;

        int lvFormCfg = gunData.GetGunLvByID(gunId);
        m_UIInfo.m_Label_GunSkillLevel.text = lvFormCfg.ToString();
        // The evolution sprite shows once the gun level reaches the config's evolution level.
        bool beShowSJ = (lvFormCfg >= gunCfg.m_EvolutionLv);
        if (m_UIInfo.m_Sprite_gunskillHighType.gameObject.activeSelf != beShowSJ)
        {
            m_UIInfo.m_Sprite_gunskillHighType.gameObject.SetActive(beShowSJ);
        }
        // Highlights the list point at the gun's position and clears the others.
        for (int i = 0; i < m_gunList.Length; i++)
        {
            string corStr = "Gun_NoSel";
            if (i == m_gunSkillIndex[gunIdx])
            {
                corStr = "Gun_Sel";
            }
            m_gunList[i].spriteName = corStr;
        }
        if (SystemGlobal.s_BattleType != BattleType.BaType_PVP)
        {
            // Outside PVP the selection is saved modulo 4 for InitGunSkill.
            UnitySystemConf.SystemData.m_TempSelGun = m_curGunSkillIndex % 4;
        }
    }
    void ChangeProGun(GameObject go)
    {
        if (SystemGlobal.s_BattleType == BattleType.BaType_PVP)
        {
            return;
        }
        // Stepping below 0 wraps to the last owned gun.
        m_curGunSkillIndex--;
        if (m_curGunSkillIndex < 0)
        {
            m_curGunSkillIndex = GunSkillData.GetInstance().GetHaveGunCount() - 1;
        }
        SetDragOverEvent();
    }

    void ChangeNextGun(GameObject go)
    {
        if (SystemGlobal.s_BattleType == BattleType.BaType_PVP)
        {
            return;
        }
        // No upper wrap is needed because every reader takes the index modulo the gun count: 3
        // with 3 guns reads as 0.
        m_curGunSkillIndex++;
        SetDragOverEvent();
    }

    void GunSkillDrag(GameObject go, Vector2 delta)
    {
        if (SystemGlobal.s_BattleType == BattleType.BaType_PVP)
        {
            return;
        }
        if (bDarg)
        {
            // Dragging down moves to the next gun and up to the previous one; the arm is cleared,
            // so one press moves one step.
            if (delta.y < 0)
            {
                m_curGunSkillIndex++;
            }
            else if (delta.y > 0)
            {
                m_curGunSkillIndex--;
                if (m_curGunSkillIndex < 0)
                {
                    m_curGunSkillIndex = GunSkillData.GetInstance().GetHaveGunCount() - 1;
                }
            }
            bDarg = false;
        }
    }

    void ONClickSpeedBtn(GameObject btn)
    {
        // The tutorial keeps the speed fixed.
        if (SystemGlobal.s_BattleType == BattleType.BaType_TUTORIAL)
        {
            return;
        }
        int index = 0;
        // The clicked index is found by name, defaulting to 0, then advances cyclically: 0 to 1, 1
        // to 2, 2 to 0.
        for (int i = 1; i < m_SpeedBtns.Length; i++)
        {
            if (m_SpeedBtns[i].name == btn.name)
            {
                index = i;
                break;
            }
        }
        m_SpeedBtns[index].SetActive(false);
        index++;
        index %= m_SpeedBtns.Length;

        // Speed 2 needs level 28 or VIP. A locked player first gets a tip with speed 1 kept; the
        // next click goes to speed 0, so they cycle 0, 1, tip, 0.
        if (index == 2 && UnitySystemConf.SystemData.m_ucLevel < 28 && UnitySystemConf.SystemData.m_ucVipLv < 1)
        {
            if (m_bSwitch)
            {
                index = 0;
                m_bSwitch = !m_bSwitch;
            }
            else
            {
                MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10017);
                m_bSwitch = !m_bSwitch;
                m_SpeedBtns[1].SetActive(true);
                return;
            }
        }
        m_SpeedBtns[index].SetActive(true);
        setGameSpeedIdx(index);
        // The new index is saved per user for InitAutoAnSpeed.
        PlayerPrefs.SetInt(JsonHashIDs.SpeedFuck + UnitySystemConf.SystemData.uID, index);
    }

    public void setGameSpeedIdx(int clicki)
    {
        /*0-1.3，1-1.4，2-1.7*/
        m_BetterMain.SetTimeScale = 1.3f;
        // An index outside 0 to 2 keeps 1.3 but is still stored.
        if (clicki == 0)
        {
            m_BetterMain.SetTimeScale = 1.3f;
        }
        else if (clicki == 1)
        {
            m_BetterMain.SetTimeScale = 1.4f;
        }
        else if (clicki == 2)
        {
            m_BetterMain.SetTimeScale = 1.7f;
        }
        if (SystemGlobal.s_BattleType == BattleType.BaType_PVP)
        {
            s_GameSpeedPvPIdx = clicki;
        }
        else
        {
            s_GameSpeedIdx = clicki;
        }
    }

    void ONClickAutoBtn(GameObject btn)
    {
        // The tutorial keeps auto off; PVP and players below level 5 get tips instead.
        if (SystemGlobal.s_BattleType == BattleType.BaType_TUTORIAL)
        {
            return;
        }

        if (SystemGlobal.s_BattleType == BattleType.BaType_PVP)
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10026);
            return;
        }
        if (UnitySystemConf.SystemData.m_ucLevel < 5)
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10016);
            return;
        }
        int index = 0;
        for (int i = 1; i < m_AutoBtns.Length; i++)
        {
            if (m_AutoBtns[i].name == btn.name)
            {
                index = i;
                break;
            }
        }
        // The Auto button (slot 0) shows only while manual, so clicking it turns auto on and
        // clicking Manual turns it off; the choice is saved as 1 or 0.
        setAutoFight(index == 0);
        PlayerPrefs.SetInt(JsonHashIDs.AutoFuck + UnitySystemConf.SystemData.uID, (index == 0) ? 1 : 0);
    }

    void setAutoFight(bool auto)
    {
        // The Auto button shows when auto is off and Manual when it is on; the PVP setting is not
        // saved into the static.
        m_BetterMain.AutoFight = auto;
        if (SystemGlobal.s_BattleType != BattleType.BaType_PVP)
        {
            s_IsAuto = auto;
        }
        m_AutoBtns[0].SetActive(!auto);
        m_AutoBtns[1].SetActive(auto);
    }

    void ONClickPauseBtn(GameObject btn)
    {
        // Opens the pause frame on top of the battle.
        Mgr.UI.Active(FrameID.FRAME_BATTLEPAUSE, null, true, eUIPrioType.Prio_Default);
    }

    public override void Update()
    {
        base.Update();

        // Combo fade and boss HP update every frame; MP bars only while fighting, unlocked and not
        // paused.
        RefreshFadeCombo();
        RefreshBossHP();

        if (m_BetterMain && m_BetterMain.m_Fighting && !m_BetterMain.isLocked && !m_BetterMain.m_bAllPauseAI)
        {
            RefreshHeroMp();
        }

        // Counts down the tip's stay and starts its exit at zero.
        if (m_fBatiTipKeepTm > 0f)
        {
            m_fBatiTipKeepTm -= Time.deltaTime;
            if (m_fBatiTipKeepTm <= 0f)
            {
                showBatiTip(false);
            }
        }
    }

    void RefreshFadeCombo()
    {
        // The combo does not fade while the screen is locked.
        if (m_BetterMain.isLockScr())
        {
            return;
        }
        m_UIInfo.m_Combo.GetComponent<Combo>().RefreshFadeOut();
    }

    public void RefreshHeroMp()
    {
        if (!m_UIInfo.m_GameObject_ButtonGroup.activeSelf)
        {
            return;
        }
        GameObject hero;
        int uiInd = 0;
        // uiInd advances for every mapped button, including skipped ones, so it stays equal to the
        // slot.
        foreach (int ind in m_heroIndex.Values)
        {
            if (ind >= m_BetterMain.playerList.Count)
            {
                uiInd++;
                continue;
            }
            hero = m_BetterMain.playerList[ind].gameObject;
            if (hero == null)
            {
                uiInd++;
                continue;
            }
            HeroProperty property = hero.GetComponent<HeroProperty>();
            float hpFill = property.curHP / property.maxHp;
            // Fill is current over max: 30 of 60 MP gives 0.5 on both the button bar and the
            // quality ring.
            float mpFill = property.curMP / property.m_Mp;

            m_heroButton[uiInd].GetComponent<UIProgressBar>().value = mpFill;
            m_heroQuality[uiInd].fillAmount = mpFill;
            bool beFull = mpFill >= 1f;
            // The charge sprite changes only when the full state changes; on the Low performance
            // level the ready sprite changes with it.
            if (m_heroMPCharge[uiInd].enabled == beFull)
            {
                m_heroMPCharge[uiInd].enabled = !beFull;

                //释放按钮特效表现
                bool isHighQuality = (PreformanceStrategy.Instance.customPreformanceLv == ePreformanceLv.Low);
                if (isHighQuality)
                {
                    m_SkillReadyLQ[uiInd].gameObject.SetActive(beFull);
                }
            }

            m_heroHpBar[uiInd].value = hpFill;

            uiInd++;
        }
    }

    private void RefreshBossHP()
    {
        if (bossId != 0)
        {
            // The first frame after a boss is set finds its instance; later frames show HP, with
            // negatives clamped, e.g. -20 shows "0/5000".
            if (!m_boss)
            {
                foreach (BaseUnitAI monster in m_BetterMain.emenyAllList[m_BetterMain.curreWave - 1].emenyList)
                {
                    if (null == monster)
                    {
                        continue;
                    }
                    HeroProperty m_monster = monster.m_Pro;
                    if (m_monster.heroID == bossId)
                    {
                        m_boss = m_monster;
                        break;
                    }
                }
            }
            else
            {
                m_UIInfo.m_BossHP.value = m_boss.curHP / m_boss.maxHp;
                int hpShow = Mathf.Clamp((int)m_boss.curHP, 0, int.MaxValue);
                m_UIInfo.m_Label_BossHP.text = hpShow + "/" + m_boss.maxHp;
            }
        }
    }

    public void ShowMingQiangEffect()
    {
        // No effect without a gun or in PVP.
        if (!GunSkillData.GetInstance().GetBeHaveGun())
        {
            return;
        }
        if (SystemGlobal.s_BattleType == BattleType.BaType_PVP)
        {
            return;
        }
        //主角
        int GuideId = CTutorial.CheckBattleGuide(CTutorial.TutorialFightOp.FOP_GunSkill, Data_HeroProperty.MainHeroID);
        // Starts the gun skill tutorial step when it has not been passed yet.
        if (GuideId > 0 && CTutorial.GetGuideId() <= GuideId)
        {
            CTutorial.Begin(GuideId, m_BetterMain);
        }
        // Both effects load through callbacks when none exists; otherwise the stored one is shown
        // again.
        if (!_mingqiangEffect)
        {
            Game.ResourceManager.Instance.TryGetResObj(_mingqiangEffectName, CreatMingQiangEffect, null, true, true, ResMgr.Resource.UFResUseType.Prefab_GeneralArt);
            Game.ResourceManager.Instance.TryGetResObj(_mingqiangEffectName2, CreateMingQiangEffect2, null, true, true, ResMgr.Resource.UFResUseType.Prefab_GeneralArt);
        }
        else if (!_mingqiangEffect.activeSelf)
        {
            _mingqiangEffect.SetActive(true);
        }
    }

    public void HideMingQiangEffect()
    {
        if (_mingqiangEffect && _mingqiangEffect.activeSelf)
        {
            _mingqiangEffect.SetActive(false);
        }
    }

    private void CreatMingQiangEffect(UnityEngine.Object obj)
    {
        if (!obj)
        {
            return;
        }
        // Only this effect is kept in _mingqiangEffect; it is drawn behind the gun icon at the
        // fire button.
        _mingqiangEffect = UnityEngine.Object.Instantiate(obj, m_UIInfo.m_Background_GunSkillFire.transform.position, Quaternion.identity) as GameObject;
        if (_mingqiangEffect)
        {
            _mingqiangEffect.transform.parent = m_UIInfo.m_Background_GunSkillFire.transform;
            _mingqiangEffect.transform.localPosition = Vector3.zero;
            ChangeRenderQueue.SetGoBehindTarget(_mingqiangEffect, m_UIInfo.m_Sprite_GunSkillPic);
        }
    }

    private void CreateMingQiangEffect2(UnityEngine.Object obj)
    {
        // The second effect is not made on the Low performance level.
        if (PreformanceStrategy.Instance.customPreformanceLv == ePreformanceLv.Low)
        {
            return;
        }
        if (!obj)
        {
            return;
        }
        GameObject effect = UnityEngine.Object.Instantiate(obj, m_UIInfo.m_Background_GunSkillFire.transform.position, Quaternion.identity) as GameObject;
        if (effect)
        {
            effect.transform.parent = m_UIInfo.m_Background_GunSkillFire.transform;
            effect.transform.localPosition = Vector3.zero;
            ChangeRenderQueue.SetGoBehindTarget(effect, m_UIInfo.m_Sprite_GunSkillPic);
        }

    }

    public void RefreshComboHurt(int hurt)
    {
        // Zero clears the label; other values show a plus, e.g. "+120".
        if (hurt != 0)
        {
            m_UIInfo.m_Label_comboAddValue.text = "+" + hurt;
        }
        else
        {
            m_UIInfo.m_Label_comboAddValue.text = string.Empty;
        }
    }

    public void ButtonPauseEnable(bool enable)
    {
        // RefreshView enables the pause button at the start of each battle.
        m_UIInfo.m_Button_pause.GetComponent<UIButton>().isEnabled = enable;
    }

    public void setCollectedDropitem(int num)
    {
        // The label is optional in the prefab.
        if (m_UIInfo.m_Label_BoxNum != null)
            m_UIInfo.m_Label_BoxNum.text = num.ToString();
    }

    public void showBenchHeroPanel(bool show)
    {
        if (m_UIInfo.m_GameObject_BackupHeroList == null)
        {
            return;
        }
        // Opening replays the list's tween from the start.
        m_UIInfo.m_GameObject_BackupHeroList.SetActive(show);
        if (show)
        {
            UITweener tw = m_UIInfo.m_GameObject_BackupHeroList.gameObject.GetComponent<UITweener>();
            if (null != tw)
            {
                tw.ResetToBeginning();
                tw.PlayForward();
            }
        }
    }

    public bool isBenchHeroSelecting()
    {
        if (m_UIInfo.m_GameObject_BackupHeroList == null)
        {
            return false;
        }
        // The open state of the list marks that the player is choosing.
        return m_UIInfo.m_GameObject_BackupHeroList.activeSelf;
    }


    private GameObject newBenchHeroUI()
    {
        // Reuses the first inactive pooled icon and creates one under the list head position only
        // when none is free.
        for (int i = m_uiBenchCreated.Count, j = 0; j < i; j++)
        {
            if (!m_uiBenchCreated[j].activeSelf)
            {
                return m_uiBenchCreated[j];
            }
        }
        GameObject goEx = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_SelHeroHead, m_UIInfo.m_BackupHeroListHeadPos);
        m_uiBenchCreated.Add(goEx);
        return goEx;
    }


    void initBenchHeroList()
    {
        // Lists bench heroes not yet in battle.
        int total = SystemGlobal.s_PvpBenchHeros.Count;
        int posX = 0;
        int posY = 0;
        int heroId = 0;
        const int MAXPERROW = 100;
        Vector2 sgHeroUISize = new Vector2(163f, 190f);
        for (int i = 0; i < total; i++)
        {
            heroId = SystemGlobal.s_PvpBenchHeros[i];
            if (m_BetterMain.isHeroInBattle(heroId, UnitySystemConf.BaseUnitAIBase.TeamType.PlayerTeam))
            {
                continue;
            }
            GameObject goCreat = null;
            Vector3 pos = new Vector3(-1000, 0f);
            // Icons are 163 by 190 and a row holds 100, so the third hero sits at x = 326 on the
            // first row.
            if (posX >= MAXPERROW)
            {
                posX = 0;
                ++posY;
            }
            pos = new Vector3(posX++ * sgHeroUISize.x, -posY * sgHeroUISize.y, 0f);
            goCreat = newBenchHeroUI();
            if (null == goCreat)
            {
                return;
            }
            goCreat.SetActive(true);
            goCreat.transform.localPosition = pos;
            HeroIconProp prop = new HeroIconProp();
            prop.Config = CData_Hero.GetInstance().GetValue_ByID(heroId);
            prop.Object = goCreat;
            prop.HeroIconFrame = goCreat.GetComponent<UI_SelHeroHeadUI>();
            prop.HeroIconFrame.m_HP.gameObject.SetActive(false);
            prop.HeroIconFrame.m_Hero_HeadIcon.spriteName = prop.Config.m_HeadPic;
            // Star and quality come from the player's hero info, with the star index one below the
            // stage.
            prop.HeroIconFrame.m_Sprite_StarLv.spriteName = "battleUI_star_" + (UnitySystemConf.SystemData.m_heroInfos[heroId].m_heroStage - 1);
            prop.HeroIconFrame.m_Sprite_quality.spriteName = StaticMethod.QualityRimName(UnitySystemConf.SystemData.m_heroInfos[heroId].m_heroQuality);
            prop.HeroIconFrame.m_Label_lv.text = UnitySystemConf.SystemData.m_heroInfos[heroId].m_heroLevel.ToString();
            // The name is wrapped in the quality color markup and closed with "[-]".
            string name = StaticMethod.QualityColor(UnitySystemConf.SystemData.m_heroInfos[heroId].m_heroQuality) + prop.Config.m_Name + "[-]";
            prop.HeroIconFrame.m_Label_HeroName.text = name;
            prop.HeroIconFrame.m_Label_HeroPower.text = Data_HeroProperty.GetData().m_Data[heroId].GetFinalAbility().ToString();
            prop.HeroIconFrame.m_heroskilltype.spriteName = prop.Config.m_PowerSkillTypePic;
            CData_Hero_Element hero = CData_Hero.GetInstance().GetValue_ByID(heroId);
            prop.HeroIconFrame.m_Sprite_LvS.spriteName = "HeroLogoStar" + hero.m_StarHeroLogo;
            bool mainHero = (heroId == Data_HeroProperty.MainHeroID);
            prop.HeroIconFrame.m_Sprite_LvMain.gameObject.SetActive(mainHero);
            prop.HeroIconFrame.m_Sprite_LvS.gameObject.SetActive(!mainHero);
            UILabel label = prop.HeroIconFrame.m_Label_PowerSkillInfoText;
            label.text = prop.Config.m_PowerSkillTypeText;
            label.applyGradient = true;
            int[] colors = prop.Config.m_PowerSkillTypeColar;
            // A bad color array logs and ends the list at this hero.
            if (colors.Length != 6)
            {
                ILog.WarnFormat("color error,heroId={0}", heroId);
                return;
            }
            label.gradientTop = new Color(colors[0] / 255f, colors[1] / 255f, colors[2] / 255f);
            label.gradientBottom = new Color(colors[3] / 255f, colors[4] / 255f, colors[5] / 255f);
            prop.HeroIconFrame.m_heroskilltype.enabled = true;
            // Camp type 1 uses the dark emblem prefix, any other the light one.
            string sing = prop.Config.m_CampType != 1 ? "herologolight_" + prop.Config.m_HeroSing : "herologodark_" + prop.Config.m_HeroSing;
            prop.HeroIconFrame.m_Sprite_HeroSing.spriteName = sing;
            UIEventListener Listener = UIEventListener.Get(prop.HeroIconFrame.gameObject);
            // The click cooldown is off so quick picks register.
            Listener.bEnableBtnCD = false;
            Listener.onClick = SelHero;
            prop.HeroIconFrame.m_HeroDead.SetActive(false);
            prop.HeroIconFrame.m_HPv.gameObject.SetActive(false);
            m_TotalBenchHeros.Add(heroId, prop);
        }
    }


    void freshBenchHerosState()
    {
        // Rebuilds the list, then greys heroes whose position (1 to 3) already has three heroes in
        // battle.
        m_TotalBenchHeros.Clear();
        for (int i = m_uiBenchCreated.Count, j = 0; j < i; j++)
        {
            if (m_uiBenchCreated[j] != null)
            {
                m_uiBenchCreated[j].SetActive(false);
            }
        }
        initBenchHeroList();
        int[] poses = new int[3];
        for (int i = 0; i < 3; i++)
        {
            poses[i] = m_BetterMain.getInBattlePosNum(i + 1, UnitySystemConf.BaseUnitAIBase.TeamType.PlayerTeam);
        }
        foreach (HeroIconProp item in m_TotalBenchHeros.Values)
        {
            if (item.Config.m_Pose >= 1 && item.Config.m_Pose <= 3 && poses[item.Config.m_Pose - 1] >= 3)
            {
                item.HeroIconFrame.m_Hero_HeadIcon.color = Color.grey;
                item.HeroIconFrame.m_Sprite_BeSel.gameObject.SetActive(false);
                continue;
            }
            item.HeroIconFrame.m_Hero_HeadIcon.color = Color.white;
            item.HeroIconFrame.m_Sprite_BeSel.gameObject.SetActive(false);
        }
    }

    void SelHero(GameObject go)
    {
        HeroIconProp sel = null;
        foreach (HeroIconProp item in m_TotalBenchHeros.Values)
        {
            // A click on either the icon root or its background selects the hero.
            if (item.Object == go ||
                (null != item.HeroIconFrame && item.HeroIconFrame.m_Sprite_BG.gameObject == go))
            {
                sel = item;
            }
        }
        // A click matching no hero ends the bench timer.
        if (null == sel)
        {
            m_BetterMain.endBenchTm();
            return;
        }
        if (m_BetterMain.isHeroInBattle(sel.Config.m_ID, UnitySystemConf.BaseUnitAIBase.TeamType.PlayerTeam))
        {
            return;
        }
        // A position with three heroes in battle takes no more; a tip explains.
        int count = m_BetterMain.getInBattlePosNum(sel.Config.m_Pose, UnitySystemConf.BaseUnitAIBase.TeamType.PlayerTeam);
        if (count >= 3)
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.SelHeroPosMax);
            return;
        }
        Vector3 pos = m_BetterMain.calBenchBornPos(sel.Config.m_Pose, UnitySystemConf.BaseUnitAIBase.TeamType.PlayerTeam);
        // On success the buttons rebuild around the new hero and the pick is recorded as a key
        // frame.
        if (m_BetterMain.sendBenchInBattle(UnitySystemConf.BaseUnitAIBase.TeamType.PlayerTeam, pos, sel.Config.m_ID))
        {
            Instance().resetHeroButtons();
            m_BetterMain.addKeyFrame(1, (UInt32)sel.Config.m_ID, 0);
        }

        showBenchHeroPanel(false);
        // A pending request opens the list again; with none, or when no hero is needed, the bench
        // timer ends.
        if (m_nBenchReqCatchn > 0)
        {
            if (!beginSelBench())
            {
                m_BetterMain.endBenchTm();
                m_nBenchReqCatchn = 0;
            }
        }
        else
        {
            m_BetterMain.endBenchTm();
        }
    }

    public void catcheBench()
    {
        // Counts a request that arrives while selecting; SelHero serves it after the current pick.
        m_nBenchReqCatchn++;
    }
    public bool beginSelBench()
    {
        // A negative result means no bench hero is needed, so the list stays closed.
        int need = m_BetterMain.getNextBenchHero(UnitySystemConf.BaseUnitAIBase.TeamType.PlayerTeam);
        if (need < 0)
        {
            return false;
        }
        m_nBenchReqCatchn--;
        showBenchHeroPanel(true);
        freshBenchHerosState();
        return true;
    }

    void freshBenchCount(int count, UnitySystemConf.BaseUnitAIBase.TeamType team)
    {
        // Writes the count into the config text's "%d", or shows the bare number when the text is
        // missing.
        if (team == UnitySystemConf.BaseUnitAIBase.TeamType.PlayerTeam)
        {
            if (m_UIInfo.m_Label_BackupHeroNumMy != null)
            {
                CData_AttributeName_Element elem = DataHelper.GetValue_ByIndex_AttributeName("PvPMoreHeroBackupNumMy");
                if (elem.GetError())
                {
                    m_UIInfo.m_Label_BackupHeroNumMy.text = count.ToString();
                }
                else
                {
                    m_UIInfo.m_Label_BackupHeroNumMy.text = SystemTextManager.ModifyString(elem.m_Name, "%d", count);
                }
            }
        }
        else
        {
            if (m_UIInfo.m_Label_BackupHeroNumTarget != null)
            {
                CData_AttributeName_Element elem = DataHelper.GetValue_ByIndex_AttributeName("PvPMoreHeroBackupNumTarget");
                if (elem.GetError())
                {
                    m_UIInfo.m_Label_BackupHeroNumTarget.text = count.ToString();
                }
                else
                {
                    m_UIInfo.m_Label_BackupHeroNumTarget.text = SystemTextManager.ModifyString(elem.m_Name, "%d", count);
                }
            }
        }
    }

    public void OnOneBench2Battle(UnitySystemConf.BaseUnitAIBase.TeamType team)
    {
        if (team == UnitySystemConf.BaseUnitAIBase.TeamType.PlayerTeam)
        {
            // Each hero joining lowers its side's count, never below 0.
            --m_nBenchCountMy;
            if (m_nBenchCountMy < 0)
            {
                m_nBenchCountMy = 0;
            }
            freshBenchCount(m_nBenchCountMy, team);
        }
        else
        {
            --m_nBenchCountEnemy;
            if (m_nBenchCountEnemy < 0)
            {
                m_nBenchCountEnemy = 0;
            }
            freshBenchCount(m_nBenchCountEnemy, team);
        }
    }

    #region MorePVP NewHeroComing

    public void ShowMoreHeroNewHeroIn(GameObject hero, bool bePlayer)
    {
        GameObject UIPanel;
        // Reuses the hero's UIPanel child or makes one scaled to 0.003 at depth -10 so the world
        // space banner keeps its size.
        Transform transParent = hero.transform.FindChild("UIPanel");
        if (transParent)
        {
            UIPanel = transParent.gameObject;
        }
        else
        {
            UIPanel = new GameObject("UIPanel");
            UIPanel.transform.localScale = Vector3.one * 0.003f;
            UIPanel.transform.parent = hero.transform;
            UIPanel.transform.localPosition = Vector3.zero;
            UIPanel panel = UIPanel.AddComponent<UIPanel>();
            panel.depth = -10;
        }
        UIPanel.layer = (int)GameLayer.hurtEffect;
        GameObject Enter = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_PvPMoreHeroNewHeroIn, UIPanel);
        UI_PvPMoreHeroNewHeroInUI comp = Enter.GetComponent<UI_PvPMoreHeroNewHeroInUI>();
        // Hides the marker of the other side, then the banner runs for 10 seconds through
        // PVPNewHeroIn.
        if (bePlayer)
        {
            comp.m_TargetPos.SetActive(false);
        }
        else
        {
            comp.m_Pos.SetActive(false);
        }
        PVPNewHeroIn hn = Enter.AddComponent<PVPNewHeroIn>();
        hn.Init(hero, 10f);
    }
    #endregion

    /// <summary>
    /// Holds the head and quality sprites of a backup head; the template's references carry over to
    /// each clone.
    /// </summary>
    public class MorePVPHeroHeadUI : MonoBehaviour
    {
        public UISprite m_heroHead;
        public UISprite m_heroQuality;
    }
    /// <summary>
    /// Banner lifecycle: intro tweens, a wait of m_KeepTime seconds, reverse tweens, then
    /// DestroyObj removes it and frees its slot count.
    /// </summary>
    public class MorePvpHeadUI : MonoBehaviour
    {
        public UILabel m_Label_BackupHeroTitleText;
        public UISprite m_Sprite_FightShowHeroHead;
        public UILabel m_Label_BackupHeroName;
        public UISprite m_Sprite_FightShowBG;
        public int m_curIndex = 0;
        public float m_KeepTime = 4f;

        public void InitPlayAnim()
        {
            // Plays every child tween forward; on finish the banner waits, then reverses.
            MorePvpHeadAnim(true);
        }

        void MorePvpHeadAnim(bool forward)
        {
            // Activates the banner first, since tweens on inactive objects do not run.
            if (!gameObject.activeSelf)
            {
                gameObject.SetActive(true);
            }
            UITweener[] anim = gameObject.GetComponentsInChildren<UITweener>();
            foreach (var item in anim)
            {
                if (forward)
                {
                    item.PlayForward();
                    item.ResetToBeginning();
                    item.SetOnFinished(PvpHeadAnimBack);
                }
                else
                {
                    item.PlayReverse();
                    item.ResetToBeginning();
                    item.SetOnFinished(DestroyObj);
                }
            }
        }
        void PvpHeadAnimBack()
        {
            // Starts the wait coroutine on this component.
            StartCoroutine(MorePvpHeadAnimBack());
        }

        IEnumerator MorePvpHeadAnimBack()
        {
            yield return new WaitForSeconds(m_KeepTime);

            MorePvpHeadAnim(false);

        }
        void DestroyObj()
        {
            // Destroy runs at the end of the frame, so the enemy array still holds this object
            // when checked; anything not there counts as mine.
            UnityEngine.Object.Destroy(this.gameObject);

            UIBattleMain BM = Mgr.UI.GetPanel<UIBattleMain>(FrameID.FRAME_BATTELMAIN);
            if (BM.m_MorePVPHeadEnemy.Contains(this.gameObject))
            {
                BM.m_curMorePvpHeadCountEnemy--;
            }
            else
            {
                BM.m_curMorePvpHeadCount--;
            }
        }
    }

    enum InOut
    {
        In,
        Out
    }

    #region "战斗提示"
    public void showBatiTip(bool forward = true)
    {
        // Not shown at level 30 or above; the forward tip shows once per battle, while the closing
        // call is never blocked.
        if (null == this.m_UIInfo.m_GameObject_BatiTip)
        {
            return;
        }

        if (UnitySystemConf.SystemData.m_ucLevel >= 30)
        {
            return;
        }

        if (forward && m_bHasShowedBatiTip)
        {
            return;
        }

        this.m_UIInfo.m_GameObject_BatiTip.SetActive(true);
        m_bHasShowedBatiTip = true;

        GameObject go = m_UIInfo.m_GameObject_BatiTip.gameObject;
        UITweener[] anim = go.GetComponentsInChildren<UITweener>();
        foreach (UITweener item in anim)
        {
            // Forward finishing starts the six second stay; reverse finishing hides the tip.
            if (forward)
            {
                item.PlayForward();
                item.ResetToBeginning();
                item.SetOnFinished(OnBatiTipPlayFnsh);
            }
            else
            {
                item.PlayReverse();
                item.ResetToBeginning();
                item.SetOnFinished(OnBatiTipPlayRvrFnsh);
            }
        }

    }

    //开始战斗提示动画
    public void showBeating()
    {
        // Restarts every child tween so the start animation plays from the beginning each time.
        if (null == this.m_UIInfo.m_BeatgameStart)
        {
            return;
        }
        this.m_UIInfo.m_BeatgameStart.SetActive(true);
        GameObject go = m_UIInfo.m_BeatgameStart.gameObject;
        UITweener[] anim = go.GetComponentsInChildren<UITweener>();
        foreach (UITweener item in anim)
        {
            item.ResetToBeginning();
            item.PlayForward();
        }
    }

    private void OnBatiTipPlayFnsh()
    {
        // Update counts this down and closes the tip at zero.
        m_fBatiTipKeepTm = 6.0f;
    }

    private void OnBatiTipPlayRvrFnsh()
    {
        // The reverse animation ends by hiding the tip.
        if (null == this.m_UIInfo.m_GameObject_BatiTip)
        {
            return;
        }

        this.m_UIInfo.m_GameObject_BatiTip.SetActive(false);
    }

    #endregion
}

/*
 * Runs the hero selection panel shown before a stage battle or a ranked PvP fight. It builds a
 * grid of owned hero icons, lets the player move heroes into a selected row, and turns that row
 * into a battle request or a PvP defence update. RefreshShow rebuilds two dictionaries on each
 * activation: m_Total holds every owned hero's icon state, and m_DstDic holds the chosen heroes
 * keyed by id. Clicks go through SetHeroIconAttr, which enforces the team cap and the
 * three-per-position limit, and then freshSourceHeroState regreys icons and totals power. The
 * shared PvP mode in CPVPEnter (-1 for none) picks the branch taken almost everywhere, and the
 * back, confirm and enter paths set it back to -1.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// Most members read Script without a null check, so they must run only after FrameObj exists. Only
/// SetScreenAdapt and RefreshShow check for null before touching widgets.
/// </summary>
class SelHeroFrame : UIBasePanel
{
    /// <summary>
    /// The values 1 to 3 are compared directly with a hero config's m_Pose in Condition. All four
    /// values also index the filter button array in ShowButtonEnable, so the numbering and order
    /// must stay as they are.
    /// </summary>
    private enum HeroPosType
    {
        all,
        near,
        middle,
        far,
    }

    /// <summary>
    /// Passed to SetHeroIconAttr. Lock marks a hero HeroState.Lock instead of Selected. General
    /// places slots instantly, as when filling from saved data. UnLock comes from clicks and makes
    /// the row slots tween into place.
    /// </summary>
    private enum SelectionHero
    {
        UnLock,
        Lock,
        General,
    }

    // 屏幕适配
    private bool bInitScreenAdapt = false;
    /// <summary>
    /// Base local positions of the back button and the bottom anchor, read on the first adapt call.
    /// SetScreenAdapt adds the current adapt deltas to these, never to the live positions.
    /// </summary>
    private Vector3 m_BackVec3;
    private Vector3 m_Anchor_BottomCenterVec3;
    /// <summary>
    /// Guards the under-filled team check in EnterToBattle. The flag is set before the team size is
    /// tested, so the check runs at most once per activation, even when the team turns out to be
    /// full.
    /// </summary>
    private bool isShowTip;

    /// <summary>
    /// Looks up SelHeroUI with GetComponent on every access. It returns null until FrameObj exists.
    /// </summary>
    private SelHeroUI Script
    {
        get { return FrameObj != null ? FrameObj.GetComponent<SelHeroUI>() : null; }
    }

    /// <summary>
    /// Stage id used by EnterToBattle for its config lookups and for the battle request.
    /// RefreshShow sets it from the world map outside PvP, or to 0 in PvP.
    /// </summary>
    private int PassID;

    /// <summary>
    /// Team size cap checked in SetHeroIconAttr. RefreshShow overwrites the default with the
    /// stage's m_NumCondition, or with 5 in PvP. It also sizes the hero id byte arrays built on
    /// confirm and enter.
    /// </summary>
    public int m_SelHeroCount = 5;
    /// <summary>
    /// Icons per grid row. InitTotalHero and SortHero start a new row after this many visible
    /// icons.
    /// </summary>
    public int m_Row = 5;
    /// <summary>
    /// Read with bFirstTeam only in the cap calculation of SetHeroIconAttr. This class never
    /// assigns either field after its initial value.
    /// </summary>
    public int nMaxMoreHero = 21;
    public bool bFirstTeam = true;
    /// <summary>
    /// Grid spacing for the hero grid: 163 per column to the right and 190 per row downward.
    /// Example: with m_Row 5, the seventh visible icon (index 6) lands in row 1, column 1, at (163,
    /// -190).
    /// </summary>
    private Vector2 m_Offset = new Vector2(163f, 190f);
    /// <summary>
    /// Width of one slot in the selected row. Every slot position and every shift on select or
    /// deselect is a multiple of it.
    /// </summary>
    private float m_GridSize = 140f;

    /// <summary>
    /// Every owned hero keyed by id, including the leader whose icon is parked off-grid. Each entry
    /// carries the grid icon, its UI frame (null for the hidden leader), the selected-row slot
    /// object and the selection state.
    /// </summary>
    private Dictionary<int, HeroIconProp> m_Total = new Dictionary<int, HeroIconProp>();
    /// <summary>
    /// Selected heroes keyed by id. When filled through SetHeroIconAttr it holds the same
    /// HeroIconProp instances as m_Total, so a state change made through one dictionary shows in
    /// the other. Its count enforces the team cap, and its keys become the battle list.
    /// </summary>
    private Dictionary<int, HeroIconProp> m_DstDic = new Dictionary<int, HeroIconProp>();
    /// <summary>
    /// Voice clip started for the last hero clicked into the team. Any earlier clip is destroyed
    /// before a new one starts, so at most one plays.
    /// </summary>
    private GameObject musicObj = null;
    /// <summary>
    /// Gun-selection effect instance spawned by PlayEff. SetGun and DeActive destroy it.
    /// </summary>
    private GameObject effObj = null;
    /// <summary>
    /// Sum of m_FinalAbility over m_DstDic, recomputed by freshSourceHeroState after each accepted
    /// toggle.
    /// </summary>
    public int m_curTotalAbility = 0;

    /// <summary>
    /// Current grid filter. ShowButtonEnable changes it together with the disabled state of the
    /// matching button.
    /// </summary>
    private HeroPosType m_heroPosType = HeroPosType.all;
    /// <summary>
    /// Resource name that SetGun asks the resource manager to load when an effect is requested.
    /// </summary>
    private string strEffect = "SelectGunEnd";
    /// <summary>
    /// While true, the leader is kept off the grid, selected automatically, refused removal, and
    /// placed in its own slot. Only non-leader slots are positioned by count. ActiveComplete sets
    /// it back to true on every activation.
    /// </summary>
    bool m_MustLeader = true;

    /// <summary>
    /// The panel is kept out of the UI history stack and marked as full-screen.
    /// </summary>
    public SelHeroFrame(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        bHistory = false;
        bFullScreenUI = true;
    }

    /// <summary>
    /// The leader rule is re-armed first so that InitTotalHero and InitSelHero, run through
    /// RefreshShow, see it set. UpdateView toggles the PvP widgets before RefreshShow rebuilds the
    /// grid and team.
    /// </summary>
    protected override void ActiveComplete()
    {
        m_MustLeader = true;

        UpdateView();
        RefreshShow();
        base.ActiveComplete();
    }

    /// <summary>
    /// Wires each button to its handler. The back and enter buttons turn off the generic click
    /// sound because their handlers play their own music. Screen adaptation runs last, once the
    /// widgets are reachable through Script.
    /// </summary>
    protected override void InitView()
    {
        UIEventListener.Get(Script.m_Button_all).onClick = SelectAllHero;
        UIEventListener.Get(Script.m_Button_near).onClick = SelectNearHero;
        UIEventListener.Get(Script.m_Button_Middle).onClick = SelectMiddleHero;
        UIEventListener.Get(Script.m_Button_far).onClick = SelectFarHero;
        UIEventListener.Get(Script.m_Button_PvPConfirm).onClick = PVPDefenceConfirm;
        UIEventListener.Get(Script.m_Button_SelSummon).onClick = OpenSummon;
        UIEventListener.Get(Script.m_Button_SelGun).onClick = SelGun;

        UIEventListener.Get(Script.m_Back.gameObject).bPlayBtnMusic = false;
        UIEventListener.Get(Script.m_Back.gameObject).onClick = OnBtnBack;

        UIEventListener.Get(Script.m_Enter).bPlayBtnMusic = false;
        UIEventListener.Get(Script.m_Enter).onClick = EnterToBattle;

        UIEventListener.Get(Script.m_Button_CanelVt).onClick = OnBtnCanelVt;
        UIEventListener.Get(Script.m_Button_ConfirmVt).onClick = OnBtnConfirmVt;

        SetScreenAdapt();
    }

    /// <summary>
    /// Closes the panel first, then opens the screen chosen by the PvP mode or the world map
    /// difficulty. Difficulties not listed here open nothing, but the mode is still reset at the
    /// end.
    /// </summary>
    void OnBtnBack(GameObject go)
    {
        DeActive();
        MusicPlayer.StartPlayMusic(CTools.Instance().GetMusicNameByType(BtnMusicType.BtnMusic_back), false, 1.0f);
        // A value of -1 means no PvP mode is active, so we return to the stage screen of the
        // current difficulty.
        if (CPVPEnter.Instance().m_nPVPActTyp == -1)
        {


            // Flag and Boss stages split on the story config of the current pass. An
            // m_EctypeAbility of 3 opens the achievement frame with badge coins. Any other value
            // reopens the stage pass window at window priority.
            if ((Mgr.Prop.WorldMap.Difficulty == EctypeType.Flag) || (Mgr.Prop.WorldMap.Difficulty == EctypeType.Boss))
            {
                CData_EctypeCfg_Element element = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(Mgr.Prop.WorldMap.m_passID);
                CData_EctypeStoryCfg_Element elementStoryCfg = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(element.m_EctypeID);
                if (elementStoryCfg.m_EctypeAbility == 3)
                {
                    Mgr.UI.Active(FrameID.FRAME_ECTYPEELITEACHIEVE, Mgr.Prop.WorldMap.m_passID);
                    // The resource bar is switched to the coin type that belongs to the screen
                    // just opened, as also done for NomanLand below.
                    Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).ShowSpecialCoin(CResourceBar.CoinType.CT_Badge);
                }
                else
                {
                    Mgr.UI.Active(FrameID.ECTYPEPASS_FRAME, (object)null, true, eUIPrioType.Prio_Window);
                }
            }
            else if (Mgr.Prop.WorldMap.Difficulty == EctypeType.BossTower)
            {
                Mgr.UI.Active(FrameID.BOSSTOWERINFO_FRAME);
            }
            else if (Mgr.Prop.WorldMap.Difficulty == EctypeType.Activity14
                || Mgr.Prop.WorldMap.Difficulty == EctypeType.Activity15
                || Mgr.Prop.WorldMap.Difficulty == EctypeType.Activity16
                || Mgr.Prop.WorldMap.Difficulty == EctypeType.Activity17)
            {
                Mgr.UI.Active(FrameID.FRAME_WARACTDARKHUNTING);
            }
            else if (Mgr.Prop.WorldMap.Difficulty == EctypeType.Activity18)
            {
                Mgr.UI.Active(FrameID.FRAME_SPRINGHUNTING, false);
            }
            else if (Mgr.Prop.WorldMap.Difficulty == EctypeType.Activity21)
            {
                Mgr.UI.Active(FrameID.FRAME_HUNTERHOME, 1);
            }
            else if (Mgr.Prop.WorldMap.Difficulty == EctypeType.NomanLand)
            {
                Mgr.UI.Active(FrameID.FRAME_ECTYPENOMANLANDINFO, Mgr.Prop.WorldMap.m_passID);
                Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).ShowSpecialCoin(CResourceBar.CoinType.CT_NoManLand);
            }
            else if (Mgr.Prop.WorldMap.Difficulty == EctypeType.Castle)
            {
                Mgr.UI.Active(FrameID.ECTYPEINFOGENERAL_FRAME);
            }
        }
        else
        {
            switch ((PVPActType)CPVPEnter.Instance().m_nPVPActTyp)
            {
                case PVPActType.PVPRankDef:
                    PVPDefenceConfirm(null);
                    break;
                // PvP attack returns to the rank activity screen. PvP types not listed open
                // nothing here.
                case PVPActType.PVPRankAtt:
					Mgr.UI.Active(FrameID.FRAME_PVPRANKACT, false);
                    break;
            }
        }
        // Types 1 and 2 get the PvP coin bar. The mode is then cleared for every exit path.
        if (CPVPEnter.Instance().m_nPVPActTyp == 2 || CPVPEnter.Instance().m_nPVPActTyp == 1)
            Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).ShowSpecialCoin(CResourceBar.CoinType.CT_PVP);
        CPVPEnter.Instance().m_nPVPActTyp = -1;
    }

    /// <summary>
    /// Callback for the load started in SetGun. It spawns the loaded effect on the gun background
    /// and orders its rendering in front of that background. The effect is then parented there at
    /// unit scale. A null load is ignored.
    /// </summary>
    void PlayEff(UnityEngine.Object obj)
    {
        if (null == obj)
        { return; }

        effObj = (GameObject)UnityEngine.Object.Instantiate(obj, Script.m_Background_SelGun.transform.position, Quaternion.identity);
        ChangeRenderQueue.SetGoBeforeTarget(effObj, Script.m_Background_SelGun);
        effObj.transform.parent = Script.m_Background_SelGun.transform;
        effObj.transform.localScale = Vector3.one;
    }

    public override void SetScreenAdapt()
    {
        if (Script == null)
            return;

        ScreenAdapt adapt = GUIRoot.Instance.GetScreenAdapt();
        if (!adapt.m_bUseFullScreen && adapt.m_bUseCameraFov)
            return; // 不改变uiroot的layoutType和scale


        // The original positions are captured once, so repeated adapt calls add the delta to the
        // base instead of stacking it.
        if (!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;

            m_BackVec3 = Script.m_Back.transform.localPosition;
            m_Anchor_BottomCenterVec3 = Script.m_Anchor_BottomCenter.transform.localPosition;
        }

        // Example: with a base of (-500, 300, 0) and deltas of (20, 15), the back button moves to
        // (-480, 315, 0). The bottom anchor with a base y of -300 moves to -315.
        float fx = m_BackVec3.x + adapt.m_fAdaptDeltaX;
        float fy = m_BackVec3.y + adapt.m_fAdaptDeltaY;
        float fz = m_BackVec3.z;
        Script.m_Back.transform.localPosition = new Vector3(fx, fy, fz);

        fx = m_Anchor_BottomCenterVec3.x;
        // The bottom anchor moves the opposite way in y from the back button.
        fy = m_Anchor_BottomCenterVec3.y - adapt.m_fAdaptDeltaY;
        fz = m_Anchor_BottomCenterVec3.z;
        Script.m_Anchor_BottomCenter.transform.localPosition = new Vector3(fx, fy, fz);
    }

    /// <summary>
    /// Only PvP defence shows the confirm group and hides the enter and back buttons. The gun
    /// picker appears for both ranked PvP types. The resource bar is closed while the panel is
    /// open, and DeActive reopens it.
    /// </summary>
    public void UpdateView()
    {
        bool bPvP = (CPVPEnter.Instance().m_nPVPActTyp == (int)PVPActType.PVPRankDef);
        Script.m_GameObject_PvP.SetActive(bPvP);
        Script.m_Enter.SetActive(!bPvP);
        Script.m_Back.gameObject.SetActive(!bPvP);
        Script.m_GameObject_SelGun.SetActive(CPVPEnter.Instance().m_nPVPActTyp == (int)PVPActType.PVPRankDef || CPVPEnter.Instance().m_nPVPActTyp == (int)PVPActType.PVPRankAtt);

		Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).Close();
    }

    /// <summary>
    /// Completion callback for the under-filled team talk in EnterToBattle. It does nothing, so the
    /// battle starts only when the player presses enter again.
    /// </summary>
    private void OnTalkFinish(int id)
    {

    }

    /// <summary>
    /// Returns the result of ShowChapterTalk unchanged. EnterToBattle treats true as a talk being
    /// shown and closes the panel without sending the battle request.
    /// </summary>
    public bool HeroTalk(int PassID, TalkTriggerPoint TalkPoint, int[] getherolist, byte[] bytes)
    {
        return ChapterHeroTalK.Instance().ShowChapterTalk(PassID, TalkPoint, 0, getherolist, bytes);
    }

    private void PlayAnimation()
    {
        // Every tweener on the selected row restarts from its beginning, so the row animates in on
        // each refresh. With ignoreTimeScale false, the tweens follow the game's time scale.
        UITweener[] Tween = Script.m_SelectionHero.GetComponents<UITweener>();
        foreach (UITweener var in Tween)
        {
            var.ignoreTimeScale = false;
            var.ResetToBeginning();
            var.PlayForward();
        }
    }

    /// <summary>
    /// Rebuilds in order: ClearData drops old icons, InitTotalHero creates the grid, and
    /// InitSelHero selects the leader, the required hero and the saved team. InitSummon then fills
    /// the pet slot. Afterwards the filter is reset to all, the grid is laid out again, the slot
    /// numbers are set and the gun is shown without an effect.
    /// </summary>
    public void RefreshShow()
    {
        if (Script != null)
        {
            PlayAnimation();
            if (CPVPEnter.Instance().m_nPVPActTyp == -1)
            {
                PassID = Mgr.Prop.WorldMap.PassID;
                CData_EctypeCfg_Element element = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(PassID);
                // The stage team size is read from config before InitSelHero, because the
                // selections made there are checked against it.
                m_SelHeroCount = element.m_NumCondition;
                ClearData();
                InitTotalHero();
                InitSelHero();
                InitSummon();
            }
            else
            {
                Mgr.Prop.WorldMap.SetPassID(0);
                PassID = 0;
                // PvP teams always have five slots. Stages take their size from the stage config.
                m_SelHeroCount = 5;
                ClearData();
                InitTotalHero();
                SortHero();
                InitSelHero();
                InitSummon();
            }
            // The filter goes back to all on every refresh, even if the player had chosen another
            // filter before the panel closed.
            ShowButtonEnable(HeroPosType.all);
            SortHero();
            InitNum();
            SetGun(false);
        }
    }

    /// <summary>
    /// Shows the gun for the current PvP mode. Attack resolves it from the session gun, the saved
    /// per-user key and the owned gun. Defence uses the stored defence gun. Outside PvP the id
    /// stays 0.
    /// </summary>
    public void SetGun(bool bPlayEffect = false)
    {

        string GunPic = string.Empty;
        string GunName = string.Empty;
        int curGunid = GunSkillData.GetInstance().GetBeHaveGunID();
        int GuniD = 0;
        if (CPVPEnter.Instance().m_nPVPActTyp == (int)PVPActType.PVPRankAtt)
        {
            // The key is per user: the PvP gun key with the uid appended.
            string szKey = JsonHashIDs.PVPGunID;
            szKey += UnitySystemConf.SystemData.uID;

            if (PlayerPrefs.HasKey(szKey))
            {
                GuniD = PlayerPrefs.GetInt(szKey);
            }

            // The session gun wins. If it is 0, the saved gun is used, then the owned gun, and any
            // nonzero result is written to PlayerPrefs.
            if (UnitySystemConf.SystemData.m_GurPVPSelGun == 0)
            {
                if (GuniD == 0)
                    GuniD = curGunid;
            }
            else
            {
                GuniD = UnitySystemConf.SystemData.m_GurPVPSelGun;
            }

            if (GuniD != 0)
            {
                UnitySystemConf.SystemData.m_GurPVPSelGun = GuniD;
                PlayerPrefs.SetInt(szKey, GuniD);
            }
        }
        else if (CPVPEnter.Instance().m_nPVPActTyp == (int)PVPActType.PVPRankDef)
        {
            GuniD = UnitySystemConf.SystemData.m_GurPVPDefGunID;
        }

        // If the lookup reports an error, the name and sprite are set to empty strings and
        // m_Label_SelGunB keeps its current text.
        CData_Gunskill_Element element = CData_Gunskill.GetInstance().GetValue_ByGunID(GuniD);
        if (!element.GetError())
        {
            GunPic = element.m_GunPic;
            GunName = element.m_GunName;
            Script.m_Label_SelGunB.text = string.Empty;
        }

        Script.m_Label_SelGun.text = GunName;
        Script.m_Sprite_SelGun.spriteName = GunPic;
        int lv = GunSkillData.GetInstance().GetGunLvByID(GuniD);
        Script.m_Label_SelGunLevel.text = lv.ToString();
        Script.m_Label_SelGunLevel.gameObject.SetActive((lv > 0 && GuniD > 0));

        // Any previous effect is removed on every refresh, so at most one effect exists.
        if (effObj != null)
        {
            UnityEngine.Object.Destroy(effObj);
            effObj = null;
        }

        // effObj is null at this point after the cleanup above, so the effect loads whenever
        // bPlayEffect is true. RefreshShow passes false.
        if (effObj == null && bPlayEffect)
        {
            Game.ResourceManager.Instance.AddTaskLoad(strEffect, PlayEff);
        }
    }

    /// <summary>
    /// Shows the five slot number backgrounds, except in Activity18 where they are hidden.
    /// SetActive is called only when a background is not already in the target state.
    /// </summary>
    private void InitNum()
    {
        UISprite[] spr = new UISprite[] { Script.m_Sprite_Hero1IndexBG, Script.m_Sprite_Hero2IndexBG, Script.m_Sprite_Hero3IndexBG
                                            , Script.m_Sprite_Hero4IndexBG, Script.m_Sprite_Hero5IndexBG};
        bool bShow = Mgr.Prop.WorldMap.Difficulty == EctypeType.Activity18;
        foreach (var sti in spr)
        {
            if (sti.gameObject.activeSelf == bShow)
            {
                sti.gameObject.SetActive(!bShow);   // 设置为默认
            }
        }
    }

    /// <summary>
    /// A pet id of 0 means no pet and shows the lock icon. PvP defence uses the stored defence pet
    /// instead of the current one.
    /// </summary>
    private void InitSummon()
    {
        int summonid = StaticMethod.GetCurPetID();
        if (CPVPEnter.Instance().m_nPVPActTyp == (int)PVPActType.PVPRankDef)
        {
            summonid = UnitySystemConf.SystemData.m_GurPVPDefPetID;
        }
        bool bIslock = false;
        if (summonid == 0)
        {
            bIslock = true;
        }
        if (Script.m_Sprite_SummonIconLock.gameObject.activeSelf != bIslock)
        {
            Script.m_Sprite_SummonIconLock.gameObject.SetActive(bIslock);
        }
        // RefreshCurSummon repeats the lock toggle with the same rule and also fills in the name,
        // level and icon.
        RefreshCurSummon();
    }

    private void SelGun(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_SELGUN, null);
    }

    /// <summary>
    /// With pet id 0, the name and level labels are hidden, the lock is shown, and the method
    /// returns. Otherwise the icon and name come from the pet config, and the level comes from
    /// LeadSummon's m_SummonInfo for that id.
    /// </summary>
    public void RefreshCurSummon()
    {
        int summonid = StaticMethod.GetCurPetID();
        if (CPVPEnter.Instance().m_nPVPActTyp == (int)PVPActType.PVPRankDef)
        {
            summonid = UnitySystemConf.SystemData.m_GurPVPDefPetID;
        }
        bool bNoSummonid = (summonid == 0);
        if (Script.m_Label_SummonName.gameObject.activeSelf == bNoSummonid)
        {
            Script.m_Label_SummonName.gameObject.SetActive(!bNoSummonid);
        }
        if (Script.m_Label_SummonLevel.gameObject.activeSelf == bNoSummonid)
        {
            Script.m_Label_SummonLevel.gameObject.SetActive(!bNoSummonid);
        }
        if (Script.m_Sprite_SummonIconLock.gameObject.activeSelf != bNoSummonid)
        {
            Script.m_Sprite_SummonIconLock.gameObject.SetActive(bNoSummonid);
        }
        if (bNoSummonid)
            return;

        CData_Pet_Element Petelement = LeadSummon.Instance().Pet(summonid);
        Script.m_Sprite_SummonIcon.spriteName = Petelement.m_PetHeadPic;
        Script.m_Label_SummonLevel.text = LeadSummon.Instance().m_SummonInfo[summonid].m_ucPetLevel.ToString();
        Script.m_Label_SummonName.text = Petelement.m_Name;
    }

    private void OpenSummon(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_SUMMONLIST);
    }

    /// <summary>
    /// Public hook that only reruns RefreshCurSummon.
    /// </summary>
    public void ChangeSummonRe()
    {
        RefreshCurSummon();
    }

    /// <summary>
    /// Teardown order: clear the tip guard, destroy the gun effect, reopen the resource bar,
    /// deactivate the base panel, then run ClearData. ClearData destroys every icon and slot and
    /// empties both dictionaries, so any code that reads m_DstDic after DeActive sees it empty.
    /// </summary>
    public override void DeActive()
    {
        isShowTip = false;

        if (effObj != null)
        {
            UnityEngine.Object.Destroy(effObj);
            effObj = null;
        }

        Mgr.UI.Active(FrameID.FRAME_RESOURCEBAR);
        base.DeActive();
        ClearData();
    }

    /// <summary>
    /// Filter test used by SortHero. With the all filter, every hero passes. Otherwise the hero
    /// config's m_Pose must equal the enum value. Example: near is 1, so only heroes with m_Pose 1
    /// stay visible.
    /// </summary>
    private bool Condition(int key)
    {
        CData_Hero_Element element = CData_Hero.GetInstance().GetValue_ByID(key);
        bool bShow = true;
        if (m_heroPosType != HeroPosType.all)
        {
            bShow = (element.m_Pose == (int)m_heroPosType) ? true : false;
        }

        return bShow;
    }
    /// <summary>
    /// Creates one pooled head icon per owned hero under m_HeroGroup, in m_heroInfos key order, and
    /// fills its frame from config and player data. The layout here is only provisional, because
    /// SortHero at the end repositions icons by the global sort list and the current filter.
    /// </summary>
    private void InitTotalHero()
    {
        int column = 0;
        int row = 0;
        foreach (var heroId in UnitySystemConf.SystemData.m_heroInfos.Keys)
        {
            GameObject temObject = null;
            Vector3 pos = new Vector3(-1000, 0, 0);
            // While m_MustLeader is set, the leader is left out of the grid. Its icon stays at x =
            // -1000 and it gets no HeroIconFrame, so later code must check HeroIconFrame for null.
            if ((!m_MustLeader) || (heroId != Data_HeroProperty.MainHeroID))
            {
                // Example with m_Row 5: the sixth placed hero wraps to column 0 of row 1, at (0,
                // -190).
                if (column >= m_Row)
                {
                    column = 0;
                    row++;
                }
                pos = new Vector3(column * m_Offset.x, -row * m_Offset.y, 0);
                column++;
            }
            temObject = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_SelHeroHead, Script.m_HeroGroup);
            temObject.transform.localPosition = pos;

            HeroIconProp prop = new HeroIconProp();
            prop.Config = CData_Hero.GetInstance().GetValue_ByID(heroId);
            prop.Object = temObject;
            if ((!m_MustLeader) || (heroId != Data_HeroProperty.MainHeroID))
            {
                prop.HeroIconFrame = temObject.GetComponent<UI_SelHeroHeadUI>();
                prop.HeroIconFrame.m_HP.gameObject.SetActive(false);

                // 头像
                prop.HeroIconFrame.m_Hero_HeadIcon.spriteName = prop.Config.m_HeadPic;

                // Sprite names are zero-based on stage. Example: stage 3 uses "battleUI_star_2".
                prop.HeroIconFrame.m_Sprite_StarLv.spriteName = "battleUI_star_" + (UnitySystemConf.SystemData.m_heroInfos[heroId].m_heroStage - 1);
                prop.HeroIconFrame.m_Sprite_quality.spriteName = StaticMethod.QualityRimName(UnitySystemConf.SystemData.m_heroInfos[heroId].m_heroQuality);
                prop.HeroIconFrame.m_Label_lv.text = UnitySystemConf.SystemData.m_heroInfos[heroId].m_heroLevel.ToString();
                string colorStr = StaticMethod.QualityColor(UnitySystemConf.SystemData.m_heroInfos[heroId].m_heroQuality);
                // The quality colour prefix is closed with "[-]", the NGUI tag that ends a colour
                // span, so only the name is tinted.
                prop.HeroIconFrame.m_Label_HeroName.text = colorStr + (prop.Config.m_Name) + "[-]";
                prop.HeroIconFrame.m_Label_HeroPower.text = Data_HeroProperty.GetData().m_Data[heroId].GetFinalAbility().ToString();

                prop.HeroIconFrame.m_heroskilltype.spriteName = prop.Config.m_PowerSkillTypePic;
                CData_Hero_Element elementStarLv = CData_Hero.GetInstance().GetValue_ByID(heroId);
                // The star logo sprite name is "HeroLogoStar" with m_StarHeroLogo appended. The
                // leader shows m_Sprite_LvMain instead of this star logo.
                prop.HeroIconFrame.m_Sprite_LvS.spriteName = "HeroLogoStar" + elementStarLv.m_StarHeroLogo;
                bool isMainHero = heroId == Data_HeroProperty.MainHeroID;
                prop.HeroIconFrame.m_Sprite_LvMain.gameObject.SetActive(isMainHero);
                prop.HeroIconFrame.m_Sprite_LvS.gameObject.SetActive(!isMainHero);

                {
                    UILabel posLabel_1 = prop.HeroIconFrame.m_Label_PowerSkillInfoText;
                    posLabel_1.text = prop.Config.m_PowerSkillTypeText;
                    posLabel_1.applyGradient = true;
                    int[] iarr = prop.Config.m_PowerSkillTypeColar;
                    // Exactly six ints are needed: top RGB, then bottom RGB. Otherwise the
                    // gradient colours are left unset and the build goes on.
                    if (iarr.Length != 6)
                    {
                        ILog.WarnFormat("color error,heroId={0}", heroId);
                    }
                    else
                    {
                        // Config colour values 0 to 255 are scaled to the 0 to 1 range Unity uses.
                        posLabel_1.gradientTop = new Color(iarr[0] / 255.0f, iarr[1] / 255.0f, iarr[2] / 255.0f);
                        posLabel_1.gradientBottom = new Color(iarr[3] / 255.0f, iarr[4] / 255.0f, iarr[5] / 255.0f);
                    }

                    prop.HeroIconFrame.m_heroskilltype.enabled = true;

                    // Camp type 1 picks the dark logo set and any other value picks the light set.
                    // Each name is suffixed with m_HeroSing.
                    string bg1 = prop.Config.m_CampType == 1 ? "herologodark_" + prop.Config.m_HeroSing : "herologolight_" + prop.Config.m_HeroSing;

                    prop.HeroIconFrame.m_Sprite_HeroSing.spriteName = bg1;
                }

                if (Mgr.Prop.WorldMap.Difficulty == EctypeType.BossTower)
                {
                    // Both branches attach the same handler, so BossTower icons behave like every
                    // other mode's.
                    UIEventListener.Get(prop.HeroIconFrame.gameObject).onClick = SelHero;
                }
                else
                {
                    UIEventListener.Get(prop.HeroIconFrame.gameObject).onClick = SelHero;
                }

                // 英雄press详情
                StaticMethod.PressHeroIcon(prop.HeroIconFrame.gameObject, heroId);

                prop.HeroIconFrame.m_HeroDead.SetActive(false);
                prop.HeroIconFrame.m_HPv.gameObject.SetActive(false);
                EctypeType difficulty = Mgr.Prop.WorldMap.Difficulty;
                if (difficulty == EctypeType.Activity18) // boss18 血量显示
                {
                    // The health display is set only when the health bar carries a UISlider. A
                    // MaxHP of 0 leaves the slider value unchanged, but the dead mark and bar
                    // visibility are still set from the damage.
                    UISlider sliderBlood = prop.HeroIconFrame.m_HPv.GetComponent<UISlider>();
                    if (sliderBlood)
                    {
                        float MaxHP = Class_HeroProperty.MaxHP(heroId);
                        int bossTowerHurt = UnitySystemConf.SystemData.m_heroInfos[heroId].m_uiBossTowerHurtHP;
                        if (MaxHP != 0)
                        {
                            if (bossTowerHurt == 0)
                            {
                                sliderBlood.value = 1;
                            }
                            // Damage is kept on a scale of 1000. Example: 250 gives a bar value of
                            // 0.75. Any value of 1000 or more counts as dead.
                            sliderBlood.value = 1 - (bossTowerHurt / 1000.0f);
                        }
                        // In this mode a hero shows either the dead mark or the health bar, never
                        // both.
                        prop.HeroIconFrame.m_HeroDead.SetActive(1000 <= bossTowerHurt && difficulty == EctypeType.Activity18);
                        prop.HeroIconFrame.m_HPv.gameObject.SetActive(1000 > bossTowerHurt && difficulty == EctypeType.Activity18);
                    }
                }
            }
            // The hidden leader is added too, so m_Total counts every owned hero. EnterToBattle
            // compares team size against this count.
            m_Total.Add(heroId, prop);
        }
        // SortHero here lays out with the current filter. RefreshShow then resets the filter to
        // all and sorts again.
        SortHero();
        ShowButtonEnable(HeroPosType.all);
    }


    /// <summary>
    /// Returns the grid frame of the hero whose id equals the parsed id string. int.Parse throws on
    /// a string that is not a number. A hidden leader has no frame, so null comes back for it, just
    /// as for an id that is not owned.
    /// </summary>
    public override UnityEngine.Component GetGuideComponent(string id, string name)
    {
        foreach (KeyValuePair<int, HeroIconProp> item in m_Total)
        {
            if (item.Key == int.Parse(id))
            {
                UI_SelHeroHeadUI ui = item.Value.HeroIconFrame;
                return ui;
            }
        }

        return null;
    }
    /// <summary>
    /// Builds the starting team from the saved list for this mode. In PvP defence the list is
    /// replaced by the defence heroes held in the player data. The leader and the stage's required
    /// hero are then forced in before the list is applied.
    /// </summary>
    private void InitSelHero()
    {
        List<int> heroList = new List<int>(GetHeroList());

        if (CPVPEnter.Instance().m_nPVPActTyp != -1)
        {
            switch ((PVPActType)CPVPEnter.Instance().m_nPVPActTyp)
            {
                case PVPActType.PVPRankDef:
                    heroList.Clear();
                    // The defence array is read at indices 0 to 4, and a zero entry is an empty
                    // slot. Example: [3, 0, 8, 0, 0] yields the list [3, 8].
                    for (int j = 0; j < 5; j++)
                    {
                        int nHeroID = UnitySystemConf.SystemData.m_PVPInfo.ucDefHero[j];
                        if (nHeroID == 0)
                            continue;

                        heroList.Add(nHeroID);
                    }
                    break;
                // PvP attack keeps the saved attack team loaded above.
                case PVPActType.PVPRankAtt:
                    break;
            }
        }
        if (m_MustLeader)
        {
            {
                int i = 0;
                bool musthero = false;
                bool bHaveLdear = false;

                // When the leader or the required hero is already in the saved list, it is not
                // forced in here but selected in its own turn in the loop below.
                for (; i < heroList.Count; i++)
                {
                    if (heroList[i] == Data_HeroProperty.MainHeroID)
                    {
                        bHaveLdear = true;
                    }

                    if (heroList[i] == Mgr.Prop.WorldMap.MustSelHeroID)
                    {
                        musthero = true;
                    }
                }

                // The leader and the stage's required hero are selected before the saved list, so
                // they always take slots first. When they appear again in the saved list they hit
                // the Selected branch, which refuses their removal.
                if (!bHaveLdear)
                {
                    SelHero(Data_HeroProperty.MainHeroID, SelectionHero.General);
                }

                if (!musthero && Mgr.Prop.WorldMap.MustSelHeroID > 0)
                {
                    SelHero(Mgr.Prop.WorldMap.MustSelHeroID, SelectionHero.General);
                }
            }
        }

        if (heroList.Count > 0)
        {
            for (int i = 0; i < heroList.Count; i++)
            {
                // Saved heroes that are no longer owned, or are dead in the Activity18 mode, are
                // skipped.
                if (UnitySystemConf.SystemData.m_heroInfos.ContainsKey(heroList[i]) && !IsHeroDie(heroList[i]))
                {
                    SelHero(heroList[i], SelectionHero.General);
                }
            }
        }
    }

    /// <summary>
    /// Only Activity18 tracks deaths. In every other mode, and for heroes not owned, the result is
    /// false.
    /// </summary>
    public bool IsHeroDie(int heroID)
    {
        if (Mgr.Prop.WorldMap.Difficulty != EctypeType.Activity18)
        {
            return false;
        }

        if (UnitySystemConf.SystemData.m_heroInfos.ContainsKey(heroID))
        {
            int hp = UnitySystemConf.SystemData.m_heroInfos[heroID].m_uiBossTowerHurtHP;
            // A hero counts as dead once its damage reaches 1000, the full scale.
            return 1000 <= hp;
        }
        return false;
    }

    /// <summary>
    /// The per-mode key is the mode's JSON id plus the uid. Modes without a JSON id save only under
    /// the main-city key.
    /// </summary>
    private void SaveHeroList(string heroListStr)
    {
        string jsonId = GetHeroListJsonId();

        if (jsonId != string.Empty)
        {
            jsonId += UnitySystemConf.SystemData.uID;
            PlayerPrefs.SetString(jsonId, heroListStr);

        }

        // The team is also always stored under the main-city key, whatever the mode.
        PlayerPrefs.SetString(JsonHashIDs.maincityshow + UnitySystemConf.SystemData.uID, heroListStr);
    }

    /// <summary>
    /// Maps the current mode to the PlayerPrefs key prefix for its saved team: stages by world map
    /// difficulty, PvP by type. Unlisted difficulties such as Boss and BossTower, and unlisted PvP
    /// types, return the empty string, which callers treat as having no per-mode slot.
    /// </summary>
    private string GetHeroListJsonId()
    {
        string jsonId = string.Empty;

        if (CPVPEnter.Instance().m_nPVPActTyp == -1)
        {
            if (Mgr.Prop.WorldMap.Difficulty == EctypeType.Flag
                || Mgr.Prop.WorldMap.Difficulty == EctypeType.NomanLand)
            {
                // Flag and NomanLand split on the story config of PassID. m_EctypeAbility 3 gets
                // its own key, and the rest share the common pass key.
                CData_EctypeStoryCfg_Element element = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(Mgr.Prop.WorldMap.PassID);
                if (element.m_EctypeAbility == 3)
                {
                    jsonId = JsonHashIDs.eliteAch;
                }
                else
                {
                    jsonId = JsonHashIDs.commonPass;
                }
            }
            else if (Mgr.Prop.WorldMap.Difficulty == EctypeType.Activity14
                ||
                Mgr.Prop.WorldMap.Difficulty == EctypeType.Activity16)
            {
                // Activity14 and Activity16 share one saved team, and Activity15 and Activity17
                // share another below.
                jsonId = JsonHashIDs.werewolf;
            }
            else if (Mgr.Prop.WorldMap.Difficulty == EctypeType.Activity15
                ||
                Mgr.Prop.WorldMap.Difficulty == EctypeType.Activity17)
            {
                jsonId = JsonHashIDs.spider;
            }
            else if (Mgr.Prop.WorldMap.Difficulty == EctypeType.Activity18)
            {
                jsonId = JsonHashIDs.springhunting;
            }
            else if (Mgr.Prop.WorldMap.Difficulty == EctypeType.Castle)
            {
                jsonId = JsonHashIDs.BloodParty;
            }
            else if (Mgr.Prop.WorldMap.Difficulty == EctypeType.Activity21)
            {
                jsonId = JsonHashIDs.Activity21;
            }
        }
        else
        {
            switch ((PVPActType)CPVPEnter.Instance().m_nPVPActTyp)
            {
                case PVPActType.PVPRankDef:
                    jsonId = JsonHashIDs.PVPRankDef;
                    break;
                case PVPActType.PVPRankAtt:
                    jsonId = JsonHashIDs.PVPRankAtt;
                    break;
                default:
                    break;
            }
        }

        return jsonId;
    }

    // 将英雄位置 ，紧凑处理
    private int[] GetHeroList()
    {
        // Returns saved hero ids in stored order. With no JSON id for this mode, the result is
        // empty even if a common pass team exists.
        string jsonId = GetHeroListJsonId();

        int[] nList = new int[0];
        string str = string.Empty;

        if (jsonId != string.Empty)
        {
            // If this mode has no saved team, the normal stage team is used instead.
            str = PlayerPrefs.GetString(jsonId + UnitySystemConf.SystemData.uID);
            if (string.IsNullOrEmpty(str))
            {
                str = PlayerPrefs.GetString(JsonHashIDs.commonPass + UnitySystemConf.SystemData.uID);
            }
        }

        if (!string.IsNullOrEmpty(str))
        {
            // Example: the stored string "12/5/30/" is split on '/' before the pieces are
            // converted to ints.
            nList = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(str, '/'));
        }
        return nList;
    }

    /// <summary>
    /// Selects a hero by id, as InitSelHero does. Ids whose hero config reports an error are
    /// ignored. m_Total[key] and m_heroInfos[key] are indexed directly, so the hero must be owned.
    /// </summary>
    private void SelHero(int key, SelectionHero state)
    {
        CData_Hero_Element temphero = CData_Hero.GetInstance().GetValue_ByID(key);
        if (!temphero.GetError())
        {
            if (Mgr.Prop.WorldMap.Difficulty == EctypeType.Activity18)   // boss18 佣兵座位上限为 3
            {
                // Here damage is compared with MaxHP, while the rest of this mode uses the 1000
                // scale.
                if (UnitySystemConf.SystemData.m_heroInfos[key].m_uiBossTowerHurtHP < Class_HeroProperty.MaxHP(key))
                {
                    // A positive return is the hero's position, which is used to regrey that
                    // position's icons and recount the team's power.
                    int nUsedHeroPos = SetHeroIconAttr(m_Total[key].Object, state);
                    if (nUsedHeroPos > 0)
                    {
                        freshSourceHeroState(nUsedHeroPos);
                    }
                }
            }
            else
            {
                int nUsedHeroPos = SetHeroIconAttr(m_Total[key].Object, state);
                if (nUsedHeroPos > 0)
                {
                    freshSourceHeroState(nUsedHeroPos);
                }
            }
        }
    }

    /// <summary>
    /// Click handler for both grid icons and selected-row slots. SetHeroIconAttr finds the hero
    /// from the clicked object and toggles it, and IsBtn true lets the hero's voice play.
    /// </summary>
    private void SelHero(GameObject go)
    {
        int hero_pos = SetHeroIconAttr(go, SelectionHero.UnLock, true);
        if (hero_pos > 0)
        {
            freshSourceHeroState(hero_pos);
        }
    }

    // 已选择英雄同一位置上允许的最大英雄人数
    private int countSelectedHeroPos(int pos)
    {
        int nHeroNum = 0;
        foreach(var v in m_Total.Values)
        {
            if (v.m_state == HeroIconProp.HeroState.Selected && v.Config.m_Pose == pos)
            {
                ++nHeroNum;
            }
        }

        return nHeroNum;
    }
    // 每位置英雄上限改变后 ， 更新未选择的英雄状态
    private void freshSourceHeroState(int pos)
    {
        // 同位置英雄已选择个数
        int nSelectedHeroNum = countSelectedHeroPos(pos);

        foreach (var v in m_Total.Values)
        {
            // 未选择, 相同的英雄位置
            if (v.m_state == HeroIconProp.HeroState.NoSelected && v.Config.m_Pose == pos)
            {
                // At three selected heroes of this position, the unselected heroes of that
                // position are greyed out. Below three they are restored.
                if(nSelectedHeroNum >= 3)
                {
                    v.HeroIconFrame.m_Hero_HeadIcon.color = Color.grey;
                }
                else
                {
                    if(!v.HeroIconFrame)
                    {
                        continue;               // 下阵伙伴没有伙伴头像信息
                    }
                    v.HeroIconFrame.m_Hero_HeadIcon.color = Color.white;
                    v.HeroIconFrame.m_Sprite_BeSel.gameObject.SetActive(false);
                }
            }
        }

        // Power is summed again over m_DstDic on every call rather than adjusted, so it covers all
        // selected heroes of every position.
        int nTotalAbility = 0;
        foreach (KeyValuePair<int, HeroIconProp> item in m_DstDic)
        {
            nTotalAbility += Data_HeroProperty.GetData().m_Data[item.Key].m_FinalAbility;
        }
        Script.m_Label_BattleValue.text = nTotalAbility.ToString();
        m_curTotalAbility = nTotalAbility;
    }

    /// <summary>
    /// Core selection toggle. It maps go to a HeroIconProp, then either adds an unselected hero to
    /// m_DstDic with a slot in the selected row or removes a selected one. It returns the hero's
    /// m_Pose when the entry was handled and 0 when it was refused or not found. Callers run
    /// freshSourceHeroState only on a positive return.
    /// </summary>
    private int SetHeroIconAttr(GameObject go, SelectionHero state, bool IsBtn = false)
    {
        HeroIconProp HeroProp = null;
        foreach (var temp in m_Total.Values)
        {
            // A click can come from the icon root or from its background sprite.
            if (temp.Object == go || (temp.HeroIconFrame && temp.HeroIconFrame.m_Sprite_BG.gameObject == go))
            {
                HeroProp = temp;
            }
        }

        if (HeroProp == null)
        {
            // Otherwise the click may come from a slot in the selected row.
            foreach (var temp in m_DstDic.Values)
            {
                if (temp.m_ClickObj == go)
                {
                    HeroProp = temp;
                }
            }
        }

        if (HeroProp == null)
        {
            return 0;
        }

        int hero_pos = HeroProp.Config.m_Pose;       // 选择的英雄头像英雄位置

        int heroBeSelID = HeroProp.Config.m_ID;  //选择的之前的英雄ID
        // Only Activity18 can get here with a dead hero still clickable. The leader is exempt from
        // that refusal.
        if (HeroProp.m_state == HeroIconProp.HeroState.NoSelected)
        {
            ///选择  如果是加载英雄

            if (Mgr.Prop.WorldMap.Difficulty == EctypeType.Activity18 && IsHeroDie(heroBeSelID) && heroBeSelID != Data_HeroProperty.MainHeroID)
            {
                return 0; //boss18 添加这个判定，英雄死了不能加入出战
            }

            int MaxHero = m_SelHeroCount;
            // When this PvP type is active and this is not the first team, the cap becomes what is
            // left of nMaxMoreHero. Example: 21 - 5 = 16.
            if (CPVPEnter.Instance().m_nPVPActTyp == (int)PVPActType.PVPRankAtt + 1
                && (!bFirstTeam))
            {
                MaxHero = (nMaxMoreHero - m_SelHeroCount);
            }
            if (m_DstDic.Count < MaxHero)
            {
                // 同位置上，不能选择超过3个英雄
                int nSameHeroPosNum = countSelectedHeroPos(HeroProp.Config.m_Pose);
                // At most three selected heroes may share one position. A fourth is refused with a
                // tip and changes nothing.
                if(nSameHeroPosNum >= 3)
                {
                    MessageTip.Instance().Creat(Enum_MessageTipType.SelHeroPosMax);
                    return 0;
                }

                // The state is set here and again after the slot is built below, with the same
                // result.
                if (state == SelectionHero.Lock)
                {
                    HeroProp.m_state = HeroIconProp.HeroState.Lock;
                }
                else
                {
                    HeroProp.m_state = HeroIconProp.HeroState.Selected;

                    if (HeroProp.HeroIconFrame)
                    {
                        HeroProp.HeroIconFrame.m_Sprite_BeSel.gameObject.SetActive(true);
                        // The voice plays only for clicks. Selections made by InitSelHero stay
                        // silent.
                        if (IsBtn)
                        {
                            if (musicObj)
                            {
                                MusicPlayer.DestoryMusic(musicObj);
                                musicObj = null;
                            }
                            if (musicObj == null)
                            {
                                CData_Hero_Element temphero = CData_Hero.GetInstance().GetValue_ByID(heroBeSelID);
                                if (!temphero.GetError())
                                {
                                    musicObj = MusicPlayer.StartPlayMusic(temphero.m_HeroUISound, false, 1.0f);
                                }
                            }
                        }
                    }
                }

                GameObject gameobject = null;
                // The leader's slot is a child named MainHero. It is created once under m_Parent's
                // parent, four cells left of m_Parent, and found by name on later selections.
                if (m_MustLeader && heroBeSelID == Data_HeroProperty.MainHeroID)     //必须出战的主角
                {
                    string keyName = "MainHero";
                    GameObject temp;
                    Transform trans = Script.m_SelectionHero.transform.FindChild(keyName);
                    if (!trans)
                    {
                        temp = NGUITools.AddChild(Script.m_Parent);
                        temp.SetActive(true);
                        temp.transform.parent = Script.m_Parent.transform.parent;
                        temp.name = keyName;
                        Vector3 vec3 = temp.transform.localPosition;
                        // The leader gets its own slot, four grid cells to the left of the parent.
                        // With m_GridSize 140 that is an offset of -560 in x.
                        vec3 = new Vector3(vec3.x - (m_GridSize * 4), vec3.y, vec3.z);
                        temp.transform.localPosition = vec3;
                    }
                    else
                    {
                        temp = trans.gameObject;
                    }
                    gameobject = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_HeroHead2, temp);
                }
                else
                {
                    // Other heroes spawn under m_Parent. The grid icon's world position is copied
                    // into the local position as a start point before the placement below.
                    gameobject = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_HeroHead2, Script.m_Parent);
                    gameobject.transform.localPosition = HeroProp.Object.transform.position;
                }

                HeroProp.m_ClickObj = gameobject;

                HeroProp.m_SelHeroHead = gameobject.AddComponent<UIherohead>();
                HeroProp.m_SelHeroHead.SetHeroHead(heroBeSelID, 0, true, false);
                if (state == SelectionHero.Lock)
                {
                    HeroProp.m_state = HeroIconProp.HeroState.Lock;
                }
                else
                {
                    HeroProp.m_state = HeroIconProp.HeroState.Selected;
                }

                // The slot uses the same click handler as the grid icons. A click on it is matched
                // through m_ClickObj and deselects the hero.
                UIEventListener.Get(HeroProp.m_ClickObj).onClick = SelHero;

                // The selected row is ordered by m_Sort, with x decreasing. Each already selected
                // hero with a larger sort moves one cell left. The others are counted to find the
                // new hero's slot.
                int count = 0;
                foreach (var temp in m_DstDic.Values)
                {
                    if (m_MustLeader && temp.Config.m_ID == Data_HeroProperty.MainHeroID)     //必须出战的主角
                    {
                        continue;
                    }

                    if (HeroProp.Config.m_Sort < temp.Config.m_Sort)
                    {
                        // When filling from saved data (Lock or General) heroes are placed
                        // instantly. Only a click tweens them.
                        if (state == SelectionHero.Lock || state == SelectionHero.General)
                        {
                            temp.m_ClickObj.transform.localPosition = temp.m_ClickObj.transform.localPosition - new Vector3(m_GridSize, 0, 0);
                        }
                        else
                        {
                            TweenPosition.Begin(temp.m_ClickObj, 0.1f, temp.m_ClickObj.transform.localPosition - new Vector3(m_GridSize, 0, 0));
                        }
                    }
                    else
                    {
                        ++count;
                    }
                }
                // Slots are positioned only while m_MustLeader is set. Without it, a non-leader
                // slot keeps its spawn position.
                if (m_MustLeader && heroBeSelID != Data_HeroProperty.MainHeroID)     //必须出战的主角
                {
                    if (state == SelectionHero.Lock || state == SelectionHero.General)
                    {
                        // The new hero sits at -count * 140. Example: two selected heroes with
                        // lower sort give x = -280.
                        HeroProp.m_ClickObj.transform.localPosition = new Vector3(-count * (m_GridSize), 0, 0);
                    }
                    else
                    {
                        TweenPosition.Begin(HeroProp.m_ClickObj, 0.2f, new Vector3(-count * (m_GridSize), 0, 0));
                    }
                }
                // The hero is added after the shift loop, so that loop sees only the heroes
                // selected earlier.
                m_DstDic.Add(heroBeSelID, HeroProp);

                if (HeroProp.HeroIconFrame != null)
                {
                    // A grey icon in the grid marks the hero as taken. Deselection turns it white
                    // again.
                    HeroProp.HeroIconFrame.m_Hero_HeadIcon.color = Color.grey;
                }

                // Activity18 slots get the same health bar as the grid icons, hidden once damage
                // reaches 1000.
                if (Mgr.Prop.WorldMap.Difficulty == EctypeType.Activity18)
                {
                    UI_HeroHead2UI damageHeroIconUI = gameobject.GetComponent<UI_HeroHead2UI>();
                    if (damageHeroIconUI)
                    {
                        UISlider sliderBlood = damageHeroIconUI.m_HPv.GetComponent<UISlider>();
                        if (sliderBlood)
                        {
                            float MaxHP = Class_HeroProperty.MaxHP(HeroProp.Config.m_ID);
                            int bossTowerHurt = UnitySystemConf.SystemData.m_heroInfos[HeroProp.Config.m_ID].m_uiBossTowerHurtHP;
                            if (MaxHP != 0)
                            {
                                if (bossTowerHurt == 0)
                                {
                                    sliderBlood.value = 1;
                                }
                                sliderBlood.value = 1 - (bossTowerHurt / 1000.0f);
                            }
                            damageHeroIconUI.m_HPv.gameObject.SetActive((1000 > bossTowerHurt));
                        }
                    }
                }
            }
            else
            {
                // The team is full. The click is refused without a tip.
                return 0;
            }
        }
        else if (HeroProp.m_state == HeroIconProp.HeroState.Selected)
        {
            ///取消勾选 如果是 主角 或者 
            if (m_MustLeader && heroBeSelID == Data_HeroProperty.MainHeroID)     //必须出战的主角
            {
                // The leader cannot be removed while m_MustLeader is set. Reselecting it from a
                // saved list therefore does nothing.
                return 0;
            }

            // The stage's required hero cannot be removed either.
            if (heroBeSelID == Mgr.Prop.WorldMap.MustSelHeroID) //必选英雄
            {
                return 0;
            }

            // 取消选择

            HeroProp.m_state = HeroIconProp.HeroState.NoSelected;
            // 隐藏选中状态外框
            HeroProp.HeroIconFrame.m_Sprite_BeSel.gameObject.SetActive(false);
            // 进入未选择待选状态
            HeroIconProp lastSelectProp = m_DstDic[heroBeSelID];

            // The grid icon's parent is set back to the hero group.
            lastSelectProp.Object.transform.parent = Script.m_HeroGroup.transform;

            // 移除已选择队列
            m_DstDic.Remove(heroBeSelID);

            // The leader's slot sits outside the sorted row, so it is skipped when closing the
            // gap.
            foreach (var temp in m_DstDic.Values)
            {
                if (m_MustLeader && temp.Config.m_ID == Data_HeroProperty.MainHeroID)     //必须出战的主角
                {
                    continue;
                }

                // This is the inverse of the shift made on selection. Heroes with a larger sort
                // move one cell right to close the gap.
                if (temp.Config.m_Sort > lastSelectProp.Config.m_Sort)
                {
                    TweenPosition.Begin(temp.m_ClickObj, 0.1f, temp.m_ClickObj.transform.localPosition + new Vector3(m_GridSize, 0, 0));
                }
            }

            // lastSelectProp and HeroProp are the same entry here, so the tween targets the slot's
            // present position. The grid icon turns white again.
            if (m_MustLeader && heroBeSelID != Data_HeroProperty.MainHeroID)     //必须出战的主角
            {
                TweenPosition.Begin(lastSelectProp.m_ClickObj, 0.2f, HeroProp.m_ClickObj.transform.localPosition);
                // The destroy waits 0.1s so the slot object lives into the return tween started
                // just above.
                UnityEngine.Object.Destroy(lastSelectProp.m_ClickObj, 0.1f);

                HeroProp.HeroIconFrame.m_Hero_HeadIcon.color = Color.white;
            }
        }

        // A hero in the Lock state falls through both branches unchanged and still returns its
        // position.
        return hero_pos;
    }

    /// <summary>
    /// Deselects the entry whose grid Object equals go. It resets that hero in m_Total, moves the
    /// icon back to the grid group, and shifts higher-sorted entries one cell right.
    /// </summary>
    private void SelDstHero(GameObject go)
    {
        foreach (var temp in m_DstDic.Values)
        {
            if (temp.Object != go)
                continue;

            m_Total[temp.Config.m_ID].m_state = HeroIconProp.HeroState.NoSelected;
            m_Total[temp.Config.m_ID].HeroIconFrame.m_Hero_HeadIcon.color = Color.white;

            temp.Object.transform.parent = Script.m_HeroGroup.transform;

            if (temp.m_state == HeroIconProp.HeroState.Selected)
            {
                m_DstDic.Remove(temp.Config.m_ID);

                foreach (var temp1 in m_DstDic.Values)
                {
                    if (temp1.Config.m_Sort > temp.Config.m_Sort)
                    {
                        TweenPosition.Begin(temp1.Object, 0.1f, temp1.Object.transform.localPosition + new Vector3(m_GridSize, 0, 0));
                    }
                }

                TweenPosition.Begin(temp.Object, 0.2f, temp.Object.transform.localPosition);
                UnityEngine.Object.Destroy(temp.Object, 0.1f);
            }
        }
    }

    /// <summary>
    /// Destroys the grid icon and any row slot of every entry in both dictionaries, then empties
    /// both. After this no HeroIconProp from before the call is reachable through the panel.
    /// </summary>
    private void ClearData()
    {
        foreach (var temp in m_Total.Values)
        {
            UnityEngine.Object.Destroy(temp.Object);
            UnityEngine.Object.Destroy(temp.m_ClickObj);
        }

        m_Total.Clear();

        foreach (var temp in m_DstDic.Values)
        {
            UnityEngine.Object.Destroy(temp.Object);
            UnityEngine.Object.Destroy(temp.m_ClickObj);
        }

        m_DstDic.Clear();
    }
    /// <summary>
    /// Starts the stage scene load. It records the entry conditions and closes the pass window and
    /// this panel if they are open. UI links are then cleared before loading. A missing scene name
    /// logs a warning and stops before loading.
    /// </summary>
    public void OnBattleBegin(bool _bGoOn = true)
    {
        EctypeCondition.EnterBattle(Mgr.Prop.WorldMap.Config.m_Condition);

        EctypePassFrame frame = Mgr.UI.GetPanel<EctypePassFrame>(FrameID.ECTYPEPASS_FRAME);
        if (frame.Actived)
        {
            frame.DeActive();
        }

        SelHeroFrame selHeroframe = Mgr.UI.GetPanel<SelHeroFrame>(FrameID.SELHERO_FRAME);
        if (selHeroframe.Actived)
        {
            selHeroframe.DeActive();
        }

        string sceneName = string.Empty;

        sceneName = Mgr.Prop.WorldMap.GetSceneName(Mgr.Prop.WorldMap.GetSceneID());
        if (string.IsNullOrEmpty(sceneName))
        {
            ILog.WarnFormat("scene miss,id={0}", Mgr.Prop.WorldMap.PassID);
            return;
        }

      

        UILinkMgr.Instance.Clear();
        UISceneLoading.Instance.StartLoadScene(sceneName, _bGoOn);
    }

    /// <summary>
    /// Orders the selected hero ids by ascending m_Sort into a local list. It uses a sort-to-hero
    /// map whose Add throws when two selected heroes share an m_Sort.
    /// </summary>
    void SetHeroSkill()
    {
        List<int> Sortkey = new List<int>();
        Dictionary<int, HeroIconProp> heroBySort = new Dictionary<int, HeroIconProp>();
        List<int> sortKeys = new List<int>(); ;
        foreach (var sortKey in m_DstDic.Keys)
        {
            int nKey = m_DstDic[sortKey].Config.m_Sort;
            sortKeys.Add(nKey);
            heroBySort.Add(nKey, m_DstDic[sortKey]);
        }
        sortKeys.Sort();

        for (int i = 0; i < sortKeys.Count; i++)
        {
            int nKey = heroBySort[sortKeys[i]].Config.m_ID;

            Sortkey.Add(nKey);
        }
    }

    /// <summary>
    /// 设置出战英雄技能相关
    /// </summary>
    void OnSetHeroSkill()
    {
        // Rebuilds SystemGlobal's battle list: selected heroes in ascending m_Sort, then the bench
        // heroes. Each entry starts with an empty skill list that OnInitHeroSkillInfo fills.
        // Example: sorts 9, 3 and 5 give the heroes in the order 3, 5, 9, the reverse of the
        // defence array order.
        SystemGlobal.GetInstance().m_BattleHero.Clear();
        Dictionary<int, HeroIconProp> heroBySort = new Dictionary<int, HeroIconProp>();
        List<int> sortKeys = new List<int>(); ;
        foreach (var sortKey in m_DstDic.Keys)
        {
            int nKey = m_DstDic[sortKey].Config.m_Sort;
            sortKeys.Add(nKey);
            heroBySort.Add(nKey, m_DstDic[sortKey]);
        }
        sortKeys.Sort();

        for (int i = 0; i < sortKeys.Count; i++)
        {
            int heroid = heroBySort[sortKeys[i]].Config.m_ID;
            SystemGlobal.stBattleHero battle = new SystemGlobal.stBattleHero();
            battle.nHeroId = heroid;
            battle.listSkil = new List<SystemGlobal.stHeroSkillInfo>();
            SystemGlobal.GetInstance().m_BattleHero.Add(battle);
        }

        // Bench heroes are appended after the sorted team, and their skills are filled like the
        // others.
        int nBenchHeroCount = SystemGlobal.s_PvpBenchHeros.Count;
        for (int i = 0; i < nBenchHeroCount; i++)
        {
            SystemGlobal.stBattleHero battle;
            battle.nHeroId = SystemGlobal.s_PvpBenchHeros[i];
            battle.listSkil = new List<SystemGlobal.stHeroSkillInfo>();
            SystemGlobal.GetInstance().m_BattleHero.Add(battle);
        }

        OnInitHeroSkillInfo();
    }
    public void directSetSelHeros(byte[] heroids)
    {
        // This replaces the selection with config-only entries that have no UI objects. It is used
        // only to build the battle list.
        m_DstDic.Clear();
        // The byte index supports up to 255 ids.
        for (byte i = 0; i < heroids.Length; i++)
        {
            // Only Config is set, so these entries have no grid icon, frame or slot.
            HeroIconProp hp = new HeroIconProp();
            hp.Config = CData_Hero.GetInstance().GetValue_ByID(heroids[i]);
            m_DstDic.Add(heroids[i], hp);
        }
        OnSetHeroSkill();
    }

    // 替补英雄策划只在数值记录，客户端无显示
    public void directSetBenchHero(byte[] heroids)
    {
        // The bench is cleared first, so null or empty input leaves no bench heroes.
        SystemGlobal.s_PvpBenchHeros.Clear();

        if (heroids == null || heroids.Length < 1)
        {
            return;
        }

        for(int i = 0; i < heroids.Length; ++i)
        {
            SystemGlobal.s_PvpBenchHeros.Add(heroids[i]);
        }

        // Rebuilds the battle list, so the new bench follows whatever team m_DstDic holds at that
        // moment.
        OnSetHeroSkill();
    }

    /// <summary>
    /// Fills skills only for battle entries whose skill list is still empty, so entries already
    /// filled, such as combo heroes in EnterToBattle, are kept. Each born skill becomes one entry
    /// with an id and a level.
    /// </summary>
    private void OnInitHeroSkillInfo()
    {
        List<SystemGlobal.stBattleHero> battlehero = SystemGlobal.GetInstance().m_BattleHero;
        for (int i = 0; i < battlehero.Count; i++)
        {
            int heroid = battlehero[i].nHeroId;
            if (battlehero[i].listSkil.Count > 0)
                continue;

            CData_Hero_Element heroelement = CData_Hero.GetInstance().GetValue_ByID(heroid);
            // Heroes the player does not own keep heroinfo null. That skips the quality override
            // and leaves non-first, non-normal skills at level 0.
            UnitySystemConf.SystemData.HeroKeyInfo heroinfo = null;
            if (UnitySystemConf.SystemData.m_heroInfos.ContainsKey(heroid))
            {
                heroinfo = UnitySystemConf.SystemData.m_heroInfos[heroid];
            }

            for (int j = 0; j < heroelement.m_BornSkill.Length; j++)
            {
                SystemGlobal.stHeroSkillInfo skillinfo;
                skillinfo.nSkillId = heroelement.m_BornSkill[j];
                // For the second born skill, heroes other than ids 1 and 2 with quality 40 or more
                // use m_UseSkill + 40 instead.
                if (j == 1 && heroinfo != null && heroinfo.m_heroID != 1 && heroinfo.m_heroID != 2 && heroinfo.m_heroQuality >= 40)
                {
                    skillinfo.nSkillId = heroelement.m_UseSkill + 40;
                }

                // 一阶的不需要等级, 前提是 一阶技能一阶的skillid不会再做二阶，如果有，需要修改，能一起当做二阶的等级使用，但是现在没有
                bool isNomalSkill = false;
                // The normal skill test compares the original born skill, not the id that may have
                // been replaced above.
                for (int k = 0; k < heroelement.m_NormalSkill.Length; ++k)
                {
                    if (heroelement.m_BornSkill[j] == heroelement.m_NormalSkill[k])
                    {
                        isNomalSkill = true;
                        break;
                    }
                }

                // The first skill and normal skills are fixed at level 1. Skill j otherwise takes
                // saved level j - 1, or 0 if that level is absent.
                if (j == 0 || isNomalSkill)
                {
                    skillinfo.nSkillLevel = 1;
                }
                else
                {
                    // Example: born skills [a, b, c] with saved levels [4, 7] give levels 1, 4 and
                    // 7, unless b or c is a normal skill, which stays at 1.
                    int nSkillLev = 0;
                    if (heroinfo != null && j - 1 < heroinfo.m_heroSkills.Count)
                    {
                        nSkillLev = heroinfo.m_heroSkills[j - 1];
                    }

                    skillinfo.nSkillLevel = nSkillLev;
                }

                battlehero[i].listSkil.Add(skillinfo);
            }
        }
    }

    /// <summary>
    /// Lays visible heroes out in the global m_HeroListSort order and skips ids not owned. Example
    /// with the near filter and m_Row 5: the first five near heroes fill row 0 from x 0 to 652, and
    /// the sixth starts row 1. While m_MustLeader is set, the leader matches neither branch and
    /// keeps its off-grid spot.
    /// </summary>
    private void SortHero()
    {
        int index = 0;
        int row = 0;
        foreach (var temp in Data_HeroProperty.GetData().m_HeroListSort)
        {
            if (!m_Total.ContainsKey(temp))
                continue;

            GameObject temObject = m_Total[temp].Object;
            // Heroes filtered out are hidden. Visible heroes are packed again from the top left,
            // m_Row per row.
            if (!Condition(temp))
            {
                temObject.SetActive(false);
            }
            else if (!m_MustLeader || temp != Data_HeroProperty.MainHeroID)
            {
                if (index >= m_Row)
                {
                    index = 0;
                    row++;
                }
                temObject.transform.localPosition = new Vector3(index * m_Offset.x, -row * m_Offset.y, 0);

                temObject.SetActive(true);
                index++;
            }
        }
    }

    private void ShowButtonEnable(HeroPosType heroPosType)
    {
        GameObject[] obj = new GameObject[4] {Script.m_Button_all, Script.m_Button_near, Script.m_Button_Middle, Script.m_Button_far};
        // The enum values index this array, so the order all, near, middle, far must match the
        // buttons. The old filter's button is re-enabled before the new one is disabled.
        obj[(int)m_heroPosType].GetComponent<UIButton>().isEnabled = true;
        m_heroPosType = heroPosType;
        obj[(int)m_heroPosType].GetComponent<UIButton>().isEnabled = false;
    }

    /// <summary>
    /// Each filter handler does nothing when its filter is already active. Otherwise it swaps the
    /// disabled button and lays the grid out again.
    /// </summary>
    private void SelectAllHero(GameObject go)
    {
        if (m_heroPosType != HeroPosType.all)
        {
            ShowButtonEnable(HeroPosType.all);
            SortHero();
        }
    }

    private void SelectNearHero(GameObject go)
    {
        if (m_heroPosType != HeroPosType.near)
        {
            ShowButtonEnable(HeroPosType.near);
            SortHero();
        }
    }

    private void SelectMiddleHero(GameObject go)
    {
        if (m_heroPosType != HeroPosType.middle)
        {
            ShowButtonEnable(HeroPosType.middle);
            SortHero();
        }
    }

    private void SelectFarHero(GameObject go)
    {
        if (m_heroPosType != HeroPosType.far)
        {
            ShowButtonEnable(HeroPosType.far);
            SortHero();
        }
    }

    /// <summary>
    /// Submits the selected team as the PvP defence. Ids are sorted by m_Sort into a byte array of
    /// m_SelHeroCount, saved as a '/' string, and sent with the stored defence gun and pet.
    /// </summary>
    private void PVPDefenceConfirm(GameObject go)
    {
        string heroListStr = string.Empty;

        byte[] arrHeros = new byte[m_SelHeroCount];
        for (byte i = 0; i < m_SelHeroCount; ++i)
            arrHeros[i] = 0;
        int count = 0;

        Dictionary<int, int> heroIdBySort = new Dictionary<int, int>();
        foreach (var heroId in m_DstDic.Keys)
        {
            CData_Hero_Element element = CData_Hero.GetInstance().GetValue_ByID(heroId);
            if (!element.GetError())
            {
                // Each selected hero must have a distinct m_Sort, because it is the dictionary key
                // here. Dictionary.Add throws on a duplicate key.
                heroIdBySort.Add(element.m_Sort, heroId);
            }
        }
        List<KeyValuePair<int, int>> sortedHeroIds = new List<KeyValuePair<int, int>>(heroIdBySort);
        // This sorts by m_Sort in descending order, so the defence array holds the highest sort
        // first. Example: sorts 3, 9 and 5 are sent in the order 9, 5, 3.
        sortedHeroIds.Sort((s1, s2) =>
        {
            return s2.Key.CompareTo(s1.Key);
        });

        foreach (var pair in sortedHeroIds)
        {
            // At most five heroes are written. Any array slots left over keep the zero set above.
            if (count >= 5)
                continue;

            arrHeros[count++] = (byte)pair.Value;
            // Example: heroes 12 then 7 after sorting give the saved string "12/7/".
            heroListStr += pair.Value + "/";
        }
        MusicPlayer.StartPlayMusic("Sounds/UI/enterbattle", false, 1.0f);

        // With an empty team nothing is saved, nothing is sent and the panel stays open. The
        // confirm sound has already played by this point.
        if (m_DstDic.Count == 0)
            return;

        // The battle list is rebuilt before DeActive, which clears m_DstDic.
        OnSetHeroSkill();

        SaveHeroList(heroListStr);
        DeActive();
        var sel = Mgr.UI.GetPanel<SelSummon>(FrameID.FRAME_SUMMONLIST);
        // A pet id of 0 does not overwrite the stored defence pet, so the previous pet is kept.
        byte bytPet = (byte)sel.GetCurPetID();
        if (bytPet != 0)
            UnitySystemConf.SystemData.m_GurPVPDefPetID = bytPet;
        C2SMsgChangePVPDefence msg = new C2SMsgChangePVPDefence();
        msg.m_ucHeros = arrHeros;
        msg.m_ucGunID = (byte)UnitySystemConf.SystemData.m_GurPVPDefGunID;
        msg.m_ucPetID = (byte)UnitySystemConf.SystemData.m_GurPVPDefPetID;
        AppInvoker.CallServer((int)MessageKind.ID_C2S_ChangePVPDefence, msg);
        // The PvP mode is reset only after the message is built, because the steps above still
        // read it.
        CPVPEnter.Instance().m_nPVPActTyp = -1;
    }

    /// <summary>
    /// True while fewer heroes are selected than the team size. The three-per-position limit is not
    /// considered.
    /// </summary>
    public bool CanGuideHero()
    {
        return m_DstDic.Count < m_SelHeroCount;
    }

    /// <summary>
    /// Confirm button of the battle value tip. In PvP attack it sends the challenge. In every case
    /// it hides the tip, closes the panel and clears the PvP mode.
    /// </summary>
    void OnBtnConfirmVt(GameObject go)
    {
        switch ((PVPActType)CPVPEnter.Instance().m_nPVPActTyp)
        {
            case PVPActType.PVPRankDef:
                break;
            case PVPActType.PVPRankAtt:
                CPVPRankAct.Instance().SendChallengeMsg();
                break;
            default:
                break;
        }
        Script.m_GameObject_BattleValueTip.SetActive(false);
        DeActive();
        CPVPEnter.Instance().m_nPVPActTyp = -1;
    }
    /// <summary>
    /// Only hides the tip. The panel and the PvP mode stay as they are.
    /// </summary>
    void OnBtnCanelVt(GameObject go)
    {
        Script.m_GameObject_BattleValueTip.SetActive(false);
    }

    /// <summary>
    /// Validates the selection and starts the battle. In order: stage config lookup, one-time SDK
    /// events, hero array with combo heroes, entry condition check, the one-shot under-filled tip,
    /// saving the team, building battle heroes and skills. Finally it runs the pre-battle talk, the
    /// stage battle request, or the PvP branch.
    /// </summary>
    public void EnterToBattle(GameObject go)
    {
        {
            CData_EctypeCfg_Element element = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(PassID);
            if (element.GetError())
                return;

            // On mobile builds, entering stage index 1, 2 or 3 of map 1 while the current ordinary
            // stage index is one lower sends a key event. State slot 2, 4 or 6 is then set to "1",
            // so that event is sent once.
            if (SdkConector.g_useAndroidAndIos)
            {
                if ((UnitySystemConf.SystemData.m_ucNowOrdinaryMapID == 1))
                {
                    if ((element.m_index == 1) && (UnitySystemConf.SystemData.m_ucNowOrdinaryEctypeIndex == 0))
                    {
                        if(SdkConector.GetAdustState(2).Equals("0"))
                        {
                            Debug.LogWarning("---------------Enter: in 1-1");
                            SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken2);
                            SdkConector.SetAdustState(2, "1");
                        }
                    }
                    else if ((element.m_index == 2) && (UnitySystemConf.SystemData.m_ucNowOrdinaryEctypeIndex == 1))
                    {
                        if(SdkConector.GetAdustState(4).Equals("0"))
                        {
                            Debug.LogWarning("---------------Enter: in 1-2");
                            SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken4);
                            SdkConector.SetAdustState(4, "1");
                        }
                    }
                    else if ((element.m_index == 3) && (UnitySystemConf.SystemData.m_ucNowOrdinaryEctypeIndex == 2))
                    {
                        if(SdkConector.GetAdustState(6).Equals("0"))
                        {
                            Debug.LogWarning("---------------Enter: in 1-3");
                            SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken6);
                            SdkConector.SetAdustState(6, "1");
                        }
                    }
                }
            }

            // 出战英雄与替补英雄分开
            SystemGlobal.s_PvpBenchHeros.Clear();
            string heroListStr = string.Empty;

            // The array is sized by the stage, and zeros mark empty slots. Selected heroes go
            // first, in dictionary order.
            byte[] arrHeros = new byte[m_SelHeroCount];
            for (byte i = 0; i < m_SelHeroCount; ++i)
                arrHeros[i] = 0;
            int count = 0;

            // Example: selection {5, 9} with m_SelHeroCount 5 gives [5, 9, 0, 0, 0] and the string
            // "5/9/".
            foreach (var temp in m_DstDic.Keys)
            {
                arrHeros[count++] = (byte)temp;
                heroListStr += temp + "/";
            }

            // The copy is taken before combo heroes are added, so the talk check and the battle
            // request receive only the player's picks plus zeros.
            List<byte> allSelHeroId = new List<byte>(arrHeros);
            SystemGlobal.GetInstance().m_comBattleHero = new List<int>();
            //add comb
            if (element.m_ComHeroID != 0)
            {
                // Combo heroes from the stage config fill the remaining array slots. Zero ids and
                // heroes already selected are skipped, and the loop stops once the array is full.
                CData_EctypeComHero_Element combCfg = CData_EctypeComHero.GetInstance().GetValue_ByComHeroID(element.m_ComHeroID);

                for (int j = 0; j < combCfg.m_HeroID.Length; j++)
                {
                    ///too more
                    if (count >= arrHeros.Length)
                    {
                        break;
                    }
                    int nHeroID = combCfg.m_HeroID[j];

                    if (nHeroID == 0)
                    {
                        continue;
                    }
                    else
                    {
                        ///not selected
                        if (!m_DstDic.ContainsKey(nHeroID))
                        {
                            CData_Hero_Element temphero = CData_Hero.GetInstance().GetValue_ByID(nHeroID);

                            // 同位置伙伴不能超过3
                            int nSameHeroPosNum = 0;
                            foreach(var v in m_DstDic)
                            {
                                CData_Hero_Element element1 = CData_Hero.GetInstance().GetValue_ByID(v.Key);
                                if(element1.m_Pose == temphero.m_Pose)
                                { nSameHeroPosNum++; }
                            }
                            // The three-per-position check counts only selected heroes, not combo
                            // heroes added in this loop.
                            if(nSameHeroPosNum < 3)
                            {
                                arrHeros[count++] = (byte)nHeroID;
                                SystemGlobal.GetInstance().m_comBattleHero.Add(nHeroID);
                            }
                        }
                    }
                }

            }

            // The condition check sees the full array, combo heroes included.
            EctypeCondCheckRes nRes = EctypeCondition.checkCon_Enter(element.m_Condition, arrHeros, true);
            if (nRes != EctypeCondCheckRes.ECChkOk)
            {
                if (!string.IsNullOrEmpty(EctypeCondition.s_ErrMsg))
                {
                    MessageTip.Instance().Creat(Enum_MessageTipType.EctypeEnterCondErr);
                }
                return;
            }//end check
            
            // The under-filled team tip is shown once per activation. DeActive resets the flag, so
            // a second press goes on into battle.
            if (!(isShowTip))
            {
                if (Mgr.Prop.WorldMap.PassType == PassTypeEnmu.General ||
                    Mgr.Prop.WorldMap.PassType == PassTypeEnmu.Elite)
                {
                    isShowTip = true;
                    // Example: stage size 5, three heroes chosen and ten owned shows the talk and
                    // returns. A second press skips this check.
                    if (m_DstDic.Count < m_Total.Count
                        && m_DstDic.Count < m_SelHeroCount)
                    {
                        CData_EctypeCfg_Element element1 = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(Mgr.Prop.WorldMap.PassID);
                        if (!element1.GetError() &&
                            element1.m_EctypeDifficulty != 18)
                        {
                            ShowTalk.Instance.Start(1000008, OnTalkFinish);
                            return;
                        }
                    }
                }
            }

            MusicPlayer.StartPlayMusic("Sounds/UI/enterbattle", false, 1.0f);

            // The empty check comes after the condition check and the sound.
            if (m_DstDic.Count == 0)
                return;


            // Only the player's picks are saved. Combo heroes are never written to the saved team.
            SaveHeroList(heroListStr);

            // Without combo config, OnSetHeroSkill builds the list from m_DstDic. With combo
            // config, the list is built from arrHeros so the combo heroes join it.
            if (element.m_ComHeroID == 0)
            {
                OnSetHeroSkill();
            }
            else
            {
                CData_EctypeComHero_Element combCfg = CData_EctypeComHero.GetInstance().GetValue_ByComHeroID(element.m_ComHeroID);
                if (combCfg.GetError())
                    return;
                List<SystemGlobal.stBattleHero> BattleHero = SystemGlobal.GetInstance().m_BattleHero; 

                BattleHero.Clear();
                Dictionary<int, int> heroIdBySort = new Dictionary<int, int>();
                List<int> sortTemp = new List<int>();
                CData_Hero_Element temphero = CData_Hero.GetInstance().GetValue_ByID(Data_HeroProperty.MainHeroID);
                foreach (var temp in arrHeros)
                {
                    if (temp == 0)
                        continue;

                    temphero = CData_Hero.GetInstance().GetValue_ByID(temp);
                    if (temphero.GetError())
                        return;

                    sortTemp.Add(temphero.m_Sort);
                    // The sort order is again the key, so two heroes with the same m_Sort make Add
                    // throw.
                    heroIdBySort.Add(temphero.m_Sort, temp);
                }
                // The ascending sort matches the order OnSetHeroSkill uses.
                sortTemp.Sort();

                for (int i = 0; i < sortTemp.Count; i++)
                {
                    int heroid = heroIdBySort[sortTemp[i]];
                    SystemGlobal.stBattleHero battle;
                    battle = new SystemGlobal.stBattleHero();
                    battle.nHeroId = heroid;
                    battle.listSkil = new List<SystemGlobal.stHeroSkillInfo>();
                    BattleHero.Add(battle);
                }

                for (int i = 0; i < BattleHero.Count; i++)
                {
                    int heroid = BattleHero[i].nHeroId;

                    CData_Hero_Element heroelement = CData_Hero.GetInstance().GetValue_ByID(heroid);
                    UnitySystemConf.SystemData.HeroKeyInfo heroinfo = null;
                    if (UnitySystemConf.SystemData.m_heroInfos.ContainsKey(heroid))
                    {
                        heroinfo = UnitySystemConf.SystemData.m_heroInfos[heroid];
                    }

                    //no hero in team 
                    if (heroinfo == null)
                    {
                        // If the hero is not in the combo list, index 0 of the combo data is used.
                        int nIndex = 0;
                        for (int j = 0; j < combCfg.m_HeroID.Length; j++)
                        {
                            if (combCfg.m_HeroID[j] == heroid)
                            {
                                nIndex = j;
                                break;
                            }
                        }

                        List<int> gridlevleList = new List<int>();
                        foreach (var v in combCfg.m_GridLevel)
                            gridlevleList.Add(v);

                        List<int> heroLvList = new List<int>();
                        foreach (var v in combCfg.m_HeroLevel)
                            heroLvList.Add(v);

                        byte[] relatLevelArr = new byte[combCfg.m_Relation.Length];
                        for (int j = 0; j < combCfg.m_Relation.Length; ++j)
                            relatLevelArr[j] = (byte)combCfg.m_Relation[j];
                        //temp heroInfo
                        heroinfo = new UnitySystemConf.SystemData.HeroKeyInfo();
                        heroinfo.m_heroID = heroid;
                        heroinfo.m_heroLevel = combCfg.m_HeroLevel[nIndex];
                        heroinfo.m_heroQuality = combCfg.m_HeroQuality[nIndex];
                        heroinfo.m_heroStage = combCfg.m_HeroState[nIndex];
                        heroinfo.m_heroEquips = combCfg.m_Equip[nIndex];
                        heroinfo.m_heroEquipIntensify = gridlevleList;
                        heroinfo.m_heroSkills = heroLvList;
                        heroinfo.m_ucRelationLevel = relatLevelArr;
                        heroinfo.m_uiSkillID = (uint)heroelement.m_UseSkill;

                        //setSkil
                        for (int j = 0; j < heroelement.m_BornSkill.Length; j++)
                        {
                            SystemGlobal.stHeroSkillInfo skillinfo;
                            //first is heroSkill
                            if (j == 1 && heroinfo != null)
                            {
                                skillinfo.nSkillId = (int)heroinfo.m_uiSkillID;
                            }
                            else
                            {
                                skillinfo.nSkillId = heroelement.m_BornSkill[j];
                            }
                            // 一阶的不需要等级, 前提是 一阶技能一阶的skillid不会再做二阶，如果有，需要修改，能一起当做二阶的等级使用，但是现在没有
                            bool isNomalSkill = false;
                            for (int k = 0; k < heroelement.m_NormalSkill.Length; ++k)
                            {
                                if (heroelement.m_BornSkill[j] == heroelement.m_NormalSkill[k])
                                {
                                    isNomalSkill = true;
                                    break;
                                }
                            }

                            if (j == 0 || isNomalSkill)
                            {
                                skillinfo.nSkillLevel = 1;
                            }
                            else
                            {
                                int nSkillLev = 0;
                                if (heroinfo != null && j - 1 < heroinfo.m_heroSkills.Count)
                                {
                                    nSkillLev = heroinfo.m_heroSkills[j - 1];
                                }

                                skillinfo.nSkillLevel = nSkillLev;
                            }

                            BattleHero[i].listSkil.Add(skillinfo);
                        }
                    }
                }
                // Owned heroes still have empty skill lists, so they are filled now. The combo
                // entries filled above are skipped.
                OnInitHeroSkillInfo();
            }

            if (CPVPEnter.Instance().m_nPVPActTyp == -1)
            {
                // If a pre-battle talk is shown, the battle request is not sent and the panel
                // closes.
                if (HeroTalk(PassID, TalkTriggerPoint.BeforeGo, GetHeroList(), allSelHeroId.ToArray()))
                {
                    DeActive();
                    return;
                }
                else
                {
                    // The request carries allSelHeroId, the picks without combo heroes. The
                    // selected hero and achieve values from the world map are cast to byte.
                    Mgr.RPC.Remote.battleBegin(allSelHeroId.ToArray(),
                        0,
                       PassID,
                        (byte)Mgr.Prop.WorldMap.SelHeroID,
                        (byte)Mgr.Prop.WorldMap.Achieve);

                    // Only the first monster config of the stage is checked for a delayed script.
                    CData_EctypeMonster_Element Monstelement = CData_EctypeMonster.GetInstance().GetValue_ByIndex(element.m_MonsterCfg[0]);
                    if (!Monstelement.GetError())
                    {
                        if (Monstelement.m_ScriptDelay != 0)
                        {
                            LuaGameMain m_pMainLuaExTable = GameAllEx.getLuaGameMain();
                            if (m_pMainLuaExTable)
                            {
                                string scriptPath = Monstelement.m_ScriptPath;
                                object[] args = new object[1] { Data_HeroProperty.m_MainHeroID };
                                m_pMainLuaExTable.ExcuGlobalLuaFunc(scriptPath, args);
                            }
                        }
                    }

                    // The saved team is read back for the achievement record, right after
                    // SaveHeroList wrote it.
                    AchievementFrame.SaveAttackHeroAbilityMaxValue(GetHeroList());
                }
            }
            else
            {
                // PvP types skip the stage request. Attack sends the challenge, and the panel then
                // closes for any type.
                switch ((PVPActType)CPVPEnter.Instance().m_nPVPActTyp)
                {
                    case PVPActType.PVPRankDef:
                        break;
                    case PVPActType.PVPRankAtt:
                        CPVPRankAct.Instance().SendChallengeMsg();
                        break;
                    default:
                        break;
                }
                DeActive();
            }

            // Reached after the stage request or the PvP branch. The early returns above leave the
            // mode unchanged.
            CPVPEnter.Instance().m_nPVPActTyp = -1;
        }
    }
}

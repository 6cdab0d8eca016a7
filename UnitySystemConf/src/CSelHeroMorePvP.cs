/*
 * Runs a hero selection screen where the player builds a main team of five and a bench for
 * multi-hero PvP, the union battle modes and Vortex stages, then saves the lineup and starts or
 * confirms the battle. Activation goes from ActiveComplete to UpdateView, OpenFirstTeam and
 * RefreshShow. RefreshShow wipes the icons, builds one grid icon per owned hero and replays the
 * saved lineup through SelHero into SetHeroIconAttr, the single routine that adds or removes a
 * hero. The two team lists live in the CPVPEnter singleton and outlive this panel, while m_Total
 * and m_DstDic hold the icons and are emptied whenever the panel closes. bFirstTeam decides which
 * team a pick goes to. EnterToBattle and DefenceConfirm turn the lists into '/'-joined strings for
 * PlayerPrefs, fill the global battle hero list and send a request that depends on the mode.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Apart from the field initialisers, all state is rebuilt by RefreshShow on each activation. The
/// exceptions are the CPVPEnter team lists and the public fields, which keep their values between
/// activations.
/// </summary>
internal class CSelHeroMorePvP : UIBasePanel {

    /// <summary>
    /// Values 1 to 3 are compared directly with a hero config's m_Pose in Condition. All four
    /// values also index the filter button array in ShowButtonEnable, so neither the numbers nor
    /// their order may change.
    /// </summary>
    private enum HeroPosType
    {
        all = 0,
        near = 1,
        middle = 2,
        far = 3,
    }

    /// <summary>
    /// RefreshShow resets this to 5 on every rebuild. SetHeroIconAttr uses it as the main-team
    /// limit, and CanGuideHero compares the selection count against it.
    /// </summary>
    public int m_SelHeroCount = 5;                            //选择英雄个数
    /// <summary>
    /// Both InitTotalHero and SortHero wrap the grid with this value, so changing it moves every
    /// icon.
    /// </summary>
    public int m_Row = 5;                                     //一行显示5个
	public int nMaxMoreHero = 17;                      //pvp 多英雄队伍 总共最大的英雄个数
    /// <summary>
    /// SetHeroIconAttr reads this to choose the team list for a pick. InitSelHero and the overflow
    /// path of SetHeroIconAttr also change it, so it doubles as the record of which team view is
    /// open.
    /// </summary>
    public bool bFirstTeam = true;                 //pvp多英雄，true 表示当前是第一队

	/// <summary>
	/// ActiveComplete assigns this only for the union and multi-hero modes, or for mode -1;
	/// otherwise the previous value stays. DefenceConfirm and EnterToBattle look it up in the
	/// ectype config and return early when no entry exists, and Vortex sends it to battleBegin.
	/// </summary>
	private int PassID;
    /// <summary>
    /// Holds the voice clip started by the last click on a hero, so it can be destroyed before the
    /// next clip plays.
    /// </summary>
    private UnityEngine.GameObject musicObj;
    /// <summary>
    /// Holds the gun selection effect instance. PlayEff creates it when the load finishes, and
    /// SetGun and DeActive destroy it.
    /// </summary>
    private UnityEngine.GameObject effObj;
    /// <summary>
    /// Sets the grid spacing: x is the distance between columns and y between rows. With five icons
    /// per row, the sixth icon lands at (0, -190).
    /// </summary>
    private UnityEngine.Vector2 m_Offset = new UnityEngine.Vector2(163f, 190f);
    /// <summary>
    /// Sets the horizontal spacing of main-team slot icons. Every left or right shift moves a slot
    /// by exactly this amount, and the leader holder sits four of these, 524 units, to the left.
    /// </summary>
    private float m_GridSize = 131f;

    /// <summary>
    /// Keyed by hero id, with one entry per hero shown in the grid. Each entry holds the grid
    /// object and, once picked, the slot icon in m_ClickObj.
    /// </summary>
    private Dictionary<int, HeroIconProp> m_Total = new Dictionary<int, HeroIconProp>();     // 容器
    /// <summary>
    /// Keyed by hero id, covering heroes in either team, so its count is the main team plus the
    /// bench. SetHeroIconAttr stores the same HeroIconProp objects that m_Total holds.
    /// </summary>
    private Dictionary<int, HeroIconProp> m_DstDic = new Dictionary<int, HeroIconProp>();     // 选择后的容器
    /// <summary>
    /// Lock overlays for the usPos bench slots, keyed by slot index. InitLock shows the overlays
    /// whose index is at or past the bench size.
    /// </summary>
    private Dictionary<int, UnityEngine.GameObject> m_LockPic = new Dictionary<int, UnityEngine.GameObject>();
    /// <summary>
    /// Lock overlays for the _teamPos2 bench slots, keyed and toggled the same way as m_LockPic.
    /// </summary>
    private Dictionary<int, UnityEngine.GameObject> m_LockPic2 = new Dictionary<int, UnityEngine.GameObject>();
    /// <summary>
    /// Resource name that SetGun passes to the async loader when it plays the effect.
    /// </summary>
    private string strEffect = "SelectGunEnd";
    /// <summary>
    /// Twelve bench slot sprites used outside the union and Vortex modes. Only their local
    /// positions are read, to place bench icons.
    /// </summary>
    private UISprite[] usPos;
    /// <summary>
    /// Five bench slot sprites for the union and Vortex modes. Bench icons are reparented under
    /// these sprites rather than copied to their positions.
    /// </summary>
    private UISprite[] _teamPos2;
    /// <summary>
    /// While this is true, the leader hero is forced into the selection, kept out of the grid,
    /// cannot be deselected and is ignored when slots shift. ActiveComplete sets it true.
    /// </summary>
    private bool m_MustLeader = true;
    /// <summary>
    /// DefenceConfirm rebuilds this array each time. SaveUnionDef stores this same reference in the
    /// union defence info.
    /// </summary>
    private byte[] arrHeros = new byte[18];
	/// <summary>
	/// In final attack mode, InitTotalHero leaves the heroes in this list out of the grid, so they
	/// cannot be picked.
	/// </summary>
	public List<byte> m_unionFinalUsedHero = new List<byte>();
    /// <summary>
    /// Collects heroes that did not fit during a programmatic Vortex fill. UpdateView clears it,
    /// SetHeroIconAttr adds to it and EnterToBattle appends it to the saved bench string.
    /// </summary>
    public List<byte> m_VrotexHeroEx = new List<byte>();

    /// <summary>
    /// SendMsgUnionPvpFinalStart casts both indices to byte and puts them in the start request.
    /// </summary>
    public int m_unionPvpFinalAreaIndex;
    public int m_unionPvpFinalPosIndex;
	
	public int m_curTotalAbility ;
    /// <summary>
    /// Holds the active grid filter. ShowButtonEnable is the only writer, and Condition and
    /// SortHero read it.
    /// </summary>
    private HeroPosType m_heroPosType = HeroPosType.all;

    /// <summary>
    /// Passes everything to the base panel. Setup happens later, in InitView and ActiveComplete.
    /// </summary>
    public CSelHeroMorePvP(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }

    /// <summary>
    /// Looks up the component on every access and gives null while no frame object exists. Most
    /// callers use it without a check, so they need the frame to be loaded.
    /// </summary>
    private UI_SelHeroMorePvPUI Script
    {
        get
        {
            if (FrameObj)
            {
                return FrameObj.GetComponent<UI_SelHeroMorePvPUI>();
            }
            return null;
        }
    }

    /// <summary>
    /// Multi-hero and union modes force pass 10, while a mode of -1 reuses the world map's current
    /// pass. UpdateView must run before OpenFirstTeam, because OpenFirstTeam toggles panels that
    /// UpdateView has just set.
    /// </summary>
    protected override void ActiveComplete()
    {
        // Multi-hero PvP and three union modes share this setup. Union final defence and the rank
        // modes are not in the set.
        bool bPvPActType = (CPVPEnter.Instance().m_nPVPActTyp == (int)PVPActType.PVPMoreHero)
            || CPVPEnter.Instance().m_nPVPActTyp == (int)PVPActType.UnionPVPDef
            || CPVPEnter.Instance().m_nPVPActTyp == (int)PVPActType.UnionPVPAtt
            || CPVPEnter.Instance().m_nPVPActTyp == (int)PVPActType.UnionPvpFinalAtt;

        if (bPvPActType)
        {
            PassID = 10;
            // Setting the world map pass too keeps PassID and WorldMap.PassID equal for these
            // modes.
            Mgr.Prop.WorldMap.SetPassID(10);
        }
        else if (CPVPEnter.Instance().m_nPVPActTyp == -1)
        {
            PassID = Mgr.Prop.WorldMap.PassID;
        }

        // Reset on every activation, so the leader rules are in force when RefreshShow rebuilds
        // the selection.
        m_MustLeader = true;
		
        UpdateView();
        OpenFirstTeam(null);
        // RefreshShow rebuilds icons and selection after the mode panels are set, and the base
        // call comes last.
        RefreshShow();
        base.ActiveComplete();
    }

    protected override void InitView()
    {
        // Each filter handler changes m_heroPosType and sorts the grid again. A click on the
        // filter that is already active does nothing.
        UIEventListener.Get(Script.m_Button_all).onClick = SelectAllHero;
        UIEventListener.Get(Script.m_Button_near).onClick = SelectNearHero;
        UIEventListener.Get(Script.m_Button_Middle).onClick = SelectMiddleHero;
        UIEventListener.Get(Script.m_Button_far).onClick = SelectFarHero;

        UIEventListener.Get(Script.m_Button_SelSummon).onClick = OpenSummon;


        UIEventListener.Get(Script.m_Button_FirstTeam).onClick = OpenFirstTeam;
        UIEventListener.Get(Script.m_Button_SecondTeam).onClick = OpenSecondTeam;
        

        UIEventListener.Get(Script.m_Button_SelGun).onClick = SelGun;

        // Back and Enter play their own sounds in OnBack and EnterToBattle, so the default click
        // sound is turned off for both.
        UIEventListener.Get(Script.m_Back.gameObject).bPlayBtnMusic = false;
        UIEventListener.Get(Script.m_Back.gameObject).onClick = OnBack;

        UIEventListener.Get(Script.m_Enter.gameObject).bPlayBtnMusic = false;
        UIEventListener.Get(Script.m_Enter.gameObject).onClick = EnterToBattle;

        // UpdateView makes this button visible only for union defence.
        UIEventListener.Get(Script.m_Button_UnionWarConfirm.gameObject).onClick = DefenceConfirm;
        // Runs once the frame exists. The first call caches the original positions that later
        // calls adjust from.
        SetScreenAdapt();

        // Both slot arrays must be filled before CreateLockPic, which puts one lock clone under
        // each slot.
        usPos = new UISprite[12]{ Script.m_Sprite_Hero6, Script.m_Sprite_Hero7, Script.m_Sprite_Hero8, Script.m_Sprite_Hero9, 
                                Script.m_Sprite_Hero10, Script.m_Sprite_Hero11, Script.m_Sprite_Hero12, Script.m_Sprite_Hero13, 
                                Script.m_Sprite_Hero14, Script.m_Sprite_Hero15, Script.m_Sprite_Hero16, Script.m_Sprite_Hero17};
        _teamPos2 = new UISprite[5]{ Script.m_Sprite_UnionPvP1, Script.m_Sprite_UnionPvP2, Script.m_Sprite_UnionPvP3, Script.m_Sprite_UnionPvP4, Script.m_Sprite_UnionPvP5 };
        CreateLockPic();
    }

    /// <summary>
    /// Clones one lock per slot and parents it to the slot with unit scale and zero offset. Index i
    /// in each lock dictionary matches index i in its slot array, and InitLock relies on this when
    /// it compares keys with the bench size. The usPos locks are activated on creation. The second
    /// template is hidden only after cloning, so its clones keep whatever active state it had until
    /// InitLock runs.
    /// </summary>
    private void CreateLockPic()
    {
        Script.m_Sprite_HeroLock.gameObject.SetActive(false);
        for (int i = 0; i < usPos.Length; ++i)
        {
            var clone = (UnityEngine.GameObject)Object.Instantiate(Script.m_Sprite_HeroLock.gameObject);
            clone.transform.parent = usPos[i].transform;
            clone.transform.localScale = UnityEngine.Vector3.one;
            clone.transform.localPosition = UnityEngine.Vector3.zero;
            clone.SetActive(true);
            m_LockPic.Add(i, clone);
        }

        for (int i = 0; i < _teamPos2.Length; ++i)
        {
            var clone = (UnityEngine.GameObject)Object.Instantiate(Script.m_Sprite_EctypeHeroLock.gameObject);
            clone.transform.parent = _teamPos2[i].transform;
            clone.transform.localScale = UnityEngine.Vector3.one;
            clone.transform.localPosition = UnityEngine.Vector3.zero;
            m_LockPic2.Add(i, clone);
        }
        Script.m_Sprite_EctypeHeroLock.gameObject.SetActive(false);
    }

    /// <summary>
    /// Opens the gun selection frame and nothing else; SetGun refreshes what this panel shows.
    /// </summary>
    private void SelGun(UnityEngine.GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_SELGUN);
    }

    /// <summary>
    /// Decides which weapon to show for the current mode and stores it in both the session data and
    /// PlayerPrefs. Union attack prefers the session value over the saved value, and falls back to
    /// the weapon the player owns. Final attack, multi-hero PvP and Vortex keep a non-zero session
    /// value and otherwise load from prefs. A gun id of 0 means none, and only the "select" hint is
    /// shown.
    /// </summary>
    public void SetGun(bool bPlayEffect = false)
    {
        string strPic = string.Empty;
        string strTips = string.Empty;

        // Used only by union attack, as the last fallback when both the session value and the
        // saved value are 0.
        int nBeHaveGunID = GunSkillData.GetInstance().GetBeHaveGunID();
        int nCurGunID = 0;

        if (CPVPEnter.Instance().m_nPVPActTyp == (int)PVPActType.UnionPVPAtt)
        {
            // Each PlayerPrefs key is a mode prefix followed by the player uID, so choices are
            // kept per account on the device.
            string strJson = JsonHashIDs.UnionPVPGunID;
            strJson += UnitySystemConf.SystemData.uID;
            if (UnityEngine.PlayerPrefs.HasKey(strJson))
            {
                nCurGunID = UnityEngine.PlayerPrefs.GetInt(strJson);
            }
            // Example: session 0, saved 0 and owned gun 3 give 3. Session 7 replaces any saved
            // value with 7.
            if (UnitySystemConf.SystemData.m_CurUnionPVPAttGunID == 0)
            {
                if (nCurGunID == 0)
                    nCurGunID = nBeHaveGunID;
            }
            else
            {
                nCurGunID = UnitySystemConf.SystemData.m_CurUnionPVPAttGunID;
            }

            // Writes back to both places only when a gun was found, so an empty result never
            // overwrites a saved choice.
            if (nCurGunID != 0)
            {
                UnitySystemConf.SystemData.m_CurUnionPVPAttGunID = (byte)nCurGunID;
                UnityEngine.PlayerPrefs.SetInt(strJson, nCurGunID);
            }
        }
        else if(CPVPEnter.Instance().m_nPVPActTyp == (int)PVPActType.UnionPVPDef)
        {
            // Union defence takes the gun from the server's defence info and saves nothing.
            nCurGunID = UnitySystemConf.SystemData.m_UnionPVPInfo.m_ucGunID;
        }
        else if(CPVPEnter.Instance().m_nPVPActTyp == (int)PVPActType.UnionPvpFinalAtt)
        {
            string strJson = JsonHashIDs.UnionPvpFinalGunID;
            strJson += UnitySystemConf.SystemData.uID;
            if (UnityEngine.PlayerPrefs.HasKey(strJson))
            {
                nCurGunID = UnityEngine.PlayerPrefs.GetInt(strJson);
            }

            // A non-zero session value replaces the saved one. This branch has no owned-gun
            // fallback, so when both are 0 the id stays 0.
            if (UnitySystemConf.SystemData.m_CurFinalAttGunID != 0)
            {
                nCurGunID = UnitySystemConf.SystemData.m_CurFinalAttGunID;
            }

            if (nCurGunID != 0)
            {
                UnitySystemConf.SystemData.m_CurFinalAttGunID = nCurGunID;
                UnityEngine.PlayerPrefs.SetInt(strJson, nCurGunID);
            }
        }
        else if (CPVPEnter.Instance().m_nPVPActTyp == (int)PVPActType.PVPMoreHero)
        {
            string strJson = JsonHashIDs.PVPMoreHeroGunID;
            strJson += UnitySystemConf.SystemData.uID;
            // Uses the session value first and reads the saved value only when the session has
            // none.
            nCurGunID = UnitySystemConf.SystemData.m_PVPMoreHeroGunID;
            if (nCurGunID == 0 && UnityEngine.PlayerPrefs.HasKey(strJson))
            {
                nCurGunID = UnityEngine.PlayerPrefs.GetInt(strJson);
            }
            if (nCurGunID != 0)
            {
                UnitySystemConf.SystemData.m_PVPMoreHeroGunID = nCurGunID;
                UnityEngine.PlayerPrefs.SetInt(strJson, nCurGunID);
            }
        }
        else if (Mgr.Prop.WorldMap.Config.m_EctypeDifficulty == (int)EctypeSubType.Vortex)
        {
            string strJson = JsonHashIDs.VortexGunID;
            strJson += UnitySystemConf.SystemData.uID;
            nCurGunID = UnitySystemConf.SystemData.m_CurVortexGunID;
            if (nCurGunID == 0 && UnityEngine.PlayerPrefs.HasKey(strJson))
            {
                nCurGunID = UnityEngine.PlayerPrefs.GetInt(strJson);
            }
            if (nCurGunID != 0)
            {
                UnitySystemConf.SystemData.m_CurVortexGunID = nCurGunID;
                UnityEngine.PlayerPrefs.SetInt(strJson, nCurGunID);
            }
        }

        // When the lookup reports an error, the picture and name stay empty.
        CData_Gunskill_Element cgskEle = CData_Gunskill.GetInstance().GetValue_ByGunID(nCurGunID);
        if (!cgskEle.GetError())
        {
            strPic = cgskEle.m_GunPic;
            strTips = cgskEle.m_GunName;
        }

        Script.m_Label_SelGunB.gameObject.SetActive(nCurGunID == 0);
        Script.m_Label_SelGun.text = strTips;
        Script.m_Sprite_SelGun.spriteName = strPic;

        // The level label is shown only when both the level and the gun id are positive.
        int nLv = GunSkillData.GetInstance().GetGunLvByID(nCurGunID);
        Script.m_Label_SelGunLevel.text = nLv.ToString();
        Script.m_Label_SelGunLevel.gameObject.SetActive(nLv > 0 && nCurGunID > 0);

        // Any previous effect is always destroyed here, so the effect plays only when bPlayEffect
        // is true.
        if (effObj != null)
        {
            Object.Destroy(effObj);
            effObj = null;
        }

        if (effObj == null && bPlayEffect)
        {
            // PlayEff runs with the loaded object when the loader finishes.
            Game.ResourceManager.Instance.AddTaskLoad(strEffect, PlayEff);
        }

    }

    /// <summary>
    /// Instantiates the loaded effect at the gun background's position and calls
    /// ChangeRenderQueue.SetGoBeforeTarget with that widget. It then parents the effect to the
    /// background with unit scale. A null load result is ignored.
    /// </summary>
    private void PlayEff(UnityEngine.Object obj)
    {
        if (null == obj)
        {
            return;
        }

        effObj = Object.Instantiate(obj, Script.m_Background_SelGun.transform.position, UnityEngine.Quaternion.identity) as UnityEngine.GameObject;
        ChangeRenderQueue.SetGoBeforeTarget(effObj, Script.m_Background_SelGun);
        effObj.transform.parent = Script.m_Background_SelGun.transform;
        effObj.transform.localScale = UnityEngine.Vector3.one;
    }

    /// <summary>
    /// DeActive runs first and re-activates the resource bar, and final attack then deactivates it
    /// again. The mode is reset to -1 before the king coin call, so any later read of m_nPVPActTyp
    /// sees no mode.
    /// </summary>
    private void OnBack(UnityEngine.GameObject go)
    {
        MusicPlayer.StartPlayMusic(CTools.Instance().GetMusicNameByType(BtnMusicType.BtnMusic_back));
        DeActive();

        if (CPVPEnter.Instance().m_nPVPActTyp == (int)PVPActType.UnionPvpFinalAtt)
        {
            Mgr.UI.DeActive(FrameID.FRAME_RESOURCEBAR);
        }

		CPVPEnter.Instance().m_nPVPActTyp = -1;

        Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).ShowSpecialCoin(CResourceBar.CoinType.CT_KingCoin);
    }

    private bool bInitScreenAdapt = false;
    private UnityEngine.Vector3 m_BackVec3;
    private UnityEngine.Vector3 m_Anchor_BottomCenterVec3;
    /// <summary>
    /// Shifts the back button by both adapt deltas and moves the bottom anchor down by the vertical
    /// delta. It does nothing without a frame, or when camera-fov scaling is on without full
    /// screen.
    /// </summary>
    public override void SetScreenAdapt()
    {
        if(Script == null)
        {
            return;
        }
        ScreenAdapt screenAdapt = GUIRoot.Instance.GetScreenAdapt();

        if( (!screenAdapt.m_bUseFullScreen) && screenAdapt.m_bUseCameraFov )
        {
            return;
        }

        // Positions are computed from the values cached on the first run, so repeated calls do not
        // add the deltas again.
        if (!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;
            m_BackVec3 = Script.m_Back.transform.localPosition;
            m_Anchor_BottomCenterVec3 = Script.m_Anchor_BottomCenter.transform.localPosition;

        }



        float x = m_BackVec3.x + screenAdapt.m_fAdaptDeltaX;
        float y = m_BackVec3.y + screenAdapt.m_fAdaptDeltaY;
        float z = m_BackVec3.z;
        Script.m_Back.transform.localPosition = new UnityEngine.Vector3(x, y, z);

		x = m_Anchor_BottomCenterVec3.x  ;
        // Example: a vertical delta of 20 moves the back button up 20 and the bottom anchor down
        // 20.
        y = m_Anchor_BottomCenterVec3.y - screenAdapt.m_fAdaptDeltaY ;
        z = m_Anchor_BottomCenterVec3.z;
        Script.m_Anchor_BottomCenter.transform.localPosition = new UnityEngine.Vector3(x, y, z);
    }

    /// <summary>
    /// Shows or hides widgets by mode. Union defence hides Enter and Back and shows Confirm. Union
    /// defence and final attack show the union war group, and multi-hero PvP shows its own group.
    /// The selection area starts hidden until OpenFirstTeam shows it, the resource bar is closed
    /// and leftover Vortex extras are dropped.
    /// </summary>
    public void UpdateView()
    {
        bool bUnionPvPDef = CPVPEnter.Instance().m_nPVPActTyp == (int)PVPActType.UnionPVPDef;
        Script.m_Enter.SetActive(!bUnionPvPDef);
        Script.m_Back.gameObject.SetActive(!bUnionPvPDef);

        bool bUnionPvpFinal = (CPVPEnter.Instance().m_nPVPActTyp == (int)PVPActType.UnionPvpFinalAtt);
        Script.m_GameObject_UnionWar.SetActive(bUnionPvPDef || bUnionPvpFinal);
        Script.m_Button_UnionWarConfirm.SetActive(bUnionPvPDef);
        Script.m_SelectionHero.SetActive(false);

        bool bMoreHeroPvP = CPVPEnter.Instance().m_nPVPActTyp == (int)PVPActType.PVPMoreHero;
        Script.m_GameObject_MoreHeroPvP.SetActive(bMoreHeroPvP);
        Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).Close();
		
		m_VrotexHeroEx.Clear();
    }

    /// <summary>
    /// Restarts every tweener on the selection container from the beginning, using scaled time.
    /// </summary>
    private void PlayAnimation()
    {
        var tweenPosition = Script.m_SelectionHero.GetComponents<UITweener>();
        foreach (var t in tweenPosition)
        {
            t.ignoreTimeScale = false;
            t.ResetToBeginning();
            t.PlayForward();
        }
    }

    /// <summary>
    /// Wipes all icons and both shared team lists before rebuilding. SortHero runs again after
    /// InitSelHero, because selection changes which icons are visible.
    /// </summary>
    public void RefreshShow()
    {
        if (Script)
        {
            PlayAnimation();
            // Reset before InitSelHero, which picks heroes through SetHeroIconAttr against this
            // limit.
            m_SelHeroCount = 5;
            ClearData();

            // These lists are cleared here because ClearData leaves them alone. InitSelHero
            // refills them from the saved lineups.
            CPVPEnter.Instance().m_listMoreHeroFirstTeam.Clear();
            CPVPEnter.Instance().m_listMoreHeroSecondTeam.Clear();

            InitTotalHero();
            SortHero();

            InitSelHero();
            InitSummon();
            InitLock();

            // Switches the filter back to all, so the second sort shows every hero.
            ShowButtonEnable(HeroPosType.all);
            SortHero();

            // Called without the effect, so a rebuild shows the gun silently.
            SetGun();
        }
    }

    /// <summary>
    /// If the union PvP panel is open and IsHasDefHero returns false, that panel's
    /// OnBtnChagnePlayer is called first. The method then stores arrHeros, as built by the last
    /// DefenceConfirm, as the defence list.
    /// </summary>
    public void SaveUnionDef()
    {
        bool bFinded = Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).IsHasDefHero();

        if (!bFinded && Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).actived)
        {
            Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).OnBtnChagnePlayer(null);
        }
        UnitySystemConf.SystemData.m_UnionPVPInfo.ucDefHero = arrHeros;
    }

    /// <summary>
    /// Builds an 18-byte hero array: main team first, then bench at offset main-count. It saves the
    /// local lineups, then sends the defence change. The array is rebuilt on every call.
    /// </summary>
    private void DefenceConfirm(UnityEngine.GameObject go)
    {
        CData_EctypeCfg_Element ectypeCfg = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(PassID);
        if (ectypeCfg.GetError())
        {
            return;
        }

        string strFirstHero = string.Empty;
        string strSecHero = string.Empty;
        // A fresh zeroed array, so the += below works as a plain assignment and unused slots stay
        // 0.
        arrHeros = new byte[18];
        for (int i=0; i<CPVPEnter.Instance().m_listMoreHeroFirstTeam.Count; ++i)
        {
            strFirstHero += CPVPEnter.Instance().m_listMoreHeroFirstTeam[i].ToString() + "/";
            // Example: with 5 main-team heroes and 4 on the bench, the bench fills indices 5 to 8
            // and indices 9 to 17 stay 0.
            arrHeros[i] += (byte)CPVPEnter.Instance().m_listMoreHeroFirstTeam[i];
        }

        for (int i = 0; i < CPVPEnter.Instance().m_listMoreHeroSecondTeam.Count; ++i)
        {
            strSecHero += (CPVPEnter.Instance().m_listMoreHeroSecondTeam[i].ToString() + "/");
            arrHeros[i+CPVPEnter.Instance().m_listMoreHeroFirstTeam.Count] += (byte)CPVPEnter.Instance().m_listMoreHeroSecondTeam[i];
        }

        MusicPlayer.StartPlayMusic("Sounds/UI/enterbattle");

        // With nothing selected, the method stops after the sound, leaving the panel open and
        // sending nothing.
        if (m_DstDic.Count == 0)
        {
            return;
        }

        // The battle list and saved lineups are written only when the stage config has no fixed
        // hero id (m_ComHeroID 0).
        if (ectypeCfg.m_ComHeroID == 0)
        {
            OnSetHeroSkill();
            SaveHeroList(strFirstHero, true);
            SaveHeroList(strSecHero, false);
        }

        // The panel closes and the mode resets before the request. The pet and gun come from
        // session data, not from this panel.
        DeActive();
        CPVPEnter.Instance().m_nPVPActTyp = -1;
        CSMsgReqGroupBattleChangeDef req = new CSMsgReqGroupBattleChangeDef();
        req.m_ucPetID = (byte)UnitySystemConf.SystemData.m_CurUnionPVPDefPetID;
        req.m_ucGunID = UnitySystemConf.SystemData.m_UnionPVPInfo.m_ucGunID;
        // Sends the same array object that SaveUnionDef later stores.
        req.m_arrHeros = arrHeros;
        AppInvoker.CallServer((int)CSPKG_CMD.CS_CG_CHANGE_GROUP_DEF, req);
    }

    /// <summary>
    /// Shows the summon lock when no pet is set (id 0). Union defence uses the defence pet instead
    /// of the current one. RefreshCurSummon then repeats the check and fills the icon, name and
    /// level.
    /// </summary>
    private void InitSummon()
    {
        int curPetId = StaticMethod.GetCurPetID();
        if (CPVPEnter.Instance().m_nPVPActTyp == (int)PVPActType.UnionPVPDef)
        {
            curPetId = UnitySystemConf.SystemData.m_CurUnionPVPDefPetID;
        }

        bool bLock = false;
        if (curPetId == 0)
        {
            bLock = true;
        }

        // SetActive is called only when the state actually changes.
        if (Script.m_Sprite_SummonIconLock.gameObject.activeSelf != bLock)
        {
            Script.m_Sprite_SummonIconLock.gameObject.SetActive(bLock);
        }

        RefreshCurSummon();
    }

    /// <summary>
    /// Chooses the pet: union defence takes the defence pet, then Vortex replaces any earlier
    /// choice with the session value or else the saved value. A non-zero Vortex result is written
    /// back in the same way as the gun. With id 0, the name and level are hidden, the lock is shown
    /// and no pet data is looked up.
    /// </summary>
    public void RefreshCurSummon()
    {
        int curPetId = StaticMethod.GetCurPetID();
        if (CPVPEnter.Instance().m_nPVPActTyp == (int)PVPActType.UnionPVPDef)
        {
            curPetId = UnitySystemConf.SystemData.m_CurUnionPVPDefPetID;
        }

        if(Mgr.Prop.WorldMap.Config.m_EctypeDifficulty == (int)EctypeSubType.Vortex)
        {
            string strJson = JsonHashIDs.VortexPetID;
            strJson += UnitySystemConf.SystemData.uID;
            curPetId = UnitySystemConf.SystemData.m_CurVortexPetID;
            if (curPetId == 0 && UnityEngine.PlayerPrefs.HasKey(strJson))
            {
                curPetId = UnityEngine.PlayerPrefs.GetInt(strJson);
            }
            if (curPetId != 0)
            {
                UnitySystemConf.SystemData.m_CurVortexPetID = curPetId;
                UnityEngine.PlayerPrefs.SetInt(strJson, curPetId);
            }
        }

        bool bLock = false;
        if (curPetId == 0)
        {
            bLock = true;
        }

        // When activeSelf equals bLock the label is in the wrong state, so it is flipped to
        // !bLock.
        if (Script.m_Label_SummonName.gameObject.activeSelf == bLock)
        {
            Script.m_Label_SummonName.gameObject.SetActive(!bLock);
        }

        if (Script.m_Label_SummonLevel.gameObject.activeSelf == bLock)
        {
            Script.m_Label_SummonLevel.gameObject.SetActive(!bLock);
        }

        if (Script.m_Sprite_SummonIconLock.gameObject.activeSelf != bLock)
        {
            Script.m_Sprite_SummonIconLock.gameObject.SetActive(bLock);
        }

        if (bLock)
        {
            return;
        }

        CData_Pet_Element cpeEle = LeadSummon.Instance().Pet(curPetId);

        Script.m_Sprite_SummonIcon.spriteName = cpeEle.m_PetHeadPic;

        int nAttributeLevel = LeadSummon.Instance().GetSummonLv(curPetId);
        Script.m_Label_SummonLevel.text = nAttributeLevel.ToString();

        Script.m_Label_SummonName.text = cpeEle.m_Name;
    }

    private void OpenSummon(UnityEngine.GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_SUMMONLIST);
    }

    /// <summary>
    /// Called with null from ActiveComplete. It switches both the visible team and the target of
    /// later picks.
    /// </summary>
    private void OpenFirstTeam(UnityEngine.GameObject go)
    {
        bFirstTeam = true;
        SetFirstTeamOrSecondTeamBtnState(bFirstTeam);
    }

    private void OpenSecondTeam(UnityEngine.GameObject go)
    {
        bFirstTeam = false;
        SetFirstTeamOrSecondTeamBtnState(bFirstTeam);
    }

    /// <summary>
    /// The button for the open team is disabled so it cannot be clicked again. The selection area
    /// is visible only for the main team. The bench group shown instead is the union war group for
    /// the three union modes and Vortex, and the multi-hero group otherwise.
    /// </summary>
    private void SetFirstTeamOrSecondTeamBtnState(bool bFirstOpen)
    {
        UIButton btn = Script.m_Button_FirstTeam.GetComponent<UIButton>();
        if(btn != null)
        {
            btn.isEnabled = !bFirstOpen;
        }

        UIButton btn2 = Script.m_Button_SecondTeam.GetComponent<UIButton>();
        if (btn2 != null)
        {
            btn2.isEnabled = bFirstOpen;
        }

        Script.m_SelectionHero.SetActive(bFirstOpen);

        bool bUnionPvP = (CPVPEnter.Instance().m_nPVPActTyp == (int)PVPActType.UnionPvpFinalAtt)
            || (CPVPEnter.Instance().m_nPVPActTyp == (int)PVPActType.UnionPVPDef)
            || (CPVPEnter.Instance().m_nPVPActTyp == (int)PVPActType.UnionPVPAtt);
        bool bVortex = Mgr.Prop.WorldMap.Config.m_EctypeDifficulty == (int)EctypeSubType.Vortex;
        if (bUnionPvP || bVortex)
        {
            Script.m_GameObject_UnionWar.SetActive(!bFirstOpen);
        }
        else
        {
            Script.m_GameObject_MoreHeroPvP.SetActive(!bFirstOpen);
        }
    }

    /// <summary>
    /// Closing shows the ectype pass money UI when that frame is active, destroys the gun effect,
    /// re-activates the resource bar and destroys every hero icon through ClearData.
    /// </summary>
    public override void DeActive()
    {
        if(Mgr.UI.GetFrame(FrameID.ECTYPEPASS_FRAME).Actived)
        {
            (Mgr.UI.GetFrame(FrameID.ECTYPEPASS_FRAME) as EctypePassFrame).ShowMoneyUI();
        }
        
        if (effObj != null)
        {
            Object.Destroy(effObj);
            effObj = null;
        }

        base.DeActive();
        Mgr.UI.Active(FrameID.FRAME_RESOURCEBAR);
        ClearData();
    }

    /// <summary>
    /// Returns true when the hero matches the active position filter. The "all" filter matches
    /// every hero.
    /// </summary>
    private bool Condition(int key)
    {
        CData_Hero_Element cfg = CData_Hero.GetInstance().GetValue_ByID(key);

        bool bRet = true;
        if (m_heroPosType != HeroPosType.all)
        {
            // Example: the near filter (1) keeps only heroes whose m_Pose is 1.
            bRet = (cfg.m_Pose == (int)m_heroPosType);
        }

        return bRet;
    }

    /// <summary>
    /// Creates one head icon per owned hero, skipping heroes already used in the union final. The
    /// required leader is parked at x = -1000 with no icon frame, because it is shown only in its
    /// own slot.
    /// </summary>
    private void InitTotalHero()
    {
        int nRow = 0;
        int nCol = 0;

        bool bFinalAtt = (CPVPEnter.Instance().m_nPVPActTyp == (int)PVPActType.UnionPvpFinalAtt);

        foreach (int key in UnitySystemConf.SystemData.m_heroInfos.Keys)
        {
			// In final attack mode, heroes listed in m_unionFinalUsedHero get no entry at all, so
			// neither the grid nor SelHero can pick them.
			if( bFinalAtt && m_unionFinalUsedHero.Contains((byte)key) )
			{
				continue;
			}
			
            UnityEngine.GameObject clone = null;
            UnityEngine.Vector3 vec = new UnityEngine.Vector3(-1000f, 0f, 0f);
            // The forced leader gets no grid cell. Only the other heroes advance the row and
            // column counters.
            if (!m_MustLeader || key != Data_HeroProperty.MainHeroID)
            {
                if (nRow >= m_Row)
                {
                    nRow = 0;
                    ++nCol;
                }
                // Example: with m_Row 5, the seventh placed icon has nRow 1 and nCol 1, which puts
                // it at (163, -190).
                vec = new UnityEngine.Vector3(nRow++ * m_Offset.x, -nCol * m_Offset.y, 0f);
            }

            // Every hero, the leader included, gets a pooled grid object. The leader's
            // HeroIconFrame stays null, so code that touches HeroIconFrame must allow for that.
            clone = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_SelHeroHead, Script.m_HeroGroup);
            clone.transform.localPosition = vec;
            HeroIconProp hip = new HeroIconProp();

            hip.Config = CData_Hero.GetInstance().GetValue_ByID(key);

            hip.Object = clone;
            if (!m_MustLeader || key != Data_HeroProperty.MainHeroID)
            {
                hip.HeroIconFrame = clone.GetComponent<UI_SelHeroHeadUI>();
                hip.HeroIconFrame.m_HP.gameObject.SetActive(false);
                hip.HeroIconFrame.m_Hero_HeadIcon.spriteName = hip.Config.m_HeadPic;
                // The star sprite index is the stage minus one, so stage 1 uses battleUI_star_0.
                hip.HeroIconFrame.m_Sprite_StarLv.spriteName = "battleUI_star_" + (UnitySystemConf.SystemData.m_heroInfos[key].m_heroStage - 1);
                hip.HeroIconFrame.m_Sprite_quality.spriteName = StaticMethod.QualityRimName(UnitySystemConf.SystemData.m_heroInfos[key].m_heroQuality);
                hip.HeroIconFrame.m_Label_lv.text = UnitySystemConf.SystemData.m_heroInfos[key].m_heroLevel.ToString();

                string strColor = StaticMethod.QualityColor(UnitySystemConf.SystemData.m_heroInfos[key].m_heroQuality);
                // The name is wrapped in the quality colour tag and closed with [-].
                hip.HeroIconFrame.m_Label_HeroName.text = strColor + hip.Config.m_Name + "[-]";

                hip.HeroIconFrame.m_Label_HeroPower.text = Data_HeroProperty.GetData().m_Data[key].GetFinalAbility().ToString();
                hip.HeroIconFrame.m_heroskilltype.spriteName = hip.Config.m_PowerSkillTypePic;

                CData_Hero_Element cfg = CData_Hero.GetInstance().GetValue_ByID(key);
                hip.HeroIconFrame.m_Sprite_LvS.spriteName = "HeroLogoStar" + cfg.m_StarHeroLogo;

                // bMain can be true here only when m_MustLeader is false, because the leader skips
                // this block otherwise.
                bool bMain = key == Data_HeroProperty.MainHeroID;
                hip.HeroIconFrame.m_Sprite_LvMain.gameObject.SetActive(bMain);
                hip.HeroIconFrame.m_Sprite_LvS.gameObject.SetActive(!bMain);

               
                UILabel labelinfo=hip.HeroIconFrame.m_Label_PowerSkillInfoText;
                labelinfo.text = hip.Config.m_PowerSkillTypeText;
                labelinfo.applyGradient = true;
                int[] pColor = hip.Config.m_PowerSkillTypeColar;
                // A colour array that does not have exactly six entries ends the whole loop at
                // this point, so later heroes are not created.
                if (pColor.Length != 6)
                {
                    ILog.WarnFormat("color error,heroId={0}", key);
                    return;
                }
                // Each channel is divided by 255 to map the 0 to 255 range onto 0 to 1. For
                // example, 255, 128, 0 becomes about 1.0, 0.5, 0.0.
                labelinfo.gradientTop = new UnityEngine.Color((float)(pColor[0] / 255f), pColor[1] / 255f, pColor[2] / 255f);
                labelinfo.gradientBottom = new UnityEngine.Color((float)(pColor[3] / 255f), pColor[4] / 255f, pColor[5] / 255f);
                hip.HeroIconFrame.m_heroskilltype.enabled = true;

                // Camp type 1 uses the dark logo set, and any other value the light set.
                string strHeroSing = (hip.Config.m_CampType == 1) ? ("herologodark_" + hip.Config.m_HeroSing) : ("herologolight_" + hip.Config.m_HeroSing);
                hip.HeroIconFrame.m_Sprite_HeroSing.spriteName = strHeroSing;
                // The clicked object is the grid object itself, which SetHeroIconAttr matches
                // against the entry's Object.
                UIEventListener.Get(hip.HeroIconFrame.gameObject).onClick = SelHero;

                StaticMethod.PressHeroIcon(hip.HeroIconFrame.gameObject, key);

                hip.HeroIconFrame.m_HeroDead.SetActive(false);
                hip.HeroIconFrame.m_HPv.gameObject.SetActive(false);
            }
            // Add throws on a duplicate key, so m_Total must be empty before this loop, which
            // ClearData ensures in RefreshShow.
            m_Total.Add(key, hip);
			
        }
        // SortHero moves the same icons into the global sort order, replacing the dictionary-order
        // layout above.
        SortHero();
        ShowButtonEnable(HeroPosType.all);
    }

    /// <summary>
    /// Parses id on every iteration and returns the grid icon frame for that hero. It returns null
    /// when no hero matches, and null for the forced leader, which has no frame. name is not used,
    /// and int.Parse throws for a non-numeric id.
    /// </summary>
    public override UnityEngine.Component GetGuideComponent(string id, string name)
    {
        foreach (var q in m_Total)
        {
            if (q.Key == int.Parse(id))
            {
                return q.Value.HeroIconFrame;
            }
        }
        return null;
    }

    /// <summary>
    /// Rebuilds the selection from the saved lineups. The leader and the stage's required hero are
    /// added first, so they always take slots. The bench is filled by temporarily clearing
    /// bFirstTeam, and bFirstTeam is set back to true at the end. Saved ids for heroes the player
    /// no longer owns are skipped.
    /// </summary>
    private void InitSelHero()
    {
        int[] firstTeam = GetHeroList(true);

        // The scan only checks whether the leader and the required hero are already in the saved
        // main team. If they are, the loop below selects them in their saved order.
        if (m_MustLeader)
        {
            int i = 0;
            bool bWrodHero = false;
            bool bMainHero = false;
            for (; i < firstTeam.Length; ++i)
            {
                if (firstTeam[i] == Data_HeroProperty.MainHeroID)
                {
                    bMainHero = true;
                }

                if (firstTeam[i] == Mgr.Prop.WorldMap.MustSelHeroID)
                {
                    bWrodHero = true;
                }
            }
            if (!bMainHero)
            {
                SelHero(Data_HeroProperty.MainHeroID, SelectionHero.General);
            }

            // A MustSelHeroID of 0 or less means the stage requires no hero.
            if (!bWrodHero && Mgr.Prop.WorldMap.MustSelHeroID > 0)
            {
                SelHero(Mgr.Prop.WorldMap.MustSelHeroID, SelectionHero.General);
            }
        }
        if (firstTeam.Length > 0)
        {
            for (int i = 0; i < firstTeam.Length; ++i)
            {
                if (UnitySystemConf.SystemData.m_heroInfos.ContainsKey(firstTeam[i]))
                {
                    SelHero(firstTeam[i], SelectionHero.General);
                }
            }
        }
        // Clearing bFirstTeam makes the SelHero calls below fill the bench.
        bFirstTeam = false;
        int[] secondTeam = GetHeroList(false);
        if (secondTeam.Length > 0)
        {
            for (int i = 0; i < secondTeam.Length; ++i)
            {
                if (UnitySystemConf.SystemData.m_heroInfos.ContainsKey(secondTeam[i]))
                {
                    SelHero(secondTeam[i], SelectionHero.General);
                }
            }
        }
        bFirstTeam = true;
        // A union defence with fewer than five saved main-team heroes falls back to the server's
        // defence list. Its first five entries go to the main team and the rest to the bench.
        if ((CPVPEnter.Instance().m_nPVPActTyp == (int)PVPActType.UnionPVPDef))
        {
            if (firstTeam.Length < 5)
            {
                for (int j = 0; j < UnitySystemConf.SystemData.m_UnionPVPInfo.ucDefHero.Length; ++j)
                {
                    // Example: with 18 defence entries, indices 0 to 4 go to the main team and 5
                    // to 17 to the bench. Ids the player does not own are skipped.
                    bFirstTeam = (j < 5);
                    int heroId = UnitySystemConf.SystemData.m_UnionPVPInfo.ucDefHero[j];
                    if (UnitySystemConf.SystemData.m_heroInfos.ContainsKey(heroId))
                    {
                        SelHero(heroId, SelectionHero.General);
                    }
                }
            }
        }
        bFirstTeam = true;
    }

    /// <summary>
    /// Picks the PlayerPrefs key prefix for the current mode and team. An empty string means the
    /// lineup is neither saved nor loaded. Outside PvP, only Vortex stages have a key.
    /// </summary>
    private string GetHeroListJsonId(bool bIsFirstTeam)
    {
        string json = string.Empty;

        // Unkonwn is the non-PvP case, and here only Vortex stages have a key.
        if (CPVPEnter.Instance().m_nPVPActTyp == (int)PVPActType.Unkonwn)
        {
            if (Mgr.Prop.WorldMap.Config.m_EctypeDifficulty == (int)EctypeSubType.Vortex)
            {
                json = bIsFirstTeam ? JsonHashIDs.VortexMoreHeroFirst : JsonHashIDs.VortexMoreHeroSecond;
            }
        }
        else
        {
            PVPActType pvpType = (PVPActType)CPVPEnter.Instance().m_nPVPActTyp;
            switch (pvpType)
            {
                case PVPActType.UnionPVPDef:
                    {
                        json = bIsFirstTeam ? JsonHashIDs.PVPMoreHeroFirstDef : JsonHashIDs.PVPMoreHeroSecondDef;
                        break;
                    }
                case PVPActType.PVPMoreHero:
                    {
                        json = bIsFirstTeam ? JsonHashIDs.PVPMoreHeroFirst : JsonHashIDs.PVPMoreHeroSecond;
                        break;
                    }
                case PVPActType.UnionPVPAtt:
                    {
                        json = bIsFirstTeam ? JsonHashIDs.PVPMoreHeroFirstAtt : JsonHashIDs.PVPMoreHeroSecondAtt;
                        break;
                    }
                // Final attack and the other modes land here, so their lineups are never saved or
                // restored through PlayerPrefs.
                default:
                    break;
            }
        }

        return json;
    }

    /// <summary>
    /// Stores the '/'-joined id string under the prefix plus uID. With an empty prefix nothing is
    /// written.
    /// </summary>
    private void SaveHeroList(string receiveTeam, bool bIsFirstTeam)
    {
        string teamStr = receiveTeam;
        string json = GetHeroListJsonId(bIsFirstTeam);
        if (json != string.Empty)
        {
            json += UnitySystemConf.SystemData.uID;
            UnityEngine.PlayerPrefs.SetString(json, teamStr);
        }
    }

    /// <summary>
    /// The lineup is stored as ids joined by '/', with a trailing separator, under the prefix plus
    /// the player uID. With no key or no value, the result is an empty array.
    /// </summary>
    private int[] GetHeroList(bool bIsFirstTeam)
    {
        string json = GetHeroListJsonId(bIsFirstTeam);
        int[] team = new int[0];
        string teamStr = string.Empty;
        if (json != string.Empty)
        {
            teamStr = UnityEngine.PlayerPrefs.GetString(json + UnitySystemConf.SystemData.uID);
        }
        if (!string.IsNullOrEmpty(teamStr))
        {
            // Example: the stored string '12/7/30/' is split on '/' and converted by the two
            // helpers into an int array.
            team = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(teamStr, '/'));
        }

        return team;
    }

    /// <summary>
    /// Programmatic pick by hero id. It ignores ids with no config or no grid entry, then runs the
    /// same toggle as a click, but with no voice and with snap placement. A positive result
    /// refreshes the greying for that position type.
    /// </summary>
    private void SelHero(int key, SelectionHero state)
    {
        CData_Hero_Element hero = CData_Hero.GetInstance().GetValue_ByID(key);
        if (!hero.GetError())
        {
            if (!m_Total.ContainsKey(key))
            {
                return;
            }

            int pos = SetHeroIconAttr(m_Total[key].Object, state);
            if (pos > 0)
            {
                freshSourceHeroState(pos);
            }
        }
    }

    /// <summary>
    /// Click handler for both grid icons and slot icons. IsBtn is true here, which turns on the
    /// voice, the over-limit messages and the animated moves.
    /// </summary>
    private void SelHero(UnityEngine.GameObject go)
    {
        int pos = SetHeroIconAttr(go, SelectionHero.UnLock, true);
        if (pos > 0)
        {
            freshSourceHeroState(pos);
        }
    }

    /// <summary>
    /// Counts main-team heroes with the given position type. Bench members are left out on purpose,
    /// so the limit of three per position applies only to the main team.
    /// </summary>
    private int countSelectedHeroPos(int pos)
    {
        int cnt = 0;
        foreach (var v in m_Total.Values)
        {
            if (v.m_state == HeroIconProp.HeroState.Selected && v.Config.m_Pose == pos && IsFirstTeam(v.Config.m_ID))
            {
                ++cnt;
            }
        }

        return cnt;
    }

    /// <summary>
    /// 刷新英雄位置没有选择的图片（达到上限后）
    /// </summary>
    /// <param name="pos"></param>
    private void freshSourceHeroState(int pos)
    {
        // Only main-team heroes are counted. Example: three near heroes in the main team grey
        // every unselected near hero in the grid, and dropping to two makes them white again and
        // hides their selection mark.
        int selectedCnt = countSelectedHeroPos(pos);

        foreach (var v in m_Total.Values)
        {
            // The forced leader has no frame and is skipped.
            if (v.m_state == HeroIconProp.HeroState.NoSelected && v.Config.m_Pose == pos && v.HeroIconFrame)
            {
                if (selectedCnt >= 3)
                {
                    v.HeroIconFrame.m_Hero_HeadIcon.color = UnityEngine.Color.grey;
                }
                else
                {
                    for (int i = 0; i < m_Total.Values.Count; ++i)
                    {
                        if (v.Config.m_Pose == pos)
                        {
                            v.HeroIconFrame.m_Hero_HeadIcon.color = UnityEngine.Color.white;
                            v.HeroIconFrame.m_Sprite_BeSel.gameObject.SetActive(false);
                        }
                    }
                }
            }
        }

		// The label shows the sum of m_FinalAbility over both teams, recomputed from scratch on
		// each call.
		int nAbility = 0;
        foreach (var q in m_DstDic)
        {
			nAbility += Data_HeroProperty.GetData().m_Data[q.Key].m_FinalAbility ;
        }
		
        if(Script)
        {
        	Script.m_Label_BattleValue.text = nAbility.ToString();
		}
    }

    /// <summary>
    /// Resolves a click or a programmatic pick to a hero and toggles it between unselected and
    /// selected for the team that is open (bFirstTeam). Returns the hero's position type (m_Pose)
    /// when something may have changed, or 0 when nothing was done; callers only refresh the grid
    /// greying when the result is above 0.
    /// </summary>
    private int SetHeroIconAttr(UnityEngine.GameObject go, SelectionHero state, bool IsBtn = false)
    {
        HeroIconProp hip = null;
        // The loop does not break, so the last match wins. Grid objects are tried before slot
        // icons.
        foreach (var v in m_Total.Values)
        {
            if (v.Object == go || (v.HeroIconFrame && v.HeroIconFrame.m_Sprite_BG.gameObject == go))
            {
                hip = v;
            }
        }
        if (hip == null)
        {
            // A click on a slot icon is matched through m_ClickObj among the selected heroes.
            foreach (var v in m_DstDic.Values)
            {
                if (v.m_ClickObj == go)
                {
                    hip = v;
                }
            }
        }

        if (hip == null)
        {
            return 0;
        }

        int pos = hip.Config.m_Pose;
        int heroId = hip.Config.m_ID;

        // cnt is the main-team limit (m_SelHeroCount, reset to 5 by RefreshShow). second is the
        // bench limit, taken from a per-level table minus the main-team share. For example, a
        // table value of 9 gives a bench of 4 in union battles (9 - 5) and 5 in multi-hero PvP (9
        // - 4).
        int cnt = m_SelHeroCount;
        int second = m_SelHeroCount;
        if (CPVPEnter.Instance().m_nPVPActTyp == (int)PVPActType.UnionPVPDef
            || CPVPEnter.Instance().m_nPVPActTyp == (int)PVPActType.UnionPVPAtt)
        {
            CData_UnionMatchNum_Element unionMatchNele = CData_UnionMatchNum.GetInstance().GetValue_ByMainLv(UnitySystemConf.SystemData.m_ucLevel);
            if (!unionMatchNele.GetError())
            {
                second = unionMatchNele.m_BattleHeroNum - 5;
            }
        }
        else if (CPVPEnter.Instance().m_nPVPActTyp == (int)PVPActType.UnionPvpFinalAtt)
        {
            second = 5;
        }
        else
        {
            var pvpMoreHeroEle = CData_PVPMoreHeroMain.GetInstance().GetValue_ByMainLv(UnitySystemConf.SystemData.m_ucLevel);
            if (!pvpMoreHeroEle.GetError())
            {
                second = pvpMoreHeroEle.m_BattleHeroNum - 4;
            }
        }

        bool bVortex = Mgr.Prop.WorldMap.Config.m_EctypeDifficulty == (int)EctypeSubType.Vortex;
        // Vortex overrides every other bench size with the stage's m_NumCondition minus the five
        // main slots, so this check must stay after the mode branches.
        if (bVortex)
        {
            second = Mgr.Prop.WorldMap.Config.m_NumCondition - 5;
        }

        if (hip.m_state == HeroIconProp.HeroState.NoSelected)
        {
            if (!bFirstTeam)
            {
                cnt = second;
            }
            // Example: with a bench limit of 4 and 4 heroes already on the bench, a bench pick
            // goes to the else branch below.
            int curCnt = (bFirstTeam ? CPVPEnter.Instance().m_listMoreHeroFirstTeam.Count : CPVPEnter.Instance().m_listMoreHeroSecondTeam.Count);
            if (curCnt < cnt)
            {
                int selectedCnt = countSelectedHeroPos(hip.Config.m_Pose);
                // At most three heroes of one position type may sit in the main team.
                // countSelectedHeroPos counts only main-team members, so the bench has no such
                // limit.
                if (selectedCnt >= 3 && bFirstTeam)
                {
                    MessageTip.Instance().Creat(Enum_MessageTipType.SelHeroPosMax);
                    return 0;
                }

                // A Lock pick takes the Lock state, and its grid selection mark is not shown.
                if (state == SelectionHero.Lock)
                {
                    hip.m_state = HeroIconProp.HeroState.Lock;
                }
                else
                {
                    hip.m_state = HeroIconProp.HeroState.Selected;
                    if (hip.HeroIconFrame)
                    {
                        hip.HeroIconFrame.m_Sprite_BeSel.gameObject.SetActive(true);

                        if (IsBtn)
                        {
                            // The previous voice clip is stopped before the new one starts.
                            if (musicObj)
                            {
                                MusicPlayer.DestoryMusic(musicObj);
                                musicObj = null;
                            }
                            if (musicObj == null)
                            {
                                CData_Hero_Element heroCfg = CData_Hero.GetInstance().GetValue_ByID(heroId);
                                if (!heroCfg.GetError())
                                {
                                    musicObj = MusicPlayer.StartPlayMusic(heroCfg.m_HeroUISound, false);

                                }
                            }
                        }
                    }
                }

                UnityEngine.GameObject clone = null;

                // The leader gets its own "MainHero" holder, created once and found by name
                // afterwards. It sits four grid cells to the left of m_Parent, so the leader's
                // icon never takes part in the sort shifting below.
                if (m_MustLeader && heroId == Data_HeroProperty.MainHeroID)
                {
                    string mainHeroRoot = "MainHero";
                    UnityEngine.GameObject goMainHeroRoot;
                    // The holder is looked up by name under the selection container, but it is
                    // created as a sibling of m_Parent.
                    Transform tfMainHeroRoot = Script.m_SelectionHero.transform.FindChild(mainHeroRoot);
                    if(!tfMainHeroRoot)
                    {
                        goMainHeroRoot = NGUITools.AddChild(Script.m_Parent);
                        goMainHeroRoot.SetActive(true);
                        goMainHeroRoot.transform.parent = Script.m_Parent.transform.parent;
                        goMainHeroRoot.name = mainHeroRoot;
                        UnityEngine.Vector3 vTmp = goMainHeroRoot.transform.localPosition;
                        // Example: a holder starting at x 0 moves to -524.
                        vTmp = new UnityEngine.Vector3(vTmp.x - m_GridSize * 4, vTmp.y, vTmp.z);
                        goMainHeroRoot.transform.localPosition = vTmp;
                    }
                    else
                    {
                        goMainHeroRoot = tfMainHeroRoot.gameObject;
                    }
                    clone = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_HeroHead2, goMainHeroRoot);
                }
                else
                {
                    clone = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_HeroHead2, bFirstTeam ? Script.m_Parent : Script.m_Parent_MorePvP);
                    // The grid icon's world position is used as a local position. It is
                    // overwritten below for bench heroes, and for main-team heroes while
                    // m_MustLeader is set.
                    clone.transform.localPosition = hip.Object.transform.position;
                }
                hip.m_ClickObj = clone;
                // A new UIherohead component is added to each slot icon when it is created.
                hip.m_SelHeroHead = clone.AddComponent<UIherohead>();
                hip.m_SelHeroHead.SetHeroHead(heroId);
                if (state == SelectionHero.Lock)
                {
                    hip.m_state = HeroIconProp.HeroState.Lock;
                }
                else
                {
                    hip.m_state = HeroIconProp.HeroState.Selected;
                }
                // A click on the slot icon returns through SelHero(GameObject) and is matched by
                // m_ClickObj, so a hero can be removed from its slot.
                UIEventListener.Get(hip.m_ClickObj).onClick = SelHero;

                // The main team is laid out right to left by m_Sort. Members with a higher m_Sort
                // than the new hero move one cell left, and the new hero goes to -(number of
                // members not moved) * m_GridSize. Programmatic picks (Lock or General) snap into
                // place, while clicks animate.
                if (bFirstTeam)
                {
                    int nMoveCnt = 0;

                    foreach (var q in m_DstDic.Values)
                    {
                        // The leader and bench members neither move nor count toward nMoveCnt.
                        if ((m_MustLeader && q.Config.m_ID == Data_HeroProperty.MainHeroID) || IsSecondTeam(q.Config.m_ID))
                        {
                            continue;
                        }
                        if (hip.Config.m_Sort < q.Config.m_Sort)
                        {
                            if (state == SelectionHero.Lock || state == SelectionHero.General)
                            {
                                q.m_ClickObj.transform.localPosition = q.m_ClickObj.transform.localPosition - new UnityEngine.Vector3(m_GridSize, 0f, 0f);
                            }
                            else
                            {
                                TweenPosition.Begin(q.m_ClickObj, 0.1f, q.m_ClickObj.transform.localPosition - new UnityEngine.Vector3(m_GridSize, 0f, 0f));
                            }
                        }
                        else
                        {
                            // Example: main-team sorts 2, 5 and 9 at x 0, -131 and -262, and a new
                            // hero with sort 6. The 9 moves to -393, the 2 and 5 are counted, and
                            // the new hero goes to -2 * 131 = -262.
                            nMoveCnt++;
                        }
                    }

                    // The new hero's slot is set only while m_MustLeader is on. Otherwise it keeps
                    // the position given at creation.
                    if (m_MustLeader && heroId != Data_HeroProperty.MainHeroID)
                    {
                        if (state == SelectionHero.Lock || state == SelectionHero.General)
                        {
                            hip.m_ClickObj.transform.localPosition = new UnityEngine.Vector3(-nMoveCnt * m_GridSize, 0f, 0f);
                        }
                        else
                        {
                            TweenPosition.Begin(hip.m_ClickObj, 0.2f, new UnityEngine.Vector3(-nMoveCnt * m_GridSize, 0f, 0f));
                        }
                    }
                    // m_DstDic has not been updated yet at this point, so this check keeps a hero
                    // from being added twice to the shared team list.
                    if (!m_DstDic.ContainsKey(heroId))
                    {
                        CPVPEnter.Instance().m_listMoreHeroFirstTeam.Add(heroId);
                    }
                }
                else
                {
                    int nCntMonster = CPVPEnter.Instance().m_listMoreHeroSecondTeam.Count;

                    bool bUnionPvP = (CPVPEnter.Instance().m_nPVPActTyp == (int)PVPActType.UnionPvpFinalAtt)
                        || (CPVPEnter.Instance().m_nPVPActTyp == (int)PVPActType.UnionPVPDef)
                        || (CPVPEnter.Instance().m_nPVPActTyp == (int)PVPActType.UnionPVPAtt);
                    // Union and Vortex modes parent bench icons to the _teamPos2 slots, and other
                    // modes place them at the usPos slot positions. Either way, the slot index is
                    // the bench count before this hero is added, so the bench must stay below the
                    // slot array length: 5 for _teamPos2, 12 for usPos.
                    if (bUnionPvP || bVortex)
                    {
                        hip.m_ClickObj.transform.parent = _teamPos2[nCntMonster].transform;
                        hip.m_ClickObj.transform.localPosition = UnityEngine.Vector3.zero;
                        hip.m_ClickObj.transform.localScale = UnityEngine.Vector3.one;
                    }
                    else
                    {
                        float xMonster = usPos[nCntMonster].transform.localPosition.x;
                        float yMonster = usPos[nCntMonster].transform.localPosition.y;
                        hip.m_ClickObj.transform.localPosition = new UnityEngine.Vector3(xMonster, yMonster, 0f);
                    }
                    if (!m_DstDic.ContainsKey(heroId))
                    {
                        CPVPEnter.Instance().m_listMoreHeroSecondTeam.Add(heroId);
                    }
                }

                // Add throws if the id is already a key.
                m_DstDic.Add(heroId, hip);
                if (hip.HeroIconFrame != null)
                {
                    // Selected heroes are greyed in the grid, just like heroes blocked by the
                    // position cap in freshSourceHeroState.
                    hip.HeroIconFrame.m_Hero_HeadIcon.color = UnityEngine.Color.grey;
                }
            }
            else
            {
                // When the main team is full, the pick spills onto the bench. OpenSecondTeam
                // switches bFirstTeam, and the call repeats the pick once. Clicking in the first
                // team therefore leaves the bench view open afterwards.
                if (bFirstTeam && CPVPEnter.Instance().m_listMoreHeroSecondTeam.Count < second)
                {
                    OpenSecondTeam(null);
                    // The repeated call passes no IsBtn, so that pick plays no voice and shows no
                    // message.
                    SetHeroIconAttr(go, state);
                }
                else if (!bFirstTeam && IsBtn)
                {
                    // Message 10087 gets the bench limit as its argument when the bench view is
                    // full on a click.
                    MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10087, new object[] { second });
                }
                else if (IsBtn)
                {
                    // Any other full case on a click shows message 10088. Programmatic picks show
                    // nothing.
                    MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10088);
                }

                // For Vortex, heroes that do not fit during a programmatic fill are remembered.
                // EnterToBattle appends them to the saved bench string, so they are not lost from
                // the stored lineup.
                if (bVortex && !IsBtn)
                {
                    m_VrotexHeroEx.Add((byte)heroId);
                }

                return 0;
            }
        }
        else if (hip.m_state == HeroIconProp.HeroState.Selected)
        {
            // The leader (when m_MustLeader is set) and the stage's required hero can never be
            // deselected. A hero can also only be removed while its own team is open.
            if (m_MustLeader && heroId == Data_HeroProperty.MainHeroID)
            {
                return 0;
            }
            if (heroId == Mgr.Prop.WorldMap.MustSelHeroID)
            {
                return 0;
            }

            if (bFirstTeam && IsSecondTeam(heroId))
            {
                return 0;
            }

            if (!bFirstTeam && IsFirstTeam(heroId))
            {
                return 0;
            }
            // Only a Selected hero can be removed. A Lock entry passes both branches and only the
            // button states below are refreshed.
            hip.m_state = HeroIconProp.HeroState.NoSelected;
            hip.HeroIconFrame.m_Sprite_BeSel.gameObject.SetActive(false);
            HeroIconProp hip_ = m_DstDic[heroId];
            // The grid object goes back under the grid container.
            hip_.Object.transform.parent = Script.m_HeroGroup.transform;
            // This removal must happen before m_DstDic.Remove below, because both checks depend on
            // the hero still being in the dictionary.
            if (m_DstDic.ContainsKey(heroId) && IsSecondTeam(heroId))
            {
                CPVPEnter.Instance().m_listMoreHeroSecondTeam.Remove(heroId);
            }
            if (m_DstDic.ContainsKey(heroId) && IsFirstTeam(heroId))
            {
                CPVPEnter.Instance().m_listMoreHeroFirstTeam.Remove(heroId);
            }
            m_DstDic.Remove(heroId);
            if (bFirstTeam)
            {
                // This mirrors the insert shift: main-team members that sorted after the removed
                // hero move one cell right to close the gap.
                foreach (var q in m_DstDic.Values)
                {
                    if (m_MustLeader && q.Config.m_ID == Data_HeroProperty.MainHeroID)
                    {
                        continue;
                    }
                    if (q.Config.m_Sort > hip_.Config.m_Sort && IsFirstTeam(q.Config.m_ID))
                    {
                        TweenPosition.Begin(q.m_ClickObj, 0.1f, q.m_ClickObj.transform.localPosition + new UnityEngine.Vector3(m_GridSize, 0f, 0f));
                    }
                }

                if (m_MustLeader && heroId != Data_HeroProperty.MainHeroID)
                {
                    // The slot icon is tweened to its own current position and destroyed after 0.1
                    // seconds, and the grid icon turns white again.
                    TweenPosition.Begin(hip_.m_ClickObj, 0.2f, hip.m_ClickObj.transform.localPosition);
                    Object.Destroy(hip_.m_ClickObj, 0.1f);
                    hip.HeroIconFrame.m_Hero_HeadIcon.color = UnityEngine.Color.white;
                }
            }
            else
            {
                Object.Destroy(hip_.m_ClickObj, 0.1f);
                hip.HeroIconFrame.m_Hero_HeadIcon.color = UnityEngine.Color.white;

                // After a bench removal, every remaining bench icon is placed again by its list
                // index, so the slots stay packed from 0 with no holes.
                for (int i = 0; i < CPVPEnter.Instance().m_listMoreHeroSecondTeam.Count; ++i)
                {
                    int heroIdTemp = CPVPEnter.Instance().m_listMoreHeroSecondTeam[i];
                    if (m_DstDic.ContainsKey(heroIdTemp))
                    {
                        bool bUnionPvP = (CPVPEnter.Instance().m_nPVPActTyp == (int)PVPActType.UnionPvpFinalAtt)
                            || (CPVPEnter.Instance().m_nPVPActTyp == (int)PVPActType.UnionPVPDef)
                            || (CPVPEnter.Instance().m_nPVPActTyp == (int)PVPActType.UnionPVPAtt);
                        if (bUnionPvP || bVortex)
                        {
                            // Example: a bench of [4, 9, 12] with 9 removed becomes [4, 12], and
                            // 12 moves from slot 2 to slot 1.
                            m_DstDic[heroIdTemp].m_ClickObj.transform.parent = _teamPos2[i].transform;
                            m_DstDic[heroIdTemp].m_ClickObj.transform.localPosition = UnityEngine.Vector3.zero;
                            m_DstDic[heroIdTemp].m_ClickObj.transform.localScale = UnityEngine.Vector3.one;
                        }
                        else
                        {
                            float x = usPos[i].transform.localPosition.x;
                            float y = usPos[i].transform.localPosition.y;
                            m_DstDic[heroIdTemp].m_ClickObj.transform.localPosition = new UnityEngine.Vector3(x, y, 0f);
                        }
                    }
                }
            }
        }

        // The buttons and the bench counter are refreshed after every toggle that gets this far,
        // including ones that changed nothing.
        UIButton btnEnter = Script.m_Enter.GetComponent<UIButton>();
        if (btnEnter != null)
        {
            // Entering the battle and confirming the defence both require exactly five main-team
            // heroes. The bench may be partly empty.
            btnEnter.isEnabled = CPVPEnter.Instance().m_listMoreHeroFirstTeam.Count == 5;
        }

        UIButton btnEnterConfirm = Script.m_Button_UnionWarConfirm.GetComponent<UIButton>();
        if (btnEnterConfirm != null)
        {
            btnEnterConfirm.isEnabled = CPVPEnter.Instance().m_listMoreHeroFirstTeam.Count == 5;
        }
        CData_AttributeName_Element cfg = DataHelper.GetValue_ByIndex_AttributeName("PvPMoreHeroSecondTeamMemberNum");
        if (!cfg.GetError())
        {
            // The label shows how many bench slots are still free, computed as second minus the
            // current bench count.
            Script.m_Label_SecondTeamMemberNum.text = SystemTextManager.ModifyString(cfg.m_Name, "%d", second - CPVPEnter.Instance().m_listMoreHeroSecondTeam.Count);
        }


        return pos;
    }

    /// <summary>
    /// Rebuilds the main-team list with the new id added, ordered by descending m_Sort. Ids with no
    /// config are dropped, and a duplicate id makes the dictionary Add throw. Example: sorts 3 and
    /// 8 plus a new 5 give the order 8, 5, 3.
    /// </summary>
    private void AddFirstTeamHero(int nHeroID)
    {
        List<int> listAllHero = new List<int>(CPVPEnter.Instance().m_listMoreHeroFirstTeam);
        listAllHero.Add(nHeroID);

        CPVPEnter.Instance().m_listMoreHeroFirstTeam.Clear();
        Dictionary<int, int> dicSortHero = new Dictionary<int, int>();
        for (int i = 0; i < listAllHero.Count; ++i)
        {
            CData_Hero_Element cfg = CData_Hero.GetInstance().GetValue_ByID(listAllHero[i]);
            if(!cfg.GetError())
            {
                dicSortHero.Add(listAllHero[i], cfg.m_Sort);
            }
        }

        List<KeyValuePair<int, int>> listSortHero = new List<KeyValuePair<int, int>>(dicSortHero);
        listSortHero.Sort((KeyValuePair<int, int> s1, KeyValuePair<int, int> s2) => { return s2.Value.CompareTo(s1.Value);});

        foreach(var v in listSortHero)
        {
            CPVPEnter.Instance().m_listMoreHeroFirstTeam.Add(v.Key);
        }
    }

    /// <summary>
    /// Linear search of the shared main-team list. It returns false when the list is empty.
    /// </summary>
    private bool IsFirstTeam(int nHeroID)
    {
        bool bRet = false;
        for(int i=0; i<CPVPEnter.Instance().m_listMoreHeroFirstTeam.Count; ++i)
        {
            if(CPVPEnter.Instance().m_listMoreHeroFirstTeam[i] == nHeroID)
            {
                bRet = true;
                break;
            }
            
        }

        return bRet;
    }

    /// <summary>
    /// Linear search of the shared bench list. It returns false when the list is empty.
    /// </summary>
    private bool IsSecondTeam(int nHeroID)
    {
        bool bRet = false;
        for(int i=0; i<CPVPEnter.Instance().m_listMoreHeroSecondTeam.Count; ++i)
        {
            if(CPVPEnter.Instance().m_listMoreHeroSecondTeam[i] == nHeroID)
            {
                bRet = true;
                break;
            }
        }

        return bRet;
    }

    /// <summary>
    /// Handles a click on a selected entry's grid object. It resets the grid state and colour and
    /// moves the object back under the grid. When the entry is still Selected, it removes it from
    /// m_DstDic, shifts higher-sorted entries one cell right and destroys the object. The break
    /// after the removal stops the foreach from going on over the changed dictionary.
    /// </summary>
    private void SelDstHero(UnityEngine.GameObject go)
    {
        foreach (var q in m_DstDic.Values)
        {
            if (q.Object != go)
            {
                continue;
            }

            m_Total[q.Config.m_ID].m_state = HeroIconProp.HeroState.NoSelected;
            m_Total[q.Config.m_ID].HeroIconFrame.m_Hero_HeadIcon.color = UnityEngine.Color.white;
            q.Object.transform.parent = Script.m_HeroGroup.transform;
            if (q.m_state == HeroIconProp.HeroState.Selected)
            {
                m_DstDic.Remove(q.Config.m_ID);
                foreach (var v in m_DstDic.Values)
                {
                    if (v.Config.m_Sort > q.Config.m_Sort)
                    {
                        TweenPosition.Begin(v.Object, 0.1f, v.Object.transform.localPosition + new UnityEngine.Vector3(m_GridSize, 0f, 0f));
                    }
                }

                TweenPosition.Begin(q.Object, 0.2f, q.Object.transform.localPosition);
                Object.Destroy(q.Object, 0.1f);
                break;
            }
        }
    }

    /// <summary>
    /// Destroys every grid icon and slot icon and empties both dictionaries. The shared team lists
    /// in CPVPEnter are not cleared here.
    /// </summary>
    private void ClearData()
    {
        foreach (var q in m_Total.Values)
        {
            Object.Destroy(q.Object);
            Object.Destroy(q.m_ClickObj);
        }
        m_Total.Clear();

        foreach (var p in m_DstDic.Values)
        {
            Object.Destroy(p.Object);
            Object.Destroy(p.m_ClickObj);
        }
        m_DstDic.Clear();
    }

    /// <summary>
    /// Coroutine that forces a garbage collection, yields once through a zero-second wait, then
    /// unloads unused assets.
    /// </summary>
    private System.Collections.IEnumerator CleanupMemoryAsync()
    {
        System.GC.Collect();
        yield return new UnityEngine.WaitForSeconds(0f);
        UnityEngine.Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Orders the selected heroes by ascending m_Sort through a dictionary keyed on the sort value,
    /// so two heroes with the same m_Sort make Add throw. The ordered id list stays inside the
    /// method.
    /// </summary>
    private void SetHeroSkill()
    {

        List<int> listSkilHero = new List<int>();

        List<int> listSorHero = new List<int>();
        Dictionary<int, HeroIconProp> dicSortHero = new Dictionary<int, HeroIconProp>();
        foreach (var v in m_DstDic.Keys)
        {
            int nValue = m_DstDic[v].Config.m_Sort;
            listSorHero.Add(nValue);
            dicSortHero.Add(nValue, m_DstDic[v]);
        }
        listSorHero.Sort();

        for (int i = 0; i < listSorHero.Count; ++i)
        {
            int nKey = dicSortHero[listSorHero[i]].Config.m_ID;
            listSkilHero.Add(nKey);
        }
    }

    /// <summary>
    /// Rebuilds the global battle hero list. The main team is first sorted by ascending m_Sort and
    /// written back in that order, then the bench is appended in its stored order. The bench is
    /// also copied to s_PvpBenchHeros. Skill info is filled in last, so it depends on this list.
    /// </summary>
    private void OnSetHeroSkill()
    {
        SystemGlobal.GetInstance().m_BattleHero.Clear();

        List<int> listAllHero = CPVPEnter.Instance().m_listMoreHeroFirstTeam;
        Dictionary<int, int> dicSortHero = new Dictionary<int, int>();
        for (int i = 0; i < listAllHero.Count; ++i)
        {
            CData_Hero_Element cfg = CData_Hero.GetInstance().GetValue_ByID(listAllHero[i]);
            if (!cfg.GetError())
            {
                // A duplicate hero id in the team list would make Add throw here.
                dicSortHero.Add(listAllHero[i], cfg.m_Sort);
            }
        }

        List<KeyValuePair<int, int>> listSortHero = new List<KeyValuePair<int, int>>(dicSortHero);
        // Example: a main team with sorts 9, 2 and 5 is rewritten as 2, 5, 9, so the battle list
        // starts with the lowest m_Sort.
        listSortHero.Sort((KeyValuePair<int, int> s1, KeyValuePair<int, int> s2) => { return s1.Value.CompareTo(s2.Value); });


        CPVPEnter.Instance().m_listMoreHeroFirstTeam.Clear();
        foreach (var q in listSortHero)
        {
            CPVPEnter.Instance().m_listMoreHeroFirstTeam.Add(q.Key);
        }

        for (int index = 0; index < CPVPEnter.Instance().m_listMoreHeroFirstTeam.Count; ++index)
        {
            int nHeroID = CPVPEnter.Instance().m_listMoreHeroFirstTeam[index];

            // Each entry starts with an empty skill list, which OnInitHeroSkillInfo fills in.
            SystemGlobal.stBattleHero Obj;
            Obj.nHeroId = nHeroID;
            Obj.listSkil = new List<SystemGlobal.stHeroSkillInfo>();
            SystemGlobal.GetInstance().m_BattleHero.Add(Obj);
        }  

        for (int index = 0; index < CPVPEnter.Instance().m_listMoreHeroSecondTeam.Count; ++index)
        {
            int nHeroID = CPVPEnter.Instance().m_listMoreHeroSecondTeam[index];

            SystemGlobal.stBattleHero Obj;
            Obj.nHeroId = nHeroID;
            Obj.listSkil = new List<SystemGlobal.stHeroSkillInfo>();
            SystemGlobal.GetInstance().m_BattleHero.Add(Obj);
        }

        // Cleared first, so repeated calls do not pile up bench ids.
        SystemGlobal.s_PvpBenchHeros.Clear();
        var listOnBench = CPVPEnter.Instance().m_listMoreHeroSecondTeam;
        for (int index = 0; index < listOnBench.Count; ++index)
        {
            SystemGlobal.s_PvpBenchHeros.Add(listOnBench[index]);
        }

        OnInitHeroSkillInfo();
    }

    /// <summary>
    /// Replaces the selection with bare entries that carry only a config and no icons, then
    /// rebuilds the battle list. OnSetHeroSkill reads the CPVPEnter lists, not m_DstDic, so the ids
    /// passed here do not themselves set the battle order. A duplicate id makes Add throw.
    /// </summary>
    public void directSetSelHeros(byte[] heroids)
    {
        m_DstDic.Clear();
        for(byte ti = 0; ti < heroids.Length; ++ti)
        {
            HeroIconProp hip = new HeroIconProp();
            hip.Config = CData_Hero.GetInstance().GetValue_ByID(heroids[ti]);
            m_DstDic.Add(heroids[ti], hip);
        }

        OnSetHeroSkill();
    }

    /// <summary>
    /// Shows a lock over each bench slot whose index is at or beyond the bench size. The size uses
    /// the same rules as SetHeroIconAttr, so keep the two in step.
    /// </summary>
    private void InitLock()
    {
        int lockIndex = 0;
        if (CPVPEnter.Instance().m_nPVPActTyp == (int)PVPActType.UnionPVPDef
            || CPVPEnter.Instance().m_nPVPActTyp == (int)PVPActType.UnionPVPAtt)
        {
            CData_UnionMatchNum_Element unionMatchNEle = CData_UnionMatchNum.GetInstance().GetValue_ByMainLv(UnitySystemConf.SystemData.m_ucLevel);
            if (!unionMatchNEle.GetError())
            {
                // Example: m_BattleHeroNum 9 in a union mode gives 4, so slots 0 to 3 are open and
                // slots 4 and up show locks.
                lockIndex = unionMatchNEle.m_BattleHeroNum - 5;
            }
        }
        else
        {
            var pvpMoreHeroEle = CData_PVPMoreHeroMain.GetInstance().GetValue_ByMainLv(UnitySystemConf.SystemData.m_ucLevel);
            if (!pvpMoreHeroEle.GetError())
            {
                lockIndex = pvpMoreHeroEle.m_BattleHeroNum - 4;
            }
        }

        bool bVortex = Mgr.Prop.WorldMap.Config.m_EctypeDifficulty == (int)EctypeSubType.Vortex;
        if (bVortex)
        {
            lockIndex = Mgr.Prop.WorldMap.Config.m_NumCondition - 5;
        }

        foreach (var v in m_LockPic)
        {
            // The same limit applies to both lock sets. Outside Vortex, a missing table entry
            // leaves lockIndex at 0 and locks every slot.
            v.Value.SetActive(v.Key >= lockIndex);
        }

        foreach (var v in m_LockPic2)
        {
            v.Value.SetActive(v.Key >= lockIndex);
        }
    }

    /// <summary>
    /// Fills each battle entry's skill list from its config's born skills. The entry is a struct
    /// copy, but the list it holds is the same list object, so Add still updates the stored entry.
    /// </summary>
    private void OnInitHeroSkillInfo()
    {
        List<SystemGlobal.stBattleHero> battleHeros = SystemGlobal.GetInstance().m_BattleHero;

        for (int i = 0; i < battleHeros.Count; ++i)
        {
            int heroId = battleHeros[i].nHeroId;
            CData_Hero_Element heroEle = CData_Hero.GetInstance().GetValue_ByID(heroId);

            // the key info(id,skills) saved in server
            UnitySystemConf.SystemData.HeroKeyInfo heroKeyInfo = null;
            // Heroes the player does not own have no key info. That leaves slot 1 unchanged and
            // gives non-normal skills level 0.
            if (UnitySystemConf.SystemData.m_heroInfos.ContainsKey(heroId))
            {
                heroKeyInfo = UnitySystemConf.SystemData.m_heroInfos[heroId];
            }

            for (int j = 0; j < heroEle.m_BornSkill.Length; j++)
            {
                SystemGlobal.stHeroSkillInfo heroSkill;

                if (j > heroEle.m_BornSkill.Length)
                {
                    int petId = StaticMethod.GetCurPetID();
                    int attLv = LeadSummon.Instance().GetSummonLv(petId);

                    CData_Pet_Element petEle = CData_Pet.GetInstance().GetValue_ByPetIDAndAttLv(petId, attLv);
                    heroSkill.nSkillId = petEle.m_AddHeroSkill;
                }
                else
                {
                    heroSkill.nSkillId = heroEle.m_BornSkill[j];
                    // Skill slot 1 is replaced by m_UseSkill + 40 for heroes of orange quality or
                    // higher, except hero ids 1 and 2.
                    if (j == 1 && heroKeyInfo != null && heroKeyInfo.m_heroID != 1 && heroKeyInfo.m_heroID != 2 && heroKeyInfo.m_heroQuality >= (int)HEROQUALITY.ORANGE)
                    {
                        // Example: an orange-or-better hero with m_UseSkill 105 gets skill 145 in
                        // slot 1.
                        heroSkill.nSkillId = heroEle.m_UseSkill + 40;
                    }
                }

                // skil 0 and narmal skill level should be set to 1
                bool bNarmalSkill = false;
                for (int i1 = 0; i1 < heroEle.m_NormalSkill.Length; i1++)
                {
                    // The normal-skill test compares the config's born skill, not the id that may
                    // have replaced it above.
                    if (heroEle.m_BornSkill[j] == heroEle.m_NormalSkill[i1])
                    {
                        bNarmalSkill = true;
                        break;
                    }
                }

                // Slot 0 and normal skills always use level 1. Other slots take their level from
                // the server list at index j - 1, and fall back to 0 when that entry is missing.
                if (j == 0 || bNarmalSkill)
                {
                    heroSkill.nSkillLevel = 1;
                }
                else
                {
                    int nLevel = 0;
                    if (heroKeyInfo != null && j - 1 < heroKeyInfo.m_heroSkills.Count)
                    {
                        // Example: slot 3 reads the server level at index 2, and a list holding
                        // only two levels gives 0.
                        nLevel = heroKeyInfo.m_heroSkills[j - 1];
                    }
                    heroSkill.nSkillLevel = nLevel;
                }

                battleHeros[i].listSkil.Add(heroSkill);
            }
        }
    }

    /// <summary>
    /// Lays out the visible grid in m_HeroListSort order, m_Row icons per row. Heroes filtered out
    /// by position type are hidden, and the required leader keeps its off-grid spot.
    /// </summary>
    private void SortHero()
    {
        int nRow = 0;
        int nCol = 0;

        // m_HeroListSort sets the display order. Ids missing from m_Total are skipped.
        foreach (int key in Data_HeroProperty.GetData().m_HeroListSort)
        {
            if (!m_Total.ContainsKey(key))
            {
                continue;
            }

            UnityEngine.GameObject clone = m_Total[key].Object;
            if (!Condition(key))
            {
                // Hidden icons take no cell, so the visible ones pack from the top left.
                clone.SetActive(false);
                continue;
            }

            // The leader is neither shown nor moved here, so it stays at x -1000, where
            // InitTotalHero put it.
            if (!m_MustLeader || key != Data_HeroProperty.MainHeroID)
            {
                if (nRow >= m_Row)
                {
                    nRow = 0;
                    ++nCol;
                }
                clone.transform.localPosition = new UnityEngine.Vector3(nRow++ * m_Offset.x, -nCol * m_Offset.y, 0f);
                clone.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Re-enables the previous filter button and disables the chosen one, so the active filter
    /// cannot be clicked again. The enum values index the button array, so their order must match.
    /// </summary>
    private void ShowButtonEnable(HeroPosType heroPosType)
    {
        UnityEngine.GameObject[] BtnArray = new UnityEngine.GameObject[] { Script.m_Button_all, 
            Script.m_Button_near, 
            Script.m_Button_Middle, 
            Script.m_Button_far};

        // Example: switching from near to far enables button 1 and then disables button 3. On the
        // first call both steps act on the all button.
        BtnArray[(int)m_heroPosType].GetComponent<UIButton>().isEnabled = true;

        m_heroPosType = heroPosType;

        BtnArray[(int)m_heroPosType].GetComponent<UIButton>().isEnabled = false;
    }

    /// <summary>
    /// Each filter handler skips the work when its filter is already active.
    /// </summary>
    private void SelectAllHero(UnityEngine.GameObject go)
    {
        if (m_heroPosType != HeroPosType.all)
        {
            ShowButtonEnable(HeroPosType.all);
            SortHero();
        }
    }

    private void SelectNearHero(UnityEngine.GameObject go)
    {
        if (m_heroPosType != HeroPosType.near)
        {
            ShowButtonEnable(HeroPosType.near);
            SortHero();
        }
    }

    private void SelectMiddleHero(UnityEngine.GameObject go)
    {
        if (m_heroPosType != HeroPosType.middle)
        {
            ShowButtonEnable(HeroPosType.middle);
            SortHero();
        }
    }

    private void SelectFarHero(UnityEngine.GameObject go)
    {
        if (m_heroPosType != HeroPosType.far)
        {
            ShowButtonEnable(HeroPosType.far);
            SortHero();
        }
    }

    /// <summary>
    /// True while the selection count across both teams is below m_SelHeroCount, which is 5 after
    /// RefreshShow.
    /// </summary>
    public bool CanGuideHero()
    {
        return m_DstDic.Count < m_SelHeroCount;
    }

    /// <summary>
    /// Final attack first requires the summed final ability of the chosen heroes to reach the
    /// area's power floor. The lineup is then saved, except for final attack, and the screen closes
    /// before the mode-specific start request is sent.
    /// </summary>
    public void EnterToBattle(UnityEngine.GameObject go)
    {
        if (CPVPEnter.Instance().m_nPVPActTyp == (int)PVPActType.UnionPvpFinalAtt)
        {
            int areaIndex = (int)CUnionPvpFinalState.Instance().m_curAreaType;
            // Example: a floor of 50000 against heroes summing to 48000 shows the error and stops
            // before anything is saved or closed.
            uint totalSupport = Mgr.UI.GetPanel<CUnionPvpFinalMap>(FrameID.FRAME_UNIONPVPFINALMAP).GetUnderPowerLimit(areaIndex);
            int curSupport = 0;
            foreach (var q in m_DstDic)
            {
                curSupport += Data_HeroProperty.GetData().m_Data[q.Key].m_FinalAbility;
            }
            if (totalSupport > curSupport)
            {
                MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, (int)SysMsgEnum.ERROR_UNIONPVPFINALMAP_6);
                return;
            }
        }

        CData_EctypeCfg_Element ectypeCfg = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(PassID);
        if (ectypeCfg.GetError())
        {
            return;
        }

        string strFirstHero = string.Empty;
        string strSecHero = string.Empty;
        for (int i = 0; i < CPVPEnter.Instance().m_listMoreHeroFirstTeam.Count; ++i)
        {
            strFirstHero += CPVPEnter.Instance().m_listMoreHeroFirstTeam[i].ToString() + "/";
        }

        for (int i = 0; i < CPVPEnter.Instance().m_listMoreHeroSecondTeam.Count; ++i)
        {
            strSecHero += CPVPEnter.Instance().m_listMoreHeroSecondTeam[i].ToString() + "/";
        }
        // Vortex extras already on the bench are not added twice, and the rest go after the bench
        // ids. Example: bench '4/9/' plus the extra 12 becomes '4/9/12/'.
        if (Mgr.Prop.WorldMap.Config.m_EctypeDifficulty == (int)EctypeSubType.Vortex)
        {
            for (int i = 0; i < m_VrotexHeroEx.Count; ++i)
            {
                bool bFind = false;
                for (int j = 0; j < CPVPEnter.Instance().m_listMoreHeroSecondTeam.Count; ++j)
                {
                    if (m_VrotexHeroEx[i] == CPVPEnter.Instance().m_listMoreHeroSecondTeam[j])
                    {
                        bFind = true;
                        break;
                    }
                }

                if (!bFind)
                {
                    strSecHero += (m_VrotexHeroEx[i].ToString() + "/");
                }
            }
        }

        MusicPlayer.StartPlayMusic("Sounds/UI/enterbattle");

        // With nothing selected, the method stops here with the panel still open.
        if (m_DstDic.Count == 0)
        {
            return;
        }

        // Stages with a fixed hero id skip both the battle list and the saving.
        if (ectypeCfg.m_ComHeroID == 0)
        {
            OnSetHeroSkill();
            if (CPVPEnter.Instance().m_nPVPActTyp != (int)PVPActType.UnionPvpFinalAtt)
            {
                SaveHeroList(strFirstHero, true);
                SaveHeroList(strSecHero, false);
            }
        }

        // Closing empties m_DstDic and destroys the icons but keeps the CPVPEnter lists, which the
        // senders below read.
        DeActive();

        switch ((PVPActType)CPVPEnter.Instance().m_nPVPActTyp)
        {
            // Unkonwn is the non-PvP path, and SendMsgVortexStart returns at once unless the stage
            // is Vortex.
            case PVPActType.Unkonwn:
                {
                    SendMsgVortexStart();
                    break;
                }
            // The rank and defence modes send nothing from here.
            case PVPActType.PVPRankDef:
                {
                    break;
                }
            case PVPActType.PVPRankAtt:
                {
                    break;
                }
            case PVPActType.PVPMoreHero:
                {
                    Mgr.UI.GetPanel<CPvPMoreHero>(FrameID.FRAME_PVPMOREHERO).SendChallengeMsg();
                    break;
                }
            case PVPActType.UnionPVPDef:
                {
                    break;
                }
            case PVPActType.UnionPVPAtt:
                {
                    Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).SendChallengeMsg();
                    break;
                }
            case PVPActType.UnionPvpFinalDef:
                {
                    break;
                }
            case PVPActType.UnionPvpFinalAtt:
                {
                    SendMsgUnionPvpFinalStart();
					m_unionFinalUsedHero = null;
                    break;
                }
            default:
                break;
        }
    }

    /// <summary>
    /// The server receives the hero ids as bytes, main team first and bench after, with the total
    /// count sent alongside. Each id is cast to byte.
    /// </summary>
    public void SendMsgUnionPvpFinalStart()
    {
        int nCntFirst = CPVPEnter.Instance().m_listMoreHeroFirstTeam.Count;
        int nCntAll = nCntFirst + CPVPEnter.Instance().m_listMoreHeroSecondTeam.Count;
        // Example: main team [3, 8, 11, 20, 25] and bench [6, 7] give a 7-byte array with the
        // bench at indices 5 and 6.
        byte[] arrHeros = new byte[nCntAll];
        for (int i = 0; i < nCntAll; ++i)
        {
            if (i < nCntFirst)
            {
                arrHeros[i] = (byte)CPVPEnter.Instance().m_listMoreHeroFirstTeam[i];
            }
            else
            {
                arrHeros[i] = (byte)CPVPEnter.Instance().m_listMoreHeroSecondTeam[i - nCntFirst];
            }
        }
        CCSMsgRequestFinalStart pak = new CCSMsgRequestFinalStart();
        pak.m_ucAreaIndex = (byte)m_unionPvpFinalAreaIndex;
        pak.m_ucPosIndex = (byte)m_unionPvpFinalPosIndex;
        pak.m_ucHeroNum = (byte)nCntAll;
        pak.m_auHeroID = new List<byte>(arrHeros);
        AppInvoker.CallServer((int)CSPKG_CMD.CS_CG_UNIONPVPFINAL_START, pak);
    }

    /// <summary>
    /// Returns at once outside Vortex. Otherwise it builds the same main-then-bench byte array as
    /// the final start and passes it to battleBegin along with PassID and the world map's SelHeroID
    /// and Achieve, both cast to byte.
    /// </summary>
    public void SendMsgVortexStart()
    {
        if (Mgr.Prop.WorldMap.Config.m_EctypeDifficulty != (int)EctypeSubType.Vortex)
        {
            return;
        }
        int nCntFirst = CPVPEnter.Instance().m_listMoreHeroFirstTeam.Count;
        int nCntAll = nCntFirst + CPVPEnter.Instance().m_listMoreHeroSecondTeam.Count;
        byte[] arrHeros = new byte[nCntAll];
        for (int i = 0; i < nCntAll; ++i)
        {
            if (i < nCntFirst)
            {
                arrHeros[i] = (byte)CPVPEnter.Instance().m_listMoreHeroFirstTeam[i];
            }
            else
            {
                arrHeros[i] = (byte)CPVPEnter.Instance().m_listMoreHeroSecondTeam[i - nCntFirst];
            }
        }
        Mgr.RPC.Remote.battleBegin(arrHeros, 0, PassID, (byte)Mgr.Prop.WorldMap.SelHeroID, (byte)Mgr.Prop.WorldMap.Achieve);
    }

    /// <summary>
    /// UnLock marks a click, which gets animated moves and a voice. Lock and General are
    /// programmatic picks that snap into place, and Lock also leaves the hero in the Lock state
    /// instead of Selected.
    /// </summary>
    private enum SelectionHero
    {
        UnLock = 0,
        Lock,
        General,
    }
}

/*
 * Runs a full-screen panel for a multi-hero PvP mode. It reads four win-count thresholds from the
 * parameter config and uses them to drive four reward chests, their idle effects and a progress
 * bar from the cumulative win record in UnitySystemConf.SystemData. It also lists opponents from
 * CPVPEnter sorted by power and counts down to the next refresh. The framework calls Active, then
 * InitView to bind m_UIinfo, then ActiveComplete, which runs Creat; Creat does one-time setup and
 * then refreshes through ShowUI and CalTime. Update re-runs CalTime about once a second. A
 * challenge goes through OnBtnChallenge, hero selection elsewhere, SendChallengeMsg, and
 * afterwards ShowWinUI and ShowAllReward.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Game;

/// <summary>
/// The constructor stores the newest instance in the static pvpRankAct, so other code can reach the
/// live panel without going through the UI manager.
/// </summary>
class CPvPMoreHero :UIBasePanel
{
    /// <summary>
    /// Set by each constructor call to the most recently built instance; nothing in this class
    /// clears it.
    /// </summary>
    static public CPvPMoreHero pvpRankAct = null;

    /// <summary>
    /// Makes the top title's original position be captured only once, so repeated SetScreenAdapt
    /// calls offset from that original instead of adding offsets on top of each other.
    /// </summary>
    bool bInitScreenAdapt = false;
    Vector3 m_TopTitleVec3 = new Vector3();

    /// <summary>
    /// Competitor key chosen in OnBtnChallenge. ShowWinUI and SendChallengeMsg read it, so it must
    /// be set before either runs.
    /// </summary>
    public int m_nCurCompetitorRank;
    /// <summary>
    /// Number of rows AddEnemyList has built so far. It sets each row's vertical position and its
    /// shown number, and ShowEnemy resets it to zero.
    /// </summary>
    int m_nHeroListNum;
    public int nMyRank;
    /// <summary>
    /// OnBtnChallenge refuses to start while this is above zero; nothing in this class assigns it.
    /// </summary>
    public uint m_uiTime;
    /// <summary>
    /// Time.time of the last CalTime tick. Active and Update set it, and Update compares against
    /// it.
    /// </summary>
    float fTimeTemp;
    public bool m_bStart;
    public bool m_bClearPVPCD;
    GameObject PVPChoiceInfo;
    /// <summary>
    /// nNumMax is the fourth chest's threshold and the divisor of the progress bar; mNum1 to mNum3
    /// are the first three thresholds. Each stays 0 when its config key is missing.
    /// </summary>
    int nNumMax;
    int mNum1;
    int mNum2;
    int mNum3;
    UI_PvPMoreHeroUI m_UIinfo;
    /// <summary>
    /// Static and overwritten by every row AddEnemyList builds, so it only refers to the last row's
    /// icon.
    /// </summary>
    static UI_PlayerIconUI m_uiPlayerIconInfo;
    public GameObject mUI_GetPVPRankAct;
    GameObject effobj;
    GameObject effobjRewardShow;
    /// <summary>
    /// RewardBoxPic, FirstWinPic and Reward are parallel arrays of length four, indexed by chest
    /// number 0 to 3, the same index used by m_effect_baoxiangkeep and GetBaoXiangIndex.
    /// </summary>
    UISprite[] RewardBoxPic;
    UISprite[] FirstWinPic;
    GameObject[] Reward;

    public int[] CompetitorRank = new int[4];
    /// <summary>
    /// Maps each row's challenge button to its competitor key, which OnBtnChallenge and ShowWinUI
    /// look up.
    /// </summary>
    public Dictionary<GameObject, int> m_GetChallengeBtnInfos = new Dictionary<GameObject, int>();
    /// <summary>
    /// Maps each row's win label to its competitor key; ShowWinUI activates the one for the current
    /// competitor.
    /// </summary>
    public Dictionary<GameObject, int> m_WinLabelUIs = new Dictionary<GameObject, int>();
    public Dictionary<GameObject, int> m_GetPlayerInfoBtnInfos = new Dictionary<GameObject, int>();
    public Dictionary<GameObject, int> m_GetPlayerIconInfos = new Dictionary<GameObject, int>();
    /// <summary>
    /// Maps each cloned row to its position in the sorted list rather than to the competitor key;
    /// GetGuideComponent searches these positions.
    /// </summary>
    public Dictionary<GameObject, int> m_GetEnemyListInfos = new Dictionary<GameObject, int>();
    /// <summary>
    /// Maps reward icons currently on screen to item ids. Both the preview and the reward list
    /// destroy and clear these before building new ones.
    /// </summary>
    public Dictionary<GameObject, int> m_ItemUIInfos = new Dictionary<GameObject, int>();
    /// <summary>
    /// Maps each chest sprite to its threshold win count, which OnBtnOpenReward uses to pick the
    /// reward row.
    /// </summary>
    public Dictionary<GameObject, int> m_OpenRewardUIInfos = new Dictionary<GameObject, int>();
    public List<int> m_HeroAttList = new List<int>();
    public List<int> m_HeroDefList = new List<int>();
    public List<GameObject> m_HeroHead = new List<GameObject>();
    /// <summary>
    /// Maps a battle hero count to a main level. Creat fills it from the main table, keeping the
    /// first level met for each count.
    /// </summary>
    public Dictionary<int, int> m_PVPMoreHeroLvAndNum = new Dictionary<int, int>();
    /// <summary>
    /// Defaults to 600. Creat replaces it with the PVPCD config value divided by 1000, so 600000
    /// becomes 600.
    /// </summary>
    public int nTimeCD = 600;
    /// <summary>
    /// Resource names for the chest-opening, idle-chest and reward-show effects. ResourceManager
    /// loads them and hands the result to PlayOpenEff, PlayEff and PlayGetRewardEff.
    /// </summary>
    string streffect1 = "common_ui_pvpmorehero_openreward";
    string streffect2 = "common_ui_pvpmorehero_baoxiangkeep";
    string streffect3 = "common_ui_pvpmorehero_RewardShow";
    /// <summary>
    /// One idle effect per chest. PlayEff creates them lazily, and until then the entries are null.
    /// </summary>
    public GameObject[] m_effect_baoxiangkeep = new GameObject[4];

    /// <summary>
    /// Does setup the first time only, guarded by the base flag BeCreate. After that, every
    /// activation refreshes the view. m_UIinfo must already be bound by InitView.
    /// </summary>
    public void Creat()
    {
        if (!BeCreate)
        {
            // Hides the row template; AddEnemyList clones it and activates each clone.
            m_UIinfo.m_GameObject_Player0.SetActive(false);
            CData_ParameterConfig_Element pElement = CData_ParameterConfig.GetInstance().GetValue_ByIndex("PVPCD");
            if (!pElement.GetError())
            {
                // int.Parse throws if the config value is not a plain integer.
                nTimeCD = int.Parse(pElement.m_Value) / 1000;
            }

            pElement = CData_ParameterConfig.GetInstance().GetValue_ByIndex("PvpMoreHeroTotalWinReward4");
            if (!pElement.GetError())
            {
                nNumMax = int.Parse(pElement.m_Value);
            }

            pElement = CData_ParameterConfig.GetInstance().GetValue_ByIndex("PvpMoreHeroTotalWinReward3");
            if (!pElement.GetError())
            {
                mNum3 = int.Parse(pElement.m_Value);
            }

            pElement = CData_ParameterConfig.GetInstance().GetValue_ByIndex("PvpMoreHeroTotalWinReward2");
            if (!pElement.GetError())
            {
                mNum2 = int.Parse(pElement.m_Value);
            }

            pElement = CData_ParameterConfig.GetInstance().GetValue_ByIndex("PvpMoreHeroTotalWinReward1");
            if (!pElement.GetError())
            {
                mNum1 = int.Parse(pElement.m_Value);
            }

            RewardBoxPic = new UISprite[] 
            {
                m_UIinfo.m_Sprite_RewardBox0,
                m_UIinfo.m_Sprite_RewardBox1,
                m_UIinfo.m_Sprite_RewardBox2,
                m_UIinfo.m_Sprite_RewardBox3,
            };

            FirstWinPic = new UISprite[]
            {
                m_UIinfo.m_Sprite_FirstWin0,
                m_UIinfo.m_Sprite_FirstWin1,
                m_UIinfo.m_Sprite_FirstWin2,
                m_UIinfo.m_Sprite_FirstWin3,
            };

            Reward = new GameObject[]
            {
                m_UIinfo.m_GameObject_Reward0,
                m_UIinfo.m_GameObject_Reward1,
                m_UIinfo.m_GameObject_Reward2,
                m_UIinfo.m_GameObject_Reward3,
            };

            UIEventListener.Get(m_UIinfo.m_Button_Close).bPlayBtnMusic = false;
            UIEventListener.Get(m_UIinfo.m_Button_Close).onClick = Close;
            UIEventListener.Get(m_UIinfo.m_Button_Confirm).onClick = OnBtnConfirm;
            UIEventListener.Get(m_UIinfo.m_Button_Shop).onClick = OnBtnGetReward;
            UIEventListener.Get(m_UIinfo.m_Button_Help).onClick = OnBtnGetReward;
            UIEventListener.Get(m_UIinfo.m_Button_ConfirmPreview).onClick = OnBtnConfirmPreview;

            // Reads the same four keys again. Only chests whose key exists get a click handler and
            // an entry in m_OpenRewardUIInfos. The BeCreate guard keeps Add from seeing the same
            // sprite twice, which would throw.
            for (int i = 0; i < RewardBoxPic.Length; i++)
            {
                string str = "PvpMoreHeroTotalWinReward" + (i + 1).ToString();
                pElement = CData_ParameterConfig.GetInstance().GetValue_ByIndex(str);
                if (!pElement.GetError())
                {
                    UIEventListener.Get(RewardBoxPic[i].gameObject).onClick = OnBtnOpenReward;
                    m_OpenRewardUIInfos.Add(RewardBoxPic[i].gameObject, int.Parse(pElement.m_Value));
                }
            }

            // Loads asynchronously. PlayEff may run after ShowUI has already drawn the chests, so
            // PlayEff sets the effect visibility itself.
            ResourceManager.Instance.AddTaskLoad(streffect2, PlayEff);

            m_PVPMoreHeroLvAndNum.Clear();
            Dictionary<int, CData_PVPMoreHeroMain_Element> mData = CData_PVPMoreHeroMain.GetInstance().GetAll();
            // When several rows share a hero count, the first one met in the dictionary's
            // enumeration order decides the level.
            foreach(CData_PVPMoreHeroMain_Element element in mData.Values)
            {
                if (!m_PVPMoreHeroLvAndNum.ContainsKey(element.m_BattleHeroNum))
                {
                    m_PVPMoreHeroLvAndNum.Add(element.m_BattleHeroNum, element.m_MainLv);
                }
            }
            
        }
        // Takes server time one minute back in the server's zone. If that falls in hour 5, the
        // local win record is zeroed before anything is drawn.
        int nCurTime = (int)CTools.Instance().GetSeverTime() - 60;
        System.DateTime now = CTools.Instance().TransTimeToServerZone(nCurTime);
        if (now.Hour == 5)
        {
            UnitySystemConf.SystemData.m_ucGetRewardRecord = 0;
        }
        // ShowUI runs before CalTime. During the reset hour CalTime can zero the record again and
        // call ShowUI a second time.
        ShowUI();
        CalTime();

        // Switches the resource bar to the special coin; Close switches it back to CT_NULL.
        Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).ShowSpecialCoin(CResourceBar.CoinType.CT_KingCoin);
    }

    /// <summary>
    /// Marks the panel for history and full-screen display and publishes it through pvpRankAct.
    /// </summary>
    public CPvPMoreHero(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        pvpRankAct = this;
        bHistory = true;
        bFullScreenUI = true;
    }

    public override void Active(object arg)
    {
        base.Active(arg);
        // Starts the one-second timer at activation, so Update's first CalTime tick comes about a
        // second later.
        fTimeTemp = Time.time;
    }

    protected override void ActiveComplete()
    {
        // Creat runs before the base completion so the view is filled before the base class
        // finishes activation.
        Creat();
        base.ActiveComplete();
    }

    /// <summary>
    /// Binds m_UIinfo from the frame object, shows the double-reward note and applies screen
    /// adaptation. It must run before Creat, which dereferences m_UIinfo.
    /// </summary>
    protected override void InitView()
    {
        base.InitView();
        mUI_GetPVPRankAct = FrameObj;
        m_UIinfo = mUI_GetPVPRankAct.GetComponent<UI_PvPMoreHeroUI>();

        // Reads double-reward entry 4. The note is shown only when that entry's multiple differs
        // from 1.
        CData_ActiveDouble_Element iparaelement = CData_ActiveDouble.GetInstance().GetValue_ByActiveID(4);
        if (!iparaelement.GetError())
        {
            m_UIinfo.m_Label_DoubleMarkDec.text = iparaelement.m_ActiveDes;
            m_UIinfo.m_Label_DoubleMarkDec.gameObject.SetActive(iparaelement.m_Multiple != 1);          
        }
        SetScreenAdapt();
		
    }

    /// <summary>
    /// Shifts the top title by the adapter's deltas from its first recorded position. For example,
    /// an original of (0,300,0) with deltas 10 and -20 gives (10,280,0) on every call.
    /// </summary>
    public override void SetScreenAdapt()
    {
        // May be called before InitView has bound m_UIinfo, so it returns quietly.
        if (m_UIinfo == null)
        {
            return;
        }

        var sa = GUIRoot.Instance.GetScreenAdapt();
        // Leaves the title alone when the adapter uses camera FOV without full screen.
        if (!sa.m_bUseFullScreen && sa.m_bUseCameraFov)
        {
            return;
        }

        if (!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;

            m_TopTitleVec3 = m_UIinfo.m_TopTitle.transform.localPosition;
        }

        float newX = m_TopTitleVec3.x + sa.m_fAdaptDeltaX;
        float newY = m_TopTitleVec3.y + sa.m_fAdaptDeltaY;
        float newZ = m_TopTitleVec3.z;
        m_UIinfo.m_TopTitle.transform.localPosition = new Vector3(newX, newY, newZ);
    }

    /// <summary>
    /// Returns the row component whose sorted position equals the numeric id, falling back to the
    /// base lookup when no row matches. id is parsed once per row, so a non-numeric id throws as
    /// soon as any row exists.
    /// </summary>
    public override UnityEngine.Component GetGuideComponent(string id, string name)
    {
        foreach (KeyValuePair<GameObject, int> Kvp in m_GetEnemyListInfos)
        {
            if (Kvp.Value == int.Parse(id))
            {
                return Kvp.Key.GetComponent<UI_PVPRankItem>();
            }
        }
        return base.GetGuideComponent(id, name);
    }

    /// <summary>
    /// Callback for the idle-chest effect. It instantiates the effect under each chest that lacks
    /// one, tilted -15 degrees about X and centred on the chest. It orders it to render before the
    /// chest sprite and hides it, then shows it only while the record is below that chest's
    /// threshold. With thresholds 1,3,5,7 and a record of 2, chest 0's effect is hidden and chests
    /// 1 to 3 show theirs.
    /// </summary>
    void PlayEff(Object obj)
    {
        if (null == obj) return;

        for (int i = 0; i < m_effect_baoxiangkeep.Length; i++)
        {
            if (m_effect_baoxiangkeep[i] == null)
            {
                m_effect_baoxiangkeep[i] = GameObject.Instantiate(obj, RewardBoxPic[i].transform.position, Quaternion.Euler(new Vector3(-15, 0, 0))) as GameObject;
                m_effect_baoxiangkeep[i].transform.parent = RewardBoxPic[i].transform;
                m_effect_baoxiangkeep[i].transform.localPosition = new Vector3(0, 0, 0);
                ChangeRenderQueue.SetGoBeforeTarget(m_effect_baoxiangkeep[i], RewardBoxPic[i] as UIWidget);
                m_effect_baoxiangkeep[i].SetActive(false);
            }
        }

        ShowbaoxiangkeepEffect(0, UnitySystemConf.SystemData.m_ucGetRewardRecord < mNum1);
        ShowbaoxiangkeepEffect(1, UnitySystemConf.SystemData.m_ucGetRewardRecord < mNum2);
        ShowbaoxiangkeepEffect(2, UnitySystemConf.SystemData.m_ucGetRewardRecord < mNum3);
        ShowbaoxiangkeepEffect(3, UnitySystemConf.SystemData.m_ucGetRewardRecord < nNumMax);
    }

    /// <summary>
    /// Creates the reward-show effect only when none exists. PlayAction destroys and nulls it
    /// first, so each reward sequence gets a fresh one under the reward panel.
    /// </summary>
    void PlayGetRewardEff(Object obj)
    {
        if (null == obj) return;

        if (effobjRewardShow == null)
        {
            effobjRewardShow = GameObject.Instantiate(obj, m_UIinfo.m_GameObject_GetReward.transform.position, Quaternion.Euler(new Vector3(-15, 0, 0))) as GameObject;
            effobjRewardShow.transform.parent = m_UIinfo.m_GameObject_GetReward.transform;
            effobjRewardShow.transform.localPosition = new Vector3(0, 0, 0);
            ChangeRenderQueue.SetGoBeforeTarget(effobjRewardShow, m_UIinfo.m_Background_BuyConfirm as UIWidget);
        }
    }

    /// <summary>
    /// Places the opening effect under the Reward slot of the chest whose threshold equals the
    /// current record. Because GetBaoXiangIndex returns 0 when nothing matches, that case uses the
    /// first slot.
    /// </summary>
    void PlayOpenEff(Object obj)
    {
        if (null == obj) return;

        int nIndex = GetBaoXiangIndex();

        if (effobj == null)
        {
            effobj = GameObject.Instantiate(obj, Reward[nIndex].transform.position, Quaternion.Euler(new Vector3(-15, 0, 0))) as GameObject;
            effobj.transform.parent = Reward[nIndex].transform;
            effobj.transform.localPosition = new Vector3(0, 0, 0);
            ChangeRenderQueue.SetGoBeforeTarget(effobj, m_UIinfo.m_Sprite_OpenEffect as UIWidget);
        }
    }

    void ShowbaoxiangkeepEffect(int nIndex, bool bshow)
    {
        // The effects load asynchronously, so an entry can still be null here; then the call does
        // nothing.
        if(m_effect_baoxiangkeep[nIndex] != null)
        {
            m_effect_baoxiangkeep[nIndex].SetActive(bshow);
        }       
    }

    /// <summary>
    /// true shows the closed chest and hides its first-win sprite, and false does the reverse, so
    /// exactly one of each pair is visible.
    /// </summary>
    void Showbaoxiangkeep(int nIndex,bool bshow)
    {
        RewardBoxPic[nIndex].gameObject.SetActive(bshow);
        FirstWinPic[nIndex].gameObject.SetActive(!bshow);     
    }

    /// <summary>
    /// Picks the chest whose threshold exactly equals the current record, checking chests 1 to 4 in
    /// order. With thresholds 1,3,5,7, a record of 5 gives 2. A record of 4 matches none and gives
    /// 0, the same as a record of 1.
    /// </summary>
    public int GetBaoXiangIndex()
    {
        int nIndex = 0;
        if (UnitySystemConf.SystemData.m_ucGetRewardRecord == mNum1)
            nIndex = 0;
        else if (UnitySystemConf.SystemData.m_ucGetRewardRecord == mNum2)
            nIndex = 1;
        else if (UnitySystemConf.SystemData.m_ucGetRewardRecord == mNum3)
            nIndex = 2;
        else if (UnitySystemConf.SystemData.m_ucGetRewardRecord == nNumMax)
            nIndex = 3;

        return nIndex;
    }

    public override void DeActive()
    {
        base.DeActive();
    }

    /// <summary>
    /// Hides both reward popups, then either plays the opening sequence or sets chest visibility
    /// directly. It then updates the win label, challenge count, progress bar, idle effects and
    /// hero-count texts.
    /// </summary>
    public void ShowUI()
    {
        m_UIinfo.m_GameObject_GetRewardPreview.SetActive(false);
        m_UIinfo.m_GameObject_GetReward.SetActive(false);
        CalCDTime();
        // A one-shot flag: it is cleared before the sequence starts, so a later ShowUI falls into
        // the plain branch.
        if (UnitySystemConf.SystemData.m_bPVPMoreHeroGetRew)
        {
            UnitySystemConf.SystemData.m_bPVPMoreHeroGetRew = false;

            // Runs on Mgr.Instance as the coroutine host, since PlayAction is started through
            // Mgr.Instance.StartCoroutine.
            Mgr.Instance.StartCoroutine(PlayAction());
            MusicPlayer.StartPlayMusic("Sounds/UI/pvpmorehero_getreward", false);
        }
        else
        {
            Showbaoxiangkeep(0, UnitySystemConf.SystemData.m_ucGetRewardRecord < mNum1);       
            Showbaoxiangkeep(1, UnitySystemConf.SystemData.m_ucGetRewardRecord < mNum2);
            Showbaoxiangkeep(2, UnitySystemConf.SystemData.m_ucGetRewardRecord < mNum3);
            Showbaoxiangkeep(3, UnitySystemConf.SystemData.m_ucGetRewardRecord < nNumMax);         
        }

        m_UIinfo.m_Label_WinRecordNum.text = UnitySystemConf.SystemData.m_ucGetRewardRecord.ToString();
        m_UIinfo.m_Label_ChallengeNum.text = UnitySystemConf.SystemData.m_PVPInfo.ucRestNum.ToString();
        // Fraction of the final threshold reached. For example, a record of 3 with nNumMax 7 gives
        // about 0.43.
        m_UIinfo.m_MoreHeroTime.value = (float)UnitySystemConf.SystemData.m_ucGetRewardRecord / nNumMax;

        ShowbaoxiangkeepEffect(0, UnitySystemConf.SystemData.m_ucGetRewardRecord < mNum1);
        ShowbaoxiangkeepEffect(1, UnitySystemConf.SystemData.m_ucGetRewardRecord < mNum2);
        ShowbaoxiangkeepEffect(2, UnitySystemConf.SystemData.m_ucGetRewardRecord < mNum3);
        ShowbaoxiangkeepEffect(3, UnitySystemConf.SystemData.m_ucGetRewardRecord < nNumMax);

        // Falls back to the number of owned heroes when the main table has no row for the player's
        // level.
        int nHeroNum = UnitySystemConf.SystemData.m_heroInfos.Count;
        CData_PVPMoreHeroMain_Element element = CData_PVPMoreHeroMain.GetInstance().GetValue_ByMainLv(UnitySystemConf.SystemData.m_ucLevel);
        if (!element.GetError())
        {
            nHeroNum = element.m_BattleHeroNum;
        }
        // Shows the count minus 4; for example, 9 battle heroes display as 5.
        m_UIinfo.m_Label_HeroNum.text = (nHeroNum-4).ToString();
        // Both labels hide once the record reaches 7.
        m_UIinfo.m_Label_HeroDec2.gameObject.SetActive(UnitySystemConf.SystemData.m_ucGetRewardRecord < 7);
        m_UIinfo.m_Label_ChallengeNum.gameObject.SetActive(UnitySystemConf.SystemData.m_ucGetRewardRecord < 7);

        int nLv = 0;
        int nHero = 0;

        // Takes the first entry, in enumeration order, whose hero count is larger than the current
        // one as the next tier. With entries {9:10, 10:20} and a current count of 9, nHero becomes
        // 10 and nLv 20. If none is larger, nLv stays 0 and the next-level label is hidden.
        foreach (KeyValuePair<int, int> Kvp in m_PVPMoreHeroLvAndNum)
        {
            if (nHeroNum < Kvp.Key)
            {
                nHero = Kvp.Key;
                nLv = Kvp.Value;
                break;
            }
        }

        CData_AttributeName_Element element2 = DataHelper.GetValue_ByIndex_AttributeName("PvPMoreHeroNextLv");
        if (!element2.GetError())
        {
            m_UIinfo.m_Label_HeroDecNextLv.text = SystemTextManager.ModifyString(element2.m_Name, "%d", nLv, nHero-4);
            m_UIinfo.m_Label_HeroDecNextLv.gameObject.SetActive(nLv != 0);
        }           
    }

    /// <summary>
    /// A lighter refresh of the counters, bar and the two record-gated labels. Chest sprites and
    /// effects are left as they are.
    /// </summary>
    public void RefUI()
    {
        m_UIinfo.m_Label_WinRecordNum.text = UnitySystemConf.SystemData.m_ucGetRewardRecord.ToString();
        m_UIinfo.m_Label_ChallengeNum.text = UnitySystemConf.SystemData.m_PVPInfo.ucRestNum.ToString();
        m_UIinfo.m_MoreHeroTime.value = (float)UnitySystemConf.SystemData.m_ucGetRewardRecord / nNumMax;

        m_UIinfo.m_Label_HeroDec2.gameObject.SetActive(UnitySystemConf.SystemData.m_ucGetRewardRecord < 7);
        m_UIinfo.m_Label_ChallengeNum.gameObject.SetActive(UnitySystemConf.SystemData.m_ucGetRewardRecord < 7);
    }


    public void CalCDTime()
    {
    }

    /// <summary>
    /// Timed chest-opening sequence. It drops the old opening effect and hides the current chest's
    /// idle effect. After 0.5 s it loads the opening effect, after another 0.5 s it swaps the chest
    /// for its first-win sprite, and after 1 s more it shows the reward panel with a fresh show
    /// effect and a replayed scale tween. GetBaoXiangIndex is read at each step, so it reflects the
    /// record at that moment.
    /// </summary>
    public IEnumerator PlayAction()
    {
        GameObject.Destroy(effobj);
        effobj = null;

        ShowbaoxiangkeepEffect(GetBaoXiangIndex(), false);

        yield return new WaitForSeconds(0.5f);

        ResourceManager.Instance.AddTaskLoad(streffect1, PlayOpenEff);

        yield return new WaitForSeconds(0.5f);

        Showbaoxiangkeep(GetBaoXiangIndex(), false);

        yield return new WaitForSeconds(1f);
        m_UIinfo.m_GameObject_GetReward.SetActive(true);

        GameObject.Destroy(effobjRewardShow);
        effobjRewardShow = null;
        ResourceManager.Instance.AddTaskLoad(streffect3, PlayGetRewardEff);

        // Resetting before PlayForward makes the scale-in replay from the start each time the
        // panel appears.
        TweenScale ts = m_UIinfo.m_GameObject_GetReward.GetComponent<TweenScale>();
        if (ts != null)
        {
            ts.ResetToBeginning();
            ts.PlayForward();
        }
    }

    /// <summary>
    /// Closes only the reward preview popup.
    /// </summary>
    public void OnBtnConfirmPreview(GameObject go)
    {
        m_UIinfo.m_GameObject_GetRewardPreview.SetActive(false);
    }

    /// <summary>
    /// Closes only the reward result popup.
    /// </summary>
    public void OnBtnConfirm(GameObject go)
    {
        m_UIinfo.m_GameObject_GetReward.SetActive(false);
    }
    
    /// <summary>
    /// Clones the row template for one competitor, registers its controls in the lookup
    /// dictionaries and fills them from CPVPEnter. Rows stack 150 units apart from y=180, so rows
    /// 0, 1 and 2 sit at 180, 30 and -120.
    /// </summary>
    private void AddEnemyList(int nRank)
    {
        GameObject go = (GameObject)GameObject.Instantiate(m_UIinfo.m_GameObject_Player0);
        go.transform.parent = m_UIinfo.m_GameObject_PlayerPos.transform;
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = new Vector3(0, 180 + m_nHeroListNum * (-150), 0);
        go.SetActive(true);

        m_GetEnemyListInfos.Add(go, m_nHeroListNum);
        // Incremented before the number label is set, so shown numbers start at 1 while dictionary
        // positions start at 0.
        m_nHeroListNum++;

        UIButton btn = go.transform.FindChild("m_Button_Challenge1").GetComponent<UIButton>();
        if (btn != null)
        {
            m_GetChallengeBtnInfos.Add(btn.gameObject, nRank);

            UIEventListener.Get(btn.gameObject).bPlayBtnMusic = false;
            UIEventListener.Get(btn.gameObject).onClick = OnBtnChallenge;

            // The challenge button is hidden for competitors already fought; ShowWinUI hides it
            // the same way after a win.
            btn.gameObject.SetActive(!CPVPEnter.Instance().m_CompetitorInfos_Simple_MoerHero[nRank].m_bHasFight);
        }

        Transform trans1 = go.transform.FindChild("Button_Player0");
        if (trans1 != null)
        {
            m_GetPlayerInfoBtnInfos.Add(trans1.gameObject, nRank);
            UIEventListener.Get(trans1.gameObject).onClick = OnBtnPlayer;
        }

        UILabel lbName = go.transform.FindChild("Label_Player0").GetComponent<UILabel>();
        if (lbName != null)
        {
            string strName = CTools.Instance().GetStrTextTrim(CPVPEnter.Instance().m_CompetitorInfos_Simple_MoerHero[nRank].m_szSrcName);
            lbName.text = strName;
        }

        UILabel lbNum = go.transform.FindChild("Sprite_PlayerNum0").FindChild("Label_PlayerNum0").GetComponent<UILabel>();
        if (lbNum != null)
        {
            lbNum.text = m_nHeroListNum.ToString();
        }

        UILabel lbPower = go.transform.FindChild("Label_PlayerPower0").GetComponent<UILabel>();
        if (lbPower != null)
        {
            lbPower.text = CPVPEnter.Instance().m_CompetitorInfos_Simple_MoerHero[nRank].m_uiPower.ToString();
        }

        UILabel lbNumFight = go.transform.FindChild("Label_PlayerSTeam0").FindChild("Label_PlayerSTeamNum0").GetComponent<UILabel>();
        if (lbNumFight != null)
        {
            // Shows the competitor's hero count minus 5.
            lbNumFight.text = (CPVPEnter.Instance().m_CompetitorInfos_Simple_MoerHero[nRank].m_heroInfos.Count-5).ToString();
        }

        Transform transHead = go.transform.FindChild("PlayerIcon0");
        if (transHead != null)
        {
            GameObject temp = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_PlayerIcon, null);
            m_uiPlayerIconInfo = temp.GetComponent<UI_PlayerIconUI>();

            temp.transform.parent = transHead;
            temp.transform.localScale = Vector3.one;
            temp.transform.localPosition = new Vector3(0f, 0, 0f);
            temp.SetActive(true);

            int nIconIndex = CPVPEnter.Instance().m_CompetitorInfos_Simple_MoerHero[nRank].m_ucHeadID;
            int nFrameIndex = CPVPEnter.Instance().m_CompetitorInfos_Simple_MoerHero[nRank].m_ucFrameID;
            int nLv = CPVPEnter.Instance().m_CompetitorInfos_Simple_MoerHero[nRank].m_ucLevel;
            StaticMethod.SetPlayHeadPic(m_uiPlayerIconInfo.m_Sprite_PlayerHead, nIconIndex);
            m_uiPlayerIconInfo.m_Sprite_Baner1.spriteName = CData_PlayerHead.GetInstance().GetValue_ByHeadTypeAndHeadID(2, nFrameIndex).m_HeadIcon;
            m_uiPlayerIconInfo.m_Label_LvNum.text = nLv.ToString();
            // The VIP badge appears only for VIP level above 0 and when bIosReview is off.
            m_uiPlayerIconInfo.m_Sprite_Vip.gameObject.SetActive(CPVPEnter.Instance().m_CompetitorInfos_Simple_MoerHero[nRank].m_ucVIPLv > 0 && !InitServerConfig.bIosReview);

            m_GetPlayerIconInfos.Add(temp, nRank);
        }

        UILabel lbWin = go.transform.FindChild("Label_Win0").GetComponent<UILabel>();
        if (lbWin != null)
        {
            m_WinLabelUIs.Add(lbWin.gameObject, nRank);
            lbWin.gameObject.SetActive(CPVPEnter.Instance().m_CompetitorInfos_Simple_MoerHero[nRank].m_bHasFight);
        }     

        UISprite npc = go.transform.FindChild("Sprite_NpcMark").GetComponent<UISprite>();
        if (npc != null)
        {
            // The NPC mark appears only when the account id is 0.
            npc.gameObject.SetActive(0u == CPVPEnter.Instance().m_CompetitorInfos_Simple_MoerHero[nRank].m_uiAccountID);
        }
    }

    /// <summary>
    /// Destroys every object from the previous listing and clears its dictionary. It then copies
    /// the competitor dictionary, sorts the copy by ascending power and builds one row per entry,
    /// so the weakest competitor is at the top.
    /// </summary>
    public void ShowEnemy()
    {
        m_nHeroListNum = 0;
        foreach (GameObject Go in m_GetEnemyListInfos.Keys)
        {
            GameObject.Destroy(Go);
        }
        m_GetEnemyListInfos.Clear();

        foreach (GameObject Go in m_GetPlayerIconInfos.Keys)
        {
            GameObject.Destroy(Go);
        }
        m_GetPlayerIconInfos.Clear();

        foreach (GameObject Go in m_GetPlayerInfoBtnInfos.Keys)
        {
            GameObject.Destroy(Go);
        }
        m_GetPlayerInfoBtnInfos.Clear();

        foreach (GameObject Go in m_GetChallengeBtnInfos.Keys)
        {
            GameObject.Destroy(Go);
        }
        m_GetChallengeBtnInfos.Clear();

        foreach (GameObject Go in m_WinLabelUIs.Keys)
        {
            GameObject.Destroy(Go);
        }
        m_WinLabelUIs.Clear();

        List<KeyValuePair<int, PoolHeroDataDB_Simple>> cListPoolHeroDataDB_Simple = new List<KeyValuePair<int, PoolHeroDataDB_Simple>>(CPVPEnter.Instance().m_CompetitorInfos_Simple_MoerHero);
        // Sorting a copy leaves CPVPEnter's own dictionary untouched.
        cListPoolHeroDataDB_Simple.Sort((KeyValuePair <int,PoolHeroDataDB_Simple> s1, KeyValuePair<int, PoolHeroDataDB_Simple> s2) => s1.Value.m_uiPower.CompareTo(s2.Value.m_uiPower));
	
        foreach (KeyValuePair<int, PoolHeroDataDB_Simple> Kvp in cListPoolHeroDataDB_Simple)
        {
            AddEnemyList(Kvp.Key);
        }
    }

    #region 单击

    /// <summary>
    /// Opens the player-check panel with the competitor key stored for the pressed button.
    /// </summary>
    public void OnBtnPlayer(GameObject go)
    {
        int nIndex = m_GetPlayerInfoBtnInfos[go];
        Mgr.UI.Active(FrameID.FRAME_PVPMOREHEROCHECK, nIndex, true);
    }

    /// <summary>
    /// A null go means the call came from code rather than a click, so the back sound is skipped.
    /// It also resets the PvP activity type to -1 and the resource bar coin.
    /// </summary>
    public void Close(GameObject go)
    {
        if (go != null)
        {
            MusicPlayer.StartPlayMusic(CTools.Instance().GetMusicNameByType(BtnMusicType.BtnMusic_back));
        }

        Mgr.UI.ShowLastLinkAndClosePanel(frameID, string.Empty);
        Object.Destroy(this.PVPChoiceInfo);
        CPVPEnter.Instance().m_nPVPActTyp = -1;
        Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).ShowSpecialCoin(CResourceBar.CoinType.CT_NULL);
    }

    /// <summary>
    /// Checks in order: the cooldown m_uiTime, the remaining challenge count, then that the sender
    /// is a known challenge button. Only then does it record the competitor, set the activity type
    /// and open hero selection.
    /// </summary>
    public void OnBtnChallenge(GameObject go)
    {
        if (m_uiTime > 0)
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10040);
            return;
        }

        if (UnitySystemConf.SystemData.m_PVPInfo.ucRestNum <= 0)
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10073);
            return;
        }

        if (!m_GetChallengeBtnInfos.ContainsKey(go))
        {
            return;
        }

        MusicPlayer.StartPlayMusic("Sounds/UI/PKvs");
        m_nCurCompetitorRank = m_GetChallengeBtnInfos[go];
        CPVPEnter.Instance().m_nPVPActTyp = (int)PVPActType.PVPMoreHero;
        Mgr.UI.Active(FrameID.FRAME_SELHEROMOREPVP);
    }

    /// <summary>
    /// Swaps the current competitor's challenge button for its win label, stopping at the first
    /// match in each dictionary.
    /// </summary>
    public void ShowWinUI()
    {
        foreach (KeyValuePair<GameObject, int> Kvp in m_GetChallengeBtnInfos)
        {
            if (Kvp.Value == m_nCurCompetitorRank)
            {
                Kvp.Key.SetActive(false);
                break;
            }
        }

        foreach (KeyValuePair<GameObject, int> Kvp in m_WinLabelUIs)
        {
            if (Kvp.Value == m_nCurCompetitorRank)
            {
                Kvp.Key.SetActive(true);
                break;
            }
        }
    }

    /// <summary>
    /// Packs the first team followed by the second team into one byte array. For example, first
    /// [3,7] and second [11] give [3,7,11] with a hero count of 3. Hero ids and the competitor key
    /// are sent as single bytes, so they arrive unchanged only within 0 to 255.
    /// </summary>
    public void SendChallengeMsg()
    {
        int nNum = CPVPEnter.Instance().m_listMoreHeroFirstTeam.Count;
        int nSize = nNum + CPVPEnter.Instance().m_listMoreHeroSecondTeam.Count;
        byte[] btHeroInfoList = new byte[nSize];
        for (int i = 0; i < nSize; i++)
        {
            if (i < nNum)
            {
                btHeroInfoList[i] = (byte)CPVPEnter.Instance().m_listMoreHeroFirstTeam[i];
            }
            else
            {
                btHeroInfoList[i] = (byte)CPVPEnter.Instance().m_listMoreHeroSecondTeam[i-nNum];
            }
        }

        CSMsgRequestMultiPvpStart msg = new CSMsgRequestMultiPvpStart();
        msg.m_ucIndex = (byte)m_nCurCompetitorRank;
        msg.m_ucHeroNum = (byte)nSize;
        msg.m_arrHeros = btHeroInfoList;
        object[] param = new object[1];
        param[0] = msg;
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_MULTIPVP_START, param);
    }

    /// <summary>
    /// Opens the reward preview for the pressed chest, using its threshold as nIndex. Only the
    /// values 1, 3, 5 and 7 choose a reward string; any other leaves it empty, and then the icons
    /// are not rebuilt.
    /// </summary>
    public void OnBtnOpenReward(GameObject go)
    {
        int nIndex = m_OpenRewardUIInfos[go];

        m_UIinfo.m_GameObject_GetRewardPreview.SetActive(true);

        TweenScale ts = m_UIinfo.m_GameObject_GetRewardPreview.GetComponent<TweenScale>();
        if (ts != null)
        {
            ts.ResetToBeginning();
            ts.PlayForward();
        }

        CData_AttributeName_Element element = DataHelper.GetValue_ByIndex_AttributeName("PvPMoreHeroRewardPreviewTitle");
        if (!element.GetError())
        {
            m_UIinfo.m_Label_Title1Preview.text = SystemTextManager.ModifyString(element.m_Name,"%d",nIndex);
        }

        string strReward = string.Empty;
        CData_PVPMoreHeroMain_Element element2 = CData_PVPMoreHeroMain.GetInstance().GetValue_ByMainLv(UnitySystemConf.SystemData.m_ucLevel);
        if (!element2.GetError())
        {
            switch (nIndex)
            {
                case 1:
                    strReward = element2.m_TotalWinShowReward1;
                    break;
                case 3:
                    strReward = element2.m_TotalWinShowReward2;
                    break;
                case 5:
                    strReward = element2.m_TotalWinShowReward3;
                    break;
                case 7:
                    strReward = element2.m_TotalWinShowReward4;
                    break;
                default:
                    break;
            }

            if (!string.IsNullOrEmpty(strReward))
            {
                Dictionary<int, int> RewardId = new Dictionary<int, int>();
                // The reward string is split on ';' into pieces and each piece on '/'. Only pieces
                // with exactly one slash count, so "5/10;58/2" yields item 5 x10 and item 58 x2. A
                // repeated item id makes Dictionary.Add throw.
                string[] strReward1 = strReward.Split(';');
                for (int i = 0; i < strReward1.Length; i++)
                {
                    string[] strReward2 = strReward1[i].Split('/');
                    if (strReward2.Length == 2)
                    {
                        RewardId.Add(int.Parse(strReward2[0]), int.Parse(strReward2[1]));
                    }
                }

                foreach (GameObject Go in m_ItemUIInfos.Keys)
                {
                    GameObject.Destroy(Go);
                }
                m_ItemUIInfos.Clear();
                int nItemNum = 0;
                int nTotalItemNum = RewardId.Count;
                CData_ActiveDouble_Element iTotalActiveDouble = CData_ActiveDouble.GetInstance().GetValue_ByActiveID(4);
                int nTodayWeek = GameUtility.GetInstance().GetWeekDayToday();
                bool bDoubleOpen = false;
                if (!iTotalActiveDouble.GetError())
                {
                    // Double rewards are on when any weekday in entry 4's week list equals today
                    // and its multiple is not 1.
                    for (int i = 0; i < iTotalActiveDouble.m_Week.Length; i++)
                    {
                        bDoubleOpen |= (iTotalActiveDouble.m_Week[i] == nTodayWeek) && (iTotalActiveDouble.m_Multiple != 1);
                    }
                }

                foreach (KeyValuePair<int, int> Kvp in RewardId)
                {
                    // Entries with item id 0 get no icon.
                    if (Kvp.Key == 0) continue;
                    int nMul = bDoubleOpen ? 2 : 1;
                    GameObject itemIcon = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, null);
                    itemIcon.transform.parent = m_UIinfo.m_RewardPosPreview.transform;
                    float f = 0.9f;
                    itemIcon.transform.localScale = new Vector3(f, f, f);
                    // Centres the icons around zero; three items land at -100, 0 and 100.
                    itemIcon.transform.localPosition = new Vector3(100 * nItemNum - 50 * (nTotalItemNum - 1), 0, 0);
                    itemIcon.SetActive(true);
                    m_ItemUIInfos.Add(itemIcon, Kvp.Key);                 

                    // Only item id 58 has its count multiplied, and the factor is a fixed 2
                    // whatever m_Multiple holds.
                    if (Kvp.Key != 58)
                    {
                        nMul = 1;
                    }        
                    itemIcon.AddComponent<UIEquipPro>().SetItemPro(Kvp.Key);
                    itemIcon.GetComponent<UIEquipPro>().ShowNum(Kvp.Value * nMul, true);
                    itemIcon.transform.FindChild("m_name").GetComponent<UILabel>().text = CData_Item.GetInstance().GetValue_ByItemID(Kvp.Key).m_ItemName;

                    UIEventListener.Get(itemIcon).onPress = IconPress;
                    nItemNum++;
                }
                              
            }
        }
    }

    /// <summary>
    /// Opens the shop with its source set to this mode and turns on the shop manager's red mark.
    /// </summary>
    public void OnBtnGetReward(GameObject go)
    {
        Mgr.UI.GetPanel<UIShop>(FrameID.FRAME_SHOP).m_curSelSource = UIShop.ShopSource.PvPMoreHero;
        Mgr.UI.Active(FrameID.FRAME_SHOP, null, true);
        Mgr.UI.GetPanel<CShopMgr>(FrameID.FRAME_SHOPMGR).ShowRed(7, true);
    }
    #endregion

    /// <summary>
    /// Rebuilds both team lists from the player's hero keys in dictionary enumeration order. The
    /// first five go to the first team, the next fifteen to the second, and any further heroes are
    /// left out.
    /// </summary>
    public void SetMoreHero()
    {
        CPVPEnter.Instance().m_listMoreHeroFirstTeam.Clear();
        CPVPEnter.Instance().m_listMoreHeroSecondTeam.Clear();
        int nCount = 0;
        foreach (int key in UnitySystemConf.SystemData.m_heroInfos.Keys)
        {
            if (nCount < 5)
            {             
                CPVPEnter.Instance().m_listMoreHeroFirstTeam.Add(key);
            }
            else if(nCount < 20)
            {
                CPVPEnter.Instance().m_listMoreHeroSecondTeam.Add(key);
            }
            nCount++;
        }
    }

    /// <summary>
    /// Same icon building as the preview, placed under m_RewardPos. The reward row is chosen by the
    /// record plus one, so with a record of 2 the title reads 3 and the entry for 3 is shown.
    /// </summary>
    public void ShowAllReward(ChangeBagWrap.BagMsg[] BagChange)
    {
        CData_AttributeName_Element element = DataHelper.GetValue_ByIndex_AttributeName("PvPMoreHeroRewardWinNum");
        if (!element.GetError())
        {
            m_UIinfo.m_Label_WinNumTitle.text = SystemTextManager.ModifyString(element.m_Name, "%d",(UnitySystemConf.SystemData.m_ucGetRewardRecord + 1));
        }

        string strReward = string.Empty;
        CData_PVPMoreHeroMain_Element element2 = CData_PVPMoreHeroMain.GetInstance().GetValue_ByMainLv(UnitySystemConf.SystemData.m_ucLevel);
        if (!element2.GetError())
        {
            switch(UnitySystemConf.SystemData.m_ucGetRewardRecord + 1)
            {
                case 1:
                    strReward = element2.m_TotalWinShowReward1;
                break;
                case 3:
                    strReward = element2.m_TotalWinShowReward2;
                break;
                case 5:
                    strReward = element2.m_TotalWinShowReward3;
                break;
                case 7:
                    strReward = element2.m_TotalWinShowReward4;
                break;
                default:
                    break;
            }

            

            if (!string.IsNullOrEmpty(strReward))
            {
                Dictionary<int, int> RewardId = new Dictionary<int, int>();       
                string[] strReward1 = strReward.Split(';');
                for (int i = 0; i < strReward1.Length; i++)
                {
                    string[] strReward2 = strReward1[i].Split('/');
                    if (strReward2.Length == 2)
                    {
                        RewardId.Add(int.Parse(strReward2[0]), int.Parse(strReward2[1]));
                    }
                }

                foreach (GameObject Go in m_ItemUIInfos.Keys)
                {
                    GameObject.Destroy(Go);
                }
                m_ItemUIInfos.Clear();
                int nItemNum = 0;
                int nTotalItemNum = RewardId.Count;
                CData_ActiveDouble_Element iTotalActiveDouble = CData_ActiveDouble.GetInstance().GetValue_ByActiveID(4);
                int nTodayWeek = GameUtility.GetInstance().GetWeekDayToday();
                bool bDoubleOpen = false;
                if (!iTotalActiveDouble.GetError())
                {
                    for (int i = 0; i < iTotalActiveDouble.m_Week.Length; i++)
                    {
                        bDoubleOpen |= ((iTotalActiveDouble.m_Week[i] == nTodayWeek) && (iTotalActiveDouble.m_Multiple != 1));
                    }
                }

                foreach (KeyValuePair<int, int> Kvp in RewardId)
                {
                    int nMul = bDoubleOpen ? 2 : 1;
                    if (Kvp.Key == 0) continue;
                    GameObject itemIcon = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, null);
                    itemIcon.transform.parent = m_UIinfo.m_RewardPos.transform;
                    float f = 0.9f;
                    itemIcon.transform.localScale = new Vector3(f, f, f);
                    itemIcon.transform.localPosition = new Vector3(100 * nItemNum - 50 * (nTotalItemNum - 1 ), 0, 0);
                    itemIcon.SetActive(true);
                    m_ItemUIInfos.Add(itemIcon, Kvp.Key);

                    if (Kvp.Key != 58)
                    {
                        nMul = 1;
                    }         
                    itemIcon.AddComponent<UIEquipPro>().SetItemPro(Kvp.Key);
                    itemIcon.GetComponent<UIEquipPro>().ShowNum(Kvp.Value * nMul, true);
                    itemIcon.transform.FindChild("m_name").GetComponent<UILabel>().text = CData_Item.GetInstance().GetValue_ByItemID(Kvp.Key).m_ItemName;

                    UIEventListener.Get(itemIcon).onPress = IconPress;                
                    nItemNum++;
                }
            }
        }
    }

    /// <summary>
    /// Press shows the item tip for the icon's UIEquipPro item id; release closes it. Only icons
    /// carrying UIEquipPro are registered for this.
    /// </summary>
    public void IconPress(GameObject go, bool bIsPress)
    {
        if (bIsPress)
        {
            ShowTip.Instance.Start(go.GetComponent<UIEquipPro>().m_ItemPro.m_ItemID, DescTipType.Item, go.transform);
        }
        else
        {
            ShowTip.Instance.Close();
        }
    }

    /// <summary>
    /// Recomputes the countdown, the visibility of the day/night/waiting views and the reset of the
    /// record, from server time one minute back. nHour is the reset hour and U is GameAllEx's
    /// m_nPVPMoreHeroUpdataTime.
    /// </summary>
    private void CalTime()
    {
        int nHour = CTools.Instance().GetResetHour();

        int nCurTime = (int)CTools.Instance().GetSeverTime() - 60;
        System.DateTime now = CTools.Instance().TransTimeToServerZone(nCurTime);

        int Hour = 0;
        // Minute runs 0 to 59 and Second 1 to 60, so together they count to the end of the current
        // hour.
        int Minute = 59 - now.Minute;
        int Second = 60 - now.Second;

        // Three windows: from nHour up to U, from U to midnight, and any other hour. With nHour 5
        // and U 21, 14:30 gives 6, 22:00 gives 21+10-22 = 9, and 03:00 gives 5-1-3 = 1.
        if (now.Hour >= nHour && now.Hour < GameAllEx.Instance.m_nPVPMoreHeroUpdataTime)
        {
            Hour = GameAllEx.Instance.m_nPVPMoreHeroUpdataTime - 1 - now.Hour;
        }
        else if (now.Hour < 24 && now.Hour >= GameAllEx.Instance.m_nPVPMoreHeroUpdataTime)
        {
            Hour = GameAllEx.Instance.m_nPVPMoreHeroUpdataTime + 10 - now.Hour;
        }
        else
        {
            Hour = nHour - 1 - now.Hour;
        }

        // bDay is true inside the nHour-to-U window. During the reset hour itself, the list and
        // countdown are hidden and the waiting label is shown instead.
        bool bDay = (now.Hour >= nHour && now.Hour < GameAllEx.Instance.m_nPVPMoreHeroUpdataTime);
        m_UIinfo.m_Label_LastTimeDay.gameObject.SetActive(!bDay);
        m_UIinfo.m_Label_LastTimeNight.gameObject.SetActive(bDay && (now.Hour != nHour));
        m_UIinfo.m_GameObject_PlayerPos.SetActive(now.Hour != nHour);
        m_UIinfo.m_Label_Waitingtime.gameObject.SetActive(now.Hour == nHour);
        m_UIinfo.m_GameObject_LastTimeMain.SetActive(now.Hour != nHour);

        m_UIinfo.m_Label_HeroDec2.gameObject.SetActive((now.Hour != nHour) && (UnitySystemConf.SystemData.m_ucGetRewardRecord < 7));
        // During the reset hour any non-zero record is zeroed and ShowUI redraws the chests. After
        // that the record is 0, so later ticks in the same hour skip this.
        if(UnitySystemConf.SystemData.m_ucGetRewardRecord != 0)
        {
            if(now.Hour == nHour)
            {
                UnitySystemConf.SystemData.m_ucGetRewardRecord = 0;
                ShowUI();
            }
        }
        m_UIinfo.m_Label_ChallengeNum.gameObject.SetActive((now.Hour != nHour) && (UnitySystemConf.SystemData.m_ucGetRewardRecord < 7));

        // Shows whole hours when any remain, else minutes, else seconds. Because Second is never
        // 0, the last branch always shows something once Hour and Minute are both 0.
        if (Hour > 0)
        {
            CData_AttributeName_Element element3 = DataHelper.GetValue_ByIndex_AttributeName("PVPLastHour");
            m_UIinfo.m_Label_LastTimeNum.text = SystemTextManager.ModifyString(element3.m_Name, "%d", Hour);
        }
        else if (Minute > 0)
        {
            CData_AttributeName_Element element3 = DataHelper.GetValue_ByIndex_AttributeName("PVPLastmin");
            m_UIinfo.m_Label_LastTimeNum.text = SystemTextManager.ModifyString(element3.m_Name, "%d", Minute);
        }
        else if (Second > 0)
        {
            CData_AttributeName_Element element3 = DataHelper.GetValue_ByIndex_AttributeName("PVPLastSec");
            m_UIinfo.m_Label_LastTimeNum.text = SystemTextManager.ModifyString(element3.m_Name, "%d", Second);
            // When the seconds count reaches exactly 1, fresh mode data is requested from the
            // server.
            if (Second == 1)
            {
                CPVPEnter.Instance().SendGetPVPMoreHeroMsg();
            }
        }
    }

    /// <summary>
    /// Runs CalTime once more than a second has passed since the last tick. Frame timing makes the
    /// gaps slightly over a second.
    /// </summary>
    public override void Update()
    {
        if (Time.time - fTimeTemp > 1f)
        {
            CalTime();
            fTimeTemp = Time.time;
        }
    }
}

/*
 * Shows the battle-lost result panel and routes the player to what comes next. InitView binds
 * every button once. RefreshView must run before anything reads the stage config: it loads that
 * config for the current pass, shows or hides buttons and backgrounds by the stage's difficulty
 * value, fills the union score, and starts a delayed coroutine that sets the condition labels.
 * Most buttons close the panel and load the main city scene, handing a callback to the load that
 * opens the hero detail tabs or the role frame. RePlay instead sends a new battleBegin request
 * with the same heroes.
 */
using UnityEngine;
using System.Collections.Generic;

class BattleLoseFrame : UIBasePanel
{
    public UI_EctypeResultLoseUI m_UIInfo = null;

    /// <summary>
    /// Three labels; ShowPass writes condition i into label i, so the array order decides which
    /// label shows which condition.
    /// </summary>
    private UILabel[] m_causeLabel = null;
    /// <summary>
    /// Set in RefreshView and read later by Show and GoNext.
    /// </summary>
    private CData_EctypeCfg_Element m_cfgElement;
    /// <summary>
    /// Becomes true in GoNext only when the difficulty value is 6.
    /// </summary>
    public bool m_bBloodFail = false;

    /// <summary>
    /// Seconds that Show waits before it touches the labels.
    /// </summary>
    float invokeTime = 1.0f;

    public BattleLoseFrame(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        bHistory = false;
    }

    protected override void InitView()
    {
        m_UIInfo = FrameObj.GetComponent<UI_EctypeResultLoseUI>();

        m_causeLabel = new UILabel[] { 
            m_UIInfo.m_Label_cause0,
            m_UIInfo.m_Label_cause1,
            m_UIInfo.m_Label_cause2,
            };

        UIEventListener.Get(m_UIInfo.m_Button_Tip1).onClick = OpenHeroEquip;
        UIEventListener.Get(m_UIInfo.m_Button_Tip2).onClick = OpenHeroSkill;
        UIEventListener.Get(m_UIInfo.m_Button_Tip3).onClick = OpenHeroQuality;
        UIEventListener.Get(m_UIInfo.m_Button_Tip4).onClick = OpenRank;

        UIEventListener.Get(m_UIInfo.m_ButtoneReset).onClick = RePlay;

        UIEventListener.Get(m_UIInfo.m_Button_GoBackCityMain).onClick = GoBackMainCity;
        UIEventListener.Get(m_UIInfo.m_ButtoneNext).onClick = GoNext;
        UIEventListener.Get(m_UIInfo.m_Button_BattleData).onClick = ClickBattleData;

        UIEventListener.Get(m_UIInfo.m_ButtoneOK).onClick = OnBtnOK;
    }

    void ClickBattleData(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_BATTLEDATA, null, true, eUIPrioType.Prio_Default);
    }

    public override void RefreshView()
    {
        m_cfgElement = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(Mgr.Prop.WorldMap.PassID);

        // The reset button is hidden for difficulties 18, 19, 22, 23 and 24 and shown for all
        // others.
        bool bShowReset = (m_cfgElement.m_EctypeDifficulty == 19 ||
             m_cfgElement.m_EctypeDifficulty == 18 ||
             m_cfgElement.m_EctypeDifficulty == 22 ||
             m_cfgElement.m_EctypeDifficulty == 23 ||
             m_cfgElement.m_EctypeDifficulty == 24
           );
        // SetActive runs only when the state is wrong, so the button ends up active exactly when
        // bShowReset is false; for difficulty 23 an active button is turned off, while an inactive
        // one is left alone.
        if (m_UIInfo.m_ButtoneReset.activeSelf == bShowReset)
        {
            m_UIInfo.m_ButtoneReset.SetActive(!bShowReset);
        }
        // Difficulty 23 hides the go-back, next and background objects and shows the union PvP
        // loss view; 24 hides only the background and shows the final union PvP loss view.
        bool unionPVP = (m_cfgElement.m_EctypeDifficulty == 23);
        bool unionFinalPVP = (m_cfgElement.m_EctypeDifficulty == 24);

        m_UIInfo.m_Button_GoBackCityMain.SetActive(!unionPVP);
        m_UIInfo.m_ButtoneNext.SetActive(!unionPVP);
        m_UIInfo.m_BG.SetActive(!unionPVP && !unionFinalPVP);
        m_UIInfo.m_GameObject_UnionPvPLost.SetActive(unionPVP);
        m_UIInfo.m_UnionFinalPvPLose.SetActive(unionFinalPVP);

        // Show reads m_cfgElement after the wait, not now, so a RefreshView that runs during the
        // wait changes what it sees.
        Mgr.Instance.StartCoroutine(Show(invokeTime));

        // Stays 0 when the config has no entry for the player's level.
        int num = 0;
        CData_UnionMatchNum_Element _item = CData_UnionMatchNum.GetInstance().GetValue_ByMainLv(UnitySystemConf.SystemData.m_ucLevel);
        if (_item != null)
        {
            num = _item.m_FixIntegral;
        }

        m_UIInfo.m_Label_UnionPvPLostGetNum.text = num.ToString();
    }

    void OpenHero()
    {
        OpenHeroInfo.Instance().OpenHeroView(Data_HeroProperty.MainHeroID);
    }

    void OpenHeroEquip(GameObject go)
    {
        // OpenHeroEquipBack is handed to the main city scene load as its completion callback.
        GoToMainCity(OpenHeroEquipBack);
    }

    void OpenHeroEquipBack(SceneType type)
    {
        // The hero view is opened before the detail panel is fetched, so the equipment tab is
        // picked on a panel already showing the main hero.
        OpenHero();
        Mgr.UI.GetPanel<UIHeroDetailInfo>(FrameID.FRAME_HERODETAILINFO).OpenHeroEquips();
    }

    void OpenHeroSkill(GameObject go)
    {
        GoToMainCity(OpenHeroSkillBack);
    }

    void OpenHeroSkillBack(SceneType type)
    {
        OpenHero();
        Mgr.UI.GetPanel<UIHeroDetailInfo>(FrameID.FRAME_HERODETAILINFO).OpenHeroSkills();
           
    }

    void OpenHeroQuality(GameObject go)
    {
        GoToMainCity(OpenHeroQualityBack);
    }

    void OpenHeroQualityBack(SceneType type)
    {
        OpenHero();
        Mgr.UI.GetPanel<UIHeroDetailInfo>(FrameID.FRAME_HERODETAILINFO).OpenHeroEvolution();
    }

    void OpenRank(GameObject go)
    {
        GoToMainCity(OpenRankBack);
    }

    void OpenRankBack(SceneType type)
    {
        Mgr.UI.Active(FrameID.FRAME_ROlEFRAME, (object)eRoleFrameSubType.Type_Lord, true, eUIPrioType.Prio_Default);
    }
  
    System.Collections.IEnumerator Show(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);

        // Difficulty values outside both case groups leave the labels as they are.
        switch ((EctypeType)m_cfgElement.m_EctypeDifficulty)
        {
            case EctypeType.BossTower:
            case EctypeType.Castle://要塞保卫战
            case EctypeType.Lair://无主荒墓
            case EctypeType.Dragon:
            case EctypeType.Devil:
                InitWinCondition();
                break;
            case EctypeType.Flag:
            case EctypeType.Boss:
            case EctypeType.Activity14:
            case EctypeType.Activity15:
            case EctypeType.Activity16:
            case EctypeType.Activity17:
            case EctypeType.Activity18:
                ShowPass();
                break;
            default:
                break;
        }
    }

    void GoNext(GameObject go)
    {
        m_bBloodFail = (m_cfgElement.m_EctypeDifficulty == 6);
        // The flag is set before BattleWinFrame.GoNext runs, so that call can already read it.
        Mgr.UI.GetPanel<BattleWinFrame>(FrameID.BATTLEWIN_FRAME).GoNext();
    }

    void OnBtnOK(GameObject go)
    {
        ClosedView();
        UILinkMgr.Instance.Clear();

        Mgr.UI.Active(FrameID.FRAME_RANDOMREWARD, null, true, eUIPrioType.Prio_Default);
    }

    void OpenUnionPVP(SceneType type)
    {
        Mgr.UI.Active(FrameID.FRAME_UNITIONPVP, null, true, eUIPrioType.Prio_Default);
    }

    void ClosedView()
    {
        BetterMain mainScript = BetterMain.s_BattleInst;
        // The Unity object test also fails for a destroyed battle instance, so no music is
        // destroyed then.
        if (mainScript && mainScript.goMusic != null)
        {
            MusicPlayer.DestoryMusic(mainScript.goMusic);
        }

        DeActive();
    }

    void ShowPass()
    {
        for (int i = 0; i < m_cfgElement.m_Condition.Length; i++)
        {
            CData_EctypeCondition_Element info =
                CData_EctypeCondition.GetInstance().GetValue_ByConditionIndex(m_cfgElement.m_Condition[i]);
            // Each condition index is looked up in the condition table, and its description goes
            // into the label with the same index.
            m_causeLabel[i].text = info.m_ConditionDescript;
        }

        // Labels past the last condition are emptied; with 2 conditions, labels 0 and 1 get text
        // and label 2 is cleared.
        for (int i = m_cfgElement.m_Condition.Length; i < m_causeLabel.Length; i++)
        {
            m_causeLabel[i].text = string.Empty;
        }
    }

    void GoBackMainCity(GameObject go)
    {
        ClosedView();

        UISceneLoading.Instance.StartLoadScene(
                 UISceneLoading.Instance.MainCitySceneName, true, null, null);
    }

    void GoToMainCity(OnSwitchComplete callBack)
    {
        // Unlike GoBackMainCity, this also clears UILinkMgr and passes a callback to the scene
        // load.
        ClosedView();

        UILinkMgr.Instance.Clear();
        UISceneLoading.Instance.StartLoadScene(
                 UISceneLoading.Instance.MainCitySceneName, true, callBack, null);
    }

    void InitWinCondition()
    {
        // Blanks the win-condition label and all three cause labels.
        m_UIInfo.m_Label_WinCondition.text = string.Empty;

        foreach (UILabel label in m_causeLabel)
        {
            label.text = string.Empty;
        }
    }

    void RePlay(GameObject go)
    {
        List<SystemGlobal.stBattleHero> list = SystemGlobal.GetInstance().m_BattleHero;
        byte[] heroID = new byte[list.Count];

        for (int i = 0; i < list.Count; i++)
        {
            // Each hero id is cast to byte, which keeps only its low 8 bits.
            heroID[i] = (byte)list[i].nHeroId;
        }

        // The pass ID, selected hero and achieve value come from the world map state; the last two
        // are cast to byte.
        Mgr.RPC.Remote.battleBegin(heroID, 0, Mgr.Prop.WorldMap.PassID, (byte)Mgr.Prop.WorldMap.SelHeroID, (byte)Mgr.Prop.WorldMap.Achieve);
    }
}

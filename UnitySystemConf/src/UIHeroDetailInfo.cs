/*
 * Runs the hero detail screen, with one tab page each for equips, skills, evolution, relationship,
 * intensify and cheats. Each page is opened by activating its own sub-panel with heroIndex. Active
 * stores the hero id, InitView wires the tab buttons through Initialization and applies screen
 * adaptation, and RefreshView reopens the page recorded in m_curShowIndex and updates the red
 * dots. Every page opener first calls CloseLastView, which closes the page still recorded in
 * m_curShowIndex. The opener then records the new index, disables that tab's button and switches
 * the tab to its selected look. The left and right arrows step through the sorted hero list and
 * reopen the screen for the new hero.
 */
using System.Collections.Generic;
using UnityEngine;

class UIHeroDetailInfo : UIBasePanel
{
    /// <summary>
    /// Values index both m_button_page and m_infoPage; None (6) sizes both arrays and also marks
    /// that no page has been opened yet.
    /// </summary>
    public enum Enum_page
    {
        UIHeroEquips = 0,
        UIHeroSkills = 1,
        UIHeroEvolutionNew = 2,
        HeroRelShip = 3,
        UIHeroIntensify = 4,
        UIHeroCheats = 5,
        None = 6,
    }
    /// <summary>
    /// The button of the open tab is disabled so it cannot be clicked again, and CloseLastView
    /// enables it again when another tab opens.
    /// </summary>
    public UIButton[] m_button_page;

    /// <summary>
    /// CloseLastView closes the recorded page only when its slot here is non-null; within this
    /// class, slots are filled by the evolution, intensify and cheats openers.
    /// </summary>
    public GameObject[] m_infoPage = new GameObject[(int)Enum_page.None];

    /// <summary>
    /// Stays -1 until Active; it is passed to every sub-panel and used as the hero id for the
    /// red-dot checks and the left/right hero search.
    /// </summary>
    public int heroIndex = -1;

    /// <summary>
    /// Starting at None makes the first OpenCurPageView fall through to the equips page.
    /// </summary>
    public int m_curShowIndex = (int)Enum_page.None;

    /// <summary>
    /// Resource name of the background effect that RefreshView loads while eff is still null.
    /// </summary>
    public string _keepbsEffectName = "common_jm_shizhuangbeijing";

    /// <summary>
    /// Set by PlayEffStart once the effect has loaded; it stays null if the load fails.
    /// </summary>
    GameObject eff;

    // UI View
    public GameObject m_UIView;
    // Info
    public UI_HeroDetailInfoUI m_UIInfo;

    public GameObject m_curModel;

    /// <summary>
    /// Label colour for tabs that are not selected; the selected tab's label is set to white.
    /// </summary>
    Color _buttonSelColor = new Color(0.78039217f, 0.7372549f, 0.69411767f);
    /// <summary>
    /// Label offset for a selected tab, used by every tab except equips, whose label is never
    /// moved.
    /// </summary>
    Vector3 _buttonSelOff = new Vector3(-10, 0, 0);

    public UIHeroDetailInfo(FrameID id, Enum_PrefabName resName,
        eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        // The constructor records itself as the singleton, so GetInstance returns this panel even
        // when it was built directly.
        m_Instance = this;
        bHistory = true;
        bFullScreenUI = true;
    }
    public override void Active(System.Object arg)
    {
        // arg must be a boxed int, or the cast throws; the id is stored before base.Active so it
        // is already set if the base call reaches the view code.
        heroIndex = (int)arg;
        base.Active(arg);
    }

    #region 单例和构造函数
    static UIHeroDetailInfo m_Instance;
    public static UIHeroDetailInfo GetInstance()
    {
        // Created lazily on first request with the detail-info frame and prefab.
        if (m_Instance == null)
        {
            m_Instance = new UIHeroDetailInfo(FrameID.FRAME_HERODETAILINFO,
                Enum_PrefabName.UI_HeroDetailInfo, eUIPrioType.Prio_Default);
        }
        return m_Instance;
    }
    #endregion 单例和构造函数

    #region Adapt

    // 屏幕适配初始化

    // 左上角标题位置
    Vector3 m_TopTitleVec3;
    // 背景位置
    Vector3 m_Sprite_Bbg1Vec3;
    // 历史页面位置
    Vector3 m_SelHeroButtonPosVec3;
    // 右边修炼按钮组状态按钮位置
    Vector3 m_Anchor_RightCenterVec3;

    /// <summary>
    /// Set once the original positions have been cached, so later calls offset from those
    /// originals.
    /// </summary>
    bool bInitScreenAdapt = false;
    #endregion Adapt
    public override void SetScreenAdapt()
    {
        // The view is not built before InitView, so there is nothing to move yet.
        if (m_UIInfo == null)
        {
            return;
        }
        // 屏幕适配
        ScreenAdapt screenAdapt = GUIRoot.Instance.GetScreenAdapt();
        // No adjustment when the camera field-of-view mode is used without full-screen adaptation.
        if (!screenAdapt.m_bUseFullScreen && screenAdapt.m_bUseCameraFov)
        {
            return;
        }
        // 适配初始化
        if (!bInitScreenAdapt)
        {
            // Offsets are always added to these cached originals, so repeated calls don't add up:
            // a title at y 300 with delta 20 lands at 320 on every call, never 340.
            bInitScreenAdapt = true;
            // 缓存变量
            m_TopTitleVec3 = m_UIInfo.m_TopTitle.transform.localPosition;
            m_Sprite_Bbg1Vec3 = m_UIInfo.m_Sprite_Bbg1.transform.localPosition;
            m_SelHeroButtonPosVec3 = m_UIInfo.m_SelHeroButtonPos.transform.localPosition;
            m_Anchor_RightCenterVec3 = m_UIInfo.m_Anchor_RightCenter.transform.localPosition;
        }
        float xx = m_TopTitleVec3.x;
        // The top title moves up by the vertical delta.
        float yy = m_TopTitleVec3.y + screenAdapt.m_fAdaptDeltaY;
        float zz = m_TopTitleVec3.z;
        m_UIInfo.m_TopTitle.transform.localPosition = new Vector3(xx, yy, zz);

        xx = m_Sprite_Bbg1Vec3.x;
        // The background moves down by the same vertical delta.
        yy = m_Sprite_Bbg1Vec3.y - screenAdapt.m_fAdaptDeltaY;
        zz = m_Sprite_Bbg1Vec3.z;
        m_UIInfo.m_Sprite_Bbg1.transform.localPosition = new Vector3(xx, yy, zz);

        // The history button moves right by the horizontal delta.
        xx = m_SelHeroButtonPosVec3.x + screenAdapt.m_fAdaptDeltaX;
        yy = m_SelHeroButtonPosVec3.y;
        zz = m_SelHeroButtonPosVec3.z;
        m_UIInfo.m_SelHeroButtonPos.transform.localPosition = new Vector3(xx, yy, zz);

        // The right-hand button group moves left by the horizontal delta.
        xx = m_Anchor_RightCenterVec3.x - screenAdapt.m_fAdaptDeltaX;
        yy = m_Anchor_RightCenterVec3.y;
        zz = m_Anchor_RightCenterVec3.z;
        m_UIInfo.m_Anchor_RightCenter.transform.localPosition = new Vector3(xx, yy, zz);
    }
    protected override void InitView()
    {
        m_UIView = FrameObj;
        // m_UIInfo must be set before Initialization and SetScreenAdapt, both of which read its
        // widgets.
        m_UIInfo = m_UIView.GetComponent<UI_HeroDetailInfoUI>();

        Initialization();

        // The card and equips panels are opened for the hero as soon as the view is built.
        Mgr.UI.Active(FrameID.FRAME_HEROCARD, heroIndex);
        Mgr.UI.Active(FrameID.FRAME_HEROEQUIPS, heroIndex);

        SetScreenAdapt();
    }
    public void CloseHeroInfo()
    {
        // The card's model is deleted before the panel closes and the last linked view is shown.
        Mgr.UI.GetPanel<UIHeroCard>(FrameID.FRAME_HEROCARD).DeleteModel();

        Mgr.UI.ShowLastLinkAndClosePanel(this.frameID);
        // Resetting to equips makes the next opening start on the equips tab.
        m_curShowIndex = (int)Enum_page.UIHeroEquips;
    }
    public override void DeActive()
    {
        base.DeActive();

        // The money bar is hidden unless the screen was opened from the lead flow.
        if (!UI_CityMainLogic.Instance().m_bOpenFromLead)
        {
            UI_CityMainLogic.Instance().HideMoney();
            UI_CityMainLogic.Instance().m_bOpenFromLead = false;
        }

        // The model is parked off-screen and the open page is closed before the hero list and
        // money bar are refreshed.
        DisableModel();
        CloseLastView();

        UIheroList.Instance.RefreshList();
        UI_CityMainLogic.Instance().ResetMoneyInfo();

        Mgr.UI.GCMemory();
    }
    public void DisableModel()
    {
        if (m_curModel)
        {
            // The model is moved far outside the view instead of being deactivated.
            m_curModel.transform.position = new Vector3(10000, 10000, 0);
        }
    }

    public void OpenHeroSkills()
    {
        // This must run before m_curShowIndex changes, because CloseLastView closes whichever page
        // the index still records.
        CloseLastView();

        m_curShowIndex = (int)Enum_page.UIHeroSkills;
        // Disabling the open tab's button keeps it from reopening itself.
        m_button_page[m_curShowIndex].isEnabled = false;
        Mgr.UI.Active(FrameID.FRAME_HEROSKILLS, heroIndex);

        // The card is re-rendered only when its view is showing.
        RefreshCardEff();
        SelSkillButtonEffect(true);
        // A model hidden by another page is shown again before the card panel is re-activated.
        if (m_curModel && !m_curModel.activeSelf)
        {
            m_curModel.SetActive(true);
        }
        Mgr.UI.Active(FrameID.FRAME_HEROCARD, heroIndex);
    }
    public void OpenHeroEquips()
    {
        CloseLastView();

        m_curShowIndex = (int)Enum_page.UIHeroEquips;
        m_button_page[m_curShowIndex].isEnabled = false;
        Mgr.UI.Active(FrameID.FRAME_HEROEQUIPS, heroIndex);

        RefreshCardEff();
        SelEquipButtonEffect(true);
        if (m_curModel && !m_curModel.activeSelf)
        {
            m_curModel.SetActive(true);
        }
        Mgr.UI.Active(FrameID.FRAME_HEROCARD, heroIndex);

        // Opening equips also moves the other tabs' move containers back to the origin.
        UnityEngine.Vector3 pos = UnityEngine.Vector3.zero;
        m_UIInfo.m_EvolutionButtonMove.transform.localPosition = pos;
        m_UIInfo.m_SkillButtonMove.transform.localPosition = pos;
        m_UIInfo.m_IntensifyButtonMove.transform.localPosition = pos;
        m_UIInfo.m_HeroRelShipButtonMove.transform.localPosition = pos;
        m_UIInfo.m_CheatsButtonMove.transform.localPosition = pos;
    }
    public void OpenHeroEvolution()
    {
        CloseLastView();

        m_curShowIndex = (int)Enum_page.UIHeroEvolutionNew;
        m_button_page[m_curShowIndex].isEnabled = false;
        Mgr.UI.Active(FrameID.FRAME_HEROEVOLUTIONNEW, heroIndex);
        // The sub-panel's view is cached the first time, so CloseLastView will close this page
        // later.
        if (m_infoPage[m_curShowIndex] == null)
        {
            m_infoPage[m_curShowIndex] = UIHeroEvolutionNew.Instance().m_UIView;
        }
        SelEvolutionButtonEffect(true);

        // Activating the card for the hero and then deactivating it leaves the card closed on this
        // page; the cheats page does the same.
        Mgr.UI.Active(FrameID.FRAME_HEROCARD, heroIndex);
        Mgr.UI.DeActive(FrameID.FRAME_HEROCARD);
    }
    public void OpenHeroIntensify()
    {
        CloseLastView();

        m_curShowIndex = (int)Enum_page.UIHeroIntensify;
        m_button_page[m_curShowIndex].isEnabled = false;

        Mgr.UI.Active(FrameID.FRAME_HEROEQUIPINTENSIFYINFO, heroIndex);
        if (m_infoPage[m_curShowIndex] == null)
        {
            m_infoPage[m_curShowIndex] = UIHeroEquipIntensifyInfo.Instance().m_UIView;
        }

        RefreshCardEff();
        SelIntensifyButtonEffect(true);
        if (m_curModel && !m_curModel.activeSelf)
        {
            m_curModel.SetActive(true);
        }
        Mgr.UI.Active(FrameID.FRAME_HEROCARD, heroIndex);
    }
    public void OpenHeroCheats()
    {
        CloseLastView();

        m_curShowIndex = (int)Enum_page.UIHeroCheats;
        m_button_page[m_curShowIndex].isEnabled = false;

        // The returned panel supplies the view object cached for this page.
        CHeroCheats cheats = Mgr.UI.Active(FrameID.FRAME_HEROCHEATS, heroIndex) as CHeroCheats;
        if (m_infoPage[m_curShowIndex] == null)
        {
            m_infoPage[m_curShowIndex] = cheats.m_UIInfo.gameObject;
        }

        RefreshCardEff();
        SelCheatsButtonEffect(true);
        if (m_curModel && !m_curModel.activeSelf)
        {
            m_curModel.SetActive(true);
        }
        Mgr.UI.Active(FrameID.FRAME_HEROCARD, heroIndex);
        Mgr.UI.DeActive(FrameID.FRAME_HEROCARD);
    }

    public void OpenCurPageView()
    {
        // Dispatches to the opener of the recorded page; None falls back to equips.
        switch (m_curShowIndex)
        {
            case (int)Enum_page.UIHeroEquips:
                OpenHeroEquips();
                break;
            case (int)Enum_page.UIHeroSkills:
                OpenHeroSkills();
                break;
            case (int)Enum_page.UIHeroEvolutionNew:
                OpenHeroEvolution();
                break;
            case (int)Enum_page.HeroRelShip:
                // Called with no sender, since the handler ignores its argument.
                ButtonEvent_HeroRelShip(null);
                break;
            case (int)Enum_page.UIHeroIntensify:
                OpenHeroIntensify();
                break;
            case (int)Enum_page.UIHeroCheats:
                OpenHeroCheats();
                break;

            case (int)Enum_page.None:
                OpenHeroEquips();
                break;
        }

        // Red dots are refreshed after the page opens, so they reflect the hero now shown.
        BeShowRed();
    }
    void CloseLastView()
    {
        // None is mapped to equips (0) so the arrays below are indexed within bounds; this changes
        // the recorded index.
        if (m_curShowIndex == (int)Enum_page.None)
            m_curShowIndex = 0;
        // A page whose slot was never filled is not closed, and its button is not enabled again
        // here.
        if (m_infoPage[m_curShowIndex] != null)
        {
            switch (m_curShowIndex)
            {
                case (int)Enum_page.UIHeroEquips:
                    Mgr.UI.GetPanel<UIHeroEquips>(FrameID.FRAME_HEROEQUIPS).ClosedView();
                    SelEquipButtonEffect(false);

                    // Closing equips also closes the attribute view.
                    UIHeroAttribute.Instance().ClosedView();
                    break;
                case (int)Enum_page.UIHeroSkills:
                    UIHeroSkills.GetInstance().ClosedView(null);
                    SelSkillButtonEffect(false);
                    break;
                case (int)Enum_page.UIHeroEvolutionNew:
                    UIHeroEvolutionNew.Instance().ClosedView();
                    SelEvolutionButtonEffect(false);
                    break;
                case (int)Enum_page.HeroRelShip:
                    HeroRelShip.Instance().Close();
                    SelRelShipButtonEffect(false);
                    break;
                case (int)Enum_page.UIHeroIntensify:
                    UIHeroEquipIntensifyInfo.Instance().ClosedView(null);
                    SelIntensifyButtonEffect(false);
                    break;
                case (int)Enum_page.UIHeroCheats:
                    Mgr.UI.DeActive(FrameID.FRAME_HEROCHEATS);
                    SelCheatsButtonEffect(false);
                    break;
                default:
                    break;
            }
            // The closed tab's button becomes clickable again.
            m_button_page[m_curShowIndex].isEnabled = true;
        }
    }

    void RefreshCardEff()
    {
        UIHeroCard panel = Mgr.UI.GetPanel<UIHeroCard>(FrameID.FRAME_HEROCARD);
        // Rendering is skipped while the card view is inactive.
        if (panel.m_UIInfo.gameObject.activeSelf)
        {
            panel.RefreshRender();
        }
    }

    #region Click event
    void ButtonEvent_ClosedView(GameObject go)
    {
        // The close button has its default click sound turned off in Initialization, so the back
        // sound is played here.
        MusicPlayer.StartPlayMusic(CTools.Instance().GetMusicNameByType(BtnMusicType.BtnMusic_back));
        CloseHeroInfo();
    }

    public override void RefreshView()
    {
        // The money info is attached under the close button's parent.
        UI_CityMainLogic.Instance().MoveMoneyInfo(m_UIInfo.m_CloseButton.transform.parent);

        // The old model is removed before the current page reopens and activates the card again.
        Mgr.UI.GetPanel<UIHeroCard>(FrameID.FRAME_HEROCARD).DeleteModel();
        OpenCurPageView();

        // The effect is requested only while eff is null and is attached in PlayEffStart.
        if (eff == null)
        {
            Game.ResourceManager.Instance.AddTaskLoad(_keepbsEffectName, PlayEffStart);
        }
    }

    void PlayEffStart(Object obj)
    {
        // A failed load is logged and leaves eff null.
        if (null == obj)
        {
            ILog.Debug("Load Model " + _keepbsEffectName + " failed!");
            return;
        }
        // The effect is created at the background's position, drawn in front of the background,
        // parented to it and reset to unit scale.
        eff = GameObject.Instantiate(obj,
           m_UIInfo.m_Sprite_bg.transform.position,
           Quaternion.identity) as GameObject;
        ChangeRenderQueue.SetGoBeforeTarget(eff, m_UIInfo.m_Sprite_bg);
        eff.transform.parent = m_UIInfo.m_Sprite_bg.transform;
        eff.transform.localScale = Vector3.one;
    }


    void ButtonEvent_HeroEquip(GameObject go)
    {
        OpenHeroEquips();
    }

    void ButtonEvent_HeroRelShip(GameObject go)
    {
        CloseLastView();

        m_curShowIndex = (int)Enum_page.HeroRelShip;
        m_button_page[m_curShowIndex].isEnabled = false;

        // The relationship panel receives the hero's relationship data rather than the hero id.
        CData_Hero_Element attr = CData_Hero.GetInstance().GetValue_ByID(heroIndex);
        Mgr.UI.Active(FrameID.FRAME_HERORELSHIP, attr.m_RelationShip);

        SelRelShipButtonEffect(true);
        Mgr.UI.Active(FrameID.FRAME_HEROCARD, heroIndex);
    }

    void ButtonEvent_Skill(GameObject go)
    {
        OpenHeroSkills();
    }
    void ButtonEvent_Evolution(GameObject go)
    {
        OpenHeroEvolution();
    }
    void ButtonEvent_Intensify(GameObject go)
    {
        // The intensify tab does nothing until its function level is unlocked.
        if (!FunctionOpenLvl.CheckIsOpen(FunctionOpenLvl.PanelName.PN_IntensifyButton))
        {
            return;
        }
        OpenHeroIntensify();
    }
    void ButtonEvent_Cheats(GameObject go)
    {
        OpenHeroCheats();
    }

    /// <summary>
    /// Swaps the selected and unselected backgrounds and the label colour; unlike the other tabs,
    /// the equips label is never offset.
    /// </summary>
    void SelEquipButtonEffect(bool sel)
    {
        m_UIInfo.m_EquipsButtonSelBG.SetActive(sel);
        m_UIInfo.m_EquipsButtonNotSelBG.SetActive(!sel);

        if (sel)
        {
            m_UIInfo.m_Label_EquipsButton.color = Color.white;
        }
        else
        {
            m_UIInfo.m_Label_EquipsButton.color = _buttonSelColor;
        }
    }
    /// <summary>
    /// On selection the label moves by _buttonSelOff and turns white; otherwise it returns to the
    /// origin with the unselected colour.
    /// </summary>
    void SelRelShipButtonEffect(bool sel)
    {
        m_UIInfo.m_HeroRelShipButtonSelBG.SetActive(sel);
        m_UIInfo.m_HeroRelShipButtonNotSelBG.SetActive(!sel);

        Vector3 pos = Vector3.zero;
        if (sel)
        {
            pos = _buttonSelOff;
            m_UIInfo.m_Label_HeroRelShipButton.color = Color.white;
        }
        else
        {
            m_UIInfo.m_Label_HeroRelShipButton.color = _buttonSelColor;
        }
        m_UIInfo.m_Label_HeroRelShipButton.transform.localPosition = pos;
    }
    void SelSkillButtonEffect(bool sel)
    {
        m_UIInfo.m_SkillButtonSelBG.SetActive(sel);
        m_UIInfo.m_SkillButtonNotSelBG.SetActive(!sel);

        Vector3 pos = Vector3.zero;
        if (sel)
        {
            pos = _buttonSelOff;
            m_UIInfo.m_Label_SkillButton.color = Color.white;
        }
        else
        {
            m_UIInfo.m_Label_SkillButton.color = _buttonSelColor;
        }
        m_UIInfo.m_Label_SkillButton.transform.localPosition = pos;
    }
    void SelEvolutionButtonEffect(bool sel)
    {
        m_UIInfo.m_EvolutionButtonSelBG.SetActive(sel);
        m_UIInfo.m_EvolutionButtonNotSelBG.SetActive(!sel);

        Vector3 pos = Vector3.zero;
        if (sel)
        {
            pos = _buttonSelOff;
            m_UIInfo.m_Label_EvolutionButton.color = Color.white;
        }
        else
        {
            m_UIInfo.m_Label_EvolutionButton.color = _buttonSelColor;
        }
        m_UIInfo.m_Label_EvolutionButton.transform.localPosition = pos;
    }
    void SelIntensifyButtonEffect(bool sel)
    {
        m_UIInfo.m_IntensifyButtonSelBG.SetActive(sel);
        m_UIInfo.m_IntensifyButtonNotSelBG.SetActive(!sel);

        Vector3 pos = Vector3.zero;
        if (sel)
        {
            pos = _buttonSelOff;
            m_UIInfo.m_Label_IntensifyButton.color = Color.white;
        }
        else
        {
            m_UIInfo.m_Label_IntensifyButton.color = _buttonSelColor;
        }
        m_UIInfo.m_Label_IntensifyButton.transform.localPosition = pos;
    }
    void SelCheatsButtonEffect(bool sel)
    {
        m_UIInfo.m_CheatsButtonSelBG.SetActive(sel);
        m_UIInfo.m_CheatsButtonNotSelBG.SetActive(!sel);

        Vector3 pos = Vector3.zero;
        if (sel)
        {
            pos = _buttonSelOff;
            m_UIInfo.m_Label_CheatsButton.color = Color.white;
        }
        else
        {
            m_UIInfo.m_Label_CheatsButton.color = _buttonSelColor;
        }
        m_UIInfo.m_Label_CheatsButton.transform.localPosition = pos;
    }

    void Initialization()
    {
        {
            // Turns off the listener's default click sound, since ButtonEvent_ClosedView plays the
            // back sound itself.
            UIEventListener.Get(m_UIInfo.m_CloseButton).bPlayBtnMusic = false;
            UIEventListener.Get(m_UIInfo.m_CloseButton).onClick = ButtonEvent_ClosedView;
        }

        // Rebuilt on each Initialization, with one slot per page up to None.
        m_button_page = new UIButton[(int)Enum_page.None];

        m_button_page[(int)Enum_page.UIHeroEquips] = m_UIInfo.m_EquipsButton.GetComponent<UIButton>();
        UIEventListener.Get(m_button_page[(int)Enum_page.UIHeroEquips].gameObject).onClick = ButtonEvent_HeroEquip;
        // Each tab starts with its unselected look until a page is opened.
        SelEquipButtonEffect(false);

        m_button_page[(int)Enum_page.HeroRelShip] = m_UIInfo.m_HeroRelShipButton.GetComponent<UIButton>();
        UIEventListener.Get(m_button_page[(int)Enum_page.HeroRelShip].gameObject).onClick = ButtonEvent_HeroRelShip;
        SelRelShipButtonEffect(false);

        m_button_page[(int)Enum_page.UIHeroSkills] = m_UIInfo.m_SkillButton.GetComponent<UIButton>();
        UIEventListener.Get(m_button_page[(int)Enum_page.UIHeroSkills].gameObject).onClick = ButtonEvent_Skill;
        SelSkillButtonEffect(false);

        m_button_page[(int)Enum_page.UIHeroEvolutionNew] = m_UIInfo.m_EvolutionButton.GetComponent<UIButton>();
        UIEventListener.Get(m_button_page[(int)Enum_page.UIHeroEvolutionNew].gameObject).onClick = ButtonEvent_Evolution;
        SelEvolutionButtonEffect(false);

        m_button_page[(int)Enum_page.UIHeroIntensify] = m_UIInfo.m_IntensifyButton.GetComponent<UIButton>();
        UIEventListener.Get(m_button_page[(int)Enum_page.UIHeroIntensify].gameObject).onClick = ButtonEvent_Intensify;
        SelIntensifyButtonEffect(false);

        m_button_page[(int)Enum_page.UIHeroCheats] = m_UIInfo.m_CheatsButton.GetComponent<UIButton>();
        UIEventListener.Get(m_button_page[(int)Enum_page.UIHeroCheats].gameObject).onClick = ButtonEvent_Cheats;
        SelCheatsButtonEffect(false);

        UIEventListener.Get(m_UIInfo.m_Button_LeftHero).onClick = OpenLastHero;
        UIEventListener.Get(m_UIInfo.m_Button_RightHero).onClick = OpenNextHero;
    }

    /// <summary>
    /// Finds the current hero in the sorted list and takes the previous one. With list [5, 8, 12],
    /// hero 8 gives 5 if 5 is in m_heroInfos, and hero 5 wraps to 12.
    /// </summary>
    public void OpenLastHero(GameObject go)
    {
        // If the current hero is not in the list, the id stays 0 and that id is opened.
        int heroId = 0;
        List<int> list = Data_HeroProperty.GetData().m_HeroListSort;
        for (int i = 0; i < list.Count; i++)
        {
            if (this.heroIndex == list[i])
            {
                // This checks the previous hero. If the previous hero is not in m_heroInfos, the
                // move wraps to the last hero.
                if (i == 0 || !UnitySystemConf.SystemData.m_heroInfos.ContainsKey(list[i - 1]))
                {
                    heroId = list[list.Count - 1];
                    break;
                }
                heroId = list[i - 1];
                break;
            }
        }
        OpenHeroInfo.Instance().OpenHeroView(heroId);
    }

    public void OpenNextHero(GameObject go)
    {
        int heroId = 0;
        List<int> list = Data_HeroProperty.GetData().m_HeroListSort;
        for (int i = 0; i < list.Count; i++)
        {
            if (this.heroIndex == list[i])
            {
                // With list [5, 8, 12], hero 12 wraps to 5, and hero 8 also wraps to 5 if 12 is
                // not in m_heroInfos.
                if (i == list.Count - 1 || !UnitySystemConf.SystemData.m_heroInfos.ContainsKey(list[i + 1]))
                {
                    heroId = list[0];
                    break;
                }
                heroId = list[i + 1];
                break;
            }
        }

        OpenHeroInfo.Instance().OpenHeroView(heroId);
    }
    #endregion Click event

    public void OpenSuit(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_SUIT);
    }

    public void OpenTreasure(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_TREASURE);
    }

    public void OpenLordRank(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_LORDRANK);
    }

    /// <summary>
    /// All five checks are evaluated before they are combined, so every red dot is updated, and the
    /// result is true if any page shows one.
    /// </summary>
    public bool BeShowRed()
    {
        bool re = RefreshRedEquip();
        bool rs = RefreshRedSkill();
        bool re1 = RefreshRedEvolution();
        bool ri = RefreshRedIntensify();
        bool rc = RefreshRedCheats();
        return re || rs || re1 || ri || rc;
    }

    /// <summary>
    /// The sprite state is compared before it is overwritten, so the hero list's red dots are
    /// refreshed only when this dot changes.
    /// </summary>
    public bool RefreshRedEquip()
    {
        bool re = StaticMethod.BeRedEquip(heroIndex);
        bool be = m_UIInfo.m_Sprite_TaskPoint_Equips.enabled;
        m_UIInfo.m_Sprite_TaskPoint_Equips.enabled = re;
        if (re != be)
        {
            StaticMethod.RefreshRedHeroList();
        }
        return re;
    }
    public bool RefreshRedSkill()
    {
        bool rs = StaticMethod.BeRedSkill(heroIndex);
        bool bs = m_UIInfo.m_Sprite_TaskPoint_Skill.enabled;
        m_UIInfo.m_Sprite_TaskPoint_Skill.enabled = rs;
        if (rs != bs)
        {
            StaticMethod.RefreshRedHeroList();
        }
        return rs;
    }
    public bool RefreshRedEvolution()
    {
        bool re = StaticMethod.BeRedEvolution(heroIndex);
        bool be = m_UIInfo.m_Sprite_TaskPoint_Evolution.enabled;
        m_UIInfo.m_Sprite_TaskPoint_Evolution.enabled = re;
        if (re != be)
        {
            StaticMethod.RefreshRedHeroList();
        }
        return re;
    }
    public bool RefreshRedIntensify()
    {
        bool ri = StaticMethod.BeRedIntensify(heroIndex);
        bool bi = m_UIInfo.m_Sprite_TaskPoint_Intensify.enabled;
        m_UIInfo.m_Sprite_TaskPoint_Intensify.enabled = ri;
        if (ri != bi)
        {
            StaticMethod.RefreshRedHeroList();
        }
        return ri;
    }
    public bool RefreshRedCheats()
    {
        bool rc = StaticMethod.BeRedCheats(heroIndex);
        bool bc = m_UIInfo.m_Sprite_TaskPoint_Cheats.enabled;
        m_UIInfo.m_Sprite_TaskPoint_Cheats.enabled = rc;
        if (rc != bc)
        {
            StaticMethod.RefreshRedHeroList();
        }
        return rc;
    }

    public override void ShowLinkView()
    {
        base.ShowLinkView();

        // When the special link came from item compounding, the item info panel opens straight
        // onto its compound view.
        if (UISpecialLink.frameId == FrameID.FRAME_ITEMCOMPOUND)
        {
            UIItemInfo uI = (UIItemInfo)Mgr.UI.Active(FrameID.FRAME_ITEMINFO);
            uI.OpenCompoundView(null);
        }
    }
}

/*
 * Runs the territory exploration panel: a map of explore points built from the territory reward
 * table, a detail view for one selected territory, a hero picker with four seats, and a day, dusk
 * and night backdrop that cycles while a run counts down. InitView wires the buttons and builds
 * the points once. Active and ActiveComplete reset the duration choice and refresh the point
 * markers. Update reads TerritoryData on each call for remaining time and asks for fresh info when
 * events occur or a run ends. Territory IDs start at 1 while the per-point lists start at 0, so
 * list index i belongs to ID i+1. The RemoveAll methods destroy the objects recorded in their
 * collection and empty it.
 */
using Game;
using System;
using System.Collections.Generic;
using UnityEngine;

internal class Territory : UIBasePanel
{
    /// <summary>
    /// Widget holder taken from the panel prefab in InitView; any method that reads it needs
    /// InitView to have run first.
    /// </summary>
    private UI_TerritoryUI m_uiTerritory;
    /// <summary>
    /// Map anchors in territory order; InitView adds five, and CreateTerritoryObj indexes this list
    /// by territory, so the territory count cannot go past five.
    /// </summary>
    private List<GameObject> m_territoryPoint;
    /// <summary>
    /// Open-explore buttons in territory order; OnOpenExplorerButtonClicked finds the clicked
    /// button here and turns its index into a territory ID.
    /// </summary>
    private List<GameObject> m_buttonExplore;
    /// <summary>
    /// Markers shown when TerritoryData says a territory can be explored now; SetTerritoryObj
    /// toggles them by index + 1.
    /// </summary>
    private List<GameObject> m_gbCanExplore;
    /// <summary>
    /// Point objects in territory order; ConfigureTerritoryObjState walks them to toggle reward
    /// tips.
    /// </summary>
    private List<GameObject> m_exploreObj;
    private List<GameObject> m_heroList;
    /// <summary>
    /// Clickable head in the picker mapped to the hero ID it shows; OnHeroIconClicked and
    /// SetHeroIcon search it by key or by value.
    /// </summary>
    private Dictionary<GameObject, int> m_heroIcon;
    /// <summary>
    /// Seat anchors; seat n's head icon is built under entry n.
    /// </summary>
    private List<GameObject> m_selectedPos;
    /// <summary>
    /// Hero ID to seat icon; its Count is the number of seated heroes that RefreshHeroIcon uses to
    /// pick a reward row.
    /// </summary>
    private Dictionary<int, GameObject> m_selectedIcon;
    /// <summary>
    /// Reverse map from seat icon to hero ID, so a click on a seat icon can find which hero to
    /// unseat.
    /// </summary>
    private Dictionary<GameObject, int> m_selectedClickIcon;
    private List<GameObject> m_rewardItem;
    /// <summary>
    /// Territory ID open in the detail view, 1-based; 0 means none, and ConfigureExploreMap and
    /// SetReqButtonState do nothing on 0.
    /// </summary>
    private int m_curSelExplore;
    /// <summary>
    /// One slot per seat holding the seated hero ID, or 0 when the seat is empty; InitView fills it
    /// with seatNum zeros.
    /// </summary>
    private List<int> m_selectedSeatRemain;
    /// <summary>
    /// Number of hero seats; Update also uses it as the range of territory IDs it checks for
    /// events.
    /// </summary>
    private int seatNum = 4;
    /// <summary>
    /// Head icons of the heroes already on the selected territory's run.
    /// </summary>
    private List<GameObject> m_exploreShowHero;
    /// <summary>
    /// Countdown labels on the map points, one per territory.
    /// </summary>
    private List<UILabel> m_lAllExploreTmLabel;
    /// <summary>
    /// Done markers on the map points, shown by Update once a run is over.
    /// </summary>
    private List<GameObject> m_lExploreDone;
    /// <summary>
    /// 1 after the OneHour button, 2 after TwoHour; sent as the patrol type and picks which fatigue
    /// cost the confirm step checks.
    /// </summary>
    private int m_curSelExploreType = 1;
    private Dictionary<int, List<GameObject>> m_dicEffect;
    /// <summary>
    /// Backdrop sprites in dayEnum order, so index 0 is day, 1 dusk and 2 night.
    /// </summary>
    private List<UISprite> m_daySprite;
    /// <summary>
    /// Depth of the day sprite read in InitView; ChangeDayDepth puts every phase sprite here except
    /// the incoming one, which goes one higher.
    /// </summary>
    private int m_baseDaySpriteDepth;
    /// <summary>
    /// Fade tweens on the backdrop sprites, same order as m_daySprite.
    /// </summary>
    private List<TweenAlpha> m_dayAlphaAnim;
    /// <summary>
    /// Seconds counted per territory since its label was last refreshed; Update uses it to refresh
    /// about once a second.
    /// </summary>
    private List<float> m_lReqGap;
    /// <summary>
    /// Time counted while the selected territory runs; the backdrop changes phase when it reaches
    /// m_dayChangeAllTm (20).
    /// </summary>
    private float m_dayChangeTm;
    private float m_dayChangeAllTm = 20f;
    /// <summary>
    /// Resource names requested from ResourceManager when a phase effect has no live instance.
    /// </summary>
    private string m_dayEff1 = "common_ui_EffectPosDay1";
    private string m_dayEff2 = "common_ui_EffectPosDay2";
    private string m_dayEff3 = "common_ui_EffectPosDay3";
    private string m_duskEff1 = "common_ui_EffectPosDusk1";
    private string m_duskEff2 = "common_ui_EffectPosDusk2";
    private string m_nightEff1 = "common_ui_EffectPosNight1";
    private string m_nightEff2 = "common_ui_EffectPosNight2";
    private string m_nightEff3 = "common_ui_EffectPosNight3";
    /// <summary>
    /// Cached effect instances, made by the Play load callbacks and reused on later phase changes
    /// until RemoveAllEffects destroys them.
    /// </summary>
    private GameObject m_dayEffObj;
    private GameObject m_dayEffObj2;
    private GameObject m_dayEffObj3;
    private GameObject m_duskEffObj;
    private GameObject m_duskEffObj2;
    private GameObject m_duskEffObj3;
    private GameObject m_nightEffObj;
    private GameObject m_nightEffObj2;
    private GameObject m_nightEffObj3;
    /// <summary>
    /// Live effect instances per phase, used to hide the other phases when a fade ends and to
    /// destroy them on close.
    /// </summary>
    private List<GameObject> m_lDayEffObj;
    private List<GameObject> m_lDuskEffObj;
    private List<GameObject> m_lNightEffObj;
    /// <summary>
    /// Horizontal spacing between run hero heads in CreateExploreShowHero.
    /// </summary>
    private float m_exploreHeroIconGap = 110f;
    /// <summary>
    /// Armed when a run is about to end with the detail view open; Update then waits m_reqDelay
    /// seconds before asking for territory info once.
    /// </summary>
    private bool m_bIsNeedReq;
    private float m_reqDelay = 3f;
    private float m_reqCurDelay;
    /// <summary>
    /// Reward icon column step, from the distance between two anchors; m_gapy is the second
    /// anchor's own y and is used as the second row's y.
    /// </summary>
    private float m_gapx;
    private float m_gapy;
    /// <summary>
    /// Countdown template from the attribute table, overwritten by its formatted text in Update;
    /// m_territoryEnd is the text shown once a run is over.
    /// </summary>
    private string m_territoryTime;
    private string m_territoryEnd;
    /// <summary>
    /// Backdrop phase currently shown.
    /// </summary>
    private dayEnum m_dayNow;
    /// <summary>
    /// Cached TerritoryData instance, read by ConfigureTerritoryObjState; other methods call
    /// GetInstance directly.
    /// </summary>
    private TerritoryData td = TerritoryData.GetInstance();
    /// <summary>
    /// Set once the top title's first position is stored in m_TopBGVec3, so later adapt calls work
    /// from that base.
    /// </summary>
    private bool bInitScreenAdapt;
    private Vector3 m_TopBGVec3;

    /// <summary>
    /// Allocates the collections that InitView and the Create and Set methods fill; the widget
    /// holder is bound later, in InitView.
    /// </summary>
    public Territory(FrameID id, Enum_PrefabName resName, eUIPrioType impower = default(eUIPrioType)) : base(id, resName, impower)
    {
        this.m_territoryPoint = new List<GameObject>();
        this.m_buttonExplore = new List<GameObject>();
        this.m_heroList = new List<GameObject>();
        this.m_heroIcon = new Dictionary<GameObject, int>();
        this.m_selectedPos = new List<GameObject>();
        this.m_selectedIcon = new Dictionary<int, GameObject>();
        this.m_selectedClickIcon = new Dictionary<GameObject, int>();
        this.m_selectedSeatRemain = new List<int>();
        this.m_rewardItem = new List<GameObject>();
        this.m_exploreObj = new List<GameObject>();
        this.m_lAllExploreTmLabel = new List<UILabel>();
        this.m_lReqGap = new List<float>();
        this.m_exploreShowHero = new List<GameObject>();
        this.m_daySprite = new List<UISprite>();
        this.m_dayAlphaAnim = new List<TweenAlpha>();
        this.m_lDayEffObj = new List<GameObject>();
        this.m_lDuskEffObj = new List<GameObject>();
        this.m_lNightEffObj = new List<GameObject>();
        this.m_gbCanExplore = new List<GameObject>();
        this.m_lExploreDone = new List<GameObject>();
    }

    /// <summary>
    /// Every activation selects the one-hour option and hides the detail map and hero picker, so
    /// the panel opens on the plain map.
    /// </summary>
    public override void Active(object arg)
    {
        base.Active(arg);
        // The handler ignores its sender, so null stands in for the button here.
        this.OnOneHourButtonClicked(null);
        this.m_uiTerritory.m_GameObject_ExploreMap.SetActive(false);
        this.m_uiTerritory.m_GameObject_AddHero.SetActive(false);
    }

    /// <summary>
    /// Advances the backdrop one step in the cycle day, dusk, night, day, then raises and fades in
    /// the new phase. dayNext is the new phase's index into m_daySprite and m_dayAlphaAnim; from
    /// dusk it is 2, so the night sprite is raised and its tween played.
    /// </summary>
    public void ChangeDay()
    {
        int dayNext = 0;
        switch (this.m_dayNow)
        {
            case dayEnum.day:
                dayNext = 1;
                this.m_dayNow = dayEnum.dusk;
                break;

            case dayEnum.dusk:
                dayNext = 2;
                this.m_dayNow = dayEnum.night;
                break;

            case dayEnum.night:
                dayNext = 0;
                this.m_dayNow = dayEnum.day;
                break;
        }
        // Depth is raised before the fade starts so the incoming sprite draws over the previous
        // phase while it appears.
        this.ChangeDayDepth(dayNext);
        this.PlayDayChangeAnim(dayNext);
    }

    /// <summary>
    /// Puts the incoming phase one depth above the rest. Example: base depth 5 and dayNext 1 give
    /// day 5, dusk 6, night 5.
    /// </summary>
    public void ChangeDayDepth(int dayNext)
    {
        for (int i = 0; i < this.m_daySprite.Count; i++)
        {
            this.m_daySprite[i].depth = (dayNext != i) ? this.m_baseDaySpriteDepth : (this.m_baseDaySpriteDepth + 1);
        }
    }

    /// <summary>
    /// Fills the detail view for m_curSelExplore: description, event text and name, then the
    /// request button state with its reward icons, the heroes on the run, and for a territory that
    /// can be explored now a preview from the reward row for one hero.
    /// </summary>
    public void ConfigureExploreMap()
    {
        if (this.m_curSelExplore != 0)
        {
            this.m_uiTerritory.m_Label_MapInt.text = TerritoryData.GetInstance().GetDescriptionByID(this.m_curSelExplore);
            this.m_uiTerritory.m_GameObject_ExploreMap.SetActive(true);
            this.m_uiTerritory.m_Label_MapExploring.text = TerritoryData.GetInstance().GetEventDescription(this.m_curSelExplore);
            this.m_uiTerritory.m_Label_MapTitle.text = TerritoryData.GetInstance().GetTerritoryName(this.m_curSelExplore);
            this.SetReqButtonState(true);
            this.CreateExploreShowHero();
            // Each distinct drop item ID is listed once with count 1; a row whose m_DropItem is
            // {5, 5, 9} gives two icons. They are appended to m_rewardItem after the icons
            // SetReqButtonState has just placed.
            if (TerritoryData.GetInstance().IsNowCanExploreTerritory(this.m_curSelExplore))
            {
                CData_TerritoryReward_Element element = CData_TerritoryReward.GetInstance().GetValue_ByIDAndHeroNum(this.m_curSelExplore, 1);
                if (!element.GetError())
                {
                    Dictionary<uint, uint> rewardItem = new Dictionary<uint, uint>();
                    for (int i = 0; i < element.m_DropItem.Length; i++)
                    {
                        if (!rewardItem.ContainsKey((uint)element.m_DropItem[i]))
                        {
                            rewardItem.Add((uint)element.m_DropItem[i], 1);
                        }
                    }
                    this.CreateRewardItem(rewardItem);
                }
            }
        }
    }

    /// <summary>
    /// Builds the picker from the hero IDs TerritoryData reports as free to explore.
    /// </summary>
    public void ConfigureHeroList()
    {
        List<int> heroList = TerritoryData.GetInstance().GetCanExploreHeroList();
        this.CreateHeroList(heroList);
    }

    /// <summary>
    /// Shows the reward tip on each map point whose territory is both exploring and over, checking
    /// point i as territory ID i+1. It stops at the first point without a UI_TerritoryPointUI,
    /// leaving later points as they were.
    /// </summary>
    public void ConfigureTerritoryObjState()
    {
        int index = 0;
        bool bIsExploreDone = false;
        foreach (GameObject node in this.m_exploreObj)
        {
            UI_TerritoryPointUI uui = node.GetComponent<UI_TerritoryPointUI>();
            if (!uui)
            {
                return;
            }
            bIsExploreDone = this.td.IsTerritoryExploring(index + 1) && this.td.IsTerritoryOver(index + 1);
            uui.m_Sprite_RewardTip.gameObject.SetActive(bIsExploreDone);
            index++;
        }
    }

    /// <summary>
    /// Builds head icons for the heroes on the selected territory's run, left to right
    /// m_exploreHeroIconGap (110) apart, so the third hero sits at x = 220. It does nothing while
    /// icons already exist, so the second call from OnOpenExplorerButtonClicked adds nothing;
    /// RemoveAllExploreShowHero must empty the list before another territory's heroes can show.
    /// </summary>
    public void CreateExploreShowHero()
    {
        if (this.m_exploreShowHero.Count <= 0)
        {
            List<uint> heroList = TerritoryData.GetInstance().GetExploreHeroList(this.m_curSelExplore);
            int i = 0;
            foreach (uint heroID in heroList)
            {
                GameObject heroHead = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_TerritoryHeroHead, this.m_uiTerritory.m_GameObject_heroheadPos);
                // Any failed step returns and keeps the heads built so far; i only advances after
                // a head is fully set up.
                if (!heroHead)
                {
                    return;
                }
                heroHead.transform.localPosition = new Vector3(0f + (((float)i) * this.m_exploreHeroIconGap), 0f, 0f);
                CData_Hero_Element element = CData_Hero.GetInstance().GetValue_ByID((int)heroID);
                if (element.GetError())
                {
                    return;
                }
                UI_TerritoryHeroHeadUI thhui = heroHead.GetComponent<UI_TerritoryHeroHeadUI>();
                if (!thhui)
                {
                    return;
                }
                thhui.m_Hero_HeadIcon.spriteName = element.m_HeadPic;
                this.m_exploreShowHero.Add(heroHead);
                i++;
            }
        }
    }

    /// <summary>
    /// Lays out picker heads in a grid of five columns, with the column and row step taken from two
    /// anchor positions. Example: i = 7 falls in column 2, row 1, at (x0 + 2 * xGap, y0 + yGap).
    /// </summary>
    public void CreateHeroList(List<int> heroList)
    {
        Vector3 vec3Pos0 = this.m_uiTerritory.m_HeroListPos0.transform.localPosition;
        Vector3 vec3Pos1 = this.m_uiTerritory.m_HeroListPos1.transform.localPosition;
        float xGap = vec3Pos1.x - vec3Pos0.x;
        float yGap = vec3Pos1.y - vec3Pos0.y;
        for (int i = 0; i < heroList.Count; i++)
        {
            GameObject node = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_SelHeroHead, this.m_uiTerritory.m_HeroList);
            node.transform.localPosition = new Vector3((vec3Pos0.x + ((i % 5) * xGap)), (vec3Pos0.y + ((i / 5) * yGap)), 0f);
            CData_Hero_Element element = CData_Hero.GetInstance().GetValue_ByID(heroList[i]);
            // A hero missing from the hero table leaves its pooled node placed but not recorded in
            // m_heroList or m_heroIcon.
            if (element.GetError())
            {
                continue;
            }
            UI_SelHeroHeadUI ushui = node.GetComponent<UI_SelHeroHeadUI>();
            if (!ushui)
            {
                return;
            }
            ushui.m_Sprite_HeroSing.gameObject.SetActive(false);
            ushui.m_heroskilltype.gameObject.SetActive(false);//技能类型
            UIEventListener.Get(ushui.m_UI_SelHeroHead.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnHeroIconClicked);
            ushui.m_Hero_HeadIcon.spriteName = element.m_HeadPic;
            // The quality colour tag opens the name and "[-]" closes that colour in NGUI label
            // markup.
            string strQualityColor = StaticMethod.QualityColor(UnitySystemConf.SystemData.m_heroInfos[heroList[i]].m_heroQuality);
            ushui.m_Label_HeroName.text = strQualityColor + element.m_Name + "[-]";
            if ((element.m_Name.Contains("男主角") || element.m_Name.Contains("女主角")))//处理玩家自定义武将名
            {
                ushui.m_Label_HeroName.text = strQualityColor + CTools.Instance().GetStrTextTrim(UnitySystemConf.SystemData.m_strName) + "[-]";
            }
            ushui.m_Label_lv.text = UnitySystemConf.SystemData.m_heroInfos[heroList[i]].m_heroLevel.ToString();
            // Star sprite index is the hero stage minus one; stage 3 gives "battleUI_star_2".
            ushui.m_Sprite_StarLv.spriteName = ("battleUI_star_" + (UnitySystemConf.SystemData.m_heroInfos[heroList[i]].m_heroStage - 1));
            ushui.m_Sprite_quality.spriteName = StaticMethod.QualityRimName(UnitySystemConf.SystemData.m_heroInfos[heroList[i]].m_heroQuality);
            ushui.m_Sprite_LvS.spriteName = "HeroLogoStar" + element.m_StarHeroLogo;
            // The main hero shows the main badge in place of the star logo.
            bool bIsMainHero = heroList[i] == Data_HeroProperty.MainHeroID;
            ushui.m_Sprite_LvMain.gameObject.SetActive(bIsMainHero);
            ushui.m_Sprite_LvS.gameObject.SetActive(!bIsMainHero);
            node.SetActive(true);
            this.m_heroList.Add(node);
            // The key is the same object the click listener was put on, which is what
            // OnHeroIconClicked receives.
            this.m_heroIcon.Add(ushui.m_UI_SelHeroHead.gameObject, heroList[i]);
        }
    }

    /// <summary>
    /// Places one icon per entry with a nonzero count; zero entries are skipped without using a
    /// slot, and null or empty input places nothing. The first seven sit on a row at y = 0 from x =
    /// -190 stepping m_gapx, the rest on a second row at y = m_gapy. With m_gapx 60 the third icon
    /// lands at (-70, 0) and the eighth at (-190, m_gapy).
    /// </summary>
    public void CreateRewardItem(Dictionary<uint, uint> rewardItem)
    {
        if ((rewardItem != null) && (rewardItem.Count != 0))
        {
            int i = 0;
            foreach (KeyValuePair<uint, uint> pair in rewardItem)
            {
                if (pair.Value != 0)
                {
                    GameObject node = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, this.m_uiTerritory.m_GotRewardPos);
                    // The component is added and then read back so the item ID and count can be
                    // set on it.
                    node.AddComponent<UIEquipPro>();
                    UIEquipPro itemPPro = node.GetComponent<UIEquipPro>();
                    itemPPro.SetItemPro((int)pair.Key);
                    itemPPro.ShowNum((int)pair.Value, true);
                    if (i < 7)
                    {
                        node.transform.localPosition = new Vector3((((float)i) * this.m_gapx) - 190f, 0f, 0f);
                    }
                    else
                    {
                        node.transform.localPosition = new Vector3((((float)(i - 7)) * this.m_gapx) - 190f, this.m_gapy, 0f);
                    }
                    node.SetActive(true);
                    this.m_rewardItem.Add(node);
                    // Press shows and release hides the item tooltip through IconPress.
                    UIEventListener.Get(node).onPress = new UIEventListener.BoolDelegate(this.IconPress);
                    i++;
                }
            }
        }
    }

    /// <summary>
    /// Creates one point per territory, reading the hero-count-1 row of territory j+1 for its name
    /// and required lord level. A point the player's command level has not reached shows the lord
    /// title it needs and a dim name; a reachable one shows the timer sprite and a light name. The
    /// per-point lists are appended in the same order, so each index is the territory ID minus one.
    /// </summary>
    public void CreateTerritoryObj()
    {
        Dictionary<int, Dictionary<int, CData_TerritoryReward_Element>> data = CData_TerritoryReward.GetInstance().GetAll();
        // An empty reward table creates no points at all.
        if (data.Count != 0)
        {
            int i = TerritoryData.GetInstance().GetTerritoryCount();
            for (int j = 0; j < i; j++)
            {
                GameObject node = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_TerritoryPoint, this.m_territoryPoint[j]);
                if (!node)
                {
                    // An early return leaves the per-point lists shorter than the territory count.
                    return;
                }
                UI_TerritoryPointUI utui = node.GetComponent<UI_TerritoryPointUI>();
                if (!utui)
                {
                    return;
                }
                utui.m_Label_PointName.text = data[j + 1][1].m_Name;
                int nLordLv = data[j + 1][1].m_NeedLord;
                CData_Lords_Element element = CData_Lords.GetInstance().GetValue_ByLordLv(nLordLv);
                if (!element.GetError())
                {
                    utui.m_Label_PointDecNum.text = element.m_LordName;
                }
                // Both sides are compared as bytes after the lord level is cast.
                bool canExplore = UnitySystemConf.SystemData.m_ucCommandLv >= (byte)nLordLv;

                utui.m_Label_PointDecNum.gameObject.SetActive(!canExplore);
                utui.m_Sprite_TimeLast.gameObject.SetActive(canExplore);
                utui.m_Label_PointDec.gameObject.SetActive(!canExplore);
                utui.m_Label_PointName.color = !canExplore ? new Color(0.403921574f, 0.341176480f,0.2901961f) : new Color(1f, 0.9372549f, 0.7803922f);

                m_gbCanExplore.Add(utui.m_GameObject_CanExplore);
                UIEventListener.Get(utui.m_Button_OpenExplore).onClick = new UIEventListener.VoidDelegate(this.OnOpenExplorerButtonClicked);
                this.m_buttonExplore.Add(utui.m_Button_OpenExplore);
                node.SetActive(true);
                this.m_exploreObj.Add(node);
                this.m_lAllExploreTmLabel.Add(utui.m_Label_TimeLast);
                this.m_lExploreDone.Add(utui.m_GameObject_ExploreDone);
            }
        }
    }

    /// <summary>
    /// Closing clears the selected territory, destroys the phase effects and run hero heads, and
    /// asks the city main and war enter panels to refresh.
    /// </summary>
    public override void DeActive()
    {
        base.DeActive();
        this.m_curSelExplore = 0;
        this.RemoveAllEffects();
        this.RemoveAllExploreShowHero();
        Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN).SetWarPointState();
        Mgr.UI.GetPanel<WarEnter>(FrameID.FRAME_WARENTER).RefreshActivity();
    }

    /// <summary>
    /// Moves both top titles to the first recorded title position shifted by the adapter's vertical
    /// delta; since the base is stored only once, repeated calls do not stack the shift. Skipped
    /// before InitView binds the widgets and when the adapter uses camera field of view without
    /// full screen.
    /// </summary>
    public override void SetScreenAdapt()
    {
        if (this.m_uiTerritory == null)
        {
            return;
        }
        ScreenAdapt adapt = GUIRoot.Instance.GetScreenAdapt();
        if (!adapt.m_bUseFullScreen && adapt.m_bUseCameraFov)
        {
            return;
        }
        if (!this.bInitScreenAdapt)
        {
            this.bInitScreenAdapt = true;
            this.m_TopBGVec3 = this.m_uiTerritory.m_TopTitle.transform.localPosition;
        }
        float x = this.m_TopBGVec3.x;
        float y = this.m_TopBGVec3.y + adapt.m_fAdaptDeltaY;
        float z = this.m_TopBGVec3.z;
        this.m_uiTerritory.m_TopTitle.transform.localPosition = new Vector3(x, y, z);
        this.m_uiTerritory.m_TopTitleExplore.transform.localPosition = new Vector3(x, y, z);
    }

    /// <summary>
    /// Returns the first seat holding 0, or -1 when every seat is taken.
    /// </summary>
    public int GetEmptySeat()
    {
        int seat = -1;
        for (int i = 0; i < this.m_selectedSeatRemain.Count; i++)
        {
            if (this.m_selectedSeatRemain[i] == 0)
            {
                seat = i;
                break;
            }
        }
        return seat;
    }

    /// <summary>
    /// Seated hero IDs in seat order, skipping empty seats; seats {12, 0, 7, 0} give [12, 7].
    /// </summary>
    public List<uint> GetSelectedHeroList()
    {
        List<uint> heroList = new List<uint>();
        foreach (int heroID in this.m_selectedSeatRemain)
        {
            if (heroID != 0)
            {
                heroList.Add((uint)heroID);
            }
        }
        return heroList;
    }

    /// <summary>
    /// Press opens the tooltip for the icon's item anchored at the icon; release closes it.
    /// </summary>
    public void IconPress(GameObject go, bool bIsPress)
    {
        if (bIsPress)
        {
            ShowTip.Instance.Start(go.GetComponent<UIEquipPro>().m_ItemPro.m_ItemID, DescTipType.Item, go.transform, true);
        }
        else
        {
            ShowTip.Instance.Close();
        }
    }

    protected override void InitView()
    {
        base.InitView();
        this.m_uiTerritory = base.FrameObj.GetComponent<UI_TerritoryUI>();
        // Map anchors are added in point order, which is the order CreateTerritoryObj uses for
        // territory IDs.
        this.m_territoryPoint.Add(this.m_uiTerritory.m_GameObject_ExplorePoint0);
        this.m_territoryPoint.Add(this.m_uiTerritory.m_GameObject_ExplorePoint1);
        this.m_territoryPoint.Add(this.m_uiTerritory.m_GameObject_ExplorePoint2);
        this.m_territoryPoint.Add(this.m_uiTerritory.m_GameObject_ExplorePoint3);
        this.m_territoryPoint.Add(this.m_uiTerritory.m_GameObject_ExplorePoint4);
        this.m_selectedPos.Add(this.m_uiTerritory.m_Sprite_Hero1.gameObject);
        this.m_selectedPos.Add(this.m_uiTerritory.m_Sprite_Hero2.gameObject);
        this.m_selectedPos.Add(this.m_uiTerritory.m_Sprite_Hero3.gameObject);
        this.m_selectedPos.Add(this.m_uiTerritory.m_Sprite_Hero4.gameObject);
        // One refresh timer per territory, so Update can index m_lReqGap by territory ID minus
        // one.
        int count = TerritoryData.GetInstance().GetTerritoryCount();
        for (int i = 0; i < count; i++)
        {
            this.m_lReqGap.Add(0f);
        }
        for (int i = 0; i < this.seatNum; i++)
        {
            this.m_selectedSeatRemain.Add(0);
        }
        // Sprites and tweens are added in dayEnum order so a phase value indexes both lists
        // directly.
        this.m_baseDaySpriteDepth = this.m_uiTerritory.m_Sprite_daybg.GetComponent<UISprite>().depth;
        this.m_daySprite.Add(this.m_uiTerritory.m_Sprite_daybg.GetComponent<UISprite>());
        this.m_daySprite.Add(this.m_uiTerritory.m_Sprite_duskbg.GetComponent<UISprite>());
        this.m_daySprite.Add(this.m_uiTerritory.m_Sprite_nightbg.GetComponent<UISprite>());
        this.m_dayAlphaAnim.Add(this.m_uiTerritory.m_Sprite_daybg.GetComponent<TweenAlpha>());
        this.m_dayAlphaAnim.Add(this.m_uiTerritory.m_Sprite_duskbg.GetComponent<TweenAlpha>());
        this.m_dayAlphaAnim.Add(this.m_uiTerritory.m_Sprite_nightbg.GetComponent<TweenAlpha>());
        UIEventListener.Get(this.m_uiTerritory.m_Button_AddHero).onClick = new UIEventListener.VoidDelegate(this.OnAddHeroButtonClicked);
        UIEventListener.Get(this.m_uiTerritory.m_Button_CloseMap).onClick = new UIEventListener.VoidDelegate(this.OnCloseMapButtonClicked);
        UIEventListener.Get(this.m_uiTerritory.m_CloseButton).onClick = new UIEventListener.VoidDelegate(this.OnCloseButtonClicked);
        UIEventListener.Get(this.m_uiTerritory.m_CloseButton2).onClick = new UIEventListener.VoidDelegate(this.OnCloseAddHeroButtonClicked);
        UIEventListener.Get(this.m_uiTerritory.m_Button_Confirm).onClick = new UIEventListener.VoidDelegate(this.OnConfirmAddHeroButtonClicked);
        UIEventListener.Get(this.m_uiTerritory.m_Button_OneHour).onClick = new UIEventListener.VoidDelegate(this.OnOneHourButtonClicked);
        UIEventListener.Get(this.m_uiTerritory.m_Button_TwoHour).onClick = new UIEventListener.VoidDelegate(this.OnTwoHourButtonClicked);
        UIEventListener.Get(this.m_uiTerritory.m_Button_GetReward).onClick = new UIEventListener.VoidDelegate(this.OnGetRewardButtonClicked);
        // When a phase finishes fading in, its callback hides the effects of the other two phases.
        EventDelegate.Add(this.m_uiTerritory.m_Sprite_daybg.GetComponent<TweenAlpha>().onFinished, new EventDelegate.Callback(this.OnDayChangeFinished));
        EventDelegate.Add(this.m_uiTerritory.m_Sprite_duskbg.GetComponent<TweenAlpha>().onFinished, new EventDelegate.Callback(this.OnDuskChangeFinished));
        EventDelegate.Add(this.m_uiTerritory.m_Sprite_nightbg.GetComponent<TweenAlpha>().onFinished, new EventDelegate.Callback(this.OnNightChangeFinished));
        this.m_gapx = this.m_uiTerritory.m_GotRewardPos1.transform.localPosition.x - this.m_uiTerritory.m_GotRewardPos.transform.localPosition.x;
        this.m_gapy = this.m_uiTerritory.m_GotRewardPos1.transform.localPosition.y;
        this.m_uiTerritory.m_Button_PvPMoreHelp1.SetActive(false);
        CData_AttributeName_Element element = DataHelper.GetValue_ByIndex_AttributeName("TerritoryTime");
        if (!element.GetError())
        {
            this.m_territoryTime = element.m_Name;
        }
        element = DataHelper.GetValue_ByIndex_AttributeName("TerritoryEnd");
        if (!element.GetError())
        {
            this.m_territoryEnd = element.m_Name;
        }
        // The two-hour VIP hint replaces "%d" in its template with the VIP level from the
        // parameter table; if either entry is missing the label keeps its prefab text.
        CData_ParameterConfig_Element pElement = CData_ParameterConfig.GetInstance().GetValue_ByIndex("Territory12NeedVipLv");
        if (!pElement.GetError())
        {
            element = DataHelper.GetValue_ByIndex_AttributeName("TerritoryVipLimit");
            if (!element.GetError())
            {
                this.m_uiTerritory.m_Label_TwoHourVip.text = SystemTextManager.ModifyString(element.m_Name, "%d", new object[] { pElement.m_Value });
            }
        }
        // Points are built only after every list above is ready, then their can-explore markers
        // are set.
        this.CreateTerritoryObj();
        this.SetTerritoryObj();
        // InitServerConfig.bIosReview hides the help and two-hour buttons.
        this.m_uiTerritory.m_Button_Help.SetActive(!InitServerConfig.bIosReview);
        this.m_uiTerritory.m_Button_TwoHour.SetActive(!InitServerConfig.bIosReview);
        this.SetScreenAdapt();
    }

    /// <summary>
    /// Opens the hero picker: hides the resource bar, builds the list, clears the seat values and
    /// refreshes the text lines. Seat icons from an earlier open were already destroyed by the
    /// close or confirm handler.
    /// </summary>
    public void OnAddHeroButtonClicked(GameObject go)
    {
        Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).Close();
        this.ConfigureHeroList();
        this.ResetAllSelectedSeatRemain();
        this.RefreshHeroIcon();
        this.m_uiTerritory.m_GameObject_AddHero.SetActive(true);
    }

    /// <summary>
    /// Closing the picker destroys every picker and seat icon and brings the resource bar back.
    /// </summary>
    public void OnCloseAddHeroButtonClicked(GameObject go)
    {
        this.m_uiTerritory.m_GameObject_AddHero.SetActive(false);
        this.RemoveAllHeroList();
        this.RemoveAllSelectedClickedIcon();
        this.RemoveAllSelectedIcon();
        this.RemoveAllHeroIcon();

        Mgr.UI.Active(FrameID.FRAME_RESOURCEBAR, null, true, eUIPrioType.Prio_Default);
    }

    public void OnCloseButtonClicked(GameObject go)
    {
        this.DeActive();
    }

    /// <summary>
    /// Leaving the detail view clears the selection, refreshes reward tips on the map and destroys
    /// the run hero heads so the next territory rebuilds them.
    /// </summary>
    public void OnCloseMapButtonClicked(GameObject go)
    {
        this.m_uiTerritory.m_GameObject_ExploreMap.SetActive(false);
        this.ResetMapConfigure();
        this.ConfigureTerritoryObjState();
        this.RemoveAllExploreShowHero();
    }

    /// <summary>
    /// Both duration costs must exist in the parameter table, or the click does nothing.
    /// </summary>
    public void OnConfirmAddHeroButtonClicked(GameObject go)
    {
        CData_ParameterConfig_Element element = CData_ParameterConfig.GetInstance().GetValue_ByIndex("Territory4NeedPower");
        if (element.GetError())
        {
            return;
        }
        CData_ParameterConfig_Element element2 = CData_ParameterConfig.GetInstance().GetValue_ByIndex("Territory12NeedPower");
        if (element2.GetError())
        {
            return;
        }
        // Fatigue must reach the cost of the chosen duration; when it does not, the buy confirm
        // frame opens with 50 and no request is sent.
        if ((this.m_curSelExploreType == 1) && (UnitySystemConf.SystemData.m_ucFatigue < int.Parse(element.m_Value)))
        {
            Mgr.UI.Active(FrameID.FRFRAME_BUYCONFIRM, 50, true, eUIPrioType.Prio_Default);
            return;
        }
        if ((this.m_curSelExploreType == 2) && (UnitySystemConf.SystemData.m_ucFatigue < int.Parse(element2.m_Value)))
        {
            Mgr.UI.Active(FrameID.FRFRAME_BUYCONFIRM, 50, true, eUIPrioType.Prio_Default);
            return;
        }
        // The request reads the seats through GetSelectedHeroList; the teardown below destroys
        // icons but keeps the seat values until the picker next opens.
        this.ReqForTerritory(this.m_curSelExplore);
        this.m_uiTerritory.m_GameObject_AddHero.SetActive(false);
        this.RemoveAllSelectedClickedIcon();
        this.RemoveAllHeroList();
        this.RemoveAllSelectedIcon();
        this.RemoveAllHeroIcon();

        Mgr.UI.Active(FrameID.FRAME_RESOURCEBAR, null, true, eUIPrioType.Prio_Default);
    }

    /// <summary>
    /// After the day fade ends, the dusk and night effects are hidden; destroyed entries test false
    /// and are skipped.
    /// </summary>
    public void OnDayChangeFinished()
    {
        foreach (GameObject node in this.m_lDuskEffObj)
        {
            if (node)
            {
                node.SetActive(false);
            }
        }
        foreach (GameObject node in this.m_lNightEffObj)
        {
            if (node)
            {
                node.SetActive(false);
            }
        }
    }

    /// <summary>
    /// After the dusk fade ends, the day and night effects are hidden.
    /// </summary>
    public void OnDuskChangeFinished()
    {
        foreach (GameObject node in this.m_lDayEffObj)
        {
            if (node)
            {
                node.SetActive(false);
            }
        }
        foreach (GameObject node in this.m_lNightEffObj)
        {
            if (node)
            {
                node.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Sends the reward claim for the selected territory.
    /// </summary>
    public void OnGetRewardButtonClicked(GameObject go)
    {
        this.ReqForReward(this.m_curSelExplore);
    }

    /// <summary>
    /// With no free seat the click is ignored; otherwise the clicked hero is seated, its picker
    /// icon marked and the text lines refreshed.
    /// </summary>
    public void OnHeroIconClicked(GameObject go)
    {
        if (this.GetEmptySeat() == -1)
        {
            return;
        }
        foreach (KeyValuePair<GameObject, int> pair in this.m_heroIcon)
        {
            if (pair.Key == go)
            {
                this.SetSelectedHero(pair.Value);
                this.SetHeroIcon(pair.Value, true);
                this.RefreshHeroIcon();
            }
        }
    }

    /// <summary>
    /// After the night fade ends, the dusk and day effects are hidden.
    /// </summary>
    public void OnNightChangeFinished()
    {
        foreach (GameObject node in this.m_lDuskEffObj)
        {
            if (node)
            {
                node.SetActive(false);
            }
        }
        foreach (GameObject node in this.m_lDayEffObj)
        {
            if (node)
            {
                node.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Selects the one-hour option by disabling its own button, enabling the two-hour one and
    /// showing the one-hour cost.
    /// </summary>
    public void OnOneHourButtonClicked(GameObject go)
    {
        this.m_uiTerritory.m_Button_TwoHour.GetComponent<UIButton>().isEnabled = true;
        this.m_uiTerritory.m_Button_OneHour.GetComponent<UIButton>().isEnabled = false;
        this.m_curSelExploreType = 1;
        CData_ParameterConfig_Element element = CData_ParameterConfig.GetInstance().GetValue_ByIndex("Territory4NeedPower");
        if (!element.GetError())
        {
            this.m_uiTerritory.m_Label_NeedPower.text = element.m_Value;
        }
    }

    /// <summary>
    /// Turns the clicked button's index into a territory ID. The ID is stored before the explore
    /// check, so a territory that cannot be explored still becomes m_curSelExplore while the view
    /// stays closed.
    /// </summary>
    public void OnOpenExplorerButtonClicked(GameObject go)
    {
        for (int index = 0; index < this.m_buttonExplore.Count; index++)
        {
            if (this.m_buttonExplore[index] == go)
            {
                this.m_curSelExplore = index + 1;
                if (!TerritoryData.GetInstance().IsTerritoryCanExplore(this.m_curSelExplore))
                {
                    return;
                }
                this.SetReqButtonState(true);
                this.ConfigureExploreMap();
                this.CreateExploreShowHero();
                // Next(0, 2) returns 0 or 1, so the phase starts as day or dusk and ChangeDay then
                // moves it to dusk or night before fading.
                System.Random ran = new System.Random();
                this.m_dayNow = (dayEnum)ran.Next(0, 2);
                this.ChangeDay();
            }
        }
    }

    /// <summary>
    /// Unseats the hero whose seat icon was clicked: clears its picker mark and seat, destroys the
    /// clicked icon and its m_selectedIcon entry, then refreshes the text lines.
    /// </summary>
    public void OnSelectedIconClicked(GameObject go)
    {
        int heroID = 0;
        foreach (KeyValuePair<GameObject, int> pair in this.m_selectedClickIcon)
        {
            if (pair.Key == go)
            {
                this.SetHeroIcon(pair.Value, false);
                heroID = pair.Value;
                this.ResetSelectedSeatRemain(heroID);
            }
        }
        if (this.m_selectedClickIcon.ContainsKey(go))
        {
            UnityEngine.Object.Destroy(go);
            this.m_selectedClickIcon.Remove(go);
        }
        if (this.m_selectedIcon.ContainsKey(heroID))
        {
            UnityEngine.Object.Destroy(this.m_selectedIcon[heroID]);
            this.m_selectedIcon.Remove(heroID);
        }
        this.RefreshHeroIcon();
    }

    /// <summary>
    /// Below the VIP level from the parameter table, message tip 10064 is shown and the choice
    /// stays as it was; otherwise the two-hour cost is shown and type 2 selected. With the VIP
    /// entry missing the click changes nothing.
    /// </summary>
    public void OnTwoHourButtonClicked(GameObject go)
    {
        CData_ParameterConfig_Element pElement = CData_ParameterConfig.GetInstance().GetValue_ByIndex("Territory12NeedVipLv");
        if (!pElement.GetError())
        {
            if (UnitySystemConf.SystemData.m_ucVipLv < int.Parse(pElement.m_Value))
            {
                MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10064, null);
                return;
            }
            CData_ParameterConfig_Element element2 = CData_ParameterConfig.GetInstance().GetValue_ByIndex("Territory12NeedPower");
            if (!element2.GetError())
            {
                this.m_uiTerritory.m_Label_NeedPower.text = element2.m_Value;
            }
            this.m_uiTerritory.m_Button_OneHour.GetComponent<UIButton>().isEnabled = true;
            this.m_uiTerritory.m_Button_TwoHour.GetComponent<UIButton>().isEnabled = false;
            this.m_curSelExploreType = 2;
        }
    }

    /// <summary>
    /// Restarts the incoming phase's fade from its start and triggers that phase's effects; the
    /// tween's onFinished callback later hides the other phases' effects.
    /// </summary>
    public void PlayDayChangeAnim(int dayNext)
    {
        for (int i = 0; i < this.m_dayAlphaAnim.Count; i++)
        {
            if (i == dayNext)
            {
                this.m_dayAlphaAnim[i].ResetToBeginning();
                this.m_dayAlphaAnim[i].PlayForward();
                this.PlayDayChangeEff(dayNext);
                ILog.Debug("PlayDayChangeEff");
                break;
            }
        }
    }

    /// <summary>
    /// Each effect slot of the phase reactivates its live instance, or asks ResourceManager to load
    /// the prefab and build it in the matching Play callback. Day and night have three slots, dusk
    /// two. An instance destroyed by RemoveAllEffects tests false, so the next visit loads it
    /// again.
    /// </summary>
    public void PlayDayChangeEff(int dayNext)
    {
        switch (((dayEnum)dayNext))
        {
            case dayEnum.day:
            {
                if (this.m_dayEffObj)
                {
                    this.m_dayEffObj.SetActive(true);
                }
                else
                {
                    ResourceManager.Instance.AddTaskLoad(this.m_dayEff1, new Action<UnityEngine.Object>(this.PlayDayEff));
                }
                if (this.m_dayEffObj2)
                {
                    this.m_dayEffObj2.SetActive(true);
                }
                else
                {
                    ResourceManager.Instance.AddTaskLoad(this.m_dayEff2, new Action<UnityEngine.Object>(this.PlayDayEff2));
                }
                if (this.m_dayEffObj3)
                {
                    this.m_dayEffObj3.SetActive(true);
                }
                else
                {
                    ResourceManager.Instance.AddTaskLoad(this.m_dayEff3, new Action<UnityEngine.Object>(this.PlayDayEff3));
                }
                break;
            }
            case dayEnum.dusk:
            {
                if (this.m_duskEffObj)
                {
                    this.m_duskEffObj.SetActive(true);
                }
                else
                {
                    ResourceManager.Instance.AddTaskLoad(this.m_duskEff1, new Action<UnityEngine.Object>(this.PlayDuskEff));
                }
                if (this.m_duskEffObj2)
                {
                    this.m_duskEffObj2.SetActive(true);
                }
                else
                {
                    ResourceManager.Instance.AddTaskLoad(this.m_duskEff2, new Action<UnityEngine.Object>(this.PlayDuskEff2));
                }
                break;
            }
            case dayEnum.night:
            {
                if (this.m_nightEffObj)
                {
                    this.m_nightEffObj.SetActive(true);
                }
                else
                {
                    ResourceManager.Instance.AddTaskLoad(this.m_nightEff1, new Action<UnityEngine.Object>(this.PlayNightEff));
                }
                if (this.m_nightEffObj2)
                {
                    this.m_nightEffObj2.SetActive(true);
                }
                else
                {
                    ResourceManager.Instance.AddTaskLoad(this.m_nightEff2, new Action<UnityEngine.Object>(this.PlayNightEff2));
                }
                if (this.m_nightEffObj3)
                {
                    this.m_nightEffObj3.SetActive(true);
                }
                else
                {
                    ResourceManager.Instance.AddTaskLoad(this.m_nightEff3, new Action<UnityEngine.Object>(this.PlayNightEff3));
                }
                break;
            }
        }
    }

    /// <summary>
    /// Load callback for the first day slot: spawns the effect at its anchor, orders it behind
    /// m_Sprite_Tri1, parents it there and records it for hiding and cleanup. A slot that already
    /// has a live instance is only shown, and a null load result does nothing.
    /// </summary>
    private void PlayDayEff(UnityEngine.Object obj)
    {
        if (this.m_dayEffObj)
        {
            this.m_dayEffObj.SetActive(true);
        }
        else if (obj != null)
        {
            this.m_dayEffObj = UnityEngine.Object.Instantiate(obj, this.m_uiTerritory.m_GameObject_EffectPosDay1.transform.position, Quaternion.identity) as GameObject;
            ChangeRenderQueue.SetGoBehindTarget(this.m_dayEffObj, this.m_uiTerritory.m_Sprite_Tri1);
            this.m_dayEffObj.transform.parent = this.m_uiTerritory.m_GameObject_EffectPosDay1.transform;
            if (!this.m_lDayEffObj.Contains(this.m_dayEffObj))
            {
                this.m_lDayEffObj.Add(this.m_dayEffObj);
            }
        }
    }

    /// <summary>
    /// Same as PlayDayEff for the second day slot, ordered with SetGoBeforeTarget.
    /// </summary>
    private void PlayDayEff2(UnityEngine.Object obj)
    {
        if (this.m_dayEffObj2)
        {
            this.m_dayEffObj2.SetActive(true);
        }
        else if (obj != null)
        {
            this.m_dayEffObj2 = UnityEngine.Object.Instantiate(obj, this.m_uiTerritory.m_GameObject_EffectPosDay2.transform.position, Quaternion.identity) as GameObject;
            ChangeRenderQueue.SetGoBeforeTarget(this.m_dayEffObj2, this.m_uiTerritory.m_Sprite_Tri1);
            this.m_dayEffObj2.transform.parent = this.m_uiTerritory.m_GameObject_EffectPosDay2.transform;
            if (!this.m_lDayEffObj.Contains(this.m_dayEffObj2))
            {
                this.m_lDayEffObj.Add(this.m_dayEffObj2);
            }
        }
    }

    /// <summary>
    /// Same as PlayDayEff2 for the third day slot.
    /// </summary>
    private void PlayDayEff3(UnityEngine.Object obj)
    {
        if (this.m_dayEffObj3)
        {
            this.m_dayEffObj3.SetActive(true);
        }
        else if (obj != null)
        {
            this.m_dayEffObj3 = UnityEngine.Object.Instantiate(obj, this.m_uiTerritory.m_GameObject_EffectPosDay3.transform.position, Quaternion.identity) as GameObject;
            ChangeRenderQueue.SetGoBeforeTarget(this.m_dayEffObj3, this.m_uiTerritory.m_Sprite_Tri1);
            this.m_dayEffObj3.transform.parent = this.m_uiTerritory.m_GameObject_EffectPosDay3.transform;
            if (!this.m_lDayEffObj.Contains(this.m_dayEffObj3))
            {
                this.m_lDayEffObj.Add(this.m_dayEffObj3);
            }
        }
    }

    /// <summary>
    /// Same as PlayDayEff for the first dusk slot, recorded in the dusk list.
    /// </summary>
    private void PlayDuskEff(UnityEngine.Object obj)
    {
        if (this.m_duskEffObj)
        {
            this.m_duskEffObj.SetActive(true);
        }
        else if (obj != null)
        {
            this.m_duskEffObj = UnityEngine.Object.Instantiate(obj, this.m_uiTerritory.m_GameObject_EffectPosDusk1.transform.position, Quaternion.identity) as GameObject;
            ChangeRenderQueue.SetGoBehindTarget(this.m_duskEffObj, this.m_uiTerritory.m_Sprite_Tri1);
            this.m_duskEffObj.transform.parent = this.m_uiTerritory.m_GameObject_EffectPosDusk1.transform;
            if (!this.m_lDuskEffObj.Contains(this.m_duskEffObj))
            {
                this.m_lDuskEffObj.Add(this.m_duskEffObj);
            }
        }
    }

    /// <summary>
    /// Same as PlayDuskEff for the second dusk slot, ordered with SetGoBeforeTarget.
    /// </summary>
    private void PlayDuskEff2(UnityEngine.Object obj)
    {
        if (this.m_duskEffObj2)
        {
            this.m_duskEffObj2.SetActive(true);
        }
        else if (obj != null)
        {
            this.m_duskEffObj2 = UnityEngine.Object.Instantiate(obj, this.m_uiTerritory.m_GameObject_EffectPosDusk2.transform.position, Quaternion.identity) as GameObject;
            ChangeRenderQueue.SetGoBeforeTarget(this.m_duskEffObj2, this.m_uiTerritory.m_Sprite_Tri1);
            this.m_duskEffObj2.transform.parent = this.m_uiTerritory.m_GameObject_EffectPosDusk2.transform;
            if (!this.m_lDuskEffObj.Contains(this.m_duskEffObj2))
            {
                this.m_lDuskEffObj.Add(this.m_duskEffObj2);
            }
        }
    }

    /// <summary>
    /// Same as PlayDayEff for the first night slot, recorded in the night list.
    /// </summary>
    private void PlayNightEff(UnityEngine.Object obj)
    {
        if (this.m_nightEffObj)
        {
            this.m_nightEffObj.SetActive(true);
        }
        else if (obj != null)
        {
            this.m_nightEffObj = UnityEngine.Object.Instantiate(obj, this.m_uiTerritory.m_GameObject_EffectPosNight1.transform.position, Quaternion.identity) as GameObject;
            ChangeRenderQueue.SetGoBehindTarget(this.m_nightEffObj, this.m_uiTerritory.m_Sprite_Tri1);
            this.m_nightEffObj.transform.parent = this.m_uiTerritory.m_GameObject_EffectPosNight1.transform;
            if (!this.m_lNightEffObj.Contains(this.m_nightEffObj))
            {
                this.m_lNightEffObj.Add(this.m_nightEffObj);
            }
        }
    }

    /// <summary>
    /// Same as PlayNightEff for the second night slot, ordered with SetGoBeforeTarget.
    /// </summary>
    private void PlayNightEff2(UnityEngine.Object obj)
    {
        if (this.m_nightEffObj2)
        {
            this.m_nightEffObj2.SetActive(true);
        }
        else if (obj != null)
        {
            this.m_nightEffObj2 = UnityEngine.Object.Instantiate(obj, this.m_uiTerritory.m_GameObject_EffectPosNight2.transform.position, Quaternion.identity) as GameObject;
            ChangeRenderQueue.SetGoBeforeTarget(this.m_nightEffObj2, this.m_uiTerritory.m_Sprite_Tri1);
            this.m_nightEffObj2.transform.parent = this.m_uiTerritory.m_GameObject_EffectPosNight2.transform;
            if (!this.m_lNightEffObj.Contains(this.m_nightEffObj2))
            {
                this.m_lNightEffObj.Add(this.m_nightEffObj2);
            }
        }
    }

    /// <summary>
    /// Same as PlayNightEff for the third night slot, ordered behind m_Sprite_Tri1.
    /// </summary>
    private void PlayNightEff3(UnityEngine.Object obj)
    {
        if (this.m_nightEffObj3)
        {
            this.m_nightEffObj3.SetActive(true);
        }
        else if (obj != null)
        {
            this.m_nightEffObj3 = UnityEngine.Object.Instantiate(obj, this.m_uiTerritory.m_GameObject_EffectPosNight3.transform.position, Quaternion.identity) as GameObject;
            ChangeRenderQueue.SetGoBehindTarget(this.m_nightEffObj3, this.m_uiTerritory.m_Sprite_Tri1);
            this.m_nightEffObj3.transform.parent = this.m_uiTerritory.m_GameObject_EffectPosNight3.transform;
            if (!this.m_lNightEffObj.Contains(this.m_nightEffObj3))
            {
                this.m_lNightEffObj.Add(this.m_nightEffObj3);
            }
        }
    }

    public override void RefreshView()
    {
        base.RefreshView();
    }

    /// <summary>
    /// Sends the reward claim with the territory ID narrowed to a byte.
    /// </summary>
    public void ReqForReward(int territoryID)
    {
        CSMsgRequestGetTerritoryReward killMsg = new CSMsgRequestGetTerritoryReward();
        killMsg.m_ucID = (byte)territoryID;
        object[] parameters = new object[] { killMsg };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_GET_TERRITORY_REWARD, parameters);
    }

    /// <summary>
    /// Sends the patrol start with the territory ID, the seated heroes and the duration type, then
    /// puts the end text on the detail timer straight away.
    /// </summary>
    public void ReqForTerritory(int territoryID)
    {
        CCSMsgRequestBeginTerritoryPatrol cssMsgRequestBeginTerritoryPatrol = new CCSMsgRequestBeginTerritoryPatrol();
        cssMsgRequestBeginTerritoryPatrol.m_ucID = (byte)territoryID;
        cssMsgRequestBeginTerritoryPatrol.m_vecHeroID.AddRange(GetSelectedHeroList());
        cssMsgRequestBeginTerritoryPatrol.m_ucPatrolType = (byte)this.m_curSelExploreType;
        object[] parameters = new object[] { cssMsgRequestBeginTerritoryPatrol };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_BEGIN_TERRITORY_PATROL, parameters);


        this.m_uiTerritory.m_Label_MapTime.text = this.m_territoryEnd;
    }

    /// <summary>
    /// Updates the picker's text lines. The quality line formats its template with the number of
    /// seated icons and the efficiency from the reward row for that territory and count, and is
    /// emptied when no row exists for that count, such as zero heroes. The VIP line divides
    /// m_TerritorySpace by 60 with integer division, so 150 shows as 2. Without the quality
    /// template nothing is updated.
    /// </summary>
    public void RefreshHeroIcon()
    {
        CData_AttributeName_Element element = DataHelper.GetValue_ByIndex_AttributeName("TerritoryDropQuality");
        if (element.GetError())
        {
            return;
        }
        CData_TerritoryReward_Element element2 = CData_TerritoryReward.GetInstance().GetValue_ByIDAndHeroNum(this.m_curSelExplore, this.m_selectedIcon.Count);
        if (!element2.GetError())
        {
            string text = string.Format(element.m_Name, this.m_selectedIcon.Count, element2.m_Efficiency);
            this.m_uiTerritory.m_Label_RewardQuality.text = text;
        }
        else
            this.m_uiTerritory.m_Label_RewardQuality.text = string.Empty;
        element = DataHelper.GetValue_ByIndex_AttributeName("TerritoryVipDropTime");
        if (!element.GetError())
        {
            CData_Vip_Element element3 = CData_Vip.GetInstance().GetValue_ByVipLv(UnitySystemConf.SystemData.m_ucVipLv);
            if (!element3.GetError())
            {
                string strText = string.Format(element.m_Name, UnitySystemConf.SystemData.m_ucVipLv, element3.m_TerritorySpace / 60);
                this.m_uiTerritory.m_Label_VipBuff.text = strText;
                this.m_uiTerritory.m_Label_VipBuff.gameObject.SetActive(!InitServerConfig.bIosReview);
            }
        }
    }

    /// <summary>
    /// Destroys and forgets every phase effect; the cached slot fields still point at the destroyed
    /// objects, which Unity's bool check treats as absent.
    /// </summary>
    public void RemoveAllEffects()
    {
        foreach (GameObject node in this.m_lDayEffObj)
        {
            UnityEngine.Object.Destroy(node);
        }
        this.m_lDayEffObj.Clear();
        foreach (GameObject node in this.m_lDuskEffObj)
        {
            UnityEngine.Object.Destroy(node);
        }
        this.m_lDuskEffObj.Clear();
        foreach (GameObject node in this.m_lNightEffObj)
        {
            UnityEngine.Object.Destroy(node);
        }
        this.m_lNightEffObj.Clear();
    }

    /// <summary>
    /// Destroys the run hero heads and empties the list so CreateExploreShowHero can build again.
    /// </summary>
    public void RemoveAllExploreShowHero()
    {
        foreach (GameObject node in this.m_exploreShowHero)
        {
            UnityEngine.Object.Destroy(node);
        }
        this.m_exploreShowHero.Clear();
    }

    /// <summary>
    /// Destroys the clickable picker heads used as keys and empties the map.
    /// </summary>
    public void RemoveAllHeroIcon()
    {
        foreach (KeyValuePair<GameObject, int> pair in this.m_heroIcon)
        {
            UnityEngine.Object.Destroy(pair.Key);
        }
        this.m_heroIcon.Clear();
    }

    /// <summary>
    /// Destroys the picker list nodes and empties the list.
    /// </summary>
    public void RemoveAllHeroList()
    {
        foreach (GameObject node in this.m_heroList)
        {
            UnityEngine.Object.Destroy(node);
        }
        this.m_heroList.Clear();
    }

    /// <summary>
    /// Destroys the reward icons; SetReqButtonState calls this before placing a fresh set.
    /// </summary>
    public void RemoveAllRewardItemIcon()
    {
        foreach (GameObject node in this.m_rewardItem)
        {
            UnityEngine.Object.Destroy(node);
        }
        this.m_rewardItem.Clear();
    }

    /// <summary>
    /// Destroys the seat icons through the reverse map and empties it.
    /// </summary>
    public void RemoveAllSelectedClickedIcon()
    {
        foreach (KeyValuePair<GameObject, int> pair in this.m_selectedClickIcon)
        {
            UnityEngine.Object.Destroy(pair.Key);
        }
        this.m_selectedClickIcon.Clear();
    }

    /// <summary>
    /// Destroys the seat icons through the forward map and empties it; the close and confirm
    /// handlers call this right after the reverse-map removal on the same icons.
    /// </summary>
    public void RemoveAllSelectedIcon()
    {
        foreach (KeyValuePair<int, GameObject> pair in this.m_selectedIcon)
        {
            UnityEngine.Object.Destroy(pair.Value);
        }
        this.m_selectedIcon.Clear();
    }

    /// <summary>
    /// Marks every seat empty without touching any icon.
    /// </summary>
    public void ResetAllSelectedSeatRemain()
    {
        for (int i = 0; i < this.m_selectedSeatRemain.Count; i++)
        {
            this.m_selectedSeatRemain[i] = 0;
        }
    }

    /// <summary>
    /// Clears the description and the selected territory, so later calls that check m_curSelExplore
    /// do nothing.
    /// </summary>
    public void ResetMapConfigure()
    {
        this.m_uiTerritory.m_Label_MapInt.text = string.Empty;
        this.m_curSelExplore = 0;
    }

    /// <summary>
    /// Frees only the first seat holding that hero ID; an ID that is not seated changes nothing.
    /// </summary>
    public void ResetSelectedSeatRemain(int heroID)
    {
        for (int i = 0; i < this.m_selectedSeatRemain.Count; i++)
        {
            if (this.m_selectedSeatRemain[i] == heroID)
            {
                this.m_selectedSeatRemain[i] = 0;
                break;
            }
        }
    }

    /// <summary>
    /// Toggles the selected mark on each picker icon showing the hero, stopping at the first icon
    /// without a UI_SelHeroHeadUI.
    /// </summary>
    public void SetHeroIcon(int heroID, bool bVisible)
    {
        foreach (KeyValuePair<GameObject, int> pair in this.m_heroIcon)
        {
            if (pair.Value == heroID)
            {
                UI_SelHeroHeadUI ushui = pair.Key.GetComponent<UI_SelHeroHeadUI>();
                if (!ushui)
                {
                    return;
                }
                ushui.m_Sprite_BeSel.gameObject.SetActive(bVisible);
            }
        }
    }

    /// <summary>
    /// Shows the reward button only when the territory is exploring and over, switches between the
    /// exploring and description blocks, then rebuilds the reward icons from TerritoryData's
    /// current rewards. Does nothing when no territory is selected.
    /// </summary>
    public void SetReqButtonState(bool bStartTerritory = true)
    {
        if (this.m_curSelExplore == 0)
        {
            return;
        }
        bool bIsExploring = TerritoryData.GetInstance().IsTerritoryExploring(this.m_curSelExplore);
        bool bIsOver = bIsExploring && TerritoryData.GetInstance().IsTerritoryOver(this.m_curSelExplore);
        this.m_uiTerritory.m_Button_GetReward.SetActive(bIsOver);
        this.m_uiTerritory.m_Label_ExploreDec3.gameObject.SetActive(!bIsOver);
        this.m_uiTerritory.m_GameObject_Exploring.SetActive(bIsExploring);
        this.m_uiTerritory.m_GameObject_ExploreDec.SetActive(!bIsExploring);
        if (bIsOver)
        {
            this.m_uiTerritory.m_Label_MapTime.text = this.m_territoryEnd;
        }
        this.RemoveAllRewardItemIcon();
        Dictionary<uint, uint> rewardItem = TerritoryData.GetInstance().GetAllReward(this.m_curSelExplore);
        this.CreateRewardItem(rewardItem);
    }

    /// <summary>
    /// Seats the hero in the first empty seat and builds its head icon; a hero already seated, or
    /// no free seat, changes nothing.
    /// </summary>
    public void SetSelectedHero(int heroID)
    {
        if (this.m_selectedIcon.ContainsKey(heroID))
        {
            return;
        }
        int seat = this.GetEmptySeat();
        if (seat == -1)
        {
            return;
        }
        // The seat value is written before the icon is built, so the early returns below leave it
        // set without any dictionary entry.
        this.m_selectedSeatRemain[seat] = heroID;
        GameObject node = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_HeroHead2, this.m_selectedPos[seat]);
        if (!node)
        {
            return;
        }
        UI_HeroHead2UI hhui = node.GetComponent<UI_HeroHead2UI>();
        if (!hhui)
        {
            return;
        }
        hhui.m_Sprite_StarLv.spriteName = "battleUI_star_" + (UnitySystemConf.SystemData.m_heroInfos[heroID].m_heroStage - 1);
        hhui.m_Sprite_quality.spriteName = StaticMethod.QualityRimName(UnitySystemConf.SystemData.m_heroInfos[heroID].m_heroQuality);
        // The icon sits 17 units above its seat anchor.
        node.transform.localPosition = new Vector3(0f, 17f, 0f);
        node.AddComponent<UIherohead>();
        UIherohead heroHead = node.GetComponent<UIherohead>();
        heroHead.SetHeroHead(heroID, 0, true, false);
        UIEventListener.Get(node.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnSelectedIconClicked);
        // Both maps are filled so the hero can be found from the icon and the icon from the hero.
        this.m_selectedIcon.Add(heroID, node);
        this.m_selectedClickIcon.Add(node.gameObject, heroID);
    }

    /// <summary>
    /// Shows the can-explore marker on point i when TerritoryData allows territory i+1 now.
    /// </summary>
    public void SetTerritoryObj()
    {
        for (int i = 0; i < this.m_gbCanExplore.Count; i++)
        {
            this.m_gbCanExplore[i].gameObject.SetActive(TerritoryData.GetInstance().IsNowCanExploreTerritory(i + 1));
        }
    }

    /// <summary>
    /// After activation the point markers and reward tips are refreshed and a starting phase of day
    /// or dusk is chosen; the backdrop itself changes only when ChangeDay runs.
    /// </summary>
    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        this.SetTerritoryObj();
        this.ConfigureTerritoryObjState();
        System.Random ran = new System.Random();
        this.m_dayNow = (dayEnum)ran.Next(0, 2);
    }

    /// <summary>
    /// Walks the countdown labels in territory order, refreshing markers, the detail timer and the
    /// backdrop, and asks TerritoryData for fresh info when an event is pending or a run has just
    /// ended.
    /// </summary>
    public override void Update()
    {
        base.Update();
        int index = 0;
        foreach (UILabel node in this.m_lAllExploreTmLabel)
        {
            // For an idle or finished territory the countdown is hidden, the done marker shows
            // only when it is exploring and over, and the detail timer gets the end text if it is
            // the selected one.
            if (!TerritoryData.GetInstance().IsTerritoryExploring(index + 1) || TerritoryData.GetInstance().IsTerritoryOver(index + 1))
            {
                node.gameObject.SetActive(false);
                if (TerritoryData.GetInstance().IsTerritoryExploring(index + 1) && TerritoryData.GetInstance().IsTerritoryOver(index + 1))
                {
                    this.m_lExploreDone[index].SetActive(true);
                }
                else
                {
                    this.m_lExploreDone[index].SetActive(false);
                }
                if ((index + 1) == this.m_curSelExplore)
                {
                    this.m_uiTerritory.m_Label_MapTime.text = this.m_territoryEnd;
                }
                index++;
            }
            else
            {
                // A running territory hides its done marker and shows its countdown.
                this.m_lExploreDone[index].SetActive(false);
                node.gameObject.SetActive(true);
                uint tm = TerritoryData.GetInstance().GetExploreBeginTm(index + 1);
                // A zero begin time returns from Update at once, so later labels and the delayed
                // info request are skipped on that call.
                if (tm == 0)
                {
                    return;
                }
                TimeSpan tsGap = TerritoryData.GetInstance().GetRemainTm(index + 1);
                // Each running territory counts its own refresh time; the phase timer only counts
                // for the selected one.
                this.m_lReqGap[index] += Time.deltaTime;
                if ((index + 1) == this.m_curSelExplore)
                {
                    this.m_dayChangeTm += Time.deltaTime;
                }
                // Labels refresh about once a second per territory. The timer resets only while
                // more than one second remains, so in the last second this block runs on every
                // call.
                if ((tsGap.TotalSeconds > 0.0) && (this.m_lReqGap[index] >= 1f))
                {
                    if (tsGap.TotalSeconds > 1.0)
                    {
                        this.m_lReqGap[index] = 0f;
                    }
                    // Requests fresh info once if any territory ID from 1 to seatNum has an event
                    // that occurred and is not over; this sits in the per-territory loop, so
                    // several running territories can each send it on one call.
                    for (int i = 0; i < this.seatNum; i++)
                    {
                        if (TerritoryData.GetInstance().IsTerritoryEventOccured(i + 1) && !TerritoryData.GetInstance().IsTerritoryOver(i + 1))
                        {
                            TerritoryData.GetInstance().ReqForTerritoryInfo();
                            break;
                        }
                    }
                    string strTmLeft = string.Empty;
                    // Within 1.5 seconds of the end, while the reward button is hidden, the
                    // countdown goes blank; with the detail view open the reward button appears
                    // and a delayed info request is armed.
                    if (((tsGap.TotalSeconds - 1.5) <= 0.0) && !this.m_uiTerritory.m_Button_GetReward.activeSelf)
                    {
                        if (this.m_uiTerritory.m_GameObject_ExploreMap.activeSelf)
                        {
                            this.m_uiTerritory.m_Button_GetReward.SetActive(true);
                            this.m_uiTerritory.m_Label_ExploreDec3.gameObject.SetActive(false);
                            this.m_bIsNeedReq = true;
                        }
                        strTmLeft = string.Empty;
                    }
                    else
                    {
                        // Hours, minutes and seconds are padded to two digits, and Hours leaves
                        // out whole days; 1 h 5 min 9 s left shows 01:05:09.
                        string strHour = (tsGap.Hours < 10) ? ("0" + tsGap.Hours) : tsGap.Hours.ToString();
                        string strMin = (tsGap.Minutes < 10) ? ("0" + tsGap.Minutes) : tsGap.Minutes.ToString();
                        string strSec = (tsGap.Seconds < 10) ? ("0" + tsGap.Seconds) : tsGap.Seconds.ToString();
                        strTmLeft = strHour + ":" + strMin + ":" + strSec;
                    }
                    if ((index + 1) == this.m_curSelExplore)
                    {
                        // The template is fetched again each time because m_territoryTime holds
                        // last call's formatted text, which no longer has a placeholder.
                        CData_AttributeName_Element element = DataHelper.GetValue_ByIndex_AttributeName("TerritoryTime");
                        if (!element.GetError())
                        {
                            this.m_territoryTime = element.m_Name;
                        }
                        this.m_territoryTime = string.Format(this.m_territoryTime, strTmLeft);
                        this.m_uiTerritory.m_Label_MapTime.text = this.m_territoryTime;
                        // After m_dayChangeAllTm (20) seconds counted on the selected run, the
                        // backdrop moves to its next phase and the timer restarts.
                        if (this.m_dayChangeTm >= this.m_dayChangeAllTm)
                        {
                            this.m_dayChangeTm = 0f;
                            this.ChangeDay();
                        }
                    }
                    node.text = strTmLeft;
                }
                index++;
            }
        }
        // Once armed, waits m_reqDelay (3) seconds across calls, sends one info request and
        // disarms.
        if (this.m_bIsNeedReq)
        {
            this.m_reqCurDelay += Time.deltaTime;
            if (this.m_reqCurDelay >= this.m_reqDelay)
            {
                TerritoryData.GetInstance().ReqForTerritoryInfo();
                this.m_bIsNeedReq = false;
                this.m_reqCurDelay = 0f;
            }
        }
    }

    /// <summary>
    /// Backdrop phases; each value indexes m_daySprite and m_dayAlphaAnim and picks the effect set
    /// in PlayDayChangeEff.
    /// </summary>
    private enum dayEnum
    {
        day = 0,
        dusk = 1,
        night = 2,
    }
}

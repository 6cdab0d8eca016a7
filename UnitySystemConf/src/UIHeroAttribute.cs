/*
 * Shows a hero's attribute page inside the hero detail panel. The page holds an experience bar,
 * story text, four final combat values and four ability bars, plus buttons to feed experience and
 * to open a fuller detail frame. Active stores the hero id, and ActiveComplete passes it to Init.
 * Init builds the view once through Create, then RefreshShow fills it from the hero property
 * table, the hero config and the experience config. The shared instance is kept in a static field
 * that the constructor sets and that Instance creates lazily.
 */
using UnityEngine;
using Game;

class UIHeroAttribute : UIBasePanel
{
    public UI_HeroAttributeUI m_UIInfo;

    public UIHeroAttribute(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        :base(id,resName,impower)
    { _Script = this; }

    /// <summary>
    /// Every constructor call sets this, so Instance returns the most recently built panel, or
    /// builds one if none exists yet.
    /// </summary>
    static UIHeroAttribute _Script = null;
    public GameObject m_UIView = null;

    /// <summary>
    /// These are index-matched to the hero config's ability map, and only the first four abilities
    /// get a bar and a label.
    /// </summary>
    UISlider[] AttSlider;
    UILabel[] AttLabel;

    int m_heroId;

    /// <summary>
    /// The id is stored before base.Active so that ActiveComplete, which reads it, sees the new
    /// hero.
    /// </summary>
    public override void Active(object arg)
    {
        this.m_heroId = (int)arg;
        base.Active(arg);        
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        Init(this.m_heroId);
    }

    public static UIHeroAttribute Instance()
    {
        if (_Script == null)
        {
            _Script = new UIHeroAttribute(FrameID.FRAME_HEROATTRIBUTE, Enum_PrefabName.UI_HeroEquipOnebuttonInfo, eUIPrioType.Prio_Default);
        }
        return _Script;
    }


    public void Init(int heroId)
    {
        Create();
        this.m_heroId = heroId;
        RefreshShow();
    }

    /// <summary>
    /// The first adapt call records the untouched local position, so each later call shifts from
    /// that baseline and offsets never pile up.
    /// </summary>
    bool bInitScreenAdapt = false;
    Vector3 m_TopTitleVec3;
    public override void SetScreenAdapt()
    {
        if (m_UIInfo == null)
            return;

        ScreenAdapt sa = GUIRoot.Instance.GetScreenAdapt();
        if (!sa.m_bUseFullScreen
            && sa.m_bUseCameraFov)
            return;

        if (!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;
            m_TopTitleVec3 = m_UIInfo.m_uipos.transform.localPosition;
        }

        // Only x moves: the block is shifted left by the horizontal adapt delta.
        float fX = m_TopTitleVec3.x - sa.m_fAdaptDeltaX;
        float fY = m_TopTitleVec3.y;
        float fZ = m_TopTitleVec3.z;
        m_UIInfo.m_uipos.transform.localPosition = new Vector3(fX, fY, fZ);
    }

    private void Create()
    {
        // This runs once. UnityEngine.Object's bool conversion treats a missing or destroyed view
        // as false.
        if (!m_UIView)
        {
            m_UIView = this.FrameObj;

            UIHeroDetailInfo detailInfo = Mgr.UI.GetPanel<UIHeroDetailInfo>(FrameID.FRAME_HERODETAILINFO);

            // The frame is parented under the detail panel and placed over its background, so
            // UIHeroDetailInfo must already be registered with the UI manager.
            m_UIView.transform.parent = detailInfo.m_UIInfo.transform;
            m_UIView.transform.position = detailInfo.m_UIInfo.m_FrameBG.transform.position;

            m_UIInfo = m_UIView.GetComponent<UI_HeroAttributeUI>();
            UIEventListener.Get(m_UIInfo.m_Button_addexp).onClick = AddEXP;
            UIEventListener.Get(m_UIInfo.m_Button_DetailInfo).onClick = OpenDetailInfo;

            AttSlider = new UISlider[]{
                m_UIInfo.m_Progress_KindBar0
                ,m_UIInfo.m_Progress_KindBar1
				,m_UIInfo.m_Progress_KindBar2
				,m_UIInfo.m_Progress_KindBar3
			};
            AttLabel = new UILabel[]{
                m_UIInfo.m_Label_KindNum0
                ,m_UIInfo.m_Label_KindNum1
				,m_UIInfo.m_Label_KindNum2
				,m_UIInfo.m_Label_KindNum3
			};

            // This is called only after m_UIInfo is assigned, because SetScreenAdapt returns early
            // while it is null.
            SetScreenAdapt();
        }

        NGUITools.SetActive(m_UIView, true);
    }

    private void RefreshShow()
    {

        // The hero id must be a key in the property table. The final values below are cast to int,
        // dropping fractions.
        Class_HeroProperty property = Data_HeroProperty.GetData().m_Data[this.m_heroId];
        RefreshExpBar();
        m_UIInfo.m_Label_HeroInt.text = property.m_heroInfo.m_HeroStory;

        m_UIInfo.m_Label_HP.text = ((int)property.m_heroFinalProperty[9]).ToString();
        m_UIInfo.m_Label_LightDefense.text = ((int)property.m_heroFinalProperty[11]).ToString();
        m_UIInfo.m_Label_AT.text = ((int)property.m_heroFinalProperty[10]).ToString();
        m_UIInfo.m_Label_BlackDefense.text = ((int)property.m_heroFinalProperty[12]).ToString();

        CData_Hero_Element heroAbility = CData_Hero.GetInstance().GetValue_ByID(this.m_heroId);

        if (!heroAbility.GetError())
        {
            // The loop stops at the shorter of the ability map and the four bars. An ability of 7
            // gives a slider value of 0.7, so abilities are read on a 0 to 10 scale.
            for (int i = 0; i < heroAbility.m_AbilityMap.Length; ++i)
            {
                if (i >= this.AttSlider.Length)
                    break;

                this.AttSlider[i].value = heroAbility.m_AbilityMap[i] / 10f;
                this.AttLabel[i].text = heroAbility.m_AbilityMap[i].ToString();
            }
        }

    }

    private void RefreshExpBar()
    {
        int lv = UnitySystemConf.SystemData.m_heroInfos[this.m_heroId].m_heroLevel;
        int curLvNeedExp = 0;
        int needExp = 0;
        int type = 0;
        // Non-main heroes use experience curve 2 and can be fed experience; the main hero uses
        // curve 1 and its feed button is hidden.
        if (m_heroId != Data_HeroProperty.MainHeroID)
        {
            type = 2;
            m_UIInfo.m_Button_addexp.SetActive(true);
        }
        else
        {
            type = 1;
            m_UIInfo.m_Button_addexp.SetActive(false);
        }
        CData_Exp_Element curElement = CData_Exp.GetInstance().GetValue_BytypeAndLevel(type, lv);
        CData_Exp_Element nextElement = CData_Exp.GetInstance().GetValue_BytypeAndLevel(type, lv + 1);
        curLvNeedExp = curElement.m_NeedExp;
        // needExp stays 0 when the next level has no row, so the top level shows a full bar and
        // leaves both number labels unchanged.
        if (!nextElement.GetError())
        {
            needExp = nextElement.m_NeedExp - curLvNeedExp;
        }
        if (needExp == 0)
        {
            m_UIInfo.m_ProgressBar_exp.value = 1;
        }
        else
        {
            // Progress is the experience earned within the current level over the span to the
            // next. With thresholds 100 and 250 and 160 total experience, the bar is 60 / 150 =
            // 0.4 and the labels read 60 and 150.
            m_UIInfo.m_ProgressBar_exp.value = (float)(UnitySystemConf.SystemData.m_heroInfos[this.m_heroId].m_heroExp - curLvNeedExp) / ((float)needExp);
            m_UIInfo.m_Label_HeroExp.text = (UnitySystemConf.SystemData.m_heroInfos[this.m_heroId].m_heroExp - curLvNeedExp).ToString();
            m_UIInfo.m_Label_HeroNextExp.text = needExp.ToString();
        }
    }

    void AddEXP(GameObject go)
    {
        // The struct tells the feed-experience frame which hero to feed and that the target is a
        // hero.
        HeroExpListData temp;
        temp.mID = this.m_heroId;
        temp.EatExpType = Enum_EatExpType.Hero;
        Mgr.UI.Active(FrameID.FRFRAME_HEROEATEXP, temp);
    }

    void OpenDetailInfo(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_HERODETAILINFOPRO, this.m_heroId);
    }

    public void ClosedView()
    {
        // DeActive is skipped when the view was never created.
        if (this.m_UIView)
        {
            DeActive();
        }
    }

}

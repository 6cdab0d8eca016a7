/*
 * Shows a hero card inside the hero detail panel: level, tinted name and quality title, nation,
 * ability score, experience bar, stage stars, a quality halo and a draggable 3D model. Active
 * stores the hero id. ActiveComplete runs Create, which on first use reparents the frame, wires
 * widgets in Initialization and applies screen adaptation, then calls FirstShow. FirstShow copies
 * property data into m_basePro and m_addPro with GetData, writes labels and queues effect loads in
 * Show, and queues an asynchronous model load. Loaded models are tracked per hero in m_model and
 * handed to the detail panel, which RotateHero turns. The Refresh_ methods recompute the shared
 * property record after a change, redraw, and update the info subpanel if it is open.
 */
using System;
using System.Collections.Generic;
using Game;
using System.Xml.Serialization;
using UnityEngine;

class UIHeroCard : UIBasePanel
{
    /// <summary>
    /// This stays -1 until Active supplies an id. Show's experience bar, the effect callbacks and
    /// the model code all read the hero through this field.
    /// </summary>
    public int m_heroId = -1;
    /// <summary>
    /// Entries are keyed by hero id. A null value marks a model load that is still pending, and a
    /// non-null value is the instantiated model.
    /// </summary>
    public Dictionary<int, GameObject> m_model = new Dictionary<int, GameObject>();
    bool bInitScreenAdapt = false;
    Vector3 m_UI_posVec3;
    Vector3 m_Sprite_HeroInfoBGVec3;

    public UIHeroCard(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        :base(id,resName,impower)
    {
    }

    public UI_HeroCardUI m_UIInfo;

    public Transform m_heroPos;//模型父物体位置
    public Transform[] m_starPos;//升阶星星位置
    public UISprite[] m_star;
    public GameObject m_allStar;
    public GameObject[] m_effect_star;//升阶星星
    public GameObject[] m_effect_card1;//升级特效1
    public GameObject[] m_effect_card2;//升级特效2
    public GameObject m_effect_quality;//光圈特效
    public HeroProperty m_basePro;
    public HeroProperty m_addPro;
    public UIHeroInfo m_UIHeroInfo;
    public int[] m_stairPro;
    /// <summary>
    /// This is the star effect asset, loaded by Show and playStarNew and drawn by ShowStar.
    /// </summary>
    private string _effectName = "common_shengxing06";
    /// <summary>
    /// playStarNew fills nHeroOldStage only when the current hero matches nHeroID, and ShowStarEx
    /// draws that many stars.
    /// </summary>
    public int nHeroID;
    public int nHeroOldStage;
        
    //激活
    public override void Active(object arg)
    {
        // The id is stored before base.Active so that ActiveComplete, which passes it to
        // FirstShow, sees the new hero.
        this.m_heroId = (int)arg;
        base.Active(arg);
    }

    protected override void ActiveComplete()
    {
        // Create runs before FirstShow, so m_UIInfo and the arrays built in Initialization exist
        // when the hero is drawn.
        Create();
        base.ActiveComplete();

        FirstShow(m_heroId);
    }
	
	public override void DeActive()
	{
		base.DeActive();
	}

    public override void SetScreenAdapt()
    {
        if (m_UIInfo == null)
            return;

        ScreenAdapt sa = GUIRoot.Instance.GetScreenAdapt();
        if (!sa.m_bUseFullScreen
            && sa.m_bUseCameraFov)
            return;

        // The original local positions are captured once, so every later call applies the current
        // deltas to the same baseline instead of stacking offsets.
        if (!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;

            m_UI_posVec3 = m_UIInfo.m_UI_pos.transform.localPosition;
            m_Sprite_HeroInfoBGVec3 = m_UIInfo.m_Sprite_HeroInfoBG.transform.localPosition;
        }

        // The top block moves right by the horizontal delta, while the info background below moves
        // by the vertical delta.
        float fX = m_UI_posVec3.x + sa.m_fAdaptDeltaX;
        float fY = m_UI_posVec3.y;
        float fZ = m_UI_posVec3.z;
        m_UIInfo.m_UI_pos.transform.localPosition = new Vector3(fX, fY, fZ);
        
        fX = m_Sprite_HeroInfoBGVec3.x;
        fY = m_Sprite_HeroInfoBGVec3.y + sa.m_fAdaptDeltaY;
        fZ = m_Sprite_HeroInfoBGVec3.z;
        m_UIInfo.m_Sprite_HeroInfoBG.transform.localPosition = new Vector3(fX, fY, fZ);
    }

    private void Create()
    {
        // Setup runs only while BeCreate is false, and it needs the detail panel's view to exist
        // as the parent.
        if (!this.BeCreate)
        {
            FrameObj.transform.parent = Mgr.UI.GetPanel<UIHeroDetailInfo>(FrameID.FRAME_HERODETAILINFO).m_UIView.transform;            
            m_UIInfo = FrameObj.GetComponent<UI_HeroCardUI>();

            Initialization();

            SetScreenAdapt();
        }
    }

    public void FirstShow(int id)
    {
        // Heroes missing from the player's hero data are ignored, and the frame is left as it was.
        if (!UnitySystemConf.SystemData.m_heroInfos.ContainsKey(id))
        {
            return;
        }

        FrameObj.SetActive(true);
        // GetData must run first, because Show reads the name and percentages from the two
        // property components it fills.
        GetData(id);
        Show(id);
        
        CreateHeroModel();
    }

    private void Show(int id)
    {
        m_UIInfo.m_Label_lv.text = ("Lv." + UnitySystemConf.SystemData.m_heroInfos[id].m_heroLevel.ToString());
        CData_Hero_Element element = CData_Hero.GetInstance().GetValue_ByID(id);
        if (!element.GetError())
        {
            // The star logo sprite name is built from the config value, and the badge is hidden
            // for the main hero.
            m_UIInfo.m_Sprite_HeroRate.spriteName = "HeroLogoStar" + element.m_StarHeroLogo;
            m_UIInfo.m_Sprite_HeroRate.gameObject.SetActive(id != Data_HeroProperty.MainHeroID);
        }
            

        int quality = UnitySystemConf.SystemData.m_heroInfos[id].m_heroQuality;
        string qualitycolor = StaticMethod.QualityColor(quality);
        // QualityColor yields an NGUI colour tag and "[-]" closes it, so only the name is tinted.
        m_UIInfo.m_Label_name.text = qualitycolor + m_basePro.heroName + "[-]";

        string qualityName = "HeroQuality" + StaticMethod.GetQualityColor(quality);
        m_UIInfo.m_Label_Title.text = qualitycolor + DataHelper.GetValue_ByIndex_AttributeName(qualityName).m_Name + "[-]";

        string nationName = "Nation" + element.m_Nation;
        m_UIInfo.m_Label_Nation.text = DataHelper.GetValue_ByIndex_AttributeName(nationName).m_Name;

        // The sign sprite is cleared first, so a hero without a config row shows none; it is set
        // at the end of Show when the row exists.
        string heroSingIcon = string.Empty;
        m_UIInfo.m_Sprite_HeroSing.spriteName = heroSingIcon;

        RefreshExpBar();

        // Each slot sums the base and added percentage and truncates, so 12.5 + 3.8 gives 16.
        m_stairPro[0] = (int)(m_basePro.m_HpPer + m_addPro.m_HpPer);
        m_stairPro[1] = (int)(m_basePro.m_AttPer + m_addPro.m_AttPer);
        m_stairPro[2] = (int)(m_basePro.m_LightDefPer + m_addPro.m_LightDefPer);
        m_stairPro[3] = (int)(m_basePro.m_DarkDefPer + m_addPro.m_DarkDefPer);

        m_UIInfo.m_Label_Ability.text = Data_HeroProperty.GetData().m_Data[id].GetFinalAbility().ToString();

        // Integer division maps quality to a halo tier: quality 35 loads "common_guangquan3".
        int count = UnitySystemConf.SystemData.m_heroInfos[id].m_heroQuality / 10;
        string effect1 = "common_guangquan"+count;        
        // Both loads are asynchronous, and their callbacks read m_heroId when they fire rather
        // than the id passed to Show.
        Game.ResourceManager.Instance.AddTaskLoad(effect1, ShowQualityEffect);

        Game.ResourceManager.Instance.AddTaskLoad(this._effectName, ShowStar);

        CData_Hero_Element element2 = CData_Hero.GetInstance().GetValue_ByID(id);

        if (element2.GetError())
        {
            return;
        }

        // Camp type 1 picks the dark logo set, and any other camp picks the light set.
        string heroSingIcon2 = (element2.m_CampType != 1) ? "herologolight_" + element2.m_HeroSing : "herologodark_" + element2.m_HeroSing;

        m_UIInfo.m_Sprite_HeroSing.spriteName = heroSingIcon2;
    }

    private void playStarNew()
    {
        // The old stage is recorded only for the hero named by nHeroID, and then the stars are
        // redrawn from the current stage.
        if (this.m_heroId == nHeroID)
        {
            nHeroOldStage = UnitySystemConf.SystemData.m_heroInfos[this.m_heroId].m_heroStage;
        }

        Game.ResourceManager.Instance.AddTaskLoad(this._effectName, ShowStar); 
    }

    public void CreateHeroModel()
    {
        // A non-main hero with any entry, loaded or pending, is left alone. The main hero is
        // skipped only while its load is pending, so a loaded model can be checked against the
        // current fashion.
        if (m_model.ContainsKey(this.m_heroId)
            && (this.m_heroId != Data_HeroProperty.MainHeroID || !m_model[this.m_heroId]))
        {
            return;
        }
        // The null placeholder marks the load as pending, so repeated calls do not queue duplicate
        // loads.
        if (!m_model.ContainsKey(this.m_heroId))
            m_model.Add(this.m_heroId, null);

        CData_Hero_Element heroEle = CData_Hero.GetInstance().GetValue_ByID(this.m_heroId);
        string unitName = heroEle.m_UnitName;
        if (this.m_heroId == Data_HeroProperty.MainHeroID)
        {
            // The main hero's model comes from the equipped fashion suit when that suit id has a
            // config row; otherwise it comes from the hero config.
            CData_Suit_Element val = CData_Suit.GetInstance().GetValue_BySuitID((int)UnitySystemConf.SystemData.m_stFashion.m_ucFashionID);

            if (!val.GetError())
            {
                unitName = val.m_UnitName;
            }

            // A loaded model whose name lacks the wanted unit name is destroyed and its entry
            // reset to pending so the new model can be created. When the name matches, the load
            // below still runs, but CreatModel drops it because the entry is already filled.
            if (m_model[this.m_heroId] && !m_model[this.m_heroId].name.Contains(unitName))
            {
                GameObject.Destroy(m_model[this.m_heroId]);
                m_model[this.m_heroId] = null;
            }
        }

        // The id is captured so the callback can tell whether the player switched heroes during
        // the load. If so, the stale pending entry is removed, letting a later visit load again.
        int loadHeroId = this.m_heroId;
        Game.ResourceManager.Instance.AddTaskLoad(unitName, delegate(UnityEngine.Object obj)
        {
            if (loadHeroId == this.m_heroId)
            {
                CreatModel(obj);
            }
            else if (m_model.ContainsKey(loadHeroId) && m_model[loadHeroId] == null)
            {
                m_model.Remove(loadHeroId);
            }
        });
    }

    //加载模型
    void CreatModel(UnityEngine.Object obj)
    {
        if (!obj)
            return;

        // The result is dropped if DeleteModel cleared the entry or a model already exists. A late
        // load after the hero has changed is dropped before it reaches here.
        if (!m_model.ContainsKey(this.m_heroId) || m_model[this.m_heroId] != null)
            return;

        CData_Hero_Element heroEle = CData_Hero.GetInstance().GetValue_ByID(this.m_heroId);

        float modelScale = heroEle.m_Modelcicun;
        Vector3 modelRotateV3 = new Vector3(0, heroEle.m_Model360, 0);

        string actionName = string.Empty;
        if (this.m_heroId == Data_HeroProperty.MainHeroID)
        {
            actionName = "city_idle";
        }
        else
        {
            actionName = "city_idle";
        }

        // The model is spawned far off-screen, then reparented under the model anchor and reset to
        // the anchor's origin further down.
        GameObject go = GameObject.Instantiate(obj, new Vector3(10000f,10000f,0), Quaternion.Euler(modelRotateV3)) as GameObject;
        bool bReplace = false;
        foreach (AnimationState state in go.animation)
        {
            if (state.name == actionName)
            {
                bReplace = true;
                break;
            }
        }
        if (!bReplace)
            actionName = "city_idle";

        StaticMethod.ModelAction(go, actionName);
        go.name = heroEle.m_Name+obj.name;
        go.transform.localScale = Vector3.one *modelScale;

        // The whole hierarchy, inactive children included, is moved to the GameUI layer.
        Transform[] tr = go.GetComponentsInChildren<Transform>(true);

        for (int i = 0; i < tr.Length; ++i)
        {
            tr[i].gameObject.layer = (int)GameLayer.GameUI;
        }

        go.transform.rotation = Quaternion.Euler(modelRotateV3);

        // The detail panel's previous model is disabled, and this one becomes its m_curModel,
        // which RotateHero turns.
        UIHeroDetailInfo detailInfo = Mgr.UI.GetPanel<UIHeroDetailInfo>(FrameID.FRAME_HERODETAILINFO);
        detailInfo.DisableModel();
        detailInfo.m_curModel = go;

        go.transform.parent = m_heroPos;
        go.transform.localPosition = Vector3.zero;

		// When the detail panel's background exists, the model's render order is set to draw in
		// front of it.
		if( detailInfo.m_UIInfo && detailInfo.m_UIInfo.m_Sprite_bg )
		{
			ChangeRenderQueue.SetGoBeforeTarget(go, detailInfo.m_UIInfo.m_Sprite_bg);
		}

        // Filling the entry ends the pending state, and later results for this hero are then
        // dropped.
        m_model[this.m_heroId] = go;

        // A model that finishes loading after the card was hidden stays hidden.
        if (!m_UIInfo.gameObject.activeSelf)
        {
            go.SetActive(false);
        }
    }

    /// <summary>
    /// Clearing the map also discards any load still in flight, since CreatModel needs an entry for
    /// the current hero.
    /// </summary>
    public void DeleteModel()
    {
        foreach (KeyValuePair<int, GameObject> kvp in m_model)
        {
            GameObject.Destroy(kvp.Value);
        }

        m_model.Clear();
    }

    void ShowQualityEffect(UnityEngine.Object obj)
    {
        // The tier is recomputed from the current hero. An existing halo of the same tier is kept,
        // while one of another tier is destroyed and replaced.
        int count = UnitySystemConf.SystemData.m_heroInfos[m_heroId].m_heroQuality / 10;

        if (m_effect_quality)
        {
            if (!m_effect_quality.name.Contains(count.ToString()))
            {
                GameObject.Destroy(m_effect_quality);
                m_effect_quality = null;
            }
            else
            {
                return;
            }
        }

        if (obj == null)
        {
            return;
        }
        // The halo is tilted -15 degrees on x, placed 6 units below the model anchor, and drawn in
        // front of the info background.
        m_effect_quality = GameObject.Instantiate(obj, m_UIInfo.m_heropos.transform.position, Quaternion.Euler(new Vector3(-15, 0, 0))) as GameObject;
		m_effect_quality.transform.parent = m_UIInfo.m_heropos.transform;
		m_effect_quality.transform.localPosition = new Vector3(0, -6, 0);		
		ChangeRenderQueue.SetGoBeforeTarget(m_effect_quality, m_UIInfo.m_Sprite_HeroInfoBG1);
    }

    public void SetGuangquanEffectShow(bool bShow)
    {
        if (m_effect_quality)
        {
            m_effect_quality.SetActive(bShow);
        }
    }
    void ShowStar(UnityEngine.Object obj)
    {
        if(obj == null)
        {
            return;
        }

        int hero_stage = UnitySystemConf.SystemData.m_heroInfos[m_heroId].m_heroStage;

        // Stars 0 to stage minus 1 are shown, capped at the number of positions, and the rest are
        // hidden. With stage 3 and ten positions, slots 0 to 2 show and 3 to 9 hide. Each slot's
        // effect is instantiated once and then reused.
        for (int i = 0; i < hero_stage; i++)
        {
            if (i >= m_starPos.Length)
                break;

            if (m_effect_star[i] == null)
            {
                m_effect_star[i] = GameObject.Instantiate(obj, m_starPos[i].position, Quaternion.identity) as GameObject;
                m_effect_star[i].transform.parent = m_allStar.transform;
                // This pushes the effect 350 units along local z from its star position.
                m_effect_star[i].transform.localPosition += new Vector3(0, 0, 350);
            }
            m_effect_star[i].SetActive(true);
            m_starPos[i].gameObject.SetActive(true);
			ChangeRenderQueue.SetGoBeforeTarget(m_effect_star[i], m_starPos[i].GetComponent<UIWidget>());
        }

        for (int i = hero_stage; i < m_starPos.Length; i++)
        {
            if (m_effect_star[i] != null)
            {
                m_effect_star[i].SetActive(false);
            }
            m_starPos[i].gameObject.SetActive(false);
        }
    }

    void ShowStarEx(UnityEngine.Object obj)
    {
        if (obj == null)
        {
            return;
        }

        // This draws the same way as ShowStar, but for the stage recorded in nHeroOldStage instead
        // of the current one.
        int hero_stage = nHeroOldStage;

        for (int i = 0; i < hero_stage; i++)
        {
            if (m_effect_star[i] == null)
            {
                m_effect_star[i] = GameObject.Instantiate(obj, m_starPos[i].position, Quaternion.identity) as GameObject;
                m_effect_star[i].transform.parent = m_allStar.transform;
                m_effect_star[i].transform.localPosition += new Vector3(0, 0, 350);
            }
            m_effect_star[i].SetActive(true);
            m_starPos[i].gameObject.SetActive(true);
            ChangeRenderQueue.SetGoBeforeTarget(m_effect_star[i], m_starPos[i].GetComponent<UIWidget>());
        }

        for (int i = hero_stage; i < m_starPos.Length; i++)
        {
            if (m_effect_star[i] != null)
            {
                m_effect_star[i].SetActive(false);
            }
            m_starPos[i].gameObject.SetActive(false);
        }
    }

    public void RefreshExpBar()
    {
        int type = 2;
        if (m_heroId == Data_HeroProperty.MainHeroID)
        {
            type = 1;
        }
        CData_Exp_Element curElement = CData_Exp.GetInstance().GetValue_BytypeAndLevel(type, UnitySystemConf.SystemData.m_heroInfos[this.m_heroId].m_heroLevel);
        CData_Exp_Element nextElement = CData_Exp.GetInstance().GetValue_BytypeAndLevel(type, UnitySystemConf.SystemData.m_heroInfos[this.m_heroId].m_heroLevel+1);
        int needExp = 0;
        // A next-level row with level 0 counts as missing, so at the top level needExp stays 0 and
        // the bar is full. Otherwise thresholds 100 and 250 with 160 experience give (160 - 100) /
        // 150 = 0.4.
        if (nextElement.m_Level != 0)
        {
            needExp = nextElement.m_NeedExp - curElement.m_NeedExp;
        }
        if (needExp == 0)
        {
            m_UIInfo.m_ProgressBar_exp.value = 1;
        }
        else
            m_UIInfo.m_ProgressBar_exp.value = (float)(UnitySystemConf.SystemData.m_heroInfos[this.m_heroId].m_heroExp-curElement.m_NeedExp) / ((float)needExp);
    }

    private void GetData(int id)
    {
        // The hero must be a key in the property table. Count runs after each copy and before Show
        // reads the components.
        Class_HeroProperty property = Data_HeroProperty.GetData().m_Data[id];
        property.CopyToBase(m_basePro);
        m_basePro.Count();
        property.CopyToAdd(m_addPro);
        m_addPro.Count();
    }
    //刷新装备
    public void Refresh_EquipUp(int m_heroId, int index)
    {
        // Each Refresh_ method keeps the same order: recompute the shared record for the change
        // type, copy it into both components and count, redraw, then refresh the info subpanel
        // only if it is active. The parameter hides the field of the same name, so the record and
        // labels use the argument while the experience bar and effects use the field.
        Class_HeroProperty property = Data_HeroProperty.GetData().m_Data[m_heroId];
        property.RefreshData(Class_HeroProperty.Enum_RefreshType.EquipUp);
        property.CopyToBase(m_basePro);
        m_basePro.Count();
        property.CopyToAdd(m_addPro);
        m_addPro.Count();
        Show(m_heroId);
        if (m_UIHeroInfo != null)
        {
            if (m_UIHeroInfo.gameObject.activeSelf)
            {
                m_UIHeroInfo.RefreshAdd();
            }
        }
    }
    //刷新装备
    public void Refresh_WearEquip(int m_heroId, int index)
    {
        Class_HeroProperty property = Data_HeroProperty.GetData().m_Data[m_heroId];
        property.RefreshData(Class_HeroProperty.Enum_RefreshType.WearEquip, index);
        property.CopyToBase(m_basePro);
        m_basePro.Count();
        property.CopyToAdd(m_addPro);
        m_addPro.Count();
        Show(m_heroId);
        if (m_UIHeroInfo != null)
        {
            if (m_UIHeroInfo.gameObject.activeSelf)
            {
                m_UIHeroInfo.RefreshAdd();
            }
        }
    }
    //刷新进化
    public void Refresh_Evolution(int m_heroId)
    {
        Class_HeroProperty property = Data_HeroProperty.GetData().m_Data[m_heroId];
        // Evolution refreshes the info subpanel's quality and base values rather than its added
        // values.
        property.RefreshData(Class_HeroProperty.Enum_RefreshType.Evolution);
        property.CopyToBase(m_basePro);
        m_basePro.Count();
        property.CopyToAdd(m_addPro);
        m_addPro.Count();
        Show(m_heroId);
        if (m_UIHeroInfo != null)
        {
            if (m_UIHeroInfo.gameObject.activeSelf)
            {
                m_UIHeroInfo.RefreshHeroQuality();
                m_UIHeroInfo.RefreshBase();
            }
        }
    }
    //刷新强化
    public void Refresh_Intensify(int m_heroId, int index)
    {
        Class_HeroProperty property = Data_HeroProperty.GetData().m_Data[m_heroId];
        property.RefreshData(Class_HeroProperty.Enum_RefreshType.Intensify, index);
        property.CopyToBase(m_basePro);
        m_basePro.Count();
        property.CopyToAdd(m_addPro);
        m_addPro.Count();
        Show(m_heroId);
        if (m_UIHeroInfo != null)
        {
            if (m_UIHeroInfo.gameObject.activeSelf)
            {
                m_UIHeroInfo.RefreshAdd();
            }
        }
    }

    //刷新技能加成
    public void Refresh_SkillLvUp(int m_heroId, int index)
    {
        Class_HeroProperty property = Data_HeroProperty.GetData().m_Data[m_heroId];
        property.RefreshData(Class_HeroProperty.Enum_RefreshType.SkillLVUp, index);
        property.CopyToBase(m_basePro);
        m_basePro.Count();
        property.CopyToAdd(m_addPro);
        m_addPro.Count();
        Show(m_heroId);
        if (m_UIHeroInfo != null)
        {
            if (m_UIHeroInfo.gameObject.activeSelf)
            {
                m_UIHeroInfo.RefreshAdd();
            }
        }
    }

    public void ReFreshAllPro(int heroId)
    {
        // This redraws from the current component values without recomputing the property record.
        Show(heroId);
        if (m_UIHeroInfo != null)
        {
            if (m_UIHeroInfo.gameObject.activeSelf)
            {
                m_UIHeroInfo.RefreshBase();
                m_UIHeroInfo.RefreshAdd();
            }
        }
    }
    //打开经验列表
    public void AddExp(GameObject go)
    {
        HeroExpListData temp;
        temp.mID = this.m_heroId;
        temp.EatExpType = Enum_EatExpType.Hero;
        Mgr.UI.Active(FrameID.FRFRAME_HEROEATEXP, temp);
    }

    public void RefreshRender()
    {
    }

    public void RotateHero(GameObject go, Vector2 delta)
    {
        // A horizontal drag turns the model the opposite way around the world up axis, so a drag
        // of +5 rotates it by -5 degrees. A zero drag does nothing.
        float angle = delta.x * -1;
        if (angle != 0)
        {
            GameObject mode = Mgr.UI.GetPanel<UIHeroDetailInfo>(FrameID.FRAME_HERODETAILINFO).m_curModel;
            if (mode)
            {
                mode.transform.Rotate(Vector3.up * angle);
            }
        }
    }
                
    private void Initialization()//初始化方法
    {
        // The two HeroProperty components are added to prefab children each time this runs, so it
        // must run once per frame object.
        m_basePro = m_UIInfo.m_basePro.AddComponent<HeroProperty>();
        m_addPro = m_UIInfo.m_addPro.AddComponent<HeroProperty>();
        m_heroPos = m_UIInfo.m_heropos.transform;
        int FunLevel=0;
        CData_ParameterConfig_Element StarCountData=CData_ParameterConfig.GetInstance().GetValue_ByIndex("MaxStageLevel");
        // The star slot count comes from the MaxStageLevel config value. It must parse to at least
        // 10, because ten positions are filled by index, and a failed parse leaves 0.
        int.TryParse(StarCountData.m_Value, out FunLevel);

        m_starPos = new Transform[FunLevel];
        m_starPos[0] = m_UIInfo.m_Sprite_starpos0.transform;
        m_starPos[1] = m_UIInfo.m_Sprite_starpos1.transform;
        m_starPos[2] = m_UIInfo.m_Sprite_starpos2.transform;
        m_starPos[3] = m_UIInfo.m_Sprite_starpos3.transform;
        m_starPos[4] = m_UIInfo.m_Sprite_starpos4.transform;
        m_starPos[5] = m_UIInfo.m_Sprite_starpos5.transform;
        m_starPos[6] = m_UIInfo.m_Sprite_starpos6.transform;
        m_starPos[7] = m_UIInfo.m_Sprite_starpos7.transform;
        m_starPos[8] = m_UIInfo.m_Sprite_starpos8.transform;
        m_starPos[9] = m_UIInfo.m_Sprite_starpos9.transform;

        m_star = new UISprite[10];
        m_star[0] = m_UIInfo.m_Sprite_starpos0;
        m_star[1] = m_UIInfo.m_Sprite_starpos1;
        m_star[2] = m_UIInfo.m_Sprite_starpos2;
        m_star[3] = m_UIInfo.m_Sprite_starpos3;
        m_star[4] = m_UIInfo.m_Sprite_starpos4;
        m_star[5] = m_UIInfo.m_Sprite_starpos5;
        m_star[6] = m_UIInfo.m_Sprite_starpos6;
        m_star[7] = m_UIInfo.m_Sprite_starpos7;
        m_star[8] = m_UIInfo.m_Sprite_starpos8;
        m_star[9] = m_UIInfo.m_Sprite_starpos9;

        m_stairPro = new int[4];
        // There is one lazily filled star effect slot per star position, kept parallel to
        // m_starPos.
        m_effect_star = new GameObject[FunLevel];
        m_allStar = m_UIInfo.m_AllStarPos;
        m_effect_card1 = new GameObject[5];
        m_effect_card2 = new GameObject[5];

        UIEventListener.Get(m_UIInfo.m_SlideArea.gameObject).onDrag = RotateHero;
        m_UIInfo.m_Sprite_HeroRateBG.gameObject.SetActive(false);
        // The star badge shows its tip background only while it is pressed.
        UIEventListener.Get(m_UIInfo.m_Sprite_HeroRate.gameObject).onPress =OnShowTip;
        // This turns literal "/n" sequences in the tip text into real line breaks.
        m_UIInfo.m_HeroRateText.text= m_UIInfo.m_HeroRateText.text.Replace("/n","\n");
    }
    void OnShowTip(GameObject go, bool bIsPress)
    {
        m_UIInfo.m_Sprite_HeroRateBG.gameObject.SetActive(bIsPress);
    }
}

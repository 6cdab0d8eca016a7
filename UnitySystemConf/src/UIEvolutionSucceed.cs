/*
 * Shows the result panel after a hero's quality rises. Active stores the hero ID, and
 * ActiveComplete builds the view once and then refreshes it. RefreshShow closes the resource bar
 * and fills the title, the stat gains, an optional skill block, a borrowed hero model, the
 * relationship rows and a fireworks effect. It also starts a 2-second coroutine that reveals the
 * close and share buttons. It works out which summons now match their needed-hero quality, and
 * Update opens the summon halo panel for them after the same 2-second delay. DeActive hands the
 * model back to the hero card panel, destroys the created effects and rows, and clears the
 * relation lists.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using ResMgr;
using Game;

class UIEvolutionSucceed : UIBasePanel
{
    public UI_EvolutionSucceedUI m_UIInfo = null;
    /// <summary>
    /// Eight stat-gain labels, built in Initialization and filled in order by ShowView.
    /// </summary>
    public UILabel[] m_add_Grow;
    public UISprite[] m_effectPos = null;                                                       //特效位置
    /// <summary>
    /// Quality level whose HeroQuality row carries the evolution skill; ShowView shows the skill
    /// block when the new quality is one above it, that is 40.
    /// </summary>
    private readonly int nQualityMaxLv = 39;
    /// <summary>
    /// One fireworks instance per entry of m_effectPos; instances persist across activations and
    /// are only created when a slot is empty or destroyed.
    /// </summary>
    public UnityEngine.GameObject[] m_effect = new UnityEngine.GameObject[2];                     //进化特效
    private string _effectName = "common_ui_yanhua";
    /// <summary>
    /// Prefix for the title background sprite; ShowBGColor appends the quality tier.
    /// </summary>
    private string _effectBgName = "gacha__bg_";

    public GameAllEx m_GameAllEx;
    public UIMainCity m_UIMainCity;
    //主角模型
    public UnityEngine.GameObject m_heroModel;                                                    //进化后模型
    /// <summary>
    /// Quality ring around the model; ShowQualityEffect replaces it when the main hero's tier
    /// changes, and DeActive destroys it.
    /// </summary>
    public UnityEngine.GameObject m_effect_quality;
    //是否开启升级按钮
    public bool bLorderUp = false;

    /// <summary>
    /// Hero whose evolution is shown, taken from the Active argument; nearly every lookup below
    /// indexes by it, so it must exist in m_heroInfos.
    /// </summary>
    private int m_heroId = 0;

    /// <summary>
    /// While _beSummonHaloUp is set, _curDelayTime accumulates frame time towards _delayTime (2 s).
    /// _haloUpPet holds the summon IDs later passed to the halo panel, and RefreshSummonHaloUp
    /// resets all three.
    /// </summary>
    private float _curDelayTime = 0f;
    private float _delayTime = 2f;
    private bool _beSummonHaloUp = false;
    private List<int> _haloUpPet = new List<int>();

    //武将关系列表信息
    Dictionary<int, int[]> m_roleRelIdList = new Dictionary<int, int[]>();
    //生成的武将关系列表
    List<UnityEngine.GameObject> m_RelPrefabList = new List<UnityEngine.GameObject>();

    public UIEvolutionSucceed(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }

    /// <summary>
    /// arg must be a boxed int hero ID, otherwise the unboxing cast throws.
    /// </summary>
    public override void Active(object arg)
    {
        m_heroId = (int)arg;

        base.Active(arg);
    }

    /// <summary>
    /// Create runs before base.ActiveComplete and RefreshShow, so m_UIInfo and the label arrays
    /// exist before anything is filled.
    /// </summary>
    protected override void ActiveComplete()
    {
        Create();

        base.ActiveComplete();

        RefreshShow();
    }

    /// <summary>
    /// One-time setup guarded by BeCreate: binds the UI component, parents it under the hero
    /// evolution panel's UI and wires the buttons.
    /// </summary>
    private void Create()
    {
        if (BeCreate == false)
        {
            m_UIInfo = FrameObj.GetComponent<UI_EvolutionSucceedUI>();

            m_UIInfo.transform.parent = Mgr.UI.GetPanel<UIHeroEvolutionNew>(FrameID.FRAME_HEROEVOLUTIONNEW).m_UIInfo.transform;

            Initialization();


            UIEventListener.Get(m_UIInfo.m_Button_Share).onClick = OnShare;
        }
    }

    /// <summary>
    /// With ShareSettingOpen set to 0 the share button stays hidden; otherwise it follows bShow,
    /// and it is always hidden during iOS review. If the parameter lookup reports an error the
    /// button is left as it was, and a non-numeric value makes int.Parse throw.
    /// </summary>
    private void ShowShareBtn(bool bShow)
    {
        CData_ParameterConfig_Element paraValue = CData_ParameterConfig.GetInstance().GetValue_ByIndex("ShareSettingOpen");
        if( !paraValue.GetError() )
        {
            int shareSetting = int.Parse(paraValue.m_Value);
            bool boolShow = (shareSetting == 0) ? false : bShow;
            m_UIInfo.m_Button_Share.SetActive( boolShow && !InitServerConfig.bIosReview );
        }
    }

    private void OnShare(GameObject go)
    {
        // Requests share text, passing this hero's current quality as a parameter.
        GameAllEx.Instance.GetShareText(30003, (int)UnitySystemConf.SystemData.m_heroInfos[m_heroId].m_heroQuality, 0);
    }

    private void RefreshShow()
    {
        // The resource bar stays closed while this panel is open; ClosedView reopens it.
        Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).Close();
        ShowView();

        // The coroutine runs on Mgr.Instance. The close and share buttons are hidden right after
        // it starts, so they appear only when it resumes after 2 s.
        Mgr.Instance.StartCoroutine(CalTime());

        m_UIInfo.m_Button_closed.SetActive(false);
        ShowShareBtn(false);

        //sound
        CData_Hero_Element hero_Ele = CData_Hero.GetInstance().GetValue_ByID(m_heroId);
        // The hero's get sound plays only when its hero row exists.
        if (!hero_Ele.GetError())
        {
            MusicPlayer.StartPlayMusic(hero_Ele.m_HeroGetSound, false, 1f, true);
        }

        RefreshSummonHaloUp();
    }

    /// <summary>
    /// Finds summons whose level-1 row needs this hero. Among the active ones, it keeps those whose
    /// owned needed heroes' summed quality tier exactly equals an m_HeroQualityValue.
    /// </summary>
    private void RefreshSummonHaloUp()
    {
        _curDelayTime = 0f;
        _beSummonHaloUp = false;

        List<int> UpPetInfo = new List<int>();
        _haloUpPet.Clear();

        Dictionary<int, CCSMsgResponsePetInfo.PetInfo> SummonInfo = LeadSummon.Instance().m_SummonInfo;
        int[] key = new int[SummonInfo.Count];
        SummonInfo.Keys.CopyTo(key, 0);
        for (int i = 0; i < key.Length; i++)
        {
            // The level-1 row's m_NeedHero decides whether a summon involves this hero at all.
            CData_Pet_Element petElement_AttLv1 = CData_Pet.GetInstance().GetValue_ByPetIDAndAttLv(key[i], 1);
            int[] NeedHero = petElement_AttLv1.m_NeedHero;

            for (int j = 0; j < NeedHero.Length; j++)
            {
                if (NeedHero[j] == m_heroId)
                {
                    UpPetInfo.Add(key[i]);
                    break;
                }
            }
        }

        for (int i = 0; i < UpPetInfo.Count; i++)
        {
            bool beActive = LeadSummon.Instance().GetPetActive(UpPetInfo[i]);
            if (!beActive)
            {
                continue;
            }

            Dictionary<int, CData_Pet_Element> valueDic = CData_Pet.GetInstance().GetValue_ByPetID(UpPetInfo[i]);

            //max evo
            CData_Pet_Element bestEvo = new CData_Pet_Element();
            // The tier sum uses the level-1 needed-hero list, and heroes the player does not own
            // add nothing. For example, owned needed heroes at quality 25 and 31 give 2 + 3 = 5.
            // valueDic must contain key 1, or the indexer throws.
            CData_Pet_Element petEle_1 = valueDic[1];
            int heroQualityNum = 0;
            foreach (int heroID in petEle_1.m_NeedHero)
            {
                if (UnitySystemConf.SystemData.m_heroInfos.ContainsKey(heroID) == true)
                {
                    heroQualityNum += UnitySystemConf.SystemData.m_heroInfos[heroID].m_heroQuality / 10;
                }
            }
            // Walks the rows in dictionary order and stops at the first whose m_HeroQualityValue
            // reaches the sum; if none does, bestEvo ends as the last row. With rows 4, 5, 6 and a
            // sum of 5, it stops at 5.
            foreach (CData_Pet_Element item in valueDic.Values)
            {
                bestEvo = item;
                if (item.m_HeroQualityValue >= heroQualityNum)
                {
                    break;
                }
            }

            // Only an exact hit counts: with rows 4 and 6 and a sum of 5, the walk stops at 6 and
            // the summon is not added.
            if (bestEvo.m_HeroQualityValue == heroQualityNum) //符合创建条件
            {
                _haloUpPet.Add(UpPetInfo[i]);
                _beSummonHaloUp = true;
            }
        }
    }

    /// <summary>
    /// Called each frame from Update. It fires only once, because the flag is cleared before the
    /// halo panel opens with _haloUpPet.
    /// </summary>
    private void DelayShowSummonHaloUp()
    {
        if (_beSummonHaloUp)
        {
            _curDelayTime += Time.deltaTime;
            if (_curDelayTime >= _delayTime)
            {
                _beSummonHaloUp = false;
                Mgr.UI.Active(FrameID.FRAME_SUMMONHALOUP, _haloUpPet, true, eUIPrioType.Prio_Default);
            }
        }
    }

    public override void Update()
    {
        base.Update();
        DelayShowSummonHaloUp();
    }

    public IEnumerator CalTime()
    {
        yield return new WaitForSeconds(2.0f);
        m_UIInfo.m_Button_closed.SetActive(true);
        ShowShareBtn(true);
    }

    private void ShowBGColor(int nQuaLv)
    {
        UISprite SpriteBG = m_UIInfo.m_Sprite_TitleText.gameObject.GetComponent<UISprite>();
        if (SpriteBG != null)
        {
            // The sprite is picked by quality tier; for example, quality 35 gives gacha__bg_3.
            SpriteBG.spriteName = _effectBgName + nQuaLv;
        }
    }

    public void ShowView()
    {
        //----------标题图片，武将身份品质显示列表-------
        int nQuality = UnitySystemConf.SystemData.m_heroInfos[m_heroId].m_heroQuality;
        ShowBGColor(nQuality / 10);
        //---standard color----
        int nQuaColor = StaticMethod.GetQualityColor(nQuality);
        // The title icon index is the quality colour minus one, appended to the fixed prefix.
        m_UIInfo.m_Sprite_RoleTitle.spriteName = "heromain_yy_tupoicon1000" + (nQuaColor - 1);
        string strAttName = string.Empty;
        // The name key is the quality rounded down to a multiple of ten, so 35 gives
        // HeroQuality30. If the key is missing, all three labels get an empty string.
        CData_AttributeName_Element attEle_Name = DataHelper.GetValue_ByIndex_AttributeName("HeroQuality" + nQuality / 10 * 10);
        if (!attEle_Name.GetError())
        {
            strAttName = attEle_Name.m_Name;
        }
        m_UIInfo.m_Label_Evolution1.text = strAttName;
        m_UIInfo.m_Label_Evolution2.text = strAttName;
        m_UIInfo.m_Label_QualityLVText.text = strAttName;

        //----进化属性值-----
        Dictionary<int, CData_HeroQuality_Element> byIdDics = CData_HeroQuality.GetInstance().GetValue_ByID(m_heroId);
        CData_HeroQuality_Element oldHeroQuality = new CData_HeroQuality_Element();
        CData_HeroQuality_Element newHeroQuality = new CData_HeroQuality_Element();
        // After the loop, newHeroQuality is the row whose m_QualityLv equals the current quality,
        // and oldHeroQuality is the row enumerated just before it. With no match, or a match on
        // the first row, one of them stays freshly constructed; if GetError reports either one,
        // ShowView stops after the warning.
        foreach (CData_HeroQuality_Element item in byIdDics.Values)
        {
            if (nQuality == item.m_QualityLv)
            {
                newHeroQuality = item;
                break;
            }
            oldHeroQuality = item;
        }
        if (newHeroQuality.GetError() || oldHeroQuality.GetError())
        {
            ILog.WarnFormat("heroquality.csv error,cannot find lv.{0}", nQuality);
            return;
        }
        int EndShowIndex = 0;
        string showString = string.Empty;
        Dictionary<int, float> showdic = new Dictionary<int, float>(); //有几个

        // Compares all 40 attribute slots. Each non-zero difference takes the next of the eight
        // m_add_Grow labels.
        for (int i = 0; i < 40; i++)
        {
            float old_attr = oldHeroQuality.m_EnumAttr[i];
            float new_attr = newHeroQuality.m_EnumAttr[i];

            // The gain is truncated to a whole number before the zero test, so differences below 1
            // are not shown.
            float add_attr = (int)(new_attr - old_attr);
            if (add_attr == 0)
            {
                continue;
            }

            string string_AttributeName = string.Empty;
            string strSuffix = string.Empty;
            string attColor = string.Empty;
            #region replace//不显示装甲物免魔免百分比
            // Light and dark defence, flat or percentage, share one line under a combined name:
            // whichever index comes first is recorded in showdic, and its partner is skipped.
            if (showdic.ContainsKey(i) == false)
            {
                if (i == (int)CData_HeroQuality_Element.emAttr.EA_DarkDef)
                {
                    //如果显示了物免,不显示装甲,反之亦然
                    if (showdic.ContainsKey((int)CData_HeroQuality_Element.emAttr.EA_LightDef))
                    {
                        continue;
                    }
                    string_AttributeName = "BothDef";
                }
                if (i == (int)CData_HeroQuality_Element.emAttr.EA_LightDef)
                {
                    if (showdic.ContainsKey((int)CData_HeroQuality_Element.emAttr.EA_DarkDef))
                    {
                        continue;
                    }
                    string_AttributeName = "BothDef";
                }

                if (i == (int)CData_HeroQuality_Element.emAttr.EA_LightDefPer)
                {
                    if (showdic.ContainsKey((int)CData_HeroQuality_Element.emAttr.EA_DarkDefPer))
                    {
                        continue;
                    }
                    string_AttributeName = "BothDefPer";
                }
                if (i == (int)CData_HeroQuality_Element.emAttr.EA_DarkDefPer)
                {
                    if (showdic.ContainsKey((int)CData_HeroQuality_Element.emAttr.EA_LightDefPer))
                    {
                        continue;
                    }
                    string_AttributeName = "BothDefPer";
                }
                //end

                showdic.Add(i, add_attr);
            }
            #endregion
            // Percentage attributes are stored in tenths, so a difference of 25 is shown in yellow
            // as +2.5%. Other attributes are green and unscaled.
            if (i == (int)CData_HeroQuality_Element.emAttr.EA_HpPer || i == (int)CData_HeroQuality_Element.emAttr.EA_DarkDefPer
                   || i == (int)CData_HeroQuality_Element.emAttr.EA_AttPer || i == (int)CData_HeroQuality_Element.emAttr.EA_LightDefPer)
            {
                attColor = "[f9dc3e]";
                add_attr /= 10;
                strSuffix = "%";
            }
            else
            {
                attColor = "[3eff00]";
            }
            if (string_AttributeName == string.Empty)
            {
                // The default key is the enum name without its first three characters, for example
                // EA_HpPer becomes HpPer. The key is then looked up for the display name.
                string_AttributeName = ((CData_HeroQuality_Element.emAttr)i).ToString().Substring(3); //枚举名称
            }
            string_AttributeName = DataHelper.GetValue_ByIndex_AttributeName(string_AttributeName).m_Name; //枚举名称

            // Builds an NGUI colour tag, the name, +gain, the suffix and the closing [-]. The same
            // text is collected line by line for the floating numbers.
            string showAttName = attColor + string_AttributeName + "+" + add_attr + strSuffix + "[-]";
            m_add_Grow[EndShowIndex].text = showAttName;
            EndShowIndex++;
            showString += showAttName + "\n";
        }
        //----
        PlayNumberEffect(m_UIInfo.m_HeroAddPos.transform, showString);
        //-----
        for (int i = EndShowIndex; i < m_add_Grow.Length; i++) //清空
        {
            m_add_Grow[i].text = string.Empty;
        }

        //---------主角进化技和关系list显示---------
        if (m_heroId != Data_HeroProperty.MainHeroID && (nQualityMaxLv == nQuality - 1))
        {
            m_UIInfo.m_GameObject_SkillPos.SetActive(true);
            SetSkillInfo();
        }
        //----------英雄模型----------
        ShowHeroModel();

        //----------武将关系--------
        SetRelListData();


        // ShowEffect is the load callback that places the fireworks.
        Game.ResourceManager.Instance.TryGetResObj(_effectName, ShowEffect, null, true, true);
    }

    //显示进化技能
    private void SetSkillInfo()
    {
        // Labels are cleared first, so a missing hero or skill row leaves them blank instead of
        // keeping the previous hero's text.
        m_UIInfo.m_Label_DecS.text = string.Empty;
        m_UIInfo.m_Label_SkillName2.text = string.Empty;
        m_UIInfo.m_Label_SkillName1.text = string.Empty;
        CData_Hero_Element hero_Element = CData_Hero.GetInstance().GetValue_ByID(m_heroId);
        if (!hero_Element.GetError())
        {
            CData_Skill_Element skill_Element = CData_Skill.GetInstance().GetValue_BySkillID(hero_Element.m_UseSkill);
            if (!skill_Element.GetError())
            {
                m_UIInfo.m_Sprite_SkillIcon.spriteName = skill_Element.m_SkillIcon;
                m_UIInfo.m_Label_SkillName1.text = skill_Element.m_SkillName;
            }
        }
        // The evolution skill name and description come from the HeroQuality row at nQualityMaxLv
        // via m_PowerSkillId; the icon stays the base skill's.
        foreach (KeyValuePair<int, CData_HeroQuality_Element> item in CData_HeroQuality.GetInstance().GetValue_ByID(m_heroId))
        {
            if (item.Value.m_QualityLv == nQualityMaxLv)
            {
                CData_Skill_Element skill_Element = CData_Skill.GetInstance().GetValue_BySkillID(item.Value.m_PowerSkillId);
                if (!skill_Element.GetError())
                {
                    m_UIInfo.m_Label_SkillName2.text = skill_Element.m_SkillName;
                    m_UIInfo.m_Label_DecS.text = skill_Element.m_SkillLingYuTip;
                }
            }
        }
    }

    /// <summary>
    /// Builds one row per queued hero of each fully qualifying relation. ShowHeroModel must run
    /// first, because creating a row moves m_HeroPos back to x = 0.
    /// </summary>
    private void SetRelListData()
    {
        //武将品质和关系所需,武将相关介绍代码
        int HeroColor = StaticMethod.GetQualityColor(UnitySystemConf.SystemData.m_heroInfos[m_heroId].m_heroQuality);
        #region 第一种判断显示关系
        // The first pass records every relation ID whose member list contains this hero, keeping
        // the first member array seen per ID. m_roleRelIdList only grows here; DeActive clears it.
        foreach (KeyValuePair<int, Dictionary<int, CData_RelationShip_Element>> item in CData_RelationShip.GetInstance().GetAll())
        {
            foreach (KeyValuePair<int, CData_RelationShip_Element> item_2 in item.Value)
            {
                int[] RelaHero = item_2.Value.m_RelationHero;
                for (int i = 0; i < RelaHero.Length; i++)
                {
                    if (RelaHero[i] == m_heroId)
                    {
                        if (!m_roleRelIdList.ContainsKey(item_2.Value.m_RelationID))
                        {
                            m_roleRelIdList.Add(item_2.Value.m_RelationID, RelaHero);
                        }
                        break;
                    }
                }
            }
        }

        // A relation is shown when the player owns its master (the hero whose m_RelationShip
        // lists it) and all its members, each at least this hero's new colour. One row is created
        // for the master, then one per member.
        foreach (KeyValuePair<int, int[]> item in m_roleRelIdList)
        {
            int num = 0;
            int nAverage = 0;
            int nHeroId = 0;
            int RelId = item.Key;
            int nRandShowHeroId = 0;
            List<int> RandRelHeroId = new List<int>();
            Dictionary<int, CData_Hero_Element> AllHeroData = CData_Hero.GetInstance().GetAll();
            // Masters are heroes whose m_RelationShip lists RelId, and each owned one is queued.
            // nAverage ends as the colour of the last owned master; it stays 0 when none is owned,
            // and the relation is then dropped.
            foreach (KeyValuePair<int, CData_Hero_Element> item1 in AllHeroData)
            {
                for (int i = 0; i < item1.Value.m_RelationShip.Length; i++)
                {
                    if (item1.Value.m_RelationShip[i] == RelId)
                    {
                        if (!UnitySystemConf.SystemData.m_heroInfos.ContainsKey(item1.Value.m_ID))
                        {
                            continue;
                        }
                        nHeroId = item1.Value.m_ID;
                        nAverage = StaticMethod.GetQualityColor(UnitySystemConf.SystemData.m_heroInfos[item1.Value.m_ID].m_heroQuality);
                        RandRelHeroId.Add(nHeroId);
                    }
                }
            }

            //主角
            if (nAverage == 0)
            {
                RandRelHeroId.Clear();
            }
            else
            {
                for (int i = 0; i < item.Value.Length; i++)
                {
                    //第一种判断方式
                    if (UnitySystemConf.SystemData.m_heroInfos.ContainsKey(item.Value[i]) == true)
                    {
                        UnitySystemConf.SystemData.HeroKeyInfo curHero = UnitySystemConf.SystemData.m_heroInfos[item.Value[i]];
                        int HeroColor_2 = StaticMethod.GetQualityColor(curHero.m_heroQuality);
                        // A member counts only if owned with a colour of at least HeroColor; the
                        // master's colour test is repeated for each member.
                        if (HeroColor_2 >= HeroColor && nAverage >= HeroColor)  //第一重判断
                        {
                            num += 1;
                            RandRelHeroId.Add(item.Value[i]);
                        }
                    }
                }
                // Every member must count. For example, three members with only two owned at a
                // high enough colour give num 2, and no rows are built.
                if (num == item.Value.Length)
                {
                    num = 0;
                    for (int i = 0; i < RandRelHeroId.Count; i++)
                    {
                        nRandShowHeroId = RandRelHeroId[i];

                        //生成关系更新Prefab
                        m_UIInfo.m_GameObject_RelShipPos.SetActive(true);
                        UnityEngine.GameObject go = MonoBehaviour.Instantiate(m_UIInfo.m_GameObject_RelShip) as UnityEngine.GameObject;
                        go.SetActive(true);
                        go.transform.parent = m_UIInfo.m_GameObject_RelShipPos.transform;
                        go.transform.localScale = Vector3.one;
                        m_RelPrefabList.Add(go);
                        Dictionary<int, CData_RelationShip_Element> valueDics = CData_RelationShip.GetInstance().GetValue_ByRelationID(RelId);
                        // Row text uses the relation level equal to this hero's colour, shown
                        // against the m_RelationLv of the row keyed Count - 1 in that relation's
                        // table.
                        CData_RelationShip_Element value_RelationLv = CData_RelationShip.GetInstance().GetValue_ByRelationIDAndRelationLv(RelId, HeroColor); //HeroColor表示武将品质
                        if (!value_RelationLv.GetError())
                        {
                            UILabel label_ReLShipName = go.transform.FindChild("Label_RelShipName").GetComponent<UILabel>();
                            label_ReLShipName.text = value_RelationLv.m_RelationName;

                            UILabel label_ReLShipUp = go.transform.FindChild("Label_RelShipUp").GetComponent<UILabel>();
                            label_ReLShipUp.text = value_RelationLv.m_RelationLv.ToString() + "/" + valueDics[valueDics.Count - 1].m_RelationLv.ToString();
                        }

                        //显示图标
                        UnityEngine.GameObject heroHead = go.transform.FindChild("IconPos").gameObject;
                        // The head icon comes from the prefab pool, with a new UIherohead added to
                        // it and set to the queued hero.
                        UnityEngine.GameObject obj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_HeroHead2, heroHead);
                        UIherohead uiHerohead = obj.AddComponent<UIherohead>();
                        if (uiHerohead != null)
                        {
                            uiHerohead.SetHeroHead(nRandShowHeroId, 0, false, false);
                        }

                        //模型位置
                        m_UIInfo.m_HeroPos.transform.localPosition = new Vector3(0, m_UIInfo.m_HeroPos.transform.localPosition.y, m_UIInfo.m_HeroPos.transform.localPosition.z);
                    }
                    RandRelHeroId.Clear();
                }
            }
        }
        //---关系位置---
        for (int i = 0; i < m_RelPrefabList.Count; i++)
        {
            // Rows stack downward from y 235 in steps of 105: 235, 130, 25, and so on.
            m_RelPrefabList[i].transform.localPosition = new Vector3(0, 235 - i * 105, 0);
        }
        #endregion
    }

    public void PlayNumberEffect(Transform pos, string showString)
    {
        Mgr.Instance.StartCoroutine(NumberEffect(pos, showString));
    }

    IEnumerator NumberEffect(Transform pos, string showString)
    {
        // Creates one floating number per line of showString, 0.2 s apart.
        string[] showNum = showString.Split('\n');
        for (int i = 0; i < showNum.Length; i++)
        {
            if (showNum[i] != null)
            {
                UINumber.CreatUINumber(pos, showNum[i], 0.0f);
                yield return new WaitForSeconds(0.2f);
            }
        }
        yield return new WaitForSeconds(1f);
    }

    /// <summary>
    /// Load callback for the fireworks; a null object leaves the slots untouched.
    /// </summary>
    private void ShowEffect(UnityEngine.Object obj)
    {
        if (obj == null)
        {
            return;
        }

        for (int i = 0; i < m_effectPos.Length; i++)
        {
            // Because instances persist, each slot is instantiated only when empty or destroyed,
            // while the render order is reapplied every time.
            if (!m_effect[i])
            {
                m_effect[i] = UnityEngine.Object.Instantiate(obj, m_effectPos[i].transform.position, Quaternion.Euler(new Vector3(-15, 0, 0))) as UnityEngine.GameObject;
                m_effect[i].transform.parent = m_effectPos[i].transform;
                // Each instance is tilted -15° about x, parented to its position sprite and placed
                // 6 units below it.
                m_effect[i].transform.localPosition = new Vector3(0, -6, 0);
            }
            ChangeRenderQueue.SetGoBeforeTarget(m_effect[i], m_effectPos[i]);
        }
    }

    /// <summary>
    /// 显示主角
    /// </summary>
    private void ShowHeroModel()
    {
        #region card4
        // The model area starts at x = -300; SetRelListData recentres it if any relation row is
        // built.
        m_UIInfo.m_HeroPos.transform.localPosition = new Vector3(-300, -200, -100);
        UIHeroCard heroCard = Mgr.UI.GetPanel<UIHeroCard>(FrameID.FRAME_HEROCARD);

        // The model belongs to UIHeroCard and is only borrowed: it is reparented here and returned
        // by ShowHeromodelToCard. m_model must hold an entry for m_heroId, or the indexer throws.
        m_heroModel = heroCard.m_model[m_heroId];
        UIEventListener.Get(m_UIInfo.m_Label_RotateModel.gameObject).onDrag = RotateModel;

        m_heroModel.transform.parent = m_UIInfo.m_HeroPos.transform;
        m_heroModel.transform.localPosition = UnityEngine.Vector3.zero;
        // The model is scaled up by 1.2 here and divided by 1.2 when returned, so the two calls
        // must stay paired or the size drifts.
        m_heroModel.transform.localScale *= 1.2f;
        m_heroModel.SetActive(true);
        if (m_UIInfo.m_Sprite_lightBG)
        {
            ChangeRenderQueue.SetGoBeforeTarget(m_heroModel, m_UIInfo.m_Sprite_lightBG);
        }

        m_heroModel.animation.Play("specialidle", PlayMode.StopAll);
        PlayIdleAnimation();

        // The ring's colour comes from the main hero's quality, not from m_heroId's.
        int color = UnitySystemConf.SystemData.m_heroInfos[Data_HeroProperty.MainHeroID].m_heroQuality / 10;
        string qualityEffectName = "common_guangquan" + color;
        Game.ResourceManager.Instance.AddTaskLoad(qualityEffectName, ShowQualityEffect);
        #endregion
    }

    private void ShowQualityEffect(UnityEngine.Object obj)
    {
        int color = UnitySystemConf.SystemData.m_heroInfos[Data_HeroProperty.MainHeroID].m_heroQuality / 10;
        if (m_effect_quality)
        {
            // An existing ring is kept when its name contains the tier digit. Otherwise it is
            // destroyed before the loaded object is checked, so a null load after a tier change
            // leaves no ring at all.
            if (m_effect_quality.name.Contains(color.ToString()))
            {
                return;
            }
            else
            {
                UnityEngine.Object.Destroy(m_effect_quality);
                m_effect_quality = null;
            }
        }

        if (obj == null)
        {
            return;
        }

        m_effect_quality = UnityEngine.Object.Instantiate(obj, m_UIInfo.m_HeroPos.transform.position, Quaternion.Euler(new Vector3(-15, 0, 0))) as UnityEngine.GameObject;
        m_effect_quality.transform.parent = m_UIInfo.m_HeroPos.transform;
        if (m_UIInfo.m_Sprite_lightBG)
        {
            ChangeRenderQueue.SetGoBeforeTarget(m_effect_quality, m_UIInfo.m_Sprite_lightBG);
        }
    }

    /// <summary>
    /// 更换主角idle动画
    /// </summary>
    private void PlayIdleAnimation()
    {
        // Plays specialidle once and queues city_idle to loop after it; both branches pick
        // city_idle. Nothing is played here when the model has no specialidle state.
        AnimationState animationState1 = m_heroModel.animation["specialidle"];
        if (animationState1)
        {
            m_heroModel.animation.Stop();
            animationState1.wrapMode = WrapMode.Once;
            m_heroModel.animation.Play("specialidle");

            //------ 播放 -------
            string strAnimName = string.Empty;
            if (Mgr.UI.GetPanel<UIHeroCard>(FrameID.FRAME_HEROCARD).m_heroId == Data_HeroProperty.MainHeroID)
            {
                strAnimName = "city_idle";
            }
            else
            {
                strAnimName = "city_idle";
            }

            AnimationState animationState = m_heroModel.animation[strAnimName];
            if (animationState)
            {
                animationState.wrapMode = WrapMode.Loop;
                m_heroModel.animation.PlayQueued(strAnimName);
            }
        }
    }

    /// <summary>
    /// 模型旋转
    /// </summary>
    /// <param name="delta"></param>
    private void RotateModel(UnityEngine.GameObject go, Vector2 delta)
    {
        // A horizontal drag on the rotate label turns the model about y by -delta.x degrees;
        // vertical motion is ignored.
        if (delta.x != 0f)
        {
            if (UnitySystemConf.SystemData.m_heroInfos.ContainsKey(m_heroId) == false)
            {
                return;
            }

            UnityEngine.GameObject model = m_heroModel;

            if (!model)
            {
                return;
            }

            model.transform.Rotate(0f, -delta.x, 0f);
        }
    }

    /// <summary>
    /// Returns the borrowed model to the hero card's m_heroPos, undoes the 1.2 scale, sets render
    /// order against the detail panel background and loops city_idle.
    /// </summary>
    private void ShowHeromodelToCard()
    {
        if (!m_heroModel)
        {
            return;
        }

        UIHeroCard card = Mgr.UI.GetPanel<UIHeroCard>(FrameID.FRAME_HEROCARD);
        m_heroModel.transform.parent = card.m_heroPos;
        m_heroModel.transform.localPosition = UnityEngine.Vector3.zero;
        m_heroModel.transform.localScale /= 1.2f;

        UIHeroDetailInfo panle = Mgr.UI.GetPanel<UIHeroDetailInfo>(FrameID.FRAME_HERODETAILINFO);

        if (panle.m_UIInfo && panle.m_UIInfo.m_Sprite_bg)
        {
            ChangeRenderQueue.SetGoBeforeTarget(m_heroModel, panle.m_UIInfo.m_Sprite_bg);
        }

        string strAnimName = "";

        if (Mgr.UI.GetPanel<UIHeroCard>(FrameID.FRAME_HEROCARD).m_heroId == Data_HeroProperty.MainHeroID)
        {
            strAnimName = "city_idle";
        }
        else
        {
            strAnimName = "city_idle";
        }
        m_heroModel.animation.Play(strAnimName, PlayMode.StopAll);
        m_heroModel.animation.wrapMode = WrapMode.Loop;
    }

    public override void DeActive()
    {
        GameObject model = null;
        // The card's model is hidden before it is handed back, so it stays inactive after
        // ShowHeromodelToCard reparents it.
        if (Mgr.UI.GetPanel<UIHeroCard>(FrameID.FRAME_HEROCARD).m_model.ContainsKey(m_heroId))
        {
            model = Mgr.UI.GetPanel<UIHeroCard>(FrameID.FRAME_HEROCARD).m_model[m_heroId];
        }
        if (model)
        {
            model.SetActive(false);
        }

        base.DeActive();

        ShowHeromodelToCard();

        UI_CityMainLogic.Instance().ShowMoney();

        m_UIInfo.gameObject.SetActive(false);
        if (UIHeroEvolutionNew.Instance().m_UIView.activeSelf)
        {
            UIHeroEvolutionNew.Instance().RefreshEffect();
        }

        // With the ring destroyed, ShowQualityEffect builds a new one on the next activation.
        UnityEngine.Object.Destroy(m_effect_quality);

        m_UIInfo.m_GameObject_SkillPos.SetActive(false);
        m_UIInfo.m_GameObject_RelShipPos.SetActive(false);
        // Relation rows and IDs are cleared here because SetRelListData only ever adds to both.
        foreach (GameObject item in m_RelPrefabList)
        {
            MonoBehaviour.DestroyObject(item);
        }
        m_RelPrefabList.Clear();
        m_roleRelIdList.Clear();
    }

    /// <summary>
    /// Close button handler: reopens the resource bar that RefreshShow closed, then deactivates the
    /// panel.
    /// </summary>
    public void ClosedView(UnityEngine.GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_RESOURCEBAR, null, true, eUIPrioType.Prio_Default);
        DeActive();
    }

    private void Initialization()
    {
        m_add_Grow = new UILabel[]{ m_UIInfo.m_Label_add0,m_UIInfo.m_Label_add1,m_UIInfo.m_Label_add2,
                                    m_UIInfo.m_Label_add3,m_UIInfo.m_Label_add4,m_UIInfo.m_Label_add5,
                                    m_UIInfo.m_Label_add6,m_UIInfo.m_Label_add7};
        UIEventListener.Get(m_UIInfo.m_Button_closed).onClick = ClosedView;
        //特效
        m_effectPos = new UISprite[2];
        m_effectPos[0] = m_UIInfo.m_effectpos1;
        m_effectPos[1] = m_UIInfo.m_effectpos2;



        // FindGameObjectWithTag returns null when no object has the tag, and GetComponent would
        // then throw.
        m_GameAllEx = GameObject.FindGameObjectWithTag("GameAll").GetComponent<GameAllEx>();
        m_UIMainCity = GameObject.FindGameObjectWithTag("MainCityLogic").GetComponent<UIMainCity>();

        // The relation row template stays hidden; SetRelListData activates each clone it makes.
        m_UIInfo.m_GameObject_RelShip.SetActive(false);
        m_UIInfo.m_GameObject_SkillPos.SetActive(false);
    }

    public class EvoCoroutine : MonoBehaviour
    {


    }
}

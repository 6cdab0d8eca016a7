/*
 * Shows one hero's detail page: name, rarity badge, four ability bars, up to four skills with
 * level or lock labels, a voice line, soul stone progress and a draggable 3D model with a quality
 * ring effect. Active takes the hero id and open source from a ShowArg, and InitView binds the
 * widget arrays and input handlers. ActiveComplete fills the widgets through ShowUI and
 * ShowHeroInfo and then starts the open tween, whose finish callback ShowModel queues asynchronous
 * loads that end in CreatModel and CreateQualityEffect. dic_Skill links each skill button to the
 * skill id shown on it, for the press handler. DeActive destroys the model, effect and voice
 * objects and brings the resource bar back unless a hero selection panel is active.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Game;

//英雄介绍界面
class CHerolistInt : UIBasePanel
{
    public enum OpenFrom
    {
        None = 0,
        HeroList = 1, //查看角色属性
        HeroIcon = 2, //查看头像信息
        SevenDay = 3, //七日狂欢
        LuckDarw = 4, //幸运抽卡
    }
    /// <summary>
    /// Set in Active and read when closing, and when choosing whether the soul stone widgets are
    /// shown.
    /// </summary>
    public OpenFrom m_openFrom;
    /// <summary>
    /// Active unboxes its argument straight to this struct, so callers must pass a ShowArg.
    /// </summary>
    public struct ShowArg
    {
        public int m_heroId;
        public OpenFrom m_openFrom;
    }
    GameObject musicObj;
    public GameObject m_UIView;
    /// <summary>
    /// Static, so every instance shares the widget set bound by the most recent InitView.
    /// </summary>
    public static UI_HerolistIntUI m_UIinfo;
    private GameObject m_model;
    private GameObject m_effect_quality;
    /// <summary>
    /// Key for every table lookup and for the owned-hero dictionary.
    /// </summary>
    private int nCurHeroID;
    /// <summary>
    /// Set by ShowUI, default 10; divided by 10 to choose the ring effect, so quality 25 loads
    /// "common_guangquan2".
    /// </summary>
    private int nCurQuality;
    private UISlider[] AttSlider;
    private UILabel[] AttLabel;
    private UISprite[] HeroSkillSprite;
    private UILabel[] HeroSkillLabel;
    private UILabel[] HeroSkillLv;
    private UILabel[] HeroSkillLock;
    private UILabel[] HeroSkillTip;
    private GameObject[] HeroSkillBtn;

    /// <summary>
    /// Rebuilt by ShowHeroInfo on each show; only skill slots whose lookup succeeded are
    /// registered.
    /// </summary>
    private Dictionary<GameObject, int> dic_Skill = new Dictionary<GameObject, int>();
    public CHerolistInt(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }

    #region Public
    public override void Active(object arg)
    {
        ShowArg showArg = (ShowArg)arg;
        nCurHeroID = showArg.m_heroId;
        m_openFrom = showArg.m_openFrom;
        base.Active(arg);
        // The resource bar is closed here and again in ActiveComplete, after ShowUI has run.
        Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).Close();
    }

    protected override void InitView()
    {
        m_UIView = FrameObj;

        m_UIinfo = m_UIView.GetComponent<UI_HerolistIntUI>();

        UIEventListener.Get(m_UIinfo.m_Button_Close).onClick = OnBtnClose;
        UIEventListener.Get(m_UIinfo.m_Button_From).onClick = ShowItemSource;

        // These eight arrays are indexed together by slot 0 to 3: ability slots match ability
        // values 0 to 3, skill slots match born skill entries 1 to 4.
        AttSlider = new UISlider[4] { m_UIinfo.m_Progress_KindBar0, m_UIinfo.m_Progress_KindBar1, m_UIinfo.m_Progress_KindBar2, m_UIinfo.m_Progress_KindBar3 };
        AttLabel = new UILabel[4] { m_UIinfo.m_Label_KindNum0, m_UIinfo.m_Label_KindNum1, m_UIinfo.m_Label_KindNum2, m_UIinfo.m_Label_KindNum3 };
        HeroSkillSprite = new UISprite[4] { m_UIinfo.m_Background_Up0, m_UIinfo.m_Background_Up1, m_UIinfo.m_Background_Up2, m_UIinfo.m_Background_Up3 };
        HeroSkillLabel = new UILabel[4] { m_UIinfo.m_Label_skillName0, m_UIinfo.m_Label_skillName1, m_UIinfo.m_Label_skillName2, m_UIinfo.m_Label_skillName3 };
        HeroSkillLv = new UILabel[4] { m_UIinfo.m_Label_skillSimpleLv0, m_UIinfo.m_Label_skillSimpleLv1, m_UIinfo.m_Label_skillSimpleLv2, m_UIinfo.m_Label_skillSimpleLv3 };
        HeroSkillLock = new UILabel[4] { m_UIinfo.m_Label_skillLock0, m_UIinfo.m_Label_skillLock1, m_UIinfo.m_Label_skillLock2, m_UIinfo.m_Label_skillLock3 };
        HeroSkillTip = new UILabel[4] { m_UIinfo.m_Label_skillSimpleTip0, m_UIinfo.m_Label_skillSimpleTip1, m_UIinfo.m_Label_skillSimpleTip2, m_UIinfo.m_Label_skillSimpleTip3 };
        HeroSkillBtn = new GameObject[4] { m_UIinfo.m_Button_Up0, m_UIinfo.m_Button_Up1, m_UIinfo.m_Button_Up2, m_UIinfo.m_Button_Up3 };
        for (int i = 0; i < HeroSkillBtn.Length; i++)
        {
            // All four buttons share OnPressSkill, which tells them apart through dic_Skill.
            UIEventListener.Get(HeroSkillBtn[i]).onPress = OnPressSkill;
        }

        m_UIinfo.m_Sprite_HeroRateBG.gameObject.SetActive(false);
        UIEventListener.Get(m_UIinfo.m_Sprite_HeroRate.gameObject).onPress = OnShowTip;
        // The text stores line breaks as the two characters "/n"; they become real newlines here,
        // as skill tips do on press.
        m_UIinfo.m_HeroRateText.text = m_UIinfo.m_HeroRateText.text.Replace("/n", "\n");
    }

    // 查看英雄稀有度
    private void OnShowTip(GameObject go, bool bIsPress)
    {
        // The tip is visible only while pressed: press passes true, release passes false.
        m_UIinfo.m_Sprite_HeroRateBG.gameObject.SetActive(bIsPress);
    }

    // 查看碎片获得途径
    public void ShowItemSource(GameObject go)
    {
        // Opens the source list for the hero's first cost item; a failed lookup does nothing.
        CData_HeroAdd_Element cElement = CData_HeroAdd.GetInstance().GetValue_ByID(nCurHeroID);
        if (!cElement.GetError())
        {
            Mgr.UI.GetPanel<UIItemInfo>(FrameID.FRAME_ITEMINFO).ShowItemSourceByID(cElement.m_CostItemID1);
        }
    }

    private void OnPressSkill(GameObject go, bool IsPress)
    {
        // The button must have been registered by ShowHeroInfo for the current hero.
        int skillID = dic_Skill[go];
        // Shown on press and hidden on release; when the lookup fails the previous description
        // text stays.
        m_UIinfo.m_GameObject_SkillDec.SetActive(IsPress);
        CData_Skill_Element ce = CData_Skill.GetInstance().GetValue_BySkillID(skillID);
        if (!ce.GetError())
        {
            m_UIinfo.m_Label_skillDes.text = ce.m_SkillTipText.Replace("/n", "\n");
        }
    }


    public void OnBtnClose(GameObject go)
    {
        // DeActive may already have activated the resource bar; for HeroList and SevenDay it is
        // activated here as well.
        DeActive();
        bool bShowResource = ((m_openFrom == OpenFrom.HeroList) || (m_openFrom == OpenFrom.SevenDay));
        if (bShowResource)
        {
            Mgr.UI.Active(FrameID.FRAME_RESOURCEBAR);
        }
    }

    /// <summary>
    /// Order matters: widgets are filled before the tween starts, and the model loads only after
    /// the tween ends.
    /// </summary>
    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        ShowUI();
        PlayAnima();
        Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).Close();
    }

    public override void DeActive()
    {
        // Unity's object truth test is false for destroyed objects too, so a reopen starts without
        // a leftover model, effect or sound.
        if (m_model != null)
        {
            GameObject.Destroy(m_model);
            m_model = null;
        }
        if (m_effect_quality)
        {
            GameObject.Destroy(m_effect_quality);
            m_effect_quality = null;
        }
        if (musicObj)
        {
            GameObject.Destroy(musicObj);
            musicObj = null;
        }
        base.DeActive();
        // The bar comes back only when neither hero selection panel is active.
        bool bShowResource = !((Mgr.UI.GetPanel<SelHeroFrame>(FrameID.SELHERO_FRAME).actived || Mgr.UI.GetPanel<CSelHeroMorePvP>(FrameID.FRAME_SELHEROMOREPVP).actived));
        if (bShowResource)
        {
            Mgr.UI.Active(FrameID.FRAME_RESOURCEBAR);
        }
    }

    private void PlayAnima()
    {
        // Expects a UITweener on the same object; resetting first makes a reopened panel replay
        // from the start.
        UITweener tween = m_UIinfo.GetComponent<UITweener>();
        tween.ignoreTimeScale = false;
        tween.ResetToBeginning();
        tween.PlayForward();
        tween.SetOnFinished(ShowModel);
    }
    #endregion
    #region private
    public void ShowUI()
    {
        bool bHideResource = ((m_openFrom == OpenFrom.HeroList)||(m_openFrom == OpenFrom.SevenDay));
        if (bHideResource)
        {
            Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).Close();
        }

        //设置稀有度
        nCurQuality = 10;
        // Quality comes from the owned hero's info first, then from the HeroAdd table, and stays
        // 10 when both are missing.
        if (UnitySystemConf.SystemData.m_heroInfos.ContainsKey(nCurHeroID))
        {
            nCurQuality = UnitySystemConf.SystemData.m_heroInfos[nCurHeroID].m_heroQuality;
        }
        else
        {
            CData_HeroAdd_Element Ve = CData_HeroAdd.GetInstance().GetValue_ByID(nCurHeroID);
            if (!Ve.GetError())
                nCurQuality = Ve.m_QualityLv;
        }
            

        CData_Hero_Element cElement = CData_Hero.GetInstance().GetValue_ByID(nCurHeroID);
        m_UIinfo.m_Label_HeroName.text = cElement.m_Name.ToString();
        m_UIinfo.m_Sprite_HeroRate.gameObject.SetActive(cElement.m_StarHeroLogo > 0);

        //播放配音
        if (musicObj)
        {
            // The previous voice object is destroyed before a new one starts, so repeated shows
            // don't stack voices.
            GameObject.Destroy(musicObj);
            musicObj = null;
        }
        // The returned object is kept so DeActive can stop the voice by destroying it.
        musicObj = MusicPlayer.StartPlayMusic(cElement.m_HeroUISound, false, 1f, true);
        ShowHeroInfo();
    }

    //显示英雄信息
    private void ShowHeroInfo()
    {
        //其他地方显示的没有
        //七日狂欢显示的没有
        //幸运抽卡没有
        bool isOwn = UnitySystemConf.SystemData.m_heroInfos.ContainsKey(nCurHeroID);
        // The soul stone and source button appear only for a hero the player doesn't own, opened
        // from neither SevenDay nor LuckDarw.
        bool isShow = ((isOwn == true) || (m_openFrom == OpenFrom.SevenDay) || m_openFrom == OpenFrom.LuckDarw);
        m_UIinfo.m_SoulStone.SetActive(!isShow);
        m_UIinfo.m_Button_From.SetActive(!isShow);

        // Cleared first so Add below never meets a button from the last hero.
        dic_Skill.Clear();
        CData_Hero_Element cElement = CData_Hero.GetInstance().GetValue_ByID(nCurHeroID);
        if (!cElement.GetError())
        {
            // Only the first four ability values are shown; each bar shows value / 10, so 7 fills
            // 0.7 of the bar.
            for (int i = 0; i < cElement.m_AbilityMap.Length; i++)
            {
                if (i >= AttSlider.Length)
                    break;

                AttSlider[i].value = cElement.m_AbilityMap[i] / 10.0f;
                AttLabel[i].text = cElement.m_AbilityMap[i].ToString();

                // The camp and type labels are set inside this loop, so they change only when the
                // hero has at least one ability value.
                string campType = "HeroAttType" + cElement.m_CampType;
                // Joins the two numbers as text, so HeroSing 2 and Pose 1 give
                // "HerolistIntHeroType21".
                string heroType = "HerolistIntHeroType" + cElement.m_HeroSing + cElement.m_Pose;

                CData_AttributeName_Element cAtrbName = DataHelper.GetValue_ByIndex_AttributeName(campType);
                if (!cAtrbName.GetError())
                {
                    m_UIinfo.m_Label_HeroKindDc.text = cAtrbName.m_Name;
                }

                cAtrbName = DataHelper.GetValue_ByIndex_AttributeName(heroType);
                if (!cAtrbName.GetError())
                {
                    m_UIinfo.m_Label_HeroSingDc.text = cAtrbName.m_Name;
                }
            }

            // Camp 1 uses the dark logo set and any other camp the light one, so camp 1 with
            // HeroSing 3 gives "herologodark_3".
            string sSingName = (cElement.m_CampType == 1) ? "herologodark_" + cElement.m_HeroSing : "herologolight_" + cElement.m_HeroSing;
            m_UIinfo.m_Sprite_HeroRate.spriteName = "HeroLogoStar" + cElement.m_StarHeroLogo;
            m_UIinfo.m_Sprite_HeroSing.spriteName = sSingName;

            //简介
            m_UIinfo.m_Label_HeroIntDec.text = cElement.m_HeroStory;
            m_UIinfo.m_Label_HeroIntInfo.text = cElement.m_PowerSkillTypeText;
            //英雄介绍
            if (cElement.m_CampType == 1)
            {//冥界风格 金色
                m_UIinfo.m_Label_HeroKindDc.color = new Color(0.8f, 0.6f, 0.3f, 1);
            }
            else
            {//圣界风格 紫色
                m_UIinfo.m_Label_HeroKindDc.color = new Color(0.7f, 0.5f, 0.8f, 1);
            }

            // Born skill entry 0 is never shown; entries 1 to 4 fill slots 0 to 3, and later
            // entries are skipped.
            for (int i = 0; i < cElement.m_BornSkill.Length; i++)
            {
                if ((i == 0) || (i > HeroSkillSprite.Length))
                    continue;

                CData_Skill_Element skillElement = CData_Skill.GetInstance().GetValue_BySkillID(cElement.m_BornSkill[i]);
                if (!skillElement.GetError())
                {
                    HeroSkillSprite[i - 1].spriteName = skillElement.m_SkillIcon;
                    HeroSkillLabel[i - 1].text = skillElement.m_SkillName;

                    // The slot shows only the first "/n"-separated part of the tip; the full text
                    // appears on press.
                    string[] sSplit = skillElement.m_SkillTipText.Split(new string[] { "/n" }, StringSplitOptions.RemoveEmptyEntries);
                    HeroSkillTip[i - 1].text = sSplit[0];

                    dic_Skill.Add(HeroSkillBtn[i - 1], skillElement.m_SkillID);
                    // Both labels are first set to ownership, so an unowned hero shows neither;
                    // activeSelf is checked to skip needless SetActive calls.
                    if (HeroSkillLv[i - 1].gameObject.activeSelf != isOwn)
                    {
                        HeroSkillLv[i - 1].gameObject.SetActive(isOwn);
                    }
                    if (HeroSkillLock[i - 1].gameObject.activeSelf != isOwn)
                    {
                        HeroSkillLock[i - 1].gameObject.SetActive(isOwn);
                    }

                    if (isOwn)
                    {
                        // Owned skill levels are read by slot; level 0 shows the lock and hides
                        // the level, and level 3 shows "Lv.3" without the lock.
                        int skillLevel = UnitySystemConf.SystemData.m_heroInfos[nCurHeroID].m_heroSkills[i - 1];

                        bool b = (skillLevel == 0);
                        if (HeroSkillLv[i - 1].gameObject.activeSelf == b)
                        {
                            HeroSkillLv[i - 1].gameObject.SetActive(!b);
                        }
                        if (HeroSkillLock[i - 1].gameObject.activeSelf != b)
                        {
                            HeroSkillLock[i - 1].gameObject.SetActive(b);
                        }
                        HeroSkillLv[i - 1].text = "Lv." + skillLevel;
                    }
                }
            }
        }

        // Progress is bag count over cost: 15 held of 30 needed shows "15/30" and a half-full bar.
        CData_HeroAdd_Element cAdd = CData_HeroAdd.GetInstance().GetValue_ByID(nCurHeroID);
        if (!cAdd.GetError())
        {
            int nItemNumInBag = StaticMethod.GetItemNumInBag(cAdd.m_CostItemID1);
            m_UIinfo.m_Label_SoulStoneNum.text = nItemNumInBag + "/" + cAdd.m_CostItemNum1;
            m_UIinfo.m_Progress_Bar.value = nItemNumInBag / (float)cAdd.m_CostItemNum1;

            CData_Item_Element itemElement = CData_Item.GetInstance().GetValue_ByItemID(cAdd.m_CostItemID1);
            if (!itemElement.GetError())
            {
                m_UIinfo.m_Sprite_HeroSton.spriteName = itemElement.m_Icon;
            }
        }
    }

    public void ShowModel()
    {
        //加载模型
        CData_Hero_Element cElement = CData_Hero.GetInstance().GetValue_ByID(nCurHeroID);
        if (!cElement.GetError())
        {
            // Both loads complete through callbacks, which read nCurHeroID and nCurQuality when
            // they run.
            ResourceManager.Instance.AddTaskLoad(cElement.m_UnitName, CreatModel);

            string effectName = "common_guangquan" + nCurQuality / 10;
            ResourceManager.Instance.AddTaskLoad(effectName, CreateQualityEffect);
        }

        return;
    }
    private void CreateQualityEffect(UnityEngine.Object obj)
    {
        // The name is worked out again and any loaded object with a different name is ignored, so
        // only the ring for the current quality is used.
        string effectName = "common_guangquan" + nCurQuality / 10;
        if (obj == null || effectName != obj.name)
            return;

        // A ring of the same name is kept as is; a different one is destroyed and replaced.
        if (m_effect_quality)
        {
            if (m_effect_quality.name != effectName)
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
            return;

        // Placed at the effect anchor, tilted -15 degrees on X, parented to it, and drawn ahead of
        // m_Sprite_BgTop3.
        m_effect_quality = GameObject.Instantiate(obj, m_UIinfo.m_heroeffpos.transform.position, Quaternion.Euler(new Vector3(-15, 0, 0))) as GameObject;
        m_effect_quality.transform.parent = m_UIinfo.m_heroeffpos.transform;
        ChangeRenderQueue.SetGoBeforeTarget(m_effect_quality, m_UIinfo.m_Sprite_BgTop3);
        
    }
    private void RotateModel(GameObject go, Vector2 delta)
    {
        // Horizontal drag turns the model around Y by -delta.x degrees; vertical drag is ignored.
        if (delta.x != 0)
        {
            GameObject iconObj = m_model;
            if (!iconObj)
                return;
            iconObj.transform.Rotate(0, -delta.x, 0);
        }
    }

    private void CreatModel(UnityEngine.Object obj)
    {
        CData_Hero_Element cElement = CData_Hero.GetInstance().GetValue_ByID(nCurHeroID);
        if (cElement.GetError())
        {
            return;
        }

        // Only one model is built; later load results are ignored until DeActive destroys it.
        if (m_model == null)
        {
            if (obj == null)
            {
                return;
            }

            float fScale = cElement.m_Modelcicun;
            // The drag handler is bound only once a model is being created.
            UIEventListener.Get(m_UIinfo.m_SlideArea.gameObject).onDrag = RotateModel;

            Vector3 angle = new Vector3(0, cElement.m_GetHeroModel360, 0);
            // Spawned far off screen, then parented to the hero anchor and moved to its origin;
            // scale is panel scale × m_Modelcicun × anchor lossy X scale.
            m_model = GameObject.Instantiate(obj, new Vector3(10000f, 10000f, 0f), Quaternion.Euler(angle)) as GameObject;
            m_model.transform.localScale = m_UIinfo.transform.localScale * fScale * m_UIinfo.m_heropos.transform.lossyScale.x;
            m_model.transform.parent = m_UIinfo.m_heropos.transform;
            m_model.transform.localPosition = Vector3.zero;
            // With a specialidle clip it plays once and then a looping city_idle, or fight_idle
            // when city_idle is missing; without it the animation is left alone.
            AnimationState specialState = m_model.animation["specialidle"];
            if (specialState)
            {
                m_model.animation.Stop();
                specialState.wrapMode = WrapMode.Once;
                m_model.animation.Play("specialidle");

                string anim = string.Empty;
                anim = "city_idle";
                bool has_city_idle = false;
                foreach (AnimationState state in m_model.animation)
                {
                    if (state.name == anim)
                    {
                        has_city_idle = true;
                        break;
                    }
                }
                if (!has_city_idle)
                {
                    anim = "fight_idle";
                }
                AnimationState idleState = m_model.animation[anim];
                if (idleState)
                {
                    idleState.wrapMode = WrapMode.Loop;
                    m_model.animation.PlayQueued(anim);
                }
            }
            m_model.name = cElement.m_Name + cElement.m_UnitName;

            SkinnedMeshRenderer[] sds = m_model.GetComponentsInChildren<SkinnedMeshRenderer>();
            foreach (SkinnedMeshRenderer sd in sds)
            {
                // Skinned mesh objects go to the GameUI layer; other child objects keep their
                // layers.
                sd.gameObject.layer = (int)GameLayer.GameUI;
            }
        }
    }
    #endregion
}

/*
 * Drives the hero quality-upgrade panel. It reads the hero's current quality level from the shared
 * hero table, groups the quality rows into a band of ten levels, and fills ten quality buttons,
 * cost labels and stat labels from that band. Activation runs Creat (one-time wiring in
 * Initialization), hides the soul-compound sub-panel, then calls FirstShow, whose refresh runs
 * GetData before Show so that m_CurLv, m_HeroQuality_CSV, m_CurOtherQuality, m_Addition and
 * temp_item are filled before anything is drawn. The upgrade buttons check items and gold, disable
 * themselves and send a request; EvolutionUp_ReceiveEvent applies a successful reply, plays
 * effects and sound, and enables the buttons again. A soul-compound sub-panel lists other soul
 * items in the bag and sends use-item requests sized from compose-table values, while effects
 * arrive through asynchronous ResourceManager callbacks.
 */
using System;
using System.Collections.Generic;
using Game;
using UnityEngine;

// 升品面板
class UIHeroEvolutionNew : UIBasePanel
{
    /// <summary>
    /// Single shared instance. The constructor sets it, and Instance() creates it on first use.
    /// </summary>
    private static UIHeroEvolutionNew _Script = null;
    /// <summary>
    /// The panel's FrameObj. Creat reparents it under the hero detail panel's view.
    /// </summary>
    public GameObject m_UIView = null;                                      // UI
    /// <summary>
    /// Holds the widget references that nearly every method dereferences. Initialization fills it,
    /// so Creat must run before any drawing method.
    /// </summary>
    public UI_HeroEvolutionNewUI m_UIInfo = null;
    /// <summary>
    /// Added as a component in Initialization. After an upgrade that does not finish a band, it is
    /// asked to refresh its effects after a delay.
    /// </summary>
    public UIHeroEvolutionNewEffect m_UIHeroEvolutionNewEffect = null;
    /// <summary>
    /// Initialization builds this array and the next three with ten entries each, one per level in
    /// a band. Button i stands for entry i+1 of m_CurOtherQuality.
    /// </summary>
    public GameObject[] m_QualityIconButton;                                // 按钮
    public UISprite[] m_qualityIcon;                                        // 图标
    public UILabel[] m_qualityProText;                                      // 属性文字  
    public UISprite[] m_qualityLight;                                       // 亮光层
    /// <summary>
    /// This array and the lock array get only nine entries, so the last button has no arrow or
    /// lock. Loops guard access with i &lt; Length.
    /// </summary>
    public UISprite[] m_spriteUp;                                           // 升级图标
    public UISprite[] m_spritelock;                                         // 锁定图标

    /// <summary>
    /// Destroyed and recreated on every ShowHeroHead call.
    /// </summary>
    GameObject HeroHead;                                                                // 英雄头像
    /// <summary>
    /// Becomes true once PlayEffHasActivation has built the activation effects. Until then, Show
    /// skips ShowEff.
    /// </summary>
    bool effectOK;

    public GameAllEx m_GameAllEx;
    public UIMainCity m_UIMainCity;
    public GameObject m_QualityInfo;
    public GameObject m_bigInfoView;

    /// <summary>
    /// Set from the Active argument. Used as the key into SystemData.m_heroInfos and the quality
    /// tables.
    /// </summary>
    public int m_heroId = -1;
    /// <summary>
    /// Remembers the hero FirstShow last loaded. Showing the same hero again skips the first
    /// GetData and the button reset.
    /// </summary>
    public int m_heroOldId = -1;
    /// <summary>
    /// Row looked up by hero id and the current level m_CurLv. Its cost fields drive the cost
    /// labels and the upgrade checks, and its stat fields drive ShowHeroAtt.
    /// </summary>
    public CData_HeroQuality_Element m_HeroQuality_CSV = null;          // 英雄可以升的下一个品阶的属性
    /// <summary>
    /// Set in Show to the band row whose level is m_CurLv + 1. RefreshNextEffect reads it to place
    /// its effect.
    /// </summary>
    public CData_HeroQuality_Element m_NextQualityInfo = null;          // 下一个品阶的属性
    /// <summary>
    /// Copied from the hero table in GetData and again on an upgrade reply.
    /// </summary>
    public int m_CurLv = 0;                                             // 当前品阶
    /// <summary>
    /// Default cap. Creat replaces it with the MaxQualityLevel parameter when that entry loads
    /// without error.
    /// </summary>
    int nQualityMaxLv = 60;
    /// <summary>
    /// Levels per band. It matches the ten quality buttons, and level / 10 gives the band number.
    /// </summary>
    readonly int nQualityNumByOne = 10;

    /// <summary>
    /// Rows of the current band, plus the one row that follows the band when it exists.
    /// GetOtherQuaInfo rebuilds it.
    /// </summary>
    public List<CData_HeroQuality_Element> m_CurOtherQuality = new List<CData_HeroQuality_Element>();    // 当前品阶的所有品阶信息
    /// <summary>
    /// GetData sets it to the current row. Show may replace it with the band row that matches the
    /// current level, and CurAllAddText reads it.
    /// </summary>
    public CData_HeroQuality_Element m_CurQuality = null;
    /// <summary>
    /// Entry i maps each attribute name that changes between band rows i and i+1 to the size of
    /// that change. It has one entry fewer than m_CurOtherQuality.
    /// </summary>
    public List<Dictionary<string, float>> m_Addition = new List<Dictionary<string, float>>();                        // 每个品阶相较上个品阶的属性增加

    /// <summary>
    /// Resource names handed to ResourceManager. The first names the road effect, the second the
    /// activation and next effects, the third the success effect.
    /// </summary>
    public string _keepEffectName = "common_jm_evolutionroad";
    string _nextEffectName = "common_jm_jh1";
    string _succeedEffectName = "common_jm_jh2";

    /// <summary>
    /// Item row for the cost item of m_HeroQuality_CSV, set in GetData. The soul-compound code also
    /// uses it as the target material.
    /// </summary>
    CData_Item_Element temp_item;
    /// <summary>
    /// Created once in PlayEffStart and parented under the line-light sprite. Initialization loads
    /// it only while this is still null.
    /// </summary>
    GameObject eff1;                                                                    // 道路的光效
    /// <summary>
    /// Nine slots, one for each button that has a lock sprite. PlayEffHasActivation fills the empty
    /// ones, and ShowEff switches them on or off.
    /// </summary>
    public GameObject[] m_effect_hasActivation = new GameObject[9];                     // 左右按钮的激活特效
    /// <summary>
    /// Created lazily by ShowEffect_next or RefreshNextEffect, then reused and only reparented
    /// afterwards.
    /// </summary>
    public GameObject m_effect_next;                                                    // 品阶按钮上可以升的下一个品阶的特效
    /// <summary>
    /// Instantiated in CreateSucceedEffect after each successful upgrade. ClearsucceedEffect
    /// destroys it and nulls the field.
    /// </summary>
    public GameObject m_effect_succeed;                                                 // 品阶按钮上可以升的下一个品阶的成功特效

    #region soulcompount
    /// <summary>
    /// Selected soul item id. Zero means none, and the compound buttons ignore clicks while it is
    /// zero.
    /// </summary>
    private int _soulMaterialId = 0;            // 所选升品材料
    /// <summary>
    /// Icons keyed by item id, created once per id and reused. When an item's bag count drops to
    /// zero, its icon is hidden rather than destroyed.
    /// </summary>
    private Dictionary<int, GameObject> _soulIcon = new Dictionary<int, GameObject>();
    #endregion

    /// <summary>
    /// Registers the new object as the shared instance, so Instance() returns whichever object was
    /// constructed last.
    /// </summary>
    public UIHeroEvolutionNew(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        _Script = this;
    }

    /// <summary>
    /// The argument must be a boxed int hero id, or the unboxing cast throws. The id is stored
    /// before base.Active runs.
    /// </summary>
    public override void Active(System.Object arg)
    {
        m_heroId = (int)arg;
        base.Active(arg);
    }

    /// <summary>
    /// Order matters. Creat builds the widget references, and only then can the sub-panel be hidden
    /// and FirstShow draw. ShowSoulCompound(false) still reads the previous m_CurLv here, but the
    /// Show path recomputes the same right-side anchors from the fresh level.
    /// </summary>
    protected override void ActiveComplete()
    {
        Creat();
        base.ActiveComplete();
        ShowSoulCompound(false);
        FirstShow(m_heroId);
    }

    /// <summary>
    /// Lazily creates the panel with its fixed frame id and prefab, then returns the shared
    /// instance.
    /// </summary>
    public static UIHeroEvolutionNew Instance()
    {
        if (_Script == null)
        {
            _Script = new UIHeroEvolutionNew(FrameID.FRAME_HEROEVOLUTIONNEW, Enum_PrefabName.UI_HeroEvolutionNew, eUIPrioType.Prio_Default);
        }
        return _Script;
    }


    #region // 适配屏幕
    /// <summary>
    /// False until the first adapt call has captured the layout positions. Every later call offsets
    /// from those originals, so repeated calls do not add up.
    /// </summary>
    bool bInitScreenAdapt;
    /// <summary>
    /// Returns early when there is no UI yet, or when the screen is not full screen and camera-FOV
    /// adaptation is in use. Left-side widgets move right by m_fAdaptDeltaX and right-side widgets
    /// move left by the same amount. For example, with a delta of 20, a left anchor stored at x =
    /// 100 goes to 120 and a right anchor stored at x = 100 goes to 80.
    /// </summary>
    public override void SetScreenAdapt()
    {
        if (m_UIInfo == null) return;
        ScreenAdapt data = GUIRoot.Instance.GetScreenAdapt();
        if (!data.m_bUseFullScreen && data.m_bUseCameraFov) return;
        if (!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;
            m_Anchor_LeftCenter_ReachTopVec3 = m_UIInfo.m_Anchor_LeftCenter_ReachTop.transform.localPosition;
            m_Anchor_RightCenter_ReachTopVec3 = m_UIInfo.m_Anchor_RightCenter_ReachTop.transform.localPosition;
            m_Anchor_LeftCenter_QualityIconVec3 = m_UIInfo.m_Anchor_LeftCenter_QualityIcon.transform.localPosition;
            m_Sprite_ItemIconVec3 = m_UIInfo.m_Sprite_ItemIcon.transform.localPosition;
            m_Anchor_LeftCenter_ShowCurInfoVec3 = m_UIInfo.m_Anchor_LeftCenter_ShowCurInfo.transform.localPosition;
            m_Anchor_RightCenter_ShowCurInfoVec3 = m_UIInfo.m_Anchor_RightCenter_ShowCurInfo.transform.localPosition;
            m_Anchor_LeftCenter_ShowBigCurInfoVec3 = m_UIInfo.m_Anchor_LeftCenter_ShowBigCurInfo.transform.localPosition;
            m_Anchor_RightCenter_ShowBigCurInfoVec3 = m_UIInfo.m_Anchor_RightCenter_ShowBigCurInfo.transform.localPosition;
            m_Anchor_RightCenter_TitleVec3 = m_UIInfo.m_Anchor_RightCenter_Title.transform.localPosition;
            m_Anchor_RightCenter_bgtVec3 = m_UIInfo.m_Anchor_RightCenter_bgt.transform.localPosition;
            m_Label_TitleVec3 = m_UIInfo.m_Label_Title.transform.localPosition;
            m_Label_nextVec3 = m_UIInfo.m_Label_next.transform.localPosition;
        }
        {
            float x = m_Anchor_LeftCenter_ReachTopVec3.x + data.m_fAdaptDeltaX;
            float y = m_Anchor_LeftCenter_ReachTopVec3.y;
            float z = m_Anchor_LeftCenter_ReachTopVec3.z;
            m_UIInfo.m_Anchor_LeftCenter_ReachTop.transform.localPosition = new Vector3(x, y, z);
        }
        {
            float x = m_Anchor_RightCenter_ReachTopVec3.x - data.m_fAdaptDeltaX;
            float y = m_Anchor_RightCenter_ReachTopVec3.y;
            float z = m_Anchor_RightCenter_ReachTopVec3.z;
            m_UIInfo.m_Anchor_RightCenter_ReachTop.transform.localPosition = new Vector3(x, y, z);
        }
        {
            float x = m_Anchor_LeftCenter_QualityIconVec3.x + data.m_fAdaptDeltaX;
            float y = m_Anchor_LeftCenter_QualityIconVec3.y;
            float z = m_Anchor_LeftCenter_QualityIconVec3.z;
            m_UIInfo.m_Anchor_LeftCenter_QualityIcon.transform.localPosition = new Vector3(x, y, z);
        }
        {
            // The item icon is the only widget shifted on both axes, by the X and Y deltas.
            float x = m_Sprite_ItemIconVec3.x + data.m_fAdaptDeltaX;
            float y = m_Sprite_ItemIconVec3.y + data.m_fAdaptDeltaY;
            float z = m_Sprite_ItemIconVec3.z;
            m_UIInfo.m_Sprite_ItemIcon.transform.localPosition = new Vector3(x, y, z);
        }
        {
            float x = m_Anchor_LeftCenter_ShowCurInfoVec3.x + data.m_fAdaptDeltaX;
            float y = m_Anchor_LeftCenter_ShowCurInfoVec3.y;
            float z = m_Anchor_LeftCenter_ShowCurInfoVec3.z;
            m_UIInfo.m_Anchor_LeftCenter_ShowCurInfo.transform.localPosition = new Vector3(x, y, z);
        }
        {
            float x = m_Anchor_RightCenter_ShowCurInfoVec3.x - data.m_fAdaptDeltaX;
            float y = m_Anchor_RightCenter_ShowCurInfoVec3.y;
            float z = m_Anchor_RightCenter_ShowCurInfoVec3.z;
            m_UIInfo.m_Anchor_RightCenter_ShowCurInfo.transform.localPosition = new Vector3(x, y, z);
        }
        {
            float x = m_Anchor_LeftCenter_ShowBigCurInfoVec3.x + data.m_fAdaptDeltaX;
            float y = m_Anchor_LeftCenter_ShowBigCurInfoVec3.y;
            float z = m_Anchor_LeftCenter_ShowBigCurInfoVec3.z;
            m_UIInfo.m_Anchor_LeftCenter_ShowBigCurInfo.transform.localPosition = new Vector3(x, y, z);
        }
        {
            float x = m_Anchor_RightCenter_ShowBigCurInfoVec3.x - data.m_fAdaptDeltaX;
            float y = m_Anchor_RightCenter_ShowBigCurInfoVec3.y;
            float z = m_Anchor_RightCenter_ShowBigCurInfoVec3.z;
            m_UIInfo.m_Anchor_RightCenter_ShowBigCurInfo.transform.localPosition = new Vector3(x, y, z);
        }
        {
            float x = m_Anchor_RightCenter_TitleVec3.x - data.m_fAdaptDeltaX;
            float y = m_Anchor_RightCenter_TitleVec3.y;
            float z = m_Anchor_RightCenter_TitleVec3.z;
            m_UIInfo.m_Anchor_RightCenter_Title.transform.localPosition = new Vector3(x, y, z);
        }
        {
            float x = m_Anchor_RightCenter_bgtVec3.x - data.m_fAdaptDeltaX;
            float y = m_Anchor_RightCenter_bgtVec3.y;
            float z = m_Anchor_RightCenter_bgtVec3.z;
            m_UIInfo.m_Anchor_RightCenter_bgt.transform.localPosition = new Vector3(x, y, z);
        }
        {
            // The title label moves only vertically.
            float x = m_Label_TitleVec3.x;
            float y = m_Label_TitleVec3.y + data.m_fAdaptDeltaY;
            float z = m_Label_TitleVec3.z;
            m_UIInfo.m_Label_Title.transform.localPosition = new Vector3(x, y, z);
        }
        {
            float x = m_Label_nextVec3.x + data.m_fAdaptDeltaX;
            float y = m_Label_nextVec3.y;
            float z = m_Label_nextVec3.z;
            m_UIInfo.m_Label_next.transform.localPosition = new Vector3(x, y, z);
        }
    }
    /// <summary>
    /// Design-time local positions captured on the first SetScreenAdapt call. They serve as the
    /// base for every later offset.
    /// </summary>
    Vector3 m_Anchor_LeftCenter_ReachTopVec3;
    Vector3 m_Anchor_RightCenter_ReachTopVec3;
    Vector3 m_Anchor_LeftCenter_QualityIconVec3;
    Vector3 m_Sprite_ItemIconVec3;
    Vector3 m_Anchor_LeftCenter_ShowCurInfoVec3;
    Vector3 m_Anchor_RightCenter_ShowCurInfoVec3;
    Vector3 m_Anchor_LeftCenter_ShowBigCurInfoVec3;
    Vector3 m_Anchor_RightCenter_ShowBigCurInfoVec3;
    Vector3 m_Anchor_RightCenter_TitleVec3;
    Vector3 m_Anchor_RightCenter_bgtVec3;
    Vector3 m_Label_TitleVec3;
    Vector3 m_Label_nextVec3;
    #endregion


    /// <summary>
    /// Runs its body once, guarded by BeCreate. Initialization must come before SetScreenAdapt,
    /// which returns early while m_UIInfo is null. MaxQualityLevel is read with int.Parse, which
    /// throws if the value is not an integer.
    /// </summary>
    public void Creat()
    {
        if (BeCreate == false)
        {
            m_UIView = FrameObj;
            m_UIView.transform.parent = UIHeroDetailInfo.GetInstance().m_UIView.transform;
            Initialization();
            SetScreenAdapt();

            CData_ParameterConfig_Element tempParam = CData_ParameterConfig.GetInstance().GetValue_ByIndex("MaxQualityLevel");
            if (!tempParam.GetError())
            {
                nQualityMaxLv = int.Parse(tempParam.m_Value);
            }
        }
    }

    /// <summary>
    /// Destroys every UINumber under the panel, inactive ones included (the true argument), before
    /// the base class deactivates the frame.
    /// </summary>
    public override void DeActive()
    {
        UINumber[] numPref = m_UIInfo.gameObject.GetComponentsInChildren<UINumber>(true);
        for (int i = 0; i < numPref.Length; i++)
        {
            GameObject.Destroy(numPref[i].gameObject);
        }
        base.DeActive();
    }

    /// <summary>
    /// Close handler that just deactivates the panel.
    /// </summary>
    public void ClosedView()
    {
        DeActive();
    }

    /// <summary>
    /// 第一次显示此页面
    /// </summary>
    /// <param name="heroId">英雄Id</param>
    public void FirstShow(int heroId)
    {
        // The data reload and the upgrade-button reset run only when the hero changes.
        // RefreshEffect always runs afterwards and does a full GetData, Show and head rebuild, so
        // a new hero is loaded twice.
        if (m_heroOldId != heroId)
        {
            m_heroOldId = heroId;
            GetData();
            SetUpBtnState(true);
        }
        RefreshEffect();
    }

    /// <summary>
    /// 刷新信息
    /// </summary>
    public void RefreshShow()
    {
        // GetData must come first, because Show and ShowHeroHead read the level, band, additions
        // and cost item it fills.
        GetData();
        Show();
        ShowHeroHead();
    }

    /// <summary>
    /// 获取英雄进阶信息
    /// </summary>
    public void GetData()
    {
        // The current quality level comes from the shared hero table, not from this panel's own
        // state.
        m_CurLv = UnitySystemConf.SystemData.m_heroInfos[m_heroId].m_heroQuality;

        m_HeroQuality_CSV = CData_HeroQuality.GetInstance().GetValue_ByIDAndQualityLv(m_heroId, m_CurLv);

        // Starts equal to the current row. Show may later point it at a different band row.
        m_CurQuality = m_HeroQuality_CSV;

        // The band is built before the cost item lookup. Show needs both, and ShowQualityLvText
        // below only needs m_CurLv.
        GetOtherQuaInfo(m_CurLv); 

        // The item whose bag count is compared with m_CostItemNum, both for the red cost label and
        // in EvolutionUp.
        temp_item = CData_Item.GetInstance().GetValue_ByItemID(m_HeroQuality_CSV.m_CostItemID);

        ShowQualityLvText();
    }

    /// <summary>
    /// 获取所有进阶信息
    /// </summary>
    /// <param name="m_curQuaLv">当前进阶情况</param>
    private void GetOtherQuaInfo(int m_curQuaLv)
    {
        // The band number is level / 10. At the cap the band steps back one, so a hero at level 60
        // (with a cap of 60) sees band 5, rows 50 to 59, rather than an empty band 6. Example:
        // level 37 gives band 3, which collects the rows with levels 30 to 39.
        m_CurOtherQuality.Clear();
        Dictionary<int, CData_HeroQuality_Element> HeroQualitys = CData_HeroQuality.GetInstance().GetValue_ByID(m_heroId);

        int curTwoNum = m_curQuaLv / nQualityNumByOne;
        if (m_curQuaLv == nQualityMaxLv)
        {
            curTwoNum -= 1;
        }

        // The count of rows up to the last band row doubles as the key of the row after the band,
        // so keys are taken to run 0, 1, 2 and so on in enumeration order. With keys equal to
        // levels 0 to 60 and band 3, the last band row sits at position 39, reachTopIndex becomes
        // 40, and the row for level 40 is appended, giving eleven rows.
        int reachTopIndex = 0;
        int index = 0;
        foreach (CData_HeroQuality_Element tmpData in HeroQualitys.Values)
        {
            if (tmpData.m_QualityLv / nQualityNumByOne == curTwoNum)
            {
                m_CurOtherQuality.Add(tmpData);
                reachTopIndex = index + 1;
            }

            index++;
        }

        // The row after the band is added only when one exists. In the last band the list can be
        // one row shorter.
        if (reachTopIndex < HeroQualitys.Count)
        {
            m_CurOtherQuality.Add(HeroQualitys[reachTopIndex]);
        }

        // Rebuilt with one entry per neighbouring pair. Eleven rows give ten addition entries, one
        // per button.
        m_Addition.Clear();

        for (int i = 0; i < m_CurOtherQuality.Count - 1; i++)
        {
            ShowQuaAdd(i);
        }
    }

    /// <summary>
    /// 显示英雄进阶的各个属性其中一项与上一个进阶的差值
    /// </summary>
    /// <param name="index">m_CurOtherQuality中此品阶信息的下标</param>
    public void ShowQuaAdd(int index)
    {
        // Compares the 40 attribute slots of two neighbouring band rows. Only non-zero differences
        // are kept, keyed by the emAttr enum name (still carrying its EA_ prefix). Example:
        // LightDef 100 and then 105 gives an entry with value 5.
        CData_HeroQuality_Element tmpQua = m_CurOtherQuality[index];
        CData_HeroQuality_Element tmpQuaNext = m_CurOtherQuality[index + 1];

        Dictionary<string, float> tmpEnumAdd = new Dictionary<string, float>();
        for (int i = 0; i < 40; i++)
        {
            float value = tmpQuaNext.m_EnumAttr[i] - tmpQua.m_EnumAttr[i];
            if (value != 0)
            {
                string property = ((CData_HeroQuality_Element.emAttr)i).ToString();
                tmpEnumAdd.Add(property, value);
            }

        }
        m_Addition.Add(tmpEnumAdd);
    }

    /// <summary>
    /// 显示头像
    /// </summary>
    void ShowHeroHead()
    {
        // The previous head is destroyed before a new one is pooled under m_HeroIconPos. The new
        // head is reset to unit scale and zero local position so the anchor decides where it sits.
        GameObject.Destroy(HeroHead);
        HeroHead = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_HeroHead2);
        HeroHead.transform.parent = m_UIInfo.m_HeroIconPos.transform;
        HeroHead.transform.localScale = Vector3.one;
        HeroHead.transform.localPosition = Vector3.zero;
        HeroHead.SetActive(true);

        // A new UIherohead component is attached to each fresh head, then filled for the current
        // hero.
        UIherohead heroHead = HeroHead.AddComponent<UIherohead>();
        heroHead.SetHeroHead(m_heroId, 0, false, false);
    }

    /// <summary>
    /// Destroys the success effect and clears the field, so the next success creates a fresh one.
    /// </summary>
    public void ClearsucceedEffect()
    {
        if (m_effect_succeed != null)
        {
            GameObject.Destroy(m_effect_succeed);
            m_effect_succeed = null;
        }
    }

    /// <summary>
    /// 显示
    /// </summary>
    public void Show()
    {
        // Closes the hero card frame and hides the detail panel's model while this panel is shown.
        Mgr.UI.DeActive(FrameID.FRAME_HEROCARD);
        if (UIHeroDetailInfo.GetInstance().m_curModel)
            UIHeroDetailInfo.GetInstance().m_curModel.SetActive(false);

        
        // 隐藏没有开启的按钮
        bool isOver = m_CurLv == nQualityMaxLv ? true : false;

        // num is the offset from a button index to the band row reported as "current" or "next".
        // Normally it is 1, so button i pairs with row i+1, the same row that gives tmpLv. At the
        // cap it is 0, so the row one before is used.
        int curColor = StaticMethod.GetQualityColor(m_CurLv);
        int num = isOver ? 0 : 1;
        int index = 0;

        // tmpLv is the level button i stands for. It stays 0 when the band has too few rows, and
        // such a button is drawn as reached.
        for (int i = 0; i < m_QualityIconButton.Length; i++)
        {
            int tmpLv = 0;
            if (i + 1 < m_CurOtherQuality.Count)
            {
                tmpLv = m_CurOtherQuality[i + 1].m_QualityLv;
            }

            // All colliders start disabled. Only the button for the next level (m_CurLv + 1) is
            // made clickable below.
            m_QualityIconButton[i].collider.enabled = false;

            // Default look for the nine buttons that have them: arrow hidden, lock shown. Reached
            // and next buttons change this below.
            if (i < m_spriteUp.Length)
            {
                m_spriteUp[i].gameObject.SetActive(false);
                m_spriteUp[i].enabled = false;
                m_spritelock[i].gameObject.SetActive(true);
            }
            
            // Reached levels are lit and show their stat text and light. The sprite suffix comes
            // from curColor, with a fixed suffix when curColor equals nQualityMaxLv / 10 (6 with
            // the default cap).
            if (tmpLv <= m_CurLv)
            {
                if (curColor == nQualityMaxLv / 10)
                {
                    m_qualityIcon[i].spriteName = "heromain_yy_tupoiconfx1004";
                }
                else
                {
                    m_qualityIcon[i].spriteName = "heromain_yy_tupoiconfx100" + (curColor - 1);
                }
                m_qualityIcon[i].color = Color.white;
                m_qualityProText[i].enabled = true;
                m_qualityLight[i].enabled = true;

                // Example: at level 37 the button with tmpLv 37 is button 6, so m_CurQuality
                // becomes row 7, the level-37 row.
                if (tmpLv == m_CurLv)
                {
                    m_CurQuality = m_CurOtherQuality[i + num];
                }

                // 未点亮的按钮，改为已点亮
                if (i < m_spritelock.Length)
                {
                    m_spritelock[i].gameObject.SetActive(false);
                    TweenColor tc = m_qualityIcon[i].GetComponent<TweenColor>();
                    if (tc != null) tc.enabled = false;
                }

            }
            else
            {
                // 未激活的按钮
                if (tmpLv == m_CurLv + 1)
                {
                    m_NextQualityInfo = m_CurOtherQuality[i + num];
                    index = i;

                    m_QualityIconButton[i].collider.enabled = true;
                    
                    // 只有表情显示箭头
                    if (i < m_spriteUp.Length)
                    {
                        m_spriteUp[i].gameObject.SetActive(true);
                        m_spriteUp[i].enabled = true;
                        m_spritelock[i].gameObject.SetActive(false);

                        TweenColor tc = m_qualityIcon[i].GetComponent<TweenColor>();
                        if (tc != null) tc.PlayForward();
                    }

                    // 只提示一次
                    m_UIInfo.m_GameObject_ItemNotEnough.SetActive(StaticMethod.GetItemNumInBag(temp_item.m_ItemID) < m_HeroQuality_CSV.m_CostItemNum);
                }

                // Every unreached button is greyed, and its stat text and light are hidden.
                m_qualityIcon[i].spriteName = "heromain_yy_tupoiconfx100" + (curColor - 1);
                m_qualityIcon[i].color = Color.gray;
                m_qualityProText[i].enabled = false;
                m_qualityLight[i].enabled = false;
            }

            // 居中显示的图标，为了显示效果，提前显示10品的图标
            if (i == m_QualityIconButton.Length - 1)
            {
               // The last button always gets a different sprite prefix, with suffix curColor
               // (curColor - 1 at the cap). Its text and light are always hidden, whatever branch
               // ran above.
               m_qualityIcon[i].spriteName = "heromain_yy_tupoicon1000" + (isOver ? curColor - 1:curColor);

               m_qualityProText[i].enabled = false;
               m_qualityLight[i].enabled = false;
            }

            //品质属性增加
            string[] properKeys = new string[m_Addition[i].Keys.Count];
            // The label shows the first changed attribute's display name and value, with EA_
            // stripped to form the lookup key. When the only two changes are LightDef and DarkDef,
            // the key BothDef is used instead. Example: {EA_LightDef: 5, EA_DarkDef: 5} gives the
            // BothDef name followed by "+5". The loop reads m_Addition[i] for every button, so it
            // needs one entry per button.
            m_Addition[i].Keys.CopyTo(properKeys, 0);
            string proKey = properKeys[0].Replace("EA_", string.Empty);

            if (properKeys.Length == 2)
            {
                if ((properKeys[0] == "EA_DarkDef" && properKeys[1] == "EA_LightDef") ||
                    (properKeys[1] == "EA_DarkDef" && properKeys[0] == "EA_LightDef"))
                {
                    proKey = "BothDef";
                }

            }

            m_qualityProText[i].text = DataHelper.GetValue_ByIndex_AttributeName(proKey).m_Name + "+" + m_Addition[i][properKeys[0]];
        }

        // 花钱的道具图标
        m_UIInfo.m_Sprite_ItemIcon.spriteName = temp_item.m_Icon;
        // Bag count of the cost item, shown beside its icon.
        m_UIInfo.m_Label_num.text = StaticMethod.GetItemNumInBag(temp_item.m_ItemID).ToString();

        // index holds the next-level button, or stays 0 when no button is one level above the
        // current one.
        if (index != nQualityNumByOne - 1)
        {
            m_QualityIconButton[nQualityNumByOne - 1].collider.enabled = false;
        }
        
        // These run after the loop because ShowEvolutionPropertyEx copies a button's stat text.
        ShowEvolutionPropertyEx();
        ShowHeroAtt();

        // Activation effects exist only after their asynchronous load completes, so this is
        // skipped until then.
        if (effectOK)
        {
            // 到达10品，左右同时显示
            ShowEff();
        }
    }

    /// <summary>
    /// 显示特效
    /// </summary>
    public void ShowEff()
    {
        // For the nine buttons that have effect slots, each effect is switched off and then back
        // on when the button's level is reached. Buttons past the band's last row count as
        // reached, because tmpLv stays 0.
        for (int i = 0; i < m_QualityIconButton.Length; i++)
        {
            int tmpLv = 0;
            if (i + 1 < m_CurOtherQuality.Count)
            {
                tmpLv = m_CurOtherQuality[i + 1].m_QualityLv;
            }

            if (i < m_spriteUp.Length)
            {
                m_effect_hasActivation[i].SetActive(false);
            }

            if (tmpLv <= m_CurLv && i < m_spritelock.Length)
            {
                m_effect_hasActivation[i].SetActive(true);
            }
        }
    }

    /// <summary>
    /// Fills name, level, ability, flat stats and up to six percentage stats from the current row.
    /// Each lookup that reports an error leaves its label unchanged.
    /// </summary>
    private void ShowHeroAtt()
    {
        if (m_UIInfo)
        {
            CData_Hero_Element tmpHero = CData_Hero.GetInstance().GetValue_ByID(m_heroId);
            if (!tmpHero.GetError())
            {
                string colorStr = StaticMethod.QualityColor(UnitySystemConf.SystemData.m_heroInfos[m_heroId].m_heroQuality);

                // Heroes with table id 1 or 2 show SystemData.m_strName instead of the table name.
                // The name is wrapped in the level's colour string and closed with [-].
                if (tmpHero.m_ID == 1 || tmpHero.m_ID == 2)
                {
                    m_UIInfo.m_Label_HeroName.text = colorStr + UnitySystemConf.SystemData.m_strName + "[-]";
                }
                else
                {
                    m_UIInfo.m_Label_HeroName.text = colorStr + tmpHero.m_Name + "[-]";
                }
            }

            if (UnitySystemConf.SystemData.m_heroInfos.ContainsKey(m_heroId))
            {
                m_UIInfo.m_Label_levelNum.text = UnitySystemConf.SystemData.m_heroInfos[m_heroId].m_heroLevel.ToString();
            }

            if (Data_HeroProperty.GetData().m_Data.ContainsKey(m_heroId))
            {
                m_UIInfo.m_Label_AbilityNum.text = Data_HeroProperty.GetData().m_Data[m_heroId].GetFinalAbility().ToString();
            }

            CData_AttributeName_Element attrName = DataHelper.GetValue_ByIndex_AttributeName("Hp");
            if (!attrName.GetError())
            {
                m_UIInfo.m_Label_hp.text = attrName.m_Name;
            }

            attrName = DataHelper.GetValue_ByIndex_AttributeName("Att");
            if (!attrName.GetError())
            {
                m_UIInfo.m_Label_at.text = attrName.m_Name;
            }

            // Flat bonuses come from the current row. The defence label uses the BothDef name but
            // shows m_LightDef's value.
            m_UIInfo.m_Label_hpnum.text = "+" + m_HeroQuality_CSV.m_Hp.ToString();
            m_UIInfo.m_Label_atnum.text = "+" + m_HeroQuality_CSV.m_Att.ToString();


            attrName = DataHelper.GetValue_ByIndex_AttributeName("BothDef");
            if (!attrName.GetError())
            {
                m_UIInfo.m_Label_df.text = attrName.m_Name;
            }

            m_UIInfo.m_Label_dfnum.text = "+" + m_HeroQuality_CSV.m_LightDef.ToString();

            // Display name mapped to value for each non-zero percentage stat, in a fixed order.
            // Add throws if two of these stats share the same display name.
            Dictionary<string, int> addInfos = new Dictionary<string, int>();

            if (m_HeroQuality_CSV.m_HitOdds != 0)
            {
                attrName = DataHelper.GetValue_ByIndex_AttributeName("HitOdds");
                if (!attrName.GetError())
                {
                    addInfos.Add(attrName.m_Name, m_HeroQuality_CSV.m_HitOdds);
                }
            }

            if (m_HeroQuality_CSV.m_Dodge != 0)
            {
                attrName = DataHelper.GetValue_ByIndex_AttributeName("Dodge");
                if (!attrName.GetError())
                {
                    addInfos.Add(attrName.m_Name, m_HeroQuality_CSV.m_Dodge);
                }
            }

            if (m_HeroQuality_CSV.m_Crit != 0)
            {
                attrName = DataHelper.GetValue_ByIndex_AttributeName("Crit");
                if (!attrName.GetError())
                {
                    addInfos.Add(attrName.m_Name, m_HeroQuality_CSV.m_Crit);
                }
            }

            if (m_HeroQuality_CSV.m_CritSub != 0)
            {
                attrName = DataHelper.GetValue_ByIndex_AttributeName("CritSub");
                if (!attrName.GetError())
                {
                    addInfos.Add(attrName.m_Name, m_HeroQuality_CSV.m_CritSub);
                }
            }

            if (m_HeroQuality_CSV.m_AttPer != 0)
            {
                attrName = DataHelper.GetValue_ByIndex_AttributeName("AttPer");
                if (!attrName.GetError())
                {
                    addInfos.Add(attrName.m_Name, m_HeroQuality_CSV.m_AttPer);
                }
            }

            if (m_HeroQuality_CSV.m_LightDefPer != 0)
            {
                attrName = DataHelper.GetValue_ByIndex_AttributeName("BothDefPer");
                if (!attrName.GetError())
                {
                    addInfos.Add(attrName.m_Name, m_HeroQuality_CSV.m_LightDefPer);
                }
            }

            if (m_HeroQuality_CSV.m_HpPer != 0)
            {
                attrName = DataHelper.GetValue_ByIndex_AttributeName("HpPer");
                if (!attrName.GetError())
                {
                    addInfos.Add(attrName.m_Name, m_HeroQuality_CSV.m_HpPer);
                }
            }

            // Six fixed name and value slot pairs. Values are integer-divided by 10 before the %
            // sign, so 125 shows as "+12%" and 9 as "+0%".
            UILabel[] topNum = new UILabel[] {m_UIInfo.m_Label_at1num,m_UIInfo.m_Label_atnum2,m_UIInfo.m_Label_atnum3,m_UIInfo.m_Label_atnum4
                ,m_UIInfo.m_Label_atnum5,m_UIInfo.m_Label_atnum6 };
            UILabel[] topName = new UILabel[] {m_UIInfo.m_Label_at1, m_UIInfo.m_Label_at2, m_UIInfo.m_Label_at3, m_UIInfo.m_Label_at4,
                m_UIInfo.m_Label_at5,m_UIInfo.m_Label_at6 };

            int i = 0;
            foreach (KeyValuePair<string, int> kv in addInfos)
            {
                if (i >= topNum.Length || i >= topName.Length) break;
                topNum[i].text = "+" + (kv.Value / 10) + "%";
                topName[i].text = kv.Key;
                i++;
            }

            // 属性显示最多6个，多余的部分隐藏
            for (int j = 0; j < topNum.Length && j < topName.Length; j++)
            {
                // Slots past the number of filled stats are hidden. For example, three stats leave
                // slots 3 to 5 inactive.
                topNum[j].gameObject.SetActive(i > j);
                topName[j].gameObject.SetActive(i > j);
            }

            // The quality-name key uses the current row's level rounded down to tens. For example,
            // level 37 looks up HeroQuality30.
            m_UIInfo.m_Sprite_Lord.spriteName = m_HeroQuality_CSV.m_QualityPicture;

            CData_AttributeName_Element qualityName = DataHelper.GetValue_ByIndex_AttributeName("HeroQuality" + (m_HeroQuality_CSV.m_QualityLv / 10) * 10);

            m_UIInfo.m_Label_QualityLVTextLord.text = qualityName.m_Name;
        }
    }

    /// <summary>
    /// lastPro is the position within the band. Positions 0 to 8 show the small info panel,
    /// position 9 (the step that completes a band) shows the big one, and neither shows at the cap.
    /// Example: level 39 gives lastPro 9, so the big panel shows. Each SetActive runs only when the
    /// state actually changes.
    /// </summary>
    private void ShowEvolutionPropertyEx()
    {
        int lastPro = m_CurLv % nQualityNumByOne;
        bool showSmall = lastPro != 9 && m_CurLv != nQualityMaxLv;
        bool showBig = lastPro == 9 && m_CurLv != nQualityMaxLv;

        if (m_UIInfo.m_ShowCurInfo.activeSelf != showSmall)
        {
            m_UIInfo.m_ShowCurInfo.SetActive(showSmall);
        }

        if (m_UIInfo.m_Anchor_RightCenter_ShowCurInfo.activeSelf != showSmall)
        {
            m_UIInfo.m_Anchor_RightCenter_ShowCurInfo.SetActive(showSmall);
        }

        if (m_UIInfo.m_ShowBigCurInfo.activeSelf != showBig)
        {
            m_UIInfo.m_ShowBigCurInfo.SetActive(showBig);
        }

        if (m_UIInfo.m_Anchor_RightCenter_ShowBigCurInfo.activeSelf != showBig)
        {
            m_UIInfo.m_Anchor_RightCenter_ShowBigCurInfo.SetActive(showBig);
        }


        // 已达到最高品阶等级
        int nMaxIdx = CData_HeroQuality.GetInstance().GetValue_ByID(m_heroId).Count + nQualityNumByOne - 1;

        // nMaxIdx is the hero's row count plus 9. The left reach-top anchor shows only when the
        // level equals it, and the right one only at the configured cap.
        m_UIInfo.m_GameObject_ReachTop.SetActive(true);
        m_UIInfo.m_Anchor_LeftCenter_ReachTop.SetActive(m_CurLv == nMaxIdx);
        m_UIInfo.m_Anchor_RightCenter_ReachTop.SetActive(m_CurLv == nQualityMaxLv);
        // Copies the label of button lastPro, which Show has just filled with the gain of the next
        // upgrade. At level 37 that is button 7, the level-37 to level-38 difference.
        m_UIInfo.m_Label_addPro.text = m_qualityProText[lastPro].text;

        // Without a current row both cost labels are hidden. Otherwise each label shows its
        // amount, wrapped in an NGUI colour tag when gold or the cost item falls short.
        if (m_HeroQuality_CSV == null)
        {
            m_UIInfo.m_Label_needGold.gameObject.SetActive(false);
            m_UIInfo.m_Label_needItem.gameObject.SetActive(false);
        }
        else
        {
            if (UnitySystemConf.SystemData.m_uiGold < m_HeroQuality_CSV.m_Money)
            {
                m_UIInfo.m_Label_needGold.text = "[f00500]" + m_HeroQuality_CSV.m_Money + "[-]";
            }
            else
            {
                m_UIInfo.m_Label_needGold.text = m_HeroQuality_CSV.m_Money.ToString();
            }

            if (StaticMethod.GetItemNumInBag(temp_item.m_ItemID) < m_HeroQuality_CSV.m_CostItemNum)
            {
                m_UIInfo.m_Label_needItem.text = "[f00500]" + m_HeroQuality_CSV.m_CostItemNum + "[-]";
            }
            else
            {
                m_UIInfo.m_Label_needItem.text = m_HeroQuality_CSV.m_CostItemNum.ToString();
            }

            m_UIInfo.m_Label_needGold.gameObject.SetActive(true);
            m_UIInfo.m_Label_needItem.gameObject.SetActive(true);
        }

        if (m_HeroQuality_CSV != null)
        {

            // Second material cost. Its group is shown only when the row asks for a non-zero
            // amount, and the amount gets the same colour tag when the bag holds too few.
            if (StaticMethod.GetItemNumInBag(m_HeroQuality_CSV.m_MaterialItemID) < m_HeroQuality_CSV.m_MaterialItemNum)
            {
                m_UIInfo.m_Label_needNewItemNum.text = "[f00500]" + m_HeroQuality_CSV.m_MaterialItemNum + "[-]";
            }
            else
            {
                m_UIInfo.m_Label_needNewItemNum.text = m_HeroQuality_CSV.m_MaterialItemNum.ToString();
            }

            m_UIInfo.m_GameObject_NewItem.SetActive(m_HeroQuality_CSV.m_MaterialItemNum != 0);
        }


        // The big-panel text key is built from the next level. For example, level 39 looks up
        // HeroEvolutionBigPoint40.
        int tmpNum = m_CurLv + 1;
        CData_AttributeName_Element tmpQualityProBig = DataHelper.GetValue_ByIndex_AttributeName("HeroEvolutionBigPoint" + tmpNum);

        if (!tmpQualityProBig.GetError())
        {
            m_UIInfo.m_Label_BigAdd.text = tmpQualityProBig.m_Name;
        }


        // 有出现道具图标有0的情况
        if (m_HeroQuality_CSV == null)
        {
            m_UIInfo.m_Label_BigneedGold.gameObject.SetActive(false);
            m_UIInfo.m_Label_BigneedItem.gameObject.SetActive(false);
        }
        else
        {
            // The big panel reuses the small labels' text, colour tags included, so this must run
            // after those labels are filled.
            m_UIInfo.m_Label_BigneedGold.text = m_UIInfo.m_Label_needGold.text;
            m_UIInfo.m_Label_BigneedItem.text = m_UIInfo.m_Label_needItem.text;

            m_UIInfo.m_Label_BigneedGold.gameObject.SetActive(true);
            m_UIInfo.m_Label_BigneedItem.gameObject.SetActive(true);
        }
        m_UIInfo.m_Sprite_item.spriteName = temp_item.m_Icon;
        // The next-level label is hidden only at the cap.
        m_UIInfo.m_Label_next.gameObject.SetActive(m_CurLv != nQualityMaxLv);
    }

    /// <summary>
    /// The badge level is one below the quality colour, and one lower again at the cap. The two
    /// names use (colorLv + 1) * 10 and (colorLv + 2) * 10. For example, a colour of 4 below the
    /// cap gives colorLv 3, so the keys are HeroQuality40 and HeroQuality50.
    /// </summary>
    private void ShowQualityLvText()
    {
        int colorLv = StaticMethod.GetQualityColor(m_CurLv);
        colorLv--;

        if (m_CurLv == nQualityMaxLv)
        {
            colorLv--;
        }

        m_UIInfo.m_Sprite_QualityLVPoint.spriteName = "heromain_yy_tupoicon1000" + colorLv;

        CData_AttributeName_Element qualityName = DataHelper.GetValue_ByIndex_AttributeName("HeroQuality" + (colorLv + 1) * 10);
        m_UIInfo.m_Label_QualityLVText.text = qualityName.m_Name;

        qualityName = DataHelper.GetValue_ByIndex_AttributeName("HeroQuality" + (colorLv + 2) * 10);
        m_UIInfo.m_Label_QualityLVTextIcon10.text = qualityName.m_Name;
    }

    #region // 显示进阶特效

    /// <summary>
    /// 显示成品特效
    /// </summary>
    public void ShowEffect_succeed()
    {
        // Loads asynchronously. CreateSucceedEffect runs when the resource arrives.
        Game.ResourceManager.Instance.AddTaskLoad(_succeedEffectName, CreateSucceedEffect);
    }

    private void CreateSucceedEffect(UnityEngine.Object obj)
    {
        // Finds the button of the level just reached. Level 37 gives 7 - 1 = 6, which is the
        // button whose tmpLv is 37. Level 40 gives -1, which wraps to button 9, the last one. A
        // null resource returns without creating anything.
        int index = m_CurLv % nQualityNumByOne - 1;
        if (index < 0)
        {
            index = nQualityNumByOne - 1;
        }
        if (obj == null) return;
        // Spawned at the icon's world position, parented to it, and passed with the icon to
        // ChangeRenderQueue.SetGoBeforeTarget.
        m_effect_succeed = UnityEngine.Object.Instantiate(obj, m_qualityIcon[index].transform.position, Quaternion.identity) as GameObject;
        m_effect_succeed.transform.parent = m_qualityIcon[index].transform;
        ChangeRenderQueue.SetGoBeforeTarget(m_effect_succeed, m_qualityIcon[index]);
    }

    /// <summary>
    /// 显示下一个进阶
    /// </summary>
    /// <param name="par">父物体</param>
    public void ShowEffect_next(Transform par)
    {
        // Loads synchronously through TryGetResObj and returns quietly when the resource is
        // missing. Once created, the effect is only reparented to par, re-centred, and hidden at
        // the cap.
        if (m_effect_next == null)
        {

            string resNameStr = _nextEffectName;
            GameObject resGameobject = Game.ResourceManager.Instance.TryGetResObj(resNameStr, null, null, true, true, ResMgr.Resource.UFResUseType.Prefab_GeneralArt) as GameObject;
            if (resGameobject == null)
            {
                return;
            }

            m_effect_next = UnityEngine.Object.Instantiate(resGameobject, par.position, Quaternion.identity) as GameObject;
        }

        m_effect_next.transform.parent = par.transform;
        m_effect_next.transform.localPosition = Vector3.zero;
        ChangeRenderQueue.SetGoBeforeTarget(m_effect_next, par.GetComponent<UIWidget>());

        if (m_CurLv == nQualityMaxLv)
        {
            m_effect_next.SetActive(false);
        }
        else
        {
            m_effect_next.SetActive(true);
        }
    }

    #endregion

    public void ShowItemSource(GameObject go)
    {
        // Opens the item-info panel's source view for the cost item. Also used by EvolutionUp when
        // the cost item is short.
        UIItemInfo iteminfo = Mgr.UI.GetPanel<UIItemInfo>(FrameID.FRAME_ITEMINFO);
        iteminfo.ShowItemSourceByID(temp_item.m_ItemID);
    }

    public void ShowNewItemSource(GameObject go)
    {
        // Same for the second material, but only when a current row exists.
        if (m_HeroQuality_CSV != null)
        {
            UIItemInfo iteminfo = Mgr.UI.GetPanel<UIItemInfo>(FrameID.FRAME_ITEMINFO);
            iteminfo.ShowItemSourceByID(m_HeroQuality_CSV.m_MaterialItemID);
        }
    }


    /// <summary>
    /// Bound as an onPress handler, so isOver is true on press and false on release. Nothing
    /// happens at exactly level 10. The info label is pooled once under the button's parent at x =
    /// 330 and then reused.
    /// </summary>
    public void ShowCurAllAdd(GameObject go, bool isOver)
    {
        if (m_CurLv == 10) return;

        if (isOver)
        {
            if (m_QualityInfo == null)
            {
                m_QualityInfo = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UIHeroEvolutionCurAllInfo, go.transform.parent.gameObject);
                m_QualityInfo.transform.localPosition = new Vector3(330, 0, 0);
            }

            m_QualityInfo.GetComponent<UILabel>().text = CurAllAddText();
            m_QualityInfo.SetActive(true);
        }
        else
        {
            m_QualityInfo.SetActive(false);
        }
    }

    private string CurAllAddText()
    {
        // Percentage lines are added only from band 2 upward (level 20 and above). Lines for every
        // non-zero enum attribute of m_CurQuality follow, each "name+value" ending in a newline.
        string reStr = string.Empty;

        if (m_CurLv / nQualityNumByOne > 1)
        {
            float tmpPro = m_CurQuality.m_HpPer;
            if (tmpPro != 0)
            {
                reStr += DataHelper.GetValue_ByIndex_AttributeName("HpPer").m_Name + "+" + tmpPro + "\n";
            }

            tmpPro = m_CurQuality.m_AttPer;
            if (tmpPro != 0)
            {
                reStr += DataHelper.GetValue_ByIndex_AttributeName("AttPer").m_Name + "+" + tmpPro + "\n";
            }

            tmpPro = m_CurQuality.m_LightDefPer;
            if (tmpPro != 0)
            {
                reStr += DataHelper.GetValue_ByIndex_AttributeName("LightDefPer").m_Name + "+" + tmpPro + "\n";
            }

            tmpPro = m_CurQuality.m_DarkDefPer;
            if (tmpPro != 0)
            {
                reStr += DataHelper.GetValue_ByIndex_AttributeName("DarkDefPer").m_Name + "+" + tmpPro + "\n";
            }
        }

        for (int i = 0; i < m_CurQuality.m_EnumAttr.Length; i++)
        {
            int tmpPro = m_CurQuality.m_EnumAttr[i];

            if (tmpPro != 0)
            {
                string str = ((CData_HeroQuality_Element.emAttr)i).ToString().Replace("EA_", string.Empty);
                reStr += DataHelper.GetValue_ByIndex_AttributeName(str).m_Name + "+" + tmpPro + "\n";
            }
        }

        return reStr;
    }

    private void ClosedBigProView(GameObject go)
    {
        // Hides the big info view if it has been assigned.
        if (m_bigInfoView)
        {
            m_bigInfoView.SetActive(false);
        }
    }

    #region // 进阶按钮

    /// <summary>
    /// Checks run in order: cost item, then second material, then gold (only when the row charges
    /// money). Each shortfall opens a source panel and stops. If the row reports an error, all
    /// checks are skipped and the request is still sent.
    /// </summary>
    private void EvolutionUp(GameObject go)
    {
        if (!m_HeroQuality_CSV.GetError())
        {
            if (StaticMethod.GetItemNumInBag(temp_item.m_ItemID) < m_HeroQuality_CSV.m_CostItemNum)
            {
                ShowItemSource(null);
                return;
            }

            if (StaticMethod.GetItemNumInBag(m_HeroQuality_CSV.m_MaterialItemID) < m_HeroQuality_CSV.m_MaterialItemNum)
            {
                ShowNewItemSource(null);
                return;
            }

            if (m_HeroQuality_CSV.m_Money != 0 && UnitySystemConf.SystemData.m_uiGold < m_HeroQuality_CSV.m_Money)
            {
                Mgr.UI.Active(FrameID.FRAME_ITEMFROM, 51);
                return;
            }
        }

        // Both upgrade buttons are disabled until a reply arrives, so repeated clicks cannot send
        // duplicate requests.
        SetUpBtnState(false);

        Send_UpdateQuality tempSend = new Send_UpdateQuality();
        tempSend.m_ucType = 0;
        // Hero id is narrowed to a byte for the message.
        tempSend.m_ucHeroID = (byte)m_heroId;
        object[] parameter = new object[1] {tempSend};
        AppInvoker.CallServer((int)MessageKind.ID_C2S_UPDATEQUALITY, parameter);
    }

    /// <summary>
    /// Changes both buttons only when both have a UIButton component.
    /// </summary>
    public void SetUpBtnState(bool bCan)
    {
        UIButton upBtnSmall = m_UIInfo.m_Button_up.GetComponent<UIButton>();
        UIButton upBtnBig = m_UIInfo.m_Button_Bigup.GetComponent<UIButton>();
        
        if (upBtnSmall != null && upBtnBig!= null)
        {
            upBtnSmall.isEnabled = bCan;
            upBtnBig.isEnabled = bCan;
        }
    }

    /// <summary>
    /// 接收进阶成功消息
    /// </summary>
    /// <param name="temp">消息</param>
    public void EvolutionUp_ReceiveEvent(Receive_UpdateQuality temp)
    {
        // Only Ret_Success changes anything and re-enables the buttons. Every other result leaves
        // them as EvolutionUp left them.
        switch ((Receive_UpdateQuality.RetType)temp.m_ucRet)
        {
            case Receive_UpdateQuality.RetType.Ret_Success:

                // 记录当前品阶
                UnitySystemConf.SystemData.m_heroInfos[temp.m_ucHeroID].m_heroQuality = temp.m_ucQuality;
                // The hero table entry for the replied hero is written first, and then the panel's
                // level is reloaded for its own hero.
                m_CurLv = UnitySystemConf.SystemData.m_heroInfos[m_heroId].m_heroQuality;

                ClosedBigProView(null);
                // The success effect loads asynchronously. Its callback uses the m_CurLv set just
                // above to choose the button.
                ShowEffect_succeed();
                // 刷新品阶等级
                Mgr.UI.GetPanel<UIHeroCard>(FrameID.FRAME_HEROCARD).Refresh_Evolution(m_heroId);

                int curEvoRet = m_CurLv % nQualityNumByOne - 1;
                if (curEvoRet < 0)
                {
                    curEvoRet = nQualityNumByOne - 1;
                }

                // Finishing a band (level a multiple of 10, such as 40) opens the success view
                // with the second sound. Any other level (such as 37) refreshes effects after 0.3
                // seconds with the first sound.
                if (m_CurLv % nQualityNumByOne == 0)
                {
                    ShowEvolutionSucceedView();

                    MusicPlayer.StartPlayMusic("Sounds/UI/herotupo2", false, 1f, true);
                }
                else
                {
                    m_UIHeroEvolutionNewEffect.RefreshEffect_Delay(0.3f);

                    MusicPlayer.StartPlayMusic("Sounds/UI/herotupo1", false, 1f, true);
                }

                // Red-dot hints on the detail panel are recomputed after the level change.
                UIHeroDetailInfo.GetInstance().RefreshRedEvolution();
                UIHeroDetailInfo.GetInstance().RefreshRedSkill();

                SetUpBtnState(true);
                break;
            case Receive_UpdateQuality.RetType.Ret_Enough_Equip:
                break;
            case Receive_UpdateQuality.RetType.Ret_NoHero:
                break;
            case Receive_UpdateQuality.RetType.Ret_LvFull:
                break;
            case Receive_UpdateQuality.RetType.Ret_Error:
                break;
            case Receive_UpdateQuality.RetType.Ret_Enough_Money:
                break;
            default:
                break;
        }
    }

    public void UnlockNewSkill(S2CMsgUnlockNewSkill msg)
    { 
    }

    /// <summary>
    /// Full data reload and redraw, then a refresh of the main-city user info when that panel's
    /// frame object exists.
    /// </summary>
    public void RefreshEffect()
    {
        RefreshShow();
        UI_CityMainLogic city = Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN);

        if (city.FrameObj)
        {
            city.ShowUserInfo();
        }
    }

    /// <summary>
    /// The next level's position in the band selects the icon, with a multiple of ten mapped to the
    /// last button. For example, level 38 uses icon 7 and level 40 uses icon 9. The effect is
    /// created at most once, tilted -15 degrees on X, and hidden at the cap.
    /// </summary>
    private void RefreshNextEffect(UnityEngine.Object obj)
    {
        if (m_NextQualityInfo != null)
        {
            int num = m_NextQualityInfo.m_QualityLv % nQualityNumByOne;
            if (num == 0)
            {
                num = 10;
            }

            int num2 = num - 1;

            if (num2 >= 0)
            {
                if (m_effect_next == null)
                {
                    if (obj == null) return;
                    m_effect_next = UnityEngine.Object.Instantiate(obj, m_qualityIcon[num2].transform.position, Quaternion.Euler(new Vector3(-15, 0, 0))) as GameObject;
                }

                m_effect_next.transform.parent = m_qualityIcon[num2].transform;
                m_effect_next.transform.localPosition = new Vector3(0f, 0f, 0f);
                m_effect_next.transform.localScale = Vector3.one;
                ChangeRenderQueue.SetGoBeforeTarget(m_effect_next, m_qualityIcon[num2]);

                if (m_CurLv == nQualityMaxLv)
                {
                    m_effect_next.SetActive(false);
                }
                else
                {
                    m_effect_next.SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// Opens the success frame for this hero at panel priority.
    /// </summary>
    public void ShowEvolutionSucceedView()
    {
        Mgr.UI.Active(FrameID.FRAME_HEROEVOLUTIONSUCCEED, m_heroId, true, eUIPrioType.Prio_Panel);
    }
    #endregion

    /// <summary>
    /// Shows whichever of the next and success effects exist.
    /// </summary>
    public void EffectEnable()
    {
        if (m_effect_next != null)
        {
            m_effect_next.SetActive(true);
        }

        if (m_effect_succeed != null)
        {
            m_effect_succeed.SetActive(true);
        }
    }

    /// <summary>
    /// Hides whichever of the next and success effects exist.
    /// </summary>
    public void EffectDisable()
    {
        if (m_effect_next != null)
        {
            m_effect_next.SetActive(false);
        }

        if (m_effect_succeed != null)
        {
            m_effect_succeed.SetActive(false);
        }
    }
    #region // 初始化

    /// <summary>
    /// Wires listeners, builds the fixed widget arrays, and finds the GameAll and MainCityLogic
    /// objects by tag. It then starts the two asynchronous effect loads whose callbacks fill eff1
    /// and the activation effects.
    /// </summary>
    void Initialization()
    {
        m_UIInfo = m_UIView.GetComponent<UI_HeroEvolutionNewUI>();
        m_UIHeroEvolutionNewEffect = m_UIView.AddComponent<UIHeroEvolutionNewEffect>();

        // onPress passes a bool, so holding this button shows the total bonus and releasing it
        // hides it again.
        UIEventListener.Get(m_UIInfo.m_ButtonAll).onPress = ShowCurAllAdd;      // 显示总增加属性
        UIEventListener.Get(m_UIInfo.m_Button_ItemIcon).onClick = ShowItemSource;
        UIEventListener.Get(m_UIInfo.m_Sprite_NewItem.gameObject).onClick = ShowNewItemSource;

        m_QualityIconButton = new GameObject[] { m_UIInfo.m_Button1, m_UIInfo.m_Button2, m_UIInfo.m_Button3, m_UIInfo.m_Button4,
                                                    m_UIInfo.m_Button5, m_UIInfo.m_Button6, m_UIInfo.m_Button7, m_UIInfo.m_Button8, 
                                                    m_UIInfo.m_Button9, m_UIInfo.m_Button10 };

        m_qualityProText = new UILabel[] { m_UIInfo.m_Label_textpro1, m_UIInfo.m_Label_textpro2, m_UIInfo.m_Label_textpro3, m_UIInfo.m_Label_textpro4,
                                            m_UIInfo.m_Label_textpro5, m_UIInfo.m_Label_textpro6, m_UIInfo.m_Label_textpro7, m_UIInfo.m_Label_textpro8,
                                            m_UIInfo.m_Label_textpro9, m_UIInfo.m_Label_textpro10 };
        m_qualityLight = new UISprite[] { m_UIInfo.m_Sprite_Light1, m_UIInfo.m_Sprite_Light2, m_UIInfo.m_Sprite_Light3, m_UIInfo.m_Sprite_Light4, 
                                            m_UIInfo.m_Sprite_Light5, m_UIInfo.m_Sprite_Light6, m_UIInfo.m_Sprite_Light7, m_UIInfo.m_Sprite_Light8, 
                                            m_UIInfo.m_Sprite_Light9, m_UIInfo.m_Sprite_Light10 };

        // Stat text and light start disabled on every button until Show lights the reached ones.
        for (int i = 0; i < m_QualityIconButton.Length; i++)
        {
            m_qualityProText[i].enabled = false;
            m_qualityLight[i].enabled = false;
        }

        m_qualityIcon = new UISprite[] { m_UIInfo.m_Background_icon1, m_UIInfo.m_Background_icon2, m_UIInfo.m_Background_icon3, m_UIInfo.m_Background_icon4, 
                                            m_UIInfo.m_Background_icon5, m_UIInfo.m_Background_icon6, m_UIInfo.m_Background_icon7, m_UIInfo.m_Background_icon8,
                                            m_UIInfo.m_Background_icon9, m_UIInfo.m_Background_icon10 };

        m_spriteUp = new UISprite[] {m_UIInfo.m_Sprite_up1,m_UIInfo.m_Sprite_up2,m_UIInfo.m_Sprite_up3,m_UIInfo.m_Sprite_up4,
                                         m_UIInfo.m_Sprite_up5,m_UIInfo.m_Sprite_up6,m_UIInfo.m_Sprite_up7,m_UIInfo.m_Sprite_up8,
                                         m_UIInfo.m_Sprite_up9};

        m_spritelock = new UISprite[] {m_UIInfo.m_Sprite_lock1,m_UIInfo.m_Sprite_lock2,m_UIInfo.m_Sprite_lock3,m_UIInfo.m_Sprite_lock4,
                                         m_UIInfo.m_Sprite_lock5,m_UIInfo.m_Sprite_lock6,m_UIInfo.m_Sprite_lock7,m_UIInfo.m_Sprite_lock8,
                                         m_UIInfo.m_Sprite_lock9};

        // The small and big upgrade buttons share one handler.
        UIEventListener.Get(m_UIInfo.m_Button_up).onClick = EvolutionUp;
        UIEventListener.Get(m_UIInfo.m_Button_Bigup).onClick = EvolutionUp;

        // 灵魂合成
        UIEventListener.Get(m_UIInfo.m_Button_HCom).onClick = OnBtnClickOpenSoulCompound;
        UIEventListener.Get(m_UIInfo.m_Button_HconBtn1).onClick = OnBtnClickCompoundSoulOne;
        UIEventListener.Get(m_UIInfo.m_Button_HconBtn5).onClick = OnBtnClickCompoundSoulMax;

        m_GameAllEx = GameObject.FindGameObjectWithTag("GameAll").GetComponent<GameAllEx>();

        LoadEffect();

        // 主场景UI
        m_UIMainCity = GameObject.FindGameObjectWithTag("MainCityLogic").GetComponent<UIMainCity>();

        // The road effect is requested only if it does not already exist.
        if (eff1 == null)
        {                                                      
            Game.ResourceManager.Instance.AddTaskLoad(_keepEffectName, PlayEffStart);
        }

        Game.ResourceManager.Instance.AddTaskLoad(_nextEffectName,PlayEffHasActivation);
    }

    /// <summary>
    /// Fills every empty activation slot with a copy placed under the matching icon. It then sets
    /// effectOK, so both this first pass and later Show calls run ShowEff. A null resource leaves
    /// effectOK false.
    /// </summary>
    private void PlayEffHasActivation(UnityEngine.Object obj)
    {
        // 激活品阶按钮
        if(null == obj)
        {
            return;
        }

        for (int i = 0; i < m_effect_hasActivation.Length; i++)
        {
            if (m_effect_hasActivation[i] == null)
            {
                m_effect_hasActivation[i] = UnityEngine.Object.Instantiate(obj, m_qualityIcon[i].transform.position, Quaternion.Euler(new Vector3(-15, 0, 0))) as GameObject;
                m_effect_hasActivation[i].transform.parent = m_qualityIcon[i].transform;
                m_effect_hasActivation[i].transform.localPosition = new Vector3(0f, 0f, 0f);
                m_effect_hasActivation[i].transform.localScale = Vector3.one;
                ChangeRenderQueue.SetGoBeforeTarget(m_effect_hasActivation[i], m_qualityIcon[i]);
            }
        }

        effectOK = true;
        if (effectOK)
        {
            ShowEff();
        }
    }

    /// <summary>
    /// 道路的光效播放
    /// </summary>
    private void PlayEffStart(UnityEngine.Object obj)
    {
        // Spawns the road effect on the line-light sprite and parents it there at unit scale.
        if (null == obj)
        {
            return;
        }

        eff1 = UnityEngine.Object.Instantiate(obj, m_UIInfo.m_Sprite_linelight.transform.position, Quaternion.identity) as GameObject;
        ChangeRenderQueue.SetGoBeforeTarget(eff1, m_UIInfo.m_Sprite_linelight);
        eff1.transform.parent = m_UIInfo.m_Sprite_linelight.transform;
        eff1.transform.localScale = Vector3.one;
    }

    private void LoadEffect()
    {
    }


    /// <summary>
    /// Hides the small current-info group.
    /// </summary>
    private void ClosedCurInfo(GameObject go)
    {
        m_UIInfo.m_ShowCurInfo.SetActive(false);
    }
    #endregion

    #region // 灵魂合成面板

    /// <summary>
    /// Toggles the compound panel based on its current active state.
    /// </summary>
    private void OnBtnClickOpenSoulCompound(GameObject go)
    {
        bool beShow = !m_UIInfo.m_GameObject_Hcom.activeSelf;
        ShowSoulCompound(beShow);
    }

    private void OnBtnClickClosedSoulCompound(GameObject go)
    {
        ShowSoulCompound(false);
    }

    /// <summary>
    /// Opening the panel hides the title and the compound label and shows the see-info label.
    /// Closing reverses this. The right-side info anchors stay hidden while the panel is open and,
    /// on close, follow the same band rule as ShowEvolutionPropertyEx.
    /// </summary>
    private void ShowSoulCompound(bool beShow)
    {
        if (m_UIInfo.m_GameObject_Hcom.activeSelf != beShow)
        {
            m_UIInfo.m_GameObject_Hcom.SetActive(beShow);
        }
        if (m_UIInfo.m_Label_HCom.gameObject.activeSelf == beShow)
        {
            m_UIInfo.m_Label_HCom.gameObject.SetActive(!beShow);
        }
        if (m_UIInfo.m_Label_SeeInfo.gameObject.activeSelf != beShow)
        {
            m_UIInfo.m_Label_SeeInfo.gameObject.SetActive(beShow);
        }
        if (m_UIInfo.m_GameObject_Title.activeSelf == beShow)
        {
            m_UIInfo.m_GameObject_Title.SetActive(!beShow);
        }
        bool showSmall = false;
        bool showBig = false;
        if (!beShow)
        {
            int lastPro = m_CurLv % nQualityNumByOne;
            showSmall = lastPro != 9 && m_CurLv != nQualityMaxLv;
            showBig = lastPro == 9 && m_CurLv != nQualityMaxLv;
        }
        if (m_UIInfo.m_Anchor_RightCenter_ShowCurInfo.activeSelf != showSmall)
        {
            m_UIInfo.m_Anchor_RightCenter_ShowCurInfo.SetActive(showSmall);
        }
        if (m_UIInfo.m_Anchor_RightCenter_ShowBigCurInfo.activeSelf != showBig)
        {
            m_UIInfo.m_Anchor_RightCenter_ShowBigCurInfo.SetActive(showBig);
        }
        if (beShow)
        {
            // Stacks the compound panel one depth above the detail panel and its scroll box two
            // above. For example, a detail depth of 10 gives depths 11 and 12.
            UIHeroDetailInfo card = Mgr.UI.GetPanel<UIHeroDetailInfo>(FrameID.FRAME_HERODETAILINFO);
            int cardDepth = card.m_UIInfo.GetComponent<UIPanel>().depth;
            m_UIInfo.m_GameObject_Hcom.GetComponent<UIPanel>().depth = cardDepth + 1;
            m_UIInfo.m_GameObject_Box.GetComponent<UIPanel>().depth = cardDepth + 2;
            RefreshSoulCompound();
        }
    }

    /// <summary>
    /// 刷新所有灵魂信息
    /// </summary>
    public void RefreshSoulCompound()
    {
        // The target is the current cost item. The panel stops after updating the bag count when
        // that item has no compose row or is marked as not composable.
        int materialId = temp_item.m_ItemID;
        m_UIInfo.m_Label_num.text = StaticMethod.GetItemNumInBag(materialId).ToString();
        CData_ComposeSoul_Element curSoul = CData_ComposeSoul.GetInstance().GetValue_BySoulID(materialId);
        if (curSoul.GetError()) return;         // error
        if (curSoul.m_IsComp == 0) return;      // 不可被合成

        // Collects the other soul items that have a positive bag count, sorted by count from high
        // to low through insertion. Example: counts A = 3, B = 7, C = 5 give [B, C, A]. On equal
        // counts, the item found first stays in front.
        Dictionary<int, CData_ComposeSoul_Element> allSoul = CData_ComposeSoul.GetInstance().GetAll();
        List<int> beDisItem = new List<int>();
        foreach (KeyValuePair<int, CData_ComposeSoul_Element> soul in allSoul)
        {
            int id = soul.Key;
            if (id == materialId) continue;
            int num = StaticMethod.GetItemNumInBag(id);
            if (num <= 0) continue;
            int index = 0;
            for (int i = 0; i < beDisItem.Count; i++)
            {
                int ni = StaticMethod.GetItemNumInBag(beDisItem[i]);
                if (num > ni)
                {
                    break;
                }
                index++;
            }
            beDisItem.Insert(index, id);
        }
        foreach (int soulId in beDisItem)
        {
            int curId = soulId;
            if (curId == materialId) continue;
            // An icon is created the first time an id appears and reused afterwards. Its count
            // comes from SystemData.m_BagData.
            if (!_soulIcon.ContainsKey(curId))
            {
                GameObject goicon = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, m_UIInfo.m_GameObject_BagPos);
                goicon.AddComponent<UIEquipPro>();
                UIEventListener.Get(goicon).onClick = OnBtnClickSelectSoul;
                _soulIcon.Add(curId, goicon);
            }

            UIEquipPro equipProScript = _soulIcon[curId].GetComponent<UIEquipPro>();
            equipProScript.SetItemPro(curId);
            equipProScript.ShowNum(UnitySystemConf.SystemData.m_BagData[curId], true);
        }

        // Hides icons whose items ran out and lays out the rest in a grid.
        RefreshSoulIconPos();

        // When there is no selection, or the selected item has run out, the first active icon with
        // stock (in dictionary order) becomes the selection and the scroll view resets. If none
        // qualifies, the old id is kept.
        if (_soulMaterialId == 0 || StaticMethod.GetItemNumInBag(_soulMaterialId) <= 0)
        {
            foreach (var item in _soulIcon)
            {
                if (item.Value.activeSelf && StaticMethod.GetItemNumInBag(item.Key) > 0)
                {
                    _soulMaterialId = item.Key;
                    break;
                }
            }
            m_UIInfo.m_GameObject_Box.GetComponent<UIScrollView>().ResetPosition();
        }

        RefreshSelectSoulView(_soulMaterialId);

    }

    /// <summary>
    /// 刷新灵魂球
    /// </summary>
    private void RefreshSoulIconPos()
    {
        // Visible icons fill a four-column grid 100 units apart. The sixth visible icon (index 5)
        // goes to (100, -100). Hidden icons take no cell, and the order follows the dictionary,
        // not the sorted list.
        int materialId = temp_item.m_ItemID;
        int index = 0;
        int max = 4;
        foreach (var item in _soulIcon)
        {
            int curId = item.Key;
            bool show = (curId == materialId || StaticMethod.GetItemNumInBag(curId) <= 0) ? false : true;
            if (_soulIcon[curId].activeSelf != show)
            {
                _soulIcon[curId].SetActive(show);
            }
            if (show)
            {
                _soulIcon[curId].transform.localPosition = new Vector3((index % max) * 100, (index / max) * (-100), 0);
                index++;
            }
        }
    }

    /// <summary>
    /// 选择灵魂物品
    /// </summary>
    /// <param name="go"></param>
    private void OnBtnClickSelectSoul(GameObject go)
    {
        // Finds the clicked icon's item id by object reference, clears the old highlight, then
        // selects and redraws the new one.
        int selectSoulId = 0;
        foreach (var icon in _soulIcon)
        {
            if (icon.Value == go)
            {
                selectSoulId = icon.Key;
                break;
            }
        }
        if (selectSoulId == 0) return;
        ShowSoulSelect(_soulMaterialId, false);
        _soulMaterialId = selectSoulId;
        RefreshSelectSoulView(_soulMaterialId);
    }

    /// <summary>
    /// 显示选中的灵魂球
    /// </summary>
    /// <param name="soulId"></param>
    /// <param name="beShow"></param>
    private void ShowSoulSelect(int soulId, bool beShow)
    {
        // Does nothing for ids without an icon, such as 0.
        if (!_soulIcon.ContainsKey(soulId)) return;
        UIEquipPro equipSoul = _soulIcon[soulId].GetComponent<UIEquipPro>();
        equipSoul.SelectOn(beShow);
    }

    /// <summary>
    /// The needed count rounds up the ratio of the target's compose value to the source's soul
    /// value. For example, 100 / 30 = 3.33 needs 4. When the source has no compose row, the icon
    /// falls back to id 100 plus 1 for the main hero or the hero id, the need stays 0, and maxSoul
    /// stays 5. Labels turn red when soul or money (id 51) falls short.
    /// </summary>
    private void RefreshSelectSoulView(int targetSoul)
    {
        _soulMaterialId = targetSoul;
        ShowSoulSelect(_soulMaterialId, true);
        int materialId = temp_item.m_ItemID;
        CData_ComposeSoul_Element curSoul = CData_ComposeSoul.GetInstance().GetValue_BySoulID(materialId);
        CData_ComposeSoul_Element otherSoul = CData_ComposeSoul.GetInstance().GetValue_BySoulID(_soulMaterialId);
        int needNum = 0;
        int maxSoul = 5;
        int curSoulNum = 0;
        int needIcon = _soulMaterialId;
        if (!otherSoul.GetError())
        {
            needNum = Mathf.CeilToInt((float)curSoul.m_CompNeedValue / otherSoul.m_SoulValue);
            maxSoul = GetCompoundMaxNum(m_heroId, _soulMaterialId);
            curSoulNum = StaticMethod.GetItemNumInBag(_soulMaterialId);
        }
        else
        {
            needIcon = 100 + ((m_heroId == Data_HeroProperty.MainHeroID) ? 1 : m_heroId);
        }
        CData_Item_Element needSoul = CData_Item.GetInstance().GetValue_ByItemID(needIcon);
        m_UIInfo.m_Sprite_itemHS.spriteName = needSoul.m_Icon;
        m_UIInfo.m_Label_nextHS.text = needNum.ToString();
        Color color = Color.red;
        if (curSoulNum >= needNum)
        {
            color = Color.white;
        }
        m_UIInfo.m_Label_nextHS.color = color;
        m_UIInfo.m_Label_nextHS1.text = curSoul.m_CompNeedMoney.ToString();
        color = Color.red;
        if (StaticMethod.GetMoneyNumById(51) >= curSoul.m_CompNeedMoney)
        {
            color = Color.white;
        }
        m_UIInfo.m_Label_nextHS1.color = color;

        CData_AttributeName_Element attrName = CData_AttributeName.GetInstance().GetValue_ByIndex("ItemInfoHcomC");
        if (!attrName.GetError())
        {
            // Both button captions use the ItemInfoHcomC text as a format string, with 1 and with
            // min(5, maxSoul) batches. Both buttons are enabled again here, and the many-batch
            // button only while a batch is affordable.
            m_UIInfo.m_Label_HconBtn1.text = string.Format(attrName.m_Name, 1);
            m_UIInfo.m_Label_HconBtn5.text = string.Format(attrName.m_Name, Mathf.Min(5, maxSoul));
        }

        m_UIInfo.m_Button_HconBtn1.GetComponent<UIButton>().isEnabled = true;
        m_UIInfo.m_Button_HconBtn5.GetComponent<UIButton>().isEnabled = maxSoul > 0 ? true : false;
    }

    /// <summary>
    /// Batches possible is the lower of two limits: bag count divided by the per-batch need, capped
    /// at 5, and money (id 51) divided by the money cost. Example: need 4, bag 22, money 300, cost
    /// 100 gives min(5, 3) = 3.
    /// </summary>
    private int GetCompoundMaxNum(int heroId, int materId)
    {
        int materialId = temp_item.m_ItemID;
        CData_ComposeSoul_Element curSoul = CData_ComposeSoul.GetInstance().GetValue_BySoulID(materialId);
        CData_ComposeSoul_Element otherSoul = CData_ComposeSoul.GetInstance().GetValue_BySoulID(materId);
        int needNum = Mathf.CeilToInt((float)curSoul.m_CompNeedValue / otherSoul.m_SoulValue);
        int curSoulNum = StaticMethod.GetItemNumInBag(materId);
        int curSoulMinNum = curSoulNum / needNum;
        if (curSoulMinNum > 5)
        {
            curSoulMinNum = 5;
        }
        int curMoney = StaticMethod.GetMoneyNumById(51);
        int curMoneyMinNum = curMoney / curSoul.m_CompNeedMoney;
        return Mathf.Min(curSoulMinNum, curMoneyMinNum);
    }

    /// <summary>
    /// Per-batch source count, using the same rounded-up ratio as RefreshSelectSoulView.
    /// </summary>
    private int GetSoulNeedNum(int heroId, int materId)
    {
        int materialId = temp_item.m_ItemID;
        CData_ComposeSoul_Element curSoul = CData_ComposeSoul.GetInstance().GetValue_BySoulID(materialId);
        CData_ComposeSoul_Element otherSoul = CData_ComposeSoul.GetInstance().GetValue_BySoulID(materId);
        int needNum = Mathf.CeilToInt((float)curSoul.m_CompNeedValue / otherSoul.m_SoulValue);
        return needNum;
    }

    /// <summary>
    /// Sends one batch, and only when a soul item is selected.
    /// </summary>
    private void OnBtnClickCompoundSoulOne(GameObject go)
    {
        if (_soulMaterialId == 0) return;
        SendCompoundSoul(1);
    }

    /// <summary>
    /// Asks for five batches, which SendCompoundSoul lowers to what is affordable.
    /// </summary>
    private void OnBtnClickCompoundSoulMax(GameObject go)
    {
        if (_soulMaterialId == 0) return;
        SendCompoundSoul(5);
    }

    /// <summary>
    /// When no batch is affordable, opens the source panel for the soul item if souls are short,
    /// otherwise for id 51. Otherwise it disables the clicked button and sends need ×
    /// min(requested, affordable) items. Example: need 4, requested 5, affordable 3 sends 12.
    /// </summary>
    private void SendCompoundSoul(int compoundNum)
    {
        int maxNum = GetCompoundMaxNum(m_heroId, _soulMaterialId);
        int needNum = GetSoulNeedNum(m_heroId, _soulMaterialId);
        if (maxNum <= 0)
        {
            // 没有足够的金钱或者灵魂的转换物
            int goGetId = 51;
            int curSoul = StaticMethod.GetItemNumInBag(_soulMaterialId);
            if (curSoul < needNum)
            {
                goGetId = _soulMaterialId;
            }
            Mgr.UI.Active(FrameID.FRAME_ITEMFROM, goGetId);
        }
        else
        {
            if (compoundNum == 1)
            {
                m_UIInfo.m_Button_HconBtn1.GetComponent<UIButton>().isEnabled = false;
            }
            else
            {
                m_UIInfo.m_Button_HconBtn5.GetComponent<UIButton>().isEnabled = false;
            }
            int sendCompoundNum = Mathf.Min(compoundNum, maxNum);
            SendMsgCompoundSoul(m_heroId, _soulMaterialId, needNum * sendCompoundNum);
        }
    }

    /// <summary>
    /// Builds the use-item request. The main hero's id is mapped to 1, and hero, item and count are
    /// each narrowed with a byte cast.
    /// </summary>
    private void SendMsgCompoundSoul(int heroId, int soulMatId, int soulNum)
    {
        C2SMsgUseItem msg = new C2SMsgUseItem();
        msg.m_ucHeroID = (byte)((heroId == Data_HeroProperty.MainHeroID) ? 1 : heroId);
        msg.m_uiItemID = (byte)soulMatId;
        msg.m_usUseCount = (byte)soulNum;
        object[] parameter = new object[1] { msg };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_USE_ITEM, parameter);
    }

    #endregion
}

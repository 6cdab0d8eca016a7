/*
 * Drives a panel that shows the player's lord level inside tiers of six levels, spends a bag item
 * to add lord experience through a server request, and lists every tier and the five strongest
 * heroes. One shared instance, reachable through GetInstance, is set up in Create the first time
 * the panel finishes activating; later calls to Create only redraw the display through
 * ShowLordRank and ShowAttValues. Upgrade requests go out through SendUpGradeLordRank from a
 * press, a held press polled in Update, or a chain of one-tap requests. Each reply arrives in
 * AddLordExp, which recomputes the level from stored experience, redraws the panel, plays effects
 * and may send the next chained request. The list view keeps its spawned rows and hero heads in
 * two static collections that are emptied before each rebuild.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Game;

/// <summary>
/// Hooks the base panel's Active, ActiveComplete, SetScreenAdapt and Update; every UI reference
/// comes from the UI_LordRankUI component fetched in Create, so each method that reads m_uiLordRank
/// assumes Create has already run once.
/// </summary>
class LordRank : UIBasePanel
{
    /// <summary>
    /// Null until the first Create; that null check is what limits button wiring and layout capture
    /// to a single run.
    /// </summary>
    GameObject m_LordRank;
    UI_LordRankUI m_uiLordRank;

    /// <summary>
    /// Raised by AddLordExp when the tier index changes and cleared once the tier-up popup is
    /// shown, so the popup appears once per new tier even if more replies arrive while the level
    /// still sits on that tier start.
    /// </summary>
    private Boolean m_bIsNeedShowLordUp;
    /// <summary>
    /// Tier index last seen by this panel, the command level divided by six; AddLordExp compares it
    /// with the new level's tier. Example: level 11 is tier 1 and level 12 is tier 2.
    /// </summary>
    private int m_iCurLordUpLv;

    public UIWidget effectPosobj; //缩放位置
    public GameObject effectobj; //缩放动画
    public GameObject effectobj2; //火焰动画

    public GameObject effectobj3; //动画特效

    /// <summary>
    /// Resource names queued through ResourceManager: this one by AddLordExp for PlayEffStart on a
    /// level change, the next by Create for PlayEffStart2, and the last two by AddLordExp for a
    /// plain or a critical gain.
    /// </summary>
    public string _keepEffectName = "common_ui_lordprogress";
    public string _keepEffectName2 = "common_ui_lordfire";
    public string _keepEffectlordup = "common_ui_lordup";
    public string _keepEffectlordcrit = "common_ui_lordupcrit";

    //血游中心
    Vector3 m_dstBloodPos = new Vector3();

    /// <summary>
    /// Clip offset and local position of the list panel, captured once in Create; LoadAllLordUI
    /// always derives its scroll from these originals, so repeated opens do not add up their
    /// shifts.
    /// </summary>
    private Vector2 m_panelViewPos = default(Vector2);
    private Vector3 m_panelViewLocalPos = default(Vector3);
    /// <summary>
    /// Vertical spacing in panel units between tier rows in the list, also the step used when
    /// scrolling to a row.
    /// </summary>
    private float m_fGap = 77f;


    //各种升级行为需要的物品ID
    int m_UPDATAITEMID = 40;

    //将领升阶一次获得经验数量
    int m_PERLARGELORD = 6;

    //长按定时
    float m_pressTime;
    /// <summary>
    /// True only while the inject button is held down; Update accumulates press time and repeats
    /// requests only while it is set, and CloseLordRank clears it.
    /// </summary>
    Boolean m_bOnPress;
    //跳出提示专用
    List<GameObject> m_lHeroMainText;
    //一键升级用的
    Boolean bOneKeySendMsg;
    /// <summary>
    /// Remaining follow-up requests of a one-tap run; reloaded from configuration on each one-tap
    /// press and lowered by one on each reply in AddLordExp.
    /// </summary>
    int m_OneKeySendMsgNum = 50;

    /// <summary>
    /// Written by the constructor as well as by GetInstance, so the most recently constructed panel
    /// is the one GetInstance returns.
    /// </summary>
    private static LordRank m_Instance;

    public LordRank(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        :
        base(id, resName, impower)
    {
        m_bOnPress = false;
        m_pressTime = 1;

        // Registering here means a panel built by any caller, not only GetInstance, becomes the
        // shared instance used by the static hero-head click handler's lookups and callers of
        // GetInstance.
        m_Instance = this;
        bHistory = false;
        m_lHeroMainText = new List<GameObject>();
    }

    public override void Active(object arg)
    {
        base.Active(arg);
    }

    protected override void ActiveComplete()
    {
        // Create runs on every activation; only its first run wires buttons and captures layout,
        // later runs just refresh the rank display.
        Create();
        base.ActiveComplete();

    }

    public static LordRank GetInstance()
    {
        // Builds the panel for the lord rank frame and prefab only when no instance has been
        // stored yet.
        if (null == m_Instance)
        {
            m_Instance = new LordRank(FrameID.FRAME_LORDRANK, Enum_PrefabName.UI_LordRank);
        }
        return m_Instance;
    }

    public void Create()
    {
        if (null == m_LordRank)
        {
            // The first call adopts FrameObj, parents it under the role frame's UI, wires the
            // buttons, captures layout values and fills the one-tap label.
            m_LordRank = FrameObj;
            // The role frame panel must already exist, because its mUI_RoleFrame transform becomes
            // this panel's parent.
            m_LordRank.transform.parent = Mgr.UI.GetPanel<OpenRoleFrame>(FrameID.FRAME_ROlEFRAME).mUI_RoleFrame.transform;
            m_uiLordRank = m_LordRank.GetComponent<UI_LordRankUI>();

            UIEventListener.Get(m_uiLordRank.m_Button_ProInfoHelp.gameObject).onClick = ShowReadme;
            UIEventListener.Get(m_uiLordRank.m_Button_AbilityHelp.gameObject).onClick = ShowAbilityReadme;
            // The inject button listens to onPress rather than onClick, so UpgradeLord receives
            // both press and release and can start and stop the hold-to-repeat timer polled in
            // Update.
            UIEventListener.Get(m_uiLordRank.m_Button_InjBlood.gameObject).onPress = UpgradeLord;
            UIEventListener.Get(m_uiLordRank.m_Button_InjBloodOneTap).onClick = UpgradeLordMore;
            UIEventListener.Get(m_uiLordRank.m_Button_View).onClick = ViewAllLord;
            UIEventListener.Get(m_uiLordRank.m_Button_Promote).onClick = ViewUpgradeLord;

            // Seeding the tier index from the current level means the first reply only flags a
            // tier-up popup when the tier really changes.
            m_iCurLordUpLv = UnitySystemConf.SystemData.m_ucCommandLv / m_PERLARGELORD;

            effectPosobj = m_uiLordRank.m_Sprite_Node1;
            // These originals must be read before LoadAllLordUI first shifts the panel, which only
            // happens after this setup.
            m_panelViewPos = m_uiLordRank.m_Panel_View.GetComponent<UIPanel>().clipOffset;
            m_panelViewLocalPos = m_uiLordRank.m_Panel_View.transform.localPosition;
            m_uiLordRank.m_uipos_LordRankView.SetActive(false);

            // Called here because earlier calls return early while m_uiLordRank is still null.
            SetScreenAdapt();

            // The one-tap label becomes the attribute name with %d replaced by the configured
            // LordOneTapLvlup value; if either lookup fails the label keeps its prefab text.
            CData_AttributeName_Element tAttr = DataHelper.GetValue_ByIndex_AttributeName(@"kingleadlvbg6");
            if(!tAttr.GetError())
            {
                CData_ParameterConfig_Element tPara = CData_ParameterConfig.GetInstance().GetValue_ByIndex(@"LordOneTapLvlup");
                if(!tPara.GetError())
                {
                    m_uiLordRank.m_Label_InjBloodOneTap.text = SystemTextManager.ModifyString(tAttr.m_Name, @"%d", tPara.m_Value);
                }
            }
        }
        // After setup the frame is shown and redrawn on every call, which is how AddLordExp
        // refreshes the panel after each reply.
        if (null == m_LordRank)
            return;

        m_LordRank.SetActive(true);
        m_uiLordRank.m_uipos_LordRankPromote.SetActive(true);

        ShowLordRank();

        // The fire effect loads asynchronously into effectobj2; while that field stays null each
        // call queues another load, and once it is set no further load is queued.
        if (effectobj2 == null)
        {
            Game.ResourceManager.Instance.AddTaskLoad(_keepEffectName2, new Action<UnityEngine.Object>(this.PlayEffStart2));
        }
    }
    //刘海机型挂接节点设置
    bool bInitScreenAdapt = false;
    Vector3 m_Label_LordTitleVec3;
    public override void SetScreenAdapt()
    {
        // Does nothing until Create has fetched the UI component.
        if(m_uiLordRank == null)
        {
            return;
        }

        ScreenAdapt tScreenAdapt = GUIRoot.Instance.GetScreenAdapt();
        // The title is left alone only when the adapter is not in full-screen mode and uses camera
        // field of view; every other combination shifts it.
        if (!tScreenAdapt.m_bUseFullScreen && tScreenAdapt.m_bUseCameraFov)
            return;
        // The prefab position of the title is cached once so each call adds m_fAdaptDeltaY to that
        // original instead of to an already shifted value. Example: prefab y 300 and delta -40
        // give y 260 on every call rather than 260, 220, 180.
        if(bInitScreenAdapt == false)
        {
            bInitScreenAdapt = true;
            m_Label_LordTitleVec3 = m_uiLordRank.m_Label_LordTitle.transform.localPosition;
        }
        float fAdaptDeltaX = m_Label_LordTitleVec3.x;
        float fAdaptDeltaY = m_Label_LordTitleVec3.y + tScreenAdapt.m_fAdaptDeltaY;
        float fAdaptDeltaZ = m_Label_LordTitleVec3.z;
        m_uiLordRank.m_Label_LordTitle.transform.localPosition = new Vector3(fAdaptDeltaX, fAdaptDeltaY, fAdaptDeltaZ);
    }

    //显示将领详细信息 
    public void ShowLordRank()
    {
        //获取数据
        CData_Lords_Element tLordData = CData_Lords.GetInstance().GetValue_ByLordLv(UnitySystemConf.SystemData.m_ucCommandLv);
        // A level without a table entry leaves the panel as it was.
        if (null == tLordData)
        {
            return;
        }

        // Promotion block shown and top group hidden by default; the top-rank branch below swaps
        // them.
        m_uiLordRank.m_uipos_LordRankPromote.SetActive(true);
        m_uiLordRank.m_GameObject_TopGroup.SetActive(false);

        m_uiLordRank.m_Sprite_CurRank.GetComponent<UISprite>().spriteName = tLordData.m_LordNamePic;

        // The entry fetched at the table's entry count minus one serves as the top rank; when the
        // current stage is at or past its stage, the promotion block is replaced by the top group
        // and only current attributes are drawn.
        CData_Lords_Element tRank = CData_Lords.GetInstance().GetValue_ByLordLv(CData_Lords.GetInstance().GetAll().Count - 1);
        if (tRank.m_LordStage <= tLordData.m_LordStage)
        {
            m_uiLordRank.m_uipos_LordRankPromote.SetActive(false);
            m_uiLordRank.m_GameObject_TopGroup.SetActive(true);
            m_uiLordRank.m_Label_TopRankName.text = tLordData.m_LordName;
            ShowAttValues(UnitySystemConf.SystemData.m_ucCommandLv, true);
        }
        else
        {
            //计算每个元素的进度
            CData_Lords_Element tRankNext = CData_Lords.GetInstance().GetValue_ByLordLv(UnitySystemConf.SystemData.m_ucCommandLv + 1);
            //进阶后用的将领头像
            CData_Lords_Element tRankLimit = CData_Lords.GetInstance().GetValue_ByLordLv(UnitySystemConf.SystemData.m_ucCommandLv + m_PERLARGELORD);

            // The next-rank picture comes from six levels ahead, the start of the next tier; when
            // that level has no valid entry the top rank's picture is used instead.
            string strnextpic = tRankLimit.m_LordNamePic;
            if (tRankLimit.GetError())
            {
                strnextpic = tRank.m_LordNamePic;
            }

            m_uiLordRank.m_Sprite_NextRank.GetComponent<UISprite>().spriteName = strnextpic;

            int iAllAbility = GameUtility.GetInstance().GetAllAbility();

            // All five node locks share one state: locked while the next level needs more total
            // ability than the player has.
            Boolean bLock = tRankNext.m_NeedAllAbility > iAllAbility;
            m_uiLordRank.m_Sprite_NodeLock1.gameObject.SetActive(bLock);
            m_uiLordRank.m_Sprite_NodeLock2.gameObject.SetActive(bLock);
            m_uiLordRank.m_Sprite_NodeLock3.gameObject.SetActive(bLock);
            m_uiLordRank.m_Sprite_NodeLock4.gameObject.SetActive(bLock);
            m_uiLordRank.m_Sprite_NodeLock5.gameObject.SetActive(bLock);

            //将领衍生能力不足
            if (tRankNext.m_NeedAllAbility > iAllAbility)
            {
                CData_AttributeName_Element tAttr = DataHelper.GetValue_ByIndex_AttributeName("LordRankTotalAbilityNotenough");
                //需要的衍生总属性不足提示
                if (!tAttr.GetError())
                {
                    string SAttr = tAttr.m_Name;
                    int iNeedAllAbility = tRankNext.m_NeedAllAbility;
                    string sDetail = SAttr.Replace("%d", iNeedAllAbility.ToString());

                    m_uiLordRank.m_Label_LordRankTotalAbilityNotenough.text = sDetail;
                }
            }

            //提示框
            m_uiLordRank.m_Label_LordRankTotalAbilityNotenough.gameObject.SetActive(tRankNext.m_NeedAllAbility > iAllAbility);

            //角度带血量节点解锁
            effectPosobj = m_uiLordRank.m_Sprite_Node1;
            // Position inside the current tier, 0 to 5; the tier starts at the level minus this
            // value. Example: level 14 gives 2, so the tier runs from 12 to the next tier start
            // 18, and nodes 1 to 5 stand for levels 13 to 17. This literal 6 and the ones in the
            // lines below, in AddLordExp and in LoadAllLordUI must stay equal to m_PERLARGELORD.
            int TempLevel = UnitySystemConf.SystemData.m_ucCommandLv % 6;
            // A node sprite appears once stored experience reaches the requirement of its level
            // within the tier.
            m_uiLordRank.m_Sprite_Node1.gameObject.SetActive(CulcLordExp(UnitySystemConf.SystemData.m_ucCommandLv - TempLevel + 1) <= UnitySystemConf.SystemData.m_uiCommandExp);
            m_uiLordRank.m_Sprite_Node2.gameObject.SetActive(CulcLordExp(UnitySystemConf.SystemData.m_ucCommandLv - TempLevel + 2) <= UnitySystemConf.SystemData.m_uiCommandExp);
            m_uiLordRank.m_Sprite_Node3.gameObject.SetActive(CulcLordExp(UnitySystemConf.SystemData.m_ucCommandLv - TempLevel + 3) <= UnitySystemConf.SystemData.m_uiCommandExp);
            m_uiLordRank.m_Sprite_Node4.gameObject.SetActive(CulcLordExp(UnitySystemConf.SystemData.m_ucCommandLv - TempLevel + 4) <= UnitySystemConf.SystemData.m_uiCommandExp);
            m_uiLordRank.m_Sprite_Node5.gameObject.SetActive(CulcLordExp(UnitySystemConf.SystemData.m_ucCommandLv - TempLevel + 5) <= UnitySystemConf.SystemData.m_uiCommandExp);

            // Exactly one progress label is visible: the one whose index equals the tier position,
            // describing the level being worked towards.
            m_uiLordRank.m_Label_Node1Prog.gameObject.SetActive(TempLevel == 0);
            m_uiLordRank.m_Label_Node2Prog.gameObject.SetActive(TempLevel == 1);
            m_uiLordRank.m_Label_Node3Prog.gameObject.SetActive(TempLevel == 2);
            m_uiLordRank.m_Label_Node4Prog.gameObject.SetActive(TempLevel == 3);
            m_uiLordRank.m_Label_Node5Prog.gameObject.SetActive(TempLevel == 4);
            m_uiLordRank.m_Label_Node6Prog.gameObject.SetActive(TempLevel == 5);

            // Same lock rule as the node locks, applied to the next-rank picture.
            m_uiLordRank.m_Sprite_NextRankLock.gameObject.SetActive(tRankNext.m_NeedAllAbility > iAllAbility);
            //显示血带数
            m_uiLordRank.m_Label_BloodNum.text = StaticMethod.GetItemNumInBag(m_UPDATAITEMID).ToString();
            //根据当前经验计算横条显示进度
            float iOldExp = CulcLordExp(UnitySystemConf.SystemData.m_ucCommandLv - (UnitySystemConf.SystemData.m_ucCommandLv % 6));
            // Bar fill is the share of the tier's experience span already earned: tier start
            // needing 1000, next tier start 1600 and 1300 stored give (1300-1000)/(1600-1000)=0.5.
            // When the span is not positive the division is skipped and the slider keeps its old
            // value.
            float iNewOverExp = CulcLordExp(UnitySystemConf.SystemData.m_ucCommandLv - (UnitySystemConf.SystemData.m_ucCommandLv % 6) + m_PERLARGELORD);
            if (iNewOverExp > iOldExp)
            {
                m_uiLordRank.m_ProgressBar_Blood.GetComponent<UISlider>().value = (UnitySystemConf.SystemData.m_uiCommandExp - iOldExp) / (iNewOverExp - iOldExp);
            }

            //小节点位置设置
            m_uiLordRank.m_Sprite_Node1.transform.localPosition = new Vector3(GetPosXSpriteNode(CulcLordExp(UnitySystemConf.SystemData.m_ucCommandLv - TempLevel + 1), iNewOverExp, iOldExp), 0, 0);
            // Like Node1 above, each node sits on the bar at its level's share of the tier span,
            // scaled by GetPosXSpriteNode; with the numbers above, a level needing 1150 lands at
            // (1150-1000)/600*570=142.5.
            m_uiLordRank.m_Sprite_Node2.transform.localPosition = new Vector3(GetPosXSpriteNode(CulcLordExp(UnitySystemConf.SystemData.m_ucCommandLv - TempLevel + 2), iNewOverExp, iOldExp), 0, 0);
            m_uiLordRank.m_Sprite_Node3.transform.localPosition = new Vector3(GetPosXSpriteNode(CulcLordExp(UnitySystemConf.SystemData.m_ucCommandLv - TempLevel + 3), iNewOverExp, iOldExp), 0, 0);
            m_uiLordRank.m_Sprite_Node4.transform.localPosition = new Vector3(GetPosXSpriteNode(CulcLordExp(UnitySystemConf.SystemData.m_ucCommandLv - TempLevel + 4), iNewOverExp, iOldExp), 0, 0);
            m_uiLordRank.m_Sprite_Node5.transform.localPosition = new Vector3(GetPosXSpriteNode(CulcLordExp(UnitySystemConf.SystemData.m_ucCommandLv - TempLevel + 5), iNewOverExp, iOldExp), 0, 0);

            // Crit multiplier sprites start hidden on every redraw.
            m_uiLordRank.m_Sprite_crit_Multiple2.enabled = false;
            m_uiLordRank.m_Sprite_crit_Multiple3.enabled = false;
            m_uiLordRank.m_Sprite_crit_Multiple10.enabled = false;

            m_uiLordRank.m_Label_ComsumeBloodNum.text = tRankNext.m_OneTimeUseItemNum.ToString();

            m_uiLordRank.m_Label_LeftBloodNum.text = StaticMethod.GetItemNumInBag(m_UPDATAITEMID).ToString();

            // Entries for each level of the tier, from its start through the next tier start, feed
            // the tier names and the six progress labels.
            CData_Lords_Element tDontRank = CData_Lords.GetInstance().GetValue_ByLordLv(UnitySystemConf.SystemData.m_ucCommandLv - TempLevel);
            CData_Lords_Element tDontRank1 = CData_Lords.GetInstance().GetValue_ByLordLv(UnitySystemConf.SystemData.m_ucCommandLv - TempLevel + 1);
            CData_Lords_Element tDontRank2 = CData_Lords.GetInstance().GetValue_ByLordLv(UnitySystemConf.SystemData.m_ucCommandLv - TempLevel + 2);
            CData_Lords_Element tDontRank3 = CData_Lords.GetInstance().GetValue_ByLordLv(UnitySystemConf.SystemData.m_ucCommandLv - TempLevel + 3);
            CData_Lords_Element tDontRank4 = CData_Lords.GetInstance().GetValue_ByLordLv(UnitySystemConf.SystemData.m_ucCommandLv - TempLevel + 4);
            CData_Lords_Element tDontRank5 = CData_Lords.GetInstance().GetValue_ByLordLv(UnitySystemConf.SystemData.m_ucCommandLv - TempLevel + 5);
            CData_Lords_Element tDontRankNext = CData_Lords.GetInstance().GetValue_ByLordLv(UnitySystemConf.SystemData.m_ucCommandLv - TempLevel + 6);

            // Every label shares the numerator, experience earned since the tier start, over the
            // distance from the tier start to that label's target level. Example: tier start 1000,
            // 1300 stored and a target needing 1400 give 300/400.
            int iCurExp = 0;
            int iDeltValue = CulcLordExp(UnitySystemConf.SystemData.m_ucCommandLv - TempLevel);
            iCurExp = tDontRank1.m_LordExp - iDeltValue;
            m_uiLordRank.m_Label_Node1Prog.GetComponent<UILabel>().text = (UnitySystemConf.SystemData.m_uiCommandExp - iDeltValue) + "/" + iCurExp;

            iCurExp = tDontRank2.m_LordExp - iDeltValue;
            m_uiLordRank.m_Label_Node2Prog.GetComponent<UILabel>().text = (UnitySystemConf.SystemData.m_uiCommandExp - iDeltValue) + "/" + iCurExp;

            iCurExp = tDontRank3.m_LordExp - iDeltValue;
            m_uiLordRank.m_Label_Node3Prog.GetComponent<UILabel>().text = (UnitySystemConf.SystemData.m_uiCommandExp - iDeltValue) + "/" + iCurExp;

            iCurExp = tDontRank4.m_LordExp - iDeltValue;
            m_uiLordRank.m_Label_Node4Prog.GetComponent<UILabel>().text = (UnitySystemConf.SystemData.m_uiCommandExp - iDeltValue) + "/" + iCurExp;

            iCurExp = tDontRank5.m_LordExp - iDeltValue;
            m_uiLordRank.m_Label_Node5Prog.GetComponent<UILabel>().text = (UnitySystemConf.SystemData.m_uiCommandExp - iDeltValue) + "/" + iCurExp;

            iCurExp = tDontRankNext.m_LordExp - iDeltValue;
            m_uiLordRank.m_Label_Node6Prog.GetComponent<UILabel>().text = (UnitySystemConf.SystemData.m_uiCommandExp - iDeltValue) + "/" + iCurExp;

            // The current level fills the current column and the next level the next column; the
            // top-rank branch draws only the current set.
            ShowAttValues(UnitySystemConf.SystemData.m_ucCommandLv, true);
            ShowAttValues(UnitySystemConf.SystemData.m_ucCommandLv + 1, false);

            // Current name comes from the tier start and next name from the next tier start, so
            // both change only at tier boundaries.
            m_uiLordRank.m_Label_CurRank.text = tDontRank.m_LordName;
            m_uiLordRank.m_Label_NextRank.text = CData_Lords.GetInstance().GetValue_ByLordLv(UnitySystemConf.SystemData.m_ucCommandLv - (UnitySystemConf.SystemData.m_ucCommandLv % 6) + 6).m_LordName;
        }
    }

    float GetPosXSpriteNode(float v1, float v2, float v)
    {
        // Maps an experience requirement v1 onto a 570-unit bar whose left end is v and right end
        // v2; callers pass the tier start and next tier start. When v equals v2 the float division
        // gives infinity or NaN.
        return (v1 - v) / (v2 - v) * (float)570;
    }

    //重置特效播放
    void PlayEffStart(UnityEngine.Object obj)
    {
        //UI关闭特效就不播放了
        if (!effectPosobj)
        {
            // Unity's overloaded bool test also catches a node that has been destroyed, not just a
            // null reference.
            return;
        }
        if (obj == null)
            return;
        effectobj = UnityEngine.Object.Instantiate(obj, effectPosobj.transform.position, Quaternion.identity) as GameObject;

        //特效设置层级为基础面板的上方
        ChangeRenderQueue.SetGoBeforeTarget(effectobj, effectPosobj);

        // Reparenting in Unity keeps world scale, so localScale is reset to one afterwards to make
        // the effect take the node's own scale.
        effectobj.transform.parent = effectPosobj.transform;
        effectobj.transform.localScale = Vector3.one;
    }

    //火焰特效
    void PlayEffStart2(UnityEngine.Object obj)
    {
        if (obj == null)
            return;
        // Placed at the blood ball and drawn in front of it, but parented to m_BloodBg.
        effectobj2 = UnityEngine.Object.Instantiate(obj, m_uiLordRank.m_Sprite_BloodBall.transform.position, Quaternion.identity) as GameObject;

        ChangeRenderQueue.SetGoBeforeTarget(effectobj2, m_uiLordRank.m_Sprite_BloodBall);
        effectobj2.transform.parent = m_uiLordRank.m_BloodBg.transform;
        effectobj2.transform.localScale = Vector3.one;
    }

    //火焰特效
    void PlayEffStart3(UnityEngine.Object obj)
    {
        if (obj == null)
            return;
        // Kept in effectobj3, the instance that CloseLordRank destroys.
        effectobj3 = UnityEngine.Object.Instantiate(obj, m_uiLordRank.m_Sprite_BloodBall.transform.position, Quaternion.identity) as GameObject;

        ChangeRenderQueue.SetGoBeforeTarget(effectobj3, m_uiLordRank.m_Sprite_BloodBall);
        effectobj3.transform.parent = m_uiLordRank.m_BloodBg.transform;
        effectobj3.transform.localScale = Vector3.one;
    }

    //将领升级后的血带特效
    void PlayEffStartLordUp(UnityEngine.Object obj)
    {
        if (obj == null)
            return;
        // Held only in a local, so no field refers to this instance after the method returns.
        GameObject effectTemp = UnityEngine.Object.Instantiate(obj, m_uiLordRank.m_Sprite_BloodBall.transform.position, Quaternion.identity) as GameObject;

        ChangeRenderQueue.SetGoBeforeTarget(effectTemp, m_uiLordRank.m_Sprite_BloodBall);
        effectTemp.transform.parent = m_uiLordRank.m_BloodBg.transform;
        effectTemp.transform.localScale = Vector3.one;
    }

    //将领升级后的血带特效(暴击后的)
    void PlayEffStartLordUpCrit(UnityEngine.Object obj)
    {
        if (obj == null)
            return;
        // Same placement as the plain level-up effect, using the critical-gain resource.
        GameObject effectTemp = UnityEngine.Object.Instantiate(obj, m_uiLordRank.m_Sprite_BloodBall.transform.position, Quaternion.identity) as GameObject;

        ChangeRenderQueue.SetGoBeforeTarget(effectTemp, m_uiLordRank.m_Sprite_BloodBall);
        effectTemp.transform.parent = m_uiLordRank.m_BloodBg.transform;
        effectTemp.transform.localScale = Vector3.one;
    }

    //显示将领当前属性
    public void ShowAttValues(int commandLv, Boolean IsCurAtt)
    {
        // A level without an entry leaves both columns unchanged; otherwise the length of this
        // entry's attribute array sets how many attribute indices are checked.
        CData_Lords_Element tIDrank = CData_Lords.GetInstance().GetValue_ByLordLv(commandLv);
        if (null == tIDrank)
        {
            return;
        }

        int iNum = tIDrank.m_EnumAttr.Length;
        int iCurAttNum = 0;
        Boolean IsPlus = false;
        for (int i = 0; i < iNum; i++)
        {
            // At level 0 an attribute also counts when level 1 grants it, so the current column
            // lists those attributes with +0 next to them.
            if (commandLv == 0)
            {
                CData_Lords_Element tIDrank3 = CData_Lords.GetInstance().GetValue_ByLordLv(commandLv + 1);
                if (tIDrank.GetError())
                {
                    return;
                }
                if (tIDrank3.GetEnumAttr(i) != 0)
                {
                    IsPlus = true;
                }
            }
            if (tIDrank.GetEnumAttr(i) != 0 || IsPlus)
            {
                IsPlus = false;
                iCurAttNum += 1;
                // Index i becomes its emAttr name, the first three characters are cut off and the
                // rest keys the localized name; i must be a defined emAttr value, since GetName
                // returns null otherwise and Substring then throws.
                string name = Enum.GetName(typeof(CData_Lords_Element.emAttr), i);
                string Strtext = name.Substring(3, name.Length - 3);
                string Name = DataHelper.GetValue_ByIndex_AttributeName(Strtext).m_Name;
                string Str = "+" + tIDrank.GetEnumAttr(i).ToString();

                // Only the first four counted attributes get slots; further ones still raise the
                // count but have nowhere to go.
                switch (iCurAttNum)
                {
                    case 1:
                        if (IsCurAtt)
                        {
                            m_uiLordRank.m_Label_CurAttr1Title.GetComponent<UILabel>().text = Name;
                            m_uiLordRank.m_Label_CurAttr1Num.GetComponent<UILabel>().text = Str;
                            m_uiLordRank.m_Label_TopGroupCurAttr1Title.text = Name;
                            m_uiLordRank.m_Label_TopGroupCurAttr1Num.text = Str;
                        }
                        else
                        {
                            m_uiLordRank.m_Label_NextAttr1Title.GetComponent<UILabel>().text = Name;
                            m_uiLordRank.m_Label_NextAttr1Num.GetComponent<UILabel>().text = Str;
                        }
                        break;
                    case 2:
                        if (IsCurAtt)
                        {
                            m_uiLordRank.m_Label_CurAttr2Title.GetComponent<UILabel>().text = Name;
                            m_uiLordRank.m_Label_CurAttr2Num.GetComponent<UILabel>().text = Str;
                            m_uiLordRank.m_Label_TopGroupCurAttr2Title.text = Name;
                            m_uiLordRank.m_Label_TopGroupCurAttr2Num.text = Str;
                        }
                        else
                        {
                            m_uiLordRank.m_Label_NextAttr2Title.GetComponent<UILabel>().text = Name;
                            m_uiLordRank.m_Label_NextAttr2Num.GetComponent<UILabel>().text = Str;
                        }
                        break;
                    case 3:
                        if (IsCurAtt)
                        {
                            m_uiLordRank.m_Label_CurAttr3Title.GetComponent<UILabel>().text = Name;
                            m_uiLordRank.m_Label_CurAttr3Num.GetComponent<UILabel>().text = Str;
                            m_uiLordRank.m_Label_TopGroupCurAttr3Title.text = Name;
                            m_uiLordRank.m_Label_TopGroupCurAttr3Num.text = Str;
                        }
                        else
                        {
                            m_uiLordRank.m_Label_NextAttr3Title.GetComponent<UILabel>().text = Name;
                            m_uiLordRank.m_Label_NextAttr3Num.GetComponent<UILabel>().text = Str;
                        }
                        break;
                    case 4:
                        if (IsCurAtt)
                        {
                            m_uiLordRank.m_Label_CurAttr4Title.GetComponent<UILabel>().text = Name;
                            m_uiLordRank.m_Label_CurAttr4Num.GetComponent<UILabel>().text = Str;
                            m_uiLordRank.m_Label_TopGroupCurAttr4Title.text = Name;
                            m_uiLordRank.m_Label_TopGroupCurAttr4Num.text = Str;
                        }
                        else
                        {
                            m_uiLordRank.m_Label_NextAttr4Title.GetComponent<UILabel>().text = Name;
                            m_uiLordRank.m_Label_NextAttr4Num.GetComponent<UILabel>().text = Str;
                        }
                        break;

                    default: break;
                }
            }
        }
        // Slots beyond the count are hidden, so text left from a level with more attributes does
        // not stay visible.
        if (IsCurAtt)
        {
            m_uiLordRank.m_Label_CurAttr1Title.gameObject.SetActive(iCurAttNum >= 1);
            m_uiLordRank.m_Label_CurAttr2Title.gameObject.SetActive(iCurAttNum >= 2);
            m_uiLordRank.m_Label_CurAttr3Title.gameObject.SetActive(iCurAttNum >= 3);
            m_uiLordRank.m_Label_CurAttr4Title.gameObject.SetActive(iCurAttNum >= 4);
            m_uiLordRank.m_Label_CurAttr1Num.gameObject.SetActive(iCurAttNum >= 1);
            m_uiLordRank.m_Label_CurAttr2Num.gameObject.SetActive(iCurAttNum >= 2);
            m_uiLordRank.m_Label_CurAttr3Num.gameObject.SetActive(iCurAttNum >= 3);
            m_uiLordRank.m_Label_CurAttr4Num.gameObject.SetActive(iCurAttNum >= 4);
            //顶部显示等级
            m_uiLordRank.m_Label_TopGroupCurAttr1Title.gameObject.SetActive(iCurAttNum >= 1);
            m_uiLordRank.m_Label_TopGroupCurAttr2Title.gameObject.SetActive(iCurAttNum >= 2);
            m_uiLordRank.m_Label_TopGroupCurAttr3Title.gameObject.SetActive(iCurAttNum >= 3);
            m_uiLordRank.m_Label_TopGroupCurAttr4Title.gameObject.SetActive(iCurAttNum >= 4);
            m_uiLordRank.m_Label_TopGroupCurAttr1Num.gameObject.SetActive(iCurAttNum >= 1);
            m_uiLordRank.m_Label_TopGroupCurAttr2Num.gameObject.SetActive(iCurAttNum >= 2);
            m_uiLordRank.m_Label_TopGroupCurAttr3Num.gameObject.SetActive(iCurAttNum >= 3);
            m_uiLordRank.m_Label_TopGroupCurAttr4Num.gameObject.SetActive(iCurAttNum >= 4);
        }
        else
        {
            m_uiLordRank.m_Label_NextAttr1Title.gameObject.SetActive(iCurAttNum >= 1);
            m_uiLordRank.m_Label_NextAttr2Title.gameObject.SetActive(iCurAttNum >= 2);
            m_uiLordRank.m_Label_NextAttr3Title.gameObject.SetActive(iCurAttNum >= 3);
            m_uiLordRank.m_Label_NextAttr4Title.gameObject.SetActive(iCurAttNum >= 4);
            m_uiLordRank.m_Label_NextAttr1Num.gameObject.SetActive(iCurAttNum >= 1);
            m_uiLordRank.m_Label_NextAttr2Num.gameObject.SetActive(iCurAttNum >= 2);
            m_uiLordRank.m_Label_NextAttr3Num.gameObject.SetActive(iCurAttNum >= 3);
            m_uiLordRank.m_Label_NextAttr4Num.gameObject.SetActive(iCurAttNum >= 4);
        }
    }

    #region 升级相关
    public void UpgradeLordMore(GameObject go)
    {
        // Sends the first request at once and arms the chain: each reply in AddLordExp sends
        // another while the counter is positive, so with the default 50 up to 51 requests go out.
        // The chain also ends when SendUpGradeLordRank refuses, because no request is sent then. A
        // configured value that Int32.Parse cannot read throws.
        SendUpGradeLordRank();

        bOneKeySendMsg = true;
        m_OneKeySendMsgNum = 50;
        CData_ParameterConfig_Element tData = CData_ParameterConfig.GetInstance().GetValue_ByIndex("LordOneTapLvlup");
        if (!tData.GetError() && !String.IsNullOrEmpty(tData.m_Value))
        {
            m_OneKeySendMsgNum = Int32.Parse(tData.m_Value);
        }
    }

    public void UpgradeLord(GameObject go, Boolean state)
    {
        // Release stops the hold timer. A press sends one request at once, restarts the timer and
        // switches off the one-tap chain, after which Update repeats requests while the button
        // stays down.
        if (!state)
        {

            m_pressTime = 0;
            m_bOnPress = false;
            return;
        }
        else if (state)
        {
            m_bOnPress = true;
            m_pressTime = 0;

        }

        SendUpGradeLordRank();
        bOneKeySendMsg = false;

        return;
    }
    #endregion

    //返回剧情，对话按钮方法
    public void CloseLordRank(GameObject go)
    {
        // A non-null button means the user closed the panel; only then the back sound plays and
        // the city money display is refreshed.
        if (go != null)
        {
            MusicPlayer.StartPlayMusic(CTools.Instance().GetMusicNameByType(BtnMusicType.BtnMusic_back),false,1.0f,true);
            UI_CityMainLogic.Instance().ResetMoneyInfo();
        }

        // Deactivates the panel, destroys effectobj3, stops held-press repeats and removes any
        // floating texts.
        base.DeActive();
        UnityEngine.Object.Destroy(effectobj3);

        m_bOnPress = false;

        RemoveAllHeroMainText();
    }

    public void RemoveAllHeroMainText()
    {
        // Destroys every tracked text object and then empties the list, so it never holds
        // references to destroyed objects.
        foreach (GameObject go in m_lHeroMainText)
        {
            UnityEngine.Object.Destroy(go);
        }
        m_lHeroMainText.Clear();
    }

    #region 网络请求的相关

    /// <summary>
    /// Checks run in order and each failure returns without a request: no valid entry for the next
    /// level shows one tip, too little total ability shows another, and too few items in the bag
    /// opens the item source frame for m_UPDATAITEMID. Only when all pass is one request sent
    /// asking the server to use the next level's per-request item count.
    /// </summary>
    void SendUpGradeLordRank()
    {
        //最高届数
        CData_Lords_Element tIDrank = CData_Lords.GetInstance().GetValue_ByLordLv(UnitySystemConf.SystemData.m_ucCommandLv + 1);

        if (tIDrank.GetError())
        {
            //已经达到最顶阶段了
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10010);
            return;
        }

        //当前的衍生等级
        int iAllAbility = GameUtility.GetInstance().GetAllAbility();

        //需要的衍生等级
        if (tIDrank.m_NeedAllAbility > iAllAbility)
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10009);
            return;
        }

        //需要血带不足
        if (StaticMethod.GetItemNumInBag(m_UPDATAITEMID) < tIDrank.m_OneTimeUseItemNum)
        {
            int itemid = m_UPDATAITEMID;
            Mgr.UI.Active(FrameID.FRAME_ITEMFROM, itemid);
            return;
        }

        //通讯
        C2SMsgAddLordExp_Req tRequest = new C2SMsgAddLordExp_Req();

        // The count is narrowed to byte, so the configured cost must stay within 0 to 255.
        tRequest.m_ucUseCount = (byte)tIDrank.m_OneTimeUseItemNum;
        AppInvoker.CallServer((int)MessageKind.ID_C2S_ADD_LORD_EXP_REQ, tRequest);
    }

    //通讯返回，将领升阶成功
    public void AddLordExp(S2CMsgAddLordExp_Ret s)
    {
        // The level is recomputed from the stored command experience, not from this reply, which
        // supplies only the displayed gain and the multiplier.
        MusicPlayer.StartPlayMusic("Sounds/UI/jueweiup");

        Boolean IsNeedShowLordUp = false;

        // A changed level is written back and hero data, the city view and the player head refresh
        // their lord info before Create redraws this panel.
        int iNewLv = CulcCurLordLv();
        //将领级数有发生改变
        if (iNewLv != UnitySystemConf.SystemData.m_ucCommandLv)
        {
            IsNeedShowLordUp = true;
            UnitySystemConf.SystemData.m_ucCommandLv = CulcCurLordLv();

            Data_HeroProperty.GetData().RefreshHeroByLoadChange();
            UI_CityMainLogic.Instance().RefreshLordInfo();
            PlayerHead.Instance().RefreshLordInfo();
        }

        Create();

        //创建一个数字表头，表示领主激活值的增加
        GameObject langResObj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_HeromainShowText);
        if (null == langResObj)
            return;
        langResObj.transform.localScale = Vector3.one;
        CData_AttributeName_Element tAttr = DataHelper.GetValue_ByIndex_AttributeName("LordRankExpAdd");
        if (tAttr.GetError())
        {
            return;
        }

        CData_AttributeName_Element tAttr2 = DataHelper.GetValue_ByIndex_AttributeName("Crit");
        if (tAttr2.GetError())
        {
            return;
        }

        langResObj.transform.GetComponent<UILabel>().text = tAttr.m_Name + s.m_uiAddExp;

        Boolean IsCritless = true;
        Color color1 = new Color(0, 0, 0, 0);
        Color color2 = new Color(0, 0, 0, 0);
        // Multipliers 2, 3 and 10 pick a colour pair and trigger the crit text, crit effect and
        // sound; any other value counts as a plain gain and loads the plain level-up effect.
        switch ((int)s.m_ucDoubleCount)
        {
            case 2:
                color1 = new Color(0 / 255f, 197 / 255f, 0 / 255f);
                color2 = new Color(172 / 255f, 255 / 255f, 214 / 255f);
                break;
            case 3:
                color1 = new Color(53 / 255f, 87 / 255f, 255 / 255f);
                color2 = new Color(172 / 255f, 214 / 255f, 255 / 255f);
                break;
            case 10:
                color1 = new Color(255 / 255f, 53 / 255f, 53 / 255f);
                color2 = new Color(255 / 255f, 186 / 255f, 186 / 255f);
                break;
            default:
                IsCritless = false;
                break;
        }

        //飘高倍经验基础暴击字体
        if (IsCritless)
        {
            UINumber.CreatUINumberCrit(m_uiLordRank.transform, tAttr2.m_Name + " × " + s.m_ucDoubleCount, color1, color2);
            Game.ResourceManager.Instance.AddTaskLoad(_keepEffectlordcrit, new Action<UnityEngine.Object>(this.PlayEffStartLordUpCrit));
            MusicPlayer.StartPlayMusic("Sounds/UI/lvupview");
        }
        else
        {
            Game.ResourceManager.Instance.AddTaskLoad(_keepEffectlordup, new Action<UnityEngine.Object>(this.PlayEffStartLordUp));
        }

        //通知任务系统
        TaskFrame tTaskFrame = Mgr.UI.GetFrame(FrameID.TASK_FRAME) as TaskFrame;
        if (tTaskFrame != null)
        {
            tTaskFrame.RefreshTask(new int[] { 16 }, new int[] { 1 }, true);
        }

        // All three arrays are indexed by level mod 6, the tier position. Nodes and NodeBacks are
        // offset by one: at position 2, NodeBacks gives Node2 as the effect anchor while Nodes
        // gives Node3 for m_dstBloodPos.
        UISprite[] Nodes = new UISprite[] { m_uiLordRank.m_Sprite_Node1, m_uiLordRank.m_Sprite_Node2, m_uiLordRank.m_Sprite_Node3, m_uiLordRank.m_Sprite_Node4, m_uiLordRank.m_Sprite_Node5, m_uiLordRank.m_Sprite_Node5 };
        UISprite[] NodeBacks = new UISprite[] { m_uiLordRank.m_Sprite_Node1, m_uiLordRank.m_Sprite_Node1, m_uiLordRank.m_Sprite_Node2, m_uiLordRank.m_Sprite_Node3, m_uiLordRank.m_Sprite_Node4, m_uiLordRank.m_Sprite_Node5 };
        UILabel[] ProNodes = new UILabel[] { m_uiLordRank.m_Label_Node1Prog, m_uiLordRank.m_Label_Node2Prog, m_uiLordRank.m_Label_Node3Prog, m_uiLordRank.m_Label_Node4Prog, m_uiLordRank.m_Label_Node5Prog, m_uiLordRank.m_Label_Node6Prog };

        // The floating text is parented to the progress label of the current position, the one
        // ShowLordRank has just made visible.
        if (Nodes.Length >= (UnitySystemConf.SystemData.m_ucCommandLv % 6))
        {
            langResObj.transform.parent = ProNodes[UnitySystemConf.SystemData.m_ucCommandLv % 6].transform;
        }
        else
        {
            langResObj.transform.parent = m_uiLordRank.transform;
        }


        // effectPosobj is set here, before the progress effect load below, so PlayEffStart places
        // the effect on the node for the current position.
        for (int i = 0; i < Nodes.Length; i++)
        {
            if (UnitySystemConf.SystemData.m_ucCommandLv % m_PERLARGELORD == i)
            {
                langResObj.transform.localPosition = Vector3.zero;
                effectPosobj = NodeBacks[i];
                m_dstBloodPos = Nodes[i].transform.position;
            }
        }

        // On a level change the previous progress effect is destroyed, a new one is loaded at
        // effectPosobj, and the scale tween of the node for the new position replays; position 0
        // falls back to the Node1 tween.
        if (IsNeedShowLordUp)
        {
            MusicPlayer.StartPlayMusic("Sounds/UI/jueweistar");
            UnityEngine.Object.Destroy(effectobj);
            Game.ResourceManager.Instance.AddTaskLoad(_keepEffectName, new Action<UnityEngine.Object>(this.PlayEffStart));

            TweenScale tSTween = m_uiLordRank.m_Sprite_Node1.GetComponent<TweenScale>();
            switch (UnitySystemConf.SystemData.m_ucCommandLv % m_PERLARGELORD)
            {
                case 1:
                    tSTween = m_uiLordRank.m_Sprite_Node1.GetComponent<TweenScale>();
                    break;
                case 2:
                    tSTween = m_uiLordRank.m_Sprite_Node2.GetComponent<TweenScale>();
                    break;
                case 3:
                    tSTween = m_uiLordRank.m_Sprite_Node3.GetComponent<TweenScale>();
                    break;
                case 4:
                    tSTween = m_uiLordRank.m_Sprite_Node4.GetComponent<TweenScale>();
                    break;
                case 5:
                    tSTween = m_uiLordRank.m_Sprite_Node5.GetComponent<TweenScale>();
                    break;
                default:
                    break;
            }

            tSTween.ResetToBeginning();
            tSTween.PlayForward();
        }

        langResObj.transform.gameObject.SetActive(true);

        // The flag rises whenever the tier index changes and is consumed only when the level sits
        // exactly on a nonzero tier start. Example: moving from 11 to 12 changes tier 1 to tier 2
        // and 12 mod 6 is 0, so the popup shows once.
        if (m_iCurLordUpLv != UnitySystemConf.SystemData.m_ucCommandLv / 6)
        {
            m_bIsNeedShowLordUp = true;
            m_iCurLordUpLv = UnitySystemConf.SystemData.m_ucCommandLv / 6;
        }

        if (UnitySystemConf.SystemData.m_ucCommandLv != 0
            && UnitySystemConf.SystemData.m_ucCommandLv % 6 == 0
            && m_bIsNeedShowLordUp)
        {
            MusicPlayer.StartPlayMusic("Sounds/UI/jueweishouxun");
            LorderUp.Instance().Creat();
            m_bIsNeedShowLordUp = false;
        }

        // The role frame must exist here too, as its red marker is refreshed without a lookup
        // check.
        Mgr.UI.GetPanel<OpenRoleFrame>(FrameID.FRAME_ROlEFRAME).RefreshRedLord();

        // The floating text stays for one second before Unity destroys it.
        UnityEngine.Object.Destroy(langResObj, 1);

        //一键升级
        if (bOneKeySendMsg && m_OneKeySendMsgNum > 0)
        {
            // The counter drops before each send, so once it reaches 0 no further request follows
            // this reply.
            m_OneKeySendMsgNum -= 1;
            SendUpGradeLordRank();
        }
    }
    #endregion

    #region 查看相关

    /// <summary>
    /// Static, so the spawned tier rows are shared by every instance; LoadAllLordUI and
    /// ViewUpgradeLord destroy each row and empty the list.
    /// </summary>
    static List<GameObject> m_UILordDetail = new List<GameObject>();

    //查看所有将领
    public void ViewAllLord(GameObject go)
    {
        // Fills hero count, total hero power and total ability, rebuilds the tier rows and
        // top-five heroes, then closes the resource bar, which ViewUpgradeLord reopens.
        m_uiLordRank.m_uipos_LordRankView.SetActive(true);
        int HeroNums = 0;
        HeroNums = GameUtility.GetInstance().GetHeroNum();
        m_uiLordRank.m_Label_HeroNums.GetComponent<UILabel>().text = HeroNums.ToString();
        m_uiLordRank.m_Label_Heroallpowernums.GetComponent<UILabel>().text = GameUtility.GetInstance().CalcAllHeroPower().ToString();
        m_uiLordRank.m_Label_AbilityNum.GetComponent<UILabel>().text = GameUtility.GetInstance().GetAllAbility().ToString();
        LoadAllLordUI();
        ShowHeroAbilityFirtFiveInfo();

        Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).Close();
    }

    //加载所有将领界面
    public Boolean LoadAllLordUI()
    {
        // Rows from an earlier open are destroyed first, so reopening never duplicates them.
        if (m_UILordDetail.Count > 0)
        {
            RemoveLordDetail();
        }

        int ProNum = 0;
        //当前处在的阶
        int curPro = 0;
        // Builds 21 rows, tiers 20 down to 0, each showing the tier's first level, tier times six,
        // 120 down to 0. ProNum starts at 1, so tier 20 sits at y = 2 - 77 and tier 0 at y = 2 -
        // 21*77 = -1615. A failed Instantiate returns false and leaves the rows made so far in the
        // list.
        for (int iPrognum = 20; iPrognum >= 0; iPrognum--)
        {
            GameObject tRankView = (GameObject)UnityEngine.Object.Instantiate(m_uiLordRank.m_UI_RankView);
            if (null == tRankView)
            {
                return false;
            }

            ProNum++;

            tRankView.transform.parent = m_uiLordRank.m_Panel_View.transform;
            tRankView.transform.localPosition = new Vector3(m_uiLordRank.m_UI_RankView.transform.localPosition.x + 2, 2.0f - m_fGap * ProNum, 0);
            tRankView.transform.localScale = Vector3.one;

            CData_Lords_Element tLord = CData_Lords.GetInstance().GetValue_ByLordLv(iPrognum * m_PERLARGELORD);
            tRankView.transform.FindChild("Sprite_RankViewBg2").GetComponent<UISprite>().spriteName = tLord.m_LordNamePic;
            // Lock shows while the tier's ability requirement exceeds the player's total; the
            // owned mark needs both enough ability and a tier at or below the current one; the
            // title mark needs the level within the tier's six levels.
            tRankView.transform.FindChild("Sprite_RankViewLock").gameObject.SetActive(tLord.m_NeedAllAbility > GameUtility.GetInstance().GetAllAbility());
            tRankView.transform.FindChild("Sprite_RankViewNowHaved").gameObject.SetActive(tLord.m_NeedAllAbility <= GameUtility.GetInstance().GetAllAbility() && UnitySystemConf.SystemData.m_ucCommandLv / 6 >= iPrognum);
            tRankView.transform.FindChild("Sprite_RankViewNowTitle").gameObject.SetActive(iPrognum * m_PERLARGELORD <= UnitySystemConf.SystemData.m_ucCommandLv && (iPrognum + 1) * m_PERLARGELORD > UnitySystemConf.SystemData.m_ucCommandLv);

            // curPro changes only when the level is exactly a tier start; for any other level it
            // stays 0.
            if (iPrognum * m_PERLARGELORD == UnitySystemConf.SystemData.m_ucCommandLv)
            {
                curPro = iPrognum;
            }
            tRankView.transform.FindChild("Label_RankViewName").GetComponent<UILabel>().text = tLord.m_LordName;
            tRankView.transform.FindChild("Label_RankViewAbilityNum").GetComponent<UILabel>().text = tLord.m_NeedAllAbility.ToString();

            tRankView.transform.gameObject.SetActive(true);

            m_UILordDetail.Add(tRankView);

        }

        //修改Panel偏移与Pos
        Vector2 v2 = m_panelViewPos;
        Vector3 v3 = m_panelViewLocalPos;
        // Scrolls the clipped panel towards the curPro row: the panel moves up by 77*(20-curPro)
        // while the clip offset moves down by the same amount plus 10, keeping the clipped area in
        // place on screen. Example: curPro 18 shifts by 154; curPro 20 leaves only the 10 on the
        // offset.
        m_uiLordRank.m_Panel_View.GetComponent<UIPanel>().clipOffset = new Vector2(v2.x, v2.y - m_fGap * (20 - curPro) - 10);
        m_uiLordRank.m_Panel_View.transform.localPosition = new Vector3(v3.x, v3.y + m_fGap * (20 - curPro));

        // The template is hidden after cloning; each clone is activated explicitly, so rows cloned
        // from the hidden template on later opens still appear.
        m_uiLordRank.m_UI_RankView.SetActive(false);

        return true;
    }

    /// <summary>
    /// Maps each spawned hero head to its hero id; OpenHero reads it on click and RemoveHeroInfo
    /// destroys every key before the map is cleared.
    /// </summary>
    private static Dictionary<GameObject, int> m_herodic = new Dictionary<GameObject, int>();
    public void RemoveHeroInfo()
    {
        foreach (KeyValuePair<GameObject, int> kv in m_herodic)
        {
            UnityEngine.Object.Destroy(kv.Key);
        }
        m_herodic.Clear();
    }

    public Boolean ShowHeroAbilityFirtFiveInfo()
    {
        // Heads from an earlier open are destroyed first, so reopening never stacks them.
        if (m_herodic.Count > 0)
        {
            RemoveHeroInfo();
        }

        int iLength = 0;
        // Each hero is packed as ability*100 + key so one integer sort orders by ability and then
        // by key; keys must stay below 100 and abilities below about 21.4 million for the value to
        // decode and not overflow. Example: ability 350 with key 7 gives 35007, read back as 35007
        // % 100 = 7 and 35007 / 100 = 350.
        int[] sortspower = new int[Data_HeroProperty.GetHeroAbility().Count];
        int j = 0;
        foreach (KeyValuePair<int, int> kv in Data_HeroProperty.GetHeroAbility())
        {
            sortspower[j] = kv.Value * 100 + kv.Key;
            j++;
        }
        // Bubble sort into ascending order; the top five are then read from the end of the array,
        // and equal abilities put the larger key first.
        for (var I = 0; I < sortspower.Length - 1; I++)
        {
            for (var i = 0; i < (sortspower.Length - I - 1); i++)
            {
                if (sortspower[i] > sortspower[i + 1])
                {
                    int temp = sortspower[i];
                    sortspower[i] = sortspower[i + 1];
                    sortspower[i + 1] = temp;
                }
            }
        }

        // Fewer than five heroes fill only that many slots; all five slots are hidden first so
        // unused ones stay hidden.
        if (sortspower.Length >= 5)
        {
            iLength = 5;
        }
        else
        {
            iLength = sortspower.Length;
        }
        m_uiLordRank.m_Hero1.SetActive(false);
        m_uiLordRank.m_Hero2.SetActive(false);
        m_uiLordRank.m_Hero3.SetActive(false);
        m_uiLordRank.m_Hero4.SetActive(false);
        m_uiLordRank.m_Hero5.SetActive(false);
        for (int i = 0; i < iLength; i++)
        {
            int heroid = 0;

            // Slot i reads the i-th largest packed value, index Length - 1 - i.
            heroid = sortspower[sortspower.Length - i - 1] % 100;
            GameObject HeroHeadEffect = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_HeroHead2);
            HeroHeadEffect.SetActive(true);
            CData_Hero_Element tData = CData_Hero.GetInstance().GetValue_ByID(heroid);
            // A hero id with no table entry leaves its slot unfilled.
            if (tData.GetError())
                continue;

            switch (i)
            {
                case 0:
                    m_uiLordRank.m_Label_HeroPower1.text = (sortspower[sortspower.Length - i - 1] / 100).ToString();
                    HeroHeadEffect.transform.parent = m_uiLordRank.m_HeroPos1.transform;
                    // Ids 1 and 2 show the player's own name instead of the table name.
                    if ((tData.m_ID == 1) || (tData.m_ID == 2))
                    {
                        m_uiLordRank.m_Label_HeroName1.text = UnitySystemConf.SystemData.m_strName;
                    }
                    else
                    {
                        m_uiLordRank.m_Label_HeroName1.text = tData.m_Name;
                    }
                    m_uiLordRank.m_Hero1.SetActive(true);
                    break;
                case 1:
                    m_uiLordRank.m_Label_HeroPower2.text = (sortspower[sortspower.Length - i - 1] / 100).ToString();
                    HeroHeadEffect.transform.parent = m_uiLordRank.m_HeroPos2.transform;
                    if ((tData.m_ID == 1) || (tData.m_ID == 2))
                    {
                        m_uiLordRank.m_Label_HeroName2.text = UnitySystemConf.SystemData.m_strName;
                    }
                    else
                    {
                        m_uiLordRank.m_Label_HeroName2.text = tData.m_Name;
                    }
                    m_uiLordRank.m_Hero2.SetActive(true);
                    break;
                case 2:
                    m_uiLordRank.m_Label_HeroPower3.text = (sortspower[sortspower.Length - i - 1] / 100).ToString();
                    HeroHeadEffect.transform.parent = m_uiLordRank.m_HeroPos3.transform;
                    if ((tData.m_ID == 1) || (tData.m_ID == 2))
                    {
                        m_uiLordRank.m_Label_HeroName3.text = UnitySystemConf.SystemData.m_strName;
                    }
                    else
                    {
                        m_uiLordRank.m_Label_HeroName3.text = tData.m_Name;
                    }
                    m_uiLordRank.m_Hero3.SetActive(true);
                    break;
                case 3:
                    m_uiLordRank.m_Label_HeroPower4.text = (sortspower[sortspower.Length - i - 1] / 100).ToString();
                    HeroHeadEffect.transform.parent = m_uiLordRank.m_HeroPos4.transform;
                    if ((tData.m_ID == 1) || (tData.m_ID == 2))
                    {
                        m_uiLordRank.m_Label_HeroName4.text = UnitySystemConf.SystemData.m_strName;
                    }
                    else
                    {
                        m_uiLordRank.m_Label_HeroName4.text = tData.m_Name;
                    }
                    m_uiLordRank.m_Hero4.SetActive(true);
                    break;
                case 4:
                    m_uiLordRank.m_Label_HeroPower5.text = (sortspower[sortspower.Length - i - 1] / 100).ToString();
                    HeroHeadEffect.transform.parent = m_uiLordRank.m_HeroPos5.transform;
                    if ((tData.m_ID == 1) || (tData.m_ID == 2))
                    {
                        m_uiLordRank.m_Label_HeroName5.text = UnitySystemConf.SystemData.m_strName;
                    }
                    else
                    {
                        m_uiLordRank.m_Label_HeroName5.text = tData.m_Name;
                    }
                    m_uiLordRank.m_Hero5.SetActive(true);
                    break;
                default:
                    break;
            }

            HeroHeadEffect.transform.localPosition = new Vector3(0, 0, 0f);
            HeroHeadEffect.transform.localScale = Vector3.one;
            // Registering the head here is what lets OpenHero resolve a click back to its hero id.
            m_herodic.Add(HeroHeadEffect, heroid);

            UIherohead tUIHead = HeroHeadEffect.AddComponent<UIherohead>();
            tUIHead.SetHeroHead(heroid, 0);
            UIEventListener.Get(HeroHeadEffect).onClick = OpenHero;
        }

        return true;
    }
    public static void OpenHero(GameObject go)
    {
        // Works only for heads spawned by ShowHeroAbilityFirtFiveInfo; a game object missing from
        // m_herodic makes the lookup throw KeyNotFoundException.
        OpenHeroInfo.Instance().OpenHeroView(m_herodic[go]);
        Mgr.UI.Active(FrameID.FRAME_RESOURCEBAR);
    }

    //查看将领升阶信息
    public void ViewUpgradeLord(GameObject go)
    {
        // Tier rows are destroyed here, while hero heads stay until the next open replaces them.
        RemoveLordDetail();

        m_uiLordRank.m_uipos_LordRankView.SetActive(false);
        Mgr.UI.Active(FrameID.FRAME_RESOURCEBAR);
    }

    public void RemoveLordDetail()
    {
        // Destroys each row and then clears the static list so the next build starts empty.
        for (int i = 0; i < m_UILordDetail.Count; i++)
        {
            UnityEngine.Object.Destroy(m_UILordDetail[i]);
        }
        m_UILordDetail.Clear();
    }
    #endregion

    //说明按钮
    public void ShowReadme(GameObject go)
    {
        int iReadmeType = 3;
        Mgr.UI.Active(FrameID.FRAME_README, iReadmeType);
    }

    //属性说明按钮
    public void ShowAbilityReadme(GameObject go)
    {
        int iReadmeType = 4;
        Mgr.UI.Active(FrameID.FRAME_README, iReadmeType);
    }

    #region 数据计算相关

    public int CulcCurLordLv()
    {
        // Counts levels from 1 upward while stored experience meets each level's requirement,
        // stopping at the first unmet one or after 120. Example: if levels 1 to 7 need no more
        // than the stored amount and level 8 needs more, the result is 7.
        int iCurLv = 0;
        int iNeedExp = 0;
        //最大支持120级
        for (int i = 0; i < 120; i++)
        {
            iNeedExp = CData_Lords.GetInstance().GetValue_ByLordLv(i + 1).m_LordExp;
            if (UnitySystemConf.SystemData.m_uiCommandExp >= iNeedExp)
            {
                iCurLv++;
            }
            else
                break;
        }

        return iCurLv;
    }

    //计算到某将领等级需要的经验
    public int CulcLordExp(int lv)
    {
        int curExp = 0;
        // Levels outside 0 to 120, negatives included, are clamped to 120, so -1 reads the
        // level-120 requirement.
        if (lv > 120 || lv < 0)
        {
            lv = 120;
        }
        curExp = CData_Lords.GetInstance().GetValue_ByLordLv(lv).m_LordExp;

        return curExp;
    }
    #endregion

    public override void Update()
    {
        base.Update();
        // Hold-to-repeat: UpgradeLord has already sent one request, the first repeat comes one
        // second after the press, and the timer then restarts at 0.9 so later repeats follow
        // roughly every 0.1 seconds, never more than one per frame. Repeats pause while the
        // tier-up popup is shown or the top-rank group is visible.
        if (m_bOnPress)
        {
            m_pressTime += Time.deltaTime;
            if (m_pressTime >= 1f)
            {
                m_pressTime = 0.9f;
                if (!LorderUp.Instance().bIsShow)
                {
                    if (!m_uiLordRank.m_GameObject_TopGroup.activeSelf)
                        SendUpGradeLordRank();
                }

            }
        }

    }
}

/*
 * Drives the hero skill tab of the hero detail screen: it shows four skill slots for one hero,
 * builds their descriptions from table data and sends level-up requests to the server. Active
 * stores the hero ID, then ActiveComplete calls Init. Init builds the view once through Creat and
 * Initialization, then fills it through ShowView, SetData, Show and ChangeSkillPage. The slot
 * index is the shared key: m_SkillInfo, the UI arrays, the text arrays and the two ID maps all use
 * it. Upgrade clicks send Send_UpSkillLevel, and the server reply enters
 * SkillLevelUp_ReceiveEvent, which writes the new level into SystemData and redraws that slot with
 * an effect and floating numbers.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

internal class UIHeroSkills : UIBasePanel
{
    #region 成员属性

    /// <summary>
    /// Set by the constructor, so the most recently constructed panel is the one GetInstance
    /// returns.
    /// </summary>
    private static UIHeroSkills m_Instance;

    public UI_HeroSkillsUI m_UIInfo; //界面脚本

    public GameObject m_UIView; //界面物体

    public GameObject[] skillsUI;

    public GameObject[] skillShowDes;

    public UISprite[] skillIcon;

    public UILabel[] skillName;

    public UILabel[] skillLV;

    public UILabel[] skillNeed;

    public GameObject[] skillUP;

    /// <summary>
    /// Per-slot result of CanLvUp, recomputed in ShowSkill and RefreshSkill and read by
    /// RefreshButtonShowEffect to show or hide the need-level label.
    /// </summary>
    public bool[] bskillCanUP;

    public GameObject[] skillPage;

    public GameObject[] m_NeedStar;

    public UILabel[] m_LabelNeedStar;

    private UISprite[] skillSel;

    private UISprite[] skillLock;

    private UILabel[] skillInfo;

    private string _lvUpEffectName = "common_jm_jn";

    public UIMainCity m_UIMainCity;

    public GameObject m_skillDesTip;

    // 升级特效保存
    public GameObject m_effect_lvUp;

    /// <summary>
    /// Every level-up effect instance spawned by CreateLvUpEffect; ClosedView destroys them.
    /// </summary>
    public List<GameObject> m_DestroyEffect = new List<GameObject>();

    /// <summary>
    /// Skill table rows for the four slots, filled by SetData; every cost, unlock and description
    /// lookup reads its slot from here, so SetData must run before ShowSkill or RefreshSkill.
    /// </summary>
    private CData_Skill_Element[] m_SkillInfo = new CData_Skill_Element[4];

    /// <summary>
    /// Level-dependent description per slot as returned by CreatSkillDes.
    /// </summary>
    public string[] skillDesText = new string[4];

    /// <summary>
    /// Per-slot newline-separated list of per-level gains, written by CreatSkillDes when it is
    /// given a slot index; NumberEffect pops each line as a floating number.
    /// </summary>
    public string[] skillDesTextEx = new string[4];

    /// <summary>
    /// Base tip text per slot, with literal /n sequences turned into newlines.
    /// </summary>
    public string[] m_skillDesText1 = new string[4];

    /// <summary>
    /// skillDesText prefixed with a newline, or empty while the slot is locked.
    /// </summary>
    public string[] m_skillDesText2 = new string[4];

    /// <summary>
    /// Hit-rate tip per slot; when non-empty it is formatted into an extra line below the
    /// description.
    /// </summary>
    public string[] m_skillDesText3 = new string[4];

    public int heroID; //英雄ID

    /// <summary>
    /// Set in RefreshButtonShowEffect from the selected slot and sent by the one-key upgrade.
    /// </summary>
    public int CurSkillID; //按钮点击的技能ID

    /// <summary>
    /// Level of the selected slot before an upgrade; RefreshTask compares the returned level
    /// against it to get the number of levels gained.
    /// </summary>
    public int CurSkillLv; //技能等级

    public Dictionary<int, int> m_HeroSkillIndex = new Dictionary<int, int>(); //key 技能ID， value 技能列表的索引值

    public Dictionary<int, int> m_HeroIndexSkill = new Dictionary<int, int>(); //key 技能列表的索引值，value 技能ID

    /// <summary>
    /// Slot last passed to RefreshSkill, used by the one-key upgrade for its gold check.
    /// </summary>
    private int m_curSkillIndex; //当前技能索引

    private bool _beHaveGold; //是否拥有技能升级所需的金币

    /// <summary>
    /// Target transform for the next loaded level-up effect; ShowEffect_lvUp and the load callback
    /// share it, so overlapping loads all use the latest value.
    /// </summary>
    private Transform _lvUpEffectPos;
    private UISkillDesTip skillTip;

    #region 屏幕适配变量

    /// <summary>
    /// Guards the one-time capture of the original positions so repeated adaptation does not stack
    /// offsets.
    /// </summary>
    private bool bInitScreenAdapt;
    private Vector3 m_Label_TitleVec3;
    private Vector3 m_UI_PosVec3;

    #endregion

    /// <summary>
    /// Localized lock text holding a %d placeholder for the required stage, loaded once by
    /// GetString_CH.
    /// </summary>
    private string sz_SkillLock = string.Empty;

    #endregion

    #region 构造函数

    public UIHeroSkills(
        FrameID id,
        Enum_PrefabName resName,
        eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        // Registers this instance as the singleton even when it is created outside GetInstance.
        m_Instance = this;
    }

    #endregion

    #region 公共方法

    public override void Active(object arg)
    {
        // Unboxes the argument, so anything but a boxed int throws InvalidCastException before the
        // base activation runs.
        heroID = (int) arg;
        base.Active(arg);
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        // Runs after the base completion step, using the heroID stored by Active.
        Init(heroID);
    }

    public static UIHeroSkills GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new UIHeroSkills(FrameID.FRAME_HEROSKILLS, Enum_PrefabName.UI_HeroSkills, eUIPrioType.Prio_Default);
        }
        return m_Instance;
    }

    public void Init(int heroId)
    {
        Creat();
        // The hero's cached skill level list also sets how many slots SetData maps.
        var skills = UnitySystemConf.SystemData.m_heroInfos[heroId].m_heroSkills;
        ShowView(heroId, skills);
    }

    #endregion

    #region 私有方法

    #region 初始化相关

    /// <summary>
    /// Moves the title up by the vertical adapt delta and the main content left by the horizontal
    /// delta, always measured from the positions captured on the first call. It does nothing before
    /// the view exists, or when full screen is off while the camera field-of-view mode is on.
    /// Example: a captured title y of 200 with a delta of 30 gives 230 on every call, not 260 on
    /// the second.
    /// </summary>
    public override void SetScreenAdapt()
    {
        if (m_UIInfo == null)
            return;
        ScreenAdapt sa = GUIRoot.Instance.GetScreenAdapt();
        if (sa.m_bUseFullScreen == false && sa.m_bUseCameraFov == true)
            return;

        if (bInitScreenAdapt == false)
        {
            bInitScreenAdapt = true;
            m_Label_TitleVec3 = m_UIInfo.m_Label_Title.transform.localPosition;
            m_UI_PosVec3 = m_UIInfo.m_UI_Pos.transform.localPosition;
        }

        float x = m_Label_TitleVec3.x;
        float y = m_Label_TitleVec3.y + sa.m_fAdaptDeltaY;
        float z = m_Label_TitleVec3.z;
        m_UIInfo.m_Label_Title.transform.localPosition = new Vector3(x, y, z);

        x = m_UI_PosVec3.x - sa.m_fAdaptDeltaX;
        y = m_UI_PosVec3.y;
        z = m_UI_PosVec3.z;
        m_UIInfo.m_UI_Pos.transform.localPosition = new Vector3(x, y, z);
    }

    /// <summary>
    /// Builds the view on first use only: it parents the frame object under the hero detail view,
    /// wires the slot arrays and registers the view as that screen's page 1. The upgrade buttons
    /// are repositioned on every call because the anchor is chosen from the player's level, which
    /// is read fresh each time.
    /// </summary>
    private void Creat()
    {
        if (!m_UIView)
        {
            //加载界面
            m_UIView = FrameObj;
            m_UIView.transform.parent = UIHeroDetailInfo.GetInstance().m_UIView.transform;
            m_UIView.transform.localPosition = Vector3.zero;
            m_UIInfo = m_UIView.GetComponent<UI_HeroSkillsUI>();
            Initialization();
            UIHeroDetailInfo.GetInstance().m_infoPage[1] = m_UIView;

            SetScreenAdapt();
        }
        for (int i = 0; i < skillUP.Length; i++)
        {
            // At player level 10 or above the buttons take the position of m_Sprite_skillbutton,
            // otherwise that of m_Sprite_skillbuttonF; RefreshButtonShowEffect hides both sprites.
            var posUpgrade = UnitySystemConf.SystemData.m_ucLevel >= 10 ? 
                m_UIInfo.m_Sprite_skillbutton.gameObject.transform.localPosition : 
                m_UIInfo.m_Sprite_skillbuttonF.gameObject.transform.localPosition;
            skillUP[i].transform.localPosition = posUpgrade;
        }
    }

    #endregion

    #region 事件监听

    /// <summary>
    /// Destroys every spawned level-up effect, then deactivates the panel only if the view was
    /// built.
    /// </summary>
    public void ClosedView(GameObject go)
    {
        foreach (GameObject item in m_DestroyEffect)
        {
            Object.Destroy(item);
        }

        if (m_UIView)
        {
            DeActive();
        }
    }

    /// <summary>
    /// Upgrades the currently selected slot to its maximum in one request; m_curSkillIndex and
    /// CurSkillID come from the last refresh of that slot.
    /// </summary>
    public void SkillLevelUpOneKey(GameObject go)
    {
        #region 检查是否可以继续升级

        // When gold is short no request is sent, and the item-source frame is opened instead.
        if (!BeHaveGold(m_curSkillIndex))
        {
            Mgr.UI.Active(FrameID.FRAME_ITEMFROM, 51, true, eUIPrioType.Prio_Default);
            return;
        }

        #endregion

        Send_UpSkillLevel temp = new Send_UpSkillLevel();
        // The hero ID is narrowed to a byte, so only values up to 255 are sent unchanged.
        temp.m_ucHeroID = (byte) heroID; // 卡牌ID
        temp.m_uiSkillID = (uint)CurSkillID; // 技能ID
        temp.m_ucIsLevelToMax = 1; // 一键升级
        object[] param = new object[] {temp};
        AppInvoker.CallServer((int)MessageKind.ID_C2S_UP_SKILL_LEVEL, param);
    }

    /// <summary>
    /// Handles a click on one of the four per-slot upgrade buttons; the slot is found by comparing
    /// the sender against skillUP.
    /// </summary>
    public void SkillLevelUp(GameObject go)
    {
        var index = -1;
        for (var i = 0; i < skillUP.Length; i++)
        {
            if (go == skillUP[i])
            {
                index = i;
            }
        }

        // The sender matched no slot button, so nothing is sent.
        if (index == -1)
            return;

        #region 检查是否可以继续升级

        if (!BeHaveGold(index))
        {
            Mgr.UI.Active(FrameID.FRAME_ITEMFROM, 51, true, eUIPrioType.Prio_Default);
            return;
        }

        #endregion

        Send_UpSkillLevel temp = new Send_UpSkillLevel();
        temp.m_ucHeroID = (byte) heroID; 
        // Single-level request for the clicked slot's skill ID, taken from the map that SetData
        // built.
        temp.m_uiSkillID = (uint)m_HeroIndexSkill[index]; 
        temp.m_ucIsLevelToMax = 0; 
        object[] param = new object[] {temp};
        AppInvoker.CallServer((int)MessageKind.ID_C2S_UP_SKILL_LEVEL, param);
    }

    #endregion

    #region 响应回调

    /// <summary>
    /// 是否拥有金币来升级
    /// </summary>
    private bool BeHaveGold(int m_skillIndex)
    {
        // The cost comes from the slot's gold table values and current level, with the same
        // formula that ShowSkill and RefreshSkill use for the displayed price.
        var SkillInfo = m_SkillInfo[m_skillIndex];
        var goldIndex = SkillInfo.m_NeedGold; // 所需金币
        var goldLv = SkillInfo.m_NeedGoldLv; // 金币系数
        var curLv = UnitySystemConf.SystemData.m_heroInfos[heroID].m_heroSkills[m_skillIndex]; // 当前等级
        var m_gold = StaticMethod.GetSkillNeedGold(goldIndex, goldLv, curLv);
        // 升满级不检查金币
        var ret = m_gold == 0 || UnitySystemConf.SystemData.m_uiGold >= m_gold;
        return ret;
    }

    /// <summary>
    /// Applies the server's reply to a skill upgrade. Only the success code changes anything; every
    /// failure code falls through with no action.
    /// </summary>
    public void SkillLevelUp_ReceiveEvent(Receive_UpSkillLevel temp)
    {
        switch ((Receive_UpSkillLevel.RetType)temp.m_ucRet)
        {
            case Receive_UpSkillLevel.RetType.Ret_Success:

                // Replies for another hero, or for a skill not in this panel's slot map, are
                // ignored before anything is written.
                if (temp.m_ucHeroID != heroID)
                    return;

                if (!m_HeroSkillIndex.ContainsKey((int)temp.m_uiSkillID))
                    return;

                var skillIndex = m_HeroSkillIndex[(int) temp.m_uiSkillID];
                // The new level goes into the shared hero cache first, because every refresh below
                // reads the level from there.
                UnitySystemConf.SystemData.m_heroInfos[temp.m_ucHeroID].m_heroSkills[skillIndex] = temp.m_ucSkillLv;

                // 重新显示技能界面
                Class_HeroProperty heroData = Data_HeroProperty.GetData().m_Data[temp.m_ucHeroID];

                // 刷新任务
                RefreshTask(temp.m_ucSkillLv);

                var cl = Mgr.UI.GetPanel<UIHeroCard>(FrameID.FRAME_HEROCARD);

                // Assumes the hero card panel is available; it receives the slot index for its
                // attribute refresh.
                cl.Refresh_SkillLvUp(temp.m_ucHeroID, skillIndex); // 更新属性信息
                ShowEffect_lvUp(skillIcon[skillIndex].transform);
                // RefreshSkill updates CurSkillLv through RefreshButtonShowEffect, so RefreshTask
                // above must run first or it would see no level gain. RefreshSkill also
                // regenerates skillDesTextEx, which NumberEffect reads next.
                RefreshSkill(skillIndex);
                MonoMethodUtil.Instance.StartCoroutine(NumberEffect(skillIcon[skillIndex].transform, skillIndex));
                cl.m_UIInfo.m_Label_Ability.text = heroData.GetFinalAbility().ToString(); // 刷新战力

                UIHeroDetailInfo.GetInstance().RefreshRedSkill();
                break;

            case Receive_UpSkillLevel.RetType.Ret_Enough_HeroLv:
                break;

            case Receive_UpSkillLevel.RetType.Ret_Enough_Money:
                break;

            case Receive_UpSkillLevel.RetType.Ret_Enough_Item:
                break;

            case Receive_UpSkillLevel.RetType.Ret_Enough_Stage:
                break;

            case Receive_UpSkillLevel.RetType.Ret_No_Skill_ID:
                break;

            case Receive_UpSkillLevel.RetType.Ret_Enough_SKill_Points:
                break;

            case Receive_UpSkillLevel.RetType.Ret_Error:
                break;
        }
    }

    /// <summary>
    /// 刷新任务完成信息
    /// </summary>
    public void RefreshTask(byte ucSkillLv)
    {
        // Reports the levels gained, the new level minus CurSkillLv, to the task frame if it is
        // found. Example: CurSkillLv 3 and a one-key reply of 7 report 4, while a reply at or
        // below 3 reports nothing.
        TaskFrame taskFrame = Mgr.UI.GetFrame(FrameID.TASK_FRAME) as TaskFrame;
        if (taskFrame != null && ucSkillLv > CurSkillLv) // 判定是否升级成功
            taskFrame.RefreshTask(new int[] {2}, new int[] {ucSkillLv - CurSkillLv}, true);
    }

    #endregion

    #region 特效播放

    /// <summary>
    /// Pops each line of the slot's per-level gain text as a floating number at the icon, 0.1
    /// seconds apart; an empty text produces nothing.
    /// </summary>
    private IEnumerator NumberEffect(Transform pos, int index)
    {
        if (!string.IsNullOrEmpty(skillDesTextEx[index]))
        {
            var des = skillDesTextEx[index].Split('\n');
            for (int i = 0; i < des.Length; i++)
            {
                UINumber.CreatUINumber(pos, des[i], 0f);
                yield return new WaitForSeconds(0.1f);
            }
        }
    }

    public void ShowEffect_lvUp(Transform pos)
    {
        // The position is kept in a field because the effect is created later, in the load
        // callback.
        _lvUpEffectPos = pos;
        Game.ResourceManager.Instance.AddTaskLoad(_lvUpEffectName, CreateLvUpEffect);
        MusicPlayer.StartPlayMusic("Sounds/UI/skillupLevelup", false, 1f, true);
    }
    /// <summary>
    /// Load callback: a null asset is skipped. Otherwise the instance is placed at the stored icon,
    /// sorted in front of that icon's sprite, parented to it with unit scale and tracked for
    /// destruction on close.
    /// </summary>
    private void CreateLvUpEffect(Object obj)
    {
        if (obj == null)
        {
            return;
        }
        m_effect_lvUp = Object.Instantiate(obj, _lvUpEffectPos.position, Quaternion.identity) as GameObject;
        UISprite tempUi = _lvUpEffectPos.gameObject.GetComponent<UISprite>();
        ChangeRenderQueue.SetGoBeforeTarget(m_effect_lvUp, tempUi);
        m_effect_lvUp.transform.parent = _lvUpEffectPos;
        m_effect_lvUp.transform.localScale = Vector3.one;
        m_DestroyEffect.Add(m_effect_lvUp);
    }

    #endregion

    #region 技能提示信息

    /// <summary>
    /// Maps slots to skill IDs for one hero and loads each slot's table row. The born-skill array
    /// is cloned so that overwriting element 1 with the hero's current skill ID leaves the table
    /// data unchanged; slot i uses element i + 1, so slot 0 shows that current skill. Both maps are
    /// cleared first, and a duplicate ID makes Dictionary.Add throw. The level list must have at
    /// most four entries, and the array must be at least one longer than the list.
    /// </summary>
    public void SetData(int id, List<int> lv)
    {
        heroID = id;
        var tempdata = (int[])CData_Hero.GetInstance().GetValue_ByID(heroID).m_BornSkill.Clone();
        tempdata[1] = (int)UnitySystemConf.SystemData.m_heroInfos[heroID].m_uiSkillID;
        m_HeroSkillIndex.Clear();
        m_HeroIndexSkill.Clear();
        for (int i = 0; i < lv.Count; i++)
        {
            var skillid = tempdata[i + 1];
            m_HeroSkillIndex.Add(skillid, i);
            m_HeroIndexSkill.Add(i, skillid);
            m_SkillInfo[i] = CData_Skill.GetInstance().GetValue_BySkillID(skillid);
        }
    }

    /// <summary>
    /// SetData must run before Show because ShowSkill reads m_SkillInfo; the first slot is then
    /// selected, which also runs RefreshSkill for it.
    /// </summary>
    public void ShowView(int m_id, List<int> m_lv)
    {
        SetData(m_id, m_lv);
        Show();
        ChangeSkillPage(skillShowDes[0]);
    }

    /// <param name="m_index">坑位</param>
    public void ShowSkill(int m_index)
    {
        // Fills one slot from scratch: name, icon, tip texts, cost and the locked or unlocked
        // state. A slot is locked while its required stage exceeds the hero's stage; then the
        // upgrade button and skill body are hidden, the icon turns black and the lock label shows
        // the required stage.
        var SkillInfo = m_SkillInfo[m_index];

        var EquId = 0;

        var showHitRateTip = false;
        skillName[m_index].text = SkillInfo.m_SkillName;
        skillIcon[m_index].spriteName = SkillInfo.m_SkillIcon;
        m_skillDesText1[m_index] = SkillInfo.m_SkillTipText.Replace("/n", "\n");
        m_skillDesText3[m_index] = SkillInfo.m_SkillHitRateTip;
        if (!string.IsNullOrEmpty(m_skillDesText3[m_index]))
            showHitRateTip = true;
        var goldIndex = SkillInfo.m_NeedGold; // 所需金币
        var goldLv = SkillInfo.m_NeedGoldLv; // 金币系数
        var curLv = UnitySystemConf.SystemData.m_heroInfos[heroID].m_heroSkills[m_index];

        // Cost for the next level; zero counts as no cost in the gold check further down.
        var m_gold = StaticMethod.GetSkillNeedGold(goldIndex, goldLv, curLv);

        // 技能未解锁
        if (SkillInfo.m_NeedEquipLv > UnitySystemConf.SystemData.m_heroInfos[heroID].m_heroStage)
        {
            // Example: a lock text containing %d and a required stage of 3 gets 3 in place of the
            // placeholder.
            m_LabelNeedStar[m_index].text = sz_SkillLock.Replace("%d", SkillInfo.m_NeedEquipLv.ToString());
            m_skillDesText2[m_index] = string.Empty;
            skillUP[m_index].SetActive(false);
            m_NeedStar[m_index].SetActive(true);
            skillsUI[m_index].SetActive(false);
            skillLock[m_index].enabled = true;
            skillIcon[m_index].color = Color.black;
            skillLV[m_index].text = string.Empty;
            showHitRateTip = false;
        }
        else
        {
            if (EquId == 0)
            {
                // The false flag makes CreatSkillDes read the slot's own row and also refresh
                // skillDesTextEx for this slot.
                skillDesText[m_index] = CreatSkillDes(m_index,
                    UnitySystemConf.SystemData.m_heroInfos[heroID].m_heroSkills[m_index], false);
                m_skillDesText2[m_index] = "\n" + skillDesText[m_index];
            }
            else
            {
                skillDesText[m_index] = CreatSkillDes(EquId,
                    UnitySystemConf.SystemData.m_heroInfos[heroID].m_heroSkills[m_index]);
                m_skillDesText2[m_index] = "\n" + skillDesText[m_index];
            }
            skillLV[m_index].text = "Lv." + UnitySystemConf.SystemData.m_heroInfos[heroID].m_heroSkills[m_index].ToString();
            skillUP[m_index].SetActive(true);
            var ret = CanLvUp(m_index, UnitySystemConf.SystemData.m_heroInfos[heroID].m_heroSkills[m_index], m_gold);
            bskillCanUP[m_index] = ret;
            m_NeedStar[m_index].SetActive(false);
            skillsUI[m_index].SetActive(true);
            skillLock[m_index].enabled = false;
            skillIcon[m_index].color = Color.white;
        }
        // The info label joins the base tip and the level text in colour F36336. When a hit-rate
        // tip exists and its format string loads, a further line is added with %s replaced by that
        // tip and %d by the skill level.
        if (showHitRateTip)
        {
            var hitRateData = DataHelper.GetValue_ByIndex_AttributeName("SkillTipMustHitText");
            string tempdata = string.Empty;
            if (!hitRateData.GetError())
            {
                tempdata = hitRateData.m_Name.Replace("%s", m_skillDesText3[m_index]).Replace("%d",
                    UnitySystemConf.SystemData.m_heroInfos[heroID].m_heroSkills[m_index].ToString());
                skillInfo[m_index].text = m_skillDesText1[m_index] + "[F36336]" + m_skillDesText2[m_index] +
                                          "[-]\n" + tempdata;
            }
        }
        else
        {
            skillInfo[m_index].text = m_skillDesText1[m_index] + "[F36336]" + m_skillDesText2[m_index] + "[-]";
        }

        // 是否拥有所需金币
        _beHaveGold = m_gold == 0 || UnitySystemConf.SystemData.m_uiGold >= m_gold;

        // An unaffordable price is shown inside a colour tag, an affordable one as plain text.
        if (!_beHaveGold)
        {
            skillNeed[m_index].text = "[f00500]" + m_gold.ToString() + "[-]";
        }
        else
        {
            skillNeed[m_index].text = m_gold.ToString();
        }

        // Selection markers start off; ChangeSkillPage turns on the one for the chosen slot.
        skillSel[m_index].enabled = false;
    }

    /// <summary>
    /// Redraws the level-dependent parts of one slot and makes it the current slot for the one-key
    /// upgrade. Unlike ShowSkill it does not re-check the lock state. It always appends the line
    /// break and the hit-rate line, which is empty when no tip applies.
    /// </summary>
    public void RefreshSkill(int m_index)
    {
        m_curSkillIndex = m_index;

        skillDesText[m_index] = CreatSkillDes(m_index,
            UnitySystemConf.SystemData.m_heroInfos[heroID].m_heroSkills[m_index], false);
        m_skillDesText2[m_index] = "\n" + skillDesText[m_index];

        skillLV[m_index].text = "Lv." + UnitySystemConf.SystemData.m_heroInfos[heroID].m_heroSkills[m_index].ToString();
        var tempdata = StaticMethod.GetSkillNeedGold(m_SkillInfo[m_index].m_NeedGold, m_SkillInfo[m_index].m_NeedGoldLv,
            UnitySystemConf.SystemData.m_heroInfos[heroID].m_heroSkills[m_index]);

        // 是否拥有所需金币
        _beHaveGold = tempdata == 0 || UnitySystemConf.SystemData.m_uiGold >= tempdata;

        if (!_beHaveGold)
        {
            skillNeed[m_index].text = "[f00500]" + tempdata.ToString() + "[-]";
        }
        else
        {
            skillNeed[m_index].text = tempdata.ToString();
        }

        bskillCanUP[m_index] = CanLvUp(m_index, UnitySystemConf.SystemData.m_heroInfos[heroID].m_heroSkills[m_index],
            tempdata);
        string tempHitRateTip = string.Empty;
        if (!string.IsNullOrEmpty(m_skillDesText3[m_index]))
        {
            var hitRateData = DataHelper.GetValue_ByIndex_AttributeName("SkillTipMustHitText");
            if (!hitRateData.GetError())
            {
                tempHitRateTip = hitRateData.m_Name.Replace("%s", m_skillDesText3[m_index]).Replace("%d",
                    UnitySystemConf.SystemData.m_heroInfos[heroID].m_heroSkills[m_index].ToString());
            }
        }
        skillInfo[m_index].text = m_skillDesText1[m_index] + "[F36336]" + m_skillDesText2[m_index] + "[-]\n" +
                                  tempHitRateTip;
        // Runs last because it reads bskillCanUP and the slot button state set above.
        RefreshButtonShowEffect(m_index);
    }

    /// <param name="m_index">技能位置</param>
    /// <param name="m_curLv">当前等级</param>
    /// <param name="m_gold">所需金币</param>
    public bool CanLvUp(int m_index, int m_curLv, int m_gold)
    {
        // Fails when the hero level minus the skill level is at most the row's m_MaxLvLimit, or
        // when gold is below the cost. Example: hero level 30, skill level 20 and a limit of 10
        // give a gap of 10, which is not above 10, so the result is false; with skill level 19 the
        // gap of 11 passes on to the gold check.
        var maxLv = m_SkillInfo[m_index].m_MaxLvLimit;
        if (UnitySystemConf.SystemData.m_heroInfos[heroID].m_heroLevel - m_curLv <= maxLv)
            return false;

        if (UnitySystemConf.SystemData.m_uiGold < m_gold)
            return false;
        return true;
    }

    /// <summary>
    /// 根据卡牌ID获取 卡牌技能
    /// </summary>
    private int[] GetSkill(int heroId)
    {
        // Returns the table's array itself, not a copy like the one SetData makes.
        var heroData = CData_Hero.GetInstance().GetValue_ByID(heroID);
        return heroData.m_BornSkill;
    }

    private void Show()
    {
        // Iterates the four slot objects; each page is hidden here, and ChangeSkillPage shows the
        // selected one.
        for (var i = 0; i < skillsUI.Length; i++)
        {
            ShowSkill(i);
            skillPage[i].SetActive(false);
        }
    }

    /// <summary>
    /// Builds a description from a template whose segments are split on angle brackets. With bId
    /// true, skillIndex is a skill ID looked up in the table, and null is returned on a lookup
    /// error. With bId false it is a slot index into m_SkillInfo, and the per-level gain text is
    /// stored in skillDesTextEx for that slot. A non-empty trigger tip other than "0" is appended
    /// on its own line.
    /// </summary>
    public string CreatSkillDes(int skillIndex, int skillLv, bool bId = true)
    {
        var info = string.Empty;
        var skillTip = string.Empty;
        if (bId)
        {
            var tempData = CData_Skill.GetInstance().GetValue_BySkillID(skillIndex);
            if (tempData.GetError())
                return null;
            info = tempData.m_SkillTipValue;
            skillTip = tempData.m_SkillTriggerTipText;
        }
        else
        {
            info = m_SkillInfo[skillIndex].m_SkillTipValue;
            skillTip = m_SkillInfo[skillIndex].m_SkillTriggerTipText;
        }
        var m = info.Split(new[] { "<", ">" }, System.StringSplitOptions.RemoveEmptyEntries);
        var ret = string.Empty;
        var AddString = string.Empty;
        var count = 0f;
        var ExString = string.Empty;

        for (var i = 0; i < m.Length; i++)
        {
            // A segment starting with = is a formula: terms joined by +, each an effect ID
            // optionally followed by % and a divisor (default 1), and int.Parse throws on
            // non-numeric parts. Each found effect adds (base + level × per-level) / divisor to
            // the value and per-level / divisor to count. Example: base 10, per-level 2, level 5
            // and divisor 2 give (10 + 10) / 2 = 10 and a gain of 1.
            if (m[i][0].ToString() == "=")
            {
                var tempstr = m[i].Substring(1);
                var str = tempstr.Split('+');
                var temp = 0f;
                for (var s = 0; s < str.Length; s++)
                {
                    var substr = str[s];
                    var data = substr.Split('%');
                    var substr1 = 0;
                    var substr2 = 1;
                    if (data.Length >= 1)
                        substr1 = int.Parse(data[0]);
                    if (data.Length >= 2)
                        substr2 = int.Parse(data[1]);
                    var tempdata = CData_effect.GetInstance().GetValue_ByEffectID(substr1);
                    if (!tempdata.GetError())
                    {
                        temp += (tempdata.m_BaseNum + skillLv * tempdata.m_LvupNum) / substr2;
                        count += tempdata.m_LvupNum / substr2;
                        AddString = count.ToString();
                    }
                }
                m[i] = temp.ToString();
            }
            // ExString takes the accumulated per-level gain in place of a formula segment whose
            // effects were found, and the segment text otherwise, so it lists what one more level
            // adds.
            if (count > 0)
            {
                ExString += AddString;
                count = 0;
            }
            else
            {
                ExString += m[i].Replace("/n", "\n");
            }

            // The returned text uses the computed value for formula segments, with literal /n
            // sequences turned into newlines.
            ret += m[i].Replace("/n", "\n");
        }
        if (!string.IsNullOrEmpty(skillTip) && skillTip != "0")
        {
            ret += "\n" + skillTip;
        }
        if (!bId)
            skillDesTextEx[skillIndex] = ExString;
        return ret;
    }

    /// <summary>
    /// Click handler for the slot tabs: it turns on the clicked slot's marker and page, turns the
    /// others off, then refreshes that slot. A sender matching no tab leaves every tab off and
    /// refreshes nothing.
    /// </summary>
    private void ChangeSkillPage(GameObject go)
    {
        var index = -1;
        for (var i = 0; i < skillShowDes.Length; i++)
        {
            if (go == skillShowDes[i])
            {
                index = i;
                skillSel[i].enabled = true;
                skillPage[i].SetActive(true);
            }
            else
            {
                skillSel[i].enabled = false;
                skillPage[i].SetActive(false);
            }
        }
        if (index != -1)
        {
            RefreshSkill(index);
        }
    }
    /// <param name="index">技能位置</param>
    private void RefreshButtonShowEffect(int index)
    {
        // Both anchor sprites are hidden here; Creat reads only their positions.
        m_UIInfo.m_Sprite_skillbutton.gameObject.SetActive(false);
        m_UIInfo.m_Sprite_skillbuttonF.gameObject.SetActive(false);

        // A hidden upgrade button marks a locked slot, so the level hint, the background and the
        // one-key button are hidden, and CurSkillID keeps its previous value.
        if (!skillUP[index].activeSelf)
        {
            m_UIInfo.m_Label_skillNeedLevelup.enabled = false;
            m_UIInfo.m_GameObject_HeroSkillBG.SetActive(false);
            m_UIInfo.m_Button_OneSkillUp.SetActive(false);
            return;
        }

        var sSkillData = m_SkillInfo[index];
        // These become the target of the one-key upgrade and the baseline for RefreshTask.
        CurSkillID = sSkillData.m_SkillID;
        CurSkillLv = UnitySystemConf.SystemData.m_heroInfos[heroID].m_heroSkills[index];
        // The one-key upgrade is offered only at player level 10 or above, the same threshold
        // Creat uses.
        m_UIInfo.m_Button_OneSkillUp.SetActive(UnitySystemConf.SystemData.m_ucLevel >= 10);
        m_UIInfo.m_GameObject_HeroSkillBG.SetActive(true);

        if (bskillCanUP[index])
        {
            // 技能可以进行升级
            m_UIInfo.m_Label_skillNeedLevelup.enabled = false;
        }
        else
        {
            // 技能还没开启 或 需求更高等级英雄
            m_UIInfo.m_Label_skillNeedLevelup.enabled = true;
        }
    }

    /// <summary>
    /// Hover handler for the skill tip. The slot number is the sixth character of the hovered
    /// object's parent name, parsed as a digit. The tip object is created once from the prefab pool
    /// and then reparented to each hovered slot.
    /// </summary>
    private void OpenSkillDesTip(GameObject go, bool isHover)
    {
        if (isHover)
        {
            int skillNum = int.Parse(go.transform.parent.name[5].ToString());
            if (m_skillDesTip == null)
            {
                m_skillDesTip = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_HeroSkillDesTip, go);
                skillTip = m_skillDesTip.AddComponent<UISkillDesTip>();
               
            }

            m_skillDesTip.transform.parent = go.transform.parent;
            m_skillDesTip.gameObject.SetActive(true);
            skillTip.ShowDes(m_skillDesText1[skillNum], m_skillDesText2[skillNum]);
        }
        else
        {
            m_skillDesTip.gameObject.SetActive(false);
        }
    }

    private void Initialization()
    {
        // Binds the four slots of the view script into arrays indexed by slot, the index every
        // other method uses; the order written here sets slots 0 to 3.
        skillsUI = new GameObject[4]
        {
            m_UIInfo.m_skillUp0, m_UIInfo.m_skillUp1, m_UIInfo.m_skillUp2,
            m_UIInfo.m_skillUp3
        };

        skillShowDes = new GameObject[4]
        {
            m_UIInfo.m_Button_skillShowDes0, m_UIInfo.m_Button_skillShowDes1,
            m_UIInfo.m_Button_skillShowDes2, m_UIInfo.m_Button_skillShowDes3
        };
        skillIcon = new[]
        {
            m_UIInfo.m_Sprite_skillIcon0, m_UIInfo.m_Sprite_skillIcon1, m_UIInfo.m_Sprite_skillIcon2,
            m_UIInfo.m_Sprite_skillIcon3
        };
        skillName = new[]
        {
            m_UIInfo.m_Label_skillName0, m_UIInfo.m_Label_skillName1, m_UIInfo.m_Label_skillName2,
            m_UIInfo.m_Label_skillName3
        };
        skillLV = new[]
        {
            m_UIInfo.m_Label_skillLV0, m_UIInfo.m_Label_skillLV1, m_UIInfo.m_Label_skillLV2, m_UIInfo.m_Label_skillLV3
        };
        skillNeed = new[]
        {
            m_UIInfo.m_Label_skillNeed0, m_UIInfo.m_Label_skillNeed1, m_UIInfo.m_Label_skillNeed2,
            m_UIInfo.m_Label_skillNeed3
        };
        skillUP = new GameObject[4]
        {
            m_UIInfo.m_Button_Up0, m_UIInfo.m_Button_Up1, m_UIInfo.m_Button_Up2,
            m_UIInfo.m_Button_Up3
        };
        // Created with four false entries, which ShowSkill fills.
        bskillCanUP = new bool[4];
        for (var i = 0; i < skillShowDes.Length; i++)
        {
            // Each tab selects its slot, and each upgrade button sends a single-level request.
            UIEventListener.Get(skillShowDes[i]).onClick = ChangeSkillPage;
            UIEventListener.Get(skillUP[i]).onClick = SkillLevelUp;
        }

        m_NeedStar = new GameObject[4]
        {
            m_UIInfo.m_NeedStar0, m_UIInfo.m_NeedStar1, m_UIInfo.m_NeedStar2,
            m_UIInfo.m_NeedStar3
        };
        m_LabelNeedStar = new UILabel[4]
        {
            m_UIInfo.m_Label_skillNeedStar0, m_UIInfo.m_Label_skillNeedStar1, m_UIInfo.m_Label_skillNeedStar2,
            m_UIInfo.m_Label_skillNeedStar3
        };
        skillPage = new GameObject[4]
        {
            m_UIInfo.m_skill0, m_UIInfo.m_skill1, m_UIInfo.m_skill2, m_UIInfo.m_skill3
        };
        skillSel = new UISprite[]
        {
            m_UIInfo.m_Sprite_skillon0, m_UIInfo.m_Sprite_skillon1, m_UIInfo.m_Sprite_skillon2, m_UIInfo.m_Sprite_skillon3
        };
        skillLock = new UISprite[]
        {
            m_UIInfo.m_Sprite_skilllock0, m_UIInfo.m_Sprite_skilllock1, m_UIInfo.m_Sprite_skilllock2,
            m_UIInfo.m_Sprite_skilllock3
        };
        skillInfo = new UILabel[]
        {
            m_UIInfo.m_Label_skillDes0, m_UIInfo.m_Label_skillDes1, m_UIInfo.m_Label_skillDes2, m_UIInfo.m_Label_skillDes3
        };

        // Needs an object tagged MainCityLogic in the scene; without one, GetComponent on the null
        // result throws.
        m_UIMainCity = GameObject.FindGameObjectWithTag("MainCityLogic").GetComponent<UIMainCity>();

        UIEventListener.Get(m_UIInfo.m_Button_OneSkillUp).onClick = SkillLevelUpOneKey;
        GetString_CH();
    }

    /// <summary>
    /// Loads the lock text once; on a lookup error it stays empty, and the lock label then shows
    /// empty text.
    /// </summary>
    private void GetString_CH()
    {
        if (sz_SkillLock == string.Empty)
        {
            var att_data = DataHelper.GetValue_ByIndex_AttributeName("SkillLock");
            if (!att_data.GetError())
            {
                sz_SkillLock = att_data.m_Name;
            }
        }
    }

    #endregion

    #endregion
}

/*
 * Runs a seven-day reward panel. Each of seven day buttons selects a day, and four tabs show that
 * day's free and recharge rewards, two achievement lists, or a half-price purchase. GhangeDayBtn
 * sets nCurDay, and ShowAct rebuilds the list rows through AddActInfo. Claim state comes from
 * per-day bit flags and achievement counters held in SystemGlobal.m_activity. Claim buttons send
 * C2SMsgReqSevenDay requests, and SetFlag writes a claim into that shared state using nCurType and
 * nCurAchIndex, which the tab and claim handlers must set first. Red points are derived from the
 * same state, and Update rotates the notice every 15 seconds and redraws the countdown every
 * second.
 */
using System.Collections.Generic;

using UnityEngine;

internal class CSevenDayAct : UIBasePanel
{
    /// <summary>
    /// Set once the original positions below are captured. Every later SetScreenAdapt call then
    /// offsets from the prefab layout instead of adding offsets onto offsets.
    /// </summary>
    private bool bInitScreenAdapt;

    private Vector3 m_TopTitleVec3;
    private Vector3 m_Sprite_FrameBG1Vec3;
    private Vector3 m_Sprite_FrameBG2Vec3;

    /// <summary>
    /// Zero-based day to preselect, taken from the Active argument. A value of 7 or more makes
    /// ShowUI select with a null button, which falls back to day index 0.
    /// </summary>
    int nDay;
    public static CSevenDayAct _Script;
    /// <summary>
    /// Static and assigned in InitView, so it refers to the component of the most recent frame
    /// object and is null until InitView runs.
    /// </summary>
    public static UI_7dayUI m_UIinfo;
    /// <summary>
    /// Selected tab: 0 is daily rewards, 1 and 2 are the two achievement lists, 3 is the half-price
    /// buy. Any other value draws tab 0 content with no tab button disabled.
    /// </summary>
    public int nCurActIndex;
    /// <summary>
    /// Zero-based selected day. It indexes the per-day arrays in SystemGlobal.m_activity, and
    /// config lookups use it plus one.
    /// </summary>
    public int nCurDay = -1;
    /// <summary>
    /// Grows by one per notice shown; PlayDayNoticeInfo takes it modulo the list size.
    /// </summary>
    public int nCurNoticeNum;
    /// <summary>
    /// One notice per day, filled from config in InitView; m_listTempDayNoticeInfos holds the
    /// subset that rotates.
    /// </summary>
    private string[] strDayNoticeInfos = new string[7];
    private List<string> m_listTempDayNoticeInfos = new List<string>();
    /// <summary>
    /// Number of rows placed in the current list. It sets each new row's vertical offset and is
    /// reset by CloseActUI.
    /// </summary>
    public int m_nUIListInfoNum = 0;
    /// <summary>
    /// Kind of claim SetFlag records: 0 free, 1 cash, 2 half-buy, 3 achievement. The tab handlers
    /// set 2 and 3, and the free and cash claim handlers set 0 and 1, so it must hold the right
    /// value before SetFlag runs.
    /// </summary>
    public int nCurType = -1;

    /// <summary>
    /// These values are sent as m_ucRewardType in C2SMsgReqSevenDay. Free, Cash and HalfBuy also
    /// match bits 0, 1 and 2 of the per-day m_ucSevenDay flags.
    /// </summary>
    private enum eTypeSevenDayReward
    {
        eSDR_Free = 0,

        eSDR_Cash,

        eSDR_HalfBuy,

        eSDR_Achievement,

        eSDR_Max
    }

    /// <summary>
    /// Achievement type of the last achievement claim. SetFlag uses its parity to choose
    /// m_ucAchieveMentIndex1 (odd) or m_ucAchieveMentIndex2 (even).
    /// </summary>
    public int nCurAchIndex = -1;

    /// <summary>
    /// These values equal the achievement type numbers derived from the day. Day index d uses type
    /// 2d+1 on the first achievement tab and 2d+2 on the second. For example, day index 0 gives
    /// PassEctype and m_ucLevel, and day index 6 gives Pet and ability.
    /// </summary>
    public enum AchType
    {
        PassEctype = 1,//关卡

        m_ucLevel = 2,//主角等级

        m_ucDuanLv = 3,//段位

        yuanli = 4,//主角的源力等级

        springhunt = 5,//本次春猎的最大捕获量

        quality = 6,//主角的品质

        checkpoint = 7,//每天会增加一个通关地下城的记录

        m_ucCommandLv = 8,//总督等级

        Bar = 9,//用钻石累计消费的数量

        SuitCharmLv = 10,//所有枪的枪改总等级

        Gun = 11,//成功获得枪械

        SkillLv = 12,//拥有任意枪械并且主角的技能总等级

        Pet = 13,//拥有宠物并且宠物等级

        ability = 14//拥有任意枪械并且主角的综合力
    }

    /// <summary>
    /// Per-day widgets indexed 0 to 6, built in InitView from the seven named prefab fields in day
    /// order.
    /// </summary>
    public UISprite[] m_7DayMark;
    public UISprite[] m_7DayBesel;
    public GameObject[] m_7DayBtn;
    public UISprite[] m_7DayBackground;
    public UISprite[] m_7DayBackground_NoOpen;

    /// <summary>
    /// Maps each day button to its day index so GhangeDayBtn can tell which day was clicked.
    /// </summary>
    public Dictionary<GameObject, int> m_BtnUIInfos = new Dictionary<GameObject, int>();
    /// <summary>
    /// Rows created by AddActInfo. CloseActUI destroys these keys and clears the button maps that
    /// point into them, so entries live only until the next redraw.
    /// </summary>
    public Dictionary<GameObject, int> m_DayRewardUIInfos = new Dictionary<GameObject, int>();
    public Dictionary<GameObject, int> m_DayRewardBtnUIInfos = new Dictionary<GameObject, int>();
    /// <summary>
    /// Achievement rows are stored with value 3. The matching button maps store the achievement
    /// type that the claim and goto handlers read back.
    /// </summary>
    public Dictionary<GameObject, int> m_DayAchievementUIInfos = new Dictionary<GameObject, int>();
    public Dictionary<GameObject, int> m_DayAchievementBtnUIInfos = new Dictionary<GameObject, int>();
    public Dictionary<GameObject, int> m_DayGotoAchievementBtnUIInfos = new Dictionary<GameObject, int>();

    /// <summary>
    /// Scratch map from item id to count that ShowAct1 reuses for both reward rows. AddActInfo
    /// receives this same instance, so it is refilled right before each call.
    /// </summary>
    public Dictionary<int, int> m_ItemInfos = new Dictionary<int, int>();


    #region HalfBuy
    /// <summary>
    /// Half-price item icon, destroyed and rebuilt on every ShowAct4.
    /// </summary>
    public GameObject HalfBuyItem;
    #endregion

    public CSevenDayAct(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        // Exposes the instance through the static _Script before any activation.
        _Script = this;
        bHistory = true;
        bFullScreenUI = true;
    }
    public override void Active(object arg)
    {
        // A non-null argument is cast to int as the day to preselect; an argument of another type
        // throws here.
        if (null != arg)
        {
            nDay = (int)(arg);
        }

        base.Active( arg );
        // Both timers restart, so Update waits a full 15 s and 1 s before its first refresh.
        // ActiveComplete draws the initial state itself.
        fTimeTemp15s = Time.time;
        fTimeTemp1s = Time.time;
    }

    protected override void InitView()
    {
        m_UIinfo = FrameObj.GetComponent<UI_7dayUI>();
        UIEventListener.Get(m_UIinfo.m_Close_7day).onClick = Close_7day;
        // Every day's buy tab starts with its red point allowed. ShowAct4 clears a day's entry
        // once that tab is viewed.
        for (int i = 0; i < bCanSeebuyMarkRedPoint.Length; i++)
        {
            bCanSeebuyMarkRedPoint[i] = true;
        }

        m_7DayMark = new UISprite[] { m_UIinfo.m_Button_day1_Mark, m_UIinfo.m_Button_day2_Mark, m_UIinfo.m_Button_day3_Mark,
            m_UIinfo.m_Button_day4_Mark, m_UIinfo.m_Button_day5_Mark, m_UIinfo.m_Button_day6_Mark,m_UIinfo.m_Button_day7_Mark};
        m_7DayBesel = new UISprite[] { m_UIinfo.m_Button_day1_Besel, m_UIinfo.m_Button_day2_Besel, m_UIinfo.m_Button_day3_Besel,
            m_UIinfo.m_Button_day4_Besel, m_UIinfo.m_Button_day5_Besel, m_UIinfo.m_Button_day6_Besel,m_UIinfo.m_Button_day7_Besel};
        m_7DayBtn = new GameObject[] { m_UIinfo.m_Button_day1, m_UIinfo.m_Button_day2, m_UIinfo.m_Button_day3, 
            m_UIinfo.m_Button_day4, m_UIinfo.m_Button_day5, m_UIinfo.m_Button_day6,m_UIinfo.m_Button_day7};
        m_7DayBackground = new UISprite[] { m_UIinfo.m_Button_day1_Background, m_UIinfo.m_Button_day2_Background, m_UIinfo.m_Button_day3_Background,
            m_UIinfo.m_Button_day4_Background, m_UIinfo.m_Button_day5_Background, m_UIinfo.m_Button_day6_Background,m_UIinfo.m_Button_day7_Background};
        m_7DayBackground_NoOpen = new UISprite[] { m_UIinfo.m_Sprite_day1_Background, m_UIinfo.m_Sprite_day2_Background, m_UIinfo.m_Sprite_day3_Background,
            m_UIinfo.m_Sprite_day4_Background, m_UIinfo.m_Sprite_day5_Background, m_UIinfo.m_Sprite_day6_Background,m_UIinfo.m_Sprite_day7_Background};

        // Destroys and forgets objects registered by any earlier InitView before the current day
        // buttons are registered with indices 0 to 6.
        foreach (GameObject obj in m_BtnUIInfos.Keys)
        {
            Object.Destroy(obj);
        }
        m_BtnUIInfos.Clear();

        for (int i = 0; i < m_7DayBtn.Length; ++i)
        {
            UIEventListener.Get(m_7DayBtn[i]).onClick = GhangeDayBtn;
            m_BtnUIInfos.Add(m_7DayBtn[i], i);
        }

        // Notices load for config days 1 to 7. A missing entry stores an empty string, so the
        // array holds no nulls.
        for (int i = 0; i < strDayNoticeInfos.Length; ++i )
        {
            string str = string.Empty;
            CData_SevenDayCfg_Element pDaysCfg = CData_SevenDayCfg.GetInstance().GetValue_ByDay(i + 1);
            if (!pDaysCfg.GetError())
            {
                str = pDaysCfg.m_NoticeInfo;
            }
            strDayNoticeInfos[i] = str;
        }

        // Day red points stay hidden until RefRedPoint decides them.
        for (int i = 0; i < m_7DayMark.Length; ++i)
        {
            m_7DayMark[i].gameObject.SetActive(false);
        }

        UIEventListener.Get(m_UIinfo.m_Button_everyday).onClick = OnBtnChangeAct1;
        UIEventListener.Get(m_UIinfo.m_Button_game).onClick = OnBtnChangeAct2;
        UIEventListener.Get(m_UIinfo.m_Button_evo).onClick = OnBtnChangeAct3;
        UIEventListener.Get(m_UIinfo.m_Button_buy).onClick = OnBtnChangeAct4;

        UIEventListener.Get(m_UIinfo.m_Button_day7HelpOpen).onClick = Openday7Help;
        UIEventListener.Get(m_UIinfo.m_day7HelpClose).onClick = Closeday7Help;

        UIEventListener.Get(m_UIinfo.m_Button_HalfBuy).onClick = OnBtnGet_HalfBuy;

        UIEventListener.Get(m_UIinfo.m_GameObject_NoticeToday).onClick = OnBtnNoticeToday;


        m_UIinfo.m_HalfBuy.SetActive(false);
        m_UIinfo.m_day7HelpInfo.SetActive(false);

        m_UIinfo.m_Button_everyday_Mark.gameObject.SetActive(false);
        m_UIinfo.m_Button_game_Mark.gameObject.SetActive(false);
        m_UIinfo.m_Button_evo_Mark.gameObject.SetActive(false);
        m_UIinfo.m_Button_buy_Mark.gameObject.SetActive(false);

        // Localized fragments for the countdown label. Each keeps its empty default when its key
        // is missing.
        CData_AttributeName_Element pElement;
        pElement = DataHelper.GetValue_ByIndex_AttributeName("Day");
        if (!pElement.GetError())
        {
            strDay = pElement.m_Name;
        }
        pElement = DataHelper.GetValue_ByIndex_AttributeName("LeftTimeHour");
        if (!pElement.GetError())
        {
            strHour = pElement.m_Name;
        }
        pElement = DataHelper.GetValue_ByIndex_AttributeName("LeftTimeMin");
        if (!pElement.GetError())
        {
            strMin = pElement.m_Name;
        }
        pElement = DataHelper.GetValue_ByIndex_AttributeName("LeftTimeSecond");
        if (!pElement.GetError())
        {
            strSec = pElement.m_Name;
        }
        pElement = DataHelper.GetValue_ByIndex_AttributeName("ActLeftTimeText");
        if (!pElement.GetError())
        {
            strText = pElement.m_Name;
        }

		SetScreenAdapt();
    }

    public override void SetScreenAdapt()
    {
        // Nothing to move before InitView has assigned m_UIinfo.
        if (null == m_UIinfo)
            return;

        ScreenAdapt adapt = GUIRoot.Instance.GetScreenAdapt();
        // Layouts that are not full screen but adapt through camera field of view keep their
        // prefab positions.
        if ( (!adapt.m_bUseFullScreen) && (adapt.m_bUseCameraFov))
        {
            return;
        }

        if (!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;

            m_TopTitleVec3 = m_UIinfo.m_TopTitle.transform.localPosition;
            m_Sprite_FrameBG1Vec3 = m_UIinfo.m_Sprite_FrameBG1.transform.localPosition;
            m_Sprite_FrameBG2Vec3 = m_UIinfo.m_Sprite_FrameBG2.transform.localPosition;
        }


        // The title moves up by m_fAdaptDeltaY, and both frame backgrounds move down by the same
        // amount. For example, a delta of 40 moves a title at y 300 to 340 and a background at y
        // -200 to -240.
        float x = m_TopTitleVec3.x;
        float y = m_TopTitleVec3.y + adapt.m_fAdaptDeltaY;
        float z = m_TopTitleVec3.z;
        m_UIinfo.m_TopTitle.transform.localPosition = new Vector3(x, y, z);


        x = m_Sprite_FrameBG1Vec3.x;
        y = m_Sprite_FrameBG1Vec3.y - adapt.m_fAdaptDeltaY;
        z = m_Sprite_FrameBG1Vec3.z;
        m_UIinfo.m_Sprite_FrameBG1.transform.localPosition = new Vector3(x, y, z);

        x = m_Sprite_FrameBG2Vec3.x;
        y = m_Sprite_FrameBG2Vec3.y - adapt.m_fAdaptDeltaY;
        z = m_Sprite_FrameBG2Vec3.z;
        m_UIinfo.m_Sprite_FrameBG2.transform.localPosition = new Vector3(x, y, z);

    }

    private void Openday7Help(GameObject go)
    {
        // Opens the hero list panel as help, passing SevenDay as the source. Close checks for this
        // panel to also close the resource bar.
        CHerolistInt.ShowArg pArg = new CHerolistInt.ShowArg();
        pArg.m_heroId = 27;
        pArg.m_openFrom = CHerolistInt.OpenFrom.SevenDay;
        Mgr.UI.Active(FrameID.FRAME_HEROLISTINT, pArg, true, eUIPrioType.Prio_Default);
    }

    private void Closeday7Help(GameObject go)
    {

    }

    public void OnBtnNoticeToday(GameObject go)
    {
        // Reads the sprite before changing anything: a visible sprite writes 1 to pop-out flag 3
        // and a hidden one writes 0. The sprite is then redrawn from the stored flag, so each
        // click toggles it.
        bool showbtn = m_UIinfo.m_Sprite_NoticeToday.gameObject.activeSelf;
        UI_CityMainLogic.Instance().RestPopOutFlag(3, showbtn ? 1 : 0); //设置为不再弹出
        ShowNoticeTodayBtnState();
    }

    public void ShowNoticeTodayBtnState()
    {
        // The sprite shows when the stored flag reads false and hides when it reads true.
        bool open = UI_CityMainLogic.Instance().GetPopOutFlag(3); //获取有效地不再弹出值
        m_UIinfo.m_Sprite_NoticeToday.gameObject.SetActive(!open);
    }

    /// <summary>
    /// All four tab buttons are re-enabled, then the selected one is disabled so it reads as
    /// selected and cannot be clicked again. If any button lacks a UIButton, nothing changes.
    /// </summary>
    private void RefActBtnState(int nActIndex)
    {
        UIButton btn1 = m_UIinfo.m_Button_everyday.GetComponent<UIButton>();
        UIButton btn2 = m_UIinfo.m_Button_game.GetComponent<UIButton>();
        UIButton btn3 = m_UIinfo.m_Button_evo.GetComponent<UIButton>();
        UIButton btn4 = m_UIinfo.m_Button_buy.GetComponent<UIButton>();

        if (btn1 == null || btn2 == null || btn3 == null || btn4 == null)
        {
            return;
        }

        btn1.isEnabled = true;
        btn2.isEnabled = true;
        btn3.isEnabled = true;
        btn4.isEnabled = true;

        switch (nActIndex)
        {
            case 0: btn1.isEnabled = false; break;
            case 1: btn2.isEnabled = false; break;
            case 2: btn3.isEnabled = false; break;
            case 3: btn4.isEnabled = false; break;
            default: break;
        }
    }

    /// <summary>
    /// Rebuilds the current tab for nCurDay. It then refreshes the day red points up to the
    /// account's day count and the tab red points for nCurDay.
    /// </summary>
    public void ShowAct()
    {
        RefActBtnState(nCurActIndex);

        switch (nCurActIndex)
        {
            case 0: ShowAct1(); break;
            case 1: ShowAct2(); break;
            case 2: ShowAct3(); break;
            case 3: ShowAct4(); break;
            default: ShowAct1(); break;
        }

        RefRedPoint(UnitySystemConf.SystemData.m_iCreateDayNum);
        RefActBtnRedPoint(nCurDay);
    }

    private void OnBtnChangeAct1(GameObject go)
    {
		// Each list tab resets the scroll to the top before redrawing; the buy tab has no list and
		// skips this.
		UIScrollBar pScrollBar = m_UIinfo.m_ScrollBar.GetComponent<UIScrollBar>();
		pScrollBar.value = 0.0f;

        nCurActIndex = 0;
        ShowAct();
    }

    private void OnBtnChangeAct2(GameObject go)
    {
		UIScrollBar pScrollBar = m_UIinfo.m_ScrollBar.GetComponent<UIScrollBar>();
		pScrollBar.value = 0.0f;

        nCurType = 3; // 为了2个成就的兼容，给用ALLOWDRAG这个替代，进入1按钮，退出再进入时，2按钮会显示1的内容
        nCurActIndex = 1;
        ShowAct();
    }

    private void OnBtnChangeAct3(GameObject go)
    {
		UIScrollBar pScrollBar = m_UIinfo.m_ScrollBar.GetComponent<UIScrollBar>();
		pScrollBar.value = 0.0f;

        nCurType = 3; // 为了2个成就的兼容，给用ALLOWDRAG这个替代，进入1按钮，退出再进入时，2按钮会显示1的内容
        nCurActIndex = 2;
        ShowAct();
    }

    private void OnBtnChangeAct4(GameObject go)
    {
        // Opening the buy tab is what sets nCurType to 2, which SetFlag needs to record a
        // half-price purchase.
        nCurType = 2;
        nCurActIndex = 3;
        ShowAct();
    }

    /// <summary>
    /// Collects the notices for days after the zero-based day nDay, to show upcoming rewards. For
    /// example, nDay 4 keeps indices 5 and 6. On the last day (6) only day 1's notice is added, and
    /// for nDay 7 or more the list stays empty.
    /// </summary>
    private void InitDayNoticeInfo(int nDay)
    {
        m_listTempDayNoticeInfos.Clear();
        for (int i = 0; i < strDayNoticeInfos.Length; ++i)
        {
            if (i <= nDay)
            {
                continue;
            }

            m_listTempDayNoticeInfos.Add(strDayNoticeInfos[i]);
        }

        if(nDay == 6)
        {
		    if(strDayNoticeInfos.Length > 0)
		    {
			    m_listTempDayNoticeInfos.Add(strDayNoticeInfos[0]);
		    }
        }
    }

    /// <summary>
    /// Shows the entry at nCurNoticeNum modulo the list size, so successive calls cycle. For
    /// example, with two entries, counters 0, 1, 2 show entries 0, 1, 0. An empty list leaves the
    /// label unchanged.
    /// </summary>
    private void PlayDayNoticeInfo()
    {
        int num = m_listTempDayNoticeInfos.Count;
        if (num > 0)
        {
            m_UIinfo.m_Label_7dayNoticeInfo.text = m_listTempDayNoticeInfos[nCurNoticeNum % num];
        }
    }

    private void ChangeNotice()
    {
        PlayDayNoticeInfo();

        // The counter advances after display, so the first call shows entry 0.
        nCurNoticeNum++;
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();

        // Activity length defaults to 30 when SevenDayLimit is missing; a value that is not
        // numeric makes int.Parse throw.
        int delta = 30;
        CData_ParameterConfig_Element pLimit = CData_ParameterConfig.GetInstance().GetValue_ByIndex("SevenDayLimit"); //获取配置的七日好礼活动的时间长度
        if (!pLimit.GetError())
        {
            delta = int.Parse(pLimit.m_Value); //时间长度数值
        }

        // dt_End is the fixed end point that CalTime1s counts down to each second.
        dt_End = CTools.Instance().GetTimeCreate(delta); //获取服务器时间的距离当前的增量时间
        CalTime1s();
        ShowUI();

        //额外的仅仅玩家查看的图集进行加载
        UIDyAtlas.Instance.SetAtlas(m_UIinfo.m_Sprite_NPC_yetong, Enum_PrefabName.UI_Atlas_Act);
    }

    public override void DeActive()
    {
        // The atlas is released only when the panel was active, pairing with the SetAtlas call in
        // ActiveComplete.
        if (actived)
        {
            // 销毁额外的图集
            UIDyAtlas.Instance.DeactiveAtlas(Enum_PrefabName.UI_Atlas_Act);
        }

        base.DeActive();
    }

    public void Close()
    {
		// Resets the list scroll and refreshes the city reward indicator before deactivating. The
		// resource bar is closed as well when the hero list help panel is still open.
		UIScrollBar pScrollBar = m_UIinfo.m_ScrollBar.GetComponent<UIScrollBar>();
		pScrollBar.value = 0.0f;
        UI_CityMainLogic.Instance().ShowCanGetReward();
        DeActive();
        if(Mgr.UI.GetPanel<CHerolistInt>(FrameID.FRAME_HEROLISTINT).actived)
        {
            Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).Close();
        }
    }

    GameObject eff1;
    GameObject eff2;

    /// <summary>
    /// Builds the panel after activation: notice state, day count, notice rotation, preselected
    /// day, effects and locked-day backgrounds, in that order.
    /// </summary>
    private void ShowUI()
    {
        ShowNoticeTodayBtnState();
        Mgr.UI.Active(FrameID.FRAME_RESOURCEBAR, null, true, eUIPrioType.Prio_Default);
        //获取创建角色的天数
        UnitySystemConf.SystemData.m_iCreateDayNum = CTools.Instance().GetDayInterval(UnitySystemConf.SystemData.m_uiCreateTime, CTools.Instance().GetSeverTime(), 18000) + 1;
        // The day count starts at 1 on the creation day (interval plus one). IsCanSee and the
        // locked backgrounds compare zero-based day indices against it.
        nCreateDay = UnitySystemConf.SystemData.m_iCreateDayNum;
        // Notices start after today's zero-based index.
        if (nCreateDay > 0)
            InitDayNoticeInfo(nCreateDay - 1);
        // Shows the first notice right away instead of after 15 seconds.
        CalTime15s();
        // An out-of-range preselection goes through the null path, which selects day index 0 and
        // the first tab.
        if(nDay < m_7DayBtn.Length)
        {
            GhangeDayBtn(m_7DayBtn[nDay]);
        }
        else
        {
            GhangeDayBtn(null );
        }

        // Each effect loads only while its field is null, so reopening the panel does not spawn
        // copies once an effect exists.
        if (null == eff2)
        {
            Game.ResourceManager.Instance.AddTaskLoad(_keepEffectName2, PlayEffStart2);
        }

        if (null == eff1)
        {
            Game.ResourceManager.Instance.AddTaskLoad(_keepEffectName1, PlayEffStart1);
        }

        UIPanel pHelpPanel = m_UIinfo.m_day7HelpPanel.GetComponent<UIPanel>();
        if (null != pHelpPanel)
        {
            pHelpPanel.depth = 3006;
        }

        // Days not reached yet get the locked background. For example, nCreateDay 3 covers indices
        // 3 to 6.
        for (int i = 0;  i < m_7DayBackground_NoOpen.Length; ++i)
        {
            m_7DayBackground_NoOpen[i].gameObject.SetActive(i >= nCreateDay);
        }

    }

    /// <summary>
    /// Load callback that ignores a null asset. Otherwise it places the effect at the star marker,
    /// sorts it in front of m_Sprite_Light, and parents it with unit scale.
    /// </summary>
    private void PlayEffStart2(Object obj)
    {
        if (null == obj)
        {
            return;
        }

        eff2 = Object.Instantiate(obj, m_UIinfo.m_Effpos_Xing.transform.position, Quaternion.identity) as GameObject;
        ChangeRenderQueue.SetGoBeforeTarget(eff2, m_UIinfo.m_Sprite_Light);
        eff2.transform.parent = m_UIinfo.m_Effpos_Xing.transform;
        eff2.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// Load callback that ignores a null asset. Otherwise it places the ring effect at its marker,
    /// sorts it behind m_Sprite_Circle, and parents it with unit scale.
    /// </summary>
    private void PlayEffStart1(Object obj)
    {
        if (null == obj)
        {
            return;
        }

		eff1 = Object.Instantiate(obj, m_UIinfo.m_Effpos_Circle.transform.position, Quaternion.identity) as GameObject;
        ChangeRenderQueue.SetGoBehindTarget(eff1, m_UIinfo.m_Sprite_Circle);
		eff1.transform.parent = m_UIinfo.m_Effpos_Circle.transform;
		eff1.transform.localScale = Vector3.one;
    }

    private void Close_7day(GameObject go)
    {
        Close();
    }

    /// <summary>
    /// A zero-based day is reachable once the account day count exceeds it. For example, nCreateDay
    /// 1 allows only day 0.
    /// </summary>
    private bool IsCanSee(int nDay)
    {
        bool bIsCanSee = (nCreateDay > nDay);

        return bIsCanSee;
    }


    /// <summary>
    /// Clears the list before a redraw. It destroys every row, empties the button maps that pointed
    /// into them, resets the row counter so new rows start at y 0, and hides the half-buy block.
    /// </summary>
    private void CloseActUI()
    {
        m_nUIListInfoNum = 0;
        foreach (GameObject obj in m_DayRewardUIInfos.Keys)
        {
            Object.Destroy(obj);
        }
        m_DayRewardUIInfos.Clear();
        m_DayRewardBtnUIInfos.Clear();

        foreach (GameObject obj in m_DayAchievementUIInfos.Keys)
        {
            Object.Destroy(obj);
        }
        m_DayAchievementUIInfos.Clear();
        m_DayAchievementBtnUIInfos.Clear();
        m_DayGotoAchievementBtnUIInfos.Clear();

        m_UIinfo.m_HalfBuy.SetActive(false);
    }

    /// <summary>
    /// Returns the player's current progress for an achievement type, for comparison with the
    /// config m_Value. Gun, Pet and unlisted types give 0; AddActInfo and
    /// GetRedPoint_Achievement1_Mark test Gun and Pet in their own branches.
    /// </summary>
    private int GetAchievementActValue(int nAchievementAct)
    {
        int nValue = 0;
        switch ((AchType)nAchievementAct)
        {
            case AchType.PassEctype:
                {
                    // Map and stage combine as map times 100 plus index. For example, map 3 at
                    // index 7 gives 307.
                    nValue = (UnitySystemConf.SystemData.m_ucNowOrdinaryMapID * 100) + UnitySystemConf.SystemData.m_ucNowOrdinaryEctypeIndex;
                }
                break;
            case AchType.m_ucLevel:
                {
                    nValue = UnitySystemConf.SystemData.m_ucLevel;
                }
                break;
            case AchType.m_ucDuanLv:
                {
                    nValue = (int)UnitySystemConf.SystemData.m_PVPInfo.uiPvpPoint;
                }
                break;
            case AchType.yuanli:
                {
                    // Takes the lowest intensify level across the main hero's equipment. An empty
                    // list leaves int.MaxValue, and without the main hero in m_heroInfos the value
                    // stays 0.
                    if (UnitySystemConf.SystemData.m_heroInfos.ContainsKey(Data_HeroProperty.m_MainHeroID))
                    {
                        int[] arrEquIntensify = UnitySystemConf.SystemData.m_heroInfos[Data_HeroProperty.m_MainHeroID].m_heroEquipIntensify.ToArray();

                        int min = int.MaxValue;
                        for (int i = 0; i < arrEquIntensify.Length; ++i)
                        {
                            if (min > arrEquIntensify[i])
                            {
                                min = arrEquIntensify[i];
                            }
                        }
                        nValue = min;
                    }
                }
                break;
            case AchType.springhunt:
                {
                    nValue = (int)SystemGlobal.m_activity.m_HistoryMaxProgress;
                }
                break;
            case AchType.quality:
                {
                    if (UnitySystemConf.SystemData.m_heroInfos.ContainsKey(Data_HeroProperty.m_MainHeroID))
                    {
                        nValue = UnitySystemConf.SystemData.m_heroInfos[Data_HeroProperty.m_MainHeroID].m_heroQuality;
                    }
                }
                break;
            case AchType.checkpoint:
                {
                    nValue = (int)UnitySystemConf.SystemData.m_ucAchieveEctpyePassNum;
                }
                break;
            case AchType.m_ucCommandLv:
                {
                    nValue = (int)UnitySystemConf.SystemData.m_ucCommandLv;
                }
                break;
            case AchType.Bar:
                {
                    nValue = (int)UnitySystemConf.SystemData.m_uiBarDiamandNum;
                }
                break;
            case AchType.SuitCharmLv:
                {
                    nValue = GunSkillData.GetInstance().GetAllGunLV();
                }
                break;
            case AchType.Gun:
                {
                }
                break;
            case AchType.SkillLv:
                {
                    if(UnitySystemConf.SystemData.m_heroInfos.ContainsKey(Data_HeroProperty.m_MainHeroID))
                    {
                        // Progress is the sum of all the main hero's skill levels.
                        List<int> arrHeroSkills = UnitySystemConf.SystemData.m_heroInfos[Data_HeroProperty.m_MainHeroID].m_heroSkills;
                        int total = 0;
                        for (int i = 0; i < arrHeroSkills.Count; ++i)
                        {
                            total += arrHeroSkills[i];
                        }
                        nValue = total;
                    }
                }
                break;
            case AchType.Pet:
                {
                }
                break;
            case AchType.ability:
				{
                    nValue = Data_HeroProperty.GetData().TopAbility(); 
				}
				break;
        }

        return nValue;
    }

    /// <summary>
    /// Serves both as the day button handler and as the initial selector. A registered button
    /// yields its day index, and an unregistered one throws on the lookup. Null selects day 0 and
    /// resets the tab to the first. Only the selected day's bezel shows, then the day's content and
    /// tab red points refresh.
    /// </summary>
    private void GhangeDayBtn(GameObject go)
    {
        int index = 0;
        if (null != go)
            index = m_BtnUIInfos[go];
        else  // 退出再进入没有选买物品，重置回切换面板
            nCurActIndex = 0;
        nCurDay = index;

        for (int i = 0; i < m_7DayBesel.Length; ++i)
        {
            m_7DayBesel[i].gameObject.SetActive(index == i);
        }

        ShowDayAct(nCurDay);

        RefActBtnRedPoint(nCurDay);
    }
    private void ShowDayAct(int nDay)
    {
        // A missing config for the day stops here and leaves the previous content and tab titles.
        CData_SevenDayCfg_Element pDaysCfg = CData_SevenDayCfg.GetInstance().GetValue_ByDay(nDay + 1);
        if (pDaysCfg.GetError())
        {
            return;
        }

        m_UIinfo.m_Button_evo_Label.text = pDaysCfg.m_EvoAchievement;
        m_UIinfo.m_Button_game_Label.text = pDaysCfg.m_PlayAchievement;

        ShowAct();

    }

    /// <summary>
    /// Builds the two rows of the daily tab from the day's config. The free row holds the diamond
    /// amount under key 50 plus up to two items, and the recharge row holds up to three items. Each
    /// reward is an [itemId, count] pair. Id 0 and ids already present are skipped, so a duplicate
    /// id keeps its first count.
    /// </summary>
    private void ShowAct1()
    {
        CData_SevenDayCfg_Element pDaysCfg = CData_SevenDayCfg.GetInstance().GetValue_ByDay(nCurDay + 1);
        if (pDaysCfg.GetError())
        {
            return;
        }

        // Old rows must go before new ones are added, or the row offsets and button maps would mix
        // days.
        CloseActUI();

        m_ItemInfos.Clear();
        m_ItemInfos.Add(50, pDaysCfg.m_FreeRewardDiamond);
        if (!m_ItemInfos.ContainsKey(pDaysCfg.m_FreeReward1[0]) && pDaysCfg.m_FreeReward1[0] != 0)
        {
            m_ItemInfos.Add(pDaysCfg.m_FreeReward1[0], pDaysCfg.m_FreeReward1[1]);
        }
        if (!m_ItemInfos.ContainsKey(pDaysCfg.m_FreeReward2[0]) && pDaysCfg.m_FreeReward2[0] != 0)
        {
            m_ItemInfos.Add(pDaysCfg.m_FreeReward2[0], pDaysCfg.m_FreeReward2[1]);
        }
        // AddActInfo keeps this map instance, so it is cleared only after the free row is built.
        AddActInfo(eTypeSevenDayReward.eSDR_Free, 0, 0, m_ItemInfos);

        m_ItemInfos.Clear();
        if (!m_ItemInfos.ContainsKey(pDaysCfg.m_RechargeReward1[0]) && pDaysCfg.m_RechargeReward1[0] != 0)
        {
            m_ItemInfos.Add(pDaysCfg.m_RechargeReward1[0], pDaysCfg.m_RechargeReward1[1]);
        }
        if (!m_ItemInfos.ContainsKey(pDaysCfg.m_RechargeReward2[0]) && pDaysCfg.m_RechargeReward2[0] != 0)
        {
            m_ItemInfos.Add(pDaysCfg.m_RechargeReward2[0], pDaysCfg.m_RechargeReward2[1]);
        }
        if (!m_ItemInfos.ContainsKey(pDaysCfg.m_RechargeReward3[0]) && pDaysCfg.m_RechargeReward3[0] != 0)
        {
            m_ItemInfos.Add(pDaysCfg.m_RechargeReward3[0], pDaysCfg.m_RechargeReward3[1]);
        }
        AddActInfo(eTypeSevenDayReward.eSDR_Cash, 0, 0, m_ItemInfos);
    }

    /// <summary>
    /// First achievement tab: it lists every achievement of type nCurDay*2+1, for example type 5
    /// for day index 2.
    /// </summary>
    private void ShowAct2()
    {
        CData_SevenDayCfg_Element pDaysCfg = CData_SevenDayCfg.GetInstance().GetValue_ByDay(nCurDay + 1);
        if (pDaysCfg.GetError())
        {
            return;
        }

        CloseActUI();

        int nType = nCurDay * 2 + 1;
        Dictionary<int, CData_SevenDayAchievement_Element> achievement1 = CData_SevenDayAchievement.GetInstance().GetValue_ByType(nType);
        foreach (var it in achievement1.Values)
        {
            AddActInfo(eTypeSevenDayReward.eSDR_Achievement, it.m_Type, it.m_Index, null);
        }
    }

    /// <summary>
    /// Second achievement tab: it lists every achievement of type nCurDay*2+2, for example type 6
    /// for day index 2.
    /// </summary>
    private void ShowAct3()
    {
        CData_SevenDayCfg_Element pDaysCfg = CData_SevenDayCfg.GetInstance().GetValue_ByDay(nCurDay + 1);
        if (pDaysCfg.GetError())
        {
            return;
        }

        CloseActUI();

        int nType = nCurDay * 2 + 2;
        Dictionary<int, CData_SevenDayAchievement_Element> achievement1 = CData_SevenDayAchievement.GetInstance().GetValue_ByType(nType);
        foreach (var it in achievement1.Values)
        {
            AddActInfo(eTypeSevenDayReward.eSDR_Achievement, it.m_Type, it.m_Index, null);
        }
    }

    /// <summary>
    /// Per-day flag that lets the buy tab show a red point until the player opens that tab for the
    /// day. Only InitView sets it back to true.
    /// </summary>
    private bool[] bCanSeebuyMarkRedPoint = new bool[7];

    private void ShowAct4()
    {
        CData_SevenDayCfg_Element pDaysCfg = CData_SevenDayCfg.GetInstance().GetValue_ByDay(nCurDay + 1);
        if (pDaysCfg.GetError())
        {
            return;
        }

        // Marks this day's buy tab as viewed, which turns off its red point from now on.
        if (nCurDay < bCanSeebuyMarkRedPoint.Length)
            bCanSeebuyMarkRedPoint[nCurDay] = false;

        CloseActUI();

        m_UIinfo.m_HalfBuy.SetActive(true);
        m_UIinfo.m_Label_CurPrice.text = pDaysCfg.m_HalfBuyPrice.ToString();
        // The original price is displayed as twice the configured half price; for example, 150
        // shows 300.
        m_UIinfo.m_Label_OriPrice.text = (pDaysCfg.m_HalfBuyPrice*2).ToString();

        int item = pDaysCfg.m_HalfBuy[0];
        int itemnum = pDaysCfg.m_HalfBuy[1];
		// The previous icon is destroyed and the field is nulled, so the block below always builds
		// a fresh icon.
		Object.Destroy(HalfBuyItem);
		HalfBuyItem = null;
        if (null == HalfBuyItem)
        {
            GameObject obj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon);
            obj.transform.parent = m_UIinfo.m_HalfBuyItemPos.transform;
			float fScale = 1.00f;
            obj.transform.localScale = new Vector3(fScale,fScale,fScale);
            obj.transform.localPosition = Vector3.zero;
            obj.SetActive(true);
            obj.AddComponent<UIEquipPro>().ShowAwardItem(item, itemnum);
            
            // Sets the item name and the quality background, whose sprite name ends in the item's
            // quality number.
            obj.transform.FindChild("m_name").GetComponent<UILabel>().text = CData_Item.GetInstance().GetValue_ByItemID(item).m_ItemName;
            obj.transform.FindChild("qualityeffect").GetComponent<UISprite>().spriteName = "iconqualitybg_" + CData_Item.GetInstance().GetValue_ByItemID(item).m_Quality.ToString();

            UIEventListener.Get(obj).onPress = IconPress;
            obj.transform.FindChild("qualityeffect").gameObject.SetActive(true);

            HalfBuyItem = obj;
        }

        // Bit 2 of the day's flags marks the purchase. Once it is set, the buy button gives way to
        // the bought label.
        bool bIsGetReward = (SystemGlobal.m_activity.m_ucSevenDay[nCurDay] & (1 << 2)) != 0;
        m_UIinfo.m_Button_HalfBuy.SetActive(!bIsGetReward);
        m_UIinfo.m_Label_HalfHadBuy.gameObject.SetActive(bIsGetReward);

    }

    /// <summary>
    /// Creates one list row for a reward or achievement and sets its buttons from the claim state.
    /// Free and Cash use the caller's item map directly. For achievements a fresh map holds either
    /// diamonds under key 50 or one configured item. Rows stack downward 120 units apart, and each
    /// row and button is registered so CloseActUI can remove it.
    /// </summary>
    private void AddActInfo(eTypeSevenDayReward type, int nType, int nIndex, Dictionary<int, int> ItemInfos)
    {
        Dictionary<int, int> pItemInfos = new Dictionary<int, int>();
        if (null != ItemInfos)
        {
            pItemInfos = ItemInfos;
        }

        // 成就类型
        CData_SevenDayAchievement_Element pAchievement = null;
		if (type == eTypeSevenDayReward.eSDR_Achievement)
        {
            pItemInfos.Clear();
            pAchievement = CData_SevenDayAchievement.GetInstance().GetValue_ByTypeAndIndex(nType, nIndex);
            // A missing achievement config creates no row and does not advance the row count.
            if (pAchievement.GetError())
            {
                return;
            }
            if (pAchievement.m_RewardDiamond != 0)
            {
                pItemInfos.Add(50, pAchievement.m_RewardDiamond);
            }
            else
            {
                pItemInfos.Add(pAchievement.m_RewardItem, pAchievement.m_RewardItemNum);
            }
        }

        GameObject obj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_7dayInfo);
        UI_7dayInfoUI pUI = obj.GetComponent<UI_7dayInfoUI>();
        obj.transform.parent = m_UIinfo.m_Panel.transform;
        obj.transform.localScale = Vector3.one;
        // For example, the third row (m_nUIListInfoNum 2) sits at y -240.
        obj.transform.localPosition = new Vector3(0f, -m_nUIListInfoNum * 120f, 0f);
        m_nUIListInfoNum++;
        obj.SetActive(true);
        // Every state widget starts hidden, so each branch below only turns on what applies.
        pUI.m_Label_name.gameObject.SetActive(true);
        pUI.m_ButtonGet.SetActive(false);
        pUI.m_ButtonRecharge.SetActive(false);
        pUI.m_ButtonGoto.SetActive(false);
        pUI.m_Sprite_Complete.gameObject.SetActive(false);
        pUI.m_Label_value.gameObject.SetActive(false);
        pUI.m_Achievemening.gameObject.SetActive(false);
        pUI.m_NeedPre.SetActive(false);

        // 领取奖励
        if (type == eTypeSevenDayReward.eSDR_Free)
        {
            UIEventListener.Get(pUI.m_ButtonGet).onClick = OnBtnGet_Free;

            m_DayRewardUIInfos.Add(obj, 0);
            m_DayRewardBtnUIInfos.Add(pUI.m_ButtonGet.gameObject, 0);

            // Bit 0 of the day's flags marks the free reward as claimed.
            bool bIsGetReward = (SystemGlobal.m_activity.m_ucSevenDay[nCurDay] & (1 << 0)) != 0;
            pUI.m_ButtonGet.SetActive(!bIsGetReward);
            pUI.m_Sprite_Complete.gameObject.SetActive(bIsGetReward);



            CData_AttributeName_Element pElement;
            pElement = DataHelper.GetValue_ByIndex_AttributeName("SevenDayFreeText");
            if (!pElement.GetError())
            {
                pUI.m_Label_name.text = pElement.m_Name;
            }
        }
        // 充值任务
        else if (type == eTypeSevenDayReward.eSDR_Cash)
        {
            int totalCash = (int)UnitySystemConf.SystemData.m_uiTotalCashAdd;
            UIEventListener.Get(pUI.m_ButtonGet).onClick = OnBtnGet_Cash;

            m_DayRewardUIInfos.Add(obj, 1);
            m_DayRewardBtnUIInfos.Add(pUI.m_ButtonGet.gameObject, 1);

            bool bIsGetReward = (SystemGlobal.m_activity.m_ucSevenDay[nCurDay] & (1 << 1)) != 0;

            bool isEnouge = false;
            CData_SevenDayCfg_Element pDaysCfg = CData_SevenDayCfg.GetInstance().GetValue_ByDay(nCurDay + 1);
            if (!pDaysCfg.GetError())
            {
                // The recharge total must reach the day's condition. For example, 60 against 100
                // is not enough, so the recharge button and the text 60/100 show instead of the
                // claim button.
                isEnouge = (totalCash >= pDaysCfg.m_RechargeRewardCon);
            }
            pUI.m_ButtonGet.SetActive(isEnouge && !bIsGetReward);
            pUI.m_ButtonRecharge.SetActive(!isEnouge && !bIsGetReward);
            pUI.m_Sprite_Complete.gameObject.SetActive(bIsGetReward);

            CData_AttributeName_Element pElement;
            pElement = DataHelper.GetValue_ByIndex_AttributeName("SevenDayRechargeText");
            if (!pElement.GetError())
            {
                // The %d placeholder in the localized text is replaced with the recharge
                // condition.
                pUI.m_Label_name.text = SystemTextManager.ModifyString(pElement.m_Name, "%d", pDaysCfg.m_RechargeRewardCon);
            }

            pUI.m_Label_value.gameObject.SetActive(!isEnouge && !bIsGetReward);
            string str = totalCash.ToString() + "/" + pDaysCfg.m_RechargeRewardCon.ToString();
            pUI.m_Label_value.text = str;

        }
        // 成就任务
        else if (type == eTypeSevenDayReward.eSDR_Achievement)
        {
            pUI.m_Label_name.text = pAchievement.m_Describe;

            m_DayAchievementUIInfos.Add(obj, 3);
            m_DayAchievementBtnUIInfos.Add(pUI.m_ButtonGet.gameObject, nType);
            UIEventListener.Get(pUI.m_ButtonGet).onClick = OnBtnGet_Achievement;
            UIEventListener.Get(pUI.m_ButtonGoto).onClick = OnBtnGoto_Achievement;
            m_DayGotoAchievementBtnUIInfos.Add(pUI.m_ButtonGoto, nType);


            // Odd types read the first counter array and even types read the second. The counter
            // holds how many of the day's achievements of that type are already claimed.
            byte curAchievement = (nType % 2 != 0
                ? SystemGlobal.m_activity.m_ucAchieveMentIndex1[nCurDay]
                : SystemGlobal.m_activity.m_ucAchieveMentIndex2[nCurDay]);

            // After the increment, curAchievement is the index that can be claimed next. For
            // example, with a counter of 2, index 3 is claimable, 1 and 2 are done, and any later
            // index that is already reached shows NeedPre.
            ++curAchievement;
            bool bCanGet = ((pAchievement.m_Index) == curAchievement); // 当前能领取的成就
            bool bIsGet = ((pAchievement.m_Index) < curAchievement); // 已领取的成就
            // m_Value packs a pet in its hundreds and a required level in its last two digits; for
            // example, 305 means pet 3 at level 5. A pet that is inactive or has no config counts
            // as level 0.
            if (nType == (int)AchType.Pet)
            {
                pUI.m_ButtonGoto.SetActive(true);

                int nPetLv = 0;

                bool isActive = LeadSummon.Instance().GetPetActive(pAchievement.m_Value / 100);
                CData_Pet_Element pet = LeadSummon.Instance().Pet(pAchievement.m_Value / 100);
                if (!pet.GetError()
                    && isActive)
                {
                    nPetLv = pet.m_AttLv;
                }

                bool bPetLvReached = (nPetLv >= (pAchievement.m_Value % 100));
                pUI.m_ButtonGet.SetActive(bPetLvReached && bCanGet);
                pUI.m_NeedPre.SetActive(bPetLvReached && !bCanGet && !bIsGet);
                pUI.m_ButtonGoto.SetActive(!bPetLvReached && !bIsGet);
                pUI.m_Sprite_Complete.gameObject.SetActive(bIsGet);
            }
            else if(nType == (int)AchType.Gun)
            {
                // Reached when the treasure panel reports owning the gun whose id is m_Value.
                bool isActive = Mgr.UI.GetPanel<Treasure>(FrameID.FRAME_TREASURE).IsGunHave(pAchievement.m_Value); // 二级枪械权限开启
                pUI.m_ButtonGet.SetActive(isActive && bCanGet);
                pUI.m_NeedPre.SetActive(isActive && !bCanGet && !bIsGet);
                pUI.m_ButtonGoto.SetActive(!isActive && !bIsGet);
                pUI.m_Sprite_Complete.gameObject.SetActive(bIsGet);
            }
            else
            {
                // 源力激活的群
                int nTempNum = GetAchievementActValue(nType);

                // Reached when current progress meets the configured threshold.
                bool bIsHave = (nTempNum >= pAchievement.m_Value);
                pUI.m_ButtonGet.SetActive(bIsHave && bCanGet);
                pUI.m_Sprite_Complete.gameObject.SetActive(bIsGet);
                pUI.m_ButtonGoto.SetActive(!bIsHave && !bIsGet);
                pUI.m_NeedPre.SetActive(bIsHave && !bCanGet && !bIsGet);

                // Progress text and bar show only when the config asks for them. The text caps at
                // m_Value/m_Value once reached, while the bar uses the raw ratio; for example, 3
                // of 10 gives 0.3.
                if (pAchievement.m_ValueVisiable != 0)
                {
                    pUI.m_Label_value.gameObject.SetActive(!bIsGet && !bIsHave);
                    string str = string.Empty;
                    if (nTempNum >= pAchievement.m_Value)
                    {
                        str = pAchievement.m_Value.ToString() + "/" + pAchievement.m_Value.ToString();
                    }
                    else
                    {
                        str = nTempNum.ToString() + "/" + pAchievement.m_Value.ToString();
                    }
                    pUI.m_Label_value.text = str;

                    float fValue = (float)nTempNum / (float)(pAchievement.m_Value);
                    pUI.m_Achievemening.value = fValue;
                }
            }
        }

        // Days not yet reached keep every action button hidden, whatever the branches chose; the
        // completed mark is left as set.
        pUI.m_ButtonGet.SetActive(pUI.m_ButtonGet.activeSelf && IsCanSee(nCurDay));
        pUI.m_ButtonRecharge.SetActive(pUI.m_ButtonRecharge.activeSelf && IsCanSee(nCurDay));
        pUI.m_ButtonGoto.SetActive(pUI.m_ButtonGoto.activeSelf && IsCanSee(nCurDay));
        pUI.m_NeedPre.SetActive(pUI.m_NeedPre.activeSelf && IsCanSee(nCurDay));

        // 充值按键
        UIEventListener.Get(pUI.m_ButtonRecharge).onClick = OnBtnCharge;
        // 奖励列表
        int iEnd = 0;
        // Reward icons are laid left to right 100 units apart. Entries with id 0 are skipped
        // without taking a slot.
        foreach (var it in pItemInfos)
        {
            if (it.Key == 0)
            {
                continue;
            }
			GameObject oItem = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon);
            oItem.transform.parent = pUI.m_RewardItemPos.transform;
            float fScale = 0.90f;
            oItem.transform.localScale = new Vector3(fScale, fScale, fScale);
			oItem.transform.localPosition = new Vector3(oItem.transform.position.x + 100 * iEnd, oItem.transform.position.y, 0);
            oItem.SetActive(true);
			oItem.AddComponent<UIEquipPro>().SetItemPro(it.Key);
            oItem.GetComponent<UIEquipPro>().ShowNum(it.Value,true);

            oItem.transform.FindChild("m_name").GetComponent<UILabel>().text = CData_Item.GetInstance().GetValue_ByItemID(it.Key).m_ItemName;
            oItem.transform.FindChild("qualityeffect").GetComponent<UISprite>().spriteName = "iconqualitybg_" + CData_Item.GetInstance().GetValue_ByItemID(it.Key).m_Quality.ToString();

            UIEventListener.Get(oItem).onPress = IconPress;
            oItem.transform.FindChild("qualityeffect").gameObject.SetActive(true);
            ++iEnd;
        }
    }

    /// <summary>
    /// Pressing shows the item's tooltip and releasing closes it. It relies on the UIEquipPro
    /// component added when the icon was built.
    /// </summary>
    public void IconPress(GameObject go, bool bIsPress)
    {
        if (bIsPress)
            ShowTip.Instance.Start(go.GetComponent<UIEquipPro>().m_ItemPro.m_ItemID, DescTipType.Item, go.transform);
        else
            ShowTip.Instance.Close();
    }

    /// <summary>
    /// Sets the red points on the four tabs for one day. The daily tab lights for an unclaimed free
    /// reward or a claimable recharge reward, and every tab also requires the day to be reached.
    /// </summary>
    public void RefActBtnRedPoint(int nTempCurDay)
    {
        m_UIinfo.m_Button_everyday_Mark.gameObject.SetActive((GetRedPoint_Free_Mark(nTempCurDay) || GetRedPoint_Cash_Mark(nTempCurDay)) && IsCanSee(nTempCurDay));
        m_UIinfo.m_Button_game_Mark.gameObject.SetActive(GetRedPoint_Achievement1_Mark(nTempCurDay) && IsCanSee(nTempCurDay));
        m_UIinfo.m_Button_evo_Mark.gameObject.SetActive(GetRedPoint_Achievement2_Mark(nTempCurDay) && IsCanSee(nTempCurDay));
        m_UIinfo.m_Button_buy_Mark.gameObject.SetActive(GetRedPoint_buy_Mark(nTempCurDay) && IsCanSee(nTempCurDay));
    }

    /// <summary>
    /// Recomputes the day red points for zero-based days below nDay and returns whether any day has
    /// one. Marks change only while this panel is active, so callers can use the method for its
    /// result alone. Days at or above nDay are hidden and never counted.
    /// </summary>
    public bool RefRedPoint(int nDay)
    {
        bool bNeedShowRedPoint = false;
        for (int i = 0; i < 7; ++i)
        {
            if (Mgr.UI.GetPanel<CSevenDayAct>(FrameID.FRAME_SEVENDAYACT).actived)
                m_7DayMark[i].gameObject.SetActive(false);

            if (i >= nDay)
            {
                continue;
            }

            bool bShow = (GetRedPoint_Free_Mark(i) || GetRedPoint_Cash_Mark(i) || GetRedPoint_Achievement1_Mark(i) || GetRedPoint_Achievement2_Mark(i) || GetRedPoint_buy_Mark(i));

            if (Mgr.UI.GetPanel<CSevenDayAct>(FrameID.FRAME_SEVENDAYACT).actived)
                m_7DayMark[i].gameObject.SetActive(bShow);

            if (!bNeedShowRedPoint && bShow)
            {
                bNeedShowRedPoint = true;
            }
        }
        return bNeedShowRedPoint;
    }

    /// <summary>
    /// Returns the highest day index below nDay that has any red point, or -1 when none does. For
    /// example, red points on days 1 and 3 give 3.
    /// </summary>
    public int RefRedPointShowDay(int nDay)
    {
        int index = -1;
        for (int i = 0; i < 7; ++i)
        {
            if (i >= nDay)
            {
                continue;
            }

            bool bShow = (GetRedPoint_Free_Mark(i) || GetRedPoint_Cash_Mark(i) || GetRedPoint_Achievement1_Mark(i) || GetRedPoint_Achievement2_Mark(i) || GetRedPoint_buy_Mark(i));

            if (bShow)
            {
                index = i;
            }
        }
        return index;
    }

    /// <summary>
    /// Lit while the day's half-price item is unbought and its buy tab has not been viewed since
    /// InitView.
    /// </summary>
    public bool GetRedPoint_buy_Mark(int nDay)
    {
        bool bIsGetReward = (SystemGlobal.m_activity.m_ucSevenDay[nDay] & (1 << 2)) != 0;

        return !bIsGetReward && bCanSeebuyMarkRedPoint[nDay];
    }

    /// <summary>
    /// True whenever the free reward is unclaimed; callers apply reachability.
    /// </summary>
    public bool GetRedPoint_Free_Mark(int nDay)
    {
        bool bIsGetReward = (SystemGlobal.m_activity.m_ucSevenDay[nDay] & (1 << 0)) != 0;

        return !bIsGetReward;
    }

    /// <summary>
    /// Claimable when unclaimed and the recharge total meets the day's condition. A missing config
    /// counts as not enough.
    /// </summary>
    public bool GetRedPoint_Cash_Mark(int nDay)
    {
        bool bIsGetReward = (SystemGlobal.m_activity.m_ucSevenDay[nDay] & (1 << 1)) != 0;

        int totalCash = (int)UnitySystemConf.SystemData.m_uiTotalCashAdd;
        bool isEnouge = false;
        CData_SevenDayCfg_Element pDaysCfg = CData_SevenDayCfg.GetInstance().GetValue_ByDay(nDay + 1);
        if (!pDaysCfg.GetError())
        {
            isEnouge = (totalCash >= pDaysCfg.m_RechargeRewardCon);
        }
        return !bIsGetReward && isEnouge;
    }

    /// <summary>
    /// Looks up the next claimable achievement (counter plus one) of the day's odd type. If no such
    /// entry exists, no red point shows.
    /// </summary>
    public bool GetRedPoint_Achievement1_Mark(int nDay)
    {
        bool bNeedShowRedPoint = false;

        // 成就任务
        byte curAchievement = SystemGlobal.m_activity.m_ucAchieveMentIndex1[nDay];
        ++curAchievement;
        int nType = nDay * 2 + 1;
        CData_SevenDayAchievement_Element pAchievement = CData_SevenDayAchievement.GetInstance().GetValue_ByTypeAndIndex(nType, curAchievement);
        if (pAchievement.GetError())
        {
            return false;
        }
        if (nType == (int)AchType.Pet)
        {
            int nPetLv = 0;

            bool isActive = LeadSummon.Instance().GetPetActive(pAchievement.m_Value / 100);
            CData_Pet_Element pet = LeadSummon.Instance().Pet(pAchievement.m_Value / 100);
            if (!pet.GetError()
                && isActive)
            {
                nPetLv = pet.m_AttLv;
            }

            bool bPetLvReached = (nPetLv >= (pAchievement.m_Value % 100));

            bNeedShowRedPoint = bPetLvReached;
        }
        else if (nType == (int)AchType.Gun)
        {

            bool isActive = Mgr.UI.GetPanel<Treasure>(FrameID.FRAME_TREASURE).IsGunHave(pAchievement.m_Value);
            bNeedShowRedPoint = isActive && pAchievement.m_Index == curAchievement;
        }
        else
        {
            // 源力激活的群
            int nTempNum = GetAchievementActValue(nType);
            bNeedShowRedPoint = (nTempNum >= pAchievement.m_Value) && pAchievement.m_Index == curAchievement;
        }

        return bNeedShowRedPoint;
    }

    /// <summary>
    /// Same check as the first achievement tab, applied to the day's even type and the second
    /// counter array.
    /// </summary>
    public bool GetRedPoint_Achievement2_Mark(int nDay)
    {
        bool bNeedShowRedPoint = false;

        // 成就任务
        byte curAchievement = SystemGlobal.m_activity.m_ucAchieveMentIndex2[nDay];
        ++curAchievement;
        int nType = nDay * 2 + 2;
        CData_SevenDayAchievement_Element pAchievement = CData_SevenDayAchievement.GetInstance().GetValue_ByTypeAndIndex(nType, curAchievement);
        if (pAchievement.GetError())
        {
            return false;
        }
        if (nType == (int)AchType.Pet)
        {
        }
        else if (nType == (int)AchType.Gun)
        {

            bool isActive = Mgr.UI.GetPanel<Treasure>(FrameID.FRAME_TREASURE).IsGunHave(pAchievement.m_Value);
            bNeedShowRedPoint = isActive && pAchievement.m_Index == curAchievement;
        }
        else
        {
            // 源力激活的群
            int nTempNum = GetAchievementActValue(nType);
            bNeedShowRedPoint = (nTempNum >= pAchievement.m_Value) && pAchievement.m_Index == curAchievement;
        }

        return bNeedShowRedPoint;
    }

    /// <summary>
    /// Writes a claim into the shared activity state and redraws the tab. nCurType picks what to
    /// set: 3 advances the achievement counter chosen by the parity of nCurAchIndex, and 0, 1 and 2
    /// set bits 0, 1 and 2 of the day's flags. Any other value only redraws.
    /// </summary>
    public void SetFlag()
    {
        switch (nCurType)
        {
            case 3:
                {
                    if (nCurAchIndex % 2 != 0)
                    {
                        SystemGlobal.m_activity.m_ucAchieveMentIndex1[nCurDay]++;
                    }
                    else
                    {
                        SystemGlobal.m_activity.m_ucAchieveMentIndex2[nCurDay]++;
                    }
                }
                break;
            case 1:
                {
                    SystemGlobal.m_activity.m_ucSevenDay[nCurDay] |= 1 << 1;
                }
                break;
            case 0:
                {
                    SystemGlobal.m_activity.m_ucSevenDay[nCurDay] |= 1 << 0;
                }
                break;
            case 2:
                {
                    SystemGlobal.m_activity.m_ucSevenDay[nCurDay] |= 1 << 2;
                }
                break;
            default:
                break;
        }
        ShowAct();
    }

    public void OnBtnGoto_Achievement(GameObject go)
    {
        // The panel closes first, then the screen for the achievement's type opens. The type comes
        // from the map filled in AddActInfo.
        Close();

        int nIndex = m_DayGotoAchievementBtnUIInfos[go];
        switch ((AchType)nIndex)
        {
            case AchType.PassEctype:
            case AchType.m_ucLevel:
                UI_CityMainLogic.Instance().OpenMissionScreen(null);
                break;
            case AchType.m_ucDuanLv:
                UI_CityMainLogic.Instance().ShowFightPlace();
                break;
            case AchType.yuanli:
                OpenHeroInfo.Instance().OpenHeroView(Data_HeroProperty.MainHeroID);
                UIHeroDetailInfo.GetInstance().OpenHeroIntensify();
                break;
            case AchType.springhunt:
				UI_CityMainLogic.Instance().ShowWar(); // 先切换底栏
                if(Mgr.UI.GetPanel<WarEnter>(FrameID.FRAME_WARENTER).actived) // 如果春猎开启，则更换到春猎界面
                {
                    Mgr.UI.GetPanel<WarEnter>(FrameID.FRAME_WARENTER).OpenSpringHunt(null);
                }
                break;
            case AchType.quality:
                OpenHeroInfo.Instance().OpenHeroView(Data_HeroProperty.MainHeroID);
                UIHeroDetailInfo.GetInstance().OpenHeroEvolution();
                break;
            case AchType.checkpoint:
                {
                    // The hard challenge screen opens only when WarEnter.CheckFinished passes for
                    // 1013; otherwise a message tip shows.
                    if (Mgr.UI.GetPanel<WarEnter>(FrameID.FRAME_WARENTER).CheckFinished(1013))
                    {
                        Mgr.UI.Active(FrameID.FRAME_HARDCHALLENGEMAIN, null);
                    }
                    else
                    {
                        MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10079);
                    }
                }
                break;
            case AchType.m_ucCommandLv:
                Mgr.UI.Active(FrameID.FRAME_ROlEFRAME, eRoleFrameSubType.Type_Lord);
                break;
            case AchType.Bar:
                UI_CityMainLogic.Instance().ShowBar();
                break;
            case AchType.SuitCharmLv:
                Mgr.UI.Active(FrameID.FRAME_GUNSKILLMAIN);
                break;
            case AchType.Gun:
                Mgr.UI.Active(FrameID.FRAME_ROlEFRAME, eRoleFrameSubType.Type_Tresure);
                break;
            case AchType.SkillLv:
                OpenHeroInfo.Instance().OpenHeroView(Data_HeroProperty.MainHeroID);
                UIHeroDetailInfo.GetInstance().OpenHeroSkills();
                break;
            case AchType.Pet:
                Mgr.UI.Active(FrameID.FRAME_SUMMON);
                break;
            case AchType.ability:
                OpenHeroInfo.Instance().OpenHeroView(Data_HeroProperty.MainHeroID);
                UIHeroDetailInfo.GetInstance().OpenHeroEvolution();
                break;
        }
    }

    /// <summary>
    /// Sends the achievement claim with the achievement type as m_ucAchieveType and stores that
    /// type for SetFlag. nCurType is not changed here, so this relies on the 3 set when an
    /// achievement tab was opened.
    /// </summary>
    public void OnBtnGet_Achievement(GameObject go)
    {
        int nIndex = m_DayAchievementBtnUIInfos[go];
        nCurAchIndex = nIndex;
        C2SMsgReqSevenDay msg = new C2SMsgReqSevenDay();
        msg.m_ucDay = (byte)nCurDay;
        msg.m_ucRewardType = (byte)eTypeSevenDayReward.eSDR_Achievement;
        msg.m_ucAchieveType = (byte)nIndex;
        object[] param = new object[] { msg };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_SENVEN_DAY, param);
    }

    public void OnBtnGet_Free(GameObject go)
    {
        // Sets nCurType to 0 before sending so that SetFlag records the free claim.
        nCurType = (int)eTypeSevenDayReward.eSDR_Free;
        C2SMsgReqSevenDay msg = new C2SMsgReqSevenDay();
        msg.m_ucDay = (byte)nCurDay;
        msg.m_ucRewardType = (byte)eTypeSevenDayReward.eSDR_Free;
        msg.m_ucAchieveType = 0;
        object[] param = new object[] { msg };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_SENVEN_DAY, param);
    }

    public void OnBtnGet_Cash(GameObject go)
    {
        // Sets nCurType to 1 before sending so that SetFlag records the cash claim.
        nCurType = (int)eTypeSevenDayReward.eSDR_Cash;
        C2SMsgReqSevenDay msg = new C2SMsgReqSevenDay();
        msg.m_ucDay = (byte)nCurDay;
        msg.m_ucRewardType = (byte)eTypeSevenDayReward.eSDR_Cash;
        msg.m_ucAchieveType = 0;
        object[] param = new object[] { msg };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_SENVEN_DAY, param);
    }

    public void OnBtnGet_HalfBuy(GameObject go)
    {
        CData_SevenDayCfg_Element pDaysCfg = CData_SevenDayCfg.GetInstance().GetValue_ByDay(nCurDay + 1);
        if (pDaysCfg.GetError())
        {
            return;
        }

        // Diamonds are checked before sending. Short funds open the recharge reminder and send
        // nothing. nCurType keeps the 2 set by OnBtnChangeAct4.
        if (UnitySystemConf.SystemData.m_uiDamond < pDaysCfg.m_HalfBuyPrice)
        {
            Mgr.UI.Active(FrameID.FRFRAME_MESSAGECONFIRM, Enum_RechargeRemind.NotEnougMoney);
            return;
        }

        C2SMsgReqSevenDay msg = new C2SMsgReqSevenDay();
        msg.m_ucDay = (byte)nCurDay;
        msg.m_ucRewardType = (byte)eTypeSevenDayReward.eSDR_HalfBuy;
        msg.m_ucAchieveType = 0;
        object[] param = new object[] { msg };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_SENVEN_DAY, param);
    }

    public void OnBtnCharge(GameObject go)
    {
        // Closes this panel before opening the recharge screen.
        Close();
		Mgr.UI.Active(FrameID.FRAME_RECHARGEVIP);
    }

    private string strDay = string.Empty;
    private string strHour = string.Empty;
    private string strMin = string.Empty;
    private string strSec = string.Empty;

    private string strText = string.Empty;

    private void CalTime15s()
    {
        // Restarts the notice scroll tween and shows the next notice. Without a TweenPosition on
        // the label, the notice never advances.
        TweenPosition ScrollText = m_UIinfo.m_Label_7dayNoticeInfo.GetComponent<TweenPosition>();
        if (ScrollText != null)
        {
            ScrollText.ResetToBeginning();
            ScrollText.PlayForward();

            ChangeNotice();
        }
    }

    private void CalTime1s()
    {
		// Remaining time is the negated components of now minus dt_End. For example, 1 day 2 h 3
		// min 4 s left gives ts = -1.02:03:04, and the label becomes strText followed by 1, the
		// day word and 02:03:04.
		System.DateTime serverTime = CTools.Instance().TransTimeToServerZone((int)CTools.Instance().GetSeverTime());
        System.TimeSpan ts = serverTime.Subtract(dt_End);

        string str = string.Empty;
        str += strText;

        int ihour = -ts.Hours;
        int imin = -ts.Minutes;
        int isec = -ts.Seconds;
        int idate = -ts.Days;
        // A negative seconds component means the end has passed, and the label becomes 0. Past the
        // end with a zero seconds component, the check below fails and only strText remains.
        if(isec < 0)
        {
            m_UIinfo.m_Label_7dayTimeLeft.text = "0";
            return;
        }

        if (idate >= 0 && -ts.TotalSeconds >= 0)
        {
            // The day part is left out when less than a full day remains.
            if (-ts.Days > 0)
            {
                str += -ts.Days + " " + strDay + " ";
            }

            // Each of hours, minutes and seconds is padded to two digits.
            if (ihour < 10)
            {
                str += ("0" + ihour.ToString() + ":");
            }
            else
            {
                str += (ihour.ToString() + ":");
            }

            if (imin < 10)
            {
                str += ("0" + imin.ToString() + ":");
            }
            else
            {
                str += (imin.ToString() + ":");
            }

            if (isec < 10)
            {
                str += ("0" + isec.ToString());
            }
            else
            {
                str += (isec.ToString());
            }
        }
        m_UIinfo.m_Label_7dayTimeLeft.text = str;
    }

	/// <summary>
	/// Time.time of the last 1 s and 15 s refreshes, reset in Active and compared in Update.
	/// </summary>
	private float fTimeTemp1s = 0;
	private float fTimeTemp15s = 0;
    private System.DateTime dt_End;

    /// <summary>
    /// Account day count starting at 1, set in ShowUI and read by IsCanSee and the locked-day
    /// backgrounds.
    /// </summary>
    private int nCreateDay = 0;

    /// <summary>
    /// Effect names passed to ResourceManager in ShowUI; the loaded effects go to eff1 and eff2.
    /// </summary>
    public string _keepEffectName1 = "common_ui_guangquan";
    public string _keepEffectName2 = "common_ui_7day_Halfbuy_Fire";

	public override void Update()
	{
		// Each timer fires once its interval has passed and restarts from the current time, so the
		// intervals do not catch up after a stall.
		if (Time.time - fTimeTemp15s > 15f)
		{
            CalTime15s();
			fTimeTemp15s = Time.time;
		}

		if (Time.time - fTimeTemp1s > 1f)
		{
            CalTime1s();
			fTimeTemp1s = Time.time;
		}
	}
}

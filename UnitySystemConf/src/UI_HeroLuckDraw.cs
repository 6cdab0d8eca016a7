/*
 * Runs the hero lucky-draw scene. The player picks one of three 3D boxes (gold, diamond, VIP), can
 * rotate between them with left and right arrows, and buys single or ten draws. ActiveComplete
 * runs LuckDrawViewInfo to read config and scene anchors, then SpawnBox loads the box models;
 * clicking a box moves it to the centre through BoxMoving and slides its purchase panel in.
 * Purchases go out through SendClickMsg or the hot-draw handlers. S2CluckDraw, GetGoods and
 * S2CBarInfo bring the replies back, and PlayItemEffect then reveals the received items one at a
 * time until SetBuyAgainButton restores the panel. Free-draw cooldowns are kept in GameTimeMgr and
 * mirrored in gameTimeList, whose keys the other methods read as "still cooling down".
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Game;

/// <summary>
/// Singleton panel. The constructor stores itself in m_Instance and GetInstance creates one on
/// demand, so server handlers and coroutines reach the live panel through GetInstance. Most methods
/// dereference heroLuckDraw directly and therefore expect the frame prefab to be loaded.
/// </summary>
internal class UI_HeroLuckDraw : UIBasePanel
{
    private static UI_HeroLuckDraw m_Instance;
    /// <summary>
    /// Resolved on every access. It is null while FrameObj is missing, which is why SetScreenAdapt,
    /// ShowRedPoint and SetTimeLabel test it before use.
    /// </summary>
    private UI_HeroLuckDrawUI heroLuckDraw { get { return FrameObj ? FrameObj.GetComponent<UI_HeroLuckDrawUI>() : null; } }

    /// <summary>
    /// Box kind of the current selection, held in mType. MY_NULL means no box is selected, for
    /// example after DeActive.
    /// </summary>
    public enum MnyType
    {
        MY_NULL = 0,
        MT_GOLD = 1,
        MT_DIAMAND = 2,
        MT_VIP = 3,
    }

    /// <summary>
    /// Draw kinds. Each value serves as the key of gameTimeList and of the GameTimeMgr timers, as
    /// the m_LuckdrawType that GetData looks up in config, and as the draw id sent by SendClickMsg.
    /// S2CluckDraw counts BT_DIAMAND as one diamond draw and BT_DIAMAND2 as ten.
    /// </summary>
    public enum BarType
    {
        BT_NULL = 0,
        BT_MONEY = 1,
        BT_MONEY2 = 2,
        BT_DIAMAND = 11,
        BT_DIAMAND2 = 12,
        BT_VIP = 21,
    }

    public enum Part
    {
        Part_Null = 0,  // 无效
        Part_Left = 1,  // 左边
        Part_Right = 2, // 右边
        Part_Middle = 3,

    }

    /// <summary>
    /// Free-draw cooldowns keyed by the BarType integer. S2CBarInfo adds or replaces entries, and
    /// OnTimeOver and ClearData remove them. While a key is present, that draw's free use is
    /// unavailable.
    /// </summary>
    public Dictionary<int, TimeBase> gameTimeList = new Dictionary<int, TimeBase>();
    public GameObject cameraTrans;
    /// <summary>
    /// Camera start position, captured in LuckDrawViewInfo.
    /// </summary>
    public Vector3 cameraPos = new Vector3();
    /// <summary>
    /// Point that Update lerps the camera toward after a box click: same x and y as cameraPos, with
    /// z fixed at 12.
    /// </summary>
    public Vector3 cameraTargetPos = new Vector3();

    /// <summary>
    /// Material name that SetMaterialColor tints. It carries the " (Instance)" suffix Unity gives
    /// to the per-renderer copies that Renderer.materials returns.
    /// </summary>
    public string mtName = "yb_CJ02_map_01_JS_pintai (Instance)";

    /// <summary>
    /// Box prefab names, filled from config in LuckDrawViewInfo. GetBoxCallBack and SetUIPanel tell
    /// the boxes apart by comparing against these names, the latter with "(Clone)" appended.
    /// </summary>
    public string goldBoxName = string.Empty;
    public string diamandBoxName = string.Empty;
    public string vipBoxName = string.Empty;

    /// <summary>
    /// Start effects, instantiated hidden by the load callbacks. SetStartEffectParent reattaches
    /// them to whichever box is selected.
    /// </summary>
    public GameObject startEffetObj = null;
    public GameObject startIdleEffetObj = null;
    public MeshRenderer[] meshRenderList;

    public GameObject GoldBox = null;
    public GameObject DiamandBox = null;
    public GameObject VIPBox = null;

    /// <summary>
    /// RoleAnimation components that GetBoxCallBack adds to freshly spawned boxes.
    /// </summary>
    public RoleAnimation GoldBoxAnim = null;
    public RoleAnimation DiamandBoxAnim = null;
    public RoleAnimation VIPBoxAnim = null;

    /// <summary>
    /// TweenPosition components that already sit on the box prefabs. BoxMoving retargets them each
    /// time a box is chosen.
    /// </summary>
    public TweenPosition GoldBoxTween = null;
    public TweenPosition DiamandBoxTween = null;
    public TweenPosition VIPBoxTween = null;

    /// <summary>
    /// Kept as a public setting; no method in this class reads it.
    /// </summary>
    public float showIconTime = 2f;
    private GameObject showPosObj = null;

    /// <summary>
    /// Fragments cut out of localized templates in LuckDrawViewInfo. buttonFreeCntLeftTxt is the
    /// text before the first %d of the free-count template, and buttonFreeTxt is the text after %s
    /// in the countdown template.
    /// </summary>
    public string buttonFreeTxt = string.Empty;
    public string buttonFreeCntLeftTxt = string.Empty;
    /// <summary>
    /// Keys into the attribute-name table. GetAttributeNamext resolves them to display text, or to
    /// an empty string when the key is missing.
    /// </summary>
    public string buttonbuy1Lab = "UILuckdrawBuy1Time";
    public string buttonbuy1AgainLab = "UILuckdrawBuy1TimeAgain";
    public string buttonbuy10Lab = "UILuckdrawBuy10Time";
    public string buttonbuy10AgainLab = "UILuckdrawBuy10TimeAgain";
    public string goldBigTip = "UILuckdrawBigTip_gold";
    public string diamandFirseBigTip = "UILuckdrawBigTip_diamondfrist";
    public string diamandBigTip = "UILuckdrawBigTip_diamond";
    public string vipBigTip = "UILuckdrawBigTip_vip";
    public string simpleTip = "UILuckdrawSimpleTipBuyTime";
    public string goldSimpletip = "UILuckdrawSimpleTipGold";
    public string timeFreeTxt = "UILuckdrawBuy1TimeFree";
    public string timeFreeLeft = "UILuckdrawBuy1TimeFreeLeft";

    /// <summary>
    /// World positions read from named scene anchors in LuckDrawViewInfo. Boxes spawn at the Pos1
    /// points; the selected box slides to ShowBoxPos2 and the other two to lPosObj and rPosObj.
    /// </summary>
    public Vector3 GoldBoxPos1;
    public Vector3 DiamandBoxPos1;
    public Vector3 VIPBoxPos1;
    public Vector3 ShowBoxPos2;
    public GameObject lPosObj;
    public GameObject rPosObj;

    /// <summary>
    /// Result containers from the prefab. itembg1 and itemPos1 are used for a single item, the 10
    /// variants when more than one item arrives.
    /// </summary>
    private GameObject itembg1 = null;
    private GameObject itembg10 = null;
    private GameObject itemPos1 = null;
    private GameObject itemPos10 = null;
    /// <summary>
    /// Box currently in the centre, set by BoxMoving. SetUIPanel uses it to know which purchase
    /// panel to close.
    /// </summary>
    protected GameObject middleObj = null;
    /// <summary>
    /// Parts of the "next lucky draw in N" template, split at %d. The count is inserted between
    /// element 0 and element 1.
    /// </summary>
    public string[] simpleTipTxt;


    /// <summary>
    /// Selected box. Most view methods branch on it, so it has to be set before OpenOrCloseView
    /// runs.
    /// </summary>
    public MnyType mType = MnyType.MY_NULL;
    /// <summary>
    /// Set true in Active and false in DeActive. GetGoods drops bag changes while it is false.
    /// </summary>
    public bool openView = false;
    /// <summary>
    /// Hero ids per box, passed to the LuckyHead cards. The VIP entry is replaced by
    /// RefVipHeroheadBG.
    /// </summary>
    public Dictionary<MnyType, int[]> m_HeadList = new Dictionary<MnyType, int[]>();
    /// <summary>
    /// Head cards and their change effects, built together in CreatePrefab. SetHeroCardInfo pairs
    /// them by index.
    /// </summary>
    private List<GameObject> m_HeadObj = new List<GameObject>();
    private List<GameObject> m_HeadChangeObj = new List<GameObject>();

    public string idleAnim = "idle";
    public string startAnim = "start";
    public string startIdleAnim = "start_idle";
    public string startEffect = "LuckDraw_start";
    public string startIdleEffect = "LuckDraw_start_idle";
    public string headChangeEff = "LuckDraw_change";
	public string startRadio = "Sounds/UI/luckdraw_start";
	public string itemRadio = "Sounds/UI/luckdraw_getitem";

    /// <summary>
    /// Button and label layouts. The 1 and 10 values are the positions taken from the prefab; the 0
    /// values are the same positions with x set to 0. BtnResultVisible uses the 0 values to centre
    /// the single remaining button after a draw.
    /// </summary>
    public Vector3 pos0Free;
    public Vector3 pos1Free;

    public Vector3 pos0Time;
    public Vector3 pos1Time;
    public Vector3 pos10Time;

    /// <summary>
    /// Draw kind of the last accepted purchase request. SendClickMsg sets it, and the reply
    /// handlers use it to pick buttons, counters and task progress.
    /// </summary>
    public BarType bType = BarType.BT_MONEY;

    /// <summary>
    /// Colour per box from config, stored in the order alpha, red, green, blue, each 0 to 255.
    /// </summary>
    public Dictionary<MnyType, int[]> m_MatericalColorList = new Dictionary<MnyType, int[]>();
    /// <summary>
    /// Items received from the last draw, appended by GetGoods and walked through by
    /// PlayItemEffect.
    /// </summary>
    protected List<GoodsInfo> m_goodsList = new List<GoodsInfo>();

    /// <summary>
    /// Latest free-draw state from the server. NormalFreeLastTime and GoldFreeLastTIme are seconds
    /// left before the next free draw, and 0 means none is pending.
    /// </summary>
    public byte NormalFreeCount = 0;
    public uint NormalFreeLastTime = 0;
    public uint GoldFreeLastTIme = 0;
    public byte GoldNextLuckyCnt = 0;
    public bool isPlayingEffect = false;
    private bool isMoveCamera = false;

    /// <summary>
    /// Boxes parked on the left and right after BoxMoving. ClickLeftBox and ClickRightBox select
    /// them.
    /// </summary>
    public GameObject lObj;
    public GameObject rObj;
    public GameObject NomalEff;
    public GameObject GoldEff;
    public GameObject DiamondEff;
    public GameObject VIPEff;
    public GameObject ActEff;
    private GameObject musicobj;
    /// <summary>
    /// Five soul-icon slots, filled in InitView. ShowSouls puts icons in them and ShowBox or
    /// ChangeModelShow toggles them.
    /// </summary>
    private GameObject[] usPos;
    public GameObject selectBox;
    /// <summary>
    /// Set while a result is on screen and another purchase can follow. GetGoods then clears the
    /// previous icons; OnSure resets it.
    /// </summary>
    private bool buyAgain = false;

    /// <summary>
    /// Registers this instance as the singleton, so a later GetInstance returns it instead of
    /// building a new panel.
    /// </summary>
    public UI_HeroLuckDraw(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        UI_HeroLuckDraw.m_Instance = this;
        bHistory = true;
    }

    /// <summary>
    /// Creates the panel with the bar frame id and prefab when none exists yet, so callers always
    /// receive an instance.
    /// </summary>
    public static UI_HeroLuckDraw GetInstance()
    {
        if (UI_HeroLuckDraw.m_Instance == null)
        {
            UI_HeroLuckDraw.m_Instance = new UI_HeroLuckDraw(FrameID.FRAME_BAR, Enum_PrefabName.UI_BarPrefab);
        }
        return UI_HeroLuckDraw.m_Instance;
    }

    /// <summary>
    /// openView must be true before base.Active so bag updates that arrive during activation are
    /// kept. The purchase throttle is also cleared so the first click goes through.
    /// </summary>
    public override void Active(object arg)
    {
        openView = true;
        base.Active(arg);
        bMsgCD = false;
    }
    /// <summary>
    /// Order matters. LuckDrawViewInfo fills the box names and spawn positions that SpawnBox and
    /// GetBoxCallBack need, and it builds the data that ShowRedPoint and the button views read.
    /// </summary>
    protected override void ActiveComplete()
    {
        base.ActiveComplete();

        // Enter music starts only outside the tutorial guide. The musicobj check keeps a
        // reactivation from starting it a second time.
        if (!CTutorial.InNeedGuide(CTutorial.barid) && musicobj == null)
        {
            musicobj = MusicPlayer.PlayGameMusic(MusicPlayer.MuscicType.MT_ENTERBAR);
        }

        LuckDrawViewInfo();

        SpawnBox();

        LuckyHeadEffect();

        SetBtnCollider(true);

        ShowRedPoint();

        ShowSouls();

        // Hot-hero tip, model anchors and the reward button stay hidden until a box is opened;
        // SetBigTipVisible and OpenOrCloseView show them.
        heroLuckDraw.m_HotHeroTip.SetActive(false);
        heroLuckDraw.m_HotHeropos1.SetActive(false);
        heroLuckDraw.m_HotHeropos2.SetActive(false);
        heroLuckDraw.m_Button_RewardShow.gameObject.SetActive(false);
    }

    /// <summary>
    /// Shifts the top background by the adapter's vertical delta. The base position is captured
    /// only once, so repeated calls do not add up: a base y of 300 with a delta of 20 always gives
    /// 320.
    /// </summary>
    public override void SetScreenAdapt()
    {
        if (heroLuckDraw == null) return;
        ScreenAdapt adapt = GUIRoot.Instance.GetScreenAdapt();
        // Returns without moving anything when the screen is not full-screen and camera-FOV
        // adaptation handles the layout.
        if (!adapt.m_bUseFullScreen && adapt.m_bUseCameraFov) return;

        if (!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;
            m_TopBGVec3 = heroLuckDraw.m_TopBG.transform.localPosition;
        }

        float fLocalPositionX= this.m_TopBGVec3.x;
        float fLocalPositionY = this.m_TopBGVec3.y + adapt.m_fAdaptDeltaY;
        float fLocalPositionZ = this.m_TopBGVec3.z;
        heroLuckDraw.m_TopBG.transform.localPosition = new Vector3(fLocalPositionX, fLocalPositionY, fLocalPositionZ);
    }

    /// <summary>
    /// Reads once-per-panel settings: the hot-hero end time, the VIP threshold, and the label texts
    /// that CalTime1s and SetVIPBoxVisible use.
    /// </summary>
    protected override void InitView()
    {
        base.InitView();
        SetScreenAdapt();

        // Slot order here fixes the order in which ShowSouls fills the soul icons.
        usPos = new GameObject[] { heroLuckDraw.m_HotSoulpos, heroLuckDraw.m_HotSoulpos_2, heroLuckDraw.m_HotSoulpos_3, heroLuckDraw.m_HotSoulpos_4, heroLuckDraw.m_HotSoulpos_5 };
        CData_HolidayDate_Element ele = CData_HolidayDate.GetInstance().GetValue_ByType(4);
        if (!ele.GetError())
        {
            // m_EndDate packs year, month, day and hour as decimal digits. Dividing by 1000000
            // keeps the year, the next two pairs of digits give month and day, and the last two
            // the hour.
            this.dt_End = new System.DateTime(ele.m_EndDate / 1000000, ele.m_EndDate % 1000000 / 10000, ele.m_EndDate % 10000 / 100, ele.m_EndDate % 100, 0, 0);
        }
        CData_ParameterConfig_Element tempElement = CData_ParameterConfig.GetInstance().GetValue_ByIndex("HotHeroVIPLimit");
        if (!tempElement.GetError())
        {
            // Replaces the default nVipLimit of 3 when the parameter row exists.
            this.nVipLimit = int.Parse(tempElement.m_Value);
        }
        CData_AttributeName_Element elementAttributeName = DataHelper.GetValue_ByIndex_AttributeName("HotHeroVIPLimit");
        if (!elementAttributeName.GetError())
        {
            // The %d in the localized text becomes the VIP level threshold.
            heroLuckDraw.m_Label_VIPlimit.text = SystemTextManager.ModifyString(elementAttributeName.m_Name, "%d", nVipLimit);
        }
        elementAttributeName = DataHelper.GetValue_ByIndex_AttributeName("UILuckdrawLeftTime");
        if (!elementAttributeName.GetError())
        {
            // The trailing newline puts the countdown that CalTime1s appends on its own line.
            this.strTimeText = elementAttributeName.m_Name + "\n";
        }
        elementAttributeName = DataHelper.GetValue_ByIndex_AttributeName("Day");
        if (!elementAttributeName.GetError())
        {
            this.strDay = elementAttributeName.m_Name;
        }
    }

    /// <summary>
    /// Does nothing when the frame is already hidden. Otherwise it parks the three purchase panels
    /// below the screen and clears per-session lists so the next activation rebuilds them.
    /// </summary>
    public override void DeActive()
    {
        if (!frameObj.activeSelf) return;

        Transform goldTran = heroLuckDraw.m_GoldBuy.transform;
        Vector3 pos = new Vector3(0, -300, 0);
        heroLuckDraw.m_UltimateBuy.transform.localPosition = pos;
        goldTran.localPosition = pos;
        heroLuckDraw.m_DiamondBuy.transform.localPosition = pos;
        //--------------销毁成员对象
        m_HeadObj.Clear();
        // The list is set to null here; LuckyHeadEffect creates a fresh one on the next
        // ActiveComplete before any head is added.
        m_HeadObj = null;
        m_HeadList.Clear();
        m_MatericalColorList.Clear();
        isMoveCamera = false;
        openView = false;
        middleObj = null;
        m_HeadChangeObj.Clear();

        // Resetting the selection makes the next SetBtnCollider call treat no box as chosen.
        mType = MnyType.MY_NULL;
        base.DeActive();
    }

    //进1秒的帧
    private void CalTime1s()
    {
        // ts is the current server-zone time minus the end time. Its negated parts are the time
        // remaining: with 1 day, 2 h, 3 min and 4 s left, ts.Days is −1 and ts.Seconds is −4.
        System.TimeSpan ts = CTools.Instance().TransTimeToServerZone((int)CTools.Instance().GetSeverTime()).Subtract(dt_End);
        string strTime = string.Empty;

        int nHours = -ts.Hours;
        int nMinutes = -ts.Minutes;
        int nSeconds = -ts.Seconds;
        int nDay = -ts.Days;
        // After the end time the components turn positive, so their negations go below zero and
        // both labels show "0".
        if (nSeconds < 0)
        {
            heroLuckDraw.m_Label_HotHeroTipEndTime_Out.text = "0";
            heroLuckDraw.m_Label_HotHeroTipEndTime.text = "0";
            return;
        }
        // With the example above the text becomes "1 <day> 02:03:04". The day part is added only
        // when at least one full day remains.
        if (nDay >= 0 && -ts.TotalSeconds >= 0)
        {
            if (-ts.Days > 0)
                strTime = -ts.Days + " " + strDay + " ";

            if (nHours < 10)
                strTime += "0" + nHours.ToString() + ":";
            else
                strTime += nHours.ToString() + ":";

            if (nMinutes < 10)
                strTime += "0" + nMinutes.ToString() + ":";
            else
                strTime += nMinutes.ToString() + ":";

            if (nSeconds < 10)
                strTime += "0" + nSeconds.ToString();
            else
                strTime += nSeconds.ToString();
        }
        // Both the outer label and the panel label receive the same "left time" heading followed
        // by the countdown.
        heroLuckDraw.m_Label_HotHeroTipEndTime_Out.text = strTimeText + strTime;
        heroLuckDraw.m_Label_HotHeroTipEndTime.text = strTimeText + strTime;
    }

    /// <summary>
    /// Stops the pending one-second reveal of the confirm button that Update would otherwise run.
    /// </summary>
    public void SetShowBtn()
    {
        this.showbtn = false;
        this.showConfirmTime = 0;
    }

    /// <summary>
    /// showbtn starts a delayed reveal of the confirm button; showConfirmTime accumulates frame
    /// time for it.
    /// </summary>
    bool showbtn = false;
    float showConfirmTime = 0f;
    /// <summary>
    /// Runs each frame. It expires the purchase throttle, moves the camera, reveals the confirm
    /// button after a delay and refreshes the hot-hero countdown once a second.
    /// </summary>
    public override void Update()
    {
        // SendClickMsg sets bMsgCD and fTimeTemp. Clicks are refused for two seconds after a
        // request is sent.
        if (this.bMsgCD && (Time.time - fTimeTemp > 2.0f))
        {
            this.bMsgCD = false;
        }

        if (isMoveCamera)
        {
            // The lerp factor is maxDiatanceDelta2 times the frame time, so each frame covers a
            // fixed share of the remaining distance. isMoveCamera is cleared only once the
            // distance reaches zero.
            cameraTrans.transform.position = Vector3.Lerp(cameraTrans.transform.position, cameraTargetPos, maxDiatanceDelta2 * Time.deltaTime);
            float tempDis = Vector3.Distance(cameraTrans.transform.position, cameraTargetPos);
            if (tempDis <= 0)
            {
                isMoveCamera = false;
            }
        }
		
		if(showbtn)
		{
			showConfirmTime += Time.deltaTime;
			// The button appears on the first frame where the accumulated time floors to 1, that
			// is, between one and two seconds after showbtn was set.
			if(Mathf.FloorToInt(showConfirmTime) == 1)
			{
				showbtn = false;
				showConfirmTime = 0;
				heroLuckDraw.m_Button_Confirm.SetActive(true);
			}
		}

        base.Update();
        // fTimeTemp1s limits CalTime1s to roughly one call per second instead of one per frame.
        if (Time.time - fTimeTemp1s > 1f)
        {
            CalTime1s();
            fTimeTemp1s = Time.time;
        }
    }

    /// <summary>
    /// For gold, a free draw means at least one free count is left. For diamond, it means no
    /// seconds remain on the cooldown. Any other type returns false.
    /// </summary>
    public bool IsHaveFreeCnt(BarType type)
    {
        if (type == BarType.BT_MONEY)
            return (NormalFreeCount > 0);
        else if (type == BarType.BT_DIAMAND)
            return (GoldFreeLastTIme == 0);

        return false;
    }

    /// <summary>
    /// Sets the outer free-draw markers and the main-city badges. Gold has three states: no free
    /// draws left (everything hidden), cooling down (countdown shown) or ready (red point and count
    /// shown). Diamond is either cooling down or ready.
    /// </summary>
    public void ShowRedPoint()
    {
        bool bGoldFreeReady = false;
        bool bDiamondFreeReady = false;
        // With no free counts left the countdown is hidden as well, even if a gold timer is still
        // listed.
        if (NormalFreeCount == 0)
        {
            bGoldFreeReady = false;
            if (heroLuckDraw)
            {
                heroLuckDraw.m_Sprite_goldFreeReadyPoint.gameObject.SetActive(false);
                heroLuckDraw.m_Label_goldBuy1TimeFreeLeft_Out.gameObject.SetActive(false);
                heroLuckDraw.m_Label_goldBuy1TimeFree_Out.gameObject.SetActive(false);
            }
        }
        else if (gameTimeList.ContainsKey((int)BarType.BT_MONEY))
        {
            bGoldFreeReady = false;
            if (heroLuckDraw)
            {
                heroLuckDraw.m_Sprite_goldFreeReadyPoint.gameObject.SetActive(false);
                heroLuckDraw.m_Label_goldBuy1TimeFreeLeft_Out.gameObject.SetActive(true);
                heroLuckDraw.m_Label_goldBuy1TimeFree_Out.gameObject.SetActive(false);
            }
        }
        else
        {
            // Only this branch marks gold as ready for the main-city badge.
            bGoldFreeReady = true;
            if (heroLuckDraw)
            {
                heroLuckDraw.m_Sprite_goldFreeReadyPoint.gameObject.SetActive(true);
                heroLuckDraw.m_Label_goldBuy1TimeFreeLeft_Out.gameObject.SetActive(false);
                heroLuckDraw.m_Label_goldBuy1TimeFree_Out.gameObject.SetActive(true);
                // The text reads as the template prefix, then the remaining count, a slash and the
                // configured total. With 3 left of 5 it ends "3/5".
                heroLuckDraw.m_Label_goldBuy1TimeFree_Out.text = buttonFreeCntLeftTxt + NormalFreeCount.ToString() + "/" + GetData(BarType.BT_MONEY).m_Freetime.ToString();
            }
        }

        if (gameTimeList.ContainsKey((int)BarType.BT_DIAMAND))
        {
            bDiamondFreeReady = false;
            if (heroLuckDraw)
            {
                heroLuckDraw.m_Sprite_diamandFreeReadyPoint.gameObject.SetActive(false);
                heroLuckDraw.m_Label_diamandBuy1TimeFreeLeft_Out.gameObject.SetActive(true);
                heroLuckDraw.m_Label_diamandBuy1TimeFree_Out.gameObject.SetActive(false);
            }
        }
        else
        {
            bDiamondFreeReady = true;
            if (heroLuckDraw)
            {
                heroLuckDraw.m_Label_diamandBuy1TimeFreeLeft_Out.gameObject.SetActive(false);
                heroLuckDraw.m_Label_diamandBuy1TimeFree_Out.gameObject.SetActive(true);
                heroLuckDraw.m_Sprite_diamandFreeReadyPoint.gameObject.SetActive(true);
                // Diamond shows its configured free total on both sides of the slash, because the
                // server only reports its cooldown and no count.
                heroLuckDraw.m_Label_diamandBuy1TimeFree_Out.text = buttonFreeCntLeftTxt + GetData(BarType.BT_DIAMAND).m_Freetime + "/" + GetData(BarType.BT_DIAMAND).m_Freetime;
            }
        }
        // The hot-hero badge follows the open state of function 4, the same check that ShowBox and
        // SetVIPBoxVisible use for the VIP box.
        bool bVipBoxOpen = CTools.Instance().IsOpenFunction(4);
        // The main-city red point is shown when either free draw is ready.
        UI_CityMainLogic.Instance().SetPointVisible((bGoldFreeReady || bDiamondFreeReady));
        UI_CityMainLogic.Instance().SetHotHeroPointVisible(bVipBoxOpen);
        return;
    }
	/// <summary>
    /// 解析数据
    /// </summary>
    public void S2CBarInfo(S2CMsgResLuckDrawInfo barinfo)
    {
        // Server time in seconds since 1970. startDT is that moment converted to local time, and
        // each finish time is startDT plus the seconds the server reports as remaining.
        uint uiNowTime = CTools.Instance().GetSeverTime();//服务器时间
        DateTime startDT = new DateTime(1970, 1, 1);
        startDT = startDT.AddSeconds((double)uiNowTime).ToLocalTime();
        this.NormalFreeCount = barinfo.m_ucNormalFreeCount;
        this.NormalFreeLastTime = barinfo.m_uiNormalFreeLastTime;
        this.GoldFreeLastTIme = barinfo.m_uiGoldFreeLastTIme;
        this.GoldNextLuckyCnt = barinfo.m_ucGoldNextLuckyCnt;

        TimeBase timeBase = null;
        // The gold timer starts only when both a remaining time and a free count exist. With 600
        // seconds left it finishes ten minutes after the server time.
        if (NormalFreeLastTime > 0 && NormalFreeCount > 0)
        {
            System.DateTime finishTime = startDT.AddSeconds((double)NormalFreeLastTime).ToLocalTime();
            // GameTimeMgr calls OnTime on each tick and OnTimeOver at the end, with the BarType
            // integer as the timer id.
            GameTimeMgr.Instance.SetTimeBase(this.frameObj, OnTime, OnTimeOver, (int)BarType.BT_MONEY, finishTime);
            timeBase = new TimeBase();
            timeBase.needTime = (int)NormalFreeLastTime;
            timeBase.TimeType = (int)BarType.BT_MONEY;
            timeBase.finishtime = finishTime;

            // Overwriting an existing key keeps a single entry per type when the server resends
            // the state.
            if (!this.gameTimeList.ContainsKey(timeBase.TimeType))
            {
                this.gameTimeList.Add(timeBase.TimeType, timeBase);
            }
            else
            {
                this.gameTimeList[timeBase.TimeType] = timeBase;
            }
        }

        // The diamond timer depends only on its remaining seconds.
        if (GoldFreeLastTIme > 0)
        {
            System.DateTime finishTime = startDT.AddSeconds((double)GoldFreeLastTIme).ToLocalTime();
            GameTimeMgr.Instance.SetTimeBase(this.frameObj, OnTime, OnTimeOver, (int)BarType.BT_DIAMAND, finishTime);
            timeBase = new TimeBase();
            timeBase.needTime = (int)GoldFreeLastTIme;
            timeBase.TimeType = (int)BarType.BT_DIAMAND;
            timeBase.finishtime = finishTime;

            if (!this.gameTimeList.ContainsKey(timeBase.TimeType))
            {
                this.gameTimeList.Add(timeBase.TimeType, timeBase);
            }
            else
            {
                this.gameTimeList[timeBase.TimeType] = timeBase;
            }
        }

        // Badges are refreshed even when the panel is closed, because this reply also arrives
        // while the panel is not shown.
        ShowRedPoint();
        // When the panel is open, this reply follows a draw (S2CluckDraw requests it). It puts
        // back the purchase panel in its "again" state, refreshes free and cost labels, and
        // re-enables closing.
        if (FrameObj != null && actived)
        {
            showbtn = true;
            SetBoxViewVisble(mType, true);
            BtnResultVisible(true);
            ButtonCondition(bType);
            heroLuckDraw.m_Close.collider.enabled = true;
        }
    }
    /// <summary>
    /// The argument is an object array holding the remaining TimeSpan and the timer id. Hours come
    /// from TotalHours, so 26 h 5 min 9 s shows as "26:05:09" instead of rolling into days.
    /// </summary>
    void OnTime(object arg)
    {
        object[] obs = (object[])arg;
        TimeSpan ts = (TimeSpan)obs[0];
        int type = (int)obs[1];

        int hours = (int)ts.TotalHours;
        int min = ts.Minutes;
        int sec = ts.Seconds;

        SetTimeLabel(type, string.Format("{0:D2}:{1:D2}:{2:D2}", hours, min, sec));
    }
    /// <summary>
    /// The argument is the timer id. Removing it from gameTimeList marks that free draw as
    /// available before the buttons and badges are refreshed.
    /// </summary>
    void OnTimeOver(object arg)
    {
        int t = (int)arg;
        if (this.gameTimeList.ContainsKey(t))
        {
            this.gameTimeList.Remove(t);
        }
        SetTimeOver(t);
    }

    /// <summary>
    /// Drops all cooldown entries. The GameTimeMgr timers themselves are left untouched.
    /// </summary>
    public void ClearData()
    {
        this.gameTimeList.Clear();
    }

    /// <summary>
    /// Asks the server for fresh free-draw state; the reply is handled by S2CBarInfo.
    /// </summary>
    private void SendBarInfoMsg()
    {
        CSMsgReqDrawInfo msg = new CSMsgReqDrawInfo();
        object[] args = new object[] { msg };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_DRAWINFO, args);
    }

    /// <summary>
    /// Handles the draw reply. On success it shows the result background, starts the reveal through
    /// CallBackAnimation, plays the box's start animation, asks for new free-draw state and updates
    /// counters and tasks. In every case it hides the purchase panel of the selected box.
    /// </summary>
    public void S2CluckDraw(bool bOK, bool bHot = false)
    {
        if (bOK)
        {
            // CallBackAnimation, called next, runs BoxAnimationOver, which sets this flag back to
            // false.
            isPlayingEffect = true;
            CallBackAnimation();
            heroLuckDraw.m_GetItemBG.SetActive(true);

            heroLuckDraw.m_Label_HotHeroSimpleTip.gameObject.SetActive(false);
            heroLuckDraw.m_Button_UltimateBack.SetActive(!heroLuckDraw.m_GetItemBG.activeSelf);
            heroLuckDraw.m_Button_Confirm.SetActive(false);
            // The VIP box has no start animation here, so the goods effect is played directly.
            if (mType != MnyType.MT_VIP)
                PlayBoxAnim(mType, startAnim, true);
            else
                PlayGoodsEffect();
            SendBarInfoMsg();
            // Diamond draws are counted in the shared system data: 1 for a single draw and 10 for
            // a ten-draw.
            if (bType == BarType.BT_DIAMAND)
            {
                ++UnitySystemConf.SystemData.m_uiBarDiamandNum;
            }
            // buyAgain was just set by BoxAnimationOver, so the confirm button is hidden and its
            // delayed reveal is reset until the items have been shown.
            if (buyAgain)
            {
                this.SetShowBtn();
                heroLuckDraw.m_Button_Confirm.SetActive(false);
            }
            if (bType == BarType.BT_DIAMAND2)
                UnitySystemConf.SystemData.m_uiBarDiamandNum += 10;
            // Task 9 receives progress 1 for single draws and 10 for ten-draws, and only when the
            // task frame exists.
            if (bType == BarType.BT_DIAMAND || bType == BarType.BT_MONEY)
            {
                TaskFrame m_taskFrame = Mgr.UI.GetFrame(FrameID.TASK_FRAME) as TaskFrame;
                if (m_taskFrame != null)
                {
                    m_taskFrame.RefreshTask(new int[] { 9 }, new int[] { 1 }, true);
                }
            }
            if (bType == BarType.BT_DIAMAND2 || bType == BarType.BT_MONEY2)
            {
                TaskFrame m_taskFrame = Mgr.UI.GetFrame(FrameID.TASK_FRAME) as TaskFrame;
                if (m_taskFrame != null)
                {
                    m_taskFrame.RefreshTask(new int[] { 9 }, new int[] { 10 }, true);
                }
            }
        }
        SetBoxViewVisble(mType, false);
    }


    /// <summary>
    /// Maps a box kind to its spawned box, and gives null for MY_NULL or a box not yet loaded.
    /// </summary>
    GameObject GetCurBoxObj(MnyType type)
    {
        GameObject obj = null;
        if (type == MnyType.MT_GOLD)
        {
            obj = GoldBox;
        }
        else if (type == MnyType.MT_DIAMAND)
        {
            obj = DiamandBox;
        }
        else if (type == MnyType.MT_VIP)
        {
            obj = VIPBox;
        }
        return obj;
    }

    /// <summary>
    /// Starts the reveal and disables the arrows and the close button, so the player cannot rotate
    /// or leave while items appear.
    /// </summary>
    private void CallBackAnimation()
    {
        BoxAnimationOver();
        heroLuckDraw.m_Button_left.collider.enabled = false;
        heroLuckDraw.m_Button_right.collider.enabled = false;
        heroLuckDraw.m_Close.collider.enabled = false;
    }
    /// <summary>
    /// Shows the items, then marks that another purchase can follow.
    /// </summary>
    private void BoxAnimationOver()
    {
        PlayGoodsEffect();
        buyAgain = true;
        isPlayingEffect = false;
    }

    /// <summary>
    /// The argument is inverted: true hides the result background and all boxes, false shows them.
    /// PlayItemEffect hides the panel during a hero showcase and OnShowOver brings it back.
    /// </summary>
    public void HidePanel(bool isShow, bool playAnim = false)
    {
        heroLuckDraw.m_GetItemBG.SetActive(!isShow);
        SetBoxVisible(!isShow, playAnim);
    }
    /// <summary>
    /// Gold and diamond boxes are toggled whenever they exist. The VIP box is toggled only when the
    /// player's VIP level reaches the config's display threshold, and it also gets its idle
    /// cross-fade.
    /// </summary>
    void SetBoxVisible(bool isshow, bool playAnim = false)
    {
        if (GoldBox)
        {
            GoldBox.SetActive(isshow);
        }
        if (DiamandBox)
        {
            DiamandBox.SetActive(isshow);
        }
        if (UnitySystemConf.SystemData.m_ucVipLv >= GetData(BarType.BT_VIP).m_ShowNeedVIP)
        {
            VIPBox.SetActive(isshow);
            PlayBoxAnim(MnyType.MT_VIP, idleAnim, true);
        }
        if (playAnim)
        {
            PlayBoxAnim(MnyType.MT_GOLD, idleAnim, true);
            PlayBoxAnim(MnyType.MT_DIAMAND, idleAnim, true);
        }
    }

    /// <summary>
    /// Called by WaitTime once every item has been shown. It schedules the confirm button, clears
    /// the goods, and shows the purchase panel with the used button in its "again" form.
    /// </summary>
    public void SetBuyAgainButton()
    {
        this.showbtn = true;
        m_goodsList.Clear();
        SetBoxViewVisble(mType, true);
        BtnResultVisible(true);
        ButtonCondition(bType);
        heroLuckDraw.m_Close.collider.enabled = true;
    }
    /// <summary>
    /// visble true is the after-draw layout: only the button of the draw just bought stays, centred
    /// at x 0 and relabelled "again". False restores both buttons to their prefab positions and
    /// labels.
    /// </summary>
    public void BtnResultVisible(bool visble)
    {
        // After a ten-draw the single-draw button and its countdown are hidden.
        if (bType == BarType.BT_MONEY2 || bType == BarType.BT_DIAMAND2)
        {
            if (mType == MnyType.MT_GOLD)
            {
                heroLuckDraw.m_Button_GoldBuy1Time.SetActive(!visble);
                heroLuckDraw.m_Label_GoldBuy1TimeFreeLeft.gameObject.SetActive(!visble);
            }
            else if (mType == MnyType.MT_DIAMAND)
            {
                heroLuckDraw.m_Button_DiamondBuy1Time.SetActive(!visble);
                heroLuckDraw.m_Label_DiamondBuy1TimeFreeLeft.gameObject.SetActive(!visble);
            }
        }
        // After a single draw the ten-draw button is hidden.
        if (bType == BarType.BT_DIAMAND || bType == BarType.BT_MONEY)
        {
            if (mType == MnyType.MT_GOLD)
            {
                heroLuckDraw.m_Button_GoldBuy10Time.SetActive(!visble);
            }
            else if (mType == MnyType.MT_DIAMAND)
            {
                heroLuckDraw.m_Button_DiamondBuy10Time.SetActive(!visble);
            }
        }
        switch (bType)
        {
            case BarType.BT_MONEY:
                heroLuckDraw.m_Label_GoldBuy1TimeText.text = visble ? GetAttributeNamext(buttonbuy1AgainLab) : GetAttributeNamext(buttonbuy1Lab);
                heroLuckDraw.m_Button_GoldBuy1Time.transform.localPosition = visble ? pos0Time : pos1Time;
                heroLuckDraw.m_Label_GoldBuy1TimeFreeLeft.transform.localPosition = visble ? pos0Free : pos1Free;

                break;
            case BarType.BT_MONEY2:
                heroLuckDraw.m_Button_GoldBuy10Time.transform.localPosition = visble ? pos0Time : pos10Time;
                heroLuckDraw.m_Label_GoldBuy10TimeText.text = visble ? GetAttributeNamext(buttonbuy10AgainLab) : GetAttributeNamext(buttonbuy10Lab);

                break;
            case BarType.BT_DIAMAND:
                heroLuckDraw.m_Label_DiamondBuy1TimeText.text = visble ? GetAttributeNamext(buttonbuy1AgainLab) : GetAttributeNamext(buttonbuy1Lab);
                heroLuckDraw.m_Button_DiamondBuy1Time.transform.localPosition = visble ? pos0Time : pos1Time; ;
                heroLuckDraw.m_Label_DiamondBuy1TimeFreeLeft.transform.localPosition = visble ? pos0Free : pos1Free;

                break;
            case BarType.BT_DIAMAND2:
                heroLuckDraw.m_Button_DiamondBuy10Time.transform.localPosition = visble ? pos0Time : pos10Time;
                heroLuckDraw.m_Label_DiamondBuy10TimeText.text = visble ? GetAttributeNamext(buttonbuy10AgainLab) : GetAttributeNamext(buttonbuy10Lab);

                break;
            case BarType.BT_VIP:
                heroLuckDraw.m_Label_UltimateBuy1TimeText.text = visble ? GetAttributeNamext(buttonbuy1AgainLab) : GetAttributeNamext(buttonbuy1Lab);
                break;
        }
    }
    /// <summary>
    /// Appends the countdown suffix from the localized template to the time text. Only gold and
    /// diamond have countdown labels; other ids change nothing.
    /// </summary>
    public void SetTimeLabel(int type, string txt, bool end = false)
    {
        if (type == (int)BarType.BT_MONEY)
        {
            if (heroLuckDraw != null)
            {
                if (heroLuckDraw.m_Label_GoldBuy1TimeFreeLeft)
                {
                    heroLuckDraw.m_Label_GoldBuy1TimeFreeLeft.text = txt + buttonFreeTxt;
                }
                if (heroLuckDraw.m_Label_goldBuy1TimeFreeLeft_Out)
                {
                    heroLuckDraw.m_Label_goldBuy1TimeFreeLeft_Out.text = txt + buttonFreeTxt;
                }
            }
        }
        else if (type == (int)BarType.BT_DIAMAND)
        {
            if (heroLuckDraw != null)
            {
                if (heroLuckDraw.m_Label_DiamondBuy1TimeFreeLeft)
                {
                    heroLuckDraw.m_Label_DiamondBuy1TimeFreeLeft.text = txt + buttonFreeTxt;
                }
                if (heroLuckDraw.m_Label_diamandBuy1TimeFreeLeft_Out)
                {
                    heroLuckDraw.m_Label_diamandBuy1TimeFreeLeft_Out.text = txt + buttonFreeTxt;
                }
            }
        }
    }
    /// <summary>
    /// Refreshes the button state only while the frame is visible, but always refreshes the badges
    /// so the main city shows a free draw becoming ready.
    /// </summary>
    public void SetTimeOver(int type)
    {
        if (this.frameObj != null && this.frameObj.activeSelf)
        {
            ButtonCondition((BarType)type);
        }
        ShowRedPoint();
    }
    /// <summary>
    /// Does nothing once all three boxes exist. Otherwise it queues loads for all three names,
    /// which LuckDrawViewInfo must already have filled.
    /// </summary>
    void SpawnBox()
    {
        if (GoldBox != null && DiamandBox != null && VIPBox != null)
        {
            return;
        }

        string tempName = goldBoxName;
        for (int i = 0; i < 3; ++i)
        {
            if (i == 0)
            {
                tempName = goldBoxName;
            }
            else if (i == 1)
            {
                tempName = diamandBoxName;
            }
            else if (i == 2)
            {
                tempName = vipBoxName;
            }
            // The load completes asynchronously into GetBoxCallBack, so the box fields stay null
            // until the callback runs.
            Game.ResourceManager.Instance.AddTaskLoad(tempName, GetBoxCallBack);
        }
    }
    /// <summary>
    /// Works out which box was loaded by comparing the asset name with the three configured names.
    /// It spawns that box at its origin anchor, attaches animation and tween, then refreshes VIP
    /// visibility.
    /// </summary>
    void GetBoxCallBack(UnityEngine.Object obj)
    {
        if (null == obj)
        {
            ILog.Debug("Load Model failed!");
            return;
        }
        if (obj.name.Equals(goldBoxName))
        {
            // GoldBoxPos1 comes from LuckDrawViewInfo, which runs before SpawnBox, so the anchor
            // is known when the load completes.
            GoldBox = UnityEngine.Object.Instantiate(obj, GoldBoxPos1, Quaternion.identity) as GameObject;
            if (GoldBoxAnim == null)
            {
                GoldBoxAnim = GoldBox.AddComponent<RoleAnimation>();
            }
            if (GoldBoxTween == null)
            {
                GoldBoxTween = GoldBox.GetComponent<TweenPosition>();
            }
            // The prefab tween stays disabled so the box remains at its origin until BoxMoving
            // gives it a target.
            GoldBoxTween.enabled = false;
            PlayBoxAnim(MnyType.MT_GOLD, idleAnim);
        }
        else if (obj.name.Equals(diamandBoxName))
        {
            DiamandBox = UnityEngine.Object.Instantiate(obj, DiamandBoxPos1, Quaternion.identity) as GameObject;
            if (DiamandBoxAnim == null)
            {
                DiamandBoxAnim = DiamandBox.AddComponent<RoleAnimation>();
            }
            if (DiamandBoxTween == null)
            {
                DiamandBoxTween = DiamandBox.GetComponent<TweenPosition>();
            }
            DiamandBoxTween.enabled = false;
            PlayBoxAnim(MnyType.MT_DIAMAND, idleAnim);
        }
        else if (obj.name.Equals(vipBoxName))
        {
            VIPBox = UnityEngine.Object.Instantiate(obj, VIPBoxPos1, Quaternion.identity) as GameObject;
            if (VIPBoxAnim == null)
            {
                VIPBoxAnim = VIPBox.AddComponent<RoleAnimation>();
            }
            if (VIPBoxTween == null)
            {
                VIPBoxTween = VIPBox.GetComponent<TweenPosition>();
            }
            VIPBoxTween.enabled = false;
            PlayBoxAnim(MnyType.MT_VIP, idleAnim);
        }
        // Runs after each of the three loads, so VIP visibility stays correct whichever box
        // arrives last.
        SetVIPBoxVisible();
    }
    /// <summary>
    /// Does nothing when the box or its RoleAnimation is missing. The start animation also plays
    /// the start sound and hands over the start effects; any other animation plays once, with a
    /// cross-fade when requested.
    /// </summary>
    public void PlayBoxAnim(MnyType type, string anim = "", bool crossFade = false)
    {
        RoleAnimation tempAnim = null;
        GameObject tempObj = GetCurBoxObj(type);
        if (tempObj != null)
        {
            tempAnim = tempObj.GetComponent<RoleAnimation>();
            if (tempAnim)
            {
                if (anim.Equals(startAnim))
                {
                    if (!string.IsNullOrEmpty(startRadio))
                        MusicPlayer.StartPlayMusic(startRadio, false, 1f, true);
                    // RoleAnimation receives the follow-up start_idle animation and both effect
                    // objects, so the start sequence chains into its idle state.
                    tempAnim.PlayRoleAnimation(startAnim, startIdleAnim, startEffetObj, startIdleEffetObj);
                }
                else
                {
                    if (crossFade)
                    {
                        tempAnim.PlayCrossFadeOnceAnimation(anim);
                    }
                    else
                    {
                        tempAnim.PlayOnceAnimation(anim);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Reads everything the panel needs from config and the scene, and wires the buttons. It must
    /// run before SpawnBox and before any box click, because names, anchors, colours and button
    /// positions are set here.
    /// </summary>
    public void LuckDrawViewInfo()
    {
        // Every MeshRenderer in the scene is kept so that SetMaterialColor can find the tintable
        // material on any of them.
        meshRenderList = UnityEngine.Object.FindObjectsOfType<MeshRenderer>();
        if (cameraTrans == null)
        {
            cameraTrans = GameObject.Find("Cj02_map_Camera");
        }
        if (cameraTrans)
        {
            cameraPos = cameraTrans.transform.position;
        }
        // The camera later moves only along z to 12, keeping its x and y.
        cameraTargetPos = new Vector3(cameraPos.x, cameraPos.y, 12f);

        // Starts with every panel parked and every tip hidden, and drops goods left over from an
        // earlier session.
        SetAllViewVisible(false);
        m_goodsList.Clear();

        // A template such as "free %d/%d" splits into "free ", "/" and "". Only the first part is
        // kept, as the prefix in front of the counts.
        string[] tempStr = GetAttributeNamext(timeFreeTxt).Split(new string[] { "%d" }, System.StringSplitOptions.None);
        buttonFreeCntLeftTxt = tempStr[0];
        simpleTipTxt = GetAttributeNamext(simpleTip).Split(new string[] { "%d" }, System.StringSplitOptions.None);
        // The countdown template splits at %s, and the text after it becomes the suffix. When the
        // template has no %s, the previous suffix is kept.
        tempStr = GetAttributeNamext(timeFreeLeft).Split(new string[] { "%s" }, System.StringSplitOptions.None);
        if (tempStr.Length > 1)
            buttonFreeTxt = tempStr[1];

        UIEventListener.Get(heroLuckDraw.m_Close).onClick = ReturnMainCity;
        UIEventListener.Get(heroLuckDraw.m_Button_RewardShow).onClick = this.OnBtnRewardShow;
        UIEventListener.Get(heroLuckDraw.m_Button_goldBox.gameObject).onClick = ClickGoldBox;
        UIEventListener.Get(heroLuckDraw.m_Button_diamandBox.gameObject).onClick = ClickDiamandBox;
        UIEventListener.Get(heroLuckDraw.m_Button_vipBox.gameObject).onClick = ClickVIPBox;

        UIEventListener.Get(heroLuckDraw.m_Button_left.gameObject).onClick = ClickLeftBox;
        UIEventListener.Get(heroLuckDraw.m_Button_right.gameObject).onClick = ClickRightBox;

        UIEventListener.Get(heroLuckDraw.m_Button_GoldBuy1Time).onClick = ClickGoldBuy1;
        UIEventListener.Get(heroLuckDraw.m_Button_GoldBuy10Time).onClick = ClickGoldBuy10;
        UIEventListener.Get(heroLuckDraw.m_Button_DiamondBuy1Time).onClick = ClickDiamandBuy1;
        UIEventListener.Get(heroLuckDraw.m_Button_DiamondBuy10Time).onClick = ClickDiamandBuy10;
        UIEventListener.Get(heroLuckDraw.m_Button_UltimateBuy1Time).onClick = ClickVIPBuy1;

        UIEventListener.Get(heroLuckDraw.m_Button_Confirm).onClick = OnSure;
        UIEventListener.Get(heroLuckDraw.m_Button_UltimateBack).onClick = ClickUltimateBack;
        UIEventListener.Get(heroLuckDraw.m_Button_UltimateBuy1Time).onClick = ClickUltimateBuy1;
        UIEventListener.Get(heroLuckDraw.m_Button_UltimateBuy10Time).onClick = ClickUltimateBuy10;

        // Hot-draw costs come from the shared hot-draw info, not from the Luckdraw config.
        heroLuckDraw.m_Label_UltimateBuy1TimeCost.text = UnitySystemConf.SystemData.m_LuckDrawHotInfo.m_uiOneMoneyNum.ToString();
        heroLuckDraw.m_Label_UltimateBuy10TimeCost.text = UnitySystemConf.SystemData.m_LuckDrawHotInfo.m_uiTenMoneyNum.ToString();

        // The 0 positions equal the prefab positions with x set to 0; BtnResultVisible uses them
        // to centre the one remaining button.
        pos0Free = new Vector3(0, heroLuckDraw.m_Label_GoldBuy1TimeFreeLeft.transform.localPosition.y, heroLuckDraw.m_Label_GoldBuy1TimeFreeLeft.transform.localPosition.z);
        pos1Free = heroLuckDraw.m_Label_GoldBuy1TimeFreeLeft.transform.localPosition;

        pos0Time = new Vector3(0, heroLuckDraw.m_Button_GoldBuy1Time.transform.localPosition.y, heroLuckDraw.m_Button_GoldBuy1Time.transform.localPosition.z);
        pos1Time = heroLuckDraw.m_Button_GoldBuy1Time.transform.localPosition;
        pos10Time = heroLuckDraw.m_Button_GoldBuy10Time.transform.localPosition;

        // Scans every draw row. The prefab name is taken only while the box is unspawned, so a
        // live box keeps matching its name. Heads and colours keep the first row of each type.
        foreach (CData_Luckdraw_Element c in CData_Luckdraw.GetInstance().GetAll().Values)
        {
            if (c.m_LuckdrawType == (int)BarType.BT_MONEY)
            {
                if (GoldBox == null)
                    goldBoxName = c.m_LuckdrawProfeb;
                if (!m_HeadList.ContainsKey(MnyType.MT_GOLD))
                {
                    m_HeadList.Add(MnyType.MT_GOLD, c.m_HeroheadBG);
                }
                if (!m_MatericalColorList.ContainsKey(MnyType.MT_GOLD))
                {
                    m_MatericalColorList.Add(MnyType.MT_GOLD, c.m_MatColor);
                }
            }
            if (c.m_LuckdrawType == (int)BarType.BT_DIAMAND)
            {
                if (DiamandBox == null)
                    diamandBoxName = c.m_LuckdrawProfeb;
                if (!m_HeadList.ContainsKey(MnyType.MT_DIAMAND))
                {
                    m_HeadList.Add(MnyType.MT_DIAMAND, c.m_HeroheadBG);
                }

                if (!m_MatericalColorList.ContainsKey(MnyType.MT_DIAMAND))
                {
                    m_MatericalColorList.Add(MnyType.MT_DIAMAND, c.m_MatColor);
                }
            }

            if (c.m_LuckdrawType == (int)BarType.BT_VIP)
            {
                if (VIPBox == null)
                    vipBoxName = c.m_LuckdrawProfeb;
                if (!m_HeadList.ContainsKey(MnyType.MT_VIP))
                {
                    m_HeadList.Add(MnyType.MT_VIP, c.m_HeroheadBG);
                }
                if (!m_MatericalColorList.ContainsKey(MnyType.MT_VIP))
                {
                    m_MatericalColorList.Add(MnyType.MT_VIP, c.m_MatColor);
                }
            }
        }

        // Replaces the VIP heads with the current hot-draw souls before they are passed to the
        // cards.
        RefVipHeroheadBG();
        heroLuckDraw.m_Button_UltimateBack.SetActive(true);
        if (lPosObj == null)
        {
            lPosObj = GameObject.Find("GoldWaitPos");
        }
        if (rPosObj == null)
        {
            rPosObj = GameObject.Find("DiamondWaitPos");
        }
        // These anchors are looked up on every call and must exist in the scene, because
        // .transform is read straight from the result.
        GoldBoxPos1 = GameObject.Find("GoldOrigonPos").transform.position;
        DiamandBoxPos1 = GameObject.Find("DiamondOrigonPos").transform.position;
        VIPBoxPos1 = GameObject.Find("VIPOrigonPos").transform.position;
        ShowBoxPos2 = GameObject.Find("ActionMiddlePos").transform.position;

        if (showPosObj == null)
        {
            showPosObj = GameObject.Find("HeroShowPos");
        }
        if (itembg10 == null)
        {
            itembg10 = heroLuckDraw.m_GetItem10;
        }
        if (itembg1 == null)
        {
            itembg1 = heroLuckDraw.m_GetItem1;
        }
        itemPos1 = heroLuckDraw.m_ItemPos;
        itemPos10 = heroLuckDraw.m_10TimesItemPos;

        // Start effects load once; their callbacks keep them hidden until a box plays its start
        // animation.
        if (startEffetObj == null)
        {
            Game.ResourceManager.Instance.AddTaskLoad(startEffect, GetStartEffectCallBack);
        }
        if (startIdleEffetObj == null)
        {
            Game.ResourceManager.Instance.AddTaskLoad(startIdleEffect, GetStartIdleEffectCallBack);
        }

        if (NomalEff == null)
        {
            NomalEff = GameObject.Find("NomalEff");
        }
        if (GoldEff == null)
        {
            GoldEff = GameObject.Find("GoldEff");
        }
        // GameObject.Find only returns active objects. Each effect is therefore found once while
        // still active, kept in its field and then hidden until SetSceneEffect turns it on.
        if (GoldEff != null)
        {
            GoldEff.SetActive(false);
        }
        if (DiamondEff == null)
        {
            DiamondEff = GameObject.Find("DiamondEff");
        }
        if (DiamondEff != null)
        {
            DiamondEff.SetActive(false);
        }
        if (VIPEff == null)
        {
            VIPEff = GameObject.Find("VIPEff");
        }
        if (VIPEff != null)
        {
            VIPEff.SetActive(false);
        }
        if (ActEff == null)
        {
            ActEff = GameObject.Find("ACTEff");
        }
        if (ActEff != null)
        {
            ActEff.SetActive(false);
        }
        EffUtil.FilterNode(NomalEff);
        EffUtil.FilterNode(GoldEff);
        EffUtil.FilterNode(DiamondEff);
        EffUtil.FilterNode(VIPEff);
        EffUtil.FilterNode(ActEff);

        // The panel is not a MonoBehaviour, so the coroutine runs on the manager's component.
        Mgr.Instance.StartCoroutine(ShowBoxTitle());
    }
    /// <summary>
    /// Sets the VIP head ids to the hot-draw soul ids minus 100; a soul id of 2105 gives 2005.
    /// Nothing changes when config had no VIP row.
    /// </summary>
    void RefVipHeroheadBG()
    {
        if (m_HeadList.ContainsKey(MnyType.MT_VIP))
        {
            int count = UnitySystemConf.SystemData.m_LuckDrawHotInfo.m_vecSouls.Count;
            int[] args = new int[count];
            for (int i = 0; i < count; ++i)
            {
                args[i] = (int)UnitySystemConf.SystemData.m_LuckDrawHotInfo.m_vecSouls[i] - 100;
            }
            m_HeadList[MnyType.MT_VIP] = args;
        }
    }

    /// <summary>
    /// Waits 0.4 s before fading the box names in.
    /// </summary>
    IEnumerator ShowBoxTitle()
    {
        yield return new WaitForSeconds(0.4f);
        SetBoxNameVisible(true);
    }
    /// <summary>
    /// Keeps the instantiated effect hidden. A failed load leaves the field null, and PlayBoxAnim
    /// then passes null to RoleAnimation.
    /// </summary>
    void GetStartEffectCallBack(UnityEngine.Object obj)
    {
        if (obj == null) return;
        startEffetObj = UnityEngine.Object.Instantiate(obj) as GameObject;
        startEffetObj.SetActive(false);
    }
    void GetStartIdleEffectCallBack(UnityEngine.Object obj)
    {
        if (obj == null) return;
        startIdleEffetObj = UnityEngine.Object.Instantiate(obj) as GameObject;
        startIdleEffetObj.SetActive(false);
    }
    /// <summary>
    /// Places one head card and one change effect on each child of the HeroHeadPos anchor, under a
    /// new "Head" root. A load that completes after the panel closed is ignored.
    /// </summary>
    void GetHeroChangeEffCallBack(UnityEngine.Object obj)
    {
        if (obj == null)
        {
            return;
        }
        if (actived == false)
        {
            return;
        }
        GameObject tempObj = null;
        tempObj = GameObject.Find("HeroHeadPos");
        if (tempObj == null)
        {
            return;
        }
        // The new root is created in the scene root.
        GameObject parent = new GameObject("Head");
        for (int i = 0; i < tempObj.transform.childCount; ++i)
        {
            Transform childTrans = tempObj.transform.GetChild(i);
            if (childTrans != null)
            {
                CreatePrefab(1, parent, childTrans, obj);
            }
        }
    }
    /// <summary>
    /// Moves both start effects under the chosen box at local zero, so they play on that box.
    /// Nothing happens when the box is not spawned.
    /// </summary>
    public void SetStartEffectParent(MnyType type)
    {
        GameObject tempObj = GetCurBoxObj(type);
        if (tempObj != null)
        {
            if (startEffetObj)
            {
                startEffetObj.transform.parent = tempObj.transform;
                startEffetObj.transform.localPosition = Vector3.zero;
            }
            if (startIdleEffetObj)
            {
                startIdleEffetObj.transform.parent = tempObj.transform;
                startIdleEffetObj.transform.localPosition = Vector3.zero;
            }
        }
    }
    /// <summary>
    /// Tints every material instance whose name matches mtName with the box's config colour. The
    /// type must have an entry in m_MatericalColorList.
    /// </summary>
    public void SetMaterialColor(MnyType type)
    {
        Color color = new Color();
        for (int i = 0; i < meshRenderList.Length; ++i)
        {
            // Renderer.materials hands out per-renderer instances, which is why mtName ends in
            // "(Instance)".
            Material[] mats = meshRenderList[i].materials;
            for (int j = 0; j < mats.Length; ++j)
            {
                if (mats[j].name.Equals(mtName))
                {
                    int[] rgba = m_MatericalColorList[type];
                    // Element 0 is alpha and elements 1 to 3 are red, green and blue. The array
                    // {255, 255, 128, 0} gives the colour (1, 0.502, 0) with alpha 1.
                    color = new Color(rgba[1] / 255f, rgba[2] / 255f, rgba[3] / 255f, rgba[0] / 255f);
                    mats[j].SetColor("_TintColor", color);
                }
            }
        }
    }
    /// <summary>
    /// VIP level needed for the hot draw. 3 is the default until InitView reads the parameter.
    /// </summary>
    private int nVipLimit = 3;
    string strDay = string.Empty;
    string strTimeText = string.Empty;
    /// <summary>
    /// Below the VIP limit only the limit label shows; at or above it both hot-draw buttons show.
    /// The VIP box and its click collider then follow the open state of function 4.
    /// </summary>
    void SetVIPBoxVisible()
    {
        heroLuckDraw.m_Label_VIPlimit.gameObject.SetActive(UnitySystemConf.SystemData.m_ucVipLv < nVipLimit);
        heroLuckDraw.m_Button_UltimateBuy1Time.SetActive(UnitySystemConf.SystemData.m_ucVipLv >= nVipLimit);
        heroLuckDraw.m_Button_UltimateBuy10Time.SetActive(UnitySystemConf.SystemData.m_ucVipLv >= nVipLimit);

        if (GetData(BarType.BT_VIP) != null)
        {
            if (VIPBox == null)
            {
                return;
            }

            bool showBox = CTools.Instance().IsOpenFunction(4);
            VIPBox.SetActive(showBox);

            if (VIPBox.activeSelf)
                heroLuckDraw.m_Button_vipBox.collider.enabled = true;
            else
                heroLuckDraw.m_Button_vipBox.collider.enabled = false;
        }
    }

    /// <summary>
    /// Parks the three purchase panels at y −300, sets the tips, result and name sprites to the
    /// given state, and stops their slide tweens so they stay parked.
    /// </summary>
    void SetAllViewVisible(bool isvisible)
    {
        Transform goldTran = heroLuckDraw.m_GoldBuy.transform;
        Vector3 pos = new Vector3(0, -300, 0);
        heroLuckDraw.m_UltimateBuy.transform.localPosition = pos;
        goldTran.localPosition = pos;
        heroLuckDraw.m_DiamondBuy.transform.localPosition = pos;
        heroLuckDraw.m_BigTip.SetActive(isvisible);
        heroLuckDraw.m_Label_SimpleTip.gameObject.SetActive(isvisible);

        heroLuckDraw.m_Label_GetItemSimpleTip.gameObject.SetActive(isvisible);
        heroLuckDraw.m_Button_Confirm.SetActive(isvisible);
        heroLuckDraw.m_GetItemBG.SetActive(isvisible);
        // The back button is the inverse of the result background, so it disappears while items
        // are on screen.
        heroLuckDraw.m_Button_UltimateBack.SetActive(!heroLuckDraw.m_GetItemBG.activeSelf);
        heroLuckDraw.m_Sprite_goldname.gameObject.SetActive(isvisible);
        heroLuckDraw.m_Sprite_diamandname.gameObject.SetActive(isvisible);
        heroLuckDraw.m_Sprite_vipname.gameObject.SetActive(isvisible);

        TweenPosition[] goldTweener = heroLuckDraw.m_GoldBuy.GetComponents<TweenPosition>();
        for (int i = 0; i < goldTweener.Length; ++i)
        {
            goldTweener[i].enabled = false;
        }
        TweenPosition[] diamandTweener = heroLuckDraw.m_DiamondBuy.GetComponents<TweenPosition>();
        for (int i = 0; i < diamandTweener.Length; ++i)
        {
            diamandTweener[i].enabled = false;
        }
        TweenPosition[] vipTweener = heroLuckDraw.m_UltimateBuy.GetComponents<TweenPosition>();
        for (int i = 0; i < vipTweener.Length; ++i)
        {
            vipTweener[i].enabled = false;
        }
    }
    /// <summary>
    /// Refreshes the free/cost display, the countdown and the red cost colouring for one draw kind,
    /// in that order.
    /// </summary>
    void ButtonCondition(BarType type)
    {
        SetFreeView(type);
        SetTimeVisible(type);
        CheckMnyColor();
    }
    /// <summary>
    /// The countdown label is visible only while a cooldown entry exists for that draw.
    /// </summary>
    public void SetTimeVisible(BarType type)
    {
        if (type == BarType.BT_MONEY)
        {
            if (gameTimeList.ContainsKey((int)BarType.BT_MONEY))
            {
                heroLuckDraw.m_Label_GoldBuy1TimeFreeLeft.gameObject.SetActive(true);
            }
            else
            {
                heroLuckDraw.m_Label_GoldBuy1TimeFreeLeft.gameObject.SetActive(false);
            }
        }
        else if (type == BarType.BT_DIAMAND)
        {
            if (gameTimeList.ContainsKey((int)BarType.BT_DIAMAND))
            {
                heroLuckDraw.m_Label_DiamondBuy1TimeFreeLeft.gameObject.SetActive(true);
            }
            else
            {
                heroLuckDraw.m_Label_DiamondBuy1TimeFreeLeft.gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Shows "free" instead of the cost when no cooldown is listed for the type and either gold is
    /// selected with counts left or diamond is selected. &amp;&amp; binds tighter than ||, so
    /// diamond needs no count.
    /// </summary>
    public void SetFreeView(BarType type)
    {
        bool view = false;

        if (gameTimeList.ContainsKey((int)type))
        {
            view = false;
        }
        else
        {
            // Example: gold selected, 0 counts left and no timer gives false, so the gold cost
            // stays visible.
            if (mType == MnyType.MT_GOLD && NormalFreeCount > 0 || mType == MnyType.MT_DIAMAND)
            {
                view = true;
            }
            else
            {
                view = false;
            }
        }

        if (type == BarType.BT_MONEY)
        {
            heroLuckDraw.m_GoldBuy1TimeCost.SetActive(!view);
            heroLuckDraw.m_Label_GoldBuy1TimeFree.gameObject.SetActive(view);
            if (view)
            {
                heroLuckDraw.m_Label_GoldBuy1TimeFree.text = buttonFreeCntLeftTxt + NormalFreeCount.ToString() + "/" + GetData(type).m_Freetime.ToString();
            }
        }
        else if (type == BarType.BT_DIAMAND)
        {
            heroLuckDraw.m_DiamondBuy1TimeCost.SetActive(!view);
            heroLuckDraw.m_Label_DiamondBuy1TimeFree.gameObject.SetActive(view);
            if (view)
            {
                // Diamond shows its configured total on both sides, as in ShowRedPoint.
                heroLuckDraw.m_Label_DiamondBuy1TimeFree.text = buttonFreeCntLeftTxt + GetData(type).m_Freetime + "/" + GetData(type).m_Freetime;
            }
        }
        else if (type == BarType.BT_VIP)
        {
            heroLuckDraw.m_UltimateBuy1TimeCost.SetActive(!view);
        }
    }
    /// <summary>
    /// Selects the box parked on the left by BoxMoving and reopens the view around it. With no box
    /// on the left, selectBox keeps its last value.
    /// </summary>
    void ClickLeftBox(GameObject go)
    {
        if (lObj)
        {
            selectBox = lObj;
        }
        mType = MnyType.MT_GOLD;
        SetBtnCollider(false);
        SetUIPanel();
    }
    void ClickRightBox(GameObject go)
    {
        if (rObj)
        {
            selectBox = rObj;
        }
        mType = MnyType.MT_DIAMAND;
        SetBtnCollider(false);
        SetUIPanel();
    }
    /// <summary>
    /// Derives the selected kind from selectBox's name, because Unity adds "(Clone)" to
    /// instantiated boxes, and the kind to close from the current middle box. Both objects must be
    /// set, which BoxMoving guarantees after the first click.
    /// </summary>
    void SetUIPanel()
    {
        MnyType type2 = MnyType.MY_NULL;
        if (selectBox.name.Equals(goldBoxName + "(Clone)"))
        {
            mType = MnyType.MT_GOLD;
        }
        else if (selectBox.name.Equals(diamandBoxName + "(Clone)"))
        {
            mType = MnyType.MT_DIAMAND;
        }
        else if (selectBox.name.Equals(vipBoxName + "(Clone)"))
        {
            mType = MnyType.MT_VIP;
        }

        // type2 is the box leaving the centre; OpenOrCloseView hides its panel before opening the
        // new one.
        if (middleObj.name.Equals(goldBoxName + "(Clone)"))
        {
            type2 = MnyType.MT_GOLD;
        }
        else if (middleObj.name.Equals(diamandBoxName + "(Clone)"))
        {
            type2 = MnyType.MT_DIAMAND;
        }
        else if (middleObj.name.Equals(vipBoxName + "(Clone)"))
        {
            type2 = MnyType.MT_VIP;
        }
        OpenOrCloseView(mType, type2);
    }
    /// <summary>
    /// Slides the gold panel in or out and updates the big and simple tips for the current
    /// selection.
    /// </summary>
    public void SetGoldView(bool visible)
    {
        SetTweenValue(visible, heroLuckDraw.m_GoldBuy);
        SetBigTipVisible(visible);
        SetSimpleTipVisble(visible);
    }

    /// <summary>
    /// Stops every running tween on the panel, then plays group 1 (slide in, after 0.5 s) when
    /// showing or group 0 (slide out) when hiding. Tweens in other groups stay stopped.
    /// </summary>
    void SetTweenValue(bool visible, GameObject go)
    {
        TweenPosition[] positions = go.GetComponents<TweenPosition>();
        for (int i = 0; i < positions.Length; ++i)
        {
            if (positions[i].isActiveAndEnabled)
            {
                positions[i].enabled = false;
            }
            // The 0.5 s delay lets the box move toward the centre before the panel slides in.
            if (positions[i].tweenGroup == 1 && visible)
            {
                positions[i].ResetToBeginning();
                positions[i].delay = 0.5f;
                positions[i].enabled = true;
                positions[i].PlayForward();
            }
            if (positions[i].tweenGroup == 0 && !visible)
            {
                positions[i].ResetToBeginning();
                positions[i].enabled = true;
                positions[i].PlayForward();
            }
        }
    }
    public void SetDiamandView(bool visible)
    {
        SetTweenValue(visible, heroLuckDraw.m_DiamondBuy);
        SetBigTipVisible(visible);
        SetSimpleTipVisble(visible);
    }
    /// <summary>
    /// The VIP panel has no simple tip, so only the big tip is updated.
    /// </summary>
    public void SetVIPView(bool visible)
    {
        SetTweenValue(visible, heroLuckDraw.m_UltimateBuy);
        SetBigTipVisible(visible);
    }

    /// <summary>
    /// Hides the hot-hero parts first, and shows them again only for the VIP box, where they
    /// replace the big tip.
    /// </summary>
    void SetBigTipVisible(bool visible)
    {
        heroLuckDraw.m_HotHeroTip.SetActive(false);
        heroLuckDraw.m_HotHeropos1.SetActive(false);
        heroLuckDraw.m_HotHeropos2.SetActive(false);
        if (mType == MnyType.MT_GOLD)
        {
            heroLuckDraw.m_BigTip.SetActive(visible);
            heroLuckDraw.m_Label_BigTip.text = GetAttributeNamext(goldBigTip);
        }
        else if (mType == MnyType.MT_VIP)
        {
            heroLuckDraw.m_HotHeroTip.SetActive(true);
            heroLuckDraw.m_HotHeropos1.SetActive(true);
            heroLuckDraw.m_HotHeropos2.SetActive(true);
            heroLuckDraw.m_BigTip.SetActive(false);
            heroLuckDraw.m_Label_BigTip.text = GetAttributeNamext(vipBigTip);
        }
        else if (mType == MnyType.MT_DIAMAND)
        {
            // With no diamond cooldown and a lucky count of 0 the first-draw text is used;
            // otherwise the regular diamond text.
            if (GoldFreeLastTIme == 0 && GoldNextLuckyCnt == 0)
            {
                heroLuckDraw.m_Label_BigTip.text = GetAttributeNamext(diamandFirseBigTip);
            }
            else
            {
                heroLuckDraw.m_Label_BigTip.text = GetAttributeNamext(diamandBigTip);
            }
            heroLuckDraw.m_BigTip.SetActive(visible);
        }
    }

    /// <summary>
    /// Fills the simple tip from the two parts of simpleTipTxt, with the lucky count placed between
    /// them; a count of 3 gives part 0, "3", part 1. The template needs its %d so that both parts
    /// exist.
    /// </summary>
    void SetSimpleTipVisble(bool visible)
    {
        heroLuckDraw.m_Label_SimpleTip.gameObject.SetActive(visible);
        int cnt = 1;
        if (mType == MnyType.MT_DIAMAND)
        {
            if (GoldFreeLastTIme == 0)
            {
                string tip = string.Empty;
                // Without a cooldown the tip stays empty unless a lucky count is pending.
                if (GoldNextLuckyCnt > 0)
                {
                    cnt = GoldNextLuckyCnt;
                    tip = simpleTipTxt[0] + cnt.ToString() + simpleTipTxt[1];
                }
                heroLuckDraw.m_Label_SimpleTip.text = tip;
            }
            else
            {
                // While cooling down, the lucky count is also shown in the result-screen tip.
                heroLuckDraw.m_Label_SimpleTip.text = simpleTipTxt[0] + GoldNextLuckyCnt + simpleTipTxt[1];
                heroLuckDraw.m_Label_GetItemSimpleTip.gameObject.SetActive(visible);
                heroLuckDraw.m_Label_GetItemSimpleTip.text = simpleTipTxt[0] + GoldNextLuckyCnt + simpleTipTxt[1];
            }
        }
        else if (mType == MnyType.MT_GOLD)
        {
            heroLuckDraw.m_Label_GetItemSimpleTip.gameObject.SetActive(false);
            heroLuckDraw.m_Label_SimpleTip.text = GetAttributeNamext(goldSimpletip);
        }
        else if (mType == MnyType.MT_VIP)
        {
            heroLuckDraw.m_Label_GetItemSimpleTip.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Opens the reward preview frame with argument 11.
    /// </summary>
    public void OnBtnRewardShow(GameObject go)
    {
        Mgr.UI.Active(FrameID.CLuckyDrawIns, 11, true);
    }

    /// <summary>
    /// OnSure(null) destroys the start effects, unlike the confirm-button path, before the panel
    /// closes to the main city and the hero models are removed.
    /// </summary>
    public void ReturnMainCity(GameObject go)
    {
        OnSure(null);
        Mgr.UI.ShowLastLinkAndClosePanel(frameID, UISceneLoading.Instance.MainCitySceneName);
        ClearModel();
    }

    /// <summary>
    /// Restarts the fade-in of each name sprite when showing. The VIP name follows only while the
    /// VIP box is visible.
    /// </summary>
    public void SetBoxNameVisible(bool isVisble)
    {
        heroLuckDraw.m_Sprite_goldname.gameObject.SetActive(isVisble);
        heroLuckDraw.m_Sprite_diamandname.gameObject.SetActive(isVisble);
        if (isVisble)
        {
            TweenAlpha gold = heroLuckDraw.m_Sprite_goldname.GetComponent<TweenAlpha>();
            TweenAlpha diamand = heroLuckDraw.m_Sprite_diamandname.GetComponent<TweenAlpha>();
            if (gold)
            {
                gold.ResetToBeginning();
                gold.PlayForward();
            }
            if (diamand)
            {
                diamand.ResetToBeginning();
                diamand.PlayForward();
            }
        }
        if (VIPBox != null && VIPBox.activeSelf)
        {
            heroLuckDraw.m_Sprite_vipname.gameObject.SetActive(isVisble);
            if (isVisble)
            {
                TweenAlpha vip = heroLuckDraw.m_Sprite_vipname.GetComponent<TweenAlpha>();
                if (vip)
                {
                    vip.ResetToBeginning();
                    vip.PlayForward();
                }
            }
        }
    }

    /// <summary>
    /// First selection from the overview. It starts the camera move, switches colliders from boxes
    /// to arrows and opens the gold view with nothing to close.
    /// </summary>
    void ClickGoldBox(GameObject go)
    {
        SetBoxNameVisible(false);
        mType = MnyType.MT_GOLD;
        selectBox = GoldBox;
        isMoveCamera = true;
        SetBtnCollider(false);
        OpenOrCloseView(mType, MnyType.MY_NULL);
    }

    void ClickDiamandBox(GameObject go)
    {
        SetBoxNameVisible(false);
        mType = MnyType.MT_DIAMAND;
        selectBox = DiamandBox;
        isMoveCamera = true;
        SetBtnCollider(false);
        OpenOrCloseView(mType, MnyType.MY_NULL);
    }
    void ClickVIPBox(GameObject go)
    {
        SetBoxNameVisible(false);
        mType = MnyType.MT_VIP;
        selectBox = VIPBox;
        isMoveCamera = true;
        SetBtnCollider(false);
        OpenOrCloseView(mType, MnyType.MY_NULL);
    }

    /// <summary>
    /// Sends the chosen box to the centre and the other two to the left and right wait points, and
    /// records them in lObj and rObj for the arrows. Choosing gold puts VIP on the left and diamond
    /// on the right.
    /// </summary>
    public void BoxMoving(MnyType type)
    {
        if (type == MnyType.MT_VIP)
        {
            if (VIPBoxTween)
            {
                VIPBoxTween.enabled = true;
                VIPBoxTween.from = VIPBox.transform.position;
                VIPBoxTween.to = ShowBoxPos2;
                VIPBoxTween.ResetToBeginning();
            }
            // selectBox and middleObj both point to the centred box; SetUIPanel later reads
            // middleObj to close this view.
            middleObj = selectBox = VIPBox;

            // Gold and diamond tweens are used without a null check, so those boxes must have
            // finished loading.
            GoldBoxTween.enabled = true;
            GoldBoxTween.from = GoldBox.transform.position;
            GoldBoxTween.to = lPosObj.transform.position;
            GoldBoxTween.ResetToBeginning();

            DiamandBoxTween.enabled = true;
            DiamandBoxTween.from = DiamandBox.transform.position;
            DiamandBoxTween.to = rPosObj.transform.position;
            DiamandBoxTween.ResetToBeginning();

            lObj = GoldBox;
            rObj = DiamandBox;
        }
        else if (type == MnyType.MT_GOLD)
        {
            GoldBoxTween.enabled = true;
            GoldBoxTween.from = GoldBox.transform.position;
            GoldBoxTween.to = ShowBoxPos2;
            GoldBoxTween.ResetToBeginning();
            middleObj = selectBox = GoldBox;

            // The VIP tween is checked because the VIP box may be absent.
            if (VIPBoxTween)
            {
                VIPBoxTween.enabled = true;
                VIPBoxTween.from = VIPBox.transform.position;
                VIPBoxTween.to = lPosObj.transform.position;
                VIPBoxTween.ResetToBeginning();
            }

            DiamandBoxTween.enabled = true;
            DiamandBoxTween.from = DiamandBox.transform.position;
            DiamandBoxTween.to = rPosObj.transform.position;
            DiamandBoxTween.ResetToBeginning();

            lObj = VIPBox;
            rObj = DiamandBox;
        }
        else if (type == MnyType.MT_DIAMAND)
        {
            DiamandBoxTween.enabled = true;
            DiamandBoxTween.from = DiamandBox.transform.position;
            DiamandBoxTween.to = ShowBoxPos2;
            DiamandBoxTween.ResetToBeginning();
            middleObj = selectBox = DiamandBox;

            GoldBoxTween.enabled = true;
            GoldBoxTween.from = GoldBox.transform.position;
            GoldBoxTween.to = lPosObj.transform.position;
            GoldBoxTween.ResetToBeginning();

            if (VIPBoxTween)
            {
                VIPBoxTween.enabled = true;
                VIPBoxTween.from = VIPBox.transform.position;
                VIPBoxTween.to = rPosObj.transform.position;
                VIPBoxTween.ResetToBeginning();
            }

            lObj = GoldBox;
            rObj = VIPBox;
        }
    }

    void OnMoveDesitination()
    {
        if (VIPBox != null && VIPBox.activeSelf)
        {
            heroLuckDraw.m_Button_left.collider.enabled = true;
            heroLuckDraw.m_Button_right.collider.enabled = true;
        }
    }
    /// <summary>
    /// Full switch to a box. It moves the boxes, parents the effects, turns on the scene effect and
    /// tint, fills the head cards and sets the buttons, then closes type2's panel and opens
    /// type1's. The VIP box hides all boxes and shows the hero models.
    /// </summary>
    public void OpenOrCloseView(MnyType type1, MnyType type2)
    {
        BoxMoving(type1);
        SetStartEffectParent(type1);
        SetSceneEffect(true, (int)type1);
        SetMaterialColor(type1);
        SetHeroCardInfo();
        BarType hotType = BarType.BT_MONEY;
        if (type1 == MnyType.MT_GOLD)
        {
            hotType = BarType.BT_MONEY;
        }
        else if (type1 == MnyType.MT_DIAMAND)
        {
            hotType = BarType.BT_DIAMAND;
        }
        else if (type1 == MnyType.MT_VIP)
        {
            hotType = BarType.BT_VIP;
        }

        // The reward preview button exists only for the diamond box.
        heroLuckDraw.m_Button_RewardShow.gameObject.SetActive(hotType == BarType.BT_DIAMAND || hotType == BarType.BT_DIAMAND2);

        ButtonCondition(hotType);
        // Closing before opening matters when both kinds share the big tip, which the later call
        // then sets for the new box.
        SetBoxViewVisble(type2, false);
        SetBoxViewVisble(type1, true);
        ShowBox(hotType != BarType.BT_VIP, true);
    }
    /// <summary>
    /// Routes to the panel of the given kind; MY_NULL does nothing.
    /// </summary>
    public void SetBoxViewVisble(MnyType type, bool isShow)
    {
        if (type == MnyType.MT_GOLD)
        {
            SetGoldView(isShow);
        }
        else if (type == MnyType.MT_DIAMAND)
        {
            SetDiamandView(isShow);
        }
        else if (type == MnyType.MT_VIP)
        {
            SetVIPView(isShow);
        }
    }
    /// <summary>
    /// en true is overview mode (box colliders on, arrows off) and false is selection mode. With
    /// the VIP box hidden, only the arrow toward the other existing box is enabled: gold selected
    /// enables right (diamond), diamond selected enables left (gold).
    /// </summary>
    void SetBtnCollider(bool en)
    {
        heroLuckDraw.m_Button_goldBox.collider.enabled = en;
        heroLuckDraw.m_Button_diamandBox.collider.enabled = en;
        if (VIPBox != null && VIPBox.activeSelf)
        {
            heroLuckDraw.m_Button_vipBox.collider.enabled = en;
            heroLuckDraw.m_Button_left.collider.enabled = !en;
            heroLuckDraw.m_Button_right.collider.enabled = !en;
        }
        else
        {
            // With no selection the arrows are simply the inverse of the box colliders.
            if (mType == MnyType.MY_NULL)
            {
                heroLuckDraw.m_Button_left.collider.enabled = !en;
                heroLuckDraw.m_Button_right.collider.enabled = !en;
            }
            else if (mType == MnyType.MT_GOLD)
            {
                heroLuckDraw.m_Button_left.collider.enabled = en;
                heroLuckDraw.m_Button_right.collider.enabled = !en;
            }
            else if (mType == MnyType.MT_DIAMAND)
            {
                heroLuckDraw.m_Button_left.collider.enabled = !en;
                heroLuckDraw.m_Button_right.collider.enabled = en;
            }
        }
    }
    /// <summary>
    /// Disables every box collider and both arrows while results are shown.
    /// </summary>
    public void SetUnActive()
    {
        heroLuckDraw.m_Button_goldBox.collider.enabled = false;
        heroLuckDraw.m_Button_diamandBox.collider.enabled = false;
        if (VIPBox != null && VIPBox.activeSelf)
        {
            heroLuckDraw.m_Button_vipBox.collider.enabled = false;
        }
        heroLuckDraw.m_Button_left.collider.enabled = false;
        heroLuckDraw.m_Button_right.collider.enabled = false;
    }

    /// <summary>
    /// Returns true when the draw is free or the player can pay its config price. Gold draws check
    /// gold, and diamond, ten-diamond and VIP draws check diamonds. With isShowTip set, a failure
    /// opens the item-source or recharge frame; an unknown type passes.
    /// </summary>
    private bool GameMnyTip(BarType bType, bool isShowTip = false, bool isFree = false)
    {
        bool bResult = true;
        if (isFree)
        {
            return bResult;
        }

        // Example: a cost of 200 against 150 gold fails, and with isShowTip set frame
        // FRAME_ITEMFROM opens with argument 51.
        if (bType == BarType.BT_MONEY || bType == BarType.BT_MONEY2)
        {
            if (UnitySystemConf.SystemData.m_uiGold < GetData(bType).m_NeedMoney)
            {
                if (isShowTip)
                    Mgr.UI.Active(FrameID.FRAME_ITEMFROM, 51, true);
                bResult = false;
            }
        }
        else if (bType == BarType.BT_DIAMAND || bType == BarType.BT_DIAMAND2 || bType == BarType.BT_VIP)
        {
            if (UnitySystemConf.SystemData.m_uiDamond < GetData(bType).m_NeedMoney)
            {
                if (isShowTip)
                    Mgr.UI.Active(FrameID.FRAME_RECHARGEVIP, null, true, eUIPrioType.Prio_Default);
                bResult = false;
            }
        }
        return bResult;
    }

    void ClickGoldBuy1(GameObject go)
    {
        SendClickMsg(BarType.BT_MONEY);
    }
    void ClickGoldBuy10(GameObject go)
    {
        SendClickMsg(BarType.BT_MONEY2);
    }

    /// <summary>
    /// bShow false hides boxes and arrows. The hero models and soul slots appear only when
    /// bShowHeroModel is also true. Models are always cleared first so repeated calls do not stack
    /// them.
    /// </summary>
    void ShowBox(bool bShow, bool bShowHeroModel = true)
    {
        GoldBox.SetActive(bShow);
        DiamandBox.SetActive(bShow);
        bool showBox = CTools.Instance().IsOpenFunction(4);
        VIPBox.SetActive(bShow && showBox);
        heroLuckDraw.m_Button_left.gameObject.SetActive(bShow);
        heroLuckDraw.m_Button_right.gameObject.SetActive(bShow);

        ClearModel();
        if (!bShow && bShowHeroModel)
            ShowModel();
        for (int i = 0; i < usPos.Length; ++i)
        {
            usPos[i].SetActive(!bShow && bShowHeroModel);
        }
    }
    /// <summary>
    /// Toggles the soul slots and hero models for the VIP view. Hiding them also marks that another
    /// purchase can follow.
    /// </summary>
    public void ChangeModelShow(bool bShow)
    {
        for (int i = 0; i < usPos.Length; ++i)
        {
            usPos[i].SetActive(bShow);
        }
        heroLuckDraw.m_HotHeropos1.SetActive(false);
        heroLuckDraw.m_HotHeropos2.SetActive(false);
        ClearModel();
        if (bShow)
        {
            heroLuckDraw.m_HotHeropos1.SetActive(true);
            heroLuckDraw.m_HotHeropos2.SetActive(true);
            ShowModel();
        }
        else
        {//可再购买一次
            buyAgain = true;
        }
    }
    /// <summary>
    /// Destroys both hot-hero models so ShowModel can create new ones; CreatModel1 and 2 only build
    /// when their field is null.
    /// </summary>
    void ClearModel()
    {
        if (m_model1 != null)
        {
            UnityEngine.Object.Destroy(m_model1);
            m_model1 = null;
        }
        if (m_model2 != null)
        {
            UnityEngine.Object.Destroy(m_model2);
            m_model2 = null;
        }
    }
    /// <summary>
    /// Leaves the panel like the close button, then has the main city run ShowBar.
    /// </summary>
    void ClickUltimateBack(GameObject go)
    {
        ReturnMainCity(null);
        UI_CityMainLogic.Instance().ShowBar();
    }

    /// <summary>
    /// Single hot draw: checks diamonds against the hot single price, opening recharge if short,
    /// then sends a hot-draw request with type BT_VIP.
    /// </summary>
    void ClickUltimateBuy1(GameObject go)
    {
        if (UnitySystemConf.SystemData.m_uiDamond < UnitySystemConf.SystemData.m_LuckDrawHotInfo.m_uiOneMoneyNum)
        {
            Mgr.UI.Active(FrameID.FRAME_RECHARGEVIP, null, true, eUIPrioType.Prio_Default);
            return;
        }

        CSMsgReqLuckDrawHot msg = new CSMsgReqLuckDrawHot();
        msg.m_ucDrawType = (int)BarType.BT_VIP;
        object[] args = new object[] { msg };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_LUCK_DRAW_HOT, args);
    }

    /// <summary>
    /// Ten hot draws use the hot ten price and send the literal draw type 22 instead of a BarType
    /// value.
    /// </summary>
    void ClickUltimateBuy10(GameObject go)
    {
        if (UnitySystemConf.SystemData.m_uiDamond < UnitySystemConf.SystemData.m_LuckDrawHotInfo.m_uiTenMoneyNum)
        {
            Mgr.UI.Active(FrameID.FRAME_RECHARGEVIP, null, true, eUIPrioType.Prio_Default);
            return;
        }

        CSMsgReqLuckDrawHot msg = new CSMsgReqLuckDrawHot();
        msg.m_ucDrawType = 22;
        object[] args = new object[] { msg };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_LUCK_DRAW_HOT, args);
    }

    void ClickDiamandBuy1(GameObject go)
    {
        SendClickMsg(BarType.BT_DIAMAND);
    }
    void ClickDiamandBuy10(GameObject go)
    {
        SendClickMsg(BarType.BT_DIAMAND2);
    }

    /// <summary>
    /// The VIP-level check against the config's use threshold applies only while the VIP box is
    /// visible. A failure shows message tip 64 and sends nothing.
    /// </summary>
    void ClickVIPBuy1(GameObject go)
    {
        if (VIPBox.activeSelf)
        {
            if (UnitySystemConf.SystemData.m_ucVipLv < GetData(BarType.BT_VIP).m_UseNeedVIP)
            {
                MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 64, null);
                return;
            }
        }
        SendClickMsg(BarType.BT_VIP);
    }
    /// <summary>
    /// Leaves the result screen. With a button press (go not null) the start effects are hidden and
    /// the purchase panel reopens. With null (panel closing) the effects are destroyed. Either way
    /// boxes, buttons and icons return to the pre-draw layout.
    /// </summary>
    void OnSure(GameObject go)
    {
        buyAgain = false;
        heroLuckDraw.m_Label_GetItemSimpleTip.gameObject.SetActive(false);
        heroLuckDraw.m_Label_HotHeroSimpleTip.gameObject.SetActive(true);
        itembg10.SetActive(false);
        itembg1.SetActive(false);
        heroLuckDraw.m_GetItemBG.SetActive(false);
        heroLuckDraw.m_Button_UltimateBack.SetActive(!heroLuckDraw.m_GetItemBG.activeSelf);
        heroLuckDraw.m_Button_Confirm.SetActive(false);
        m_goodsList.Clear();

        if (go != null)
        {
            SetBoxViewVisble(mType, true);

            if (startEffetObj && startEffetObj.activeSelf)
            {
                startEffetObj.SetActive(false);
            }
            if (startIdleEffetObj && startIdleEffetObj.activeSelf)
            {
                startIdleEffetObj.SetActive(false);
            }
        }
        else
        {
            // Destroy leaves the fields pointing at destroyed objects; the load in
            // LuckDrawViewInfo checks them with a Unity null test that treats destroyed objects as
            // null.
            if (startEffetObj)
            {
                UnityEngine.Object.Destroy(startEffetObj);
            }
            if (startIdleEffetObj)
            {
                UnityEngine.Object.Destroy(startIdleEffetObj);
            }
        }

        // Boxes come back with idle animations before ShowBox decides whether the VIP view hides
        // them again.
        SetBoxVisible(true, true);
        BtnResultVisible(false);
        SetTimeVisible(bType);
        ClearItemData();
        SetBtnCollider(false);
        // For the VIP box this hides the boxes, models and slots; the branch below brings models
        // and slots back when the button was pressed.
        ShowBox(mType != MnyType.MT_VIP, false);

        if (mType == MnyType.MT_VIP && go != null)
        {
            ChangeModelShow(true);
        }
    }
    /// <summary>
    /// Removes every item icon from both containers.
    /// </summary>
    void ClearItemData()
    {
        if (itemPos1.transform.childCount > 0)
        {
            // Destroy takes effect at the end of the frame, so childCount stays constant and
            // indexing the children in order reaches each one.
            for (int i = 0; i < itemPos1.transform.childCount; ++i)
            {
                UnityEngine.Object.Destroy(itemPos1.transform.GetChild(i).gameObject);
            }
        }
        if (itemPos10.transform.childCount > 0)
        {
            for (int i = 0; i < itemPos10.transform.childCount; ++i)
            {
                UnityEngine.Object.Destroy(itemPos10.transform.GetChild(i).gameObject);
            }
        }
    }
    /// <summary>
    /// Works out whether the draw is free, checks funds (the prompt opens when short), then sends
    /// the draw request. The request is dropped while the two-second throttle is active.
    /// </summary>
    void SendClickMsg(BarType type)                     //发送事件 
    {
        bool haveFree = false;
        // Gold singles are free with counts left and no cooldown, and diamond singles whenever no
        // cooldown is listed. Ten-draws and VIP draws are never free.
        if (type == BarType.BT_MONEY && NormalFreeCount > 0 || type == BarType.BT_DIAMAND)
        {
            if (gameTimeList.ContainsKey((int)type))
            {
                haveFree = false;
            }
            else
            {
                haveFree = true;
            }
        }

        if (GameMnyTip(type, true, haveFree))
        {
            // bType is updated before the throttle check, so a throttled click still changes the
            // draw kind that later replies use.
            bType = type;
            if (this.bMsgCD)
                return;
            this.bMsgCD = true;
            fTimeTemp = Time.time;
            CSMsgReqLuckDraw msg = new CSMsgReqLuckDraw();
            // The draw id is the BarType value; a ten-diamond draw sends 12.
            msg.m_ucDrawID = (byte)bType;
            msg.m_bFree = haveFree;
            object[] args = new object[] { msg };
            AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_LUCKDRAW, args);
        }
    }
    /// <summary>
    /// Writes each price of the selected box, wrapped in NGUI colour markup ([ff0000] ... [-]) to
    /// show it in red when the player cannot pay.
    /// </summary>
    private void CheckMnyColor()
    {
        if (mType == MnyType.MT_GOLD)
        {
            if (GameMnyTip(BarType.BT_MONEY))
            {
                heroLuckDraw.m_Label_GoldBuy1TimeCost.text = GetData(BarType.BT_MONEY).m_NeedMoney.ToString();
            }
            else
            {
                heroLuckDraw.m_Label_GoldBuy1TimeCost.text = "[ff0000]" + GetData(BarType.BT_MONEY).m_NeedMoney + "[-]";
            }
            if (GameMnyTip(BarType.BT_MONEY2))
            {
                heroLuckDraw.m_Label_GoldBuy10TimeCost.text = GetData(BarType.BT_MONEY2).m_NeedMoney.ToString();
            }
            else
            {
                heroLuckDraw.m_Label_GoldBuy10TimeCost.text = "[ff0000]" + GetData(BarType.BT_MONEY2).m_NeedMoney + "[-]";
            }
        }
        else if (mType == MnyType.MT_DIAMAND)
        {
            if (GameMnyTip(BarType.BT_DIAMAND))
            {
                heroLuckDraw.m_Label_DiamondBuy1TimeCost.text = GetData(BarType.BT_DIAMAND).m_NeedMoney.ToString();
            }
            else
            {
                heroLuckDraw.m_Label_DiamondBuy1TimeCost.text = "[ff0000]" + GetData(BarType.BT_DIAMAND).m_NeedMoney + "[-]";
            }
            if (GameMnyTip(BarType.BT_DIAMAND2))
            {
                heroLuckDraw.m_Label_DiamondBuy10TimeCost.text = GetData(BarType.BT_DIAMAND2).m_NeedMoney.ToString();
            }
            else
            {
                heroLuckDraw.m_Label_DiamondBuy10TimeCost.text = "[ff0000]" + GetData(BarType.BT_DIAMAND2).m_NeedMoney + "[-]";
            }
        }
        else if (mType == MnyType.MT_VIP)
        {
            if (GameMnyTip(BarType.BT_VIP))
            {
                heroLuckDraw.m_Label_UltimateBuy1TimeCost.text = GetData(BarType.BT_VIP).m_NeedMoney.ToString();
            }
            else
            {
                heroLuckDraw.m_Label_UltimateBuy1TimeCost.text = "[ff0000]" + GetData(BarType.BT_VIP).m_NeedMoney + "[-]";
            }
        }
    }
    /// <summary>
    /// Config row for a draw kind, or null when the lookup fails. Most callers read fields from the
    /// result directly.
    /// </summary>
    public CData_Luckdraw_Element GetData(BarType type)
    {
        CData_Luckdraw_Element ele = CData_Luckdraw.GetInstance().GetValue_ByLuckdrawType((int)type);
        if (!ele.GetError())
        {
            return ele;
        }
        return null;
    }
    /// <summary>
    /// Localized text for a key, or an empty string when the key is missing. Passing a tag replaces
    /// every occurrence of it in the text.
    /// </summary>
    private string GetAttributeNamext(string labelTxt, string replaceTag = "", string replaceTxt = "")
    {
        CData_AttributeName_Element element1 = DataHelper.GetValue_ByIndex_AttributeName(labelTxt);
        if (element1.GetError())
        {
            return string.Empty;
        }

        if (string.IsNullOrEmpty(replaceTag))
            return element1.m_Name;
        else
            return element1.m_Name.Replace(replaceTag, replaceTxt);
    }
    /// <summary>
    /// Converts a bag change into GoodsInfo entries for the reveal. Item ids above 1000 are heroes;
    /// the hero id is the item id minus 1000, and the hero counts as new when the player does not
    /// own it.
    /// </summary>
    public void GetGoods(ChangeBagWrap goods)
    {
        if (!openView)
        {
            return;
        }
        for (int i = 0; i < goods.m_bagMsgs.Length; ++i)
        {
            GoodsInfo info = new GoodsInfo();
            info.proId = goods.m_bagMsgs[i].usItemID;
            info.propNum = goods.m_bagMsgs[i].iItemNum;

            // Example: item 1023 is hero 23, marked new when m_heroInfos has no key 23.
            if (info.proId > 1000)
            {
                info.isHero = true;
                if (UnitySystemConf.SystemData.m_heroInfos.ContainsKey(info.proId - 1000))
                {
                    info.isNewHero = false;
                }
                else
                {
                    info.isNewHero = true;
                }
            }
            else
            {
                info.isHero = false;
            }

            m_goodsList.Add(info);
        }

        // When a result is still on screen from an earlier draw, its icons are removed before the
        // new ones appear.
        if (buyAgain)
        {
            ClearItemData();
        }
    }

    /// <summary>
    /// Shows the result screen, locks all box input, restarts the background scale tween, picks the
    /// ten-item or one-item layout by goods count, then starts the reveal.
    /// </summary>
    private void PlayGoodsEffect()
    {
        heroLuckDraw.m_GetItemBG.SetActive(true);
        heroLuckDraw.m_Button_UltimateBack.SetActive(!heroLuckDraw.m_GetItemBG.activeSelf);
        SetUnActive();

        // FindChild throws if the "BGs" child is missing, because GetComponent is called on its
        // result.
        TweenScale tween = heroLuckDraw.m_GetItemBG.transform.FindChild("BGs").GetComponent<TweenScale>();
        if (tween)
        {
            tween.ResetToBeginning();
            tween.enabled = true;
        }

        if (m_goodsList.Count > 1)
        {
            itembg10.SetActive(true);
            itembg1.SetActive(false);
        }
        else
        {
            itembg10.SetActive(false);
            itembg1.SetActive(true);
        }

        PlayItemEffect();
    }

    /// <summary>
    /// Reveal cursor and state shared by PlayItemEffect, WaitTime and SetItem. interputShow is true
    /// while one item's display is in progress, and makes PlayItemEffect return.
    /// </summary>
    private int index = 0;
    public GoodsInfo goodsInfo = null;
    public CData_Item_Element goodsItem = null;
    bool interputShow = false;

    /// <summary>
    /// Reveals items from index onward, one at a time. A normal item starts WaitTime, which shows
    /// it and calls back here. A hero item (item type 7) opens the get-hero showcase and also
    /// continues through OnShowOver and WaitTime. Items without config data are skipped.
    /// </summary>
    public void PlayItemEffect()
    {
        for (int i = index; i < m_goodsList.Count; ++i)
        {
            // After one item has started its display, the next loop turn returns here, so items
            // are never shown in parallel.
            if (interputShow)
            {
                return;
            }
            index = i;
            goodsInfo = m_goodsList[i];
            goodsItem = GetItemInfo(goodsInfo.proId);
            if (goodsItem == null)
            {
                continue;
            }

            // Hero items go through the showcase frame instead of appearing directly in the item
            // grid.
            if (goodsItem.m_Type == 7)
            {
                interputShow = true;
                int heroId = goodsInfo.proId - 1000;
                CData_Hero_Element ele = CData_Hero.GetInstance().GetValue_ByID(heroId);
                if (ele.GetError())
                {
                    continue;
                }

                GetInstance().HidePanel(true);
                bool isNewHero = goodsInfo.isNewHero;

                // A hero the player already owns, or one shown earlier in this panel, turns into
                // its compensation item and amount from CData_HeroAdd and is shown as not new.
                if (!goodsInfo.isNewHero || heroList.Contains(goodsInfo.proId))
                {
                    CData_HeroAdd_Element nameEle = CData_HeroAdd.GetInstance().GetValue_ByID(heroId);
                    if (!nameEle.GetError())
                    {
                        goodsInfo.proId = nameEle.m_CostItemID1;
                        goodsInfo.propNum = nameEle.m_Remedy;
                    }
                    isNewHero = false;
                }

                // OnShowOver shows the panel again and starts WaitTime for this item while the
                // hero frame opens on top of it.
                OnShowOver();

                HeroGetInfo tempGetInfo = new HeroGetInfo();
                tempGetInfo.m_nHeroID = heroId;
                tempGetInfo.m_bIsNewHero = isNewHero;
                // When the showcase frame is already open, later heroes queue in its list instead
                // of reopening it.
                if (!Mgr.UI.GetPanel<CGetHero>(FrameID.FRAME_GETHERO).actived)
                {
                    Mgr.UI.Active(FrameID.FRAME_GETHERO, tempGetInfo);
                    Mgr.UI.GetPanel<CGetHero>(FrameID.FRAME_GETHERO).BlackScreen(true);
                }
                else
                {
                    Mgr.UI.GetPanel<CGetHero>(FrameID.FRAME_GETHERO).m_HeroGetInfoList.Add(tempGetInfo);
                }

                // heroList keeps the item ids recorded so far, so another copy in later draws
                // counts as a duplicate.
                if (goodsInfo.isHero && !heroList.Contains(goodsInfo.proId))
                {
                    heroList.Add(goodsInfo.proId);
                }
            }
            else
            {
                // The display runs as a coroutine so each item appears 0.2 s after the previous
                // one.
                interputShow = true;
                Mgr.Instance.StartCoroutine(WaitTime());
            }
        }
    }

    /// <summary>
    /// Shows the current item, waits 0.2 s, advances the cursor and continues the reveal. Once the
    /// cursor equals the goods count, it is reset and the purchase panel returns through
    /// SetBuyAgainButton.
    /// </summary>
    IEnumerator WaitTime()
    {
        SetItem(goodsInfo);
        yield return new WaitForSeconds(0.2f);

        ++index;
        interputShow = false;
        PlayItemEffect();
        // Example: with 10 items the tenth WaitTime raises index to 10, which equals the count, so
        // the cycle ends.
        if (index == m_goodsList.Count)
        {
            index = 0;
            GetInstance().SetBuyAgainButton();
        }
    }

    /// <summary>
    /// Adds one item icon to the current layout, with name, amount and press tooltip, and plays the
    /// item sound.
    /// </summary>
    public void SetItem(GoodsInfo info)
    {
        GameObject posObj = m_goodsList.Count > 1 ? itemPos10 : itemPos1;
        GameObject itemObj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon);
        itemObj.SetActive(true);
        itemObj.transform.parent = posObj.transform;
        itemObj.transform.localScale = Vector3.one;
        UI_ItemIconUI iconUI = itemObj.GetComponent<UI_ItemIconUI>();
        // goodsItem is looked up again because a duplicate hero's id may have been replaced by its
        // compensation item.
        if (info.isHero)
        {
            goodsItem = GetItemInfo(info.proId);
        }
        itemObj.AddComponent<UIEquipPro>().SetItemPro(goodsItem.m_ItemID);
        iconUI.m_name.gameObject.SetActive(true);
        iconUI.m_name.text = goodsItem.m_ItemName;
        // Only item ids below 1000 show an amount.
        if (goodsItem.m_ItemID < 1000)
        {
            iconUI.m_num.gameObject.SetActive(true);
            iconUI.m_num.text = info.propNum.ToString();
        }
        else
        {
            iconUI.m_num.gameObject.SetActive(false);
        }
        UIEventListener.Get(itemObj).onPress = IconPress;
        // Ten-item grid: indexes 0 to 4 go on the top row at x = 143 × index, indexes 5 to 9 on
        // the row at y −146. Index 7 lands at (286, −146).
        if (m_goodsList.Count > 1)
        {
            if (index > 4)
            {
                itemObj.transform.localPosition = new Vector3(143 * (index - 5), -146, 0);
            }
            else
            {
                itemObj.transform.localPosition = new Vector3(143 * index, 0, 0);
            }
        }
        else
        {
            itemObj.transform.localPosition = Vector3.zero;
        }

        TweenScale tween = itemObj.GetComponent<TweenScale>();
        tween.enabled = true;
		if(!string.IsNullOrEmpty(itemRadio))
            MusicPlayer.StartPlayMusic(itemRadio, false, 1f, true);
    }

    /// <summary>
    /// Pressing an icon opens its item tooltip and releasing closes it. The item id comes from the
    /// UIEquipPro added in SetItem or ShowSouls.
    /// </summary>
    public void IconPress(GameObject go, bool bIsPress)
    {
        if (bIsPress)
        {
            ShowTip.Instance.Start(go.GetComponent<UIEquipPro>().m_ItemPro.m_ItemID, DescTipType.Item, go.transform);
        }
        else
        {
            ShowTip.Instance.Close();
        }
    }

    /// <summary>
    /// Item config row, or null when the id has none; PlayItemEffect skips such items.
    /// </summary>
    public CData_Item_Element GetItemInfo(int id)
    {
        CData_Item_Element temp = CData_Item.GetInstance().GetValue_ByItemID(id);
        if (temp.GetError())
        {
            return null;
        }
        return temp;
    }

    /// <summary>
    /// Ends the hero showcase step. It shows the panel, continues the reveal through WaitTime and
    /// restores the box or VIP layout without hero models.
    /// </summary>
    void OnShowOver()
    {
        interputShow = true;
        GetInstance().HidePanel(false);
        Mgr.Instance.StartCoroutine(WaitTime());
        ShowBox(mType != MnyType.MT_VIP, false);
    }

    /// <summary>
    /// Recreates the head list (DeActive set it to null) and loads the change effect; the cards are
    /// built in its callback.
    /// </summary>
    public void LuckyHeadEffect()
    {
        m_HeadObj = new List<GameObject>();
        Game.ResourceManager.Instance.AddTaskLoad(headChangeEff, GetHeroChangeEffCallBack);
    }
    /// <summary>
    /// Adds one pooled head card and, when an effect asset is given, one effect copy under the
    /// parent, both placed at the anchor child's pose and hidden. The two lists stay index-aligned
    /// as long as the pool returns an object each time.
    /// </summary>
    void CreatePrefab(int type, GameObject objParent, Transform childTrans, UnityEngine.Object headEffObj)
    {
        if (objParent == null || childTrans == null)
        {
            return;
        }
        GameObject tempObj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_LuckyHead);
        if (tempObj)
        {
            tempObj.transform.parent = objParent.transform;
            // Cards are moved onto the "environment" layer.
            int cofLayer = LayerMask.NameToLayer("environment");
            ComFunc.ChangeLayer(tempObj, false, cofLayer);
            tempObj.transform.position = childTrans.transform.position;
            tempObj.transform.rotation = childTrans.transform.rotation;
            tempObj.AddComponent<LuckyHead>();
            tempObj.SetActive(false);
            m_HeadObj.Add(tempObj);
        }
        if (headEffObj != null)
        {
            GameObject tempObj1 = null;
            tempObj1 = UnityEngine.Object.Instantiate(headEffObj) as GameObject;
            tempObj1.transform.parent = objParent.transform;
            tempObj1.transform.position = childTrans.transform.position;
            tempObj1.transform.rotation = childTrans.transform.rotation;
            tempObj1.SetActive(false);
            m_HeadChangeObj.Add(tempObj1);
        }
    }
    /// <summary>
    /// Hands every card the head ids of the selected box, the box kind and its paired change
    /// effect. m_HeadList must hold mType, and m_HeadChangeObj must be at least as long as
    /// m_HeadObj.
    /// </summary>
    public void SetHeroCardInfo()
    {
        for (int i = 0; i < m_HeadObj.Count; ++i)
        {
            m_HeadObj[i].GetComponent<LuckyHead>().SetHeroIds(m_HeadList[mType], (int)mType, m_HeadChangeObj[i]);
        }
    }
    /// <summary>
    /// For a box kind, shows only that box's scene effect and hides the normal one, or the reverse
    /// when isShow is false. Any other kind shows only the normal effect. ActEff is switched off
    /// before on so it restarts.
    /// </summary>
    public void SetSceneEffect(bool isShow, int type)
    {
        if (type == (int)MnyType.MT_GOLD)
        {
            GoldEff.SetActive(isShow);
            NomalEff.SetActive(!isShow);
            DiamondEff.SetActive(!isShow);
            VIPEff.SetActive(!isShow);
        }
        else if (type == (int)MnyType.MT_DIAMAND)
        {
            GoldEff.SetActive(!isShow);
            NomalEff.SetActive(!isShow);
            DiamondEff.SetActive(isShow);
            VIPEff.SetActive(!isShow);
        }
        else if (type == (int)MnyType.MT_VIP)
        {
            GoldEff.SetActive(!isShow);
            NomalEff.SetActive(!isShow);
            DiamondEff.SetActive(!isShow);
            VIPEff.SetActive(isShow);
        }
        else
        {
            // This branch checks each effect for null; the box-kind branches expect all four
            // effects to have been found.
            if (GoldEff)
            {
                GoldEff.SetActive(!isShow);
            }
            if (NomalEff)
            {
                NomalEff.SetActive(isShow);
            }
            if (DiamondEff)
            {
                DiamondEff.SetActive(!isShow);
            }
            if (VIPEff)
            {
                VIPEff.SetActive(!isShow);
            }
        }

        // Deactivating and reactivating ActEff makes its particles play from the start on each
        // selection.
        if (isShow)
        {
            if (ActEff.activeSelf)
            {
                ActEff.SetActive(!isShow);
            }
            ActEff.SetActive(isShow);
        }
        else
        {
            ActEff.SetActive(false);
        }
    }

    /// <summary>
    /// Soul icons created by ShowSouls, destroyed and rebuilt on each call.
    /// </summary>
    List<GameObject> m_HeroSouls = new List<GameObject>();
    /// <summary>
    /// Rebuilds the soul icons from the hot-draw info, one per non-zero soul id, each with the
    /// shared soul amount, filling the slots in order up to their count of five. The slots end
    /// hidden until the VIP view shows them.
    /// </summary>
    public void ShowSouls()
    {
        foreach (var v in m_HeroSouls)
        {
            UnityEngine.Object.Destroy(v);
        }
        m_HeroSouls.Clear();

        // Soul ids must be distinct, because Dictionary.Add throws on a repeated key.
        var soulaDic = new Dictionary<int, int>();

        foreach (ushort iHeroSoulID in UnitySystemConf.SystemData.m_LuckDrawHotInfo.m_vecSouls)
        {
            if (iHeroSoulID == 0)
                continue;
            soulaDic.Add(iHeroSoulID, (int)UnitySystemConf.SystemData.m_LuckDrawHotInfo.m_usSoulNum);
        }

        int index = 0;
        foreach (var iItem in soulaDic)
        {
            if (iItem.Key == 0)
                continue;

            // Souls beyond the number of slots are not shown.
            if (index >= usPos.Length)
                break;

            GameObject iconObj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon);
            iconObj.transform.parent = usPos[index].transform;
            iconObj.transform.localScale = Vector3.one;
            iconObj.transform.localPosition = Vector3.zero;
            iconObj.SetActive(true);

            iconObj.AddComponent<UIEquipPro>().SetItemPro(iItem.Key);
            iconObj.GetComponent<UIEquipPro>().ShowNum(iItem.Value, (iItem.Value > 0 ? true : false));
            
            m_HeroSouls.Add(iconObj);
            UIEventListener.Get(iconObj).onPress = IconPress;
            ++index;
        }
        for (int i = 0; i < usPos.Length; ++i)
        {
            usPos[i].SetActive(false);
        }
    }
    /// <summary>
    /// Loads the first two hot heroes into the two model anchors. With fewer than two heroes
    /// nothing loads, and if the first hero's config is missing the second is not loaded either.
    /// </summary>
    public void ShowModel()
    {
        if (UnitySystemConf.SystemData.m_LuckDrawHotInfo.m_vecHeros.Count >= 2)
        {
            int id = (int)UnitySystemConf.SystemData.m_LuckDrawHotInfo.m_vecHeros[0];
            CData_Hero_Element hero = CData_Hero.GetInstance().GetValue_ByID(id);
            if (hero.GetError())
                return;
            Game.ResourceManager.Instance.AddTaskLoad(hero.m_UnitName, CreatModel1);
            id = (int)UnitySystemConf.SystemData.m_LuckDrawHotInfo.m_vecHeros[1];
            hero = CData_Hero.GetInstance().GetValue_ByID(id);
            if (hero.GetError())
                return;
            Game.ResourceManager.Instance.AddTaskLoad(hero.m_UnitName, CreatModel2);
        }
    }

    /// <summary>
    /// Hot-hero model instances, created by CreatModel1 and CreatModel2 and destroyed by
    /// ClearModel.
    /// </summary>
    GameObject m_model1;
    GameObject m_model2;

    /// <summary>
    /// Builds the first hero model once, under the first anchor, scaled by the hero's config size.
    /// It plays specialidle once, then loops city_idle when that clip exists and fight_idle
    /// otherwise.
    /// </summary>
    void CreatModel1(UnityEngine.Object obj)
    {
        int id = (int)UnitySystemConf.SystemData.m_LuckDrawHotInfo.m_vecHeros[0];
        CData_Hero_Element hero = CData_Hero.GetInstance().GetValue_ByID(id);
        if (hero.GetError())
            return;
        // A load that completes after the model already exists is ignored, so two quick ShowModel
        // calls do not produce two models.
        if (m_model1 == null)
        {
            if (obj == null)
            {
                return;
            }
            float msize = hero.m_GetHeroModelcicun;
            m_model1 = UnityEngine.Object.Instantiate(obj) as GameObject;
            m_model1.transform.parent = heroLuckDraw.m_HotHeropos1.transform;
            m_model1.transform.localRotation = Quaternion.identity;
            m_model1.transform.localScale = Vector3.one * msize;
            m_model1.transform.localPosition = Vector3.zero;

            // Idle chaining happens only when the model has a specialidle clip; otherwise no
            // animation call is made here.
            var anim = m_model1.animation["specialidle"];
            if (anim)
            {
                m_model1.animation.Stop();
                anim.wrapMode = WrapMode.Once;
                m_model1.animation.Play("specialidle");

                string animName = "city_idle";
                bool hasCityIdle = false;
                foreach (AnimationState state in m_model1.animation)
                {
                    if (state.name == animName)
                    {
                        hasCityIdle = true;
                        break;
                    }
                }
                if (!hasCityIdle)
                {
                    animName = "fight_idle";
                }
                var animIdle = m_model1.animation[animName];
                if (animIdle)
                {
                    animIdle.wrapMode = WrapMode.Loop;
                    m_model1.animation.PlayQueued(animName);
                }
            }
            m_model1.name = hero.m_Name + hero.m_UnitName;

            // Every transform in the model moves to the GameUI layer, not just the root.
            Transform[] trans = m_model1.GetComponentsInChildren<Transform>();
            foreach (Transform _obj in trans)
            {
                _obj.gameObject.layer = (int)GameLayer.GameUI; //UI层
            }
        }
    }

    /// <summary>
    /// Same steps as CreatModel1 for the second hero, under the second anchor.
    /// </summary>
    void CreatModel2(UnityEngine.Object obj)
    {
        int id = (int)UnitySystemConf.SystemData.m_LuckDrawHotInfo.m_vecHeros[1];
        CData_Hero_Element hero = CData_Hero.GetInstance().GetValue_ByID(id);
        if (hero.GetError())
            return;
        if (m_model2 == null)
        {
            if (obj == null)
            {
                return;
            }
            float msize = hero.m_GetHeroModelcicun;
            m_model2 = UnityEngine.Object.Instantiate(obj) as GameObject;
            m_model2.transform.parent = heroLuckDraw.m_HotHeropos2.transform;
            m_model2.transform.localRotation = Quaternion.identity;
            m_model2.transform.localScale = Vector3.one * msize;
            m_model2.transform.localPosition = Vector3.zero;

            var anim = m_model2.animation["specialidle"];
            if (anim)
            {
                m_model2.animation.Stop();
                anim.wrapMode = WrapMode.Once;
                m_model2.animation.Play("specialidle");

                string animName = "city_idle";
                bool hasCityIdle = false;
                foreach (AnimationState state in m_model2.animation)
                {
                    if (state.name == animName)
                    {
                        hasCityIdle = true;
                        break;
                    }
                }
                if (!hasCityIdle)
                {
                    animName = "fight_idle";
                }

                var animIdle = m_model2.animation[animName];
                if (animIdle)
                {
                    animIdle.wrapMode = WrapMode.Loop;
                    m_model2.animation.PlayQueued(animName);
                }
            }
            m_model2.name = hero.m_Name + hero.m_UnitName;
            Transform[] trans = m_model2.GetComponentsInChildren<Transform>();
            foreach (Transform _obj in trans)
            {
                _obj.gameObject.layer = (int)GameLayer.GameUI; //UI层
            }
        }
    }
    /// <summary>
    /// Purchase throttle: SendClickMsg sets it with fTimeTemp, Update clears it after two seconds
    /// and Active clears it when the panel opens.
    /// </summary>
    public bool bMsgCD = false;
    float fTimeTemp = 0f;
    /// <summary>
    /// Time of the last countdown refresh, so CalTime1s runs about once a second.
    /// </summary>
    float fTimeTemp1s = 0;

    /// <summary>
    /// Hot-hero end time from InitView; it keeps its default value when the holiday row is missing.
    /// </summary>
    DateTime dt_End;

    public float maxDiatanceDelta = 5;
    /// <summary>
    /// Lerp speed factor for the camera move in Update.
    /// </summary>
    public float maxDiatanceDelta2 = 2;

    /// <summary>
    /// Hero item ids already recorded in PlayItemEffect during this panel's lifetime.
    /// </summary>
    ArrayList heroList = new ArrayList();

    /// <summary>
    /// Set once the top background's original position has been captured, so SetScreenAdapt always
    /// offsets from that base.
    /// </summary>
    private bool bInitScreenAdapt = false;
    private Vector3 m_TopBGVec3;
}

using System;
using UnityEngine;

/// <summary>
/// The main city screen (FRAME_CITYMAIN): the player's head, level, power and VIP, the buttons
/// that open the game's screens, and their red points. Opened by UIMainCity in the city scene.
/// On the first opening after login it also runs the pop-out sequence: step 1 the first recharge,
/// step 2 the grow fund, step 3 the seven day activity; closing each screen moves on to the next
/// step, and a screen whose pop-out flag is off for today is skipped.
/// </summary>
class UI_CityMainLogic : UIBasePanel
{
    private static UI_CityMainLogic m_Instance = null;

    public UI_CityMainUI m_UIinfo;
    /// <summary>
    /// Set while the hero detail screen is opened from the lead button; it then keeps the money
    /// bar when it closes.
    /// </summary>
    public bool m_bOpenFromLead = false;
    /// <summary>
    /// Shots made on the shooting turntable, kept by CBusShotTurntable.
    /// </summary>
    public int nCurShootTime = 0;

    private bool m_mainlistOpend = true;
    private bool m_bPopOutStarted = false;
    private GameObject m_RoleMusic;
    private GameObject m_TaskEffect;
    private Transform m_MoneyParent;

    public UI_CityMainLogic(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        m_Instance = this;
    }

    public static UI_CityMainLogic Instance()
    {
        return m_Instance;
    }

    protected override void InitView()
    {
        base.InitView();
        m_UIinfo = FrameObj.GetComponent<UI_CityMainUI>();
        UIEventListener.Get(m_UIinfo.m_Button_AvatarMain).onClick = OpenPlayerHead;
        UIEventListener.Get(m_UIinfo.m_Button_Mail).onClick = OpenMail;
        UIEventListener.Get(m_UIinfo.m_Button_Rank).onClick = OpenRank;
        UIEventListener.Get(m_UIinfo.m_Signin).onClick = OpenMonthSignin;
        UIEventListener.Get(m_UIinfo.m_Recharge).onClick = OpenRecharge;
        UIEventListener.Get(m_UIinfo.m_FirstRecharge).onClick = OpenFirstRecharge;
        UIEventListener.Get(m_UIinfo.m_Famous).onClick = OpenHallFame;
        UIEventListener.Get(m_UIinfo.m_GrowFounds).onClick = OpenGrowFund;
        UIEventListener.Get(m_UIinfo.m_Button_NewSever).onClick = OpenSevenDay;
        UIEventListener.Get(m_UIinfo.m_Button_TurnTable).onClick = OpenTurnTable;
        UIEventListener.Get(m_UIinfo.m_DaliyRecharge).onClick = OpenDayRecharge;
        UIEventListener.Get(m_UIinfo.m_Button_NewServerActivity).onClick = OpenNewServerActivity;
        UIEventListener.Get(m_UIinfo.m_Button_RechargeGift).onClick = OpenRechargeGift;
        UIEventListener.Get(m_UIinfo.m_Button_MonthCard).onClick = OpenMonthCard;
        UIEventListener.Get(m_UIinfo.m_Button_FestivalActivity).onClick = OpenFestivalActivity;
        UIEventListener.Get(m_UIinfo.m_Button_MainCityAcitivity).onClick = OpenBusAct;
        UIEventListener.Get(m_UIinfo.m_Button_chatinto).onClick = OpenChat;
        UIEventListener.Get(m_UIinfo.m_MissionEnter).onClick = OpenMissionScreen;
        UIEventListener.Get(m_UIinfo.m_Pvp).onClick = OpenPvp;
        UIEventListener.Get(m_UIinfo.m_War).onClick = OpenWar;
        UIEventListener.Get(m_UIinfo.m_Button_Bar).onClick = OpenBar;
        UIEventListener.Get(m_UIinfo.m_Button_Shop).onClick = OpenShop;
        UIEventListener.Get(m_UIinfo.m_Button_Friend).onClick = OpenFriend;
        UIEventListener.Get(m_UIinfo.m_Button_ArmyGroup).onClick = OpenUnion;
        UIEventListener.Get(m_UIinfo.m_Lead).onClick = OpenLead;
        UIEventListener.Get(m_UIinfo.m_HeroList).onClick = LinkHeroList;
        UIEventListener.Get(m_UIinfo.m_Gun).onClick = OpenGun;
        UIEventListener.Get(m_UIinfo.m_Button_Summon).onClick = OpenSummon;
        UIEventListener.Get(m_UIinfo.m_bag).onClick = OpenBag;
        UIEventListener.Get(m_UIinfo.m_Task).onClick = OpenTask;
        UIEventListener.Get(m_UIinfo.m_Button_MainCity).onClick = MainListButton;
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        ShowUserInfo();
        ShowButton();
        ShowChat();
        ShowPlayer();
        ShowMoney();
        RefreshRedLead();
        RefreshRedHeroList();
        RefreshRedSummon();
        RefreshRedFriends();
        RefreshShopRed();
        RefreshTaskEffect();
        SetWarPointState();
        ShowCanGetReward();
        CheckCanGetReward();
        ShowRecharpeBtn();
        RefActShop();

        if (!m_bPopOutStarted)
        {
            m_bPopOutStarted = true;
            PopOutStep(1);
        }
    }

    public override void DeActive()
    {
        base.DeActive();
        DestroyTaskEffect();
    }

    #region 玩家信息
    /// <summary>
    /// Head, frame, name, level, VIP and power of the player.
    /// </summary>
    public void ShowUserInfo()
    {
        if (m_UIinfo == null)
            return;
        CData_PlayerHead_Element head = CData_PlayerHead.GetInstance().GetValue_ByHeadTypeAndHeadID((int)Enum_HeadType.HeadType_Head, UnitySystemConf.SystemData.m_ucHeadID);
        if (!head.GetError())
            m_UIinfo.m_Head_Avatar.spriteName = head.m_HeadIcon;
        CData_PlayerHead_Element frame = CData_PlayerHead.GetInstance().GetValue_ByHeadTypeAndHeadID((int)Enum_HeadType.HeadType_FrameHead, UnitySystemConf.SystemData.m_ucFrameID);
        if (!frame.GetError())
            m_UIinfo.m_HeadQuality_Avatar.spriteName = frame.m_HeadIcon;
        m_UIinfo.m_Label_AvatarLevel.text = UnitySystemConf.SystemData.m_ucLevel.ToString();
        m_UIinfo.m_Label_VipLevel.text = UnitySystemConf.SystemData.m_ucVipLv.ToString();
        RefreshAvatName();
        RefreshLordInfo();
        RefreshTotalPower();
    }

    public void RefreshAvatName()
    {
        if (m_UIinfo == null)
            return;
        m_UIinfo.m_Label_AvatarName.text = UnitySystemConf.SystemData.m_strName;
    }

    /// <summary>
    /// The title under the name is the lord (command) level.
    /// </summary>
    public void RefreshLordInfo()
    {
        if (m_UIinfo == null)
            return;
        CData_Lords_Element lord = CData_Lords.GetInstance().GetValue_ByLordLv(UnitySystemConf.SystemData.m_ucCommandLv);
        m_UIinfo.m_Label_AvatarTitle.text = lord.GetError() ? string.Empty : lord.m_LordName;
    }

    public void RefreshTotalPower()
    {
        if (m_UIinfo == null)
            return;
        m_UIinfo.m_Label_PowerNum.text = GameUtility.GetInstance().CalcAllHeroPower().ToString();
    }
    #endregion

    #region 界面部件显示
    public void ShowButton()
    {
        if (m_UIinfo != null)
            m_UIinfo.m_Buttonallpos.SetActive(true);
    }

    public void ShowChat()
    {
        if (m_UIinfo != null)
            m_UIinfo.m_Button_chatinto.SetActive(true);
    }

    public void ShowPlayer()
    {
        if (m_UIinfo != null)
            m_UIinfo.m_Avatar.SetActive(true);
    }

    /// <summary>
    /// Shows the money bar (FRAME_RESOURCEBAR).
    /// </summary>
    public void ShowMoney()
    {
        Mgr.UI.Active(FrameID.FRAME_RESOURCEBAR);
    }

    public void HideMoney()
    {
        Mgr.UI.DeActive(FrameID.FRAME_RESOURCEBAR);
    }

    /// <summary>
    /// Shows the money bar inside another screen's view, under parent. A bar already shown is only moved: showing it
    /// again would put back its stamina in place of the special coin that a shop's opener set (CShopMgr, UI_HunterHome).
    /// </summary>
    public void MoveMoneyInfo(Transform parent)
    {
        IFrame bar = Mgr.UI.GetFrame(FrameID.FRAME_RESOURCEBAR);
        if (bar != null && !bar.Actived)
            bar = Mgr.UI.Active(FrameID.FRAME_RESOURCEBAR);
        if (bar == null || bar.FrameObj == null || parent == null)
            return;
        if (m_MoneyParent == null)
            m_MoneyParent = bar.FrameObj.transform.parent;
        bar.FrameObj.transform.parent = parent;
        bar.FrameObj.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// Puts the money bar back under the UI root, where MoveMoneyInfo took it from.
    /// </summary>
    public void ResetMoneyInfo()
    {
        IFrame bar = Mgr.UI.GetFrame(FrameID.FRAME_RESOURCEBAR);
        if (bar == null || bar.FrameObj == null || m_MoneyParent == null)
            return;
        bar.FrameObj.transform.parent = m_MoneyParent;
        bar.FrameObj.transform.localScale = Vector3.one;
        m_MoneyParent = null;
    }
    #endregion

    #region 红点
    /// <summary>
    /// Task button red point: a task, month card, power or daily box reward to take, or an
    /// achievement done.
    /// </summary>
    public void ShowCanGetReward()
    {
        if (m_UIinfo == null)
            return;
        bool bOpenTask = false;
        bool bOpenAchievement = false;
        TaskFrame taskFrame = Mgr.UI.GetFrame(FrameID.TASK_FRAME) as TaskFrame;
        if (taskFrame != null)
        {
            bool canOpenTask = !(UnitySystemConf.SystemData.m_ucNowOrdinaryMapID == 1 && UnitySystemConf.SystemData.m_ucNowOrdinaryEctypeIndex < 10);
            bOpenTask = canOpenTask && (taskFrame.IsHasTaskComplete() || taskFrame.IsHasMonthCardComplete() || taskFrame.IsHasPowerComplete() || taskFrame.GetAddPower2Flag() || taskFrame.IsHasDailyBoxComplete());
        }
        AchievementFrame achievementFrame = Mgr.UI.GetFrame(FrameID.ACHIEVEMENT_FRAME) as AchievementFrame;
        if (achievementFrame != null)
        {
            for (int i = 0; i < UnitySystemConf.SystemData.achievesInfo.Length; ++i)
            {
                AchievementFrame.ClientSetAchieveData(i + 1);
            }
            bOpenAchievement = achievementFrame.IsHasAchieveComplete();
        }
        SetPoint(m_UIinfo.m_Sprite_TaskPoint, bOpenTask || bOpenAchievement);
        RefreshMainListRed();
    }

    /// <summary>
    /// Activity red points: sign-in, grow fund, festival, month card and the activity button.
    /// </summary>
    public void CheckCanGetReward()
    {
        if (m_UIinfo == null)
            return;
        CBusAct busAct = Mgr.UI.GetPanel<CBusAct>(FrameID.FRAME_BUSINESSACT);
        bool bSign = busAct != null && busAct.CheckMonthRewardRedPoint();
        SetPoint(m_UIinfo.m_Sprite_SigninPoint, bSign);
        SetPoint(m_UIinfo.m_Sprite_MainCityAcitivityRed, bSign);
        UI_MonthCard_Dlg monthCard = Mgr.UI.GetPanel<UI_MonthCard_Dlg>(FrameID.UI_MonthCard);
        SetPoint(m_UIinfo.m_Sprite_RedPointMonthCard, monthCard != null && monthCard.IsMonthCardRed());
        ShowGrowPoint();
        ShowFestivalActivity();
    }

    public void ShowGrowPoint()
    {
        if (m_UIinfo == null)
            return;
        GrowFund growFund = Mgr.UI.GetPanel<GrowFund>(FrameID.FRFRAME_GROWFUND);
        SetPoint(m_UIinfo.m_Sprite_GrowPoint, growFund != null && growFund.RefRedPoint());
    }

    public void ShowFestivalActivity()
    {
        if (m_UIinfo == null)
            return;
        CFestivalActivity festival = Mgr.UI.GetPanel<CFestivalActivity>(FrameID.FRAME_FESTIVALACTIVITY);
        SetPoint(m_UIinfo.m_Sprite_ActivityPoint, festival != null && festival.RefRedPoint());
    }

    /// <summary>
    /// The first recharge button until its reward is taken, the recharge button after; the recharge
    /// gift button while its page has a level gift to show (CRechargeGiftNew.IsShowLvGift).
    /// </summary>
    public void ShowRecharpeBtn()
    {
        if (m_UIinfo == null)
            return;
        bool bFirstTaken = CTools.Instance().GetFlagStateForByteArray(SystemGlobal.m_activity.m_ucForever, (ulong)ACTIVITY_FOREVER.ACTIVITY_FOREVER_FIRST_CHARGE);
        m_UIinfo.m_FirstRecharge.SetActive(!bFirstTaken);
        m_UIinfo.m_Recharge.SetActive(bFirstTaken);
        m_UIinfo.m_Button_RechargeGift.SetActive(Mgr.UI.GetPanel<CRechargeGiftNew>(FrameID.UI_RechargeGiftNew).IsShowLvGift() > 0);
    }

    /// <summary>
    /// The war button's red point: dark hunting or spring hunting has something to do.
    /// </summary>
    public void SetWarPointState()
    {
        if (m_UIinfo == null)
            return;
        WarActDarkHunting dark = Mgr.UI.GetPanel<WarActDarkHunting>(FrameID.FRAME_WARACTDARKHUNTING);
        SpringHunting spring = Mgr.UI.GetPanel<SpringHunting>(FrameID.FRAME_SPRINGHUNTING);
        bool bRed = (dark != null && dark.IsRedPoingtNeedShow()) || (spring != null && spring.IsNeedRedPointShow());
        SetPoint(m_UIinfo.m_Sprite_WarPoint, bRed);
    }

    public void RefreshRedLead()
    {
        if (m_UIinfo == null)
            return;
        SetPoint(m_UIinfo.m_Sprite_LeadPoint, StaticMethod.BeRedMainHero());
        RefreshMainListRed();
    }

    public void RefreshRedHeroList()
    {
        if (m_UIinfo == null)
            return;
        SetPoint(m_UIinfo.m_Sprite_HeroListPoint, StaticMethod.BeRedHeroList());
        RefreshMainListRed();
    }

    public void RefreshRedSummon()
    {
        if (m_UIinfo == null)
            return;
        SetPoint(m_UIinfo.m_Sprite_Summon, StaticMethod.BeRedSummon());
        RefreshMainListRed();
    }

    public void RefreshRedFriends()
    {
        if (m_UIinfo == null)
            return;
        SetPoint(m_UIinfo.m_Sprite_Friend, CRedPointSystem.BeRedByFriends());
    }

    public void RefreshShopRed()
    {
        if (m_UIinfo == null)
            return;
        SetPoint(m_UIinfo.m_Sprite_ShopGroupPoint, StaticMethod.IsShopRed());
    }

    /// <summary>
    /// The gun button's red point: one of the four guns can be raised (IsGunCanUp gives 0).
    /// </summary>
    public void RefreshGunRedPoint()
    {
        if (m_UIinfo == null)
            return;
        bool bCanUp = false;
        for (int gunId = 1; gunId <= 4; gunId++)
        {
            if (0 == GunSkillData.GetInstance().IsGunCanUp(gunId))
                bCanUp = true;
        }
        SetPoint(m_UIinfo.m_Sprite_Gun, bCanUp);
    }

    /// <summary>
    /// The hall of fame button's red point: fewer than 5 kudos given, from level 10.
    /// </summary>
    public void RefreshHallFrameRed()
    {
        if (m_UIinfo == null)
            return;
        SetPoint(m_UIinfo.m_Sprite_Famous, SystemGlobal.m_activity.m_ucGiveKudoCnt < 5 && UnitySystemConf.SystemData.m_ucLevel >= 10);
    }

    public void ShowUnionRedPoint(bool bShow)
    {
        if (m_UIinfo == null)
            return;
        SetPoint(m_UIinfo.m_Sprite_ArmyGroupPoint, bShow);
    }

    public void SetChatPoint(bool bVisible)
    {
        if (m_UIinfo == null)
            return;
        SetPoint(m_UIinfo.m_Sprite_chatPoint, bVisible);
    }

    /// <summary>
    /// The tavern button's red point: a free draw is ready.
    /// </summary>
    public void SetPointVisible(bool bVisible)
    {
        if (m_UIinfo == null)
            return;
        SetPoint(m_UIinfo.m_Sprite_BarPoint, bVisible);
    }

    public void SetHotHeroPointVisible(bool bVisible)
    {
        if (m_UIinfo == null)
            return;
        SetPoint(m_UIinfo.m_HotHeroNotice, bVisible);
    }

    /// <summary>
    /// Activity shop buttons 3 to 5 show while their shop's activity is open.
    /// </summary>
    public void RefActShop()
    {
        if (m_UIinfo == null)
            return;
        m_UIinfo.m_ActShopID3.SetActive(StaticMethod.ShopRefFlag(3));
        m_UIinfo.m_ActShopID4.SetActive(StaticMethod.ShopRefFlag(4));
        m_UIinfo.m_ActShopID5.SetActive(StaticMethod.ShopRefFlag(5));
    }

    /// <summary>
    /// The flame on the task button while a daily task is there.
    /// </summary>
    public void RefreshTaskEffect()
    {
        if (StaticMethod.IsHasDayTask())
            Game.ResourceManager.Instance.AddTaskLoad(MapEctypeMenu.m_HaveDayTaskEffectName, CreateTaskEffect);
    }

    private void CreateTaskEffect(UnityEngine.Object obj)
    {
        if (obj && m_UIinfo != null && m_UIinfo.m_Task.activeSelf && !m_TaskEffect)
        {
            m_TaskEffect = UnityEngine.GameObject.Instantiate(obj) as GameObject;
            m_TaskEffect.transform.parent = m_UIinfo.m_Task.transform;
            m_TaskEffect.transform.localPosition = Vector3.zero;
            ChangeRenderQueue.SetGoBeforeTarget(m_TaskEffect, m_UIinfo.m_Background_Task);
        }
    }

    private void DestroyTaskEffect()
    {
        if (m_TaskEffect)
        {
            UnityEngine.Object.Destroy(m_TaskEffect);
            m_TaskEffect = null;
        }
    }

    /// <summary>
    /// The folded menu's red point sums the lead, hero list, summon and task points.
    /// </summary>
    private void RefreshMainListRed()
    {
        bool red = m_UIinfo.m_Sprite_LeadPoint.gameObject.activeSelf || m_UIinfo.m_Sprite_HeroListPoint.gameObject.activeSelf
            || m_UIinfo.m_Sprite_Summon.gameObject.activeSelf || m_UIinfo.m_Sprite_TaskPoint.gameObject.activeSelf;
        SetPoint(m_UIinfo.m_Sprite_MainCityRed, !m_mainlistOpend && red);
    }

    private static void SetPoint(UISprite point, bool bShow)
    {
        if (point != null && point.gameObject.activeSelf != bShow)
            point.gameObject.SetActive(bShow);
    }
    #endregion

    #region 弹出窗口
    /// <summary>
    /// Whether the pop-out screen id (1 first recharge, 2 grow fund, 3 seven day activity) still
    /// pops out today; true unless RestPopOutFlag turned it off today.
    /// </summary>
    public bool GetPopOutFlag(int id)
    {
        string today = DateTime.Now.ToString("yyyyMMdd");
        if (PlayerPrefs.GetString(PopOutDayKey(id), string.Empty) != today)
            return true;
        return PlayerPrefs.GetInt(PopOutKey(id), 1) == 1;
    }

    /// <summary>
    /// Sets for today whether pop-out screen id pops out (1) or not (0).
    /// </summary>
    public void RestPopOutFlag(int id, int value)
    {
        PlayerPrefs.SetString(PopOutDayKey(id), DateTime.Now.ToString("yyyyMMdd"));
        PlayerPrefs.SetInt(PopOutKey(id), value);
        PlayerPrefs.Save();
    }

    private static string PopOutKey(int id)
    {
        return "PopOutFlag" + UnitySystemConf.SystemData.m_strName + id;
    }

    private static string PopOutDayKey(int id)
    {
        return "PopOutDay" + UnitySystemConf.SystemData.m_strName + id;
    }

    /// <summary>
    /// Opens the pop-out screen of this step, or goes on to the next step when it does not pop
    /// out; the screens call it again with the next step when they close.
    /// </summary>
    public void PopOutStep(int step)
    {
        if (!actived || UISceneLoading.Instance.m_SceneType != SceneType.mainCity)
            return;
        switch (step)
        {
            case 1:
                if (GetPopOutFlag(1) && m_UIinfo != null && m_UIinfo.m_FirstRecharge.activeSelf)
                    Mgr.UI.Active(FrameID.FRAME_RECHARGEFIRST);
                else
                    PopOutStep(2);
                break;
            case 2:
                if (GetPopOutFlag(2) && m_UIinfo != null && m_UIinfo.m_GrowFounds.activeSelf)
                    Mgr.UI.Active(FrameID.FRFRAME_GROWFUND);
                else
                    PopOutStep(3);
                break;
            case 3:
                if (GetPopOutFlag(3) && m_UIinfo != null && m_UIinfo.m_Button_NewSever.activeSelf)
                    Mgr.UI.Active(FrameID.FRAME_SEVENDAYACT);
                break;
        }
    }
    #endregion

    #region 跳转
    public void OpenMissionScreen(GameObject go)
    {
        // The map's stars and chests come first (5098); its answer enters the map (Enter_WorldMap).
        Mgr.Prop.WorldMap.BeEnterMap = MapSource.mainCity;
        Mgr.RPC.Remote.worldMap(Mgr.Prop.WorldMap.MapID);
    }

    /// <summary>
    /// The month's sign-in is a page of the activity screen, which opens on it (CBusAct.Creat).
    /// </summary>
    public void OpenMonthSignin(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_BUSINESSACT);
    }

    public void LinkHeroList(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_HEROLIST);
    }

    /// <summary>
    /// To the arena.
    /// </summary>
    public void ShowFightPlace()
    {
        if (FunctionOpenLvl.CheckIsOpen(FunctionOpenLvl.PanelName.PN_PVP))
            Mgr.UI.Active(FrameID.FRAME_PVPENTER);
    }

    /// <summary>
    /// To the war activities.
    /// </summary>
    public void ShowWar()
    {
        if (FunctionOpenLvl.CheckIsOpen(FunctionOpenLvl.PanelName.PN_War))
            Mgr.UI.Active(FrameID.FRAME_WARENTER);
    }

    /// <summary>
    /// To the tavern scene; OnSwitchComplete opens the tavern screen there.
    /// </summary>
    public void ShowBar()
    {
        UISceneLoading.Instance.StartLoadScene(UISceneLoading.Instance.BarScene, true, OnSwitchComplete);
    }

    public void OnSwitchComplete(SceneType sceneType)
    {
        if (sceneType == SceneType.BarScene)
            Mgr.UI.Active(FrameID.FRAME_BAR);
        else if (sceneType == SceneType.ShopScene)
            Mgr.UI.Active(FrameID.FRAME_SHOPMGR);
    }

    /// <summary>
    /// Starts the city tutorial step when one is due.
    /// </summary>
    public void GuideStart()
    {
        if (CTutorial.IsGuideInCity())
            CTutorial.StartGuide();
    }

    /// <summary>
    /// Plays a hero's voice, stopping the one before.
    /// </summary>
    public void PlayRoleMusic(int heroId)
    {
        CData_Hero_Element hero = CData_Hero.GetInstance().GetValue_ByID(heroId);
        if (hero.GetError() || string.IsNullOrEmpty(hero.m_HeroUISound))
            return;
        DestoryMusic();
        m_RoleMusic = MusicPlayer.StartPlayMusic(hero.m_HeroUISound, false, 1.0f);
    }

    public void DestoryMusic()
    {
        if (m_RoleMusic)
        {
            MusicPlayer.DestoryMusic(m_RoleMusic);
            m_RoleMusic = null;
        }
    }

    void OpenPlayerHead(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRFRAME_PlAYERHEAD);
    }

    void OpenMail(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_SYSMAIL);
    }

    /// <summary>
    /// Asks for the rank list's own first tab (power) as its tabs do; the reply opens the list (GameAllEx.GetRankRet).
    /// </summary>
    void OpenRank(GameObject go)
    {
        Mgr.UI.GetPanel<CCommonRankList>(FrameID.FRAME_COMMONRANKLIST).SendGetRankInfoMsg((byte)(CCommonRankList.RankType.RT_AllPower - 2));
    }

    void OpenRecharge(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_RECHARGEVIP);
    }

    void OpenFirstRecharge(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_RECHARGEFIRST);
    }

    void OpenHallFame(GameObject go)
    {
        Mgr.UI.GetPanel<CHallFame>(FrameID.FRAME_HALLFAME).SendGetHallFameInfoMsg();
    }

    void OpenGrowFund(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRFRAME_GROWFUND);
    }

    void OpenSevenDay(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_SEVENDAYACT);
    }

    void OpenTurnTable(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_BUSSHOTTURNTABLE);
    }

    void OpenDayRecharge(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_BUSACDAYRECHARGE);
    }

    void OpenNewServerActivity(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_NEWSERVERACTIVITY);
    }

    void OpenRechargeGift(GameObject go)
    {
        Mgr.UI.Active(FrameID.UI_RechargeGiftNew);
    }

    void OpenMonthCard(GameObject go)
    {
        Mgr.UI.Active(FrameID.UI_MonthCard);
    }

    void OpenFestivalActivity(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_FESTIVALACTIVITY);
    }

    void OpenBusAct(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_BUSINESSACT);
    }

    void OpenChat(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_CREATEPLAERCHAT, CreatePlayerChat.ChatType.PrivateChat);
    }

    void OpenPvp(GameObject go)
    {
        ShowFightPlace();
    }

    void OpenWar(GameObject go)
    {
        ShowWar();
    }

    void OpenBar(GameObject go)
    {
        ShowBar();
    }

    void OpenShop(GameObject go)
    {
        UISceneLoading.Instance.StartLoadScene(UISceneLoading.Instance.ShopScene, true, OnSwitchComplete);
    }

    void OpenFriend(GameObject go)
    {
        Mgr.UI.Active(FrameID.UI_Friend);
    }

    void OpenUnion(GameObject go)
    {
        if (FunctionOpenLvl.CheckIsOpen(FunctionOpenLvl.PanelName.PN_ArmyGroup))
        {
            // The union list (or, for a member, the union hall it passes on to) shows the answer.
            Mgr.UI.Active(FrameID.FRAME_UNION, null, true, eUIPrioType.Prio_Default);
            GameAllEx.Instance.SendUnionInfoMsg();
        }
    }

    void OpenLead(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_ROlEFRAME, eRoleFrameSubType.Type_Suit);
    }

    void OpenGun(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_GUNSKILLMAIN);
    }

    void OpenSummon(GameObject go)
    {
        if (FunctionOpenLvl.CheckIsOpen(FunctionOpenLvl.PanelName.PN_Summon))
            Mgr.UI.Active(FrameID.FRAME_SUMMON);
    }

    void OpenBag(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_BAG);
    }

    void OpenTask(GameObject go)
    {
        if (UnitySystemConf.SystemData.m_ucNowOrdinaryMapID == 1 && UnitySystemConf.SystemData.m_ucNowOrdinaryEctypeIndex < 10)
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10084);
            return;
        }
        Mgr.UI.Active(FrameID.TASK_FRAME);
    }

    /// <summary>
    /// Folds or unfolds the button menu.
    /// </summary>
    void MainListButton(GameObject go)
    {
        UIPlayTween[] playTweens = m_UIinfo.m_Button_MainCity.GetComponents<UIPlayTween>();
        foreach (UIPlayTween playTween in playTweens)
            playTween.Play(true);
        m_mainlistOpend = !m_mainlistOpend;
        RefreshMainListRed();
    }
    #endregion
}

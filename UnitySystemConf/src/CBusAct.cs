/*
 * Runs a singleton activity screen: a list of activity tabs, with one sub-panel open at a time for
 * the selected tab. On activation, Creat fills the list in this order: the open rows of the
 * activity table, then a limit-charge tab from the holiday table, then exchange-shop tabs from the
 * player's shop list. It then selects the tab whose ID is 1 and refreshes the red dots, and Update
 * finishes base activation one frame later. Selecting a tab restyles every tab, closes all
 * sub-panels through ClearActUI and opens the panel that ShowUI maps to it. The row dictionaries
 * and limit-charge fields are the shared state that OnBtnClose destroys and empties on exit.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

class CBusAct : UIBasePanel
{
    #region 初始化

    /// <summary>
    /// Set by ActiveComplete and consumed once by Update.
    /// </summary>
    private bool bNextFrame = false;

    // 本系统使用公共界面
    public static CBusAct busAct = null;

    /// <summary>
    /// Unselected sprite name for a tab frame; the selected look uses the same name with "a"
    /// appended.
    /// </summary>
    string strKeyBG = "everydaymark_10017";
    /// <summary>
    /// Semicolon-separated day thresholds from the PayRewardDay parameter, parsed lazily by
    /// GetItemInfosByDay and kept for later calls.
    /// </summary>
    public List<int> Daylist = new List<int>();
    
    /// <summary>
    /// Values match the WellID column of the activity table; OnBtnCloose casts a tab's stored
    /// WellID to this enum before ShowUI and CheckGanGetRewardByType switch on it.
    /// </summary>
    public enum ActType
    {
        AT_Null = 0,            // 无效按钮
        AT_sign = 1,            // 签到           
        AT_cash = 2,            // 限时充值（周礼包）
        AT_recharge = 3,        // 每日充值（节日活动）
        AT_VIP = 4,             // VIP签到
        AT_YongYe = 5,          // 永夜之战
        AT_CodeKey = 6,         // 礼包码
        AT_VIPSingle = 7,       // VIP单笔充值优惠
        AT_ShootTurntable = 8,  // 射击转盘
        AT_Achievement = 9,     // 成就奖励
        AT_Share = 10,          // 分享游戏
    }

    public enum BusActWellType
    {
        BAW_cash = 1,           // 限时充值（周礼包）
        BAW_recharge = 2,       // 每日充值（节日活动）
        BAW_YongYe = 3,         // 永夜周查
        BAW_VIP = 4,            // VIP优惠查
    }
    public CBusAct(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
	{
        busAct = this;
        bHistory = true;
        bFullScreenUI = true;
    }
  
    
    public override void Active(object arg)
    {
        base.Active(arg);
    }
    protected override void ActiveComplete()
    {
        // Base completion is not called here; the flag below hands it to Update.
        Creat();
        bNextFrame = true;
    }
    public override void Update()
    {
        base.Update();
        // ActiveComplete is deferred to the frame after Creat, so the base completion runs from
        // Update once the tabs exist. The flag is cleared so it runs only once per activation.
        if (bNextFrame == false)
        {
            return;
        }
        bNextFrame = false;
        base.ActiveComplete();
    }

    public override Component GetGuideComponent( string id , string name )
    {
        // Ignores id and name: whenever the month reward list has a non-null first item, that
        // item's component is returned for the guide, otherwise the base lookup decides.
        if( CreatMonthReward.m_CreatMonthReward.m_ItemList.Count > 0 && CreatMonthReward.m_CreatMonthReward.m_ItemList[ 0 ] != null )
        {
            return CreatMonthReward.m_CreatMonthReward.m_ItemList[0].GetComponent<UI_MonthRewardItemUI>();
        }
        return base.GetGuideComponent( id , name );
    }
    
    #endregion


    #region 创建按钮

    /// <summary>
    /// 单例
    /// </summary>
    /// <returns></returns>
    public static CBusAct Instance()
    {
        // Lazy creation on first call; later calls return the same panel until something else
        // constructs a new one.
        if (CBusAct.busAct == null)
        {
            CBusAct.busAct = new CBusAct(FrameID.FRAME_BUSINESSACT, Enum_PrefabName.UI_BusAct, eUIPrioType.Prio_Default);
        }
        return CBusAct.busAct;
    }


    #region 屏幕自适应
    protected override void InitView()
    {
        // Caches the root object and its UI component; SetScreenAdapt and every tab builder depend
        // on m_GetBusActInfo being set here first.
        mUI_GetGetBusAct = FrameObj;
        m_GetBusActInfo = mUI_GetGetBusAct.GetComponent<UI_BusActUI>();
        SetScreenAdapt();
    }

    /// <summary>
    /// Original positions are captured once so each adaptation is applied to the starting layout
    /// rather than stacking. For example, a title at y 300 with a Y delta of 20 moves to 320, and
    /// calling again with the same delta still gives 320.
    /// </summary>
    bool bInitScreenAdapt = false;
    Vector3 m_TopTitleVec3;
    Vector3 m_Anchor_LeftVec3;
    Vector3 m_FramePosVec3;
    public override void SetScreenAdapt()
    {
        if (m_GetBusActInfo == null)
        {
            return;
        }
        ScreenAdapt sa = GUIRoot.Instance.GetScreenAdapt();
        if (sa.m_bUseFullScreen == false && (sa.m_bUseCameraFov == true))  //如果不是全屏并且使用镜头FOV 则以摄像机FOV 为准。
        {
            return;
        }


        // First call that passes the early returns records the untouched positions.
        if (bInitScreenAdapt == false)
        {
            bInitScreenAdapt = true;
            m_TopTitleVec3 = m_GetBusActInfo.m_TopTitle.transform.localPosition;
            m_Anchor_LeftVec3 = m_GetBusActInfo.m_Anchor_Left.transform.localPosition;
            m_FramePosVec3 = m_GetBusActInfo.m_FramePos.transform.localPosition;
        }

        // The title moves only vertically, while the left anchor and frame below move only
        // horizontally.
        float x = m_TopTitleVec3.x;
        float y = m_TopTitleVec3.y + sa.m_fAdaptDeltaY;
        float z = m_TopTitleVec3.z;
        m_GetBusActInfo.m_TopTitle.transform.localPosition = new Vector3(x, y, z);

        x = m_Anchor_LeftVec3.x + sa.m_fAdaptDeltaX;
        y = m_Anchor_LeftVec3.y;
        z = m_Anchor_LeftVec3.z;
        m_GetBusActInfo.m_Anchor_Left.transform.localPosition = new Vector3(x, y, z);

        x = m_FramePosVec3.x + sa.m_fAdaptDeltaX;
        y = m_FramePosVec3.y;
        z = m_FramePosVec3.z;
        m_GetBusActInfo.m_FramePos.transform.localPosition = new Vector3(x, y, z);
    }
    #endregion

    /// <summary>
    /// 创建按钮
    /// </summary>
    public void Creat()
    {
        // Button sound is off here because OnBtnClose plays the back sound itself when called from
        // a click.
        UIEventListener.Get(m_GetBusActInfo.m_Button_close).bPlayBtnMusic = false;
        UIEventListener.Get(m_GetBusActInfo.m_Button_close).onClick = OnBtnClose;
     
        ShowBtnUI();
        // Selects the first tab whose stored WellID is 1, which is AT_sign; if no such tab was
        // created, no tab starts selected.
        foreach (var item in m_GetBusACTBtnInfos)
        {
            if (item.Value == 1)
            {
                OnBtnCloose(item.Key);
                break;
            }
        }
        UI_CityMainLogic.Instance().MoveMoneyInfo(mUI_GetGetBusAct.transform);
        // Red dots are refreshed after all tabs exist, since it walks the tab dictionaries.
        CheckGanGetReward();
    }

    public override void DeActive()
    {
        base.DeActive();
    }

    /// <summary>
    /// 关闭按钮
    /// </summary>
    /// <param name="go"></param>
    public void OnBtnClose(GameObject go)
    {
        // A null argument means a call from code rather than a click, so no back sound is played.
        if (go != null)
        {
            MusicPlayer.StartPlayMusic(
    CTools.Instance().GetMusicNameByType(BtnMusicType.BtnMusic_back), false, 1f, true);
        }
        // Order matters: tab rows and sub-panels are removed and the limit-charge row destroyed
        // before the panel deactivates and the city screen pops one step.
        ClearBusActInfos();
        ClearBusActInfos_Shop();
        ClearActUI();
        UnityEngine.Object.Destroy(this.m_BusLimitChargeObj);
        this.m_BusLimitChargeObj = null;
        DeActive();
        UI_CityMainLogic.Instance().PopOutStep(1);
    }

    /// <summary>
    /// Returns item ID to amount for one reward row, chosen by how many days the server has been
    /// open.
    /// </summary>
    public Dictionary<int, int> GetItemInfosByDay(int BusActWellIndex, int nSlkID)
    {
        // Threshold list is loaded only while empty; if the parameter row is missing it stays
        // empty and loading is retried on the next call. Each entry goes through int.Parse, so a
        // non-numeric entry throws.
        if (Daylist.Count == 0)
        {
            CData_ParameterConfig_Element element = CData_ParameterConfig.GetInstance().GetValue_ByIndex("PayRewardDay");
            if (!element.GetError())
            {
                Daylist.Clear();
                string[] Arrary = element.m_Value.Split(';');
                for (int i = 0; i < Arrary.Length; i++)
                {
                    Daylist.Add(int.Parse(Arrary[i]));
                }
            }
        }

        Dictionary<int, int> list = new Dictionary<int, int>();
        CData_BusActWell_Element element_well = CData_BusActWell.GetInstance().GetValue_ByWellTypeAndWellID(BusActWellIndex, nSlkID);
        // No matching row gives an empty dictionary.
        if (element_well.GetError())
        {
            return list;
        }
        int DayNums = CTools.Instance().GetOpenServerDayNums();

        // Duplicate item IDs within a set keep the first amount; later ones are skipped, not
        // summed. The diamond amount is stored under key 50 only when nonzero and key 50 is not
        // already an item.
        list.Add(element_well.m_ItemID1, element_well.m_ItemNum1);
        if (!list.ContainsKey(element_well.m_ItemID2))
        {
            list.Add(element_well.m_ItemID2, element_well.m_ItemNum2);
        }
        if (!list.ContainsKey(element_well.m_ItemID3))
        {
            list.Add(element_well.m_ItemID3, element_well.m_ItemNum3);
        }
        int nMoney = element_well.m_WellDiamond;
        if ((nMoney != 0) && (!list.ContainsKey(50)))
        {
            list.Add(50, nMoney);
        }

        // Tiers are tested from the highest threshold down and need at least four thresholds. For
        // example, with thresholds 1;8;15;22 and day 16: 16 > 22 fails, 16 > 15 passes, so the W3
        // set replaces the base set. With day 5 nothing passes and the base set is returned.
        if (Daylist.Count >= 4)
        {
            if (DayNums > Daylist[3])
            {
                list.Clear();
                list.Add(element_well.m_W4ItemID1, element_well.m_W4ItemNum1);
                if (!list.ContainsKey(element_well.m_W4ItemID2))
                {
                    list.Add(element_well.m_W4ItemID2, element_well.m_W4ItemNum2);
                }
                if (!list.ContainsKey(element_well.m_W4ItemID3))
                {
                    list.Add(element_well.m_W4ItemID3, element_well.m_W4ItemNum3);
                }
                nMoney = element_well.m_W4WellDiamond;
                if ((nMoney != 0) && (!list.ContainsKey(50)))
                {
                    list.Add(50, nMoney);
                }
                return list;
            }
            if (DayNums > Daylist[2])
            {
                list.Clear();
                list.Add(element_well.m_W3ItemID1, element_well.m_W3ItemNum1);
                if (!list.ContainsKey(element_well.m_W3ItemID2))
                {
                    list.Add(element_well.m_W3ItemID2, element_well.m_W3ItemNum2);
                }
                if (!list.ContainsKey(element_well.m_W3ItemID3))
                {
                    list.Add(element_well.m_W3ItemID3, element_well.m_W3ItemNum3);
                }
                nMoney = element_well.m_W3WellDiamond;
                if ((nMoney != 0) && (!list.ContainsKey(50)))
                {
                    list.Add(50, nMoney);
                }
                return list;
            }
            // The W2 branch has no early return, but it reaches the same final return with the W2
            // set in place.
            if (DayNums > Daylist[1])
            {
                list.Clear();
                list.Add(element_well.m_W2ItemID1, element_well.m_W2ItemNum1);
                if (!list.ContainsKey(element_well.m_W2ItemID2))
                {
                    list.Add(element_well.m_W2ItemID2, element_well.m_W2ItemNum2);
                }
                if (!list.ContainsKey(element_well.m_W2ItemID3))
                {
                    list.Add(element_well.m_W2ItemID3, element_well.m_W2ItemNum3);
                }
                nMoney = element_well.m_W2WellDiamond;
                if ((nMoney != 0) && (!list.ContainsKey(50)))
                {
                    list.Add(50, nMoney);
                }
            }
        }
        return list;
    }

    /// <summary>
    /// Looks up the row of well type 1 and allows buying when its buy VIP limit is at or below the
    /// player's VIP level; a missing row gives false.
    /// </summary>
    public bool IsVIPCanBuy(int nSlkID)
    {
        bool bResult = false;
        CData_BusActWell_Element element_well = CData_BusActWell.GetInstance().GetValue_ByWellTypeAndWellID(1, nSlkID);
        if (!element_well.GetError() && element_well.m_BuyVipLimit <= UnitySystemConf.SystemData.m_ucVipLv)
        {
            bResult = true;
        }
        return bResult;
    }

    /// <summary>
    /// Same check as IsVIPCanBuy but with the view VIP limit and a caller-chosen well type.
    /// </summary>
    public bool IsVIPCanSee(int nType, int nSlkID)
    {
        bool bResult = false;
        CData_BusActWell_Element element_well = CData_BusActWell.GetInstance().GetValue_ByWellTypeAndWellID(nType, nSlkID);
        if (!element_well.GetError() && element_well.m_ViewVipLimit <= UnitySystemConf.SystemData.m_ucVipLv)
        {
            bResult = true;
        }
        return bResult;
    }

    /// <summary>
    /// Count of rows already placed in the list; each new row is placed 110 units lower, so the
    /// third row (count 2) is offset by 220.
    /// </summary>
    int m_nBusActInfoInfoNum = 0;
    UI_BusActUI m_GetBusActInfo = null;
    /// <summary>
    /// Holds the component of whichever row was built last; each builder overwrites it.
    /// </summary>
    private static UI_BusActInfoUI m_uiBusActInfo;
    public GameObject mUI_GetGetBusAct = null;
    public GameObject m_BusLimitChargeObj = null;
    public GameObject m_BusLimitChargeBtn = null;
    /// <summary>
    /// Row root to WellID for activity tabs, used for destroying rows and finding their red dots.
    /// </summary>
    public Dictionary<GameObject, int> m_GetBusACTInfos = new Dictionary<GameObject, int>();
    /// <summary>
    /// Button to WellID for activity tabs, used for selection and restyling. The limit-charge tab
    /// is kept only in the two fields above, not in these dictionaries.
    /// </summary>
    public Dictionary<GameObject, int> m_GetBusACTBtnInfos = new Dictionary<GameObject, int>();
    /// <summary>
    /// Shop rows and shop buttons map to shop type; they are cleared separately by
    /// ClearBusActInfos_Shop.
    /// </summary>
    public Dictionary<GameObject, int> m_GetBusACTInfos_Shop = new Dictionary<GameObject, int>();
    public Dictionary<GameObject, int> m_GetBusACTBtnInfos_Shop = new Dictionary<GameObject, int>();
    public void ShowBtnUI()
    {
        // WellID to WellIndex for every open row; Add throws if two open rows share a WellID.
        Dictionary<int, int> BusActInfos = new Dictionary<int, int>();
        // Reset so that the rows built below are positioned from the top of the list.
        m_nBusActInfoInfoNum = 0;
        Dictionary<int, CData_BusAct_Element> mData = CData_BusAct.GetInstance().GetAll();
        foreach (var pair in mData.Values)
        {
            if (pair.m_IsOpen == 0)
            {
                continue;
            }
            BusActInfos.Add(pair.m_WellID, pair.m_WellIndex);
        }

        if (BusActInfos.Count > 0)
        {
            List<KeyValuePair<int, int>> sortList = new List<KeyValuePair<int, int>>(BusActInfos);
            // Tabs are ordered by ascending WellIndex; List.Sort is not stable, so equal indexes
            // have no fixed order.
            sortList.Sort(
                (KeyValuePair<int, int> s1, KeyValuePair<int, int> s2)=>
                {
                    return s1.Value.CompareTo(s2.Value);
                }
                );
            foreach (var pair in sortList)
            {
                // The VIP tab is hidden while the iOS review flag is set.
                if (InitServerConfig.bIosReview && pair.Key == (uint)CBusAct.ActType.AT_VIP)
                    continue;
                // Key 3 (the number of BusActWellType.BAW_YongYe) is AT_recharge: the recharge gifts
                // tab shows only in a week of NewServerDate, as the time-left mark in AddBtnUI.
                if (pair.Key == (uint)BusActWellType.BAW_YongYe)
                {
                    if (Mgr.UI.GetPanel<CNewServerActivity>(FrameID.FRAME_NEWSERVERACTIVITY).IsInWeek() == false)
                    {
                        continue;
                    }
                }
                // Days since the character was created, counting the creation day as day 1, using
                // an 18000 argument for the day boundary; the shooting wheel tab is shown only on
                // days 1 and 2.
                UnitySystemConf.SystemData.m_iCreateDayNum = CTools.Instance().GetDayInterval(UnitySystemConf.SystemData.m_uiCreateTime, CTools.Instance().GetSeverTime(), 18000) + 1;
                if (UnitySystemConf.SystemData.m_iCreateDayNum > 2 && pair.Key == (uint)CBusAct.ActType.AT_ShootTurntable)
                {
                    continue;
                }

                AddBtnUI(pair.Key);
            }
        }
        // Limit-charge and exchange-shop rows always follow the sorted activity tabs.
        AddLimitChargeBtnUI();
        AddExchangeShop();
    }

    private void AddExchangeShop()
    {
        // A shop becomes a tab only if it has an open-time row, has an ID below 100, and
        // IsActShopOpen reports it open.
        for (int i = 0; i < UnitySystemConf.SystemData.m_ActShopListInfo.Count; i++)
        {
            int nShopID = UnitySystemConf.SystemData.m_ActShopListInfo[i].m_ucShopID;
            CData_ShopActiveOpenTime_Element element = CData_ShopActiveOpenTime.GetInstance().GetValue_ByShopType(nShopID);
            if (element.GetError())
            {
                continue;
            }
            if (UnitySystemConf.SystemData.m_ActShopListInfo[i].m_ucShopID >= 100)
            {
                continue;
            }
            else
            {
                if (CTools.Instance().IsActShopOpen(nShopID))
                {
                    AddExchangeShopBtnUI(nShopID);
                }
            }
        }
    }

    private void AddExchangeShopBtnUI(int nSlkID)
    {
        CData_ShopActiveOpenTime_Element element = CData_ShopActiveOpenTime.GetInstance().GetValue_ByShopType(nSlkID);
        if (element.GetError())
        {
            return;
        }
        GameObject go = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_BusActInfo);
        m_uiBusActInfo = go.GetComponent<UI_BusActInfoUI>();
        go.transform.parent = m_GetBusActInfo.m_Panel_list.transform;
        go.transform.localScale = Vector3.one;
        // Placement uses the list panel's world x and this row's own y shifted down by the current
        // row count times 110.
        go.transform.localPosition = new Vector3(m_GetBusActInfo.transform.position.x, go.transform.position.y - m_nBusActInfoInfoNum * 110, 0);
        m_nBusActInfoInfoNum++;
        go.SetActive(true);
        // The time-left label is filled with today's local date, for example 2-digit-free values
        // such as year-month-day without zero padding.
        m_uiBusActInfo.m_Label_BusActTimeLeft.text = DateTime.Now.Year + "-" + DateTime.Now.Month + "-" + DateTime.Now.Day;
        m_uiBusActInfo.m_Label_BusActInfo.text = element.m_ShopName;
        m_uiBusActInfo.m_Background_BusActInfo.spriteName = element.m_ShopPicture;
        m_uiBusActInfo.m_Sprite_BusActTimeLeftBG.gameObject.SetActive(true);
        m_GetBusACTInfos_Shop.Add(go, element.m_ShopType);
        m_GetBusACTBtnInfos_Shop.Add(m_uiBusActInfo.m_Button_BusActInfo, element.m_ShopType);
        UIEventListener.Get(m_uiBusActInfo.m_Button_BusActInfo).onClick = OnBtnCloose_Shop;
    }

    /// <summary>
    /// Resets every tab, including limit-charge and shop tabs, to the unselected look: clickable
    /// again, base frame sprite, arrow hidden. Selection handlers call it before marking their own
    /// tab.
    /// </summary>
    private void ShoeUnBtn()
    {
        if (m_BusLimitChargeBtn != null)
        {
            m_BusLimitChargeBtn.collider.enabled = true;
            UISprite temp_sp_frame_limit = m_BusLimitChargeBtn.transform.parent.FindChild("Sprite_SelFrame").GetComponent<UISprite>();
            GameObject temp_go_arr_limit = m_BusLimitChargeBtn.transform.parent.FindChild("Sprite_SelArr").gameObject;
            if (temp_sp_frame_limit != null)
            {
                temp_sp_frame_limit.spriteName = this.strKeyBG;
            }
            if (temp_go_arr_limit != null)
            {
                temp_go_arr_limit.SetActive(false);
            }
        }
        foreach (var pair in m_GetBusACTBtnInfos)
        {
            pair.Key.collider.enabled = true;
            UISprite temp_sp_frame = pair.Key.transform.parent.FindChild("Sprite_SelFrame").GetComponent<UISprite>();
            GameObject temp_go_arr = pair.Key.transform.parent.FindChild("Sprite_SelArr").gameObject;
            if (temp_sp_frame != null)
            {
                temp_sp_frame.spriteName = this.strKeyBG;
            }
            if (temp_go_arr != null)
            {
                temp_go_arr.SetActive(false);
            }
        }

        foreach (var pair in m_GetBusACTBtnInfos_Shop)
        {
            pair.Key.collider.enabled = true;
            UISprite temp_sp_frame = pair.Key.transform.parent.FindChild("Sprite_SelFrame").GetComponent<UISprite>();
            GameObject temp_go_arr = pair.Key.transform.parent.FindChild("Sprite_SelArr").gameObject;
            if (temp_sp_frame != null)
            {
                temp_sp_frame.spriteName = strKeyBG;
            }
            if (temp_go_arr != null)
            {
                temp_go_arr.SetActive(false);
            }
        }
    }

    public void OnBtnCloose_Shop(GameObject go)
    {
        // The clicked button must be a shop tab; other buttons are not keys here.
        int nID = m_GetBusACTBtnInfos_Shop[go];
        // All sub-panels are closed first so that the exchange shop opened next is the only one
        // showing.
        ClearActUI();
        Mgr.UI.Active(FrameID.FRAME_BUSEXCHANGESHOP, nID, true);
        Mgr.UI.GetPanel<CBusExchangeShop>(FrameID.FRAME_BUSEXCHANGESHOP).SendGetActShopInfo(nID);
        ShoeUnBtn();
        // The selected tab's collider is turned off so it cannot be clicked again until another
        // tab resets it.
        go.collider.enabled = false;
        UISprite temp_sp_frame = go.transform.parent.FindChild("Sprite_SelFrame").GetComponent<UISprite>();
        GameObject temp_go_arr = go.transform.parent.FindChild("Sprite_SelArr").gameObject;
        if (temp_sp_frame != null)
        {
            temp_sp_frame.spriteName = this.strKeyBG + "a";
        }
        if (temp_go_arr != null)
        {
            temp_go_arr.SetActive(true);
        }
    }

    public void CheckGanGetReward()
    {
        // Nothing to update before InitView has cached the UI.
        if (m_GetBusActInfo == null)
        {
            return;
        }

        foreach (var pair in m_GetBusACTInfos)
        {
            // Each row's red dot sits at the child path m_uipos/m_Sprite_Point and is shown when
            // its activity reports a reward.
            UISprite TempUISprite = pair.Key.transform.FindChild("m_uipos/m_Sprite_Point").GetComponent<UISprite>();
            if (TempUISprite != null)
            {
                TempUISprite.gameObject.SetActive(CheckGanGetRewardByType((ActType)pair.Value));
            }
        }
        if (m_BusLimitChargeObj != null)
        {
            bool bRes = Mgr.UI.GetPanel<CBusLimitCharge>(FrameID.FRAME_BUSLIMITCHARGE).IsCanGetReward();
            UISprite TempUISprite = this.m_BusLimitChargeObj.transform.FindChild("m_uipos/m_Sprite_Point").GetComponent<UISprite>();
            if (TempUISprite != null)
            {
                TempUISprite.gameObject.SetActive(bRes);
            }
        }
    }

    /// <summary>
    /// Types with no case or an empty case, such as the code key, VIP, VIP single, achievement and
    /// share, always report false.
    /// </summary>
    public bool CheckGanGetRewardByType(ActType eType)
    {
        bool bRes = false;
        switch (eType)
        {
            case ActType.AT_sign:
                bRes = CheckMonthRewardRedPoint();
                break;
            case ActType.AT_CodeKey:
                break;
            case ActType.AT_cash:
                bRes = CBusActWell.Instance().IsCanGetReward();
                break;
            case ActType.AT_recharge:
                bRes = CBusActFestival.Instance().IsCanGetReward();
                break;
            case ActType.AT_VIP:
                break;
            case ActType.AT_YongYe:
                bRes = CBusActChallenge.Instance().IsCanGetReward();
                break;
            case ActType.AT_ShootTurntable:
                // The shooting wheel shows a dot while fewer than 6 shots have been used.
                bRes = SystemGlobal.m_activity.m_ucActShootTimes < 6;
                break;
            case ActType.AT_VIPSingle:
                break;

        }
        return bRes;
    }


    private void AddLimitChargeBtnUI()
    {
        // Without holiday row type 3 no limit-charge tab is built, and m_BusLimitChargeObj stays
        // as it was.
        CData_HolidayDate_Element element = CData_HolidayDate.GetInstance().GetValue_ByType(3); //3表示为限时充值
        if (element.GetError())
        {
            return;
        }
        GameObject go = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_BusActInfo);
        m_uiBusActInfo = go.GetComponent<UI_BusActInfoUI>();
        go.transform.parent = m_GetBusActInfo.m_Panel_list.transform;
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = new Vector3(m_GetBusActInfo.transform.position.x, go.transform.position.y - m_nBusActInfoInfoNum * 110, 0);
        m_nBusActInfoInfoNum++;
        go.SetActive(true);
        m_uiBusActInfo.m_Sprite_BusActTimeLeftBG.gameObject.SetActive(true);
        m_uiBusActInfo.m_Label_BusActTimeLeft.text = DateTime.Now.Year + "-" + DateTime.Now.Month + "-" + DateTime.Now.Day;
        m_uiBusActInfo.m_Label_BusActInfo.text = element.m_HolidayTitle;
        // Kept outside the dictionaries, so OnBtnCloose recognises this button by reference and
        // OnBtnClose destroys the row on its own.
        this.m_BusLimitChargeObj = go;
        this.m_BusLimitChargeBtn = m_uiBusActInfo.m_Button_BusActInfo;
        m_uiBusActInfo.m_Background_BusActInfo.spriteName = element.m_HolidayName;
        UIEventListener.Get(m_uiBusActInfo.m_Button_BusActInfo).onClick = OnBtnCloose;
    }
    /// <summary>
    /// 创建按钮
    /// </summary>
    /// <param name="nSlkID">按钮类型</param>
    public void AddBtnUI(int nSlkID)
    {
        CData_BusAct_Element element = CData_BusAct.GetInstance().GetValue_ByWellID(nSlkID);
        if (element.GetError())
        {
            return;
        }
        GameObject go = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_BusActInfo);
        m_uiBusActInfo = go.GetComponent<UI_BusActInfoUI>();
        go.transform.parent = m_GetBusActInfo.m_Panel_list.transform;
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = new Vector3(m_GetBusActInfo.transform.position.x, go.transform.position.y - m_nBusActInfoInfoNum * 110, 0);
        m_nBusActInfoInfoNum++;
        go.SetActive(true);
        m_uiBusActInfo.m_Label_BusActTimeLeft.text = DateTime.Now.Year + "-" + DateTime.Now.Month + "-" + DateTime.Now.Day;
        // The time-left background is shown only for WellID 3 (the number shared by BAW_YongYe and
        // AT_recharge) and for the shooting wheel.
        m_uiBusActInfo.m_Sprite_BusActTimeLeftBG.gameObject.SetActive(
            (nSlkID == (uint)CBusAct.BusActWellType.BAW_YongYe) || (nSlkID == (uint)CBusAct.ActType.AT_ShootTurntable));
        m_uiBusActInfo.m_Label_BusActInfo.text = element.m_WellName;
        m_uiBusActInfo.m_Background_BusActInfo.spriteName = element.m_ActivityPicture;
        m_GetBusACTInfos.Add(go, element.m_WellID);
        m_GetBusACTBtnInfos.Add(m_uiBusActInfo.m_Button_BusActInfo, element.m_WellID);
        UIEventListener.Get(m_uiBusActInfo.m_Button_BusActInfo).onClick = OnBtnCloose;
    }

    /// <summary>
    /// Selects the shooting wheel tab if it was created; when ShowBtnUI filtered it out, nothing
    /// happens.
    /// </summary>
    public void ClooseShoot()
    {
        foreach (var pair in m_GetBusACTBtnInfos)
        {
            if (pair.Value == (uint)CBusAct.ActType.AT_ShootTurntable)
            {
                OnBtnCloose(pair.Key);
                break;
            }
        }
    }

    /// <summary>
    /// Opens the limit-charge panel without changing which tab looks selected.
    /// </summary>
    private void OnLimitChargeBtnCloose(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_BUSLIMITCHARGE);
    }

    /// <summary>
    /// 选择按钮
    /// </summary>
    /// <param name="go"></param>
    public void OnBtnCloose(GameObject go)
    {

        ShoeUnBtn();
        go.collider.enabled = false;
        UISprite temp_sp_frame = go.transform.parent.FindChild("Sprite_SelFrame").GetComponent<UISprite>();
        GameObject temp_go_arr = go.transform.parent.FindChild("Sprite_SelArr").gameObject;
        if (temp_sp_frame != null)
        {
            temp_sp_frame.spriteName = this.strKeyBG + "a";
        }
        if (temp_go_arr != null)
        {
            temp_go_arr.SetActive(true);
        }

        // The limit-charge tab returns here, before the dictionary lookup below, because its
        // button is not a key in m_GetBusACTBtnInfos.
        if (m_BusLimitChargeBtn == go)
        {
            Mgr.UI.Active(FrameID.FRAME_BUSLIMITCHARGE);
            return;
        }
        // The stored WellID is cast to ActType, so a table ID with no ShowUI case opens nothing.
        int nID = m_GetBusACTBtnInfos[go];
        ShowUI((ActType)nID);
    }
    /// <summary>
    /// 清除UI
    /// </summary>
    public void ClearBusActInfos()
    {
        foreach (var pair in m_GetBusACTInfos)
        {
            // Only row roots are destroyed; the button entries are children of those rows, so
            // clearing the button map just drops references.
            UnityEngine.Object.Destroy(pair.Key);
        }

        m_GetBusACTInfos.Clear();
        m_GetBusACTBtnInfos.Clear();
    }

    /// <summary>
    /// 清除UI
    /// </summary>
    public void ClearBusActInfos_Shop()
    {
        foreach (var pair in m_GetBusACTInfos_Shop)
        {
            UnityEngine.Object.Destroy(pair.Key);
        }

        m_GetBusACTInfos_Shop.Clear();
        m_GetBusACTBtnInfos_Shop.Clear();
    }


    /// <summary>
    /// Closes every sub-panel without checking which one is open, so it can be called before
    /// opening any of them.
    /// </summary>
    public void ClearActUI()
    {
        Mgr.UI.GetPanel<CreatMonthReward>(FrameID.FRFRAME_MONTHREWARD).OnClose();
        CBusActWell.Instance().Close();
        CBusActFestival.Instance().Close();
        CBusActVIP.Instance().Close();
        CBusActChallenge.Instance().Close();
        Mgr.UI.GetPanel<CBusExchangeShop>(FrameID.FRAME_BUSEXCHANGESHOP).Close();
        Mgr.UI.GetPanel<CBusPresentCode>(FrameID.FRAME_BUSPRESENTCODE).Close();
        Mgr.UI.GetPanel<CBusActVIPSingleGift>(FrameID.FRAME_BUSINESSACTSINGLEGIFT).Close();
        Mgr.UI.GetPanel<CBusShotTurntable>(FrameID.FRAME_BUSSHOTTURNTABLE).Close();
        Mgr.UI.GetPanel<CBusAchievement>(FrameID.FRAME_BUSACHIEVEMENT).Close();
        Mgr.UI.GetPanel<CBusLimitCharge>(FrameID.FRAME_BUSLIMITCHARGE).Close();
        Mgr.UI.GetPanel<CBusActShare>(FrameID.FRAME_BUSACTSHARE).Close();

    }

    /// <summary>
    /// 跳转到对应窗口
    /// </summary>
    /// <param name="eType">按钮类型</param>
    public void ShowUI(ActType eType)
    {
        // Closing everything first keeps a single sub-panel open; AT_Null and any ID without a
        // case leave the area empty.
        ClearActUI();
        switch (eType)
        {
            case ActType.AT_sign:
                Mgr.UI.Active(FrameID.FRFRAME_MONTHREWARD);
                break;
            case ActType.AT_cash:
                Mgr.UI.Active(FrameID.FRAME_BUSINESSACTDAYWELL);
                break;
            case ActType.AT_recharge:
                Mgr.UI.Active(FrameID.FRAME_BUSINESSACTFESTIVAL);
                break;
            case ActType.AT_CodeKey:
                Mgr.UI.Active(FrameID.FRAME_BUSPRESENTCODE);
                break;
            case ActType.AT_VIP:
                Mgr.UI.Active(FrameID.FRAME_BUSINESSACTVIP);
                break;
            case ActType.AT_YongYe:
                Mgr.UI.Active(FrameID.FRAME_BUSINESSACTCHALLENGE);
                break;
            case ActType.AT_VIPSingle:
                Mgr.UI.Active(FrameID.FRAME_BUSINESSACTSINGLEGIFT);
                break;
            case ActType.AT_ShootTurntable:
                Mgr.UI.Active(FrameID.FRAME_BUSSHOTTURNTABLE);
                break;
            case ActType.AT_Achievement:
                Mgr.UI.Active(FrameID.FRAME_BUSACHIEVEMENT);
                break;
            case ActType.AT_Share:
                Mgr.UI.Active(FrameID.FRAME_BUSACTSHARE);
                break;
        }

    }

    #endregion

    #region  月签到红点逻辑

    /// <summary>
    /// Holds the server time from the last diamond re-sign check, converted to local time.
    /// </summary>
    private DateTime temp_time;
    
    /// <summary>
    /// The sign-in tab shows a dot when today is unsigned, a VIP double reward is unclaimed, or a
    /// diamond re-sign is worth offering.
    /// </summary>
    public bool CheckMonthRewardRedPoint()
    {
        if (CheckIsSigned()||
            CheckCanVIPReplacement()||
            CheckCanReplacementSigned())
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 检查今日是否还未签到
    /// </summary>
    public bool CheckIsSigned()
    {
        // Returns true when the sign flag is 0, meaning today has not been signed yet.
        if (SystemGlobal.m_activity.m_ucIsSign == 0)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 检查是否可以VIP补签
    /// </summary>
    public bool CheckCanVIPReplacement()
    {
        // Bit i of this mask is set when day i+1's double reward was taken. The loop reads the low
        // bit and then halves the mask. For example, with mask 5 (binary 101) and 3 signed days,
        // day 1 has bit 1 and is skipped, while day 2 has bit 0 and counts if the player's VIP
        // level reaches that day's nonzero VIP limit.
        UInt32 uiIsReceiveSignDouble = SystemGlobal.m_activity.m_uiIsReceiveSignDouble;
        for (int i = 0; i < (int)SystemGlobal.m_activity.m_ucSignCount; ++i)
        {
            CData_MonthReward_Element temp_element = CTools.Instance().GetValue_ByDays(i+1);
            if (uiIsReceiveSignDouble % 2 == 0 && UnitySystemConf.SystemData.m_ucVipLv >= temp_element.m_VipLimit && temp_element.m_VipLimit != 0)
            {
                return true;
            }
            uiIsReceiveSignDouble = uiIsReceiveSignDouble / 2;
        }
        return false;
    }
    /// <summary>
    /// 检查是否可以钻石补签
    /// </summary>
    /// <returns></returns>
    public bool CheckCanReplacementSigned()
    {
        // Server time is treated as seconds since the Unix epoch and converted to local time, so
        // the day of month follows the device's time zone.
        temp_time = new System.DateTime(1970, 1, 1).AddSeconds((double)UnitySystemConf.SystemData.m_uiServerTime).ToLocalTime();
        int FreeSignTimes = CData_Vip.GetInstance().GetValue_ByVipLv(UnitySystemConf.SystemData.m_ucVipLv).m_Retroactive;
        // Needs today signed and free re-signs remaining. Then the days missed after spending
        // every remaining re-sign must exceed the days left in the reward table. For example, day
        // 28 with 20 signed, 1 re-sign left and 30 rewards gives 28-20-1=7 > 2, so true; day 20
        // with 15 signed, 2 left and 30 rewards gives 3 > 10, so false.
        if (SystemGlobal.m_activity.m_ucIsSign > 0 &&
            FreeSignTimes - SystemGlobal.m_activity.m_ucRetroactiveSignCount > 0 &&
            temp_time.Day - SystemGlobal.m_activity.m_ucSignCount - (FreeSignTimes - SystemGlobal.m_activity.m_ucRetroactiveSignCount) >
            CData_MonthReward.GetInstance().GetAll().Count - temp_time.Day
            )
        {
            return true;
        }
        return false;
    }

    #endregion

}

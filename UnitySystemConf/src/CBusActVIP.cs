/*
 * Drives a panel that lists VIP-level gift packs (well type 4 of the activity well table), shows
 * the selected pack's items and price, and lets the player buy it or go to recharge. Creat binds
 * the view once and reads the VIP table size, then ShowUI rebuilds the row list through
 * RefVipIListInfo and AddUIListInfo and picks a pack through ShowVIPGift, which calls ShowVIPValue
 * for price and button state. Well IDs run one above VIP levels: well n is VIP level n - 1, and a
 * set flag at index n - 1 of m_ucBusActFlag[3] marks it bought. The static m_nCurVipPrivilegeNO
 * holds the shown level, shared by OnBtnBuy, the page buttons and ShowVIPGift. Update refreshes a
 * weekly countdown label about once a second.
 */
using LitJson;
using System;
using System.Collections.Generic;
using UnityEngine;

//商店
class CBusActVIP : UIBasePanel
{
    /// <summary>
    /// Set by every constructor call, so Instance() returns the most recently built panel and only
    /// builds one when none exists yet.
    /// </summary>
    public static CBusActVIP busActVIP;

    public CBusActVIP(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        busActVIP = this;
    }

    /// <summary>
    /// Count of rows placed by AddUIListInfo since the last refresh; it sets each row's x offset
    /// and its "Lv" label, and only rises for wells that resolved.
    /// </summary>
    private int m_nUIListInfoNum;
    private UI_BusActVIPGiftUI m_GetBusActVIPGiftInfo;
    public GameObject mUI_GetGetBusActVIPGift;
    /// <summary>
    /// Row root object to well ID; ClearUIListInfos destroys these roots on each refresh.
    /// </summary>
    public Dictionary<GameObject, int> m_GetAllVIPInfos = new Dictionary<GameObject, int>();
    public Dictionary<GameObject, int> m_GetAllVIPBtnInfos = new Dictionary<GameObject, int>();

    /// <summary>
    /// Fixed slot layouts for gifts with one, two and three items, keyed by slot index from 0;
    /// GetItemPosX and GetItemPosY read positions from them.
    /// </summary>
    public Dictionary<int, GameObject> m_VIPGiftType1 = new Dictionary<int, GameObject>();
    public Dictionary<int, GameObject> m_VIPGiftType2 = new Dictionary<int, GameObject>();
    public Dictionary<int, GameObject> m_VIPGiftType3 = new Dictionary<int, GameObject>();
    public List<GameObject> m_VIPGiftItems = new List<GameObject>();

    /// <summary>
    /// Item ID to count for the shown pack; entries with key 0 are skipped when icons are built.
    /// </summary>
    public Dictionary<int, int> ItemInfos = new Dictionary<int, int>();
    private string strDay = string.Empty;

    public Dictionary<GameObject, int> m_GetHasBuyInfos = new Dictionary<GameObject, int>();
    public Dictionary<GameObject, int> m_GetSelectInfos = new Dictionary<GameObject, int>();
    /// <summary>
    /// VIP level currently shown (well ID minus one). It is static, so the value outlives a rebuilt
    /// panel until ShowVIPGift or a page button changes it.
    /// </summary>
    private static int m_nCurVipPrivilegeNO = 12;

    static UI_BusActVIPGiftBagInfoUI m_uiVIPInfo;
    private float fTimeTemp = 0;

    /// <summary>
    /// Highest VIP level index; Creat replaces the default with the VIP table row count minus one,
    /// so a 13-row table gives 12.
    /// </summary>
    private int nVIPMax = 12;
    public override void Active(object arg)
    {
        base.Active(arg);
    }
    protected override void ActiveComplete()
    {
        Creat();
        base.ActiveComplete();
    }
    public static CBusActVIP Instance()
    {
        if (null == busActVIP)
        {
            busActVIP = new CBusActVIP(FrameID.FRAME_BUSINESSACTVIP, Enum_PrefabName.UI_BusActVIPGift, eUIPrioType.Prio_Default);
        }
        return busActVIP;
    }
    /// <summary>
    /// The block runs only before the frame is marked created, so the view binding, the "Day" label
    /// text and nVIPMax are read once, while ShowUI runs on every activation.
    /// </summary>
    public void Creat()
    {
        if (false == BeCreate)
        {
            mUI_GetGetBusActVIPGift = this.FrameObj;
            mUI_GetGetBusActVIPGift.transform.localPosition = new Vector3(16, 5, 0);
            m_GetBusActVIPGiftInfo = mUI_GetGetBusActVIPGift.GetComponent<UI_BusActVIPGiftUI>();

            CData_AttributeName_Element value = DataHelper.GetValue_ByIndex_AttributeName("Day");
            if (!value.GetError())
            {
                strDay = value.m_Name;
            }

            nVIPMax = CData_Vip.GetInstance().GetAll().Count - 1;
        }

        //默认显示自己的VIP信息
        ShowUI(0);
    }

    public override void DeActive()
    {
        base.DeActive();
    }

    /// <summary>
    /// Rebuilds the slot maps and the row list, then selects a pack. A nonzero nVipLv is a VIP
    /// level and is shown as well nVipLv + 1; with 0, the first level at or below the player's VIP
    /// level whose pack is not yet bought is chosen, and well 1 is the fallback when every such
    /// pack is bought.
    /// </summary>
    public void ShowUI(int nVipLv = 0)
    {
        // The slot maps are cleared first because Dictionary.Add would throw on the keys added
        // again on a later call.
        m_VIPGiftType1.Clear();
        m_VIPGiftType2.Clear();
        m_VIPGiftType3.Clear();
        m_VIPGiftType1.Add(0, m_GetBusActVIPGiftInfo.m_GameObject_GiftInfoItem1);
        m_VIPGiftType2.Add(0, m_GetBusActVIPGiftInfo.m_GameObject_GiftInfoItem21);
        m_VIPGiftType2.Add(1, m_GetBusActVIPGiftInfo.m_GameObject_GiftInfoItem22);
        m_VIPGiftType3.Add(0, m_GetBusActVIPGiftInfo.m_GameObject_GiftInfoItem31);
        m_VIPGiftType3.Add(1, m_GetBusActVIPGiftInfo.m_GameObject_GiftInfoItem32);
        m_VIPGiftType3.Add(2, m_GetBusActVIPGiftInfo.m_GameObject_GiftInfoItem33);

        RefVipIListInfo();

        UIEventListener.Get(m_GetBusActVIPGiftInfo.m_Button_GiftBuy).onClick = OnBtnBuy;
        UIEventListener.Get(m_GetBusActVIPGiftInfo.m_Button_GiftRecharge).onClick = OnBtnRecharge;

        if (nVipLv != 0)
        {
            ShowVIPGift(nVipLv + 1);
            RefSelect(nVipLv + 1);
        }
        else
        {
            bool bIsCanGetReward = false;
            for (int i = 0; i <= nVIPMax; i++)
            {
                // The flag is negated, so bBuyState is true when level i is still unbought.
                // Example: player VIP 3 with levels 0 and 1 bought stops at i = 2 and shows well
                // 3.
                bool bBuyState = !CTools.Instance().GetFlagStateForUShort(SystemGlobal.m_activity.m_ucBusActFlag[3], (ulong)i);

                if (i <= UnitySystemConf.SystemData.m_ucVipLv && bBuyState)
                {
                    ShowVIPGift(i + 1);
                    RefSelect(i + 1);
                    bIsCanGetReward = true;
                    break;
                }
            }

            if (!bIsCanGetReward)
            {
                ShowVIPGift(1);
                RefSelect(1);
            }
        }
    }

    /// <summary>
    /// Same scan as ShowUI without changing the view: true when any level from 0 up to the player's
    /// VIP level (capped by nVIPMax) still has an unbought pack.
    /// </summary>
    public bool IsCanGetReward()
    {
        bool bIsCanGetReward = false;
        for (int i = 0; i <= nVIPMax; i++)
        {
            bool bBuyState = !CTools.Instance().GetFlagStateForUShort(SystemGlobal.m_activity.m_ucBusActFlag[3], (ulong)i);

            if (i <= UnitySystemConf.SystemData.m_ucVipLv && bBuyState)
            {
                bIsCanGetReward = true;
                break;
            }
        }

        return bIsCanGetReward;
    }

    /// <summary>
    /// Closes the business-activity panel before opening the VIP recharge frame.
    /// </summary>
    public void OnBtnRecharge(GameObject go)
    {
        CBusAct cBusAct = Mgr.UI.GetPanel<CBusAct>(FrameID.FRAME_BUSINESSACT);
        cBusAct.OnBtnClose(null);

        Mgr.UI.Active(FrameID.FRAME_RECHARGEVIP, null, true, eUIPrioType.Prio_Default);
    }


    //购买一条
    public void OnBtnBuy(GameObject go)
    {
        // The request goes out only when the current level exists in the VIP table; the server is
        // asked for type 4 with well ID level + 1, so level 5 sends well 6.
        CData_Vip_Element vipinfo = CData_Vip.GetInstance().GetValue_ByVipLv(m_nCurVipPrivilegeNO);
        if (vipinfo.GetError())
        {
            return;
        }
        C2SMsgReqBusActReward cmd = new C2SMsgReqBusActReward();
        cmd.m_ucType = 4;
        cmd.m_ucWellID = (byte)(m_nCurVipPrivilegeNO + 1);
        AppInvoker.CallServer(1185, new object[] { cmd });
    }

    //添加VIP信息列表
    void AddUIListInfo(int nWellID)
    {
        CData_BusActWell_Element Info = CData_BusActWell.GetInstance().GetValue_ByWellTypeAndWellID(4, nWellID);
        if (Info.GetError())
        {
            return;
        }

        GameObject bag = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_BusActVIPGiftBagInfo, null) as GameObject;
        m_uiVIPInfo = bag.GetComponent<UI_BusActVIPGiftBagInfoUI>();

        bag.transform.parent = m_GetBusActVIPGiftInfo.m_Panel_Bag.transform;
        bag.transform.localScale = Vector3.one;
        bag.transform.localPosition = new Vector3(m_nUIListInfoNum * 150, 0, 0);
        bag.SetActive(true);

        m_uiVIPInfo.m_Label_BagIcon.text = "Lv" + m_nUIListInfoNum.ToString();
        m_uiVIPInfo.m_Label_BagIcon2.text = "Lv" + m_nUIListInfoNum.ToString();
        m_uiVIPInfo.m_Label_BagIconyigou.text = "Lv" + m_nUIListInfoNum.ToString();
        m_uiVIPInfo.m_Label_BagIconyigou2.text = "Lv" + m_nUIListInfoNum.ToString();

        // Here the flag is not negated, so true means bought; it shows the bought marker and
        // opened icon and hides the plain label and background.
        bool bBuyState = CTools.Instance().GetFlagStateForUShort(SystemGlobal.m_activity.m_ucBusActFlag[3], (ulong)(Info.m_WellID - 1));

        m_uiVIPInfo.m_yigouuipos.SetActive(bBuyState);
        m_uiVIPInfo.m_Label_BagIcon.gameObject.SetActive(!bBuyState);
        m_uiVIPInfo.m_Sprite_BagIconBG.gameObject.SetActive(!bBuyState);
        m_uiVIPInfo.m_Sprite_BagIconOpen.gameObject.SetActive(bBuyState);

        // These maps are keyed by the row's marker objects, so RefHasBuyInfos and RefSelect can
        // toggle them by well ID.
        m_GetHasBuyInfos.Add(m_uiVIPInfo.m_yigouuipos, nWellID);
        m_GetSelectInfos.Add(m_uiVIPInfo.m_selectuipos, nWellID);

        m_nUIListInfoNum++;

        UIEventListener.Get(m_uiVIPInfo.m_Button_BagIcon).onClick = OnBtnClooseVIP;
        m_GetAllVIPBtnInfos.Add(m_uiVIPInfo.m_Button_BagIcon, nWellID);
        m_GetAllVIPInfos.Add(bag, nWellID);
    }

    //刷新VIP信息列表
    public void RefVipIListInfo()
    {
        ClearUIListInfos();

        m_nUIListInfoNum = 0;
        List<CData_BusActWell_Element> InfoGroup = DataHelper.CData_BusActWell_GetValue_ByWellType(4);
        for (int i = 0; i < InfoGroup.Count; ++i)
        {
            AddUIListInfo(InfoGroup[i].m_WellID);
        }
    }

    /// <summary>
    /// Shows the bought marker of the first row whose well ID modulo 40 equals nIndex, so with well
    /// IDs below 40 that is the row with well ID nIndex. It only turns markers on and never hides
    /// one.
    /// </summary>
    public void RefHasBuyInfos(int nIndex)
    {
        foreach (KeyValuePair<GameObject, int> data in m_GetHasBuyInfos)
        {
            if (data.Value % 40 == nIndex)
            {
                data.Key.SetActive(true);
                break;
            }
        }
    }

    /// <summary>
    /// Turns on the selection marker of the row whose well ID equals nIndex and turns off all
    /// others; an index with no row clears every selection.
    /// </summary>
    public void RefSelect(int nIndex)
    {
        foreach (KeyValuePair<GameObject, int> data in m_GetSelectInfos)
        {
            bool bActive = data.Value == nIndex;
            data.Key.SetActive(bActive);
        }
    }

    //点击VIP图标
    public void OnBtnClooseVIP(GameObject go)
    {
        int index = m_GetAllVIPBtnInfos[go];
        foreach (KeyValuePair<GameObject, int> data in m_GetSelectInfos)
        {
            bool bActive = data.Value == index;
            data.Key.SetActive(bActive);
        }
        ShowVIPGift(index);
    }

    //清空VIP信息列表
    public void ClearUIListInfos()
    {
        foreach (GameObject go in m_GetAllVIPInfos.Keys)
			UnityEngine.Object.Destroy(go);
        m_GetAllVIPInfos.Clear();

        m_GetSelectInfos.Clear();
        m_GetHasBuyInfos.Clear();
    }

    //关闭当前界面
    public void Close()
    {
        DeActive();
    }

    //显示VIP界面布局
    public void ShowVIPValue(int nVIPLv)
    {
        CData_Vip_Element vipinfo = CData_Vip.GetInstance().GetValue_ByVipLv(nVIPLv);
        if (vipinfo.GetError())
        {
            return;
        }
        string strKeyName = string.Empty;
        CData_AttributeName_Element keyvalue = DataHelper.GetValue_ByIndex_AttributeName("VipString");
        if (!keyvalue.GetError())
        {
            strKeyName = keyvalue.m_Name;
        }

        int nOriPrice = vipinfo.m_WeeklyOriPrice[0];
        int nSpePrice = vipinfo.m_WeeklySpePrice[0];

        int nOpenServerDayNum = CTools.Instance().GetOpenServerDayNums();
        // Price tier 0 is used unless the business-activity day list and both price arrays have at
        // least four entries; then the highest tier k in 3, 2, 1 whose Daylist[k] is below the
        // server-open day count wins. Example: Daylist {0, 7, 14, 21} on day 10 picks tier 1.
        if (Mgr.UI.GetPanel<CBusAct>(FrameID.FRAME_BUSINESSACT).Daylist.Count >= 4 && vipinfo.m_WeeklyOriPrice.Length >= 4 && vipinfo.m_WeeklySpePrice.Length >= 4)
        {
            if (nOpenServerDayNum > Mgr.UI.GetPanel<CBusAct>(FrameID.FRAME_BUSINESSACT).Daylist[3])
            {
                nOriPrice = vipinfo.m_WeeklyOriPrice[3];
                nSpePrice = vipinfo.m_WeeklySpePrice[3];
            }
            else if (nOpenServerDayNum > Mgr.UI.GetPanel<CBusAct>(FrameID.FRAME_BUSINESSACT).Daylist[2])
            {
                nOriPrice = vipinfo.m_WeeklyOriPrice[2];
                nSpePrice = vipinfo.m_WeeklySpePrice[2];
            }
            else if (nOpenServerDayNum > Mgr.UI.GetPanel<CBusAct>(FrameID.FRAME_BUSINESSACT).Daylist[1])
            {
                nOriPrice = vipinfo.m_WeeklyOriPrice[1];
                nSpePrice = vipinfo.m_WeeklySpePrice[1];
            }
        }
        
        //价格
        m_GetBusActVIPGiftInfo.m_Label_GiftInfoTitle1.text = strKeyName + nVIPLv.ToString();
        m_GetBusActVIPGiftInfo.m_Label_GiftOriPriceNum.text = nOriPrice.ToString();
        m_GetBusActVIPGiftInfo.m_Label_GiftVIPPriceNum.text = nSpePrice.ToString();

        //充值按钮        
        m_GetBusActVIPGiftInfo.m_Button_GiftBuy.SetActive(false);
        m_GetBusActVIPGiftInfo.m_Button_GiftBought.SetActive(false);
        m_GetBusActVIPGiftInfo.m_Button_GiftRecharge.SetActive(false);
        m_GetBusActVIPGiftInfo.m_Label_VIPNotEnought.gameObject.SetActive(false);
        bool bBuyState = !CTools.Instance().GetFlagStateForUShort(SystemGlobal.m_activity.m_ucBusActFlag[3], (ulong)nVIPLv);
        if (nVIPLv > UnitySystemConf.SystemData.m_ucVipLv)
        {
            m_GetBusActVIPGiftInfo.m_Button_GiftRecharge.SetActive(true);
            m_GetBusActVIPGiftInfo.m_Label_VIPNotEnought.gameObject.SetActive(true);
        }
        else if (bBuyState)
        {
            m_GetBusActVIPGiftInfo.m_Button_GiftBuy.SetActive(true);
        }
        else
        {
            m_GetBusActVIPGiftInfo.m_Button_GiftBought.SetActive(true);
        }
    }

    //显示VIP礼品
    public void ShowVIPGift(int nSlkID)
    {
        CData_BusActWell_Element Info = CData_BusActWell.GetInstance().GetValue_ByWellTypeAndWellID(4, nSlkID);
        if (Info.GetError())
        {
            return;
        }

        int i = nSlkID - 1;

        //显示vip说明
        ShowVIPValue(i);

        m_nCurVipPrivilegeNO = i;
        ItemInfos.Clear();

        CBusAct cBusAct = Mgr.UI.GetPanel<CBusAct>(FrameID.FRAME_BUSINESSACT);
        // Items come from the business-activity panel for type 4 and this well, so that panel must
        // exist when a pack is shown.
        ItemInfos = cBusAct.GetItemInfosByDay(4, nSlkID);

        int iCount = 0;
        foreach (KeyValuePair<int, int> item in ItemInfos)
        {
            if (item.Key != 0)
            {
                iCount++;
            }
        }

        // Old icons are destroyed before new ones are made so switching packs does not stack
        // icons.
        foreach (GameObject item in m_VIPGiftItems)
            GameObject.Destroy(item);
        m_VIPGiftItems.Clear();

        int index = 0;
        foreach (KeyValuePair<int, int> item in ItemInfos)
        {
            if (item.Key == 0)
                continue;
            GameObject iconobj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, null) as GameObject;
            iconobj.transform.parent = m_GetBusActVIPGiftInfo.m_GameObject_GiftInfoItem1.transform;
            iconobj.transform.localScale = Vector3.one;
            // Each further shown item is shifted 100 units along x; index counts only non-zero
            // items, so a skipped entry leaves no gap.
            iconobj.transform.localPosition = new Vector3(iconobj.transform.position.x + 100 * index, iconobj.transform.position.y, 0);
            iconobj.SetActive(true);

            iconobj.AddComponent<UIEquipPro>().SetItemPro(item.Key);
            iconobj.GetComponent<UIEquipPro>().ShowNum(item.Value, true);

            iconobj.transform.FindChild("m_name").GetComponent<UILabel>().text = CData_Item.GetInstance().GetValue_ByItemID(item.Key).m_ItemName;
            iconobj.transform.FindChild("qualityeffect").GetComponent<UISprite>().spriteName = "iconqualitybg_" + CData_Item.GetInstance().GetValue_ByItemID(item.Key).m_Quality.ToString();

            UIEventListener.Get(iconobj).onPress = IconPress;

            iconobj.transform.FindChild("m_name").gameObject.SetActive(true);
            iconobj.transform.FindChild("qualityeffect").gameObject.SetActive(true);

            index++;

            m_VIPGiftItems.Add(iconobj);
        }
    }

    /// <summary>
    /// Pressing an icon opens the item tip for its item ID; releasing closes it.
    /// </summary>
    public void IconPress(GameObject go, bool bIsPress)
    {
        if (bIsPress == true)
        {
            ShowTip.Instance.Start(go.GetComponent<UIEquipPro>().m_ItemPro.m_ItemID, DescTipType.Item, go.transform, true);
        }
        else
        {
            ShowTip.Instance.Close();
        }
    }



    //上一页
    public void OnBtnUpPage(GameObject go)
    {
        if (m_nCurVipPrivilegeNO < nVIPMax)
        {
            m_nCurVipPrivilegeNO++;
            ShowVIPGift(m_nCurVipPrivilegeNO + 1);
        }
    }

    //下一页
    public void OnBtnDownPage(GameObject go)
    {
        if (m_nCurVipPrivilegeNO > 0)
        {
            m_nCurVipPrivilegeNO--;
            ShowVIPGift(m_nCurVipPrivilegeNO + 1);
        }
    }

    /// <summary>
    /// Returns the local x of slot nItemIndex in the layout for a gift with nItemIDNum items (1 to
    /// 3). An index at or past that layout's slot count, or any other item count, gives 0.
    /// </summary>
    public float GetItemPosX(int nItemIndex, int nItemIDNum)
    {
        float fPosX = 0;

        switch (nItemIDNum)
        {
            case 1:
                {
                    if (nItemIndex < m_VIPGiftType1.Count)
                    {
                        fPosX = m_VIPGiftType1[nItemIndex].transform.localPosition.x;
                    }
                }
                break;
            case 2:
                {
                    if (nItemIndex < m_VIPGiftType2.Count)
                    {
                        fPosX = m_VIPGiftType2[nItemIndex].transform.localPosition.x;
                    }
                }
                break;
            case 3:
                {
                    if (nItemIndex < m_VIPGiftType3.Count)
                    {
                        fPosX = m_VIPGiftType3[nItemIndex].transform.localPosition.x;
                    }
                }
                break;
            default:
                break;
        }

        return fPosX;

    }

    /// <summary>
    /// Same lookup as GetItemPosX for the local y.
    /// </summary>
    public float GetItemPosY(int nItemIndex, int nItemIDNum)
    {
        float fPosY = 0;

        switch (nItemIDNum)
        {
            case 1:
                {
                    if (nItemIndex < m_VIPGiftType1.Count)
                    {
                        fPosY = m_VIPGiftType1[nItemIndex].transform.localPosition.y;
                    }
                }
                break;
            case 2:
                {
                    if (nItemIndex < m_VIPGiftType2.Count)
                    {
                        fPosY = m_VIPGiftType2[nItemIndex].transform.localPosition.y;
                    }
                }
                break;
            case 3:
                {
                    if (nItemIndex < m_VIPGiftType3.Count)
                    {
                        fPosY = m_VIPGiftType3[nItemIndex].transform.localPosition.y;
                    }
                }
                break;
            default:
                break;
        }

        return fPosY;
    }
    void CalTime()
    {
        DateTime dateTime = CTools.Instance().TransTimeToServerZone((int)CTools.Instance().GetSeverTime());
        int day = (int)dateTime.DayOfWeek;

        // Days left in the week by DayOfWeek: Monday (1) gives 6, Saturday (6) gives 1, and Sunday
        // (0) gives 0 because 7 is not below 7.
        int Day = 7 - day < 7 ? 7 - day : 0;
        int Hour = 0;
        // Before hour 20 the remaining hours are counted within today. From it, the hours run
        // through midnight to 20 tomorrow, so one day less remains, and on Sunday the count wraps
        // to 6 days. For example, Wednesday 22:10 gives 3 days and 21 hours.
        if (dateTime.Hour < 20)
        {
            Hour = 19 - dateTime.Hour;
        }
        else
        {
            Hour = (23 - dateTime.Hour) + 20;
            if (Day == 0)
            {
                Day = 6;
            }
            else
            {
                Day = Day - 1;
            }
        }

        // Whole hours, minutes and seconds left, so minutes and seconds count down from 59.
        // For example, Wednesday 14:30:15 shows "4 <day> 05:29:44".
        int Minute = 59 - dateTime.Minute;
        int Second = 59 - dateTime.Second;
        string strDayTime = string.Empty;
        // 剩余时间
        if (Day >= 0)
        {
            if (Day > 0)
                strDayTime = strDayTime + Day.ToString() + " " + strDay + " ";
            if (Hour < 10)
            {
                strDayTime = strDayTime + "0" + Hour.ToString() + ":";
            }
            else
            {
                strDayTime = strDayTime + Hour.ToString() + ":";
            }
            if (Minute < 10)
            {
                strDayTime = strDayTime + "0" + Minute.ToString() + ":";
            }
            else
            {
                strDayTime = strDayTime + Minute.ToString() + ":";
            }
            if (Second < 10)
            {
                strDayTime = strDayTime + "0" + Second.ToString();
            }
            else
            {
                strDayTime = strDayTime + Second.ToString();
            }
        }
        // The label is updated once per call, so the countdown advances only as often as Update
        // calls this.
        m_GetBusActVIPGiftInfo.m_Label_GiftLeftTime.text = strDayTime;
    }
    /// <summary>
    /// fTimeTemp starts at 0, so the first call after more than one second of play time fills the
    /// countdown, and each later refresh follows one second after the last one.
    /// </summary>
    public override void Update()
    {
        if (Time.time - fTimeTemp > 1)
        {
            CalTime();
            fTimeTemp = Time.time;
        }
    }
}

/*
 * Builds and refreshes the daily-welfare list inside the business activity panel. Each row shows
 * one welfare tier's threshold against SystemGlobal.m_activity.m_iMinusGold, its VIP limit, its
 * reward icons and a claim state. ActiveComplete calls Creat, which caches the frame's UI
 * component once and then calls ShowUI, which clears and rebuilds every row. Rows and their get
 * buttons are kept in dictionaries keyed by GameObject, so OnBtnGet can map a clicked button back
 * to a well ID for the reward request. IsCanGetReward applies the same threshold, claim-bit and
 * VIP-level tests without touching UI.
 */
using System.Collections.Generic;
using UnityEngine;
using UnitySystemConf;

//////福利
class CBusActWell : UIBasePanel
{
    /// <summary>
    /// Set by the constructor, so the most recently constructed panel is the one stored. Instance()
    /// creates a new panel only while this is still null.
    /// </summary>
    public static CBusActWell busActWell;

    private int m_nUIListInfoNum = 0;
    private UI_BusActDayWellUI m_GetBusActDayInfo;
    private static UI_BusActRewardInfoUI m_uiActInfo;

    public GameObject mUI_GetGetBusActWell = null;

    /// <summary>
    /// Maps each spawned row to its well ID. ClearUIListInfos destroys these keys, so a row must be
    /// registered here to be removed on the next refresh.
    /// </summary>
    public Dictionary<GameObject, int> m_GetAllActInfos = new Dictionary<GameObject, int>();
    /// <summary>
    /// Maps each row's get button to its well ID, which is the lookup OnBtnGet relies on to know
    /// which tier was clicked.
    /// </summary>
    public Dictionary<GameObject, int> m_GetAllActBtnInfos = new Dictionary<GameObject, int>();
    public Dictionary<GameObject, int> m_GetActMoneys = new Dictionary<GameObject, int>();

    public CBusActWell(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        busActWell = this;
    }

    public override void Active( object arg)
    {
        base.Active(arg);
    }

    protected override void ActiveComplete() 
    {
        // Creat always ends in ShowUI, so every activation rebuilds the list from current activity
        // data.
        Creat();
        base.ActiveComplete();
    }

    public static CBusActWell Instance()
    {
        if (busActWell == null)
        {
            busActWell = new CBusActWell(FrameID.FRAME_BUSINESSACTDAYWELL, Enum_PrefabName.UI_BusActDayWell, eUIPrioType.Prio_Default);
        }
        return busActWell;
    }

    public void Creat()
    {
        // FrameObj and its UI component are cached only on the first creation. Later activations
        // reuse them and just refresh.
        if (!BeCreate)
        {
            mUI_GetGetBusActWell = FrameObj;
            mUI_GetGetBusActWell.transform.localPosition = new Vector3(16, 5, 0);
            m_GetBusActDayInfo = mUI_GetGetBusActWell.GetComponent<UI_BusActDayWellUI>();
        }

        ShowUI();
    }

    public override void DeActive()
    {
        base.DeActive();
    }

    public void ShowUI()
    {
        ////////刷新 
        ShowbusActDayWellInfos();
    }

    //////显示UI
    public void ShowbusActDayWellInfos()
    {
        // Old rows are destroyed and the counter reset, so the new rows start again at y = 15.
        ClearUIListInfos();
        m_nUIListInfoNum = 0;
        List<CData_BusActWell_Element> listInfos = DataHelper.CData_BusActWell_GetValue_ByWellType(1);/////1为每日福利 2为累计充值
        for (int i = 0; i < listInfos.Count; ++i)
        {
            // Wells that CBusAct reports as not visible are skipped and take no slot, so the
            // visible rows stay contiguous.
            if (!Mgr.UI.GetPanel<CBusAct>(FrameID.FRAME_BUSINESSACT).IsVIPCanSee(1, listInfos[i].m_WellID))
            {
                continue;
            }

            AddUIListInfo(listInfos[i].m_WellID);
        }


        // The diamond button shows only when m_ucVipExp is positive and the VIP button only when
        // it is zero, so exactly one of the two is active.
        m_GetBusActDayInfo.m_Button_diamond.SetActive(UnitySystemConf.SystemData.m_ucVipExp > 0);
        m_GetBusActDayInfo.m_Button_vip.SetActive(UnitySystemConf.SystemData.m_ucVipExp == 0);

        UIEventListener.Get(m_GetBusActDayInfo.m_Button_vip).onClick = OnBtnRecharge;
        UIEventListener.Get(m_GetBusActDayInfo.m_Button_diamond).onClick = OnBtndiamond;

        m_GetBusActDayInfo.m_Label_num.text = SystemGlobal.m_activity.m_iMinusGold.ToString();
    }

    /// <summary>
    /// Returns true at the first type-1 well that meets three tests: its threshold is reached, its
    /// claim bit reads unset, and its VIP limit is within the player's VIP level. Unlike the list,
    /// it does not apply the IsVIPCanSee filter.
    /// </summary>
    public bool IsCanGetReward()
    {
        bool bflag  = false;
        Dictionary<int, CData_BusActWell_Element> listInfos = CData_BusActWell.GetInstance().GetValue_ByWellType(1);/////1为每日福利 2为累计充值
        foreach (CData_BusActWell_Element ele in listInfos.Values)
        {
            // The bit index is wellID - 1, so well 1 tests bit 0 and well 3 tests bit 2 of
            // m_ucBusActFlag[0].
            bool stateFlag = !(CTools.Instance().GetFlagStateForUShort(SystemGlobal.m_activity.m_ucBusActFlag[0], (ulong)ele.m_WellID - 1)); ////1为未领取

            if (ele.m_ConNum <= SystemGlobal.m_activity.m_iMinusGold && stateFlag &&
                ele.m_BuyVipLimit <= UnitySystemConf.SystemData.m_ucVipLv)
            {
                bflag = true;
                break;
            }
        }

        return bflag;
    }

    public void OnBtnRecharge(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_RECHARGEVIP, null, true);
    }

    public void OnBtndiamond(GameObject go)
    {
        Mgr.UI.GetPanel<CBusAct>(FrameID.FRAME_BUSINESSACT).OnBtnClose(null);
        UI_CityMainLogic.Instance().ShowBar();
    }

    private void AddUIListInfo(int nSlkID)
    {
        CData_BusActWell_Element CCurActInfo = CData_BusActWell.GetInstance().GetValue_ByWellTypeAndWellID(1, nSlkID);  /////1为每日福利 2为累计充值
        // A lookup error creates no row and does not advance m_nUIListInfoNum, so no gap appears
        // in the list.
        if (CCurActInfo.GetError())
        {
            return;
        }

        GameObject uiTmp = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_BusActRewardInfo, null);
        m_uiActInfo = uiTmp.GetComponent<UI_BusActRewardInfoUI>();
        uiTmp.transform.parent = m_GetBusActDayInfo.m_Panel.transform;
        uiTmp.transform.localScale = Vector3.one;
        // Rows step down by 146 units: the first sits at y = 15, the second at -131 and the third
        // at -277.
        uiTmp.transform.localPosition = new Vector3(0, 15 - m_nUIListInfoNum * 146, 0);
        m_nUIListInfoNum++;
        uiTmp.SetActive(true);

        
        m_uiActInfo.m_Label_RewardLevel.text = CCurActInfo.m_WellID.ToString();

        CData_AttributeName_Element element =  DataHelper.GetValue_ByIndex_AttributeName("BusActDayWellTip");
        m_uiActInfo.m_Label_RewardCondition.text = element.m_Name;
        m_uiActInfo.m_Label_ConditionNum.text = CCurActInfo.m_ConNum.ToString();
        // The lack label and number show only while the threshold is above the current value. With
        // m_ConNum 500 and m_iMinusGold 200, the number reads 300.
        m_uiActInfo.m_Label_Rewardlack.gameObject.SetActive(CCurActInfo.m_ConNum > SystemGlobal.m_activity.m_iMinusGold);
        m_uiActInfo.m_Label_lackNum.gameObject.SetActive(CCurActInfo.m_ConNum > SystemGlobal.m_activity.m_iMinusGold);
        m_uiActInfo.m_Label_lackNum.text = (CCurActInfo.m_ConNum - SystemGlobal.m_activity.m_iMinusGold).ToString();

        m_GetAllActInfos.Add(uiTmp, CCurActInfo.m_WellID);
        m_GetAllActBtnInfos.Add(m_uiActInfo.m_Button_get, CCurActInfo.m_WellID);

        UIEventListener.Get(m_uiActInfo.m_Button_get).onClick = OnBtnGet;
        UIEventListener.Get(m_uiActInfo.m_Button_charge).onClick = OnBtnCharge;
        m_uiActInfo.m_Sprite_RewardLevel.gameObject.SetActive(CCurActInfo.m_BuyVipLimit > 0 && !InitServerConfig.bIosReview);
        m_uiActInfo.m_Label_RewardLevel.text = CCurActInfo.m_BuyVipLimit.ToString();

        // All five state buttons are hidden first, then exactly one is enabled below. That is
        // noget if the threshold is unmet, got if already claimed, and otherwise get or charge
        // depending on CBusAct.IsVIPCanBuy.
        m_uiActInfo.m_Button_noget.SetActive(false);
        m_uiActInfo.m_Button_got.SetActive(false);
        m_uiActInfo.m_Button_get.SetActive(false);
        m_uiActInfo.m_Button_charge.SetActive(false);
        m_uiActInfo.m_Button_goplay.SetActive(false);

        // This is the same bit test as in IsCanGetReward. True means the flag lookup returned
        // false, which routes the row to the get/charge branch.
        bool stateFlag = (!CTools.Instance().GetFlagStateForUShort(SystemGlobal.m_activity.m_ucBusActFlag[0], (ulong)CCurActInfo.m_WellID - 1)); ////1为未领取

        if (CCurActInfo.m_ConNum > SystemGlobal.m_activity.m_iMinusGold)
        {
            m_uiActInfo.m_Button_noget.SetActive(true);
        }
        else if (stateFlag)
        {
            if (Mgr.UI.GetPanel<CBusAct>(FrameID.FRAME_BUSINESSACT).IsVIPCanBuy(nSlkID))
            {
                m_uiActInfo.m_Button_get.SetActive(true);
            }
            else
            {
                m_uiActInfo.m_Button_charge.SetActive(true);
            }
        }
        else
        {
            m_uiActInfo.m_Button_got.SetActive(true);
        }

        UIEventListener.Get(m_uiActInfo.m_Button_charge).onClick = OnBtnRecharge;

        Dictionary<int, int> itemInfos = new Dictionary<int, int>();
        itemInfos = Mgr.UI.GetPanel<CBusAct>(FrameID.FRAME_BUSINESSACT).GetItemInfosByDay(1, nSlkID);  /////1为每日福利 2为累计充值
        int DisNum = 0;
        // Entries with item ID 0 are skipped and do not advance DisNum, so the remaining icons sit
        // 100 units apart without gaps.
        foreach (KeyValuePair<int, int> item in itemInfos)
        {
            if (item.Key == 0)
            {
                continue;
            }

            GameObject itemTemp = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, null);
            itemTemp.transform.parent = m_uiActInfo.m_Reward.transform;
            float size = 0.9f;
            itemTemp.transform.localScale = new Vector3(size, size, size);
            itemTemp.transform.localPosition = new Vector3(itemTemp.transform.position.x + 100 * DisNum, itemTemp.transform.position.y, 0);
            itemTemp.SetActive(true);
            itemTemp.AddComponent<UIEquipPro>().SetItemPro(item.Key);
            itemTemp.GetComponent<UIEquipPro>().ShowNum(item.Value, true);
            itemTemp.transform.FindChild("m_name").GetComponent<UILabel>().text = CData_Item.GetInstance().GetValue_ByItemID(item.Key).m_ItemName;
            UIEventListener.Get(itemTemp).onPress = IconPress;
            DisNum++;
        }
    }

    /// <summary>
    /// Reads the item ID back from the UIEquipPro component added in AddUIListInfo. It opens the
    /// tooltip on press and closes it on release.
    /// </summary>
    public void IconPress(GameObject go, bool bIsPress)
    {
        if (bIsPress)
        {
            ShowTip.Instance.Start(go.GetComponent<UIEquipPro>().m_ItemPro.m_ItemID, DescTipType.Item, go.transform, true);
        }
        else
        {
            ShowTip.Instance.Close();
        }
    }

    public void OnBtnCharge(GameObject go)
    {
        Mgr.UI.GetPanel<CBusAct>(FrameID.FRAME_BUSINESSACT).OnBtnClose(null);
        Mgr.UI.Active(FrameID.FRAME_RECHARGEVIP, null, true);
    }

    public void OnBtnGet(GameObject go)
    {
        // The dictionary indexer throws KeyNotFoundException for any button that AddUIListInfo did
        // not register.
        int wellID = m_GetAllActBtnInfos[go];
        C2SMsgReqBusActReward res = new C2SMsgReqBusActReward();
        res.m_ucType = 1; ////1为每日福利 2为累计充值
        // The byte cast keeps only the low eight bits, so a well ID of 256 would be sent as 0.
        res.m_ucWellID = (byte)wellID;
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_BUS_ACT_REWARD, new object[] { res });
    }

    public void ClearUIListInfos()
    {
        foreach (GameObject item in m_GetAllActInfos.Keys)
        {
            // GameObject.Destroy takes effect at the end of the frame. Reward icons are children
            // of the rows and are removed with them.
            GameObject.Destroy(item);
        }
        m_GetAllActBtnInfos.Clear();
        m_GetAllActInfos.Clear();
    }

    public void Close()
    {
        DeActive();
    }
}

/*
 * Shows one activity exchange shop, whose ID arrives as the Active argument. Each configured slot
 * becomes a row with a price item, a reward item, a bought/limit count, a discount badge and an
 * exchange button, and a countdown runs to the shop's end time. ShowUI picks this shop's server
 * buy counts out of SystemData.m_ActShopListInfo, builds the rows through ShowBusActInfos and
 * fills in the name and description. OnBtnGet remembers the chosen slot and its count label,
 * checks diamonds and sends the buy request, and RefItemNum and RefItemNumUI later update that
 * same slot. Update recomputes the countdown about once a second, while a shop-girl model, loaded
 * asynchronously, is owned by the panel and destroyed on DeActive.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using UnitySystemConf;

//////福利
class CBusExchangeShop : UIBasePanel
{
    private int m_nUIListInfoNum = 0;
    private UI_BusExchangeShopUI m_UIinfo;
    public GameObject m_UIView = null; 
    /// <summary>
    /// Static and overwritten for each row as it is built, so it only refers to the row currently
    /// being filled.
    /// </summary>
    private static UI_BusExchangeShopInfoUI m_uiActInfo;

    public Dictionary<GameObject, int> m_GetAllActInfos = new Dictionary<GameObject, int>();
    public Dictionary<GameObject, int> m_GetAllActBtnInfos = new Dictionary<GameObject, int>();
    /// <summary>
    /// Buy counts for m_CurShopID, reset in ShowUI. RefItemNum increments the entry at
    /// m_CurShopItemIndex.
    /// </summary>
    private UnitySystemConf.SystemData.ActShopInfo CurActShopInfo = new UnitySystemConf.SystemData.ActShopInfo();
    private int m_CurShopID = 0;
    /// <summary>
    /// Stays -1 until OnBtnGet records a slot. RefItemNum and RefItemNumUI do nothing while it is
    /// negative.
    /// </summary>
    private int m_CurShopItemIndex = -1;
    private float fTimeTemp1s;
    DateTime dt_End = new DateTime();
    /// <summary>
    /// Count label of the slot last chosen in OnBtnGet. RefItemNumUI writes into it, so OnBtnGet
    /// must have run first.
    /// </summary>
    private GameObject CurItemNumUI;
    string strDay = string.Empty;
    string strHour = string.Empty;

    public GameObject ShopGirl = null;
    public RoleAnimation shopGirlAnimation = null;
    /// <summary>
    /// Clip names passed to RoleAnimation.SetShopGirlAnim in CreateShopModel.
    /// </summary>
    public string enterAni = "shop_welcome";
    public string idleAni = "shop_standby";
    public string specialIdleAni = "shop_standby_special";
    public string buyAni = "shop_thank";
    public GameObject ObjMusic;
    /// <summary>
    /// Resource paths for MusicPlayer.StartPlayMusic: the entry voice is played in ActiveComplete
    /// and the two purchase voices in PlayBuySucAni.
    /// </summary>
    public string entershopAudio = "Sounds/Voice/shopgirl_v1";
    public string buydiamandAudio = "Sounds/Voice/shopgirl_v2";
    public string buygoldAudio = "Sounds/Voice/shopgirl_v3";
    public string refreshshopAudio = "Sounds/Voice/shopgirl_v4";
    public System.Random ro = new System.Random();
    private bool m_bdiamond = true;


    bool bInitScreenAdapt = false;
    private Vector3 m_TopTitleVec3;

    public CBusExchangeShop(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        
    }

    public override void Active( object arg)
    {
        // The arg must be a boxed int, since unboxing null or another type throws. It is stored
        // before base.Active, so ShowUI, which runs from ActiveComplete, reads this shop.
        m_CurShopID = (int)arg;
        base.Active(arg);
        // Starts the one-second timer that Update compares against.
        fTimeTemp1s = Time.time;
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        MusicPlayer.StartPlayMusic(entershopAudio);
        // The model loads asynchronously, and CreateShopModel runs when it arrives, which may be
        // after ShowUI has built the rows.
        Game.ResourceManager.Instance.AddTaskLoad("shop_girl", CreateShopModel);
        ShowUI();
    }

    protected override void InitView() 
    {
        m_UIView = FrameObj;
        m_UIinfo = m_UIView.GetComponent<UI_BusExchangeShopUI>();
        m_UIinfo.transform.localPosition = new Vector3(16, 5, 0);
        UIEventListener.Get(m_UIinfo.m_Button_Closeshop).onClick = OnBtnClose;
        CData_AttributeName_Element element = DataHelper.GetValue_ByIndex_AttributeName("Day");
        if (!element.GetError())
        {
            strDay = element.m_Name;
        }
        element = DataHelper.GetValue_ByIndex_AttributeName("LeftTimeHour");
        if (!element.GetError())
        {
            strHour = element.m_Name;
        }

        SetScreenAdapt();
    }

    public override void SetScreenAdapt()
    {
        if (m_UIinfo == null)
        {
            return;
        }
        ScreenAdapt adapt = GUIRoot.Instance.GetScreenAdapt();
        //auto adapt
        if (!adapt.m_bUseFullScreen && adapt.m_bUseCameraFov)
        {
            return;
        }

        // The title's original position is saved only on the first adapting call, so later calls
        // offset from that base rather than stacking. For example, base y 300 with m_fAdaptDeltaY
        // 20 gives 320 on every call.
        if (!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;
            m_TopTitleVec3 = m_UIinfo.m_TopTitle.transform.localPosition;
        }


        m_UIinfo.m_TopTitle.transform.localPosition = new Vector3(m_TopTitleVec3.x, m_TopTitleVec3.y + adapt.m_fAdaptDeltaY, m_TopTitleVec3.z);
    }

    private void OnBtnClose(GameObject go)
    {
        DeActive();
    }

    public override void DeActive()
    {
        // Destroys the model built by CreateShopModel before the base deactivation runs.
        GameObject.Destroy(ShopGirl);
        base.DeActive();
    }

    //////显示UI
    public void ShowUI()
    {
        // The end time is set before CalTime1s, so the countdown label is filled immediately
        // instead of waiting for the first Update tick.
        dt_End = CTools.Instance().GetTimeForActShop_End(m_CurShopID); //////转为系统时间
        CalTime1s();
        // If no server entry matches this shop, all buy counts read as 0.
        CurActShopInfo = new UnitySystemConf.SystemData.ActShopInfo();
        // Only the first server entry whose shop ID matches is used.
        for (int i = 0; i < UnitySystemConf.SystemData.m_ActShopListInfo.Count; ++i)
        {
            if (m_CurShopID == UnitySystemConf.SystemData.m_ActShopListInfo[i].m_ucShopID)
            {
                CurActShopInfo = UnitySystemConf.SystemData.m_ActShopListInfo[i];
                break;
            }
        }
        ShowBusActInfos();

        ///更新商店时间
        CData_ShopActiveOpenTime_Element element = CData_ShopActiveOpenTime.GetInstance().GetValue_ByShopType(m_CurShopID);
        if (!element.GetError())
        {
            m_UIinfo.m_Label_ShopDec.text = element.m_ShopDis;
            m_UIinfo.m_Label_ShopName.text = element.m_ShopName;
        }
    }

    public void PlayBuySucAni()
    {
        shopGirlAnimation.PlayShopBuyOKAni();
        // Next(0, 100) yields 0 to 99. An even result picks the diamond voice and an odd one the
        // gold voice, about half each.
        int ranAdd = ro.Next(0, 100);
        if (ranAdd % 2 == 0)
        {
            // A voice starts only while ObjMusic is null, so once a voice object is stored, no
            // further purchase voice is started.
            if (!string.IsNullOrEmpty(buydiamandAudio) && ObjMusic == null)
                ObjMusic = MusicPlayer.StartPlayMusic(buydiamandAudio);
        }
        else 
        {
            if (!string.IsNullOrEmpty(buygoldAudio) && ObjMusic == null)
                ObjMusic = MusicPlayer.StartPlayMusic(buygoldAudio);
        }
    }

    public void ShowBusActInfos()
    {
        ClearUIListInfos();
        m_nUIListInfoNum = 0;
        // One row is built per configured element. Its m_Position serves as the slot index, which
        // also indexes the server buy counts and goes into the buy request.
        Dictionary<int, CData_ShopActiveItem_Element> listInfos = CData_ShopActiveItem.GetInstance().GetValue_ByShopType(m_CurShopID);
        foreach (CData_ShopActiveItem_Element ele in listInfos.Values)
        {
            AddUIListInfo(ele.m_Position);
        }
    }

    public bool IsCanGetReward()
    {
        bool bflag = false;

        Dictionary<int, CData_ShopActiveItem_Element> listInfos = CData_ShopActiveItem.GetInstance().GetValue_ByShopType(m_CurShopID);
        foreach (CData_ShopActiveItem_Element ele in listInfos.Values)
        {
            AddUIListInfo(ele.m_Position);
        }

        return bflag;
    }

    private void AddUIListInfo(int nSlkID)
    {
        CData_ShopActiveItem_Element CCurActInfo = CData_ShopActiveItem.GetInstance().GetValue_ByShopTypeAndPosition(m_CurShopID, nSlkID);
        if (CCurActInfo.GetError())
        {
            return;
        }

        GameObject uiTmp = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_BusExchangeShopInfo, null);
        m_uiActInfo = uiTmp.GetComponent<UI_BusExchangeShopInfoUI>();
        uiTmp.transform.parent = m_UIinfo.m_Panel.transform;
        uiTmp.transform.localScale = Vector3.one;
        // Rows step down by 146 units from y = 35, giving 35, -111 and -257.
        uiTmp.transform.localPosition = new Vector3(0, 35 - m_nUIListInfoNum * 146, 0);
        m_nUIListInfoNum++;
        uiTmp.SetActive(true);

        int nBuyNum = 0;
        // When the server has no count for this slot, the bought count reads 0.
        if (CurActShopInfo.m_BuyCnt != null && nSlkID < CurActShopInfo.m_BuyCnt.Count)
        {
            nBuyNum = CurActShopInfo.m_BuyCnt[nSlkID];
        }

        int nLimitNum = 0;
        nLimitNum = CCurActInfo.m_BuyLimite;

        // Both count labels get the same bought/limit text. The four SetActive calls below show
        // the ConditionNum pair when an all-server limit is set, and the lackNum pair otherwise.
        m_uiActInfo.m_Label_ConditionNum.text = nBuyNum.ToString() + "/" + nLimitNum;
        m_uiActInfo.m_Label_lackNum.text      = nBuyNum.ToString() + "/" + nLimitNum;
        m_uiActInfo.m_Label_RewardCondition.gameObject.SetActive(CCurActInfo.m_BuyLimteAllServer > 0);
        m_uiActInfo.m_Label_Rewardlack.gameObject.SetActive(0 == CCurActInfo.m_BuyLimteAllServer);
        m_uiActInfo.m_Label_ConditionNum.gameObject.SetActive(CCurActInfo.m_BuyLimteAllServer > 0);
        m_uiActInfo.m_Label_lackNum.gameObject.SetActive(0 == CCurActInfo.m_BuyLimteAllServer);

        // Below the limit, only the exchange button shows; at exactly the limit, only the
        // exhausted button shows. A bought count above the limit shows neither.
        m_uiActInfo.m_Button_exchange.SetActive(nBuyNum < nLimitNum);    //可购买
        m_uiActInfo.m_Button_exhausted.SetActive(nLimitNum == nBuyNum);   //已领完         
        // m_Discount is a percentage of full price. For language ID 6 the value 80 shows as 8, and
        // for other languages as -20%. The badge sprite is hidden at exactly 100.
        m_uiActInfo.m_Label_DiscountNum.text = (CCurActInfo.m_Discount / 10f).ToString();
        bool bShowDiscount = (6 == CLanguage.m_CurLanguageID);
        if (!bShowDiscount)
        {
            m_uiActInfo.m_Label_DiscountNum.text = -(100 - CCurActInfo.m_Discount) + "%";
        }
        m_uiActInfo.m_Label_Discount.gameObject.SetActive(bShowDiscount);
        m_uiActInfo.m_Sprite_Discount.gameObject.SetActive(!(CCurActInfo.m_Discount == 100));


        m_GetAllActInfos.Add(uiTmp, nSlkID);

        UIEventListener.Get(m_uiActInfo.m_Button_exchange).onClick = OnBtnGet;
        m_GetAllActBtnInfos.Add(m_uiActInfo.m_Button_exchange, nSlkID);

        GameObject itemTemp1 = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, null);
        itemTemp1.transform.parent = m_uiActInfo.m_ExchangeItem.transform;
        float size = 0.9F;
        itemTemp1.transform.localScale = new Vector3(size, size, size);
        itemTemp1.transform.localPosition = Vector3.zero;
        itemTemp1.SetActive(true);
        itemTemp1.AddComponent<UIEquipPro>().SetItemPro(CCurActInfo.m_MoneyID);
        itemTemp1.GetComponent<UIEquipPro>().ShowNum(CCurActInfo.m_MoneyNum, true);
        itemTemp1.transform.FindChild("m_name").GetComponent<UILabel>().text = CData_Item.GetInstance().GetValue_ByItemID(CCurActInfo.m_MoneyID).m_ItemName;

        UIEventListener.Get(itemTemp1).onPress = IconPress;
        bool bEnabled = true;
        // Affordability is checked against the bag count for a non-currency item and against the
        // player's balances for gold and diamond. Any other currency leaves the price icon
        // enabled. Unaffordable price icons are tinted black.
        switch (CTools.Instance().GetGetMoney(CCurActInfo.m_MoneyID))
        {
            case MoneyID.Money_ID_None:
                int nCanUseNum = StaticMethod.GetItemNumInBag(CCurActInfo.m_MoneyID);
                bEnabled = (nCanUseNum >= CCurActInfo.m_MoneyNum);
                break;
            case MoneyID.Money_ID_Gold:
                bEnabled = (UnitySystemConf.SystemData.m_uiGold >= CCurActInfo.m_MoneyNum);
                break;
            case MoneyID.Money_ID_Diamond:
                bEnabled = (UnitySystemConf.SystemData.m_uiDamond >= CCurActInfo.m_MoneyNum);
                break;
            default:
                break;
        }
        UISprite itemSprite = itemTemp1.GetComponent<UISprite>();
        if (itemSprite != null)
        {
            itemSprite.color = bEnabled ? Color.white : Color.black;
        }

        Dictionary<int, int> rewardInfos = new Dictionary<int, int>();
        // A single-entry dictionary feeds the same icon loop used for welfare rewards. An item ID
        // of 0 produces no reward icon.
        rewardInfos.Add(CCurActInfo.m_ItemID, CCurActInfo.m_ItemNum);

        int k = 0;
        foreach (KeyValuePair<int, int> item in rewardInfos)
        {
            if (item.Key == 0)
            {
                continue;
            }

            GameObject itemTemp = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, null);
            itemTemp.transform.parent = m_uiActInfo.m_Item.transform;
            float size1 = 0.9F;
            itemTemp.transform.localScale = new Vector3(size1, size1, size1);
            itemTemp.transform.localPosition = new Vector3(itemTemp.transform.position.x + 100 * k, itemTemp.transform.position.y, 0);
            itemTemp.SetActive(true);
            itemTemp.AddComponent<UIEquipPro>().SetItemPro(item.Key);
            itemTemp.GetComponent<UIEquipPro>().ShowNum(item.Value, true);
            itemTemp.transform.FindChild("m_name").GetComponent<UILabel>().text = CData_Item.GetInstance().GetValue_ByItemID(item.Key).m_ItemName;

            UIEventListener.Get(itemTemp).onPress = IconPress;
            k++;
        }

    }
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

    /// <summary>
    /// Writes only the raw server count, not the bought/limit text built in AddUIListInfo, into the
    /// label chosen by OnBtnGet.
    /// </summary>
    public void RefItemNumUI()
    {
        for (int i = 0; i < UnitySystemConf.SystemData.m_ActShopListInfo.Count; ++i)
        {
            if (m_CurShopID == UnitySystemConf.SystemData.m_ActShopListInfo[i].m_ucShopID)
            {
                UILabel label = CurItemNumUI.GetComponent<UILabel>();
                if (label != null && m_CurShopItemIndex >= 0 && m_CurShopItemIndex < UnitySystemConf.SystemData.m_ActShopListInfo[i].m_BuyCnt.Count)
                {
                    label.text = UnitySystemConf.SystemData.m_ActShopListInfo[i].m_BuyCnt[m_CurShopItemIndex].ToString();
                }
                
                break;
            }
        }
    }

    /// <summary>
    /// Increments the local count for the item chosen in the last OnBtnGet. A slot beyond the
    /// server count list is skipped.
    /// </summary>
    public void RefItemNum()
    {
        if (CurActShopInfo.m_BuyCnt != null && m_CurShopItemIndex >= 0 && m_CurShopItemIndex < CurActShopInfo.m_BuyCnt.Count)
        {
            CurActShopInfo.m_BuyCnt[m_CurShopItemIndex]++;
        }
    }

    public void OnBtnGet(GameObject go)
    {
        // Throws KeyNotFoundException for a button not registered in AddUIListInfo. The slot is
        // recorded before any check, so RefItemNum targets it even when no request is sent.
        int shopIndex = m_GetAllActBtnInfos[go];
        m_CurShopItemIndex = shopIndex;
        foreach (KeyValuePair<GameObject, int> item in m_GetAllActInfos)
        {
            if (shopIndex == item.Value)
            {
                CData_ShopActiveItem_Element CCurActInfo = CData_ShopActiveItem.GetInstance().GetValue_ByShopTypeAndPosition(m_CurShopID, shopIndex);
                if (!CCurActInfo.GetError())
                {
                    // Only money ID 50 is checked against the diamond balance here; other price
                    // items skip this local check.
                    m_bdiamond = (CCurActInfo.m_MoneyID == 50);
                    if (m_bdiamond && CCurActInfo.m_MoneyNum > UnitySystemConf.SystemData.m_uiDamond)
                    {
                        // With too few diamonds, this opens the message-confirm frame with
                        // NotEnougMoney and sends no request.
                        Mgr.UI.Active(FrameID.FRFRAME_MESSAGECONFIRM, Enum_RechargeRemind.NotEnougMoney, true);
                        return;
                    }

                    // The label picked matches the one AddUIListInfo made visible for this slot's
                    // all-server limit.
                    if(CCurActInfo.m_BuyLimteAllServer > 0)
                    {
                        GameObject anjinfoJobBtn1 = item.Key.transform.FindChild("m_uipos").FindChild("m_Label_ConditionNum").gameObject;
                        if (anjinfoJobBtn1 != null)
                        {
                            CurItemNumUI = anjinfoJobBtn1;
                        }
                    }
                    else
                    {
                        GameObject anjinfoJobBtn1 = item.Key.transform.FindChild("m_uipos").FindChild("m_Label_lackNum").gameObject;
                        if (anjinfoJobBtn1 != null)
                        {
                            CurItemNumUI = anjinfoJobBtn1;
                        }
                    }

                    CSMsgRequestBuyActShop actInfo = new CSMsgRequestBuyActShop();
                    // Byte casts keep the low eight bits, so shop IDs and slot indexes must stay
                    // below 256.
                    actInfo.m_ucShopID = (byte)m_CurShopID;
                    actInfo.m_ucIndex = (byte)shopIndex;
                    AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_BUY_ACT_SHOP, new object[] { actInfo });
                }
                // The loop stops at the first row with this slot, whether or not the config lookup
                // succeeded.
                break;
            }
        }
    }

    public void SendGetActShopInfo(int nShopType)
    {
        CSMsgRequestActShopInfo actInfo = new CSMsgRequestActShopInfo();
        actInfo.m_ucShopID = (byte)nShopType;
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_ACT_SHOP_INFO, new object[] { actInfo });
    }

    public void ClearUIListInfos()
    {
        foreach (GameObject item in m_GetAllActInfos.Keys)
        {
            // GameObject.Destroy takes effect at the end of the frame. Price and reward icons are
            // children of the rows and are removed with them.
            GameObject.Destroy(item);
        }
        m_GetAllActInfos.Clear();
        m_GetAllActBtnInfos.Clear();
    }

    public void Close()
    {
        DeActive();
    }

    #region ShopGirlModel

    private void CreateShopModel(UnityEngine.Object tObj)
    {
        if (tObj == null)
            return;
        // Any previous model is destroyed first, so repeated loads leave a single instance.
        GameObject.Destroy(ShopGirl);
        ShopGirl = GameObject.Instantiate(tObj) as GameObject;
        int nGameUILayer = LayerMask.NameToLayer("GameUI");
        ComFunc.ChangeLayer(ShopGirl, false, nGameUILayer);
        ShopGirl.transform.parent = m_UIinfo.m_GameObject_ModelPos.transform;
        ShopGirl.transform.localPosition = Vector3.zero;
        ShopGirl.transform.localEulerAngles = Vector3.zero;
        ShopGirl.transform.localScale = Vector3.one;
        // If the special idle clip exists and is not already playing, it starts looping right
        // away.
        if (ShopGirl.animation && ShopGirl.animation["shop_standby_special"] && !ShopGirl.animation.IsPlaying("shop_standby_special"))
        {
            ShopGirl.animation.wrapMode = WrapMode.Loop;
            ShopGirl.animation.Play("shop_standby_special", PlayMode.StopAll);
        }
        if (ShopGirl)
        {
            
            // The RoleAnimation component is added only once. Later loads reuse the stored one and
            // just reassign its clip names.
            if (shopGirlAnimation == null)
            {
                shopGirlAnimation = ShopGirl.AddComponent<RoleAnimation>();
            }
            shopGirlAnimation.SetShopGirlAnim(enterAni, idleAni, specialIdleAni, buyAni);         
        }
    }

    #endregion

    private void CalTime1s()
    {
        // ts is now minus end, so it is negative before the end, and its components are negated to
        // get the remaining time. For example, 1 day 2 h 3 min 4 s left gives ts = -1.02:03:04 and
        // a label of 1, the day text, then 02:03:04.
        DateTime dtNowTime = CTools.Instance().TransTimeToServerZone((int)CTools.Instance().GetSeverTime());
        TimeSpan ts = dtNowTime.Subtract(dt_End);

        string LotoLostTime = string.Empty;
        int hour = (ts.Hours) * -1;
        int minut = (ts.Minutes) * -1;
        int second = (ts.Seconds) * -1;
        int day = (ts.Days) * -1;

        // A negative second value means the end has passed with a nonzero seconds part, and the
        // label then reads 0.
        if (second < 0)
        {
            m_UIinfo.m_Label_LastTimeNum.text = "0";
            return;
        }

        // Days are shown only when at least one whole day remains. Hours, minutes and seconds are
        // always padded to two digits.
        if (day >= 0 && ((ts.TotalSeconds) * -1 >= 0))
        {
            if ((ts.Days) * -1 > 0)
            {
                LotoLostTime = ((ts.Days) * -1).ToString() + " " + strDay + " ";
            }
            if (hour < 10)
            {
                LotoLostTime = LotoLostTime + "0" + hour.ToString() + ":";
            }
            else
            {
                LotoLostTime = LotoLostTime + hour.ToString() + ":";
            }

            if (minut < 10)
            {
                LotoLostTime = LotoLostTime + "0" + minut.ToString() + ":";
            }
            else
            {
                LotoLostTime = LotoLostTime + minut.ToString() + ":";
            }

            if (second < 10)
            {
                LotoLostTime = LotoLostTime + "0" + second.ToString();
            }
            else
            {
                LotoLostTime = LotoLostTime + second.ToString();
            }
        }

        m_UIinfo.m_Label_LastTimeNum.text = LotoLostTime;

        // At exactly zero remaining time, the stored shop list is cleared, shop info is requested
        // with ID 0, the business activity panel closes and the monthly sign-in opens.
        if (day == 0 && hour == 0 && minut == 0 && second == 0)
        {
            UnitySystemConf.SystemData.m_ActShopListInfo.Clear();
            Mgr.UI.GetPanel<CBusExchangeShop>(FrameID.FRAME_BUSEXCHANGESHOP).SendGetActShopInfo(0);
            Mgr.UI.GetPanel<CBusAct>(FrameID.FRAME_BUSINESSACT).OnBtnClose(null);
            UI_CityMainLogic.Instance().OpenMonthSignin(null);
        }
    }

    public override void Update()
    {
        // The countdown is recomputed once more than one second of Time.time has passed since the
        // last tick, and the timer then restarts from the current time.
        float fTimeOver1s = Time.time - fTimeTemp1s;
        if (fTimeOver1s > 1)////1秒计算一次
        {
            CalTime1s();
            fTimeTemp1s = Time.time;
        }
    }
}

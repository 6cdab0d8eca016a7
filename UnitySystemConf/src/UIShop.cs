/*
 * Drives a shop panel with several tabs. It builds up to three tabs from the shop table for one
 * entrance, then fetches or reuses each shop's stock in SystemGlobal.ShopData and draws it as a
 * two-row grid of cards with prices, discounts and sold-out marks. Control runs Active, then
 * ActiveComplete, Create, OpenShopView and SelectTip. SelectTip either redraws from the cache or
 * sends a request whose reply comes back through OnShopInfoReceived. Shops 101 to 103 skip the
 * server stock: ShowAchievementItems draws them from achievement tables, with lock and sold-out
 * state taken from player records. A tick about once a second asks for new stock when a table
 * refresh hour has passed, IsRefresh and RefreshView run the paid refresh dialog, and SelectTip
 * must set m_shopId, m_ShopBrush_CSV and m_RefreshCount before any drawing.
 */
using System;
using Game;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

/// <summary>
/// Besides the panel state it holds per instance, the class has three static helpers,
/// RefreshRedPoint, RedPointShow and SetMoneyIcon, that use no instance state, so they can be
/// called while no shop is open.
/// </summary>
internal class UIShop : UIBasePanel
{
    /// <summary>
    /// arg must be null or a boxed int shop type. It is only stored here, and the tab is chosen
    /// later in ActiveComplete.
    /// </summary>
    public override void Active(object arg)
    {
        // A null argument means no preset shop, so OpenShopView selects the first tab.
        if (arg == null)
            m_setShopID = -1;
        else
        {
            // The unboxing cast needs exactly a boxed int. A boxed byte or long here throws
            // InvalidCastException.
            int shopId = (int)arg;
            m_setShopID = shopId;
        }

        // m_setShopID is stored before the base call, so it already holds this activation's value
        // when ActiveComplete reads it.
        base.Active(arg);

    }
    /// <summary>
    /// Passing m_curSelSource back in keeps whatever entrance was set on this instance. A new
    /// instance starts at Common, the enum's zero value.
    /// </summary>
    protected override void ActiveComplete()
    {
        // Create must run first because it binds m_uiShop and the tab buttons that OpenShopView
        // and SetTipsInfo use.
        Create(m_curSelSource);
        base.ActiveComplete();
        OpenShopView(m_setShopID);
        // GetNeedItemID rebuilds m_needItem from current hero data. CheckItem reads that set when
        // a card decides whether to show its need label.
        GetNeedItemID();
    }
    /// <summary>
    /// Becomes true on the first adapt that passes both early returns. From then on, m_TopTitleVec3
    /// and m_UI_posVec3 hold the base positions that every later adapt offsets from.
    /// </summary>
    bool          bInitScreenAdapt;
    Vector3       m_TopTitleVec3;
    Vector3       m_UI_posVec3;
    /// <summary>
    /// The title moves up by m_fAdaptDeltaY and the main block moves left by m_fAdaptDeltaX, each
    /// measured from the stored base. Example: a base title at (0, 300, 0) with delta Y 20 goes to
    /// (0, 320, 0), and a second call with the same delta leaves it at 320.
    /// </summary>
    public override void SetScreenAdapt()
    {
        // Create calls this right after binding m_uiShop. Any call before that returns here and
        // captures nothing.
        if (m_uiShop == null)
        {
            return;
        }
        ScreenAdapt adaptData = GUIRoot.Instance.GetScreenAdapt();
        // When the adapt data uses the camera field of view without full-screen mode, no offsets
        // are applied and no base positions are captured.
        if (!adaptData.m_bUseFullScreen && adaptData.m_bUseCameraFov)
        {
            return;
        }
        // The original positions are captured once so that repeated adapts offset from the base
        // and do not pile up.
        if (bInitScreenAdapt == false)
        {
            bInitScreenAdapt = true;
            m_TopTitleVec3 = m_uiShop.m_TopTitle.transform.localPosition;
            m_UI_posVec3 = m_uiShop.m_UI_pos.transform.localPosition;
        }

        float tPosX = m_TopTitleVec3.x;
        float tPosY = m_TopTitleVec3.y + adaptData.m_fAdaptDeltaY;
        float tPosZ = m_TopTitleVec3.z;
        m_uiShop.m_TopTitle.transform.localPosition = new Vector3(tPosX, tPosY, tPosZ);

        // Subtracting the delta moves the block toward negative x, so a delta of 30 puts it 30
        // units left of its base.
        tPosX = m_UI_posVec3.x - adaptData.m_fAdaptDeltaX;
        tPosY = m_UI_posVec3.y;
        tPosZ = m_UI_posVec3.z;
        m_uiShop.m_UI_pos.transform.localPosition = new Vector3(tPosX, tPosY, tPosZ);
    }
    /// <summary>
    /// The reply's m_ucShopID decides which tabs are updated. The grid, however, is redrawn through
    /// RefreshShow, which always draws the currently selected m_shopId.
    /// </summary>
    public void OnShopInfoReceived(ShopReceiveWrap shopInfo)
    {
        // This indexes ShopData directly, so the server reply must already have stored an entry
        // for m_ucShopID.
        ShopReceiveWrap.ShopItem[] tShowItems = SystemGlobal.ShopData[shopInfo.m_ucShopID].m_vecShopItem;

        // An empty list leaves the grid as it is, but the refresh count, tab flags and time label
        // below are still updated.
        if (tShowItems.Length > 0)
        {
            // After a paid refresh, the new list is shown with a 0.5 s delay so that the previous
            // stock stays visible for a moment.
            if (m_bRefresh)
            {
                // MonoMethodUtil.Instance hosts the coroutine. m_bRefresh is cleared at once, so
                // only the first reply after a paid refresh is delayed.
                MonoMethodUtil.Instance.StartCoroutine(WaitAndRefresh(0.5f, tShowItems));
                m_bRefresh = false;
            }
            else
            {
                RefreshShow(tShowItems);
            }
        }

        // IsRefresh and RefreshView price the next paid refresh from this count.
        m_RefreshCount = shopInfo.m_ucRefreshCount;
        // The paid refresh dialog closes once the server answers.
        m_UI_BuyShopRefresh.SetActive(false);
        // Every tab of this shop is marked as loaded with the new count. m_bFreeRefresh is
        // re-armed so the timer in SendRefreshItem can request the next slot.
        for (int i = 0; i < m_Tips.Count; i++)
        {
            if (m_Tips[i].m_ShopInfo.m_ShopType == shopInfo.m_ucShopID)
            {
                m_Tips[i].m_bGet = true;
                m_Tips[i].m_TipRefreshCount = shopInfo.m_ucRefreshCount;
                m_Tips[i].m_bCouldRefresh = false;
                m_Tips[i].m_bFreeRefresh = true;
            }
        }

        // ShowTime reads m_ShopBrush_CSV, the row of the selected tab, so the label shows that
        // shop's next refresh hour.
        ShowTime();
        
    }

    /// <summary>
    /// The message body is not read. The bought card is the one stored in m_AchievementObj by the
    /// last achievement card click, and nothing happens while the panel is inactive or no card has
    /// been clicked.
    /// </summary>
    public void AchevementItemsInfo_ReceiveEvent(S2CMsgResBuyAchieveShopItem buyInfo)
    {
        if (Actived && m_AchievementObj != null)
        {
            UI_ShopItemBigUI mTempUI_Item = m_AchievementObj.GetComponent<UI_ShopItemBigUI>();
            if (mTempUI_Item != null)
            {
                mTempUI_Item.m_Sprite_SellOut.gameObject.SetActive(true);
                mTempUI_Item.m_Button_choose.SetActive(false);

                int i = 0;
                // This assumes m_Tips and m_RedPoint line up by position, as SetTipsInfo builds
                // them together.
                foreach (ButtonAndID tip in m_Tips)
                {
                    // Red points are recomputed for every tab, because the purchase may have spent
                    // currency that other tabs' goods depend on.
                    m_RedPoint[i].gameObject.SetActive(RefreshRedPoint(tip.m_ShopInfo.m_ShopType));
                    ++i;
                }
            }
        }
    }

    /// <summary>
    /// items is only passed on to RefreshShow. The cards themselves are built from
    /// SystemGlobal.ShopData[m_shopId] when the wait ends.
    /// </summary>
    IEnumerator WaitAndRefresh(float waitTime, ShopReceiveWrap.ShopItem[] items)
    {
        yield return new WaitForSeconds(waitTime);
        RefreshShow(items);
    }

    /// <summary>
    /// Builds the refresh label from the server clock's hour and the selected shop's m_Time list,
    /// choosing the same-day text or the next-day text.
    /// </summary>
    void ShowTime()
    {
        DateTime tTime = CTools.Instance().GetServerTm();
        // Only the hour is compared. At 11:59 with a refresh hour of 12, the next refresh shown is
        // 12; at 12:30 it moves on to the following slot.
        int tHour = tTime.Hour;

        int[] tTimeArr = m_ShopBrush_CSV.m_Time;
        int tTimecurIndex = 0;
        bool tIsback = false;
        // This finds the first refresh hour that is later than the current hour. If every hour has
        // already passed, the index falls back to 0 and tIsback marks that the next refresh is
        // tomorrow's first slot. Example: with m_Time {6,12,18} at hour 20, the label shows the
        // "ShopRefreshDay" text with hour 6.
        for (int i = 0; i < m_ShopBrush_CSV.m_Time.Length; i++)
        {
            tTimecurIndex = i;

            if (tHour < tTimeArr[i])
            {
                tIsback = false;
                break;
            }
            else
            {
                tIsback = true;
                tTimecurIndex = 0;
            }
        }

        // Type 0 uses the same-day template "ShopRefreshTime" and type 1 the next-day template
        // "ShopRefreshDay".
        int tRefreshTimeType = 0;
        if (tIsback == false)
        {
        }
        else
        {
            tRefreshTimeType = 1;
        }
        string tTiptime = string.Empty;
        if (tRefreshTimeType == 0)
        {
            tTiptime = DataHelper.GetValue_ByIndex_AttributeName("ShopRefreshTime").m_Name;
        }
        else
        {
            tTiptime = DataHelper.GetValue_ByIndex_AttributeName("ShopRefreshDay").m_Name;
        }

        // If m_Time is empty, the loop never runs and this reads index 0 of an empty array.
        string tRefreshHour = CTools.Instance().ChangeTimeByTimeZoneEx(tTimeArr[tTimecurIndex]);
        // The hour text from ChangeTimeByTimeZoneEx replaces every "%d" in the chosen template.
        m_uiShop.m_Label_RefreshTime.text = tTiptime.Replace("%d", tRefreshHour.ToString());
    }


    /// <summary>
    /// These four clip names are handed to RoleAnimation.SetShopGirlAnim in CreateShopModel. The
    /// first play inside CreateShopModel uses the literal "shop_standby_special", not
    /// specialIdleAni.
    /// </summary>
    public string enterAni = "shop_welcome";
    public string idleAni = "shop_standby";
    public string specialIdleAni = "shop_standby_special";
    public string buyAni = "shop_thank";
    /// <summary>
    /// Cards are always drawn for m_shopId. ShowItems uses items only to fill the m_itemInfo cache.
    /// </summary>
    void RefreshShow(ShopReceiveWrap.ShopItem[] items)
    {
        ShowItems(m_shopId, items);
    }
    #region 商品图标界面布局
    /// <summary>
    /// Column and row spacing in panel units. The common gaps place cards in RefreshGoodsIcon, and
    /// m_BIGITEMXGAP spaces the single row of achievement cards.
    /// </summary>
    public float m_COMMONITEMXGAP = 230;
    public float m_COMMONITEMYGAP = 224;
    public float m_BIGITEMXGAP = 270.0f;
    public float m_BIGITEMYGAP = 250;
    /// <summary>
    /// Holds every card now in the grid, common or achievement. Each rebuild and DeActive destroys
    /// them and empties the list.
    /// </summary>
    private List<GameObject> m_shopItemCommon = new List<GameObject>();
    #endregion

    #region SomeButtons
    /// <summary>
    /// Create fills this with the three tab buttons in order and fills m_RedPoint in the same
    /// order, so index i of both lists belongs to the same tab.
    /// </summary>
    private List<GameObject> m_shopBtn = new List<GameObject>();
    private List<UISprite> m_RedPoint = new List<UISprite>();
    #endregion

    #region 从界面上传进来的参数


    /// <summary>
    /// State for one tab: its button, its shop table row and whether SystemGlobal.ShopData holds
    /// items for it (m_bGet). It also keeps the last known paid refresh count and the two flags
    /// SendRefreshItem uses to decide on a timed request.
    /// </summary>
    public class ButtonAndID
    {
        public GameObject                      m_Button;
        public CData_ShopBrush_Element         m_ShopInfo;
        public bool                            m_bGet;
        public Byte                            m_TipRefreshCount;
        public bool                            m_bCouldRefresh;
        public bool                            m_bFreeRefresh;
        
    }
    /// <summary>
    /// SetTipsInfo rebuilds this on each OpenShopView, in the same order as the visible tab
    /// buttons.
    /// </summary>
    public List<ButtonAndID> m_Tips = new List<ButtonAndID>();
    #endregion

    #region 重写系统函数
    /// <summary>
    /// bHistory and bFullScreenUI are set on the base panel. The shop itself is chosen later
    /// through Active.
    /// </summary>
    public UIShop(FrameID id, Enum_PrefabName resName, eUIPrioType impower =eUIPrioType.Prio_Default) :
        base(id, resName, impower)
    {
        bHistory = true;
        bFullScreenUI = true;
    }
    #endregion

    #region myMethod
    /// <summary>
    /// index is the card's grid position, the value RefreshGoodsIcon stored in m_BtnObj. Shop 1
    /// ignores it and rebuilds every card with bScale true.
    /// </summary>
    public void RefreshBuyGoods(int index)
    {
        if (m_shopId == 1)
        {
            RefreshGoodsIcon(true);
            return;
        }
        // Shop 1 rebuilds the whole grid with the sale pop tween because its prices change after
        // every purchase. Other shops only mark the bought slot sold out.
        UI_ShopItemCommonUI mTempUI_Item = m_shopItemCommon[index].GetComponent<UI_ShopItemCommonUI>();
        // The explicit bool conversion uses Unity's object test, so a destroyed component counts
        // as absent.
        if ((bool)mTempUI_Item)
           mTempUI_Item.m_Sprite_SellOut.gameObject.SetActive(true);
    }
    /// <summary>
    /// Only item ids are used here. An id of 0 is skipped, and an id already in m_itemInfo is not
    /// looked up again. RefreshGoodsIcon then builds the grid entirely from ShopData.
    /// </summary>
    void ShowItems(int curIndex, ShopReceiveWrap.ShopItem[] items)
    {
        for (int i = 0; i < items.Length; i++)
        {
            int tGoodsID = (int)items[i].uiItemID;
            if (tGoodsID != 0)
            {
                if (!m_itemInfo.ContainsKey(tGoodsID))
                {
                    //根据道具表ID 找到具体Item信息
                    CData_Item_Element value = CData_Item.GetInstance().GetValue_ByItemID(tGoodsID);
                    m_itemInfo.Add(tGoodsID, value);
                }
            }
        }
        RefreshGoodsIcon(false);
    }
    /// <summary>
    /// Rebuilds every common card for m_shopId from SystemGlobal.ShopData. bScale matters only for
    /// shop 1, where it plays each card's sale scale tween.
    /// </summary>
    public void RefreshGoodsIcon(bool bScale = false)
    {
        // The scroll position is reset before rebuilding, so the new items start at the left edge.
        m_uiShop.m_GoodsPanel.transform.localPosition = Vector3.zero;
        m_uiShop.m_GoodsPanel.GetComponent<UIPanel>().clipOffset = Vector2.zero;

        for (int i = 0; i < m_shopItemCommon.Count; i++)
        {
            // The old item objects are destroyed and the list is emptied before new ones are
            // added. m_BtnObj is cleared too, so click indexes always match the current list.
            UnityEngine.Object.Destroy(m_shopItemCommon[i]);
        }
        m_shopItemCommon.RemoveRange(0, m_shopItemCommon.Count);
        m_BtnObj.Clear();

        // With no cached data for the selected shop, the grid stays empty and no sold-out effect
        // is loaded.
        if (!SystemGlobal.ShopData.ContainsKey(m_shopId))
            return;
        // total is the length of the server list. Positions, bit flags and indexes below all
        // follow this list's order.
        int total = SystemGlobal.ShopData[m_shopId].m_vecShopItem.Length;
        // More than six items overflow the three visible columns, so the left and right scroll
        // markers are shown.
        if (total > 6)
        {
            m_uiShop.m_Sprite_bgm8left.gameObject.SetActive(true);
            m_uiShop.m_Sprite_bgm8right.gameObject.SetActive(true);
        }
        else
        {
            m_uiShop.m_Sprite_bgm8left.gameObject.SetActive(false);
            m_uiShop.m_Sprite_bgm8right.gameObject.SetActive(false);
        }

        bool tIsSoldOut = true;
        // The first card sits at the m_ShopItemCommonPos anchor, and every other card is offset
        // from it.
        float tPosx = m_uiShop.m_ShopItemCommonPos.transform.localPosition.x;
        float tPosy = m_uiShop.m_ShopItemCommonPos.transform.localPosition.y;
        for (int i = 0; i < total; i++)
        {
            // If the pool or the item component fails, the method returns. Items placed so far
            // stay, but the sold-out effect below does not run.
            GameObject temp = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ShopItemCommon, m_uiShop.m_GoodsPanel);
            if (null == temp)
            {
                return;
            }
            UI_ShopItemCommonUI tshopItemUI = temp.GetComponent<UI_ShopItemCommonUI>();
            if (null == tshopItemUI)
            {
                return;
            }

            // Items fill a two-row grid column by column. Even indexes go on the top row and odd
            // ones one row lower. Example: i=5 is at column 2, bottom row.
            if (i % 2 == 0)
            {
                temp.transform.localPosition = new Vector3(tPosx + m_COMMONITEMXGAP * (i / 2), tPosy, 0);
            }
            else
            {
                temp.transform.localPosition = new Vector3(tPosx + m_COMMONITEMXGAP * ((i - 1) / 2), tPosy - m_COMMONITEMYGAP, 0);
            }
            temp.SetActive(true);



            UIEventListener.Get(tshopItemUI.m_Button_choose).onClick = OnCommonShopItemClicked;
            // The value is the list position i, which OnCommonShopItemClicked and RefreshBuyGoods
            // use to index m_vecShopItem.
            m_BtnObj.Add(tshopItemUI.m_Button_choose, i);
            // Sold-out state comes from bit i of m_uiTime. That field is 32 bits wide, so items
            // from the 33rd on never get a sold-out mark from it.
            if (i < 32)
            {
                bool tState = CTools.Instance().GetBitFlag_UInt32(SystemGlobal.ShopData[m_shopId].m_uiTime, i);
                tshopItemUI.m_Sprite_SellOut.gameObject.SetActive(tState);
            }

            //神秘商店购买的物品单做
            if (m_shopId == 1)
            {
                // For shop 1, the sold-out mark set just above is hidden again. Its m_uiTime feeds
                // the discount and price formulas below instead.
                tshopItemUI.m_Sprite_SellOut.gameObject.SetActive(false);

                if (bScale)
                {
                    TweenScale tScale = tshopItemUI.m_GameObject_Sale.GetComponent<TweenScale>();
                    tScale.PlayForward();
                }
            }

            // tIsSoldOut stays true only if every item has usItemNum 0. In that case the
            // reset-frame effect is played after the loop.
            if (tIsSoldOut && SystemGlobal.ShopData[m_shopId].m_vecShopItem[i].usItemNum != 0)
            {
                tIsSoldOut = false;
            }

            // tItemNum is the stack size sold by one card. At 0 the name gets no "×N" suffix and
            // the icon shows no count.
            int tItemNum = SystemGlobal.ShopData[m_shopId].m_vecShopItem[i].usItemNum;
            string tubuyNum = SystemGlobal.ShopData[m_shopId].m_vecShopItem[i].uiMoneyNum.ToString();
            CData_Item_Element tiData = CData_Item.GetInstance().GetValue_ByItemID((int)SystemGlobal.ShopData[m_shopId].m_vecShopItem[i].uiItemID);
            // When the item row is not found, the name, discount and shop 1 price write-back are
            // all skipped, and the card keeps the text it came with.
            if (!tiData.GetError())
            {
                if (tItemNum > 0)
                {
                    tshopItemUI.m_Label_ItemName.text = tiData.m_ItemName + "×" + tItemNum;
                }
                else
                {
                    tshopItemUI.m_Label_ItemName.text = tiData.m_ItemName;
                }

                // The value stays -1 for any currency not in the switch. That skips the discount
                // block, which needs a positive base price.
                float tMoneySale = -1;
                // Each currency has its own base-price column in the item row. The card's currency
                // id picks the column that the discount is measured against.
                switch (SystemGlobal.ShopData[m_shopId].m_vecShopItem[i].ucMoneyID)
                {
                    case (int)MoneyID.Money_ID_Diamond:       // 星石
                        tMoneySale = tiData.m_BuyMoney50;
                        break;
                    case (int)MoneyID.Money_ID_Gold:       // 金币
                        tMoneySale = tiData.m_BuyMoney51;
                        break;
                    case (int)MoneyID.Money_ID_ArenaGold:       // 决斗场金币
                        tMoneySale = tiData.m_BuyMoney53;
                        break;
                    case (int)MoneyID.Money_ID_BossGold:       // 死亡高塔金币
                        tMoneySale = tiData.m_BuyMoney54;
                        break;
                    case (int)MoneyID.Money_ID_MedalGold:       // 勋章金币
                        tMoneySale = tiData.m_BuyMoney55;
                        break;
                    case (int)MoneyID.Money_ID_HunterMoney:       // 狩魔金币
                        tMoneySale = tiData.m_BuyMoney56;
                        break;
                    case (int)MoneyID.Money_ID_KingMedal:       // 盟主烙印
                        tMoneySale = tiData.m_BuyMoney58;
                        break;
                }

                //如果购买货币不为0才打折，活动商店打折
                if (tMoneySale > 0)
                {
                    // The discount is in tenths: paid price ÷ (base unit price × count) × 10.
                    // Example: 40 paid for 2 items at 25 each gives 40/50×10 = 8, shown as 8 or "-
                    // 20 %". When tItemNum is 0, the divisor is 0, so the float result is infinity
                    // or NaN.
                    float tDiscount = (float)SystemGlobal.ShopData[m_shopId].m_vecShopItem[i].uiMoneyNum / ((float)tMoneySale * tItemNum) * 10.0f;

                    //"神秘商店刷出来的东西，其价格就是原价 * （购买当前物品的次数+1） /10"
                    if (m_shopId == 1)
                    {
                        // For shop 1, the discount is the purchase counter (m_uiTime) plus one, in
                        // tenths. This matches the price formula below.
                        tDiscount = (float)SystemGlobal.ShopData[m_shopId].m_uiTime + 1;
                    }
                    // Discounts at or below 0.1 are clamped to 0.1. At 10 or more there is no
                    // saving, so the sale badge is hidden.
                    if (tDiscount <= 0.1)
                        tDiscount = 0.1f;
                    else if (tDiscount >= 10)
                        tshopItemUI.m_GameObject_Sale.SetActive(false);
                    string strDiscount = tDiscount.ToString();
                    // The text is cut to at most three characters, for example "8.5" from "8.53".
                    // A whole number shows only its first digit, so 10 shows as "1".
                    if (strDiscount.Length >= 3)
                        tshopItemUI.m_Label_SaleNum.text = tDiscount.ToString().Substring(0, 3); //表示折扣
                    else
                        tshopItemUI.m_Label_SaleNum.text = tDiscount.ToString().Substring(0, 1); //表示折扣

                    tshopItemUI.m_Label_Sale.gameObject.SetActive(false);
                    if (CLanguage.m_CurLanguageID == 6)	// 当前为韩语，进行特殊处理
                    {
                        tshopItemUI.m_Label_Sale.gameObject.SetActive(true);
                    }
                    else
                    {
                        if (tDiscount >= 0.1 && tDiscount <= 10)
                        {
                            // Outside the Korean layout, the label is rewritten as a percentage
                            // off. Example: 8 gives "- 20 %". This overwrites the text set just
                            // above.
                            tshopItemUI.m_Label_SaleNum.text = "- " + (100 - tDiscount * 10) + " %";


                        }
                    }

                    //"神秘商店刷出来的东西，其价格就是原价 * （购买当前物品的次数+1） /10"
                    if (m_shopId == 1)
                    {
                        // Shop 1 price: base unit × count × (m_uiTime+1) / 10, truncated. Example:
                        // 30 × 2 × 4 / 10 = 24. From the tenth step on it stays at the full base
                        // price, and it is never below 1. The result is written back into
                        // ShopData, so the item-info panel opened later reads the same price.
                        int numprice = (int)(tMoneySale * tItemNum * (SystemGlobal.ShopData[m_shopId].m_uiTime + 1) / 10);
                        if (SystemGlobal.ShopData[m_shopId].m_uiTime + 1 >= 10)
                            numprice = (int)tMoneySale * tItemNum;
                        if (numprice <= 0)
                            numprice = 1;

                        SystemGlobal.ShopData[m_shopId].m_vecShopItem[i].uiMoneyNum = (uint)numprice;
                        tubuyNum = numprice.ToString();
                    }
                }
            }

            // ucMoneyID doubles as an item id. The icon name of that currency item chooses the
            // price sprite below.
            CData_Item_Element tMoneyData = CData_Item.GetInstance().GetValue_ByItemID(SystemGlobal.ShopData[m_shopId].m_vecShopItem[i].ucMoneyID);
            if (!tMoneyData.GetError())
            {
                string tname = tMoneyData.m_Icon;

                // Known currency icons get their own sprite, a fixed size and an NGUI colour tag
                // around the price, for example "[FFFF00]120[-]". Any other icon is used as the
                // sprite directly at 37×37, with the price left uncoloured.
                switch (tname)
                {
                    case "item50":
                        tshopItemUI.m_Sprite_Buy.spriteName = "item_diamond";
                        tshopItemUI.m_Sprite_Buy.SetDimensions(46, 39);
                        tubuyNum = "[FF00FF]" + tubuyNum + "[-]";
                        break;
                    case "item51":
                        tshopItemUI.m_Sprite_Buy.spriteName = "item_gold";
                        tshopItemUI.m_Sprite_Buy.SetDimensions(37, 37);
                        tubuyNum = "[FFFF00]" + tubuyNum + "[-]";
                        break;
                    case "item53":
                        tshopItemUI.m_Sprite_Buy.spriteName = "item_pvpcurrency";
                        tshopItemUI.m_Sprite_Buy.SetDimensions(40, 40);
                        tubuyNum = "[FFFF00]" + tubuyNum + "[-]";
                        break;
                    case "item54":
                        tshopItemUI.m_Sprite_Buy.spriteName = "item_springcurrency";
                        tshopItemUI.m_Sprite_Buy.SetDimensions(40, 40);
                        tubuyNum = "[00FFFF]" + tubuyNum + "[-]";
                        break;
                    case "item55":
                        tshopItemUI.m_Sprite_Buy.spriteName = "item_coin_55";
                        tshopItemUI.m_Sprite_Buy.SetDimensions(40, 40);
                        tubuyNum = "[00FFFF]" + tubuyNum + "[-]";
                        break;
                    case "item56":
                        tshopItemUI.m_Sprite_Buy.spriteName = "item_coin_56";
                        tshopItemUI.m_Sprite_Buy.SetDimensions(40, 40);
                        tubuyNum = "[00FFFF]" + tubuyNum + "[-]";
                        break;
                    case "item58":
                        tshopItemUI.m_Sprite_Buy.spriteName = "item_coin_58";
                        tshopItemUI.m_Sprite_Buy.SetDimensions(40, 40);
                        tubuyNum = "[00FFFF]" + tubuyNum + "[-]";
                        break;
                    default:
                        tshopItemUI.m_Sprite_Buy.spriteName = tMoneyData.m_Icon;
                        tshopItemUI.m_Sprite_Buy.SetDimensions(37, 37);
                        break;
                }
            }
            // The price text is written even when the currency row lookup failed; in that case it
            // has no colour tag.
            tshopItemUI.m_Label_Buy.text = tubuyNum;

            // The icon is created under the card's m_ItemIconPos. The method stops here if the
            // pool returns nothing.
            GameObject tIconBg = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, tshopItemUI.m_ItemIconPos.gameObject);
            if (null == tIconBg)
            {
                return;
            }
            // Holding the icon down shows the item tooltip, and releasing it closes the tip, as
            // handled in IconPress.
            UIEventListener.Get(tIconBg).onPress = IconPress;
            UIEquipPro tItemIconProp = tIconBg.AddComponent<UIEquipPro>();
            if (null == tItemIconProp)
            {
                return;
            }
            tItemIconProp.SetItemPro((int)SystemGlobal.ShopData[m_shopId].m_vecShopItem[i].uiItemID);
            // The count badge uses usItemNum and appears only for stacks above zero.
            if (tItemNum > 0)
                tItemIconProp.ShowNum(SystemGlobal.ShopData[m_shopId].m_vecShopItem[i].usItemNum, true);
            tIconBg.SetActive(true);
            m_shopItemCommon.Add(temp);

            //是否显示PC标记
            if (CheckItem((int)SystemGlobal.ShopData[m_shopId].m_vecShopItem[i].uiItemID))
            {
                // The need label marks items that some owned hero can still put into an open
                // equipment slot, as decided by CheckItem and m_needItem.
                tshopItemUI.m_Label_Need.gameObject.SetActive(true);
            }
            else
            {
                tshopItemUI.m_Label_Need.gameObject.SetActive(false);
            }
        }

        // Any earlier effect is destroyed first, so repeated rebuilds do not stack effects.
        UnityEngine.Object.Destroy(effectobj);

        // When total is 0 the loop never runs and tIsSoldOut stays true, so an empty list also
        // plays the reset-frame effect.
        if (tIsSoldOut)
        {
            // The effect loads asynchronously. When the resource arrives, PlayEffStart places it
            // and stores it in effectobj for the next rebuild to destroy.
            Game.ResourceManager.Instance.AddTaskLoad(effectName, PlayEffStart);
        }
    }

    /// <summary>
    /// Returns true when the id is a key of m_needItem as built by GetNeedItemID. The bag counts
    /// stored as its values are not consulted.
    /// </summary>
    public bool CheckItem(int itemID)
    {
        bool tBool = false;
        CData_Item_Element tDataSelf = CData_Item.GetInstance().GetValue_ByItemID(itemID);
        // Only item types 50 and 3 can show the "needed" label.
        if (tDataSelf.m_Type != 50 && tDataSelf.m_Type != 3)
            return tBool;

        if (m_needItem.ContainsKey(itemID))
        {
            tBool = true;
        }

        return tBool;
    }


    /// <summary>
    /// go is an icon carrying the UIEquipPro added in RefreshGoodsIcon or ShowAchievementItems, and
    /// its m_ItemPro supplies the item id for the tooltip.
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

    private string effectName = "common_ui_Shop_ResetFrame";
    /// <summary>
    /// A null load result adds no effect. Otherwise the instance is drawn before
    /// m_Background_Refresh in render order, parented under it and reset to unit scale.
    /// </summary>
    private void PlayEffStart(UnityEngine.Object obj)
    {
        if (obj == null)
            return;
        effectobj = UnityEngine.Object.Instantiate(obj, m_uiShop.m_Background_Refresh.transform.position, Quaternion.identity) as UnityEngine.GameObject;
        ChangeRenderQueue.SetGoBeforeTarget(effectobj, m_uiShop.m_Background_Refresh);
        effectobj.transform.parent = m_uiShop.m_Background_Refresh.transform;
        effectobj.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// Maps a money type to its sprite name. Any type not listed sets an empty sprite name.
    /// </summary>
    public static void SetMoneyIcon(UISprite m_UISprite, MoneyType moneyId)
    {
        string tspriteName = string.Empty;
        switch (moneyId)
        {
            case MoneyType.diamond://钻石
                tspriteName = "icon_diomand_add";
                break;

            case MoneyType.coin://金币
                tspriteName = "icon_gold_add";
                break;

            case MoneyType.battle://决斗币
                tspriteName = "Reward_Battle";
                break;

            case MoneyType.brand://死亡勋章
                tspriteName = "Reward_Brand";
                break;

            case MoneyType.medal://商店勋章
                tspriteName = "Reward_Medal";
                break;

            case MoneyType.AccountExp://账号经验
                tspriteName = "Reward_MasterEXP";
                break;
        }
        m_UISprite.spriteName = tspriteName;
    }

    #endregion

    //从服务器获得商品并显示。

    public void OpenShopView(int tShopID)
    {
        //将当前货币面板移动到对应的panel下面
        UI_CityMainLogic.Instance().MoveMoneyInfo(m_uiShop.transform);

        // SetTipsInfo leaves m_ShopBrush_CSV at the last matched tab, so OpenView takes its title
        // and talk text from that row. SelectTip below then sets m_ShopBrush_CSV to the chosen tab
        // for the grid and the refresh timer.
        SetTipsInfo();
        OpenView();
        // A tShopID that matches no tab selects nothing.
        if (tShopID >= 0)
        {
            for (int i = 0; i < m_Tips.Count; i++)
            {
                // The loop does not break, so if two tabs had the same shop type, the later one
                // would end up selected.
                if (m_Tips[i].m_ShopInfo.m_ShopType == tShopID)
                {
                    SelectTip(m_Tips[i].m_Button);
                }
            }
        }
        else
        {
            // This needs at least one matching shop. With none, m_Tips is empty and this throws.
            SelectTip(m_Tips[0].m_Button);
        }
    }

    /// <summary>
    /// Bound to the dialog's close button in Create. It only hides the refresh dialog.
    /// </summary>
    void CloseIsRefresh(GameObject go)
    {
        m_UI_BuyShopRefresh.SetActive(false);
    }

    /// <summary>
    /// Opens the paid refresh dialog. It works out the cost for the current m_RefreshCount and the
    /// player's balance in the shop's refresh currency. It then shows either the confirm layout or
    /// the recharge layout.
    /// </summary>
    void IsRefresh(GameObject go)
    {

        m_RefreshMoney = m_ShopBrush_CSV.m_Money;
        int num = 0;

        // m_Money holds triples of (min count, max count, cost). The last triple whose range
        // includes m_RefreshCount sets the price. Example: {0,2,10, 3,5,20} with count 4 gives 20.
        // With no match, the cost is 0.
        for (int i = 0; i < m_RefreshMoney.Length / 3; i++)
        {
            if (m_RefreshCount >= m_RefreshMoney[i * 3] && m_RefreshCount <= m_RefreshMoney[i * 3 + 1])
            {
                num = m_RefreshMoney[i * 3 + 2];
            }
        }

        string tName = string.Empty;
        // The refresh currency id is looked up as an item so that its name can go into the dialog
        // text.
        CData_Item_Element tData = CData_Item.GetInstance().GetValue_ByItemID(m_ShopBrush_CSV.m_MoneyID);
        if (tData != null)
        {
            tName = tData.m_ItemName;
        }

        int tTotal = 0;
        // Each money id reads its own balance field from SystemData. Money_ID_None and unknown ids
        // leave the balance at 0, which still passes when the price is 0.
        switch ((MoneyID)m_ShopBrush_CSV.m_MoneyID)
        {
            case MoneyID.Money_ID_None:
                break;

            case MoneyID.Money_ID_Diamond:
                tTotal = UnitySystemConf.SystemData.m_uiDamond;
                break;
            case MoneyID.Money_ID_Gold:
                tTotal = UnitySystemConf.SystemData.m_uiGold;
                break;
            case MoneyID.Money_ID_Fatigue:
                tTotal = UnitySystemConf.SystemData.m_ucFatigue;
                break;
            case MoneyID.Money_ID_ArenaGold:
                tTotal = UnitySystemConf.SystemData.m_uiArenaGold;
                break;
            case MoneyID.Money_ID_BossGold:
                tTotal = UnitySystemConf.SystemData.m_uiCursadeGold;
                break;
            case MoneyID.Money_ID_MedalGold:
                tTotal = UnitySystemConf.SystemData.m_uiMedalGold;
                break;
            case MoneyID.Money_ID_HunterMoney:
                tTotal = UnitySystemConf.SystemData.m_HunterMoney;
                break;
            case MoneyID.Money_ID_KingMedal:
                tTotal = UnitySystemConf.SystemData.m_iKingMedal;
                break;
            default:
                break;
        }

        // If the player cannot afford it, the recharge prompt is shown in place of the confirm
        // button.
        if (tTotal < num)
        {
            // Here the template's "%d" takes the currency name, not an amount.
            CData_AttributeName_Element tTemp = DataHelper.GetValue_ByIndex_AttributeName("ShopRefreshText3");
            if (tTemp != null)
            {
                m_uiShop.m_Label_BuyConfirmText2.text = tTemp.m_Name.Replace("%d", tName);
            }

            string ft_RefreshCount = m_RefreshCount.ToString();
            tTemp = DataHelper.GetValue_ByIndex_AttributeName(m_ShopBrush_CSV.m_ShopRefreshTips);
            if (tTemp != null)
            {
                m_uiShop.m_Label_BuyConfirmnums2.text = tTemp.m_Name.Replace("%d", ft_RefreshCount);
            }
            m_UI_BuyShopRefresh.SetActive(true);
            m_uiShop.m_GameObject_charge.SetActive(true);
            m_uiShop.m_button_BuyShopRefresh.SetActive(false);
        }
        else
        {


            // The cost and currency name are joined with no space: a cost of 20 gives "20"
            // directly followed by the name. That string replaces "%d" in the confirm template.
            string ft_momey = num.ToString() + tName;
            CData_AttributeName_Element tTemp = DataHelper.GetValue_ByIndex_AttributeName(m_ShopBrush_CSV.m_ShopConfirmTips);
            if (tTemp != null)
            {
                m_Label_BuyConfirmText.text = tTemp.m_Name.Replace("%d", ft_momey);
            }

            string ft_RefreshCount = m_RefreshCount.ToString();
            tTemp = DataHelper.GetValue_ByIndex_AttributeName(m_ShopBrush_CSV.m_ShopRefreshTips);
            if (tTemp != null)
            {
                m_Label_BuyConfirmnums.text = tTemp.m_Name.Replace("%d", ft_RefreshCount);
            }
            m_UI_BuyShopRefresh.SetActive(true);
            m_uiShop.m_GameObject_charge.SetActive(false);
            m_uiShop.m_button_BuyShopRefresh.SetActive(true);
            // RefreshState runs only in the affordable branch, where the refresh button's
            // visibility depends on the count limit.
            RefreshState();
        }
    }

    /// <summary>
    /// Once the count reaches 9999, hides the refresh button and writes the limit text over the
    /// count label. Below that, the button is shown again.
    /// </summary>
    void RefreshState()
    {
        // At 9999 refreshes, the refresh button is hidden and the limit text replaces the count.
        if (m_RefreshCount >= 9999)
        {
            m_uiShop.m_Button_Refresh.SetActive(false);
            ///刷新上限  9999
            m_uiShop.m_Label_BuyConfirmnums.text = DataHelper.GetValue_ByIndex_AttributeName("ShopRefreshTextMax").m_Name;
        }
        else
        {
            m_uiShop.m_Button_Refresh.SetActive(true);
        }
    }

    /// <summary>
    /// Confirm button of the paid refresh dialog. It repeats IsRefresh's price lookup for the
    /// current m_RefreshCount, then either sends the refresh or opens the recharge reminder.
    /// </summary>
    void RefreshView(GameObject go)
    {
        m_RefreshMoney = m_ShopBrush_CSV.m_Money;
        int num = 0;

        for (int i = 0; i < m_RefreshMoney.Length / 3; i++)
        {
            if (m_RefreshCount >= m_RefreshMoney[i * 3] && m_RefreshCount <= m_RefreshMoney[i * 3 + 1])
            {
                num = m_RefreshMoney[i * 3 + 2];
            }
        }
        int mUserNowMoney = 0;
        switch (m_ShopBrush_CSV.m_MoneyID)
        {
            case (int)MoneyID.Money_ID_Diamond:       // 星石
                mUserNowMoney = UnitySystemConf.SystemData.m_uiDamond;
                break;
            case (int)MoneyID.Money_ID_Gold:
                mUserNowMoney = UnitySystemConf.SystemData.m_uiGold;
                break;
            case (int)MoneyID.Money_ID_ArenaGold:       // 决斗场金币
                mUserNowMoney = UnitySystemConf.SystemData.m_uiArenaGold;
                break;
            case (int)MoneyID.Money_ID_BossGold:       // 死亡高塔金币
                mUserNowMoney = UnitySystemConf.SystemData.m_uiCursadeGold;
                break;
            case (int)MoneyID.Money_ID_MedalGold:       // 勋章金币
                mUserNowMoney = UnitySystemConf.SystemData.m_uiMedalGold;
                break;
            case (int)MoneyID.Money_ID_HunterMoney:       // 狩魔金币
                mUserNowMoney = UnitySystemConf.SystemData.m_HunterMoney;
                break;
            case (int)MoneyID.Money_ID_KingMedal:       // 盟主烙印
                mUserNowMoney = UnitySystemConf.SystemData.m_iKingMedal;
                break;
            default:
                break;
        }

        //货币足够
        if (mUserNowMoney >= num)
        {
            // m_bRefresh makes the reply in OnShopInfoReceived show the new list with a delay.
            UishopMessage.GetInstance().SendShopInfo(C2SMsgOpenPlayerShop_Req.ReqType.ReqType_Refresh, (Byte)m_shopId);
            m_bRefresh = true;


            // ShowShop picks a new random talk line as soon as the request is sent, before the
            // reply arrives.
            ShowShop();
        }
        else
        {
            // When the balance is short, the refresh dialog stays open and the recharge reminder
            // frame opens over it.
            Mgr.UI.Active(FrameID.FRFRAME_MESSAGECONFIRM, Enum_RechargeRemind.NotEnougMoney, true, eUIPrioType.Prio_Default);
        }

        // The refresh voice plays whether or not the refresh was sent.
        if (!string.IsNullOrEmpty(refreshshopAudio))
        {
            MusicPlayer.StartPlayMusic(refreshshopAudio, false, 1);
        }
    }

    /// <summary>
    /// Asks the server to reopen the current shop, which is the same request a timed refresh sends.
    /// </summary>
    void FreeRefresh(GameObject go)
    {
        UishopMessage.GetInstance().SendShopInfo(C2SMsgOpenPlayerShop_Req.ReqType.ReqType_Open, (Byte)m_shopId);
    }

    /// <summary>
    /// Maps each card's choose button to a number: the list position for common cards, or the goods
    /// id for achievement cards. It is cleared on every rebuild, so buttons of destroyed cards no
    /// longer resolve.
    /// </summary>
    private Dictionary<GameObject, int> m_BtnObj = new Dictionary<GameObject, int>();
    /// <summary>
    /// Keys are item ids needed by owned heroes; values are their bag counts at the time
    /// GetNeedItemID ran.
    /// </summary>
    private Dictionary<int, int> m_needItem = new Dictionary<int, int>();
    /// <summary>
    /// Ignores buttons that are not in the current grid. It then checks the stock count and, for
    /// diamond prices, the balance, before opening the item-info frame with the shop id and
    /// position.
    /// </summary>
    void OnCommonShopItemClicked(GameObject go)
    {
        if (!m_BtnObj.ContainsKey(go))
            return;

        int index = m_BtnObj[go];

        if (!SystemGlobal.ShopData.ContainsKey(m_shopId))
        {
            ILog.Warn("SystemGlobal.ShopData.ContainsKey " + m_shopId);
            return;
        }

        // Items with a count of 0 cannot be clicked, except in shop 1.
        if (SystemGlobal.ShopData[m_shopId].m_vecShopItem[index].usItemNum == 0 && m_shopId != 1)
            return;

        // Only star-stone prices are checked locally. Other currencies go straight to the
        // item-info panel.
        if (SystemGlobal.ShopData[m_shopId].m_vecShopItem[index].ucMoneyID == (int)MoneyID.Money_ID_Diamond)
        {
            // The price here is uiMoneyNum. For shop 1 it already holds the price that
            // RefreshGoodsIcon wrote back.
            int tNeedCount = (int)SystemGlobal.ShopData[m_shopId].m_vecShopItem[index].uiMoneyNum;
            if (tNeedCount > UnitySystemConf.SystemData.m_uiDamond)
            {
                // The recharge prompt opens inside the shop in place of the item-info frame.
                // OpenRecharpe and RechargeClose hide it again.
                m_uiShop.m_GameObject_GoToCharge.SetActive(true);
                return;
            }
        }

        var showInfo = new UIItemInfo.ItemShowInfo
        {
            _openFrom = UIItemInfo.OpenFrom.shop,
            shopId = m_shopId,
            index = index,
        };

        Mgr.UI.Active(FrameID.FRAME_ITEMINFO, showInfo, true, eUIPrioType.Prio_Panel);
    }

    /// <summary>
    /// Both page handlers rebuild the same full grid from its first position; neither moves between
    /// pages.
    /// </summary>
    void GotoLastPage(GameObject go)
    {
        RefreshGoodsIcon(false);
    }

    void GotoNextPage(GameObject go)
    {
        RefreshGoodsIcon(false);
    }


    /// <summary>
    /// DecideSell may open the sell frame on top. ShowShop then draws the title, title picture and
    /// a talk line from m_ShopBrush_CSV.
    /// </summary>
    void OpenView()
    {
        DecideSell();
        ShowShop();
    }

    /// <summary>
    /// Gathers every bag item whose table row has m_OnlySell equal to 1, together with its bag
    /// count. It opens the shop-sell frame with that map only when at least one such item is held.
    /// </summary>
    void DecideSell()
    {
        Dictionary<int, int> temp = new Dictionary<int, int>();
        Dictionary<int, int> SellitemInfo = new Dictionary<int, int>();
        foreach (CData_Item_Element item in CData_Item.GetInstance().GetAll().Values)
        {
            if (item.m_OnlySell == 1)
            {
                temp.Add(item.m_ItemID, item.m_OnlySell);
            }
        }

        foreach (int tempInt in temp.Keys)
        {
            if (UnitySystemConf.SystemData.m_BagData.ContainsKey(tempInt))
            {
                SellitemInfo.Add(tempInt, UnitySystemConf.SystemData.m_BagData[tempInt]);
            }
        }

        if (SellitemInfo.Count != 0)
        {
            Mgr.UI.Active(FrameID.FRFRAME_SHOPSELL, SellitemInfo, true, eUIPrioType.Prio_Default);
        }
    }

    /// <summary>
    /// Shows the shop.
    /// </summary>
    void ShowShop()
    {
        ///背景图片和老板的显示。

        //渲染Title
        m_ShopName.text = m_ShopBrush_CSV.m_TitleText;
        // Title text and picture come straight from the current shop row.
        m_uiShop.m_Sprite_ShopTitlebg.spriteName = m_ShopBrush_CSV.m_TitlePic;

        //渲染老板对话
        int num = UnityEngine.Random.Range(0, 3);
        // Random.Range with int bounds excludes the maximum, so num is 0, 1 or 2 and each talk
        // line has an equal chance.
        switch (num)
        {
            case 0:
                m_talkText.text = m_ShopBrush_CSV.m_TalkRandom1;
                break;
            case 1:
                m_talkText.text = m_ShopBrush_CSV.m_TalkRandom2;
                break;
            case 2:
                m_talkText.text = m_ShopBrush_CSV.m_TalkRandom3;
                break;
            default:
                break;
        }
        // The talk bubble needs at least two TweenAlpha components. Both restart so the fade plays
        // again for each new line.
        TweenAlpha[] temptr = m_talkText.transform.parent.GetComponents<TweenAlpha>();
        temptr[0].ResetToBeginning();
        temptr[1].ResetToBeginning();
        temptr[0].PlayForward();
        temptr[1].PlayForward();
    }
    /// <summary>
    /// Records the model name from the shop row on each CreatModel call.
    /// </summary>
    public string ModelTheLastName;
    /// <summary>
    /// Places the loaded object as the shop model under m_ModelPos, using the row's yaw angle and
    /// size factor. Example: a prefab scale of (1, 1, 1) with m_Modelcicun 1.5 becomes (1.5, 1.5,
    /// 1.5).
    /// </summary>
    void CreatModel(UnityEngine.Object obj)
    {

        CData_ShopBrush_Element element = m_ShopBrush_CSV;

        string name = element.m_MasterModel; ;

        ModelTheLastName = name;
        float x360 = element.m_Model360;
        float modelSize = element.m_Modelcicun;

        // The model is created only once. Later calls just restart its looping idle.
        if ((!m_Model))
        {
            m_Model = UnityEngine.Object.Instantiate(obj, m_ModelPos.position, Quaternion.Euler(new Vector3(0, x360, 0))) as GameObject;
            m_Model.transform.parent = m_ModelPos;
            m_Model.transform.localPosition = Vector3.zero;
            m_Model.transform.localScale = new Vector3(modelSize * m_Model.transform.localScale.x, modelSize * m_Model.transform.localScale.y, modelSize * m_Model.transform.localScale.z);
            SkinnedMeshRenderer[] renders = m_Model.GetComponentsInChildren<SkinnedMeshRenderer>();
            for (int i2 = 0; i2 < renders.Length; i2++)
            {
                // Only objects holding a SkinnedMeshRenderer move to the GameUI layer; other
                // children keep their layer.
                renders[i2].gameObject.layer = (int)GameLayer.GameUI;
            }

            if (m_uiShop.m_Sprite_bg)
            {
                ChangeRenderQueue.SetGoBeforeTarget(m_Model, m_uiShop.m_Sprite_bg);
            }
        }
        if (m_Model)
        {
            // The model needs an Animation component with a "fight_idle" clip, which plays on
            // loop.
            m_Model.GetComponent<Animation>().wrapMode = WrapMode.Loop;
            m_Model.GetComponent<Animation>().Play("fight_idle");
        }

    }

    /// <summary>
    /// Undoes the MoveMoneyInfo call from OpenShopView and clears the special coin on the resource
    /// bar. It then closes this panel and returns to the last linked panel, passing the main city
    /// scene name.
    /// </summary>
    void Close(GameObject go)
    {
        UI_CityMainLogic.Instance().ResetMoneyInfo();
        Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).ShowSpecialCoin(CResourceBar.CoinType.CT_NULL);
        Mgr.UI.ShowLastLinkAndClosePanel(frameID, UISceneLoading.Instance.MainCitySceneName);
    }
    /// <summary>
    /// Bound to the go-to-charge button. It hides the prompt and opens the VIP recharge frame.
    /// </summary>
    void OpenRecharpe(GameObject go)
    {
        m_uiShop.m_GameObject_GoToCharge.SetActive(false);
        Mgr.UI.Active(FrameID.FRAME_RECHARGEVIP, null, true, eUIPrioType.Prio_Default);
    }
    void RechargeClose(GameObject go)
    {
        if (m_uiShop.m_GameObject_GoToCharge != null)
        {
            m_uiShop.m_GameObject_GoToCharge.SetActive(false);
        }
    }
    /// <summary>
    /// Bound to m_Button_BuyConfirm2 in Create. It only closes the refresh dialog.
    /// </summary>
    void ShutDownCharge(GameObject go)
    {
        m_UI_BuyShopRefresh.SetActive(false);
    }

    /// <summary>
    /// Destroys the shopkeeper and every listed card before the base panel deactivates.
    /// </summary>
    public override void DeActive()
    {
        UnityEngine.Object.Destroy(ShopGirl);
        for (int i = 0; i < m_shopItemCommon.Count; i++)
        {
            UnityEngine.Object.Destroy(m_shopItemCommon[i]);
        }
        m_shopItemCommon.RemoveRange(0, m_shopItemCommon.Count);
        base.DeActive();
    }


    /// <summary>
    /// Item rows cached by item id, filled by ShowItems.
    /// </summary>
    public Dictionary<int, CData_Item_Element> m_itemInfo = new Dictionary<int, CData_Item_Element>();
    #region overide
    /// <summary>
    /// The reset-frame effect from PlayEffStart. It is destroyed after each grid rebuild, before a
    /// new one may load.
    /// </summary>
    GameObject effectobj;

    public UILabel m_ShopName;                 //左上角的名字，从商店表中获得。
    public Transform m_talk;
    public UILabel m_talkText;                 //说话文本。
    public GameObject m_UI_BuyShopRefresh;     //刷新按钮
    public UILabel m_Label_BuyConfirmText;
    public UILabel m_Label_BuyConfirmnums;
    public Transform m_ModelPos;
    public GameObject m_Model;

    public UIButton m_button_Shop1;           //三个标签按钮
    public UIButton m_button_Shop2;
    public UIButton m_button_Shop3;

    /// <summary>
    /// Copied from the server's m_ucRefreshCount in OnShopInfoReceived, or from the tab's stored
    /// count when a tab is selected.
    /// </summary>
    public byte m_RefreshCount;               //刷新次数
    /// <summary>
    /// Copied from m_ShopBrush_CSV.m_Money by IsRefresh and RefreshView. It is a flat list of
    /// triples: lowest count, highest count and cost.
    /// </summary>
    public int[] m_RefreshMoney;              //刷新价格
    /// <summary>
    /// Shop type of the selected tab, set by SelectTip. Drawing, clicks, refresh timing and the
    /// achievement logic all key off it.
    /// </summary>
    public int m_shopId;
    /// <summary>
    /// Shop table row of the selected tab. SetTipsInfo also assigns it while building the tabs.
    /// </summary>
    CData_ShopBrush_Element m_ShopBrush_CSV;  //某商店表格行数据

    /// <summary>
    /// -1 means open on the first tab; any other value is matched against the tabs' shop types.
    /// </summary>
    public int m_setShopID = -1;

    #region 商人动画

    /// <summary>
    /// The shopkeeper instance from CreateShopModel, parented under m_NPCPos. It is destroyed
    /// before each reload and in DeActive.
    /// </summary>
    public GameObject               ShopGirl;
    public RoleAnimation            shopGirlAnimation;

    #endregion

    /// <summary>
    /// Root of the achievement card clicked last. It is cleared on each rebuild of the achievement
    /// grid.
    /// </summary>
    public GameObject m_AchievementObj;

    /// <summary>
    /// The binding block runs only while BeCreate is false. The shopkeeper load, coin bar reset,
    /// source, entrance audio and m_bRefresh reset run on every call that gets past it.
    /// </summary>
    public void Create(ShopSource ss = ShopSource.Common)
    {
        //只create一次
        if (!BeCreate)
        {
            // If the frame has no UI_ShopUI, the method returns before anything is bound,
            // including the per-call steps further down.
            m_uiShop = FrameObj.GetComponent<UI_ShopUI>();
            if (null == m_uiShop)
            {
                return;
            }

            // The refresh button opens the dialog through IsRefresh, and the dialog's confirm
            // button sends the paid refresh through RefreshView.
            UIEventListener.Get(m_uiShop.m_Button_Refresh).onClick = IsRefresh;
            UIEventListener.Get(m_uiShop.m_Button_BuyConfirm).onClick = RefreshView;
            UIEventListener.Get(m_uiShop.m_Button_BuyConfirm2).onClick = ShutDownCharge;
            UIEventListener.Get(m_uiShop.m_Button_BuyClose).onClick = CloseIsRefresh;
            UIEventListener.Get(m_uiShop.m_Button_Closeshop).onClick = Close;
            UIEventListener.Get(m_uiShop.m_Button_GoToCharge).onClick = OpenRecharpe;
            UIEventListener.Get(m_uiShop.m_Button_GoToChargeClose).onClick = RechargeClose;
            // These lookups expect a UI_buttons child with m_Button_shop1 to m_Button_shop3 under
            // m_UI_pos. FindChild returns null for an absent name, and the chained call on that
            // null then throws.
            m_button_Shop1 = m_uiShop.m_UI_pos.transform.FindChild("UI_buttons").FindChild("m_Button_shop1").GetComponent<UIButton>();
            m_button_Shop2 = m_uiShop.m_UI_pos.transform.FindChild("UI_buttons").FindChild("m_Button_shop2").GetComponent<UIButton>();
            m_button_Shop3 = m_uiShop.m_UI_pos.transform.FindChild("UI_buttons").FindChild("m_Button_shop3").GetComponent<UIButton>();

            m_ShopName = m_uiShop.m_Label_ShopName;
            m_talk = m_uiShop.m_UI_pos.transform.FindChild("Sprite_NpcTalk");
            m_talkText = m_talk.transform.FindChild("Label_NpcTalk").GetComponent<UILabel>();
            m_ModelPos = m_uiShop.m_UI_pos.transform.FindChild("m_GameObject_ModelPos");
            m_UI_BuyShopRefresh = m_uiShop.m_UI_BuyShopRefresh;
            m_UI_BuyShopRefresh.SetActive(false);
            m_Label_BuyConfirmText = m_uiShop.m_Label_BuyConfirmText;
            m_Label_BuyConfirmnums = m_uiShop.m_Label_BuyConfirmnums;

            // The list is cleared first, so binding again does not grow it past three buttons.
            m_shopBtn.Clear();
            m_shopBtn.Add(m_uiShop.m_Button_shop1);
            m_shopBtn.Add(m_uiShop.m_Button_shop2);
            m_shopBtn.Add(m_uiShop.m_Button_shop3);
            foreach (GameObject btn in m_shopBtn)
            {
                btn.SetActive(true);
                UIEventListener.Get(btn).onClick = SelectTip;
            }

            m_RedPoint.Clear();
            m_RedPoint.Add(m_uiShop.m_Sprite_RedPoint_shop1);
            m_RedPoint.Add(m_uiShop.m_Sprite_RedPoint_shop2);
            m_RedPoint.Add(m_uiShop.m_Sprite_RedPoint_shop3);
            // Called here because it returns early while m_uiShop is null.
            SetScreenAdapt();
        }

        //加载新的隔空人
        Game.ResourceManager.Instance.AddTaskLoad("shop_girl", CreateShopModel);
        // The three special coin bars are hidden on every open. SetArenaGold and the other setters
        // only update the labels inside them.
        m_uiShop.m_GameObject_WarCoin.SetActive(false);
        m_uiShop.m_GameObject_SpringHuntCoin.SetActive(false);
        m_uiShop.m_GameObject_BadgeCoin.SetActive(false);
        m_UI_BuyShopRefresh.SetActive(false);


        // SetTipsInfo reads this value to filter the tabs by entrance.
        m_curSelSource = ss;

        //进入商店按钮
        if (!string.IsNullOrEmpty(entershopAudio))
        {
            MusicPlayer.StartPlayMusic(entershopAudio, false, 1);
        }
        // Clearing m_bRefresh means a reply that arrives after reopening is shown without the 0.5
        // s delay.
        m_bRefresh = false;
    }

    /// <summary>
    /// Called by the resource loader with the "shop_girl" asset. A null asset leaves the current
    /// shopkeeper in place.
    /// </summary>
    void CreateShopModel(UnityEngine.Object tObj)
    {
        if (tObj == null)
            return;

        // The previous shopkeeper is destroyed before loading again, so reopening the screen does
        // not duplicate her.
        UnityEngine.Object.Destroy(ShopGirl);

        ShopGirl = UnityEngine.Object.Instantiate(tObj) as GameObject;
        int layer_2d = LayerMask.NameToLayer("GameUI");
        // ComFunc.ChangeLayer is given the GameUI layer index. The shopkeeper is then parented
        // under m_NPCPos and drawn behind m_Sprite_ShopBefore.
        ComFunc.ChangeLayer(ShopGirl, false, layer_2d);
        ShopGirl.transform.parent = m_uiShop.m_NPCPos.transform;
        ShopGirl.transform.localPosition = Vector3.zero;
        ShopGirl.transform.localEulerAngles = Vector3.zero;
        ShopGirl.transform.localScale = Vector3.one;
        ChangeRenderQueue.SetGoBehindTarget(ShopGirl, m_uiShop.m_Sprite_ShopBefore);

        // The special standby clip starts on loop only when the Animation component exists, has
        // that clip and is not already playing it.
        if (ShopGirl.GetComponent<Animation>() && ShopGirl.GetComponent<Animation>()["shop_standby_special"] && !ShopGirl.GetComponent<Animation>().IsPlaying("shop_standby_special"))
        {
            ShopGirl.GetComponent<Animation>().wrapMode = WrapMode.Loop;
            ShopGirl.GetComponent<Animation>().Play("shop_standby_special", PlayMode.StopAll);
        }

        if (ShopGirl)
        {
            // The animation component is added only on the first load. Later loads keep the
            // RoleAnimation that is already stored.
            if (shopGirlAnimation == null){
                shopGirlAnimation = ShopGirl.AddComponent<RoleAnimation>();
            }

            // Sets the enter, idle, special idle and thank clip names on the stored RoleAnimation
            // each time a shopkeeper loads.
            shopGirlAnimation.SetShopGirlAnim(enterAni, idleAni, specialIdleAni, buyAni);
        }
    }

    /// <summary>
    /// Voice clip paths played through MusicPlayer: for diamond and coin purchases, for a paid
    /// refresh and for entering the shop. An empty string skips that clip.
    /// </summary>
    public string buydiamandAudio = "Sounds/Voice/shopgirl_v2";
    public string buygoldAudio = "Sounds/Voice/shopgirl_v3";
    public string refreshshopAudio = "Sounds/Voice/shopgirl_v4";
    public string entershopAudio = "Sounds/Voice/shopgirl_v1";
    /// <summary>
    /// Each flag becomes true after its currency's first purchase voice and stays true while this
    /// panel instance lives.
    /// </summary>
    bool isFirstbuydiamand;
    bool isFirstbuygold;

    /// <summary>
    /// Plays the thank animation for every purchase, then a voice only for the first diamond or
    /// coin purchase. Other money types get the animation only. shopGirlAnimation must already be
    /// set by CreateShopModel.
    /// </summary>
    public void PlayBuySucAni(MoneyType mnyType)
    {
        shopGirlAnimation.PlayShopBuyOKAni();

        switch (mnyType)
        {
            case MoneyType.diamond:
                // Each voice line plays only for the first purchase of that currency while this
                // panel instance lives.
                if (!isFirstbuydiamand)
                {
                    isFirstbuydiamand = true;
                    //购买原石
                    if (!string.IsNullOrEmpty(buydiamandAudio))
                    {
                        MusicPlayer.StartPlayMusic(buydiamandAudio, false, 1);
                    }
                }
                break;

            case MoneyType.coin:
                if (!isFirstbuygold)
                {
                    isFirstbuygold = true;
                    //购买金币
                    if (!string.IsNullOrEmpty(buygoldAudio))
                    {
                        MusicPlayer.StartPlayMusic(buygoldAudio, false, 1);
                    }
                }
                break;
        }
    }


    //定时刷新产品
    float _curTime;
    public override void Update()
    {
        base.Update();

        _curTime += Time.deltaTime;

        // The refresh check runs about once a second rather than every frame. The accumulator
        // resets to 0, so any time past the 1.0 mark is dropped.
        if (_curTime >= 1.0f)
        {
            _curTime = 0;
            SendRefreshItem();
        }

    }

    /// <summary>
    /// On each tick, decides whether the selected shop has passed a refresh hour since its stored
    /// ShopLastRefreshTime and, if it has, sends one open request.
    /// </summary>
    public void SendRefreshItem()
    {
        // Shops 101 to 103 are the unlock-reward stores shown by ShowAchievementItems. They have
        // no timed stock, so they skip the refresh check.
        if (m_shopId == 101 || m_shopId == 102 || m_shopId == 103)
            return;
        //获取刷新时间相加
        uint severTime = CTools.Instance().GetSeverTime();

        // The seconds are counted from the Unix epoch and then converted to device local time.
        // ShowTime works from CTools.GetServerTm instead, so the two can disagree on the hour if
        // the zones differ.
        DateTime tIntTime = new DateTime(1970, 1, 1, 0, 0, 0).AddSeconds(severTime).ToLocalTime();
        //当前小时
        int tHour = tIntTime.Hour;

        // Same search as in ShowTime: tTimecurIndex ends at the first slot later than the current
        // hour, or at 0 when no slot is later.
        int[] tTimeArr = m_ShopBrush_CSV.m_Time;
        int tTimecurIndex = 0;
        for (int i = 0; i < m_ShopBrush_CSV.m_Time.Length; i++)
        {
            tTimecurIndex = i;
            if (tHour < tTimeArr[i])
            {
                break;
            }
            else
            {
                tTimecurIndex = 0;
            }
        }

        // Example with m_Time {6, 12, 18}. At 14:00 the index is 2, so the last slot is 12 today.
        // At 20:00 the index wraps to 0, so the last slot is 18 today. At 03:00 the index is 0
        // because the hour is before the first slot, so the last slot is 18 yesterday.
        int tLastUpdateIndex = tTimecurIndex - 1;
        if (tTimecurIndex == 0)
        {
            tLastUpdateIndex = tTimeArr.Length - 1;
            if (tHour < tTimeArr[0])
                tIntTime = tIntTime.AddDays(-1);
        }

        // When the current hour is at or past the last slot, or before the first, the index wraps
        // to 0 and the previous slot becomes the last entry of m_Time: today's in the first case,
        // yesterday's in the second. The seconds field is 3, so the computed moment lands three
        // seconds after the hour.
        DateTime tDateTime = new DateTime(tIntTime.Year, tIntTime.Month, tIntTime.Day, tTimeArr[tLastUpdateIndex], 0, 3);
 
        // The start of the last slot as a timestamp. It is compared with the stored time of this
        // shop's last refresh.
        uint tLastTime = CTools.Instance().GenerateTimeStamp_Int64(tDateTime);
        // Only the selected shop's tab is checked here. Other tabs keep their flags until they are
        // selected.
        for (int i = 0; i < m_Tips.Count; i++)
        {
            if (m_Tips[i].m_ShopInfo.m_ShopType == m_shopId)
            {

                // With several refresh hours, any slot boundary later than the recorded refresh
                // time triggers a refresh. With a single hour, the server time must also be past
                // that boundary, so a boundary that is still ahead today does not fire.
                if (SystemGlobal.ShopLastRefreshTime.ContainsKey(m_shopId) && tTimeArr.Length > 1 && tLastTime > SystemGlobal.ShopLastRefreshTime[m_shopId])
                {
                    m_Tips[i].m_bCouldRefresh = true;
                }
                else if (SystemGlobal.ShopLastRefreshTime.ContainsKey(m_shopId) && tTimeArr.Length == 1 && severTime > tLastTime && tLastTime > SystemGlobal.ShopLastRefreshTime[m_shopId])
                {
                    m_Tips[i].m_bCouldRefresh = true;
                }
                else
                {
                    // Without an entry in ShopLastRefreshTime both tests fail, so this shop gets
                    // no timed request from here.
                    m_Tips[i].m_bCouldRefresh = false;
                }

                // The request is sent only when both flags are set, and then m_bFreeRefresh is
                // cleared. After that, only SelectTip or OnShopInfoReceived can set it again, so
                // each answered request allows at most one more automatic refresh.
                if (m_Tips[i].m_bCouldRefresh && m_Tips[i].m_bFreeRefresh)
                {
                    // The refresh time is stored before the request goes out, so later ticks in
                    // the same slot compare against this value and do not send again while the
                    // reply is pending.
                    SystemGlobal.ShopLastRefreshTime[m_shopId] = CTools.Instance().GetSeverTime();
                    UishopMessage.GetInstance().SendShopInfo(C2SMsgOpenPlayerShop_Req.ReqType.ReqType_Open, (Byte)m_shopId);
                    m_Tips[i].m_bFreeRefresh = false;
                }
            }
        }
    }
    #endregion

    #region myMethod
    /// <summary>
    /// Rebuilds m_Tips from the shop table. A row becomes a tab when its entrance equals
    /// m_curSelSource and the player's VIP level is at least its m_VIPLvLimitShow, up to the three
    /// buttons.
    /// </summary>
    void SetTipsInfo()
    {
        m_Tips.Clear();
        // Tab order follows the enumeration order of the dictionary that GetAll returns.
        Dictionary<int, CData_ShopBrush_Element> CData_ShopBrush_CSVInfo = CData_ShopBrush.GetInstance().GetAll();
        int i = 0;
        foreach (KeyValuePair<int, CData_ShopBrush_Element> pair in CData_ShopBrush_CSVInfo)
        {
            // Only the first three matching shops get tabs, since there are three buttons. The
            // tabs left over are hidden below. m_ShopBrush_CSV ends up as the last matched row
            // until SelectTip replaces it.
            if (i < m_shopBtn.Count)
            {
                //m_curSelSource: 从大世界UI_Title传来的参数
                if (pair.Value.m_ShopEntrance == (int)m_curSelSource && UnitySystemConf.SystemData.m_ucVipLv >= pair.Value.m_VIPLvLimitShow)
                {
                    m_shopBtn[i].SetActive(true);
                    UILabel btnLabel = m_shopBtn[i].GetComponentInChildren<UILabel>();
                    if (btnLabel != null)
                    {
                        // The button label is the attribute-name entry named by the row's
                        // m_TitlePaperText.
                        btnLabel.text = DataHelper.GetValue_ByIndex_AttributeName(pair.Value.m_TitlePaperText).m_Name;
                    }
                    ButtonAndID id = new ButtonAndID();
                    id.m_Button = m_shopBtn[i];
                    id.m_ShopInfo = pair.Value;
                    id.m_bGet = false;

                    // A shop already cached with at least one item counts as loaded, so selecting
                    // it redraws from the cache and does not ask the server.
                    if (SystemGlobal.ShopData.ContainsKey(id.m_ShopInfo.m_ShopType))
                    {
                        if (SystemGlobal.ShopData[id.m_ShopInfo.m_ShopType].m_vecShopItem.Length > 0)
                        {
                            id.m_bGet = true;
                            id.m_TipRefreshCount = SystemGlobal.ShopData[id.m_ShopInfo.m_ShopType].m_ucRefreshCount;
                        }
                    }


                    m_Tips.Add(id);
                    // Red points are indexed the same way as buttons, so m_RedPoint must also hold
                    // three entries.
                    m_RedPoint[i].gameObject.SetActive(RefreshRedPoint(pair.Value.m_ShopType));
                    m_ShopBrush_CSV = pair.Value;
                    ++i;
                }
            }
        }
        // Buttons past the last filled tab are hidden. With no matching rows, all three are
        // hidden.
        for (int j = i; j < m_shopBtn.Count; j++)
        {
            m_shopBtn[j].SetActive(false);
        }
    }
    /// <summary>
    /// The chosen tab is disabled to show it is selected, and the others are enabled again. A shop
    /// not yet loaded asks the server, and a loaded one is redrawn from the cache.
    /// </summary>
    void SelectTip(GameObject go)
    {
        // Every tab button is enabled again first, then the clicked one is disabled to mark it
        // selected. A go that matches no tab leaves all buttons enabled and the selection
        // unchanged.
        for (int i = 0; i < m_Tips.Count; i++)
        {
            UIButton btn = m_Tips[i].m_Button.GetComponent<UIButton>();
            if (btn != null)
            {
                btn.isEnabled = true;
            }
            if (m_Tips[i].m_Button == go)
            {
                m_shopId = m_Tips[i].m_ShopInfo.m_ShopType;
                m_ShopBrush_CSV = m_Tips[i].m_ShopInfo;
                // The selected tab's stored count becomes the paid refresh count until the next
                // server reply.
                m_RefreshCount = m_Tips[i].m_TipRefreshCount;

                if (btn != null)
                {
                    btn.isEnabled = false;
                }

                // The banner is shown for normal shops and hidden again for shops 101 to 103.
                m_uiShop.m_GameObject_ShopBanner.SetActive(true);
                if (m_shopId == 101 || m_shopId == 102 || m_shopId == 103)
                {
                    m_uiShop.m_GameObject_ShopBanner.SetActive(false);
                    ShowAchievementItems();
                }
                else if (!m_Tips[i].m_bGet)
                {
                    // Until the reply arrives, the grid keeps the previous tab's cards.
                    UishopMessage.GetInstance().SendShopInfo(C2SMsgOpenPlayerShop_Req.ReqType.ReqType_Open, (Byte)m_shopId);
                }
                else
                {
                    ShowTime();
                    // m_bGet being true means an entry for this shop was stored in ShopData, so
                    // the direct index finds it.
                    ShopReceiveWrap.ShopItem[] tShowItems = SystemGlobal.ShopData[m_Tips[i].m_ShopInfo.m_ShopType].m_vecShopItem;

                    if (tShowItems.Length > 0)
                    {
                        RefreshShow(tShowItems);
                    }
                }


                // Selecting a tab re-arms the free timed refresh for that shop.
                m_Tips[i].m_bCouldRefresh = false;
                m_Tips[i].m_bFreeRefresh = true;

            }
        }
    }

    /// <summary>
    /// Rebuilds the grid as a single row of large cards from the achievement table of
    /// m_ShopBrush_CSV, with price, reward, sold-out state and lock state on each card.
    /// </summary>
    void ShowAchievementItems()
    {
        m_uiShop.m_GoodsPanel.transform.localPosition = Vector3.zero;
        m_uiShop.m_GoodsPanel.GetComponent<UIPanel>().clipOffset = Vector2.zero;

        // Cleared so that a purchase reply cannot mark a card from the destroyed grid.
        m_AchievementObj = null;
        for (int i = 0; i < m_shopItemCommon.Count; i++)
        {
            UnityEngine.Object.Destroy(m_shopItemCommon[i]);
        }
        m_shopItemCommon.RemoveRange(0, m_shopItemCommon.Count);
        m_BtnObj.Clear();

        // tCurRecord is the player's best record for the shop. For 101 it is a PVP rank, where
        // lower is better and 0 means none. For 102 it is a progress level, and for 103 it stays 0
        // because that shop checks hunter level directly.
        int tCurRecord = 0;
        if (m_shopId == 101)
        {
            /// 历史最高排名

            //历史排名为0,CUR>0   -1 (UnitySystemConf.SystemData.m_usPVPHistoryMaxRank)==   CUR(UnitySystemConf.SystemData.m_PVPInfo.usRank)
            //历史排名〉0.CUR》0 取排名小的  2 < -1 
            //历史排名〉0.CUR《0 取历史排名  2 < -1 
            //〈0  cur> 0 历史 0
            if (UnitySystemConf.SystemData.m_usPVPHistoryMaxRank <= 0)
            {
                // Example: history 0 and current rank 8 give 8, history 5 and current 8 give 5,
                // history 5 and current 0 give 5, and history 5 and current 3 give 3.
                if (UnitySystemConf.SystemData.m_PVPInfo.usRank > 0)
                {
                    tCurRecord = UnitySystemConf.SystemData.m_PVPInfo.usRank;
                }
            }
            else
            {
                if (UnitySystemConf.SystemData.m_PVPInfo.usRank <= 0 || UnitySystemConf.SystemData.m_usPVPHistoryMaxRank < UnitySystemConf.SystemData.m_PVPInfo.usRank)
                {
                    tCurRecord = UnitySystemConf.SystemData.m_usPVPHistoryMaxRank;
                }
                else
                {
                    tCurRecord = UnitySystemConf.SystemData.m_PVPInfo.usRank;
                }
            }
        }
        else if (m_shopId == 102)
        {
            // Shop 102 takes the larger of the historic and current progress; for example, 12 and
            // 15 give 15.
            tCurRecord = SystemGlobal.m_activity.m_HistoryMaxProgress;
            if (SystemGlobal.m_activity.m_HistoryMaxProgress < SystemGlobal.m_activity.m_NowProgress)
            {
                tCurRecord = SystemGlobal.m_activity.m_NowProgress;
            }
        }
        CData_Item_Element tItemElm = null;




        float tPosx = m_uiShop.m_ShopItemBigPos.transform.localPosition.x;
        float tPosy = m_uiShop.m_ShopItemBigPos.transform.localPosition.y;

        // Cards come from the achievement rows of this shop's m_ShopAchievementType, in the
        // dictionary's enumeration order.
        Dictionary<int, CData_ShopAchevement_Element> tData = CData_ShopAchevement.GetInstance().GetValue_ByType(m_ShopBrush_CSV.m_ShopAchievementType);
        int soldOutCount = 0;
        int unSoldOutCount = 0;
        // Each row gets a big card from the pool. A pool or component failure ends the whole
        // rebuild at that card.
        foreach (CData_ShopAchevement_Element element in tData.Values)
        {
            tItemElm = null;
            GameObject temp = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ShopItemBig, m_uiShop.m_GoodsPanel);
            if (null == temp)
            {
                return;
            }
            UI_ShopItemBigUI tshopItemUI = temp.GetComponent<UI_ShopItemBigUI>();
            if (null == tshopItemUI)
            {
                return;
            }

            tshopItemUI.m_Label_DescTip.text = element.m_GoodsName;
            tshopItemUI.m_Label_Desc.text = element.m_UnlockDescribe;
            string tSprite = string.Empty;
            string tLegal = string.Empty;

            int tMoneyNum = 0;

            int tItemID = 0;
            int tNum = 0;

            int tItemID2 = 0;
            int tNum2 = 0;

            // At most two price parts are shown: diamonds first, then coin 1, then coin 2. Coin 2
            // is used only while fewer than two parts are set.
            if (element.m_NeedDiamond > 0)
            {
                ++tMoneyNum;
                tItemID = (int)MoneyID.Money_ID_Diamond;
                tNum = element.m_NeedDiamond;

            }

            // Example: a row with a diamond price, coin 1 and coin 2 all set shows the diamond and
            // coin 1 parts. Coin 2 is dropped because two parts are already filled.
            if (element.m_NeedCoin1 > 0)
            {
                ++tMoneyNum;
                if (tMoneyNum == 1)
                {
                    tItemID = element.m_NeedCoin1;
                    tNum = element.m_NeedCoinNum1;
                }
                else if (tMoneyNum == 2)
                {
                    tItemID2 = element.m_NeedCoin1;
                    tNum2 = element.m_NeedCoinNum1;
                }
            }

            if (tMoneyNum < 2 && element.m_NeedCoin2 > 0)
            {
                ++tMoneyNum;
                if (tMoneyNum == 1)
                {
                    tItemID = element.m_NeedCoin2;
                    tNum = element.m_NeedCoinNum2;
                }
                else if (tMoneyNum == 2)
                {
                    tItemID2 = element.m_NeedCoin2;
                    tNum2 = element.m_NeedCoinNum2;
                }
            }

            // A row with no price parts leaves both price layouts as the card came.
            if (tMoneyNum == 1)
            {
                tshopItemUI.m_Price.SetActive(false);
                tshopItemUI.m_PriceOne.SetActive(true);

                // The currency id is looked up as an item, and its icon name picks the sprite and
                // colour through ChangeMoneyIcon.
                tItemElm = CData_Item.GetInstance().GetValue_ByItemID(tItemID);
                ChangeMoneyIcon(tItemElm.m_Icon, tNum.ToString(), out tSprite, out tLegal);

                tshopItemUI.m_Sprite_BuyOne.spriteName = tSprite;
                tshopItemUI.m_Label_BuyOne.text = tLegal;
                
            }
            else if (tMoneyNum == 2)
            {
                tshopItemUI.m_Price.SetActive(true);
                tshopItemUI.m_PriceOne.SetActive(false);

                tItemElm = CData_Item.GetInstance().GetValue_ByItemID(tItemID);
                ChangeMoneyIcon(tItemElm.m_Icon, tNum.ToString(), out tSprite, out tLegal);

                tshopItemUI.m_Sprite_Buy.spriteName = tSprite;
                tshopItemUI.m_Label_Buy.text = tLegal;

                tItemElm = CData_Item.GetInstance().GetValue_ByItemID(tItemID2);
                ChangeMoneyIcon(tItemElm.m_Icon, tNum2.ToString(), out tSprite, out tLegal);
                tshopItemUI.m_Sprite_Buy2.spriteName = tSprite;
                tshopItemUI.m_Label_Buy2.text = tLegal;
            }




            GameObject tIconBg = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, tshopItemUI.m_ItemIconPos.gameObject);
            if (null == tIconBg)
            {
                return;
            }

            UIEquipPro tItemIconProp = tIconBg.AddComponent<UIEquipPro>();
            if (null == tItemIconProp)
            {
                return;
            }

            //如果是配置accountReward字段配的 有可能该字段配成 /n分割的多个id 目前不需要
            if (element.m_RewardDiamond > 0)
            {
                // A diamond reward uses the diamond currency item for the icon and name. Otherwise
                // m_RewardItem and m_RewardItemNum are shown.
                tItemIconProp.SetItemPro((int)MoneyID.Money_ID_Diamond);

                tItemElm = CData_Item.GetInstance().GetValue_ByItemID((int)MoneyID.Money_ID_Diamond);
                if (tItemElm != null)
                {
                    tshopItemUI.m_Label_ItemName.text = tItemElm.m_ItemName + "x" + element.m_RewardDiamond.ToString();
                }
                tshopItemUI.m_Label_ItemNum.text = element.m_RewardDiamond.ToString();
            }
            else
            {
                tItemIconProp.SetItemPro(element.m_RewardItem);

                tItemElm = CData_Item.GetInstance().GetValue_ByItemID(element.m_RewardItem);
                if (tItemElm != null)
                {
                    tshopItemUI.m_Label_ItemName.text = tItemElm.m_ItemName + "x" + element.m_RewardItemNum.ToString();
                }
                tshopItemUI.m_Label_ItemNum.text = element.m_RewardItemNum.ToString();
            }

            // One bit per goods id in the player's achievement item byte array marks the good as
            // already bought.
            bool tIsSoldOut = CTools.Instance().GetFlagStateForByteArray(UnitySystemConf.SystemData.m_AchevementItemsInfo, (ulong)element.m_GoodsID);
            if (tIsSoldOut)
            {
                ++soldOutCount;
                // Sold-out goods fill slots from the right end and available ones from the left.
                // Example: with 5 goods, the first sold-out good goes to slot 4.
                temp.transform.localPosition = new Vector3(tPosx + m_BIGITEMXGAP * (tData.Count - soldOutCount), tPosy, 0);

                tshopItemUI.m_Sprite_SellOut.gameObject.SetActive(true);
            }
            else
            {
                ++unSoldOutCount;
                // Example with 5 goods: the first available good goes to slot 0 and the second to
                // slot 1, while sold-out goods take slots 4, 3 and onward.
                temp.transform.localPosition = new Vector3(tPosx + m_BIGITEMXGAP * (unSoldOutCount - 1), tPosy, 0);

                tshopItemUI.m_Sprite_SellOut.gameObject.SetActive(false);
            }

            // Example for 101: rank 15 with m_Value 20 unlocks the card, while rank 25 or no rank
            // (0) keeps it locked.
            if (m_shopId == 101)
            {
                // For shop 101 an item unlocks when the rank is at or better than m_Value, so the
                // comparison is "<=". Shops 102 and 103 need a value of at least m_Value.
                if (tCurRecord > 0 && tCurRecord <= element.m_Value)
                {
                    tshopItemUI.m_Sprite_SellLock.gameObject.SetActive(false);
                    if (!tIsSoldOut)
                    {
                        // Only unlocked, unsold cards get a click handler here; locked and
                        // sold-out cards are not wired.
                        UIEventListener.Get(tshopItemUI.m_Button_choose).onClick = OnAchievementShopItemClicked;
                    }

                }
                else
                {
                    tshopItemUI.m_Sprite_SellLock.gameObject.SetActive(true);
                }
            }
            else if (m_shopId == 102)
            {
                // Example for 102: a progress of 15 unlocks rows whose m_Value is 15 or less.
                if (tCurRecord >= element.m_Value)
                {
                    tshopItemUI.m_Sprite_SellLock.gameObject.SetActive(false);
                    if (!tIsSoldOut)
                    {
                        UIEventListener.Get(tshopItemUI.m_Button_choose).onClick = OnAchievementShopItemClicked;
                    }
                }
                else
                {
                    tshopItemUI.m_Sprite_SellLock.gameObject.SetActive(true);
                }
            }
            else if (m_shopId == 103)
            {
                // Shop 103 compares the hunter level with m_Value; for example, level 10 unlocks
                // rows whose m_Value is 10 or less.
                if (UnitySystemConf.SystemData.m_HunterLv >= element.m_Value)
                {
                    tshopItemUI.m_Sprite_SellLock.gameObject.SetActive(false);
                    if (!tIsSoldOut)
                    {
                        UIEventListener.Get(tshopItemUI.m_Button_choose).onClick = OnAchievementShopItemClicked;
                    }
                }
                else
                {
                    tshopItemUI.m_Sprite_SellLock.gameObject.SetActive(true);
                }
            }

            temp.SetActive(true);

            // Here m_BtnObj maps to m_GoodsID, not to the list position as in RefreshGoodsIcon.
            m_BtnObj.Add(tshopItemUI.m_Button_choose, element.m_GoodsID);
            m_shopItemCommon.Add(temp);
        }


    }

    /// <summary>
    /// Opens the achievement item frame with the goods id stored for the button. It also remembers
    /// the card root for the later purchase reply.
    /// </summary>
    void OnAchievementShopItemClicked(GameObject go)
    {
        if (m_BtnObj.ContainsKey(go))
        {
            UIAchievementItemInfo.AchievementItemData           showInfo
                = new UIAchievementItemInfo.AchievementItemData
                {
                    index = m_BtnObj[go],
                    shopId = m_shopId,
                };

            Mgr.UI.Active(FrameID.FRAME_ACHIEVEMENTITEMINFO, showInfo, true, eUIPrioType.Prio_Default);

            if (go.transform.parent != null)
            {
                Transform tTransParent = go.transform.parent;
                if (tTransParent.parent != null)
                {
                    // The item root sits two levels above the button.
                    // AchevementItemsInfo_ReceiveEvent later uses it to mark the bought item.
                    m_AchievementObj = tTransParent.parent.gameObject;
                }
            }
        }
    }

    /// <summary>
    /// Same icon mapping as the price switch in RefreshGoodsIcon, but it sets no sprite size. An
    /// unknown icon name becomes the sprite name, and the amount gets no colour tag.
    /// </summary>
    void ChangeMoneyIcon(string tName, string tMoney,out string tSprite,out string tLbabel)
    {
        switch (tName)
        {
            case "item50":
                tSprite = "item_diamond";
                tLbabel = "[FF00FF]" + tMoney + "[-]";
                break;
            case "item51":
                tSprite = "item_gold";
                tLbabel = "[FFFF00]" + tMoney + "[-]";
                break;
            case "item53":
                tSprite = "item_pvpcurrency";
                tLbabel = "[FFFF00]" + tMoney + "[-]";
                break;
            case "item54":
                tSprite = "item_springcurrency";
                tLbabel = "[00FFFF]" + tMoney + "[-]";
                break;
            case "item55":
                tSprite = "item_coin_55";
                tLbabel = "[00FFFF]" + tMoney + "[-]";
                break;
            case "item56":
                tSprite = "item_coin_56";
                tLbabel = "[00FFFF]" + tMoney + "[-]";
                break;
            case "item58":
                tSprite = "item_coin_58";
                tLbabel = "[00FFFF]" + tMoney + "[-]";
                break;
            default:
                tSprite = tName;
                tLbabel = tMoney;
                break;
        }
    }

    /// <summary>
    /// Shows the arena gold balance with group separators, for example 1234567 as "1,234,567" under
    /// a culture that groups with commas. It then plays the label's scale tween if the label has
    /// one.
    /// </summary>
    public void SetArenaGold()
    {
        if (m_uiShop == null)
        {
            return;
        }
        // The amount is shown with thousands separators through the "n0" format.
        m_uiShop.m_Label_pvpcurrencyNum.text = decimal.Parse(UnitySystemConf.SystemData.m_uiArenaGold.ToString()).ToString("n0");
        TweenScale temp = m_uiShop.m_Label_pvpcurrencyNum.GetComponent<TweenScale>();
        if (temp != null)
        {
            temp.GetComponent<TweenScale>().PlayForward();
        }
    }
    /// <summary>
    /// Same pattern for the m_uiCursadeGold balance on m_Label_SHNum.
    /// </summary>
    public void SetSadeGold()
    {
        if (m_uiShop == null)
        {
            return;
        }
        m_uiShop.m_Label_SHNum.text = decimal.Parse(UnitySystemConf.SystemData.m_uiCursadeGold.ToString()).ToString("n0");
        TweenScale temp = m_uiShop.m_Label_SHNum.GetComponent<TweenScale>();
        if (temp != null)
        {
            temp.GetComponent<TweenScale>().PlayForward();
        }
    }
    /// <summary>
    /// Same pattern for the m_uiMedalGold balance on m_Label_BgNum.
    /// </summary>
    public void SetBadgeGold()
    {
        if (m_uiShop == null)
        {
            return;
        }
        m_uiShop.m_Label_BgNum.text = decimal.Parse(UnitySystemConf.SystemData.m_uiMedalGold.ToString()).ToString("n0");
        TweenScale temp = m_uiShop.m_Label_BgNum.GetComponent<TweenScale>();
        if (temp != null)
        {
            temp.GetComponent<TweenScale>().PlayForward();
        }
    }

    /// <summary>
    /// Returns true when shop 101, 102 or 103 has at least one unsold achievement good that the
    /// player's record unlocks and current balances can pay for. Any other shop id returns false
    /// before any table lookup.
    /// </summary>
    public static bool RefreshRedPoint(int tShopID)
    {
        bool tRedPoint = false;

        // 决斗场 功勋强化 神秘 红点
        int tRecord = 0;
        if (tShopID == 101)
        {
            //历史排名为0,CUR>0   -1 (UnitySystemConf.SystemData.m_usPVPHistoryMaxRank)==   CUR(UnitySystemConf.SystemData.m_PVPInfo.usRank)
            //历史排名〉0.CUR》0 取排名小的  2 < -1 
            //历史排名〉0.CUR《0 取历史排名  2 < -1 
            //〈0  cur> 0 历史 0
            if (UnitySystemConf.SystemData.m_usPVPHistoryMaxRank <= 0)
            {
                if (UnitySystemConf.SystemData.m_PVPInfo.usRank > 0)
                {
                    tRecord = UnitySystemConf.SystemData.m_PVPInfo.usRank;
                }
            }
            else
            {
                if (UnitySystemConf.SystemData.m_PVPInfo.usRank <= 0 || UnitySystemConf.SystemData.m_usPVPHistoryMaxRank < UnitySystemConf.SystemData.m_PVPInfo.usRank)
                {
                    tRecord = UnitySystemConf.SystemData.m_usPVPHistoryMaxRank;
                }
                else
                {
                    tRecord = UnitySystemConf.SystemData.m_PVPInfo.usRank;
                }
            }
        }
        else if (tShopID == 102) // 死亡之塔 历史最高层数跟当前层数 取大 
        {
            tRecord = SystemGlobal.m_activity.m_HistoryMaxProgress;
            if (SystemGlobal.m_activity.m_HistoryMaxProgress < SystemGlobal.m_activity.m_NowProgress)
            {
                tRecord = SystemGlobal.m_activity.m_NowProgress;
            }
        }
        else if (tShopID != 101 && tShopID != 102 && tShopID != 103)
        {
            return tRedPoint;
        }

        //列表
        CData_ShopBrush_Element mDatashop = CData_ShopBrush.GetInstance().GetValue_ByShopType(tShopID);
        //全部
        Dictionary<int, CData_ShopAchevement_Element> tDatashop = CData_ShopAchevement.GetInstance().GetValue_ByType(mDatashop.m_ShopAchievementType);

        // The loop stops at the first good that qualifies.
        foreach (CData_ShopAchevement_Element element in tDatashop.Values)
        {
            bool tIsSoldOut = CTools.Instance().GetFlagStateForByteArray(UnitySystemConf.SystemData.m_AchevementItemsInfo, (ulong)element.m_GoodsID);

            if (!tIsSoldOut)
            {
                if (tShopID == 101)  //决斗场
                {
                    // The diamond price is checked first, then each of the two coin slots, where a
                    // coin id of 0 means no coin is needed.
                    if (tRecord > 0 && tRecord <= element.m_Value && UnitySystemConf.SystemData.m_uiDamond >= element.m_NeedDiamond)
                    {
                        // Coin checks only recognise ids 53, 54 and 56. A nonzero id outside these
                        // always fails, so it never raises the red point.
                        if (element.m_NeedCoin1 == 0 || (element.m_NeedCoin1 == 53 && UnitySystemConf.SystemData.m_uiArenaGold >= element.m_NeedCoinNum1) || (element.m_NeedCoin1 == 54 && UnitySystemConf.SystemData.m_uiCursadeGold >= element.m_NeedCoinNum1) || (element.m_NeedCoin1 == 56 && UnitySystemConf.SystemData.m_HunterMoney >= element.m_NeedCoinNum1))
                        {
                            if (element.m_NeedCoin2 == 0 || (element.m_NeedCoin2 == 53 && UnitySystemConf.SystemData.m_uiArenaGold >= element.m_NeedCoinNum2) || (element.m_NeedCoin2 == 54 && UnitySystemConf.SystemData.m_uiCursadeGold >= element.m_NeedCoinNum2) || (element.m_NeedCoin2 == 56 && UnitySystemConf.SystemData.m_HunterMoney >= element.m_NeedCoinNum2))
                            {
                                tRedPoint = true;
                                break;
                            }
                        }
                    }
                }
                else if (tShopID == 102) //死亡之塔
                {
                    // Same checks as for shop 101, except that the progress record must reach
                    // m_Value.
                    if (tRecord >= element.m_Value && UnitySystemConf.SystemData.m_uiDamond >= element.m_NeedDiamond)
                    {
                        if (element.m_NeedCoin1 == 0 || (element.m_NeedCoin1 == 53 && UnitySystemConf.SystemData.m_uiArenaGold >= element.m_NeedCoinNum1) || (element.m_NeedCoin1 == 54 && UnitySystemConf.SystemData.m_uiCursadeGold >= element.m_NeedCoinNum1) || (element.m_NeedCoin1 == 56 && UnitySystemConf.SystemData.m_HunterMoney >= element.m_NeedCoinNum1))
                        {
                            if (element.m_NeedCoin2 == 0 || (element.m_NeedCoin2 == 53 && UnitySystemConf.SystemData.m_uiArenaGold >= element.m_NeedCoinNum2) || (element.m_NeedCoin2 == 54 && UnitySystemConf.SystemData.m_uiCursadeGold >= element.m_NeedCoinNum2) || (element.m_NeedCoin2 == 56 && UnitySystemConf.SystemData.m_HunterMoney >= element.m_NeedCoinNum2))
                            {
                                tRedPoint = true;
                                break;
                            }
                        }
                    }
                }
                else if (tShopID == 103) //狩魔商店
                {
                    // Shop 103 gates on hunter level in place of a record.
                    if (UnitySystemConf.SystemData.m_HunterLv >= element.m_Value && UnitySystemConf.SystemData.m_uiDamond >= element.m_NeedDiamond)
                    {
                        if (element.m_NeedCoin1 == 0 || (element.m_NeedCoin1 == 53 && UnitySystemConf.SystemData.m_uiArenaGold >= element.m_NeedCoinNum1) || (element.m_NeedCoin1 == 54 && UnitySystemConf.SystemData.m_uiCursadeGold >= element.m_NeedCoinNum1) || (element.m_NeedCoin1 == 56 && UnitySystemConf.SystemData.m_HunterMoney >= element.m_NeedCoinNum1))
                        {
                            if (element.m_NeedCoin2 == 0 || (element.m_NeedCoin2 == 53 && UnitySystemConf.SystemData.m_uiArenaGold >= element.m_NeedCoinNum2) || (element.m_NeedCoin2 == 54 && UnitySystemConf.SystemData.m_uiCursadeGold >= element.m_NeedCoinNum2) || (element.m_NeedCoin2 == 56 && UnitySystemConf.SystemData.m_HunterMoney >= element.m_NeedCoinNum2))
                            {
                                tRedPoint = true;
                                break;
                            }
                        }
                    }
                }
            }
        }
        return tRedPoint;
    }

    //红点显示
    public static bool RedPointShow(ShopSource tSource)
    {
        // True when any shop of this entrance raises an achievement red point or
        // StaticMethod.ShopRefFlag reports a flag. Unlike SetTipsInfo, it applies no VIP filter
        // and no three-tab limit.
        bool tRedPoint = false;
        //到底有没有
        Dictionary<int, CData_ShopBrush_Element> CData_ShopBrush_CSVInfo = CData_ShopBrush.GetInstance().GetAll();
        foreach (KeyValuePair<int, CData_ShopBrush_Element> pair in CData_ShopBrush_CSVInfo)
        {
            if (pair.Value.m_ShopEntrance == (int)tSource)
            {
                if (RefreshRedPoint(pair.Value.m_ShopType) || StaticMethod.ShopRefFlag(pair.Value.m_ShopType))
                {
                    tRedPoint = true;
                    break;
                }
            }
        }

        return tRedPoint;
    }


    /// <summary>
    /// Collects into m_needItem the items that owned heroes can still equip, together with their
    /// compose materials. Each owned hero in the hero table is checked first, then the main hero.
    /// </summary>
    public void GetNeedItemID()
    {
        m_needItem.Clear();
        Dictionary<int, CData_HeroAdd_Element> HeroAddInfo = CData_HeroAdd.GetInstance().GetAll();
        foreach (CData_HeroAdd_Element ele in HeroAddInfo.Values)
        {
            if (!UnitySystemConf.SystemData.m_heroInfos.ContainsKey(ele.m_ID))
                continue;
            CData_HeroEquip_Element mHeroEquipCsv = CData_HeroEquip.GetInstance().GetValue_ByIDAndLevel(ele.m_ID, UnitySystemConf.SystemData.m_heroInfos[ele.m_ID].m_heroStage);
            // The row returned for the hero and stage must carry the same hero id; a row for
            // another hero is skipped.
            if (mHeroEquipCsv == null || (mHeroEquipCsv != null && mHeroEquipCsv.m_ID != ele.m_ID))
                continue;

            // The five equip ids map to slot indexes 0 to 4, which are the bit positions
            // CheckHeroItem tests in m_heroEquips.
            if (CheckHeroItem(mHeroEquipCsv.m_EquipID1, ele.m_ID, 0))
               AddItemsByID(mHeroEquipCsv.m_EquipID1);
            if (CheckHeroItem(mHeroEquipCsv.m_EquipID2, ele.m_ID, 1))
                AddItemsByID(mHeroEquipCsv.m_EquipID2);
            if (CheckHeroItem(mHeroEquipCsv.m_EquipID3, ele.m_ID, 2))
                AddItemsByID(mHeroEquipCsv.m_EquipID3);
            if (CheckHeroItem(mHeroEquipCsv.m_EquipID4, ele.m_ID, 3))
                AddItemsByID(mHeroEquipCsv.m_EquipID4);
            if (CheckHeroItem(mHeroEquipCsv.m_EquipID5, ele.m_ID, 4))
                AddItemsByID(mHeroEquipCsv.m_EquipID5);
        }

        // This indexes m_heroInfos with the main hero id directly, so the main hero must be
        // present.
        CData_HeroEquip_Element mMainHeroEquipCsv = CData_HeroEquip.GetInstance().GetValue_ByIDAndLevel(Data_HeroProperty.MainHeroID, UnitySystemConf.SystemData.m_heroInfos[Data_HeroProperty.MainHeroID].m_heroStage);
        // If the main hero's row does not match, the main hero adds nothing and the method ends.
        if (mMainHeroEquipCsv == null || (mMainHeroEquipCsv != null && mMainHeroEquipCsv.m_ID != Data_HeroProperty.MainHeroID))
            return;

        if (CheckHeroItem(mMainHeroEquipCsv.m_EquipID1, Data_HeroProperty.MainHeroID, 0))
            AddItemsByID(mMainHeroEquipCsv.m_EquipID1);
        if (CheckHeroItem(mMainHeroEquipCsv.m_EquipID2, Data_HeroProperty.MainHeroID, 1))
            AddItemsByID(mMainHeroEquipCsv.m_EquipID2);
        if (CheckHeroItem(mMainHeroEquipCsv.m_EquipID3, Data_HeroProperty.MainHeroID, 2))
            AddItemsByID(mMainHeroEquipCsv.m_EquipID3);
        if (CheckHeroItem(mMainHeroEquipCsv.m_EquipID4, Data_HeroProperty.MainHeroID, 3))
            AddItemsByID(mMainHeroEquipCsv.m_EquipID4);
        if (CheckHeroItem(mMainHeroEquipCsv.m_EquipID5, Data_HeroProperty.MainHeroID, 4))
            AddItemsByID(mMainHeroEquipCsv.m_EquipID5);
    }

    /// <summary>
    /// True when the item row exists with the same id, its level requirement is at most the hero's
    /// level and the slot bit is clear. Example: with m_heroEquips 0b101, index 1 reads bit 1,
    /// which is 0, so the slot counts as empty.
    /// </summary>
    public bool CheckHeroItem(int itemID, int heroID, int index)
    {
        bool tIsOpenEquip = false;
        bool tIsEquiped = false;
        if (UnitySystemConf.SystemData.m_heroInfos.ContainsKey(heroID))//判断英雄当前的装备位是否开启
        {
            tIsEquiped = CTools.Instance().GetBitFlag_UInt32((uint)UnitySystemConf.SystemData.m_heroInfos[heroID].m_heroEquips, index);
        }

        CData_Item_Element mDataSelf = CData_Item.GetInstance().GetValue_ByItemID(itemID);

        // This reads m_heroInfos[heroID] even when the ContainsKey check above failed.
        if (mDataSelf != null && mDataSelf.m_ItemID == itemID && mDataSelf.m_ItemLevel <= UnitySystemConf.SystemData.m_heroInfos[heroID].m_heroLevel && !tIsEquiped)
        {
            tIsOpenEquip = true;
        }
        return tIsOpenEquip;
    }

    /// <summary>
    /// Adds itemID with its bag count, or 0 when it is not in the bag, then recurses depth first
    /// through the materials of its compose recipe. Example: if A is made from B and C, and B from
    /// D, the order is A, B, D, C. An id already present keeps its first count, but its recipe is
    /// still walked.
    /// </summary>
    public void AddItemsByID(int itemID)
    {
        //加东西
        // 合成表里边的id都是产出物品的id
        if (!m_needItem.ContainsKey(itemID))
        {
            int num = 0;
            if (UnitySystemConf.SystemData.m_BagData.ContainsKey(itemID))
            {
                num = UnitySystemConf.SystemData.m_BagData[itemID];
            }

            m_needItem.Add(itemID, num);
        }
        CData_Compose_Element tDataChinp = CData_Compose.GetInstance().GetValue_ByID(itemID);

        //递归
        if (tDataChinp == null)
        {
            return;
        }

        // The compose row must carry the requested id; otherwise the id is treated as having no
        // recipe.
        if (tDataChinp.m_ID != itemID)
        {
            return;
        }

        for (int i = 0; i < tDataChinp.m_MaterialEquipID.Length; i++)
        {
            int tGetID = tDataChinp.m_MaterialEquipID[i];
            AddItemsByID(tGetID);
        }
    }
    #endregion
    #region myEnum
    //商店ID，对应道具表和商店表中的对应的ID
    public enum ShopID
    {
        /// <summary>
        /// Shop type values from the tables. The shown code compares raw numbers; for example, the
        /// shop 1 case in RefreshGoodsIcon matches Common1 here.
        /// </summary>
        Common0 = 0,                //对应商店Common0
        Common1 = 1,                //对应商店Common1
        Common2 = 2,                //对应商店Common2
        Pvp = 3,                    //对应商店Pvp
        UnionCommon = 8,            //对应商店道盟Common
        UnionAchievement = 104,     //对应商店道盟Achievement
    }
    public enum ShopSource
    {
        /// <summary>
        /// The members are compared as ints with the shop table's m_ShopEntrance, so their
        /// declaration order fixes their values at 0 to 5.
        /// </summary>
        Common = 0,                 //老伙伴商店
        PvP,                        //功勋强化
        SpringHuntingShop,          //英雄试炼商店
        HardChallengeShop,          //死亡之塔商店
        HunterShop,                 //狩魔商店  
        PvPMoreHero                 //功能强化3
    }
    /// <summary>
    /// Null until Create binds it from the frame. SetScreenAdapt and the coin setters check for
    /// that.
    /// </summary>
    private UI_ShopUI m_uiShop;
    /// <summary>
    /// The entrance the tabs are built for. Create sets it from its argument.
    /// </summary>
    public ShopSource m_curSelSource;
    /// <summary>
    /// RefreshView sets this after a paid refresh request. OnShopInfoReceived or Create clears it.
    /// </summary>
    bool m_bRefresh;
    #endregion


}

/*
 * Builds the guild shop's goods as a grid of pooled item prefabs, two per column, and maps each
 * item's choose button to its goods index so that a click opens the item info screen for that
 * slot. The grid is rebuilt from the cached shop data on opening, when the shop's goods arrive and
 * when an achievement shop purchase is answered. Opening also shows the money bar with the guild
 * coin. Closing destroys the item objects.
 */
using System.Collections.Generic;
using UnityEngine;
using UnitySystemConf;

/// <summary>
/// The guild shop (shop 8): its goods as sent by the server (SystemGlobal.ShopData[8]), bought
/// through the item info screen with guild money (SystemData.m_iUnionMoney, asked for with message
/// 1236). Bit i of the shop's m_uiTime marks goods i sold out; the refresh button asks for new
/// goods.
/// </summary>
class UnionShop : UIBasePanel
{
    private const byte UnionShopID = 8;
    /// <summary>
    /// Goods i goes to column i / 2 and row i % 2; for example, i = 5 lands at x = 2 × 230 = 460
    /// and y = −1 × 224 = −224.
    /// </summary>
    private const float ItemGapX = 230f;
    private const float ItemGapY = 224f;

    private UI_UnionShopUI m_UIInfo;
    private List<GameObject> m_Items = new List<GameObject>();
    /// <summary>
    /// Maps each item's choose button to its goods index. It is filled and cleared together with
    /// m_Items.
    /// </summary>
    private Dictionary<GameObject, int> m_ItemBtns = new Dictionary<GameObject, int>();

    public UnionShop(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }

    protected override void InitView()
    {
        base.InitView();
        m_UIInfo = FrameObj.GetComponent<UI_UnionShopUI>();
        UIEventListener.Get(m_UIInfo.m_CloseButton).onClick = OnClose;
        UIEventListener.Get(m_UIInfo.m_Button_Shop1).onClick = OnShop1;
        UIEventListener.Get(m_UIInfo.m_Button_Shop2).onClick = OnShop2;
        UIEventListener.Get(m_UIInfo.m_Button_Refresh).onClick = OnRefresh;
        UIEventListener.Get(m_UIInfo.m_Button_BuyConfirm).onClick = OnRefreshConfirm;
        UIEventListener.Get(m_UIInfo.m_Button_BuyClose).onClick = OnRefreshClose;
        UIEventListener.Get(m_UIInfo.m_Button_GoToCharge).onClick = OnGoToCharge;
        UIEventListener.Get(m_UIInfo.m_Button_GoToChargeClose).onClick = OnGoToChargeClose;
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        // Both dialogs start hidden on every opening, whatever state they were left in.
        m_UIInfo.m_UI_BuyShopRefresh.SetActive(false);
        m_UIInfo.m_GameObject_GoToCharge.SetActive(false);
        // Builds the grid from the data already cached. If shop 8 has no entry yet, the grid stays
        // empty until OnShopDataReceived.
        OnShop1(null);
        Mgr.UI.Active(FrameID.FRAME_RESOURCEBAR);
        // The bar is activated before it is switched to the guild coin; RefMoney only writes to it
        // while it is active.
        Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).ShowSpecialCoin(CResourceBar.CoinType.CT_Union);
        RefMoney();
    }

    public override void DeActive()
    {
        base.DeActive();
        // Destroying the items here means the next opening builds a fresh grid.
        ClearItems();
    }

    /// <summary>
    /// Opens the shop and asks for its goods.
    /// </summary>
    public void ReqForOpenUnionShop()
    {
        // The frame is activated before the request, because OnShopDataReceived drops answers that
        // arrive while the shop is inactive.
        Mgr.UI.Active(frameID);
        UishopMessage.GetInstance().SendShopInfo(C2SMsgOpenPlayerShop_Req.ReqType.ReqType_Open, UnionShopID);
    }

    /// <summary>
    /// Asks the server for the guild money.
    /// </summary>
    public void ReqForUnionMoney()
    {
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_GET_GROUP_MONEY, new object[0]);
    }

    public void ReceiveMessageForUnionMoney(CSMsgResponseGetGroupMoney res)
    {
        // The server's value is stored as an int; RefMoney then redraws it if the bar is shown.
        SystemData.m_iUnionMoney = (int)res.m_iGroupMoney;
        RefMoney();
    }

    /// <summary>
    /// Shows the guild money on the money bar.
    /// </summary>
    public void RefMoney()
    {
        CResourceBar bar = Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR);
        if (bar != null && bar.actived)
            bar.SetUnion();
    }

    /// <summary>
    /// The shop's goods arrived.
    /// </summary>
    public void OnShopDataReceived(ShopReceiveWrap temp)
    {
        // Answers arriving before InitView or while the shop is closed are ignored; ActiveComplete
        // rebuilds from SystemGlobal.ShopData later.
        if (m_UIInfo == null || !actived)
            return;
        ShowGoods();
    }

    /// <summary>
    /// Goods grid was bought: it shows sold out.
    /// </summary>
    public void RefreshBuyGoods(int grid)
    {
        // A grid outside the built items is ignored.
        if (grid < 0 || grid >= m_Items.Count)
            return;
        UI_ShopItemCommonUI ui = m_Items[grid].GetComponent<UI_ShopItemCommonUI>();
        if (ui != null)
            ui.m_Sprite_SellOut.gameObject.SetActive(true);
    }

    /// <summary>
    /// After a purchase: the money shown is brought up to date.
    /// </summary>
    public void PlayBuySucAni(MoneyType moneyType)
    {
        RefMoney();
    }

    /// <summary>
    /// An achievement shop item was bought; the open shop shows its goods again.
    /// </summary>
    public void AchevementItemsInfo_ReceiveEvent(S2CMsgResBuyAchieveShopItem temp)
    {
        if (m_UIInfo != null && actived)
            ShowGoods();
    }

    void ShowGoods()
    {
        // Clearing first keeps rebuilds from stacking items, and stops m_ItemBtns.Add from
        // throwing on a button key that is already there.
        ClearItems();
        if (!SystemGlobal.ShopData.ContainsKey(UnionShopID))
            return;
        ShopReceiveWrap shop = SystemGlobal.ShopData[UnionShopID];
        ShopReceiveWrap.ShopItem[] items = shop.m_vecShopItem;
        for (int i = 0; i < items.Length; i++)
        {
            GameObject go = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ShopItemCommon, m_UIInfo.m_ItemList1);
            // A prefab the pool cannot give is skipped, and no entry is added for it.
            if (go == null)
                continue;
            go.transform.localPosition = new Vector3(ItemGapX * (i / 2), -ItemGapY * (i % 2), 0);
            go.SetActive(true);
            UI_ShopItemCommonUI ui = go.GetComponent<UI_ShopItemCommonUI>();
            CData_Item_Element item = CData_Item.GetInstance().GetValue_ByItemID((int)items[i].uiItemID);
            if (!item.GetError())
            {
                // A count above zero is added to the name, as in "name×3".
                ui.m_Label_ItemName.text = items[i].usItemNum > 0 ? item.m_ItemName + "×" + items[i].usItemNum : item.m_ItemName;
                ui.m_ItemIconPos.spriteName = item.m_Icon;
            }
            ui.m_Label_Buy.text = items[i].uiMoneyNum.ToString();
            UIShop.SetMoneyIcon(ui.m_Sprite_Buy, (MoneyType)items[i].ucMoneyID);
            // m_uiTime holds 32 bits, so goods at index 32 or above never show as sold out.
            ui.m_Sprite_SellOut.gameObject.SetActive(i < 32 && CTools.Instance().GetBitFlag_UInt32(shop.m_uiTime, i));
            UIEventListener.Get(ui.m_Button_choose).onClick = OnItemClicked;
            m_ItemBtns.Add(ui.m_Button_choose, i);
            m_Items.Add(go);
        }
    }

    void ClearItems()
    {
        foreach (GameObject go in m_Items)
        {
            GameObject.Destroy(go);
        }
        m_Items.Clear();
        m_ItemBtns.Clear();
    }

    void OnItemClicked(GameObject go)
    {
        int index;
        // Clicks from buttons that are not in the map are ignored.
        if (!m_ItemBtns.TryGetValue(go, out index))
            return;
        UIItemInfo.ItemShowInfo showInfo = new UIItemInfo.ItemShowInfo
        {
            _openFrom = UIItemInfo.OpenFrom.shop,
            shopId = UnionShopID,
            index = index,
        };
        // The item info screen receives the shop id and the goods index, which identify what it
        // will buy.
        Mgr.UI.Active(FrameID.FRAME_ITEMINFO, showInfo, true, eUIPrioType.Prio_Panel);
    }

    void OnShop1(GameObject go)
    {
        m_UIInfo.m_GameObject_ShopList1.SetActive(true);
        m_UIInfo.m_GameObject_ShopList2.SetActive(false);
        ShowGoods();
    }

    /// <summary>
    /// Only switches the visible list; nothing is built for list 2.
    /// </summary>
    void OnShop2(GameObject go)
    {
        m_UIInfo.m_GameObject_ShopList1.SetActive(false);
        m_UIInfo.m_GameObject_ShopList2.SetActive(true);
    }

    void OnRefresh(GameObject go)
    {
        m_UIInfo.m_UI_BuyShopRefresh.SetActive(true);
    }

    void OnRefreshConfirm(GameObject go)
    {
        m_UIInfo.m_UI_BuyShopRefresh.SetActive(false);
        // The request only asks for a refresh; the new goods come back through OnShopDataReceived,
        // which rebuilds the grid.
        UishopMessage.GetInstance().SendShopInfo(C2SMsgOpenPlayerShop_Req.ReqType.ReqType_Refresh, UnionShopID);
    }

    void OnRefreshClose(GameObject go)
    {
        m_UIInfo.m_UI_BuyShopRefresh.SetActive(false);
    }

    void OnGoToCharge(GameObject go)
    {
        m_UIInfo.m_GameObject_GoToCharge.SetActive(false);
        Mgr.UI.Active(FrameID.FRAME_RECHARGEVIP, null, true);
    }

    void OnGoToChargeClose(GameObject go)
    {
        m_UIInfo.m_GameObject_GoToCharge.SetActive(false);
    }

    void OnClose(GameObject go)
    {
        Mgr.UI.DeActive(frameID);
    }
}

/*
 * A full-screen PvP shop panel that lists the goods of shop type 202 and the player's holdings of
 * the currencies named in the "PvPShopIcon" parameter. InitView binds the close button, sets the
 * title from the shop brush table, prepares the hidden currency template and groups the shop's
 * goods by m_BelongTo. On each ActiveComplete, ShowUI destroys the previous rows and rebuilds them
 * from group 0 in a three-row grid, then rebuilds the currency strip. The dictionaries map each
 * spawned GameObject to an item or goods ID. This lets the shared IconPress and OnBtnChoose
 * handlers find what was touched and lets the clear methods destroy everything that was spawned.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Game;

class CPVPShopNew : UIBasePanel
{
    /// <summary>
    /// View component fetched in InitView; SetScreenAdapt returns early until it is set.
    /// </summary>
    public UI_PVPShopNewUI m_UIInfo;
    /// <summary>
    /// Static, so it is shared by every instance; each AddUIListInfo call overwrites it with the
    /// row it is building.
    /// </summary>
    private static UI_ShopItemCommonNewUI m_uiInfo;
    /// <summary>
    /// Number of goods rows placed so far; it sets each row's grid cell and is reset in ShowUI.
    /// </summary>
    private int m_nUIListInfoNum;
    private int FromItemID = 0;
    /// <summary>
    /// Number of currency icons placed; each one is shifted 150 units further right.
    /// </summary>
    private int m_nUIMoneyListInfoNum;

    /// <summary>
    /// Shop type key used for every shop table lookup in this panel.
    /// </summary>
    private int nEquipShopType = 202;
    /// <summary>
    /// Set once the title's original position is captured, so later adapts start from that position
    /// and do not add offsets on top of each other.
    /// </summary>
    bool bInitScreenAdapt = false;
    Vector3 m_TopBGVec3;

    /// <summary>
    /// Goods grouped by m_BelongTo; only the list under key 0 is displayed.
    /// </summary>
    Dictionary<int, List<CData_ShopGoods_Element>> dicShopGoods = new Dictionary<int, List<CData_ShopGoods_Element>>();
    Dictionary<GameObject, int> dicItemInfos = new Dictionary<GameObject, int>();
    /// <summary>
    /// Keys are the rows' choose buttons, mapped to goods IDs; ClearItemUI only clears them,
    /// because the rows that hold them are destroyed.
    /// </summary>
    Dictionary<GameObject, int> dicItemBtnInfos = new Dictionary<GameObject, int>();
    Dictionary<GameObject, int> dicPageInfos = new Dictionary<GameObject, int>();
    /// <summary>
    /// Keys are currency icon sprite objects; IconPress checks this map before falling back to
    /// UIEquipPro.
    /// </summary>
    Dictionary<GameObject, int> dicMoneyIDInfos = new Dictionary<GameObject, int>();
    List<GameObject> listMoneyUIInfo = new List<GameObject>();

    public CPVPShopNew(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default) : base(id, resName, impower)
    {
        bHistory = true;
        bFullScreenUI = true;
    }

    public override void Active(object arg)
    {
        // Reset so that a value from an earlier activation does not persist; a non-null arg must
        // be a boxed int or the cast throws.
        FromItemID = 0;
        if (arg != null)
        {
            FromItemID = (int)arg;
        }
        base.Active(arg);
    }

    public override void DeActive()
    {
        base.DeActive();
    }

    //初始化
    protected override void InitView()
    {
        base.InitView();

        m_UIInfo = FrameObj.GetComponent<UI_PVPShopNewUI>();

        // Runs after m_UIInfo is assigned, since SetScreenAdapt does nothing while it is null.
        SetScreenAdapt();

        UIEventListener.Get(m_UIInfo.m_CloseButton).onClick = OnBtnClosed;

        CData_ShopBrush_Element tableinfo = CData_ShopBrush.GetInstance().GetValue_ByShopType(nEquipShopType);
        if (!tableinfo.GetError())
        {
            m_UIInfo.m_Label_TopTitle.text = tableinfo.m_TitleText;
        }

        // The template gets the holder component and is then hidden, so only the clones made by
        // AddMoneyItem show on screen.
        UIPVPShopNewItemInfo tempitemsc = m_UIInfo.m_Item.AddComponent<UIPVPShopNewItemInfo>();
        tempitemsc.m_Label_Gold = m_UIInfo.m_Label_Gold;
        tempitemsc.m_Sprite_Icon = m_UIInfo.m_Sprite_Icon;

        if (tempitemsc.gameObject.activeSelf)
        {
            tempitemsc.gameObject.SetActive(false);
        }

        // Example: goods with m_BelongTo 0, 0, 1 give {0: [a, b], 1: [c]}.
        Dictionary<int, CData_ShopGoods_Element> data = CData_ShopGoods.GetInstance().GetValue_ByShopType(nEquipShopType);
        foreach (CData_ShopGoods_Element tempdata in data.Values)
        {
            int nPackageIndex = tempdata.m_BelongTo;
            if (dicShopGoods.ContainsKey(nPackageIndex))
            {
                dicShopGoods[nPackageIndex].Add(tempdata);
            }
            else
            {
                List<CData_ShopGoods_Element> tempnewlist = new List<CData_ShopGoods_Element>();
                tempnewlist.Add(tempdata);
                dicShopGoods.Add(nPackageIndex, tempnewlist);
            }
        }
    }

    void OnBtnClosed(GameObject go)
    {
        // Clears the PvP coin that ShowUI put on the resource bar before the panel closes.
        Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).ShowSpecialCoin(CResourceBar.CoinType.CT_NULL);
        DeActive();
        ClearData();
        Mgr.UI.ShowLastLinkAndClosePanel(frameID, string.Empty);
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        // Runs before ShowUI, whose rows ask the same shop panel's CheckItem whether to show
        // m_Label_Need.
        Mgr.UI.GetPanel<UIShop>(FrameID.FRAME_SHOP).GetNeedItemID();
        ShowUI();
    }

    public override void SetScreenAdapt()
    {
        if (m_UIInfo == null)
        {
            return;
        }
        ScreenAdapt tscreenadapt = GUIRoot.Instance.GetScreenAdapt();

        // When full screen is off and camera FOV adaptation is on, the title keeps its prefab
        // position.
        if ((!tscreenadapt.m_bUseFullScreen) && (tscreenadapt.m_bUseCameraFov))
        {
            return;
        }

        if (!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;
            m_TopBGVec3 = m_UIInfo.m_TopTitle.transform.localPosition;
        }

        float x = m_TopBGVec3.x;
        // Computed from the stored original each time: an original y of 300 and a delta of 40
        // always give 340.
        float y = m_TopBGVec3.y + tscreenadapt.m_fAdaptDeltaY;
        float z = m_TopBGVec3.z;
        m_UIInfo.m_TopTitle.transform.localPosition = new Vector3(x, y, z);
    }

    public void ShowUI()
    {
        Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).ShowSpecialCoin(CResourceBar.CoinType.CT_PVP);
        // Destroys the rows and icons of the previous activation so they do not pile up.
        ClearItemUI();

        m_nUIListInfoNum = 0;

        if (dicShopGoods.ContainsKey(0))
        {
            for (int i = 0; i < dicShopGoods[0].Count; i++)
            {
                AddUIListInfo(dicShopGoods[0][i].m_GoodsID);
            }
        }

        ShowMoneyItem();
    }

    void ShowMoneyItem()
    {
        m_nUIMoneyListInfoNum = 0;
        CData_ParameterConfig_Element table = CData_ParameterConfig.GetInstance().GetValue_ByIndex("PvPShopIcon");
        if (!table.GetError())
        {
            // The value is a ';'-separated list of item IDs; an empty or non-numeric entry, such
            // as one left by a trailing ';', makes int.Parse throw.
            string[] icons = table.m_Value.Split(';');

            foreach (string itemidstr in icons)
            {
                AddMoneyItem(int.Parse(itemidstr));
            }
        }
    }

    void AddMoneyItem(int nItemID)
    {
        GameObject tempgo = (GameObject)GameObject.Instantiate(m_UIInfo.m_Item);
        UIPVPShopNewItemInfo uiinfo = tempgo.GetComponent<UIPVPShopNewItemInfo>();

        tempgo.transform.parent = m_UIInfo.m_GameObject_IconPos.transform;
        tempgo.transform.localScale = Vector3.one;
        // Icons run left to right: the third one sits at x = 300.
        tempgo.transform.localPosition = new Vector3(m_nUIMoneyListInfoNum * 150, 0, 0);
        m_nUIMoneyListInfoNum++;
        tempgo.SetActive(true);

        // The icon is tracked before the table lookup, so ClearItemUI still destroys it when the
        // lookup fails.
        listMoneyUIInfo.Add(tempgo);

        int nNum = 0;
        CData_Item_Element table = CData_Item.GetInstance().GetValue_ByItemID(nItemID);
        if (!table.GetError())
        {
            //根据是否是钱来判断
            if (table.m_Type == (int)Enum_ItemType.IT_MONEY)
            {
                // Money items are counted from the currency store and all other items from the
                // bag.
                nNum = StaticMethod.GetMoneyNumById(nItemID);
            }
            else
            {
                nNum = StaticMethod.GetItemNumInBag(nItemID);
            }
            uiinfo.m_Label_Gold.text = nNum.ToString();
            uiinfo.m_Sprite_Icon.spriteName = CTools.Instance().ChangeMoneyIcon(nItemID);
            UIEventListener.Get(uiinfo.m_Sprite_Icon.gameObject).onPress = IconPress;
            dicMoneyIDInfos.Add(uiinfo.m_Sprite_Icon.gameObject, nItemID);
        }
    }

    void ClearData()
    {
        foreach (GameObject obj in dicPageInfos.Keys)
        {
            UnityEngine.GameObject.Destroy(obj);
        }
        dicPageInfos.Clear();

        ClearItemUI();
    }

    void ClearItemUI()
    {
        foreach (GameObject obj in dicItemInfos.Keys)
        {
            UnityEngine.GameObject.Destroy(obj);
        }
        dicItemInfos.Clear();

        // Destroys the icon objects mapped to currency IDs, then the currency instances
        // themselves.
        foreach (GameObject obj in dicMoneyIDInfos.Keys)
        {
            UnityEngine.GameObject.Destroy(obj);
        }
        dicMoneyIDInfos.Clear();

        foreach (GameObject obj in listMoneyUIInfo)
        {
            UnityEngine.GameObject.Destroy(obj);
        }
        listMoneyUIInfo.Clear();
        dicItemBtnInfos.Clear();
    }

    void AddUIListInfo(int nSlkID)
    {
        // An unknown goods ID returns before the counter moves, so the grid has no gaps.
        CData_ShopGoods_Element tableinfo = CData_ShopGoods.GetInstance().GetValue_ByShopTypeAndGoodsID(nEquipShopType, nSlkID);
        if (tableinfo.GetError()) return;

        GameObject tempobj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ShopItemCommonNew);
        m_uiInfo = tempobj.GetComponent<UI_ShopItemCommonNewUI>();
        tempobj.transform.parent = m_UIInfo.m_ItemListPos.transform;
        tempobj.transform.localScale = Vector3.one;
        // Fills columns of three from the top, moving down and then right: row n = 4 goes to
        // column 1, row 1, at (330, -150).
        tempobj.transform.localPosition = new Vector3(330 * (m_nUIListInfoNum / 3), -150 * (m_nUIListInfoNum % 3), 0);
        tempobj.SetActive(true);
        m_uiInfo.m_Label_ItemName.text = CData_Item.GetInstance().GetValue_ByItemID(tableinfo.m_ItemID).m_ItemName;

        // Keyed by item ID, so Add throws if both needed items are the same, or if one of them is
        // the diamond item while m_NeedDiamond is also non-zero.
        Dictionary<int, int> dicPrices = new Dictionary<int, int>();
        if (tableinfo.m_NeedItem1 != 0)
        {
            dicPrices.Add(tableinfo.m_NeedItem1, tableinfo.m_NeedNum1);
        }

        if (tableinfo.m_NeedItem2 != 0)
        {
            dicPrices.Add(tableinfo.m_NeedItem2, tableinfo.m_NeedNum2);
        }

        if (tableinfo.m_NeedDiamond != 0)
        {
            dicPrices.Add((int)ItemDefine.ITEM_DIAMOND, tableinfo.m_NeedDiamond);
        }

        // At most two prices are shown. The counter moves before the item lookup, so an entry
        // whose item is missing still uses up its slot and leaves that slot hidden.
        int i = 0;
        // Both slots start hidden, so only slots that get filled appear.
        m_uiInfo.m_Price1.SetActive(false);
        m_uiInfo.m_Price2.SetActive(false);
        foreach (KeyValuePair<int,int> tempprice in dicPrices)
        {
            i++;
            if (i > 2) break;
            CData_Item_Element tempitem = CData_Item.GetInstance().GetValue_ByItemID(tempprice.Key);
            if (tempitem.GetError()) continue;
            if (i == 1)
            {
                m_uiInfo.m_Price1.SetActive(true);
                m_uiInfo.m_Sprite_Buy1.spriteName = CTools.Instance().ChangeMoneyIcon(tempprice.Key);
                m_uiInfo.m_Label_Buy1.text = tempprice.Value.ToString();
            }
            else
            {
                m_uiInfo.m_Price2.SetActive(true);
                m_uiInfo.m_Sprite_Buy2.spriteName = CTools.Instance().ChangeMoneyIcon(tempprice.Key);
                m_uiInfo.m_Label_Buy2.text = tempprice.Value.ToString();
            }
        }

        // Registers the row for ClearItemUI and the button for OnBtnChoose.
        dicItemInfos.Add(tempobj, tableinfo.m_ItemID);
        dicItemBtnInfos.Add(m_uiInfo.m_Button_choose, tableinfo.m_GoodsID);
        UIEventListener.Get(m_uiInfo.m_Button_choose).onClick = OnBtnChoose;

        GameObject icon = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon);

        icon.transform.parent = m_uiInfo.m_ItemIconPos.transform;
        float num = 0.9f;
        icon.transform.localScale = new Vector3(num, num, num);
        icon.transform.localPosition = Vector3.one;
        icon.SetActive(true);
        // A single UIEquipPro is added to the object. IconPress's GetComponent returns it, and it
        // carries the item set by SetItemPro.
        UIEquipPro equippro = icon.AddComponent<UIEquipPro>();
        equippro.SetItemPro(tableinfo.m_ItemID);
        // The quantity label is shown only when the bundle is not a single item.
        equippro.ShowNum(tableinfo.m_ItemNum, tableinfo.m_ItemNum != 1);
        UIEventListener.Get(icon).onPress = IconPress;

        m_nUIListInfoNum++;
        // m_Label_Need appears only when the shop panel's CheckItem returns true for this item.
        bool m_bUIVisible = Mgr.UI.GetPanel<UIShop>(FrameID.FRAME_SHOP).CheckItem(tableinfo.m_ItemID);
        m_uiInfo.m_Label_Need.gameObject.SetActive(m_bUIVisible);
    }

    public void IconPress(GameObject go, bool bIsPress)
    {
        // Currency icons resolve through dicMoneyIDInfos; any other pressed object must carry
        // UIEquipPro, or the GetComponent result is null and dereferencing it throws.
        int nItemID = 0;
        if (dicMoneyIDInfos.ContainsKey(go))
        {
            nItemID = dicMoneyIDInfos[go];
        }
        else
        {
            nItemID = go.GetComponent<UIEquipPro>().m_ItemPro.m_ItemID;
        }

        // Pressing shows the item tip anchored to the pressed object; releasing closes it.
        if (bIsPress)
        {
            ShowTip.Instance.Start(nItemID, DescTipType.Item, go.transform);
        }
        else
        {
            ShowTip.Instance.Close();
        }
    }

    void OnBtnChoose(GameObject go)
    {
        // Throws KeyNotFoundException for a button that was not registered by AddUIListInfo.
        int nClickGoodID = dicItemBtnInfos[go];
        CData_ShopGoods_Element tempdata = CData_ShopGoods.GetInstance().GetValue_ByShopTypeAndGoodsID(nEquipShopType, nClickGoodID);
        if (!tempdata.GetError())
        {
            // Opens the buy panel with the item, the goods entry and the shop type.
            CEquipShopBuyInfo.ShowEquipShopBuyInfo te = new CEquipShopBuyInfo.ShowEquipShopBuyInfo();
            te.nItemID = tempdata.m_ItemID;
            te.nGoodsID = tempdata.m_GoodsID;
            te.EquipShopType = nEquipShopType;
            Mgr.UI.Active(FrameID.FRAME_EQUIOSHOPITEMINFO, te);
        }
    }

    /// <summary>
    /// Holds the count label and icon sprite that each cloned currency icon fills in.
    /// </summary>
    public class UIPVPShopNewItemInfo : MonoBehaviour
    {
        public UILabel m_Label_Gold;
        public UISprite m_Sprite_Icon;
    }
}

/*
 * Shows a confirmation panel for selling several items, taking a map from item ID to count as its
 * activation argument. ActiveComplete binds the panel's UI and calls Show, which creates one icon
 * per item, totals their sell gold and wires the buttons. Confirming sends the item IDs to the
 * server, pressing an icon shows its tip, and closing or deactivating destroys the icons.
 */
using System.Collections.Generic;
using UnityEngine;

class ShopSell : UIBasePanel
{
    /// <summary>
    /// Set by the constructor, so it holds the most recently constructed panel; Instance() creates
    /// one only when it is null.
    /// </summary>
    public static ShopSell m_ShopSell;
    public UI_ShopSellsUI m_ShopSellsInfo;

    public GameObject m_ShopSells;

    /// <summary>
    /// Icon objects keyed by their position 0..n-1 in creation order, which lets the layout loop
    /// index them directly.
    /// </summary>
    Dictionary<int, GameObject> ItemObjdic=new Dictionary<int,GameObject>();

    /// <summary>
    /// Item ID → count passed to Active; Show displays it and Sell reads its keys.
    /// </summary>
    Dictionary<int, int> mItemdic = new Dictionary<int, int>();

    public ShopSell(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        m_ShopSell = this;
    }

    public override void Active(System.Object arg)
    {
        // The argument must be a Dictionary<int, int>. It is stored before base.Active so
        // ActiveComplete can show it.
        mItemdic = (Dictionary<int, int>)arg;
        base.Active(arg);
    }

    protected override void ActiveComplete()
    {
        // Creat runs before base.ActiveComplete so the UI component is bound before Show uses it;
        // it binds only on first use.
        Creat();
        base.ActiveComplete();
        Show(mItemdic);
    }
    public override void DeInitView()
    {
        base.DeInitView();
    }

    public static ShopSell Instance()
    {
        if (m_ShopSell == null)
        {
            m_ShopSell = new ShopSell(FrameID.FRFRAME_SHOPSELL, Enum_PrefabName.UI_ShopSells);
        }
        return m_ShopSell;
    }
    public void Creat()
    {
        if (m_ShopSells)
            return;
        m_ShopSells = FrameObj;
        m_ShopSellsInfo = m_ShopSells.GetComponent<UI_ShopSellsUI>();
    }

    public void Show(Dictionary<int, int> Itemsdic)
    {
        // Clears icons from any earlier Show before building new ones.
        foreach (var result in ItemObjdic.Values)
        {
            GameObject.Destroy(result);
        }
        ItemObjdic.Clear();
        int ItemIcon = 0;
        int nTemp = 0;
        Dictionary<int, int>.KeyCollection.Enumerator enumerator = Itemsdic.Keys.GetEnumerator();
        while (enumerator.MoveNext())
        {
            GameObject ItemIcons = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, m_ShopSellsInfo.m_ItemIcon_List.gameObject);
            ItemIcons.SetActive(true);
            ItemIcons.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            UIEquipPro EquipPro = ItemIcons.AddComponent<UIEquipPro>();
            // The icon's own button is removed; the press handler added below covers interaction
            // instead.
            UnityEngine.Object.Destroy(ItemIcons.GetComponent<UIButton>());
            EquipPro.SetItemPro(enumerator.Current);
            EquipPro.ShowNum(Itemsdic[enumerator.Current], true);
            CData_Item_Element Temp1 = CData_Item.GetInstance().GetValue_ByItemID(enumerator.Current);
            if (!Temp1.GetError())
            {
                EquipPro.itemName.text = Temp1.m_ItemName;
                EquipPro.itemName.gameObject.SetActive(true);
            }
            // Total gold is each count times the item's m_SellGold, summed over items. For
            // example, 3 of an item selling for 50 plus 2 selling for 20 give 190.
            ItemIcon += Itemsdic[enumerator.Current] * CData_Item.GetInstance().GetValue_ByItemID(enumerator.Current).m_SellGold;
            ItemObjdic.Add(nTemp, ItemIcons);
            UIEventListener.Get(ItemIcons).onPress = IconPress;
            nTemp++;
        }
        for (int i = 0; i < ItemObjdic.Count; i++)
        {
            // Places icons in five columns 100 apart from x = 17, with rows 70 apart from y = -16.
            // Icon 6 lands at (117, -86).
            ItemObjdic[i].transform.localPosition = new Vector3(17 + 100 * (i % 5), -16 - i / 5 * 70, 0);
        }
        m_ShopSellsInfo.m_Labell_SellGolds.text = ItemIcon.ToString();
        UIEventListener.Get(m_ShopSellsInfo.m_Button_BuyClose).bPlayBtnMusic = false;
        UIEventListener.Get(m_ShopSellsInfo.m_Button_BuyClose).onClick = Close;
        UIEventListener.Get(m_ShopSellsInfo.m_Button_SellConfirm).onClick = Sell;

    }
    public void Close(GameObject go)
    {
        // The back sound plays only for an actual click; Close(null) closes silently.
        if (go != null)
        {
            MusicPlayer.StartPlayMusic(CTools.Instance().GetMusicNameByType(BtnMusicType.BtnMusic_back), false, 1f, true);
        }
        DeActive();
    }
    public override void DeActive()
    {
        foreach (var result in ItemObjdic.Values)
        {
            GameObject.Destroy(result);
        }
        ItemObjdic.Clear();
        base.DeActive();
    }

    void Sell(GameObject go)
    {
        C2SMsgSellSomeItem msgSellItem = new C2SMsgSellSomeItem();
        int i = 0;
        Dictionary<int, int>.KeyCollection.Enumerator enumerators = mItemdic.Keys.GetEnumerator();
        while (enumerators.MoveNext())
        {
            // Only item IDs are sent, in the dictionary's key order; counts are not part of the
            // message.
            msgSellItem.m_uiItems[i] = (uint)enumerators.Current;
            i++;
        }
        AppInvoker.CallServer(eMsgOperateType.eMsgOpType_SellItem, msgSellItem);
    }

    public void IconPress(GameObject go, bool bIsPress)
    {
        if (bIsPress)
        {
            // The tip shows while the icon is held and closes on release.
            ShowTip.Instance.Start(go.GetComponent<UIEquipPro>().m_ItemPro.m_ItemID, DescTipType.Item, go.transform, true);
        }
        else
        {
            ShowTip.Instance.Close();
        }
    }
}

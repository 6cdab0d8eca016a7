/*
 * Shows what a gift package contains and lets the player open it. Active takes a PackageShowInfo
 * that carries the package item id and a bag flag. ActiveComplete then calls Creat, which wires
 * the buttons once and calls ShowUI on every activation. ShowUI reads the present record, gathers
 * its item id and count pairs into m_ItemIDAndItemNumInfos, and ShowInfos lays out one pooled icon
 * per nonzero item. Confirm sends a use-item request for the package and closes the panel.
 */
using UnityEngine;
using System.Collections.Generic;

class CPackageView : UIBasePanel
{
    /// <summary>
    /// Set by the constructor, so it holds the most recently constructed panel.
    /// </summary>
    public static CPackageView _Script;
    public GameObject m_UIView;
    public UI_PackageViewUI m_UIInfo;

    /// <summary>
    /// Maps each spawned icon to its layout index, so InitItemInfos can destroy the icons before
    /// the next refresh.
    /// </summary>
    public Dictionary<GameObject, int> m_GetItemCommonInfos = new Dictionary<GameObject,int>();

    public int m_nPresentID = 0;
    /// <summary>
    /// Keyed by item id, so a repeated id keeps only the count from its first slot.
    /// </summary>
    public Dictionary<int, int> m_ItemIDAndItemNumInfos = new Dictionary<int, int>();

    PackageShowInfo _PackageShowInfo;

    public struct PackageShowInfo
    {
        public int itemId;
        public bool bBag;
    }

    public CPackageView(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        _Script = this;
    }

    public override void Active(object arg)
    {
        // The unboxing cast requires arg to be a boxed PackageShowInfo; any other type throws.
        _PackageShowInfo = (PackageShowInfo)arg;
        m_nPresentID = _PackageShowInfo.itemId;

        base.Active(arg);
    }

    protected override void ActiveComplete()
    {
        Creat();

        base.ActiveComplete();
    }

    public void Creat()
    {
        // The component lookup and button wiring run only while BeCreate is false, but ShowUI runs
        // on every call so the contents refresh each activation.
        if (!BeCreate)
        {
            m_UIView = FrameObj;
            m_UIInfo = m_UIView.GetComponent<UI_PackageViewUI>();

            Initialization();
        }

        ShowUI();
    }

    void ShowUI()
    {
        CData_Present_Element PresentInfo = CData_Present.GetInstance().GetValue_ByItemId(m_nPresentID);
        // On a lookup error, or a present type other than 2, this returns before the old icons are
        // cleared and before the confirm button is updated.
        if (PresentInfo.GetError() || PresentInfo.m_Type != 2)
            return;
        
        InitItemInfos();
        
        // The dictionary was just cleared, so this first Add cannot collide. Slots 2 to 5 are
        // guarded, so if ID1 and ID3 are both 500, the count from ID1 is kept. Empty slots with id
        // 0 add a single 0 key, which ShowInfos skips.
        m_ItemIDAndItemNumInfos.Add(PresentInfo.m_ItemID1, PresentInfo.m_ItemNums1);
        if (!m_ItemIDAndItemNumInfos.ContainsKey(PresentInfo.m_ItemID2))
            m_ItemIDAndItemNumInfos.Add(PresentInfo.m_ItemID2, PresentInfo.m_ItemNums2);
        if (!m_ItemIDAndItemNumInfos.ContainsKey(PresentInfo.m_ItemID3))
            m_ItemIDAndItemNumInfos.Add(PresentInfo.m_ItemID3, PresentInfo.m_ItemNums3);
        if (!m_ItemIDAndItemNumInfos.ContainsKey(PresentInfo.m_ItemID4))
            m_ItemIDAndItemNumInfos.Add(PresentInfo.m_ItemID4, PresentInfo.m_ItemNums4);
        if (!m_ItemIDAndItemNumInfos.ContainsKey(PresentInfo.m_ItemID5))
            m_ItemIDAndItemNumInfos.Add(PresentInfo.m_ItemID5, PresentInfo.m_ItemNums5);

        if (m_ItemIDAndItemNumInfos.Count > 0)
        {
            ShowInfos();
        }

        // The confirm button is shown only when the package was opened from the bag.
        m_UIInfo.m_Button_Confirm.SetActive(_PackageShowInfo.bBag);
    }

    public void InitItemInfos()
    {
        foreach (GameObject go in m_GetItemCommonInfos.Keys)
        {
            GameObject.Destroy(go);
        }
        m_GetItemCommonInfos.Clear();

        m_ItemIDAndItemNumInfos.Clear();
    }

    public void ShowInfos()
    {
        float fscale = 1.0f;
        float fwidth = 100.0f * fscale;
        float fGap = 15.0f;
        int nItemCount = m_ItemIDAndItemNumInfos.Count;
        // Integer division centres the row. With 3 entries: -3/2 = -1 gives -100, and (3-1)/2 = 1
        // gives -15, so the start is -115 and icons sit at -115, 0 and 115. The count includes a 0
        // key if one is present, even though that entry draws no icon.
        float fStratX = -nItemCount / 2 * fwidth - ((nItemCount - 1) / 2) * fGap;

        int nIndex = 0;
        foreach (KeyValuePair<int,int> kv in m_ItemIDAndItemNumInfos)
        {
            // Id 0 marks an empty slot. nIndex rises only for drawn icons, so at most six
            // positions (0 to 5) are used.
            if (kv.Key == 0 || nIndex > 5)
                continue;

            GameObject icon = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, null);
            icon.transform.parent = m_UIInfo.m_GameObject_ItemPos.transform;
            icon.transform.localScale = new Vector3(fscale, fscale, fscale);
            // Icons sit fwidth + fGap = 115 units apart, all at y = 20.
            icon.transform.localPosition = new Vector3(fStratX + (fGap + fwidth) * nIndex, 20.0f, 0);
            icon.SetActive(true);
            icon.AddComponent<UIEquipPro>().SetItemPro(kv.Key);
            icon.GetComponent<UIEquipPro>().ShowNum(kv.Value, true);
            icon.transform.FindChild("m_name").GetComponent<UILabel>().text = CData_Item.GetInstance().GetValue_ByItemID(kv.Key).m_ItemName;
            // The quality number from the item table picks the sprite named "iconqualitybg_" plus
            // that number.
            icon.transform.FindChild("qualityeffect").GetComponent<UISprite>().spriteName = "iconqualitybg_" + CData_Item.GetInstance().GetValue_ByItemID(kv.Key).m_Quality.ToString();
            m_GetItemCommonInfos.Add(icon, nIndex);
            // Pressing an icon shows its tooltip, and releasing it closes the tooltip (see
            // IconPress).
            UIEventListener.Get(icon).onPress = IconPress;
            icon.transform.FindChild("m_name").gameObject.SetActive(true);
            icon.transform.FindChild("qualityeffect").gameObject.SetActive(true);
            ++nIndex;
        }
    }

    public void IconPress(GameObject go, bool bIsPress)
    {
        // The item id is read from the UIEquipPro that ShowInfos added to the icon.
        if (bIsPress)
            ShowTip.Instance.Start(go.GetComponent<UIEquipPro>().m_ItemPro.m_ItemID, DescTipType.Item, go.transform, true);
        else
            ShowTip.Instance.Close();
    }

    public override void DeActive()
    {
        base.DeActive();
    }

    public void Close(GameObject go)
    {
        DeActive();
    }

    /// <summary>
    /// Uses the package item itself, not its contents, with a count of 1 for the main hero. The
    /// panel closes right after sending, without waiting for a reply.
    /// </summary>
    public void Confirm(GameObject go)
    {
        C2SMsgUseItem msg = new C2SMsgUseItem();

        msg.m_ucHeroID = (byte)Data_HeroProperty.MainHeroID;
        msg.m_usUseCount = 1;
        msg.m_uiItemID = (uint)m_nPresentID;
        AppInvoker.CallServer((ushort)NetCmd.MSG_USE_ITEM, msg);

        Close(null);
    }

    void Initialization()
    {
        UIEventListener.Get(m_UIInfo.m_Button_Close).onClick = Close;
        UIEventListener.Get(m_UIInfo.m_Button_Confirm).onClick = Confirm;
    }
}

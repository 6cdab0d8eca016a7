/*
 * Builds a row of reward icons from one Box table row, whose ID arrives as the argument to Active.
 * When the panel finishes opening, the row's m_ShowItem array is read as (item ID, count) pairs,
 * and each pair becomes one pooled icon. Each icon is placed along x and given a press handler
 * that shows or hides the item's tip. The icons are destroyed on every rebuild and when the panel
 * closes.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The tavern's reward list: the items of the Box table row whose ID it is opened with (the
/// tavern passes 11), m_ShowItem being (item ID, count) pairs, one icon each in a row of the grid.
/// </summary>
class CLuckyDrawIns : UIBasePanel
{
    /// <summary>
    /// Horizontal step between icons, so the third icon sits at x = 200.
    /// </summary>
    private const float IconGap = 100f;

    private UI_LuckyDrawInsUI m_UIInfo;
    private int m_nBoxID = 0;
    private List<GameObject> m_Items = new List<GameObject>();

    public CLuckyDrawIns(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }

    public override void Active(object arg)
    {
        // arg must be a boxed int; any other type throws InvalidCastException here.
        m_nBoxID = (int)arg;
        base.Active(arg);
    }

    protected override void InitView()
    {
        base.InitView();
        m_UIInfo = FrameObj.GetComponent<UI_LuckyDrawInsUI>();
        // The template icon stays hidden, because the icons come from UIPrefabPool instead.
        m_UIInfo.m_ItemIcon.gameObject.SetActive(false);
        UIEventListener.Get(m_UIInfo.m_Button_Close).onClick = OnClose;
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        ShowItems();
    }

    public override void DeActive()
    {
        base.DeActive();
        ClearItems();
    }

    void ShowItems()
    {
        // Clears first so that opening the panel again does not stack a second set of icons.
        ClearItems();
        CData_Box_Element box = CData_Box.GetInstance().GetValue_ByID(m_nBoxID);
        // A missing row or an empty pair list leaves the grid empty.
        if (box.GetError() || box.m_ShowItem == null)
            return;
        // Steps two at a time and stops before an odd trailing entry. A length of 5 gives the
        // pairs (0,1) and (2,3), and entry 4 is ignored.
        for (int i = 0; i + 1 < box.m_ShowItem.Length; i += 2)
        {
            GameObject item = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, m_UIInfo.m_UIGrid);
            if (item == null)
                continue;
            // Placed by the count of icons actually built, not by i, so an icon the pool fails to
            // supply leaves no gap.
            item.transform.localPosition = new Vector3(IconGap * m_Items.Count, 0, 0);
            item.SetActive(true);
            // IconPress reads the item ID back from this component, so every icon needs it.
            UIEquipPro pro = item.AddComponent<UIEquipPro>();
            pro.SetItemPro(box.m_ShowItem[i]);
            pro.ShowNum(box.m_ShowItem[i + 1], true);
            UIEventListener.Get(item).onPress = IconPress;
            m_Items.Add(item);
        }
    }

    void ClearItems()
    {
        foreach (GameObject item in m_Items)
        {
            GameObject.Destroy(item);
        }
        m_Items.Clear();
    }

    void IconPress(GameObject go, bool bIsPress)
    {
        // Pressing shows the tip anchored at the icon, and releasing closes it.
        if (bIsPress)
            ShowTip.Instance.Start(go.GetComponent<UIEquipPro>().m_ItemPro.m_ItemID, DescTipType.Item, go.transform, true);
        else
            ShowTip.Instance.Close();
    }

    void OnClose(GameObject go)
    {
        Mgr.UI.DeActive(frameID);
    }
}

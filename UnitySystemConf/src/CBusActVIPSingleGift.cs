/*
 * Lists one VIP gift row for each level from 0 up to the player's level, stopping at the table's
 * highest level. The list is rebuilt on every activation and destroyed on deactivation. AddRow
 * fills each row from the Vip table and records its buy button against the level in m_BuyBtns,
 * which OnBtnBuy uses to find which gift was clicked. A purchase checks diamonds on the client
 * before the activity request is sent.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The VIP gift page of the activity screen: one row per VIP level up to the player's, with the
/// level's gift item (Vip table m_ItemId), its old and its discounted price. A gift is bought once
/// with an activity gift request (position = VIP level); bit (level + 1) of m_ucForever marks it
/// bought, the same packs as in the VIP screen.
/// </summary>
class CBusActVIPSingleGift : UIBasePanel
{
    private UI_BusActVIPSingleGiftUI m_UIInfo;
    private List<GameObject> m_Rows = new List<GameObject>();
    /// <summary>
    /// Maps each row's buy button to its VIP level. It is emptied together with the rows, so it
    /// never holds buttons of an earlier showing.
    /// </summary>
    private Dictionary<GameObject, int> m_BuyBtns = new Dictionary<GameObject, int>();

    public CBusActVIPSingleGift(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }

    protected override void InitView()
    {
        base.InitView();
        m_UIInfo = FrameObj.GetComponent<UI_BusActVIPSingleGiftUI>();
        // The VIP button listener is attached once here, not on every showing.
        UIEventListener.Get(m_UIInfo.m_Button_vip).onClick = OnBtnVip;
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        ShowUI();
    }

    public override void DeActive()
    {
        base.DeActive();
        ClearRows();
    }

    public void ShowUI()
    {
        if (m_UIInfo == null)
            return;
        ClearRows();
        m_UIInfo.m_Label_Vipnum.text = UnitySystemConf.SystemData.m_ucVipLv.ToString();
        // This assumes table levels run from 0 to Count - 1. With 16 rows, the loop stops at 15 or
        // at the player's level, whichever is lower.
        int nVipMax = CData_Vip.GetInstance().GetAll().Count - 1;
        for (int vip = 0; vip <= nVipMax && vip <= UnitySystemConf.SystemData.m_ucVipLv; vip++)
        {
            CData_Vip_Element element = CData_Vip.GetInstance().GetValue_ByVipLv(vip);
            if (!element.GetError())
                AddRow(vip, element);
        }
    }

    void AddRow(int vip, CData_Vip_Element element)
    {
        GameObject row = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_BusActRewardInfo, m_UIInfo.m_Panel);
        if (row == null)
            return;
        row.transform.localPosition = new Vector3(0, 15 - m_Rows.Count * 146, 0);
        row.SetActive(true);
        m_Rows.Add(row);
        UI_BusActRewardInfoUI info = row.GetComponent<UI_BusActRewardInfoUI>();

        info.m_Sprite_RewardLevel.gameObject.SetActive(true);
        info.m_Label_RewardLevel.text = vip.ToString();
        info.m_Label_vipyuanjianum.text = element.m_Costprice.ToString();
        info.m_Label_ConditionNum.text = element.m_Agioprice.ToString();

        // Example: VIP 0 is read from bit 1 and VIP 3 from bit 4.
        bool bBought = CTools.Instance().GetFlagStateForByteArray(SystemGlobal.m_activity.m_ucForever, (ulong)(vip + 1));
        info.m_Button_noget.SetActive(false);
        info.m_Button_got.SetActive(false);
        info.m_Button_get.SetActive(false);
        info.m_Button_charge.SetActive(false);
        info.m_Button_goplay.SetActive(false);
        // Buy and bought are always opposite, so exactly one of them shows.
        info.m_Button_buy.SetActive(!bBought);
        info.m_Button_bought.SetActive(bBought);
        UIEventListener.Get(info.m_Button_buy).onClick = OnBtnBuy;
        // Dictionary.Add throws on a repeated key. ClearRows empties the map before each rebuild,
        // which keeps each showing's buttons unique.
        m_BuyBtns.Add(info.m_Button_buy, vip);

        // A single icon with no count, left at the slot's own position.
        GameObject icon = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, info.m_Reward);
        if (icon != null)
        {
            icon.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
            icon.SetActive(true);
            icon.AddComponent<UIEquipPro>().SetItemPro(element.m_ItemId);
            UIEventListener.Get(icon).onPress = IconPress;
        }
    }

    void ClearRows()
    {
        foreach (GameObject row in m_Rows)
        {
            GameObject.Destroy(row);
        }
        m_Rows.Clear();
        m_BuyBtns.Clear();
    }

    void IconPress(GameObject go, bool bIsPress)
    {
        if (bIsPress)
            ShowTip.Instance.Start(go.GetComponent<UIEquipPro>().m_ItemPro.m_ItemID, DescTipType.Item, go.transform, true);
        else
            ShowTip.Instance.Close();
    }

    void OnBtnBuy(GameObject go)
    {
        // The button was registered in AddRow. A button missing from the map would make the
        // indexer throw KeyNotFoundException.
        int vip = m_BuyBtns[go];
        CData_Vip_Element element = CData_Vip.GetInstance().GetValue_ByVipLv(vip);
        if (element.GetError())
            return;
        // The discounted price is compared with the diamonds held. On a shortfall the
        // not-enough-money confirmation opens and no request is sent.
        if (element.m_Agioprice > UnitySystemConf.SystemData.m_uiDamond)
        {
            Mgr.UI.Active(FrameID.FRFRAME_MESSAGECONFIRM, Enum_RechargeRemind.NotEnougMoney, true, eUIPrioType.Prio_Default);
            return;
        }
        C2SMsgActivity csMsg = new C2SMsgActivity();
        csMsg.m_usType = (ushort)Activity.TimerActivityEnum.eTimerActivityEnum_GetGift;
        // The position carries the VIP level itself, not the flag bit (level + 1).
        csMsg.m_usPos = (ushort)vip;
        AppInvoker.CallServer((int)MsgID.MsgID_Activity, csMsg);
    }

    void OnBtnVip(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_RECHARGEVIP, null, true);
    }

    public void Close()
    {
        DeActive();
    }
}

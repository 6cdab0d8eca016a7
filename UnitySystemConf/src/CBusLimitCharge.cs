/*
 * Shows holiday tiers of type 3, built on each activation and destroyed on deactivation. Tiers()
 * copies the type's table values into a list. ShowUI and IsCanGetReward both walk that list
 * counting n from 0, so the n-th tier is tested against bit n of m_usCashFlag. Both must see the
 * same order. AddRow records each row and each get button against the tier's m_Index, and OnBtnGet
 * sends that index to the server. IsCanGetReward reads only SystemData and the table, so it works
 * even when the view was never built.
 */
using System.Collections.Generic;
using UnityEngine;
using UnitySystemConf;

/// <summary>
/// The limited-time recharge page of the activity screen (holiday type 3): one row per
/// HolidayReward tier of type 3, with the recharge made during the holiday against the tier's
/// target. A reached tier is taken with CSMsgRequestGetHolidayReward; bit n of m_usCashFlag marks
/// the n-th tier (in table order) taken.
/// </summary>
class CBusLimitCharge : UIBasePanel
{
    /// <summary>
    /// Used both to select the tiers and as ucType in the request.
    /// </summary>
    private const int LimitChargeType = 3;

    private UI_BusLimitChargeUI m_UIInfo;
    /// <summary>
    /// Only its keys are used, to destroy the rows.
    /// </summary>
    private Dictionary<GameObject, int> m_Rows = new Dictionary<GameObject, int>();
    /// <summary>
    /// Maps each get button to the tier m_Index that OnBtnGet sends.
    /// </summary>
    private Dictionary<GameObject, int> m_GetBtns = new Dictionary<GameObject, int>();

    public CBusLimitCharge(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }

    protected override void InitView()
    {
        base.InitView();
        m_UIInfo = FrameObj.GetComponent<UI_BusLimitChargeUI>();
        UIEventListener.Get(m_UIInfo.m_Button_charge).onClick = OnBtnCharge;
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

    /// <summary>
    /// A reached tier not taken yet.
    /// </summary>
    public bool IsCanGetReward()
    {
        // n follows the same position that AddRow uses for the flag bit.
        int n = 0;
        foreach (CData_HolidayReward_Element item in Tiers())
        {
            // Example: flag 0b101 marks tiers 0 and 2 as taken. With cash 500 and targets 100, 300
            // and 600, tier 1 is reached and not taken, so this returns true.
            bool bNotTaken = !CTools.Instance().GetFlagStateForUShort(SystemData.m_usCashFlag, (ulong)n);
            if (item.m_Value <= SystemData.m_uiHolidayCash && bNotTaken)
                return true;
            n++;
        }
        return false;
    }

    public void ShowUI()
    {
        if (m_UIInfo == null)
            return;
        ClearRows();
        m_UIInfo.m_Label_num.text = SystemData.m_uiHolidayCash.ToString();
        int n = 0;
        foreach (CData_HolidayReward_Element tier in Tiers())
        {
            AddRow(tier, n);
            n++;
        }
    }

    List<CData_HolidayReward_Element> Tiers()
    {
        // Order follows the dictionary's Values enumeration, and each call returns a fresh copy.
        return new List<CData_HolidayReward_Element>(CData_HolidayReward.GetInstance().GetValue_ByType(LimitChargeType).Values);
    }

    void AddRow(CData_HolidayReward_Element tier, int n)
    {
        GameObject row = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_BusActRewardInfo, m_UIInfo.m_Panel);
        if (row == null)
            return;
        // Rows are placed by n, not by a running count, so a row whose prefab fails leaves a gap.
        // Example: n 2 gives y 15 - 292 = -277.
        row.transform.localPosition = new Vector3(0, 15 - n * 146, 0);
        row.SetActive(true);
        UI_BusActRewardInfoUI info = row.GetComponent<UI_BusActRewardInfoUI>();

        // Example: cash 250 against a target of 300 gives value 250 and a shortfall of 50, so the
        // shortfall labels show. Cash 400 gives 300 and 0, and the labels hide.
        int value = (int)System.Math.Min(SystemData.m_uiHolidayCash, (uint)tier.m_Value);
        info.m_GameObject_LimintCharge.SetActive(true);
        info.m_Label_LimitNum.text = tier.m_Value.ToString();
        info.m_Label_LClackNum.text = (tier.m_Value - value).ToString();
        info.m_Label_LCRewardlack.gameObject.SetActive(value < tier.m_Value);
        info.m_Label_LClackNum.gameObject.SetActive(value < tier.m_Value);

        info.m_Button_noget.SetActive(false);
        info.m_Button_got.SetActive(false);
        info.m_Button_get.SetActive(false);
        info.m_Button_charge.SetActive(false);
        info.m_Button_goplay.SetActive(false);
        bool bNotTaken = !CTools.Instance().GetFlagStateForUShort(SystemData.m_usCashFlag, (ulong)n);
        // Charge shows while the target is above the cash. Once it is reached, get shows until bit
        // n is set, and then got shows.
        if (tier.m_Value > SystemData.m_uiHolidayCash)
            info.m_Button_charge.SetActive(true);
        else if (bNotTaken)
            info.m_Button_get.SetActive(true);
        else
            info.m_Button_got.SetActive(true);
        UIEventListener.Get(info.m_Button_get).onClick = OnBtnGet;
        UIEventListener.Get(info.m_Button_charge).onClick = OnBtnCharge;

        Dictionary<int, int> rewards = new Dictionary<int, int>();
        if (tier.m_FreeRewardDiamond > 0)
            rewards.Add((int)MoneyID.Money_ID_Diamond, tier.m_FreeRewardDiamond);
        AddReward(rewards, tier.m_FreeReward1);
        AddReward(rewards, tier.m_FreeReward2);
        int i = 0;
        foreach (KeyValuePair<int, int> item in rewards)
        {
            GameObject icon = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, info.m_Reward);
            if (icon == null)
                continue;
            icon.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
            icon.transform.localPosition = new Vector3(100 * i, 0, 0);
            icon.SetActive(true);
            UIEquipPro pro = icon.AddComponent<UIEquipPro>();
            pro.SetItemPro(item.Key);
            pro.ShowNum(item.Value, true);
            UIEventListener.Get(icon).onPress = IconPress;
            i++;
        }

        // Stores the tier's m_Index, the number sent to the server. This is separate from the
        // position n used for the flag bit.
        m_Rows.Add(row, tier.m_Index);
        m_GetBtns.Add(info.m_Button_get, tier.m_Index);
    }

    static void AddReward(Dictionary<int, int> rewards, int[] reward)
    {
        // Each reward is an [item ID, count] pair. Null or shorter arrays, a zero ID and an ID
        // already listed are skipped.
        if (reward != null && reward.Length > 1 && reward[0] != 0 && !rewards.ContainsKey(reward[0]))
            rewards.Add(reward[0], reward[1]);
    }

    void ClearRows()
    {
        foreach (GameObject row in m_Rows.Keys)
        {
            GameObject.Destroy(row);
        }
        m_Rows.Clear();
        m_GetBtns.Clear();
    }

    void IconPress(GameObject go, bool bIsPress)
    {
        if (bIsPress)
            ShowTip.Instance.Start(go.GetComponent<UIEquipPro>().m_ItemPro.m_ItemID, DescTipType.Item, go.transform, true);
        else
            ShowTip.Instance.Close();
    }

    void OnBtnGet(GameObject go)
    {
        CSMsgRequestGetHolidayReward req = new CSMsgRequestGetHolidayReward();
        req.ucType = (byte)LimitChargeType;
        // The tier index is sent as a single byte.
        req.ucIndex = (byte)m_GetBtns[go];
        AppInvoker.CallServer((ushort)eCommand.REQ_GET_HOLIDAY_REWARD, new object[] { req });
    }

    void OnBtnCharge(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_RECHARGEVIP, null, true);
    }

    public void Close()
    {
        DeActive();
    }
}

/*
 * Builds the recharge tier rows each time the panel finishes activating and destroys them on
 * deactivation. ShowUI calls AchievementFrame.ClientSetAchieveData and then reads this type's
 * progress from SystemData.achievesInfo. It then walks tier indices 1 to Count. For each tier,
 * AddRow places a pooled row, fills its progress, shows one button and lays out the reward icons.
 * Clicks go either to the award request or to the recharge screen.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The recharge achievement page of the activity screen: one row per tier of the pay-number
/// achievement (AchievementFrame.AchType.payNum) with the amount recharged against the tier's
/// target. Only the current tier can be taken (Remote.achieveAward); earlier tiers show taken.
/// </summary>
class CBusAchievement : UIBasePanel
{
    /// <summary>
    /// Null until InitView runs; ShowUI returns early while it is null.
    /// </summary>
    private UI_BusAchievementUI m_UIInfo;
    /// <summary>
    /// Rows made by AddRow. Their count sets the next row's height and they are destroyed by
    /// ClearRows.
    /// </summary>
    private List<GameObject> m_Rows = new List<GameObject>();

    public CBusAchievement(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }

    protected override void InitView()
    {
        base.InitView();
        m_UIInfo = FrameObj.GetComponent<UI_BusAchievementUI>();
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
        // Clearing first keeps a repeated ShowUI from stacking a second set of rows.
        ClearRows();
        int type = (int)AchievementFrame.AchType.payNum;
        AchievementFrame.ClientSetAchieveData(type);
        // Slot type - 1 holds this type's progress. ucIndex tiers are already taken, tier ucIndex
        // + 1 is the current one, and uiNowNum is the amount reached.
        UnitySystemConf.SystemData.AchievesInfo data = UnitySystemConf.SystemData.achievesInfo[type - 1];
        Dictionary<int, CData_Achievement_Element> tiers = CData_Achievement.GetInstance().GetValue_ByType(type);
        // An index the table lacks gives an element whose GetError is true; that tier is skipped
        // and no row is drawn for it.
        for (int index = 1; index <= tiers.Count; index++)
        {
            CData_Achievement_Element tier = CData_Achievement.GetInstance().GetValue_ByTypeAndIndex(type, index);
            if (tier.GetError())
                continue;
            // Example: with ucIndex 2 and ucIsReceive 0, tiers 1 and 2 are taken and tier 3 is
            // current but not taken. With ucIsReceive 1, tier 3 also counts as taken.
            bool bTaken = index < data.ucIndex + 1 || (index == data.ucIndex + 1 && data.ucIsReceive == 1);
            bool bCurrent = index == data.ucIndex + 1;
            AddRow(tier, data.uiNowNum, bTaken, bCurrent);
        }
    }

    void AddRow(CData_Achievement_Element tier, int nowNum, bool bTaken, bool bCurrent)
    {
        GameObject row = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_BusActRewardInfo, m_UIInfo.m_Panel);
        if (row == null)
            return;
        // Rows stack 146 units apart from y 15. The third row (Count 2) sits at 15 - 292 = -277.
        row.transform.localPosition = new Vector3(0, 15 - m_Rows.Count * 146, 0);
        row.SetActive(true);
        m_Rows.Add(row);
        UI_BusActRewardInfoUI info = row.GetComponent<UI_BusActRewardInfoUI>();

        // Progress is capped at the target, so nowNum 500 against 300 shows "300 / 300" and a full
        // bar. A target of 0 also shows a full bar instead of dividing by zero.
        int value = System.Math.Min(nowNum, tier.m_Value);
        info.m_GameObject_AchievementInfo.SetActive(true);
        info.m_Label_AchievementTarget.text = tier.m_Value.ToString();
        info.m_Label_AchievementProgress.text = value + " / " + tier.m_Value;
        info.m_AchievementBar.value = tier.m_Value > 0 ? (float)value / tier.m_Value : 1f;
        info.m_Label_RewardCondition.text = tier.m_Name;

        // All five buttons are hidden first, then exactly one of got, get or charge is shown.
        info.m_Button_noget.SetActive(false);
        info.m_Button_got.SetActive(false);
        info.m_Button_get.SetActive(false);
        info.m_Button_charge.SetActive(false);
        info.m_Button_goplay.SetActive(false);
        if (bTaken)
            info.m_Button_got.SetActive(true);
        else if (bCurrent && nowNum >= tier.m_Value)
            info.m_Button_get.SetActive(true);
        else
            info.m_Button_charge.SetActive(true);
        // Both handlers are attached on every row even when hidden. OnBtnGet ignores which row was
        // clicked.
        UIEventListener.Get(info.m_Button_get).onClick = OnBtnGet;
        UIEventListener.Get(info.m_Button_charge).onClick = OnBtnCharge;

        // Diamonds go first under the diamond money ID. AddReward skips item ID 0 and any ID
        // already present, so a repeated reward keeps its first count.
        Dictionary<int, int> rewards = new Dictionary<int, int>();
        if (tier.m_RewardDiamond > 0)
            rewards.Add((int)MoneyID.Money_ID_Diamond, tier.m_RewardDiamond);
        AddReward(rewards, tier.m_RewardItem, tier.m_RewardItemNum);
        AddReward(rewards, tier.m_RewardItem2, tier.m_RewardItemNum2);
        AddReward(rewards, tier.m_RewardItem3, tier.m_RewardItemNum3);
        AddReward(rewards, tier.m_RewardItem4, tier.m_RewardItemNum4);
        int i = 0;
        foreach (KeyValuePair<int, int> item in rewards)
        {
            GameObject icon = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, info.m_Reward);
            if (icon == null)
                continue;
            icon.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
            // Icons are spaced 100 apart. A pooled icon that fails skips without advancing i, so
            // it leaves no gap.
            icon.transform.localPosition = new Vector3(100 * i, 0, 0);
            icon.SetActive(true);
            UIEquipPro pro = icon.AddComponent<UIEquipPro>();
            pro.SetItemPro(item.Key);
            pro.ShowNum(item.Value, true);
            UIEventListener.Get(icon).onPress = IconPress;
            i++;
        }
    }

    static void AddReward(Dictionary<int, int> rewards, int itemId, int num)
    {
        if (itemId != 0 && !rewards.ContainsKey(itemId))
            rewards.Add(itemId, num);
    }

    void ClearRows()
    {
        foreach (GameObject row in m_Rows)
        {
            GameObject.Destroy(row);
        }
        m_Rows.Clear();
    }

    void IconPress(GameObject go, bool bIsPress)
    {
        // Relies on the UIEquipPro that AddRow attached to the icon.
        if (bIsPress)
            ShowTip.Instance.Start(go.GetComponent<UIEquipPro>().m_ItemPro.m_ItemID, DescTipType.Item, go.transform, true);
        else
            ShowTip.Instance.Close();
    }

    void OnBtnGet(GameObject go)
    {
        // The request carries only the achievement type, not a tier index.
        Mgr.RPC.Remote.achieveAward((byte)AchievementFrame.AchType.payNum);
    }

    void OnBtnCharge(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_RECHARGEVIP, null, true);
    }

    public void Close()
    {
        // Deactivating also clears the rows through the DeActive override.
        DeActive();
    }
}

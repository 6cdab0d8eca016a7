/*
 * Lists this week's new-server activities as tabs and shows details for the selected one. The
 * current week comes from the open-server day count. Each row returned for that week becomes a
 * clone of the hidden template button, stacked downward, and m_Tabs maps each clone back to its
 * row. The first tab is selected automatically. Selecting a tab fills in the description, reward
 * text and days left, then RefBtnState refreshes every tab's red point and selection marker from
 * m_Cur.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The new server's weekly activities: the NewServerDate rows of the current open-server week
/// (week n covers days 7n-6 to 7n), one tab each, with the selected activity's description,
/// reward text and the days left. A tab's red point shows while its activity (its m_Type is the
/// activity screen's CBusAct.ActType) has a reward to take.
/// </summary>
class CNewServerActivity : UIBasePanel
{
    /// <summary>
    /// Vertical step between tabs, so the third tab sits 180 below the template.
    /// </summary>
    private const float TabGap = 90f;

    private UI_NewServerActivityUI m_UIInfo;
    /// <summary>
    /// Maps each cloned tab to its table row. It is cleared together with the tabs in ShowTabs.
    /// </summary>
    private Dictionary<GameObject, CData_NewServerDate_Element> m_Tabs = new Dictionary<GameObject, CData_NewServerDate_Element>();
    /// <summary>
    /// The row of the selected tab; RefBtnState lights its marker. It is null until a tab is
    /// chosen.
    /// </summary>
    private CData_NewServerDate_Element m_Cur;

    public CNewServerActivity(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }

    protected override void InitView()
    {
        base.InitView();
        m_UIInfo = FrameObj.GetComponent<UI_NewServerActivityUI>();
        m_UIInfo.m_Button_ActInfo.SetActive(false);
        UIEventListener.Get(m_UIInfo.m_Button_close).onClick = OnClose;
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        ShowTabs();
    }

    static int CurDay()
    {
        return CTools.Instance().GetOpenServerDayNums();
    }

    static int CurWeek()
    {
        // Integer division maps days 1–7 to week 1 and days 8–14 to week 2. C# truncates toward
        // zero, so day 0 also gives week 1.
        return (CurDay() - 1) / 7 + 1;
    }

    /// <summary>
    /// Today falls inside one of this week's new-server activities.
    /// </summary>
    public bool IsInWeek()
    {
        int day = CurDay();
        foreach (CData_NewServerDate_Element element in CData_NewServerDate.GetInstance().GetValue_ByWeekend(CurWeek()).Values)
        {
            // Both bounds are inclusive, so the start day and the end day both count.
            if (element.m_StartDate <= day && day <= element.m_EndDate)
                return true;
        }
        return false;
    }

    void ShowTabs()
    {
        // Old tabs are destroyed first so that reopening the panel never shows duplicates.
        foreach (GameObject tab in m_Tabs.Keys)
        {
            GameObject.Destroy(tab);
        }
        m_Tabs.Clear();
        // Reset so that no stale row is marked selected while the new tabs are built.
        m_Cur = null;

        Vector3 pos = m_UIInfo.m_Button_ActInfo.transform.localPosition;
        GameObject first = null;
        foreach (CData_NewServerDate_Element element in CData_NewServerDate.GetInstance().GetValue_ByWeekend(CurWeek()).Values)
        {
            GameObject tab = GameObject.Instantiate(m_UIInfo.m_Button_ActInfo) as GameObject;
            tab.transform.parent = m_UIInfo.m_Button_ActInfo.transform.parent;
            tab.transform.localScale = Vector3.one;
            // The offset uses the number of tabs already added, so each new tab lands one TabGap
            // below the last.
            tab.transform.localPosition = new Vector3(pos.x, pos.y - m_Tabs.Count * TabGap, pos.z);
            tab.SetActive(true);
            UILabel label = tab.transform.FindChild("m_Label_ActInfo").GetComponent<UILabel>();
            if (label != null)
                label.text = element.m_LableName;
            UIEventListener.Get(tab).onClick = OnTab;
            m_Tabs.Add(tab, element);
            if (first == null)
                first = tab;
        }
        // Lights the red points even when the week has no rows, in which case no tab gets
        // selected.
        RefBtnState();
        if (first != null)
            OnTab(first);
    }

    /// <summary>
    /// Refreshes the tabs' red points and the selected tab's marker.
    /// </summary>
    public void RefBtnState()
    {
        foreach (KeyValuePair<GameObject, CData_NewServerDate_Element> tab in m_Tabs)
        {
            Transform point = tab.Key.transform.FindChild("m_Sprite_Point");
            if (point != null)
                point.gameObject.SetActive(IsCanGetReward((CBusAct.ActType)tab.Value.m_Type));
            Transform selOn = tab.Key.transform.FindChild("m_Sprite_SelOn");
            if (selOn != null)
                selOn.gameObject.SetActive(tab.Value == m_Cur);
        }
    }

    static bool IsCanGetReward(CBusAct.ActType type)
    {
        switch (type)
        {
            case CBusAct.ActType.AT_recharge:
                return CBusActFestival.Instance().IsCanGetReward();
            case CBusAct.ActType.AT_YongYe:
                return CBusActChallenge.Instance().IsCanGetReward();
            // Any other activity type never shows a red point.
            default:
                return false;
        }
    }

    void OnTab(GameObject go)
    {
        m_Cur = m_Tabs[go];
        m_UIInfo.m_Label_Dec1.text = m_Cur.m_ActivityDec;
        m_UIInfo.m_Label_count.text = m_Cur.m_RewardLabel;
        // Clamped at zero, so an ended activity shows 0 rather than a negative number. An end of
        // 14 on day 10 shows 4.
        int daysLeft = System.Math.Max(0, m_Cur.m_EndDate - CurDay());
        m_UIInfo.m_Label_Countdown.text = daysLeft.ToString();
        // Called again so that the selection marker moves to this tab.
        RefBtnState();
    }

    void OnClose(GameObject go)
    {
        Mgr.UI.DeActive(frameID);
    }
}

/*
 * Drives the guild prayer screen from SystemData.m_UnionInfo, the level's progress row, the three
 * prayer rows and some state this panel keeps itself. InitView wires every button once, and
 * ActiveComplete hides both popups before redrawing through UpdateInfo, which every answer path
 * also ends in. OnAdd records the chosen type and OnConfirm sends it, but the prayer counts as
 * made only when SetPraySucess runs, and a reward counts as taken only through
 * UpdateGetRewardSucess. That local state survives reopening the screen and is cleared only when
 * the next UpdateInfo sees IsResetPray.
 */
using System.Collections.Generic;
using UnityEngine;
using UnitySystemConf;

/// <summary>
/// The guild prayer screen (FRAME_UNIONLEVELUP): three ways to pray (UnionAddExp types 0 to 2:
/// title, text, price), once a day, each adding to the guild's daily progress; and four progress
/// rewards (the UnionExp row of the guild's level: m_AddExpProgress thresholds), taken through
/// the daily award screen. A prayer goes out as message 1229 with its type; the answers call
/// SetPraySucess, UpdateGetRewardSucess and UpdateInfo. IsResetPray is set by the daily reset.
/// </summary>
class CUnionLevelup : UIBasePanel
{
    private const int PrayTypes = 3;
    private const int ProgressRewards = 4;

    /// <summary>
    /// Read by UpdateInfo only after its null checks pass, so a reset requested while there is no
    /// view or no guild data waits for a later redraw.
    /// </summary>
    public bool IsResetPray = false;

    private UI_UnionLvUpUI m_UIInfo;
    /// <summary>
    /// One flag covers all three types: after any prayer, every add button hides and every done
    /// label shows.
    /// </summary>
    private bool m_bPrayed = false;
    /// <summary>
    /// Stays -1 until an add button is pressed; OnConfirm sends nothing while it is negative.
    /// </summary>
    private int m_nPrayType = -1;
    /// <summary>
    /// Indices 0 to 3 of the progress rewards; a taken one loses its red dot.
    /// </summary>
    private HashSet<int> m_TakenRewards = new HashSet<int>();

    public CUnionLevelup(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }

    protected override void InitView()
    {
        base.InitView();
        m_UIInfo = FrameObj.GetComponent<UI_UnionLvUpUI>();
        UIEventListener.Get(m_UIInfo.m_Button_Close).onClick = OnClose;
        // The three add buttons share OnAdd and the four point buttons share OnPoint; each handler
        // tells them apart by the clicked GameObject.
        UIEventListener.Get(m_UIInfo.m_Button_Add0).onClick = OnAdd;
        UIEventListener.Get(m_UIInfo.m_Button_Add1).onClick = OnAdd;
        UIEventListener.Get(m_UIInfo.m_Button_Add2).onClick = OnAdd;
        UIEventListener.Get(m_UIInfo.m_Button_Confirm).onClick = OnConfirm;
        UIEventListener.Get(m_UIInfo.m_Button_CloseAddConfirm).onClick = OnCloseConfirm;
        UIEventListener.Get(m_UIInfo.m_Button_Point1).onClick = OnPoint;
        UIEventListener.Get(m_UIInfo.m_Button_Point2).onClick = OnPoint;
        UIEventListener.Get(m_UIInfo.m_Button_Point3).onClick = OnPoint;
        UIEventListener.Get(m_UIInfo.m_Button_Point4).onClick = OnPoint;
        UIEventListener.Get(m_UIInfo.m_ButtonReward_Confirm).onClick = OnCloseRewardDrop;
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        // Both popups start hidden every time the screen opens, whatever state they were left in.
        m_UIInfo.m_GameObject_AddConfirm.SetActive(false);
        m_UIInfo.m_GameObject_RewardDrop.SetActive(false);
        UpdateInfo();
    }

    /// <summary>
    /// Shows the guild's progress, the prayers and the progress rewards.
    /// </summary>
    public void UpdateInfo()
    {
        // Before InitView there is no view, and without guild data there is nothing to show; both
        // cases leave the screen and the reset flag untouched.
        if (m_UIInfo == null || SystemData.m_UnionInfo == null)
            return;
        if (IsResetPray)
        {
            IsResetPray = false;
            m_bPrayed = false;
            m_TakenRewards.Clear();
        }
        SystemData.UnionInfo union = SystemData.m_UnionInfo;
        m_UIInfo.m_Label_UnionContributionNum.text = union.m_uiContribution.ToString();

        CData_UnionExp_Element level = CData_UnionExp.GetInstance().GetValue_ByUnionLevel(union.m_ucLevel);
        UISlider[] bars = { m_UIInfo.m_UnionContribution1, m_UIInfo.m_UnionContribution2, m_UIInfo.m_UnionContribution3, m_UIInfo.m_UnionContribution4 };
        UILabel[] points = { m_UIInfo.m_Label_Point1, m_UIInfo.m_Label_Point2, m_UIInfo.m_Label_Point3, m_UIInfo.m_Label_Point4 };
        UISprite[] reds = { m_UIInfo.m_Sprite_Point1, m_UIInfo.m_Sprite_Point2, m_UIInfo.m_Sprite_Point3, m_UIInfo.m_Sprite_Point4 };
        int last = 0;
        for (int i = 0; i < ProgressRewards; i++)
        {
            // An error row, a null array or one shorter than four gives 0 for that reward.
            int need = (!level.GetError() && level.m_AddExpProgress != null && i < level.m_AddExpProgress.Length) ? level.m_AddExpProgress[i] : 0;
            points[i].text = need.ToString();
            // Each bar covers the span from the previous threshold to its own. With thresholds
            // 100, 300, 600, 1000 and progress 400, the fills are 4 and 1.5 (both clamped to 1),
            // then 100/300 ≈ 0.33, then -200/400 clamped to 0. When need is not above last, the
            // division is skipped and the bar shows full.
            float fill = need > last ? (float)(union.m_usProgress - last) / (need - last) : 1f;
            bars[i].value = Mathf.Clamp01(fill);
            // The red dot shows when the threshold is set, reached and not yet taken.
            reds[i].gameObject.SetActive(need > 0 && union.m_usProgress >= need && !m_TakenRewards.Contains(i));
            last = need;
        }
        m_UIInfo.m_Label_ProcessNum1.text = union.m_usProgress.ToString();
        // After the loop, last holds the fourth threshold, shown as the goal.
        m_UIInfo.m_Label_ProcessNum2.text = last.ToString();

        UILabel[] titles = { m_UIInfo.m_Label_AddTitle0, m_UIInfo.m_Label_AddTitle1, m_UIInfo.m_Label_AddTitle2 };
        UILabel[] decs = { m_UIInfo.m_Label_AddDec0, m_UIInfo.m_Label_AddDec1, m_UIInfo.m_Label_AddDec2 };
        UILabel[] prices = { m_UIInfo.m_Label_AddPrice0, m_UIInfo.m_Label_AddPrice1, m_UIInfo.m_Label_AddPrice2 };
        UILabel[] hads = { m_UIInfo.m_Label_HadAdd0, m_UIInfo.m_Label_HadAdd1, m_UIInfo.m_Label_HadAdd2 };
        GameObject[] adds = { m_UIInfo.m_Button_Add0, m_UIInfo.m_Button_Add1, m_UIInfo.m_Button_Add2 };
        for (int type = 0; type < PrayTypes; type++)
        {
            CData_UnionAddExp_Element pray = CData_UnionAddExp.GetInstance().GetValue_ByType(type);
            // Without a row, the labels keep whatever text they already had.
            if (!pray.GetError())
            {
                titles[type].text = pray.m_Title;
                decs[type].text = pray.m_Describe;
                prices[type].text = pray.m_NeedMoneyNum.ToString();
            }
            adds[type].SetActive(!m_bPrayed);
            hads[type].gameObject.SetActive(m_bPrayed);
        }
    }

    void OnAdd(GameObject go)
    {
        // Any button other than Add0 and Add1 counts as type 2.
        if (go == m_UIInfo.m_Button_Add0)
            m_nPrayType = 0;
        else if (go == m_UIInfo.m_Button_Add1)
            m_nPrayType = 1;
        else
            m_nPrayType = 2;
        m_UIInfo.m_GameObject_AddConfirm.SetActive(true);
        m_UIInfo.m_GameObject_AddConfirm0.SetActive(m_nPrayType == 0);
        m_UIInfo.m_GameObject_AddConfirm1.SetActive(m_nPrayType == 1);
        m_UIInfo.m_GameObject_AddConfirm2.SetActive(m_nPrayType == 2);
    }

    void OnConfirm(GameObject go)
    {
        // The popup closes first, so it closes even when the request below is refused.
        m_UIInfo.m_GameObject_AddConfirm.SetActive(false);
        if (m_nPrayType < 0 || m_bPrayed)
            return;
        // m_bPrayed stays false here; only SetPraySucess sets it.
        AppInvoker.CallServer((int)MessageKind.ID_C2S_RES_GROUP_PRAY, new object[] { (byte)m_nPrayType });
    }

    void OnCloseConfirm(GameObject go)
    {
        m_UIInfo.m_GameObject_AddConfirm.SetActive(false);
    }

    /// <summary>
    /// Today's prayer was made.
    /// </summary>
    public void SetPraySucess()
    {
        m_bPrayed = true;
        UpdateInfo();
    }

    /// <summary>
    /// Progress reward rewardType was taken.
    /// </summary>
    public void UpdateGetRewardSucess(byte rewardType)
    {
        // rewardType widens to int. The index is recorded even with no view; UpdateInfo then
        // returns at once and the drop popup is not shown.
        m_TakenRewards.Add(rewardType);
        UpdateInfo();
        if (m_UIInfo != null)
            m_UIInfo.m_GameObject_RewardDrop.SetActive(true);
    }

    void OnPoint(GameObject go)
    {
        int index = 0;
        // Point1, or any other object, gives index 0.
        if (go == m_UIInfo.m_Button_Point2)
            index = 1;
        else if (go == m_UIInfo.m_Button_Point3)
            index = 2;
        else if (go == m_UIInfo.m_Button_Point4)
            index = 3;
        TaskDailyAward.TaskData data = new TaskDailyAward.TaskData();
        data.index = index;
        // The award screen gets the zero-based index and the union award type.
        data.aType = TaskDailyAward.AwardType.AT_UNION;
        Mgr.UI.Active(FrameID.FRAME_TASKDAILYAWARD, data);
    }

    void OnCloseRewardDrop(GameObject go)
    {
        m_UIInfo.m_GameObject_RewardDrop.SetActive(false);
    }

    void OnClose(GameObject go)
    {
        Mgr.UI.DeActive(frameID);
    }
}

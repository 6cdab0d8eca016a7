/*
 * Shows the no-man's-land ranking on one tab and the rank rewards on the other. Both tabs build
 * their rows by cloning a hidden template into the shared m_Rows list, which is why switching tabs
 * discards the other tab's rows. On opening, the ranking is drawn at once from the scores
 * CNoManLand already holds, and a full ranking request goes to the server. CreateUnionPersonRank
 * can then be called again to rebuild from newer data. The player's own score and rank come from
 * SystemData.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The no-man's-land ranking: the top scores (asked for in full with C2SMsgReqNomanlandRank when
/// it opens, kept by CNoManLand.m_NomanlandScoreTopInfos) with the player's own score and rank,
/// and on the second tab the rank rewards (EctypeNoManLandReward rows: rank and diamonds).
/// </summary>
class CNoManLandRankReward : UIBasePanel
{
    /// <summary>
    /// Vertical step between rows on both tabs.
    /// </summary>
    private const float RowGap = 55f;

    private UI_EctypeNoManLandRankRewardUI m_UIInfo;
    /// <summary>
    /// Rows of whichever tab is shown. Both tabs share this list, so ClearRows empties either one.
    /// </summary>
    private List<GameObject> m_Rows = new List<GameObject>();

    public CNoManLandRankReward(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }

    protected override void InitView()
    {
        base.InitView();
        m_UIInfo = FrameObj.GetComponent<UI_EctypeNoManLandRankRewardUI>();
        // Both row templates stay hidden; only their clones are shown.
        m_UIInfo.m_RankSigle.SetActive(false);
        m_UIInfo.m_GameObject_RankMainRewardView.SetActive(false);
        UIEventListener.Get(m_UIInfo.m_Button_Close).onClick = OnClose;
        UIEventListener.Get(m_UIInfo.m_Button_RankList).onClick = OnRankList;
        UIEventListener.Get(m_UIInfo.m_Button_RewardList).onClick = OnRewardList;
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        // Draws the ranking from the data already cached before the reply arrives.
        OnRankList(null);
        C2SMsgReqNomanlandRank msg = new C2SMsgReqNomanlandRank();
        // false asks for the full ranking rather than only the base info.
        msg.m_bBaseInfo = false;
        AppInvoker.CallServer((int)ClientMessageDefine.CMSG_NOMANLAND_RANK, new object[] { msg });
    }

    public override void DeActive()
    {
        base.DeActive();
        ClearRows();
    }

    /// <summary>
    /// Builds the ranking from the top scores last received.
    /// </summary>
    public void CreateUnionPersonRank()
    {
        // Guards calls that come before InitView has run.
        if (m_UIInfo == null)
            return;
        ClearRows();
        Dictionary<int, PoolNomanlandScoreTop> tops = Mgr.UI.GetPanel<CNoManLand>(FrameID.FRAME_ECTYPENOMANLAND).m_NomanlandScoreTopInfos;
        Vector3 pos = m_UIInfo.m_RankSigle.transform.localPosition;
        List<int> ranks = new List<int>(tops.Keys);
        // Sorted ascending so that rank 1 is the top row; dictionary order alone is not sorted.
        ranks.Sort();
        foreach (int rank in ranks)
        {
            NomanlandScoreBaseInfo info = tops[rank].m_BaseInfo;
            GameObject row = GameObject.Instantiate(m_UIInfo.m_RankSigle) as GameObject;
            row.transform.parent = m_UIInfo.m_RankSigle.transform.parent;
            row.transform.localScale = Vector3.one;
            row.transform.localPosition = new Vector3(pos.x, pos.y - m_Rows.Count * RowGap, pos.z);
            row.SetActive(true);
            SetLabel(row, "m_Label_PersonName", info.m_szSrcName);
            SetLabel(row, "m_Label_PersonScore", info.m_uiScore.ToString());
            SetLabel(row, "m_Label_UnionPersonRankNum", rank.ToString());
            m_Rows.Add(row);
        }
        ShowMyself();
    }

    void ShowMyself()
    {
        m_UIInfo.m_Label_MyScore.text = UnitySystemConf.SystemData.m_uiNoManLandScore.ToString();
        int myRank = UnitySystemConf.SystemData.m_iRankTempNO;
        // A rank of zero or below counts as unranked and shows "-".
        m_UIInfo.m_Label_MyRank.text = myRank > 0 ? myRank.ToString() : "-";
    }

    void ShowRewards()
    {
        ClearRows();
        Vector3 pos = m_UIInfo.m_GameObject_RankMainRewardView.transform.localPosition;
        List<CData_EctypeNoManLandReward_Element> rewards = new List<CData_EctypeNoManLandReward_Element>();
        // The reward table is nested two levels deep, so its inner dictionaries are flattened into
        // one list. The order is whatever enumeration yields, since nothing here sorts it.
        foreach (Dictionary<int, CData_EctypeNoManLandReward_Element> byRank in CData_EctypeNoManLandReward.GetInstance().GetAll().Values)
        {
            rewards.AddRange(byRank.Values);
        }
        foreach (CData_EctypeNoManLandReward_Element reward in rewards)
        {
            GameObject row = GameObject.Instantiate(m_UIInfo.m_GameObject_RankMainRewardView) as GameObject;
            row.transform.parent = m_UIInfo.m_GameObject_RankMainRewardView.transform.parent;
            row.transform.localScale = Vector3.one;
            row.transform.localPosition = new Vector3(pos.x, pos.y - m_Rows.Count * RowGap, pos.z);
            row.SetActive(true);
            SetLabelByPath(row, m_UIInfo.m_Label_RankMainRewardNum1, reward.m_Rank.ToString());
            SetLabelByPath(row, m_UIInfo.m_Label_RankMainRewardNum, reward.m_RewardDiamond.ToString());
            SetLabelByPath(row, m_UIInfo.m_Label_RankMainRewardNum2, reward.m_RewardMoney51.ToString());
            m_Rows.Add(row);
        }
    }

    static void SetLabel(GameObject row, string child, string text)
    {
        Transform t = row.transform.FindChild(child);
        // A missing child or label is skipped silently, so a row that lacks a label still shows
        // its other fields.
        if (t == null)
            return;
        UILabel label = t.GetComponent<UILabel>();
        if (label != null)
            label.text = text;
    }

    /// <summary>
    /// Sets, in a copy of the reward row, the label at the same place as template.
    /// </summary>
    void SetLabelByPath(GameObject row, UILabel template, string text)
    {
        if (template == null)
            return;
        // Builds the template's path relative to the reward template by walking up the parents. A
        // label at Bg/Num under the view gives "Bg/Num", which FindChild resolves on the clone. If
        // the view is never reached, the walk stops at the root.
        string path = template.name;
        Transform parent = template.transform.parent;
        while (parent != null && parent.gameObject != m_UIInfo.m_GameObject_RankMainRewardView)
        {
            path = parent.name + "/" + path;
            parent = parent.parent;
        }
        SetLabel(row, path, text);
    }

    void ClearRows()
    {
        foreach (GameObject row in m_Rows)
        {
            GameObject.Destroy(row);
        }
        m_Rows.Clear();
    }

    void OnRankList(GameObject go)
    {
        // Each tab shows its own panel and hides the other before rebuilding its rows.
        m_UIInfo.m_GameObject_RankMain.SetActive(true);
        m_UIInfo.m_GameObject_RankMainRewardPos.SetActive(false);
        CreateUnionPersonRank();
    }

    void OnRewardList(GameObject go)
    {
        m_UIInfo.m_GameObject_RankMain.SetActive(false);
        m_UIInfo.m_GameObject_RankMainRewardPos.SetActive(true);
        ShowRewards();
    }

    void OnClose(GameObject go)
    {
        Mgr.UI.DeActive(frameID);
    }
}

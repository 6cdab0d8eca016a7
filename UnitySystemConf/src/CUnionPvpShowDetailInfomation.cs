/*
 * Shows a popup with another player's union name, player name, total power and hero heads. Active
 * stores the passed hero data, then ActiveComplete wires the close button once and calls ShowUI,
 * which fills the labels and then calls AddTeam. AddTeam places up to five heroes in the
 * first-team group, sorted by their config sort value, and the remaining heroes in the bench
 * group. Close destroys every spawned head before deactivating the panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using static UnitySystemConf.SystemData;

internal class CUnionPvpShowDetailInfomation : UIBasePanel
{
    public List<GameObject> m_HeroHead = new List<GameObject>();
    public static CPvPMoreHeroCheckList playerInfo;
    public PoolHeroDataDB_Simple m_PlayerInfo_Simple = new PoolHeroDataDB_Simple();
    /// <summary>
    /// Count of heads placed so far across both groups. AddTeam resets it, and
    /// AddHeroDefList_Simple uses it to compute each head's grid cell.
    /// </summary>
    private int m_nHeroHeadNum;
    public int m_nRank;
    public bool m_bbRankList = true;
    private GameObject HeroHead;
    private UI_PvPMoreHeroCheckListUI m_GetPVPPlayerInfo;
    public GameObject mUI_GetPVPPlayer;

    public CUnionPvpShowDetailInfomation(FrameID id, Enum_PrefabName resName,
        eUIPrioType impower = eUIPrioType.Prio_Default) : base(id, resName, impower)
    {
    }

    public override void Active(object arg)
    {
        // The argument must be a PoolHeroDataDB_Simple or the cast throws. It is stored before
        // base.Active so that ShowUI can read it later.
        m_PlayerInfo_Simple = (PoolHeroDataDB_Simple) arg;
        base.Active(arg);
    }

    protected override void ActiveComplete()
    {
        Creat();
        base.ActiveComplete();
        ShowUI();
    }

    public void Creat()
    {
        // The lookup and button wiring happen only while BeCreate is false, so the close handler
        // is not attached again on later activations.
        if (!BeCreate)
        {
            mUI_GetPVPPlayer = FrameObj;
            m_GetPVPPlayerInfo = mUI_GetPVPPlayer.GetComponent<UI_PvPMoreHeroCheckListUI>();
            UIEventListener.Get(m_GetPVPPlayerInfo.m_Button_Close).onClick = Close;
        }
    }

    public override void DeActive()
    {
        base.DeActive();
    }

    public void ShowUI()
    {
        CData_AttributeName_Element valueByIndex = CData_AttributeName.GetInstance().GetValue_ByIndex("UnionName");
        // If the name template is missing, the label keeps its current visibility. Otherwise "%d"
        // in the template is replaced with the trimmed union name.
        if (!valueByIndex.GetError())
        {
            m_GetPVPPlayerInfo.m_Label_UnionPlayerName.gameObject.SetActive(true);
            m_GetPVPPlayerInfo.m_Label_UnionPlayerName.text = valueByIndex.m_Name.Replace("%d",
                CTools.Instance().GetStrTextTrim(m_PlayerInfo_Simple.m_strGroupName));
        }

        m_GetPVPPlayerInfo.m_Label_PlayerName.text = m_PlayerInfo_Simple.m_szSrcName;
        m_GetPVPPlayerInfo.m_Label_AllPowerValue.text = m_PlayerInfo_Simple.m_uiPower.ToString();
        AddTeam();
    }

    private void AddTeam()
    {
        Dictionary<int, HeroInfo_Simple> heroInfo_Simples = new Dictionary<int, HeroInfo_Simple>();
        int num = 0;
        m_nHeroHeadNum = 0;
        // Only the first five entries are candidates for the first team. An entry whose hero
        // config fails to load is skipped here. Because the bench loop starts at the sixth entry,
        // that hero is not shown at all.
        foreach (KeyValuePair<int, HeroInfo_Simple> keyValuePair in m_PlayerInfo_Simple.m_heroInfos)
        {
            if (num > 4)
                break;
            CData_Hero_Element valueByID = CData_Hero.GetInstance().GetValue_ByID(keyValuePair.Key);
            if (!valueByID.GetError())
                heroInfo_Simples.Add(valueByID.m_Sort, keyValuePair.Value);
            ++num;
        }

        List<KeyValuePair<int, HeroInfo_Simple>> list =
            new List<KeyValuePair<int, HeroInfo_Simple>>((IEnumerable<KeyValuePair<int, HeroInfo_Simple>>)
                heroInfo_Simples);
        // Sorted descending by sort value, so the hero with the highest m_Sort goes in the
        // leftmost cell.
        list.Sort((Comparison<KeyValuePair<int, HeroInfo_Simple>>) ((s1, s2) => s2.Key.CompareTo(s1.Key)));
        foreach (KeyValuePair<int, HeroInfo_Simple> keyValuePair in list)
            AddHeroDefList_Simple(keyValuePair.Value.m_heroID, true);
        int num1 = 0;
        // The sixth and later entries go to the bench in dictionary order, unsorted.
        foreach (int current in m_PlayerInfo_Simple.m_heroInfos.Keys)
        {
            ++num1;
            if (num1 > 5)
                AddHeroDefList_Simple(current, false);
        }
    }

    public void AddHeroDefList_Simple(int nHeroID, bool bIsFristTeam)
    {
        HeroInfo_Simple heroInfo = m_PlayerInfo_Simple.m_heroInfos[nHeroID];
        float headScale = 0.8f;
        float cellSize = 120f * headScale;
        HeroHead = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_HeroHead2);
        HeroHead.transform.parent = !bIsFristTeam
            ? m_GetPVPPlayerInfo.m_BenchTeamGroupPos.transform
            : m_GetPVPPlayerInfo.m_FristTeamGroupPos.transform;
        // Indexes below 5 sit in one row. From 5 on, the formula reduces to n - (n+1)/6*6 + 1 with
        // integer division, giving six columns per row. For example, n=5 gives column 0 row 0,
        // n=10 gives column 5 row 0, and n=11 gives column 0 row 1, placed at (0, -96) because
        // each cell is 120*0.8 = 96 units.
        int column = m_nHeroHeadNum;
        if (m_nHeroHeadNum >= 5)
            column = m_nHeroHeadNum - (m_nHeroHeadNum + 1) / 6 * 5 - (m_nHeroHeadNum + 1) / 6 + 1;
        int row = 0;
        if (m_nHeroHeadNum >= 5)
            row = (m_nHeroHeadNum - 5) / 6;
        HeroHead.transform.localPosition = new Vector3(cellSize * column, -cellSize * row, 0.0f);
        HeroHead.transform.localScale = new Vector3(headScale, headScale, headScale);
        HeroHead.SetActive(true);
        // Kept so that Close can destroy every head this panel spawned.
        m_HeroHead.Add(HeroHead);
        ++m_nHeroHeadNum;
        UIherohead uiherohead = HeroHead.AddComponent<UIherohead>();
        uiherohead.SetHeroHeadEx_Simple(heroInfo);
        StaticMethod.PressHeroIcon(HeroHead, heroInfo.m_heroID);
    }

    public void Close(GameObject go)
    {
        // Heads are destroyed, not returned to the pool. The list is then cleared so that a later
        // showing starts empty.
        foreach (UnityEngine.Object @object in m_HeroHead)
            UnityEngine.Object.Destroy(@object);
        m_HeroHead.Clear();
        DeActive();
    }
}

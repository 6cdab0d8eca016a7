/*
 * Lets the player pick, from the guild's teams not yet on the final's map, as many as one area has
 * free points, and then sends one placement request per pick. Active keeps the PosInfo argument
 * before passing on. ShowTeams, run from ActiveComplete, builds a pooled row per unplaced team and
 * records in m_RowTeams the account id and team id behind each row. OnRow toggles rows in
 * m_Selected within the free-point cap, and OnConfirm pairs the picks, in click order, with the
 * current area's free slots. Rows and all three collections are torn down on every rebuild and on
 * DeActive.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Places several of the guild's teams at once into the free points of the area shown on the
/// final's map: the members' signed teams not placed yet (m_myPVPTeamList), as many as the area
/// has free points, each placed with a CSMsgReqFinalDispTeam (1243) into the next free point.
/// </summary>
class CUnionPvPFinalTeamList : UIBasePanel
{
    /// <summary>
    /// What the map opens the list with: the area's name and its number of free points.
    /// </summary>
    public class PosInfo
    {
        public string m_strAreaName;
        /// <summary>
        /// Caps how many rows OnRow lets the player select.
        /// </summary>
        public int m_nEmptyPos;

        public PosInfo(string areaName, int emptyPos)
        {
            m_strAreaName = areaName;
            m_nEmptyPos = emptyPos;
        }
    }

    /// <summary>
    /// Rows stack downwards: row n sits at y = -70n, so the third row is at -140.
    /// </summary>
    private const float RowGap = 70f;

    private UI_UnionPvPFinalTeamListUI m_UIInfo;
    private PosInfo m_PosInfo;
    private List<GameObject> m_Rows = new List<GameObject>();
    /// <summary>
    /// Maps each row object to its (account id, team id), which OnConfirm reads for every selected
    /// row.
    /// </summary>
    private Dictionary<GameObject, KeyValuePair<uint, int>> m_RowTeams = new Dictionary<GameObject, KeyValuePair<uint, int>>();
    /// <summary>
    /// Kept in click order; OnConfirm fills free slots in this order.
    /// </summary>
    private List<GameObject> m_Selected = new List<GameObject>();

    public CUnionPvPFinalTeamList(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }

    public override void Active(object arg)
    {
        // A missing or wrong-typed argument leaves m_PosInfo null: ShowTeams then shows no rows
        // and OnRow selects nothing.
        m_PosInfo = arg as PosInfo;
        base.Active(arg);
    }

    protected override void InitView()
    {
        base.InitView();
        m_UIInfo = FrameObj.GetComponent<UI_UnionPvPFinalTeamListUI>();
        UIEventListener.Get(m_UIInfo.m_Button_Close).onClick = OnClose;
        UIEventListener.Get(m_UIInfo.m_Button_Canel).onClick = OnClose;
        UIEventListener.Get(m_UIInfo.m_Button_Confirm).onClick = OnConfirm;
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        ShowTeams();
    }

    public override void DeActive()
    {
        base.DeActive();
        ClearRows();
    }

    void ShowTeams()
    {
        ClearRows();
        if (m_PosInfo == null)
            return;
        m_UIInfo.m_Label_MapName.text = m_PosInfo.m_strAreaName;
        m_UIInfo.m_Label_TeamNum1.text = m_PosInfo.m_nEmptyPos.ToString();
        foreach (KeyValuePair<uint, CUnionPvpFinalData.CFinalTeamData> member in CUnionPvpFinalData.Instance().m_myPVPTeamList.m_mapTeamData)
        {
            CUnionPvpFinalData.CFinalTeamData team = member.Value;
            for (int i = 0; i < team.m_ucTeamNum && i < team.m_astTeamHero.Length; i++)
            {
                CUnionPvpFinalData.CTeamHero hero = team.m_astTeamHero[i];
                // Null entries, and entries whose m_ucPosIndex is not 0, get no row.
                if (hero == null || hero.m_ucPosIndex != 0)
                    continue;
                AddRow(member.Key, team.m_stTeamBase.m_strName, hero);
            }
        }
        // Counts only the rows actually made; a row the pool failed to give is not counted.
        m_UIInfo.m_Label_TatalTeamNum.text = m_Rows.Count.ToString();
        RefreshSelected();
    }

    void AddRow(uint accountId, string name, CUnionPvpFinalData.CTeamHero hero)
    {
        GameObject row = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_UnionPvPFinalTeamInfo, m_UIInfo.m_TeamListPos);
        if (row == null)
            return;
        row.SetActive(true);
        // Placed by the count before adding, so indices run 0, 1, 2 down the list.
        row.transform.localPosition = new Vector3(0, -m_Rows.Count * RowGap, 0);
        // The first child label takes the team name and the second the entry's power; missing
        // labels are skipped.
        UILabel[] labels = row.GetComponentsInChildren<UILabel>(true);
        if (labels.Length > 0)
            labels[0].text = name;
        if (labels.Length > 1)
            labels[1].text = hero.m_uiPower.ToString();
        UIEventListener.Get(row).onClick = OnRow;
        m_Rows.Add(row);
        m_RowTeams.Add(row, new KeyValuePair<uint, int>(accountId, hero.m_ucTeamID));
    }

    void OnRow(GameObject go)
    {
        // Deselecting is always allowed, but selecting stops at the cap: with 2 free points, a
        // third pick is ignored until one is dropped.
        if (m_Selected.Contains(go))
            m_Selected.Remove(go);
        else if (m_PosInfo != null && m_Selected.Count < m_PosInfo.m_nEmptyPos)
            m_Selected.Add(go);
        RefreshSelected();
    }

    void RefreshSelected()
    {
        m_UIInfo.m_Label_TeamNum0.text = m_Selected.Count.ToString();
    }

    /// <summary>
    /// Places the chosen teams into the free points of the map's current area.
    /// </summary>
    void OnConfirm(GameObject go)
    {
        int area = (int)CUnionPvpFinalState.Instance().m_curAreaType;
        CUnionPvpFinalData.STGroupFinalPosInfo posInfo = CUnionPvpFinalData.Instance().m_myUnionPvpFinalPos.m_astPosInfo[area];
        int pos = 0;
        foreach (GameObject row in m_Selected)
        {
            // Occupied slots are non-null and are skipped. With slots [taken, free, taken, free]
            // and two picks, the picks go to 1 and 3.
            while (pos < posInfo.m_astPosData.Length && posInfo.m_astPosData[pos] != null)
            {
                pos++;
            }
            // Once no free slot is left, the remaining picks are not sent.
            if (pos >= posInfo.m_astPosData.Length)
                break;
            KeyValuePair<uint, int> team = m_RowTeams[row];
            CSMsgReqFinalDispTeam msg = new CSMsgReqFinalDispTeam();
            msg.m_uiAccountID = team.Key;
            msg.m_ucTeamID = (byte)team.Value;
            msg.m_ucAreaIndex = (byte)area;
            msg.m_ucPosIndex = (byte)pos;
            AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_FINAL_DISPTEAM, new object[] { msg });
            // The local slot array is not updated, so the index moves past the slot just used to
            // keep the next pick off it.
            pos++;
        }
        // Closes whether or not every pick was sent.
        Mgr.UI.DeActive(frameID);
    }

    void ClearRows()
    {
        foreach (GameObject row in m_Rows)
        {
            GameObject.Destroy(row);
        }
        m_Rows.Clear();
        m_RowTeams.Clear();
        m_Selected.Clear();
    }

    void OnClose(GameObject go)
    {
        Mgr.UI.DeActive(frameID);
    }
}

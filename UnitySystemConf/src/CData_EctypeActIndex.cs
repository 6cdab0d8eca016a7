/*
 * Loads a dungeon activity table keyed by dungeon ID, either from tab-separated text or from a
 * binary packet, and keeps it in one shared instance reached through GetInstance. Init clears the
 * table and asks ConfFact for the text asset, passing LoadData(string) as the callback. That
 * parser walks the data rows from index 3, uses header rows 1 and 2 to step over server-only
 * columns, and converts each cell into an element field. Both loaders add rows through _addItem,
 * which rejects repeated IDs. Serialize writes the elements in the binary layout that
 * LoadData(byte[]) reads back, and GetAll and GetValue_ByEctypeID expose the result.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ResMgr;

//副本活动表
public class CData_EctypeActIndex : CData_VirBase
{
    /// <summary>
    /// Created lazily by GetInstance on its first call; Init registers this shared instance's
    /// LoadData as the load callback.
    /// </summary>
    private static CData_EctypeActIndex m_Instance = null;
    /// <summary>
    /// Keyed by m_EctypeID; it holds only rows that parsed fully and whose ID was not already
    /// present.
    /// </summary>
    private Dictionary<int, CData_EctypeActIndex_Element> m_Data = new Dictionary<int, CData_EctypeActIndex_Element>();

    public CData_EctypeActIndex()
    { 
    }
    public static CData_EctypeActIndex GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_EctypeActIndex();
        }
        return m_Instance;
    }
    public void Init()
    {
        // Cleared before the request so that a repeated Init does not make every ID look like a
        // duplicate in _addItem.
        m_Data.Clear();
        ConfFact.ReqConf("EctypeActIndex.unity3d", CData_EctypeActIndex.GetInstance().LoadData);
    }
    public override void LoadData(string szText)
    {
        //tab分隔符
        string[][] links = SystemTextManager.GetTableArray(szText);

        // Rows 0 to 2 are headers, and rows 1 and 2 mark each column, so parsing starts at row 3.
        for (int i = 3; i < links.Length; ++i)
        {
            // A row whose first cell is only a newline is treated as blank and skipped without
            // creating an entry.
            if (links[i][0].Equals("\n"))
            {
                continue;
            }

            CData_EctypeActIndex_Element element = new CData_EctypeActIndex_Element();
            element.SetError(false);

            // CfgIndex is the column cursor shared by every region below. Each region may step
            // over one server-only column and then reads one cell, so fields are filled strictly
            // left to right.
            int CfgIndex = 0;
            try
            {
                #region 副本ID
                // For example, if column 0 has empty cells in both header rows, CfgIndex becomes
                // 1, the ID is read from column 1, and the next region starts at column 2.
                string serverRow = links[1][CfgIndex];
                string subRow = links[2][CfgIndex];
                // 如果是服务器数据，则略过客户端数据
                if (serverRow == string.Empty && subRow == string.Empty)
                    CfgIndex++;
                // When this continue fires, the row is dropped without reaching _addItem.
                if (CfgIndex > links[1].Length)
                    continue;
                string string_data = links[i][CfgIndex];
                // Newlines are stripped from this first cell only, because Convert.ToInt32 would
                // throw FormatException on them.
                string_data = string_data.Replace("\n", string.Empty);
                element.m_EctypeID = System.Convert.ToInt32(string_data);
                CfgIndex++;

                #endregion

                #region 副本难度
                serverRow = links[1][CfgIndex];
                subRow = links[2][CfgIndex];
                // 如果是服务器数据，则略过客户端数据
                if (serverRow == string.Empty && subRow == string.Empty)
                    CfgIndex++;
                if (CfgIndex > links[1].Length)
                    continue;
                string_data = links[i][CfgIndex];
                // Integer cells go through Convert.ToInt32, so an empty or non-numeric cell raises
                // FormatException, which the catch below handles.
                element.m_EctypeDifficulty = System.Convert.ToInt32(string_data);
                CfgIndex++;

                #endregion

                #region 副本人物等级区间下限
                serverRow = links[1][CfgIndex];
                subRow = links[2][CfgIndex];
                // 如果是服务器数据，则略过客户端数据
                if (serverRow == string.Empty && subRow == string.Empty)
                    CfgIndex++;
                if (CfgIndex > links[1].Length)
                    continue;
                string_data = links[i][CfgIndex];
                element.m_LevLimitLower = System.Convert.ToInt32(string_data);
                CfgIndex++;

                #endregion

                #region 副本人物等级区间上限
                serverRow = links[1][CfgIndex];
                subRow = links[2][CfgIndex];
                // 如果是服务器数据，则略过客户端数据
                if (serverRow == string.Empty && subRow == string.Empty)
                    CfgIndex++;
                if (CfgIndex > links[1].Length)
                    continue;
                string_data = links[i][CfgIndex];
                element.m_LevLimitUp = System.Convert.ToInt32(string_data);
                CfgIndex++;

                #endregion

                #region 副本活动参数1（概率组，奖励信息已此为准）
                // Parameter columns come in five groups of three, each filling m_HitRegionN,
                // m_RandomAwardN and m_ShowRewardN for N from 1 to 5.
                serverRow = links[1][CfgIndex];
                subRow = links[2][CfgIndex];
                // 如果是服务器数据，则略过客户端数据
                if (serverRow == string.Empty && subRow == string.Empty)
                    CfgIndex++;
                if (CfgIndex > links[1].Length)
                    continue;
                // The header check runs a second time here, so this region can step over up to two
                // consecutive server-only columns before it reads the hit region cell.
                serverRow = links[1][CfgIndex];
                subRow = links[2][CfgIndex];
                // 如果是服务器数据，则略过客户端数据
                if (serverRow == string.Empty && subRow == string.Empty)
                    CfgIndex++;
                if (CfgIndex > links[1].Length)
                    continue;
                string_data = links[i][CfgIndex];
                // The cell is split on ';' and each piece is converted to an int by
                // SystemOperation.StringToIntArr.
                element.m_HitRegion1 = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(string_data, ';'));
                CfgIndex++;

                #endregion

                #region 副本活动参数2（奖励赋值）
                serverRow = links[1][CfgIndex];
                subRow = links[2][CfgIndex];
                // 如果是服务器数据，则略过客户端数据
                if (serverRow == string.Empty && subRow == string.Empty)
                    CfgIndex++;
                if (CfgIndex > links[1].Length)
                    continue;
                string_data = links[i][CfgIndex];
                element.m_RandomAward1 = System.Convert.ToInt32(string_data);
                CfgIndex++;

                #endregion

                #region 副本活动参数3（界面展示奖励）
                serverRow = links[1][CfgIndex];
                subRow = links[2][CfgIndex];
                // 如果是服务器数据，则略过客户端数据
                if (serverRow == string.Empty && subRow == string.Empty)
                    CfgIndex++;
                if (CfgIndex > links[1].Length)
                    continue;
                string_data = links[i][CfgIndex];
                // Display rewards are parsed with two separators, ';' and '/', by
                // SystemOperation.OnGetIntArrya.
                element.m_ShowReward1 = SystemOperation.OnGetIntArrya(string_data, ';', '/');
                CfgIndex++;

                #endregion

                #region 副本活动参数4（概率组，奖励信息已此为准）
                serverRow = links[1][CfgIndex];
                subRow = links[2][CfgIndex];
                // 如果是服务器数据，则略过客户端数据
                if (serverRow == string.Empty && subRow == string.Empty)
                    CfgIndex++;
                if (CfgIndex > links[1].Length)
                    continue;
                string_data = links[i][CfgIndex];
                element.m_HitRegion2 = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(string_data, ';'));
                CfgIndex++;

                #endregion

                #region 副本活动参数5（奖励赋值）
                serverRow = links[1][CfgIndex];
                subRow = links[2][CfgIndex];
                // 如果是服务器数据，则略过客户端数据
                if (serverRow == string.Empty && subRow == string.Empty)
                    CfgIndex++;
                if (CfgIndex > links[1].Length)
                    continue;
                string_data = links[i][CfgIndex];
                element.m_RandomAward2 = System.Convert.ToInt32(string_data);
                CfgIndex++;

                #endregion

                #region 副本活动参数6（界面展示奖励）
                serverRow = links[1][CfgIndex];
                subRow = links[2][CfgIndex];
                // 如果是服务器数据，则略过客户端数据
                if (serverRow == string.Empty && subRow == string.Empty)
                    CfgIndex++;
                if (CfgIndex > links[1].Length)
                    continue;
                string_data = links[i][CfgIndex];
                element.m_ShowReward2 = SystemOperation.OnGetIntArrya(string_data, ';', '/');
                CfgIndex++;

                #endregion

                #region 副本活动参数7（概率组，奖励信息已此为准）
                serverRow = links[1][CfgIndex];
                subRow = links[2][CfgIndex];
                // 如果是服务器数据，则略过客户端数据
                if (serverRow == string.Empty && subRow == string.Empty)
                    CfgIndex++;
                if (CfgIndex > links[1].Length)
                    continue;
                string_data = links[i][CfgIndex];
                element.m_HitRegion3 = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(string_data, ';'));
                CfgIndex++;

                #endregion

                #region 副本活动参数8（奖励赋值）
                serverRow = links[1][CfgIndex];
                subRow = links[2][CfgIndex];
                // 如果是服务器数据，则略过客户端数据
                if (serverRow == string.Empty && subRow == string.Empty)
                    CfgIndex++;
                if (CfgIndex > links[1].Length)
                    continue;
                string_data = links[i][CfgIndex];
                element.m_RandomAward3 = System.Convert.ToInt32(string_data);
                CfgIndex++;

                #endregion

                #region 副本活动参数9（界面展示奖励）
                serverRow = links[1][CfgIndex];
                subRow = links[2][CfgIndex];
                // 如果是服务器数据，则略过客户端数据
                if (serverRow == string.Empty && subRow == string.Empty)
                    CfgIndex++;
                if (CfgIndex > links[1].Length)
                    continue;
                string_data = links[i][CfgIndex];
                element.m_ShowReward3 = SystemOperation.OnGetIntArrya(string_data, ';', '/');
                CfgIndex++;

                #endregion

                #region 副本活动参数10（概率组，奖励信息已此为准）
                serverRow = links[1][CfgIndex];
                subRow = links[2][CfgIndex];
                // 如果是服务器数据，则略过客户端数据
                if (serverRow == string.Empty && subRow == string.Empty)
                    CfgIndex++;
                if (CfgIndex > links[1].Length)
                    continue;
                string_data = links[i][CfgIndex];
                element.m_HitRegion4 = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(string_data, ';'));
                CfgIndex++;

                #endregion

                #region 副本活动参数11（奖励赋值）
                serverRow = links[1][CfgIndex];
                subRow = links[2][CfgIndex];
                // 如果是服务器数据，则略过客户端数据
                if (serverRow == string.Empty && subRow == string.Empty)
                    CfgIndex++;
                if (CfgIndex > links[1].Length)
                    continue;
                string_data = links[i][CfgIndex];
                element.m_RandomAward4 = System.Convert.ToInt32(string_data);
                CfgIndex++;

                #endregion

                #region 副本活动参数12（界面展示奖励）
                serverRow = links[1][CfgIndex];
                subRow = links[2][CfgIndex];
                // 如果是服务器数据，则略过客户端数据
                if (serverRow == string.Empty && subRow == string.Empty)
                    CfgIndex++;
                if (CfgIndex > links[1].Length)
                    continue;
                string_data = links[i][CfgIndex];
                element.m_ShowReward4 = SystemOperation.OnGetIntArrya(string_data, ';', '/');
                CfgIndex++;

                #endregion

                #region 副本活动参数13（概率组，奖励信息已此为准）
                serverRow = links[1][CfgIndex];
                subRow = links[2][CfgIndex];
                // 如果是服务器数据，则略过客户端数据
                if (serverRow == string.Empty && subRow == string.Empty)
                    CfgIndex++;
                if (CfgIndex > links[1].Length)
                    continue;
                string_data = links[i][CfgIndex];
                element.m_HitRegion5 = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(string_data, ';'));
                CfgIndex++;

                #endregion

                #region 副本活动参数14（奖励赋值）
                serverRow = links[1][CfgIndex];
                subRow = links[2][CfgIndex];
                // 如果是服务器数据，则略过客户端数据
                if (serverRow == string.Empty && subRow == string.Empty)
                    CfgIndex++;
                if (CfgIndex > links[1].Length)
                    continue;
                string_data = links[i][CfgIndex];
                element.m_RandomAward5 = System.Convert.ToInt32(string_data);
                CfgIndex++;

                #endregion

                #region 副本活动参数15（界面展示奖励）
                serverRow = links[1][CfgIndex];
                subRow = links[2][CfgIndex];
                // 如果是服务器数据，则略过客户端数据
                if (serverRow == string.Empty && subRow == string.Empty)
                    CfgIndex++;
                if (CfgIndex > links[1].Length)
                    continue;
                string_data = links[i][CfgIndex];
                element.m_ShowReward5 = SystemOperation.OnGetIntArrya(string_data, ';', '/');
                CfgIndex++;

                #endregion

                // A repeated ID stops the whole load: break leaves any later rows unread, while
                // the rows already added remain.
                if (!_addItem(element.m_EctypeID, element))
                    break;
            }
            catch (System.FormatException ex)
            {
                string msg;
                // CfgIndex still points at the column that failed to convert, so the log shows
                // that cell and its two header cells along with the row index i.
                string string_data = links[i][CfgIndex];
                string source_row = links[1][CfgIndex];
                string change_row = links[2][CfgIndex];
                msg = "error:table[EctypeActIndex]row[" + source_row
                    + "] line[" + i + "] data[" + string_data
                    + "] change[" + change_row + "]error!";
                Debug.LogError(msg);
                msg = ex.Message;
                // Loading stops at the first bad cell, and rows added before it stay in m_Data.
                break;
            }

            if (m_Data.Count == 0)
            {
                string msg = "error:table[EctypeActIndex size =0 error!";
                Debug.LogError(msg);
                return;
            }
        }
    }

    /// <summary>
    /// Keeps the first element for an ID. A later one is logged and dropped, and the false result
    /// lets the text loader stop.
    /// </summary>
    private bool _addItem(int EctypeID, CData_EctypeActIndex_Element element)
    {
        if (m_Data.ContainsKey(EctypeID))
        {
            string msg = "error:table[EctypeActIndex]EctypeID[" + EctypeID + "] repeat error!";
            Debug.LogError(msg);
            return false;
        }

        m_Data[EctypeID] = element;
        return true;
    }
    //获取整张表
    public Dictionary<int, CData_EctypeActIndex_Element> GetAll()
    {
        // Returns the live dictionary, not a copy, so any change a caller makes alters the loaded
        // table.
        return m_Data;
    }
    //根据副本的ID查找其值并返回
    public CData_EctypeActIndex_Element GetValue_ByEctypeID(int EctypeID)
    {
        // A missing ID yields a new default element rather than null, and nothing is stored for
        // it.
        if (m_Data.ContainsKey(EctypeID))
            return m_Data[EctypeID];
        return new CData_EctypeActIndex_Element();
    }

    public override void LoadData(byte[] bytes)
    {
        // Elements are read back to back until the packet position reaches its size; the layout of
        // each one is set by its UnSerialize.
        Packet sPack = new Packet(bytes);
        while (sPack.Position < sPack.Size)
        {
            CData_EctypeActIndex_Element element = new CData_EctypeActIndex_Element();
            element.SetError(false);
            element.UnSerialize(sPack);
            // Unlike the text loader, a duplicate here is logged and skipped, and reading
            // continues with the next element.
            _addItem(element.m_EctypeID, element);
        }
    }
    public override void Serialize(ref Packet sPack)
    {
        // No count is written before the elements; LoadData(byte[]) instead reads until the packet
        // ends.
        foreach (var item in m_Data)
        {
            item.Value.Serialize(ref sPack);
        }
    }
}

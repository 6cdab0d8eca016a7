/*
 * Loads the NoticeCfg table into one shared map from EctypeID to CData_NoticeCfg_Element. Init
 * empties the map and asks ConfFact for NoticeCfg.unity3d, passing this instance's LoadData as the
 * callback. The text loader parses a table whose rows 1 and 2 hold column names and flags. The
 * byte loader reads packed records back to back. Serialize writes the records again in the layout
 * that the byte loader expects.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class CData_NoticeCfg : CData_VirBase
{

    //--------------------------------------
    //表中EctypeID的值做为主键作为索引！对应的类是 CData_NoticeCfg_Element。
    private Dictionary<int, CData_NoticeCfg_Element> m_Data = new Dictionary<int, CData_NoticeCfg_Element>();
    //--------------------------------------
    private static CData_NoticeCfg m_Instance;
    /// <summary>
    /// The instance is created on the first call and reused afterwards, so Init, the loaders and
    /// the lookups all work on the same dictionary.
    /// </summary>
    public static CData_NoticeCfg GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_NoticeCfg();
        }
        return m_Instance;
    }
    //--------------------------------------
    //初始化表
    public void Init()
    {
        m_Data.Clear();
        // The map is cleared first because _addItem rejects keys that are already present, so a
        // reload into old data would fail. The delegate type that ConfFact expects decides which
        // LoadData overload is bound.
        ConfFact.ReqConf("NoticeCfg.unity3d", GetInstance().LoadData);        
    }
    //从文本初始化
    public override void LoadData(String szText)
    {
        string[][] strArray = SystemTextManager.GetTableArray(szText);

        // Rows 0 to 2 are headers: row 1 holds column names and row 2 holds column flags, so data
        // starts at row 3.
        for (int i = 3; i < strArray.Length; i++)
        {
            if (strArray[i][0].Equals("\n"))
            {
                continue;
            }

            CData_NoticeCfg_Element element = new CData_NoticeCfg_Element();
            element.SetError(false);
            int nCol = 0;
            try
            {
                string strColName = strArray[1][nCol];
                string strColFlag = strArray[2][nCol];
                // A column whose name and flag are both empty is a spacer, and nCol steps over one
                // such column per field. For example, names {"", "EctypeID"} with flags {"",
                // "int"} move nCol from 0 to 1, so the ID is read from column 1.
                if (strColName == String.Empty && strColFlag == String.Empty)
                {
                    nCol++;
                }
                if (nCol > strArray[1].Length)
                {
                    continue;
                }
                string strRowData = strArray[i][nCol];
                strRowData = strRowData.Replace("\n", String.Empty);
                // Newlines are stripped only from this key cell. A non-numeric value throws
                // FormatException, and the catch logs the column name, row index and cell, then
                // stops loading.
                element.m_EctypeID = Convert.ToInt32(strRowData);
                nCol++;
                strColName = strArray[1][nCol];
                strColFlag = strArray[2][nCol];
                if (strColName == String.Empty && strColFlag == String.Empty)
                {
                    nCol++;
                }
                if (nCol > strArray[1].Length)
                {
                    continue;
                }
                strRowData = strArray[i][nCol];
                element.m_BossName = CLanguage.getLanStr(strRowData);
                nCol++;
                strColName = strArray[1][nCol];
                strColFlag = strArray[2][nCol];
                if (strColName == String.Empty && strColFlag == String.Empty)
                {
                    nCol++;
                }
                if (nCol > strArray[1].Length)
                {
                    continue;
                }
                strRowData = strArray[i][nCol];
                element.m_WorldName = CLanguage.getLanStr(strRowData);
                nCol++;
                // A repeated EctypeID ends the text load at that row, and rows stored before it
                // stay in the map.
                if (!_addItem(element.m_EctypeID, element))
                {
                    break;
                }

            }
            catch (System.FormatException e)
            {
                String debugString;
                string strRowData = strArray[i][nCol];
                string strColName = strArray[1][nCol];
                string strColFlag = strArray[2][nCol];
                debugString = "error:table[NoticeCfg]row[" + strColName + "] line[" + i + "] data[" + strRowData + "] change[" + strColFlag + "]error!";
                Debug.LogError(debugString);
                debugString = e.Message;
                break;
            }

            if (m_Data.Count == 0)
            {
                String debugString = "error:table[NoticeCfg size =0 error!";
                Debug.LogError(debugString);
                return;
            }
        }
    }
    //--------------------------------------
    //内部Add函数

    private bool _addItem(int EctypeID, CData_NoticeCfg_Element element)
    {
        if (m_Data.ContainsKey(EctypeID))
        {
            String debugString = "error:table[NoticeCfg]EctypeID[" + EctypeID + "] repeat error!";
            Debug.LogError(debugString);
            return false;
        }
        m_Data[EctypeID] = element;
        return true;
    }

    public Dictionary<int, CData_NoticeCfg_Element> GetAll()
    {
        return m_Data;
    }
    public CData_NoticeCfg_Element GetValue_ByEctypeID(int EctypeID)
    {
        // A missing key returns a newly built element rather than null, while loaded elements have
        // had SetError(false) called on them.
        if (m_Data.ContainsKey(EctypeID))
        {
            return m_Data[EctypeID];
        }
        return new CData_NoticeCfg_Element();
    }

    //从BIN中初始化
    public override void LoadData(byte[] bytes)
    {
        Packet sPack = new Packet(bytes);

        // Reads until Position reaches Size. A duplicate ID is logged and dropped, but reading
        // continues, unlike the text path.
        while (sPack.Position < sPack.Size)
        {
            CData_NoticeCfg_Element element = new CData_NoticeCfg_Element();
            element.SetError(false);
            element.UnSerialize(sPack);
            _addItem(element.m_EctypeID, element);
        }
    }
    public override void Serialize(ref Packet sPack)
    {

        // There is no count or separator between records, so the byte loader can only find where
        // the data ends by reaching the end of the packet.
        foreach (KeyValuePair<int, CData_NoticeCfg_Element> var in m_Data)
        {
            var.Value.Serialize(ref sPack);
        }
    }
}

/*
 * Holds a string-to-string parameter table as a singleton map keyed by m_Index. Init clears the
 * map and requests ParameterConfig.unity3d from ConfFact with LoadData as the callback. Text rows
 * or packed records fill the map through _addItem, and Serialize writes it back. No field is
 * localized or converted, so every value stays the raw string and callers parse it themselves.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
/// <summary>
/// Holds one parameter. Both fields are strings, and UnSerialize and Serialize read and write them
/// in the same order: index first, then value.
/// </summary>
public class CData_ParameterConfig_Element
{
    //编号
    public string m_Index;
    //数值
    public string m_Value;
    /// <summary>
    /// Stays true for the fallback element returned on a lookup miss. Both loaders set it to false.
    /// </summary>
    public bool m_bError = true;
    //--------------------------------------
    public CData_ParameterConfig_Element()
    {
    }
    //--------------------------------------
    public bool GetError() { return m_bError; }
    public void SetError(bool bError) { m_bError = bError; }
    //--------------------------------------
    public void UnSerialize(Packet sPack)
    {
        m_Index = sPack.GetString();
        m_Value = sPack.GetString();
    }
    //--------------------------------------
    public void Serialize(ref Packet sPack)
    {
        sPack.PutStringNoZeroEnd(m_Index);
        sPack.PutStringNoZeroEnd(m_Value);
    }
    //--------------------------------------
}
public class CData_ParameterConfig : CData_VirBase
{
    //--------------------------------------
    //表中Index的值做为主键作为索引！对应的类是 CData_ParameterConfig_Element。
    private Dictionary<string, CData_ParameterConfig_Element> m_Data = new Dictionary<string, CData_ParameterConfig_Element>();
    //--------------------------------------
    private static CData_ParameterConfig m_Instance;
    public static CData_ParameterConfig GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_ParameterConfig();
        }
        return m_Instance;
    }
    //--------------------------------------
    //初始化表
    public void Init()
    {
        m_Data.Clear();
        // The map is cleared first because _addItem rejects keys that are already present.
        ConfFact.ReqConf("ParameterConfig.unity3d", GetInstance().LoadData);
    }
    //从文本初始化
    public override void LoadData(String szText)
    {
        string[][] strArray = SystemTextManager.GetTableArray(szText);
        // Rows 1 and 2 hold column names and flags, so data starts at row 3. A row whose first
        // cell is a lone newline is skipped.
        for (int i = 3; i < strArray.Length; i++)
        {
            if (strArray[i][0].Equals("\n"))
            {
                continue;
            }

            CData_ParameterConfig_Element element = new CData_ParameterConfig_Element();
            element.SetError(false);
            int nCol = 0;
            try
            {
                string strColName = strArray[1][nCol];
                string strColFlag = strArray[2][nCol];
                // An empty name with an empty flag marks a spacer column, skipped once for each
                // field. For example, a spacer at column 0 makes the index come from column 1 and
                // the value from column 2.
                if (strColName == String.Empty && strColFlag == String.Empty)
                {
                    nCol++;
                }
                if (nCol > strArray[1].Length)
                {
                    continue;
                }
                string strRowData = strArray[i][nCol];
                // Newlines are stripped only from the key. The value is kept exactly as it appears
                // in the cell.
                strRowData = strRowData.Replace("\n", String.Empty);
                element.m_Index = strRowData;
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
                element.m_Value = strRowData;
                nCol++;
                // This check after the last field reads only header cells, so the header rows must
                // extend this far or an index exception leaves LoadData.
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
                // A repeated index stops the text load, and rows added before it stay.
                if (!_addItem(element.m_Index, element))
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
                debugString = "error:table[ParameterConfig]row[" + strColName + "] line[" + i + "] data[" + strRowData + "] change[" + strColFlag + "]error!";
                Debug.LogError(debugString);
                debugString = e.Message;
                break;
            }

            if (m_Data.Count == 0)
            {
                String debugString = "error:table[ParameterConfig size =0 error!";
                Debug.LogError(debugString);
                return;
            }
        }
    }
    //--------------------------------------
    //内部Add函数

    private bool _addItem(string Index, CData_ParameterConfig_Element element)
    {
        if (m_Data.ContainsKey(Index))
        {
            String debugString = "error:table[ParameterConfig]Index[" + Index + "] repeat error!";
            Debug.LogError(debugString);
            return false;
        }
        m_Data[Index] = element;
        return true;
    }

    public Dictionary<string, CData_ParameterConfig_Element> GetAll()
    {
        return m_Data;
    }
    /// <summary>
    /// A miss returns a new element with null fields and m_bError true. A null Index makes the
    /// Dictionary lookup throw ArgumentNullException.
    /// </summary>
    public CData_ParameterConfig_Element GetValue_ByIndex(string Index)
    {
        if (m_Data.ContainsKey(Index))
        {
            return m_Data[Index];
        }
        return new CData_ParameterConfig_Element();
    }

    //从BIN中初始化
    public override void LoadData(byte[] bytes)
    {
        Packet sPack = new Packet(bytes);

        // Records are read back to back until Position reaches Size, and duplicate indexes are
        // logged and skipped.
        while (sPack.Position < sPack.Size)
        {
            CData_ParameterConfig_Element element = new CData_ParameterConfig_Element();
            element.SetError(false);
            element.UnSerialize(sPack);
            _addItem(element.m_Index, element);
        }
    }
    public override void Serialize(ref Packet sPack)
    {
        // Writes every element in dictionary order with no count, matching the byte loader's
        // read-to-end loop.
        foreach (KeyValuePair<string, CData_ParameterConfig_Element> var in m_Data)
        {
            var.Value.Serialize(ref sPack);
        }
    }
}

/*
 * Loads the PlayerName config table into a shared two-level lookup from Type to Index to name, and
 * converts it to and from binary. Init clears the table and hands LoadData to ConfFact.ReqConf.
 * The text overload parses rows from index 3 and stops at the first bad number or duplicate key.
 * The byte overload replays Serialize's output until the packet ends. A lookup miss returns a
 * fresh element with its error flag still set, or an empty dictionary.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text;

public class CData_PlayerName_Element
{
    public int m_Type;//类型
    public int m_Index;//索引
    public string m_Name;//名字
    /// <summary>
    /// Stays true unless a loader calls SetError(false), which marks a failed-lookup element.
    /// </summary>
    public bool m_bError = true;

    public bool GetError()
    {
        return m_bError;
    }

    public void SetError(bool bError)
    {
        this.m_bError = bError;
    }

    /// <summary>
    /// The field order here must match Serialize, since records carry no separators.
    /// </summary>
    public void UnSerialize(Packet sPack)
    {
        m_Type = sPack.GetInt();
        m_Index = sPack.GetInt();
        m_Name = sPack.GetString();
        
    }

    public void Serialize(ref Packet sPack)
    {
        sPack.PutInt(this.m_Type);
        sPack.PutInt(this.m_Index);
        sPack.PutStringNoZeroEnd(this.m_Name);

    }
}


/// <summary>
/// 玩家名字
/// </summary>
public class CData_PlayerName : CData_VirBase
{
    private static CData_PlayerName m_Instance = null;
    /// <summary>
    /// Maps Type to Index to element. Each (Type, Index) pair appears at most once.
    /// </summary>
    private Dictionary<int, Dictionary<int, CData_PlayerName_Element>> m_Data = new Dictionary<int, Dictionary<int, CData_PlayerName_Element>>();

    public static CData_PlayerName GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_PlayerName();
        }
        return m_Instance;
    }

    /// <summary>
    /// Clears the table before requesting PlayerName.unity3d, so it is empty until LoadData runs.
    /// </summary>
    public void Init()
    {
        m_Data.Clear();

        ConfFact.ReqConf("PlayerName.unity3d", GetInstance().LoadData);
    }

    /// <summary>
    /// Reads Type, Index and Name per row, skipping one blank-header column before each field. It
    /// stops at a non-numeric Type or Index or at a repeated (Type, Index) pair.
    /// </summary>
    override public void LoadData(string szText)
    {
        string[][] strResult = SystemTextManager.GetTableArray(szText);
        for (int i = 3; i < strResult.Length; i++)
        {
            // empty line
            if (strResult[i][0].Equals("\n"))
            {
                continue;
            }

            int col = 0;
            CData_PlayerName_Element tData = new CData_PlayerName_Element();
            tData.SetError(false);
            try
            {
                string szValue1 = strResult[1][col];
                string szValue2 = strResult[2][col];
                if ((szValue1 == string.Empty) && (szValue2 == string.Empty))
                {
                    col++;
                }
                if (col > strResult[1].Length)
                {
                    continue;
                }
                string strCommon = strResult[i][col];
                // Removes newlines from the first cell so that, for example, "2\n" converts to 2.
                strCommon = strCommon.Replace("\n", string.Empty);
                tData.m_Type = Convert.ToInt32(strCommon);
                col++;
                szValue1 = strResult[1][col];
                szValue2 = strResult[2][col];
                if ((szValue1 == string.Empty) && (szValue2 == string.Empty))
                {
                    col++;
                }
                if (col > strResult[1].Length)
                {
                    continue;
                }
                strCommon = strResult[i][col];
                tData.m_Index = Convert.ToInt32(strCommon);
                col++;
                szValue1 = strResult[1][col];
                szValue2 = strResult[2][col];
                if ((szValue1 == string.Empty) && (szValue2 == string.Empty))
                {
                    col++;
                }
                if (col > strResult[1].Length)
                {
                    continue;
                }
                strCommon = strResult[i][col];
                // The name is stored as read, without language lookup, so it cannot raise
                // FormatException.
                tData.m_Name = strCommon;
                col++;
                // A duplicate (Type, Index) pair ends the load at this row.
                if (!_addItem(tData.m_Type, tData.m_Index, tData))
                {
                    break;
                }
            }
            catch (System.FormatException err)
            {
                string sztemp;
                // col still indexes the failing cell, because it is incremented only after a
                // successful conversion.
                string strData = strResult[i][col];
                string szValue1 = strResult[1][col];
                string szValue2 = strResult[2][col];
                sztemp = "error:table[PlayerName]row[" + szValue1 + "] line[" + i + "] data[" + strData + "] change[" + szValue2 + "]error!";
                Debug.LogError(sztemp);
                sztemp = err.Message;
                break;
            }
            if (m_Data.Count == 0)
            {
                string sztemp = "error:table[PlayerName size =0 error!";
                Debug.LogError(sztemp);
                return;
            }
        }
    }

    /// <summary>
    /// Creates a Type's inner dictionary on first use. A repeated Index is logged and rejected, and
    /// the first entry is kept.
    /// </summary>
    private bool _addItem(int Type, int Index, CData_PlayerName_Element element)
    {
        if (m_Data.ContainsKey(Type))
        {
            var value = m_Data[Type];
            if (value.ContainsKey(Index))
            {
                string sztemp = "error:table[PlayerName]Type[" + Type + "]Index[" + Index + "] repeat error!";
                Debug.LogError(sztemp);
                return false;
            }
        }
        else
        {
            m_Data[Type] = new Dictionary<int, CData_PlayerName_Element>();
        }
        m_Data[Type][Index] = element;
        return true;
    }

    /// <summary>
    /// Returns the live dictionary, not a copy.
    /// </summary>
    public Dictionary<int, Dictionary<int, CData_PlayerName_Element>> GetAll()
    {
        return m_Data;
    }
    /// <summary>
    /// On a miss it returns a new element whose GetError() is true.
    /// </summary>
    public CData_PlayerName_Element GetValue_ByTypeAndIndex(int Type, int Index)
    {
        if (m_Data.ContainsKey(Type))
        {
            var value = m_Data[Type];
            if (value.ContainsKey(Index))
            {
                return value[Index];
            }
        }
        return new CData_PlayerName_Element();
    }
    /// <summary>
    /// On a miss it returns a new empty dictionary that is not stored in the table.
    /// </summary>
    public Dictionary<int, CData_PlayerName_Element> GetValue_ByType(int Type)
    {
        if (m_Data.ContainsKey(Type))
        {
            return m_Data[Type];
        }
        return new Dictionary<int, CData_PlayerName_Element>();
    }

    /// <summary>
    /// Replays Serialize's records until the packet is used up. A duplicate is skipped and loading
    /// continues.
    /// </summary>
    override public void LoadData(byte[] bytes)
    {
        Packet pack = new Packet(bytes);
        while (pack.Position < pack.Size)
        {
            CData_PlayerName_Element element = new CData_PlayerName_Element();
            element.SetError(false);
            element.UnSerialize(pack);
            _addItem(element.m_Type, element.m_Index, element);
        }
    }

    /// <summary>
    /// Writes records grouped by Type, in dictionary enumeration order, with no count or header.
    /// </summary>
    override public void Serialize(ref Packet sPack)
    {
        foreach (KeyValuePair<int, Dictionary<int, CData_PlayerName_Element>> Item1 in m_Data)
        {
            foreach (KeyValuePair<int, CData_PlayerName_Element> Item2 in Item1.Value)
            {
                Item2.Value.Serialize(ref sPack);
            }
            
        }
        
    }
}

/*
 * Defines one record of a configuration table keyed by its m_Time value, and a shared table that
 * loads such records from a text sheet or a binary packet. The record reads and writes its ten
 * integer fields to a Packet in one fixed order, and the table's Serialize and binary LoadData
 * rely on both sides keeping that order. Init clears the table before ConfFact calls LoadData, and
 * _addItem rejects a repeated key. Records made outside the loaders keep m_bError true, which lets
 * a failed lookup be told apart from a loaded record.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ResMgr;

public class CData_GetGold_Element
{
    public int m_Time;
    public int m_NeedDiamonds;
    public int m_GetGoldMin;
    public int m_GetGoldMax;
    public int m_Probability1;
    public int m_Probability2;
    public int m_Probability3;
    public int m_Probability4;
    public int m_Probability6;
    public int m_Probability10;
	/// <summary>
	/// Starts true, and both loaders call SetError(false) on each element they build. An instance
	/// still reporting true through GetError came from the not-found path of GetValue_ByTime or was
	/// built elsewhere.
	/// </summary>
	public bool m_bError = true;
	public bool GetError()
	{
		return m_bError;
	}
	public void SetError(bool bError)
	{
		m_bError = bError;
	}
	/// <summary>
	/// Reads ten ints in declaration order. This order must stay identical to Serialize, because
	/// the packet carries no field names, and a swapped pair would shift values into the wrong
	/// fields.
	/// </summary>
	public void UnSerialize(Packet sPack)
	{
        m_Time = sPack.GetInt();
        m_NeedDiamonds = sPack.GetInt();
        m_GetGoldMin = sPack.GetInt();
        m_GetGoldMax = sPack.GetInt();
        m_Probability1 = sPack.GetInt();
        m_Probability2 = sPack.GetInt();
        m_Probability3 = sPack.GetInt();
        m_Probability4 = sPack.GetInt();
        m_Probability6 = sPack.GetInt();
        m_Probability10 = sPack.GetInt();
	}

	/// <summary>
	/// Writes the same ten ints in the order UnSerialize reads them; adding or moving a field means
	/// changing both methods together.
	/// </summary>
	public void Serialize(ref Packet sPack)
	{
        sPack.PutInt(m_Time);
        sPack.PutInt(m_NeedDiamonds);
        sPack.PutInt(m_GetGoldMin);
        sPack.PutInt(m_GetGoldMax);
        sPack.PutInt(m_Probability1);
        sPack.PutInt(m_Probability2);
        sPack.PutInt(m_Probability3);
        sPack.PutInt(m_Probability4);
        sPack.PutInt(m_Probability6);
        sPack.PutInt(m_Probability10);
	}
}

public class CData_GetGold : CData_VirBase
{
    private static CData_GetGold m_Instance;

    /// <summary>
    /// Keyed by m_Time; _addItem refuses a key that is already present.
    /// </summary>
    private Dictionary<int, CData_GetGold_Element> m_Data = new Dictionary<int, CData_GetGold_Element>();

    public static CData_GetGold GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_GetGold();
        }
        return m_Instance;
    }

    public void Init()
    {
        m_Data.Clear();
        // Clearing before the request keeps a repeated Init from turning every row into a
        // duplicate, which would stop the text loader at its first row.
        ConfFact.ReqConf("GetGold.unity3d", GetInstance().LoadData);
    }
 
    /// <summary>
    /// Same column walk as the other text loaders. Header rows 0 to 2 are skipped, a column whose
    /// two header cells are both empty is stepped over once per field, and each of the ten cells is
    /// converted with Convert.ToInt32 in field order.
    /// </summary>
    public override void LoadData(string szText)
    {
        string[][] szRet = SystemTextManager.GetTableArray(szText);

        for (int i = 3; i < szRet.Length; ++i)
        {
            if (szRet[i][0].Equals("\n"))
            {
                continue;
            }
            CData_GetGold_Element element = new CData_GetGold_Element();
            element.SetError(false);
            int nPosIndex = 0;
            try
            {
				string szNote = szRet[1][nPosIndex];
                string nTime = szRet[2][nPosIndex];
                // Example: if rows 1 and 2 are both empty at column 0, m_Time is read from column
                // 1 and m_NeedDiamonds from column 2.
                if (szNote == string.Empty && nTime == string.Empty)
                {
                    ++nPosIndex;
                }
                if (nPosIndex > szRet[1].Length)
                {
                    continue;
                }
                string strTemp = szRet[i][nPosIndex];
				// Only the key cell has newline characters removed, so "30\n" becomes "30"; the
				// other cells are converted unchanged.
				strTemp = strTemp.Replace("\n", string.Empty);
				element.m_Time = Convert.ToInt32(strTemp);
                nPosIndex++;
                szNote = szRet[1][nPosIndex];
                nTime = szRet[2][nPosIndex];
                if (szNote == string.Empty && nTime == string.Empty)
                {
                    ++nPosIndex;
                }
                if (nPosIndex > szRet[1].Length)
                {
                    continue;
                }
                strTemp = szRet[i][nPosIndex];
                   element.m_NeedDiamonds = Convert.ToInt32(strTemp);
                nPosIndex++;
                szNote = szRet[1][nPosIndex];
                nTime = szRet[2][nPosIndex];
                if (szNote == string.Empty && nTime == string.Empty)
                {
                    ++nPosIndex;
                }
                if (nPosIndex > szRet[1].Length)
                {
                    continue;
                }
                strTemp = szRet[i][nPosIndex];
                   element.m_GetGoldMin = Convert.ToInt32(strTemp);
                nPosIndex++;
                szNote = szRet[1][nPosIndex];
                nTime = szRet[2][nPosIndex];
                if (szNote == string.Empty && nTime == string.Empty)
                {
                    ++nPosIndex;
                }
                if (nPosIndex > szRet[1].Length)
                {
                    continue;
                }
                strTemp = szRet[i][nPosIndex];
                   element.m_GetGoldMax = Convert.ToInt32(strTemp);
                nPosIndex++;
                szNote = szRet[1][nPosIndex];
                nTime = szRet[2][nPosIndex];
                if (szNote == string.Empty && nTime == string.Empty)
                {
                    ++nPosIndex;
                }
                if (nPosIndex > szRet[1].Length)
                {
                    continue;
                }
                strTemp = szRet[i][nPosIndex];
                   element.m_Probability1 = Convert.ToInt32(strTemp);
                nPosIndex++;
                szNote = szRet[1][nPosIndex];
                nTime = szRet[2][nPosIndex];
                if (szNote == string.Empty && nTime == string.Empty)
                {
                    ++nPosIndex;
                }
                if (nPosIndex > szRet[1].Length)
                {
                    continue;
                }
                strTemp = szRet[i][nPosIndex];
                   element.m_Probability2 = Convert.ToInt32(strTemp);
                nPosIndex++;
                szNote = szRet[1][nPosIndex];
                nTime = szRet[2][nPosIndex];
                if (szNote == string.Empty && nTime == string.Empty)
                {
                    ++nPosIndex;
                }
                if (nPosIndex > szRet[1].Length)
                {
                    continue;
                }
                strTemp = szRet[i][nPosIndex];
                   element.m_Probability3 = Convert.ToInt32(strTemp);
                nPosIndex++;
                szNote = szRet[1][nPosIndex];
                nTime = szRet[2][nPosIndex];
                if (szNote == string.Empty && nTime == string.Empty)
                {
                    ++nPosIndex;
                }
                if (nPosIndex > szRet[1].Length)
                {
                    continue;
                }
                strTemp = szRet[i][nPosIndex];
                   element.m_Probability4 = Convert.ToInt32(strTemp);
                nPosIndex++;
                szNote = szRet[1][nPosIndex];
                nTime = szRet[2][nPosIndex];
                if (szNote == string.Empty && nTime == string.Empty)
                {
                    ++nPosIndex;
                }
                if (nPosIndex > szRet[1].Length)
                {
                    continue;
                }
                strTemp = szRet[i][nPosIndex];
                   element.m_Probability6 = Convert.ToInt32(strTemp);
                nPosIndex++;
                szNote = szRet[1][nPosIndex];
                nTime = szRet[2][nPosIndex];
                if (szNote == string.Empty && nTime == string.Empty)
                {
                    ++nPosIndex;
                }
                if (nPosIndex > szRet[1].Length)
                {
                    continue;
                }
                strTemp = szRet[i][nPosIndex];
                   element.m_Probability10 = Convert.ToInt32(strTemp);
                ++nPosIndex;

                // A repeated m_Time stops the load here. Rows after it stay unread, and rows
                // before it remain in m_Data.
                if (!_addItem(element.m_Time, element))
                {
                    break;
                }
            }
            catch (FormatException exp)
            {
                // On a non-numeric or empty cell, logs the column title from row 1, the row index,
                // the cell text and the row-2 cell for the column that failed. break then stops
                // the whole load, keeping rows already added.
                string strName;
                string strRow = szRet[i][nPosIndex];
                string strTitle = szRet[1][nPosIndex];
                string strChange = szRet[2][nPosIndex];
                strName = "error:table[" + "GetGold" + "]row[" + strTitle + "] line[" + i + "] data[" + strRow + "] change[" + strChange + "]error!";
                UnityEngine.Debug.LogError(strName);
                strName = exp.Message;
                break;
            }

            if (m_Data.Count == 0)
            {
                string str = "error:table[GetGold" + " size =0 error!";
                UnityEngine.Debug.LogError(str);
                return;
            }
        }
    }
    /// <summary>
    /// A Time already present is logged, the stored element is left as it was, and false is
    /// returned; otherwise the element is stored and true returned.
    /// </summary>
    private bool _addItem(int Time, CData_GetGold_Element element)
    {
        if (m_Data.ContainsKey(Time))
        {
            string str = "error:table[" + "GetGold" + "]Time[" + Time + "] repeat error!";
            UnityEngine.Debug.LogError(str);
            return false;
        }
        m_Data[Time] = element;

        return true;
    }

    /// <summary>
    /// Returns the live dictionary, so changes made by a caller affect every reader.
    /// </summary>
    public Dictionary<int, CData_GetGold_Element> GetAll()
    {
        return m_Data;
    }

    /// <summary>
    /// A missing Time gives a fresh element with every number 0 and m_bError still true, so callers
    /// can test GetError() instead of null. The fresh element is not stored.
    /// </summary>
    public CData_GetGold_Element GetValue_ByTime(int Time)
    {
        if (m_Data.ContainsKey(Time))
            return m_Data[Time];
        return new CData_GetGold_Element();
    }   
	/// <summary>
	/// 加载二进制文件
	/// </summary>
	public override void LoadData(byte[] bytes)
	{
		// Records are packed back to back with no count; each pass reads one record of ten ints,
		// until Position reaches Size.
		Packet sPack = new Packet(bytes);
		while (sPack.Position < sPack.Size)
		{
			CData_GetGold_Element element = new CData_GetGold_Element();
            element.SetError(false);
			element.UnSerialize(sPack);
            // The return value is not checked, so a duplicate Time is logged and dropped, and
            // reading continues with the next record.
            _addItem(element.m_Time, element);
		}
	}

    /// <summary>
    /// Writes each record in dictionary enumeration order. The key travels inside each record, so
    /// LoadData(byte[]) rebuilds the same map whatever the order.
    /// </summary>
    public override void Serialize(ref Packet sPack)
    {
        foreach (KeyValuePair<int, CData_GetGold_Element> element_1 in m_Data)
        {
            element_1.Value.Serialize(ref sPack);
        }
    }	
}

/*
 * Defines one record of a configuration table keyed by m_ID, holding seven integers and a
 * description, and a shared table that fills itself from a text sheet or a binary packet. On both
 * load paths the description is passed through CLanguage.getLanStr before it is stored. Text rows
 * are walked column by column with spacer columns skipped, and binary records are read back to
 * back until the packet ends. Both paths add through _addItem, which refuses a repeated ID, and
 * lookups that miss return a new record whose m_bError is still true.
 */
using System;
using System.Text;
using System.Collections.Generic;
using UnityEngine;
using ResMgr;

public class CData_Growfund_Element
{
    public int m_ID;
    public int m_Type;
    public int m_Level;
    public int m_People;
    public int m_ItemID;
    public int m_ItemNums;
    public int m_Diamond;
    public string m_Description;
	/// <summary>
	/// True by default; the loaders set it to false. GetError() returning true therefore marks a
	/// record that was not loaded from data, such as the one GetValue_ByID returns on a miss.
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
	/// Reads seven ints and then one string, in the order Serialize writes them.
	/// </summary>
	public void UnSerialize(Packet sPack)
	{
        m_ID = sPack.GetInt();
        m_Type = sPack.GetInt();
        m_Level = sPack.GetInt();
        m_People = sPack.GetInt();
        m_ItemID = sPack.GetInt();
        m_ItemNums = sPack.GetInt();
        m_Diamond = sPack.GetInt();
        m_Description = sPack.GetString();
        // The stored description is the getLanStr result, not the text read from the packet.
        m_Description = CLanguage.getLanStr(m_Description);
	}

	/// <summary>
	/// Order matches UnSerialize: the seven ints first, then m_Description as it is currently
	/// stored.
	/// </summary>
	public void Serialize(ref Packet sPack)
	{
        sPack.PutInt(m_ID);
        sPack.PutInt(m_Type);
        sPack.PutInt(m_Level);
        sPack.PutInt(m_People);
        sPack.PutInt(m_ItemID);
        sPack.PutInt(m_ItemNums);
        sPack.PutInt(m_Diamond);
        sPack.PutStringNoZeroEnd(m_Description);
	}
}

public class CData_Growfund : CData_VirBase
{
    private static CData_Growfund m_Instance;

    private Dictionary<int, CData_Growfund_Element> m_Data = new Dictionary<int, CData_Growfund_Element>();

    public static CData_Growfund GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_Growfund();
        }
        return m_Instance;
    }

    public void Init()
    {
        m_Data.Clear();
        // Clearing first keeps a repeated Init from hitting the duplicate-ID check on the first
        // row, which would end the text load at once.
        ConfFact.ReqConf("Growfund.unity3d", GetInstance().LoadData);
    }
 
    /// <summary>
    /// Reads each data row from row 3 onward into eight fields, in column order. A FormatException
    /// or a repeated ID ends the load, and rows already added stay in m_Data.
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
            CData_Growfund_Element element = new CData_Growfund_Element();
            element.SetError(false);
            int nPosIndex = 0;
            try
            {
                // 编号
				string szNote = szRet[1][nPosIndex];
                string nTime = szRet[2][nPosIndex];
                if (szNote == string.Empty && nTime == string.Empty)
                {
                    ++nPosIndex;
                }
                if (nPosIndex > szRet[1].Length)
                {
                    continue;
                }
                string strTemp = szRet[i][nPosIndex];
				// Only the ID cell has newline characters removed before conversion; later cells
				// are converted as they are.
				strTemp = strTemp.Replace("\n", string.Empty);
				element.m_ID = Convert.ToInt32(strTemp);
                nPosIndex++;
                szNote = szRet[1][nPosIndex];
                nTime = szRet[2][nPosIndex];
                // Example: with the ID in column 0 and both header cells empty at column 1,
                // nPosIndex moves from 1 to 2, and m_Type and every later field come one column
                // further right.
                if (szNote == string.Empty && nTime == string.Empty)
                {
                    ++nPosIndex;
                }
                if (nPosIndex > szRet[1].Length)
                {
                    continue;
                }
                strTemp = szRet[i][nPosIndex];
				   element.m_Type = Convert.ToInt32(strTemp);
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
                   element.m_Level = Convert.ToInt32(strTemp);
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
                   element.m_People = Convert.ToInt32(strTemp);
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
                   element.m_ItemID = Convert.ToInt32(strTemp);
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
                   element.m_ItemNums = Convert.ToInt32(strTemp);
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
                   element.m_Diamond = Convert.ToInt32(strTemp);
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
                   // The description cell goes through CLanguage.getLanStr, just as UnSerialize
                   // does for the binary form, so both paths store the same kind of value.
                   element.m_Description = CLanguage.getLanStr(strTemp);
                nPosIndex++;

                // A repeated ID is logged by _addItem, and break then stops reading further rows.
                if (!_addItem(element.m_ID, element))
                {
                    break;
                }
            }
            catch (FormatException exp)
            {
                // Reports the failing column's row-1 title, the row index, the cell text and the
                // row-2 cell, then stops the whole load.
                string strName;
                string strRow = szRet[i][nPosIndex];
                string strTitle = szRet[1][nPosIndex];
                string strChange = szRet[2][nPosIndex];
                strName = "error:table[" + "Growfund" + "]row[" + strTitle + "] line[" + i + "] data[" + strRow + "] change[" + strChange + "]error!";
                UnityEngine.Debug.LogError(strName);
                strName = exp.Message;
                break;
            }

            if (m_Data.Count == 0)
            {
                string str = "error:table[Growfund" + " size =0 error!";
                UnityEngine.Debug.LogError(str);
                return;
            }
        }
    }
    /// <summary>
    /// An ID already present is logged, the stored record is kept, and false is returned; otherwise
    /// the record is stored and true returned.
    /// </summary>
    private bool _addItem(int ID, CData_Growfund_Element element)
    {
        if (m_Data.ContainsKey(ID))
        {
            string str = "error:table[" + "Growfund" + "]ID[" + ID + "] repeat error!";
            UnityEngine.Debug.LogError(str);
            return false;
        }
        m_Data[ID] = element;

        return true;
    }

    /// <summary>
    /// Returns the live dictionary rather than a copy.
    /// </summary>
    public Dictionary<int, CData_Growfund_Element> GetAll()
    {
        return m_Data;
    }

    /// <summary>
    /// A miss returns a new record with every number 0, a null description and m_bError true; that
    /// record is not added to m_Data.
    /// </summary>
    public CData_Growfund_Element GetValue_ByID(int ID)
    {
        if (m_Data.ContainsKey(ID))
            return m_Data[ID];
        CData_Growfund_Element element = new CData_Growfund_Element();
        return element;
    }   
	/// <summary>
	/// 加载二进制文件
	/// </summary>
	public override void LoadData(byte[] bytes)
	{
		// Records carry no count, so reading goes on until Position reaches Size.
		Packet sPack = new Packet(bytes);
		while (sPack.Position < sPack.Size)
		{
			CData_Growfund_Element element = new CData_Growfund_Element();
            element.SetError(false);
			element.UnSerialize(sPack);
            // The return value is not checked, so a duplicate ID is logged and skipped, and the
            // loop moves on.
            _addItem(element.m_ID, element);
		}
	}

    /// <summary>
    /// Writes every record in dictionary enumeration order; each record carries its own m_ID, so
    /// LoadData(byte[]) restores the keys.
    /// </summary>
    public override void Serialize(ref Packet sPack)
    {
        foreach (KeyValuePair<int, CData_Growfund_Element> element_1 in m_Data)
        {
            element_1.Value.Serialize(ref sPack);
        }
    }	
}

/*
 * Holds the gun configuration table: an element class for one row, with an error flag and binary
 * read and write, and a singleton table that stores rows by m_GunID. Init clears the table and
 * asks ConfFact for "Gunskill.unity3d", handing over LoadData as the callback that fills it. The
 * text loader walks the rows in a fixed column order, skipping unlabelled columns, and the binary
 * loader reads elements back to back until the packet ends. Both loaders add rows through
 * _addItem, and lookups return either the stored rows or a fresh default element.
 */
using System;
using System.Text;
using System.Collections.Generic;
using UnityEngine;
using ResMgr;

/// <summary>
/// One gun row with display names, skill links and model placement, keyed by m_GunID.
/// </summary>
public class CData_Gunskill_Element
{
    public int m_GunID;
    public string m_GunName;
    public string m_EvolutionGunName;
    public int m_GunskillID;
    public int m_EvolutionLv;
    public int m_EvolutionKillID;
    public string m_GunPic;
    public string m_GunModel;
	public Vector3 m_GunModlePos;
	public Vector3 m_GunModleRot;
    public float m_GunModleScale;
	/// <summary>
	/// Starts true so an element made only as a lookup default can be told apart from a loaded one;
	/// both loaders call SetError(false) before filling an element.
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
	/// Each Get call advances the packet position, so the fields must be read in this exact order
	/// for the next element to start at the right byte.
	/// </summary>
	public void UnSerialize(Packet sPack)
	{
        m_GunID = sPack.GetInt();
        m_GunName = sPack.GetString();
        // Names are stored translated; Serialize writes these translated strings back, not the
        // original keys.
        m_GunName = CLanguage.getLanStr(m_GunName);
        m_EvolutionGunName = sPack.GetString();
        m_EvolutionGunName = CLanguage.getLanStr(m_EvolutionGunName);
        m_GunskillID = sPack.GetInt();
        m_EvolutionLv = sPack.GetInt();
        m_EvolutionKillID = sPack.GetInt();
        m_GunPic = sPack.GetString();
        m_GunModel = sPack.GetString();
        // Vector and float fields must stay in the same order as Serialize for the binary round
        // trip.
        m_GunModlePos = sPack.GetVector3();
        m_GunModleRot = sPack.GetVector3();
        m_GunModleScale = sPack.GetFloat();
	}

	/// <summary>
	/// Fields are written in the same order UnSerialize reads them; the two string writes and reads
	/// use different Packet methods, PutStringNoZeroEnd here and GetString there.
	/// </summary>
	public void Serialize(ref Packet sPack)
	{
        sPack.PutInt(m_GunID);
        sPack.PutStringNoZeroEnd(m_GunName);
        sPack.PutStringNoZeroEnd(m_EvolutionGunName);
        sPack.PutInt(m_GunskillID);
        sPack.PutInt(m_EvolutionLv);
        sPack.PutInt(m_EvolutionKillID);
        sPack.PutStringNoZeroEnd(m_GunPic);
        sPack.PutStringNoZeroEnd(m_GunModel);
        sPack.PutVector3(m_GunModlePos);
        sPack.PutVector3(m_GunModleRot);
        sPack.PutFloat(m_GunModleScale);
	}
}

/// <summary>
/// Singleton table of guns keyed by m_GunID, filled from a text table or a binary packet.
/// </summary>
public class CData_Gunskill : CData_VirBase
{
    /// <summary>
    /// Created on the first GetInstance call and reused for every later call.
    /// </summary>
    private static CData_Gunskill m_Instance;

    /// <summary>
    /// Filled by both LoadData overloads and handed out directly by GetAll, so it is the single
    /// store for all gun rows.
    /// </summary>
    private Dictionary<int, CData_Gunskill_Element> m_Data = new Dictionary<int, CData_Gunskill_Element>();

    public static CData_Gunskill GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_Gunskill();
        }
        return m_Instance;
    }

    /// <summary>
    /// Clearing first makes a reload replace the old rows instead of merging with them.
    /// </summary>
    public void Init()
    {
        m_Data.Clear();
        // The callback is bound through GetInstance(), so the loaded rows always land in the
        // singleton.
        ConfFact.ReqConf("Gunskill.unity3d", GetInstance().LoadData);
    }
 
    public override void LoadData(string szText)
    {
        string[][] szRet = SystemTextManager.GetTableArray(szText);

        // Rows 0 to 2 are headers, and rows 1 and 2 are read per column as note and change
        // markers, so data starts at row 3.
        for (int i = 3; i < szRet.Length; ++i)
        {
            // A row whose first cell is a bare newline counts as blank and is skipped.
            if (szRet[i][0].Equals("\n"))
            {
                continue;
            }
            CData_Gunskill_Element element = new CData_Gunskill_Element();
            element.SetError(false);
            // nPosIndex walks the columns field by field; before each read, a column whose row-1
            // and row-2 headers are both empty is skipped once. For example, if column 1 is
            // unlabelled, GunName is read from column 2 and every later field shifts one column
            // right.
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
                // This continue jumps to the next row, dropping the half-filled element and also
                // skipping the empty-table check below for that row.
                if (nPosIndex > szRet[1].Length)
                {
                    continue;
                }
                string strTemp = szRet[i][nPosIndex];
				// Only the ID cell has newlines stripped, as it can carry the previous row's line
				// break.
				strTemp = strTemp.Replace("\n", string.Empty);
				// Convert.ToInt32 throws FormatException on an empty or non-numeric cell, which
				// ends the load in the catch below.
				element.m_GunID = Convert.ToInt32(strTemp);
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
                   // Name cells hold language keys and are stored already translated through
                   // CLanguage.getLanStr.
                   element.m_GunName = CLanguage.getLanStr(strTemp);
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
                   element.m_EvolutionGunName = CLanguage.getLanStr(strTemp);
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
                   element.m_GunskillID = Convert.ToInt32(strTemp);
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
                   element.m_EvolutionLv = Convert.ToInt32(strTemp);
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
                   element.m_EvolutionKillID = Convert.ToInt32(strTemp);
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
                   // The picture and model cells are stored exactly as written, without
                   // translation or newline stripping.
                   element.m_GunPic = strTemp;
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
                   element.m_GunModel = strTemp;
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
                   // Position and rotation cells are three components separated by ';' and
                   // converted with SystemOperation.StringToVector3.
                   element.m_GunModlePos = SystemOperation.StringToVector3(SystemTextManager.OnGetStringArray(strTemp, ';'));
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
                   element.m_GunModleRot = SystemOperation.StringToVector3(SystemTextManager.OnGetStringArray(strTemp, ';'));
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
                   // The scale cell is parsed with the invariant culture, so a cell like 1.5
                   // reads the same under every device culture.
                   element.m_GunModleScale = float.Parse(strTemp, System.Globalization.CultureInfo.InvariantCulture);
                ++nPosIndex;

                // A repeated GunID ends the load at this row.
                if (!_addItem(element.m_GunID, element))
                {
                    // This break leaves the whole row loop, so no rows after the duplicate are
                    // read.
                    break;
                }
            }
            catch (FormatException exp)
            {
                string strName;
                // nPosIndex still points at the column that failed, so the log shows that cell
                // with its row-1 title and row-2 change marker. With no skipped columns, an
                // EvolutionLv cell of "abc" fails at column 4 and the log shows data[abc] for that
                // line.
                string strRow = szRet[i][nPosIndex];
                string strTitle = szRet[1][nPosIndex];
                string strChange = szRet[2][nPosIndex];
                strName = "error:table[" + "Gunskill" + "]row[" + strTitle + "] line[" + i + "] data[" + strRow + "] change[" + strChange + "]error!";
                UnityEngine.Debug.LogError(strName);
                strName = exp.Message;
                // One unparsable cell stops the rest of the table instead of skipping only that
                // row.
                break;
            }

            // Checked after every row, so an empty result after the first row stops the load.
            if (m_Data.Count == 0)
            {
                // Returning here ends the method, so no later rows are read once the table is
                // found empty.
                string str = "error:table[Gunskill" + " size =0 error!";
                UnityEngine.Debug.LogError(str);
                return;
            }
        }
    }
    /// <summary>
    /// Returns false and logs the ID when it already exists; the first row stored for that ID is
    /// kept.
    /// </summary>
    private bool _addItem(int GunID, CData_Gunskill_Element element)
    {
        if (m_Data.ContainsKey(GunID))
        {
            string str = "error:table[" + "Gunskill" + "]GunID[" + GunID + "] repeat error!";
            UnityEngine.Debug.LogError(str);
            return false;
        }
        m_Data[GunID] = element;

        return true;
    }

    /// <summary>
    /// Returns the live dictionary, not a copy, so any change a caller makes alters the table
    /// itself.
    /// </summary>
    public Dictionary<int, CData_Gunskill_Element> GetAll()
    {
        return m_Data;
    }

    /// <summary>
    /// Missing GunIDs return a new default element with m_bError true, never null.
    /// </summary>
    public CData_Gunskill_Element GetValue_ByGunID(int GunID)
    {
        if (m_Data.ContainsKey(GunID))
            return m_Data[GunID];
        return new CData_Gunskill_Element();
    }   
	/// <summary>
	/// 加载二进制文件
	/// </summary>
	public override void LoadData(byte[] bytes)
	{
		// Each UnSerialize call moves sPack.Position forward, and the loop stops once it reaches
		// sPack.Size, so the element count comes only from the byte length.
		Packet sPack = new Packet(bytes);
		while (sPack.Position < sPack.Size)
		{
			CData_Gunskill_Element element = new CData_Gunskill_Element();
            element.SetError(false);
			element.UnSerialize(sPack);
            // Duplicates in binary data are logged and dropped without stopping the loop.
            _addItem(element.m_GunID, element);
		}
	}

    /// <summary>
    /// Elements are written in dictionary enumeration order with no count or header in front, so
    /// the binary loader relies on reaching the packet end to stop.
    /// </summary>
    public override void Serialize(ref Packet sPack)
    {
        foreach (KeyValuePair<int, CData_Gunskill_Element> element_1 in m_Data)
        {
            element_1.Value.Serialize(ref sPack);
        }
    }	
}

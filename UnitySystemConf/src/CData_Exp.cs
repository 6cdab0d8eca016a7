/*
 * Loads a configuration table from either a text sheet or a binary packet into one shared
 * instance, indexed by type and then by level. Init clears the table and asks ConfFact for the
 * bundle, which calls back into LoadData. The text path walks each data row column by column and
 * steps over spacer columns. Both paths add rows through _addItem, which refuses a repeated type
 * and level pair. Serialize writes the stored elements back in the layout the binary LoadData
 * reads, and lookups that miss return new default objects rather than null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ResMgr;

public class CData_Exp : CData_VirBase
{
    /// <summary>
    /// Shared instance, created lazily by GetInstance; Init loads into it and every lookup goes
    /// through it.
    /// </summary>
    private static CData_Exp m_Instance;

    /// <summary>
    /// Two-level index: the outer key is the row's m_type and the inner key is its m_Level. Inside
    /// this class, _addItem is the only method that adds entries, which keeps each (type, Level)
    /// pair unique.
    /// </summary>
    private Dictionary<int, Dictionary<int, CData_Exp_Element>> m_Data = new Dictionary<int, Dictionary<int, CData_Exp_Element>>();

    /// <summary>
    /// Creates the instance on the first call and returns that same object on every later call.
    /// </summary>
    public static CData_Exp GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_Exp();
        }
        return m_Instance;
    }

    public void Init()
    {
        // Clearing first matters: on a second Init, every (type, Level) would already be present,
        // and the text loader would stop at its first row on the duplicate check.
        m_Data.Clear();
        // The load is handed to ConfFact under the bundle name, with the shared instance's
        // LoadData as the callback, so rows always land in the singleton.
        ConfFact.ReqConf("Exp.unity3d", GetInstance().LoadData);
    }
 
    /// <summary>
    /// Gets rows of cells from SystemTextManager.GetTableArray. Rows 0 to 2 are headers: row 1
    /// holds the column title and row 2 the text reported as change in error messages. Data starts
    /// at row 3. Each data row becomes a new element that is added with _addItem. The first bad
    /// number or repeated key ends the whole load, and rows added before it stay in m_Data.
    /// </summary>
    public override void LoadData(string szText)
    {
        string[][] szRet = SystemTextManager.GetTableArray(szText);

        // i starts at 3 so the header rows are never parsed as data; a table of three rows or
        // fewer adds nothing.
        for (int i = 3; i < szRet.Length; ++i)
        {
            // A row whose first cell is exactly a newline counts as blank and is skipped; any
            // other first cell is parsed.
            if (szRet[i][0].Equals("\n"))
            {
                continue;
            }
            CData_Exp_Element element = new CData_Exp_Element();
            element.SetError(false);
            // nPosIndex is the current column. Each step below checks the two header cells at it,
            // may move past one spacer column, reads the row's cell there, then advances by one.
            // The catch uses the same index to report where parsing stopped.
            int nPosIndex = 0;
            try
            {
				string szNote = szRet[1][nPosIndex];
                string nTime = szRet[2][nPosIndex];
                // A column whose row-1 and row-2 cells are both empty is a spacer and is stepped
                // over. Only one spacer is skipped per field: with spacers at columns 0 and 1,
                // m_type would be read from the second spacer, column 1.
                if (szNote == string.Empty && nTime == string.Empty)
                {
                    ++nPosIndex;
                }
                if (nPosIndex > szRet[1].Length)
                {
                    continue;
                }
                string strTemp = szRet[i][nPosIndex];
				// Only this first cell has newline characters removed before conversion, so "7\n"
				// becomes "7"; the later cells are converted as they are.
				strTemp = strTemp.Replace("\n", string.Empty);
				// Convert.ToInt32 throws FormatException for text that is not a whole number,
				// including an empty cell, and control goes to the catch below with nPosIndex
				// still on this column.
				element.m_type = Convert.ToInt32(strTemp);
                nPosIndex++;
                // The same step repeats for every later field. Example: m_type is read from column
                // 0 and column 1 has both header cells empty. nPosIndex then goes 1 to 2, m_Level
                // is read from column 2, and every later field shifts right by one.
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
                   element.m_NeedExp = Convert.ToInt32(strTemp);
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
                   element.m_MaxFatigue = Convert.ToInt32(strTemp);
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
                   element.m_FatiguePrize = Convert.ToInt32(strTemp);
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
                   element.m_MaxHeroLv = Convert.ToInt32(strTemp);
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
                   element.m_SuitCharmLv = Convert.ToInt32(strTemp);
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
                   element.m_ISView = Convert.ToInt32(strTemp);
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
                   // Icon cells are stored as raw text, while the name and info cells that follow
                   // are passed through CLanguage.getLanStr before they are stored.
                   element.m_UnlockSysIcon1 = strTemp;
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
                   element.m_UnlockSysName1 = CLanguage.getLanStr(strTemp);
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
                   element.m_UnlockSysInfo1 = CLanguage.getLanStr(strTemp);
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
                   element.m_UnlockSysLevel1 = Convert.ToInt32(strTemp);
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
                   element.m_UnlockSysIcon2 = strTemp;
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
                   element.m_UnlockSysName2 = CLanguage.getLanStr(strTemp);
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
                   element.m_UnlockSysInfo2 = CLanguage.getLanStr(strTemp);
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
                   element.m_UnlockSysLevel2 = Convert.ToInt32(strTemp);
                ++nPosIndex;

                // Rows are keyed by (m_type, m_Level). A repeated pair makes _addItem log it and
                // return false, and break then ends the load, so no row after the duplicate is
                // read.
                if (!_addItem(element.m_type, element.m_Level, element))
                {
                    break;
                }
            }
            catch (FormatException exp)
            {
                // Builds a message from the failing column's row-1 title, the row index i, the
                // cell text and the row-2 cell, then break abandons the remaining rows. Only
                // FormatException is caught here; a value beyond the int range throws
                // OverflowException, which propagates out of LoadData.
                string strName;
                string strRow = szRet[i][nPosIndex];
                string strTitle = szRet[1][nPosIndex];
                string strChange = szRet[2][nPosIndex];
                strName = "error:table[" + "Exp" + "]row[" + strTitle + "] line[" + i + "] data[" + strRow + "] change[" + strChange + "]error!";
                UnityEngine.Debug.LogError(strName);
                strName = exp.Message;
                break;
            }

            if (m_Data.Count == 0)
            {
                string str = "error:table[Exp" + " size =0 error!";
                UnityEngine.Debug.LogError(str);
                return;
            }
        }
    }
    /// <summary>
    /// Creates the inner dictionary the first time a type appears. A (type, Level) pair already
    /// stored is logged and left unchanged, and false is returned; otherwise the element is stored
    /// and true returned. Example: adding (1,5) then (1,6) gives one inner dictionary with two
    /// entries, and adding (1,5) again returns false.
    /// </summary>
    private bool _addItem(int type, int Level, CData_Exp_Element element)
    {
        if (m_Data.ContainsKey(type))
        {
            Dictionary<int, CData_Exp_Element> _data = m_Data[type];
            if (_data.ContainsKey(Level))
            {
                string str = "error:table[" + "Exp" + "]type[" + type + "]Level[" + Level + "] repeat error!";
                UnityEngine.Debug.LogError(str);
                return false;
            }
        }
        else
        {
            m_Data[type] = new Dictionary<int, CData_Exp_Element>();
        }

        m_Data[type][Level] = element;

        return true;
    }

    /// <summary>
    /// Returns m_Data itself, not a copy, so changes made by a caller alter the table every other
    /// reader sees.
    /// </summary>
    public Dictionary<int, Dictionary<int, CData_Exp_Element>> GetAll()
    {
        return m_Data;
    }

    /// <summary>
    /// Looks up the type, then the Level. If either key is missing, it returns a new default
    /// element that is not stored in m_Data, so a miss never yields null.
    /// </summary>
    public CData_Exp_Element GetValue_BytypeAndLevel(int type,int Level)
    {
        if (m_Data.ContainsKey(type))
        {
            Dictionary<int, CData_Exp_Element> _data = m_Data[type];
            if (_data.ContainsKey(Level))
                return _data[Level];
        }
        return new CData_Exp_Element();
    }
    /// <summary>
    /// For a known type this returns the live inner dictionary. For a missing type it returns a
    /// fresh empty dictionary on each call, and adding to that dictionary does not add to m_Data.
    /// </summary>
    public Dictionary<int, CData_Exp_Element> GetValue_Bytype(int type)
    {
        if (m_Data.ContainsKey(type))
            return m_Data[type];
        return new Dictionary<int, CData_Exp_Element>();
    }
	/// <summary>
	/// 加载二进制文件
	/// </summary>
	public override void LoadData(byte[] bytes)
	{
		// Records lie back to back with no count in front, so reading continues until Position
		// reaches Size; each record is read by the element's UnSerialize.
		Packet sPack = new Packet(bytes);
		while (sPack.Position < sPack.Size)
		{
			CData_Exp_Element element = new CData_Exp_Element();
            element.SetError(false);
			element.UnSerialize(sPack);
            // The result of _addItem is not checked here, so a duplicate (type, Level) is logged
            // and dropped, and reading goes on with the next record, unlike the text loader.
            _addItem(element.m_type, element.m_Level, element);
		}
	}

    /// <summary>
    /// Writes every stored element in dictionary enumeration order, type by type, with nothing
    /// between records. LoadData(byte[]) reads this layout until the packet ends and rebuilds both
    /// keys from each record's own m_type and m_Level, so the order does not matter.
    /// </summary>
    public override void Serialize(ref Packet sPack)
    {
        foreach (KeyValuePair<int, Dictionary<int, CData_Exp_Element>> element_1 in m_Data)
        {
            foreach (KeyValuePair<int, CData_Exp_Element> element_2 in element_1.Value)
            {
                element_2.Value.Serialize(ref sPack);
            }
        }
    }	
}

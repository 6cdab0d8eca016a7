/*
 * Loads config tables into per-table singleton dictionaries keyed by an integer column, and can
 * write them back out. Each table class is reached through GetInstance, and Init clears its
 * dictionary and asks ConfFact for the named asset, passing the singleton's LoadData as the
 * callback. LoadData(string) walks a grid of string cells whose first three rows are headers and
 * converts a row into one element column by column. LoadData(byte[]) instead calls the element's
 * UnSerialize in a loop. Serialize writes every stored element back, so each element's Serialize
 * and UnSerialize must keep the same field order.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// 灵魂猎手在不同等级可以领取的奖励
/// </summary>
public class CData_EctypeHunterExp : CData_VirBase
{
    /// <summary>
    /// Created lazily by GetInstance on the first call and shared by every caller afterwards.
    /// </summary>
    static CData_EctypeHunterExp m_Instance = null;
    /// <summary>
    /// Rows keyed by m_Level; the first row with a given level wins, because _addItem refuses a key
    /// that is already present.
    /// </summary>
    Dictionary<int, CData_EctypeHunterExp_Element> m_Data = new Dictionary<int, CData_EctypeHunterExp_Element>();

    /// <summary>
    /// Every access, including the load callback registered in Init, goes through this one shared
    /// instance.
    /// </summary>
    public static CData_EctypeHunterExp GetInstance()
    {
        if (null == m_Instance)
        {
            m_Instance = new CData_EctypeHunterExp();
        }
        return m_Instance;
    }
    /// <summary>
    /// Clearing first means a repeated Init starts from an empty table instead of mixing in rows
    /// from an earlier load.
    /// </summary>
    public void Init()
    {
        m_Data.Clear();
        // The callback is bound to GetInstance() and not to this, so the rows always land in the
        // shared singleton.
        ConfFact.ReqConf("EctypeHunterExp.unity3d", GetInstance().LoadData);
    }
    /// <summary>
    /// Builds elements from grid text: row 1 holds field names, row 2 holds titles, data starts at
    /// row 3, and the variable j tracks the current column, advancing once per field in a fixed
    /// order. A cell that fails integer conversion stops the whole load, but rows stored before it
    /// stay in m_Data. Only FormatException is caught, so other exceptions, such as an index past
    /// the end of a short row, leave this method.
    /// </summary>
    public override void LoadData(string szText)
    {
        string szTitle = "";
        string szField = "";
        string szData = "";        
        // Returns rows of cells; rows 1 and 2 are indexed by the same column j as the data rows,
        // so they must be at least as wide as the columns read.
        string[][] fields = SystemTextManager.GetTableArray(szText);
        // Rows 0 to 2 are headers, so i starts at 3.
        for (int i = 3; i < fields.Length; i++)
        {
            // A row whose first cell is just a newline counts as blank and is skipped without
            // creating an element.
            if (fields[i][0].Equals("\n"))
            {
                continue;
            }
            CData_EctypeHunterExp_Element element = new CData_EctypeHunterExp_Element();
            // Marks the element as filled in; the fallback element returned by GetValue_ByLevel is
            // built without this call.
            element.SetError(false);
            // j is declared outside the try so the catch block can report which column failed.
            int j = 0;
            try 
            {
                szField = fields[1][j];
                szTitle = fields[2][j];
                // A column whose field name and title are both empty counts as a spacer and is
                // skipped, but only one per field. Example: with headers Level at column 0, an
                // empty column 1 and Exp at column 2, Level is read from column 0, j becomes 1,
                // the spacer check moves it to 2, and Exp is read from column 2.
                if (szField == string.Empty && szTitle == string.Empty)
                {
                    j++;
                }
                if (j > fields[1].Length) { continue; };
                szData = fields[i][j];
                // Only the first cell has newlines removed before conversion, because it can carry
                // the line break of the row.
                szData = szData.Replace("\n", string.Empty);
                // Convert.ToInt32 throws FormatException on an empty or non-numeric cell, which
                // sends control to the catch block and ends the load.
                element.m_Level = System.Convert.ToInt32(szData);
                j++;
                szField = fields[1][j];
                szTitle = fields[2][j];
                if (szField == string.Empty && szTitle == string.Empty)
                {
                    j++;
                }
                if (j > fields[1].Length) { continue; };
                szData = fields[i][j];
                element.m_Exp = System.Convert.ToInt32(szData);
                j++;
                szField = fields[1][j];
                szTitle = fields[2][j];
                if (szField == string.Empty && szTitle == string.Empty)
                {
                    j++;
                }
                if (j > fields[1].Length) { continue; };
                szData = fields[i][j];
                // The name is stored after it has been converted through CLanguage.getLanStr, not
                // as the raw cell text.
                element.m_Name = CLanguage.getLanStr(szData);
                j++;
                szField = fields[1][j];
                szTitle = fields[2][j];
                if (szField == string.Empty && szTitle == string.Empty)
                {
                    j++;
                }
                if (j > fields[1].Length) { continue; };
                szData = fields[i][j];
                element.m_Number = System.Convert.ToInt32(szData);
                j++;
                szField = fields[1][j];
                szTitle = fields[2][j];
                if (szField == string.Empty && szTitle == string.Empty)
                {
                    j++;
                }
                if (j > fields[1].Length) { continue; };
                szData = fields[i][j];
                element.m_TaskChance1 = System.Convert.ToInt32(szData);
                j++;
                szField = fields[1][j];
                szTitle = fields[2][j];
                if (szField == string.Empty && szTitle == string.Empty)
                {
                    j++;
                }
                if (j > fields[1].Length) { continue; };
                szData = fields[i][j];
                element.m_TaskChance2 = System.Convert.ToInt32(szData);
                j++;
                szField = fields[1][j];
                szTitle = fields[2][j];
                if (szField == string.Empty && szTitle == string.Empty)
                {
                    j++;
                }
                if (j > fields[1].Length) { continue; };
                szData = fields[i][j];
                element.m_TaskChance3 = System.Convert.ToInt32(szData);
                j++;
                szField = fields[1][j];
                szTitle = fields[2][j];
                if (szField == string.Empty && szTitle == string.Empty)
                {
                    j++;
                }
                if (j > fields[1].Length) { continue; };
                szData = fields[i][j];
                element.m_TaskChance4 = System.Convert.ToInt32(szData);
                j++;
                szField = fields[1][j];
                szTitle = fields[2][j];
                if (szField == string.Empty && szTitle == string.Empty)
                {
                    j++;
                }
                if (j > fields[1].Length) { continue; };
                szData = fields[i][j];
                element.m_TaskChance5 = System.Convert.ToInt32(szData);
                j++;
                szField = fields[1][j];
                szTitle = fields[2][j];
                if (szField == string.Empty && szTitle == string.Empty)
                {
                    j++;
                }
                if (j > fields[1].Length) { continue; };
                szData = fields[i][j];
                // The badge name is kept as the raw cell text, with no language lookup.
                element.m_HunterBadgeName = szData;
                j++;
                szField = fields[1][j];
                szTitle = fields[2][j];
                if (szField == string.Empty && szTitle == string.Empty)
                {
                    j++;
                }
                if (j > fields[1].Length) { continue; };
                szData = fields[i][j];
                element.m_UnlockAch = System.Convert.ToInt32(szData);
                j++;
                szField = fields[1][j];
                szTitle = fields[2][j];
                if (szField == string.Empty && szTitle == string.Empty)
                {
                    j++;
                }
                if (j > fields[1].Length) { continue; };
                szData = fields[i][j];
                element.m_ShowNextName = System.Convert.ToInt32(szData);
                j++;
                // A duplicate level makes _addItem return false, and the loop then stops, so later
                // rows are not loaded.
                if (!_addItem(element.m_Level, element))
                {
                    break;
                }
            }
            catch (System.FormatException error)
            {
                // Reports the column name from row 1, the row index i, the offending cell and the
                // row-2 title at the failing column j, then abandons the remaining rows.
                string nError;
                string szSource = fields[i][j];
                string szColumn = fields[1][j];
                string szColumnCN = fields[2][j];
                nError = "error:table[EctypeHunterExp]row[" + szColumn + "] line[" + i + "] data[" + szSource + "] change[" + szColumnCN + "]error!";
                Debug.LogError(nError);
                nError = error.Message;
                break;
            }
            if (m_Data.Count == 0)
            {
                string kError;
                kError = "error:table[EctypeHunterExp size =0 error!";
                Debug.LogError(kError);
                return;
            }
        }
    }
    /// <summary>
    /// Shared by both loaders: it refuses a key that is already stored and logs it, so the first
    /// row with that key is kept.
    /// </summary>
    bool _addItem(int Level, CData_EctypeHunterExp_Element element)
    {

        if (m_Data.ContainsKey(Level))
        {
            string nError;
            nError = "error:table[EctypeHunterExp]" + "Level[" + Level + "]" + " repeat error!";
            Debug.LogError(nError);
            return false;
        }
        // Reached only when the key is absent, so this indexer assignment always adds a new entry
        // and never replaces one.
        m_Data[Level] = element;
        return true;
    }

    /// <summary>
    /// Returns the live dictionary itself, so changes made by a caller change the table, and a
    /// later Init empties what the caller holds.
    /// </summary>
    public Dictionary<int, CData_EctypeHunterExp_Element> GetAll()
    {
        return m_Data;
    }
    /// <summary>
    /// A missing level gives a new element and never null, so callers can read fields without a
    /// null check.
    /// </summary>
    public CData_EctypeHunterExp_Element GetValue_ByLevel(int Level)
    {
        if (m_Data.ContainsKey(Level))
        {
            return m_Data[Level];
        }
        return new CData_EctypeHunterExp_Element();
    }
    /// <summary>
    /// Reads elements one after another until the packet position reaches its size; each
    /// UnSerialize must consume exactly one element's bytes for the next read to line up.
    /// </summary>
    public override void LoadData(byte[] bytes)
    {
        Packet sPack = new Packet(bytes);
        while (sPack.Position < sPack.Size)
        {
            CData_EctypeHunterExp_Element element = new CData_EctypeHunterExp_Element();
            element.SetError(false);
            element.UnSerialize(sPack);
            // The result of _addItem is ignored here, so a duplicate level is logged and skipped
            // while loading goes on, unlike the text path, which stops.
            _addItem(element.m_Level, element);
        }
    }

    /// <summary>
    /// Writes elements in the dictionary's enumeration order with no count or separator, so
    /// LoadData(byte[]) relies on the packet size alone to find the end.
    /// </summary>
    public override void Serialize(ref Packet sPack)
    {
        foreach (var VARIABLE in m_Data)
        {
            VARIABLE.Value.Serialize(ref sPack);
        }        
    }
}

/// <summary>
/// 猎魂副本通关奖励
/// </summary>
public class CData_EctypeHunterReward_Element
{
    /// <summary>
    /// Key of the table; the loaders store elements under this value.
    /// </summary>
    public int m_ID;
    public int m_Star;
    /// <summary>
    /// Filled from a cell split on ';' and converted to ints, for example "101;102" gives {101,
    /// 102}.
    /// </summary>
    public int[] m_ShowReward;
    public int[] m_RandomAward;
    public int m_DiamondReward;
    public int m_CoinReward;
    public int m_HunterExp;
    /// <summary>
    /// Starts true; the loaders clear it, so an element made by GetValue_ByID for a missing ID
    /// still reports true from GetError.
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
    /// Reads the fields in the exact order that Serialize writes them; the two arrays use the
    /// GetIntAry1 / PutIntAry1 pair.
    /// </summary>
    public void UnSerialize(Packet sPack)
    {
        m_ID = sPack.GetInt();
        m_Star = sPack.GetInt();
        m_ShowReward = sPack.GetIntAry1();
        m_RandomAward = sPack.GetIntAry1();
        m_DiamondReward = sPack.GetInt();
        m_CoinReward = sPack.GetInt();
        m_HunterExp = sPack.GetInt();
    }
    /// <summary>
    /// Changing the order or type of any Put here also requires the same change in UnSerialize, or
    /// every later element in the packet is read from the wrong offset.
    /// </summary>
    public void Serialize(ref Packet sPack)
    {
        sPack.PutInt(m_ID);
        sPack.PutInt(m_Star);
        sPack.PutIntAry1(m_ShowReward);
        sPack.PutIntAry1(m_RandomAward);
        sPack.PutInt(m_DiamondReward);
        sPack.PutInt(m_CoinReward);
        sPack.PutInt(m_HunterExp);
    }
}
/// <summary>
/// Loads the clear-reward table using the same scheme as CData_EctypeHunterExp, keyed by m_ID.
/// </summary>
public class CData_EctypeHunterReward : CData_VirBase
{
    static CData_EctypeHunterReward m_Instance = null;
    Dictionary<int, CData_EctypeHunterReward_Element> m_Data = new Dictionary<int, CData_EctypeHunterReward_Element>();

    public static CData_EctypeHunterReward GetInstance()
    {
        if (null == m_Instance)
        {
            m_Instance = new CData_EctypeHunterReward();
        }
        return m_Instance;
    }
    public void Init()
    {
        m_Data.Clear();
        // The callback is bound to the shared instance, as in the other tables.
        ConfFact.ReqConf("EctypeHunterReward.unity3d", GetInstance().LoadData);
    }
    public override void LoadData(string szText)
    {
        string szTitle = "";
        string szField = "";
        string szData = "";        
        string[][] fields = SystemTextManager.GetTableArray(szText);
        // Data rows start after the three header rows; a row whose first cell is a lone newline is
        // skipped.
        for (int i = 3; i < fields.Length; i++)
        {
            if (fields[i][0].Equals("\n"))
            {
                continue;
            }
            CData_EctypeHunterReward_Element element = new CData_EctypeHunterReward_Element();
            element.SetError(false);
            int j = 0;
            try 
            {
                szField = fields[1][j];
                szTitle = fields[2][j];
                if (szField == string.Empty && szTitle == string.Empty)
                {
                    j++;
                }
                if (j > fields[1].Length) { continue; };
                szData = fields[i][j];
                szData = szData.Replace("\n", string.Empty);
                element.m_ID = System.Convert.ToInt32(szData);
                j++;
                szField = fields[1][j];
                szTitle = fields[2][j];
                if (szField == string.Empty && szTitle == string.Empty)
                {
                    j++;
                }
                if (j > fields[1].Length) { continue; };
                szData = fields[i][j];
                element.m_Star = System.Convert.ToInt32(szData);
                j++;
                szField = fields[1][j];
                szTitle = fields[2][j];
                if (szField == string.Empty && szTitle == string.Empty)
                {
                    j++;
                }
                if (j > fields[1].Length) { continue; };
                szData = fields[i][j];
                // The cell is split on ';' and each part converted to int, giving a
                // variable-length array per row.
                element.m_ShowReward = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(szData, ';'));
                j++;
                szField = fields[1][j];
                szTitle = fields[2][j];
                if (szField == string.Empty && szTitle == string.Empty)
                {
                    j++;
                }
                if (j > fields[1].Length) { continue; };
                szData = fields[i][j];
                element.m_RandomAward = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(szData, ';'));
                j++;
                szField = fields[1][j];
                szTitle = fields[2][j];
                if (szField == string.Empty && szTitle == string.Empty)
                {
                    j++;
                }
                if (j > fields[1].Length) { continue; };
                szData = fields[i][j];
                element.m_DiamondReward = System.Convert.ToInt32(szData);
                j++;
                szField = fields[1][j];
                szTitle = fields[2][j];
                if (szField == string.Empty && szTitle == string.Empty)
                {
                    j++;
                }
                if (j > fields[1].Length) { continue; };
                szData = fields[i][j];
                element.m_CoinReward = System.Convert.ToInt32(szData);
                j++;
                szField = fields[1][j];
                szTitle = fields[2][j];
                if (szField == string.Empty && szTitle == string.Empty)
                {
                    j++;
                }
                if (j > fields[1].Length) { continue; };
                szData = fields[i][j];
                element.m_HunterExp = System.Convert.ToInt32(szData);
                j++;
                // After the HunterExp cell, the header rows are read one column further before the
                // row is stored, so rows 1 and 2 need a cell at that index.
                szField = fields[1][j];
                szTitle = fields[2][j];
                if (szField == string.Empty && szTitle == string.Empty)
                {
                    j++;
                }
                if (j > fields[1].Length) { continue; };
                // The first duplicate ID stops the text load; rows before it remain stored.
                if (!_addItem(element.m_ID, element))
                {
                    break;
                }
            }
            catch (System.FormatException error)
            {
                string nError;
                string szSource = fields[i][j];
                // Column name and title for the message come from header rows 1 and 2 at the
                // column that failed to convert.
                string szColumn = fields[1][j];
                string szColumnCN = fields[2][j];
                nError = "error:table[EctypeHunterReward]row[" + szColumn + "] line[" + i + "] data[" + szSource + "] change[" + szColumnCN + "]error!";
                Debug.LogError(nError);
                nError = error.Message;
                break;
            }
            if (m_Data.Count == 0)
            {
                string kError;
                kError = "error:table[EctypeHunterReward size =0 error!";
                Debug.LogError(kError);
                return;
            }
        }
    }
    bool _addItem(int ID, CData_EctypeHunterReward_Element element)
    {

        if (m_Data.ContainsKey(ID))
        {
            string nError;
            nError = "error:table[EctypeHunterReward]" + "ID[" + ID + "]" + " repeat error!";
            Debug.LogError(nError);
            return false;
        }
        m_Data[ID] = element;
        return true;
    }

    public Dictionary<int, CData_EctypeHunterReward_Element> GetAll()
    {
        return m_Data;
    }
    /// <summary>
    /// A missing ID gives a new element whose m_bError is still true, which callers can check with
    /// GetError.
    /// </summary>
    public CData_EctypeHunterReward_Element GetValue_ByID(int ID)
    {
        if (m_Data.ContainsKey(ID))
        {
            return m_Data[ID];
        }
        return new CData_EctypeHunterReward_Element();
    }
    /// <summary>
    /// Duplicate IDs in the packet are logged by _addItem and skipped, and reading continues.
    /// </summary>
    public override void LoadData(byte[] bytes)
    {
        Packet sPack = new Packet(bytes);
        while (sPack.Position < sPack.Size)
        {
            CData_EctypeHunterReward_Element element = new CData_EctypeHunterReward_Element();
            element.SetError(false);
            element.UnSerialize(sPack);
            _addItem(element.m_ID, element);
        }
    }

    /// <summary>
    /// Output order follows the dictionary's enumeration, and the binary loader reads it back in
    /// that same order.
    /// </summary>
    public override void Serialize(ref Packet sPack)
    {
        foreach (var VARIABLE in m_Data)
        {
            VARIABLE.Value.Serialize(ref sPack);
        }        
    }
}

/// <summary>
/// One monster entry: six monster ID columns are kept both as named fields and as slots in
/// m_EnumAttr, so they can be read by enum index.
/// </summary>
public class CData_EctypeMonster_Element
{
    /// <summary>
    /// The position of each member is its index into m_EnumAttr; emAttr_Max is 6, the array length.
    /// </summary>
    public enum emAttr
    {
        EA_MonsterID1,
        EA_MonsterID2,
        EA_MonsterID3,
        EA_MonsterID4,
        EA_MonsterID5,
        EA_MonsterID6,
        emAttr_Max,
    }
    public int m_Index;
    public string m_tip;
    public int m_ScriptDelay;
    public string m_ScriptPath;
    public string m_ScriptPathEnd;
    public int m_MonsterID1;
    public int m_MonsterID2;
    public int m_MonsterID3;
    public int m_MonsterID4;
    public int m_MonsterID5;
    public int m_MonsterID6;
    public int[] m_BackUp;
    public bool m_bError = true;
    /// <summary>
    /// Sized from emAttr_Max, so any new monster slot must be added to the enum before emAttr_Max.
    /// </summary>
    public int[] m_EnumAttr = new int[(int)emAttr.emAttr_Max];

    public bool GetError()
    {
        return m_bError;
    }
    public void SetError(bool bError)
    {
        m_bError = bError;
    }
    /// <summary>
    /// nType must be in 0 to 5; any other value throws IndexOutOfRangeException.
    /// </summary>
    public void AddEnumAttr(int nType, int nValue)
    {
        m_EnumAttr[nType] = nValue;
    }
    /// <summary>
    /// Example: after loading, GetEnumAttr((int)emAttr.EA_MonsterID3) returns the same value as
    /// m_MonsterID3.
    /// </summary>
    public int GetEnumAttr(int nType)
    {
        return m_EnumAttr[nType];
    }
    /// <summary>
    /// Each monster ID is copied into m_EnumAttr as soon as it is read, so the named fields and the
    /// slots agree after loading from bytes.
    /// </summary>
    public void UnSerialize(Packet sPack)
    {
        m_Index = sPack.GetInt();
        m_tip = sPack.GetString();
        // The tip is passed through CLanguage.getLanStr after reading, as the text loader does for
        // the same column.
        m_tip = CLanguage.getLanStr(m_tip);
        m_ScriptDelay = sPack.GetInt();
        m_ScriptPath = sPack.GetString();
        m_ScriptPathEnd = sPack.GetString();
        m_MonsterID1 = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_MonsterID1, m_MonsterID1);
        m_MonsterID2 = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_MonsterID2, m_MonsterID2);
        m_MonsterID3 = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_MonsterID3, m_MonsterID3);
        m_MonsterID4 = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_MonsterID4, m_MonsterID4);
        m_MonsterID5 = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_MonsterID5, m_MonsterID5);
        m_MonsterID6 = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_MonsterID6, m_MonsterID6);
        m_BackUp = sPack.GetIntAry1();
    }
    /// <summary>
    /// Writes the same fields as UnSerialize reads, in the same order; m_EnumAttr is not written
    /// because UnSerialize rebuilds it from the six IDs.
    /// </summary>
    public void Serialize(ref Packet sPack)
    {
        sPack.PutInt(m_Index);
        sPack.PutStringNoZeroEnd(m_tip);
        sPack.PutInt(m_ScriptDelay);
        sPack.PutStringNoZeroEnd(m_ScriptPath);
        sPack.PutStringNoZeroEnd(m_ScriptPathEnd);
        sPack.PutInt(m_MonsterID1);
        sPack.PutInt(m_MonsterID2);
        sPack.PutInt(m_MonsterID3);
        sPack.PutInt(m_MonsterID4);
        sPack.PutInt(m_MonsterID5);
        sPack.PutInt(m_MonsterID6);
        sPack.PutIntAry1(m_BackUp);
    }
}
/// <summary>
/// Loads the monster table keyed by m_Index, using the same row and column rules as the other table
/// loaders.
/// </summary>
public class CData_EctypeMonster : CData_VirBase
{
    static CData_EctypeMonster m_Instance = null;
    Dictionary<int, CData_EctypeMonster_Element> m_Data = new Dictionary<int, CData_EctypeMonster_Element>();

    public static CData_EctypeMonster GetInstance()
    {
        if (null == m_Instance)
        {
            m_Instance = new CData_EctypeMonster();
        }
        return m_Instance;
    }
    public void Init()
    {
        m_Data.Clear();
        // The callback is bound to the shared instance so rows reach the singleton's dictionary.
        ConfFact.ReqConf("EctypeMonster.unity3d", GetInstance().LoadData);
    }
    public override void LoadData(string szText)
    {
        string szTitle = "";
        string szField = "";
        string szData = "";        
        string[][] fields = SystemTextManager.GetTableArray(szText);
        // Header rows 0 to 2 are skipped; blank rows are detected by a lone newline in the first
        // cell.
        for (int i = 3; i < fields.Length; i++)
        {
            if (fields[i][0].Equals("\n"))
            {
                continue;
            }
            CData_EctypeMonster_Element element = new CData_EctypeMonster_Element();
            element.SetError(false);
            int j = 0;
            try 
            {
                szField = fields[1][j];
                szTitle = fields[2][j];
                if (szField == string.Empty && szTitle == string.Empty)
                {
                    j++;
                }
                if (j > fields[1].Length) { continue; };
                szData = fields[i][j];
                szData = szData.Replace("\n", string.Empty);
                element.m_Index = System.Convert.ToInt32(szData);
                j++;
                szField = fields[1][j];
                szTitle = fields[2][j];
                if (szField == string.Empty && szTitle == string.Empty)
                {
                    j++;
                }
                if (j > fields[1].Length) { continue; };
                szData = fields[i][j];
                // Only the tip column goes through the language lookup; the two script path
                // columns are kept as raw text.
                element.m_tip = CLanguage.getLanStr(szData);
                j++;
                szField = fields[1][j];
                szTitle = fields[2][j];
                if (szField == string.Empty && szTitle == string.Empty)
                {
                    j++;
                }
                if (j > fields[1].Length) { continue; };
                szData = fields[i][j];
                element.m_ScriptDelay = System.Convert.ToInt32(szData);
                j++;
                szField = fields[1][j];
                szTitle = fields[2][j];
                if (szField == string.Empty && szTitle == string.Empty)
                {
                    j++;
                }
                if (j > fields[1].Length) { continue; };
                szData = fields[i][j];
                // Script paths are stored exactly as they appear in the cell, with no trimming.
                element.m_ScriptPath = szData;
                j++;
                szField = fields[1][j];
                szTitle = fields[2][j];
                if (szField == string.Empty && szTitle == string.Empty)
                {
                    j++;
                }
                if (j > fields[1].Length) { continue; };
                szData = fields[i][j];
                element.m_ScriptPathEnd = szData;
                j++;
                szField = fields[1][j];
                szTitle = fields[2][j];
                if (szField == string.Empty && szTitle == string.Empty)
                {
                    j++;
                }
                if (j > fields[1].Length) { continue; };
                szData = fields[i][j];
                element.m_MonsterID1 = System.Convert.ToInt32(szData);
                // The slot copy reads the element's field, not j, so running it after j++ still
                // stores the value just converted.
                j++; element.AddEnumAttr((int)CData_EctypeMonster_Element.emAttr.EA_MonsterID1, element.m_MonsterID1);
                szField = fields[1][j];
                szTitle = fields[2][j];
                if (szField == string.Empty && szTitle == string.Empty)
                {
                    j++;
                }
                if (j > fields[1].Length) { continue; };
                szData = fields[i][j];
                element.m_MonsterID2 = System.Convert.ToInt32(szData);
                j++; element.AddEnumAttr((int)CData_EctypeMonster_Element.emAttr.EA_MonsterID2, element.m_MonsterID2);
                szField = fields[1][j];
                szTitle = fields[2][j];
                if (szField == string.Empty && szTitle == string.Empty)
                {
                    j++;
                }
                if (j > fields[1].Length) { continue; };
                szData = fields[i][j];
                element.m_MonsterID3 = System.Convert.ToInt32(szData);
                j++; element.AddEnumAttr((int)CData_EctypeMonster_Element.emAttr.EA_MonsterID3, element.m_MonsterID3);
                szField = fields[1][j];
                szTitle = fields[2][j];
                if (szField == string.Empty && szTitle == string.Empty)
                {
                    j++;
                }
                if (j > fields[1].Length) { continue; };
                szData = fields[i][j];
                element.m_MonsterID4 = System.Convert.ToInt32(szData);
                j++; element.AddEnumAttr((int)CData_EctypeMonster_Element.emAttr.EA_MonsterID4, element.m_MonsterID4);
                szField = fields[1][j];
                szTitle = fields[2][j];
                if (szField == string.Empty && szTitle == string.Empty)
                {
                    j++;
                }
                if (j > fields[1].Length) { continue; };
                szData = fields[i][j];
                element.m_MonsterID5 = System.Convert.ToInt32(szData);
                j++; element.AddEnumAttr((int)CData_EctypeMonster_Element.emAttr.EA_MonsterID5, element.m_MonsterID5);
                szField = fields[1][j];
                szTitle = fields[2][j];
                if (szField == string.Empty && szTitle == string.Empty)
                {
                    j++;
                }
                if (j > fields[1].Length) { continue; };
                szData = fields[i][j];
                element.m_MonsterID6 = System.Convert.ToInt32(szData);
                j++; element.AddEnumAttr((int)CData_EctypeMonster_Element.emAttr.EA_MonsterID6, element.m_MonsterID6);
                szField = fields[1][j];
                szTitle = fields[2][j];
                if (szField == string.Empty && szTitle == string.Empty)
                {
                    j++;
                }
                if (j > fields[1].Length) { continue; };
                szData = fields[i][j];
                // Split on ';' into an int array, as for the reward arrays.
                element.m_BackUp = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(szData, ';'));
                j++;
                // A duplicate index stops the text load at this row; earlier rows stay stored.
                if (!_addItem(element.m_Index, element))
                {
                    break;
                }
            }
            catch (System.FormatException error)
            {
                string nError;
                // Reports the failing column and cell, then leaves the loop, so no later rows are
                // loaded.
                string szSource = fields[i][j];
                string szColumn = fields[1][j];
                string szColumnCN = fields[2][j];
                nError = "error:table[EctypeMonster]row[" + szColumn + "] line[" + i + "] data[" + szSource + "] change[" + szColumnCN + "]error!";
                Debug.LogError(nError);
                nError = error.Message;
                break;
            }
            if (m_Data.Count == 0)
            {
                string kError;
                kError = "error:table[EctypeMonster size =0 error!";
                Debug.LogError(kError);
                return;
            }
        }
    }
    /// <summary>
    /// The first element with a given index is kept; a later duplicate is logged and refused.
    /// </summary>
    bool _addItem(int Index, CData_EctypeMonster_Element element)
    {

        if (m_Data.ContainsKey(Index))
        {
            string nError;
            nError = "error:table[EctypeMonster]" + "Index[" + Index + "]" + " repeat error!";
            Debug.LogError(nError);
            return false;
        }
        m_Data[Index] = element;
        return true;
    }

    public Dictionary<int, CData_EctypeMonster_Element> GetAll()
    {
        return m_Data;
    }
    /// <summary>
    /// A missing index gives a new element with m_bError true and all enum slots zero.
    /// </summary>
    public CData_EctypeMonster_Element GetValue_ByIndex(int Index)
    {
        if (m_Data.ContainsKey(Index))
        {
            return m_Data[Index];
        }
        return new CData_EctypeMonster_Element();
    }
    /// <summary>
    /// Reads until the packet is used up; each UnSerialize also fills the six enum slots.
    /// </summary>
    public override void LoadData(byte[] bytes)
    {
        Packet sPack = new Packet(bytes);
        while (sPack.Position < sPack.Size)
        {
            CData_EctypeMonster_Element element = new CData_EctypeMonster_Element();
            element.SetError(false);
            element.UnSerialize(sPack);
            _addItem(element.m_Index, element);
        }
    }

    /// <summary>
    /// Elements are written one after another with no count, matching the size-driven loop in
    /// LoadData(byte[]).
    /// </summary>
    public override void Serialize(ref Packet sPack)
    {
        foreach (var VARIABLE in m_Data)
        {
            VARIABLE.Value.Serialize(ref sPack);
        }        
    }
}

/// <summary>
/// One attribute bonus entry: two text fields, two integer settings and twenty stat values, each
/// stat also mirrored into m_EnumAttr by UnSerialize.
/// </summary>
public class CData_EctypeNoManLandAddValueCfg_Element
{
    /// <summary>
    /// Member order sets each stat's index in m_EnumAttr, from EA_Hp at 0 to EA_DarkHurtSub at 19;
    /// emAttr_Max is 20.
    /// </summary>
    public enum emAttr
    {
        EA_Hp = 0,
        EA_Att,
        EA_LightDef,
        EA_DarkDef,
        EA_LightThrough,
        EA_DarkThrough,
        EA_HitOdds,
        EA_Dodge,
        EA_Crit,
        EA_CritSub,
        EA_RealDamage,
        EA_Sorb,
        EA_CritMultAdd,
        EA_CritMultSub,
        EA_TreatAdd,
        EA_BeTreatAdd,
        EA_LightDefPer,
        EA_DarkDefPer,
        EA_LightHurtSub,
        EA_DarkHurtSub,
        emAttr_Max,
    }
    /// <summary>
    /// Read first in UnSerialize and written first in Serialize.
    /// </summary>
    public int m_AddValueID;
    public string m_AddValueText;
    public string m_AddValueText1;
    public int m_Percent;
    public int m_ChangeScore;
    public int m_Hp;
    public int m_Att;
    public int m_LightDef;
    public int m_DarkDef;
    public int m_LightThrough;
    public int m_DarkThrough;
    public int m_HitOdds;
    public int m_Dodge;
    public int m_Crit;
    public int m_CritSub;
    public int m_RealDamage;
    public int m_Sorb;
    public int m_CritMultAdd;
    public int m_CritMultSub;
    public int m_TreatAdd;
    public int m_BeTreatAdd;
    public int m_LightDefPer;
    public int m_DarkDefPer;
    public int m_LightHurtSub;
    public int m_DarkHurtSub;
    public bool m_bError = true;
    /// <summary>
    /// Sized from emAttr_Max, so a new stat has to be added to the enum before emAttr_Max for its
    /// slot to exist.
    /// </summary>
    public int[] m_EnumAttr = new int[(int)emAttr.emAttr_Max];

    public bool GetError()
    {
        return m_bError;
    }
    public void SetError(bool bError)
    {
        m_bError = bError;
    }
    /// <summary>
    /// nType must be in 0 to 19; a larger or negative value throws IndexOutOfRangeException.
    /// </summary>
    public void AddEnumAttr(int nType, int nValue)
    {
        m_EnumAttr[nType] = nValue;
    }
    /// <summary>
    /// Lets callers loop over stats by index instead of naming each field.
    /// </summary>
    public int GetEnumAttr(int nType)
    {
        return m_EnumAttr[nType];
    }
    /// <summary>
    /// Reads the ID, two language-converted texts and two integers, then the twenty stats in enum
    /// order, copying each stat into its slot.
    /// </summary>
    public void UnSerialize(Packet sPack)
    {
        m_AddValueID = sPack.GetInt();
        m_AddValueText = sPack.GetString();
        // Both text fields are converted through CLanguage.getLanStr right after reading.
        m_AddValueText = CLanguage.getLanStr(m_AddValueText);
        m_AddValueText1 = sPack.GetString();
        m_AddValueText1 = CLanguage.getLanStr(m_AddValueText1);
        m_Percent = sPack.GetInt();
        m_ChangeScore = sPack.GetInt();
        m_Hp = sPack.GetInt();
        // Each stat is copied to the slot with the same enum name, so the field order in the
        // packet must follow the enum order.
        AddEnumAttr((int)emAttr.EA_Hp, m_Hp);
        m_Att = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_Att, m_Att);
        m_LightDef = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_LightDef, m_LightDef);
        m_DarkDef = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_DarkDef, m_DarkDef);
        m_LightThrough = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_LightThrough, m_LightThrough);
        m_DarkThrough = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_DarkThrough, m_DarkThrough);
        m_HitOdds = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_HitOdds, m_HitOdds);
        m_Dodge = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_Dodge, m_Dodge);
        m_Crit = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_Crit, m_Crit);
        m_CritSub = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_CritSub, m_CritSub);
        m_RealDamage = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_RealDamage, m_RealDamage);
        m_Sorb = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_Sorb, m_Sorb);
        m_CritMultAdd = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_CritMultAdd, m_CritMultAdd);
        m_CritMultSub = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_CritMultSub, m_CritMultSub);
        m_TreatAdd = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_TreatAdd, m_TreatAdd);
        m_BeTreatAdd = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_BeTreatAdd, m_BeTreatAdd);
        m_LightDefPer = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_LightDefPer, m_LightDefPer);
        m_DarkDefPer = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_DarkDefPer, m_DarkDefPer);
        m_LightHurtSub = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_LightHurtSub, m_LightHurtSub);
        m_DarkHurtSub = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_DarkHurtSub, m_DarkHurtSub);
    }
    /// <summary>
    /// Writes the same sequence UnSerialize reads; m_EnumAttr is not written, because UnSerialize
    /// rebuilds it from the stat fields.
    /// </summary>
    public void Serialize(ref Packet sPack)
    {
        sPack.PutInt(m_AddValueID);
        sPack.PutStringNoZeroEnd(m_AddValueText);
        sPack.PutStringNoZeroEnd(m_AddValueText1);
        sPack.PutInt(m_Percent);
        sPack.PutInt(m_ChangeScore);
        sPack.PutInt(m_Hp);
        sPack.PutInt(m_Att);
        sPack.PutInt(m_LightDef);
        sPack.PutInt(m_DarkDef);
        sPack.PutInt(m_LightThrough);
        sPack.PutInt(m_DarkThrough);
        sPack.PutInt(m_HitOdds);
        sPack.PutInt(m_Dodge);
        sPack.PutInt(m_Crit);
        sPack.PutInt(m_CritSub);
        sPack.PutInt(m_RealDamage);
        sPack.PutInt(m_Sorb);
        sPack.PutInt(m_CritMultAdd);
        sPack.PutInt(m_CritMultSub);
        sPack.PutInt(m_TreatAdd);
        sPack.PutInt(m_BeTreatAdd);
        sPack.PutInt(m_LightDefPer);
        sPack.PutInt(m_DarkDefPer);
        sPack.PutInt(m_LightHurtSub);
        sPack.PutInt(m_DarkHurtSub);
    }
}

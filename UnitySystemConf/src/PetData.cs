/*
 * Loads two config tables, pets and pet experience, into shared in-memory lookups and can write
 * them back out in binary form. Each table's Init clears its data and passes LoadData to
 * ConfFact.ReqConf. The text overload of LoadData parses a table whose data starts at row 3. The
 * byte overload reads back records that Serialize wrote. Every parsed row becomes an element
 * object, and a private _addItem files it into dictionaries and rejects duplicate keys. Lookups
 * never return null: a miss gives either a new element whose error flag is still true or an empty
 * dictionary.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// 宠物
/// </summary>
public class CData_Pet : CData_VirBase
{
    /// <summary>
    /// Created by the first GetInstance call and shared after that. Init also registers its
    /// callback through this instance.
    /// </summary>
    private static CData_Pet m_Instance = null;
    /// <summary>
    /// Maps PetID to AttLv to element. One pet ID can own many attribute-level rows, but _addItem
    /// refuses any (PetID, AttLv) pair that is already stored.
    /// </summary>
    private Dictionary<int, Dictionary<int, CData_Pet_Element>> m_Data = new Dictionary<int, Dictionary<int, CData_Pet_Element>>();

    public static CData_Pet GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_Pet();
        }
        return m_Instance;
    }

    /// <summary>
    /// Empties the table first, then asks ConfFact for the Pet.unity3d config with LoadData as the
    /// callback. Lookups made before that callback fills the table find nothing.
    /// </summary>
    public void Init()
    {
        m_Data.Clear();

        ConfFact.ReqConf("Pet.unity3d", GetInstance().LoadData);
    }

    /// <summary>
    /// Parses the text table one row at a time, reading one cell per field in a fixed order while
    /// col moves left to right. Before each field, a column whose header cells in rows 1 and 2 are
    /// both empty is skipped once. Loading ends at the first bad number or duplicate key, and any
    /// rows added before that point stay in m_Data.
    /// </summary>
    override public void LoadData(string szText)
    {
        // Indexed as strResult[row][col]. Rows 1 and 2 are read only as per-column headers, so
        // data rows start at index 3.
        string[][] strResult = SystemTextManager.GetTableArray(szText);
        for (int i = 3; i < strResult.Length; i++)
        {
            // empty line
            if (strResult[i][0].Equals("\n"))
            {
                continue;
            }

            // col is shared by every field of the row. The catch block also reads it to report
            // which cell failed.
            int col = 0;
            CData_Pet_Element tData = new CData_Pet_Element();
            // Marks the element as real table data. Elements that the lookup methods build for a
            // miss keep the default true.
            tData.SetError(false);
            try
            {
                // Padding-column skip. If both header cells of the current column are empty, the
                // field is read from the next column instead. For example, with empty headers at
                // column 0 the ID comes from column 1. Only one such column is skipped per field.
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
                // The first cell has its newline characters removed before conversion, so a cell
                // such as "12\n" still converts to 12.
                strCommon = strCommon.Replace("\n", string.Empty);
                // Convert.ToInt32 throws FormatException on empty or non-numeric text, and the
                // catch below logs it. Text outside the int range throws OverflowException
                // instead, which this catch does not handle.
                tData.m_PetID = Convert.ToInt32(strCommon);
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
                // AttLv is the second key. Together with PetID it must be unique across the table,
                // or loading stops at this row.
                tData.m_AttLv = Convert.ToInt32(strCommon);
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
                tData.m_Lvlimite = Convert.ToInt32(strCommon);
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
                // Takes a ';'-separated list: the cell and the ';' separator go to
                // OnGetStringArray, and the strings it returns go to StringToIntArr.
                tData.m_NeedHero = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(strCommon, ';'));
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
                tData.m_HeroQualityValue = Convert.ToInt32(strCommon);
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
                // Uses the same ';' list handling as m_NeedHero.
                tData.m_Material = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(strCommon, ';'));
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
                tData.m_AddHeroSkill = Convert.ToInt32(strCommon);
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
                tData.m_AddPetSkill = Convert.ToInt32(strCommon);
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
                // Display text is passed through CLanguage.getLanStr rather than stored raw.
                // m_NoActiveDis, m_Dis and m_HaloSkillName are handled the same way, while
                // picture, icon and effect names are kept as read.
                tData.m_Name = CLanguage.getLanStr(strCommon);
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
                // Asset names are stored exactly as read, with no newline stripping or conversion.
                tData.m_PetHeadPic = strCommon;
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
                tData.m_NoActiveDis = CLanguage.getLanStr(strCommon);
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
                tData.m_Dis = CLanguage.getLanStr(strCommon);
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
                tData.m_SkillIcon = strCommon;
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
                tData.m_HaloSkillName = CLanguage.getLanStr(strCommon);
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
                tData.m_BgPicture = strCommon;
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
                // float.Parse uses the invariant culture's number format.
                tData.m_ModelScale = float.Parse(strCommon, System.Globalization.CultureInfo.InvariantCulture);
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
                // Parsed the same way as m_ModelScale. float.Parse throws FormatException on an
                // empty cell, so this column cannot be left blank without ending the load.
                tData.m_ModelAngle = float.Parse(strCommon, System.Globalization.CultureInfo.InvariantCulture);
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
                // Animation names stay a string array with no numeric conversion, so this field
                // cannot raise FormatException.
                tData.m_PlayAnim = SystemTextManager.OnGetStringArray(strCommon, ';');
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
                tData.m_ModelEffect = strCommon;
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
                // Uses the same ';' list handling as m_NeedHero.
                tData.m_HaloPosType = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(strCommon, ';'));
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
                // The six attribute type/value pairs follow. Each value is stored in its own field
                // and also passed to AddEnumAttr with a slot index from 0 to 11. Types take even
                // slots and their values the next odd slot; for example m_AttrType2 goes to slot 2
                // and m_Value2 to slot 3.
                tData.m_AttrType1 = Convert.ToInt32(strCommon);
                col++;
                // Runs only after the type converted successfully, so a row that fails here never
                // reaches AddEnumAttr for this slot.
                tData.AddEnumAttr(0, tData.m_AttrType1);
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
                tData.m_Value1 = Convert.ToInt32(strCommon);
                col++;
                tData.AddEnumAttr(1, tData.m_Value1);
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
                tData.m_AttrType2 = Convert.ToInt32(strCommon);
                col++;
                tData.AddEnumAttr(2, tData.m_AttrType2);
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
                tData.m_Value2 = Convert.ToInt32(strCommon);
                col++;
                tData.AddEnumAttr(3, tData.m_Value2);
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
                tData.m_AttrType3 = Convert.ToInt32(strCommon);
                col++;
                tData.AddEnumAttr(4, tData.m_AttrType3);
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
                tData.m_Value3 = Convert.ToInt32(strCommon);
                col++;
                tData.AddEnumAttr(5, tData.m_Value3);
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
                tData.m_AttrType4 = Convert.ToInt32(strCommon);
                col++;
                tData.AddEnumAttr(6, tData.m_AttrType4);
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
                tData.m_Value4 = Convert.ToInt32(strCommon);
                col++;
                tData.AddEnumAttr(7, tData.m_Value4);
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
                tData.m_AttrType5 = Convert.ToInt32(strCommon);
                col++;
                tData.AddEnumAttr(8, tData.m_AttrType5);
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
                tData.m_Value5 = Convert.ToInt32(strCommon);
                col++;
                tData.AddEnumAttr(9, tData.m_Value5);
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
                tData.m_AttrType6 = Convert.ToInt32(strCommon);
                col++;
                tData.AddEnumAttr(10, tData.m_AttrType6);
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
                tData.m_Value6 = Convert.ToInt32(strCommon);
                col++;
                tData.AddEnumAttr(11, tData.m_Value6);
                // The row is stored only after every field has parsed. If the (PetID, AttLv) pair
                // is already present, _addItem returns false and the break ends the whole load, so
                // later rows are never read.
                if (!_addItem(tData.m_PetID, tData.m_AttLv, tData))
                {
                    break;
                }
            }
            catch (System.FormatException err)
            {
                // col still points at the failing cell, because col++ runs only after a successful
                // conversion. The message pairs that cell with its two header cells and the row
                // index i.
                string sztemp;
                string strData = strResult[i][col];
                string szValue1 = strResult[1][col];
                string szValue2 = strResult[2][col];
                sztemp = "error:table[Pet]row[" + szValue1 + "] line[" + i + "] data[" + strData + "] change[" + szValue2 + "]error!";
                Debug.LogError(sztemp);
                sztemp = err.Message;
                // Abandons all remaining rows. Elements added before the bad cell stay in m_Data.
                break;
            }
            if (m_Data.Count == 0)
            {
                string sztemp = "error:table[Pet size =0 error!";
                Debug.LogError(sztemp);
                return;
            }
        }
    }

    /// <summary>
    /// Files an element under PetID and then AttLv, creating the inner dictionary the first time a
    /// pet ID is seen. A repeated pair is logged and rejected, and the first element stays. The
    /// text loader stops when this returns false; the byte loader ignores the result.
    /// </summary>
    private bool _addItem(int PetID, int AttLv, CData_Pet_Element element)
    {
        if (m_Data.ContainsKey(PetID))
        {
            var value = m_Data[PetID];
            if (value.ContainsKey(AttLv))
            {
                string sztemp = "error:table[Pet]PetID[" + PetID + "]AttLv[" + AttLv + "] repeat error!";
                Debug.LogError(sztemp);
                return false;
            }
        }
        else
        {
            // First row for this pet ID: its inner dictionary must exist before the store below.
            m_Data[PetID] = new Dictionary<int, CData_Pet_Element>();
        }
        m_Data[PetID][AttLv] = element;
        return true;
    }

    /// <summary>
    /// Returns the live dictionary, not a copy. A caller that changes it changes the shared table.
    /// </summary>
    public Dictionary<int, Dictionary<int, CData_Pet_Element>> GetAll()
    {
        return m_Data;
    }
    /// <summary>
    /// Two-key lookup. On a miss it returns a new element whose m_bError is still true, so callers
    /// test GetError() instead of checking for null.
    /// </summary>
    public CData_Pet_Element GetValue_ByPetIDAndAttLv(int PetID, int AttLv)
    {
        if (m_Data.ContainsKey(PetID))
        {
            var value = m_Data[PetID];
            if (value.ContainsKey(AttLv))
            {
                return value[AttLv];
            }
        }
        return new CData_Pet_Element();
    }
    /// <summary>
    /// On a hit this returns the live inner dictionary. On a miss it returns a new empty dictionary
    /// that is not stored, so adding to it leaves the table unchanged.
    /// </summary>
    public Dictionary<int, CData_Pet_Element> GetValue_ByPetID(int PetID)
    {
        if (m_Data.ContainsKey(PetID))
        {
            return m_Data[PetID];
        }
        return new Dictionary<int, CData_Pet_Element>();
    }

    /// <summary>
    /// Rebuilds the table from bytes that Serialize wrote. Records are read back to back until the
    /// packet position reaches its size, since no count or separator sits between them. Unlike the
    /// text loader, a duplicate key is logged and skipped, and loading continues.
    /// </summary>
    override public void LoadData(byte[] bytes)
    {
        Packet pack = new Packet(bytes);
        while (pack.Position < pack.Size)
        {
            CData_Pet_Element element = new CData_Pet_Element();
            element.SetError(false);
            // Each record is read with the field layout that Serialize wrote for one element. If
            // the two disagree, every later record is misread.
            element.UnSerialize(pack);
            _addItem(element.m_PetID, element.m_AttLv, element);
        }
    }

    /// <summary>
    /// Appends every element, grouped by pet ID, in dictionary enumeration order. The output has no
    /// header or count, which is why LoadData(byte[]) reads to the end of the packet.
    /// </summary>
    override public void Serialize(ref Packet sPack)
    {
        foreach (KeyValuePair<int, Dictionary<int, CData_Pet_Element>> Item1 in m_Data)
        {
            foreach (KeyValuePair<int, CData_Pet_Element> Item2 in Item1.Value)
            {
                Item2.Value.Serialize(ref sPack);
            }
            
        }
        
    }
}

/// <summary>
/// One pet-level row: the experience value and the account level limit that belong to pet level
/// m_PetLv.
/// </summary>
public class CData_PetExp_Element
{
    public int m_PetLv;//宠物等级
    public int m_PetExp;//宠物经验
    public int m_AccountLvLimit;//账号等级限制
    /// <summary>
    /// True by default, and the loaders clear it. An element built by a failed lookup therefore
    /// still reports an error.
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
    /// Reads three ints in the same order Serialize writes them.
    /// </summary>
    public void UnSerialize(Packet sPack)
    {
        m_PetLv = sPack.GetInt();
        m_PetExp = sPack.GetInt();
        m_AccountLvLimit = sPack.GetInt();
    }

    public void Serialize(ref Packet sPack)
    {
        sPack.PutInt(this.m_PetLv);
        sPack.PutInt(this.m_PetExp);
        sPack.PutInt(this.m_AccountLvLimit);
    }
}


/// <summary>
/// 宠物经验
/// </summary>
public class CData_PetExp : CData_VirBase
{
    /// <summary>
    /// Created by the first GetInstance call and shared after that.
    /// </summary>
    private static CData_PetExp m_Instance = null;
    /// <summary>
    /// Keyed by pet level alone, and each level appears at most once.
    /// </summary>
    private Dictionary<int, CData_PetExp_Element> m_Data = new Dictionary<int, CData_PetExp_Element>();

    public static CData_PetExp GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_PetExp();
        }
        return m_Instance;
    }

    /// <summary>
    /// Clears the table, then requests PetExp.unity3d with LoadData as the callback. The table is
    /// empty until that callback runs.
    /// </summary>
    public void Init()
    {
        m_Data.Clear();

        ConfFact.ReqConf("PetExp.unity3d", GetInstance().LoadData);
    }

    /// <summary>
    /// Uses the same row and column scheme as the pet loader, with three integer columns: level,
    /// experience and account level limit.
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
            CData_PetExp_Element tData = new CData_PetExp_Element();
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
                // Only the key column has newlines removed before conversion.
                strCommon = strCommon.Replace("\n", string.Empty);
                tData.m_PetLv = Convert.ToInt32(strCommon);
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
                tData.m_PetExp = Convert.ToInt32(strCommon);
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
                tData.m_AccountLvLimit = Convert.ToInt32(strCommon);
                col++;
                // A repeated pet level makes _addItem return false, and the break stops all
                // further rows.
                if (!_addItem(tData.m_PetLv, tData))
                {
                    break;
                }
            }
            catch (System.FormatException err)
            {
                string sztemp;
                // col is the column of the cell that failed to convert, because it is incremented
                // only after success.
                string strData = strResult[i][col];
                string szValue1 = strResult[1][col];
                string szValue2 = strResult[2][col];
                sztemp = "error:table[PetExp]row[" + szValue1 + "] line[" + i + "] data[" + strData + "] change[" + szValue2 + "]error!";
                Debug.LogError(sztemp);
                sztemp = err.Message;
                // Ends the load. Levels added before this row remain.
                break;
            }
            if (m_Data.Count == 0)
            {
                string sztemp = "error:table[PetExp size =0 error!";
                Debug.LogError(sztemp);
                return;
            }
        }
    }

    /// <summary>
    /// Rejects a pet level that is already present, logging it and keeping the first. The text
    /// loader stops on false; the byte loader carries on.
    /// </summary>
    private bool _addItem(int PetLv, CData_PetExp_Element element)
    {
        if (m_Data.ContainsKey(PetLv))
        {
            string sztemp = "error:table[PetExp]PetLv[" + PetLv + "] repeat error!";
            Debug.LogError(sztemp);
            return false;
        }
        m_Data[PetLv] = element;
        return true;
    }

    /// <summary>
    /// Returns the live dictionary, not a copy.
    /// </summary>
    public Dictionary<int, CData_PetExp_Element> GetAll()
    {
        return m_Data;
    }
    /// <summary>
    /// On a miss it returns a new element whose GetError() is true, never null.
    /// </summary>
    public CData_PetExp_Element GetValue_ByPetLv(int PetLv)
    {
        if (m_Data.ContainsKey(PetLv))
        {
            return m_Data[PetLv];
        }
        return new CData_PetExp_Element();
    }

    /// <summary>
    /// Reads records written by Serialize until the packet is used up. Duplicate levels are skipped
    /// rather than ending the load.
    /// </summary>
    override public void LoadData(byte[] bytes)
    {
        Packet pack = new Packet(bytes);
        while (pack.Position < pack.Size)
        {
            CData_PetExp_Element element = new CData_PetExp_Element();
            element.SetError(false);
            element.UnSerialize(pack);
            _addItem(element.m_PetLv, element);
        }
    }

    /// <summary>
    /// Writes each level's record in dictionary enumeration order, with no count or header.
    /// </summary>
    override public void Serialize(ref Packet sPack)
    {
        foreach (KeyValuePair<int, CData_PetExp_Element> Item1 in m_Data)
        {
            Item1.Value.Serialize(ref sPack);
        }
        
    }
}

/*
 * Loads relation entries into a two-level map, keyed first by m_RelationID and then by
 * m_RelationLv, from either a text table or a binary packet, and can write the whole map back to
 * binary. GetInstance returns one shared instance. Init clears that instance's map and asks
 * ConfFact for RelationShip.unity3d with a LoadData callback. Both loaders build one element per
 * row or record and insert it through _addItem, which rejects a repeated ID and level pair.
 * Callers read the map through GetAll or the two lookups: a hit returns the stored object, and a
 * miss returns a new object that is not stored.
 */
using UnityEngine;
using System.Collections.Generic;
using System;


//<summary>
//羈絆屬性表
//</summary>
public class CData_RelationShip : CData_VirBase
{
    //屬性列表                                                            
    Dictionary<int, Dictionary<int, CData_RelationShip_Element>> m_Data = new Dictionary<int, Dictionary<int, CData_RelationShip_Element>>();
    public CData_RelationShip()
    {
    }
    /// <summary>
    /// Created on the first GetInstance call, with no locking around the null check.
    /// </summary>
    static CData_RelationShip m_Instance;
    public static CData_RelationShip GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_RelationShip();
        }
        return m_Instance;
    }

    public void Init()
    {
        //重填表情況下, 先清除數據
        m_Data.Clear();
        // Clearing first makes a reload replace the rows instead of merging them; otherwise every
        // pair from the earlier load would be logged as a repeat by _addItem. The callback is
        // bound to the shared instance, so the clear and the load hit the same map only when Init
        // is called on the object GetInstance returns.
        ConfFact.ReqConf("RelationShip.unity3d", GetInstance().LoadData);
    }

    /// <summary>
    /// Rows 0 to 2 are headers; rows 1 and 2 give the per-column labels used in error logs, and
    /// data starts at row 3. Cells are read in a fixed column order that matches the element's
    /// fields, so a column added or moved in the sheet needs the same change here.
    /// </summary>
    public override void LoadData(string szText)
    {
        string[][] szTableArray = SystemTextManager.GetTableArray(szText);
        int nIndex;
        for (nIndex = 3; nIndex < szTableArray.Length; nIndex++)
        {
            // A row whose first cell is only a newline counts as blank and is skipped before any
            // element is built.
            if (szTableArray[nIndex][0].Equals("\n"))
                continue;
            CData_RelationShip_Element sData = new CData_RelationShip_Element();
            sData.SetError(false);
            // nColumn is advanced only after a cell converts, so inside the catch block it still
            // points at the failing cell.
            int nColumn = 0;
            try
            {
                // If both header cells of a column are empty, that column is skipped as a spacer.
                // For example, with empty headers at column 0, nColumn becomes 1 and the ID is
                // read from column 1. At most one such column is skipped per field.
                string sRow = szTableArray[1][nColumn];
                string sChange = szTableArray[2][nColumn];
                if (sRow == string.Empty && sChange == string.Empty)
                    ++nColumn;
                if (nColumn > szTableArray[1].Length)
                    continue;
                string sData1 = szTableArray[nIndex][nColumn];
                // Only this first cell has newlines stripped. Other integer cells go to
                // Convert.ToInt32 unchanged, and it throws FormatException on empty or non-numeric
                // text.
                sData1 = sData1.Replace("\n", string.Empty);
                sData.m_RelationID = System.Convert.ToInt32(sData1);
                ++nColumn;

                sRow = szTableArray[1][nColumn];
                sChange = szTableArray[2][nColumn];
                if (sRow == string.Empty && sChange == string.Empty)
                    ++nColumn;
                if (nColumn > szTableArray[1].Length)
                    continue;
                sData1 = szTableArray[nIndex][nColumn];
                sData.m_RelationLv = System.Convert.ToInt32(sData1);
                ++nColumn;

                sRow = szTableArray[1][nColumn];
                sChange = szTableArray[2][nColumn];
                if (sRow == string.Empty && sChange == string.Empty)
                    ++nColumn;
                if (nColumn > szTableArray[1].Length)
                    continue;
                sData1 = szTableArray[nIndex][nColumn];
                sData.m_RelationMaster = System.Convert.ToInt32(sData1);
                ++nColumn;

                sRow = szTableArray[1][nColumn];
                sChange = szTableArray[2][nColumn];
                if (sRow == string.Empty && sChange == string.Empty)
                    ++nColumn;
                if (nColumn > szTableArray[1].Length)
                    continue;
                sData1 = szTableArray[nIndex][nColumn];
                // The name and info cells are stored as whatever CLanguage.getLanStr returns for
                // the raw cell, not as the raw text.
                sData.m_RelationName = CLanguage.getLanStr(sData1);
                ++nColumn;

                sRow = szTableArray[1][nColumn];
                sChange = szTableArray[2][nColumn];
                if (sRow == string.Empty && sChange == string.Empty)
                    ++nColumn;
                if (nColumn > szTableArray[1].Length)
                    continue;
                sData1 = szTableArray[nIndex][nColumn];
                sData.m_RelationInfo = CLanguage.getLanStr(sData1);
                ++nColumn;

                sRow = szTableArray[1][nColumn];
                sChange = szTableArray[2][nColumn];
                if (sRow == string.Empty && sChange == string.Empty)
                    ++nColumn;
                if (nColumn > szTableArray[1].Length)
                    continue;
                sData1 = szTableArray[nIndex][nColumn];
                // The hero cell holds a ';'-separated list; OnGetStringArray splits it and
                // StringToIntArr turns the pieces into the int array.
                sData.m_RelationHero = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(sData1, ';'));
                ++nColumn;

                sRow = szTableArray[1][nColumn];
                sChange = szTableArray[2][nColumn];
                if (sRow == string.Empty && sChange == string.Empty)
                    ++nColumn;
                if (nColumn > szTableArray[1].Length)
                    continue;
                sData1 = szTableArray[nIndex][nColumn];
                sData.m_attrtype1 = System.Convert.ToInt32(sData1);
                ++nColumn;
                // The six attribute cells also go to AddEnumAttr with slots 0 to 5, in the order
                // type1, val1, type2, val2, type3, val3.
                sData.AddEnumAttr(0, sData.m_attrtype1);

                sRow = szTableArray[1][nColumn];
                sChange = szTableArray[2][nColumn];
                if (sRow == string.Empty && sChange == string.Empty)
                    ++nColumn;
                if (nColumn > szTableArray[1].Length)
                    continue;
                sData1 = szTableArray[nIndex][nColumn];
                sData.m_val1 = System.Convert.ToInt32(sData1);
                ++nColumn;
                sData.AddEnumAttr(1, sData.m_val1);

                sRow = szTableArray[1][nColumn];
                sChange = szTableArray[2][nColumn];
                if (sRow == string.Empty && sChange == string.Empty)
                    ++nColumn;
                if (nColumn > szTableArray[1].Length)
                    continue;
                sData1 = szTableArray[nIndex][nColumn];
                sData.m_attrtype2 = System.Convert.ToInt32(sData1);
                ++nColumn;
                sData.AddEnumAttr(2, sData.m_attrtype2);

                sRow = szTableArray[1][nColumn];
                sChange = szTableArray[2][nColumn];
                if (sRow == string.Empty && sChange == string.Empty)
                    ++nColumn;
                if (nColumn > szTableArray[1].Length)
                    continue;
                sData1 = szTableArray[nIndex][nColumn];
                sData.m_val2 = System.Convert.ToInt32(sData1);
                ++nColumn;
                sData.AddEnumAttr(3, sData.m_val2);

                sRow = szTableArray[1][nColumn];
                sChange = szTableArray[2][nColumn];
                if (sRow == string.Empty && sChange == string.Empty)
                    ++nColumn;
                if (nColumn > szTableArray[1].Length)
                    continue;
                sData1 = szTableArray[nIndex][nColumn];
                sData.m_attrtype3 = System.Convert.ToInt32(sData1);
                ++nColumn;
                sData.AddEnumAttr(4, sData.m_attrtype3);

                sRow = szTableArray[1][nColumn];
                sChange = szTableArray[2][nColumn];
                if (sRow == string.Empty && sChange == string.Empty)
                    ++nColumn;
                if (nColumn > szTableArray[1].Length)
                    continue;
                sData1 = szTableArray[nIndex][nColumn];
                sData.m_val3 = System.Convert.ToInt32(sData1);
                ++nColumn;
                sData.AddEnumAttr(5, sData.m_val3);
                // On a repeated ID and level pair, loading stops at this row. Rows already added
                // stay in the map, and later rows are not read.
                if (!_addItem(sData.m_RelationID,sData.m_RelationLv, sData))
                    break;
            }
            catch (FormatException exp)
            {
                // Only FormatException is caught here; any other exception raised in the try block
                // leaves LoadData. The log names both header cells, the row index and the raw cell
                // text, and loading then stops with the earlier rows kept.
                string szInfo;
                string sCellData = szTableArray[nIndex][nColumn];
                string sRow = szTableArray[1][nColumn];
                string sChange = szTableArray[2][nColumn];
                szInfo = "error:table[RelationShip]" + "row[" + sRow + "]" + " line[" + nIndex + "]" + " " + "data[" + sCellData + "]" + " change[" + sChange + "]error!";
                Debug.LogError(szInfo);
                szInfo = exp.Message;
                break;
            }
            if (m_Data.Count == 0)
            {
                string szInfo = "error:table[RelationShip size =0 error!";
                Debug.LogError(szInfo);
                return;
            }
        }
    }
    /// <summary>
    /// Creates the inner dictionary the first time a RelationID appears. Returns false and logs,
    /// leaving the map unchanged, when that ID already holds this level.
    /// </summary>
    bool _addItem(int RelationID, int  RelationLv,CData_RelationShip_Element element)
    {
        if (m_Data.ContainsKey(RelationID))
        {
            Dictionary<int, CData_RelationShip_Element> dicRelationLv = m_Data[RelationID];
            if (dicRelationLv.ContainsKey(RelationLv))
            {
                string szInfo = "error:table[RelationShip]" + "RelationID" + "[" + RelationID + "]" + "RelationLv" + "[" + RelationLv + "] repeat error!";
                Debug.LogError(szInfo);
                return false;
            }
        }
        else
        {
            m_Data[RelationID] = new Dictionary<int ,CData_RelationShip_Element>();
        }
        m_Data[RelationID][RelationLv] =  element;
        return true;
    }
    /// <summary>
    /// Returns the live map rather than a copy, so caller changes alter the loaded table.
    /// </summary>
    public Dictionary<int, Dictionary<int, CData_RelationShip_Element>> GetAll()
    {
        return m_Data;
    }
	/// <summary>
	/// 通過ID和級別 得到匹配元素
	/// </summary>
	public CData_RelationShip_Element GetValue_ByRelationIDAndRelationLv(int RelationID ,int RelationLv)
    {
        if (m_Data.ContainsKey(RelationID))
        {
            Dictionary<int, CData_RelationShip_Element> dicRelationLv = m_Data[RelationID];
            if (dicRelationLv.ContainsKey(RelationLv))
            {
                return dicRelationLv[RelationLv];
            }

        }
        // On a miss, a new default element is returned and not stored, so changes to it never
        // reach the table.
        return new CData_RelationShip_Element();
    }
	/// <summary>
	/// 通過ID 得到 所有級別
	/// </summary>
	public Dictionary<int ,CData_RelationShip_Element> GetValue_ByRelationID(int  RelationID)
    {
        if (m_Data.ContainsKey(RelationID))
        {
            // The stored inner dictionary is returned itself; the miss path below returns a new
            // empty one that is not added to m_Data.
            return m_Data[RelationID];
        }
        return new Dictionary<int, CData_RelationShip_Element>();
    }
     
    /// <summary>
    /// Reads records back to back until Position reaches Size. There is no count prefix, so the
    /// bytes must hold whole records in the field order the element's UnSerialize reads.
    /// </summary>
    public override void LoadData(byte[] bytes)
    {
        Packet sPack = new Packet(bytes);

        while (sPack.Position < sPack.Size)
        {
            CData_RelationShip_Element sData = new CData_RelationShip_Element();
            sData.SetError(false);
            sData.UnSerialize(sPack);
            // The result of _addItem is ignored here, so a repeated pair is logged and dropped and
            // reading goes on, unlike the text loader, which stops.
            _addItem(sData.m_RelationID, sData.m_RelationLv, sData);
        }
    }
    /// <summary>
    /// Writes every element, outer map then inner map, in enumeration order with no count or
    /// separator, which is the layout LoadData(byte[]) reads back.
    /// </summary>
    public override void Serialize(ref Packet sPack)
    {
        var enumSet1 = m_Data.GetEnumerator();
        while (enumSet1.MoveNext())
        {
            var v1 = enumSet1.Current;
            Dictionary<int, CData_RelationShip_Element> NewDir1 = v1.Value;
            var enumSet2 = NewDir1.GetEnumerator();
            while (enumSet2.MoveNext())
            {
                var v2 = enumSet2.Current;
                CData_RelationShip_Element data = v2.Value;
                data.Serialize(ref sPack);
            }
        }
    }

}

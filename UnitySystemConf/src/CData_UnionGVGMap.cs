/*
 * Loads the guild-war battlefield table into a map keyed by ID and serves lookups from it. Init
 * clears the map and asks ConfFact for UnionGVGMap.unity3d, with the shared instance's LoadData as
 * the callback. The text LoadData reads each data line column by column into a
 * CData_UnionGVGMap_Element. The byte[] LoadData rebuilds elements with UnSerialize until the
 * packet is used up. Serialize writes each element with the element's own Serialize. Every insert
 * goes through _addItem, which rejects a repeated ID, and a lookup miss returns a fresh element
 * whose error flag stays set.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ResMgr;

/// <summary>
/// 公会战战场配置表.
/// </summary>
public class CData_UnionGVGMap_Element
{
    /// <summary>
    /// The text loader fills these fields in this order, one column each, and the binary methods
    /// read and write them in the same order.
    /// </summary>
    public int m_ID;
    public string m_Name;
    public int m_State;
    public int m_Durability;
    public int m_LordPrestige;
    public int m_ViceLordPrestige;
    public int m_ViceLordNum;
    public string m_Description;
    public int m_MaxPlane;
    public int m_MaxPlanePerRole;
    public int m_RebornTime;
    public int m_TiredTime;
    public int m_ProtectTime;
    #region 基类

    /// <summary>
    /// Starts as true. Both loaders call SetError(false) before filling an element, so only the
    /// fallback made by GetValue_ByID for an unknown ID still reports true.
    /// </summary>
    public Boolean m_bError = true;
    public bool GetError()
    {
        return m_bError;
    }

    public void SetError(bool bError)
    {
        m_bError = bError;
    }
	#endregion

    #region Bin序列化
    /// <summary>
    /// Reads fields in exactly the order Serialize writes them. Moving a line on either side shifts
    /// every field after it.
    /// </summary>
    public void UnSerialize(Packet sPack)
    {
        m_ID = sPack.GetInt();
        m_Name = sPack.GetString();
        m_State = sPack.GetInt();
        m_Durability = sPack.GetInt();
        m_LordPrestige = sPack.GetInt();
        m_ViceLordPrestige = sPack.GetInt();
        m_ViceLordNum = sPack.GetInt();
        m_Description = sPack.GetString();
        m_MaxPlane = sPack.GetInt();
        m_MaxPlanePerRole = sPack.GetInt();
        m_RebornTime = sPack.GetInt();
        m_TiredTime = sPack.GetInt();
        m_ProtectTime = sPack.GetInt();
    }

    /// <summary>
    /// Writes the two string fields with PutStringNoZeroEnd and reads them back in UnSerialize with
    /// GetString. The eleven int fields use PutInt and GetInt.
    /// </summary>
    public void Serialize(ref Packet sPack)
    {
        sPack.PutInt(m_ID);
        sPack.PutStringNoZeroEnd(m_Name);
        sPack.PutInt(m_State);
        sPack.PutInt(m_Durability);
        sPack.PutInt(m_LordPrestige);
        sPack.PutInt(m_ViceLordPrestige);
        sPack.PutInt(m_ViceLordNum);
        sPack.PutStringNoZeroEnd(m_Description);
        sPack.PutInt(m_MaxPlane);
        sPack.PutInt(m_MaxPlanePerRole);
        sPack.PutInt(m_RebornTime);
        sPack.PutInt(m_TiredTime);
        sPack.PutInt(m_ProtectTime);
    }
    #endregion
    
}
public class CData_UnionGVGMap : CData_VirBase
{
    /// <summary>
    /// Created lazily by GetInstance. Every caller of GetInstance shares this one table.
    /// </summary>
    private static CData_UnionGVGMap m_Instance = null;
	
	/// <summary>
	/// Maps each battlefield ID to its element. It is filled only through _addItem, so the first
	/// element for an ID wins.
	/// </summary>
	private Dictionary< int, CData_UnionGVGMap_Element> m_Data = new Dictionary< int, CData_UnionGVGMap_Element>();
    public CData_UnionGVGMap()
    {
    }

    /// <summary>
    /// Builds the instance on first use and returns the same object afterwards.
    /// </summary>
    public static CData_UnionGVGMap GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_UnionGVGMap();
        }
        return m_Instance;
    }

    /// <summary>
    /// Clears this object's map, but the callback belongs to GetInstance(). The two are the same
    /// map only when Init is called on the shared instance.
    /// </summary>
    public void Init()
    {
        m_Data.Clear();
        ConfFact.ReqConf("UnionGVGMap.unity3d", GetInstance().LoadData);
    }

    public override void LoadData(string szText)
    {
        // Row 1 of the table holds column IDs and row 2 holds descriptions. Data starts at index
        // 3, as the loop below shows.
        string[][] table = SystemTextManager.GetTableArray(szText);

        for (int nLine = 3; nLine < table.Length; ++nLine)
        {
            // A line whose first cell is only a newline counts as blank and produces no element.
            if (table[nLine][0].Equals("\n"))
            {
                continue;
            }
            CData_UnionGVGMap_Element element = new CData_UnionGVGMap_Element();
            element.SetError(false);
            int nRow = 0;
            try
            {
                string szID = table[1][nRow];
                string szDescription = table[2][nRow];
                // When both header cells of a column are empty, that column is passed over once.
                // With headers ["", "ID", "Name", ...], nRow goes 0 to 1, so m_ID comes from
                // column 1, m_Name from column 2, and so on. The same single skip is checked
                // before each of the thirteen fields.
                if ( szID == string.Empty  && szDescription == string.Empty)
                {
                    ++nRow;
                }
                if (nRow>table[1].Length)
                {
                    continue;
                }
        	    string szData = table[nLine][nRow];
				// Newline characters are stripped from the ID cell before it is parsed.
				szData = szData.Replace("\n",string.Empty);
                // A cell that is not an integer throws FormatException and lands in the catch
                // below. Only that exception type is caught, so an OverflowException leaves
                // LoadData.
                element.m_ID = Convert.ToInt32(szData);
                ++nRow;
            
                szID = table[1][nRow];
                szDescription = table[2][nRow];
                if ( szID == string.Empty  && szDescription == string.Empty)
                {
                    ++nRow;
                }    
                if (nRow>table[1].Length)
                {
                    continue;
                }
        	    szData = table[nLine][nRow];
                // Name and Description are stored as the raw cell text without parsing, so these
                // two columns cannot raise FormatException.
                element.m_Name = szData;
                ++nRow;
            
                szID = table[1][nRow];
                szDescription = table[2][nRow];
                if ( szID == string.Empty  && szDescription == string.Empty)
                {
                    ++nRow;
                }    
                if (nRow>table[1].Length)
                {
                    continue;
                }
        	    szData = table[nLine][nRow];
                // The remaining int fields from here to m_ProtectTime follow the same pattern: one
                // optional blank-column skip, then Convert.ToInt32 on the cell.
                element.m_State = Convert.ToInt32(szData);
                ++nRow;
            
                szID = table[1][nRow];
                szDescription = table[2][nRow];
                if ( szID == string.Empty  && szDescription == string.Empty)
                {
                    ++nRow;
                }    
                if (nRow>table[1].Length)
                {
                    continue;
                }
        	    szData = table[nLine][nRow];
                element.m_Durability = Convert.ToInt32(szData);
                ++nRow;
            
                szID = table[1][nRow];
                szDescription = table[2][nRow];
                if ( szID == string.Empty  && szDescription == string.Empty)
                {
                    ++nRow;
                }    
                if (nRow>table[1].Length)
                {
                    continue;
                }
        	    szData = table[nLine][nRow];
                element.m_LordPrestige = Convert.ToInt32(szData);
                ++nRow;
            
                szID = table[1][nRow];
                szDescription = table[2][nRow];
                if ( szID == string.Empty  && szDescription == string.Empty)
                {
                    ++nRow;
                }    
                if (nRow>table[1].Length)
                {
                    continue;
                }
        	    szData = table[nLine][nRow];
                element.m_ViceLordPrestige = Convert.ToInt32(szData);
                ++nRow;
            
                szID = table[1][nRow];
                szDescription = table[2][nRow];
                if ( szID == string.Empty  && szDescription == string.Empty)
                {
                    ++nRow;
                }    
                if (nRow>table[1].Length)
                {
                    continue;
                }
        	    szData = table[nLine][nRow];
                element.m_ViceLordNum = Convert.ToInt32(szData);
                ++nRow;
            
                szID = table[1][nRow];
                szDescription = table[2][nRow];
                if ( szID == string.Empty  && szDescription == string.Empty)
                {
                    ++nRow;
                }    
                if (nRow>table[1].Length)
                {
                    continue;
                }
        	    szData = table[nLine][nRow];
                element.m_Description = szData;
                ++nRow;
            
                szID = table[1][nRow];
                szDescription = table[2][nRow];
                if ( szID == string.Empty  && szDescription == string.Empty)
                {
                    ++nRow;
                }    
                if (nRow>table[1].Length)
                {
                    continue;
                }
        	    szData = table[nLine][nRow];
                element.m_MaxPlane = Convert.ToInt32(szData);
                ++nRow;
            
                szID = table[1][nRow];
                szDescription = table[2][nRow];
                if ( szID == string.Empty  && szDescription == string.Empty)
                {
                    ++nRow;
                }    
                if (nRow>table[1].Length)
                {
                    continue;
                }
        	    szData = table[nLine][nRow];
                element.m_MaxPlanePerRole = Convert.ToInt32(szData);
                ++nRow;
            
                szID = table[1][nRow];
                szDescription = table[2][nRow];
                if ( szID == string.Empty  && szDescription == string.Empty)
                {
                    ++nRow;
                }    
                if (nRow>table[1].Length)
                {
                    continue;
                }
        	    szData = table[nLine][nRow];
                element.m_RebornTime = Convert.ToInt32(szData);
                ++nRow;
            
                szID = table[1][nRow];
                szDescription = table[2][nRow];
                if ( szID == string.Empty  && szDescription == string.Empty)
                {
                    ++nRow;
                }    
                if (nRow>table[1].Length)
                {
                    continue;
                }
        	    szData = table[nLine][nRow];
                element.m_TiredTime = Convert.ToInt32(szData);
                ++nRow;
            
                szID = table[1][nRow];
                szDescription = table[2][nRow];
                if ( szID == string.Empty  && szDescription == string.Empty)
                {
                    ++nRow;
                }    
                if (nRow>table[1].Length)
                {
                    continue;
                }
        	    szData = table[nLine][nRow];
                element.m_ProtectTime = Convert.ToInt32(szData);
                ++nRow;
            
            }
            catch (FormatException ex)
            {
                //报错
                string szValue = table[nLine][nRow];
                // Uses the header ID and description of the column that failed, so the log points
                // at the exact field, line and value.
                string szTempW = table[1][nRow];
                string szTempField = table[2][nRow];
                string logStr = "error:table[UnionGVGMap]row["+szTempW + "] line["+nLine+"] data[" + szValue + "] change[" +szTempField+"]error!";

                Debug.LogError(logStr);
                string buffer = ex.Message;
                // Stops loading at the first bad cell. Lines after it are not read, and entries
                // already added remain.
                break;
            }
            // A duplicate ID ends the load too, leaving the first element for that ID in place.
            if (false == _addItem(element.m_ID, element)) break;
            if (m_Data.Count == 0)
            {
                string logStr = "error:table[UnionGVGMap size =0 error!";
                Debug.LogError(logStr);
                return;
            }
        }

    }

    /// <summary>
    /// Logs and returns false for an ID that is already stored. Otherwise it stores the element and
    /// returns true.
    /// </summary>
    private bool _addItem(int ID, CData_UnionGVGMap_Element element)
    {
        if (m_Data.ContainsKey(ID))
        {
            string logStr = "error:table[UnionGVGMap]ID[" + ID + "] repeat error!";
            Debug.LogError(logStr);
            return false;
        }
        m_Data[ID] = element;
    	return true;
    }

    /// <summary>
    /// Returns the live dictionary, not a copy, so edits by a caller change the shared table.
    /// </summary>
    public Dictionary< int, CData_UnionGVGMap_Element> GetAll()
    {
        return m_Data;
    }

    /// <summary>
    /// A missing ID yields a new element that is not stored, with m_bError still true and default
    /// field values. Callers can test GetError() instead of checking for null.
    /// </summary>
    public CData_UnionGVGMap_Element GetValue_ByID(int ID)
    {

        if (m_Data.ContainsKey(ID))
        {
            return m_Data[ID];
        }
        return new CData_UnionGVGMap_Element();
    }
	
	 #region Bin序列化
    /// <summary>
    /// Reads elements until Position reaches Size, with no count prefix. The map is not cleared
    /// first. The result of _addItem is ignored, so a duplicate ID is logged and skipped while
    /// reading continues.
    /// </summary>
    public override void LoadData(byte[] bytes)
    {
        Packet sPack = new Packet(bytes);


        while (sPack.Position < sPack.Size)
        {
            CData_UnionGVGMap_Element element = new CData_UnionGVGMap_Element();
            element.SetError(false);
            element.UnSerialize(sPack);
            _addItem(element.m_ID, element);
        }
    }

    /// <summary>
    /// Writes the elements one after another in the dictionary's enumeration order, the
    /// back-to-back layout that the byte[] LoadData expects.
    /// </summary>
    public override void Serialize(ref Packet sPack)
    {
        foreach (KeyValuePair< int, CData_UnionGVGMap_Element> kvp in m_Data)
        {
            kvp.Value.Serialize(ref sPack);
        }
    }
    #endregion
    
}

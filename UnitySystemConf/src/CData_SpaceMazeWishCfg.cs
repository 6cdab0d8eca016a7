/*
 * Holds the wish settings as a map keyed by EffectID, filled from a text table or from a binary
 * packet. Init clears the map and asks ConfFact for SpaceMazeWishCfg.unity3d, passing the shared
 * instance's LoadData as the callback. The text overload turns each data line into an element, one
 * column per field. The binary overload reads packed elements until the packet ends. Both paths
 * insert through _addItem, which refuses a repeated EffectID, and Serialize writes every stored
 * element back onto one packet.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ResMgr;

/// <summary>
/// 玲珑阁祈愿设置.
/// </summary>
public class CData_SpaceMazeWishCfg : CData_VirBase
{
    private static CData_SpaceMazeWishCfg m_Instance = null;
	
	/// <summary>
	/// Entries keyed by EffectID. They are only added through _addItem, so each key keeps the first
	/// element seen for it.
	/// </summary>
	private Dictionary< int, CData_SpaceMazeWishCfg_Element> m_Data = new Dictionary< int, CData_SpaceMazeWishCfg_Element>();
    public CData_SpaceMazeWishCfg()
    {
    }

    /// <summary>
    /// Creates the shared instance on the first call; every later call returns that same object.
    /// </summary>
    public static CData_SpaceMazeWishCfg GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_SpaceMazeWishCfg();
        }
        return m_Instance;
    }

    /// <summary>
    /// Clears this object's map but binds the callback to GetInstance(), so the map that is cleared
    /// and the map that is filled are the same only when Init runs on the shared instance.
    /// </summary>
    public void Init()
    {
        m_Data.Clear();
        ConfFact.ReqConf("SpaceMazeWishCfg.unity3d", GetInstance().LoadData);
    }

    public override void LoadData(string szText)
    {
        // Row 1 of the table holds column IDs and row 2 holds their descriptions, so data lines
        // start at index 3.
        string[][] table = SystemTextManager.GetTableArray(szText);

        for (int nLine = 3; nLine < table.Length; ++nLine)
        {
            if (table[nLine][0].Equals("\n"))
            {
                continue;
            }
            CData_SpaceMazeWishCfg_Element element = new CData_SpaceMazeWishCfg_Element();
            element.SetError(false);
            int nRow = 0;
            try
            {
                string szID = table[1][nRow];
                string szDescription = table[2][nRow];
                // A column whose ID and description are both empty is stepped over once. For
                // example, headers ["", "EffectID", ...] move nRow from 0 to 1, so EffectID is
                // read from column 1. Two blank columns in a row are not both skipped.
                if ( szID == string.Empty  && szDescription == string.Empty)
                {
                    ++nRow;
                }
                // A line is skipped when nRow is at or past the end of the header row or of the
                // data line, so the indexers below stay in range.
                if (nRow>=table[1].Length || nRow>=table[nLine].Length)
                {
                    continue;
                }
        	    string szData = table[nLine][nRow];
				// Newlines are removed from the first field's cell before it is parsed.
				szData = szData.Replace("\n",string.Empty);
                // Text that is not an integer makes Convert.ToInt32 throw FormatException, which
                // jumps to the catch below. An OverflowException is not caught there and leaves
                // LoadData.
                element.m_EffectID = Convert.ToInt32(szData);
                ++nRow;
            
                szID = table[1][nRow];
                szDescription = table[2][nRow];
                if ( szID == string.Empty  && szDescription == string.Empty)
                {
                    ++nRow;
                }    
                if (nRow>=table[1].Length || nRow>=table[nLine].Length)
                {
                    continue;
                }
        	    szData = table[nLine][nRow];
                element.m_Rate = Convert.ToInt32(szData);
                ++nRow;
            
                szID = table[1][nRow];
                szDescription = table[2][nRow];
                if ( szID == string.Empty  && szDescription == string.Empty)
                {
                    ++nRow;
                }    
                if (nRow>=table[1].Length || nRow>=table[nLine].Length)
                {
                    continue;
                }
        	    szData = table[nLine][nRow];
				// Passes the cell with ';' as the separator to OnGetStringArray and stores the int
				// array that StringToIntArr builds from the result.
				element.m_Value = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(szData, ';'));
                ++nRow;
            
                szID = table[1][nRow];
                szDescription = table[2][nRow];
                if ( szID == string.Empty  && szDescription == string.Empty)
                {
                    ++nRow;
                }    
                if (nRow>=table[1].Length || nRow>=table[nLine].Length)
                {
                    continue;
                }
        	    szData = table[nLine][nRow];
                element.m_Info = szData;
                ++nRow;
            
            }
            catch (FormatException ex)
            {
                //报错
                string szValue = table[nLine][nRow];
                // The message names the failing column by its header ID and description, together
                // with the line index and the raw cell.
                string szTempW = table[1][nRow];
                string szTempField = table[2][nRow];
                string logStr = "error:table[SpaceMazeWishCfg]row["+szTempW + "] line["+nLine+"] data[" + szValue + "] change[" +szTempField+"]error!";

                Debug.LogError(logStr);
                string buffer = ex.Message;
                // A parse failure ends the whole load. Later lines are not read, and entries
                // already added stay in the map.
                break;
            }
            // A repeated EffectID also stops reading at this line, and the earlier entry is kept.
            if (false == _addItem(element.m_EffectID, element)) break;
            if (m_Data.Count == 0)
            {
                string logStr = "error:table[SpaceMazeWishCfg size =0 error!";
                Debug.LogError(logStr);
                return;
            }
        }

    }

    /// <summary>
    /// When the key is already present, logs the clash and returns false, leaving the stored
    /// element unchanged.
    /// </summary>
    private bool _addItem(int EffectID, CData_SpaceMazeWishCfg_Element element)
    {
        if (m_Data.ContainsKey(EffectID))
        {
            string logStr = "error:table[SpaceMazeWishCfg]EffectID[" + EffectID + "] repeat error!";
            Debug.LogError(logStr);
            return false;
        }
        m_Data[EffectID] = element;
    	return true;
    }

    /// <summary>
    /// Returns the live map rather than a copy, so a caller's edits change what every later lookup
    /// sees.
    /// </summary>
    public Dictionary< int, CData_SpaceMazeWishCfg_Element> GetAll()
    {
        return m_Data;
    }

    /// <summary>
    /// On a miss, returns a new element that is not stored in the map, so callers get an object
    /// instead of null.
    /// </summary>
    public CData_SpaceMazeWishCfg_Element GetValue_ByEffectID(int EffectID)
    {

        if (m_Data.ContainsKey(EffectID))
        {
            return m_Data[EffectID];
        }
        return new CData_SpaceMazeWishCfg_Element();
    }
	
	 #region Bin序列化
    /// <summary>
    /// Reads elements back to back until Position reaches Size, since there is no count prefix. The
    /// map is not cleared here. Duplicates are logged and skipped while reading goes on, unlike the
    /// text loader, which stops.
    /// </summary>
    public override void LoadData(byte[] bytes)
    {
        Packet sPack = new Packet(bytes);


        while (sPack.Position < sPack.Size)
        {
            CData_SpaceMazeWishCfg_Element element = new CData_SpaceMazeWishCfg_Element();
            element.SetError(false);
            element.UnSerialize(sPack);
            _addItem(element.m_EffectID, element);
        }
    }

    /// <summary>
    /// Writes elements in the map's enumeration order with nothing between them, which is the
    /// layout the byte[] LoadData reads back.
    /// </summary>
    public override void Serialize(ref Packet sPack)
    {
        foreach (KeyValuePair< int, CData_SpaceMazeWishCfg_Element> kvp in m_Data)
        {
            kvp.Value.Serialize(ref sPack);
        }
    }
    #endregion
    
}

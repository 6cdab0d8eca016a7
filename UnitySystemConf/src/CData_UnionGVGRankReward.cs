/*
 * Stores the guild ranking reward table as a map from ID to element, loaded either from a text
 * table or from a binary packet. Init clears the map and requests UnionGVGRankReward.unity3d
 * through ConfFact, with the shared instance's LoadData as the callback. The text LoadData parses
 * six int columns per data line. The byte[] LoadData rebuilds elements with UnSerialize until the
 * packet ends. Both paths add entries through _addItem, which rejects a repeated ID, and Serialize
 * writes each element back with the element's own Serialize.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ResMgr;

/// <summary>
/// 公会战活动公会排行榜奖励.
/// </summary>
public class CData_UnionGVGRankReward_Element
{
    /// <summary>
    /// The text loader fills the six fields in this order, one column each. UnSerialize and
    /// Serialize use the same order.
    /// </summary>
    public int m_ID;
    public int m_Type;
    public int m_Rank1;
    public int m_Rank2;
    public int m_RewardItem;
    public int m_RewardItemNum;
    #region 基类

    /// <summary>
    /// Begins as true. Both loaders clear it with SetError(false), so an element still reporting
    /// true comes from a lookup miss.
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
    /// Must read in the same order that Serialize writes. A change on one side misreads every later
    /// int.
    /// </summary>
    public void UnSerialize(Packet sPack)
    {
        m_ID = sPack.GetInt();
        m_Type = sPack.GetInt();
        m_Rank1 = sPack.GetInt();
        m_Rank2 = sPack.GetInt();
        m_RewardItem = sPack.GetInt();
        m_RewardItemNum = sPack.GetInt();
    }

    public void Serialize(ref Packet sPack)
    {
        sPack.PutInt(m_ID);
        sPack.PutInt(m_Type);
        sPack.PutInt(m_Rank1);
        sPack.PutInt(m_Rank2);
        sPack.PutInt(m_RewardItem);
        sPack.PutInt(m_RewardItemNum);
    }
    #endregion
    
}
public class CData_UnionGVGRankReward : CData_VirBase
{
    private static CData_UnionGVGRankReward m_Instance = null;
	
	/// <summary>
	/// Keyed by ID and written only by _addItem, so each ID keeps its first element.
	/// </summary>
	private Dictionary< int, CData_UnionGVGRankReward_Element> m_Data = new Dictionary< int, CData_UnionGVGRankReward_Element>();
    public CData_UnionGVGRankReward()
    {
    }

    /// <summary>
    /// Creates the shared instance on the first call and returns it from then on.
    /// </summary>
    public static CData_UnionGVGRankReward GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_UnionGVGRankReward();
        }
        return m_Instance;
    }

    /// <summary>
    /// Clears this object's map but registers GetInstance().LoadData with ConfFact. Call it on the
    /// shared instance so that the cleared map is the one that gets filled.
    /// </summary>
    public void Init()
    {
        m_Data.Clear();
        ConfFact.ReqConf("UnionGVGRankReward.unity3d", GetInstance().LoadData);
    }

    public override void LoadData(string szText)
    {
        // Row 1 holds the column IDs and row 2 their descriptions, so parsing starts at index 3.
        string[][] table = SystemTextManager.GetTableArray(szText);

        for (int nLine = 3; nLine < table.Length; ++nLine)
        {
            // Lines whose first cell is just a newline are skipped as blank.
            if (table[nLine][0].Equals("\n"))
            {
                continue;
            }
            CData_UnionGVGRankReward_Element element = new CData_UnionGVGRankReward_Element();
            element.SetError(false);
            int nRow = 0;
            try
            {
                string szID = table[1][nRow];
                string szDescription = table[2][nRow];
                // A column whose header ID and description are both empty is stepped over once
                // before each field. With headers ["", "ID", "Type", ...], nRow becomes 1 and m_ID
                // is read from column 1. A second blank column right after it would be read as
                // data.
                if ( szID == string.Empty  && szDescription == string.Empty)
                {
                    ++nRow;
                }
                if (nRow>table[1].Length)
                {
                    continue;
                }
        	    string szData = table[nLine][nRow];
				// Newlines are removed from the ID cell before conversion.
				szData = szData.Replace("\n",string.Empty);
                // Convert.ToInt32 throws FormatException for non-numeric text, which the catch
                // below handles. An OverflowException is not caught there.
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
                element.m_Type = Convert.ToInt32(szData);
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
                element.m_Rank1 = Convert.ToInt32(szData);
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
                element.m_Rank2 = Convert.ToInt32(szData);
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
                element.m_RewardItem = Convert.ToInt32(szData);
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
                element.m_RewardItemNum = Convert.ToInt32(szData);
                ++nRow;
            
            }
            catch (FormatException ex)
            {
                //报错
                string szValue = table[nLine][nRow];
                // Looks up the failing column's header ID and description so the log shows which
                // field, line and value could not be parsed.
                string szTempW = table[1][nRow];
                string szTempField = table[2][nRow];
                string logStr = "error:table[UnionGVGRankReward]row["+szTempW + "] line["+nLine+"] data[" + szValue + "] change[" +szTempField+"]error!";

                Debug.LogError(logStr);
                string buffer = ex.Message;
                // Ends the whole load at the first bad cell. Earlier entries stay, and later lines
                // are not read.
                break;
            }
            // A duplicate ID stops reading at this line as well.
            if (false == _addItem(element.m_ID, element)) break;
            if (m_Data.Count == 0)
            {
                string logStr = "error:table[UnionGVGRankReward size =0 error!";
                Debug.LogError(logStr);
                return;
            }
        }

    }

    /// <summary>
    /// Logs and returns false when the ID already exists, keeping the earlier element. Otherwise it
    /// stores the element.
    /// </summary>
    private bool _addItem(int ID, CData_UnionGVGRankReward_Element element)
    {
        if (m_Data.ContainsKey(ID))
        {
            string logStr = "error:table[UnionGVGRankReward]ID[" + ID + "] repeat error!";
            Debug.LogError(logStr);
            return false;
        }
        m_Data[ID] = element;
    	return true;
    }

    /// <summary>
    /// Hands out the live dictionary itself, so modifications by a caller change the shared table.
    /// </summary>
    public Dictionary< int, CData_UnionGVGRankReward_Element> GetAll()
    {
        return m_Data;
    }

    /// <summary>
    /// A miss returns a new, unstored element with m_bError true and zeroed fields, never null.
    /// </summary>
    public CData_UnionGVGRankReward_Element GetValue_ByID(int ID)
    {

        if (m_Data.ContainsKey(ID))
        {
            return m_Data[ID];
        }
        return new CData_UnionGVGRankReward_Element();
    }
	
	 #region Bin序列化
    /// <summary>
    /// Consumes elements until Position reaches Size, with no count prefix, and adds them to
    /// whatever the map already holds. Duplicate IDs are logged and skipped while reading
    /// continues.
    /// </summary>
    public override void LoadData(byte[] bytes)
    {
        Packet sPack = new Packet(bytes);


        while (sPack.Position < sPack.Size)
        {
            CData_UnionGVGRankReward_Element element = new CData_UnionGVGRankReward_Element();
            element.SetError(false);
            element.UnSerialize(sPack);
            _addItem(element.m_ID, element);
        }
    }

    /// <summary>
    /// Writes the elements back to back in the dictionary's enumeration order, which is the format
    /// the byte[] LoadData reads.
    /// </summary>
    public override void Serialize(ref Packet sPack)
    {
        foreach (KeyValuePair< int, CData_UnionGVGRankReward_Element> kvp in m_Data)
        {
            kvp.Value.Serialize(ref sPack);
        }
    }
    #endregion
    
}

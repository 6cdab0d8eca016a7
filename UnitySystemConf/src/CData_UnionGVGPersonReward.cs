/*
 * Keeps the guild-war reward table in a map keyed by ID, built from a text table or a binary
 * packet. Init clears the map and asks ConfFact for UnionGVGPersonReward.unity3d, passing the
 * shared instance's LoadData as the callback. The text LoadData turns each data line into a
 * four-int element. The byte[] LoadData uses UnSerialize until the packet ends. Every insert goes
 * through _addItem, which refuses duplicate IDs. GetValue_ByID answers a miss with a fresh element
 * whose error flag is still true.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ResMgr;

/// <summary>
/// 公会战奖励配置.
/// </summary>
public class CData_UnionGVGPersonReward_Element
{
    /// <summary>
    /// Filled by the text loader in this column order and by UnSerialize in the order Serialize
    /// writes.
    /// </summary>
    public int m_ID;
    public int m_NeedPrestige;
    public int m_RewardItem;
    public int m_RewardItemNum;
    #region 基类

    /// <summary>
    /// True by default. The loaders set it to false, so only the fallback from GetValue_ByID keeps
    /// it true.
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
    /// The field order here must match Serialize exactly. Otherwise every following int is read
    /// into the wrong field.
    /// </summary>
    public void UnSerialize(Packet sPack)
    {
        m_ID = sPack.GetInt();
        m_NeedPrestige = sPack.GetInt();
        m_RewardItem = sPack.GetInt();
        m_RewardItemNum = sPack.GetInt();
    }

    public void Serialize(ref Packet sPack)
    {
        sPack.PutInt(m_ID);
        sPack.PutInt(m_NeedPrestige);
        sPack.PutInt(m_RewardItem);
        sPack.PutInt(m_RewardItemNum);
    }
    #endregion
    
}
public class CData_UnionGVGPersonReward : CData_VirBase
{
    private static CData_UnionGVGPersonReward m_Instance = null;
	
	/// <summary>
	/// Maps reward ID to element. Only _addItem writes to it, so the first element for an ID is
	/// kept.
	/// </summary>
	private Dictionary< int, CData_UnionGVGPersonReward_Element> m_Data = new Dictionary< int, CData_UnionGVGPersonReward_Element>();
    public CData_UnionGVGPersonReward()
    {
    }

    /// <summary>
    /// Lazily creates the single shared instance and returns it on every call.
    /// </summary>
    public static CData_UnionGVGPersonReward GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_UnionGVGPersonReward();
        }
        return m_Instance;
    }

    /// <summary>
    /// Clears this object's map but hands ConfFact the shared instance's LoadData, so the two match
    /// only when Init runs on GetInstance().
    /// </summary>
    public void Init()
    {
        m_Data.Clear();
        ConfFact.ReqConf("UnionGVGPersonReward.unity3d", GetInstance().LoadData);
    }

    public override void LoadData(string szText)
    {
        // Rows 1 and 2 hold column IDs and descriptions, and data lines begin at index 3.
        string[][] table = SystemTextManager.GetTableArray(szText);

        for (int nLine = 3; nLine < table.Length; ++nLine)
        {
            if (table[nLine][0].Equals("\n"))
            {
                continue;
            }
            CData_UnionGVGPersonReward_Element element = new CData_UnionGVGPersonReward_Element();
            element.SetError(false);
            int nRow = 0;
            try
            {
                string szID = table[1][nRow];
                string szDescription = table[2][nRow];
                // A column with an empty ID and an empty description is skipped once. For example,
                // cells ["5","100","2001","3"] under headers with no blank column give m_ID 5,
                // m_NeedPrestige 100, m_RewardItem 2001 and m_RewardItemNum 3.
                if ( szID == string.Empty  && szDescription == string.Empty)
                {
                    ++nRow;
                }
                // A column past the end of the header row or of this data line skips the line.
                if (nRow >= table[1].Length || nRow >= table[nLine].Length)
                {
                    continue;
                }
        	    string szData = table[nLine][nRow];
				szData = szData.Replace("\n",string.Empty);
                // The ID cell has its newlines removed first. Non-numeric text throws
                // FormatException, which is handled in the catch below.
                element.m_ID = Convert.ToInt32(szData);
                ++nRow;
            
                szID = table[1][nRow];
                szDescription = table[2][nRow];
                if ( szID == string.Empty  && szDescription == string.Empty)
                {
                    ++nRow;
                }    
                if (nRow >= table[1].Length || nRow >= table[nLine].Length)
                {
                    continue;
                }
        	    szData = table[nLine][nRow];
                element.m_NeedPrestige = Convert.ToInt32(szData);
                ++nRow;
            
                szID = table[1][nRow];
                szDescription = table[2][nRow];
                if ( szID == string.Empty  && szDescription == string.Empty)
                {
                    ++nRow;
                }    
                if (nRow >= table[1].Length || nRow >= table[nLine].Length)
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
                if (nRow >= table[1].Length || nRow >= table[nLine].Length)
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
                // Reports the failing column through its header ID and description, along with the
                // line index and the raw value.
                string szTempW = table[1][nRow];
                string szTempField = table[2][nRow];
                string logStr = "error:table[UnionGVGPersonReward]row["+szTempW + "] line["+nLine+"] data[" + szValue + "] change[" +szTempField+"]error!";

                Debug.LogError(logStr);
                string buffer = ex.Message;
                // The first unparsable cell ends the load. Entries added before it stay, and later
                // lines are not read.
                break;
            }
            // A repeated ID also stops reading at this line.
            if (false == _addItem(element.m_ID, element)) break;
            if (m_Data.Count == 0)
            {
                string logStr = "error:table[UnionGVGPersonReward size =0 error!";
                Debug.LogError(logStr);
                return;
            }
        }

    }

    /// <summary>
    /// Refuses an ID that is already present: it logs the clash and returns false without replacing
    /// the stored element.
    /// </summary>
    private bool _addItem(int ID, CData_UnionGVGPersonReward_Element element)
    {
        if (m_Data.ContainsKey(ID))
        {
            string logStr = "error:table[UnionGVGPersonReward]ID[" + ID + "] repeat error!";
            Debug.LogError(logStr);
            return false;
        }
        m_Data[ID] = element;
    	return true;
    }

    /// <summary>
    /// Returns the live map, so a caller's changes affect the shared table.
    /// </summary>
    public Dictionary< int, CData_UnionGVGPersonReward_Element> GetAll()
    {
        return m_Data;
    }

    /// <summary>
    /// A missing ID gives a new, unstored element with m_bError true, which callers can check
    /// through GetError().
    /// </summary>
    public CData_UnionGVGPersonReward_Element GetValue_ByID(int ID)
    {

        if (m_Data.ContainsKey(ID))
        {
            return m_Data[ID];
        }
        return new CData_UnionGVGPersonReward_Element();
    }
	
	 #region Bin序列化
    /// <summary>
    /// Reads elements back to back until Position reaches Size, without first clearing the map. A
    /// duplicate ID is logged and skipped, and reading continues.
    /// </summary>
    public override void LoadData(byte[] bytes)
    {
        Packet sPack = new Packet(bytes);


        while (sPack.Position < sPack.Size)
        {
            CData_UnionGVGPersonReward_Element element = new CData_UnionGVGPersonReward_Element();
            element.SetError(false);
            element.UnSerialize(sPack);
            _addItem(element.m_ID, element);
        }
    }

    /// <summary>
    /// Writes all elements consecutively in enumeration order, the layout that the byte[] LoadData
    /// reads back.
    /// </summary>
    public override void Serialize(ref Packet sPack)
    {
        foreach (KeyValuePair< int, CData_UnionGVGPersonReward_Element> kvp in m_Data)
        {
            kvp.Value.Serialize(ref sPack);
        }
    }
    #endregion
    
}

/*
 * Loads a reward table keyed by reward id into one shared dictionary, either from a tab-style text
 * sheet or from a packed binary stream, and can write it back to a packet. Init clears the
 * dictionary and hands the singleton's LoadData to ConfFact.ReqConf as the load callback. The text
 * loader walks data rows from row 3, reads six fields per row and stops the whole load at the
 * first bad number or repeated id. The binary loader reads records back to back with the element's
 * UnSerialize, and Serialize writes them in the same field order.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// One row of the table: an id, a required point value and four integer arrays.
/// </summary>
public class CData_UnionBattlePointReward_Element
{
    //奖励id
    public int m_RewardID;
    //需求战功
    public int m_NeedUnionBattlePoint;
    //奖励组1
    public int[] m_RewardItem1;
    //奖励组2
    public int[] m_RewardItem2;
    //奖励组3
    public int[] m_RewardItem3;
    //奖励组4
    public int[] m_RewardItem4;
	
	/// <summary>
	/// Starts true, so an element made by GetValue_ByRewardID for a missing id reports an error;
	/// the loaders set it to false on every element they build.
	/// </summary>
	public bool	m_bError = true;
	public bool GetError()
	{
		return m_bError;
	}
	public void SetError(bool bError)
	{
		m_bError = bError;
	}

    
	/// <summary>
	/// Reads fields in exactly the order Serialize writes them: two ints, then four int arrays.
	/// Changing either order breaks round-tripping.
	/// </summary>
	public void UnSerialize(Packet sPack)
	{
	    m_RewardID = sPack.GetInt();
		
		
	    m_NeedUnionBattlePoint = sPack.GetInt();
		
		
	    m_RewardItem1 = sPack.GetIntAry1();
		
		
	    m_RewardItem2 = sPack.GetIntAry1();
		
		
	    m_RewardItem3 = sPack.GetIntAry1();
		
		
	    m_RewardItem4 = sPack.GetIntAry1();
		

	}

	/// <summary>
	/// Writes no count or length for the record itself, so the reader depends on this fixed field
	/// sequence to find where the next record starts.
	/// </summary>
	public void Serialize(ref Packet sPack)
	{
	    sPack.PutInt( m_RewardID);
	    sPack.PutInt( m_NeedUnionBattlePoint);
	    sPack.PutIntAry1( m_RewardItem1);
	    sPack.PutIntAry1( m_RewardItem2);
	    sPack.PutIntAry1( m_RewardItem3);
	    sPack.PutIntAry1( m_RewardItem4);
	}

}

public class CData_UnionBattlePointReward : CData_VirBase//数据类名
{

	//需CData_物件 : CData_VirBase
	
	static private CData_UnionBattlePointReward m_Instance = null;
	/// <summary>
	/// Keyed by m_RewardID; _addItem keeps the first element for each id.
	/// </summary>
	private Dictionary<int, CData_UnionBattlePointReward_Element>	m_Data = new Dictionary<int, CData_UnionBattlePointReward_Element>();//数据
	public CData_UnionBattlePointReward(){}

	/// <summary>
	/// Created lazily on first call and then reused.
	/// </summary>
	static public CData_UnionBattlePointReward GetInstance()
	{
		if (m_Instance == null)
		{
			m_Instance = new CData_UnionBattlePointReward();
		}
		
        return m_Instance;
    }
	
	/// <summary>
	/// The cleared dictionary is this instance's, and the loaded rows go into GetInstance(), so
	/// both are the same object when Init is called through GetInstance().
	/// </summary>
	public void Init()
	{
		m_Data.Clear();
		ConfFact.ReqConf("UnionBattlePointReward.unity3d", GetInstance().LoadData);
	}
	
	public override void LoadData(string szText)
	{
		string[][] strArray = SystemTextManager.GetTableArray(szText);
		// Rows 0 to 2 are header rows; rows 1 and 2 are also read per column to detect spacer
		// columns and to label error messages.
		for (int row = 3; row < strArray.Length; row++)
		{
			// A row whose first cell is just a newline counts as blank and is skipped.
			if (strArray[row][0].Equals("\n"))
				continue;

		    CData_UnionBattlePointReward_Element element = new CData_UnionBattlePointReward_Element();
			element.SetError(false);
			
			int i = 0;
			try
			{
				// A column whose header cells in rows 1 and 2 are both empty is skipped once. For
				// example, with empty headers at column 0, the id is read from column 1 and the
				// next field from column 2.
				string sFColumn = strArray[1][i];
				string sSColumn = strArray[2][i];
				if(sFColumn == string.Empty && sSColumn == string.Empty)
					i++;
				if(i > strArray[1].Length)
					continue;
				string sData = strArray[row][i];
				// Only the id cell has newlines removed before conversion.
				sData = sData.Replace("\n", string.Empty);
		        element.m_RewardID = System.Convert.ToInt32(sData);
				i++;
				sFColumn = strArray[1][i];
				sSColumn = strArray[2][i];
				if(sFColumn == string.Empty && sSColumn == string.Empty)
					i++;
				if(i > strArray[1].Length)
					continue;
				sData = strArray[row][i];
		        element.m_NeedUnionBattlePoint = System.Convert.ToInt32(sData);
				i++;
				sFColumn = strArray[1][i];
				sSColumn = strArray[2][i];
				if(sFColumn == string.Empty && sSColumn == string.Empty)
					i++;
				if(i > strArray[1].Length)
					continue;
				sData = strArray[row][i];
				// The cell is passed to OnGetStringArray with ';' as separator and the result to
				// StringToIntArr; groups 2 to 4 use the same path.
				element.m_RewardItem1 = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(sData, ';'));
				i++;
				sFColumn = strArray[1][i];
				sSColumn = strArray[2][i];
				if(sFColumn == string.Empty && sSColumn == string.Empty)
					i++;
				if(i > strArray[1].Length)
					continue;
				sData = strArray[row][i];
				element.m_RewardItem2 = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(sData, ';'));
				i++;
				sFColumn = strArray[1][i];
				sSColumn = strArray[2][i];
				if(sFColumn == string.Empty && sSColumn == string.Empty)
					i++;
				if(i > strArray[1].Length)
					continue;
				sData = strArray[row][i];
				element.m_RewardItem3 = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(sData, ';'));
				i++;
				sFColumn = strArray[1][i];
				sSColumn = strArray[2][i];
				if(sFColumn == string.Empty && sSColumn == string.Empty)
					i++;
				if(i > strArray[1].Length)
					continue;
				sData = strArray[row][i];
				element.m_RewardItem4 = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(sData, ';'));
				i++;

			    
			    
				// A repeated id ends the whole load, so later rows are not read.
				if( false == _addItem(element.m_RewardID, element) )
				{
				    break;
				}
				
			}
			catch (System.FormatException ex)
			{
				// Logs the header values of the failing column and the row index, then stops
				// loading. Rows added before the failure stay in m_Data. Only FormatException is
				// caught here.
				string sValue = strArray[row][i];
				string sNumber = strArray[1][i];
				string sChange = strArray[2][i];
				string strEx = "error:table[UnionBattlePointReward]row[" + sNumber + "] line[" + row + "] data[" + sValue + "] change[" + sChange + "]error!";
				Debug.LogError(strEx);
				strEx = ex.Message;
				break;
			}
			
			if (m_Data.Count == 0)
            {
				string strEx = "error:table[UnionBattlePointReward size =0 error!";
				Debug.LogError(strEx);
                return;
            }
		}
	}
	
	/// <summary>
	/// Returns false and logs without replacing anything when the id is already present.
	/// </summary>
	private bool _addItem(int RewardID, CData_UnionBattlePointReward_Element element)
	{
	    if ( m_Data.ContainsKey(RewardID) )
	    {
    		string strEx = "error:table[UnionBattlePointReward]RewardID[" + RewardID + "] repeat error!";
    		Debug.LogError(strEx);
		    return false;
	    }
	    m_Data[RewardID] = element;
		return true;
	}
	
	/// <summary>
	/// Returns the live dictionary, so changes made by callers affect every later lookup.
	/// </summary>
	public Dictionary<int, CData_UnionBattlePointReward_Element> GetAll()
	{
		return m_Data;
	}
	
	/// <summary>
	/// Never returns null: a missing id yields a fresh element whose GetError() is true and whose
	/// arrays are null.
	/// </summary>
	public CData_UnionBattlePointReward_Element GetValue_ByRewardID(int RewardID)
	{
	    if (m_Data.ContainsKey(RewardID))
	        return m_Data[RewardID];
	    else
	    {
	        return new CData_UnionBattlePointReward_Element();
	    }
	}

	/// <summary>
	/// Reads until the packet position reaches its size. The result of _addItem is ignored here, so
	/// a repeated id is logged and skipped while loading goes on.
	/// </summary>
	public override void LoadData(byte[] bytes)
	{
		Packet packet = new Packet(bytes);
		while(packet.Position<packet.Size)
		{
			CData_UnionBattlePointReward_Element element = new CData_UnionBattlePointReward_Element();
			element.SetError(false);
			element.UnSerialize(packet);
			_addItem(element.m_RewardID, element);
		}
	}
	
	/// <summary>
	/// Writes records in dictionary enumeration order, with no count in front.
	/// </summary>
	public override void Serialize(ref Packet sPack)
	{
		foreach(KeyValuePair<int, CData_UnionBattlePointReward_Element> kvp in m_Data)
		{
			kvp.Value.Serialize(ref sPack);
		}
	}

}

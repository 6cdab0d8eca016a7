/*
 * Holds a small table keyed by a level value, with two integers per row, loaded from a text sheet
 * or a binary packet and writable back to a packet. Init clears the table and asks
 * ConfFact.ReqConf to load the sheet into the singleton through LoadData. The text path stops at
 * the first non-numeric cell or duplicate level, and the binary path logs duplicates and
 * continues.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Three integers per row, read and written in the same order.
/// </summary>
public class CData_UnionMatchNum_Element
{
    //联盟主等级
    public int m_MainLv;
    //参战英雄个数
    public int m_BattleHeroNum;
    //固定积分
    public int m_FixIntegral;
	
	/// <summary>
	/// Default true, so only elements filled by a loader report no error.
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
	/// Reads three ints; Serialize writes them in the same order, with no separators.
	/// </summary>
	public void UnSerialize(Packet sPack)
	{
	    m_MainLv = sPack.GetInt();
		
		
	    m_BattleHeroNum = sPack.GetInt();
		
		
	    m_FixIntegral = sPack.GetInt();
		

	}

	public void Serialize(ref Packet sPack)
	{
	    sPack.PutInt( m_MainLv);
	    sPack.PutInt( m_BattleHeroNum);
	    sPack.PutInt( m_FixIntegral);
	}

}

public class CData_UnionMatchNum : CData_VirBase//数据类名
{

	//需CData_物件 : CData_VirBase
	
	static private CData_UnionMatchNum m_Instance = null;
	/// <summary>
	/// Keyed by m_MainLv, with one element per level.
	/// </summary>
	private Dictionary<int, CData_UnionMatchNum_Element>	m_Data = new Dictionary<int, CData_UnionMatchNum_Element>();//数据
	public CData_UnionMatchNum(){}

	/// <summary>
	/// Lazily creates the shared instance.
	/// </summary>
	static public CData_UnionMatchNum GetInstance()
	{
		if (m_Instance == null)
		{
			m_Instance = new CData_UnionMatchNum();
		}
		
        return m_Instance;
    }
	
	public void Init()
	{
		m_Data.Clear();
		ConfFact.ReqConf("UnionMatchNum.unity3d", GetInstance().LoadData);
	}
	
	public override void LoadData(string szText)
	{
		string[][] strArray = SystemTextManager.GetTableArray(szText);
		// Data starts after the three header rows; rows 1 and 2 mark spacer columns and label
		// errors.
		for (int row = 3; row < strArray.Length; row++)
		{
			if (strArray[row][0].Equals("\n"))
				continue;

		    CData_UnionMatchNum_Element element = new CData_UnionMatchNum_Element();
			element.SetError(false);
			
			int i = 0;
			try
			{
				string sFColumn = strArray[1][i];
				string sSColumn = strArray[2][i];
				// If both header cells of this column are empty, the read moves one column right.
				// For example, empty headers at column 0 mean m_MainLv is taken from column 1.
				if(sFColumn == string.Empty && sSColumn == string.Empty)
					i++;
				if(i > strArray[1].Length)
					continue;
				string sData = strArray[row][i];
				// Newlines are stripped from the key cell only.
				sData = sData.Replace("\n", string.Empty);
		        element.m_MainLv = System.Convert.ToInt32(sData);
				i++;
				sFColumn = strArray[1][i];
				sSColumn = strArray[2][i];
				if(sFColumn == string.Empty && sSColumn == string.Empty)
					i++;
				if(i > strArray[1].Length)
					continue;
				sData = strArray[row][i];
		        element.m_BattleHeroNum = System.Convert.ToInt32(sData);
				i++;
				sFColumn = strArray[1][i];
				sSColumn = strArray[2][i];
				if(sFColumn == string.Empty && sSColumn == string.Empty)
					i++;
				if(i > strArray[1].Length)
					continue;
				sData = strArray[row][i];
		        element.m_FixIntegral = System.Convert.ToInt32(sData);
				i++;

			    
			    
				// A duplicate level stops reading the remaining rows.
				if( false == _addItem(element.m_MainLv, element) )
				{
				    break;
				}
				
			}
			catch (System.FormatException ex)
			{
				// Logs which column and row failed, then abandons the load while keeping earlier
				// rows.
				string sValue = strArray[row][i];
				string sNumber = strArray[1][i];
				string sChange = strArray[2][i];
				string strEx = "error:table[UnionMatchNum]row[" + sNumber + "] line[" + row + "] data[" + sValue + "] change[" + sChange + "]error!";
				Debug.LogError(strEx);
				strEx = ex.Message;
				break;
			}
			
			if (m_Data.Count == 0)
            {
				string strEx = "error:table[UnionMatchNum size =0 error!";
				Debug.LogError(strEx);
                return;
            }
		}
	}
	
	/// <summary>
	/// Leaves the existing element in place on a duplicate and returns false.
	/// </summary>
	private bool _addItem(int MainLv, CData_UnionMatchNum_Element element)
	{
	    if ( m_Data.ContainsKey(MainLv) )
	    {
    		string strEx = "error:table[UnionMatchNum]MainLv[" + MainLv + "] repeat error!";
    		Debug.LogError(strEx);
		    return false;
	    }
	    m_Data[MainLv] = element;
		return true;
	}
	
	/// <summary>
	/// Returns the internal dictionary itself.
	/// </summary>
	public Dictionary<int, CData_UnionMatchNum_Element> GetAll()
	{
		return m_Data;
	}
	
	/// <summary>
	/// For an unknown level, returns a new element with zeros and GetError() true rather than null.
	/// </summary>
	public CData_UnionMatchNum_Element GetValue_ByMainLv(int MainLv)
	{
	    if (m_Data.ContainsKey(MainLv))
	        return m_Data[MainLv];
	    else
	    {
	        return new CData_UnionMatchNum_Element();
	    }
	}

	/// <summary>
	/// Loops until Position reaches Size. Because duplicates are only logged, the first record for
	/// a level wins.
	/// </summary>
	public override void LoadData(byte[] bytes)
	{
		Packet packet = new Packet(bytes);
		while(packet.Position<packet.Size)
		{
			CData_UnionMatchNum_Element element = new CData_UnionMatchNum_Element();
			element.SetError(false);
			element.UnSerialize(packet);
			_addItem(element.m_MainLv, element);
		}
	}
	
	/// <summary>
	/// Writes every element in dictionary enumeration order.
	/// </summary>
	public override void Serialize(ref Packet sPack)
	{
		foreach(KeyValuePair<int, CData_UnionMatchNum_Element> kvp in m_Data)
		{
			kvp.Value.Serialize(ref sPack);
		}
	}

}

/*
 * Maps an index to a logo entry made of an integer and a file name string. The data comes from a
 * text sheet or a binary packet and can be written back to a packet. Init clears the map and
 * requests the sheet through ConfFact.ReqConf with the singleton's LoadData. The text load stops
 * on the first format error or repeated index, while the binary load logs repeats and continues.
 */
using UnityEngine;
using System;
using System.Text;
using System.Collections.Generic;

/// <summary>
/// Three fields per entry, read and written in the same order.
/// </summary>
public class CData_UnionLogoCfg_Element
{
    //族徽ID
    public int m_Index;
    //图集名称
    public int m_AtlasName;
    //frame名称
    public string m_FileName;
	
	/// <summary>
	/// Stays true on elements not built by a loader, such as lookup fallbacks.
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
	/// Order is int, int, string; Serialize writes the string with PutStringNoZeroEnd.
	/// </summary>
	public void UnSerialize(Packet sPack)
	{
	    m_Index = sPack.GetInt();
		
		
	    m_AtlasName = sPack.GetInt();
		
		
	    m_FileName = sPack.GetString();
		

	}

	public void Serialize(ref Packet sPack)
	{
	    sPack.PutInt( m_Index);
	    sPack.PutInt( m_AtlasName);
	    sPack.PutStringNoZeroEnd( m_FileName);
	}

}

public class CData_UnionLogoCfg : CData_VirBase//数据类名
{

	//需CData_物件 : CData_VirBase
	
	static private CData_UnionLogoCfg m_Instance = null;
	/// <summary>
	/// Keyed by m_Index, keeping the first entry seen for each index.
	/// </summary>
	private Dictionary<int, CData_UnionLogoCfg_Element>	m_Data = new Dictionary<int, CData_UnionLogoCfg_Element>();//数据
	public CData_UnionLogoCfg(){}

	/// <summary>
	/// Creates the instance on first call.
	/// </summary>
	static public CData_UnionLogoCfg GetInstance()
	{
		if (m_Instance == null)
		{
			m_Instance = new CData_UnionLogoCfg();
		}
		
        return m_Instance;
    }
	
	public void Init()
	{
		m_Data.Clear();
		ConfFact.ReqConf("UnionLogoCfg.unity3d", GetInstance().LoadData);
	}
	
	public override void LoadData(string szText)
	{
		string[][] strArray = SystemTextManager.GetTableArray(szText);
		// Skips the three header rows; rows 1 and 2 also serve as column markers.
		for (int row = 3; row < strArray.Length; row++)
		{
			if (strArray[row][0].Equals("\n"))
				continue;

		    CData_UnionLogoCfg_Element element = new CData_UnionLogoCfg_Element();
			element.SetError(false);
			
			int i = 0;
			try
			{
				string sFColumn = strArray[1][i];
				string sSColumn = strArray[2][i];
				// Both header cells empty means a spacer column, and i moves past it once.
				if(sFColumn == string.Empty && sSColumn == string.Empty)
					i++;
				if(i > strArray[1].Length)
					continue;
				string sData = strArray[row][i];
				// Only this key cell has newlines removed.
				sData = sData.Replace("\n", string.Empty);
		        element.m_Index = System.Convert.ToInt32(sData);
				i++;
				sFColumn = strArray[1][i];
				sSColumn = strArray[2][i];
				if(sFColumn == string.Empty && sSColumn == string.Empty)
					i++;
				if(i > strArray[1].Length)
					continue;
				sData = strArray[row][i];
		        // Converted as an integer like the index, so a non-numeric cell raises
		        // FormatException.
		        element.m_AtlasName = System.Convert.ToInt32(sData);
				i++;
				sFColumn = strArray[1][i];
				sSColumn = strArray[2][i];
				if(sFColumn == string.Empty && sSColumn == string.Empty)
					i++;
				if(i > strArray[1].Length)
					continue;
				sData = strArray[row][i];
		        // Kept as raw text.
		        element.m_FileName = sData;
				i++;

			    
			    
				// A repeated index ends the load.
				if( false == _addItem(element.m_Index, element) )
				{
				    break;
				}
				
			}
			catch (System.FormatException ex)
			{
				// Logs the header values of the failing column and the row index, then stops
				// loading. Entries added earlier remain.
				string sValue = strArray[row][i];
				string sNumber = strArray[1][i];
				string sChange = strArray[2][i];
				string strEx = "error:table[UnionLogoCfg]row[" + sNumber + "] line[" + row + "] data[" + sValue + "] change[" + sChange + "]error!";
				Debug.LogError(strEx);
				strEx = ex.Message;
				break;
			}
			
			if (m_Data.Count == 0)
            {
				string strEx = "error:table[UnionLogoCfg size =0 error!";
				Debug.LogError(strEx);
                return;
            }
		}
	}
	
	private bool _addItem(int Index, CData_UnionLogoCfg_Element element)
	{
	    if ( m_Data.ContainsKey(Index) )
	    {
    		string strEx = "error:table[UnionLogoCfg]Index[" + Index + "] repeat error!";
    		Debug.LogError(strEx);
		    return false;
	    }
	    m_Data[Index] = element;
		return true;
	}
	
	/// <summary>
	/// The returned map is the live internal one.
	/// </summary>
	public Dictionary<int, CData_UnionLogoCfg_Element> GetAll()
	{
		return m_Data;
	}
	
	/// <summary>
	/// Missing indexes yield a new element with GetError() true and a null file name.
	/// </summary>
	public CData_UnionLogoCfg_Element GetValue_ByIndex(int Index)
	{
	    if (m_Data.ContainsKey(Index))
	        return m_Data[Index];
	    else
	    {
	        return new CData_UnionLogoCfg_Element();
	    }
	}

	/// <summary>
	/// Reads records until the packet is exhausted and ignores _addItem's result.
	/// </summary>
	public override void LoadData(byte[] bytes)
	{
		Packet packet = new Packet(bytes);
		while(packet.Position<packet.Size)
		{
			CData_UnionLogoCfg_Element element = new CData_UnionLogoCfg_Element();
			element.SetError(false);
			element.UnSerialize(packet);
			_addItem(element.m_Index, element);
		}
	}
	
	/// <summary>
	/// Writes entries in dictionary enumeration order.
	/// </summary>
	public override void Serialize(ref Packet sPack)
	{
		foreach(KeyValuePair<int, CData_UnionLogoCfg_Element> kvp in m_Data)
		{
			kvp.Value.Serialize(ref sPack);
		}
	}

}

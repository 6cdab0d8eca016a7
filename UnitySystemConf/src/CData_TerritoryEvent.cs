/*
 * Caches territory event rows, each an integer ID with a localized description, in a lazily
 * created singleton keyed by ID. Init empties the cache and asks ConfFact for
 * "TerritoryEvent.unity3d", handing over LoadData, which fills the cache either from a text table
 * or from a packed byte stream. Serialize writes that stream in the same field order UnSerialize
 * reads it. GetAll and GetValue_ByEventID both read the same dictionary the loaders fill.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq.Expressions;

/// <summary>
/// One event row; m_bError starts true and only the loaders clear it, so a default-constructed
/// element, such as the one returned for an unknown ID, reports an error through GetError.
/// </summary>
public class CData_TerritoryEvent_Element
{
	public int m_EventID;
	public string m_EventDis;
	public bool m_bError = true;//当前读取是否产生错误
	public bool GetError()
	{
		return m_bError;
	}
	public void SetError( bool bError )
	{
		m_bError = bError;
	}
	/// <summary>
	/// Reads fields in the exact order Serialize writes them; the description is then passed
	/// through CLanguage.getLanStr, so the stored text is that lookup's result rather than the raw
	/// value from the stream.
	/// </summary>
	public void UnSerialize(Packet sPack)
	{
		m_EventID = sPack.GetInt();
		m_EventDis = sPack.GetString();
		m_EventDis = CLanguage.getLanStr(m_EventDis);
	}
	/// <summary>
	/// m_EventDis is written as stored, which after loading is already the getLanStr result.
	/// </summary>
	public void Serialize(ref Packet sPack)
	{
		sPack.PutInt( m_EventID );
		sPack.PutStringNoZeroEnd( m_EventDis );
	}
}


public class CData_TerritoryEvent : CData_VirBase
{
	private static CData_TerritoryEvent m_Instance;
	private Dictionary<int, CData_TerritoryEvent_Element> m_Data = new Dictionary<int, CData_TerritoryEvent_Element>();
    public CData_TerritoryEvent()
	{
	}
	public static CData_TerritoryEvent GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_TerritoryEvent();
        }
        return m_Instance;
    }
	/// <summary>
	/// Clears this object's dictionary but registers the singleton's LoadData, so the cleared and
	/// the filled dictionary are the same only when Init is called on the instance from
	/// GetInstance.
	/// </summary>
	public void Init()
	{
        m_Data.Clear();
		ConfFact.ReqConf("TerritoryEvent.unity3d",GetInstance().LoadData);
	}
	 
    // 不使用序列化
	public override void LoadData(string szText)
    {
		string[][] table = SystemTextManager.GetTableArray(szText);
		// Rows 0 to 2 are headers; rows 1 and 2 are also read column by column to skip a column
		// blank in both and to label errors.
		for(int i = 3 ;i < table.Length; i++  )
		{
			if( table[i][0].Equals("\n") )
			{
				continue;
			}
			CData_TerritoryEvent_Element conf_element = new CData_TerritoryEvent_Element();
			conf_element.SetError(false);
			int n=0;
			try
			{
				string szflag  =  table[1][n]; 
				string szLanflag  =  table[2][n];
				if( szflag == string.Empty && szLanflag == string.Empty)
				{
					n++;
				}	
				if( n > table[1].Length )
				{
					continue;
				} 
				
				string szValue = table[i][n];
				
				szValue=szValue.Replace("\n",string.Empty);
				conf_element.m_EventID = Convert.ToInt32(szValue);
				n++;
				szflag  =  table[1][n]; 
				szLanflag  =  table[2][n];
				if( szflag == string.Empty && szLanflag == string.Empty)
				{
					n++;
				}	
				if( n > table[1].Length )
				{
					continue;
				} 
				
				szValue = table[i][n];
				conf_element.m_EventDis = CLanguage.getLanStr(szValue);
				n++;
				// A repeated EventID stops the whole load, but rows added before it stay in the
				// cache.
				if( !_addItem(conf_element.m_EventID,conf_element) )
				{
					break;
				}
				
			}
			catch(FormatException ex)
			{
				string szError;
				string szData = table[i][n];
				string szflag  =  table[1][n]; 
				string szLanflag  =  table[2][n];
				szError = "error:table[TerritoryEvent]row["+szflag +"] line["+ i +"] data["+szData+"] change["+szLanflag+"]error!";
				Debug.LogError( szError );
				szError = ex.Message;
				break;
			}
			if( m_Data.Count == 0 )
			{
				string szError = "error:table[TerritoryEvent size =0 error!";
				Debug.LogError( szError );
				return ;
			}
		}
	}
	private bool _addItem(int EventID,CData_TerritoryEvent_Element element )
	{
		if( m_Data.ContainsKey(EventID))
		{
			string szError="error:table[TerritoryEvent]EventID["+EventID+"] repeat error!" ;
			Debug.LogError( szError);
			return false;
		}
		
		m_Data[EventID] = element;
		return true;
	}
	public Dictionary<int, CData_TerritoryEvent_Element> GetAll()
    {
        return m_Data;
    }
   	public CData_TerritoryEvent_Element GetValue_ByEventID( int EventID )
    {
		if( m_Data.ContainsKey(EventID))
		{
			return m_Data[EventID];
		}
        // A missing ID yields a fresh element with zero ID, null description and GetError true,
        // never null.
        return new CData_TerritoryEvent_Element();
    }
	
	// 使用序列化
	public override void LoadData(byte[] bytes)
	{
		Packet pak = new Packet(bytes);
	
		// Reads elements back to back until the position reaches the size; the result of _addItem
		// is ignored here, so a repeated ID is logged and the first entry kept.
		while( (int)(pak.Position) < (int)(pak.Size) )
		{
			CData_TerritoryEvent_Element element = new CData_TerritoryEvent_Element();
			element.SetError( false );
			element.UnSerialize(pak);
			this._addItem(element.m_EventID,element);
		}
	}
	public override void Serialize(ref Packet sPack)
	{
		foreach (KeyValuePair<int, CData_TerritoryEvent_Element> item in m_Data) 
		{
			item.Value.Serialize( ref sPack );
		}
	}
}

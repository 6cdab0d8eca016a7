/*
 * Caches territory reward rows in a two-level dictionary, outer key m_ID and inner key m_HeroNum,
 * inside a lazily created singleton. Init empties it and requests "TerritoryReward.unity3d" from
 * ConfFact with LoadData as the callback. The text overload walks the columns of a table guided by
 * its header rows, the byte overload reads packed elements, and both store through _addItem, which
 * allows one element per (ID, HeroNum) pair. Serialize walks both levels and writes each element
 * in the order UnSerialize reads it. Callers fetch one element, one ID's inner dictionary, or
 * everything.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq.Expressions;

/// <summary>
/// One reward row; m_bError defaults to true and only the loaders clear it, so the placeholder
/// returned by a failed lookup reports an error.
/// </summary>
public class CData_TerritoryReward_Element
{
	public int m_ID;
	public int m_HeroNum;
	public string m_Name;
	public string m_Picture;
	public int m_NeedLord;
	/// <summary>
	/// m_DropItem and m_Percent each come from one ';'-separated cell in the text table and travel
	/// through packets via PutIntAry1 and GetIntAry1.
	/// </summary>
	public int[] m_DropItem;
	public int m_Efficiency;
	public int m_DropPackage;
	public int m_Diamond1;
	public int[] m_Percent;
	public string m_TerritoryDec;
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
	/// Field order here must match Serialize exactly, with ints, strings and arrays interleaved;
	/// the name and description are replaced by their CLanguage.getLanStr results after reading,
	/// while m_Picture is kept as read.
	/// </summary>
	public void UnSerialize(Packet sPack)
	{
		m_ID = sPack.GetInt();
		m_HeroNum = sPack.GetInt();
		m_Name = sPack.GetString();
		m_Name = CLanguage.getLanStr(m_Name);
		m_Picture = sPack.GetString();
		m_NeedLord = sPack.GetInt();
		m_DropItem = sPack.GetIntAry1();
		m_Efficiency = sPack.GetInt();
		m_DropPackage = sPack.GetInt();
		m_Diamond1 = sPack.GetInt();
		m_Percent = sPack.GetIntAry1();
		m_TerritoryDec = sPack.GetString();
		m_TerritoryDec = CLanguage.getLanStr(m_TerritoryDec);
	}
	public void Serialize(ref Packet sPack)
	{
		sPack.PutInt( m_ID );
		sPack.PutInt( m_HeroNum );
		sPack.PutStringNoZeroEnd( m_Name );
		sPack.PutStringNoZeroEnd( m_Picture );
		sPack.PutInt( m_NeedLord );
		sPack.PutIntAry1( m_DropItem );
		sPack.PutInt( m_Efficiency );
		sPack.PutInt( m_DropPackage );
		sPack.PutInt( m_Diamond1 );
		sPack.PutIntAry1( m_Percent );
		sPack.PutStringNoZeroEnd( m_TerritoryDec );
	}
}


public class CData_TerritoryReward : CData_VirBase
{
	private static CData_TerritoryReward m_Instance;
	private Dictionary<int,Dictionary<int, CData_TerritoryReward_Element>> m_Data = new Dictionary<int, Dictionary<int, CData_TerritoryReward_Element>>();
    public CData_TerritoryReward()
	{
	}
	public static CData_TerritoryReward GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_TerritoryReward();
        }
        return m_Instance;
    }
	public void Init()
	{
        // Clears this object's dictionary but hands ConfFact the singleton's LoadData, so both are
        // the same dictionary only when Init is called on the GetInstance object.
        m_Data.Clear();
		ConfFact.ReqConf("TerritoryReward.unity3d",GetInstance().LoadData);
	}
	 
    // 不使用序列化
	public override void LoadData(string szText)
    {
		// Data starts at row 3; rows 1 and 2 are headers consulted per column to skip blank
		// columns and to label errors.
		string[][] table = SystemTextManager.GetTableArray(szText);
		for(int i = 3 ;i < table.Length; i++  )
		{
			// A row whose first cell is exactly "\n" is passed over without creating an element.
			if( table[i][0].Equals("\n") )
			{
				continue;
			}
			CData_TerritoryReward_Element conf_element = new CData_TerritoryReward_Element();
			conf_element.SetError(false);
			int n=0;
			try
			{
				// For each field, column n is skipped when rows 1 and 2 are both empty there; for
				// example, with column 2 blank in both header rows, n goes from 2 to 3 after
				// HeroNum and m_Name is read from column 3.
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
				
				// Only the first cell has newlines stripped; later cells are converted or stored
				// as read.
				szValue=szValue.Replace("\n",string.Empty);
				conf_element.m_ID = Convert.ToInt32(szValue);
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
				conf_element.m_HeroNum = Convert.ToInt32(szValue);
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
				conf_element.m_Name = CLanguage.getLanStr(szValue);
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
				conf_element.m_Picture = szValue;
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
				conf_element.m_NeedLord = Convert.ToInt32(szValue);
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
				// The cell is split with ';' by SystemTextManager.OnGetStringArray and the pieces
				// handed to SystemOperation.StringToIntArr to form the array.
				conf_element.m_DropItem = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(szValue,';'));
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
				conf_element.m_Efficiency = Convert.ToInt32(szValue);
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
				conf_element.m_DropPackage = Convert.ToInt32(szValue);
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
				conf_element.m_Diamond1 = Convert.ToInt32(szValue);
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
				conf_element.m_Percent = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(szValue,';'));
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
				conf_element.m_TerritoryDec = CLanguage.getLanStr(szValue);
				n++;
				// A duplicate (ID, HeroNum) breaks out of the row loop; rows added earlier remain.
				if( !_addItem(conf_element.m_ID,conf_element.m_HeroNum,conf_element) )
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
				szError = "error:table[TerritoryReward]row["+szflag +"] line["+ i +"] data["+szData+"] change["+szLanflag+"]error!";
				Debug.LogError( szError );
				szError = ex.Message;
				break;
			}
			if( m_Data.Count == 0 )
			{
				string szError = "error:table[TerritoryReward size =0 error!";
				Debug.LogError( szError );
				return ;
			}
		}
	}
	/// <summary>
	/// Example: adding (5,1) then (5,2) gives m_Data[5] with inner keys 1 and 2; another (5,1) logs
	/// and returns false without replacing the first element.
	/// </summary>
	private bool _addItem(int ID,int HeroNum,CData_TerritoryReward_Element element )
	{
		if( m_Data.ContainsKey(ID))
		{
			Dictionary<int, CData_TerritoryReward_Element> temp = m_Data[ID];
			if( temp.ContainsKey(HeroNum))
			{
				string szError="error:table[TerritoryReward]ID["+ID+"]HeroNum["+HeroNum+"] repeat error!" ;
				Debug.LogError( szError);
				return false;
			}
		}
		else
		{
			m_Data[ID] = new Dictionary<int, CData_TerritoryReward_Element>();
		}
		m_Data[ID][HeroNum] = element;
		return true;
	}
	public Dictionary<int, Dictionary<int, CData_TerritoryReward_Element>> GetAll()
    {
        return m_Data;
    }
   	/// <summary>
   	/// Both keys must exist; otherwise a fresh element with GetError true is returned.
   	/// </summary>
   	public CData_TerritoryReward_Element GetValue_ByIDAndHeroNum( int ID , int HeroNum )
    {
		if( m_Data.ContainsKey(ID))
		{
			Dictionary<int, CData_TerritoryReward_Element> temp = m_Data[ID];
			if( temp.ContainsKey(HeroNum))
			{
				return temp[HeroNum];
			}
		}
        return new CData_TerritoryReward_Element();
    }
	/// <summary>
	/// Returns the live inner dictionary, so a caller's changes alter the cache; a missing ID gives
	/// a new empty dictionary that is not stored.
	/// </summary>
	public Dictionary<int, CData_TerritoryReward_Element> GetValue_ByID( int ID )
    {
		if( m_Data.ContainsKey(ID))
		{
			return m_Data[ID];
		}
        return new Dictionary<int, CData_TerritoryReward_Element>();
    }
	
	// 使用序列化
	public override void LoadData(byte[] bytes)
	{
		// Loops until the position reaches the size; a false result from _addItem is ignored, so
		// duplicates are logged and skipped, and m_Data is not cleared first, so earlier entries
		// stay.
		Packet pak = new Packet(bytes);
	
		while( (int)(pak.Position) < (int)(pak.Size) )
		{
			CData_TerritoryReward_Element element = new CData_TerritoryReward_Element();
			element.SetError( false );
			element.UnSerialize(pak);
			this._addItem(element.m_ID,element.m_HeroNum,element);
		}
	}
	public override void Serialize(ref Packet sPack)
	{
		// Visits every ID and then every HeroNum under it, writing each stored element once.
		foreach (KeyValuePair<int, Dictionary<int, CData_TerritoryReward_Element>> item in m_Data) 
		{
			foreach (KeyValuePair<int, CData_TerritoryReward_Element> item1 in item.Value) 
			{
				item1.Value.Serialize( ref sPack );
			}
		}
	}
}

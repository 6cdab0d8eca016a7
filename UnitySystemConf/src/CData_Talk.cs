/*
 * Loads the talk table into a singleton two-level map, keyed first by talk ID and then by talk
 * stage, and serves lookups from that map. Init clears the map and asks ConfFact for
 * "Talk.unity3d", passing the singleton's LoadData as the callback. The text overload parses rows
 * from SystemTextManager's table. The byte overload reads elements back from a Packet, and
 * Serialize writes every element in the layout that overload reads. Both loaders store through
 * _addItem, which rejects a repeated ID and stage pair, and lookups return new empty objects
 * rather than null on a miss.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq.Expressions;



public class CData_Talk : CData_VirBase
{
	/// <summary>
	/// Created lazily on the first GetInstance call; the public constructor still allows other
	/// instances, but Init loads into this one.
	/// </summary>
	private static CData_Talk m_Instance;
	/// <summary>
	/// Outer key is m_TalkID and inner key is m_TalkStage, so each pair holds at most one element.
	/// </summary>
	private Dictionary<int,Dictionary<int, CData_Talk_Element>> m_Data = new Dictionary<int, Dictionary<int, CData_Talk_Element>>();
    public CData_Talk()
	{
	}
	public static CData_Talk GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_Talk();
        }
        return m_Instance;
    }
	public void Init()
	{
        m_Data.Clear();
		// The callback is bound to GetInstance(), so parsed rows land in the singleton's map.
		ConfFact.ReqConf("Talk.unity3d",GetInstance().LoadData);
	}
	 
    // 不使用序列化
	public override void LoadData(string szText)
    {
		// Rows 0 to 2 are headers: row 1 holds a per-column flag and row 2 a language flag, and
		// data rows start at 3.
		string[][] table = SystemTextManager.GetTableArray(szText);
		for(int i = 3 ;i < table.Length; i++  )
		{
			// A row whose first cell is only a newline counts as blank and is skipped.
			if( table[i][0].Equals("\n") )
			{
				continue;
			}
			CData_Talk_Element conf_element = new CData_Talk_Element();
			conf_element.SetError(false);
			// n is the column cursor shared by every field below; it moves once per field read and
			// once more for each skipped column.
			int n=0;
			try
			{
				string szflag  =  table[1][n]; 
				string szLanflag  =  table[2][n];
				// A column whose flag and language flag are both empty is stepped over, and only
				// one per field: with columns 0 and 1 both empty, TalkID is still read from column
				// 1.
				if( szflag == string.Empty && szLanflag == string.Empty)
				{
					n++;
				}	
				if( n > table[1].Length )
				{
					continue;
				} 
				
				string szValue = table[i][n];
				
				// Line breaks are removed from the key cells before Convert.ToInt32, which throws
				// FormatException on text that is not an integer.
				szValue=szValue.Replace("\n",string.Empty);
				conf_element.m_TalkID = Convert.ToInt32(szValue);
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
				
				szValue=szValue.Replace("\n",string.Empty);
				conf_element.m_TalkStage = Convert.ToInt32(szValue);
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
				// Model and Action keep the raw cell text, line breaks included.
				conf_element.m_Model = szValue;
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
				// Parsed with the invariant culture, so "1.5" reads as one and a half whatever the
				// device locale.
				conf_element.m_ModelZoom = float.Parse(szValue, System.Globalization.CultureInfo.InvariantCulture);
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
				conf_element.m_RotateValue = float.Parse(szValue, System.Globalization.CultureInfo.InvariantCulture);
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
				conf_element.m_ModelPos = Convert.ToInt32(szValue);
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
				conf_element.m_Action = szValue;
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
				conf_element.m_ActionType = Convert.ToInt32(szValue);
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
				// Name and TalkString store what CLanguage.getLanStr returns for the cell, not the
				// cell text itself.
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
				conf_element.m_TalkString = CLanguage.getLanStr(szValue);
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
				// These steps read no values: each moves n forward only when the current column's
				// flags are both empty, and an index past the end of a header row throws
				// IndexOutOfRangeException, dropping the row before it is added.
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
				// A repeated ID and stage pair stops the whole load at this row; rows already
				// stored stay in the map.
				if( !_addItem(conf_element.m_TalkID,conf_element.m_TalkStage,conf_element) )
				{
					break;
				}
				
			}
			catch(FormatException ex)
			{
				string szError;
				// The log names the column's flag, the row index i and the cell that failed, and
				// the break below abandons the rest of the table.
				string szData = table[i][n];
				string szflag  =  table[1][n]; 
				string szLanflag  =  table[2][n];
				szError = "error:table[Talk]row["+szflag +"] line["+ i +"] data["+szData+"] change["+szLanflag+"]error!";
				Debug.LogError( szError );
				szError = ex.Message;
				break;
			}
			catch(IndexOutOfRangeException)
			{
				// An out-of-range index, whether from a short data row or a short header row,
				// drops only this row and parsing goes on.
				continue;
			}
			if( m_Data.Count == 0 )
			{
				string szError = "error:table[Talk size =0 error!";
				Debug.LogError( szError );
				return ;
			}
		}
	}
	/// <summary>
	/// Creates the inner map on the first use of a TalkID; on a repeated pair it logs, returns
	/// false and leaves the stored element unchanged.
	/// </summary>
	private bool _addItem(int TalkID,int TalkStage,CData_Talk_Element element )
	{
		if( m_Data.ContainsKey(TalkID))
		{
			Dictionary<int, CData_Talk_Element> temp = m_Data[TalkID];
			if( temp.ContainsKey(TalkStage))
			{
				string szError="error:table[Talk]TalkID["+TalkID+"]TalkStage["+TalkStage+"] repeat error!" ;
				Debug.LogError( szError);
				return false;
			}
		}
		else
		{
			m_Data[TalkID] = new Dictionary<int, CData_Talk_Element>();
		}
		m_Data[TalkID][TalkStage] = element;
		return true;
	}
	public Dictionary<int, Dictionary<int, CData_Talk_Element>> GetAll()
    {
        // Returns the live map, so changes made by callers affect later lookups.
        return m_Data;
    }
   	public CData_Talk_Element GetValue_ByTalkIDAndTalkStage( int TalkID , int TalkStage )
    {
		if( m_Data.ContainsKey(TalkID))
		{
			Dictionary<int, CData_Talk_Element> temp = m_Data[TalkID];
			if( temp.ContainsKey(TalkStage))
			{
				return temp[TalkStage];
			}
		}
        // A miss returns a new default element, never null, and does not add it to the map.
        return new CData_Talk_Element();
    }
	public Dictionary<int, CData_Talk_Element> GetValue_ByTalkID( int TalkID )
    {
		if( m_Data.ContainsKey(TalkID))
		{
			return m_Data[TalkID];
		}
        // A miss returns a new empty map that is not stored.
        return new Dictionary<int, CData_Talk_Element>();
    }
	
	// 使用序列化
	public override void LoadData(byte[] bytes)
	{
		Packet pak = new Packet(bytes);
	
		// The loop ends only once the UnSerialize calls have moved Position up to Size.
		while( (int)(pak.Position) < (int)(pak.Size) )
		{
			CData_Talk_Element element = new CData_Talk_Element();
			element.SetError( false );
			element.UnSerialize(pak);
			// The return value is ignored here, so a repeated pair is logged and loading
			// continues, unlike the text loader, which stops.
			this._addItem(element.m_TalkID,element.m_TalkStage,element);
		}
	}
	public override void Serialize(ref Packet sPack)
	{
		// Elements are written one after another in dictionary enumeration order with no count
		// written here, which matches the byte loader reading until the packet ends.
		foreach (KeyValuePair<int, Dictionary<int, CData_Talk_Element>> item in m_Data) 
		{
			foreach (KeyValuePair<int, CData_Talk_Element> item1 in item.Value) 
			{
				item1.Value.Serialize( ref sPack );
			}
		}
	}
}

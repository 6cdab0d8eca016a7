/*
 * Caches task rows keyed by m_TaskID in a lazily created singleton. Init empties the cache and
 * requests "task.unity3d" through ConfFact with LoadData as the callback. The text overload reads
 * fifteen fields per data row from left to right, converting all but the name and description to
 * int and passing those two through CLanguage.getLanStr; the byte overload reads the same fifteen
 * fields packed back to back. _addItem keeps the first element for each TaskID, and Serialize
 * writes elements in the layout UnSerialize expects.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq.Expressions;

/// <summary>
/// m_bError starts true and only the loaders clear it, so the element GetValue_ByTaskID returns for
/// an unknown ID reports an error.
/// </summary>
public class CData_task_Element
{
	public int m_TaskID;
	public int m_TaskType;
	public int m_WeekDay;
	public int m_TaskLevel;
	public int m_TaskCloseType;
	public int m_TaskCloseNums;
	public int m_NestTask;
	public int m_TaskRewardExp;
	public int m_TaskRewardDiamod;
	public int m_TaskRewardGold;
	public int m_TaskRewardItem;
	public int m_TaskRewardItemNum;
	public string m_TaskName;
	public string m_TaskDepict;
	public int m_TaskPic;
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
	/// Reads twelve ints, two strings, then one int, the same order Serialize writes; both strings
	/// are replaced by their getLanStr results.
	/// </summary>
	public void UnSerialize(Packet sPack)
	{
		m_TaskID = sPack.GetInt();
		m_TaskType = sPack.GetInt();
		m_WeekDay = sPack.GetInt();
		m_TaskLevel = sPack.GetInt();
		m_TaskCloseType = sPack.GetInt();
		m_TaskCloseNums = sPack.GetInt();
		m_NestTask = sPack.GetInt();
		m_TaskRewardExp = sPack.GetInt();
		m_TaskRewardDiamod = sPack.GetInt();
		m_TaskRewardGold = sPack.GetInt();
		m_TaskRewardItem = sPack.GetInt();
		m_TaskRewardItemNum = sPack.GetInt();
		m_TaskName = sPack.GetString();
		m_TaskName = CLanguage.getLanStr(m_TaskName);
		m_TaskDepict = sPack.GetString();
		m_TaskDepict = CLanguage.getLanStr(m_TaskDepict);
		m_TaskPic = sPack.GetInt();
	}
	/// <summary>
	/// Strings are written as currently stored, which for a loaded element means after
	/// localization.
	/// </summary>
	public void Serialize(ref Packet sPack)
	{
		sPack.PutInt( m_TaskID );
		sPack.PutInt( m_TaskType );
		sPack.PutInt( m_WeekDay );
		sPack.PutInt( m_TaskLevel );
		sPack.PutInt( m_TaskCloseType );
		sPack.PutInt( m_TaskCloseNums );
		sPack.PutInt( m_NestTask );
		sPack.PutInt( m_TaskRewardExp );
		sPack.PutInt( m_TaskRewardDiamod );
		sPack.PutInt( m_TaskRewardGold );
		sPack.PutInt( m_TaskRewardItem );
		sPack.PutInt( m_TaskRewardItemNum );
		sPack.PutStringNoZeroEnd( m_TaskName );
		sPack.PutStringNoZeroEnd( m_TaskDepict );
		sPack.PutInt( m_TaskPic );
	}
}


public class CData_task : CData_VirBase
{
	private static CData_task m_Instance;
	/// <summary>
	/// GetAll hands out this same dictionary, so callers see later loads and their own changes go
	/// straight into the cache.
	/// </summary>
	private Dictionary<int, CData_task_Element> m_Data = new Dictionary<int, CData_task_Element>();
    public CData_task()
	{
	}
	public static CData_task GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_task();
        }
        return m_Instance;
    }
	/// <summary>
	/// Clears this object's dictionary but registers the singleton's LoadData, so both refer to the
	/// same cache only when Init runs on the GetInstance object.
	/// </summary>
	public void Init()
	{
        m_Data.Clear();
		ConfFact.ReqConf("task.unity3d",GetInstance().LoadData);
	}
	 
    // 不使用序列化
	public override void LoadData(string szText)
    {
		string[][] table = SystemTextManager.GetTableArray(szText);
		// Rows 0 to 2 are headers; rows 1 and 2 are read per column to skip blank columns and to
		// build error messages.
		for(int i = 3 ;i < table.Length; i++  )
		{
			// A row whose first cell is exactly "\n" produces no element.
			if( table[i][0].Equals("\n") )
			{
				continue;
			}
			CData_task_Element conf_element = new CData_task_Element();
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
				
				// Only this first cell has newlines removed before conversion; the other cells are
				// used as read.
				szValue=szValue.Replace("\n",string.Empty);
				conf_element.m_TaskID = Convert.ToInt32(szValue);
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
				conf_element.m_TaskType = Convert.ToInt32(szValue);
				n++;
				// Each field lands at its position plus the number of skipped columns before it;
				// after TaskType n is 2, and if column 2 is blank in both header rows n becomes 3
				// without checking column 3, so a second blank column is read as WeekDay and an
				// empty cell makes Convert.ToInt32 throw FormatException.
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
				conf_element.m_WeekDay = Convert.ToInt32(szValue);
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
				conf_element.m_TaskLevel = Convert.ToInt32(szValue);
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
				conf_element.m_TaskCloseType = Convert.ToInt32(szValue);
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
				conf_element.m_TaskCloseNums = Convert.ToInt32(szValue);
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
				conf_element.m_NestTask = Convert.ToInt32(szValue);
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
				conf_element.m_TaskRewardExp = Convert.ToInt32(szValue);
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
				conf_element.m_TaskRewardDiamod = Convert.ToInt32(szValue);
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
				conf_element.m_TaskRewardGold = Convert.ToInt32(szValue);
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
				conf_element.m_TaskRewardItem = Convert.ToInt32(szValue);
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
				conf_element.m_TaskRewardItemNum = Convert.ToInt32(szValue);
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
				// Name and description are stored as getLanStr results rather than the raw cell
				// text.
				conf_element.m_TaskName = CLanguage.getLanStr(szValue);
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
				conf_element.m_TaskDepict = CLanguage.getLanStr(szValue);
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
				conf_element.m_TaskPic = Convert.ToInt32(szValue);
				n++;
				// A repeated TaskID ends the load; tasks added from earlier rows stay.
				if( !_addItem(conf_element.m_TaskID,conf_element) )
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
				szError = "error:table[task]row["+szflag +"] line["+ i +"] data["+szData+"] change["+szLanflag+"]error!";
				Debug.LogError( szError );
				szError = ex.Message;
				break;
			}
			if( m_Data.Count == 0 )
			{
				string szError = "error:table[task size =0 error!";
				Debug.LogError( szError );
				return ;
			}
		}
	}
	private bool _addItem(int TaskID,CData_task_Element element )
	{
		if( m_Data.ContainsKey(TaskID))
		{
			string szError="error:table[task]TaskID["+TaskID+"] repeat error!" ;
			Debug.LogError( szError);
			return false;
		}
		
		m_Data[TaskID] = element;
		return true;
	}
	public Dictionary<int, CData_task_Element> GetAll()
    {
        return m_Data;
    }
   	/// <summary>
   	/// An unknown TaskID yields a fresh element with zeroed ints, null strings and GetError true.
   	/// </summary>
   	public CData_task_Element GetValue_ByTaskID( int TaskID )
    {
		if( m_Data.ContainsKey(TaskID))
		{
			return m_Data[TaskID];
		}
        return new CData_task_Element();
    }
	
	// 使用序列化
	public override void LoadData(byte[] bytes)
	{
		// Reads elements until the position reaches the size; duplicates are logged by _addItem
		// and skipped, and since m_Data is not cleared here, entries from an earlier load stay.
		Packet pak = new Packet(bytes);
	
		while( pak.Position < pak.Size )
		{
			CData_task_Element element = new CData_task_Element();
			element.SetError( false );
			element.UnSerialize(pak);
			this._addItem(element.m_TaskID,element);
		}
	}
	public override void Serialize(ref Packet sPack)
	{
		// Writes each stored task once, using the element's own field order.
		foreach (KeyValuePair<int, CData_task_Element> item in m_Data) 
		{
			item.Value.Serialize( ref sPack );
		}
	}
}

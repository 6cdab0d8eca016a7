/*
 * Holds the daily task rows, keyed first by m_WeekNeed and then by m_Nums, in one shared instance.
 * Init clears the table and asks ConfFact for "DailyTask.unity3d", passing LoadData as the
 * callback. The text overload parses a grid whose first rows are headers, and the byte overload
 * reads records written by Serialize. Both loaders store elements through _addItem, which rejects
 * a repeated key pair. The lookup methods return placeholders instead of null when a key is
 * absent.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using LuaInterface;
using ICSharpCode.SharpZipLib.Zip;

public class CData_DailyTask_Element
{
	public int m_WeekNeed;
	public int m_Nums;
	public int m_Schedule;
	public int m_ItemId;
	public int m_UnionExp;
	public int m_UnionMoney62;
	public string m_Description;
	/// <summary>
	/// Starts true, so an element made by the lookup fallback reports an error; both loaders set it
	/// to false, and it is not written by Serialize.
	/// </summary>
	public bool m_bError = true;


	public CData_DailyTask_Element()
	{
	}

	public bool GetError()
	{
		return m_bError;
	}

	public void SetError( bool bError )
	{
		m_bError = bError;
	}

	/// <summary>
	/// Reads fields in the order Serialize writes them; the description then goes through
	/// CLanguage.getLanStr.
	/// </summary>
	public void UnSerialize ( Packet sPack )
	{
		m_WeekNeed = sPack.GetInt();
		m_Nums = sPack.GetInt();
		m_Schedule = sPack.GetInt();
		m_ItemId = sPack.GetInt();
		m_UnionExp = sPack.GetInt();
		m_UnionMoney62 = sPack.GetInt();
		m_Description = sPack.GetString();
		m_Description = CLanguage.getLanStr(m_Description);
	}

	public void Serialize(ref Packet sPack)
	{
		sPack.PutInt(m_WeekNeed);
		sPack.PutInt(m_Nums);
		sPack.PutInt(m_Schedule);
		sPack.PutInt(m_ItemId);
		sPack.PutInt(m_UnionExp);
		sPack.PutInt(m_UnionMoney62);
		sPack.PutStringNoZeroEnd(m_Description);
	}

}

public class CData_DailyTask : CData_VirBase
{
	static CData_DailyTask m_Instance = null;
	Dictionary < int , Dictionary < int, CData_DailyTask_Element > > m_Data = new Dictionary<int, Dictionary<int,CData_DailyTask_Element>>();

	public CData_DailyTask()
	{
	}

	public static CData_DailyTask GetInstance()
	{
		if (m_Instance == null)
		{
			m_Instance = new CData_DailyTask();
		}
		return m_Instance;
	}

	public void Init()
	{
		m_Data.Clear();
		ConfFact.ReqConf ( "DailyTask.unity3d" , CData_DailyTask.GetInstance().LoadData );
	}

	public override void LoadData ( string szText )
	{
		// Rows 1 and 2 are header rows that decide which columns to skip; data starts at row 3.
		string[][] bValue = SystemTextManager.GetTableArray(szText);
		for (int i=3; i<bValue.Length; i++)
		{
			if (bValue[i][0].Equals("\n"))
			{
				continue;
			}
			CData_DailyTask_Element element = new CData_DailyTask_Element();
			element.SetError(false);
			int Count = 0;
			try
				{
					string bFirstData = bValue[1][Count];
					string bTwoData = bValue[2][Count];
					// If both header cells of the current column are empty, that single column is
					// stepped over. For example, when column 0 is blank in rows 1 and 2,
					// m_WeekNeed comes from column 1 and m_Nums from column 2.
					if (bFirstData == string.Empty && bTwoData == string.Empty)
					{
						Count++;
					}
					if (Count > bValue[1].Length)
					{
						continue;
					}
					string strValue = bValue[i][Count];
					// Only this first cell has its newline stripped.
					strValue=strValue.Replace("\n", string.Empty);
					// A non-numeric or empty cell makes Convert.ToInt32 throw FormatException,
					// which the catch below handles.
					element.m_WeekNeed = Convert.ToInt32(strValue);
					Count++;
					bFirstData = bValue[1][Count];
					bTwoData = bValue[2][Count];
					if (bFirstData == string.Empty && bTwoData == string.Empty)
					{
						Count++;
					}
					if (Count > bValue[1].Length)
					{
						continue;
					}
					strValue = bValue[i][Count];
					element.m_Nums = Convert.ToInt32(strValue);
					Count++;
					bFirstData = bValue[1][Count];
					bTwoData = bValue[2][Count];
					if (bFirstData == string.Empty && bTwoData == string.Empty)
					{
						Count++;
					}
					if (Count > bValue[1].Length)
					{
						continue;
					}
					strValue = bValue[i][Count];
					element.m_Schedule = Convert.ToInt32(strValue);
					Count++;
					bFirstData = bValue[1][Count];
					bTwoData = bValue[2][Count];
					if (bFirstData == string.Empty && bTwoData == string.Empty)
					{
						Count++;
					}
					if (Count > bValue[1].Length)
					{
						continue;
					}
					strValue = bValue[i][Count];
					element.m_ItemId = Convert.ToInt32(strValue);
					Count++;
					bFirstData = bValue[1][Count];
					bTwoData = bValue[2][Count];
					if (bFirstData == string.Empty && bTwoData == string.Empty)
					{
						Count++;
					}
					if (Count > bValue[1].Length)
					{
						continue;
					}
					strValue = bValue[i][Count];
					element.m_UnionExp = Convert.ToInt32(strValue);
					Count++;
					bFirstData = bValue[1][Count];
					bTwoData = bValue[2][Count];
					if (bFirstData == string.Empty && bTwoData == string.Empty)
					{
						Count++;
					}
					if (Count > bValue[1].Length)
					{
						continue;
					}
					strValue = bValue[i][Count];
					element.m_UnionMoney62 = Convert.ToInt32(strValue);
					Count++;
					bFirstData = bValue[1][Count];
					bTwoData = bValue[2][Count];
					if (bFirstData == string.Empty && bTwoData == string.Empty)
					{
						Count++;
					}
					if (Count > bValue[1].Length)
					{
						continue;
					}
					strValue = bValue[i][Count];
					element.m_Description = CLanguage.getLanStr(strValue);
					Count++;
					// A repeated WeekNeed/Nums pair drops this row and stops reading all later
					// rows.
					if (!_addItem(element.m_WeekNeed, element.m_Nums, element))
					{
						break;
					}
				}
				catch (System.FormatException bExp)
				{
					string DebugInfo;
					// Count still points at the failing column, so the log shows its header cells
					// and the row index; break then keeps only the rows added so far.
					string bData = bValue[i][Count];
					string bFlag = bValue[1][Count];
					string bFlagTwo = bValue[2][Count];
					DebugInfo = "error:table[DailyTask]row[" + bFlag +"] line[" + i +"] data[" + bData + "] change[" + bFlagTwo +"]error!";
					Debug.LogError(DebugInfo);
					DebugInfo=bExp.Message;
					break;
				}
			if ( m_Data.Count == 0 )
			{
				string DebugInfo = "error:table[DailyTask size =0 error!";
				Debug.LogError(DebugInfo);
				return;
			}
		}
	}

	/// <summary>
	/// Returns false and keeps the existing element when the pair is already present; otherwise it
	/// creates the inner dictionary on first use of WeekNeed.
	/// </summary>
	bool _addItem(int WeekNeed, int Nums, CData_DailyTask_Element element)
	{
		if (m_Data.ContainsKey(WeekNeed))
		{
			Dictionary < int, CData_DailyTask_Element > data = m_Data[WeekNeed];
			{
				if (data.ContainsKey(Nums))
				{
					string DebugInfo = "error:table[DailyTask]WeekNeed[" + WeekNeed + "]Nums[" + Nums + "] repeat error!";
					Debug.LogError(DebugInfo);
					return false;
				}
			}

		}
		else
		{
			m_Data[WeekNeed] = new Dictionary < int, CData_DailyTask_Element>();
		}
		m_Data[WeekNeed][Nums] = element;
		return true;
	}

	public Dictionary < int , Dictionary < int, CData_DailyTask_Element > > GetAll()
	{
		return m_Data;
	}

	public CData_DailyTask_Element GetValue_ByWeekNeedAndNums(int WeekNeed, int Nums)
	{
		if (m_Data.ContainsKey(WeekNeed))
		{
			Dictionary < int, CData_DailyTask_Element > data = m_Data[WeekNeed];
			if (data.ContainsKey(Nums))
			{
				return data[Nums];
			}
		}
		// A missing pair gives a new element with zero fields and GetError() true, never null.
		return new CData_DailyTask_Element();
	}

	public Dictionary < int, CData_DailyTask_Element > GetValue_ByWeekNeed(int WeekNeed)
	{
		if (m_Data.ContainsKey(WeekNeed))
		{
			return m_Data[WeekNeed];
		}
		// This empty dictionary is not stored, so adding to it leaves the table unchanged.
		Dictionary < int , CData_DailyTask_Element > data2 = new  Dictionary < int, CData_DailyTask_Element>();
		return data2;
	}

	public override void LoadData( byte[] bytes )
	{
		Packet bPacket = new Packet( bytes );
		// Reads whole records until Position reaches Size; a duplicate is logged and skipped, and
		// reading continues.
		while ( bPacket.Position < bPacket.Size )
		{
			CData_DailyTask_Element element = new CData_DailyTask_Element();
			element.SetError(false);
			element.UnSerialize ( bPacket );
			_addItem(element.m_WeekNeed, element.m_Nums, element);
		}
	}

	public override void Serialize(ref Packet sPack)
	{
		// Writes each element in dictionary order with no count or keys, so the byte loader reads
		// until the packet ends.
		foreach (KeyValuePair < int , Dictionary < int, CData_DailyTask_Element > > it in m_Data)
		{
			foreach (KeyValuePair < int, CData_DailyTask_Element > it1 in it.Value)
			{
				it1.Value.Serialize(ref sPack);
			}
		}
	}

}

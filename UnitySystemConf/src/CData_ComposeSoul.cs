/*
 * Loads soul-composition table rows, keyed by soul ID, into a single lazily created instance. Rows
 * come from a text table or a binary packet, and the map can be written back out. Init clears the
 * map and requests the "ComposeSoul.unity3d" asset, passing the text loader as its callback.
 * Lookups go through GetAll or GetValue_BySoulID.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LuaInterface;
using ICSharpCode.SharpZipLib.Zip;

public class CData_ComposeSoul : CData_VirBase
{
	/// <summary>
	/// Created on the first GetInstance call and then shared by every caller.
	/// </summary>
	static CData_ComposeSoul m_Instance = null;
	Dictionary < int, CData_ComposeSoul_Element > m_Data = new Dictionary<int,CData_ComposeSoul_Element>();

	public CData_ComposeSoul()
	{
	}

	public static CData_ComposeSoul GetInstance()
	{
		if (m_Instance == null)
		{
			m_Instance = new CData_ComposeSoul();
		}
		return m_Instance;
	}

	public void Init()
	{
		m_Data.Clear();
		// Clearing first means a repeated Init rebuilds the table instead of tripping the
		// duplicate-ID check.
		ConfFact.ReqConf ( "ComposeSoul.unity3d" , CData_ComposeSoul.GetInstance().LoadData );
	}

	public override void LoadData ( string szText )
	{
		string[][] bValue = SystemTextManager.GetTableArray(szText);
		// Rows 0 to 2 are headers; rows 1 and 2 mark which columns hold no data.
		for (int i=3; i<bValue.Length; i++)
		{
			// A row whose first cell is just a newline counts as blank.
			if (bValue[i][0].Equals("\n"))
			{
				continue;
			}
			CData_ComposeSoul_Element element = new CData_ComposeSoul_Element();
			element.SetError(false);
			int Count = 0;
			try
				{
					// If rows 1 and 2 are both empty in column 0, Count becomes 1. The ID is then
					// read from column 1 and the next field starts at column 2. Each field skips
					// at most one blank column.
					string bFirstData = bValue[1][Count];
					string bTwoData = bValue[2][Count];
					if (bFirstData == string.Empty && bTwoData == string.Empty)
					{
						Count++;
					}
					if (Count > bValue[1].Length)
					{
						continue;
					}
					string strValue = bValue[i][Count];
					// Only the ID cell has embedded newlines stripped.
					strValue=strValue.Replace("\n", string.Empty);
					element.m_SoulID = Convert.ToInt32(strValue);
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
					element.m_IsComp = Convert.ToInt32(strValue);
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
					element.m_CompNeedValue = Convert.ToInt32(strValue);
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
					element.m_CompNeedMoney = Convert.ToInt32(strValue);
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
					element.m_SoulValue = Convert.ToInt32(strValue);
					Count++;
					// A repeated ID stops parsing of every later row.
					if (!_addItem(element.m_SoulID, element))
					{
						break;
					}
				}
				catch (System.FormatException bExp)
				{
					string DebugInfo;
					// The log reports the raw cell and both header cells at the failing column.
					// Rows already added stay loaded.
					string bData = bValue[i][Count];
					string bFlag = bValue[1][Count];
					string bFlagTwo = bValue[2][Count];
					DebugInfo = "error:table[ComposeSoul]row[" + bFlag +"] line[" + i +"] data[" + bData + "] change[" + bFlagTwo +"]error!";
					Debug.LogError(DebugInfo);
					DebugInfo=bExp.Message;
					break;
				}
			if ( m_Data.Count == 0 )
			{
				string DebugInfo = "error:table[ComposeSoul size =0 error!";
				Debug.LogError(DebugInfo);
				return;
			}
		}
	}

	bool _addItem(int SoulID, CData_ComposeSoul_Element element)
	{
		if (m_Data.ContainsKey(SoulID))
		{
			string DebugInfo = "error:table[ComposeSoul]SoulID[" + SoulID + "] repeat error!";
			Debug.LogError(DebugInfo);
			return false;
		}
		m_Data[SoulID] = element;
		return true;
	}

	public Dictionary < int, CData_ComposeSoul_Element > GetAll()
	{
		return m_Data;
	}

	public CData_ComposeSoul_Element GetValue_BySoulID(int SoulID)
	{
		if (m_Data.ContainsKey(SoulID))
		{
			return m_Data[SoulID];
		}
		// A missing ID yields a new, unstored default element instead of null.
		return new CData_ComposeSoul_Element();
	}

	public override void LoadData( byte[] bytes )
	{
		Packet bPacket = new Packet( bytes );
		// Unlike the text loader, a duplicate ID is logged and dropped here, and reading
		// continues.
		while ( bPacket.Position < bPacket.Size )
		{
			CData_ComposeSoul_Element element = new CData_ComposeSoul_Element();
			element.SetError(false);
			element.UnSerialize ( bPacket );
			_addItem(element.m_SoulID, element);
		}
	}

	public override void Serialize(ref Packet sPack)
	{
		// Elements are written back to back with no count, so the binary loader reads until the
		// packet ends.
		foreach (KeyValuePair <int, CData_ComposeSoul_Element> it in m_Data)
		{
			it.Value.Serialize(ref sPack);
		}
	}

}

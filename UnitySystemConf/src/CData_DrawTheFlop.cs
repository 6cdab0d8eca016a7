/*
 * Holds the flop reward rows in one shared instance, keyed first by m_RewordType and then by m_Lv.
 * Init clears the table and requests "DrawTheFlop.unity3d" through ConfFact.ReqConf, with this
 * instance's LoadData as the callback. The text loader walks a header-led grid one column per
 * field, and the byte loader reads back records that Serialize writes. Both loaders hand each
 * finished element to _addItem, which refuses a second element for the same key pair. Callers read
 * the table through the GetAll and GetValue methods, which return empty placeholders for unknown
 * keys.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LuaInterface;
using ICSharpCode.SharpZipLib.Zip;

public class CData_DrawTheFlop_Element
{
	public int m_RewordType;
	public int m_Lv;
	public int m_CoinNeed2;
	public int m_DiamondNeed3;
	public int m_DiamondNeed4;
	public int m_SpecDiamondNeed;
	public int[] m_DropPackage1;
	public int[] m_DropChance1;
	public int[] m_DropPackage2;
	public int[] m_DropChance2;
	public int[] m_DropPackage3;
	public int[] m_DropChance3;
	public int[] m_DropPackage4;
	public int[] m_DropChance4;
	public int[] m_LastChance;
	/// <summary>
	/// Is true for any element built outside the loaders, such as the fallback from
	/// GetValue_ByRewordTypeAndLv; each loader clears it before filling the fields.
	/// </summary>
	public bool m_bError = true;


	public CData_DrawTheFlop_Element()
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
	/// The read order must match Serialize exactly: six ints followed by nine int arrays, because
	/// the packet holds no field names.
	/// </summary>
	public void UnSerialize ( Packet sPack )
	{
		m_RewordType = sPack.GetInt();
		m_Lv = sPack.GetInt();
		m_CoinNeed2 = sPack.GetInt();
		m_DiamondNeed3 = sPack.GetInt();
		m_DiamondNeed4 = sPack.GetInt();
		m_SpecDiamondNeed = sPack.GetInt();
		m_DropPackage1 = sPack.GetIntAry1();
		m_DropChance1 = sPack.GetIntAry1();
		m_DropPackage2 = sPack.GetIntAry1();
		m_DropChance2 = sPack.GetIntAry1();
		m_DropPackage3 = sPack.GetIntAry1();
		m_DropChance3 = sPack.GetIntAry1();
		m_DropPackage4 = sPack.GetIntAry1();
		m_DropChance4 = sPack.GetIntAry1();
		m_LastChance = sPack.GetIntAry1();
	}

	/// <summary>
	/// Writes the six ints first and then the nine arrays, in the order UnSerialize reads them
	/// back.
	/// </summary>
	public void Serialize(ref Packet sPack)
	{
		sPack.PutInt(m_RewordType);
		sPack.PutInt(m_Lv);
		sPack.PutInt(m_CoinNeed2);
		sPack.PutInt(m_DiamondNeed3);
		sPack.PutInt(m_DiamondNeed4);
		sPack.PutInt(m_SpecDiamondNeed);
		sPack.PutIntAry1(m_DropPackage1);
		sPack.PutIntAry1(m_DropChance1);
		sPack.PutIntAry1(m_DropPackage2);
		sPack.PutIntAry1(m_DropChance2);
		sPack.PutIntAry1(m_DropPackage3);
		sPack.PutIntAry1(m_DropChance3);
		sPack.PutIntAry1(m_DropPackage4);
		sPack.PutIntAry1(m_DropChance4);
		sPack.PutIntAry1(m_LastChance);
	}

}

public class CData_DrawTheFlop : CData_VirBase
{
	static CData_DrawTheFlop m_Instance = null;
	/// <summary>
	/// Outer key is m_RewordType and inner key is m_Lv; each pair holds at most one element.
	/// </summary>
	Dictionary < int , Dictionary < int, CData_DrawTheFlop_Element > > m_Data = new Dictionary<int, Dictionary<int,CData_DrawTheFlop_Element>>();

	public CData_DrawTheFlop()
	{
	}

	public static CData_DrawTheFlop GetInstance()
	{
		if (m_Instance == null)
		{
			m_Instance = new CData_DrawTheFlop();
		}
		return m_Instance;
	}

	public void Init()
	{
		m_Data.Clear();
		ConfFact.ReqConf ( "DrawTheFlop.unity3d" , CData_DrawTheFlop.GetInstance().LoadData );
	}

	public override void LoadData ( string szText )
	{
		string[][] bValue = SystemTextManager.GetTableArray(szText);
		// Rows 0 to 2 are header rows. Rows 1 and 2 are compared at each column to find blank
		// columns, and data is read from row 3 onward.
		for (int i=3; i<bValue.Length; i++)
		{
			// A row whose first cell is only a newline counts as blank and is skipped before any
			// element is built.
			if (bValue[i][0].Equals("\n"))
			{
				continue;
			}
			CData_DrawTheFlop_Element element = new CData_DrawTheFlop_Element();
			element.SetError(false);
			int Count = 0;
			try
				{
					string bFirstData = bValue[1][Count];
					string bTwoData = bValue[2][Count];
					// When both header cells at Count are empty, exactly one column is skipped.
					// With a blank column 0, m_RewordType is read from column 1 and m_Lv from
					// column 2. A second blank column in a row would be read as data.
					if (bFirstData == string.Empty && bTwoData == string.Empty)
					{
						Count++;
					}
					// If Count runs past the length of header row 1, the row is dropped and the
					// loop moves on to the next row.
					if (Count > bValue[1].Length)
					{
						continue;
					}
					string strValue = bValue[i][Count];
					// Only the first cell has its newline stripped; the other cells are converted
					// as they stand.
					strValue=strValue.Replace("\n", string.Empty);
					// Convert.ToInt32 throws FormatException on text that is not a whole number,
					// including an empty cell, and the catch below turns that into a logged error.
					element.m_RewordType = Convert.ToInt32(strValue);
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
					element.m_Lv = Convert.ToInt32(strValue);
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
					element.m_CoinNeed2 = Convert.ToInt32(strValue);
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
					element.m_DiamondNeed3 = Convert.ToInt32(strValue);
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
					element.m_DiamondNeed4 = Convert.ToInt32(strValue);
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
					element.m_SpecDiamondNeed = Convert.ToInt32(strValue);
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
					// The cell is split at ';' by SystemTextManager.OnGetStringArray, and
					// SystemOperation.StringToIntArr then converts the pieces to one int array.
					// The same two calls fill each of the nine array fields.
					element.m_DropPackage1 = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(strValue,';'));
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
					element.m_DropChance1 = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(strValue,';'));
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
					element.m_DropPackage2 = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(strValue,';'));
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
					element.m_DropChance2 = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(strValue,';'));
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
					element.m_DropPackage3 = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(strValue,';'));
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
					element.m_DropChance3 = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(strValue,';'));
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
					element.m_DropPackage4 = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(strValue,';'));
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
					element.m_DropChance4 = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(strValue,';'));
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
					element.m_LastChance = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(strValue,';'));
					Count++;
					// If the RewordType/Lv pair is already stored, this row is dropped and the
					// break ends the load, so no later rows are read.
					if (!_addItem(element.m_RewordType, element.m_Lv, element))
					{
						break;
					}
				}
				catch (System.FormatException bExp)
				{
					string DebugInfo;
					// Count still indexes the column being parsed when the exception was thrown.
					// The log therefore shows that column's two header cells, the row index and
					// the raw cell text, and then the break stops all further rows.
					string bData = bValue[i][Count];
					string bFlag = bValue[1][Count];
					string bFlagTwo = bValue[2][Count];
					DebugInfo = "error:table[DrawTheFlop]row[" + bFlag +"] line[" + i +"] data[" + bData + "] change[" + bFlagTwo +"]error!";
					Debug.LogError(DebugInfo);
					DebugInfo=bExp.Message;
					break;
				}
			if ( m_Data.Count == 0 )
			{
				string DebugInfo = "error:table[DrawTheFlop size =0 error!";
				Debug.LogError(DebugInfo);
				return;
			}
		}
	}

	/// <summary>
	/// Returns false without replacing anything when the pair already exists. A first-seen
	/// RewordType gets a new inner dictionary before the element is stored under Lv.
	/// </summary>
	bool _addItem(int RewordType, int Lv, CData_DrawTheFlop_Element element)
	{
		if (m_Data.ContainsKey(RewordType))
		{
			Dictionary < int, CData_DrawTheFlop_Element > data = m_Data[RewordType];
			{
				if (data.ContainsKey(Lv))
				{
					string DebugInfo = "error:table[DrawTheFlop]RewordType[" + RewordType + "]Lv[" + Lv + "] repeat error!";
					Debug.LogError(DebugInfo);
					return false;
				}
			}

		}
		else
		{
			m_Data[RewordType] = new Dictionary < int, CData_DrawTheFlop_Element>();
		}
		m_Data[RewordType][Lv] = element;
		return true;
	}

	public Dictionary < int , Dictionary < int, CData_DrawTheFlop_Element > > GetAll()
	{
		// Returns the live table itself, so changes made by callers also change the shared data.
		return m_Data;
	}

	public CData_DrawTheFlop_Element GetValue_ByRewordTypeAndLv(int RewordType, int Lv)
	{
		if (m_Data.ContainsKey(RewordType))
		{
			Dictionary < int, CData_DrawTheFlop_Element > data = m_Data[RewordType];
			if (data.ContainsKey(Lv))
			{
				return data[Lv];
			}
		}
		// An unknown pair gives a fresh element with zero ints, null arrays and GetError() true,
		// so callers can test the result instead of checking for null.
		return new CData_DrawTheFlop_Element();
	}

	public Dictionary < int, CData_DrawTheFlop_Element > GetValue_ByRewordType(int RewordType)
	{
		if (m_Data.ContainsKey(RewordType))
		{
			return m_Data[RewordType];
		}
		// A new empty dictionary that is not stored, so adding to it leaves m_Data unchanged.
		Dictionary < int , CData_DrawTheFlop_Element > data2 = new  Dictionary < int, CData_DrawTheFlop_Element>();
		return data2;
	}

	public override void LoadData( byte[] bytes )
	{
		Packet bPacket = new Packet( bytes );
		// Reads whole records until Position reaches Size. Unlike the text loader, a duplicate
		// pair is only logged and skipped, and reading goes on. m_Data is not cleared here first.
		while ( bPacket.Position < bPacket.Size )
		{
			CData_DrawTheFlop_Element element = new CData_DrawTheFlop_Element();
			element.SetError(false);
			element.UnSerialize ( bPacket );
			_addItem(element.m_RewordType, element.m_Lv, element);
		}
	}

	public override void Serialize(ref Packet sPack)
	{
		// Writes every element in dictionary enumeration order, with no record count and no keys,
		// so the byte loader rebuilds the keys from each record's own fields.
		foreach (KeyValuePair < int , Dictionary < int, CData_DrawTheFlop_Element > > it in m_Data)
		{
			foreach (KeyValuePair < int, CData_DrawTheFlop_Element > it1 in it.Value)
			{
				it1.Value.Serialize(ref sPack);
			}
		}
	}

}

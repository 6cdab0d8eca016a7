/*
 * Loads the suit table into a singleton map keyed by suit ID, from tab text or from a binary
 * packet, and writes it back out as packet data. Init clears the map and hands LoadData to
 * ConfFact.ReqConf. The text path reads rows 3 onward against header rows 1 and 2, fills one
 * CData_Suit_Element per row and stores it through _addItem, which refuses a repeated ID. The
 * binary path reads elements back to back until the packet ends, and Serialize writes them in map
 * order with no count, so both rely on the element's own field layout.
 */
using System;
using LitJson;

using System.Collections.Generic;

public class CData_Suit : CData_VirBase
{
    /// <summary>
    /// Created on the first GetInstance call; the constructor is public, so other instances can
    /// still be made.
    /// </summary>
    private static CData_Suit m_Instance;
	/// <summary>
	/// Inside this class only _addItem adds entries; GetAll returns this same map object, so
	/// changes made by callers show up here.
	/// </summary>
	Dictionary<int, CData_Suit_Element> m_Data = new Dictionary<int, CData_Suit_Element>();		// ID
    public CData_Suit()
    {
    }
    public static CData_Suit GetInstance()
    {
        if (m_Instance == null)
            m_Instance = new CData_Suit();
        return m_Instance;
    }

	/// <summary>
	/// Clearing first means a repeated Init drops rows from an earlier load; the load itself goes
	/// to the GetInstance() object, which is this one only when Init is called on the singleton.
	/// </summary>
	public void Init()
	{
		m_Data.Clear();
		ConfFact.ReqConf("Suit.unity3d",GetInstance().LoadData);
	}

	public override void LoadData(string szText)
	{
		string[][] arr = SystemTextManager.GetTableArray(szText);

		// Rows 0 to 2 are headers, and rows 1 and 2 are checked per column to find blank spacer
		// columns. A row whose first cell is exactly "\n" is skipped.
		for (int i = 3 ; i < arr.Length ; i++)
		{
			if (arr[i][0].Equals("\n"))
				continue;

			CData_Suit_Element element = new CData_Suit_Element();
			element.SetError(false);
			// j walks the columns: each field skips one column if both header cells there are
			// empty, converts the cell, then advances. Example: header row 1 is [ID, "", Hero]. ID
			// comes from column 0 and j becomes 1, the blank header moves j to 2, and HeroID comes
			// from column 2.
			int j = 0;
			try
			{
				#region 套装ID
				string column = arr[1][j];
				string column2 = arr[2][j];
				if (column == string.Empty && column2 == string.Empty)
				{
					j++;
				}
				// The row is dropped without being added only when j exceeds the header row's
				// length.
				if (j > arr[1].Length)continue;
				string data = arr[i][j];
				// Only this first cell has newlines stripped before conversion.
				data = data.Replace("\n", string.Empty);
				element.m_SuitID = Convert.ToInt32(data);
				j++;
				#endregion
				#region HeroID
				column = arr[1][j];
				column2 = arr[2][j];
				if (column == string.Empty && column2 == string.Empty)
				{
					j++;
				}
				if (j > arr[1].Length)continue;
				data = arr[i][j];
				element.m_HeroID = Convert.ToInt32(data);
				j++;
				#endregion
				#region 套装名称
				column = arr[1][j];
				column2 = arr[2][j];
				if (column == string.Empty && column2 == string.Empty)
				{
					j++;
				}
				if (j > arr[1].Length)continue;
				data = arr[i][j];
				element.m_SuitName = CLanguage.getLanStr(data);
				j++;
				#endregion
				#region 套装详细描述
				column = arr[1][j];
				column2 = arr[2][j];
				if (column == string.Empty && column2 == string.Empty)
				{
					j++;
				}
				if (j > arr[1].Length)continue;
				data = arr[i][j];
				element.m_SuitInfo = CLanguage.getLanStr(data);
				j++;
				#endregion
				#region 套装Icon
				column = arr[1][j];
				column2 = arr[2][j];
				if (column == string.Empty && column2 == string.Empty)
				{
					j++;
				}
				if (j > arr[1].Length)continue;
				data = arr[i][j];
				element.m_SuitIcon = data;
				j++;
				#endregion
				#region 套装解锁道具
				column = arr[1][j];
				column2 = arr[2][j];
				if (column == string.Empty && column2 == string.Empty)
				{
					j++;
				}
				if (j > arr[1].Length)continue;
				data = arr[i][j];
				element.m_SuitUnlockItem = Convert.ToInt32(data);
				j++;
				#endregion
				#region 解锁所需数量
				column = arr[1][j];
				column2 = arr[2][j];
				if (column == string.Empty && column2 == string.Empty)
				{
					j++;
				}
				if (j > arr[1].Length)continue;
				data = arr[i][j];
				element.m_ItemNum = Convert.ToInt32(data);
				j++;
				#endregion
				#region 套装单位名称（也是Prefab资料夹名称）
				column = arr[1][j];
				column2 = arr[2][j];
				if (column == string.Empty && column2 == string.Empty)
				{
					j++;
				}
				if (j > arr[1].Length)continue;
				data = arr[i][j];
				element.m_UnitName = data;
				j++;
				#endregion
				#region 视角旋转
				column = arr[1][j];
				column2 = arr[2][j];
				if (column == string.Empty && column2 == string.Empty)
				{
					j++;
				}
				if (j > arr[1].Length)continue;
				data = arr[i][j];
				// The cell is split at ';' and the pieces become a float array.
				element.m_UnitRotation = SystemOperation.StringToFloatArr(SystemTextManager.OnGetStringArray(data, ';'));
				j++;
				#endregion
				#region 状态属性1
				column = arr[1][j];
				column2 = arr[2][j];
				if (column == string.Empty && column2 == string.Empty)
				{
					j++;
				}
				if (j > arr[1].Length)continue;
				data = arr[i][j];
				element.m_AttrType1 = Convert.ToInt32(data);
				j++;
				// AddEnumAttr slots 0, 2 and 4 take the three attribute types, and slots 1, 3 and
				// 5 take their values, in column order.
				element.AddEnumAttr(0, element.m_AttrType1);
				#endregion
				#region 属性值1
				column = arr[1][j];
				column2 = arr[2][j];
				if (column == string.Empty && column2 == string.Empty)
				{
					j++;
				}
				if (j > arr[1].Length)continue;
				data = arr[i][j];
				element.m_Val1 = Convert.ToInt32(data);
				j++;
				element.AddEnumAttr(1, element.m_Val1);
				#endregion
				#region 状态属性2
				column = arr[1][j];
				column2 = arr[2][j];
				if (column == string.Empty && column2 == string.Empty)
				{
					j++;
				}
				if (j > arr[1].Length)continue;
				data = arr[i][j];
				element.m_AttrType2 = Convert.ToInt32(data);
				j++;
				element.AddEnumAttr(2, element.m_AttrType2);
				#endregion
				#region 属性值2
				column = arr[1][j];
				column2 = arr[2][j];
				if (column == string.Empty && column2 == string.Empty)
				{
					j++;
				}
				if (j > arr[1].Length)continue;
				data = arr[i][j];
				element.m_Val2 = Convert.ToInt32(data);
				j++;
				element.AddEnumAttr(3, element.m_Val2);
				#endregion
				#region 状态属性3
				column = arr[1][j];
				column2 = arr[2][j];
				if (column == string.Empty && column2 == string.Empty)
				{
					j++;
				}
				if (j > arr[1].Length)continue;
				data = arr[i][j];
				element.m_AttrType3 = Convert.ToInt32(data);
				j++;
				element.AddEnumAttr(4, element.m_AttrType3);
				#endregion
				#region 属性值3
				column = arr[1][j];
				column2 = arr[2][j];
				if (column == string.Empty && column2 == string.Empty)
				{
					j++;
				}
				if (j > arr[1].Length)continue;
				data = arr[i][j];
				element.m_Val3 = Convert.ToInt32(data);
				j++;
				element.AddEnumAttr(5, element.m_Val3);
				#endregion

				// A repeated suit ID stops the whole load at this row; rows added before it stay
				// in the map.
				if(!_addItem(element.m_SuitID, element))
				{
					break;
				}
			}
			catch (FormatException fe)
			{
				#region 出错处理
				string s;
				// j still points at the failing column because it only advances after a successful
				// conversion, so the log shows that column's two header cells and its raw value.
				// Only FormatException is caught; other exceptions leave LoadData.
				string data = arr[i][j];
				string row = arr[1][j];
				string ss = arr[2][j];
				s = "error:table[Suit]row[" + row + "] line[" + i.ToString() + "] data[" + data + "] change[" + ss + "]error!";
				UnityEngine.Debug.LogError(s);
				s = fe.Message;
				#endregion
				break;
			}

			if (m_Data.Count == 0)
			{
				string s = "error:table[Suit size =0 error!";
				UnityEngine.Debug.LogError(s);
				return;
			}
		}
	}

	private bool _addItem(int SuitID, CData_Suit_Element element)
	{
		if(m_Data.ContainsKey(SuitID))
		{
            string s = "error:table[Suit]SuitID[" + SuitID.ToString() + "] repeat error!";
			UnityEngine.Debug.LogError(s);
			return false;
		}
		m_Data[SuitID] = element;
		return true;
	}
	
	public Dictionary<int, CData_Suit_Element> GetAll()
	{
		return m_Data;
	}

	public CData_Suit_Element GetValue_BySuitID(int SuitID)
	{
		// A missing ID gives a fresh default element instead of null, and that element is not
		// stored in the map.
		if (m_Data.ContainsKey(SuitID))
			return m_Data[SuitID];
		return new CData_Suit_Element();
	}

	public override void LoadData(byte[] bytes)
	{
		Packet rPack = new Packet(bytes);

		// Reads until Position reaches Size, so the bytes hold elements back to back with no
		// count. A repeated ID is logged and dropped, but reading goes on, unlike the text path.
		while(rPack.Position < rPack.Size)
		{
			CData_Suit_Element element = new CData_Suit_Element();
			element.SetError(false);
			element.UnSerialize(rPack);
			_addItem(element.m_SuitID, element);
		}
	}

	public override void Serialize(ref Packet sPack)
	{
		// Writes in dictionary enumeration order, in the count-free layout that LoadData(byte[])
		// reads.
		foreach(KeyValuePair<int, CData_Suit_Element> kvp in m_Data)
		{
			kvp.Value.Serialize(ref sPack);
		}
	}
}

/*
 * Keeps a table keyed by level. CData_SuitCharm_Element holds one row and its binary layout, and
 * CData_SuitCharm keeps the rows in a singleton map keyed by m_Lv. Rows come from tab text, parsed
 * from row 3 on against header rows 1 and 2, or from a packet of elements written back to back.
 * Both paths end in _addItem, which refuses a level already present. Serialize writes every
 * element in map order, and each element's UnSerialize must read the fields in exactly the order
 * its Serialize writes them.
 */
using System;
using LitJson;

using System.Collections.Generic;

public class CData_SuitCharm_Element
{
	public int m_Lv;
	public int m_Hp;
	public int m_Att;
	public int m_LightDef;
	public int m_DarkDef;
	/// <summary>
	/// In the text path the int arrays come from cells split at ';', and in the binary path from
	/// GetIntAry1; their length is whatever the source gives.
	/// </summary>
	public int[] m_Item1;
	public int[] m_Item2;
	public int m_money2;
	public int[] m_Item3;
	public int m_diamond3;
	/// <summary>
	/// The Add fields come in Max/Min pairs, each read from its own column; nothing here requires
	/// Max to be at least Min.
	/// </summary>
	public int m_AddMaxHp;
	public int m_AddMinHp;
	public int m_AddMaxAtt;
	public int m_AddMinAtt;
	public int m_AddMaxLightDef;
	public int m_AddMinLightDef;
	public int m_AddMaxDarkDef;
	public int m_AddMinDarkDef;
	
	/// <summary>
	/// Defaults to true, so an element made with new, such as the one GetValue_ByLv returns for a
	/// missing level, reports an error; both loaders call SetError(false) on the elements they
	/// fill.
	/// </summary>
	public bool m_bError = true;
	
	public CData_SuitCharm_Element() { }
	public bool GetError() { return m_bError; }
	public void SetError(bool bError) { m_bError = bError; }
	
	/// <summary>
	/// Field order here must match Serialize exactly. Nothing else pairs values with fields, so
	/// moving or adding one field shifts every later read.
	/// </summary>
	public void UnSerialize(Packet sPack)
	{
		m_Lv = sPack.GetInt();
		m_Hp = sPack.GetInt();
		m_Att = sPack.GetInt();
		m_LightDef = sPack.GetInt();
		m_DarkDef = sPack.GetInt();
		m_Item1 = sPack.GetIntAry1();
		m_Item2 = sPack.GetIntAry1();
		m_money2 = sPack.GetInt();
		m_Item3 = sPack.GetIntAry1();
		m_diamond3 = sPack.GetInt();
		m_AddMaxHp = sPack.GetInt();
		m_AddMinHp = sPack.GetInt();
		m_AddMaxAtt = sPack.GetInt();
		m_AddMinAtt = sPack.GetInt();
		m_AddMaxLightDef = sPack.GetInt();
		m_AddMinLightDef = sPack.GetInt();
		m_AddMaxDarkDef = sPack.GetInt();
		m_AddMinDarkDef = sPack.GetInt();
	}
	
	/// <summary>
	/// Writes the same eighteen fields in the order UnSerialize reads them, with no header for the
	/// element as a whole.
	/// </summary>
	public void Serialize(ref Packet sPack)
	{
		sPack.PutInt(m_Lv);
		sPack.PutInt(m_Hp);
		sPack.PutInt(m_Att);
		sPack.PutInt(m_LightDef);
		sPack.PutInt(m_DarkDef);
		sPack.PutIntAry1(m_Item1);
		sPack.PutIntAry1(m_Item2);
		sPack.PutInt(m_money2);
		sPack.PutIntAry1(m_Item3);
		sPack.PutInt(m_diamond3);
		sPack.PutInt(m_AddMaxHp);
		sPack.PutInt(m_AddMinHp);
		sPack.PutInt(m_AddMaxAtt);
		sPack.PutInt(m_AddMinAtt);
		sPack.PutInt(m_AddMaxLightDef);
		sPack.PutInt(m_AddMinLightDef);
		sPack.PutInt(m_AddMaxDarkDef);
		sPack.PutInt(m_AddMinDarkDef);
	}
}

public class CData_SuitCharm : CData_VirBase
{
    /// <summary>
    /// Created on the first GetInstance call; the constructor stays public.
    /// </summary>
    private static CData_SuitCharm m_Instance;

	Dictionary<int, CData_SuitCharm_Element> m_Data = new Dictionary<int, CData_SuitCharm_Element>();		// Lv
    public CData_SuitCharm()
    {
    }
    public static CData_SuitCharm GetInstance()
    {
        if (m_Instance == null)
            m_Instance = new CData_SuitCharm();
        return m_Instance;
    }

	/// <summary>
	/// Clears this instance's map, then requests the config so that the GetInstance() object
	/// receives the loaded data.
	/// </summary>
	public void Init()
	{
		m_Data.Clear();
		ConfFact.ReqConf("SuitCharm.unity3d",GetInstance().LoadData);
	}

	public override void LoadData(string szText)
	{
		string[][] arr = SystemTextManager.GetTableArray(szText);

		// Data starts at row 3; header rows 1 and 2 are read for each field to detect blank spacer
		// columns. A row whose first cell is exactly "\n" is passed over.
		for (int i = 3 ; i < arr.Length ; i++)
		{
			if (arr[i][0].Equals("\n"))
				continue;

			CData_SuitCharm_Element element = new CData_SuitCharm_Element();
			element.SetError(false);
			// j moves one column per field, plus one extra when both header cells at j are empty.
			// Example: row 1 headers [Lv, "", Hp] read Lv from column 0 and Hp from column 2.
			int j = 0;
			try
			{
				#region 套装强化等级
				string column = arr[1][j];
				string column2 = arr[2][j];
				if (column == string.Empty && column2 == string.Empty)
				{
					j++;
				}
				// j at or past the end of either the header row or this row skips the row
				// rather than reading past the end.
				if (j >= arr[1].Length || j >= arr[i].Length)continue;
				string data = arr[i][j];
				// Only the level cell has newlines stripped. Later cells go to Convert.ToInt32
				// unchanged, and an empty cell there throws FormatException.
				data = data.Replace("\n", string.Empty);
				element.m_Lv = Convert.ToInt32(data);
				j++;
				#endregion
				#region 生命
				column = arr[1][j];
				column2 = arr[2][j];
				if (column == string.Empty && column2 == string.Empty)
				{
					j++;
				}
				if (j >= arr[1].Length || j >= arr[i].Length)continue;
				data = arr[i][j];
				element.m_Hp = Convert.ToInt32(data);
				j++;
				#endregion
				#region 攻击
				column = arr[1][j];
				column2 = arr[2][j];
				if (column == string.Empty && column2 == string.Empty)
				{
					j++;
				}
				if (j >= arr[1].Length || j >= arr[i].Length)continue;
				data = arr[i][j];
				element.m_Att = Convert.ToInt32(data);
				j++;
				#endregion
				#region 光防
				column = arr[1][j];
				column2 = arr[2][j];
				if (column == string.Empty && column2 == string.Empty)
				{
					j++;
				}
				if (j >= arr[1].Length || j >= arr[i].Length)continue;
				data = arr[i][j];
				element.m_LightDef = Convert.ToInt32(data);
				j++;
				#endregion
				#region 暗防
				column = arr[1][j];
				column2 = arr[2][j];
				if (column == string.Empty && column2 == string.Empty)
				{
					j++;
				}
				if (j >= arr[1].Length || j >= arr[i].Length)continue;
				data = arr[i][j];
				element.m_DarkDef = Convert.ToInt32(data);
				j++;
				#endregion
				#region 需要的道具
				column = arr[1][j];
				column2 = arr[2][j];
				if (column == string.Empty && column2 == string.Empty)
				{
					j++;
				}
				if (j >= arr[1].Length || j >= arr[i].Length)continue;
				data = arr[i][j];
				// Split at ';' and turned into an int array; the three item columns all go through
				// this same path.
				element.m_Item1 = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(data, ';'));
				j++;
				#endregion
				#region 需要的道具
				column = arr[1][j];
				column2 = arr[2][j];
				if (column == string.Empty && column2 == string.Empty)
				{
					j++;
				}
				if (j >= arr[1].Length || j >= arr[i].Length)continue;
				data = arr[i][j];
				element.m_Item2 = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(data, ';'));
				j++;
				#endregion
				#region 需要的金钱
				column = arr[1][j];
				column2 = arr[2][j];
				if (column == string.Empty && column2 == string.Empty)
				{
					j++;
				}
				if (j >= arr[1].Length || j >= arr[i].Length)continue;
				data = arr[i][j];
				element.m_money2 = Convert.ToInt32(data);
				j++;
				#endregion
				#region 需要的道具
				column = arr[1][j];
				column2 = arr[2][j];
				if (column == string.Empty && column2 == string.Empty)
				{
					j++;
				}
				if (j >= arr[1].Length || j >= arr[i].Length)continue;
				data = arr[i][j];
				element.m_Item3 = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(data, ';'));
				j++;
				#endregion
				#region 需要的钻石
				column = arr[1][j];
				column2 = arr[2][j];
				if (column == string.Empty && column2 == string.Empty)
				{
					j++;
				}
				if (j >= arr[1].Length || j >= arr[i].Length)continue;
				data = arr[i][j];
				element.m_diamond3 = Convert.ToInt32(data);
				j++;
				#endregion
				#region 生命最大值
				// The Add columns are read max first, then min, for each of the four stats, so
				// swapping them in the sheet is not detected.
				column = arr[1][j];
				column2 = arr[2][j];
				if (column == string.Empty && column2 == string.Empty)
				{
					j++;
				}
				if (j >= arr[1].Length || j >= arr[i].Length)continue;
				data = arr[i][j];
				element.m_AddMaxHp = Convert.ToInt32(data);
				j++;
				#endregion
				#region 生命最小值
				column = arr[1][j];
				column2 = arr[2][j];
				if (column == string.Empty && column2 == string.Empty)
				{
					j++;
				}
				if (j >= arr[1].Length || j >= arr[i].Length)continue;
				data = arr[i][j];
				element.m_AddMinHp = Convert.ToInt32(data);
				j++;
				#endregion
				#region 攻击最大值
				column = arr[1][j];
				column2 = arr[2][j];
				if (column == string.Empty && column2 == string.Empty)
				{
					j++;
				}
				if (j >= arr[1].Length || j >= arr[i].Length)continue;
				data = arr[i][j];
				element.m_AddMaxAtt = Convert.ToInt32(data);
				j++;
				#endregion
				#region 攻击最小值
				column = arr[1][j];
				column2 = arr[2][j];
				if (column == string.Empty && column2 == string.Empty)
				{
					j++;
				}
				if (j >= arr[1].Length || j >= arr[i].Length)continue;
				data = arr[i][j];
				element.m_AddMinAtt = Convert.ToInt32(data);
				j++;
				#endregion
				#region 光防最大值
				column = arr[1][j];
				column2 = arr[2][j];
				if (column == string.Empty && column2 == string.Empty)
				{
					j++;
				}
				if (j >= arr[1].Length || j >= arr[i].Length)continue;
				data = arr[i][j];
				element.m_AddMaxLightDef = Convert.ToInt32(data);
				j++;
				#endregion
				#region 光防最小值
				column = arr[1][j];
				column2 = arr[2][j];
				if (column == string.Empty && column2 == string.Empty)
				{
					j++;
				}
				if (j >= arr[1].Length || j >= arr[i].Length)continue;
				data = arr[i][j];
				element.m_AddMinLightDef = Convert.ToInt32(data);
				j++;
				#endregion
				#region 暗防最大值
				column = arr[1][j];
				column2 = arr[2][j];
				if (column == string.Empty && column2 == string.Empty)
				{
					j++;
				}
				if (j >= arr[1].Length || j >= arr[i].Length)continue;
				data = arr[i][j];
				element.m_AddMaxDarkDef = Convert.ToInt32(data);
				j++;
				#endregion
				#region 暗防最小值
				column = arr[1][j];
				column2 = arr[2][j];
				if (column == string.Empty && column2 == string.Empty)
				{
					j++;
				}
				if (j >= arr[1].Length || j >= arr[i].Length)continue;
				data = arr[i][j];
				element.m_AddMinDarkDef = Convert.ToInt32(data);
				j++;
				#endregion

				// A duplicate level ends the load here and keeps only the rows before it.
				if(!_addItem(element.m_Lv, element))
				{
					break;
				}
			}
			catch (FormatException fe)
			{
				#region 出错处理
				string s;
				// j has not advanced past the failing field, so the log names that column's header
				// cells and raw data along with the row index i. Other exception types are not
				// caught here.
				string data = arr[i][j];
				string row = arr[1][j];
				string ss = arr[2][j];
				s = "error:table[SuitCharm]row[" + row + "] line[" + i.ToString() + "] data[" + data + "] change[" + ss + "]error!";
				UnityEngine.Debug.LogError(s);
				s = fe.Message;
				#endregion
				break;
			}

			if (m_Data.Count == 0)
			{
				string s = "error:table[SuitCharm size =0 error!";
				UnityEngine.Debug.LogError(s);
				return;
			}
		}
	}

	private bool _addItem(int Lv, CData_SuitCharm_Element element)
	{
		if(m_Data.ContainsKey(Lv))
		{
            string s = "error:table[SuitCharm]Lv[" + Lv.ToString() + "] repeat error!";
			UnityEngine.Debug.LogError(s);
			return false;
		}
		m_Data[Lv] = element;
		return true;
	}
	
	public Dictionary<int, CData_SuitCharm_Element> GetAll()
	{
		return m_Data;
	}

	/// <summary>
	/// A missing level returns a new element whose GetError() is true; that element is not added to
	/// the map.
	/// </summary>
	public CData_SuitCharm_Element GetValue_ByLv(int Lv)
	{
		if (m_Data.ContainsKey(Lv))
			return m_Data[Lv];
		return new CData_SuitCharm_Element();
	}

	public override void LoadData(byte[] bytes)
	{
		Packet rPack = new Packet(bytes);

		// Reads elements until the packet is used up. A duplicate level is logged and skipped, and
		// reading continues.
		while(rPack.Position < rPack.Size)
		{
			CData_SuitCharm_Element element = new CData_SuitCharm_Element();
			element.SetError(false);
			element.UnSerialize(rPack);
			_addItem(element.m_Lv, element);
		}
	}

	public override void Serialize(ref Packet sPack)
	{
		// Writes elements in map enumeration order with no count, which matches the loop in
		// LoadData(byte[]).
		foreach(KeyValuePair<int, CData_SuitCharm_Element> kvp in m_Data)
		{
			kvp.Value.Serialize(ref sPack);
		}
	}
}

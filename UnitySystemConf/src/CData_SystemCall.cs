/*
 * Loads the SystemCall table into a singleton map keyed by ID, from tab text or from a packet, and
 * writes it back out as packets. The text path reads rows 3 onward, skips a blank spacer column
 * when both header cells are empty, converts each cell and stores the element through _addItem.
 * _addItem refuses duplicate IDs, and in the text path a refusal ends the load. The binary path
 * reads until the packet ends and keeps going past duplicates.
 */
using System;
using LitJson;

using System.Collections.Generic;

public class CData_SystemCall : CData_VirBase
{
    private static CData_SystemCall m_Instance;

	/// <summary>
	/// Keyed by m_ID; GetAll returns this map object itself.
	/// </summary>
	Dictionary<int, CData_SystemCall_Element> m_Data = new Dictionary<int, CData_SystemCall_Element>();		// ID
    public CData_SystemCall()
    {
    }
    public static CData_SystemCall GetInstance()
    {
        if (m_Instance == null)
            m_Instance = new CData_SystemCall();
        return m_Instance;
    }

	public void Init()
	{
		m_Data.Clear();
		ConfFact.ReqConf("SystemCall.unity3d",GetInstance().LoadData);
	}

	public override void LoadData(string szText)
	{
		string[][] arr = SystemTextManager.GetTableArray(szText);

		for (int i = 3 ; i < arr.Length ; i++)
		{
			if (arr[i][0].Equals("\n"))
				continue;

			CData_SystemCall_Element element = new CData_SystemCall_Element();
			element.SetError(false);
			int j = 0;
			try
			{
				#region ID
				string column = arr[1][j];
				string column2 = arr[2][j];
				if (column == string.Empty && column2 == string.Empty)
				{
					j++;
				}
				// An index at or past the header or row length skips the row.
				if (j >= arr[1].Length || j >= arr[i].Length)continue;
				string data = arr[i][j];
				// Only the ID cell has newlines removed.
				data = data.Replace("\n", string.Empty);
				element.m_ID = Convert.ToInt32(data);
				j++;
				#endregion
				#region 开关
				column = arr[1][j];
				column2 = arr[2][j];
				if (column == string.Empty && column2 == string.Empty)
				{
					j++;
				}
				if (j >= arr[1].Length || j >= arr[i].Length)continue;
				data = arr[i][j];
				element.m_on_off = Convert.ToInt32(data);
				j++;
				#endregion
				#region 推送日期
				column = arr[1][j];
				column2 = arr[2][j];
				if (column == string.Empty && column2 == string.Empty)
				{
					j++;
				}
				if (j >= arr[1].Length || j >= arr[i].Length)continue;
				data = arr[i][j];
				// The day cell is split at ';' and converted to an int array, one entry per listed
				// value.
				element.m_Day = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(data, ';'));
				j++;
				#endregion
				#region 推送时间
				column = arr[1][j];
				column2 = arr[2][j];
				if (column == string.Empty && column2 == string.Empty)
				{
					j++;
				}
				if (j >= arr[1].Length || j >= arr[i].Length)continue;
				data = arr[i][j];
				element.m_Time = Convert.ToInt32(data);
				j++;
				#endregion
				#region 推送标题
				column = arr[1][j];
				column2 = arr[2][j];
				if (column == string.Empty && column2 == string.Empty)
				{
					j++;
				}
				if (j >= arr[1].Length || j >= arr[i].Length)continue;
				data = arr[i][j];
				// Title and message cells go through CLanguage.getLanStr, so the element stores
				// the lookup result, not the raw cell.
				element.m_Title = CLanguage.getLanStr(data);
				j++;
				#endregion
				#region 推送文字
				column = arr[1][j];
				column2 = arr[2][j];
				if (column == string.Empty && column2 == string.Empty)
				{
					j++;
				}
				if (j >= arr[1].Length || j >= arr[i].Length)continue;
				data = arr[i][j];
				element.m_Message = CLanguage.getLanStr(data);
				j++;
				#endregion
				#region 

				column = arr[1][j];
				column2 = arr[2][j];
				if (column == string.Empty && column2 == string.Empty)
				{
					j++;
				}
				if (j > arr[1].Length)continue;
				#endregion

				// A repeated ID stops reading further rows.
				if(!_addItem(element.m_ID, element))
				{
					break;
				}
			}
			catch (FormatException fe)
			{
				#region 出错处理
				string s;
				// j still marks the column whose conversion failed, so its headers and raw value
				// are logged with row index i.
				string data = arr[i][j];
				string row = arr[1][j];
				string ss = arr[2][j];
				s = "error:table[SystemCall]row[" + row + "] line[" + i.ToString() + "] data[" + data + "] change[" + ss + "]error!";
				UnityEngine.Debug.LogError(s);
				s = fe.Message;
				#endregion
				break;
			}

			if (m_Data.Count == 0)
			{
				string s = "error:table[SystemCall size =0 error!";
				UnityEngine.Debug.LogError(s);
				return;
			}
		}
	}

	private bool _addItem(int ID, CData_SystemCall_Element element)
	{
		if(m_Data.ContainsKey(ID))
		{
            string s = "error:table[SystemCall]ID[" + ID.ToString() + "] repeat error!";
			UnityEngine.Debug.LogError(s);
			return false;
		}
		m_Data[ID] = element;
		return true;
	}
	
	public Dictionary<int, CData_SystemCall_Element> GetAll()
	{
		return m_Data;
	}

	public CData_SystemCall_Element GetValue_ByID(int ID)
	{
		if (m_Data.ContainsKey(ID))
			return m_Data[ID];
		// For an unknown ID the result is a new element with GetError() true, not stored in the
		// map.
		return new CData_SystemCall_Element();
	}

	public override void LoadData(byte[] bytes)
	{
		Packet rPack = new Packet(bytes);

		// Elements are read back to back until Position reaches Size; duplicates are logged and
		// dropped.
		while(rPack.Position < rPack.Size)
		{
			CData_SystemCall_Element element = new CData_SystemCall_Element();
			element.SetError(false);
			element.UnSerialize(rPack);
			_addItem(element.m_ID, element);
		}
	}

	public override void Serialize(ref Packet sPack)
	{
		// Writes each element in map enumeration order.
		foreach(KeyValuePair<int, CData_SystemCall_Element> kvp in m_Data)
		{
			kvp.Value.Serialize(ref sPack);
		}
	}
}

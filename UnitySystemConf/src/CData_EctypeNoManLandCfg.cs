/*
 * Holds a per-level record of three ectype ID lists and three matching values, keyed by LV. The
 * records are loaded from a text table or a Packet and written back to a Packet. The text loader
 * reads rows from row 3 with the same header-row column skipping and parses each ID column as a
 * semicolon-separated list. It stops at the first unparsable cell or repeated LV. A lookup by
 * level returns a new element flagged as an error on a miss.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


/// <summary>
/// One table row. m_bError starts true, so an element built directly reports an error through
/// GetError until a loader calls SetError(false).
/// </summary>
public class CData_EctypeNoManLandCfg_Element 
{
	public Int32 m_LV;
	public Int32[] m_Ectype1ID;
	public Int32[] m_Ectype2ID;
	public Int32[] m_Ectype3ID;
	public Int32 m_Ectype1Value;
	public Int32 m_Ectype2Value;
	public Int32 m_Ectype3Value;
	
	public bool m_bError = true;
	
	public CData_EctypeNoManLandCfg_Element()
	{
	}
	
	public bool GetError()
	{
		return m_bError;
	}
	
	public void SetError(bool bError)
	{
		m_bError = bError;
	}
	/// <summary>
	/// Reads fields in the same order Serialize writes them: LV, the three ID arrays, then the
	/// three values; changing one method without the other misaligns every later element in the
	/// packet.
	/// </summary>
	public void UnSerialize(Packet sPack)
	{
		 m_LV=sPack.GetInt();
		 m_Ectype1ID=sPack.GetIntAry1();
		 m_Ectype2ID=sPack.GetIntAry1();
		 m_Ectype3ID=sPack.GetIntAry1();
		 m_Ectype1Value=sPack.GetInt();
		 m_Ectype2Value=sPack.GetInt();
		 m_Ectype3Value=sPack.GetInt();
	}
	public void Serialize(ref Packet sPack)
	{
		sPack.PutInt(m_LV);
		sPack.PutIntAry1(m_Ectype1ID);
		sPack.PutIntAry1(m_Ectype2ID);
		sPack.PutIntAry1(m_Ectype3ID);
		sPack.PutInt(m_Ectype1Value);
		sPack.PutInt(m_Ectype2Value);
		sPack.PutInt(m_Ectype3Value);
	}
}


public class CData_EctypeNoManLandCfg : CData_VirBase
{
	
	
	
// 数据段
// LV= 
	private static CData_EctypeNoManLandCfg m_Instance = null;
	Dictionary<Int32,CData_EctypeNoManLandCfg_Element> m_Data = new Dictionary<Int32,CData_EctypeNoManLandCfg_Element>();
	public CData_EctypeNoManLandCfg()
	{
	}
	public static CData_EctypeNoManLandCfg GetInstance()
	{
		if (m_Instance == null)
		{
			m_Instance = new CData_EctypeNoManLandCfg();
		}
		return m_Instance;
	}
	/// <summary>
	/// Clears this store and registers the singleton's LoadData with ConfFact for the
	/// EctypeNoManLandCfg resource.
	/// </summary>
	public void Init()
	{
		m_Data.Clear();
		ConfFact.ReqConf("EctypeNoManLandCfg.unity3d", CData_EctypeNoManLandCfg.GetInstance().LoadData);
	}
	public override void LoadData(string szText)
	{
		string[][] dataArray = SystemTextManager.GetTableArray(szText);
		for (int row = 3; row < dataArray.Length; row++)
		{
			if (dataArray[row][0].Equals("\n"))
			{
				continue;
			}
			CData_EctypeNoManLandCfg_Element element = new CData_EctypeNoManLandCfg_Element();
			element.SetError(false);
			int index = 0;
			try
			{
				string flag1 = dataArray[1][index];
				string flag2 = dataArray[2][index];
				if (flag1 == string.Empty && flag2 == string.Empty)
				{
					index++;
				}
				if (index > dataArray[1].Length)
				{
					continue;
				}
				string text = dataArray[row][index];
				// The LV key cell has newlines removed; later numeric cells are converted as read,
				// and an empty one throws FormatException.
				text = text.Replace("\n", string.Empty);
				element.m_LV = Convert.ToInt32(text);
				index++;
				flag1 = dataArray[1][index];
				flag2 = dataArray[2][index];
				if (flag1 == string.Empty && flag2 == string.Empty)
				{
					index++;
				}
				if (index > dataArray[1].Length)
				{
					continue;
				}
				text = dataArray[row][index];
				// The cell is handed with ';' as separator to OnGetStringArray and the pieces are
				// turned into an int array, so one cell holds a whole ID list.
				element.m_Ectype1ID = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(text, ';') );
				index++;
				flag1 = dataArray[1][index];
				flag2 = dataArray[2][index];
				if (flag1 == string.Empty && flag2 == string.Empty)
				{
					index++;
				}
				if (index > dataArray[1].Length)
				{
					continue;
				}
				text = dataArray[row][index];
				element.m_Ectype2ID = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(text, ';') );
				index++;
				flag1 = dataArray[1][index];
				flag2 = dataArray[2][index];
				if (flag1 == string.Empty && flag2 == string.Empty)
				{
					index++;
				}
				if (index > dataArray[1].Length)
				{
					continue;
				}
				text = dataArray[row][index];
				element.m_Ectype3ID = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(text, ';') );
				index++;
				flag1 = dataArray[1][index];
				flag2 = dataArray[2][index];
				if (flag1 == string.Empty && flag2 == string.Empty)
				{
					index++;
				}
				if (index > dataArray[1].Length)
				{
					continue;
				}
				text = dataArray[row][index];
				element.m_Ectype1Value = Convert.ToInt32(text);
				index++;
				flag1 = dataArray[1][index];
				flag2 = dataArray[2][index];
				if (flag1 == string.Empty && flag2 == string.Empty)
				{
					index++;
				}
				if (index > dataArray[1].Length)
				{
					continue;
				}
				text = dataArray[row][index];
				element.m_Ectype2Value = Convert.ToInt32(text);
				index++;
				flag1 = dataArray[1][index];
				flag2 = dataArray[2][index];
				if (flag1 == string.Empty && flag2 == string.Empty)
				{
					index++;
				}
				if (index > dataArray[1].Length)
				{
					continue;
				}
				text = dataArray[row][index];
				element.m_Ectype3Value = Convert.ToInt32(text);
				index++;
				// A repeated LV logs an error and break ends the load, leaving the rows after it
				// unread.
				if (_addItem(element.m_LV, element) == false)
					break;
			}
			catch(System.FormatException fe)
			{
				string strLog = "";
				{
					string value = dataArray[row][index];
					string flag1 = dataArray[1][index];
					string flag2 = dataArray[2][index];
					strLog = "error:table[EctypeNoManLandCfg]row[" + flag1 + "] line[" + row + "] data[" + value + "] change[" + flag2 + "]error!";
				}
				Debug.LogError(strLog);
				strLog = fe.Message;
				// Rows stored before the bad cell stay loaded; only FormatException is handled
				// here.
				break;
			}
			if(m_Data.Count == 0)
			{
				string strLog = "error:table[EctypeNoManLandCfg size =0 error!";
				Debug.LogError(strLog);
				return;
			}
		}
	}

	bool _addItem(Int32 LV,CData_EctypeNoManLandCfg_Element element)
	{
		if (m_Data.ContainsKey(LV))
		{
			string strLog = "error:table[EctypeNoManLandCfg]" + "LV[" + LV + "] repeat error!";
			Debug.LogError(strLog);
			return false;
		}
		m_Data[LV] = element;
		return true;
	}

	public Dictionary<Int32,CData_EctypeNoManLandCfg_Element> GetAll()
	{
		return m_Data;
	}

	/// <summary>
	/// On a miss, returns a new, unstored element whose m_bError is still true, so
	/// GetValue_ByLV(LV).GetError() tells a found level from an absent one; its arrays are null and
	/// its numbers zero.
	/// </summary>
	public CData_EctypeNoManLandCfg_Element GetValue_ByLV( Int32 LV)
	{
		if (m_Data.ContainsKey(LV))
		{
			return m_Data[LV];
		}		
		return new CData_EctypeNoManLandCfg_Element();
	}


	public override void LoadData(byte[] bytes){
		Packet packet = new Packet(bytes);
		while (packet.Position < packet.Size)
		{
			CData_EctypeNoManLandCfg_Element element= new CData_EctypeNoManLandCfg_Element();
			element.SetError(false);
			element.UnSerialize(packet);
			// Repeated levels are logged and skipped here instead of stopping the read.
			_addItem(element.m_LV, element);
		}
	}
	/// <summary>
	/// Writes elements in dictionary order with no count; LoadData(byte[]) reads them back until
	/// the packet ends.
	/// </summary>
	public override void Serialize(ref Packet sPack)
	{
		foreach(KeyValuePair<Int32,CData_EctypeNoManLandCfg_Element> kvp in m_Data)
		{
			CData_EctypeNoManLandCfg_Element element = kvp.Value;
			element.Serialize(ref sPack);
		}
	}
}

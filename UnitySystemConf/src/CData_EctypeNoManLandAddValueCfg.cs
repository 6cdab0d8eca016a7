/*
 * Loads a table of bonus entries keyed by AddValueID into one shared dictionary, either from a
 * text table or from a binary Packet, and can write the entries back into a Packet. Init clears
 * the store and asks ConfFact for the resource, with the singleton's LoadData as the callback.
 * Text loading walks data rows from row 3 and reads one cell per field, using header rows 1 and 2
 * to skip a blank column. It hands each finished element to _addItem, which refuses repeated IDs.
 * Readers use GetAll or GetValue_ByAddValueID, and the latter returns a new element instead of
 * null when an ID is absent.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


public class CData_EctypeNoManLandAddValueCfg : CData_VirBase
{
	
	
	
// 数据段
// AddValueID= 
	private static CData_EctypeNoManLandAddValueCfg m_Instance = null;
	/// <summary>
	/// Holds one element per AddValueID; _addItem keeps the first element for an ID and rejects
	/// later ones.
	/// </summary>
	Dictionary<Int32,CData_EctypeNoManLandAddValueCfg_Element> m_Data = new Dictionary<Int32,CData_EctypeNoManLandAddValueCfg_Element>();
	public CData_EctypeNoManLandAddValueCfg()
	{
	}
	/// <summary>
	/// Creates the shared instance on the first call and returns it afterwards; the constructor is
	/// public, so other instances can be made, but Init always routes loaded data to this one.
	/// </summary>
	public static CData_EctypeNoManLandAddValueCfg GetInstance()
	{
		if (m_Instance == null)
		{
			m_Instance = new CData_EctypeNoManLandAddValueCfg();
		}
		return m_Instance;
	}
	/// <summary>
	/// Clears this instance's data, then registers GetInstance().LoadData, so when Init is called
	/// on the singleton the cleared store and the filled store are the same object.
	/// </summary>
	public void Init()
	{
		m_Data.Clear();
		ConfFact.ReqConf("EctypeNoManLandAddValueCfg.unity3d", CData_EctypeNoManLandAddValueCfg.GetInstance().LoadData);
	}
	/// <summary>
	/// Rows 0 to 2 are headers and data starts at row 3; rows 1 and 2 also act as per-column
	/// markers, and the fields must appear in the sheet in exactly the order read below. Rows
	/// parsed before a failure stay in m_Data.
	/// </summary>
	public override void LoadData(string szText)
	{
		string[][] dataArray = SystemTextManager.GetTableArray(szText);
		for (int row = 3; row < dataArray.Length; row++)
		{
			// A row whose first cell is a lone newline counts as blank and is skipped without
			// touching m_Data.
			if (dataArray[row][0].Equals("\n"))
			{
				continue;
			}
			CData_EctypeNoManLandAddValueCfg_Element element = new CData_EctypeNoManLandAddValueCfg_Element();
			// Marks the element as valid before parsing; if parsing stops midway the element is
			// dropped and never stored.
			element.SetError(false);
			int index = 0;
			try
			{
				string flag1 = dataArray[1][index];
				string flag2 = dataArray[2][index];
				// A column whose cells in both header rows are empty is skipped once before each
				// field. For example, if column 0 is blank in rows 1 and 2, index becomes 1 and
				// the ID is read from column 1, with every later field shifted one column right;
				// two blank columns side by side would still only shift by one.
				if (flag1 == string.Empty && flag2 == string.Empty)
				{
					index++;
				}
				// When index has run past the width of header row 1, continue drops the current
				// row and moves to the next one, also skipping the emptiness check at the bottom
				// of the loop.
				if (index > dataArray[1].Length)
				{
					continue;
				}
				string text = dataArray[row][index];
				// Newlines are stripped from the key cell only. An empty cell makes
				// Convert.ToInt32 throw FormatException, which is caught below and ends the whole
				// load.
				text = text.Replace("\n", string.Empty);
				element.m_AddValueID = Convert.ToInt32(text);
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
				// Both text fields are passed through CLanguage.getLanStr instead of being stored
				// as the raw cell.
				element.m_AddValueText = CLanguage.getLanStr(text);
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
				element.m_AddValueText1 = CLanguage.getLanStr(text);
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
				// m_Percent and m_ChangeScore are kept only as fields; from m_Hp onward each stat
				// is also handed to AddEnumAttr.
				element.m_Percent = Convert.ToInt32(text);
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
				element.m_ChangeScore = Convert.ToInt32(text);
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
				element.m_Hp = Convert.ToInt32(text);
				index++;
				// Each stat from here on is passed to AddEnumAttr with its EnumRoleAttr after
				// being stored, so the field and the attribute entry hold the same value.
				element.AddEnumAttr(EnumRoleAttr.EnumRoleAttr_MaxHp, element.m_Hp);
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
				element.m_Att = Convert.ToInt32(text);
				index++;
				element.AddEnumAttr(EnumRoleAttr.EnumRoleAttr_Att, element.m_Att);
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
				element.m_LightDef = Convert.ToInt32(text);
				index++;
				element.AddEnumAttr(EnumRoleAttr.EnumRoleAttr_LightDef, element.m_LightDef);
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
				element.m_DarkDef = Convert.ToInt32(text);
				index++;
				element.AddEnumAttr(EnumRoleAttr.EnumRoleAttr_DarkDef, element.m_DarkDef);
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
				element.m_LightThrough = Convert.ToInt32(text);
				index++;
				element.AddEnumAttr(EnumRoleAttr.EnumRoleAttr_LightThrough, element.m_LightThrough);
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
				element.m_DarkThrough = Convert.ToInt32(text);
				index++;
				element.AddEnumAttr(EnumRoleAttr.EnumRoleAttr_DarkThrough, element.m_DarkThrough);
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
				element.m_HitOdds = Convert.ToInt32(text);
				index++;
				element.AddEnumAttr(EnumRoleAttr.EnumRoleAttr_HitOdds, element.m_HitOdds);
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
				element.m_Dodge = Convert.ToInt32(text);
				index++;
				element.AddEnumAttr(EnumRoleAttr.EnumRoleAttr_Dodge, element.m_Dodge);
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
				element.m_Crit = Convert.ToInt32(text);
				index++;
				element.AddEnumAttr(EnumRoleAttr.EnumRoleAttr_Crit, element.m_Crit);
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
				element.m_CritSub = Convert.ToInt32(text);
				index++;
				element.AddEnumAttr(EnumRoleAttr.EnumRoleAttr_CritSub, element.m_CritSub);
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
				element.m_RealDamage = Convert.ToInt32(text);
				index++;
				element.AddEnumAttr(EnumRoleAttr.EnumRoleAttr_RealDamage, element.m_RealDamage);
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
				element.m_Sorb = Convert.ToInt32(text);
				index++;
				element.AddEnumAttr(EnumRoleAttr.EnumRoleAttr_Sorb, element.m_Sorb);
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
				element.m_CritMultAdd = Convert.ToInt32(text);
				index++;
				element.AddEnumAttr(EnumRoleAttr.EnumRoleAttr_CritMultAdd, element.m_CritMultAdd);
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
				element.m_CritMultSub = Convert.ToInt32(text);
				index++;
				element.AddEnumAttr(EnumRoleAttr.EnumRoleAttr_CritMultSub, element.m_CritMultSub);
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
				element.m_TreatAdd = Convert.ToInt32(text);
				index++;
				element.AddEnumAttr(EnumRoleAttr.EnumRoleAttr_TreatAdd, element.m_TreatAdd);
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
				element.m_BeTreatAdd = Convert.ToInt32(text);
				index++;
				element.AddEnumAttr(EnumRoleAttr.EnumRoleAttr_BeTreatAdd, element.m_BeTreatAdd);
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
				element.m_LightDefPer = Convert.ToInt32(text);
				index++;
				element.AddEnumAttr(EnumRoleAttr.EnumRoleAttr_LightDefPer, element.m_LightDefPer);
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
				element.m_DarkDefPer = Convert.ToInt32(text);
				index++;
				element.AddEnumAttr(EnumRoleAttr.EnumRoleAttr_DarkDefPer, element.m_DarkDefPer);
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
				element.m_LightHurtSub = Convert.ToInt32(text);
				index++;
				element.AddEnumAttr(EnumRoleAttr.EnumRoleAttr_LightHurtSub, element.m_LightHurtSub);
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
				element.m_DarkHurtSub = Convert.ToInt32(text);
				index++;
				element.AddEnumAttr(EnumRoleAttr.EnumRoleAttr_DarkHurtSub, element.m_DarkHurtSub);
				// A repeated AddValueID makes _addItem log and return false, and break then ends
				// the load, so no row after the duplicate is read.
				if (_addItem(element.m_AddValueID, element) == false)
					break;
			}
			catch(System.FormatException fe)
			{
				// index is advanced only after a cell converts, so here it still points at the
				// failing column. For example, the cell abc in row 5 logs line[5] data[abc], with
				// that column's row 1 and row 2 header cells shown as row[] and change[].
				string strLog = "";
				{
					string value = dataArray[row][index];
					string flag1 = dataArray[1][index];
					string flag2 = dataArray[2][index];
					strLog = "error:table[EctypeNoManLandAddValueCfg]row[" + flag1 + "] line[" + row + "] data[" + value + "] change[" + flag2 + "]error!";
				}
				Debug.LogError(strLog);
				strLog = fe.Message;
				// Only FormatException is caught; after logging, break stops reading further rows
				// while entries already added stay. Other exceptions from conversion or indexing
				// leave LoadData.
				break;
			}
			if(m_Data.Count == 0)
			{
				string strLog = "error:table[EctypeNoManLandAddValueCfg size =0 error!";
				Debug.LogError(strLog);
				return;
			}
		}
	}

	/// <summary>
	/// Returns false and logs when the ID is already stored, leaving the earlier element in place;
	/// otherwise stores the element and returns true.
	/// </summary>
	bool _addItem(Int32 AddValueID,CData_EctypeNoManLandAddValueCfg_Element element)
	{
		if (m_Data.ContainsKey(AddValueID))
		{
			string strLog = "error:table[EctypeNoManLandAddValueCfg]" + "AddValueID[" + AddValueID + "] repeat error!";
			Debug.LogError(strLog);
			return false;
		}
		m_Data[AddValueID] = element;
		return true;
	}

	/// <summary>
	/// Returns the live dictionary itself, so changes made by a caller change the loaded data.
	/// </summary>
	public Dictionary<Int32,CData_EctypeNoManLandAddValueCfg_Element> GetAll()
	{
		return m_Data;
	}

	/// <summary>
	/// A missing ID yields a new element from the default constructor that is not stored, so
	/// callers never receive null and each miss gets a different object.
	/// </summary>
	public CData_EctypeNoManLandAddValueCfg_Element GetValue_ByAddValueID( Int32 AddValueID)
	{
		if (m_Data.ContainsKey(AddValueID))
		{
			return m_Data[AddValueID];
		}		
		return new CData_EctypeNoManLandAddValueCfg_Element();
	}


	/// <summary>
	/// Reads elements back to back until the packet position reaches its size. The result of
	/// _addItem is ignored here, so a repeated ID is logged and dropped while loading goes on;
	/// m_Data is not cleared first.
	/// </summary>
	public override void LoadData(byte[] bytes){
		Packet packet = new Packet(bytes);
		while (packet.Position < packet.Size)
		{
			CData_EctypeNoManLandAddValueCfg_Element element= new CData_EctypeNoManLandAddValueCfg_Element();
			element.SetError(false);
			element.UnSerialize(packet);
			_addItem(element.m_AddValueID, element);
		}
	}
	/// <summary>
	/// Writes every element in dictionary enumeration order with no count or separator, which is
	/// the layout LoadData(byte[]) reads back by consuming elements until the packet ends.
	/// </summary>
	public override void Serialize(ref Packet sPack)
	{
		foreach(KeyValuePair<Int32,CData_EctypeNoManLandAddValueCfg_Element> kvp in m_Data)
		{
			CData_EctypeNoManLandAddValueCfg_Element element = kvp.Value;
			element.Serialize(ref sPack);
		}
	}
}

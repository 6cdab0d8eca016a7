/*
 * Loads a gun skill level table into a lazily created singleton and serves lookups from it, keyed
 * first by gun ID and then by skill level. Init clears the map and asks ConfFact for
 * "GunSkillLevel.unity3d", passing the text LoadData as the callback. The byte LoadData reads the
 * same elements from a Packet of the kind Serialize writes. Both loaders pass every element
 * through _addItem, which rejects a repeated gun ID and level pair.
 */
using UnityEngine;
using System.Collections.Generic;

public class CData_GunSkillLevel : CData_VirBase 
{
	private static CData_GunSkillLevel m_Instance;
	/// <summary>
	/// The outer key is m_GunID and the inner key is m_GunSillLv, so each pair holds at most one
	/// element.
	/// </summary>
	private Dictionary<int, Dictionary<int, CData_GunSkillLevel_Element>> m_Data = new Dictionary<int, Dictionary<int, CData_GunSkillLevel_Element>>();
	
	public static CData_GunSkillLevel GetInstance()
	{
		if(m_Instance == null)
		{
			m_Instance = new CData_GunSkillLevel();
		}
		return m_Instance;
	}
	
	/// <summary>
	/// This is the only place m_Data is cleared; calling either LoadData again adds to what is
	/// already stored.
	/// </summary>
	public void Init()
	{
		m_Data.Clear();
		ConfFact.ReqConf("GunSkillLevel.unity3d", GetInstance().LoadData);
	}

	
	public override void LoadData(string szText)
	{
		string[][] tableArray = SystemTextManager.GetTableArray(szText);
		// Rows 0 to 2 are headers, and data starts at row 3. Rows 1 and 2 are read beside each
		// data cell to find empty columns and to build error messages.
		for(int i = 3;i < tableArray.Length;i++)
		{
			if(tableArray[i][0].Equals("\n"))
				continue;
			
			CData_GunSkillLevel_Element element = new CData_GunSkillLevel_Element();
			element.SetError(false);
			int line = 0;
			try 
			{
				// Each of the seven fields repeats this step. If both header cells of the current
				// column are empty, that one column is skipped. If the index then runs past the
				// header row or this row, the whole row is dropped. Example: with empty headers in
				// column 0, GunID comes from column 1 and the level from column 2.
				string temp = tableArray[1][line];
				string change = tableArray[2][line];
				if(temp == string.Empty && change == string.Empty)
				{
					line++;
				}
				if(line >= tableArray[1].Length || line >= tableArray[i].Length)
				{
					continue;
				}
				string data = tableArray[i][line];
				// Only this first field has its newline characters stripped before conversion.
				data = data.Replace("\n", string.Empty);
				element.m_GunID = System.Convert.ToInt32(data);
				line++;
				
				temp = tableArray[1][line];
				change = tableArray[2][line];
				if(temp == string.Empty && change == string.Empty)
				{
					line++;
				}
				if(line >= tableArray[1].Length || line >= tableArray[i].Length)
				{
					continue;
				}
				data = tableArray[i][line];
				element.m_GunSillLv = System.Convert.ToInt32(data);
				line++;
				
				temp = tableArray[1][line];
				change = tableArray[2][line];
				if(temp == string.Empty && change == string.Empty)
				{
					line++;
				}
				if(line >= tableArray[1].Length || line >= tableArray[i].Length)
				{
					continue;
				}
				data = tableArray[i][line];
				element.m_NeedLv = System.Convert.ToInt32(data);
				line++;
				
				temp = tableArray[1][line];
				change = tableArray[2][line];
				if(temp == string.Empty && change == string.Empty)
				{
					line++;
				}
				if(line >= tableArray[1].Length || line >= tableArray[i].Length)
				{
					continue;
				}
				data = tableArray[i][line];
				element.m_Ability = System.Convert.ToInt32(data);
				line++;
				
				temp = tableArray[1][line];
				change = tableArray[2][line];
				if(temp == string.Empty && change == string.Empty)
				{
					line++;
				}
				if(line >= tableArray[1].Length || line >= tableArray[i].Length)
				{
					continue;
				}
				data = tableArray[i][line];
				// The cell holds ';'-separated values that are split and then turned into an int
				// array.
				element.m_NeedItem1 = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(data,';'));
				line++;
				
				temp = tableArray[1][line];
				change = tableArray[2][line];
				if(temp == string.Empty && change == string.Empty)
				{
					line++;
				}
				if(line >= tableArray[1].Length || line >= tableArray[i].Length)
				{
					continue;
				}
				data = tableArray[i][line];
				element.m_NeedItem2 = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(data,';'));
				line++;
				
				temp = tableArray[1][line];
				change = tableArray[2][line];
				if(temp == string.Empty && change == string.Empty)
				{
					line++;
				}
				if(line >= tableArray[1].Length || line >= tableArray[i].Length)
				{
					continue;
				}
				data = tableArray[i][line];
				element.m_Needmoney = System.Convert.ToInt32(data);
				line++;
				
				
				// A repeated gun ID and level pair stops the load here, and later rows are never
				// read.
				if(_addItem(element.m_GunID,element.m_GunSillLv,element) == false)
				{
					break;
				}
			}
			catch(System.FormatException e) 
			{
				// A cell that fails integer conversion is logged with its column header, row index
				// and text, and the whole load then stops. Rows already added stay in m_Data.
				string data = tableArray[i][line];
				string temp = tableArray[1][line];
				string change = tableArray[2][line];
				string szError = "error:table[GunSkillLevel]" +
				                 "row["+temp+"]"+
				                 " line["+i+"]"+
				                 " data["+data+"]"+
				                 " change["+change+"]"+"error!";
				Debug.LogError(szError);
				szError = e.Message;
				break;
			}
		}
		
		// An empty result is the only case reported here. A load that stopped early after storing
		// some rows logs nothing at this point.
		if(m_Data.Count == 0)
		{
			string szError = "error:table[GunSkillLevel size =0 error!";
			Debug.LogError(szError);
			return;
		}
	}
	
	/// <summary>
	/// Creates the inner map the first time a gun ID appears. Returns false and logs when that
	/// level already exists for the gun, and the stored element is kept.
	/// </summary>
	private bool _addItem(int GunID,int GunSillLv,CData_GunSkillLevel_Element element)
	{
		if(m_Data.ContainsKey(GunID))
		{
		Dictionary<int,CData_GunSkillLevel_Element> temp = m_Data[GunID];
			if(temp.ContainsKey(GunSillLv))
			{
				string szError = "error:table[GunSkillLevel]" +
								"GunID["+GunID+"]"+
								"GunSillLv["+GunSillLv+"] repeat error!";
				Debug.LogError(szError);
				return false;
				
			}
		}
		else
		{
			m_Data[GunID] = new Dictionary<int, CData_GunSkillLevel_Element>();
		}
		
		m_Data[GunID][GunSillLv] = element;

		return true;
	}
	
	/// <summary>
	/// Returns the live map, so any change a caller makes alters the cached table.
	/// </summary>
	public Dictionary<int,Dictionary<int, CData_GunSkillLevel_Element>> GetAll()
	{
		return m_Data;
	}
	
	/// <summary>
	/// On a miss, returns a new default element that is not stored, never null.
	/// </summary>
	public CData_GunSkillLevel_Element GetValue_ByGunIDAndGunSillLv(int GunID, int GunSillLv)
	{
		if(m_Data.ContainsKey(GunID))
		{
			Dictionary<int,CData_GunSkillLevel_Element> temp = m_Data[GunID];
			if(temp.ContainsKey(GunSillLv))
			{
				return  temp[GunSillLv];
			}
		}
		
		CData_GunSkillLevel_Element tempElement = new CData_GunSkillLevel_Element();
		
		return tempElement;
	}
	
	/// <summary>
	/// A hit returns the stored inner map itself. A miss returns a new empty map that is not added
	/// to m_Data.
	/// </summary>
	public Dictionary<int,CData_GunSkillLevel_Element> GetValue_ByGunID(int GunID)
	{
		if(m_Data.ContainsKey(GunID))
		{
			return m_Data[GunID];
		}
		return new Dictionary<int, CData_GunSkillLevel_Element>();
	}
	
	
	
	/// <summary>
	/// Reads elements back to back until the position reaches the size, so the stream carries no
	/// count. Unlike the text loader, a duplicate is logged and dropped, and reading goes on.
	/// </summary>
	public override void LoadData(byte[] bytes)
	{
		Packet sPack = new Packet(bytes);
		while(sPack.Position < sPack.Size)
		{
			CData_GunSkillLevel_Element element = new CData_GunSkillLevel_Element();
			element.SetError(false);
			element.UnSerialize(sPack);
			_addItem(element.m_GunID,element.m_GunSillLv,element);
		}
	}

	/// <summary>
	/// Writes each element with no keys and no count. On load, the keys are rebuilt from each
	/// element's own gun ID and level.
	/// </summary>
	public override void Serialize(ref Packet sPack)
	{
		foreach(KeyValuePair<int,Dictionary<int, CData_GunSkillLevel_Element>> mapData in m_Data)
		{
			foreach(KeyValuePair<int, CData_GunSkillLevel_Element> data in mapData.Value)
			{
				data.Value.Serialize(ref sPack);
			}
		}
	}
}

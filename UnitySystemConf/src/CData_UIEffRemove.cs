/*
 * Loads a table keyed by the RemoveList string, where each entry carries an integer RemoveRule,
 * from text or from a binary Packet, and writes it back through Serialize. The table class stores
 * elements through _addItem, which refuses a RemoveList already present. Lookups by RemoveList
 * fall back to a fresh element whose error flag is still set. Init clears the dictionary and
 * requests "UIEffRemove.unity3d" with LoadData as the callback.
 */
using UnityEngine;
using System;
using System.Text;
using System.Collections.Generic;

public class CData_UIEffRemove_Element
{
	public          string          m_RemoveList;
	
	public          int             m_RemoveRule;
	
	/// <summary>
	/// Starts true; only elements filled by a loader are switched to false, so the fallback from
	/// GetValue_ByRemoveList reports an error.
	/// </summary>
	public bool 	m_bError = true;
	
	public 	bool	GetError()
	{
		return m_bError; 
	}
	
	public void		SetError(bool bError)
	{
		m_bError = bError;
	}
	
	/// <summary>
	/// Field order must match Serialize: the string first, then the int.
	/// </summary>
	public void UnSerialize(Packet sPack)
	{
		m_RemoveList = sPack.GetString();
		m_RemoveRule = sPack.GetInt();
	}
	
	public void Serialize(ref Packet sPack)
	{
		sPack.PutStringNoZeroEnd(m_RemoveList);
		sPack.PutInt(m_RemoveRule);
	}
}

public class CData_UIEffRemove : CData_VirBase
{
	private static CData_UIEffRemove m_Instance = null;
	
	private Dictionary<string, CData_UIEffRemove_Element> m_Data = new Dictionary<string, CData_UIEffRemove_Element>();
	
	public static CData_UIEffRemove GetInstance()
	{
		if (m_Instance == null)
		{
			m_Instance = new CData_UIEffRemove();
		}		

		return m_Instance;
	}
	
	public void Init()
	{
		m_Data.Clear();
		ConfFact.ReqConf("UIEffRemove.unity3d", GetInstance().LoadData);
	}

	
	public override void LoadData(string szText)
	{
		string[][] tableArray = SystemTextManager.GetTableArray(szText);
		for(int row = 3; row < tableArray.Length; row++)
		{
			if(tableArray[row][0].Equals("\n"))
				continue;
			
			CData_UIEffRemove_Element theData = new CData_UIEffRemove_Element();
			theData.SetError(false);
			
			// 从表格中读数据进来
			int theCol =0;
			try
			{
				// 读取字段RemoveList
				{
					string propertyName = tableArray[1][theCol];
					string propertyType = tableArray[2][theCol];
					if(propertyName == string.Empty && propertyType == string.Empty)
						theCol++;
					
					if( theCol > tableArray[1].Length)	// Check Array bound
						continue;
					
					string tempStr = tableArray[row][theCol];
					// Newlines are removed from the key column only, before it is stored as
					// m_RemoveList.
					tempStr = tempStr.Replace("\n",string.Empty);
					theData.m_RemoveList = tempStr;
					theCol++;
				}
				
				// 读取字段RemoveRule
				{
					string propertyName = tableArray[1][theCol];
					string propertyType = tableArray[2][theCol];
					if(propertyName == string.Empty && propertyType == string.Empty)
						theCol++;
					
					if( theCol > tableArray[1].Length)	// Check Array bound
						continue;
					
					string tempStr = tableArray[row][theCol];
					// RemoveRule must be an integer. A non-numeric cell goes to the catch, which
					// logs this column and stops the load; an out-of-range number raises
					// OverflowException, which is not caught here.
					theData.m_RemoveRule = System.Convert.ToInt32(tempStr);
					theCol++;
				}
				
				// A repeated RemoveList ends the text load at this row, keeping rows stored before
				// it.
				if(!_addItem(theData.m_RemoveList, theData))
				{
					break;
				}
			}
			catch(System.FormatException e)
			{
				string strTemp;
				string cell = tableArray[row][theCol];
				string name = tableArray[1][theCol];
				string type = tableArray[2][theCol];
				strTemp = "error:table[UIEffRemove]row[" + name + "] line[" + row + "] data[" + cell + "] change[" + type + "]error!";
				Debug.LogError(strTemp);
				strTemp = e.Message; 
				break;
			}
		
			if(m_Data.Count == 0)
			{
				string temp = "error:table[UIEffRemove size =0 error!";
				Debug.LogError(temp);
				return;
			}
		}
	}
	
	bool _addItem(string RemoveList, CData_UIEffRemove_Element element)
	{
		if(m_Data.ContainsKey(RemoveList))
		{
			string strTemp = "error:table[UIEffRemove]RemoveList[" + RemoveList + "] repeat error!";
			Debug.LogError(strTemp);
			return false;
		}
		m_Data[RemoveList] = element;
		return true;
	}

	/// <summary>
	/// Returns the live dictionary rather than a copy.
	/// </summary>
	public Dictionary<string, CData_UIEffRemove_Element> GetAll()
	{
		return m_Data;
	}

	/// <summary>
	/// Missing keys return a new, unstored element with m_bError true instead of null.
	/// </summary>
	public CData_UIEffRemove_Element GetValue_ByRemoveList(string RemoveList)
	{
		if(m_Data.ContainsKey(RemoveList))
		{
			return m_Data[RemoveList];
		}
		
		CData_UIEffRemove_Element temp_CData_UIEffRemove_Element = new CData_UIEffRemove_Element();;
		return temp_CData_UIEffRemove_Element;
	}
		
	public override void LoadData(byte[] bytes)
	{
		Packet packet = new Packet(bytes);
		while(packet.Position < packet.Size)
		{
			CData_UIEffRemove_Element element = new CData_UIEffRemove_Element();
			element.SetError(false);
			
			element.UnSerialize(packet);
			// Duplicates are logged and skipped here, and reading goes on until the packet is
			// exhausted.
			_addItem(element.m_RemoveList, element);
		}
	}
	
	public override void Serialize(ref Packet sPack)
	{
		foreach(KeyValuePair<string, CData_UIEffRemove_Element> pair in m_Data)
		{
			pair.Value.Serialize(ref sPack);
		}
	}
}

/*
 * Loads a table that pairs a FramName with a CloseName, keyed by FramName, from text or from a
 * binary Packet, and writes it back through Serialize. The element class holds the two strings
 * plus an error flag that starts true. The table class fills its dictionary through _addItem,
 * which rejects repeated FramName keys. Init clears the dictionary and requests
 * "UIButtonCloseList.unity3d" with LoadData as the callback.
 */
using UnityEngine;
using System;
using System.Text;
using System.Collections.Generic;

public class CData_UIButtonCloseList_Element
{
	public          string          m_FramName;
	public          string          m_CloseName;
	
	/// <summary>
	/// Starts true, so an element that was never loaded (such as the fallback from
	/// GetValue_ByFramName) reports an error; both loaders set it to false.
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
	/// Must read the same fields in the same order that Serialize writes them, because packed
	/// elements carry no field tags.
	/// </summary>
	public void UnSerialize(Packet sPack)
	{
		m_FramName = sPack.GetString();
		m_CloseName = sPack.GetString();
	}
	
	public void Serialize(ref Packet sPack)
	{
		sPack.PutStringNoZeroEnd(m_FramName);
		sPack.PutStringNoZeroEnd(m_CloseName);
	}
}

public class CData_UIButtonCloseList : CData_VirBase
{
	/// <summary>
	/// Created on the first GetInstance call and shared after that.
	/// </summary>
	private static CData_UIButtonCloseList m_Instance = null;
	
	private Dictionary<string, CData_UIButtonCloseList_Element> m_Data = new Dictionary<string, CData_UIButtonCloseList_Element>();
	
	public static CData_UIButtonCloseList GetInstance()
	{
		if (m_Instance == null)
		{
			m_Instance = new CData_UIButtonCloseList();
		}		

		return m_Instance;
	}
	
	public void Init()
	{
		m_Data.Clear();
		ConfFact.ReqConf("UIButtonCloseList.unity3d", GetInstance().LoadData);
	}

	
	public override void LoadData(string szText)
	{
		string[][] tableArray = SystemTextManager.GetTableArray(szText);
		for(int row = 3; row < tableArray.Length; row++)
		{
			if(tableArray[row][0].Equals("\n"))
				continue;
			
			CData_UIButtonCloseList_Element theData = new CData_UIButtonCloseList_Element();
			theData.SetError(false);
			
			// 从表格中读数据进来
			int theCol =0;
			try
			{
				// 读取字段FramName
				{
					string propertyName = tableArray[1][theCol];
					string propertyType = tableArray[2][theCol];
					if(propertyName == string.Empty && propertyType == string.Empty)
						theCol++;
					
					if( theCol > tableArray[1].Length)	// Check Array bound
						continue;
					
					string tempStr = tableArray[row][theCol];
					// Newlines are removed from FramName, which becomes the dictionary key, but
					// not from CloseName.
					tempStr = tempStr.Replace("\n",string.Empty);
					theData.m_FramName = tempStr;
					theCol++;
				}
				
				// 读取字段CloseName
				{
					string propertyName = tableArray[1][theCol];
					string propertyType = tableArray[2][theCol];
					if(propertyName == string.Empty && propertyType == string.Empty)
						theCol++;
					
					if( theCol > tableArray[1].Length)	// Check Array bound
						continue;
					
					string tempStr = tableArray[row][theCol];
					theData.m_CloseName = tempStr;
					theCol++;
				}
				
				// A repeated FramName ends the text load at this row; rows stored earlier remain.
				if(!_addItem(theData.m_FramName, theData))
				{
					break;
				}
			}
			catch(System.FormatException e)
			{
				string strTemp;
				// theCol still points at the field whose conversion threw, so the message names
				// that column and its row index.
				string cell = tableArray[row][theCol];
				string name = tableArray[1][theCol];
				string type = tableArray[2][theCol];
				strTemp = "error:table[UIButtonCloseList]row[" + name + "] line[" + row + "] data[" + cell + "] change[" + type + "]error!";
				Debug.LogError(strTemp);
				strTemp = e.Message; 
				break;
			}
		
			if(m_Data.Count == 0)
			{
				string temp = "error:table[UIButtonCloseList size =0 error!";
				Debug.LogError(temp);
				return;
			}
		}
	}
	
	bool _addItem(string FramName, CData_UIButtonCloseList_Element element)
	{
		if(m_Data.ContainsKey(FramName))
		{
			string strTemp = "error:table[UIButtonCloseList]FramName[" + FramName + "] repeat error!";
			Debug.LogError(strTemp);
			return false;
		}
		m_Data[FramName] = element;
		return true;
	}

	/// <summary>
	/// Returns the live dictionary, so a caller's edits change the loaded table.
	/// </summary>
	public Dictionary<string, CData_UIButtonCloseList_Element> GetAll()
	{
		return m_Data;
	}

	/// <summary>
	/// An unknown name returns a new, unstored element whose m_bError is still true, rather than
	/// null.
	/// </summary>
	public CData_UIButtonCloseList_Element GetValue_ByFramName(string FramName)
	{
		if(m_Data.ContainsKey(FramName))
		{
			return m_Data[FramName];
		}
		
		CData_UIButtonCloseList_Element temp_CData_UIButtonCloseList_Element = new CData_UIButtonCloseList_Element();;
		return temp_CData_UIButtonCloseList_Element;
	}
		
	public override void LoadData(byte[] bytes)
	{
		Packet packet = new Packet(bytes);
		while(packet.Position < packet.Size)
		{
			CData_UIButtonCloseList_Element element = new CData_UIButtonCloseList_Element();
			element.SetError(false);
			
			element.UnSerialize(packet);
			// A duplicate FramName is logged and dropped here while reading continues with the
			// next element.
			_addItem(element.m_FramName, element);
		}
	}
	
	public override void Serialize(ref Packet sPack)
	{
		foreach(KeyValuePair<string, CData_UIButtonCloseList_Element> pair in m_Data)
		{
			pair.Value.Serialize(ref sPack);
		}
	}
}

/*
 * Loads a table of word entries keyed by the Unduewords string, each with an integer Index, from
 * text or from a binary Packet, and writes it back through Serialize. The table class stores
 * elements through _addItem, which logs and refuses a word already present. Init clears the
 * dictionary and requests "Undueword.unity3d" with LoadData as the callback.
 */
using UnityEngine;
using System;
using System.Text;
using System.Collections.Generic;

public class CData_Undueword_Element
{
	public String m_Unduewords;
			
	public Int32 m_Index;
	
	/// <summary>
	/// Starts true, so the fallback element returned for an unknown word reports an error; loaded
	/// elements are set to false.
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
	/// Reads the string, then the int, in the same order that Serialize writes them.
	/// </summary>
	public void UnSerialize(Packet sPack)
	{
		m_Unduewords = sPack.GetString();
		m_Index = sPack.GetInt();
	}
	
	public void Serialize(ref Packet sPack)
	{
		sPack.PutStringNoZeroEnd(m_Unduewords);
		sPack.PutInt(m_Index);
	}
}

public class CData_Undueword : CData_VirBase
{
	private static CData_Undueword m_Instance = null;
	
	private Dictionary<string, CData_Undueword_Element> m_Data = new Dictionary<string, CData_Undueword_Element>();
	
	public static CData_Undueword GetInstance()
	{
		if (m_Instance == null)
		{
			m_Instance = new CData_Undueword();
		}		

		return m_Instance;
	}
	
	public void Init()
	{
		m_Data.Clear();
		ConfFact.ReqConf("Undueword.unity3d", GetInstance().LoadData);
	}

	
	public override void LoadData(string szText)
	{
		string[][] tableArray = SystemTextManager.GetTableArray(szText);
		for(int row = 3; row < tableArray.Length; row++)
		{
			if(tableArray[row][0].Equals("\n"))
				continue;
			
			CData_Undueword_Element theData = new CData_Undueword_Element();
			theData.SetError(false);
			
			// 从表格中读数据进来
			int theCol =0;
			try
			{
				// 读取字段Unduewords
				{
					string propertyName = tableArray[1][theCol];
					string propertyType = tableArray[2][theCol];
					if(propertyName == string.Empty && propertyType == string.Empty)
						theCol++;
					
					if( theCol > tableArray[1].Length)	// Check Array bound
						continue;
					
					string tempStr = tableArray[row][theCol];
					// Newlines are removed from the word before it becomes the key, so lookups
					// must use the word without line breaks.
					tempStr = tempStr.Replace("\n",string.Empty);
						theData.m_Unduewords = (tempStr);
					theCol++;
				}
				
				// 读取字段Index
				{
					string propertyName = tableArray[1][theCol];
					string propertyType = tableArray[2][theCol];
					if(propertyName == string.Empty && propertyType == string.Empty)
						theCol++;
					
					if( theCol > tableArray[1].Length)	// Check Array bound
						continue;
					
					string tempStr = tableArray[row][theCol];
					// A non-numeric Index cell throws FormatException into the catch, which logs
					// the Index column and ends the load.
					theData.m_Index = System.Convert.ToInt32(tempStr);
					theCol++;
				}
				
				// A repeated word stops the text load here; words stored earlier remain.
				if(!_addItem(theData.m_Unduewords, theData))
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
				strTemp = "error:table[Undueword]row[" + name + "] line[" + row + "] data[" + cell + "] change[" + type + "]error!";
				Debug.LogError(strTemp);
				strTemp = e.Message; 
				break;
			}
		
			if(m_Data.Count == 0)
			{
				string temp = "error:table[Undueword size =0 error!";
				Debug.LogError(temp);
				return;
			}
		}
	}
	
	bool _addItem(string Unduewords, CData_Undueword_Element element)
	{
		if(m_Data.ContainsKey(Unduewords))
		{
			string strTemp = "error:table[Undueword]Unduewords[" + Unduewords + "] repeat error!";
			Debug.LogError(strTemp);
			return false;
		}
		m_Data[Unduewords] = element;
		return true;
	}

	/// <summary>
	/// Returns the live dictionary, so a caller's changes affect the loaded table.
	/// </summary>
	public Dictionary<string, CData_Undueword_Element> GetAll()
	{
		return m_Data;
	}

	/// <summary>
	/// An unknown word returns a new element that is not stored and still has m_bError true.
	/// </summary>
	public CData_Undueword_Element GetValue_ByUnduewords(string Unduewords)
	{
		if(m_Data.ContainsKey(Unduewords))
		{
			return m_Data[Unduewords];
		}
		
		CData_Undueword_Element temp_CData_Undueword_Element = new CData_Undueword_Element();;
		return temp_CData_Undueword_Element;
	}
		
	public override void LoadData(byte[] bytes)
	{
		Packet packet = new Packet(bytes);
		while(packet.Position < packet.Size)
		{
			CData_Undueword_Element element = new CData_Undueword_Element();
			element.SetError(false);
			
			element.UnSerialize(packet);
			// In the binary path a repeated word is logged and dropped, and later elements still
			// load.
			_addItem(element.m_Unduewords, element);
		}
	}
	
	public override void Serialize(ref Packet sPack)
	{
		foreach(KeyValuePair<string, CData_Undueword_Element> pair in m_Data)
		{
			pair.Value.Serialize(ref sPack);
		}
	}
}

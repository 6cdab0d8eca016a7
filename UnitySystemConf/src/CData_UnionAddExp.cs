/*
 * Loads a table of entries keyed by an integer Type, each with a title, a description, a required
 * money ID and amount, and three added values, from text or from a binary Packet. Title and
 * Describe are passed through CLanguage.getLanStr on both load paths. The table class stores
 * elements through _addItem, which rejects a Type already present, and GetValue_ByType falls back
 * to a fresh element with its error flag set. Init clears the dictionary and requests
 * "UnionAddExp.unity3d" with LoadData as the callback.
 */
using UnityEngine;
using System;
using System.Text;
using System.Collections.Generic;

public class CData_UnionAddExp_Element
{
	public 			Int32	m_Type;
	
	public          string  m_Title;
	
	public          string  m_Describe;
	
	public 			Int32	m_NeedMoneyID;
	
	public 			Int32	m_NeedMoneyNum;
	
	public 			Int32	m_AddProgress;
	
	public 			Int32	m_AddUnionExp;
	
	public 			Int32	m_AddUnionMoney;
	
	/// <summary>
	/// Starts true; loaders set it to false, so only the fallback from GetValue_ByType keeps it
	/// true.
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
	/// Field order is Type, Title, Describe, then the five ints, and must stay in step with
	/// Serialize.
	/// </summary>
	public void UnSerialize(Packet sPack)
	{
		m_Type = sPack.GetInt();
		
		m_Title = sPack.GetString();
		// The packed string is replaced by its CLanguage.getLanStr result, so the element keeps
		// the converted text, not the packed one.
		m_Title = CLanguage.getLanStr(m_Title);
		
		m_Describe = sPack.GetString();
		m_Describe = CLanguage.getLanStr(m_Describe);
		
		m_NeedMoneyID = sPack.GetInt();
		
		m_NeedMoneyNum = sPack.GetInt();
		
		m_AddProgress = sPack.GetInt();
		
		m_AddUnionExp = sPack.GetInt();
		
		m_AddUnionMoney = sPack.GetInt();
	}
	
	/// <summary>
	/// Writes m_Title and m_Describe as stored, which is the text already passed through
	/// CLanguage.getLanStr when loading.
	/// </summary>
	public void Serialize(ref Packet sPack)
	{
		sPack.PutInt(m_Type);
		
		sPack.PutStringNoZeroEnd(m_Title);
		
		sPack.PutStringNoZeroEnd(m_Describe);
		
		sPack.PutInt(m_NeedMoneyID);
		
		sPack.PutInt(m_NeedMoneyNum);
		
		sPack.PutInt(m_AddProgress);
		
		sPack.PutInt(m_AddUnionExp);
		
		sPack.PutInt(m_AddUnionMoney);
	}
}

public class CData_UnionAddExp : CData_VirBase
{
	/// <summary>
	/// Created on the first GetInstance call and shared after that.
	/// </summary>
	private static CData_UnionAddExp m_Instance = null;
	
	/// <summary>
	/// Keyed by m_Type, with one element per Type.
	/// </summary>
	private Dictionary<int, CData_UnionAddExp_Element> m_Data = new Dictionary<int, CData_UnionAddExp_Element>();
	
	public static CData_UnionAddExp GetInstance()
	{
		if (m_Instance == null)
		{
			m_Instance = new CData_UnionAddExp();
		}		

		return m_Instance;
	}
	
	public void Init()
	{
		m_Data.Clear();
		ConfFact.ReqConf("UnionAddExp.unity3d", GetInstance().LoadData);
	}

	
	public override void LoadData(string szText)
	{
		string[][] tableArray = SystemTextManager.GetTableArray(szText);
		for(int row = 3; row < tableArray.Length; row++)
		{
			if(tableArray[row][0].Equals("\n"))
				continue;
			
			CData_UnionAddExp_Element theData = new CData_UnionAddExp_Element();
			theData.SetError(false);
			
			// 从表格中读数据进来
			int theCol =0;
			try
			{
				// 读取字段Type
				{
					string propertyName = tableArray[1][theCol];
					string propertyType = tableArray[2][theCol];
					if(propertyName == string.Empty && propertyType == string.Empty)
						theCol++;
					
					if( theCol > tableArray[1].Length)	// Check Array bound
						continue;
					
					string tempStr = tableArray[row][theCol];
					// Newlines are removed only from the Type column before integer conversion.
					tempStr = tempStr.Replace("\n",string.Empty);
					theData.m_Type = System.Convert.ToInt32(tempStr);
					theCol++;
				}
				
				// 读取字段Title
				{
					string propertyName = tableArray[1][theCol];
					string propertyType = tableArray[2][theCol];
					if(propertyName == string.Empty && propertyType == string.Empty)
						theCol++;
					
					if( theCol > tableArray[1].Length)	// Check Array bound
						continue;
					
					string tempStr = tableArray[row][theCol];
					// Title and Describe store the result of CLanguage.getLanStr for the cell.
					theData.m_Title = CLanguage.getLanStr(tempStr);
					theCol++;
				}
				
				// 读取字段Describe
				{
					string propertyName = tableArray[1][theCol];
					string propertyType = tableArray[2][theCol];
					if(propertyName == string.Empty && propertyType == string.Empty)
						theCol++;
					
					if( theCol > tableArray[1].Length)	// Check Array bound
						continue;
					
					string tempStr = tableArray[row][theCol];
					theData.m_Describe = CLanguage.getLanStr(tempStr);
					theCol++;
				}
				
				// 读取字段NeedMoneyID
				{
					string propertyName = tableArray[1][theCol];
					string propertyType = tableArray[2][theCol];
					if(propertyName == string.Empty && propertyType == string.Empty)
						theCol++;
					
					if( theCol > tableArray[1].Length)	// Check Array bound
						continue;
					
					string tempStr = tableArray[row][theCol];
					// Each integer column throws FormatException on non-numeric text, and the
					// catch logs that column and ends the load. Overflowing numbers raise
					// OverflowException, which is not caught here.
					theData.m_NeedMoneyID = System.Convert.ToInt32(tempStr);
					theCol++;
				}
				
				// 读取字段NeedMoneyNum
				{
					string propertyName = tableArray[1][theCol];
					string propertyType = tableArray[2][theCol];
					if(propertyName == string.Empty && propertyType == string.Empty)
						theCol++;
					
					if( theCol > tableArray[1].Length)	// Check Array bound
						continue;
					
					string tempStr = tableArray[row][theCol];
					theData.m_NeedMoneyNum = System.Convert.ToInt32(tempStr);
					theCol++;
				}
				
				// 读取字段AddProgress
				{
					string propertyName = tableArray[1][theCol];
					string propertyType = tableArray[2][theCol];
					if(propertyName == string.Empty && propertyType == string.Empty)
						theCol++;
					
					if( theCol > tableArray[1].Length)	// Check Array bound
						continue;
					
					string tempStr = tableArray[row][theCol];
					theData.m_AddProgress = System.Convert.ToInt32(tempStr);
					theCol++;
				}
				
				// 读取字段AddUnionExp
				{
					string propertyName = tableArray[1][theCol];
					string propertyType = tableArray[2][theCol];
					if(propertyName == string.Empty && propertyType == string.Empty)
						theCol++;
					
					if( theCol > tableArray[1].Length)	// Check Array bound
						continue;
					
					string tempStr = tableArray[row][theCol];
					theData.m_AddUnionExp = System.Convert.ToInt32(tempStr);
					theCol++;
				}
				
				// 读取字段AddUnionMoney
				{
					string propertyName = tableArray[1][theCol];
					string propertyType = tableArray[2][theCol];
					if(propertyName == string.Empty && propertyType == string.Empty)
						theCol++;
					
					if( theCol > tableArray[1].Length)	// Check Array bound
						continue;
					
					string tempStr = tableArray[row][theCol];
					theData.m_AddUnionMoney = System.Convert.ToInt32(tempStr);
					theCol++;
				}
				
				// A repeated Type stops the text load at this row; rows stored earlier remain.
				if(!_addItem(theData.m_Type, theData))
				{
					break;
				}
			}
			catch(System.FormatException e)
			{
				string strTemp;
				// theCol has not advanced past the failing field, so the message names that
				// field's column and the row index.
				string cell = tableArray[row][theCol];
				string name = tableArray[1][theCol];
				string type = tableArray[2][theCol];
				strTemp = "error:table[UnionAddExp]row[" + name + "] line[" + row + "] data[" + cell + "] change[" + type + "]error!";
				Debug.LogError(strTemp);
				strTemp = e.Message; 
				break;
			}
		
			if(m_Data.Count == 0)
			{
				string temp = "error:table[UnionAddExp size =0 error!";
				Debug.LogError(temp);
				return;
			}
		}
	}
	
	bool _addItem(int Type, CData_UnionAddExp_Element element)
	{
		if(m_Data.ContainsKey(Type))
		{
			string strTemp = "error:table[UnionAddExp]Type[" + Type + "] repeat error!";
			Debug.LogError(strTemp);
			return false;
		}
		m_Data[Type] = element;
		return true;
	}

	/// <summary>
	/// Returns the live dictionary, so a caller's edits change the loaded table.
	/// </summary>
	public Dictionary<int, CData_UnionAddExp_Element> GetAll()
	{
		return m_Data;
	}

	/// <summary>
	/// An unknown Type returns a new, unstored element with m_bError true instead of null.
	/// </summary>
	public CData_UnionAddExp_Element GetValue_ByType(int Type)
	{
		if(m_Data.ContainsKey(Type))
		{
			return m_Data[Type];
		}
		
		CData_UnionAddExp_Element temp_CData_UnionAddExp_Element = new CData_UnionAddExp_Element();;
		return temp_CData_UnionAddExp_Element;
	}
		
	public override void LoadData(byte[] bytes)
	{
		Packet packet = new Packet(bytes);
		while(packet.Position < packet.Size)
		{
			CData_UnionAddExp_Element element = new CData_UnionAddExp_Element();
			element.SetError(false);
			
			element.UnSerialize(packet);
			// A repeated Type is logged and dropped here while the remaining elements keep
			// loading.
			_addItem(element.m_Type, element);
		}
	}
	
	/// <summary>
	/// Writes elements one after another with no count, in dictionary enumeration order, matching
	/// what LoadData(byte[]) reads.
	/// </summary>
	public override void Serialize(ref Packet sPack)
	{
		foreach(KeyValuePair<int, CData_UnionAddExp_Element> pair in m_Data)
		{
			pair.Value.Serialize(ref sPack);
		}
	}
}

/*
 * Holds the tutorial table in memory as a two-level map from ID to subID to element, filled either
 * from table text split by SystemTextManager.GetTableArray or from a binary Packet. Init clears
 * the map and asks ConfFact for "Tutorial.unity3d", passing LoadData as the callback. The text
 * LoadData reads each data row column by column into a CData_Tutorial_Element and stores it
 * through _addItem, which rejects repeated ID/subID pairs. The byte LoadData and Serialize mirror
 * each other by reading and writing elements back to back. GetValue_ByID and GetValue_ByIDAndsubID
 * answer misses with new empty objects instead of null.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class CData_Tutorial : CData_VirBase
{
	/// <summary>
	/// Single shared instance, created on the first GetInstance call and reused after that.
	/// </summary>
	private static CData_Tutorial m_Instance = null;
	/// <summary>
	/// The outer key is m_ID and the inner key is m_subID; _addItem refuses repeats, so each
	/// ID/subID pair maps to at most one element.
	/// </summary>
	private Dictionary<int, Dictionary<int, CData_Tutorial_Element>> m_Data = new Dictionary<int, Dictionary<int, CData_Tutorial_Element>>();
	
	public static CData_Tutorial GetInstance()
	{
		if (m_Instance == null)
		{
			m_Instance = new CData_Tutorial();
		}		

		return m_Instance;
	}
	
	/// <summary>
	/// Clearing first means a repeated Init does not keep entries from an earlier load; the rows
	/// themselves arrive through the LoadData callback handed to ConfFact.
	/// </summary>
	public void Init()
	{
		m_Data.Clear();
		ConfFact.ReqConf("Tutorial.unity3d", GetInstance().LoadData);
	}

	
	/// <summary>
	/// Row 1 of the table is read as column names and row 2 as column types; data rows start at
	/// index 3. Each row is read in the fixed order of the blocks below, so the sheet's columns
	/// must appear in exactly that order, with at most one blank column before each field.
	/// </summary>
	public override void LoadData(string szText)
	{
		string[][] tableArray = SystemTextManager.GetTableArray(szText);
		for(int row = 3; row < tableArray.Length; row++)
		{
			// A row whose first cell is only a newline counts as empty and is skipped.
			if(tableArray[row][0].Equals("\n"))
				continue;
			
			CData_Tutorial_Element theData = new CData_Tutorial_Element();
			theData.SetError(false);
			
			// 从表格中读数据进来
			int theCol =0;
			// theCol is declared outside the try so the catch below can report the column that
			// failed to convert.
			try
			{
				// 读取字段label
				{
					string propertyName = tableArray[1][theCol];
					string propertyType = tableArray[2][theCol];
					// When a column's name and type headers are both empty, theCol steps over it,
					// but only one such column is skipped. Example: if column 0 is blank, theCol
					// becomes 1, m_ID is read from column 1, and every later field shifts right by
					// one.
					if(propertyName == string.Empty && propertyType == string.Empty)
						theCol++;
					
					// When theCol runs past the header length, continue abandons this row and
					// moves to the next one, skipping both the add and the count check below.
					if( theCol > tableArray[1].Length)	// Check Array bound
						continue;
					
					string tempStr = tableArray[row][theCol];
					// Newlines are stripped only from this first key column; the other fields are
					// converted as they stand.
					tempStr = tempStr.Replace("\n",string.Empty);
					// Convert.ToInt32 throws FormatException on non-numeric text, and the catch
					// below handles it. An out-of-range number raises OverflowException, which
					// this method does not catch.
					theData.m_ID = System.Convert.ToInt32(tempStr);
					theCol++;
				}
				
				// 读取字段type
				{
					string propertyName = tableArray[1][theCol];
					string propertyType = tableArray[2][theCol];
					if(propertyName == string.Empty && propertyType == string.Empty)
						theCol++;
					
					if( theCol > tableArray[1].Length)	// Check Array bound
						continue;
					
					string tempStr = tableArray[row][theCol];
					theData.m_subID = System.Convert.ToInt32(tempStr);
					theCol++;
				}
				
				// 读取字段pause
				{
					string propertyName = tableArray[1][theCol];
					string propertyType = tableArray[2][theCol];
					if(propertyName == string.Empty && propertyType == string.Empty)
						theCol++;
					
					if( theCol > tableArray[1].Length)	// Check Array bound
						continue;
					
					string tempStr = tableArray[row][theCol];
					theData.m_pause = System.Convert.ToInt32(tempStr);
					theCol++;
				}
				
				// 读取字段fnshop
				{
					string propertyName = tableArray[1][theCol];
					string propertyType = tableArray[2][theCol];
					if(propertyName == string.Empty && propertyType == string.Empty)
						theCol++;
					
					if( theCol > tableArray[1].Length)	// Check Array bound
						continue;
					
					string tempStr = tableArray[row][theCol];
					theData.m_fnshop = System.Convert.ToInt32(tempStr);
					theCol++;
				}
				
				// 读取字段affiliatedId
				{
					string propertyName = tableArray[1][theCol];
					string propertyType = tableArray[2][theCol];
					if(propertyName == string.Empty && propertyType == string.Empty)
						theCol++;
					
					if( theCol > tableArray[1].Length)	// Check Array bound
						continue;
					
					string tempStr = tableArray[row][theCol];
					theData.m_affiliatedId = System.Convert.ToInt32(tempStr);
					theCol++;
				}
				
				// 读取字段condition
				{
					string propertyName = tableArray[1][theCol];
					string propertyType = tableArray[2][theCol];
					if(propertyName == string.Empty && propertyType == string.Empty)
						theCol++;
					
					if( theCol > tableArray[1].Length)	// Check Array bound
						continue;
					
					string tempStr = tableArray[row][theCol];
					// m_condition, m_condition1 and m_args hold whatever OnGetStringArray returns
					// with ';' as the separator; m_skip also passes that result through
					// SystemOperation.StringToIntArr.
					theData.m_condition = SystemTextManager.OnGetStringArray(tempStr,';');
					theCol++;
				}
				
				// 读取字段showcity
				{
					string propertyName = tableArray[1][theCol];
					string propertyType = tableArray[2][theCol];
					if(propertyName == string.Empty && propertyType == string.Empty)
						theCol++;
					
					if( theCol > tableArray[1].Length)	// Check Array bound
						continue;
					
					string tempStr = tableArray[row][theCol];
					theData.m_showcity = System.Convert.ToInt32(tempStr);
					theCol++;
				}
				
				// 读取字段condition1
				{
					string propertyName = tableArray[1][theCol];
					string propertyType = tableArray[2][theCol];
					if(propertyName == string.Empty && propertyType == string.Empty)
						theCol++;
					
					if( theCol > tableArray[1].Length)	// Check Array bound
						continue;
					
					string tempStr = tableArray[row][theCol];
					theData.m_condition1 = SystemTextManager.OnGetStringArray(tempStr,';');
					theCol++;
				}
				
				// 读取字段guidestepok
				{
					string propertyName = tableArray[1][theCol];
					string propertyType = tableArray[2][theCol];
					if(propertyName == string.Empty && propertyType == string.Empty)
						theCol++;
					
					if( theCol > tableArray[1].Length)	// Check Array bound
						continue;
					
					string tempStr = tableArray[row][theCol];
					theData.m_guidestepok = tempStr;
					theCol++;
				}
				
				// 读取字段skip
				{
					string propertyName = tableArray[1][theCol];
					string propertyType = tableArray[2][theCol];
					if(propertyName == string.Empty && propertyType == string.Empty)
						theCol++;
					
					if( theCol > tableArray[1].Length)	// Check Array bound
						continue;
					
					string tempStr = tableArray[row][theCol];
					theData.m_skip = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(tempStr,';'));                                  
					theCol++;
				}
				
				// 读取字段args
				{
					string propertyName = tableArray[1][theCol];
					string propertyType = tableArray[2][theCol];
					if(propertyName == string.Empty && propertyType == string.Empty)
						theCol++;
					
					if( theCol > tableArray[1].Length)	// Check Array bound
						continue;
					
					string tempStr = tableArray[row][theCol];
					theData.m_args = SystemTextManager.OnGetStringArray(tempStr,';');
					theCol++;
				}
				
				// 读取字段Showgirl
				{
					string propertyName = tableArray[1][theCol];
					string propertyType = tableArray[2][theCol];
					if(propertyName == string.Empty && propertyType == string.Empty)
						theCol++;
					
					if( theCol > tableArray[1].Length)	// Check Array bound
						continue;
					
					string tempStr = tableArray[row][theCol];
					theData.m_Showgirl = System.Convert.ToInt32(tempStr);
					theCol++;
				}
				
				// 读取字段Showarrow
				{
					string propertyName = tableArray[1][theCol];
					string propertyType = tableArray[2][theCol];
					if(propertyName == string.Empty && propertyType == string.Empty)
						theCol++;
					
					if( theCol > tableArray[1].Length)	// Check Array bound
						continue;
					
					string tempStr = tableArray[row][theCol];
					theData.m_Showarrow = System.Convert.ToInt32(tempStr);
					theCol++;
				}
				
				// 读取字段Showtext
				{
					string propertyName = tableArray[1][theCol];
					string propertyType = tableArray[2][theCol];
					if(propertyName == string.Empty && propertyType == string.Empty)
						theCol++;
					
					if( theCol > tableArray[1].Length)	// Check Array bound
						continue;
					
					string tempStr = tableArray[row][theCol];
					// m_Showtext and m_tips store the result of CLanguage.getLanStr for the cell,
					// not the raw cell text.
					theData.m_Showtext = CLanguage.getLanStr(tempStr);
					theCol++;
				}
				
				// 读取字段Showvoice
				{
					string propertyName = tableArray[1][theCol];
					string propertyType = tableArray[2][theCol];
					if(propertyName == string.Empty && propertyType == string.Empty)
						theCol++;
					
					if( theCol > tableArray[1].Length)	// Check Array bound
						continue;
					
					string tempStr = tableArray[row][theCol];
					theData.m_Showvoice = tempStr;
					theCol++;
				}
				
				// 读取字段tips
				{
					string propertyName = tableArray[1][theCol];
					string propertyType = tableArray[2][theCol];
					if(propertyName == string.Empty && propertyType == string.Empty)
						theCol++;
					
					if( theCol > tableArray[1].Length)	// Check Array bound
						continue;
					
					string tempStr = tableArray[row][theCol];
					theData.m_tips = CLanguage.getLanStr(tempStr);
					theCol++;
				}
				
				// 读取字段
				{
					// These five unnamed blocks assign nothing. Each one only steps over a
					// blank-header column, and its bound check can still drop the row.
					string propertyName = tableArray[1][theCol];
					string propertyType = tableArray[2][theCol];
					if(propertyName == string.Empty && propertyType == string.Empty)
						theCol++;
					
					if( theCol > tableArray[1].Length)	// Check Array bound
						continue;
				}
				
				// 读取字段
				{
					string propertyName = tableArray[1][theCol];
					string propertyType = tableArray[2][theCol];
					if(propertyName == string.Empty && propertyType == string.Empty)
						theCol++;
					
					if( theCol > tableArray[1].Length)	// Check Array bound
						continue;
				}
				
				// 读取字段
				{
					string propertyName = tableArray[1][theCol];
					string propertyType = tableArray[2][theCol];
					if(propertyName == string.Empty && propertyType == string.Empty)
						theCol++;
					
					if( theCol > tableArray[1].Length)	// Check Array bound
						continue;
				}
				
				// 读取字段
				{
					string propertyName = tableArray[1][theCol];
					string propertyType = tableArray[2][theCol];
					if(propertyName == string.Empty && propertyType == string.Empty)
						theCol++;
					
					if( theCol > tableArray[1].Length)	// Check Array bound
						continue;
				}
				
				// 读取字段
				{
					string propertyName = tableArray[1][theCol];
					string propertyType = tableArray[2][theCol];
					if(propertyName == string.Empty && propertyType == string.Empty)
						theCol++;
					
					if( theCol > tableArray[1].Length)	// Check Array bound
						continue;
				}
				
				// A repeated ID/subID pair stops the whole load at this row: rows added before it
				// stay in m_Data, and rows after it are not read.
				if(!_addItem(theData.m_ID, theData.m_subID, theData))
				{
					break;
				}
			}
			catch(System.FormatException e)
			{
				string strTemp;
				// theCol has not yet advanced past the field whose conversion threw, so these
				// cells are that field's data, name and type. Example: a subID cell of "x" puts
				// the subID column's header in the message, with line set to the row index.
				string cell = tableArray[row][theCol];
				string name = tableArray[1][theCol];
				string type = tableArray[2][theCol];
				strTemp = "error:table[Tutorial]row[" + name + "] line[" + row + "] data[" + cell + "] change[" + type + "]error!";
				Debug.LogError(strTemp);
				strTemp = e.Message; 
				// Any conversion error ends the load here, and rows already stored remain.
				break;
			}
		
			// Reached only after a row has been added; logs and returns if m_Data is empty at that
			// point.
			if(m_Data.Count == 0)
			{
				string temp = "error:table[Tutorial size =0 error!";
				Debug.LogError(temp);
				return;
			}
		}
	}
	
	/// <summary>
	/// Creates the inner dictionary the first time an ID appears. For an ID already present, it
	/// logs and returns false when the subID exists, so the first element stored for a pair is
	/// never overwritten.
	/// </summary>
	bool _addItem(int ID,  int subID, CData_Tutorial_Element element)
	{
		if(m_Data.ContainsKey(ID))
		{
			Dictionary<int, CData_Tutorial_Element> subData = m_Data[ID];
			if(subData.ContainsKey(subID))
			{
				string strTemp = "error:table[Tutorial]ID[" + ID + "]subID[" + subID + "] repeat error!";
				Debug.LogError(strTemp);
				return false;
			}
		}
		else
		{
			m_Data[ID] = new Dictionary<int, CData_Tutorial_Element>();
		}
			
		m_Data[ID][subID] = element;
		return true;
	}

	/// <summary>
	/// Returns the live map rather than a copy, so a caller's changes alter the loaded table.
	/// </summary>
	public Dictionary<int, Dictionary<int, CData_Tutorial_Element>> GetAll()
	{
		return m_Data;
	}

	/// <summary>
	/// A missing ID or subID yields a newly constructed element instead of null. That element is
	/// not added to m_Data.
	/// </summary>
	public CData_Tutorial_Element GetValue_ByIDAndsubID(int ID, int subID)
	{
		if(m_Data.ContainsKey(ID))
		{
			Dictionary<int, CData_Tutorial_Element> subData = m_Data[ID];
			if(subData.ContainsKey(subID))
				return subData[subID];
		}
		
		CData_Tutorial_Element temp_CData_Tutorial_Element = new CData_Tutorial_Element();;
		return temp_CData_Tutorial_Element;
	}
	
	/// <summary>
	/// An unknown ID returns a new empty dictionary that is not stored, so adding to it leaves
	/// m_Data unchanged.
	/// </summary>
	public Dictionary<int, CData_Tutorial_Element> GetValue_ByID(int ID)
	{
		if(m_Data.ContainsKey(ID))
		{
			return m_Data[ID];
		}
		
		Dictionary<int, CData_Tutorial_Element> temp_CData_Tutorial_Element = new Dictionary<int, CData_Tutorial_Element>() ;
		return temp_CData_Tutorial_Element;
	}
		
	/// <summary>
	/// Reads elements back to back until the packet position reaches its size. Each element
	/// consumes exactly the fields its UnSerialize reads.
	/// </summary>
	public override void LoadData(byte[] bytes)
	{
		Packet packet = new Packet(bytes);
		while(packet.Position < packet.Size)
		{
			CData_Tutorial_Element element = new CData_Tutorial_Element();
			element.SetError(false);
			
			element.UnSerialize(packet);
			// The add result is ignored here, so a repeated pair is logged and dropped while later
			// elements keep loading; the text path stops instead.
			_addItem(element.m_ID, element.m_subID, element);
		}
	}
	
	/// <summary>
	/// Writes every element in the enumeration order of both dictionaries, with no count or
	/// separator, so LoadData(byte[]) can only read it back with the matching UnSerialize layout.
	/// </summary>
	public override void Serialize(ref Packet sPack)
	{
		foreach(KeyValuePair<int, Dictionary<int, CData_Tutorial_Element>> pair2 in m_Data)
		{
			Dictionary<int, CData_Tutorial_Element> second2 = pair2.Value;
			foreach(KeyValuePair<int, CData_Tutorial_Element> pair1 in second2)
			{
				pair1.Value.Serialize(ref sPack);
			}
		}
	}
}

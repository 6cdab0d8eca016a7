/*
 * Holds reward rows indexed first by MatchType and then by Rank. Each row carries currency
 * amounts, three item lists, mail title and body text, and a time value. Loading from a text table
 * or a Packet feeds every row into _addItem. _addItem builds the inner dictionary for a MatchType
 * the first time it sees it and rejects a repeated MatchType and Rank pair. Readers can fetch one
 * row by both keys, all rows of one MatchType, or the whole two-level map.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


/// <summary>
/// One reward row; m_bError starts true and loaders clear it with SetError(false) right after
/// construction.
/// </summary>
public class CData_EctypeNoManLandReward_Element 
{
	public Int32 m_MatchType;
	public Int32 m_Rank;
	public Int32 m_Colour;
	public Int32 m_RewardDiamond;
	public Int32 m_RewardMoney51;
	public Int32[] m_RewardItem1;
	public Int32[] m_RewardItem2;
	public Int32[] m_RewardItem3;
	/// <summary>
	/// Mail title and body are kept as the raw cell text; unlike the AddValueCfg text fields they
	/// are not passed through CLanguage.getLanStr.
	/// </summary>
	public string m_EmailTitle;
	public string m_EmailDoc;
	public Int32 m_Time;
	
	public bool m_bError = true;
	
	public CData_EctypeNoManLandReward_Element()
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
	/// Field order here must match Serialize exactly, including the two strings that Serialize
	/// writes with PutStringNoZeroEnd and this method reads with GetString.
	/// </summary>
	public void UnSerialize(Packet sPack)
	{
		 m_MatchType=sPack.GetInt();
		 m_Rank=sPack.GetInt();
		 m_Colour=sPack.GetInt();
		 m_RewardDiamond=sPack.GetInt();
		 m_RewardMoney51=sPack.GetInt();
		 m_RewardItem1=sPack.GetIntAry1();
		 m_RewardItem2=sPack.GetIntAry1();
		 m_RewardItem3=sPack.GetIntAry1();
		 m_EmailTitle=sPack.GetString();
		 m_EmailDoc=sPack.GetString();
		 m_Time=sPack.GetInt();
	}
	public void Serialize(ref Packet sPack)
	{
		sPack.PutInt(m_MatchType);
		sPack.PutInt(m_Rank);
		sPack.PutInt(m_Colour);
		sPack.PutInt(m_RewardDiamond);
		sPack.PutInt(m_RewardMoney51);
		sPack.PutIntAry1(m_RewardItem1);
		sPack.PutIntAry1(m_RewardItem2);
		sPack.PutIntAry1(m_RewardItem3);
		sPack.PutStringNoZeroEnd(m_EmailTitle);
		sPack.PutStringNoZeroEnd(m_EmailDoc);
		sPack.PutInt(m_Time);
	}
}


public class CData_EctypeNoManLandReward : CData_VirBase
{
	
	
	
// 数据段
// MatchType= 
// Rank= 
	private static CData_EctypeNoManLandReward m_Instance = null;
	/// <summary>
	/// Outer key is MatchType, inner key is Rank; an inner dictionary exists only for MatchTypes
	/// that have at least one row.
	/// </summary>
	Dictionary<Int32, Dictionary<Int32, CData_EctypeNoManLandReward_Element> > m_Data = new Dictionary<Int32, Dictionary<Int32, CData_EctypeNoManLandReward_Element> >();
	public CData_EctypeNoManLandReward()
	{
	}
	public static CData_EctypeNoManLandReward GetInstance()
	{
		if (m_Instance == null)
		{
			m_Instance = new CData_EctypeNoManLandReward();
		}
		return m_Instance;
	}
	public void Init()
	{
		m_Data.Clear();
		ConfFact.ReqConf("EctypeNoManLandReward.unity3d", CData_EctypeNoManLandReward.GetInstance().LoadData);
	}
	/// <summary>
	/// Same row layout rules as the other tables: headers in rows 0 to 2, a blank-marked column
	/// skipped once before each field, and the first FormatException or repeated key ending the
	/// load.
	/// </summary>
	public override void LoadData(string szText)
	{
		string[][] dataArray = SystemTextManager.GetTableArray(szText);
		for (int row = 3; row < dataArray.Length; row++)
		{
			if (dataArray[row][0].Equals("\n"))
			{
				continue;
			}
			CData_EctypeNoManLandReward_Element element = new CData_EctypeNoManLandReward_Element();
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
				// Only the MatchType cell has newlines stripped; the Rank cell below is converted
				// as read.
				text = text.Replace("\n", string.Empty);
				element.m_MatchType = Convert.ToInt32(text);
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
				element.m_Rank = Convert.ToInt32(text);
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
				element.m_Colour = Convert.ToInt32(text);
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
				element.m_RewardDiamond = Convert.ToInt32(text);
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
				element.m_RewardMoney51 = Convert.ToInt32(text);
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
				// Each reward item cell is a ';'-separated list passed through OnGetStringArray
				// and StringToIntArr into an int array.
				element.m_RewardItem1 = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(text, ';') );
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
				element.m_RewardItem2 = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(text, ';') );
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
				element.m_RewardItem3 = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(text, ';') );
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
				// Title and body take the cell text as it is, so an empty cell becomes an empty
				// string instead of an error.
				element.m_EmailTitle = text;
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
				element.m_EmailDoc = text;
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
				element.m_Time = Convert.ToInt32(text);
				index++;
				// Each pair of MatchType and Rank must be unique; a repeat makes _addItem return
				// false and break stops reading further rows.
				if (_addItem(element.m_MatchType, element.m_Rank, element) == false)
					break;
			}
			catch(System.FormatException fe)
			{
				string strLog = "";
				{
					string value = dataArray[row][index];
					string flag1 = dataArray[1][index];
					string flag2 = dataArray[2][index];
					// The logged line is the zero-based index into dataArray, and index names the
					// column that failed to convert.
					strLog = "error:table[EctypeNoManLandReward]row[" + flag1 + "] line[" + row + "] data[" + value + "] change[" + flag2 + "]error!";
				}
				Debug.LogError(strLog);
				strLog = fe.Message;
				break;
			}
			if(m_Data.Count == 0)
			{
				string strLog = "error:table[EctypeNoManLandReward size =0 error!";
				Debug.LogError(strLog);
				return;
			}
		}
	}

	/// <summary>
	/// For rows (1,1), (1,2) and (2,1), m_Data[1] ends with two entries and m_Data[2] with one; a
	/// later (1,2) is logged and refused, keeping the first. A new MatchType gets its inner
	/// dictionary before the row is stored.
	/// </summary>
	bool _addItem(Int32 MatchType, Int32 Rank,CData_EctypeNoManLandReward_Element element)
	{
		if (m_Data.ContainsKey(MatchType))
		{
			Dictionary<Int32, CData_EctypeNoManLandReward_Element> tmData = m_Data[MatchType];
			if (tmData.ContainsKey(Rank))
			{
				string strLog = "error:table[EctypeNoManLandReward]" + "MatchType[" + MatchType + "]" + "Rank[" + Rank + "] repeat error!";
				Debug.LogError(strLog);
				return false;
			}
		}
		else
		{
			m_Data[MatchType] = new Dictionary<Int32, CData_EctypeNoManLandReward_Element>();
		}
		m_Data[MatchType][Rank] = element;
		return true;
	}

	public Dictionary<Int32, Dictionary<Int32, CData_EctypeNoManLandReward_Element> >GetAll()
	{
		return m_Data;
	}

	/// <summary>
	/// Returns the stored element only when both keys match; otherwise returns a new, unstored
	/// element with m_bError true, never null.
	/// </summary>
	public CData_EctypeNoManLandReward_Element GetValue_ByMatchTypeAndRank( Int32 MatchType,  Int32 Rank)
	{
		if (m_Data.ContainsKey(MatchType))
		{
			Dictionary<Int32, CData_EctypeNoManLandReward_Element> tmData = m_Data[MatchType];
			if (tmData.ContainsKey(Rank))
			{
				return tmData[Rank];
			}
		}		
		return new CData_EctypeNoManLandReward_Element();
	}

	/// <summary>
	/// A known MatchType returns the live inner dictionary; an unknown one returns a new empty
	/// dictionary that is not stored, so adding to it does not change the table.
	/// </summary>
	public Dictionary<Int32, CData_EctypeNoManLandReward_Element>GetValue_ByMatchType( Int32 MatchType)
	{
		if (m_Data.ContainsKey(MatchType))
		{
			return m_Data[MatchType];
		}		
		return new Dictionary<Int32, CData_EctypeNoManLandReward_Element>();
	}


	public override void LoadData(byte[] bytes){
		Packet packet = new Packet(bytes);
		while (packet.Position < packet.Size)
		{
			CData_EctypeNoManLandReward_Element element= new CData_EctypeNoManLandReward_Element();
			element.SetError(false);
			element.UnSerialize(packet);
			// Duplicates are logged and skipped here rather than ending the read, and m_Data is
			// not cleared first.
			_addItem(element.m_MatchType, element.m_Rank, element);
		}
	}
	/// <summary>
	/// Writes rows grouped by MatchType, each group in its inner dictionary's order, with no
	/// counts; LoadData(byte[]) rebuilds the nesting from each row's own MatchType and Rank.
	/// </summary>
	public override void Serialize(ref Packet sPack)
	{
		foreach(KeyValuePair<Int32, Dictionary<Int32, CData_EctypeNoManLandReward_Element> > kvp in m_Data)
		{
			Dictionary<Int32, CData_EctypeNoManLandReward_Element> tmData = kvp.Value;
			foreach (KeyValuePair<Int32, CData_EctypeNoManLandReward_Element> kvpChild in tmData)
			{
				CData_EctypeNoManLandReward_Element element = kvpChild.Value;
				element.Serialize(ref sPack);
			}
		}
	}
}

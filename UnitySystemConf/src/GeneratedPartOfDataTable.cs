/*
 * Loads three keyed configuration tables into singleton dictionaries: items, language choices and
 * lead heroes. Each table comes either from a text table, which SystemTextManager.GetTableArray
 * splits into rows and cells, or from a binary Packet stream, and each can be written back to a
 * Packet. For every table, Init clears the dictionary and asks ConfFact to fetch a named bundle,
 * passing LoadData as the callback. The text LoadData reads each data row column by column into a
 * fresh element, while the binary LoadData calls the element's UnSerialize until the packet is
 * used up. Both paths store through _addItem, which refuses a key that is already present.
 */
using System;
using System.Collections.Generic;  //Dictionary
using System.IO;                    //FileStream
using System.Text;                 //Encoding
using UnityEngine;

/// <summary>
/// One row of the item table, filled either cell by cell by CData_Item.LoadData(string) or field by
/// field from a Packet in UnSerialize.
/// </summary>
public class CData_Item_Element
{
	public int		m_ItemID = 0;                  //道具ID
	public string		m_ItemName;                //道具名称
	public int		m_Type = 0;                    //种类
	public int		m_ItemLevel = 0;               //道具等级
	public int		m_Quality = 0;                 //品质
	public string		m_DescriptionType;         //描述种类
	public string		m_Description;             //描述
	public int		m_atlas = 0;                   //图集类型
	public string		m_Icon;                    //图片
	public int		m_Value = 0;                   //道具价值
	public int		m_SellGold = 0;                //出售价格

	/// <summary>
	/// The eight float price fields are read, parsed and written in this exact order by every
	/// loader and by Serialize, so they must be inserted or removed in all three places together.
	/// </summary>
	public float		m_BuyMoney50 = 0;              //RMB1元

	public float		m_BuyMoney51 = 0;              //RMB6元

	public float		m_BuyMoney53 = 0;              //RMB30元

	public float		m_BuyMoney54 = 0;              //RMB68元

	public float		m_BuyMoney55 = 0;              //RMB98元

	public float		m_BuyMoney56 = 0;              //RMB168元

	public float		m_BuyMoney58 = 0;              //RMB328元

	public float		m_BuyMoney62 = 0;              //RMB998元
	public int		m_OnlySell = 0;                //是否只能卖

	public int		m_IsUse = 0;                   //能否使用

	public string		m_FromDis;                 //获得描述

	/// <summary>
	/// Filled from a single cell holding ';'-separated numbers in the text path, or from an int
	/// array in the Packet path.
	/// </summary>
	public int[]		m_From;                    //获得规则

	public int[]		m_From2;                   //购买获得


	/// <summary>
	/// Reports m_bError, which both loaders clear before filling, so only an element made with new
	/// and never loaded still reports true.
	/// </summary>
	public bool GetError()
	{
		return m_bError;
	}
	public void SetError(bool bError)
	{
		m_bError = bError;
	}

	/// <summary>
	/// Reads fields in exactly the order Serialize writes them. The packet has no field names, so
	/// adding, removing or reordering one Get call shifts every later field. The display strings go
	/// through CLanguage.getLanStr right after being read, just as in the text path, while m_Icon
	/// is stored as read.
	/// </summary>
	public void UnSerialize(Packet sPack)
	{
		m_ItemID = sPack.GetInt();
		m_ItemName= sPack.GetString();
		m_ItemName = CLanguage.getLanStr(m_ItemName);
		m_Type = sPack.GetInt();
		m_ItemLevel = sPack.GetInt();
		m_Quality = sPack.GetInt();
		m_DescriptionType= sPack.GetString();
		m_DescriptionType = CLanguage.getLanStr(m_DescriptionType);
		m_Description= sPack.GetString();
		m_Description = CLanguage.getLanStr(m_Description);
		m_atlas = sPack.GetInt();
		m_Icon= sPack.GetString();
		m_Value = sPack.GetInt();
		m_SellGold = sPack.GetInt();
		m_BuyMoney50 = sPack.GetFloat();
		m_BuyMoney51 = sPack.GetFloat();
		m_BuyMoney53 = sPack.GetFloat();
		m_BuyMoney54 = sPack.GetFloat();
		m_BuyMoney55 = sPack.GetFloat();
		m_BuyMoney56 = sPack.GetFloat();
		m_BuyMoney58 = sPack.GetFloat();
		m_BuyMoney62 = sPack.GetFloat();
		m_OnlySell = sPack.GetInt();
		m_IsUse = sPack.GetInt();
		m_FromDis= sPack.GetString();
		m_FromDis = CLanguage.getLanStr(m_FromDis);
		m_From= sPack.GetIntAry1();
		m_From2= sPack.GetIntAry1();
	}
	/// <summary>
	/// Writes the stored values in the order UnSerialize reads them. Strings are written with
	/// PutStringNoZeroEnd and read back with GetString, so these two calls must change together.
	/// </summary>
	public void Serialize(ref Packet sPack)
	{
		sPack.PutInt(m_ItemID);
		sPack.PutStringNoZeroEnd(m_ItemName);
		sPack.PutInt(m_Type);
		sPack.PutInt(m_ItemLevel);
		sPack.PutInt(m_Quality);
		sPack.PutStringNoZeroEnd(m_DescriptionType);
		sPack.PutStringNoZeroEnd(m_Description);
		sPack.PutInt(m_atlas);
		sPack.PutStringNoZeroEnd(m_Icon);
		sPack.PutInt(m_Value);
		sPack.PutInt(m_SellGold);
		sPack.PutFloat(m_BuyMoney50);
		sPack.PutFloat(m_BuyMoney51);
		sPack.PutFloat(m_BuyMoney53);
		sPack.PutFloat(m_BuyMoney54);
		sPack.PutFloat(m_BuyMoney55);
		sPack.PutFloat(m_BuyMoney56);
		sPack.PutFloat(m_BuyMoney58);
		sPack.PutFloat(m_BuyMoney62);
		sPack.PutInt(m_OnlySell);
		sPack.PutInt(m_IsUse);
		sPack.PutStringNoZeroEnd(m_FromDis);
		sPack.PutIntAry1(m_From);
		sPack.PutIntAry1(m_From2);
	}


	/// <summary>
	/// Starts as true so that the empty element GetValue_ByItemID returns on a miss can be
	/// recognised through GetError; the loaders set it to false with SetError.
	/// </summary>
	public bool m_bError = true;
}

/// <summary>
/// Holds every item row keyed by m_ItemID in one shared instance reached through GetInstance.
/// </summary>
public class CData_Item : CData_VirBase
{

	/// <summary>
	/// Written only by _addItem and emptied by Init, so each key maps to the first row that used
	/// it.
	/// </summary>
	private Dictionary<int,CData_Item_Element> m_Data = new Dictionary<int, CData_Item_Element>();

	private static CData_Item m_Instance;

	/// <summary>
	/// Creates the instance on the first call and returns that same object on every later call.
	/// </summary>
	public static CData_Item GetInstance()
	{
		if (m_Instance == null)
		{
			m_Instance = new CData_Item(); 
		}
		return m_Instance;
	}

	/// <summary>
	/// Clearing first means a repeated Init rebuilds the table from empty. Which LoadData overload
	/// GetInstance().LoadData binds to is decided by the delegate type that ConfFact.ReqConf takes.
	/// </summary>
	public void Init()
	{
        m_Data.Clear();
		ConfFact.ReqConf("Item.unity3d", GetInstance().LoadData);
	}

	public override void LoadData(string szText) 
	{
		// Rows 0 to 2 are headers. Row 1 holds the column names and row 2 the column notes, which
		// both the column-skip tests and the error message read. Data therefore starts at row 3.
		string[][] Table = SystemTextManager.GetTableArray(szText);
		for(int i =3;i<Table.Length;++i)
		{
			// A row whose first cell is exactly a newline is treated as blank and passed over.
			if(Table[i][0].Equals("\n"))
			{
				continue;
			}
			CData_Item_Element element = new CData_Item_Element();
			element.SetError(false);
			// ID is the current column. Each field block advances it by one after reading, and by
			// one more beforehand if that column's header cells are empty.
			int ID = 0;
			string	 strDataValue = null;
			string	 strDataType = null;
			try
			{
				
					//道具ID
					 strDataValue   = Table[1][ID];
					 strDataType   = Table[2][ID];
					 // Both header cells empty marks an unused column. For example, if column 2
					 // has no name and no note, the field expected there is read from column 3,
					 // and every later field shifts right by one. Only one such column is passed
					 // over per field.
					 if(strDataValue == string.Empty && strDataType == string.Empty)
					{
						ID = ID+1;
					}
					// A continue inside the try drops this row without adding it and goes on with
					// the next row.
					if(ID > Table[1].Length)
					{
						continue;
					}
					string strValue = Table[i][ID];
					// Newlines are removed from the key cell only; the other number cells are
					// converted as they are.
					strValue = strValue.Replace("\n", string.Empty);
					// Convert.ToInt32 throws FormatException on an empty or non-numeric cell,
					// which the catch below logs before loading stops.
					element.m_ItemID = Convert.ToInt32(strValue);
					ID = ID+1;
				
				
					//道具名称
					 strDataValue   = Table[1][ID];
					 strDataType   = Table[2][ID];
					 if(strDataValue == string.Empty && strDataType == string.Empty)
					{
						ID = ID+1;
					}
					if(ID > Table[1].Length)
					{
						continue;
					}
					 strValue = Table[i][ID];
					// Text shown to players goes through CLanguage.getLanStr before it is stored.
					element.m_ItemName = CLanguage.getLanStr(strValue);
					ID = ID+1;
				
				
					//种类
					 strDataValue   = Table[1][ID];
					 strDataType   = Table[2][ID];
					 if(strDataValue == string.Empty && strDataType == string.Empty)
					{
						ID = ID+1;
					}
					if(ID > Table[1].Length)
					{
						continue;
					}
					 strValue = Table[i][ID];
					element.m_Type = Convert.ToInt32(strValue);
					ID = ID+1;
				
				
					//道具等级
					 strDataValue   = Table[1][ID];
					 strDataType   = Table[2][ID];
					 if(strDataValue == string.Empty && strDataType == string.Empty)
					{
						ID = ID+1;
					}
					if(ID > Table[1].Length)
					{
						continue;
					}
					 strValue = Table[i][ID];
					element.m_ItemLevel = Convert.ToInt32(strValue);
					ID = ID+1;
				
				
					//品质
					 strDataValue   = Table[1][ID];
					 strDataType   = Table[2][ID];
					 if(strDataValue == string.Empty && strDataType == string.Empty)
					{
						ID = ID+1;
					}
					if(ID > Table[1].Length)
					{
						continue;
					}
					 strValue = Table[i][ID];
					element.m_Quality = Convert.ToInt32(strValue);
					ID = ID+1;
				
				
					//描述种类
					 strDataValue   = Table[1][ID];
					 strDataType   = Table[2][ID];
					 if(strDataValue == string.Empty && strDataType == string.Empty)
					{
						ID = ID+1;
					}
					if(ID > Table[1].Length)
					{
						continue;
					}
					 strValue = Table[i][ID];
					element.m_DescriptionType = CLanguage.getLanStr(strValue);
					ID = ID+1;
				
				
					//描述
					 strDataValue   = Table[1][ID];
					 strDataType   = Table[2][ID];
					 if(strDataValue == string.Empty && strDataType == string.Empty)
					{
						ID = ID+1;
					}
					if(ID > Table[1].Length)
					{
						continue;
					}
					 strValue = Table[i][ID];
					element.m_Description = CLanguage.getLanStr(strValue);
					ID = ID+1;
				
				
					//图集类型
					 strDataValue   = Table[1][ID];
					 strDataType   = Table[2][ID];
					 if(strDataValue == string.Empty && strDataType == string.Empty)
					{
						ID = ID+1;
					}
					if(ID > Table[1].Length)
					{
						continue;
					}
					 strValue = Table[i][ID];
					element.m_atlas = Convert.ToInt32(strValue);
					ID = ID+1;
				
				
					//图片
					 strDataValue   = Table[1][ID];
					 strDataType   = Table[2][ID];
					 if(strDataValue == string.Empty && strDataType == string.Empty)
					{
						ID = ID+1;
					}
					if(ID > Table[1].Length)
					{
						continue;
					}
					 strValue = Table[i][ID];
					// The icon name is stored exactly as read, with no language lookup.
					element.m_Icon = strValue;
					ID = ID+1;
				
				
					//道具价值
					 strDataValue   = Table[1][ID];
					 strDataType   = Table[2][ID];
					 if(strDataValue == string.Empty && strDataType == string.Empty)
					{
						ID = ID+1;
					}
					if(ID > Table[1].Length)
					{
						continue;
					}
					 strValue = Table[i][ID];
					element.m_Value = Convert.ToInt32(strValue);
					ID = ID+1;
				
				
					//出售价格
					 strDataValue   = Table[1][ID];
					 strDataType   = Table[2][ID];
					 if(strDataValue == string.Empty && strDataType == string.Empty)
					{
						ID = ID+1;
					}
					if(ID > Table[1].Length)
					{
						continue;
					}
					 strValue = Table[i][ID];
					element.m_SellGold = Convert.ToInt32(strValue);
					ID = ID+1;
				
				
					//RMB1元
					 strDataValue   = Table[1][ID];
					 strDataType   = Table[2][ID];
					 if(strDataValue == string.Empty && strDataType == string.Empty)
					{
						ID = ID+1;
					}
					if(ID > Table[1].Length)
					{
						continue;
					}
					 strValue = Table[i][ID];
					// float.Parse uses the invariant culture, so the table's decimal separator is a dot.
					element.m_BuyMoney50 = float.Parse(strValue, System.Globalization.CultureInfo.InvariantCulture);
					ID = ID+1;
				
				
					//RMB6元
					 strDataValue   = Table[1][ID];
					 strDataType   = Table[2][ID];
					 if(strDataValue == string.Empty && strDataType == string.Empty)
					{
						ID = ID+1;
					}
					if(ID > Table[1].Length)
					{
						continue;
					}
					 strValue = Table[i][ID];
					// Parsed the same way as m_BuyMoney50 above; an empty cell throws
					// FormatException.
					element.m_BuyMoney51 = float.Parse(strValue, System.Globalization.CultureInfo.InvariantCulture);
					ID = ID+1;
				
				
					//RMB30元
					 strDataValue   = Table[1][ID];
					 strDataType   = Table[2][ID];
					 if(strDataValue == string.Empty && strDataType == string.Empty)
					{
						ID = ID+1;
					}
					if(ID > Table[1].Length)
					{
						continue;
					}
					 strValue = Table[i][ID];
					element.m_BuyMoney53 = float.Parse(strValue, System.Globalization.CultureInfo.InvariantCulture);
					ID = ID+1;
				
				
					//RMB68元
					 strDataValue   = Table[1][ID];
					 strDataType   = Table[2][ID];
					 if(strDataValue == string.Empty && strDataType == string.Empty)
					{
						ID = ID+1;
					}
					if(ID > Table[1].Length)
					{
						continue;
					}
					 strValue = Table[i][ID];
					element.m_BuyMoney54 = float.Parse(strValue, System.Globalization.CultureInfo.InvariantCulture);
					ID = ID+1;
				
				
					//RMB98元
					 strDataValue   = Table[1][ID];
					 strDataType   = Table[2][ID];
					 if(strDataValue == string.Empty && strDataType == string.Empty)
					{
						ID = ID+1;
					}
					if(ID > Table[1].Length)
					{
						continue;
					}
					 strValue = Table[i][ID];
					element.m_BuyMoney55 = float.Parse(strValue, System.Globalization.CultureInfo.InvariantCulture);
					ID = ID+1;
				
				
					//RMB168元
					 strDataValue   = Table[1][ID];
					 strDataType   = Table[2][ID];
					 if(strDataValue == string.Empty && strDataType == string.Empty)
					{
						ID = ID+1;
					}
					if(ID > Table[1].Length)
					{
						continue;
					}
					 strValue = Table[i][ID];
					element.m_BuyMoney56 = float.Parse(strValue, System.Globalization.CultureInfo.InvariantCulture);
					ID = ID+1;
				
				
					//RMB328元
					 strDataValue   = Table[1][ID];
					 strDataType   = Table[2][ID];
					 if(strDataValue == string.Empty && strDataType == string.Empty)
					{
						ID = ID+1;
					}
					if(ID > Table[1].Length)
					{
						continue;
					}
					 strValue = Table[i][ID];
					element.m_BuyMoney58 = float.Parse(strValue, System.Globalization.CultureInfo.InvariantCulture);
					ID = ID+1;
				
				
					//RMB998元
					 strDataValue   = Table[1][ID];
					 strDataType   = Table[2][ID];
					 if(strDataValue == string.Empty && strDataType == string.Empty)
					{
						ID = ID+1;
					}
					if(ID > Table[1].Length)
					{
						continue;
					}
					 strValue = Table[i][ID];
					element.m_BuyMoney62 = float.Parse(strValue, System.Globalization.CultureInfo.InvariantCulture);
					ID = ID+1;
				
				
					//是否只能卖
					 strDataValue   = Table[1][ID];
					 strDataType   = Table[2][ID];
					 if(strDataValue == string.Empty && strDataType == string.Empty)
					{
						ID = ID+1;
					}
					if(ID > Table[1].Length)
					{
						continue;
					}
					 strValue = Table[i][ID];
					// Stored as an int read from the cell, not as a bool, so any number the table
					// holds is kept.
					element.m_OnlySell = Convert.ToInt32(strValue);
					ID = ID+1;
				
				
					//能否使用
					 strDataValue   = Table[1][ID];
					 strDataType   = Table[2][ID];
					 if(strDataValue == string.Empty && strDataType == string.Empty)
					{
						ID = ID+1;
					}
					if(ID > Table[1].Length)
					{
						continue;
					}
					 strValue = Table[i][ID];
					element.m_IsUse = Convert.ToInt32(strValue);
					ID = ID+1;
				
				
					//获得描述
					 strDataValue   = Table[1][ID];
					 strDataType   = Table[2][ID];
					 if(strDataValue == string.Empty && strDataType == string.Empty)
					{
						ID = ID+1;
					}
					if(ID > Table[1].Length)
					{
						continue;
					}
					 strValue = Table[i][ID];
					element.m_FromDis = CLanguage.getLanStr(strValue);
					ID = ID+1;
				
				
					//获得规则
					 strDataValue   = Table[1][ID];
					 strDataType   = Table[2][ID];
					 if(strDataValue == string.Empty && strDataType == string.Empty)
					{
						ID = ID+1;
					}
					if(ID > Table[1].Length)
					{
						continue;
					}
					 strValue = Table[i][ID];
					// The cell is split on ';' by SystemTextManager.OnGetStringArray and the
					// pieces are turned into ints by SystemOperation.StringToIntArr; a cell
					// holding 3;7 gives two pieces.
					element.m_From = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(strValue, ';'));
					ID = ID+1;
				
				
					//购买获得
					 strDataValue   = Table[1][ID];
					 strDataType   = Table[2][ID];
					 if(strDataValue == string.Empty && strDataType == string.Empty)
					{
						ID = ID+1;
					}
					if(ID > Table[1].Length)
					{
						continue;
					}
					 strValue = Table[i][ID];
					// Built the same way as m_From from its own ';'-separated cell.
					element.m_From2 = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(strValue, ';'));
					ID = ID+1;
				
				// 添加到list里面去
				if(!_addItem(element.m_ItemID,element))
					break;
			}
			catch(FormatException e)
			{
				// Only FormatException is handled here. The log names the column (from row 1), the
				// data row index i, the cell value and the column note (from row 2) at the column
				// ID where conversion failed. The break that follows stops reading all remaining
				// rows, and other exceptions, such as OverflowException for a number beyond int
				// range, leave LoadData.
				string strDataValue2 = Table[i][ID];                //元素值
				string strDataType2 = Table[1][ID];                 //元素名
				string strDataUsage2 = Table[2][ID];                //元素说明
				string strBuffer;
				strBuffer= "error:table[Item]row["+strDataType2+"] line["+i+"] data["+strDataValue2+"] change["+strDataUsage2+"]"+"error!";
				Debug.LogError(strBuffer);
				strBuffer = e.Message;
				break;
			}
			if(m_Data.Count == 0)
			{
					string strBuffer ="error:table[Item size =0 error!";
					Debug.LogError(strBuffer);
					return;
			}
		}
	}
	/// <summary>
	/// Refuses a key that is already present, logging it and returning false. The text loader then
	/// stops at that row, while the binary loader ignores the result and keeps going; either way
	/// the first row with a key is the one kept.
	/// </summary>
	private bool _addItem(int ItemID,CData_Item_Element element)
	{
		if(m_Data.ContainsKey(ItemID))
		{
			string strBuffer ="error:table[Item]"+"ItemID["+ItemID+"] repeat error!";
			   Debug.LogError(strBuffer);
			return false;
            
		}
		m_Data[ItemID] = element;

		return true;
	}

	 /// <summary>
	 /// Returns the dictionary field itself, so changes a caller makes alter the shared table.
	 /// </summary>
	 public Dictionary<int,CData_Item_Element> GetAll()
	{
		return m_Data;
	}
	 /// <summary>
	 /// On a miss, returns a new element rather than null. It is not stored, its GetError() is
	 /// true, its ints are 0 and its strings and arrays are null.
	 /// </summary>
	 public CData_Item_Element GetValue_ByItemID(int ItemID)
	{
		if(m_Data.ContainsKey(ItemID))
		{
			return m_Data[ItemID];
		}
		return new CData_Item_Element();
	}

	/// <summary>
	/// Reads elements back to back until Position reaches Size. The stream has no count or
	/// separators, so each UnSerialize must consume exactly what Serialize wrote.
	/// </summary>
	public override void LoadData(byte[] bytes) 
	{
		Packet sPack = new Packet(bytes);
		
		while(sPack.Position < sPack.Size)
		{
			CData_Item_Element element = new CData_Item_Element();
			element.SetError(false);
			element.UnSerialize(sPack);
			_addItem(element.m_ItemID,element);
		}
	}
	
	/// <summary>
	/// Appends every element in dictionary enumeration order; the binary loader keys elements by ID
	/// again, so this order does not affect lookups.
	/// </summary>
	public override void Serialize(ref Packet sPack)
	{
		foreach(KeyValuePair<int, CData_Item_Element> element in m_Data)
		{
			element.Value.Serialize(ref sPack);
		}
	}
}

/// <summary>
/// One row of the language table. Unlike item strings, none of these strings goes through
/// CLanguage.getLanStr in either loader.
/// </summary>
public class CData_LanguageChange_Element
{
	public int		m_LanguageID = 0;              //语言种类ID
	public string		m_LanguageName;            //语言种类名称
	public string		m_LanguagePic;             //语言种类图片
	public string		m_LanguageXml;             //语言种类xml名称
	public string		m_Money;                   //语言种类
	public int		m_FontIndex = 0;               //字体ID

	public bool GetError()
	{
		return m_bError;
	}
	public void SetError(bool bError)
	{
		m_bError = bError;
	}

	/// <summary>
	/// Must read fields in the same order Serialize writes them; strings are stored as read.
	/// </summary>
	public void UnSerialize(Packet sPack)
	{
		m_LanguageID = sPack.GetInt();
		m_LanguageName= sPack.GetString();
		m_LanguagePic= sPack.GetString();
		m_LanguageXml= sPack.GetString();
		m_Money= sPack.GetString();
		m_FontIndex = sPack.GetInt();
	}
	public void Serialize(ref Packet sPack)
	{
		sPack.PutInt(m_LanguageID);
		sPack.PutStringNoZeroEnd(m_LanguageName);
		sPack.PutStringNoZeroEnd(m_LanguagePic);
		sPack.PutStringNoZeroEnd(m_LanguageXml);
		sPack.PutStringNoZeroEnd(m_Money);
		sPack.PutInt(m_FontIndex);
	}


	public bool m_bError = true;
}

/// <summary>
/// Language rows keyed by m_LanguageID, following the same loading paths and duplicate rule as the
/// item table.
/// </summary>
public class CData_LanguageChange : CData_VirBase
{

	private Dictionary<int,CData_LanguageChange_Element> m_Data = new Dictionary<int, CData_LanguageChange_Element>();

	private static CData_LanguageChange m_Instance;

	public static CData_LanguageChange GetInstance()
	{
		if (m_Instance == null)
		{
			m_Instance = new CData_LanguageChange(); 
		}
		return m_Instance;
	}

	public void Init()
	{
        m_Data.Clear();
		// Same sequence as the item table's Init, but for the language bundle.
		ConfFact.ReqConf("LanguageChange.unity3d", GetInstance().LoadData);
	}

	public override void LoadData(string szText) 
	{
		// Same layout as the item table: rows 1 and 2 are headers, and data starts at row 3.
		string[][] Table = SystemTextManager.GetTableArray(szText);
		for(int i =3;i<Table.Length;++i)
		{
			if(Table[i][0].Equals("\n"))
			{
				continue;
			}
			CData_LanguageChange_Element element = new CData_LanguageChange_Element();
			element.SetError(false);
			int ID = 0;
			string	 strDataValue = null;
			string	 strDataType = null;
			try
			{
				
					//语言种类ID
					 strDataValue   = Table[1][ID];
					 strDataType   = Table[2][ID];
					 if(strDataValue == string.Empty && strDataType == string.Empty)
					{
						ID = ID+1;
					}
					if(ID > Table[1].Length)
					{
						continue;
					}
					string strValue = Table[i][ID];
					strValue = strValue.Replace("\n", string.Empty);
					// Only the key cell has newlines removed before conversion.
					element.m_LanguageID = Convert.ToInt32(strValue);
					ID = ID+1;
				
				
					//语言种类名称
					 strDataValue   = Table[1][ID];
					 strDataType   = Table[2][ID];
					 if(strDataValue == string.Empty && strDataType == string.Empty)
					{
						ID = ID+1;
					}
					if(ID > Table[1].Length)
					{
						continue;
					}
					 strValue = Table[i][ID];
					// Name, picture and xml name are stored exactly as read from their cells.
					element.m_LanguageName = strValue;
					ID = ID+1;
				
				
					//语言种类图片
					 strDataValue   = Table[1][ID];
					 strDataType   = Table[2][ID];
					 if(strDataValue == string.Empty && strDataType == string.Empty)
					{
						ID = ID+1;
					}
					if(ID > Table[1].Length)
					{
						continue;
					}
					 strValue = Table[i][ID];
					element.m_LanguagePic = strValue;
					ID = ID+1;
				
				
					//语言种类xml名称
					 strDataValue   = Table[1][ID];
					 strDataType   = Table[2][ID];
					 if(strDataValue == string.Empty && strDataType == string.Empty)
					{
						ID = ID+1;
					}
					if(ID > Table[1].Length)
					{
						continue;
					}
					 strValue = Table[i][ID];
					element.m_LanguageXml = strValue;
					ID = ID+1;
				
				
				
					//语言种类
					 strDataValue   = Table[1][ID];
					 strDataType   = Table[2][ID];
					 if(strDataValue == string.Empty && strDataType == string.Empty)
					{
						ID = ID+1;
					}
					if(ID > Table[1].Length)
					{
						continue;
					}
					 strValue = Table[i][ID];
					element.m_Money = strValue;
					ID = ID+1;
				
				
					//字体ID
					 strDataValue   = Table[1][ID];
					 strDataType   = Table[2][ID];
					 if(strDataValue == string.Empty && strDataType == string.Empty)
					{
						ID = ID+1;
					}
					if(ID > Table[1].Length)
					{
						continue;
					}
					 strValue = Table[i][ID];
					// Last column read for this table; an empty or non-numeric cell throws
					// FormatException.
					element.m_FontIndex = Convert.ToInt32(strValue);
					ID = ID+1;
				
				// 添加到list里面去
				if(!_addItem(element.m_LanguageID,element))
					break;
			}
			catch(FormatException e)
			{
				// Logs the failing column, row index and value, then breaks, so no later language
				// rows are loaded.
				string strDataValue2 = Table[i][ID];                //元素值
				string strDataType2 = Table[1][ID];                 //元素名
				string strDataUsage2 = Table[2][ID];                //元素说明
				string strBuffer;
				strBuffer= "error:table[LanguageChange]row["+strDataType2+"] line["+i+"] data["+strDataValue2+"] change["+strDataUsage2+"]"+"error!";
				Debug.LogError(strBuffer);
				strBuffer = e.Message;
				break;
			}
			if(m_Data.Count == 0)
			{
					string strBuffer ="error:table[LanguageChange size =0 error!";
					Debug.LogError(strBuffer);
					return;
			}
		}
	}
	/// <summary>
	/// Duplicate IDs are logged and refused; the first row with a given ID is kept.
	/// </summary>
	private bool _addItem(int LanguageID,CData_LanguageChange_Element element)
	{
		if(m_Data.ContainsKey(LanguageID))
		{
			string strBuffer ="error:table[LanguageChange]"+"LanguageID["+LanguageID+"] repeat error!";
			   Debug.LogError(strBuffer);
			return false;
            
		}
		m_Data[LanguageID] = element;

		return true;
	}

	 public Dictionary<int,CData_LanguageChange_Element> GetAll()
	{
		return m_Data;
	}
	 /// <summary>
	 /// A missing ID gives a new, unstored element whose GetError() is true.
	 /// </summary>
	 public CData_LanguageChange_Element GetValue_ByLanguageID(int LanguageID)
	{
		if(m_Data.ContainsKey(LanguageID))
		{
			return m_Data[LanguageID];
		}
		return new CData_LanguageChange_Element();
	}

	/// <summary>
	/// Reads language elements in sequence until the packet is consumed; duplicates are logged by
	/// _addItem and skipped.
	/// </summary>
	public override void LoadData(byte[] bytes) 
	{
		Packet sPack = new Packet(bytes);
		
		while(sPack.Position < sPack.Size)
		{
			CData_LanguageChange_Element element = new CData_LanguageChange_Element();
			element.SetError(false);
			element.UnSerialize(sPack);
			_addItem(element.m_LanguageID,element);
		}
	}
	
	/// <summary>
	/// Writes elements in dictionary order, using the field layout that UnSerialize reads.
	/// </summary>
	public override void Serialize(ref Packet sPack)
	{
		foreach(KeyValuePair<int, CData_LanguageChange_Element> element in m_Data)
		{
			element.Value.Serialize(ref sPack);
		}
	}
}

/// <summary>
/// One row of the lead hero table, plus m_EnumAttr, an array indexed by emAttr that holds a copy of
/// chosen fields.
/// </summary>
public class CData_LeadHero_Element
{
	/// <summary>
	/// Each value below emAttr_Max names a slot in m_EnumAttr, and emAttr_Max is the slot count, so
	/// here there is one slot and EA_MpTimeGrowth is slot 0.
	/// </summary>
	public enum emAttr
	{
		EA_MpTimeGrowth=0,
		emAttr_Max=1,
	};
	public int		m_heroID = 0;                  //编号
	public int		m_heroLevel = 0;               //等级
	public int		m_heroQuality = 0;             //品质
	public int		m_heroStage = 0;               //进阶
	public int		m_heroEquips = 0;              //装备数
	public int[]		m_heroSkills;              //技能
	public int[]		m_heroEquipIntensify;      //装备强化
	public int		m_uiSkillID = 0;               //UI技能ID
	public int		m_MpTimeGrowth = 0;            //魔法增长


	public bool m_bError = true;

	/// <summary>
	/// Sized from emAttr_Max, so adding an enum value before emAttr_Max adds a slot.
	/// </summary>
	public int[] m_EnumAttr = new int[ (int)emAttr.emAttr_Max ];

	public bool GetError()
	{
		return m_bError;
	}
	public void SetError(bool bError)
	{
		m_bError = bError;
	}
	
	/// <summary>
	/// No range check: an nType outside 0 to emAttr_Max minus 1 throws IndexOutOfRangeException.
	/// Both loaders call it with 0 to copy m_MpTimeGrowth into the array.
	/// </summary>
	public void AddEnumAttr( int nType,int nValue )
	{
		m_EnumAttr[nType] = nValue;
	}
	/// <summary>
	/// Reads a slot filled by AddEnumAttr; a fresh element returns 0 for it.
	/// </summary>
	public int GetEnumAttr( int nType )
	{
		return m_EnumAttr[nType];
	}

	/// <summary>
	/// m_EnumAttr is not in the packet. It is rebuilt at the end from m_MpTimeGrowth, so slot 0 and
	/// the field are equal after a binary load.
	/// </summary>
	public void UnSerialize(Packet sPack)
	{
		m_heroID = sPack.GetInt();
		m_heroLevel = sPack.GetInt();
		m_heroQuality = sPack.GetInt();
		m_heroStage = sPack.GetInt();
		m_heroEquips = sPack.GetInt();
		m_heroSkills= sPack.GetIntAry1();
		m_heroEquipIntensify= sPack.GetIntAry1();
		m_uiSkillID = sPack.GetInt();
		m_MpTimeGrowth = sPack.GetInt();
		AddEnumAttr(0,	m_MpTimeGrowth);
	}
	/// <summary>
	/// Writes the nine data fields and leaves out m_EnumAttr, which UnSerialize rebuilds.
	/// </summary>
	public void Serialize(ref Packet sPack)
	{
		sPack.PutInt(m_heroID);
		sPack.PutInt(m_heroLevel);
		sPack.PutInt(m_heroQuality);
		sPack.PutInt(m_heroStage);
		sPack.PutInt(m_heroEquips);
		sPack.PutIntAry1(m_heroSkills);
		sPack.PutIntAry1(m_heroEquipIntensify);
		sPack.PutInt(m_uiSkillID);
		sPack.PutInt(m_MpTimeGrowth);
	}
}

/// <summary>
/// Lead hero rows keyed by m_heroID, loaded by the same rules as the other tables.
/// </summary>
public class CData_LeadHero : CData_VirBase
{

	private Dictionary<int,CData_LeadHero_Element> m_Data = new Dictionary<int, CData_LeadHero_Element>();

	private static CData_LeadHero m_Instance;

	public static CData_LeadHero GetInstance()
	{
		if (m_Instance == null)
		{
			m_Instance = new CData_LeadHero(); 
		}
		return m_Instance;
	}

	public void Init()
	{
        m_Data.Clear();
		// Clears the table, then asks ConfFact for the lead hero bundle with LoadData as the
		// callback.
		ConfFact.ReqConf("LeadHero.unity3d", GetInstance().LoadData);
	}

	public override void LoadData(string szText) 
	{
		string[][] Table = SystemTextManager.GetTableArray(szText);
		for(int i =3;i<Table.Length;++i)
		{
			if(Table[i][0].Equals("\n"))
			{
				continue;
			}
			CData_LeadHero_Element element = new CData_LeadHero_Element();
			element.SetError(false);
			int ID = 0;
			string	 strDataValue = null;
			string	 strDataType = null;
			try
			{
				
					//编号
					 strDataValue   = Table[1][ID];
					 strDataType   = Table[2][ID];
					 if(strDataValue == string.Empty && strDataType == string.Empty)
					{
						ID = ID+1;
					}
					if(ID > Table[1].Length)
					{
						continue;
					}
					string strValue = Table[i][ID];
					strValue = strValue.Replace("\n", string.Empty);
					element.m_heroID = Convert.ToInt32(strValue);
					ID = ID+1;
				
				
					//等级
					 strDataValue   = Table[1][ID];
					 strDataType   = Table[2][ID];
					 if(strDataValue == string.Empty && strDataType == string.Empty)
					{
						ID = ID+1;
					}
					if(ID > Table[1].Length)
					{
						continue;
					}
					 strValue = Table[i][ID];
					element.m_heroLevel = Convert.ToInt32(strValue);
					ID = ID+1;
				
				
					//品质
					 strDataValue   = Table[1][ID];
					 strDataType   = Table[2][ID];
					 if(strDataValue == string.Empty && strDataType == string.Empty)
					{
						ID = ID+1;
					}
					if(ID > Table[1].Length)
					{
						continue;
					}
					 strValue = Table[i][ID];
					element.m_heroQuality = Convert.ToInt32(strValue);
					ID = ID+1;
				
				
					//进阶
					 strDataValue   = Table[1][ID];
					 strDataType   = Table[2][ID];
					 if(strDataValue == string.Empty && strDataType == string.Empty)
					{
						ID = ID+1;
					}
					if(ID > Table[1].Length)
					{
						continue;
					}
					 strValue = Table[i][ID];
					element.m_heroStage = Convert.ToInt32(strValue);
					ID = ID+1;
				
				
					//装备数
					 strDataValue   = Table[1][ID];
					 strDataType   = Table[2][ID];
					 if(strDataValue == string.Empty && strDataType == string.Empty)
					{
						ID = ID+1;
					}
					if(ID > Table[1].Length)
					{
						continue;
					}
					 strValue = Table[i][ID];
					element.m_heroEquips = Convert.ToInt32(strValue);
					ID = ID+1;
				
				
					//技能
					 strDataValue   = Table[1][ID];
					 strDataType   = Table[2][ID];
					 if(strDataValue == string.Empty && strDataType == string.Empty)
					{
						ID = ID+1;
					}
					if(ID > Table[1].Length)
					{
						continue;
					}
					 strValue = Table[i][ID];
					// Skill IDs come from one cell split on ';'; the equipment values in the next
					// column are built the same way.
					element.m_heroSkills = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(strValue, ';'));
					ID = ID+1;
				
				
					//装备强化
					 strDataValue   = Table[1][ID];
					 strDataType   = Table[2][ID];
					 if(strDataValue == string.Empty && strDataType == string.Empty)
					{
						ID = ID+1;
					}
					if(ID > Table[1].Length)
					{
						continue;
					}
					 strValue = Table[i][ID];
					element.m_heroEquipIntensify = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(strValue, ';'));
					ID = ID+1;
				
				
					//UI技能ID
					 strDataValue   = Table[1][ID];
					 strDataType   = Table[2][ID];
					 if(strDataValue == string.Empty && strDataType == string.Empty)
					{
						ID = ID+1;
					}
					if(ID > Table[1].Length)
					{
						continue;
					}
					 strValue = Table[i][ID];
					element.m_uiSkillID = Convert.ToInt32(strValue);
					ID = ID+1;
				
				
					//魔法增长
					 strDataValue   = Table[1][ID];
					 strDataType   = Table[2][ID];
					 if(strDataValue == string.Empty && strDataType == string.Empty)
					{
						ID = ID+1;
					}
					if(ID > Table[1].Length)
					{
						continue;
					}
					 strValue = Table[i][ID];
					// Last data column of this table.
					element.m_MpTimeGrowth =Convert.ToInt32(strValue);
					ID = ID+1;

				// Copies the growth value into slot 0 (EA_MpTimeGrowth), so GetEnumAttr(0) returns
				// the same number as m_MpTimeGrowth.
				element.AddEnumAttr(0,	element.m_MpTimeGrowth);

				 // Looks at the column after the last field with bounds checks instead of plain
				 // indexing. When the table ends right after the growth column, both header values
				 // are null here and ID does not move.
				 strDataValue   = ID < Table[1].Length ? Table[1][ID] : null;
				 strDataType   = ID < Table[2].Length ? Table[2][ID] : null;
				 if(strDataValue == string.Empty && strDataType == string.Empty)
				{
					ID = ID+1;
				}
				if(ID > Table[1].Length)
				{
					continue;
				}


				// 添加到list里面去
				if(!_addItem(element.m_heroID,element))
					break;
			}
			catch(FormatException e)
			{
				// Logs which column, row and value failed to convert, then breaks, leaving later
				// hero rows unloaded.
				string strDataValue2 = Table[i][ID];                //元素值
				string strDataType2 = Table[1][ID];                 //元素名
				string strDataUsage2 = Table[2][ID];                //元素说明
				string strBuffer;
				strBuffer= "error:table[LeadHero]row["+strDataType2+"] line["+i+"] data["+strDataValue2+"] change["+strDataUsage2+"]"+"error!";
				Debug.LogError(strBuffer);
				strBuffer = e.Message;
				break;
			}
			if(m_Data.Count == 0)
			{
					string strBuffer ="error:table[LeadHero size =0 error!";
					Debug.LogError(strBuffer);
					return;
			}
		}
	}
	/// <summary>
	/// A repeated heroID is logged and refused, and the text loader stops there.
	/// </summary>
	private bool _addItem(int heroID,CData_LeadHero_Element element)
	{
		if(m_Data.ContainsKey(heroID))
		{
			string strBuffer ="error:table[LeadHero]"+"heroID["+heroID+"] repeat error!";
			   Debug.LogError(strBuffer);
			return false;
            
		}
		m_Data[heroID] = element;

		return true;
	}

	 public Dictionary<int,CData_LeadHero_Element> GetAll()
	{
		return m_Data;
	}
	 /// <summary>
	 /// On a miss, returns a new element whose GetError() is true and whose m_EnumAttr slot holds
	 /// 0.
	 /// </summary>
	 public CData_LeadHero_Element GetValue_ByheroID(int heroID)
	{
		if(m_Data.ContainsKey(heroID))
		{
			return m_Data[heroID];
		}
		return new CData_LeadHero_Element();
	}

	/// <summary>
	/// Each UnSerialize call also refills m_EnumAttr, so binary-loaded heroes match text-loaded
	/// ones.
	/// </summary>
	public override void LoadData(byte[] bytes) 
	{
		Packet sPack = new Packet(bytes);
		
		while(sPack.Position < sPack.Size)
		{
			CData_LeadHero_Element element = new CData_LeadHero_Element();
			element.SetError(false);
			element.UnSerialize(sPack);
			_addItem(element.m_heroID,element);
		}
	}
	
	/// <summary>
	/// Writes each hero in dictionary order; m_EnumAttr is rebuilt on load rather than written.
	/// </summary>
	public override void Serialize(ref Packet sPack)
	{
		foreach(KeyValuePair<int, CData_LeadHero_Element> element in m_Data)
		{
			element.Value.Serialize(ref sPack);
		}
	}
}

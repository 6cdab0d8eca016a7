/*
 * Loads the lucky-draw configuration table into a dictionary keyed by LuckdrawType and answers
 * lookups by that key. Init clears the dictionary and passes a LoadData method to ConfFact.ReqConf
 * as the callback. The string overload walks a text table described by header rows, and the byte
 * overload decodes packed records with CData_Luckdraw_Element.UnSerialize. Both add rows through
 * _addItem, which refuses a key already present, and Serialize writes each stored element back in
 * the layout the byte loader expects.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ResMgr;

/// <summary>
/// One draw row. It has nine integer fields, then one string, then four int lists, in the same
/// order for the packet reader, the packet writer and the text loader.
/// </summary>
public class CData_Luckdraw_Element
{
    public int m_LuckdrawType;
    public int m_TimeType;
    public int m_MoneyType;
    public int m_NeedMoney;
    public int m_Freetime;
    public int m_FreetimeInterval;
    public int m_ShowNeedVIP;
    public int m_UseNeedVIP;
    public string m_LuckdrawProfeb;
    public int[] m_HeroheadBG;
    public int[] m_MatColor;
    public int[] m_HeroID;
    public int[] m_HeroSoulID;
    /// <summary>
    /// True on a default instance. The loaders clear it before filling, so a true flag marks the
    /// placeholder GetValue_ByLuckdrawType returns for an unknown key.
    /// </summary>
    public bool m_bError = true;

    public CData_Luckdraw_Element()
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

    public void UnSerialize(Packet sPack)
    {
        m_LuckdrawType = sPack.GetInt();
        m_TimeType = sPack.GetInt();
        m_MoneyType = sPack.GetInt();
        m_NeedMoney = sPack.GetInt();
        m_Freetime = sPack.GetInt();
        m_FreetimeInterval = sPack.GetInt();
        m_ShowNeedVIP = sPack.GetInt();
        m_UseNeedVIP = sPack.GetInt();
        m_LuckdrawProfeb = sPack.GetString();
        m_HeroheadBG = sPack.GetIntAry1();
        m_MatColor = sPack.GetIntAry1();
        m_HeroID = sPack.GetIntAry1();
        m_HeroSoulID = sPack.GetIntAry1();
    }

    public void Serialize(ref Packet sPack)
    {
        sPack.PutInt(m_LuckdrawType);
        sPack.PutInt(m_TimeType);
        sPack.PutInt(m_MoneyType);
        sPack.PutInt(m_NeedMoney);
        sPack.PutInt(m_Freetime);
        sPack.PutInt(m_FreetimeInterval);
        sPack.PutInt(m_ShowNeedVIP);
        sPack.PutInt(m_UseNeedVIP);
        sPack.PutStringNoZeroEnd(m_LuckdrawProfeb);
        sPack.PutIntAry1(m_HeroheadBG);
        sPack.PutIntAry1(m_MatColor);
        sPack.PutIntAry1(m_HeroID);
        sPack.PutIntAry1(m_HeroSoulID);
    }
}
public class CData_Luckdraw : CData_VirBase
{
    /// <summary>
    /// Keyed by LuckdrawType. Entries build up across loads until Init clears them.
    /// </summary>
    private Dictionary<int, CData_Luckdraw_Element> m_Data = new Dictionary<int, CData_Luckdraw_Element>();
    private static CData_Luckdraw m_Instance;
    public CData_Luckdraw()
    {
        
    }

    /// <summary>
    /// Creates the shared instance the first time it is requested and returns the same object
    /// afterwards.
    /// </summary>
    public static CData_Luckdraw GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_Luckdraw();
        }
        return m_Instance;
    }

    
    public void Init()
    {
        m_Data.Clear();
        string strFileName = "Luckdraw.unity3d";
        ConfFact.ReqConf(strFileName, CData_Luckdraw.GetInstance().LoadData);
    }
        
	/// <summary>
	/// Rows 1 and 2 of the parsed table hold the type and local-type header for each column. Every
	/// data row from index 3 is read column by column, with index tracking the current column.
	/// </summary>
	public override void LoadData(string szText)
	{
		string[][] array = SystemTextManager.GetTableArray(szText);
		for (int i = 3; i < array.Length; i++)
		{
			// A row whose first cell is just a line break is treated as blank.
			if (array[i][0].Equals("\n")) continue;
			CData_Luckdraw_Element element = new CData_Luckdraw_Element();		
			element.SetError(false);			
			int index = 0;
			   
			try
			{
				string sType = array[1][index];
                string sLocalType = array[2][index];
                // Empty type and local-type headers mark a column to skip, and index moves past it
                // once. For example, if column 2 has both headers empty, m_MoneyType is read from
                // column 3 and later fields shift by one.
                if (sType == string.Empty && sLocalType == string.Empty) index++;
                // If the skip moves past the last header column, the row is abandoned with
                // continue and nothing from it is added.
                if (index >= array[1].Length) 
				{
					continue;
				}  
				string strValue = array[i][index];
				// Only the key cell has line breaks stripped. An empty or non-numeric integer cell
				// makes Convert.ToInt32 throw FormatException.
				strValue = strValue.Replace("\n",string.Empty);
				element.m_LuckdrawType = Convert.ToInt32(strValue); 
				index++;
					
				sType = array[1][index];
                sLocalType = array[2][index];
                if (sType == string.Empty && sLocalType == string.Empty) index++;
                if (index >= array[1].Length)
				{
					continue;
				}
				strValue = array[i][index];
				
				element.m_TimeType = Convert.ToInt32(strValue);
				index++;
					
				sType = array[1][index];
                sLocalType = array[2][index];
                if (sType == string.Empty && sLocalType == string.Empty) index++;
                if (index >= array[1].Length)
				{
					continue;
				}
				strValue = array[i][index];
				
				element.m_MoneyType = Convert.ToInt32(strValue);
				index++;
					
				sType = array[1][index];
                sLocalType = array[2][index];
                if (sType == string.Empty && sLocalType == string.Empty) index++;
                if (index >= array[1].Length)
				{
					continue;
				}
				strValue = array[i][index];
				
				element.m_NeedMoney = Convert.ToInt32(strValue);
				index++;
					
				sType = array[1][index];
                sLocalType = array[2][index];
                if (sType == string.Empty && sLocalType == string.Empty) index++;
                if (index >= array[1].Length)
				{
					continue;
				}
				strValue = array[i][index];
				
				element.m_Freetime = Convert.ToInt32(strValue);
				index++;
					
				sType = array[1][index];
                sLocalType = array[2][index];
                if (sType == string.Empty && sLocalType == string.Empty) index++;
                if (index >= array[1].Length)
				{
					continue;
				}
				strValue = array[i][index];
				
				element.m_FreetimeInterval = Convert.ToInt32(strValue);
				index++;
					
				sType = array[1][index];
                sLocalType = array[2][index];
                if (sType == string.Empty && sLocalType == string.Empty) index++;
                if (index >= array[1].Length)
				{
					continue;
				}   
				strValue = array[i][index];
				
				element.m_ShowNeedVIP = Convert.ToInt32(strValue); 
				index++;
					
				sType = array[1][index];
                sLocalType = array[2][index];
                if (sType == string.Empty && sLocalType == string.Empty) index++;
                if (index >= array[1].Length)
				{
					continue;
				}
				strValue = array[i][index];
				
				element.m_UseNeedVIP = Convert.ToInt32(strValue);
				index++;
					
				sType = array[1][index];
                sLocalType = array[2][index];
                if (sType == string.Empty && sLocalType == string.Empty) index++;    
                if (index >= array[1].Length)
				{
					continue;
				}
				strValue = array[i][index];
				
				// Stored as the raw cell text, with no parsing or trimming.
				element.m_LuckdrawProfeb = strValue;
				index++;
					
				sType = array[1][index];
                sLocalType = array[2][index];
                if (sType == string.Empty && sLocalType == string.Empty) index++;
                if (index >= array[1].Length)
				{
					continue;
				}
				strValue = array[i][index];
				
				// Each list column goes through OnGetStringArray with ';' and then StringToIntArr
				// to become an int array.
				element.m_HeroheadBG = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(strValue, ';'));
				index++;
					
				sType = array[1][index];
                sLocalType = array[2][index];
                if (sType == string.Empty && sLocalType == string.Empty) index++;
                if (index >= array[1].Length)
				{
					continue;
				}
				strValue = array[i][index];
				
				element.m_MatColor = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(strValue, ';'));
				index++;
					
				sType = array[1][index];
                sLocalType = array[2][index];
                if (sType == string.Empty && sLocalType == string.Empty) index++;
                if (index >= array[1].Length)
				{
					continue;
				}
				strValue = array[i][index];
				
				element.m_HeroID = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(strValue, ';'));
				index++;
					
				sType = array[1][index];
                sLocalType = array[2][index];
                if (sType == string.Empty && sLocalType == string.Empty) index++;
                if (index >= array[1].Length)
				{
					continue;
				}
				strValue = array[i][index];
				
				element.m_HeroSoulID = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(strValue, ';'));
				index++;
		
				// A duplicate LuckdrawType ends loading; rows already added remain in m_Data.
				if(!_addItem(element.m_LuckdrawType, element))
				{	
					break;
				}
			}
			catch (FormatException e)
			{
                string sEx;
				// Uses the column where parsing stopped to report the failing cell and its header
				// pair.
				string sData = array[i][index];
				string sRow = array[1][index].ToString();
				string sChangeType = array[2][index].ToString();
				sEx = "error:table[Luckdraw]row[" + sRow +"] line[" + i.ToString() + "] data[" + sData + "] change["+sChangeType+"]error!";
				Debug.LogError(sEx);
				sEx = e.Message;
				// The first FormatException stops the whole table, not just the current row.
				break;
			}	
			if (m_Data.Count ==0)
			{
				string sSize = "error:table[Luckdraw size =0 error!";
				Debug.LogError(sSize);
				return ;
			}

		}	

	}
	
	private bool _addItem(int LuckdrawType, CData_Luckdraw_Element element)
	{
		if (m_Data.ContainsKey(LuckdrawType))
		{
			string str = "error:table[Luckdraw]LuckdrawType[" + LuckdrawType + "] repeat error!";
			Debug.LogError(str);
			return false;
		}	
		m_Data[LuckdrawType] = element;			
		return true;
	}
    
	public Dictionary<int, CData_Luckdraw_Element> GetAll()
	{
		return m_Data;
	}
		
	/// <summary>
	/// Never returns null: an unknown key gives a new element whose error flag is still true.
	/// </summary>
	public CData_Luckdraw_Element GetValue_ByLuckdrawType(int LuckdrawType)
	{
		if (m_Data.ContainsKey(LuckdrawType))
		{
			return m_Data[LuckdrawType];
		}
		return new CData_Luckdraw_Element();
	}
	
		
	/// <summary>
	/// Decodes records in sequence until Position reaches Size. Each element's UnSerialize must
	/// read exactly its own record so the next one starts at the right place.
	/// </summary>
	public override void LoadData(byte[] bytes)
	{
		Packet packet = new Packet(bytes);
		while(packet.Position < packet.Size)
		{
			CData_Luckdraw_Element element = new CData_Luckdraw_Element();
			element.SetError(false);		
			element.UnSerialize(packet);
			// A duplicate key is logged and dropped while decoding continues, so the first record
			// for that key is kept.
			_addItem(element.m_LuckdrawType,element);
		}
	}

    public override void Serialize(ref Packet sPack)
	{		
		// Writes every stored element in dictionary enumeration order using the element layout, so
		// the output can be fed back to LoadData(byte[]).
		foreach(var v in m_Data)
		{
			v.Value.Serialize(ref sPack);	
		}
	}
}

/*
 * Holds per-level union settings keyed by union level, filled from a text sheet or a binary packet
 * and writable back to a packet. Init clears the data and requests the sheet through
 * ConfFact.ReqConf, passing the singleton's LoadData as the callback. Each text row yields four
 * integers, two ';'-separated integer lists and a string. The text path stops at the first format
 * error or duplicate level, while the binary path logs duplicates and keeps going.
 */
using UnityEngine;
using System;
using System.Text;
using System.Collections.Generic;

/// <summary>
/// One level's row. UnSerialize and Serialize must keep the same field order.
/// </summary>
public class CData_UnionExp_Element
{
    //公会等级
    public int m_UnionLevel;
    //升级所需经验
    public int m_NeedExp;
    //公会人数上限
    public int m_MaxNum;
    //工会祝福最大次数
    public int m_MaxQifuNum;
    //贡献增加进度
    public int[] m_AddExpProgress;
    //进度全图奖励族长
    public int[] m_ProgressReward;
    //族徽框
    public string m_LogoFrame;
	
	/// <summary>
	/// True until a loader clears it, so a default element returned for an unknown level can be
	/// told apart.
	/// </summary>
	public bool	m_bError = true;
	public bool GetError()
	{
		return m_bError;
	}
	public void SetError(bool bError)
	{
		m_bError = bError;
	}

    
	/// <summary>
	/// Field order: four ints, two int arrays, then one string. Serialize writes the string with
	/// PutStringNoZeroEnd.
	/// </summary>
	public void UnSerialize(Packet sPack)
	{
	    m_UnionLevel = sPack.GetInt();
		
		
	    m_NeedExp = sPack.GetInt();
		
		
	    m_MaxNum = sPack.GetInt();
		
		
	    m_MaxQifuNum = sPack.GetInt();
		
		
	    m_AddExpProgress = sPack.GetIntAry1();
		
		
	    m_ProgressReward = sPack.GetIntAry1();
		
		
	    m_LogoFrame = sPack.GetString();
		

	}

	public void Serialize(ref Packet sPack)
	{
	    sPack.PutInt( m_UnionLevel);
	    sPack.PutInt( m_NeedExp);
	    sPack.PutInt( m_MaxNum);
	    sPack.PutInt( m_MaxQifuNum);
	    sPack.PutIntAry1( m_AddExpProgress);
	    sPack.PutIntAry1( m_ProgressReward);
	    sPack.PutStringNoZeroEnd( m_LogoFrame);
	}

}

public class CData_UnionExp : CData_VirBase//数据类名
{

	//需CData_物件 : CData_VirBase
	
	static private CData_UnionExp m_Instance = null;
	/// <summary>
	/// Keyed by m_UnionLevel. Each level maps to one element, and the first loaded element for a
	/// level is kept.
	/// </summary>
	private Dictionary<int, CData_UnionExp_Element>	m_Data = new Dictionary<int, CData_UnionExp_Element>();//数据
	public CData_UnionExp(){}

	/// <summary>
	/// Lazy singleton: the first call creates the instance and later calls return it.
	/// </summary>
	static public CData_UnionExp GetInstance()
	{
		if (m_Instance == null)
		{
			m_Instance = new CData_UnionExp();
		}
		
        return m_Instance;
    }
	
	/// <summary>
	/// Loaded rows land in the GetInstance() dictionary, which is this one only when Init is called
	/// on the singleton.
	/// </summary>
	public void Init()
	{
		m_Data.Clear();
		ConfFact.ReqConf("UnionExp.unity3d", GetInstance().LoadData);
	}
	
	public override void LoadData(string szText)
	{
		string[][] strArray = SystemTextManager.GetTableArray(szText);
		// Data starts at row 3. Header rows 1 and 2 mark spacer columns and supply text for error
		// logs.
		for (int row = 3; row < strArray.Length; row++)
		{
			if (strArray[row][0].Equals("\n"))
				continue;

		    CData_UnionExp_Element element = new CData_UnionExp_Element();
			element.SetError(false);
			
			int i = 0;
			try
			{
				string sFColumn = strArray[1][i];
				string sSColumn = strArray[2][i];
				// If both header cells of column i are empty, that column is skipped, and only one
				// column is skipped per field. With empty headers at column 0, m_UnionLevel comes
				// from column 1.
				if(sFColumn == string.Empty && sSColumn == string.Empty)
					i++;
				if(i > strArray[1].Length)
					continue;
				string sData = strArray[row][i];
				// Newlines are stripped only from the key cell.
				sData = sData.Replace("\n", string.Empty);
		        element.m_UnionLevel = System.Convert.ToInt32(sData);
				i++;
				sFColumn = strArray[1][i];
				sSColumn = strArray[2][i];
				if(sFColumn == string.Empty && sSColumn == string.Empty)
					i++;
				if(i > strArray[1].Length)
					continue;
				sData = strArray[row][i];
		        element.m_NeedExp = System.Convert.ToInt32(sData);
				i++;
				sFColumn = strArray[1][i];
				sSColumn = strArray[2][i];
				if(sFColumn == string.Empty && sSColumn == string.Empty)
					i++;
				if(i > strArray[1].Length)
					continue;
				sData = strArray[row][i];
		        element.m_MaxNum = System.Convert.ToInt32(sData);
				i++;
				sFColumn = strArray[1][i];
				sSColumn = strArray[2][i];
				if(sFColumn == string.Empty && sSColumn == string.Empty)
					i++;
				if(i > strArray[1].Length)
					continue;
				sData = strArray[row][i];
		        element.m_MaxQifuNum = System.Convert.ToInt32(sData);
				i++;
				sFColumn = strArray[1][i];
				sSColumn = strArray[2][i];
				if(sFColumn == string.Empty && sSColumn == string.Empty)
					i++;
				if(i > strArray[1].Length)
					continue;
				sData = strArray[row][i];
				// The list cell is split with ';' through OnGetStringArray and then converted by
				// StringToIntArr.
				element.m_AddExpProgress = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(sData, ';'));
				i++;
				sFColumn = strArray[1][i];
				sSColumn = strArray[2][i];
				if(sFColumn == string.Empty && sSColumn == string.Empty)
					i++;
				if(i > strArray[1].Length)
					continue;
				sData = strArray[row][i];
				element.m_ProgressReward = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(sData, ';'));
				i++;
				sFColumn = strArray[1][i];
				sSColumn = strArray[2][i];
				if(sFColumn == string.Empty && sSColumn == string.Empty)
					i++;
				if(i > strArray[1].Length)
					continue;
				sData = strArray[row][i];
		        // Stored as raw cell text, without conversion or trimming.
		        element.m_LogoFrame = sData;
				i++;

			    
			    
				// A duplicate level ends the load for all remaining rows.
				if( false == _addItem(element.m_UnionLevel, element) )
				{
				    break;
				}
				
			}
			catch (System.FormatException ex)
			{
				// Logs the failing cell's header values and row index, then abandons the remaining
				// rows. Levels parsed earlier are kept.
				string sValue = strArray[row][i];
				string sNumber = strArray[1][i];
				string sChange = strArray[2][i];
				string strEx = "error:table[UnionExp]row[" + sNumber + "] line[" + row + "] data[" + sValue + "] change[" + sChange + "]error!";
				Debug.LogError(strEx);
				strEx = ex.Message;
				break;
			}
			
			if (m_Data.Count == 0)
            {
				string strEx = "error:table[UnionExp size =0 error!";
				Debug.LogError(strEx);
                return;
            }
		}
	}
	
	/// <summary>
	/// Rejects a level that is already present; the caller decides whether to stop.
	/// </summary>
	private bool _addItem(int UnionLevel, CData_UnionExp_Element element)
	{
	    if ( m_Data.ContainsKey(UnionLevel) )
	    {
    		string strEx = "error:table[UnionExp]UnionLevel[" + UnionLevel + "] repeat error!";
    		Debug.LogError(strEx);
		    return false;
	    }
	    m_Data[UnionLevel] = element;
		return true;
	}
	
	/// <summary>
	/// Exposes the internal dictionary itself rather than a copy.
	/// </summary>
	public Dictionary<int, CData_UnionExp_Element> GetAll()
	{
		return m_Data;
	}
	
	/// <summary>
	/// An unknown level gives a new element with GetError() true, zero numbers and null lists and
	/// string.
	/// </summary>
	public CData_UnionExp_Element GetValue_ByUnionLevel(int UnionLevel)
	{
	    if (m_Data.ContainsKey(UnionLevel))
	        return m_Data[UnionLevel];
	    else
	    {
	        return new CData_UnionExp_Element();
	    }
	}

	/// <summary>
	/// Records have no count prefix and are read until the packet is used up. A duplicate level
	/// only triggers the log in _addItem.
	/// </summary>
	public override void LoadData(byte[] bytes)
	{
		Packet packet = new Packet(bytes);
		while(packet.Position<packet.Size)
		{
			CData_UnionExp_Element element = new CData_UnionExp_Element();
			element.SetError(false);
			element.UnSerialize(packet);
			_addItem(element.m_UnionLevel, element);
		}
	}
	
	/// <summary>
	/// Emits every element in dictionary enumeration order, using the same layout UnSerialize
	/// expects.
	/// </summary>
	public override void Serialize(ref Packet sPack)
	{
		foreach(KeyValuePair<int, CData_UnionExp_Element> kvp in m_Data)
		{
			kvp.Value.Serialize(ref sPack);
		}
	}

}

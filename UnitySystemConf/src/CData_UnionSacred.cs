/*
 * Loads union sacred level rows into a singleton table keyed by m_lv, either from a text table or
 * from a binary packet. Init clears the table and passes LoadData to ConfFact.ReqConf. The text
 * loader parses each row into a CData_UnionSacred_Element of sixteen integer columns, and _addItem
 * rejects a level that is already present. Serialize and LoadData(byte[]) share the element's
 * field order, so bytes written by one can be read by the other. GetValue_Bylv returns a fresh
 * error-flagged element for an unknown level.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds sixteen integer fields. The order UnSerialize reads them and Serialize writes them is the
/// binary layout, and the text loader expects its columns in that same order.
/// </summary>
public class CData_UnionSacred_Element
{
    public int    m_lv;	// 联盟等级
    public int    m_exp;	// 联盟经验
    public int    m_ItemId;	// 消耗物品
    public int    m_OneTimeUseItemNum;	// 使用个数
    /// <summary>
    /// From here on, fields come in groups of three (rate, gift, contribute) for 1, 2, 3 and 10
    /// uses, read from consecutive columns in that order.
    /// </summary>
    public int    m_1rate;	// 1次品质
    public int    m_1gift;	// 1次赠送
    public int    m_1contribute;	// 1次贡献
    public int    m_2rate;	// 2次品质
    public int    m_2gift;	// 2次赠送
    public int    m_2contribute;	// 2次贡献
    public int    m_3rate;	// 3次品质
    public int    m_3gift;	// 3次赠送
    public int    m_3contribute;	// 3次贡献
    public int    m_10rate;	// 10次品质
    public int    m_10gift;	// 10次赠送
    public int    m_10contribute;	// 10次贡献

	/// <summary>
	/// True by default so that the placeholder GetValue_Bylv returns for an unknown level reports
	/// an error. Both loaders set it to false on the elements they build.
	/// </summary>
	public bool m_bError = true;
	public bool GetError() { return m_bError; }
	public void SetError(bool bError) { m_bError = bError; }

	/// <summary>
	/// Every field is a plain int, so one element is sixteen consecutive int reads. Changing the
	/// count or order here without changing Serialize breaks every later element in the stream.
	/// </summary>
	public void UnSerialize( Packet sPack )
	{
		m_lv = sPack.GetInt();
		m_exp = sPack.GetInt();
		m_ItemId = sPack.GetInt();
		m_OneTimeUseItemNum = sPack.GetInt();
		m_1rate = sPack.GetInt();
		m_1gift = sPack.GetInt();
		m_1contribute = sPack.GetInt();
		m_2rate = sPack.GetInt();
		m_2gift = sPack.GetInt();
		m_2contribute = sPack.GetInt();
		m_3rate = sPack.GetInt();
		m_3gift = sPack.GetInt();
		m_3contribute = sPack.GetInt();
		m_10rate = sPack.GetInt();
		m_10gift = sPack.GetInt();
		m_10contribute = sPack.GetInt();
	}
	 
	
	public void Serialize( ref Packet sPack )
	{
		sPack.PutInt(m_lv);
		sPack.PutInt(m_exp);
		sPack.PutInt(m_ItemId);
		sPack.PutInt(m_OneTimeUseItemNum);
		sPack.PutInt(m_1rate);
		sPack.PutInt(m_1gift);
		sPack.PutInt(m_1contribute);
		sPack.PutInt(m_2rate);
		sPack.PutInt(m_2gift);
		sPack.PutInt(m_2contribute);
		sPack.PutInt(m_3rate);
		sPack.PutInt(m_3gift);
		sPack.PutInt(m_3contribute);
		sPack.PutInt(m_10rate);
		sPack.PutInt(m_10gift);
		sPack.PutInt(m_10contribute);
	}

	 
	
}

public class CData_UnionSacred : CData_VirBase
{
	static private CData_UnionSacred m_Instance = null;
	/// <summary>
	/// Keyed by m_lv, and each level holds at most one element.
	/// </summary>
	private Dictionary< int, CData_UnionSacred_Element > m_Data = new  Dictionary< int, CData_UnionSacred_Element >();
	 
	public CData_UnionSacred()
	{
		
	}

	public static CData_UnionSacred GetInstance()
	{
		if( m_Instance == null )
		{
			m_Instance = new CData_UnionSacred();
		}
		return m_Instance;
	}
	 
	/// <summary>
	/// Clears any earlier table before requesting UnionSacred.unity3d, whose contents reach
	/// LoadData.
	/// </summary>
	public void Init()
	{
		m_Data.Clear();
		ConfFact.ReqConf( "UnionSacred.unity3d", GetInstance().LoadData );
	}
	 
	
	public override void LoadData( string szText )
	{
		// Rows 1 and 2 act as column name and description headers, and data rows start at index 3.
		string[][] szArray = SystemTextManager.GetTableArray(szText);
		
		for(int i = 3; i < szArray.Length; i++)
		{
			// A row whose first cell is only a newline is skipped as blank.
			if(szArray[i][0].Equals("\n"))
			{
				continue;
			}
			CData_UnionSacred_Element element = new CData_UnionSacred_Element();
			element.SetError(false);
			int j = 0;
			try
			{
				// If both header cells of the current column are empty, that column is skipped
				// once before the value is read. A second blank column in a row is not skipped.
				String	szVar		= szArray[1][j];
				String	szDescribe 	= szArray[2][j];
				if( szVar == string.Empty &&  szDescribe == string.Empty)
				{
					j++;
				}
				
				if(j > szArray[1].Length)
				{
					continue;
				}
				
			
				String	szData	= szArray[i][j];
                // Only this first cell has newline characters removed. The other cells go to
                // Convert.ToInt32 unchanged.
                szData		= szData.Replace("\n","");
				// Convert.ToInt32 throws FormatException for empty or non-numeric text, which the
				// catch below reports.
				element.m_lv = Convert.ToInt32(szData);
				j++;
				
				
				szVar		= szArray[1][j];
				szDescribe 	= szArray[2][j];
				if( szVar == string.Empty &&  szDescribe == string.Empty)
				{
					j++;
				}
				
				if(j > szArray[1].Length)
				{
					continue;
				}
				
			
				szData	= szArray[i][j];
				element.m_exp = Convert.ToInt32(szData);
				j++;
				
				
				// Example of the skip: after m_exp is read, j is 2. If column 2 has blank name and
				// description headers, j becomes 3, m_ItemId comes from column 3, and every later
				// field shifts right by one.
				szVar		= szArray[1][j];
				szDescribe 	= szArray[2][j];
				if( szVar == string.Empty &&  szDescribe == string.Empty)
				{
					j++;
				}
				
				if(j > szArray[1].Length)
				{
					continue;
				}
				
			
				szData	= szArray[i][j];
				element.m_ItemId = Convert.ToInt32(szData);
				j++;
				
				
				szVar		= szArray[1][j];
				szDescribe 	= szArray[2][j];
				if( szVar == string.Empty &&  szDescribe == string.Empty)
				{
					j++;
				}
				
				if(j > szArray[1].Length)
				{
					continue;
				}
				
			
				szData	= szArray[i][j];
				element.m_OneTimeUseItemNum = Convert.ToInt32(szData);
				j++;
				
				
				szVar		= szArray[1][j];
				szDescribe 	= szArray[2][j];
				if( szVar == string.Empty &&  szDescribe == string.Empty)
				{
					j++;
				}
				
				if(j > szArray[1].Length)
				{
					continue;
				}
				
			
				szData	= szArray[i][j];
				element.m_1rate = Convert.ToInt32(szData);
				j++;
				
				
				szVar		= szArray[1][j];
				szDescribe 	= szArray[2][j];
				if( szVar == string.Empty &&  szDescribe == string.Empty)
				{
					j++;
				}
				
				if(j > szArray[1].Length)
				{
					continue;
				}
				
			
				szData	= szArray[i][j];
				element.m_1gift = Convert.ToInt32(szData);
				j++;
				
				
				szVar		= szArray[1][j];
				szDescribe 	= szArray[2][j];
				if( szVar == string.Empty &&  szDescribe == string.Empty)
				{
					j++;
				}
				
				if(j > szArray[1].Length)
				{
					continue;
				}
				
			
				szData	= szArray[i][j];
				element.m_1contribute = Convert.ToInt32(szData);
				j++;
				
				
				szVar		= szArray[1][j];
				szDescribe 	= szArray[2][j];
				if( szVar == string.Empty &&  szDescribe == string.Empty)
				{
					j++;
				}
				
				if(j > szArray[1].Length)
				{
					continue;
				}
				
			
				szData	= szArray[i][j];
				element.m_2rate = Convert.ToInt32(szData);
				j++;
				
				
				szVar		= szArray[1][j];
				szDescribe 	= szArray[2][j];
				if( szVar == string.Empty &&  szDescribe == string.Empty)
				{
					j++;
				}
				
				if(j > szArray[1].Length)
				{
					continue;
				}
				
			
				szData	= szArray[i][j];
				element.m_2gift = Convert.ToInt32(szData);
				j++;
				
				
				szVar		= szArray[1][j];
				szDescribe 	= szArray[2][j];
				if( szVar == string.Empty &&  szDescribe == string.Empty)
				{
					j++;
				}
				
				if(j > szArray[1].Length)
				{
					continue;
				}
				
			
				szData	= szArray[i][j];
				element.m_2contribute = Convert.ToInt32(szData);
				j++;
				
				
				szVar		= szArray[1][j];
				szDescribe 	= szArray[2][j];
				if( szVar == string.Empty &&  szDescribe == string.Empty)
				{
					j++;
				}
				
				if(j > szArray[1].Length)
				{
					continue;
				}
				
			
				szData	= szArray[i][j];
				element.m_3rate = Convert.ToInt32(szData);
				j++;
				
				
				szVar		= szArray[1][j];
				szDescribe 	= szArray[2][j];
				if( szVar == string.Empty &&  szDescribe == string.Empty)
				{
					j++;
				}
				
				if(j > szArray[1].Length)
				{
					continue;
				}
				
			
				szData	= szArray[i][j];
				element.m_3gift = Convert.ToInt32(szData);
				j++;
				
				
				szVar		= szArray[1][j];
				szDescribe 	= szArray[2][j];
				if( szVar == string.Empty &&  szDescribe == string.Empty)
				{
					j++;
				}
				
				if(j > szArray[1].Length)
				{
					continue;
				}
				
			
				szData	= szArray[i][j];
				element.m_3contribute = Convert.ToInt32(szData);
				j++;
				
				
				szVar		= szArray[1][j];
				szDescribe 	= szArray[2][j];
				if( szVar == string.Empty &&  szDescribe == string.Empty)
				{
					j++;
				}
				
				if(j > szArray[1].Length)
				{
					continue;
				}
				
			
				szData	= szArray[i][j];
				element.m_10rate = Convert.ToInt32(szData);
				j++;
				
				
				szVar		= szArray[1][j];
				szDescribe 	= szArray[2][j];
				if( szVar == string.Empty &&  szDescribe == string.Empty)
				{
					j++;
				}
				
				if(j > szArray[1].Length)
				{
					continue;
				}
				
			
				szData	= szArray[i][j];
				element.m_10gift = Convert.ToInt32(szData);
				j++;
				
				
				szVar		= szArray[1][j];
				szDescribe 	= szArray[2][j];
				if( szVar == string.Empty &&  szDescribe == string.Empty)
				{
					j++;
				}
				
				if(j > szArray[1].Length)
				{
					continue;
				}
				
			
				szData	= szArray[i][j];
				element.m_10contribute = Convert.ToInt32(szData);
				j++;
				
				
				// A repeated level logs an error and ends the load at this row. The first row for
				// that level is kept, and later rows are not read.
				if(!( _addItem( element.m_lv, element )))
				{
					break;
				}
			
		    }
		    catch( FormatException e1 )
		    {
		        // A malformed cell is logged with its column header, row index, text and
		        // description, and then parsing stops. Rows before it stay in the table.
		        string strEx1;
		    	string szRow		= szArray[i][j];
				String	szVar		= szArray[1][j];
				String	szChange	= szArray[2][j];
				strEx1 = "error:table[UnionSacred]row["+szVar+"] line["+i+
				    "] data["+szRow+"] change["+szChange+"]error!";
				UnityEngine.Debug.LogError(strEx1);
		        strEx1 = e1.Message;
		        break;
		    }
	        if (m_Data.Count == 0)
	        {
	        	string szError = "error:table[UnionSacred size =0 error!";
				UnityEngine.Debug.LogError(szError);
				return;
	        }
		}
	}

	
	
	
	/// <summary>
	/// Keeps the existing element and returns false when the level is already stored. Otherwise it
	/// inserts the element and returns true.
	/// </summary>
	private bool _addItem(int lv,CData_UnionSacred_Element element)
	{
		
		if(m_Data.ContainsKey(lv))
		{
		    string	szError;
			szError = "error:table[UnionSacred]lv["+lv+"] repeat error!";
			UnityEngine.Debug.LogError(szError);
			return false;
		}
		 
		
		m_Data[lv] = element;
		
		return true;
	}

	/// <summary>
	/// Returns the live dictionary, so a caller that modifies it changes the shared table.
	/// </summary>
	public Dictionary< int,CData_UnionSacred_Element> GetAll()
	{
		return m_Data ;
	}

	/// <summary>
	/// An unknown level gives a new element with m_bError still true and every field 0, never null,
	/// and it is not stored. Check GetError before using the values.
	/// </summary>
	public CData_UnionSacred_Element GetValue_Bylv(int lv)
	{
		
		
		if(m_Data.ContainsKey(lv))
		{
			return m_Data[lv];
		}
		 
		
		return new CData_UnionSacred_Element();
	}

	 
	
	/// <summary>
	/// Reads elements back to back until the position reaches the packet size. A repeated level is
	/// logged and skipped while reading continues, and m_Data is not cleared first.
	/// </summary>
	public override void LoadData( byte[] bytes )
	{
		Packet sPack = new Packet(bytes);
		while( sPack.Position < sPack.Size )
		{
			CData_UnionSacred_Element element = new CData_UnionSacred_Element();
			element.SetError(false);
			element.UnSerialize( sPack );
			_addItem(element.m_lv,element);
		}
	}
	 
	
	/// <summary>
	/// Writes elements one after another with no count, in dictionary enumeration order.
	/// LoadData(byte[]) accepts any order because each element carries its own m_lv key.
	/// </summary>
	public override void Serialize(ref Packet sPack)
	{
		foreach( KeyValuePair< int, CData_UnionSacred_Element > item in m_Data )
		{
			item.Value.Serialize(ref sPack);
		}
	}
	 
	
}

/*
 * Loads union match reward rows from a text table or from a binary packet into a singleton lookup
 * keyed first by match type and then by rank. Init clears the table and hands LoadData to
 * ConfFact.ReqConf. The text loader parses each data row column by column into a
 * CData_UnionMatchReward_Element, and _addItem files it while rejecting a repeated type and rank
 * pair. Serialize writes every stored element in the same field order that LoadData(byte[]) reads.
 * When a key is missing, the lookups return fresh empty objects instead of null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.IO;

/// <summary>
/// One reward row. The field order in UnSerialize and Serialize defines the binary layout, so
/// adding or moving a field means changing both methods together.
/// </summary>
public class CData_UnionMatchReward_Element
{
    public int    m_MatchType;	// 联盟赛类型
    public int    m_Rank;	// 排名
    public int    m_RewardDiamond;	// 私人宝石
    public int    m_RewardMoney51;	// 私人黄金
    public int[]  m_RewardItem1;	// 恶魔祭坛
    public int[]  m_RewardItem2;	// 父神祭坛
    public int[]  m_RewardItem3;	// 遗迹祭坛
    public string m_EmailTitle;	// 邮件标题
    public string m_EmailDoc;	// 邮件内容
    public int    m_Time;	// 保存天数

	/// <summary>
	/// Starts true so that a default-constructed element, such as the one a failed lookup returns,
	/// reads as an error. Both loaders clear it on each element they build.
	/// </summary>
	public bool m_bError = true;
	public bool GetError() { return m_bError; }
	public void SetError(bool bError) { m_bError = bError; }

	/// <summary>
	/// Reads fields in exactly the order Serialize writes them. LoadData(byte[]) relies on each
	/// call moving the packet position past one whole element, so a wrong order shifts every later
	/// field and element.
	/// </summary>
	public void UnSerialize( Packet sPack )
	{
		m_MatchType = sPack.GetInt();
		m_Rank = sPack.GetInt();
		m_RewardDiamond = sPack.GetInt();
		m_RewardMoney51 = sPack.GetInt();
		m_RewardItem1 = sPack.GetIntAry1();
		m_RewardItem2 = sPack.GetIntAry1();
		m_RewardItem3 = sPack.GetIntAry1();
		m_EmailTitle = sPack.GetString();
		m_EmailDoc = sPack.GetString();
		m_Time = sPack.GetInt();
	}
	 
	
	public void Serialize( ref Packet sPack )
	{
		sPack.PutInt(m_MatchType);
		sPack.PutInt(m_Rank);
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

public class CData_UnionMatchReward : CData_VirBase
{
	static private CData_UnionMatchReward m_Instance = null;
	/// <summary>
	/// The outer key is m_MatchType and the inner key is m_Rank, so each pair holds at most one
	/// element.
	/// </summary>
	private Dictionary< int, Dictionary< int, CData_UnionMatchReward_Element > > m_Data = new Dictionary< int, Dictionary< int, CData_UnionMatchReward_Element > >();
	 
	public CData_UnionMatchReward()
	{
		
	}

	public static CData_UnionMatchReward GetInstance()
	{
		if( m_Instance == null )
		{
			m_Instance = new CData_UnionMatchReward();
		}
		return m_Instance;
	}
	 
	/// <summary>
	/// Empties the table before requesting the config file, so rows from an earlier load do not mix
	/// with the new ones. The file's contents come back through LoadData.
	/// </summary>
	public void Init()
	{
		m_Data.Clear();
		ConfFact.ReqConf( "UnionMatchReward.unity3d", GetInstance().LoadData );
	}
	 
	
	public override void LoadData( string szText )
	{
		// Rows below 3 are not loaded as data. Rows 1 and 2 are read below as per-column name and
		// description headers.
		string[][] szArray = SystemTextManager.GetTableArray(szText);
		
		for(int i = 3; i < szArray.Length; i++)
		{
			// A row whose first cell is only a newline is treated as blank and skipped.
			if(szArray[i][0].Equals("\n"))
			{
				continue;
			}
			CData_UnionMatchReward_Element element = new CData_UnionMatchReward_Element();
			element.SetError(false);
			int j = 0;
			try
			{
				// Before each field, a column whose name and description headers are both empty is
				// skipped, and only one such column is skipped per field. Example: if column 0 has
				// empty headers, j becomes 1, m_MatchType is read from column 1, and every later
				// field shifts one column right.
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
                // Only this first field has newline characters removed before conversion. The
                // later numeric cells are converted as they are.
                szData		= szData.Replace("\n","");
				// Convert.ToInt32 throws FormatException for empty or non-numeric text, and the
				// catch below reports it.
				element.m_MatchType = Convert.ToInt32(szData);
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
				element.m_Rank = Convert.ToInt32(szData);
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
				element.m_RewardDiamond = Convert.ToInt32(szData);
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
				element.m_RewardMoney51 = Convert.ToInt32(szData);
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
				// Reward item cells are split on ';' and the pieces are passed to
				// SystemOperation.StringToIntArr to build the int array.
				element.m_RewardItem1 = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(szData,';'));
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
				element.m_RewardItem2 = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(szData,';'));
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
				element.m_RewardItem3 = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(szData,';'));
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
				// Title and body text are stored as read, with no conversion.
				element.m_EmailTitle = szData;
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
				element.m_EmailDoc = szData;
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
				element.m_Time = Convert.ToInt32(szData);
				j++;
				
				
				// A repeated type and rank pair stops the whole load at this row, so later rows
				// are not read. The first row with that pair stays in the table.
				if(!( _addItem( element.m_MatchType, element.m_Rank, element )))
				{
					break;
				}
			
		    }
		    catch( FormatException e1 )
		    {
		        // A malformed cell is reported with its column header name, the row index, the
		        // cell text and the description, and then loading stops. Rows already added stay
		        // in the table. Other exception types are not caught here.
		        string strEx1;
		    	string szRow		= szArray[i][j];
				String	szVar		= szArray[1][j];
				String	szChange	= szArray[2][j];
				strEx1 = "error:table[UnionMatchReward]row["+szVar+"] line["+i+
				    "] data["+szRow+"] change["+szChange+"]error!";
				UnityEngine.Debug.LogError(strEx1);
		        strEx1 = e1.Message;
		        break;
		    }
	        if (m_Data.Count == 0)
	        {
	        	string szError = "error:table[UnionMatchReward size =0 error!";
				UnityEngine.Debug.LogError(szError);
				return;
	        }
		}
	}

	
	
	
	/// <summary>
	/// Creates the inner rank dictionary the first time a match type is used. When the rank already
	/// exists under that type, it logs, replaces nothing and returns false.
	/// </summary>
	private bool _addItem(int MatchType,int Rank,CData_UnionMatchReward_Element element)
	{
		if(m_Data.ContainsKey(MatchType))
		{
			Dictionary< int, CData_UnionMatchReward_Element >	tmpDic;
			tmpDic = m_Data[MatchType];
			if(tmpDic.ContainsKey(Rank))
			{
				string	szError;
				szError = "error:table[UnionMatchReward]MatchType["+MatchType+"]Rank["+Rank+"] repeat error!";
				UnityEngine.Debug.LogError(szError);
				return false;
			}
		}
		else
		{
				m_Data[MatchType] =  new Dictionary<int,CData_UnionMatchReward_Element>();


		}
		m_Data[MatchType][Rank] = element;
		 
		return true;
	}

	/// <summary>
	/// Returns the live table, not a copy, so a caller's changes alter what every lookup sees.
	/// </summary>
	public Dictionary< int,Dictionary< int, CData_UnionMatchReward_Element >> GetAll()
	{
		return m_Data ;
	}

	/// <summary>
	/// A missing type or rank yields a new element whose m_bError is still true and whose fields
	/// are zero or null. Callers should check GetError instead of testing for null.
	/// </summary>
	public CData_UnionMatchReward_Element GetValue_ByMatchTypeAndRank(int MatchType,int Rank)
	{
		
		if(m_Data.ContainsKey(MatchType))
		{
			Dictionary< int, CData_UnionMatchReward_Element >	tmpDic;
			tmpDic = m_Data[MatchType];
			if(tmpDic.ContainsKey(Rank))
			{
				return tmpDic[Rank];
			}
		}
		
		return new CData_UnionMatchReward_Element();
	}
	/// <summary>
	/// A missing match type yields a new empty dictionary that is not stored, so adding to it has
	/// no effect on m_Data.
	/// </summary>
	public Dictionary< int, CData_UnionMatchReward_Element > GetValue_ByMatchType(int MatchType)
	{
		
		if(m_Data.ContainsKey(MatchType))
		{
			return m_Data[MatchType];
		}

		return new Dictionary<int,CData_UnionMatchReward_Element>();
	}

	 
	
	/// <summary>
	/// Reads elements back to back until the packet position reaches its size, since no count is
	/// stored. Unlike the text loader, a repeated key is logged and skipped while reading
	/// continues. m_Data is not cleared here.
	/// </summary>
	public override void LoadData( byte[] bytes )
	{
		Packet sPack = new Packet(bytes);
		while( sPack.Position < sPack.Size )
		{
			CData_UnionMatchReward_Element element = new CData_UnionMatchReward_Element();
			element.SetError(false);
			element.UnSerialize( sPack );
			_addItem(element.m_MatchType,element.m_Rank,element);
		}
	}
	 
	
	/// <summary>
	/// Writes each element with no count or separator and relies on LoadData(byte[]) reading to the
	/// end of the buffer. Elements come out in dictionary enumeration order, which does not matter
	/// on reading because each element carries its own keys.
	/// </summary>
	public override void Serialize(ref Packet sPack)
	{
		foreach( KeyValuePair< int, Dictionary< int, CData_UnionMatchReward_Element > > item in m_Data )
		{
			foreach( KeyValuePair< int, CData_UnionMatchReward_Element > item1 in item.Value )
			{
				item1.Value.Serialize(ref sPack);
			}
		}
	}
	 
	
}

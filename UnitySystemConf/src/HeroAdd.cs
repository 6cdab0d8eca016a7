/*
 * Loads the hero upgrade cost table into an ID-keyed dictionary held by a lazily created
 * singleton. Init clears the dictionary and requests the HeroAdd.unity3d asset with LoadData as
 * the callback. The text overload parses table cells column by column. The byte overload reads
 * CData_HeroAdd_Element records from a Packet until the packet is exhausted. Serialize writes the
 * records back in dictionary order, and lookups go through GetAll or GetValue_ByID.
 */
using System;
using System.Collections.Generic;

public class CData_HeroAdd_Element
{

	public int                m_ID;	
	public String			m_Name;	
	public int				m_QualityLv;			//英雄品级(0~3)
															// HERO_COMMON = 0,    //白
															// HERO_RARE = 1,        //绿
															// HERO_EPIC = 2,        //蓝
															// HERO_LEGEND = 3,    //紫
															// HERO_EX = 4,        //橙
	public int				m_CostItemID1;			//消耗的物品类型 1 金币 2 铜钱 3兑换点数 20000以上为物品							
	public int				m_CostItemNum1;			//消耗物品个数
	public int				m_MoneyID;				//消耗物品 物品 1 金币 2 铜钱 3兑换点数 20000以上为物品
	public int				m_Money;				//消耗物品个数
	public int				m_HeroItemID;			//英雄升级需要的进阶石ID(物品ID),升级到100不需要
	public int 				m_Remedy;				//每次补偿的道具ID

	public bool m_bError = true;

    public CData_HeroAdd_Element()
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
		m_ID = sPack.GetInt();
		// The name read from the packet is replaced by its CLanguage.getLanStr result, and
		// Serialize writes that replaced text back.
		m_Name = sPack.GetString(); m_Name = CLanguage.getLanStr(m_Name); 

		m_QualityLv = sPack.GetInt(); 

		m_CostItemID1 = sPack.GetInt();

		m_CostItemNum1 = sPack.GetInt();

		m_MoneyID = sPack.GetInt();

		m_Money = sPack.GetInt();

		m_HeroItemID = sPack.GetInt();

		m_Remedy = sPack.GetInt();

	}

	/// <summary>
	/// Field order must match UnSerialize exactly. Records are written back to back with nothing
	/// between them.
	/// </summary>
	public void Serialize(ref Packet sPack)
	{
		sPack.PutInt(m_ID);
		sPack.PutStringNoZeroEnd(m_Name);

		sPack.PutInt(m_QualityLv);

		sPack.PutInt(m_CostItemID1);

		sPack.PutInt(m_CostItemNum1);

		sPack.PutInt(m_MoneyID);

		sPack.PutInt(m_Money);

		sPack.PutInt(m_HeroItemID);

		sPack.PutInt(m_Remedy);

	}
	
}

public class CData_HeroAdd : CData_VirBase
{
    private static CData_HeroAdd m_Instance;
	
	private  Dictionary<int, CData_HeroAdd_Element> m_Data = new Dictionary<int, CData_HeroAdd_Element>();


    public CData_HeroAdd()
    {

    }


    public static CData_HeroAdd GetInstance()
    {
        if(m_Instance == null)
            m_Instance = new CData_HeroAdd();

        return m_Instance;
    }

   	/// <summary>
   	/// Clears first, so a repeated Init does not collide in _addItem with IDs from an earlier load.
   	/// </summary>
   	public void  Init() 
	{
		m_Data.Clear();
		ConfFact.ReqConf("HeroAdd.unity3d", GetInstance().LoadData);
	}
	
	
	public override void LoadData(string szText)
	{
		string[][] szValue  = SystemTextManager.GetTableArray(szText);
		
		
		// Rows 0 to 2 are headers: row 1 holds column types and row 2 holds descriptions, which
		// decide the blank-column skips. Data starts at row 3.
		for(int i = 3; i < szValue.Length ; i++)
		{		
			//防止空的一行被加入表中
			if ( szValue[i][0].Equals("\n") )
				continue;
		
			CData_HeroAdd_Element newElement = new CData_HeroAdd_Element();
			newElement.SetError(false);
			
			int cur = 0;
			try
			{
				string Type0 = szValue[1][cur];
				string Desc0 = szValue[2][cur];
			
				// A column whose type and description are both empty is skipped once before each
				// field. For example, if column 0 is blank, cur moves to 1, the ID comes from
				// column 1, and the name from column 2.
				if( Type0 == string.Empty && Desc0 == string.Empty)
				{
					cur++;
				}
				
				if( cur > szValue[1].Length)
				{
					continue;
				}
						
				String text = szValue[i][cur];
				// Only the ID cell has newlines stripped. The other cells go to Convert.ToInt32 or
				// getLanStr exactly as read.
				text = text.Replace("\n", string.Empty);
				newElement.m_ID = System.Convert.ToInt32(text); 
				cur++;
				
				Type0 = szValue[1][cur];
				Desc0 = szValue[2][cur];
			
				if( Type0 == string.Empty && Desc0 == string.Empty)
				{
					cur++;
				}
				
				if( cur > szValue[1].Length)
				{
					continue;
				}
						
				text = szValue[i][cur];
				newElement.m_Name = CLanguage.getLanStr(text); 
				cur++;
				
				Type0 = szValue[1][cur];
				Desc0 = szValue[2][cur];
			
				if( Type0 == string.Empty && Desc0 == string.Empty)
				{
					cur++;
				}
				
				if( cur > szValue[1].Length)
				{
					continue;
				}
						
				text = szValue[i][cur];
				newElement.m_QualityLv = System.Convert.ToInt32(text); 
				cur++;
				
				Type0 = szValue[1][cur];
				Desc0 = szValue[2][cur];
			
				if( Type0 == string.Empty && Desc0 == string.Empty)
				{
					cur++;
				}
				
				if( cur > szValue[1].Length)
				{
					continue;
				}
						
				text = szValue[i][cur];
				newElement.m_CostItemID1 = System.Convert.ToInt32(text); 
				cur++;
				
				Type0 = szValue[1][cur];
				Desc0 = szValue[2][cur];
			
				if( Type0 == string.Empty && Desc0 == string.Empty)
				{
					cur++;
				}
				
				if( cur > szValue[1].Length)
				{
					continue;
				}
						
				text = szValue[i][cur];
				newElement.m_CostItemNum1 = System.Convert.ToInt32(text); 
				cur++;
				
				Type0 = szValue[1][cur];
				Desc0 = szValue[2][cur];
			
				if( Type0 == string.Empty && Desc0 == string.Empty)
				{
					cur++;
				}
				
				if( cur > szValue[1].Length)
				{
					continue;
				}
						
				text = szValue[i][cur];
				newElement.m_MoneyID = System.Convert.ToInt32(text); 
				cur++;
				
				Type0 = szValue[1][cur];
				Desc0 = szValue[2][cur];
			
				if( Type0 == string.Empty && Desc0 == string.Empty)
				{
					cur++;
				}
				
				if( cur > szValue[1].Length)
				{
					continue;
				}
						
				text = szValue[i][cur];
				newElement.m_Money = System.Convert.ToInt32(text); 
				cur++;
				
				Type0 = szValue[1][cur];
				Desc0 = szValue[2][cur];
			
				if( Type0 == string.Empty && Desc0 == string.Empty)
				{
					cur++;
				}
				
				if( cur > szValue[1].Length)
				{
					continue;
				}
						
				text = szValue[i][cur];
				newElement.m_HeroItemID = System.Convert.ToInt32(text); 
				cur++;
				
				Type0 = szValue[1][cur];
				Desc0 = szValue[2][cur];
			
				if( Type0 == string.Empty && Desc0 == string.Empty)
				{
					cur++;
				}
				
				if( cur > szValue[1].Length)
				{
					continue;
				}
						
				text = szValue[i][cur];
				newElement.m_Remedy = System.Convert.ToInt32(text); 
				cur++;

				// Looks past m_Remedy for a trailing blank column. The row is added only when cur
				// stays within the header width.
				Type0 = szValue[1][cur];
				Desc0 = szValue[2][cur];
			
				if( Type0 == string.Empty && Desc0 == string.Empty)
				{
					cur++;
				}
				if( cur > szValue[1].Length)
				{
					continue;
				}
			
			
				// A duplicate ID stops the whole text load, so the rows after it are never read.
				if(!_addItem(newElement.m_ID, newElement))
					break;
				
			}
			catch(System.FormatException e)
			{
				// A non-numeric cell logs the row index, the failing cell and its header texts,
				// then stops loading all later rows.
				string szLogText;
				
				string type = szValue[i][cur];
				string name = szValue[1][cur];
				string text = szValue[2][cur];		
				
				szLogText = "error:table[HeroAdd]row[" + name + "] line[" + i + "] data[" + type + "] change[" + text + "]error!";
				UnityEngine.Debug.LogError(szLogText); 
				szLogText = e.Message;
				break;
			}
			
			if(m_Data.Count == 0)
			{
				string szLogText = "error:table[HeroAdd size =0 error!";
				UnityEngine.Debug.LogError(szLogText); 
				
				return;
			}

		}
	}
	
	
	/// <summary>
	/// Keeps the first element for an ID and rejects later ones with a log. LoadData(string) stops
	/// on a rejection, while LoadData(byte[]) ignores it and continues.
	/// </summary>
	private bool _addItem(int ID, CData_HeroAdd_Element element)
	{
		if(m_Data.ContainsKey(ID))
		{
			string szLogText = "error:table[HeroAdd]ID["+ID + "] repeat error!";
			UnityEngine.Debug.LogError(szLogText); 

			return false;
		}
		
		
		m_Data[ID] = element;
		
		return true;
	}
	
		 
	
	/// <summary>
	/// Returns the live dictionary, so a caller's changes alter the loaded table.
	/// </summary>
	public Dictionary< int,CData_HeroAdd_Element > GetAll()
	{
		return m_Data;
	}
	
	
	/// <summary>
	/// A missing ID yields a new element whose m_bError is still true, so callers test GetError()
	/// rather than null.
	/// </summary>
	public CData_HeroAdd_Element GetValue_ByID(int ID)
	{
		if(m_Data.ContainsKey(ID))
		{
			return m_Data[ID];
		}
		
		
		return new CData_HeroAdd_Element( );
	}

	/// <summary>
	/// Each element consumes the bytes its UnSerialize reads. Loading continues until Position
	/// reaches Size.
	/// </summary>
	public override void LoadData(byte[] bytes)
	{
		Packet pack = new Packet(bytes);
		
		while( pack.Position < pack.Size )
		{
			CData_HeroAdd_Element newElement = new CData_HeroAdd_Element( );
			newElement.SetError(false);
			
			newElement.UnSerialize(pack);
			_addItem(newElement.m_ID, newElement);
			
		}
	}
	
	/// <summary>
	/// The output holds no record count. LoadData(byte[]) finds the end by packet size instead.
	/// </summary>
	public override void Serialize(ref Packet sPack)
	{
		foreach( KeyValuePair<int,CData_HeroAdd_Element> pair in m_Data )
		{
			pair.Value.Serialize(ref sPack);
		}
	}
	
}

/*
 * Loads reward rows keyed by two integers, Type and Value, into a nested singleton dictionary: the
 * outer key is Type and each inner dictionary maps Value to its element. Text rows are parsed in
 * LoadData(string) and binary records in LoadData(byte[]). Both insert through _addItem, which
 * creates an inner dictionary the first time a Type appears and refuses a repeated Type and Value
 * pair. Serialize flattens the nesting into a plain run of records, and the binary loader rebuilds
 * it from each record's own keys.
 */
using System.Collections.Generic;
using UnityEngine;
using System;


/// <summary>
/// Element for one Type/Value pair; a true m_bError marks the placeholder from
/// GetValue_ByTypeAndValue, since the loaders set it false.
/// </summary>
public class CData_HolidayReward_Element
{	
	public int m_Type;
	public int m_Value;
	public int m_FreeRewardDiamond;
	public int[] m_FreeReward1;
	public int[] m_FreeReward2;
	public int m_MaxNum;
	public int m_Index;
	public string m_Dis;

	public bool m_bError = true;
	public CData_HolidayReward_Element()
	{}		
	public bool GetError()
	{
		return m_bError;
	}	
	public void SetError(bool bError)
	{
		m_bError = bError;
	}
    /// <summary>
    /// m_Dis is read without getLanStr; field order must match Serialize.
    /// </summary>
    public void UnSerialize(Packet sPack)
	{
		m_Type = sPack.GetInt();
		m_Value = sPack.GetInt();
		m_FreeRewardDiamond = sPack.GetInt();
		m_FreeReward1 = sPack.GetIntAry1();
		m_FreeReward2 = sPack.GetIntAry1();
		m_MaxNum = sPack.GetInt();
		m_Index = sPack.GetInt();
		m_Dis = sPack.GetString();

	}
	public void Serialize(ref Packet sPack)
	{ 
		sPack.PutInt(m_Type);
		sPack.PutInt(m_Value);
		sPack.PutInt(m_FreeRewardDiamond);
		sPack.PutIntAry1(m_FreeReward1);
		sPack.PutIntAry1(m_FreeReward2);
		sPack.PutInt(m_MaxNum);
		sPack.PutInt(m_Index);
		sPack.PutStringNoZeroEnd(m_Dis);

	}
}

public class CData_HolidayReward:CData_VirBase
{

	private static CData_HolidayReward m_Instance ;

    /// <summary>
    /// Example: rows (Type 1, Value 10), (1, 20) and (2, 10) give m_Data[1] with keys 10 and 20 and
    /// m_Data[2] with key 10; the same Value may recur under different Types.
    /// </summary>
    private Dictionary<int,Dictionary<int,CData_HolidayReward_Element>> m_Data;	//存储所有数据 用Type和Value做key

	public  CData_HolidayReward()
	{
        m_Data = new Dictionary<int, Dictionary<int, CData_HolidayReward_Element>>();
	}
	
	public static CData_HolidayReward GetInstance()
	{ 
		if (m_Instance == null)
        {
			m_Instance = new CData_HolidayReward();
		}
		return m_Instance;
	}

	public void Init()
	{
		// Clearing drops every inner dictionary, so a reload starts with no pairs to collide with.
		m_Data.Clear();

        ConfFact.ReqConf("HolidayReward.unity3d", GetInstance().LoadData);//二进制
		
	}
	public override  void LoadData(string szText)
	{
		
        string[][] szTable = SystemTextManager.GetTableArray(szText);
		// Rows 0 to 2 are header rows; row 1 gives formats and row 2 annotations for each column.
		for (int i = 3; i < szTable.Length; i++)
		{			
			if( szTable[i][0].Equals("\n") )
				continue;


			CData_HolidayReward_Element element = new CData_HolidayReward_Element();
			element.SetError(false);
			int j = 0;
			try
			{
				// Before each field, a column whose format and annotation are both empty is
				// skipped once, shifting later reads right by one.
				string szFormat = szTable[1][j];
				string szAnnotation = szTable[2][j];
				if( szFormat==string.Empty && szAnnotation==string.Empty )
					j++;
				if( j > szTable[1].Length )
					continue;
				
				string szData = szTable[i][j];
				szData = szData.Replace("\n", string.Empty);
				element.m_Type	 =	System.Convert.ToInt32(szData);
				++j;
				szFormat = szTable[1][j];
				szAnnotation = szTable[2][j];
				if( szFormat==string.Empty && szAnnotation==string.Empty )
					j++;
				if( j > szTable[1].Length )
					continue;
				
				szData = szTable[i][j];
				element.m_Value	 =	System.Convert.ToInt32(szData);
				++j;
				szFormat = szTable[1][j];
				szAnnotation = szTable[2][j];
				if( szFormat==string.Empty && szAnnotation==string.Empty )
					j++;
				if( j > szTable[1].Length )
					continue;
				
				szData = szTable[i][j];
				element.m_FreeRewardDiamond	 =	System.Convert.ToInt32(szData);
				++j;
				szFormat = szTable[1][j];
				szAnnotation = szTable[2][j];
				if( szFormat==string.Empty && szAnnotation==string.Empty )
					j++;
				if( j > szTable[1].Length )
					continue;
				
				szData = szTable[i][j];
				// Both reward arrays come from ';'-separated cells via OnGetStringArray and
				// StringToIntArr.
				element.m_FreeReward1	 =	SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(szData,';'));
				++j;
				szFormat = szTable[1][j];
				szAnnotation = szTable[2][j];
				if( szFormat==string.Empty && szAnnotation==string.Empty )
					j++;
				if( j > szTable[1].Length )
					continue;
				
				szData = szTable[i][j];
				element.m_FreeReward2	 =	SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(szData,';'));
				++j;
				szFormat = szTable[1][j];
				szAnnotation = szTable[2][j];
				if( szFormat==string.Empty && szAnnotation==string.Empty )
					j++;
				if( j > szTable[1].Length )
					continue;
				
				szData = szTable[i][j];
				element.m_MaxNum	 =	System.Convert.ToInt32(szData);
				++j;
				szFormat = szTable[1][j];
				szAnnotation = szTable[2][j];
				if( szFormat==string.Empty && szAnnotation==string.Empty )
					j++;
				if( j > szTable[1].Length )
					continue;
				
				szData = szTable[i][j];
				element.m_Index	 =	System.Convert.ToInt32(szData);
				++j;
				szFormat = szTable[1][j];
				szAnnotation = szTable[2][j];
				if( szFormat==string.Empty && szAnnotation==string.Empty )
					j++;
				if( j > szTable[1].Length )
					continue;
				
				szData = szTable[i][j];
				element.m_Dis	 =	szData;
				++j;
				// A repeated Type/Value pair stops the text load; a repeated Type alone is
				// accepted.
				if( !_addItem(element.m_Type,element.m_Value,element) )
				{
					break;	
				}
			}
			catch(FormatException ex)
			{
				// Only FormatException is handled: the log reports column j's format and
				// annotation with the row index and cell, and the load stops, keeping earlier
				// rows.
				string szError;
				string szData = szTable[i][j];
				string szFormat = szTable[1][j];
				string szAnnotation = szTable[2][j];
				szError = "error:table[HolidayReward]row["+szFormat+"] line["+i+"] data["+szData+"] change["+szAnnotation+"]error!";
				Debug.LogError(szError);
				szError = ex.Message;
				break;
			}
			if( m_Data.Count==0 )
			{
				string szError;
				szError = "error:table[HolidayReward size =0 error!";
				Debug.LogError(szError);		
				
				break;
			}
		}
		
	}
	
	/// <summary>
	/// Creates the inner dictionary on a Type's first use, so entries added through this method
	/// never leave a Type mapped to an empty dictionary; a repeated pair is logged and refused with
	/// false.
	/// </summary>
	private bool _addItem(int Type, int Value, CData_HolidayReward_Element element )
	{
		
		if (m_Data.ContainsKey(Type))
		{
			Dictionary<int,CData_HolidayReward_Element> subDict = m_Data[Type];
		    if( subDict.ContainsKey(Value) )
		    {
    			string szError;
			    szError = "error:table[HolidayReward]Type["+Type+"]Value["+Value+"] repeat error!";
			    Debug.LogError(szError);
			    return false;
		    }
        }
		else
		{
			m_Data[Type] = new Dictionary<int,CData_HolidayReward_Element>();
		}
		m_Data[Type][Value] = element;
		
		return true;
	}
	
	public Dictionary<int,Dictionary<int,CData_HolidayReward_Element>> GetAll()
	{
		return m_Data;
	}
    /// <summary>
    /// Never returns null: a missing Type, or a missing Value under an existing Type, yields a new
    /// element with m_bError true.
    /// </summary>
    public CData_HolidayReward_Element GetValue_ByTypeAndValue(int Type, int Value)
	{	
		if( m_Data.ContainsKey( Type ) )
        {
			Dictionary<int,CData_HolidayReward_Element> subDict = m_Data[Type];
	        if(  subDict.ContainsKey( Value )  )
	        {
			    return subDict[Value];
		    }
        }
	    return new CData_HolidayReward_Element();
	}
    /// <summary>
    /// Returns the live inner dictionary for a Type, or a new empty one that is not stored, so
    /// adding to that result does not change the table.
    /// </summary>
    public Dictionary<int,CData_HolidayReward_Element> GetValue_ByType(int Type)
	{	
		if( m_Data.ContainsKey( Type ) )
        {
			return m_Data[Type];
        }
	    return new Dictionary<int, CData_HolidayReward_Element>();
	}
    /// <summary>
    /// A repeated pair is logged and skipped; reading continues until Position reaches Size.
    /// </summary>
    public override void LoadData(byte[] bytes) 
    {
		Packet pk = new Packet(bytes);
		while( pk.Position < pk.Size )
		{
            CData_HolidayReward_Element element = new CData_HolidayReward_Element();
			element.SetError(false);
            element.UnSerialize(pk);
			_addItem(element.m_Type,element.m_Value,element);
		}
	}
    /// <summary>
    /// Outer then inner enumeration writes each element once with no grouping markers;
    /// LoadData(byte[]) regroups them by m_Type and m_Value.
    /// </summary>
    public override void Serialize(ref Packet sPack)
    {
        foreach( KeyValuePair<int , Dictionary<int,CData_HolidayReward_Element>> pairDict in m_Data )
        {
            foreach( KeyValuePair<int , CData_HolidayReward_Element> pair in pairDict.Value)
            {
                CData_HolidayReward_Element element =pair.Value;
                element.Serialize(ref sPack);
            }
        }
	}
}

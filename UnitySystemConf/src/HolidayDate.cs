/*
 * Loads a table keyed by an integer Type into a shared singleton dictionary. Each row holds a sort
 * value, start and end integers, two int arrays from ';'-separated cells, four strings passed
 * through CLanguage.getLanStr and one plain string. Text rows are parsed field by field in
 * LoadData(string) and binary records in LoadData(byte[]); both hand elements to _addItem, which
 * keeps the first element per Type. Serialize writes the same fields in the order UnSerialize
 * reads them, and Init clears the dictionary before requesting the data that refills it.
 */
using System.Collections.Generic;
using UnityEngine;
using System;


/// <summary>
/// Row element; the loaders set m_bError false, so the default true marks the placeholder from
/// GetValue_ByType.
/// </summary>
public class CData_HolidayDate_Element
{	
	public int m_Type;
	public int m_Sort;
	public int m_StartDate;
	public int m_EndDate;
	public int[] m_MoneyID;
	public int[] m_ActiveShopID;
	public string m_HolidayTitle;
	public string m_HolidayName;
	public string m_HolidayRewardDis;
	public string m_LableName;
	public string m_PicLogo;

	public bool m_bError = true;
	public CData_HolidayDate_Element()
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
    /// Two int arrays sit between the integers and the strings; the read order here and the write
    /// order in Serialize must change together, or every later field is misread.
    /// </summary>
    public void UnSerialize(Packet sPack)
	{
		m_Type = sPack.GetInt();
		m_Sort = sPack.GetInt();
		m_StartDate = sPack.GetInt();
		m_EndDate = sPack.GetInt();
		m_MoneyID = sPack.GetIntAry1();
		m_ActiveShopID = sPack.GetIntAry1();
		m_HolidayTitle = sPack.GetString();
		m_HolidayTitle = CLanguage.getLanStr(m_HolidayTitle);
		m_HolidayName = sPack.GetString();
		m_HolidayName = CLanguage.getLanStr(m_HolidayName);
		m_HolidayRewardDis = sPack.GetString();
		m_HolidayRewardDis = CLanguage.getLanStr(m_HolidayRewardDis);
		m_LableName = sPack.GetString();
		m_LableName = CLanguage.getLanStr(m_LableName);
		m_PicLogo = sPack.GetString();

	}
	/// <summary>
	/// m_PicLogo is written last and, unlike the four strings before it, is read back without
	/// getLanStr.
	/// </summary>
	public void Serialize(ref Packet sPack)
	{ 
		sPack.PutInt(m_Type);
		sPack.PutInt(m_Sort);
		sPack.PutInt(m_StartDate);
		sPack.PutInt(m_EndDate);
		sPack.PutIntAry1(m_MoneyID);
		sPack.PutIntAry1(m_ActiveShopID);
		sPack.PutStringNoZeroEnd(m_HolidayTitle);
		sPack.PutStringNoZeroEnd(m_HolidayName);
		sPack.PutStringNoZeroEnd(m_HolidayRewardDis);
		sPack.PutStringNoZeroEnd(m_LableName);
		sPack.PutStringNoZeroEnd(m_PicLogo);

	}
}

public class CData_HolidayDate:CData_VirBase
{

	private static CData_HolidayDate m_Instance ;

    private Dictionary<int,CData_HolidayDate_Element> m_Data;	//存储所有数据 用Type做key

	public  CData_HolidayDate()
	{
        m_Data = new Dictionary<int, CData_HolidayDate_Element>();
	}
	
	public static CData_HolidayDate GetInstance()
	{ 
		if (m_Instance == null)
        {
			m_Instance = new CData_HolidayDate();
		}
		return m_Instance;
	}

	public void Init()
	{
		m_Data.Clear();

        // The registered callback is the singleton's LoadData, so Init on another instance fills
        // GetInstance()'s table, not its own.
        ConfFact.ReqConf("HolidayDate.unity3d", GetInstance().LoadData);//二进制
		
	}
	public override  void LoadData(string szText)
	{
		
        string[][] szTable = SystemTextManager.GetTableArray(szText);
		// Starts at row 3: rows 1 and 2 carry each column's format and annotation, used for the
		// spacer check and the error message.
		for (int i = 3; i < szTable.Length; i++)
		{			
			if( szTable[i][0].Equals("\n") )
				continue;


			CData_HolidayDate_Element element = new CData_HolidayDate_Element();
			element.SetError(false);
			int j = 0;
			try
			{
				// Spacer rule, repeated before each field: if both header cells of column j are
				// empty, j advances once. For example, a blank column between Sort and StartDate
				// makes StartDate read from one column further right.
				string szFormat = szTable[1][j];
				string szAnnotation = szTable[2][j];
				if( szFormat==string.Empty && szAnnotation==string.Empty )
					j++;
				if( j > szTable[1].Length )
					continue;
				
				string szData = szTable[i][j];
				// Newlines are stripped only from the key cell before Convert.ToInt32.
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
				element.m_Sort	 =	System.Convert.ToInt32(szData);
				++j;
				szFormat = szTable[1][j];
				szAnnotation = szTable[2][j];
				if( szFormat==string.Empty && szAnnotation==string.Empty )
					j++;
				if( j > szTable[1].Length )
					continue;
				
				szData = szTable[i][j];
				// Start and end values are plain integers from Convert.ToInt32; no date parsing
				// happens here.
				element.m_StartDate	 =	System.Convert.ToInt32(szData);
				++j;
				szFormat = szTable[1][j];
				szAnnotation = szTable[2][j];
				if( szFormat==string.Empty && szAnnotation==string.Empty )
					j++;
				if( j > szTable[1].Length )
					continue;
				
				szData = szTable[i][j];
				element.m_EndDate	 =	System.Convert.ToInt32(szData);
				++j;
				szFormat = szTable[1][j];
				szAnnotation = szTable[2][j];
				if( szFormat==string.Empty && szAnnotation==string.Empty )
					j++;
				if( j > szTable[1].Length )
					continue;
				
				szData = szTable[i][j];
				// Each array cell goes through OnGetStringArray with ';' and then StringToIntArr.
				element.m_MoneyID	 =	SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(szData,';'));
				++j;
				szFormat = szTable[1][j];
				szAnnotation = szTable[2][j];
				if( szFormat==string.Empty && szAnnotation==string.Empty )
					j++;
				if( j > szTable[1].Length )
					continue;
				
				szData = szTable[i][j];
				element.m_ActiveShopID	 =	SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(szData,';'));
				++j;
				szFormat = szTable[1][j];
				szAnnotation = szTable[2][j];
				if( szFormat==string.Empty && szAnnotation==string.Empty )
					j++;
				if( j > szTable[1].Length )
					continue;
				
				szData = szTable[i][j];
				element.m_HolidayTitle	 =	CLanguage.getLanStr(szData);
				++j;
				szFormat = szTable[1][j];
				szAnnotation = szTable[2][j];
				if( szFormat==string.Empty && szAnnotation==string.Empty )
					j++;
				if( j > szTable[1].Length )
					continue;
				
				szData = szTable[i][j];
				element.m_HolidayName	 =	CLanguage.getLanStr(szData);
				++j;
				szFormat = szTable[1][j];
				szAnnotation = szTable[2][j];
				if( szFormat==string.Empty && szAnnotation==string.Empty )
					j++;
				if( j > szTable[1].Length )
					continue;
				
				szData = szTable[i][j];
				element.m_HolidayRewardDis	 =	CLanguage.getLanStr(szData);
				++j;
				szFormat = szTable[1][j];
				szAnnotation = szTable[2][j];
				if( szFormat==string.Empty && szAnnotation==string.Empty )
					j++;
				if( j > szTable[1].Length )
					continue;
				
				szData = szTable[i][j];
				element.m_LableName	 =	CLanguage.getLanStr(szData);
				++j;
				szFormat = szTable[1][j];
				szAnnotation = szTable[2][j];
				if( szFormat==string.Empty && szAnnotation==string.Empty )
					j++;
				if( j > szTable[1].Length )
					continue;
				
				szData = szTable[i][j];
				element.m_PicLogo	 =	szData;
				++j;
				// Type is the key, so a second row with the same Type stops the text load here.
				if( !_addItem(element.m_Type,element) )
				{
					break;	
				}
			}
			catch(FormatException ex)
			{
				string szError;
				// On FormatException the log names the format, row index, cell and annotation at
				// column j, and the loop breaks, keeping the rows stored so far.
				string szData = szTable[i][j];
				string szFormat = szTable[1][j];
				string szAnnotation = szTable[2][j];
				szError = "error:table[HolidayDate]row["+szFormat+"] line["+i+"] data["+szData+"] change["+szAnnotation+"]error!";
				Debug.LogError(szError);
				szError = ex.Message;
				break;
			}
			if( m_Data.Count==0 )
			{
				string szError;
				szError = "error:table[HolidayDate size =0 error!";
				Debug.LogError(szError);		
				
				break;
			}
		}
		
	}
	
	/// <summary>
	/// Refuses an existing Type with a logged error and false; the stored element is left
	/// unchanged.
	/// </summary>
	private bool _addItem(int Type,CData_HolidayDate_Element element )
	{
		if( m_Data.ContainsKey(Type) )
		{
			string szError;
			szError = "error:table[HolidayDate]Type["+Type+"] repeat error!";
			Debug.LogError(szError);
			return false;
		}
		m_Data[Type] = element;
		return true;
	}
	
	public Dictionary<int,CData_HolidayDate_Element> GetAll()
	{
		return m_Data;
	}
    /// <summary>
    /// Never null: an unknown Type returns a new, unstored element whose m_bError is true.
    /// </summary>
    public CData_HolidayDate_Element GetValue_ByType(int Type)
	{	
		if( m_Data.ContainsKey( Type ) )
		{
			return m_Data[Type];
		}
	    else
        {
		    return new CData_HolidayDate_Element();
        }
	}
    /// <summary>
    /// Reads records until Position reaches Size; a repeated Type is logged and skipped without
    /// ending the loop.
    /// </summary>
    public override void LoadData(byte[] bytes) 
    {
		Packet pk = new Packet(bytes);
		while( pk.Position < pk.Size )
		{
            CData_HolidayDate_Element element = new CData_HolidayDate_Element();
			element.SetError(false);
            element.UnSerialize(pk);
			_addItem(element.m_Type,element);
		}
	}
    /// <summary>
    /// Records are written in dictionary enumeration order, back to back, as LoadData(byte[])
    /// expects.
    /// </summary>
    public override void Serialize(ref Packet sPack)
    {
        foreach( KeyValuePair<int, CData_HolidayDate_Element> pair in m_Data )
        {
            CData_HolidayDate_Element element = pair.Value;
            element.Serialize(ref sPack);
        }
	}
}

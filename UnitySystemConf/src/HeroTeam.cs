/*
 * Loads a table keyed by HeroTeamID into a shared singleton dictionary. Each row holds a name and
 * a description passed through CLanguage.getLanStr, plus an int array parsed from a ';'-separated
 * cell. LoadData(string) parses text rows and LoadData(byte[]) reads packed records; both store
 * through _addItem, which refuses repeated IDs. Serialize writes records in the order UnSerialize
 * reads them.
 */
using System.Collections.Generic;
using UnityEngine;
using System;


/// <summary>
/// m_bError starts true and the loaders set it false, so the placeholder GetValue_ByHeroTeamID
/// returns for an unknown ID reports true.
/// </summary>
public class CData_HeroTeam_Element
{	
	public int m_HeroTeamID;
	public string m_TeamName;
	public string m_TeamDescript;
	public int[] m_HeroCfg;

	public bool m_bError = true;
	public CData_HeroTeam_Element()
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
    /// Order must match Serialize exactly; m_HeroCfg is read as one int-array item.
    /// </summary>
    public void UnSerialize(Packet sPack)
	{
		m_HeroTeamID = sPack.GetInt();
		m_TeamName = sPack.GetString();
		m_TeamName = CLanguage.getLanStr(m_TeamName);
		m_TeamDescript = sPack.GetString();
		m_TeamDescript = CLanguage.getLanStr(m_TeamDescript);
		m_HeroCfg = sPack.GetIntAry1();

	}
	public void Serialize(ref Packet sPack)
	{ 
		sPack.PutInt(m_HeroTeamID);
		sPack.PutStringNoZeroEnd(m_TeamName);
		sPack.PutStringNoZeroEnd(m_TeamDescript);
		sPack.PutIntAry1(m_HeroCfg);

	}
}

public class CData_HeroTeam:CData_VirBase
{

	private static CData_HeroTeam m_Instance ;

    private Dictionary<int,CData_HeroTeam_Element> m_Data;	//存储所有数据 用HeroTeamID做key

	public  CData_HeroTeam()
	{
        m_Data = new Dictionary<int, CData_HeroTeam_Element>();
	}
	
	public static CData_HeroTeam GetInstance()
	{ 
		if (m_Instance == null)
        {
			m_Instance = new CData_HeroTeam();
		}
		return m_Instance;
	}

	public void Init()
	{
		// Clearing before the request lets a reload store the same IDs again instead of failing as
		// repeats.
		m_Data.Clear();

        ConfFact.ReqConf("HeroTeam.unity3d", GetInstance().LoadData);//二进制
		
	}
	public override  void LoadData(string szText)
	{
		
        string[][] szTable = SystemTextManager.GetTableArray(szText);
		// Rows 0 to 2 are headers, with row 1 giving formats and row 2 annotations, so data rows
		// start at index 3.
		for (int i = 3; i < szTable.Length; i++)
		{			
			if( szTable[i][0].Equals("\n") )
				continue;


			CData_HeroTeam_Element element = new CData_HeroTeam_Element();
			element.SetError(false);
			int j = 0;
			try
			{
				string szFormat = szTable[1][j];
				string szAnnotation = szTable[2][j];
				// A column with empty format and annotation is a spacer and is skipped once before
				// each field, so one blank column shifts all later reads right by one.
				if( szFormat==string.Empty && szAnnotation==string.Empty )
					j++;
				if( j > szTable[1].Length )
					continue;
				
				string szData = szTable[i][j];
				szData = szData.Replace("\n", string.Empty);
				element.m_HeroTeamID	 =	System.Convert.ToInt32(szData);
				++j;
				szFormat = szTable[1][j];
				szAnnotation = szTable[2][j];
				if( szFormat==string.Empty && szAnnotation==string.Empty )
					j++;
				if( j > szTable[1].Length )
					continue;
				
				szData = szTable[i][j];
				element.m_TeamName	 =	CLanguage.getLanStr(szData);
				++j;
				szFormat = szTable[1][j];
				szAnnotation = szTable[2][j];
				if( szFormat==string.Empty && szAnnotation==string.Empty )
					j++;
				if( j > szTable[1].Length )
					continue;
				
				szData = szTable[i][j];
				element.m_TeamDescript	 =	CLanguage.getLanStr(szData);
				++j;
				szFormat = szTable[1][j];
				szAnnotation = szTable[2][j];
				if( szFormat==string.Empty && szAnnotation==string.Empty )
					j++;
				if( j > szTable[1].Length )
					continue;
				
				szData = szTable[i][j];
				// The cell is split via OnGetStringArray on ';' and converted with StringToIntArr.
				element.m_HeroCfg	 =	SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(szData,';'));
				++j;
				// A repeated HeroTeamID stops parsing; earlier rows remain stored.
				if( !_addItem(element.m_HeroTeamID,element) )
				{
					break;	
				}
			}
			catch(FormatException ex)
			{
				// A FormatException logs the failing column's header, row index, cell and
				// annotation, then stops the load with earlier rows kept; other exception types
				// are not caught.
				string szError;
				string szData = szTable[i][j];
				string szFormat = szTable[1][j];
				string szAnnotation = szTable[2][j];
				szError = "error:table[HeroTeam]row["+szFormat+"] line["+i+"] data["+szData+"] change["+szAnnotation+"]error!";
				Debug.LogError(szError);
				szError = ex.Message;
				break;
			}
			if( m_Data.Count==0 )
			{
				string szError;
				szError = "error:table[HeroTeam size =0 error!";
				Debug.LogError(szError);		
				
				break;
			}
		}
		
	}
	
	private bool _addItem(int HeroTeamID,CData_HeroTeam_Element element )
	{
		if( m_Data.ContainsKey(HeroTeamID) )
		{
			string szError;
			szError = "error:table[HeroTeam]HeroTeamID["+HeroTeamID+"] repeat error!";
			Debug.LogError(szError);
			return false;
		}
		m_Data[HeroTeamID] = element;
		return true;
	}
	
	public Dictionary<int,CData_HeroTeam_Element> GetAll()
	{
		return m_Data;
	}
    /// <summary>
    /// Unknown IDs get a fresh, unstored element with m_bError true, never null.
    /// </summary>
    public CData_HeroTeam_Element GetValue_ByHeroTeamID(int HeroTeamID)
	{	
		if( m_Data.ContainsKey( HeroTeamID ) )
		{
			return m_Data[HeroTeamID];
		}
	    else
        {
		    return new CData_HeroTeam_Element();
        }
	}
    /// <summary>
    /// Unlike the text path, a repeated ID here is logged and skipped while reading continues to
    /// the end of the packet.
    /// </summary>
    public override void LoadData(byte[] bytes) 
    {
		Packet pk = new Packet(bytes);
		while( pk.Position < pk.Size )
		{
            CData_HeroTeam_Element element = new CData_HeroTeam_Element();
			element.SetError(false);
            element.UnSerialize(pk);
			_addItem(element.m_HeroTeamID,element);
		}
	}
    public override void Serialize(ref Packet sPack)
    {
        foreach( KeyValuePair<int, CData_HeroTeam_Element> pair in m_Data )
        {
            CData_HeroTeam_Element element = pair.Value;
            element.Serialize(ref sPack);
        }
	}
}

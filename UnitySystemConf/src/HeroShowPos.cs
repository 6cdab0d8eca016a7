/*
 * Loads a configuration table into one shared dictionary keyed by integer ID. Each row holds a
 * name, a scale, two position numbers, a Vector3 coordinate, a rotation value and five strings.
 * Text input goes through LoadData(string) and binary input through LoadData(byte[]); both build
 * elements and store them through _addItem, which refuses repeated IDs. Serialize writes elements
 * in the order UnSerialize reads them. Lookups find nothing until Init has cleared the table and
 * the configuration it requests has been loaded.
 */
using System.Collections.Generic;
using UnityEngine;
using System;


/// <summary>
/// One table row. m_bError starts true and both loaders set it false before filling the fields, so
/// a true flag on an element from GetValue_ByID means the ID was absent.
/// </summary>
public class CData_HeroShowPos_Element
{	
	public int m_ID;
	public string m_Name;
	public float m_HeroScale;
	public int m_PosID;
	public int m_PosSort;
	public Vector3 m_PosCoordinate;
	public float m_RotationFix;
	public string m_MainPosAction;
	public string m_MainPosRandAction;
	public string m_FreePosAction;
	public string m_FreePosPressAction;
	public string m_HeroSound;

	public bool m_bError = true;
	public CData_HeroShowPos_Element()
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
    /// Reads the fields in exactly the order Serialize writes them; changing one method without the
    /// other shifts every later field of this and all following records. The name goes through
    /// CLanguage.getLanStr here just as in the text loader.
    /// </summary>
    public void UnSerialize(Packet sPack)
	{
		m_ID = sPack.GetInt();
		m_Name = sPack.GetString();
		m_Name = CLanguage.getLanStr(m_Name);
		m_HeroScale = sPack.GetFloat();
		m_PosID = sPack.GetInt();
		m_PosSort = sPack.GetInt();
		m_PosCoordinate = sPack.GetVector3();
		m_RotationFix = sPack.GetFloat();
		m_MainPosAction = sPack.GetString();
		m_MainPosRandAction = sPack.GetString();
		m_FreePosAction = sPack.GetString();
		m_FreePosPressAction = sPack.GetString();
		m_HeroSound = sPack.GetString();

	}
	/// <summary>
	/// Field order must stay the mirror of UnSerialize; strings are written with PutStringNoZeroEnd
	/// and read back with GetString.
	/// </summary>
	public void Serialize(ref Packet sPack)
	{ 
		sPack.PutInt(m_ID);
		sPack.PutStringNoZeroEnd(m_Name);
		sPack.PutFloat(m_HeroScale);
		sPack.PutInt(m_PosID);
		sPack.PutInt(m_PosSort);
		sPack.PutVector3(m_PosCoordinate);
		sPack.PutFloat(m_RotationFix);
		sPack.PutStringNoZeroEnd(m_MainPosAction);
		sPack.PutStringNoZeroEnd(m_MainPosRandAction);
		sPack.PutStringNoZeroEnd(m_FreePosAction);
		sPack.PutStringNoZeroEnd(m_FreePosPressAction);
		sPack.PutStringNoZeroEnd(m_HeroSound);

	}
}

public class CData_HeroShowPos:CData_VirBase
{

	private static CData_HeroShowPos m_Instance ;

    private Dictionary<int,CData_HeroShowPos_Element> m_Data;	//存储所有数据 用ID做key

	public  CData_HeroShowPos()
	{
        m_Data = new Dictionary<int, CData_HeroShowPos_Element>();
	}
	
	public static CData_HeroShowPos GetInstance()
	{ 
		if (m_Instance == null)
        {
			m_Instance = new CData_HeroShowPos();
		}
		return m_Instance;
	}

	public void Init()
	{
		// Clearing first means a second Init does not send every reloaded ID down the repeated-ID
		// path in _addItem, which would stop the text load at its first row.
		m_Data.Clear();

        // The callback is the singleton's LoadData, so rows land in GetInstance()'s dictionary
        // even when Init runs on another instance; which LoadData overload binds depends on
        // ReqConf's delegate type.
        ConfFact.ReqConf("HeroShowPos.unity3d", GetInstance().LoadData);//二进制
		
	}
	public override  void LoadData(string szText)
	{
		
        string[][] szTable = SystemTextManager.GetTableArray(szText);
		// Rows 0 to 2 are headers: row 1 holds each column's format and row 2 its annotation, both
		// quoted in the error message, so data starts at row 3.
		for (int i = 3; i < szTable.Length; i++)
		{			
			if( szTable[i][0].Equals("\n") )
				continue;


			CData_HeroShowPos_Element element = new CData_HeroShowPos_Element();
			element.SetError(false);
			int j = 0;
			try
			{
				// This check repeats before every field: a column whose format and annotation
				// cells are both empty counts as a spacer and j moves past it once. Example: with
				// column 0 blank in rows 1 and 2, the ID comes from column 1 and each later field
				// shifts right by one.
				string szFormat = szTable[1][j];
				string szAnnotation = szTable[2][j];
				if( szFormat==string.Empty && szAnnotation==string.Empty )
					j++;
				if( j > szTable[1].Length )
					continue;
				
				string szData = szTable[i][j];
				// Only the ID cell has newlines stripped; Convert.ToInt32 throws FormatException
				// on non-numeric text, which ends the whole load in the catch below.
				szData = szData.Replace("\n", string.Empty);
				element.m_ID	 =	System.Convert.ToInt32(szData);
				++j;
				szFormat = szTable[1][j];
				szAnnotation = szTable[2][j];
				if( szFormat==string.Empty && szAnnotation==string.Empty )
					j++;
				if( j > szTable[1].Length )
					continue;
				
				szData = szTable[i][j];
				element.m_Name	 =	CLanguage.getLanStr(szData);
				++j;
				szFormat = szTable[1][j];
				szAnnotation = szTable[2][j];
				if( szFormat==string.Empty && szAnnotation==string.Empty )
					j++;
				if( j > szTable[1].Length )
					continue;
				
				szData = szTable[i][j];
				// InvariantCulture fixes '.' as the decimal separator regardless of device locale,
				// so "1.25" always parses as 1.25.
				element.m_HeroScale	 =	float.Parse(szData, System.Globalization.CultureInfo.InvariantCulture);
				++j;
				szFormat = szTable[1][j];
				szAnnotation = szTable[2][j];
				if( szFormat==string.Empty && szAnnotation==string.Empty )
					j++;
				if( j > szTable[1].Length )
					continue;
				
				szData = szTable[i][j];
				element.m_PosID	 =	System.Convert.ToInt32(szData);
				++j;
				szFormat = szTable[1][j];
				szAnnotation = szTable[2][j];
				if( szFormat==string.Empty && szAnnotation==string.Empty )
					j++;
				if( j > szTable[1].Length )
					continue;
				
				szData = szTable[i][j];
				element.m_PosSort	 =	System.Convert.ToInt32(szData);
				++j;
				szFormat = szTable[1][j];
				szAnnotation = szTable[2][j];
				if( szFormat==string.Empty && szAnnotation==string.Empty )
					j++;
				if( j > szTable[1].Length )
					continue;
				
				szData = szTable[i][j];
				// The cell is handed to OnGetStringArray with ';' as separator, and the resulting
				// strings to StringToVector3.
				element.m_PosCoordinate	 =	SystemOperation.StringToVector3(SystemTextManager.OnGetStringArray(szData,';'));
				++j;
				szFormat = szTable[1][j];
				szAnnotation = szTable[2][j];
				if( szFormat==string.Empty && szAnnotation==string.Empty )
					j++;
				if( j > szTable[1].Length )
					continue;
				
				szData = szTable[i][j];
				element.m_RotationFix	 =	float.Parse(szData, System.Globalization.CultureInfo.InvariantCulture);
				++j;
				szFormat = szTable[1][j];
				szAnnotation = szTable[2][j];
				if( szFormat==string.Empty && szAnnotation==string.Empty )
					j++;
				if( j > szTable[1].Length )
					continue;
				
				szData = szTable[i][j];
				element.m_MainPosAction	 =	szData;
				++j;
				szFormat = szTable[1][j];
				szAnnotation = szTable[2][j];
				if( szFormat==string.Empty && szAnnotation==string.Empty )
					j++;
				if( j > szTable[1].Length )
					continue;
				
				szData = szTable[i][j];
				element.m_MainPosRandAction	 =	szData;
				++j;
				szFormat = szTable[1][j];
				szAnnotation = szTable[2][j];
				if( szFormat==string.Empty && szAnnotation==string.Empty )
					j++;
				if( j > szTable[1].Length )
					continue;
				
				szData = szTable[i][j];
				element.m_FreePosAction	 =	szData;
				++j;
				szFormat = szTable[1][j];
				szAnnotation = szTable[2][j];
				if( szFormat==string.Empty && szAnnotation==string.Empty )
					j++;
				if( j > szTable[1].Length )
					continue;
				
				szData = szTable[i][j];
				element.m_FreePosPressAction	 =	szData;
				++j;
				szFormat = szTable[1][j];
				szAnnotation = szTable[2][j];
				if( szFormat==string.Empty && szAnnotation==string.Empty )
					j++;
				if( j > szTable[1].Length )
					continue;
				
				szData = szTable[i][j];
				element.m_HeroSound	 =	szData;
				++j;
				// A repeated ID ends the text load at this row; rows already stored stay in
				// m_Data.
				if( !_addItem(element.m_ID,element) )
				{
					break;	
				}
			}
			catch(FormatException ex)
			{
				// Only FormatException is caught here: it logs the format header, row index, raw
				// cell and annotation of column j, then abandons the remaining rows while keeping
				// those already added. Any other exception leaves LoadData.
				string szError;
				string szData = szTable[i][j];
				string szFormat = szTable[1][j];
				string szAnnotation = szTable[2][j];
				szError = "error:table[HeroShowPos]row["+szFormat+"] line["+i+"] data["+szData+"] change["+szAnnotation+"]error!";
				Debug.LogError(szError);
				szError = ex.Message;
				break;
			}
			if( m_Data.Count==0 )
			{
				string szError;
				szError = "error:table[HeroShowPos size =0 error!";
				Debug.LogError(szError);		
				
				break;
			}
		}
		
	}
	
	/// <summary>
	/// The first element stored for an ID wins: a repeat is logged and refused with false, and the
	/// caller decides whether to stop.
	/// </summary>
	private bool _addItem(int ID,CData_HeroShowPos_Element element )
	{
		if( m_Data.ContainsKey(ID) )
		{
			string szError;
			szError = "error:table[HeroShowPos]ID["+ID+"] repeat error!";
			Debug.LogError(szError);
			return false;
		}
		m_Data[ID] = element;
		return true;
	}
	
	/// <summary>
	/// Returns the live dictionary, so a caller's changes alter the shared table.
	/// </summary>
	public Dictionary<int,CData_HeroShowPos_Element> GetAll()
	{
		return m_Data;
	}
    /// <summary>
    /// Never returns null: a missing ID yields a new element with default fields and m_bError true,
    /// which is not added to the table.
    /// </summary>
    public CData_HeroShowPos_Element GetValue_ByID(int ID)
	{	
		if( m_Data.ContainsKey( ID ) )
		{
			return m_Data[ID];
		}
	    else
        {
		    return new CData_HeroShowPos_Element();
        }
	}
    /// <summary>
    /// Reads records back to back until Position reaches Size. Unlike the text loader it ignores
    /// _addItem's result, so a repeated ID is logged and skipped while loading goes on.
    /// </summary>
    public override void LoadData(byte[] bytes) 
    {
		Packet pk = new Packet(bytes);
		while( pk.Position < pk.Size )
		{
            CData_HeroShowPos_Element element = new CData_HeroShowPos_Element();
			element.SetError(false);
            element.UnSerialize(pk);
			_addItem(element.m_ID,element);
		}
	}
    /// <summary>
    /// Writes elements in dictionary enumeration order with nothing between records, matching the
    /// back-to-back reads of LoadData(byte[]).
    /// </summary>
    public override void Serialize(ref Packet sPack)
    {
        foreach( KeyValuePair<int, CData_HeroShowPos_Element> pair in m_Data )
        {
            CData_HeroShowPos_Element element = pair.Value;
            element.Serialize(ref sPack);
        }
	}
}

/*
 * Holds the TriggerSkill configuration table as a lazily created singleton map keyed by
 * TriggerSkillID. Init clears the map and requests "TriggerSkill.unity3d" with the singleton's
 * LoadData as the callback. Rows come either from a text table split by
 * SystemTextManager.GetTableArray or from back-to-back Packet records. Each
 * CData_TriggerSkill_Element reads and writes its record in one fixed field order.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One TriggerSkill row. m_Percent is its only float field and m_Value3 its only string field.
/// </summary>
public class CData_TriggerSkill_Element
{
    // Define: field
	public int m_TriggerSkillID;   			// "TriggerSkillID"        
	public int m_NeedSkill;   			// "NeedSkill"        
	public int m_MaxNum;   			// "MaxNum"        
	public float m_Percent;   			// "Percent"        
	public int m_Type;   			// "Type"        
	public int m_Value0;   			// "Value0"        
	public int m_Value1;   			// "Value1"        
	public int m_Value2;   			// "Value2"        
	public string m_Value3;
	
	/// <summary>
	/// Starts true, so a bare new element, like the not-found lookup result, reads as an error.
	/// Both loaders clear it before filling a row.
	/// </summary>
	public bool m_bError = true;

    //------------------------------------------------------------
	
	// Error
	public bool GetError()
    {
        return m_bError;		
    }
    public void SetError( bool bError )
    {
        m_bError = bError;
    }
    //------------------------------------------------------------ 
    
    public void UnSerialize(Packet sPack)
    {
        // Read order must match Serialize exactly. Percent is paired as GetFloat/PutFloat and
        // Value3 as GetString/PutStringNoZeroEnd.
        m_TriggerSkillID = sPack.GetInt();
		m_NeedSkill = sPack.GetInt();
		m_MaxNum = sPack.GetInt();
		m_Percent = sPack.GetFloat();
		m_Type = sPack.GetInt();
		m_Value0 = sPack.GetInt();
		m_Value1 = sPack.GetInt();
		m_Value2 = sPack.GetInt();
		m_Value3 = sPack.GetString();
    }
    
    public void Serialize(ref Packet sPack)
    {
        sPack.PutInt(m_TriggerSkillID);
		sPack.PutInt(m_NeedSkill);
		sPack.PutInt(m_MaxNum);
		sPack.PutFloat(m_Percent);
		sPack.PutInt(m_Type);
		sPack.PutInt(m_Value0);
		sPack.PutInt(m_Value1);
		sPack.PutInt(m_Value2);
		sPack.PutStringNoZeroEnd(m_Value3);
    }
}

//===============================================================

public class CData_TriggerSkill : CData_VirBase
{
    private static CData_TriggerSkill m_Instance;

    /// <summary>
    /// Keyed by TriggerSkillID alone. The first row with an ID is kept, and later rows with the
    /// same ID are rejected.
    /// </summary>
    private Dictionary<int, CData_TriggerSkill_Element>    m_Data    = new Dictionary<int, CData_TriggerSkill_Element>();

    //=============================================================
    public CData_TriggerSkill()
    {
    }
    public static CData_TriggerSkill GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_TriggerSkill();
        }
        return m_Instance;
    }

    //=============================================================
    public void Init()
    {
        m_Data.Clear();
        // The clear is needed because neither loader removes old rows. The callback is the
        // singleton's LoadData, so the cleared map and the filled map are the same only when Init
        // is called on GetInstance().
        ConfFact.ReqConf( "TriggerSkill.unity3d",new ResMgr.Resource.OnReqBytesCallback( GetInstance().LoadData ) );
    }

    //==============================
    public override void LoadData(string szText)
    {
        string[][] lines = SystemTextManager.GetTableArray(szText);

        // Rows 0 to 2 are headers. Rows 1 and 2 are checked per column and quoted in error
        // messages, so data starts at row 3.
        for (int row = 3; row < lines.Length; row++)
        {
            if ( lines[row][0].Equals("\n") )
               continue;

            CData_TriggerSkill_Element sTriggerSkill = new CData_TriggerSkill_Element();
            sTriggerSkill.SetError(false);

            int col = 0;
            try
            {
                // (key) Name :    [TriggerSkillID] Equals TriggerSkillID
                string szRow = lines[1][col];
                string szRowC = lines[2][col];
                // One column is skipped when both of its headers are empty. Example: if column 3's
                // headers are blank, Percent is read from column 4 and every later field shifts
                // right by one.
                if (szRow == string.Empty && szRowC == string.Empty)
                {
                   ++col;
                }
                // Taking this continue drops the row silently and moves on to the next one.
                if (col > lines[1].Length)
                    continue;
                string sData = lines[row][col];
                // Only the key cell has its line breaks removed before Convert.ToInt32.
                sData = sData.Replace("\n","" );
                sTriggerSkill.m_TriggerSkillID = Convert.ToInt32(sData);
                ++col;
                // (lab) Name :    [NeedSkill] Equals NeedSkill
                szRow = lines[1][col];
                szRowC = lines[2][col];
                if (szRow == string.Empty && szRowC == string.Empty)
                {
                   ++col;
                }
                if (col > lines[1].Length)
                    continue;
                sData = lines[row][col];
                sTriggerSkill.m_NeedSkill = Convert.ToInt32(sData);
                ++col;
                // (lab) Name :    [MaxNum] Equals MaxNum
                szRow = lines[1][col];
                szRowC = lines[2][col];
                if (szRow == string.Empty && szRowC == string.Empty)
                {
                   ++col;
                }
                if (col > lines[1].Length)
                    continue;
                sData = lines[row][col];
                sTriggerSkill.m_MaxNum = Convert.ToInt32(sData);
                ++col;
                // (lab) Name :    [Percent] Equals Percent
                szRow = lines[1][col];
                szRowC = lines[2][col];
                if (szRow == string.Empty && szRowC == string.Empty)
                {
                   ++col;
                }
                if (col > lines[1].Length)
                    continue;
                // Percent is the one cell parsed with float.Parse. Bad text throws
                // FormatException, just as the integer cells do, and ends the load through the
                // catch below.
                sData = lines[row][col];
                // float.Parse uses the invariant culture, so the table must use a dot as the decimal
                // separator.
                sTriggerSkill.m_Percent = float.Parse(sData, System.Globalization.CultureInfo.InvariantCulture);
                ++col;
                // (lab) Name :    [Type] Equals Type
                szRow = lines[1][col];
                szRowC = lines[2][col];
                if (szRow == string.Empty && szRowC == string.Empty)
                {
                   ++col;
                }
                if (col > lines[1].Length)
                    continue;
                sData = lines[row][col];
                sTriggerSkill.m_Type = Convert.ToInt32(sData);
                ++col;
                // (lab) Name :    [Value0] Equals Value0
                szRow = lines[1][col];
                szRowC = lines[2][col];
                if (szRow == string.Empty && szRowC == string.Empty)
                {
                   ++col;
                }
                if (col > lines[1].Length)
                    continue;
                sData = lines[row][col];
                sTriggerSkill.m_Value0 = Convert.ToInt32(sData);
                ++col;
                // (lab) Name :    [Value1] Equals Value1
                szRow = lines[1][col];
                szRowC = lines[2][col];
                if (szRow == string.Empty && szRowC == string.Empty)
                {
                   ++col;
                }
                if (col > lines[1].Length)
                    continue;
                sData = lines[row][col];
                sTriggerSkill.m_Value1 = Convert.ToInt32(sData);
                ++col;
                // (lab) Name :    [Value2] Equals Value2
                szRow = lines[1][col];
                szRowC = lines[2][col];
                if (szRow == string.Empty && szRowC == string.Empty)
                {
                   ++col;
                }
                if (col > lines[1].Length)
                    continue;
                sData = lines[row][col];
                sTriggerSkill.m_Value2 = Convert.ToInt32(sData);
                ++col;
                // (lab) Name :    [Value3] Equals Value3
                szRow = lines[1][col];
                szRowC = lines[2][col];
                if (szRow == string.Empty && szRowC == string.Empty)
                {
                   ++col;
                }
                if (col > lines[1].Length)
                    continue;
                sData = lines[row][col];
                // Value3 is stored as the raw cell text, with no parsing or localization.
                sTriggerSkill.m_Value3 = sData;
                ++col;

                // A repeated TriggerSkillID stops loading here, so neither this row nor any later
                // row is stored.
                if ( !_addItem(sTriggerSkill.m_TriggerSkillID, sTriggerSkill))
                    break;
            }
            catch (FormatException e)
            {
                // Logs the headers, row index and raw cell at the failing column, then ends the
                // load. Only FormatException is handled here.
                string sErro;
                string sData = lines[row][col];
                string szRow = lines[1][col];
                string szRowC = lines[2][col];
                sErro = "error:table[TriggerSkill]row["+szRow+"] line["+row+"] data["+sData+"] change["+szRowC+"]error!";
                Debug.LogError( sErro );
                sErro = e.Message;
                break;
            }
            if ( m_Data.Count == 0)
            {
                string sErro;
                sErro = "error:table[TriggerSkill size =0 error!";
                Debug.LogError( sErro );
                return;
            }
        }
    }

    //-------------------------------------------------------------
    // Implement
    bool _addItem( int TriggerSkillID, CData_TriggerSkill_Element element)
    {
        // Example: IDs 10, 11 and then 10 again store two rows. The second 10 is logged and
        // returns false, and the first 10 is kept.
        if (m_Data.ContainsKey(TriggerSkillID))
        {
            string sErro;
            sErro = "error:table[TriggerSkill]TriggerSkillID["+TriggerSkillID+"] repeat error!";
            Debug.LogError(sErro);
            return false;
        }
        else
        {
            m_Data[TriggerSkillID] = element;
        }
        return true;
    }
    //==============================================================

    public Dictionary<int, CData_TriggerSkill_Element>    GetAll()
    {
        // Returns the live map, so changes made by callers alter the loaded table.
        return m_Data;
    }
        

    public CData_TriggerSkill_Element GetValue_ByTriggerSkillID(int TriggerSkillID)
    {
        if (m_Data.ContainsKey( TriggerSkillID))
        {

            return m_Data[TriggerSkillID];
        }
        // A missing ID returns a new element with m_bError still true, never null.
        return new CData_TriggerSkill_Element();
    }

    public override void LoadData(byte[] bytes)
    {
        Packet    sPack = new Packet( bytes );

        // Reads records until the position reaches the packet size. The data carries no count.
        while (sPack.Position < sPack.Size)
        {
            CData_TriggerSkill_Element element = new CData_TriggerSkill_Element();
            element.SetError(false);
            element.UnSerialize(sPack);
            // The _addItem result is ignored, so a repeated ID is logged and skipped while reading
            // goes on.
            this._addItem(element.m_TriggerSkillID,element);
        }
    }
    public override void Serialize(ref Packet sPack)
    {
        // Writes every element in dictionary enumeration order, back to back, in the same form
        // LoadData(byte[]) reads.
        foreach (var sub in m_Data)
        {
            sub.Value.Serialize(ref sPack);
        }
    }
}

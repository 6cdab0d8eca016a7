/*
 * Holds the Treasure configuration table and answers lookups into it. CData_Treasure is a lazily
 * created singleton. It fills a two-level map, TreasureID then TreasureChipID, from either of two
 * sources: a text table that SystemTextManager.GetTableArray splits into cells, or a Packet of
 * back-to-back binary records. Init clears the map and requests "Treasure.unity3d" with the
 * singleton's LoadData as the callback. Each CData_Treasure_Element reads and writes its own
 * record in one fixed field order. While loading, it also copies the four attribute type/value
 * pairs into an indexed array.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One Treasure row. Besides the named fields, it keeps the four attribute type/value pairs a
/// second time, as a flat array indexed by emAttr. Both loaders fill that array in step with the
/// fields.
/// </summary>
public class CData_Treasure_Element
{
    // Define: field
	public int m_TreasureID;   			// "TreasureID"        
	public int m_TreasureChipID;   			// "TreasureChipID"        
	public string m_TreasureName;   			// "TreasureName"        
	public string m_TreasureIcon;   			// "TreasureIcon"        
	public int m_TreasureType;   			// "TreasureType"        
	public int m_TreasureChipPicAtlas;   			// "TreasureChipPicAtlas"        
	public string m_TreasureChipPic;   			// "TreasureChipPic"        
	public string m_TreasureModel;   			// "TreasureModel"        
	public string m_TreasureStory;   			// "TreasureStory"        
	public string m_TreasurePS;   			// "TreasurePS"        
	public int m_NeedItemID;   			// "NeedItemID"        
	public int m_NeedItemNum;   			// "NeedItemNum"        
	public int m_NeedTreasureID;   			// "NeedTreasureID"        
	public int m_AttrType1;   			// "AttrType1"        
	public int m_Val1;   			// "Val1"        
	public int m_AttrType2;   			// "AttrType2"        
	public int m_Val2;   			// "Val2"        
	public int m_AttrType3;   			// "AttrType3"        
	public int m_Val3;   			// "Val3"        
	public int m_AttrType4;   			// "AttrType4"        
	public int m_Val4;   			// "Val4"        
	public int m_RewardID;   			// "RewardID"        
	public int m_Num;
	
	/// <summary>
	/// Starts true, so an element created only by new reads as an error, as the not-found result of
	/// the lookups does. Both loaders call SetError(false) before filling a row.
	/// </summary>
	public bool m_bError = true;
	
    // Define: Enum
    public enum emAttr
    {
        EA_AttrType1,
        EA_Val1,
        EA_AttrType2,
        EA_Val2,
        EA_AttrType3,
        EA_Val3,
        EA_AttrType4,
        EA_Val4,
        emAttr_Max,
    }
    
    /// <summary>
    /// Serialize does not write this array. UnSerialize and the text loader rebuild it from the
    /// pair fields as they are read.
    /// </summary>
    public int[]	m_EnumAttr		= new int[(int)emAttr.emAttr_Max];	// "AttrType1 Val1 AttrType2 Val2 AttrType3 Val3 AttrType4 Val4 "

	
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
	public void AddEnumAttr( int nType,int nValue )
    {
    	// nType must be 0 to 7. Any other index throws IndexOutOfRangeException, because the array
    	// has exactly emAttr_Max entries.
    	m_EnumAttr[nType] = nValue;
    }
    /// <summary>
    /// Example: GetEnumAttr((int)emAttr.EA_Val2) reads slot 3, which holds the same number as
    /// m_Val2 after either loader has run.
    /// </summary>
    public int  GetEnumAttr( int nType )
    {
        return m_EnumAttr[nType];
    }
    

    //------------------------------------------------------------
    
    public void UnSerialize(Packet sPack)
    {
        // Fields are read in exactly the order Serialize writes them. Moving or adding a field on
        // one side only would shift every later field in every following record.
        m_TreasureID = sPack.GetInt();
		m_TreasureChipID = sPack.GetInt();
		m_TreasureName = sPack.GetString();
        // Name, story and PS are replaced by the CLanguage.getLanStr result for the packet text.
        // Icon, picture and model strings are kept as read.
        m_TreasureName = CLanguage.getLanStr(m_TreasureName);
		m_TreasureIcon = sPack.GetString();
		m_TreasureType = sPack.GetInt();
		m_TreasureChipPicAtlas = sPack.GetInt();
		m_TreasureChipPic = sPack.GetString();
		m_TreasureModel = sPack.GetString();
		m_TreasureStory = sPack.GetString();
        m_TreasureStory = CLanguage.getLanStr(m_TreasureStory);
		m_TreasurePS = sPack.GetString();
        m_TreasurePS = CLanguage.getLanStr(m_TreasurePS);
		m_NeedItemID = sPack.GetInt();
		m_NeedItemNum = sPack.GetInt();
		m_NeedTreasureID = sPack.GetInt();
		m_AttrType1 = sPack.GetInt();
		// Each attribute field is mirrored into m_EnumAttr as soon as it is read, in slots 0 to 7
		// in emAttr order.
		AddEnumAttr(0,m_AttrType1);
		m_Val1 = sPack.GetInt();
		AddEnumAttr(1,m_Val1);
		m_AttrType2 = sPack.GetInt();
		AddEnumAttr(2,m_AttrType2);
		m_Val2 = sPack.GetInt();
		AddEnumAttr(3,m_Val2);
		m_AttrType3 = sPack.GetInt();
		AddEnumAttr(4,m_AttrType3);
		m_Val3 = sPack.GetInt();
		AddEnumAttr(5,m_Val3);
		m_AttrType4 = sPack.GetInt();
		AddEnumAttr(6,m_AttrType4);
		m_Val4 = sPack.GetInt();
		AddEnumAttr(7,m_Val4);
		m_RewardID = sPack.GetInt();
		m_Num = sPack.GetInt();
    }
    
    public void Serialize(ref Packet sPack)
    {
        // Writes the current field values. For name, story and PS, these are the strings left
        // after CLanguage.getLanStr ran at load time.
        sPack.PutInt(m_TreasureID);
		sPack.PutInt(m_TreasureChipID);
		sPack.PutStringNoZeroEnd(m_TreasureName);
		sPack.PutStringNoZeroEnd(m_TreasureIcon);
		sPack.PutInt(m_TreasureType);
		sPack.PutInt(m_TreasureChipPicAtlas);
		sPack.PutStringNoZeroEnd(m_TreasureChipPic);
		sPack.PutStringNoZeroEnd(m_TreasureModel);
		sPack.PutStringNoZeroEnd(m_TreasureStory);
		sPack.PutStringNoZeroEnd(m_TreasurePS);
		sPack.PutInt(m_NeedItemID);
		sPack.PutInt(m_NeedItemNum);
		sPack.PutInt(m_NeedTreasureID);
		sPack.PutInt(m_AttrType1);
		sPack.PutInt(m_Val1);
		sPack.PutInt(m_AttrType2);
		sPack.PutInt(m_Val2);
		sPack.PutInt(m_AttrType3);
		sPack.PutInt(m_Val3);
		sPack.PutInt(m_AttrType4);
		sPack.PutInt(m_Val4);
		sPack.PutInt(m_RewardID);
		sPack.PutInt(m_Num);
    }
}

//===============================================================

public class CData_Treasure : CData_VirBase
{
    /// <summary>
    /// Created on the first GetInstance call. Init hands loaded data to this instance.
    /// </summary>
    private static CData_Treasure m_Instance;

    /// <summary>
    /// Outer key TreasureID, inner key TreasureChipID. Several chips can share one TreasureID, but
    /// each pair appears at most once.
    /// </summary>
    private Dictionary<int, Dictionary<int,CData_Treasure_Element>>    m_Data    = new Dictionary<int, Dictionary<int,CData_Treasure_Element>>();

    //=============================================================
    public CData_Treasure()
    {
    }
    public static CData_Treasure GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_Treasure();
        }
        return m_Instance;
    }

    //=============================================================
    public void Init()
    {
        // The clear is needed because neither LoadData overload removes old rows. The callback
        // targets GetInstance(), so calling Init on another instance clears a map that is never
        // refilled.
        m_Data.Clear();
        ConfFact.ReqConf( "Treasure.unity3d",new ResMgr.Resource.OnReqBytesCallback( GetInstance().LoadData ) );
    }

    //==============================
    public override void LoadData(string szText)
    {
        // Rows 0 to 2 are headers. For each column, rows 1 and 2 are checked for blanks and quoted
        // in error messages, so data starts at row 3.
        string[][] lines = SystemTextManager.GetTableArray(szText);

        for (int row = 3; row < lines.Length; row++)
        {
            // A row whose first cell is only a line break counts as blank and is skipped without
            // being logged.
            if ( lines[row][0].Equals("\n") )
               continue;

            CData_Treasure_Element sTreasure = new CData_Treasure_Element();
            // Cleared so that a stored row can be told apart from the error elements the lookups
            // return for missing keys.
            sTreasure.SetError(false);

            // col walks the columns in the fixed field order below. Each field moves it on once,
            // and once more when it lands on a column whose row 1 and row 2 headers are both
            // empty.
            int col = 0;
            try
            {
                // (key) Name :    [TreasureID] Equals TreasureID
                string szRow = lines[1][col];
                string szRowC = lines[2][col];
                // Only one blank column is skipped per field. Example: if both headers of column 0
                // are empty, TreasureID is read from column 1, TreasureChipID from column 2, and
                // every later field sits one column further right.
                if (szRow == string.Empty && szRowC == string.Empty)
                {
                   ++col;
                }
                // Taking this continue drops the current row without adding or logging it, and
                // moves on to the next row.
                if (col > lines[1].Length)
                    continue;
                string sData = lines[row][col];
                // Only the key cell has its line-break characters removed before parsing. Every
                // other integer cell goes to Convert.ToInt32 as it stands.
                sData = sData.Replace("\n","" );
                // Convert.ToInt32 throws FormatException on empty or non-numeric text. The catch
                // below logs that and stops the whole load.
                sTreasure.m_TreasureID = Convert.ToInt32(sData);
                ++col;
                // (key) Name :    [TreasureChipID] Equals TreasureChipID
                szRow = lines[1][col];
                szRowC = lines[2][col];
                if (szRow == string.Empty && szRowC == string.Empty)
                {
                   ++col;
                }
                if (col > lines[1].Length)
                    continue;
                sData = lines[row][col];
                sTreasure.m_TreasureChipID = Convert.ToInt32(sData);
                ++col;
                // (lab) Name :    [TreasureName] Equals TreasureName
                szRow = lines[1][col];
                szRowC = lines[2][col];
                if (szRow == string.Empty && szRowC == string.Empty)
                {
                   ++col;
                }
                if (col > lines[1].Length)
                    continue;
                sData = lines[row][col];
                // Name, story and PS cells pass through CLanguage.getLanStr. Icon, chip picture
                // and model cells are stored as raw text.
                sTreasure.m_TreasureName = CLanguage.getLanStr(sData);
                ++col;
                // (lab) Name :    [TreasureIcon] Equals TreasureIcon
                szRow = lines[1][col];
                szRowC = lines[2][col];
                if (szRow == string.Empty && szRowC == string.Empty)
                {
                   ++col;
                }
                if (col > lines[1].Length)
                    continue;
                sData = lines[row][col];
                sTreasure.m_TreasureIcon = sData;
                ++col;
                // (lab) Name :    [TreasureType] Equals TreasureType
                szRow = lines[1][col];
                szRowC = lines[2][col];
                if (szRow == string.Empty && szRowC == string.Empty)
                {
                   ++col;
                }
                if (col > lines[1].Length)
                    continue;
                sData = lines[row][col];
                sTreasure.m_TreasureType = Convert.ToInt32(sData);
                ++col;
                // (lab) Name :    [TreasureChipPicAtlas] Equals TreasureChipPicAtlas
                szRow = lines[1][col];
                szRowC = lines[2][col];
                if (szRow == string.Empty && szRowC == string.Empty)
                {
                   ++col;
                }
                if (col > lines[1].Length)
                    continue;
                sData = lines[row][col];
                sTreasure.m_TreasureChipPicAtlas = Convert.ToInt32(sData);
                ++col;
                // (lab) Name :    [TreasureChipPic] Equals TreasureChipPic
                szRow = lines[1][col];
                szRowC = lines[2][col];
                if (szRow == string.Empty && szRowC == string.Empty)
                {
                   ++col;
                }
                if (col > lines[1].Length)
                    continue;
                sData = lines[row][col];
                sTreasure.m_TreasureChipPic = sData;
                ++col;
                // (lab) Name :    [TreasureModel] Equals TreasureModel
                szRow = lines[1][col];
                szRowC = lines[2][col];
                if (szRow == string.Empty && szRowC == string.Empty)
                {
                   ++col;
                }
                if (col > lines[1].Length)
                    continue;
                sData = lines[row][col];
                sTreasure.m_TreasureModel = sData;
                ++col;
                // (lab) Name :    [TreasureStory] Equals TreasureStory
                szRow = lines[1][col];
                szRowC = lines[2][col];
                if (szRow == string.Empty && szRowC == string.Empty)
                {
                   ++col;
                }
                if (col > lines[1].Length)
                    continue;
                sData = lines[row][col];
                sTreasure.m_TreasureStory = CLanguage.getLanStr(sData);
                ++col;
                // (lab) Name :    [TreasurePS] Equals TreasurePS
                szRow = lines[1][col];
                szRowC = lines[2][col];
                if (szRow == string.Empty && szRowC == string.Empty)
                {
                   ++col;
                }
                if (col > lines[1].Length)
                    continue;
                sData = lines[row][col];
                sTreasure.m_TreasurePS = CLanguage.getLanStr(sData);
                ++col;
                // (lab) Name :    [NeedItemID] Equals NeedItemID
                szRow = lines[1][col];
                szRowC = lines[2][col];
                if (szRow == string.Empty && szRowC == string.Empty)
                {
                   ++col;
                }
                if (col > lines[1].Length)
                    continue;
                sData = lines[row][col];
                sTreasure.m_NeedItemID = Convert.ToInt32(sData);
                ++col;
                // (lab) Name :    [NeedItemNum] Equals NeedItemNum
                szRow = lines[1][col];
                szRowC = lines[2][col];
                if (szRow == string.Empty && szRowC == string.Empty)
                {
                   ++col;
                }
                if (col > lines[1].Length)
                    continue;
                sData = lines[row][col];
                sTreasure.m_NeedItemNum = Convert.ToInt32(sData);
                ++col;
                // (lab) Name :    [NeedTreasureID] Equals NeedTreasureID
                szRow = lines[1][col];
                szRowC = lines[2][col];
                if (szRow == string.Empty && szRowC == string.Empty)
                {
                   ++col;
                }
                if (col > lines[1].Length)
                    continue;
                sData = lines[row][col];
                sTreasure.m_NeedTreasureID = Convert.ToInt32(sData);
                ++col;
                // (lab) Name :    [AttrType1] Equals AttrType1
                szRow = lines[1][col];
                szRowC = lines[2][col];
                if (szRow == string.Empty && szRowC == string.Empty)
                {
                   ++col;
                }
                if (col > lines[1].Length)
                    continue;
                sData = lines[row][col];
                sTreasure.m_AttrType1 = Convert.ToInt32(sData);
                ++col;
                // Fills emAttr slot 0. Because the index is given explicitly, calling it after col
                // has advanced does not change which slot is written. Slots 1 to 7 follow the same
                // pattern below.
                sTreasure.AddEnumAttr(0,sTreasure.m_AttrType1);
                // (lab) Name :    [Val1] Equals Val1
                szRow = lines[1][col];
                szRowC = lines[2][col];
                if (szRow == string.Empty && szRowC == string.Empty)
                {
                   ++col;
                }
                if (col > lines[1].Length)
                    continue;
                sData = lines[row][col];
                sTreasure.m_Val1 = Convert.ToInt32(sData);
                ++col;
                sTreasure.AddEnumAttr(1,sTreasure.m_Val1);
                // (lab) Name :    [AttrType2] Equals AttrType2
                szRow = lines[1][col];
                szRowC = lines[2][col];
                if (szRow == string.Empty && szRowC == string.Empty)
                {
                   ++col;
                }
                if (col > lines[1].Length)
                    continue;
                sData = lines[row][col];
                sTreasure.m_AttrType2 = Convert.ToInt32(sData);
                ++col;
                sTreasure.AddEnumAttr(2,sTreasure.m_AttrType2);
                // (lab) Name :    [Val2] Equals Val2
                szRow = lines[1][col];
                szRowC = lines[2][col];
                if (szRow == string.Empty && szRowC == string.Empty)
                {
                   ++col;
                }
                if (col > lines[1].Length)
                    continue;
                sData = lines[row][col];
                sTreasure.m_Val2 = Convert.ToInt32(sData);
                ++col;
                sTreasure.AddEnumAttr(3,sTreasure.m_Val2);
                // (lab) Name :    [AttrType3] Equals AttrType3
                szRow = lines[1][col];
                szRowC = lines[2][col];
                if (szRow == string.Empty && szRowC == string.Empty)
                {
                   ++col;
                }
                if (col > lines[1].Length)
                    continue;
                sData = lines[row][col];
                sTreasure.m_AttrType3 = Convert.ToInt32(sData);
                ++col;
                sTreasure.AddEnumAttr(4,sTreasure.m_AttrType3);
                // (lab) Name :    [Val3] Equals Val3
                szRow = lines[1][col];
                szRowC = lines[2][col];
                if (szRow == string.Empty && szRowC == string.Empty)
                {
                   ++col;
                }
                if (col > lines[1].Length)
                    continue;
                sData = lines[row][col];
                sTreasure.m_Val3 = Convert.ToInt32(sData);
                ++col;
                sTreasure.AddEnumAttr(5,sTreasure.m_Val3);
                // (lab) Name :    [AttrType4] Equals AttrType4
                szRow = lines[1][col];
                szRowC = lines[2][col];
                if (szRow == string.Empty && szRowC == string.Empty)
                {
                   ++col;
                }
                if (col > lines[1].Length)
                    continue;
                sData = lines[row][col];
                sTreasure.m_AttrType4 = Convert.ToInt32(sData);
                ++col;
                sTreasure.AddEnumAttr(6,sTreasure.m_AttrType4);
                // (lab) Name :    [Val4] Equals Val4
                szRow = lines[1][col];
                szRowC = lines[2][col];
                if (szRow == string.Empty && szRowC == string.Empty)
                {
                   ++col;
                }
                if (col > lines[1].Length)
                    continue;
                sData = lines[row][col];
                sTreasure.m_Val4 = Convert.ToInt32(sData);
                ++col;
                sTreasure.AddEnumAttr(7,sTreasure.m_Val4);
                // (lab) Name :    [RewardID] Equals RewardID
                szRow = lines[1][col];
                szRowC = lines[2][col];
                if (szRow == string.Empty && szRowC == string.Empty)
                {
                   ++col;
                }
                if (col > lines[1].Length)
                    continue;
                sData = lines[row][col];
                sTreasure.m_RewardID = Convert.ToInt32(sData);
                ++col;
                // (lab) Name :    [Num] Equals Num
                szRow = lines[1][col];
                szRowC = lines[2][col];
                if (szRow == string.Empty && szRowC == string.Empty)
                {
                   ++col;
                }
                if (col > lines[1].Length)
                    continue;
                sData = lines[row][col];
                sTreasure.m_Num = Convert.ToInt32(sData);
                ++col;

                // A repeated TreasureID/TreasureChipID pair makes _addItem return false. The break
                // then drops this row and every row after it, and keeps the rows already stored.
                if ( !_addItem(sTreasure.m_TreasureID, sTreasure.m_TreasureChipID, sTreasure))
                    break;
            }
            catch (FormatException e)
            {
                // Only FormatException is caught. The log names the two header cells, the row
                // index and the raw cell at the failing column, and the break ends the load. Other
                // exceptions leave the method.
                string sErro;
                string sData = lines[row][col];
                string szRow = lines[1][col];
                string szRowC = lines[2][col];
                sErro = "error:table[Treasure]row["+szRow+"] line["+row+"] data["+sData+"] change["+szRowC+"]error!";
                Debug.LogError( sErro );
                sErro = e.Message;
                break;
            }
            if ( m_Data.Count == 0)
            {
                string sErro;
                sErro = "error:table[Treasure size =0 error!";
                Debug.LogError( sErro );
                return;
            }
        }
    }

    //-------------------------------------------------------------
    // Implement
    bool _addItem( int TreasureID,int TreasureChipID, CData_Treasure_Element element)
    {
        // The first row seen for a TreasureID creates its inner map. Example: (5,1) and then (5,2)
        // land in the same inner map under 5. A later (5,1) is logged and returns false, and the
        // first row stays in place.
        if (m_Data.ContainsKey(TreasureID))
        {
            Dictionary<int,CData_Treasure_Element> subDic = m_Data[TreasureID] ;
            if (subDic.ContainsKey(TreasureChipID))
            {
                string sErro;
                sErro = "error:table[Treasure]TreasureID["+TreasureID+"]TreasureChipID["+TreasureChipID+"] repeat error!";
                Debug.LogError(sErro);
                return false;
            }
        }
        else
        {
            m_Data[TreasureID] = new Dictionary<int,CData_Treasure_Element>();           
        }
        m_Data[TreasureID][TreasureChipID] = element;
        return true;
    }
    //==============================================================

    public Dictionary<int, Dictionary<int, CData_Treasure_Element>>    GetAll()
    {
        // Returns the live map itself, so a caller that changes it changes the loaded table.
        return m_Data;
    }
        
    public CData_Treasure_Element GetValue_ByTreasureIDAndTreasureChipID(int TreasureID,int TreasureChipID)
    {
        if (m_Data.ContainsKey( TreasureID))
        {
            Dictionary<int,CData_Treasure_Element> subDic = m_Data[TreasureID];
            if (subDic.ContainsKey( TreasureChipID))
            {
                return subDic[TreasureChipID];
            }
        }
        // When no row matches, the result is a new element with default fields and m_bError still
        // true. Callers test GetError(), since this method never returns null.
        return new CData_Treasure_Element();
    }
    public Dictionary<int, CData_Treasure_Element> GetValue_ByTreasureID(int TreasureID)
    {
        if (m_Data.ContainsKey( TreasureID))
        {
            return m_Data[TreasureID];
        }
        // The empty map returned for an unknown TreasureID is not stored in m_Data, so adding
        // entries to it has no effect on the table.
        return new Dictionary<int, CData_Treasure_Element>();
    }

    public override void LoadData(byte[] bytes)
    {
        // Records are read back to back until the read position reaches the packet size. The data
        // carries no record count.
        Packet    sPack = new Packet( bytes );

        while (sPack.Position < sPack.Size)
        {
            CData_Treasure_Element element = new CData_Treasure_Element();
            element.SetError(false);
            element.UnSerialize(sPack);
            // The _addItem result is ignored here. A repeated pair is logged and skipped, and
            // reading continues, unlike the text loader, which stops.
            this._addItem(element.m_TreasureID,element.m_TreasureChipID,element);
        }
    }
    public override void Serialize(ref Packet sPack)
    {
        // Writes every element, grouped by TreasureID, in the dictionaries' enumeration order. No
        // count or separator is written, which matches the back-to-back reading in
        // LoadData(byte[]).
        foreach (var MsubDic in m_Data)
        {
            
                foreach (var subDic in MsubDic.Value)
                {
                    subDic.Value.Serialize(ref sPack);
                }
            
        }
    }
}

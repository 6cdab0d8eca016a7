/*
 * Keeps one shop entry per ShopType in a singleton, loaded from a text table or a Packet byte
 * stream. CData_ShopActiveOpenTime_Element holds a shop's name, description and picture, two ints
 * and two int arrays. It moves them to and from a Packet in one fixed order and localizes the name
 * and description when read. The text loader reads eight columns per row, turns the last two
 * ';'-separated cells into int arrays, and adds each element through _addItem, which rejects a
 * repeated ShopType. Serialize writes every element for the byte loader, which reads until the
 * packet ends.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Security;

public class CData_ShopActiveOpenTime_Element
{
	public int m_ShopType = new int();
	public string m_ShopName;
    public string m_ShopDis;
    public string m_ShopPicture;
    public int m_TimeLimit = new int();
    public int m_OpenType = new int();
    public int[] m_OpenDay;
    public int[] m_LastTime;
    /// <summary>
    /// Stays true for an element built only by the constructor, such as the one returned for a
    /// missing ShopType; both loaders set it false.
    /// </summary>
    public bool m_bError = true;

    public CData_ShopActiveOpenTime_Element()
    {
    }

    public bool GetError() { return m_bError; }
    public void SetError(bool bError) { m_bError = bError; }

    /// <summary>
    /// Reads must follow Serialize's order; the name and description are replaced by their
    /// getLanStr result right after reading, while the picture string is kept as read.
    /// </summary>
    public void UnSerialize(Packet sPack)
    {
        m_ShopType = sPack.GetInt();
        m_ShopName = sPack.GetString();
        m_ShopName = CLanguage.getLanStr(m_ShopName);
        m_ShopDis = sPack.GetString();
        m_ShopDis = CLanguage.getLanStr(m_ShopDis);
        m_ShopPicture = sPack.GetString();
        m_TimeLimit = sPack.GetInt();
        m_OpenType = sPack.GetInt();
        m_OpenDay = sPack.GetIntAry1();
        m_LastTime = sPack.GetIntAry1();
    }
	
	/// <summary>
	/// Writes the name and description as they are now held, already localized, not the text
	/// originally read.
	/// </summary>
	public void Serialize(ref Packet sPack)
	{
		sPack.PutInt(m_ShopType);
		sPack.PutStringNoZeroEnd(m_ShopName);
        sPack.PutStringNoZeroEnd(m_ShopDis);
        sPack.PutStringNoZeroEnd(m_ShopPicture);
        sPack.PutInt(m_TimeLimit);
        sPack.PutInt(m_OpenType);
        sPack.PutIntAry1(m_OpenDay);
        sPack.PutIntAry1(m_LastTime);
	}
}
public class CData_ShopActiveOpenTime : CData_VirBase 
{
    private static CData_ShopActiveOpenTime m_Instance = null;

    /// <summary>
    /// A single-level table in which each ShopType maps to one element.
    /// </summary>
    private Dictionary<int, CData_ShopActiveOpenTime_Element> m_Data = new Dictionary<int, CData_ShopActiveOpenTime_Element>();

    public CData_ShopActiveOpenTime()
    {

    }

    //--------------------------------------------------
    //GetInstance
    //--------------------------------------------------
    public static CData_ShopActiveOpenTime GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_ShopActiveOpenTime();
        }

        return m_Instance;
    }

    public void Init()
    {
        m_Data.Clear();

        // The loader is taken from GetInstance(), so the data is parsed into the singleton's cache
        // after m_Data is cleared.
        ConfFact.ReqConf("ShopActiveOpenTime.unity3d", ((CData_VirBase)GetInstance()).LoadData);
    }

    public override void LoadData(string szText)
    {
        string[][] tables = SystemTextManager.GetTableArray(szText);
        

        //表头有3行 内容从4行开始
        for (int i = 3; i < tables.Length; i++)
        {
            if (tables[i][0].Equals("\n"))
            {
                continue;
            }
            CData_ShopActiveOpenTime_Element node = new CData_ShopActiveOpenTime_Element();
            node.SetError(false);

            // Column walk: each field checks header rows 1 and 2 at iIndex and moves one column
            // right when both are empty, so the data may start at column 1.
            int iIndex = 0;
            try
            {
                string name = tables[1][iIndex];
                string server = tables[2][iIndex];

                if (name == string.Empty && server == string.Empty) { iIndex++; }


                if (iIndex > tables[1].Length)
                {
                    continue;
                }
                string Data = tables[i][iIndex];
                // Newlines are removed only from this first cell; an empty or non-numeric value
                // then throws FormatException, which the catch below logs.
                Data = Data.Replace("\n", string.Empty);
                node.m_ShopType = System.Convert.ToInt32(Data); 
                iIndex++;

                name = tables[1][iIndex];
                server = tables[2][iIndex];

                if (name == string.Empty && server == string.Empty) { iIndex++; }


                if (iIndex > tables[1].Length)
                {
                    continue;
                }
                Data = tables[i][iIndex];

                // Stored through CLanguage.getLanStr, so the element keeps the localized name
                // rather than the cell text; the description below is handled the same way.
                node.m_ShopName = CLanguage.getLanStr(Data);
                iIndex++;

                name = tables[1][iIndex];
                server = tables[2][iIndex];

                if (name == string.Empty && server == string.Empty) { iIndex++; }


                if (iIndex > tables[1].Length)
                {
                    continue;
                }
                Data = tables[i][iIndex];

                node.m_ShopDis = CLanguage.getLanStr(Data);
                iIndex++;

                name = tables[1][iIndex];
                server = tables[2][iIndex];

                if (name == string.Empty && server == string.Empty) { iIndex++; }


                if (iIndex > tables[1].Length)
                {
                    continue;
                }
                Data = tables[i][iIndex];

                // The picture cell is stored as it is, with no localization or trimming.
                node.m_ShopPicture = Data;
                iIndex++;

                name = tables[1][iIndex];
                server = tables[2][iIndex];

                if (name == string.Empty && server == string.Empty) { iIndex++; }


                if (iIndex > tables[1].Length)
                {
                    continue;
                }
                Data = tables[i][iIndex];

                node.m_TimeLimit = System.Convert.ToInt32(Data);
                iIndex++;

                name = tables[1][iIndex];
                server = tables[2][iIndex];

                if (name == string.Empty && server == string.Empty) { iIndex++; }


                if (iIndex > tables[1].Length)
                {
                    continue;
                }
                Data = tables[i][iIndex];

                node.m_OpenType = System.Convert.ToInt32(Data);
                iIndex++;

                name = tables[1][iIndex];
                server = tables[2][iIndex];

                if (name == string.Empty && server == string.Empty) { iIndex++; }


                if (iIndex > tables[1].Length)
                {
                    continue;
                }
                Data = tables[i][iIndex];

                // The cell is split at ';' by OnGetStringArray and the parts are turned into ints
                // by StringToIntArr, e.g. 1;3;5 gives three entries.
                node.m_OpenDay = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(Data, ';'));
                iIndex++;

                name = tables[1][iIndex];
                server = tables[2][iIndex];

                if (name == string.Empty && server == string.Empty) { iIndex++; }


                if (iIndex > tables[1].Length)
                {
                    continue;
                }
                Data = tables[i][iIndex];

                node.m_LastTime = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(Data, ';'));
                iIndex++;

                // A repeated ShopType makes _addItem return false and the break ends the load,
                // keeping earlier rows.
                if (!_addItem(node.m_ShopType, node))
                {
                    break;
                }
            }
            catch (FormatException fe)
            {
                string Data;
                {
                    // Logs both header cells and the failing cell, with i as the table row; the
                    // break then drops every remaining row.
                    string data = tables[i][iIndex];
                    string row = tables[1][iIndex];
                    string change = tables[2][iIndex];

                    Data = "error:table[ShopActiveOpenTime]row[" + row + "] line[" + i + "] data[" + data + "] change[" + change + "]error!";
                    UnityEngine.Debug.LogError(Data);
                }

                Data = fe.Message;
                break;
            }


            if (m_Data.Count == 0)
            {
                string Data = "error:table[ShopActiveOpenTime size =0 error!";
                UnityEngine.Debug.LogError(Data);
                return;
            }
        }
    }

	//--------------------------------------------------
	//_addItem
	//--------------------------------------------------
	
	private bool _addItem(int ShopType,CData_ShopActiveOpenTime_Element element)
	{
		// The first element for a ShopType is kept; a later one is logged and rejected.
		if( m_Data.ContainsKey( ShopType ) ) 
		{
			string Data = "error:table[ShopActiveOpenTime]ShopType[" + ShopType+"] repeat error!";
			UnityEngine.Debug.LogError(Data);
			return false;
			
		} 
		m_Data[ShopType] = element;
		
		return true;
	}
	
	//--------------------------------------------------
	//getAll
	//--------------------------------------------------
	
	public Dictionary<int, CData_ShopActiveOpenTime_Element>  GetAll( )
	{
		// Returns the live cache, not a copy.
		return m_Data;
	}
	
	//--------------------------------------------------
	//GetValue_ByShopType
	//--------------------------------------------------
	
	public CData_ShopActiveOpenTime_Element GetValue_ByShopType( int ShopType )
	{
		// A miss returns a new, unstored element with m_bError true, null strings and null arrays,
		// so callers reading m_OpenDay or m_LastTime must allow for null.
		if( m_Data.ContainsKey( ShopType ) ) 
		{
			return m_Data[ShopType];
		}
		
		CData_ShopActiveOpenTime_Element element = new CData_ShopActiveOpenTime_Element();

		return element;
	}

    public override void LoadData(byte[] bytes)
    {

        Packet packet = new Packet(bytes);

        // Reads elements one after another until Position reaches Size, without clearing m_Data
        // first.
        while (packet.Position < packet.Size)
        {

            CData_ShopActiveOpenTime_Element info = new CData_ShopActiveOpenTime_Element();
            info.SetError(false);
            info.UnSerialize(packet);

            // Duplicates are logged and skipped, and reading continues, unlike the text loader.
            _addItem(info.m_ShopType, info);

        }


    }



    //--------------------------------------------------
    //Serialize
    //--------------------------------------------------

    public override void Serialize(ref Packet sPack)
	{
		// Writes elements with no count between them; the byte loader finds the end from the
		// packet's size.
		foreach( KeyValuePair< int, CData_ShopActiveOpenTime_Element > item in m_Data)
		{
				item.Value.Serialize(ref sPack);
 		}
	}

}

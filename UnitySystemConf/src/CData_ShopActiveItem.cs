/*
 * Caches a two-level table of shop entries keyed by ShopType and then Position, loaded into a
 * singleton from either a text table or a Packet byte stream. CData_ShopActiveItem_Element carries
 * nine int fields and an error flag, and reads and writes the ints to a Packet in one fixed order.
 * The text loader walks the data rows, reads the nine columns in that same order and adds each
 * element through _addItem, which rejects a repeated ShopType/Position pair. The byte loader reads
 * elements until the packet ends. Lookups return stored objects on a hit and new, unstored ones on
 * a miss.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Security;

public class CData_ShopActiveItem_Element
{
    public int m_ShopType = new int();
    public int m_Position = new int();
    public int m_ItemID = new int();
    public int m_ItemNum = new int();
    public int m_MoneyID = new int();
    public int m_MoneyNum = new int();
    public int m_Discount = new int();
    public int m_BuyLimite = new int();
    public int m_BuyLimteAllServer = new int();
    /// <summary>
    /// Starts true, so an element that came only from the constructor, such as the one returned for
    /// a missing key, reports an error through GetError; both loaders set it false.
    /// </summary>
    public bool m_bError = true;

    public CData_ShopActiveItem_Element()
    {
    }

    public bool GetError() { return m_bError; }
    public void SetError(bool bError) { m_bError = bError; }

    /// <summary>
    /// The read order must match Serialize exactly, since the element writes nothing but the ints
    /// in sequence: reading m_ItemID before m_Position would swap their values.
    /// </summary>
    public void UnSerialize(Packet sPack)
    {
        m_ShopType = sPack.GetInt();
        m_Position = sPack.GetInt();
        m_ItemID = sPack.GetInt();
        m_ItemNum = sPack.GetInt();
        m_MoneyID = sPack.GetInt();
        m_MoneyNum = sPack.GetInt();
        m_Discount = sPack.GetInt();
        m_BuyLimite = sPack.GetInt();
        m_BuyLimteAllServer = sPack.GetInt();
    }
	
	/// <summary>
	/// Writes the nine ints in the order UnSerialize reads them; m_bError is not written.
	/// </summary>
	public void Serialize(ref Packet sPack)
	{
		sPack.PutInt(m_ShopType);
		sPack.PutInt(m_Position);
		sPack.PutInt(m_ItemID);
		sPack.PutInt(m_ItemNum);
		sPack.PutInt(m_MoneyID);
		sPack.PutInt(m_MoneyNum);
		sPack.PutInt(m_Discount);
		sPack.PutInt(m_BuyLimite);
		sPack.PutInt(m_BuyLimteAllServer);
	}
}
public class CData_ShopActiveItem : CData_VirBase 
{
    private static CData_ShopActiveItem m_Instance = null;

    /// <summary>
    /// The outer key is m_ShopType and the inner key is m_Position; _addItem keeps one element per
    /// pair.
    /// </summary>
    private Dictionary<int, Dictionary<int, CData_ShopActiveItem_Element>> m_Data = new Dictionary<int, Dictionary<int, CData_ShopActiveItem_Element>>();

    public CData_ShopActiveItem()
    {

    }

    //--------------------------------------------------
    //GetInstance
    //--------------------------------------------------
    public static CData_ShopActiveItem GetInstance()
    {
        // Created on the first call and reused after that; instances made with the public
        // constructor keep a separate m_Data.
        if (m_Instance == null)
        {
            m_Instance = new CData_ShopActiveItem();
        }

        return m_Instance;
    }

    public void Init()
    {
        // Clearing first makes a reload replace the old entries instead of colliding with them in
        // _addItem.
        m_Data.Clear();

        // The loader is taken from GetInstance(), so the data is parsed into the singleton's
        // cache.
        ConfFact.ReqConf("ShopActiveItem.unity3d", ((CData_VirBase)GetInstance()).LoadData);
    }

    public override void LoadData(string szText)
    {

        string[][] tables = SystemTextManager.GetTableArray(szText);

        //表头有3行 内容从4行开始
        for (int i = 3; i < tables.Length; i++)
        {
            // A row whose first cell is only a newline counts as blank and is skipped.
            if (tables[i][0].Equals("\n"))
            {
                continue;
            }
            CData_ShopActiveItem_Element node = new CData_ShopActiveItem_Element();
            node.SetError(false);

            // iIndex is the current column: each field checks header rows 1 and 2 at iIndex, moves
            // one column right when both are empty, then reads the cell. For example, with empty
            // headers over column 0, m_ShopType comes from column 1 and m_Position starts looking
            // at column 2.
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
                // Newlines are removed only from this first cell.
                Data = Data.Replace("\n", string.Empty);
                // An empty or non-numeric cell throws FormatException, which the catch below
                // handles; a value outside the int range throws OverflowException, which is not
                // caught here.
                node.m_ShopType = System.Convert.ToInt32(Data); 
                iIndex++;

                {
                    name = tables[1][iIndex];
                    server = tables[2][iIndex];
                    if (name == string.Empty && server == string.Empty) { iIndex++; }

                    if (iIndex > tables[1].Length)
                    {
                        continue;
                    }

                    Data = tables[i][iIndex];

                    node.m_Position = System.Convert.ToInt32(Data);

                    iIndex++;
                }

                {
                    name = tables[1][iIndex];
                    server = tables[2][iIndex];
                    if (name == string.Empty && server == string.Empty) { iIndex++; }

                    if (iIndex > tables[1].Length)
                    {
                        continue;
                    }

                    Data = tables[i][iIndex];

                    node.m_ItemID = System.Convert.ToInt32(Data);

                    iIndex++;

                }

                {
                    name = tables[1][iIndex];
                    server = tables[2][iIndex];
                    if (name == string.Empty && server == string.Empty) { iIndex++; }

                    if (iIndex > tables[1].Length)
                    {
                        continue;
                    }

                    Data = tables[i][iIndex];

                    node.m_ItemNum = System.Convert.ToInt32(Data);

                    iIndex++;

                }

                name = tables[1][iIndex];
                server = tables[2][iIndex];

                if (name == string.Empty && server == string.Empty) { iIndex++; }


                if (iIndex > tables[1].Length)
                {
                    continue;
                }
                Data = tables[i][iIndex];

                node.m_MoneyID = System.Convert.ToInt32(Data);
                iIndex++;

                name = tables[1][iIndex];
                server = tables[2][iIndex];

                if (name == string.Empty && server == string.Empty) { iIndex++; }


                if (iIndex > tables[1].Length)
                {
                    continue;
                }
                Data = tables[i][iIndex];

                node.m_MoneyNum = System.Convert.ToInt32(Data);
                iIndex++;

                name = tables[1][iIndex];
                server = tables[2][iIndex];

                if (name == string.Empty && server == string.Empty) { iIndex++; }


                if (iIndex > tables[1].Length)
                {
                    continue;
                }
                Data = tables[i][iIndex];

                node.m_Discount = System.Convert.ToInt32(Data);
                iIndex++;

                name = tables[1][iIndex];
                server = tables[2][iIndex];

                if (name == string.Empty && server == string.Empty) { iIndex++; }


                if (iIndex > tables[1].Length)
                {
                    continue;
                }
                Data = tables[i][iIndex];

                node.m_BuyLimite = System.Convert.ToInt32(Data);
                iIndex++;

                name = tables[1][iIndex];
                server = tables[2][iIndex];

                if (name == string.Empty && server == string.Empty) { iIndex++; }


                if (iIndex > tables[1].Length)
                {
                    continue;
                }
                Data = tables[i][iIndex];

                node.m_BuyLimteAllServer = System.Convert.ToInt32(Data);
                iIndex++;

                // A repeated ShopType/Position pair makes _addItem return false, and the break
                // ends the load with earlier rows kept.
                if (!_addItem(node.m_ShopType, node.m_Position, node))
                {
                    break;
                }



            }
            catch (FormatException fe)
            {
                string Data;
                {
                    // Only FormatException reaches here: the log names both header cells and the
                    // cell at the failing column, with i as the table row, and the break skips
                    // every remaining row.
                    string data = tables[i][iIndex];
                    string row = tables[1][iIndex];
                    string change = tables[2][iIndex];

                    Data = "error:table[ShopActiveItem]row[" + row + "] line[" + i + "] data[" + data + "] change[" + change + "]error!";
                    UnityEngine.Debug.LogError(Data);
                }

                Data = fe.Message;
                break;
            }


            if (m_Data.Count == 0)
            {
                string Data = "error:table[ShopActiveItem size =0 error!";
                UnityEngine.Debug.LogError(Data);
                return;
            }
        }
    }

	//--------------------------------------------------
	//_addItem
	//--------------------------------------------------
	
	private bool _addItem(int ShopType,int Position,CData_ShopActiveItem_Element element)
	{
		// A new ShopType gets an empty inner dictionary, so the duplicate check applies only to
		// positions under an existing ShopType.
		if( m_Data.ContainsKey( ShopType ) ) 
		{
			Dictionary<int, CData_ShopActiveItem_Element > node = m_Data[ ShopType ];
			
			
			if( node.ContainsKey( Position ) )
			{
				string Data = "error:table[ShopActiveItem]ShopType[" + ShopType+"]Position[" + Position+"] repeat error!";
				UnityEngine.Debug.LogError(Data);
				return false;
			}
			
		} else {
		
			 m_Data[ShopType] = new Dictionary<int,CData_ShopActiveItem_Element>();
			
		}
		
		m_Data[ShopType][Position] = element;
		
		return true;
	}
	
	//--------------------------------------------------
	//getAll
	//--------------------------------------------------
	
	public Dictionary<int, Dictionary<int, CData_ShopActiveItem_Element>>  GetAll( )
	{
		// Returns the live cache, not a copy, so callers that edit it change what later lookups
		// see.
		return m_Data;
	}
	
	//--------------------------------------------------
	//GetValue_ByShopTypeAndPosition
	//--------------------------------------------------
	
	public CData_ShopActiveItem_Element GetValue_ByShopTypeAndPosition( int ShopType, int Position )
	{
		// A miss returns a new element whose m_bError is still true and whose ints are 0; it is
		// not stored, so GetError tells it apart from a loaded entry.
		if( m_Data.ContainsKey( ShopType ) ) 
		{
			Dictionary<int, CData_ShopActiveItem_Element> node = m_Data[ ShopType ];
			
			
			if( node.ContainsKey( Position ) )
			{
				return node [Position];
			}
		}
		
		CData_ShopActiveItem_Element element = new CData_ShopActiveItem_Element();

		return element;
	}

    //--------------------------------------------------
    //GetValue_ByShopType
    //--------------------------------------------------

    public Dictionary<int, CData_ShopActiveItem_Element> GetValue_ByShopType(int ShopType)
    {
        // A hit returns the stored dictionary, so edits reach the cache; a miss returns a new
        // empty one that is not kept.
        if (m_Data.ContainsKey(ShopType))
        {
            return m_Data[ShopType];
        }

        Dictionary<int, CData_ShopActiveItem_Element> element = new Dictionary<int, CData_ShopActiveItem_Element>();

        return element;
    }
    public override void LoadData(byte[] bytes)
    {

        Packet packet = new Packet(bytes);

        // Each UnSerialize consumes nine ints, and the loop ends when Position reaches Size;
        // m_Data is not cleared, so earlier entries stay.
        while (packet.Position < packet.Size)
        {

            CData_ShopActiveItem_Element info = new CData_ShopActiveItem_Element();
            info.SetError(false);
            info.UnSerialize(packet);

            // The result is ignored: a duplicate is logged and skipped while reading goes on,
            // unlike the text loader, which stops.
            _addItem(info.m_ShopType, info.m_Position, info);

        }


    }



    //--------------------------------------------------
    //Serialize
    //--------------------------------------------------

    public override void Serialize(ref Packet sPack)
	{
		// Elements are written one after another with no count; the byte loader knows the end only
		// from the packet's size.
		foreach( KeyValuePair< int, Dictionary<int, CData_ShopActiveItem_Element> > item in m_Data)
		{
            foreach (KeyValuePair<int, CData_ShopActiveItem_Element> item_2 in item.Value)
            {
                item_2.Value.Serialize(ref sPack);
            }
 		}
	}

}

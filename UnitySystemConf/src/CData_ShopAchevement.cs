/*
 * Loads a shop table into a singleton cache keyed first by Type and then by GoodsID, and answers
 * lookups from it. Init clears the cache and hands the singleton's LoadData to ConfFact.ReqConf.
 * The text loader walks the data rows, reads fourteen columns per row in a fixed order, and stores
 * each element through _addItem, which rejects a repeated Type/GoodsID pair. The byte loader reads
 * elements one after another until the packet is used up, and Serialize writes every stored
 * element in a form that loader can read. Lookups that miss return new objects that are not
 * stored, and never return null.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Security;

public class CData_ShopAchevement : CData_VirBase 
{
    private static CData_ShopAchevement m_Instance = null;
	
	private Dictionary<int,Dictionary<int,CData_ShopAchevement_Element>> m_Data = new Dictionary<int, Dictionary< int, CData_ShopAchevement_Element>>();
	
	public CData_ShopAchevement()
	{
		
	}
	/// <summary>
	/// The first call creates the instance and later calls return it; objects made with the public
	/// constructor keep their own, separate m_Data.
	/// </summary>
	public static CData_ShopAchevement GetInstance()
	{
	    if( m_Instance == null ) 
    	{
    		m_Instance = new CData_ShopAchevement();
    	}
		
		return m_Instance;
	}
	
	public void Init()
	{
		// Clearing first makes a reload replace the table instead of adding to it.
		m_Data.Clear();

		// The loader is taken from GetInstance(), not from this, so the delivered data is parsed
		// into the singleton's cache.
		ConfFact.ReqConf( "ShopAchevement.unity3d", ((CData_VirBase)GetInstance()).LoadData );
	}
	
    public override void LoadData( string szText )
    {
        // Rows 1 and 2 are header rows checked for each column: when both are empty the column is
        // skipped, and both are quoted in error logs.
        string[][] tables = SystemTextManager.GetTableArray(szText);


        //表头有3行 内容从4行开始
        for (int i = 3; i < tables.Length; i++)
        {
            // A row whose first cell is only a newline counts as blank and is skipped before any
            // element is built.
            if (tables[i][0].Equals("\n"))
            {
                continue;
            }
            CData_ShopAchevement_Element tAchevementElement = new CData_ShopAchevement_Element();
            tAchevementElement.SetError(false);

            // iIndex is the current column: each field reads the header cells at iIndex, moves one
            // column right when both are empty, then reads the data cell.
            int iIndex = 0;
            try
            {

                string name = tables[1][iIndex];
                string server = tables[2][iIndex];

                // At most one blank column is passed per field: if columns 0 and 1 both have empty
                // headers, m_Type is still read from column 1 and the next field starts at column
                // 2.
                if (name == string.Empty && server == string.Empty) { iIndex++; }


                // Running past the end of the header or of a short row drops the whole row without
                // a log; the partly filled element is discarded.
                if (iIndex >= tables[1].Length || iIndex >= tables[i].Length)
                {
                    continue;
                }
                string tData = tables[i][iIndex];

                // Newlines are removed only from this first cell, e.g. a cell holding 12 followed
                // by a newline becomes 12.
                tData = tData.Replace("\n", string.Empty);

                // Convert.ToInt32 throws FormatException for an empty or non-numeric cell, which
                // the catch below handles; a number outside the int range throws
                // OverflowException, which it does not handle.
                tAchevementElement.m_Type = System.Convert.ToInt32(tData);
                iIndex++;

                name = tables[1][iIndex];
                server = tables[2][iIndex];

                if (name == string.Empty && server == string.Empty) { iIndex++; }


                if (iIndex >= tables[1].Length || iIndex >= tables[i].Length)
                {
                    continue;
                }
                tData = tables[i][iIndex];

                tAchevementElement.m_GoodsID = System.Convert.ToInt32(tData);
                iIndex++;

                name = tables[1][iIndex];
                server = tables[2][iIndex];

                if (name == string.Empty && server == string.Empty) { iIndex++; }


                if (iIndex >= tables[1].Length || iIndex >= tables[i].Length)
                {
                    continue;
                }
                tData = tables[i][iIndex];

                tAchevementElement.m_Value = System.Convert.ToInt32(tData);
                iIndex++;

                name = tables[1][iIndex];
                server = tables[2][iIndex];

                if (name == string.Empty && server == string.Empty) { iIndex++; }


                if (iIndex >= tables[1].Length || iIndex >= tables[i].Length)
                {
                    continue;
                }
                tData = tables[i][iIndex];

                // Text columns go through CLanguage.getLanStr, so the element keeps the localized
                // string rather than the cell text.
                tAchevementElement.m_GoodsName = CLanguage.getLanStr(tData);
                iIndex++;

                name = tables[1][iIndex];
                server = tables[2][iIndex];

                if (name == string.Empty && server == string.Empty) { iIndex++; }


                if (iIndex >= tables[1].Length || iIndex >= tables[i].Length)
                {
                    continue;
                }
                tData = tables[i][iIndex];

                tAchevementElement.m_UnlockDescribe = CLanguage.getLanStr(tData);
                iIndex++;

                name = tables[1][iIndex];
                server = tables[2][iIndex];

                if (name == string.Empty && server == string.Empty) { iIndex++; }


                if (iIndex >= tables[1].Length || iIndex >= tables[i].Length)
                {
                    continue;
                }
                tData = tables[i][iIndex];

                tAchevementElement.m_NeedDiamond = System.Convert.ToInt32(tData);
                iIndex++;

                name = tables[1][iIndex];
                server = tables[2][iIndex];

                if (name == string.Empty && server == string.Empty) { iIndex++; }


                if (iIndex >= tables[1].Length || iIndex >= tables[i].Length)
                {
                    continue;
                }
                tData = tables[i][iIndex];

                tAchevementElement.m_NeedCoin1 = System.Convert.ToInt32(tData);
                iIndex++;

                name = tables[1][iIndex];
                server = tables[2][iIndex];

                if (name == string.Empty && server == string.Empty) { iIndex++; }


                if (iIndex >= tables[1].Length || iIndex >= tables[i].Length)
                {
                    continue;
                }
                tData = tables[i][iIndex];

                tAchevementElement.m_NeedCoinNum1 = System.Convert.ToInt32(tData);
                iIndex++;

                name = tables[1][iIndex];
                server = tables[2][iIndex];

                if (name == string.Empty && server == string.Empty) { iIndex++; }


                if (iIndex >= tables[1].Length || iIndex >= tables[i].Length)
                {
                    continue;
                }
                tData = tables[i][iIndex];

                tAchevementElement.m_NeedCoin2 = System.Convert.ToInt32(tData);
                iIndex++;

                name = tables[1][iIndex];
                server = tables[2][iIndex];

                if (name == string.Empty && server == string.Empty) { iIndex++; }


                if (iIndex >= tables[1].Length || iIndex >= tables[i].Length)
                {
                    continue;
                }
                tData = tables[i][iIndex];

                tAchevementElement.m_NeedCoinNum2 = System.Convert.ToInt32(tData);
                iIndex++;

                name = tables[1][iIndex];
                server = tables[2][iIndex];

                if (name == string.Empty && server == string.Empty) { iIndex++; }


                if (iIndex >= tables[1].Length || iIndex >= tables[i].Length)
                {
                    continue;
                }
                tData = tables[i][iIndex];

                tAchevementElement.m_RewardDiamond = System.Convert.ToInt32(tData);
                iIndex++;

                name = tables[1][iIndex];
                server = tables[2][iIndex];

                if (name == string.Empty && server == string.Empty) { iIndex++; }


                if (iIndex >= tables[1].Length || iIndex >= tables[i].Length)
                {
                    continue;
                }
                tData = tables[i][iIndex];

                tAchevementElement.m_RewardItem = System.Convert.ToInt32(tData);
                iIndex++;

                name = tables[1][iIndex];
                server = tables[2][iIndex];

                if (name == string.Empty && server == string.Empty) { iIndex++; }


                if (iIndex >= tables[1].Length || iIndex >= tables[i].Length)
                {
                    continue;
                }
                tData = tables[i][iIndex];

                tAchevementElement.m_RewardItemNum = System.Convert.ToInt32(tData);
                iIndex++;

                name = tables[1][iIndex];
                server = tables[2][iIndex];

                if (name == string.Empty && server == string.Empty) { iIndex++; }


                if (iIndex >= tables[1].Length || iIndex >= tables[i].Length)
                {
                    continue;
                }
                tData = tables[i][iIndex];

                tAchevementElement.m_PresentCondition = System.Convert.ToInt32(tData);
                iIndex++;

                // A repeated Type/GoodsID pair makes _addItem return false, and the break then
                // ends the load, keeping only the rows stored before it.
                if (!_addItem(tAchevementElement.m_Type, tAchevementElement.m_GoodsID, tAchevementElement))
                {
                    break;
                }



            }
            catch (FormatException fe)
            {
                // Reached only for FormatException: the log quotes both header cells and the cell
                // at the failing column, with i as the table row, and the break abandons all
                // remaining rows.
                string Data;
                {
                    string data = tables[i][iIndex];
                    string row = tables[1][iIndex];
                    string change = tables[2][iIndex];

                    Data = "error:table[ShopAchevement]row[" + row + "] line[" + i + "] data[" + data + "] change[" + change + "]error!";
                    UnityEngine.Debug.LogError(Data);
                }

                Data = fe.Message;
                break;
            }


            if (m_Data.Count == 0)
            {
                string Data = "error:table[ShopAchevement size =0 error!";
                UnityEngine.Debug.LogError(Data);
                return;
            }
        }
    }

	//--------------------------------------------------
	//_addItem
	//--------------------------------------------------
	
	private bool _addItem(int Type, int GoodsID,CData_ShopAchevement_Element element)
	{
		// A Type seen for the first time gets an empty inner dictionary, so the duplicate check
		// matters only inside an existing Type.
		if( m_Data.ContainsKey( Type ) ) 
		{
			Dictionary<int, CData_ShopAchevement_Element> tAchevementData = m_Data[ Type ];


			if( tAchevementData.ContainsKey( GoodsID ) )
			{
				string Data = "error:table[ShopAchevement]Type[" + Type+"]GoodsID[" + GoodsID+"] repeat error!";
				UnityEngine.Debug.LogError(Data);
				return false;
			}
			
		} else {
		
			 m_Data[Type] = new Dictionary<int, CData_ShopAchevement_Element>();
			
		}
		
		m_Data[Type][GoodsID] = element;
		
		return true;
	}

	
	
	/// <summary>
	/// Returns the live cache, not a copy, so a caller's changes affect every later lookup.
	/// </summary>
	public Dictionary<int, Dictionary<int, CData_ShopAchevement_Element>>  GetAll( )
	{
		return m_Data;
	}
	
	/// <summary>
	/// A miss on either key returns a new element that is not added to the cache, so callers never
	/// get null but edits to that element do not persist.
	/// </summary>
	public CData_ShopAchevement_Element GetValue_ByTypeAndGoodsID( int Type, int GoodsID )
	{
		if( m_Data.ContainsKey( Type ) ) 
		{
			Dictionary<int, CData_ShopAchevement_Element> tAchevementData = m_Data[ Type ];
			
			
			if( tAchevementData.ContainsKey( GoodsID ) )
			{
				return tAchevementData [GoodsID];
			}
		}
		
		CData_ShopAchevement_Element element = new CData_ShopAchevement_Element();

		return element;
	}

	/// <summary>
	/// A hit returns the stored inner dictionary, so edits reach the cache; a miss returns a new
	/// empty one whose edits are lost.
	/// </summary>
	public Dictionary<int, CData_ShopAchevement_Element> GetValue_ByType(int Type)
	{
		if (m_Data.ContainsKey(Type))
		{
			return m_Data[Type];
		}

        Dictionary<int, CData_ShopAchevement_Element> element = new Dictionary<int, CData_ShopAchevement_Element>();

		return element;
	}


    /// <summary>
    /// Each UnSerialize consumes one element's fields in the order its Serialize writes them, and
    /// the loop ends when Position reaches Size; m_Data is not cleared here, so earlier entries
    /// stay.
    /// </summary>
    public override void LoadData(byte[] bytes)
    {

        Packet packet = new Packet(bytes);

        while (packet.Position < packet.Size)
        {

            CData_ShopAchevement_Element info = new CData_ShopAchevement_Element();
            info.SetError(false);
            info.UnSerialize(packet);

            // The result is ignored, so a duplicate pair is logged and skipped while reading
            // continues, unlike the text loader, which stops.
            _addItem(info.m_Type, info.m_GoodsID, info);

        }


    }

	

	/// <summary>
	/// Elements are written one after another with no count, outer then inner dictionaries;
	/// LoadData(byte[]) finds the end only by reaching the packet's size.
	/// </summary>
	public override void Serialize(ref Packet sPack)
	{
		foreach( KeyValuePair< int, Dictionary<int, CData_ShopAchevement_Element> > item in m_Data)
		{
            foreach (KeyValuePair<int, CData_ShopAchevement_Element> item_2 in item.Value)
            {
                item_2.Value.Serialize(ref sPack);
            }
 		}
	}

}

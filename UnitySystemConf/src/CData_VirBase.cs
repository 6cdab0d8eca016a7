/*
 * Loads game configuration tables into keyed lookups in memory, each held by a single shared
 * instance of a CData_VirBase subclass. A table comes either as text, which LoadData(string) cuts
 * into a string grid with two header rows and data from row 3 on, or as a packet of elements read
 * back to back by LoadData(byte[]). Serialize writes that second form from whatever is loaded, in
 * the same field order each element's UnSerialize reads. Init empties the map and hands LoadData
 * to ConfFact.ReqConf as the callback for the named asset. The GetValue_ lookups return a new
 * element instead of null on a miss, and CreateInsByName builds a table object from its class
 * name.
 */
using UnityEngine;
using System.Text;
using System.Collections.Generic;


/// <summary>
/// Well table keyed on two levels: WellType, then WellID within it. The same WellID may appear
/// under different types, but only once within one type. Each row has six plain columns, then a
/// base set of three item id and count pairs plus a diamond figure, then the same set again under
/// the W2, W3 and W4 prefixes.
/// </summary>
public class CData_BusActWell : CData_VirBase
{
    /// <summary>
    /// Created on the first GetInstance call and then kept; Init and both loaders fill this one
    /// object.
    /// </summary>
    private static CData_BusActWell m_Instance = null;

    /// <summary>
    /// Outer key is WellType and inner key is WellID. GetAll and a found GetValue_ByWellType hand
    /// out these live dictionaries, so changes made through them change the table itself.
    /// </summary>
    private Dictionary<int, Dictionary<int, CData_BusActWell_Element>> m_Data = new Dictionary<int, Dictionary<int, CData_BusActWell_Element>>();

    public CData_BusActWell() { }

    /// <summary>
    /// Creates the instance on the first call and returns that same object on every later call.
    /// </summary>
    public static CData_BusActWell GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_BusActWell();
        }
        return m_Instance;
    }

    /// <summary>
    /// The map is emptied before the request, so a reload does not collide with old keys in
    /// _addItem's duplicate check. Rows come in only through the LoadData callback passed to
    /// ConfFact.ReqConf with the asset name.
    /// </summary>
    public void Init()
    {
        m_Data.Clear();
        ConfFact.ReqConf("BusActWell.unity3d", GetInstance().LoadData);
    }

    public override void LoadData(string szText)
    {
        // Rows 1 and 2 of the grid are header rows, with a table cell and a name cell per column.
        // Data starts at row 3, and row 0 is not read here.
        string[][] data = SystemTextManager.GetTableArray(szText);
        for (int row = 3; row < data.Length; ++row)
        {
		        // A row whose first cell is only a newline counts as blank and is skipped without
		        // adding anything.
		        if (data[row][0].Equals("\n"))
		        {
			        continue;
		        }
	        CData_BusActWell_Element cData_BusActWell = new CData_BusActWell_Element();
	        // Marks the element as filled, so GetError on it reports false from here on.
	        cData_BusActWell.SetError(false);
            // Column cursor for this row. Each field step reads both header cells at the cursor,
            // moves past one column whose table and name cells are both empty, reads the data
            // cell, then steps on. Example: with blank headers in column 0, WellType comes from
            // column 1 and WellID from column 2. The skip is an if and not a loop, so two blank
            // columns in a row are not both passed over.
            int index = 0;
            try
           {
                string table = data[1][index];
                string name = data[2][index];

                if (table == string.Empty && name == string.Empty)
                    index++;
                // When the cursor has gone past the header width, continue drops the row and
                // nothing is added for it.
                if (index > data[1].Length)
                    continue;
                string szData = data[row][index];
                // Only this first cell has newline characters removed before parsing; later cells
                // are parsed as they stand.
                szData = szData.Replace("\n", string.Empty);
	            // Convert.ToInt32 throws FormatException for text that is not an integer,
	            // including an empty cell. That lands in the catch below, which ends the whole
	            // load.
	            cData_BusActWell.m_WellType = System.Convert.ToInt32( szData );
	            index++;
                table = data[1][index];
                name = data[2][index];

                if (table == string.Empty && name == string.Empty)
                    index++;
                if (index > data[1].Length)
                    continue;
                szData = data[row][index];
	            // From here on each field follows the same step: skip check, width check, read,
	            // parse, advance.
	            cData_BusActWell.m_WellID = System.Convert.ToInt32( szData );
	            index++;
                table = data[1][index];
                name = data[2][index];

                if (table == string.Empty && name == string.Empty)
                    index++;
                if (index > data[1].Length)
                    continue;
                szData = data[row][index];
	            cData_BusActWell.m_WellTime = System.Convert.ToInt32( szData );
	            index++;
                table = data[1][index];
                name = data[2][index];

                if (table == string.Empty && name == string.Empty)
                    index++;
                if (index > data[1].Length)
                    continue;
                szData = data[row][index];
	            cData_BusActWell.m_ConNum = System.Convert.ToInt32( szData );
	            index++;
                table = data[1][index];
                name = data[2][index];

                if (table == string.Empty && name == string.Empty)
                    index++;
                if (index > data[1].Length)
                    continue;
                szData = data[row][index];
	            cData_BusActWell.m_BuyVipLimit = System.Convert.ToInt32( szData );
	            index++;
                table = data[1][index];
                name = data[2][index];

                if (table == string.Empty && name == string.Empty)
                    index++;
                if (index > data[1].Length)
                    continue;
                szData = data[row][index];
	            cData_BusActWell.m_ViewVipLimit = System.Convert.ToInt32( szData );
	            index++;
                table = data[1][index];
                name = data[2][index];

                if (table == string.Empty && name == string.Empty)
                    index++;
                if (index > data[1].Length)
                    continue;
                szData = data[row][index];
	            // First of the base set's three item id and count pairs; m_WellDiamond comes after
	            // the third pair.
	            cData_BusActWell.m_ItemID1 = System.Convert.ToInt32( szData );
	            index++;
                table = data[1][index];
                name = data[2][index];

                if (table == string.Empty && name == string.Empty)
                    index++;
                if (index > data[1].Length)
                    continue;
                szData = data[row][index];
	            cData_BusActWell.m_ItemNum1 = System.Convert.ToInt32( szData );
	            index++;
                table = data[1][index];
                name = data[2][index];

                if (table == string.Empty && name == string.Empty)
                    index++;
                if (index > data[1].Length)
                    continue;
                szData = data[row][index];
	            cData_BusActWell.m_ItemID2 = System.Convert.ToInt32( szData );
	            index++;
                table = data[1][index];
                name = data[2][index];

                if (table == string.Empty && name == string.Empty)
                    index++;
                if (index > data[1].Length)
                    continue;
                szData = data[row][index];
	            cData_BusActWell.m_ItemNum2 = System.Convert.ToInt32( szData );
	            index++;
                table = data[1][index];
                name = data[2][index];

                if (table == string.Empty && name == string.Empty)
                    index++;
                if (index > data[1].Length)
                    continue;
                szData = data[row][index];
	            cData_BusActWell.m_ItemID3 = System.Convert.ToInt32( szData );
	            index++;
                table = data[1][index];
                name = data[2][index];

                if (table == string.Empty && name == string.Empty)
                    index++;
                if (index > data[1].Length)
                    continue;
                szData = data[row][index];
	            cData_BusActWell.m_ItemNum3 = System.Convert.ToInt32( szData );
	            index++;
                table = data[1][index];
                name = data[2][index];

                if (table == string.Empty && name == string.Empty)
                    index++;
                if (index > data[1].Length)
                    continue;
                szData = data[row][index];
	            cData_BusActWell.m_WellDiamond = System.Convert.ToInt32( szData );
	            index++;
                table = data[1][index];
                name = data[2][index];

                if (table == string.Empty && name == string.Empty)
                    index++;
                if (index > data[1].Length)
                    continue;
                szData = data[row][index];
	            // The W2 set repeats the base layout, three id and count pairs and then
	            // W2WellDiamond, and W3 and W4 do the same. A full row therefore has 6 + 4 × 7 =
	            // 34 data columns, not counting a skipped blank one.
	            cData_BusActWell.m_W2ItemID1 = System.Convert.ToInt32( szData );
	            index++;
                table = data[1][index];
                name = data[2][index];

                if (table == string.Empty && name == string.Empty)
                    index++;
                if (index > data[1].Length)
                    continue;
                szData = data[row][index];
	            cData_BusActWell.m_W2ItemNum1 = System.Convert.ToInt32( szData );
	            index++;
                table = data[1][index];
                name = data[2][index];

                if (table == string.Empty && name == string.Empty)
                    index++;
                if (index > data[1].Length)
                    continue;
                szData = data[row][index];
	            cData_BusActWell.m_W2ItemID2 = System.Convert.ToInt32( szData );
	            index++;
                table = data[1][index];
                name = data[2][index];

                if (table == string.Empty && name == string.Empty)
                    index++;
                if (index > data[1].Length)
                    continue;
                szData = data[row][index];
	            cData_BusActWell.m_W2ItemNum2 = System.Convert.ToInt32( szData );
	            index++;
                table = data[1][index];
                name = data[2][index];

                if (table == string.Empty && name == string.Empty)
                    index++;
                if (index > data[1].Length)
                    continue;
                szData = data[row][index];
	            cData_BusActWell.m_W2ItemID3 = System.Convert.ToInt32( szData );
	            index++;
                table = data[1][index];
                name = data[2][index];

                if (table == string.Empty && name == string.Empty)
                    index++;
                if (index > data[1].Length)
                    continue;
                szData = data[row][index];
	            cData_BusActWell.m_W2ItemNum3 = System.Convert.ToInt32( szData );
	            index++;
                table = data[1][index];
                name = data[2][index];

                if (table == string.Empty && name == string.Empty)
                    index++;
                if (index > data[1].Length)
                    continue;
                szData = data[row][index];
	            cData_BusActWell.m_W2WellDiamond = System.Convert.ToInt32( szData );
	            index++;
                table = data[1][index];
                name = data[2][index];

                if (table == string.Empty && name == string.Empty)
                    index++;
                if (index > data[1].Length)
                    continue;
                szData = data[row][index];
	            cData_BusActWell.m_W3ItemID1 = System.Convert.ToInt32( szData );
	            index++;
                table = data[1][index];
                name = data[2][index];

                if (table == string.Empty && name == string.Empty)
                    index++;
                if (index > data[1].Length)
                    continue;
                szData = data[row][index];
	            cData_BusActWell.m_W3ItemNum1 = System.Convert.ToInt32( szData );
	            index++;
                table = data[1][index];
                name = data[2][index];

                if (table == string.Empty && name == string.Empty)
                    index++;
                if (index > data[1].Length)
                    continue;
                szData = data[row][index];
	            cData_BusActWell.m_W3ItemID2 = System.Convert.ToInt32( szData );
	            index++;
                table = data[1][index];
                name = data[2][index];

                if (table == string.Empty && name == string.Empty)
                    index++;
                if (index > data[1].Length)
                    continue;
                szData = data[row][index];
	            cData_BusActWell.m_W3ItemNum2 = System.Convert.ToInt32( szData );
	            index++;
                table = data[1][index];
                name = data[2][index];

                if (table == string.Empty && name == string.Empty)
                    index++;
                if (index > data[1].Length)
                    continue;
                szData = data[row][index];
	            cData_BusActWell.m_W3ItemID3 = System.Convert.ToInt32( szData );
	            index++;
                table = data[1][index];
                name = data[2][index];

                if (table == string.Empty && name == string.Empty)
                    index++;
                if (index > data[1].Length)
                    continue;
                szData = data[row][index];
	            cData_BusActWell.m_W3ItemNum3 = System.Convert.ToInt32( szData );
	            index++;
                table = data[1][index];
                name = data[2][index];

                if (table == string.Empty && name == string.Empty)
                    index++;
                if (index > data[1].Length)
                    continue;
                szData = data[row][index];
	            cData_BusActWell.m_W3WellDiamond = System.Convert.ToInt32( szData );
	            index++;
                table = data[1][index];
                name = data[2][index];

                if (table == string.Empty && name == string.Empty)
                    index++;
                if (index > data[1].Length)
                    continue;
                szData = data[row][index];
	            cData_BusActWell.m_W4ItemID1 = System.Convert.ToInt32( szData );
	            index++;
                table = data[1][index];
                name = data[2][index];

                if (table == string.Empty && name == string.Empty)
                    index++;
                if (index > data[1].Length)
                    continue;
                szData = data[row][index];
	            cData_BusActWell.m_W4ItemNum1 = System.Convert.ToInt32( szData );
	            index++;
                table = data[1][index];
                name = data[2][index];

                if (table == string.Empty && name == string.Empty)
                    index++;
                if (index > data[1].Length)
                    continue;
                szData = data[row][index];
	            cData_BusActWell.m_W4ItemID2 = System.Convert.ToInt32( szData );
	            index++;
                table = data[1][index];
                name = data[2][index];

                if (table == string.Empty && name == string.Empty)
                    index++;
                if (index > data[1].Length)
                    continue;
                szData = data[row][index];
	            cData_BusActWell.m_W4ItemNum2 = System.Convert.ToInt32( szData );
	            index++;
                table = data[1][index];
                name = data[2][index];

                if (table == string.Empty && name == string.Empty)
                    index++;
                if (index > data[1].Length)
                    continue;
                szData = data[row][index];
	            cData_BusActWell.m_W4ItemID3 = System.Convert.ToInt32( szData );
	            index++;
                table = data[1][index];
                name = data[2][index];

                if (table == string.Empty && name == string.Empty)
                    index++;
                if (index > data[1].Length)
                    continue;
                szData = data[row][index];
	            cData_BusActWell.m_W4ItemNum3 = System.Convert.ToInt32( szData );
	            index++;
                table = data[1][index];
                name = data[2][index];

                if (table == string.Empty && name == string.Empty)
                    index++;
                if (index > data[1].Length)
                    continue;
                szData = data[row][index];
	            cData_BusActWell.m_W4WellDiamond = System.Convert.ToInt32( szData );
	            index++;

                // If the WellType and WellID pair is already present, _addItem returns false and
                // break ends the load. Rows above stay loaded, while this row and every row below
                // it are left out.
                if (!_addItem(cData_BusActWell.m_WellType, cData_BusActWell.m_WellID, cData_BusActWell))
                    break;
            }
            catch (System.FormatException ex)
            {
                string txLine;
                // Reads the failing cell and both of its header cells again through the cursor, so
                // the log names the column, the row number and the raw text that failed to parse.
                string szData = data[row][index];
                string table = data[1][index];
                string name = data[2][index];
                txLine = "error:table[BusActWell]row[" + table + "] line[" + row + "] data[" + szData + "] change[" + name + "]error!";
                Debug.LogError(txLine);
                txLine = ex.Message;
                // The load stops at the first bad cell, and elements added before it stay in the
                // map.
                break;
            }
            // This check only runs after _addItem has just succeeded, because continue and both
            // breaks leave before reaching it.
            if (m_Data.Count == 0)
            {
                string sLogErr = "error:table[BusActWell size =0 error!";
                Debug.LogError(sLogErr);
                return;

            }
        }
    }

    /// <summary>
    /// Adds the element under both keys, creating the inner dictionary the first time a WellType
    /// appears. If the pair already exists it logs, leaves the map unchanged and returns false, so
    /// the first row with a given pair is the one kept.
    /// </summary>
    private bool _addItem(int WellType, int WellID, CData_BusActWell_Element element)
    {
        if (m_Data.ContainsKey(WellType))
        {
             Dictionary<int, CData_BusActWell_Element> m_k2V = m_Data[WellType];
	         if(m_k2V.ContainsKey( WellID))
             {
	        	string sLogErr =  "error:table[BusActWell]WellType[" + WellType + "]WellID[" + WellID + "] repeat error!";
                Debug.LogError(sLogErr);
                return false;
	         }
        }
        else
	    { 
		    m_Data[WellType] =  new  Dictionary<int, CData_BusActWell_Element>();
	    }

	    m_Data[WellType][WellID] = element;
	
	    return true;
    }

    /// <summary>
    /// Returns the live map, not a copy.
    /// </summary>
    public Dictionary<int, Dictionary<int, CData_BusActWell_Element>> GetAll()
    {
        return m_Data;
    }

    /// <summary>
    /// Two-key lookup. A missing type or a missing id gives a new element rather than null.
    /// </summary>
    public CData_BusActWell_Element GetValue_ByWellTypeAndWellID(int WellType,int WellID)
    {
        if(m_Data.ContainsKey(WellType))
        {
             Dictionary<int, CData_BusActWell_Element> result_1 = m_Data[WellType];
	    
	         if(result_1.ContainsKey( WellID))
             {
	            return result_1[ WellID];
	         }
        }
	    return new CData_BusActWell_Element();
    }

    /// <summary>
    /// A missing type returns a new empty dictionary that is not stored, so adding to it does not
    /// change the table.
    /// </summary>
    public Dictionary<int, CData_BusActWell_Element> GetValue_ByWellType(int WellType)
    {
        if(m_Data.ContainsKey(WellType))
        {
	        return m_Data[WellType];
        }
	    return new Dictionary<int, CData_BusActWell_Element>();
    }

    /// <summary>
    /// Reads elements back to back until the packet position reaches its size. There is no count,
    /// so the bytes must hold only whole elements. Unlike the text loader, this loop ignores
    /// _addItem's result: a duplicate is logged, the first copy is kept, and reading goes on.
    /// </summary>
    public override void LoadData(byte[] bytes)
    {
        Packet sPack = new Packet(bytes);
        while (sPack.Position < sPack.Size)
        {
            CData_BusActWell_Element cData_BusActWell = new CData_BusActWell_Element();
            cData_BusActWell.SetError(false);
            cData_BusActWell.UnSerialize(sPack);
		    _addItem(cData_BusActWell.m_WellType, cData_BusActWell.m_WellID, cData_BusActWell);
        }
    }

    /// <summary>
    /// Writes each element with its own Serialize, going through the inner dictionaries in
    /// outer-map order. Nothing separates the elements, which is exactly what LoadData(byte[])
    /// reads back.
    /// </summary>
    public override void Serialize(ref Packet sPack)
    {
        foreach (KeyValuePair< int, Dictionary<int, CData_BusActWell_Element>> iter in m_Data)
        {
            foreach (KeyValuePair< int, CData_BusActWell_Element> iterValue in iter.Value)
            {
                iterValue.Value.Serialize(ref sPack);
            }
        }
    }
};

/// <summary>
/// One row of the price table: a Type key, a money id and a list of prices.
/// </summary>
public class CData_BuyPrice_Element
{
	public int m_Type;
	public int m_MoneyID;
	/// <summary>
	/// Filled from a cell split on ';', so a cell of 10;20;50 gives three entries.
	/// </summary>
	public int[] m_Price;
    /// <summary>
    /// Starts as true, so an element made by a lookup miss reports GetError() as true. The loaders
    /// set it to false on each element they fill.
    /// </summary>
    public bool m_bError = true;

    public CData_BuyPrice_Element() { }

    public bool GetError()
    {
        return m_bError;
    }

    public void SetError(bool bError)
    {
        m_bError = bError;
    }

    /// <summary>
    /// Reads two ints and then an int array, in the order Serialize writes them. Changing one side
    /// without the other breaks LoadData(byte[]).
    /// </summary>
    public void UnSerialize(Packet sPack)
    {
        m_Type = sPack.GetInt();
        m_MoneyID = sPack.GetInt();
        m_Price = sPack.GetIntAry1();
    }
    public void Serialize(ref Packet sPack)
    {
        sPack.PutInt(m_Type);
        sPack.PutInt(m_MoneyID);
        sPack.PutIntAry1(m_Price);
    }
};

/// <summary>
/// Price table keyed on Type alone. It is loaded the same way as the well table, with three fields
/// per row.
/// </summary>
public class CData_BuyPrice : CData_VirBase
{
    private static CData_BuyPrice m_Instance = null;

    /// <summary>
    /// One element per Type; a repeated Type is refused by _addItem.
    /// </summary>
    private Dictionary<int, CData_BuyPrice_Element> m_Data = new Dictionary<int, CData_BuyPrice_Element>();

    public CData_BuyPrice() { }

    public static CData_BuyPrice GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_BuyPrice();
        }
        return m_Instance;
    }

    public void Init()
    {
        m_Data.Clear();
        // Empties the map first, so loading again through Init does not hit the duplicate check on
        // old Types.
        ConfFact.ReqConf("BuyPrice.unity3d", GetInstance().LoadData);
    }

    public override void LoadData(string szText)
    {
        string[][] data = SystemTextManager.GetTableArray(szText);
        // Data rows start at 3, after the two header rows that the skip checks read.
        for (int row = 3; row < data.Length; ++row)
        {
		        if (data[row][0].Equals("\n"))
		        {
			        continue;
		        }
	        // A new element per row; a row that is skipped or fails is never added, so no
	        // half-filled element stays in the map.
	        CData_BuyPrice_Element cData_BuyPrice = new CData_BuyPrice_Element();
	        cData_BuyPrice.SetError(false);
            int index = 0;
            try
           {
                string table = data[1][index];
                string name = data[2][index];

                if (table == string.Empty && name == string.Empty)
                    index++;
                // A cursor past the header width drops the row through continue, before anything
                // is added.
                if (index > data[1].Length)
                    continue;
                string szData = data[row][index];
                szData = szData.Replace("\n", string.Empty);
	            // The Type key is the only cell with newlines removed before parsing; a
	            // non-integer here throws FormatException into the catch.
	            cData_BuyPrice.m_Type = System.Convert.ToInt32( szData );
	            index++;
                table = data[1][index];
                name = data[2][index];

                if (table == string.Empty && name == string.Empty)
                    index++;
                if (index > data[1].Length)
                    continue;
                szData = data[row][index];
	            cData_BuyPrice.m_MoneyID = System.Convert.ToInt32( szData );
	            index++;
                table = data[1][index];
                name = data[2][index];

                if (table == string.Empty && name == string.Empty)
                    index++;
                if (index > data[1].Length)
                    continue;
                szData = data[row][index];
	            // The cell is split on ';' and the pieces go through StringToIntArr, so several
	            // prices fit in one column.
	            cData_BuyPrice.m_Price = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray( szData, ';' ));
	            index++;
                // This header check after the last field runs only when the header rows have a
                // column past Price.
                if (index < data[1].Length && index < data[2].Length)
                {
                    table = data[1][index];
                    name = data[2][index];

                    if (table == string.Empty && name == string.Empty)
                        index++;
                }
                if (index > data[1].Length)
                    continue;
                // A repeated Type makes _addItem return false, and break stops the load there,
                // leaving earlier rows in place.
                if (!_addItem(cData_BuyPrice.m_Type, cData_BuyPrice))
                    break;
            }
            catch (System.FormatException ex)
            {
                string txLine;
                // Reads the failing cell and its header cells through the cursor, so the logged
                // line names the column and the row.
                string szData = data[row][index];
                string table = data[1][index];
                string name = data[2][index];
                txLine = "error:table[BuyPrice]row[" + table + "] line[" + row + "] data[" + szData + "] change[" + name + "]error!";
                Debug.LogError(txLine);
                txLine = ex.Message;
                // The load ends at the first cell that fails to parse.
                break;
            }
            if (m_Data.Count == 0)
            {
                string sLogErr = "error:table[BuyPrice size =0 error!";
                Debug.LogError(sLogErr);
                return;

            }
        }
    }

    /// <summary>
    /// Refuses a Type that is already present and keeps the first element stored under it.
    /// </summary>
    private bool _addItem(int Type, CData_BuyPrice_Element element)
    {
        if (m_Data.ContainsKey(Type))
        {
	        string sLogErr =  "error:table[BuyPrice]Type[" + Type + "] repeat error!";
            Debug.LogError(sLogErr);
            return false;
        }

	    m_Data[Type] = element;
	
	    return true;
    }

    /// <summary>
    /// Returns the live map, so changes made through it change the table.
    /// </summary>
    public Dictionary<int, CData_BuyPrice_Element> GetAll()
    {
        return m_Data;
    }

    /// <summary>
    /// Returns a new element with GetError() true on a miss, so callers check GetError() rather
    /// than null.
    /// </summary>
    public CData_BuyPrice_Element GetValue_ByType(int Type)
    {
        if(m_Data.ContainsKey(Type))
        {
	        return m_Data[Type];
        }
	    return new CData_BuyPrice_Element();
    }

    /// <summary>
    /// Reads whole elements until the packet is used up. Duplicates are logged and skipped, and
    /// reading goes on.
    /// </summary>
    public override void LoadData(byte[] bytes)
    {
        Packet sPack = new Packet(bytes);
        while (sPack.Position < sPack.Size)
        {
            CData_BuyPrice_Element cData_BuyPrice = new CData_BuyPrice_Element();
            cData_BuyPrice.SetError(false);
            cData_BuyPrice.UnSerialize(sPack);
		    _addItem(cData_BuyPrice.m_Type, cData_BuyPrice);
        }
    }

    /// <summary>
    /// Writes elements in dictionary order with no count, in the layout LoadData(byte[]) reads.
    /// </summary>
    public override void Serialize(ref Packet sPack)
    {
        foreach (KeyValuePair< int, CData_BuyPrice_Element> iter in m_Data)
        {
            iter.Value.Serialize(ref sPack);
        }
    }
};

/*
this data struct:
WellType 
WellID 
WellTime 
ConNum 
BuyVipLimit 
ViewVipLimit 
ItemID1 
ItemNum1 
ItemID2 
ItemNum2 
ItemID3 
ItemNum3 
WellDiamond 
W2ItemID1 
W2ItemNum1 
W2ItemID2 
W2ItemNum2 
W2ItemID3 
W2ItemNum3 
W2WellDiamond 
W3ItemID1 
W3ItemNum1 
W3ItemID2 
W3ItemNum2 
W3ItemID3 
W3ItemNum3 
W3WellDiamond 
W4ItemID1 
W4ItemNum1 
W4ItemID2 
W4ItemNum2 
W4ItemID3 
W4ItemNum3 
W4WellDiamond 
*/

/*
this data struct:

Type 
MoneyID 
Price 
*/

public class CData_VirBase
{
    /// <summary>
    /// The base does nothing; a table class that does not override this writes no bytes.
    /// </summary>
    public virtual void Serialize(ref Packet sPack)
    {

    }

    /// <summary>
    /// The base ignores the text; each table class overrides this with its own grid parser.
    /// </summary>
    public virtual void LoadData(string szText)
    {

    }

    /// <summary>
    /// The base ignores the bytes; table classes override this to read back what their Serialize
    /// wrote.
    /// </summary>
    public virtual void LoadData(byte[] bytes)
    {

    }

	/// <summary>
	/// Builds a table object from its class name, logging and returning null at whichever of three
	/// steps fails. The caller must still call that object's own setup, such as Init, because only
	/// the constructor runs here.
	/// </summary>
	public static CData_VirBase CreateInsByName( string callN )
	{
		// Type.GetType with a plain name searches the calling assembly and the core library, so
		// callN is a full type name such as CData_CityLine.
		System.Type uT = System.Type.GetType( callN );
		if( null == uT )
		{
			Debug.LogError( callN + " not exist" );
			return null;
		}
		// Builds through the public parameterless constructor; each table class here declares one.
		object oI = uT.Assembly.CreateInstance( callN );
		if( null == oI )
		{
			Debug.LogError( "CreateInstance" + callN + " error" );
			return null;
		}
		// A type that exists but does not derive from CData_VirBase is logged and gives null.
		CData_VirBase cil = oI as CData_VirBase;
		if( null == cil )
		{
			Debug.LogError( "canot cast to CData_VirBase" );
			return null;
		}
		return cil;
	}

};

/*
this data struct:
LineID 
Facing 
Loop 
SpacePass 
StopTime 
CreatePosition 
*/

public class CData_CityLine_Element
{
	/// <summary>
	/// Key of the city line table; _addItem refuses a second row with the same LineID.
	/// </summary>
	public int m_LineID;
	/// <summary>
	/// Read as a float in the text form and written with PutFloat in the byte form.
	/// </summary>
	public float m_Facing;
	public int m_Loop;
	/// <summary>
	/// This field and the two after it are int lists taken from ';'-separated cells.
	/// </summary>
	public int[] m_SpacePass;
	public int[] m_StopTime;
	public int[] m_CreatePosition;
    /// <summary>
    /// True until a loader fills the element, so a lookup miss reports GetError() as true.
    /// </summary>
    public bool m_bError = true;

    public CData_CityLine_Element() { }

    public bool GetError()
    {
        return m_bError;
    }

    public void SetError(bool bError)
    {
        m_bError = bError;
    }

    /// <summary>
    /// Field order here must match Serialize: int, float, int, then three int arrays.
    /// </summary>
    public void UnSerialize(Packet sPack)
    {
        m_LineID = sPack.GetInt();
        m_Facing = sPack.GetFloat();
        m_Loop = sPack.GetInt();
        m_SpacePass = sPack.GetIntAry1();
        m_StopTime = sPack.GetIntAry1();
        m_CreatePosition = sPack.GetIntAry1();
    }
    public void Serialize(ref Packet sPack)
    {
        sPack.PutInt(m_LineID);
        sPack.PutFloat(m_Facing);
        sPack.PutInt(m_Loop);
        sPack.PutIntAry1(m_SpacePass);
        sPack.PutIntAry1(m_StopTime);
        sPack.PutIntAry1(m_CreatePosition);
    }
};

/// <summary>
/// City line table keyed on LineID, with six fields per row.
/// </summary>
public class CData_CityLine : CData_VirBase
{
    private static CData_CityLine m_Instance = null;

    private Dictionary<int, CData_CityLine_Element> m_Data = new Dictionary<int, CData_CityLine_Element>();

    public CData_CityLine() { }

    public static CData_CityLine GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_CityLine();
        }
        return m_Instance;
    }

    public void Init()
    {
        m_Data.Clear();
        // Empties the map before requesting the asset, so old LineIDs do not trip the duplicate
        // check.
        ConfFact.ReqConf("CityLine.unity3d", GetInstance().LoadData);
    }

    public override void LoadData(string szText)
    {
        // Rows 1 and 2 are read as header rows for the blank-column skip, and data starts at row
        // 3.
        string[][] data = SystemTextManager.GetTableArray(szText);
        for (int row = 3; row < data.Length; ++row)
        {
		        // A row that starts with a lone newline cell is skipped as blank.
		        if (data[row][0].Equals("\n"))
		        {
			        continue;
		        }
	        CData_CityLine_Element cData_CityLine = new CData_CityLine_Element();
	        cData_CityLine.SetError(false);
            int index = 0;
            try
           {
                string table = data[1][index];
                string name = data[2][index];

                if (table == string.Empty && name == string.Empty)
                    index++;
                if (index > data[1].Length)
                    continue;
                string szData = data[row][index];
                // Only the key cell has newlines removed; later cells are parsed as they come.
                szData = szData.Replace("\n", string.Empty);
	            cData_CityLine.m_LineID = System.Convert.ToInt32( szData );
	            index++;
                table = data[1][index];
                name = data[2][index];

                if (table == string.Empty && name == string.Empty)
                    index++;
                if (index > data[1].Length)
                    continue;
                szData = data[row][index];
	            // float.Parse uses the invariant culture, so the table's decimal separator is a dot.
	            cData_CityLine.m_Facing = float.Parse( szData, System.Globalization.CultureInfo.InvariantCulture );
	            index++;
                table = data[1][index];
                name = data[2][index];

                if (table == string.Empty && name == string.Empty)
                    index++;
                if (index > data[1].Length)
                    continue;
                szData = data[row][index];
	            cData_CityLine.m_Loop = System.Convert.ToInt32( szData );
	            index++;
                table = data[1][index];
                name = data[2][index];

                if (table == string.Empty && name == string.Empty)
                    index++;
                if (index > data[1].Length)
                    continue;
                szData = data[row][index];
	            // A cell of 1;2;3 gives a three-entry array after the split on ';'.
	            cData_CityLine.m_SpacePass = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray( szData, ';' ));
	            index++;
                table = data[1][index];
                name = data[2][index];

                if (table == string.Empty && name == string.Empty)
                    index++;
                if (index > data[1].Length)
                    continue;
                szData = data[row][index];
	            cData_CityLine.m_StopTime = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray( szData, ';' ));
	            index++;
                table = data[1][index];
                name = data[2][index];

                if (table == string.Empty && name == string.Empty)
                    index++;
                if (index > data[1].Length)
                    continue;
                szData = data[row][index];
	            cData_CityLine.m_CreatePosition = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray( szData, ';' ));
	            index++;

                // On a repeated LineID, break ends the whole load, and rows read earlier stay in
                // the map.
                if (!_addItem(cData_CityLine.m_LineID, cData_CityLine))
                    break;
            }
            catch (System.FormatException ex)
            {
                string txLine;
                // Logs the failing cell with its header cells; the break below then ends the load.
                string szData = data[row][index];
                string table = data[1][index];
                string name = data[2][index];
                txLine = "error:table[CityLine]row[" + table + "] line[" + row + "] data[" + szData + "] change[" + name + "]error!";
                Debug.LogError(txLine);
                txLine = ex.Message;
                break;
            }
            if (m_Data.Count == 0)
            {
                string sLogErr = "error:table[CityLine size =0 error!";
                Debug.LogError(sLogErr);
                return;

            }
        }
    }

    /// <summary>
    /// Refuses a repeated LineID, so the first row wins.
    /// </summary>
    private bool _addItem(int LineID, CData_CityLine_Element element)
    {
        if (m_Data.ContainsKey(LineID))
        {
	        string sLogErr =  "error:table[CityLine]LineID[" + LineID + "] repeat error!";
            Debug.LogError(sLogErr);
            return false;
        }

	    m_Data[LineID] = element;
	
	    return true;
    }

    /// <summary>
    /// Returns the live map, not a copy.
    /// </summary>
    public Dictionary<int, CData_CityLine_Element> GetAll()
    {
        return m_Data;
    }

    /// <summary>
    /// A miss returns a new element with GetError() true, never null.
    /// </summary>
    public CData_CityLine_Element GetValue_ByLineID(int LineID)
    {
        if(m_Data.ContainsKey(LineID))
        {
	        return m_Data[LineID];
        }
	    return new CData_CityLine_Element();
    }

    /// <summary>
    /// Reads elements until the packet is used up; duplicates are logged and skipped without
    /// stopping.
    /// </summary>
    public override void LoadData(byte[] bytes)
    {
        Packet sPack = new Packet(bytes);
        while (sPack.Position < sPack.Size)
        {
            CData_CityLine_Element cData_CityLine = new CData_CityLine_Element();
            cData_CityLine.SetError(false);
            cData_CityLine.UnSerialize(sPack);
		    _addItem(cData_CityLine.m_LineID, cData_CityLine);
        }
    }

    /// <summary>
    /// Writes each element in the layout UnSerialize reads, one after another in dictionary order.
    /// </summary>
    public override void Serialize(ref Packet sPack)
    {
        foreach (KeyValuePair< int, CData_CityLine_Element> iter in m_Data)
        {
            iter.Value.Serialize(ref sPack);
        }
    }
};

/*
this data struct:
ID 
Name 
ComposePrice 
MaterialNum 
MaterialEquipID 
*/

public class CData_Compose_Element
{
	/// <summary>
	/// Key of the compose table; ids must be unique.
	/// </summary>
	public int m_ID;
	/// <summary>
	/// Taken as the raw cell text without parsing, so this column never raises the FormatException
	/// the catch handles.
	/// </summary>
	public string m_Name;
	public int m_ComposePrice;
	/// <summary>
	/// This and the next field are ';'-separated int lists.
	/// </summary>
	public int[] m_MaterialNum;
	public int[] m_MaterialEquipID;
    /// <summary>
    /// True until a loader fills the element, so a lookup miss reports GetError() as true.
    /// </summary>
    public bool m_bError = true;

    public CData_Compose_Element() { }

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
        // The name is read with GetString and written with PutStringNoZeroEnd, so the two must
        // agree on the string layout for a round trip through bytes.
        m_Name = sPack.GetString();
        m_ComposePrice = sPack.GetInt();
        m_MaterialNum = sPack.GetIntAry1();
        m_MaterialEquipID = sPack.GetIntAry1();
    }
    public void Serialize(ref Packet sPack)
    {
        sPack.PutInt(m_ID);
        sPack.PutStringNoZeroEnd(m_Name);
        sPack.PutInt(m_ComposePrice);
        sPack.PutIntAry1(m_MaterialNum);
        sPack.PutIntAry1(m_MaterialEquipID);
    }
};

/// <summary>
/// Compose table keyed on ID, with five fields per row.
/// </summary>
public class CData_Compose : CData_VirBase
{
    private static CData_Compose m_Instance = null;

    private Dictionary<int, CData_Compose_Element> m_Data = new Dictionary<int, CData_Compose_Element>();

    public CData_Compose() { }

    public static CData_Compose GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_Compose();
        }
        return m_Instance;
    }

    public void Init()
    {
        m_Data.Clear();
        // Empties the map first, so a reload through Init starts with no keys.
        ConfFact.ReqConf("Compose.unity3d", GetInstance().LoadData);
    }

    public override void LoadData(string szText)
    {
        // Data rows start at 3, after the two header rows.
        string[][] data = SystemTextManager.GetTableArray(szText);
        for (int row = 3; row < data.Length; ++row)
        {
		        if (data[row][0].Equals("\n"))
		        {
			        continue;
		        }
	        CData_Compose_Element cData_Compose = new CData_Compose_Element();
	        cData_Compose.SetError(false);
            int index = 0;
            try
           {
                string table = data[1][index];
                string name = data[2][index];

                if (table == string.Empty && name == string.Empty)
                    index++;
                if (index > data[1].Length)
                    continue;
                string szData = data[row][index];
                // Only the key cell has newlines removed before Convert.ToInt32.
                szData = szData.Replace("\n", string.Empty);
	            cData_Compose.m_ID = System.Convert.ToInt32( szData );
	            index++;
                table = data[1][index];
                name = data[2][index];

                if (table == string.Empty && name == string.Empty)
                    index++;
                if (index > data[1].Length)
                    continue;
                szData = data[row][index];
	            // Kept as text, including any characters the cell carries.
	            cData_Compose.m_Name =  szData ;
	            index++;
                table = data[1][index];
                name = data[2][index];

                if (table == string.Empty && name == string.Empty)
                    index++;
                if (index > data[1].Length)
                    continue;
                szData = data[row][index];
	            cData_Compose.m_ComposePrice = System.Convert.ToInt32( szData );
	            index++;
                table = data[1][index];
                name = data[2][index];

                if (table == string.Empty && name == string.Empty)
                    index++;
                if (index > data[1].Length)
                    continue;
                szData = data[row][index];
	            // A ';'-separated cell becomes an int list, one entry per piece.
	            cData_Compose.m_MaterialNum = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray( szData, ';' ));
	            index++;
                table = data[1][index];
                name = data[2][index];

                if (table == string.Empty && name == string.Empty)
                    index++;
                if (index > data[1].Length)
                    continue;
                szData = data[row][index];
	            cData_Compose.m_MaterialEquipID = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray( szData, ';' ));
	            index++;

                // A repeated ID stops the load through break; earlier rows stay loaded.
                if (!_addItem(cData_Compose.m_ID, cData_Compose))
                    break;
            }
            catch (System.FormatException ex)
            {
                string txLine;
                // Logs the failing cell and its header cells; the load then ends through break.
                string szData = data[row][index];
                string table = data[1][index];
                string name = data[2][index];
                txLine = "error:table[Compose]row[" + table + "] line[" + row + "] data[" + szData + "] change[" + name + "]error!";
                Debug.LogError(txLine);
                txLine = ex.Message;
                break;
            }
            if (m_Data.Count == 0)
            {
                string sLogErr = "error:table[Compose size =0 error!";
                Debug.LogError(sLogErr);
                return;

            }
        }
    }

    /// <summary>
    /// Refuses a repeated ID and keeps the first element.
    /// </summary>
    private bool _addItem(int ID, CData_Compose_Element element)
    {
        if (m_Data.ContainsKey(ID))
        {
	        string sLogErr =  "error:table[Compose]ID[" + ID + "] repeat error!";
            Debug.LogError(sLogErr);
            return false;
        }

	    m_Data[ID] = element;
	
	    return true;
    }

    public Dictionary<int, CData_Compose_Element> GetAll()
    {
        return m_Data;
    }

    /// <summary>
    /// A miss returns a new element with GetError() true, never null.
    /// </summary>
    public CData_Compose_Element GetValue_ByID(int ID)
    {
        if(m_Data.ContainsKey(ID))
        {
	        return m_Data[ID];
        }
	    return new CData_Compose_Element();
    }

    /// <summary>
    /// Reads elements back to back until the packet ends; a duplicate is logged and skipped while
    /// reading goes on.
    /// </summary>
    public override void LoadData(byte[] bytes)
    {
        Packet sPack = new Packet(bytes);
        while (sPack.Position < sPack.Size)
        {
            CData_Compose_Element cData_Compose = new CData_Compose_Element();
            cData_Compose.SetError(false);
            cData_Compose.UnSerialize(sPack);
		    _addItem(cData_Compose.m_ID, cData_Compose);
        }
    }

    /// <summary>
    /// Writes each element in dictionary order, with nothing between elements and no count.
    /// </summary>
    public override void Serialize(ref Packet sPack)
    {
        foreach (KeyValuePair< int, CData_Compose_Element> iter in m_Data)
        {
            iter.Value.Serialize(ref sPack);
        }
    }
};

/*
this data struct:
SoulID 
IsComp 
CompNeedValue 
CompNeedMoney 
SoulValue 
*/

public class CData_ComposeSoul_Element
{
	/// <summary>
	/// Probably the key of its table; every field of this element is a plain int.
	/// </summary>
	public int m_SoulID;
	public int m_IsComp;
	public int m_CompNeedValue;
	public int m_CompNeedMoney;
	public int m_SoulValue;
    /// <summary>
    /// True until a loader fills the element, so a default-built one reports GetError() as true.
    /// </summary>
    public bool m_bError = true;

    public CData_ComposeSoul_Element() { }

    public bool GetError()
    {
        return m_bError;
    }

    public void SetError(bool bError)
    {
        m_bError = bError;
    }

    /// <summary>
    /// Reads five ints in the order Serialize writes them, so the two must change together.
    /// </summary>
    public void UnSerialize(Packet sPack)
    {
        m_SoulID = sPack.GetInt();
        m_IsComp = sPack.GetInt();
        m_CompNeedValue = sPack.GetInt();
        m_CompNeedMoney = sPack.GetInt();
        m_SoulValue = sPack.GetInt();
    }
    /// <summary>
    /// Writes the same five ints in the same order UnSerialize reads them.
    /// </summary>
    public void Serialize(ref Packet sPack)
    {
        sPack.PutInt(m_SoulID);
        sPack.PutInt(m_IsComp);
        sPack.PutInt(m_CompNeedValue);
        sPack.PutInt(m_CompNeedMoney);
        sPack.PutInt(m_SoulValue);
    }
};

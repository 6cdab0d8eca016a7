/*
 * Caches the ShopGoods table as a two-level lookup from shop type to goods ID to
 * CData_ShopGoods_Element, inside a lazily created singleton. Init empties the cache and hands the
 * singleton's LoadData to ConfFact. The text overload parses the grid row by row with a
 * header-driven column walk, and the byte overload reads back the flat sequence of elements that
 * Serialize writes. Both store through _addItem, which creates a shop's inner dictionary on first
 * use and refuses a repeated pair of shop type and goods ID.
 */
using UnityEngine;
using System.Collections.Generic;

//商店

public class CData_ShopGoods_Element
{
    //商店ID
    public int m_ShopType;
    //商品ID
    public int m_GoodsID;
    //购买的商品道具
    public int m_ItemID;
    //购买的商品道具的数量
    public int m_ItemNum;
    //需要的装备1
    public int m_NeedItem1;
    //需要的装备1的数量
    public int m_NeedNum1;
    //需要的装备2
    public int m_NeedItem2;
    //需要的装备2的数量
    public int m_NeedNum2;
    //需要的钻石
    public int m_NeedDiamond;
    //商品限制的等级
    public int m_LevLimit;
    //摊位ID
    public int m_BelongTo;
    /// <summary>
    /// Starts true, so an element made with new, such as the placeholder from
    /// GetValue_ByShopTypeAndGoodsID, reports an error. Both loaders call SetError(false) on the
    /// elements they build.
    /// </summary>
    public bool m_bError = true;

    public bool GetError() { return m_bError; }
    public void SetError(bool bError) { m_bError = bError; }
    /// <summary>
    /// Reads the eleven ints in the same order Serialize writes them. The two methods must change
    /// together, or a saved packet is read into the wrong fields.
    /// </summary>
    public void UnSerialize(Packet sPack)
    {
        m_ShopType = sPack.GetInt();
        m_GoodsID = sPack.GetInt();
        m_ItemID = sPack.GetInt();
        m_ItemNum = sPack.GetInt();
        m_NeedItem1 = sPack.GetInt();
        m_NeedNum1 = sPack.GetInt();
        m_NeedItem2 = sPack.GetInt();
        m_NeedNum2 = sPack.GetInt();
        m_NeedDiamond = sPack.GetInt();
        m_LevLimit = sPack.GetInt();
        m_BelongTo = sPack.GetInt();
    }
    /// <summary>
    /// m_bError is not written, so the flag does not travel with the data; LoadData(byte[]) sets it
    /// to false before reading each element.
    /// </summary>
    public void Serialize(ref Packet sPack)
    {
        sPack.PutInt(m_ShopType);
        sPack.PutInt(m_GoodsID);
        sPack.PutInt(m_ItemID);
        sPack.PutInt(m_ItemNum);
        sPack.PutInt(m_NeedItem1);
        sPack.PutInt(m_NeedNum1);
        sPack.PutInt(m_NeedItem2);
        sPack.PutInt(m_NeedNum2);
        sPack.PutInt(m_NeedDiamond);
        sPack.PutInt(m_LevLimit);
        sPack.PutInt(m_BelongTo);
    }
}
//商店
public class CData_ShopGoods : CData_VirBase
{
    private static CData_ShopGoods m_Instance;							// 实例

    /// <summary>
    /// The outer key is ShopType and the inner key is GoodsID. A goods ID only has to be unique
    /// within one shop, so the same goods ID may appear under two shop types.
    /// </summary>
    private Dictionary<int, Dictionary<int, CData_ShopGoods_Element>> m_Data = new Dictionary<int, Dictionary<int, CData_ShopGoods_Element>>();

    public CData_ShopGoods() { }
	public static CData_ShopGoods GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_ShopGoods();
        }
        return m_Instance;
    }

    /////////////////////////////////////////////////
    // 从服务器下载/装载数据
	public void Init()
	{
		m_Data.Clear();
		// The callback is bound to the singleton, so rows always land in GetInstance()'s
		// dictionary whichever instance Init was called on.
		ConfFact.ReqConf("ShopGoods.unity3d", GetInstance().LoadData);
	}

    public override void LoadData(string szText)
    {
        string[][] dataArray = SystemTextManager.GetTableArray(szText);

        // Rows 0 to 2 are headers: rows 1 and 2 hold the table and change header of each column,
        // and data rows start at index 3.
        for (int y = 3; y < dataArray.Length; y++)
        {
            if (dataArray[y][0].Equals("\n"))
                continue;

            CData_ShopGoods_Element element = new CData_ShopGoods_Element();
            element.SetError(false);

            int x = 0;

            try
            {
                string table = dataArray[1][x];
                string change = dataArray[2][x];
                // A column with both header cells empty is treated as a spacer, and x moves past
                // it before the field is read. Only one spacer is skipped per field.
                if (table == string.Empty && change == string.Empty)
                    x++;
                if (x > dataArray[1].Length) continue;

                string data = dataArray[y][x];
                // Line breaks are stripped only from the first field of the row.
                data = data.Replace("\n", string.Empty);
                // Every field in this table is an int. A cell that Convert.ToInt32 cannot read,
                // including an empty one, raises FormatException and ends the whole load at the
                // catch below.
                element.m_ShopType = System.Convert.ToInt32(data);
                x++;

                table = dataArray[1][x];
                change = dataArray[2][x];
                if (table == string.Empty && change == string.Empty)
                    x++;
                if (x > dataArray[1].Length) continue;

                data = dataArray[y][x];
                element.m_GoodsID = System.Convert.ToInt32(data);
                x++;

                table = dataArray[1][x];
                change = dataArray[2][x];
                if (table == string.Empty && change == string.Empty)
                    x++;
                if (x > dataArray[1].Length) continue;

                data = dataArray[y][x];
                element.m_ItemID = System.Convert.ToInt32(data);
                x++;

                table = dataArray[1][x];
                change = dataArray[2][x];
                if (table == string.Empty && change == string.Empty)
                    x++;
                if (x > dataArray[1].Length) continue;

                data = dataArray[y][x];
                element.m_ItemNum = System.Convert.ToInt32(data);
                x++;

                table = dataArray[1][x];
                change = dataArray[2][x];
                if (table == string.Empty && change == string.Empty)
                    x++;
                if (x > dataArray[1].Length) continue;

                data = dataArray[y][x];
                element.m_NeedItem1 = System.Convert.ToInt32(data);
                x++;

                table = dataArray[1][x];
                change = dataArray[2][x];
                if (table == string.Empty && change == string.Empty)
                    x++;
                if (x > dataArray[1].Length) continue;

                data = dataArray[y][x];
                element.m_NeedNum1 = System.Convert.ToInt32(data);
                x++;

                table = dataArray[1][x];
                change = dataArray[2][x];
                if (table == string.Empty && change == string.Empty)
                    x++;
                if (x > dataArray[1].Length) continue;

                data = dataArray[y][x];
                element.m_NeedItem2 = System.Convert.ToInt32(data);
                x++;

                table = dataArray[1][x];
                change = dataArray[2][x];
                if (table == string.Empty && change == string.Empty)
                    x++;
                if (x > dataArray[1].Length) continue;

                data = dataArray[y][x];
                element.m_NeedNum2 = System.Convert.ToInt32(data);
                x++;

                table = dataArray[1][x];
                change = dataArray[2][x];
                if (table == string.Empty && change == string.Empty)
                    x++;
                if (x > dataArray[1].Length) continue;

                data = dataArray[y][x];
                element.m_NeedDiamond = System.Convert.ToInt32(data);
                x++;

                table = dataArray[1][x];
                change = dataArray[2][x];
                if (table == string.Empty && change == string.Empty)
                    x++;
                if (x > dataArray[1].Length) continue;

                data = dataArray[y][x];
                element.m_LevLimit = System.Convert.ToInt32(data);
                x++;

                table = dataArray[1][x];
                change = dataArray[2][x];
                if (table == string.Empty && change == string.Empty)
                    x++;
                if (x > dataArray[1].Length) continue;

                data = dataArray[y][x];
                element.m_BelongTo = System.Convert.ToInt32(data);
                x++;

                // A repeated pair of ShopType and GoodsID stops the load here, and rows stored
                // earlier stay in the cache.
                if (!_addItem(element.m_ShopType, element.m_GoodsID, element))
                    break;
            }
            catch (System.FormatException except)
            {
                // x still indexes the failing column, so the log reports its headers, the grid row
                // y and the cell that failed to convert.
                string da = dataArray[y][x];
                string tab = dataArray[1][x];
                string che = dataArray[2][x];
                string str = "error:table[ShopGoods]row[" + tab
                    + "] line[" + y + "] data[" + da + "] change[" + che + "]error!";
                Debug.LogError(str);

                str = except.Message;
                break;
            }

            if (m_Data.Count == 0)
            {
                string str = "error:table[ShopGoods size =0 error!";
                Debug.LogError(str);
                return;
            }
        }
    }

    /// <summary>
    /// For example, the first row with ShopType 2 and GoodsID 5 creates m_Data[2] and stores the
    /// element at [2][5]. A later 2/6 row joins the same inner dictionary. Another 2/5 row is
    /// logged and rejected without replacing the first.
    /// </summary>
    private bool _addItem(int ShopType, int GoodsID, CData_ShopGoods_Element element)
    {
        if (m_Data.ContainsKey(ShopType))
        {
            Dictionary<int, CData_ShopGoods_Element> _Dicttemp = m_Data[ShopType];

            if (_Dicttemp.ContainsKey(GoodsID))
            {
                string str = "error:table[ShopGoods]ShopType[" + ShopType + "]GoodsID[" + GoodsID + "] repeat error!";
                Debug.LogError(str);
                return false;
            }
        }
        else
        {
            m_Data[ShopType] = new Dictionary<int, CData_ShopGoods_Element>();
        }

        m_Data[ShopType][GoodsID] = element;
        return true;
    }

    /////////////////////////////////////////////////
    // 获得数据

    public Dictionary<int, Dictionary<int, CData_ShopGoods_Element>> GetAll()
    {
        // Returns the live nested dictionary, so caller changes affect the cache and Init clears
        // it.
        return m_Data;
    }

    public CData_ShopGoods_Element GetValue_ByShopTypeAndGoodsID(int ShopType, int GoodsID)
    {
        if (m_Data.ContainsKey(ShopType))
        {
            Dictionary<int, CData_ShopGoods_Element> _Dicttemp = m_Data[ShopType];

            if (_Dicttemp.ContainsKey(GoodsID))
                return _Dicttemp[GoodsID];
        }

        // A missing shop or goods ID yields a new, unstored element whose m_bError is still true,
        // so GetError() tells callers the lookup failed.
        return new CData_ShopGoods_Element();
    }

    public Dictionary<int, CData_ShopGoods_Element> GetValue_ByShopType(int ShopType)
    {
        // Returns the cached inner dictionary itself, so adding to it changes the cache.
        if (m_Data.ContainsKey(ShopType))
            return m_Data[ShopType];

        // For an unknown shop type this empty dictionary is not stored, so adding to it leaves the
        // cache unchanged.
        return new Dictionary<int, CData_ShopGoods_Element>();
    }

    public override void LoadData(byte[] bytes)
    {
        // Reads elements until Position reaches Size, and does not clear m_Data before adding.
        Packet sPack = new Packet(bytes);
        while (sPack.Position < sPack.Size)
        {
            CData_ShopGoods_Element element = new CData_ShopGoods_Element();
            element.SetError(false);

            element.UnSerialize(sPack);

            // The return value is ignored, so a duplicate pair is logged and dropped and reading
            // goes on.
            _addItem(element.m_ShopType, element.m_GoodsID, element);
        }
    }
    // 将/读取数据
    public override void Serialize(ref Packet sPack)
    {
        // Flattens both levels into one sequence. Each element carries its own ShopType and
        // GoodsID, so LoadData(byte[]) can regroup them.
        foreach (KeyValuePair<int, Dictionary<int, CData_ShopGoods_Element>> it in m_Data)
        {
            foreach (KeyValuePair<int, CData_ShopGoods_Element> it1 in it.Value)
            {
                it1.Value.Serialize(ref sPack);
            }
        }
    }
}

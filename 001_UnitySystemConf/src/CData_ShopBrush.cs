using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One row of the shop refresh table, keyed by m_ShopType. Field order here must match UnSerialize,
/// Serialize and the sheet column order in LoadData(string).
/// </summary>
public class CData_ShopBrush_Element
{
    //商店
    public int m_ShopType;
    //虚拟形象出现入口
    public int m_ShopEntrance;
    //主模型
    public string m_MasterModel;
    //虚拟形象ui的Scale
    public float m_Modelcicun;
    //虚拟形象模型buyshowui的Scale
    public float m_Model360;
    //入口排序,服务器下发数据用来分辨
    public int m_EntranceOrder;
    //入口的图标
    public string m_EntrancePic;
    //商店title图片
    public string m_TitlePic;
    //商店title文字
    public string m_TitleText;
    //商店摊位板子文字
    public string m_TitlePaperText;
    //购买的确认提示
    public string m_ShopConfirmTips;
    //商店刷新的确认提示
    public string m_ShopRefreshTips;
    public string m_TalkRandom1;
    public string m_TalkRandom2;
    public string m_TalkRandom3;
    //刷新时间
    public int[] m_Time = new int[6];
    //需求货币类型
    public int m_MoneyID;
    //刷新需求货币
    public int[] m_Money = new int[6];
    //vip等级低于value,不显示
    public int m_VIPLvLimitShow;
    public int m_VIPLvLimit;
    //商店成就ID
    public int m_ShopAchievementType;
    //商店扣除货币类型
    public int m_ShopCoinType;
    /// <summary>
    /// Starts true so an element built by a failed lookup reads as an error. The loaders set it
    /// false before filling the element.
    /// </summary>
    public bool m_bError = true;

    public bool GetError() { return m_bError; }
    public void SetError(bool bError) { m_bError = bError; }
    public void UnSerialize(Packet sPack)
    {
        m_ShopType = sPack.GetInt();
        m_ShopEntrance = sPack.GetInt();
        m_MasterModel = sPack.GetString();
        m_Modelcicun = sPack.GetFloat();
        m_Model360 = sPack.GetFloat();
        m_EntranceOrder = sPack.GetInt();
        m_EntrancePic = sPack.GetString();
        m_TitlePic = sPack.GetString();
        m_TitleText = sPack.GetString();
        m_TitlePaperText = sPack.GetString();
        m_ShopConfirmTips = sPack.GetString();
        m_ShopRefreshTips = sPack.GetString();
        m_TalkRandom1 = sPack.GetString();
        m_TalkRandom2 = sPack.GetString();
        m_TalkRandom3 = sPack.GetString();
        // The array is read with the length of the field's current array, which is 6 as declared.
        // A sheet row that was split into a different count does not change what the binary reader
        // expects.
        m_Time = sPack.GetIntArray(m_Time.Length);
        m_MoneyID = sPack.GetInt();
        m_Money = sPack.GetIntArray(m_Money.Length);
        m_VIPLvLimitShow = sPack.GetInt();
        m_VIPLvLimit = sPack.GetInt();
        m_ShopAchievementType = sPack.GetInt();
        m_ShopCoinType = sPack.GetInt();
    }
    /// <summary>
    /// Writes the fields in exactly the order UnSerialize reads them. Reordering either side shifts
    /// every later field in the packet.
    /// </summary>
    public void Serialize(ref Packet sPack)
    {
        sPack.PutInt(m_ShopType);
        sPack.PutInt(m_ShopEntrance);
        sPack.PutStringNoZeroEnd(m_MasterModel);
        sPack.PutFloat(m_Modelcicun);
        sPack.PutFloat(m_Model360);
        sPack.PutInt(m_EntranceOrder);
        sPack.PutStringNoZeroEnd(m_EntrancePic);
        sPack.PutStringNoZeroEnd(m_TitlePic);
        sPack.PutStringNoZeroEnd(m_TitleText);
        sPack.PutStringNoZeroEnd(m_TitlePaperText);
        sPack.PutStringNoZeroEnd(m_ShopConfirmTips);
        sPack.PutStringNoZeroEnd(m_ShopRefreshTips);
        sPack.PutStringNoZeroEnd(m_TalkRandom1);
        sPack.PutStringNoZeroEnd(m_TalkRandom2);
        sPack.PutStringNoZeroEnd(m_TalkRandom3);
        // The array length is taken from the current array. An element loaded from the sheet with
        // other than 6 values writes a different count than UnSerialize reads back, and that
        // misaligns every following record.
        sPack.PutIntArray(m_Time, m_Time.Length);
        sPack.PutInt(m_MoneyID);
        sPack.PutIntArray(m_Money, m_Money.Length);
        sPack.PutInt(m_VIPLvLimitShow);
        sPack.PutInt(m_VIPLvLimit);
        sPack.PutInt(m_ShopAchievementType);
        sPack.PutInt(m_ShopCoinType);
    }
}

/// <summary>
/// Shared lookup of shop refresh rows, keyed by shop type. It is filled either from a text sheet or
/// from a binary packet.
/// </summary>
public class CData_ShopBrush : CData_VirBase
{
    private static CData_ShopBrush m_Instance;							// 实例

    private Dictionary<int, CData_ShopBrush_Element> m_Data = new Dictionary<int, CData_ShopBrush_Element>();

    public CData_ShopBrush() { }
	/// <summary>
	/// Lazily creates the single instance on first use. Init must run on that instance for the data
	/// to be visible to later callers.
	/// </summary>
	public static CData_ShopBrush GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_ShopBrush();
        }
        return m_Instance;
    }

    /////////////////////////////////////////////////
    // 从服务器下载/装载数据
	public void Init()
	{
		// Clearing first lets a reload replace the data instead of tripping the duplicate check in
		// _addItem.
		m_Data.Clear();
		ConfFact.ReqConf("ShopBrush.unity3d", GetInstance().LoadData);
	}

    /// <summary>
    /// The first three sheet rows are headers: row 1 holds column names and row 2 holds change
    /// flags. Data starts at row 3.
    /// </summary>
    public override void LoadData(string szText)
    {
        string[][] dataArray = SystemTextManager.GetTableArray(szText);

        for (int y = 3; y < dataArray.Length; y++)
        {
            // Rows whose first cell is only a line break are blank sheet lines and are skipped.
            if (dataArray[y][0].Equals("\n"))
                continue;

            CData_ShopBrush_Element element = new CData_ShopBrush_Element();
            element.SetError(false);

            int x = 0;

            try
            {
                // A column with an empty name and an empty flag is stepped over, but only one such
                // column per field. Two empty columns in a row shift every later field.
                string table = dataArray[1][x];
                string change = dataArray[2][x];
                if (table == string.Empty && change == string.Empty)
                    x++;
                if (x > dataArray[1].Length) continue;

                string data = dataArray[y][x];
                // Only the first field strips line breaks, because the first cell of a row can
                // carry the row break.
                data = data.Replace("\n", string.Empty);
                element.m_ShopType = System.Convert.ToInt32(data);
                x++;

                table = dataArray[1][x];
                change = dataArray[2][x];
                if (table == string.Empty && change == string.Empty)
                    x++;
                if (x > dataArray[1].Length) continue;

                data = dataArray[y][x];
                element.m_ShopEntrance = System.Convert.ToInt32(data);
                x++;

                table = dataArray[1][x];
                change = dataArray[2][x];
                if (table == string.Empty && change == string.Empty)
                    x++;
                if (x > dataArray[1].Length) continue;

                data = dataArray[y][x];
                element.m_MasterModel = data;
                x++;

                table = dataArray[1][x];
                change = dataArray[2][x];
                if (table == string.Empty && change == string.Empty)
                    x++;
                if (x > dataArray[1].Length) continue;

                data = dataArray[y][x];
                // float.Parse uses the current culture. A FormatException here stops the whole
                // load, not just this row.
                element.m_Modelcicun = float.Parse(data);
                x++;

                table = dataArray[1][x];
                change = dataArray[2][x];
                if (table == string.Empty && change == string.Empty)
                    x++;
                if (x > dataArray[1].Length) continue;

                data = dataArray[y][x];
                element.m_Model360 = float.Parse(data);
                x++;

                table = dataArray[1][x];
                change = dataArray[2][x];
                if (table == string.Empty && change == string.Empty)
                    x++;
                if (x > dataArray[1].Length) continue;

                data = dataArray[y][x];
                element.m_EntranceOrder = System.Convert.ToInt32(data);
                x++;

                table = dataArray[1][x];
                change = dataArray[2][x];
                if (table == string.Empty && change == string.Empty)
                    x++;
                if (x > dataArray[1].Length) continue;

                data = dataArray[y][x];
                element.m_EntrancePic = data;
                x++;

                table = dataArray[1][x];
                change = dataArray[2][x];
                if (table == string.Empty && change == string.Empty)
                    x++;
                if (x > dataArray[1].Length) continue;

                data = dataArray[y][x];
                element.m_TitlePic = data;
                x++;

                table = dataArray[1][x];
                change = dataArray[2][x];
                if (table == string.Empty && change == string.Empty)
                    x++;
                if (x > dataArray[1].Length) continue;

                data = dataArray[y][x];
                // Title and talk texts are language keys, resolved here at load time. Other text
                // fields stay raw.
                element.m_TitleText = CLanguage.getLanStr(data);
                x++;

                table = dataArray[1][x];
                change = dataArray[2][x];
                if (table == string.Empty && change == string.Empty)
                    x++;
                if (x > dataArray[1].Length) continue;

                data = dataArray[y][x];
                element.m_TitlePaperText = data;
                x++;

                table = dataArray[1][x];
                change = dataArray[2][x];
                if (table == string.Empty && change == string.Empty)
                    x++;
                if (x > dataArray[1].Length) continue;

                data = dataArray[y][x];
                element.m_ShopConfirmTips = data;
                x++;

                table = dataArray[1][x];
                change = dataArray[2][x];
                if (table == string.Empty && change == string.Empty)
                    x++;
                if (x > dataArray[1].Length) continue;

                data = dataArray[y][x];
                element.m_ShopRefreshTips = data;
                x++;

                table = dataArray[1][x];
                change = dataArray[2][x];
                if (table == string.Empty && change == string.Empty)
                    x++;
                if (x > dataArray[1].Length) continue;

                data = dataArray[y][x];
                element.m_TalkRandom1 = CLanguage.getLanStr(data);
                x++;

                table = dataArray[1][x];
                change = dataArray[2][x];
                if (table == string.Empty && change == string.Empty)
                    x++;
                if (x > dataArray[1].Length) continue;

                data = dataArray[y][x];
                element.m_TalkRandom2 = CLanguage.getLanStr(data);
                x++;

                table = dataArray[1][x];
                change = dataArray[2][x];
                if (table == string.Empty && change == string.Empty)
                    x++;
                if (x > dataArray[1].Length) continue;

                data = dataArray[y][x];
                element.m_TalkRandom3 = CLanguage.getLanStr(data);
                x++;

                table = dataArray[1][x];
                change = dataArray[2][x];
                if (table == string.Empty && change == string.Empty)
                    x++;
                if (x > dataArray[1].Length) continue;

                data = dataArray[y][x];
                // Semicolon-separated list. For example, "6;12;18" gives three refresh times.
                element.m_Time = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(data, ';'));
                x++;

                table = dataArray[1][x];
                change = dataArray[2][x];
                if (table == string.Empty && change == string.Empty)
                    x++;
                if (x > dataArray[1].Length) continue;

                data = dataArray[y][x];
                element.m_MoneyID = System.Convert.ToInt32(data);
                x++;

                table = dataArray[1][x];
                change = dataArray[2][x];
                if (table == string.Empty && change == string.Empty)
                    x++;
                if (x > dataArray[1].Length) continue;

                data = dataArray[y][x];
                element.m_Money = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(data, ';'));
                x++;

                table = dataArray[1][x];
                change = dataArray[2][x];
                if (table == string.Empty && change == string.Empty)
                    x++;
                if (x > dataArray[1].Length) continue;

                data = dataArray[y][x];
                element.m_VIPLvLimitShow = System.Convert.ToInt32(data);
                x++;

                table = dataArray[1][x];
                change = dataArray[2][x];
                if (table == string.Empty && change == string.Empty)
                    x++;
                if (x > dataArray[1].Length) continue;

                data = dataArray[y][x];
                element.m_VIPLvLimit = System.Convert.ToInt32(data);
                x++;

                table = dataArray[1][x];
                change = dataArray[2][x];
                if (table == string.Empty && change == string.Empty)
                    x++;
                if (x > dataArray[1].Length) continue;

                data = dataArray[y][x];
                element.m_ShopAchievementType = System.Convert.ToInt32(data);
                x++;

                table = dataArray[1][x];
                change = dataArray[2][x];
                if (table == string.Empty && change == string.Empty)
                    x++;
                if (x > dataArray[1].Length) continue;

                data = dataArray[y][x];
                element.m_ShopCoinType = System.Convert.ToInt32(data);
                x++;

                // A duplicate shop type logs an error and stops loading all remaining rows.
                if (!_addItem(element.m_ShopType, element))
                    break;
            }
            catch (System.FormatException except)
            {
                // x still points at the column that failed, so the log names that cell and its
                // header.
                string da = dataArray[y][x];
                string tab = dataArray[1][x];
                string che = dataArray[2][x];
                string str = "error:table[ShopBrush]row[" + tab
                    + "] line[" + y + "] data[" + da + "] change[" + che + "]error!";
                Debug.LogError(str);

                str = except.Message;
                // Any bad cell ends the load. Rows read before it stay in m_Data.
                break;
            }

            // This check runs inside the row loop, after each row. It returns as soon as one
            // processed row leaves the table empty.
            if (m_Data.Count == 0)
            {
                string str = "error:table[ShopBrush size =0 error!";
                Debug.LogError(str);
                return;
            }
        }
    }

    /// <summary>
    /// Returns false on a duplicate shop type and keeps the first entry.
    /// </summary>
    private bool _addItem(int ShopType, CData_ShopBrush_Element element)
    {
        if (m_Data.ContainsKey(ShopType))
        {
            string str = "error:table[ShopBrush]ShopType[" + ShopType + "] repeat error!";
            Debug.LogError(str);
            return false;
        }

        m_Data[ShopType] = element;
        return true;
    }

    /////////////////////////////////////////////////
    // 获得数据

    public Dictionary<int, CData_ShopBrush_Element> GetAll()
    {
        return m_Data;
    }

    /// <summary>
    /// Never returns null. An unknown shop type yields a new element whose m_bError is true and
    /// whose arrays are zero-filled.
    /// </summary>
    public CData_ShopBrush_Element GetValue_ByShopType(int ShopType)
    {
        if (m_Data.ContainsKey(ShopType))
            return m_Data[ShopType];

        CData_ShopBrush_Element element = new CData_ShopBrush_Element();
        return element;
    }

    /// <summary>
    /// Reads records back to back until the packet is exhausted. Here duplicates are logged and
    /// skipped instead of ending the load.
    /// </summary>
    public override void LoadData(byte[] bytes)
    {
        Packet sPack = new Packet(bytes);
        while (sPack.Position < sPack.Size)
        {
            CData_ShopBrush_Element element = new CData_ShopBrush_Element();
            element.SetError(false);

            element.UnSerialize(sPack);

            _addItem(element.m_ShopType, element);
        }
    }
    // 将/读取数据
    public override void Serialize(ref Packet sPack)
    {
        // Writes in dictionary enumeration order. Readers rely only on the record layout, not on
        // the order.
        foreach (KeyValuePair<int, CData_ShopBrush_Element> it in m_Data)
        {
            it.Value.Serialize(ref sPack);
        }
    }
}

/*
 * Caches the ShopBrush configuration table as one CData_ShopBrush_Element per shop type, inside a
 * lazily created singleton. Init empties the cache and asks ConfFact for the table, passing the
 * singleton's LoadData as the callback. The text overload turns the grid from
 * SystemTextManager.GetTableArray into elements row by row. The byte overload rebuilds the same
 * cache from a Packet laid out by Serialize. Both loaders store through _addItem, which refuses a
 * shop type that is already present, and lookups made before the callback runs see an empty cache.
 */
using UnityEngine;
using System.Collections.Generic;

public class CData_ShopBrush : CData_VirBase
{
    /// <summary>
    /// Created on the first GetInstance call and then reused. The constructor is public, so other
    /// instances can still exist alongside this one.
    /// </summary>
    private static CData_ShopBrush m_Instance;							// 实例

    /// <summary>
    /// Keyed by ShopType, with exactly one element per key; the first row stored for a key is the
    /// one kept.
    /// </summary>
    private Dictionary<int, CData_ShopBrush_Element> m_Data = new Dictionary<int, CData_ShopBrush_Element>();

    public CData_ShopBrush() { }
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
		// Emptied before the request so that a reload starts from nothing instead of merging with
		// the rows of an earlier load.
		m_Data.Clear();
		// The callback is bound to GetInstance(), not to this, so parsed rows always land in the
		// singleton's dictionary even when Init is called on another instance.
		ConfFact.ReqConf("ShopBrush.unity3d", GetInstance().LoadData);
	}

    public override void LoadData(string szText)
    {
        // Rows 0 to 2 of the grid are headers: rows 1 and 2 are read per column as the table and
        // change headers, and data starts at row 3.
        string[][] dataArray = SystemTextManager.GetTableArray(szText);

        for (int y = 3; y < dataArray.Length; y++)
        {
            // A row is skipped only when its first cell is exactly "\n"; any other content in that
            // cell is parsed as data.
            if (dataArray[y][0].Equals("\n"))
                continue;

            CData_ShopBrush_Element element = new CData_ShopBrush_Element();
            element.SetError(false);

            // Column cursor shared by every field read below. Each field advances it by one, plus
            // one more when the field first skips a spacer column.
            int x = 0;

            try
            {
                string table = dataArray[1][x];
                string change = dataArray[2][x];
                // A column whose table and change header cells are both empty is skipped. For
                // example, with empty headers in column 0, x becomes 1, ShopType is read from
                // column 1, and the next field checks the headers of column 2. Only one column is
                // skipped per field, so two adjacent spacer columns would shift every later field
                // by one.
                if (table == string.Empty && change == string.Empty)
                    x++;
                // When x has run past the header row's length, continue drops this whole row
                // without adding it and moves on to the next row.
                if (x > dataArray[1].Length) continue;

                string data = dataArray[y][x];
                // Only the first field has its line breaks removed; every later cell goes to its
                // converter exactly as GetTableArray returned it.
                data = data.Replace("\n", string.Empty);
                // Convert.ToInt32 throws FormatException for text that is not a whole number,
                // including an empty cell. That sends control to the catch below and ends the
                // load. A value outside the int range throws OverflowException instead, which this
                // method does not catch.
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
                // float.Parse uses the invariant culture. A FormatException here stops the whole
                // load, not just this row.
                element.m_Modelcicun = float.Parse(data, System.Globalization.CultureInfo.InvariantCulture);
                x++;

                table = dataArray[1][x];
                change = dataArray[2][x];
                if (table == string.Empty && change == string.Empty)
                    x++;
                if (x > dataArray[1].Length) continue;

                data = dataArray[y][x];
                element.m_Model360 = float.Parse(data, System.Globalization.CultureInfo.InvariantCulture);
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
                // TitleText and the three TalkRandom fields go through CLanguage.getLanStr.
                // TitlePaperText, both tips fields, the model name and the picture fields keep the
                // raw cell text.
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
                // The cell is split on ';' and the pieces are converted by
                // SystemOperation.StringToIntArr, so one cell holds a whole list; m_Money below is
                // read the same way.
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

                // A repeated ShopType ends parsing of all later rows. Rows already stored stay in
                // the cache.
                if (!_addItem(element.m_ShopType, element))
                    break;
            }
            catch (System.FormatException except)
            {
                // x still points at the column being parsed when the exception was thrown. The log
                // therefore names that column's table header, its change header, the grid row
                // index y and the cell text that failed to convert.
                string da = dataArray[y][x];
                string tab = dataArray[1][x];
                string che = dataArray[2][x];
                string str = "error:table[ShopBrush]row[" + tab
                    + "] line[" + y + "] data[" + da + "] change[" + che + "]error!";
                Debug.LogError(str);

                str = except.Message;
                break;
            }

            if (m_Data.Count == 0)
            {
                string str = "error:table[ShopBrush size =0 error!";
                Debug.LogError(str);
                return;
            }
        }
    }

    /// <summary>
    /// Keeps the first element seen for a key. On a duplicate it logs the key and returns false
    /// without overwriting. The text loader treats that as a reason to stop, while the byte loader
    /// ignores it.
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
        // Returns the live dictionary, not a copy. Changes made by a caller alter the cache
        // itself, and a later Init clears the dictionary the caller is holding.
        return m_Data;
    }

    public CData_ShopBrush_Element GetValue_ByShopType(int ShopType)
    {
        if (m_Data.ContainsKey(ShopType))
            return m_Data[ShopType];

        // An unknown shop type yields a new element that is not stored in m_Data, so callers never
        // receive null. Unlike loaded rows, this element has not had SetError(false) called on it.
        return new CData_ShopBrush_Element();
    }

    /// <summary>
    /// Reads elements back to back until Position reaches Size, and each element's UnSerialize
    /// decides how much it consumes. This overload does not clear m_Data before adding.
    /// </summary>
    public override void LoadData(byte[] bytes)
    {
        Packet sPack = new Packet(bytes);
        while (sPack.Position < sPack.Size)
        {
            CData_ShopBrush_Element element = new CData_ShopBrush_Element();
            element.SetError(false);

            element.UnSerialize(sPack);

            // The return value is ignored here, so a duplicate is logged and dropped and reading
            // continues with the next element.
            _addItem(element.m_ShopType, element);
        }
    }
    // 将/读取数据
    public override void Serialize(ref Packet sPack)
    {
        // Writes every element in the dictionary's enumeration order, with no count or separator
        // written by this method; LoadData(byte[]) reads them back until the packet ends.
        foreach (KeyValuePair<int, CData_ShopBrush_Element> it in m_Data)
        {
            it.Value.Serialize(ref sPack);
        }
    }
}

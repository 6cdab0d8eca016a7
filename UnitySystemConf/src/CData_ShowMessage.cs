/*
 * Caches the ShowMessage table, one ID and one message per row, in a singleton dictionary keyed by
 * ID. Init clears the cache and gives ConfFact the singleton's LoadData as the callback. Message
 * text passes through CLanguage.getLanStr whether it is parsed from the text grid or read from a
 * Packet. Serialize writes the entries one after another for LoadData(byte[]).
 */
using UnityEngine;
using System.Collections.Generic;

//跑马灯提示

public class CData_ShowMessage_Element
{
    //索引ID
    public int m_ID;
    //提示内容
    public string m_Message;
    /// <summary>
    /// Starts true, so the placeholder from GetValue_ByID reports an error, while both loaders set
    /// it to false.
    /// </summary>
    public bool m_bError = true;

    public bool GetError() { return m_bError; }
    public void SetError(bool bError) { m_bError = bError; }
    public void UnSerialize(Packet sPack)
    {
        m_ID = sPack.GetInt();
        m_Message = sPack.GetString();
        // The stored text is the getLanStr result, not the raw string read from the packet.
        m_Message = CLanguage.getLanStr(m_Message);
    }
    /// <summary>
    /// Writes m_Message as held, which for loaded elements is already the getLanStr result, so
    /// reading it back applies getLanStr a second time.
    /// </summary>
    public void Serialize(ref Packet sPack)
    {
        sPack.PutInt(m_ID);
        sPack.PutStringNoZeroEnd(m_Message);
    }
}
//跑马灯提示
public class CData_ShowMessage : CData_VirBase
{
    private static CData_ShowMessage m_Instance;							// 实例

    private Dictionary<int, CData_ShowMessage_Element> m_Data = new Dictionary<int, CData_ShowMessage_Element>();

    public CData_ShowMessage() { }
	public static CData_ShowMessage GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_ShowMessage();
        }
        return m_Instance;
    }

    /////////////////////////////////////////////////
    // 从服务器下载/装载数据
	public void Init()
	{
		m_Data.Clear();
		// Bound to the singleton, so rows land in GetInstance()'s dictionary.
		ConfFact.ReqConf("ShowMessage.unity3d", GetInstance().LoadData);
	}

    public override void LoadData(string szText)
    {
        string[][] dataArray = SystemTextManager.GetTableArray(szText);

        for (int y = 3; y < dataArray.Length; y++)
        {
            // Rows before index 3 are headers, and a row whose first cell is exactly "\n" is
            // skipped.
            if (dataArray[y][0].Equals("\n"))
                continue;

            CData_ShowMessage_Element element = new CData_ShowMessage_Element();
            element.SetError(false);

            int x = 0;

            try
            {
                string table = dataArray[1][x];
                string change = dataArray[2][x];
                if (table == string.Empty && change == string.Empty)
                    x++;
                if (x > dataArray[1].Length) continue;

                string data = dataArray[y][x];
                // Only the ID cell has line breaks stripped. A non-numeric or empty ID raises
                // FormatException and ends the load.
                data = data.Replace("\n", string.Empty);
                element.m_ID = System.Convert.ToInt32(data);
                x++;

                table = dataArray[1][x];
                change = dataArray[2][x];
                if (table == string.Empty && change == string.Empty)
                    x++;
                if (x > dataArray[1].Length) continue;

                data = dataArray[y][x];
                element.m_Message = CLanguage.getLanStr(data);
                x++;

                table = dataArray[1][x];
                change = dataArray[2][x];
                // No field follows this check; its continue still drops the row before _addItem
                // when x has passed the header row's length.
                if (table == string.Empty && change == string.Empty)
                    x++;
                if (x > dataArray[1].Length) continue;

                // A repeated ID stops parsing of all later rows.
                if (!_addItem(element.m_ID, element))
                    break;
            }
            catch (System.FormatException except)
            {
                // Logs the headers and cell of the column that failed, with y as the grid row.
                string da = dataArray[y][x];
                string tab = dataArray[1][x];
                string che = dataArray[2][x];
                string str = "error:table[ShowMessage]row[" + tab
                    + "] line[" + y + "] data[" + da + "] change[" + che + "]error!";
                Debug.LogError(str);

                str = except.Message;
                break;
            }

            if (m_Data.Count == 0)
            {
                string str = "error:table[ShowMessage size =0 error!";
                Debug.LogError(str);
                return;
            }
        }
    }

    /// <summary>
    /// The first element for an ID wins, and a duplicate is logged and rejected.
    /// </summary>
    private bool _addItem(int ID, CData_ShowMessage_Element element)
    {
        if (m_Data.ContainsKey(ID))
        {
            string str = "error:table[ShowMessage]ID[" + ID + "] repeat error!";
            Debug.LogError(str);
            return false;
        }

        m_Data[ID] = element;
        return true;
    }

    /////////////////////////////////////////////////
    // 获得数据

    public Dictionary<int, CData_ShowMessage_Element> GetAll()
    {
        return m_Data;
    }

    public CData_ShowMessage_Element GetValue_ByID(int ID)
    {
        if (m_Data.ContainsKey(ID))
            return m_Data[ID];

        // An unknown ID gives a new, unstored element, never null.
        return new CData_ShowMessage_Element();
    }

    public override void LoadData(byte[] bytes)
    {
        Packet sPack = new Packet(bytes);
        while (sPack.Position < sPack.Size)
        {
            CData_ShowMessage_Element element = new CData_ShowMessage_Element();
            element.SetError(false);

            element.UnSerialize(sPack);

            // Duplicates are logged and dropped here while reading continues, and m_Data is not
            // cleared first.
            _addItem(element.m_ID, element);
        }
    }
    // 将/读取数据
    public override void Serialize(ref Packet sPack)
    {
        // Writes entries in the dictionary's enumeration order.
        foreach (KeyValuePair<int, CData_ShowMessage_Element> it in m_Data)
        {
            it.Value.Serialize(ref sPack);
        }
    }
}

/*
 * Loads a present table keyed by item id into a lazily created static instance. Each row gives a
 * type, a drop id, a diamond count, five item id and count pairs, and a description. Init clears
 * the dictionary and asks ConfFact for the asset with the singleton's LoadData as callback. The
 * text loader converts columns by position and the binary loader reads elements back to back. Both
 * run the description through CLanguage.getLanStr, flag the element as not in error and store it
 * through _addItem, which rejects a repeated id. Serialize writes all stored elements in the order
 * the binary loader reads them.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class CData_Present_Element
{
    public int m_ItemId;
    public int m_Type;
    public int m_DropId;
    public int m_DiamodNum;
    public int m_ItemID1;
    public int m_ItemNums1;
    public int m_ItemID2;
    public int m_ItemNums2;
    public int m_ItemID3;
    public int m_ItemNums3;
    public int m_ItemID4;
    public int m_ItemNums4;
    public int m_ItemID5;
    public int m_ItemNums5;
    public string m_Description;
    /// <summary>
    /// True by default, so only elements produced by a loader report no error.
    /// </summary>
    public bool m_bError = true;
    public bool GetError()
    {
        return m_bError;
    }
    public void SetError(bool bError)
    {
        m_bError = bError;
    }
    /// <summary>
    /// Reads fourteen ints and then one string, in the same order Serialize writes them.
    /// </summary>
    public void UnSerialize(Packet sPack)
    {
        this.m_ItemId = sPack.GetInt();
        this.m_Type = sPack.GetInt();
        this.m_DropId = sPack.GetInt();
        this.m_DiamodNum = sPack.GetInt();
        this.m_ItemID1 = sPack.GetInt();
        this.m_ItemNums1 = sPack.GetInt();
        this.m_ItemID2 = sPack.GetInt();
        this.m_ItemNums2 = sPack.GetInt();
        this.m_ItemID3 = sPack.GetInt();
        this.m_ItemNums3 = sPack.GetInt();
        this.m_ItemID4 = sPack.GetInt();
        this.m_ItemNums4 = sPack.GetInt();
        this.m_ItemID5 = sPack.GetInt();
        this.m_ItemNums5 = sPack.GetInt();
        this.m_Description = sPack.GetString();
        // The stored description is the result of getLanStr, not the raw packet string.
        this.m_Description = CLanguage.getLanStr(m_Description);
    }
    /// <summary>
    /// Writes m_Description as currently stored, which after loading is the getLanStr result.
    /// Reading that packet back runs getLanStr on it once more.
    /// </summary>
    public void Serialize(ref Packet sPack)
    {
        sPack.PutInt(this.m_ItemId);
        sPack.PutInt(this.m_Type);
        sPack.PutInt(this.m_DropId);
        sPack.PutInt(this.m_DiamodNum);
        sPack.PutInt(this.m_ItemID1);
        sPack.PutInt(this.m_ItemNums1);
        sPack.PutInt(this.m_ItemID2);
        sPack.PutInt(this.m_ItemNums2);
        sPack.PutInt(this.m_ItemID3);
        sPack.PutInt(this.m_ItemNums3);
        sPack.PutInt(this.m_ItemID4);
        sPack.PutInt(this.m_ItemNums4);
        sPack.PutInt(this.m_ItemID5);
        sPack.PutInt(this.m_ItemNums5);
        sPack.PutStringNoZeroEnd(this.m_Description);
    }
};
public class CData_Present : CData_VirBase
{
    private static CData_Present m_Instance;
    private Dictionary<int, CData_Present_Element> m_Data = new Dictionary<int, CData_Present_Element>();

    public CData_Present()
    {
    }

    public static CData_Present GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_Present();
        }
        return m_Instance;
    }

    public void Init()
    {
        m_Data.Clear();
        ConfFact.ReqConf("Present.unity3d", new ResMgr.Resource.OnReqBytesCallback(GetInstance().LoadData));
    }
    /// <summary>
    /// Steps over one column whose header cells in rows 1 and 2 are both empty. For example, index
    /// 4 becomes 5, but a blank column right after it is not skipped.
    /// </summary>
    private static int _skipEmptyColumn(string[][] str, int index)
    {
        if (str[1][index] == string.Empty && str[2][index] == string.Empty)
        {
            index++;
        }
        return index;
    }
    /// <summary>
    /// Starts at row 3, below the three header rows. Each field is taken by column position, so the
    /// table's columns must follow the order used here.
    /// </summary>
    public override void LoadData(string szText)
    {
        int index = 0;
        string[][] str = SystemTextManager.GetTableArray(szText);
        for (int i = 3; i < str.Length; i++)
        {
            // A first cell of exactly "\n" marks a blank row.
            if (str[i][0].Equals("\n"))
            {
                continue;
            }
            CData_Present_Element element = new CData_Present_Element();
            element.SetError(false);
            index = 0;
            try
            {
                index = _skipEmptyColumn(str, index);
                if (index > str[1].Length)
                {
                    continue;
                }
                string data = str[i][index];
                // Only the item id cell has line breaks removed before conversion.
                data = data.Replace("\n", string.Empty);
                element.m_ItemId = System.Convert.ToInt32(data);
                index++;

                index = _skipEmptyColumn(str, index);
                if (index > str[1].Length)
                {
                    continue;
                }
                data = str[i][index];
                // The remaining number columns are parsed with Convert.ToInt32. An empty cell in
                // any of them, such as an unused item pair, throws FormatException and stops the
                // load instead of reading as zero.
                element.m_Type = System.Convert.ToInt32(data);
                index++;

                index = _skipEmptyColumn(str, index);
                if (index > str[1].Length)
                {
                    continue;
                }
                data = str[i][index];
                element.m_DropId = System.Convert.ToInt32(data);
                index++;

                index = _skipEmptyColumn(str, index);
                if (index > str[1].Length)
                {
                    continue;
                }
                data = str[i][index];
                element.m_DiamodNum = System.Convert.ToInt32(data);
                index++;

                index = _skipEmptyColumn(str, index);
                if (index > str[1].Length)
                {
                    continue;
                }
                data = str[i][index];
                element.m_ItemID1 = System.Convert.ToInt32(data);
                index++;

                index = _skipEmptyColumn(str, index);
                if (index > str[1].Length)
                {
                    continue;
                }
                data = str[i][index];
                element.m_ItemNums1 = System.Convert.ToInt32(data);
                index++;

                index = _skipEmptyColumn(str, index);
                if (index > str[1].Length)
                {
                    continue;
                }
                data = str[i][index];
                element.m_ItemID2 = System.Convert.ToInt32(data);
                index++;

                index = _skipEmptyColumn(str, index);
                if (index > str[1].Length)
                {
                    continue;
                }
                data = str[i][index];
                element.m_ItemNums2 = System.Convert.ToInt32(data);
                index++;

                index = _skipEmptyColumn(str, index);
                if (index > str[1].Length)
                {
                    continue;
                }
                data = str[i][index];
                element.m_ItemID3 = System.Convert.ToInt32(data);
                index++;

                index = _skipEmptyColumn(str, index);
                if (index > str[1].Length)
                {
                    continue;
                }
                data = str[i][index];
                element.m_ItemNums3 = System.Convert.ToInt32(data);
                index++;

                index = _skipEmptyColumn(str, index);
                if (index > str[1].Length)
                {
                    continue;
                }
                data = str[i][index];
                element.m_ItemID4 = System.Convert.ToInt32(data);
                index++;

                index = _skipEmptyColumn(str, index);
                if (index > str[1].Length)
                {
                    continue;
                }
                data = str[i][index];
                element.m_ItemNums4 = System.Convert.ToInt32(data);
                index++;

                index = _skipEmptyColumn(str, index);
                if (index > str[1].Length)
                {
                    continue;
                }
                data = str[i][index];
                element.m_ItemID5 = System.Convert.ToInt32(data);
                index++;

                index = _skipEmptyColumn(str, index);
                if (index > str[1].Length)
                {
                    continue;
                }
                data = str[i][index];
                element.m_ItemNums5 = System.Convert.ToInt32(data);
                index++;

                index = _skipEmptyColumn(str, index);
                if (index > str[1].Length)
                {
                    continue;
                }
                data = str[i][index];
                // The description is passed through getLanStr, the same conversion UnSerialize
                // applies.
                element.m_Description = CLanguage.getLanStr(data);
                index++;

                // A repeated item id ends the text load, leaving later rows unread.
                if (!_addItem(element.m_ItemId, element))
                {
                    break;
                }
            }
            catch (System.FormatException fe)
            {
                // Logs the row 1 header as the column name, the row number, the failing cell and
                // the row 2 header, then breaks out of the loop. An OverflowException from an
                // oversized number is not caught.
                string szError;
                string row_data = str[i][index];
                string rowName = str[1][index];
                string row_change = str[2][index];
                szError = "error:table[Present]row[" + rowName + "] line[" + i + "] data[" + row_data + "] change[" + row_change + "]error!";
                Debug.LogError(szError);
                szError = fe.Message;
                break;
            }
            if (m_Data.Count == 0)
            {
                string szError = "error:table[Present size =0 error!";
                Debug.LogError(szError);
                return;
            }
        }
    }
    /// <summary>
    /// Refuses an id already present and returns false, so the first element for an id is kept.
    /// </summary>
    private bool _addItem(int ItemId, CData_Present_Element element) 
    {
        if (m_Data.ContainsKey(ItemId)) 
        {
            string szError = "error:table[Present]ItemId[" + ItemId + "] repeat error!";
            Debug.LogError(szError);
            return false;
        }
        m_Data[ItemId] = element;
        return true;
    }

    /// <summary>
    /// Returns the live dictionary, shared by every caller.
    /// </summary>
    public Dictionary<int, CData_Present_Element> GetAll()
    {
        return m_Data;
    }

    /// <summary>
    /// On a miss, returns a fresh element whose GetError() is true and whose fields are zero or
    /// null.
    /// </summary>
    public CData_Present_Element GetValue_ByItemId(int ItemId)
    {
        if (m_Data.ContainsKey(ItemId))
        {
            return m_Data[ItemId];
        }
        return new CData_Present_Element();
    }
    
    /// <summary>
    /// Keeps reading past duplicates, which _addItem logs and skips, whereas the text loader stops
    /// at the first one.
    /// </summary>
    public override void LoadData(byte[] bytes)
    {
        Packet packet = new Packet(bytes);
        while (packet.Position < packet.Size)
        {
            CData_Present_Element element = new CData_Present_Element();
            element.SetError(false);
            element.UnSerialize(packet);
            _addItem(element.m_ItemId,element);
        }
    }
    /// <summary>
    /// No count is written; the reader stops when Position reaches Size.
    /// </summary>
    public override void Serialize(ref Packet sPack)
    {
        foreach (KeyValuePair<int, CData_Present_Element> pair in m_Data)
        {
            pair.Value.Serialize(ref sPack);
        }
    }

} 

/*
 * Loads a table keyed by main level and keeps it in a lazily created static instance. Each row
 * gives a battle hero count, four tiers of paired integer rewards and four display strings. Init
 * clears the dictionary and asks ConfFact for the asset with the singleton's LoadData as callback.
 * The text loader parses columns left to right into an element, and the binary loader reads
 * elements back to back until the packet ends. Both loaders flag elements as not in error and
 * store them through _addItem, which rejects a repeated level. Serialize writes the same field
 * sequence the binary loader reads.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class CData_PVPMoreHeroMain_Element
{
    public int m_MainLv;
    public int m_BattleHeroNum;
    public int m_TotalWinReward1;
    public int m_TotalWinDimonReward1;
    public int m_TotalWinReward2;
    public int m_TotalWinDimonReward2;
    public int m_TotalWinReward3;
    public int m_TotalWinDimonReward3;
    public int m_TotalWinReward4;
    public int m_TotalWinDimonReward4;
    public string m_TotalWinShowReward1;
    public string m_TotalWinShowReward2;
    public string m_TotalWinShowReward3;
    public string m_TotalWinShowReward4;
    /// <summary>
    /// Defaults to true, so only elements produced by a loader report no error.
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
    /// Reads ten ints and then four strings, in the exact order Serialize writes them, so adding or
    /// moving a field means changing both methods together.
    /// </summary>
    public void UnSerialize(Packet sPack)
    {
        this.m_MainLv = sPack.GetInt();
        this.m_BattleHeroNum = sPack.GetInt();
        this.m_TotalWinReward1 = sPack.GetInt();
        this.m_TotalWinDimonReward1 = sPack.GetInt();
        this.m_TotalWinReward2 = sPack.GetInt();
        this.m_TotalWinDimonReward2 = sPack.GetInt();
        this.m_TotalWinReward3 = sPack.GetInt();
        this.m_TotalWinDimonReward3 = sPack.GetInt();
        this.m_TotalWinReward4 = sPack.GetInt();
        this.m_TotalWinDimonReward4 = sPack.GetInt();
        this.m_TotalWinShowReward1 = sPack.GetString();
        this.m_TotalWinShowReward2 = sPack.GetString();
        this.m_TotalWinShowReward3 = sPack.GetString();
        this.m_TotalWinShowReward4 = sPack.GetString();
    }
    /// <summary>
    /// Each string is written with PutStringNoZeroEnd and read back in UnSerialize with GetString
    /// at the same position in the sequence.
    /// </summary>
    public void Serialize(ref Packet sPack)
    {
        sPack.PutInt(this.m_MainLv);
        sPack.PutInt(this.m_BattleHeroNum);
        sPack.PutInt(this.m_TotalWinReward1);
        sPack.PutInt(this.m_TotalWinDimonReward1);
        sPack.PutInt(this.m_TotalWinReward2);
        sPack.PutInt(this.m_TotalWinDimonReward2);
        sPack.PutInt(this.m_TotalWinReward3);
        sPack.PutInt(this.m_TotalWinDimonReward3);
        sPack.PutInt(this.m_TotalWinReward4);
        sPack.PutInt(this.m_TotalWinDimonReward4);
        sPack.PutStringNoZeroEnd(this.m_TotalWinShowReward1);
        sPack.PutStringNoZeroEnd(this.m_TotalWinShowReward2);
        sPack.PutStringNoZeroEnd(this.m_TotalWinShowReward3);
        sPack.PutStringNoZeroEnd(this.m_TotalWinShowReward4);
    }
};
public class CData_PVPMoreHeroMain : CData_VirBase
{
    private static CData_PVPMoreHeroMain m_Instance;
    private Dictionary<int, CData_PVPMoreHeroMain_Element> m_Data = new Dictionary<int, CData_PVPMoreHeroMain_Element>();

    public CData_PVPMoreHeroMain()
    {
    }

    public static CData_PVPMoreHeroMain GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_PVPMoreHeroMain();
        }
        return m_Instance;
    }

    public void Init()
    {
        m_Data.Clear();
        ConfFact.ReqConf("PVPMoreHeroMain.unity3d", new ResMgr.Resource.OnReqBytesCallback(GetInstance().LoadData));
    }
    /// <summary>
    /// Moves past a single column whose header cells in rows 1 and 2 are both empty. For example,
    /// index 3 with both cells blank returns 4. It does not look further, so two blank columns in a
    /// row leave index on the second one.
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
    /// Data rows start at 3, after three header rows. Columns must appear in the order the fields
    /// are read below, because each field is taken by position and not by header name.
    /// </summary>
    public override void LoadData(string szText)
    {
        int index = 0;
        string[][] str = SystemTextManager.GetTableArray(szText);
        for (int i = 3; i < str.Length; i++)
        {
            // A first cell equal to exactly "\n" marks a blank row.
            if (str[i][0].Equals("\n"))
            {
                continue;
            }
            CData_PVPMoreHeroMain_Element element = new CData_PVPMoreHeroMain_Element();
            element.SetError(false);
            index = 0;
            try
            {
                index = _skipEmptyColumn(str, index);
                // index at or past the end of the header row or of this row means no column is left,
                // so the row is skipped.
                if (index >= str[1].Length || index >= str[i].Length)
                {
                    continue;
                }
                string data = str[i][index];
                // Only the key cell has line breaks removed before conversion.
                data = data.Replace("\n", string.Empty);
                element.m_MainLv = System.Convert.ToInt32(data);
                index++;

                index = _skipEmptyColumn(str, index);
                if (index >= str[1].Length || index >= str[i].Length)
                {
                    continue;
                }
                data = str[i][index];
                // BattleHeroNum and every reward column go through Convert.ToInt32, so an empty
                // cell throws FormatException and ends the load instead of reading as zero.
                element.m_BattleHeroNum = System.Convert.ToInt32(data);
                index++;

                index = _skipEmptyColumn(str, index);
                if (index >= str[1].Length || index >= str[i].Length)
                {
                    continue;
                }
                data = str[i][index];
                element.m_TotalWinReward1 = System.Convert.ToInt32(data);
                index++;

                index = _skipEmptyColumn(str, index);
                if (index >= str[1].Length || index >= str[i].Length)
                {
                    continue;
                }
                data = str[i][index];
                element.m_TotalWinDimonReward1 = System.Convert.ToInt32(data);
                index++;

                index = _skipEmptyColumn(str, index);
                if (index >= str[1].Length || index >= str[i].Length)
                {
                    continue;
                }
                data = str[i][index];
                element.m_TotalWinReward2 = System.Convert.ToInt32(data);
                index++;

                index = _skipEmptyColumn(str, index);
                if (index >= str[1].Length || index >= str[i].Length)
                {
                    continue;
                }
                data = str[i][index];
                element.m_TotalWinDimonReward2 = System.Convert.ToInt32(data);
                index++;

                index = _skipEmptyColumn(str, index);
                if (index >= str[1].Length || index >= str[i].Length)
                {
                    continue;
                }
                data = str[i][index];
                element.m_TotalWinReward3 = System.Convert.ToInt32(data);
                index++;

                index = _skipEmptyColumn(str, index);
                if (index >= str[1].Length || index >= str[i].Length)
                {
                    continue;
                }
                data = str[i][index];
                element.m_TotalWinDimonReward3 = System.Convert.ToInt32(data);
                index++;

                index = _skipEmptyColumn(str, index);
                if (index >= str[1].Length || index >= str[i].Length)
                {
                    continue;
                }
                data = str[i][index];
                element.m_TotalWinReward4 = System.Convert.ToInt32(data);
                index++;

                index = _skipEmptyColumn(str, index);
                if (index >= str[1].Length || index >= str[i].Length)
                {
                    continue;
                }
                data = str[i][index];
                element.m_TotalWinDimonReward4 = System.Convert.ToInt32(data);
                index++;

                index = _skipEmptyColumn(str, index);
                if (index >= str[1].Length || index >= str[i].Length)
                {
                    continue;
                }
                data = str[i][index];
                // Display strings are stored verbatim, with no conversion or trimming.
                element.m_TotalWinShowReward1 = data;
                index++;

                index = _skipEmptyColumn(str, index);
                if (index >= str[1].Length || index >= str[i].Length)
                {
                    continue;
                }
                data = str[i][index];
                element.m_TotalWinShowReward2 = data;
                index++;

                index = _skipEmptyColumn(str, index);
                if (index >= str[1].Length || index >= str[i].Length)
                {
                    // Because continue leaves the row before _addItem, a short row is dropped
                    // whole rather than stored with default fields. For example, a row of 12 cells
                    // with no blank header columns reaches index 12 here, at the third display
                    // string, and is skipped.
                    continue;
                }
                data = str[i][index];
                element.m_TotalWinShowReward3 = data;
                index++;

                index = _skipEmptyColumn(str, index);
                if (index >= str[1].Length || index >= str[i].Length)
                {
                    continue;
                }
                data = str[i][index];
                element.m_TotalWinShowReward4 = data;
                index++;

                // A repeated main level stops the text load, leaving the remaining rows unread.
                if (!_addItem(element.m_MainLv, element))
                {
                    break;
                }
            }
            catch (System.FormatException fe)
            {
                // Logs the column name from header row 1, the row number, the bad cell and the row
                // 2 header, then breaks, so rows after a malformed one are not loaded. An
                // OverflowException from an out-of-range number is not caught here.
                string szError;
                string row_data = str[i][index];
                string rowName = str[1][index];
                string row_change = str[2][index];
                szError = "error:table[PVPMoreHeroMain]row[" + rowName + "] line[" + i + "] data[" + row_data + "] change[" + row_change + "]error!";
                Debug.LogError(szError);
                szError = fe.Message;
                break;
            }
            if (m_Data.Count == 0)
            {
                string szError = "error:table[PVPMoreHeroMain size =0 error!";
                Debug.LogError(szError);
                return;
            }
        }
    }
    /// <summary>
    /// Keeps the first element for a level: a duplicate is logged and false is returned without
    /// overwriting.
    /// </summary>
    private bool _addItem(int MainLv, CData_PVPMoreHeroMain_Element element)
    {
        if (m_Data.ContainsKey(MainLv))
        {
            string szError = "error:table[PVPMoreHeroMain]MainLv[" + MainLv + "] repeat error!";
            Debug.LogError(szError);
            return false;
        }
        m_Data[MainLv] = element;
        return true;
    }

    /// <summary>
    /// The returned dictionary is the live one, so a caller's edits change the shared table.
    /// </summary>
    public Dictionary<int, CData_PVPMoreHeroMain_Element> GetAll()
    {
        return m_Data;
    }

    /// <summary>
    /// When the level is absent, returns a fresh element with GetError() true and null display
    /// strings.
    /// </summary>
    public CData_PVPMoreHeroMain_Element GetValue_ByMainLv(int MainLv)
    {
        if (m_Data.ContainsKey(MainLv))
        {
            return m_Data[MainLv];
        }
        return new CData_PVPMoreHeroMain_Element();
    }
    
    /// <summary>
    /// Ignores _addItem's result, so unlike the text loader a duplicate level is skipped and
    /// loading goes on.
    /// </summary>
    public override void LoadData(byte[] bytes)
    {
        Packet packet = new Packet(bytes);
        while (packet.Position < packet.Size)
        {
            CData_PVPMoreHeroMain_Element element = new CData_PVPMoreHeroMain_Element();
            element.SetError(false);
            element.UnSerialize(packet);
            _addItem(element.m_MainLv,element);
        }
    }
    /// <summary>
    /// The dictionary's enumeration order decides element order in the packet. No count is written,
    /// so the reader relies on the packet size to stop.
    /// </summary>
    public override void Serialize(ref Packet sPack)
    {
        foreach (KeyValuePair<int, CData_PVPMoreHeroMain_Element> pair in m_Data)
        {
            pair.Value.Serialize(ref sPack);
        }
    }

} 

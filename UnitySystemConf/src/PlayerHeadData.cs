/*
 * Avatar config rows are loaded into a two-level table keyed by HeadType, then HeadID, which lives
 * in a lazily created singleton. Init empties the table and hands the singleton's LoadData to
 * ConfFact.ReqConf. Text input is parsed column by column from row 3, while binary input is read
 * record by record through the element's UnSerialize. Serialize writes every stored element back
 * with no count or separator, and the binary loader reads records until the packet ends. Lookups
 * return placeholders or empty dictionaries instead of null.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// One avatar entry, keyed by HeadType, then HeadID.
/// </summary>
public class CData_PlayerHead_Element
{
    public int m_HeadType;//头像类型
    public int m_HeadID;//头像ID
    public string m_HeadIcon;//头像图标
    public int m_ConditionType;//条件类型
    public int m_ConditionValue1;//条件1
    public int m_ConditionValue2;//条件2
    public string m_Doc;
    /// <summary>
    /// Holds the untranslated language key behind m_Doc. Both loaders set it, but it is null on a
    /// freshly constructed element.
    /// </summary>
    internal string m_DocKey;
    /// <summary>
    /// Defaults to true. Only the loaders call SetError(false), so any element built by a lookup
    /// miss still reports an error.
    /// </summary>
    public bool m_bError = true;

    public bool GetError()
    {
        return m_bError;
    }

    public void SetError(bool bError)
    {
        this.m_bError = bError;
    }

    /// <summary>
    /// The field order must match Serialize: type, ID, icon, condition type, condition value 1,
    /// condition value 2, doc.
    /// </summary>
    public void UnSerialize(Packet sPack)
    {
        m_HeadType = sPack.GetInt();
        m_HeadID = sPack.GetInt();
        m_HeadIcon = sPack.GetString();
        m_ConditionType = sPack.GetInt();
        m_ConditionValue1 = sPack.GetInt();
        m_ConditionValue2 = sPack.GetInt();
        m_Doc = sPack.GetString();
        // m_Doc is localized on read; the key is kept so serializing writes the key, not the
        // localized text.
        this.m_DocKey = this.m_Doc;
        this.m_Doc = CLanguage.getLanStr(this.m_Doc);
    }

    public void Serialize(ref Packet sPack)
    {
        sPack.PutInt(this.m_HeadType);
        sPack.PutInt(this.m_HeadID);
        // UnSerialize reads these strings back with GetString, so each PutStringNoZeroEnd here
        // must stay paired with a GetString at the same position.
        sPack.PutStringNoZeroEnd(this.m_HeadIcon);
        sPack.PutInt(this.m_ConditionType);
        sPack.PutInt(this.m_ConditionValue1);
        sPack.PutInt(this.m_ConditionValue2);
        // Falls back to m_Doc when no key was recorded. For example, a placeholder element with
        // m_DocKey null writes its m_Doc value instead.
        sPack.PutStringNoZeroEnd(this.m_DocKey != null ? this.m_DocKey : this.m_Doc);
    }
}


/// <summary>
/// 玩家自身的头像
/// </summary>
public class CData_PlayerHead : CData_VirBase
{
    private static CData_PlayerHead m_Instance = null;
    /// <summary>
    /// Keyed by HeadType, then HeadID.
    /// </summary>
    private Dictionary<int, Dictionary<int, CData_PlayerHead_Element>> m_Data = new Dictionary<int, Dictionary<int, CData_PlayerHead_Element>>();

    /// <summary>
    /// The first call creates the instance. Every later call, including the one made inside Init,
    /// returns that same object.
    /// </summary>
    public static CData_PlayerHead GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_PlayerHead();
        }
        return m_Instance;
    }

    public void Init()
    {
        m_Data.Clear();

        // Clears first, and the callback fills the singleton.
        ConfFact.ReqConf("PlayerHead.unity3d", GetInstance().LoadData);
    }

    /// <summary>
    /// Rows 0 to 2 are headers. A column whose two header cells in rows 1 and 2 are both empty is
    /// skipped, at most one per field.
    /// </summary>
    override public void LoadData(string szText)
    {
        // Rows 1 and 2 of the result are read only as column headers. Each later row supplies the
        // cells for one element.
        string[][] strResult = SystemTextManager.GetTableArray(szText);
        for (int i = 3; i < strResult.Length; i++)
        {
            // empty line
            if (strResult[i][0].Equals("\n"))
            {
                continue;
            }

            // col is the current column index and is shared by every field of the row. For
            // example, if row 1 and row 2 are both empty in column 0, HeadType is read from column
            // 1 and HeadID from column 2.
            int col = 0;
            CData_PlayerHead_Element tData = new CData_PlayerHead_Element();
            tData.SetError(false);
            try
            {
                string szValue1 = strResult[1][col];
                string szValue2 = strResult[2][col];
                if ((szValue1 == string.Empty) && (szValue2 == string.Empty))
                {
                    col++;
                }
                if (col > strResult[1].Length)
                {
                    // A continue inside the try moves to the next row without adding this element
                    // and without running the size check below.
                    continue;
                }
                string strCommon = strResult[i][col];
                // Only the key cell is stripped of newlines, so trailing line breaks in it do not
                // reach Convert.ToInt32.
                strCommon = strCommon.Replace("\n", string.Empty);
                // Non-numeric text throws FormatException here and jumps to the catch, which stops
                // the whole load.
                tData.m_HeadType = Convert.ToInt32(strCommon);
                col++;
                szValue1 = strResult[1][col];
                szValue2 = strResult[2][col];
                if ((szValue1 == string.Empty) && (szValue2 == string.Empty))
                {
                    col++;
                }
                if (col > strResult[1].Length)
                {
                    continue;
                }
                strCommon = strResult[i][col];
                tData.m_HeadID = Convert.ToInt32(strCommon);
                col++;
                szValue1 = strResult[1][col];
                szValue2 = strResult[2][col];
                if ((szValue1 == string.Empty) && (szValue2 == string.Empty))
                {
                    col++;
                }
                if (col > strResult[1].Length)
                {
                    continue;
                }
                strCommon = strResult[i][col];
                tData.m_HeadIcon = strCommon;
                col++;
                szValue1 = strResult[1][col];
                szValue2 = strResult[2][col];
                if ((szValue1 == string.Empty) && (szValue2 == string.Empty))
                {
                    col++;
                }
                if (col > strResult[1].Length)
                {
                    continue;
                }
                strCommon = strResult[i][col];
                tData.m_ConditionType = Convert.ToInt32(strCommon);
                col++;
                szValue1 = strResult[1][col];
                szValue2 = strResult[2][col];
                if ((szValue1 == string.Empty) && (szValue2 == string.Empty))
                {
                    col++;
                }
                if (col > strResult[1].Length)
                {
                    continue;
                }
                strCommon = strResult[i][col];
                tData.m_ConditionValue1 = Convert.ToInt32(strCommon);
                col++;
                szValue1 = strResult[1][col];
                szValue2 = strResult[2][col];
                if ((szValue1 == string.Empty) && (szValue2 == string.Empty))
                {
                    col++;
                }
                if (col > strResult[1].Length)
                {
                    continue;
                }
                strCommon = strResult[i][col];
                tData.m_ConditionValue2 = Convert.ToInt32(strCommon);
                col++;
                szValue1 = strResult[1][col];
                szValue2 = strResult[2][col];
                if ((szValue1 == string.Empty) && (szValue2 == string.Empty))
                {
                    col++;
                }
                if (col > strResult[1].Length)
                {
                    continue;
                }
                strCommon = strResult[i][col];
                // The cell is a language key and is stored localized.
                tData.m_DocKey = strCommon;
                tData.m_Doc = CLanguage.getLanStr(strCommon);
                col++;
                // A duplicate (HeadType, HeadID) stops the text load.
                if (!_addItem(tData.m_HeadType, tData.m_HeadID, tData))
                {
                    // break leaves the row loop, so rows after a duplicate key are never parsed.
                    // Rows added before it stay in the table.
                    break;
                }
            }
            catch (System.FormatException err)
            {
                string sztemp;
                // col still points at the column that failed to parse. The log therefore shows
                // that column's header cells together with the data row index i.
                string strData = strResult[i][col];
                string szValue1 = strResult[1][col];
                string szValue2 = strResult[2][col];
                sztemp = "error:table[PlayerHead]row[" + szValue1 + "] line[" + i + "] data[" + strData + "] change[" + szValue2 + "]error!";
                Debug.LogError(sztemp);
                sztemp = err.Message;
                // Stops at the first bad cell and keeps every row already added.
                break;
            }
            if (m_Data.Count == 0)
            {
                string sztemp = "error:table[PlayerHead size =0 error!";
                Debug.LogError(sztemp);
                return;
            }
        }
    }

    /// <summary>
    /// Creates the inner dictionary for a new HeadType. A repeat pair is rejected and the first
    /// entry kept.
    /// </summary>
    private bool _addItem(int HeadType, int HeadID, CData_PlayerHead_Element element)
    {
        if (m_Data.ContainsKey(HeadType))
        {
            var value = m_Data[HeadType];
            if (value.ContainsKey(HeadID))
            {
                string sztemp = "error:table[PlayerHead]HeadType[" + HeadType + "]HeadID[" + HeadID + "] repeat error!";
                Debug.LogError(sztemp);
                return false;
            }
        }
        else
        {
            // The inner dictionary is created before the element is stored, so the assignment
            // below never meets a missing HeadType.
            m_Data[HeadType] = new Dictionary<int, CData_PlayerHead_Element>();
        }
        m_Data[HeadType][HeadID] = element;
        return true;
    }

    public Dictionary<int, Dictionary<int, CData_PlayerHead_Element>> GetAll()
    {
        // Returns the live table. Callers that change it, or that iterate it while a load runs,
        // work on the same dictionaries the getters use.
        return m_Data;
    }
    /// <summary>
    /// A missing pair returns a new placeholder with GetError() true, never null.
    /// </summary>
    public CData_PlayerHead_Element GetValue_ByHeadTypeAndHeadID(int HeadType, int HeadID)
    {
        if (m_Data.ContainsKey(HeadType))
        {
            var value = m_Data[HeadType];
            if (value.ContainsKey(HeadID))
            {
                // Returns the stored instance itself, so changes made to it by a caller are seen
                // by later lookups.
                return value[HeadID];
            }
        }
        return new CData_PlayerHead_Element();
    }
    /// <summary>
    /// A missing type returns a fresh empty dictionary that is not stored in the table.
    /// </summary>
    public Dictionary<int, CData_PlayerHead_Element> GetValue_ByHeadType(int HeadType)
    {
        if (m_Data.ContainsKey(HeadType))
        {
            return m_Data[HeadType];
        }
        return new Dictionary<int, CData_PlayerHead_Element>();
    }

    override public void LoadData(byte[] bytes)
    {
        Packet pack = new Packet(bytes);
        // Each UnSerialize call moves Position forward by one record. The loop ends once the
        // packet has been consumed.
        while (pack.Position < pack.Size)
        {
            CData_PlayerHead_Element element = new CData_PlayerHead_Element();
            // Marks the element as real data before it is stored, so only lookup placeholders
            // report GetError() true.
            element.SetError(false);
            element.UnSerialize(pack);
            // The result is ignored, so duplicates are logged and skipped and the load continues.
            _addItem(element.m_HeadType, element.m_HeadID, element);
        }
    }

    override public void Serialize(ref Packet sPack)
    {
        // Records are written back to back in enumeration order. Because each record carries its
        // own HeadType and HeadID, LoadData(byte[]) rebuilds the same two-level table whatever the
        // order.
        foreach (KeyValuePair<int, Dictionary<int, CData_PlayerHead_Element>> Item1 in m_Data)
        {
            foreach (KeyValuePair<int, CData_PlayerHead_Element> Item2 in Item1.Value)
            {
                Item2.Value.Serialize(ref sPack);
            }
            
        }
        
    }
}

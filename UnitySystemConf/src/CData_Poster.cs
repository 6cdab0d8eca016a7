/*
 * Loads a poster table keyed by integer ID into a lazily created static instance; each row holds
 * an atlas name, a picture name and two integer lists. Init clears the dictionary and requests the
 * asset from ConfFact with the singleton's LoadData as callback. The text loader parses columns by
 * position, and the binary loader has each element unserialize itself until the packet ends. Both
 * loaders store through _addItem, which rejects a repeated ID.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class CData_Poster : CData_VirBase
{
    private static CData_Poster m_Instance;
    private Dictionary<int, CData_Poster_Element> m_Data = new Dictionary<int, CData_Poster_Element>();
    public CData_Poster()
    {
        
    }
    public static CData_Poster GetInstance()
    {
        if(m_Instance == null)
        {
            m_Instance = new CData_Poster();
        }
        return m_Instance;
    }
    public void Init()
    {
        m_Data.Clear();
        ConfFact.ReqConf("Poster.unity3d", new ResMgr.Resource.OnReqBytesCallback(GetInstance().LoadData));
    }
    /// <summary>
    /// Skips one column at most, and only when both header rows 1 and 2 are empty there.
    /// </summary>
    private static int _skipEmptyColumn(string[][] str, int index)
    {
        if (str[1][index] == string.Empty && str[2][index] == string.Empty)
        {
            index++;
        }
        return index;
    }
    public override void LoadData(string szText)
    {
        int index = 0;
        string[][] str = SystemTextManager.GetTableArray(szText);
        for (int i = 3; i < str.Length; i++)
        {
            if (str[i][0].Equals("\n"))
            {
                continue;
            }
            CData_Poster_Element element = new CData_Poster_Element();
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
                // Only the ID cell has line breaks stripped before Convert.ToInt32.
                data = data.Replace("\n", string.Empty);
                element.m_ID = System.Convert.ToInt32(data);
                index++;

                index = _skipEmptyColumn(str, index);
                if (index > str[1].Length)
                {
                    continue;
                }
                data = str[i][index];
                // Atlas and picture names are stored exactly as they appear in the cell.
                element.m_PosterAtlas = data;
                index++;

                index = _skipEmptyColumn(str, index);
                if (index > str[1].Length)
                {
                    continue;
                }
                data = str[i][index];
                element.m_PosterPic = data;
                index++;

                index = _skipEmptyColumn(str, index);
                if (index > str[1].Length)
                {
                    continue;
                }
                data = str[i][index];
                // The cell is split on ';' by OnGetStringArray and the pieces are passed to
                // StringToIntArr; the next column is handled the same way.
                element.m_PosterLvl = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(data, ';'));
                index++;

                index = _skipEmptyColumn(str, index);
                if (index > str[1].Length)
                {
                    continue;
                }
                data = str[i][index];
                element.m_PosterReg = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(data, ';'));
                index++;

                // A repeated ID ends the text load, so later rows are dropped.
                if (!_addItem(element.m_ID, element))
                {
                    break;
                }
            }
            catch (System.FormatException fe)
            {
                // An empty or non-numeric ID cell throws FormatException. It is logged here with
                // the header names from rows 1 and 2, and then the load stops.
                string szError;
                string row_data = str[i][index];
                string rowName = str[1][index];
                string row_change = str[2][index];
                szError = "error:table[Poster]row[" + rowName + "] line[" + i + "] data[" + row_data + "] change[" + row_change + "]error!";
                Debug.LogError(szError);
                szError = fe.Message;
                break;
            }
            if (m_Data.Count == 0)
            {
                string szError = "error:table[Poster size =0 error!";
                Debug.LogError(szError);
                return;
            }
        }
    }

    private bool _addItem(int ID, CData_Poster_Element element)
    {
        if (m_Data.ContainsKey(ID))
        {
            string szError = "error:table[Poster]ID[" + ID + "] repeat error!";
            Debug.LogError(szError);
            return false;
        }
        m_Data[ID] = element;
        return true;
    }

    public Dictionary<int, CData_Poster_Element> GetAll()
    {
        return m_Data;
    }

    /// <summary>
    /// On a miss this returns a newly constructed element instead of null.
    /// </summary>
    public CData_Poster_Element GetValue_ByID(int ID)
    {
        if(m_Data.ContainsKey(ID))
        {
            return m_Data[ID];
        }
        return new CData_Poster_Element();
    }

    /// <summary>
    /// Duplicates are logged by _addItem and skipped while reading continues, so the first element
    /// for each ID is kept.
    /// </summary>
    public override void LoadData(byte[] bytes)
    {
        Packet packet = new Packet(bytes);
        while (packet.Position < packet.Size)
        {
            CData_Poster_Element element = new CData_Poster_Element();
            element.SetError(false);
            element.UnSerialize(packet);
            _addItem(element.m_ID, element);
        }
    }

    /// <summary>
    /// Writes elements back to back with no count, matching the reader's loop on packet size.
    /// </summary>
    public override void Serialize(ref Packet sPack)
    {
        foreach (KeyValuePair<int, CData_Poster_Element> pair in m_Data)
        {
            pair.Value.Serialize(ref sPack);
        }
    }

}

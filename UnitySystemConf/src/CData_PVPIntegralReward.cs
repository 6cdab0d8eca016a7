/*
 * Loads a table that maps each pack id to one integer reward and keeps it in a lazily created
 * static instance. Init empties the dictionary and asks ConfFact for the asset, passing the
 * singleton's LoadData as the callback. LoadData(string) parses a text table and LoadData(byte[])
 * reads a packet; both mark each element as not in error and store it through _addItem, which
 * refuses a repeated id. Serialize writes the stored elements back to back with no count, the
 * layout LoadData(byte[]) reads until the packet ends.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class CData_PVPIntegralReward_Element
{
    public int m_PackId;
    public int m_IntergralReward;
    /// <summary>
    /// Starts true, so an element built for a missing id reports an error; both loaders set it to
    /// false for real rows.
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
    /// Reads fields in the order Serialize writes them, because the packet carries no field tags;
    /// swapping the two reads would swap the values.
    /// </summary>
    public void UnSerialize(Packet sPack)
    {
        this.m_PackId = sPack.GetInt();
        this.m_IntergralReward = sPack.GetInt();
    }
    public void Serialize(ref Packet sPack)
    {
        sPack.PutInt(this.m_PackId);
        sPack.PutInt(this.m_IntergralReward);
    }
};
public class CData_PVPIntegralReward : CData_VirBase
{
    private static CData_PVPIntegralReward m_Instance;
    private Dictionary<int, CData_PVPIntegralReward_Element> m_Data = new Dictionary<int, CData_PVPIntegralReward_Element>();

    public CData_PVPIntegralReward()
    {
    }

    public static CData_PVPIntegralReward GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_PVPIntegralReward();
        }
        return m_Instance;
    }

    public void Init()
    {
        m_Data.Clear();
        ConfFact.ReqConf("PVPIntegralReward.unity3d", new ResMgr.Resource.OnReqBytesCallback(GetInstance().LoadData));
    }
    /// <summary>
    /// Steps past at most one column whose cells in header rows 1 and 2 are both empty. For
    /// example, index 1 becomes 2 when column 1 has blank headers, but a second blank column right
    /// after it is not skipped.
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
    /// Rows 0 to 2 are headers and data starts at row 3. Index follows the current column so the
    /// catch block can name the failing cell.
    /// </summary>
    public override void LoadData(string szText)
    {
        int index = 0;
        string[][] str = SystemTextManager.GetTableArray(szText);
        for (int i = 3; i < str.Length; i++)
        {
            // A row whose first cell is exactly "\n" counts as blank.
            if (str[i][0].Equals("\n"))
            {
                continue;
            }
            CData_PVPIntegralReward_Element element = new CData_PVPIntegralReward_Element();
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
                // Only the key cell has line breaks removed before parsing.
                data = data.Replace("\n", string.Empty);
                element.m_PackId = System.Convert.ToInt32(data);
                index++;

                index = _skipEmptyColumn(str, index);
                if (index > str[1].Length)
                {
                    continue;
                }
                data = str[i][index];
                element.m_IntergralReward = System.Convert.ToInt32(data);
                index++;

                // A repeated pack id stops the text load, so rows after it are not read.
                if (!_addItem(element.m_PackId, element))
                {
                    break;
                }
            }
            catch (System.FormatException fe)
            {
                // An empty or non-numeric cell makes Convert.ToInt32 throw FormatException. The
                // load then ends after logging the row 1 header as the column name, the row
                // number, the cell and the row 2 header.
                string szError;
                string row_data = str[i][index];
                string rowName = str[1][index];
                string row_change = str[2][index];
                szError = "error:table[PVPIntegralReward]row[" + rowName + "] line[" + i + "] data[" + row_data + "] change[" + row_change + "]error!";
                Debug.LogError(szError);
                szError = fe.Message;
                break;
            }
            if (m_Data.Count == 0)
            {
                string szError = "error:table[PVPIntegralReward size =0 error!";
                Debug.LogError(szError);
                return;
            }
        }
    }
    private bool _addItem(int PackId, CData_PVPIntegralReward_Element element)
    {
        if (m_Data.ContainsKey(PackId))
        {
            string szError = "error:table[PVPIntegralReward]PackId[" + PackId + "] repeat error!";
            Debug.LogError(szError);
            return false;
        }
        m_Data[PackId] = element;
        return true;
    }

    public Dictionary<int, CData_PVPIntegralReward_Element> GetAll()
    {
        return m_Data;
    }

    /// <summary>
    /// On a miss this returns a fresh element whose GetError() is true, rather than null.
    /// </summary>
    public CData_PVPIntegralReward_Element GetValue_ByPackId(int PackId)
    {
        if (m_Data.ContainsKey(PackId))
        {
            return m_Data[PackId];
        }
        return new CData_PVPIntegralReward_Element();
    }
    
    /// <summary>
    /// Unlike the text loader, a rejected duplicate is only logged and reading continues, so the
    /// first element with a given id is kept.
    /// </summary>
    public override void LoadData(byte[] bytes)
    {
        Packet packet = new Packet(bytes);
        while (packet.Position < packet.Size)
        {
            CData_PVPIntegralReward_Element element = new CData_PVPIntegralReward_Element();
            element.SetError(false);
            element.UnSerialize(packet);
            _addItem(element.m_PackId,element);
        }
    }
    public override void Serialize(ref Packet sPack)
    {
        foreach (KeyValuePair<int, CData_PVPIntegralReward_Element> pair in m_Data)
        {
            pair.Value.Serialize(ref sPack);
        }
    }

} 

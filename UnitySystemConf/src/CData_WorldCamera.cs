/*
 * Loads the world camera table into a dictionary keyed by integer ID and answers lookups from it,
 * through one lazily created shared instance. Init empties the dictionary and asks ConfFact for
 * the WorldCamera.unity3d resource, passing the shared instance's text loader as the callback. The
 * text loader skips three header rows and reads eleven fields per row in fixed column order. It
 * can step over a column whose two header cells are both empty. A binary path reads the same
 * elements from a Packet, and Serialize writes them back.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Globalization;


/// <summary>
/// Overrides both LoadData overloads and Serialize of CData_VirBase, so the table can arrive as
/// text or as a packet.
/// </summary>
public class CData_WorldCamera : CData_VirBase
{
    /// <summary>
    /// Created on the first GetInstance call; the public constructor can still make other
    /// instances, but Init always loads into this one.
    /// </summary>
    private static CData_WorldCamera  m_Instance;

    /// <summary>
    /// Holds one element per ID; the first element added for an ID wins, and later duplicates are
    /// rejected by _addItem.
    /// </summary>
    private Dictionary<int, CData_WorldCamera_Element> m_Data = new Dictionary<int, CData_WorldCamera_Element>();

    public CData_WorldCamera()
    { }
    /// <summary>
    /// Lazy creation with no locking, so the first call decides the instance every later call
    /// returns.
    /// </summary>
    public static CData_WorldCamera GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_WorldCamera();
        }
        return m_Instance;
    }

    #region method
    /// <summary>
    /// Clearing first drops rows from an earlier load before the new text arrives through the
    /// ConfFact callback.
    /// </summary>
    public void Init()
    {
        m_Data.Clear();

        ConfFact.ReqConf("WorldCamera.unity3d", GetInstance().LoadData);
    }

    /// <summary>
    /// Rows 1 and 2 act as per-column header markers, and rows from 3 on are data. Loading stops at
    /// the first duplicate ID or bad number, and rows already added stay. Only FormatException is
    /// caught here; any other exception, such as an index outside a row, leaves this method.
    /// </summary>
    public override void LoadData(string szText)
    {
        string[][] Table = SystemTextManager.GetTableArray(szText);

        // Starting at 3 keeps the header rows 0 to 2 out of the data.
        for (int iRow = 3; iRow < Table.Length; iRow++)
        {
            // A row whose first cell is exactly a newline is a blank line and yields no element.
            if (Table[iRow][0].Equals("\n"))
            {
                continue;
            }

            CData_WorldCamera_Element element = new CData_WorldCamera_Element();
            element.SetError(false);

            // Column cursor shared by all fields of the row; each read advances it by one, plus
            // one more when a blank column is stepped over.
            int iWhich = 0;
            try
            {
                String val1 = Table[1][iWhich];
                String val2 = Table[2][iWhich];

                // When both header cells of the current column are empty, that column is skipped.
                // For example, if column 0 has empty headers, the ID is read from column 1 and
                // every later field moves one column right. Only one blank column is skipped
                // before each field.
                if (val1 == string.Empty && val2 == string.Empty)
                {
                    ++iWhich;
                }

                // If the cursor has run past the header row's width, the row is dropped and no
                // element is added for it.
                if (iWhich > Table[1].Length)
                {
                    continue;
                }
                
                String temp = Table[iRow][iWhich];
                // Newlines are removed from the ID cell before conversion; a cell that is still
                // not a whole number throws FormatException, which the catch below handles.
                temp = temp.Replace("\n", string.Empty);
                element.m_ID = System.Convert.ToInt32(temp);
                ++iWhich;

                val1 = Table[1][iWhich];
                val2 = Table[2][iWhich];

                if (val1 == string.Empty && val2 == string.Empty)
                {
                    ++iWhich;
                }

                if (iWhich > Table[1].Length)
                {
                    continue;
                }

                temp = Table[iRow][iWhich];
                element.m_WorldName = CLanguage.getLanStr(temp);
                ++iWhich;

                val1 = Table[1][iWhich];
                val2 = Table[2][iWhich];

                if (val1 == string.Empty && val2 == string.Empty)
                {
                    ++iWhich;
                }

                if (iWhich > Table[1].Length)
                {
                    continue;
                }

                temp = Table[iRow][iWhich];
                element.m_WorldPic = temp;
                ++iWhich;

                val1 = Table[1][iWhich];
                val2 = Table[2][iWhich];

                if (val1 == string.Empty && val2 == string.Empty)
                {
                    ++iWhich;
                }

                if (iWhich > Table[1].Length)
                {
                    continue;
                }

                // Fields from here to m_RX are floats in the order left, right, top, bottom, PY,
                // RX.
                temp = Table[iRow][iWhich];
                // float.Parse uses the invariant culture, so the table's decimal separator is a dot
                // whatever the device locale.
                element.m_MLeft = float.Parse(temp, CultureInfo.InvariantCulture);
                ++iWhich;

                val1 = Table[1][iWhich];
                val2 = Table[2][iWhich];

                if (val1 == string.Empty && val2 == string.Empty)
                {
                    ++iWhich;
                }

                if (iWhich > Table[1].Length)
                {
                    continue;
                }

                temp = Table[iRow][iWhich];
                element.m_MRight = float.Parse(temp, CultureInfo.InvariantCulture);
                ++iWhich;

                val1 = Table[1][iWhich];
                val2 = Table[2][iWhich];

                if (val1 == string.Empty && val2 == string.Empty)
                {
                    ++iWhich;
                }

                if (iWhich > Table[1].Length)
                {
                    continue;
                }

                temp = Table[iRow][iWhich];
                element.m_MTop = float.Parse(temp, CultureInfo.InvariantCulture);
                ++iWhich;

                val1 = Table[1][iWhich];
                val2 = Table[2][iWhich];

                if (val1 == string.Empty && val2 == string.Empty)
                {
                    ++iWhich;
                }

                if (iWhich > Table[1].Length)
                {
                    continue;
                }

                temp = Table[iRow][iWhich];
                element.m_Mbottom = float.Parse(temp, CultureInfo.InvariantCulture);
                ++iWhich;

                val1 = Table[1][iWhich];
                val2 = Table[2][iWhich];

                if (val1 == string.Empty && val2 == string.Empty)
                {
                    ++iWhich;
                }

                if (iWhich > Table[1].Length)
                {
                    continue;
                }

                temp = Table[iRow][iWhich];
                element.m_PY = float.Parse(temp, CultureInfo.InvariantCulture);
                ++iWhich;

                val1 = Table[1][iWhich];
                val2 = Table[2][iWhich];

                if (val1 == string.Empty && val2 == string.Empty)
                {
                    ++iWhich;
                }

                if (iWhich > Table[1].Length)
                {
                    continue;
                }

                temp = Table[iRow][iWhich];
                element.m_RX = float.Parse(temp, CultureInfo.InvariantCulture);
                ++iWhich;

                val1 = Table[1][iWhich];
                val2 = Table[2][iWhich];

                if (val1 == string.Empty && val2 == string.Empty)
                {
                    ++iWhich;
                }

                if (iWhich > Table[1].Length)
                {
                    continue;
                }

                temp = Table[iRow][iWhich];
                // EnterLimit is parsed as an integer; HeroScale after it is the last of the eleven
                // fields.
                element.m_EnterLimit = System.Convert.ToInt32(temp);
                ++iWhich;

                val1 = Table[1][iWhich];
                val2 = Table[2][iWhich];

                if (val1 == string.Empty && val2 == string.Empty)
                {
                    ++iWhich;
                }

                if (iWhich > Table[1].Length)
                {
                    continue;
                }

                temp = Table[iRow][iWhich];
                element.m_HeroScale = float.Parse(temp, CultureInfo.InvariantCulture);
                ++iWhich;

                // A duplicate ID ends the whole load, not just this row, because the loop breaks.
                if (!_addItem(element.m_ID, element))
                {
                    break;
                }
            }
            catch (FormatException fex)
            {
                // The error text reports both header cells of the failing column, the data row
                // index and the raw cell, and then the loop stops.
                string err; String temp = Table[iRow][iWhich];
                String row = Table[1][iWhich];
                String change = Table[2][iWhich];

                err = "error:table[WorldCamera]row[" + row + "] line[" + iRow + "] data[" + temp + "] change[" + change + "]error!";
                Debug.LogError(err);
                err = fex.Message;
                break;
            }
            if (m_Data.Count == 0)
            {
                string err = "error:table[WorldCamera size =0 error!";
                Debug.LogError(err);   
                return;
            }
        }
    }

    /// <summary>
    /// Keeps the first element for an ID; a repeat is logged and reported as false, and each caller
    /// decides whether to go on.
    /// </summary>
    private bool _addItem(int ID, CData_WorldCamera_Element element)
    {
        if (m_Data.ContainsKey(ID))
        {
            string error = "error:table[WorldCamera]ID[" + ID + "] repeat error!";
            Debug.LogError(error);
            return false;
        }
        m_Data[ID] = element;
        return true;
    }

    /// <summary>
    /// Returns the cache dictionary itself, so changes made by callers change what later lookups
    /// see.
    /// </summary>
    public Dictionary<int, CData_WorldCamera_Element> GetAll()
    {
        return m_Data;
    }

    /// <summary>
    /// An unknown ID gives a new default element rather than null, so callers get an object even
    /// when the ID is missing.
    /// </summary>
    public CData_WorldCamera_Element GetValue_ByID(int ID)
    {
        if (m_Data.ContainsKey(ID))
        {
            return m_Data[ID];
        }
        return new CData_WorldCamera_Element();
    }

    #endregion

    #region  Serialize

    /// <summary>
    /// Reads elements back to back until the packet position reaches its size, in the format
    /// element UnSerialize expects. The dictionary is not cleared first.
    /// </summary>
    public override void LoadData(byte[] bytes)
    {
        Packet pack = new Packet(bytes);
        while (pack.Position < pack.Size)
        {
            CData_WorldCamera_Element element = new CData_WorldCamera_Element();
            element.SetError(false);

            element.UnSerialize(pack);
            // Unlike the text path, a duplicate ID here is logged and skipped, and reading goes on
            // with the next element.
            _addItem(element.m_ID, element);
        }
    }
    /// <summary>
    /// Appends each element in dictionary enumeration order; LoadData(byte[]) reads them back in
    /// that same back-to-back form.
    /// </summary>
    public override void Serialize(ref Packet sPack)
    {
        foreach (KeyValuePair<int, CData_WorldCamera_Element> pair in m_Data)
        {
            pair.Value.Serialize(ref sPack);
        }
    }

    #endregion
}

/*
 * Holds the EctypeWorldCfg table as one shared instance that maps each integer ID to a
 * CData_EctypeWorldCfg_Element. Init empties the map and asks ConfFact for the table asset,
 * passing LoadData as the callback that fills it. The string form of LoadData walks a text table
 * row by row, uses two header rows to skip blank columns, and converts each cell into a typed
 * field. The byte form reads packed element records until the buffer ends. Both forms store
 * through _addItem, which refuses duplicate IDs, and Serialize writes the map back in the packed
 * form.
 */
using UnityEngine;
//////////////////////////////////////////////////////
// description:Data结构文件
//////////////////////////////////////////////////////

using System;
using System.Collections.Generic;

public class CData_EctypeWorldCfg : CData_VirBase
{
    /// <summary>
    /// Created lazily by GetInstance, so all callers share this one object and its map.
    /// </summary>
    static CData_EctypeWorldCfg m_Instance;

    /// <summary>
    /// Filled only through _addItem, so every key equals the m_ID of its element. Init clears it
    /// before a reload.
    /// </summary>
    Dictionary<int, CData_EctypeWorldCfg_Element> m_Data = new Dictionary<int, CData_EctypeWorldCfg_Element>();

    public CData_EctypeWorldCfg()
    {
    }

    /// <summary>
    /// Creates the instance on the first call and returns that same object on every later call.
    /// There is no locking around the null check.
    /// </summary>
    public static CData_EctypeWorldCfg GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_EctypeWorldCfg();
        }

        return m_Instance;
    }

    /// <summary>
    /// Must run before lookups. It clears the map first, so data from an earlier load is gone until
    /// the requested asset arrives and LoadData runs.
    /// </summary>
    public void Init()
    {
        m_Data.Clear();
        // The callback is bound to the instance returned by GetInstance. The data therefore lands
        // in the shared object even if Init is called on a separately constructed
        // CData_EctypeWorldCfg.
        ConfFact.ReqConf("EctypeWorldCfg.unity3d", GetInstance().LoadData);
    }

    /// <summary>
    /// Rows 1 and 2 act as per-column header rows, and data rows begin at index 3. Fields are read
    /// in a fixed column order, and each finished row becomes one element stored under its ID. A
    /// FormatException stops the whole load at the failing row, but rows added before it are kept.
    /// </summary>
    public override void LoadData(string szText)
    {
        string[][] strTableArray = SystemTextManager.GetTableArray(szText);

        for (int i = 3; i < strTableArray.Length; i++)
        {
            //判断是否有未输入的行（即数据没有填全）
            if (strTableArray[i][0].Equals("\n"))
            {
                continue;
            }

            CData_EctypeWorldCfg_Element element = new CData_EctypeWorldCfg_Element();
            element.SetError(false);

            // j is the column cursor shared by every field read below. It also tells the catch
            // block which column failed.
            int j = 0;

            try
            {
                // A column whose cells in both header rows are empty is skipped, but only one such
                // column per field. For example, if column 0 is blank in rows 1 and 2, j becomes
                // 1, the ID is read from column 1, and the next check looks at column 2.
                string strRow = strTableArray[1][j];
                string strCompress = strTableArray[2][j];
                if (strRow == string.Empty && strCompress == string.Empty)
                {
                    j++;
                }
                // When j has moved beyond the header row's length, the row is dropped without
                // reaching _addItem.
                if (j > strTableArray[1].Length)
                {
                    continue;
                }

                string strData;
                // read ID
                strData = strTableArray[i][j];
                // Newlines are removed from the ID cell before conversion. A non-numeric ID then
                // raises the FormatException handled below.
                strData = strData.Replace("\n", string.Empty);
                element.m_ID = Convert.ToInt32(strData);
                ++j;

                strRow = strTableArray[1][j];
                strCompress = strTableArray[2][j];
                if (strRow == string.Empty && strCompress == string.Empty)
                {
                    j++;
                }
                if (j > strTableArray[1].Length)
                {
                    continue;
                }

                // read m_EctypeAbility
                strData = strTableArray[i][j];
                // Unlike the ID, this cell and the other integer cells are converted without
                // removing newlines first.
                element.m_EctypeAbility = Convert.ToInt32(strData);
                ++j;

                strRow = strTableArray[1][j];
                strCompress = strTableArray[2][j];
                if (strRow == string.Empty && strCompress == string.Empty)
                {
                    j++;
                }
                if (j > strTableArray[1].Length)
                {
                    continue;
                }

                // read m_ChapterID
                strData = strTableArray[i][j];
                element.m_ChapterID = Convert.ToInt32(strData);
                ++j;

                strRow = strTableArray[1][j];
                strCompress = strTableArray[2][j];
                if (strRow == string.Empty && strCompress == string.Empty)
                {
                    j++;
                }
                if (j > strTableArray[1].Length)
                {
                    continue;
                }

                // read m_index
                strData = strTableArray[i][j];
                element.m_index = Convert.ToInt32(strData);
                ++j;

                strRow = strTableArray[1][j];
                strCompress = strTableArray[2][j];
                if (strRow == string.Empty && strCompress == string.Empty)
                {
                    j++;
                }
                if (j > strTableArray[1].Length)
                {
                    continue;
                }

                // read m_EctypeNum
                strData = strTableArray[i][j];
                element.m_EctypeNum = Convert.ToInt32(strData);
                ++j;

                strRow = strTableArray[1][j];
                strCompress = strTableArray[2][j];
                if (strRow == string.Empty && strCompress == string.Empty)
                {
                    j++;
                }
                if (j > strTableArray[1].Length)
                {
                    continue;
                }

                // read m_EctypeFlagName
                strData = strTableArray[i][j];
                // The name and text columns go through CLanguage.getLanStr, so the element holds
                // the result of that lookup rather than the raw cell.
                element.m_EctypeFlagName = CLanguage.getLanStr(strData);
                ++j;

                strRow = strTableArray[1][j];
                strCompress = strTableArray[2][j];
                if (strRow == string.Empty && strCompress == string.Empty)
                {
                    j++;
                }
                if (j > strTableArray[1].Length)
                {
                    continue;
                }

                // read m_EctypeGName
                strData = strTableArray[i][j];
                element.m_EctypeGName = CLanguage.getLanStr(strData);
                ++j;

                strRow = strTableArray[1][j];
                strCompress = strTableArray[2][j];
                if (strRow == string.Empty && strCompress == string.Empty)
                {
                    j++;
                }
                if (j > strTableArray[1].Length)
                {
                    continue;
                }

                // read m_EctypeActOpenShow
                strData = strTableArray[i][j];
                element.m_EctypeActOpenShow = CLanguage.getLanStr(strData);
                ++j;

                strRow = strTableArray[1][j];
                strCompress = strTableArray[2][j];
                if (strRow == string.Empty && strCompress == string.Empty)
                {
                    j++;
                }
                if (j > strTableArray[1].Length)
                {
                    continue;
                }

                // read m_EctypePos
                strData = strTableArray[i][j];
                // Position cells are split on ';' first, and the pieces are then converted to a
                // float array. m_MonsterPos below uses the same two steps.
                element.m_EctypePos = SystemOperation.StringToFloatArr(SystemTextManager.OnGetStringArray(strData, ';'));
                ++j;

                strRow = strTableArray[1][j];
                strCompress = strTableArray[2][j];
                if (strRow == string.Empty && strCompress == string.Empty)
                {
                    j++;
                }
                if (j > strTableArray[1].Length)
                {
                    continue;
                }

                // read m_EctypeModel
                strData = strTableArray[i][j];
                // The model, act line and unit name cells are stored exactly as read, without
                // localization or newline removal.
                element.m_EctypeModel = strData;
                ++j;

                strRow = strTableArray[1][j];
                strCompress = strTableArray[2][j];
                if (strRow == string.Empty && strCompress == string.Empty)
                {
                    j++;
                }
                if (j > strTableArray[1].Length)
                {
                    continue;
                }

                // read m_ActLine
                strData = strTableArray[i][j];
                element.m_ActLine = strData;
                ++j;

                strRow = strTableArray[1][j];
                strCompress = strTableArray[2][j];
                if (strRow == string.Empty && strCompress == string.Empty)
                {
                    j++;
                }
                if (j > strTableArray[1].Length)
                {
                    continue;
                }

                // read m_MonsterPos
                strData = strTableArray[i][j];
                element.m_MonsterPos = SystemOperation.StringToFloatArr(SystemTextManager.OnGetStringArray(strData, ';'));
                ++j;

                strRow = strTableArray[1][j];
                strCompress = strTableArray[2][j];
                if (strRow == string.Empty && strCompress == string.Empty)
                {
                    j++;
                }
                if (j > strTableArray[1].Length)
                {
                    continue;
                }

                // read m_UnitName
                strData = strTableArray[i][j];
                element.m_UnitName = strData;
                ++j;

                strRow = strTableArray[1][j];
                strCompress = strTableArray[2][j];
                if (strRow == string.Empty && strCompress == string.Empty)
                {
                    j++;
                }
                if (j > strTableArray[1].Length)
                {
                    continue;
                }

                // read m_MonsterFace
                strData = strTableArray[i][j];
                // float.Parse uses the invariant culture, so the table always uses '.' as the
                // decimal separator.
                element.m_MonsterFace = float.Parse(strData, System.Globalization.CultureInfo.InvariantCulture);
                ++j;

                strRow = strTableArray[1][j];
                strCompress = strTableArray[2][j];
                if (strRow == string.Empty && strCompress == string.Empty)
                {
                    j++;
                }
                if (j > strTableArray[1].Length)
                {
                    continue;
                }

                // read m_UnpassState
                strData = strTableArray[i][j];
                // The two state columns stay as string arrays split on ';', with no numeric
                // conversion.
                element.m_UnpassState = SystemTextManager.OnGetStringArray(strData, ';');
                ++j;

                strRow = strTableArray[1][j];
                strCompress = strTableArray[2][j];
                if (strRow == string.Empty && strCompress == string.Empty)
                {
                    j++;
                }
                if (j > strTableArray[1].Length)
                {
                    continue;
                }

                // read m_PassState
                strData = strTableArray[i][j];
                element.m_PassState = SystemTextManager.OnGetStringArray(strData, ';');
                ++j;

                // A duplicate ID ends the whole text load here, so every later row is ignored. A
                // successful add lets the loop move on to the next row.
                if (!_addItem(element.m_ID, element))
                {
                    break;
                }
            }
            catch (System.FormatException ex)
            {
                //输出报错信息
                string strErr;
                string strRead;
                string strRow;
                string strChange;

                // j still points at the column whose conversion threw. The message therefore
                // reports that column's two header cells and the raw cell text. i is the table row
                // index, which counts the header rows.
                strRead = strTableArray[i][j];
                strRow = strTableArray[1][j];
                strChange = strTableArray[2][j];
                strErr = "error:table[EctypeWorldCfg]" +
                                "row[" + strRow + "] " +
                               "line[" + i + "] "
                               + "data[" + strRead + "] "
                               + "change[" + strChange + "]"
                               + "error!";
                Debug.LogError(strErr);
                strErr = ex.Message;
                // Breaking here leaves the rows added before the bad one in m_Data. Rows after it
                // are never read.
                break;
            }

            if (m_Data.Count == 0)
            {
                string strError = "error:table[EctypeWorldCfg size =0 error!";
                Debug.LogError(strError);
                return;
            }
        }
    }

    /// <summary>
    /// Shared by both load paths. The first element stored under an ID wins, and a repeated ID is
    /// logged and refused with false.
    /// </summary>
    bool _addItem(int ID, CData_EctypeWorldCfg_Element element)
    {
        if (m_Data.ContainsKey(ID))
        {
            string strError = "error:table[EctypeWorldCfg]" + "ID[" + ID + "] repeat error!";
            Debug.LogError(strError);
            return false;
        }
        m_Data[ID] = element;

        return true;
    }

    /// <summary>
    /// Returns the live map itself, so any change a caller makes alters the data every other caller
    /// sees.
    /// </summary>
    public Dictionary<int, CData_EctypeWorldCfg_Element> GetAll()
    {
        return m_Data;
    }

    /// <summary>
    /// A missing ID yields a freshly constructed element that is not stored in the map. It also
    /// never gets the SetError(false) call that loaded elements receive, and each miss creates a
    /// new object.
    /// </summary>
    public CData_EctypeWorldCfg_Element GetValue_ByID(int ID)
    {
        if (m_Data.ContainsKey(ID))
        {
            return m_Data[ID];
        }
        return new CData_EctypeWorldCfg_Element();
    }

    /// <summary>
    /// Reads records back to back until the packet position reaches its size. This relies on each
    /// UnSerialize call advancing the position. The buffer carries no record count, and this path
    /// does not clear m_Data before adding.
    /// </summary>
    public override void LoadData(byte[] bytes)
    {
        Packet packet = new Packet(bytes);

        while (packet.Position < packet.Size)
        {
            CData_EctypeWorldCfg_Element element = new CData_EctypeWorldCfg_Element();
            element.SetError(false);
            element.UnSerialize(packet);
            // The return value is ignored here. A duplicate ID is therefore logged and dropped
            // while later records still load, unlike the text path, which stops.
            _addItem(element.m_ID, element);
        }
    }

    /// <summary>
    /// Writes each element in the dictionary's enumeration order with no count or separator between
    /// records. This is the layout that LoadData(byte[]) reads back.
    /// </summary>
    public override void Serialize(ref Packet sPack)
    {
        foreach (var item in m_Data)
        {
            item.Value.Serialize(ref sPack);
        }
    }
}

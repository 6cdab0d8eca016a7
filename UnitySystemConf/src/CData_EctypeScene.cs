/*
 * Loads the ectype scene table into a singleton dictionary keyed by element ID, and writes it back
 * out to a packet. The data can come from a text table or from a binary packet. Init clears the
 * dictionary and asks ConfFact for "EctypeScene.unity3d", passing the singleton's LoadData as the
 * callback. The text loader reads seven fields per data row in a fixed column order and adds each
 * element through _addItem, which rejects repeated IDs. The byte loader reads elements back to
 * back until the packet ends, which matches Serialize writing them with no count.
 */
using System;
using System.Collections.Generic;
using ResMgr;
using UnityEngine;//调试用

public class CData_EctypeScene : CData_VirBase
{
    private static CData_EctypeScene m_Instance = null;

    //NOTE：保存读取到的数据
    private Dictionary<int, CData_EctypeScene_Element> m_Data = new Dictionary<int, CData_EctypeScene_Element>();

    //NOTE：构造函数
    public CData_EctypeScene()
    {
    }

    /// <summary>
    /// Creates the instance on the first call; every later call returns that same object.
    /// </summary>
    public static CData_EctypeScene GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_EctypeScene();
        }
        return m_Instance;

    }

    //加载资源
    public void Init()
    {
        m_Data.Clear();
        // Clear runs first so a reload starts empty. The callback is bound to GetInstance() rather
        // than to this, so loaded rows land in the singleton's dictionary.
        ConfFact.ReqConf("EctypeScene.unity3d", GetInstance().LoadData);
    
    }
 

    //读取数据	string 类型
    public override void LoadData(string szText)
    {
        // Rows 1 and 2 of the grid hold each column's type and note headers. They are read at the
        // same index j as the data cell, so every row must line up column for column.
        string[][] grid = SystemTextManager.GetTableArray(szText);

        // Rows 0 to 2 are headers, so a grid of three rows or fewer adds nothing and logs nothing.
        for (int i = 3; i < grid.Length; i++)   //NOTE：从第4行开始有数据
        {
            //第一行是注释有有些是\n 跳过
            if (grid[i][0].Equals("\n"))
            {
                continue;
            }
            CData_EctypeScene_Element element = new CData_EctypeScene_Element();
            element.SetError(false);
            // j walks the columns. Before each field, a column whose type and note headers are
            // both empty is skipped once. Example: if column 0 has empty headers, j becomes 1, the
            // ID comes from column 1, and every later field shifts right by one.
            int j = 0;

             try
            {
                string dataType = grid[1][j];
                string note = grid[2][j];
                if (dataType == string.Empty && note == string.Empty)
                {
                    j++;
                }
             
                // A continue inside the try moves on to the next row. It drops this element and
                // also bypasses the count check at the end of the loop body.
                if (j > grid[1].Length)
                {
                    continue;//跳过非数据项
                }
               string tmp = grid[i][j];
               // Only the ID cell has newlines stripped; every other cell is used as it stands.
               tmp = tmp.Replace("\n", string.Empty);
               // A non-numeric ID throws FormatException, which ends the whole load in the catch
               // below. An out-of-range number throws OverflowException instead, which is not
               // caught here and leaves the method.
               element.m_ID = Convert.ToInt32(tmp);  //NOTE：Convert.ToInt32	将一字符串转换为整数
               j++;
	             dataType = grid[1][j];
                note = grid[2][j];
                if (dataType == string.Empty && note == string.Empty)
                {
                    j++;
                }
             
                if (j > grid[1].Length)
                {
                    continue;//跳过非数据项
                }
               tmp = grid[i][j];
               element.m_SceneName= tmp;
               j++;
	             dataType = grid[1][j];
                note = grid[2][j];
                if (dataType == string.Empty && note == string.Empty)
                {
                    j++;
                }
             
                if (j > grid[1].Length)
                {
                    continue;//跳过非数据项
                }
               tmp = grid[i][j];
               element.m_MapStartPos = Convert.ToInt32(tmp);  //NOTE：Convert.ToInt32	将一字符串转换为整数
               j++;
	             dataType = grid[1][j];
                note = grid[2][j];
                if (dataType == string.Empty && note == string.Empty)
                {
                    j++;
                }
             
                if (j > grid[1].Length)
                {
                    continue;//跳过非数据项
                }
               tmp = grid[i][j];
               element.m_StaticCamera = Convert.ToInt32(tmp);  //NOTE：Convert.ToInt32	将一字符串转换为整数
               j++;
	             dataType = grid[1][j];
                note = grid[2][j];
                if (dataType == string.Empty && note == string.Empty)
                {
                    j++;
                }
             
                if (j > grid[1].Length)
                {
                    continue;//跳过非数据项
                }
               tmp = grid[i][j];
               element.m_EctypeMirror = Convert.ToInt32(tmp);  //NOTE：Convert.ToInt32	将一字符串转换为整数
               j++;
	             dataType = grid[1][j];
                note = grid[2][j];
                if (dataType == string.Empty && note == string.Empty)
                {
                    j++;
                }
             
                if (j > grid[1].Length)
                {
                    continue;//跳过非数据项
                }
               tmp = grid[i][j];
               // The cell is split on ';' and the pieces are handed to
               // SystemOperation.StringToFloatArr.
               element.m_3dcamera = SystemOperation.StringToFloatArr(SystemTextManager.OnGetStringArray(tmp, ';'));
               j++;
	             dataType = grid[1][j];
                note = grid[2][j];
                if (dataType == string.Empty && note == string.Empty)
                {
                    j++;
                }
             
                if (j > grid[1].Length)
                {
                    continue;//跳过非数据项
                }
               tmp = grid[i][j];
               // Split on ';' like the camera cell, then the pieces are passed to
               // SystemOperation.StringToVector3.
               element.m_HelperPos= SystemOperation.StringToVector3(SystemTextManager.OnGetStringArray(tmp, ';'));
               j++;
                // If this is the table's last column, j equals grid[1].Length here. The next
                // header is therefore read only when a further column exists.
                if (j < grid[1].Length)
                {
	             dataType = grid[1][j];
                note = grid[2][j];
                if (dataType == string.Empty && note == string.Empty)
                {
                    j++;
                }
                }
             
                if (j > grid[1].Length)
                {
                    continue;//跳过非数据项
                }
	          
	          
                //最后 记录添加结果 防止重复
                if (!_addItem(element.m_ID, element))
                {
                    // A repeated ID stops the load: later rows are not read, and rows already
                    // added stay.
                    break;
                }
               

            }
            catch (FormatException e)//字符串转化成整数异常类
            {
                string tmp;//消除一切警告
                // j is the column that failed to convert, so the log names that column's type
                // header, the row index i and the raw cell.
                string data = grid[i][j];
                string dataType = grid[1][j];
                string note = grid[2][j];

                tmp = "error:table[EctypeScene]row[" + dataType
                    + "] line[" + i + "] data[" + data
                    + "] change[" + note
                    + "]error!";
                Debug.LogError(tmp);
                tmp = e.Message;

                // Any unparsable cell ends the load, while earlier rows stay in the dictionary.
                break;
            }
            // This check sits inside the loop and runs after each row that gets this far, not once
            // after all rows.
            if (m_Data.Count == 0)
            {
                string msg = "error:table[EctypeScene size =0 error!";
                Debug.LogError(msg);
                return;
            }
        }
    }
    //增加单个元素
    private bool _addItem(int ID, CData_EctypeScene_Element element)
    {
        //NOTE：检查重复性
        if (m_Data.ContainsKey(ID))
        {
            // The first element with a given ID wins; a later one is logged and discarded.
            string msg = "error:table[EctypeScene]ID[" + ID + "] repeat error!";
            Debug.LogError(msg);
            return false;
        }
        m_Data[ID] = element;
        return true;
    }
    //取得所有数据 
    public Dictionary<int, CData_EctypeScene_Element> GetAll()
    {
        // Returns the live dictionary, so changes made by a caller change the loaded table.
        return m_Data;
    }

    //取得个体数据
    public CData_EctypeScene_Element GetValue_ByID(int ID)
    {
        if (m_Data.ContainsKey(ID))
        {
            return m_Data[ID];
        }
        // An unknown ID yields a fresh element instead of null, and that element is not stored.
        return new CData_EctypeScene_Element();
    }
    //UnSerialize
    
    public override void LoadData(byte[] bytes)
    {
        // Unlike the text loader, a repeated ID here is logged and dropped while reading carries
        // on. The dictionary is not cleared first.
        Packet thePack = new Packet(bytes);
        while (thePack.Position < thePack.Size)
        {
            CData_EctypeScene_Element element = new CData_EctypeScene_Element();
            element.SetError(false);
            element.UnSerialize(thePack);
            _addItem(element.m_ID, element);
        }
    }
    //Serialize
    
    public override void Serialize(ref Packet sPack)
    {
        // Elements are written back to back in dictionary order with no count. LoadData(byte[])
        // relies on the packet size alone to find the end.
        foreach (KeyValuePair<int, CData_EctypeScene_Element> iter in m_Data)
        {
            iter.Value.Serialize(ref sPack);
        }
    }
	
}//数据系统模版的类 public class CData_EctypeScene

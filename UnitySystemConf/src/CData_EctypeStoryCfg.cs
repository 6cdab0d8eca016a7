/*
 * Defines the story-ectype row and a singleton table that holds these rows keyed by m_EctypeID,
 * filled from a text table or a binary packet. Each element packs and unpacks eight ints, two
 * strings and four int arrays in one fixed order shared with the table's byte loader and
 * Serialize. Init clears the table and requests "EctypeStoryCfg.unity3d" with the singleton's
 * LoadData as the callback. The text loader reads fourteen fields per row, skipping a column whose
 * type and note headers are both blank. Its first failed number or repeated m_EctypeID ends the
 * load.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ResMgr;
using UnityEngine;//调试用


public class CData_EctypeStoryCfg_Element
{
    /// <summary>
    /// Key of the table: both loaders and GetValue_ByEctypeID use this field, not a generic ID.
    /// </summary>
    public int m_EctypeID ;   //副本编号
    public int m_EctypeGID ;   //副本组编号
    public int m_ChapterID ;   //章节ID
    public int m_EctypeAbility ;   //副本能力
    public int m_AchieveEctype ;   //需达成的副本编号
    public int m_OpenNextEctype ;   //打开下一副本
    public int m_ProEctype ;   //打开下一副本
    public int m_EctypeLine ;   //绘制路线
    public string m_EctypePic ;   //副本章节图
    public string m_EctypePic2 ;   //副本领导头像
    /// <summary>
    /// In the text loader each of the four talk arrays comes from its own ';'-separated cell.
    /// </summary>
    public int[] m_TalkTrigger ;   //对话触发时间1*N
    public int[] m_TalkDelayTime ;   //对话显示时间
    public int[] m_TalkTrigger1 ;   //对话触发时间2*N
    public int[] m_TalkDelayTime1 ;   //对话显示时间2
    /// <summary>
    /// Starts true, and both loaders call SetError(false) on the elements they build. Only the
    /// blank element returned for an unknown m_EctypeID keeps true.
    /// </summary>
    public bool m_bError = true;

    public bool GetError() { return m_bError; }
    public void SetError(bool bError) { m_bError = bError; }
    //反序列化
    public void UnSerialize(Packet sPack)
    {
        // The read order must match Serialize field for field. A change in one method alone shifts
        // every later field and every later element in the packet.
        m_EctypeID = sPack.GetInt();
        m_EctypeGID = sPack.GetInt();
        m_ChapterID = sPack.GetInt();
        m_EctypeAbility = sPack.GetInt();
        m_AchieveEctype = sPack.GetInt();
        m_OpenNextEctype = sPack.GetInt();
        m_ProEctype = sPack.GetInt();
        m_EctypeLine = sPack.GetInt();
        // The two strings are read with GetString, while Serialize writes them with
        // PutStringNoZeroEnd, so those two Packet calls must stay a matching pair.
        m_EctypePic = sPack.GetString();
        m_EctypePic2 = sPack.GetString();
        m_TalkTrigger = sPack.GetIntAry1();
        m_TalkDelayTime = sPack.GetIntAry1();
        m_TalkTrigger1 = sPack.GetIntAry1();
        m_TalkDelayTime1 = sPack.GetIntAry1();
    }
    //序列化
    public void Serialize(ref Packet sPack)
    {
        // m_bError is not written, so a packed element carries only the fourteen data fields.
        sPack.PutInt(m_EctypeID);
        sPack.PutInt(m_EctypeGID);
        sPack.PutInt(m_ChapterID);
        sPack.PutInt(m_EctypeAbility);
        sPack.PutInt(m_AchieveEctype);
        sPack.PutInt(m_OpenNextEctype);
        sPack.PutInt(m_ProEctype);
        sPack.PutInt(m_EctypeLine);
        sPack.PutStringNoZeroEnd(m_EctypePic);
        sPack.PutStringNoZeroEnd(m_EctypePic2);
        sPack.PutIntAry1(m_TalkTrigger);
        sPack.PutIntAry1(m_TalkDelayTime);
        sPack.PutIntAry1(m_TalkTrigger1);
        sPack.PutIntAry1(m_TalkDelayTime1);
    }
    public CData_EctypeStoryCfg_Element()
    {
    }
}//数据结构体 public class CData_EctypeStoryCfg_Element

public class CData_EctypeStoryCfg : CData_VirBase
{
    private static CData_EctypeStoryCfg m_Instance = null;

    //NOTE：保存读取到的数据
    private Dictionary<int, CData_EctypeStoryCfg_Element> m_Data = new Dictionary<int, CData_EctypeStoryCfg_Element>();

    //NOTE：构造函数
    public CData_EctypeStoryCfg()
    {
    }

    /// <summary>
    /// Creates the instance on the first call; every later call returns that same object.
    /// </summary>
    public static CData_EctypeStoryCfg GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_EctypeStoryCfg();
        }
        return m_Instance;

    }

    //加载资源
    public void Init()
    {
        m_Data.Clear();
        // Clear runs first so a reload starts empty. The callback is bound to the singleton, so
        // rows always go into its dictionary.
        ConfFact.ReqConf("EctypeStoryCfg.unity3d", GetInstance().LoadData);
    
    }
 

    //读取数据	string 类型
    public override void LoadData(string szText)
    {
        // Rows 1 and 2 of the grid hold each column's type and note headers. They are read at the
        // same index j as the data cell, so all rows must line up column for column.
        string[][] grid = SystemTextManager.GetTableArray(szText);

        // Rows 0 to 2 are headers, so a grid with three rows or fewer yields an empty table and no
        // log.
        for (int i = 3; i < grid.Length; i++)   //NOTE：从第4行开始有数据
        {
            //第一行是注释有有些是\n 跳过
            if (grid[i][0].Equals("\n"))
            {
                continue;
            }
            CData_EctypeStoryCfg_Element element = new CData_EctypeStoryCfg_Element();
            element.SetError(false);
            // j is the current column. Before each field, one column with both headers empty is
            // skipped. Example: if column 3 has blank headers, m_EctypeAbility is read from column
            // 4, and m_TalkDelayTime1 ends up one column further right than it would otherwise be.
            int j = 0;

             try
            {
                string dataType = grid[1][j];
                string note = grid[2][j];
                if (dataType == string.Empty && note == string.Empty)
                {
                    j++;
                }
             
                if (j > grid[1].Length)
                {
                    // continue leaves the try and starts the next row, so this element is dropped
                    // and the count check at the bottom is bypassed.
                    continue;//跳过非数据项
                }
               string tmp = grid[i][j];
               // Only the key cell has newlines removed; other numeric cells are converted as they
               // are.
               tmp = tmp.Replace("\n", string.Empty);
               // Non-numeric text throws FormatException and ends the load in the catch. A value
               // outside the int range throws OverflowException, which is not caught here.
               element.m_EctypeID = Convert.ToInt32(tmp);  //NOTE：Convert.ToInt32	将一字符串转换为整数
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
               element.m_EctypeGID = Convert.ToInt32(tmp);  //NOTE：Convert.ToInt32	将一字符串转换为整数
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
               element.m_ChapterID = Convert.ToInt32(tmp);  //NOTE：Convert.ToInt32	将一字符串转换为整数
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
               element.m_EctypeAbility = Convert.ToInt32(tmp);  //NOTE：Convert.ToInt32	将一字符串转换为整数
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
               element.m_AchieveEctype = Convert.ToInt32(tmp);  //NOTE：Convert.ToInt32	将一字符串转换为整数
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
               element.m_OpenNextEctype = Convert.ToInt32(tmp);  //NOTE：Convert.ToInt32	将一字符串转换为整数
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
               element.m_ProEctype = Convert.ToInt32(tmp);  //NOTE：Convert.ToInt32	将一字符串转换为整数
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
               element.m_EctypeLine = Convert.ToInt32(tmp);  //NOTE：Convert.ToInt32	将一字符串转换为整数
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
               // The picture names are stored as the raw cell text with no trimming or conversion.
               element.m_EctypePic= tmp;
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
               element.m_EctypePic2= tmp;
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
               // The cell is split on ';' and the pieces are passed to
               // SystemOperation.StringToIntArr. The same is done for the three arrays that
               // follow, each from its own column.
               element.m_TalkTrigger = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(tmp, ';'));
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
               element.m_TalkDelayTime = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(tmp, ';'));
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
               element.m_TalkTrigger1 = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(tmp, ';'));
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
               element.m_TalkDelayTime1 = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(tmp, ';'));
               // No header is read after this last field, so the table may end at this column.
               j++;
	          
	          
                //最后 记录添加结果 防止重复
                if (!_addItem(element.m_EctypeID, element))
                {
                    // A repeated m_EctypeID stops the load; rows added before it are kept.
                    break;
                }
               

            }
            catch (FormatException e)//字符串转化成整数异常类
            {
                string tmp;//消除一切警告
                // j still points at the column that failed, so the log shows that column's type
                // header, the row index i and the raw cell.
                string data = grid[i][j];
                string dataType = grid[1][j];
                string note = grid[2][j];

                tmp = "error:table[EctypeStoryCfg]row[" + dataType
                    + "] line[" + i + "] data[" + data
                    + "] change[" + note
                    + "]error!";
                Debug.LogError(tmp);
                tmp = e.Message;

                // An unparsable cell ends the load, and later rows are not read.
                break;
            }
            // This check is inside the loop and runs after each row that reaches it, not once
            // after the loop.
            if (m_Data.Count == 0)
            {
                string msg = "error:table[EctypeStoryCfg size =0 error!";
                Debug.LogError(msg);
                return;
            }
        }
    }
    //增加单个元素
    private bool _addItem(int EctypeID, CData_EctypeStoryCfg_Element element)
    {
        //NOTE：检查重复性
        if (m_Data.ContainsKey(EctypeID))
        {
            // The first element with a given m_EctypeID is kept; a later duplicate is logged and
            // discarded.
            string msg = "error:table[EctypeStoryCfg]EctypeID[" + EctypeID + "] repeat error!";
            Debug.LogError(msg);
            return false;
        }
        m_Data[EctypeID] = element;
        return true;
    }
    //取得所有数据 
    public Dictionary<int, CData_EctypeStoryCfg_Element> GetAll()
    {
        // Returns the live dictionary, so edits made by a caller change the loaded data.
        return m_Data;
    }

    //取得个体数据
    public CData_EctypeStoryCfg_Element GetValue_ByEctypeID(int EctypeID)
    {
        if (m_Data.ContainsKey(EctypeID))
        {
            return m_Data[EctypeID];
        }
        // An unknown m_EctypeID returns a new, unstored element whose m_bError is still true, so
        // callers can test GetError instead of checking for null.
        return new CData_EctypeStoryCfg_Element();
    }
    //UnSerialize
    
    public override void LoadData(byte[] bytes)
    {
        // Reads elements until the read position reaches the packet size. A duplicate is logged
        // and skipped, but reading continues, and existing entries are not cleared first.
        Packet thePack = new Packet(bytes);
        while (thePack.Position < thePack.Size)
        {
            CData_EctypeStoryCfg_Element element = new CData_EctypeStoryCfg_Element();
            element.SetError(false);
            element.UnSerialize(thePack);
            _addItem(element.m_EctypeID, element);
        }
    }
    //Serialize
    
    public override void Serialize(ref Packet sPack)
    {
        // Writes every element back to back in dictionary order with no count; the byte loader
        // finds the end from the packet size.
        foreach (KeyValuePair<int, CData_EctypeStoryCfg_Element> iter in m_Data)
        {
            iter.Value.Serialize(ref sPack);
        }
    }
	
}//数据系统模版的类 public class CData_EctypeStoryCfg

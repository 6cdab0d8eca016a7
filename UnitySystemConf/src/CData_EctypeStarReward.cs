/*
 * Defines the star-reward row and a singleton table that holds these rows keyed by ID, filled from
 * a text table or a binary packet. Each element packs and unpacks its ten fields in one fixed
 * order, and the table's byte loader and Serialize depend on that order. Init clears the table and
 * requests "EctypeStarReward.unity3d" with the singleton's LoadData as the callback. The text
 * loader walks data rows column by column, skips columns with blank headers, and converts cells to
 * ints or ';'-separated lists. It stops at the first bad number or repeated ID.
 */
using System;
using System.Collections.Generic;
using ResMgr;
using UnityEngine;//调试用


public class CData_EctypeStarReward_Element
{
    public int m_ID ;   //编号
    public int m_MapID ;   //关卡id
    public int m_MapDifficulty ;   //关卡难度
    public int m_Index ;   //Index，范围1,2,3
    public int m_StarNum ;   //星星个数
    public int m_CoinReward ;   //金币奖励
    public int m_DiamondReward ;   //钻石奖励
    /// <summary>
    /// In the text loader this comes from a ';'-separated cell. In packets it travels as an int
    /// array through PutIntAry1 and GetIntAry1.
    /// </summary>
    public int[] m_ItemReward1;   //物品奖励（最多两个）
    public int[] m_ItemReward2;   //物品奖励（最多两个）
    public int m_RandomAward ;   //随机奖励（配被的化参考抽奖表）
    /// <summary>
    /// Defaults to true, and both loaders call SetError(false) on each element they build. Only the
    /// blank element that GetValue_ByID returns for an unknown ID keeps true, so GetError tells a
    /// miss from a hit.
    /// </summary>
    public bool m_bError = true;

    public bool GetError() { return m_bError; }
    public void SetError(bool bError) { m_bError = bError; }
    //反序列化
    public void UnSerialize(Packet sPack)
    {
        // Reads the fields in exactly the order Serialize writes them. Adding, removing or
        // reordering a field must change both methods, or every later field and element in the
        // packet is read from the wrong bytes.
        m_ID = sPack.GetInt();
        m_MapID = sPack.GetInt();
        m_MapDifficulty = sPack.GetInt();
        m_Index = sPack.GetInt();
        m_StarNum = sPack.GetInt();
        m_CoinReward = sPack.GetInt();
        m_DiamondReward = sPack.GetInt();
        m_ItemReward1 = sPack.GetIntAry1();
        m_ItemReward2 = sPack.GetIntAry1();
        m_RandomAward = sPack.GetInt();
    }
    //序列化
    public void Serialize(ref Packet sPack)
    {
        // m_bError is not written, so after unpacking it holds whatever the loader sets.
        sPack.PutInt(m_ID);
        sPack.PutInt(m_MapID);
        sPack.PutInt(m_MapDifficulty);
        sPack.PutInt(m_Index);
        sPack.PutInt(m_StarNum);
        sPack.PutInt(m_CoinReward);
        sPack.PutInt(m_DiamondReward);
        sPack.PutIntAry1(m_ItemReward1);
        sPack.PutIntAry1(m_ItemReward2);
        sPack.PutInt(m_RandomAward);
    }
    public CData_EctypeStarReward_Element()
    {
    }
}//数据结构体 public class CData_EctypeStarReward_Element

public class CData_EctypeStarReward : CData_VirBase
{
    private static CData_EctypeStarReward m_Instance = null;

    //NOTE：保存读取到的数据
    private Dictionary<int, CData_EctypeStarReward_Element> m_Data = new Dictionary<int, CData_EctypeStarReward_Element>();

    //NOTE：构造函数
    public CData_EctypeStarReward()
    {
    }

    /// <summary>
    /// Creates the instance on the first call; every later call returns that same object.
    /// </summary>
    public static CData_EctypeStarReward GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_EctypeStarReward();
        }
        return m_Instance;

    }

    //加载资源
    public void Init()
    {
        m_Data.Clear();
        // Clear runs first so a reload starts empty. The callback is bound to the singleton, not
        // to this instance.
        ConfFact.ReqConf("EctypeStarReward.unity3d", GetInstance().LoadData);
    
    }
 

    //读取数据	string 类型
    public override void LoadData(string szText)
    {
        // Rows 1 and 2 of the grid are the type and note headers. They are indexed with the same j
        // as the data cell, so columns must line up across all rows.
        string[][] grid = SystemTextManager.GetTableArray(szText);

        // Rows 0 to 2 are headers, so a grid of three rows or fewer adds nothing and logs nothing.
        for (int i = 3; i < grid.Length; i++)   //NOTE：从第4行开始有数据
        {
            //第一行是注释有有些是\n 跳过
            if (grid[i][0].Equals("\n"))
            {
                continue;
            }
            CData_EctypeStarReward_Element element = new CData_EctypeStarReward_Element();
            element.SetError(false);
            // j is the current column. Before each field, one column whose type and note headers
            // are both empty is skipped. Example: with blank headers in column 2, m_MapDifficulty
            // is read from column 3 and every later field shifts right by one.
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
                    // continue inside the try drops this row and goes on to the next one,
                    // bypassing the count check at the bottom of the loop.
                    continue;//跳过非数据项
                }
               string tmp = grid[i][j];
               // Only the ID cell has newlines removed before conversion.
               tmp = tmp.Replace("\n", string.Empty);
               // Non-numeric text throws FormatException and ends the load in the catch below. A
               // number outside the int range throws OverflowException, which this method does not
               // catch.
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
               element.m_MapID = Convert.ToInt32(tmp);  //NOTE：Convert.ToInt32	将一字符串转换为整数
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
               element.m_MapDifficulty = Convert.ToInt32(tmp);  //NOTE：Convert.ToInt32	将一字符串转换为整数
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
               element.m_Index = Convert.ToInt32(tmp);  //NOTE：Convert.ToInt32	将一字符串转换为整数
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
	             // This second header check comes with no cell read since the one above, so two
	             // blank header columns in a row can be skipped before m_StarNum. Example: with
	             // columns 4 and 5 both blank in rows 1 and 2, j goes from 4 to 5 above and from 5
	             // to 6 here, so m_StarNum comes from column 6. With no blanks both checks look at
	             // column 4 and j stays 4.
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
               element.m_StarNum = Convert.ToInt32(tmp);  //NOTE：Convert.ToInt32	将一字符串转换为整数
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
               element.m_CoinReward = Convert.ToInt32(tmp);  //NOTE：Convert.ToInt32	将一字符串转换为整数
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
               element.m_DiamondReward = Convert.ToInt32(tmp);  //NOTE：Convert.ToInt32	将一字符串转换为整数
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
               // SystemOperation.StringToIntArr.
               element.m_ItemReward1 = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(tmp, ';'));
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
               // Same split and conversion as m_ItemReward1, but from the next column.
               element.m_ItemReward2 = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(tmp, ';'));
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
               element.m_RandomAward = Convert.ToInt32(tmp);  //NOTE：Convert.ToInt32	将一字符串转换为整数
               // No header is read after the last field, so the table may end at this column.
               j++;
	          
	          
                //最后 记录添加结果 防止重复
                if (!_addItem(element.m_ID, element))
                {
                    // A repeated ID stops the load; rows added before it stay in the dictionary.
                    break;
                }
               

            }
            catch (FormatException e)//字符串转化成整数异常类
            {
                string tmp;//消除一切警告
                // j still points at the column that failed, so the log names its type header, the
                // row index i and the raw cell.
                string data = grid[i][j];
                string dataType = grid[1][j];
                string note = grid[2][j];

                tmp = "error:table[EctypeStarReward]row[" + dataType
                    + "] line[" + i + "] data[" + data
                    + "] change[" + note
                    + "]error!";
                Debug.LogError(tmp);
                tmp = e.Message;

                // Any unparsable cell ends the load for all remaining rows.
                break;
            }
            // This check runs inside the loop, after each row that reaches it, not once at the
            // end.
            if (m_Data.Count == 0)
            {
                string msg = "error:table[EctypeStarReward size =0 error!";
                Debug.LogError(msg);
                return;
            }
        }
    }
    //增加单个元素
    private bool _addItem(int ID, CData_EctypeStarReward_Element element)
    {
        //NOTE：检查重复性
        if (m_Data.ContainsKey(ID))
        {
            // The first element with a given ID is kept; a later duplicate is logged and not
            // stored.
            string msg = "error:table[EctypeStarReward]ID[" + ID + "] repeat error!";
            Debug.LogError(msg);
            return false;
        }
        m_Data[ID] = element;
        return true;
    }
    //取得所有数据 
    public Dictionary<int, CData_EctypeStarReward_Element> GetAll()
    {
        // Returns the live dictionary, so edits by a caller change the table itself.
        return m_Data;
    }

    //取得个体数据
    public CData_EctypeStarReward_Element GetValue_ByID(int ID)
    {
        if (m_Data.ContainsKey(ID))
        {
            return m_Data[ID];
        }
        // An unknown ID returns a new element whose m_bError is still true. It is not added to the
        // dictionary.
        return new CData_EctypeStarReward_Element();
    }
    //UnSerialize
    
    public override void LoadData(byte[] bytes)
    {
        // Reads elements one after another until the read position reaches the packet size. A
        // repeated ID is logged and dropped, but reading goes on, and the dictionary is not
        // cleared first.
        Packet thePack = new Packet(bytes);
        while (thePack.Position < thePack.Size)
        {
            CData_EctypeStarReward_Element element = new CData_EctypeStarReward_Element();
            element.SetError(false);
            element.UnSerialize(thePack);
            _addItem(element.m_ID, element);
        }
    }
    //Serialize
    
    public override void Serialize(ref Packet sPack)
    {
        // Writes every element back to back in dictionary order with no count; the byte loader
        // above reads them until the packet ends.
        foreach (KeyValuePair<int, CData_EctypeStarReward_Element> iter in m_Data)
        {
            iter.Value.Serialize(ref sPack);
        }
    }
	
}//数据系统模版的类 public class CData_EctypeStarReward

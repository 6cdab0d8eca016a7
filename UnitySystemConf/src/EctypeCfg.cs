/*
 * Holds the dungeon configuration table as a dictionary of rows keyed by dungeon id, filled either
 * from a tab-separated text sheet or from a binary packet. CData_EctypeCfg_Element is one row, and
 * its UnSerialize and Serialize read and write a packet field by field. The table's byte loader
 * and Serialize call them once per row. The text loader walks each sheet row column by column,
 * using header rows 1 and 2 to skip marked columns, converts each cell into its field, and stores
 * the row through _addItem, which refuses repeated ids. Init empties the dictionary and hands
 * ConfFact the shared instance's LoadData as the callback; lookups then go through
 * GetValue_ByEctypeID or GetAll.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ResMgr;

//副本配置表的一行
public class CData_EctypeCfg_Element
{
    /// <summary>
    /// Field order here mirrors UnSerialize and Serialize. Add or move a field in all three places
    /// together, or the binary form will no longer line up.
    /// </summary>
    public int m_EctypeID;
    /// <summary>
    /// The id fields and m_index are plain integers copied straight from their cells; nothing in
    /// this class checks their ranges.
    /// </summary>
    public int m_EctypeStoryCfgID;
    public int m_EctypeWorldCfgID;
    public int m_index;
    public int m_ComHeroID;
    /// <summary>
    /// Both loaders pass the name through CLanguage.getLanStr before storing it, so this holds
    /// converted text rather than the sheet's raw cell.
    /// </summary>
    public string m_EctypName;
    /// <summary>
    /// Unlike the name and description, the music cell is stored exactly as read, with no language
    /// conversion in either loader.
    /// </summary>
    public string m_Music;
    public int m_EctypeDifficulty;
    public int m_EctypeLvLimit;
    public int m_EctypeCapLimit;
    public int m_NeedPower;
    public int m_NumCondition;
    /// <summary>
    /// Every int[] field is filled by the text loader from a ';'-separated cell and goes through
    /// GetIntAry1 and PutIntAry1 in the packet form.
    /// </summary>
    public int[] m_MonsterCfg;
    public int[] m_TimeLimit;
    public int[] m_Condition;
    public int m_IsTimeLimitWin;
    /// <summary>
    /// Passed through CLanguage.getLanStr on load, like m_EctypName.
    /// </summary>
    public string m_EctypeGroupDescript;
    public int m_TimerType;
    public int m_EnterNum;
    public int m_SceneID;
    public int[] m_EctypeAward;
    public int[] m_EctypeHolidayAward;
    public int[] m_SpecShowReward;
    public int m_ExpAward;
    public int m_HeroExpAward;
    public int[] m_ItemAward;
    public int[] m_RandomAward;
    public int[] m_HolidayAward;
    public int[] m_FirstReward;
    public int m_SweepReward;
    public int m_CoinReward;
    public int m_DiamondReward;
    public int m_MedalReward;
    public int m_BrandReward;
    public int m_MinAbility;
    public int m_MaxAbility;
    /// <summary>
    /// Defaults to true. Elements built by the loaders are set to false, but the empty result of a
    /// failed lookup keeps true.
    /// </summary>
    public bool m_bError = true;

    /// <summary>
    /// Leaves every field at its C# default: ints 0, strings and arrays null, and m_bError true
    /// from its initializer.
    /// </summary>
    public CData_EctypeCfg_Element()
    {
    }
    /// <summary>
    /// True marks an element that no loader has flagged, such as the empty element
    /// GetValue_ByEctypeID returns on a miss.
    /// </summary>
    public bool GetError()
    {
        return m_bError;
    }
    /// <summary>
    /// Both loaders call this with false before any field is filled, so the flag says where the
    /// element came from, not whether every cell parsed.
    /// </summary>
    public void SetError(bool bError)
    {
        m_bError = bError;
    }
    //从数据包读取，名称与描述转为当前语言
    public void UnSerialize(Packet sPack)
    {
        // Each read here pairs with the Put call at the same position in Serialize: GetInt with
        // PutInt, GetIntAry1 with PutIntAry1 and GetString with PutStringNoZeroEnd.
        m_EctypeID = sPack.GetInt();
        m_EctypeStoryCfgID = sPack.GetInt();
        m_EctypeWorldCfgID = sPack.GetInt();
        m_index = sPack.GetInt();
        m_ComHeroID = sPack.GetInt();
        // Serialize writes back this converted name, not the raw key. A packet written after
        // conversion therefore holds converted text.
        m_EctypName = CLanguage.getLanStr(sPack.GetString());
        // Read raw; no CLanguage call, matching the text loader.
        m_Music = sPack.GetString();
        m_EctypeDifficulty = sPack.GetInt();
        m_EctypeLvLimit = sPack.GetInt();
        m_EctypeCapLimit = sPack.GetInt();
        m_NeedPower = sPack.GetInt();
        m_NumCondition = sPack.GetInt();
        m_MonsterCfg = sPack.GetIntAry1();
        m_TimeLimit = sPack.GetIntAry1();
        m_Condition = sPack.GetIntAry1();
        m_IsTimeLimitWin = sPack.GetInt();
        // The description gets the same conversion-on-read as the name, so it too is written back
        // in converted form.
        m_EctypeGroupDescript = CLanguage.getLanStr(sPack.GetString());
        m_TimerType = sPack.GetInt();
        m_EnterNum = sPack.GetInt();
        m_SceneID = sPack.GetInt();
        m_EctypeAward = sPack.GetIntAry1();
        m_EctypeHolidayAward = sPack.GetIntAry1();
        m_SpecShowReward = sPack.GetIntAry1();
        m_ExpAward = sPack.GetInt();
        m_HeroExpAward = sPack.GetInt();
        m_ItemAward = sPack.GetIntAry1();
        m_RandomAward = sPack.GetIntAry1();
        m_HolidayAward = sPack.GetIntAry1();
        m_FirstReward = sPack.GetIntAry1();
        m_SweepReward = sPack.GetInt();
        m_CoinReward = sPack.GetInt();
        m_DiamondReward = sPack.GetInt();
        m_MedalReward = sPack.GetInt();
        m_BrandReward = sPack.GetInt();
        m_MinAbility = sPack.GetInt();
        m_MaxAbility = sPack.GetInt();
    }
    //写入数据包，顺序与读取一致
    public void Serialize(ref Packet sPack)
    {
        // Nothing here writes a row count or separator. LoadData(byte[]) finds row boundaries only
        // by reading fields in this same sequence.
        sPack.PutInt(m_EctypeID);
        sPack.PutInt(m_EctypeStoryCfgID);
        sPack.PutInt(m_EctypeWorldCfgID);
        sPack.PutInt(m_index);
        sPack.PutInt(m_ComHeroID);
        // Strings go out through PutStringNoZeroEnd and are read back with GetString in
        // UnSerialize.
        sPack.PutStringNoZeroEnd(m_EctypName);
        sPack.PutStringNoZeroEnd(m_Music);
        sPack.PutInt(m_EctypeDifficulty);
        sPack.PutInt(m_EctypeLvLimit);
        sPack.PutInt(m_EctypeCapLimit);
        sPack.PutInt(m_NeedPower);
        sPack.PutInt(m_NumCondition);
        sPack.PutIntAry1(m_MonsterCfg);
        sPack.PutIntAry1(m_TimeLimit);
        sPack.PutIntAry1(m_Condition);
        sPack.PutInt(m_IsTimeLimitWin);
        sPack.PutStringNoZeroEnd(m_EctypeGroupDescript);
        sPack.PutInt(m_TimerType);
        sPack.PutInt(m_EnterNum);
        sPack.PutInt(m_SceneID);
        sPack.PutIntAry1(m_EctypeAward);
        sPack.PutIntAry1(m_EctypeHolidayAward);
        sPack.PutIntAry1(m_SpecShowReward);
        sPack.PutInt(m_ExpAward);
        sPack.PutInt(m_HeroExpAward);
        sPack.PutIntAry1(m_ItemAward);
        sPack.PutIntAry1(m_RandomAward);
        sPack.PutIntAry1(m_HolidayAward);
        sPack.PutIntAry1(m_FirstReward);
        sPack.PutInt(m_SweepReward);
        sPack.PutInt(m_CoinReward);
        sPack.PutInt(m_DiamondReward);
        sPack.PutInt(m_MedalReward);
        sPack.PutInt(m_BrandReward);
        sPack.PutInt(m_MinAbility);
        sPack.PutInt(m_MaxAbility);
    }
}

//副本配置表
public class CData_EctypeCfg : CData_VirBase
{
    /// <summary>
    /// Shared table instance, created on first use by GetInstance.
    /// </summary>
    private static CData_EctypeCfg m_Instance = null;
    /// <summary>
    /// Rows keyed by dungeon id. Duplicate ids are rejected by _addItem.
    /// </summary>
    private Dictionary<int, CData_EctypeCfg_Element> m_Data = new Dictionary<int, CData_EctypeCfg_Element>();

    /// <summary>
    /// The constructor is public, so instances besides the shared one can exist, each with its own
    /// empty m_Data.
    /// </summary>
    public CData_EctypeCfg()
    { 
    }
    /// <summary>
    /// Lazy singleton with no locking; it should only be called from one thread.
    /// </summary>
    public static CData_EctypeCfg GetInstance()
    {
        // First call creates the instance; every later call returns that same object.
        if (m_Instance == null)
        {
            m_Instance = new CData_EctypeCfg();
        }
        return m_Instance;
    }
    /// <summary>
    /// Clears existing rows, then requests the sheet with the shared instance as the callback
    /// target.
    /// </summary>
    public void Init()
    {
        // Neither LoadData overload clears the dictionary, so this clear is what lets a reload
        // work. Without it, loading the same sheet twice would make the first row's id a duplicate
        // and the text loader would stop at once.
        m_Data.Clear();
        // The clear acts on this object, while the callback fills the shared instance; they are
        // the same object only when Init is called on the result of GetInstance.
        ConfFact.ReqConf("EctypeCfg.unity3d", CData_EctypeCfg.GetInstance().LoadData);
    }
    /// <summary>
    /// Same parsing scheme as the other tables. Header rows 1 and 2 mark columns to skip, data
    /// starts at row 3, and each region reads one column in sheet order.
    /// </summary>
    public override void LoadData(string szText)
    {
        //tab分隔符
        string[][] links = SystemTextManager.GetTableArray(szText);

        // Row 0 is never read by this loader; rows 1 and 2 are only consulted as header cells at
        // the current column.
        for (int i = 3; i < links.Length; ++i)
        {
            // A row whose first cell is exactly a newline is treated as blank and skipped before
            // any element is built.
            if (links[i][0].Equals("\n"))
            {
                continue;
            }

            // A fresh element per row. It reaches m_Data only through _addItem at the end, so a
            // row left by continue or by the catch adds nothing.
            CData_EctypeCfg_Element element = new CData_EctypeCfg_Element();
            element.SetError(false);

            // Column cursor shared by every region below. A region moves it one step for each
            // skipped column plus one for the cell it reads, and the catch uses it to name the
            // failing column.
            int CfgIndex = 0;
            try
            {
                #region 副本ID
                // Example: if both header cells of column 0 are empty, CfgIndex goes 0 to 1, the
                // id is read from column 1, and the next region starts at column 2.
                string serverRow = links[1][CfgIndex];
                string subRow = links[2][CfgIndex];
                // 如果是服务器数据，则略过客户端数据
                if (serverRow == string.Empty && subRow == string.Empty)
                    CfgIndex++;
                // Once the cursor passes the width of header row 1, the row is dropped without any
                // log and the loop moves to the next row.
                if (CfgIndex >= links[1].Length)
                    continue;
                string string_data = links[i][CfgIndex];
                // Only the id cell has line breaks stripped before conversion.
                string_data = string_data.Replace("\n", string.Empty);
                // An empty or non-numeric cell makes Convert.ToInt32 throw FormatException, which
                // lands in the catch below and ends the load.
                element.m_EctypeID = System.Convert.ToInt32(string_data);
                CfgIndex++;

                #endregion

                #region 副本久游ID
                // Each region checks for at most one header-empty column, so two such columns in a
                // row here would leave the second one read as data.
                serverRow = links[1][CfgIndex];
                subRow = links[2][CfgIndex];
                // 如果是服务器数据，则略过客户端数据
                if (serverRow == string.Empty && subRow == string.Empty)
                    CfgIndex++;
                if (CfgIndex >= links[1].Length)
                    continue;
                string_data = links[i][CfgIndex];
                element.m_EctypeStoryCfgID = System.Convert.ToInt32(string_data);
                CfgIndex++;

                #endregion

                #region 世界副本ID
                serverRow = links[1][CfgIndex];
                subRow = links[2][CfgIndex];
                // 如果是服务器数据，则略过客户端数据
                if (serverRow == string.Empty && subRow == string.Empty)
                    CfgIndex++;
                if (CfgIndex >= links[1].Length)
                    continue;
                string_data = links[i][CfgIndex];
                element.m_EctypeWorldCfgID = System.Convert.ToInt32(string_data);
                CfgIndex++;

                #endregion

                #region 副本难度
                serverRow = links[1][CfgIndex];
                subRow = links[2][CfgIndex];
                // 如果是服务器数据，则略过客户端数据
                if (serverRow == string.Empty && subRow == string.Empty)
                    CfgIndex++;
                if (CfgIndex >= links[1].Length)
                    continue;
                string_data = links[i][CfgIndex];
                // This region is labelled difficulty, but it fills m_index. Difficulty itself is
                // read by a later region into m_EctypeDifficulty.
                element.m_index = System.Convert.ToInt32(string_data);
                CfgIndex++;

                #endregion

                #region 绑定怪物组
                serverRow = links[1][CfgIndex];
                subRow = links[2][CfgIndex];
                // 如果是服务器数据，则略过客户端数据
                if (serverRow == string.Empty && subRow == string.Empty)
                    CfgIndex++;
                if (CfgIndex >= links[1].Length)
                    continue;
                string_data = links[i][CfgIndex];
                // The monster-group column is read as a single int into m_ComHeroID.
                element.m_ComHeroID = System.Convert.ToInt32(string_data);
                CfgIndex++;

                #endregion

                #region 副本名称
                serverRow = links[1][CfgIndex];
                subRow = links[2][CfgIndex];
                // 如果是服务器数据，则略过客户端数据
                if (serverRow == string.Empty && subRow == string.Empty)
                    CfgIndex++;
                if (CfgIndex >= links[1].Length)
                    continue;
                string_data = links[i][CfgIndex];
                // The cell is passed to CLanguage before it is stored, so m_EctypName holds the
                // converted string.
                element.m_EctypName = CLanguage.getLanStr(string_data);
                CfgIndex++;

                #endregion

                #region 副本音乐
                serverRow = links[1][CfgIndex];
                subRow = links[2][CfgIndex];
                // 如果是服务器数据，则略过客户端数据
                if (serverRow == string.Empty && subRow == string.Empty)
                    CfgIndex++;
                if (CfgIndex >= links[1].Length)
                    continue;
                string_data = links[i][CfgIndex];
                // Stored raw, with no line-break stripping or language conversion.
                element.m_Music = string_data;
                CfgIndex++;

                #endregion

                #region 副本难度
                serverRow = links[1][CfgIndex];
                subRow = links[2][CfgIndex];
                // 如果是服务器数据，则略过客户端数据
                if (serverRow == string.Empty && subRow == string.Empty)
                    CfgIndex++;
                if (CfgIndex >= links[1].Length)
                    continue;
                string_data = links[i][CfgIndex];
                // This is the second difficulty-labelled region; its column sits after name and
                // music, seven data columns after the id.
                element.m_EctypeDifficulty = System.Convert.ToInt32(string_data);
                CfgIndex++;

                #endregion

                #region 副本等级限制
                serverRow = links[1][CfgIndex];
                subRow = links[2][CfgIndex];
                // 如果是服务器数据，则略过客户端数据
                if (serverRow == string.Empty && subRow == string.Empty)
                    CfgIndex++;
                // Double skip check: up to two header-empty columns in a row can sit before the
                // level-limit cell.
                if (CfgIndex >= links[1].Length)
                    continue;
                // Same test as above, repeated at the already advanced column.
                serverRow = links[1][CfgIndex];
                subRow = links[2][CfgIndex];
                // 如果是服务器数据，则略过客户端数据
                if (serverRow == string.Empty && subRow == string.Empty)
                    CfgIndex++;
                if (CfgIndex >= links[1].Length)
                    continue;
                string_data = links[i][CfgIndex];
                // A level limit that parses to any int is accepted; no lower or upper bound is
                // enforced here.
                element.m_EctypeLvLimit = System.Convert.ToInt32(string_data);
                CfgIndex++;

                #endregion

                #region 副本出战上限
                serverRow = links[1][CfgIndex];
                subRow = links[2][CfgIndex];
                // 如果是服务器数据，则略过客户端数据
                if (serverRow == string.Empty && subRow == string.Empty)
                    CfgIndex++;
                if (CfgIndex >= links[1].Length)
                    continue;
                string_data = links[i][CfgIndex];
                element.m_EctypeCapLimit = System.Convert.ToInt32(string_data);
                CfgIndex++;

                #endregion

                #region 副本体力值消耗
                serverRow = links[1][CfgIndex];
                subRow = links[2][CfgIndex];
                // 如果是服务器数据，则略过客户端数据
                if (serverRow == string.Empty && subRow == string.Empty)
                    CfgIndex++;
                if (CfgIndex >= links[1].Length)
                    continue;
                string_data = links[i][CfgIndex];
                element.m_NeedPower = System.Convert.ToInt32(string_data);
                CfgIndex++;

                #endregion

                #region 完成条件数量
                serverRow = links[1][CfgIndex];
                subRow = links[2][CfgIndex];
                // 如果是服务器数据，则略过客户端数据
                if (serverRow == string.Empty && subRow == string.Empty)
                    CfgIndex++;
                if (CfgIndex >= links[1].Length)
                    continue;
                string_data = links[i][CfgIndex];
                // Stored as read; nothing compares this count with the length of m_Condition
                // parsed below.
                element.m_NumCondition = System.Convert.ToInt32(string_data);
                CfgIndex++;

                #endregion

                #region 副本怪物
                serverRow = links[1][CfgIndex];
                subRow = links[2][CfgIndex];
                // 如果是服务器数据，则略过客户端数据
                if (serverRow == string.Empty && subRow == string.Empty)
                    CfgIndex++;
                if (CfgIndex >= links[1].Length)
                    continue;
                string_data = links[i][CfgIndex];
                // The cell and the ';' separator go to SystemTextManager.OnGetStringArray, and its
                // result becomes the int array through SystemOperation.StringToIntArr.
                element.m_MonsterCfg = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(string_data, ';'));
                CfgIndex++;

                #endregion

                #region 副本完成时限
                serverRow = links[1][CfgIndex];
                subRow = links[2][CfgIndex];
                // 如果是服务器数据，则略过客户端数据
                if (serverRow == string.Empty && subRow == string.Empty)
                    CfgIndex++;
                if (CfgIndex >= links[1].Length)
                    continue;
                string_data = links[i][CfgIndex];
                // Same ';' split as m_MonsterCfg.
                element.m_TimeLimit = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(string_data, ';'));
                CfgIndex++;

                #endregion

                #region 完成条件
                serverRow = links[1][CfgIndex];
                subRow = links[2][CfgIndex];
                // 如果是服务器数据，则略过客户端数据
                if (serverRow == string.Empty && subRow == string.Empty)
                    CfgIndex++;
                if (CfgIndex >= links[1].Length)
                    continue;
                string_data = links[i][CfgIndex];
                // Same ';' split; the array length is whatever the cell yields, independent of
                // m_NumCondition.
                element.m_Condition = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(string_data, ';'));
                CfgIndex++;

                #endregion

                #region 完成条件计时胜利类型
                serverRow = links[1][CfgIndex];
                subRow = links[2][CfgIndex];
                // 如果是服务器数据，则略过客户端数据
                if (serverRow == string.Empty && subRow == string.Empty)
                    CfgIndex++;
                if (CfgIndex >= links[1].Length)
                    continue;
                string_data = links[i][CfgIndex];
                // Kept as an int, not a bool, in both the sheet and the packet form.
                element.m_IsTimeLimitWin = System.Convert.ToInt32(string_data);
                CfgIndex++;

                #endregion

                #region 副本描述
                serverRow = links[1][CfgIndex];
                subRow = links[2][CfgIndex];
                // 如果是服务器数据，则略过客户端数据
                if (serverRow == string.Empty && subRow == string.Empty)
                    CfgIndex++;
                if (CfgIndex >= links[1].Length)
                    continue;
                string_data = links[i][CfgIndex];
                // Converted through CLanguage.getLanStr, the same as the name.
                element.m_EctypeGroupDescript = CLanguage.getLanStr(string_data);
                CfgIndex++;

                #endregion

                #region 副本活动计时
                serverRow = links[1][CfgIndex];
                subRow = links[2][CfgIndex];
                // 如果是服务器数据，则略过客户端数据
                if (serverRow == string.Empty && subRow == string.Empty)
                    CfgIndex++;
                if (CfgIndex >= links[1].Length)
                    continue;
                string_data = links[i][CfgIndex];
                // Read as a single int; no check ties it to m_TimeLimit.
                element.m_TimerType = System.Convert.ToInt32(string_data);
                CfgIndex++;

                #endregion

                #region 副本进入次数
                serverRow = links[1][CfgIndex];
                subRow = links[2][CfgIndex];
                // 如果是服务器数据，则略过客户端数据
                if (serverRow == string.Empty && subRow == string.Empty)
                    CfgIndex++;
                if (CfgIndex >= links[1].Length)
                    continue;
                string_data = links[i][CfgIndex];
                element.m_EnterNum = System.Convert.ToInt32(string_data);
                CfgIndex++;

                #endregion

                #region 场景ID
                serverRow = links[1][CfgIndex];
                subRow = links[2][CfgIndex];
                // 如果是服务器数据，则略过客户端数据
                if (serverRow == string.Empty && subRow == string.Empty)
                    CfgIndex++;
                if (CfgIndex >= links[1].Length)
                    continue;
                string_data = links[i][CfgIndex];
                // Stored as read; this loader does not confirm the scene exists.
                element.m_SceneID = System.Convert.ToInt32(string_data);
                CfgIndex++;

                #endregion

                #region 副本普通奖励信息
                serverRow = links[1][CfgIndex];
                subRow = links[2][CfgIndex];
                // 如果是服务器数据，则略过客户端数据
                if (serverRow == string.Empty && subRow == string.Empty)
                    CfgIndex++;
                // Double skip check again, before the normal award column.
                if (CfgIndex >= links[1].Length)
                    continue;
                serverRow = links[1][CfgIndex];
                subRow = links[2][CfgIndex];
                // 如果是服务器数据，则略过客户端数据
                if (serverRow == string.Empty && subRow == string.Empty)
                    CfgIndex++;
                if (CfgIndex >= links[1].Length)
                    continue;
                string_data = links[i][CfgIndex];
                // Another ';'-split array, read after the double skip check.
                element.m_EctypeAward = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(string_data, ';'));
                CfgIndex++;

                #endregion

                #region 副本节日奖励信息
                serverRow = links[1][CfgIndex];
                subRow = links[2][CfgIndex];
                // 如果是服务器数据，则略过客户端数据
                if (serverRow == string.Empty && subRow == string.Empty)
                    CfgIndex++;
                if (CfgIndex >= links[1].Length)
                    continue;
                string_data = links[i][CfgIndex];
                // Same ';' split as the normal award.
                element.m_EctypeHolidayAward = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(string_data, ';'));
                CfgIndex++;

                #endregion

                #region 副本界面展示信息
                serverRow = links[1][CfgIndex];
                subRow = links[2][CfgIndex];
                // 如果是服务器数据，则略过客户端数据
                if (serverRow == string.Empty && subRow == string.Empty)
                    CfgIndex++;
                if (CfgIndex >= links[1].Length)
                    continue;
                string_data = links[i][CfgIndex];
                // Same ';' split; this column feeds m_SpecShowReward, which UnSerialize reads
                // right after the holiday award.
                element.m_SpecShowReward = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(string_data, ';'));
                CfgIndex++;

                #endregion

                #region 副本角色经验奖励
                serverRow = links[1][CfgIndex];
                subRow = links[2][CfgIndex];
                // 如果是服务器数据，则略过客户端数据
                if (serverRow == string.Empty && subRow == string.Empty)
                    CfgIndex++;
                if (CfgIndex >= links[1].Length)
                    continue;
                string_data = links[i][CfgIndex];
                element.m_ExpAward = System.Convert.ToInt32(string_data);
                CfgIndex++;

                #endregion

                #region 副本武将经验奖励
                serverRow = links[1][CfgIndex];
                subRow = links[2][CfgIndex];
                // 如果是服务器数据，则略过客户端数据
                if (serverRow == string.Empty && subRow == string.Empty)
                    CfgIndex++;
                if (CfgIndex >= links[1].Length)
                    continue;
                string_data = links[i][CfgIndex];
                // Single int like m_ExpAward just above.
                element.m_HeroExpAward = System.Convert.ToInt32(string_data);
                CfgIndex++;

                #endregion

                #region 副本物品奖励
                serverRow = links[1][CfgIndex];
                subRow = links[2][CfgIndex];
                // 如果是服务器数据，则略过客户端数据
                if (serverRow == string.Empty && subRow == string.Empty)
                    CfgIndex++;
                if (CfgIndex >= links[1].Length)
                    continue;
                string_data = links[i][CfgIndex];
                element.m_ItemAward = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(string_data, ';'));
                CfgIndex++;

                #endregion

                #region 副本随机奖励
                serverRow = links[1][CfgIndex];
                subRow = links[2][CfgIndex];
                // 如果是服务器数据，则略过客户端数据
                if (serverRow == string.Empty && subRow == string.Empty)
                    CfgIndex++;
                if (CfgIndex >= links[1].Length)
                    continue;
                string_data = links[i][CfgIndex];
                // Same ';' split as the item award.
                element.m_RandomAward = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(string_data, ';'));
                CfgIndex++;

                #endregion

                #region 副本节日奖励
                serverRow = links[1][CfgIndex];
                subRow = links[2][CfgIndex];
                // 如果是服务器数据，则略过客户端数据
                if (serverRow == string.Empty && subRow == string.Empty)
                    CfgIndex++;
                if (CfgIndex >= links[1].Length)
                    continue;
                string_data = links[i][CfgIndex];
                // A separate field from m_EctypeHolidayAward, read from a later column.
                element.m_HolidayAward = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(string_data, ';'));
                CfgIndex++;

                #endregion

                #region 副本首次奖励
                serverRow = links[1][CfgIndex];
                subRow = links[2][CfgIndex];
                // 如果是服务器数据，则略过客户端数据
                if (serverRow == string.Empty && subRow == string.Empty)
                    CfgIndex++;
                if (CfgIndex >= links[1].Length)
                    continue;
                string_data = links[i][CfgIndex];
                // Same ';' split as the other award arrays.
                element.m_FirstReward = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(string_data, ';'));
                CfgIndex++;

                #endregion

                #region 副本扫荡奖励
                serverRow = links[1][CfgIndex];
                subRow = links[2][CfgIndex];
                // 如果是服务器数据，则略过客户端数据
                if (serverRow == string.Empty && subRow == string.Empty)
                    CfgIndex++;
                if (CfgIndex >= links[1].Length)
                    continue;
                string_data = links[i][CfgIndex];
                // The sweep reward is a single int, not an array like the other reward columns.
                element.m_SweepReward = System.Convert.ToInt32(string_data);
                CfgIndex++;

                #endregion

                #region 铜币奖励
                serverRow = links[1][CfgIndex];
                subRow = links[2][CfgIndex];
                // 如果是服务器数据，则略过客户端数据
                if (serverRow == string.Empty && subRow == string.Empty)
                    CfgIndex++;
                if (CfgIndex >= links[1].Length)
                    continue;
                string_data = links[i][CfgIndex];
                element.m_CoinReward = System.Convert.ToInt32(string_data);
                CfgIndex++;

                #endregion

                #region 硬通货奖励
                serverRow = links[1][CfgIndex];
                subRow = links[2][CfgIndex];
                // 如果是服务器数据，则略过客户端数据
                if (serverRow == string.Empty && subRow == string.Empty)
                    CfgIndex++;
                if (CfgIndex >= links[1].Length)
                    continue;
                string_data = links[i][CfgIndex];
                element.m_DiamondReward = System.Convert.ToInt32(string_data);
                CfgIndex++;

                #endregion

                #region 勋章数奖励
                serverRow = links[1][CfgIndex];
                subRow = links[2][CfgIndex];
                // 如果是服务器数据，则略过客户端数据
                if (serverRow == string.Empty && subRow == string.Empty)
                    CfgIndex++;
                if (CfgIndex >= links[1].Length)
                    continue;
                string_data = links[i][CfgIndex];
                element.m_MedalReward = System.Convert.ToInt32(string_data);
                CfgIndex++;

                #endregion

                #region 紫钻奖励
                serverRow = links[1][CfgIndex];
                subRow = links[2][CfgIndex];
                // 如果是服务器数据，则略过客户端数据
                if (serverRow == string.Empty && subRow == string.Empty)
                    CfgIndex++;
                if (CfgIndex >= links[1].Length)
                    continue;
                string_data = links[i][CfgIndex];
                // Read as a single int, like the other currency rewards above.
                element.m_BrandReward = System.Convert.ToInt32(string_data);
                CfgIndex++;

                #endregion

                #region 推荐战力下限
                serverRow = links[1][CfgIndex];
                subRow = links[2][CfgIndex];
                // 如果是服务器数据，则略过客户端数据
                if (serverRow == string.Empty && subRow == string.Empty)
                    CfgIndex++;
                if (CfgIndex >= links[1].Length)
                    continue;
                string_data = links[i][CfgIndex];
                element.m_MinAbility = System.Convert.ToInt32(string_data);
                CfgIndex++;

                #endregion
                #region 推荐战力上限
                serverRow = links[1][CfgIndex];
                subRow = links[2][CfgIndex];
                // 如果是服务器数据，则略过客户端数据
                if (serverRow == string.Empty && subRow == string.Empty)
                    CfgIndex++;
                if (CfgIndex >= links[1].Length)
                    continue;
                string_data = links[i][CfgIndex];
                // Last column read; any columns after it in the sheet are ignored.
                element.m_MaxAbility = System.Convert.ToInt32(string_data);
                CfgIndex++;

                #endregion

                // A duplicate id stops parsing. Rows already added are kept.
                if (!_addItem(element.m_EctypeID, element))
                    break;
            }
            catch (System.FormatException ex)
            {
                string msg;
                // Only FormatException is caught. The log shows the failing cell and its header
                // cells, then the whole load stops.
                string string_data = links[i][CfgIndex];
                // The two header cells at the same column are logged so the source column can be
                // found in the sheet.
                string source_row = links[1][CfgIndex];
                string change_row = links[2][CfgIndex];
                msg = "error:table[EctypeCfg]row[" + source_row
                    + "] line[" + i + "] data[" + string_data
                    + "] change[" + change_row + "]error!";
                Debug.LogError(msg);
                msg = ex.Message;
                // Rows parsed before the bad one stay in m_Data; no later row is loaded.
                break;
            }

            // This runs after every row inside the loop. An empty table after the first data row
            // ends loading early.
            if (m_Data.Count == 0)
            {
                string msg = "error:table[EctypeCfg size =0 error!";
                Debug.LogError(msg);
                return;
            }
        }
    }

    /// <summary>
    /// Inserts only ids that are not yet present, and returns false on a repeat.
    /// </summary>
    private bool _addItem(int EctypeID, CData_EctypeCfg_Element element)
    {
        // This test keeps the first row with a given id; a later row with the same id is logged
        // and refused.
        if (m_Data.ContainsKey(EctypeID))
        {
            string msg = "error:table[EctypeCfg]EctypeID[" + EctypeID + "] repeat error!";
            Debug.LogError(msg);
            return false;
        }

        // The key is known to be absent here, so the indexer assignment only ever inserts.
        m_Data[EctypeID] = element;
        return true;
    }
    //获取整张表
    public Dictionary<int, CData_EctypeCfg_Element> GetAll()
    {
        // Returns the live dictionary shared by all callers, not a copy.
        return m_Data;
    }
    //根据副本的ID查找其值并返回
    public CData_EctypeCfg_Element GetValue_ByEctypeID(int EctypeID)
    {
        // A miss returns a new element whose m_bError is still true, which callers can check with
        // GetError.
        if (m_Data.ContainsKey(EctypeID))
            return m_Data[EctypeID];
        // Each miss allocates a new element, so writing to it changes nothing in m_Data.
        return new CData_EctypeCfg_Element();
    }

    /// <summary>
    /// Consumes packed rows until the packet position reaches its size. A duplicate id is logged
    /// and dropped, and reading continues.
    /// </summary>
    public override void LoadData(byte[] bytes)
    {
        // Rows are appended to whatever m_Data already holds; only Init clears it.
        Packet sPack = new Packet(bytes);
        // The loop ends only when the reads have moved Position up to Size.
        while (sPack.Position < sPack.Size)
        {
            CData_EctypeCfg_Element element = new CData_EctypeCfg_Element();
            element.SetError(false);
            element.UnSerialize(sPack);
            // The result is ignored, so unlike the text loader a repeat does not stop reading.
            // Example: a packet holding ids 1, 2, 1, 3 logs one repeat and keeps 1 (the first), 2
            // and 3.
            _addItem(element.m_EctypeID, element);
        }
    }
    /// <summary>
    /// Writes every row through the element's Serialize, in dictionary enumeration order.
    /// </summary>
    public override void Serialize(ref Packet sPack)
    {
        // Rows go out back to back. Because the byte loader keys them by id again, the order does
        // not affect lookups after reloading.
        foreach (var item in m_Data)
        {
            item.Value.Serialize(ref sPack);
        }
    }
}

using System;
using System.Collections.Generic;
using UnityEngine;
using MPShared;
using ResMgr;

//怪物组配置表的一行
public class CData_EctypeComHero_Element
{
    /// <summary>
    /// Field order must match UnSerialize and Serialize below.
    /// </summary>
    public int m_ComHeroID;
    public int[] m_HeroID;
    public int[] m_HeroLevel;
    public int[] m_HeroQuality;
    public int[] m_HeroState;
    public int[] m_Equip;
    public int[] m_GridLevel;
    public int[] m_SkillLevel;
    public int[] m_Relation;
    public bool m_bError = true;

    public CData_EctypeComHero_Element()
    {
    }
    public bool GetError()
    {
        return m_bError;
    }
    public void SetError(bool bError)
    {
        m_bError = bError;
    }
    //从数据包读取
    public void UnSerialize(Packet sPack)
    {
        // Read order must stay in step with Serialize. Every array field is a length-prefixed int
        // array as handled by Packet.
        m_ComHeroID = sPack.GetInt();
        m_HeroID = sPack.GetIntAry1();
        m_HeroLevel = sPack.GetIntAry1();
        m_HeroQuality = sPack.GetIntAry1();
        m_HeroState = sPack.GetIntAry1();
        m_Equip = sPack.GetIntAry1();
        m_GridLevel = sPack.GetIntAry1();
        m_SkillLevel = sPack.GetIntAry1();
        m_Relation = sPack.GetIntAry1();
    }
    //写入数据包，顺序与读取一致
    public void Serialize(ref Packet sPack)
    {
        sPack.PutInt(m_ComHeroID);
        sPack.PutIntAry1(m_HeroID);
        sPack.PutIntAry1(m_HeroLevel);
        sPack.PutIntAry1(m_HeroQuality);
        sPack.PutIntAry1(m_HeroState);
        sPack.PutIntAry1(m_Equip);
        sPack.PutIntAry1(m_GridLevel);
        sPack.PutIntAry1(m_SkillLevel);
        sPack.PutIntAry1(m_Relation);
    }
}

//怪物组的配置表
public class CData_EctypeComHero : CData_VirBase
{
    private static CData_EctypeComHero m_Instance = null;
    private Dictionary<int, CData_EctypeComHero_Element> m_Data = new Dictionary<int, CData_EctypeComHero_Element>();

    public CData_EctypeComHero()
    { 
    }

    /// <summary>
    /// Lazy singleton with no locking. This table's accessor is named GetInstanceIfNot.
    /// </summary>
    public static CData_EctypeComHero GetInstanceIfNot()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_EctypeComHero();
        }
        return m_Instance;
    }

    /// <summary>
    /// The sheet requested here is named after the class, unlike the other two tables.
    /// </summary>
    public void Init()
    {
        m_Data.Clear();
        ConfFact.ReqConf("CData_EctypeComHero.unity3d", CData_EctypeComHero.GetInstanceIfNot().LoadData);
    }
    /// <summary>
    /// Same column-skip scheme as the other tables. In addition, levels, qualities and star levels
    /// are clamped to valid ranges as they are read.
    /// </summary>
    public override void LoadData(string szText)
    {
        //tab分隔符
        string[][] links = SystemTextManager.GetTableArray(szText);

        for (int i = 3; i < links.Length; ++i)
        {
            if (links[i][0].Equals("\n"))
            {
                continue;
            }

            CData_EctypeComHero_Element element = new CData_EctypeComHero_Element();
            element.SetError(false);

            int CfgIndex = 0;
            try
            {
                #region 绑定组ID
                string serverRow = links[1][CfgIndex];
                string subRow = links[2][CfgIndex];
                // 如果是服务器数据，则略过客户端数据
                if (serverRow == string.Empty && subRow == string.Empty)
                    CfgIndex++;
                if (CfgIndex > links[1].Length)
                    continue;
                string string_data = links[i][CfgIndex];
                string_data = string_data.Replace("\n", string.Empty);
                element.m_ComHeroID = System.Convert.ToInt32(string_data);
                CfgIndex++;

                #endregion

                #region 怪物ID
                serverRow = links[1][CfgIndex];
                subRow = links[2][CfgIndex];
                // 如果是服务器数据，则略过客户端数据
                if (serverRow == string.Empty && subRow == string.Empty)
                    CfgIndex++;
                if (CfgIndex > links[1].Length)
                    continue;
                string_data = links[i][CfgIndex];
                element.m_HeroID = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(string_data, ';'));
                CfgIndex++;

                #endregion

                #region 怪物等级
                serverRow = links[1][CfgIndex];
                subRow = links[2][CfgIndex];
                // 如果是服务器数据，则略过客户端数据
                if (serverRow == string.Empty && subRow == string.Empty)
                    CfgIndex++;
                if (CfgIndex > links[1].Length)
                    continue;
                string_data = links[i][CfgIndex];
                element.m_HeroLevel = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(string_data, ';'));

                // Levels are clamped to 1..GetUsrMaxLevel. For example, with a max of 80, the cell
                // "0;50;99" becomes {1, 50, 80}. The maximum is read at parse time, so a table
                // loaded earlier keeps the older maximum.
                int MaxLev = 1;
                MaxLev = OtherTools.GetUsrMaxLevel();
                for (uint k = 0; k < element.m_HeroLevel.Length; k++ )
                {
                    if (element.m_HeroLevel[k] < 1)
                        element.m_HeroLevel[k] = 1;
                    if (element.m_HeroLevel[k] > MaxLev)
                        element.m_HeroLevel[k] = MaxLev;
                }
                CfgIndex++;
                #endregion

                #region 怪物品质
                serverRow = links[1][CfgIndex];
                subRow = links[2][CfgIndex];
                // 如果是服务器数据，则略过客户端数据
                if (serverRow == string.Empty && subRow == string.Empty)
                    CfgIndex++;
                if (CfgIndex > links[1].Length)
                    continue;
                string_data = links[i][CfgIndex];
                element.m_HeroQuality = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(string_data, ';'));

                // Qualities are clamped to the range eQualityType.WHITE..GOLD, so an out-of-range
                // value becomes the nearest bound.
                for (uint k = 0; k < element.m_HeroQuality.Length; k++)
                {
                    if (element.m_HeroQuality[k] < (int)eQualityType.WHITE)
                        element.m_HeroQuality[k] = (int)eQualityType.WHITE;
                    if (element.m_HeroQuality[k] > (int)eQualityType.GOLD)
                        element.m_HeroQuality[k] = (int)eQualityType.GOLD;
                }
                CfgIndex++;
                #endregion

                #region 怪物星级
                serverRow = links[1][CfgIndex];
                subRow = links[2][CfgIndex];
                // 如果是服务器数据，则略过客户端数据
                if (serverRow == string.Empty && subRow == string.Empty)
                    CfgIndex++;
                if (CfgIndex > links[1].Length)
                    continue;
                string_data = links[i][CfgIndex];
                element.m_HeroState = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(string_data, ';'));

                // Star levels are clamped to 1..CreatureDataDefine.MAX_STAR_LEVEL.
                for (uint k = 0; k < element.m_HeroState.Length; k++)
                {
                    if (element.m_HeroState[k] < 1)
                        element.m_HeroState[k] = 1;
                    if (element.m_HeroState[k] > (int)CreatureDataDefine.MAX_STAR_LEVEL)
                        element.m_HeroState[k] = (int)CreatureDataDefine.MAX_STAR_LEVEL;
                }
                CfgIndex++;
                #endregion

                #region 怪物装备
                serverRow = links[1][CfgIndex];
                subRow = links[2][CfgIndex];
                // 如果是服务器数据，则略过客户端数据
                if (serverRow == string.Empty && subRow == string.Empty)
                    CfgIndex++;
                if (CfgIndex > links[1].Length)
                    continue;
                string_data = links[i][CfgIndex];
                element.m_Equip = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(string_data, ';'));
                CfgIndex++;

                #endregion

                #region 怪物武魂
                serverRow = links[1][CfgIndex];
                subRow = links[2][CfgIndex];
                // 如果是服务器数据，则略过客户端数据
                if (serverRow == string.Empty && subRow == string.Empty)
                    CfgIndex++;
                if (CfgIndex > links[1].Length)
                    continue;
                string_data = links[i][CfgIndex];
                element.m_GridLevel = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(string_data, ';'));
                CfgIndex++;

                #endregion

                #region 怪物技能
                serverRow = links[1][CfgIndex];
                subRow = links[2][CfgIndex];
                // 如果是服务器数据，则略过客户端数据
                if (serverRow == string.Empty && subRow == string.Empty)
                    CfgIndex++;
                if (CfgIndex > links[1].Length)
                    continue;
                string_data = links[i][CfgIndex];
                element.m_SkillLevel = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(string_data, ';'));
                CfgIndex++;

                #endregion

                #region 怪物羁绊
                serverRow = links[1][CfgIndex];
                subRow = links[2][CfgIndex];
                // 如果是服务器数据，则略过客户端数据
                if (serverRow == string.Empty && subRow == string.Empty)
                    CfgIndex++;
                if (CfgIndex > links[1].Length)
                    continue;
                string_data = links[i][CfgIndex];
                element.m_Relation = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(string_data, ';'));
                CfgIndex++;
                #endregion

                // A duplicate group id stops parsing of all remaining rows.
                if (!_addItem(element.m_ComHeroID, element))
                    break;
            }
            catch (System.FormatException ex)
            {
                string msg;
                string string_data = links[i][CfgIndex];
                string source_row = links[1][CfgIndex];
                string change_row = links[2][CfgIndex];
                msg = "error:table[CData_EctypeComHero]row[" + source_row
                    + "] line[" + i + "] data[" + string_data
                    + "] change[" + change_row + "]error!";
                Debug.LogError(msg);
                msg = ex.Message;
                break;
            }

            // Runs after each row inside the loop; an empty table at that point ends loading.
            if (m_Data.Count == 0)
            {
                string msg = "error:table[CData_EctypeComHero size =0 error!";
                Debug.LogError(msg);
                return;
            }
        }
    }

    private bool _addItem(int ComHeroID, CData_EctypeComHero_Element element)
    {
        if (m_Data.ContainsKey(ComHeroID))
        {
            string msg = "error:table[CData_EctypeComHero]ComHeroID[" + ComHeroID + "] repeat error!";
            Debug.LogError(msg);
            return false;
        }

        m_Data[ComHeroID] = element;
        return true;
    }
    //获取整张表
    public Dictionary<int, CData_EctypeComHero_Element> GetAll()
    {
        return m_Data;
    }
    //根据怪物组ID查找其值并返回
    public CData_EctypeComHero_Element GetValue_ByComHeroID(int ComHeroID)
    {
        // Unlike the other tables' lookups, this sets the error flag explicitly on a miss. The new
        // element already defaults to true.
        if (m_Data.ContainsKey(ComHeroID))
            return m_Data[ComHeroID];
        CData_EctypeComHero_Element element = new CData_EctypeComHero_Element();
        element.SetError(true);
        return element;
    }

    /// <summary>
    /// Values from the binary form are not clamped here. Only the text loader applies the level,
    /// quality and star limits.
    /// </summary>
    public override void LoadData(byte[] bytes)
    {
        Packet sPack = new Packet(bytes);
        while (sPack.Position < sPack.Size)
        {
            CData_EctypeComHero_Element element = new CData_EctypeComHero_Element();
            element.SetError(false);
            element.UnSerialize(sPack);
            _addItem(element.m_ComHeroID, element);
        }
    }
    public override void Serialize(ref Packet sPack)
    {
        foreach (var item in m_Data)
        {
            item.Value.Serialize(ref sPack);
        }
    }
}

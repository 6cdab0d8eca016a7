/*
 * Builds one hero's combat attributes and combat-power score by filling a table in which each row
 * holds one source's contribution and each column one attribute in CData_Hero_Element.emAttr
 * order. Each source method (hero table, quality, default equipment, worn items, intensify levels,
 * skills, relationships, fashion, lords, gun master, treasure, cheats) overwrites its own row of
 * m_heroAllProperty and may store a power figure in m_Ability. Init picks the data source, either
 * the local player's hero dictionary or a PvP snapshot, and runs the sources in a fixed order.
 * CountAllBasePro then sums the rows into the Base, Add and BaseToAll rows, and Count turns those
 * into m_heroFinalProperty and m_FinalAbility. RefreshData rebuilds only the rows touched by one
 * kind of change before summing again, and ListSort packs level, quality, stage, power and id into
 * one sort key.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

//在这里记录实现数据

[System.Serializable]
public class Class_HeroProperty
{
    /// <summary>
    /// 属性加成顺序
    /// </summary>
    public enum Enum_PropertyPart
    {
        /// <summary>
        /// Each member's ordinal is a row index into m_heroAllProperty and m_Ability, so the order
        /// matters. CountAllBasePro sums every part before Base, and it treats the parts before
        /// HeroCurEquip1 (Hero, HeroQuality, EquipPre) as the base share.
        /// </summary>
        Hero,            //英雄       
        HeroQuality,    //品质     
        EquipPre,      //装备的默认加成    
        /// <summary>
        /// HeroCurEquip1 has ordinal 3, which matches the literal 3 that AttributeFromItem and
        /// ClearEquip add to a slot index. Inserting a member above it would move those rows.
        /// </summary>
        HeroCurEquip1,  //玩家的装备1      
        HeroCurEquip2,  //装备2    
        HeroCurEquip3,  //装备3    
        HeroCurEquip4,  //装备4    
        HeroCurEquip5,    //装备5
        Skill,            //技能  
        /// <summary>
        /// The five intensify parts must stay contiguous, because AttributeFromEquipIntensify
        /// computes the row as EquipIntensify1 plus the slot index (0-4).
        /// </summary>
        EquipIntensify1, //强化1
        EquipIntensify2, //强化2
        EquipIntensify3, //强化3
        EquipIntensify4, //强化4
        EquipIntensify5, //强化5
        RelationShip,     //缘分  
        /// <summary>
        /// Suit and Lords are also resolved by name from Enum_ExtraAdd in CountExtraAdd, so
        /// renaming either member changes that lookup.
        /// </summary>
        Suit,     //时装特殊属性   
        Lords,   //爵位   
        ProAdd,   //随机属性加成      
        GunMaster, //枪神系统
        Treasure,  //神宝
        Dragon,  //神龙
        Cheats,//奇闻
        /// <summary>
        /// Base, Add and BaseToAll are output rows written by CountAllBasePro, not sources. They
        /// must stay after every source part so the "i &lt; Base" test in the sum skips them.
        /// </summary>
        Base,   //基础属性  
        Add,   //具体加成    
        BaseToAll, //最终属性    
    }
    
    /// <summary>
    /// These names must match CData_Hero_Element.emAttr names. Count checks membership by name to
    /// decide which attributes get level growth and per-mille scaling instead of a plain copy.
    /// </summary>
    public enum Enum_HeroAllPro
    {
        EA_Hp = 0,
        EA_Att,
        EA_LightDef,
        EA_DarkDef,
    }

    /// <summary>
    /// Selects which rows RefreshData rebuilds before it sums again. Dragon rebuilds nothing but
    /// still triggers the sum.
    /// </summary>
    public enum Enum_RefreshType
    {
        EquipUp,//装备升级
        WearEquip,//穿装备WearEquip
        Evolution,//碎星进化Evolution
        SkillLVUp,//技能升级SkillLVUp
        LevelUp,//角色升级LevelUp
        Intensify,//装备强化
        Dragon,//梦龙
        Cheats,//奇闻
    }

    /// <summary>
    /// CountExtraAdd converts each member name with Enum.Parse against Enum_PropertyPart, so the
    /// two enums are coupled through their names.
    /// </summary>
    public enum Enum_ExtraAdd
    {
        Suit,//时装特殊属性 
        Lords,//爵位
        SuitCharm,//名师特殊属性
    }
    
    /// <summary>
    /// Points either to the local player's global dictionary or to a PvP snapshot's dictionary.
    /// Every later lookup by hero id goes through this reference, so it decides whose levels,
    /// qualities and equipment are used.
    /// </summary>
    public Dictionary<int, UnitySystemConf.SystemData.HeroKeyInfo> m_HeroInfos;//所有英雄数据信息

    /// <summary>
    /// Hero table row loaded by AttributeFromHero. Its m_ID is the hero id that every method after
    /// Init reads, so most methods need Init to have got past its early return.
    /// </summary>
    public CData_Hero_Element m_heroInfo;

    /// <summary>
    /// Quality row chosen by hero id and current quality level. RefreshData's Evolution case reads
    /// its power-skill fields before reloading it.
    /// </summary>
    public CData_HeroQuality_Element m_heroQuality;

    /// <summary>
    /// Default-equipment row chosen by hero id and stage. It supplies the default power and
    /// attributes and the five item ids that fill m_equip.
    /// </summary>
    public CData_HeroEquip_Element m_heroEquip;

    /// <summary>
    /// Filled slot by slot, 0-4, by AttributeFromHeroEquip from the equipment row's five ids.
    /// AttributeFromItem reads the item id of a slot from here.
    /// </summary>
    public CData_Item_Element[] m_equip = new CData_Item_Element[5];  // 用于保存玩家的5个装备

    /// <summary>
    /// Filled by EquipIntensifyAll or by the Intensify case of RefreshData. The m_Percent of each
    /// entry scales the matching worn item's attributes in AttributeFromItem.
    /// </summary>
    public CData_EquipIntensify_Element[] m_heroEquipIntensify = new CData_EquipIntensify_Element[5];//存储玩家当前5个装备强化等级对应表

    /// <summary>
    /// Rebuilt on each SetRelationshipAdd call with one level per matched relationship row.
    /// FinalAbility adds these levels and weights the total by 100.
    /// </summary>
    public List<int> m_RelationShipLv = new List<int>();//用于保存玩家缘分等级

    /// <summary>
    /// Power figure per property part, indexed like the rows of m_heroAllProperty. Sources write
    /// their own entry, and FinalAbility reads selected entries.
    /// </summary>
    int[] m_Ability = new int[System.Enum.GetValues(typeof(Enum_PropertyPart)).Length];//战斗力分解
  
    /// <summary>
    /// Rows are Enum_PropertyPart parts and columns are CData_Hero_Element.emAttr attributes.
    /// Source rows are overwritten in place; only the last three rows hold derived sums.
    /// </summary>
    public float[,] m_heroAllProperty = new float[System.Enum.GetValues(typeof(Enum_PropertyPart)).Length, (int)CData_Hero_Element.emAttr.emAttr_Max];  //用于存储英雄所有属性
    
    /// <summary>
    /// Written by Count. The four core attributes include level growth and per-mille bonus; every
    /// other attribute is copied from the BaseToAll row.
    /// </summary>
    public float[] m_heroFinalProperty = new float[(int)CData_Hero_Element.emAttr.emAttr_Max];  //用于存储英雄所有总属性

    public int m_level;  //英雄等级

    /// <summary>
    /// Set by Count from FinalAbility and truncated to int. ListSort reads it, so the sort key is
    /// only current after a sum.
    /// </summary>
    public int m_FinalAbility;  //战斗力总和
    
    /// <summary>
    /// Cached result of ListSort. RefreshSortBase compares against it so the shared hero list is
    /// only re-sorted when the key changes.
    /// </summary>
    public ulong m_ListSort;    //英雄列表排序

    public CData_Suit_Element m_Suit = new CData_Suit_Element();
    
    public CData_SuitCharm_Element m_SuitCharm = new CData_SuitCharm_Element();
    
    public CData_Lords_Element m_Lords = new CData_Lords_Element();
    
    /// <summary>
    /// Replaces the display name of heroes with id 1 or 2 in CloneBase. It comes from the local
    /// player or from the snapshot's source name, matching the data source picked in Init.
    /// </summary>
    private string m_playerName=string.Empty;
    /// <summary>
    /// The order of calls is required. AttributeFromHero sets m_heroInfo, which every later step
    /// reads. AttributeFromHeroEquip fills m_equip before EquipAll uses it. EquipIntensifyAll runs
    /// before EquipAll because worn items read the intensify percent. The sum runs before ListSort
    /// because the sort key includes m_FinalAbility. If the hero id is found in neither dictionary,
    /// Init returns and leaves all tables untouched.
    /// </summary>
    public void Init(int m_heroId, PoolHeroDataDB pvpInfo = null)
    {
        if (pvpInfo == null)
        //计算自己英雄信息
        {
            m_HeroInfos = UnitySystemConf.SystemData.m_heroInfos;
            m_playerName = UnitySystemConf.SystemData.m_strName;
        }
        else//计算竞技场或试炼战斗英雄信息
        {
            m_HeroInfos = pvpInfo.m_heroInfos;
            m_playerName = pvpInfo.m_szSrcName;
        }

        UnitySystemConf.SystemData.HeroKeyInfo nowHeroInfo = null;
        // TryGetValue leaves nowHeroInfo null when the id is missing, and the fallback below tests
        // for that.
        m_HeroInfos.TryGetValue(m_heroId, out nowHeroInfo);

        // 因为战斗中对手和自己的宠物队伍不一定一样, 因此需要修正
        // 添加了自己该英雄的数据, 同时对方的英雄也获得了该英雄, 应该使用自己的英雄数据
        if (nowHeroInfo == null && UnitySystemConf.SystemData.m_heroInfos.ContainsKey(m_heroId))
        {
            // Falling back to the local dictionary also sets pvpInfo to null. Every later source
            // then reads the local player's global data (relationships, suit, gun master, lords,
            // treasure, cheats) for this hero, not the snapshot's.
            m_HeroInfos = UnitySystemConf.SystemData.m_heroInfos;
            nowHeroInfo = m_HeroInfos[m_heroId];
            pvpInfo = null;
        }
        if (nowHeroInfo == null)
        {
            // Without hero info nothing can be looked up. The object keeps whatever values it had,
            // which are zeros and nulls for a fresh instance.
            return;
        }

        //等级
        m_level = nowHeroInfo.m_heroLevel;

        // Must run first: it loads m_heroInfo, whose m_ID every following step uses to index
        // m_HeroInfos.
        AttributeFromHero(m_heroId);        //加Hero.csv 属性

        AttributeFromHeroQuality();  //加HeroQuality.csv  属性
        
        AttributeFromHeroEquip();    //加初始装备属性HeroEquip.csv 

        //5强化
        EquipIntensifyAll();
        //5装备
        EquipAll();

        //加上技能的属性
        SetSkillAdd();
        //设置大厅中所有英雄缘分加成
        SetRelationshipAdd(pvpInfo);
        //时装的属性
        SetSuitAdd(pvpInfo);
        //枪神加成
        SetGunMasterAdd(pvpInfo);
        //爵位
        SetLordsAdd(pvpInfo);
        //神宝加成
        SetTreasureAdd(pvpInfo);
        //奇闻
        SetCheatsPro(pvpInfo);
        //把各区域相加得到一个最后的属性+7%+1%+1%
        CountAllBasePro(pvpInfo);
        
        // Placed after the sum because the key includes m_FinalAbility, which CountAllBasePro sets
        // through Count.
        m_ListSort = ListSort(m_heroInfo.m_ID);
    }

    /// <summary>
    /// Copies the hero row's attributes column for column into the Hero row. This relies on the
    /// hero row's m_EnumAttr following emAttr order. A lookup error is only logged, and the copy
    /// still runs on the returned element.
    /// </summary>
    public void AttributeFromHero(int heroId)
    {
        // 0 is the ordinal of Enum_PropertyPart.Hero.
        int m_nPropertyPart = 0;
        m_heroInfo = CData_Hero.GetInstance().GetValue_ByID(heroId);

        if (m_heroInfo.GetError())
        {
            ILog.WarnFormat("Hero.CSV error,id={0}", heroId);
        }
        for (int i = 0; i < (int)(CData_Hero_Element.emAttr.emAttr_Max); i++)
        {
            m_heroAllProperty[m_nPropertyPart, i] = m_heroInfo.m_EnumAttr[i];
        }
    }

    /// <summary>
    /// Loads the quality row for the hero's current quality level, stores its power, and maps each
    /// quality column onto the hero column of the same enum name. Every quality attribute name must
    /// therefore exist in CData_Hero_Element.emAttr, or Enum.Parse throws. The row is not cleared,
    /// so hero columns without a quality counterpart keep earlier values, which are zero unless
    /// something else wrote them.
    /// </summary>
    public void AttributeFromHeroQuality()
    {
        int heroId = m_heroInfo.m_ID;
        // The indexer throws if the id is missing. Init only reaches this point after confirming
        // the id is in m_HeroInfos.
        int heroQualityLv = m_HeroInfos[heroId].m_heroQuality;
        int m_nPropertyPart = (int)Enum_PropertyPart.HeroQuality;
        m_heroQuality = CData_HeroQuality.GetInstance().GetValue_ByIDAndQualityLv(heroId, heroQualityLv);

        if (m_heroQuality.GetError())
        {
            ILog.WarnFormat("HeroQuality.CSV error,id={0},heroQualityLv={1}", heroId, heroQualityLv);
        }
        m_Ability[m_nPropertyPart] = m_heroQuality.m_Ability;
        for (int i = 0; i < (int)(CData_HeroQuality_Element.emAttr.emAttr_Max); i++)
        {
            string m_heroPro = ((CData_HeroQuality_Element.emAttr)i).ToString();
            // The mapping is by name, not position. For example, a quality column named EA_Att
            // lands in the hero column EA_Att whatever its ordinal in either enum.
            int m_heroAllPro = (int)(CData_Hero_Element.emAttr)System.Enum.Parse(typeof(CData_Hero_Element.emAttr), m_heroPro);
            m_heroAllProperty[m_nPropertyPart, m_heroAllPro] = m_heroQuality.m_EnumAttr[i];
        }
    }

    /// <summary>
    /// Loads the default-equipment row for the hero's stage, then clears the EquipPre row, stores
    /// its power and copies the columns that have a hero counterpart. It then resolves the five
    /// default item ids into m_equip. RefreshData's EquipUp case calls it again when the stage
    /// changes.
    /// </summary>
    public void AttributeFromHeroEquip()
    {
        int heroId = m_heroInfo.m_ID;
        int heroEquipLv = m_HeroInfos[heroId].m_heroStage;
        int m_nPropertyPart = (int)Enum_PropertyPart.EquipPre;
        m_heroEquip = CData_HeroEquip.GetInstance().GetValue_ByIDAndLevel(heroId, heroEquipLv);

        if (m_heroEquip.GetError())
        {
            ILog.WarnFormat("HeroEquip.CSV error,id={0},heroEquipLv={1}", heroId, heroEquipLv);
        }

        // Clearing first means a second call (after a stage change) cannot leave values from the
        // previous stage in columns the new row does not set.
        ClearData(m_nPropertyPart);
        m_Ability[m_nPropertyPart] = m_heroEquip.m_Ability;
        for (int i = 0; i < (int)(CData_HeroEquip_Element.emAttr.emAttr_Max); i++)
        {
            string m_HeroEquipPro = ((CData_HeroEquip_Element.emAttr)i).ToString();
            // Columns whose name is not a hero attribute are skipped instead of passed to
            // Enum.Parse, which would throw on an unknown name.
            if (!System.Enum.IsDefined(typeof(CData_Hero_Element.emAttr), m_HeroEquipPro))
            {
                continue;
            }
            int m_heroAllPro = (int)(CData_Hero_Element.emAttr)System.Enum.Parse(typeof(CData_Hero_Element.emAttr), m_HeroEquipPro);
            m_heroAllProperty[m_nPropertyPart, m_heroAllPro] = m_heroEquip.m_EnumAttr[i];
        }
        int[] array = new int[5];
        // This order fixes the slot numbering 0-4 that EquipAll, AttributeFromItem and the
        // intensify tables all share.
        array =  new int[]{m_heroEquip.m_EquipID1, m_heroEquip.m_EquipID2 , m_heroEquip.m_EquipID3,m_heroEquip.m_EquipID4,m_heroEquip.m_EquipID5 };
        for (int i = 0; i < array.Length; i++)
        {
            // An error is only logged. The returned element is still stored, so AttributeFromItem
            // later looks up whatever item id it carries.
            m_equip[i] = CData_Item.GetInstance().GetValue_ByItemID(array[i]);

            if (m_equip[i].GetError())
            {
                ILog.WarnFormat("no equip,csv error,id={0}", array[i]);
            }
        }
    }

    /// <summary>
    /// For each of the five slots, this loads the intensify rows of type slot+1 and applies the row
    /// whose m_IntenLv equals the player's current level for that slot. The player's list must have
    /// at least five entries. If several rows match, each is applied in turn and the last one
    /// stays. If none match, the slot keeps its previous entry, which is null on a fresh object.
    /// </summary>
    public void EquipIntensifyAll()
    {
        int heroId = m_heroInfo.m_ID;
        int[] equipIntensify = m_HeroInfos[heroId].m_heroEquipIntensify.ToArray();
        for (int i = 0; i < 5; i++)
        {
            // Types are 1-based: slot 0 reads type 1 and slot 4 reads type 5.
            Dictionary<int, CData_EquipIntensify_Element> m_EquipIntensifyList = CData_EquipIntensify.GetInstance().GetValue_ByType(i+1);

            foreach (CData_EquipIntensify_Element item in m_EquipIntensifyList.Values)
            {
                if (item.GetError())
                {
                    ILog.WarnFormat("EquipIntensify.CSV error");
                    // return, not continue: an error row stops the remaining slots too, so later
                    // slots keep whatever intensify rows they had.
                    return;
                }
                if (item.m_IntenLv == equipIntensify[i])
                {
                    m_heroEquipIntensify[i] = item;
                    AttributeFromEquipIntensify(i);
                }
            }
        }
    }

    /// <summary>
    /// Writes the power and attributes of one slot's intensify row into its own part,
    /// EquipIntensify1 plus index. For example, index 2 writes EquipIntensify3. Only the mapped
    /// columns are overwritten, because the row is not cleared first.
    /// </summary>
    public void AttributeFromEquipIntensify(int index)
    {
        int m_nPropertyPart = (int)Enum_PropertyPart.EquipIntensify1 + index;

        m_Ability[m_nPropertyPart] = m_heroEquipIntensify[index].m_Ability;

        for (int i = 0; i < m_heroEquipIntensify[index].m_EnumAttr.Length; i++)
        {
            int m_heroAllPro = (int)(CData_Hero_Element.emAttr)System.Enum.Parse(typeof(CData_Hero_Element.emAttr), ((CData_EquipIntensify_Element.emAttr)i).ToString());
            m_heroAllProperty[m_nPropertyPart, m_heroAllPro] = m_heroEquipIntensify[index].m_EnumAttr[i];
        }
    }

    //更换装备
    public void EquipAll()
    {
        // m_heroEquips is a bitmask: bit i (lowest first) says whether slot i is worn. For
        // example, 5 (binary 00101) applies slots 0 and 2 and clears slots 1, 3 and 4. Worn slots
        // are rebuilt from m_equip with the current intensify percent.
        int heroId = m_heroInfo.m_ID;
        int heroEquips = m_HeroInfos[heroId].m_heroEquips;
        
        int[] m_equipNum = new int[5];
        m_equipNum = new int[] { m_heroEquip.m_EquipID1, m_heroEquip.m_EquipID2, m_heroEquip.m_EquipID3, m_heroEquip.m_EquipID4, m_heroEquip.m_EquipID5 };

        for (int i = 0; i < m_equipNum.Length; i++)
        {
            //求每位值代表的5个位置的装备是否装备上了
            if (heroEquips % 2 == 1)
            {
                AttributeFromItem(i);//更换装备
            }
            else
            {
                ClearEquip(i);//删除装备
            }
            // Integer halving shifts the next slot's bit into the lowest position for the "% 2"
            // test.
            heroEquips = heroEquips / 2;//再求下一个位，除2得商，不断循环
        }
    }

    /// <summary>
    /// Looks up the equip row for the slot's item. On a lookup error it logs and returns, leaving
    /// that slot's row unchanged. Otherwise it clears the row, stores the equip power, and writes
    /// each non-zero attribute raised by the slot's intensify percent: value = base + (int)(base *
    /// percent / 100). For example, base 200 at 15% gives 200 + 30 = 230, and base 7 at 15% gives 7
    /// + (int)1.05 = 8.
    /// </summary>
    public void AttributeFromItem(int index)
    {
        // 3 is the ordinal of HeroCurEquip1, so slots 0-4 map to HeroCurEquip1-5.
        int m_nPropertyPart = 3 + index;
        CData_Item_Element itemPiece = m_equip[index];
        CData_Equip_Element temp = CData_Equip.GetInstance().GetValue_ByEquipID(itemPiece.m_ItemID);

        if (temp.GetError() == true)
        {
            ILog.Warn("equip is incorrect, id: " + itemPiece.m_ItemID);
            return;
        }

        ClearData(m_nPropertyPart);
        m_Ability[m_nPropertyPart] = temp.m_Ability;

        for (int i = 0; i < temp.m_EnumAttr.Length; i++)
        {
            if (temp.GetError())
            {
                continue;
            }

            // Zero attributes are skipped, so columns that are zero for the new item stay at the
            // zero the row was cleared to above.
            if (temp.m_EnumAttr[i] != 0)
            {
                int m_heroAllPro = (int)(CData_Hero_Element.emAttr)System.Enum.Parse(typeof(CData_Hero_Element.emAttr), ((CData_Equip_Element.emAttr)i).ToString());
                int equipPro = temp.m_EnumAttr[i];

                int intensifyPro = m_heroEquipIntensify[index].m_Percent;
                // The float division keeps the fraction until the int cast truncates it toward
                // zero.
                int equipFinalPro = (int)(equipPro * intensifyPro / (float)100);

                m_heroAllProperty[m_nPropertyPart, m_heroAllPro] = equipPro +
                                                                 equipFinalPro;
            }
        }
    }

    /// <summary>
    /// Zeroes the power and every attribute of one worn-equipment slot. EquipAll uses it for slots
    /// whose mask bit is 0, so removed items stop counting.
    /// </summary>
    public void ClearEquip(int index)
    {
        int m_nPropertyPart = 3 + index;
        m_Ability[m_nPropertyPart] = 0;
        
        for (int i = 0; i < (int)(CData_Hero_Element.emAttr.emAttr_Max); i++)
        {
            m_heroAllProperty[m_nPropertyPart, i] = 0;
        }
    }

    /// <summary>
    /// Copies one property row (Base or Add in the shown callers) and that row's stored power into
    /// the named fields of a HeroProperty. Each field reads the column of the emAttr member with
    /// the matching name.
    /// </summary>
    private void CloneBasePro(int m_proPart, HeroProperty m_HeroProperty)
    {
        int m_nPropertyPart = m_proPart;

        m_HeroProperty.m_Ability = m_Ability[m_proPart];

        m_HeroProperty.m_HpGrowth = m_heroAllProperty[m_nPropertyPart, (int)CData_Hero_Element.emAttr.EA_HpGrowth];
        m_HeroProperty.m_AttGrowth = m_heroAllProperty[m_nPropertyPart, (int)CData_Hero_Element.emAttr.EA_AttGrowth];
        m_HeroProperty.m_LightDefGrowth = m_heroAllProperty[m_nPropertyPart, (int)CData_Hero_Element.emAttr.EA_LightDefGrowth];
        m_HeroProperty.m_DarkDefGrowth = m_heroAllProperty[m_nPropertyPart, (int)CData_Hero_Element.emAttr.EA_DarkDefGrowth];
        m_HeroProperty.m_AttSpeed = m_heroAllProperty[m_nPropertyPart, (int)CData_Hero_Element.emAttr.EA_AttSpeed];
        m_HeroProperty.m_Mp = m_heroAllProperty[m_nPropertyPart, (int)CData_Hero_Element.emAttr.EA_Mp];
        m_HeroProperty.m_MpTimeGrowth = m_heroAllProperty[m_nPropertyPart, (int)CData_Hero_Element.emAttr.EA_MpTimeGrowth];
        m_HeroProperty.m_MpTimeGrowthPer = m_heroAllProperty[m_nPropertyPart, (int)CData_Hero_Element.emAttr.EA_MpTimeGrowthPer];
        
        m_HeroProperty.m_Hp = m_heroAllProperty[m_nPropertyPart, (int)CData_Hero_Element.emAttr.EA_Hp];
        m_HeroProperty.m_Att = m_heroAllProperty[m_nPropertyPart, (int)CData_Hero_Element.emAttr.EA_Att];
        m_HeroProperty.m_LightDef = m_heroAllProperty[m_nPropertyPart, (int)CData_Hero_Element.emAttr.EA_LightDef];
        m_HeroProperty.m_DarkDef = m_heroAllProperty[m_nPropertyPart, (int)CData_Hero_Element.emAttr.EA_DarkDef];
        m_HeroProperty.m_LightThrough = m_heroAllProperty[m_nPropertyPart, (int)CData_Hero_Element.emAttr.EA_LightThrough];
        m_HeroProperty.m_DarkThrough = m_heroAllProperty[m_nPropertyPart, (int)CData_Hero_Element.emAttr.EA_DarkThrough];
        m_HeroProperty.m_HitOdds = m_heroAllProperty[m_nPropertyPart, (int)CData_Hero_Element.emAttr.EA_HitOdds];
        m_HeroProperty.m_Dodge = m_heroAllProperty[m_nPropertyPart, (int)CData_Hero_Element.emAttr.EA_Dodge];
        m_HeroProperty.m_Sorb = m_heroAllProperty[m_nPropertyPart, (int)CData_Hero_Element.emAttr.EA_Sorb];
        m_HeroProperty.m_Crit = m_heroAllProperty[m_nPropertyPart, (int)CData_Hero_Element.emAttr.EA_Crit];
        m_HeroProperty.m_CritSub = m_heroAllProperty[m_nPropertyPart, (int)CData_Hero_Element.emAttr.EA_CritSub];
        m_HeroProperty.m_CritMultAdd = m_heroAllProperty[m_nPropertyPart, (int)CData_Hero_Element.emAttr.EA_CritMultAdd];
        m_HeroProperty.m_CritMultSub = m_heroAllProperty[m_nPropertyPart, (int)CData_Hero_Element.emAttr.EA_CritMultSub];
        m_HeroProperty.m_TreatAdd = m_heroAllProperty[m_nPropertyPart, (int)CData_Hero_Element.emAttr.EA_TreatAdd];
        m_HeroProperty.m_BeTreatAdd = m_heroAllProperty[m_nPropertyPart, (int)CData_Hero_Element.emAttr.EA_BeTreatAdd];
        m_HeroProperty.m_HpPer = m_heroAllProperty[m_nPropertyPart, (int)CData_Hero_Element.emAttr.EA_HpPer];
        m_HeroProperty.m_AttPer = m_heroAllProperty[m_nPropertyPart, (int)CData_Hero_Element.emAttr.EA_AttPer];
        m_HeroProperty.m_LightDefPer = m_heroAllProperty[m_nPropertyPart, (int)CData_Hero_Element.emAttr.EA_LightDefPer];
        m_HeroProperty.m_DarkDefPer = m_heroAllProperty[m_nPropertyPart, (int)CData_Hero_Element.emAttr.EA_DarkDefPer];
        m_HeroProperty.m_LightHurtAdd = m_heroAllProperty[m_nPropertyPart, (int)CData_Hero_Element.emAttr.EA_LightHurtAdd];
        m_HeroProperty.m_DarkHurtAdd = m_heroAllProperty[m_nPropertyPart, (int)CData_Hero_Element.emAttr.EA_DarkHurtAdd];
        m_HeroProperty.m_LightHurtSub = m_heroAllProperty[m_nPropertyPart, (int)CData_Hero_Element.emAttr.EA_LightHurtSub];
        m_HeroProperty.m_DarkHurtSub = m_heroAllProperty[m_nPropertyPart, (int)CData_Hero_Element.emAttr.EA_DarkHurtSub];
        m_HeroProperty.m_FloatRes = m_heroAllProperty[m_nPropertyPart, (int)CData_Hero_Element.emAttr.EA_FloatRes];
        m_HeroProperty.m_SilenceRes = m_heroAllProperty[m_nPropertyPart, (int)CData_Hero_Element.emAttr.EA_SilenceRes];
        m_HeroProperty.m_DizzyRes = m_heroAllProperty[m_nPropertyPart, (int)CData_Hero_Element.emAttr.EA_DizzyRes];
        m_HeroProperty.m_PushRes = m_heroAllProperty[m_nPropertyPart, (int)CData_Hero_Element.emAttr.EA_PushRes];
        m_HeroProperty.m_Block = m_heroAllProperty[m_nPropertyPart, (int)CData_Hero_Element.emAttr.EA_Block];
        m_HeroProperty.m_RealDamage = m_heroAllProperty[m_nPropertyPart, (int)CData_Hero_Element.emAttr.EA_RealDamage];
        m_HeroProperty.m_BaseMp = m_heroAllProperty[m_nPropertyPart, (int)CData_Hero_Element.emAttr.EA_BaseMp];
        
        m_HeroProperty.m_HpPassGrowth = m_heroAllProperty[m_nPropertyPart, (int)CData_Hero_Element.emAttr.EA_HpPassGrowth];
        m_HeroProperty.m_MpPassGrowth = m_heroAllProperty[m_nPropertyPart, (int)CData_Hero_Element.emAttr.EA_MpPassGrowth];

        m_HeroProperty.m_HumanHurtAdd = m_heroAllProperty[m_nPropertyPart, (int)CData_Hero_Element.emAttr.EA_HumanHurtAdd];
        m_HeroProperty.m_BloodHurtAdd = m_heroAllProperty[m_nPropertyPart, (int)CData_Hero_Element.emAttr.EA_BloodHurtAdd];
        m_HeroProperty.m_WolfHurtAdd = m_heroAllProperty[m_nPropertyPart, (int)CData_Hero_Element.emAttr.EA_WolfHurtAdd];
        m_HeroProperty.m_DevilHurtAdd = m_heroAllProperty[m_nPropertyPart, (int)CData_Hero_Element.emAttr.EA_DevilHurtAdd];
        
        m_HeroProperty.m_HumanHurtSub = m_heroAllProperty[m_nPropertyPart, (int)CData_Hero_Element.emAttr.EA_HumanHurtSub];
        m_HeroProperty.m_BloodHurtSub = m_heroAllProperty[m_nPropertyPart, (int)CData_Hero_Element.emAttr.EA_BloodHurtSub];
        m_HeroProperty.m_WolfHurtSub= m_heroAllProperty[m_nPropertyPart, (int)CData_Hero_Element.emAttr.EA_WolfHurtSub];
        m_HeroProperty.m_DevilHurtSub = m_heroAllProperty[m_nPropertyPart, (int)CData_Hero_Element.emAttr.EA_DevilHurtSub];

        m_HeroProperty.KickOffRes = m_heroAllProperty[m_nPropertyPart, (int)CData_Hero_Element.emAttr.EA_KickOffRes];
        m_HeroProperty.BitOffRes = m_heroAllProperty[m_nPropertyPart, (int)CData_Hero_Element.emAttr.EA_BitOffRes];
        m_HeroProperty.ComboSuss = m_heroAllProperty[m_nPropertyPart, (int)CData_Hero_Element.emAttr.EA_ComboSuss];
        m_HeroProperty.ComboRes = m_heroAllProperty[m_nPropertyPart, (int)CData_Hero_Element.emAttr.EA_ComboRes];
        m_HeroProperty.TotalHurtSub = m_heroAllProperty[m_nPropertyPart, (int)CData_Hero_Element.emAttr.EA_TotalHurtSub];
        m_HeroProperty.ElementAdd1 = m_heroAllProperty[m_nPropertyPart, (int)CData_Hero_Element.emAttr.EA_ElementAdd1];
        m_HeroProperty.ElementAdd2 = m_heroAllProperty[m_nPropertyPart, (int)CData_Hero_Element.emAttr.EA_ElementAdd2];
        m_HeroProperty.ElementAdd3 = m_heroAllProperty[m_nPropertyPart, (int)CData_Hero_Element.emAttr.EA_ElementAdd3];
        m_HeroProperty.ElementAdd4 = m_heroAllProperty[m_nPropertyPart, (int)CData_Hero_Element.emAttr.EA_ElementAdd4];
        m_HeroProperty.ElementAdd5 = m_heroAllProperty[m_nPropertyPart, (int)CData_Hero_Element.emAttr.EA_ElementAdd5];
        m_HeroProperty.ElementAdd6 = m_heroAllProperty[m_nPropertyPart, (int)CData_Hero_Element.emAttr.EA_ElementAdd6];
        m_HeroProperty.ElementSub1 = m_heroAllProperty[m_nPropertyPart, (int)CData_Hero_Element.emAttr.EA_ElementSub1];
        m_HeroProperty.ElementSub2 = m_heroAllProperty[m_nPropertyPart, (int)CData_Hero_Element.emAttr.EA_ElementSub2];
        m_HeroProperty.ElementSub3 = m_heroAllProperty[m_nPropertyPart, (int)CData_Hero_Element.emAttr.EA_ElementSub3];
        m_HeroProperty.ElementSub4 = m_heroAllProperty[m_nPropertyPart, (int)CData_Hero_Element.emAttr.EA_ElementSub4];
        m_HeroProperty.ElementSub5 = m_heroAllProperty[m_nPropertyPart, (int)CData_Hero_Element.emAttr.EA_ElementSub5];
        m_HeroProperty.ElementSub6 = m_heroAllProperty[m_nPropertyPart, (int)CData_Hero_Element.emAttr.EA_ElementSub6];

        // Runs last, after all the fields are assigned. Array.Clone makes a new array, so later
        // changes to m_CurPro do not alter m_originalPro.
        m_HeroProperty.m_originalPro = (float[])(m_HeroProperty.m_CurPro.Clone());
    }

    /// <summary>
    /// Truncates toward zero to one decimal place. For example, 3.47 becomes (int)34.7 = 34, then
    /// 3.4; -3.47 becomes -3.4.
    /// </summary>
    private static float KeepOnePoint(float num)
    {
        return (int)(num * 10) / (float)10;
    }

    /// <summary>
    /// Adds level×100, the quality, default-equipment, worn-equipment, intensify and cheats powers,
    /// relationship levels×100, the ProAdd-based value, lords level×60, fashion count×50, treasure
    /// entries×50 and the gun-master power. It multiplies that sum by the quality factor, then adds
    /// the sum of skill levels×50. Lords, fashion and treasure always come from the local player's
    /// global data; only the gun-master level switches to the snapshot when pvpInfo is given.
    /// </summary>
    private float FinalAbility(PoolHeroDataDB pvpInfo=null)
    {
        UnitySystemConf.SystemData.HeroKeyInfo tmpHeroInfo = m_HeroInfos[m_heroInfo.m_ID];
        int heroQualityLv = tmpHeroInfo.m_heroQuality;

        //碎星进化属性
        float heroQualityAbility = m_Ability[(int)Enum_PropertyPart.HeroQuality];//碎星属性
        //英雄基础属性
        float heroEquipAbility = m_Ability[(int)Enum_PropertyPart.EquipPre];//稀有度属性
        //装备属性战斗力加成
        float equipAbility = m_Ability[(int)Enum_PropertyPart.HeroCurEquip1] + m_Ability[(int)Enum_PropertyPart.HeroCurEquip2] + m_Ability[(int)Enum_PropertyPart.HeroCurEquip3] + m_Ability[(int)Enum_PropertyPart.HeroCurEquip4] + m_Ability[(int)Enum_PropertyPart.HeroCurEquip5];
        //各属性增强战斗力加成
        float equipIntensifyAbility = m_Ability[(int)Enum_PropertyPart.EquipIntensify1] + m_Ability[(int)Enum_PropertyPart.EquipIntensify2] + m_Ability[(int)Enum_PropertyPart.EquipIntensify3] + m_Ability[(int)Enum_PropertyPart.EquipIntensify4] + m_Ability[(int)Enum_PropertyPart.EquipIntensify5];
        //缘分加成
        float relationshipAbility = 0;
        // The relationship levels are added as plain numbers here and weighted by 100 in the
        // total.
        foreach (int lv in m_RelationShipLv)
        {
            relationshipAbility += lv;
        }

        //巾帼
        float m_beautyAbility = 0;

        Dictionary<int, CData_SuitCharm_Element> suitCharmInfo = CData_SuitCharm.GetInstance().GetAll();
        int[] indexArr = new int[suitCharmInfo.Keys.Count];
        // The dictionary keys are copied out so the last key in enumeration order can be taken. An
        // empty table makes the index -1 and the access throws.
        suitCharmInfo.Keys.CopyTo(indexArr, 0);

        int lastSuitID= indexArr[indexArr.Length - 1];
        // The last row's maximum values act as the denominators for the ProAdd share below.
        CData_SuitCharm_Element lastSuitPro = suitCharmInfo[lastSuitID];
       
        int m_nPropertyPart = (int)Enum_PropertyPart.ProAdd;
        float tmpAttr = m_heroAllProperty[m_nPropertyPart, (int)CData_Hero_Element.emAttr.EA_Att];
        float tmeHp = m_heroAllProperty[m_nPropertyPart, (int)CData_Hero_Element.emAttr.EA_Hp];
        float tmpLightAttr = m_heroAllProperty[m_nPropertyPart, (int)CData_Hero_Element.emAttr.EA_LightDef];
        float tmpDarkAttr = m_heroAllProperty[m_nPropertyPart, (int)CData_Hero_Element.emAttr.EA_DarkDef];
        // Each of the four ProAdd attributes is divided by its maximum from the reference row, and
        // the sum is scaled by 350. For example, if all four sit at 10% of their maximum, the
        // result is 0.4 × 350 = 140.
        m_beautyAbility = (tmpAttr / lastSuitPro.m_AddMaxAtt +
                          tmeHp / lastSuitPro.m_AddMaxHp +
                          tmpLightAttr / lastSuitPro.m_AddMaxLightDef +
                          tmpDarkAttr / lastSuitPro.m_AddMaxDarkDef) * 350;

        //爵位加成
        float nobilityAbility = UnitySystemConf.SystemData.m_ucCommandLv;
        //时装数量
        uint m_Fashion = UnitySystemConf.SystemData.m_stFashion.m_uiHaveFashion;
        //最终属性掩码最佳办法
        float m_Fashinoum = CTools.Instance().CountBit((int)m_Fashion);

        float skillAbility = 0;
        // These are the same m_heroSkills entries that SetSkillAdd reads as skill levels. They are
        // summed and added at 50 each after the quality factor, so they are not scaled by it.
        foreach (int id in tmpHeroInfo.m_heroSkills)
        {
            skillAbility += id;
        }
        //神宝加成
        int treatureSum = 0;
        // Each treasure entry from the local global list is summed and weighted by 50.
        foreach (int item in UnitySystemConf.SystemData.m_vecTreasure)
        {
            treatureSum += item;
        }
        //枪神战力
        int m_nGunMaster = 0;
        // For an opponent, the gun-master level is taken from the snapshot's m_ucGunMasterLv.
        if(pvpInfo == null)
        {
            m_nGunMaster = GunSkillData.GetInstance().GetCurMasterLv();
        }
        else
        {
            m_nGunMaster = pvpInfo.m_ucGunMasterLv;
        }
        // The gun-master row for that level supplies a flat power value that goes into the sum
        // before the quality factor.
        CData_GunsMaster_Element GunMasterData = CData_GunsMaster.GetInstance().GetValue_ByMasterLv(m_nGunMaster);
        int GunMasterAbility = GunMasterData.m_Ability;
        //英雄奇闻战斗力
        int m_heroCheatsAbility = m_Ability[(int)Enum_PropertyPart.Cheats];
        
        // The quality factor is (1000 + 75 × (quality/10 − 1)) / 1000 with integer division on
        // quality/10. For example, quality 25 gives 25/10 = 2, so the factor is 1.075; quality 5
        // gives 0, so the factor is 0.925.
        float totalAbility = (m_level * 100 + heroQualityAbility + heroEquipAbility + equipAbility + equipIntensifyAbility + relationshipAbility * 100 + m_beautyAbility + nobilityAbility * 60 + m_Fashinoum * 50 + treatureSum * 50+ GunMasterAbility + m_heroCheatsAbility) * //神宝计算方式/
                                (1000 + 75 * ((heroQualityLv / 10) - 1)) / (float)1000//碎星攻击力增幅类型 
                                + skillAbility * 50;

        return totalAbility;
    }

    /// <summary>
    /// Recomputes only m_FinalAbility from the current m_Ability entries, relationship levels and
    /// local global data. It does not sum the attribute rows again.
    /// </summary>
    public void AbilityBySkillUp(int m_id)
    {
        m_FinalAbility = (int)FinalAbility();
    }

    /// <summary>
    /// Returns the stored int power widened to float. Its value dates from the last Count or
    /// AbilityBySkillUp call.
    /// </summary>
    public float GetFinalAbility()
    {
        return m_FinalAbility;
    }

    /// <summary>
    /// Growth is linear in level and the percentage is per mille. For example, base 100, growth 10,
    /// lv 4 and percent 50 give (100 + 40) × 1.05 = 147.
    /// </summary>
    public static float FinalPro(float property, float grow, float lv, float percent)
    {
        return (property + grow * lv) * (1 + percent/1000);
    }

    /// <summary>
    /// Sets m_FinalAbility first, then fills m_heroFinalProperty from the BaseToAll row. The four
    /// Enum_HeroAllPro attributes go through FinalPro with their growth and per-mille columns; all
    /// others are copied as they are. It must run after the BaseToAll row is filled, which
    /// CountAllBasePro guarantees.
    /// </summary>
    private void Count(PoolHeroDataDB pvpInfo=null)
    {
        int m_nPropertyPart = (int)Enum_PropertyPart.BaseToAll;

        // Level 1 gives lv 0, so a level-1 hero gets no growth. Level 5 gets four steps of growth.
        int heroLv = m_level-1;//基础属性从1开始计算
        
        m_FinalAbility = (int)FinalAbility(pvpInfo);

        for (int i = 0; i < (int)(CData_Hero_Element.emAttr.emAttr_Max); i++)
        {
            string m_heroAllPro = ((CData_Hero_Element.emAttr)i).ToString();

            // Attributes outside the four core ones, including the growth and percentage columns
            // themselves, are copied straight from the summed row.
            if (!System.Enum.IsDefined(typeof(Enum_HeroAllPro), m_heroAllPro))
            {
                m_heroFinalProperty[i] = m_heroAllProperty[m_nPropertyPart, i];
                continue;
            }
            float property = 0;
            switch ((Enum_HeroAllPro)(int)System.Enum.Parse(typeof(Enum_HeroAllPro), m_heroAllPro))
            {
                case Enum_HeroAllPro.EA_Hp:
                    property = FinalPro(m_heroAllProperty[m_nPropertyPart, (int)CData_Hero_Element.emAttr.EA_Hp], m_heroAllProperty[m_nPropertyPart, (int)CData_Hero_Element.emAttr.EA_HpGrowth], heroLv, m_heroAllProperty[m_nPropertyPart, (int)CData_Hero_Element.emAttr.EA_HpPer]);
                    break;
                case Enum_HeroAllPro.EA_Att:
                    property = FinalPro(m_heroAllProperty[m_nPropertyPart, (int)CData_Hero_Element.emAttr.EA_Att], m_heroAllProperty[m_nPropertyPart, (int)CData_Hero_Element.emAttr.EA_AttGrowth], heroLv, m_heroAllProperty[m_nPropertyPart, (int)CData_Hero_Element.emAttr.EA_AttPer]);
                    break;
                case Enum_HeroAllPro.EA_LightDef:
                    property = FinalPro(m_heroAllProperty[m_nPropertyPart, (int)CData_Hero_Element.emAttr.EA_LightDef], m_heroAllProperty[m_nPropertyPart, (int)CData_Hero_Element.emAttr.EA_LightDefGrowth], heroLv, m_heroAllProperty[m_nPropertyPart, (int)CData_Hero_Element.emAttr.EA_LightDefPer]);
                    break;
                case Enum_HeroAllPro.EA_DarkDef:
                    property = FinalPro(m_heroAllProperty[m_nPropertyPart, (int)CData_Hero_Element.emAttr.EA_DarkDef], m_heroAllProperty[m_nPropertyPart, (int)CData_Hero_Element.emAttr.EA_DarkDefGrowth], heroLv, m_heroAllProperty[m_nPropertyPart, (int)CData_Hero_Element.emAttr.EA_DarkDefPer]);
                    break;
                default:
                    break;
            }
            m_heroFinalProperty[i] = property;
        }
    }

    /// <summary>
    /// Adds the rows named in Enum_ExtraAdd on top of m_heroFinalProperty. Count overwrites that
    /// array, so this only has effect when run after Count. Running it twice adds the rows twice.
    /// </summary>
    private void CountExtraAdd()
    {
        for (int i = 0; i < System.Enum.GetValues(typeof(Enum_ExtraAdd)).Length; i++)
        {
            int m_nPartpro = (int)(System.Enum.Parse(typeof(Enum_PropertyPart), ((Enum_ExtraAdd)i).ToString()));
            for (int j = 0; j < (int)CData_Hero_Element.emAttr.emAttr_Max; j++)
            {
                m_heroFinalProperty[j] += m_heroAllProperty[m_nPartpro, j];
            }
        }
    }

    /// <summary>
    /// Applies the same level and per-mille formula to the fields of a HeroProperty copy. CopyToAdd
    /// sets heroLevel to 1, so an Add copy passed here uses lv 0 and gets only the per-mille
    /// scaling, with no growth.
    /// </summary>
    public static void Count2(HeroProperty m_HeroProperty)
    {
        float lv = m_HeroProperty.heroLevel-1;
        m_HeroProperty.maxHp = FinalPro(m_HeroProperty.m_Hp, m_HeroProperty.m_HpGrowth, lv, m_HeroProperty.m_HpPer);
        m_HeroProperty.maxAtt = FinalPro(m_HeroProperty.m_Att, m_HeroProperty.m_AttGrowth, lv, m_HeroProperty.m_AttPer);
        m_HeroProperty.maxLightDef = FinalPro(m_HeroProperty.m_LightDef, m_HeroProperty.m_LightDefGrowth, lv, m_HeroProperty.m_LightDefPer);
        m_HeroProperty.maxDarkDef = FinalPro(m_HeroProperty.m_DarkDef, m_HeroProperty.m_DarkDefGrowth, lv, m_HeroProperty.m_DarkDefPer);
    }

    /// <summary>
    /// Copies display and category fields from the hero row. Heroes with id 1 or 2 show the player
    /// name chosen in Init instead of the table name.
    /// </summary>
    public void CloneBase(HeroProperty m_HeroProperty)
    {
        m_HeroProperty.heroName = m_heroInfo.m_Name;

        if (m_heroInfo.m_ID == 1 || m_heroInfo.m_ID == 2)
        {
            m_HeroProperty.heroName = m_playerName;
        }
        m_HeroProperty.heroID = m_heroInfo.m_ID;
        m_HeroProperty.heroPic = m_heroInfo.m_HeadPic;
        m_HeroProperty.heroUnitName = m_heroInfo.m_UnitName;
        m_HeroProperty.m_CraneProfeb = m_heroInfo.m_CraneProfeb;
        m_HeroProperty.m_CraneScale = m_heroInfo.m_CraneScale;
        m_HeroProperty.heroType = m_heroInfo.m_HeroSing;
        m_HeroProperty.PoseType = m_heroInfo.m_Pose;
        m_HeroProperty.sex = m_heroInfo.m_Sex;
        m_HeroProperty.CampType = m_heroInfo.m_CampType;
        m_HeroProperty.Nation = m_heroInfo.m_Nation;
        m_HeroProperty.Family = m_heroInfo.m_Family;
        m_HeroProperty.Element = m_heroInfo.m_Element;
        m_HeroProperty.Weapon = m_heroInfo.m_Weapon;
    }

    /// <summary>
    /// 复制基础属性, 同时复制英雄等级
    /// </summary>
    public void CopyToBase(HeroProperty m_HeroProperty)
    {
        // The level is the hero's real level, so FinalPro growth applied to this copy uses it.
        CloneBase(m_HeroProperty);
        m_HeroProperty.heroLevel = m_level;
        CloneBasePro((int)Enum_PropertyPart.Base, m_HeroProperty);
    }

    public void CopyToAdd(HeroProperty m_HeroProperty)
    {
        CloneBase(m_HeroProperty);
        // Level 1 makes Count2 apply no level growth to the Add share.
        m_HeroProperty.heroLevel = 1;
        CloneBasePro((int)Enum_PropertyPart.Add, m_HeroProperty);
    }

    /// <summary>
    /// For each attribute column, this sums every source row before Base. Rows before HeroCurEquip1
    /// go into Base, the total goes into BaseToAll, and Add gets the difference. For example, Att
    /// of 100 from Hero, 20 from quality, 10 from EquipPre, 50 from equipment and 5 from
    /// relationships gives Base 130, BaseToAll 185 and Add 55. It then calls Count to derive the
    /// final values and the power.
    /// </summary>
    public void CountAllBasePro(PoolHeroDataDB pvpInfo = null)
    {
        int m_partNumHero = System.Enum.GetValues(typeof(Enum_PropertyPart)).Length;
        //2.把各个区域全部相加，得到最后的数值 + 七% + 一% +一%

        for (int j = 0; j < (int)CData_Hero_Element.emAttr.emAttr_Max; j++)
        {
            float m_HeroAddPro = 0;
            float m_HeroAllPro = 0;

            for (int i = 0; i < m_partNumHero; i++)
            {
                // Excluding Base, Add and BaseToAll keeps earlier totals from being added back
                // into the new sum.
                if (i < (int)Enum_PropertyPart.Base)
                {                     
                    if(i < (int)Enum_PropertyPart.HeroCurEquip1)
                    {
                        m_HeroAddPro += m_heroAllProperty[i, j];
                    }

                    m_HeroAllPro += m_heroAllProperty[i, j];                  
                }
            }

            m_heroAllProperty[(int)Enum_PropertyPart.Base, j] = m_HeroAddPro;

            m_heroAllProperty[(int)Enum_PropertyPart.Add, j] = m_HeroAllPro - m_HeroAddPro;

            m_heroAllProperty[(int)Enum_PropertyPart.BaseToAll, j] = m_HeroAllPro;
        }

        Count(pvpInfo);
    }

    /// <summary>
    /// Zeroes every attribute column of one property row. The row's m_Ability entry is left as it
    /// is.
    /// </summary>
    public void ClearData(int m_part)
    {
        for (int i = 0; i < (int)(CData_Hero_Element.emAttr.emAttr_Max); i++)
        {
            m_heroAllProperty[m_part, i] = 0;
        }
    }

    /// <summary>
    /// Rebuilds the rows affected by one kind of change from the current m_HeroInfos entry, then
    /// sums again with local data (pvpInfo null). It then reports the total power change, may
    /// notify the task frame, and refreshes the sort key. index is the slot (0-4) for WearEquip and
    /// Intensify, and is ignored otherwise.
    /// </summary>
    public void RefreshData(Enum_RefreshType m_type, int index = 0)
    {
        int heroId = m_heroInfo.m_ID;
        UnitySystemConf.SystemData.HeroKeyInfo heroKeyInfo = m_HeroInfos[heroId];

        TaskFrame.TaskCloseType m_taskType = TaskFrame.TaskCloseType.None;

        switch (m_type)
        {
            case Enum_RefreshType.EquipUp://装备升级
                // A stage change replaces the default equipment and its item ids, so worn slots
                // must be rebuilt afterwards with the new m_equip.
                AttributeFromHeroEquip();
                EquipAll();
                break;
            case Enum_RefreshType.WearEquip://穿装备
                // Only the one slot's row is rebuilt. Whether the slot is worn is not checked
                // here, unlike in EquipAll.
                AttributeFromItem(index);
                break;
            case Enum_RefreshType.Evolution://碎星进化
                   // This reads the quality row held before the reload below, so the power-skill
                   // id written to the shared hero info comes from the previous quality level.
                   if(m_heroQuality.m_UnlockPowerSkillRate!=0)
                   {
                       m_HeroInfos[heroId].m_uiSkillID = (uint)m_heroQuality.m_PowerSkillId;
                       Debug.Log("---"+m_heroQuality.m_PowerSkillId);
                   }

                // AttributeFromHeroQuality looks up the same row again, so this line and the call
                // both end with the new quality row stored.
                m_heroQuality = CData_HeroQuality.GetInstance().GetValue_ByIDAndQualityLv(heroId, heroKeyInfo.m_heroQuality);//HeroQuality.csv
                AttributeFromHeroQuality();
                // Quality levels that are multiples of 10 (for example 30) make Data_HeroProperty
                // refresh relationship bonuses for the heroes tied to this one.
                if (heroKeyInfo.m_heroQuality % 10 == 0)//达到4星会有新缘分
                {
                    Data_HeroProperty.GetData().RefreshHeroByRelationShip(heroId);
                }
               
                break;
            case Enum_RefreshType.LevelUp://英雄升级
                // Only the level changes. It feeds FinalPro growth in Count and the level × 100
                // term in FinalAbility during the sum below.
                m_level = heroKeyInfo.m_heroLevel;
                break;
            case Enum_RefreshType.Intensify://装备强化
                Dictionary<int, CData_EquipIntensify_Element> m_EquipIntensifyList = CData_EquipIntensify.GetInstance().GetValue_ByType(index + 1);

                int[] equipIntensify = heroKeyInfo.m_heroEquipIntensify.ToArray();
                // Unlike EquipIntensifyAll, this stops at the first matching row. If no row
                // matches, the slot keeps its previous intensify entry.
                foreach (var item in m_EquipIntensifyList.Values)
                {
                    if (item.m_IntenLv == equipIntensify[index])
                    {
                        m_heroEquipIntensify[index] = item;
                        break;
                    }
                }
              
                AttributeFromEquipIntensify(index);

                //强化后会影响当前5个装备战力
                EquipAll();
              
                // Only this case sets a task type, so only equipment intensify reports progress to
                // the task frame.
                m_taskType = TaskFrame.TaskCloseType.equipIntensify;
                break;
            case Enum_RefreshType.Dragon:
                break;
            case Enum_RefreshType.SkillLVUp:
                SetSkillAdd();
                break;
            case Enum_RefreshType.Cheats:
                SetCheatsPro();
                break;
        }

        // Every case ends here, including Dragon and any type that rebuilt nothing, so totals and
        // power are always recomputed.
        CountAllBasePro();
        Data_HeroProperty.GetData().ShowTotalPowerChange();
        if (m_taskType != TaskFrame.TaskCloseType.None)
        {
            TaskFrame taskFrame = Mgr.UI.GetFrame(FrameID.TASK_FRAME) as TaskFrame;
            if (taskFrame != null)
            {
                // Reports one unit of progress for the single task type set above.
                taskFrame.RefreshTask(new int[1] { (int)m_taskType }, new int[1] { 1 }, true);
            }
        }

        // Runs after the sum so the key includes the new m_FinalAbility.
        RefreshSortBase();
    }

    public void SetDragonAdd()
    {
    }

    /// <summary>
    /// 技能属性
    /// </summary>
    private void SetSkillAdd()
    {
        // Rebuilds the Skill row from the hero's passive skills. Each skill level above 0 is
        // paired with a born-skill id, and only skills with m_SpellEffType 4 contribute. Each of
        // up to three effects yields up to three attribute names, whose values come from
        // AccountBase at the skill's level. If no skill level is above 0, the row is not written
        // and keeps its previous contents.
        float[] skillPro = new float[(int)(CData_Hero_Element.emAttr.emAttr_Max)];
        int m_nPropertyPart = (int)Enum_PropertyPart.Skill;
        int heroId = m_heroInfo.m_ID;
        int[] skillLevel = m_HeroInfos[heroId].m_heroSkills.ToArray();

        bool isHasSkillAdd = false;
        int indexStartIndex = 0;
        // With more than four levels, entry 0 is skipped. In both layouts the first level used
        // pairs with m_BornSkill[1]: for five levels j = 1 maps to index 1, and for four levels j
        // = 0 maps to index 1.
        if(skillLevel.Length >4)
        {
            indexStartIndex = 1;
        }

        for (int j = indexStartIndex; j < skillLevel.Length; j++)
        {
            if (skillLevel[j] > 0)
            {
                int skillId = 0;
                skillId = m_heroInfo.m_BornSkill[j + 1 - indexStartIndex];

                CData_Skill_Element tempSkill = CData_Skill.GetInstance().GetValue_BySkillID(skillId);
                if (tempSkill.GetError() == true)
                {
                    ILog.WarnFormat("Skill.CSV error,id={0}", skillId);
                }

                // Only effect type 4 adds attributes; other skills still set isHasSkillAdd below.
                if (tempSkill.m_SpellEffType == 4)
                {
                    int[] effectId = new int[] { tempSkill.m_EffectID1, tempSkill.m_EffectID2, tempSkill.m_EffectID3 };
                    for (int r = 0; r < effectId.Length; r++)
                    {
                        if (effectId[r] == 0)
                        {
                            continue;
                        }

                        // The state is built for this skill's level, so the effect's parameters
                        // follow the level.
                        StateBase stateInfo = StateLogic.Instance().GetStateAcc(effectId[r], skillLevel[j]);
                        CData_effect_Element effectInfo = stateInfo.m_effectInfo;
                        String[] effectType = new String[] { effectInfo.m_Layer1AttrID1, effectInfo.m_Layer1AttrID2, effectInfo.m_Layer1AttrID3 };

                        for (int i = 0; i < effectType.Length; i++)
                        {
                            // An empty string or "0" marks an unused attribute slot in the effect
                            // table.
                            if (effectType[i] == string.Empty || effectType[i] == "0")
                            {
                                continue;
                            }

                            // Effect attribute names lack the prefix. For example, "Att" becomes
                            // EA_Att. A name with no matching emAttr member makes Enum.Parse
                            // throw.
                            int effectIndex = (int)(CData_Hero_Element.emAttr)System.Enum.Parse(typeof(CData_Hero_Element.emAttr), ("EA_" + effectType[i]));

                            AccountBase.CAccountArg arg = new AccountBase.CAccountArg();
                            arg.m_id = effectInfo.m_Layer1AttrValue1;
                            arg.m_v1 = effectInfo.m_Layer1Para1;
                            arg.m_v2 = effectInfo.m_Layer1Para2;
                            arg.m_v3 = effectInfo.m_Layer1Para3;
                            arg.m_baseNum = effectInfo.m_BaseNum;
                            arg.m_lvup = effectInfo.m_LvupNum;
                            arg.m_level = skillLevel[j];
                            arg.m_beCrit = stateInfo.beCrit;
                            int accountNum = AccountBase.Instance().GetAccountFun(arg);
                            // Values accumulate, so several skills or effects raising the same
                            // attribute add up.
                            skillPro[effectIndex] +=accountNum;

                        }

                    }
                }

                // Set for any skill above level 0, even one with no attribute effects. That is
                // enough for the row to be overwritten, with zeros where nothing contributed.
                isHasSkillAdd = true;
            }
        }

        if (isHasSkillAdd)
        {
            for (int i = 0; i < skillPro.Length; i++)
            {
                m_heroAllProperty[m_nPropertyPart, i] = skillPro[i];
            }
        }
    }

    /// <summary>
    /// Rebuilds the RelationShip row and m_RelationShipLv from the hero's relationship ids,
    /// stopping at the first id of 0. Locally, a relationship counts only if every partner hero is
    /// owned, and its level is GetQualityColor of the lowest quality among this hero and the
    /// partners. In PvP the level comes from the snapshot. Every table row with that level then
    /// adds its attribute pairs.
    /// </summary>
    public void SetRelationshipAdd(PoolHeroDataDB pvpInfo=null)
    {
        float[] relationshipPro = new float[(int)(CData_Hero_Element.emAttr.emAttr_Max)];

        int m_nPropertyPart = (int)Enum_PropertyPart.RelationShip;
        int heroId = m_heroInfo.m_ID;
        int[] m_RelationshipId = m_heroInfo.m_RelationShip;

        m_RelationShipLv.Clear();

        for (int i = 0; i < m_RelationshipId.Length; i++)
        {
            if (m_RelationshipId[i] == 0)
            {
                break;
            }

            Dictionary<int, CData_RelationShip_Element> m_RelationshipLvAndState = CData_RelationShip.GetInstance().GetValue_ByRelationID(m_RelationshipId[i]);
            // An unknown relationship id logs and returns before the row is written, so the
            // Relationship row keeps its old values and m_RelationShipLv holds only the
            // relationships processed so far.
            if (m_RelationshipLvAndState.Count <= 0)
            {
                ILog.WarnFormat("no m_RelationshipId---{0}---,error", m_RelationshipId[i]);
                return;
            }

            // The row stored under key 0 supplies the member hero list, so each relationship table
            // must contain key 0.
            int[] m_heroIdInRelationship = m_RelationshipLvAndState[0].m_RelationHero;
            bool isHasAllHero = true;
            int relationshipLevel = 0;

            //判断该英雄是否与缘分里所有英雄都有，且缘分等级相等

            //情景分类1，大厅里的英雄
            if (pvpInfo == null)
            {
                for (int j = 0; j < m_heroIdInRelationship.Length; j++)
                {
                    if (!m_HeroInfos.ContainsKey(m_heroIdInRelationship[j]))
                    {
                        isHasAllHero = false;
                        break;
                    }
                }
                if (isHasAllHero)
                {
                    int heroQualityLv = m_HeroInfos[heroId].m_heroQuality;
                    // Starting at int.MaxValue lets the first partner's quality become the initial
                    // minimum.
                    int relationshipMinLv = int.MaxValue;
                    for (int j = 0; j < m_heroIdInRelationship.Length; j++)
                    {
                        int tmpHeroquality = m_HeroInfos[m_heroIdInRelationship[j]].m_heroQuality;
                        if (tmpHeroquality < relationshipMinLv)
                        {
                            relationshipMinLv = tmpHeroquality;
                        }
                    }
                    // Takes the lower of this hero's quality and the partners' minimum. For
                    // example, this hero at 35 with partners at 28 and 40 gives 28, which is then
                    // passed to GetQualityColor.
                    int mixLv = 0;
                    if (heroQualityLv < relationshipMinLv)
                    {
                        mixLv = heroQualityLv;
                    }
                    else
                    {
                        mixLv = relationshipMinLv;
                    }
                    relationshipLevel = StaticMethod.GetQualityColor(mixLv);
                }
                   
            }
            //情景分类2，战斗中的英雄
            else
            {
                // The snapshot stores one level per relationship in the same order as
                // m_RelationShip, so the loop index i selects it. isHasAllHero stays true in this
                // branch.
                relationshipLevel = pvpInfo.m_heroInfos[heroId].m_ucRelationLevel[i];
            }
       
            if (isHasAllHero)
            {
                foreach (CData_RelationShip_Element item in m_RelationshipLvAndState.Values)
                {
                    if (item.m_RelationLv == relationshipLevel)
                    {
                        m_RelationShipLv.Add(relationshipLevel);
                        // m_EnumAttr holds pairs of attribute column and value. For example, [3,
                        // 20, 0, 0] adds 20 to column 3, and a column of 0 marks an empty pair, so
                        // column 0 cannot be raised this way.
                        for (int j = 0; j < item.m_EnumAttr.Length; j += 2)
                        {
                            int indexPro = item.m_EnumAttr[j];
                            int valuePro = item.m_EnumAttr[j + 1];
                            if (indexPro > 0) 
                            {
                                relationshipPro[indexPro] += valuePro;
                            }
                        }
                    }
                }
            }
        }
        // The whole row is overwritten, so relationships that no longer apply drop to zero.
        for (int i = 0; i < relationshipPro.Length; i++)
        {
            m_heroAllProperty[m_nPropertyPart, i] = relationshipPro[i];
        } 
    }

    public void SetSuitAdd(PoolHeroDataDB pvpInfo=null)
    {
        float[] tempArr;
        // Locally, the cached fashion attribute array in Data_HeroProperty is used and is built on
        // demand if null. For a snapshot it is computed from the opponent's fashion mask. The
        // array must have at least emAttr_Max entries.
        if (pvpInfo == null)
        {
            tempArr = Data_HeroProperty.GetData().m_suitAddPro;
            if (tempArr == null)
            {
                Data_HeroProperty.GetData().RefreshSuitPro();
            }
            // The array is read again after the refresh, because tempArr still holds the earlier
            // null.
            tempArr = Data_HeroProperty.GetData().m_suitAddPro;
        }
        else
        {
            tempArr = Data_HeroProperty.GetData().SuitAddPro(pvpInfo.m_stFashion.m_uiHaveFashion);
        }

        int m_nPropertyPart = (int)Enum_PropertyPart.Suit;
        for (int i = 0; i < (int)(CData_Hero_Element.emAttr.emAttr_Max); i++)
        {
            m_heroAllProperty[m_nPropertyPart, i] = tempArr[i];
        }
    }

    /// <summary>
    /// 英雄额外属性计算(祟高天赋）
    /// </summary>
    public void SetProAdd(PoolHeroDataDB pvpInfo = null)
    {
        // Fills the ProAdd row from four random-attribute values. tempArr is indexed by
        // CData_Lords_Element.emAttr ordinals, and each value is mapped to the hero column of the
        // same name. A missing array counts as four zeros.
        int m_nPropertyPart = (int)Enum_PropertyPart.ProAdd;
        UInt16[] tempArr;

        if (pvpInfo != null)
        {
            tempArr = pvpInfo.m_stFashion.m_vecRandAttr;
        }
        else
        {
            tempArr = UnitySystemConf.SystemData.m_stFashion.m_vecRandAttr;
        }
        if (tempArr == null)
        {
            // Four zeros, so the four indexed reads below find an entry even without data.
            tempArr = new UInt16[4];
        }

        float[] proAddPro = new float[(int)CData_Lords_Element.emAttr.emAttr_Max];

        proAddPro[(int)CData_Lords_Element.emAttr.EA_HpPer] = tempArr[(int)CData_Lords_Element.emAttr.EA_HpPer];
        proAddPro[(int)CData_Lords_Element.emAttr.EA_LightDefPer] = tempArr[(int)CData_Lords_Element.emAttr.EA_LightDefPer];
        proAddPro[(int)CData_Lords_Element.emAttr.EA_AttPer] = tempArr[(int)CData_Lords_Element.emAttr.EA_AttPer];
        proAddPro[(int)CData_Lords_Element.emAttr.EA_DarkDefPer] = tempArr[(int)CData_Lords_Element.emAttr.EA_DarkDefPer];

        for (int i = 0; i < (int)CData_Lords_Element.emAttr.emAttr_Max; i++)
        {
            string lordsAttribute = ((CData_Lords_Element.emAttr)i).ToString();
            // The mapping goes by name, so each Lords attribute name must also exist in
            // CData_Hero_Element.emAttr.
            int heroAttrIndex = (int)(CData_Hero_Element.emAttr)System.Enum.Parse(typeof(CData_Hero_Element.emAttr), lordsAttribute);
            m_heroAllProperty[m_nPropertyPart, heroAttrIndex] = proAddPro[i];
        }

    }

    public void SetGunMasterAdd(PoolHeroDataDB pvpInfo=null)
    {
        // Same pattern as SetSuitAdd: the cached local gun-master array is built on demand, or for
        // a snapshot it is computed from the opponent's gun-master level. The GunMaster row is
        // fully overwritten.
        int m_nPropertyPart = (int)Enum_PropertyPart.GunMaster;
        float[] tempArr;

        if (pvpInfo == null)
        {
            tempArr = Data_HeroProperty.GetData().m_gunSkillMasterPro;
            if (tempArr == null)
            {
                Data_HeroProperty.GetData().RefreshGunSkillAdd();
            }
            tempArr = Data_HeroProperty.GetData().m_gunSkillMasterPro;
        }
        else
        {
             tempArr = Data_HeroProperty.GetData().GunSkillAddPro(pvpInfo.m_ucGunMasterLv);
        }

        for (int i = 0; i < (int)(CData_Hero_Element.emAttr.emAttr_Max); i++)
        {
            m_heroAllProperty[m_nPropertyPart, i] =tempArr[i];
        }
    }

    public void SetLordsAdd(PoolHeroDataDB pvpInfo = null)
    {
        // Same pattern for the lords row: the cached local array is built on demand, or for a
        // snapshot it is computed from the opponent's command level.
        int m_nPropertyPart = (int)Enum_PropertyPart.Lords;
        float[] tempArr;
        if (pvpInfo == null)
        {
            tempArr = Data_HeroProperty.GetData().m_nobilityPro;
            if (tempArr == null)
            {
                Data_HeroProperty.GetData().RefreshLordAdd();
            }
            tempArr = Data_HeroProperty.GetData().m_nobilityPro;
        }
        else
        {
            tempArr = Data_HeroProperty.GetData().LordAddPro(pvpInfo.m_ucCommandLv);
        }


        for (int i = 0; i < (int)(CData_Hero_Element.emAttr.emAttr_Max); i++)
        {
            m_heroAllProperty[m_nPropertyPart, i] = tempArr[i];
        }
    }

    public void SetTreasureAdd(PoolHeroDataDB pvpInfo = null)
    {
        // Same pattern for the treasure row: the cached local array is built on demand, or for a
        // snapshot it is computed from the opponent's treasure list.
        int m_nPropertyPart = (int)Enum_PropertyPart.Treasure;
        float[] tempArr;

        if (pvpInfo == null)
        {
            tempArr = Data_HeroProperty.GetData().m_treasurePro;

            if (tempArr == null)
            {
                Data_HeroProperty.GetData().RefreshTreasurePro();
            }
            tempArr = Data_HeroProperty.GetData().m_treasurePro;
        }
        else
        {
            tempArr = Data_HeroProperty.GetData().TreasureAddPro(pvpInfo.m_vecTreasure);
        }

        for (int i = 0; i < (int)CData_Hero_Element.emAttr.emAttr_Max; i++)
        {
            m_heroAllProperty[m_nPropertyPart, i] = tempArr[i];
        }
    }

    public void SetCheatsPro(PoolHeroDataDB pvpInfo = null)
    {
        // Picks this hero's info from the local dictionary or from the snapshot. If neither has
        // it, the method returns and the Cheats row and power keep their earlier values. Otherwise
        // the row gets the cheat-skill plus order attributes and m_Ability gets the matching
        // power. RefreshData calls it without pvpInfo.
        int m_nPart = (int)Enum_PropertyPart.Cheats;
        int arrLenth = (int)CData_Hero_Element.emAttr.emAttr_Max;

        UnitySystemConf.SystemData.HeroKeyInfo tmpHeroInfo = null;
        if (pvpInfo == null)
        {
            if (m_HeroInfos.ContainsKey(m_heroInfo.m_ID))
            {
                tmpHeroInfo = m_HeroInfos[m_heroInfo.m_ID];
            }           
        }
        else if (pvpInfo.m_heroInfos != null)
        {
            if (pvpInfo.m_heroInfos.ContainsKey(m_heroInfo.m_ID))
            {
                tmpHeroInfo = pvpInfo.m_heroInfos[m_heroInfo.m_ID];
            }        
        }

        if (tmpHeroInfo == null)
        {
            return;
        }

        int[] cheatArr = GetCheatsAllPro(tmpHeroInfo);
        m_Ability[m_nPart]=GetCheatsAbility(tmpHeroInfo);
     
        for (int i = 0; i < arrLenth; i++)
        {
            m_heroAllProperty[m_nPart, i] = cheatArr[i];
        }
    }

    /// <summary>
    /// For each cheat entry of the hero, in dictionary order, this adds the entry's power × the
    /// level at index m_SkillType − 1. It then adds the order row's power. For example, powers 30
    /// and 40 at levels 2 and 1 plus an order power of 50 give 60 + 40 + 50 = 150. The first entry
    /// whose index is out of range ends the loop, so later entries are skipped.
    /// </summary>
    private int GetCheatsAbility(UnitySystemConf.SystemData.HeroKeyInfo heroInfo)
    {
        int heroCheatAbility = 0;

        Dictionary<int, CData_HeroCheats_Element> heroCheatInfo = CData_HeroCheats.GetInstance().GetValue_ByHeroId(heroInfo.m_heroID);

        int tmpCount = 0;
        foreach (KeyValuePair<int, CData_HeroCheats_Element> kv in heroCheatInfo)
        {
            int tmpIndex = kv.Value.m_SkillType - 1;
            if (tmpIndex<0 ||
                heroInfo.m_vecCheatSkill.Count <= tmpIndex)
            {
                break;
            }

            int tmpLv = heroInfo.m_vecCheatSkill[tmpIndex];
            heroCheatAbility += kv.Value.m_Ability*tmpLv;
            tmpCount++;
        }

        CData_HeroCheatsOder_Element oderInfo = CData_HeroCheatsOder.GetInstance()
                                                                     .GetValue_ByHeroIdAndCheatsOderLv(heroInfo.m_heroID,
                                                                                                       heroInfo.m_ucCheatOrder);

        heroCheatAbility += oderInfo.m_Ability;
        return heroCheatAbility;
    }

    /// <summary>
    /// Adds the cheat-skill attributes and the order attributes element by element into one array
    /// indexed like CData_Hero_Element.emAttr.
    /// </summary>
    public static int[] GetCheatsAllPro(UnitySystemConf.SystemData.HeroKeyInfo heroInfo)
    {
        int[] heroPro = new int[(int)CData_Hero_Element.emAttr.emAttr_Max];
        int[] cheatAddPro = GetCheatsAddProAll(heroInfo);
        int[] oderPro = GetCheatsOderPro(heroInfo.m_heroID, heroInfo.m_ucCheatOrder);

        for (int i = 0; i < heroPro.Length; i++)
        {
            heroPro[i] = cheatAddPro[i] + oderPro[i];
        }
        return heroPro;
    }

    /// <summary>
    /// Adds the attributes of each cheat entry, at the level stored for its skill type, into one
    /// array. As in GetCheatsAbility, the first entry whose type index is past the level list ends
    /// the loop.
    /// </summary>
    public static int[] GetCheatsAddProAll(UnitySystemConf.SystemData.HeroKeyInfo heroInfo)
    {
        int[] heroPro = new int[(int)CData_Hero_Element.emAttr.emAttr_Max];

        Dictionary<int, CData_HeroCheats_Element> cheatInfo = CData_HeroCheats.GetInstance().GetValue_ByHeroId(heroInfo.m_heroID);
        foreach (KeyValuePair<int, CData_HeroCheats_Element> kv in cheatInfo)
        {
            int index = kv.Value.m_SkillType-1;
            if (index >= heroInfo.m_vecCheatSkill.Count)
            {
                break;
            }

            int cheatLv = heroInfo.m_vecCheatSkill[index];
            int[] tmpPro = GetCheatsAddPro(heroInfo.m_heroID, kv.Value.m_SkillType, cheatLv);

            for (int i = 0; i < heroPro.Length; i++)
            {
                heroPro[i] += tmpPro[i];
            }
        }
        return heroPro;
    }

    /// <summary>
    /// Maps the order row's non-zero columns onto hero columns by name. Columns that are zero stay
    /// zero in the result.
    /// </summary>
    public static int[] GetCheatsOderPro(int heroId, int oderLv)
    {
        int[] heroPro = new int[(int)CData_Hero_Element.emAttr.emAttr_Max];
        CData_HeroCheatsOder_Element cheatsOderInfo = CData_HeroCheatsOder.GetInstance().GetValue_ByHeroIdAndCheatsOderLv(heroId, oderLv);

        for (int i = 0; i < (int)CData_HeroCheatsOder_Element.emAttr.emAttr_Max; i++)
        {
            if (cheatsOderInfo.m_EnumAttr[i] != 0)
            {
                string tmpPro = ((CData_HeroCheatsOder_Element.emAttr)i).ToString();
                int tmpIndex = (int)(CData_Hero_Element.emAttr)System.Enum.Parse(typeof(CData_Hero_Element.emAttr), tmpPro);

                heroPro[tmpIndex] = cheatsOderInfo.m_EnumAttr[i];
            }
        }
        return heroPro;
    }

    /// <summary>
    /// Each non-zero cheat attribute is multiplied by the level, so 12 at level 3 gives 36. A level
    /// of 0 yields all zeros.
    /// </summary>
    public static int[] GetCheatsAddPro(int heroId, int skillType, int lv)
    {
        CData_HeroCheats_Element cheatsInfo = CData_HeroCheats.GetInstance().GetValue_ByHeroIdAndSkillType(heroId, skillType);

        int[] heroPro = new int[(int)CData_Hero_Element.emAttr.emAttr_Max];
        for (int i = 0; i < (int)CData_HeroCheats_Element.emAttr.emAttr_Max; i++)
        {
            if (cheatsInfo.m_EnumAttr[i] != 0)
            {
                string tmpPro = ((CData_HeroCheats_Element.emAttr)i).ToString();
                int tmpIndex = (int)(CData_Hero_Element.emAttr)System.Enum.Parse(typeof(CData_Hero_Element.emAttr), tmpPro);
                heroPro[tmpIndex] = cheatsInfo.m_EnumAttr[i] * lv;
            }
        }
        return heroPro;
    }

    /// <summary>
    /// Overrides one part's power figure directly. It takes effect in m_FinalAbility at the next
    /// FinalAbility run.
    /// </summary>
    public void SetAbility(Enum_PropertyPart part, int val)
    {
        m_Ability[(int)part] = val;
    }

    public Class_HeroProperty Clone()
    {
        // MemberwiseClone is shallow: the arrays, list and dictionary are shared with the
        // original, so changes to m_heroAllProperty through either object show in both.
        return (Class_HeroProperty)MemberwiseClone();
    }

    public static float MaxHP(int m_heroId)
    {
        // Reads the final Hp from the shared hero store. The dictionary indexer throws if the id
        // is missing, unlike Att below.
        return Data_HeroProperty.GetData().m_Data[m_heroId].m_heroFinalProperty[(int)CData_Hero_Element.emAttr.EA_Hp];
    }

    public static float Att(int m_heroId)
    {
        // Returns 0 with a warning when the hero is not in the shared store, instead of throwing.
        float att = 0;
        if(!Data_HeroProperty.GetData().m_Data.ContainsKey(m_heroId))
        {
            ILog.Warn("get hero id error,heroId=" + m_heroId);
            return att;
        }
        att = Data_HeroProperty.GetData().m_Data[m_heroId].m_heroFinalProperty[(int)CData_Hero_Element.emAttr.EA_Att];
        return att;
    }

    /// <summary>
    /// 列表排序因子
    /// </summary>
    /// <param name="heroId"></param>
    /// <returns></returns>
    public ulong ListSort(int heroId)
    {
        ulong listSortValue = 0;
        UnitySystemConf.SystemData.HeroKeyInfo tempHero = m_HeroInfos[heroId];
        // Each field takes its own decimal band: level × 10^15, quality/10 × 10^13, stage × 10^11,
        // power × 10^4, then id. For example, level 50, quality 35, stage 4, power 12345 and id 7
        // give 50,030,400,123,450,007. The bands stay separate only while id < 10^4, power < 10^7,
        // stage < 100 and quality/10 < 100.
        listSortValue = (ulong)tempHero.m_heroLevel * 1000000000000000 + (ulong)(tempHero.m_heroQuality / 10) * 10000000000000 + (ulong)tempHero.m_heroStage * 100000000000 +
                   (ulong)m_FinalAbility * 10000 + (ulong)tempHero.m_heroID;

        // The main hero gets the largest possible key, which is above any computed value.
        if (tempHero.m_heroID == Data_HeroProperty.MainHeroID)
        {
            listSortValue = ulong.MaxValue;
        }

        return listSortValue;
    }

    public void RefreshSortBase()
    {
        // The key is recomputed from current data, and the shared list is only re-sorted when it
        // differs from the cached value.
        ulong tmpValue = ListSort(m_heroInfo.m_ID);
        if (m_ListSort != tmpValue)
        {
            m_ListSort = tmpValue;
            Data_HeroProperty.GetData().SortHeroList();
        }
    }
}

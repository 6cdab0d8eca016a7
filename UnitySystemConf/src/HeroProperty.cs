/*
 * Holds one combat unit's stats as two parallel float arrays indexed by PropertyType, plus
 * identity fields such as unit type, camp, race and pose, and declares the enums used to classify
 * units, damage sources and camera modes. InitPro fills the base array m_originalPro from one row
 * of a hero property table, taken either from shared game data or from a record built from
 * pvpInfo, then copies it into the live array m_CurPro. Count later rebuilds m_CurPro from the
 * base array and writes final health, attack and both defences into the four s-prefixed slots. For
 * player units whose pose matches, it also adds pet halo bonuses. The many named properties are
 * thin views onto one slot of one of the two arrays.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnitySystemConf;
using Game;
public enum PoseID
{
    PoseID_First,
    PoseID_Second,
    PoseID_Third,
    PoseID_Fouth,
    PoseID_Fifth,
};
public enum CampID
{
    CampID_First,
    CampID_Second,
    CampID_Three
};
//自定义的属性枚举类型
public enum PropertyType
{
    /// <summary>
    /// Declaration order fixes each member's integer value. That value is the index into
    /// m_originalPro and m_CurPro, and also the type id matched against pet attribute lists in
    /// Count, so inserting or reordering members shifts every stored slot.
    /// </summary>
    m_Hp,
    m_Att,
    m_LightDef,
    m_DarkDef,
    m_AttSpeed,
    m_Mp,
    m_MpTimeGrowth,
    m_MpTimeGrowthPer,
    m_Ability,
    m_sHp,
    m_sAtt,
    m_sLightDef,
    m_sDarkDef,
    m_LightThrough,
    m_DarkThrough,
    m_HitOdds,
    m_Dodge,
    m_Sorb,
    m_Crit,
    m_CritSub,
    m_CritMultAdd,
    m_CritMultSub,
    m_TreatAdd,
    m_BeTreatAdd,
    m_HpPer,
    m_AttPer,
    m_LightDefPer,
    m_DarkDefPer,
    m_LightHurtAdd,
    m_DarkHurtAdd,
    m_LightHurtSub,
    m_DarkHurtSub,
    m_FloatRes,
    m_SilenceRes,
    m_DizzyRes,
    m_PushRes,
    m_Block,
    m_RealDamage,
    m_BaseMp,
    m_HpPassGrowth,
    m_MpPassGrowth,
    m_HumanHurtAdd,
    m_BloodHurtAdd,
    m_WolfHurtAdd,
    m_DevilHurtAdd,
    m_HumanHurtSub,
    m_BloodHurtSub,
    m_WolfHurtSub,
    m_DevilHurtSub,
    KickOffRes,
    BitOffRes,
    ComboSuss,
    ComboRes,
    TotalHurtSub,
    ElementAdd1,
    ElementAdd2,
    ElementAdd3,
    ElementAdd4,
    ElementAdd5,
    ElementAdd6,
    ElementSub1,
    ElementSub2,
    ElementSub3,
    ElementSub4,
    ElementSub5,
    ElementSub6,
    /// <summary>
    /// Not a stat: its value equals the number of members above it and sizes both stat arrays, so
    /// it has to stay last.
    /// </summary>
    PropertyCount
}
//伤害来源的属性类型
public enum HurtFromType
{
    Physical,//物理
    Magic,//魔法
    Normal//真实
}


//自定义的英雄枚举类型
public enum HeroType
{
    Normal = 0,//普通
    Hero = 1,//英雄
    Guard = 2//守卫
}

//自定义的怪物枚举类型
public enum MonsterType
{
    Normal = 0,//普通
    Mini = 1,//小怪
    Boss = 2,//Boss
    RemoteBoss = 3,//远程Boss
    Summon = 4,//召唤物
}

//自定义的精神属性枚举类型
public enum MentalType
{
    Normal=0//普通
}

//自定义的受创柔韧类型
public enum BeHurtType
{
    Normal,
    BeKickOff,
    BeBitOff,
    BeDown
}

//自定义的角色五种类型
public enum PoseType
{
    PoseType_First,
    PoseType_Second,
    PoseType_Third,
    PoseType_Fouth,
    PoseType_Fifth

}
//自定义的摄像机模式枚举类型
public enum CameraMode
{
    CameraNormal = 0,//普通
    CameraGameType = 1,//死斗
    CameraBossType = 2//god分布战
}
//自定义英雄属性类，脚本组件
public class HeroProperty : MonoBehaviour
{
    /****************************BASE***************************/
    public string heroName;//英雄姓名
    public int heroID;//英雄ID
    public string heroPic;
    public string heroUnitName;
    public SystemData.HeroKeyInfo m_heroInfo = new SystemData.HeroKeyInfo();
    public string m_CraneProfeb;
    public float m_CraneScale;
    public int heroType;//英雄类型
    public int monsterType;//怪物类型
    public int m_beHurtType;//受创硬度类型
    /// <summary>
    /// Compared as a plain int against the pet halo pose list in Count to decide whether this unit
    /// gets the halo bonus.
    /// </summary>
    public int PoseType;//角色类型
    public float heroLevel;//等级
    public float sex;//性别,0为男，1为女
    public int m_BossStage;
    public int CampType;//阵营 0:右边阵营,1:左边阵营
    public int Nation;//种族 0:人族,1:血族,2:狼族,3:鬼族
    public int Family;//门派
    public int Element;//元素
    public int Weapon;//武器
    /// <summary>
    /// Base stats per PropertyType index, filled by InitPro; Count reads from it and never writes
    /// it, restoring m_CurPro from it on each call.
    /// </summary>
    public float[] m_originalPro = new float[(int)PropertyType.PropertyCount];
    /// <summary>
    /// The live array's unprefixed health, attack and defence slots are exposed as growth values,
    /// and Count passes them to FinalPro as the per-level growth.
    /// </summary>
    public float m_HpGrowth { get { return m_CurPro[(int)PropertyType.m_Hp]; } set { m_CurPro[(int)PropertyType.m_Hp] = value; } }//Hp=(Hp + (heroLevel - 1) * HpGrowth) * (1 + HpPer)
    public float m_AttGrowth { get { return m_CurPro[(int)PropertyType.m_Att]; } set { m_CurPro[(int)PropertyType.m_Att] = value; } }//Att
    public float m_LightDefGrowth { get { return m_CurPro[(int)PropertyType.m_LightDef]; } set { m_CurPro[(int)PropertyType.m_LightDef] = value; } }//LightDef
    public float m_DarkDefGrowth { get { return m_CurPro[(int)PropertyType.m_DarkDef]; } set { m_CurPro[(int)PropertyType.m_DarkDef] = value; } }//DarkDef
    public float m_AttSpeed { get { return m_CurPro[(int)PropertyType.m_AttSpeed]; } set { m_CurPro[(int)PropertyType.m_AttSpeed] = value; } }
    public float m_Mp { get { return m_CurPro[(int)PropertyType.m_Mp]; } set { m_CurPro[(int)PropertyType.m_Mp] = value; } }
    public float m_MpTimeGrowth { get { return m_CurPro[(int)PropertyType.m_MpTimeGrowth]; } set { m_CurPro[(int)PropertyType.m_MpTimeGrowth] = value; } }
    public float m_MpTimeGrowthPer { get { return m_CurPro[(int)PropertyType.m_MpTimeGrowthPer]; } set { m_CurPro[(int)PropertyType.m_MpTimeGrowthPer] = value; } }
    public float m_Ability { get { return m_CurPro[(int)PropertyType.m_Ability]; } set { m_CurPro[(int)PropertyType.m_Ability] = value; } }
    /// <summary>
    /// These four read and write the base array's s-slots, so they give the stat before level
    /// growth, percent bonus and pet halo; maxHp and its siblings below view the same indices in
    /// the live array.
    /// </summary>
    public float m_Hp { get { return m_originalPro[(int)PropertyType.m_sHp]; } set { m_originalPro[(int)PropertyType.m_sHp] = value; } }//BaseHp
    public float m_Att { get { return m_originalPro[(int)PropertyType.m_sAtt]; } set { m_originalPro[(int)PropertyType.m_sAtt] = value; } }//BaseAtt
    public float m_LightDef { get { return m_originalPro[(int)PropertyType.m_sLightDef]; } set { m_originalPro[(int)PropertyType.m_sLightDef] = value; } }//BaseLightDef
    public float m_DarkDef { get { return m_originalPro[(int)PropertyType.m_sDarkDef]; } set { m_originalPro[(int)PropertyType.m_sDarkDef] = value; } }//BaseDarkDef
    public float m_LightThrough { get { return m_CurPro[(int)PropertyType.m_LightThrough]; } set { m_CurPro[(int)PropertyType.m_LightThrough] = value; } }//光法穿
    public float m_DarkThrough { get { return m_CurPro[(int)PropertyType.m_DarkThrough]; } set { m_CurPro[(int)PropertyType.m_DarkThrough] = value; } }//暗法穿
    public float m_HitOdds { get { return m_CurPro[(int)PropertyType.m_HitOdds]; } set { m_CurPro[(int)PropertyType.m_HitOdds] = value; } }//命中
    public float m_Dodge { get { return m_CurPro[(int)PropertyType.m_Dodge]; } set { m_CurPro[(int)PropertyType.m_Dodge] = value; } }//闪避
    public float m_Sorb { get { return m_CurPro[(int)PropertyType.m_Sorb]; } set { m_CurPro[(int)PropertyType.m_Sorb] = value; } }//吸收
    public float m_Crit { get { return m_CurPro[(int)PropertyType.m_Crit]; } set { m_CurPro[(int)PropertyType.m_Crit] = value; } }//攻击致命一击
    public float m_CritSub { get { return m_CurPro[(int)PropertyType.m_CritSub]; } set { m_CurPro[(int)PropertyType.m_CritSub] = value; } }//致命一击抵抗
    public float m_CritMultAdd { get { return m_CurPro[(int)PropertyType.m_CritMultAdd]; } set { m_CurPro[(int)PropertyType.m_CritMultAdd] = value; } }//加深致命一击比率
    public float m_CritMultSub { get { return m_CurPro[(int)PropertyType.m_CritMultSub]; } set { m_CurPro[(int)PropertyType.m_CritMultSub] = value; } }//浅化致命一击承受比率
    public float m_TreatAdd { get { return m_CurPro[(int)PropertyType.m_TreatAdd]; } set { m_CurPro[(int)PropertyType.m_TreatAdd] = value; } }//治疗强度
    public float m_BeTreatAdd { get { return m_CurPro[(int)PropertyType.m_BeTreatAdd]; } set { m_CurPro[(int)PropertyType.m_BeTreatAdd] = value; } }//受治疗强度
    public float m_HpPer { get { return m_CurPro[(int)PropertyType.m_HpPer]; } set { m_CurPro[(int)PropertyType.m_HpPer] = value; } }//Hp比率
    public float m_AttPer { get { return m_CurPro[(int)PropertyType.m_AttPer]; } set { m_CurPro[(int)PropertyType.m_AttPer] = value; } }//Att比率
    public float m_LightDefPer { get { return m_CurPro[(int)PropertyType.m_LightDefPer]; } set { m_CurPro[(int)PropertyType.m_LightDefPer] = value; } }//光防比率
    public float m_DarkDefPer { get { return m_CurPro[(int)PropertyType.m_DarkDefPer]; } set { m_CurPro[(int)PropertyType.m_DarkDefPer] = value; } }//暗防比率
    public float m_LightHurtAdd { get { return m_CurPro[(int)PropertyType.m_LightHurtAdd]; } set { m_CurPro[(int)PropertyType.m_LightHurtAdd] = value; } }//造成光伤害比率
    public float m_DarkHurtAdd { get { return m_CurPro[(int)PropertyType.m_DarkHurtAdd]; } set { m_CurPro[(int)PropertyType.m_DarkHurtAdd] = value; } }//造成暗伤害比率
    public float m_LightHurtSub { get { return m_CurPro[(int)PropertyType.m_LightHurtSub]; } set { m_CurPro[(int)PropertyType.m_LightHurtSub] = value; } }//承受光伤害比率
    public float m_DarkHurtSub { get { return m_CurPro[(int)PropertyType.m_DarkHurtSub]; } set { m_CurPro[(int)PropertyType.m_DarkHurtSub] = value; } }//承受暗伤害比率
    public float m_FloatRes { get { return m_CurPro[(int)PropertyType.m_FloatRes]; } set { m_CurPro[(int)PropertyType.m_FloatRes] = value; } }//浮空抵抗
    public float m_SilenceRes { get { return m_CurPro[(int)PropertyType.m_SilenceRes]; } set { m_CurPro[(int)PropertyType.m_SilenceRes] = value; } }//沉默抵抗
    public float m_DizzyRes { get { return m_CurPro[(int)PropertyType.m_DizzyRes]; } set { m_CurPro[(int)PropertyType.m_DizzyRes] = value; } }//昏眩抵抗
    public float m_PushRes { get { return m_CurPro[(int)PropertyType.m_PushRes]; } set { m_CurPro[(int)PropertyType.m_PushRes] = value; } }//击退抵抗
    public float m_Block { get { return m_CurPro[(int)PropertyType.m_Block]; } set { m_CurPro[(int)PropertyType.m_Block] = value; } }//格挡率
    public float m_RealDamage { get { return m_CurPro[(int)PropertyType.m_RealDamage]; } set { m_CurPro[(int)PropertyType.m_RealDamage] = value; } }//真实伤害
    public float m_BaseMp { get { return m_CurPro[(int)PropertyType.m_BaseMp]; } set { m_CurPro[(int)PropertyType.m_BaseMp] = value; } }//怒气上限
    public float m_HpPassGrowth { get { return m_CurPro[(int)PropertyType.m_HpPassGrowth]; } set { m_CurPro[(int)PropertyType.m_HpPassGrowth] = value; } }//该属性与关卡进度成正比汇生命增长
    public float m_MpPassGrowth { get { return m_CurPro[(int)PropertyType.m_MpPassGrowth]; } set { m_CurPro[(int)PropertyType.m_MpPassGrowth] = value; } }//与汇生命增长相同，关卡进度不等于玩家部落等级
    public float m_HumanHurtAdd { get { return m_CurPro[(int)PropertyType.m_HumanHurtAdd]; } set { m_CurPro[(int)PropertyType.m_HumanHurtAdd] = value; } }//对人族传加深
    public float m_BloodHurtAdd { get { return m_CurPro[(int)PropertyType.m_BloodHurtAdd]; } set { m_CurPro[(int)PropertyType.m_BloodHurtAdd] = value; } }//对血族传加深
    public float m_WolfHurtAdd { get { return m_CurPro[(int)PropertyType.m_WolfHurtAdd]; } set { m_CurPro[(int)PropertyType.m_WolfHurtAdd] = value; } }//对狼族的加深
    public float m_DevilHurtAdd { get { return m_CurPro[(int)PropertyType.m_DevilHurtAdd]; } set { m_CurPro[(int)PropertyType.m_DevilHurtAdd] = value; } }//对鬼族的加深
    public float m_HumanHurtSub { get { return m_CurPro[(int)PropertyType.m_HumanHurtSub]; } set { m_CurPro[(int)PropertyType.m_HumanHurtSub] = value; } }//对人族的浅化
    public float m_BloodHurtSub { get { return m_CurPro[(int)PropertyType.m_BloodHurtSub]; } set { m_CurPro[(int)PropertyType.m_BloodHurtSub] = value; } }//对血族的浅化
    public float m_WolfHurtSub { get { return m_CurPro[(int)PropertyType.m_WolfHurtSub]; } set { m_CurPro[(int)PropertyType.m_WolfHurtSub] = value; } }//对狼族的浅化
    public float m_DevilHurtSub { get { return m_CurPro[(int)PropertyType.m_DevilHurtSub]; } set { m_CurPro[(int)PropertyType.m_DevilHurtSub] = value; } }//对鬼族的浅化
    public float KickOffRes { get { return m_CurPro[(int)PropertyType.KickOffRes]; } set { m_CurPro[(int)PropertyType.KickOffRes] = value; } }// 击飞强度
    public float BitOffRes { get { return m_CurPro[(int)PropertyType.BitOffRes]; } set { m_CurPro[(int)PropertyType.BitOffRes] = value; } }//击倒强度
    public float ComboSuss { get { return m_CurPro[(int)PropertyType.ComboSuss]; } set { m_CurPro[(int)PropertyType.ComboSuss] = value; } }// 连击成功率
    public float ComboRes { get { return m_CurPro[(int)PropertyType.ComboRes]; } set { m_CurPro[(int)PropertyType.ComboRes] = value; } }// 连击抵抗
    public float TotalHurtSub { get { return m_CurPro[(int)PropertyType.TotalHurtSub]; } set { m_CurPro[(int)PropertyType.TotalHurtSub] = value; } }// 整体减少伤害
    public float ElementAdd1 { get { return m_CurPro[(int)PropertyType.ElementAdd1]; } set { m_CurPro[(int)PropertyType.ElementAdd1] = value; } }//属性1增幅比率
    public float ElementAdd2 { get { return m_CurPro[(int)PropertyType.ElementAdd2]; } set { m_CurPro[(int)PropertyType.ElementAdd2] = value; } }//属性2增幅比率
    public float ElementAdd3 { get { return m_CurPro[(int)PropertyType.ElementAdd3]; } set { m_CurPro[(int)PropertyType.ElementAdd3] = value; } }//属性3增幅比率
    public float ElementAdd4 { get { return m_CurPro[(int)PropertyType.ElementAdd4]; } set { m_CurPro[(int)PropertyType.ElementAdd4] = value; } }//属性4增幅比率
    public float ElementAdd5 { get { return m_CurPro[(int)PropertyType.ElementAdd5]; } set { m_CurPro[(int)PropertyType.ElementAdd5] = value; } }//属性5增幅比率
    public float ElementAdd6 { get { return m_CurPro[(int)PropertyType.ElementAdd6]; } set { m_CurPro[(int)PropertyType.ElementAdd6] = value; } }//属性6增幅比率
    public float ElementSub1 { get { return m_CurPro[(int)PropertyType.ElementSub1]; } set { m_CurPro[(int)PropertyType.ElementSub1] = value; } }//属性1减免比率
    public float ElementSub2 { get { return m_CurPro[(int)PropertyType.ElementSub2]; } set { m_CurPro[(int)PropertyType.ElementSub2] = value; } }//属性2减免比率
    public float ElementSub3 { get { return m_CurPro[(int)PropertyType.ElementSub3]; } set { m_CurPro[(int)PropertyType.ElementSub3] = value; } }//属性3减免比率
    public float ElementSub4 { get { return m_CurPro[(int)PropertyType.ElementSub4]; } set { m_CurPro[(int)PropertyType.ElementSub4] = value; } }//属性4减免比率
    public float ElementSub5 { get { return m_CurPro[(int)PropertyType.ElementSub5]; } set { m_CurPro[(int)PropertyType.ElementSub5] = value; } }//属性5减免比率
    public float ElementSub6 { get { return m_CurPro[(int)PropertyType.ElementSub6]; } set { m_CurPro[(int)PropertyType.ElementSub6] = value; } }//属性6减免比率
    /// <summary>
    /// Final stats written by Count into the live array's s-slots; until Count runs they equal the
    /// base values copied by InitPro.
    /// </summary>
    public float maxHp { get { return m_CurPro[(int)PropertyType.m_sHp]; } set { m_CurPro[(int)PropertyType.m_sHp] = value; } }//英雄最大血量
    public float maxAtt { get { return m_CurPro[(int)PropertyType.m_sAtt]; } set { m_CurPro[(int)PropertyType.m_sAtt] = value; } }//英雄攻击
    public float maxLightDef { get { return m_CurPro[(int)PropertyType.m_sLightDef]; } set { m_CurPro[(int)PropertyType.m_sLightDef] = value; } }//英雄光后防
    public float maxDarkDef { get { return m_CurPro[(int)PropertyType.m_sDarkDef]; } set { m_CurPro[(int)PropertyType.m_sDarkDef] = value; } }//英雄暗后防
    [HideInInspector]
    public float curHP0;
    public float curHP;//当前生命
    public float curMP;//当前怒气
    public bool BodyRetain;//是否保留尸体
    public bool bePlayer = false;//是玩家角色  
    public float MpFullSum;
    /// <summary>
    /// Pet id and halo level consumed by Count; a pet id of 0 means no halo bonus is looked up.
    /// </summary>
    int m_petId;
    int m_petHaloLv;

    public BaseUnitAI m_aiFter;// 跟随魂灵
    /// <summary>
    /// Live stats: a separate copy of m_originalPro that Count overwrites with final values, so
    /// edits here never reach the base values.
    /// </summary>
    public float[] m_CurPro = new float[(int)PropertyType.PropertyCount]; //实时属性

    /// <summary>
    /// Loads stats for heroId and sets bePlayer on both paths, which lets Count consider pet halo
    /// bonuses. Without pvpInfo the data and current pet come from shared game state; with pvpInfo
    /// a new Class_HeroProperty is initialised from the record.
    /// </summary>
    public void InitPro(Int32 heroId, PoolHeroDataDB pvpInfo = null)
    {
        bePlayer = true;
        Class_HeroProperty hero;
        if (pvpInfo == null)
        {
            // Both m_Data and m_HeroInfos are indexed by heroId; when the current pet id is 0 the
            // halo level is left unchanged.
            hero = Data_HeroProperty.GetData().m_Data[heroId];
            m_heroInfo = hero.m_HeroInfos[heroId];
            m_petId = StaticMethod.GetCurPetID();
            if (m_petId != 0)
            {
                CData_Pet_Element petData = LeadSummon.Instance().Pet(m_petId);
                m_petHaloLv = petData.m_AttLv;
            }
        }
        else
        {
            hero = new Class_HeroProperty();
            hero.Init(heroId, pvpInfo);
            m_heroInfo = hero.m_HeroInfos[heroId];
            // On this path the pet id and aura level come from the record rather than from the
            // local player's own pet.
            m_petId = pvpInfo.m_ucPetID;
            m_petHaloLv = pvpInfo.m_ucPetAuraLv;
            Dictionary<int, CData_Pet_Element> petConfig = CData_Pet.GetInstance().GetValue_ByPetID(m_petId);
            // The aura level is clamped to the number of configured levels for that pet: a record
            // with level 7 for a pet with 5 entries is logged and stored as 5 before Count looks
            // it up.
            if (m_petHaloLv > petConfig.Count)
            {
                ILog.Warn("enemyGID=" + pvpInfo.m_ucGunID + "-----m_GID=" + SystemData.uID + "-----curPassId=" + Mgr.Prop.WorldMap.PassID);
                ILog.Warn("m_petId=" + m_petId + "-----m_petHaloLv=" + m_petHaloLv);
                m_petHaloLv = petConfig.Count;
            }
        }
        // Every base stat is copied from row 24 of the hero's property table regardless of the
        // hero's own level; heroLevel is set separately from m_level below.
        int lv = 24;
        for (int i = 0; i < m_originalPro.Length; i++)
        {
            // The loop covers all PropertyCount columns, so the table row needs at least that many
            // entries.
            m_originalPro[i] = hero.m_heroAllProperty[lv, i];
        }
        hero.CloneBase(this);
        heroLevel = hero.m_level;

        // The live array starts as an independent copy of the base, so the stats are usable even
        // before Count runs.
        m_CurPro = (float[])m_originalPro.Clone();
    }

    /// <summary>
    /// Recomputes the live stats from scratch. Because m_CurPro is recloned from m_originalPro on
    /// each call, repeated calls give the same result and pet bonuses do not accumulate.
    /// </summary>
    public void Count()
    {
        // Base values come from the base array's s-slots, while the growth and percent values used
        // below are read from the freshly cloned live array.
        float maxHp_B = m_Hp;
        float maxAtt_B = m_Att;
        float maxLightDef_B = m_LightDef;
        float maxDarkDef_B = m_DarkDef;
        m_CurPro = (float[])m_originalPro.Clone();

        // Level offset from 1: a level 1 unit gets gap 0 and a level 10 unit gets gap 9, passed to
        // FinalPro together with base, growth and percent.
        float gap = heroLevel - 1;
        maxHp = Class_HeroProperty.FinalPro(maxHp_B, m_HpGrowth, gap, m_HpPer);
        maxAtt = Class_HeroProperty.FinalPro(maxAtt_B, m_AttGrowth, gap, m_AttPer);
        maxLightDef = Class_HeroProperty.FinalPro(maxLightDef_B, m_LightDefGrowth, gap, m_LightDefPer);
        maxDarkDef = Class_HeroProperty.FinalPro(maxDarkDef_B, m_DarkDefGrowth, gap, m_DarkDefPer);
        // Only units with bePlayer set and a nonzero pet id receive halo bonuses.
        if (bePlayer && m_petId != 0)
        {
            CData_Pet_Element petInfo = CData_Pet.GetInstance().GetValue_ByPetIDAndAttLv(m_petId, m_petHaloLv);
            // On a lookup error the method logs and returns after the level-scaled stats are
            // already written, so the unit keeps those stats with no halo bonus.
            if (petInfo.GetError())
            {
                ILog.Warn("m_petId=" + m_petId + "-----m_petHaloLv=" + m_petHaloLv);
                return;
            }
            // A halo applies when any of its pose types equals this unit's PoseType; the break
            // after the first match stops a repeated pose from adding the bonus twice.
            foreach (int haloPose in petInfo.m_HaloPosType)
            {
                if (haloPose == PoseType)
                {
                    int[] propertyList = petInfo.m_EnumAttr;
                    // m_EnumAttr is read as type and value pairs: {9, 500, 30, 5} adds 500 to
                    // m_sHp (index 9) and ignores index 30. Only the four s-slots are accepted,
                    // and each value is added flat after level scaling.
                    for (int j = 0; j < propertyList.Length; j += 2)
                    {
                        int type = propertyList[j];
                        if (type == (int)PropertyType.m_sHp || type == (int)PropertyType.m_sAtt || type == (int)PropertyType.m_sLightDef || type == (int)PropertyType.m_sDarkDef)
                        {
                            m_CurPro[type] += propertyList[j + 1];
                        }
                    }
                    break;
                }
            }
        }

    }
}

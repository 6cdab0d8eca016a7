/*
 * Holds one monster's configuration row and moves it to and from a Packet. UnSerialize reads every
 * field in a fixed order. For each of the thirty combat stats it also copies the value into
 * m_EnumAttr at the slot given by emAttr, so a stat can be read by field name or by number through
 * GetEnumAttr. Serialize writes the named fields back in the same order and never writes
 * m_EnumAttr, so that array is filled only by UnSerialize or AddEnumAttr. The error flag starts
 * set and changes only through SetError.
 */
using UnityEngine;
using ResMgr;

public class CData_Monster_Element
{
    /// <summary>
    /// Numeric slots for the per-stat array. The values 0 to 29 follow the same order as the stat
    /// block read in UnSerialize, from m_Hp to m_TotalHurtSub.
    /// </summary>
    public enum emAttr : int
    {
        EA_Hp = 0,
        EA_Att = 1,
        EA_LightDef = 2,
        EA_DarkDef = 3,
        EA_LightThrough = 4,
        EA_DarkThrough = 5,
        EA_HitOdds = 6,
        EA_Dodge = 7,
        EA_Crit = 8,
        EA_CritSub = 9,
        EA_RealDamage = 10,
        EA_Sorb = 11,
        EA_CritMultAdd = 12,
        EA_CritMultSub = 13,
        EA_TreatAdd = 14,
        EA_BeTreatAdd = 15,
        EA_LightDefPer = 16,
        EA_DarkDefPer = 17,
        EA_LightHurtSub = 18,
        EA_DarkHurtSub = 19,
        EA_FloatRes = 20,
        EA_SilenceRes = 21,
        EA_DizzyRes = 22,
        EA_PushRes = 23,
        EA_KickOffRes = 24,
        EA_BitOffRes = 25,
        EA_Block = 26,
        EA_ComboSuss = 27,
        EA_ComboRes = 28,
        EA_TotalHurtSub = 29,

        /// <summary>
        /// A count of slots, not a stat. It sizes m_EnumAttr, so a new stat needs a value below it
        /// and this count raised by one.
        /// </summary>
        emAttr_Max = 30,
    };

    /// <summary>
    /// One entry per emAttr value, indexed by (int)emAttr. All 30 entries are 0 until UnSerialize
    /// or AddEnumAttr writes them.
    /// </summary>
    public int[] m_EnumAttr = new int[(int)emAttr.emAttr_Max];
    public int m_ID;
    public string m_Name;
    public int m_Level;
    public int m_MonsterType;
    public int m_BeHurtType;
    public int m_MonsterQuality;
    public int m_MonsterSelected;
    public int m_Control;
    public int m_Disposable;
    public float[] m_BirthPos;
    public int m_ModleID;
    public int m_MurgalizedID;
    public int m_NormalSkill;
    public int[] m_BornSkill;
    public int[] m_Skill;
    public int m_AttSpeed;
    public int m_Hp;
    public int m_Att;
    public int m_LightDef;
    public int m_DarkDef;
    public int m_LightThrough;
    public int m_DarkThrough;
    public int m_HitOdds;
    public int m_Dodge;
    public int m_Crit;
    public int m_CritSub;
    public int m_RealDamage;
    public int m_Sorb;
    public int m_CritMultAdd;
    public int m_CritMultSub;
    public int m_TreatAdd;
    public int m_BeTreatAdd;
    public int m_LightDefPer;
    public int m_DarkDefPer;
    public int m_LightHurtSub;
    public int m_DarkHurtSub;
    public int m_FloatRes;
    public int m_SilenceRes;
    public int m_DizzyRes;
    public int m_PushRes;
    public int m_KickOffRes;
    public int m_BitOffRes;
    public int m_Block;
    public int m_ComboSuss;
    public int m_ComboRes;
    public int m_TotalHurtSub;
    public int[] m_RaceHurtAdd;
    public int[] m_RaceHurtSub;
    public int[] m_ElementAdd;
    public int[] m_ElementSub;
    public int m_BodyRetain;
    /// <summary>
    /// Starts true and stays true until someone calls SetError(false), which lets callers tell a
    /// default object from a filled one.
    /// </summary>
    public bool m_bError = true;

    public CData_Monster_Element()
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
    /// <summary>
    /// Replaces the slot's value rather than adding to it. nType must be 0 to 29, or the array
    /// index throws IndexOutOfRangeException. The matching named field, such as m_Hp, is not
    /// updated, and Serialize writes only the named fields.
    /// </summary>
    public void AddEnumAttr(int nType, int nValue)
    {
        m_EnumAttr[nType] = nValue;
    }

    /// <summary>
    /// Returns the value stored for slot nType, or 0 if it was never written. The same 0 to 29
    /// range as AddEnumAttr applies.
    /// </summary>
    public int GetEnumAttr(int nType)
    {
        return m_EnumAttr[nType];
    }
    /// <summary>
    /// Reads fields in exactly the order Serialize writes them. A change to the order in one method
    /// must be made in the other, or every later field is read from the wrong place in the packet.
    /// </summary>
    public void UnSerialize(Packet sPack)
    {
        m_ID = sPack.GetInt();
        m_Name = sPack.GetString();
        // m_Name keeps the value returned by CLanguage.getLanStr, not the raw packet string, so a
        // later Serialize writes that returned value.
        m_Name = CLanguage.getLanStr(m_Name);
        m_Level = sPack.GetInt();
        m_MonsterType = sPack.GetInt();
        m_BeHurtType = sPack.GetInt();
        m_MonsterQuality = sPack.GetInt();
        m_MonsterSelected = sPack.GetInt();
        m_Control = sPack.GetInt();
        m_Disposable = sPack.GetInt();
        m_BirthPos = sPack.GetFloatAry1();
        m_ModleID = sPack.GetInt();
        m_MurgalizedID = sPack.GetInt();
        m_NormalSkill = sPack.GetInt();
        m_BornSkill = sPack.GetIntAry1();
        m_Skill = sPack.GetIntAry1();
        m_AttSpeed = sPack.GetInt();
        // Each stat is stored twice: in its named field and, through AddEnumAttr, at its emAttr
        // slot. For example, the value read for m_Att also lands in m_EnumAttr[1].
        m_Hp = sPack.GetInt(); AddEnumAttr((int)emAttr.EA_Hp, m_Hp);
        m_Att = sPack.GetInt(); AddEnumAttr((int)emAttr.EA_Att, m_Att);
        m_LightDef = sPack.GetInt(); AddEnumAttr((int)emAttr.EA_LightDef, m_LightDef);
        m_DarkDef = sPack.GetInt(); AddEnumAttr((int)emAttr.EA_DarkDef, m_DarkDef);
        m_LightThrough = sPack.GetInt(); AddEnumAttr((int)emAttr.EA_LightThrough, m_LightThrough);
        m_DarkThrough = sPack.GetInt(); AddEnumAttr((int)emAttr.EA_DarkThrough, m_DarkThrough);
        m_HitOdds = sPack.GetInt(); AddEnumAttr((int)emAttr.EA_HitOdds, m_HitOdds);
        m_Dodge = sPack.GetInt(); AddEnumAttr((int)emAttr.EA_Dodge, m_Dodge);
        m_Crit = sPack.GetInt(); AddEnumAttr((int)emAttr.EA_Crit, m_Crit);
        m_CritSub = sPack.GetInt(); AddEnumAttr((int)emAttr.EA_CritSub, m_CritSub);
        m_RealDamage = sPack.GetInt(); AddEnumAttr((int)emAttr.EA_RealDamage, m_RealDamage);
        m_Sorb = sPack.GetInt(); AddEnumAttr((int)emAttr.EA_Sorb, m_Sorb);
        m_CritMultAdd = sPack.GetInt(); AddEnumAttr((int)emAttr.EA_CritMultAdd, m_CritMultAdd);
        m_CritMultSub = sPack.GetInt(); AddEnumAttr((int)emAttr.EA_CritMultSub, m_CritMultSub);
        m_TreatAdd = sPack.GetInt(); AddEnumAttr((int)emAttr.EA_TreatAdd, m_TreatAdd);
        m_BeTreatAdd = sPack.GetInt(); AddEnumAttr((int)emAttr.EA_BeTreatAdd, m_BeTreatAdd);
        m_LightDefPer = sPack.GetInt(); AddEnumAttr((int)emAttr.EA_LightDefPer, m_LightDefPer);
        m_DarkDefPer = sPack.GetInt(); AddEnumAttr((int)emAttr.EA_DarkDefPer, m_DarkDefPer);
        m_LightHurtSub = sPack.GetInt(); AddEnumAttr((int)emAttr.EA_LightHurtSub, m_LightHurtSub);
        m_DarkHurtSub = sPack.GetInt(); AddEnumAttr((int)emAttr.EA_DarkHurtSub, m_DarkHurtSub);
        m_FloatRes = sPack.GetInt(); AddEnumAttr((int)emAttr.EA_FloatRes, m_FloatRes);
        m_SilenceRes = sPack.GetInt(); AddEnumAttr((int)emAttr.EA_SilenceRes, m_SilenceRes);
        m_DizzyRes = sPack.GetInt(); AddEnumAttr((int)emAttr.EA_DizzyRes, m_DizzyRes);
        m_PushRes = sPack.GetInt(); AddEnumAttr((int)emAttr.EA_PushRes, m_PushRes);
        m_KickOffRes = sPack.GetInt(); AddEnumAttr((int)emAttr.EA_KickOffRes, m_KickOffRes);
        m_BitOffRes = sPack.GetInt(); AddEnumAttr((int)emAttr.EA_BitOffRes, m_BitOffRes);
        m_Block = sPack.GetInt(); AddEnumAttr((int)emAttr.EA_Block, m_Block);
        m_ComboSuss = sPack.GetInt(); AddEnumAttr((int)emAttr.EA_ComboSuss, m_ComboSuss);
        m_ComboRes = sPack.GetInt(); AddEnumAttr((int)emAttr.EA_ComboRes, m_ComboRes);
        m_TotalHurtSub = sPack.GetInt(); AddEnumAttr((int)emAttr.EA_TotalHurtSub, m_TotalHurtSub);
        // These four lists are read with GetIntAry1, so their lengths come from the packet, not
        // from a fixed size here.
        m_RaceHurtAdd = sPack.GetIntAry1();
        m_RaceHurtSub = sPack.GetIntAry1();
        m_ElementAdd = sPack.GetIntAry1();
        m_ElementSub = sPack.GetIntAry1();
        m_BodyRetain = sPack.GetInt();
    }

    /// <summary>
    /// Field order mirrors UnSerialize. m_EnumAttr is not written, so a reader rebuilds it from the
    /// stat fields.
    /// </summary>
    public void Serialize(ref Packet sPack)
    {
        sPack.PutInt(m_ID);
        sPack.PutStringNoZeroEnd(m_Name);
        sPack.PutInt(m_Level);
        sPack.PutInt(m_MonsterType);
        sPack.PutInt(m_BeHurtType);
        sPack.PutInt(m_MonsterQuality);
        sPack.PutInt(m_MonsterSelected);
        sPack.PutInt(m_Control);
        sPack.PutInt(m_Disposable);
        sPack.PutFloatAry1(m_BirthPos);
        sPack.PutInt(m_ModleID);
        sPack.PutInt(m_MurgalizedID);
        sPack.PutInt(m_NormalSkill);
        sPack.PutIntAry1(m_BornSkill);
        sPack.PutIntAry1(m_Skill);
        sPack.PutInt(m_AttSpeed);
        sPack.PutInt(m_Hp);
        sPack.PutInt(m_Att);
        sPack.PutInt(m_LightDef);
        sPack.PutInt(m_DarkDef);
        sPack.PutInt(m_LightThrough);
        sPack.PutInt(m_DarkThrough);
        sPack.PutInt(m_HitOdds);
        sPack.PutInt(m_Dodge);
        sPack.PutInt(m_Crit);
        sPack.PutInt(m_CritSub);
        sPack.PutInt(m_RealDamage);
        sPack.PutInt(m_Sorb);
        sPack.PutInt(m_CritMultAdd);
        sPack.PutInt(m_CritMultSub);
        sPack.PutInt(m_TreatAdd);
        sPack.PutInt(m_BeTreatAdd);
        sPack.PutInt(m_LightDefPer);
        sPack.PutInt(m_DarkDefPer);
        sPack.PutInt(m_LightHurtSub);
        sPack.PutInt(m_DarkHurtSub);
        sPack.PutInt(m_FloatRes);
        sPack.PutInt(m_SilenceRes);
        sPack.PutInt(m_DizzyRes);
        sPack.PutInt(m_PushRes);
        sPack.PutInt(m_KickOffRes);
        sPack.PutInt(m_BitOffRes);
        sPack.PutInt(m_Block);
        sPack.PutInt(m_ComboSuss);
        sPack.PutInt(m_ComboRes);
        sPack.PutInt(m_TotalHurtSub);
        sPack.PutIntAry1(m_RaceHurtAdd);
        sPack.PutIntAry1(m_RaceHurtSub);
        sPack.PutIntAry1(m_ElementAdd);
        sPack.PutIntAry1(m_ElementSub);
        sPack.PutInt(m_BodyRetain);
    }
}

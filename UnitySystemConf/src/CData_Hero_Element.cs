/*
 * Holds one hero definition record and moves it to and from a Packet. UnSerialize reads every
 * field in a fixed order and replaces three text fields with the strings CLanguage.getLanStr
 * returns. It copies each of the 66 combat stats into its named field and also into m_EnumAttr, at
 * the slot given by emAttr, so callers can read a stat by name or by number through GetEnumAttr.
 * Serialize writes the named fields back in the same order. The read order, the write order and
 * the packet's producer must all stay in step.
 */
using System.Text;

public class CData_Hero_Element
{
    /// <summary>
    /// Record key; it is the first value read from and written to the packet.
    /// </summary>
    public int m_ID;
    /// <summary>
    /// After UnSerialize this holds the text returned by CLanguage.getLanStr, not the string read
    /// from the packet.
    /// </summary>
    public string m_Name;
    public int m_StarHeroLogo;
    public string m_GetHeroBG;
    public int m_HeroSing;
    public int m_CampType;
    public string m_HeroMainUIBG;
    public string m_PowerSkillTypePic;
    /// <summary>
    /// Like m_Name, this is replaced by the getLanStr result during UnSerialize.
    /// </summary>
    public string m_PowerSkillTypeText;
    /// <summary>
    /// The int array fields here and below are filled by GetIntAry1 and stay null until UnSerialize
    /// runs.
    /// </summary>
    public int[] m_PowerSkillTypeColar;
    public int m_Sex;
    public int m_Pose;
    public int[] m_AbilityMap;
    public int m_HeroSoul;
    public int m_Nation;
    public int m_Family;
    public int m_Element;
    public int m_Weapon;
    public int m_Sort;
    public string m_HeadPic;
    public int m_UseSkill;
    public int[] m_NormalSkill;
    public int[] m_BornSkill;
    public int[] m_Skill;
    public int[] m_RelationShip;
    public int[] m_chatwords;
    public string m_UnitName;
    /// <summary>
    /// Also localized through getLanStr on load; the raw packet string is not kept.
    /// </summary>
    public string m_HeroStory;
    public float m_HeroScale;
    public string m_CraneProfeb;
    public float m_CraneScale;
    public float m_Modelcicun;
    public float m_Model360;
    public float m_GetHeroModelcicun;
    public float m_GetHeroModel360;
    /// <summary>
    /// Six camera values, position then rotation in X, Y, Z order, read and written in exactly that
    /// sequence.
    /// </summary>
    public float m_CloseCameraPX;
    public float m_CloseCameraPY;
    public float m_CloseCameraPZ;
    public float m_CloseCameraRX;
    public float m_CloseCameraRY;
    public float m_CloseCameraRZ;
    public int m_CloseCameraBG;
    public int m_BeatGameBuffAdd;
    public int m_HelperBaseMp;
    /// <summary>
    /// Each int from m_HpGrowth to m_ElementSub6 is also copied into m_EnumAttr during UnSerialize,
    /// at the index of the matching emAttr member, so the two copies agree only right after a load.
    /// </summary>
    public int m_HpGrowth;
    public int m_AttGrowth;
    public int m_LightDefGrowth;
    public int m_DarkDefGrowth;
    public int m_AttSpeed;
    public int m_Mp;
    public int m_MpTimeGrowth;
    public int m_MpTimeGrowthPer;
    public int m_Ability;
    public int m_Hp;
    public int m_Att;
    public int m_LightDef;
    public int m_DarkDef;
    public int m_LightThrough;
    public int m_DarkThrough;
    public int m_HitOdds;
    public int m_Dodge;
    public int m_Sorb;
    public int m_Crit;
    public int m_CritSub;
    public int m_CritMultAdd;
    public int m_CritMultSub;
    public int m_TreatAdd;
    public int m_BeTreatAdd;
    public int m_HpPer;
    public int m_AttPer;
    public int m_LightDefPer;
    public int m_DarkDefPer;
    public int m_LightHurtAdd;
    public int m_DarkHurtAdd;
    public int m_LightHurtSub;
    public int m_DarkHurtSub;
    public int m_FloatRes;
    public int m_SilenceRes;
    public int m_DizzyRes;
    public int m_PushRes;
    public int m_Block;
    public int m_RealDamage;
    public int m_BaseMp;
    public int m_HpPassGrowth;
    public int m_MpPassGrowth;
    public int m_HumanHurtAdd;
    public int m_BloodHurtAdd;
    public int m_WolfHurtAdd;
    public int m_DevilHurtAdd;
    public int m_HumanHurtSub;
    public int m_BloodHurtSub;
    public int m_WolfHurtSub;
    public int m_DevilHurtSub;
    public int m_KickOffRes;
    public int m_BitOffRes;
    public int m_ComboSuss;
    public int m_ComboRes;
    public int m_TotalHurtSub;
    public int m_ElementAdd1;
    public int m_ElementAdd2;
    public int m_ElementAdd3;
    public int m_ElementAdd4;
    public int m_ElementAdd5;
    public int m_ElementAdd6;
    public int m_ElementSub1;
    public int m_ElementSub2;
    public int m_ElementSub3;
    public int m_ElementSub4;
    public int m_ElementSub5;
    public int m_ElementSub6;
    /// <summary>
    /// The five trailing sound strings are read and written as is, with no localization and no
    /// m_EnumAttr slot.
    /// </summary>
    public string m_HeroSound;
    public string m_HeroUISound;
    public string m_HeroGetSound;
    public string m_MingqiangSound;
    public string m_BigMapSound;
    /// <summary>
    /// Starts as true and changes only through SetError.
    /// </summary>
    public bool m_bError = true;
    /// <summary>
    /// Number-indexed copy of the stat block, sized to emAttr_Max (66). Valid indexes are 0 to 65,
    /// and each matches one emAttr value.
    /// </summary>
    public int[] m_EnumAttr = new int[66];

    /// <summary>
    /// Leaves every field at its default: numbers 0, strings and arrays null, except m_EnumAttr (66
    /// zeros) and m_bError (true).
    /// </summary>
    public CData_Hero_Element() { }

    /// <summary>
    /// Returns the flag as last set; a new instance reports true.
    /// </summary>
    public bool GetError()
    {
        return m_bError;
    }

    public void SetError(bool bError)
    {
        m_bError = bError;
    }

    /// <summary>
    /// Overwrites the slot rather than adding to it, so calling twice with the same nType keeps
    /// only the last value. An nType outside 0..65 throws IndexOutOfRangeException, because the
    /// array is never resized.
    /// </summary>
    public void AddEnumAttr(int nType, int nValue)
    {
        m_EnumAttr[nType] = nValue;
    }

    /// <summary>
    /// Callers pass an emAttr value cast to int. For example, if UnSerialize read 150 for m_Crit,
    /// it stored that at index 18, so GetEnumAttr((int)emAttr.EA_Crit) returns 150. Slots not yet
    /// filled by a load return 0.
    /// </summary>
    public int GetEnumAttr(int nType)
    {
        return m_EnumAttr[nType];
    }

    /// <summary>
    /// Member values run from 0 to 65 in the same order as the stat fields and their reads in
    /// UnSerialize. emAttr_Max gives the array length. Adding a stat means growing m_EnumAttr,
    /// adding a member here and adding the matching read and AddEnumAttr call.
    /// </summary>
    public enum emAttr
    {
        EA_HpGrowth = 0,
        EA_AttGrowth = 1,
        EA_LightDefGrowth = 2,
        EA_DarkDefGrowth = 3,
        EA_AttSpeed = 4,
        EA_Mp = 5,
        EA_MpTimeGrowth = 6,
        EA_MpTimeGrowthPer = 7,
        EA_Ability = 8,
        EA_Hp = 9,
        EA_Att = 10,
        EA_LightDef = 11,
        EA_DarkDef = 12,
        EA_LightThrough = 13,
        EA_DarkThrough = 14,
        EA_HitOdds = 15,
        EA_Dodge = 16,
        EA_Sorb = 17,
        EA_Crit = 18,
        EA_CritSub = 19,
        EA_CritMultAdd = 20,
        EA_CritMultSub = 21,
        EA_TreatAdd = 22,
        EA_BeTreatAdd = 23,
        EA_HpPer = 24,
        EA_AttPer = 25,
        EA_LightDefPer = 26,
        EA_DarkDefPer = 27,
        EA_LightHurtAdd = 28,
        EA_DarkHurtAdd = 29,
        EA_LightHurtSub = 30,
        EA_DarkHurtSub = 31,
        EA_FloatRes = 32,
        EA_SilenceRes = 33,
        EA_DizzyRes = 34,
        EA_PushRes = 35,
        EA_Block = 36,
        EA_RealDamage = 37,
        EA_BaseMp = 38,
        EA_HpPassGrowth = 39,
        EA_MpPassGrowth = 40,
        EA_HumanHurtAdd = 41,
        EA_BloodHurtAdd = 42,
        EA_WolfHurtAdd = 43,
        EA_DevilHurtAdd = 44,
        EA_HumanHurtSub = 45,
        EA_BloodHurtSub = 46,
        EA_WolfHurtSub = 47,
        EA_DevilHurtSub = 48,
        EA_KickOffRes = 49,
        EA_BitOffRes = 50,
        EA_ComboSuss = 51,
        EA_ComboRes = 52,
        EA_TotalHurtSub = 53,
        EA_ElementAdd1 = 54,
        EA_ElementAdd2 = 55,
        EA_ElementAdd3 = 56,
        EA_ElementAdd4 = 57,
        EA_ElementAdd5 = 58,
        EA_ElementAdd6 = 59,
        EA_ElementSub1 = 60,
        EA_ElementSub2 = 61,
        EA_ElementSub3 = 62,
        EA_ElementSub4 = 63,
        EA_ElementSub5 = 64,
        EA_ElementSub6 = 65,
        /// <summary>
        /// Equals the length of m_EnumAttr; it is a count, not a usable index.
        /// </summary>
        emAttr_Max = 66,
    }

    /// <summary>
    /// Reads values strictly in sequence, each Get call consuming the next item in the packet.
    /// Moving, adding or removing one read shifts every later field onto the wrong data, so this
    /// order must match the writer.
    /// </summary>
    public void UnSerialize(Packet sPack)
    {
        this.m_ID = sPack.GetInt();
        this.m_Name = sPack.GetString();
        // Replaces the name just read with its localized form; the raw value is lost after this
        // line.
        this.m_Name = CLanguage.getLanStr(this.m_Name);
        this.m_StarHeroLogo = sPack.GetInt();
        this.m_GetHeroBG = sPack.GetString();
        this.m_HeroSing = sPack.GetInt();
        this.m_CampType = sPack.GetInt();
        this.m_HeroMainUIBG = sPack.GetString();
        this.m_PowerSkillTypePic = sPack.GetString();
        this.m_PowerSkillTypeText = sPack.GetString();
        // Same localization step as for m_Name, applied right after the read so the next Get call
        // still lines up.
        this.m_PowerSkillTypeText = CLanguage.getLanStr(this.m_PowerSkillTypeText);
        this.m_PowerSkillTypeColar = sPack.GetIntAry1();
        this.m_Sex = sPack.GetInt();
        this.m_Pose = sPack.GetInt();
        this.m_AbilityMap = sPack.GetIntAry1();
        this.m_HeroSoul = sPack.GetInt();
        this.m_Nation = sPack.GetInt();
        this.m_Family = sPack.GetInt();
        this.m_Element = sPack.GetInt();
        this.m_Weapon = sPack.GetInt();
        this.m_Sort = sPack.GetInt();
        this.m_HeadPic = sPack.GetString();
        this.m_UseSkill = sPack.GetInt();
        this.m_NormalSkill = sPack.GetIntAry1();
        this.m_BornSkill = sPack.GetIntAry1();
        this.m_Skill = sPack.GetIntAry1();
        this.m_RelationShip = sPack.GetIntAry1();
        this.m_chatwords = sPack.GetIntAry1();
        this.m_UnitName = sPack.GetString();
        this.m_HeroStory = sPack.GetString();
        // Third and last localized string; the later string fields are kept as read.
        this.m_HeroStory = CLanguage.getLanStr(this.m_HeroStory);
        this.m_HeroScale = sPack.GetFloat();
        this.m_CraneProfeb = sPack.GetString();
        this.m_CraneScale = sPack.GetFloat();
        this.m_Modelcicun = sPack.GetFloat();
        this.m_Model360 = sPack.GetFloat();
        this.m_GetHeroModelcicun = sPack.GetFloat();
        this.m_GetHeroModel360 = sPack.GetFloat();
        this.m_CloseCameraPX = sPack.GetFloat();
        this.m_CloseCameraPY = sPack.GetFloat();
        this.m_CloseCameraPZ = sPack.GetFloat();
        this.m_CloseCameraRX = sPack.GetFloat();
        this.m_CloseCameraRY = sPack.GetFloat();
        this.m_CloseCameraRZ = sPack.GetFloat();
        this.m_CloseCameraBG = sPack.GetInt();
        this.m_BeatGameBuffAdd = sPack.GetInt();
        this.m_HelperBaseMp = sPack.GetInt();
        // Starts the 66-stat block. Each stat is read once, stored in its field, and then copied
        // into m_EnumAttr under the literal index that matches its emAttr value. For example,
        // m_HpGrowth goes to slot 0 and m_DarkDefGrowth goes to slot 3.
        this.m_HpGrowth = sPack.GetInt();
        this.AddEnumAttr(0, this.m_HpGrowth);
        this.m_AttGrowth = sPack.GetInt();
        this.AddEnumAttr(1, this.m_AttGrowth);
        this.m_LightDefGrowth = sPack.GetInt();
        this.AddEnumAttr(2, this.m_LightDefGrowth);
        this.m_DarkDefGrowth = sPack.GetInt();
        this.AddEnumAttr(3, this.m_DarkDefGrowth);
        this.m_AttSpeed = sPack.GetInt();
        this.AddEnumAttr(4, this.m_AttSpeed);
        this.m_Mp = sPack.GetInt();
        this.AddEnumAttr(5, this.m_Mp);
        this.m_MpTimeGrowth = sPack.GetInt();
        this.AddEnumAttr(6, this.m_MpTimeGrowth);
        this.m_MpTimeGrowthPer = sPack.GetInt();
        this.AddEnumAttr(7, this.m_MpTimeGrowthPer);
        this.m_Ability = sPack.GetInt();
        this.AddEnumAttr(8, this.m_Ability);
        // m_Hp lands at slot 9, after the nine growth and speed entries that fill slots 0 to 8.
        this.m_Hp = sPack.GetInt();
        this.AddEnumAttr(9, this.m_Hp);
        this.m_Att = sPack.GetInt();
        this.AddEnumAttr(10, this.m_Att);
        this.m_LightDef = sPack.GetInt();
        this.AddEnumAttr(11, this.m_LightDef);
        this.m_DarkDef = sPack.GetInt();
        this.AddEnumAttr(12, this.m_DarkDef);
        this.m_LightThrough = sPack.GetInt();
        this.AddEnumAttr(13, this.m_LightThrough);
        this.m_DarkThrough = sPack.GetInt();
        this.AddEnumAttr(14, this.m_DarkThrough);
        this.m_HitOdds = sPack.GetInt();
        this.AddEnumAttr(15, this.m_HitOdds);
        this.m_Dodge = sPack.GetInt();
        this.AddEnumAttr(16, this.m_Dodge);
        this.m_Sorb = sPack.GetInt();
        this.AddEnumAttr(17, this.m_Sorb);
        this.m_Crit = sPack.GetInt();
        this.AddEnumAttr(18, this.m_Crit);
        this.m_CritSub = sPack.GetInt();
        this.AddEnumAttr(19, this.m_CritSub);
        this.m_CritMultAdd = sPack.GetInt();
        this.AddEnumAttr(20, this.m_CritMultAdd);
        this.m_CritMultSub = sPack.GetInt();
        this.AddEnumAttr(21, this.m_CritMultSub);
        this.m_TreatAdd = sPack.GetInt();
        this.AddEnumAttr(22, this.m_TreatAdd);
        this.m_BeTreatAdd = sPack.GetInt();
        this.AddEnumAttr(23, this.m_BeTreatAdd);
        this.m_HpPer = sPack.GetInt();
        this.AddEnumAttr(24, this.m_HpPer);
        this.m_AttPer = sPack.GetInt();
        this.AddEnumAttr(25, this.m_AttPer);
        this.m_LightDefPer = sPack.GetInt();
        this.AddEnumAttr(26, this.m_LightDefPer);
        this.m_DarkDefPer = sPack.GetInt();
        this.AddEnumAttr(27, this.m_DarkDefPer);
        this.m_LightHurtAdd = sPack.GetInt();
        this.AddEnumAttr(28, this.m_LightHurtAdd);
        this.m_DarkHurtAdd = sPack.GetInt();
        this.AddEnumAttr(29, this.m_DarkHurtAdd);
        this.m_LightHurtSub = sPack.GetInt();
        this.AddEnumAttr(30, this.m_LightHurtSub);
        this.m_DarkHurtSub = sPack.GetInt();
        this.AddEnumAttr(31, this.m_DarkHurtSub);
        // The four resistance stats take consecutive slots 32 to 35, matching EA_FloatRes through
        // EA_PushRes.
        this.m_FloatRes = sPack.GetInt();
        this.AddEnumAttr(32, this.m_FloatRes);
        this.m_SilenceRes = sPack.GetInt();
        this.AddEnumAttr(33, this.m_SilenceRes);
        this.m_DizzyRes = sPack.GetInt();
        this.AddEnumAttr(34, this.m_DizzyRes);
        this.m_PushRes = sPack.GetInt();
        this.AddEnumAttr(35, this.m_PushRes);
        this.m_Block = sPack.GetInt();
        this.AddEnumAttr(36, this.m_Block);
        this.m_RealDamage = sPack.GetInt();
        this.AddEnumAttr(37, this.m_RealDamage);
        this.m_BaseMp = sPack.GetInt();
        this.AddEnumAttr(38, this.m_BaseMp);
        this.m_HpPassGrowth = sPack.GetInt();
        this.AddEnumAttr(39, this.m_HpPassGrowth);
        this.m_MpPassGrowth = sPack.GetInt();
        this.AddEnumAttr(40, this.m_MpPassGrowth);
        this.m_HumanHurtAdd = sPack.GetInt();
        this.AddEnumAttr(41, this.m_HumanHurtAdd);
        this.m_BloodHurtAdd = sPack.GetInt();
        this.AddEnumAttr(42, this.m_BloodHurtAdd);
        this.m_WolfHurtAdd = sPack.GetInt();
        this.AddEnumAttr(43, this.m_WolfHurtAdd);
        this.m_DevilHurtAdd = sPack.GetInt();
        this.AddEnumAttr(44, this.m_DevilHurtAdd);
        this.m_HumanHurtSub = sPack.GetInt();
        this.AddEnumAttr(45, this.m_HumanHurtSub);
        this.m_BloodHurtSub = sPack.GetInt();
        this.AddEnumAttr(46, this.m_BloodHurtSub);
        this.m_WolfHurtSub = sPack.GetInt();
        this.AddEnumAttr(47, this.m_WolfHurtSub);
        this.m_DevilHurtSub = sPack.GetInt();
        this.AddEnumAttr(48, this.m_DevilHurtSub);
        this.m_KickOffRes = sPack.GetInt();
        this.AddEnumAttr(49, this.m_KickOffRes);
        this.m_BitOffRes = sPack.GetInt();
        this.AddEnumAttr(50, this.m_BitOffRes);
        this.m_ComboSuss = sPack.GetInt();
        this.AddEnumAttr(51, this.m_ComboSuss);
        this.m_ComboRes = sPack.GetInt();
        this.AddEnumAttr(52, this.m_ComboRes);
        this.m_TotalHurtSub = sPack.GetInt();
        this.AddEnumAttr(53, this.m_TotalHurtSub);
        // The six ElementAdd values fill slots 54 to 59, and the six ElementSub values that follow
        // fill slots 60 to 65. ElementSub6 therefore writes the last valid index, 65.
        this.m_ElementAdd1 = sPack.GetInt();
        this.AddEnumAttr(54, this.m_ElementAdd1);
        this.m_ElementAdd2 = sPack.GetInt();
        this.AddEnumAttr(55, this.m_ElementAdd2);
        this.m_ElementAdd3 = sPack.GetInt();
        this.AddEnumAttr(56, this.m_ElementAdd3);
        this.m_ElementAdd4 = sPack.GetInt();
        this.AddEnumAttr(57, this.m_ElementAdd4);
        this.m_ElementAdd5 = sPack.GetInt();
        this.AddEnumAttr(58, this.m_ElementAdd5);
        this.m_ElementAdd6 = sPack.GetInt();
        this.AddEnumAttr(59, this.m_ElementAdd6);
        this.m_ElementSub1 = sPack.GetInt();
        this.AddEnumAttr(60, this.m_ElementSub1);
        this.m_ElementSub2 = sPack.GetInt();
        this.AddEnumAttr(61, this.m_ElementSub2);
        this.m_ElementSub3 = sPack.GetInt();
        this.AddEnumAttr(62, this.m_ElementSub3);
        this.m_ElementSub4 = sPack.GetInt();
        this.AddEnumAttr(63, this.m_ElementSub4);
        this.m_ElementSub5 = sPack.GetInt();
        this.AddEnumAttr(64, this.m_ElementSub5);
        this.m_ElementSub6 = sPack.GetInt();
        this.AddEnumAttr(65, this.m_ElementSub6);
        // The sound strings close the record. They are read after the whole stat block, so any
        // change in the number of stats would misplace these reads too.
        this.m_HeroSound = sPack.GetString();
        this.m_HeroUISound = sPack.GetString();
        this.m_HeroGetSound = sPack.GetString();
        this.m_MingqiangSound = sPack.GetString();
        this.m_BigMapSound = sPack.GetString();
    }

    /// <summary>
    /// Writes the record in the same sequence UnSerialize reads it. Any change to one method's
    /// order or field list must be made in the other, or a reload will misalign fields.
    /// </summary>
    public void Serialize(ref Packet sPack)
    {
        sPack.PutInt(this.m_ID);
        // Writes whatever m_Name holds now. After UnSerialize that is the localized text, not the
        // string first read.
        sPack.PutStringNoZeroEnd(this.m_Name);
        sPack.PutInt(this.m_StarHeroLogo);
        sPack.PutStringNoZeroEnd(this.m_GetHeroBG);
        sPack.PutInt(this.m_HeroSing);
        sPack.PutInt(this.m_CampType);
        sPack.PutStringNoZeroEnd(this.m_HeroMainUIBG);
        sPack.PutStringNoZeroEnd(this.m_PowerSkillTypePic);
        sPack.PutStringNoZeroEnd(this.m_PowerSkillTypeText);
        // Array fields are written with PutIntAry1, mirroring the GetIntAry1 reads at the same
        // positions.
        sPack.PutIntAry1(this.m_PowerSkillTypeColar);
        sPack.PutInt(this.m_Sex);
        sPack.PutInt(this.m_Pose);
        sPack.PutIntAry1(this.m_AbilityMap);
        sPack.PutInt(this.m_HeroSoul);
        sPack.PutInt(this.m_Nation);
        sPack.PutInt(this.m_Family);
        sPack.PutInt(this.m_Element);
        sPack.PutInt(this.m_Weapon);
        sPack.PutInt(this.m_Sort);
        sPack.PutStringNoZeroEnd(this.m_HeadPic);
        sPack.PutInt(this.m_UseSkill);
        sPack.PutIntAry1(this.m_NormalSkill);
        sPack.PutIntAry1(this.m_BornSkill);
        sPack.PutIntAry1(this.m_Skill);
        sPack.PutIntAry1(this.m_RelationShip);
        sPack.PutIntAry1(this.m_chatwords);
        sPack.PutStringNoZeroEnd(this.m_UnitName);
        sPack.PutStringNoZeroEnd(this.m_HeroStory);
        // Float fields keep their read positions: m_HeroScale sits between m_HeroStory and
        // m_CraneProfeb in both directions.
        sPack.PutFloat(this.m_HeroScale);
        sPack.PutStringNoZeroEnd(this.m_CraneProfeb);
        sPack.PutFloat(this.m_CraneScale);
        sPack.PutFloat(this.m_Modelcicun);
        sPack.PutFloat(this.m_Model360);
        sPack.PutFloat(this.m_GetHeroModelcicun);
        sPack.PutFloat(this.m_GetHeroModel360);
        sPack.PutFloat(this.m_CloseCameraPX);
        sPack.PutFloat(this.m_CloseCameraPY);
        sPack.PutFloat(this.m_CloseCameraPZ);
        sPack.PutFloat(this.m_CloseCameraRX);
        sPack.PutFloat(this.m_CloseCameraRY);
        sPack.PutFloat(this.m_CloseCameraRZ);
        sPack.PutInt(this.m_CloseCameraBG);
        sPack.PutInt(this.m_BeatGameBuffAdd);
        sPack.PutInt(this.m_HelperBaseMp);
        // The stat block is written from the named fields, not from m_EnumAttr. A value changed
        // only through AddEnumAttr after loading is therefore not written out.
        sPack.PutInt(this.m_HpGrowth);
        sPack.PutInt(this.m_AttGrowth);
        sPack.PutInt(this.m_LightDefGrowth);
        sPack.PutInt(this.m_DarkDefGrowth);
        sPack.PutInt(this.m_AttSpeed);
        sPack.PutInt(this.m_Mp);
        sPack.PutInt(this.m_MpTimeGrowth);
        sPack.PutInt(this.m_MpTimeGrowthPer);
        sPack.PutInt(this.m_Ability);
        sPack.PutInt(this.m_Hp);
        sPack.PutInt(this.m_Att);
        sPack.PutInt(this.m_LightDef);
        sPack.PutInt(this.m_DarkDef);
        sPack.PutInt(this.m_LightThrough);
        sPack.PutInt(this.m_DarkThrough);
        sPack.PutInt(this.m_HitOdds);
        sPack.PutInt(this.m_Dodge);
        sPack.PutInt(this.m_Sorb);
        sPack.PutInt(this.m_Crit);
        sPack.PutInt(this.m_CritSub);
        sPack.PutInt(this.m_CritMultAdd);
        sPack.PutInt(this.m_CritMultSub);
        sPack.PutInt(this.m_TreatAdd);
        sPack.PutInt(this.m_BeTreatAdd);
        sPack.PutInt(this.m_HpPer);
        sPack.PutInt(this.m_AttPer);
        sPack.PutInt(this.m_LightDefPer);
        sPack.PutInt(this.m_DarkDefPer);
        sPack.PutInt(this.m_LightHurtAdd);
        sPack.PutInt(this.m_DarkHurtAdd);
        sPack.PutInt(this.m_LightHurtSub);
        sPack.PutInt(this.m_DarkHurtSub);
        sPack.PutInt(this.m_FloatRes);
        sPack.PutInt(this.m_SilenceRes);
        sPack.PutInt(this.m_DizzyRes);
        sPack.PutInt(this.m_PushRes);
        sPack.PutInt(this.m_Block);
        sPack.PutInt(this.m_RealDamage);
        sPack.PutInt(this.m_BaseMp);
        sPack.PutInt(this.m_HpPassGrowth);
        sPack.PutInt(this.m_MpPassGrowth);
        sPack.PutInt(this.m_HumanHurtAdd);
        sPack.PutInt(this.m_BloodHurtAdd);
        sPack.PutInt(this.m_WolfHurtAdd);
        sPack.PutInt(this.m_DevilHurtAdd);
        sPack.PutInt(this.m_HumanHurtSub);
        sPack.PutInt(this.m_BloodHurtSub);
        sPack.PutInt(this.m_WolfHurtSub);
        sPack.PutInt(this.m_DevilHurtSub);
        sPack.PutInt(this.m_KickOffRes);
        sPack.PutInt(this.m_BitOffRes);
        sPack.PutInt(this.m_ComboSuss);
        sPack.PutInt(this.m_ComboRes);
        sPack.PutInt(this.m_TotalHurtSub);
        // Element bonuses are written in the same order they were read, 1 to 6 for Add and then 1
        // to 6 for Sub.
        sPack.PutInt(this.m_ElementAdd1);
        sPack.PutInt(this.m_ElementAdd2);
        sPack.PutInt(this.m_ElementAdd3);
        sPack.PutInt(this.m_ElementAdd4);
        sPack.PutInt(this.m_ElementAdd5);
        sPack.PutInt(this.m_ElementAdd6);
        sPack.PutInt(this.m_ElementSub1);
        sPack.PutInt(this.m_ElementSub2);
        sPack.PutInt(this.m_ElementSub3);
        sPack.PutInt(this.m_ElementSub4);
        sPack.PutInt(this.m_ElementSub5);
        sPack.PutInt(this.m_ElementSub6);
        // Trailing sound strings, in the same five-field order UnSerialize reads them.
        sPack.PutStringNoZeroEnd(this.m_HeroSound);
        sPack.PutStringNoZeroEnd(this.m_HeroUISound);
        sPack.PutStringNoZeroEnd(this.m_HeroGetSound);
        sPack.PutStringNoZeroEnd(this.m_MingqiangSound);
        sPack.PutStringNoZeroEnd(this.m_BigMapSound);
    }
}

/*
 * Holds the HeroEquip configuration table, a set of rows keyed by ID and then by Level, each with
 * a level picture name, a money ID and amount, six equip IDs and 41 integer attributes.
 * CData_HeroEquip_Element is one row; it stores each attribute twice, once in a named field and
 * once in m_EnumAttr at the index given by emAttr. CData_HeroEquip is a lazily created singleton:
 * Init clears the table and requests the asset, and the callback fills m_Data through one of two
 * LoadData overloads, one for a text table and one for a binary Packet. Both loaders pass every
 * parsed row to _addItem, which refuses a second row with the same ID and Level. Serialize writes
 * rows in the same fixed field order that the binary loader reads back.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One table row. The loaders fill it in a fixed column or field order, and GetValue_ByIDAndLevel
/// also returns a blank one when a lookup fails.
/// </summary>
public class CData_HeroEquip_Element
{
    /// <summary>
    /// Values 0 to 40 are indexes into m_EnumAttr, and they follow the order in which UnSerialize
    /// and the text loader read the attribute columns. emAttr_Max (41) is a count that sets the
    /// array size, not a real attribute.
    /// </summary>
    public enum emAttr
    {
        EA_Ability = 0,         //能力值 Sophistication_Value
        EA_Hp = 1,				//最大HP	Sophistication_Hp
        EA_Att = 2,				//物理攻击力	Sophistication_Att
        EA_LightDef = 3,			//光防	Sophistication_LightDef
        EA_DarkDef = 4,		//暗防	Sophistication_DarkDef
        EA_LightThrough = 5,		//破光防	Sophistication_LightDefThrough
        EA_DarkThrough = 6,		//破暗防	Sophistication_DarkDefThrough
        EA_HitOdds = 7,			//命中率	Sophistication_HitOdds
        EA_Dodge = 8,				//闪避率	Sophistication_Dodge
        EA_Sorb = 9,				//吸血率	Sophistication_Sorb
        EA_Crit = 10,				//物理爆率	Sophistication_Crit
        EA_CritSub = 11,			//抗物理爆率	Sophistication_CritSub
        EA_CritMultAdd = 12,		//物理爆率增加	Sophistication_CritMultAdd
        EA_CritMultSub = 13,		//物理爆减少	Sophistication_CritMultSub
        EA_TreatAdd = 14,			//治疗时提高	Sophistication_TreatAdd
        EA_BeTreatAdd = 15,		//受疗时提高	Sophistication_BeTreatAdd
        EA_HpPer = 16,			//最大HP百分比	Sophistication_HpPer
        EA_AttPer = 17,			//物理攻击百分比攻击力	Sophistication_AttPer
        EA_LightDefPer = 18,		//光防百分比	Sophistication_LightDefPer
        EA_DarkDefPer = 19,		//暗防百分比	Sophistication_DarkDefPer
        EA_LightHurtAdd = 20,		//对光系伤害上升	Sophistication_LightHurtAdd
        EA_DarkHurtAdd = 21,		//对暗系伤害上升	Sophistication_DarkHurtAdd
        EA_LightHurtSub = 22,		//对光系伤害减少	Sophistication_LightHurtSub
        EA_DarkHurtSub = 23,		//对暗系伤害减少	Sophistication_DarkHurtSub
        EA_FloatRes = 24,			//浮空抗性	Sophistication_FloatRes
        EA_SilenceRes = 25,		//沉默抗性	Sophistication_SilenceRes
        EA_DizzyRes = 26,			//眩晕抗性	Sophistication_DizzyRes
        EA_PushRes = 27,			//击退抗性	Sophistication_PushRes
        EA_Block = 28,			//格挡几率	Sophistication_Block
        EA_RealDamage = 29,		//真实伤害	Sophistication_RealDamage
        EA_BaseMp = 30,			//初始Mp	Sophistication_BaseMp
        EA_HpPassGrowth = 31,		//真气增长	Sophistication_HpPassGrowth
        EA_MpPassGrowth = 32,		//战意增长	Sophistication_MpPassGrowth
        EA_HumanHurtAdd = 33,		//对人间伤害提高	Sophistication_HumanHurtAdd
        EA_BloodHurtAdd = 34,		//对血祭伤害提高	Sophistication_BloodHurtAdd
        EA_WolfHurtAdd = 35,		//对炽狼伤害提高	Sophistication_WolfHurtAdd
        EA_DevilHurtAdd = 36,		//对冥谛伤害提高	Sophistication_DevilHurtAdd
        EA_HumanHurtSub = 37,	//对人间伤害减少	Sophistication_HumanHurtSub
        EA_BloodHurtSub = 38,	//对血祭伤害减少	Sophistication_BloodHurtSub
        EA_WolfHurtSub = 39,		//对炽狼伤害减少	Sophistication_WolfHurtSub
        EA_DevilHurtSub = 40,		//对冥谛伤害减少	Sophistication_DevilHurtSub
        emAttr_Max = 41,
    };
	
    /// <summary>
    /// Starts true and is set to false by both loaders before they parse a row. A
    /// default-constructed element, such as the placeholder that GetValue_ByIDAndLevel returns on a
    /// miss, keeps true, so GetError() tells callers whether a lookup found a loaded row.
    /// </summary>
    public bool m_bError = true;
    public int m_ID;
    public int m_Level;
    /// <summary>
    /// Stays null on an element that no loader filled.
    /// </summary>
    public string m_LevelPic;
    public int m_MoneyID;
    public int m_Money;
    /// <summary>
    /// The six equip IDs come from six consecutive columns, or from six consecutive ints in a
    /// packet, in the order 1 to 6.
    /// </summary>
    public int m_EquipID1;
    public int m_EquipID2;
    public int m_EquipID3;
    public int m_EquipID4;
    public int m_EquipID5;
    public int m_EquipID6;
    /// <summary>
    /// From here through m_DevilHurtSub, each field is one attribute in emAttr order. The loaders
    /// copy each one into m_EnumAttr as it is read.
    /// </summary>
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
	/// <summary>
	/// Sized emAttr_Max (41). Index k holds the same value as the named field for emAttr value k,
	/// but only because the loaders write both. Assigning a named field later does not update this
	/// array, and the array does not update the field.
	/// </summary>
	public int[]				m_EnumAttr = new int[(int)emAttr.emAttr_Max];
    public bool GetError() { return m_bError; }
    public void SetError(bool bError) { m_bError = bError; }
    
	/// <summary>
	/// Despite its name, this overwrites the slot rather than adding to it. An nType outside 0 to
	/// 40 throws IndexOutOfRangeException.
	/// </summary>
	public void  AddEnumAttr(int nType, int nValue)
    {
        m_EnumAttr [nType] = nValue;
    }
	/// <summary>
	/// Returns 0 for any slot no loader wrote. An nType outside 0 to 40 throws
	/// IndexOutOfRangeException.
	/// </summary>
	public int  GetEnumAttr(int nType)
    {
        return m_EnumAttr [nType];
    }
	/// <summary>
	/// Reads one record: ID, Level, the LevelPic string, MoneyID, Money, EquipID1 to 6, then the 41
	/// attributes in emAttr order. This order must match Serialize exactly, because the packet
	/// carries no field tags, and a change to one side shifts every later field.
	/// </summary>
	public void UnSerialize(Packet sPack)
    {
        m_ID = sPack.GetInt();
        m_Level = sPack.GetInt();
        m_LevelPic = sPack.GetString();
        m_MoneyID = sPack.GetInt();
        m_Money = sPack.GetInt();
        m_EquipID1 = sPack.GetInt();
        m_EquipID2 = sPack.GetInt();
        m_EquipID3 = sPack.GetInt();
        m_EquipID4 = sPack.GetInt();
        m_EquipID5 = sPack.GetInt();
        m_EquipID6 = sPack.GetInt();
        m_Ability = sPack.GetInt();
        // The literal indexes 0 to 40 used below are the emAttr values, so index 0 here is
        // EA_Ability and index 40 is EA_DevilHurtSub. Adding an attribute means extending the enum
        // and both method bodies together.
        AddEnumAttr(0, m_Ability);
        m_Hp = sPack.GetInt();
        AddEnumAttr(1, m_Hp);
        m_Att = sPack.GetInt();
        AddEnumAttr(2, m_Att);
        m_LightDef = sPack.GetInt();
        AddEnumAttr(3, m_LightDef);
        m_DarkDef = sPack.GetInt();
        AddEnumAttr(4, m_DarkDef);
        m_LightThrough = sPack.GetInt();
        AddEnumAttr(5, m_LightThrough);
        m_DarkThrough = sPack.GetInt();
        AddEnumAttr(6, m_DarkThrough);
        m_HitOdds = sPack.GetInt();
        AddEnumAttr(7, m_HitOdds);
        m_Dodge = sPack.GetInt();
        AddEnumAttr(8, m_Dodge);
        m_Sorb = sPack.GetInt();
        AddEnumAttr(9, m_Sorb);
        m_Crit = sPack.GetInt();
        AddEnumAttr(10, m_Crit);
        m_CritSub = sPack.GetInt();
        AddEnumAttr(11, m_CritSub);
        m_CritMultAdd = sPack.GetInt();
        AddEnumAttr(12, m_CritMultAdd);
        m_CritMultSub = sPack.GetInt();
        AddEnumAttr(13, m_CritMultSub);
        m_TreatAdd = sPack.GetInt();
        AddEnumAttr(14, m_TreatAdd);
        m_BeTreatAdd = sPack.GetInt();
        AddEnumAttr(15, m_BeTreatAdd);
        m_HpPer = sPack.GetInt();
        AddEnumAttr(16, m_HpPer);
        m_AttPer = sPack.GetInt();
        AddEnumAttr(17, m_AttPer);
        m_LightDefPer = sPack.GetInt();
        AddEnumAttr(18, m_LightDefPer);
        m_DarkDefPer = sPack.GetInt();
        AddEnumAttr(19, m_DarkDefPer);
        m_LightHurtAdd = sPack.GetInt();
        AddEnumAttr(20, m_LightHurtAdd);
        m_DarkHurtAdd = sPack.GetInt();
        AddEnumAttr(21, m_DarkHurtAdd);
        m_LightHurtSub = sPack.GetInt();
        AddEnumAttr(22, m_LightHurtSub);
        m_DarkHurtSub = sPack.GetInt();
        AddEnumAttr(23, m_DarkHurtSub);
        m_FloatRes = sPack.GetInt();
        AddEnumAttr(24, m_FloatRes);
        m_SilenceRes = sPack.GetInt();
        AddEnumAttr(25, m_SilenceRes);
        m_DizzyRes = sPack.GetInt();
        AddEnumAttr(26, m_DizzyRes);
        m_PushRes = sPack.GetInt();
        AddEnumAttr(27, m_PushRes);
        m_Block = sPack.GetInt();
        AddEnumAttr(28, m_Block);
        m_RealDamage = sPack.GetInt();
        AddEnumAttr(29, m_RealDamage);
        m_BaseMp = sPack.GetInt();
        AddEnumAttr(30, m_BaseMp);
        m_HpPassGrowth = sPack.GetInt();
        AddEnumAttr(31, m_HpPassGrowth);
        m_MpPassGrowth = sPack.GetInt();
        AddEnumAttr(32, m_MpPassGrowth);
        m_HumanHurtAdd = sPack.GetInt();
        AddEnumAttr(33, m_HumanHurtAdd);
        m_BloodHurtAdd = sPack.GetInt();
        AddEnumAttr(34, m_BloodHurtAdd);
        m_WolfHurtAdd = sPack.GetInt();
        AddEnumAttr(35, m_WolfHurtAdd);
        m_DevilHurtAdd = sPack.GetInt();
        AddEnumAttr(36, m_DevilHurtAdd);
        m_HumanHurtSub = sPack.GetInt();
        AddEnumAttr(37, m_HumanHurtSub);
        m_BloodHurtSub = sPack.GetInt();
        AddEnumAttr(38, m_BloodHurtSub);
        m_WolfHurtSub = sPack.GetInt();
        AddEnumAttr(39, m_WolfHurtSub);
        m_DevilHurtSub = sPack.GetInt();
        AddEnumAttr(40, m_DevilHurtSub);
    }
	/// <summary>
	/// Writes the named fields in the order UnSerialize reads them. m_EnumAttr and m_bError are not
	/// written: the reader rebuilds the array from the attribute ints, and the binary loader resets
	/// the flag itself.
	/// </summary>
	public void Serialize(ref Packet sPack)
    {
        sPack.PutInt(m_ID);
        sPack.PutInt(m_Level);
        // This is the only slot that is not an int. UnSerialize reads it with GetString at this
        // same position, so these two calls have to stay paired.
        sPack.PutStringNoZeroEnd(m_LevelPic);
        sPack.PutInt(m_MoneyID);
        sPack.PutInt(m_Money);
        sPack.PutInt(m_EquipID1);
        sPack.PutInt(m_EquipID2);
        sPack.PutInt(m_EquipID3);
        sPack.PutInt(m_EquipID4);
        sPack.PutInt(m_EquipID5);
        sPack.PutInt(m_EquipID6);
        // The 41 attribute ints follow in emAttr order, from Ability (0) through DevilHurtSub
        // (40).
        sPack.PutInt(m_Ability);            // Ability
        sPack.PutInt(m_Hp);                 // Hp
        sPack.PutInt(m_Att);                 // Att
        sPack.PutInt(m_LightDef);                 // LightDef
        sPack.PutInt(m_DarkDef);                 // DarkDef
        sPack.PutInt(m_LightThrough);                 // LightThrough
        sPack.PutInt(m_DarkThrough);                 // DarkThrough
        sPack.PutInt(m_HitOdds);                 // HitOdds
        sPack.PutInt(m_Dodge);                 // Dodge
        sPack.PutInt(m_Sorb);                 // Sorb
        sPack.PutInt(m_Crit);                 // Crit
        sPack.PutInt(m_CritSub);                 // CritSub
        sPack.PutInt(m_CritMultAdd);                 // CritMultAdd
        sPack.PutInt(m_CritMultSub);                 // CritMultSub
        sPack.PutInt(m_TreatAdd);                 // TreatAdd
        sPack.PutInt(m_BeTreatAdd);                 // BeTreatAdd
        sPack.PutInt(m_HpPer);                 // HpPer
        sPack.PutInt(m_AttPer);                 // AttPer
        sPack.PutInt(m_LightDefPer);                 // LightDefPer
        sPack.PutInt(m_DarkDefPer);                 // DarkDefPer
        sPack.PutInt(m_LightHurtAdd);                 // LightHurtAdd
        sPack.PutInt(m_DarkHurtAdd);                 // DarkHurtAdd
        sPack.PutInt(m_LightHurtSub);                 // LightHurtSub
        sPack.PutInt(m_DarkHurtSub);                 // DarkHurtSub
        sPack.PutInt(m_FloatRes);                 // FloatRes
        sPack.PutInt(m_SilenceRes);                 // SilenceRes
        sPack.PutInt(m_DizzyRes);                 // DizzyRes
        sPack.PutInt(m_PushRes);                 // PushRes
        sPack.PutInt(m_Block);                 // Block
        sPack.PutInt(m_RealDamage);                 // RealDamage
        sPack.PutInt(m_BaseMp);                 // BaseMp
        sPack.PutInt(m_HpPassGrowth);                 // HpPassGrowth
        sPack.PutInt(m_MpPassGrowth);                 // MpPassGrowth
        sPack.PutInt(m_HumanHurtAdd);                 // HumanHurtAdd
        sPack.PutInt(m_BloodHurtAdd);                 // BloodHurtAdd
        sPack.PutInt(m_WolfHurtAdd);                 // WolfHurtAdd
        sPack.PutInt(m_DevilHurtAdd);                 // DevilHurtAdd
        sPack.PutInt(m_HumanHurtSub);                 // HumanHurtSub
        sPack.PutInt(m_BloodHurtSub);                 // BloodHurtSub
        sPack.PutInt(m_WolfHurtSub);                 // WolfHurtSub
        sPack.PutInt(m_DevilHurtSub);                 // DevilHurtSub
    }

}
/// <summary>
/// Singleton store of all rows as m_Data[ID][Level]. It is filled from a text table or a byte
/// packet, queried by ID, or by ID and Level, and written back out through Serialize.
/// </summary>
public class CData_HeroEquip : CData_VirBase
{
    /// <summary>
    /// Created on the first GetInstance call. Init routes the asset callback to this instance.
    /// </summary>
    static CData_HeroEquip m_Instance;
    /// <summary>
    /// Outer key is the row ID and inner key is the Level. _addItem ensures each (ID, Level) pair
    /// appears at most once.
    /// </summary>
    Dictionary<int, Dictionary<int, CData_HeroEquip_Element>> m_Data = new Dictionary<int,Dictionary<int, CData_HeroEquip_Element>>();

    //--------------------
    // 实例
    //--------------------
    public static CData_HeroEquip GetInstance()
    {
        // The instance is created lazily on the first request and reused by every later call.
        if (m_Instance == null)
        {
            m_Instance = new CData_HeroEquip();
        }
        return m_Instance;
    }

    //--------------------
    // 初始化
    //--------------------
    public void Init()
    {
        // Empties this table before the request, so rows from an earlier load do not mix with the
        // new ones.
        m_Data.Clear();
        // The callback is bound to the singleton, not to this, so the loaded rows always go into
        // GetInstance()'s table. The delegate's signature decides which LoadData overload it
        // targets.
        ConfFact.ReqConf("HeroEquip.unity3d", new ResMgr.Resource.OnReqBytesCallback(GetInstance().LoadData));
    }

    //--------------------
    // 读取数据表
    //--------------------
    override public void LoadData(string szText)
    {
        // Row 0 is not read. Rows 1 and 2 are header rows whose cells are used both to detect
        // spacer columns and to build error messages. Data rows start at index 3.
        string[][] value = SystemTextManager.GetTableArray(szText);
        // Each iteration turns one data row into one element. A parse failure or a duplicate key
        // ends the whole loop, not just the row.
        for (int lp = 3; lp < value.Length; lp++)
        {
            // Skips a row only when its first cell is exactly "\n", which is how a blank line
            // shows up. Such a row adds nothing.
            if (value[lp][0].Equals("\n")) continue; 

            CData_HeroEquip_Element element = new CData_HeroEquip_Element();
            // The flag is cleared up front. If the row is abandoned later, the element is simply
            // dropped and never stored.
            element.SetError(false);

            // The current column. The catch block reads it too, so it must still point at the
            // failing column when an exception is thrown.
            int nIndex = 0;
            try
            {
                // Before each field, a column whose two header cells are both empty is treated as
                // a spacer and stepped over. For example, with headers ID, (blank), Level, the ID
                // is read from column 0, then nIndex goes to 1, finds a blank header, moves to 2,
                // and reads Level there. Only one spacer is skipped per field, so two blank
                // columns in a row would make the second one be read as data.
                string szZh = value[1][nIndex];
                string szTg = value[2][nIndex];
                if (szZh == string.Empty && szTg == string.Empty) nIndex++;
                // When nIndex has passed the width of the header row, continue drops the rest of
                // this row and moves on to the next row.
                if (nIndex > value[1].Length) continue;
                string szData = value[lp][nIndex];
				// The newline is stripped only from the ID cell. Every other cell is converted as
				// it stands.
				szData = szData.Replace("\n", string.Empty);
                // Convert.ToInt32 throws FormatException for empty or non-numeric text, which the
                // catch below handles. A number too large for an int throws OverflowException
                // instead, and that is not one of the caught types.
                element.m_ID = System.Convert.ToInt32(szData);
                nIndex++;
                szZh = value[1][nIndex];
                szTg = value[2][nIndex];
                if (szZh == string.Empty && szTg == string.Empty) nIndex++;
                if (nIndex > value[1].Length) continue;
                szData = value[lp][nIndex];
                element.m_Level = System.Convert.ToInt32(szData);
                nIndex++;
                szZh = value[1][nIndex];
                szTg = value[2][nIndex];
                if (szZh == string.Empty && szTg == string.Empty) nIndex++;
                if (nIndex > value[1].Length) continue;
                szData = value[lp][nIndex];
                // Taken as raw text with no conversion, so this column cannot raise
                // FormatException.
                element.m_LevelPic = szData;
                nIndex++;
                szZh = value[1][nIndex];
                szTg = value[2][nIndex];
                if (szZh == string.Empty && szTg == string.Empty) nIndex++;
                if (nIndex > value[1].Length) continue;
                szData = value[lp][nIndex];
                element.m_MoneyID = System.Convert.ToInt32(szData);
                nIndex++;
                szZh = value[1][nIndex];
                szTg = value[2][nIndex];
                if (szZh == string.Empty && szTg == string.Empty) nIndex++;
                if (nIndex > value[1].Length) continue;
                szData = value[lp][nIndex];
                element.m_Money = System.Convert.ToInt32(szData);
                nIndex++;
                szZh = value[1][nIndex];
                szTg = value[2][nIndex];
                if (szZh == string.Empty && szTg == string.Empty) nIndex++;
                if (nIndex > value[1].Length) continue;
                szData = value[lp][nIndex];
                // The six equip ID columns repeat the same step: skip a spacer if there is one,
                // read the cell, convert it, and advance.
                element.m_EquipID1 = System.Convert.ToInt32(szData);
                nIndex++;
                szZh = value[1][nIndex];
                szTg = value[2][nIndex];
                if (szZh == string.Empty && szTg == string.Empty) nIndex++;
                if (nIndex > value[1].Length) continue;
                szData = value[lp][nIndex];
                element.m_EquipID2 = System.Convert.ToInt32(szData);
                nIndex++;
                szZh = value[1][nIndex];
                szTg = value[2][nIndex];
                if (szZh == string.Empty && szTg == string.Empty) nIndex++;
                if (nIndex > value[1].Length) continue;
                szData = value[lp][nIndex];
                element.m_EquipID3 = System.Convert.ToInt32(szData);
                nIndex++;
                szZh = value[1][nIndex];
                szTg = value[2][nIndex];
                if (szZh == string.Empty && szTg == string.Empty) nIndex++;
                if (nIndex > value[1].Length) continue;
                szData = value[lp][nIndex];
                element.m_EquipID4 = System.Convert.ToInt32(szData);
                nIndex++;
                szZh = value[1][nIndex];
                szTg = value[2][nIndex];
                if (szZh == string.Empty && szTg == string.Empty) nIndex++;
                if (nIndex > value[1].Length) continue;
                szData = value[lp][nIndex];
                element.m_EquipID5 = System.Convert.ToInt32(szData);
                nIndex++;
                szZh = value[1][nIndex];
                szTg = value[2][nIndex];
                if (szZh == string.Empty && szTg == string.Empty) nIndex++;
                if (nIndex > value[1].Length) continue;
                szData = value[lp][nIndex];
                element.m_EquipID6 = System.Convert.ToInt32(szData);
                nIndex++;
                szZh = value[1][nIndex];
                szTg = value[2][nIndex];
                if (szZh == string.Empty && szTg == string.Empty) nIndex++;
                if (nIndex > value[1].Length) continue;
                szData = value[lp][nIndex];
                element.m_Ability = System.Convert.ToInt32(szData);
                nIndex++;
                // From here on, each attribute is also mirrored into m_EnumAttr at its emAttr
                // index, right after its column is consumed. Here index 0 receives m_Ability.
                element.AddEnumAttr(0, element.m_Ability);
                szZh = value[1][nIndex];
                szTg = value[2][nIndex];
                if (szZh == string.Empty && szTg == string.Empty) nIndex++;
                if (nIndex > value[1].Length) continue;
                szData = value[lp][nIndex];
                element.m_Hp = System.Convert.ToInt32(szData);
                nIndex++;
                // Same pattern for every attribute through index 40. The literal index must stay
                // equal to the field's emAttr value, or GetEnumAttr will return a different
                // attribute than its field holds.
                element.AddEnumAttr(1, element.m_Hp);
                szZh = value[1][nIndex];
                szTg = value[2][nIndex];
                if (szZh == string.Empty && szTg == string.Empty) nIndex++;
                if (nIndex > value[1].Length) continue;
                szData = value[lp][nIndex];
                element.m_Att = System.Convert.ToInt32(szData);
                nIndex++;
                element.AddEnumAttr(2, element.m_Att);
                szZh = value[1][nIndex];
                szTg = value[2][nIndex];
                if (szZh == string.Empty && szTg == string.Empty) nIndex++;
                if (nIndex > value[1].Length) continue;
                szData = value[lp][nIndex];
                element.m_LightDef = System.Convert.ToInt32(szData);
                nIndex++;
                element.AddEnumAttr(3, element.m_LightDef);
                szZh = value[1][nIndex];
                szTg = value[2][nIndex];
                if (szZh == string.Empty && szTg == string.Empty) nIndex++;
                if (nIndex > value[1].Length) continue;
                szData = value[lp][nIndex];
                element.m_DarkDef = System.Convert.ToInt32(szData);
                nIndex++;
                element.AddEnumAttr(4, element.m_DarkDef);
                szZh = value[1][nIndex];
                szTg = value[2][nIndex];
                if (szZh == string.Empty && szTg == string.Empty) nIndex++;
                if (nIndex > value[1].Length) continue;
                szData = value[lp][nIndex];
                element.m_LightThrough = System.Convert.ToInt32(szData);
                nIndex++;
                element.AddEnumAttr(5, element.m_LightThrough);
                szZh = value[1][nIndex];
                szTg = value[2][nIndex];
                if (szZh == string.Empty && szTg == string.Empty) nIndex++;
                if (nIndex > value[1].Length) continue;
                szData = value[lp][nIndex];
                element.m_DarkThrough = System.Convert.ToInt32(szData);
                nIndex++;
                element.AddEnumAttr(6, element.m_DarkThrough);
                szZh = value[1][nIndex];
                szTg = value[2][nIndex];
                if (szZh == string.Empty && szTg == string.Empty) nIndex++;
                if (nIndex > value[1].Length) continue;
                szData = value[lp][nIndex];
                element.m_HitOdds = System.Convert.ToInt32(szData);
                nIndex++;
                element.AddEnumAttr(7, element.m_HitOdds);
                szZh = value[1][nIndex];
                szTg = value[2][nIndex];
                if (szZh == string.Empty && szTg == string.Empty) nIndex++;
                if (nIndex > value[1].Length) continue;
                szData = value[lp][nIndex];
                element.m_Dodge = System.Convert.ToInt32(szData);
                nIndex++;
                element.AddEnumAttr(8, element.m_Dodge);
                szZh = value[1][nIndex];
                szTg = value[2][nIndex];
                if (szZh == string.Empty && szTg == string.Empty) nIndex++;
                if (nIndex > value[1].Length) continue;
                szData = value[lp][nIndex];
                element.m_Sorb = System.Convert.ToInt32(szData);
                nIndex++;
                element.AddEnumAttr(9, element.m_Sorb);
                szZh = value[1][nIndex];
                szTg = value[2][nIndex];
                if (szZh == string.Empty && szTg == string.Empty) nIndex++;
                if (nIndex > value[1].Length) continue;
                szData = value[lp][nIndex];
                element.m_Crit = System.Convert.ToInt32(szData);
                nIndex++;
                element.AddEnumAttr(10, element.m_Crit);
                szZh = value[1][nIndex];
                szTg = value[2][nIndex];
                if (szZh == string.Empty && szTg == string.Empty) nIndex++;
                if (nIndex > value[1].Length) continue;
                szData = value[lp][nIndex];
                element.m_CritSub = System.Convert.ToInt32(szData);
                nIndex++;
                element.AddEnumAttr(11, element.m_CritSub);
                szZh = value[1][nIndex];
                szTg = value[2][nIndex];
                if (szZh == string.Empty && szTg == string.Empty) nIndex++;
                if (nIndex > value[1].Length) continue;
                szData = value[lp][nIndex];
                element.m_CritMultAdd = System.Convert.ToInt32(szData);
                nIndex++;
                element.AddEnumAttr(12, element.m_CritMultAdd);
                szZh = value[1][nIndex];
                szTg = value[2][nIndex];
                if (szZh == string.Empty && szTg == string.Empty) nIndex++;
                if (nIndex > value[1].Length) continue;
                szData = value[lp][nIndex];
                element.m_CritMultSub = System.Convert.ToInt32(szData);
                nIndex++;
                element.AddEnumAttr(13, element.m_CritMultSub);
                szZh = value[1][nIndex];
                szTg = value[2][nIndex];
                if (szZh == string.Empty && szTg == string.Empty) nIndex++;
                if (nIndex > value[1].Length) continue;
                szData = value[lp][nIndex];
                element.m_TreatAdd = System.Convert.ToInt32(szData);
                nIndex++;
                element.AddEnumAttr(14, element.m_TreatAdd);
                szZh = value[1][nIndex];
                szTg = value[2][nIndex];
                if (szZh == string.Empty && szTg == string.Empty) nIndex++;
                if (nIndex > value[1].Length) continue;
                szData = value[lp][nIndex];
                element.m_BeTreatAdd = System.Convert.ToInt32(szData);
                nIndex++;
                element.AddEnumAttr(15, element.m_BeTreatAdd);
                szZh = value[1][nIndex];
                szTg = value[2][nIndex];
                if (szZh == string.Empty && szTg == string.Empty) nIndex++;
                if (nIndex > value[1].Length) continue;
                szData = value[lp][nIndex];
                element.m_HpPer = System.Convert.ToInt32(szData);
                nIndex++;
                element.AddEnumAttr(16, element.m_HpPer);
                szZh = value[1][nIndex];
                szTg = value[2][nIndex];
                if (szZh == string.Empty && szTg == string.Empty) nIndex++;
                if (nIndex > value[1].Length) continue;
                szData = value[lp][nIndex];
                element.m_AttPer = System.Convert.ToInt32(szData);
                nIndex++;
                element.AddEnumAttr(17, element.m_AttPer);
                szZh = value[1][nIndex];
                szTg = value[2][nIndex];
                if (szZh == string.Empty && szTg == string.Empty) nIndex++;
                if (nIndex > value[1].Length) continue;
                szData = value[lp][nIndex];
                element.m_LightDefPer = System.Convert.ToInt32(szData);
                nIndex++;
                element.AddEnumAttr(18, element.m_LightDefPer);
                szZh = value[1][nIndex];
                szTg = value[2][nIndex];
                if (szZh == string.Empty && szTg == string.Empty) nIndex++;
                if (nIndex > value[1].Length) continue;
                szData = value[lp][nIndex];
                element.m_DarkDefPer = System.Convert.ToInt32(szData);
                nIndex++;
                element.AddEnumAttr(19, element.m_DarkDefPer);
                szZh = value[1][nIndex];
                szTg = value[2][nIndex];
                if (szZh == string.Empty && szTg == string.Empty) nIndex++;
                if (nIndex > value[1].Length) continue;
                szData = value[lp][nIndex];
                element.m_LightHurtAdd = System.Convert.ToInt32(szData);
                nIndex++;
                element.AddEnumAttr(20, element.m_LightHurtAdd);
                szZh = value[1][nIndex];
                szTg = value[2][nIndex];
                if (szZh == string.Empty && szTg == string.Empty) nIndex++;
                if (nIndex > value[1].Length) continue;
                szData = value[lp][nIndex];
                element.m_DarkHurtAdd = System.Convert.ToInt32(szData);
                nIndex++;
                element.AddEnumAttr(21, element.m_DarkHurtAdd);
                szZh = value[1][nIndex];
                szTg = value[2][nIndex];
                if (szZh == string.Empty && szTg == string.Empty) nIndex++;
                if (nIndex > value[1].Length) continue;
                szData = value[lp][nIndex];
                element.m_LightHurtSub = System.Convert.ToInt32(szData);
                nIndex++;
                element.AddEnumAttr(22, element.m_LightHurtSub);
                szZh = value[1][nIndex];
                szTg = value[2][nIndex];
                if (szZh == string.Empty && szTg == string.Empty) nIndex++;
                if (nIndex > value[1].Length) continue;
                szData = value[lp][nIndex];
                element.m_DarkHurtSub = System.Convert.ToInt32(szData);
                nIndex++;
                element.AddEnumAttr(23, element.m_DarkHurtSub);
                szZh = value[1][nIndex];
                szTg = value[2][nIndex];
                if (szZh == string.Empty && szTg == string.Empty) nIndex++;
                if (nIndex > value[1].Length) continue;
                szData = value[lp][nIndex];
                element.m_FloatRes = System.Convert.ToInt32(szData);
                nIndex++;
                element.AddEnumAttr(24, element.m_FloatRes);
                szZh = value[1][nIndex];
                szTg = value[2][nIndex];
                if (szZh == string.Empty && szTg == string.Empty) nIndex++;
                if (nIndex > value[1].Length) continue;
                szData = value[lp][nIndex];
                element.m_SilenceRes = System.Convert.ToInt32(szData);
                nIndex++;
                element.AddEnumAttr(25, element.m_SilenceRes);
                szZh = value[1][nIndex];
                szTg = value[2][nIndex];
                if (szZh == string.Empty && szTg == string.Empty) nIndex++;
                if (nIndex > value[1].Length) continue;
                szData = value[lp][nIndex];
                element.m_DizzyRes = System.Convert.ToInt32(szData);
                nIndex++;
                element.AddEnumAttr(26, element.m_DizzyRes);
                szZh = value[1][nIndex];
                szTg = value[2][nIndex];
                if (szZh == string.Empty && szTg == string.Empty) nIndex++;
                if (nIndex > value[1].Length) continue;
                szData = value[lp][nIndex];
                element.m_PushRes = System.Convert.ToInt32(szData);
                nIndex++;
                element.AddEnumAttr(27, element.m_PushRes);
                szZh = value[1][nIndex];
                szTg = value[2][nIndex];
                if (szZh == string.Empty && szTg == string.Empty) nIndex++;
                if (nIndex > value[1].Length) continue;
                szData = value[lp][nIndex];
                element.m_Block = System.Convert.ToInt32(szData);
                nIndex++;
                element.AddEnumAttr(28, element.m_Block);
                szZh = value[1][nIndex];
                szTg = value[2][nIndex];
                if (szZh == string.Empty && szTg == string.Empty) nIndex++;
                if (nIndex > value[1].Length) continue;
                szData = value[lp][nIndex];
                element.m_RealDamage = System.Convert.ToInt32(szData);
                nIndex++;
                element.AddEnumAttr(29, element.m_RealDamage);
                szZh = value[1][nIndex];
                szTg = value[2][nIndex];
                if (szZh == string.Empty && szTg == string.Empty) nIndex++;
                if (nIndex > value[1].Length) continue;
                szData = value[lp][nIndex];
                element.m_BaseMp = System.Convert.ToInt32(szData);
                nIndex++;
                element.AddEnumAttr(30, element.m_BaseMp);
                szZh = value[1][nIndex];
                szTg = value[2][nIndex];
                if (szZh == string.Empty && szTg == string.Empty) nIndex++;
                if (nIndex > value[1].Length) continue;
                szData = value[lp][nIndex];
                element.m_HpPassGrowth = System.Convert.ToInt32(szData);
                nIndex++;
                element.AddEnumAttr(31, element.m_HpPassGrowth);
                szZh = value[1][nIndex];
                szTg = value[2][nIndex];
                if (szZh == string.Empty && szTg == string.Empty) nIndex++;
                if (nIndex > value[1].Length) continue;
                szData = value[lp][nIndex];
                element.m_MpPassGrowth = System.Convert.ToInt32(szData);
                nIndex++;
                element.AddEnumAttr(32, element.m_MpPassGrowth);
                szZh = value[1][nIndex];
                szTg = value[2][nIndex];
                if (szZh == string.Empty && szTg == string.Empty) nIndex++;
                if (nIndex > value[1].Length) continue;
                szData = value[lp][nIndex];
                element.m_HumanHurtAdd = System.Convert.ToInt32(szData);
                nIndex++;
                element.AddEnumAttr(33, element.m_HumanHurtAdd);
                szZh = value[1][nIndex];
                szTg = value[2][nIndex];
                if (szZh == string.Empty && szTg == string.Empty) nIndex++;
                if (nIndex > value[1].Length) continue;
                szData = value[lp][nIndex];
                element.m_BloodHurtAdd = System.Convert.ToInt32(szData);
                nIndex++;
                element.AddEnumAttr(34, element.m_BloodHurtAdd);
                szZh = value[1][nIndex];
                szTg = value[2][nIndex];
                if (szZh == string.Empty && szTg == string.Empty) nIndex++;
                if (nIndex > value[1].Length) continue;
                szData = value[lp][nIndex];
                element.m_WolfHurtAdd = System.Convert.ToInt32(szData);
                nIndex++;
                element.AddEnumAttr(35, element.m_WolfHurtAdd);
                szZh = value[1][nIndex];
                szTg = value[2][nIndex];
                if (szZh == string.Empty && szTg == string.Empty) nIndex++;
                if (nIndex > value[1].Length) continue;
                szData = value[lp][nIndex];
                element.m_DevilHurtAdd = System.Convert.ToInt32(szData);
                nIndex++;
                element.AddEnumAttr(36, element.m_DevilHurtAdd);
                szZh = value[1][nIndex];
                szTg = value[2][nIndex];
                if (szZh == string.Empty && szTg == string.Empty) nIndex++;
                if (nIndex > value[1].Length) continue;
                szData = value[lp][nIndex];
                element.m_HumanHurtSub = System.Convert.ToInt32(szData);
                nIndex++;
                element.AddEnumAttr(37, element.m_HumanHurtSub);
                szZh = value[1][nIndex];
                szTg = value[2][nIndex];
                if (szZh == string.Empty && szTg == string.Empty) nIndex++;
                if (nIndex > value[1].Length) continue;
                szData = value[lp][nIndex];
                element.m_BloodHurtSub = System.Convert.ToInt32(szData);
                nIndex++;
                element.AddEnumAttr(38, element.m_BloodHurtSub);
                szZh = value[1][nIndex];
                szTg = value[2][nIndex];
                if (szZh == string.Empty && szTg == string.Empty) nIndex++;
                if (nIndex > value[1].Length) continue;
                szData = value[lp][nIndex];
                element.m_WolfHurtSub = System.Convert.ToInt32(szData);
                nIndex++;
                element.AddEnumAttr(39, element.m_WolfHurtSub);
                szZh = value[1][nIndex];
                szTg = value[2][nIndex];
                if (szZh == string.Empty && szTg == string.Empty) nIndex++;
                if (nIndex > value[1].Length) continue;
                szData = value[lp][nIndex];
                // The last column read. Any extra columns in the row beyond this point are
                // ignored.
                element.m_DevilHurtSub = System.Convert.ToInt32(szData);
                nIndex++;
                element.AddEnumAttr(40, element.m_DevilHurtSub);

                // A duplicate (ID, Level) stops the load at this row. Rows stored before it
                // remain, and every later row is left unread.
                if (!_addItem(element.m_ID, element.m_Level, element))
                {
                    break;
                }
            }
            catch (System.FormatException e)
            {
                // Builds a message from the row-1 header of the failing column, the table row
                // index lp (the first data row is 3), the failing cell, and the row-2 header. For
                // example, the text "abc" under the header Hp in row 5 produces row[Hp] line[5]
                // data[abc].
                string szError;
                string szData = value[lp][nIndex];
                string szZh = value[1][nIndex];
                string szTg = value[2][nIndex];
                szError = "error:table[HeroEquip]" + "row[" + szZh + "]" + " " + "line[" + lp + "]" + " " + "data[" + szData + "]" + " " + "change[" + szTg + "]"+"error!";

                Debug.LogError(szError);
                szError=e.Message;
                // One bad cell ends the whole load. Rows already added stay in m_Data.
                break;
            }

            if (m_Data.Count == 0)
            {
                string szError;
                szError = "error:table[HeroEquip size =0 error!";
                Debug.LogError(szError);
                return;
            }
        }
   }

    /// <summary>
    /// Stores element under [ID][Level], creating the inner dictionary for a new ID. If that pair
    /// already exists, it logs the ID and Level, keeps the first row, and returns false; the text
    /// loader treats false as a signal to stop.
    /// </summary>
    bool _addItem(int ID,int Level, CData_HeroEquip_Element element)
    {
        if (m_Data.ContainsKey(ID))
        {
            Dictionary<int, CData_HeroEquip_Element> tempt = m_Data[ID];
            if (tempt.ContainsKey(Level))
            {
                string szError;
                szError = "error:table[HeroEquip]ID[" + ID + "]Level["+Level+"]" + " repeat error!";
                Debug.LogError(szError);
                return false;
            }
        }
        else
        {
            // The first row seen for an ID creates that ID's level map.
            m_Data[ID] = new Dictionary<int, CData_HeroEquip_Element>();
        }
        // Reached only when this Level is new for this ID, so no stored row is ever overwritten.
        m_Data[ID][Level] = element;
        return true;
    }

    /// <summary>
    /// Returns the stored dictionary itself rather than a copy, so anything a caller adds or
    /// removes changes the table.
    /// </summary>
    public Dictionary<int, Dictionary<int, CData_HeroEquip_Element>> GetAll()
    {
        return m_Data;
    }

    /// <summary>
    /// Looks up a row by ID and then by Level. Missing either key gives the same result.
    /// </summary>
    public CData_HeroEquip_Element GetValue_ByIDAndLevel(int ID,int Level)
    {
        if (m_Data.ContainsKey(ID))
        {
            Dictionary<int, CData_HeroEquip_Element> tempt = m_Data[ID];
            if (tempt.ContainsKey(Level))
            {
                return tempt[Level];
            }
        }
        // On a miss this returns a new element whose error flag is true, whose ints are all 0, and
        // whose m_LevelPic is null. It is not stored, so callers should check GetError() and not
        // compare it to null.
        return new CData_HeroEquip_Element();
    }

    /// <summary>
    /// Returns the live level map for ID, keyed by Level.
    /// </summary>
    public Dictionary<int, CData_HeroEquip_Element> GetValue_ByID(int ID)
    {
        if (m_Data.ContainsKey(ID))
        {
            return m_Data[ID];
        }
        // On a miss this returns a fresh empty map that is not stored, so adding to it does not
        // affect the table.
        return new Dictionary<int, CData_HeroEquip_Element>();
    }

    //二进制数据包读取
    override public void LoadData(byte[] bytes)
    {
        // Decodes records one after another until the packet's position reaches its size. The
        // packet holds no record count, so its length alone marks the end.
        Packet sPack = new Packet(bytes);
        // Each UnSerialize call is expected to advance Position by one full record, and that is
        // what lets this loop end.
        while (sPack.Position < sPack.Size)
        {
            CData_HeroEquip_Element element = new CData_HeroEquip_Element();
            element.SetError(false);
            element.UnSerialize(sPack);
            // The result of _addItem is ignored here, so a duplicate is logged and skipped and
            // decoding goes on. The text loader stops at the first duplicate instead. This method
            // does not clear m_Data; Init does that.
            _addItem(element.m_ID, element.m_Level, element);
        }
    }

    //二进制数据包序列化
    override public void Serialize(ref Packet sPack)
    {
        // Writes every row with no count and no separator, so the byte LoadData reads until the
        // data runs out. Rows are written in the dictionaries' enumeration order, and each record
        // carries its own ID and Level, so the reader rebuilds the same keys whatever the order.
        foreach (KeyValuePair<int, Dictionary<int, CData_HeroEquip_Element>> item in m_Data)
        {
            foreach (KeyValuePair<int, CData_HeroEquip_Element> item1 in item.Value)
            {
                // Each element writes its own fixed field layout, the same one UnSerialize reads.
                item1.Value.Serialize(ref sPack);
            }
        }

    }

}

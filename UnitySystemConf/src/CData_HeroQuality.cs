/*
 * Holds the hero quality table, with one record for each pair of ID and quality level. Each record
 * carries costs, a picture name, skill unlock values and 40 combat attributes. Records arrive
 * either as table text, through Init, ConfFact.ReqConf and LoadData(string), or as a binary packet
 * through LoadData(byte[]). Both paths build CData_HeroQuality_Element objects, copy every
 * attribute into the element's m_EnumAttr array at its emAttr index, and store the element through
 * _addItem in a dictionary keyed by ID and then by quality level. Serialize writes the stored
 * elements back in the order UnSerialize reads them, so its output can be passed to
 * LoadData(byte[]). Lookups return the stored objects on a hit and new empty objects on a miss.
 */
using System;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One row of the hero quality table. Each combat attribute is held twice: once in a named field
/// and once in m_EnumAttr, so callers can read it by name or by emAttr index in a loop.
/// </summary>
public class CData_HeroQuality_Element
{
    /// <summary>
    /// A new element has every number at zero, a null picture name, an all-zero m_EnumAttr and
    /// m_bError still true. GetValue_ByIDAndQualityLv hands out an element in this state when a
    /// lookup misses.
    /// </summary>
    public CData_HeroQuality_Element()
    {
    }

    /// <summary>
    /// Returns true for elements that no loader has filled. Both loaders call SetError(false) on
    /// each element they create, so a true value marks the empty result of a missed lookup.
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
    /// First dictionary key in CData_HeroQuality. Several rows can share it if their m_QualityLv
    /// values differ.
    /// </summary>
    public int m_ID;
    /// <summary>
    /// Second dictionary key. Within one m_ID it must be unique, or _addItem rejects the row.
    /// </summary>
    public int m_QualityLv;
    /// <summary>
    /// The only string field in the record. Both loaders store it as given, with no conversion or
    /// check.
    /// </summary>
    public string m_QualityPicture;
    public int m_CostItemID;
    public int m_CostItemNum;
    public int m_MaterialItemID;
    public int m_MaterialItemNum;
    public int m_MoneyID;
    public int m_Money;
    public int m_UnlockPowerSkillRate;
    public int m_PowerSkillId;
    /// <summary>
    /// From here down to m_DevilHurtSub, each field has an emAttr entry of the matching name. The
    /// loaders copy the value into m_EnumAttr at that index. m_Ability and the fields above it have
    /// no enum slot.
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
    /// Indexes into m_EnumAttr, running from 0 (EA_Hp) to 39 (EA_DevilHurtSub). emAttr_Max is
    /// therefore 40 and sets the array length. A new attribute needs an entry before emAttr_Max, a
    /// field, a read in UnSerialize, a write in Serialize and a parse block in LoadData(string).
    /// </summary>
    public enum emAttr
    {
        EA_Hp = 0,
        EA_Att,
        EA_LightDef,
        EA_DarkDef,
        EA_LightThrough,
        EA_DarkThrough,
        EA_HitOdds,
        EA_Dodge,
        EA_Sorb,
        EA_Crit,
        EA_CritSub,
        EA_CritMultAdd,
        EA_CritMultSub,
        EA_TreatAdd,
        EA_BeTreatAdd,
        EA_HpPer,
        EA_AttPer,
        EA_LightDefPer,
        EA_DarkDefPer,
        EA_LightHurtAdd,
        EA_DarkHurtAdd,
        EA_LightHurtSub,
        EA_DarkHurtSub,
        EA_FloatRes,
        EA_SilenceRes,
        EA_DizzyRes,
        EA_PushRes,
        EA_Block,
        EA_RealDamage,
        EA_BaseMp,
        EA_HpPassGrowth,
        EA_MpPassGrowth,
        EA_HumanHurtAdd,
        EA_BloodHurtAdd,
        EA_WolfHurtAdd,
        EA_DevilHurtAdd,
        EA_HumanHurtSub,
        EA_BloodHurtSub,
        EA_WolfHurtSub,
        EA_DevilHurtSub,
        emAttr_Max,
    };

    /// <summary>
    /// Starts true so that an element that was only constructed reports an error. The loaders clear
    /// it before storing.
    /// </summary>
    public bool m_bError = true;

    /// <summary>
    /// Overwrites the slot rather than adding to it. nType must lie between 0 and 39, or the array
    /// access throws IndexOutOfRangeException.
    /// </summary>
    public void AddEnumAttr(int nType, int nValue)
    {
		m_EnumAttr[nType] = nValue;
	}
	
	/// <summary>
	/// Returns 0 for any slot that was never set, as on the empty element returned for a missed
	/// lookup.
	/// </summary>
	public int GetEnumAttr(int nType)
	{
		return m_EnumAttr[nType]; 
	}

    /// <summary>
    /// Each instance gets its own 40-slot array, filled only by the AddEnumAttr calls in
    /// UnSerialize and LoadData(string).
    /// </summary>
    public int[] m_EnumAttr = new int[(int)emAttr.emAttr_Max];

    #region "序列化"
    // 反序列化
    public void UnSerialize(Packet sPack)
    {
        // Fields are read in exactly the order Serialize writes them. Inserting, removing or
        // reordering one on either side shifts every later value onto the wrong field.
        m_ID = sPack.GetInt();
        m_QualityLv = sPack.GetInt();
        m_QualityPicture = sPack.GetString();
        m_CostItemID = sPack.GetInt();
        m_CostItemNum = sPack.GetInt();
        m_MaterialItemID = sPack.GetInt();
        m_MaterialItemNum = sPack.GetInt();
        m_MoneyID = sPack.GetInt();
        m_Money = sPack.GetInt();
        m_UnlockPowerSkillRate = sPack.GetInt();
        m_PowerSkillId = sPack.GetInt();
        m_Ability = sPack.GetInt();
        m_Hp = sPack.GetInt();
        // Each attribute is copied into m_EnumAttr as soon as it is read, so after UnSerialize
        // both views hold the same values.
        AddEnumAttr((int)emAttr.EA_Hp, m_Hp);
        m_Att = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_Att, m_Att);
        m_LightDef = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_LightDef, m_LightDef);
        m_DarkDef = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_DarkDef, m_DarkDef);
        m_LightThrough = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_LightThrough, m_LightThrough);
        m_DarkThrough = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_DarkThrough, m_DarkThrough);
        m_HitOdds = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_HitOdds, m_HitOdds);
        m_Dodge = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_Dodge, m_Dodge);
        m_Sorb = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_Sorb, m_Sorb);
        m_Crit = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_Crit, m_Crit);
        m_CritSub = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_CritSub, m_CritSub);
        m_CritMultAdd = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_CritMultAdd, m_CritMultAdd);
        m_CritMultSub = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_CritMultSub, m_CritMultSub);
        m_TreatAdd = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_TreatAdd, m_TreatAdd);
        m_BeTreatAdd = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_BeTreatAdd, m_BeTreatAdd);
        m_HpPer = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_HpPer, m_HpPer);
        m_AttPer = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_AttPer, m_AttPer);
        m_LightDefPer = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_LightDefPer, m_LightDefPer);
        m_DarkDefPer = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_DarkDefPer, m_DarkDefPer);
        m_LightHurtAdd = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_LightHurtAdd, m_LightHurtAdd);
        m_DarkHurtAdd = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_DarkHurtAdd, m_DarkHurtAdd);
        m_LightHurtSub = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_LightHurtSub, m_LightHurtSub);
        m_DarkHurtSub = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_DarkHurtSub, m_DarkHurtSub);
        m_FloatRes = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_FloatRes, m_FloatRes);
        m_SilenceRes = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_SilenceRes, m_SilenceRes);
        m_DizzyRes = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_DizzyRes, m_DizzyRes);
        m_PushRes = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_PushRes, m_PushRes);
        m_Block = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_Block, m_Block);
        m_RealDamage = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_RealDamage, m_RealDamage);
        m_BaseMp = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_BaseMp, m_BaseMp);
        m_HpPassGrowth = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_HpPassGrowth, m_HpPassGrowth);
        m_MpPassGrowth = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_MpPassGrowth, m_MpPassGrowth);
        m_HumanHurtAdd = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_HumanHurtAdd, m_HumanHurtAdd);
        m_BloodHurtAdd = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_BloodHurtAdd, m_BloodHurtAdd);
        m_WolfHurtAdd = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_WolfHurtAdd, m_WolfHurtAdd);
        m_DevilHurtAdd = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_DevilHurtAdd, m_DevilHurtAdd);
        m_HumanHurtSub = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_HumanHurtSub, m_HumanHurtSub);
        m_BloodHurtSub = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_BloodHurtSub, m_BloodHurtSub);
        m_WolfHurtSub = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_WolfHurtSub, m_WolfHurtSub);
        m_DevilHurtSub = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_DevilHurtSub, m_DevilHurtSub);

	}
        
    // 序列化
    public void Serialize(ref Packet sPack)
    {
        // Only the named fields are written. m_EnumAttr and m_bError are not, because UnSerialize
        // rebuilds the array and LoadData(byte[]) resets the flag.
        sPack.PutInt(m_ID);
        sPack.PutInt(m_QualityLv);
        // The picture name is written with PutStringNoZeroEnd and read back with GetString in
        // UnSerialize, so these two calls must keep agreeing on how the string is laid out.
        sPack.PutStringNoZeroEnd(m_QualityPicture);
        sPack.PutInt(m_CostItemID);
        sPack.PutInt(m_CostItemNum);
        sPack.PutInt(m_MaterialItemID);
        sPack.PutInt(m_MaterialItemNum);
        sPack.PutInt(m_MoneyID);
        sPack.PutInt(m_Money);
        sPack.PutInt(m_UnlockPowerSkillRate);
        sPack.PutInt(m_PowerSkillId);
        sPack.PutInt(m_Ability);
        sPack.PutInt(m_Hp);
        sPack.PutInt(m_Att);
        sPack.PutInt(m_LightDef);
        sPack.PutInt(m_DarkDef);
        sPack.PutInt(m_LightThrough);
        sPack.PutInt(m_DarkThrough);
        sPack.PutInt(m_HitOdds);
        sPack.PutInt(m_Dodge);
        sPack.PutInt(m_Sorb);
        sPack.PutInt(m_Crit);
        sPack.PutInt(m_CritSub);
        sPack.PutInt(m_CritMultAdd);
        sPack.PutInt(m_CritMultSub);
        sPack.PutInt(m_TreatAdd);
        sPack.PutInt(m_BeTreatAdd);
        sPack.PutInt(m_HpPer);
        sPack.PutInt(m_AttPer);
        sPack.PutInt(m_LightDefPer);
        sPack.PutInt(m_DarkDefPer);
        sPack.PutInt(m_LightHurtAdd);
        sPack.PutInt(m_DarkHurtAdd);
        sPack.PutInt(m_LightHurtSub);
        sPack.PutInt(m_DarkHurtSub);
        sPack.PutInt(m_FloatRes);
        sPack.PutInt(m_SilenceRes);
        sPack.PutInt(m_DizzyRes);
        sPack.PutInt(m_PushRes);
        sPack.PutInt(m_Block);
        sPack.PutInt(m_RealDamage);
        sPack.PutInt(m_BaseMp);
        sPack.PutInt(m_HpPassGrowth);
        sPack.PutInt(m_MpPassGrowth);
        sPack.PutInt(m_HumanHurtAdd);
        sPack.PutInt(m_BloodHurtAdd);
        sPack.PutInt(m_WolfHurtAdd);
        sPack.PutInt(m_DevilHurtAdd);
        sPack.PutInt(m_HumanHurtSub);
        sPack.PutInt(m_BloodHurtSub);
        sPack.PutInt(m_WolfHurtSub);
        sPack.PutInt(m_DevilHurtSub);

	}
        
    #endregion
}

/// <summary>
/// Table holder for all hero quality rows. It is reached through GetInstance, filled by one of the
/// two LoadData overloads, and read through GetAll and the two GetValue methods.
/// </summary>
public class CData_HeroQuality : CData_VirBase
{
    public CData_HeroQuality()
    {
    }
    /// <summary>
    /// Shared instance, created on the first GetInstance call and kept for the rest of the run.
    /// </summary>
    private static CData_HeroQuality m_Instance;
    public static CData_HeroQuality GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_HeroQuality();
        }
        return m_Instance;
    }

    /// <summary>
    /// Empties the table first, so a second Init does not mix old rows with new ones.
    /// </summary>
    public void Init()
    {
        m_Data.Clear();
        // The callback is bound to the singleton, so the rows load into GetInstance() even if Init
        // runs on a different instance.
        ConfFact.ReqConf("HeroQuality.unity3d", GetInstance().LoadData);
    }
    public override  void LoadData( string szText )
    {
        // The result is read as a grid of cells. Row 1 holds the field names and row 2 the field
        // types, and only these two rows are used to check for blank columns. Data rows start at
        // index 3.
        string[][] szTextLine = SystemTextManager.GetTableArray( szText );
        // Each iteration parses one data row. The loop can stop early on a duplicate key or on a
        // value that is not a number.
        for (int i = 3; i < szTextLine.Length; i++)//重表头那块处不能用空行，因为你会找不到对应的索引
        {
	        // Only a row whose first cell is exactly "\n" is treated as blank and skipped. Any
	        // other row is parsed.
	        if(szTextLine[i][0].Equals("\n"))
	        {
		    continue;
	        }
            
            CData_HeroQuality_Element element = new CData_HeroQuality_Element();
            // The flag is cleared before parsing. If the row is later abandoned, the element is
            // discarded with it.
            element.SetError(false);	//--数据正常

            // j is the column cursor, shared by every field in the row. It moves forward only
            // after a value has been converted, so when Convert.ToInt32 throws, j still points at
            // the failing column for the error log.
            int j = 0;
            try
            {
		        // 当表格数据为空时
		        string szField = szTextLine[1][j];	// 第0行为字段名
		        string szType = szTextLine[2][j];	// 第1行为字段类型
		        // A column whose name and type are both empty is taken as a spacer and skipped,
		        // once per field. For example, if column 0 is blank in rows 1 and 2, j becomes 1
		        // and the ID is read from column 1. Every later read then moves one column right.
		        // A second blank column in a row would be read as data.
		        if (szField == string.Empty && szType == string.Empty) { j++; }
		        if (j > szTextLine[1].Length) { continue; }

		        // 序号ID(不可读)
		        string szValue = szTextLine[i][j];
		        // Newlines are stripped only from the ID cell. Every other field passes its cell
		        // to Convert.ToInt32 unchanged.
		        szValue = szValue.Replace("\n", string.Empty);
		        element.m_ID = Convert.ToInt32(szValue);
		        j ++;

		        // "品质等级
		        szField = szTextLine[1][j];	// 第0行为字段名
		        szType = szTextLine[2][j];	// 第1行为字段类型
		        if (szField == string.Empty && szType == string.Empty) { j++; }
		        if (j > szTextLine[1].Length) { continue; }
		        szValue = szTextLine[i][j];
		        // An empty or non-numeric cell makes Convert.ToInt32 throw FormatException, which
		        // sends control to the catch below and ends the whole load.
		        element.m_QualityLv = Convert.ToInt32(szValue);
		        j ++;
					
		        // "品质图片
		        szField = szTextLine[1][j];	// 第0行为字段名
		        szType = szTextLine[2][j];	// 第1行为字段类型
		        if (szField == string.Empty && szType == string.Empty) { j++; }
		        if (j > szTextLine[1].Length) { continue; }
		        szValue = szTextLine[i][j];
		        // The picture name is stored as raw text. This field cannot cause a
		        // FormatException.
		        element.m_QualityPicture = szValue;
		        j ++;
					
		        // "消耗的物品ID
		        szField = szTextLine[1][j];	// 第0行为字段名
		        szType = szTextLine[2][j];	// 第1行为字段类型
		        if (szField == string.Empty && szType == string.Empty) { j++; }
		        if (j > szTextLine[1].Length) { continue; }
		        szValue = szTextLine[i][j];
		        element.m_CostItemID = Convert.ToInt32(szValue);
		        j ++;
					
		        // "消耗的物品数量
		        szField = szTextLine[1][j];	// 第0行为字段名
		        szType = szTextLine[2][j];	// 第1行为字段类型
		        if (szField == string.Empty && szType == string.Empty) { j++; }
		        if (j > szTextLine[1].Length) { continue; }
		        szValue = szTextLine[i][j];
		        element.m_CostItemNum = Convert.ToInt32(szValue);
		        j ++;
					
		        // "材料物品ID
		        szField = szTextLine[1][j];	// 第0行为字段名
		        szType = szTextLine[2][j];	// 第1行为字段类型
		        if (szField == string.Empty && szType == string.Empty) { j++; }
		        if (j > szTextLine[1].Length) { continue; }
		        szValue = szTextLine[i][j];
		        element.m_MaterialItemID = Convert.ToInt32(szValue);
		        j ++;
					
		        // "材料物品数量
		        szField = szTextLine[1][j];	// 第0行为字段名
		        szType = szTextLine[2][j];	// 第1行为字段类型
		        if (szField == string.Empty && szType == string.Empty) { j++; }
		        if (j > szTextLine[1].Length) { continue; }
		        szValue = szTextLine[i][j];
		        element.m_MaterialItemNum = Convert.ToInt32(szValue);
		        j ++;
					
		        // "货币ID
		        szField = szTextLine[1][j];	// 第0行为字段名
		        szType = szTextLine[2][j];	// 第1行为字段类型
		        if (szField == string.Empty && szType == string.Empty) { j++; }
		        if (j > szTextLine[1].Length) { continue; }
		        szValue = szTextLine[i][j];
		        element.m_MoneyID = Convert.ToInt32(szValue);
		        j ++;
					
		        // "花费额度
		        szField = szTextLine[1][j];	// 第0行为字段名
		        szType = szTextLine[2][j];	// 第1行为字段类型
		        if (szField == string.Empty && szType == string.Empty) { j++; }
		        if (j > szTextLine[1].Length) { continue; }
		        szValue = szTextLine[i][j];
		        element.m_Money = Convert.ToInt32(szValue);
		        j ++;
					
		        // "解锁拳力技几率
		        szField = szTextLine[1][j];	// 第0行为字段名
		        szType = szTextLine[2][j];	// 第1行为字段类型
		        if (szField == string.Empty && szType == string.Empty) { j++; }
		        if (j > szTextLine[1].Length) { continue; }
		        szValue = szTextLine[i][j];
		        element.m_UnlockPowerSkillRate = Convert.ToInt32(szValue);
		        j ++;
					
		        // "拳力技ID
		        szField = szTextLine[1][j];	// 第0行为字段名
		        szType = szTextLine[2][j];	// 第1行为字段类型
		        if (szField == string.Empty && szType == string.Empty) { j++; }
		        if (j > szTextLine[1].Length) { continue; }
		        szValue = szTextLine[i][j];
		        element.m_PowerSkillId = Convert.ToInt32(szValue);
		        j ++;
					
		        // "能力
		        szField = szTextLine[1][j];	// 第0行为字段名
		        szType = szTextLine[2][j];	// 第1行为字段类型
		        if (szField == string.Empty && szType == string.Empty) { j++; }
		        if (j > szTextLine[1].Length) { continue; }
		        szValue = szTextLine[i][j];
		        element.m_Ability = Convert.ToInt32(szValue);
		        j ++;
					
		        // "生命
		        szField = szTextLine[1][j];	// 第0行为字段名
		        szType = szTextLine[2][j];	// 第1行为字段类型
		        if (szField == string.Empty && szType == string.Empty) { j++; }
		        if (j > szTextLine[1].Length) { continue; }
		        szValue = szTextLine[i][j];
		        // From this field on, each parsed number is stored twice: in the named field and
		        // then in m_EnumAttr at its emAttr index.
		        element.m_Hp = Convert.ToInt32(szValue);
		        j ++;
		        // j has already moved past this column. The value is copied from the field that
		        // was just assigned, so this order is harmless.
		        element.AddEnumAttr((int)CData_HeroQuality_Element.emAttr.EA_Hp, element.m_Hp);
					
		        // "攻击
		        szField = szTextLine[1][j];	// 第0行为字段名
		        szType = szTextLine[2][j];	// 第1行为字段类型
		        if (szField == string.Empty && szType == string.Empty) { j++; }
		        if (j > szTextLine[1].Length) { continue; }
		        szValue = szTextLine[i][j];
		        element.m_Att = Convert.ToInt32(szValue);
		        j ++;
		        element.AddEnumAttr((int)CData_HeroQuality_Element.emAttr.EA_Att, element.m_Att);
					
		        // "光防
		        szField = szTextLine[1][j];	// 第0行为字段名
		        szType = szTextLine[2][j];	// 第1行为字段类型
		        if (szField == string.Empty && szType == string.Empty) { j++; }
		        if (j > szTextLine[1].Length) { continue; }
		        szValue = szTextLine[i][j];
		        element.m_LightDef = Convert.ToInt32(szValue);
		        j ++;
		        element.AddEnumAttr((int)CData_HeroQuality_Element.emAttr.EA_LightDef, element.m_LightDef);
					
		        // "暗防
		        szField = szTextLine[1][j];	// 第0行为字段名
		        szType = szTextLine[2][j];	// 第1行为字段类型
		        if (szField == string.Empty && szType == string.Empty) { j++; }
		        if (j > szTextLine[1].Length) { continue; }
		        szValue = szTextLine[i][j];
		        element.m_DarkDef = Convert.ToInt32(szValue);
		        j ++;
		        element.AddEnumAttr((int)CData_HeroQuality_Element.emAttr.EA_DarkDef, element.m_DarkDef);
					
		        // "光穿透
		        szField = szTextLine[1][j];	// 第0行为字段名
		        szType = szTextLine[2][j];	// 第1行为字段类型
		        if (szField == string.Empty && szType == string.Empty) { j++; }
		        if (j > szTextLine[1].Length) { continue; }
		        szValue = szTextLine[i][j];
		        element.m_LightThrough = Convert.ToInt32(szValue);
		        j ++;
		        element.AddEnumAttr((int)CData_HeroQuality_Element.emAttr.EA_LightThrough, element.m_LightThrough);
					
		        // "暗穿透
		        szField = szTextLine[1][j];	// 第0行为字段名
		        szType = szTextLine[2][j];	// 第1行为字段类型
		        if (szField == string.Empty && szType == string.Empty) { j++; }
		        if (j > szTextLine[1].Length) { continue; }
		        szValue = szTextLine[i][j];
		        element.m_DarkThrough = Convert.ToInt32(szValue);
		        j ++;
		        element.AddEnumAttr((int)CData_HeroQuality_Element.emAttr.EA_DarkThrough, element.m_DarkThrough);
					
		        // "命中
		        szField = szTextLine[1][j];	// 第0行为字段名
		        szType = szTextLine[2][j];	// 第1行为字段类型
		        if (szField == string.Empty && szType == string.Empty) { j++; }
		        if (j > szTextLine[1].Length) { continue; }
		        szValue = szTextLine[i][j];
		        element.m_HitOdds = Convert.ToInt32(szValue);
		        j ++;
		        element.AddEnumAttr((int)CData_HeroQuality_Element.emAttr.EA_HitOdds, element.m_HitOdds);
					
		        // "闪避
		        szField = szTextLine[1][j];	// 第0行为字段名
		        szType = szTextLine[2][j];	// 第1行为字段类型
		        if (szField == string.Empty && szType == string.Empty) { j++; }
		        if (j > szTextLine[1].Length) { continue; }
		        szValue = szTextLine[i][j];
		        element.m_Dodge = Convert.ToInt32(szValue);
		        j ++;
		        element.AddEnumAttr((int)CData_HeroQuality_Element.emAttr.EA_Dodge, element.m_Dodge);
					
		        // "元素吸收
		        szField = szTextLine[1][j];	// 第0行为字段名
		        szType = szTextLine[2][j];	// 第1行为字段类型
		        if (szField == string.Empty && szType == string.Empty) { j++; }
		        if (j > szTextLine[1].Length) { continue; }
		        szValue = szTextLine[i][j];
		        element.m_Sorb = Convert.ToInt32(szValue);
		        j ++;
		        element.AddEnumAttr((int)CData_HeroQuality_Element.emAttr.EA_Sorb, element.m_Sorb);
					
		        // "暴击
		        szField = szTextLine[1][j];	// 第0行为字段名
		        szType = szTextLine[2][j];	// 第1行为字段类型
		        if (szField == string.Empty && szType == string.Empty) { j++; }
		        if (j > szTextLine[1].Length) { continue; }
		        szValue = szTextLine[i][j];
		        element.m_Crit = Convert.ToInt32(szValue);
		        j ++;
		        element.AddEnumAttr((int)CData_HeroQuality_Element.emAttr.EA_Crit, element.m_Crit);
					
		        // "抗暴
		        szField = szTextLine[1][j];	// 第0行为字段名
		        szType = szTextLine[2][j];	// 第1行为字段类型
		        if (szField == string.Empty && szType == string.Empty) { j++; }
		        if (j > szTextLine[1].Length) { continue; }
		        szValue = szTextLine[i][j];
		        element.m_CritSub = Convert.ToInt32(szValue);
		        j ++;
		        element.AddEnumAttr((int)CData_HeroQuality_Element.emAttr.EA_CritSub, element.m_CritSub);
					
		        // "暴击额外伤害
		        szField = szTextLine[1][j];	// 第0行为字段名
		        szType = szTextLine[2][j];	// 第1行为字段类型
		        if (szField == string.Empty && szType == string.Empty) { j++; }
		        if (j > szTextLine[1].Length) { continue; }
		        szValue = szTextLine[i][j];
		        element.m_CritMultAdd = Convert.ToInt32(szValue);
		        j ++;
		        element.AddEnumAttr((int)CData_HeroQuality_Element.emAttr.EA_CritMultAdd, element.m_CritMultAdd);
					
		        // "暴击减免
		        szField = szTextLine[1][j];	// 第0行为字段名
		        szType = szTextLine[2][j];	// 第1行为字段类型
		        if (szField == string.Empty && szType == string.Empty) { j++; }
		        if (j > szTextLine[1].Length) { continue; }
		        szValue = szTextLine[i][j];
		        element.m_CritMultSub = Convert.ToInt32(szValue);
		        j ++;
		        element.AddEnumAttr((int)CData_HeroQuality_Element.emAttr.EA_CritMultSub, element.m_CritMultSub);
					
		        // "治疗增幅
		        szField = szTextLine[1][j];	// 第0行为字段名
		        szType = szTextLine[2][j];	// 第1行为字段类型
		        if (szField == string.Empty && szType == string.Empty) { j++; }
		        if (j > szTextLine[1].Length) { continue; }
		        szValue = szTextLine[i][j];
		        element.m_TreatAdd = Convert.ToInt32(szValue);
		        j ++;
		        element.AddEnumAttr((int)CData_HeroQuality_Element.emAttr.EA_TreatAdd, element.m_TreatAdd);
					
		        // "增疗
		        szField = szTextLine[1][j];	// 第0行为字段名
		        szType = szTextLine[2][j];	// 第1行为字段类型
		        if (szField == string.Empty && szType == string.Empty) { j++; }
		        if (j > szTextLine[1].Length) { continue; }
		        szValue = szTextLine[i][j];
		        element.m_BeTreatAdd = Convert.ToInt32(szValue);
		        j ++;
		        element.AddEnumAttr((int)CData_HeroQuality_Element.emAttr.EA_BeTreatAdd, element.m_BeTreatAdd);
					
		        // "百分比法生命
		        szField = szTextLine[1][j];	// 第0行为字段名
		        szType = szTextLine[2][j];	// 第1行为字段类型
		        if (szField == string.Empty && szType == string.Empty) { j++; }
		        if (j > szTextLine[1].Length) { continue; }
		        szValue = szTextLine[i][j];
		        element.m_HpPer = Convert.ToInt32(szValue);
		        j ++;
		        element.AddEnumAttr((int)CData_HeroQuality_Element.emAttr.EA_HpPer, element.m_HpPer);
					
		        // "百分比法攻击
		        szField = szTextLine[1][j];	// 第0行为字段名
		        szType = szTextLine[2][j];	// 第1行为字段类型
		        if (szField == string.Empty && szType == string.Empty) { j++; }
		        if (j > szTextLine[1].Length) { continue; }
		        szValue = szTextLine[i][j];
		        element.m_AttPer = Convert.ToInt32(szValue);
		        j ++;
		        element.AddEnumAttr((int)CData_HeroQuality_Element.emAttr.EA_AttPer, element.m_AttPer);
					
		        // "百分比法遮光
		        szField = szTextLine[1][j];	// 第0行为字段名
		        szType = szTextLine[2][j];	// 第1行为字段类型
		        if (szField == string.Empty && szType == string.Empty) { j++; }
		        if (j > szTextLine[1].Length) { continue; }
		        szValue = szTextLine[i][j];
		        element.m_LightDefPer = Convert.ToInt32(szValue);
		        j ++;
		        element.AddEnumAttr((int)CData_HeroQuality_Element.emAttr.EA_LightDefPer, element.m_LightDefPer);
					
		        // "百分比法减暗
		        szField = szTextLine[1][j];	// 第0行为字段名
		        szType = szTextLine[2][j];	// 第1行为字段类型
		        if (szField == string.Empty && szType == string.Empty) { j++; }
		        if (j > szTextLine[1].Length) { continue; }
		        szValue = szTextLine[i][j];
		        element.m_DarkDefPer = Convert.ToInt32(szValue);
		        j ++;
		        element.AddEnumAttr((int)CData_HeroQuality_Element.emAttr.EA_DarkDefPer, element.m_DarkDefPer);
					
		        // "受到光增伤
		        szField = szTextLine[1][j];	// 第0行为字段名
		        szType = szTextLine[2][j];	// 第1行为字段类型
		        if (szField == string.Empty && szType == string.Empty) { j++; }
		        if (j > szTextLine[1].Length) { continue; }
		        szValue = szTextLine[i][j];
		        element.m_LightHurtAdd = Convert.ToInt32(szValue);
		        j ++;
		        element.AddEnumAttr((int)CData_HeroQuality_Element.emAttr.EA_LightHurtAdd, element.m_LightHurtAdd);
					
		        // "受到暗增伤
		        szField = szTextLine[1][j];	// 第0行为字段名
		        szType = szTextLine[2][j];	// 第1行为字段类型
		        if (szField == string.Empty && szType == string.Empty) { j++; }
		        if (j > szTextLine[1].Length) { continue; }
		        szValue = szTextLine[i][j];
		        element.m_DarkHurtAdd = Convert.ToInt32(szValue);
		        j ++;
		        element.AddEnumAttr((int)CData_HeroQuality_Element.emAttr.EA_DarkHurtAdd, element.m_DarkHurtAdd);
					
		        // "受到光减伤
		        szField = szTextLine[1][j];	// 第0行为字段名
		        szType = szTextLine[2][j];	// 第1行为字段类型
		        if (szField == string.Empty && szType == string.Empty) { j++; }
		        if (j > szTextLine[1].Length) { continue; }
		        szValue = szTextLine[i][j];
		        element.m_LightHurtSub = Convert.ToInt32(szValue);
		        j ++;
		        element.AddEnumAttr((int)CData_HeroQuality_Element.emAttr.EA_LightHurtSub, element.m_LightHurtSub);
					
		        // "受到暗减伤
		        szField = szTextLine[1][j];	// 第0行为字段名
		        szType = szTextLine[2][j];	// 第1行为字段类型
		        if (szField == string.Empty && szType == string.Empty) { j++; }
		        if (j > szTextLine[1].Length) { continue; }
		        szValue = szTextLine[i][j];
		        element.m_DarkHurtSub = Convert.ToInt32(szValue);
		        j ++;
		        element.AddEnumAttr((int)CData_HeroQuality_Element.emAttr.EA_DarkHurtSub, element.m_DarkHurtSub);
					
		        // "浮空抗性
		        szField = szTextLine[1][j];	// 第0行为字段名
		        szType = szTextLine[2][j];	// 第1行为字段类型
		        if (szField == string.Empty && szType == string.Empty) { j++; }
		        if (j > szTextLine[1].Length) { continue; }
		        szValue = szTextLine[i][j];
		        element.m_FloatRes = Convert.ToInt32(szValue);
		        j ++;
		        element.AddEnumAttr((int)CData_HeroQuality_Element.emAttr.EA_FloatRes, element.m_FloatRes);
					
		        // "沉默抗性
		        szField = szTextLine[1][j];	// 第0行为字段名
		        szType = szTextLine[2][j];	// 第1行为字段类型
		        if (szField == string.Empty && szType == string.Empty) { j++; }
		        if (j > szTextLine[1].Length) { continue; }
		        szValue = szTextLine[i][j];
		        element.m_SilenceRes = Convert.ToInt32(szValue);
		        j ++;
		        element.AddEnumAttr((int)CData_HeroQuality_Element.emAttr.EA_SilenceRes, element.m_SilenceRes);
					
		        // "眩晕抗性
		        szField = szTextLine[1][j];	// 第0行为字段名
		        szType = szTextLine[2][j];	// 第1行为字段类型
		        if (szField == string.Empty && szType == string.Empty) { j++; }
		        if (j > szTextLine[1].Length) { continue; }
		        szValue = szTextLine[i][j];
		        element.m_DizzyRes = Convert.ToInt32(szValue);
		        j ++;
		        element.AddEnumAttr((int)CData_HeroQuality_Element.emAttr.EA_DizzyRes, element.m_DizzyRes);
					
		        // "击退抗性
		        szField = szTextLine[1][j];	// 第0行为字段名
		        szType = szTextLine[2][j];	// 第1行为字段类型
		        if (szField == string.Empty && szType == string.Empty) { j++; }
		        if (j > szTextLine[1].Length) { continue; }
		        szValue = szTextLine[i][j];
		        element.m_PushRes = Convert.ToInt32(szValue);
		        j ++;
		        element.AddEnumAttr((int)CData_HeroQuality_Element.emAttr.EA_PushRes, element.m_PushRes);
					
		        // "格挡
		        szField = szTextLine[1][j];	// 第0行为字段名
		        szType = szTextLine[2][j];	// 第1行为字段类型
		        if (szField == string.Empty && szType == string.Empty) { j++; }
		        if (j > szTextLine[1].Length) { continue; }
		        szValue = szTextLine[i][j];
		        element.m_Block = Convert.ToInt32(szValue);
		        j ++;
		        element.AddEnumAttr((int)CData_HeroQuality_Element.emAttr.EA_Block, element.m_Block);
					
		        // "无视格挡x%
		        szField = szTextLine[1][j];	// 第0行为字段名
		        szType = szTextLine[2][j];	// 第1行为字段类型
		        if (szField == string.Empty && szType == string.Empty) { j++; }
		        if (j > szTextLine[1].Length) { continue; }
		        szValue = szTextLine[i][j];
		        // The 29th of the 40 attribute columns. Like the others, it is copied into the
		        // slot of the same name, EA_RealDamage.
		        element.m_RealDamage = Convert.ToInt32(szValue);
		        j ++;
		        element.AddEnumAttr((int)CData_HeroQuality_Element.emAttr.EA_RealDamage, element.m_RealDamage);
					
		        // "基础怒气
		        szField = szTextLine[1][j];	// 第0行为字段名
		        szType = szTextLine[2][j];	// 第1行为字段类型
		        if (szField == string.Empty && szType == string.Empty) { j++; }
		        if (j > szTextLine[1].Length) { continue; }
		        szValue = szTextLine[i][j];
		        element.m_BaseMp = Convert.ToInt32(szValue);
		        j ++;
		        element.AddEnumAttr((int)CData_HeroQuality_Element.emAttr.EA_BaseMp, element.m_BaseMp);
					
		        // "生命成长
		        szField = szTextLine[1][j];	// 第0行为字段名
		        szType = szTextLine[2][j];	// 第1行为字段类型
		        if (szField == string.Empty && szType == string.Empty) { j++; }
		        if (j > szTextLine[1].Length) { continue; }
		        szValue = szTextLine[i][j];
		        element.m_HpPassGrowth = Convert.ToInt32(szValue);
		        j ++;
		        element.AddEnumAttr((int)CData_HeroQuality_Element.emAttr.EA_HpPassGrowth, element.m_HpPassGrowth);
					
		        // "怒气成长
		        szField = szTextLine[1][j];	// 第0行为字段名
		        szType = szTextLine[2][j];	// 第1行为字段类型
		        if (szField == string.Empty && szType == string.Empty) { j++; }
		        if (j > szTextLine[1].Length) { continue; }
		        szValue = szTextLine[i][j];
		        element.m_MpPassGrowth = Convert.ToInt32(szValue);
		        j ++;
		        element.AddEnumAttr((int)CData_HeroQuality_Element.emAttr.EA_MpPassGrowth, element.m_MpPassGrowth);
					
		        // "对人类的增伤
		        szField = szTextLine[1][j];	// 第0行为字段名
		        szType = szTextLine[2][j];	// 第1行为字段类型
		        if (szField == string.Empty && szType == string.Empty) { j++; }
		        if (j > szTextLine[1].Length) { continue; }
		        szValue = szTextLine[i][j];
		        element.m_HumanHurtAdd = Convert.ToInt32(szValue);
		        j ++;
		        element.AddEnumAttr((int)CData_HeroQuality_Element.emAttr.EA_HumanHurtAdd, element.m_HumanHurtAdd);
					
		        // "对吸血鬼的增伤
		        szField = szTextLine[1][j];	// 第0行为字段名
		        szType = szTextLine[2][j];	// 第1行为字段类型
		        if (szField == string.Empty && szType == string.Empty) { j++; }
		        if (j > szTextLine[1].Length) { continue; }
		        szValue = szTextLine[i][j];
		        element.m_BloodHurtAdd = Convert.ToInt32(szValue);
		        j ++;
		        element.AddEnumAttr((int)CData_HeroQuality_Element.emAttr.EA_BloodHurtAdd, element.m_BloodHurtAdd);
					
		        // "对狼人的增伤
		        szField = szTextLine[1][j];	// 第0行为字段名
		        szType = szTextLine[2][j];	// 第1行为字段类型
		        if (szField == string.Empty && szType == string.Empty) { j++; }
		        if (j > szTextLine[1].Length) { continue; }
		        szValue = szTextLine[i][j];
		        element.m_WolfHurtAdd = Convert.ToInt32(szValue);
		        j ++;
		        element.AddEnumAttr((int)CData_HeroQuality_Element.emAttr.EA_WolfHurtAdd, element.m_WolfHurtAdd);
					
		        // "对恶魔的增伤
		        szField = szTextLine[1][j];	// 第0行为字段名
		        szType = szTextLine[2][j];	// 第1行为字段类型
		        if (szField == string.Empty && szType == string.Empty) { j++; }
		        if (j > szTextLine[1].Length) { continue; }
		        szValue = szTextLine[i][j];
		        element.m_DevilHurtAdd = Convert.ToInt32(szValue);
		        j ++;
		        element.AddEnumAttr((int)CData_HeroQuality_Element.emAttr.EA_DevilHurtAdd, element.m_DevilHurtAdd);
					
		        // "人类的减伤
		        szField = szTextLine[1][j];	// 第0行为字段名
		        szType = szTextLine[2][j];	// 第1行为字段类型
		        if (szField == string.Empty && szType == string.Empty) { j++; }
		        if (j > szTextLine[1].Length) { continue; }
		        szValue = szTextLine[i][j];
		        element.m_HumanHurtSub = Convert.ToInt32(szValue);
		        j ++;
		        element.AddEnumAttr((int)CData_HeroQuality_Element.emAttr.EA_HumanHurtSub, element.m_HumanHurtSub);
					
		        // "吸血鬼的减伤
		        szField = szTextLine[1][j];	// 第0行为字段名
		        szType = szTextLine[2][j];	// 第1行为字段类型
		        if (szField == string.Empty && szType == string.Empty) { j++; }
		        if (j > szTextLine[1].Length) { continue; }
		        szValue = szTextLine[i][j];
		        element.m_BloodHurtSub = Convert.ToInt32(szValue);
		        j ++;
		        element.AddEnumAttr((int)CData_HeroQuality_Element.emAttr.EA_BloodHurtSub, element.m_BloodHurtSub);
					
		        // "狼人的减伤
		        szField = szTextLine[1][j];	// 第0行为字段名
		        szType = szTextLine[2][j];	// 第1行为字段类型
		        if (szField == string.Empty && szType == string.Empty) { j++; }
		        if (j > szTextLine[1].Length) { continue; }
		        szValue = szTextLine[i][j];
		        element.m_WolfHurtSub = Convert.ToInt32(szValue);
		        j ++;
		        element.AddEnumAttr((int)CData_HeroQuality_Element.emAttr.EA_WolfHurtSub, element.m_WolfHurtSub);
					
		        // "恶魔的减伤
		        szField = szTextLine[1][j];	// 第0行为字段名
		        szType = szTextLine[2][j];	// 第1行为字段类型
		        if (szField == string.Empty && szType == string.Empty) { j++; }
		        if (j > szTextLine[1].Length) { continue; }
		        szValue = szTextLine[i][j];
		        // The last of the 52 data columns: 12 leading fields plus 40 attributes. Extra
		        // columns to the right of this one are ignored.
		        element.m_DevilHurtSub = Convert.ToInt32(szValue);
		        j ++;
		        element.AddEnumAttr((int)CData_HeroQuality_Element.emAttr.EA_DevilHurtSub, element.m_DevilHurtSub);
		        // The row is stored only after every column has parsed. A row that throws halfway
		        // is never stored in part.
		        if( !_addItem( element.m_ID, element.m_QualityLv, element ) )
                {
                    // A duplicate ID and quality level stops the whole text load. Rows already
                    // stored are kept, and every later row is skipped.
                    break;
                }
            }
            catch (System.FormatException fe)
            {
                string szLog;
				// Worked example: if row i = 5 has "abc" in column j = 13, the log shows the name
				// from szTextLine[1][13], line[5], data[abc] and the type from szTextLine[2][13].
				string szErr = szTextLine[i][j];
				string szField = szTextLine[1][j];
				string szType = szTextLine[2][j];
                szLog = "error:table[HeroQuality]row["+szField+"] line["+i+"] data["+szErr
				             +"] change["+szType+"]error!";
                Debug.LogError(szLog);
                szLog = fe.Message;
                // The first bad cell ends the load. Earlier rows stay in m_Data, and the rest of
                // the table is not read.
                break;
            }
            if (m_Data.Count == 0)
            {
                string str;
                str = "error:table[HeroQuality size =0 error!";
                Debug.LogError (str);
                return;
            }
        }
    }
	
	/// <summary>
	/// Stores an element under its ID and then its quality level. It returns false, after logging,
	/// only when that pair is already present, and the existing element is then left in place.
	/// </summary>
	private bool _addItem( int ID, int QualityLv, CData_HeroQuality_Element element )
    {
        // The inner dictionary for this ID already exists, so the only thing left to check is the
        // quality level.
        if (m_Data.ContainsKey(ID))
        {
            Dictionary<int, CData_HeroQuality_Element> subItemByID = m_Data[ID];
             
            // 物品ID不允许重复
            if (subItemByID.ContainsKey(QualityLv))
            {
                string szLog = "error:table[HeroQuality]ID["+ID+"]QualityLv["+QualityLv+"] repeat error!";
                Debug.LogError(szLog);
                return false;
            }
        }
        else
        {
            // The first row seen for an ID creates that ID's inner dictionary.
            m_Data[ID] = new Dictionary<int, CData_HeroQuality_Element>();
        }
        // Reached only when the pair is new, so this assignment never replaces an existing
        // element.
        m_Data[ID][QualityLv] = element;
        return true;
    }

    /// <summary>
    /// Returns the internal dictionary itself, not a copy. Any change a caller makes to it changes
    /// the table.
    /// </summary>
    public Dictionary<int, Dictionary<int, CData_HeroQuality_Element>> GetAll()
    {
        return m_Data;
    }
                
    /// <summary>
    /// On a hit, returns the stored element. On a miss, returns a new element whose GetError() is
    /// true and whose values are all zero. That element is not added to the table.
    /// </summary>
    public CData_HeroQuality_Element GetValue_ByIDAndQualityLv( int ID, int QualityLv )
    {
        if (m_Data.ContainsKey(ID) )
        {
            Dictionary<int, CData_HeroQuality_Element> subItemByID = m_Data[ID];
            if (subItemByID.ContainsKey(QualityLv) )
            {
                return subItemByID[QualityLv];
            }
        }
        // A new object is made for each miss, so changes to it never reach the table.
        return new CData_HeroQuality_Element();
    }

    /// <summary>
    /// On a hit, returns the stored inner dictionary, keyed by quality level. On a miss, returns a
    /// new empty dictionary that is not stored.
    /// </summary>
    public Dictionary<int, CData_HeroQuality_Element> GetValue_ByID( int ID )
    {
        if(m_Data.ContainsKey(ID))
        {
            return m_Data[ID];
        }
        return new Dictionary<int, CData_HeroQuality_Element>();
    }

    /// <summary>
    /// Outer key is m_ID and inner key is m_QualityLv. This is filled only through _addItem and
    /// emptied only by Init.
    /// </summary>
    private Dictionary<int, Dictionary<int, CData_HeroQuality_Element>> m_Data = new Dictionary<int, Dictionary<int, CData_HeroQuality_Element>>();

    //包体外数据载入
    public override void LoadData(byte[] bytes)
    {
        // Reads the format Serialize produces: element records placed one after another, with no
        // count or separators.
        Packet pack = new Packet(bytes);
        // Record boundaries are not stored anywhere. Each pass depends on UnSerialize consuming
        // exactly one record, so the loop ends when the packet's position reaches its size.
        while(pack.Position < pack.Size)
        {
            CData_HeroQuality_Element element = new CData_HeroQuality_Element();
            // The flag is cleared before UnSerialize, because UnSerialize does not touch m_bError.
            element.SetError(false);	//--数据正常
            element.UnSerialize(pack);
            // The result of _addItem is ignored here. Unlike the text loader, a duplicate pair is
            // logged and skipped, and reading continues with the next record. m_Data is not
            // cleared first, so existing entries stay.
            _addItem(element.m_ID, element.m_QualityLv, element);
        }
    }

    /// <summary>
    /// Writes every stored element, ID by ID and then level by level, with nothing between records.
    /// Reloading keys each element by its own m_ID and m_QualityLv, so the order of enumeration
    /// does not change the rebuilt table.
    /// </summary>
    public override void Serialize(ref Packet sPack)
    {
        foreach( KeyValuePair<int, Dictionary<int, CData_HeroQuality_Element>> pair in this.m_Data )
	    {
		    foreach( KeyValuePair<int, CData_HeroQuality_Element> elementItem in pair.Value )
		    {
			    // Each element writes its own fields through the Serialize method shown above.
			    elementItem.Value.Serialize(ref sPack);
		    }
	    }
    }

}

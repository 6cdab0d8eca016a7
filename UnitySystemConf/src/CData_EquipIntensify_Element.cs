/// <summary>
/// Holds one row of the equipment enhancement table: requirement and cost fields, an Ability value
/// and forty stat fields. Each stat is kept twice, once in its named field and once in m_EnumAttr
/// at the index of its emAttr member, so code can read a stat by enum value. UnSerialize reads
/// fifty-one ints from a Packet in a fixed order and fills both copies. Serialize writes the same
/// fifty-one named fields in the same order, so the two methods must change together.
/// </summary>
public class CData_EquipIntensify_Element
{
    /// <summary>
    /// Member order gives the stat indexes: EA_Hp is 0 and EA_DevilHurtSub is 39, matching the
    /// numbers UnSerialize passes to AddEnumAttr. emAttr_Max is 40 and sizes m_EnumAttr, so it must
    /// stay last.
    /// </summary>
    public enum emAttr
    {
    	EA_Hp,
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
    	emAttr_Max
    }
    //属性表
    public int m_Type;
		//装备类型
    public int m_IntenLv;
		//强化等级
    public int m_Needlv;
		//要求级别
    public int m_Needstage;
		//进阶要求
    public int m_DoubleRate;
		//“成功”后获取额外“可墙装备”强化 次数
    public int m_CostItemID1;
    public int m_CostItemNum1;
    public int m_MoneyID;
    public int m_Money;
    public int m_Percent;
    /// <summary>
    /// Ability is read and written next to the stats but has no emAttr member, so it exists only as
    /// this named field.
    /// </summary>
    public int m_Ability;
		//Hp
    public int m_Hp;
		//Att
    public int m_Att;
		//LightDef
    public int m_LightDef;
		//DarkDef
    public int m_DarkDef;
		//LightThrough
    public int m_LightThrough;
		//DarkThrough
    public int m_DarkThrough;
		//HitOdds
    public int m_HitOdds;
		//Dodge
    public int m_Dodge;
		//Sorb%
    public int m_Sorb;
		//Crit
    public int m_Crit;
		//CritSub
    public int m_CritSub;
		//CritMultAdd
    public int m_CritMultAdd;
		//CritMultSub
    public int m_CritMultSub;
		//TreatAdd
    public int m_TreatAdd;
		//BeTreatAdd
    public int m_BeTreatAdd;
		//HpPer
    public int m_HpPer;
		//AttPer
    public int m_AttPer;
		//LightDefPer
    public int m_LightDefPer;
		//DarkDefPer
    public int m_DarkDefPer;
		//LightHurtAdd
    public int m_LightHurtAdd;
		//DarkHurtAdd
    public int m_DarkHurtAdd;
		//LightHurtSub
    public int m_LightHurtSub;
		//DarkHurtSub
    public int m_DarkHurtSub;
		//FloatRes
    public int m_FloatRes;
		//SilenceRes
    public int m_SilenceRes;
		//DizzyRes
    public int m_DizzyRes;
		//PushRes
    public int m_PushRes;
		//Block
    public int m_Block;
		//RealDamage
    public int m_RealDamage;
		//BaseMp
    public int m_BaseMp;
		//HpPassGrowth
    public int m_HpPassGrowth;
		//MpPassGrowth
    public int m_MpPassGrowth;
		//HumanHurtAdd
    public int m_HumanHurtAdd;
		//BloodHurtAdd
    public int m_BloodHurtAdd;
		//WolfHurtAdd
    public int m_WolfHurtAdd;
		//DevilHurtAdd
    public int m_DevilHurtAdd;
		//HumanHurtSub
    public int m_HumanHurtSub;
		//BloodHurtSub
    public int m_BloodHurtSub;
		//WolfHurtSub
    public int m_WolfHurtSub;
		//DevilHurtSub
    public int m_DevilHurtSub;

    //属性表
    public bool m_bError = true;
    /// <summary>
    /// Forty-slot copy of the stats, filled only by AddEnumAttr. Writing a named field such as m_Hp
    /// directly does not update it, so the two copies can differ.
    /// </summary>
    public int[] m_EnumAttr = new int[(int)emAttr.emAttr_Max];
    
    
    /// <summary>
    /// The flag starts true from its initializer, and only SetError changes it; UnSerialize leaves
    /// it as it was.
    /// </summary>
    public bool GetError()
    {
        return m_bError;
    }
    //判断是否有数据错误
    
    public void SetError(bool bError)
    {
    	m_bError = bError;
    }
    //设置判断错误标志
    
    public void AddEnumAttr(int nType, int nValue)
    {
        // nType must be in 0 to 39; any other value throws IndexOutOfRangeException from the
        // array.
        m_EnumAttr[nType] = nValue;
    }
    
    //把枚举值和真实值关联起来
    public int GetEnumAttr(int nType)
    {
        // An emAttr member cast to int maps to the matching stat. A stat that was never set reads
        // as 0, because a new int array starts zeroed.
        return m_EnumAttr[nType];
    }
    
    //通过枚举类型取出数值
    public void UnSerialize(Packet sPack)
    {
        // Each GetInt consumes the next int, so the field order here must match Serialize exactly;
        // one missing or extra read shifts every later field.
        m_Type = sPack.GetInt();
	    m_IntenLv = sPack.GetInt();
	    m_Needlv = sPack.GetInt();
	    m_Needstage = sPack.GetInt();
	    m_DoubleRate = sPack.GetInt();
	    m_CostItemID1 = sPack.GetInt();
	    m_CostItemNum1 = sPack.GetInt();
	    m_MoneyID = sPack.GetInt();
	    m_Money = sPack.GetInt();
	    m_Percent = sPack.GetInt();
	    m_Ability = sPack.GetInt();
	    m_Hp = sPack.GetInt();
        // Mirrors the value into slot 0 right after reading it; each later stat does the same with
        // the next index, through 39.
        AddEnumAttr(0,m_Hp);
	    m_Att = sPack.GetInt();
        AddEnumAttr(1,m_Att);
	    m_LightDef = sPack.GetInt();
        AddEnumAttr(2,m_LightDef);
	    m_DarkDef = sPack.GetInt();
        AddEnumAttr(3,m_DarkDef);
	    m_LightThrough = sPack.GetInt();
        AddEnumAttr(4,m_LightThrough);
	    m_DarkThrough = sPack.GetInt();
        AddEnumAttr(5,m_DarkThrough);
	    m_HitOdds = sPack.GetInt();
        AddEnumAttr(6,m_HitOdds);
	    m_Dodge = sPack.GetInt();
        AddEnumAttr(7,m_Dodge);
	    m_Sorb = sPack.GetInt();
        AddEnumAttr(8,m_Sorb);
	    m_Crit = sPack.GetInt();
        AddEnumAttr(9,m_Crit);
	    m_CritSub = sPack.GetInt();
        AddEnumAttr(10,m_CritSub);
	    m_CritMultAdd = sPack.GetInt();
        AddEnumAttr(11,m_CritMultAdd);
	    m_CritMultSub = sPack.GetInt();
        AddEnumAttr(12,m_CritMultSub);
	    m_TreatAdd = sPack.GetInt();
        AddEnumAttr(13,m_TreatAdd);
	    m_BeTreatAdd = sPack.GetInt();
        AddEnumAttr(14,m_BeTreatAdd);
	    m_HpPer = sPack.GetInt();
        AddEnumAttr(15,m_HpPer);
	    m_AttPer = sPack.GetInt();
        AddEnumAttr(16,m_AttPer);
	    m_LightDefPer = sPack.GetInt();
        AddEnumAttr(17,m_LightDefPer);
	    m_DarkDefPer = sPack.GetInt();
        AddEnumAttr(18,m_DarkDefPer);
	    m_LightHurtAdd = sPack.GetInt();
        AddEnumAttr(19,m_LightHurtAdd);
	    m_DarkHurtAdd = sPack.GetInt();
        AddEnumAttr(20,m_DarkHurtAdd);
	    m_LightHurtSub = sPack.GetInt();
        AddEnumAttr(21,m_LightHurtSub);
	    m_DarkHurtSub = sPack.GetInt();
        AddEnumAttr(22,m_DarkHurtSub);
	    m_FloatRes = sPack.GetInt();
        AddEnumAttr(23,m_FloatRes);
	    m_SilenceRes = sPack.GetInt();
        AddEnumAttr(24,m_SilenceRes);
	    m_DizzyRes = sPack.GetInt();
        AddEnumAttr(25,m_DizzyRes);
	    m_PushRes = sPack.GetInt();
        AddEnumAttr(26,m_PushRes);
	    m_Block = sPack.GetInt();
        AddEnumAttr(27,m_Block);
	    m_RealDamage = sPack.GetInt();
        AddEnumAttr(28,m_RealDamage);
	    m_BaseMp = sPack.GetInt();
        AddEnumAttr(29,m_BaseMp);
	    m_HpPassGrowth = sPack.GetInt();
        AddEnumAttr(30,m_HpPassGrowth);
	    m_MpPassGrowth = sPack.GetInt();
        AddEnumAttr(31,m_MpPassGrowth);
	    m_HumanHurtAdd = sPack.GetInt();
        AddEnumAttr(32,m_HumanHurtAdd);
	    m_BloodHurtAdd = sPack.GetInt();
        AddEnumAttr(33,m_BloodHurtAdd);
	    m_WolfHurtAdd = sPack.GetInt();
        AddEnumAttr(34,m_WolfHurtAdd);
	    m_DevilHurtAdd = sPack.GetInt();
        AddEnumAttr(35,m_DevilHurtAdd);
	    m_HumanHurtSub = sPack.GetInt();
        AddEnumAttr(36,m_HumanHurtSub);
	    m_BloodHurtSub = sPack.GetInt();
        AddEnumAttr(37,m_BloodHurtSub);
	    m_WolfHurtSub = sPack.GetInt();
        AddEnumAttr(38,m_WolfHurtSub);
	    m_DevilHurtSub = sPack.GetInt();
        AddEnumAttr(39,m_DevilHurtSub);
    }
        
    //pack专用
    
    public void Serialize(ref Packet sPack)
    {
        // Writes only the named fields. m_EnumAttr is rebuilt by UnSerialize on reading, and
        // m_bError is not stored.
        sPack.PutInt(m_Type);
	    sPack.PutInt(m_IntenLv);
	    sPack.PutInt(m_Needlv);
	    sPack.PutInt(m_Needstage);
	    sPack.PutInt(m_DoubleRate);
	    sPack.PutInt(m_CostItemID1);
	    sPack.PutInt(m_CostItemNum1);
	    sPack.PutInt(m_MoneyID);
	    sPack.PutInt(m_Money);
	    sPack.PutInt(m_Percent);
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
    //pack专用
}

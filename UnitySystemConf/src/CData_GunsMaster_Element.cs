/// <summary>
/// Holds one gun master level row: the master level, the needed total level, an ability value and
/// forty combat attributes. UnSerialize reads forty-three ints from a Packet in a fixed order. It
/// stores each attribute both in its named field and in m_EnumAttr, at the index of the matching
/// emAttr value. Serialize writes the same forty-three ints in the same order, so the two methods
/// and the enum order must change together. m_EnumAttr is never written out; it is rebuilt on each
/// read, and no other method keeps it in step with the named fields.
/// </summary>
public class CData_GunsMaster_Element
{

	/// <summary>
	/// Each member's ordinal is its slot in m_EnumAttr, from EA_Hp at 0 to EA_DevilHurtSub at 39.
	/// emAttr_Max is 40 and sizes the array, so a new attribute must go before it.
	/// </summary>
	public enum emAttr
	{
		///// 属性
		EA_Hp,                     ///< 血量
		EA_Att,                    ///< 物攻
		EA_LightDef,               ///< 光防
		EA_DarkDef,                ///< 暗防
		EA_LightThrough,           ///< 光穿
		EA_DarkThrough,            ///< 暗穿
		EA_HitOdds,                ///< 命中
		EA_Dodge,                  ///< 闪避
		EA_Sorb,                   ///< 吸收
		EA_Crit,                   ///< 暴击
		EA_CritSub,                ///< 免暴
		EA_CritMultAdd,            ///< 暴击威力
		EA_CritMultSub,            ///< 免暴击威力
		EA_TreatAdd,              ///< 增加治疗
		EA_BeTreatAdd,              ///< 被治疗增加
		EA_HpPer,                     ///< 血量%
		EA_AttPer,                    ///< 物攻%
		EA_LightDefPer,               ///< 光防%
		EA_DarkDefPer,                ///< 暗防%
		EA_LightHurtAdd,              ///< 增加伤害
		EA_DarkHurtAdd,              ///< 增加伤害
		EA_LightHurtSub,              ///< 减免伤害
		EA_DarkHurtSub,              ///< 减免伤害
		EA_FloatRes,               ///< 浮空抗性
		EA_SilenceRes,             ///< 沉默抗性
		EA_DizzyRes,               ///< 眩晕抗性
		EA_PushRes,               ///< 击退抗性
		EA_Block,					///< 格挡
		EA_RealDamage,				///< 真实伤害
		EA_BaseMp,                     ///< 基础气
		EA_HpPassGrowth,           ///< 气血被动
		EA_MpPassGrowth,           ///< 气息被动
		EA_HumanHurtAdd,              ///< 对人类增伤
		EA_BloodHurtAdd,              ///< 对血族增伤
		EA_WolfHurtAdd,              ///< 对狼族增伤
		EA_DevilHurtAdd,              ///< 对恶魔增伤
		EA_HumanHurtSub,              ///< 对人类减伤
		EA_BloodHurtSub,              ///< 对血族减伤
		EA_WolfHurtSub,              ///< 对狼族减伤
		EA_DevilHurtSub,              ///< 对恶魔减伤
		emAttr_Max
	};
	
	
	/// <summary>
	/// These three values come first in the packet and have no emAttr slot.
	/// </summary>
	public int m_MasterLv;
	public int m_NeedTatalLv;
	public int m_Ability;
	
	/// <summary>
	/// Declared in emAttr order, which is also the packet order after the first three values.
	/// </summary>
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
	/// Starts true, and only SetError changes it; this class never calls SetError itself.
	/// </summary>
	public bool m_bError = true;
	
	/// <summary>
	/// Sized by emAttr_Max, so valid indices are 0 to 39. Every slot stays zero until UnSerialize
	/// or AddEnumAttr fills it.
	/// </summary>
	public int[] m_EnumAttr = new int[(int)emAttr.emAttr_Max];
	
	public bool GetError()
	{
		return m_bError;
	}
	
	public void SetError(bool bError)
	{
		m_bError = bError;
	}
	
	/// <summary>
	/// Overwrites the slot rather than adding to it. An index outside 0 to 39 throws
	/// IndexOutOfRangeException.
	/// </summary>
	public void AddEnumAttr(int nType,int nValue)
	{
		m_EnumAttr[nType] = nValue;
	}
	
	/// <summary>
	/// Reads only the array, so it reflects UnSerialize or AddEnumAttr and not later direct changes
	/// to the named fields.
	/// </summary>
	public int GetEnumAttr(int nType)
	{
		return m_EnumAttr[nType];
	}
	
	/// <summary>
	/// The first three ints go only to fields. From m_Hp onward, each value is also copied into the
	/// array slot given by its position among the attributes.
	/// </summary>
	public void UnSerialize(Packet sPack)
	{
		m_MasterLv = sPack.GetInt();
		m_NeedTatalLv = sPack.GetInt();
		m_Ability = sPack.GetInt();
		m_Hp = sPack.GetInt();
		// m_Hp is the fourth int read and lands in slot 0, which is EA_Hp.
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
		AddEnumAttr(12, m_CritMultSub);
		m_TreatAdd = sPack.GetInt();
		AddEnumAttr(13, m_TreatAdd);
		m_BeTreatAdd = sPack.GetInt();
		AddEnumAttr(14, m_BeTreatAdd);
		m_HpPer = sPack.GetInt();
		AddEnumAttr(15, m_HpPer);
		m_AttPer = sPack.GetInt();
		AddEnumAttr(16, m_AttPer);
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
		AddEnumAttr(26, m_PushRes);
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
		// The last read fills slot 39, EA_DevilHurtSub, so exactly forty-three ints are used for
		// each element.
		AddEnumAttr(39,m_DevilHurtSub);
	}

	/// <summary>
	/// Writes the named fields, not m_EnumAttr, so a value set only through AddEnumAttr is not
	/// saved.
	/// </summary>
	public void Serialize(ref Packet sPack)
	{
		sPack.PutInt(m_MasterLv);
		sPack.PutInt(m_NeedTatalLv);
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
		// Stopping here keeps each element at forty-three ints, the same count UnSerialize reads.
		sPack.PutInt(m_DevilHurtSub);
	}
	
}

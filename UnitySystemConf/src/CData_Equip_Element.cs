/*
 * Holds one equipment record: an ID, a type, a potential value and 40 combat attributes, each also
 * mirrored into an array indexed by the nested emAttr enum. UnSerialize reads the 43 ints from a
 * Packet in a fixed order, storing each attribute both in its named field and in m_EnumAttr.
 * Serialize writes the same 43 ints in the same order, so a record written by one and read by the
 * other gives back the same values. The array is not written; UnSerialize refills it. The error
 * flag is not written either, and it starts as true.
 */
using UnityEngine;
using System.Runtime .InteropServices ;

/// <summary>
/// file: CData_Equip
/// </summary>

public class CData_Equip_Element														
{																
	/// <summary>
	/// Returns the flag as last set; a new instance reports true until SetError(false) is called,
	/// and UnSerialize leaves the flag as it is.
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
	/// Sized by emAttr_Max, which is 40 because the enum runs from EA_Hp = 0 to EA_DevilHurtSub =
	/// 39, so valid indices are 0 to 39 and every entry starts at 0. Slot n holds the same value as
	/// the field read in position n + 3 of UnSerialize.
	/// </summary>
	public int[]	m_EnumAttr = new int[ (int)emAttr.emAttr_Max ]; 
	/// <summary>
	/// Overwrites slot nType rather than adding to it; an nType outside 0 to 39 throws
	/// IndexOutOfRangeException.
	/// </summary>
	public void AddEnumAttr(int nType ,int nValue)
	{
		m_EnumAttr[nType] = nValue ;
	}
	/// <summary>
	/// Gives 0 for any attribute not yet read; an index outside 0 to 39 throws
	/// IndexOutOfRangeException.
	/// </summary>
	public int GetEnumAttr(int nType)
	{
		return m_EnumAttr[nType] ;
	}
	
	/// <summary>
	/// This field and the next two have no emAttr slot, so they are reached only by name and never
	/// through m_EnumAttr.
	/// </summary>
	public int	m_EquipID;//装备ID
	public int	m_Type;//类型
	public int	m_Ability;//潜能值
	
	public int	m_Hp;//生命
	public int	m_Att;//攻击
	public int	m_LightDef;//光防
	public int	m_DarkDef;//暗防
	public int	m_LightThrough;//光穿
	public int	m_DarkThrough;//暗穿
	public int	m_HitOdds;//命中
	public int	m_Dodge;//闪避
	public int	m_Sorb;//吸收
	
	public int	m_Crit;//暴击率
	public int	m_CritSub;//暴击抗性系数
	public int	m_CritMultAdd;//暴击倍率加成
	public int	m_CritMultSub;//暴击倍率减免
	
	public int	m_TreatAdd;//治疗效果加成
	public int	m_BeTreatAdd;//被治疗效果加成
	
	public int	m_HpPer;//生命千分比
	public int	m_AttPer;//攻击千分比
	public int	m_LightDefPer;//光防千分比
	public int	m_DarkDefPer;//暗防千分比
	
	public int	m_LightHurtAdd;//光明伤害加成
	public int	m_DarkHurtAdd;//黑暗伤害加成
	public int	m_LightHurtSub;//光明伤害减免
	public int	m_DarkHurtSub;//黑暗伤害减免

	public int	m_FloatRes;//浮空抵抗
	public int	m_SilenceRes;//沉默抵抗
	public int	m_DizzyRes;//晕眩抵抗
	public int	m_PushRes;//击飞抵抗
	
	public int	m_Block;//格挡
	public int	m_RealDamage;//真实伤害
	
	public int	m_BaseMp;//基础怒气

	public int	m_HpPassGrowth;//生命被动成长
	public int	m_MpPassGrowth;//怒气被动成长
	
	public int	m_HumanHurtAdd;//人类伤害加成
	public int	m_BloodHurtAdd;//血裔伤害加成
	public int	m_WolfHurtAdd;//魔狼伤害加成
	public int	m_DevilHurtAdd;//恶魔伤害加成
	
	public int	m_HumanHurtSub;//人类伤害减免
	public int	m_BloodHurtSub;//血裔伤害减免
	public int	m_WolfHurtSub;//魔狼伤害减免
	public int	m_DevilHurtSub;//恶魔伤害减免
	
	/// <summary>
	/// Reads ints strictly in declaration order, and that order must match Serialize and the emAttr
	/// sequence. Inserting or moving a read shifts every later value into the wrong field. Each
	/// attribute is copied into m_EnumAttr right after it is read, so lookups by enum index agree
	/// with the named fields.
	/// </summary>
	public void UnSerialize( Packet sPack )											
	{																
		m_EquipID = sPack.GetInt();
		m_Type = sPack.GetInt ();
		m_Ability = sPack.GetInt ();
		m_Hp = sPack.GetInt ();									AddEnumAttr((int)emAttr.EA_Hp,m_Hp);
		m_Att = sPack.GetInt ();									AddEnumAttr((int)emAttr.EA_Att,m_Att);
		m_LightDef = sPack.GetInt ();							AddEnumAttr((int)emAttr.EA_LightDef,m_LightDef);
		m_DarkDef = sPack.GetInt ();							AddEnumAttr((int)emAttr.EA_DarkDef,m_DarkDef);
		m_LightThrough = sPack.GetInt ();						AddEnumAttr((int)emAttr.EA_LightThrough,m_LightThrough);
		m_DarkThrough = sPack.GetInt ();						AddEnumAttr((int)emAttr.EA_DarkThrough,m_DarkThrough);
		m_HitOdds = sPack.GetInt ();							AddEnumAttr((int)emAttr.EA_HitOdds,m_HitOdds);
		m_Dodge = sPack.GetInt ();								AddEnumAttr((int)emAttr.EA_Dodge,m_Dodge);
		m_Sorb = sPack.GetInt ();								AddEnumAttr((int)emAttr.EA_Sorb,m_Sorb);
		m_Crit = sPack.GetInt ();								AddEnumAttr((int)emAttr.EA_Crit,m_Crit);
		m_CritSub = sPack.GetInt ();							AddEnumAttr((int)emAttr.EA_CritSub,m_CritSub);
		m_CritMultAdd = sPack.GetInt ();							AddEnumAttr((int)emAttr.EA_CritMultAdd,m_CritMultAdd);
		m_CritMultSub = sPack.GetInt ();							AddEnumAttr((int)emAttr.EA_CritMultSub,m_CritMultSub);
		m_TreatAdd = sPack.GetInt ();							AddEnumAttr((int)emAttr.EA_TreatAdd,m_TreatAdd);
		m_BeTreatAdd = sPack.GetInt ();							AddEnumAttr((int)emAttr.EA_BeTreatAdd,m_BeTreatAdd);
		m_HpPer = sPack.GetInt ();								AddEnumAttr((int)emAttr.EA_HpPer,m_HpPer);
		m_AttPer = sPack.GetInt ();								AddEnumAttr((int)emAttr.EA_AttPer,m_AttPer);
		m_LightDefPer = sPack.GetInt ();							AddEnumAttr((int)emAttr.EA_LightDefPer,m_LightDefPer);
		m_DarkDefPer = sPack.GetInt ();							AddEnumAttr((int)emAttr.EA_DarkDefPer,m_DarkDefPer);
		m_LightHurtAdd = sPack.GetInt ();						AddEnumAttr((int)emAttr.EA_LightHurtAdd,m_LightHurtAdd);
		m_DarkHurtAdd = sPack.GetInt ();							AddEnumAttr((int)emAttr.EA_DarkHurtAdd,m_DarkHurtAdd);
		m_LightHurtSub = sPack.GetInt ();						AddEnumAttr((int)emAttr.EA_LightHurtSub,m_LightHurtSub);
		m_DarkHurtSub = sPack.GetInt ();							AddEnumAttr((int)emAttr.EA_DarkHurtSub,m_DarkHurtSub);
		m_FloatRes = sPack.GetInt ();							AddEnumAttr((int)emAttr.EA_FloatRes,m_FloatRes);
		m_SilenceRes = sPack.GetInt ();							AddEnumAttr((int)emAttr.EA_SilenceRes,m_SilenceRes);
		m_DizzyRes = sPack.GetInt ();							AddEnumAttr((int)emAttr.EA_DizzyRes,m_DizzyRes);
		m_PushRes = sPack.GetInt ();							AddEnumAttr((int)emAttr.EA_PushRes,m_PushRes);
		m_Block = sPack.GetInt ();								AddEnumAttr((int)emAttr.EA_Block,m_Block);
		m_RealDamage = sPack.GetInt ();							AddEnumAttr((int)emAttr.EA_RealDamage,m_RealDamage);
		m_BaseMp = sPack.GetInt ();								AddEnumAttr((int)emAttr.EA_BaseMp,m_BaseMp);
		m_HpPassGrowth = sPack.GetInt ();						AddEnumAttr((int)emAttr.EA_HpPassGrowth,m_HpPassGrowth);
		m_MpPassGrowth = sPack.GetInt ();						AddEnumAttr((int)emAttr.EA_MpPassGrowth,m_MpPassGrowth);
		m_HumanHurtAdd = sPack.GetInt ();						AddEnumAttr((int)emAttr.EA_HumanHurtAdd,m_HumanHurtAdd);
		m_BloodHurtAdd = sPack.GetInt ();						AddEnumAttr((int)emAttr.EA_BloodHurtAdd,m_BloodHurtAdd);
		m_WolfHurtAdd = sPack.GetInt ();							AddEnumAttr((int)emAttr.EA_WolfHurtAdd,m_WolfHurtAdd);
		m_DevilHurtAdd = sPack.GetInt ();						AddEnumAttr((int)emAttr.EA_DevilHurtAdd,m_DevilHurtAdd);
		m_HumanHurtSub = sPack.GetInt ();						AddEnumAttr((int)emAttr.EA_HumanHurtSub,m_HumanHurtSub);
		m_BloodHurtSub = sPack.GetInt ();						AddEnumAttr((int)emAttr.EA_BloodHurtSub,m_BloodHurtSub);
		m_WolfHurtSub = sPack.GetInt ();							AddEnumAttr((int)emAttr.EA_WolfHurtSub,m_WolfHurtSub);
		m_DevilHurtSub = sPack.GetInt ();						AddEnumAttr((int)emAttr.EA_DevilHurtSub,m_DevilHurtSub);
	}															
	/// <summary>
	/// Writes the three header ints and then the 40 attributes in the same order UnSerialize reads
	/// them. m_EnumAttr and m_bError are not written, so the reader rebuilds the array and keeps
	/// its own error flag.
	/// </summary>
	public void Serialize(ref Packet sPack)											
	{
		sPack.PutInt(m_EquipID);
		sPack.PutInt (m_Type);
		sPack.PutInt (m_Ability);
		sPack.PutInt (m_Hp);					
		sPack.PutInt (m_Att);					
		sPack.PutInt (m_LightDef);					
		sPack.PutInt (m_DarkDef);					
		sPack.PutInt (m_LightThrough);					
		sPack.PutInt (m_DarkThrough);					
		sPack.PutInt (m_HitOdds);					
		sPack.PutInt (m_Dodge);					
		sPack.PutInt (m_Sorb);					
		sPack.PutInt (m_Crit);					
		sPack.PutInt (m_CritSub);					
		sPack.PutInt (m_CritMultAdd);					
		sPack.PutInt (m_CritMultSub);					
		sPack.PutInt (m_TreatAdd);					
		sPack.PutInt (m_BeTreatAdd);					
		sPack.PutInt (m_HpPer);					
		sPack.PutInt (m_AttPer);					
		sPack.PutInt (m_LightDefPer);					
		sPack.PutInt (m_DarkDefPer);					
		sPack.PutInt (m_LightHurtAdd);					
		sPack.PutInt (m_DarkHurtAdd);					
		sPack.PutInt (m_LightHurtSub);					
		sPack.PutInt (m_DarkHurtSub);					
		sPack.PutInt (m_FloatRes);					
		sPack.PutInt (m_SilenceRes);					
		sPack.PutInt (m_DizzyRes);					
		sPack.PutInt (m_PushRes);					
		sPack.PutInt (m_Block);					
		sPack.PutInt (m_RealDamage);					
		sPack.PutInt (m_BaseMp);					
		sPack.PutInt (m_HpPassGrowth);					
		sPack.PutInt (m_MpPassGrowth);					
		sPack.PutInt (m_HumanHurtAdd);					
		sPack.PutInt (m_BloodHurtAdd);					
		sPack.PutInt (m_WolfHurtAdd);					
		sPack.PutInt (m_DevilHurtAdd);					
		sPack.PutInt (m_HumanHurtSub);					
		sPack.PutInt (m_BloodHurtSub);					
		sPack.PutInt (m_WolfHurtSub);					
		sPack.PutInt (m_DevilHurtSub);					
		
	}															

	/// <summary>
	/// Starts true; the value is kept in memory only and is not part of the packet.
	/// </summary>
	public bool m_bError = true	; 
	
	/// <summary>
	/// The position of each member is both its m_EnumAttr index and its place in the packet after
	/// the three header ints. A new attribute must go before emAttr_Max, which sizes the array, and
	/// must be read and written at the matching position.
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

}

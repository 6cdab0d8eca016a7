/*
 * Holds one row of hero and skill advancement configuration: identifiers, prerequisite and cost
 * columns, and forty combat attribute values. UnSerialize reads every field from a Packet in a
 * fixed order. For each attribute, it stores the value in its named field and also copies it into
 * m_EnumAttr at its emAttr slot, so callers can fetch any attribute by index through GetEnumAttr.
 * Serialize writes the same fields in the same order, but only from the named fields, so the two
 * methods must be changed together. m_bError starts true until a caller sets it with SetError.
 */
using System;

public class CData_HeroCheats_Element
{
	/// <summary>
	/// Each member is the slot index in m_EnumAttr for the field of matching name. UnSerialize maps
	/// each slot explicitly, so a slot's position here does not set the wire order. Inserting a
	/// member still shifts the index of every member after it.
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

		/// <summary>
		/// Not an attribute. Its value is 40, counting the members above, and it sizes m_EnumAttr,
		/// so it must stay the last member.
		/// </summary>
		emAttr_Max,
	};
	
	public int                m_HeroId;	
	public int				m_SkillType;			//0 英雄进阶  1主角减伤天赋   2主角加攻天赋    3技能进阶
	public int				m_HeroType;				//技能天赋类型1勇猛2智慧 3灵动 4热情 5坚毅 6慵懒
	public String			m_SkillPicture;			//天赋图标名
	//media/Texture/TalentSkin/talent_03.png

	public int				m_ProgressId;			//进阶Id， 英雄为不同英雄ID， 技能为技能ID

	public int				m_SkillLvLimited;		//技能上限，英雄为英雄上限，和品阶配合使用
	public int				m_BeforeSkill;			//前置技能Id ， 进阶为不同物品ID，策划慵懒需要前置消耗技能点数

	public int				m_BeforeSkilllv;			//前置技能等级
	public int				m_CheatsOderLv;			//升阶顺序表id
	
	public int				m_SkillItemID;			//消耗的物品类型 1 金币 2 铜钱 3兑换点数 20000以上为物品
	public int				m_SkillItemNum;			//消耗物品个数
	
	
	public int				m_SkillItemNumAdd;			//消耗物品
															// 进阶--公式 消耗线性 g = a (lv-q)
															// a 消耗成长 lv 当前等级加1 
	
	public int				m_SkillItemID2;			//消耗的物品类型 1 金币 2 铜钱 3兑换点数 20000以上为物品
	public int				m_SkillItemNum2;			//消耗物品
	
	
	public int				m_SkillItemNumAdd2;			//消耗物品
															// 进阶--公式 消耗线性 g = a (lv-q)
															// a 消耗成长 lv 当前等级加1 
	
	public int				m_Money;				//消耗物品 物品 1 金币 2 铜钱 3兑换点数 20000以上为物品
	public int				m_MoneyAdd;				//消耗物品 进阶--公式 消耗线性 g = a (lv-q) 
															//a 消耗成长 lv 当前等级加1 	
													
	public int				m_Ability;				//增加战力
	
	
	
	public int				m_Hp;					//生命值	
	public int				m_Att;					//攻击值			
	public int				m_LightDef;				//光防值
	public int				m_DarkDef;				//暗防值
	
	public int				m_LightThrough;			//光穿	
	public int				m_DarkThrough;			//暗穿	
	public int				m_HitOdds;				//命中概率		
	public int				m_Dodge;				//闪避概率
	
	public int				m_Sorb;					//吸血比例
															//每点吸血增加2%, 最高50%
	public int				m_Crit;					//暴伤概率
	
	public int				m_CritSub;				//抵挡暴击概率	
	public int				m_CritMultAdd;			//暴击伤害系数	
	public int				m_CritMultSub;			//抵挡暴击伤害
															//一次暴击伤害抵挡10%
															
	public int				m_TreatAdd;				//治疗加成比例
	public int				m_BeTreatAdd;			//被治疗加成比例
	public int				m_HpPer;				//生命比例加成
	
	public int				m_AttPer;				//攻击比例加成
	public int				m_LightDefPer;			//光防比例加成
	public int				m_DarkDefPer;			//暗防比列加成
	public int				m_LightHurtAdd;			//光伤加成
	public int				m_DarkHurtAdd;			//暗伤加成
	public int				m_LightHurtSub;			//光伤减成
	public int				m_DarkHurtSub;			//暗伤减成
	public int				m_FloatRes;				//浮空抵抗
	public int				m_SilenceRes;			//沉默状态抵抗
	public int				m_DizzyRes;				//眩晕状态抵抗
	public int				m_PushRes;				//击退状态抵抗
	public int				m_Block;				//格挡概率
	public int				m_RealDamage;			//真实伤害比例
	
	public int				m_BaseMp;				//出战默认携带mp
	
	public int				m_HpPassGrowth;			//穿越每次HP升级额外获得
	public int				m_MpPassGrowth;			//穿越每次Mp升级额外获得
	
	public int				m_HumanHurtAdd;			//对人种伤害影响
	public int				m_BloodHurtAdd;			//对血族伤害影响
	public int				m_WolfHurtAdd;			//对兽人伤害影响
	public int				m_DevilHurtAdd;			//对魔族伤害影响

	public int				m_HumanHurtSub;			//来自人种伤害影响
	public int				m_BloodHurtSub;			//来自血族伤害影响
	public int				m_WolfHurtSub;			//来自兽人伤害影响
	public int				m_DevilHurtSub;			//来自魔族伤害影响	
	
	//新增属性需要注意顺序
	public int[]				m_EnumAttr = new int[(int)emAttr.emAttr_Max];		//所有属性集
	/// <summary>
	/// Starts true, so an element made by the constructor alone reports an error until
	/// SetError(false) is called.
	/// </summary>
	public bool m_bError = true;

    public CData_HeroCheats_Element()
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
	/// Overwrites the slot nType rather than adding to it. nType must lie in 0 to emAttr_Max - 1,
	/// or the array access throws IndexOutOfRangeException.
	/// </summary>
	public void AddEnumAttr(int nType, int nValue)
	{
		m_EnumAttr[nType] = nValue;
	}
	
	/// <summary>
	/// Returns 0 for a slot that UnSerialize has not filled. An index outside the array throws,
	/// with the same bounds as AddEnumAttr.
	/// </summary>
	public int GetEnumAttr(int nType)
	{
		return m_EnumAttr[nType];
	}
	
	
	
	/// <summary>
	/// Reads exactly what Serialize writes, in the same order: three ints, one string, fourteen
	/// more ints, then the forty attribute ints. Nothing here marks field boundaries, so any
	/// mismatch with the writer misaligns every value read after it.
	/// </summary>
	public void UnSerialize(Packet sPack)
	{
		m_HeroId = sPack.GetInt();
		
			m_SkillType = sPack.GetInt();

			m_HeroType = sPack.GetInt();

			// The only string in the record, read in fourth position. Serialize writes it with
			// PutStringNoZeroEnd at the same place, so the two calls must stay paired.
			m_SkillPicture = sPack.GetString();
			//media/Texture/TalentSkin/talent_03.png"[ID]_icon"

			m_ProgressId = sPack.GetInt();

			m_SkillLvLimited = sPack.GetInt();

			m_BeforeSkill = sPack.GetInt();

		m_BeforeSkilllv = sPack.GetInt();	
		
			m_CheatsOderLv = sPack.GetInt();

			m_SkillItemID = sPack.GetInt();

			m_SkillItemNum = sPack.GetInt();

			m_SkillItemNumAdd = sPack.GetInt();

			m_SkillItemID2 = sPack.GetInt();

			m_SkillItemNum2 = sPack.GetInt();

			m_SkillItemNumAdd2 = sPack.GetInt();

			m_Money = sPack.GetInt();

			m_MoneyAdd = sPack.GetInt();

			m_Ability = sPack.GetInt();
		
			
			
			//生命值
			m_Hp = sPack.GetInt();				
			// From here on, each attribute is stored twice: in its named field and in m_EnumAttr
			// at its emAttr slot. A new attribute needs a read here, an enum member, and a write
			// in Serialize at the matching position.
			AddEnumAttr((int)emAttr.EA_Hp, m_Hp);
			
			//攻击值			
			m_Att = sPack.GetInt();				
			AddEnumAttr((int)emAttr.EA_Att, m_Att);
			
			//光防值
			m_LightDef = sPack.GetInt();		
			AddEnumAttr((int)emAttr.EA_LightDef, m_LightDef);
			
			//暗防值
			m_DarkDef = sPack.GetInt();			
			AddEnumAttr((int)emAttr.EA_DarkDef, m_DarkDef);
			
			//光穿
			m_LightThrough = sPack.GetInt();
			AddEnumAttr((int)emAttr.EA_LightThrough, m_LightThrough);
						
			//暗穿	
			m_DarkThrough = sPack.GetInt();		
			AddEnumAttr((int)emAttr.EA_DarkThrough, m_DarkThrough);
			
			//命中概率		
			m_HitOdds = sPack.GetInt();        	
			AddEnumAttr((int)emAttr.EA_HitOdds, m_HitOdds);
			
			//闪避概率
			m_Dodge = sPack.GetInt();			
			AddEnumAttr((int)emAttr.EA_Dodge, m_Dodge);
			
			//吸血比例
			//每点吸血增加2%, 最高50%
			m_Sorb = sPack.GetInt();			
			AddEnumAttr((int)emAttr.EA_Sorb, m_Sorb);
			
			
			// The slot is chosen by EA_Crit, not by reading position. Crit chance stays between
			// lifesteal and crit resistance on the wire.
			m_Crit = sPack.GetInt();			
			AddEnumAttr((int)emAttr.EA_Crit, m_Crit);
			
			
			//抵挡暴击概率	
			m_CritSub = sPack.GetInt();			
			AddEnumAttr((int)emAttr.EA_CritSub, m_CritSub);
			
			
			//暴击伤害系数	
			m_CritMultAdd = sPack.GetInt();		
			AddEnumAttr((int)emAttr.EA_CritMultAdd, m_CritMultAdd);
			
			//抵挡暴击伤害
			//一次暴击伤害抵挡10%
			m_CritMultSub = sPack.GetInt();		
			AddEnumAttr((int)emAttr.EA_CritMultSub, m_CritMultSub);
			
			//治疗加成比例
			m_TreatAdd = sPack.GetInt();	 		
			AddEnumAttr((int)emAttr.EA_TreatAdd, m_TreatAdd);
			
			// Read right after the heal bonus and before the percentage block, mirroring the
			// PutInt order in Serialize.
			m_BeTreatAdd = sPack.GetInt();		
			AddEnumAttr((int)emAttr.EA_BeTreatAdd, m_BeTreatAdd);
			
			
			//比例加成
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
			
			
			//浮空抵抗
			m_FloatRes = sPack.GetInt();		
			AddEnumAttr((int)emAttr.EA_FloatRes, m_FloatRes);
			
			//沉默状态抵抗
			m_SilenceRes = sPack.GetInt();		
			AddEnumAttr((int)emAttr.EA_SilenceRes, m_SilenceRes);
			
			//眩晕状态抵抗
			m_DizzyRes = sPack.GetInt();		
			AddEnumAttr((int)emAttr.EA_DizzyRes, m_DizzyRes);
			
			//击退状态抵抗
			m_PushRes = sPack.GetInt();			
			AddEnumAttr((int)emAttr.EA_PushRes, m_PushRes);
			
			//格挡概率
			m_Block = sPack.GetInt();			
			AddEnumAttr((int)emAttr.EA_Block, m_Block);
			
			
			//真实伤害比例
			m_RealDamage = sPack.GetInt();		
			AddEnumAttr((int)emAttr.EA_RealDamage, m_RealDamage);
			
			//出战默认携带mp
			m_BaseMp = sPack.GetInt();			
			AddEnumAttr((int)emAttr.EA_BaseMp, m_BaseMp);
			
			//穿越每次HP升级额外获得
			m_HpPassGrowth = sPack.GetInt();	
			AddEnumAttr((int)emAttr.EA_HpPassGrowth, m_HpPassGrowth);
			
			//穿越每次Mp升级额外获得
			m_MpPassGrowth = sPack.GetInt();	
			AddEnumAttr((int)emAttr.EA_MpPassGrowth, m_MpPassGrowth);
			
			
			
			
			//对人种伤害影响
			m_HumanHurtAdd = sPack.GetInt();	
			// The eight race-specific values come last on the wire and fill the last eight enum
			// slots, 32 to 39.
			AddEnumAttr((int)emAttr.EA_HumanHurtAdd, m_HumanHurtAdd);
			
			//对血族伤害影响
			m_BloodHurtAdd = sPack.GetInt();	
			AddEnumAttr((int)emAttr.EA_BloodHurtAdd, m_BloodHurtAdd);
			
			//对兽人伤害影响
			m_WolfHurtAdd = sPack.GetInt();	
			AddEnumAttr((int)emAttr.EA_WolfHurtAdd, m_WolfHurtAdd);
			
			//对魔族伤害影响
			m_DevilHurtAdd = sPack.GetInt();	
			AddEnumAttr((int)emAttr.EA_DevilHurtAdd, m_DevilHurtAdd);
			
			
			//来自人种伤害影响
			m_HumanHurtSub = sPack.GetInt();	
			AddEnumAttr((int)emAttr.EA_HumanHurtSub, m_HumanHurtSub);
			
			//来自血族伤害影响
			m_BloodHurtSub = sPack.GetInt();	
			AddEnumAttr((int)emAttr.EA_BloodHurtSub, m_BloodHurtSub);
			
			//来自兽人伤害影响
			m_WolfHurtSub = sPack.GetInt();	
			AddEnumAttr((int)emAttr.EA_WolfHurtSub, m_WolfHurtSub);
			
			//来自魔族伤害影响
			m_DevilHurtSub = sPack.GetInt();	
			AddEnumAttr((int)emAttr.EA_DevilHurtSub, m_DevilHurtSub);		
			
		
	}
	
	
	
	
	/// <summary>
	/// Writes only the named fields and never m_EnumAttr, because UnSerialize rebuilds that array
	/// from the same values. A value set only through AddEnumAttr is therefore not written.
	/// </summary>
	public void Serialize(ref Packet sPack)
	{
		sPack.PutInt(m_HeroId);
		
			sPack.PutInt(m_SkillType);

			sPack.PutInt(m_HeroType);

			// Paired with GetString in UnSerialize. Changing either encoding shifts every field
			// read after it.
			sPack.PutStringNoZeroEnd(m_SkillPicture);

			sPack.PutInt(m_ProgressId);

			sPack.PutInt(m_SkillLvLimited);

			sPack.PutInt(m_BeforeSkill);
			
			sPack.PutInt(m_BeforeSkilllv);

			sPack.PutInt(m_CheatsOderLv);

			sPack.PutInt(m_SkillItemID);

			sPack.PutInt(m_SkillItemNum);

			sPack.PutInt(m_SkillItemNumAdd);

			sPack.PutInt(m_SkillItemID2);

			sPack.PutInt(m_SkillItemNum2);

			sPack.PutInt(m_SkillItemNumAdd2);

			sPack.PutInt(m_Money);

			sPack.PutInt(m_MoneyAdd);

			// The header ends here. The forty attribute ints follow, in the order UnSerialize
			// reads them.
			sPack.PutInt(m_Ability);
		
			
			
			//生命值
			sPack.PutInt(m_Hp);				
			
			//攻击值			
			sPack.PutInt(m_Att);				
			
			//光防值
			sPack.PutInt(m_LightDef);		

			//暗防值
			sPack.PutInt(m_DarkDef);		
			
			//光穿
			sPack.PutInt(m_LightThrough);
						
			//暗穿	
			sPack.PutInt(m_DarkThrough);		
			
			//命中概率		
			sPack.PutInt(m_HitOdds);			
			
			//闪避概率
			sPack.PutInt(m_Dodge);			
			
			//吸血比例
			//每点吸血增加2%, 最高50%
			sPack.PutInt(m_Sorb);			

			
			// Moving this write, or any attribute write, shifts every later attribute when the
			// packet is read back.
			sPack.PutInt(m_Crit);			
			
			
			//抵挡暴击概率	
			sPack.PutInt(m_CritSub);			
			
			
			//暴击伤害系数	
			sPack.PutInt(m_CritMultAdd);		
			
			//抵挡暴击伤害
			//一次暴击伤害抵挡10%
			sPack.PutInt(m_CritMultSub);		
			
			//治疗加成比例
			sPack.PutInt(m_TreatAdd);	 		
			
			sPack.PutInt(m_BeTreatAdd);		
			

			//比例加成
			sPack.PutInt(m_HpPer);			
			
			// The percentage and light/dark damage values follow the same order as the EA_HpPer to
			// EA_DarkHurtSub enum run.
			sPack.PutInt(m_AttPer);			
			
			sPack.PutInt(m_LightDefPer);		
			
			sPack.PutInt(m_DarkDefPer);		
		
			sPack.PutInt(m_LightHurtAdd);	
			
			sPack.PutInt(m_DarkHurtAdd);		
			
			sPack.PutInt(m_LightHurtSub);	
			
			sPack.PutInt(m_DarkHurtSub);		
			
			
			//浮空抵抗
			sPack.PutInt(m_FloatRes);		
			
			//沉默状态抵抗
			sPack.PutInt(m_SilenceRes);		
			
			//眩晕状态抵抗
			sPack.PutInt(m_DizzyRes);		
			
			//击退状态抵抗
			sPack.PutInt(m_PushRes);			
			
			//格挡概率
			sPack.PutInt(m_Block);			
			
			
			//真实伤害比例
			sPack.PutInt(m_RealDamage);		
			
			//出战默认携带mp
			sPack.PutInt(m_BaseMp);			
			
			//穿越每次HP升级额外获得
			sPack.PutInt(m_HpPassGrowth);	
			
			//穿越每次Mp升级额外获得
			sPack.PutInt(m_MpPassGrowth);	
			
			
			
			
			//对人种伤害影响
			sPack.PutInt(m_HumanHurtAdd);	
			
			//对血族伤害影响
			sPack.PutInt(m_BloodHurtAdd);	
			
			//对兽人伤害影响
			sPack.PutInt(m_WolfHurtAdd);	
			
			//对魔族伤害影响
			sPack.PutInt(m_DevilHurtAdd);	
			
			
			//来自人种伤害影响
			sPack.PutInt(m_HumanHurtSub);	
			
			//来自血族伤害影响
			sPack.PutInt(m_BloodHurtSub);
			
			//来自兽人伤害影响
			sPack.PutInt(m_WolfHurtSub);	
			
			//来自魔族伤害影响
			sPack.PutInt(m_DevilHurtSub);		
		
	}
	
	
}

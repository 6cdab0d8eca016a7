/*
 * Holds one union skill row together with a fixed ten-slot attribute array indexed by emAttr.
 * UnSerialize reads the fields in order and copies each of the ten stat fields into m_EnumAttr at
 * its emAttr index, so GetEnumAttr can look a stat up by number. Serialize writes the named fields
 * in the same order but not the array, which is rebuilt on the next read.
 */
using UnityEngine;

public class CData_UnionSkill_Element
{
    /// <summary>
    /// Values 0 to 9 are the slots of m_EnumAttr, and emAttr_Max equals the array length.
    /// </summary>
    public enum emAttr
    {
		EA_Hp = 0,
		EA_Att = 1,
		EA_LightDef = 2,	// 光防
		EA_DarkDef = 3,	// 暗防
		EA_LightThrough = 4,	// 穿光防
		EA_DarkThrough = 5,	// 穿暗防
		EA_HitOdds = 6,	// 命中
		EA_Dodge = 7,	// 闪避
		EA_Crit = 8,	// 暴击
		EA_CritSub = 9,	// 抗暴击
		emAttr_Max = 10,
    };

    /// <summary>
    /// Holds the stat values by emAttr index. AddEnumAttr overwrites a slot rather than adding to
    /// it, and an index outside 0 to 9 throws IndexOutOfRangeException in both accessors.
    /// </summary>
    public int[] m_EnumAttr = new int[10];
    public void AddEnumAttr(int nType, int nValue)
    {
        m_EnumAttr[nType] = nValue;
    }

    public int GetEnumAttr(int nType)
    {
        return m_EnumAttr[nType];
    }

    public int    m_type;	// 种类
    public int    m_lv;	// 序号
    public string m_pic;	// 大图标
    public string m_name;	// 技能名称
    public string m_des;	// 技能描述
    public int    m_sacred_lv;	// 祭坛等级
    public int    m_item1_id;	// (升级)材料1
    public int    m_item1_count;	// (升级)材料1个数
    public int    m_item2_id;	// (升级)材料2
    public int    m_item2_count;	// (升级)材料2个数
    public int    m_ability;	// 属性值
    public int    m_Hp;
    public int    m_Att;
    public int    m_LightDef;	// 光防
    public int    m_DarkDef;	// 暗防
    public int    m_LightThrough;	// 穿光防
    public int    m_DarkThrough;	// 穿暗防
    public int    m_HitOdds;	// 命中
    public int    m_Dodge;	// 闪避
    public int    m_Crit;	// 暴击
    public int    m_CritSub;	// 抗暴击

	public bool m_bError = true;
	public bool GetError() { return m_bError; }
	public void SetError(bool bError) { m_bError = bError; }

	public void UnSerialize( Packet sPack )
	{
		m_type = sPack.GetInt();
		m_lv = sPack.GetInt();
		m_pic = sPack.GetString();
		m_name = sPack.GetString();
		// The stored name is the result of CLanguage.getLanStr, not the raw packet text, so
		// Serialize writes the converted name. m_des is kept as read.
		m_name = CLanguage.getLanStr(m_name);
		m_des = sPack.GetString();
		m_sacred_lv = sPack.GetInt();
		m_item1_id = sPack.GetInt();
		m_item1_count = sPack.GetInt();
		m_item2_id = sPack.GetInt();
		m_item2_count = sPack.GetInt();
		m_ability = sPack.GetInt();
		// Each stat is mirrored into m_EnumAttr at the index matching its emAttr value. For
		// example, m_Crit goes to slot 8, so GetEnumAttr(8) returns it.
		m_Hp = sPack.GetInt();AddEnumAttr(0,m_Hp);
		m_Att = sPack.GetInt();AddEnumAttr(1,m_Att);
		m_LightDef = sPack.GetInt();AddEnumAttr(2,m_LightDef);
		m_DarkDef = sPack.GetInt();AddEnumAttr(3,m_DarkDef);
		m_LightThrough = sPack.GetInt();AddEnumAttr(4,m_LightThrough);
		m_DarkThrough = sPack.GetInt();AddEnumAttr(5,m_DarkThrough);
		m_HitOdds = sPack.GetInt();AddEnumAttr(6,m_HitOdds);
		m_Dodge = sPack.GetInt();AddEnumAttr(7,m_Dodge);
		m_Crit = sPack.GetInt();AddEnumAttr(8,m_Crit);
		m_CritSub = sPack.GetInt();AddEnumAttr(9,m_CritSub);
	}
	 
	
	public void Serialize( ref Packet sPack )
	{
		sPack.PutInt(m_type);
		sPack.PutInt(m_lv);
		sPack.PutStringNoZeroEnd(m_pic);
		sPack.PutStringNoZeroEnd(m_name);
		sPack.PutStringNoZeroEnd(m_des);
		sPack.PutInt(m_sacred_lv);
		sPack.PutInt(m_item1_id);
		sPack.PutInt(m_item1_count);
		sPack.PutInt(m_item2_id);
		sPack.PutInt(m_item2_count);
		sPack.PutInt(m_ability);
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
	}

	 
	
}

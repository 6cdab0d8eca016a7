/*
 * Loads a table of unlock requirements and attribute bonuses and keeps it in one shared instance,
 * keyed first by hero id and then by level. Rows come from one of two sources. A text table is
 * parsed column by column in LoadData(string); a binary packet is read as fixed 49-int records by
 * the element's UnSerialize. Both paths end in _addItem, which rejects a repeated hero id and
 * level pair. Each element holds its 40 bonuses twice, as named fields and in m_EnumAttr indexed
 * by emAttr; the field order must match across UnSerialize, Serialize and the text parser.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
//================================================
public class CData_HeroCheatsOder_Element
{
	/// <summary>
	/// Each value is an index into m_EnumAttr, and the numbering follows the exact order in which
	/// UnSerialize and the text parser read the bonus columns. A new attribute has to go before
	/// emAttr_Max so the array grows with it.
	/// </summary>
	public enum emAttr
	{
		EA_Hp = 0,        // 血量
		EA_Att = 1,        // 攻击
		EA_LightDef = 2,        // 魔防
		EA_DarkDef = 3,        // 物防
		EA_LightThrough = 4,        // 魔穿
		EA_DarkThrough = 5,        // 物穿
		EA_HitOdds = 6,        // 命中
		EA_Dodge = 7,        // 闪避
		EA_Sorb = 8,        // 吸血
		EA_Crit = 9,        // 暴击
		EA_CritSub = 10,        // 抗暴
		EA_CritMultAdd = 11,        // 暴击伤害
		EA_CritMultSub = 12,        // 抗暴伤害
		EA_TreatAdd = 13,        // 治疗效果
		EA_BeTreatAdd = 14,        // 被治疗效果
		EA_HpPer = 15,        // 生命增加
		EA_AttPer = 16,        // 攻击增加
		EA_LightDefPer = 17,        // 魔防增加
		EA_DarkDefPer = 18,        // 物防增加
		EA_LightHurtAdd = 19,        // 魔伤
		EA_DarkHurtAdd = 20,        // 物伤
		EA_LightHurtSub = 21,        // 魔免
		EA_DarkHurtSub = 22,        // 物免
		EA_FloatRes = 23,        // 浮空抗性
		EA_SilenceRes = 24,        // 沉默抗性
		EA_DizzyRes = 25,        // 眩晕抗性
		EA_PushRes = 26,        // 击退抗性
        EA_Block = 27,        // 格挡
        EA_RealDamage = 28,        // 真实伤害
        EA_BaseMp = 29,        // 初始魔法
        EA_HpPassGrowth = 30,        // 血量增加
        EA_MpPassGrowth = 31,        // 魔法增加
        EA_HumanHurtAdd = 32,        // 人类伤害加成
        EA_BloodHurtAdd = 33,        // 血族伤害加成
        EA_WolfHurtAdd = 34,        // 兽族伤害加成
        EA_DevilHurtAdd = 35,        // 恶魔伤害加成
        EA_HumanHurtSub = 36,        // 人类伤害减少
        EA_BloodHurtSub = 37,        // 血族伤害减少
        EA_WolfHurtSub = 38,        // 兽族伤害减少
        EA_DevilHurtSub = 39,        // 恶魔伤害减少
     	/// <summary>
     	/// Not an attribute: its value, 40, is the count of entries above and sets the length of
     	/// m_EnumAttr, so valid indexes run from 0 to 39.
     	/// </summary>
     	emAttr_Max
	}
	/// <summary>
	/// The nine fields from m_HeroId to m_Ability are read and written before any bonus field and
	/// have no emAttr slot. m_HeroId and m_CheatsOderLv together form the lookup key in the table
	/// class.
	/// </summary>
	public int m_HeroId;        //竞技场英雄ID
	public int m_CheatsOderLv;        //战术指令等级
	public int m_NeedLv;        //解锁需要的英雄等级
	public int m_OderItemID;        //解锁条件道具1
	public int m_OderItemNum;        //解锁条件道具1数量
	public int m_OderItemID2;        //解锁条件道具2
	public int m_OderItemNum2;        //解锁条件道具2数量
	public int m_Money;        //解锁条件金币
	public int m_Ability;        //解锁显示战力
	/// <summary>
	/// m_Hp through m_DevilHurtSub match emAttr one for one and in the same order. Whenever a
	/// loader sets one of them, it also copies the value into m_EnumAttr at the matching index.
	/// </summary>
	public int m_Hp;        //血量加成
	public int m_Att;        //攻击加成
	public int m_LightDef;        //魔防加成
	public int m_DarkDef;        //物防加成
	public int m_LightThrough;        //魔穿加成
	public int m_DarkThrough;        //物穿加成
	public int m_HitOdds;        //命中加成
	public int m_Dodge;        //闪避加成
	public int m_Sorb;        //吸血加成
	public int m_Crit;        //暴击加成
	public int m_CritSub;        //抗暴加成
	public int m_CritMultAdd;        //暴击伤害加成
	public int m_CritMultSub;        //抗暴伤害加成
	public int m_TreatAdd;        //治疗效果加成
	public int m_BeTreatAdd;        //被治疗效果加成
	public int m_HpPer;        //生命增加比例加成
	public int m_AttPer;        //攻击增加比例加成
	public int m_LightDefPer;        //魔防增加比例加成
	public int m_DarkDefPer;        //物防增加比例加成
	public int m_LightHurtAdd;        //魔伤加成
	public int m_DarkHurtAdd;        //物伤加成
	public int m_LightHurtSub;        //魔免加成
	public int m_DarkHurtSub;        //物免加成
	public int m_FloatRes;        //浮空抗性加成
	public int m_SilenceRes;        //沉默抗性加成
	public int m_DizzyRes;        //眩晕抗性加成
	public int m_PushRes;        //击退抗性加成
	public int m_Block;        //格挡加成
	public int m_RealDamage;        //真实伤害加成
	public int m_BaseMp;        //基础魔法值加成
	public int m_HpPassGrowth;        //生命成长加成
	public int m_MpPassGrowth;        //魔法值成长加成
    public int m_HumanHurtAdd;        //人类伤害加成
    public int m_BloodHurtAdd;        //血族伤害加成
    public int m_WolfHurtAdd;        //兽族伤害加成
    public int m_DevilHurtAdd;        //恶魔伤害加成
    public int m_HumanHurtSub;        //人类伤害减少
    public int m_BloodHurtSub;        //血族伤害减少
    public int m_WolfHurtSub;        //兽族伤害减少
    public int m_DevilHurtSub;        //恶魔伤害减少

	/// <summary>
	/// Starts true, so a freshly built element counts as an error. Both loaders clear it before
	/// filling the element, while the lookup miss in GetValue_ByHeroIdAndCheatsOderLv returns a new
	/// element with it still true.
	/// </summary>
	public bool m_bError = true;
	/// <summary>
	/// Holds the same bonus values as the named fields, indexed by emAttr. It is not written by
	/// Serialize and is rebuilt by UnSerialize, so after setting a named field by hand the array
	/// only agrees if AddEnumAttr is also called.
	/// </summary>
	public int[]	m_EnumAttr = new int[(int)emAttr.emAttr_Max];

    
    /// <summary>
    /// Leaves every int at zero, m_bError at true and m_EnumAttr as 40 zeros.
    /// </summary>
    public CData_HeroCheatsOder_Element() 
    {
    }

    //获取错误
    public bool GetError()
    {
        return m_bError;
    }
    public void SetError(bool bError)
    {
        m_bError = bError;
    }
    /// <summary>
    /// Overwrites the slot rather than adding to it: calling it with 5 and then 7 for the same type
    /// leaves 7. An nType outside 0 to 39 throws IndexOutOfRangeException.
    /// </summary>
    public void AddEnumAttr(int nType, int nValue)
    {
        m_EnumAttr[nType] = nValue;
    }
    /// <summary>
    /// Reads the mirror array, not the named fields, so it returns 0 for a bonus that was only set
    /// through its field.
    /// </summary>
    public int GetEnumAttr(int nType)
    {
        return m_EnumAttr[nType];
    }

    /// <summary>
    /// Reads 49 ints in a fixed order: the nine requirement values, then the 40 bonuses in emAttr
    /// order, filling each bonus field and its m_EnumAttr slot. The packet carries no field names,
    /// so this order must match Serialize exactly; one int out of place shifts every later value
    /// into the wrong field.
    /// </summary>
    public void UnSerialize(Packet sPack)
    {
        m_HeroId = sPack.GetInt();
        m_CheatsOderLv = sPack.GetInt();
        m_NeedLv = sPack.GetInt();
        m_OderItemID = sPack.GetInt();
        m_OderItemNum = sPack.GetInt();
        m_OderItemID2 = sPack.GetInt();
        m_OderItemNum2 = sPack.GetInt();
        m_Money = sPack.GetInt();
        m_Ability = sPack.GetInt();
        m_Hp = sPack.GetInt();
        // From here each bonus is also mirrored into m_EnumAttr at its emAttr index.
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
    /// <summary>
    /// Writes the same 49 ints in the same order UnSerialize reads them. m_bError and m_EnumAttr
    /// are not written; UnSerialize rebuilds the array from the bonus values on the way back in.
    /// </summary>
    public void Serialize(ref Packet sPack)
    {
        sPack.PutInt( m_HeroId);
        sPack.PutInt( m_CheatsOderLv);
        sPack.PutInt( m_NeedLv);
        sPack.PutInt( m_OderItemID);
        sPack.PutInt( m_OderItemNum);
        sPack.PutInt( m_OderItemID2);
        sPack.PutInt( m_OderItemNum2);
        sPack.PutInt( m_Money);
        sPack.PutInt( m_Ability);
        sPack.PutInt( m_Hp);
        sPack.PutInt( m_Att);
        sPack.PutInt( m_LightDef);
        sPack.PutInt( m_DarkDef);
        sPack.PutInt( m_LightThrough);
        sPack.PutInt( m_DarkThrough);
        sPack.PutInt( m_HitOdds);
        sPack.PutInt( m_Dodge);
        sPack.PutInt( m_Sorb);
        sPack.PutInt( m_Crit);
        sPack.PutInt( m_CritSub);
        sPack.PutInt( m_CritMultAdd);
        sPack.PutInt( m_CritMultSub);
        sPack.PutInt( m_TreatAdd);
        sPack.PutInt( m_BeTreatAdd);
        sPack.PutInt( m_HpPer);
        sPack.PutInt( m_AttPer);
        sPack.PutInt( m_LightDefPer);
        sPack.PutInt( m_DarkDefPer);
        sPack.PutInt( m_LightHurtAdd);
        sPack.PutInt( m_DarkHurtAdd);
        sPack.PutInt( m_LightHurtSub);
        sPack.PutInt( m_DarkHurtSub);
        sPack.PutInt( m_FloatRes);
        sPack.PutInt( m_SilenceRes);
        sPack.PutInt( m_DizzyRes);
        sPack.PutInt( m_PushRes);
        sPack.PutInt( m_Block);
        sPack.PutInt( m_RealDamage);
        sPack.PutInt( m_BaseMp);
        sPack.PutInt( m_HpPassGrowth);
        sPack.PutInt( m_MpPassGrowth);
        sPack.PutInt( m_HumanHurtAdd);
        sPack.PutInt( m_BloodHurtAdd);
        sPack.PutInt( m_WolfHurtAdd);
        sPack.PutInt( m_DevilHurtAdd);
        sPack.PutInt( m_HumanHurtSub);
        sPack.PutInt( m_BloodHurtSub);
        sPack.PutInt( m_WolfHurtSub);
        sPack.PutInt( m_DevilHurtSub);
    }
}
//================================================

public class CData_HeroCheatsOder : CData_VirBase
{
	//单件实例
    private static CData_HeroCheatsOder m_Instance;
    //根据表ID把条目存放到字典中，方便查找
    private Dictionary<int, Dictionary<int, CData_HeroCheatsOder_Element>> m_Data = new Dictionary<int, Dictionary<int, CData_HeroCheatsOder_Element>>();
	//单件创建
    public CData_HeroCheatsOder() 
    {
    }
    //获得表的类对象实例
    public static CData_HeroCheatsOder GetInstance()
    {
        // Created on the first call; every later call returns the same object, which is the one
        // the loaders fill.
        if (m_Instance == null) 
            m_Instance = new CData_HeroCheatsOder();
        return m_Instance;
    }
	//清空数据
    public void Init()
    {
        // Empties this instance's table before a new load is requested. The load callback is bound
        // to GetInstance(), not to this, so the clear and the refill touch the same dictionary
        // only when Init runs on the shared instance.
        m_Data.Clear();
        //产生一次请求配置
        ConfFact.ReqConf("HeroCheatsOder.unity3d", GetInstance().LoadData);
    }
	/// <summary>
	/// Parses a text table whose row 1 holds column names and row 2 column types; data starts at
	/// row 3, so row 0 is never read here. Value columns are read in the order the element's fields
	/// are declared, with a one-column hop over comment columns. A row is stored only after all 49
	/// values have been read.
	/// </summary>
	public override void LoadData(string szText)
	{
		// Rows 1 and 2 of this array serve as the header used to locate each value column and to
		// build error messages.
		string[][] szTableArray = SystemTextManager.GetTableArray(szText);
		// Starts at 3 to step over the header rows; a table with three or fewer rows stores
		// nothing and ends in the size error below.
		for(int i =3; i< szTableArray.Length; i++)
		{
			// A row whose first cell is exactly a newline is treated as blank and skipped; a first
			// cell holding other whitespace is not skipped.
			if(szTableArray[i][0].Equals("\n"))
				continue;

			// A new element for every row, so an abandoned row leaves nothing behind in the table.
			CData_HeroCheatsOder_Element element = new CData_HeroCheatsOder_Element();
			// Cleared up front because rows that fail are never stored, so any element that
			// reaches the table came through the whole parse.
			element.SetError(false);
			// Column index that only grows: each field moves it by one, plus one more when it
			// lands on a comment column.
			int c = 0;		//列的索引
			try
			{
string name = szTableArray[1][c];
string type = szTableArray[2][c];
// A column whose name and type cells are both empty is a comment column, and c hops over it. Only
// one hop is made per field, so two blank columns side by side put the next field on the second
// blank one. Example: with headers "HeroId", "", "CheatsOderLv", the first field reads column 0;
// then c becomes 1, sees the blank pair, moves to 2 and reads CheatsOderLv there.
if(name == string.Empty && type == string.Empty)c++;  //如果name和type让空，第二列的数据是备注
// When the hop has carried c past the header row's length, the row is dropped with continue and
// nothing from it is stored.
if(c > szTableArray[1].Length)
	continue;
				string szData = szTableArray[i][c];
				// Only this first value has newline characters removed; every later column is
				// converted as read.
				szData = szData.Replace("\n",string.Empty);
				// Convert.ToInt32 throws FormatException on an empty or non-numeric cell, which is
				// caught below. It throws OverflowException on a number outside int range, which
				// this method does not catch.
				element.m_HeroId = Convert.ToInt32(szData);
// The same steps repeat for each remaining field in declaration order: advance c, check for a
// comment column, bounds check, convert. A column added to the table needs its step inserted at
// the matching point here and in both packet methods.
c++;
name = szTableArray[1][c];
type = szTableArray[2][c];
if(name == string.Empty && type == string.Empty)c++;  //如果name和type让空，第二列的数据是备注
if(c > szTableArray[1].Length)
	continue;
				szData = szTableArray[i][c];
				element.m_CheatsOderLv = Convert.ToInt32(szData);
c++;
name = szTableArray[1][c];
type = szTableArray[2][c];
if(name == string.Empty && type == string.Empty)c++;  //如果name和type让空，第二列的数据是备注
if(c > szTableArray[1].Length)
	continue;
				szData = szTableArray[i][c];
				element.m_NeedLv = Convert.ToInt32(szData);
c++;
name = szTableArray[1][c];
type = szTableArray[2][c];
if(name == string.Empty && type == string.Empty)c++;  //如果name和type让空，第二列的数据是备注
if(c > szTableArray[1].Length)
	continue;
				szData = szTableArray[i][c];
				element.m_OderItemID = Convert.ToInt32(szData);
c++;
name = szTableArray[1][c];
type = szTableArray[2][c];
if(name == string.Empty && type == string.Empty)c++;  //如果name和type让空，第二列的数据是备注
if(c > szTableArray[1].Length)
	continue;
				szData = szTableArray[i][c];
				element.m_OderItemNum = Convert.ToInt32(szData);
c++;
name = szTableArray[1][c];
type = szTableArray[2][c];
if(name == string.Empty && type == string.Empty)c++;  //如果name和type让空，第二列的数据是备注
if(c > szTableArray[1].Length)
	continue;
				szData = szTableArray[i][c];
				element.m_OderItemID2 = Convert.ToInt32(szData);
c++;
name = szTableArray[1][c];
type = szTableArray[2][c];
if(name == string.Empty && type == string.Empty)c++;  //如果name和type让空，第二列的数据是备注
if(c > szTableArray[1].Length)
	continue;
				szData = szTableArray[i][c];
				element.m_OderItemNum2 = Convert.ToInt32(szData);
c++;
name = szTableArray[1][c];
type = szTableArray[2][c];
if(name == string.Empty && type == string.Empty)c++;  //如果name和type让空，第二列的数据是备注
if(c > szTableArray[1].Length)
	continue;
				szData = szTableArray[i][c];
				element.m_Money = Convert.ToInt32(szData);
c++;
name = szTableArray[1][c];
type = szTableArray[2][c];
if(name == string.Empty && type == string.Empty)c++;  //如果name和type让空，第二列的数据是备注
if(c > szTableArray[1].Length)
	continue;
				szData = szTableArray[i][c];
				element.m_Ability = Convert.ToInt32(szData);
c++;
name = szTableArray[1][c];
type = szTableArray[2][c];
if(name == string.Empty && type == string.Empty)c++;  //如果name和type让空，第二列的数据是备注
if(c > szTableArray[1].Length)
	continue;
				szData = szTableArray[i][c];
				element.m_Hp = Convert.ToInt32(szData);
// From m_Hp on, each converted bonus is also stored in m_EnumAttr by its emAttr index, matching
// what UnSerialize does.
element.AddEnumAttr((int)CData_HeroCheatsOder_Element.emAttr.EA_Hp, element.m_Hp);
c++;
name = szTableArray[1][c];
type = szTableArray[2][c];
if(name == string.Empty && type == string.Empty)c++;  //如果name和type让空，第二列的数据是备注
if(c > szTableArray[1].Length)
	continue;
				szData = szTableArray[i][c];
				element.m_Att = Convert.ToInt32(szData);
element.AddEnumAttr((int)CData_HeroCheatsOder_Element.emAttr.EA_Att, element.m_Att);
c++;
name = szTableArray[1][c];
type = szTableArray[2][c];
if(name == string.Empty && type == string.Empty)c++;  //如果name和type让空，第二列的数据是备注
if(c > szTableArray[1].Length)
	continue;
				szData = szTableArray[i][c];
				element.m_LightDef = Convert.ToInt32(szData);
element.AddEnumAttr((int)CData_HeroCheatsOder_Element.emAttr.EA_LightDef, element.m_LightDef);
c++;
name = szTableArray[1][c];
type = szTableArray[2][c];
if(name == string.Empty && type == string.Empty)c++;  //如果name和type让空，第二列的数据是备注
if(c > szTableArray[1].Length)
	continue;
				szData = szTableArray[i][c];
				element.m_DarkDef = Convert.ToInt32(szData);
element.AddEnumAttr((int)CData_HeroCheatsOder_Element.emAttr.EA_DarkDef, element.m_DarkDef);
c++;
name = szTableArray[1][c];
type = szTableArray[2][c];
if(name == string.Empty && type == string.Empty)c++;  //如果name和type让空，第二列的数据是备注
if(c > szTableArray[1].Length)
	continue;
				szData = szTableArray[i][c];
				element.m_LightThrough = Convert.ToInt32(szData);
element.AddEnumAttr((int)CData_HeroCheatsOder_Element.emAttr.EA_LightThrough, element.m_LightThrough);
c++;
name = szTableArray[1][c];
type = szTableArray[2][c];
if(name == string.Empty && type == string.Empty)c++;  //如果name和type让空，第二列的数据是备注
if(c > szTableArray[1].Length)
	continue;
				szData = szTableArray[i][c];
				element.m_DarkThrough = Convert.ToInt32(szData);
element.AddEnumAttr((int)CData_HeroCheatsOder_Element.emAttr.EA_DarkThrough, element.m_DarkThrough);
c++;
name = szTableArray[1][c];
type = szTableArray[2][c];
if(name == string.Empty && type == string.Empty)c++;  //如果name和type让空，第二列的数据是备注
if(c > szTableArray[1].Length)
	continue;
				szData = szTableArray[i][c];
				element.m_HitOdds = Convert.ToInt32(szData);
element.AddEnumAttr((int)CData_HeroCheatsOder_Element.emAttr.EA_HitOdds, element.m_HitOdds);
c++;
name = szTableArray[1][c];
type = szTableArray[2][c];
if(name == string.Empty && type == string.Empty)c++;  //如果name和type让空，第二列的数据是备注
if(c > szTableArray[1].Length)
	continue;
				szData = szTableArray[i][c];
				element.m_Dodge = Convert.ToInt32(szData);
element.AddEnumAttr((int)CData_HeroCheatsOder_Element.emAttr.EA_Dodge, element.m_Dodge);
c++;
name = szTableArray[1][c];
type = szTableArray[2][c];
if(name == string.Empty && type == string.Empty)c++;  //如果name和type让空，第二列的数据是备注
if(c > szTableArray[1].Length)
	continue;
				szData = szTableArray[i][c];
				element.m_Sorb = Convert.ToInt32(szData);
element.AddEnumAttr((int)CData_HeroCheatsOder_Element.emAttr.EA_Sorb, element.m_Sorb);
c++;
name = szTableArray[1][c];
type = szTableArray[2][c];
if(name == string.Empty && type == string.Empty)c++;  //如果name和type让空，第二列的数据是备注
if(c > szTableArray[1].Length)
	continue;
				szData = szTableArray[i][c];
				element.m_Crit = Convert.ToInt32(szData);
element.AddEnumAttr((int)CData_HeroCheatsOder_Element.emAttr.EA_Crit, element.m_Crit);
c++;
name = szTableArray[1][c];
type = szTableArray[2][c];
if(name == string.Empty && type == string.Empty)c++;  //如果name和type让空，第二列的数据是备注
if(c > szTableArray[1].Length)
	continue;
				szData = szTableArray[i][c];
				element.m_CritSub = Convert.ToInt32(szData);
element.AddEnumAttr((int)CData_HeroCheatsOder_Element.emAttr.EA_CritSub, element.m_CritSub);
c++;
name = szTableArray[1][c];
type = szTableArray[2][c];
if(name == string.Empty && type == string.Empty)c++;  //如果name和type让空，第二列的数据是备注
if(c > szTableArray[1].Length)
	continue;
				szData = szTableArray[i][c];
				element.m_CritMultAdd = Convert.ToInt32(szData);
element.AddEnumAttr((int)CData_HeroCheatsOder_Element.emAttr.EA_CritMultAdd, element.m_CritMultAdd);
c++;
name = szTableArray[1][c];
type = szTableArray[2][c];
if(name == string.Empty && type == string.Empty)c++;  //如果name和type让空，第二列的数据是备注
if(c > szTableArray[1].Length)
	continue;
				szData = szTableArray[i][c];
				element.m_CritMultSub = Convert.ToInt32(szData);
element.AddEnumAttr((int)CData_HeroCheatsOder_Element.emAttr.EA_CritMultSub, element.m_CritMultSub);
c++;
name = szTableArray[1][c];
type = szTableArray[2][c];
if(name == string.Empty && type == string.Empty)c++;  //如果name和type让空，第二列的数据是备注
if(c > szTableArray[1].Length)
	continue;
				szData = szTableArray[i][c];
				element.m_TreatAdd = Convert.ToInt32(szData);
element.AddEnumAttr((int)CData_HeroCheatsOder_Element.emAttr.EA_TreatAdd, element.m_TreatAdd);
c++;
name = szTableArray[1][c];
type = szTableArray[2][c];
if(name == string.Empty && type == string.Empty)c++;  //如果name和type让空，第二列的数据是备注
if(c > szTableArray[1].Length)
	continue;
				szData = szTableArray[i][c];
				element.m_BeTreatAdd = Convert.ToInt32(szData);
element.AddEnumAttr((int)CData_HeroCheatsOder_Element.emAttr.EA_BeTreatAdd, element.m_BeTreatAdd);
c++;
name = szTableArray[1][c];
type = szTableArray[2][c];
if(name == string.Empty && type == string.Empty)c++;  //如果name和type让空，第二列的数据是备注
if(c > szTableArray[1].Length)
	continue;
				szData = szTableArray[i][c];
				element.m_HpPer = Convert.ToInt32(szData);
element.AddEnumAttr((int)CData_HeroCheatsOder_Element.emAttr.EA_HpPer, element.m_HpPer);
c++;
name = szTableArray[1][c];
type = szTableArray[2][c];
if(name == string.Empty && type == string.Empty)c++;  //如果name和type让空，第二列的数据是备注
if(c > szTableArray[1].Length)
	continue;
				szData = szTableArray[i][c];
				element.m_AttPer = Convert.ToInt32(szData);
element.AddEnumAttr((int)CData_HeroCheatsOder_Element.emAttr.EA_AttPer, element.m_AttPer);
c++;
name = szTableArray[1][c];
type = szTableArray[2][c];
if(name == string.Empty && type == string.Empty)c++;  //如果name和type让空，第二列的数据是备注
if(c > szTableArray[1].Length)
	continue;
				szData = szTableArray[i][c];
				element.m_LightDefPer = Convert.ToInt32(szData);
element.AddEnumAttr((int)CData_HeroCheatsOder_Element.emAttr.EA_LightDefPer, element.m_LightDefPer);
c++;
name = szTableArray[1][c];
type = szTableArray[2][c];
if(name == string.Empty && type == string.Empty)c++;  //如果name和type让空，第二列的数据是备注
if(c > szTableArray[1].Length)
	continue;
				szData = szTableArray[i][c];
				element.m_DarkDefPer = Convert.ToInt32(szData);
element.AddEnumAttr((int)CData_HeroCheatsOder_Element.emAttr.EA_DarkDefPer, element.m_DarkDefPer);
c++;
name = szTableArray[1][c];
type = szTableArray[2][c];
if(name == string.Empty && type == string.Empty)c++;  //如果name和type让空，第二列的数据是备注
if(c > szTableArray[1].Length)
	continue;
				szData = szTableArray[i][c];
				element.m_LightHurtAdd = Convert.ToInt32(szData);
element.AddEnumAttr((int)CData_HeroCheatsOder_Element.emAttr.EA_LightHurtAdd, element.m_LightHurtAdd);
c++;
name = szTableArray[1][c];
type = szTableArray[2][c];
if(name == string.Empty && type == string.Empty)c++;  //如果name和type让空，第二列的数据是备注
if(c > szTableArray[1].Length)
	continue;
				szData = szTableArray[i][c];
				element.m_DarkHurtAdd = Convert.ToInt32(szData);
element.AddEnumAttr((int)CData_HeroCheatsOder_Element.emAttr.EA_DarkHurtAdd, element.m_DarkHurtAdd);
c++;
name = szTableArray[1][c];
type = szTableArray[2][c];
if(name == string.Empty && type == string.Empty)c++;  //如果name和type让空，第二列的数据是备注
if(c > szTableArray[1].Length)
	continue;
				szData = szTableArray[i][c];
				element.m_LightHurtSub = Convert.ToInt32(szData);
element.AddEnumAttr((int)CData_HeroCheatsOder_Element.emAttr.EA_LightHurtSub, element.m_LightHurtSub);
c++;
name = szTableArray[1][c];
type = szTableArray[2][c];
if(name == string.Empty && type == string.Empty)c++;  //如果name和type让空，第二列的数据是备注
if(c > szTableArray[1].Length)
	continue;
				szData = szTableArray[i][c];
				element.m_DarkHurtSub = Convert.ToInt32(szData);
element.AddEnumAttr((int)CData_HeroCheatsOder_Element.emAttr.EA_DarkHurtSub, element.m_DarkHurtSub);
c++;
name = szTableArray[1][c];
type = szTableArray[2][c];
if(name == string.Empty && type == string.Empty)c++;  //如果name和type让空，第二列的数据是备注
if(c > szTableArray[1].Length)
	continue;
				szData = szTableArray[i][c];
				element.m_FloatRes = Convert.ToInt32(szData);
element.AddEnumAttr((int)CData_HeroCheatsOder_Element.emAttr.EA_FloatRes, element.m_FloatRes);
c++;
name = szTableArray[1][c];
type = szTableArray[2][c];
if(name == string.Empty && type == string.Empty)c++;  //如果name和type让空，第二列的数据是备注
if(c > szTableArray[1].Length)
	continue;
				szData = szTableArray[i][c];
				element.m_SilenceRes = Convert.ToInt32(szData);
element.AddEnumAttr((int)CData_HeroCheatsOder_Element.emAttr.EA_SilenceRes, element.m_SilenceRes);
c++;
name = szTableArray[1][c];
type = szTableArray[2][c];
if(name == string.Empty && type == string.Empty)c++;  //如果name和type让空，第二列的数据是备注
if(c > szTableArray[1].Length)
	continue;
				szData = szTableArray[i][c];
				element.m_DizzyRes = Convert.ToInt32(szData);
element.AddEnumAttr((int)CData_HeroCheatsOder_Element.emAttr.EA_DizzyRes, element.m_DizzyRes);
c++;
name = szTableArray[1][c];
type = szTableArray[2][c];
if(name == string.Empty && type == string.Empty)c++;  //如果name和type让空，第二列的数据是备注
if(c > szTableArray[1].Length)
	continue;
				szData = szTableArray[i][c];
				element.m_PushRes = Convert.ToInt32(szData);
element.AddEnumAttr((int)CData_HeroCheatsOder_Element.emAttr.EA_PushRes, element.m_PushRes);
c++;
name = szTableArray[1][c];
type = szTableArray[2][c];
if(name == string.Empty && type == string.Empty)c++;  //如果name和type让空，第二列的数据是备注
if(c > szTableArray[1].Length)
	continue;
				szData = szTableArray[i][c];
				element.m_Block = Convert.ToInt32(szData);
element.AddEnumAttr((int)CData_HeroCheatsOder_Element.emAttr.EA_Block, element.m_Block);
c++;
name = szTableArray[1][c];
type = szTableArray[2][c];
if(name == string.Empty && type == string.Empty)c++;  //如果name和type让空，第二列的数据是备注
if(c > szTableArray[1].Length)
	continue;
				szData = szTableArray[i][c];
				element.m_RealDamage = Convert.ToInt32(szData);
element.AddEnumAttr((int)CData_HeroCheatsOder_Element.emAttr.EA_RealDamage, element.m_RealDamage);
c++;
name = szTableArray[1][c];
type = szTableArray[2][c];
if(name == string.Empty && type == string.Empty)c++;  //如果name和type让空，第二列的数据是备注
if(c > szTableArray[1].Length)
	continue;
				szData = szTableArray[i][c];
				element.m_BaseMp = Convert.ToInt32(szData);
element.AddEnumAttr((int)CData_HeroCheatsOder_Element.emAttr.EA_BaseMp, element.m_BaseMp);
c++;
name = szTableArray[1][c];
type = szTableArray[2][c];
if(name == string.Empty && type == string.Empty)c++;  //如果name和type让空，第二列的数据是备注
if(c > szTableArray[1].Length)
	continue;
				szData = szTableArray[i][c];
				element.m_HpPassGrowth = Convert.ToInt32(szData);
element.AddEnumAttr((int)CData_HeroCheatsOder_Element.emAttr.EA_HpPassGrowth, element.m_HpPassGrowth);
c++;
name = szTableArray[1][c];
type = szTableArray[2][c];
if(name == string.Empty && type == string.Empty)c++;  //如果name和type让空，第二列的数据是备注
if(c > szTableArray[1].Length)
	continue;
				szData = szTableArray[i][c];
				element.m_MpPassGrowth = Convert.ToInt32(szData);
element.AddEnumAttr((int)CData_HeroCheatsOder_Element.emAttr.EA_MpPassGrowth, element.m_MpPassGrowth);
c++;
name = szTableArray[1][c];
type = szTableArray[2][c];
if(name == string.Empty && type == string.Empty)c++;  //如果name和type让空，第二列的数据是备注
if(c > szTableArray[1].Length)
	continue;
				szData = szTableArray[i][c];
				element.m_HumanHurtAdd = Convert.ToInt32(szData);
element.AddEnumAttr((int)CData_HeroCheatsOder_Element.emAttr.EA_HumanHurtAdd, element.m_HumanHurtAdd);
c++;
name = szTableArray[1][c];
type = szTableArray[2][c];
if(name == string.Empty && type == string.Empty)c++;  //如果name和type让空，第二列的数据是备注
if(c > szTableArray[1].Length)
	continue;
				szData = szTableArray[i][c];
				element.m_BloodHurtAdd = Convert.ToInt32(szData);
element.AddEnumAttr((int)CData_HeroCheatsOder_Element.emAttr.EA_BloodHurtAdd, element.m_BloodHurtAdd);
c++;
name = szTableArray[1][c];
type = szTableArray[2][c];
if(name == string.Empty && type == string.Empty)c++;  //如果name和type让空，第二列的数据是备注
if(c > szTableArray[1].Length)
	continue;
				szData = szTableArray[i][c];
				element.m_WolfHurtAdd = Convert.ToInt32(szData);
element.AddEnumAttr((int)CData_HeroCheatsOder_Element.emAttr.EA_WolfHurtAdd, element.m_WolfHurtAdd);
c++;
name = szTableArray[1][c];
type = szTableArray[2][c];
if(name == string.Empty && type == string.Empty)c++;  //如果name和type让空，第二列的数据是备注
if(c > szTableArray[1].Length)
	continue;
				szData = szTableArray[i][c];
				element.m_DevilHurtAdd = Convert.ToInt32(szData);
element.AddEnumAttr((int)CData_HeroCheatsOder_Element.emAttr.EA_DevilHurtAdd, element.m_DevilHurtAdd);
c++;
name = szTableArray[1][c];
type = szTableArray[2][c];
if(name == string.Empty && type == string.Empty)c++;  //如果name和type让空，第二列的数据是备注
if(c > szTableArray[1].Length)
	continue;
				szData = szTableArray[i][c];
				element.m_HumanHurtSub = Convert.ToInt32(szData);
element.AddEnumAttr((int)CData_HeroCheatsOder_Element.emAttr.EA_HumanHurtSub, element.m_HumanHurtSub);
c++;
name = szTableArray[1][c];
type = szTableArray[2][c];
if(name == string.Empty && type == string.Empty)c++;  //如果name和type让空，第二列的数据是备注
if(c > szTableArray[1].Length)
	continue;
				szData = szTableArray[i][c];
				element.m_BloodHurtSub = Convert.ToInt32(szData);
element.AddEnumAttr((int)CData_HeroCheatsOder_Element.emAttr.EA_BloodHurtSub, element.m_BloodHurtSub);
c++;
name = szTableArray[1][c];
type = szTableArray[2][c];
if(name == string.Empty && type == string.Empty)c++;  //如果name和type让空，第二列的数据是备注
if(c > szTableArray[1].Length)
	continue;
				szData = szTableArray[i][c];
				element.m_WolfHurtSub = Convert.ToInt32(szData);
element.AddEnumAttr((int)CData_HeroCheatsOder_Element.emAttr.EA_WolfHurtSub, element.m_WolfHurtSub);
c++;
name = szTableArray[1][c];
type = szTableArray[2][c];
if(name == string.Empty && type == string.Empty)c++;  //如果name和type让空，第二列的数据是备注
if(c > szTableArray[1].Length)
	continue;
				szData = szTableArray[i][c];
				element.m_DevilHurtSub = Convert.ToInt32(szData);
element.AddEnumAttr((int)CData_HeroCheatsOder_Element.emAttr.EA_DevilHurtSub, element.m_DevilHurtSub);
				// Reached only when all 49 values parsed. A repeated hero id and level pair makes
				// _addItem return false, and the break then stops the whole load, leaving every
				// later row unread.
				if(!_addItem(element.m_HeroId, element.m_CheatsOderLv ,element))
					break;
			}
			catch(FormatException ex)
			{
				// Reports the failing cell, the column's name from row 1, its type from row 2 and
				// the row index i. After logging, break ends the load, so rows already stored stay
				// and all later rows are lost.
				string str;
				string name = szTableArray[i][c];
				string line = szTableArray[1][c];
				string type = szTableArray[2][c];
				str = "error:table["+"HeroCheatsOder"+"]"+"row["+line+"] line["+ i +"] data["+name+"] change["+type+"]"+"error!";
				Debug.LogError(str);
				str = ex.Message;
				break;
			}
		}
		// Logged when no row got stored, for example when the first data row has a bad value or
		// the table has only header rows. The method returns with an empty table either way.
		if(m_Data.Count == 0)
		{
			string str;
			str = "error:table["+"HeroCheatsOder"+" size =0 error!";
			Debug.LogError(str);
			return;
		}
	}
    /// <summary>
    /// Stores an element under HeroId, then CheatsOderLv, creating a hero's inner dictionary the
    /// first time that hero is seen. Example: adding 101/1 and 101/2 gives m_Data[101] holding keys
    /// 1 and 2. Adding 101/1 again logs a repeat error, keeps the first entry and returns false.
    /// </summary>
    private bool _addItem(int HeroId, int CheatsOderLv ,CData_HeroCheatsOder_Element element)
    {
        //元素插入字典
        if(m_Data.ContainsKey(HeroId))
        {
            Dictionary<int, CData_HeroCheatsOder_Element> m_Temp= m_Data[HeroId];
            if(m_Temp.ContainsKey(CheatsOderLv))
            {
                string str;
                str = "error:table["+"HeroCheatsOder"+"]"+"HeroId["+HeroId+"]"+"CheatsOderLv["+CheatsOderLv+"] repeat error!";
                Debug.LogError(str);
                return false;
            }
        }
        else
        {
            m_Data[HeroId] = new Dictionary<int, CData_HeroCheatsOder_Element>();
        }
        // Reached both for a new hero and for a new level of a known hero.
        m_Data[HeroId][CheatsOderLv] = element;
        return true;
    }
    /// <summary>
    /// Hands out the live nested dictionary, not a copy, so changes made through it change the
    /// table for every caller.
    /// </summary>
    public Dictionary<int, Dictionary<int, CData_HeroCheatsOder_Element>> GetAll()
	{
		return m_Data;
	}
	//根据表的ID作为Key去字典中查找
	public CData_HeroCheatsOder_Element GetValue_ByHeroIdAndCheatsOderLv(int HeroId, int CheatsOderLv)
	{
		// Never returns null. On a miss it returns a fresh element whose m_bError is still true
		// and whose values are all zero, so callers tell a miss from a hit with GetError().
		if(m_Data.ContainsKey(HeroId))
		{
	        Dictionary<int, CData_HeroCheatsOder_Element> m_Temp= m_Data[HeroId];
            if(m_Temp.ContainsKey(CheatsOderLv))
            {
                return m_Temp[CheatsOderLv];
            }
		}
        return new CData_HeroCheatsOder_Element();
	}
    /// <summary>
    /// Returns the hero's live inner dictionary keyed by level. For an unknown hero it returns a
    /// new empty dictionary that is not stored, so entries added to it do not reach the table.
    /// </summary>
    public Dictionary<int, CData_HeroCheatsOder_Element> GetValue_ByHeroId(int HeroId)
    {
        if(m_Data.ContainsKey(HeroId))
        {
            return m_Data[HeroId];
        }
        return new Dictionary<int, CData_HeroCheatsOder_Element>();
    }

    /// <summary>
    /// Reads back-to-back element records until the packet position reaches its size. Unlike the
    /// text loader, a repeated hero id and level pair does not stop the load: _addItem logs it, the
    /// later record is dropped and reading continues.
    /// </summary>
    public override void LoadData(byte[] bytes)
    {
        Packet sPack = new Packet(bytes);
        while(sPack.Position < sPack.Size )
        {
            CData_HeroCheatsOder_Element element = new CData_HeroCheatsOder_Element();
            element.SetError(false);
            element.UnSerialize(sPack);
            _addItem(element.m_HeroId, element.m_CheatsOderLv ,element);
        }
    }
    /// <summary>
    /// Writes every stored element as one 49-int record, hero by hero in the dictionaries'
    /// enumeration order, giving the layout LoadData(byte[]) reads back. Elements are written from
    /// their named fields, so a value set only in m_EnumAttr is not kept.
    /// </summary>
    public override void Serialize(ref Packet sPack)
    {
        foreach(KeyValuePair<int, Dictionary<int, CData_HeroCheatsOder_Element>> Listint in m_Data)
        {
            foreach(KeyValuePair<int, CData_HeroCheatsOder_Element> Listkey in Listint.Value)
                Listkey.Value.Serialize(ref sPack);
        }
    }
}
		
//========================
//========================

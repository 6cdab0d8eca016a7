/*
 * Builds a two-level lookup of CData_HeroCheats_Element records, keyed first by hero id and then
 * by skill type, and shares it through one lazily created instance. Init empties the lookup and
 * asks ConfFact for the HeroCheats.unity3d table, passing LoadData as the callback. The text
 * overload reads each data row column by column, skips placeholder columns, converts the cells and
 * hands each finished element to _addItem, which refuses a repeated hero id and skill type pair. A
 * second LoadData overload fills the same lookup from a Packet, and Serialize writes every stored
 * element back into one. Lookups by hero id, or by hero id and skill type, return new empty
 * objects instead of null when nothing matches.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

//英雄秘籍属性表
public class CData_HeroCheats : CData_VirBase
{
	/// <summary>
	/// Shared instance, made on the first GetInstance call and returned to every caller after that;
	/// Init binds its load callback to this object.
	/// </summary>
	static CData_HeroCheats m_Instance;
	//key:heroid key:skilltype
	Dictionary<int, Dictionary<int,CData_HeroCheats_Element> > m_Data = new Dictionary<int, Dictionary<int,CData_HeroCheats_Element> >();
	
	/// <summary>
	/// Creates the instance only on the first call; later calls return the same object, so data
	/// loaded into it is seen by every caller.
	/// </summary>
	public static CData_HeroCheats GetInstance()
	{
		if( m_Instance == null)
		{
			m_Instance = new CData_HeroCheats();
		}
		
		return m_Instance;
	}
	
	/// <summary>
	/// Clearing first makes a reload start from an empty lookup. Without it, the first reloaded row
	/// would already exist, _addItem would reject it as a repeat, and the text load would stop
	/// there. This is the only place the lookup is cleared; neither LoadData overload clears it.
	/// </summary>
	public void Init(){
		m_Data.Clear();
		// The callback is bound to the instance from GetInstance rather than to this object, so
		// loaded rows always land in the shared lookup even if Init is called on some other
		// instance.
		ConfFact.ReqConf("HeroCheats.unity3d",GetInstance().LoadData);
	}
	
	//初始化时候的加载         从系统文件中读取，需要消耗一定时间
	public override void LoadData( string szText ){
		// The table comes back as a jagged array, so rows can differ in length; that is why each
		// column read is bounds-checked against both header row 1 and the current row.
		string[][] szList = SystemTextManager.GetTableArray(szText);
		
		// Rows 0 to 2 are headers. Row 0 is never read, while rows 1 and 2 mark placeholder
		// columns and supply the labels in error messages. Data starts at row 3, so a table of
		// three rows or fewer adds nothing.
		for (int i = 3; i < szList.Length; ++i)
		{		
			// A row whose first cell is just a newline counts as blank and is skipped before any
			// element is built; any other text in that cell sends the row through normal parsing.
			if (szList[i][0].Equals("\n")){
				//这一行为空行 过
				continue;
			}
			
			// Each data row gets a fresh element. It is stored only if every column converts and
			// _addItem accepts it. A row that ends early through one of the continue paths leaves
			// nothing behind, even though some of its fields were already set.
			CData_HeroCheats_Element element = new CData_HeroCheats_Element();
			element.SetError(false);
			// selectIndex walks the row's columns from left to right. With no placeholder columns,
			// hero id is column 0, skill type 1, hero type 2, picture 3, hp 18 and the last
			// attribute 57. A complete row therefore needs 58 cells, plus one for each placeholder
			// column.
			int selectIndex = 0;
			
			try{
				// ready - 角色id
				string szFlag1 = szList[1][selectIndex];
				string szFlag2 = szList[2][selectIndex];
				// A column is a placeholder when its cells in header rows 1 and 2 are both empty,
				// and only one such column is skipped per field. For example, if column 0 is a
				// placeholder, hero id is read from column 1 and every later field shifts right by
				// one. If two placeholder columns sit side by side, the second one is read as
				// data.
				if (string.Equals(szFlag1, string.Empty) && string.Equals(szFlag2, string.Empty)){
					++selectIndex;//这一列为占位符 跳过
				}
				
				// The index is checked against both the header row and the data row, so a column
				// past either end skips the row instead of being read.
				if (selectIndex >= szList[1].Length || selectIndex >= szList[i].Length){
					continue;
				}
				
				string szCell = szList[i][selectIndex];
				// Only the hero id cell has its newlines stripped before conversion; the other
				// integer cells go straight to Convert.ToInt32.
				szCell = szCell.Replace("\n", string.Empty);
				// Convert.ToInt32 throws FormatException on an empty or non-numeric cell. The
				// catch below handles it by stopping the whole load, not just this row.
				element.m_HeroId = Convert.ToInt32(szCell);
				
				// ready - 技能类型
				++selectIndex;
				// Each field block moves to the next column before its placeholder check, so the
				// check always looks at the column right after the one just read.
				szFlag1 = szList[1][selectIndex];
				szFlag2 = szList[2][selectIndex];
				if (string.Equals(szFlag1, string.Empty) && string.Equals(szFlag2, string.Empty)){
					++selectIndex;//这一列为占位符 跳过
				}
				
				if (selectIndex >= szList[1].Length || selectIndex >= szList[i].Length){
					continue;
				}
				
				szCell = szList[i][selectIndex];
				// Skill type is the inner key. Together with the hero id it must be unique across
				// the table, and _addItem enforces that.
				element.m_SkillType = Convert.ToInt32(szCell);
				
				// ready - 英雄类型
				++selectIndex;
				szFlag1 = szList[1][selectIndex];
				szFlag2 = szList[2][selectIndex];
				if (string.Equals(szFlag1, string.Empty) && string.Equals(szFlag2, string.Empty)){
					++selectIndex;//这一列为占位符 跳过
				}
				
				if (selectIndex >= szList[1].Length || selectIndex >= szList[i].Length){
					continue;
				}
				
				szCell = szList[i][selectIndex];
				element.m_HeroType = Convert.ToInt32(szCell);
				
				// ready - 技能图片
				++selectIndex;
				szFlag1 = szList[1][selectIndex];
				szFlag2 = szList[2][selectIndex];
				if (string.Equals(szFlag1, string.Empty) && string.Equals(szFlag2, string.Empty)){
					++selectIndex;//这一列为占位符 跳过
				}
				
				if (selectIndex >= szList[1].Length || selectIndex >= szList[i].Length){
					continue;
				}
				
				szCell = szList[i][selectIndex];
				// The picture is kept as the raw cell text with no conversion. Unlike the numeric
				// fields, an empty cell here raises no FormatException.
				element.m_SkillPicture = szCell;
				
				// ready - 秘籍升级系统id
				++selectIndex;
				szFlag1 = szList[1][selectIndex];
				szFlag2 = szList[2][selectIndex];
				if (string.Equals(szFlag1, string.Empty) && string.Equals(szFlag2, string.Empty)){
					++selectIndex;//这一列为占位符 跳过
				}
				
				if (selectIndex >= szList[1].Length || selectIndex >= szList[i].Length){
					continue;
				}
				
				szCell = szList[i][selectIndex];
				element.m_ProgressId = Convert.ToInt32(szCell);
				
				// ready - 技能升级上限
				++selectIndex;
				szFlag1 = szList[1][selectIndex];
				szFlag2 = szList[2][selectIndex];
				if (string.Equals(szFlag1, string.Empty) && string.Equals(szFlag2, string.Empty)){
					++selectIndex;//这一列为占位符 跳过
				}
				
				if (selectIndex >= szList[1].Length || selectIndex >= szList[i].Length){
					continue;
				}
				
				szCell = szList[i][selectIndex];
				element.m_SkillLvLimited = Convert.ToInt32(szCell);
				// ready - 前置技能
				++selectIndex;
				szFlag1 = szList[1][selectIndex];
				szFlag2 = szList[2][selectIndex];
				if (string.Equals(szFlag1, string.Empty) && string.Equals(szFlag2, string.Empty)){
					++selectIndex;//这一列为占位符 跳过
				}
				
				if (selectIndex >= szList[1].Length || selectIndex >= szList[i].Length){
					continue;
				}
				
				szCell = szList[i][selectIndex];
				// The prerequisite skill and its level are two separate integer columns, 6 and 7
				// when there are no placeholders. Loading checks no link between them or to other
				// rows.
				element.m_BeforeSkill = Convert.ToInt32(szCell);
				
				// ready - 前置技能等级
				++selectIndex;
				szFlag1 = szList[1][selectIndex];
				szFlag2 = szList[2][selectIndex];
				if (string.Equals(szFlag1, string.Empty) && string.Equals(szFlag2, string.Empty)){
					++selectIndex;//这一列为占位符 跳过
				}
				
				if (selectIndex >= szList[1].Length || selectIndex >= szList[i].Length){
					continue;
				}
				
				szCell = szList[i][selectIndex];
				element.m_BeforeSkilllv = Convert.ToInt32(szCell);
				
				// ready - scheme栏位排序等级
				++selectIndex;
				szFlag1 = szList[1][selectIndex];
				szFlag2 = szList[2][selectIndex];
				if (string.Equals(szFlag1, string.Empty) && string.Equals(szFlag2, string.Empty)){
					++selectIndex;//这一列为占位符 跳过
				}
				
				if (selectIndex >= szList[1].Length || selectIndex >= szList[i].Length){
					continue;
				}
				
				szCell = szList[i][selectIndex];
				// With no placeholder columns this ordering value is column 8, the last field
				// before the two groups of item cost columns.
				element.m_CheatsOderLv = Convert.ToInt32(szCell);
				
				// ready - 消耗物品id
				++selectIndex;
				szFlag1 = szList[1][selectIndex];
				szFlag2 = szList[2][selectIndex];
				if (string.Equals(szFlag1, string.Empty) && string.Equals(szFlag2, string.Empty)){
					++selectIndex;//这一列为占位符 跳过
				}
				
				if (selectIndex >= szList[1].Length || selectIndex >= szList[i].Length){
					continue;
				}
				
				szCell = szList[i][selectIndex];
				// The item cost columns come in two groups of three: id, count and per-level
				// increase. Without placeholders they sit at columns 9 to 11 and 12 to 14, and
				// each cell is read the same way.
				element.m_SkillItemID = Convert.ToInt32(szCell);
				
				// ready - 物品数量
				++selectIndex;
				szFlag1 = szList[1][selectIndex];
				szFlag2 = szList[2][selectIndex];
				if (string.Equals(szFlag1, string.Empty) && string.Equals(szFlag2, string.Empty)){
					++selectIndex;//这一列为占位符 跳过
				}
				
				if (selectIndex >= szList[1].Length || selectIndex >= szList[i].Length){
					continue;
				}
				
				szCell = szList[i][selectIndex];
				element.m_SkillItemNum = Convert.ToInt32(szCell);
				
				// ready - 每级增加物品数量
				++selectIndex;
				szFlag1 = szList[1][selectIndex];
				szFlag2 = szList[2][selectIndex];
				if (string.Equals(szFlag1, string.Empty) && string.Equals(szFlag2, string.Empty)){
					++selectIndex;//这一列为占位符 跳过
				}
				
				if (selectIndex >= szList[1].Length || selectIndex >= szList[i].Length){
					continue;
				}
				
				szCell = szList[i][selectIndex];
				element.m_SkillItemNumAdd = Convert.ToInt32(szCell);
				
				// ready - 消耗物品id2
				++selectIndex;
				szFlag1 = szList[1][selectIndex];
				szFlag2 = szList[2][selectIndex];
				if (string.Equals(szFlag1, string.Empty) && string.Equals(szFlag2, string.Empty)){
					++selectIndex;//这一列为占位符 跳过
				}
				
				if (selectIndex >= szList[1].Length || selectIndex >= szList[i].Length){
					continue;
				}
				
				szCell = szList[i][selectIndex];
				element.m_SkillItemID2 = Convert.ToInt32(szCell);
				
				// ready - 物品数量2
				++selectIndex;
				szFlag1 = szList[1][selectIndex];
				szFlag2 = szList[2][selectIndex];
				if (string.Equals(szFlag1, string.Empty) && string.Equals(szFlag2, string.Empty)){
					++selectIndex;//这一列为占位符 跳过
				}
				
				if (selectIndex >= szList[1].Length || selectIndex >= szList[i].Length){
					continue;
				}
				
				szCell = szList[i][selectIndex];
				element.m_SkillItemNum2 = Convert.ToInt32(szCell);
				
				// ready - 每级增加物品数量2
				++selectIndex;
				szFlag1 = szList[1][selectIndex];
				szFlag2 = szList[2][selectIndex];
				if (string.Equals(szFlag1, string.Empty) && string.Equals(szFlag2, string.Empty)){
					++selectIndex;//这一列为占位符 跳过
				}
				
				if (selectIndex >= szList[1].Length || selectIndex >= szList[i].Length){
					continue;
				}
				
				szCell = szList[i][selectIndex];
				element.m_SkillItemNumAdd2 = Convert.ToInt32(szCell);
				
				// ready - 消耗金钱
				++selectIndex;
				szFlag1 = szList[1][selectIndex];
				szFlag2 = szList[2][selectIndex];
				if (string.Equals(szFlag1, string.Empty) && string.Equals(szFlag2, string.Empty)){
					++selectIndex;//这一列为占位符 跳过
				}
				
				if (selectIndex >= szList[1].Length || selectIndex >= szList[i].Length){
					continue;
				}
				
				szCell = szList[i][selectIndex];
				// Money and its per-level increase are columns 15 and 16 without placeholders.
				element.m_Money = Convert.ToInt32(szCell);
				
				// ready - 每级增加金钱
				++selectIndex;
				szFlag1 = szList[1][selectIndex];
				szFlag2 = szList[2][selectIndex];
				if (string.Equals(szFlag1, string.Empty) && string.Equals(szFlag2, string.Empty)){
					++selectIndex;//这一列为占位符 跳过
				}
				
				if (selectIndex >= szList[1].Length || selectIndex >= szList[i].Length){
					continue;
				}
				
				szCell = szList[i][selectIndex];
				element.m_MoneyAdd = Convert.ToInt32(szCell);
				
				// ready - 战斗力
				++selectIndex;
				szFlag1 = szList[1][selectIndex];
				szFlag2 = szList[2][selectIndex];
				if (string.Equals(szFlag1, string.Empty) && string.Equals(szFlag2, string.Empty)){
					++selectIndex;//这一列为占位符 跳过
				}
				
				if (selectIndex >= szList[1].Length || selectIndex >= szList[i].Length){
					continue;
				}
				
				szCell = szList[i][selectIndex];
				// Ability, column 17 without placeholders, is the last field stored without an
				// AddEnumAttr call. Every field after it is also passed to AddEnumAttr.
				element.m_Ability = Convert.ToInt32(szCell);
				
				// ready - 生命
				++selectIndex;
				szFlag1 = szList[1][selectIndex];
				szFlag2 = szList[2][selectIndex];
				if (string.Equals(szFlag1, string.Empty) && string.Equals(szFlag2, string.Empty)){
					++selectIndex;//这一列为占位符 跳过
				}
				
				if (selectIndex >= szList[1].Length || selectIndex >= szList[i].Length){
					continue;
				}
				
				szCell = szList[i][selectIndex];
				element.m_Hp = Convert.ToInt32(szCell);
				// From here on, the column advance happens right after each read, before
				// AddEnumAttr, and the following block has no increment of its own. Moving the
				// AddEnumAttr call is harmless. Adding a ++selectIndex at the start of a later
				// block would skip a column and shift every field after it.
				++selectIndex;
				// The first argument follows column order, from 0 for hp up to 39 for the last
				// attribute, so each attribute column is paired with one fixed index.
				element.AddEnumAttr(0,element.m_Hp);
				// ready - 攻击
				szFlag1 = szList[1][selectIndex];
				szFlag2 = szList[2][selectIndex];
				if (string.Equals(szFlag1, string.Empty) && string.Equals(szFlag2, string.Empty)){
					++selectIndex;//这一列为占位符 跳过
				}
				
				if (selectIndex >= szList[1].Length || selectIndex >= szList[i].Length){
					continue;
				}
				
				szCell = szList[i][selectIndex];
				element.m_Att = Convert.ToInt32(szCell);
				++selectIndex;
				// Attack is index 1, at column 19 when there are no placeholders. Every attribute
				// column sits 18 columns past its index in that case.
				element.AddEnumAttr(1,element.m_Att);
				// ready - 光属性防御
				szFlag1 = szList[1][selectIndex];
				szFlag2 = szList[2][selectIndex];
				if (string.Equals(szFlag1, string.Empty) && string.Equals(szFlag2, string.Empty)){
					++selectIndex;//这一列为占位符 跳过
				}
				
				if (selectIndex >= szList[1].Length || selectIndex >= szList[i].Length){
					continue;
				}
				
				szCell = szList[i][selectIndex];
				element.m_LightDef = Convert.ToInt32(szCell);
				++selectIndex;
				element.AddEnumAttr(2,element.m_LightDef);
				// ready - 暗属性防御
				szFlag1 = szList[1][selectIndex];
				szFlag2 = szList[2][selectIndex];
				if (string.Equals(szFlag1, string.Empty) && string.Equals(szFlag2, string.Empty)){
					++selectIndex;//这一列为占位符 跳过
				}
				
				if (selectIndex >= szList[1].Length || selectIndex >= szList[i].Length){
					continue;
				}
				
				szCell = szList[i][selectIndex];
				element.m_DarkDef = Convert.ToInt32(szCell);
				++selectIndex;
				element.AddEnumAttr(3,element.m_DarkDef);
				// ready - 光属性穿透
				szFlag1 = szList[1][selectIndex];
				szFlag2 = szList[2][selectIndex];
				if (string.Equals(szFlag1, string.Empty) && string.Equals(szFlag2, string.Empty)){
					++selectIndex;//这一列为占位符 跳过
				}
				
				if (selectIndex >= szList[1].Length || selectIndex >= szList[i].Length){
					continue;
				}
				
				szCell = szList[i][selectIndex];
				element.m_LightThrough = Convert.ToInt32(szCell);
				++selectIndex;
				element.AddEnumAttr(4,element.m_LightThrough);
				// ready - 暗属性穿透
				szFlag1 = szList[1][selectIndex];
				szFlag2 = szList[2][selectIndex];
				if (string.Equals(szFlag1, string.Empty) && string.Equals(szFlag2, string.Empty)){
					++selectIndex;//这一列为占位符 跳过
				}
				
				if (selectIndex >= szList[1].Length || selectIndex >= szList[i].Length){
					continue;
				}
				
				szCell = szList[i][selectIndex];
				element.m_DarkThrough = Convert.ToInt32(szCell);
				++selectIndex;
				element.AddEnumAttr(5,element.m_DarkThrough);
				// ready - 命中
				szFlag1 = szList[1][selectIndex];
				szFlag2 = szList[2][selectIndex];
				if (string.Equals(szFlag1, string.Empty) && string.Equals(szFlag2, string.Empty)){
					++selectIndex;//这一列为占位符 跳过
				}
				
				if (selectIndex >= szList[1].Length || selectIndex >= szList[i].Length){
					continue;
				}
				
				szCell = szList[i][selectIndex];
				element.m_HitOdds = Convert.ToInt32(szCell);
				++selectIndex;
				element.AddEnumAttr(6,element.m_HitOdds);
				// ready - 闪避
				szFlag1 = szList[1][selectIndex];
				szFlag2 = szList[2][selectIndex];
				if (string.Equals(szFlag1, string.Empty) && string.Equals(szFlag2, string.Empty)){
					++selectIndex;//这一列为占位符 跳过
				}
				
				if (selectIndex >= szList[1].Length || selectIndex >= szList[i].Length){
					continue;
				}
				
				szCell = szList[i][selectIndex];
				element.m_Dodge = Convert.ToInt32(szCell);
				++selectIndex;
				element.AddEnumAttr(7,element.m_Dodge);
				// ready - 吸血
				szFlag1 = szList[1][selectIndex];
				szFlag2 = szList[2][selectIndex];
				if (string.Equals(szFlag1, string.Empty) && string.Equals(szFlag2, string.Empty)){
					++selectIndex;//这一列为占位符 跳过
				}
				
				if (selectIndex >= szList[1].Length || selectIndex >= szList[i].Length){
					continue;
				}
				
				szCell = szList[i][selectIndex];
				element.m_Sorb = Convert.ToInt32(szCell);
				++selectIndex;
				element.AddEnumAttr(8,element.m_Sorb);
				// ready - 暴击
				szFlag1 = szList[1][selectIndex];
				szFlag2 = szList[2][selectIndex];
				if (string.Equals(szFlag1, string.Empty) && string.Equals(szFlag2, string.Empty)){
					++selectIndex;//这一列为占位符 跳过
				}
				
				if (selectIndex >= szList[1].Length || selectIndex >= szList[i].Length){
					continue;
				}
				
				szCell = szList[i][selectIndex];
				element.m_Crit = Convert.ToInt32(szCell);
				++selectIndex;
				element.AddEnumAttr(9,element.m_Crit);
				// ready - 会心（暴击抗性）
				szFlag1 = szList[1][selectIndex];
				szFlag2 = szList[2][selectIndex];
				if (string.Equals(szFlag1, string.Empty) && string.Equals(szFlag2, string.Empty)){
					++selectIndex;//这一列为占位符 跳过
				}
				
				if (selectIndex >= szList[1].Length || selectIndex >= szList[i].Length){
					continue;
				}
				
				szCell = szList[i][selectIndex];
				element.m_CritSub = Convert.ToInt32(szCell);
				++selectIndex;
				element.AddEnumAttr(10,element.m_CritSub);
				// ready - 暴击伤害
				szFlag1 = szList[1][selectIndex];
				szFlag2 = szList[2][selectIndex];
				if (string.Equals(szFlag1, string.Empty) && string.Equals(szFlag2, string.Empty)){
					++selectIndex;//这一列为占位符 跳过
				}
				
				if (selectIndex >= szList[1].Length || selectIndex >= szList[i].Length){
					continue;
				}
				
				szCell = szList[i][selectIndex];
				element.m_CritMultAdd = Convert.ToInt32(szCell);
				++selectIndex;
				element.AddEnumAttr(11,element.m_CritMultAdd);
				// ready - 暴击伤害衰减
				szFlag1 = szList[1][selectIndex];
				szFlag2 = szList[2][selectIndex];
				if (string.Equals(szFlag1, string.Empty) && string.Equals(szFlag2, string.Empty)){
					++selectIndex;//这一列为占位符 跳过
				}
				
				if (selectIndex >= szList[1].Length || selectIndex >= szList[i].Length){
					continue;
				}
				
				szCell = szList[i][selectIndex];
				element.m_CritMultSub = Convert.ToInt32(szCell);
				++selectIndex;
				element.AddEnumAttr(12,element.m_CritMultSub);
				// ready - 治疗
				szFlag1 = szList[1][selectIndex];
				szFlag2 = szList[2][selectIndex];
				if (string.Equals(szFlag1, string.Empty) && string.Equals(szFlag2, string.Empty)){
					++selectIndex;//这一列为占位符 跳过
				}
				
				if (selectIndex >= szList[1].Length || selectIndex >= szList[i].Length){
					continue;
				}
				
				szCell = szList[i][selectIndex];
				element.m_TreatAdd = Convert.ToInt32(szCell);
				++selectIndex;
				element.AddEnumAttr(13,element.m_TreatAdd);
				// ready - 被治疗
				szFlag1 = szList[1][selectIndex];
				szFlag2 = szList[2][selectIndex];
				if (string.Equals(szFlag1, string.Empty) && string.Equals(szFlag2, string.Empty)){
					++selectIndex;//这一列为占位符 跳过
				}
				
				if (selectIndex >= szList[1].Length || selectIndex >= szList[i].Length){
					continue;
				}
				
				szCell = szList[i][selectIndex];
				element.m_BeTreatAdd = Convert.ToInt32(szCell);
				++selectIndex;
				element.AddEnumAttr(14,element.m_BeTreatAdd);
				// ready - 生命加成
				szFlag1 = szList[1][selectIndex];
				szFlag2 = szList[2][selectIndex];
				if (string.Equals(szFlag1, string.Empty) && string.Equals(szFlag2, string.Empty)){
					++selectIndex;//这一列为占位符 跳过
				}
				
				if (selectIndex >= szList[1].Length || selectIndex >= szList[i].Length){
					continue;
				}
				
				szCell = szList[i][selectIndex];
				element.m_HpPer = Convert.ToInt32(szCell);
				++selectIndex;
				element.AddEnumAttr(15,element.m_HpPer);
				// ready - 攻击加成
				szFlag1 = szList[1][selectIndex];
				szFlag2 = szList[2][selectIndex];
				if (string.Equals(szFlag1, string.Empty) && string.Equals(szFlag2, string.Empty)){
					++selectIndex;//这一列为占位符 跳过
				}
				
				if (selectIndex >= szList[1].Length || selectIndex >= szList[i].Length){
					continue;
				}
				
				szCell = szList[i][selectIndex];
				element.m_AttPer = Convert.ToInt32(szCell);
				++selectIndex;
				element.AddEnumAttr(16,element.m_AttPer);
				// ready - 光防加成
				szFlag1 = szList[1][selectIndex];
				szFlag2 = szList[2][selectIndex];
				if (string.Equals(szFlag1, string.Empty) && string.Equals(szFlag2, string.Empty)){
					++selectIndex;//这一列为占位符 跳过
				}
				
				if (selectIndex >= szList[1].Length || selectIndex >= szList[i].Length){
					continue;
				}
				
				szCell = szList[i][selectIndex];
				element.m_LightDefPer = Convert.ToInt32(szCell);
				++selectIndex;
				element.AddEnumAttr(17,element.m_LightDefPer);
				// ready - 暗防加成
				szFlag1 = szList[1][selectIndex];
				szFlag2 = szList[2][selectIndex];
				if (string.Equals(szFlag1, string.Empty) && string.Equals(szFlag2, string.Empty)){
					++selectIndex;//这一列为占位符 跳过
				}
				
				if (selectIndex >= szList[1].Length || selectIndex >= szList[i].Length){
					continue;
				}
				
				szCell = szList[i][selectIndex];
				element.m_DarkDefPer = Convert.ToInt32(szCell);
				++selectIndex;
				element.AddEnumAttr(18,element.m_DarkDefPer);
				// ready - 光属性伤害额外增加
				szFlag1 = szList[1][selectIndex];
				szFlag2 = szList[2][selectIndex];
				if (string.Equals(szFlag1, string.Empty) && string.Equals(szFlag2, string.Empty)){
					++selectIndex;//这一列为占位符 跳过
				}
				
				if (selectIndex >= szList[1].Length || selectIndex >= szList[i].Length){
					continue;
				}
				
				szCell = szList[i][selectIndex];
				element.m_LightHurtAdd = Convert.ToInt32(szCell);
				++selectIndex;
				element.AddEnumAttr(19,element.m_LightHurtAdd);
				// ready - 暗属性伤害额外增加
				szFlag1 = szList[1][selectIndex];
				szFlag2 = szList[2][selectIndex];
				if (string.Equals(szFlag1, string.Empty) && string.Equals(szFlag2, string.Empty)){
					++selectIndex;//这一列为占位符 跳过
				}
				
				if (selectIndex >= szList[1].Length || selectIndex >= szList[i].Length){
					continue;
				}
				
				szCell = szList[i][selectIndex];
				element.m_DarkHurtAdd = Convert.ToInt32(szCell);
				++selectIndex;
				element.AddEnumAttr(20,element.m_DarkHurtAdd);
				// ready - 光属性伤害额外减免
				szFlag1 = szList[1][selectIndex];
				szFlag2 = szList[2][selectIndex];
				if (string.Equals(szFlag1, string.Empty) && string.Equals(szFlag2, string.Empty)){
					++selectIndex;//这一列为占位符 跳过
				}
				
				if (selectIndex >= szList[1].Length || selectIndex >= szList[i].Length){
					continue;
				}
				
				szCell = szList[i][selectIndex];
				element.m_LightHurtSub = Convert.ToInt32(szCell);
				++selectIndex;
				element.AddEnumAttr(21,element.m_LightHurtSub);
				// ready - 暗属性伤害额外减免
				szFlag1 = szList[1][selectIndex];
				szFlag2 = szList[2][selectIndex];
				if (string.Equals(szFlag1, string.Empty) && string.Equals(szFlag2, string.Empty)){
					++selectIndex;//这一列为占位符 跳过
				}
				
				if (selectIndex >= szList[1].Length || selectIndex >= szList[i].Length){
					continue;
				}
				
				szCell = szList[i][selectIndex];
				element.m_DarkHurtSub = Convert.ToInt32(szCell);
				++selectIndex;
				element.AddEnumAttr(22,element.m_DarkHurtSub);
				// ready - 浮空抗性
				szFlag1 = szList[1][selectIndex];
				szFlag2 = szList[2][selectIndex];
				if (string.Equals(szFlag1, string.Empty) && string.Equals(szFlag2, string.Empty)){
					++selectIndex;//这一列为占位符 跳过
				}
				
				if (selectIndex >= szList[1].Length || selectIndex >= szList[i].Length){
					continue;
				}
				
				szCell = szList[i][selectIndex];
				element.m_FloatRes = Convert.ToInt32(szCell);
				++selectIndex;
				element.AddEnumAttr(23,element.m_FloatRes);
				// ready - 沉默抗性
				szFlag1 = szList[1][selectIndex];
				szFlag2 = szList[2][selectIndex];
				if (string.Equals(szFlag1, string.Empty) && string.Equals(szFlag2, string.Empty)){
					++selectIndex;//这一列为占位符 跳过
				}
				
				if (selectIndex >= szList[1].Length || selectIndex >= szList[i].Length){
					continue;
				}
				
				szCell = szList[i][selectIndex];
				element.m_SilenceRes = Convert.ToInt32(szCell);
				++selectIndex;
				element.AddEnumAttr(24,element.m_SilenceRes);
				// ready - 眩晕抗性
				szFlag1 = szList[1][selectIndex];
				szFlag2 = szList[2][selectIndex];
				if (string.Equals(szFlag1, string.Empty) && string.Equals(szFlag2, string.Empty)){
					++selectIndex;//这一列为占位符 跳过
				}
				
				if (selectIndex >= szList[1].Length || selectIndex >= szList[i].Length){
					continue;
				}
				
				szCell = szList[i][selectIndex];
				element.m_DizzyRes = Convert.ToInt32(szCell);
				++selectIndex;
				element.AddEnumAttr(25,element.m_DizzyRes);
				// ready - 击退抗性
				szFlag1 = szList[1][selectIndex];
				szFlag2 = szList[2][selectIndex];
				if (string.Equals(szFlag1, string.Empty) && string.Equals(szFlag2, string.Empty)){
					++selectIndex;//这一列为占位符 跳过
				}
				
				if (selectIndex >= szList[1].Length || selectIndex >= szList[i].Length){
					continue;
				}
				
				szCell = szList[i][selectIndex];
				element.m_PushRes = Convert.ToInt32(szCell);
				++selectIndex;
				element.AddEnumAttr(26,element.m_PushRes);
				// ready - 碾压
				szFlag1 = szList[1][selectIndex];
				szFlag2 = szList[2][selectIndex];
				if (string.Equals(szFlag1, string.Empty) && string.Equals(szFlag2, string.Empty)){
					++selectIndex;//这一列为占位符 跳过
				}
				
				if (selectIndex >= szList[1].Length || selectIndex >= szList[i].Length){
					continue;
				}
				
				szCell = szList[i][selectIndex];
				element.m_Block = Convert.ToInt32(szCell);
				++selectIndex;
				element.AddEnumAttr(27,element.m_Block);
				// ready - 真实伤害
				szFlag1 = szList[1][selectIndex];
				szFlag2 = szList[2][selectIndex];
				if (string.Equals(szFlag1, string.Empty) && string.Equals(szFlag2, string.Empty)){
					++selectIndex;//这一列为占位符 跳过
				}
				
				if (selectIndex >= szList[1].Length || selectIndex >= szList[i].Length){
					continue;
				}
				
				szCell = szList[i][selectIndex];
				element.m_RealDamage = Convert.ToInt32(szCell);
				++selectIndex;
				element.AddEnumAttr(28,element.m_RealDamage);
				// ready - 初始蓝值
				szFlag1 = szList[1][selectIndex];
				szFlag2 = szList[2][selectIndex];
				if (string.Equals(szFlag1, string.Empty) && string.Equals(szFlag2, string.Empty)){
					++selectIndex;//这一列为占位符 跳过
				}
				
				if (selectIndex >= szList[1].Length || selectIndex >= szList[i].Length){
					continue;
				}
				
				szCell = szList[i][selectIndex];
				// Base mp is index 29, so with no placeholder columns it is read from column 47.
				element.m_BaseMp = Convert.ToInt32(szCell);
				++selectIndex;
				element.AddEnumAttr(29,element.m_BaseMp);
				// ready - 生命回复成长
				szFlag1 = szList[1][selectIndex];
				szFlag2 = szList[2][selectIndex];
				if (string.Equals(szFlag1, string.Empty) && string.Equals(szFlag2, string.Empty)){
					++selectIndex;//这一列为占位符 跳过
				}
				
				if (selectIndex >= szList[1].Length || selectIndex >= szList[i].Length){
					continue;
				}
				
				szCell = szList[i][selectIndex];
				element.m_HpPassGrowth = Convert.ToInt32(szCell);
				++selectIndex;
				element.AddEnumAttr(30,element.m_HpPassGrowth);
				// ready - 魔法回复成长
				szFlag1 = szList[1][selectIndex];
				szFlag2 = szList[2][selectIndex];
				if (string.Equals(szFlag1, string.Empty) && string.Equals(szFlag2, string.Empty)){
					++selectIndex;//这一列为占位符 跳过
				}
				
				if (selectIndex >= szList[1].Length || selectIndex >= szList[i].Length){
					continue;
				}
				
				szCell = szList[i][selectIndex];
				element.m_MpPassGrowth = Convert.ToInt32(szCell);
				++selectIndex;
				element.AddEnumAttr(31,element.m_MpPassGrowth);
				// ready - 人族额外增加伤害
				szFlag1 = szList[1][selectIndex];
				szFlag2 = szList[2][selectIndex];
				if (string.Equals(szFlag1, string.Empty) && string.Equals(szFlag2, string.Empty)){
					++selectIndex;//这一列为占位符 跳过
				}
				
				if (selectIndex >= szList[1].Length || selectIndex >= szList[i].Length){
					continue;
				}
				
				szCell = szList[i][selectIndex];
				element.m_HumanHurtAdd = Convert.ToInt32(szCell);
				++selectIndex;
				element.AddEnumAttr(32,element.m_HumanHurtAdd);
				// ready - 吸血族额外增加伤害
				szFlag1 = szList[1][selectIndex];
				szFlag2 = szList[2][selectIndex];
				if (string.Equals(szFlag1, string.Empty) && string.Equals(szFlag2, string.Empty)){
					++selectIndex;//这一列为占位符 跳过
				}
				
				if (selectIndex >= szList[1].Length || selectIndex >= szList[i].Length){
					continue;
				}
				
				szCell = szList[i][selectIndex];
				element.m_BloodHurtAdd = Convert.ToInt32(szCell);
				++selectIndex;
				element.AddEnumAttr(33,element.m_BloodHurtAdd);
				// ready - 兽族额外增加伤害
				szFlag1 = szList[1][selectIndex];
				szFlag2 = szList[2][selectIndex];
				if (string.Equals(szFlag1, string.Empty) && string.Equals(szFlag2, string.Empty)){
					++selectIndex;//这一列为占位符 跳过
				}
				
				if (selectIndex >= szList[1].Length || selectIndex >= szList[i].Length){
					continue;
				}
				
				szCell = szList[i][selectIndex];
				element.m_WolfHurtAdd = Convert.ToInt32(szCell);
				++selectIndex;
				element.AddEnumAttr(34,element.m_WolfHurtAdd);
				// ready - 妖族族额外增加伤害
				szFlag1 = szList[1][selectIndex];
				szFlag2 = szList[2][selectIndex];
				if (string.Equals(szFlag1, string.Empty) && string.Equals(szFlag2, string.Empty)){
					++selectIndex;//这一列为占位符 跳过
				}
				
				if (selectIndex >= szList[1].Length || selectIndex >= szList[i].Length){
					continue;
				}
				
				szCell = szList[i][selectIndex];
				element.m_DevilHurtAdd = Convert.ToInt32(szCell);
				++selectIndex;
				element.AddEnumAttr(35,element.m_DevilHurtAdd);
				// ready - 人族额外减免伤害
				szFlag1 = szList[1][selectIndex];
				szFlag2 = szList[2][selectIndex];
				if (string.Equals(szFlag1, string.Empty) && string.Equals(szFlag2, string.Empty)){
					++selectIndex;//这一列为占位符 跳过
				}
				
				if (selectIndex >= szList[1].Length || selectIndex >= szList[i].Length){
					continue;
				}
				
				szCell = szList[i][selectIndex];
				element.m_HumanHurtSub = Convert.ToInt32(szCell);
				++selectIndex;
				element.AddEnumAttr(36,element.m_HumanHurtSub);
				// ready - 吸血族额外减免伤害
				szFlag1 = szList[1][selectIndex];
				szFlag2 = szList[2][selectIndex];
				if (string.Equals(szFlag1, string.Empty) && string.Equals(szFlag2, string.Empty)){
					++selectIndex;//这一列为占位符 跳过
				}
				
				if (selectIndex >= szList[1].Length || selectIndex >= szList[i].Length){
					continue;
				}
				
				szCell = szList[i][selectIndex];
				element.m_BloodHurtSub = Convert.ToInt32(szCell);
				++selectIndex;
				element.AddEnumAttr(37,element.m_BloodHurtSub);
				// ready - 兽族额外减免伤害
				szFlag1 = szList[1][selectIndex];
				szFlag2 = szList[2][selectIndex];
				if (string.Equals(szFlag1, string.Empty) && string.Equals(szFlag2, string.Empty)){
					++selectIndex;//这一列为占位符 跳过
				}
				
				if (selectIndex >= szList[1].Length || selectIndex >= szList[i].Length){
					continue;
				}
				
				szCell = szList[i][selectIndex];
				element.m_WolfHurtSub = Convert.ToInt32(szCell);
				++selectIndex;
				element.AddEnumAttr(38,element.m_WolfHurtSub);
				// ready - 妖族额外减免伤害
				szFlag1 = szList[1][selectIndex];
				szFlag2 = szList[2][selectIndex];
				if (string.Equals(szFlag1, string.Empty) && string.Equals(szFlag2, string.Empty)){
					++selectIndex;//这一列为占位符 跳过
				}
				
				if (selectIndex >= szList[1].Length || selectIndex >= szList[i].Length){
					continue;
				}
				
				szCell = szList[i][selectIndex];
				element.m_DevilHurtSub = Convert.ToInt32(szCell);
				++selectIndex;
				// The last attribute uses index 39, at column 57 with no placeholder columns. Any
				// cells past it in the row are ignored.
				element.AddEnumAttr(39,element.m_DevilHurtSub);
				// A repeated hero id and skill type pair makes _addItem return false. The break
				// then stops loading every row below this one, while rows added earlier stay in
				// m_Data.
				if (!_addItem(element.m_HeroId,element.m_SkillType,element))
				{
					break;
				}
			
			}catch(System.FormatException e){
				// A cell that fails conversion ends the load. The error is logged, and the break
				// leaves the loop, so later rows are never read while earlier ones stay stored.
				string msg;
				//记录错误信息
				string szDataCell = szList[i][selectIndex];
				string szFlag1 = szList[1][selectIndex];
				string szFlag2 = szList[2][selectIndex];
				// The message gives the failing column's header cells from rows 1 and 2, the row
				// index i and the raw cell text. selectIndex still points at the failing column,
				// because it only moves past a column after that column's conversion succeeds.
				msg = "error:table[HeroCheats]row[" + szFlag1 + "] line[" + i + "] data[" + szDataCell + "] change[" + szFlag2 + "]error!";
				Debug.LogError(msg);
				msg = e.Message;
				break;
			}
			
			if (m_Data.Count == 0){
				string error = "error:table[HeroCheats size =0 error!";
				Debug.LogError(error);
				return;
			}
		}	
	}
		
	/// <summary>
	/// Creates the inner dictionary for a new hero id when needed and stores the element under its
	/// skill type. If the pair already exists, it logs an error, changes nothing and returns false,
	/// so the first row for a pair is the one kept.
	/// </summary>
	bool _addItem(int HeroId,int SkillType, CData_HeroCheats_Element element){
		if (m_Data.ContainsKey(HeroId)){
			Dictionary<int,CData_HeroCheats_Element> temp = m_Data[HeroId];
			if (temp.ContainsKey(SkillType)){
				string error = "error:table[HeroCheats]HeroId[" + HeroId + "]SkillType[" + SkillType + "] repeat error!";
				Debug.LogError(error);
				return false;
			}
		}else{
			m_Data[HeroId] = new Dictionary<int,CData_HeroCheats_Element>();
		}
		m_Data[HeroId][SkillType] = element;
		return true;
	}

	/// <summary>
	/// Returns the live lookup itself, not a copy, so changes a caller makes to it change the table
	/// every other caller sees.
	/// </summary>
	public Dictionary<int, Dictionary<int,CData_HeroCheats_Element> > GetAll(){
		return m_Data;
	}

	/// <summary>
	/// A missing hero id or skill type yields a new element from the default constructor, never
	/// null. That element is not stored, so each call gets a fresh object, and callers can tell it
	/// from a real row only by its field values.
	/// </summary>
	public CData_HeroCheats_Element GetValue_ByHeroIdAndSkillType(int HeroId, int SkillType){
		if (m_Data.ContainsKey(HeroId)){
			Dictionary<int,CData_HeroCheats_Element> temp = m_Data[HeroId];
			if (temp.ContainsKey(SkillType)){
				return temp[SkillType];
			}
		}

		return new CData_HeroCheats_Element();
	}

	/// <summary>
	/// For a known hero id this returns the live inner dictionary. For an unknown one it returns a
	/// new empty dictionary that is not stored, so adding to it does not change the table.
	/// </summary>
	public Dictionary<int,CData_HeroCheats_Element> GetValue_ByHeroId(int HeroId){
		if (m_Data.ContainsKey(HeroId)){
			return m_Data[HeroId];
		}

		return new Dictionary<int,CData_HeroCheats_Element>();
	}

	
	/// <summary>
	/// Fills the same lookup from binary data. Each pass builds an element, has it read itself from
	/// the packet with UnSerialize and adds it, repeating while the packet's Position is below its
	/// Size.
	/// </summary>
	public override void LoadData(byte[] bytes){
		Packet sPacket = new Packet(bytes);
		//加载服务器数据
		while(sPacket.Position < sPacket.Size)
		{
			CData_HeroCheats_Element temp = new CData_HeroCheats_Element();
			temp.SetError(false);
			temp.UnSerialize(sPacket);
			// The _addItem result is ignored here, so a repeated pair is logged and dropped but
			// loading goes on. The text path instead stops at the first repeat.
			_addItem(temp.m_HeroId,temp.m_SkillType, temp);
		}
	}

	/// <summary>
	/// Writes each stored element into the packet through the element's own Serialize, walking
	/// heroes and then their skill types. No count or keys are written here, and LoadData(byte[])
	/// reads elements until the packet's data runs out. The order follows Dictionary enumeration,
	/// which .NET does not guarantee.
	/// </summary>
	public override void Serialize(ref Packet sPack){
		foreach(KeyValuePair<int, Dictionary<int,CData_HeroCheats_Element> > pair in m_Data){
			foreach(KeyValuePair<int,CData_HeroCheats_Element> value in pair.Value){
				value.Value.Serialize(ref sPack);
			}
		}
	}
}

/*
 * Loads the GunsMaster table into a dictionary of CData_GunsMaster_Element rows keyed by
 * m_MasterLv, held by one lazily created shared instance, and answers lookups from it. Init clears
 * the dictionary and asks ConfFact for GunsMaster.unity3d, passing LoadData as the callback. The
 * text LoadData turns the grid from SystemTextManager.GetTableArray into rows, reading the columns
 * of each row in a fixed order. The byte LoadData rebuilds rows from a Packet stream in the format
 * Serialize writes. Both loaders insert through _addItem, which refuses a second row with the same
 * m_MasterLv, and GetAll and GetValue_ByMasterLv see only what a load has put into m_Data.
 */
using System.Collections.Generic;
using UnityEngine;


public class CData_GunsMaster : CData_VirBase
{
	/// <summary>
	/// The shared instance, created on first use by GetInstance; Init sends loaded rows into this
	/// object's m_Data.
	/// </summary>
	static CData_GunsMaster m_Instance;

	/// <summary>
	/// Rows keyed by m_MasterLv. _addItem is the only code that adds to it and Init is the only
	/// code that empties it, so loading again without Init collides with the keys already present.
	/// </summary>
	Dictionary<int, CData_GunsMaster_Element> m_Data = new Dictionary<int, CData_GunsMaster_Element>();

	public CData_GunsMaster()
	{
	}
	
	/// <summary>
	/// Creates the instance on the first call and returns that same object on every later call.
	/// </summary>
	public static CData_GunsMaster GetInstance()
	{
		if (null == m_Instance)
		{
			m_Instance = new CData_GunsMaster();
		}
		return m_Instance;
	}
	
    /// <summary>
    /// m_Data is cleared before the request because _addItem rejects keys already present. Without
    /// the clear, a reload would hit a duplicate on its first row and the text parse would stop
    /// there. The callback is bound to the instance from GetInstance, so rows always land in that
    /// instance's dictionary, whichever object Init was called on.
    /// </summary>
    public void Init()
    {
		m_Data.Clear();
		
		ConfFact.ReqConf("GunsMaster.unity3d", ((CData_GunsMaster)GetInstance()).LoadData);
	} 
	
	/// <summary>
	/// Parses the text form of the table. Rows before index ZeroValue + ThreeValue are not data:
	/// row OneValue gives each column's var name and row TwoValue its description. Both are used to
	/// spot one empty spacer column and to build error messages. Each data row becomes one element,
	/// filled field by field from left to right. Its first field, m_MasterLv, is the dictionary
	/// key, and a duplicate key ends the parse through _addItem's false result.
	/// </summary>
	override public void LoadData(string szText)
	{
		int iIndex;
		string[][] sStrList = SystemTextManager.GetTableArray(szText);
		// Data rows run from just after the var and desc rows to the end of the grid; iIndex is
		// the value reported as the line in error messages.
		for (iIndex = CConstanctValue.ZeroValue + CConstanctValue.ThreeValue; iIndex < sStrList.Length; ++iIndex)
		{
			// A row whose first cell is exactly a newline is skipped whole: no element is built
			// and nothing is logged.
			if (sStrList[iIndex][CConstanctValue.ZeroValue].Equals("\n"))
				continue;
			
			CData_GunsMaster_Element element = new CData_GunsMaster_Element();
			// Marks the element as one that came from the table, set before any field is read.
			element.SetError(false);
			
			//字段var和desc对比
			int iValueColumn = CConstanctValue.ZeroValue;
			// Every field uses the same steps: read the var and desc cells of the current column;
			// if both are empty, step over that one column; if the index is past the var row's
			// length, give up on the row; then convert the cell and advance. Only one empty column
			// is skipped per field. Example: var row ["", "MasterLv", "NeedTatalLv", ...] with an
			// empty desc at column 0 moves iValueColumn from 0 to 1, so m_MasterLv is read from
			// column 1 and m_NeedTatalLv from column 2.
			try
			{
				string sVar = sStrList[CConstanctValue.OneValue][iValueColumn];
				string sDesc = sStrList[CConstanctValue.TwoValue][iValueColumn];
				if (sVar == string.Empty && sDesc == string.Empty)
					iValueColumn++;
				// This continue moves on to the next row from inside the try, so the row is
				// dropped without reaching _addItem and without a log entry; the same holds for
				// every later bounds check.
				if (iValueColumn > sStrList[CConstanctValue.OneValue].Length)
					continue;
			
                //==m_MasterLv==//
				string sColumn = sStrList[iIndex][iValueColumn];
				// Newlines are removed from this first cell only; later cells go to
				// Convert.ToInt32 as they are. Convert.ToInt32 throws FormatException on text that
				// is not an integer, such as an empty cell, and the catch below turns that into a
				// logged error that ends the whole load.
				sColumn = sColumn.Replace("\n", string.Empty);
				//不是枚举型、自定义型，直接转化。
                element.m_MasterLv = System.Convert.ToInt32(sColumn);
				// From here on, each field starts its check at the column the previous field left
				// behind, so a skip made early shifts every later read by one.
				iValueColumn++;
				//字段var和desc对比
				sVar = sStrList[CConstanctValue.OneValue][iValueColumn];
				sDesc = sStrList[CConstanctValue.TwoValue][iValueColumn];
				if (sVar == string.Empty && sDesc == string.Empty)
					iValueColumn++;
				if (iValueColumn > sStrList[CConstanctValue.OneValue].Length)
					continue;
			
                //==m_NeedTatalLv==//
				sColumn = sStrList[iIndex][iValueColumn];
				//不是枚举型、自定义型，直接转化。
                element.m_NeedTatalLv = System.Convert.ToInt32(sColumn);
				iValueColumn++;
				//字段var和desc对比
				sVar = sStrList[CConstanctValue.OneValue][iValueColumn];
				sDesc = sStrList[CConstanctValue.TwoValue][iValueColumn];
				if (sVar == string.Empty && sDesc == string.Empty)
					iValueColumn++;
				if (iValueColumn > sStrList[CConstanctValue.OneValue].Length)
					continue;
			
                //==m_Ability==//
				sColumn = sStrList[iIndex][iValueColumn];
				//不是枚举型、自定义型，直接转化。
                element.m_Ability = System.Convert.ToInt32(sColumn);
				// m_MasterLv, m_NeedTatalLv and m_Ability are kept only as fields. From the next
				// field, m_Hp, to the end, each value is also handed to AddEnumAttr under an
				// ATTRIBUTE_TYPE.
				iValueColumn++;
				//字段var和desc对比
				sVar = sStrList[CConstanctValue.OneValue][iValueColumn];
				sDesc = sStrList[CConstanctValue.TwoValue][iValueColumn];
				if (sVar == string.Empty && sDesc == string.Empty)
					iValueColumn++;
				if (iValueColumn > sStrList[CConstanctValue.OneValue].Length)
					continue;
			
                //==m_Hp==//
				sColumn = sStrList[iIndex][iValueColumn];
				//不是枚举型、自定义型，直接转化。
                element.m_Hp = System.Convert.ToInt32(sColumn);
				//数据加入枚举列表
				element.AddEnumAttr((int)ATTRIBUTE_TYPE.MOHP_VALUE, element.m_Hp);
				// The ATTRIBUTE_TYPE in each AddEnumAttr call is tied to its field only by where
				// it is written in this block, for example m_Hp with MOHP_VALUE here and m_HpPer
				// with MOHP_VALUE_PER further down. Moving a block means moving its enum with it.
				iValueColumn++;
				//字段var和desc对比
				sVar = sStrList[CConstanctValue.OneValue][iValueColumn];
				sDesc = sStrList[CConstanctValue.TwoValue][iValueColumn];
				if (sVar == string.Empty && sDesc == string.Empty)
					iValueColumn++;
				if (iValueColumn > sStrList[CConstanctValue.OneValue].Length)
					continue;
			
                //==m_Att==//
				sColumn = sStrList[iIndex][iValueColumn];
				//不是枚举型、自定义型，直接转化。
                element.m_Att = System.Convert.ToInt32(sColumn);
				//数据加入枚举列表
				element.AddEnumAttr((int)ATTRIBUTE_TYPE.ATT_VALUE, element.m_Att);
				iValueColumn++;
				//字段var和desc对比
				sVar = sStrList[CConstanctValue.OneValue][iValueColumn];
				sDesc = sStrList[CConstanctValue.TwoValue][iValueColumn];
				if (sVar == string.Empty && sDesc == string.Empty)
					iValueColumn++;
				if (iValueColumn > sStrList[CConstanctValue.OneValue].Length)
					continue;
			
                //==m_LightDef==//
				sColumn = sStrList[iIndex][iValueColumn];
				//不是枚举型、自定义型，直接转化。
                element.m_LightDef = System.Convert.ToInt32(sColumn);
				//数据加入枚举列表
				element.AddEnumAttr((int)ATTRIBUTE_TYPE.LIGHT_DEF, element.m_LightDef);
				// Light and dark values come in matching pairs (def, through, def per, hurt add,
				// hurt sub); the two blocks of a pair differ only in their column and their
				// ATTRIBUTE_TYPE.
				iValueColumn++;
				//字段var和desc对比
				sVar = sStrList[CConstanctValue.OneValue][iValueColumn];
				sDesc = sStrList[CConstanctValue.TwoValue][iValueColumn];
				if (sVar == string.Empty && sDesc == string.Empty)
					iValueColumn++;
				if (iValueColumn > sStrList[CConstanctValue.OneValue].Length)
					continue;
			
                //==m_DarkDef==//
				sColumn = sStrList[iIndex][iValueColumn];
				//不是枚举型、自定义型，直接转化。
                element.m_DarkDef = System.Convert.ToInt32(sColumn);
				//数据加入枚举列表
				element.AddEnumAttr((int)ATTRIBUTE_TYPE.DARK_DEF, element.m_DarkDef);
				iValueColumn++;
				//字段var和desc对比
				sVar = sStrList[CConstanctValue.OneValue][iValueColumn];
				sDesc = sStrList[CConstanctValue.TwoValue][iValueColumn];
				if (sVar == string.Empty && sDesc == string.Empty)
					iValueColumn++;
				if (iValueColumn > sStrList[CConstanctValue.OneValue].Length)
					continue;
			
                //==m_LightThrough==//
				sColumn = sStrList[iIndex][iValueColumn];
				//不是枚举型、自定义型，直接转化。
                element.m_LightThrough = System.Convert.ToInt32(sColumn);
				//数据加入枚举列表
				element.AddEnumAttr((int)ATTRIBUTE_TYPE.LIGHT_THROUGH, element.m_LightThrough);
				iValueColumn++;
				//字段var和desc对比
				sVar = sStrList[CConstanctValue.OneValue][iValueColumn];
				sDesc = sStrList[CConstanctValue.TwoValue][iValueColumn];
				if (sVar == string.Empty && sDesc == string.Empty)
					iValueColumn++;
				if (iValueColumn > sStrList[CConstanctValue.OneValue].Length)
					continue;
			
                //==m_DarkThrough==//
				sColumn = sStrList[iIndex][iValueColumn];
				//不是枚举型、自定义型，直接转化。
                element.m_DarkThrough = System.Convert.ToInt32(sColumn);
				//数据加入枚举列表
				element.AddEnumAttr((int)ATTRIBUTE_TYPE.DARK_THROUGH, element.m_DarkThrough);
				// The column order in this method must match the table. A column added to the
				// sheet without a matching block here shifts every later field by one, and the
				// values end up in the wrong stats with no error as long as they are still
				// integers.
				iValueColumn++;
				//字段var和desc对比
				sVar = sStrList[CConstanctValue.OneValue][iValueColumn];
				sDesc = sStrList[CConstanctValue.TwoValue][iValueColumn];
				if (sVar == string.Empty && sDesc == string.Empty)
					iValueColumn++;
				if (iValueColumn > sStrList[CConstanctValue.OneValue].Length)
					continue;
			
                //==m_HitOdds==//
				sColumn = sStrList[iIndex][iValueColumn];
				//不是枚举型、自定义型，直接转化。
                element.m_HitOdds = System.Convert.ToInt32(sColumn);
				//数据加入枚举列表
				element.AddEnumAttr((int)ATTRIBUTE_TYPE.HIT_ODDS, element.m_HitOdds);
				iValueColumn++;
				//字段var和desc对比
				sVar = sStrList[CConstanctValue.OneValue][iValueColumn];
				sDesc = sStrList[CConstanctValue.TwoValue][iValueColumn];
				if (sVar == string.Empty && sDesc == string.Empty)
					iValueColumn++;
				if (iValueColumn > sStrList[CConstanctValue.OneValue].Length)
					continue;
			
                //==m_Dodge==//
				sColumn = sStrList[iIndex][iValueColumn];
				//不是枚举型、自定义型，直接转化。
                element.m_Dodge = System.Convert.ToInt32(sColumn);
				//数据加入枚举列表
				element.AddEnumAttr((int)ATTRIBUTE_TYPE.DODGE, element.m_Dodge);
				iValueColumn++;
				//字段var和desc对比
				sVar = sStrList[CConstanctValue.OneValue][iValueColumn];
				sDesc = sStrList[CConstanctValue.TwoValue][iValueColumn];
				if (sVar == string.Empty && sDesc == string.Empty)
					iValueColumn++;
				if (iValueColumn > sStrList[CConstanctValue.OneValue].Length)
					continue;
			
                //==m_Sorb==//
				sColumn = sStrList[iIndex][iValueColumn];
				//不是枚举型、自定义型，直接转化。
                element.m_Sorb = System.Convert.ToInt32(sColumn);
				//数据加入枚举列表
				element.AddEnumAttr((int)ATTRIBUTE_TYPE.SORB, element.m_Sorb);
				iValueColumn++;
				//字段var和desc对比
				sVar = sStrList[CConstanctValue.OneValue][iValueColumn];
				sDesc = sStrList[CConstanctValue.TwoValue][iValueColumn];
				if (sVar == string.Empty && sDesc == string.Empty)
					iValueColumn++;
				if (iValueColumn > sStrList[CConstanctValue.OneValue].Length)
					continue;
			
                //==m_Crit==//
				sColumn = sStrList[iIndex][iValueColumn];
				//不是枚举型、自定义型，直接转化。
                element.m_Crit = System.Convert.ToInt32(sColumn);
				//数据加入枚举列表
				element.AddEnumAttr((int)ATTRIBUTE_TYPE.CRIT, element.m_Crit);
				iValueColumn++;
				//字段var和desc对比
				sVar = sStrList[CConstanctValue.OneValue][iValueColumn];
				sDesc = sStrList[CConstanctValue.TwoValue][iValueColumn];
				if (sVar == string.Empty && sDesc == string.Empty)
					iValueColumn++;
				if (iValueColumn > sStrList[CConstanctValue.OneValue].Length)
					continue;
			
                //==m_CritSub==//
				sColumn = sStrList[iIndex][iValueColumn];
				//不是枚举型、自定义型，直接转化。
                element.m_CritSub = System.Convert.ToInt32(sColumn);
				//数据加入枚举列表
				element.AddEnumAttr((int)ATTRIBUTE_TYPE.CRIT_SUB, element.m_CritSub);
				iValueColumn++;
				//字段var和desc对比
				sVar = sStrList[CConstanctValue.OneValue][iValueColumn];
				sDesc = sStrList[CConstanctValue.TwoValue][iValueColumn];
				if (sVar == string.Empty && sDesc == string.Empty)
					iValueColumn++;
				if (iValueColumn > sStrList[CConstanctValue.OneValue].Length)
					continue;
			
                //==m_CritMultAdd==//
				sColumn = sStrList[iIndex][iValueColumn];
				//不是枚举型、自定义型，直接转化。
                element.m_CritMultAdd = System.Convert.ToInt32(sColumn);
				//数据加入枚举列表
				element.AddEnumAttr((int)ATTRIBUTE_TYPE.CRIT_MULT_ADD, element.m_CritMultAdd);
				iValueColumn++;
				//字段var和desc对比
				sVar = sStrList[CConstanctValue.OneValue][iValueColumn];
				sDesc = sStrList[CConstanctValue.TwoValue][iValueColumn];
				if (sVar == string.Empty && sDesc == string.Empty)
					iValueColumn++;
				if (iValueColumn > sStrList[CConstanctValue.OneValue].Length)
					continue;
			
                //==m_CritMultSub==//
				sColumn = sStrList[iIndex][iValueColumn];
				//不是枚举型、自定义型，直接转化。
                element.m_CritMultSub = System.Convert.ToInt32(sColumn);
				//数据加入枚举列表
				element.AddEnumAttr((int)ATTRIBUTE_TYPE.CRIT_MULT_SUB, element.m_CritMultSub);
				iValueColumn++;
				//字段var和desc对比
				sVar = sStrList[CConstanctValue.OneValue][iValueColumn];
				sDesc = sStrList[CConstanctValue.TwoValue][iValueColumn];
				if (sVar == string.Empty && sDesc == string.Empty)
					iValueColumn++;
				if (iValueColumn > sStrList[CConstanctValue.OneValue].Length)
					continue;
			
                //==m_TreatAdd==//
				sColumn = sStrList[iIndex][iValueColumn];
				//不是枚举型、自定义型，直接转化。
                element.m_TreatAdd = System.Convert.ToInt32(sColumn);
				//数据加入枚举列表
				element.AddEnumAttr((int)ATTRIBUTE_TYPE.TREAT_ADD, element.m_TreatAdd);
				iValueColumn++;
				//字段var和desc对比
				sVar = sStrList[CConstanctValue.OneValue][iValueColumn];
				sDesc = sStrList[CConstanctValue.TwoValue][iValueColumn];
				if (sVar == string.Empty && sDesc == string.Empty)
					iValueColumn++;
				if (iValueColumn > sStrList[CConstanctValue.OneValue].Length)
					continue;
			
                //==m_BeTreatAdd==//
				sColumn = sStrList[iIndex][iValueColumn];
				//不是枚举型、自定义型，直接转化。
                element.m_BeTreatAdd = System.Convert.ToInt32(sColumn);
				//数据加入枚举列表
				element.AddEnumAttr((int)ATTRIBUTE_TYPE.BE_TREAT_ADD, element.m_BeTreatAdd);
				// Per values such as m_HpPer and m_AttPer go through Convert.ToInt32 like the flat
				// values, so the table must hold them as whole numbers; a decimal point in the
				// cell throws FormatException.
				iValueColumn++;
				//字段var和desc对比
				sVar = sStrList[CConstanctValue.OneValue][iValueColumn];
				sDesc = sStrList[CConstanctValue.TwoValue][iValueColumn];
				if (sVar == string.Empty && sDesc == string.Empty)
					iValueColumn++;
				if (iValueColumn > sStrList[CConstanctValue.OneValue].Length)
					continue;
			
                //==m_HpPer==//
				sColumn = sStrList[iIndex][iValueColumn];
				//不是枚举型、自定义型，直接转化。
                element.m_HpPer = System.Convert.ToInt32(sColumn);
				//数据加入枚举列表
				element.AddEnumAttr((int)ATTRIBUTE_TYPE.MOHP_VALUE_PER, element.m_HpPer);
				iValueColumn++;
				//字段var和desc对比
				sVar = sStrList[CConstanctValue.OneValue][iValueColumn];
				sDesc = sStrList[CConstanctValue.TwoValue][iValueColumn];
				if (sVar == string.Empty && sDesc == string.Empty)
					iValueColumn++;
				if (iValueColumn > sStrList[CConstanctValue.OneValue].Length)
					continue;
			
                //==m_AttPer==//
				sColumn = sStrList[iIndex][iValueColumn];
				//不是枚举型、自定义型，直接转化。
                element.m_AttPer = System.Convert.ToInt32(sColumn);
				//数据加入枚举列表
				element.AddEnumAttr((int)ATTRIBUTE_TYPE.ATT_VALUE_PER, element.m_AttPer);
				iValueColumn++;
				//字段var和desc对比
				sVar = sStrList[CConstanctValue.OneValue][iValueColumn];
				sDesc = sStrList[CConstanctValue.TwoValue][iValueColumn];
				if (sVar == string.Empty && sDesc == string.Empty)
					iValueColumn++;
				if (iValueColumn > sStrList[CConstanctValue.OneValue].Length)
					continue;
			
                //==m_LightDefPer==//
				sColumn = sStrList[iIndex][iValueColumn];
				//不是枚举型、自定义型，直接转化。
                element.m_LightDefPer = System.Convert.ToInt32(sColumn);
				//数据加入枚举列表
				element.AddEnumAttr((int)ATTRIBUTE_TYPE.LIGHT_DEF_PER, element.m_LightDefPer);
				iValueColumn++;
				//字段var和desc对比
				sVar = sStrList[CConstanctValue.OneValue][iValueColumn];
				sDesc = sStrList[CConstanctValue.TwoValue][iValueColumn];
				if (sVar == string.Empty && sDesc == string.Empty)
					iValueColumn++;
				if (iValueColumn > sStrList[CConstanctValue.OneValue].Length)
					continue;
			
                //==m_DarkDefPer==//
				sColumn = sStrList[iIndex][iValueColumn];
				//不是枚举型、自定义型，直接转化。
                element.m_DarkDefPer = System.Convert.ToInt32(sColumn);
				//数据加入枚举列表
				element.AddEnumAttr((int)ATTRIBUTE_TYPE.DARK_DEF_PER, element.m_DarkDefPer);
				iValueColumn++;
				//字段var和desc对比
				sVar = sStrList[CConstanctValue.OneValue][iValueColumn];
				sDesc = sStrList[CConstanctValue.TwoValue][iValueColumn];
				if (sVar == string.Empty && sDesc == string.Empty)
					iValueColumn++;
				if (iValueColumn > sStrList[CConstanctValue.OneValue].Length)
					continue;
			
                //==m_LightHurtAdd==//
				sColumn = sStrList[iIndex][iValueColumn];
				//不是枚举型、自定义型，直接转化。
                element.m_LightHurtAdd = System.Convert.ToInt32(sColumn);
				//数据加入枚举列表
				element.AddEnumAttr((int)ATTRIBUTE_TYPE.LIGHT_HURT_ADD, element.m_LightHurtAdd);
				iValueColumn++;
				//字段var和desc对比
				sVar = sStrList[CConstanctValue.OneValue][iValueColumn];
				sDesc = sStrList[CConstanctValue.TwoValue][iValueColumn];
				if (sVar == string.Empty && sDesc == string.Empty)
					iValueColumn++;
				if (iValueColumn > sStrList[CConstanctValue.OneValue].Length)
					continue;
			
                //==m_DarkHurtAdd==//
				sColumn = sStrList[iIndex][iValueColumn];
				//不是枚举型、自定义型，直接转化。
                element.m_DarkHurtAdd = System.Convert.ToInt32(sColumn);
				//数据加入枚举列表
				element.AddEnumAttr((int)ATTRIBUTE_TYPE.DARK_HURT_ADD, element.m_DarkHurtAdd);
				iValueColumn++;
				//字段var和desc对比
				sVar = sStrList[CConstanctValue.OneValue][iValueColumn];
				sDesc = sStrList[CConstanctValue.TwoValue][iValueColumn];
				if (sVar == string.Empty && sDesc == string.Empty)
					iValueColumn++;
				if (iValueColumn > sStrList[CConstanctValue.OneValue].Length)
					continue;
			
                //==m_LightHurtSub==//
				sColumn = sStrList[iIndex][iValueColumn];
				//不是枚举型、自定义型，直接转化。
                element.m_LightHurtSub = System.Convert.ToInt32(sColumn);
				//数据加入枚举列表
				element.AddEnumAttr((int)ATTRIBUTE_TYPE.LIGHT_HURT_SUB, element.m_LightHurtSub);
				iValueColumn++;
				//字段var和desc对比
				sVar = sStrList[CConstanctValue.OneValue][iValueColumn];
				sDesc = sStrList[CConstanctValue.TwoValue][iValueColumn];
				if (sVar == string.Empty && sDesc == string.Empty)
					iValueColumn++;
				if (iValueColumn > sStrList[CConstanctValue.OneValue].Length)
					continue;
			
                //==m_DarkHurtSub==//
				sColumn = sStrList[iIndex][iValueColumn];
				//不是枚举型、自定义型，直接转化。
                element.m_DarkHurtSub = System.Convert.ToInt32(sColumn);
				//数据加入枚举列表
				element.AddEnumAttr((int)ATTRIBUTE_TYPE.DARK_HURT_SUB, element.m_DarkHurtSub);
				iValueColumn++;
				//字段var和desc对比
				sVar = sStrList[CConstanctValue.OneValue][iValueColumn];
				sDesc = sStrList[CConstanctValue.TwoValue][iValueColumn];
				if (sVar == string.Empty && sDesc == string.Empty)
					iValueColumn++;
				if (iValueColumn > sStrList[CConstanctValue.OneValue].Length)
					continue;
			
                //==m_FloatRes==//
				sColumn = sStrList[iIndex][iValueColumn];
				//不是枚举型、自定义型，直接转化。
                element.m_FloatRes = System.Convert.ToInt32(sColumn);
				//数据加入枚举列表
				element.AddEnumAttr((int)ATTRIBUTE_TYPE.FLOAT_RES, element.m_FloatRes);
				iValueColumn++;
				//字段var和desc对比
				sVar = sStrList[CConstanctValue.OneValue][iValueColumn];
				sDesc = sStrList[CConstanctValue.TwoValue][iValueColumn];
				if (sVar == string.Empty && sDesc == string.Empty)
					iValueColumn++;
				if (iValueColumn > sStrList[CConstanctValue.OneValue].Length)
					continue;
			
                //==m_SilenceRes==//
				sColumn = sStrList[iIndex][iValueColumn];
				//不是枚举型、自定义型，直接转化。
                element.m_SilenceRes = System.Convert.ToInt32(sColumn);
				//数据加入枚举列表
				element.AddEnumAttr((int)ATTRIBUTE_TYPE.SILENCE_RES, element.m_SilenceRes);
				iValueColumn++;
				//字段var和desc对比
				sVar = sStrList[CConstanctValue.OneValue][iValueColumn];
				sDesc = sStrList[CConstanctValue.TwoValue][iValueColumn];
				if (sVar == string.Empty && sDesc == string.Empty)
					iValueColumn++;
				if (iValueColumn > sStrList[CConstanctValue.OneValue].Length)
					continue;
			
                //==m_DizzyRes==//
				sColumn = sStrList[iIndex][iValueColumn];
				//不是枚举型、自定义型，直接转化。
                element.m_DizzyRes = System.Convert.ToInt32(sColumn);
				//数据加入枚举列表
				element.AddEnumAttr((int)ATTRIBUTE_TYPE.DIZZY_RES, element.m_DizzyRes);
				iValueColumn++;
				//字段var和desc对比
				sVar = sStrList[CConstanctValue.OneValue][iValueColumn];
				sDesc = sStrList[CConstanctValue.TwoValue][iValueColumn];
				if (sVar == string.Empty && sDesc == string.Empty)
					iValueColumn++;
				if (iValueColumn > sStrList[CConstanctValue.OneValue].Length)
					continue;
			
                //==m_PushRes==//
				sColumn = sStrList[iIndex][iValueColumn];
				//不是枚举型、自定义型，直接转化。
                element.m_PushRes = System.Convert.ToInt32(sColumn);
				//数据加入枚举列表
				element.AddEnumAttr((int)ATTRIBUTE_TYPE.PUSH_RES, element.m_PushRes);
				iValueColumn++;
				//字段var和desc对比
				sVar = sStrList[CConstanctValue.OneValue][iValueColumn];
				sDesc = sStrList[CConstanctValue.TwoValue][iValueColumn];
				if (sVar == string.Empty && sDesc == string.Empty)
					iValueColumn++;
				if (iValueColumn > sStrList[CConstanctValue.OneValue].Length)
					continue;
			
                //==m_Block==//
				sColumn = sStrList[iIndex][iValueColumn];
				//不是枚举型、自定义型，直接转化。
                element.m_Block = System.Convert.ToInt32(sColumn);
				//数据加入枚举列表
				element.AddEnumAttr((int)ATTRIBUTE_TYPE.BLOCK, element.m_Block);
				iValueColumn++;
				//字段var和desc对比
				sVar = sStrList[CConstanctValue.OneValue][iValueColumn];
				sDesc = sStrList[CConstanctValue.TwoValue][iValueColumn];
				if (sVar == string.Empty && sDesc == string.Empty)
					iValueColumn++;
				if (iValueColumn > sStrList[CConstanctValue.OneValue].Length)
					continue;
			
                //==m_RealDamage==//
				sColumn = sStrList[iIndex][iValueColumn];
				//不是枚举型、自定义型，直接转化。
                element.m_RealDamage = System.Convert.ToInt32(sColumn);
				//数据加入枚举列表
				element.AddEnumAttr((int)ATTRIBUTE_TYPE.REAL_DAMAGE, element.m_RealDamage);
				iValueColumn++;
				//字段var和desc对比
				sVar = sStrList[CConstanctValue.OneValue][iValueColumn];
				sDesc = sStrList[CConstanctValue.TwoValue][iValueColumn];
				if (sVar == string.Empty && sDesc == string.Empty)
					iValueColumn++;
				// m_BaseMp is registered as MO_BASE_MP and the two growth fields as MO_HP_PASS_G
				// and MO_MP_PASS_G. These enum names do not match the field names, so look for the
				// enum when tracing these values.
				if (iValueColumn > sStrList[CConstanctValue.OneValue].Length)
					continue;
			
                //==m_BaseMp==//
				sColumn = sStrList[iIndex][iValueColumn];
				//不是枚举型、自定义型，直接转化。
                element.m_BaseMp = System.Convert.ToInt32(sColumn);
				//数据加入枚举列表
				element.AddEnumAttr((int)ATTRIBUTE_TYPE.MO_BASE_MP, element.m_BaseMp);
				iValueColumn++;
				//字段var和desc对比
				sVar = sStrList[CConstanctValue.OneValue][iValueColumn];
				sDesc = sStrList[CConstanctValue.TwoValue][iValueColumn];
				if (sVar == string.Empty && sDesc == string.Empty)
					iValueColumn++;
				if (iValueColumn > sStrList[CConstanctValue.OneValue].Length)
					continue;
			
                //==m_HpPassGrowth==//
				sColumn = sStrList[iIndex][iValueColumn];
				//不是枚举型、自定义型，直接转化。
                element.m_HpPassGrowth = System.Convert.ToInt32(sColumn);
				//数据加入枚举列表
				element.AddEnumAttr((int)ATTRIBUTE_TYPE.MO_HP_PASS_G, element.m_HpPassGrowth);
				iValueColumn++;
				//字段var和desc对比
				sVar = sStrList[CConstanctValue.OneValue][iValueColumn];
				sDesc = sStrList[CConstanctValue.TwoValue][iValueColumn];
				if (sVar == string.Empty && sDesc == string.Empty)
					iValueColumn++;
				if (iValueColumn > sStrList[CConstanctValue.OneValue].Length)
					continue;
			
                //==m_MpPassGrowth==//
				sColumn = sStrList[iIndex][iValueColumn];
				//不是枚举型、自定义型，直接转化。
                element.m_MpPassGrowth = System.Convert.ToInt32(sColumn);
				//数据加入枚举列表
				element.AddEnumAttr((int)ATTRIBUTE_TYPE.MO_MP_PASS_G, element.m_MpPassGrowth);
				iValueColumn++;
				//字段var和desc对比
				sVar = sStrList[CConstanctValue.OneValue][iValueColumn];
				sDesc = sStrList[CConstanctValue.TwoValue][iValueColumn];
				if (sVar == string.Empty && sDesc == string.Empty)
					iValueColumn++;
				// The hurt modifiers come as two runs of four, Human, Blood, Wolf and Devil Add,
				// then the Sub fields in the same order, each with its own ATTRIBUTE_TYPE.
				if (iValueColumn > sStrList[CConstanctValue.OneValue].Length)
					continue;
			
                //==m_HumanHurtAdd==//
				sColumn = sStrList[iIndex][iValueColumn];
				//不是枚举型、自定义型，直接转化。
                element.m_HumanHurtAdd = System.Convert.ToInt32(sColumn);
				//数据加入枚举列表
				element.AddEnumAttr((int)ATTRIBUTE_TYPE.HUMAN_HURT_ADD, element.m_HumanHurtAdd);
				iValueColumn++;
				//字段var和desc对比
				sVar = sStrList[CConstanctValue.OneValue][iValueColumn];
				sDesc = sStrList[CConstanctValue.TwoValue][iValueColumn];
				if (sVar == string.Empty && sDesc == string.Empty)
					iValueColumn++;
				if (iValueColumn > sStrList[CConstanctValue.OneValue].Length)
					continue;
			
                //==m_BloodHurtAdd==//
				sColumn = sStrList[iIndex][iValueColumn];
				//不是枚举型、自定义型，直接转化。
                element.m_BloodHurtAdd = System.Convert.ToInt32(sColumn);
				//数据加入枚举列表
				element.AddEnumAttr((int)ATTRIBUTE_TYPE.BLOOD_HURT_ADD, element.m_BloodHurtAdd);
				iValueColumn++;
				//字段var和desc对比
				sVar = sStrList[CConstanctValue.OneValue][iValueColumn];
				sDesc = sStrList[CConstanctValue.TwoValue][iValueColumn];
				if (sVar == string.Empty && sDesc == string.Empty)
					iValueColumn++;
				if (iValueColumn > sStrList[CConstanctValue.OneValue].Length)
					continue;
			
                //==m_WolfHurtAdd==//
				sColumn = sStrList[iIndex][iValueColumn];
				//不是枚举型、自定义型，直接转化。
                element.m_WolfHurtAdd = System.Convert.ToInt32(sColumn);
				//数据加入枚举列表
				element.AddEnumAttr((int)ATTRIBUTE_TYPE.WOLF_HURT_ADD, element.m_WolfHurtAdd);
				iValueColumn++;
				//字段var和desc对比
				sVar = sStrList[CConstanctValue.OneValue][iValueColumn];
				sDesc = sStrList[CConstanctValue.TwoValue][iValueColumn];
				if (sVar == string.Empty && sDesc == string.Empty)
					iValueColumn++;
				if (iValueColumn > sStrList[CConstanctValue.OneValue].Length)
					continue;
			
                //==m_DevilHurtAdd==//
				sColumn = sStrList[iIndex][iValueColumn];
				//不是枚举型、自定义型，直接转化。
                element.m_DevilHurtAdd = System.Convert.ToInt32(sColumn);
				//数据加入枚举列表
				element.AddEnumAttr((int)ATTRIBUTE_TYPE.DEVIL_HURT_ADD, element.m_DevilHurtAdd);
				iValueColumn++;
				//字段var和desc对比
				sVar = sStrList[CConstanctValue.OneValue][iValueColumn];
				sDesc = sStrList[CConstanctValue.TwoValue][iValueColumn];
				if (sVar == string.Empty && sDesc == string.Empty)
					iValueColumn++;
				if (iValueColumn > sStrList[CConstanctValue.OneValue].Length)
					continue;
			
                //==m_HumanHurtSub==//
				sColumn = sStrList[iIndex][iValueColumn];
				//不是枚举型、自定义型，直接转化。
                element.m_HumanHurtSub = System.Convert.ToInt32(sColumn);
				//数据加入枚举列表
				element.AddEnumAttr((int)ATTRIBUTE_TYPE.HUMAN_HURT_SUB, element.m_HumanHurtSub);
				iValueColumn++;
				//字段var和desc对比
				sVar = sStrList[CConstanctValue.OneValue][iValueColumn];
				sDesc = sStrList[CConstanctValue.TwoValue][iValueColumn];
				if (sVar == string.Empty && sDesc == string.Empty)
					iValueColumn++;
				if (iValueColumn > sStrList[CConstanctValue.OneValue].Length)
					continue;
			
                //==m_BloodHurtSub==//
				sColumn = sStrList[iIndex][iValueColumn];
				//不是枚举型、自定义型，直接转化。
                element.m_BloodHurtSub = System.Convert.ToInt32(sColumn);
				//数据加入枚举列表
				element.AddEnumAttr((int)ATTRIBUTE_TYPE.BLOOD_HURT_SUB, element.m_BloodHurtSub);
				iValueColumn++;
				//字段var和desc对比
				sVar = sStrList[CConstanctValue.OneValue][iValueColumn];
				sDesc = sStrList[CConstanctValue.TwoValue][iValueColumn];
				if (sVar == string.Empty && sDesc == string.Empty)
					iValueColumn++;
				if (iValueColumn > sStrList[CConstanctValue.OneValue].Length)
					continue;
			
                //==m_WolfHurtSub==//
				sColumn = sStrList[iIndex][iValueColumn];
				//不是枚举型、自定义型，直接转化。
                element.m_WolfHurtSub = System.Convert.ToInt32(sColumn);
				//数据加入枚举列表
				element.AddEnumAttr((int)ATTRIBUTE_TYPE.WOLF_HURT_SUB, element.m_WolfHurtSub);
				iValueColumn++;
				//字段var和desc对比
				sVar = sStrList[CConstanctValue.OneValue][iValueColumn];
				sDesc = sStrList[CConstanctValue.TwoValue][iValueColumn];
				if (sVar == string.Empty && sDesc == string.Empty)
					iValueColumn++;
				if (iValueColumn > sStrList[CConstanctValue.OneValue].Length)
					continue;
			
                //==m_DevilHurtSub==//
				sColumn = sStrList[iIndex][iValueColumn];
				//不是枚举型、自定义型，直接转化。
                element.m_DevilHurtSub = System.Convert.ToInt32(sColumn);
				//数据加入枚举列表
				element.AddEnumAttr((int)ATTRIBUTE_TYPE.DEVIL_HURT_SUB, element.m_DevilHurtSub);
				// This last step is never read; any columns after m_DevilHurtSub are ignored.
				iValueColumn++;
			}
			catch(System.FormatException ex)
			{
				// Reports the var name, row index, cell text and description of the column that
				// failed to convert. The break then stops the whole parse: rows already added stay
				// in m_Data and later rows are never read. Only FormatException is caught, so an
				// OverflowException from a number outside the int range leaves LoadData.
				string s = sStrList[iIndex][iValueColumn];
				string sVar = sStrList[CConstanctValue.OneValue][iValueColumn];
				string sDesc = sStrList[CConstanctValue.TwoValue][iValueColumn];
				string str =  "error:table[GunsMaster]" + @"row[" + sVar + "] line[" + iIndex + "] data[" + s + "] change[" + sDesc + "]error!";
				Debug.LogError(str);
				
				string strException = ex.Message;
				break;
			}
			
			//唯一标识判断
			if (!_addItem(element.m_MasterLv, element)) 
				break;
		}
		
		//检测数组长度是否为0
		if (m_Data.Count == 0)
		{
			// Reached after every way out of the loop, including a break on the first data row, so
			// any load that ends with no rows logs this one error.
			string str = "error:table[GunsMaster" + " size =0" + " error!";
			Debug.LogError(str);
			return;
		}
	}
	
	/// <summary>
	/// Adds a row only if its key is new. A repeated MasterLv is logged and false is returned, so
	/// the first row with that key stays. The text loader stops on false, while the byte loader
	/// ignores the result and keeps reading.
	/// </summary>
	bool _addItem(int MasterLv, CData_GunsMaster_Element element)
	{
		if (m_Data.ContainsKey(MasterLv))
		{
			string str = "error:table[GunsMaster" + "]" + "MasterLv[" + MasterLv + "] repeat error!";
			Debug.LogError(str);
			return false;
		}
		// Reached only after ContainsKey was false, so this assignment always adds a key and never
		// replaces a row.
		m_Data[MasterLv] = element;
		return true;
	}
	
	//得到类型中的元素列表
	public Dictionary<int, CData_GunsMaster_Element> GetAll()
	{
		// Returns the live dictionary, not a copy; a caller that changes it changes the table
		// every other caller sees.
		return m_Data;
	}
	
	//根据变量值得到该类中的是否指定值
    public CData_GunsMaster_Element GetValue_ByMasterLv(int MasterLv)
    {
		// A missing level gives a newly built element instead of null, so callers always get an
		// object back. Each miss builds a separate element, and it is not stored in m_Data.
		if(m_Data.ContainsKey(MasterLv))
		{
			return m_Data[MasterLv];
		}
		else
		{
            return new CData_GunsMaster_Element();
		}
    }
	
	//!按照流文件读取方法
	override public void LoadData(byte[] bytes)
	{
		// Reads elements one after another until the packet's position reaches its size. The
		// stream has no row count, so it must hold only whole elements written by Serialize with
		// the same field order.
		Packet sReadPack = new Packet(bytes);
		while(sReadPack.Position < sReadPack.Size)
		{
			CData_GunsMaster_Element element = new CData_GunsMaster_Element();
			element.SetError(false);
			element.UnSerialize(sReadPack);
			// The false result for a duplicate key is not checked: the repeat is logged and
			// skipped, and reading goes on.
			_addItem(element.m_MasterLv, element);
		}
	}
	
	//!按照流文件存储方法
	override public void Serialize(ref Packet sPack)
	{
		// Writes each element in dictionary order with no count or separator, the layout the byte
		// LoadData reads until the data runs out. Because the reader keys each row by its own
		// m_MasterLv, the order does not matter on the way back. m_Data must not change during the
		// loop, or the enumerator throws.
		Dictionary<int, CData_GunsMaster_Element>.Enumerator enumerator = m_Data.GetEnumerator();
		while(enumerator.MoveNext())
		{
			enumerator.Current.Value.Serialize(ref sPack);
		}
	}
}

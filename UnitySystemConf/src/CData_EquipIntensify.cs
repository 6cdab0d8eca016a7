/*
 * Loads equipment enhancement rows into a two-level dictionary held by a lazily created shared
 * instance, keyed first by a type value and then by an enhancement level. Init empties the table
 * and requests the EquipIntensify.unity3d config, with LoadData as the callback. The text overload
 * walks a table of string cells from SystemTextManager column by column. The byte overload reads
 * elements back to back from a Packet. Both loaders pass each element through _addItem, which
 * rejects a repeated type and level pair. Serialize writes the stored elements in the form the
 * byte overload reads, and the getters return the live dictionaries or new empty fallbacks.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Overrides both LoadData overloads and Serialize from CData_VirBase; all three work on the m_Data
/// of the instance they are called on.
/// </summary>
public class CData_EquipIntensify : CData_VirBase
{
    /// <summary>
    /// Shared instance, created on the first GetInstance call; nothing in this class resets it
    /// afterwards.
    /// </summary>
    private static CData_EquipIntensify m_Instance = null;

    /// <summary>
    /// The outer key is the element's m_Type and the inner key is its m_IntenLv, and _addItem keeps
    /// at most one element per pair. For example, type 2 with levels 1 to 10 is one outer entry
    /// holding ten inner entries.
    /// </summary>
    private Dictionary<int, Dictionary<int, CData_EquipIntensify_Element>> m_Data =
        new Dictionary<int, Dictionary<int, CData_EquipIntensify_Element>>();

    /// <summary>
    /// Creates the instance on the first call, and every later call returns that same object.
    /// </summary>
    public static CData_EquipIntensify GetInstance()
    {
        if (null == m_Instance)
        {
            m_Instance = new CData_EquipIntensify();
        }
        return m_Instance;
    }

    /// <summary>
    /// Empties the table before the request so a second Init does not keep rows from the previous
    /// load; entries appear only once the request runs the LoadData callback.
    /// </summary>
    public void Init()
    {
        m_Data.Clear();

        // The callback is bound to the shared instance, so rows land in its m_Data; the Clear
        // above empties that same table only when Init itself is called on the shared instance.
        ConfFact.ReqConf("EquipIntensify.unity3d", GetInstance().LoadData);
    }

    /// <summary>
    /// Each data row becomes one element whose fields are read left to right, using j as a column
    /// cursor shared by the data row and the two header rows. A row is stored only when every
    /// column is present and parses. A row that runs out of columns is dropped, while a parse
    /// failure or a repeated key stops the whole load and keeps what was already stored.
    /// </summary>
    public override void LoadData(string szText)
    {
        // Rows are the first index and cells the second; rows 1 and 2 are read per column as
        // header cells (sLang, sVolume), and row 0 is never read here.
        string[][] Ary = SystemTextManager.GetTableArray(szText);
        // Starting at 3 keeps the three header rows out of the data, so a table with three rows or
        // fewer adds nothing.
        for (int i = 3; i < Ary.Length; ++i)
        {
            // A row whose first cell is exactly a newline is treated as a blank line and skipped
            // before any element is made.
            if (Ary[i][0].Equals("\n"))
            {
                continue;
            }            

            // The element is local to this row and reaches m_Data only through _addItem after the
            // last column. Every early exit therefore discards it, together with the attributes
            // already passed to AddEnumAttr.
            CData_EquipIntensify_Element element = new CData_EquipIntensify_Element();

            // Clears the element's error flag before any of its fields are filled.
            element.SetError(false);
            // j advances once per field, and once more when both header cells at j are empty, so
            // each value is read from the column its headers mark.
            int j = 0;
            // Only FormatException is caught below; an OverflowException from a number outside the
            // int range is not caught here and leaves LoadData.
            try
            {
                // 武器类型
                string sLang = Ary[1][j];
                string sVolume = Ary[2][j];
                // Example: if column 0 is empty in both header rows, j moves to 1, the type is
                // read from Ary[i][1], and the next field starts at column 2. Only one empty
                // column is skipped per field.
                if (sLang == string.Empty && sVolume == string.Empty)
                {
                    j++;
                }
                // This catches j at or past the end of the header row or of this data row, so the
                // indexer below stays in range. A row that ends here is dropped via continue without being
                // added, and later rows still parse.
                if (j >= Ary[1].Length || j >= Ary[i].Length)
                {
                    continue;
                }
                string txt = Ary[i][j];
                // Only the type cell has newlines stripped. Convert.ToInt32 turns a null cell into
                // 0, accepts surrounding whitespace, and throws FormatException for empty or
                // non-integer text such as 3.5.
                txt = txt.Replace("\n", string.Empty);
                // m_Type becomes the outer dictionary key in _addItem.
                element.m_Type = System.Convert.ToInt32(txt);
                j++;                

                // 强化等级
                sLang = Ary[1][j];
                sVolume = Ary[2][j];
                if (sLang == string.Empty && sVolume == string.Empty)
                {
                    j++;
                }
                if (j >= Ary[1].Length || j >= Ary[i].Length)
                {
                    continue;

                }
                txt = Ary[i][j];
                // m_IntenLv becomes the inner key, so each type and level pair may appear only
                // once in the table before the load stops.
                element.m_IntenLv = System.Convert.ToInt32(txt);
                j++;                

                // 需求英雄等级
                sLang = Ary[1][j];
                sVolume = Ary[2][j];
                if (sLang == string.Empty && sVolume == string.Empty)
                {
                    j++;
                }
                if (j >= Ary[1].Length || j >= Ary[i].Length)
                {
                    continue;

                }
                txt = Ary[i][j];
                // No range is enforced on any parsed value here; zero and negative numbers are
                // stored as written.
                element.m_Needlv = System.Convert.ToInt32(txt);
                j++;

                // 需求英雄阶级
                sLang = Ary[1][j];
                sVolume = Ary[2][j];
                if (sLang == string.Empty && sVolume == string.Empty)
                {
                    j++;
                }
                if (j >= Ary[1].Length || j >= Ary[i].Length)
                {
                    continue;

                }
                txt = Ary[i][j];
                // The hero level and stage columns are read as two separate ints, and nothing here
                // checks them against m_IntenLv.
                element.m_Needstage = System.Convert.ToInt32(txt);
                j++;                

                // 暴击凌厉几率
                sLang = Ary[1][j];
                sVolume = Ary[2][j];
                if (sLang == string.Empty && sVolume == string.Empty)
                {
                    j++;
                }
                if (j >= Ary[1].Length || j >= Ary[i].Length)
                {
                    continue;

                }
                txt = Ary[i][j];
                // This field and the ones through m_Ability are stored only as element fields; the
                // stat fields from m_Hp onward are also passed to AddEnumAttr.
                element.m_DoubleRate = System.Convert.ToInt32(txt);
                j++;                

                // Itemid1
                sLang = Ary[1][j];
                sVolume = Ary[2][j];
                if (sLang == string.Empty && sVolume == string.Empty)
                {
                    j++;
                }
                if (j >= Ary[1].Length || j >= Ary[i].Length)
                {
                    continue;

                }
                txt = Ary[i][j];
                // The cost item id and its count occupy adjacent columns; a row that ends between
                // them is dropped by the length check, and neither value is stored.
                element.m_CostItemID1 = System.Convert.ToInt32(txt);
                j++;                

                // Num1
                sLang = Ary[1][j];
                sVolume = Ary[2][j];
                if (sLang == string.Empty && sVolume == string.Empty)
                {
                    j++;
                }
                if (j >= Ary[1].Length || j >= Ary[i].Length)
                {
                    continue;

                }
                txt = Ary[i][j];
                element.m_CostItemNum1 = System.Convert.ToInt32(txt);
                j++;                

                // Gold
                sLang = Ary[1][j];
                sVolume = Ary[2][j];
                if (sLang == string.Empty && sVolume == string.Empty)
                {
                    j++;
                }
                if (j >= Ary[1].Length || j >= Ary[i].Length)
                {
                    continue;

                }
                txt = Ary[i][j];
                // m_MoneyID and m_Money follow the same id-then-amount column order as the cost
                // item pair.
                element.m_MoneyID = System.Convert.ToInt32(txt);
                j++;

                // Num
                sLang = Ary[1][j];
                sVolume = Ary[2][j];
                if (sLang == string.Empty && sVolume == string.Empty)
                {
                    j++;
                }
                if (j >= Ary[1].Length || j >= Ary[i].Length)
                {
                    continue;

                }
                txt = Ary[i][j];
                element.m_Money = System.Convert.ToInt32(txt);
                j++;

                // 成功几率
                sLang = Ary[1][j];
                sVolume = Ary[2][j];
                if (sLang == string.Empty && sVolume == string.Empty)
                {
                    j++;
                }
                if (j >= Ary[1].Length || j >= Ary[i].Length)
                {
                    continue;

                }
                txt = Ary[i][j];
                // m_Percent holds the column's integer as written; no scaling or cap is applied
                // here.
                element.m_Percent = System.Convert.ToInt32(txt);
                j++;

                // 强化战力
                sLang = Ary[1][j];
                sVolume = Ary[2][j];
                if (sLang == string.Empty && sVolume == string.Empty)
                {
                    j++;
                }
                if (j >= Ary[1].Length || j >= Ary[i].Length)
                {
                    continue;

                }
                txt = Ary[i][j];
                // m_Ability is the last plain field before the attribute columns begin.
                element.m_Ability = System.Convert.ToInt32(txt);
                j++;

                // 气血提升
                sLang = Ary[1][j];
                sVolume = Ary[2][j];
                if (sLang == string.Empty && sVolume == string.Empty)
                {
                    j++;
                }
                if (j >= Ary[1].Length || j >= Ary[i].Length)
                {
                    continue;

                }
                txt = Ary[i][j];
                element.m_Hp = System.Convert.ToInt32(txt);
                j++;
                // From this column on, each parsed stat is also passed to AddEnumAttr with an
                // EM_NewEquip member cast to int, right after its field is set.
                element.AddEnumAttr((int)EM_NewEquip.EM_MaxHp, element.m_Hp);

                // 攻击提升
                sLang = Ary[1][j];
                sVolume = Ary[2][j];
                if (sLang == string.Empty && sVolume == string.Empty)
                {
                    j++;
                }
                if (j >= Ary[1].Length || j >= Ary[i].Length)
                {
                    continue;

                }
                txt = Ary[i][j];
                element.m_Att = System.Convert.ToInt32(txt);
                j++;
                // AddEnumAttr calls follow the column order, so a row dropped part way has had
                // only its leading attributes added before being discarded.
                element.AddEnumAttr((int)EM_NewEquip.EM_Att, element.m_Att);

                // 光明防御提升
                sLang = Ary[1][j];
                sVolume = Ary[2][j];
                if (sLang == string.Empty && sVolume == string.Empty)
                {
                    j++;
                }
                if (j >= Ary[1].Length || j >= Ary[i].Length)
                {
                    continue;

                }
                txt = Ary[i][j];
                element.m_LightDef = System.Convert.ToInt32(txt);
                j++;
                element.AddEnumAttr((int)EM_NewEquip.EM_LightDef, element.m_LightDef);

                // 黑暗防御提升
                sLang = Ary[1][j];
                sVolume = Ary[2][j];
                if (sLang == string.Empty && sVolume == string.Empty)
                {
                    j++;
                }
                if (j >= Ary[1].Length || j >= Ary[i].Length)
                {
                    continue;

                }
                txt = Ary[i][j];
                element.m_DarkDef = System.Convert.ToInt32(txt);
                j++;
                element.AddEnumAttr((int)EM_NewEquip.EM_DarkDef, element.m_DarkDef);

                // 穿透光防提升
                sLang = Ary[1][j];
                sVolume = Ary[2][j];
                if (sLang == string.Empty && sVolume == string.Empty)
                {
                    j++;
                }
                if (j >= Ary[1].Length || j >= Ary[i].Length)
                {
                    continue;

                }
                txt = Ary[i][j];
                element.m_LightThrough = System.Convert.ToInt32(txt);
                j++;
                // The field and enum member are paired per column here: m_LightThrough goes with
                // EM_LightDefSub, and m_DarkThrough below goes with EM_DarkDefSub, so renaming
                // either side means changing this line.
                element.AddEnumAttr((int)EM_NewEquip.EM_LightDefSub, element.m_LightThrough);

                // 穿透暗防提升
                sLang = Ary[1][j];
                sVolume = Ary[2][j];
                if (sLang == string.Empty && sVolume == string.Empty)
                {
                    j++;
                }
                if (j >= Ary[1].Length || j >= Ary[i].Length)
                {
                    continue;

                }
                txt = Ary[i][j];
                element.m_DarkThrough = System.Convert.ToInt32(txt);
                j++;
                element.AddEnumAttr((int)EM_NewEquip.EM_DarkDefSub, element.m_DarkThrough);

                // 命中几率提升
                sLang = Ary[1][j];
                sVolume = Ary[2][j];
                if (sLang == string.Empty && sVolume == string.Empty)
                {
                    j++;
                }
                if (j >= Ary[1].Length || j >= Ary[i].Length)
                {
                    continue;

                }
                txt = Ary[i][j];
                element.m_HitOdds = System.Convert.ToInt32(txt);
                j++;
                element.AddEnumAttr((int)EM_NewEquip.EM_Hit, element.m_HitOdds);

                // 回避几率提升
                sLang = Ary[1][j];
                sVolume = Ary[2][j];
                if (sLang == string.Empty && sVolume == string.Empty)
                {
                    j++;
                }
                if (j >= Ary[1].Length || j >= Ary[i].Length)
                {
                    continue;

                }
                txt = Ary[i][j];
                element.m_Dodge = System.Convert.ToInt32(txt);
                j++;
                element.AddEnumAttr((int)EM_NewEquip.EM_Dodge, element.m_Dodge);

                // 气血吸取提升
                sLang = Ary[1][j];
                sVolume = Ary[2][j];
                if (sLang == string.Empty && sVolume == string.Empty)
                {
                    j++;
                }
                if (j >= Ary[1].Length || j >= Ary[i].Length)
                {
                    continue;

                }
                txt = Ary[i][j];
                element.m_Sorb = System.Convert.ToInt32(txt);
                j++;
                // Each block reads the column that follows the previous one; moving a column in
                // the table without moving its block here shifts every later field by one column.
                element.AddEnumAttr((int)EM_NewEquip.EM_Sorb, element.m_Sorb);

                // 暴击几率提升
                sLang = Ary[1][j];
                sVolume = Ary[2][j];
                if (sLang == string.Empty && sVolume == string.Empty)
                {
                    j++;
                }
                if (j >= Ary[1].Length || j >= Ary[i].Length)
                {
                    continue;

                }
                txt = Ary[i][j];
                element.m_Crit = System.Convert.ToInt32(txt);
                j++;
                element.AddEnumAttr((int)EM_NewEquip.EM_Crit, element.m_Crit);

                // 抗暴几率提升
                sLang = Ary[1][j];
                sVolume = Ary[2][j];
                if (sLang == string.Empty && sVolume == string.Empty)
                {
                    j++;
                }
                if (j >= Ary[1].Length || j >= Ary[i].Length)
                {
                    continue;

                }
                txt = Ary[i][j];
                element.m_CritSub = System.Convert.ToInt32(txt);
                j++;
                // m_CritSub is paired with EM_CritPro, not with a member that shares its stem.
                element.AddEnumAttr((int)EM_NewEquip.EM_CritPro, element.m_CritSub);

                // 暴击伤害提高
                sLang = Ary[1][j];
                sVolume = Ary[2][j];
                if (sLang == string.Empty && sVolume == string.Empty)
                {
                    j++;
                }
                if (j >= Ary[1].Length || j >= Ary[i].Length)
                {
                    continue;

                }
                txt = Ary[i][j];
                element.m_CritMultAdd = System.Convert.ToInt32(txt);
                j++;
                element.AddEnumAttr((int)EM_NewEquip.EM_CritAdd, element.m_CritMultAdd);

                // 暴击伤害免疫提升
                sLang = Ary[1][j];
                sVolume = Ary[2][j];
                if (sLang == string.Empty && sVolume == string.Empty)
                {
                    j++;
                }
                if (j >= Ary[1].Length || j >= Ary[i].Length)
                {
                    continue;

                }
                txt = Ary[i][j];
                element.m_CritMultSub = System.Convert.ToInt32(txt);
                j++;
                element.AddEnumAttr((int)EM_NewEquip.EM_CritResist, element.m_CritMultSub);

                // 提高治疗量提升
                sLang = Ary[1][j];
                sVolume = Ary[2][j];
                if (sLang == string.Empty && sVolume == string.Empty)
                {
                    j++;
                }
                if (j >= Ary[1].Length || j >= Ary[i].Length)
                {
                    continue;

                }
                txt = Ary[i][j];
                element.m_TreatAdd = System.Convert.ToInt32(txt);
                j++;
                element.AddEnumAttr((int)EM_NewEquip.EM_TreatAdd, element.m_TreatAdd);

                // 接受治疗量提升
                sLang = Ary[1][j];
                sVolume = Ary[2][j];
                if (sLang == string.Empty && sVolume == string.Empty)
                {
                    j++;
                }
                if (j >= Ary[1].Length || j >= Ary[i].Length)
                {
                    continue;

                }
                txt = Ary[i][j];
                element.m_BeTreatAdd = System.Convert.ToInt32(txt);
                j++;
                element.AddEnumAttr((int)EM_NewEquip.EM_BeTreatAdd, element.m_BeTreatAdd);

                // 百分比气血提升
                sLang = Ary[1][j];
                sVolume = Ary[2][j];
                if (sLang == string.Empty && sVolume == string.Empty)
                {
                    j++;
                }
                if (j >= Ary[1].Length || j >= Ary[i].Length)
                {
                    continue;

                }
                txt = Ary[i][j];
                element.m_HpPer = System.Convert.ToInt32(txt);
                j++;
                // The percentage columns from m_HpPer to m_DarkDefPer pair with the _per members
                // of EM_NewEquip, kept apart from the flat values added above.
                element.AddEnumAttr((int)EM_NewEquip.EM_MaxHp_per, element.m_HpPer);

                // 百分比攻击提升
                sLang = Ary[1][j];
                sVolume = Ary[2][j];
                if (sLang == string.Empty && sVolume == string.Empty)
                {
                    j++;
                }
                if (j >= Ary[1].Length || j >= Ary[i].Length)
                {
                    continue;

                }
                txt = Ary[i][j];
                element.m_AttPer = System.Convert.ToInt32(txt);
                j++;
                element.AddEnumAttr((int)EM_NewEquip.EM_Att_per, element.m_AttPer);

                // 百分比光防提升
                sLang = Ary[1][j];
                sVolume = Ary[2][j];
                if (sLang == string.Empty && sVolume == string.Empty)
                {
                    j++;
                }
                if (j >= Ary[1].Length || j >= Ary[i].Length)
                {
                    continue;

                }
                txt = Ary[i][j];
                element.m_LightDefPer = System.Convert.ToInt32(txt);
                j++;
                element.AddEnumAttr((int)EM_NewEquip.EM_LightDef_per, element.m_LightDefPer);

                // 百分比暗防提升
                sLang = Ary[1][j];
                sVolume = Ary[2][j];
                if (sLang == string.Empty && sVolume == string.Empty)
                {
                    j++;
                }
                if (j >= Ary[1].Length || j >= Ary[i].Length)
                {
                    continue;

                }
                txt = Ary[i][j];
                element.m_DarkDefPer = System.Convert.ToInt32(txt);
                j++;
                element.AddEnumAttr((int)EM_NewEquip.EM_DarkDef_per, element.m_DarkDefPer);

                // 提高光伤比提升
                sLang = Ary[1][j];
                sVolume = Ary[2][j];
                if (sLang == string.Empty && sVolume == string.Empty)
                {
                    j++;
                }
                if (j >= Ary[1].Length || j >= Ary[i].Length)
                {
                    continue;

                }
                txt = Ary[i][j];
                element.m_LightHurtAdd = System.Convert.ToInt32(txt);
                j++;
                element.AddEnumAttr((int)EM_NewEquip.EM_LightHurtAdd, element.m_LightHurtAdd);

                // 提高暗伤比提升
                sLang = Ary[1][j];
                sVolume = Ary[2][j];
                if (sLang == string.Empty && sVolume == string.Empty)
                {
                    j++;
                }
                if (j >= Ary[1].Length || j >= Ary[i].Length)
                {
                    continue;

                }
                txt = Ary[i][j];
                element.m_DarkHurtAdd = System.Convert.ToInt32(txt);
                j++;
                element.AddEnumAttr((int)EM_NewEquip.EM_DarkHurtAdd, element.m_DarkHurtAdd);

                // 提高受光伤比提升
                sLang = Ary[1][j];
                sVolume = Ary[2][j];
                if (sLang == string.Empty && sVolume == string.Empty)
                {
                    j++;
                }
                if (j >= Ary[1].Length || j >= Ary[i].Length)
                {
                    continue;

                }
                txt = Ary[i][j];
                element.m_LightHurtSub = System.Convert.ToInt32(txt);
                j++;
                // m_LightHurtSub and m_DarkHurtSub pair with the HurtResist members.
                element.AddEnumAttr((int)EM_NewEquip.EM_LightHurtResist, element.m_LightHurtSub);

                // 提高受暗伤比提升
                sLang = Ary[1][j];
                sVolume = Ary[2][j];
                if (sLang == string.Empty && sVolume == string.Empty)
                {
                    j++;
                }
                if (j >= Ary[1].Length || j >= Ary[i].Length)
                {
                    continue;

                }
                txt = Ary[i][j];
                element.m_DarkHurtSub = System.Convert.ToInt32(txt);
                j++;
                element.AddEnumAttr((int)EM_NewEquip.EM_DarkHurtResist, element.m_DarkHurtSub);

                // 浮空抵抗提升
                sLang = Ary[1][j];
                sVolume = Ary[2][j];
                if (sLang == string.Empty && sVolume == string.Empty)
                {
                    j++;
                }
                if (j >= Ary[1].Length || j >= Ary[i].Length)
                {
                    continue;

                }
                txt = Ary[i][j];
                element.m_FloatRes = System.Convert.ToInt32(txt);
                j++;
                // m_FloatRes and m_SilenceRes pair with EM_FloatResist and EM_SilenceResist.
                element.AddEnumAttr((int)EM_NewEquip.EM_FloatResist, element.m_FloatRes);

                // 沉默抵抗提升
                sLang = Ary[1][j];
                sVolume = Ary[2][j];
                if (sLang == string.Empty && sVolume == string.Empty)
                {
                    j++;
                }
                if (j >= Ary[1].Length || j >= Ary[i].Length)
                {
                    continue;

                }
                txt = Ary[i][j];
                element.m_SilenceRes = System.Convert.ToInt32(txt);
                j++;
                element.AddEnumAttr((int)EM_NewEquip.EM_SilenceResist, element.m_SilenceRes);

                // 眩晕抵抗提升
                sLang = Ary[1][j];
                sVolume = Ary[2][j];
                if (sLang == string.Empty && sVolume == string.Empty)
                {
                    j++;
                }
                if (j >= Ary[1].Length || j >= Ary[i].Length)
                {
                    continue;

                }
                txt = Ary[i][j];
                element.m_DizzyRes = System.Convert.ToInt32(txt);
                j++;
                // m_DizzyRes is paired with EM_StunResist.
                element.AddEnumAttr((int)EM_NewEquip.EM_StunResist, element.m_DizzyRes);

                // 弹飞抵抗提升
                sLang = Ary[1][j];
                sVolume = Ary[2][j];
                if (sLang == string.Empty && sVolume == string.Empty)
                {
                    j++;
                }
                if (j >= Ary[1].Length || j >= Ary[i].Length)
                {
                    continue;

                }
                txt = Ary[i][j];
                element.m_PushRes = System.Convert.ToInt32(txt);
                j++;
                // m_PushRes is paired with EM_FlyResist.
                element.AddEnumAttr((int)EM_NewEquip.EM_FlyResist, element.m_PushRes);

                // 格挡提升
                sLang = Ary[1][j];
                sVolume = Ary[2][j];
                if (sLang == string.Empty && sVolume == string.Empty)
                {
                    j++;
                }
                if (j >= Ary[1].Length || j >= Ary[i].Length)
                {
                    continue;

                }
                txt = Ary[i][j];
                element.m_Block = System.Convert.ToInt32(txt);
                j++;
                // m_Block is paired with EM_Parry.
                element.AddEnumAttr((int)EM_NewEquip.EM_Parry, element.m_Block);

                // 破甲提升
                sLang = Ary[1][j];
                sVolume = Ary[2][j];
                if (sLang == string.Empty && sVolume == string.Empty)
                {
                    j++;
                }
                if (j >= Ary[1].Length || j >= Ary[i].Length)
                {
                    continue;

                }
                txt = Ary[i][j];
                element.m_RealDamage = System.Convert.ToInt32(txt);
                j++;
                // m_RealDamage is paired with EM_Penetration.
                element.AddEnumAttr((int)EM_NewEquip.EM_Penetration, element.m_RealDamage);

                // 基础蓝量提升
                sLang = Ary[1][j];
                sVolume = Ary[2][j];
                if (sLang == string.Empty && sVolume == string.Empty)
                {
                    j++;
                }
                if (j >= Ary[1].Length || j >= Ary[i].Length)
                {
                    continue;

                }
                txt = Ary[i][j];
                element.m_BaseMp = System.Convert.ToInt32(txt);
                j++;
                // m_BaseMp is paired with EM_MaxMp.
                element.AddEnumAttr((int)EM_NewEquip.EM_MaxMp, element.m_BaseMp);

                // 气血成长提升
                sLang = Ary[1][j];
                sVolume = Ary[2][j];
                if (sLang == string.Empty && sVolume == string.Empty)
                {
                    j++;
                }
                if (j >= Ary[1].Length || j >= Ary[i].Length)
                {
                    continue;

                }
                txt = Ary[i][j];
                element.m_HpPassGrowth = System.Convert.ToInt32(txt);
                j++;
                // The two growth columns pair with the _pass_growth members, which are separate
                // from the EM_MaxHp and EM_MaxMp members used for m_Hp and m_BaseMp.
                element.AddEnumAttr((int)EM_NewEquip.EM_MaxHp_pass_growth, element.m_HpPassGrowth);

                // 蓝量提升
                sLang = Ary[1][j];
                sVolume = Ary[2][j];
                if (sLang == string.Empty && sVolume == string.Empty)
                {
                    j++;
                }
                if (j >= Ary[1].Length || j >= Ary[i].Length)
                {
                    continue;

                }
                txt = Ary[i][j];
                element.m_MpPassGrowth = System.Convert.ToInt32(txt);
                j++;
                element.AddEnumAttr((int)EM_NewEquip.EM_MaxMp_pass_growth, element.m_MpPassGrowth);

                // 人型加伤提升
                sLang = Ary[1][j];
                sVolume = Ary[2][j];
                if (sLang == string.Empty && sVolume == string.Empty)
                {
                    j++;
                }
                if (j >= Ary[1].Length || j >= Ary[i].Length)
                {
                    continue;

                }
                txt = Ary[i][j];
                element.m_HumanHurtAdd = System.Convert.ToInt32(txt);
                j++;
                element.AddEnumAttr((int)EM_NewEquip.EM_HumanHurtAdd, element.m_HumanHurtAdd);

                // 兽型加伤提升
                sLang = Ary[1][j];
                sVolume = Ary[2][j];
                if (sLang == string.Empty && sVolume == string.Empty)
                {
                    j++;
                }
                if (j >= Ary[1].Length || j >= Ary[i].Length)
                {
                    continue;

                }
                txt = Ary[i][j];
                element.m_BloodHurtAdd = System.Convert.ToInt32(txt);
                j++;
                element.AddEnumAttr((int)EM_NewEquip.EM_BloodHurtAdd, element.m_BloodHurtAdd);

                // 机械加伤提升
                sLang = Ary[1][j];
                sVolume = Ary[2][j];
                if (sLang == string.Empty && sVolume == string.Empty)
                {
                    j++;
                }
                if (j >= Ary[1].Length || j >= Ary[i].Length)
                {
                    continue;

                }
                txt = Ary[i][j];
                element.m_WolfHurtAdd = System.Convert.ToInt32(txt);
                j++;
                // The four HurtAdd columns pair with same-stem members; for example, m_WolfHurtAdd
                // goes with EM_WolfHurtAdd.
                element.AddEnumAttr((int)EM_NewEquip.EM_WolfHurtAdd, element.m_WolfHurtAdd);

                // 恶魔加伤提升
                sLang = Ary[1][j];
                sVolume = Ary[2][j];
                if (sLang == string.Empty && sVolume == string.Empty)
                {
                    j++;
                }
                if (j >= Ary[1].Length || j >= Ary[i].Length)
                {
                    continue;

                }
                txt = Ary[i][j];
                element.m_DevilHurtAdd = System.Convert.ToInt32(txt);
                j++;
                element.AddEnumAttr((int)EM_NewEquip.EM_DevilHurtAdd, element.m_DevilHurtAdd);

                // 人型减伤提升
                sLang = Ary[1][j];
                sVolume = Ary[2][j];
                if (sLang == string.Empty && sVolume == string.Empty)
                {
                    j++;
                }
                if (j >= Ary[1].Length || j >= Ary[i].Length)
                {
                    continue;

                }
                txt = Ary[i][j];
                element.m_HumanHurtSub = System.Convert.ToInt32(txt);
                j++;
                // The four HurtSub columns pair with the matching HurtResist members.
                element.AddEnumAttr((int)EM_NewEquip.EM_HumanHurtResist, element.m_HumanHurtSub);

                // 兽型减伤提升
                sLang = Ary[1][j];
                sVolume = Ary[2][j];
                if (sLang == string.Empty && sVolume == string.Empty)
                {
                    j++;
                }
                if (j >= Ary[1].Length || j >= Ary[i].Length)
                {
                    continue;

                }
                txt = Ary[i][j];
                element.m_BloodHurtSub = System.Convert.ToInt32(txt);
                j++;
                element.AddEnumAttr((int)EM_NewEquip.EM_BloodHurtResist, element.m_BloodHurtSub);

                // 机械减伤提升
                sLang = Ary[1][j];
                sVolume = Ary[2][j];
                if (sLang == string.Empty && sVolume == string.Empty)
                {
                    j++;
                }
                if (j >= Ary[1].Length || j >= Ary[i].Length)
                {
                    continue;

                }
                txt = Ary[i][j];
                element.m_WolfHurtSub = System.Convert.ToInt32(txt);
                j++;
                element.AddEnumAttr((int)EM_NewEquip.EM_WolfHurtResist, element.m_WolfHurtSub);

                // 恶魔减伤提升
                sLang = Ary[1][j];
                sVolume = Ary[2][j];
                if (sLang == string.Empty && sVolume == string.Empty)
                {
                    j++;
                }
                if (j >= Ary[1].Length || j >= Ary[i].Length)
                {
                    continue;

                }
                txt = Ary[i][j];
                element.m_DevilHurtSub = System.Convert.ToInt32(txt);
                j++;
                // This is the last column read; any further cells to the right in the row are
                // ignored.
                element.AddEnumAttr((int)EM_NewEquip.EM_DevilHurtResist, element.m_DevilHurtSub);

                // A repeated type and level pair makes _addItem log and return false. The break
                // then ends the whole load, so rows below are not read, while rows stored earlier
                // stay in the table.
                if (!_addItem(element.m_Type, element.m_IntenLv, element))
                {
                    break;
                }
            }
            catch (System.FormatException fe)
            {
                string szError;
                // j still points at the column whose conversion threw, so the log shows that data
                // cell with its two header cells. i is the table row index counting the header
                // rows, for example line[3] for the first data row.
                string data = Ary[i][j];
                string row = Ary[1][j];
                string change = Ary[2][j];
                szError = "error:table[EquipIntensify]row[" + row + "] line[" + i + "] data[" + data + "] change[" + change + "]error!";
                Debug.LogError(szError);
                szError = fe.Message;
                // After logging, the load stops; elements stored from earlier rows remain in
                // m_Data.
                break;
            }
            if (m_Data.Count == 0)
            {
                string szError = "error:table[EquipIntensify size =0 error!";
                Debug.LogError(szError);
                return;
            }
        }
    }

    /// <summary>
    /// Stores the element under Type and then IntenLv. A pair already present is logged and left
    /// untouched, so the first occurrence wins, and the return value tells the caller whether the
    /// element was stored.
    /// </summary>
    private bool _addItem(
        int Type,
        int IntenLv,
        CData_EquipIntensify_Element element)
    {
        if (m_Data.ContainsKey(Type))
        {
            Dictionary<int, CData_EquipIntensify_Element> data = m_Data[Type];
            if (data.ContainsKey(IntenLv))
            {
                string szError = "error:table[EquipIntensify]Type[" + Type + "]IntenLv[" + IntenLv + "] repeat error!";
                Debug.LogError(szError);
                return false;
            }
        }
        else
        {
            // The inner dictionary is created the first time a type is seen and is filled by the
            // assignment below.
            m_Data[Type] = new Dictionary<int, CData_EquipIntensify_Element>();
        }

        // This is reached only for a new pair, so the assignment never replaces an existing
        // element.
        m_Data[Type][IntenLv] = element;
        return true;
    }

    /// <summary>
    /// Returns the live table, not a copy, so changes made by a caller alter what every other
    /// getter sees.
    /// </summary>
    public Dictionary<int, Dictionary<int, CData_EquipIntensify_Element>> GetAll() { return m_Data; }
    /// <summary>
    /// When either key is missing, this returns a new default element that is not stored. Each miss
    /// yields a separate object, and writes to it do not reach m_Data.
    /// </summary>
    public CData_EquipIntensify_Element GetValue_ByTypeAndIntenLv(int Type, int IntenLv)
    {
        if (m_Data.ContainsKey(Type))
        {
            Dictionary<int, CData_EquipIntensify_Element> data = m_Data[Type];
            if (data.ContainsKey(IntenLv))
            {
                return data[IntenLv];
            }
        }

        // 错误的保护
        return new CData_EquipIntensify_Element();
    }

    /// <summary>
    /// Returns the live inner dictionary for the type, so caller edits change the table; an unknown
    /// type gets a new empty dictionary that is not stored.
    /// </summary>
    public Dictionary<int, CData_EquipIntensify_Element> GetValue_ByType(int Type)
    {
        if (m_Data.ContainsKey(Type))
        {
            return m_Data[Type];
        }

        return new Dictionary<int, CData_EquipIntensify_Element>();
    }

    /// <summary>
    /// Rebuilds the table from the byte form written by Serialize, reading elements until the
    /// packet position reaches its size. With no count prefix, the element layout alone decides
    /// where each one ends. m_Data is not cleared first, so entries from an earlier load stay
    /// unless Init ran before.
    /// </summary>
    public override void LoadData(byte[] bytes)
    {
		Packet sPack = new Packet(bytes);
        while (sPack.Position < sPack.Size)
        {
            CData_EquipIntensify_Element element = new CData_EquipIntensify_Element();
            // Each element's error flag is cleared before its fields are read, as in the text
            // loader.
            element.SetError(false);
            // UnSerialize has to read exactly the fields the element's Serialize writes, in the
            // same order, or every following element is read from the wrong position.
            element.UnSerialize(sPack);
            // The result of _addItem is ignored here, so a repeated pair is logged and skipped and
            // the loop goes on, unlike the text loader, which stops.
            _addItem(element.m_Type,element.m_IntenLv, element);
        }
    }

    /// <summary>
    /// Writes only the elements, with no count and no keys. The byte loader rebuilds both keys from
    /// each element's m_Type and m_IntenLv, so dictionary enumeration order does not change the
    /// loaded result.
    /// </summary>
    public override void Serialize(ref Packet sPack)
    {
        foreach (KeyValuePair<int, Dictionary<int, CData_EquipIntensify_Element>> item in m_Data)
        {
            foreach (KeyValuePair<int, CData_EquipIntensify_Element> item2 in item.Value)
            {
				item2.Value.Serialize(ref sPack);
            }
        }
    }
}

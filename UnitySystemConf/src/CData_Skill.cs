/*
 * Loads the skill configuration table into a dictionary keyed by skill ID, serves lookups from it,
 * and supports a binary round trip through Packet. Init clears the table and asks ConfFact for the
 * resource, passing LoadData as the callback. The text overload walks data rows from index 3 and
 * reads one column per field in a fixed order, stepping over a column whenever both header rows
 * are empty there. The byte overload reads elements back to back until the packet is used up. Both
 * loaders add through _addItem, which rejects a repeated ID, and Serialize writes every stored
 * element so the byte loader can read them again.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using ResMgr;

/// <summary>
/// Owns the skill rows; the static instance and its dictionary are shared by every caller that goes
/// through GetInstance.
/// </summary>
public class CData_Skill : CData_VirBase
{
    /// <summary>
    /// Created on the first GetInstance call and reused after that; nothing in this class sets it
    /// back to null.
    /// </summary>
    static CData_Skill m_Instance = null;
    /// <summary>
    /// Keyed by m_SkillID. _addItem keeps the first element for an ID and refuses later ones, so
    /// each ID maps to at most one element.
    /// </summary>
    Dictionary<int, CData_Skill_Element> m_Data = new Dictionary<int, CData_Skill_Element>();

    /// <summary>
    /// The constructor is public, so an object built directly has its own empty dictionary, and
    /// GetInstance never returns that object.
    /// </summary>
    public CData_Skill() : base()
    {
    }

    public static CData_Skill GetInstance()
    {
        // Lazy creation: the first call builds the instance and every later call returns that same
        // object.
        if (m_Instance == null)
        {
            m_Instance = new CData_Skill();
        }
        return m_Instance;
    }

    //------------------------------------------------------------------------
    public void Init()
    {
        // Clearing comes before the request so a reload starts from an empty table. Without it,
        // the first ID of a reload would already be present, _addItem would refuse it, and the
        // text loader would stop at its first row.
        this.m_Data.Clear();
        // The callback is bound to the shared instance, so the dictionary cleared above is the one
        // that gets refilled only when Init runs on that same instance. The LoadData overload used
        // is the one that matches the delegate type ReqConf expects.
        ConfFact.ReqConf("Skill.unity3d", GetInstance().LoadData);
    }

    //------------------------------------------------------------------------
    public override void LoadData(string szText)
	{
		// The text is split into rows of cells. Rows 1 and 2 are header rows consulted again for
		// every field, row 0 is not read here, and data rows start at index 3.
		string[][] tables	        	= SystemTextManager.GetTableArray(szText);
	    // j walks the data rows and each pass builds one element. A break anywhere below ends
	    // loading for all remaining rows but keeps the elements already added.
	    for (int j = 3; j < tables.Length; j++)
        {
            // A row whose first cell is only a newline counts as blank and is skipped before any
            // parsing.
            if (tables[j][0] == "\n") continue;
            CData_Skill_Element element = new CData_Skill_Element();
            // Marks the element as valid before parsing. A row that fails partway is never stored,
            // so every stored element carries a false flag.
            element.SetError(false);
            // i is the column cursor shared by every field block. A block may move it past one
            // blank column before reading, and it always advances it by one after reading.
            int i = 0;

            try
            {
                // Header cells at the cursor: row 1 holds the field name and row 2 the second
                // header value. They are used only to detect a spacer column and, on error, to
                // label the log message.
                string fieldName = tables[1][i];
                string fieldExtra = tables[2][i];
                // When both header cells are empty the column is treated as a spacer and the
                // cursor moves one step right. Example: with headers ID, blank, Tip in columns 0
                // to 2, this block reads column 0 and the next block finds column 1 blank, moves
                // to 2 and reads Tip there. Only one spacer is skipped per field.
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                // If the cursor has moved beyond the header row's length, continue abandons this
                // row. No element is added and the loop moves on to the next row.
                if (i > tables[1].Length) continue;
                string data = tables[j][i];
                // Newline characters are removed from the ID cell before conversion; the other
                // cells are passed on as read.
                data = data.Replace("\n", "");
                // Convert.ToInt32 throws FormatException on text that is not an integer, including
                // an empty cell. The catch below turns that into a logged error that stops the
                // load; the same applies to every integer column after this one.
                element.m_SkillID = Convert.ToInt32(data);
                i++;

                // Each later block repeats the same steps: check for a spacer column, check the
                // cursor bound, read and convert, advance. Adding a field means inserting a block
                // whose position matches the table's column order, because fields are matched by
                // position, not by header name.
                fieldName = tables[1][i];
                fieldExtra = tables[2][i];
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                if (i > tables[1].Length) continue;
                data = tables[j][i];
                // Text columns like this one go through CLanguage.getLanStr, and the returned
                // string is stored instead of the raw cell.
                element.m_tip1 = CLanguage.getLanStr(data);
                i++;

                fieldName = tables[1][i];
                fieldExtra = tables[2][i];
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                if (i > tables[1].Length) continue;
                data = tables[j][i];
                element.m_SkillName = CLanguage.getLanStr(data);
                i++;

                fieldName = tables[1][i];
                fieldExtra = tables[2][i];
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                if (i > tables[1].Length) continue;
                data = tables[j][i];
                // Stored as the raw cell string with no conversion, so any text, including an
                // empty cell, is accepted.
                element.m_SkillIcon = data;
                i++;

                fieldName = tables[1][i];
                fieldExtra = tables[2][i];
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                if (i > tables[1].Length) continue;
                data = tables[j][i];
                element.m_SkillLV = Convert.ToInt32(data);
                i++;

                fieldName = tables[1][i];
                fieldExtra = tables[2][i];
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                if (i > tables[1].Length) continue;
                data = tables[j][i];
                element.m_SkillSE1 = data;
                i++;

                fieldName = tables[1][i];
                fieldExtra = tables[2][i];
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                if (i > tables[1].Length) continue;
                data = tables[j][i];
                element.m_SkillSE2 = data;
                i++;

                fieldName = tables[1][i];
                fieldExtra = tables[2][i];
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                if (i > tables[1].Length) continue;
                data = tables[j][i];
                element.m_SkillSEBindTarget = data;
                i++;

                fieldName = tables[1][i];
                fieldExtra = tables[2][i];
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                if (i > tables[1].Length) continue;
                data = tables[j][i];
                element.m_AddPower = Convert.ToInt32(data);
                i++;

                fieldName = tables[1][i];
                fieldExtra = tables[2][i];
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                if (i > tables[1].Length) continue;
                data = tables[j][i];
                element.m_PowerSkillBG = Convert.ToInt32(data);
                i++;

                fieldName = tables[1][i];
                fieldExtra = tables[2][i];
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                if (i > tables[1].Length) continue;
                data = tables[j][i];
                element.m_NeedGold = Convert.ToInt32(data);
                i++;

                fieldName = tables[1][i];
                fieldExtra = tables[2][i];
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                if (i > tables[1].Length) continue;
                data = tables[j][i];
                element.m_NeedGoldLv = Convert.ToInt32(data);
                i++;

                fieldName = tables[1][i];
                fieldExtra = tables[2][i];
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                if (i > tables[1].Length) continue;
                data = tables[j][i];
                element.m_NeedEquipLv = Convert.ToInt32(data);
                i++;

                fieldName = tables[1][i];
                fieldExtra = tables[2][i];
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                if (i > tables[1].Length) continue;
                data = tables[j][i];
                element.m_MaxLvLimit = Convert.ToInt32(data);
                i++;

                fieldName = tables[1][i];
                fieldExtra = tables[2][i];
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                if (i > tables[1].Length) continue;
                data = tables[j][i];
                element.m_NeedItem = Convert.ToInt32(data);
                i++;

                fieldName = tables[1][i];
                fieldExtra = tables[2][i];
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                if (i > tables[1].Length) continue;
                data = tables[j][i];
                element.m_NeedItemNum = Convert.ToInt32(data);
                i++;

                fieldName = tables[1][i];
                fieldExtra = tables[2][i];
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                if (i > tables[1].Length) continue;
                data = tables[j][i];
                element.m_SpellEffType = Convert.ToInt32(data);
                i++;

                fieldName = tables[1][i];
                fieldExtra = tables[2][i];
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                if (i > tables[1].Length) continue;
                data = tables[j][i];
                element.m_UseLua = Convert.ToInt32(data);
                i++;

                fieldName = tables[1][i];
                fieldExtra = tables[2][i];
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                if (i > tables[1].Length) continue;
                data = tables[j][i];
                // Kept as a string array: the cell is handed to OnGetStringArray with ';' as the
                // separator and the pieces are not converted.
                element.m_LuaCon = SystemTextManager.OnGetStringArray(data, ';');
                i++;

                fieldName = tables[1][i];
                fieldExtra = tables[2][i];
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                if (i > tables[1].Length) continue;
                data = tables[j][i];
                element.m_SkillActiveCon = Convert.ToInt32(data);
                i++;

                fieldName = tables[1][i];
                fieldExtra = tables[2][i];
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                if (i > tables[1].Length) continue;
                data = tables[j][i];
                // Same ';' split, after which StringToIntArr turns the pieces into integers. Only
                // a FormatException is caught in this method, so other exception types from these
                // helpers are not handled here.
                element.m_SkillActive = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(data, ';'));
                i++;

                fieldName = tables[1][i];
                fieldExtra = tables[2][i];
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                if (i > tables[1].Length) continue;
                data = tables[j][i];
                element.m_HoldTarget = Convert.ToInt32(data);
                i++;

                fieldName = tables[1][i];
                fieldExtra = tables[2][i];
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                if (i > tables[1].Length) continue;
                data = tables[j][i];
                element.m_DisablePowerSkill = Convert.ToInt32(data);
                i++;

                fieldName = tables[1][i];
                fieldExtra = tables[2][i];
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                if (i > tables[1].Length) continue;
                data = tables[j][i];
                element.m_Target = Convert.ToInt32(data);
                i++;

                fieldName = tables[1][i];
                fieldExtra = tables[2][i];
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                if (i > tables[1].Length) continue;
                data = tables[j][i];
                element.m_HaloSkillArea = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(data, ';'));
                i++;

                fieldName = tables[1][i];
                fieldExtra = tables[2][i];
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                if (i > tables[1].Length) continue;
                data = tables[j][i];
                element.m_SkillStart = data;
                i++;

                fieldName = tables[1][i];
                fieldExtra = tables[2][i];
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                if (i > tables[1].Length) continue;
                data = tables[j][i];
                // float.Parse uses the invariant culture, so a table written with '.' decimals
                // parses the same under any running culture.
                element.m_SkillStartSpeed = float.Parse(data, CultureInfo.InvariantCulture);
                i++;

                fieldName = tables[1][i];
                fieldExtra = tables[2][i];
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                if (i > tables[1].Length) continue;
                data = tables[j][i];
                element.m_SkillLoop = data;
                i++;

                fieldName = tables[1][i];
                fieldExtra = tables[2][i];
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                if (i > tables[1].Length) continue;
                data = tables[j][i];
                element.m_SkillLoopSpeed = float.Parse(data, CultureInfo.InvariantCulture);
                i++;

                fieldName = tables[1][i];
                fieldExtra = tables[2][i];
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                if (i > tables[1].Length) continue;
                data = tables[j][i];
                element.m_SkillAttack = data;
                i++;

                fieldName = tables[1][i];
                fieldExtra = tables[2][i];
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                if (i > tables[1].Length) continue;
                data = tables[j][i];
                element.m_SkillAttackSpeed = float.Parse(data, CultureInfo.InvariantCulture);
                i++;

                fieldName = tables[1][i];
                fieldExtra = tables[2][i];
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                if (i > tables[1].Length) continue;
                data = tables[j][i];
                element.m_SkillLoopAttack = data;
                i++;

                fieldName = tables[1][i];
                fieldExtra = tables[2][i];
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                if (i > tables[1].Length) continue;
                data = tables[j][i];
                element.m_SkillLoopAttackSpeed = float.Parse(data, CultureInfo.InvariantCulture);
                i++;

                fieldName = tables[1][i];
                fieldExtra = tables[2][i];
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                if (i > tables[1].Length) continue;
                data = tables[j][i];
                // Effect columns use the SystemOperation overload with two separators, ';' and
                // '/', rather than the single ';' split used for the integer lists above.
                element.m_SkillStartEffect = SystemOperation.OnGetStringArray(data, ';', '/');
                i++;

                fieldName = tables[1][i];
                fieldExtra = tables[2][i];
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                if (i > tables[1].Length) continue;
                data = tables[j][i];
                element.m_SkillLoopEffect = SystemOperation.OnGetStringArray(data, ';', '/');
                i++;

                fieldName = tables[1][i];
                fieldExtra = tables[2][i];
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                if (i > tables[1].Length) continue;
                data = tables[j][i];
                element.m_SkillAttackEffect = SystemOperation.OnGetStringArray(data, ';', '/');
                i++;

                fieldName = tables[1][i];
                fieldExtra = tables[2][i];
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                if (i > tables[1].Length) continue;
                data = tables[j][i];
                element.m_AttackEffectLoop = Convert.ToInt32(data);
                i++;

                fieldName = tables[1][i];
                fieldExtra = tables[2][i];
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                if (i > tables[1].Length) continue;
                data = tables[j][i];
                element.m_SkillLoopAttackEffect = SystemOperation.OnGetStringArray(data, ';', '/');
                i++;

                fieldName = tables[1][i];
                fieldExtra = tables[2][i];
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                if (i > tables[1].Length) continue;
                data = tables[j][i];
                element.m_StartBindTargetEffect = SystemOperation.OnGetStringArray(data, ';', '/');
                i++;

                fieldName = tables[1][i];
                fieldExtra = tables[2][i];
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                if (i > tables[1].Length) continue;
                data = tables[j][i];
                element.m_BindTargetEffect = SystemOperation.OnGetStringArray(data, ';', '/');
                i++;

                fieldName = tables[1][i];
                fieldExtra = tables[2][i];
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                if (i > tables[1].Length) continue;
                data = tables[j][i];
                element.m_BindTargetEffectLoop = Convert.ToInt32(data);
                i++;

                fieldName = tables[1][i];
                fieldExtra = tables[2][i];
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                if (i > tables[1].Length) continue;
                data = tables[j][i];
                element.m_SkillLock = Convert.ToInt32(data);
                i++;

                fieldName = tables[1][i];
                fieldExtra = tables[2][i];
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                if (i > tables[1].Length) continue;
                data = tables[j][i];
                element.m_SkillCD = Convert.ToInt32(data);
                i++;

                fieldName = tables[1][i];
                fieldExtra = tables[2][i];
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                if (i > tables[1].Length) continue;
                data = tables[j][i];
                element.m_SingTime = Convert.ToInt32(data);
                i++;

                fieldName = tables[1][i];
                fieldExtra = tables[2][i];
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                if (i > tables[1].Length) continue;
                data = tables[j][i];
                // Like m_SkillActive, this column is a ';' list turned into integers;
                // m_ChanBrackType further down has the same form.
                element.m_SingBrackType = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(data, ';'));
                i++;

                fieldName = tables[1][i];
                fieldExtra = tables[2][i];
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                if (i > tables[1].Length) continue;
                data = tables[j][i];
                element.m_ChanTime = Convert.ToInt32(data);
                i++;

                fieldName = tables[1][i];
                fieldExtra = tables[2][i];
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                if (i > tables[1].Length) continue;
                data = tables[j][i];
                element.m_TotalChanTime = Convert.ToInt32(data);
                i++;

                fieldName = tables[1][i];
                fieldExtra = tables[2][i];
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                if (i > tables[1].Length) continue;
                data = tables[j][i];
                element.m_ChanCount = Convert.ToInt32(data);
                i++;

                fieldName = tables[1][i];
                fieldExtra = tables[2][i];
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                if (i > tables[1].Length) continue;
                data = tables[j][i];
                element.m_ChanBrackType = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(data, ';'));
                i++;

                fieldName = tables[1][i];
                fieldExtra = tables[2][i];
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                if (i > tables[1].Length) continue;
                data = tables[j][i];
                // Float columns use float.Parse with the invariant culture. An empty cell throws
                // FormatException here just as it does for the integer columns.
                element.m_FlySpeed = float.Parse(data, CultureInfo.InvariantCulture);
                i++;

                fieldName = tables[1][i];
                fieldExtra = tables[2][i];
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                if (i > tables[1].Length) continue;
                data = tables[j][i];
                element.m_Bullet = SystemOperation.OnGetStringArray(data, ';', '/');
                i++;

                fieldName = tables[1][i];
                fieldExtra = tables[2][i];
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                if (i > tables[1].Length) continue;
                data = tables[j][i];
                // m_BulletType is read with float.Parse, unlike the integer columns around it, so
                // a cell such as 2.5 is accepted here where Convert.ToInt32 would reject it.
                element.m_BulletType = float.Parse(data, CultureInfo.InvariantCulture);
                i++;

                fieldName = tables[1][i];
                fieldExtra = tables[2][i];
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                if (i > tables[1].Length) continue;
                data = tables[j][i];
                element.m_FireBulletPos = Convert.ToInt32(data);
                i++;

                fieldName = tables[1][i];
                fieldExtra = tables[2][i];
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                if (i > tables[1].Length) continue;
                data = tables[j][i];
                // The cell is split on ';' and the pieces are passed to StringToVector3;
                // m_SummonPos and m_CloseCamera use the same conversion.
                element.m_FireBulletHight = SystemOperation.StringToVector3(SystemTextManager.OnGetStringArray(data, ';'));
                i++;

                fieldName = tables[1][i];
                fieldExtra = tables[2][i];
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                if (i > tables[1].Length) continue;
                data = tables[j][i];
                element.m_BulletHitTargetPos = Convert.ToInt32(data);
                i++;

                fieldName = tables[1][i];
                fieldExtra = tables[2][i];
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                if (i > tables[1].Length) continue;
                data = tables[j][i];
                element.m_Shake = Convert.ToInt32(data);
                i++;

                fieldName = tables[1][i];
                fieldExtra = tables[2][i];
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                if (i > tables[1].Length) continue;
                data = tables[j][i];
                element.m_NeedHp = Convert.ToInt32(data);
                i++;

                fieldName = tables[1][i];
                fieldExtra = tables[2][i];
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                if (i > tables[1].Length) continue;
                data = tables[j][i];
                element.m_SummonSkill = Convert.ToInt32(data);
                i++;

                fieldName = tables[1][i];
                fieldExtra = tables[2][i];
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                if (i > tables[1].Length) continue;
                data = tables[j][i];
                element.m_SummonPos = SystemOperation.StringToVector3(SystemTextManager.OnGetStringArray(data, ';'));
                i++;

                fieldName = tables[1][i];
                fieldExtra = tables[2][i];
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                if (i > tables[1].Length) continue;
                data = tables[j][i];
                element.m_SummonBornType = Convert.ToInt32(data);
                i++;

                fieldName = tables[1][i];
                fieldExtra = tables[2][i];
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                if (i > tables[1].Length) continue;
                data = tables[j][i];
                element.m_SummonLifeTime = Convert.ToInt32(data);
                i++;

                fieldName = tables[1][i];
                fieldExtra = tables[2][i];
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                if (i > tables[1].Length) continue;
                data = tables[j][i];
                // Summon position effects use the same two-separator form as the skill effect
                // columns.
                element.m_SummonPosEffect = SystemOperation.OnGetStringArray(data, ';', '/');
                i++;

                fieldName = tables[1][i];
                fieldExtra = tables[2][i];
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                if (i > tables[1].Length) continue;
                data = tables[j][i];
                element.m_CreateAtt = Convert.ToInt32(data);
                i++;

                fieldName = tables[1][i];
                fieldExtra = tables[2][i];
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                if (i > tables[1].Length) continue;
                data = tables[j][i];
                element.m_FireRange = Convert.ToInt32(data);
                i++;

                fieldName = tables[1][i];
                fieldExtra = tables[2][i];
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                if (i > tables[1].Length) continue;
                data = tables[j][i];
                element.m_SaveTaget = Convert.ToInt32(data);
                i++;

                fieldName = tables[1][i];
                fieldExtra = tables[2][i];
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                if (i > tables[1].Length) continue;
                data = tables[j][i];
                element.m_TagSelType = Convert.ToInt32(data);
                i++;

                fieldName = tables[1][i];
                fieldExtra = tables[2][i];
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                if (i > tables[1].Length) continue;
                data = tables[j][i];
                element.m_Value0 = Convert.ToInt32(data);
                i++;

                fieldName = tables[1][i];
                fieldExtra = tables[2][i];
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                if (i > tables[1].Length) continue;
                data = tables[j][i];
                element.m_Value1 = Convert.ToInt32(data);
                i++;

                fieldName = tables[1][i];
                fieldExtra = tables[2][i];
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                if (i > tables[1].Length) continue;
                data = tables[j][i];
                element.m_Value2 = Convert.ToInt32(data);
                i++;

                fieldName = tables[1][i];
                fieldExtra = tables[2][i];
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                if (i > tables[1].Length) continue;
                data = tables[j][i];
                element.m_Value3 = Convert.ToInt32(data);
                i++;

                fieldName = tables[1][i];
                fieldExtra = tables[2][i];
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                if (i > tables[1].Length) continue;
                data = tables[j][i];
                // m_Value4 stays a raw string while the other m_Value columns are converted to
                // integers, so this column alone may hold non-numeric text.
                element.m_Value4 = data;
                i++;

                fieldName = tables[1][i];
                fieldExtra = tables[2][i];
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                if (i > tables[1].Length) continue;
                data = tables[j][i];
                element.m_Value5 = Convert.ToInt32(data);
                i++;

                fieldName = tables[1][i];
                fieldExtra = tables[2][i];
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                if (i > tables[1].Length) continue;
                data = tables[j][i];
                // Effect ID and probability columns alternate in three pairs, each effect followed
                // by its probability.
                element.m_EffectID1 = Convert.ToInt32(data);
                i++;

                fieldName = tables[1][i];
                fieldExtra = tables[2][i];
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                if (i > tables[1].Length) continue;
                data = tables[j][i];
                element.m_Probability1 = Convert.ToInt32(data);
                i++;

                fieldName = tables[1][i];
                fieldExtra = tables[2][i];
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                if (i > tables[1].Length) continue;
                data = tables[j][i];
                element.m_EffectID2 = Convert.ToInt32(data);
                i++;

                fieldName = tables[1][i];
                fieldExtra = tables[2][i];
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                if (i > tables[1].Length) continue;
                data = tables[j][i];
                element.m_Probability2 = Convert.ToInt32(data);
                i++;

                fieldName = tables[1][i];
                fieldExtra = tables[2][i];
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                if (i > tables[1].Length) continue;
                data = tables[j][i];
                element.m_EffectID3 = Convert.ToInt32(data);
                i++;

                fieldName = tables[1][i];
                fieldExtra = tables[2][i];
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                if (i > tables[1].Length) continue;
                data = tables[j][i];
                element.m_Probability3 = Convert.ToInt32(data);
                i++;

                fieldName = tables[1][i];
                fieldExtra = tables[2][i];
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                if (i > tables[1].Length) continue;
                data = tables[j][i];
                element.m_SkillTipText = CLanguage.getLanStr(data);
                i++;

                fieldName = tables[1][i];
                fieldExtra = tables[2][i];
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                if (i > tables[1].Length) continue;
                data = tables[j][i];
                element.m_SkillTipValue = CLanguage.getLanStr(data);
                i++;

                fieldName = tables[1][i];
                fieldExtra = tables[2][i];
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                if (i > tables[1].Length) continue;
                data = tables[j][i];
                element.m_SkillHitRateTip = CLanguage.getLanStr(data);
                i++;

                fieldName = tables[1][i];
                fieldExtra = tables[2][i];
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                if (i > tables[1].Length) continue;
                data = tables[j][i];
                element.m_SkillLingYuTip = CLanguage.getLanStr(data);
                i++;

                fieldName = tables[1][i];
                fieldExtra = tables[2][i];
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                if (i > tables[1].Length) continue;
                data = tables[j][i];
                element.m_SkillTriggerTipText = CLanguage.getLanStr(data);
                i++;

                fieldName = tables[1][i];
                fieldExtra = tables[2][i];
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                if (i > tables[1].Length) continue;
                data = tables[j][i];
                element.m_SkillCameraEffectID = Convert.ToInt32(data);
                i++;

                fieldName = tables[1][i];
                fieldExtra = tables[2][i];
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                if (i > tables[1].Length) continue;
                data = tables[j][i];
                // m_CloseCamera goes through StringToVector3, while m_SlowCamera below goes
                // through StringToIntArr, so these two camera columns are converted by different
                // helpers.
                element.m_CloseCamera = SystemOperation.StringToVector3(SystemTextManager.OnGetStringArray(data, ';'));
                i++;

                fieldName = tables[1][i];
                fieldExtra = tables[2][i];
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                if (i > tables[1].Length) continue;
                data = tables[j][i];
                element.m_SlowCamera = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(data, ';'));
                i++;

                fieldName = tables[1][i];
                fieldExtra = tables[2][i];
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                if (i > tables[1].Length) continue;
                data = tables[j][i];
                element.m_Afterimage = Convert.ToInt32(data);
                i++;

                fieldName = tables[1][i];
                fieldExtra = tables[2][i];
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                if (i > tables[1].Length) continue;
                data = tables[j][i];
                // Afterimage settings are split on ';' and converted by StringToFloatArr, giving a
                // float array rather than the integer arrays used elsewhere.
                element.m_AfterimageInfo = SystemOperation.StringToFloatArr(SystemTextManager.OnGetStringArray(data, ';'));
                i++;

                fieldName = tables[1][i];
                fieldExtra = tables[2][i];
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                if (i > tables[1].Length) continue;
                data = tables[j][i];
                element.m_AfterimageColor = SystemOperation.StringToFloatArr(SystemTextManager.OnGetStringArray(data, ';'));
                i++;

                fieldName = tables[1][i];
                fieldExtra = tables[2][i];
                if (fieldName == string.Empty && fieldExtra == string.Empty) i++;
                if (i > tables[1].Length) continue;
                data = tables[j][i];
                // This is the last column read; any cells to the right of it in the row are
                // ignored.
                element.m_ShowSkillName = Convert.ToInt32(data);
                i++;

                // The element is stored only after every column has parsed. A repeated ID makes
                // _addItem return false, and break then stops the whole load, so no rows after the
                // duplicate are read.
                if (!_addItem(element.m_SkillID, element)) break;
            }
            catch (FormatException ex)
            {
                string error;
                // i still points at the column whose conversion threw, so these three reads name
                // the failing cell and its two header cells in the log.
                string data = tables[j][i];
                string st = tables[1][i];
                string end = tables[2][i];
                // Example: a bad cell in data row 5 under header CD produces row[CD] line[5]
                // data[...] change[...]. Here "row" holds the field name from header row 1 and
                // "line" holds the table row index j.
                error = "error:table[Skill]" +
                        "row[" + st + "] " +
                        "line[" + j + "] " +
                        "data[" + data + "] " +
                        "change[" + end + "]" +
                        "error!";
                // The message is logged through UnityEngine.Debug.LogError, the same channel the
                // repeat-ID message uses.
                UnityEngine.Debug.LogError(error);
                error = ex.Message;
                // Breaking here stops the load at the first bad cell; elements from earlier rows
                // stay in the dictionary.
                break;
            }

            if (this.m_Data.Count == 0)
            {
                string sz_err = "error:table[Skill size =0 error!";
                UnityEngine.Debug.LogError(sz_err);
                return;
            }
        }//for
    }

    /// <summary>
    /// Adds one element under its ID, or logs a repeat and returns false without replacing the
    /// stored element. The text loader stops on false, while the byte loader ignores the result and
    /// keeps reading.
    /// </summary>
    private bool _addItem(int SkillID, CData_Skill_Element element)
    {
        //做一个判断 是否包含该key，如果不包含则新建 key对应的值
        if (this.m_Data.ContainsKey(SkillID))
        {
            string strErr = "error:table[Skill]" +
                             "SkillID[" + SkillID + "] " +
                             "repeat error!";
            UnityEngine.Debug.LogError(strErr);
            return false;
        }
        // This assignment runs only for a key not yet present, so it never replaces an existing
        // entry.
        this.m_Data[SkillID] = element;
        return true;
    }

    /// <summary>
    /// Returns the live dictionary, not a copy; a caller that changes it changes the table that
    /// every later lookup sees.
    /// </summary>
    public Dictionary<int, CData_Skill_Element> GetAll()
    {
        return this.m_Data;
    }

    /// <summary>
    /// This lookup never returns null: a known ID gives the stored element and an unknown ID gives
    /// a new one.
    /// </summary>
    public CData_Skill_Element GetValue_BySkillID(int SkillID)
    {
        // The indexer after this check cannot throw, because the key has just been found.
        if (this.m_Data.ContainsKey(SkillID))
        {
            return this.m_Data[SkillID];
        }
        // A new object is built on every miss, so writing to it adds nothing to the table. It
        // keeps whatever error flag its constructor sets, whereas stored elements had
        // SetError(false) called on them.
        return new CData_Skill_Element();
    }

    /// <summary>
    /// Binary counterpart of the text loader: elements are read back to back until the packet
    /// position reaches its size. The dictionary is not cleared here, so entries already present
    /// stay, and repeats are logged and skipped.
    /// </summary>
    public override void LoadData(byte[] bytes)
    {
        Packet sPack = new Packet(bytes);
        while (sPack.Position < sPack.Size)
        {
            CData_Skill_Element element = new CData_Skill_Element();
            element.SetError(false);
            // UnSerialize must consume exactly the fields the element's Serialize wrote, in the
            // same order, or every later element is misread. The loop ends only because each call
            // advances the packet position.
            element.UnSerialize(sPack);
            // The result is ignored: a repeated ID is logged, that element is dropped, and reading
            // continues with the next one.
            _addItem(element.m_SkillID, element);
        }
    }

    /// <summary>
    /// Writes each stored element in dictionary enumeration order. Because keys are unique, a
    /// packet written here reloads through LoadData(byte[]) without repeat errors when the target
    /// starts empty.
    /// </summary>
    public override void Serialize(ref Packet sPack)
    {
        foreach (var item in this.m_Data)
        {
            // Every element writes into the same packet, which is passed by reference, so their
            // bytes follow one another. This loop adds no count or separator between elements, and
            // the reader relies on running to the end instead.
            item.Value.Serialize(ref sPack);
        }
    }
}

/*-------------------------------------------------------------------------------------*/

public class CData_SkillCameraEffect_Element
{
    public int m_SkillCameraID = 0;         //魔法摄像机扩展表ID
    public int m_SkillCameraType = 0;       //暂定，摄像机类型
    public float m_SkillCameraAngle = 0.0f;   //Z:+90(负+0) 按钮先左再右再左进行
    public float m_SkillCameraDistance = 0.0f; //远近景查看Z：+90(负+0) 按钮先左再右再左进行
    public float m_SkillCameraHight = 0.0f;  //镜头表现技能的高度 按钮先上再下再上进行一次为一次镜头升降
    public int m_SkillCameraKeepTime = 0;   //镜头切换之间的时间定义
    public int[] m_SkillCameraClr;   //陆压表现surpass2(0, 0, 0, 128)天杀界技能场景氛围变化mode CameraClearFlags.SolidColor才会有效果normal2
    public int m_SkillCameraFollow = 0; //持续跟随攻击mode 1代码跟随 0代表不跟随normal0
    public float m_RotCameraSpeed = 0.0f;  //旋转速度
    public float m_RotCameraAngle = 0.0f;    //摄像头切换到技能视角，轴向旋转归一到正前方的角度
    public int m_RotCameraDistance = 0;     //归一正前方后镜头的拉近量
    public int m_RotCameraKeepTime = 0;     //镜头保持时长(ms),0为不applying

    /// <summary>
    /// Starts true, and neither UnSerialize nor Serialize touches it, so an element reports an
    /// error until SetError(false) is called. The flag is never written to the packet.
    /// </summary>
    public bool m_bError = true;
    //--------------------------------------------------------------------------
    public bool GetError() { return m_bError; }
    public void SetError(bool bError) { m_bError = bError; }
    //------------------------------------------------------------------------
    public void UnSerialize(Packet sPack)
    {
        // Read order must mirror Serialize exactly: int, int, three floats, int, int array, int,
        // two floats, two ints. The packet carries no field names, so reordering only one of the
        // two methods misreads every value after the change.
        m_SkillCameraID = sPack.GetInt();
        m_SkillCameraType = sPack.GetInt();
        m_SkillCameraAngle = sPack.GetFloat();
        m_SkillCameraDistance = sPack.GetFloat();
        m_SkillCameraHight = sPack.GetFloat();
        m_SkillCameraKeepTime = sPack.GetInt();
        // The colour array is read with GetIntAry1, which pairs with PutIntAry1 on write.
        m_SkillCameraClr = sPack.GetIntAry1();
        m_SkillCameraFollow = sPack.GetInt();
        m_RotCameraSpeed = sPack.GetFloat();
        m_RotCameraAngle = sPack.GetFloat();
        m_RotCameraDistance = sPack.GetInt();
        m_RotCameraKeepTime = sPack.GetInt();
    }

    /// <summary>
    /// Writes the twelve camera fields in the same order UnSerialize reads them; m_bError is left
    /// out.
    /// </summary>
    public void Serialize(ref Packet sPack)
    {
        sPack.PutInt(m_SkillCameraID);
        sPack.PutInt(m_SkillCameraType);
        sPack.PutFloat(m_SkillCameraAngle);
        sPack.PutFloat(m_SkillCameraDistance);
        sPack.PutFloat(m_SkillCameraHight);
        sPack.PutInt(m_SkillCameraKeepTime);
        sPack.PutIntAry1(m_SkillCameraClr);
        sPack.PutInt(m_SkillCameraFollow);
        sPack.PutFloat(m_RotCameraSpeed);
        sPack.PutFloat(m_RotCameraAngle);
        sPack.PutInt(m_RotCameraDistance);
        sPack.PutInt(m_RotCameraKeepTime);
    }
}

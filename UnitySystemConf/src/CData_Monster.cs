/*
 * Builds the monster table as a singleton dictionary keyed by m_ID. The dictionary is filled
 * either from a text sheet or from a binary packet. Init empties the dictionary and asks ConfFact
 * for the Monster.unity3d resource, passing the singleton's LoadData as the callback. The text
 * loader takes column names from row 1 and types from row 2. It then walks each data row from row
 * 3 left to right, filling CData_Monster_Element fields in a fixed column order. The binary loader
 * and Serialize are mirror images, joined only by the element's own UnSerialize and Serialize,
 * with no record count written between records.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

//怪物表
public class CData_Monster : CData_VirBase
{
    /// <summary>
    /// Created on the first GetInstance call and kept for the rest of the run; there is no reset
    /// other than Init clearing m_Data.
    /// </summary>
    private static CData_Monster m_Instance = null;
    /// <summary>
    /// Each ID appears at most once, because _addItem refuses a key that is already present and
    /// keeps the first element stored under it.
    /// </summary>
    private Dictionary<int, CData_Monster_Element> m_Data = new Dictionary<int, CData_Monster_Element>();
    /// <summary>
    /// The constructor is public, so other instances can be made. Init on any of them still
    /// registers GetInstance().LoadData, so loaded rows always land in the singleton.
    /// </summary>
    public CData_Monster() { }
    public static CData_Monster GetInstance()
    {
        if (null == m_Instance)
        {
            m_Instance = new CData_Monster();
        }
        return m_Instance;
    }

    /// <summary>
    /// Until the requested resource arrives and LoadData runs, GetAll is empty and GetValue_ByID
    /// returns defaults. Clearing first lets a repeated Init reload without every ID being rejected
    /// as a repeat. The delegate type decides which LoadData overload is bound as the callback.
    /// </summary>
    public void Init()
    {
        m_Data.Clear();
        ConfFact.ReqConf("Monster.unity3d", new ResMgr.Resource.OnReqBytesCallback(GetInstance().LoadData));
    }
    
    /// <summary>
    /// Row 0 is never read. Row 1 holds column names and row 2 column types; both are used only to
    /// spot blank spacer columns and to build error messages. col advances through a row in step
    /// with the field assignments below, so the sheet's column order must match this sequence
    /// exactly.
    /// </summary>
    public override void LoadData(string szText)
    {
	    string[][] tableArray = SystemTextManager.GetTableArray(szText);
	    // Data rows begin at index 3; a table with three or fewer rows produces no elements and no
	    // error from this loop.
	    for (int row = 3; row < tableArray.Length; ++row)
	    {
		    // Only a first cell that is exactly a newline marks a row as empty. For example, a row
		    // whose first cell is an empty string is not skipped; it reaches Convert.ToInt32 for
		    // the ID, throws FormatException and ends the load.
		    if(tableArray[row][0].Equals("\n"))
		    {
			    continue;
		    }
		    CData_Monster_Element element = new CData_Monster_Element();
		    element.SetError(false);
		    // col is declared outside the try so the catch block can still read it and report the
		    // column that failed.
		    int col = 0;
		    try
		    {
		        string colName = tableArray[1][col];
		        string colType = tableArray[2][col];
		        // A column whose name and type cells are both empty is treated as a spacer, and
		        // each check skips at most one such column. For example, if column 0 is blank in
		        // rows 1 and 2, col becomes 1 and m_ID is read from column 1.
		        if (colName == string.Empty && colType == string.Empty)
		        {
		            col++;
		        }
		        // When this fires, continue inside the try moves straight to the next row, leaving
		        // the partly filled element unstored.
		        if (col > tableArray[1].Length)
		        {
		            continue;
		        }

		        string datastr1 = tableArray[row][col];
		        // Newlines are stripped from the ID cell only. The other integer cells are passed
		        // to Convert.ToInt32 unchanged, so a non-numeric value in any of them throws
		        // FormatException.
		        datastr1 = datastr1.Replace("\n", string.Empty);
		        element.m_ID = Convert.ToInt32(datastr1);
		        col++;

		        colName = tableArray[1][col];
		        colType = tableArray[2][col];
		        if (colName == string.Empty && colType == string.Empty)
		        {
		            col++;
		        }
		        if (col > tableArray[1].Length)
		        {
		            continue;
		        }

		        string datastr2 = tableArray[row][col];
		        // The name cell is not converted; the string returned by CLanguage.getLanStr for
		        // the cell text is what gets stored.
		        element.m_Name = CLanguage.getLanStr(datastr2);
		        col++;

		        colName = tableArray[1][col];
		        colType = tableArray[2][col];
		        if (colName == string.Empty && colType == string.Empty)
		        {
		            col++;
		        }
		        if (col > tableArray[1].Length)
		        {
		            continue;
		        }

		        string datastr3 = tableArray[row][col];
		        element.m_Level = Convert.ToInt32(datastr3);
		        col++;

		        // The four header checks from here up to the m_MonsterType read consume no data.
		        // Each only moves col past one column whose name and type are both empty, so up to
		        // four blank columns may sit after the m_Level column. A named column at this
		        // position is read as m_MonsterType.
		        colName = tableArray[1][col];
		        colType = tableArray[2][col];
		        if (colName == string.Empty && colType == string.Empty)
		        {
		            col++;
		        }
		        if (col > tableArray[1].Length)
		        {
		            continue;
		        }

		        colName = tableArray[1][col];
		        colType = tableArray[2][col];
		        if (colName == string.Empty && colType == string.Empty)
		        {
		            col++;
		        }
		        if (col > tableArray[1].Length)
		        {
		            continue;
		        }

		        colName = tableArray[1][col];
		        colType = tableArray[2][col];
		        if (colName == string.Empty && colType == string.Empty)
		        {
		            col++;
		        }
		        if (col > tableArray[1].Length)
		        {
		            continue;
		        }

		        colName = tableArray[1][col];
		        colType = tableArray[2][col];
		        if (colName == string.Empty && colType == string.Empty)
		        {
		            col++;
		        }
		        if (col > tableArray[1].Length)
		        {
		            continue;
		        }

		        // If more than four blank columns follow m_Level, col lands on a blank column and
		        // its cell is converted as m_MonsterType.
		        string datastr5 = tableArray[row][col];
		        element.m_MonsterType = Convert.ToInt32(datastr5);
		        col++;

		        colName = tableArray[1][col];
		        colType = tableArray[2][col];
		        if (colName == string.Empty && colType == string.Empty)
		        {
		            col++;
		        }
		        if (col > tableArray[1].Length)
		        {
		            continue;
		        }

		        string datastr6 = tableArray[row][col];
		        element.m_BeHurtType = Convert.ToInt32(datastr6);
		        col++;

		        // Seven header checks run before m_MonsterQuality is read, so up to seven blank
		        // columns may follow the m_BeHurtType column. Any named column directly after it
		        // is read as m_MonsterQuality.
		        colName = tableArray[1][col];
		        colType = tableArray[2][col];
		        if (colName == string.Empty && colType == string.Empty)
		        {
		            col++;
		        }
		        if (col > tableArray[1].Length)
		        {
		            continue;
		        }

		        colName = tableArray[1][col];
		        colType = tableArray[2][col];
		        if (colName == string.Empty && colType == string.Empty)
		        {
		            col++;
		        }
		        if (col > tableArray[1].Length)
		        {
		            continue;
		        }

		        colName = tableArray[1][col];
		        colType = tableArray[2][col];
		        if (colName == string.Empty && colType == string.Empty)
		        {
		            col++;
		        }
		        if (col > tableArray[1].Length)
		        {
		            continue;
		        }

		        colName = tableArray[1][col];
		        colType = tableArray[2][col];
		        if (colName == string.Empty && colType == string.Empty)
		        {
		            col++;
		        }
		        if (col > tableArray[1].Length)
		        {
		            continue;
		        }

		        colName = tableArray[1][col];
		        colType = tableArray[2][col];
		        if (colName == string.Empty && colType == string.Empty)
		        {
		            col++;
		        }
		        if (col > tableArray[1].Length)
		        {
		            continue;
		        }

		        colName = tableArray[1][col];
		        colType = tableArray[2][col];
		        if (colName == string.Empty && colType == string.Empty)
		        {
		            col++;
		        }
		        if (col > tableArray[1].Length)
		        {
		            continue;
		        }

		        colName = tableArray[1][col];
		        colType = tableArray[2][col];
		        if (colName == string.Empty && colType == string.Empty)
		        {
		            col++;
		        }
		        if (col > tableArray[1].Length)
		        {
		            continue;
		        }

		        string datastr12 = tableArray[row][col];
		        element.m_MonsterQuality = Convert.ToInt32(datastr12);
		        col++;

		        colName = tableArray[1][col];
		        colType = tableArray[2][col];
		        if (colName == string.Empty && colType == string.Empty)
		        {
		            col++;
		        }
		        if (col > tableArray[1].Length)
		        {
		            continue;
		        }

		        string datastr13 = tableArray[row][col];
		        element.m_MonsterSelected = Convert.ToInt32(datastr13);
		        col++;

		        colName = tableArray[1][col];
		        colType = tableArray[2][col];
		        if (colName == string.Empty && colType == string.Empty)
		        {
		            col++;
		        }
		        if (col > tableArray[1].Length)
		        {
		            continue;
		        }

		        string datastr14 = tableArray[row][col];
		        element.m_Control = Convert.ToInt32(datastr14);
		        col++;

		        colName = tableArray[1][col];
		        colType = tableArray[2][col];
		        if (colName == string.Empty && colType == string.Empty)
		        {
		            col++;
		        }
		        if (col > tableArray[1].Length)
		        {
		            continue;
		        }

		        string datastr15 = tableArray[row][col];
		        element.m_Disposable = Convert.ToInt32(datastr15);
		        col++;

		        colName = tableArray[1][col];
		        colType = tableArray[2][col];
		        if (colName == string.Empty && colType == string.Empty)
		        {
		            col++;
		        }
		        if (col > tableArray[1].Length)
		        {
		            continue;
		        }

		        string datastr16 = tableArray[row][col];
		        // The cell is split on ';' by OnGetStringArray and the pieces are converted by
		        // StringToFloatArr into m_BirthPos.
		        element.m_BirthPos = SystemOperation.StringToFloatArr(SystemTextManager.OnGetStringArray(datastr16, ';'));
		        col++;

		        colName = tableArray[1][col];
		        colType = tableArray[2][col];
		        if (colName == string.Empty && colType == string.Empty)
		        {
		            col++;
		        }
		        if (col > tableArray[1].Length)
		        {
		            continue;
		        }

		        string datastr17 = tableArray[row][col];
		        // From here to m_AttSpeed the integer and array columns follow one another with a
		        // single blank-column check between each pair.
		        element.m_ModleID = Convert.ToInt32(datastr17);
		        col++;

		        colName = tableArray[1][col];
		        colType = tableArray[2][col];
		        if (colName == string.Empty && colType == string.Empty)
		        {
		            col++;
		        }
		        if (col > tableArray[1].Length)
		        {
		            continue;
		        }

		        string datastr18 = tableArray[row][col];
		        element.m_MurgalizedID = Convert.ToInt32(datastr18);
		        col++;

		        colName = tableArray[1][col];
		        colType = tableArray[2][col];
		        if (colName == string.Empty && colType == string.Empty)
		        {
		            col++;
		        }
		        if (col > tableArray[1].Length)
		        {
		            continue;
		        }

		        string datastr19 = tableArray[row][col];
		        element.m_NormalSkill = Convert.ToInt32(datastr19);
		        col++;

		        colName = tableArray[1][col];
		        colType = tableArray[2][col];
		        if (colName == string.Empty && colType == string.Empty)
		        {
		            col++;
		        }
		        if (col > tableArray[1].Length)
		        {
		            continue;
		        }

		        string datastr20 = tableArray[row][col];
		        // m_BornSkill and m_Skill use the same ';' split as m_BirthPos, but convert the
		        // pieces with StringToIntArr.
		        element.m_BornSkill = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(datastr20, ';'));
		        col++;

		        colName = tableArray[1][col];
		        colType = tableArray[2][col];
		        if (colName == string.Empty && colType == string.Empty)
		        {
		            col++;
		        }
		        if (col > tableArray[1].Length)
		        {
		            continue;
		        }

		        string datastr21 = tableArray[row][col];
		        element.m_Skill = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(datastr21, ';'));
		        col++;

		        colName = tableArray[1][col];
		        colType = tableArray[2][col];
		        if (colName == string.Empty && colType == string.Empty)
		        {
		            col++;
		        }
		        if (col > tableArray[1].Length)
		        {
		            continue;
		        }

		        string datastr22 = tableArray[row][col];
		        element.m_AttSpeed = Convert.ToInt32(datastr22);
		        col++;

		        colName = tableArray[1][col];
		        colType = tableArray[2][col];
		        if (colName == string.Empty && colType == string.Empty)
		        {
		            col++;
		        }
		        if (col > tableArray[1].Length)
		        {
		            continue;
		        }

		        string datastr23 = tableArray[row][col];
		        element.m_Hp = Convert.ToInt32(datastr23);
		        col++;
		        // AddEnumAttr receives indexes 0 through 29 in column order, from m_Hp here
		        // through m_TotalHurtSub, each paired with the value just parsed. Inserting an
		        // attribute column inside this run means renumbering every later call.
		        element.AddEnumAttr(0, element.m_Hp);

		        colName = tableArray[1][col];
		        colType = tableArray[2][col];
		        if (colName == string.Empty && colType == string.Empty)
		        {
		            col++;
		        }
		        if (col > tableArray[1].Length)
		        {
		            continue;
		        }

		        string datastr24 = tableArray[row][col];
		        element.m_Att = Convert.ToInt32(datastr24);
		        col++;
		        element.AddEnumAttr(1, element.m_Att);

		        colName = tableArray[1][col];
		        colType = tableArray[2][col];
		        if (colName == string.Empty && colType == string.Empty)
		        {
		            col++;
		        }
		        if (col > tableArray[1].Length)
		        {
		            continue;
		        }

		        string datastr25 = tableArray[row][col];
		        element.m_LightDef = Convert.ToInt32(datastr25);
		        col++;
		        element.AddEnumAttr(2, element.m_LightDef);

		        colName = tableArray[1][col];
		        colType = tableArray[2][col];
		        if (colName == string.Empty && colType == string.Empty)
		        {
		            col++;
		        }
		        if (col > tableArray[1].Length)
		        {
		            continue;
		        }

		        string datastr26 = tableArray[row][col];
		        element.m_DarkDef = Convert.ToInt32(datastr26);
		        col++;
		        element.AddEnumAttr(3, element.m_DarkDef);

		        colName = tableArray[1][col];
		        colType = tableArray[2][col];
		        if (colName == string.Empty && colType == string.Empty)
		        {
		            col++;
		        }
		        if (col > tableArray[1].Length)
		        {
		            continue;
		        }

		        string datastr27 = tableArray[row][col];
		        element.m_LightThrough = Convert.ToInt32(datastr27);
		        col++;
		        element.AddEnumAttr(4, element.m_LightThrough);

		        colName = tableArray[1][col];
		        colType = tableArray[2][col];
		        if (colName == string.Empty && colType == string.Empty)
		        {
		            col++;
		        }
		        if (col > tableArray[1].Length)
		        {
		            continue;
		        }

		        string datastr28 = tableArray[row][col];
		        element.m_DarkThrough = Convert.ToInt32(datastr28);
		        col++;
		        element.AddEnumAttr(5, element.m_DarkThrough);

		        colName = tableArray[1][col];
		        colType = tableArray[2][col];
		        if (colName == string.Empty && colType == string.Empty)
		        {
		            col++;
		        }
		        if (col > tableArray[1].Length)
		        {
		            continue;
		        }

		        string datastr29 = tableArray[row][col];
		        element.m_HitOdds = Convert.ToInt32(datastr29);
		        col++;
		        element.AddEnumAttr(6, element.m_HitOdds);

		        colName = tableArray[1][col];
		        colType = tableArray[2][col];
		        if (colName == string.Empty && colType == string.Empty)
		        {
		            col++;
		        }
		        if (col > tableArray[1].Length)
		        {
		            continue;
		        }

		        string datastr30 = tableArray[row][col];
		        element.m_Dodge = Convert.ToInt32(datastr30);
		        col++;
		        element.AddEnumAttr(7, element.m_Dodge);

		        colName = tableArray[1][col];
		        colType = tableArray[2][col];
		        if (colName == string.Empty && colType == string.Empty)
		        {
		            col++;
		        }
		        if (col > tableArray[1].Length)
		        {
		            continue;
		        }

		        string datastr31 = tableArray[row][col];
		        element.m_Crit = Convert.ToInt32(datastr31);
		        col++;
		        element.AddEnumAttr(8, element.m_Crit);

		        colName = tableArray[1][col];
		        colType = tableArray[2][col];
		        if (colName == string.Empty && colType == string.Empty)
		        {
		            col++;
		        }
		        if (col > tableArray[1].Length)
		        {
		            continue;
		        }

		        string datastr32 = tableArray[row][col];
		        element.m_CritSub = Convert.ToInt32(datastr32);
		        col++;
		        element.AddEnumAttr(9, element.m_CritSub);

		        colName = tableArray[1][col];
		        colType = tableArray[2][col];
		        if (colName == string.Empty && colType == string.Empty)
		        {
		            col++;
		        }
		        if (col > tableArray[1].Length)
		        {
		            continue;
		        }

		        string datastr33 = tableArray[row][col];
		        element.m_RealDamage = Convert.ToInt32(datastr33);
		        col++;
		        element.AddEnumAttr(10, element.m_RealDamage);

		        colName = tableArray[1][col];
		        colType = tableArray[2][col];
		        if (colName == string.Empty && colType == string.Empty)
		        {
		            col++;
		        }
		        if (col > tableArray[1].Length)
		        {
		            continue;
		        }

		        string datastr34 = tableArray[row][col];
		        element.m_Sorb = Convert.ToInt32(datastr34);
		        col++;
		        element.AddEnumAttr(11, element.m_Sorb);

		        colName = tableArray[1][col];
		        colType = tableArray[2][col];
		        if (colName == string.Empty && colType == string.Empty)
		        {
		            col++;
		        }
		        if (col > tableArray[1].Length)
		        {
		            continue;
		        }

		        string datastr35 = tableArray[row][col];
		        element.m_CritMultAdd = Convert.ToInt32(datastr35);
		        col++;
		        element.AddEnumAttr(12, element.m_CritMultAdd);

		        colName = tableArray[1][col];
		        colType = tableArray[2][col];
		        if (colName == string.Empty && colType == string.Empty)
		        {
		            col++;
		        }
		        if (col > tableArray[1].Length)
		        {
		            continue;
		        }

		        string datastr36 = tableArray[row][col];
		        element.m_CritMultSub = Convert.ToInt32(datastr36);
		        col++;
		        element.AddEnumAttr(13, element.m_CritMultSub);

		        colName = tableArray[1][col];
		        colType = tableArray[2][col];
		        if (colName == string.Empty && colType == string.Empty)
		        {
		            col++;
		        }
		        if (col > tableArray[1].Length)
		        {
		            continue;
		        }

		        string datastr37 = tableArray[row][col];
		        element.m_TreatAdd = Convert.ToInt32(datastr37);
		        col++;
		        element.AddEnumAttr(14, element.m_TreatAdd);

		        colName = tableArray[1][col];
		        colType = tableArray[2][col];
		        if (colName == string.Empty && colType == string.Empty)
		        {
		            col++;
		        }
		        if (col > tableArray[1].Length)
		        {
		            continue;
		        }

		        string datastr38 = tableArray[row][col];
		        element.m_BeTreatAdd = Convert.ToInt32(datastr38);
		        col++;
		        element.AddEnumAttr(15, element.m_BeTreatAdd);

		        colName = tableArray[1][col];
		        colType = tableArray[2][col];
		        if (colName == string.Empty && colType == string.Empty)
		        {
		            col++;
		        }
		        if (col > tableArray[1].Length)
		        {
		            continue;
		        }

		        string datastr39 = tableArray[row][col];
		        element.m_LightDefPer = Convert.ToInt32(datastr39);
		        col++;
		        element.AddEnumAttr(16, element.m_LightDefPer);

		        colName = tableArray[1][col];
		        colType = tableArray[2][col];
		        if (colName == string.Empty && colType == string.Empty)
		        {
		            col++;
		        }
		        if (col > tableArray[1].Length)
		        {
		            continue;
		        }

		        string datastr40 = tableArray[row][col];
		        element.m_DarkDefPer = Convert.ToInt32(datastr40);
		        col++;
		        element.AddEnumAttr(17, element.m_DarkDefPer);

		        colName = tableArray[1][col];
		        colType = tableArray[2][col];
		        if (colName == string.Empty && colType == string.Empty)
		        {
		            col++;
		        }
		        if (col > tableArray[1].Length)
		        {
		            continue;
		        }

		        string datastr41 = tableArray[row][col];
		        element.m_LightHurtSub = Convert.ToInt32(datastr41);
		        col++;
		        element.AddEnumAttr(18, element.m_LightHurtSub);

		        colName = tableArray[1][col];
		        colType = tableArray[2][col];
		        if (colName == string.Empty && colType == string.Empty)
		        {
		            col++;
		        }
		        if (col > tableArray[1].Length)
		        {
		            continue;
		        }

		        string datastr42 = tableArray[row][col];
		        element.m_DarkHurtSub = Convert.ToInt32(datastr42);
		        col++;
		        element.AddEnumAttr(19, element.m_DarkHurtSub);

		        colName = tableArray[1][col];
		        colType = tableArray[2][col];
		        if (colName == string.Empty && colType == string.Empty)
		        {
		            col++;
		        }
		        if (col > tableArray[1].Length)
		        {
		            continue;
		        }

		        string datastr43 = tableArray[row][col];
		        element.m_FloatRes = Convert.ToInt32(datastr43);
		        col++;
		        element.AddEnumAttr(20, element.m_FloatRes);

		        colName = tableArray[1][col];
		        colType = tableArray[2][col];
		        if (colName == string.Empty && colType == string.Empty)
		        {
		            col++;
		        }
		        if (col > tableArray[1].Length)
		        {
		            continue;
		        }

		        string datastr44 = tableArray[row][col];
		        element.m_SilenceRes = Convert.ToInt32(datastr44);
		        col++;
		        element.AddEnumAttr(21, element.m_SilenceRes);

		        colName = tableArray[1][col];
		        colType = tableArray[2][col];
		        if (colName == string.Empty && colType == string.Empty)
		        {
		            col++;
		        }
		        if (col > tableArray[1].Length)
		        {
		            continue;
		        }

		        string datastr45 = tableArray[row][col];
		        element.m_DizzyRes = Convert.ToInt32(datastr45);
		        col++;
		        element.AddEnumAttr(22, element.m_DizzyRes);

		        colName = tableArray[1][col];
		        colType = tableArray[2][col];
		        if (colName == string.Empty && colType == string.Empty)
		        {
		            col++;
		        }
		        if (col > tableArray[1].Length)
		        {
		            continue;
		        }

		        string datastr46 = tableArray[row][col];
		        element.m_PushRes = Convert.ToInt32(datastr46);
		        col++;
		        element.AddEnumAttr(23, element.m_PushRes);

		        colName = tableArray[1][col];
		        colType = tableArray[2][col];
		        if (colName == string.Empty && colType == string.Empty)
		        {
		            col++;
		        }
		        if (col > tableArray[1].Length)
		        {
		            continue;
		        }

		        string datastr47 = tableArray[row][col];
		        element.m_KickOffRes = Convert.ToInt32(datastr47);
		        col++;
		        element.AddEnumAttr(24, element.m_KickOffRes);

		        colName = tableArray[1][col];
		        colType = tableArray[2][col];
		        if (colName == string.Empty && colType == string.Empty)
		        {
		            col++;
		        }
		        if (col > tableArray[1].Length)
		        {
		            continue;
		        }

		        string datastr48 = tableArray[row][col];
		        element.m_BitOffRes = Convert.ToInt32(datastr48);
		        col++;
		        element.AddEnumAttr(25, element.m_BitOffRes);

		        colName = tableArray[1][col];
		        colType = tableArray[2][col];
		        if (colName == string.Empty && colType == string.Empty)
		        {
		            col++;
		        }
		        if (col > tableArray[1].Length)
		        {
		            continue;
		        }

		        string datastr49 = tableArray[row][col];
		        element.m_Block = Convert.ToInt32(datastr49);
		        col++;
		        element.AddEnumAttr(26, element.m_Block);

		        colName = tableArray[1][col];
		        colType = tableArray[2][col];
		        if (colName == string.Empty && colType == string.Empty)
		        {
		            col++;
		        }
		        if (col > tableArray[1].Length)
		        {
		            continue;
		        }

		        string datastr50 = tableArray[row][col];
		        element.m_ComboSuss = Convert.ToInt32(datastr50);
		        col++;
		        element.AddEnumAttr(27, element.m_ComboSuss);

		        colName = tableArray[1][col];
		        colType = tableArray[2][col];
		        if (colName == string.Empty && colType == string.Empty)
		        {
		            col++;
		        }
		        if (col > tableArray[1].Length)
		        {
		            continue;
		        }

		        string datastr51 = tableArray[row][col];
		        element.m_ComboRes = Convert.ToInt32(datastr51);
		        col++;
		        element.AddEnumAttr(28, element.m_ComboRes);

		        colName = tableArray[1][col];
		        colType = tableArray[2][col];
		        if (colName == string.Empty && colType == string.Empty)
		        {
		            col++;
		        }
		        if (col > tableArray[1].Length)
		        {
		            continue;
		        }

		        string datastr52 = tableArray[row][col];
		        element.m_TotalHurtSub = Convert.ToInt32(datastr52);
		        col++;
		        element.AddEnumAttr(29, element.m_TotalHurtSub);

		        colName = tableArray[1][col];
		        colType = tableArray[2][col];
		        if (colName == string.Empty && colType == string.Empty)
		        {
		            col++;
		        }
		        if (col > tableArray[1].Length)
		        {
		            continue;
		        }

		        string datastr53 = tableArray[row][col];
		        // The four race and element columns are ';'-split integer arrays and, unlike the
		        // preceding attribute columns, are not passed to AddEnumAttr.
		        element.m_RaceHurtAdd = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(datastr53, ';'));
		        col++;

		        colName = tableArray[1][col];
		        colType = tableArray[2][col];
		        if (colName == string.Empty && colType == string.Empty)
		        {
		            col++;
		        }
		        if (col > tableArray[1].Length)
		        {
		            continue;
		        }

		        string datastr54 = tableArray[row][col];
		        element.m_RaceHurtSub = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(datastr54, ';'));
		        col++;

		        colName = tableArray[1][col];
		        colType = tableArray[2][col];
		        if (colName == string.Empty && colType == string.Empty)
		        {
		            col++;
		        }
		        if (col > tableArray[1].Length)
		        {
		            continue;
		        }

		        string datastr55 = tableArray[row][col];
		        element.m_ElementAdd = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(datastr55, ';'));
		        col++;

		        colName = tableArray[1][col];
		        colType = tableArray[2][col];
		        if (colName == string.Empty && colType == string.Empty)
		        {
		            col++;
		        }
		        if (col > tableArray[1].Length)
		        {
		            continue;
		        }

		        string datastr56 = tableArray[row][col];
		        element.m_ElementSub = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(datastr56, ';'));
		        col++;

		        colName = tableArray[1][col];
		        colType = tableArray[2][col];
		        if (colName == string.Empty && colType == string.Empty)
		        {
		            col++;
		        }
		        if (col > tableArray[1].Length)
		        {
		            continue;
		        }

		        string datastr57 = tableArray[row][col];
		        // m_BodyRetain is the last column read and is also kept only as a field. Columns
		        // to the right of it in the sheet are ignored.
		        element.m_BodyRetain = Convert.ToInt32(datastr57);
		        col++;

		        // A repeated ID is logged by _addItem and breaks out of the row loop. Every row
		        // after the first duplicate is left unloaded, while rows stored earlier stay in
		        // m_Data.
		        if (!_addItem(element.m_ID, element))
		        {
			        break;
		        }
            	}

		catch (FormatException e)
		{
			// Any FormatException from a conversion lands here with col still on the failing
			// column. The log therefore names that column's header name and type, the row index
			// and the raw cell. The break then stops loading the rest of the table. Other
			// exception types, such as OverflowException from an out-of-range number, are not
			// caught here and leave LoadData.
			string  errormsg;
			string value = tableArray[row][col];
			string key = tableArray[1][col];
			string rkey = tableArray[2][col];
			errormsg = "error:table[Monster]row[" + key + "] line[" + row + "] data[" + value + "] change[" + rkey + "]error!";
			Debug.LogError(errormsg);
			errormsg = e.Message;
			break;
		}
		// Runs after each row whose try block finishes without continue or break. If the
		// dictionary is still empty at that point, the size error is logged and LoadData returns.
		if (0 == m_Data.Count)
		{
			string strerrormsg = "error:table[" + "Monster" + " size =0 error!";
			Debug.LogError(strerrormsg);
			return; 
		}
	}
    }

    /// <summary>
    /// Stores element under ID unless that key exists. On a repeat it logs the ID and returns
    /// false, keeping the earlier element. The text loader stops on false, while the byte loader
    /// ignores it and carries on.
    /// </summary>
    private bool _addItem(int ID, CData_Monster_Element element)
    {
        if (m_Data.ContainsKey(ID))
        {
            string  strerrormsg = "error:table[Monster]ID[" + ID + "] repeat error!";
            Debug.LogError(strerrormsg);
            return false;
        }
        m_Data[ID] = element;
        return true;
    }

    /// <summary>
    /// Returns the live dictionary rather than a copy, so additions or removals by callers change
    /// the table itself.
    /// </summary>
    public Dictionary<int, CData_Monster_Element> GetAll()
    {
        return m_Data;
    }

    /// <summary>
    /// A missing ID yields a new default element instead of null. The element is created fresh on
    /// each call, so edits made to it are not kept. SetError(false) is never called on it, unlike
    /// on loaded elements.
    /// </summary>
    public CData_Monster_Element GetValue_ByID(int ID)
    {
        if (m_Data.ContainsKey(ID))
        {
            return m_Data[ID];
        }
        return new CData_Monster_Element();
    }

    /// <summary>
    /// Each loop pass reads one whole element through UnSerialize, so the packet must hold complete
    /// records back to back in the field order Serialize writes. m_Data is not cleared here, so
    /// loading twice without Init makes every ID a repeat.
    /// </summary>
    public override void LoadData(byte[] bytes)
    {
        Packet packet = new Packet(bytes);
        // Reading ends only when Position reaches Size; the byte stream itself carries no record
        // count.
        while (packet.Position < packet.Size)
        {
            CData_Monster_Element element = new CData_Monster_Element();
            element.SetError(false);
            element.UnSerialize(packet);
            // The return value is ignored, so a repeated ID is logged and dropped while reading
            // continues with the next record.
            _addItem(element.m_ID, element);
        }
    }

    /// <summary>
    /// Writes the elements in dictionary enumeration order, with nothing before or between them.
    /// The byte-array LoadData reads them back by looping until the packet ends.
    /// </summary>
    public override void Serialize(ref Packet sPack)
    {
        foreach (KeyValuePair<int, CData_Monster_Element> _kvPair in m_Data)
        {
            _kvPair.Value.Serialize(ref sPack);
        }
    }
}

/*
 * Loads the Lords configuration table, one entry per lord level, from either a text table or a
 * packed binary stream. Entries are kept in a singleton dictionary keyed by m_LordLv.
 * CData_Lords_Element holds one row as named fields and also copies each of its 40 combat
 * attributes into m_EnumAttr, indexed by emAttr, so callers can read a stat by id. The text
 * loader, the binary reader and the binary writer all walk the same fixed field order. Init
 * empties the map before requesting the asset. A lookup for a missing level returns a fresh
 * element whose error flag is still true.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One lord level's row. The named fields and m_EnumAttr are filled together by both loaders, so
/// the two views agree after any load. On a freshly constructed element every field is zero, the
/// strings are null, and m_bError is true.
/// </summary>
public class CData_Lords_Element
{
    /// <summary>
    /// Dictionary key in CData_Lords. A second row with the same value is rejected by _addItem
    /// instead of overwriting the first.
    /// </summary>
    public int m_LordLv = 0;
    public int m_LordStage = 0;
    public int m_NeedAllAbility = 0;
    /// <summary>
    /// Holds the text returned by CLanguage.getLanStr for the cell or packet string, not the raw
    /// cell value, in both load paths.
    /// </summary>
    public string m_LordName;
    /// <summary>
    /// Stored exactly as read. Unlike m_LordName, it is not passed through CLanguage.getLanStr.
    /// </summary>
    public string m_LordNamePic;
    public int m_LordExp = 0;
    public int m_OneTimeUseItemNum = 0;
    public int m_1rate = 0;
    public int m_2rate = 0;
    public int m_3rate = 0;
    public int m_10rate = 0;
    /// <summary>
    /// From m_Hp down to m_DevilHurtSub the fields follow emAttr order one for one (m_Hp is index
    /// 0, m_DevilHurtSub is index 39). That is also their column order in the text table and their
    /// order in the packet, so inserting a field means changing all four places at the same
    /// position.
    /// </summary>
    public int m_Hp = 0;
    public int m_Att = 0;
    public int m_LightDef = 0;
    public int m_DarkDef = 0;
    public int m_LightThrough = 0;
    public int m_DarkThrough = 0;
    public int m_HitOdds = 0;
    public int m_Dodge = 0;
    public int m_Sorb = 0;
    public int m_Crit = 0;
    public int m_CritSub = 0;
    public int m_CritMultAdd = 0;
    public int m_CritMultSub = 0;
    public int m_TreatAdd = 0;
    public int m_BeTreatAdd = 0;
    public int m_HpPer = 0;
    public int m_AttPer = 0;
    public int m_LightDefPer = 0;
    public int m_DarkDefPer = 0;
    public int m_LightHurtAdd = 0;
    public int m_DarkHurtAdd = 0;
    public int m_LightHurtSub = 0;
    public int m_DarkHurtSub = 0;
    public int m_FloatRes = 0;
    public int m_SilenceRes = 0;
    public int m_DizzyRes = 0;
    public int m_PushRes = 0;
    public int m_Block = 0;
    public int m_RealDamage = 0;
    public int m_BaseMp = 0;
    public int m_HpPassGrowth = 0;
    public int m_MpPassGrowth = 0;
    public int m_HumanHurtAdd = 0;
    public int m_BloodHurtAdd = 0;
    public int m_WolfHurtAdd = 0;
    public int m_DevilHurtAdd = 0;
    public int m_HumanHurtSub = 0;
    public int m_BloodHurtSub = 0;
    public int m_WolfHurtSub = 0;
    public int m_DevilHurtSub = 0;
    /// <summary>
    /// Each value is an index into m_EnumAttr. emAttr_Max is the attribute count and sizes that
    /// array, so a new attribute must be inserted before emAttr_Max with a matching field and
    /// matching load and save steps.
    /// </summary>
    public enum emAttr
    {
            EA_Hp=0, //生命力	
		    EA_Att=1, //攻击力	   		
    	    EA_LightDef=2, //光属性防御	
    	    EA_DarkDef=3, //暗属性防御	  
    	    EA_LightThrough=4, //  光属性穿透 
    	    EA_DarkThrough=5, //暗属性穿透    	  
    	    EA_HitOdds=6, // 命中力  
     	    EA_Dodge=7, // 闪避力  
    	    EA_Sorb=8, // 吸血率  
    	    EA_Crit=9, // 暴击几率增加	  
    	    EA_CritSub=10, // 降低暴击几率减少
    	    EA_CritMultAdd=11, // 增加暴击几倍加成  
    	    EA_CritMultSub=12, // 降低暴击几倍减少 
    	    EA_TreatAdd=13, // 治疗加成      
    	    EA_BeTreatAdd=14, // 被治疗加成  
    	    EA_HpPer=15, //生命力加成	
		    EA_AttPer=16, //攻击力加成	   		
    	    EA_LightDefPer=17, //光属性防御加成	
    	    EA_DarkDefPer=18, //暗属性防御加成	  
    	    EA_LightHurtAdd=19, //  为对方附加光属性伤害 
    	    EA_DarkHurtAdd=20, //为对方附加暗属性伤害    	  
    	    EA_LightHurtSub=21, // 减少对方的光属性伤害
     	    EA_DarkHurtSub=22, // 减少对方的暗属性伤害
    	    EA_FloatRes=23, // 浮空抵抗  
    	    EA_SilenceRes=24, // 沉默抵抗  
    	    EA_DizzyRes=25, // 眩晕抵抗增加	  
    	    EA_PushRes=26, // 击退抵抗增加
    	    EA_Block=27, // 格挡次数增加  
    	    EA_RealDamage=28, // 增加次数内吸收的真实伤害  
    	    EA_BaseMp=29, // 初始魔法值 
    	    EA_HpPassGrowth=30, // 生命力被动成长 
    	    EA_MpPassGrowth=31, // 魔法值被动成长
    		EA_HumanHurtAdd=32,
		    EA_BloodHurtAdd=33,
		    EA_WolfHurtAdd=34,
		    EA_DevilHurtAdd=35,
    		EA_HumanHurtSub=36,
		    EA_BloodHurtSub=37,
		    EA_WolfHurtSub=38,
		    EA_DevilHurtSub=39,
    		emAttr_Max=40
	}
    
    /// <summary>
    /// Attribute values by emAttr index, 40 slots. The slots stay zero until a loader runs, and
    /// they are written only by AddEnumAttr.
    /// </summary>
    public int[] m_EnumAttr = new int[(int)emAttr.emAttr_Max];
    /// <summary>
    /// Loaded elements return false because both loaders call SetError(false) before filling them.
    /// The placeholder from GetValue_ByLordLv returns true, which is how a caller can tell a
    /// missing level from a real one.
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
    /// Defaults to true so that an element nobody has loaded reports an error.
    /// </summary>
    public bool m_bError = true;

    /// <summary>
    /// Despite the name, this overwrites the slot rather than adding to it, so calling it twice for
    /// the same type keeps only the last value. nType must be 0 to 39, otherwise the array access
    /// throws IndexOutOfRangeException.
    /// </summary>
    public void AddEnumAttr(int nType, int nValue)
    {
        m_EnumAttr[nType] = nValue;
    }

    /// <summary>
    /// Same index range as AddEnumAttr. Returns 0 for any attribute not yet loaded.
    /// </summary>
    public int GetEnumAttr(int nType)
    {
        return m_EnumAttr[nType];
    }

    /// <summary>
    /// Reads the fields in exactly the order Serialize writes them: three ints, two strings, six
    /// ints, then the 40 attributes in emAttr order. The packet has no field tags or count, so one
    /// extra or missing read would shift every later value. Each attribute read is followed at once
    /// by its m_EnumAttr copy.
    /// </summary>
    public void UnSerialize(Packet sPack)
    {
        m_LordLv = sPack.GetInt();
        m_LordStage = sPack.GetInt();
        m_NeedAllAbility = sPack.GetInt();
        m_LordName = sPack.GetString();
        // The string taken from the packet is replaced by its CLanguage.getLanStr result before it
        // is stored.
        m_LordName = CLanguage.getLanStr(m_LordName);
        m_LordNamePic = sPack.GetString();
        m_LordExp = sPack.GetInt();
        m_OneTimeUseItemNum = sPack.GetInt();
        m_1rate = sPack.GetInt();
        m_2rate = sPack.GetInt();
        m_3rate = sPack.GetInt();
        m_10rate = sPack.GetInt();
        m_Hp = sPack.GetInt();
        // Mirrors the stat into m_EnumAttr at its emAttr index. The same pairing repeats for each
        // of the 40 attributes below.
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
        // The last eight attributes, four HurtAdd values and then four HurtSub values, sit at
        // emAttr indexes 32 to 39. They are read in that index order like the ones above.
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
    /// Writes the fields in the same order UnSerialize reads them, so an element written here and
    /// read back lands in the same fields. m_EnumAttr is not written, because UnSerialize rebuilds
    /// it from the named fields.
    /// </summary>
    public void Serialize(ref Packet sPack)
    {
        sPack.PutInt(m_LordLv);
        sPack.PutInt(m_LordStage);
        sPack.PutInt(m_NeedAllAbility);
        // The two strings are written between the three leading ints and m_LordExp, the same place
        // UnSerialize reads them with GetString.
        sPack.PutStringNoZeroEnd(m_LordName);
        sPack.PutStringNoZeroEnd(m_LordNamePic);
        sPack.PutInt(m_LordExp);
        sPack.PutInt(m_OneTimeUseItemNum);
        sPack.PutInt(m_1rate);
        sPack.PutInt(m_2rate);
        sPack.PutInt(m_3rate);
        sPack.PutInt(m_10rate);
        // Attributes follow in emAttr order, from m_Hp (index 0) to m_DevilHurtSub (index 39).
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
        sPack.PutInt(m_DevilHurtSub);
    }
};

/// <summary>
/// Owns every loaded lord element. It is reached through GetInstance, filled by one of the LoadData
/// overloads, and read through GetAll or GetValue_ByLordLv.
/// </summary>
public class CData_Lords : CData_VirBase
{
    /// <summary>
    /// Created on the first GetInstance call and then reused for the life of the program.
    /// </summary>
    static private CData_Lords m_Instance;
    /// <summary>
    /// Lord level to element. _addItem is the only writer, and it refuses duplicate keys.
    /// </summary>
    private Dictionary<int, CData_Lords_Element> m_Data = new Dictionary<int, CData_Lords_Element>();

    /// <summary>
    /// Lazily creates the single instance. Every caller, including the callback registered in Init,
    /// therefore works on the same m_Data.
    /// </summary>
    static public CData_Lords GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_Lords();
        }
        return m_Instance;
    }

    /// <summary>
    /// Clears m_Data first, because neither LoadData overload clears it. Without this, calling Init
    /// again would make _addItem reject every level already present.
    /// </summary>
    public void Init()
    {
        m_Data.Clear();
        // Registers the singleton's LoadData as the callback for the asset. Which overload is
        // bound, text or bytes, depends on the delegate type ReqConf expects.
        ConfFact.ReqConf("Lords.unity3d", GetInstance().LoadData);
    }

    /// <summary>
    /// Parses the text table row by row. Rows 0 to 2 are headers, and of these sArray[1] and
    /// sArray[2] are the type and change flags checked for each column. For every data row it reads
    /// 51 values in fixed field order, skipping a column whose two header cells are both empty.
    /// Each row becomes a new element added under m_LordLv.
    /// </summary>
    override public void LoadData(string szText)
    {
        string[][] sArray = SystemTextManager.GetTableArray(szText);
        // Starts at index 3 because the first three rows are headers, not lords.
        for (int i = 3; i < sArray.Length; i++)
        {
            // A row whose first cell is exactly a newline carries no data and is skipped without
            // creating an element.
            if (sArray[i][0].Equals("\n"))
            {
                continue;
            }
            CData_Lords_Element element = new CData_Lords_Element();
            // Cleared before parsing. A row that is later dropped is simply discarded, so the flag
            // never reaches the map as true.
            element.SetError(false);
            // Despite the name, this is a column index into the current row and into the two
            // header rows. It only moves forward, one or two columns per field.
            int row = 0;
            string dataLine = null;
            try
            {
                // Reads the header cells for the next field. Only when both are empty is the
                // column treated as having no server definition and stepped over. Example: with
                // empty headers at column 0, row becomes 1 and m_LordLv is read from column 1.
                String strType = sArray[1][row];
                String strChange = sArray[2][row];  // 读取数据标识位
                if (strType == string.Empty && strChange == string.Empty)
                {
                    // Skips at most one column per field. With two adjacent empty-header columns,
                    // the second one is read as data for this field.
                    row++;//没有服务器定义才跳过
                }
                // Drops the whole row and moves on to the next i when the column index has run
                // past the header row's length. Nothing from the row is added.
                if (row > sArray[1].Length) //容错处理
                {
                    continue;
                }

                dataLine = sArray[i][row];
                // Only the first column has newlines stripped before conversion.
                dataLine = dataLine.Replace("\n", string.Empty);
                // Convert.ToInt32 throws FormatException on an empty or non-numeric cell, which
                // ends the whole load in the catch below. A number outside the Int32 range throws
                // OverflowException instead, which that catch does not handle.
                element.m_LordLv = System.Convert.ToInt32(dataLine);
                row++;

                strType = sArray[1][row];
                strChange = sArray[2][row];  // 读取数据标识位
                if (strType == string.Empty && strChange == string.Empty)
                {
                    row++;//没有服务器定义才跳过
                }
                if (row > sArray[1].Length) //容错处理
                {
                    continue;
                }

                dataLine = sArray[i][row];
                // Each later field repeats the same pattern: check the header pair at the current
                // column, optionally skip one column, convert the cell, then advance row.
                element.m_LordStage = System.Convert.ToInt32(dataLine);
                row++;

                strType = sArray[1][row];
                strChange = sArray[2][row];  // 读取数据标识位
                if (strType == string.Empty && strChange == string.Empty)
                {
                    row++;//没有服务器定义才跳过
                }
                if (row > sArray[1].Length) //容错处理
                {
                    continue;
                }

                dataLine = sArray[i][row];
                element.m_NeedAllAbility = System.Convert.ToInt32(dataLine);
                row++;

                strType = sArray[1][row];
                strChange = sArray[2][row];  // 读取数据标识位
                if (strType == string.Empty && strChange == string.Empty)
                {
                    row++;//没有服务器定义才跳过
                }
                if (row > sArray[1].Length) //容错处理
                {
                    continue;
                }

                dataLine = sArray[i][row];
                // The cell is used as a CLanguage.getLanStr lookup and only the returned text is
                // stored.
                element.m_LordName = CLanguage.getLanStr(dataLine);
                row++;

                strType = sArray[1][row];
                strChange = sArray[2][row];  // 读取数据标识位
                if (strType == string.Empty && strChange == string.Empty)
                {
                    row++;//没有服务器定义才跳过
                }
                if (row > sArray[1].Length) //容错处理
                {
                    continue;
                }

                dataLine = sArray[i][row];
                // Stored exactly as in the cell, with no conversion or translation.
                element.m_LordNamePic = dataLine;
                row++;

                strType = sArray[1][row];
                strChange = sArray[2][row];  // 读取数据标识位
                if (strType == string.Empty && strChange == string.Empty)
                {
                    row++;//没有服务器定义才跳过
                }
                if (row > sArray[1].Length) //容错处理
                {
                    continue;
                }

                dataLine = sArray[i][row];
                element.m_LordExp = System.Convert.ToInt32(dataLine);
                row++;

                strType = sArray[1][row];
                strChange = sArray[2][row];  // 读取数据标识位
                if (strType == string.Empty && strChange == string.Empty)
                {
                    row++;//没有服务器定义才跳过
                }
                if (row > sArray[1].Length) //容错处理
                {
                    continue;
                }

                dataLine = sArray[i][row];
                element.m_OneTimeUseItemNum = System.Convert.ToInt32(dataLine);
                row++;

                strType = sArray[1][row];
                strChange = sArray[2][row];  // 读取数据标识位
                if (strType == string.Empty && strChange == string.Empty)
                {
                    row++;//没有服务器定义才跳过
                }
                if (row > sArray[1].Length) //容错处理
                {
                    continue;
                }

                dataLine = sArray[i][row];
                // The four rate columns are read as plain ints in order 1, 2, 3, 10, just before
                // the attribute block.
                element.m_1rate = System.Convert.ToInt32(dataLine);
                row++;

                strType = sArray[1][row];
                strChange = sArray[2][row];  // 读取数据标识位
                if (strType == string.Empty && strChange == string.Empty)
                {
                    row++;//没有服务器定义才跳过
                }
                if (row > sArray[1].Length) //容错处理
                {
                    continue;
                }

                dataLine = sArray[i][row];
                element.m_2rate = System.Convert.ToInt32(dataLine);
                row++;

                strType = sArray[1][row];
                strChange = sArray[2][row];  // 读取数据标识位
                if (strType == string.Empty && strChange == string.Empty)
                {
                    row++;//没有服务器定义才跳过
                }
                if (row > sArray[1].Length) //容错处理
                {
                    continue;
                }

                dataLine = sArray[i][row];
                element.m_3rate = System.Convert.ToInt32(dataLine);
                row++;

                strType = sArray[1][row];
                strChange = sArray[2][row];  // 读取数据标识位
                if (strType == string.Empty && strChange == string.Empty)
                {
                    row++;//没有服务器定义才跳过
                }
                if (row > sArray[1].Length) //容错处理
                {
                    continue;
                }

                dataLine = sArray[i][row];
                element.m_10rate = System.Convert.ToInt32(dataLine);
                row++;

                strType = sArray[1][row];
                strChange = sArray[2][row];  // 读取数据标识位
                if (strType == string.Empty && strChange == string.Empty)
                {
                    row++;//没有服务器定义才跳过
                }
                if (row > sArray[1].Length) //容错处理
                {
                    continue;
                }

                dataLine = sArray[i][row];
                // First of the 40 attribute columns. From here each converted value is also
                // mirrored into m_EnumAttr.
                element.m_Hp = System.Convert.ToInt32(dataLine);
                row++;
                // Runs after row++, so it uses the value just stored, not the column index. It
                // writes to the emAttr slot matching this field.
                element.AddEnumAttr((int)CData_Lords_Element.emAttr.EA_Hp, element.m_Hp);

                strType = sArray[1][row];
                strChange = sArray[2][row];  // 读取数据标识位
                if (strType == string.Empty && strChange == string.Empty)
                {
                    row++;//没有服务器定义才跳过
                }
                if (row > sArray[1].Length) //容错处理
                {
                    continue;
                }

                dataLine = sArray[i][row];
                element.m_Att = System.Convert.ToInt32(dataLine);
                row++;
                element.AddEnumAttr((int)CData_Lords_Element.emAttr.EA_Att, element.m_Att);

                strType = sArray[1][row];
                strChange = sArray[2][row];  // 读取数据标识位
                if (strType == string.Empty && strChange == string.Empty)
                {
                    row++;//没有服务器定义才跳过
                }
                if (row > sArray[1].Length) //容错处理
                {
                    continue;
                }

                dataLine = sArray[i][row];
                element.m_LightDef = System.Convert.ToInt32(dataLine);
                row++;
                element.AddEnumAttr((int)CData_Lords_Element.emAttr.EA_LightDef, element.m_LightDef);

                strType = sArray[1][row];
                strChange = sArray[2][row];  // 读取数据标识位
                if (strType == string.Empty && strChange == string.Empty)
                {
                    row++;//没有服务器定义才跳过
                }
                if (row > sArray[1].Length) //容错处理
                {
                    continue;
                }

                dataLine = sArray[i][row];
                element.m_DarkDef = System.Convert.ToInt32(dataLine);
                row++;
                element.AddEnumAttr((int)CData_Lords_Element.emAttr.EA_DarkDef, element.m_DarkDef);

                strType = sArray[1][row];
                strChange = sArray[2][row];  // 读取数据标识位
                if (strType == string.Empty && strChange == string.Empty)
                {
                    row++;//没有服务器定义才跳过
                }
                if (row > sArray[1].Length) //容错处理
                {
                    continue;
                }

                dataLine = sArray[i][row];
                element.m_LightThrough = System.Convert.ToInt32(dataLine);
                row++;
                element.AddEnumAttr((int)CData_Lords_Element.emAttr.EA_LightThrough, element.m_LightThrough);

                strType = sArray[1][row];
                strChange = sArray[2][row];  // 读取数据标识位
                if (strType == string.Empty && strChange == string.Empty)
                {
                    row++;//没有服务器定义才跳过
                }
                if (row > sArray[1].Length) //容错处理
                {
                    continue;
                }

                dataLine = sArray[i][row];
                element.m_DarkThrough = System.Convert.ToInt32(dataLine);
                row++;
                element.AddEnumAttr((int)CData_Lords_Element.emAttr.EA_DarkThrough, element.m_DarkThrough);

                strType = sArray[1][row];
                strChange = sArray[2][row];  // 读取数据标识位
                if (strType == string.Empty && strChange == string.Empty)
                {
                    row++;//没有服务器定义才跳过
                }
                if (row > sArray[1].Length) //容错处理
                {
                    continue;
                }

                dataLine = sArray[i][row];
                element.m_HitOdds = System.Convert.ToInt32(dataLine);
                row++;
                element.AddEnumAttr((int)CData_Lords_Element.emAttr.EA_HitOdds, element.m_HitOdds);

                strType = sArray[1][row];
                strChange = sArray[2][row];  // 读取数据标识位
                if (strType == string.Empty && strChange == string.Empty)
                {
                    row++;//没有服务器定义才跳过
                }
                if (row > sArray[1].Length) //容错处理
                {
                    continue;
                }

                dataLine = sArray[i][row];
                element.m_Dodge = System.Convert.ToInt32(dataLine);
                row++;
                element.AddEnumAttr((int)CData_Lords_Element.emAttr.EA_Dodge, element.m_Dodge);

                strType = sArray[1][row];
                strChange = sArray[2][row];  // 读取数据标识位
                if (strType == string.Empty && strChange == string.Empty)
                {
                    row++;//没有服务器定义才跳过
                }
                if (row > sArray[1].Length) //容错处理
{
                    continue;
                }

                dataLine = sArray[i][row];
                element.m_Sorb = System.Convert.ToInt32(dataLine);
                row++;
                element.AddEnumAttr((int)CData_Lords_Element.emAttr.EA_Sorb, element.m_Sorb);

                strType = sArray[1][row];
                strChange = sArray[2][row];  // 读取数据标识位
                if (strType == string.Empty && strChange == string.Empty)
                {
                    row++;//没有服务器定义才跳过
                }
                if (row > sArray[1].Length) //容错处理
                {
                    continue;
                }

                dataLine = sArray[i][row];
                element.m_Crit = System.Convert.ToInt32(dataLine);
                row++;
                element.AddEnumAttr((int)CData_Lords_Element.emAttr.EA_Crit, element.m_Crit);

                strType = sArray[1][row];
                strChange = sArray[2][row];  // 读取数据标识位
                if (strType == string.Empty && strChange == string.Empty)
                {
                    row++;//没有服务器定义才跳过
                }
                if (row > sArray[1].Length) //容错处理
                {
                    continue;
                }

                dataLine = sArray[i][row];
                element.m_CritSub = System.Convert.ToInt32(dataLine);
                row++;
                element.AddEnumAttr((int)CData_Lords_Element.emAttr.EA_CritSub, element.m_CritSub);

                strType = sArray[1][row];
                strChange = sArray[2][row];  // 读取数据标识位
                if (strType == string.Empty && strChange == string.Empty)
                {
                    row++;//没有服务器定义才跳过
                }
                if (row > sArray[1].Length) //容错处理
                {
                    continue;
                }

                dataLine = sArray[i][row];
                element.m_CritMultAdd = System.Convert.ToInt32(dataLine);
                row++;
                element.AddEnumAttr((int)CData_Lords_Element.emAttr.EA_CritMultAdd, element.m_CritMultAdd);

                strType = sArray[1][row];
                strChange = sArray[2][row];  // 读取数据标识位
                if (strType == string.Empty && strChange == string.Empty)
                {
                    row++;//没有服务器定义才跳过
                }
                if (row > sArray[1].Length) //容错处理
                {
                    continue;
                }

                dataLine = sArray[i][row];
                element.m_CritMultSub = System.Convert.ToInt32(dataLine);
                row++;
                element.AddEnumAttr((int)CData_Lords_Element.emAttr.EA_CritMultSub, element.m_CritMultSub);

                strType = sArray[1][row];
                strChange = sArray[2][row];  // 读取数据标识位
                if (strType == string.Empty && strChange == string.Empty)
                {
                    row++;//没有服务器定义才跳过
                }
                if (row > sArray[1].Length) //容错处理
                {
                    continue;
                }

                dataLine = sArray[i][row];
                element.m_TreatAdd = System.Convert.ToInt32(dataLine);
                row++;
                element.AddEnumAttr((int)CData_Lords_Element.emAttr.EA_TreatAdd, element.m_TreatAdd);

                strType = sArray[1][row];
                strChange = sArray[2][row];  // 读取数据标识位
                if (strType == string.Empty && strChange == string.Empty)
                {
                    row++;//没有服务器定义才跳过
                }
                if (row > sArray[1].Length) //容错处理
                {
                    continue;
                }

                dataLine = sArray[i][row];
                element.m_BeTreatAdd = System.Convert.ToInt32(dataLine);
                row++;
                element.AddEnumAttr((int)CData_Lords_Element.emAttr.EA_BeTreatAdd, element.m_BeTreatAdd);

                strType = sArray[1][row];
                strChange = sArray[2][row];  // 读取数据标识位
                if (strType == string.Empty && strChange == string.Empty)
                {
                    row++;//没有服务器定义才跳过
                }
                if (row > sArray[1].Length) //容错处理
                {
                    continue;
                }

                dataLine = sArray[i][row];
                element.m_HpPer = System.Convert.ToInt32(dataLine);
                row++;
                element.AddEnumAttr((int)CData_Lords_Element.emAttr.EA_HpPer, element.m_HpPer);

                strType = sArray[1][row];
                strChange = sArray[2][row];  // 读取数据标识位
                if (strType == string.Empty && strChange == string.Empty)
                {
                    row++;//没有服务器定义才跳过
                }
                if (row > sArray[1].Length) //容错处理
                {
                    continue;
                }

                dataLine = sArray[i][row];
                element.m_AttPer = System.Convert.ToInt32(dataLine);
                row++;
                element.AddEnumAttr((int)CData_Lords_Element.emAttr.EA_AttPer, element.m_AttPer);

                strType = sArray[1][row];
                strChange = sArray[2][row];  // 读取数据标识位
                if (strType == string.Empty && strChange == string.Empty)
                {
                    row++;//没有服务器定义才跳过
                }
                if (row > sArray[1].Length) //容错处理
                {
                    continue;
                }

                dataLine = sArray[i][row];
                element.m_LightDefPer = System.Convert.ToInt32(dataLine);
                row++;
                element.AddEnumAttr((int)CData_Lords_Element.emAttr.EA_LightDefPer, element.m_LightDefPer);

                strType = sArray[1][row];
                strChange = sArray[2][row];  // 读取数据标识位
                if (strType == string.Empty && strChange == string.Empty)
                {
                    row++;//没有服务器定义才跳过
                }
                if (row > sArray[1].Length) //容错处理
                {
                    continue;
                }

                dataLine = sArray[i][row];
                element.m_DarkDefPer = System.Convert.ToInt32(dataLine);
                row++;
                element.AddEnumAttr((int)CData_Lords_Element.emAttr.EA_DarkDefPer, element.m_DarkDefPer);

                strType = sArray[1][row];
                strChange = sArray[2][row];  // 读取数据标识位
                if (strType == string.Empty && strChange == string.Empty)
                {
                    row++;//没有服务器定义才跳过
                }
                if (row > sArray[1].Length) //容错处理
                {
                    continue;
                }

                dataLine = sArray[i][row];
                element.m_LightHurtAdd = System.Convert.ToInt32(dataLine);
                row++;
                element.AddEnumAttr((int)CData_Lords_Element.emAttr.EA_LightHurtAdd, element.m_LightHurtAdd);

                strType = sArray[1][row];
                strChange = sArray[2][row];  // 读取数据标识位
                if (strType == string.Empty && strChange == string.Empty)
                {
                    row++;//没有服务器定义才跳过
                }
                if (row > sArray[1].Length) //容错处理
                {
                    continue;
                }

                dataLine = sArray[i][row];
                element.m_DarkHurtAdd = System.Convert.ToInt32(dataLine);
                row++;
                element.AddEnumAttr((int)CData_Lords_Element.emAttr.EA_DarkHurtAdd, element.m_DarkHurtAdd);

                strType = sArray[1][row];
                strChange = sArray[2][row];  // 读取数据标识位
                if (strType == string.Empty && strChange == string.Empty)
                {
                    row++;//没有服务器定义才跳过
                }
                if (row > sArray[1].Length) //容错处理
                {
                    continue;
                }

                dataLine = sArray[i][row];
                element.m_LightHurtSub = System.Convert.ToInt32(dataLine);
                row++;
                element.AddEnumAttr((int)CData_Lords_Element.emAttr.EA_LightHurtSub, element.m_LightHurtSub);

                strType = sArray[1][row];
                strChange = sArray[2][row];  // 读取数据标识位
                if (strType == string.Empty && strChange == string.Empty)
                {
                    row++;//没有服务器定义才跳过
                }
                if (row > sArray[1].Length) //容错处理
                {
                    continue;
                }

                dataLine = sArray[i][row];
                element.m_DarkHurtSub = System.Convert.ToInt32(dataLine);
                row++;
                element.AddEnumAttr((int)CData_Lords_Element.emAttr.EA_DarkHurtSub, element.m_DarkHurtSub);

                strType = sArray[1][row];
                strChange = sArray[2][row];  // 读取数据标识位
                if (strType == string.Empty && strChange == string.Empty)
                {
                    row++;//没有服务器定义才跳过
                }
                if (row > sArray[1].Length) //容错处理
                {
                    continue;
                }

                dataLine = sArray[i][row];
                element.m_FloatRes = System.Convert.ToInt32(dataLine);
                row++;
                element.AddEnumAttr((int)CData_Lords_Element.emAttr.EA_FloatRes, element.m_FloatRes);

                strType = sArray[1][row];
                strChange = sArray[2][row];  // 读取数据标识位
                if (strType == string.Empty && strChange == string.Empty)
                {
                    row++;//没有服务器定义才跳过
                }
                if (row > sArray[1].Length) //容错处理
                {
                    continue;
                }

                dataLine = sArray[i][row];
                element.m_SilenceRes = System.Convert.ToInt32(dataLine);
                row++;
                element.AddEnumAttr((int)CData_Lords_Element.emAttr.EA_SilenceRes, element.m_SilenceRes);

                strType = sArray[1][row];
                strChange = sArray[2][row];  // 读取数据标识位
                if (strType == string.Empty && strChange == string.Empty)
                {
                    row++;//没有服务器定义才跳过
                }
                if (row > sArray[1].Length) //容错处理
                {
                    continue;
                }

                dataLine = sArray[i][row];
                element.m_DizzyRes = System.Convert.ToInt32(dataLine);
                row++;
                element.AddEnumAttr((int)CData_Lords_Element.emAttr.EA_DizzyRes, element.m_DizzyRes);

                strType = sArray[1][row];
                strChange = sArray[2][row];  // 读取数据标识位
                if (strType == string.Empty && strChange == string.Empty)
                {
                    row++;//没有服务器定义才跳过
                }
                if (row > sArray[1].Length) //容错处理
                {
                    continue;
                }

                dataLine = sArray[i][row];
                element.m_PushRes = System.Convert.ToInt32(dataLine);
                row++;
                element.AddEnumAttr((int)CData_Lords_Element.emAttr.EA_PushRes, element.m_PushRes);

                strType = sArray[1][row];
                strChange = sArray[2][row];  // 读取数据标识位
                if (strType == string.Empty && strChange == string.Empty)
                {
                    row++;//没有服务器定义才跳过
                }
                if (row > sArray[1].Length) //容错处理
                {
                    continue;
                }

                dataLine = sArray[i][row];
                element.m_Block = System.Convert.ToInt32(dataLine);
                row++;
                element.AddEnumAttr((int)CData_Lords_Element.emAttr.EA_Block, element.m_Block);

                strType = sArray[1][row];
                strChange = sArray[2][row];  // 读取数据标识位
                if (strType == string.Empty && strChange == string.Empty)
                {
                    row++;//没有服务器定义才跳过
                }
                if (row > sArray[1].Length) //容错处理
                {
                    continue;
                }

                dataLine = sArray[i][row];
                element.m_RealDamage = System.Convert.ToInt32(dataLine);
                row++;
                element.AddEnumAttr((int)CData_Lords_Element.emAttr.EA_RealDamage, element.m_RealDamage);

                strType = sArray[1][row];
                strChange = sArray[2][row];  // 读取数据标识位
                if (strType == string.Empty && strChange == string.Empty)
                {
                    row++;//没有服务器定义才跳过
                }
                if (row > sArray[1].Length) //容错处理
                {
                    continue;
                }

                dataLine = sArray[i][row];
                element.m_BaseMp = System.Convert.ToInt32(dataLine);
                row++;
                element.AddEnumAttr((int)CData_Lords_Element.emAttr.EA_BaseMp, element.m_BaseMp);

                strType = sArray[1][row];
                strChange = sArray[2][row];  // 读取数据标识位
                if (strType == string.Empty && strChange == string.Empty)
                {
                    row++;//没有服务器定义才跳过
                }
                if (row > sArray[1].Length) //容错处理
                {
                    continue;
                }

                dataLine = sArray[i][row];
                element.m_HpPassGrowth = System.Convert.ToInt32(dataLine);
                row++;
                element.AddEnumAttr((int)CData_Lords_Element.emAttr.EA_HpPassGrowth, element.m_HpPassGrowth);

                strType = sArray[1][row];
                strChange = sArray[2][row];  // 读取数据标识位
                if (strType == string.Empty && strChange == string.Empty)
                {
                    row++;//没有服务器定义才跳过
                }
                if (row > sArray[1].Length) //容错处理
                {
                    continue;
                }

                dataLine = sArray[i][row];
                element.m_MpPassGrowth = System.Convert.ToInt32(dataLine);
                row++;
                element.AddEnumAttr((int)CData_Lords_Element.emAttr.EA_MpPassGrowth, element.m_MpPassGrowth);

                strType = sArray[1][row];
                strChange = sArray[2][row];  // 读取数据标识位
                if (strType == string.Empty && strChange == string.Empty)
                {
                    row++;//没有服务器定义才跳过
                }
                if (row > sArray[1].Length) //容错处理
                {
                    continue;
                }

                dataLine = sArray[i][row];
                // From here the remaining eight columns fill emAttr indexes 32 to 39, still in
                // enum order.
                element.m_HumanHurtAdd = System.Convert.ToInt32(dataLine);
                row++;
                element.AddEnumAttr((int)CData_Lords_Element.emAttr.EA_HumanHurtAdd, element.m_HumanHurtAdd);                

                strType = sArray[1][row];
                strChange = sArray[2][row];  // 读取数据标识位
                if (strType == string.Empty && strChange == string.Empty)
                {
                    row++;//没有服务器定义才跳过
                }
                if (row > sArray[1].Length) //容错处理
                {
                    continue;
                }

                dataLine = sArray[i][row];
                element.m_BloodHurtAdd = System.Convert.ToInt32(dataLine);
                row++;
                element.AddEnumAttr((int)CData_Lords_Element.emAttr.EA_BloodHurtAdd, element.m_BloodHurtAdd);                

                strType = sArray[1][row];
                strChange = sArray[2][row];  // 读取数据标识位
                if (strType == string.Empty && strChange == string.Empty)
                {
                    row++;//没有服务器定义才跳过
                }
                if (row > sArray[1].Length) //容错处理
                {
                    continue;
                }

                dataLine = sArray[i][row];
                element.m_WolfHurtAdd = System.Convert.ToInt32(dataLine);
                row++;
                element.AddEnumAttr((int)CData_Lords_Element.emAttr.EA_WolfHurtAdd, element.m_WolfHurtAdd);                

                strType = sArray[1][row];
                strChange = sArray[2][row];  // 读取数据标识位
                if (strType == string.Empty && strChange == string.Empty)
                {
                    row++;//没有服务器定义才跳过
                }
                if (row > sArray[1].Length) //容错处理
                {
                    continue;
                }

                dataLine = sArray[i][row];
                element.m_DevilHurtAdd = System.Convert.ToInt32(dataLine);
                row++;
                element.AddEnumAttr((int)CData_Lords_Element.emAttr.EA_DevilHurtAdd, element.m_DevilHurtAdd);                

                strType = sArray[1][row];
                strChange = sArray[2][row];  // 读取数据标识位
                if (strType == string.Empty && strChange == string.Empty)
                {
                    row++;//没有服务器定义才跳过
                }
                if (row > sArray[1].Length) //容错处理
                {
                    continue;
                }

                dataLine = sArray[i][row];
                element.m_HumanHurtSub = System.Convert.ToInt32(dataLine);
                row++;
                element.AddEnumAttr((int)CData_Lords_Element.emAttr.EA_HumanHurtSub, element.m_HumanHurtSub);                

                strType = sArray[1][row];
                strChange = sArray[2][row];  // 读取数据标识位
                if (strType == string.Empty && strChange == string.Empty)
                {
                    row++;//没有服务器定义才跳过
                }
                if (row > sArray[1].Length) //容错处理
                {
                    continue;
                }

                dataLine = sArray[i][row];
                element.m_BloodHurtSub = System.Convert.ToInt32(dataLine);
                row++;
                element.AddEnumAttr((int)CData_Lords_Element.emAttr.EA_BloodHurtSub, element.m_BloodHurtSub);                

                strType = sArray[1][row];
                strChange = sArray[2][row];  // 读取数据标识位
                if (strType == string.Empty && strChange == string.Empty)
                {
                    row++;//没有服务器定义才跳过
                }
                if (row > sArray[1].Length) //容错处理
                {
                    continue;
                }

                dataLine = sArray[i][row];
                element.m_WolfHurtSub = System.Convert.ToInt32(dataLine);
                row++;
                element.AddEnumAttr((int)CData_Lords_Element.emAttr.EA_WolfHurtSub, element.m_WolfHurtSub);                

                strType = sArray[1][row];
                strChange = sArray[2][row];  // 读取数据标识位
                if (strType == string.Empty && strChange == string.Empty)
                {
                    row++;//没有服务器定义才跳过
                }
                if (row > sArray[1].Length) //容错处理
                {
                    continue;
                }

                dataLine = sArray[i][row];
                // Last of the 51 fields. A row whose cells run past this column does not fail,
                // because the extra columns are never read.
                element.m_DevilHurtSub = System.Convert.ToInt32(dataLine);
                row++;
                element.AddEnumAttr((int)CData_Lords_Element.emAttr.EA_DevilHurtSub, element.m_DevilHurtSub);                

                // A duplicate level stops the load entirely. Rows after the duplicate are not
                // read, while rows already added stay in m_Data.
                if (!_addItem(element.m_LordLv, element))
                    break;
            }
            catch (System.FormatException e)
            {
                // Reached when a cell fails to parse. row still points at the failing column,
                // since row++ runs only after a successful conversion.
                string strError;
                // The log names the failing column's two header cells, the data row index i and
                // the raw cell. Example: a non-numeric cell in row 5 under the m_Att column is
                // reported with that column's headers, line[5] and the cell text.
                string dataValue = sArray[i][row];
                string strTable = sArray[1][row];
                string strChangeError = sArray[2][row];
                strError = "error:table[Lords]row[" + strTable + "] line[" + i + "] data[" + dataValue + "] change[" + strChangeError + "]error!";
                Debug.LogError(strError);
                strError = e.Message;
                // One bad cell ends loading for the whole table. Rows parsed before it remain in
                // m_Data.
                break;
            }
            if (m_Data.Count == 0)
            {
                string strError = "error:table[Lords size =0 error!";
                Debug.LogError(strError);
                return;
            }
        }
    }


    /// <summary>
    /// Rejects an existing key with a logged error and returns false, leaving the first element
    /// stored. Callers decide what a rejection means: the text loader stops, the binary loader
    /// keeps going.
    /// </summary>
    private bool _addItem(int LordLv, CData_Lords_Element element)
    {
        if (m_Data.ContainsKey(LordLv))
        {
            string strError;
            strError = "error:table[Lords]LordLv[" + LordLv + "] repeat error!";
            Debug.LogError(strError);
            return false;
        }
        m_Data[LordLv] = element;
        return true;
    }

    /// <summary>
    /// Returns the live dictionary, not a copy, so a caller that adds or removes entries changes
    /// the table for every other user.
    /// </summary>
    public Dictionary<int, CData_Lords_Element> GetAll()
    {
        return m_Data;
    }

    /// <summary>
    /// Looks the level up and, if it is absent, returns a new default element. The result is never
    /// null, so a caller must use GetError, which is true only for that placeholder, to detect a
    /// missing level.
    /// </summary>
    public CData_Lords_Element GetValue_ByLordLv(int LordLv)
    {
        if (m_Data.ContainsKey(LordLv))
        {
            return m_Data[LordLv];
        }
        // This placeholder is not added to m_Data, so each miss yields a separate object with all
        // stats zero.
        return new CData_Lords_Element();
    }

    /// <summary>
    /// Reads elements back to back until the packet position reaches its size, with no count
    /// prefix. The byte stream therefore must hold whole elements in Serialize order.
    /// </summary>
    override public void LoadData(byte[] bytes)
    {
        //读取二进制dat;
        Packet sOutPack = new Packet(bytes);
        // If the last element is cut short, its reads run past the end inside UnSerialize. The
        // outcome then depends on how Packet handles reading beyond Size.
        while (sOutPack.Position < sOutPack.Size)
        {
            CData_Lords_Element element = new CData_Lords_Element();
            element.SetError(false);
            element.UnSerialize(sOutPack);
            // The return value is ignored here. A duplicate level is logged and dropped while the
            // remaining elements still load, unlike the text path, which stops.
            _addItem(element.m_LordLv, element);
        }
    }

    /// <summary>
    /// Writes every stored element through its own Serialize, one after another, producing the
    /// stream LoadData(byte[]) expects.
    /// </summary>
    override public void Serialize(ref Packet sPack)
    {
        // Elements come out in the dictionary's enumeration order. Because each element carries
        // its own m_LordLv, reloading rebuilds the same keys whatever that order is.
        foreach (KeyValuePair<int, CData_Lords_Element> ele in m_Data)
        {
            ele.Value.Serialize(ref sPack);
        }
    }
}

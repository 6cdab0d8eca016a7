/*
 * Loads the UnionSkill table into one shared cache keyed first by type and then by level, and
 * answers lookups from it. Init empties the cache and asks ConfFact for "UnionSkill.unity3d",
 * passing LoadData as the callback. The text overload parses header and data rows cell by cell.
 * The byte overload rebuilds elements from a Packet laid out by Serialize. Both loaders pass every
 * element through _addItem, which refuses a repeated type and level pair, and lookups return a new
 * empty object rather than null on a miss.
 */
using System;
using System.Collections.Generic; 


public class CData_UnionSkill : CData_VirBase
{
    /// <summary>
    /// Created on first use by GetInstance and then reused. Init clears the m_Data of the object it
    /// is called on but sends the loaded data to this instance, so the two are the same only when
    /// Init is called through GetInstance().
    /// </summary>
    static CData_UnionSkill m_Instance = null;
    /// <summary>
    /// Outer key is m_type and inner key is m_lv; _addItem refuses a repeat, so each pair maps to
    /// exactly one element.
    /// </summary>
    Dictionary<int, Dictionary<int, CData_UnionSkill_Element>> m_Data = new Dictionary<int, Dictionary<int, CData_UnionSkill_Element>>();

    public CData_UnionSkill()
    {
    }
    public static CData_UnionSkill GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CData_UnionSkill();
        }
        return m_Instance;
    }
    /// <summary>
    /// Clearing first lets a second Init reload from scratch instead of hitting the repeat check in
    /// _addItem for every row.
    /// </summary>
    public void Init()
    {
        m_Data.Clear();
        ConfFact.ReqConf("UnionSkill.unity3d", GetInstance().LoadData);

    }
    /// <summary>
    /// Row 1 holds property names, row 2 holds descriptions, and data starts at row 3, so a table
    /// with three or fewer rows adds nothing and logs nothing. index walks the columns in a fixed
    /// field order. Before each field, one column whose name and description cells are both empty
    /// is stepped over. For example, if column 1 is blank in both header rows, m_type comes from
    /// column 0 and m_lv from column 2. Only one such column is skipped per field.
    /// </summary>
    public override void LoadData(string szText)
    {
        string[][] data = SystemTextManager.GetTableArray(szText);
        for (int i = 3; i < data.Length; ++i )
        {
            // A row whose first cell is only a newline counts as blank and is skipped.
            if (data[i][0].Equals("\n"))
                continue;
            CData_UnionSkill_Element element = new CData_UnionSkill_Element();
            // Marks the element as loaded; elements built on a lookup miss never get this call.
            element.SetError(false);
            int index = 0;
            try
            {
                string propertyName = data[1][index];
                string description = data[2][index];
                // A blank leading column moves the first field to column 1.
                if (propertyName == string.Empty && description == string.Empty)
                    ++index;
                // When this holds, continue abandons the row without adding the element and goes
                // on to the next row.
                if (index > data[1].Length)
                    continue;

                 string strType = data[i][index];
                // Only this first cell has newlines removed before conversion. For example, "7\n"
                // becomes "7" and m_type = 7. The other integer cells go to Convert.ToInt32 as
                // read, and a non-numeric cell raises FormatException, which the catch below
                // handles.
                strType = strType.Replace("\n", string.Empty);
			     element.m_type	= Convert.ToInt32(strType);
                ++index;
                propertyName = data[1][index];
                description = data[2][index];
                if (propertyName == string.Empty && description == string.Empty)
                    ++index;
                if (index > data[1].Length)
                    continue;

                 string strLv = data[i][index];
			     element.m_lv	= Convert.ToInt32(strLv);
                ++index;
                propertyName = data[1][index];
                description = data[2][index];
                if (propertyName == string.Empty && description == string.Empty)
                    ++index;
                if (index > data[1].Length)
                    continue;

                 string strPic = data[i][index];
			     element.m_pic	= strPic;
                ++index;
                propertyName = data[1][index];
                description = data[2][index];
                if (propertyName == string.Empty && description == string.Empty)
                    ++index;
                if (index > data[1].Length)
                    continue;

                 string strName = data[i][index];
			     // The name cell goes through CLanguage.getLanStr, while the pic and des cells are
			     // stored as read.
			     element.m_name	= CLanguage.getLanStr(strName);
                ++index;
                propertyName = data[1][index];
                description = data[2][index];
                if (propertyName == string.Empty && description == string.Empty)
                    ++index;
                if (index > data[1].Length)
                    continue;

                 string strDes = data[i][index];
			     element.m_des	= strDes;
                ++index;
                propertyName = data[1][index];
                description = data[2][index];
                if (propertyName == string.Empty && description == string.Empty)
                    ++index;
                if (index > data[1].Length)
                    continue;

                 string strSacred_lv = data[i][index];
			     element.m_sacred_lv	= Convert.ToInt32(strSacred_lv);
                ++index;
                propertyName = data[1][index];
                description = data[2][index];
                if (propertyName == string.Empty && description == string.Empty)
                    ++index;
                if (index > data[1].Length)
                    continue;

                 string strItem1_id = data[i][index];
			     element.m_item1_id	= Convert.ToInt32(strItem1_id);
                ++index;
                propertyName = data[1][index];
                description = data[2][index];
                if (propertyName == string.Empty && description == string.Empty)
                    ++index;
                if (index > data[1].Length)
                    continue;

                 string strItem1_count = data[i][index];
			     element.m_item1_count	= Convert.ToInt32(strItem1_count);
                ++index;
                propertyName = data[1][index];
                description = data[2][index];
                if (propertyName == string.Empty && description == string.Empty)
                    ++index;
                if (index > data[1].Length)
                    continue;

                 string strItem2_id = data[i][index];
			     element.m_item2_id	= Convert.ToInt32(strItem2_id);
                ++index;
                propertyName = data[1][index];
                description = data[2][index];
                if (propertyName == string.Empty && description == string.Empty)
                    ++index;
                if (index > data[1].Length)
                    continue;

                 string strItem2_count = data[i][index];
			     element.m_item2_count	= Convert.ToInt32(strItem2_count);
                ++index;
                propertyName = data[1][index];
                description = data[2][index];
                if (propertyName == string.Empty && description == string.Empty)
                    ++index;
                if (index > data[1].Length)
                    continue;

                 string strAbility = data[i][index];
			     element.m_ability	= Convert.ToInt32(strAbility);
                ++index;
                propertyName = data[1][index];
                description = data[2][index];
                if (propertyName == string.Empty && description == string.Empty)
                    ++index;
                if (index > data[1].Length)
                    continue;

                 string strHp = data[i][index];
			     element.m_Hp	= Convert.ToInt32(strHp);
				 ++index;
                 // From m_Hp onward, each value is also registered through AddEnumAttr under a
                 // fixed key, running 0 for m_Hp up to 9 for m_CritSub in column order. Advancing
                 // index before the call does not change the value passed.
                 element.AddEnumAttr(0, element.m_Hp);
                propertyName = data[1][index];
                description = data[2][index];
                if (propertyName == string.Empty && description == string.Empty)
                    ++index;
                if (index > data[1].Length)
                    continue;

                 string strAtt = data[i][index];
			     element.m_Att	= Convert.ToInt32(strAtt);
				 ++index;
                 element.AddEnumAttr(1, element.m_Att);
                propertyName = data[1][index];
                description = data[2][index];
                if (propertyName == string.Empty && description == string.Empty)
                    ++index;
                if (index > data[1].Length)
                    continue;

                 string strLightDef = data[i][index];
			     element.m_LightDef	= Convert.ToInt32(strLightDef);
				 ++index;
                 element.AddEnumAttr(2, element.m_LightDef);
                propertyName = data[1][index];
                description = data[2][index];
                if (propertyName == string.Empty && description == string.Empty)
                    ++index;
                if (index > data[1].Length)
                    continue;

                 string strDarkDef = data[i][index];
			     element.m_DarkDef	= Convert.ToInt32(strDarkDef);
				 ++index;
                 element.AddEnumAttr(3, element.m_DarkDef);
                propertyName = data[1][index];
                description = data[2][index];
                if (propertyName == string.Empty && description == string.Empty)
                    ++index;
                if (index > data[1].Length)
                    continue;

                 string strLightThrough = data[i][index];
			     element.m_LightThrough	= Convert.ToInt32(strLightThrough);
				 ++index;
                 element.AddEnumAttr(4, element.m_LightThrough);
                propertyName = data[1][index];
                description = data[2][index];
                if (propertyName == string.Empty && description == string.Empty)
                    ++index;
                if (index > data[1].Length)
                    continue;

                 string strDarkThrough = data[i][index];
			     element.m_DarkThrough	= Convert.ToInt32(strDarkThrough);
				 ++index;
                 element.AddEnumAttr(5, element.m_DarkThrough);
                propertyName = data[1][index];
                description = data[2][index];
                if (propertyName == string.Empty && description == string.Empty)
                    ++index;
                if (index > data[1].Length)
                    continue;

                 string strHitOdds = data[i][index];
			     element.m_HitOdds	= Convert.ToInt32(strHitOdds);
				 ++index;
                 element.AddEnumAttr(6, element.m_HitOdds);
                propertyName = data[1][index];
                description = data[2][index];
                if (propertyName == string.Empty && description == string.Empty)
                    ++index;
                if (index > data[1].Length)
                    continue;

                 string strDodge = data[i][index];
			     element.m_Dodge	= Convert.ToInt32(strDodge);
				 ++index;
                 element.AddEnumAttr(7, element.m_Dodge);
                propertyName = data[1][index];
                description = data[2][index];
                if (propertyName == string.Empty && description == string.Empty)
                    ++index;
                if (index > data[1].Length)
                    continue;

                 string strCrit = data[i][index];
			     element.m_Crit	= Convert.ToInt32(strCrit);
				 ++index;
                 element.AddEnumAttr(8, element.m_Crit);
                propertyName = data[1][index];
                description = data[2][index];
                if (propertyName == string.Empty && description == string.Empty)
                    ++index;
                if (index > data[1].Length)
                    continue;

                 string strCritSub = data[i][index];
			     element.m_CritSub	= Convert.ToInt32(strCritSub);
				 ++index;
                 // m_CritSub is the last column read, and any further cells in the row are
                 // ignored.
                 element.AddEnumAttr(9, element.m_CritSub);

                // A repeated type and level pair ends the whole load here. Rows after the
                // duplicate are never read, and the first occurrence stays in the cache.
                if (!_addItem(element.m_type, element.m_lv, element))
                    break;
            }
			catch (FormatException ex)
			{
                // A cell that is not a valid integer lands here. The message gives the column's
                // property name, the row number i, the raw cell and the column description. Then
                // break stops loading, so later rows are never parsed, while rows already added
                // remain. Only FormatException is caught; other exceptions leave LoadData.
                string debugMsg = string.Empty;
                string Content = data[i][index];
                string PropertyName = data[1][index];
                string Description = data[2][index];
                
                debugMsg = "error:table[UnionSkill]row[" + PropertyName + "] line[" + i + 
                    "] data[" + Content + "] change[" + Description + "]error!";

                UnityEngine.Debug.LogError(debugMsg);
                debugMsg = ex.Message;
                break;
            }
            if (m_Data.Count == 0)
            {
                string msg = "error:table[UnionSkill size =0 error!";
                UnityEngine.Debug.LogError(msg);
                return;
            }
        }
    }
    /// <summary>
    /// Creates the inner dictionary the first time a type is seen. When the level already exists
    /// for that type, it logs and returns false without overwriting. The text loader treats false
    /// as the end of loading, and the byte loader ignores it.
    /// </summary>
    private bool _addItem(int type, int lv, CData_UnionSkill_Element element)
    {
        if (m_Data.ContainsKey(type))
        {
            var tlv = m_Data[type];
            if (tlv.ContainsKey(lv))
            {
                string debugMsg = "error:table[UnionSkill]type[" + type
                        + "]lv[" + lv + "] repeat error!";
                UnityEngine.Debug.LogError(debugMsg);
                return false;
            }
        }
        else
        {
            m_Data[type] = new Dictionary<int, CData_UnionSkill_Element>();
        }

        m_Data[type][lv] = element;

        return true;
    }

    /// <summary>
    /// Returns the live cache itself, so changes a caller makes affect every later lookup.
    /// </summary>
    public Dictionary<int, Dictionary<int, CData_UnionSkill_Element>> GetAll()
    {
        return m_Data;
    }
    /// <summary>
    /// On a miss, returns a newly built element that is not stored and never had SetError(false)
    /// called, instead of null.
    /// </summary>
    public CData_UnionSkill_Element GetValue_BytypeAndlv(int type, int lv)
    {
        if (m_Data.ContainsKey(type))
        {
            var tlv = m_Data[type];
            if (tlv.ContainsKey(lv))
            {
                return tlv[lv];
            }
        }
        return new CData_UnionSkill_Element();
    }

    /// <summary>
    /// Returns the stored per-level dictionary for the type, or on a miss a new empty dictionary
    /// that is not added to the cache, so callers can iterate without a null check.
    /// </summary>
    public Dictionary<int, CData_UnionSkill_Element> GetValue_Bytype(int type)
    {
        if (m_Data.ContainsKey(type))
        {
            return m_Data[type];
        }
        return new Dictionary<int, CData_UnionSkill_Element>();
    }
    /// <summary>
    /// Reads elements back to back until the packet position reaches its size, and each element's
    /// UnSerialize decides how much one record consumes. m_Data is not cleared here, so this relies
    /// on Init having done it. A duplicate pair is logged and skipped while loading continues.
    /// </summary>
    public override void LoadData(byte[] bytes)
    {
        Packet sPack = new Packet(bytes);
        while (sPack.Position < sPack.Size)
        {
            CData_UnionSkill_Element element = new CData_UnionSkill_Element();
            element.SetError(false);
            element.UnSerialize(sPack);
            _addItem(element.m_type, element.m_lv, element);
        }
    }
    /// <summary>
    /// Writes each element through its own Serialize, grouped by type, with no count or separator.
    /// LoadData(byte[]) reads this layout back record by record until the packet ends.
    /// </summary>
    public override void Serialize(ref Packet sPack)
    {
        foreach (KeyValuePair<int, Dictionary<int, CData_UnionSkill_Element>> pair in this.m_Data)
        {
            foreach(KeyValuePair<int, CData_UnionSkill_Element> item in pair.Value)
            {
                item.Value.Serialize(ref sPack);
            }
        }
    }

}

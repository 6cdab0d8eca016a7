/*
 * Static lookups over the config tables. They copy or regroup table rows for callers and turn text
 * keys into display strings. The text path runs from LanguageFormat into
 * GetValue_ByIndex_AttributeName, which may rewrite the entry's "VIP" wording while
 * InitServerConfig.bIosReview is set. It then goes through SystemTextManager.ModifyString and a
 * newline normalisation pass.
 */
using System;
using System.Collections.Generic;

public class DataHelper
{
    public DataHelper()
    {
    }

    static public List<CData_BusActWell_Element> CData_BusActWell_GetValue_ByWellType(int nWellType)
    {
        Dictionary<int, Dictionary<int, CData_BusActWell_Element>> dicEctypes = CData_BusActWell.GetInstance().GetAll();
        // A fresh list is returned, empty when nWellType has no rows, so callers never get null
        // and can add to it without touching the table's dictionary.
        List<CData_BusActWell_Element> lEctypes = new List<CData_BusActWell_Element>();
        if (dicEctypes.ContainsKey(nWellType))
        {
            foreach (var item in dicEctypes[nWellType].Values)
            {
                lEctypes.Add(item);
            }
        }
        return lEctypes;
    }
    static public CData_AttributeName_Element GetValue_ByIndex_AttributeName(string Index)
    {
        CData_AttributeName_Element elem = CData_AttributeName.GetInstance().GetValue_ByIndex(Index);
        // Only a found entry is changed, and only while bIosReview is set. Each "VIP" in its name
        // becomes the name of the VipTempName entry; if that entry is missing, the text is kept.
        if (!elem.GetError() && InitServerConfig.bIosReview)
        {
            CData_AttributeName_Element vipNameElem = CData_AttributeName.GetInstance().GetValue_ByIndex("VipTempName");
            if (!vipNameElem.GetError())
            {
                elem.m_Name = elem.m_Name.Replace("VIP", vipNameElem.m_Name);
                
            }
        }
        return elem;
    }
    static public Dictionary<int, List<CData_EctypeCfg_Element>> GetEctypeCfgDataByEctypeAbility(int tAbility)
    {
        Dictionary<int, CData_EctypeCfg_Element> dicAll = CData_EctypeCfg.GetInstance().GetAll();
        // Stays null until the first match, so callers get null rather than an empty dictionary
        // when no ectype has this ability.
        Dictionary<int, List<CData_EctypeCfg_Element>> dicResult = null;
        foreach (var item in dicAll)
        {
            //遍历所有副本
            CData_EctypeStoryCfg_Element elem = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(item.Key);
            if (elem.m_EctypeAbility == tAbility)
            {
                //副本次数类目匹配
                if (dicResult == null)
                    dicResult = new Dictionary<int, List<CData_EctypeCfg_Element>>();
                // Ectypes are bucketed by their story entry's m_EctypeGID. For example, ectypes
                // 101 and 102 that share group 5 end up as dicResult[5] = [cfg101, cfg102], in the
                // table's enumeration order.
                if (dicResult.ContainsKey(elem.m_EctypeGID))
                {
                    dicResult[elem.m_EctypeGID].Add(item.Value);
                }
                else
                {
                    List<CData_EctypeCfg_Element> lTemp = new List<CData_EctypeCfg_Element>();
                    lTemp.Add(item.Value);
                    dicResult.Add(elem.m_EctypeGID, lTemp);
                }
            }
        }
        return dicResult;
    }
    static public Dictionary<int, List<CData_EctypeCfg_Element>> GetEctypeCfgDataByEctypeAbility_ChapterID(int tAbility)
    {
        Dictionary<int, CData_EctypeCfg_Element> dicAll = CData_EctypeCfg.GetInstance().GetAll();
        // Same filter and null-on-no-match rule as the method above, but buckets by m_ChapterID
        // instead of the group ID.
        Dictionary<int, List<CData_EctypeCfg_Element>> dicResult = null;
        foreach (var  item in dicAll)
        {
            //遍历所有副本
	        CData_EctypeStoryCfg_Element elem = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(item.Key) ;
	        if( elem.m_EctypeAbility == tAbility )
	        {
                //副本次数类目匹配
                if (dicResult == null)
                    dicResult = new Dictionary<int, List<CData_EctypeCfg_Element>>();
                if (dicResult.ContainsKey(elem.m_ChapterID))
                {
                    dicResult[elem.m_ChapterID].Add(item.Value);
                }
                else
                {
                    List<CData_EctypeCfg_Element> lTemp = new List<CData_EctypeCfg_Element>();
                    lTemp.Add(item.Value);
                    dicResult.Add(elem.m_ChapterID, lTemp);
                }
	        }
        }
        return dicResult;
    }
    static public string LanguageFormat(string key, string value = "")
    {
        // Wraps the single value in a one-element array and defers to the params overload.
        string s = LanguageFormat(key, new object[] { value });
        //tmp hack for new line char
        s = s.Replace("\\n", "\n").Replace("//n", "\n").Replace("/n", "\n");
        return s;
    }
    static public string LanguageFormat(string key, params object[] value)
    {
        // Empty is returned when the key has no AttributeName entry.
        string s = string.Empty;

        CData_AttributeName_Element str = DataHelper.GetValue_ByIndex_AttributeName(key);
        if (!str.GetError())
        {
            // The entry comes through GetValue_ByIndex_AttributeName, so the review-time VIP
            // renaming is applied before the text, the "%s" marker and the values reach
            // ModifyString.
            s = SystemTextManager.ModifyString(str.m_Name, "%s", value);

            //tmp hack for new line char
            s = s.Replace("\\n", "\n").Replace("//n", "\n").Replace("/n", "\n");
        }
        return s;
    }
}

/*
 * Builds attribute gain text for treasure chips and answers progress questions from the treasure
 * table and UnitySystemConf.SystemData.m_vecTreasure, which holds owned chips per treasure.
 * GetPromoteByTreasureIDAndChip pairs a chip with the one before it, and
 * GetPromoteStringByTreaElement turns the pair into text. The other methods convert between
 * 1-based treasure ids and zero-based indexes into m_vecTreasure. One shared instance comes from
 * GetInstance.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public  class TreasureData 
{
    private static TreasureData m_Instance;

    public TreasureData()
	{		
	}

    public static TreasureData GetInstance()
    {
        if (null == m_Instance)
        {
            m_Instance = new TreasureData();
        }
        return m_Instance;
    }


    /// <summary>
    /// Within a treasure the previous chip is chipID - 1, so (3, 4) is compared with (3, 3). Chip 1
    /// of treasure n is compared with chip 1 of treasure n - 1, so (3, 1) is compared with (2, 1).
    /// Treasure 1 chip 1 shows absolute values, and a row with an error gives an empty string.
    /// </summary>
    public string GetPromoteByTreasureIDAndChip(int treaID, int chipID)
    {
        string text = string.Empty;

        CData_Treasure_Element trea = CData_Treasure.GetInstance().GetValue_ByTreasureIDAndTreasureChipID(treaID, chipID);
        if (trea.GetError() == true)
        {            
            return text;
        }

        if (IsFirstChip(treaID,chipID))
        {
            text = GetPromoteStringByTreaElement(trea, null);
            return text;
        }

        int treaIDPre = treaID;
        int chipIDPre = chipID;

        if (chipID == 1)
        {
            treaIDPre -= 1;
        }
        else
        {
            chipIDPre -=1;
        }

        CData_Treasure_Element treaPre = CData_Treasure.GetInstance().GetValue_ByTreasureIDAndTreasureChipID(treaIDPre, chipIDPre);
        if (treaPre.GetError() == true)
        {
            return text;
        }

        text = GetPromoteStringByTreaElement(trea,treaPre);

        return text;
    }

    private bool IsFirstChip(int treaID, int chipID)
    {
        if (chipID == 1 && 1 == treaID)
        { 
           return true; 
        }
        return false;
    }

    /// <summary>
    /// m_EnumAttr holds pairs: an attribute enum at even indexes and its value at the following odd
    /// index. Each line is the "ShowTreasureName" text and the attribute's text, then "   + " and
    /// an amount, with lines joined by '\n'. Without a previous element, zero values are skipped.
    /// </summary>
    public string GetPromoteStringByTreaElement(CData_Treasure_Element treaElemCur, CData_Treasure_Element treaElemPre)
    {
        string resString = string.Empty;
        if (treaElemPre == null)
        {
            for (int i = 1; i < treaElemCur.m_EnumAttr.Length; i += 2)
            {
                if (treaElemCur.m_EnumAttr[i] == 0)
                {
                    continue;
                }
                // The enum name minus its first three characters is the key for the attribute's
                // display text.
                string attrName = ((CData_Hero_Element.emAttr)(treaElemCur.m_EnumAttr[i - 1])).ToString().Remove(0, 3);
                string valueString = DataHelper.GetValue_ByIndex_AttributeName("ShowTreasureName").m_Name;
                valueString += DataHelper.GetValue_ByIndex_AttributeName(attrName).m_Name;
                if (resString != string.Empty)
                {
                    resString += '\n';
                }
                resString += valueString;
                resString += "   + ";
                resString += treaElemCur.m_EnumAttr[i];
            }
            return resString;
        }

        // With a previous element, unchanged values are skipped and the difference is shown, e.g.
        // previous 10 and current 15 gives "+ 5".
        for (int i = 1; i < treaElemCur.m_EnumAttr.Length; i += 2)
        {
            if ( treaElemPre.m_EnumAttr[i] == treaElemCur.m_EnumAttr[i])
            {
                continue;
            }
            string attrName = ((CData_Hero_Element.emAttr)(treaElemCur.m_EnumAttr[i - 1])).ToString().Remove(0, 3);
            string valueString = DataHelper.GetValue_ByIndex_AttributeName("ShowTreasureName").m_Name;
            valueString += DataHelper.GetValue_ByIndex_AttributeName(attrName).m_Name;
            if (resString != string.Empty)
            {
                resString += '\n';
            }
            resString += valueString;
            resString += "   + ";
            resString += (treaElemCur.m_EnumAttr[i] - treaElemPre.m_EnumAttr[i]);
        }

        return resString;
    }

    /// <summary>
    /// Returns the zero-based index of the first treasure whose table chip count exceeds the chips
    /// owned; table keys must run from 1 to Count. With counts 5 and 5 and owned 5 and 2, i becomes
    /// 2 and 1 is returned. If every treasure is full, 0 is returned.
    /// </summary>
    public int GetCurActivateTreasure()
    {
        int activateTreasureID = 1;

        Dictionary<int, Dictionary<int, CData_Treasure_Element>> treaLat = CData_Treasure.GetInstance().GetAll();

        for (int i = 1; i <= treaLat.Count; ++i)
        {
            if (treaLat[i].Count > GetCurChip(i))
            {
                activateTreasureID = i;
                break;
            }
        }

        return activateTreasureID-1;
    }

    public int GetCurChip(int curTrea)
    {
        // Converts a 1-based id to an index; both 0 and 1 read index 0.
        if (curTrea >= 1)
        {
            curTrea--;
        }
       return UnitySystemConf.SystemData.m_vecTreasure[curTrea];
    }



    /// <summary>
    /// treasureID is zero-based and refers to treasure treasureID + 1. Returns -1 when that
    /// treasure has no chips or all are owned. Returns the next chip's needed item id when the bag
    /// holds too few, otherwise 0. E.g. treasureID 0 with 2 chips owned checks chip 3 of treasure
    /// 1.
    /// </summary>
    public int IsItemEnoughForUpgrade(int treasureID)
    {
        Dictionary<int, CData_Treasure_Element> gReturnTreasure = CData_Treasure.GetInstance().GetValue_ByTreasureID(treasureID+1);

        int nowChip = GetCurChip(treasureID + 1);
        if (gReturnTreasure.Count == 0 || gReturnTreasure.Count <= nowChip)
        {
            return -1;
        }
        else
        {
            // 母차가 충분히 없으면
            if (StaticMethod.GetItemNumInBag(gReturnTreasure[nowChip+1].m_NeedItemID) < gReturnTreasure[nowChip+1].m_NeedItemNum)
            {
                int notEnoughItemID = gReturnTreasure[nowChip + 1].m_NeedItemID;
                return notEnoughItemID;
            }
        }
        //충분하면 return = 0
        return 0;
    }
}

/*
 * Tallies combo hits into static counters on EctypeCondition and trims a list of combo UI objects.
 * CreatComboUI creates no object. For the three combo categories (flight/skyHit, crane/craneHit,
 * breakDown/breakHit) it raises that category's total and current streak, then lifts the
 * category's maximum when the streak passes it. DeleteCombo destroys and removes the first entry
 * of m_comboUI. One shared instance is handed out by Instance.
 */
using UnityEngine;
using System.Collections.Generic;

public class FlightCombo
{
    public Transform m_orgPosGo;
    public List<GameObject> m_comboUI = new List<GameObject>();

    //同屏只显示3个
    public int m_maxCount = 3;

    static FlightCombo cInstance;

    public static FlightCombo Instance()
    {
        if (cInstance == null)
        {
            cInstance = new FlightCombo();
        }
        return cInstance;
    }

    public void CreatComboUI(int id, GameObject player ,GameObject enemy, FlightComboShow.ComboType comboType)
    {
        // A null player skips all counting, whatever the combo type.
        if (player == null)
        {
            return;
        }
        switch (comboType)
        {
            case FlightComboShow.ComboType.none:
                break;

            case FlightComboShow.ComboType.flight:
            case FlightComboShow.ComboType.skyHit:
                EctypeCondition.s_FloatCombTotalCount++;
                EctypeCondition.s_FloatCombCount++;
                // The maximum only ever rises. For example, with a maximum of 4 and a streak going
                // from 4 to 5, the maximum becomes 5; nothing here resets the streak.
                if (EctypeCondition.s_FloatCombMaxCount < EctypeCondition.s_FloatCombCount)
                {
                    EctypeCondition.s_FloatCombMaxCount = EctypeCondition.s_FloatCombCount;
                }
                break;

            case FlightComboShow.ComboType.crane:
            case FlightComboShow.ComboType.craneHit:
                EctypeCondition.s_DDaCombTotalCount++;
                EctypeCondition.s_DDaCombCount++;                
                if ( EctypeCondition.s_DDaCombMaxCount <  EctypeCondition.s_DDaCombCount)
                {
                    EctypeCondition.s_DDaCombMaxCount =  EctypeCondition.s_DDaCombCount;
                }
                break;

            case FlightComboShow.ComboType.breakDown:
            case FlightComboShow.ComboType.breakHit:      
                EctypeCondition.s_HitDCombTotalCount++;
                EctypeCondition.s_HitDCombCount++;
                if (EctypeCondition.s_HitDCombMaxCount < EctypeCondition.s_HitDCombCount)
                {
                    EctypeCondition.s_HitDCombMaxCount = EctypeCondition.s_HitDCombCount;
                }
                break;

            default:
                break;
        }
    }

    public void DeleteCombo()
    {
        // Does nothing on an empty list.
        if (m_comboUI.Count <= 0)
        {
            return;
        }
        // Removes from the front, so the list behaves as a queue for callers that append.
        GameObject.Destroy(m_comboUI[0]);
        m_comboUI.RemoveAt(0);
    }
}

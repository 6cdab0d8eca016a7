/*
 * Collects boss-name entries and, once the given time passes each entry's show time, turns the
 * entry into a ShowBossName added to a display list.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;

public class ShowBossNameMgr
{

    public void AddBossName(BossName bn)
    {
        if (!m_lBossName.Contains(bn)) { m_lBossName.Add(bn); }
    }
    public void RemoveAll()
    { 
        m_lBossName.Clear();
        m_lShowBossName.Clear();    
    }
    public void Update(float time)
    {
        foreach (BossName bn in m_lBossName)
        {
            // The time test is strict. Reset is called right after queuing, so that an entry whose
            // IsAlreadyReset then reports true is skipped by later updates.
            if (time > bn.ShowTm && (false == bn.IsAlreadyReset()))
            {
                ShowBossName sbn = new ShowBossName(bn.DurTm, bn.MonsterID, bn.Eff1, bn.Eff2);
                if (!m_lShowBossName.Contains(sbn)) { m_lShowBossName.Add(sbn); }
                bn.Reset();
            }
        }
    }
    public ShowBossNameMgr () { }
    List<BossName> m_lBossName = new List<BossName>();
    List<ShowBossName>  m_lShowBossName= new List<ShowBossName>();
}

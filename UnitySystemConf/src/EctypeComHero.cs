/*
 * Holds one table row, an ID plus eight int arrays, and copies it to and from a Packet in one
 * fixed field order.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ResMgr;

//怪物组配置表的一行
public class CData_EctypeComHero_Element
{
    public int m_ComHeroID;
    public int[] m_HeroID;
    public int[] m_HeroLevel;
    public int[] m_HeroQuality;
    public int[] m_HeroState;
    public int[] m_Equip;
    public int[] m_GridLevel;
    public int[] m_SkillLevel;
    public int[] m_Relation;
    /// <summary>
    /// Starts true, and loaders call SetError(false) once a row is built, so a default-constructed
    /// element still reports an error.
    /// </summary>
    public bool m_bError = true;

    public CData_EctypeComHero_Element()
    {
    }
    public bool GetError()
    {
        return m_bError;
    }
    public void SetError(bool bError)
    {
        m_bError = bError;
    }
    //从数据包读取
    public void UnSerialize(Packet sPack)
    {
        // Reads the ID, then the eight arrays. This order must stay in step with Serialize, or
        // every later field and element in the packet is misread.
        m_ComHeroID = sPack.GetInt();
        m_HeroID = sPack.GetIntAry1();
        m_HeroLevel = sPack.GetIntAry1();
        m_HeroQuality = sPack.GetIntAry1();
        m_HeroState = sPack.GetIntAry1();
        m_Equip = sPack.GetIntAry1();
        m_GridLevel = sPack.GetIntAry1();
        m_SkillLevel = sPack.GetIntAry1();
        m_Relation = sPack.GetIntAry1();
    }
    //写入数据包，顺序与读取一致
    public void Serialize(ref Packet sPack)
    {
        sPack.PutInt(m_ComHeroID);
        sPack.PutIntAry1(m_HeroID);
        sPack.PutIntAry1(m_HeroLevel);
        sPack.PutIntAry1(m_HeroQuality);
        sPack.PutIntAry1(m_HeroState);
        sPack.PutIntAry1(m_Equip);
        sPack.PutIntAry1(m_GridLevel);
        sPack.PutIntAry1(m_SkillLevel);
        sPack.PutIntAry1(m_Relation);
    }
}

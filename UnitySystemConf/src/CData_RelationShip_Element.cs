/*
 * Holds one hero relation row: its id, level, name, text, hero list and three attribute-type/value
 * pairs. UnSerialize reads the fields from a Packet in a fixed order, passes the name and info
 * text through CLanguage.getLanStr, and copies the six attribute fields into m_EnumAttr. That copy
 * lets callers read an attribute by emAttr index instead of by field. Serialize writes the same
 * fields in the same order.
 */
using UnityEngine;

///////////////////////////////////////////////////////////////////////////////////////////
// 英雄缘分配置
///////////////////////////////////////////////////////////////////////////////////////////
public class CData_RelationShip_Element
{
    /// <summary>
    /// Each member is a slot in m_EnumAttr. emAttr_Max, which is 6, is the array length rather than
    /// a slot.
    /// </summary>
    public enum emAttr
    {
        EA_attrtype1 = 0,
        EA_val1 = 1,
        EA_attrtype2 = 2,
        EA_val2 = 3,
        EA_attrtype3 = 4,
        EA_val3 = 5,
        emAttr_Max = 6,
    }

    //缘分编号
    public int m_RelationID;
    //缘分等级
    public int m_RelationLv;
    //缘分主键
    public int m_RelationMaster;
    //缘分名称
    public string m_RelationName;
    //缘分简介
    public string m_RelationInfo;
    //缘分英雄
    public int[] m_RelationHero;
    //属性类型1
    public int m_attrtype1;
    //属性加成值1
    public int m_val1;
    //属性类型2
    public int m_attrtype2;
    //属性加成值2
    public int m_val2;
    //属性类型3
    public int m_attrtype3;
    //属性加成值3
    public int m_val3;

    //数据是否错误
    public bool m_bError = true;

    /// <summary>
    /// Indexed by emAttr. UnSerialize fills it, and Serialize does not write it, so it is rebuilt
    /// on each read.
    /// </summary>
    public int[] m_EnumAttr = new int[(int)emAttr.emAttr_Max];
    //construct
    public CData_RelationShip_Element()
    {
    }      

    //GetError
    public bool GetError()
    {
        return m_bError;
    }

    //SetError
    public void SetError(bool bError)
    {
        m_bError = bError;
    }

    public void AddEnumAttr(int nType, int nValue)
    {
        // nType must be from 0 to 5. Any other value throws IndexOutOfRangeException from the
        // array access.
        m_EnumAttr[nType] = nValue;
    }

    public int GetEnumAttr(int nType)
    {
        return m_EnumAttr[nType];
    }

    //unserialize
    public void UnSerialize(Packet sPack)
    {
        m_RelationID = sPack.GetInt();
        m_RelationLv = sPack.GetInt();
        m_RelationMaster = sPack.GetInt();
        m_RelationName = sPack.GetString();
        // The field holds the getLanStr result, not the raw packet string.
        m_RelationName = CLanguage.getLanStr(m_RelationName);

        m_RelationInfo = sPack.GetString();
        m_RelationInfo = CLanguage.getLanStr(m_RelationInfo);

        m_RelationHero = sPack.GetIntAry1();
        m_attrtype1 = sPack.GetInt();
        // After this call, GetEnumAttr((int)emAttr.EA_attrtype1) returns the same value as
        // m_attrtype1. The same holds for each pair below.
        AddEnumAttr((int)emAttr.EA_attrtype1,m_attrtype1);
        m_val1 = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_val1,m_val1);
        m_attrtype2 = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_attrtype2,m_attrtype2);
        m_val2 = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_val2,m_val2);
        m_attrtype3 = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_attrtype3,m_attrtype3);
        m_val3 = sPack.GetInt();
        AddEnumAttr((int)emAttr.EA_val3,m_val3);
    }

    //serialize
    public void Serialize(ref Packet sPack)
    {
        // The write order must match UnSerialize field for field, or the next reader will take
        // values from the wrong positions.
        sPack.PutInt(m_RelationID);
        sPack.PutInt(m_RelationLv);
        sPack.PutInt(m_RelationMaster);
        sPack.PutStringNoZeroEnd(m_RelationName);

        sPack.PutStringNoZeroEnd(m_RelationInfo);

        sPack.PutIntAry1(m_RelationHero);
        sPack.PutInt(m_attrtype1);
        sPack.PutInt(m_val1);
        sPack.PutInt(m_attrtype2);
        sPack.PutInt(m_val2);
        sPack.PutInt(m_attrtype3);
        sPack.PutInt(m_val3);
    }
}

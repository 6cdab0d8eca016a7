/*
 * Holds one gun skill level record of four ints, two int arrays and a final int. UnSerialize reads
 * from a Packet in exactly the order Serialize writes, so the two methods must change together.
 * m_bError starts true until a caller runs SetError(false).
 */
using UnityEngine;
using ResMgr;

public class CData_GunSkillLevel_Element
{
    public int m_GunID;
    public int m_GunSillLv;
    public int m_NeedLv;
    public int m_Ability;
    public int[] m_NeedItem1;
    public int[] m_NeedItem2;
    public int m_Needmoney;
	public bool m_bError = true;
	public bool GetError()
	{
		return m_bError;
	}
	public void SetError(bool bError)
	{
		m_bError = bError;
	}
	public void UnSerialize(Packet sPack)
	{
        m_GunID = sPack.GetInt();
        m_GunSillLv = sPack.GetInt();
        m_NeedLv = sPack.GetInt();
        m_Ability = sPack.GetInt();
        m_NeedItem1 = sPack.GetIntAry1();
        m_NeedItem2 = sPack.GetIntAry1();
        m_Needmoney = sPack.GetInt();
	}

	public void Serialize(ref Packet sPack)
	{
        sPack.PutInt(m_GunID);
        sPack.PutInt(m_GunSillLv);
        sPack.PutInt(m_NeedLv);
        sPack.PutInt(m_Ability);
        sPack.PutIntAry1(m_NeedItem1);
        sPack.PutIntAry1(m_NeedItem2);
        sPack.PutInt(m_Needmoney);
	}
}

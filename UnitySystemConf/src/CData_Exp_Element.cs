/*
 * Holds one row of a level table: integer level values plus two sets of unlock icon, name, info
 * and level, moved to and from a Packet in one fixed field order. UnSerialize reads the fields in
 * the order Serialize writes them and passes the four name and info strings through
 * CLanguage.getLanStr, while the icons are kept as read.
 */
using UnityEngine;

/////////////////////////////////////////////////////////////
public class CData_Exp_Element
{
    public int m_type;
    public int m_Level;
    public int m_NeedExp;
    public int m_MaxFatigue;
    public int m_FatiguePrize;
    public int m_MaxHeroLv;
    public int m_SuitCharmLv;
//新增
    public int m_ISView;
    public string m_UnlockSysIcon1;
    public string m_UnlockSysName1;
    public string m_UnlockSysInfo1;
    public int m_UnlockSysLevel1;

    public string m_UnlockSysIcon2;
    public string m_UnlockSysName2;
    public string m_UnlockSysInfo2;
    public int m_UnlockSysLevel2;
	
	/// <summary>
	/// Starts true and changes only through SetError.
	/// </summary>
	public bool m_bError = true;

	public bool GetError()
	{
		return m_bError;
	}

	public void SetError(bool bError)
	{
		m_bError = bError;
	}

	/// <summary>
	/// The read order has to match the write order in Serialize field for field, because the packet
	/// carries no field names.
	/// </summary>
	public void UnSerialize(Packet sPack)
	{
		m_type = sPack.GetInt();
		m_Level = sPack.GetInt();
		m_NeedExp = sPack.GetInt();
		m_MaxFatigue = sPack.GetInt();
		m_FatiguePrize = sPack.GetInt();
		m_MaxHeroLv = sPack.GetInt();
		
		m_SuitCharmLv = sPack.GetInt();
		m_ISView = sPack.GetInt();
		m_UnlockSysIcon1 = sPack.GetString();
		
		m_UnlockSysName1 = sPack.GetString();
        m_UnlockSysName1= CLanguage.getLanStr(m_UnlockSysName1);

        m_UnlockSysInfo1 = sPack.GetString();
        m_UnlockSysInfo1 = CLanguage.getLanStr(m_UnlockSysInfo1);
		
		m_UnlockSysLevel1 = sPack.GetInt();

        m_UnlockSysIcon2 = sPack.GetString();
        m_UnlockSysName2 = sPack.GetString();
        m_UnlockSysName2 = CLanguage.getLanStr(m_UnlockSysName2);

        m_UnlockSysInfo2 = sPack.GetString();
        m_UnlockSysInfo2 = CLanguage.getLanStr(m_UnlockSysInfo2);

        m_UnlockSysLevel2 = sPack.GetInt();
	}	
	
	
	/// <summary>
	/// Writes the fields as they currently are, so after UnSerialize the names and info go out
	/// already converted by CLanguage.getLanStr, and reading them back converts them again.
	/// </summary>
	public void Serialize(ref Packet sPack)
	{
		sPack.PutInt(m_type);
		sPack.PutInt(m_Level);
		sPack.PutInt(m_NeedExp);
		sPack.PutInt(m_MaxFatigue);
		sPack.PutInt(m_FatiguePrize);
		sPack.PutInt(m_MaxHeroLv);
		
		sPack.PutInt(m_SuitCharmLv);
		sPack.PutInt(m_ISView);
		sPack.PutStringNoZeroEnd(m_UnlockSysIcon1);
		sPack.PutStringNoZeroEnd(m_UnlockSysName1);
		sPack.PutStringNoZeroEnd(m_UnlockSysInfo1);
		sPack.PutInt(m_UnlockSysLevel1);
		
		sPack.PutStringNoZeroEnd(m_UnlockSysIcon2);
		sPack.PutStringNoZeroEnd(m_UnlockSysName2);
		sPack.PutStringNoZeroEnd(m_UnlockSysInfo2);
		sPack.PutInt(m_UnlockSysLevel2);
		
	}
}

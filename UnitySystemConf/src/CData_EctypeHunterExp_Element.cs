/*
 * Holds one hunter-level row and converts it to and from a packet in one fixed field order. Of its
 * two strings, only m_Name is passed through CLanguage.getLanStr on reading; m_HunterBadgeName is
 * kept as read.
 */
using System;

public class CData_EctypeHunterExp_Element
{
    public Int32 m_Level;  //索引
    public Int32 m_Exp;  //达到该级别所需经验
    public String m_Name;  //猎人名称
    public Int32 m_Number;  //经验获取标识
    public Int32 m_TaskChance1;  //任务1难度刷新概率
    public Int32 m_TaskChance2;  //任务2难度刷新概率
    public Int32 m_TaskChance3;  //任务3难度刷新概率
    public Int32 m_TaskChance4;  //任务4难度刷新概率
    public Int32 m_TaskChance5;  //任务5难度刷新概率
    public String m_HunterBadgeName;  //猎人徽章名称
	public Int32 m_UnlockAch;
    public Int32 m_ShowNextName;
	/// <summary>
	/// Starts true; only a caller of SetError(false) clears it.
	/// </summary>
	public bool m_bError = true;
    public CData_EctypeHunterExp_Element() {}
	
	
	public bool GetError()		
	{		
		return m_bError;		
	}		
		
	public void SetError(bool bError)		
	{		
		m_bError = bError;		
	}		
	
	/// <summary>
	/// The read order must match Serialize field for field, strings included, or every later value
	/// is misread.
	/// </summary>
	public void UnSerialize(Packet sPack)		
	{
	   m_Level = sPack.GetInt();
	   m_Exp = sPack.GetInt();
	   m_Name = sPack.GetString();
	   // m_Name is converted by CLanguage.getLanStr, while m_HunterBadgeName below is not.
	   m_Name=CLanguage.getLanStr(m_Name);
	   m_Number = sPack.GetInt();
	   m_TaskChance1 = sPack.GetInt();
	   m_TaskChance2 = sPack.GetInt();
	   m_TaskChance3 = sPack.GetInt();
	   m_TaskChance4 = sPack.GetInt();
	   m_TaskChance5 = sPack.GetInt();
	   m_HunterBadgeName = sPack.GetString();
	   m_UnlockAch=sPack.GetInt();
	   m_ShowNextName=sPack.GetInt();
	}
	
	/// <summary>
	/// Writes integers with PutInt and strings with PutStringNoZeroEnd, in the order UnSerialize
	/// reads them.
	/// </summary>
	public void Serialize(ref Packet sPack)		
	{
	   sPack.PutInt(m_Level);
	   sPack.PutInt(m_Exp);
	   sPack.PutStringNoZeroEnd(m_Name);
	   sPack.PutInt(m_Number);
	   sPack.PutInt(m_TaskChance1);
	   sPack.PutInt(m_TaskChance2);
	   sPack.PutInt(m_TaskChance3);
	   sPack.PutInt(m_TaskChance4);
	   sPack.PutInt(m_TaskChance5);
	   sPack.PutStringNoZeroEnd(m_HunterBadgeName);
	   sPack.PutInt(m_UnlockAch);
	   sPack.PutInt(m_ShowNextName);
	}
}

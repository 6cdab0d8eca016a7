/*
 * Holds one condition row and moves it to and from a packet. Serialize writes seven integers and
 * then three strings, and UnSerialize reads them back in the same order.
 */
using System;

public class CData_EctypeCondition_Element
{
    public Int32 m_ConditionIndex;  //条件索引
    public Int32 m_ConditionType;  //类型ID
    public Int32 m_Param1; //参数1
    public Int32 m_Param2; //参数2
    public Int32 m_Param3; //参数3
    public Int32 m_Param4; //参数4
    public Int32 m_Param5; //参数5
    public String m_ConditionDescript;  //描述
    public String m_errmsg;  //错误提示
    public String m_UIShow;  //ui显示的数值
	/// <summary>
	/// Starts true and is cleared by the table loaders, so an element created anywhere else reports
	/// an error.
	/// </summary>
	public bool m_bError = true;
    public CData_EctypeCondition_Element() {}
	
	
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
	   m_ConditionIndex = sPack.GetInt();
	   m_ConditionType = sPack.GetInt();
	   m_Param1 = sPack.GetInt();
	   m_Param2 = sPack.GetInt();
	   m_Param3 = sPack.GetInt();
	   m_Param4 = sPack.GetInt();
	   m_Param5 = sPack.GetInt();
	   m_ConditionDescript = sPack.GetString();
	   // Each string is passed through CLanguage.getLanStr right after it is read from the packet.
	   m_ConditionDescript=CLanguage.getLanStr(m_ConditionDescript);
	   m_errmsg = sPack.GetString();
	   m_errmsg=CLanguage.getLanStr(m_errmsg);
	   m_UIShow = sPack.GetString();
	   m_UIShow=CLanguage.getLanStr(m_UIShow);
	}
	
	/// <summary>
	/// Field order must match UnSerialize exactly; strings written with PutStringNoZeroEnd are read
	/// back with GetString.
	/// </summary>
	public void Serialize(ref Packet sPack)		
	{
	   sPack.PutInt(m_ConditionIndex);
	   sPack.PutInt(m_ConditionType);
	   sPack.PutInt(m_Param1);
	   sPack.PutInt(m_Param2);
	   sPack.PutInt(m_Param3);
	   sPack.PutInt(m_Param4);
	   sPack.PutInt(m_Param5);
	   sPack.PutStringNoZeroEnd(m_ConditionDescript);
	   sPack.PutStringNoZeroEnd(m_errmsg);
	   sPack.PutStringNoZeroEnd(m_UIShow);
	}
}

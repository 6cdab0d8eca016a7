/*
 * Holds one SystemCall row and converts it to and from packet data. UnSerialize reads the six
 * fields in the order Serialize writes them, then passes the title and message through
 * CLanguage.getLanStr, so data written from translated fields has the lookup applied again when
 * read back.
 */
using LitJson;

public class CData_SystemCall_Element
{
	public int m_ID;
	public int m_on_off;
	public int[] m_Day;
	public int m_Time;
	public string m_Title;
	public string m_Message;
	
	public bool m_bError = true;
	
	public CData_SystemCall_Element() { }
	public bool GetError() { return m_bError; }
	public void SetError(bool bError) { m_bError = bError; }
	
	public void UnSerialize(Packet sPack)
	{
		m_ID = sPack.GetInt();
		m_on_off = sPack.GetInt();
		m_Day = sPack.GetIntAry1();
		m_Time = sPack.GetInt();
		m_Title = sPack.GetString();
		m_Title = CLanguage.getLanStr(m_Title);
		m_Message = sPack.GetString();
		m_Message = CLanguage.getLanStr(m_Message);
	}
	
	public void Serialize(ref Packet sPack)
	{
		sPack.PutInt(m_ID);
		sPack.PutInt(m_on_off);
		sPack.PutIntAry1(m_Day);
		sPack.PutInt(m_Time);
		sPack.PutStringNoZeroEnd(m_Title);
		sPack.PutStringNoZeroEnd(m_Message);
	}
}

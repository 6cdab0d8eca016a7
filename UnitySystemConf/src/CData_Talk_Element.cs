/*
 * Carries one row of talk data and converts it to and from a Packet. UnSerialize reads ints,
 * floats and strings in the same order Serialize writes them, and that order is the only thing
 * pairing values with fields. The name and talk text go through CLanguage.getLanStr after reading,
 * while Serialize writes whatever the fields currently hold.
 */
using LitJson;

public class CData_Talk_Element
{
	public int m_TalkID;
	public int m_TalkStage;
	public string m_Model;
	public float m_ModelZoom;
	public float m_RotateValue;
	public int m_ModelPos;
	public string m_Action;
	public int m_ActionType;
	public string m_Name;
	public string m_TalkString;
	
	public bool m_bError = true;
	
	public CData_Talk_Element() { }
	public bool GetError() { return m_bError; }
	public void SetError(bool bError) { m_bError = bError; }
	
	public void UnSerialize(Packet sPack)
	{
		m_TalkID = sPack.GetInt();
		m_TalkStage = sPack.GetInt();
		m_Model = sPack.GetString();
		m_ModelZoom = sPack.GetFloat();
		m_RotateValue = sPack.GetFloat();
		m_ModelPos = sPack.GetInt();
		m_Action = sPack.GetString();
		m_ActionType = sPack.GetInt();
		m_Name = sPack.GetString();
		m_Name = CLanguage.getLanStr(m_Name);
		m_TalkString = sPack.GetString();
		m_TalkString = CLanguage.getLanStr(m_TalkString);
	}
	
	public void Serialize(ref Packet sPack)
	{
		sPack.PutInt(m_TalkID);
		sPack.PutInt(m_TalkStage);
		sPack.PutStringNoZeroEnd(m_Model);
		sPack.PutFloat(m_ModelZoom);
		sPack.PutFloat(m_RotateValue);
		sPack.PutInt(m_ModelPos);
		sPack.PutStringNoZeroEnd(m_Action);
		sPack.PutInt(m_ActionType);
		sPack.PutStringNoZeroEnd(m_Name);
		sPack.PutStringNoZeroEnd(m_TalkString);
	}
}

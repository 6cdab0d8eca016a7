/*
 * Binds the parts of a player entry: name and level labels, a dispatch button, and three power
 * groups that each hold one number label. Each field is found by a fixed path under m_uipos and a
 * missing path throws, while a null gameObject leaves every field untouched.
 */
using UnityEngine;

public class UI_UnionPvPFinalPlayerInfoUI :UIScriptInfo
{
	public GameObject m_uipos;
	public UILabel m_Label_PlayerName;
	public UILabel m_Label_PlayerLv;
	public GameObject m_Button_Dispatch;
	public GameObject m_GameObject_Power1;
	public UILabel m_Label_PowerNum1;
	public GameObject m_GameObject_Power2;
	public UILabel m_Label_PowerNum2;
	public GameObject m_GameObject_Power3;
	public UILabel m_Label_PowerNum3;
	public override void InitView()
	{
		if(gameObject == null)
			return;
		m_uipos = gameObject.transform.Find("m_uipos").gameObject; 
		m_Label_PlayerName = gameObject.transform.Find("m_uipos/m_Label_PlayerName").GetComponent<UILabel>(); 
		m_Label_PlayerLv = gameObject.transform.Find("m_uipos/m_Label_PlayerLv").GetComponent<UILabel>(); 
		m_Button_Dispatch = gameObject.transform.Find("m_uipos/m_Button_Dispatch").gameObject; 
		// The three power groups share one shape, GameObject_PowerN holding m_Label_PowerNumN, so
		// hiding a group also hides its number.
		m_GameObject_Power1 = gameObject.transform.Find("m_uipos/m_GameObject_Power1").gameObject; 
		m_Label_PowerNum1 = gameObject.transform.Find("m_uipos/m_GameObject_Power1/m_Label_PowerNum1").GetComponent<UILabel>(); 
		m_GameObject_Power2 = gameObject.transform.Find("m_uipos/m_GameObject_Power2").gameObject; 
		m_Label_PowerNum2 = gameObject.transform.Find("m_uipos/m_GameObject_Power2/m_Label_PowerNum2").GetComponent<UILabel>(); 
		m_GameObject_Power3 = gameObject.transform.Find("m_uipos/m_GameObject_Power3").gameObject; 
		m_Label_PowerNum3 = gameObject.transform.Find("m_uipos/m_GameObject_Power3/m_Label_PowerNum3").GetComponent<UILabel>(); 
	}
}

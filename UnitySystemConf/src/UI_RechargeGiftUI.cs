/*
 * Binds the recharge-gift panel's fields to its prefab nodes: close button, recharge button with
 * its two price labels, language label and container objects. InitView finds each one by a fixed
 * path under this object's transform.
 */
using UnityEngine;

public class UI_RechargeGiftUI : UIScriptInfo
{
	// /m_uipos/
	public GameObject m_uipos;
	
	// /m_uipos/m_RechargeBgm
	public GameObject m_RechargeBgm;
	
	// /m_uipos/m_Button_Close
	public GameObject m_Button_Close;
	
	// /m_uipos/m_Label_Language
	public UILabel m_Label_Language;
	
	// /m_uipos/m_Button_Recharge
	public GameObject m_Button_Recharge;
	
	// /m_uipos/m_Button_Recharge/m_Label_CardMoney
	public UILabel m_Label_CardMoney;
	
	// /m_uipos/m_Button_Recharge/m_Label_moneynums
	public UILabel m_Label_moneynums;
	
	// /m_uipos/m_Buttonpos
	public GameObject m_Buttonpos;
	
	
	public override void InitView()
	{
		if (this.gameObject == null)
		{
			return; 
		}
		// m_uipos is cached first, but every later path is searched from the root, not from it.
		m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject; 
		m_RechargeBgm = this.gameObject.transform.FindChild("m_uipos/m_RechargeBgm").gameObject; 
		m_Button_Close = this.gameObject.transform.FindChild("m_uipos/m_Button_Close").gameObject; 
		m_Label_Language = this.gameObject.transform.FindChild("m_uipos/m_Label_Language").GetComponent<UILabel>(); 
		m_Button_Recharge = this.gameObject.transform.FindChild("m_uipos/m_Button_Recharge").gameObject; 
		// Both labels are looked up beneath m_Button_Recharge, so renaming or moving that button
		// in the prefab breaks these two lookups as well as its own.
		m_Label_CardMoney = this.gameObject.transform.FindChild("m_uipos/m_Button_Recharge/m_Label_CardMoney").GetComponent<UILabel>(); 
		m_Label_moneynums = this.gameObject.transform.FindChild("m_uipos/m_Button_Recharge/m_Label_moneynums").GetComponent<UILabel>(); 
		m_Buttonpos = this.gameObject.transform.FindChild("m_uipos/m_Buttonpos").gameObject; 
	}
}

/*
 * Binds a position node and its text label, both found below GameObject_pos, which InitView passes
 * through but never stores.
 */
using UnityEngine;

public class UI_EctypeHelpHeroLogoUI : UIScriptInfo {
	
	

	public GameObject m_Pos 								;
	public UILabel m_Label_text								;
	


	public override void InitView() {
		if(gameObject == null) { return; }
		m_Pos 									= gameObject.transform.FindChild("GameObject_pos/m_Pos").gameObject;
		m_Label_text 							= gameObject.transform.FindChild("GameObject_pos/m_Pos/m_Label_text").GetComponent<UILabel>();
	}

}

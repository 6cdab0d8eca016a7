/*
 * Binds a tip panel: InitView fetches the m_uipos container and the UILabel beneath it.
 */
using UnityEngine;

public class UI_DailyTaskTipUI : UIScriptInfo {
	
	
	
	public GameObject m_uipos									;
	public UILabel m_Label_Tips 								;
	


	public override void InitView() {
		if(gameObject == null) { return; }
		m_uipos 								= gameObject.transform.FindChild("m_uipos").gameObject;
		m_Label_Tips 							= gameObject.transform.FindChild("m_uipos/m_Label_Tips").GetComponent<UILabel>();
	}

}

/*
 * Binds the m_uipos container, a black backdrop sprite beneath it, and two labels under
 * GameObject_ActName, which is only a path step. Because the backdrop is a child of m_uipos,
 * toggling m_uipos toggles the backdrop as well.
 */
using UnityEngine;

public class UI_EctypeActUnlockShowUI : UIScriptInfo {
	
	
	
	public GameObject m_uipos									;
	public UISprite m_bg_black                              ;
	public UILabel m_Label_ActNum 							;
	public UILabel m_Label_ActName 							;
	


	public override void InitView() {
		if(gameObject == null) { return; }
		m_uipos 								= gameObject.transform.FindChild("m_uipos").gameObject;
		m_bg_black 								= gameObject.transform.FindChild("m_uipos/m_bg_black").GetComponent<UISprite>();
		m_Label_ActNum 							= gameObject.transform.FindChild("m_uipos/GameObject_ActName/m_Label_ActNum").GetComponent<UILabel>();
		m_Label_ActName 						= gameObject.transform.FindChild("m_uipos/GameObject_ActName/m_Label_ActName").GetComponent<UILabel>();
	}

}

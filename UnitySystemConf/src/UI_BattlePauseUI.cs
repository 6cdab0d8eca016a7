/*
 * Binds this UIScriptInfo view's five nodes, a sprite and three button nodes all directly under
 * m_uipos, in InitView; a missing path stops the lookups there.
 */
using UnityEngine;
public class UI_BattlePauseUI : UIScriptInfo {
	public GameObject m_uipos;
	public UISprite m_Sprite_BlackBG;
	public GameObject m_Button_Continue;
	public GameObject m_Button_Exit;
	public GameObject m_Button_BackCity;
	public override void InitView(){
		if(null == gameObject)
			return;
		// Every other path in this view begins with m_uipos.
		m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
		m_Sprite_BlackBG = gameObject.transform.FindChild("m_uipos/m_Sprite_BlackBG").GetComponent<UISprite>();
		m_Button_Continue = gameObject.transform.FindChild("m_uipos/m_Button_Continue").gameObject;
		m_Button_Exit = gameObject.transform.FindChild("m_uipos/m_Button_Exit").gameObject;
		m_Button_BackCity = gameObject.transform.FindChild("m_uipos/m_Button_BackCity").gameObject;
	}
}

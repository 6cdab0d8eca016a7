/*
 * Binds a mail reading panel by walking a fixed set of paths under m_uipos. The text labels sit
 * under two background nodes, Sprite_MailContentbg and Sprite_MailTitle, which serve only as path
 * steps. The claim button, its label and m_Sprite_NoGetItem share the m_ui_mailgetitem parent, and
 * six slot objects sit under AllItemPos.
 */
using UnityEngine;

public class UI_EMailContentUI : UIScriptInfo {
	
	
	
	public GameObject m_uipos									;
	public GameObject m_Button_CloseEmail					;
	public UILabel m_Label_MailWriter						;
	public UILabel m_Label_MailMyName						;
	public UILabel m_Label_MailContents						;
	public UILabel m_Label_MailCreateTime					;
	public UILabel m_Label_MailTitle						;
	public GameObject m_ui_mailgetitem						;
	public GameObject m_Button_GetItem						;
	public UILabel m_Label_GetItem							;
	public UISprite m_Sprite_NoGetItem						;
	public UISprite m_Sprite_bgblack						;
	public GameObject m_Itempos1								;
	public GameObject m_Itempos2								;
	public GameObject m_Itempos3								;
	public GameObject m_Itempos4								;
	public GameObject m_Itempos5								;
	public GameObject m_Itempos6								;
	


	public override void InitView() {
		if(gameObject == null) { return; }
		m_uipos 								= gameObject.transform.FindChild("m_uipos").gameObject;
		m_Button_CloseEmail 					= gameObject.transform.FindChild("m_uipos/m_Button_CloseEmail").gameObject;
		m_Label_MailWriter 						= gameObject.transform.FindChild("m_uipos/Sprite_MailContentbg/m_Label_MailWriter").GetComponent<UILabel>();
		m_Label_MailMyName 						= gameObject.transform.FindChild("m_uipos/Sprite_MailContentbg/m_Label_MailMyName").GetComponent<UILabel>();
		m_Label_MailContents 					= gameObject.transform.FindChild("m_uipos/Sprite_MailContentbg/m_Label_MailContents").GetComponent<UILabel>();
		m_Label_MailCreateTime 					= gameObject.transform.FindChild("m_uipos/Sprite_MailContentbg/m_Label_MailCreateTime").GetComponent<UILabel>();
		m_Label_MailTitle 						= gameObject.transform.FindChild("m_uipos/Sprite_MailTitle/m_Label_MailTitle").GetComponent<UILabel>();
		m_ui_mailgetitem 						= gameObject.transform.FindChild("m_uipos/m_ui_mailgetitem").gameObject;
		m_Button_GetItem 						= gameObject.transform.FindChild("m_uipos/m_ui_mailgetitem/m_Button_GetItem").gameObject;
		m_Label_GetItem 						= gameObject.transform.FindChild("m_uipos/m_ui_mailgetitem/m_Button_GetItem/m_Label_GetItem").GetComponent<UILabel>();
		m_Sprite_NoGetItem 						= gameObject.transform.FindChild("m_uipos/m_ui_mailgetitem/m_Sprite_NoGetItem").GetComponent<UISprite>();
		// Unlike in the other panels here, the black backdrop is nested under
		// m_uipos/GameObject_MailBg rather than at the root, so deactivating m_uipos hides it too.
		m_Sprite_bgblack 						= gameObject.transform.FindChild("m_uipos/GameObject_MailBg/m_Sprite_bgblack").GetComponent<UISprite>();
		// The six slots are separate fields, not an array. Code that fills slots by index has to
		// map 1 through 6 onto these names itself, and a seventh slot would need both a new field
		// and a new lookup.
		m_Itempos1 								= gameObject.transform.FindChild("m_uipos/AllItemPos/m_Itempos1").gameObject;
		m_Itempos2 								= gameObject.transform.FindChild("m_uipos/AllItemPos/m_Itempos2").gameObject;
		m_Itempos3 								= gameObject.transform.FindChild("m_uipos/AllItemPos/m_Itempos3").gameObject;
		m_Itempos4 								= gameObject.transform.FindChild("m_uipos/AllItemPos/m_Itempos4").gameObject;
		m_Itempos5 								= gameObject.transform.FindChild("m_uipos/AllItemPos/m_Itempos5").gameObject;
		m_Itempos6 								= gameObject.transform.FindChild("m_uipos/AllItemPos/m_Itempos6").gameObject;
	}

}

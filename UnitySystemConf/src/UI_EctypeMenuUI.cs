/*
 * Binds a menu panel: InitView resolves m_uipos and m_Panel, then four entries under
 * m_Panel/Buttonpos and an opener button under OpenStatus with its three sprites. m_Lead and
 * m_Task each get a background and a point sprite, m_HeroList gets only a point sprite, and m_bag
 * gets nothing beyond its GameObject. OpenStatus is a sibling of m_Panel, so deactivating m_Panel
 * hides the four entries but leaves the opener active.
 */
using UnityEngine;

public class UI_EctypeMenuUI : UIScriptInfo {
	
	
	
	public GameObject m_uipos									;
	public GameObject m_Panel 								;
	
	public GameObject m_Lead								;
	public UISprite m_Background_Lead						;
	public UISprite m_Sprite_LeadPoint 						;
	
	public GameObject m_HeroList							;
	public UISprite m_Sprite_HeroListPoint 					;
	
	public GameObject m_bag									;
	
	
	public GameObject m_Task								;
	public UISprite m_Background_Task						;
	public UISprite m_Sprite_TaskPoint 						;
	
	public GameObject m_Button_mainlistOpend 				;
	public UISprite m_Sprite_plus							;
	public UISprite m_Sprite_bgblack 						;
	public UISprite m_Sprite_mainlistRed 					;
	


	public override void InitView() {
		if(gameObject == null) { return; }
		m_uipos 								= gameObject.transform.FindChild("m_uipos").gameObject;
		m_Panel 								= gameObject.transform.FindChild("m_uipos/m_Panel").gameObject;
		m_Lead 									= gameObject.transform.FindChild("m_uipos/m_Panel/Buttonpos/m_Lead").gameObject;
		m_Background_Lead 						= gameObject.transform.FindChild("m_uipos/m_Panel/Buttonpos/m_Lead/m_Background_Lead").GetComponent<UISprite>();
		m_Sprite_LeadPoint 						= gameObject.transform.FindChild("m_uipos/m_Panel/Buttonpos/m_Lead/m_Sprite_LeadPoint").GetComponent<UISprite>();
		m_HeroList 								= gameObject.transform.FindChild("m_uipos/m_Panel/Buttonpos/m_HeroList").gameObject;
		m_Sprite_HeroListPoint 					= gameObject.transform.FindChild("m_uipos/m_Panel/Buttonpos/m_HeroList/m_Sprite_HeroListPoint").GetComponent<UISprite>();
		// Only the object itself is looked up for m_bag, so any marker or background it has cannot
		// be reached through this class.
		m_bag 									= gameObject.transform.FindChild("m_uipos/m_Panel/Buttonpos/m_bag").gameObject;
		m_Task 									= gameObject.transform.FindChild("m_uipos/m_Panel/Buttonpos/m_Task").gameObject;
		m_Background_Task 						= gameObject.transform.FindChild("m_uipos/m_Panel/Buttonpos/m_Task/m_Background_Task").GetComponent<UISprite>();
		m_Sprite_TaskPoint 						= gameObject.transform.FindChild("m_uipos/m_Panel/Buttonpos/m_Task/m_Sprite_TaskPoint").GetComponent<UISprite>();
		m_Button_mainlistOpend 					= gameObject.transform.FindChild("m_uipos/OpenStatus/m_Button_mainlistOpend").gameObject;
		m_Sprite_plus 							= gameObject.transform.FindChild("m_uipos/OpenStatus/m_Button_mainlistOpend/m_Sprite_plus").GetComponent<UISprite>();
		// This m_Sprite_bgblack is a child of the opener button, not a backdrop at the root, so it
		// moves and hides together with that button.
		m_Sprite_bgblack 						= gameObject.transform.FindChild("m_uipos/OpenStatus/m_Button_mainlistOpend/m_Sprite_bgblack").GetComponent<UISprite>();
		m_Sprite_mainlistRed 					= gameObject.transform.FindChild("m_uipos/OpenStatus/m_Button_mainlistOpend/m_Sprite_mainlistRed").GetComponent<UISprite>();
	}

}

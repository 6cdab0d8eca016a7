/*
 * Binds the widgets of a panel so other code can reach them through public fields. InitView looks
 * up each child by a slash-separated path under this object's transform. Widgets that are clicked
 * or positioned are stored as GameObjects, and widgets whose text or image changes are stored as
 * UILabel or UISprite components. Until InitView has run, the fields hold whatever was assigned
 * before, such as values set in the Unity inspector.
 */
using UnityEngine;

public class UI_CreatePlayerUI : UIScriptInfo {
	
	

	public GameObject m_Button_Close							;

	public GameObject m_uipos									;

	public GameObject m_Input_PlayerName 						;     // Input
	public UILabel m_Label_PlayerName							;

	public UILabel m_Label_InputNameBG2							;

	public GameObject m_Button_Random							;

	public GameObject m_Button_Confirm 							;
	public UISprite m_Background_Confirm						;
	public UILabel m_Label_Confirm								;

	public GameObject m_PlayerPos 								;

	public GameObject m_Button_Male								;
	public UISprite m_Sprite_SelectMale							;

	public GameObject m_Button_Female							;
	public UISprite m_Sprite_SelectFemale						;
	


	public override void InitView() {
		// Returns before any lookup when the host object reads as null, so every field keeps its
		// previous value instead of being overwritten.
		if(gameObject == null) { return; }
		// FindChild returns null when no child matches the path. Dereferencing that null, here or
		// in a GetComponent call below, throws and skips the remaining assignments.
		m_Button_Close 							= gameObject.transform.FindChild("m_Button_Close").gameObject;
		m_uipos 								= gameObject.transform.FindChild("m_uipos").gameObject;
		m_Input_PlayerName 						= gameObject.transform.FindChild("m_uipos/m_Input_PlayerName").gameObject;
		// If the child exists but has no UILabel, GetComponent yields null without throwing. A
		// wrong component type therefore shows up only when the field is first used.
		m_Label_PlayerName 						= gameObject.transform.FindChild("m_uipos/m_Input_PlayerName/m_Label_PlayerName").GetComponent<UILabel>();
		m_Label_InputNameBG2 					= gameObject.transform.FindChild("m_uipos/m_Label_InputNameBG2").GetComponent<UILabel>();
		m_Button_Random 						= gameObject.transform.FindChild("m_uipos/m_Button_Random").gameObject;
		m_Button_Confirm 						= gameObject.transform.FindChild("m_uipos/m_Button_Confirm").gameObject;
		m_Background_Confirm 					= gameObject.transform.FindChild("m_uipos/m_Button_Confirm/m_Background_Confirm").GetComponent<UISprite>();
		m_Label_Confirm 						= gameObject.transform.FindChild("m_uipos/m_Button_Confirm/m_Label_Confirm").GetComponent<UILabel>();
		m_PlayerPos 							= gameObject.transform.FindChild("m_PlayerPos").gameObject;
		m_Button_Male 							= gameObject.transform.FindChild("m_Button_Male").gameObject;
		m_Sprite_SelectMale 					= gameObject.transform.FindChild("m_Button_Male/m_Sprite_SelectMale").GetComponent<UISprite>();
		m_Button_Female 						= gameObject.transform.FindChild("m_Button_Female").gameObject;
		m_Sprite_SelectFemale 					= gameObject.transform.FindChild("m_Button_Female/m_Sprite_SelectFemale").GetComponent<UISprite>();
	}

}

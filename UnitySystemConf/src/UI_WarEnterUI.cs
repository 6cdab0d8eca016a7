/*
 * Resolves fixed paths under m_uipos and stores the nodes, or their UISprite components, in public
 * fields. The two choice slots sit four levels down, below the bottom-center anchor, choice box
 * and panel. The two full backgrounds hang directly off m_uipos.
 */
using UnityEngine;
using LitJson;

public class UI_WarEnterUI : UIScriptInfo
{
	public GameObject m_uipos;
	public GameObject m_TopTitle;
	public UISprite m_Sprite_TopBG;
	public GameObject m_Button_close;
	public GameObject m_Anchor_BottomCenter;
	public GameObject m_GameObject_bg1;
	public UISprite m_Sprite_bgc1;
	public UISprite m_Sprite_bgc2;
	public GameObject m_ChoiceBox;
	public GameObject m_Panel;
	public GameObject m_FirstChoicePos;
	public GameObject m_SecondChoicePos;
	public UISprite m_Sprite_bg;
	public UISprite m_Sprite_bgblack;
	
	public override void InitView()
	{
		if(gameObject == null)
		{
			// Returning here leaves all fields as they were; the lookups below all go through this
			// object's transform.
			return;
		}
		
		m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
		m_TopTitle = gameObject.transform.FindChild("m_uipos/m_TopTitle").gameObject;
		m_Sprite_TopBG = gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Sprite_TopBG").gameObject.GetComponent<UISprite>();
		m_Button_close = gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Button_close").gameObject;
		m_Anchor_BottomCenter = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter").gameObject;
		m_GameObject_bg1 = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_GameObject_bg1").gameObject;
		m_Sprite_bgc1 = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_GameObject_bg1/m_Sprite_bgc1").gameObject.GetComponent<UISprite>();
		m_Sprite_bgc2 = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_GameObject_bg1/m_Sprite_bgc2").gameObject.GetComponent<UISprite>();
		m_ChoiceBox = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_ChoiceBox").gameObject;
		m_Panel = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_ChoiceBox/m_Panel").gameObject;
		// m_FirstChoicePos and m_SecondChoicePos are plain GameObjects whose paths include every
		// ancestor up to m_uipos. Reparenting any of m_Anchor_BottomCenter, m_ChoiceBox or m_Panel
		// breaks both lookups.
		m_FirstChoicePos = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_ChoiceBox/m_Panel/m_FirstChoicePos").gameObject;
		m_SecondChoicePos = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_ChoiceBox/m_Panel/m_SecondChoicePos").gameObject;
		m_Sprite_bg = gameObject.transform.FindChild("m_uipos/m_Sprite_bg").gameObject.GetComponent<UISprite>();
		m_Sprite_bgblack = gameObject.transform.FindChild("m_uipos/m_Sprite_bgblack").gameObject.GetComponent<UISprite>();
	}
}

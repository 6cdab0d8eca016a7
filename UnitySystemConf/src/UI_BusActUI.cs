/*
 * Looks up the activity window's main nodes by paths from the root transform. These are the title
 * bar with its close button and background, the left anchor with its list panel, the frame
 * position and two background sprites. Nothing is assigned when the object is null.
 */
using UnityEngine;

public class UI_BusActUI : UIScriptInfo 
{
	public GameObject m_uipos;
	public GameObject m_TopTitle;
	public GameObject m_Button_close;
	public UISprite m_Sprite_TopBG;
	public GameObject m_Anchor_Left;
	public GameObject m_Panel_list;
	public GameObject m_FramePos;
	public UISprite m_Sprite_bgblack;
	public UISprite m_Sprite_bg;
	
	public override void InitView()
	{
		if(gameObject == null)
		{
			return;
		}
		
		m_uipos				= gameObject.transform.FindChild("m_uipos").gameObject;
		m_TopTitle			= gameObject.transform.FindChild("m_uipos/m_TopTitle").gameObject;
		m_Button_close			= gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Button_close").gameObject;
		m_Sprite_TopBG			= gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Sprite_TopBG").GetComponent<UISprite>();
		m_Anchor_Left			= gameObject.transform.FindChild("m_uipos/m_Anchor_Left").gameObject;
		// The path goes through GameObject_list, a node with no field of its own that must still
		// exist for this lookup to succeed.
		m_Panel_list			= gameObject.transform.FindChild("m_uipos/m_Anchor_Left/GameObject_list/m_Panel_list").gameObject;
		m_FramePos			= gameObject.transform.FindChild("m_uipos/m_FramePos").gameObject;
		m_Sprite_bgblack			= gameObject.transform.FindChild("m_uipos/m_Sprite_bgblack").GetComponent<UISprite>();
		m_Sprite_bg			= gameObject.transform.FindChild("m_uipos/m_Sprite_bg").GetComponent<UISprite>();
		
	}
		
}

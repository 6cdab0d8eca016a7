/*
 * Fills the share panel's fields from its prefab. InitView looks up the get and share buttons, the
 * item position and the got sprite under m_uipos, then the background sprite with its label and
 * sprites. It assigns nothing when the object is null.
 */
using UnityEngine;

public class UI_BusActShareUI : UIScriptInfo 
{
	public GameObject m_uipos;
	public GameObject m_Button_Get;
	public GameObject m_Button_Share;
	public GameObject m_GetItem_Pos;
	public UISprite m_Sprite_Got;
	public UISprite m_Sprite_bg;
	public UILabel m_Label_bg1;
	public UISprite m_Sprite_bg2;
	public UISprite m_Sprite_bg4;
	
	public override void InitView()
	{
		if(gameObject == null)
		{
			return;
		}
		
		m_uipos				= gameObject.transform.FindChild("m_uipos").gameObject;
		m_Button_Get			= gameObject.transform.FindChild("m_uipos/m_Button_Get").gameObject;
		m_Button_Share			= gameObject.transform.FindChild("m_uipos/m_Button_Share").gameObject;
		m_GetItem_Pos			= gameObject.transform.FindChild("m_uipos/m_GetItem_Pos").gameObject;
		m_Sprite_Got			= gameObject.transform.FindChild("m_uipos/m_Sprite_Got").GetComponent<UISprite>();
		// The background hangs directly off the root, beside m_uipos rather than under it, and its
		// label and two sprites are its children.
		m_Sprite_bg			= gameObject.transform.FindChild("m_Sprite_bg").GetComponent<UISprite>();
		m_Label_bg1			= gameObject.transform.FindChild("m_Sprite_bg/m_Label_bg1").GetComponent<UILabel>();
		m_Sprite_bg2			= gameObject.transform.FindChild("m_Sprite_bg/m_Sprite_bg2").GetComponent<UISprite>();
		m_Sprite_bg4			= gameObject.transform.FindChild("m_Sprite_bg/m_Sprite_bg4").GetComponent<UISprite>();
		
	}
		
}

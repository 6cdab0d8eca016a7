/*
 * Fills the fields of a single VIP gift view. Under m_uipos it looks up the VIP number label, the
 * VIP button, and the reward box with its inner panel. At the root it looks up the background
 * sprite with its label and three sprites. InitView assigns nothing when the object is null.
 */
using UnityEngine;

public class UI_BusActVIPSingleGiftUI : UIScriptInfo 
{
	public GameObject m_uipos;
	public UILabel m_Label_Vipnum;
	public GameObject m_Button_vip;
	public GameObject m_RewardBox;
	public GameObject m_Panel;
	public UISprite m_Sprite_bg;
	public UILabel m_Label_bg1;
	public UISprite m_Sprite_bg2;
	public UISprite m_Sprite_bg4;
	public UISprite m_Sprite_bgblack;
	
	public override void InitView()
	{
		if(gameObject == null)
		{
			return;
		}
		
		m_uipos				= gameObject.transform.FindChild("m_uipos").gameObject;
		m_Label_Vipnum			= gameObject.transform.FindChild("m_uipos/m_Label_Vipnum").GetComponent<UILabel>();
		m_Button_vip			= gameObject.transform.FindChild("m_uipos/m_Button_vip").gameObject;
		m_RewardBox			= gameObject.transform.FindChild("m_uipos/m_RewardBox").gameObject;
		// The panel is found by its full path through m_RewardBox, not from the field assigned on
		// the line above.
		m_Panel			= gameObject.transform.FindChild("m_uipos/m_RewardBox/m_Panel").gameObject;
		// The background group hangs off the root, so its paths do not start with m_uipos.
		m_Sprite_bg			= gameObject.transform.FindChild("m_Sprite_bg").GetComponent<UISprite>();
		m_Label_bg1			= gameObject.transform.FindChild("m_Sprite_bg/m_Label_bg1").GetComponent<UILabel>();
		m_Sprite_bg2			= gameObject.transform.FindChild("m_Sprite_bg/m_Sprite_bg2").GetComponent<UISprite>();
		m_Sprite_bg4			= gameObject.transform.FindChild("m_Sprite_bg/m_Sprite_bg4").GetComponent<UISprite>();
		m_Sprite_bgblack			= gameObject.transform.FindChild("m_Sprite_bg/m_Sprite_bgblack").GetComponent<UISprite>();
		
	}
		
}

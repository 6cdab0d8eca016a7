/*
 * Stores a backdrop, background sprites, a close button, two list roots, a selection sprite and a
 * scroll bar in public fields. Only m_Sprite_bgblack hangs off the root; the rest are found under
 * View.
 */
using UnityEngine;
using LitJson;

public class UI_heroAddExpUI : UIScriptInfo
{
	public UISprite m_Sprite_bgblack;
	public UISprite m_Sprite_bg1;
	public UISprite m_Sprite_bg2;
	public UISprite m_Sprite_bg4;
	public GameObject m_CloseButton;
	public GameObject m_heroList;
	public GameObject m_ItemList;
	public UISprite m_Sprite_Select;
	public GameObject m_Scroll_Bar_hero;
	
	public override void InitView()
	{
		if(gameObject == null)
		{
			return;
		}
		
		m_Sprite_bgblack = gameObject.transform.FindChild("m_Sprite_bgblack").gameObject.GetComponent<UISprite>();
		// The three background sprites share the BG0 holder, which has no field of its own.
		m_Sprite_bg1 = gameObject.transform.FindChild("View/BG0/m_Sprite_bg1").gameObject.GetComponent<UISprite>();
		m_Sprite_bg2 = gameObject.transform.FindChild("View/BG0/m_Sprite_bg2").gameObject.GetComponent<UISprite>();
		m_Sprite_bg4 = gameObject.transform.FindChild("View/BG0/m_Sprite_bg4").gameObject.GetComponent<UISprite>();
		m_CloseButton = gameObject.transform.FindChild("View/m_CloseButton").gameObject;
		m_heroList = gameObject.transform.FindChild("View/m_heroList").gameObject;
		m_ItemList = gameObject.transform.FindChild("View/m_ItemList").gameObject;
		// m_Sprite_Select is a child of m_ItemList, so its path changes if that list is moved or
		// renamed.
		m_Sprite_Select = gameObject.transform.FindChild("View/m_ItemList/m_Sprite_Select").gameObject.GetComponent<UISprite>();
		m_Scroll_Bar_hero = gameObject.transform.FindChild("View/m_Scroll_Bar_hero").gameObject;
	}
}

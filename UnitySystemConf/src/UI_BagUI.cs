/*
 * Binds a UIScriptInfo view to its prefab by caching eleven nodes found from the root transform in
 * InitView, with m_TopTitle, m_Panel_Bag, m_itemInfoPos and the two background sprites as direct
 * children of the root. A missing path makes its lookup throw and leaves the later fields unset.
 */
using UnityEngine;
public class UI_BagUI : UIScriptInfo {
	public GameObject m_TopTitle;
	public GameObject m_Close_Bag;
	public UISprite m_Sprite_TopBG;
	public GameObject m_Panel_Bag;
	public GameObject m_buttons_Bag;
	public GameObject m_ScrollView;
	public GameObject m_icons;
	public GameObject m_ScrollBar;
	public GameObject m_itemInfoPos;
	public UISprite m_Sprite_bg;
	public UISprite m_Sprite_bgblack;
	public override void InitView(){
		if(null == gameObject)
			return;
		m_TopTitle = gameObject.transform.FindChild("m_TopTitle").gameObject;
		m_Close_Bag = gameObject.transform.FindChild("m_TopTitle/m_Close_Bag").gameObject;
		m_Sprite_TopBG = gameObject.transform.FindChild("m_TopTitle/m_Sprite_TopBG").GetComponent<UISprite>();
		m_Panel_Bag = gameObject.transform.FindChild("m_Panel_Bag").gameObject;
		m_buttons_Bag = gameObject.transform.FindChild("m_Panel_Bag/m_buttons_Bag").gameObject;
		m_ScrollView = gameObject.transform.FindChild("m_Panel_Bag/knapView/m_ScrollView").gameObject;
		// m_icons sits under a node named UIWrapContent inside the scroll view; the intermediate
		// nodes are not cached but must keep these names for the lookup to succeed.
		m_icons = gameObject.transform.FindChild("m_Panel_Bag/knapView/m_ScrollView/UIWrapContent/iconsPos/m_icons").gameObject;
		m_ScrollBar = gameObject.transform.FindChild("m_Panel_Bag/knapView/m_ScrollBar").gameObject;
		m_itemInfoPos = gameObject.transform.FindChild("m_itemInfoPos").gameObject;
		m_Sprite_bg = gameObject.transform.FindChild("m_Sprite_bg").GetComponent<UISprite>();
		m_Sprite_bgblack = gameObject.transform.FindChild("m_Sprite_bgblack").GetComponent<UISprite>();
	}
}

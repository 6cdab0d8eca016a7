/*
 * Binds a UIScriptInfo view to its prefab: InitView resolves twenty-one named nodes, m_uipos and
 * those beneath it, and caches each as a GameObject, UISprite or UILabel in a public field.
 * Lookups run in declaration order, and a missing path makes that lookup throw, leaving every
 * later field unset.
 */
using UnityEngine;
public class UI_AnduyaBoxUI : UIScriptInfo {
	public GameObject m_uipos;
	public GameObject m_Box;
	public UISprite m_Sprite_box;
	public UILabel m_Label_boxnum;
	public GameObject m_ScrollBar;
	public GameObject m_GameObject_ButtonList;
	public GameObject m_Button_OpenBox;
	public GameObject m_Button_OpenAllBox;
	public GameObject m_GameObject_ItemDec;
	public GameObject m_DecList;
	public GameObject m_GameObject_GetItemShow;
	public UILabel m_Label_ItemDec1;
	public GameObject m_GetItemPos;
	public GameObject m_GetItemEffPos;
	public UILabel m_Label_Luck;
    public UISprite m_Sprite_bgblack;
	public GameObject m_Button_close;
	public UILabel m_Label_TltleName;
	public GameObject m_GameObject_showitem;
	public GameObject m_GameObject_showpos1;
	public GameObject m_GameObject_showpos2;
	/// <summary>
	/// Must run before any field is read; running it again reassigns each reference from the
	/// current hierarchy.
	/// </summary>
	public override void InitView(){
		// Without a root object the method returns and every field keeps its previous value.
		if(null == gameObject)
			return;
		m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
		m_Box = gameObject.transform.FindChild("m_uipos/m_Box").gameObject;
		m_Sprite_box = gameObject.transform.FindChild("m_uipos/m_Box/m_Sprite_box").GetComponent<UISprite>();
		m_Label_boxnum = gameObject.transform.FindChild("m_uipos/m_Box/m_Label_boxnum").GetComponent<UILabel>();
		m_ScrollBar = gameObject.transform.FindChild("m_uipos/m_ScrollBar").gameObject;
		m_GameObject_ButtonList = gameObject.transform.FindChild("m_uipos/m_GameObject_ButtonList").gameObject;
		m_Button_OpenBox = gameObject.transform.FindChild("m_uipos/m_GameObject_ButtonList/m_Button_OpenBox").gameObject;
		m_Button_OpenAllBox = gameObject.transform.FindChild("m_uipos/m_GameObject_ButtonList/m_Button_OpenAllBox").gameObject;
		m_GameObject_ItemDec = gameObject.transform.FindChild("m_uipos/m_GameObject_ItemDec").gameObject;
		m_DecList = gameObject.transform.FindChild("m_uipos/m_GameObject_ItemDec/m_DecList").gameObject;
		// m_GameObject_GetItemShow and the four nodes after it are all nested under m_DecList, so
		// they share its transform and active state.
		m_GameObject_GetItemShow = gameObject.transform.FindChild("m_uipos/m_GameObject_ItemDec/m_DecList/m_GameObject_GetItemShow").gameObject;
		m_Label_ItemDec1 = gameObject.transform.FindChild("m_uipos/m_GameObject_ItemDec/m_DecList/m_GameObject_GetItemShow/m_Label_ItemDec1").GetComponent<UILabel>();
		m_GetItemPos = gameObject.transform.FindChild("m_uipos/m_GameObject_ItemDec/m_DecList/m_GameObject_GetItemShow/m_GetItemPos").gameObject;
		m_GetItemEffPos = gameObject.transform.FindChild("m_uipos/m_GameObject_ItemDec/m_DecList/m_GameObject_GetItemShow/m_GetItemEffPos").gameObject;
		m_Label_Luck = gameObject.transform.FindChild("m_uipos/m_GameObject_ItemDec/m_DecList/m_GameObject_GetItemShow/m_Label_Luck").GetComponent<UILabel>();
		// GameObject_bgm is only a path segment; the cached field is the UISprite on its child.
		m_Sprite_bgblack = gameObject.transform.FindChild("m_uipos/GameObject_bgm/m_Sprite_bgblack").GetComponent<UISprite>();
		m_Button_close = gameObject.transform.FindChild("m_uipos/m_Button_close").gameObject;
		m_Label_TltleName = gameObject.transform.FindChild("m_uipos/m_Label_TltleName").GetComponent<UILabel>();
		m_GameObject_showitem = gameObject.transform.FindChild("m_uipos/m_GameObject_showitem").gameObject;
		// The two show positions are children of m_GameObject_showitem, so their coordinates are
		// local to it.
		m_GameObject_showpos1 = gameObject.transform.FindChild("m_uipos/m_GameObject_showitem/m_GameObject_showpos1").gameObject;
		m_GameObject_showpos2 = gameObject.transform.FindChild("m_uipos/m_GameObject_showitem/m_GameObject_showpos2").gameObject;
	}
}

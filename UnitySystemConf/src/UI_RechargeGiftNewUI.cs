/*
 * Caches references to the NGUI widgets of one UI prefab instance. InitView looks up fixed child
 * paths under this object's transform and stores each found GameObject, UILabel or UISprite in a
 * public field for other code to use.
 */
using UnityEngine;

public class UI_RechargeGiftNewUI : UIScriptInfo
{
	public GameObject m_uipos;
	public GameObject m_TopTitle;
	public UILabel m_Label_TopTitle;
	public UISprite m_Sprite_TopBG;
	public GameObject m_CloseButton;
	public GameObject m_GameObject_Bg;
	public UISprite m_Sprite_Bg6;
	public GameObject m_GameObject_ItemList;
	public GameObject m_ItemList;
	public UISprite m_Sprite_DragBg;
	public override void InitView()
	{
		// Unity's overloaded == also treats a destroyed object as null, so a torn-down view leaves
		// every field unchanged.
		if (this.gameObject == null)
		{
			return;
		}
		// Paths are relative to this object. A missing child makes FindChild return null, and the
		// chained access then throws, which leaves later fields unassigned.
		m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
		m_TopTitle = this.gameObject.transform.FindChild("m_uipos/m_TopTitle").gameObject;
		m_Label_TopTitle = this.gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Label_TopTitle").GetComponent<UILabel>();
		m_Sprite_TopBG = this.gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Sprite_TopBG").GetComponent<UISprite>();
		m_CloseButton = this.gameObject.transform.FindChild("m_uipos/m_TopTitle/m_CloseButton").gameObject;
		m_GameObject_Bg = this.gameObject.transform.FindChild("m_uipos/m_GameObject_Bg").gameObject;
		m_Sprite_Bg6 = this.gameObject.transform.FindChild("m_uipos/m_GameObject_Bg/m_Sprite_Bg6").GetComponent<UISprite>();
		m_GameObject_ItemList = this.gameObject.transform.FindChild("m_uipos/m_GameObject_ItemList").gameObject;
		m_ItemList = this.gameObject.transform.FindChild("m_uipos/m_GameObject_ItemList/m_ItemList").gameObject;
		m_Sprite_DragBg = this.gameObject.transform.FindChild("m_uipos/m_GameObject_ItemList/m_Sprite_DragBg").GetComponent<UISprite>();
	}
}

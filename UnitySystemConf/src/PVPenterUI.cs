/*
 * Caches references to the widgets of a prefab whose root is this.gameObject, so other code can
 * use them without searching the hierarchy again. InitView resolves each public field by a
 * slash-separated path from that root. GameObject fields take the found node itself, while
 * UISprite and UILabel fields take that node's component. Each lookup starts again at the root, so
 * the assignments do not depend on one another's order, but every path must match the prefab's
 * child names exactly.
 */
using UnityEngine;

public class PVPenterUI : UIScriptInfo
{
	public GameObject m_uipos;
	public GameObject m_TopTitle;
	public GameObject m_Button_close;
	public UISprite m_Sprite_topbg;
	public GameObject m_Anchor_BottomCenter;
	public GameObject m_GameObject_bg1;
	public UISprite m_Sprite_bgc1;
	public UISprite m_Sprite_bgc2;
	public GameObject m_GameObject_Title;
	public UISprite m_Sprite_Title1;
	public UILabel m_Label_Title1;
	public UISprite m_Sprite_Title2;
	public UILabel m_Label_Title2;
	public UISprite m_Sprite_Title3;
	public GameObject m_ChoiceBox;
	public GameObject m_sPanel;
	public UISprite m_Sprite_bg;
	public UISprite m_Sprite_bgblack;

	public override void InitView()
	{
		// With no gameObject there is no hierarchy to search, so every field keeps whatever it
		// held before the call.
		if (this.gameObject == null)
		{
			return;
		}
		// FindChild returns null when a path does not match, and reading .gameObject or calling
		// GetComponent on that null throws. That stops the method and leaves the fields after that
		// point unassigned, so renaming a node in the prefab means editing every path that passes
		// through it.
		this.m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
		this.m_TopTitle = this.gameObject.transform.FindChild("m_uipos/m_TopTitle").gameObject;
		this.m_Button_close = this.gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Button_close").gameObject;
		this.m_Sprite_topbg = this.gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Sprite_topbg").GetComponent<UISprite>();
		this.m_Anchor_BottomCenter = this.gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter").gameObject;
		this.m_GameObject_bg1 = this.gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_GameObject_bg1").gameObject;
		this.m_Sprite_bgc1 = this.gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_GameObject_bg1/m_Sprite_bgc1").GetComponent<UISprite>();
		this.m_Sprite_bgc2 = this.gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_GameObject_bg1/m_Sprite_bgc2").GetComponent<UISprite>();
		this.m_GameObject_Title = this.gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_GameObject_Title").gameObject;
		this.m_Sprite_Title1 = this.gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_GameObject_Title/GameObject_Title1/m_Sprite_Title1").GetComponent<UISprite>();
		this.m_Label_Title1 = this.gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_GameObject_Title/GameObject_Title1/m_Label_Title1").GetComponent<UILabel>();
		this.m_Sprite_Title2 = this.gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_GameObject_Title/GameObject_Title2/m_Sprite_Title2").GetComponent<UISprite>();
		this.m_Label_Title2 = this.gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_GameObject_Title/GameObject_Title2/m_Label_Title2").GetComponent<UILabel>();
		this.m_Sprite_Title3 = this.gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_GameObject_Title/GameObject_Title3/m_Sprite_Title3").GetComponent<UISprite>();
		this.m_ChoiceBox = this.gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_ChoiceBox").gameObject;
		this.m_sPanel = this.gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_ChoiceBox/m_sPanel").gameObject;
		this.m_Sprite_bg = this.gameObject.transform.FindChild("m_uipos/m_Sprite_bg").GetComponent<UISprite>();
		this.m_Sprite_bgblack = this.gameObject.transform.FindChild("m_uipos/m_Sprite_bgblack").GetComponent<UISprite>();
	}
}

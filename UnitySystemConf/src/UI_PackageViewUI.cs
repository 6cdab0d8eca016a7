/*
 * Fills public fields with references to the widgets of one panel: InitView resolves fixed
 * slash-separated paths under this object's transform, and other code reads the fields afterwards.
 * Each path starts at the root, so the lines can be reordered, but renaming a node breaks every
 * path through it. A path that finds nothing throws once .gameObject or GetComponent is read from
 * the null result.
 */
using UnityEngine;
public class UI_PackageViewUI : UIScriptInfo
{
	 public GameObject m_uipos;//UI坐标系
	 public GameObject m_GameObject_GetItem;
	 public GameObject m_GameObject_ItemPos;
	 public GameObject m_Button_Close;
	 public GameObject m_Button_Confirm;
	 public UISprite m_Background_Confirm;
	 public UILabel m_Label_Confirm;
	 public UISprite m_Sprite_title;
	 public UISprite m_Sprite_bgblack;
	 public UILabel m_Label_Title;
public override void InitView ()
	{
		// With no gameObject it returns at once, and every field keeps the value it had.
		if (this.gameObject == null) return;
		m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
		m_GameObject_GetItem = this.gameObject.transform.FindChild("m_uipos/m_GameObject_GetItem").gameObject;
		m_GameObject_ItemPos = this.gameObject.transform.FindChild("m_uipos/m_GameObject_GetItem/m_GameObject_ItemPos").gameObject;
		m_Button_Close = this.gameObject.transform.FindChild("m_uipos/m_Button_Close").gameObject;
		m_Button_Confirm = this.gameObject.transform.FindChild("m_uipos/m_Button_Confirm").gameObject;
		m_Background_Confirm = this.gameObject.transform.FindChild("m_uipos/m_Button_Confirm/m_Background_Confirm").GetComponent<UISprite>();
		m_Label_Confirm = this.gameObject.transform.FindChild("m_uipos/m_Button_Confirm/m_Label_Confirm").GetComponent<UILabel>();
		// These three sit under GameObject_bgm, a sibling of m_uipos, so hiding m_uipos does not
		// hide them.
		m_Sprite_title = this.gameObject.transform.FindChild("GameObject_bgm/m_Sprite_title").GetComponent<UISprite>();
		m_Sprite_bgblack = this.gameObject.transform.FindChild("GameObject_bgm/m_Sprite_bgblack").GetComponent<UISprite>();
		m_Label_Title = this.gameObject.transform.FindChild("GameObject_bgm/m_Label_Title").GetComponent<UILabel>();
	}
}

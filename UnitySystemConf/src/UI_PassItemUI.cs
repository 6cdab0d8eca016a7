/*
 * Looks up six widgets, each a direct child of m_uipos, and stores them in public fields when
 * InitView runs, resolving every path from this object's root.
 */
using UnityEngine;
public class UI_PassItemUI : UIScriptInfo
{
	 public GameObject m_uipos;//UI坐标系
	 public UISprite m_Sprite_EctypeHead;
	 public UISprite m_Sprite_lock;
	 public UISprite m_Sprite_EctypeOn;
	 public UISprite m_Sprite_EctypeBG;
	 public UISprite m_Sprite_Finish;
	 public UILabel m_Title;
public override void InitView ()
	{
		// Returns before any lookup when there is no gameObject, so the fields stay as they were.
		if (this.gameObject == null) return;
		m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
		// GetComponent gives null when a node has no UISprite, so the failure only shows when the
		// field is used.
		m_Sprite_EctypeHead = this.gameObject.transform.FindChild("m_uipos/m_Sprite_EctypeHead").GetComponent<UISprite>();
		m_Sprite_lock = this.gameObject.transform.FindChild("m_uipos/m_Sprite_lock").GetComponent<UISprite>();
		m_Sprite_EctypeOn = this.gameObject.transform.FindChild("m_uipos/m_Sprite_EctypeOn").GetComponent<UISprite>();
		m_Sprite_EctypeBG = this.gameObject.transform.FindChild("m_uipos/m_Sprite_EctypeBG").GetComponent<UISprite>();
		m_Sprite_Finish = this.gameObject.transform.FindChild("m_uipos/m_Sprite_Finish").GetComponent<UISprite>();
		m_Title = this.gameObject.transform.FindChild("m_uipos/m_Title").GetComponent<UILabel>();
	}
}

/*
 * InitView caches a suit entry's nodes under m_uipos using FindChild paths from the root. These
 * are a background sprite with icon, quality, name and count children, and a selection group,
 * m_SuitBeSel, with two labels and a sprite. A null root gameObject skips every lookup and leaves
 * the fields as they were.
 */
using UnityEngine;

public class UI_SuitInfoUI : UIScriptInfo
{
	public GameObject m_uipos;
	public UISprite m_Sprite_CurSuitBG;
	public UISprite m_Sprite_CurSuitIcon;
	public UISprite m_Sprite_CurSuitQuality;
	public UILabel m_Label_CurSuitName;
	public UILabel m_Label_SuitUpItemNum;
	public UISprite m_Sprite_SuitUpItemQuality;
	public UISprite m_Sprite_SuitUpItemIcon;
	public UISprite m_Sprite_SuitFullMark;
	/// <summary>
	/// Holds a UILabel, not a UISprite: InitView fetches it with GetComponent&lt;UILabel&gt;, so
	/// the node at that path must carry a UILabel component or the field ends up null.
	/// </summary>
	public UILabel m_Sprite_CurSuitHad;
	public GameObject m_SuitBeSel;
	public UILabel m_Label_CurSuitDetailText;
	public UILabel m_Label_CurSuitDetailPro;
	public UISprite m_Sprite_BeSelected;

	public override void InitView()
	{
		if (gameObject == null)
		{
			return;
		}

		m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
		m_Sprite_CurSuitBG = gameObject.transform.FindChild("m_uipos/m_Sprite_CurSuitBG").GetComponent<UISprite>();
		m_Sprite_CurSuitIcon = gameObject.transform.FindChild("m_uipos/m_Sprite_CurSuitBG/m_Sprite_CurSuitIcon").GetComponent<UISprite>();
		m_Sprite_CurSuitQuality = gameObject.transform.FindChild("m_uipos/m_Sprite_CurSuitBG/m_Sprite_CurSuitQuality").GetComponent<UISprite>();
		m_Label_CurSuitName = gameObject.transform.FindChild("m_uipos/m_Sprite_CurSuitBG/m_Label_CurSuitName").GetComponent<UILabel>();
		m_Label_SuitUpItemNum = gameObject.transform.FindChild("m_uipos/m_Sprite_CurSuitBG/m_Label_SuitUpItemNum").GetComponent<UILabel>();
		// These three sprites are children of the m_Label_SuitUpItemNum node rather than of the
		// background, so their paths run through that label.
		m_Sprite_SuitUpItemQuality = gameObject.transform.FindChild("m_uipos/m_Sprite_CurSuitBG/m_Label_SuitUpItemNum/m_Sprite_SuitUpItemQuality").GetComponent<UISprite>();
		m_Sprite_SuitUpItemIcon = gameObject.transform.FindChild("m_uipos/m_Sprite_CurSuitBG/m_Label_SuitUpItemNum/m_Sprite_SuitUpItemIcon").GetComponent<UISprite>();
		m_Sprite_SuitFullMark = gameObject.transform.FindChild("m_uipos/m_Sprite_CurSuitBG/m_Label_SuitUpItemNum/m_Sprite_SuitFullMark").GetComponent<UISprite>();
		m_Sprite_CurSuitHad = gameObject.transform.FindChild("m_uipos/m_Sprite_CurSuitBG/m_Sprite_CurSuitHad").GetComponent<UILabel>();
		m_SuitBeSel = gameObject.transform.FindChild("m_uipos/m_SuitBeSel").gameObject;
		m_Label_CurSuitDetailText = gameObject.transform.FindChild("m_uipos/m_SuitBeSel/m_Label_CurSuitDetailText").GetComponent<UILabel>();
		m_Label_CurSuitDetailPro = gameObject.transform.FindChild("m_uipos/m_SuitBeSel/m_Label_CurSuitDetailPro").GetComponent<UILabel>();
		m_Sprite_BeSelected = gameObject.transform.FindChild("m_uipos/m_SuitBeSel/m_Sprite_BeSelected").GetComponent<UISprite>();
	}
}

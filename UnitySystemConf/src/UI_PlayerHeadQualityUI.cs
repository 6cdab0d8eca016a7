/*
 * Binds three direct children of its own UI object (a text label, a button node and a sprite) to
 * fields when InitView runs, and returns early if gameObject is null.
 */
using UnityEngine;

public class UI_PlayerHeadQualityUI : UIScriptInfo
{
	public UILabel m_Label_Qualitydoc;
	public GameObject m_Button_QualityWide;
	public UISprite m_Sprite_QualityWide;
	
	public override void InitView()
	{
		if(null == gameObject)
		{
			return;
		}
		
		m_Label_Qualitydoc = gameObject.transform.FindChild("m_Label_Qualitydoc").GetComponent<UILabel>();
		m_Button_QualityWide = gameObject.transform.FindChild("m_Button_QualityWide").gameObject;
		m_Sprite_QualityWide = gameObject.transform.FindChild("m_Sprite_QualityWide").GetComponent<UISprite>();
	}
}

/*
 * Stores an experience slider, its foreground sprite and a set of head sprites and labels in
 * public fields. All are found as direct children of this object except the foreground, which sits
 * under m_EXP.
 */
using UnityEngine;
using LitJson;

public class UI_heroAddExpHeadUI : UIScriptInfo
{
	public UISlider m_EXP;
	public UISprite m_Foreground;
	public UISprite m_Sprite_Select;
	public UISprite m_Sprite_quality;
	public UISprite m_Hero_HeadIcon;
	public UILabel m_Label_lv;
	public UISprite m_Sprite_maxlv;
	public UISprite m_Sprite_StarLv;
	public UILabel m_Label_HeroName;
	public UISprite m_Sprite_HeroKind;
	
	public override void InitView()
	{
		if(gameObject == null)
		{
			return;
		}
		
		// m_EXP is fetched as a UISlider. If the node lacks that component the field is null,
		// while a missing node throws here and stops every lookup after it.
		m_EXP = gameObject.transform.FindChild("m_EXP").gameObject.GetComponent<UISlider>();
		m_Foreground = gameObject.transform.FindChild("m_EXP/m_Foreground").gameObject.GetComponent<UISprite>();
		m_Sprite_Select = gameObject.transform.FindChild("m_Sprite_Select").gameObject.GetComponent<UISprite>();
		m_Sprite_quality = gameObject.transform.FindChild("m_Sprite_quality").gameObject.GetComponent<UISprite>();
		m_Hero_HeadIcon = gameObject.transform.FindChild("m_Hero_HeadIcon").gameObject.GetComponent<UISprite>();
		m_Label_lv = gameObject.transform.FindChild("m_Label_lv").gameObject.GetComponent<UILabel>();
		m_Sprite_maxlv = gameObject.transform.FindChild("m_Sprite_maxlv").gameObject.GetComponent<UISprite>();
		m_Sprite_StarLv = gameObject.transform.FindChild("m_Sprite_StarLv").gameObject.GetComponent<UISprite>();
		m_Label_HeroName = gameObject.transform.FindChild("m_Label_HeroName").gameObject.GetComponent<UILabel>();
		m_Sprite_HeroKind = gameObject.transform.FindChild("m_Sprite_HeroKind").gameObject.GetComponent<UISprite>();
	}
}

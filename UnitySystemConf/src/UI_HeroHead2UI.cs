/*
 * Binds the child nodes of a small widget to public fields in one pass over fixed paths. InitView,
 * the UIScriptInfo override, resolves each path from the inherited gameObject's transform and
 * keeps its UISlider, UISprite or UILabel component. Every field here is a component, and all but
 * three nodes sit directly under the root.
 */
using UnityEngine;



public class UI_HeroHead2UI:UIScriptInfo
{
	public UISlider m_HP;
	public UISprite m_Foreground;
	public UISprite m_Sprite_quality;
	public UISprite m_Hero_HeadIcon;
	public UISprite m_heroskilltype;
	public UILabel m_Label_PowerSkillInfoText;
	public UILabel m_Label_lv;
	public UISprite m_Sprite_lvbg;
	public UISprite m_Sprite_StarLv;
	public UISprite m_Sprite_HeroOc;
	public UISprite m_Sprite_LvS;
	public UISprite m_Sprite_LvMain;
	public UILabel m_Label_HeroPower1;
	public UISprite m_Sprite_Leader;
	public UISprite m_Sprite_Vip;
	public UISlider m_HPv;
	public UILabel m_Label_Jingqingqidai;
	
	public override void InitView()
	{
		// Returns early with no field assigned when the inherited gameObject is null.
		if(gameObject==null)
		{
			return;
		}
		
		// A missing node makes FindChild return null and the .gameObject access throw, which stops
		// InitView and leaves this and the remaining fields unassigned.
		m_HP = this.gameObject.transform.FindChild("m_HP").gameObject.GetComponent<UISlider>();
		
		// The foreground sprite is a child of the m_HP node, so its lookup uses the two-part path.
		m_Foreground = this.gameObject.transform.FindChild("m_HP/m_Foreground").gameObject.GetComponent<UISprite>();
		
		m_Sprite_quality = this.gameObject.transform.FindChild("m_Sprite_quality").gameObject.GetComponent<UISprite>();
		
		m_Hero_HeadIcon = this.gameObject.transform.FindChild("m_Hero_HeadIcon").gameObject.GetComponent<UISprite>();
		
		m_heroskilltype = this.gameObject.transform.FindChild("m_heroskilltype").gameObject.GetComponent<UISprite>();
		
		m_Label_PowerSkillInfoText = this.gameObject.transform.FindChild("m_heroskilltype/m_Label_PowerSkillInfoText").gameObject.GetComponent<UILabel>();
		
		m_Label_lv = this.gameObject.transform.FindChild("m_Label_lv").gameObject.GetComponent<UILabel>();
		
		m_Sprite_lvbg = this.gameObject.transform.FindChild("m_Sprite_lvbg").gameObject.GetComponent<UISprite>();
		
		m_Sprite_StarLv = this.gameObject.transform.FindChild("m_Sprite_StarLv").gameObject.GetComponent<UISprite>();
		
		m_Sprite_HeroOc = this.gameObject.transform.FindChild("m_Sprite_HeroOc").gameObject.GetComponent<UISprite>();
		
		m_Sprite_LvS = this.gameObject.transform.FindChild("m_Sprite_LvS").gameObject.GetComponent<UISprite>();
		
		m_Sprite_LvMain = this.gameObject.transform.FindChild("m_Sprite_LvMain").gameObject.GetComponent<UISprite>();
		
		// The parent node HeroPower has no field of its own, but it is still part of the path, so
		// renaming it breaks this lookup.
		m_Label_HeroPower1 = this.gameObject.transform.FindChild("HeroPower/m_Label_HeroPower1").gameObject.GetComponent<UILabel>();
		
		m_Sprite_Leader = this.gameObject.transform.FindChild("m_Sprite_Leader").gameObject.GetComponent<UISprite>();
		
		m_Sprite_Vip = this.gameObject.transform.FindChild("m_Sprite_Vip").gameObject.GetComponent<UISprite>();
		
		// A second slider, found at the root beside m_HP rather than inside it.
		m_HPv = this.gameObject.transform.FindChild("m_HPv").gameObject.GetComponent<UISlider>();
		
		m_Label_Jingqingqidai = this.gameObject.transform.FindChild("m_Label_Jingqingqidai").gameObject.GetComponent<UILabel>();
		
	}
}

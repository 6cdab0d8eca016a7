/*
 * Looks up named nodes of a panel's UI hierarchy by fixed path and stores them in public fields,
 * so code holding this object can use them without searching. InitView, overriding the
 * UIScriptInfo hook, does all the work. After checking the inherited gameObject, it resolves each
 * path from that object's transform and keeps either the GameObject itself or its UISprite or
 * UILabel component. Every path starts at the m_uipos node, so the fields mirror that subtree: a
 * background with seven line sprites, an effect group with three light sprites, a title group with
 * three labels, an info group, two buttons and a nested rate badge.
 */
using UnityEngine;



public class UI_HeroGetUI:UIScriptInfo
{
	/// <summary>
	/// Parent of every other node found below. No later lookup reads this field; each one searches
	/// again from gameObject's transform with the full path.
	/// </summary>
	public GameObject m_uipos;
	public GameObject m_GameObject_Bg;
	public UISprite m_Sprite_Line1;
	public UISprite m_Sprite_Line2;
	public UISprite m_Sprite_Line3;
	public UISprite m_Sprite_Line4;
	public UISprite m_Sprite_Line5;
	public UISprite m_Sprite_Line6;
	public UISprite m_Sprite_Line7;
	public GameObject m_GameObject_HeroPos;
	public GameObject m_GameObject_Effect;
	public UISprite m_Sprite_light1;
	public UISprite m_Sprite_light2;
	public UISprite m_Sprite_light3;
	public GameObject m_GameObject_Title;
	public UILabel m_Label_Title1;
	public UILabel m_Label_Title2;
	public UILabel m_Label_HeroName;
	public GameObject m_Button_Close;
	public GameObject m_GameObject_BgRing;
	public UILabel m_Label_changesoultip;
	public GameObject m_GameObject_heroinfo;
	public UILabel m_Label_heroinfo;
	public UILabel m_Label_heroNameinfo;
	public UISprite m_BlackAlpha;
	public UILabel m_Label_RotateModel;
	public UISprite m_Sprite_Bg;
	public GameObject m_Button_Share;
	public UISprite m_Sprite_HeroRate;
	public UISprite m_Sprite_HeroRateBG;
	public UILabel m_HeroRateText;
	
	/// <summary>
	/// Every call redoes all lookups and overwrites each field. Until it has run, the fields hold
	/// null unless something else assigned them.
	/// </summary>
	public override void InitView()
	{
		// With no inherited gameObject there is no hierarchy to search, so the method returns and
		// every field keeps its previous value.
		if(gameObject==null)
		{
			return;
		}
		
		// FindChild returns null when no node matches the path, and reading .gameObject on that
		// null throws NullReferenceException. A renamed or moved node therefore aborts InitView at
		// that statement and leaves it and all later fields unassigned, so each path string must
		// match the hierarchy exactly.
		m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
		
		m_GameObject_Bg = this.gameObject.transform.FindChild("m_uipos/m_GameObject_Bg").gameObject;
		
		// GetComponent gives a value that compares equal to null when the node exists but has no
		// component of that type. A wrong type therefore raises no error here, only when the field
		// is later used.
		m_Sprite_Line1 = this.gameObject.transform.FindChild("m_uipos/m_GameObject_Bg/m_Sprite_Line1").gameObject.GetComponent<UISprite>();
		
		m_Sprite_Line2 = this.gameObject.transform.FindChild("m_uipos/m_GameObject_Bg/m_Sprite_Line2").gameObject.GetComponent<UISprite>();
		
		m_Sprite_Line3 = this.gameObject.transform.FindChild("m_uipos/m_GameObject_Bg/m_Sprite_Line3").gameObject.GetComponent<UISprite>();
		
		m_Sprite_Line4 = this.gameObject.transform.FindChild("m_uipos/m_GameObject_Bg/m_Sprite_Line4").gameObject.GetComponent<UISprite>();
		
		m_Sprite_Line5 = this.gameObject.transform.FindChild("m_uipos/m_GameObject_Bg/m_Sprite_Line5").gameObject.GetComponent<UISprite>();
		
		m_Sprite_Line6 = this.gameObject.transform.FindChild("m_uipos/m_GameObject_Bg/m_Sprite_Line6").gameObject.GetComponent<UISprite>();
		
		m_Sprite_Line7 = this.gameObject.transform.FindChild("m_uipos/m_GameObject_Bg/m_Sprite_Line7").gameObject.GetComponent<UISprite>();
		
		m_GameObject_HeroPos = this.gameObject.transform.FindChild("m_uipos/m_GameObject_HeroPos").gameObject;
		
		m_GameObject_Effect = this.gameObject.transform.FindChild("m_uipos/m_GameObject_Effect").gameObject;
		
		m_Sprite_light1 = this.gameObject.transform.FindChild("m_uipos/m_GameObject_Effect/m_Sprite_light1").gameObject.GetComponent<UISprite>();
		
		m_Sprite_light2 = this.gameObject.transform.FindChild("m_uipos/m_GameObject_Effect/m_Sprite_light2").gameObject.GetComponent<UISprite>();
		
		m_Sprite_light3 = this.gameObject.transform.FindChild("m_uipos/m_GameObject_Effect/m_Sprite_light3").gameObject.GetComponent<UISprite>();
		
		m_GameObject_Title = this.gameObject.transform.FindChild("m_uipos/m_GameObject_Title").gameObject;
		
		m_Label_Title1 = this.gameObject.transform.FindChild("m_uipos/m_GameObject_Title/m_Label_Title1").gameObject.GetComponent<UILabel>();
		
		m_Label_Title2 = this.gameObject.transform.FindChild("m_uipos/m_GameObject_Title/m_Label_Title2").gameObject.GetComponent<UILabel>();
		
		m_Label_HeroName = this.gameObject.transform.FindChild("m_uipos/m_GameObject_Title/m_Label_HeroName").gameObject.GetComponent<UILabel>();
		
		// Buttons are kept as bare GameObjects; no component is fetched for them in this method.
		m_Button_Close = this.gameObject.transform.FindChild("m_uipos/m_Button_Close").gameObject;
		
		m_GameObject_BgRing = this.gameObject.transform.FindChild("m_uipos/m_GameObject_BgRing").gameObject;
		
		m_Label_changesoultip = this.gameObject.transform.FindChild("m_uipos/m_Label_changesoultip").gameObject.GetComponent<UILabel>();
		
		m_GameObject_heroinfo = this.gameObject.transform.FindChild("m_uipos/m_GameObject_heroinfo").gameObject;
		
		m_Label_heroinfo = this.gameObject.transform.FindChild("m_uipos/m_GameObject_heroinfo/m_Label_heroinfo").gameObject.GetComponent<UILabel>();
		
		m_Label_heroNameinfo = this.gameObject.transform.FindChild("m_uipos/m_GameObject_heroinfo/m_Label_heroNameinfo").gameObject.GetComponent<UILabel>();
		
		m_BlackAlpha = this.gameObject.transform.FindChild("m_uipos/m_BlackAlpha").gameObject.GetComponent<UISprite>();
		
		m_Label_RotateModel = this.gameObject.transform.FindChild("m_uipos/m_Label_RotateModel").gameObject.GetComponent<UILabel>();
		
		m_Sprite_Bg = this.gameObject.transform.FindChild("m_uipos/m_Sprite_Bg").gameObject.GetComponent<UISprite>();
		
		m_Button_Share = this.gameObject.transform.FindChild("m_uipos/m_Button_Share").gameObject;
		
		m_Sprite_HeroRate = this.gameObject.transform.FindChild("m_uipos/m_Sprite_HeroRate").gameObject.GetComponent<UISprite>();
		
		m_Sprite_HeroRateBG = this.gameObject.transform.FindChild("m_uipos/m_Sprite_HeroRate/m_Sprite_HeroRateBG").gameObject.GetComponent<UISprite>();
		
		// This path walks four levels: m_uipos, m_Sprite_HeroRate, m_Sprite_HeroRateBG, then
		// m_HeroRateText. Renaming either intermediate node means editing this path and the one
		// above it together.
		m_HeroRateText = this.gameObject.transform.FindChild("m_uipos/m_Sprite_HeroRate/m_Sprite_HeroRateBG/m_HeroRateText").gameObject.GetComponent<UILabel>();
		
	}
}

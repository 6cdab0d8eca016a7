/*
 * Binds a panel's prefab hierarchy to typed fields so other code can reach each widget by
 * reference instead of by searching. InitView walks fixed child paths from this object's root and
 * stores either the GameObject itself or its NGUI UISprite, UILabel or UISlider component. Every
 * field is written only there, so any code reading the fields must run after InitView. The widgets
 * fall into a header and hero area, four repeated skill slots that share one description block, an
 * info block with four paired bars, a soul-stone bar, and two buttons that sit outside m_uipos.
 */
using UnityEngine;

/// <summary>
/// Holds only widget references; it sets no text, values or handlers itself.
/// </summary>
public class UI_HerolistIntUI : UIScriptInfo
{
	/// <summary>
	/// Container for nearly all other widgets: every path except the From and Close buttons starts
	/// with m_uipos.
	/// </summary>
	public GameObject m_uipos ;
	public GameObject m_FrameBG ;
	public UISprite m_Sprite_bg ;
	public UISprite m_Sprite_BgTop3 ;
	public UILabel m_Label_HeroName ;
	public UISprite m_SlideArea ;
	/// <summary>
	/// m_heroeffpos is looked up as a child of this object, so moving m_heropos in the prefab moves
	/// both paths.
	/// </summary>
	public GameObject m_heropos ;
	public GameObject m_heroeffpos ;
	/// <summary>
	/// Slot 0 of four skill slots; slots 1 to 3 repeat the same child layout with the index swapped
	/// into every name.
	/// </summary>
	public GameObject m_skill0 ;
	public GameObject m_Button_Up0 ;
	public UISprite m_Background_Up0 ;
	public UILabel m_Label_skillName0 ;
	public UILabel m_Label_skillSimpleTip0 ;
	public UILabel m_Label_skillSimpleLv0 ;
	public UILabel m_Label_skillLock0 ;
	/// <summary>
	/// Only one description object exists under HeroSkill, not one per slot, so all four slots
	/// share m_Label_skillDes.
	/// </summary>
	public GameObject m_GameObject_SkillDec ;
	public UILabel m_Label_skillDes ;
	public GameObject m_skill1 ;
	public GameObject m_Button_Up1 ;
	public UISprite m_Background_Up1 ;
	public UILabel m_Label_skillName1 ;
	public UILabel m_Label_skillSimpleTip1 ;
	public UILabel m_Label_skillSimpleLv1 ;
	public UILabel m_Label_skillLock1 ;
	public GameObject m_skill2 ;
	public GameObject m_Button_Up2 ;
	public UISprite m_Background_Up2 ;
	public UILabel m_Label_skillName2 ;
	public UILabel m_Label_skillSimpleTip2 ;
	public UILabel m_Label_skillSimpleLv2 ;
	public UILabel m_Label_skillLock2 ;
	public GameObject m_skill3 ;
	public GameObject m_Button_Up3 ;
	public UISprite m_Background_Up3 ;
	public UILabel m_Label_skillName3 ;
	public UILabel m_Label_skillSimpleTip3 ;
	public UILabel m_Label_skillSimpleLv3 ;
	public UILabel m_Label_skillLock3 ;
	/// <summary>
	/// Header fields for the info block; the title label is one level deeper than the description,
	/// inside GameObject_HeroIntTitle.
	/// </summary>
	public UILabel m_Label_HeroIntDec ;
	public UILabel m_Label_HeroIntInfo ;
	public UISprite m_Sprite_HeroSing ;
	public UILabel m_Label_HeroSingDc ;
	public UILabel m_Label_HeroKindDc ;
	/// <summary>
	/// Four slider and number-label pairs, one per Kind0 to Kind3 child; index n of the bar always
	/// matches index n of its label.
	/// </summary>
	public UISlider m_Progress_KindBar0 ;
	public UILabel m_Label_KindNum0 ;
	public UISlider m_Progress_KindBar1 ;
	public UILabel m_Label_KindNum1 ;
	public UISlider m_Progress_KindBar2 ;
	public UILabel m_Label_KindNum2 ;
	public UISlider m_Progress_KindBar3 ;
	public UILabel m_Label_KindNum3 ;
	/// <summary>
	/// Nested three levels: the rate text lives inside the background, which lives inside the rate
	/// sprite.
	/// </summary>
	public UISprite m_Sprite_HeroRate ;
	public UISprite m_Sprite_HeroRateBG ;
	public UILabel m_HeroRateText ;
	/// <summary>
	/// m_Progress_Bar here is separate from the four kind bars above.
	/// </summary>
	public GameObject m_SoulStone ;
	public UILabel m_Label_SoulStoneNum ;
	public UISlider m_Progress_Bar ;
	/// <summary>
	/// Both buttons hang directly off the root, so they are found without the m_uipos prefix.
	/// </summary>
	public GameObject m_Button_From ;
	public UISprite m_Sprite_HeroSton ;
	public GameObject m_Button_Close ;
	
	/// <summary>
	/// Looks up every widget by a fixed slash-separated path relative to this object's root and
	/// caches it. Each path must match the prefab exactly: a missing node makes FindChild return
	/// null and the following .gameObject or GetComponent call throws, which aborts the method and
	/// leaves the later fields unset. A node that exists but lacks the requested component instead
	/// leaves that field null without an error.
	/// </summary>
	public override void InitView ()
	{
		// Unity's overloaded equality also treats a destroyed object as null here; in that case no
		// field is touched.
		if (null == gameObject) {
			return ;
		}
		
		// Plain GameObject fields take .gameObject from the found Transform, while widget fields
		// call GetComponent for their NGUI type.
		m_uipos = gameObject.transform.FindChild ("m_uipos").gameObject;
		m_FrameBG = gameObject.transform.FindChild ("m_uipos/m_FrameBG").gameObject;
		// If m_Sprite_bg has no UISprite, the field stays null and the failure only shows when
		// some code uses it.
		m_Sprite_bg = gameObject.transform.FindChild ("m_uipos/m_FrameBG/m_Sprite_bg").GetComponent<UISprite> ();
		m_Sprite_BgTop3 = gameObject.transform.FindChild ("m_uipos/m_FrameBG/m_Sprite_BgTop3").GetComponent<UISprite> ();
		m_Label_HeroName = gameObject.transform.FindChild ("m_uipos/HeroBanner/m_Label_HeroName").GetComponent<UILabel> ();
		m_SlideArea = gameObject.transform.FindChild ("m_uipos/m_SlideArea").GetComponent<UISprite> ();
		m_heropos = gameObject.transform.FindChild ("m_uipos/m_heropos").gameObject;
		m_heroeffpos = gameObject.transform.FindChild ("m_uipos/m_heropos/m_heroeffpos").gameObject;
		// Skill slot paths nest the button background one level under its button, e.g.
		// m_skill0/m_Button_Up0/m_Background_Up0.
		m_skill0 = gameObject.transform.FindChild ("m_uipos/HeroSkill/m_skill0").gameObject;
		m_Button_Up0 = gameObject.transform.FindChild ("m_uipos/HeroSkill/m_skill0/m_Button_Up0").gameObject;
		m_Background_Up0 = gameObject.transform.FindChild ("m_uipos/HeroSkill/m_skill0/m_Button_Up0/m_Background_Up0").GetComponent<UISprite> ();
		m_Label_skillName0 = gameObject.transform.FindChild ("m_uipos/HeroSkill/m_skill0/m_Label_skillName0").GetComponent<UILabel> ();
		m_Label_skillSimpleTip0 = gameObject.transform.FindChild ("m_uipos/HeroSkill/m_skill0/m_Label_skillSimpleTip0").GetComponent<UILabel> ();
		m_Label_skillSimpleLv0 = gameObject.transform.FindChild ("m_uipos/HeroSkill/m_skill0/m_Label_skillSimpleLv0").GetComponent<UILabel> ();
		m_Label_skillLock0 = gameObject.transform.FindChild ("m_uipos/HeroSkill/m_skill0/m_Label_skillLock0").GetComponent<UILabel> ();
		// Assigned between slots 0 and 1; the order of these lookups has no effect as each path is
		// resolved from the root independently.
		m_GameObject_SkillDec = gameObject.transform.FindChild ("m_uipos/HeroSkill/m_GameObject_SkillDec").gameObject;
		m_Label_skillDes = gameObject.transform.FindChild ("m_uipos/HeroSkill/m_GameObject_SkillDec/m_Label_skillDes").GetComponent<UILabel> ();
		m_skill1 = gameObject.transform.FindChild ("m_uipos/HeroSkill/m_skill1").gameObject;
		m_Button_Up1 = gameObject.transform.FindChild ("m_uipos/HeroSkill/m_skill1/m_Button_Up1").gameObject;
		m_Background_Up1 = gameObject.transform.FindChild ("m_uipos/HeroSkill/m_skill1/m_Button_Up1/m_Background_Up1").GetComponent<UISprite> ();
		m_Label_skillName1 = gameObject.transform.FindChild ("m_uipos/HeroSkill/m_skill1/m_Label_skillName1").GetComponent<UILabel> ();
		m_Label_skillSimpleTip1 = gameObject.transform.FindChild ("m_uipos/HeroSkill/m_skill1/m_Label_skillSimpleTip1").GetComponent<UILabel> ();
		m_Label_skillSimpleLv1 = gameObject.transform.FindChild ("m_uipos/HeroSkill/m_skill1/m_Label_skillSimpleLv1").GetComponent<UILabel> ();
		m_Label_skillLock1 = gameObject.transform.FindChild ("m_uipos/HeroSkill/m_skill1/m_Label_skillLock1").GetComponent<UILabel> ();
		m_skill2 = gameObject.transform.FindChild ("m_uipos/HeroSkill/m_skill2").gameObject;
		m_Button_Up2 = gameObject.transform.FindChild ("m_uipos/HeroSkill/m_skill2/m_Button_Up2").gameObject;
		m_Background_Up2 = gameObject.transform.FindChild ("m_uipos/HeroSkill/m_skill2/m_Button_Up2/m_Background_Up2").GetComponent<UISprite> ();
		m_Label_skillName2 = gameObject.transform.FindChild ("m_uipos/HeroSkill/m_skill2/m_Label_skillName2").GetComponent<UILabel> ();
		m_Label_skillSimpleTip2 = gameObject.transform.FindChild ("m_uipos/HeroSkill/m_skill2/m_Label_skillSimpleTip2").GetComponent<UILabel> ();
		m_Label_skillSimpleLv2 = gameObject.transform.FindChild ("m_uipos/HeroSkill/m_skill2/m_Label_skillSimpleLv2").GetComponent<UILabel> ();
		m_Label_skillLock2 = gameObject.transform.FindChild ("m_uipos/HeroSkill/m_skill2/m_Label_skillLock2").GetComponent<UILabel> ();
		m_skill3 = gameObject.transform.FindChild ("m_uipos/HeroSkill/m_skill3").gameObject;
		m_Button_Up3 = gameObject.transform.FindChild ("m_uipos/HeroSkill/m_skill3/m_Button_Up3").gameObject;
		m_Background_Up3 = gameObject.transform.FindChild ("m_uipos/HeroSkill/m_skill3/m_Button_Up3/m_Background_Up3").GetComponent<UISprite> ();
		m_Label_skillName3 = gameObject.transform.FindChild ("m_uipos/HeroSkill/m_skill3/m_Label_skillName3").GetComponent<UILabel> ();
		m_Label_skillSimpleTip3 = gameObject.transform.FindChild ("m_uipos/HeroSkill/m_skill3/m_Label_skillSimpleTip3").GetComponent<UILabel> ();
		m_Label_skillSimpleLv3 = gameObject.transform.FindChild ("m_uipos/HeroSkill/m_skill3/m_Label_skillSimpleLv3").GetComponent<UILabel> ();
		m_Label_skillLock3 = gameObject.transform.FindChild ("m_uipos/HeroSkill/m_skill3/m_Label_skillLock3").GetComponent<UILabel> ();
		// The info block's labels and sprite are split across the HeroInt, GameObject_HeroIntTitle
		// and GameObject_HeroSing subtrees.
		m_Label_HeroIntDec = gameObject.transform.FindChild ("m_uipos/HeroInt/m_Label_HeroIntDec").GetComponent<UILabel> ();
		m_Label_HeroIntInfo = gameObject.transform.FindChild ("m_uipos/HeroInt/GameObject_HeroIntTitle/m_Label_HeroIntInfo").GetComponent<UILabel> ();
		m_Sprite_HeroSing = gameObject.transform.FindChild ("m_uipos/HeroInt/GameObject_HeroSing/m_Sprite_HeroSing").GetComponent<UISprite> ();
		m_Label_HeroSingDc = gameObject.transform.FindChild ("m_uipos/HeroInt/GameObject_HeroSing/m_Label_HeroSingDc").GetComponent<UILabel> ();
		m_Label_HeroKindDc = gameObject.transform.FindChild ("m_uipos/HeroInt/GameObject_HeroSing/m_Label_HeroKindDc").GetComponent<UILabel> ();
		// The bars are read as UISlider, so these nodes must carry that component rather than a
		// plain sprite.
		m_Progress_KindBar0 = gameObject.transform.FindChild ("m_uipos/HeroInt/GameObject_Kind/Kind0/m_Progress_KindBar0").GetComponent<UISlider> ();
		m_Label_KindNum0 = gameObject.transform.FindChild ("m_uipos/HeroInt/GameObject_Kind/Kind0/m_Label_KindNum0").GetComponent<UILabel> ();
		m_Progress_KindBar1 = gameObject.transform.FindChild ("m_uipos/HeroInt/GameObject_Kind/Kind1/m_Progress_KindBar1").GetComponent<UISlider> ();
		m_Label_KindNum1 = gameObject.transform.FindChild ("m_uipos/HeroInt/GameObject_Kind/Kind1/m_Label_KindNum1").GetComponent<UILabel> ();
		m_Progress_KindBar2 = gameObject.transform.FindChild ("m_uipos/HeroInt/GameObject_Kind/Kind2/m_Progress_KindBar2").GetComponent<UISlider> ();
		m_Label_KindNum2 = gameObject.transform.FindChild ("m_uipos/HeroInt/GameObject_Kind/Kind2/m_Label_KindNum2").GetComponent<UILabel> ();
		m_Progress_KindBar3 = gameObject.transform.FindChild ("m_uipos/HeroInt/GameObject_Kind/Kind3/m_Progress_KindBar3").GetComponent<UISlider> ();
		m_Label_KindNum3 = gameObject.transform.FindChild ("m_uipos/HeroInt/GameObject_Kind/Kind3/m_Label_KindNum3").GetComponent<UILabel> ();
		// Parent, child and grandchild of one chain, each resolved by its full path rather than
		// from the previous result.
		m_Sprite_HeroRate = gameObject.transform.FindChild ("m_uipos/HeroInt/m_Sprite_HeroRate").GetComponent<UISprite> ();
		m_Sprite_HeroRateBG = gameObject.transform.FindChild ("m_uipos/HeroInt/m_Sprite_HeroRate/m_Sprite_HeroRateBG").GetComponent<UISprite> ();
		m_HeroRateText = gameObject.transform.FindChild ("m_uipos/HeroInt/m_Sprite_HeroRate/m_Sprite_HeroRateBG/m_HeroRateText").GetComponent<UILabel> ();
		// The soul-stone group contains both its count label and its own progress slider.
		m_SoulStone = gameObject.transform.FindChild ("m_uipos/m_SoulStone").gameObject;
		m_Label_SoulStoneNum = gameObject.transform.FindChild ("m_uipos/m_SoulStone/m_Label_SoulStoneNum").GetComponent<UILabel> ();
		m_Progress_Bar = gameObject.transform.FindChild ("m_uipos/m_SoulStone/m_Progress_Bar").GetComponent<UISlider> ();
		// Lookup from the root without m_uipos; if the prefab nests this button under m_uipos,
		// this line throws.
		m_Button_From = gameObject.transform.FindChild ("m_Button_From").gameObject;
		m_Sprite_HeroSton = gameObject.transform.FindChild ("m_Button_From/m_Sprite_HeroSton").GetComponent<UISprite> ();
		// Last lookup, so it is the first field left unset when any earlier path fails.
		m_Button_Close = gameObject.transform.FindChild ("m_Button_Close").gameObject;
	}
}

/*
 * Binds three summon screens to their scene hierarchies: each class extends UIScriptInfo and, in
 * its InitView override, looks up fixed slash-separated child paths under its own gameObject and
 * caches the GameObject, UISprite, UILabel or UISlider found there in public fields. The classes
 * do nothing beyond this lookup. Every field stays null from construction until InitView runs with
 * a non-null gameObject, so callers must call InitView before reading them. Each path is resolved
 * from the root transform on its own, so the assignments do not depend on one another's order.
 */
using UnityEngine;
/// <summary>
/// Holds references to one small summon panel: a head icon, a background, name and info labels, and
/// a title with its own backing sprite.
/// </summary>
public class UI_SummonHaloLvUpUI : UIScriptInfo
{
	public GameObject m_uipos;
	public UISprite m_Background_SummonHead;
	public UISprite m_Sprite_bg;
	public UILabel m_Label_SummonName;
	public UILabel m_Label_SummonInfo;
	public UILabel m_Label_Title1;
	public UISprite m_Sprite_Titlebg2;
	/// <summary>
	/// The constructor sets nothing, so every field starts null and is filled only by InitView.
	/// </summary>
	public UI_SummonHaloLvUpUI()
	{
	}
	/// <summary>
	/// Resolves each field from a path relative to this.gameObject's transform. The prefab must
	/// contain every path: FindChild returns null for a missing node, and the following .gameObject
	/// or GetComponent call then throws rather than leaving the field null. GetComponent returns
	/// null when the node exists but lacks the requested component type.
	/// </summary>
	public override void InitView()
	{
		// Without a bound gameObject there is no hierarchy to search, so the method returns early
		// and every field keeps its previous value, null on a fresh instance.
		if (this.gameObject == null) {
			return ;
		}
		this.m_uipos = (this.gameObject.transform.FindChild("m_uipos")).gameObject;
		// IconPos is only a step in the path and is not stored, so renaming or moving it breaks
		// this lookup even though no field refers to it.
		this.m_Background_SummonHead = (this.gameObject.transform.FindChild("m_uipos/IconPos/m_Background_SummonHead")).GetComponent<UISprite>();
		this.m_Sprite_bg = (this.gameObject.transform.FindChild("m_uipos/m_Sprite_bg")).GetComponent<UISprite>();
		this.m_Label_SummonName = (this.gameObject.transform.FindChild("m_uipos/m_Label_SummonName")).GetComponent<UILabel>();
		this.m_Label_SummonInfo = (this.gameObject.transform.FindChild("m_uipos/m_Label_SummonInfo")).GetComponent<UILabel>();
		this.m_Label_Title1 = (this.gameObject.transform.FindChild("m_uipos/m_Label_Title1")).GetComponent<UILabel>();
		// This sprite is a child of the title label node, so moving the label in the prefab also
		// changes this path.
		this.m_Sprite_Titlebg2 = (this.gameObject.transform.FindChild("m_uipos/m_Label_Title1/m_Sprite_Titlebg2")).GetComponent<UISprite>();
	}
}
/// <summary>
/// Holds references to a larger summon panel: a model area, a skill block, attribute and next-level
/// attribute rows, an experience bar with level labels, three matching item buttons and several
/// anchor objects.
/// </summary>
public class UI_SummonLevelupUI : UIScriptInfo
{
	public GameObject m_uipos;
	public GameObject m_Anchor_Center;
	public GameObject m_GameObject_SummonModel;
	public UILabel m_Label_ObserveModel;
	public UILabel m_Label_SummonName;
	public GameObject m_GameObject_SummonLvUpEffPos;
	public UILabel m_Label_SummonLvUpEff;
	public UISprite m_Sprite_bgc1;
	public UISprite m_Sprite_bgc2;
	public UISprite m_Sprite_bgc5;
	public UILabel m_Label_SummonSkillName;
	public UISprite m_Sprite_SummonSkillIcon;
	public UILabel m_Label_SummonSkillDec;
	public GameObject m_Button_Close;
	public GameObject m_GameObject_SummonAtt;
	public UILabel m_Label_AttNum1;
	public UILabel m_Label_AttName1;
	public GameObject m_GameObject_SummonExp;
	public UISlider m_SummonExp;
	public UISprite m_SummonExp_Background;
	public UILabel m_Label_SummonNextExp;
	public UILabel m_Label_SummonExp;
	public UILabel m_Label_SummonLevelNum;
	public UILabel m_Label_SummonLevel;
	public GameObject m_GameObject_FlyPicEndPos;
	public GameObject m_Button_LevelItem0;
	public UISprite m_Background_LevelItem0;
	public UILabel m_Label_LevelItem0;
	public UILabel m_Label_AddexpValue0;
	public UISprite m_Background_LevelFlyPic0;
	public GameObject m_Button_LevelItem1;
	public UISprite m_Background_LevelItem1;
	public UILabel m_Label_LevelItem1;
	public UILabel m_Label_AddexpValue1;
	public UISprite m_Background_LevelFlyPic1;
	public GameObject m_Button_LevelItem2;
	public UISprite m_Background_LevelItem2;
	public UILabel m_Label_LevelItem2;
	public UILabel m_Label_AddexpValue2;
	public UISprite m_Background_LevelFlyPic2;
	public GameObject m_GameObject_NextSkill;
	public UILabel m_Label_NextSkillAttNum;
	public GameObject m_GameObject_NextSummonAtt;
	public UILabel m_Label_NextAttNum1;
	public GameObject m_GameObject_EffectPosBGStar;
	/// <summary>
	/// Nothing is bound here; every field stays null until InitView succeeds.
	/// </summary>
	public UI_SummonLevelupUI()
	{
	}
	/// <summary>
	/// Uses the same lookup rules as the smaller panel above. Any of these paths missing from the
	/// prefab makes the call throw partway through, so the fields assigned before that point are
	/// set and the rest stay null.
	/// </summary>
	public override void InitView()
	{
		// With no gameObject nothing is resolved, and the panel's fields stay unassigned.
		if (this.gameObject == null) {
			return ;
		}
		this.m_uipos = (this.gameObject.transform.FindChild("m_uipos")).gameObject;
		this.m_Anchor_Center = (this.gameObject.transform.FindChild("m_uipos/m_Anchor_Center")).gameObject;
		// The model node sits inside m_Anchor_Center, and the observe label is nested inside the
		// model node, so these three paths share the same prefix.
		this.m_GameObject_SummonModel = (this.gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_SummonModel")).gameObject;
		this.m_Label_ObserveModel = (this.gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_SummonModel/m_Label_ObserveModel")).GetComponent<UILabel>();
		this.m_Label_SummonName = (this.gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_Label_SummonName")).GetComponent<UILabel>();
		this.m_GameObject_SummonLvUpEffPos = (this.gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_SummonLvUpEffPos")).gameObject;
		this.m_Label_SummonLvUpEff = (this.gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_Label_SummonLvUpEff")).GetComponent<UILabel>();
		// GameObject_bg only groups the background sprites and gets no field of its own; bgc3 and
		// bgc4 are not looked up here.
		this.m_Sprite_bgc1 = (this.gameObject.transform.FindChild("m_uipos/GameObject_bg/m_Sprite_bgc1")).GetComponent<UISprite>();
		this.m_Sprite_bgc2 = (this.gameObject.transform.FindChild("m_uipos/GameObject_bg/m_Sprite_bgc2")).GetComponent<UISprite>();
		this.m_Sprite_bgc5 = (this.gameObject.transform.FindChild("m_uipos/GameObject_bg/m_Sprite_bgc5")).GetComponent<UISprite>();
		// GameObject_SummonSkill is likewise a grouping node that is not cached; only its name
		// label, icon and description are stored.
		this.m_Label_SummonSkillName = (this.gameObject.transform.FindChild("m_uipos/GameObject_SummonSkill/m_Label_SummonSkillName")).GetComponent<UILabel>();
		this.m_Sprite_SummonSkillIcon = (this.gameObject.transform.FindChild("m_uipos/GameObject_SummonSkill/m_Sprite_SummonSkillIcon")).GetComponent<UISprite>();
		this.m_Label_SummonSkillDec = (this.gameObject.transform.FindChild("m_uipos/GameObject_SummonSkill/m_Label_SummonSkillDec")).GetComponent<UILabel>();
		this.m_Button_Close = (this.gameObject.transform.FindChild("m_uipos/m_Button_Close")).gameObject;
		this.m_GameObject_SummonAtt = (this.gameObject.transform.FindChild("m_uipos/m_GameObject_SummonAtt")).gameObject;
		this.m_Label_AttNum1 = (this.gameObject.transform.FindChild("m_uipos/m_GameObject_SummonAtt/m_Label_AttNum1")).GetComponent<UILabel>();
		this.m_Label_AttName1 = (this.gameObject.transform.FindChild("m_uipos/m_GameObject_SummonAtt/m_Label_AttName1")).GetComponent<UILabel>();
		this.m_GameObject_SummonExp = (this.gameObject.transform.FindChild("m_uipos/m_GameObject_SummonExp")).gameObject;
		// The experience bar is fetched as a UISlider component, and its background sprite below
		// is a child of that slider node.
		this.m_SummonExp = (this.gameObject.transform.FindChild("m_uipos/m_GameObject_SummonExp/m_SummonExp")).GetComponent<UISlider>();
		this.m_SummonExp_Background = (this.gameObject.transform.FindChild("m_uipos/m_GameObject_SummonExp/m_SummonExp/m_SummonExp_Background")).GetComponent<UISprite>();
		this.m_Label_SummonNextExp = (this.gameObject.transform.FindChild("m_uipos/m_GameObject_SummonExp/m_Label_SummonNextExp")).GetComponent<UILabel>();
		this.m_Label_SummonExp = (this.gameObject.transform.FindChild("m_uipos/m_GameObject_SummonExp/m_Label_SummonExp")).GetComponent<UILabel>();
		this.m_Label_SummonLevelNum = (this.gameObject.transform.FindChild("m_uipos/m_GameObject_SummonExp/m_Label_SummonLevelNum")).GetComponent<UILabel>();
		this.m_Label_SummonLevel = (this.gameObject.transform.FindChild("m_uipos/m_GameObject_SummonExp/m_Label_SummonLevel")).GetComponent<UILabel>();
		// Stored as a GameObject, like the other anchor nodes in this panel, rather than as a UI
		// component.
		this.m_GameObject_FlyPicEndPos = (this.gameObject.transform.FindChild("m_uipos/m_GameObject_SummonExp/m_GameObject_FlyPicEndPos")).gameObject;
		// Items 0, 1 and 2 repeat one layout: a button node holding a background sprite, a name
		// label, an added-experience label and a second sprite. Only the index suffix in each name
		// and path differs, so a prefab with more or fewer items needs matching fields and lookups
		// here.
		this.m_Button_LevelItem0 = (this.gameObject.transform.FindChild("m_uipos/GameObject_Levelup/m_Button_LevelItem0")).gameObject;
		this.m_Background_LevelItem0 = (this.gameObject.transform.FindChild("m_uipos/GameObject_Levelup/m_Button_LevelItem0/m_Background_LevelItem0")).GetComponent<UISprite>();
		this.m_Label_LevelItem0 = (this.gameObject.transform.FindChild("m_uipos/GameObject_Levelup/m_Button_LevelItem0/m_Label_LevelItem0")).GetComponent<UILabel>();
		this.m_Label_AddexpValue0 = (this.gameObject.transform.FindChild("m_uipos/GameObject_Levelup/m_Button_LevelItem0/m_Label_AddexpValue0")).GetComponent<UILabel>();
		this.m_Background_LevelFlyPic0 = (this.gameObject.transform.FindChild("m_uipos/GameObject_Levelup/m_Button_LevelItem0/m_Background_LevelFlyPic0")).GetComponent<UISprite>();
		this.m_Button_LevelItem1 = (this.gameObject.transform.FindChild("m_uipos/GameObject_Levelup/m_Button_LevelItem1")).gameObject;
		this.m_Background_LevelItem1 = (this.gameObject.transform.FindChild("m_uipos/GameObject_Levelup/m_Button_LevelItem1/m_Background_LevelItem1")).GetComponent<UISprite>();
		this.m_Label_LevelItem1 = (this.gameObject.transform.FindChild("m_uipos/GameObject_Levelup/m_Button_LevelItem1/m_Label_LevelItem1")).GetComponent<UILabel>();
		this.m_Label_AddexpValue1 = (this.gameObject.transform.FindChild("m_uipos/GameObject_Levelup/m_Button_LevelItem1/m_Label_AddexpValue1")).GetComponent<UILabel>();
		this.m_Background_LevelFlyPic1 = (this.gameObject.transform.FindChild("m_uipos/GameObject_Levelup/m_Button_LevelItem1/m_Background_LevelFlyPic1")).GetComponent<UISprite>();
		this.m_Button_LevelItem2 = (this.gameObject.transform.FindChild("m_uipos/GameObject_Levelup/m_Button_LevelItem2")).gameObject;
		this.m_Background_LevelItem2 = (this.gameObject.transform.FindChild("m_uipos/GameObject_Levelup/m_Button_LevelItem2/m_Background_LevelItem2")).GetComponent<UISprite>();
		this.m_Label_LevelItem2 = (this.gameObject.transform.FindChild("m_uipos/GameObject_Levelup/m_Button_LevelItem2/m_Label_LevelItem2")).GetComponent<UILabel>();
		this.m_Label_AddexpValue2 = (this.gameObject.transform.FindChild("m_uipos/GameObject_Levelup/m_Button_LevelItem2/m_Label_AddexpValue2")).GetComponent<UILabel>();
		this.m_Background_LevelFlyPic2 = (this.gameObject.transform.FindChild("m_uipos/GameObject_Levelup/m_Button_LevelItem2/m_Background_LevelFlyPic2")).GetComponent<UISprite>();
		// The next-skill and next-attribute groups are cached as GameObjects, and each has one
		// label below it.
		this.m_GameObject_NextSkill = (this.gameObject.transform.FindChild("m_uipos/m_GameObject_NextSkill")).gameObject;
		this.m_Label_NextSkillAttNum = (this.gameObject.transform.FindChild("m_uipos/m_GameObject_NextSkill/m_Label_NextSkillAttNum")).GetComponent<UILabel>();
		this.m_GameObject_NextSummonAtt = (this.gameObject.transform.FindChild("m_uipos/m_GameObject_NextSummonAtt")).gameObject;
		this.m_Label_NextAttNum1 = (this.gameObject.transform.FindChild("m_uipos/m_GameObject_NextSummonAtt/m_Label_NextAttNum1")).GetComponent<UILabel>();
		// The last lookup; once it returns, every field of this panel has been assigned.
		this.m_GameObject_EffectPosBGStar = (this.gameObject.transform.FindChild("m_uipos/m_GameObject_EffectPosBGStar")).gameObject;
	}
}
/// <summary>
/// Holds references to a summon list panel: a single icon node with its selection sprite, a close
/// button, and a background group with two line sprites.
/// </summary>
public class UI_SummonListUI : UIScriptInfo
{
	public GameObject m_UIpos;
	public GameObject m_SummonIcon;
	public UISprite m_Sprite_SelOn;
	public GameObject m_Button_CloseSummon;
	public GameObject m_GameObject_Sbg;
	public UISprite m_Sprite_Line1;
	public UISprite m_Sprite_Line2;
	/// <summary>
	/// The constructor is empty, so the fields remain null until InitView fills them.
	/// </summary>
	public UI_SummonListUI()
	{
	}
	public override void InitView()
	{
		// Same early return as the other panels when no gameObject is bound.
		if (this.gameObject == null) {
			return ;
		}
		// Child lookup matches names exactly, so this root has to be named m_UIpos with that
		// capitalisation, unlike the m_uipos root used by the two panels above.
		this.m_UIpos = (this.gameObject.transform.FindChild("m_UIpos")).gameObject;
		// SummonUIpos and SummonPanel are intermediate nodes that are not cached; the icon and the
		// selection sprite beneath it are the only references kept from that branch.
		this.m_SummonIcon = (this.gameObject.transform.FindChild("m_UIpos/SummonUIpos/SummonPanel/m_SummonIcon")).gameObject;
		this.m_Sprite_SelOn = (this.gameObject.transform.FindChild("m_UIpos/SummonUIpos/SummonPanel/m_SummonIcon/m_Sprite_SelOn")).GetComponent<UISprite>();
		this.m_Button_CloseSummon = (this.gameObject.transform.FindChild("m_UIpos/m_Button_CloseSummon")).gameObject;
		this.m_GameObject_Sbg = (this.gameObject.transform.FindChild("m_UIpos/m_GameObject_Sbg")).gameObject;
		// Both line sprites are children of m_GameObject_Sbg, which is itself stored just above.
		this.m_Sprite_Line1 = (this.gameObject.transform.FindChild("m_UIpos/m_GameObject_Sbg/m_Sprite_Line1")).GetComponent<UISprite>();
		this.m_Sprite_Line2 = (this.gameObject.transform.FindChild("m_UIpos/m_GameObject_Sbg/m_Sprite_Line2")).GetComponent<UISprite>();
	}
}

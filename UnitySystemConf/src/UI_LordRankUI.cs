/*
 * Binds a screen's widget references by walking its scene hierarchy once. InitView resolves each
 * named child through a fixed slash-separated path under the script's own GameObject. It stores
 * either the GameObject itself or its NGUI UILabel, UISprite or UISlider component in a public
 * field. The hierarchy has three areas under m_uipos (m_uipos_LordRankPromote,
 * m_uipos_LordRankView and m_GameObject_TopGroup), plus a title label and m_Button_View sitting
 * directly under m_uipos. The fields are filled only by InitView, so reading them before it runs
 * yields whatever they held before, possibly null.
 */
using UnityEngine;

/// <summary>
/// Derives from UIScriptInfo and overrides only InitView; InitView reassigns every field below
/// unconditionally, so any value set on them earlier is replaced.
/// </summary>
public class UI_LordRankUI :UIScriptInfo
{
	/// <summary>
	/// Root container for the whole screen; every lookup path in InitView begins with this object's
	/// name, so renaming it in the prefab breaks all of them at once.
	/// </summary>
	public GameObject m_uipos;
	/// <summary>
	/// Title text that sits directly under m_uipos rather than inside any of the three sub-areas.
	/// </summary>
	public UILabel m_Label_LordTitle;
	/// <summary>
	/// Container for the promotion area; the fields from here down to
	/// m_Label_LordRankTotalAbilityNotenough are all resolved beneath it.
	/// </summary>
	public GameObject m_uipos_LordRankPromote;
	public GameObject m_GameObject_bg1;
	public GameObject m_GameObject_bg2;
	/// <summary>
	/// Current-rank and next-rank widgets live under the intermediate nodes CurRankPos and
	/// NextRankPos; those nodes themselves are not stored, only their named children.
	/// </summary>
	public UISprite m_Sprite_CurRank;
	public UILabel m_Label_CurRank;
	public UISprite m_Sprite_NextRank;
	public UILabel m_Label_NextRank;
	public UISprite m_Sprite_NextRankLock;
	/// <summary>
	/// Four current-attribute rows. Each Num label is a child of its Title label in the hierarchy,
	/// so moving a Title in the prefab also moves its Num, and both lookup paths must be updated
	/// together.
	/// </summary>
	public UILabel m_Label_CurAttr1Title;
	public UILabel m_Label_CurAttr1Num;
	public UILabel m_Label_CurAttr2Title;
	public UILabel m_Label_CurAttr2Num;
	public UILabel m_Label_CurAttr3Title;
	public UILabel m_Label_CurAttr3Num;
	public UILabel m_Label_CurAttr4Title;
	public UILabel m_Label_CurAttr4Num;
	/// <summary>
	/// Four next-rank attribute rows under NextAttrPos, laid out like the current rows, with each
	/// Num nested inside its Title.
	/// </summary>
	public UILabel m_Label_NextAttr1Title;
	public UILabel m_Label_NextAttr1Num;
	public UILabel m_Label_NextAttr2Title;
	public UILabel m_Label_NextAttr2Num;
	public UILabel m_Label_NextAttr3Title;
	public UILabel m_Label_NextAttr3Num;
	public UILabel m_Label_NextAttr4Title;
	public UILabel m_Label_NextAttr4Num;
	/// <summary>
	/// Like every button field in this class, stored as a GameObject rather than as a component.
	/// </summary>
	public GameObject m_Button_ProInfoHelp;
	/// <summary>
	/// Blood injection widgets under InjBloodPos. The two count labels hang under the nodes
	/// Label_LeftBloodTiltle and Label_ComsumeBloodTiltle, and the lookup strings must match those
	/// node names character for character.
	/// </summary>
	public GameObject m_BloodBg;
	public UISprite m_Sprite_BloodBall;
	public GameObject m_Button_InjBlood;
	public UILabel m_Label_LeftBloodNum;
	public UILabel m_Label_ComsumeBloodNum;
	public GameObject m_Button_InjBloodOneTap;
	public UILabel m_Label_InjBloodOneTap;
	/// <summary>
	/// The only UISlider in this class; an NGUI slider holds a normalized value from 0 to 1.
	/// </summary>
	public UISlider m_ProgressBar_Blood;
	/// <summary>
	/// Five node sprites, five matching lock sprites and six progress labels all sit side by side
	/// under NodePos, so the label count is one more than the node count.
	/// </summary>
	public UISprite m_Sprite_Node1;
	public UISprite m_Sprite_Node2;
	public UISprite m_Sprite_Node3;
	public UISprite m_Sprite_Node4;
	public UISprite m_Sprite_Node5;
	public UISprite m_Sprite_NodeLock1;
	public UISprite m_Sprite_NodeLock2;
	public UISprite m_Sprite_NodeLock3;
	public UISprite m_Sprite_NodeLock4;
	public UISprite m_Sprite_NodeLock5;
	public UILabel m_Label_Node1Prog;
	public UILabel m_Label_Node2Prog;
	public UILabel m_Label_Node3Prog;
	public UILabel m_Label_Node4Prog;
	public UILabel m_Label_Node5Prog;
	public UILabel m_Label_Node6Prog;
	public UILabel m_Label_BloodNum;
	/// <summary>
	/// Three sprites named for multiples 2, 3 and 10, placed directly under the promotion container
	/// rather than under any sub-node.
	/// </summary>
	public UISprite m_Sprite_crit_Multiple2;
	public UISprite m_Sprite_crit_Multiple3;
	public UISprite m_Sprite_crit_Multiple10;
	/// <summary>
	/// Last field of the promotion area; the view-area fields start on the next line.
	/// </summary>
	public UILabel m_Label_LordRankTotalAbilityNotenough;
	/// <summary>
	/// Container for the view area; the Promote button, ability labels, hero slots and view panel
	/// all resolve beneath it.
	/// </summary>
	public GameObject m_uipos_LordRankView;
	public GameObject m_Button_Promote;
	public GameObject m_Button_AbilityHelp;
	/// <summary>
	/// These three labels share the TotleAbility node, and that node name is used verbatim in their
	/// lookup paths.
	/// </summary>
	public UILabel m_Label_AbilityNum;
	public UILabel m_Label_HeroNums;
	public UILabel m_Label_Heroallpowernums;
	/// <summary>
	/// Five hero slots under MaxAbilityHeroPos, each made of a container, a position object, a name
	/// label and a power label; the last three are children of the container.
	/// </summary>
	public GameObject m_Hero1;
	public GameObject m_HeroPos1;
	public UILabel m_Label_HeroName1;
	public UILabel m_Label_HeroPower1;
	public GameObject m_Hero2;
	public GameObject m_HeroPos2;
	public UILabel m_Label_HeroName2;
	public UILabel m_Label_HeroPower2;
	public GameObject m_Hero3;
	public GameObject m_HeroPos3;
	public UILabel m_Label_HeroName3;
	public UILabel m_Label_HeroPower3;
	public GameObject m_Hero4;
	public GameObject m_HeroPos4;
	public UILabel m_Label_HeroName4;
	public UILabel m_Label_HeroPower4;
	public GameObject m_Hero5;
	public GameObject m_HeroPos5;
	public UILabel m_Label_HeroName5;
	public UILabel m_Label_HeroPower5;
	/// <summary>
	/// m_UI_RankView is nested inside m_Panel_View, which sits under the unstored ViewFrame_panel
	/// node.
	/// </summary>
	public GameObject m_Panel_View;
	public GameObject m_UI_RankView;
	/// <summary>
	/// Background group inside the view area; its label and three sprites are its direct children.
	/// </summary>
	public GameObject m_Sprite_bg;
	public UILabel m_Label_bg1;
	public UISprite m_Sprite_bg2;
	public UISprite m_Sprite_bg4;
	public UISprite m_Sprite_bgblack;
	/// <summary>
	/// Sits directly under m_uipos, beside the two areas rather than inside either.
	/// </summary>
	public GameObject m_Button_View;
	/// <summary>
	/// Top-group widgets: four current-attribute rows with the same Title/Num nesting as the
	/// promotion area, plus a rank sprite and a rank name label.
	/// </summary>
	public GameObject m_GameObject_TopGroup;
	public UILabel m_Label_TopGroupCurAttr1Title;
	public UILabel m_Label_TopGroupCurAttr1Num;
	public UILabel m_Label_TopGroupCurAttr2Title;
	public UILabel m_Label_TopGroupCurAttr2Num;
	public UILabel m_Label_TopGroupCurAttr3Title;
	public UILabel m_Label_TopGroupCurAttr3Num;
	public UILabel m_Label_TopGroupCurAttr4Title;
	public UILabel m_Label_TopGroupCurAttr4Num;
	public UISprite m_Sprite_TopRank;
	public UILabel m_Label_TopRankName;
	/// <summary>
	/// Resolves every widget field from the hierarchy rooted at this script's GameObject. Each path
	/// is absolute from that root, not relative to an earlier result, so the order of the
	/// assignments does not affect correctness and any single line can be moved without changing
	/// the others.
	/// </summary>
	public override void InitView()
	{
		// Unity's overloaded == also reports a destroyed object as null, so in that case the
		// method returns with every field left untouched.
		if (null == gameObject) return;
		// FindChild takes a slash-separated path relative to this transform and returns null when
		// nothing matches; reading .gameObject on that null throws, so a renamed or missing node
		// stops InitView at that line and leaves every later field unassigned.
		m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
		// GetComponent returns null when the node exists but carries no component of the requested
		// type, so a wrong widget type yields a null field here rather than an exception.
		m_Label_LordTitle = gameObject.transform.FindChild("m_uipos/m_Label_LordTitle").GetComponent<UILabel>();
		m_uipos_LordRankPromote = gameObject.transform.FindChild("m_uipos/m_uipos_LordRankPromote").gameObject;
		// bg1 and bg2 are kept as plain GameObjects, so only their active state and transform are
		// reachable through these fields.
		m_GameObject_bg1 = gameObject.transform.FindChild("m_uipos/m_uipos_LordRankPromote/m_GameObject_bg1").gameObject;
		m_GameObject_bg2 = gameObject.transform.FindChild("m_uipos/m_uipos_LordRankPromote/m_GameObject_bg2").gameObject;
		m_Sprite_CurRank = gameObject.transform.FindChild("m_uipos/m_uipos_LordRankPromote/CurRankPos/m_Sprite_CurRank").GetComponent<UISprite>();
		m_Label_CurRank = gameObject.transform.FindChild("m_uipos/m_uipos_LordRankPromote/CurRankPos/m_Label_CurRank").GetComponent<UILabel>();
		m_Sprite_NextRank = gameObject.transform.FindChild("m_uipos/m_uipos_LordRankPromote/NextRankPos/m_Sprite_NextRank").GetComponent<UISprite>();
		m_Label_NextRank = gameObject.transform.FindChild("m_uipos/m_uipos_LordRankPromote/NextRankPos/m_Label_NextRank").GetComponent<UILabel>();
		m_Sprite_NextRankLock = gameObject.transform.FindChild("m_uipos/m_uipos_LordRankPromote/NextRankPos/m_Sprite_NextRankLock").GetComponent<UISprite>();
		m_Label_CurAttr1Title = gameObject.transform.FindChild("m_uipos/m_uipos_LordRankPromote/AttrInfoPos/Sprite_AttrInfoBg/CurAttrPos/m_Label_CurAttr1Title").GetComponent<UILabel>();
		// Example of the Title/Num nesting: this path is the Title path above plus one more
		// segment, so the two lines must change together if the prefab is reorganized.
		m_Label_CurAttr1Num = gameObject.transform.FindChild("m_uipos/m_uipos_LordRankPromote/AttrInfoPos/Sprite_AttrInfoBg/CurAttrPos/m_Label_CurAttr1Title/m_Label_CurAttr1Num").GetComponent<UILabel>();
		m_Label_CurAttr2Title = gameObject.transform.FindChild("m_uipos/m_uipos_LordRankPromote/AttrInfoPos/Sprite_AttrInfoBg/CurAttrPos/m_Label_CurAttr2Title").GetComponent<UILabel>();
		m_Label_CurAttr2Num = gameObject.transform.FindChild("m_uipos/m_uipos_LordRankPromote/AttrInfoPos/Sprite_AttrInfoBg/CurAttrPos/m_Label_CurAttr2Title/m_Label_CurAttr2Num").GetComponent<UILabel>();
		m_Label_CurAttr3Title = gameObject.transform.FindChild("m_uipos/m_uipos_LordRankPromote/AttrInfoPos/Sprite_AttrInfoBg/CurAttrPos/m_Label_CurAttr3Title").GetComponent<UILabel>();
		m_Label_CurAttr3Num = gameObject.transform.FindChild("m_uipos/m_uipos_LordRankPromote/AttrInfoPos/Sprite_AttrInfoBg/CurAttrPos/m_Label_CurAttr3Title/m_Label_CurAttr3Num").GetComponent<UILabel>();
		m_Label_CurAttr4Title = gameObject.transform.FindChild("m_uipos/m_uipos_LordRankPromote/AttrInfoPos/Sprite_AttrInfoBg/CurAttrPos/m_Label_CurAttr4Title").GetComponent<UILabel>();
		m_Label_CurAttr4Num = gameObject.transform.FindChild("m_uipos/m_uipos_LordRankPromote/AttrInfoPos/Sprite_AttrInfoBg/CurAttrPos/m_Label_CurAttr4Title/m_Label_CurAttr4Num").GetComponent<UILabel>();
		m_Label_NextAttr1Title = gameObject.transform.FindChild("m_uipos/m_uipos_LordRankPromote/AttrInfoPos/Sprite_AttrInfoBg/NextAttrPos/m_Label_NextAttr1Title").GetComponent<UILabel>();
		m_Label_NextAttr1Num = gameObject.transform.FindChild("m_uipos/m_uipos_LordRankPromote/AttrInfoPos/Sprite_AttrInfoBg/NextAttrPos/m_Label_NextAttr1Title/m_Label_NextAttr1Num").GetComponent<UILabel>();
		m_Label_NextAttr2Title = gameObject.transform.FindChild("m_uipos/m_uipos_LordRankPromote/AttrInfoPos/Sprite_AttrInfoBg/NextAttrPos/m_Label_NextAttr2Title").GetComponent<UILabel>();
		m_Label_NextAttr2Num = gameObject.transform.FindChild("m_uipos/m_uipos_LordRankPromote/AttrInfoPos/Sprite_AttrInfoBg/NextAttrPos/m_Label_NextAttr2Title/m_Label_NextAttr2Num").GetComponent<UILabel>();
		m_Label_NextAttr3Title = gameObject.transform.FindChild("m_uipos/m_uipos_LordRankPromote/AttrInfoPos/Sprite_AttrInfoBg/NextAttrPos/m_Label_NextAttr3Title").GetComponent<UILabel>();
		m_Label_NextAttr3Num = gameObject.transform.FindChild("m_uipos/m_uipos_LordRankPromote/AttrInfoPos/Sprite_AttrInfoBg/NextAttrPos/m_Label_NextAttr3Title/m_Label_NextAttr3Num").GetComponent<UILabel>();
		m_Label_NextAttr4Title = gameObject.transform.FindChild("m_uipos/m_uipos_LordRankPromote/AttrInfoPos/Sprite_AttrInfoBg/NextAttrPos/m_Label_NextAttr4Title").GetComponent<UILabel>();
		m_Label_NextAttr4Num = gameObject.transform.FindChild("m_uipos/m_uipos_LordRankPromote/AttrInfoPos/Sprite_AttrInfoBg/NextAttrPos/m_Label_NextAttr4Title/m_Label_NextAttr4Num").GetComponent<UILabel>();
		// The help button is nested under AttrInfoTitle, a node that is not stored in any field.
		m_Button_ProInfoHelp = gameObject.transform.FindChild("m_uipos/m_uipos_LordRankPromote/AttrInfoPos/AttrInfoTitle/m_Button_ProInfoHelp").gameObject;
		m_BloodBg = gameObject.transform.FindChild("m_uipos/m_uipos_LordRankPromote/InjBloodPos/m_BloodBg").gameObject;
		m_Sprite_BloodBall = gameObject.transform.FindChild("m_uipos/m_uipos_LordRankPromote/InjBloodPos/m_BloodBg/m_Sprite_BloodBall").GetComponent<UISprite>();
		m_Button_InjBlood = gameObject.transform.FindChild("m_uipos/m_uipos_LordRankPromote/InjBloodPos/m_Button_InjBlood").gameObject;
		m_Label_LeftBloodNum = gameObject.transform.FindChild("m_uipos/m_uipos_LordRankPromote/InjBloodPos/Label_LeftBloodTiltle/m_Label_LeftBloodNum").GetComponent<UILabel>();
		m_Label_ComsumeBloodNum = gameObject.transform.FindChild("m_uipos/m_uipos_LordRankPromote/InjBloodPos/Label_ComsumeBloodTiltle/m_Label_ComsumeBloodNum").GetComponent<UILabel>();
		m_Button_InjBloodOneTap = gameObject.transform.FindChild("m_uipos/m_uipos_LordRankPromote/InjBloodPos/m_Button_InjBloodOneTap").gameObject;
		m_Label_InjBloodOneTap = gameObject.transform.FindChild("m_uipos/m_uipos_LordRankPromote/InjBloodPos/m_Button_InjBloodOneTap/m_Label_InjBloodOneTap").GetComponent<UILabel>();
		// If this node carried some other widget instead of a slider, the field would be null and
		// the first later access to its members would throw, not this line.
		m_ProgressBar_Blood = gameObject.transform.FindChild("m_uipos/m_uipos_LordRankPromote/ProgressPos/m_ProgressBar_Blood").GetComponent<UISlider>();
		// Nodes 1 to 5 and locks 1 to 5 are resolved in numbered order; no field holds a sixth
		// node sprite, only the sixth progress label below.
		m_Sprite_Node1 = gameObject.transform.FindChild("m_uipos/m_uipos_LordRankPromote/ProgressPos/NodePos/m_Sprite_Node1").GetComponent<UISprite>();
		m_Sprite_Node2 = gameObject.transform.FindChild("m_uipos/m_uipos_LordRankPromote/ProgressPos/NodePos/m_Sprite_Node2").GetComponent<UISprite>();
		m_Sprite_Node3 = gameObject.transform.FindChild("m_uipos/m_uipos_LordRankPromote/ProgressPos/NodePos/m_Sprite_Node3").GetComponent<UISprite>();
		m_Sprite_Node4 = gameObject.transform.FindChild("m_uipos/m_uipos_LordRankPromote/ProgressPos/NodePos/m_Sprite_Node4").GetComponent<UISprite>();
		m_Sprite_Node5 = gameObject.transform.FindChild("m_uipos/m_uipos_LordRankPromote/ProgressPos/NodePos/m_Sprite_Node5").GetComponent<UISprite>();
		m_Sprite_NodeLock1 = gameObject.transform.FindChild("m_uipos/m_uipos_LordRankPromote/ProgressPos/NodePos/m_Sprite_NodeLock1").GetComponent<UISprite>();
		m_Sprite_NodeLock2 = gameObject.transform.FindChild("m_uipos/m_uipos_LordRankPromote/ProgressPos/NodePos/m_Sprite_NodeLock2").GetComponent<UISprite>();
		m_Sprite_NodeLock3 = gameObject.transform.FindChild("m_uipos/m_uipos_LordRankPromote/ProgressPos/NodePos/m_Sprite_NodeLock3").GetComponent<UISprite>();
		m_Sprite_NodeLock4 = gameObject.transform.FindChild("m_uipos/m_uipos_LordRankPromote/ProgressPos/NodePos/m_Sprite_NodeLock4").GetComponent<UISprite>();
		m_Sprite_NodeLock5 = gameObject.transform.FindChild("m_uipos/m_uipos_LordRankPromote/ProgressPos/NodePos/m_Sprite_NodeLock5").GetComponent<UISprite>();
		m_Label_Node1Prog = gameObject.transform.FindChild("m_uipos/m_uipos_LordRankPromote/ProgressPos/NodePos/m_Label_Node1Prog").GetComponent<UILabel>();
		m_Label_Node2Prog = gameObject.transform.FindChild("m_uipos/m_uipos_LordRankPromote/ProgressPos/NodePos/m_Label_Node2Prog").GetComponent<UILabel>();
		m_Label_Node3Prog = gameObject.transform.FindChild("m_uipos/m_uipos_LordRankPromote/ProgressPos/NodePos/m_Label_Node3Prog").GetComponent<UILabel>();
		m_Label_Node4Prog = gameObject.transform.FindChild("m_uipos/m_uipos_LordRankPromote/ProgressPos/NodePos/m_Label_Node4Prog").GetComponent<UILabel>();
		m_Label_Node5Prog = gameObject.transform.FindChild("m_uipos/m_uipos_LordRankPromote/ProgressPos/NodePos/m_Label_Node5Prog").GetComponent<UILabel>();
		m_Label_Node6Prog = gameObject.transform.FindChild("m_uipos/m_uipos_LordRankPromote/ProgressPos/NodePos/m_Label_Node6Prog").GetComponent<UILabel>();
		// m_Label_BloodNum sits under a BloodNum node directly inside the promotion container,
		// separate from InjBloodPos.
		m_Label_BloodNum = gameObject.transform.FindChild("m_uipos/m_uipos_LordRankPromote/BloodNum/m_Label_BloodNum").GetComponent<UILabel>();
		m_Sprite_crit_Multiple2 = gameObject.transform.FindChild("m_uipos/m_uipos_LordRankPromote/m_Sprite_crit_Multiple2").GetComponent<UISprite>();
		m_Sprite_crit_Multiple3 = gameObject.transform.FindChild("m_uipos/m_uipos_LordRankPromote/m_Sprite_crit_Multiple3").GetComponent<UISprite>();
		m_Sprite_crit_Multiple10 = gameObject.transform.FindChild("m_uipos/m_uipos_LordRankPromote/m_Sprite_crit_Multiple10").GetComponent<UISprite>();
		m_Label_LordRankTotalAbilityNotenough = gameObject.transform.FindChild("m_uipos/m_uipos_LordRankPromote/m_Label_LordRankTotalAbilityNotenough").GetComponent<UILabel>();
		// From here, lookups switch to the m_uipos_LordRankView branch.
		m_uipos_LordRankView = gameObject.transform.FindChild("m_uipos/m_uipos_LordRankView").gameObject;
		// The Promote button is resolved inside the view area, not inside the promotion area.
		m_Button_Promote = gameObject.transform.FindChild("m_uipos/m_uipos_LordRankView/m_Button_Promote").gameObject;
		m_Button_AbilityHelp = gameObject.transform.FindChild("m_uipos/m_uipos_LordRankView/Sprite_ViewFrame/AbilityPos/m_Button_AbilityHelp").gameObject;
		m_Label_AbilityNum = gameObject.transform.FindChild("m_uipos/m_uipos_LordRankView/Sprite_ViewFrame/AbilityPos/TotleAbility/m_Label_AbilityNum").GetComponent<UILabel>();
		m_Label_HeroNums = gameObject.transform.FindChild("m_uipos/m_uipos_LordRankView/Sprite_ViewFrame/AbilityPos/TotleAbility/m_Label_HeroNums").GetComponent<UILabel>();
		m_Label_Heroallpowernums = gameObject.transform.FindChild("m_uipos/m_uipos_LordRankView/Sprite_ViewFrame/AbilityPos/TotleAbility/m_Label_Heroallpowernums").GetComponent<UILabel>();
		// Each hero slot takes four lookups with the slot number in both the container and child
		// names; adding a slot means a new field group above and four lines here with matching
		// paths.
		m_Hero1 = gameObject.transform.FindChild("m_uipos/m_uipos_LordRankView/Sprite_ViewFrame/MaxAbilityHeroPos/m_Hero1").gameObject;
		m_HeroPos1 = gameObject.transform.FindChild("m_uipos/m_uipos_LordRankView/Sprite_ViewFrame/MaxAbilityHeroPos/m_Hero1/m_HeroPos1").gameObject;
		m_Label_HeroName1 = gameObject.transform.FindChild("m_uipos/m_uipos_LordRankView/Sprite_ViewFrame/MaxAbilityHeroPos/m_Hero1/m_Label_HeroName1").GetComponent<UILabel>();
		m_Label_HeroPower1 = gameObject.transform.FindChild("m_uipos/m_uipos_LordRankView/Sprite_ViewFrame/MaxAbilityHeroPos/m_Hero1/m_Label_HeroPower1").GetComponent<UILabel>();
		m_Hero2 = gameObject.transform.FindChild("m_uipos/m_uipos_LordRankView/Sprite_ViewFrame/MaxAbilityHeroPos/m_Hero2").gameObject;
		m_HeroPos2 = gameObject.transform.FindChild("m_uipos/m_uipos_LordRankView/Sprite_ViewFrame/MaxAbilityHeroPos/m_Hero2/m_HeroPos2").gameObject;
		m_Label_HeroName2 = gameObject.transform.FindChild("m_uipos/m_uipos_LordRankView/Sprite_ViewFrame/MaxAbilityHeroPos/m_Hero2/m_Label_HeroName2").GetComponent<UILabel>();
		m_Label_HeroPower2 = gameObject.transform.FindChild("m_uipos/m_uipos_LordRankView/Sprite_ViewFrame/MaxAbilityHeroPos/m_Hero2/m_Label_HeroPower2").GetComponent<UILabel>();
		m_Hero3 = gameObject.transform.FindChild("m_uipos/m_uipos_LordRankView/Sprite_ViewFrame/MaxAbilityHeroPos/m_Hero3").gameObject;
		m_HeroPos3 = gameObject.transform.FindChild("m_uipos/m_uipos_LordRankView/Sprite_ViewFrame/MaxAbilityHeroPos/m_Hero3/m_HeroPos3").gameObject;
		m_Label_HeroName3 = gameObject.transform.FindChild("m_uipos/m_uipos_LordRankView/Sprite_ViewFrame/MaxAbilityHeroPos/m_Hero3/m_Label_HeroName3").GetComponent<UILabel>();
		m_Label_HeroPower3 = gameObject.transform.FindChild("m_uipos/m_uipos_LordRankView/Sprite_ViewFrame/MaxAbilityHeroPos/m_Hero3/m_Label_HeroPower3").GetComponent<UILabel>();
		m_Hero4 = gameObject.transform.FindChild("m_uipos/m_uipos_LordRankView/Sprite_ViewFrame/MaxAbilityHeroPos/m_Hero4").gameObject;
		m_HeroPos4 = gameObject.transform.FindChild("m_uipos/m_uipos_LordRankView/Sprite_ViewFrame/MaxAbilityHeroPos/m_Hero4/m_HeroPos4").gameObject;
		m_Label_HeroName4 = gameObject.transform.FindChild("m_uipos/m_uipos_LordRankView/Sprite_ViewFrame/MaxAbilityHeroPos/m_Hero4/m_Label_HeroName4").GetComponent<UILabel>();
		m_Label_HeroPower4 = gameObject.transform.FindChild("m_uipos/m_uipos_LordRankView/Sprite_ViewFrame/MaxAbilityHeroPos/m_Hero4/m_Label_HeroPower4").GetComponent<UILabel>();
		m_Hero5 = gameObject.transform.FindChild("m_uipos/m_uipos_LordRankView/Sprite_ViewFrame/MaxAbilityHeroPos/m_Hero5").gameObject;
		m_HeroPos5 = gameObject.transform.FindChild("m_uipos/m_uipos_LordRankView/Sprite_ViewFrame/MaxAbilityHeroPos/m_Hero5/m_HeroPos5").gameObject;
		m_Label_HeroName5 = gameObject.transform.FindChild("m_uipos/m_uipos_LordRankView/Sprite_ViewFrame/MaxAbilityHeroPos/m_Hero5/m_Label_HeroName5").GetComponent<UILabel>();
		m_Label_HeroPower5 = gameObject.transform.FindChild("m_uipos/m_uipos_LordRankView/Sprite_ViewFrame/MaxAbilityHeroPos/m_Hero5/m_Label_HeroPower5").GetComponent<UILabel>();
		m_Panel_View = gameObject.transform.FindChild("m_uipos/m_uipos_LordRankView/Sprite_ViewFrame/ViewFrame_panel/m_Panel_View").gameObject;
		m_UI_RankView = gameObject.transform.FindChild("m_uipos/m_uipos_LordRankView/Sprite_ViewFrame/ViewFrame_panel/m_Panel_View/m_UI_RankView").gameObject;
		// Stored as a GameObject, while its four children below are fetched as UILabel and
		// UISprite components.
		m_Sprite_bg = gameObject.transform.FindChild("m_uipos/m_uipos_LordRankView/m_Sprite_bg").gameObject;
		m_Label_bg1 = gameObject.transform.FindChild("m_uipos/m_uipos_LordRankView/m_Sprite_bg/m_Label_bg1").GetComponent<UILabel>();
		m_Sprite_bg2 = gameObject.transform.FindChild("m_uipos/m_uipos_LordRankView/m_Sprite_bg/m_Sprite_bg2").GetComponent<UISprite>();
		m_Sprite_bg4 = gameObject.transform.FindChild("m_uipos/m_uipos_LordRankView/m_Sprite_bg/m_Sprite_bg4").GetComponent<UISprite>();
		m_Sprite_bgblack = gameObject.transform.FindChild("m_uipos/m_uipos_LordRankView/m_Sprite_bg/m_Sprite_bgblack").GetComponent<UISprite>();
		// Looked up directly under m_uipos, outside both areas.
		m_Button_View = gameObject.transform.FindChild("m_uipos/m_Button_View").gameObject;
		// Final branch: m_GameObject_TopGroup, whose attribute rows use TopGroupCurAttrPos as
		// their parent node.
		m_GameObject_TopGroup = gameObject.transform.FindChild("m_uipos/m_GameObject_TopGroup").gameObject;
		m_Label_TopGroupCurAttr1Title = gameObject.transform.FindChild("m_uipos/m_GameObject_TopGroup/TopGroupCurAttrPos/m_Label_TopGroupCurAttr1Title").GetComponent<UILabel>();
		m_Label_TopGroupCurAttr1Num = gameObject.transform.FindChild("m_uipos/m_GameObject_TopGroup/TopGroupCurAttrPos/m_Label_TopGroupCurAttr1Title/m_Label_TopGroupCurAttr1Num").GetComponent<UILabel>();
		m_Label_TopGroupCurAttr2Title = gameObject.transform.FindChild("m_uipos/m_GameObject_TopGroup/TopGroupCurAttrPos/m_Label_TopGroupCurAttr2Title").GetComponent<UILabel>();
		m_Label_TopGroupCurAttr2Num = gameObject.transform.FindChild("m_uipos/m_GameObject_TopGroup/TopGroupCurAttrPos/m_Label_TopGroupCurAttr2Title/m_Label_TopGroupCurAttr2Num").GetComponent<UILabel>();
		m_Label_TopGroupCurAttr3Title = gameObject.transform.FindChild("m_uipos/m_GameObject_TopGroup/TopGroupCurAttrPos/m_Label_TopGroupCurAttr3Title").GetComponent<UILabel>();
		m_Label_TopGroupCurAttr3Num = gameObject.transform.FindChild("m_uipos/m_GameObject_TopGroup/TopGroupCurAttrPos/m_Label_TopGroupCurAttr3Title/m_Label_TopGroupCurAttr3Num").GetComponent<UILabel>();
		m_Label_TopGroupCurAttr4Title = gameObject.transform.FindChild("m_uipos/m_GameObject_TopGroup/TopGroupCurAttrPos/m_Label_TopGroupCurAttr4Title").GetComponent<UILabel>();
		m_Label_TopGroupCurAttr4Num = gameObject.transform.FindChild("m_uipos/m_GameObject_TopGroup/TopGroupCurAttrPos/m_Label_TopGroupCurAttr4Title/m_Label_TopGroupCurAttr4Num").GetComponent<UILabel>();
		// The rank sprite and name label are direct children of the top group, beside
		// TopGroupCurAttrPos rather than inside it.
		m_Sprite_TopRank = gameObject.transform.FindChild("m_uipos/m_GameObject_TopGroup/m_Sprite_TopRank").GetComponent<UISprite>();
		m_Label_TopRankName = gameObject.transform.FindChild("m_uipos/m_GameObject_TopGroup/m_Label_TopRankName").GetComponent<UILabel>();
	}
}

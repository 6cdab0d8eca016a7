/*
 * Collects references to the labels, sprites and containers of a treasure screen by looking each
 * one up by name under the script's own game object. InitView starts from the root transform and
 * enters the m_uipos child. From there it branches into three parts: the left anchor, holding chip
 * layouts of 4, 6 and 9 pieces; the right anchor, holding chip, finish and progress panels; and a
 * list of 13 fixed treasure entries. The fields are public and are only filled once InitView has
 * run to its end. An early return or a failed lookup leaves some or all of them at their earlier
 * values.
 */
using UnityEngine;

/// <summary>
/// Derives from UIScriptInfo and overrides only InitView. All of its state is the widget references
/// below, one per named node of the screen's object hierarchy, so any rename or move of a node in
/// that hierarchy must be matched in the path strings InitView uses.
/// </summary>
public class UI_TreasureUI : UIScriptInfo
{
	/// <summary>
	/// Root container, resolved as the direct child named m_uipos. Every other path in InitView
	/// begins with m_uipos/, so renaming this one node breaks every lookup at once.
	/// </summary>
	public GameObject m_uipos;

	/// <summary>
	/// Title label sitting directly under m_uipos, outside both anchors.
	/// </summary>
	public UILabel m_Label_TreasureTitle;

	/// <summary>
	/// Left anchor. It is the parent of the all-add-value button, the name and story labels, the
	/// chip layout container, the gun-locked group and the model position node.
	/// </summary>
	public GameObject m_Anchor_Left;

	/// <summary>
	/// Held as a GameObject rather than as a component, so InitView attaches no click behaviour to
	/// it; it only stores the node.
	/// </summary>
	public GameObject m_Button_AllAddValue;

	/// <summary>
	/// Child of m_Button_AllAddValue, so its path contains the button's name and must change
	/// whenever the button is renamed or moved.
	/// </summary>
	public UILabel m_Label_AllAddValue;

	/// <summary>
	/// Reached through an intermediate node named Treasurename that has no field of its own. That
	/// node must still exist for this lookup and the story label's lookup to succeed.
	/// </summary>
	public UILabel m_Label_Treasurename_general;

	/// <summary>
	/// Sibling of m_Label_Treasurename_general under the same Treasurename node.
	/// </summary>
	public UILabel m_Label_TreasureStory;

	/// <summary>
	/// Container for the three chip layouts and for the add description label. All four are found
	/// below it in InitView.
	/// </summary>
	public GameObject m_GameObject_TreasureMain;

	/// <summary>
	/// Layout container with four slots. Its direct children are ChipPicType4_1 to _4 and
	/// ChipNonePicType4_1 to _4, eight sprites in all.
	/// </summary>
	public GameObject m_GameObject_TreasureMainType_4;

	/// <summary>
	/// Pic sprites for this layout. Suffix k pairs each Pic sprite with the NonePic sprite of the
	/// same k under the same parent.
	/// </summary>
	public UISprite m_Sprite_ChipPicType4_1;

	public UISprite m_Sprite_ChipPicType4_2;

	public UISprite m_Sprite_ChipPicType4_3;

	public UISprite m_Sprite_ChipPicType4_4;

	/// <summary>
	/// NonePic sprites for the four-slot layout, matching the Pic sprites above one to one by
	/// suffix.
	/// </summary>
	public UISprite m_Sprite_ChipNonePicType4_1;

	public UISprite m_Sprite_ChipNonePicType4_2;

	public UISprite m_Sprite_ChipNonePicType4_3;

	public UISprite m_Sprite_ChipNonePicType4_4;

	/// <summary>
	/// Layout container with six slots, holding ChipPicType6_1 to _6 and ChipNonePicType6_1 to _6
	/// as direct children, twelve sprites in all.
	/// </summary>
	public GameObject m_GameObject_TreasureMainType_6;

	public UISprite m_Sprite_ChipPicType6_1;

	public UISprite m_Sprite_ChipPicType6_2;

	public UISprite m_Sprite_ChipPicType6_3;

	public UISprite m_Sprite_ChipPicType6_4;

	public UISprite m_Sprite_ChipPicType6_5;

	public UISprite m_Sprite_ChipPicType6_6;

	/// <summary>
	/// NonePic counterparts for the six-slot layout, again paired with the Pic sprites by suffix.
	/// </summary>
	public UISprite m_Sprite_ChipNonePicType6_1;

	public UISprite m_Sprite_ChipNonePicType6_2;

	public UISprite m_Sprite_ChipNonePicType6_3;

	public UISprite m_Sprite_ChipNonePicType6_4;

	public UISprite m_Sprite_ChipNonePicType6_5;

	public UISprite m_Sprite_ChipNonePicType6_6;

	/// <summary>
	/// Layout container with nine slots, holding ChipPicType9_1 to _9 and ChipNonePicType9_1 to _9
	/// as direct children, eighteen sprites in all.
	/// </summary>
	public GameObject m_GameObject_TreasureMainType_9;

	public UISprite m_Sprite_ChipPicType9_1;

	public UISprite m_Sprite_ChipPicType9_2;

	public UISprite m_Sprite_ChipPicType9_3;

	public UISprite m_Sprite_ChipPicType9_4;

	public UISprite m_Sprite_ChipPicType9_5;

	public UISprite m_Sprite_ChipPicType9_6;

	public UISprite m_Sprite_ChipPicType9_7;

	public UISprite m_Sprite_ChipPicType9_8;

	public UISprite m_Sprite_ChipPicType9_9;

	/// <summary>
	/// NonePic counterparts for the nine-slot layout, paired by suffix like the smaller layouts.
	/// </summary>
	public UISprite m_Sprite_ChipNonePicType9_1;

	public UISprite m_Sprite_ChipNonePicType9_2;

	public UISprite m_Sprite_ChipNonePicType9_3;

	public UISprite m_Sprite_ChipNonePicType9_4;

	public UISprite m_Sprite_ChipNonePicType9_5;

	public UISprite m_Sprite_ChipNonePicType9_6;

	public UISprite m_Sprite_ChipNonePicType9_7;

	public UISprite m_Sprite_ChipNonePicType9_8;

	public UISprite m_Sprite_ChipNonePicType9_9;

	/// <summary>
	/// Sits under an intermediate node GameObject_TreasureAddDec inside m_GameObject_TreasureMain,
	/// not inside any of the three layout containers. Hiding one layout therefore does not reach it
	/// through that layout.
	/// </summary>
	public UILabel m_Label_TreasureAddDec;

	/// <summary>
	/// Gun-locked group under the left anchor. Its label child is found separately below it.
	/// </summary>
	public GameObject m_GunLocked;

	public UILabel m_Label_UnlockedGun;

	/// <summary>
	/// Kept as a GameObject reference only; InitView places nothing at this node.
	/// </summary>
	public GameObject m_GameObject_TreasureModelPos;

	/// <summary>
	/// Right anchor. It holds the CurTreasureInfo intermediate node, which groups the chip, finish,
	/// finish-text and no-clear nodes, and it holds the progress board directly.
	/// </summary>
	public GameObject m_Anchor_Right;

	/// <summary>
	/// Chip info group inside CurTreasureInfo. It contains the NextChip and AddValue intermediate
	/// nodes, the need-item group and the get-chip and help buttons.
	/// </summary>
	public GameObject m_GameObject_ChipInfo;

	/// <summary>
	/// Found under the intermediate node NextChip, which has no field of its own.
	/// </summary>
	public UISprite m_Sprite_NextChipPic;

	public UILabel m_Label_NextChipIndex;

	/// <summary>
	/// Found under the intermediate node AddValue, which has no field of its own.
	/// </summary>
	public UILabel m_Label_ChipAddValueText;

	/// <summary>
	/// Need-item group whose two labels are direct children of it.
	/// </summary>
	public GameObject m_NeedItem;

	public UILabel m_Label_NeedItemName;

	public UILabel m_Label_NeedItemNum;

	/// <summary>
	/// Both buttons are held as plain GameObjects; no handler is wired to them here.
	/// </summary>
	public GameObject m_Button_GetChip;

	public GameObject m_Button_Help;

	/// <summary>
	/// Finish info group, a sibling of m_GameObject_ChipInfo under CurTreasureInfo. It contains the
	/// finish value label and the gun skill label.
	/// </summary>
	public GameObject m_GameObject_FinishInfo;

	public UILabel m_Label_FinishTreasureValue;

	public UILabel m_Label_GunskillInfo;

	/// <summary>
	/// Finish-text and no-clear nodes are further siblings under CurTreasureInfo, stored as
	/// GameObjects with no component lookup.
	/// </summary>
	public GameObject m_GameObject_FinishText;

	public GameObject m_GameObject_NoClear;

	/// <summary>
	/// Progress board found directly under the right anchor, not under CurTreasureInfo. Its
	/// background sprite and value label are its direct children.
	/// </summary>
	public GameObject m_GameObject_ProBoard;

	public UISprite m_Sprite_ProBoardBG;

	public UILabel m_Label_ProTreasureValue;

	/// <summary>
	/// List container directly under m_uipos, a sibling of both anchors. The entries live in its
	/// panel child, while the arrow sprite hangs on the container itself.
	/// </summary>
	public GameObject m_GameObject_TreasureList;

	/// <summary>
	/// Panel that directly holds the 13 entry nodes, m_GameObject_TreasureID_1 to _13.
	/// </summary>
	public GameObject m_GameObject_TreasureListPanel;

	/// <summary>
	/// Entry 1. Each entry n has seven fields: the entry node, a name label, Ps, Haved and Select
	/// sprites as direct children, a logo button, and a logo sprite nested inside that button.
	/// </summary>
	public GameObject m_GameObject_TreasureID_1;

	public UILabel m_Label_Treasurename_1;

	public UISprite m_Sprite_TreasurePs_1;

	public UISprite m_Sprite_TreasureHaved_1;

	public GameObject m_Button_TreasureLogo_1;

	/// <summary>
	/// Unlike the other sprites of the entry, the logo sprite is a child of the logo button, so its
	/// path has one more segment.
	/// </summary>
	public UISprite m_Sprite_TreasureLogo_1;

	public UISprite m_Sprite_TreasureSelect_1;

	/// <summary>
	/// Entries 2 to 13 repeat entry 1's seven-field pattern, with the suffix n changed in both the
	/// field name and every path segment.
	/// </summary>
	public GameObject m_GameObject_TreasureID_2;

	public UILabel m_Label_Treasurename_2;

	public UISprite m_Sprite_TreasurePs_2;

	public UISprite m_Sprite_TreasureHaved_2;

	public GameObject m_Button_TreasureLogo_2;

	public UISprite m_Sprite_TreasureLogo_2;

	public UISprite m_Sprite_TreasureSelect_2;

	public GameObject m_GameObject_TreasureID_3;

	public UILabel m_Label_Treasurename_3;

	public UISprite m_Sprite_TreasurePs_3;

	public UISprite m_Sprite_TreasureHaved_3;

	public GameObject m_Button_TreasureLogo_3;

	public UISprite m_Sprite_TreasureLogo_3;

	public UISprite m_Sprite_TreasureSelect_3;

	public GameObject m_GameObject_TreasureID_4;

	public UILabel m_Label_Treasurename_4;

	public UISprite m_Sprite_TreasurePs_4;

	public UISprite m_Sprite_TreasureHaved_4;

	public GameObject m_Button_TreasureLogo_4;

	public UISprite m_Sprite_TreasureLogo_4;

	public UISprite m_Sprite_TreasureSelect_4;

	public GameObject m_GameObject_TreasureID_5;

	public UILabel m_Label_Treasurename_5;

	public UISprite m_Sprite_TreasurePs_5;

	public UISprite m_Sprite_TreasureHaved_5;

	public GameObject m_Button_TreasureLogo_5;

	public UISprite m_Sprite_TreasureLogo_5;

	public UISprite m_Sprite_TreasureSelect_5;

	public GameObject m_GameObject_TreasureID_6;

	public UILabel m_Label_Treasurename_6;

	public UISprite m_Sprite_TreasurePs_6;

	public UISprite m_Sprite_TreasureHaved_6;

	public GameObject m_Button_TreasureLogo_6;

	public UISprite m_Sprite_TreasureLogo_6;

	public UISprite m_Sprite_TreasureSelect_6;

	public GameObject m_GameObject_TreasureID_7;

	public UILabel m_Label_Treasurename_7;

	public UISprite m_Sprite_TreasurePs_7;

	public UISprite m_Sprite_TreasureHaved_7;

	public GameObject m_Button_TreasureLogo_7;

	public UISprite m_Sprite_TreasureLogo_7;

	public UISprite m_Sprite_TreasureSelect_7;

	public GameObject m_GameObject_TreasureID_8;

	public UILabel m_Label_Treasurename_8;

	public UISprite m_Sprite_TreasurePs_8;

	public UISprite m_Sprite_TreasureHaved_8;

	public GameObject m_Button_TreasureLogo_8;

	public UISprite m_Sprite_TreasureLogo_8;

	public UISprite m_Sprite_TreasureSelect_8;

	public GameObject m_GameObject_TreasureID_9;

	public UILabel m_Label_Treasurename_9;

	public UISprite m_Sprite_TreasurePs_9;

	public UISprite m_Sprite_TreasureHaved_9;

	public GameObject m_Button_TreasureLogo_9;

	public UISprite m_Sprite_TreasureLogo_9;

	public UISprite m_Sprite_TreasureSelect_9;

	/// <summary>
	/// First entry with a two-digit suffix. Names are matched as whole strings, so a lookup for
	/// TreasureID_1 does not land on TreasureID_10.
	/// </summary>
	public GameObject m_GameObject_TreasureID_10;

	public UILabel m_Label_Treasurename_10;

	public UISprite m_Sprite_TreasurePs_10;

	public UISprite m_Sprite_TreasureHaved_10;

	public GameObject m_Button_TreasureLogo_10;

	public UISprite m_Sprite_TreasureLogo_10;

	public UISprite m_Sprite_TreasureSelect_10;

	public GameObject m_GameObject_TreasureID_11;

	public UILabel m_Label_Treasurename_11;

	public UISprite m_Sprite_TreasurePs_11;

	public UISprite m_Sprite_TreasureHaved_11;

	public GameObject m_Button_TreasureLogo_11;

	public UISprite m_Sprite_TreasureLogo_11;

	public UISprite m_Sprite_TreasureSelect_11;

	public GameObject m_GameObject_TreasureID_12;

	public UILabel m_Label_Treasurename_12;

	public UISprite m_Sprite_TreasurePs_12;

	public UISprite m_Sprite_TreasureHaved_12;

	public GameObject m_Button_TreasureLogo_12;

	public UISprite m_Sprite_TreasureLogo_12;

	public UISprite m_Sprite_TreasureSelect_12;

	/// <summary>
	/// Last of the 13 fixed entries; no list is built, so a fourteenth entry would need new fields
	/// and new lookups.
	/// </summary>
	public GameObject m_GameObject_TreasureID_13;

	public UILabel m_Label_Treasurename_13;

	public UISprite m_Sprite_TreasurePs_13;

	public UISprite m_Sprite_TreasureHaved_13;

	public GameObject m_Button_TreasureLogo_13;

	public UISprite m_Sprite_TreasureLogo_13;

	public UISprite m_Sprite_TreasureSelect_13;

	/// <summary>
	/// Arrow sprite attached to the list container itself rather than to the panel that holds the
	/// entries.
	/// </summary>
	public UISprite m_Sprite_TreasureListArrawLeft;

	/// <summary>
	/// Label directly under m_uipos named TreasurePS. It is separate from the per-entry
	/// m_Sprite_TreasurePs_n sprites, whose names differ in case and component type.
	/// </summary>
	public UILabel m_Label_TreasurePS;

	/// <summary>
	/// *** 功能实现说明：初始化组件脚本
	/// </summary>
	public override void InitView()
	{
		// Exits before any lookup when gameObject is null, so no field is touched and all keep
		// their earlier values. The method returns void, so this exit gives the caller no signal.
		if(gameObject == null) return;
		// FindChild follows a slash-separated path of child names from this transform, one level
		// per segment. If any segment is missing it yields null, and reading .gameObject from that
		// throws. InitView then stops, leaving the fields above the failing line assigned and all
		// later ones untouched.
		m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
		// Here a found node with no UILabel does not throw: GetComponent gives a null result and
		// the problem shows only when the label is used later. A missing node still throws,
		// because GetComponent is called on a null transform.
		m_Label_TreasureTitle = gameObject.transform.FindChild("m_uipos/m_Label_TreasureTitle").GetComponent<UILabel>();
		m_Anchor_Left = gameObject.transform.FindChild("m_uipos/m_Anchor_Left").gameObject;
		// The button is looked up before its label, but the order has no effect on the result.
		// Each lookup restarts from gameObject.transform and walks its whole path again rather
		// than reusing the transform found just before.
		m_Button_AllAddValue = gameObject.transform.FindChild("m_uipos/m_Anchor_Left/m_Button_AllAddValue").gameObject;
		m_Label_AllAddValue = gameObject.transform.FindChild("m_uipos/m_Anchor_Left/m_Button_AllAddValue/m_Label_AllAddValue").GetComponent<UILabel>();
		// Path passes through Treasurename, which is not stored. That node is required even though
		// no field refers to it.
		m_Label_Treasurename_general = gameObject.transform.FindChild("m_uipos/m_Anchor_Left/Treasurename/m_Label_Treasurename_general").GetComponent<UILabel>();
		m_Label_TreasureStory = gameObject.transform.FindChild("m_uipos/m_Anchor_Left/Treasurename/m_Label_TreasureStory").GetComponent<UILabel>();
		m_GameObject_TreasureMain = gameObject.transform.FindChild("m_uipos/m_Anchor_Left/m_GameObject_TreasureMain").gameObject;
		// Start of the four-slot layout block. Each sprite path ends in the layout container's
		// name plus the sprite's own name, e.g. k = 3 gives
		// .../m_GameObject_TreasureMainType_4/m_Sprite_ChipPicType4_3.
		m_GameObject_TreasureMainType_4 = gameObject.transform.FindChild("m_uipos/m_Anchor_Left/m_GameObject_TreasureMain/m_GameObject_TreasureMainType_4").gameObject;
		m_Sprite_ChipPicType4_1 = gameObject.transform.FindChild("m_uipos/m_Anchor_Left/m_GameObject_TreasureMain/m_GameObject_TreasureMainType_4/m_Sprite_ChipPicType4_1").GetComponent<UISprite>();
		m_Sprite_ChipPicType4_2 = gameObject.transform.FindChild("m_uipos/m_Anchor_Left/m_GameObject_TreasureMain/m_GameObject_TreasureMainType_4/m_Sprite_ChipPicType4_2").GetComponent<UISprite>();
		m_Sprite_ChipPicType4_3 = gameObject.transform.FindChild("m_uipos/m_Anchor_Left/m_GameObject_TreasureMain/m_GameObject_TreasureMainType_4/m_Sprite_ChipPicType4_3").GetComponent<UISprite>();
		m_Sprite_ChipPicType4_4 = gameObject.transform.FindChild("m_uipos/m_Anchor_Left/m_GameObject_TreasureMain/m_GameObject_TreasureMainType_4/m_Sprite_ChipPicType4_4").GetComponent<UISprite>();
		// NonePic lookups for the four-slot layout use the same parent as the Pic lookups, so
		// moving one set and not the other breaks only half of the pairs.
		m_Sprite_ChipNonePicType4_1 = gameObject.transform.FindChild("m_uipos/m_Anchor_Left/m_GameObject_TreasureMain/m_GameObject_TreasureMainType_4/m_Sprite_ChipNonePicType4_1").GetComponent<UISprite>();
		m_Sprite_ChipNonePicType4_2 = gameObject.transform.FindChild("m_uipos/m_Anchor_Left/m_GameObject_TreasureMain/m_GameObject_TreasureMainType_4/m_Sprite_ChipNonePicType4_2").GetComponent<UISprite>();
		m_Sprite_ChipNonePicType4_3 = gameObject.transform.FindChild("m_uipos/m_Anchor_Left/m_GameObject_TreasureMain/m_GameObject_TreasureMainType_4/m_Sprite_ChipNonePicType4_3").GetComponent<UISprite>();
		m_Sprite_ChipNonePicType4_4 = gameObject.transform.FindChild("m_uipos/m_Anchor_Left/m_GameObject_TreasureMain/m_GameObject_TreasureMainType_4/m_Sprite_ChipNonePicType4_4").GetComponent<UISprite>();
		// Six-slot block, built the same way as the four-slot one with the container name ending
		// in _6 and suffixes 1 to 6.
		m_GameObject_TreasureMainType_6 = gameObject.transform.FindChild("m_uipos/m_Anchor_Left/m_GameObject_TreasureMain/m_GameObject_TreasureMainType_6").gameObject;
		m_Sprite_ChipPicType6_1 = gameObject.transform.FindChild("m_uipos/m_Anchor_Left/m_GameObject_TreasureMain/m_GameObject_TreasureMainType_6/m_Sprite_ChipPicType6_1").GetComponent<UISprite>();
		m_Sprite_ChipPicType6_2 = gameObject.transform.FindChild("m_uipos/m_Anchor_Left/m_GameObject_TreasureMain/m_GameObject_TreasureMainType_6/m_Sprite_ChipPicType6_2").GetComponent<UISprite>();
		m_Sprite_ChipPicType6_3 = gameObject.transform.FindChild("m_uipos/m_Anchor_Left/m_GameObject_TreasureMain/m_GameObject_TreasureMainType_6/m_Sprite_ChipPicType6_3").GetComponent<UISprite>();
		m_Sprite_ChipPicType6_4 = gameObject.transform.FindChild("m_uipos/m_Anchor_Left/m_GameObject_TreasureMain/m_GameObject_TreasureMainType_6/m_Sprite_ChipPicType6_4").GetComponent<UISprite>();
		m_Sprite_ChipPicType6_5 = gameObject.transform.FindChild("m_uipos/m_Anchor_Left/m_GameObject_TreasureMain/m_GameObject_TreasureMainType_6/m_Sprite_ChipPicType6_5").GetComponent<UISprite>();
		m_Sprite_ChipPicType6_6 = gameObject.transform.FindChild("m_uipos/m_Anchor_Left/m_GameObject_TreasureMain/m_GameObject_TreasureMainType_6/m_Sprite_ChipPicType6_6").GetComponent<UISprite>();
		// NonePic half of the six-slot block, suffixes 1 to 6 under the same container.
		m_Sprite_ChipNonePicType6_1 = gameObject.transform.FindChild("m_uipos/m_Anchor_Left/m_GameObject_TreasureMain/m_GameObject_TreasureMainType_6/m_Sprite_ChipNonePicType6_1").GetComponent<UISprite>();
		m_Sprite_ChipNonePicType6_2 = gameObject.transform.FindChild("m_uipos/m_Anchor_Left/m_GameObject_TreasureMain/m_GameObject_TreasureMainType_6/m_Sprite_ChipNonePicType6_2").GetComponent<UISprite>();
		m_Sprite_ChipNonePicType6_3 = gameObject.transform.FindChild("m_uipos/m_Anchor_Left/m_GameObject_TreasureMain/m_GameObject_TreasureMainType_6/m_Sprite_ChipNonePicType6_3").GetComponent<UISprite>();
		m_Sprite_ChipNonePicType6_4 = gameObject.transform.FindChild("m_uipos/m_Anchor_Left/m_GameObject_TreasureMain/m_GameObject_TreasureMainType_6/m_Sprite_ChipNonePicType6_4").GetComponent<UISprite>();
		m_Sprite_ChipNonePicType6_5 = gameObject.transform.FindChild("m_uipos/m_Anchor_Left/m_GameObject_TreasureMain/m_GameObject_TreasureMainType_6/m_Sprite_ChipNonePicType6_5").GetComponent<UISprite>();
		m_Sprite_ChipNonePicType6_6 = gameObject.transform.FindChild("m_uipos/m_Anchor_Left/m_GameObject_TreasureMain/m_GameObject_TreasureMainType_6/m_Sprite_ChipNonePicType6_6").GetComponent<UISprite>();
		// Nine-slot block. Suffixes here reach 9, the largest chip index in any layout.
		m_GameObject_TreasureMainType_9 = gameObject.transform.FindChild("m_uipos/m_Anchor_Left/m_GameObject_TreasureMain/m_GameObject_TreasureMainType_9").gameObject;
		m_Sprite_ChipPicType9_1 = gameObject.transform.FindChild("m_uipos/m_Anchor_Left/m_GameObject_TreasureMain/m_GameObject_TreasureMainType_9/m_Sprite_ChipPicType9_1").GetComponent<UISprite>();
		m_Sprite_ChipPicType9_2 = gameObject.transform.FindChild("m_uipos/m_Anchor_Left/m_GameObject_TreasureMain/m_GameObject_TreasureMainType_9/m_Sprite_ChipPicType9_2").GetComponent<UISprite>();
		m_Sprite_ChipPicType9_3 = gameObject.transform.FindChild("m_uipos/m_Anchor_Left/m_GameObject_TreasureMain/m_GameObject_TreasureMainType_9/m_Sprite_ChipPicType9_3").GetComponent<UISprite>();
		m_Sprite_ChipPicType9_4 = gameObject.transform.FindChild("m_uipos/m_Anchor_Left/m_GameObject_TreasureMain/m_GameObject_TreasureMainType_9/m_Sprite_ChipPicType9_4").GetComponent<UISprite>();
		m_Sprite_ChipPicType9_5 = gameObject.transform.FindChild("m_uipos/m_Anchor_Left/m_GameObject_TreasureMain/m_GameObject_TreasureMainType_9/m_Sprite_ChipPicType9_5").GetComponent<UISprite>();
		m_Sprite_ChipPicType9_6 = gameObject.transform.FindChild("m_uipos/m_Anchor_Left/m_GameObject_TreasureMain/m_GameObject_TreasureMainType_9/m_Sprite_ChipPicType9_6").GetComponent<UISprite>();
		m_Sprite_ChipPicType9_7 = gameObject.transform.FindChild("m_uipos/m_Anchor_Left/m_GameObject_TreasureMain/m_GameObject_TreasureMainType_9/m_Sprite_ChipPicType9_7").GetComponent<UISprite>();
		m_Sprite_ChipPicType9_8 = gameObject.transform.FindChild("m_uipos/m_Anchor_Left/m_GameObject_TreasureMain/m_GameObject_TreasureMainType_9/m_Sprite_ChipPicType9_8").GetComponent<UISprite>();
		m_Sprite_ChipPicType9_9 = gameObject.transform.FindChild("m_uipos/m_Anchor_Left/m_GameObject_TreasureMain/m_GameObject_TreasureMainType_9/m_Sprite_ChipPicType9_9").GetComponent<UISprite>();
		// NonePic half of the nine-slot block, suffixes 1 to 9.
		m_Sprite_ChipNonePicType9_1 = gameObject.transform.FindChild("m_uipos/m_Anchor_Left/m_GameObject_TreasureMain/m_GameObject_TreasureMainType_9/m_Sprite_ChipNonePicType9_1").GetComponent<UISprite>();
		m_Sprite_ChipNonePicType9_2 = gameObject.transform.FindChild("m_uipos/m_Anchor_Left/m_GameObject_TreasureMain/m_GameObject_TreasureMainType_9/m_Sprite_ChipNonePicType9_2").GetComponent<UISprite>();
		m_Sprite_ChipNonePicType9_3 = gameObject.transform.FindChild("m_uipos/m_Anchor_Left/m_GameObject_TreasureMain/m_GameObject_TreasureMainType_9/m_Sprite_ChipNonePicType9_3").GetComponent<UISprite>();
		m_Sprite_ChipNonePicType9_4 = gameObject.transform.FindChild("m_uipos/m_Anchor_Left/m_GameObject_TreasureMain/m_GameObject_TreasureMainType_9/m_Sprite_ChipNonePicType9_4").GetComponent<UISprite>();
		m_Sprite_ChipNonePicType9_5 = gameObject.transform.FindChild("m_uipos/m_Anchor_Left/m_GameObject_TreasureMain/m_GameObject_TreasureMainType_9/m_Sprite_ChipNonePicType9_5").GetComponent<UISprite>();
		m_Sprite_ChipNonePicType9_6 = gameObject.transform.FindChild("m_uipos/m_Anchor_Left/m_GameObject_TreasureMain/m_GameObject_TreasureMainType_9/m_Sprite_ChipNonePicType9_6").GetComponent<UISprite>();
		m_Sprite_ChipNonePicType9_7 = gameObject.transform.FindChild("m_uipos/m_Anchor_Left/m_GameObject_TreasureMain/m_GameObject_TreasureMainType_9/m_Sprite_ChipNonePicType9_7").GetComponent<UISprite>();
		m_Sprite_ChipNonePicType9_8 = gameObject.transform.FindChild("m_uipos/m_Anchor_Left/m_GameObject_TreasureMain/m_GameObject_TreasureMainType_9/m_Sprite_ChipNonePicType9_8").GetComponent<UISprite>();
		m_Sprite_ChipNonePicType9_9 = gameObject.transform.FindChild("m_uipos/m_Anchor_Left/m_GameObject_TreasureMain/m_GameObject_TreasureMainType_9/m_Sprite_ChipNonePicType9_9").GetComponent<UISprite>();
		// Goes through GameObject_TreasureAddDec, an unstored node inside
		// m_GameObject_TreasureMain.
		m_Label_TreasureAddDec = gameObject.transform.FindChild("m_uipos/m_Anchor_Left/m_GameObject_TreasureMain/GameObject_TreasureAddDec/m_Label_TreasureAddDec").GetComponent<UILabel>();
		// Gun-locked group, then its label as a direct child on the next line.
		m_GunLocked = gameObject.transform.FindChild("m_uipos/m_Anchor_Left/m_GunLocked").gameObject;
		m_Label_UnlockedGun = gameObject.transform.FindChild("m_uipos/m_Anchor_Left/m_GunLocked/m_Label_UnlockedGun").GetComponent<UILabel>();
		m_GameObject_TreasureModelPos = gameObject.transform.FindChild("m_uipos/m_Anchor_Left/m_GameObject_TreasureModelPos").gameObject;
		// Right-anchor lookups start here. Every following path up to the list block goes through
		// m_uipos/m_Anchor_Right.
		m_Anchor_Right = gameObject.transform.FindChild("m_uipos/m_Anchor_Right").gameObject;
		// CurTreasureInfo is an unstored intermediate node shared by the chip info, finish info,
		// finish text and no-clear paths.
		m_GameObject_ChipInfo = gameObject.transform.FindChild("m_uipos/m_Anchor_Right/CurTreasureInfo/m_GameObject_ChipInfo").gameObject;
		// NextChip and AddValue are further unstored nodes, each needed only by the lookups that
		// pass through it.
		m_Sprite_NextChipPic = gameObject.transform.FindChild("m_uipos/m_Anchor_Right/CurTreasureInfo/m_GameObject_ChipInfo/NextChip/m_Sprite_NextChipPic").GetComponent<UISprite>();
		m_Label_NextChipIndex = gameObject.transform.FindChild("m_uipos/m_Anchor_Right/CurTreasureInfo/m_GameObject_ChipInfo/NextChip/m_Label_NextChipIndex").GetComponent<UILabel>();
		m_Label_ChipAddValueText = gameObject.transform.FindChild("m_uipos/m_Anchor_Right/CurTreasureInfo/m_GameObject_ChipInfo/AddValue/m_Label_ChipAddValueText").GetComponent<UILabel>();
		// Need-item group, followed by its two labels as direct children.
		m_NeedItem = gameObject.transform.FindChild("m_uipos/m_Anchor_Right/CurTreasureInfo/m_GameObject_ChipInfo/m_NeedItem").gameObject;
		m_Label_NeedItemName = gameObject.transform.FindChild("m_uipos/m_Anchor_Right/CurTreasureInfo/m_GameObject_ChipInfo/m_NeedItem/m_Label_NeedItemName").GetComponent<UILabel>();
		m_Label_NeedItemNum = gameObject.transform.FindChild("m_uipos/m_Anchor_Right/CurTreasureInfo/m_GameObject_ChipInfo/m_NeedItem/m_Label_NeedItemNum").GetComponent<UILabel>();
		// Buttons are stored as GameObjects, with no component requested, so only their node names
		// must match.
		m_Button_GetChip = gameObject.transform.FindChild("m_uipos/m_Anchor_Right/CurTreasureInfo/m_GameObject_ChipInfo/m_Button_GetChip").gameObject;
		m_Button_Help = gameObject.transform.FindChild("m_uipos/m_Anchor_Right/CurTreasureInfo/m_GameObject_ChipInfo/m_Button_Help").gameObject;
		// Finish info group and its two labels, siblings of the chip info group under
		// CurTreasureInfo.
		m_GameObject_FinishInfo = gameObject.transform.FindChild("m_uipos/m_Anchor_Right/CurTreasureInfo/m_GameObject_FinishInfo").gameObject;
		m_Label_FinishTreasureValue = gameObject.transform.FindChild("m_uipos/m_Anchor_Right/CurTreasureInfo/m_GameObject_FinishInfo/m_Label_FinishTreasureValue").GetComponent<UILabel>();
		m_Label_GunskillInfo = gameObject.transform.FindChild("m_uipos/m_Anchor_Right/CurTreasureInfo/m_GameObject_FinishInfo/m_Label_GunskillInfo").GetComponent<UILabel>();
		// Two plain nodes taken as GameObjects, no component needed.
		m_GameObject_FinishText = gameObject.transform.FindChild("m_uipos/m_Anchor_Right/CurTreasureInfo/m_GameObject_FinishText").gameObject;
		m_GameObject_NoClear = gameObject.transform.FindChild("m_uipos/m_Anchor_Right/CurTreasureInfo/m_GameObject_NoClear").gameObject;
		// Progress board path skips CurTreasureInfo and sits directly on the right anchor.
		m_GameObject_ProBoard = gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_ProBoard").gameObject;
		m_Sprite_ProBoardBG = gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_ProBoard/m_Sprite_ProBoardBG").GetComponent<UISprite>();
		m_Label_ProTreasureValue = gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_ProBoard/m_Label_ProTreasureValue").GetComponent<UILabel>();
		// List lookups begin. The container is found first, then the panel one level below it.
		m_GameObject_TreasureList = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList").gameObject;
		m_GameObject_TreasureListPanel = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel").gameObject;
		// Entry 1 block. For any n the logo sprite path is
		// .../m_GameObject_TreasureID_n/m_Button_TreasureLogo_n/m_Sprite_TreasureLogo_n, so for n
		// = 7 the last three segments are m_GameObject_TreasureID_7, m_Button_TreasureLogo_7 and
		// m_Sprite_TreasureLogo_7.
		m_GameObject_TreasureID_1 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_1").gameObject;
		m_Label_Treasurename_1 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_1/m_Label_Treasurename_1").GetComponent<UILabel>();
		m_Sprite_TreasurePs_1 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_1/m_Sprite_TreasurePs_1").GetComponent<UISprite>();
		m_Sprite_TreasureHaved_1 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_1/m_Sprite_TreasureHaved_1").GetComponent<UISprite>();
		m_Button_TreasureLogo_1 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_1/m_Button_TreasureLogo_1").gameObject;
		m_Sprite_TreasureLogo_1 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_1/m_Button_TreasureLogo_1/m_Sprite_TreasureLogo_1").GetComponent<UISprite>();
		m_Sprite_TreasureSelect_1 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_1/m_Sprite_TreasureSelect_1").GetComponent<UISprite>();
		// Entry 2 block, the same seven lookups as entry 1 with suffix 2 in every n-bearing
		// segment.
		m_GameObject_TreasureID_2 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_2").gameObject;
		m_Label_Treasurename_2 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_2/m_Label_Treasurename_2").GetComponent<UILabel>();
		m_Sprite_TreasurePs_2 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_2/m_Sprite_TreasurePs_2").GetComponent<UISprite>();
		m_Sprite_TreasureHaved_2 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_2/m_Sprite_TreasureHaved_2").GetComponent<UISprite>();
		m_Button_TreasureLogo_2 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_2/m_Button_TreasureLogo_2").gameObject;
		m_Sprite_TreasureLogo_2 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_2/m_Button_TreasureLogo_2/m_Sprite_TreasureLogo_2").GetComponent<UISprite>();
		m_Sprite_TreasureSelect_2 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_2/m_Sprite_TreasureSelect_2").GetComponent<UISprite>();
		// Entry 3 block. Every entry block has the same fixed order: entry node, name label, Ps,
		// Haved, logo button, logo sprite, select sprite.
		m_GameObject_TreasureID_3 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_3").gameObject;
		m_Label_Treasurename_3 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_3/m_Label_Treasurename_3").GetComponent<UILabel>();
		m_Sprite_TreasurePs_3 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_3/m_Sprite_TreasurePs_3").GetComponent<UISprite>();
		m_Sprite_TreasureHaved_3 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_3/m_Sprite_TreasureHaved_3").GetComponent<UISprite>();
		m_Button_TreasureLogo_3 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_3/m_Button_TreasureLogo_3").gameObject;
		m_Sprite_TreasureLogo_3 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_3/m_Button_TreasureLogo_3/m_Sprite_TreasureLogo_3").GetComponent<UISprite>();
		m_Sprite_TreasureSelect_3 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_3/m_Sprite_TreasureSelect_3").GetComponent<UISprite>();
		m_GameObject_TreasureID_4 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_4").gameObject;
		m_Label_Treasurename_4 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_4/m_Label_Treasurename_4").GetComponent<UILabel>();
		m_Sprite_TreasurePs_4 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_4/m_Sprite_TreasurePs_4").GetComponent<UISprite>();
		m_Sprite_TreasureHaved_4 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_4/m_Sprite_TreasureHaved_4").GetComponent<UISprite>();
		m_Button_TreasureLogo_4 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_4/m_Button_TreasureLogo_4").gameObject;
		m_Sprite_TreasureLogo_4 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_4/m_Button_TreasureLogo_4/m_Sprite_TreasureLogo_4").GetComponent<UISprite>();
		m_Sprite_TreasureSelect_4 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_4/m_Sprite_TreasureSelect_4").GetComponent<UISprite>();
		m_GameObject_TreasureID_5 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_5").gameObject;
		m_Label_Treasurename_5 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_5/m_Label_Treasurename_5").GetComponent<UILabel>();
		m_Sprite_TreasurePs_5 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_5/m_Sprite_TreasurePs_5").GetComponent<UISprite>();
		m_Sprite_TreasureHaved_5 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_5/m_Sprite_TreasureHaved_5").GetComponent<UISprite>();
		m_Button_TreasureLogo_5 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_5/m_Button_TreasureLogo_5").gameObject;
		m_Sprite_TreasureLogo_5 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_5/m_Button_TreasureLogo_5/m_Sprite_TreasureLogo_5").GetComponent<UISprite>();
		m_Sprite_TreasureSelect_5 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_5/m_Sprite_TreasureSelect_5").GetComponent<UISprite>();
		m_GameObject_TreasureID_6 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_6").gameObject;
		m_Label_Treasurename_6 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_6/m_Label_Treasurename_6").GetComponent<UILabel>();
		m_Sprite_TreasurePs_6 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_6/m_Sprite_TreasurePs_6").GetComponent<UISprite>();
		m_Sprite_TreasureHaved_6 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_6/m_Sprite_TreasureHaved_6").GetComponent<UISprite>();
		m_Button_TreasureLogo_6 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_6/m_Button_TreasureLogo_6").gameObject;
		m_Sprite_TreasureLogo_6 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_6/m_Button_TreasureLogo_6/m_Sprite_TreasureLogo_6").GetComponent<UISprite>();
		m_Sprite_TreasureSelect_6 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_6/m_Sprite_TreasureSelect_6").GetComponent<UISprite>();
		m_GameObject_TreasureID_7 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_7").gameObject;
		m_Label_Treasurename_7 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_7/m_Label_Treasurename_7").GetComponent<UILabel>();
		m_Sprite_TreasurePs_7 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_7/m_Sprite_TreasurePs_7").GetComponent<UISprite>();
		m_Sprite_TreasureHaved_7 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_7/m_Sprite_TreasureHaved_7").GetComponent<UISprite>();
		m_Button_TreasureLogo_7 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_7/m_Button_TreasureLogo_7").gameObject;
		m_Sprite_TreasureLogo_7 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_7/m_Button_TreasureLogo_7/m_Sprite_TreasureLogo_7").GetComponent<UISprite>();
		m_Sprite_TreasureSelect_7 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_7/m_Sprite_TreasureSelect_7").GetComponent<UISprite>();
		m_GameObject_TreasureID_8 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_8").gameObject;
		m_Label_Treasurename_8 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_8/m_Label_Treasurename_8").GetComponent<UILabel>();
		m_Sprite_TreasurePs_8 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_8/m_Sprite_TreasurePs_8").GetComponent<UISprite>();
		m_Sprite_TreasureHaved_8 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_8/m_Sprite_TreasureHaved_8").GetComponent<UISprite>();
		m_Button_TreasureLogo_8 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_8/m_Button_TreasureLogo_8").gameObject;
		m_Sprite_TreasureLogo_8 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_8/m_Button_TreasureLogo_8/m_Sprite_TreasureLogo_8").GetComponent<UISprite>();
		m_Sprite_TreasureSelect_8 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_8/m_Sprite_TreasureSelect_8").GetComponent<UISprite>();
		m_GameObject_TreasureID_9 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_9").gameObject;
		m_Label_Treasurename_9 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_9/m_Label_Treasurename_9").GetComponent<UILabel>();
		m_Sprite_TreasurePs_9 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_9/m_Sprite_TreasurePs_9").GetComponent<UISprite>();
		m_Sprite_TreasureHaved_9 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_9/m_Sprite_TreasureHaved_9").GetComponent<UISprite>();
		m_Button_TreasureLogo_9 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_9/m_Button_TreasureLogo_9").gameObject;
		m_Sprite_TreasureLogo_9 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_9/m_Button_TreasureLogo_9/m_Sprite_TreasureLogo_9").GetComponent<UISprite>();
		m_Sprite_TreasureSelect_9 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_9/m_Sprite_TreasureSelect_9").GetComponent<UISprite>();
		// Entry 10 block. Exact name matching keeps these lookups apart from entry 1's even though
		// the names share the prefix TreasureID_1.
		m_GameObject_TreasureID_10 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_10").gameObject;
		m_Label_Treasurename_10 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_10/m_Label_Treasurename_10").GetComponent<UILabel>();
		m_Sprite_TreasurePs_10 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_10/m_Sprite_TreasurePs_10").GetComponent<UISprite>();
		m_Sprite_TreasureHaved_10 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_10/m_Sprite_TreasureHaved_10").GetComponent<UISprite>();
		m_Button_TreasureLogo_10 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_10/m_Button_TreasureLogo_10").gameObject;
		m_Sprite_TreasureLogo_10 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_10/m_Button_TreasureLogo_10/m_Sprite_TreasureLogo_10").GetComponent<UISprite>();
		m_Sprite_TreasureSelect_10 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_10/m_Sprite_TreasureSelect_10").GetComponent<UISprite>();
		m_GameObject_TreasureID_11 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_11").gameObject;
		m_Label_Treasurename_11 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_11/m_Label_Treasurename_11").GetComponent<UILabel>();
		m_Sprite_TreasurePs_11 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_11/m_Sprite_TreasurePs_11").GetComponent<UISprite>();
		m_Sprite_TreasureHaved_11 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_11/m_Sprite_TreasureHaved_11").GetComponent<UISprite>();
		m_Button_TreasureLogo_11 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_11/m_Button_TreasureLogo_11").gameObject;
		m_Sprite_TreasureLogo_11 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_11/m_Button_TreasureLogo_11/m_Sprite_TreasureLogo_11").GetComponent<UISprite>();
		m_Sprite_TreasureSelect_11 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_11/m_Sprite_TreasureSelect_11").GetComponent<UISprite>();
		m_GameObject_TreasureID_12 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_12").gameObject;
		m_Label_Treasurename_12 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_12/m_Label_Treasurename_12").GetComponent<UILabel>();
		m_Sprite_TreasurePs_12 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_12/m_Sprite_TreasurePs_12").GetComponent<UISprite>();
		m_Sprite_TreasureHaved_12 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_12/m_Sprite_TreasureHaved_12").GetComponent<UISprite>();
		m_Button_TreasureLogo_12 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_12/m_Button_TreasureLogo_12").gameObject;
		m_Sprite_TreasureLogo_12 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_12/m_Button_TreasureLogo_12/m_Sprite_TreasureLogo_12").GetComponent<UISprite>();
		m_Sprite_TreasureSelect_12 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_12/m_Sprite_TreasureSelect_12").GetComponent<UISprite>();
		// Entry 13 block, the last one. An entry node missing from the hierarchy throws here and
		// skips the arrow and TreasurePS lookups that follow.
		m_GameObject_TreasureID_13 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_13").gameObject;
		m_Label_Treasurename_13 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_13/m_Label_Treasurename_13").GetComponent<UILabel>();
		m_Sprite_TreasurePs_13 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_13/m_Sprite_TreasurePs_13").GetComponent<UISprite>();
		m_Sprite_TreasureHaved_13 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_13/m_Sprite_TreasureHaved_13").GetComponent<UISprite>();
		m_Button_TreasureLogo_13 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_13/m_Button_TreasureLogo_13").gameObject;
		m_Sprite_TreasureLogo_13 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_13/m_Button_TreasureLogo_13/m_Sprite_TreasureLogo_13").GetComponent<UISprite>();
		m_Sprite_TreasureSelect_13 = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_GameObject_TreasureListPanel/m_GameObject_TreasureID_13/m_Sprite_TreasureSelect_13").GetComponent<UISprite>();
		// Arrow path stops at the list container and does not enter
		// m_GameObject_TreasureListPanel.
		m_Sprite_TreasureListArrawLeft = gameObject.transform.FindChild("m_uipos/m_GameObject_TreasureList/m_Sprite_TreasureListArrawLeft").GetComponent<UISprite>();
		// Final lookup. Only when this line completes has every field been assigned by this call.
		m_Label_TreasurePS = gameObject.transform.FindChild("m_uipos/m_Label_TreasurePS").GetComponent<UILabel>();
	}
}

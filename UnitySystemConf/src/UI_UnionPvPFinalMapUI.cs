/*
 * Binds references to the child objects of a map panel: background sprites, map name and
 * description labels, two description groups and an own-info group, team buttons, a list
 * container, a tip with cancel and confirm buttons, and a group holding a power number with an
 * edit sub-panel. InitView walks fixed paths from the gameObject root through m_uipos and stores
 * each result in a public field, which other code then works through. Several paths pass through
 * grouping nodes such as GameObject_bg, GameObject_MapDec, GameObject_AddTeam and
 * GameObject_MyUnionList that are not stored themselves. A missing node throws and leaves the
 * later fields unassigned, and a null gameObject leaves all of them untouched.
 */
using UnityEngine;

/// <summary>
/// Holds no state besides the bound references; InitView overwrites every public field each time it
/// runs.
/// </summary>
public class UI_UnionPvPFinalMapUI :UIScriptInfo
{
	public GameObject m_uipos;
	public UISprite m_Sprite_AreaBG;
	public UISprite m_Sprite_bg_my;
	public UISprite m_Sprite_bgblack;
	public UISprite m_Sprite_bg_target;
	public UILabel m_Label_MapName;
	public UILabel m_Label_MapDec1;
	/// <summary>
	/// Container for m_Label_MapDecNum0 and m_Label_MapAddNum, so toggling its active state shows
	/// or hides both.
	/// </summary>
	public GameObject m_GameObject_Dec1;
	public UILabel m_Label_MapDecNum0;
	public UILabel m_Label_MapAddNum;
	/// <summary>
	/// Holds the three AttDecNum labels, numbered 0 to 2; m_GameObject_Dec2MyInfo below has the
	/// same three-label shape.
	/// </summary>
	public GameObject m_GameObject_Dec2;
	public UILabel m_Label_AttDecNum0;
	public UILabel m_Label_AttDecNum1;
	public UILabel m_Label_AttDecNum2;
	public GameObject m_GameObject_Dec2MyInfo;
	public UILabel m_Label_MyInfoDecNum0;
	public UILabel m_Label_MyInfoDecNum1;
	public UILabel m_Label_MyInfoDecNum2;
	public GameObject m_Button_AddTeam;
	public GameObject m_Button_OneAddTeam;
	/// <summary>
	/// Only the container is bound; no entries under it are looked up here.
	/// </summary>
	public GameObject m_GameObject_PointList1;
	/// <summary>
	/// Parent of both tip buttons and the tip label, so hiding it hides all three.
	/// </summary>
	public GameObject m_GameObject_Tip;
	public GameObject m_Button_Canel;
	public GameObject m_Button_Confirm;
	public UILabel m_Label_TipDec;
	/// <summary>
	/// Holds the need-power label, the input button and the m_GameObject_EditPower sub-panel;
	/// deactivating this group hides the sub-panel whatever that sub-panel's own active state is.
	/// </summary>
	public GameObject m_GameObject_UnionHostile;
	public UILabel m_Label_MapNeedPowerNum;
	public GameObject m_Button_InputPower;
	public GameObject m_GameObject_EditPower;
	public GameObject m_Button_Close_EditPower;
	public GameObject m_Button_EditPowerConfirm;
	public UILabel m_Label_EditPower;
	public GameObject m_CloseButton;
	public override void InitView()
	{
		// A destroyed object also compares equal to null through Unity's ==, so every field stays
		// as it was in that case too.
		if(gameObject == null)
			return;
		m_uipos = gameObject.transform.Find("m_uipos").gameObject; 
		// GameObject_bg is only a path step; each of its four sprites is bound by its own full
		// path from the root.
		m_Sprite_AreaBG = gameObject.transform.Find("m_uipos/GameObject_bg/m_Sprite_AreaBG").GetComponent<UISprite>(); 
		m_Sprite_bg_my = gameObject.transform.Find("m_uipos/GameObject_bg/m_Sprite_bg_my").GetComponent<UISprite>(); 
		m_Sprite_bgblack = gameObject.transform.Find("m_uipos/GameObject_bg/m_Sprite_bgblack").GetComponent<UISprite>(); 
		m_Sprite_bg_target = gameObject.transform.Find("m_uipos/GameObject_bg/m_Sprite_bg_target").GetComponent<UISprite>(); 
		m_Label_MapName = gameObject.transform.Find("m_uipos/GameObject_MapDec/m_Label_MapName").GetComponent<UILabel>(); 
		m_Label_MapDec1 = gameObject.transform.Find("m_uipos/GameObject_MapDec/m_Label_MapDec1").GetComponent<UILabel>(); 
		m_GameObject_Dec1 = gameObject.transform.Find("m_uipos/GameObject_MapDec/m_GameObject_Dec1").gameObject; 
		m_Label_MapDecNum0 = gameObject.transform.Find("m_uipos/GameObject_MapDec/m_GameObject_Dec1/m_Label_MapDecNum0").GetComponent<UILabel>(); 
		m_Label_MapAddNum = gameObject.transform.Find("m_uipos/GameObject_MapDec/m_GameObject_Dec1/m_Label_MapAddNum").GetComponent<UILabel>(); 
		m_GameObject_Dec2 = gameObject.transform.Find("m_uipos/GameObject_MapDec/m_GameObject_Dec2").gameObject; 
		m_Label_AttDecNum0 = gameObject.transform.Find("m_uipos/GameObject_MapDec/m_GameObject_Dec2/m_Label_AttDecNum0").GetComponent<UILabel>(); 
		m_Label_AttDecNum1 = gameObject.transform.Find("m_uipos/GameObject_MapDec/m_GameObject_Dec2/m_Label_AttDecNum1").GetComponent<UILabel>(); 
		m_Label_AttDecNum2 = gameObject.transform.Find("m_uipos/GameObject_MapDec/m_GameObject_Dec2/m_Label_AttDecNum2").GetComponent<UILabel>(); 
		m_GameObject_Dec2MyInfo = gameObject.transform.Find("m_uipos/GameObject_MapDec/m_GameObject_Dec2MyInfo").gameObject; 
		m_Label_MyInfoDecNum0 = gameObject.transform.Find("m_uipos/GameObject_MapDec/m_GameObject_Dec2MyInfo/m_Label_MyInfoDecNum0").GetComponent<UILabel>(); 
		m_Label_MyInfoDecNum1 = gameObject.transform.Find("m_uipos/GameObject_MapDec/m_GameObject_Dec2MyInfo/m_Label_MyInfoDecNum1").GetComponent<UILabel>(); 
		m_Label_MyInfoDecNum2 = gameObject.transform.Find("m_uipos/GameObject_MapDec/m_GameObject_Dec2MyInfo/m_Label_MyInfoDecNum2").GetComponent<UILabel>(); 
		// Buttons are kept as plain GameObjects, so any component on them has to be fetched from
		// the stored object.
		m_Button_AddTeam = gameObject.transform.Find("m_uipos/GameObject_AddTeam/m_Button_AddTeam").gameObject; 
		m_Button_OneAddTeam = gameObject.transform.Find("m_uipos/GameObject_AddTeam/m_Button_OneAddTeam").gameObject; 
		m_GameObject_PointList1 = gameObject.transform.Find("m_uipos/GameObject_MyUnionList/m_GameObject_PointList1").gameObject; 
		m_GameObject_Tip = gameObject.transform.Find("m_uipos/m_GameObject_Tip").gameObject; 
		m_Button_Canel = gameObject.transform.Find("m_uipos/m_GameObject_Tip/m_Button_Canel").gameObject; 
		m_Button_Confirm = gameObject.transform.Find("m_uipos/m_GameObject_Tip/m_Button_Confirm").gameObject; 
		m_Label_TipDec = gameObject.transform.Find("m_uipos/m_GameObject_Tip/m_Label_TipDec").GetComponent<UILabel>(); 
		m_GameObject_UnionHostile = gameObject.transform.Find("m_uipos/m_GameObject_UnionHostile").gameObject; 
		m_Label_MapNeedPowerNum = gameObject.transform.Find("m_uipos/m_GameObject_UnionHostile/m_Label_MapNeedPowerNum").GetComponent<UILabel>(); 
		m_Button_InputPower = gameObject.transform.Find("m_uipos/m_GameObject_UnionHostile/m_Button_InputPower").gameObject; 
		// Nested inside m_GameObject_UnionHostile, so moving the sub-panel in the prefab means
		// changing this path and the three below.
		m_GameObject_EditPower = gameObject.transform.Find("m_uipos/m_GameObject_UnionHostile/m_GameObject_EditPower").gameObject; 
		m_Button_Close_EditPower = gameObject.transform.Find("m_uipos/m_GameObject_UnionHostile/m_GameObject_EditPower/m_Button_Close_EditPower").gameObject; 
		m_Button_EditPowerConfirm = gameObject.transform.Find("m_uipos/m_GameObject_UnionHostile/m_GameObject_EditPower/m_Button_EditPowerConfirm").gameObject; 
		m_Label_EditPower = gameObject.transform.Find("m_uipos/m_GameObject_UnionHostile/m_GameObject_EditPower/m_Label_EditPower").GetComponent<UILabel>(); 
		// Sits directly under m_uipos with no group above it, so hiding any of the groups does not
		// hide it.
		m_CloseButton = gameObject.transform.Find("m_uipos/m_CloseButton").gameObject; 
	}
}

/*
 * Gathers the many parts of a staged panel into public fields in a single InitView pass. The top
 * area, the centre area, a tip box and an accounting overlay are each bound from paths that begin
 * at m_uipos. Several intermediate containers are only passed through in paths and get no field of
 * their own, so code that needs them must climb from a bound child's transform. This class assigns
 * nothing until InitView runs.
 */
using UnityEngine;

public class UI_UnionPvPFinalUI : UIScriptInfo
{
	public GameObject m_uipos;
	public GameObject m_TopTitle;
	public UISprite m_Sprite_TopBG;
	public GameObject m_CloseButton;
	public UISprite m_Sprite_Bg;
	public GameObject m_Anchor_Top;
	public UILabel m_Label_UnionNum0;
	public UILabel m_Label_UnionNum1;
	public UILabel m_Label_UnionName0;
	public UILabel m_Label_UnionName1;
	public GameObject m_GameObject_PVPResult;
	public UILabel m_Label_PVPResultText;
	public UILabel m_Label_PVPResultWinName;
	public GameObject m_GameObject_NextTarget;
	public UILabel m_Label_NextTargetText;
	public UILabel m_Label_NextTargetNameMy;
	public UILabel m_Label_NextTargetNameEnemy;
	public UILabel m_Label_PvPFinalType;
	public GameObject m_GameObject_PrMain;
	public UISprite m_Sprite_PrOn0;
	public UILabel m_Label_PrLastTime0;
	public UISprite m_Sprite_PrOn1;
	public UILabel m_Label_PrLastTime1;
	public UISprite m_Sprite_PrOn2;
	public UILabel m_Label_PrLastTime2;
	public UISprite m_Sprite_PrOn3;
	public UILabel m_Label_PrLastTime3;
	public GameObject m_Button_Readme;
	public GameObject m_Anchor_Center;
	public GameObject m_GameObject_WarMapPos0;
	public GameObject m_GameObject_WarMapPos1;
	public GameObject m_GameObject_WarMapPos2;
	public GameObject m_GameObject_ProcessFirst;
	public GameObject m_Button_EditTeam;
	public GameObject m_Button_OneAddTeam;
	public GameObject m_GameObject_ProcessSceond;
	public GameObject m_GameObject_ProcessThird;
	public GameObject m_Button_UnionHostile;
	public GameObject m_Button_MyUnion;
	public UILabel m_Label_MyUnionDec;
	public UILabel m_Label_UnionHostileDec;
	public GameObject m_GameObject_Tip;
	public UILabel m_Label_TipDec;
	public GameObject m_Button_Confirm;
	public GameObject m_Button_Canel;
	public GameObject m_GameObject_Accounting;
	public GameObject m_GameObject_Waiting;
	public UISprite m_Sprite_Waiting;

/// <summary>
/// Every lookup starts again from the root, so the lines can be reordered freely. A path that
/// doesn't match the prefab makes FindChild return null, and the access after it throws, leaving
/// every field below it unassigned.
/// </summary>
public override void InitView()
{
	if (gameObject == null)
	{
		// With no object there is no transform to search, so the fields keep whatever values they
		// had.
		return;
	}
	m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
	m_TopTitle = gameObject.transform.FindChild("m_uipos/m_TopTitle").gameObject;
	m_Sprite_TopBG = gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Sprite_TopBG").GetComponent<UISprite>();
	m_CloseButton = gameObject.transform.FindChild("m_uipos/m_TopTitle/m_CloseButton").gameObject;
	// GameObject_bg is only passed through here and gets no field of its own; only its sprite is
	// bound.
	m_Sprite_Bg = gameObject.transform.FindChild("m_uipos/GameObject_bg/m_Sprite_Bg").GetComponent<UISprite>();
	m_Anchor_Top = gameObject.transform.FindChild("m_uipos/m_Anchor_Top").gameObject;
	// The 0 and 1 labels come in matching pairs under GameObject_Process. That container has no
	// field, so it can be reached only as the transform parent of one of these children.
	m_Label_UnionNum0 = gameObject.transform.FindChild("m_uipos/m_Anchor_Top/GameObject_Process/m_Label_UnionNum0").GetComponent<UILabel>();
	m_Label_UnionNum1 = gameObject.transform.FindChild("m_uipos/m_Anchor_Top/GameObject_Process/m_Label_UnionNum1").GetComponent<UILabel>();
	m_Label_UnionName0 = gameObject.transform.FindChild("m_uipos/m_Anchor_Top/GameObject_Process/m_Label_UnionName0").GetComponent<UILabel>();
	m_Label_UnionName1 = gameObject.transform.FindChild("m_uipos/m_Anchor_Top/GameObject_Process/m_Label_UnionName1").GetComponent<UILabel>();
	m_GameObject_PVPResult = gameObject.transform.FindChild("m_uipos/m_Anchor_Top/GameObject_Process/m_GameObject_PVPResult").gameObject;
	m_Label_PVPResultText = gameObject.transform.FindChild("m_uipos/m_Anchor_Top/GameObject_Process/m_GameObject_PVPResult/m_Label_PVPResultText").GetComponent<UILabel>();
	m_Label_PVPResultWinName = gameObject.transform.FindChild("m_uipos/m_Anchor_Top/GameObject_Process/m_GameObject_PVPResult/m_Label_PVPResultWinName").GetComponent<UILabel>();
	// NextTarget is nested inside PVPResult, so deactivating PVPResult also hides the NextTarget
	// text and both name labels.
	m_GameObject_NextTarget = gameObject.transform.FindChild("m_uipos/m_Anchor_Top/GameObject_Process/m_GameObject_PVPResult/m_GameObject_NextTarget").gameObject;
	m_Label_NextTargetText = gameObject.transform.FindChild("m_uipos/m_Anchor_Top/GameObject_Process/m_GameObject_PVPResult/m_GameObject_NextTarget/m_Label_NextTargetText").GetComponent<UILabel>();
	m_Label_NextTargetNameMy = gameObject.transform.FindChild("m_uipos/m_Anchor_Top/GameObject_Process/m_GameObject_PVPResult/m_GameObject_NextTarget/m_Label_NextTargetNameMy").GetComponent<UILabel>();
	m_Label_NextTargetNameEnemy = gameObject.transform.FindChild("m_uipos/m_Anchor_Top/GameObject_Process/m_GameObject_PVPResult/m_GameObject_NextTarget/m_Label_NextTargetNameEnemy").GetComponent<UILabel>();
	m_Label_PvPFinalType = gameObject.transform.FindChild("m_uipos/m_Anchor_Top/GameObject_Process/m_Label_PvPFinalType").GetComponent<UILabel>();
	// PrMain holds four groups, GameObject_Pr0 to Pr3. Each group gives one sprite and one label
	// with the same index, and the groups themselves get no fields. Adding a fifth would need two
	// new fields and two new lookups.
	m_GameObject_PrMain = gameObject.transform.FindChild("m_uipos/m_Anchor_Top/GameObject_Process/m_GameObject_PrMain").gameObject;
	m_Sprite_PrOn0 = gameObject.transform.FindChild("m_uipos/m_Anchor_Top/GameObject_Process/m_GameObject_PrMain/GameObject_Pr0/m_Sprite_PrOn0").GetComponent<UISprite>();
	m_Label_PrLastTime0 = gameObject.transform.FindChild("m_uipos/m_Anchor_Top/GameObject_Process/m_GameObject_PrMain/GameObject_Pr0/m_Label_PrLastTime0").GetComponent<UILabel>();
	m_Sprite_PrOn1 = gameObject.transform.FindChild("m_uipos/m_Anchor_Top/GameObject_Process/m_GameObject_PrMain/GameObject_Pr1/m_Sprite_PrOn1").GetComponent<UISprite>();
	m_Label_PrLastTime1 = gameObject.transform.FindChild("m_uipos/m_Anchor_Top/GameObject_Process/m_GameObject_PrMain/GameObject_Pr1/m_Label_PrLastTime1").GetComponent<UILabel>();
	m_Sprite_PrOn2 = gameObject.transform.FindChild("m_uipos/m_Anchor_Top/GameObject_Process/m_GameObject_PrMain/GameObject_Pr2/m_Sprite_PrOn2").GetComponent<UISprite>();
	m_Label_PrLastTime2 = gameObject.transform.FindChild("m_uipos/m_Anchor_Top/GameObject_Process/m_GameObject_PrMain/GameObject_Pr2/m_Label_PrLastTime2").GetComponent<UILabel>();
	m_Sprite_PrOn3 = gameObject.transform.FindChild("m_uipos/m_Anchor_Top/GameObject_Process/m_GameObject_PrMain/GameObject_Pr3/m_Sprite_PrOn3").GetComponent<UISprite>();
	m_Label_PrLastTime3 = gameObject.transform.FindChild("m_uipos/m_Anchor_Top/GameObject_Process/m_GameObject_PrMain/GameObject_Pr3/m_Label_PrLastTime3").GetComponent<UILabel>();
	// The Readme button hangs directly from m_Anchor_Top, outside GameObject_Process, so it stays
	// visible when that container is turned off.
	m_Button_Readme = gameObject.transform.FindChild("m_uipos/m_Anchor_Top/m_Button_Readme").gameObject;
	m_Anchor_Center = gameObject.transform.FindChild("m_uipos/m_Anchor_Center").gameObject;
	// The three WarMapPos objects, 0 to 2, are bound as bare GameObjects, so only their transforms
	// and active state are reached through these fields.
	m_GameObject_WarMapPos0 = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_WarMapPos0").gameObject;
	m_GameObject_WarMapPos1 = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_WarMapPos1").gameObject;
	m_GameObject_WarMapPos2 = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_WarMapPos2").gameObject;
	m_GameObject_ProcessFirst = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_ProcessFirst").gameObject;
	// The EditTeam and OneAddTeam buttons live under ProcessFirst and are hidden whenever
	// ProcessFirst is inactive.
	m_Button_EditTeam = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_ProcessFirst/m_Button_EditTeam").gameObject;
	m_Button_OneAddTeam = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_ProcessFirst/m_Button_OneAddTeam").gameObject;
	// ProcessSceond is bound with none of its children, unlike ProcessFirst and ProcessThird.
	m_GameObject_ProcessSceond = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_ProcessSceond").gameObject;
	m_GameObject_ProcessThird = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_ProcessThird").gameObject;
	// The two buttons and the two description labels below all belong to ProcessThird and share
	// its visibility.
	m_Button_UnionHostile = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_ProcessThird/m_Button_UnionHostile").gameObject;
	m_Button_MyUnion = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_ProcessThird/m_Button_MyUnion").gameObject;
	m_Label_MyUnionDec = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_ProcessThird/m_Label_MyUnionDec").GetComponent<UILabel>();
	m_Label_UnionHostileDec = gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_ProcessThird/m_Label_UnionHostileDec").GetComponent<UILabel>();
	// The Tip box sits directly under m_uipos, outside both anchors, so it can be shown whatever
	// the state of the top and centre areas. Its Confirm and Canel buttons below are its children.
	m_GameObject_Tip = gameObject.transform.FindChild("m_uipos/m_GameObject_Tip").gameObject;
	m_Label_TipDec = gameObject.transform.FindChild("m_uipos/m_GameObject_Tip/m_Label_TipDec").GetComponent<UILabel>();
	m_Button_Confirm = gameObject.transform.FindChild("m_uipos/m_GameObject_Tip/m_Button_Confirm").gameObject;
	m_Button_Canel = gameObject.transform.FindChild("m_uipos/m_GameObject_Tip/m_Button_Canel").gameObject;
	m_GameObject_Accounting = gameObject.transform.FindChild("m_uipos/m_GameObject_Accounting").gameObject;
	// The Waiting object is two levels down and its sprite is three, so deactivating either
	// Accounting or Waiting hides the sprite.
	m_GameObject_Waiting = gameObject.transform.FindChild("m_uipos/m_GameObject_Accounting/m_GameObject_Waiting").gameObject;
	m_Sprite_Waiting = gameObject.transform.FindChild("m_uipos/m_GameObject_Accounting/m_GameObject_Waiting/m_Sprite_Waiting").GetComponent<UISprite>();
}
}

/*
 * Binds the widgets of a turntable panel to public fields by resolving fixed child paths under
 * this component's GameObject. InitView does a single pass, and other code reads the fields only
 * after it has run. Under m_uipos the hierarchy splits into a diamond total, a remaining-time
 * group, a shot button with its cost, a six-slot turntable, item-cost labels, a confirm subpanel,
 * and standalone level, VIP and flash widgets. Only the first three reward slots expose their
 * container GameObject; slots four to six are reached through containers that appear only as path
 * segments.
 */
using UnityEngine;using System;using System.Collections.Generic;
public class UI_BusShotTurntableUI : UIScriptInfo{
public GameObject m_uipos;
public UISprite m_Sprite_bg;
public UILabel m_Label_bg1;
public UISprite m_Sprite_bg2;
public UISprite m_Sprite_bg4;
public UILabel m_Label_DimandNum;
public GameObject m_GameObject_LastTime;
public UILabel m_Label_LastTime;
public UILabel m_Label_LastTimenNum;
public UILabel m_Label_BulltNum;
public GameObject m_Button_Shot;
public UISprite m_Background_Shot;
public UISprite m_Sprite_Bullt;
public UILabel m_Label_CostNum;
public GameObject m_GameObject_Turntable;
/// <summary>
/// Slots 1 to 3 each store a container GameObject plus three widgets, while slots 4 to 6 below
/// store only the three widgets.
/// </summary>
public GameObject m_GameObject_Reward1;
public UISprite m_Sprite_reward1;
public UILabel m_Label_reward1;
public UISprite m_Sprite_rewardget1;
public GameObject m_GameObject_Reward2;
public UISprite m_Sprite_reward2;
public UILabel m_Label_reward2;
public UISprite m_Sprite_rewardget2;
public GameObject m_GameObject_Reward3;
public UISprite m_Sprite_reward3;
public UILabel m_Label_reward3;
public UISprite m_Sprite_rewardget3;
public UISprite m_Sprite_reward4;
public UILabel m_Label_reward4;
public UISprite m_Sprite_rewardget4;
public UISprite m_Sprite_reward5;
public UILabel m_Label_reward5;
public UISprite m_Sprite_rewardget5;
/// <summary>
/// Slot 6 declares its rewardget sprite before its icon and label; each lookup matches its field by
/// path, not by declaration order.
/// </summary>
public UISprite m_Sprite_rewardget6;
public UISprite m_Sprite_reward6;
public UILabel m_Label_reward6;
public UILabel m_Label_OneCostNum;
public UILabel m_Label_HightGetNum;
public GameObject m_GameObject_BDbg;
public GameObject m_Button_Confirm;
public UISprite m_Background_BuyConfirm;
public UILabel m_Label_DiamondsNum;
public UILabel m_Label_CostDiamondsNum;
public UILabel m_Label_LimitLv;
public UISprite m_Sprite_FlashEffect;
public UILabel m_Label_NeedVIP;

public override void InitView(){
	// Unity's overloaded == also treats a destroyed object as null, so a torn-down view skips
	// every lookup and keeps its old field values.
	if (gameObject == null) {
	return;
	}
// Every lookup is relative to this object's transform. FindChild yields null for a path that no
// longer matches the prefab, and the chained .gameObject or GetComponent call then throws,
// stopping InitView part way with the later fields unset.
m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
// m_Sprite_bg is also a parent here: the label and the two sprites below are found under its path.
m_Sprite_bg = gameObject.transform.FindChild("m_uipos/m_Sprite_bg").GetComponent<UISprite>();
m_Label_bg1 = gameObject.transform.FindChild("m_uipos/m_Sprite_bg/m_Label_bg1").GetComponent<UILabel>();
m_Sprite_bg2 = gameObject.transform.FindChild("m_uipos/m_Sprite_bg/m_Sprite_bg2").GetComponent<UISprite>();
m_Sprite_bg4 = gameObject.transform.FindChild("m_uipos/m_Sprite_bg/m_Sprite_bg4").GetComponent<UISprite>();
// GameObject_TotalDimand is only a path segment with no field, so the diamond total is reached
// solely through this label.
m_Label_DimandNum = gameObject.transform.FindChild("m_uipos/GameObject_TotalDimand/m_Label_DimandNum").GetComponent<UILabel>();
// The remaining-time group also holds the bullet count, so deactivating m_GameObject_LastTime
// hides m_Label_BulltNum along with the time labels.
m_GameObject_LastTime = gameObject.transform.FindChild("m_uipos/m_GameObject_LastTime").gameObject;
m_Label_LastTime = gameObject.transform.FindChild("m_uipos/m_GameObject_LastTime/m_Label_LastTime").GetComponent<UILabel>();
m_Label_LastTimenNum = gameObject.transform.FindChild("m_uipos/m_GameObject_LastTime/m_Label_LastTimenNum").GetComponent<UILabel>();
m_Label_BulltNum = gameObject.transform.FindChild("m_uipos/m_GameObject_LastTime/m_Label_BulltNum").GetComponent<UILabel>();
// The shot button is stored as a GameObject, while its background is fetched as a UISprite from a
// child of the button. The bullet icon and the cost label are siblings of the button under
// GameObject_Shot.
m_Button_Shot = gameObject.transform.FindChild("m_uipos/GameObject_Shot/m_Button_Shot").gameObject;
m_Background_Shot = gameObject.transform.FindChild("m_uipos/GameObject_Shot/m_Button_Shot/m_Background_Shot").GetComponent<UISprite>();
m_Sprite_Bullt = gameObject.transform.FindChild("m_uipos/GameObject_Shot/m_Sprite_Bullt").GetComponent<UISprite>();
m_Label_CostNum = gameObject.transform.FindChild("m_uipos/GameObject_Shot/m_Label_CostNum").GetComponent<UILabel>();
// All six slots sit under m_GameObject_Turntable, so any transform applied to that object carries
// every slot with it.
m_GameObject_Turntable = gameObject.transform.FindChild("m_uipos/m_GameObject_Turntable").gameObject;
m_GameObject_Reward1 = gameObject.transform.FindChild("m_uipos/m_GameObject_Turntable/m_GameObject_Reward1").gameObject;
m_Sprite_reward1 = gameObject.transform.FindChild("m_uipos/m_GameObject_Turntable/m_GameObject_Reward1/m_Sprite_reward1").GetComponent<UISprite>();
m_Label_reward1 = gameObject.transform.FindChild("m_uipos/m_GameObject_Turntable/m_GameObject_Reward1/m_Label_reward1").GetComponent<UILabel>();
m_Sprite_rewardget1 = gameObject.transform.FindChild("m_uipos/m_GameObject_Turntable/m_GameObject_Reward1/m_Sprite_rewardget1").GetComponent<UISprite>();
m_GameObject_Reward2 = gameObject.transform.FindChild("m_uipos/m_GameObject_Turntable/m_GameObject_Reward2").gameObject;
m_Sprite_reward2 = gameObject.transform.FindChild("m_uipos/m_GameObject_Turntable/m_GameObject_Reward2/m_Sprite_reward2").GetComponent<UISprite>();
m_Label_reward2 = gameObject.transform.FindChild("m_uipos/m_GameObject_Turntable/m_GameObject_Reward2/m_Label_reward2").GetComponent<UILabel>();
m_Sprite_rewardget2 = gameObject.transform.FindChild("m_uipos/m_GameObject_Turntable/m_GameObject_Reward2/m_Sprite_rewardget2").GetComponent<UISprite>();
m_GameObject_Reward3 = gameObject.transform.FindChild("m_uipos/m_GameObject_Turntable/m_GameObject_Reward3").gameObject;
m_Sprite_reward3 = gameObject.transform.FindChild("m_uipos/m_GameObject_Turntable/m_GameObject_Reward3/m_Sprite_reward3").GetComponent<UISprite>();
m_Label_reward3 = gameObject.transform.FindChild("m_uipos/m_GameObject_Turntable/m_GameObject_Reward3/m_Label_reward3").GetComponent<UILabel>();
m_Sprite_rewardget3 = gameObject.transform.FindChild("m_uipos/m_GameObject_Turntable/m_GameObject_Reward3/m_Sprite_rewardget3").GetComponent<UISprite>();
// From slot 4 on, the container name drops the m_ prefix and has no field, so these three widgets
// are the only handles on slots 4 to 6.
m_Sprite_reward4 = gameObject.transform.FindChild("m_uipos/m_GameObject_Turntable/GameObject_Reward4/m_Sprite_reward4").GetComponent<UISprite>();
m_Label_reward4 = gameObject.transform.FindChild("m_uipos/m_GameObject_Turntable/GameObject_Reward4/m_Label_reward4").GetComponent<UILabel>();
m_Sprite_rewardget4 = gameObject.transform.FindChild("m_uipos/m_GameObject_Turntable/GameObject_Reward4/m_Sprite_rewardget4").GetComponent<UISprite>();
m_Sprite_reward5 = gameObject.transform.FindChild("m_uipos/m_GameObject_Turntable/GameObject_Reward5/m_Sprite_reward5").GetComponent<UISprite>();
m_Label_reward5 = gameObject.transform.FindChild("m_uipos/m_GameObject_Turntable/GameObject_Reward5/m_Label_reward5").GetComponent<UILabel>();
m_Sprite_rewardget5 = gameObject.transform.FindChild("m_uipos/m_GameObject_Turntable/GameObject_Reward5/m_Sprite_rewardget5").GetComponent<UISprite>();
m_Sprite_rewardget6 = gameObject.transform.FindChild("m_uipos/m_GameObject_Turntable/GameObject_Reward6/m_Sprite_rewardget6").GetComponent<UISprite>();
m_Sprite_reward6 = gameObject.transform.FindChild("m_uipos/m_GameObject_Turntable/GameObject_Reward6/m_Sprite_reward6").GetComponent<UISprite>();
m_Label_reward6 = gameObject.transform.FindChild("m_uipos/m_GameObject_Turntable/GameObject_Reward6/m_Label_reward6").GetComponent<UILabel>();
// Both item-cost labels come from the field-less GameObject_ItemCost container.
m_Label_OneCostNum = gameObject.transform.FindChild("m_uipos/GameObject_ItemCost/m_Label_OneCostNum").GetComponent<UILabel>();
m_Label_HightGetNum = gameObject.transform.FindChild("m_uipos/GameObject_ItemCost/m_Label_HightGetNum").GetComponent<UILabel>();
// The confirm subpanel groups a button, its background sprite and two diamond labels.
// m_Button_Confirm is stored as a GameObject, and its background is one of its children.
m_GameObject_BDbg = gameObject.transform.FindChild("m_uipos/m_GameObject_BDbg").gameObject;
m_Button_Confirm = gameObject.transform.FindChild("m_uipos/m_GameObject_BDbg/m_Button_Confirm").gameObject;
m_Background_BuyConfirm = gameObject.transform.FindChild("m_uipos/m_GameObject_BDbg/m_Button_Confirm/m_Background_BuyConfirm").GetComponent<UISprite>();
m_Label_DiamondsNum = gameObject.transform.FindChild("m_uipos/m_GameObject_BDbg/m_Label_DiamondsNum").GetComponent<UILabel>();
m_Label_CostDiamondsNum = gameObject.transform.FindChild("m_uipos/m_GameObject_BDbg/m_Label_CostDiamondsNum").GetComponent<UILabel>();
m_Label_LimitLv = gameObject.transform.FindChild("m_uipos/m_Label_LimitLv").GetComponent<UILabel>();
// The flash sprite sits under GameObject_FlashEffect, which, like the other field-less containers,
// is kept only as a path segment.
m_Sprite_FlashEffect = gameObject.transform.FindChild("m_uipos/GameObject_FlashEffect/m_Sprite_FlashEffect").GetComponent<UISprite>();
m_Label_NeedVIP = gameObject.transform.FindChild("m_uipos/m_Label_NeedVIP").GetComponent<UILabel>();
	}
}

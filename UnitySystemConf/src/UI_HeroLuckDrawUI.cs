/*
 * Resolves the nodes of a large panel's UI hierarchy, all of them under m_uipos, and stores them
 * in public fields for other code to work with. InitView, overriding the UIScriptInfo hook, checks
 * the inherited gameObject and then does one FindChild lookup per field, each from the root
 * transform. For each node it keeps either the GameObject itself or its UISprite or UILabel
 * component. The paths group the fields into a top bar, a tip block, and three purchase groups
 * (gold, diamond, ultimate), each with a one-time and a ten-time button. They also cover box and
 * left/right controls, a confirm button, a results area with one-item and ten-item layouts, name
 * badges with their outside labels, and a row of hot-hero and hot-soul anchor nodes.
 */
using UnityEngine;



public class UI_HeroLuckDrawUI:UIScriptInfo
{
	/// <summary>
	/// Parent of every other node listed below. Each later lookup repeats this prefix in its own
	/// path instead of searching from this field.
	/// </summary>
	public GameObject m_uipos;
	public GameObject m_TopBG;
	public UISprite m_Sprite_TopBG;
	public UISprite m_Sprite_bgblack;
	public GameObject m_Close;
	public GameObject m_BigTip;
	public UILabel m_Label_BigTip;
	public UILabel m_Label_SimpleTip;
	public GameObject m_Button_RewardShow;
	/// <summary>
	/// In the gold and diamond groups, the one-time button holds a cost container (stored as a
	/// GameObject) with the cost label inside, plus a free label beside it. The ten-time button's
	/// cost container gets no field.
	/// </summary>
	public GameObject m_GoldBuy;
	public GameObject m_Button_GoldBuy1Time;
	public UILabel m_Label_GoldBuy1TimeText;
	public GameObject m_GoldBuy1TimeCost;
	public UILabel m_Label_GoldBuy1TimeCost;
	public UILabel m_Label_GoldBuy1TimeFree;
	public GameObject m_Button_GoldBuy10Time;
	public UILabel m_Label_GoldBuy10TimeText;
	public UILabel m_Label_GoldBuy10TimeCost;
	public UILabel m_Label_GoldBuy1TimeFreeLeft;
	public GameObject m_DiamondBuy;
	public GameObject m_Button_DiamondBuy1Time;
	public UILabel m_Label_DiamondBuy1TimeText;
	public GameObject m_DiamondBuy1TimeCost;
	public UILabel m_Label_DiamondBuy1TimeCost;
	public UILabel m_Label_DiamondBuy1TimeFree;
	public GameObject m_Button_DiamondBuy10Time;
	public UILabel m_Label_DiamondBuy10TimeText;
	public UILabel m_Label_DiamondBuy10TimeCost;
	public UILabel m_Label_DiamondBuy1TimeFreeLeft;
	public GameObject m_UltimateBuy;
	public GameObject m_Button_UltimateBuy10Time;
	public UILabel m_Label_UltimateBuy10TimeText;
	public UILabel m_Label_UltimateBuy10TimeCost;
	public GameObject m_Button_UltimateBuy1Time;
	public UILabel m_Label_UltimateBuy1TimeText;
	public GameObject m_UltimateBuy1TimeCost;
	public UILabel m_Label_UltimateBuy1TimeCost;
	public GameObject m_Button_UltimateBack;
	public UILabel m_Label_UltimateBackText;
	public UILabel m_Label_VIPlimit;
	/// <summary>
	/// These three are named as buttons but typed UISprite. InitView stores the sprite component of
	/// each node, so code that needs the node itself has to go through the sprite's gameObject.
	/// </summary>
	public UISprite m_Button_goldBox;
	public UISprite m_Button_diamandBox;
	public UISprite m_Button_vipBox;
	public GameObject m_Button_Confirm;
	public UISprite m_Background_Confirm;
	public UILabel m_Label_Confirm;
	public UISprite m_Button_left;
	public UISprite m_Button_right;
	public GameObject m_GetItemBG;
	public GameObject m_GetItem1;
	public GameObject m_ItemPos;
	public UILabel m_Label_GetItemSimpleTip;
	public GameObject m_GetItem10;
	public GameObject m_10TimesItemPos;
	public UISprite m_Sprite_goldname;
	public UISprite m_Sprite_goldFreeReadyPoint;
	public UILabel m_Label_goldBuy1TimeFreeLeft_Out;
	public UILabel m_Label_goldBuy1TimeFree_Out;
	public UISprite m_Sprite_vipname;
	public UILabel m_Label_HotHeroTipEndTime_Out;
	public UISprite m_Sprite_diamandname;
	public UISprite m_Sprite_diamandFreeReadyPoint;
	public UILabel m_Label_diamandBuy1TimeFree_Out;
	public UILabel m_Label_diamandBuy1TimeFreeLeft_Out;
	/// <summary>
	/// Anchor positions are stored as plain GameObjects with no component fetched. m_HotSoulpos has
	/// no numeric suffix while its siblings run _2 to _5, giving five soul anchors in all.
	/// </summary>
	public GameObject m_HotHeropos1;
	public GameObject m_HotHeropos2;
	public GameObject m_HotSoulpos;
	public GameObject m_HotSoulpos_2;
	public GameObject m_HotSoulpos_3;
	public GameObject m_HotSoulpos_4;
	public GameObject m_HotSoulpos_5;
	public GameObject m_HotHeroTip;
	public UILabel m_Label_HotHeroTip;
	public UILabel m_Label_HotHeroSimpleTip;
	public UILabel m_Label_HotHeroTipEndTime;
	public GameObject m_GameObjectHotHeroEffPos;
	
	/// <summary>
	/// Overwrites every field on each call. If it returns early or throws partway, the fields not
	/// yet reached keep their previous values.
	/// </summary>
	public override void InitView()
	{
		// A null inherited gameObject means there is no hierarchy to search, so nothing is
		// assigned.
		if(gameObject==null)
		{
			return;
		}
		
		// If any path fails to match, FindChild returns null and reading .gameObject throws
		// NullReferenceException. The statements run top to bottom, so fields before the failing
		// one are already set and fields after it stay unassigned. Any rename in the hierarchy has
		// to be mirrored in these strings.
		m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
		
		m_TopBG = this.gameObject.transform.FindChild("m_uipos/m_TopBG").gameObject;
		
		// GetComponent yields a value that compares equal to null when the node exists but lacks
		// that component type. Such a mismatch shows up only when the field is used, not during
		// InitView.
		m_Sprite_TopBG = this.gameObject.transform.FindChild("m_uipos/m_TopBG/m_Sprite_TopBG").gameObject.GetComponent<UISprite>();
		
		m_Sprite_bgblack = this.gameObject.transform.FindChild("m_uipos/m_TopBG/m_Sprite_bgblack").gameObject.GetComponent<UISprite>();
		
		m_Close = this.gameObject.transform.FindChild("m_uipos/m_TopBG/m_Close").gameObject;
		
		m_BigTip = this.gameObject.transform.FindChild("m_uipos/m_BigTip").gameObject;
		
		m_Label_BigTip = this.gameObject.transform.FindChild("m_uipos/m_BigTip/m_Label_BigTip").gameObject.GetComponent<UILabel>();
		
		m_Label_SimpleTip = this.gameObject.transform.FindChild("m_uipos/m_BigTip/m_Label_SimpleTip").gameObject.GetComponent<UILabel>();
		
		m_Button_RewardShow = this.gameObject.transform.FindChild("m_uipos/m_Button_RewardShow").gameObject;
		
		m_GoldBuy = this.gameObject.transform.FindChild("m_uipos/m_GoldBuy").gameObject;
		
		m_Button_GoldBuy1Time = this.gameObject.transform.FindChild("m_uipos/m_GoldBuy/m_Button_GoldBuy1Time").gameObject;
		
		m_Label_GoldBuy1TimeText = this.gameObject.transform.FindChild("m_uipos/m_GoldBuy/m_Button_GoldBuy1Time/m_Label_GoldBuy1TimeText").gameObject.GetComponent<UILabel>();
		
		// The cost container is stored as a GameObject, separate from the label inside it, so the
		// two can be reached independently. The label is fetched from one level deeper by the next
		// lookup.
		m_GoldBuy1TimeCost = this.gameObject.transform.FindChild("m_uipos/m_GoldBuy/m_Button_GoldBuy1Time/m_GoldBuy1TimeCost").gameObject;
		
		m_Label_GoldBuy1TimeCost = this.gameObject.transform.FindChild("m_uipos/m_GoldBuy/m_Button_GoldBuy1Time/m_GoldBuy1TimeCost/m_Label_GoldBuy1TimeCost").gameObject.GetComponent<UILabel>();
		
		// The free label is a sibling of the cost container under the same button, not a child of
		// it.
		m_Label_GoldBuy1TimeFree = this.gameObject.transform.FindChild("m_uipos/m_GoldBuy/m_Button_GoldBuy1Time/m_Label_GoldBuy1TimeFree").gameObject.GetComponent<UILabel>();
		
		m_Button_GoldBuy10Time = this.gameObject.transform.FindChild("m_uipos/m_GoldBuy/m_Button_GoldBuy10Time").gameObject;
		
		m_Label_GoldBuy10TimeText = this.gameObject.transform.FindChild("m_uipos/m_GoldBuy/m_Button_GoldBuy10Time/m_Label_GoldBuy10TimeText").gameObject.GetComponent<UILabel>();
		
		// The ten-time cost label sits under an intermediate node, GoldBuy10TimeCost, which has no
		// field and no m_ prefix. It is still part of the path, so renaming it breaks this lookup.
		// The diamond and ultimate ten-time cost labels follow the same pattern.
		m_Label_GoldBuy10TimeCost = this.gameObject.transform.FindChild("m_uipos/m_GoldBuy/m_Button_GoldBuy10Time/GoldBuy10TimeCost/m_Label_GoldBuy10TimeCost").gameObject.GetComponent<UILabel>();
		
		// This label sits directly under m_GoldBuy, as a sibling of the two buttons rather than a
		// child of either. The diamond group places its matching label the same way.
		m_Label_GoldBuy1TimeFreeLeft = this.gameObject.transform.FindChild("m_uipos/m_GoldBuy/m_Label_GoldBuy1TimeFreeLeft").gameObject.GetComponent<UILabel>();
		
		m_DiamondBuy = this.gameObject.transform.FindChild("m_uipos/m_DiamondBuy").gameObject;
		
		m_Button_DiamondBuy1Time = this.gameObject.transform.FindChild("m_uipos/m_DiamondBuy/m_Button_DiamondBuy1Time").gameObject;
		
		m_Label_DiamondBuy1TimeText = this.gameObject.transform.FindChild("m_uipos/m_DiamondBuy/m_Button_DiamondBuy1Time/m_Label_DiamondBuy1TimeText").gameObject.GetComponent<UILabel>();
		
		m_DiamondBuy1TimeCost = this.gameObject.transform.FindChild("m_uipos/m_DiamondBuy/m_Button_DiamondBuy1Time/m_DiamondBuy1TimeCost").gameObject;
		
		m_Label_DiamondBuy1TimeCost = this.gameObject.transform.FindChild("m_uipos/m_DiamondBuy/m_Button_DiamondBuy1Time/m_DiamondBuy1TimeCost/m_Label_DiamondBuy1TimeCost").gameObject.GetComponent<UILabel>();
		
		m_Label_DiamondBuy1TimeFree = this.gameObject.transform.FindChild("m_uipos/m_DiamondBuy/m_Button_DiamondBuy1Time/m_Label_DiamondBuy1TimeFree").gameObject.GetComponent<UILabel>();
		
		m_Button_DiamondBuy10Time = this.gameObject.transform.FindChild("m_uipos/m_DiamondBuy/m_Button_DiamondBuy10Time").gameObject;
		
		m_Label_DiamondBuy10TimeText = this.gameObject.transform.FindChild("m_uipos/m_DiamondBuy/m_Button_DiamondBuy10Time/m_Label_DiamondBuy10TimeText").gameObject.GetComponent<UILabel>();
		
		m_Label_DiamondBuy10TimeCost = this.gameObject.transform.FindChild("m_uipos/m_DiamondBuy/m_Button_DiamondBuy10Time/DiamondBuy10TimeCost/m_Label_DiamondBuy10TimeCost").gameObject.GetComponent<UILabel>();
		
		m_Label_DiamondBuy1TimeFreeLeft = this.gameObject.transform.FindChild("m_uipos/m_DiamondBuy/m_Label_DiamondBuy1TimeFreeLeft").gameObject.GetComponent<UILabel>();
		
		// The ultimate group differs from gold and diamond. Its ten-time button is looked up
		// first, it has no free labels, and it adds a back button with a text label plus a
		// VIP-limit label directly under the group.
		m_UltimateBuy = this.gameObject.transform.FindChild("m_uipos/m_UltimateBuy").gameObject;
		
		m_Button_UltimateBuy10Time = this.gameObject.transform.FindChild("m_uipos/m_UltimateBuy/m_Button_UltimateBuy10Time").gameObject;
		
		m_Label_UltimateBuy10TimeText = this.gameObject.transform.FindChild("m_uipos/m_UltimateBuy/m_Button_UltimateBuy10Time/m_Label_UltimateBuy10TimeText").gameObject.GetComponent<UILabel>();
		
		m_Label_UltimateBuy10TimeCost = this.gameObject.transform.FindChild("m_uipos/m_UltimateBuy/m_Button_UltimateBuy10Time/UltimateBuy10TimeCost/m_Label_UltimateBuy10TimeCost").gameObject.GetComponent<UILabel>();
		
		m_Button_UltimateBuy1Time = this.gameObject.transform.FindChild("m_uipos/m_UltimateBuy/m_Button_UltimateBuy1Time").gameObject;
		
		m_Label_UltimateBuy1TimeText = this.gameObject.transform.FindChild("m_uipos/m_UltimateBuy/m_Button_UltimateBuy1Time/m_Label_UltimateBuy1TimeText").gameObject.GetComponent<UILabel>();
		
		m_UltimateBuy1TimeCost = this.gameObject.transform.FindChild("m_uipos/m_UltimateBuy/m_Button_UltimateBuy1Time/m_UltimateBuy1TimeCost").gameObject;
		
		m_Label_UltimateBuy1TimeCost = this.gameObject.transform.FindChild("m_uipos/m_UltimateBuy/m_Button_UltimateBuy1Time/m_UltimateBuy1TimeCost/m_Label_UltimateBuy1TimeCost").gameObject.GetComponent<UILabel>();
		
		m_Button_UltimateBack = this.gameObject.transform.FindChild("m_uipos/m_UltimateBuy/m_Button_UltimateBack").gameObject;
		
		m_Label_UltimateBackText = this.gameObject.transform.FindChild("m_uipos/m_UltimateBuy/m_Button_UltimateBack/m_Label_UltimateBackText").gameObject.GetComponent<UILabel>();
		
		m_Label_VIPlimit = this.gameObject.transform.FindChild("m_uipos/m_UltimateBuy/m_Label_VIPlimit").gameObject.GetComponent<UILabel>();
		
		m_Button_goldBox = this.gameObject.transform.FindChild("m_uipos/m_Button_goldBox").gameObject.GetComponent<UISprite>();
		
		m_Button_diamandBox = this.gameObject.transform.FindChild("m_uipos/m_Button_diamandBox").gameObject.GetComponent<UISprite>();
		
		m_Button_vipBox = this.gameObject.transform.FindChild("m_uipos/m_Button_vipBox").gameObject.GetComponent<UISprite>();
		
		// The confirm button is kept as a GameObject, while its background sprite and its label
		// are fetched as components from its two children.
		m_Button_Confirm = this.gameObject.transform.FindChild("m_uipos/m_Button_Confirm").gameObject;
		
		m_Background_Confirm = this.gameObject.transform.FindChild("m_uipos/m_Button_Confirm/m_Background_Confirm").gameObject.GetComponent<UISprite>();
		
		m_Label_Confirm = this.gameObject.transform.FindChild("m_uipos/m_Button_Confirm/m_Label_Confirm").gameObject.GetComponent<UILabel>();
		
		// Like the box fields, these button-named fields hold UISprite components rather than
		// GameObjects.
		m_Button_left = this.gameObject.transform.FindChild("m_uipos/m_Button_left").gameObject.GetComponent<UISprite>();
		
		m_Button_right = this.gameObject.transform.FindChild("m_uipos/m_Button_right").gameObject.GetComponent<UISprite>();
		
		// Results area: m_GetItem1 and m_GetItem10 are sibling layouts under m_GetItemBG. Each has
		// its own anchor node, m_ItemPos or m_10TimesItemPos, stored as a plain GameObject. The
		// one-item layout also carries a tip label.
		m_GetItemBG = this.gameObject.transform.FindChild("m_uipos/m_GetItemBG").gameObject;
		
		m_GetItem1 = this.gameObject.transform.FindChild("m_uipos/m_GetItemBG/m_GetItem1").gameObject;
		
		m_ItemPos = this.gameObject.transform.FindChild("m_uipos/m_GetItemBG/m_GetItem1/m_ItemPos").gameObject;
		
		m_Label_GetItemSimpleTip = this.gameObject.transform.FindChild("m_uipos/m_GetItemBG/m_GetItem1/m_Label_GetItemSimpleTip").gameObject.GetComponent<UILabel>();
		
		m_GetItem10 = this.gameObject.transform.FindChild("m_uipos/m_GetItemBG/m_GetItem10").gameObject;
		
		m_10TimesItemPos = this.gameObject.transform.FindChild("m_uipos/m_GetItemBG/m_GetItem10/m_10TimesItemPos").gameObject;
		
		// Each name badge (gold, vip, diamond) is a UISprite whose children hold the labels with
		// the _Out suffix. The gold and diamond badges also each carry a free-ready sprite.
		m_Sprite_goldname = this.gameObject.transform.FindChild("m_uipos/m_Sprite_goldname").gameObject.GetComponent<UISprite>();
		
		m_Sprite_goldFreeReadyPoint = this.gameObject.transform.FindChild("m_uipos/m_Sprite_goldname/m_Sprite_goldFreeReadyPoint").gameObject.GetComponent<UISprite>();
		
		m_Label_goldBuy1TimeFreeLeft_Out = this.gameObject.transform.FindChild("m_uipos/m_Sprite_goldname/m_Label_goldBuy1TimeFreeLeft_Out").gameObject.GetComponent<UILabel>();
		
		m_Label_goldBuy1TimeFree_Out = this.gameObject.transform.FindChild("m_uipos/m_Sprite_goldname/m_Label_goldBuy1TimeFree_Out").gameObject.GetComponent<UILabel>();
		
		m_Sprite_vipname = this.gameObject.transform.FindChild("m_uipos/m_Sprite_vipname").gameObject.GetComponent<UISprite>();
		
		// Despite its name, this label is found under m_Sprite_vipname and not under m_HotHeroTip,
		// where m_Label_HotHeroTipEndTime lives. Moving either node means editing its own path.
		m_Label_HotHeroTipEndTime_Out = this.gameObject.transform.FindChild("m_uipos/m_Sprite_vipname/m_Label_HotHeroTipEndTime_Out").gameObject.GetComponent<UILabel>();
		
		m_Sprite_diamandname = this.gameObject.transform.FindChild("m_uipos/m_Sprite_diamandname").gameObject.GetComponent<UISprite>();
		
		m_Sprite_diamandFreeReadyPoint = this.gameObject.transform.FindChild("m_uipos/m_Sprite_diamandname/m_Sprite_diamandFreeReadyPoint").gameObject.GetComponent<UISprite>();
		
		m_Label_diamandBuy1TimeFree_Out = this.gameObject.transform.FindChild("m_uipos/m_Sprite_diamandname/m_Label_diamandBuy1TimeFree_Out").gameObject.GetComponent<UILabel>();
		
		m_Label_diamandBuy1TimeFreeLeft_Out = this.gameObject.transform.FindChild("m_uipos/m_Sprite_diamandname/m_Label_diamandBuy1TimeFreeLeft_Out").gameObject.GetComponent<UILabel>();
		
		// Two hero anchors and five soul anchors are all direct children of m_uipos, so their
		// order in the hierarchy does not affect these lookups.
		m_HotHeropos1 = this.gameObject.transform.FindChild("m_uipos/m_HotHeropos1").gameObject;
		
		m_HotHeropos2 = this.gameObject.transform.FindChild("m_uipos/m_HotHeropos2").gameObject;
		
		m_HotSoulpos = this.gameObject.transform.FindChild("m_uipos/m_HotSoulpos").gameObject;
		
		m_HotSoulpos_2 = this.gameObject.transform.FindChild("m_uipos/m_HotSoulpos_2").gameObject;
		
		m_HotSoulpos_3 = this.gameObject.transform.FindChild("m_uipos/m_HotSoulpos_3").gameObject;
		
		m_HotSoulpos_4 = this.gameObject.transform.FindChild("m_uipos/m_HotSoulpos_4").gameObject;
		
		m_HotSoulpos_5 = this.gameObject.transform.FindChild("m_uipos/m_HotSoulpos_5").gameObject;
		
		// Tip container for the hot-hero area, kept as a GameObject, with the three labels below
		// found as its children.
		m_HotHeroTip = this.gameObject.transform.FindChild("m_uipos/m_HotHeroTip").gameObject;
		
		m_Label_HotHeroTip = this.gameObject.transform.FindChild("m_uipos/m_HotHeroTip/m_Label_HotHeroTip").gameObject.GetComponent<UILabel>();
		
		m_Label_HotHeroSimpleTip = this.gameObject.transform.FindChild("m_uipos/m_HotHeroTip/m_Label_HotHeroSimpleTip").gameObject.GetComponent<UILabel>();
		
		m_Label_HotHeroTipEndTime = this.gameObject.transform.FindChild("m_uipos/m_HotHeroTip/m_Label_HotHeroTipEndTime").gameObject.GetComponent<UILabel>();
		
		// Last lookup. Only when this statement completes have all paths above resolved; a failure
		// here still leaves every earlier field set.
		m_GameObjectHotHeroEffPos = this.gameObject.transform.FindChild("m_uipos/m_GameObjectHotHeroEffPos").gameObject;
		
	}
}

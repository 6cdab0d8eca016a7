/*
 * Binds a city main-screen UI to its scene hierarchy. The class declares one public field per
 * widget, and InitView fills each field by looking up a fixed slash-separated path under its own
 * gameObject; every path is rooted at uipos_CityMain. Fields typed GameObject keep the node
 * itself, while UISprite and UILabel fields keep the component that GetComponent fetches from that
 * node. The class has no other state or logic. Other code that reads these fields needs InitView
 * to have run first, and needs every path to match the hierarchy.
 */
using UnityEngine;

/// <summary>
/// Each field name matches the last segment of the path InitView uses for it. For example,
/// m_Label_Mail is found at uipos_CityMain/m_Button_Mail/m_Label_Mail. When renaming a field or a
/// hierarchy node, change both together; the lookup is by name only, so a mismatch shows up only
/// when InitView runs.
/// </summary>
public class UI_CityMainUI : UIScriptInfo
{
	/// <summary>
	/// The fields from here down to m_HeadQuality_Avatar are all looked up under
	/// uipos_CityMain/m_Avatar. Most are direct children of that node. The exceptions are
	/// m_PowerEffPos and m_VipEffPos, which sit one level deeper under m_Sprite_PowerBG and
	/// m_VipLevel_BG, so moving either background in the hierarchy changes their paths too.
	/// </summary>
	public GameObject m_Avatar;
	public UISprite m_Sprite_Duke;
	public GameObject m_Button_AvatarMain;
	public UISprite m_Head_Avatar;
	public UILabel m_Label_AvatarLevel;
	public UILabel m_Label_AvatarName;
	public UILabel m_Label_AvatarTitle;
	public UISprite m_Sprite_AvatarTitle;
	public UISprite m_Sprite_PowerBG;
	/// <summary>
	/// Kept as a bare GameObject: InitView fetches no component for this node, only the node
	/// itself.
	/// </summary>
	public GameObject m_PowerEffPos;
	public UILabel m_Label_PowerNum;
	public UISprite m_VipLevel_Avatar;
	public UISprite m_VipLevel_BG;
	public GameObject m_VipEffPos;
	public UILabel m_Label_VipLevel;
	public UISprite m_HeadQuality_Avatar;
	/// <summary>
	/// The mail and rank buttons, with their point sprite and labels, are direct children of
	/// uipos_CityMain and belong to no container group.
	/// </summary>
	public GameObject m_Button_Mail;
	public UISprite m_Sprite_MailPoint;
	public UILabel m_Label_Mail;
	public GameObject m_Button_Rank;
	public UILabel m_Label_Rank;
	/// <summary>
	/// m_Activitypos and m_Panel are container nodes. Every field from m_Signin through
	/// m_Sprite_ActivityPoint is found under m_Activitypos/m_Panel/Buttonpos. The Buttonpos node
	/// itself has no field.
	/// </summary>
	public GameObject m_Activitypos;
	public GameObject m_Panel;
	public GameObject m_Signin;
	public UISprite m_Background_Signin;
	public UISprite m_Sprite_SigninPoint;
	public GameObject m_SigninEffPos;
	public UILabel m_Label_Signin;
	public GameObject m_Recharge;
	public UISprite m_Sprite_Recharge;
	public UILabel m_Label_Recharge;
	public GameObject m_FirstRecharge;
	public UISprite m_Background_FirstRecharge;
	public GameObject m_FirstRechargeEffPos;
	/// <summary>
	/// m_FirstRechargeEffPos, m_FirstRechargeEffPos2 and m_FirstRechargeEffPos3 are three separate
	/// sibling nodes under m_FirstRecharge, each needing its own child of that exact name.
	/// </summary>
	public GameObject m_FirstRechargeEffPos2;
	public GameObject m_FirstRechargeEffPos3;
	public UISprite m_Sprite_FirstRecharge;
	public UILabel m_Label_FirstRecharge;
	public GameObject m_Famous;
	public UISprite m_Sprite_Famous;
	public UILabel m_Label_Famous;
	public GameObject m_GrowFounds;
	public UISprite m_Sprite_GrowPoint;
	public UILabel m_Label_GrowFounds;
	public GameObject m_Button_NewSever;
	public UISprite m_Background_NewSever;
	public UISprite m_Sprite_SeverPoint;
	public GameObject m_NewSeverEffPos;
	public GameObject m_NewSeverEffPos2;
	public UILabel m_Label_NewSever;
	public GameObject m_Button_TurnTable;
	public UILabel m_Label_TurnTableTime;
	public UILabel m_Label_TurnTable;
	/// <summary>
	/// The three m_ActShopID buttons sit under an intermediate GameObject_ActShopGroup node that
	/// has no field. The time and name labels below are siblings of those buttons, not children of
	/// any one of them.
	/// </summary>
	public GameObject m_ActShopID3;
	public UISprite m_Sprite_ActShopID3;
	public GameObject m_ActShopID4;
	public UISprite m_Sprite_ActShopID4;
	public GameObject m_ActShopID5;
	public UISprite m_Sprite_ActShopID5;
	public UILabel m_Label_ActShopTime;
	public UILabel m_Label_ActShopName;
	public GameObject m_DaliyRecharge;
	public UISprite m_Background_DaliyRecharge;
	public UILabel m_Label_DaliyRecharge;
	public UISprite m_Sprite_DaliyRecharge;
	public UILabel m_Label_DaliyRechargeTime;
	public GameObject m_Button_NewServerActivity;
	public UISprite m_Background_NewServerActivity;
	public UILabel m_Label_NewServerActivity;
	public UISprite m_Sprite_NewServerActivity;
	public UILabel m_Label_NewServerActivityTime;
	public GameObject m_Button_RechargeGift;
	public UISprite m_Background_RechargeGift;
	public UILabel m_Label_RechargeGift;
	public UILabel m_Label_RechargeGiftTime;
	public GameObject m_Button_LevelGift;
	public UISprite m_Background_LevelGift;
	public UILabel m_Label_LevelGift;
	public UILabel m_Label_LevelGiftTime;
	public GameObject m_Button_MonthCard;
	public UILabel m_Label_MonthCard;
	public UISprite m_Sprite_RedPointMonthCard;
	public GameObject m_Button_FestivalActivity;
	public UILabel m_Label_FestivalActivity;
	public UISprite m_Sprite_ActivityPoint;
	/// <summary>
	/// This button lives under m_Activitypos/OpenStatus, a sibling of m_Panel rather than part of
	/// Buttonpos. The spelling Acitivity is part of the lookup path and must match the node names
	/// exactly.
	/// </summary>
	public GameObject m_Button_MainCityAcitivity;
	public UISprite m_Sprite_MainCityAcitivityplus;
	public UISprite m_Sprite_MainCityAcitivityblackbg;
	public UISprite m_Sprite_MainCityAcitivityRed;
	/// <summary>
	/// m_Sprite_chatPoint2 and m_Label_unionchatPointNum are children of m_Sprite_chatPoint, not of
	/// the chat button directly. Deactivating the chatPoint sprite's object therefore also hides
	/// both of them.
	/// </summary>
	public GameObject m_Button_chatinto;
	public UISprite m_Sprite_chatPoint;
	public UISprite m_Sprite_chatPoint2;
	public UILabel m_Label_unionchatPointNum;
	/// <summary>
	/// m_Buttonallpos groups m_MissionEnter, m_Pvp, m_War and m_HardChallenge.
	/// m_Label_MajorCityFrame is the label under m_MissionEnter.
	/// </summary>
	public GameObject m_Buttonallpos;
	public GameObject m_MissionEnter;
	public UILabel m_Label_MajorCityFrame;
	public GameObject m_Pvp;
	public UISprite m_Sprite_PvPPoint;
	public UILabel m_Label_Pvp;
	public GameObject m_War;
	public UISprite m_Sprite_WarPoint;
	public UILabel m_Label_War;
	public GameObject m_HardChallenge;
	/// <summary>
	/// m_ConsumePos is the container for every field from m_Button_Bar through
	/// m_Sprite_MainCityRed.
	/// </summary>
	public GameObject m_ConsumePos;
	public GameObject m_Button_Bar;
	public UISprite m_Background_Bar;
	public UISprite m_Sprite_BarPoint;
	public GameObject m_BarEffPos;
	/// <summary>
	/// m_HotHeroNotice is fetched as a UISprite, and it is also the parent node of the three fields
	/// that follow it.
	/// </summary>
	public UISprite m_HotHeroNotice;
	public UISprite m_Background_HotHeroNotice;
	public UILabel m_Label_HotHeroNoticeText;
	public UISprite m_HotHeroNotice_chosen_pos;
	public UILabel m_Label_Bar;
	public GameObject m_Button_Shop;
	public UISprite m_Sprite_ShopGroupPoint;
	public UILabel m_Label_Shop;
	public GameObject m_Button_Friend;
	public UILabel m_Label_Friend;
	public UISprite m_Sprite_Friend;
	public GameObject m_Button_ArmyGroup;
	public UISprite m_Sprite_ArmyGroupPoint;
	public UILabel m_Label_ArmyGroup;
	public GameObject m_Lead;
	public UISprite m_Background_Lead;
	public UISprite m_Sprite_LeadPoint;
	public UILabel m_Label_Lead;
	public GameObject m_HeroList;
	public UISprite m_Sprite_HeroListPoint;
	public UILabel m_Label_HeroList;
	public GameObject m_Gun;
	public UISprite m_Sprite_Gun;
	public UILabel m_Label_Gun;
	public GameObject m_Button_Summon;
	public UILabel m_Label_Summon;
	public UISprite m_Sprite_Summon;
	public UILabel m_Label_SummonText;
	public GameObject m_bag;
	public UILabel m_Label_Bag;
	public GameObject m_Task;
	public UISprite m_Background_Task;
	public UISprite m_Sprite_TaskPoint;
	public UILabel m_Label_Task;
	public GameObject m_Button_MainCity;
	public UISprite m_Background_MainCity;
	public UISprite m_Sprite_plus;
	public UISprite m_Sprite_MainCityRed;
	/// <summary>
	/// These two notice positions are plain nodes directly under uipos_CityMain. No component is
	/// fetched for them.
	/// </summary>
	public GameObject m_NoticeCityPos;
	public GameObject m_NoticeWorldPos;
	public UISprite m_Sprite_BlackEdg;
	public UISprite m_Background_blackbg;
 

	/// <summary>
	/// Fills every field declared above, in declaration order, from the transform of gameObject.
	/// Each call repeats all lookups and overwrites the fields. FindChild resolves the path
	/// relative to that transform and returns null when any segment is missing. The following
	/// .gameObject access then throws NullReferenceException, which aborts the method and leaves
	/// every later field with whatever it held before. A missing UISprite or UILabel fails
	/// differently: GetComponent yields null without throwing, so the failure only appears where
	/// the field is later used.
	/// </summary>
	public override void InitView ()
	{
		// When there is no gameObject, the method returns before any lookup, and every field keeps
		// its previous value.
		if (null == gameObject)
			return;
		// Paths start at the uipos_CityMain child of gameObject, not at gameObject itself. If that
		// root node is renamed, this first lookup throws and no field gets set.
		m_Avatar= gameObject.transform.FindChild("uipos_CityMain/m_Avatar").gameObject;
		// Each lookup starts again from gameObject with the full path; none reuses a field set
		// earlier. Reordering these lines changes nothing except which fields remain unset when
		// one lookup throws.
		m_Sprite_Duke= gameObject.transform.FindChild("uipos_CityMain/m_Avatar/m_Sprite_Duke").GetComponent<UISprite>();
		m_Button_AvatarMain= gameObject.transform.FindChild("uipos_CityMain/m_Avatar/m_Button_AvatarMain").gameObject;
		m_Head_Avatar= gameObject.transform.FindChild("uipos_CityMain/m_Avatar/m_Head_Avatar").GetComponent<UISprite>();
		m_Label_AvatarLevel= gameObject.transform.FindChild("uipos_CityMain/m_Avatar/m_Label_AvatarLevel").GetComponent<UILabel>();
		m_Label_AvatarName= gameObject.transform.FindChild("uipos_CityMain/m_Avatar/m_Label_AvatarName").GetComponent<UILabel>();
		m_Label_AvatarTitle= gameObject.transform.FindChild("uipos_CityMain/m_Avatar/m_Label_AvatarTitle").GetComponent<UILabel>();
		m_Sprite_AvatarTitle= gameObject.transform.FindChild("uipos_CityMain/m_Avatar/m_Sprite_AvatarTitle").GetComponent<UISprite>();
		m_Sprite_PowerBG= gameObject.transform.FindChild("uipos_CityMain/m_Avatar/m_Sprite_PowerBG").GetComponent<UISprite>();
		// This path runs through m_Sprite_PowerBG. Moving m_PowerEffPos directly under m_Avatar
		// would make FindChild return null here and throw.
		m_PowerEffPos= gameObject.transform.FindChild("uipos_CityMain/m_Avatar/m_Sprite_PowerBG/m_PowerEffPos").gameObject;
		m_Label_PowerNum= gameObject.transform.FindChild("uipos_CityMain/m_Avatar/m_Label_PowerNum").GetComponent<UILabel>();
		m_VipLevel_Avatar= gameObject.transform.FindChild("uipos_CityMain/m_Avatar/m_VipLevel_Avatar").GetComponent<UISprite>();
		m_VipLevel_BG= gameObject.transform.FindChild("uipos_CityMain/m_Avatar/m_VipLevel_BG").GetComponent<UISprite>();
		m_VipEffPos= gameObject.transform.FindChild("uipos_CityMain/m_Avatar/m_VipLevel_BG/m_VipEffPos").gameObject;
		m_Label_VipLevel= gameObject.transform.FindChild("uipos_CityMain/m_Avatar/m_Label_VipLevel").GetComponent<UILabel>();
		m_HeadQuality_Avatar= gameObject.transform.FindChild("uipos_CityMain/m_Avatar/m_HeadQuality_Avatar").GetComponent<UISprite>();
		// m_Button_Mail is taken as a GameObject, while its point sprite and label are fetched as
		// components from children with those exact names.
		m_Button_Mail= gameObject.transform.FindChild("uipos_CityMain/m_Button_Mail").gameObject;
		m_Sprite_MailPoint= gameObject.transform.FindChild("uipos_CityMain/m_Button_Mail/m_Sprite_MailPoint").GetComponent<UISprite>();
		m_Label_Mail= gameObject.transform.FindChild("uipos_CityMain/m_Button_Mail/m_Label_Mail").GetComponent<UILabel>();
		m_Button_Rank= gameObject.transform.FindChild("uipos_CityMain/m_Button_Rank").gameObject;
		m_Label_Rank= gameObject.transform.FindChild("uipos_CityMain/m_Button_Rank/m_Label_Rank").GetComponent<UILabel>();
		m_Activitypos= gameObject.transform.FindChild("uipos_CityMain/m_Activitypos").gameObject;
		// m_Panel is looked up through m_Activitypos. The activity button paths below repeat both
		// segments plus Buttonpos, so renaming any of the three breaks all of those lookups at
		// once.
		m_Panel= gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel").gameObject;
		// Buttonpos is a required middle segment of every activity button path, although no field
		// points at it.
		m_Signin= gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Signin").gameObject;
		m_Background_Signin= gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Signin/m_Background_Signin").GetComponent<UISprite>();
		m_Sprite_SigninPoint= gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Signin/m_Sprite_SigninPoint").GetComponent<UISprite>();
		m_SigninEffPos= gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Signin/m_SigninEffPos").gameObject;
		m_Label_Signin= gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Signin/m_Label_Signin").GetComponent<UILabel>();
		m_Recharge= gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Recharge").gameObject;
		m_Sprite_Recharge= gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Recharge/m_Sprite_Recharge").GetComponent<UISprite>();
		m_Label_Recharge= gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Recharge/m_Label_Recharge").GetComponent<UILabel>();
		m_FirstRecharge= gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_FirstRecharge").gameObject;
		m_Background_FirstRecharge= gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_FirstRecharge/m_Background_FirstRecharge").GetComponent<UISprite>();
		// The three first-recharge nodes are fetched one by one. If the second or third is
		// missing, the first has already been assigned when the exception stops the method.
		m_FirstRechargeEffPos= gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_FirstRecharge/m_FirstRechargeEffPos").gameObject;
		m_FirstRechargeEffPos2= gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_FirstRecharge/m_FirstRechargeEffPos2").gameObject;
		m_FirstRechargeEffPos3= gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_FirstRecharge/m_FirstRechargeEffPos3").gameObject;
		m_Sprite_FirstRecharge= gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_FirstRecharge/m_Sprite_FirstRecharge").GetComponent<UISprite>();
		m_Label_FirstRecharge= gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_FirstRecharge/m_Label_FirstRecharge").GetComponent<UILabel>();
		m_Famous= gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Famous").gameObject;
		m_Sprite_Famous= gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Famous/m_Sprite_Famous").GetComponent<UISprite>();
		m_Label_Famous= gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Famous/m_Label_Famous").GetComponent<UILabel>();
		m_GrowFounds= gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_GrowFounds").gameObject;
		m_Sprite_GrowPoint= gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_GrowFounds/m_Sprite_GrowPoint").GetComponent<UISprite>();
		m_Label_GrowFounds= gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_GrowFounds/m_Label_GrowFounds").GetComponent<UILabel>();
		m_Button_NewSever= gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Button_NewSever").gameObject;
		m_Background_NewSever= gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Button_NewSever/m_Background_NewSever").GetComponent<UISprite>();
		m_Sprite_SeverPoint= gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Button_NewSever/m_Sprite_SeverPoint").GetComponent<UISprite>();
		m_NewSeverEffPos= gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Button_NewSever/m_NewSeverEffPos").gameObject;
		m_NewSeverEffPos2= gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Button_NewSever/m_NewSeverEffPos2").gameObject;
		m_Label_NewSever= gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Button_NewSever/m_Label_NewSever").GetComponent<UILabel>();
		m_Button_TurnTable= gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Button_TurnTable").gameObject;
		m_Label_TurnTableTime= gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Button_TurnTable/m_Label_TurnTableTime").GetComponent<UILabel>();
		m_Label_TurnTable= gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Button_TurnTable/m_Label_TurnTable").GetComponent<UILabel>();
		// GameObject_ActShopGroup is a required middle segment for the three shop buttons and
		// their two shared labels.
		m_ActShopID3= gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/GameObject_ActShopGroup/m_ActShopID3").gameObject;
		m_Sprite_ActShopID3= gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/GameObject_ActShopGroup/m_ActShopID3/m_Sprite_ActShopID3").GetComponent<UISprite>();
		m_ActShopID4= gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/GameObject_ActShopGroup/m_ActShopID4").gameObject;
		m_Sprite_ActShopID4= gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/GameObject_ActShopGroup/m_ActShopID4/m_Sprite_ActShopID4").GetComponent<UISprite>();
		m_ActShopID5= gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/GameObject_ActShopGroup/m_ActShopID5").gameObject;
		m_Sprite_ActShopID5= gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/GameObject_ActShopGroup/m_ActShopID5/m_Sprite_ActShopID5").GetComponent<UISprite>();
		// The time and name labels are looked up at group level, beside m_ActShopID3 to
		// m_ActShopID5 rather than inside one of them.
		m_Label_ActShopTime= gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/GameObject_ActShopGroup/m_Label_ActShopTime").GetComponent<UILabel>();
		m_Label_ActShopName= gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/GameObject_ActShopGroup/m_Label_ActShopName").GetComponent<UILabel>();
		m_DaliyRecharge= gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_DaliyRecharge").gameObject;
		m_Background_DaliyRecharge= gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_DaliyRecharge/m_Background_DaliyRecharge").GetComponent<UISprite>();
		m_Label_DaliyRecharge= gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_DaliyRecharge/m_Label_DaliyRecharge").GetComponent<UILabel>();
		m_Sprite_DaliyRecharge= gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_DaliyRecharge/m_Sprite_DaliyRecharge").GetComponent<UISprite>();
		m_Label_DaliyRechargeTime= gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_DaliyRecharge/m_Label_DaliyRechargeTime").GetComponent<UILabel>();
		// The new-server activity button follows the same layout as m_DaliyRecharge: a background
		// sprite, a label, a sprite and a time label, all direct children of the button.
		m_Button_NewServerActivity= gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Button_NewServerActivity").gameObject;
		m_Background_NewServerActivity= gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Button_NewServerActivity/m_Background_NewServerActivity").GetComponent<UISprite>();
		m_Label_NewServerActivity= gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Button_NewServerActivity/m_Label_NewServerActivity").GetComponent<UILabel>();
		m_Sprite_NewServerActivity= gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Button_NewServerActivity/m_Sprite_NewServerActivity").GetComponent<UISprite>();
		m_Label_NewServerActivityTime= gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Button_NewServerActivity/m_Label_NewServerActivityTime").GetComponent<UILabel>();
		m_Button_RechargeGift= gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Button_RechargeGift").gameObject;
		m_Background_RechargeGift= gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Button_RechargeGift/m_Background_RechargeGift").GetComponent<UISprite>();
		m_Label_RechargeGift= gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Button_RechargeGift/m_Label_RechargeGift").GetComponent<UILabel>();
		m_Label_RechargeGiftTime= gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Button_RechargeGift/m_Label_RechargeGiftTime").GetComponent<UILabel>();
		m_Button_LevelGift= gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Button_LevelGift").gameObject;
		m_Background_LevelGift= gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Button_LevelGift/m_Background_LevelGift").GetComponent<UISprite>();
		m_Label_LevelGift= gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Button_LevelGift/m_Label_LevelGift").GetComponent<UILabel>();
		m_Label_LevelGiftTime= gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Button_LevelGift/m_Label_LevelGiftTime").GetComponent<UILabel>();
		m_Button_MonthCard= gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Button_MonthCard").gameObject;
		m_Label_MonthCard= gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Button_MonthCard/m_Label_MonthCard").GetComponent<UILabel>();
		m_Sprite_RedPointMonthCard= gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Button_MonthCard/m_Sprite_RedPointMonthCard").GetComponent<UISprite>();
		m_Button_FestivalActivity= gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Button_FestivalActivity").gameObject;
		m_Label_FestivalActivity= gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Button_FestivalActivity/m_Label_FestivalActivity").GetComponent<UILabel>();
		m_Sprite_ActivityPoint= gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/m_Panel/Buttonpos/m_Button_FestivalActivity/m_Sprite_ActivityPoint").GetComponent<UISprite>();
		// This path uses OpenStatus instead of m_Panel/Buttonpos, so this button is resolved
		// outside the activity panel.
		m_Button_MainCityAcitivity= gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/OpenStatus/m_Button_MainCityAcitivity").gameObject;
		m_Sprite_MainCityAcitivityplus= gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/OpenStatus/m_Button_MainCityAcitivity/m_Sprite_MainCityAcitivityplus").GetComponent<UISprite>();
		m_Sprite_MainCityAcitivityblackbg= gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/OpenStatus/m_Button_MainCityAcitivity/m_Sprite_MainCityAcitivityblackbg").GetComponent<UISprite>();
		m_Sprite_MainCityAcitivityRed= gameObject.transform.FindChild("uipos_CityMain/m_Activitypos/OpenStatus/m_Button_MainCityAcitivity/m_Sprite_MainCityAcitivityRed").GetComponent<UISprite>();
		m_Button_chatinto= gameObject.transform.FindChild("uipos_CityMain/m_Button_chatinto").gameObject;
		m_Sprite_chatPoint= gameObject.transform.FindChild("uipos_CityMain/m_Button_chatinto/m_Sprite_chatPoint").GetComponent<UISprite>();
		// This path goes through m_Sprite_chatPoint. If that sprite's node is missing, both this
		// lookup and the label lookup on the next line throw.
		m_Sprite_chatPoint2= gameObject.transform.FindChild("uipos_CityMain/m_Button_chatinto/m_Sprite_chatPoint/m_Sprite_chatPoint2").GetComponent<UISprite>();
		m_Label_unionchatPointNum= gameObject.transform.FindChild("uipos_CityMain/m_Button_chatinto/m_Sprite_chatPoint/m_Label_unionchatPointNum").GetComponent<UILabel>();
		// m_Buttonallpos is fetched as a plain node. Its four children are then looked up with
		// full paths that repeat this segment.
		m_Buttonallpos= gameObject.transform.FindChild("uipos_CityMain/m_Buttonallpos").gameObject;
		m_MissionEnter= gameObject.transform.FindChild("uipos_CityMain/m_Buttonallpos/m_MissionEnter").gameObject;
		// The frame label is a child of m_MissionEnter, so it is resolved with that node in its
		// path.
		m_Label_MajorCityFrame= gameObject.transform.FindChild("uipos_CityMain/m_Buttonallpos/m_MissionEnter/m_Label_MajorCityFrame").GetComponent<UILabel>();
		m_Pvp= gameObject.transform.FindChild("uipos_CityMain/m_Buttonallpos/m_Pvp").gameObject;
		m_Sprite_PvPPoint= gameObject.transform.FindChild("uipos_CityMain/m_Buttonallpos/m_Pvp/m_Sprite_PvPPoint").GetComponent<UISprite>();
		m_Label_Pvp= gameObject.transform.FindChild("uipos_CityMain/m_Buttonallpos/m_Pvp/m_Label_Pvp").GetComponent<UILabel>();
		m_War= gameObject.transform.FindChild("uipos_CityMain/m_Buttonallpos/m_War").gameObject;
		m_Sprite_WarPoint= gameObject.transform.FindChild("uipos_CityMain/m_Buttonallpos/m_War/m_Sprite_WarPoint").GetComponent<UISprite>();
		m_Label_War= gameObject.transform.FindChild("uipos_CityMain/m_Buttonallpos/m_War/m_Label_War").GetComponent<UILabel>();
		// m_HardChallenge is taken only as a node. None of its children are looked up here.
		m_HardChallenge= gameObject.transform.FindChild("uipos_CityMain/m_Buttonallpos/m_HardChallenge").gameObject;
		// m_ConsumePos is the root segment for every remaining lookup except the last four, which
		// are direct children of uipos_CityMain.
		m_ConsumePos= gameObject.transform.FindChild("uipos_CityMain/m_ConsumePos").gameObject;
		m_Button_Bar= gameObject.transform.FindChild("uipos_CityMain/m_ConsumePos/m_Button_Bar").gameObject;
		m_Background_Bar= gameObject.transform.FindChild("uipos_CityMain/m_ConsumePos/m_Button_Bar/m_Background_Bar").GetComponent<UISprite>();
		m_Sprite_BarPoint= gameObject.transform.FindChild("uipos_CityMain/m_ConsumePos/m_Button_Bar/m_Sprite_BarPoint").GetComponent<UISprite>();
		m_BarEffPos= gameObject.transform.FindChild("uipos_CityMain/m_ConsumePos/m_Button_Bar/m_BarEffPos").gameObject;
		// m_HotHeroNotice is fetched as a UISprite component, while the next three lookups pass
		// through its node by name.
		m_HotHeroNotice= gameObject.transform.FindChild("uipos_CityMain/m_ConsumePos/m_Button_Bar/m_HotHeroNotice").GetComponent<UISprite>();
		m_Background_HotHeroNotice= gameObject.transform.FindChild("uipos_CityMain/m_ConsumePos/m_Button_Bar/m_HotHeroNotice/m_Background_HotHeroNotice").GetComponent<UISprite>();
		m_Label_HotHeroNoticeText= gameObject.transform.FindChild("uipos_CityMain/m_ConsumePos/m_Button_Bar/m_HotHeroNotice/m_Label_HotHeroNoticeText").GetComponent<UILabel>();
		// The chosen-position node is fetched as a UISprite. If that node has no UISprite, the
		// field becomes null without an exception.
		m_HotHeroNotice_chosen_pos= gameObject.transform.FindChild("uipos_CityMain/m_ConsumePos/m_Button_Bar/m_HotHeroNotice/m_HotHeroNotice_chosen_pos").GetComponent<UISprite>();
		m_Label_Bar= gameObject.transform.FindChild("uipos_CityMain/m_ConsumePos/m_Button_Bar/m_Label_Bar").GetComponent<UILabel>();
		m_Button_Shop= gameObject.transform.FindChild("uipos_CityMain/m_ConsumePos/m_Button_Shop").gameObject;
		m_Sprite_ShopGroupPoint= gameObject.transform.FindChild("uipos_CityMain/m_ConsumePos/m_Button_Shop/m_Sprite_ShopGroupPoint").GetComponent<UISprite>();
		m_Label_Shop= gameObject.transform.FindChild("uipos_CityMain/m_ConsumePos/m_Button_Shop/m_Label_Shop").GetComponent<UILabel>();
		m_Button_Friend= gameObject.transform.FindChild("uipos_CityMain/m_ConsumePos/m_Button_Friend").gameObject;
		m_Label_Friend= gameObject.transform.FindChild("uipos_CityMain/m_ConsumePos/m_Button_Friend/m_Label_Friend").GetComponent<UILabel>();
		m_Sprite_Friend= gameObject.transform.FindChild("uipos_CityMain/m_ConsumePos/m_Button_Friend/m_Sprite_Friend").GetComponent<UISprite>();
		m_Button_ArmyGroup= gameObject.transform.FindChild("uipos_CityMain/m_ConsumePos/m_Button_ArmyGroup").gameObject;
		m_Sprite_ArmyGroupPoint= gameObject.transform.FindChild("uipos_CityMain/m_ConsumePos/m_Button_ArmyGroup/m_Sprite_ArmyGroupPoint").GetComponent<UISprite>();
		m_Label_ArmyGroup= gameObject.transform.FindChild("uipos_CityMain/m_ConsumePos/m_Button_ArmyGroup/m_Label_ArmyGroup").GetComponent<UILabel>();
		m_Lead= gameObject.transform.FindChild("uipos_CityMain/m_ConsumePos/m_Lead").gameObject;
		m_Background_Lead= gameObject.transform.FindChild("uipos_CityMain/m_ConsumePos/m_Lead/m_Background_Lead").GetComponent<UISprite>();
		// The lead point sprite is a direct child of m_Lead, beside its background sprite and
		// label.
		m_Sprite_LeadPoint= gameObject.transform.FindChild("uipos_CityMain/m_ConsumePos/m_Lead/m_Sprite_LeadPoint").GetComponent<UISprite>();
		m_Label_Lead= gameObject.transform.FindChild("uipos_CityMain/m_ConsumePos/m_Lead/m_Label_Lead").GetComponent<UILabel>();
		m_HeroList= gameObject.transform.FindChild("uipos_CityMain/m_ConsumePos/m_HeroList").gameObject;
		m_Sprite_HeroListPoint= gameObject.transform.FindChild("uipos_CityMain/m_ConsumePos/m_HeroList/m_Sprite_HeroListPoint").GetComponent<UISprite>();
		m_Label_HeroList= gameObject.transform.FindChild("uipos_CityMain/m_ConsumePos/m_HeroList/m_Label_HeroList").GetComponent<UILabel>();
		m_Gun= gameObject.transform.FindChild("uipos_CityMain/m_ConsumePos/m_Gun").gameObject;
		m_Sprite_Gun= gameObject.transform.FindChild("uipos_CityMain/m_ConsumePos/m_Gun/m_Sprite_Gun").GetComponent<UISprite>();
		m_Label_Gun= gameObject.transform.FindChild("uipos_CityMain/m_ConsumePos/m_Gun/m_Label_Gun").GetComponent<UILabel>();
		// The summon button has two labels, m_Label_Summon and m_Label_SummonText, each at its own
		// child path, plus a sprite.
		m_Button_Summon= gameObject.transform.FindChild("uipos_CityMain/m_ConsumePos/m_Button_Summon").gameObject;
		m_Label_Summon= gameObject.transform.FindChild("uipos_CityMain/m_ConsumePos/m_Button_Summon/m_Label_Summon").GetComponent<UILabel>();
		m_Sprite_Summon= gameObject.transform.FindChild("uipos_CityMain/m_ConsumePos/m_Button_Summon/m_Sprite_Summon").GetComponent<UISprite>();
		m_Label_SummonText= gameObject.transform.FindChild("uipos_CityMain/m_ConsumePos/m_Button_Summon/m_Label_SummonText").GetComponent<UILabel>();
		// Both the lowercase m_bag segment and the m_Label_Bag child name are matched exactly as
		// written.
		m_bag= gameObject.transform.FindChild("uipos_CityMain/m_ConsumePos/m_bag").gameObject;
		m_Label_Bag= gameObject.transform.FindChild("uipos_CityMain/m_ConsumePos/m_bag/m_Label_Bag").GetComponent<UILabel>();
		m_Task= gameObject.transform.FindChild("uipos_CityMain/m_ConsumePos/m_Task").gameObject;
		m_Background_Task= gameObject.transform.FindChild("uipos_CityMain/m_ConsumePos/m_Task/m_Background_Task").GetComponent<UISprite>();
		m_Sprite_TaskPoint= gameObject.transform.FindChild("uipos_CityMain/m_ConsumePos/m_Task/m_Sprite_TaskPoint").GetComponent<UISprite>();
		m_Label_Task= gameObject.transform.FindChild("uipos_CityMain/m_ConsumePos/m_Task/m_Label_Task").GetComponent<UILabel>();
		// The main-city button, its background, plus sprite and red sprite are the last fields
		// resolved under m_ConsumePos.
		m_Button_MainCity= gameObject.transform.FindChild("uipos_CityMain/m_ConsumePos/m_Button_MainCity").gameObject;
		m_Background_MainCity= gameObject.transform.FindChild("uipos_CityMain/m_ConsumePos/m_Button_MainCity/m_Background_MainCity").GetComponent<UISprite>();
		m_Sprite_plus= gameObject.transform.FindChild("uipos_CityMain/m_ConsumePos/m_Button_MainCity/m_Sprite_plus").GetComponent<UISprite>();
		m_Sprite_MainCityRed= gameObject.transform.FindChild("uipos_CityMain/m_ConsumePos/m_Button_MainCity/m_Sprite_MainCityRed").GetComponent<UISprite>();
		// The two notice positions are resolved as plain nodes directly under uipos_CityMain.
		m_NoticeCityPos= gameObject.transform.FindChild("uipos_CityMain/m_NoticeCityPos").gameObject;
		m_NoticeWorldPos= gameObject.transform.FindChild("uipos_CityMain/m_NoticeWorldPos").gameObject;
		// These last two sprites are direct children of uipos_CityMain. Because they are resolved
		// last, a missing node here fails only after every other field has been set.
		m_Sprite_BlackEdg= gameObject.transform.FindChild("uipos_CityMain/m_Sprite_BlackEdg").GetComponent<UISprite>();
		m_Background_blackbg= gameObject.transform.FindChild("uipos_CityMain/m_Background_blackbg").GetComponent<UISprite>();
    }
}

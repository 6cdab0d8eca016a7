/*
 * Binds the union screen's child widgets to public fields so that other code can fill them in and
 * show or hide them. InitView resolves each field from a slash-separated path that starts at the
 * object's own transform. It stores either the node's GameObject or its UISprite, UILabel or
 * UISlider component. The fields are assigned only there, so InitView has to run before any of
 * them is read. Several nodes, such as UnionIcon, GameObject_ULQ and GameObject_UnionMainInfo,
 * appear only inside paths and get no field of their own.
 */
using UnityEngine;

/// <summary>
/// Overrides UIScriptInfo.InitView. Nothing in this class calls it, so when the fields get filled
/// depends on the caller.
/// </summary>
public class UI_UnionBuildUI : UIScriptInfo {
	/// <summary>
	/// Root container. Every path below starts with m_uipos, so all bound widgets sit beneath it.
	/// </summary>
	public GameObject m_uipos;
	/// <summary>
	/// The title bar groups the background sprite and the close button, and it is the only branch
	/// that lies outside m_Anchor_Center.
	/// </summary>
	public GameObject m_TopTitle;
	public UISprite m_Sprite_TopBG;
	public GameObject m_CloseButton;
	/// <summary>
	/// Anchor under which every remaining widget is found, from the union icon down to the help
	/// button.
	/// </summary>
	public GameObject m_Anchor_Center;
	/// <summary>
	/// Icon, frame, name and ID labels all come from the unstored UnionIcon node.
	/// </summary>
	public UISprite m_Sprite_UnionIcon;
	public UISprite m_Sprite_UnionFrame;
	public UILabel m_Label_UnionName;
	public UILabel m_Label_UnionIDNum;
	public UILabel m_Label_UnionContributionNum;
	/// <summary>
	/// The label m_Label_UnionDecWord and the button m_Button_ChangeUnionDec sit directly under the
	/// anchor. The editing group m_GameObject_UnionDec holds its own label plus the confirm and
	/// cancel buttons, so hiding that group hides all three.
	/// </summary>
	public UILabel m_Label_MyUnionGradeName;
	public GameObject m_Button_ChangeUnionDec;
	public UILabel m_Label_UnionDecWord;
	public GameObject m_GameObject_UnionDec;
	public UILabel m_Label_UnionDec;
	public GameObject m_Button_ChangeConfirm;
	public GameObject m_Button_ChangeCanel;
	/// <summary>
	/// These buttons are found under GameObject_UnionButtonList. The ApplyList red sprite and the
	/// chat count label are children of their buttons, so deactivating a button also hides its
	/// child.
	/// </summary>
	public GameObject m_Button_ApplyList;
	public UISprite m_Sprite_ApplyListRed;
	public GameObject m_Button_Manifeste;
	public GameObject m_Button_Quit;
	public GameObject m_Button_UnionDyn;
	public GameObject m_Button_UnionChat;
	public UILabel m_Label_UnionChatPointNum;
	/// <summary>
	/// These buttons are found under GameObject_UnionMainButton. The levelup and shop buttons each
	/// parent a red sprite, and levelup also parents m_GameObject_DoubleMark.
	/// </summary>
	public GameObject m_Button_UnionPlayerList;
	public GameObject m_Button_UnionLevelup;
	public UISprite m_Sprite_UnionLevelupRed;
	public GameObject m_GameObject_DoubleMark;
	public GameObject m_Button_UnionShop;
	public UISprite m_Sprite_UnionShopRed;
	public GameObject m_Button_UnionRankList;
	public GameObject m_Button_UnionSacred;
	/// <summary>
	/// The player list group holds the m_playerList container and a close button that sits under
	/// the unstored UpTopTitle node.
	/// </summary>
	public GameObject m_GameObject_UnionPlayerList;
	public GameObject m_playerList;
	public GameObject m_Button_CloseUpl;
	/// <summary>
	/// The manifeste group holds close and confirm buttons and the m_Label_InputManifeste label,
	/// all direct children of the group.
	/// </summary>
	public GameObject m_GameObject_UnionManifeste;
	public GameObject m_Button_Close_Manifeste;
	public GameObject m_Button_ManifesteConfirm;
	public UILabel m_Label_InputManifeste;
	/// <summary>
	/// There are two separate quit groups. The first holds one label and two buttons directly. The
	/// leader group keeps its controls one level deeper, under GameObject_ULQ.
	/// </summary>
	public GameObject m_GameObject_UnionQuit;
	public UILabel m_Label_UQuitDec;
	public GameObject m_Button_QuitConfirm;
	public GameObject m_Button_QuitCanel;
	public GameObject m_GameObject_UnionLeaderQuit;
	public UILabel m_Label_ULQuitDec;
	public GameObject m_Button_ULQuitCanel;
	public GameObject m_Button_ULQuitConfirm;
	/// <summary>
	/// The next-leader list holds exactly two fixed button slots, each with a child label. No
	/// lookup exists for any further slot.
	/// </summary>
	public GameObject m_NextLeaderList;
	public GameObject m_Button_NextLeader1;
	public UILabel m_Label_NextLeader1;
	public GameObject m_Button_NextLeader2;
	public UILabel m_Label_NextLeader2;
	/// <summary>
	/// The dyn group holds m_DynList, which parents m_Label_DynDec, and it holds a close button
	/// beside that list.
	/// </summary>
	public GameObject m_GameObject_UnionDyn;
	public GameObject m_DynList;
	public UILabel m_Label_DynDec;
	public GameObject m_Button_CloseDyn;
	/// <summary>
	/// Four labels taken from the unstored GameObject_PvPRank node.
	/// </summary>
	public UILabel m_Label_NoName1;
	public UILabel m_Label_NoName2;
	public UILabel m_Label_NoName3;
	public UILabel m_Label_NoName4;
	/// <summary>
	/// Background sprites that sit directly under m_Anchor_Center.
	/// </summary>
	public UISprite m_Sprite_bg1;
	public UISprite m_Sprite_bg2;
	public UISprite m_Sprite_bg4;
	public UISprite m_Sprite_bgc1;
	public UISprite m_Sprite_bgc2;
	/// <summary>
	/// m_GameObject_PvPNot7Day, m_GameObject_PvP1 and m_GameObject_PvP2 are sibling groups, each
	/// parenting its own labels and buttons.
	/// </summary>
	public GameObject m_GameObject_PvPNot7Day;
	public UILabel m_Label_LeftDayTime;
	/// <summary>
	/// m_Button_UnionPvP1 parents both the red sprite and the battle-count group with its two
	/// labels. The Top10 button and three labels sit directly under the PvP1 group.
	/// </summary>
	public GameObject m_GameObject_PvP1;
	public GameObject m_Button_UnionPvP1;
	public UISprite m_Sprite_PvP1Red;
	public GameObject m_GameObject_UnionPvPBatlleNum;
	public UILabel m_Label_UnionPvPBatlleNum1;
	public UILabel m_Label_UnionPvPBatlleNum2;
	public GameObject m_Button_Top10;
	public UILabel m_Label_UnionScoreRank;
	public UILabel m_Label_UnionScoreNum;
	public UILabel m_Label_UnionPvP1Notice;
	public GameObject m_GameObject_PvP2;
	public GameObject m_Button_UnionPvP2;
	public UILabel m_Label_UnionFinalPvPInfo;
	/// <summary>
	/// These two buttons and their labels sit under m_Anchor_Center, not inside the PvP1 or PvP2
	/// groups, so hiding those groups leaves them visible.
	/// </summary>
	public GameObject m_Button_PvP1;
	public UILabel m_Label_PvP1;
	public GameObject m_Button_PvP2;
	public UILabel m_Label_PvP2;
	/// <summary>
	/// Leader, member count and level labels come from GameObject_UnionMainInfo, and the EXP slider
	/// parents its two number labels.
	/// </summary>
	public UILabel m_Label_UnionLeader;
	public UILabel m_Label_UnionLeaderName;
	public UILabel m_Label_UnionPlayerNum;
	public UILabel m_Label_UnionPlayerNum1;
	/// <summary>
	/// This is the only UISlider field, fetched in the same way as the sprites and labels.
	/// </summary>
	public UISlider m_UnionEXP;
	public UILabel m_Label_UnionEXPNum1;
	public UILabel m_Label_UnionEXPNum2;
	public UILabel m_Label_UnionLvNum;
	/// <summary>
	/// The help button parents its own background sprite, which is stored as a UISprite.
	/// </summary>
	public GameObject m_Button_UnionHelp;
	public UISprite m_Background_UnionHelp;
	/// <summary>
	/// Runs every lookup once, in declaration order. Calling it again resolves the same paths and
	/// overwrites all fields.
	/// </summary>
	public override void InitView() {
		// When there is no root object, the method returns before any field is touched.
		if(gameObject==null) {
			return;
		}

		// Each lookup walks from the root instead of reusing a parent found earlier. Reordering
		// the lines therefore changes only which fields are already set if an exception occurs.
		m_uipos=gameObject.transform.FindChild("m_uipos").gameObject as GameObject;
		// FindChild returns null for a path that doesn't exist, and reading .gameObject on that
		// null throws. A renamed node therefore aborts InitView at that line and leaves every
		// later field unassigned.
		m_TopTitle=gameObject.transform.FindChild("m_uipos/m_TopTitle").gameObject as GameObject;
		// The string form of GetComponent returns null when the node lacks that component, and the
		// as-cast gives null for any other type. Sprite and label fields can thus be null with no
		// exception, provided the node itself exists.
		m_Sprite_TopBG=gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Sprite_TopBG").GetComponent("UISprite") as UISprite;
		m_CloseButton=gameObject.transform.FindChild("m_uipos/m_TopTitle/m_CloseButton").gameObject as GameObject;
		m_Anchor_Center=gameObject.transform.FindChild("m_uipos/m_Anchor_Center").gameObject as GameObject;
		// UnionIcon is only a path segment, so renaming it breaks these four lookups at once.
		m_Sprite_UnionIcon=gameObject.transform.FindChild("m_uipos/m_Anchor_Center/UnionIcon/m_Sprite_UnionIcon").GetComponent("UISprite") as UISprite;
		m_Sprite_UnionFrame=gameObject.transform.FindChild("m_uipos/m_Anchor_Center/UnionIcon/m_Sprite_UnionFrame").GetComponent("UISprite") as UISprite;
		m_Label_UnionName=gameObject.transform.FindChild("m_uipos/m_Anchor_Center/UnionIcon/m_Label_UnionName").GetComponent("UILabel") as UILabel;
		m_Label_UnionIDNum=gameObject.transform.FindChild("m_uipos/m_Anchor_Center/UnionIcon/m_Label_UnionIDNum").GetComponent("UILabel") as UILabel;
		m_Label_UnionContributionNum=gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_Label_UnionContributionNum").GetComponent("UILabel") as UILabel;
		m_Label_MyUnionGradeName=gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_Label_MyUnionGradeName").GetComponent("UILabel") as UILabel;
		m_Button_ChangeUnionDec=gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_Button_ChangeUnionDec").gameObject as GameObject;
		m_Label_UnionDecWord=gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_Label_UnionDecWord").GetComponent("UILabel") as UILabel;
		m_GameObject_UnionDec=gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_UnionDec").gameObject as GameObject;
		m_Label_UnionDec=gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_UnionDec/m_Label_UnionDec").GetComponent("UILabel") as UILabel;
		m_Button_ChangeConfirm=gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_UnionDec/m_Button_ChangeConfirm").gameObject as GameObject;
		m_Button_ChangeCanel=gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_UnionDec/m_Button_ChangeCanel").gameObject as GameObject;
		// GameObject_UnionButtonList is likewise only a path segment: five buttons and their two
		// child widgets, seven paths in all, run through it.
		m_Button_ApplyList=gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_UnionButtonList/m_Button_ApplyList").gameObject as GameObject;
		m_Sprite_ApplyListRed=gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_UnionButtonList/m_Button_ApplyList/m_Sprite_ApplyListRed").GetComponent("UISprite") as UISprite;
		m_Button_Manifeste=gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_UnionButtonList/m_Button_Manifeste").gameObject as GameObject;
		m_Button_Quit=gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_UnionButtonList/m_Button_Quit").gameObject as GameObject;
		m_Button_UnionDyn=gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_UnionButtonList/m_Button_UnionDyn").gameObject as GameObject;
		m_Button_UnionChat=gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_UnionButtonList/m_Button_UnionChat").gameObject as GameObject;
		m_Label_UnionChatPointNum=gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_UnionButtonList/m_Button_UnionChat/m_Label_UnionChatPointNum").GetComponent("UILabel") as UILabel;
		// GameObject_UnionMainButton carries eight paths: five buttons, two red sprites and the
		// DoubleMark object.
		m_Button_UnionPlayerList=gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_UnionMainButton/m_Button_UnionPlayerList").gameObject as GameObject;
		m_Button_UnionLevelup=gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_UnionMainButton/m_Button_UnionLevelup").gameObject as GameObject;
		m_Sprite_UnionLevelupRed=gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_UnionMainButton/m_Button_UnionLevelup/m_Sprite_UnionLevelupRed").GetComponent("UISprite") as UISprite;
		// DoubleMark is stored as a plain GameObject, not a component, even though it sits beside
		// the levelup red sprite.
		m_GameObject_DoubleMark=gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_UnionMainButton/m_Button_UnionLevelup/m_GameObject_DoubleMark").gameObject as GameObject;
		m_Button_UnionShop=gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_UnionMainButton/m_Button_UnionShop").gameObject as GameObject;
		m_Sprite_UnionShopRed=gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_UnionMainButton/m_Button_UnionShop/m_Sprite_UnionShopRed").GetComponent("UISprite") as UISprite;
		m_Button_UnionRankList=gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_UnionMainButton/m_Button_UnionRankList").gameObject as GameObject;
		m_Button_UnionSacred=gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_UnionMainButton/m_Button_UnionSacred").gameObject as GameObject;
		m_GameObject_UnionPlayerList=gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_UnionPlayerList").gameObject as GameObject;
		m_playerList=gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_UnionPlayerList/m_playerList").gameObject as GameObject;
		// The close button's path passes through UpTopTitle, which has no field of its own.
		m_Button_CloseUpl=gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_UnionPlayerList/UpTopTitle/m_Button_CloseUpl").gameObject as GameObject;
		m_GameObject_UnionManifeste=gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_UnionManifeste").gameObject as GameObject;
		m_Button_Close_Manifeste=gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_UnionManifeste/m_Button_Close_Manifeste").gameObject as GameObject;
		m_Button_ManifesteConfirm=gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_UnionManifeste/m_Button_ManifesteConfirm").gameObject as GameObject;
		m_Label_InputManifeste=gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_UnionManifeste/m_Label_InputManifeste").GetComponent("UILabel") as UILabel;
		m_GameObject_UnionQuit=gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_UnionQuit").gameObject as GameObject;
		m_Label_UQuitDec=gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_UnionQuit/m_Label_UQuitDec").GetComponent("UILabel") as UILabel;
		m_Button_QuitConfirm=gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_UnionQuit/m_Button_QuitConfirm").gameObject as GameObject;
		m_Button_QuitCanel=gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_UnionQuit/m_Button_QuitCanel").gameObject as GameObject;
		m_GameObject_UnionLeaderQuit=gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_UnionLeaderQuit").gameObject as GameObject;
		// GameObject_ULQ carries eight paths: the description label, two buttons, the next-leader
		// list, and the two slots with their labels.
		m_Label_ULQuitDec=gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_UnionLeaderQuit/GameObject_ULQ/m_Label_ULQuitDec").GetComponent("UILabel") as UILabel;
		m_Button_ULQuitCanel=gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_UnionLeaderQuit/GameObject_ULQ/m_Button_ULQuitCanel").gameObject as GameObject;
		m_Button_ULQuitConfirm=gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_UnionLeaderQuit/GameObject_ULQ/m_Button_ULQuitConfirm").gameObject as GameObject;
		m_NextLeaderList=gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_UnionLeaderQuit/GameObject_ULQ/m_NextLeaderList").gameObject as GameObject;
		// Each slot label is looked up through its own full path, not relative to the button found
		// just before it.
		m_Button_NextLeader1=gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_UnionLeaderQuit/GameObject_ULQ/m_NextLeaderList/m_Button_NextLeader1").gameObject as GameObject;
		m_Label_NextLeader1=gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_UnionLeaderQuit/GameObject_ULQ/m_NextLeaderList/m_Button_NextLeader1/m_Label_NextLeader1").GetComponent("UILabel") as UILabel;
		m_Button_NextLeader2=gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_UnionLeaderQuit/GameObject_ULQ/m_NextLeaderList/m_Button_NextLeader2").gameObject as GameObject;
		m_Label_NextLeader2=gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_UnionLeaderQuit/GameObject_ULQ/m_NextLeaderList/m_Button_NextLeader2/m_Label_NextLeader2").GetComponent("UILabel") as UILabel;
		m_GameObject_UnionDyn=gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_UnionDyn").gameObject as GameObject;
		m_DynList=gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_UnionDyn/m_DynList").gameObject as GameObject;
		// The description label is a child of m_DynList, not a direct child of the dyn group.
		m_Label_DynDec=gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_UnionDyn/m_DynList/m_Label_DynDec").GetComponent("UILabel") as UILabel;
		m_Button_CloseDyn=gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_UnionDyn/m_Button_CloseDyn").gameObject as GameObject;
		// GameObject_PvPRank has no field, and these four labels are its only bound children.
		m_Label_NoName1=gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_PvPRank/m_Label_NoName1").GetComponent("UILabel") as UILabel;
		m_Label_NoName2=gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_PvPRank/m_Label_NoName2").GetComponent("UILabel") as UILabel;
		m_Label_NoName3=gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_PvPRank/m_Label_NoName3").GetComponent("UILabel") as UILabel;
		m_Label_NoName4=gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_PvPRank/m_Label_NoName4").GetComponent("UILabel") as UILabel;
		m_Sprite_bg1=gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_Sprite_bg1").GetComponent("UISprite") as UISprite;
		m_Sprite_bg2=gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_Sprite_bg2").GetComponent("UISprite") as UISprite;
		m_Sprite_bg4=gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_Sprite_bg4").GetComponent("UISprite") as UISprite;
		m_Sprite_bgc1=gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_Sprite_bgc1").GetComponent("UISprite") as UISprite;
		m_Sprite_bgc2=gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_Sprite_bgc2").GetComponent("UISprite") as UISprite;
		m_GameObject_PvPNot7Day=gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_PvPNot7Day").gameObject as GameObject;
		m_Label_LeftDayTime=gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_PvPNot7Day/m_Label_LeftDayTime").GetComponent("UILabel") as UILabel;
		m_GameObject_PvP1=gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_PvP1").gameObject as GameObject;
		m_Button_UnionPvP1=gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_PvP1/m_Button_UnionPvP1").gameObject as GameObject;
		m_Sprite_PvP1Red=gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_PvP1/m_Button_UnionPvP1/m_Sprite_PvP1Red").GetComponent("UISprite") as UISprite;
		// The battle-count labels sit four levels below m_Anchor_Center, nested inside the PvP1
		// button.
		m_GameObject_UnionPvPBatlleNum=gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_PvP1/m_Button_UnionPvP1/m_GameObject_UnionPvPBatlleNum").gameObject as GameObject;
		m_Label_UnionPvPBatlleNum1=gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_PvP1/m_Button_UnionPvP1/m_GameObject_UnionPvPBatlleNum/m_Label_UnionPvPBatlleNum1").GetComponent("UILabel") as UILabel;
		m_Label_UnionPvPBatlleNum2=gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_PvP1/m_Button_UnionPvP1/m_GameObject_UnionPvPBatlleNum/m_Label_UnionPvPBatlleNum2").GetComponent("UILabel") as UILabel;
		m_Button_Top10=gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_PvP1/m_Button_Top10").gameObject as GameObject;
		m_Label_UnionScoreRank=gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_PvP1/m_Label_UnionScoreRank").GetComponent("UILabel") as UILabel;
		m_Label_UnionScoreNum=gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_PvP1/m_Label_UnionScoreNum").GetComponent("UILabel") as UILabel;
		m_Label_UnionPvP1Notice=gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_PvP1/m_Label_UnionPvP1Notice").GetComponent("UILabel") as UILabel;
		m_GameObject_PvP2=gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_PvP2").gameObject as GameObject;
		m_Button_UnionPvP2=gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_PvP2/m_Button_UnionPvP2").gameObject as GameObject;
		m_Label_UnionFinalPvPInfo=gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_GameObject_PvP2/m_Label_UnionFinalPvPInfo").GetComponent("UILabel") as UILabel;
		// Each of these buttons is looked up directly under the anchor, and its label is looked up
		// one level below it.
		m_Button_PvP1=gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_Button_PvP1").gameObject as GameObject;
		m_Label_PvP1=gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_Button_PvP1/m_Label_PvP1").GetComponent("UILabel") as UILabel;
		m_Button_PvP2=gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_Button_PvP2").gameObject as GameObject;
		m_Label_PvP2=gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_Button_PvP2/m_Label_PvP2").GetComponent("UILabel") as UILabel;
		// GameObject_UnionMainInfo carries eight paths: five labels, the slider and the slider's
		// two labels.
		m_Label_UnionLeader=gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_UnionMainInfo/m_Label_UnionLeader").GetComponent("UILabel") as UILabel;
		m_Label_UnionLeaderName=gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_UnionMainInfo/m_Label_UnionLeaderName").GetComponent("UILabel") as UILabel;
		m_Label_UnionPlayerNum=gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_UnionMainInfo/m_Label_UnionPlayerNum").GetComponent("UILabel") as UILabel;
		m_Label_UnionPlayerNum1=gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_UnionMainInfo/m_Label_UnionPlayerNum1").GetComponent("UILabel") as UILabel;
		// The slider is fetched by its component name, so a node that lacks UISlider leaves
		// m_UnionEXP null.
		m_UnionEXP=gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_UnionMainInfo/m_UnionEXP").GetComponent("UISlider") as UISlider;
		m_Label_UnionEXPNum1=gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_UnionMainInfo/m_UnionEXP/m_Label_UnionEXPNum1").GetComponent("UILabel") as UILabel;
		m_Label_UnionEXPNum2=gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_UnionMainInfo/m_UnionEXP/m_Label_UnionEXPNum2").GetComponent("UILabel") as UILabel;
		m_Label_UnionLvNum=gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_UnionMainInfo/m_Label_UnionLvNum").GetComponent("UILabel") as UILabel;
		m_Button_UnionHelp=gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_Button_UnionHelp").gameObject as GameObject;
		// The last lookup. Reaching it means every node path above existed, though component
		// fields may still be null.
		m_Background_UnionHelp=gameObject.transform.FindChild("m_uipos/m_Anchor_Center/m_Button_UnionHelp/m_Background_UnionHelp").GetComponent("UISprite") as UISprite;
	}
}

/*
 * Binds the many widgets of a chat screen to public fields, resolving every one of them in
 * InitView from a fixed path that starts with GameObject_pos. The hierarchy groups them into a
 * send-button cluster, an input node, a message area with two parallel subtrees, five buttons at
 * the top level, the m_OtherPlayerInfo panel, a floating-window button and a new-message bar. Each
 * lookup restarts at the root, so the lines are independent and can be reordered. Renaming
 * GameObject_pos alone would break all of them.
 */
using UnityEngine;
public class UI_PlayerChatNewUI : UIScriptInfo
{
	 public GameObject m_Button_EnterChat;
	 public UILabel m_Label_EnterChat;
	 public UILabel m_Label_ChatCD;
	 public UISprite m_Sprite_ChatMoney2;
	 public UILabel m_Label_ChatMoney2;
	 public GameObject m_GameObject_FreeTimes;
	 public UILabel m_Label_FreeTimes;
	 public GameObject m_Input_ChatInputbg;
	 public UILabel m_Label_ChatInputbg;
	 public GameObject m_uipos;//UI坐标系
	 public GameObject m_GameChatOther;
	 public GameObject m_GameObject_ChatOther;
	 public UISprite m_ChatOtherBG;
	 public UILabel m_Label_playerlevel;
	 public UILabel m_Label_playername;
	 public UILabel m_Label_ChatInfo;
	 public UISprite m_ChatInfo_HeadIcon;
	 public UISprite m_ChatInfo_HeadWide;
	 public GameObject m_Button_AddBlack;
	 public GameObject m_GameObject_ChatMy;
	 public UISprite m_ChatMyBG;
	 public UILabel m_Label_Mylevel;
	 public UILabel m_Label_Myname;
	 public UILabel m_Label_ChatMyInfo;
	 public UISprite m_ChatMy_HeadIcon;
	 public UISprite m_ChatMy_HeadWide;
	 public GameObject m_Button_Chat;
	 public GameObject m_Button_WorldChatRoom;
	 public GameObject m_Button_PlayerChatRoom;
	 public GameObject m_Button_SYSChatRoom;
	 public GameObject m_Button_ArmyChatRoom;
	 public GameObject m_OtherPlayerInfo;
	 public GameObject m_Button_PlayerInfoclose;
	 public UISprite m_Playerinfo_HeadIcon;
	 public UISprite m_Playerinfo_HeadWide;
	 public UILabel m_Label_theplayername;
	 public UILabel m_Label_theplayerlevel;
	 public UILabel m_Label_theplayerjuntuan;
	 public GameObject m_Button_siliao;
	 public GameObject m_Button_lahei;
	 public GameObject m_Button_Emotion;
	 public GameObject m_Button_FloatingWindow1;
	 public UISprite m_Background_FloatingWindow1;
	 public UISprite m_Background_FloatingWindow2;
	 public GameObject m_Button_NewMessegeBar;
	 public UILabel m_NewMessegeNumLabel;
	 public GameObject m_Button_close;
public override void InitView ()
	{
		// Returns immediately when there is no gameObject, so every field keeps the value it had.
		if (this.gameObject == null) return;
		// The button and its two labels share GameObject_ChatButton, which gets no field. The
		// money sprite and the free-times group are siblings of the button rather than its
		// children.
		m_Button_EnterChat = this.gameObject.transform.FindChild("GameObject_pos/GameObject_ChatButton/m_Button_EnterChat").gameObject;
		m_Label_EnterChat = this.gameObject.transform.FindChild("GameObject_pos/GameObject_ChatButton/m_Button_EnterChat/m_Label_EnterChat").GetComponent<UILabel>();
		m_Label_ChatCD = this.gameObject.transform.FindChild("GameObject_pos/GameObject_ChatButton/m_Button_EnterChat/m_Label_ChatCD").GetComponent<UILabel>();
		m_Sprite_ChatMoney2 = this.gameObject.transform.FindChild("GameObject_pos/GameObject_ChatButton/m_Sprite_ChatMoney2").GetComponent<UISprite>();
		m_Label_ChatMoney2 = this.gameObject.transform.FindChild("GameObject_pos/GameObject_ChatButton/m_Sprite_ChatMoney2/m_Label_ChatMoney2").GetComponent<UILabel>();
		// Because the group is stored as a GameObject, one SetActive call shows or hides it
		// together with m_Label_FreeTimes, its child.
		m_GameObject_FreeTimes = this.gameObject.transform.FindChild("GameObject_pos/GameObject_ChatButton/m_GameObject_FreeTimes").gameObject;
		m_Label_FreeTimes = this.gameObject.transform.FindChild("GameObject_pos/GameObject_ChatButton/m_GameObject_FreeTimes/m_Label_FreeTimes").GetComponent<UILabel>();
		// The input node is stored only as a GameObject. No input component is fetched here, just
		// its child label.
		m_Input_ChatInputbg = this.gameObject.transform.FindChild("GameObject_pos/m_Input_ChatInputbg").gameObject;
		m_Label_ChatInputbg = this.gameObject.transform.FindChild("GameObject_pos/m_Input_ChatInputbg/m_Label_ChatInputbg").GetComponent<UILabel>();
		// Unlike the root-level m_uipos of the other panels, this one sits under GameObject_pos,
		// so its path carries that prefix.
		m_uipos = this.gameObject.transform.FindChild("GameObject_pos/m_uipos").gameObject;
		m_GameChatOther = this.gameObject.transform.FindChild("GameObject_pos/m_uipos/m_GameChatOther").gameObject;
		// m_GameObject_ChatOther and m_GameObject_ChatMy are siblings under m_GameChatOther with
		// matching background, level, name, text and head sprites. Only the first has
		// m_Button_AddBlack, so code filling one side cannot assume the other has the same fields.
		m_GameObject_ChatOther = this.gameObject.transform.FindChild("GameObject_pos/m_uipos/m_GameChatOther/m_GameObject_ChatOther").gameObject;
		m_ChatOtherBG = this.gameObject.transform.FindChild("GameObject_pos/m_uipos/m_GameChatOther/m_GameObject_ChatOther/m_ChatOtherBG").GetComponent<UISprite>();
		m_Label_playerlevel = this.gameObject.transform.FindChild("GameObject_pos/m_uipos/m_GameChatOther/m_GameObject_ChatOther/m_Label_playerlevel").GetComponent<UILabel>();
		m_Label_playername = this.gameObject.transform.FindChild("GameObject_pos/m_uipos/m_GameChatOther/m_GameObject_ChatOther/m_Label_playername").GetComponent<UILabel>();
		m_Label_ChatInfo = this.gameObject.transform.FindChild("GameObject_pos/m_uipos/m_GameChatOther/m_GameObject_ChatOther/m_Label_ChatInfo").GetComponent<UILabel>();
		m_ChatInfo_HeadIcon = this.gameObject.transform.FindChild("GameObject_pos/m_uipos/m_GameChatOther/m_GameObject_ChatOther/m_ChatInfo_HeadIcon").GetComponent<UISprite>();
		// The HeadWide sprite is a child of the HeadIcon node, so it inherits that node's
		// position, scale and active state. The same nesting holds on the ChatMy side.
		m_ChatInfo_HeadWide = this.gameObject.transform.FindChild("GameObject_pos/m_uipos/m_GameChatOther/m_GameObject_ChatOther/m_ChatInfo_HeadIcon/m_ChatInfo_HeadWide").GetComponent<UISprite>();
		m_Button_AddBlack = this.gameObject.transform.FindChild("GameObject_pos/m_uipos/m_GameChatOther/m_GameObject_ChatOther/m_Button_AddBlack").gameObject;
		m_GameObject_ChatMy = this.gameObject.transform.FindChild("GameObject_pos/m_uipos/m_GameChatOther/m_GameObject_ChatMy").gameObject;
		m_ChatMyBG = this.gameObject.transform.FindChild("GameObject_pos/m_uipos/m_GameChatOther/m_GameObject_ChatMy/m_ChatMyBG").GetComponent<UISprite>();
		m_Label_Mylevel = this.gameObject.transform.FindChild("GameObject_pos/m_uipos/m_GameChatOther/m_GameObject_ChatMy/m_Label_Mylevel").GetComponent<UILabel>();
		m_Label_Myname = this.gameObject.transform.FindChild("GameObject_pos/m_uipos/m_GameChatOther/m_GameObject_ChatMy/m_Label_Myname").GetComponent<UILabel>();
		m_Label_ChatMyInfo = this.gameObject.transform.FindChild("GameObject_pos/m_uipos/m_GameChatOther/m_GameObject_ChatMy/m_Label_ChatMyInfo").GetComponent<UILabel>();
		m_ChatMy_HeadIcon = this.gameObject.transform.FindChild("GameObject_pos/m_uipos/m_GameChatOther/m_GameObject_ChatMy/m_ChatMy_HeadIcon").GetComponent<UISprite>();
		m_ChatMy_HeadWide = this.gameObject.transform.FindChild("GameObject_pos/m_uipos/m_GameChatOther/m_GameObject_ChatMy/m_ChatMy_HeadIcon/m_ChatMy_HeadWide").GetComponent<UISprite>();
		// These five buttons hang directly under GameObject_pos, outside m_uipos, so hiding
		// m_uipos leaves them visible.
		m_Button_Chat = this.gameObject.transform.FindChild("GameObject_pos/m_Button_Chat").gameObject;
		m_Button_WorldChatRoom = this.gameObject.transform.FindChild("GameObject_pos/m_Button_WorldChatRoom").gameObject;
		m_Button_PlayerChatRoom = this.gameObject.transform.FindChild("GameObject_pos/m_Button_PlayerChatRoom").gameObject;
		m_Button_SYSChatRoom = this.gameObject.transform.FindChild("GameObject_pos/m_Button_SYSChatRoom").gameObject;
		m_Button_ArmyChatRoom = this.gameObject.transform.FindChild("GameObject_pos/m_Button_ArmyChatRoom").gameObject;
		// The panel keeps its close button and two action buttons at its top level. Its head
		// sprites and three labels sit one level deeper under Playerinfo, a node that gets no
		// field.
		m_OtherPlayerInfo = this.gameObject.transform.FindChild("GameObject_pos/m_OtherPlayerInfo").gameObject;
		m_Button_PlayerInfoclose = this.gameObject.transform.FindChild("GameObject_pos/m_OtherPlayerInfo/m_Button_PlayerInfoclose").gameObject;
		m_Playerinfo_HeadIcon = this.gameObject.transform.FindChild("GameObject_pos/m_OtherPlayerInfo/Playerinfo/m_Playerinfo_HeadIcon").GetComponent<UISprite>();
		m_Playerinfo_HeadWide = this.gameObject.transform.FindChild("GameObject_pos/m_OtherPlayerInfo/Playerinfo/m_Playerinfo_HeadIcon/m_Playerinfo_HeadWide").GetComponent<UISprite>();
		m_Label_theplayername = this.gameObject.transform.FindChild("GameObject_pos/m_OtherPlayerInfo/Playerinfo/m_Label_theplayername").GetComponent<UILabel>();
		m_Label_theplayerlevel = this.gameObject.transform.FindChild("GameObject_pos/m_OtherPlayerInfo/Playerinfo/m_Label_theplayerlevel").GetComponent<UILabel>();
		m_Label_theplayerjuntuan = this.gameObject.transform.FindChild("GameObject_pos/m_OtherPlayerInfo/Playerinfo/m_Label_theplayerjuntuan").GetComponent<UILabel>();
		m_Button_siliao = this.gameObject.transform.FindChild("GameObject_pos/m_OtherPlayerInfo/m_Button_siliao").gameObject;
		m_Button_lahei = this.gameObject.transform.FindChild("GameObject_pos/m_OtherPlayerInfo/m_Button_lahei").gameObject;
		// This button lies outside both m_uipos and m_OtherPlayerInfo, so it stays visible when
		// either of them is hidden.
		m_Button_Emotion = this.gameObject.transform.FindChild("GameObject_pos/m_Button_Emotion").gameObject;
		// Both background sprites are children of this one button, so they move with its transform
		// while each keeps its own UISprite. GameObject_FloatingWindow above them gets no field.
		m_Button_FloatingWindow1 = this.gameObject.transform.FindChild("GameObject_pos/GameObject_FloatingWindow/m_Button_FloatingWindow1").gameObject;
		m_Background_FloatingWindow1 = this.gameObject.transform.FindChild("GameObject_pos/GameObject_FloatingWindow/m_Button_FloatingWindow1/m_Background_FloatingWindow1").GetComponent<UISprite>();
		m_Background_FloatingWindow2 = this.gameObject.transform.FindChild("GameObject_pos/GameObject_FloatingWindow/m_Button_FloatingWindow1/m_Background_FloatingWindow2").GetComponent<UISprite>();
		// Showing or hiding this bar also shows or hides its count label, which is its child.
		m_Button_NewMessegeBar = this.gameObject.transform.FindChild("GameObject_pos/m_Button_NewMessegeBar").gameObject;
		m_NewMessegeNumLabel = this.gameObject.transform.FindChild("GameObject_pos/m_Button_NewMessegeBar/m_NewMessegeNumLabel").GetComponent<UILabel>();
		// The node name uses a lowercase c, unlike m_Button_Close in the other panels. FindChild
		// matches names exactly, so the hierarchy must spell it the same way.
		m_Button_close = this.gameObject.transform.FindChild("GameObject_pos/m_Button_close").gameObject;
	}
}

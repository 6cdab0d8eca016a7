/*
 * Binds a chat screen's UI hierarchy to typed fields. InitView walks fixed child paths beneath
 * this component's GameObject and stores, for each path, either the found GameObject or its
 * UILabel or UISprite component in a public field. The class has no other logic, so any code
 * reading the fields depends on InitView having run first; until then they hold whatever was
 * assigned before, such as inspector values or null. Every lookup uses a full path from the root,
 * so renaming or moving a node in the prefab means editing the matching string here.
 */
using UnityEngine;

/// <summary>
/// Only InitView is overridden, and the class never calls it itself, so the caller decides when the
/// fields get filled.
/// </summary>
public class UI_PlayerChatUI : UIScriptInfo
{
    /// <summary>
    /// GameObject fields hold the node itself, while UILabel and UISprite fields hold a component
    /// found on a node. The fields are declared in the same order in which InitView assigns them.
    /// </summary>
    public UILabel m_Label_ChatMoney1;
    public GameObject m_Button_EnterChat;
    public UILabel m_Label_EnterChat;
    public UILabel m_Label_ChatCD;
    public UISprite m_Sprite_ChatMoney2;
    public UILabel m_Label_ChatMoney2;
    public GameObject m_Button_BlackList;
    public GameObject m_Input_ChatInputbg;
    public UILabel m_Label_ChatInputbg;
    public GameObject m_uipos;
    public GameObject m_GameChatMain;
    public UISprite m_ChatInfo_HeadIcon;
    public UISprite m_ChatInfo_HeadWide;
    public UISprite m_Sprite_diamondbg2;
    public UISprite m_VipFlash2;
    public GameObject m_Button_ListenChat;
    public GameObject m_Button_AddBlack;
    public UISprite m_MyChatInfo_HeadWide;
    public UISprite m_VipFlash1;
    public UISprite m_Sprite_diamondbg1;
    public GameObject m_Button_ListenMyChat;
    public GameObject m_Button_ListenSystemChat;
    public GameObject m_Button_Chat;
    public UILabel m_Label;
    public GameObject m_Button_WorldChatRoom;
    public UISprite m_Sprite_chatPoint1;
    public GameObject m_Button_PlayerChatRoom;
    public UISprite m_Sprite_chatPoint2;
    public GameObject m_Button_ArmyChatRoom;
    public UISprite m_Sprite_chatPoint3;
    public UILabel m_Label_SiLiaoPlayerName;
    public GameObject m_OtherPlayerInfo;
    public GameObject m_Button_close;
    public UISprite m_Playerinfo_HeadIcon;
    public UISprite m_Playerinfo_HeadWide;
    public UILabel m_Label_theplayername;
    public UILabel m_Label_theplayerlevel;
    public UILabel m_Label_theplayerjuntuan;
    public GameObject m_Button_siliao;
    public GameObject m_Button_lahei;
    public GameObject m_Button_Emotion;
    public GameObject m_Button_VoiceChat;
    public GameObject m_Button_InputVoice;
    public GameObject m_GameObject_Recording;
    public GameObject m_Button_WordChat;
    public GameObject m_Button_FloatingWindow1;
    public UISprite m_Background_FloatingWindow1;
    public UISprite m_Background_FloatingWindow2;
    public GameObject m_Button_NewMessegeBar;
    public UILabel m_NewMessegeNumLabel;
	/// <summary>
	/// Each assignment stands on its own. Transform.FindChild resolves a slash-separated path
	/// relative to the root transform, then the code either takes .gameObject or calls
	/// GetComponent. If a path no longer exists, FindChild returns null and the member access
	/// throws a NullReferenceException. That ends the method and leaves that field and every later
	/// one unassigned. If the node exists but lacks the requested component, GetComponent returns
	/// null and the field becomes null without an error.
	/// </summary>
	public override void InitView ()
	{
		// Unity's overloaded equality also treats a destroyed GameObject as null, so this guard
		// also skips binding on a torn-down view; in that case no field is changed.
		if (this.gameObject == null)
		{
			return;
		}
		m_Label_ChatMoney1 = this.gameObject.transform.FindChild("GameObject_ChatMoney/m_Label_ChatMoney1").GetComponent<UILabel>();
		m_Button_EnterChat = this.gameObject.transform.FindChild("GameObject_ChatMoney/m_Button_EnterChat").gameObject;
		// Children are not looked up under their already found parents. Each path repeats the
		// parent segments and resolves again from the root, e.g. this label is reached through
		// "GameObject_ChatMoney/m_Button_EnterChat/m_Label_EnterChat" rather than under
		// m_Button_EnterChat.
		m_Label_EnterChat = this.gameObject.transform.FindChild("GameObject_ChatMoney/m_Button_EnterChat/m_Label_EnterChat").GetComponent<UILabel>();
		m_Label_ChatCD = this.gameObject.transform.FindChild("GameObject_ChatMoney/m_Button_EnterChat/m_Label_ChatCD").GetComponent<UILabel>();
		m_Sprite_ChatMoney2 = this.gameObject.transform.FindChild("GameObject_ChatMoney/m_Sprite_ChatMoney2").GetComponent<UISprite>();
		m_Label_ChatMoney2 = this.gameObject.transform.FindChild("GameObject_ChatMoney/m_Sprite_ChatMoney2/m_Label_ChatMoney2").GetComponent<UILabel>();
		m_Button_BlackList = this.gameObject.transform.FindChild("GameObject_ChatMoney/m_Button_BlackList").gameObject;
		// This node sits directly under the root. The earlier group shares the
		// GameObject_ChatMoney container, which is not stored in a field.
		m_Input_ChatInputbg = this.gameObject.transform.FindChild("m_Input_ChatInputbg").gameObject;
		m_Label_ChatInputbg = this.gameObject.transform.FindChild("m_Input_ChatInputbg/m_Label_ChatInputbg").GetComponent<UILabel>();
		m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
		m_GameChatMain = this.gameObject.transform.FindChild("m_uipos/m_GameChatMain").gameObject;
		// Intermediate nodes such as GameObject_ChatInfos and ChatInfo_HeadVip appear only as path
		// segments and get no field of their own.
		m_ChatInfo_HeadIcon = this.gameObject.transform.FindChild("m_uipos/m_GameChatMain/GameObject_ChatInfos/m_ChatInfo_HeadIcon").GetComponent<UISprite>();
		m_ChatInfo_HeadWide = this.gameObject.transform.FindChild("m_uipos/m_GameChatMain/GameObject_ChatInfos/m_ChatInfo_HeadIcon/m_ChatInfo_HeadWide").GetComponent<UISprite>();
		m_Sprite_diamondbg2 = this.gameObject.transform.FindChild("m_uipos/m_GameChatMain/GameObject_ChatInfos/m_ChatInfo_HeadIcon/ChatInfo_HeadVip/m_Sprite_diamondbg2").GetComponent<UISprite>();
		m_VipFlash2 = this.gameObject.transform.FindChild("m_uipos/m_GameChatMain/GameObject_ChatInfos/m_ChatInfo_HeadIcon/ChatInfo_HeadVip/m_VipFlash2").GetComponent<UISprite>();
		m_Button_ListenChat = this.gameObject.transform.FindChild("m_uipos/m_GameChatMain/GameObject_ChatInfos/m_Button_ListenChat").gameObject;
		m_Button_AddBlack = this.gameObject.transform.FindChild("m_uipos/m_GameChatMain/GameObject_ChatInfos/m_Button_AddBlack").gameObject;
		// Unlike the m_ChatInfo_HeadIcon row above, the MyChatInfo_HeadIcon sprite itself is not
		// stored; only its m_MyChatInfo_HeadWide, m_VipFlash1 and m_Sprite_diamondbg1 descendants
		// are bound.
		m_MyChatInfo_HeadWide = this.gameObject.transform.FindChild("m_uipos/m_GameChatMain/GameObject_MyChatInfos/MyChatInfo_HeadIcon/m_MyChatInfo_HeadWide").GetComponent<UISprite>();
		m_VipFlash1 = this.gameObject.transform.FindChild("m_uipos/m_GameChatMain/GameObject_MyChatInfos/MyChatInfo_HeadIcon/MyChatInfo_HeadVip/m_VipFlash1").GetComponent<UISprite>();
		m_Sprite_diamondbg1 = this.gameObject.transform.FindChild("m_uipos/m_GameChatMain/GameObject_MyChatInfos/MyChatInfo_HeadIcon/MyChatInfo_HeadVip/m_Sprite_diamondbg1").GetComponent<UISprite>();
		m_Button_ListenMyChat = this.gameObject.transform.FindChild("m_uipos/m_GameChatMain/GameObject_MyChatInfos/m_Button_ListenMyChat").gameObject;
		m_Button_ListenSystemChat = this.gameObject.transform.FindChild("m_uipos/m_GameChatMain/GameObject_SystemInfos/m_Button_ListenSystemChat").gameObject;
		m_Button_Chat = this.gameObject.transform.FindChild("m_Button_Chat").gameObject;
		m_Label = this.gameObject.transform.FindChild("m_Button_Chat/m_Label").GetComponent<UILabel>();
		m_Button_WorldChatRoom = this.gameObject.transform.FindChild("m_Button_WorldChatRoom").gameObject;
		m_Sprite_chatPoint1 = this.gameObject.transform.FindChild("m_Button_WorldChatRoom/m_Sprite_chatPoint1").GetComponent<UISprite>();
		m_Button_PlayerChatRoom = this.gameObject.transform.FindChild("m_Button_PlayerChatRoom").gameObject;
		m_Sprite_chatPoint2 = this.gameObject.transform.FindChild("m_Button_PlayerChatRoom/m_Sprite_chatPoint2").GetComponent<UISprite>();
		m_Button_ArmyChatRoom = this.gameObject.transform.FindChild("m_Button_ArmyChatRoom").gameObject;
		m_Sprite_chatPoint3 = this.gameObject.transform.FindChild("m_Button_ArmyChatRoom/m_Sprite_chatPoint3").GetComponent<UISprite>();
		m_Label_SiLiaoPlayerName = this.gameObject.transform.FindChild("m_Label_SiLiaoPlayerName").GetComponent<UILabel>();
		// m_OtherPlayerInfo is stored as a GameObject, and the items beneath it, including those
		// under its Playerinfo child, are bound separately. Setting this node inactive also
		// deactivates those descendants in the hierarchy.
		m_OtherPlayerInfo = this.gameObject.transform.FindChild("m_OtherPlayerInfo").gameObject;
		m_Button_close = this.gameObject.transform.FindChild("m_OtherPlayerInfo/m_Button_close").gameObject;
		m_Playerinfo_HeadIcon = this.gameObject.transform.FindChild("m_OtherPlayerInfo/Playerinfo/m_Playerinfo_HeadIcon").GetComponent<UISprite>();
		m_Playerinfo_HeadWide = this.gameObject.transform.FindChild("m_OtherPlayerInfo/Playerinfo/m_Playerinfo_HeadIcon/m_Playerinfo_HeadWide").GetComponent<UISprite>();
		m_Label_theplayername = this.gameObject.transform.FindChild("m_OtherPlayerInfo/Playerinfo/m_Label_theplayername").GetComponent<UILabel>();
		m_Label_theplayerlevel = this.gameObject.transform.FindChild("m_OtherPlayerInfo/Playerinfo/m_Label_theplayerlevel").GetComponent<UILabel>();
		m_Label_theplayerjuntuan = this.gameObject.transform.FindChild("m_OtherPlayerInfo/Playerinfo/m_Label_theplayerjuntuan").GetComponent<UILabel>();
		m_Button_siliao = this.gameObject.transform.FindChild("m_OtherPlayerInfo/m_Button_siliao").gameObject;
		m_Button_lahei = this.gameObject.transform.FindChild("m_OtherPlayerInfo/m_Button_lahei").gameObject;
		m_Button_Emotion = this.gameObject.transform.FindChild("m_Button_Emotion").gameObject;
		m_Button_VoiceChat = this.gameObject.transform.FindChild("m_Button_VoiceChat").gameObject;
		m_Button_InputVoice = this.gameObject.transform.FindChild("m_Button_InputVoice").gameObject;
		m_GameObject_Recording = this.gameObject.transform.FindChild("m_GameObject_Recording").gameObject;
		m_Button_WordChat = this.gameObject.transform.FindChild("m_Button_WordChat").gameObject;
		// Both background sprites are children of the m_Button_FloatingWindow1 node, while the
		// GameObject_FloatingWindow container is left unbound.
		m_Button_FloatingWindow1 = this.gameObject.transform.FindChild("GameObject_FloatingWindow/m_Button_FloatingWindow1").gameObject;
		m_Background_FloatingWindow1 = this.gameObject.transform.FindChild("GameObject_FloatingWindow/m_Button_FloatingWindow1/m_Background_FloatingWindow1").GetComponent<UISprite>();
		m_Background_FloatingWindow2 = this.gameObject.transform.FindChild("GameObject_FloatingWindow/m_Button_FloatingWindow1/m_Background_FloatingWindow2").GetComponent<UISprite>();
		// These two lookups run last, so a missing path anywhere earlier leaves them unassigned
		// even if their own nodes exist.
		m_Button_NewMessegeBar = this.gameObject.transform.FindChild("m_Button_NewMessegeBar").gameObject;
		m_NewMessegeNumLabel = this.gameObject.transform.FindChild("m_Button_NewMessegeBar/m_NewMessegeNumLabel").GetComponent<UILabel>();
	}
}

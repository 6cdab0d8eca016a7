/*
 * Binds the child nodes of a large UI hierarchy to public fields, giving other code direct
 * references instead of repeated searches. InitView walks fixed slash-separated paths under this
 * object's own transform. It stores plain nodes as GameObject and visual parts as their UILabel,
 * UISprite or UISlider component. The tree splits into a head picker, a quality picker, a rename
 * dialog, a settings page and a main info area under m_uipos. InitView has to run before anything
 * reads these fields, and every path it names must exist in the loaded hierarchy.
 */
using UnityEngine;

/// <summary>
/// Derives from UIScriptInfo and overrides its InitView; every public field below is assigned by
/// that method, in the same order as it is declared.
/// </summary>
public class UI_PlayerHeadMailUI : UIScriptInfo
{
	/// <summary>
	/// Head picker group: a root container plus three list nodes, each with one position node
	/// nested directly under it.
	/// </summary>
	public GameObject m_UI_ChangeHeadMain;
	public GameObject m_UI_PlayerHeadList1;
	public GameObject m_UI_HeadPos1;
	public GameObject m_UI_PlayerHeadList2;
	public GameObject m_UI_HeadPos2;
	public GameObject m_UI_PlayerHeadList3;
	public GameObject m_UI_HeadPos3;
	public GameObject m_Button_closeChangeHead;
	/// <summary>
	/// Quality picker group: its close button and two list and position pairs, laid out like the
	/// head picker but with two lists instead of three.
	/// </summary>
	public GameObject m_UI_ChangeHeadQualityMain;
	public GameObject m_Button_closeChangeQuality;
	public GameObject m_UI_PlayerQualityList1;
	public GameObject m_UI_HeadQualityPos1;
	public GameObject m_UI_PlayerQualityList2;
	public GameObject m_UI_HeadQualityPos2;
	/// <summary>
	/// Rename dialog fields; the input box is kept as a GameObject while its inner text label is
	/// kept as a UILabel.
	/// </summary>
	public GameObject m_UI_ChangeNameMain;
	public GameObject m_Button_CheckOk;
	public GameObject m_Button_CheckCancel;
	public GameObject m_Input_InChangeName;
	public UILabel m_Label_InChangeName;
	public GameObject m_Button_RankName;
	public UISprite m_Sprite_bgblack;
	public UILabel m_Label_ChangeNameMainBG1;
	public UILabel m_Label_ChangeNameMainBG9;
	/// <summary>
	/// Settings page fields. Several buttons here own two background sprites each, for example
	/// m_Button_musicsetbt1 with m_Background_musicsetbt1 and m_Background_musicsetbt2, and both
	/// sprites are stored as separate fields.
	/// </summary>
	public GameObject m_UI_SystemSetMain;
	public GameObject m_Button_closeSetbg;
	public GameObject m_Button_viewsetbt1;
	public UISprite m_Background_viewsetbt1;
	public GameObject m_Button_viewsetbt2;
	public UISprite m_Background_viewsetbt2;
	public GameObject m_Button_viewsetbt3;
	public UISprite m_Background_viewsetbt3;
	public GameObject m_Button_Shadow1;
	public UISprite m_Background_Shadow1;
	public UISprite m_Background_Shadow2;
	public GameObject m_Button_musicsetbt1;
	public UISprite m_Background_musicsetbt1;
	public UISprite m_Background_musicsetbt2;
	public GameObject m_Button_voicesetbt1;
	public UISprite m_Background_voicesetbt1;
	public UISprite m_Background_voicesetbt2;
	public GameObject m_Button_shengdian1;
	public UISprite m_Background_shengdian1;
	public UISprite m_Background_shengdian2;
	public GameObject m_Button_messageset1;
	public UISprite m_Background_messageset1;
	public UISprite m_Background_messageset2;
	public GameObject m_languageset;
	public UILabel m_Label_Language;
	public GameObject m_Button_ChoiceLanguage;
	public UISprite m_Background_ChoiceLanguage;
	public UISprite m_Sprite_CountryName;
	public UISprite m_Background_Select;
	/// <summary>
	/// Main info area under m_uipos: top-row buttons, player details, head and wide-head widgets,
	/// binding widgets and VIP widgets.
	/// </summary>
	public GameObject m_uipos;
	public GameObject m_Button_Hide;
	public UILabel m_Label;
	public GameObject m_Button_systemnotice;
	public GameObject m_Button_systemset;
	public GameObject m_Button_closebg;
	public GameObject m_Button_backlogin;
	public UISprite m_Sprite_bg;
	public GameObject m_Button_btChangeName;
	public UILabel m_Label_PlayerName;
	public GameObject m_Button_ChangeLoder;
	public UILabel m_Label_PlayerLoder;
	public UISprite m_ui_AvatarTitlePos;
	public UILabel m_Label_PlayerLeveNum;
	public UILabel m_Label_PlayerLeveMax;
	public UILabel m_Label_PlayerExps;
	/// <summary>
	/// Holds a slider component rather than a label; InitView fetches it from a node nested under
	/// the experience label.
	/// </summary>
	public UISlider m_PlayerExpmening;
	public UILabel m_Label_PlayerArmyName;
	public UILabel m_Label_HeroNums;
	public UILabel m_Label_HeroMaxLv;
	public UILabel m_Label_AccountID;
	public UILabel m_Label_ServerName;
	public GameObject m_Button_ChangeHead;
	public GameObject m_Button_ChangeHeadWide;
	public UISprite m_Sprite_HeadWide;
	public UISprite m_Sprite_HeadIcon;
	public GameObject m_Button_FAQ;
	public UILabel m_Label_SeverTime;
	public GameObject m_Button_BindingFB;
	public UILabel m_Label_BindingComplete;
	public UISprite m_VipLevel_BG;
	public GameObject m_VipEffPos;
	public UISprite m_VipLevel_Avatar;
	public UILabel m_Label_VipLevel;
	public GameObject m_Button_GoVIP;
	
	/// <summary>
	/// Resolves every field in one pass. Each FindChild path is relative to this object's
	/// transform, and each '/' steps one level down, so renaming or moving a node means changing
	/// the matching string here. FindChild returns null for a path that matches nothing, and the
	/// following .gameObject or GetComponent call then throws NullReferenceException, which stops
	/// InitView partway and leaves later fields unassigned. If a node exists but lacks the
	/// requested component, GetComponent yields null and that field stays null without an error.
	/// </summary>
	public override void InitView()
	{
		// With no gameObject there is no hierarchy to search, so the method returns before
		// touching any field, and all fields keep their previous values.
		if(null == gameObject)
		{
			return;
		}
		
		// Top-level containers like this one are looked up by bare name. Nested nodes spell out
		// the full path from the root instead of starting the search from the parent's field.
		m_UI_ChangeHeadMain = gameObject.transform.FindChild("m_UI_ChangeHeadMain").gameObject;
		// UI_ChangeHead is only a path step and gets no field of its own.
		m_UI_PlayerHeadList1 = gameObject.transform.FindChild("m_UI_ChangeHeadMain/UI_ChangeHead/m_UI_PlayerHeadList1").gameObject;
		m_UI_HeadPos1 = gameObject.transform.FindChild("m_UI_ChangeHeadMain/UI_ChangeHead/m_UI_PlayerHeadList1/m_UI_HeadPos1").gameObject;
		m_UI_PlayerHeadList2 = gameObject.transform.FindChild("m_UI_ChangeHeadMain/UI_ChangeHead/m_UI_PlayerHeadList2").gameObject;
		m_UI_HeadPos2 = gameObject.transform.FindChild("m_UI_ChangeHeadMain/UI_ChangeHead/m_UI_PlayerHeadList2/m_UI_HeadPos2").gameObject;
		m_UI_PlayerHeadList3 = gameObject.transform.FindChild("m_UI_ChangeHeadMain/UI_ChangeHead/m_UI_PlayerHeadList3").gameObject;
		m_UI_HeadPos3 = gameObject.transform.FindChild("m_UI_ChangeHeadMain/UI_ChangeHead/m_UI_PlayerHeadList3/m_UI_HeadPos3").gameObject;
		m_Button_closeChangeHead = gameObject.transform.FindChild("m_UI_ChangeHeadMain/m_Button_closeChangeHead").gameObject;
		// The quality picker's lists sit under panel_HeadQualityList, another path-only node,
		// while its close button hangs directly off the group root.
		m_UI_ChangeHeadQualityMain = gameObject.transform.FindChild("m_UI_ChangeHeadQualityMain").gameObject;
		m_Button_closeChangeQuality = gameObject.transform.FindChild("m_UI_ChangeHeadQualityMain/m_Button_closeChangeQuality").gameObject;
		m_UI_PlayerQualityList1 = gameObject.transform.FindChild("m_UI_ChangeHeadQualityMain/panel_HeadQualityList/m_UI_PlayerQualityList1").gameObject;
		m_UI_HeadQualityPos1 = gameObject.transform.FindChild("m_UI_ChangeHeadQualityMain/panel_HeadQualityList/m_UI_PlayerQualityList1/m_UI_HeadQualityPos1").gameObject;
		m_UI_PlayerQualityList2 = gameObject.transform.FindChild("m_UI_ChangeHeadQualityMain/panel_HeadQualityList/m_UI_PlayerQualityList2").gameObject;
		m_UI_HeadQualityPos2 = gameObject.transform.FindChild("m_UI_ChangeHeadQualityMain/panel_HeadQualityList/m_UI_PlayerQualityList2/m_UI_HeadQualityPos2").gameObject;
		m_UI_ChangeNameMain = gameObject.transform.FindChild("m_UI_ChangeNameMain").gameObject;
		m_Button_CheckOk = gameObject.transform.FindChild("m_UI_ChangeNameMain/m_Button_CheckOk").gameObject;
		m_Button_CheckCancel = gameObject.transform.FindChild("m_UI_ChangeNameMain/m_Button_CheckCancel").gameObject;
		m_Input_InChangeName = gameObject.transform.FindChild("m_UI_ChangeNameMain/m_Input_InChangeName").gameObject;
		// The label is reached by repeating the input node's path rather than by starting from
		// m_Input_InChangeName, so the two lookups do not depend on each other.
		m_Label_InChangeName = gameObject.transform.FindChild("m_UI_ChangeNameMain/m_Input_InChangeName/m_Label_InChangeName").GetComponent<UILabel>();
		m_Button_RankName = gameObject.transform.FindChild("m_UI_ChangeNameMain/m_Button_RankName").gameObject;
		// GameObject_bgm is a path-only step; the sprite lives one level below it inside the
		// rename dialog.
		m_Sprite_bgblack = gameObject.transform.FindChild("m_UI_ChangeNameMain/GameObject_bgm/m_Sprite_bgblack").GetComponent<UISprite>();
		m_Label_ChangeNameMainBG1 = gameObject.transform.FindChild("m_UI_ChangeNameMain/m_Label_ChangeNameMainBG1").GetComponent<UILabel>();
		m_Label_ChangeNameMainBG9 = gameObject.transform.FindChild("m_UI_ChangeNameMain/m_Label_ChangeNameMainBG9").GetComponent<UILabel>();
		m_UI_SystemSetMain = gameObject.transform.FindChild("m_UI_SystemSetMain").gameObject;
		m_Button_closeSetbg = gameObject.transform.FindChild("m_UI_SystemSetMain/m_Button_closeSetbg").gameObject;
		// viewset, musicset and messageset are grouping steps within the settings page; only their
		// children are stored.
		m_Button_viewsetbt1 = gameObject.transform.FindChild("m_UI_SystemSetMain/viewset/m_Button_viewsetbt1").gameObject;
		m_Background_viewsetbt1 = gameObject.transform.FindChild("m_UI_SystemSetMain/viewset/m_Button_viewsetbt1/m_Background_viewsetbt1").GetComponent<UISprite>();
		m_Button_viewsetbt2 = gameObject.transform.FindChild("m_UI_SystemSetMain/viewset/m_Button_viewsetbt2").gameObject;
		m_Background_viewsetbt2 = gameObject.transform.FindChild("m_UI_SystemSetMain/viewset/m_Button_viewsetbt2/m_Background_viewsetbt2").GetComponent<UISprite>();
		m_Button_viewsetbt3 = gameObject.transform.FindChild("m_UI_SystemSetMain/viewset/m_Button_viewsetbt3").gameObject;
		m_Background_viewsetbt3 = gameObject.transform.FindChild("m_UI_SystemSetMain/viewset/m_Button_viewsetbt3/m_Background_viewsetbt3").GetComponent<UISprite>();
		// The shadow button sits one level deeper, under GameObject_Shadow, and both of its
		// background sprites are children of the button node itself.
		m_Button_Shadow1 = gameObject.transform.FindChild("m_UI_SystemSetMain/viewset/GameObject_Shadow/m_Button_Shadow1").gameObject;
		m_Background_Shadow1 = gameObject.transform.FindChild("m_UI_SystemSetMain/viewset/GameObject_Shadow/m_Button_Shadow1/m_Background_Shadow1").GetComponent<UISprite>();
		m_Background_Shadow2 = gameObject.transform.FindChild("m_UI_SystemSetMain/viewset/GameObject_Shadow/m_Button_Shadow1/m_Background_Shadow2").GetComponent<UISprite>();
		m_Button_musicsetbt1 = gameObject.transform.FindChild("m_UI_SystemSetMain/musicset/m_Button_musicsetbt1").gameObject;
		m_Background_musicsetbt1 = gameObject.transform.FindChild("m_UI_SystemSetMain/musicset/m_Button_musicsetbt1/m_Background_musicsetbt1").GetComponent<UISprite>();
		m_Background_musicsetbt2 = gameObject.transform.FindChild("m_UI_SystemSetMain/musicset/m_Button_musicsetbt1/m_Background_musicsetbt2").GetComponent<UISprite>();
		m_Button_voicesetbt1 = gameObject.transform.FindChild("m_UI_SystemSetMain/musicset/m_Button_voicesetbt1").gameObject;
		m_Background_voicesetbt1 = gameObject.transform.FindChild("m_UI_SystemSetMain/musicset/m_Button_voicesetbt1/m_Background_voicesetbt1").GetComponent<UISprite>();
		m_Background_voicesetbt2 = gameObject.transform.FindChild("m_UI_SystemSetMain/musicset/m_Button_voicesetbt1/m_Background_voicesetbt2").GetComponent<UISprite>();
		m_Button_shengdian1 = gameObject.transform.FindChild("m_UI_SystemSetMain/messageset/m_Button_shengdian1").gameObject;
		m_Background_shengdian1 = gameObject.transform.FindChild("m_UI_SystemSetMain/messageset/m_Button_shengdian1/m_Background_shengdian1").GetComponent<UISprite>();
		m_Background_shengdian2 = gameObject.transform.FindChild("m_UI_SystemSetMain/messageset/m_Button_shengdian1/m_Background_shengdian2").GetComponent<UISprite>();
		m_Button_messageset1 = gameObject.transform.FindChild("m_UI_SystemSetMain/messageset/m_Button_messageset1").gameObject;
		m_Background_messageset1 = gameObject.transform.FindChild("m_UI_SystemSetMain/messageset/m_Button_messageset1/m_Background_messageset1").GetComponent<UISprite>();
		m_Background_messageset2 = gameObject.transform.FindChild("m_UI_SystemSetMain/messageset/m_Button_messageset1/m_Background_messageset2").GetComponent<UISprite>();
		// The language area is stored as a node in its own right (m_languageset) and also through
		// five of its descendants: a label, the choose button and three sprites on that button.
		m_languageset = gameObject.transform.FindChild("m_UI_SystemSetMain/m_languageset").gameObject;
		m_Label_Language = gameObject.transform.FindChild("m_UI_SystemSetMain/m_languageset/m_Label_Language").GetComponent<UILabel>();
		m_Button_ChoiceLanguage = gameObject.transform.FindChild("m_UI_SystemSetMain/m_languageset/m_Button_ChoiceLanguage").gameObject;
		m_Background_ChoiceLanguage = gameObject.transform.FindChild("m_UI_SystemSetMain/m_languageset/m_Button_ChoiceLanguage/m_Background_ChoiceLanguage").GetComponent<UISprite>();
		m_Sprite_CountryName = gameObject.transform.FindChild("m_UI_SystemSetMain/m_languageset/m_Button_ChoiceLanguage/m_Sprite_CountryName").GetComponent<UISprite>();
		m_Background_Select = gameObject.transform.FindChild("m_UI_SystemSetMain/m_languageset/m_Button_ChoiceLanguage/m_Background_Select").GetComponent<UISprite>();
		// m_uipos is the root for all remaining fields; the paths below it branch into
		// UI_PlayerInfo, UI_PlayerLeft and m_VipLevel_BG.
		m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
		m_Button_Hide = gameObject.transform.FindChild("m_uipos/m_Button_Hide").gameObject;
		// This label is a child of the hide button, not a direct child of m_uipos.
		m_Label = gameObject.transform.FindChild("m_uipos/m_Button_Hide/m_Label").GetComponent<UILabel>();
		m_Button_systemnotice = gameObject.transform.FindChild("m_uipos/m_Button_systemnotice").gameObject;
		m_Button_systemset = gameObject.transform.FindChild("m_uipos/m_Button_systemset").gameObject;
		m_Button_closebg = gameObject.transform.FindChild("m_uipos/m_Button_closebg").gameObject;
		m_Button_backlogin = gameObject.transform.FindChild("m_uipos/m_Button_backlogin").gameObject;
		m_Sprite_bg = gameObject.transform.FindChild("m_uipos/m_Sprite_bg").GetComponent<UISprite>();
		// Player details sit under per-row background nodes such as Sprite_PlayerNamebg and
		// Sprite_PlayerPropetryrbg, which are traversed but not stored.
		m_Button_btChangeName = gameObject.transform.FindChild("m_uipos/UI_PlayerInfo/Sprite_PlayerNamebg/m_Button_btChangeName").gameObject;
		m_Label_PlayerName = gameObject.transform.FindChild("m_uipos/UI_PlayerInfo/Sprite_PlayerNamebg/m_Label_PlayerName").GetComponent<UILabel>();
		m_Button_ChangeLoder = gameObject.transform.FindChild("m_uipos/UI_PlayerInfo/Sprite_PlayerLoderbg/m_Button_ChangeLoder").gameObject;
		m_Label_PlayerLoder = gameObject.transform.FindChild("m_uipos/UI_PlayerInfo/Sprite_PlayerLoderbg/m_Label_PlayerLoder").GetComponent<UILabel>();
		m_ui_AvatarTitlePos = gameObject.transform.FindChild("m_uipos/UI_PlayerInfo/Sprite_PlayerLoderbg/m_ui_AvatarTitlePos").GetComponent<UISprite>();
		m_Label_PlayerLeveNum = gameObject.transform.FindChild("m_uipos/UI_PlayerInfo/Sprite_PlayerPropetryrbg/Label_PlayerLevelbg/m_Label_PlayerLeveNum").GetComponent<UILabel>();
		m_Label_PlayerLeveMax = gameObject.transform.FindChild("m_uipos/UI_PlayerInfo/Sprite_PlayerPropetryrbg/Label_PlayerLevelbg/m_Label_PlayerLeveMax").GetComponent<UILabel>();
		m_Label_PlayerExps = gameObject.transform.FindChild("m_uipos/UI_PlayerInfo/Sprite_PlayerPropetryrbg/Label_PlayerLevelbg/m_Label_PlayerExps").GetComponent<UILabel>();
		// The slider is nested inside the experience label node, so moving that label in the
		// hierarchy also changes this path.
		m_PlayerExpmening = gameObject.transform.FindChild("m_uipos/UI_PlayerInfo/Sprite_PlayerPropetryrbg/Label_PlayerLevelbg/m_Label_PlayerExps/m_PlayerExpmening").GetComponent<UISlider>();
		m_Label_PlayerArmyName = gameObject.transform.FindChild("m_uipos/UI_PlayerInfo/Sprite_PlayerPropetryrbg/Label_PlayerArmybg/m_Label_PlayerArmyName").GetComponent<UILabel>();
		m_Label_HeroNums = gameObject.transform.FindChild("m_uipos/UI_PlayerInfo/Sprite_PlayerPropetryrbg/Label_HeroNumsbg/m_Label_HeroNums").GetComponent<UILabel>();
		m_Label_HeroMaxLv = gameObject.transform.FindChild("m_uipos/UI_PlayerInfo/Sprite_PlayerPropetryrbg/Label_HeroMaxLvbg/m_Label_HeroMaxLv").GetComponent<UILabel>();
		m_Label_AccountID = gameObject.transform.FindChild("m_uipos/UI_PlayerInfo/Sprite_PlayerPropetryrbg/Label_AccountIDbg/m_Label_AccountID").GetComponent<UILabel>();
		m_Label_ServerName = gameObject.transform.FindChild("m_uipos/UI_PlayerInfo/Sprite_PlayerPropetryrbg/Label_ServerNamebg/m_Label_ServerName").GetComponent<UILabel>();
		// UI_PlayerLeft children: the head and wide-head buttons and sprites, the FAQ button, the
		// server time label, and the binding button with its completion label.
		m_Button_ChangeHead = gameObject.transform.FindChild("m_uipos/UI_PlayerLeft/m_Button_ChangeHead").gameObject;
		m_Button_ChangeHeadWide = gameObject.transform.FindChild("m_uipos/UI_PlayerLeft/m_Button_ChangeHeadWide").gameObject;
		m_Sprite_HeadWide = gameObject.transform.FindChild("m_uipos/UI_PlayerLeft/m_Sprite_HeadWide").GetComponent<UISprite>();
		m_Sprite_HeadIcon = gameObject.transform.FindChild("m_uipos/UI_PlayerLeft/m_Sprite_HeadIcon").GetComponent<UISprite>();
		m_Button_FAQ = gameObject.transform.FindChild("m_uipos/UI_PlayerLeft/m_Button_FAQ").gameObject;
		m_Label_SeverTime = gameObject.transform.FindChild("m_uipos/UI_PlayerLeft/m_Label_SeverTime").GetComponent<UILabel>();
		m_Button_BindingFB = gameObject.transform.FindChild("m_uipos/UI_PlayerLeft/m_Button_BindingFB").gameObject;
		m_Label_BindingComplete = gameObject.transform.FindChild("m_uipos/UI_PlayerLeft/m_Label_BindingComplete").GetComponent<UILabel>();
		// m_VipLevel_BG is stored as a sprite, yet the next four lookups still start from the root
		// path rather than from that component.
		m_VipLevel_BG = gameObject.transform.FindChild("m_uipos/m_VipLevel_BG").GetComponent<UISprite>();
		m_VipEffPos = gameObject.transform.FindChild("m_uipos/m_VipLevel_BG/m_VipEffPos").gameObject;
		m_VipLevel_Avatar = gameObject.transform.FindChild("m_uipos/m_VipLevel_BG/m_VipLevel_Avatar").GetComponent<UISprite>();
		m_Label_VipLevel = gameObject.transform.FindChild("m_uipos/m_VipLevel_BG/m_Label_VipLevel").GetComponent<UILabel>();
		m_Button_GoVIP = gameObject.transform.FindChild("m_uipos/m_VipLevel_BG/m_Button_GoVIP").gameObject;
	}
}

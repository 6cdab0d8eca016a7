/*
 * Binds a friends screen's widgets to fields by walking a fixed child hierarchy under the root
 * object, then prepares five row templates. InitView fills every field through Transform.FindChild
 * paths rooted at m_UI_Pos. InitArray then packs the three numbered right-side list entries into
 * index-aligned arrays. InitCloneObj attaches a small binder component to each template, lets it
 * cache its own children through paths relative to itself, and deactivates the template. The path
 * strings must match the scene hierarchy exactly, because one missing node stops the binding with
 * an exception.
 */
using UnityEngine;
using System;

/// <summary>
/// Every widget reference is a public field that stays null until InitView runs; UIScriptInfo
/// supplies the InitView override point.
/// </summary>
public class UI_FriendUI : UIScriptInfo
{

    /// <summary>
    /// Root of every lookup path in InitView; all anchors, panels and templates hang somewhere
    /// beneath it.
    /// </summary>
    public GameObject m_UI_Pos;
    /// <summary>
    /// Of the nine anchor objects, only Top, Middle and Right have children bound here; the others
    /// are bound but nothing below them is looked up.
    /// </summary>
    public GameObject m_Anchor_Top;
    public GameObject m_TopTitle;
    public GameObject m_Button_Close;
    public GameObject m_Anchor_TopLeft;
    public GameObject m_Anchor_TopRight;
    public GameObject m_Anchor_Middle;
    /// <summary>
    /// Friend list section: holds the background, the scrolling friend panel with its row template,
    /// the count label, the highlighted player area, the More and Delete buttons and the whole chat
    /// area.
    /// </summary>
    public GameObject m_GameObject_FriendList;
    public UISprite m_Sprite_BigBG;
    public GameObject m_GameObject_FriendPanel;
    /// <summary>
    /// Template row for one friend; InitCloneObj gives it a UI_FriendGameObject_Friend binder and
    /// hides it. The fields from m_GameObject_PlayerIconPos through m_Sprite_BG point into this
    /// same template.
    /// </summary>
    public GameObject m_GameObject_Friendxx;
    public GameObject m_GameObject_PlayerIconPos;
    /// <summary>
    /// The name and both state labels are children of the icon position node, not of the row
    /// directly, so moving the icon moves them too.
    /// </summary>
    public UILabel m_Label_FriendName;
    public UILabel m_Label_FriendStateOn;
    public UILabel m_Label_FriendStateOff;
    public GameObject m_Button_GivePower;
    public GameObject m_Button_GetPower;
    public GameObject m_GivePowerOver;
    public GameObject m_GetPowerOver;
    public UISprite m_Sprite_BG;
    /// <summary>
    /// Sibling of the template inside the friend panel rather than part of the row, as is
    /// m_Sprite_BGOn.
    /// </summary>
    public GameObject m_GameObject_FriendPos;
    public UISprite m_Sprite_BGOn;
    public UILabel m_Label_FriendNumber;
    /// <summary>
    /// Lives outside the friend panel and carries its own name label, so it is separate from any
    /// row's icon.
    /// </summary>
    public GameObject m_GameObject_PlayerIconOnPos;
    public UILabel m_Label_PlayerNameOn;
    public GameObject m_Button_Qiecuo;
    public GameObject m_Button_More;
    /// <summary>
    /// Container for the Delete button; the button's path runs through it, so hiding this container
    /// hides the button as well.
    /// </summary>
    public GameObject m_GameObject_More;
    public GameObject m_Button_Delete;
    /// <summary>
    /// Chat section tree: the panel's m_GameChatMain node holds both message templates and
    /// m_GameObject_ChatMainPos, while the input node holds the input label, the enter button with
    /// its two labels, and the emotion button.
    /// </summary>
    public GameObject m_GameObject_Chat;
    public GameObject m_GameObject_ChatPanel;
    public GameObject m_GameChatMain;
    /// <summary>
    /// Template for a message from another player; gets a UI_FriendGameObject_ChatInfos binder and
    /// is hidden in InitCloneObj.
    /// </summary>
    public GameObject m_GameObject_ChatInfosxx;
    public UILabel m_Label_playername;
    public UILabel m_Label_ChatInfo;
    public UILabel m_Label_playertime;
    public UISprite m_Sprite_ChatBG;
    public GameObject m_ChatInfo_HeadIconPos;
    /// <summary>
    /// Template for the local player's own message, same five children as the other template but
    /// with My-prefixed names.
    /// </summary>
    public GameObject m_GameObject_MyChatInfosxx;
    public UILabel m_Label_Myplayername;
    public UILabel m_Label_MyChatInfo;
    public UILabel m_Label_Myplayertime;
    public UISprite m_Sprite_MyChatBG;
    public GameObject m_ChatInfo_MyHeadIconPos;
    public GameObject m_GameObject_ChatMainPos;
    public GameObject m_Input_ChatInputbg;
    public UILabel m_Label_ChatInputbg;
    public GameObject m_Button_EnterChat;
    public UILabel m_Label_EnterChat;
    /// <summary>
    /// This label is a child of the enter button, so it is only visible while that button is
    /// active.
    /// </summary>
    public UILabel m_Label_ChatCD;
    public GameObject m_Button_Emotion;
    /// <summary>
    /// Add-friend section: a search bar, a result panel with a player row template, a replace
    /// button, a result label, and a request panel with its own row template and tips label.
    /// </summary>
    public GameObject m_GameObject_FriendAdd;
    public GameObject m_GameObject_Seek;
    public UILabel m_Label_Seek;
    public GameObject m_Button_Seek;
    public GameObject m_GameObject_PlayerPanel;
    /// <summary>
    /// Template for one search-result player; gets a UI_FriendGameObject_Player binder and is
    /// hidden in InitCloneObj.
    /// </summary>
    public GameObject m_GameObject_Playerxx;
    public GameObject m_GameObject_PlayerHeadPos;
    public UILabel m_Label_AddPlayerName;
    public GameObject m_Button_FriendAdd;
    public GameObject m_Button_chat;
    public GameObject m_GameObject_PlayerPos;
    public GameObject m_Button_Replace;
    public UILabel m_Label_SeekResult;
    public GameObject m_GameObject_FriendPleasePanel;
    /// <summary>
    /// Template for one incoming request row with yes and no buttons; gets a
    /// UI_FriendGameObject_FriendPlease binder and is hidden in InitCloneObj.
    /// </summary>
    public GameObject m_GameObject_FriendPleasexx;
    public GameObject m_GameObject_FriendPleaseHeadPos;
    public UILabel m_Label_FriendPleaseName;
    public GameObject m_Button_Yes;
    public GameObject m_Button_No;
    public GameObject m_GameObject_FriendPleasePos;
    public UILabel m_Label_FriendPleaseTips;
    public UISprite m_Sprite_BGMain;
    public GameObject m_Anchor_Left;
    public GameObject m_Anchor_Right;
    /// <summary>
    /// First of three numbered list entries under the right anchor; each entry has a container, a
    /// button, an on-state object and a spot sprite, mirrored by the arrays below.
    /// </summary>
    public GameObject m_GameObject_ButtonList1;
    public GameObject m_Button_List1;
    /// <summary>
    /// The ListOn entries are bound as GameObjects, while the ListSpot entries are bound as
    /// UISprite components.
    /// </summary>
    public GameObject m_Sprite_ListOn1;
    public UISprite m_Sprite_ListSpot1;
    public GameObject m_GameObject_ButtonList2;
    public GameObject m_Button_List2;
    public GameObject m_Sprite_ListOn2;
    public UISprite m_Sprite_ListSpot2;
    public GameObject m_GameObject_ButtonList3;
    public GameObject m_Button_List3;
    public GameObject m_Sprite_ListOn3;
    public UISprite m_Sprite_ListSpot3;
    public GameObject m_Anchor_Bottom;
    public GameObject m_Anchor_BottomLeft;
    public GameObject m_Anchor_BottomRight;
    /// <summary>
    /// Filled by InitArray. The four arrays are index-aligned with index 0 for entry 1, so index 2
    /// selects m_GameObject_ButtonList3, m_Button_List3, m_Sprite_ListOn3 and m_Sprite_ListSpot3
    /// together.
    /// </summary>
    public GameObject[] m_GameObject_ButtonList;
    public GameObject[] m_Button_List;
    public GameObject[] m_Sprite_ListOn;
    public UISprite[] m_Sprite_ListSpot;
    /// <summary>
    /// Binds the whole screen in one pass. The order matters: InitArray copies field values and
    /// InitCloneObj reads the template fields, so both must follow the lookups.
    /// </summary>
    public override void InitView()
    {
        // Returns before any lookup when there is no object, which leaves every field and array
        // null.
        if (this.gameObject == null) return;

        // Each lookup is a full path from this object. FindChild returns null for a missing node,
        // and the following .gameObject or GetComponent then throws, so one renamed node aborts
        // the rest of InitView, including InitArray and InitCloneObj.
        m_UI_Pos = this.gameObject.transform.FindChild("m_UI_Pos").gameObject;
        m_Anchor_Top = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Top").gameObject;
        m_TopTitle = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Top/m_TopTitle").gameObject;
        m_Button_Close = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Top/m_TopTitle/m_Button_Close").gameObject;
        m_Anchor_TopLeft = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_TopLeft").gameObject;
        m_Anchor_TopRight = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_TopRight").gameObject;
        m_Anchor_Middle = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle").gameObject;
        m_GameObject_FriendList = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList").gameObject;
        // If the node exists but lacks the requested widget, GetComponent yields null instead of
        // throwing, so the problem appears only where the field is used later.
        m_Sprite_BigBG = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_Sprite_BigBG").GetComponent<UISprite>();
        m_GameObject_FriendPanel = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_GameObject_FriendPanel").gameObject;
        // The template's inner children are bound here and again by its own binder in
        // InitCloneObj; both sets of references point to the same objects inside the template.
        m_GameObject_Friendxx = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_GameObject_FriendPanel/m_GameObject_Friendxx").gameObject;
        m_GameObject_PlayerIconPos = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_GameObject_FriendPanel/m_GameObject_Friendxx/m_GameObject_PlayerIconPos").gameObject;
        m_Label_FriendName = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_GameObject_FriendPanel/m_GameObject_Friendxx/m_GameObject_PlayerIconPos/m_Label_FriendName").GetComponent<UILabel>();
        m_Label_FriendStateOn = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_GameObject_FriendPanel/m_GameObject_Friendxx/m_GameObject_PlayerIconPos/m_Label_FriendStateOn").GetComponent<UILabel>();
        m_Label_FriendStateOff = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_GameObject_FriendPanel/m_GameObject_Friendxx/m_GameObject_PlayerIconPos/m_Label_FriendStateOff").GetComponent<UILabel>();
        m_Button_GivePower = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_GameObject_FriendPanel/m_GameObject_Friendxx/m_Button_GivePower").gameObject;
        m_Button_GetPower = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_GameObject_FriendPanel/m_GameObject_Friendxx/m_Button_GetPower").gameObject;
        m_GivePowerOver = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_GameObject_FriendPanel/m_GameObject_Friendxx/m_GivePowerOver").gameObject;
        m_GetPowerOver = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_GameObject_FriendPanel/m_GameObject_Friendxx/m_GetPowerOver").gameObject;
        m_Sprite_BG = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_GameObject_FriendPanel/m_GameObject_Friendxx/m_Sprite_BG").GetComponent<UISprite>();
        m_GameObject_FriendPos = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_GameObject_FriendPanel/m_GameObject_FriendPos").gameObject;
        m_Sprite_BGOn = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_GameObject_FriendPanel/m_Sprite_BGOn").GetComponent<UISprite>();
        m_Label_FriendNumber = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_Label_FriendNumber").GetComponent<UILabel>();
        m_GameObject_PlayerIconOnPos = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_GameObject_PlayerIconOnPos").gameObject;
        m_Label_PlayerNameOn = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_GameObject_PlayerIconOnPos/m_Label_PlayerNameOn").GetComponent<UILabel>();
        m_Button_Qiecuo = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_Button_Qiecuo").gameObject;
        m_Button_More = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_Button_More").gameObject;
        m_GameObject_More = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_GameObject_More").gameObject;
        m_Button_Delete = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_GameObject_More/m_Button_Delete").gameObject;
        m_GameObject_Chat = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_GameObject_Chat").gameObject;
        m_GameObject_ChatPanel = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_GameObject_Chat/m_GameObject_ChatPanel").gameObject;
        m_GameChatMain = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_GameObject_Chat/m_GameObject_ChatPanel/m_GameChatMain").gameObject;
        m_GameObject_ChatInfosxx = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_GameObject_Chat/m_GameObject_ChatPanel/m_GameChatMain/m_GameObject_ChatInfosxx").gameObject;
        m_Label_playername = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_GameObject_Chat/m_GameObject_ChatPanel/m_GameChatMain/m_GameObject_ChatInfosxx/m_Label_playername").GetComponent<UILabel>();
        m_Label_ChatInfo = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_GameObject_Chat/m_GameObject_ChatPanel/m_GameChatMain/m_GameObject_ChatInfosxx/m_Label_ChatInfo").GetComponent<UILabel>();
        m_Label_playertime = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_GameObject_Chat/m_GameObject_ChatPanel/m_GameChatMain/m_GameObject_ChatInfosxx/m_Label_playertime").GetComponent<UILabel>();
        m_Sprite_ChatBG = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_GameObject_Chat/m_GameObject_ChatPanel/m_GameChatMain/m_GameObject_ChatInfosxx/m_Sprite_ChatBG").GetComponent<UISprite>();
        m_ChatInfo_HeadIconPos = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_GameObject_Chat/m_GameObject_ChatPanel/m_GameChatMain/m_GameObject_ChatInfosxx/m_ChatInfo_HeadIconPos").gameObject;
        m_GameObject_MyChatInfosxx = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_GameObject_Chat/m_GameObject_ChatPanel/m_GameChatMain/m_GameObject_MyChatInfosxx").gameObject;
        m_Label_Myplayername = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_GameObject_Chat/m_GameObject_ChatPanel/m_GameChatMain/m_GameObject_MyChatInfosxx/m_Label_Myplayername").GetComponent<UILabel>();
        m_Label_MyChatInfo = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_GameObject_Chat/m_GameObject_ChatPanel/m_GameChatMain/m_GameObject_MyChatInfosxx/m_Label_MyChatInfo").GetComponent<UILabel>();
        m_Label_Myplayertime = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_GameObject_Chat/m_GameObject_ChatPanel/m_GameChatMain/m_GameObject_MyChatInfosxx/m_Label_Myplayertime").GetComponent<UILabel>();
        m_Sprite_MyChatBG = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_GameObject_Chat/m_GameObject_ChatPanel/m_GameChatMain/m_GameObject_MyChatInfosxx/m_Sprite_MyChatBG").GetComponent<UISprite>();
        m_ChatInfo_MyHeadIconPos = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_GameObject_Chat/m_GameObject_ChatPanel/m_GameChatMain/m_GameObject_MyChatInfosxx/m_ChatInfo_MyHeadIconPos").gameObject;
        m_GameObject_ChatMainPos = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_GameObject_Chat/m_GameObject_ChatPanel/m_GameChatMain/m_GameObject_ChatMainPos").gameObject;
        m_Input_ChatInputbg = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_GameObject_Chat/m_Input_ChatInputbg").gameObject;
        m_Label_ChatInputbg = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_GameObject_Chat/m_Input_ChatInputbg/m_Label_ChatInputbg").GetComponent<UILabel>();
        m_Button_EnterChat = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_GameObject_Chat/m_Input_ChatInputbg/m_Button_EnterChat").gameObject;
        m_Label_EnterChat = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_GameObject_Chat/m_Input_ChatInputbg/m_Button_EnterChat/m_Label_EnterChat").GetComponent<UILabel>();
        m_Label_ChatCD = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_GameObject_Chat/m_Input_ChatInputbg/m_Button_EnterChat/m_Label_ChatCD").GetComponent<UILabel>();
        m_Button_Emotion = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendList/m_GameObject_Chat/m_Input_ChatInputbg/m_Button_Emotion").gameObject;
        m_GameObject_FriendAdd = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendAdd").gameObject;
        m_GameObject_Seek = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendAdd/m_GameObject_Seek").gameObject;
        m_Label_Seek = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendAdd/m_GameObject_Seek/m_Label_Seek").GetComponent<UILabel>();
        m_Button_Seek = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendAdd/m_GameObject_Seek/m_Button_Seek").gameObject;
        m_GameObject_PlayerPanel = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendAdd/m_GameObject_PlayerPanel").gameObject;
        m_GameObject_Playerxx = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendAdd/m_GameObject_PlayerPanel/m_GameObject_Playerxx").gameObject;
        m_GameObject_PlayerHeadPos = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendAdd/m_GameObject_PlayerPanel/m_GameObject_Playerxx/m_GameObject_PlayerHeadPos").gameObject;
        m_Label_AddPlayerName = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendAdd/m_GameObject_PlayerPanel/m_GameObject_Playerxx/m_GameObject_PlayerHeadPos/m_Label_AddPlayerName").GetComponent<UILabel>();
        m_Button_FriendAdd = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendAdd/m_GameObject_PlayerPanel/m_GameObject_Playerxx/m_Button_FriendAdd").gameObject;
        m_Button_chat = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendAdd/m_GameObject_PlayerPanel/m_GameObject_Playerxx/m_Button_chat").gameObject;
        m_GameObject_PlayerPos = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendAdd/m_GameObject_PlayerPanel/m_GameObject_PlayerPos").gameObject;
        m_Button_Replace = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendAdd/m_Button_Replace").gameObject;
        m_Label_SeekResult = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendAdd/m_Label_SeekResult").GetComponent<UILabel>();
        m_GameObject_FriendPleasePanel = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendAdd/m_GameObject_FriendPleasePanel").gameObject;
        m_GameObject_FriendPleasexx = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendAdd/m_GameObject_FriendPleasePanel/m_GameObject_FriendPleasexx").gameObject;
        m_GameObject_FriendPleaseHeadPos = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendAdd/m_GameObject_FriendPleasePanel/m_GameObject_FriendPleasexx/m_GameObject_FriendPleaseHeadPos").gameObject;
        m_Label_FriendPleaseName = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendAdd/m_GameObject_FriendPleasePanel/m_GameObject_FriendPleasexx/m_GameObject_FriendPleaseHeadPos/m_Label_FriendPleaseName").GetComponent<UILabel>();
        m_Button_Yes = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendAdd/m_GameObject_FriendPleasePanel/m_GameObject_FriendPleasexx/m_Button_Yes").gameObject;
        m_Button_No = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendAdd/m_GameObject_FriendPleasePanel/m_GameObject_FriendPleasexx/m_Button_No").gameObject;
        m_GameObject_FriendPleasePos = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendAdd/m_GameObject_FriendPleasePanel/m_GameObject_FriendPleasePos").gameObject;
        m_Label_FriendPleaseTips = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_GameObject_FriendAdd/m_Label_FriendPleaseTips").GetComponent<UILabel>();
        m_Sprite_BGMain = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Middle/m_Sprite_BGMain").GetComponent<UISprite>();
        m_Anchor_Left = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Left").gameObject;
        m_Anchor_Right = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Right").gameObject;
        // ButtonPos is only a path step between the right anchor and the list entries; it has no
        // field of its own.
        m_GameObject_ButtonList1 = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Right/ButtonPos/m_GameObject_ButtonList1").gameObject;
        m_Button_List1 = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Right/ButtonPos/m_GameObject_ButtonList1/m_Button_List1").gameObject;
        m_Sprite_ListOn1 = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Right/ButtonPos/m_GameObject_ButtonList1/m_Sprite_ListOn1").gameObject;
        m_Sprite_ListSpot1 = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Right/ButtonPos/m_GameObject_ButtonList1/m_Sprite_ListSpot1").GetComponent<UISprite>();
        m_GameObject_ButtonList2 = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Right/ButtonPos/m_GameObject_ButtonList2").gameObject;
        m_Button_List2 = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Right/ButtonPos/m_GameObject_ButtonList2/m_Button_List2").gameObject;
        m_Sprite_ListOn2 = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Right/ButtonPos/m_GameObject_ButtonList2/m_Sprite_ListOn2").gameObject;
        m_Sprite_ListSpot2 = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Right/ButtonPos/m_GameObject_ButtonList2/m_Sprite_ListSpot2").GetComponent<UISprite>();
        m_GameObject_ButtonList3 = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Right/ButtonPos/m_GameObject_ButtonList3").gameObject;
        m_Button_List3 = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Right/ButtonPos/m_GameObject_ButtonList3/m_Button_List3").gameObject;
        m_Sprite_ListOn3 = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Right/ButtonPos/m_GameObject_ButtonList3/m_Sprite_ListOn3").gameObject;
        m_Sprite_ListSpot3 = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Right/ButtonPos/m_GameObject_ButtonList3/m_Sprite_ListSpot3").GetComponent<UISprite>();
        m_Anchor_Bottom = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_Bottom").gameObject;
        m_Anchor_BottomLeft = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_BottomLeft").gameObject;
        m_Anchor_BottomRight = this.gameObject.transform.FindChild("m_UI_Pos/m_Anchor_BottomRight").gameObject;
        // Must come after the lookups, because the arrays copy the field values current at this
        // moment; a field reassigned later would not change the arrays.
        InitArray();
		// Runs last, because it needs the five template fields found above.
		InitCloneObj();
    }

    /// <summary>
    /// Builds four parallel three-element arrays from the numbered fields; for example,
    /// m_Sprite_ListSpot[1] is m_Sprite_ListSpot2 and m_Button_List[0] is m_Button_List1.
    /// </summary>
    private void InitArray()
    {
		m_GameObject_ButtonList = new GameObject[] {  m_GameObject_ButtonList1, m_GameObject_ButtonList2, m_GameObject_ButtonList3 };
		m_Button_List = new GameObject[] {  m_Button_List1, m_Button_List2, m_Button_List3 };
		m_Sprite_ListOn = new GameObject[] {  m_Sprite_ListOn1, m_Sprite_ListOn2, m_Sprite_ListOn3 };
		m_Sprite_ListSpot = new UISprite[] {  m_Sprite_ListSpot1, m_Sprite_ListSpot2, m_Sprite_ListSpot3 };

        // InitArray2 has an empty body here, and the nested binders follow the same InitArray then
        // InitArray2 chain.
        InitArray2();
    }

    private void InitArray2()
    {
    }

	/// <summary>
	/// Repeats one pattern for each of the five templates: attach a binder, let it cache its own
	/// children, then deactivate the template. The binder is kept only in a local variable and
	/// stays on the template, where GetComponent can reach it.
	/// </summary>
	private void InitCloneObj()
    {
		// AddComponent attaches a new binder on each call, so this pattern expects InitCloneObj to
		// run once per screen.
		UI_FriendGameObject_Friend m_UI_FriendGameObject_FriendClone = m_GameObject_Friendxx.gameObject.AddComponent<UI_FriendGameObject_Friend>();
        m_UI_FriendGameObject_FriendClone.InitView();
        // Deactivating hides the template row itself while the filled-in binder stays attached to
        // it.
        m_GameObject_Friendxx.gameObject.SetActive(false);

		// The other-player message template, bound through its own relative paths.
		UI_FriendGameObject_ChatInfos m_UI_FriendGameObject_ChatInfosClone = m_GameObject_ChatInfosxx.gameObject.AddComponent<UI_FriendGameObject_ChatInfos>();
        m_UI_FriendGameObject_ChatInfosClone.InitView();
        m_GameObject_ChatInfosxx.gameObject.SetActive(false);

		// The own-message template, handled the same way.
		UI_FriendGameObject_MyChatInfos m_UI_FriendGameObject_MyChatInfosClone = m_GameObject_MyChatInfosxx.gameObject.AddComponent<UI_FriendGameObject_MyChatInfos>();
        m_UI_FriendGameObject_MyChatInfosClone.InitView();
        m_GameObject_MyChatInfosxx.gameObject.SetActive(false);

		// The search-result player template; its binder's only difference from the others is the
		// explicit empty constructor.
		UI_FriendGameObject_Player m_UI_FriendGameObject_PlayerClone = m_GameObject_Playerxx.gameObject.AddComponent<UI_FriendGameObject_Player>();
        m_UI_FriendGameObject_PlayerClone.InitView();
        m_GameObject_Playerxx.gameObject.SetActive(false);

		// The friend request template, last of the five.
		UI_FriendGameObject_FriendPlease m_UI_FriendGameObject_FriendPleaseClone = m_GameObject_FriendPleasexx.gameObject.AddComponent<UI_FriendGameObject_FriendPlease>();
        m_UI_FriendGameObject_FriendPleaseClone.InitView();
        m_GameObject_FriendPleasexx.gameObject.SetActive(false);

    }

    /*************************Class UI_FriendGameObject_Friend***********************************/
    public class UI_FriendGameObject_Friend : MonoBehaviour
    {
	    /// <summary>
	    /// Binder for one friend row. Every path it uses is relative to the row, so the same code
	    /// binds any object with the template's child layout.
	    /// </summary>
	    public GameObject m_GameObject_Friendxx;
	    public GameObject m_GameObject_PlayerIconPos;
	    public UILabel m_Label_FriendName;
	    public UILabel m_Label_FriendStateOn;
	    public UILabel m_Label_FriendStateOff;
	    public GameObject m_Button_GivePower;
	    public GameObject m_Button_GetPower;
	    public GameObject m_GivePowerOver;
	    public GameObject m_GetPowerOver;
	    public UISprite m_Sprite_BG;

		// Propertys.
		public int m_nUserData;
		/// <summary>
		/// Together with m_nUserData above, these are per-row slots for caller data; nothing in
		/// this file assigns them, so they hold 0 and null until set.
		/// </summary>
		public System.Object m_arg;
   
            /// <summary>
            /// These paths start at the row, for example
            /// m_GameObject_PlayerIconPos/m_Label_FriendName, instead of at m_UI_Pos. A missing
            /// child throws, as in the screen's InitView.
            /// </summary>
            public void InitView()
            {
		        // Leaves every field null when there is no object.
		        if(gameObject == null) return;

		// The row's first field is its own object, matching the outer field of the same name when
		// the binder sits on the template.
		m_GameObject_Friendxx = gameObject;
		// Three labels sit under the icon node, while the power buttons, the Over markers and the
		// background are direct children of the row.
		m_GameObject_PlayerIconPos = gameObject.transform.FindChild("m_GameObject_PlayerIconPos").gameObject;
		m_Label_FriendName = gameObject.transform.FindChild("m_GameObject_PlayerIconPos/m_Label_FriendName").GetComponent<UILabel>();
		m_Label_FriendStateOn = gameObject.transform.FindChild("m_GameObject_PlayerIconPos/m_Label_FriendStateOn").GetComponent<UILabel>();
		m_Label_FriendStateOff = gameObject.transform.FindChild("m_GameObject_PlayerIconPos/m_Label_FriendStateOff").GetComponent<UILabel>();
		m_Button_GivePower = gameObject.transform.FindChild("m_Button_GivePower").gameObject;
		m_Button_GetPower = gameObject.transform.FindChild("m_Button_GetPower").gameObject;
		m_GivePowerOver = gameObject.transform.FindChild("m_GivePowerOver").gameObject;
		m_GetPowerOver = gameObject.transform.FindChild("m_GetPowerOver").gameObject;
		m_Sprite_BG = gameObject.transform.FindChild("m_Sprite_BG").GetComponent<UISprite>();
                // InitArray only calls the empty InitArray2 here; this class has no arrays to
                // fill.
                InitArray();
            }

            private void InitArray()
            {
                InitArray2();
            }

            private void InitArray2()
            {
            }
    }
    /*************************Class UI_FriendGameObject_ChatInfos***********************************/
    public class UI_FriendGameObject_ChatInfos : MonoBehaviour
    {
	    /// <summary>
	    /// Binder for a message row from another player; all five bound nodes are direct children
	    /// of the row.
	    /// </summary>
	    public GameObject m_GameObject_ChatInfosxx;
	    public UILabel m_Label_playername;
	    public UILabel m_Label_ChatInfo;
	    public UILabel m_Label_playertime;
	    public UISprite m_Sprite_ChatBG;
	    public GameObject m_ChatInfo_HeadIconPos;

		// Propertys.
		public int m_nUserData;
		/// <summary>
		/// Per-row caller slots, the same as in the friend row binder.
		/// </summary>
		public System.Object m_arg;
   
            /// <summary>
            /// Binds the name, text and time labels, the background sprite and the head icon
            /// position, in that order.
            /// </summary>
            public void InitView()
            {
		        if(gameObject == null) return;

		// The row's first field is its own object, matching the outer m_GameObject_ChatInfosxx on
		// the template.
		m_GameObject_ChatInfosxx = gameObject;
		m_Label_playername = gameObject.transform.FindChild("m_Label_playername").GetComponent<UILabel>();
		m_Label_ChatInfo = gameObject.transform.FindChild("m_Label_ChatInfo").GetComponent<UILabel>();
		m_Label_playertime = gameObject.transform.FindChild("m_Label_playertime").GetComponent<UILabel>();
		m_Sprite_ChatBG = gameObject.transform.FindChild("m_Sprite_ChatBG").GetComponent<UISprite>();
		m_ChatInfo_HeadIconPos = gameObject.transform.FindChild("m_ChatInfo_HeadIconPos").gameObject;
                InitArray();
            }

            private void InitArray()
            {
                InitArray2();
            }

            private void InitArray2()
            {
            }
    }
    /*************************Class UI_FriendGameObject_MyChatInfos***********************************/
    public class UI_FriendGameObject_MyChatInfos : MonoBehaviour
    {
	    /// <summary>
	    /// Binder for the local player's message row. Its layout matches
	    /// UI_FriendGameObject_ChatInfos but uses My-prefixed child names, so each template needs
	    /// its own binder class.
	    /// </summary>
	    public GameObject m_GameObject_MyChatInfosxx;
	    public UILabel m_Label_Myplayername;
	    public UILabel m_Label_MyChatInfo;
	    public UILabel m_Label_Myplayertime;
	    public UISprite m_Sprite_MyChatBG;
	    public GameObject m_ChatInfo_MyHeadIconPos;

		// Propertys.
		public int m_nUserData;
		/// <summary>
		/// Per-row caller slots, left at 0 and null here.
		/// </summary>
		public System.Object m_arg;
   
            /// <summary>
            /// Binds five direct children by their My-prefixed names; a template that uses the
            /// other row's names would throw on the first lookup.
            /// </summary>
            public void InitView()
            {
		        if(gameObject == null) return;

		m_GameObject_MyChatInfosxx = gameObject;
		m_Label_Myplayername = gameObject.transform.FindChild("m_Label_Myplayername").GetComponent<UILabel>();
		m_Label_MyChatInfo = gameObject.transform.FindChild("m_Label_MyChatInfo").GetComponent<UILabel>();
		m_Label_Myplayertime = gameObject.transform.FindChild("m_Label_Myplayertime").GetComponent<UILabel>();
		m_Sprite_MyChatBG = gameObject.transform.FindChild("m_Sprite_MyChatBG").GetComponent<UISprite>();
		m_ChatInfo_MyHeadIconPos = gameObject.transform.FindChild("m_ChatInfo_MyHeadIconPos").gameObject;
                InitArray();
            }

            private void InitArray()
            {
                InitArray2();
            }

            private void InitArray2()
            {
            }
    }
    /*************************Class UI_FriendGameObject_Player***********************************/
    public class UI_FriendGameObject_Player : MonoBehaviour
    {
	    /// <summary>
	    /// Binder for one search-result player row, with head position, name label, add button and
	    /// chat button.
	    /// </summary>
	    public GameObject m_GameObject_Playerxx;
	    public GameObject m_GameObject_PlayerHeadPos;
	    public UILabel m_Label_AddPlayerName;
	    public GameObject m_Button_FriendAdd;
	    public GameObject m_Button_chat;

        /// <summary>
        /// Empty constructor; the binder gets its references only in InitView, not when
        /// AddComponent creates it.
        /// </summary>
        public UI_FriendGameObject_Player()
        {
        }

		// Propertys.
		public int m_nUserData;
		/// <summary>
		/// Per-row caller slots, left at 0 and null here.
		/// </summary>
		public System.Object m_arg;
   
            /// <summary>
            /// The name label is found through the head position node, while both buttons are
            /// direct children of the row.
            /// </summary>
            public void InitView()
            {
		        if(gameObject == null) return;

		// The row's first field is its own object, matching the outer m_GameObject_Playerxx on the
		// template.
		m_GameObject_Playerxx = gameObject;
		m_GameObject_PlayerHeadPos = gameObject.transform.FindChild("m_GameObject_PlayerHeadPos").gameObject;
		m_Label_AddPlayerName = gameObject.transform.FindChild("m_GameObject_PlayerHeadPos/m_Label_AddPlayerName").GetComponent<UILabel>();
		m_Button_FriendAdd = gameObject.transform.FindChild("m_Button_FriendAdd").gameObject;
		m_Button_chat = gameObject.transform.FindChild("m_Button_chat").gameObject;
                InitArray();
            }

            private void InitArray()
            {
                InitArray2();
            }

            private void InitArray2()
            {
            }
    }
    /*************************Class UI_FriendGameObject_FriendPlease***********************************/
    public class UI_FriendGameObject_FriendPlease : MonoBehaviour
    {
	    /// <summary>
	    /// Binder for one incoming friend request row, with a head position, a name label and yes
	    /// and no buttons.
	    /// </summary>
	    public GameObject m_GameObject_FriendPleasexx;
	    public GameObject m_GameObject_FriendPleaseHeadPos;
	    public UILabel m_Label_FriendPleaseName;
	    public GameObject m_Button_Yes;
	    public GameObject m_Button_No;

		// Propertys.
		public int m_nUserData;
		/// <summary>
		/// Per-row caller slots, left at 0 and null here.
		/// </summary>
		public System.Object m_arg;
   
            /// <summary>
            /// As in the player row binder, the name label lies under the head position, and the
            /// two buttons are direct children.
            /// </summary>
            public void InitView()
            {
		        if(gameObject == null) return;

		// The row's first field is its own object, matching the outer m_GameObject_FriendPleasexx
		// on the template.
		m_GameObject_FriendPleasexx = gameObject;
		m_GameObject_FriendPleaseHeadPos = gameObject.transform.FindChild("m_GameObject_FriendPleaseHeadPos").gameObject;
		m_Label_FriendPleaseName = gameObject.transform.FindChild("m_GameObject_FriendPleaseHeadPos/m_Label_FriendPleaseName").GetComponent<UILabel>();
		m_Button_Yes = gameObject.transform.FindChild("m_Button_Yes").gameObject;
		m_Button_No = gameObject.transform.FindChild("m_Button_No").gameObject;
                InitArray();
            }

            private void InitArray()
            {
                InitArray2();
            }

            private void InitArray2()
            {
            }
    }
}

/*
 * Binds the widgets of a hunter home screen. InitView walks a fixed set of slash-separated child
 * paths under the view's own gameObject and stores each result in a public field. A field holds
 * either the node's GameObject or its UISprite, UILabel or UISlider component. Nothing is shown,
 * hidden or filled in here, so the fields are only handles for other code to use once InitView has
 * run. Every path starts at m_uipos, and the prefab's child names and nesting must match these
 * strings exactly. Each lookup starts again from the root, so the order of lookups can change, and
 * calling InitView again re-resolves and overwrites every field.
 */
using UnityEngine;

/// <summary>
/// Derives from UIScriptInfo and overrides InitView. gameObject is used without being declared
/// here, so it is inherited, and it is the root that every path below is resolved against.
/// </summary>
public class UI_HunterHomeUI:UIScriptInfo{

	/// <summary>
	/// Fields typed GameObject keep the found node itself, while UISprite, UILabel and UISlider
	/// fields keep the component read from that node. InitView overwrites whatever value these
	/// fields held before.
	/// </summary>
	public UnityEngine.GameObject m_uipos;
	public UnityEngine.GameObject m_TopTitle;
	public UnityEngine.GameObject m_CloseButton;
	public UISprite m_Sprite_topbg;
	public UILabel m_Label_Title;
	public UnityEngine.GameObject m_Button_HunterHelp;
	public UISprite m_Sprite_bg;
	public UnityEngine.GameObject m_Button_Refresh;
	public UISprite m_Background_Refresh;
	public UnityEngine.GameObject m_Button_HunterShop;
	public UISprite m_Sprite_HShopRedPoint;
	public UnityEngine.GameObject m_Button_HunterTitlePic;
	public UISprite m_Background_HunterTitlePic;
	public UILabel m_Label_HunterLevelNum;
	public UILabel m_Label_HunterTitle;
	public UILabel m_Label_DoubleMarkDec;
	public UILabel m_Label_HunterTaskTimeNum;
	public UISlider m_HunterTitleEXP;
	public UILabel m_Label_HunterExpNum1;
	public UILabel m_Label_HunterExpNum2;
	public UISprite m_Sprite_Titlebg2;
	public UnityEngine.GameObject m_GameObject_HunterDec;
	public UISprite m_Sprite_HunterTitleD;
	public UILabel m_Label_HunterExpNumD;
	public UILabel m_Label_HunterTitleD;
	public UISprite m_Hero_HeadIcon;
	public UISprite m_Sprite_quality;
	public UILabel m_Label_PlayerName;
	public UISlider m_HunterEXP;
	public UnityEngine.GameObject m_Button_CloseDec;
	public UILabel m_Label_HunterDecLevelNum;
	public UILabel m_Label_HunterPowerNum1;
	public UILabel m_Label_HunterPowerNum2;
	public UILabel m_Label_HunterPowerNum3;
	public UILabel m_Label_HunterPowerNum4;
	public UILabel m_Label_HunterPowerNum5;
	public UILabel m_Label_HunterPowerNum6;
	public UnityEngine.GameObject m_GameObject_Dec2;
	public UILabel m_Label_HunterPowerNDecNum;
	public UILabel m_Label_HunterPowerNumN6;
	public UILabel m_Label_HunterPowerNumN5;
	public UILabel m_Label_HunterPowerNumN4;
	public UILabel m_Label_HunterPowerNumN3;
	public UILabel m_Label_HunterPowerNumN2;
	public UILabel m_Label_HunterPowerNumN1;
	public UnityEngine.GameObject m_GameObject_HunterLevelup;
	public UnityEngine.GameObject m_Button_HLConfirm;
	public UISprite m_Sprite_HLUP;
	public UILabel m_Label_CongratsName;
	public UILabel m_Label_Congrats1Name;
	public UILabel m_Label_Congrats2Num;
	public UnityEngine.GameObject m_GameObject_Unlock;
	public UnityEngine.GameObject m_Button_GotoReward;
	public UnityEngine.GameObject m_GameObject_RewardPos;
	public UILabel m_Label_RewardName;
	public UILabel m_Label_HunterExpNum;
	public UnityEngine.GameObject m_UI_BuyTaskRefresh;
	public UnityEngine.GameObject m_Button_BuyConfirm;
	public UISprite m_Background_BuyConfirm;
	public UILabel m_Label_BuyConfirmText;
	public UILabel m_Label_BuyConfirmnums;
	public UnityEngine.GameObject m_Button_BuyClose;
	public UISprite m_Sprite_ShopReFresh;
	/// <summary>
	/// Typed UISprite despite its GameObject_ prefix: InitView reads the UISprite component from
	/// the task container node, so the field ends up null if that node carries none.
	/// </summary>
	public UISprite m_GameObject_HunterTask;
	/// <summary>
	/// Three task slots numbered 0 to 2 follow, each with the same seven fields: accept button,
	/// background sprite, name and description labels, reward position, one star node with its
	/// sprite, and a completed label.
	/// </summary>
	public UnityEngine.GameObject m_Button_AcceptTask0;
	public UISprite m_Sprite_HBg0;
	public UILabel m_Label_HunterTaskNam0;
	public UILabel m_Label_HunterTaskDec0;
	public UnityEngine.GameObject m_RewardPos0;
	public UnityEngine.GameObject m_GameObject_TaskStar0_0;
	public UISprite m_Sprite_TaskStar0_0;
	public UILabel m_Label_TaskComplited0;
	public UnityEngine.GameObject m_Button_AcceptTask1;
	public UISprite m_Sprite_HBg1;
	public UILabel m_Label_HunterTaskNam1;
	public UILabel m_Label_HunterTaskDec1;
	public UnityEngine.GameObject m_RewardPos1;
	public UnityEngine.GameObject m_GameObject_TaskStar1_0;
	public UISprite m_Sprite_TaskStar1_0;
	public UILabel m_Label_TaskComplited1;
	public UnityEngine.GameObject m_Button_AcceptTask2;
	public UISprite m_Sprite_HBg2;
	public UILabel m_Label_HunterTaskNam2;
	public UILabel m_Label_HunterTaskDec2;
	public UnityEngine.GameObject m_RewardPos2;
	public UnityEngine.GameObject m_GameObject_TaskStar2_0;
	public UISprite m_Sprite_TaskStar2_0;
	public UILabel m_Label_TaskComplited2;
	public UISprite m_Sprite_box1;

	/// <summary>
	/// Resolves every field from the current gameObject in one pass. Transform.FindChild returns
	/// null when no child matches the path, and the .gameObject or GetComponent call that follows
	/// then throws NullReferenceException. A renamed or moved node in the prefab therefore stops
	/// InitView at that lookup and leaves every later field unassigned.
	/// </summary>
	public override void InitView(){
		// Unity's overloaded equality also treats a destroyed object as null. In that case the
		// method returns early and every field keeps its previous value.
		if (gameObject == null) {
			return;
		}
		// Paths are relative to gameObject's transform and each '/' steps down one level, so
		// "m_uipos/m_TopTitle" finds m_TopTitle only as a direct child of m_uipos, not at any
		// deeper level.
		m_uipos = gameObject .transform .FindChild ("m_uipos").gameObject;
		m_TopTitle = gameObject .transform .FindChild ("m_uipos/m_TopTitle").gameObject;
		m_CloseButton = gameObject .transform .FindChild ("m_uipos/m_TopTitle/m_CloseButton").gameObject;
		// When the node exists but lacks the requested component, GetComponent returns null
		// without throwing. A missing UISprite or UILabel therefore only shows up later, when
		// other code uses the field.
		m_Sprite_topbg = gameObject .transform .FindChild ("m_uipos/m_TopTitle/m_Sprite_topbg").GetComponent<UISprite>();
		m_Label_Title = gameObject .transform .FindChild ("m_uipos/m_TopTitle/m_Label_Title").GetComponent<UILabel>();
		m_Button_HunterHelp = gameObject .transform .FindChild ("m_uipos/m_TopTitle/m_Button_HunterHelp").gameObject;
		// m_Sprite_bg sits directly under m_uipos as a sibling of m_TopTitle, not inside it, so
		// its path skips that group.
		m_Sprite_bg = gameObject .transform .FindChild ("m_uipos/m_Sprite_bg").GetComponent<UISprite>();
		m_Button_Refresh = gameObject .transform .FindChild ("m_uipos/m_Button_Refresh").gameObject;
		m_Background_Refresh = gameObject .transform .FindChild ("m_uipos/m_Button_Refresh/m_Background_Refresh").GetComponent<UISprite>();
		m_Button_HunterShop = gameObject .transform .FindChild ("m_uipos/m_Button_HunterShop").gameObject;
		m_Sprite_HShopRedPoint = gameObject .transform .FindChild ("m_uipos/m_Button_HunterShop/m_Sprite_HShopRedPoint").GetComponent<UISprite>();
		m_Button_HunterTitlePic = gameObject .transform .FindChild ("m_uipos/m_Button_HunterTitlePic").gameObject;
		m_Background_HunterTitlePic = gameObject .transform .FindChild ("m_uipos/m_Button_HunterTitlePic/m_Background_HunterTitlePic").GetComponent<UISprite>();
		// Intermediate nodes such as GameObject_HunterTitle appear in the path but get no field of
		// their own. Their names must still match for the lookup to succeed.
		m_Label_HunterLevelNum = gameObject .transform .FindChild ("m_uipos/GameObject_HunterTitle/m_Label_HunterLevelNum").GetComponent<UILabel>();
		m_Label_HunterTitle = gameObject .transform .FindChild ("m_uipos/GameObject_HunterTitle/m_Label_HunterTitle").GetComponent<UILabel>();
		m_Label_DoubleMarkDec = gameObject .transform .FindChild ("m_uipos/GameObject_HunterTitle/m_Label_DoubleMarkDec").GetComponent<UILabel>();
		m_Label_HunterTaskTimeNum = gameObject .transform .FindChild ("m_uipos/GameObject_HunterTitle/m_Label_HunterTaskTimeNum").GetComponent<UILabel>();
		// The two experience labels below sit inside the slider's own node, so moving them out of
		// m_HunterTitleEXP breaks both of their paths.
		m_HunterTitleEXP = gameObject .transform .FindChild ("m_uipos/GameObject_HunterTitle/m_HunterTitleEXP").GetComponent<UISlider>();
		m_Label_HunterExpNum1 = gameObject .transform .FindChild ("m_uipos/GameObject_HunterTitle/m_HunterTitleEXP/m_Label_HunterExpNum1").GetComponent<UILabel>();
		m_Label_HunterExpNum2 = gameObject .transform .FindChild ("m_uipos/GameObject_HunterTitle/m_HunterTitleEXP/m_Label_HunterExpNum2").GetComponent<UILabel>();
		m_Sprite_Titlebg2 = gameObject .transform .FindChild ("m_uipos/GameObject_HunterTitle/m_Sprite_Titlebg2").GetComponent<UISprite>();
		// Everything from here down to m_Label_HunterPowerNumN1 lives beneath
		// m_GameObject_HunterDec, nested through PlayerIconUipos, GameObject_Dec1 and
		// m_GameObject_Dec2.
		m_GameObject_HunterDec = gameObject .transform .FindChild ("m_uipos/m_GameObject_HunterDec").gameObject;
		m_Sprite_HunterTitleD = gameObject .transform .FindChild ("m_uipos/m_GameObject_HunterDec/m_Sprite_HunterTitleD").GetComponent<UISprite>();
		m_Label_HunterExpNumD = gameObject .transform .FindChild ("m_uipos/m_GameObject_HunterDec/m_Label_HunterExpNumD").GetComponent<UILabel>();
		m_Label_HunterTitleD = gameObject .transform .FindChild ("m_uipos/m_GameObject_HunterDec/m_Label_HunterTitleD").GetComponent<UILabel>();
		// The head icon and the quality sprite both sit under PlayerIconUipos, which is only a
		// path segment and has no field.
		m_Hero_HeadIcon = gameObject .transform .FindChild ("m_uipos/m_GameObject_HunterDec/PlayerIconUipos/m_Hero_HeadIcon").GetComponent<UISprite>();
		m_Sprite_quality = gameObject .transform .FindChild ("m_uipos/m_GameObject_HunterDec/PlayerIconUipos/m_Sprite_quality").GetComponent<UISprite>();
		m_Label_PlayerName = gameObject .transform .FindChild ("m_uipos/m_GameObject_HunterDec/m_Label_PlayerName").GetComponent<UILabel>();
		m_HunterEXP = gameObject .transform .FindChild ("m_uipos/m_GameObject_HunterDec/m_HunterEXP").GetComponent<UISlider>();
		m_Button_CloseDec = gameObject .transform .FindChild ("m_uipos/m_GameObject_HunterDec/m_Button_CloseDec").gameObject;
		m_Label_HunterDecLevelNum = gameObject .transform .FindChild ("m_uipos/m_GameObject_HunterDec/m_Label_HunterDecLevelNum").GetComponent<UILabel>();
		// GameObject_Dec1 holds six labels numbered 1 to 6, and m_GameObject_Dec2 below holds six
		// labels numbered N1 to N6. Which node each field binds to is fixed by the number in the
		// path, not by the position of the line.
		m_Label_HunterPowerNum1 = gameObject .transform .FindChild ("m_uipos/m_GameObject_HunterDec/GameObject_Dec1/m_Label_HunterPowerNum1").GetComponent<UILabel>();
		m_Label_HunterPowerNum2 = gameObject .transform .FindChild ("m_uipos/m_GameObject_HunterDec/GameObject_Dec1/m_Label_HunterPowerNum2").GetComponent<UILabel>();
		m_Label_HunterPowerNum3 = gameObject .transform .FindChild ("m_uipos/m_GameObject_HunterDec/GameObject_Dec1/m_Label_HunterPowerNum3").GetComponent<UILabel>();
		m_Label_HunterPowerNum4 = gameObject .transform .FindChild ("m_uipos/m_GameObject_HunterDec/GameObject_Dec1/m_Label_HunterPowerNum4").GetComponent<UILabel>();
		m_Label_HunterPowerNum5 = gameObject .transform .FindChild ("m_uipos/m_GameObject_HunterDec/GameObject_Dec1/m_Label_HunterPowerNum5").GetComponent<UILabel>();
		m_Label_HunterPowerNum6 = gameObject .transform .FindChild ("m_uipos/m_GameObject_HunterDec/GameObject_Dec1/m_Label_HunterPowerNum6").GetComponent<UILabel>();
		m_GameObject_Dec2 = gameObject .transform .FindChild ("m_uipos/m_GameObject_HunterDec/m_GameObject_Dec2").gameObject;
		m_Label_HunterPowerNDecNum = gameObject .transform .FindChild ("m_uipos/m_GameObject_HunterDec/m_GameObject_Dec2/m_Label_HunterPowerNDecNum").GetComponent<UILabel>();
		// These labels are looked up from N6 down to N1, the reverse of the Dec1 block. This makes
		// no difference, because each lookup is independent of the others.
		m_Label_HunterPowerNumN6 = gameObject .transform .FindChild ("m_uipos/m_GameObject_HunterDec/m_GameObject_Dec2/m_Label_HunterPowerNumN6").GetComponent<UILabel>();
		m_Label_HunterPowerNumN5 = gameObject .transform .FindChild ("m_uipos/m_GameObject_HunterDec/m_GameObject_Dec2/m_Label_HunterPowerNumN5").GetComponent<UILabel>();
		m_Label_HunterPowerNumN4 = gameObject .transform .FindChild ("m_uipos/m_GameObject_HunterDec/m_GameObject_Dec2/m_Label_HunterPowerNumN4").GetComponent<UILabel>();
		m_Label_HunterPowerNumN3 = gameObject .transform .FindChild ("m_uipos/m_GameObject_HunterDec/m_GameObject_Dec2/m_Label_HunterPowerNumN3").GetComponent<UILabel>();
		m_Label_HunterPowerNumN2 = gameObject .transform .FindChild ("m_uipos/m_GameObject_HunterDec/m_GameObject_Dec2/m_Label_HunterPowerNumN2").GetComponent<UILabel>();
		m_Label_HunterPowerNumN1 = gameObject .transform .FindChild ("m_uipos/m_GameObject_HunterDec/m_GameObject_Dec2/m_Label_HunterPowerNumN1").GetComponent<UILabel>();
		// The level-up group follows: its confirm button, sprite and three labels, then the nested
		// m_GameObject_Unlock group with a button, a reward position and a label.
		m_GameObject_HunterLevelup = gameObject .transform .FindChild ("m_uipos/m_GameObject_HunterLevelup").gameObject;
		m_Button_HLConfirm = gameObject .transform .FindChild ("m_uipos/m_GameObject_HunterLevelup/m_Button_HLConfirm").gameObject;
		m_Sprite_HLUP = gameObject .transform .FindChild ("m_uipos/m_GameObject_HunterLevelup/m_Sprite_HLUP").GetComponent<UISprite>();
		m_Label_CongratsName = gameObject .transform .FindChild ("m_uipos/m_GameObject_HunterLevelup/m_Label_CongratsName").GetComponent<UILabel>();
		m_Label_Congrats1Name = gameObject .transform .FindChild ("m_uipos/m_GameObject_HunterLevelup/m_Label_Congrats1Name").GetComponent<UILabel>();
		m_Label_Congrats2Num = gameObject .transform .FindChild ("m_uipos/m_GameObject_HunterLevelup/m_Label_Congrats2Num").GetComponent<UILabel>();
		m_GameObject_Unlock = gameObject .transform .FindChild ("m_uipos/m_GameObject_HunterLevelup/m_GameObject_Unlock").gameObject;
		m_Button_GotoReward = gameObject .transform .FindChild ("m_uipos/m_GameObject_HunterLevelup/m_GameObject_Unlock/m_Button_GotoReward").gameObject;
		m_GameObject_RewardPos = gameObject .transform .FindChild ("m_uipos/m_GameObject_HunterLevelup/m_GameObject_Unlock/m_GameObject_RewardPos").gameObject;
		m_Label_RewardName = gameObject .transform .FindChild ("m_uipos/m_GameObject_HunterLevelup/m_GameObject_Unlock/m_Label_RewardName").GetComponent<UILabel>();
		// Unlike its neighbours, this label sits under Sprite_HunterTitle, a different node from
		// GameObject_HunterTitle above, and that parent gets no field.
		m_Label_HunterExpNum = gameObject .transform .FindChild ("m_uipos/Sprite_HunterTitle/m_Label_HunterExpNum").GetComponent<UILabel>();
		m_UI_BuyTaskRefresh = gameObject .transform .FindChild ("m_uipos/m_UI_BuyTaskRefresh").gameObject;
		// The confirm button, its background, both labels and the close button all sit under
		// button_BuyTaskRefresh inside m_UI_BuyTaskRefresh. button_BuyTaskRefresh has no field,
		// but its name must still match.
		m_Button_BuyConfirm = gameObject .transform .FindChild ("m_uipos/m_UI_BuyTaskRefresh/button_BuyTaskRefresh/m_Button_BuyConfirm").gameObject;
		m_Background_BuyConfirm = gameObject .transform .FindChild ("m_uipos/m_UI_BuyTaskRefresh/button_BuyTaskRefresh/m_Button_BuyConfirm/m_Background_BuyConfirm").GetComponent<UISprite>();
		m_Label_BuyConfirmText = gameObject .transform .FindChild ("m_uipos/m_UI_BuyTaskRefresh/button_BuyTaskRefresh/m_Label_BuyConfirmText").GetComponent<UILabel>();
		m_Label_BuyConfirmnums = gameObject .transform .FindChild ("m_uipos/m_UI_BuyTaskRefresh/button_BuyTaskRefresh/m_Label_BuyConfirmnums").GetComponent<UILabel>();
		m_Button_BuyClose = gameObject .transform .FindChild ("m_uipos/m_UI_BuyTaskRefresh/button_BuyTaskRefresh/m_Button_BuyClose").gameObject;
		m_Sprite_ShopReFresh = gameObject .transform .FindChild ("m_uipos/m_Sprite_ShopReFresh").GetComponent<UISprite>();
		// This lookup uses GetComponent<UISprite> rather than .gameObject. The slot nodes
		// GameObject_HunterTask0 to GameObject_HunterTask2 below share this path prefix but are
		// not stored.
		m_GameObject_HunterTask = gameObject .transform .FindChild ("m_uipos/m_GameObject_HunterTask").GetComponent<UISprite>();
		m_Button_AcceptTask0 = gameObject .transform .FindChild ("m_uipos/m_GameObject_HunterTask/GameObject_HunterTask0/m_Button_AcceptTask0").gameObject;
		m_Sprite_HBg0 = gameObject .transform .FindChild ("m_uipos/m_GameObject_HunterTask/GameObject_HunterTask0/m_Sprite_HBg0").GetComponent<UISprite>();
		m_Label_HunterTaskNam0 = gameObject .transform .FindChild ("m_uipos/m_GameObject_HunterTask/GameObject_HunterTask0/m_Label_HunterTaskNam0").GetComponent<UILabel>();
		m_Label_HunterTaskDec0 = gameObject .transform .FindChild ("m_uipos/m_GameObject_HunterTask/GameObject_HunterTask0/m_Label_HunterTaskDec0").GetComponent<UILabel>();
		m_RewardPos0 = gameObject .transform .FindChild ("m_uipos/m_GameObject_HunterTask/GameObject_HunterTask0/m_RewardPos0").gameObject;
		// Only one star per slot is bound, the one suffixed _0. Its sprite is a child of the star
		// node, so the two paths must change together if the star moves.
		m_GameObject_TaskStar0_0 = gameObject .transform .FindChild ("m_uipos/m_GameObject_HunterTask/GameObject_HunterTask0/m_GameObject_TaskStar0_0").gameObject;
		m_Sprite_TaskStar0_0 = gameObject .transform .FindChild ("m_uipos/m_GameObject_HunterTask/GameObject_HunterTask0/m_GameObject_TaskStar0_0/m_Sprite_TaskStar0_0").GetComponent<UISprite>();
		m_Label_TaskComplited0 = gameObject .transform .FindChild ("m_uipos/m_GameObject_HunterTask/GameObject_HunterTask0/m_Label_TaskComplited0").GetComponent<UILabel>();
		// Slot 1 repeats slot 0's seven lookups with 1 in place of 0 in every name. The three slot
		// blocks must stay in step with the prefab, since a wrong name throws as soon as that slot
		// is reached.
		m_Button_AcceptTask1 = gameObject .transform .FindChild ("m_uipos/m_GameObject_HunterTask/GameObject_HunterTask1/m_Button_AcceptTask1").gameObject;
		m_Sprite_HBg1 = gameObject .transform .FindChild ("m_uipos/m_GameObject_HunterTask/GameObject_HunterTask1/m_Sprite_HBg1").GetComponent<UISprite>();
		m_Label_HunterTaskNam1 = gameObject .transform .FindChild ("m_uipos/m_GameObject_HunterTask/GameObject_HunterTask1/m_Label_HunterTaskNam1").GetComponent<UILabel>();
		m_Label_HunterTaskDec1 = gameObject .transform .FindChild ("m_uipos/m_GameObject_HunterTask/GameObject_HunterTask1/m_Label_HunterTaskDec1").GetComponent<UILabel>();
		m_RewardPos1 = gameObject .transform .FindChild ("m_uipos/m_GameObject_HunterTask/GameObject_HunterTask1/m_RewardPos1").gameObject;
		m_GameObject_TaskStar1_0 = gameObject .transform .FindChild ("m_uipos/m_GameObject_HunterTask/GameObject_HunterTask1/m_GameObject_TaskStar1_0").gameObject;
		m_Sprite_TaskStar1_0 = gameObject .transform .FindChild ("m_uipos/m_GameObject_HunterTask/GameObject_HunterTask1/m_GameObject_TaskStar1_0/m_Sprite_TaskStar1_0").GetComponent<UISprite>();
		m_Label_TaskComplited1 = gameObject .transform .FindChild ("m_uipos/m_GameObject_HunterTask/GameObject_HunterTask1/m_Label_TaskComplited1").GetComponent<UILabel>();
		// Slot 2 repeats the same pattern. The field declarations above list the slots in the same
		// order.
		m_Button_AcceptTask2 = gameObject .transform .FindChild ("m_uipos/m_GameObject_HunterTask/GameObject_HunterTask2/m_Button_AcceptTask2").gameObject;
		m_Sprite_HBg2 = gameObject .transform .FindChild ("m_uipos/m_GameObject_HunterTask/GameObject_HunterTask2/m_Sprite_HBg2").GetComponent<UISprite>();
		m_Label_HunterTaskNam2 = gameObject .transform .FindChild ("m_uipos/m_GameObject_HunterTask/GameObject_HunterTask2/m_Label_HunterTaskNam2").GetComponent<UILabel>();
		m_Label_HunterTaskDec2 = gameObject .transform .FindChild ("m_uipos/m_GameObject_HunterTask/GameObject_HunterTask2/m_Label_HunterTaskDec2").GetComponent<UILabel>();
		m_RewardPos2 = gameObject .transform .FindChild ("m_uipos/m_GameObject_HunterTask/GameObject_HunterTask2/m_RewardPos2").gameObject;
		m_GameObject_TaskStar2_0 = gameObject .transform .FindChild ("m_uipos/m_GameObject_HunterTask/GameObject_HunterTask2/m_GameObject_TaskStar2_0").gameObject;
		m_Sprite_TaskStar2_0 = gameObject .transform .FindChild ("m_uipos/m_GameObject_HunterTask/GameObject_HunterTask2/m_GameObject_TaskStar2_0/m_Sprite_TaskStar2_0").GetComponent<UISprite>();
		m_Label_TaskComplited2 = gameObject .transform .FindChild ("m_uipos/m_GameObject_HunterTask/GameObject_HunterTask2/m_Label_TaskComplited2").GetComponent<UILabel>();
		// m_Sprite_box1 is a direct child of the task container rather than of any slot.
		m_Sprite_box1 = gameObject .transform .FindChild ("m_uipos/m_GameObject_HunterTask/m_Sprite_box1").GetComponent<UISprite>();
	}
}

/*
 * Caches references to every widget of a large panel so other code can drive it. The panel holds a
 * title bar, a left area with a model slot, a scrolling feed list, a feed button with cost and
 * effect, two experience sliders with effects, a right-side skill panel, a help button and a
 * ground sprite. InitView resolves each field with one FindChild call on a full path from the root
 * object. A failed lookup throws and leaves every later field unset. All paths except the last two
 * go through m_uipos_UnionSacred. Grouping nodes such as Union_sacred_EXPAll are walked through
 * but never stored.
 */
using UnityEngine;
using LuaInterface;

public class UI_UnionSacredUI : UIScriptInfo
{
	public GameObject m_uipos_UnionSacred;
	public GameObject m_TopTitle;
	public GameObject m_GameObject_TopTitle1;
	public GameObject m_Button_Close;
	public UISprite m_Sprite_topbg;
	public UILabel m_Label_Title;
	public UILabel m_Label_SacredName;
	public GameObject m_Anchor_SacredLeft;
	public UILabel m_Label_SacredLevel;
	public UILabel m_Label_SacredLevelNum;
	public GameObject m_GameObject_BOSSPos;
	public GameObject m_GameObject_feedlist;
	public GameObject m_GameObject_FeedListScroll;
	public UILabel m_Label_feedlistText;
	public UISprite m_Sprite_ScrollBox;
	public GameObject m_Button_feedlistName;
	public UISprite m_Background_feedlistName;
	public UILabel m_Label_feedlistName;
	public UISprite m_Sprite_FeedCrit;
	public GameObject m_Anchor_BottomLeft;
	public GameObject m_Button_Sacredfeed;
	public UISprite m_Background_Sacredfeed;
	public UILabel m_Label_SacredFeedDes;
	public UISprite m_Sprite_SacredFeedPoint;
	public UILabel m_Label_SacredFeedStuffCount;
	public UISprite m_GameObject_sacredfeedstufficon;
	public GameObject m_GameObject_sacredfeedstuffEffect;
	public GameObject m_GameObject_SacredModel;
	public GameObject m_ModelPos;
	public UISprite m_Sprite_Clickboss;
	public UISprite m_Sprite_ClickTips;
	public UILabel m_Label_ClickTips;
	public UISlider m_Union_sacred_EXP;
	public UILabel m_Label_UnionSacredEXPNum1;
	public UILabel m_Label_UnionSacredEXPNum2;
	public UISlider m_Union_sacred_EXPYello;
	public UISprite m_ground_UnionSacredAddEXPYello;
	public GameObject m_GameObject_sacred_LvUpEffect;
	public GameObject m_GameObject_sacred_LvAddEffect;
	public GameObject m_Anchor_SacredRight;
	public GameObject m_GameObject_skillscrollpanel;
	public GameObject m_Button_SacredHelp;
	public UISprite m_Sprite_SacredGround;
	public GameObject m_GameObject_SacredEffect;

	public override void InitView()
	{
		// When there is no root object nothing is looked up, and all fields keep their prior
		// values.
		if(this.gameObject == null)
		{
			return ;
		}
		
		this.m_uipos_UnionSacred = this.gameObject.transform.FindChild("m_uipos_UnionSacred").gameObject;
		this.m_TopTitle = this.gameObject.transform.FindChild("m_uipos_UnionSacred/m_TopTitle").gameObject;
		this.m_GameObject_TopTitle1 = this.gameObject.transform.FindChild("m_uipos_UnionSacred/m_TopTitle/m_GameObject_TopTitle1").gameObject;
		// The close button, top background and title label are three levels deep under the title
		// group. Each path must match the hierarchy name by name.
		this.m_Button_Close = this.gameObject.transform.FindChild("m_uipos_UnionSacred/m_TopTitle/m_GameObject_TopTitle1/m_Button_Close").gameObject;
		this.m_Sprite_topbg = this.gameObject.transform.FindChild("m_uipos_UnionSacred/m_TopTitle/m_GameObject_TopTitle1/m_Sprite_topbg").GetComponent<UISprite>();
		this.m_Label_Title = this.gameObject.transform.FindChild("m_uipos_UnionSacred/m_TopTitle/m_GameObject_TopTitle1/m_Label_Title").GetComponent<UILabel>();
		this.m_Label_SacredName = this.gameObject.transform.FindChild("m_uipos_UnionSacred/m_TopTitle/m_Label_SacredName").GetComponent<UILabel>();
		this.m_Anchor_SacredLeft = this.gameObject.transform.FindChild("m_uipos_UnionSacred/m_Anchor_SacredLeft").gameObject;
		this.m_Label_SacredLevel = this.gameObject.transform.FindChild("m_uipos_UnionSacred/m_Anchor_SacredLeft/m_Label_SacredLevel").GetComponent<UILabel>();
		// The level number is a child of the level label, so it moves and hides together with that
		// label.
		this.m_Label_SacredLevelNum = this.gameObject.transform.FindChild("m_uipos_UnionSacred/m_Anchor_SacredLeft/m_Label_SacredLevel/m_Label_SacredLevelNum").GetComponent<UILabel>();
		this.m_GameObject_BOSSPos = this.gameObject.transform.FindChild("m_uipos_UnionSacred/m_Anchor_SacredLeft/m_GameObject_BOSSPos").gameObject;
		this.m_GameObject_feedlist = this.gameObject.transform.FindChild("m_uipos_UnionSacred/m_Anchor_SacredLeft/m_GameObject_feedlist").gameObject;
		this.m_GameObject_FeedListScroll = this.gameObject.transform.FindChild("m_uipos_UnionSacred/m_Anchor_SacredLeft/m_GameObject_feedlist/m_GameObject_FeedListScroll").gameObject;
		// The text label and the box sprite both live inside the scroll node, under the feed list
		// group.
		this.m_Label_feedlistText = this.gameObject.transform.FindChild("m_uipos_UnionSacred/m_Anchor_SacredLeft/m_GameObject_feedlist/m_GameObject_FeedListScroll/m_Label_feedlistText").GetComponent<UILabel>();
		this.m_Sprite_ScrollBox = this.gameObject.transform.FindChild("m_uipos_UnionSacred/m_Anchor_SacredLeft/m_GameObject_feedlist/m_GameObject_FeedListScroll/m_Sprite_ScrollBox").GetComponent<UISprite>();
		this.m_Button_feedlistName = this.gameObject.transform.FindChild("m_uipos_UnionSacred/m_Anchor_SacredLeft/m_GameObject_feedlist/m_Button_feedlistName").gameObject;
		// The background and label are children of the feed-list name button, so they are hidden
		// with it.
		this.m_Background_feedlistName = this.gameObject.transform.FindChild("m_uipos_UnionSacred/m_Anchor_SacredLeft/m_GameObject_feedlist/m_Button_feedlistName/m_Background_feedlistName").GetComponent<UISprite>();
		this.m_Label_feedlistName = this.gameObject.transform.FindChild("m_uipos_UnionSacred/m_Anchor_SacredLeft/m_GameObject_feedlist/m_Button_feedlistName/m_Label_feedlistName").GetComponent<UILabel>();
		this.m_Sprite_FeedCrit = this.gameObject.transform.FindChild("m_uipos_UnionSacred/m_Anchor_SacredLeft/m_GameObject_feedlist/m_Sprite_FeedCrit").GetComponent<UISprite>();
		this.m_Anchor_BottomLeft = this.gameObject.transform.FindChild("m_uipos_UnionSacred/m_Anchor_SacredLeft/m_Anchor_BottomLeft").gameObject;
		// The feed button and everything below it sit under m_Anchor_BottomLeft. Anchor and button
		// are both stored as bare GameObjects.
		this.m_Button_Sacredfeed = this.gameObject.transform.FindChild("m_uipos_UnionSacred/m_Anchor_SacredLeft/m_Anchor_BottomLeft/m_Button_Sacredfeed").gameObject;
		this.m_Background_Sacredfeed = this.gameObject.transform.FindChild("m_uipos_UnionSacred/m_Anchor_SacredLeft/m_Anchor_BottomLeft/m_Button_Sacredfeed/m_Background_Sacredfeed").GetComponent<UISprite>();
		this.m_Label_SacredFeedDes = this.gameObject.transform.FindChild("m_uipos_UnionSacred/m_Anchor_SacredLeft/m_Anchor_BottomLeft/m_Button_Sacredfeed/m_Label_SacredFeedDes").GetComponent<UILabel>();
		this.m_Sprite_SacredFeedPoint = this.gameObject.transform.FindChild("m_uipos_UnionSacred/m_Anchor_SacredLeft/m_Anchor_BottomLeft/m_Button_Sacredfeed/m_Sprite_SacredFeedPoint").GetComponent<UISprite>();
		this.m_Label_SacredFeedStuffCount = this.gameObject.transform.FindChild("m_uipos_UnionSacred/m_Anchor_SacredLeft/m_Anchor_BottomLeft/m_Button_Sacredfeed/m_Label_SacredFeedStuffCount").GetComponent<UILabel>();
		// The field stores the UISprite component of the icon node, not its GameObject.
		this.m_GameObject_sacredfeedstufficon = this.gameObject.transform.FindChild("m_uipos_UnionSacred/m_Anchor_SacredLeft/m_Anchor_BottomLeft/m_Button_Sacredfeed/m_GameObject_sacredfeedstufficon").GetComponent<UISprite>();
		// The effect is a child of the icon sprite, so deactivating the icon also deactivates the
		// effect in the hierarchy.
		this.m_GameObject_sacredfeedstuffEffect = this.gameObject.transform.FindChild("m_uipos_UnionSacred/m_Anchor_SacredLeft/m_Anchor_BottomLeft/m_Button_Sacredfeed/m_GameObject_sacredfeedstufficon/m_GameObject_sacredfeedstuffEffect").gameObject;
		this.m_GameObject_SacredModel = this.gameObject.transform.FindChild("m_uipos_UnionSacred/m_Anchor_SacredLeft/m_GameObject_SacredModel").gameObject;
		// The model position node is a child of the model node. It is cached separately so code
		// can reach it without its own lookup.
		this.m_ModelPos = this.gameObject.transform.FindChild("m_uipos_UnionSacred/m_Anchor_SacredLeft/m_GameObject_SacredModel/m_ModelPos").gameObject;
		this.m_Sprite_Clickboss = this.gameObject.transform.FindChild("m_uipos_UnionSacred/m_Anchor_SacredLeft/m_Sprite_Clickboss").GetComponent<UISprite>();
		this.m_Sprite_ClickTips = this.gameObject.transform.FindChild("m_uipos_UnionSacred/m_Anchor_SacredLeft/m_Sprite_ClickTips").GetComponent<UISprite>();
		// The tip label is nested in the tip sprite and is shown only while that sprite is active.
		this.m_Label_ClickTips = this.gameObject.transform.FindChild("m_uipos_UnionSacred/m_Anchor_SacredLeft/m_Sprite_ClickTips/m_Label_ClickTips").GetComponent<UILabel>();
		// Two sliders share the uncached Union_sacred_EXPAll parent. The first carries both number
		// labels as children.
		this.m_Union_sacred_EXP = this.gameObject.transform.FindChild("m_uipos_UnionSacred/m_Anchor_SacredLeft/Union_sacred_EXPAll/m_Union_sacred_EXP").GetComponent<UISlider>();
		this.m_Label_UnionSacredEXPNum1 = this.gameObject.transform.FindChild("m_uipos_UnionSacred/m_Anchor_SacredLeft/Union_sacred_EXPAll/m_Union_sacred_EXP/m_Label_UnionSacredEXPNum1").GetComponent<UILabel>();
		this.m_Label_UnionSacredEXPNum2 = this.gameObject.transform.FindChild("m_uipos_UnionSacred/m_Anchor_SacredLeft/Union_sacred_EXPAll/m_Union_sacred_EXP/m_Label_UnionSacredEXPNum2").GetComponent<UILabel>();
		// The second slider is a sibling of the first, not a child. Its added-experience sprite
		// lives under it, so each slider can be set and hidden on its own.
		this.m_Union_sacred_EXPYello = this.gameObject.transform.FindChild("m_uipos_UnionSacred/m_Anchor_SacredLeft/Union_sacred_EXPAll/m_Union_sacred_EXPYello").GetComponent<UISlider>();
		this.m_ground_UnionSacredAddEXPYello = this.gameObject.transform.FindChild("m_uipos_UnionSacred/m_Anchor_SacredLeft/Union_sacred_EXPAll/m_Union_sacred_EXPYello/m_ground_UnionSacredAddEXPYello").GetComponent<UISprite>();
		// Both level effects are direct children of Union_sacred_EXPAll, beside the sliders rather
		// than inside them.
		this.m_GameObject_sacred_LvUpEffect = this.gameObject.transform.FindChild("m_uipos_UnionSacred/m_Anchor_SacredLeft/Union_sacred_EXPAll/m_GameObject_sacred_LvUpEffect").gameObject;
		this.m_GameObject_sacred_LvAddEffect = this.gameObject.transform.FindChild("m_uipos_UnionSacred/m_Anchor_SacredLeft/Union_sacred_EXPAll/m_GameObject_sacred_LvAddEffect").gameObject;
		this.m_Anchor_SacredRight = this.gameObject.transform.FindChild("m_uipos_UnionSacred/m_Anchor_SacredRight").gameObject;
		// The right-side skill scroll panel is the only widget cached under m_Anchor_SacredRight.
		this.m_GameObject_skillscrollpanel = this.gameObject.transform.FindChild("m_uipos_UnionSacred/m_Anchor_SacredRight/m_GameObject_skillscrollpanel").gameObject;
		// The help button hangs directly from m_uipos_UnionSacred, outside both anchors.
		this.m_Button_SacredHelp = this.gameObject.transform.FindChild("m_uipos_UnionSacred/m_Button_SacredHelp").gameObject;
		// This path and the next start at the root, outside m_uipos_UnionSacred. Deactivating that
		// node therefore leaves the ground sprite and its effect active.
		this.m_Sprite_SacredGround = this.gameObject.transform.FindChild("m_Sprite_SacredGround").GetComponent<UISprite>();
		this.m_GameObject_SacredEffect = this.gameObject.transform.FindChild("m_Sprite_SacredGround/m_GameObject_SacredEffect").gameObject;
	}
	
	
}

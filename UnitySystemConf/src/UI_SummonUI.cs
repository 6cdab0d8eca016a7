/*
 * Binds the summon screen's widget hierarchy to typed public fields, so other code can reach each
 * widget through a field instead of searching the scene. InitView starts at this script's root
 * GameObject, follows fixed slash-separated child paths, and stores either the child's GameObject
 * or its UILabel, UISprite or UISlider component in the matching field. Each lookup begins again
 * at the root, so no lookup depends on an earlier one. The fields are shared public state: they
 * reflect the hierarchy only after InitView has run, and every path must match the hierarchy's
 * node names exactly.
 */
using UnityEngine;
/// <summary>
/// Derives from UIScriptInfo and overrides its InitView. All of the class's own behaviour is that
/// override, which fills the fields declared below.
/// </summary>
public class UI_SummonUI : UIScriptInfo 
{
	/// <summary>
	/// The fields are declared in the same order that InitView assigns them, and that order follows
	/// the hierarchy: help overlay, top title, left anchor, right anchor, bottom-left anchor,
	/// centre list, then background lines. Each field is overwritten on every InitView call, so any
	/// value set on them beforehand, including one stored on the serialized component, is replaced
	/// once InitView gets past its null check.
	/// </summary>
	public UnityEngine.GameObject m_uipos;							// Auto Generated
	public UnityEngine.GameObject m_GameObject_Help;				// Auto Generated
	public UnityEngine.GameObject m_Button_CloseHelp;				// Auto Generated
	public UILabel m_Label_HelpDec;									// Auto Generated
	public UISprite m_Sprite_bgblack;								// Auto Generated
	/// <summary>
	/// The top title holds two alternative groups, TopTitle1 and TopTitle2. Each has its own close
	/// button and title label, and both are bound, so code that uses one group still has the other
	/// available.
	/// </summary>
	public UnityEngine.GameObject m_TopTitle;						// Auto Generated
	public UnityEngine.GameObject m_GameObject_TopTitle1;			// Auto Generated
	public UnityEngine.GameObject m_Button_Close;					// Auto Generated
	public UISprite m_Sprite_topbg;									// Auto Generated
	public UILabel m_Label_Title;									// Auto Generated
	public UnityEngine.GameObject m_GameObject_TopTitle2;			// Auto Generated
	public UnityEngine.GameObject m_Button_Close2;					// Auto Generated
	public UILabel m_Label_Title2;									// Auto Generated
	/// <summary>
	/// Fields from here to m_Label_SummonSkillName belong to nodes under m_Anchor_Left. InitView
	/// finds each by its full path from m_uipos, not relative to this anchor field.
	/// </summary>
	public UnityEngine.GameObject m_Anchor_Left;					// Auto Generated
	public UnityEngine.GameObject m_GameObject_SummonModel;			// Auto Generated
	public UILabel m_Label_ObserveModel;							// Auto Generated
	public UILabel m_Label_SummonName;								// Auto Generated
	public UILabel m_Label_SummonLevel;								// Auto Generated
	public UILabel m_Label_SummonLevelNum;							// Auto Generated
	public UILabel m_Label_SummonInfo;								// Auto Generated
	public UILabel m_Label_SummonNoPet;								// Auto Generated
	public UILabel m_Label_SummonGetText;							// Auto Generated
	public UnityEngine.GameObject m_GameObject_SummonEffPos;		// Auto Generated
	public UISprite m_Sprite_BGEffPos;								// Auto Generated
	public UISprite m_Sprite_SummonSkillIcon;						// Auto Generated
	public UILabel m_Label_SummonSkillIconName;						// Auto Generated
	public UnityEngine.GameObject m_GameObject_SummonAtt;			// Auto Generated
	public UILabel m_Label_SAttNum1;								// Auto Generated
	public UILabel m_Label_SAttName1;								// Auto Generated
	public UnityEngine.GameObject m_GameObject_summonskilltip;		// Auto Generated
	public UILabel m_Label_summonskilltipText;						// Auto Generated
	public UILabel m_Label_SummonSkillName;							// Auto Generated
	/// <summary>
	/// Fields from here to m_Sprite_HeroHeadBG4 belong to nodes under m_Anchor_Right. The deepest
	/// paths InitView reads are in this part.
	/// </summary>
	public UnityEngine.GameObject m_Anchor_Right;					// Auto Generated
	public UnityEngine.GameObject m_GameObject_SummonLock;			// Auto Generated
	public UnityEngine.GameObject m_GameObject_SummonNeedItem;		// Auto Generated
	public UnityEngine.GameObject m_SummonNeedItem;					// Auto Generated
	public UISprite m_Sprite_ItemIconPos;							// Auto Generated
	public UILabel m_Label_ItemNum;									// Auto Generated
	public UILabel m_Label_NeedHeroNum;								// Auto Generated
	public UnityEngine.GameObject m_Button_Summon;					// Auto Generated
	public UILabel m_Label_Summon;									// Auto Generated
	public UnityEngine.GameObject m_GameObject_SummonDec;			// Auto Generated
	public UnityEngine.GameObject m_GameObject_SummonBuff;			// Auto Generated
	public UILabel m_Label_HeroTotalValue;							// Auto Generated
	public UnityEngine.GameObject m_BuffAtt;						// Auto Generated
	public UnityEngine.GameObject m_Att1;							// Auto Generated
	public UILabel m_Label_AttName1;								// Auto Generated
	public UILabel m_Label_AttNum1;									// Auto Generated
	public UILabel m_Label_AttAddNum1;								// Auto Generated
	public UILabel m_Label_AttAddName1;								// Auto Generated
	public UILabel m_Label_BuffNextLvNeedValue;						// Auto Generated
	public UILabel m_Label_UpBuffLevelNumNow;						// Auto Generated
	public UILabel m_Label_UpBuffLevelNameNow;						// Auto Generated
	public UILabel m_Label_UpBuffLevelNumNext;						// Auto Generated
	public UILabel m_Label_UpBuffLevelNameNext;						// Auto Generated
	public UnityEngine.GameObject m_GameObject_HeroQualityValueMain;// Auto Generated
	public UILabel m_Label_HeroQualityValueNum;						// Auto Generated
	public UILabel m_Label_HeroQualityValue;						// Auto Generated
	public UILabel m_Label_SummonBuffLevelNum;						// Auto Generated
	public UILabel m_Label_SummonBuffLevelNumMax;					// Auto Generated
	public UISprite m_Sprite_SummonBuffIcon;						// Auto Generated
	public UILabel m_Label_SummonBuffName;							// Auto Generated
	public UISprite m_Sprite_Light;									// Auto Generated
	public UISprite m_Sprite_Front;									// Auto Generated
	public UISprite m_Sprite_Middle;								// Auto Generated
	public UISprite m_Sprite_Behind;								// Auto Generated
	public UnityEngine.GameObject m_Button_Help;					// Auto Generated
	public UnityEngine.GameObject m_GameObject_HeroSignMain;		// Auto Generated
	public UnityEngine.GameObject m_GameObject_HeroSign;			// Auto Generated
	public UISprite m_Sprite_StarPic;								// Auto Generated
	public UISprite m_Sprite_HeroHeadBG1;							// Auto Generated
	public UISprite m_Sprite_HeroHeadBG2;							// Auto Generated
	public UISprite m_Sprite_HeroHeadBG3;							// Auto Generated
	public UISprite m_Sprite_HeroHeadBG6;							// Auto Generated
	public UISprite m_Sprite_HeroHeadBG5;							// Auto Generated
	public UISprite m_Sprite_HeroHeadBG4;							// Auto Generated
	/// <summary>
	/// The bottom-left anchor holds the level-up button and a sprite nested inside that button.
	/// </summary>
	public UnityEngine.GameObject m_Anchor_BottomLeft;				// Auto Generated
	public UnityEngine.GameObject m_Button_SummonLevelup;			// Auto Generated
	public UISprite m_Sprite_LevelUpPoint;							// Auto Generated
	/// <summary>
	/// The centre anchor holds the summon list. Of the list's entries, only the one named m_Summon1
	/// and its children are bound to fields.
	/// </summary>
	public UnityEngine.GameObject m_Anchor_Center;					// Auto Generated
	public UnityEngine.GameObject m_SummonListPanel;				// Auto Generated
	public UnityEngine.GameObject m_Summon1;						// Auto Generated
	public UnityEngine.GameObject m_Button_Summon1;					// Auto Generated
	public UISprite m_Background_Summon1;							// Auto Generated
	public UISprite m_Background_Summonselect;						// Auto Generated
	public UnityEngine.GameObject m_GameObject_ModelPos;			// Auto Generated
	public UnityEngine.GameObject m_GameObject_SummonTop;			// Auto Generated
	public UILabel m_Label_Summon1;									// Auto Generated
	public UnityEngine.GameObject m_GameObject_SummonButton;		// Auto Generated
	public UnityEngine.GameObject m_GameObject_SummonExp;			// Auto Generated
	public UISlider m_SummonExp;									// Auto Generated
	public UISprite m_SummonExp_Background;							// Auto Generated
	public UILabel m_Label_SummonNextExp;							// Auto Generated
	public UILabel m_Label_SummonExp;								// Auto Generated
	public UILabel m_Label_SummonLv;								// Auto Generated
	public UnityEngine.GameObject m_GameObject_LockSummon;			// Auto Generated
	public UnityEngine.GameObject m_GameObject_SummonLBuff;			// Auto Generated
	public UILabel m_Label_LBuffLv;									// Auto Generated
	public UISprite m_Sprite_RedPoint;								// Auto Generated
	public UISprite m_Sprite_DrogBox;								// Auto Generated
	public UISprite m_Sprite_bg1;									// Auto Generated
	public UISprite m_Sprite_bg4;									// Auto Generated
	public UISprite m_Sprite_Lineb;									// Auto Generated
	public UISprite m_Sprite_Line0;									// Auto Generated
	public UISprite m_Sprite_Line1;									// Auto Generated
	public UISprite m_Sprite_Line2;									// Auto Generated
	public UISprite m_Sprite_Line3;									// Auto Generated
	public UISprite m_Sprite_Line4;									// Auto Generated
	public UISprite m_Sprite_Line5;									// Auto Generated
	public UISprite m_Sprite_Line6;									// Auto Generated
	public UISprite m_Sprite_Line7;									// Auto Generated
	
	
	/// <summary>
	/// Fills every field declared above by path lookup from the root transform. A lookup that finds
	/// no node stops the method with an exception. A node that lacks the requested component leaves
	/// that field null.
	/// </summary>
	public override void InitView() 
	{
		// Unity's overloaded equality decides this test. When it passes, InitView returns before
		// any lookup, and every field keeps whatever value it held before the call.
		if(null == base.gameObject) {
			return ;
		}
		// FindChild searches by a slash-separated path below this transform. If any segment is
		// missing or renamed, it returns null, reading .gameObject on that null throws
		// NullReferenceException, and InitView stops at that point. Fields assigned on earlier
		// lines keep their new values, while fields further down keep their old ones.
		m_uipos = base.gameObject.transform.FindChild("m_uipos").gameObject;
		m_GameObject_Help = base.gameObject.transform.FindChild("m_uipos/m_GameObject_Help").gameObject;
		m_Button_CloseHelp = base.gameObject.transform.FindChild("m_uipos/m_GameObject_Help/m_Button_CloseHelp").gameObject;
		// GetComponent<UILabel> does not throw when the node exists but has no UILabel. It returns
		// null, so the field is null and the problem only shows when other code uses the label.
		m_Label_HelpDec = base.gameObject.transform.FindChild("m_uipos/m_GameObject_Help/m_Label_HelpDec").GetComponent<UILabel>();
											
		m_Sprite_bgblack = base.gameObject.transform.FindChild("m_uipos/m_GameObject_Help/m_Sprite_bgblack").GetComponent<UISprite>();
											
		// m_TopTitle is looked up from the root rather than taken from m_uipos. Both lookups read
		// the same hierarchy, so the order of these lines is only the order of the declarations.
		m_TopTitle = base.gameObject.transform.FindChild("m_uipos/m_TopTitle").gameObject;
		m_GameObject_TopTitle1 = base.gameObject.transform.FindChild("m_uipos/m_TopTitle/m_GameObject_TopTitle1").gameObject;
		m_Button_Close = base.gameObject.transform.FindChild("m_uipos/m_TopTitle/m_GameObject_TopTitle1/m_Button_Close").gameObject;
		m_Sprite_topbg = base.gameObject.transform.FindChild("m_uipos/m_TopTitle/m_GameObject_TopTitle1/m_Sprite_topbg").GetComponent<UISprite>();
											
		m_Label_Title = base.gameObject.transform.FindChild("m_uipos/m_TopTitle/m_GameObject_TopTitle1/m_Label_Title").GetComponent<UILabel>();
											
		// Second title variant. Its close button and label sit directly under
		// m_GameObject_TopTitle2, parallel to the first variant's.
		m_GameObject_TopTitle2 = base.gameObject.transform.FindChild("m_uipos/m_TopTitle/m_GameObject_TopTitle2").gameObject;
		m_Button_Close2 = base.gameObject.transform.FindChild("m_uipos/m_TopTitle/m_GameObject_TopTitle2/m_Button_Close2").gameObject;
		m_Label_Title2 = base.gameObject.transform.FindChild("m_uipos/m_TopTitle/m_GameObject_TopTitle2/m_Label_Title2").GetComponent<UILabel>();
											
		m_Anchor_Left = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Left").gameObject;
		// m_Label_ObserveModel is nested inside m_GameObject_SummonModel, so hiding or moving that
		// GameObject also affects the label.
		m_GameObject_SummonModel = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Left/m_GameObject_SummonModel").gameObject;
		m_Label_ObserveModel = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Left/m_GameObject_SummonModel/m_Label_ObserveModel").GetComponent<UILabel>();
											
		m_Label_SummonName = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Left/m_Label_SummonName").GetComponent<UILabel>();
		m_Label_SummonLevel = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Left/m_Label_SummonLevel").GetComponent<UILabel>();
		// The path makes m_Label_SummonLevelNum a child of the m_Label_SummonLevel label. Renaming
		// or moving the parent label breaks both lookups.
		m_Label_SummonLevelNum = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Left/m_Label_SummonLevel/m_Label_SummonLevelNum").GetComponent<UILabel>();
											
		m_Label_SummonInfo = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Left/m_Label_SummonInfo").GetComponent<UILabel>();
											
		m_Label_SummonNoPet = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Left/m_Label_SummonNoPet").GetComponent<UILabel>();
											
		m_Label_SummonGetText = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Left/m_Label_SummonGetText").GetComponent<UILabel>();
											
		m_GameObject_SummonEffPos = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Left/m_GameObject_SummonEffPos").gameObject;
		// GameObject_BGEffPos has no m_ prefix and no field, yet it is part of this path. Renaming
		// that node breaks this lookup even though no field refers to it.
		m_Sprite_BGEffPos = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Left/GameObject_BGEffPos/m_Sprite_BGEffPos").GetComponent<UISprite>();
											
		m_Sprite_SummonSkillIcon = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Left/m_Sprite_SummonSkillIcon").GetComponent<UISprite>();
		// The skill name label is a child of the skill icon sprite, so the name follows the icon's
		// position and visibility.
		m_Label_SummonSkillIconName = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Left/m_Sprite_SummonSkillIcon/m_Label_SummonSkillIconName").GetComponent<UILabel>();
											
		m_GameObject_SummonAtt = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Left/m_GameObject_SummonAtt").gameObject;
		// Only row 1 of the summon attribute labels, SAttNum1 and SAttName1, is bound under
		// m_GameObject_SummonAtt.
		m_Label_SAttNum1 = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Left/m_GameObject_SummonAtt/m_Label_SAttNum1").GetComponent<UILabel>();
											
		m_Label_SAttName1 = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Left/m_GameObject_SummonAtt/m_Label_SAttName1").GetComponent<UILabel>();
											
		m_GameObject_summonskilltip = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Left/m_GameObject_summonskilltip").gameObject;
		// The tip's text label and skill name label both sit under m_GameObject_summonskilltip, so
		// that one GameObject covers both.
		m_Label_summonskilltipText = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Left/m_GameObject_summonskilltip/m_Label_summonskilltipText").GetComponent<UILabel>();
											
		m_Label_SummonSkillName = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Left/m_GameObject_summonskilltip/m_Label_SummonSkillName").GetComponent<UILabel>();
											
		m_Anchor_Right = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Right").gameObject;
		// The lock group holds the item requirement, the hero requirement and the summon button.
		// All three are reached through m_GameObject_SummonLock.
		m_GameObject_SummonLock = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_SummonLock").gameObject;
		m_GameObject_SummonNeedItem = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_SummonLock/m_GameObject_SummonNeedItem").gameObject;
		// The path names both m_GameObject_SummonNeedItem and its child m_SummonNeedItem, and each
		// has its own field. These are two distinct nodes, not one node bound twice.
		m_SummonNeedItem = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_SummonLock/m_GameObject_SummonNeedItem/m_SummonNeedItem").gameObject;
		m_Sprite_ItemIconPos = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_SummonLock/m_GameObject_SummonNeedItem/m_SummonNeedItem/m_Sprite_ItemIconPos").GetComponent<UISprite>();
											
		m_Label_ItemNum = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_SummonLock/m_GameObject_SummonNeedItem/m_SummonNeedItem/m_Label_ItemNum").GetComponent<UILabel>();
											
		// This path passes through two nodes without fields, GameObject_SummonNeedHero and
		// Label_NeedHeroDec. Only the number label at the end is stored.
		m_Label_NeedHeroNum = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_SummonLock/GameObject_SummonNeedHero/Label_NeedHeroDec/m_Label_NeedHeroNum").GetComponent<UILabel>();
											
		m_Button_Summon = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_SummonLock/m_Button_Summon").gameObject;
		// The summon button's label is its child, so the label goes with the button object.
		m_Label_Summon = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_SummonLock/m_Button_Summon/m_Label_Summon").GetComponent<UILabel>();
											
		m_GameObject_SummonDec = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_SummonDec").gameObject;
		// Everything from here to m_Label_HeroQualityValue hangs under m_GameObject_SummonBuff,
		// inside m_GameObject_SummonDec.
		m_GameObject_SummonBuff = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_SummonDec/m_GameObject_SummonBuff").gameObject;
		m_Label_HeroTotalValue = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_SummonDec/m_GameObject_SummonBuff/m_Label_HeroTotalValue").GetComponent<UILabel>();
											
		m_BuffAtt = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_SummonDec/m_GameObject_SummonBuff/m_BuffAtt").gameObject;
		// m_Att1 is the only attribute row bound under m_BuffAtt. Its labels sit in two unbound
		// subgroups: GameObject_Att holds the current name and value, and GameObject_AttAdd holds
		// the added name and value.
		m_Att1 = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_SummonDec/m_GameObject_SummonBuff/m_BuffAtt/m_Att1").gameObject;
		m_Label_AttName1 = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_SummonDec/m_GameObject_SummonBuff/m_BuffAtt/m_Att1/GameObject_Att/m_Label_AttName1").GetComponent<UILabel>();
											
		m_Label_AttNum1 = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_SummonDec/m_GameObject_SummonBuff/m_BuffAtt/m_Att1/GameObject_Att/m_Label_AttNum1").GetComponent<UILabel>();
											
		m_Label_AttAddNum1 = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_SummonDec/m_GameObject_SummonBuff/m_BuffAtt/m_Att1/GameObject_AttAdd/m_Label_AttAddNum1").GetComponent<UILabel>();
											
		m_Label_AttAddName1 = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_SummonDec/m_GameObject_SummonBuff/m_BuffAtt/m_Att1/GameObject_AttAdd/m_Label_AttAddName1").GetComponent<UILabel>();
											
		// The next-level value label sits directly under m_BuffAtt, beside m_Att1 rather than
		// inside it.
		m_Label_BuffNextLvNeedValue = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_SummonDec/m_GameObject_SummonBuff/m_BuffAtt/m_Label_BuffNextLvNeedValue").GetComponent<UILabel>();
											
		// The now and next level labels are split between two unbound parent nodes,
		// GameObject_UpBuffLevelNumNow and GameObject_UpBuffLevelNumNext. Each parent holds one
		// number label and one name label.
		m_Label_UpBuffLevelNumNow = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_SummonDec/m_GameObject_SummonBuff/m_BuffAtt/GameObject_UpBuffLevelNumNow/m_Label_UpBuffLevelNumNow").GetComponent<UILabel>();
											
		m_Label_UpBuffLevelNameNow = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_SummonDec/m_GameObject_SummonBuff/m_BuffAtt/GameObject_UpBuffLevelNumNow/m_Label_UpBuffLevelNameNow").GetComponent<UILabel>();
											
		m_Label_UpBuffLevelNumNext = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_SummonDec/m_GameObject_SummonBuff/m_BuffAtt/GameObject_UpBuffLevelNumNext/m_Label_UpBuffLevelNumNext").GetComponent<UILabel>();
											
		m_Label_UpBuffLevelNameNext = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_SummonDec/m_GameObject_SummonBuff/m_BuffAtt/GameObject_UpBuffLevelNumNext/m_Label_UpBuffLevelNameNext").GetComponent<UILabel>();
											
		// m_GameObject_HeroQualityValueMain groups the quality value number and its caption, so
		// either both are shown or both are hidden through this one object.
		m_GameObject_HeroQualityValueMain = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_SummonDec/m_GameObject_SummonBuff/m_GameObject_HeroQualityValueMain").gameObject;
		m_Label_HeroQualityValueNum = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_SummonDec/m_GameObject_SummonBuff/m_GameObject_HeroQualityValueMain/m_Label_HeroQualityValueNum").GetComponent<UILabel>();
											
		m_Label_HeroQualityValue = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_SummonDec/m_GameObject_SummonBuff/m_GameObject_HeroQualityValueMain/m_Label_HeroQualityValue").GetComponent<UILabel>();
											
		// The buff level labels are reached through the unbound nodes GameObject_SummonBuffTitle
		// and Label_SummonBuffLevel. These are siblings of m_GameObject_SummonBuff, not its
		// children.
		m_Label_SummonBuffLevelNum = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_SummonDec/GameObject_SummonBuffTitle/Label_SummonBuffLevel/m_Label_SummonBuffLevelNum").GetComponent<UILabel>();
											
		m_Label_SummonBuffLevelNumMax = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_SummonDec/GameObject_SummonBuffTitle/Label_SummonBuffLevel/m_Label_SummonBuffLevelNumMax").GetComponent<UILabel>();
											
		m_Sprite_SummonBuffIcon = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_SummonDec/GameObject_SummonBuffTitle/m_Sprite_SummonBuffIcon").GetComponent<UISprite>();
											
		// The buff name label and m_Sprite_Light are both children of the buff icon sprite, so
		// they move and hide with it.
		m_Label_SummonBuffName = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_SummonDec/GameObject_SummonBuffTitle/m_Sprite_SummonBuffIcon/m_Label_SummonBuffName").GetComponent<UILabel>();
		m_Sprite_Light = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_SummonDec/GameObject_SummonBuffTitle/m_Sprite_SummonBuffIcon/m_Sprite_Light").GetComponent<UISprite>();
											
		// Front, Middle and Behind are sibling sprites under the unbound node
		// GameObject_SummonBuffUsePos. The field names carry their roles, and nothing here orders
		// them except the hierarchy.
		m_Sprite_Front = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_SummonDec/GameObject_SummonBuffTitle/GameObject_SummonBuffUsePos/m_Sprite_Front").GetComponent<UISprite>();
											
		m_Sprite_Middle = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_SummonDec/GameObject_SummonBuffTitle/GameObject_SummonBuffUsePos/m_Sprite_Middle").GetComponent<UISprite>();
											
		m_Sprite_Behind = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_SummonDec/GameObject_SummonBuffTitle/GameObject_SummonBuffUsePos/m_Sprite_Behind").GetComponent<UISprite>();
											
		// The help button sits under the right anchor, while the help panel it relates to,
		// m_GameObject_Help, sits directly under m_uipos. Its lookups come first in this method.
		m_Button_Help = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_Button_Help").gameObject;
		m_GameObject_HeroSignMain = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_HeroSignMain").gameObject;
		// The star sprite and the head background sprites are all children of
		// m_GameObject_HeroSign, one level below m_GameObject_HeroSignMain.
		m_GameObject_HeroSign = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_HeroSignMain/m_GameObject_HeroSign").gameObject;
		m_Sprite_StarPic = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_HeroSignMain/m_GameObject_HeroSign/m_Sprite_StarPic").GetComponent<UISprite>();
											
		// The head background sprites are assigned in the order 1, 2, 3, 6, 5, 4. Each lookup is
		// independent, so this order has no effect on the result.
		m_Sprite_HeroHeadBG1 = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_HeroSignMain/m_GameObject_HeroSign/m_Sprite_HeroHeadBG1").GetComponent<UISprite>();
											
		m_Sprite_HeroHeadBG2 = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_HeroSignMain/m_GameObject_HeroSign/m_Sprite_HeroHeadBG2").GetComponent<UISprite>();
											
		m_Sprite_HeroHeadBG3 = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_HeroSignMain/m_GameObject_HeroSign/m_Sprite_HeroHeadBG3").GetComponent<UISprite>();
											
		m_Sprite_HeroHeadBG6 = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_HeroSignMain/m_GameObject_HeroSign/m_Sprite_HeroHeadBG6").GetComponent<UISprite>();
											
		m_Sprite_HeroHeadBG5 = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_HeroSignMain/m_GameObject_HeroSign/m_Sprite_HeroHeadBG5").GetComponent<UISprite>();
											
		m_Sprite_HeroHeadBG4 = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Right/m_GameObject_HeroSignMain/m_GameObject_HeroSign/m_Sprite_HeroHeadBG4").GetComponent<UISprite>();
											
		m_Anchor_BottomLeft = base.gameObject.transform.FindChild("m_uipos/m_Anchor_BottomLeft").gameObject;
		// The level-up point sprite is a child of the level-up button, so it moves and hides with
		// it.
		m_Button_SummonLevelup = base.gameObject.transform.FindChild("m_uipos/m_Anchor_BottomLeft/m_Button_SummonLevelup").gameObject;
		m_Sprite_LevelUpPoint = base.gameObject.transform.FindChild("m_uipos/m_Anchor_BottomLeft/m_Button_SummonLevelup/m_Sprite_LevelUpPoint").GetComponent<UISprite>();
											
		m_Anchor_Center = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Center").gameObject;
		// The list panel's path goes through the unbound node GameObject_SummonList between the
		// centre anchor and the panel.
		m_SummonListPanel = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_SummonList/m_SummonListPanel").gameObject;
		// m_Summon1 and all fields down to m_Sprite_RedPoint are found by paths through this
		// single entry. Other entries under the panel are not bound by this method.
		m_Summon1 = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_SummonList/m_SummonListPanel/m_Summon1").gameObject;
		m_Button_Summon1 = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_SummonList/m_SummonListPanel/m_Summon1/m_Button_Summon1").gameObject;
		m_Background_Summon1 = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_SummonList/m_SummonListPanel/m_Summon1/m_Button_Summon1/m_Background_Summon1").GetComponent<UISprite>();
											
		// The selection background sits under the unbound node GameObject_SummonHead inside the
		// entry's button. The entry's other background, m_Background_Summon1, sits directly under
		// the button.
		m_Background_Summonselect = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_SummonList/m_SummonListPanel/m_Summon1/m_Button_Summon1/GameObject_SummonHead/m_Background_Summonselect").GetComponent<UISprite>();
											
		m_GameObject_ModelPos = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_SummonList/m_SummonListPanel/m_Summon1/m_GameObject_ModelPos").gameObject;
		m_GameObject_SummonTop = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_SummonList/m_SummonListPanel/m_Summon1/m_GameObject_SummonTop").gameObject;
		m_Label_Summon1 = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_SummonList/m_SummonListPanel/m_Summon1/m_GameObject_SummonTop/m_Label_Summon1").GetComponent<UILabel>();
											
		// m_GameObject_SummonButton is a sibling of the entry's button m_Button_Summon1, not its
		// child. The experience group, lock marker, buff badge and red point all hang under it.
		m_GameObject_SummonButton = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_SummonList/m_SummonListPanel/m_Summon1/m_GameObject_SummonButton").gameObject;
		m_GameObject_SummonExp = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_SummonList/m_SummonListPanel/m_Summon1/m_GameObject_SummonButton/m_GameObject_SummonExp").gameObject;
		// This lookup requests a UISlider, unlike its neighbours, which request labels and
		// sprites. If the node has no UISlider, the field becomes null.
		m_SummonExp = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_SummonList/m_SummonListPanel/m_Summon1/m_GameObject_SummonButton/m_GameObject_SummonExp/m_SummonExp").GetComponent<UISlider>();
											
		// The slider's background sprite is a child of the slider node itself. The text labels
		// after it are siblings of the slider.
		m_SummonExp_Background = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_SummonList/m_SummonListPanel/m_Summon1/m_GameObject_SummonButton/m_GameObject_SummonExp/m_SummonExp/m_SummonExp_Background").GetComponent<UISprite>();
											
		m_Label_SummonNextExp = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_SummonList/m_SummonListPanel/m_Summon1/m_GameObject_SummonButton/m_GameObject_SummonExp/m_Label_SummonNextExp").GetComponent<UILabel>();
											
		m_Label_SummonExp = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_SummonList/m_SummonListPanel/m_Summon1/m_GameObject_SummonButton/m_GameObject_SummonExp/m_Label_SummonExp").GetComponent<UILabel>();
											
		m_Label_SummonLv = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_SummonList/m_SummonListPanel/m_Summon1/m_GameObject_SummonButton/m_GameObject_SummonExp/m_Label_SummonLv").GetComponent<UILabel>();
											
		m_GameObject_LockSummon = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_SummonList/m_SummonListPanel/m_Summon1/m_GameObject_SummonButton/m_GameObject_LockSummon").gameObject;
		m_GameObject_SummonLBuff = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_SummonList/m_SummonListPanel/m_Summon1/m_GameObject_SummonButton/m_GameObject_SummonLBuff").gameObject;
		// The buff level label is nested in m_GameObject_SummonLBuff, so hiding that GameObject
		// hides the label too.
		m_Label_LBuffLv = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_SummonList/m_SummonListPanel/m_Summon1/m_GameObject_SummonButton/m_GameObject_SummonLBuff/m_Label_LBuffLv").GetComponent<UILabel>();
											
		m_Sprite_RedPoint = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_SummonList/m_SummonListPanel/m_Summon1/m_GameObject_SummonButton/m_Sprite_RedPoint").GetComponent<UISprite>();
											
		// m_Sprite_DrogBox is a direct child of the list panel, a sibling of m_Summon1, so it is
		// not part of the entry.
		m_Sprite_DrogBox = base.gameObject.transform.FindChild("m_uipos/m_Anchor_Center/GameObject_SummonList/m_SummonListPanel/m_Sprite_DrogBox").GetComponent<UISprite>();
											
		// The background sprites live under the unbound node GameObject_SummonBg, directly under
		// m_uipos and outside every anchor.
		m_Sprite_bg1 = base.gameObject.transform.FindChild("m_uipos/GameObject_SummonBg/m_Sprite_bg1").GetComponent<UISprite>();
											
		m_Sprite_bg4 = base.gameObject.transform.FindChild("m_uipos/GameObject_SummonBg/m_Sprite_bg4").GetComponent<UISprite>();
											
		m_Sprite_Lineb = base.gameObject.transform.FindChild("m_uipos/GameObject_SummonBg/m_Sprite_Lineb").GetComponent<UISprite>();
											
		// Line0 to Line7 and Lineb are separate sibling sprites under GameObject_SummonBg. Each
		// needs its own lookup, because no loop or index builds these paths.
		m_Sprite_Line0 = base.gameObject.transform.FindChild("m_uipos/GameObject_SummonBg/m_Sprite_Line0").GetComponent<UISprite>();
											
		m_Sprite_Line1 = base.gameObject.transform.FindChild("m_uipos/GameObject_SummonBg/m_Sprite_Line1").GetComponent<UISprite>();
											
		m_Sprite_Line2 = base.gameObject.transform.FindChild("m_uipos/GameObject_SummonBg/m_Sprite_Line2").GetComponent<UISprite>();
											
		m_Sprite_Line3 = base.gameObject.transform.FindChild("m_uipos/GameObject_SummonBg/m_Sprite_Line3").GetComponent<UISprite>();
											
		m_Sprite_Line4 = base.gameObject.transform.FindChild("m_uipos/GameObject_SummonBg/m_Sprite_Line4").GetComponent<UISprite>();
											
		m_Sprite_Line5 = base.gameObject.transform.FindChild("m_uipos/GameObject_SummonBg/m_Sprite_Line5").GetComponent<UISprite>();
											
		m_Sprite_Line6 = base.gameObject.transform.FindChild("m_uipos/GameObject_SummonBg/m_Sprite_Line6").GetComponent<UISprite>();
											
		// This is the last lookup. Reaching the end of the method without an exception means every
		// field in the class was assigned in this call.
		m_Sprite_Line7 = base.gameObject.transform.FindChild("m_uipos/GameObject_SummonBg/m_Sprite_Line7").GetComponent<UISprite>();
											
	}
}

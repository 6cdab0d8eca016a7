/*
 * Binds a UIScriptInfo view to its prefab by looking up fifty named descendants of the root
 * transform and caching them in public fields. InitView is the only method: it runs one lookup per
 * field, in declaration order, and stores either the found GameObject or its UISprite or UILabel
 * component. Every path begins at m_uipos, so that node must be a direct child of the root. Within
 * this class the fields are written only by InitView, so they stay null until it has run unless
 * other code assigns them.
 */
using UnityEngine;
public class UI_ActSpringHuntingUI : UIScriptInfo {
	/// <summary>
	/// Top of every lookup path below; all other nodes in this view are found beneath it.
	/// </summary>
	public GameObject m_uipos;
	public GameObject m_GameObject_Top;
	public GameObject m_Button_close;
	public UISprite m_Sprite_TopBG;
	public GameObject m_Button_Help;
	public UILabel m_Label_Title;
	public UISprite m_Sprite_bg;
	public UISprite m_Sprite_bg2;
	public UISprite m_Sprite_RaiseBG;
	public UISprite m_Sprite_bgblack;
	public UILabel m_Label_CurStepNum;
	public GameObject m_Button_Sweep;
	public UILabel m_Label_Sweep;
	public GameObject m_Button_Reward;
	public GameObject m_RewardItemPos;
	public UILabel m_Label_Reward;
	public GameObject m_Button_Shop;
	public UISprite m_Sprite_AcShopRedPoint;
	public GameObject m_Button_RankView;
	public UISprite m_RoadMap;
	public GameObject m_GameObject_SweepListPanel;
	public GameObject m_GameObject_SweepList;
	public GameObject m_GameObject_ItemRewardPos;
	public UILabel m_Label_GoldReward;
	public UILabel m_Label_text1;
	public UILabel m_Label_PowerCrystalReward;
	public UILabel m_Label_SweepRound;
	public UILabel m_Label_text2;
	public UILabel m_Label_text3;
	/// <summary>
	/// Held as a UISprite while the six m_PlayerNode fields beside it are plain GameObjects, so its
	/// node must carry a UISprite for this field to be non-null.
	/// </summary>
	public UISprite m_PlayerPos;
	/// <summary>
	/// Player nodes are numbered 0 to 5 and monster positions 1 to 3; they are separate fields, not
	/// an array, so code that walks them must name each one.
	/// </summary>
	public GameObject m_PlayerNode0;
	public GameObject m_PlayerNode1;
	public GameObject m_PlayerNode2;
	public GameObject m_PlayerNode3;
	public GameObject m_PlayerNode4;
	public GameObject m_PlayerNode5;
	public GameObject m_MonsterPos1;
	public GameObject m_MonsterPos2;
	public GameObject m_MonsterPos3;
	public GameObject m_ChestPos;
	public GameObject m_ClickEffPos;
	public GameObject m_ClickEffOffset;
	public GameObject m_ChestClickEffPos;
	public GameObject m_ChestClickEffOffset;
	public GameObject m_Button_Battle;
	public GameObject m_Button_Chest;
	public UISprite m_Sprite_MapChangeCurtain;
	public GameObject m_Button_Reset;
	public GameObject m_SpringEnd;
	public UILabel m_Label_DoubleMarkDec;
	/// <summary>
	/// Fills every field from fixed child paths; it must run before any field is read, and running
	/// it again simply reassigns each reference from the current hierarchy.
	/// </summary>
	public override void InitView(){
		// With no root object there is nothing to search, so the method exits and leaves all
		// fields as they were.
		if(null == gameObject)
			return;
		// FindChild treats each slash-separated segment as the name of a direct child, starting
		// from the root transform; if any segment is renamed or moved it returns null and the
		// following .gameObject access throws, so InitView stops there and every later field stays
		// unset.
		m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
		m_GameObject_Top = gameObject.transform.FindChild("m_uipos/m_GameObject_Top").gameObject;
		m_Button_close = gameObject.transform.FindChild("m_uipos/m_GameObject_Top/m_Button_close").gameObject;
		// GetComponent gives null rather than throwing when the node exists without a UISprite, so
		// a wrong component type shows up only when the field is used.
		m_Sprite_TopBG = gameObject.transform.FindChild("m_uipos/m_GameObject_Top/m_Sprite_TopBG").GetComponent<UISprite>();
		m_Button_Help = gameObject.transform.FindChild("m_uipos/m_GameObject_Top/m_Button_Help").gameObject;
		m_Label_Title = gameObject.transform.FindChild("m_uipos/m_GameObject_Top/m_Label_Title").GetComponent<UILabel>();
		// Intermediate nodes such as GameObject_BG and BGFrontPanel are not cached but are still
		// part of the path, so renaming them breaks these lookups too.
		m_Sprite_bg = gameObject.transform.FindChild("m_uipos/GameObject_BG/BGFrontPanel/m_Sprite_bg").GetComponent<UISprite>();
		m_Sprite_bg2 = gameObject.transform.FindChild("m_uipos/GameObject_BG/BGFrontPanel/m_Sprite_bg2").GetComponent<UISprite>();
		m_Sprite_RaiseBG = gameObject.transform.FindChild("m_uipos/GameObject_BG/BGBackPanel/m_Sprite_RaiseBG").GetComponent<UISprite>();
		m_Sprite_bgblack = gameObject.transform.FindChild("m_uipos/GameObject_BG/m_Sprite_bgblack").GetComponent<UISprite>();
		m_Label_CurStepNum = gameObject.transform.FindChild("m_uipos/CurStep/m_Label_CurStepNum").GetComponent<UILabel>();
		m_Button_Sweep = gameObject.transform.FindChild("m_uipos/m_Button_Sweep").gameObject;
		m_Label_Sweep = gameObject.transform.FindChild("m_uipos/m_Button_Sweep/m_Label_Sweep").GetComponent<UILabel>();
		m_Button_Reward = gameObject.transform.FindChild("m_uipos/m_Button_Reward").gameObject;
		// This node sits under m_Button_Reward, so it follows that button's transform and active
		// state.
		m_RewardItemPos = gameObject.transform.FindChild("m_uipos/m_Button_Reward/m_RewardItemPos").gameObject;
		m_Label_Reward = gameObject.transform.FindChild("m_uipos/m_Button_Reward/m_Label_Reward").GetComponent<UILabel>();
		m_Button_Shop = gameObject.transform.FindChild("m_uipos/m_Button_Shop").gameObject;
		m_Sprite_AcShopRedPoint = gameObject.transform.FindChild("m_uipos/m_Button_Shop/m_Sprite_AcShopRedPoint").GetComponent<UISprite>();
		m_Button_RankView = gameObject.transform.FindChild("m_uipos/m_Button_RankView").gameObject;
		m_RoadMap = gameObject.transform.FindChild("m_uipos/m_RoadMap").GetComponent<UISprite>();
		// The sweep list and its labels are nested under SpringSweep/Sweepuipos; only the panel
		// and its contents are cached, not SpringSweep or Sweepuipos themselves.
		m_GameObject_SweepListPanel = gameObject.transform.FindChild("m_uipos/SpringSweep/Sweepuipos/m_GameObject_SweepListPanel").gameObject;
		m_GameObject_SweepList = gameObject.transform.FindChild("m_uipos/SpringSweep/Sweepuipos/m_GameObject_SweepListPanel/m_GameObject_SweepList").gameObject;
		m_GameObject_ItemRewardPos = gameObject.transform.FindChild("m_uipos/SpringSweep/Sweepuipos/m_GameObject_SweepListPanel/m_GameObject_SweepList/m_GameObject_ItemRewardPos").gameObject;
		m_Label_GoldReward = gameObject.transform.FindChild("m_uipos/SpringSweep/Sweepuipos/m_GameObject_SweepListPanel/m_GameObject_SweepList/m_Label_GoldReward").GetComponent<UILabel>();
		m_Label_text1 = gameObject.transform.FindChild("m_uipos/SpringSweep/Sweepuipos/m_GameObject_SweepListPanel/m_GameObject_SweepList/m_Label_text1").GetComponent<UILabel>();
		m_Label_PowerCrystalReward = gameObject.transform.FindChild("m_uipos/SpringSweep/Sweepuipos/m_GameObject_SweepListPanel/m_GameObject_SweepList/m_Label_PowerCrystalReward").GetComponent<UILabel>();
		m_Label_SweepRound = gameObject.transform.FindChild("m_uipos/SpringSweep/Sweepuipos/m_GameObject_SweepListPanel/m_GameObject_SweepList/m_Label_SweepRound").GetComponent<UILabel>();
		m_Label_text2 = gameObject.transform.FindChild("m_uipos/SpringSweep/Sweepuipos/m_GameObject_SweepListPanel/m_GameObject_SweepList/m_Label_text2").GetComponent<UILabel>();
		m_Label_text3 = gameObject.transform.FindChild("m_uipos/SpringSweep/Sweepuipos/m_GameObject_SweepListPanel/m_GameObject_SweepList/m_Label_text3").GetComponent<UILabel>();
		m_PlayerPos = gameObject.transform.FindChild("m_uipos/AllPoint/m_PlayerPos").GetComponent<UISprite>();
		m_PlayerNode0 = gameObject.transform.FindChild("m_uipos/AllPoint/m_PlayerNode0").gameObject;
		m_PlayerNode1 = gameObject.transform.FindChild("m_uipos/AllPoint/m_PlayerNode1").gameObject;
		m_PlayerNode2 = gameObject.transform.FindChild("m_uipos/AllPoint/m_PlayerNode2").gameObject;
		m_PlayerNode3 = gameObject.transform.FindChild("m_uipos/AllPoint/m_PlayerNode3").gameObject;
		m_PlayerNode4 = gameObject.transform.FindChild("m_uipos/AllPoint/m_PlayerNode4").gameObject;
		m_PlayerNode5 = gameObject.transform.FindChild("m_uipos/AllPoint/m_PlayerNode5").gameObject;
		m_MonsterPos1 = gameObject.transform.FindChild("m_uipos/AllPoint/m_MonsterPos1").gameObject;
		m_MonsterPos2 = gameObject.transform.FindChild("m_uipos/AllPoint/m_MonsterPos2").gameObject;
		m_MonsterPos3 = gameObject.transform.FindChild("m_uipos/AllPoint/m_MonsterPos3").gameObject;
		m_ChestPos = gameObject.transform.FindChild("m_uipos/AllPoint/m_ChestPos").gameObject;
		m_ClickEffPos = gameObject.transform.FindChild("m_uipos/AllPoint/m_ClickEffPos").gameObject;
		// Each click-effect offset node is a child of its position node, so its transform is local
		// to that parent: moving m_ClickEffPos also moves m_ClickEffOffset.
		m_ClickEffOffset = gameObject.transform.FindChild("m_uipos/AllPoint/m_ClickEffPos/m_ClickEffOffset").gameObject;
		m_ChestClickEffPos = gameObject.transform.FindChild("m_uipos/AllPoint/m_ChestClickEffPos").gameObject;
		m_ChestClickEffOffset = gameObject.transform.FindChild("m_uipos/AllPoint/m_ChestClickEffPos/m_ChestClickEffOffset").gameObject;
		m_Button_Battle = gameObject.transform.FindChild("m_uipos/AllPoint/m_Button_Battle").gameObject;
		m_Button_Chest = gameObject.transform.FindChild("m_uipos/AllPoint/m_Button_Chest").gameObject;
		// The remaining nodes hang directly off m_uipos, outside AllPoint.
		m_Sprite_MapChangeCurtain = gameObject.transform.FindChild("m_uipos/m_Sprite_MapChangeCurtain").GetComponent<UISprite>();
		m_Button_Reset = gameObject.transform.FindChild("m_uipos/m_Button_Reset").gameObject;
		m_SpringEnd = gameObject.transform.FindChild("m_uipos/m_SpringEnd").gameObject;
		m_Label_DoubleMarkDec = gameObject.transform.FindChild("m_uipos/m_Label_DoubleMarkDec").GetComponent<UILabel>();
	}
}

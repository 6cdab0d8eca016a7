/*
 * Binds the widgets of a union PvP ranking panel to public fields so that other code can fill them
 * in and show or hide them. The class derives from UIScriptInfo and overrides InitView. InitView
 * walks the panel's transform hierarchy by slash-separated paths and stores each node it finds,
 * either as a GameObject or as its UILabel or UISprite component. These fields are the only state.
 * They stay null, or keep any inspector-assigned value, until InitView has run on an existing
 * gameObject, so code that reads them depends on that call coming first and on the prefab keeping
 * these exact child names.
 */
using UnityEngine;

public class UI_UnionPvPRankUI : UIScriptInfo
{

	/// <summary>
	/// Root container of the panel. Every path in InitView except the eight button lookups at the
	/// end starts with this node's name, so renaming it in the prefab breaks nearly every lookup.
	/// </summary>
	public GameObject m_uipos;
	/// <summary>
	/// Group whose six direct children are the labels declared next; InitView resolves each of them
	/// as a child of this node.
	/// </summary>
	public GameObject m_GameObject_MyUnion;
	public UILabel m_Label_UnionScoreNum;
	public UILabel m_Label_MuDec3;
	public UILabel m_Label_UrDec1;
	public UILabel m_Label_LastRankTime;
	public UILabel m_Label_UrDec2;
	public UILabel m_Label_UrDec11;
	public GameObject m_Button_Close;
	public UISprite m_Sprite_bg1;
	public UISprite m_Sprite_bg2;
	public UISprite m_Sprite_bg4;
	public UISprite m_Sprite_title;
	public UISprite m_Sprite_bgblack;
	/// <summary>
	/// Three nested containers. m_GameObject_UnionRank sits inside this node and m_UnionRank sits
	/// inside that, and the ten widgets after them are all resolved from m_UnionRank.
	/// </summary>
	public GameObject m_GameObject_UnionRankMain;
	public GameObject m_GameObject_UnionRank;
	public GameObject m_UnionRank;
	public UILabel m_Label_UnionName;
	public UILabel m_Label_UnionLvNum;
	public UILabel m_Label_UnionRankNum2;
	public UILabel m_Label_UnionScore;
	/// <summary>
	/// These two sprites sit under an intermediate node named UnionIcon, which has no field of its
	/// own and appears only inside their paths.
	/// </summary>
	public UISprite m_Sprite_UnionIcon;
	public UISprite m_Sprite_UnionFrame;
	public UILabel m_Label_UnionLeader;
	public UILabel m_Label_UnionLeaderName;
	public UILabel m_Label_UnionRankNum;
	public UILabel m_Label_UnionRankNum1;
	/// <summary>
	/// Mirrors the union rank block above with person-named nodes: three container levels, then an
	/// icon group UnionPersonIcon that likewise has no field. It has no counterpart to
	/// m_Label_UnionLeader, so it resolves nine widgets against the other block's ten.
	/// </summary>
	public GameObject m_GameObject_UnionPersonRankMain;
	public GameObject m_GameObject_UnionPersonRank;
	public GameObject m_UnionPersonRank;
	public UILabel m_Label_UnionPersonName;
	public UILabel m_Label_UnionPersonLvNum;
	public UILabel m_Label_UnionPersonRankNum2;
	public UILabel m_Label_UnionPersonScore;
	public UISprite m_Sprite_UnionPersonIcon;
	public UISprite m_Sprite_UnionPersonFrame;
	public UILabel m_Label_UnionPersonLeaderName;
	public UILabel m_Label_UnionPersonRankNum;
	public UILabel m_Label_UnionPersonRankNum1;
	/// <summary>
	/// Group of six labels that parallel those under m_GameObject_MyUnion; the suffixed names keep
	/// the two sets distinct.
	/// </summary>
	public GameObject m_GameObject_Myself;
	public UILabel m_Label_UnionMyselfScoreNum;
	public UILabel m_Label_MYMuDec3;
	public UILabel m_Label_UrDec3;
	public UILabel m_Label_UrDec4;
	public UILabel m_Label_LastRankTime1;
	public UILabel m_Label_UrDec31;
	/// <summary>
	/// Reward area nested four levels deep: Pos, Reward, RewardView, then Pos1. The three number
	/// labels that follow are siblings of Pos1 inside RewardView, not children of it.
	/// </summary>
	public GameObject m_GameObject_UnionRankMainRewardPos;
	public GameObject m_GameObject_UnionRankMainReward;
	public GameObject m_GameObject_UnionRankMainRewardView;
	public GameObject m_GameObject_UnionRankMainRewardPos1;
	public UILabel m_Label_UnionRankMainRewardNum1;
	public UILabel m_Label_UnionRankMainRewardNum;
	public UILabel m_Label_UnionRankMainRewardNum2;
	/// <summary>
	/// Same four-level nesting as the union reward area, but InitView resolves no labels under it.
	/// </summary>
	public GameObject m_GameObject_UnionPersonRankMainRewardPos;
	public GameObject m_GameObject_UnionPersonRankMainReward;
	public GameObject m_GameObject_UnionPersonRankMainRewardView;
	public GameObject m_GameObject_UnionPersonRankMainRewardPos1;
	public UILabel m_Label_ChagneRankingReward2Text;
	public UILabel m_Label_ChagneRankingRewardText;
	/// <summary>
	/// These four buttons and their labels are looked up from the panel root, outside m_uipos, so
	/// moving them under m_uipos in the prefab would make their lookups fail.
	/// </summary>
	public GameObject m_Button_ChagneRanking2;
	public UILabel m_Label_ChagneRanking2;
	public GameObject m_Button_ChagneRanking;
	public UILabel m_Label_ChagneRanking;
	public GameObject m_Button_ChagneRankingReward;
	public UILabel m_Label_ChagneRankingReward;
	public GameObject m_Button_ChagneRanking2Reward;
	public UILabel m_Label_ChagneRanking2Reward;
	/// <summary>
	/// Resolves every field by a path relative to this gameObject, with '/' separating levels. For
	/// example, 'm_uipos/bgpos/m_Sprite_bg1' finds child m_uipos, then its child bgpos, then
	/// m_Sprite_bg1 under that.
	/// </summary>
	public override void InitView ()
	{
				// With no gameObject there is nothing to search, so the method returns and leaves
				// every field as it was.
				if (gameObject == null)
						return;
				// Each assignment overwrites any reference set in the inspector. If a path is
				// missing, FindChild yields null and the following .gameObject or GetComponent
				// access throws, which stops the method and leaves every later field unassigned.
				m_uipos = gameObject.transform.FindChild ("m_uipos").gameObject;
		m_GameObject_MyUnion = gameObject.transform.FindChild ("m_uipos/m_GameObject_MyUnion").gameObject;
		// When the node exists but lacks a UILabel, GetComponent returns null instead of throwing,
		// so that kind of mismatch only shows up when the field is used.
		m_Label_UnionScoreNum = gameObject.transform.FindChild ("m_uipos/m_GameObject_MyUnion/m_Label_UnionScoreNum").GetComponent<UILabel> ();
		m_Label_MuDec3 = gameObject.transform.FindChild ("m_uipos/m_GameObject_MyUnion/m_Label_MuDec3").GetComponent<UILabel> ();
		m_Label_UrDec1 = gameObject.transform.FindChild ("m_uipos/m_GameObject_MyUnion/m_Label_UrDec1").GetComponent<UILabel> ();
		m_Label_LastRankTime = gameObject.transform.FindChild ("m_uipos/m_GameObject_MyUnion/m_Label_LastRankTime").GetComponent<UILabel> ();
		m_Label_UrDec2 = gameObject.transform.FindChild ("m_uipos/m_GameObject_MyUnion/m_Label_UrDec2").GetComponent<UILabel> ();
		m_Label_UrDec11 = gameObject.transform.FindChild ("m_uipos/m_GameObject_MyUnion/m_Label_UrDec11").GetComponent<UILabel> ();
		// The close button is stored as a plain GameObject, and no click handler is attached here.
		m_Button_Close = gameObject.transform.FindChild ("m_uipos/m_Button_Close").gameObject;
		// bgpos is only a path segment with no field; the five background and title sprites are
		// its children.
		m_Sprite_bg1 = gameObject.transform.FindChild ("m_uipos/bgpos/m_Sprite_bg1").GetComponent<UISprite> ();
		m_Sprite_bg2 = gameObject.transform.FindChild ("m_uipos/bgpos/m_Sprite_bg2").GetComponent<UISprite> ();
		m_Sprite_bg4 = gameObject.transform.FindChild ("m_uipos/bgpos/m_Sprite_bg4").GetComponent<UISprite> ();
		m_Sprite_title = gameObject.transform.FindChild ("m_uipos/bgpos/m_Sprite_title").GetComponent<UISprite> ();
		m_Sprite_bgblack = gameObject.transform.FindChild ("m_uipos/bgpos/m_Sprite_bgblack").GetComponent<UISprite> ();
		m_GameObject_UnionRankMain = gameObject.transform.FindChild ("m_uipos/m_GameObject_UnionRankMain").gameObject;
		m_GameObject_UnionRank = gameObject.transform.FindChild ("m_uipos/m_GameObject_UnionRankMain/m_GameObject_UnionRank").gameObject;
		m_UnionRank = gameObject.transform.FindChild ("m_uipos/m_GameObject_UnionRankMain/m_GameObject_UnionRank/m_UnionRank").gameObject;
		m_Label_UnionName = gameObject.transform.FindChild ("m_uipos/m_GameObject_UnionRankMain/m_GameObject_UnionRank/m_UnionRank/m_Label_UnionName").GetComponent<UILabel> ();
		m_Label_UnionLvNum = gameObject.transform.FindChild ("m_uipos/m_GameObject_UnionRankMain/m_GameObject_UnionRank/m_UnionRank/m_Label_UnionLvNum").GetComponent<UILabel> ();
		m_Label_UnionRankNum2 = gameObject.transform.FindChild ("m_uipos/m_GameObject_UnionRankMain/m_GameObject_UnionRank/m_UnionRank/m_Label_UnionRankNum2").GetComponent<UILabel> ();
		m_Label_UnionScore = gameObject.transform.FindChild ("m_uipos/m_GameObject_UnionRankMain/m_GameObject_UnionRank/m_UnionRank/m_Label_UnionScore").GetComponent<UILabel> ();
		// Both icon lookups require the unstored UnionIcon node to exist between m_UnionRank and
		// the sprite.
		m_Sprite_UnionIcon = gameObject.transform.FindChild ("m_uipos/m_GameObject_UnionRankMain/m_GameObject_UnionRank/m_UnionRank/UnionIcon/m_Sprite_UnionIcon").GetComponent<UISprite> ();
		m_Sprite_UnionFrame = gameObject.transform.FindChild ("m_uipos/m_GameObject_UnionRankMain/m_GameObject_UnionRank/m_UnionRank/UnionIcon/m_Sprite_UnionFrame").GetComponent<UISprite> ();
		m_Label_UnionLeader = gameObject.transform.FindChild ("m_uipos/m_GameObject_UnionRankMain/m_GameObject_UnionRank/m_UnionRank/m_Label_UnionLeader").GetComponent<UILabel> ();
		m_Label_UnionLeaderName = gameObject.transform.FindChild ("m_uipos/m_GameObject_UnionRankMain/m_GameObject_UnionRank/m_UnionRank/m_Label_UnionLeaderName").GetComponent<UILabel> ();
		m_Label_UnionRankNum = gameObject.transform.FindChild ("m_uipos/m_GameObject_UnionRankMain/m_GameObject_UnionRank/m_UnionRank/m_Label_UnionRankNum").GetComponent<UILabel> ();
		m_Label_UnionRankNum1 = gameObject.transform.FindChild ("m_uipos/m_GameObject_UnionRankMain/m_GameObject_UnionRank/m_UnionRank/m_Label_UnionRankNum1").GetComponent<UILabel> ();
		// Lookups run in declaration order. A missing node from here on leaves the person, myself,
		// reward and button fields null while the union fields above stay set.
		m_GameObject_UnionPersonRankMain = gameObject.transform.FindChild ("m_uipos/m_GameObject_UnionPersonRankMain").gameObject;
		m_GameObject_UnionPersonRank = gameObject.transform.FindChild ("m_uipos/m_GameObject_UnionPersonRankMain/m_GameObject_UnionPersonRank").gameObject;
		m_UnionPersonRank = gameObject.transform.FindChild ("m_uipos/m_GameObject_UnionPersonRankMain/m_GameObject_UnionPersonRank/m_UnionPersonRank").gameObject;
		m_Label_UnionPersonName = gameObject.transform.FindChild ("m_uipos/m_GameObject_UnionPersonRankMain/m_GameObject_UnionPersonRank/m_UnionPersonRank/m_Label_UnionPersonName").GetComponent<UILabel> ();
		m_Label_UnionPersonLvNum = gameObject.transform.FindChild ("m_uipos/m_GameObject_UnionPersonRankMain/m_GameObject_UnionPersonRank/m_UnionPersonRank/m_Label_UnionPersonLvNum").GetComponent<UILabel> ();
		m_Label_UnionPersonRankNum2 = gameObject.transform.FindChild ("m_uipos/m_GameObject_UnionPersonRankMain/m_GameObject_UnionPersonRank/m_UnionPersonRank/m_Label_UnionPersonRankNum2").GetComponent<UILabel> ();
		m_Label_UnionPersonScore = gameObject.transform.FindChild ("m_uipos/m_GameObject_UnionPersonRankMain/m_GameObject_UnionPersonRank/m_UnionPersonRank/m_Label_UnionPersonScore").GetComponent<UILabel> ();
		m_Sprite_UnionPersonIcon = gameObject.transform.FindChild ("m_uipos/m_GameObject_UnionPersonRankMain/m_GameObject_UnionPersonRank/m_UnionPersonRank/UnionPersonIcon/m_Sprite_UnionPersonIcon").GetComponent<UISprite> ();
		m_Sprite_UnionPersonFrame = gameObject.transform.FindChild ("m_uipos/m_GameObject_UnionPersonRankMain/m_GameObject_UnionPersonRank/m_UnionPersonRank/UnionPersonIcon/m_Sprite_UnionPersonFrame").GetComponent<UISprite> ();
		m_Label_UnionPersonLeaderName = gameObject.transform.FindChild ("m_uipos/m_GameObject_UnionPersonRankMain/m_GameObject_UnionPersonRank/m_UnionPersonRank/m_Label_UnionPersonLeaderName").GetComponent<UILabel> ();
		m_Label_UnionPersonRankNum = gameObject.transform.FindChild ("m_uipos/m_GameObject_UnionPersonRankMain/m_GameObject_UnionPersonRank/m_UnionPersonRank/m_Label_UnionPersonRankNum").GetComponent<UILabel> ();
		m_Label_UnionPersonRankNum1 = gameObject.transform.FindChild ("m_uipos/m_GameObject_UnionPersonRankMain/m_GameObject_UnionPersonRank/m_UnionPersonRank/m_Label_UnionPersonRankNum1").GetComponent<UILabel> ();
		m_GameObject_Myself = gameObject.transform.FindChild ("m_uipos/m_GameObject_Myself").gameObject;
		m_Label_UnionMyselfScoreNum = gameObject.transform.FindChild ("m_uipos/m_GameObject_Myself/m_Label_UnionMyselfScoreNum").GetComponent<UILabel> ();
		m_Label_MYMuDec3 = gameObject.transform.FindChild ("m_uipos/m_GameObject_Myself/m_Label_MYMuDec3").GetComponent<UILabel> ();
		m_Label_UrDec3 = gameObject.transform.FindChild ("m_uipos/m_GameObject_Myself/m_Label_UrDec3").GetComponent<UILabel> ();
		m_Label_UrDec4 = gameObject.transform.FindChild ("m_uipos/m_GameObject_Myself/m_Label_UrDec4").GetComponent<UILabel> ();
		m_Label_LastRankTime1 = gameObject.transform.FindChild ("m_uipos/m_GameObject_Myself/m_Label_LastRankTime1").GetComponent<UILabel> ();
		m_Label_UrDec31 = gameObject.transform.FindChild ("m_uipos/m_GameObject_Myself/m_Label_UrDec31").GetComponent<UILabel> ();
		m_GameObject_UnionRankMainRewardPos = gameObject.transform.FindChild ("m_uipos/m_GameObject_UnionRankMainRewardPos").gameObject;
		m_GameObject_UnionRankMainReward = gameObject.transform.FindChild ("m_uipos/m_GameObject_UnionRankMainRewardPos/m_GameObject_UnionRankMainReward").gameObject;
		m_GameObject_UnionRankMainRewardView = gameObject.transform.FindChild ("m_uipos/m_GameObject_UnionRankMainRewardPos/m_GameObject_UnionRankMainReward/m_GameObject_UnionRankMainRewardView").gameObject;
		// Pos1 is kept as a GameObject, and the three reward labels below share its parent
		// RewardView.
		m_GameObject_UnionRankMainRewardPos1 = gameObject.transform.FindChild ("m_uipos/m_GameObject_UnionRankMainRewardPos/m_GameObject_UnionRankMainReward/m_GameObject_UnionRankMainRewardView/m_GameObject_UnionRankMainRewardPos1").gameObject;
		m_Label_UnionRankMainRewardNum1 = gameObject.transform.FindChild ("m_uipos/m_GameObject_UnionRankMainRewardPos/m_GameObject_UnionRankMainReward/m_GameObject_UnionRankMainRewardView/m_Label_UnionRankMainRewardNum1").GetComponent<UILabel> ();
		m_Label_UnionRankMainRewardNum = gameObject.transform.FindChild ("m_uipos/m_GameObject_UnionRankMainRewardPos/m_GameObject_UnionRankMainReward/m_GameObject_UnionRankMainRewardView/m_Label_UnionRankMainRewardNum").GetComponent<UILabel> ();
		m_Label_UnionRankMainRewardNum2 = gameObject.transform.FindChild ("m_uipos/m_GameObject_UnionRankMainRewardPos/m_GameObject_UnionRankMainReward/m_GameObject_UnionRankMainRewardView/m_Label_UnionRankMainRewardNum2").GetComponent<UILabel> ();
		m_GameObject_UnionPersonRankMainRewardPos = gameObject.transform.FindChild ("m_uipos/m_GameObject_UnionPersonRankMainRewardPos").gameObject;
		m_GameObject_UnionPersonRankMainReward = gameObject.transform.FindChild ("m_uipos/m_GameObject_UnionPersonRankMainRewardPos/m_GameObject_UnionPersonRankMainReward").gameObject;
		m_GameObject_UnionPersonRankMainRewardView = gameObject.transform.FindChild ("m_uipos/m_GameObject_UnionPersonRankMainRewardPos/m_GameObject_UnionPersonRankMainReward/m_GameObject_UnionPersonRankMainRewardView").gameObject;
		m_GameObject_UnionPersonRankMainRewardPos1 = gameObject.transform.FindChild ("m_uipos/m_GameObject_UnionPersonRankMainRewardPos/m_GameObject_UnionPersonRankMainReward/m_GameObject_UnionPersonRankMainRewardView/m_GameObject_UnionPersonRankMainRewardPos1").gameObject;
		// These two text labels are direct children of m_uipos, unlike the reward numbers nested
		// inside the reward view.
		m_Label_ChagneRankingReward2Text = gameObject.transform.FindChild ("m_uipos/m_Label_ChagneRankingReward2Text").GetComponent<UILabel> ();
		m_Label_ChagneRankingRewardText = gameObject.transform.FindChild ("m_uipos/m_Label_ChagneRankingRewardText").GetComponent<UILabel> ();
		// From here on, paths start at the root, matching where the button fields sit; each label
		// is found under its own button.
		m_Button_ChagneRanking2 = gameObject.transform.FindChild ("m_Button_ChagneRanking2").gameObject;
		m_Label_ChagneRanking2 = gameObject.transform.FindChild ("m_Button_ChagneRanking2/m_Label_ChagneRanking2").GetComponent<UILabel> ();
		m_Button_ChagneRanking = gameObject.transform.FindChild ("m_Button_ChagneRanking").gameObject;
		m_Label_ChagneRanking = gameObject.transform.FindChild ("m_Button_ChagneRanking/m_Label_ChagneRanking").GetComponent<UILabel> ();
		m_Button_ChagneRankingReward = gameObject.transform.FindChild ("m_Button_ChagneRankingReward").gameObject;
		m_Label_ChagneRankingReward = gameObject.transform.FindChild ("m_Button_ChagneRankingReward/m_Label_ChagneRankingReward").GetComponent<UILabel> ();
		m_Button_ChagneRanking2Reward = gameObject.transform.FindChild ("m_Button_ChagneRanking2Reward").gameObject;
		m_Label_ChagneRanking2Reward = gameObject.transform.FindChild ("m_Button_ChagneRanking2Reward/m_Label_ChagneRanking2Reward").GetComponent<UILabel> ();
	}
	
}

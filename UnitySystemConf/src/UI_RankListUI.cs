/*
 * Binds the rank list screen's prefab hierarchy to typed fields so that other code can reach its
 * widgets directly. InitView walks down by child name from this component's GameObject, starting
 * at m_uipos. It then resolves the title bar, the player's own rank block, the scrolling panel
 * with one player row, the rank-type buttons, and the union and union war lists with one entry
 * each. Labels and sprites are fetched as UILabel and UISprite components, and other nodes as
 * plain GameObjects. Lookups run top-down, so every field used as a search root must be assigned
 * before the lines that search under it.
 */
using UnityEngine;

public class UI_RankListUI : UIScriptInfo
{
	/// <summary>
	/// Root of every lookup in InitView; all other fields are found beneath it, either directly or
	/// through an intermediate node.
	/// </summary>
	public GameObject m_uipos;
	public GameObject m_TopTitle;
	public GameObject m_Button_close;
	public UISprite m_Sprite_TopBG;
	public UILabel m_Label_Title;
	public UISprite m_Sprite_BG;
	public GameObject m_RankView;
	public UILabel m_Label_TodayRank;
	public UISprite m_MyRankHeadPos;
	public UILabel m_Label_MyRankName;
	public UILabel m_Label_MyUnionName;
	public GameObject m_GameObject_MyPower;
	public UILabel m_Label_MyPowerBg;
	public GameObject m_GameObject_MyPlayerPoint;
	public UILabel m_Label_MyPointNum;
	public GameObject m_GameObject_MyStar;
	public UILabel m_Label_MyStarNum;
	public GameObject m_GameObject_MyLord;
	public UILabel m_Label_MyLordName;
	public UILabel m_Label_MyLordNum;
	public UISprite m_Sprite_MyLord;
	public GameObject m_GameObject_MyTotalPower;
	public UILabel m_Label_MyTotalPowerBg;
	public GameObject m_GameObject_MySpringHunt;
	public UILabel m_Label_MySpringHuntNum;
	public GameObject m_GameObject_MyrMercenary;
	public UILabel m_Label_MyMercenaryNum;
	public GameObject m_Panel;
	public GameObject m_RankPos;
	public GameObject m_UI_PvPRankInfo;
	public GameObject m_GameObject_PlayerPower;
	public UISprite m_Sprite_PlayerLord;
	public UISprite m_Sprite_bg1;
	public GameObject m_PlayerIcon;
	public UISprite m_Sprite_NoPlayerIcon;
	public UILabel m_Label_PlayerName;
	public UILabel m_Label_RankNum;
	public UISprite m_Sprite_bg2;
	public UISprite m_Sprite_bg4;
	public UILabel m_Label_PlayerUnionName;
	public GameObject m_ScrollBar;
	public GameObject m_Button_Union;
	public GameObject m_Button_UnionWar;
	public GameObject m_Button_TotalPower;
	public GameObject m_Button_PVPRank3;
	public GameObject m_Button_PVPRank1;
	public GameObject m_Button_Lord;
	public GameObject m_Button_PVPRank2;
	public GameObject m_Button_BossTower;
	public GameObject m_Button_Star;
	public UISprite m_Sprite_bgblack;
	public GameObject m_UnionList;
	public GameObject m_UnionRankInfo;
	public UILabel m_Label_UnionName;
	public UILabel m_Label_UnionLvNum;
	public UILabel m_Label_UnionRankNum;
	public UILabel m_Label_UnionLeader;
	public UILabel m_Label_UnionLeaderName;
	public UISprite m_Sprite_UnionIcon;
	public UISprite m_Sprite_UnionFrame;
	public GameObject m_UnionWarList;
	public GameObject m_UnionWarInfo;
	public UILabel m_Label_UnionNameW;
	public UILabel m_Label_UnionWarRankNum;
	public UILabel m_Label_UnionLeaderNameW;
	public UILabel m_Label_UnionLeaderW;
	public UISprite m_Sprite_UnionIconW;
	public UISprite m_Sprite_UnionFrameW;
	public UILabel m_Label_WarNum1;
	public UILabel m_Label_WarNum2;
	public UILabel m_Label_WarNum3;
	public UILabel m_Label_WarNum4;
	/// <summary>
	/// Fills the fields with Transform.FindChild, which matches a direct child by name or, for a
	/// slash path such as "MyRank/m_Label_TodayRank", walks one level per segment. If a node is
	/// missing, FindChild returns null and the following .gameObject or GetComponent call throws
	/// NullReferenceException, which ends the method and leaves every later field at its previous
	/// value. A node that exists but lacks the requested component gives a null field instead of an
	/// error.
	/// </summary>
	public override void InitView()
	{
		// Unity's overloaded == also treats a destroyed object as null, so a torn-down view
		// returns here with all fields unchanged instead of throwing on the first transform
		// access.
		if(gameObject == null)
		{
			return;
		}
		// Must run first, because every remaining line searches under m_uipos or under a node
		// found beneath it.
		m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
		m_TopTitle = m_uipos.transform.FindChild("m_TopTitle").gameObject;
		// m_TopTitle was assigned on the line above; moving these three lookups ahead of it would
		// search under a stale or null reference.
		m_Button_close = m_TopTitle.transform.FindChild("m_Button_close").gameObject;
		m_Sprite_TopBG = m_TopTitle.transform.FindChild("m_Sprite_TopBG").GetComponent<UISprite>();
		m_Label_Title = m_TopTitle.transform.FindChild("m_Label_Title").GetComponent<UILabel>();
		// BGs is only a path segment and is not kept in a field, so renaming it in the prefab
		// breaks this line alone.
		m_Sprite_BG = m_uipos.transform.FindChild("BGs/m_Sprite_BG").GetComponent<UISprite>();
		m_RankView = m_uipos.transform.FindChild("m_RankView").gameObject;
		// The own-rank entries are reached by path from m_RankView each time rather than through a
		// stored parent, so all of them depend on the node name MyRank staying the same.
		m_Label_TodayRank = m_RankView.transform.FindChild("MyRank/m_Label_TodayRank").GetComponent<UILabel>();
		m_MyRankHeadPos = m_RankView.transform.FindChild("MyRank/m_MyRankHeadPos").GetComponent<UISprite>();
		m_Label_MyRankName = m_RankView.transform.FindChild("MyRank/m_Label_MyRankName").GetComponent<UILabel>();
		m_Label_MyUnionName = m_RankView.transform.FindChild("MyRank/m_Label_MyUnionName").GetComponent<UILabel>();
		m_GameObject_MyPower = m_RankView.transform.FindChild("MyRank/m_GameObject_MyPower").gameObject;
		// Each value label in the own-rank block is searched under its group GameObject, so the
		// group line must come before its label line; the same pairing repeats for each group
		// below.
		m_Label_MyPowerBg = m_GameObject_MyPower.transform.FindChild("m_Label_MyPowerBg").GetComponent<UILabel>();
		m_GameObject_MyPlayerPoint = m_RankView.transform.FindChild("MyRank/m_GameObject_MyPlayerPoint").gameObject;
		m_Label_MyPointNum = m_GameObject_MyPlayerPoint.transform.FindChild("m_Label_MyPointNum").GetComponent<UILabel>();
		m_GameObject_MyStar = m_RankView.transform.FindChild("MyRank/m_GameObject_MyStar").gameObject;
		m_Label_MyStarNum = m_GameObject_MyStar.transform.FindChild("m_Label_MyStarNum").GetComponent<UILabel>();
		// This group contributes three children, two labels and a sprite, where the other own-rank
		// groups contribute one label each.
		m_GameObject_MyLord = m_RankView.transform.FindChild("MyRank/m_GameObject_MyLord").gameObject;
		m_Label_MyLordName = m_GameObject_MyLord.transform.FindChild("m_Label_MyLordName").GetComponent<UILabel>();
		m_Label_MyLordNum = m_GameObject_MyLord.transform.FindChild("m_Label_MyLordNum").GetComponent<UILabel>();
		m_Sprite_MyLord = m_GameObject_MyLord.transform.FindChild("m_Sprite_MyLord").GetComponent<UISprite>();
		m_GameObject_MyTotalPower = m_RankView.transform.FindChild("MyRank/m_GameObject_MyTotalPower").gameObject;
		m_Label_MyTotalPowerBg = m_GameObject_MyTotalPower.transform.FindChild("m_Label_MyTotalPowerBg").GetComponent<UILabel>();
		m_GameObject_MySpringHunt = m_RankView.transform.FindChild("MyRank/m_GameObject_MySpringHunt").gameObject;
		m_Label_MySpringHuntNum = m_GameObject_MySpringHunt.transform.FindChild("m_Label_MySpringHuntNum").GetComponent<UILabel>();
		m_GameObject_MyrMercenary = m_RankView.transform.FindChild("MyRank/m_GameObject_MyrMercenary").gameObject;
		m_Label_MyMercenaryNum = m_GameObject_MyrMercenary.transform.FindChild("m_Label_MyMercenaryNum").GetComponent<UILabel>();
		// m_Panel sits under m_RankView and is the parent of both m_RankPos and the single player
		// row m_UI_PvPRankInfo.
		m_Panel = m_RankView.transform.FindChild("m_Panel").gameObject;
		m_RankPos = m_Panel.transform.FindChild("m_RankPos").gameObject;
		m_UI_PvPRankInfo = m_Panel.transform.FindChild("m_UI_PvPRankInfo").gameObject;
		m_GameObject_PlayerPower = m_UI_PvPRankInfo.transform.FindChild("m_GameObject_PlayerPower").gameObject;
		// GameObject_PlayerLord is only a path segment; the sprite is reached through it without
		// storing the intermediate node.
		m_Sprite_PlayerLord = m_UI_PvPRankInfo.transform.FindChild("GameObject_PlayerLord/m_Sprite_PlayerLord").GetComponent<UISprite>();
		m_Sprite_bg1 = m_UI_PvPRankInfo.transform.FindChild("m_Sprite_bg1").GetComponent<UISprite>();
		m_PlayerIcon = m_UI_PvPRankInfo.transform.FindChild("m_PlayerIcon").gameObject;
		// Searched under m_PlayerIcon rather than under the row, so it needs the line above.
		m_Sprite_NoPlayerIcon = m_PlayerIcon.transform.FindChild("m_Sprite_NoPlayerIcon").GetComponent<UISprite>();
		m_Label_PlayerName = m_UI_PvPRankInfo.transform.FindChild("m_Label_PlayerName").GetComponent<UILabel>();
		m_Label_RankNum = m_UI_PvPRankInfo.transform.FindChild("m_Label_RankNum").GetComponent<UILabel>();
		m_Sprite_bg2 = m_UI_PvPRankInfo.transform.FindChild("m_Sprite_bg2").GetComponent<UISprite>();
		m_Sprite_bg4 = m_UI_PvPRankInfo.transform.FindChild("m_Sprite_bg4").GetComponent<UISprite>();
		m_Label_PlayerUnionName = m_UI_PvPRankInfo.transform.FindChild("m_Label_PlayerUnionName").GetComponent<UILabel>();
		// The search root goes back to m_RankView here: the scroll bar is a sibling of m_Panel,
		// not a child of it.
		m_ScrollBar = m_RankView.transform.FindChild("m_ScrollBar").gameObject;
		// All nine type buttons share the RankType/TypePanel prefix and are stored as bare
		// GameObjects; none of them is given a component here.
		m_Button_Union = m_uipos.transform.FindChild("RankType/TypePanel/m_Button_Union").gameObject;
		m_Button_UnionWar = m_uipos.transform.FindChild("RankType/TypePanel/m_Button_UnionWar").gameObject;
		m_Button_TotalPower = m_uipos.transform.FindChild("RankType/TypePanel/m_Button_TotalPower").gameObject;
		m_Button_PVPRank3 = m_uipos.transform.FindChild("RankType/TypePanel/m_Button_PVPRank3").gameObject;
		m_Button_PVPRank1 = m_uipos.transform.FindChild("RankType/TypePanel/m_Button_PVPRank1").gameObject;
		m_Button_Lord = m_uipos.transform.FindChild("RankType/TypePanel/m_Button_Lord").gameObject;
		m_Button_PVPRank2 = m_uipos.transform.FindChild("RankType/TypePanel/m_Button_PVPRank2").gameObject;
		m_Button_BossTower = m_uipos.transform.FindChild("RankType/TypePanel/m_Button_BossTower").gameObject;
		m_Button_Star = m_uipos.transform.FindChild("RankType/TypePanel/m_Button_Star").gameObject;
		m_Sprite_bgblack = m_uipos.transform.FindChild("m_Sprite_bgblack").GetComponent<UISprite>();
		m_UnionList = m_uipos.transform.FindChild("m_UnionList").gameObject;
		// Found by full path from m_uipos rather than under m_UnionList, so it does not depend on
		// the line above, though the path still requires UnionPanel to be inside m_UnionList.
		m_UnionRankInfo = m_uipos.transform.FindChild("m_UnionList/UnionPanel/m_UnionRankInfo").gameObject;
		m_Label_UnionName = m_UnionRankInfo.transform.FindChild("m_Label_UnionName").GetComponent<UILabel>();
		m_Label_UnionLvNum = m_UnionRankInfo.transform.FindChild("m_Label_UnionLvNum").GetComponent<UILabel>();
		m_Label_UnionRankNum = m_UnionRankInfo.transform.FindChild("m_Label_UnionRankNum").GetComponent<UILabel>();
		m_Label_UnionLeader = m_UnionRankInfo.transform.FindChild("m_Label_UnionLeader").GetComponent<UILabel>();
		m_Label_UnionLeaderName = m_UnionRankInfo.transform.FindChild("m_Label_UnionLeaderName").GetComponent<UILabel>();
		// The icon and frame sprites sit together under an unstored UnionIcon node.
		m_Sprite_UnionIcon = m_UnionRankInfo.transform.FindChild("UnionIcon/m_Sprite_UnionIcon").GetComponent<UISprite>();
		m_Sprite_UnionFrame = m_UnionRankInfo.transform.FindChild("UnionIcon/m_Sprite_UnionFrame").GetComponent<UISprite>();
		m_UnionWarList = m_uipos.transform.FindChild("m_UnionWarList").gameObject;
		// Follows the same pattern as the union entry: a full path from m_uipos, after which the
		// entry's labels and sprites are searched under m_UnionWarInfo.
		m_UnionWarInfo = m_uipos.transform.FindChild("m_UnionWarList/UnionWarPanel/m_UnionWarInfo").gameObject;
		m_Label_UnionNameW = m_UnionWarInfo.transform.FindChild("m_Label_UnionNameW").GetComponent<UILabel>();
		m_Label_UnionWarRankNum = m_UnionWarInfo.transform.FindChild("m_Label_UnionWarRankNum").GetComponent<UILabel>();
		m_Label_UnionLeaderNameW = m_UnionWarInfo.transform.FindChild("m_Label_UnionLeaderNameW").GetComponent<UILabel>();
		m_Label_UnionLeaderW = m_UnionWarInfo.transform.FindChild("m_Label_UnionLeaderW").GetComponent<UILabel>();
		m_Sprite_UnionIconW = m_UnionWarInfo.transform.FindChild("UnionIconW/m_Sprite_UnionIconW").GetComponent<UISprite>();
		m_Sprite_UnionFrameW = m_UnionWarInfo.transform.FindChild("UnionIconW/m_Sprite_UnionFrameW").GetComponent<UISprite>();
		// Each of the four war-count labels lives in its own numbered group, matched by number:
		// m_Label_WarNum1 under GameObject_NoW1 through m_Label_WarNum4 under GameObject_NoW4.
		m_Label_WarNum1 = m_UnionWarInfo.transform.FindChild("GameObject_NoW1/m_Label_WarNum1").GetComponent<UILabel>();
		m_Label_WarNum2 = m_UnionWarInfo.transform.FindChild("GameObject_NoW2/m_Label_WarNum2").GetComponent<UILabel>();
		m_Label_WarNum3 = m_UnionWarInfo.transform.FindChild("GameObject_NoW3/m_Label_WarNum3").GetComponent<UILabel>();
		m_Label_WarNum4 = m_UnionWarInfo.transform.FindChild("GameObject_NoW4/m_Label_WarNum4").GetComponent<UILabel>();
		
	}
}

/*
 * Looks up the widgets and sub-objects of a panel's child hierarchy and stores them in fields, so
 * that other code can reach them without searching the scene. All of the work happens in InitView.
 * It starts from the script's own GameObject, finds one root container, then three area containers
 * under that root, and then each widget relative to an object it has already found. Each lookup
 * reads a field set earlier in the same method, so the order of assignments matters. The node
 * names and nesting in the prefab must match the strings here exactly.
 */
using System;
using UnityEngine;

/// <summary>
/// Each field holds one tracked node of the panel: a plain GameObject for containers, buttons and
/// markers, or the UISprite, UILabel or UISlider component on that node. InitView overwrites the
/// fields, so any values they held before it runs are replaced.
/// </summary>
public class UI_PvPRankUI : UIScriptInfo {
	/// <summary>
	/// This is the root of all the lookups. InitView reads it back to find m_TopTitle, m_LeftCenter
	/// and m_RightCenter, so it must be set before those three.
	/// </summary>
	public GameObject m_uipos;
	public GameObject m_TopTitle;
	public UISprite m_Sprite_Title;
	public UILabel m_Label_Title;
	public GameObject m_Button_Close;
	public GameObject m_LeftCenter;
	public UISprite m_Sprite_Title3;
	public GameObject m_AttackTeamGroup;
	public GameObject m_SummonPos;
	public UISprite m_Sprite_SummonIcon;
	public UILabel m_Label_SummonLvNum;
	public GameObject m_Button_AdjustTeaqm;
	public UILabel m_Label_FightNum;
	public UILabel m_Label_AttackGunName;
	public UISprite m_Sprite_AttackGunLock;
	public UISprite m_Sprite_AttackGun;
	public GameObject m_Button_Rank;
	public UILabel m_Label_Rank;
	public GameObject m_Button_WarDate;
	public UISprite m_Sprite_WarDateResPoint;
	public UILabel m_Label_MyRankNum;
	public UILabel m_Label_NoRank;
	public UILabel m_Label_ScoreSpeedNum;
	public GameObject m_Button_GetReward;
	public UISprite m_Sprite_PShopRedPoint;
	public GameObject m_Button_Rule;
	public GameObject m_GameObject_MyScore;
	public UISprite m_Sprite_MyDan;
	public UILabel m_Label_MyDan;
	public UILabel m_Label_SeasonTimeNum;
	public GameObject m_GameObject_LastTime;
	public UILabel m_Label_LastTimeNum;
	public GameObject m_GameObject_ScoreProgressBarGroup;
	/// <summary>
	/// This is the slider component itself, not its GameObject. Its transform is later used as the
	/// parent for the foreground sprite and the effect object.
	/// </summary>
	public UISlider m_ScoreProgressBar;
	public UISprite m_ScoreProgressBar_Foreground;
	public GameObject m_GameObject_ProgressBarEff;
	public UILabel m_Label_SeasonScoreNumNext;
	public UILabel m_Label_SeasonScoreNum;
	public GameObject m_GameObject_GettoTopLvGroup;
	public UILabel m_Label_SeasonScoreNumTopLvGroup;
	public UILabel m_Label_SeasonScoreRankTopLvGroup;
	public GameObject m_GameObject_SeasonEndGroup;
	public GameObject m_Button_LeagueHelp;
	public GameObject m_GameObject_WarCoin;
	public UILabel m_Label_pvpcurrencyNum;
	public GameObject m_Button_ViewSeasonReward;
	public GameObject m_RightCenter;
	public GameObject m_GameObject_Player;
	public GameObject m_GameObject_Player1;
	public GameObject m_Button_Challenge1;
	public GameObject m_Button_Player1;
	public UILabel m_Label_Player1;
	public GameObject m_PlayerIcon1;
	public UILabel m_Label_PlayerRank1;
	public UILabel m_Label_PlayerRankNum1;
	public UILabel m_Label_PlayerPower1;
	public UILabel m_Label_difficulty;
	public GameObject m_Button_BuyChange;
	public GameObject m_Button_Change;
	public UILabel m_Label_Countdown;
	public UILabel m_Label_LastTime;
	public GameObject m_GameObject_BuyNum;
	public GameObject m_Button_ClosePrice;
    public UISprite m_Sprite_title;
    public UISprite m_Sprite_bgblack;
	public GameObject m_GameObject_Price;
	public UILabel m_Label_Price;
	public UISprite m_Sprite_Diamond;
	public UILabel m_Label_text1;
	public UILabel m_Label_text2;
	public UILabel m_Label_BuyNum;
	public GameObject m_Button_Confirm;
	public UISprite m_Background_Confirm;
	public UILabel m_Label_Confirm;
	public GameObject m_Button_charge2;
	public GameObject m_GameObject_VipTips;
	public UILabel m_Label_text3;
	public GameObject m_Button_charge1;
	public GameObject m_GameObject_ClearTime;
	public UISprite m_Sprite_RockPrice;
	public UILabel m_Label_ClearTimePrice;
	public GameObject m_Button_ClearTime;
	public GameObject m_GameObject_MyDanUp;
	public GameObject m_Button_MyDanConfirm;
	public UISprite m_Sprite_MyDanUP;
	public UILabel m_Label_MyDanUpDanName;
	public UILabel m_Label_CongratsName;
	public UILabel m_Label_Congrats;
	public GameObject m_MyDanRewardPos;
	public GameObject m_GameObject_MyDanUpEffPos;
	public GameObject m_Button_Share;
	public GameObject m_GameObject_ChoseShop;
	public GameObject m_Button_PvpShop1;
	public UILabel m_Label_PvpPvpShop1Name;
	public GameObject m_Button_PvpShop2;
	public UILabel m_Label_PvpPvpShop2Name;
	public UISprite m_Sprite_ChoseShopBlackClose;

	/// <summary>
	/// Fills the fields by walking the child hierarchy. Each step asks an already-resolved parent
	/// for a named child with Transform.FindChild. If a name is missing, FindChild returns null,
	/// and reading .gameObject or calling GetComponent on that null throws a
	/// NullReferenceException. The method then stops, and the fields after that point keep their
	/// old values. If the node exists but lacks the requested component, GetComponent stores null
	/// without any error.
	/// </summary>
	public override void InitView()
	{
		// Both sides are cast to UnityEngine.Object, so the comparison uses Unity's overloaded
		// equality. A GameObject that Unity has destroyed therefore counts as null too, and the
		// method returns without touching any field.
		if ( (UnityEngine.Object)base.gameObject == (UnityEngine.Object)null )
		{
			return;
		}
		// Every later lookup descends from this node. If it is missing, nothing else can be
		// resolved.
		this.m_uipos = base.gameObject.transform.FindChild("m_uipos").gameObject;
		// The title sprite, title label and close button below are looked up only as direct
		// children of m_TopTitle.
		this.m_TopTitle = this.m_uipos.transform.FindChild("m_TopTitle").gameObject;
		this.m_Sprite_Title = this.m_TopTitle.transform.FindChild("m_Sprite_Title").GetComponent<UISprite>();
		this.m_Label_Title = this.m_TopTitle.transform.FindChild("m_Label_Title").GetComponent<UILabel>();
		this.m_Button_Close = this.m_TopTitle.transform.FindChild("m_Button_Close").gameObject;
		// This is the first of the two large areas. Lookups up to m_Button_ViewSeasonReward start
		// from here or from a node found under it.
		this.m_LeftCenter = this.m_uipos.transform.FindChild("m_LeftCenter").gameObject;
		this.m_Sprite_Title3 = this.m_LeftCenter.transform.FindChild("m_Sprite_Title3").GetComponent<UISprite>();
		// The slash-separated path passes through an AttackTeam node that gets no field of its
		// own. The same prefix is repeated in each attack-team string, so renaming that node in
		// the prefab means editing every one of them.
		this.m_AttackTeamGroup = this.m_LeftCenter.transform.FindChild("AttackTeam/m_AttackTeamGroup").gameObject;
		this.m_SummonPos = this.m_LeftCenter.transform.FindChild("AttackTeam/m_SummonPos").gameObject;
		// This is looked up under m_SummonPos, not m_LeftCenter, so it depends on m_SummonPos
		// having been set on the line above.
		this.m_Sprite_SummonIcon = this.m_SummonPos.transform.FindChild("m_Sprite_SummonIcon").GetComponent<UISprite>();
		this.m_Label_SummonLvNum = this.m_SummonPos.transform.FindChild("m_Label_SummonLvNum").GetComponent<UILabel>();
		this.m_Button_AdjustTeaqm = this.m_LeftCenter.transform.FindChild("AttackTeam/m_Button_AdjustTeaqm").gameObject;
		// The path crosses two unnamed levels here: the label sits under Sprite_bgpower inside
		// AttackTeam.
		this.m_Label_FightNum = this.m_LeftCenter.transform.FindChild("AttackTeam/Sprite_bgpower/m_Label_FightNum").GetComponent<UILabel>();
		this.m_Label_AttackGunName = this.m_LeftCenter.transform.FindChild("AttackTeam/GameObject_AttackGun/m_Label_AttackGunName").GetComponent<UILabel>();
		this.m_Sprite_AttackGunLock = this.m_LeftCenter.transform.FindChild("AttackTeam/GameObject_AttackGun/m_Sprite_AttackGunLock").GetComponent<UISprite>();
		this.m_Sprite_AttackGun = this.m_LeftCenter.transform.FindChild("AttackTeam/GameObject_AttackGun/m_Sprite_AttackGun").GetComponent<UISprite>();
		this.m_Button_Rank = this.m_LeftCenter.transform.FindChild("AttackTeam/m_Button_Rank").gameObject;
		// A single name with no slash matches only immediate children, so the label must be a
		// direct child of the rank button.
		this.m_Label_Rank = this.m_Button_Rank.transform.FindChild("m_Label_Rank").GetComponent<UILabel>();
		this.m_Button_WarDate = this.m_LeftCenter.transform.FindChild("AttackTeam/m_Button_WarDate").gameObject;
		this.m_Sprite_WarDateResPoint = this.m_Button_WarDate.transform.FindChild("m_Sprite_WarDateResPoint").GetComponent<UISprite>();
		// The MyRank node is only passed through. Its three labels are each fetched by full path
		// from m_LeftCenter.
		this.m_Label_MyRankNum = this.m_LeftCenter.transform.FindChild("MyRank/m_Label_MyRankNum").GetComponent<UILabel>();
		this.m_Label_NoRank = this.m_LeftCenter.transform.FindChild("MyRank/m_Label_NoRank").GetComponent<UILabel>();
		this.m_Label_ScoreSpeedNum = this.m_LeftCenter.transform.FindChild("MyRank/m_Label_ScoreSpeedNum").GetComponent<UILabel>();
		this.m_Button_GetReward = this.m_LeftCenter.transform.FindChild("m_Button_GetReward").gameObject;
		this.m_Sprite_PShopRedPoint = this.m_Button_GetReward.transform.FindChild("m_Sprite_PShopRedPoint").GetComponent<UISprite>();
		this.m_Button_Rule = this.m_LeftCenter.transform.FindChild("m_Button_Rule").gameObject;
		// m_GameObject_MyScore is the parent for the dan, season-time, last-time, progress-bar,
		// top-level and season-end lookups that follow.
		this.m_GameObject_MyScore = this.m_LeftCenter.transform.FindChild("m_GameObject_MyScore").gameObject;
		this.m_Sprite_MyDan = this.m_GameObject_MyScore.transform.FindChild("m_Sprite_MyDan").GetComponent<UISprite>();
		this.m_Label_MyDan = this.m_GameObject_MyScore.transform.FindChild("m_Label_MyDan").GetComponent<UILabel>();
		this.m_Label_SeasonTimeNum = this.m_GameObject_MyScore.transform.FindChild("m_Label_SeasonTimeNum").GetComponent<UILabel>();
		this.m_GameObject_LastTime = this.m_GameObject_MyScore.transform.FindChild("m_GameObject_LastTime").gameObject;
		this.m_Label_LastTimeNum = this.m_GameObject_LastTime.transform.FindChild("m_Label_LastTimeNum").GetComponent<UILabel>();
		this.m_GameObject_ScoreProgressBarGroup = this.m_GameObject_MyScore.transform.FindChild("m_GameObject_ScoreProgressBarGroup").gameObject;
		// The slider's node is resolved here. Because the next two lookups go through
		// m_ScoreProgressBar.transform, the foreground sprite and the effect object must be direct
		// children of this same node.
		this.m_ScoreProgressBar = this.m_GameObject_ScoreProgressBarGroup.transform.FindChild("m_ScoreProgressBar").GetComponent<UISlider>();
		this.m_ScoreProgressBar_Foreground = this.m_ScoreProgressBar.transform.FindChild("m_ScoreProgressBar_Foreground").GetComponent<UISprite>();
		this.m_GameObject_ProgressBarEff = this.m_ScoreProgressBar.transform.FindChild("m_GameObject_ProgressBarEff").gameObject;
		// These two labels are siblings of the slider under the progress-bar group, not children
		// of the slider.
		this.m_Label_SeasonScoreNumNext = this.m_GameObject_ScoreProgressBarGroup.transform.FindChild("m_Label_SeasonScoreNumNext").GetComponent<UILabel>();
		this.m_Label_SeasonScoreNum = this.m_GameObject_ScoreProgressBarGroup.transform.FindChild("m_Label_SeasonScoreNum").GetComponent<UILabel>();
		// This is another container inside m_GameObject_MyScore. Its two labels are found directly
		// under it.
		this.m_GameObject_GettoTopLvGroup = this.m_GameObject_MyScore.transform.FindChild("m_GameObject_GettoTopLvGroup").gameObject;
		this.m_Label_SeasonScoreNumTopLvGroup = this.m_GameObject_GettoTopLvGroup.transform.FindChild("m_Label_SeasonScoreNumTopLvGroup").GetComponent<UILabel>();
		this.m_Label_SeasonScoreRankTopLvGroup = this.m_GameObject_GettoTopLvGroup.transform.FindChild("m_Label_SeasonScoreRankTopLvGroup").GetComponent<UILabel>();
		this.m_GameObject_SeasonEndGroup = this.m_GameObject_MyScore.transform.FindChild("m_GameObject_SeasonEndGroup").gameObject;
		this.m_Button_LeagueHelp = this.m_LeftCenter.transform.FindChild("m_Button_LeagueHelp").gameObject;
		this.m_GameObject_WarCoin = this.m_LeftCenter.transform.FindChild("m_GameObject_WarCoin").gameObject;
		this.m_Label_pvpcurrencyNum = this.m_GameObject_WarCoin.transform.FindChild("m_Label_pvpcurrencyNum").GetComponent<UILabel>();
		// This is reached through an intermediate SeasonTime1 node under m_LeftCenter, which gets
		// no field.
		this.m_Button_ViewSeasonReward = this.m_LeftCenter.transform.FindChild("SeasonTime1/m_Button_ViewSeasonReward").gameObject;
		// This is the second area under the root. Everything from here to the end hangs off
		// m_RightCenter.
		this.m_RightCenter = this.m_uipos.transform.FindChild("m_RightCenter").gameObject;
		this.m_GameObject_Player = this.m_RightCenter.transform.FindChild("m_GameObject_Player").gameObject;
		// Only one player entry is bound. Its widgets are direct children of m_GameObject_Player1,
		// except the power and difficulty labels, which sit under Sprite_bgpower1.
		this.m_GameObject_Player1 = this.m_GameObject_Player.transform.FindChild("m_GameObject_Player1").gameObject;
		this.m_Button_Challenge1 = this.m_GameObject_Player1.transform.FindChild("m_Button_Challenge1").gameObject;
		this.m_Button_Player1 = this.m_GameObject_Player1.transform.FindChild("m_Button_Player1").gameObject;
		this.m_Label_Player1 = this.m_Button_Player1.transform.FindChild("m_Label_Player1").GetComponent<UILabel>();
		this.m_PlayerIcon1 = this.m_GameObject_Player1.transform.FindChild("m_PlayerIcon1").gameObject;
		this.m_Label_PlayerRank1 = this.m_GameObject_Player1.transform.FindChild("m_Label_PlayerRank1").GetComponent<UILabel>();
		this.m_Label_PlayerRankNum1 = this.m_GameObject_Player1.transform.FindChild("m_Label_PlayerRankNum1").GetComponent<UILabel>();
		this.m_Label_PlayerPower1 = this.m_GameObject_Player1.transform.FindChild("Sprite_bgpower1/m_Label_PlayerPower1").GetComponent<UILabel>();
		this.m_Label_difficulty = this.m_GameObject_Player1.transform.FindChild("Sprite_bgpower1/m_Label_difficulty").GetComponent<UILabel>();
		// The intermediate node is spelled GameObject_BuyCHange, with a capital H. Every path
		// through it must match the prefab's node name character for character.
		this.m_Button_BuyChange = this.m_RightCenter.transform.FindChild("GameObject_BuyCHange/m_Button_BuyChange").gameObject;
		this.m_Button_Change = this.m_RightCenter.transform.FindChild("GameObject_BuyCHange/m_Button_Change").gameObject;
		this.m_Label_Countdown = this.m_RightCenter.transform.FindChild("GameObject_BuyCHange/m_Label_Countdown").GetComponent<UILabel>();
		this.m_Label_LastTime = this.m_RightCenter.transform.FindChild("GameObject_BuyCHange/m_Label_LastTime").GetComponent<UILabel>();
		// m_GameObject_BuyNum is the parent for a nested set of lookups. The price widgets hang
		// under m_GameObject_Price and the tip widgets under m_GameObject_VipTips, and each set is
		// resolved after its own container.
		this.m_GameObject_BuyNum = this.m_RightCenter.transform.FindChild("GameObject_BuyCHange/m_GameObject_BuyNum").gameObject;
		this.m_Button_ClosePrice = this.m_GameObject_BuyNum.transform.FindChild("m_Button_ClosePrice").gameObject;
        // These two sprites are reached through a GameObject_bgm node, which gets no field.
        this.m_Sprite_title = this.m_GameObject_BuyNum.transform.FindChild("GameObject_bgm/m_Sprite_title").GetComponent<UISprite>();
        this.m_Sprite_bgblack = this.m_GameObject_BuyNum.transform.FindChild("GameObject_bgm/m_Sprite_bgblack").GetComponent<UISprite>();
		this.m_GameObject_Price = this.m_GameObject_BuyNum.transform.FindChild("m_GameObject_Price").gameObject;
		this.m_Label_Price = this.m_GameObject_Price.transform.FindChild("m_Label_Price").GetComponent<UILabel>();
		this.m_Sprite_Diamond = this.m_GameObject_Price.transform.FindChild("m_Sprite_Diamond").GetComponent<UISprite>();
		this.m_Label_text1 = this.m_GameObject_Price.transform.FindChild("m_Label_text1").GetComponent<UILabel>();
		this.m_Label_text2 = this.m_GameObject_Price.transform.FindChild("m_Label_text2").GetComponent<UILabel>();
		this.m_Label_BuyNum = this.m_GameObject_Price.transform.FindChild("m_Label_BuyNum").GetComponent<UILabel>();
		// The confirm button's background and label are then fetched as direct children of that
		// button.
		this.m_Button_Confirm = this.m_GameObject_Price.transform.FindChild("m_Button_Confirm").gameObject;
		this.m_Background_Confirm = this.m_Button_Confirm.transform.FindChild("m_Background_Confirm").GetComponent<UISprite>();
		this.m_Label_Confirm = this.m_Button_Confirm.transform.FindChild("m_Label_Confirm").GetComponent<UILabel>();
		this.m_Button_charge2 = this.m_GameObject_Price.transform.FindChild("m_Button_charge2").gameObject;
		// This is looked up under m_GameObject_BuyNum, not under m_GameObject_Price, so it is a
		// sibling of the price group.
		this.m_GameObject_VipTips = this.m_GameObject_BuyNum.transform.FindChild("m_GameObject_VipTips").gameObject;
		this.m_Label_text3 = this.m_GameObject_VipTips.transform.FindChild("m_Label_text3").GetComponent<UILabel>();
		this.m_Button_charge1 = this.m_GameObject_VipTips.transform.FindChild("m_Button_charge1").gameObject;
		// This is a sibling of m_GameObject_BuyNum under the same GameObject_BuyCHange node. It is
		// looked up by full path from m_RightCenter, and its three widgets are then found as its
		// direct children.
		this.m_GameObject_ClearTime = this.m_RightCenter.transform.FindChild("GameObject_BuyCHange/m_GameObject_ClearTime").gameObject;
		this.m_Sprite_RockPrice = this.m_GameObject_ClearTime.transform.FindChild("m_Sprite_RockPrice").GetComponent<UISprite>();
		this.m_Label_ClearTimePrice = this.m_GameObject_ClearTime.transform.FindChild("m_Label_ClearTimePrice").GetComponent<UILabel>();
		this.m_Button_ClearTime = this.m_GameObject_ClearTime.transform.FindChild("m_Button_ClearTime").gameObject;
		// This is the container for the block that follows. m_Label_MyDanUpDanName is the one
		// exception: it is found under the m_Sprite_MyDanUP node instead.
		this.m_GameObject_MyDanUp = this.m_RightCenter.transform.FindChild("m_GameObject_MyDanUp").gameObject;
		this.m_Button_MyDanConfirm = this.m_GameObject_MyDanUp.transform.FindChild("m_Button_MyDanConfirm").gameObject;
		this.m_Sprite_MyDanUP = this.m_GameObject_MyDanUp.transform.FindChild("m_Sprite_MyDanUP").GetComponent<UISprite>();
		this.m_Label_MyDanUpDanName = this.m_Sprite_MyDanUP.transform.FindChild("m_Label_MyDanUpDanName").GetComponent<UILabel>();
		this.m_Label_CongratsName = this.m_GameObject_MyDanUp.transform.FindChild("m_Label_CongratsName").GetComponent<UILabel>();
		this.m_Label_Congrats = this.m_GameObject_MyDanUp.transform.FindChild("m_Label_Congrats").GetComponent<UILabel>();
		this.m_MyDanRewardPos = this.m_GameObject_MyDanUp.transform.FindChild("m_MyDanRewardPos").gameObject;
		this.m_GameObject_MyDanUpEffPos = this.m_GameObject_MyDanUp.transform.FindChild("m_GameObject_MyDanUpEffPos").gameObject;
		this.m_Button_Share = this.m_GameObject_MyDanUp.transform.FindChild("m_Button_Share").gameObject;
		// This is the last container. Each shop button is resolved before its name label, since
		// the label is a direct child of that button.
		this.m_GameObject_ChoseShop = this.m_RightCenter.transform.FindChild("m_GameObject_ChoseShop").gameObject;
		this.m_Button_PvpShop1 = this.m_GameObject_ChoseShop.transform.FindChild("m_Button_PvpShop1").gameObject;
		this.m_Label_PvpPvpShop1Name = this.m_Button_PvpShop1.transform.FindChild("m_Label_PvpPvpShop1Name").GetComponent<UILabel>();
		this.m_Button_PvpShop2 = this.m_GameObject_ChoseShop.transform.FindChild("m_Button_PvpShop2").gameObject;
		this.m_Label_PvpPvpShop2Name = this.m_Button_PvpShop2.transform.FindChild("m_Label_PvpPvpShop2Name").GetComponent<UILabel>();
		// Reaching this assignment means every FindChild above found its node. A field can still
		// be null where the node exists but lacks the requested component.
		this.m_Sprite_ChoseShopBlackClose = this.m_GameObject_ChoseShop.transform.FindChild("m_Sprite_ChoseShopBlackClose").GetComponent<UISprite>();
	}
}

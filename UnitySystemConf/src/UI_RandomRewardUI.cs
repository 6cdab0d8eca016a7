/*
 * Binds a prefab's fixed child hierarchy to typed public fields. InitView walks hard-coded
 * slash-separated paths from the root gameObject and stores each node either as its GameObject or
 * as its UISprite or UILabel component. The tree has a top bar with a home button and countdown, a
 * bottom bar with get-all and confirm controls, four reward slots numbered 0 to 3 with matching
 * sub-trees, three animation buttons, a close button, and separate win and lose panels. Other code
 * reads the fields directly, so InitView must run after the root exists and before any field is
 * used.
 */
using UnityEngine;

public class UI_RandomRewardUI : UIScriptInfo
{
	/// <summary>
	/// Each assignment is an independent lookup from the root transform, so their order only
	/// matters when one throws, which leaves every later field still null.
	/// </summary>
	public override void InitView()
	{
		// With no root there is nothing to search, so every field stays null rather than any
		// lookup being attempted.
		if ( gameObject == null )
		return ;
		
		// Transform.FindChild returns null when a path segment is missing, and reading .gameObject
		// from that null throws, so renaming or moving any node in the prefab breaks InitView at
		// that line.
		m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
		m_TopTitle = gameObject.transform.FindChild("m_uipos/Anchor_TopCenter/m_TopTitle").gameObject;
		m_Button_GoHome = gameObject.transform.FindChild("m_uipos/Anchor_TopCenter/m_TopTitle/m_Button_GoHome").gameObject;
		// GetComponent does not throw when the node exists but lacks the component; the field is
		// simply left null and the failure surfaces later at first use.
		m_Sprite_topbg = gameObject.transform.FindChild("m_uipos/Anchor_TopCenter/m_TopTitle/m_Sprite_topbg").GetComponent<UISprite>();
		// The intermediate GameObject_Countdown node is only part of the path and is not kept in
		// any field.
		m_Label_Countdown = gameObject.transform.FindChild("m_uipos/Anchor_TopCenter/GameObject_Countdown/m_Label_Countdown").GetComponent<UILabel>();
		m_Anchor_BottomCenter = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter").gameObject;
		// Both price labels sit beside the get-all button inside this group, so the group object
		// holds the button and its two labels together.
		m_GameObject_GetAll = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_GameObject_GetAll").gameObject;
		m_Button_GetAll = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_GameObject_GetAll/m_Button_GetAll").gameObject;
		m_Label_GetAllCostPrice = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_GameObject_GetAll/m_Label_GetAllCostPrice").GetComponent<UILabel>();
		m_Label_GetAllPrice = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_GameObject_GetAll/m_Label_GetAllPrice").GetComponent<UILabel>();
		m_Button_confirm = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_Button_confirm").gameObject;
		m_Label_confirm = gameObject.transform.FindChild("m_uipos/m_Anchor_BottomCenter/m_Button_confirm/m_Label_confirm").GetComponent<UILabel>();
		// Reward slot 0 starts here; slots 1, 2 and 3 repeat the same ten lookups with only the
		// digit changed in every path segment, so a layout change to one slot needs the same
		// change in all four.
		m_Sprite_RewardCover0 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward0/GameObject_RewardCover0/m_Sprite_RewardCover0").GetComponent<UISprite>();
		// The cover effect is a child of the cover sprite's own node, one level deeper than the
		// cover, so it moves and activates with that node.
		m_Sprite_RewardCoverEffect0 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward0/GameObject_RewardCover0/m_Sprite_RewardCover0/m_Sprite_RewardCoverEffect0").GetComponent<UISprite>();
		// The background and its effect are siblings of the cover sprite under
		// GameObject_RewardCover0, not children of it.
		m_Sprite_RewardBg0 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward0/GameObject_RewardCover0/m_Sprite_RewardBg0").GetComponent<UISprite>();
		m_Sprite_RewardBgEffect0 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward0/GameObject_RewardCover0/m_Sprite_RewardBgEffect0").GetComponent<UISprite>();
		m_GameObject_RewardIcon0 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward0/m_GameObject_RewardIcon0").gameObject;
		m_Sprite_RewardEffect0 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward0/m_GameObject_RewardIcon0/m_Sprite_RewardEffect0").GetComponent<UISprite>();
		m_Button_pay0 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward0/m_Button_pay0").gameObject;
		m_GameObject_LineBg0 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward0/m_GameObject_LineBg0").gameObject;
		// Slot 0 looks up the label before the sprite while the other slots do the reverse; since
		// each lookup is independent the result is the same.
		m_Label_NeedMoney0 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward0/m_GameObject_LineBg0/m_Label_NeedMoney0").GetComponent<UILabel>();
		m_Sprite_NeedMoney0 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward0/m_GameObject_LineBg0/m_Sprite_NeedMoney0").GetComponent<UISprite>();
		// Slot 1, same layout as slot 0.
		m_Sprite_RewardCover1 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward1/GameObject_RewardCover1/m_Sprite_RewardCover1").GetComponent<UISprite>();
		m_Sprite_RewardCoverEffect1 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward1/GameObject_RewardCover1/m_Sprite_RewardCover1/m_Sprite_RewardCoverEffect1").GetComponent<UISprite>();
		m_Sprite_RewardBg1 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward1/GameObject_RewardCover1/m_Sprite_RewardBg1").GetComponent<UISprite>();
		m_Sprite_RewardBgEffect1 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward1/GameObject_RewardCover1/m_Sprite_RewardBgEffect1").GetComponent<UISprite>();
		m_GameObject_RewardIcon1 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward1/m_GameObject_RewardIcon1").gameObject;
		m_Sprite_RewardEffect1 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward1/m_GameObject_RewardIcon1/m_Sprite_RewardEffect1").GetComponent<UISprite>();
		m_Button_pay1 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward1/m_Button_pay1").gameObject;
		m_GameObject_LineBg1 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward1/m_GameObject_LineBg1").gameObject;
		m_Sprite_NeedMoney1 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward1/m_GameObject_LineBg1/m_Sprite_NeedMoney1").GetComponent<UISprite>();
		m_Label_NeedMoney1 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward1/m_GameObject_LineBg1/m_Label_NeedMoney1").GetComponent<UILabel>();
		// Slot 2, same layout as slot 0.
		m_Sprite_RewardCover2 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward2/GameObject_RewardCover2/m_Sprite_RewardCover2").GetComponent<UISprite>();
		m_Sprite_RewardCoverEffect2 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward2/GameObject_RewardCover2/m_Sprite_RewardCover2/m_Sprite_RewardCoverEffect2").GetComponent<UISprite>();
		m_Sprite_RewardBg2 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward2/GameObject_RewardCover2/m_Sprite_RewardBg2").GetComponent<UISprite>();
		m_Sprite_RewardBgEffect2 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward2/GameObject_RewardCover2/m_Sprite_RewardBgEffect2").GetComponent<UISprite>();
		m_GameObject_RewardIcon2 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward2/m_GameObject_RewardIcon2").gameObject;
		m_Sprite_RewardEffect2 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward2/m_GameObject_RewardIcon2/m_Sprite_RewardEffect2").GetComponent<UISprite>();
		m_Button_pay2 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward2/m_Button_pay2").gameObject;
		m_GameObject_LineBg2 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward2/m_GameObject_LineBg2").gameObject;
		m_Sprite_NeedMoney2 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward2/m_GameObject_LineBg2/m_Sprite_NeedMoney2").GetComponent<UISprite>();
		m_Label_NeedMoney2 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward2/m_GameObject_LineBg2/m_Label_NeedMoney2").GetComponent<UILabel>();
		// Slot 3, the last reward slot.
		m_Sprite_RewardCover3 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward3/GameObject_RewardCover3/m_Sprite_RewardCover3").GetComponent<UISprite>();
		m_Sprite_RewardCoverEffect3 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward3/GameObject_RewardCover3/m_Sprite_RewardCover3/m_Sprite_RewardCoverEffect3").GetComponent<UISprite>();
		m_Sprite_RewardBg3 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward3/GameObject_RewardCover3/m_Sprite_RewardBg3").GetComponent<UISprite>();
		m_Sprite_RewardBgEffect3 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward3/GameObject_RewardCover3/m_Sprite_RewardBgEffect3").GetComponent<UISprite>();
		m_GameObject_RewardIcon3 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward3/m_GameObject_RewardIcon3").gameObject;
		m_Sprite_RewardEffect3 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward3/m_GameObject_RewardIcon3/m_Sprite_RewardEffect3").GetComponent<UISprite>();
		m_Button_pay3 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward3/m_Button_pay3").gameObject;
		m_GameObject_LineBg3 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward3/m_GameObject_LineBg3").gameObject;
		m_Sprite_NeedMoney3 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward3/m_GameObject_LineBg3/m_Sprite_NeedMoney3").GetComponent<UISprite>();
		m_Label_NeedMoney3 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward3/m_GameObject_LineBg3/m_Label_NeedMoney3").GetComponent<UILabel>();
		// These three buttons hang directly under m_uipos and are numbered 0 to 2, so they do not
		// line up one-to-one with the four reward slots.
		m_Button_Animation0 = gameObject.transform.FindChild("m_uipos/m_Button_Animation0").gameObject;
		m_Button_Animation1 = gameObject.transform.FindChild("m_uipos/m_Button_Animation1").gameObject;
		m_Button_Animation2 = gameObject.transform.FindChild("m_uipos/m_Button_Animation2").gameObject;
		m_Button_Close = gameObject.transform.FindChild("m_uipos/m_Button_Close").gameObject;
		// The win panel root is a sibling of m_uipos directly under the root, not inside it.
		m_uiWinPos = gameObject.transform.FindChild("m_uiWinPos").gameObject;
		m_WinHeadBG = gameObject.transform.FindChild("m_uiWinPos/m_WinHeadBG").gameObject;
		// These sprites and the title label are found under Sprite_starBG1, which is never stored
		// itself.
		m_Sprite_starBG3 = gameObject.transform.FindChild("m_uiWinPos/m_WinHeadBG/Sprite_starBG1/m_Sprite_starBG3").GetComponent<UISprite>();
		m_Sprite_starBG4 = gameObject.transform.FindChild("m_uiWinPos/m_WinHeadBG/Sprite_starBG1/m_Sprite_starBG4").GetComponent<UISprite>();
		m_Sprite_starBG5 = gameObject.transform.FindChild("m_uiWinPos/m_WinHeadBG/Sprite_starBG1/m_Sprite_starBG5").GetComponent<UISprite>();
		m_Sprite_lightBG = gameObject.transform.FindChild("m_uiWinPos/m_WinHeadBG/Sprite_starBG1/m_Sprite_lightBG").GetComponent<UISprite>();
		m_Label_VictoryTitle1 = gameObject.transform.FindChild("m_uiWinPos/m_WinHeadBG/Sprite_starBG1/m_Label_VictoryTitle1").GetComponent<UILabel>();
		// Kept as a GameObject with no component fetched, so callers can only toggle or move it.
		m_Eff_3StarFlash = gameObject.transform.FindChild("m_uiWinPos/m_WinHeadBG/m_Eff_3StarFlash").gameObject;
		// Stars are assigned from 3 down to 1, each under its own Star node whose number matches.
		m_Sprite_Star3 = gameObject.transform.FindChild("m_uiWinPos/m_WinHeadBG/Star3/m_Sprite_Star3").GetComponent<UISprite>();
		m_Sprite_Star2 = gameObject.transform.FindChild("m_uiWinPos/m_WinHeadBG/Star2/m_Sprite_Star2").GetComponent<UISprite>();
		m_Sprite_Star1 = gameObject.transform.FindChild("m_uiWinPos/m_WinHeadBG/Star1/m_Sprite_Star1").GetComponent<UISprite>();
		// The lose panel root, also directly under the root and separate from the win panel.
		m_uiLosePos = gameObject.transform.FindChild("m_uiLosePos").gameObject;
		m_Sprite_bg = gameObject.transform.FindChild("m_uiLosePos/m_Sprite_bg").GetComponent<UISprite>();
		m_Sprite_bg2 = gameObject.transform.FindChild("m_uiLosePos/m_Sprite_bg2").GetComponent<UISprite>();
	}
	
	/// <summary>
	/// All fields below are public and set only by InitView here; each stays null until InitView
	/// reaches it.
	/// </summary>
	public GameObject m_uipos;
	public GameObject m_TopTitle;
	public GameObject m_Button_GoHome;
	public UISprite m_Sprite_topbg;
	public UILabel m_Label_Countdown;
	public GameObject m_Anchor_BottomCenter;
	public GameObject m_GameObject_GetAll;
	public GameObject m_Button_GetAll;
	public UILabel m_Label_GetAllCostPrice;
	public UILabel m_Label_GetAllPrice;
	public GameObject m_Button_confirm;
	public UILabel m_Label_confirm;
	public UISprite m_Sprite_RewardCover0;
	public UISprite m_Sprite_RewardCoverEffect0;
	public UISprite m_Sprite_RewardBg0;
	public UISprite m_Sprite_RewardBgEffect0;
	public GameObject m_GameObject_RewardIcon0;
	public UISprite m_Sprite_RewardEffect0;
	public GameObject m_Button_pay0;
	public GameObject m_GameObject_LineBg0;
	public UILabel m_Label_NeedMoney0;
	public UISprite m_Sprite_NeedMoney0;
	public UISprite m_Sprite_RewardCover1;
	public UISprite m_Sprite_RewardCoverEffect1;
	public UISprite m_Sprite_RewardBg1;
	public UISprite m_Sprite_RewardBgEffect1;
	public GameObject m_GameObject_RewardIcon1;
	public UISprite m_Sprite_RewardEffect1;
	public GameObject m_Button_pay1;
	public GameObject m_GameObject_LineBg1;
	public UISprite m_Sprite_NeedMoney1;
	public UILabel m_Label_NeedMoney1;
	public UISprite m_Sprite_RewardCover2;
	public UISprite m_Sprite_RewardCoverEffect2;
	public UISprite m_Sprite_RewardBg2;
	public UISprite m_Sprite_RewardBgEffect2;
	public GameObject m_GameObject_RewardIcon2;
	public UISprite m_Sprite_RewardEffect2;
	public GameObject m_Button_pay2;
	public GameObject m_GameObject_LineBg2;
	public UISprite m_Sprite_NeedMoney2;
	public UILabel m_Label_NeedMoney2;
	public UISprite m_Sprite_RewardCover3;
	public UISprite m_Sprite_RewardCoverEffect3;
	public UISprite m_Sprite_RewardBg3;
	public UISprite m_Sprite_RewardBgEffect3;
	public GameObject m_GameObject_RewardIcon3;
	public UISprite m_Sprite_RewardEffect3;
	public GameObject m_Button_pay3;
	public GameObject m_GameObject_LineBg3;
	public UISprite m_Sprite_NeedMoney3;
	public UILabel m_Label_NeedMoney3;
	public GameObject m_Button_Animation0;
	public GameObject m_Button_Animation1;
	public GameObject m_Button_Animation2;
	public GameObject m_Button_Close;
	/// <summary>
	/// Fields from here down belong to the win and lose panels.
	/// </summary>
	public GameObject m_uiWinPos;
	public GameObject m_WinHeadBG;
	public UISprite m_Sprite_starBG3;
	public UISprite m_Sprite_starBG4;
	public UISprite m_Sprite_starBG5;
	public UISprite m_Sprite_lightBG;
	public UILabel m_Label_VictoryTitle1;
	public GameObject m_Eff_3StarFlash;
	public UISprite m_Sprite_Star3;
	public UISprite m_Sprite_Star2;
	public UISprite m_Sprite_Star1;
	public GameObject m_uiLosePos;
	public UISprite m_Sprite_bg;
	public UISprite m_Sprite_bg2;
	
}

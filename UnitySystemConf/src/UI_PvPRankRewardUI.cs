/*
 * Caches references to one screen's widgets, including four reward slots, so other code can drive
 * them. InitView walks fixed slash-separated paths under the attached gameObject, all rooted at
 * the m_uipos child, and stores each result in a public field. Buttons and containers are stored
 * as plain GameObjects, and drawable parts as UISprite or UILabel components. The four slots
 * repeat the same five-part layout and differ only by the digit 0 to 3 in their paths and field
 * names. The fields hold nothing from the hierarchy until InitView has run, so it must be called
 * before any code reads them.
 */
using UnityEngine;

public class UI_PvPRankRewardUI : UIScriptInfo 
{
	/// <summary>
	/// Root of every looked-up path; each other widget below sits somewhere beneath this node.
	/// </summary>
	public GameObject m_uipos;

	public UISprite m_Sprite_bgblack;

	public GameObject m_Button_Close;

	public GameObject m_Button_Refresh;

	public UISprite m_Background_Refresh;

	public UISprite m_Sprite_bgc1;

	public UISprite m_Sprite_bgc2;

	public UISprite m_Sprite_bgc5;

	public UILabel m_Label_Title;

	/// <summary>
	/// Slot 0 of four; the slot 1 to 3 groups below repeat the same cover, icon, background,
	/// pay-button and NeedMoney fields with their own digit.
	/// </summary>
	public UISprite m_Sprite_RewardCover0;

	public GameObject m_GameObject_RewardIcon0;

	public UISprite m_Sprite_RewardBg0;

	public GameObject m_Button_pay0;

	public UILabel m_Label_NeedMoney0;

	public UISprite m_Sprite_RewardCover1;

	public GameObject m_GameObject_RewardIcon1;

	public UISprite m_Sprite_RewardBg1;

	public GameObject m_Button_pay1;

	public UILabel m_Label_NeedMoney1;

	public UISprite m_Sprite_RewardCover2;

	public GameObject m_GameObject_RewardIcon2;

	public UISprite m_Sprite_RewardBg2;

	public GameObject m_Button_pay2;

	public UILabel m_Label_NeedMoney2;

	public UISprite m_Sprite_RewardCover3;

	public GameObject m_GameObject_RewardIcon3;

	public UISprite m_Sprite_RewardBg3;

	public GameObject m_Button_pay3;

	public UILabel m_Label_NeedMoney3;

    /// <summary>
    /// Each lookup is relative to this gameObject's transform, and the slash path descends one
    /// child per segment. Renaming or moving a node in the prefab therefore affects every field
    /// whose path passes through it. FindChild yields null for a missing path, and the chained
    /// .gameObject or GetComponent call then throws, so no assignment after it runs. GetComponent
    /// on a found node that lacks the component stores null instead.
    /// </summary>
    public override void InitView()
    {
        // With no gameObject, the method returns before any lookup and leaves every field holding
        // whatever it held before.
        if (this.gameObject == null)
        {
            return;
        }

		m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;

		m_Sprite_bgblack = gameObject.transform.FindChild("m_uipos/m_Sprite_bgblack").GetComponent<UISprite>();

		m_Button_Close = gameObject.transform.FindChild("m_uipos/m_Button_Close").gameObject;

		m_Button_Refresh = gameObject.transform.FindChild("m_uipos/m_Button_Refresh").gameObject;

		// This sprite lives inside the refresh button, so it shows and hides together with that
		// button.
		m_Background_Refresh = gameObject.transform.FindChild("m_uipos/m_Button_Refresh/m_Background_Refresh").GetComponent<UISprite>();

		m_Sprite_bgc1 = gameObject.transform.FindChild("m_uipos/GameObject_bg/m_Sprite_bgc1").GetComponent<UISprite>();

		m_Sprite_bgc2 = gameObject.transform.FindChild("m_uipos/GameObject_bg/m_Sprite_bgc2").GetComponent<UISprite>();

		m_Sprite_bgc5 = gameObject.transform.FindChild("m_uipos/GameObject_bg/m_Sprite_bgc5").GetComponent<UISprite>();

		m_Label_Title = gameObject.transform.FindChild("m_uipos/GameObject_bg/m_Label_Title").GetComponent<UILabel>();

		// The cover sprite sits one level deeper, inside its own container. The icon, pay button
		// and NeedMoney label are direct children of the slot node.
		m_Sprite_RewardCover0 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward0/GameObject_RewardCover0/m_Sprite_RewardCover0").GetComponent<UISprite>();

		m_GameObject_RewardIcon0 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward0/m_GameObject_RewardIcon0").gameObject;

		// The background sprite is a child of the icon object, so deactivating
		// m_GameObject_RewardIcon0 hides it as well.
		m_Sprite_RewardBg0 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward0/m_GameObject_RewardIcon0/m_Sprite_RewardBg0").GetComponent<UISprite>();

		m_Button_pay0 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward0/m_Button_pay0").gameObject;

		m_Label_NeedMoney0 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward0/m_Label_NeedMoney0").GetComponent<UILabel>();

		m_Sprite_RewardCover1 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward1/GameObject_RewardCover1/m_Sprite_RewardCover1").GetComponent<UISprite>();

		m_GameObject_RewardIcon1 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward1/m_GameObject_RewardIcon1").gameObject;

		m_Sprite_RewardBg1 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward1/m_GameObject_RewardIcon1/m_Sprite_RewardBg1").GetComponent<UISprite>();

		m_Button_pay1 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward1/m_Button_pay1").gameObject;

		m_Label_NeedMoney1 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward1/m_Label_NeedMoney1").GetComponent<UILabel>();

		m_Sprite_RewardCover2 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward2/GameObject_RewardCover2/m_Sprite_RewardCover2").GetComponent<UISprite>();

		m_GameObject_RewardIcon2 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward2/m_GameObject_RewardIcon2").gameObject;

		m_Sprite_RewardBg2 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward2/m_GameObject_RewardIcon2/m_Sprite_RewardBg2").GetComponent<UISprite>();

		m_Button_pay2 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward2/m_Button_pay2").gameObject;

		m_Label_NeedMoney2 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward2/m_Label_NeedMoney2").GetComponent<UILabel>();

		m_Sprite_RewardCover3 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward3/GameObject_RewardCover3/m_Sprite_RewardCover3").GetComponent<UISprite>();

		m_GameObject_RewardIcon3 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward3/m_GameObject_RewardIcon3").gameObject;

		m_Sprite_RewardBg3 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward3/m_GameObject_RewardIcon3/m_Sprite_RewardBg3").GetComponent<UISprite>();

		m_Button_pay3 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward3/m_Button_pay3").gameObject;

		// Last lookup; an exception in any earlier line leaves this field and every other later
		// field unassigned.
		m_Label_NeedMoney3 = gameObject.transform.FindChild("m_uipos/GameObject_Reward/GameObject_LuckReward3/m_Label_NeedMoney3").GetComponent<UILabel>();
    }
}

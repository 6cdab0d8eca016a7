/*
 * Binds a reward panel to its hierarchy: InitView finds nodes by path from the root transform and
 * keeps GameObject, UISprite or UILabel references in public fields. Two reward slots have
 * matching children: a money sprite with an inner sprite, an item anchor, a number label, a name
 * label and a reward sprite. A button holds one sprite and two labels. A null root skips every
 * lookup.
 */
using UnityEngine;

/// <summary>
/// 关卡奖励界面
/// </summary>
public class UI_StarRewardInfoUI : UIScriptInfo
{
	public UISprite m_GetRewardDone;
	public UILabel m_Label_Title2;
	public UILabel m_Label_NeedStarNumber;
	public UILabel m_Label_Dec1;
	public UISprite m_boxeffectbg;
	public UISprite m_RewardMoney_1;
	public UISprite m_Sprite_RewardMoney1;
	public GameObject m_GameObject_RewardItem1;
	public UILabel m_RewardNum_1;
	public UILabel m_RewardName_1;
	public UISprite m_Sprite_Reward1;
	public GameObject m_Reward_2;
	public UISprite m_RewardMoney_2;
	public UISprite m_Sprite_RewardMoney2;
	public GameObject m_GameObject_RewardItem2;
	public UILabel m_RewardNum_2;
	public UILabel m_RewardName_2;
	public UISprite m_Sprite_Reward2;
	public GameObject m_Button_GetItem;
	public UISprite m_Sprite_GetItem;
	public UILabel m_Label_GetItem;
	public UILabel m_Label_GotItem;
	public UILabel m_Label_Title;

	public override void InitView()
	{
		if (gameObject == null)
		{
			return;
		}

		m_GetRewardDone = gameObject.transform.FindChild("m_GetRewardDone").GetComponent<UISprite>();
		// The two title labels hang under nodes that have no fields, Sprite_bgm1/Label_Title2_1
		// here and GameObject_bg for m_Label_Title, so only the leaf labels are kept.
		m_Label_Title2 = gameObject.transform.FindChild("Sprite_bgm1/Label_Title2_1/m_Label_Title2").GetComponent<UILabel>();
		m_Label_NeedStarNumber = gameObject.transform.FindChild("m_Label_NeedStarNumber").GetComponent<UILabel>();
		// m_Label_Dec1 is a child of the m_Label_NeedStarNumber node, so moving that label in the
		// prefab changes both paths.
		m_Label_Dec1 = gameObject.transform.FindChild("m_Label_NeedStarNumber/m_Label_Dec1").GetComponent<UILabel>();
		m_boxeffectbg = gameObject.transform.FindChild("m_boxeffectbg").GetComponent<UISprite>();
		// The first slot's container, Reward_1, is only a path step with no field, whereas the
		// second slot keeps m_Reward_2 as a GameObject. Apart from that, the field sets for the
		// two slots are parallel.
		m_RewardMoney_1 = gameObject.transform.FindChild("Reward_1/m_RewardMoney_1").GetComponent<UISprite>();
		m_Sprite_RewardMoney1 = gameObject.transform.FindChild("Reward_1/m_RewardMoney_1/m_Sprite_RewardMoney1").GetComponent<UISprite>();
		m_GameObject_RewardItem1 = gameObject.transform.FindChild("Reward_1/m_GameObject_RewardItem1").gameObject;
		m_RewardNum_1 = gameObject.transform.FindChild("Reward_1/m_RewardNum_1").GetComponent<UILabel>();
		m_RewardName_1 = gameObject.transform.FindChild("Reward_1/m_RewardName_1").GetComponent<UILabel>();
		m_Sprite_Reward1 = gameObject.transform.FindChild("Reward_1/m_Sprite_Reward1").GetComponent<UISprite>();
		m_Reward_2 = gameObject.transform.FindChild("m_Reward_2").gameObject;
		m_RewardMoney_2 = gameObject.transform.FindChild("m_Reward_2/m_RewardMoney_2").GetComponent<UISprite>();
		m_Sprite_RewardMoney2 = gameObject.transform.FindChild("m_Reward_2/m_RewardMoney_2/m_Sprite_RewardMoney2").GetComponent<UISprite>();
		m_GameObject_RewardItem2 = gameObject.transform.FindChild("m_Reward_2/m_GameObject_RewardItem2").gameObject;
		m_RewardNum_2 = gameObject.transform.FindChild("m_Reward_2/m_RewardNum_2").GetComponent<UILabel>();
		m_RewardName_2 = gameObject.transform.FindChild("m_Reward_2/m_RewardName_2").GetComponent<UILabel>();
		m_Sprite_Reward2 = gameObject.transform.FindChild("m_Reward_2/m_Sprite_Reward2").GetComponent<UISprite>();
		// The get-item button has two labels, m_Label_GetItem and m_Label_GotItem, fetched as
		// separate children of the same button node.
		m_Button_GetItem = gameObject.transform.FindChild("m_Button_GetItem").gameObject;
		m_Sprite_GetItem = gameObject.transform.FindChild("m_Button_GetItem/m_Sprite_GetItem").GetComponent<UISprite>();
		m_Label_GetItem = gameObject.transform.FindChild("m_Button_GetItem/m_Label_GetItem").GetComponent<UILabel>();
		m_Label_GotItem = gameObject.transform.FindChild("m_Button_GetItem/m_Label_GotItem").GetComponent<UILabel>();
		m_Label_Title = gameObject.transform.FindChild("GameObject_bg/m_Label_Title").GetComponent<UILabel>();
	}
}

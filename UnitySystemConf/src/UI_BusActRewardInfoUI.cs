/*
 * Binds a reward-row view to its prefab hierarchy. InitView looks up each named child of the
 * attached object by a slash-separated path and stores either the child GameObject or its sprite,
 * label or slider component in a public field. Each lookup starts again from the root transform
 * instead of from a parent it has already stored, so every path under the CommonInfo,
 * AchievementInfo and LimintCharge groups repeats the full prefix. Other code can read these
 * fields only after InitView has run on an object whose hierarchy contains every listed path.
 */
using UnityEngine;

public class UI_BusActRewardInfoUI : UIScriptInfo 
{
	public GameObject m_uipos;
	public UISprite m_Sprite_bg;
	public GameObject m_Button_get;
	public GameObject m_Button_got;
	public GameObject m_Button_buy;
	public GameObject m_Button_bought;
	public GameObject m_Button_noget;
	public GameObject m_Button_charge;
	public GameObject m_Button_goplay;
	public GameObject m_Reward;
	public UILabel m_Label_vipyuanjia;
	public UILabel m_Label_vipyuanjianum;
	public GameObject m_GameObject_CommonInfo;
	public UISprite m_Sprite_RewardLevel;
	public UILabel m_Label_VipNeedText;
	public UILabel m_Label_RewardLevel;
	public UILabel m_Label_RewardCondition;
	public UISprite m_Sprite_vipyuanjia3;
	public UILabel m_Label_ConditionNum;
	public UILabel m_Label_Rewardlack;
	public UILabel m_Label_lackNum;
	public GameObject m_GameObject_AchievementInfo;
	public UISlider m_AchievementBar;
	public UILabel m_Label_AchievementProgress;
	public UILabel m_Label_AchievementTarget;
	public GameObject m_GameObject_LimintCharge;
	public UILabel m_Label_LClackNum;
	public UILabel m_Label_LCRewardlack;
	public UILabel m_Label_LimitNum;
	public UISprite m_Sprite_vipyuanjia5;
	public UILabel m_Label_LCDec1;
	
	/// <summary>
	/// Assigns the fields in declaration order. If a path is not in the hierarchy, FindChild
	/// returns null and the chained .gameObject or GetComponent call throws, so no field after it
	/// is assigned.
	/// </summary>
	public override void InitView()
	{
		// Returning here assigns nothing, so every field keeps whatever value it already had.
		if(gameObject == null)
		{
			return;
		}
		
		// m_uipos is the group that holds all the nodes looked up below, and each of their paths
		// starts with it.
		m_uipos				= gameObject.transform.FindChild("m_uipos").gameObject;
		m_Sprite_bg			= gameObject.transform.FindChild("m_uipos/m_Sprite_bg").GetComponent<UISprite>();
		// The seven button nodes are kept as plain GameObjects, and no button component is fetched
		// for them.
		m_Button_get			= gameObject.transform.FindChild("m_uipos/m_Button_get").gameObject;
		m_Button_got			= gameObject.transform.FindChild("m_uipos/m_Button_got").gameObject;
		m_Button_buy			= gameObject.transform.FindChild("m_uipos/m_Button_buy").gameObject;
		m_Button_bought			= gameObject.transform.FindChild("m_uipos/m_Button_bought").gameObject;
		m_Button_noget			= gameObject.transform.FindChild("m_uipos/m_Button_noget").gameObject;
		m_Button_charge			= gameObject.transform.FindChild("m_uipos/m_Button_charge").gameObject;
		m_Button_goplay			= gameObject.transform.FindChild("m_uipos/m_Button_goplay").gameObject;
		m_Reward			= gameObject.transform.FindChild("m_uipos/m_Reward").gameObject;
		m_Label_vipyuanjia			= gameObject.transform.FindChild("m_uipos/m_Label_vipyuanjia").GetComponent<UILabel>();
		// This number label is a child of the m_Label_vipyuanjia label, so its path has to walk
		// through that label.
		m_Label_vipyuanjianum			= gameObject.transform.FindChild("m_uipos/m_Label_vipyuanjia/m_Label_vipyuanjianum").GetComponent<UILabel>();
		// The children of this group are looked up by their full path from the root, not through
		// the field assigned here.
		m_GameObject_CommonInfo			= gameObject.transform.FindChild("m_uipos/m_GameObject_CommonInfo").gameObject;
		m_Sprite_RewardLevel			= gameObject.transform.FindChild("m_uipos/m_GameObject_CommonInfo/m_Sprite_RewardLevel").GetComponent<UISprite>();
		// These two labels sit under the RewardLevel sprite, two levels below CommonInfo.
		m_Label_VipNeedText			= gameObject.transform.FindChild("m_uipos/m_GameObject_CommonInfo/m_Sprite_RewardLevel/m_Label_VipNeedText").GetComponent<UILabel>();
		m_Label_RewardLevel			= gameObject.transform.FindChild("m_uipos/m_GameObject_CommonInfo/m_Sprite_RewardLevel/m_Label_RewardLevel").GetComponent<UILabel>();
		m_Label_RewardCondition			= gameObject.transform.FindChild("m_uipos/m_GameObject_CommonInfo/m_Label_RewardCondition").GetComponent<UILabel>();
		m_Sprite_vipyuanjia3			= gameObject.transform.FindChild("m_uipos/m_GameObject_CommonInfo/m_Sprite_vipyuanjia3").GetComponent<UISprite>();
		m_Label_ConditionNum			= gameObject.transform.FindChild("m_uipos/m_GameObject_CommonInfo/m_Label_ConditionNum").GetComponent<UILabel>();
		m_Label_Rewardlack			= gameObject.transform.FindChild("m_uipos/m_GameObject_CommonInfo/m_Label_Rewardlack").GetComponent<UILabel>();
		m_Label_lackNum			= gameObject.transform.FindChild("m_uipos/m_GameObject_CommonInfo/m_Label_lackNum").GetComponent<UILabel>();
		m_GameObject_AchievementInfo			= gameObject.transform.FindChild("m_uipos/m_GameObject_AchievementInfo").gameObject;
		// GetComponent returns null instead of throwing if the bar node has no UISlider, so a
		// wrong component type shows up only later, when the field is used.
		m_AchievementBar			= gameObject.transform.FindChild("m_uipos/m_GameObject_AchievementInfo/m_AchievementBar").GetComponent<UISlider>();
		m_Label_AchievementProgress			= gameObject.transform.FindChild("m_uipos/m_GameObject_AchievementInfo/m_AchievementBar/m_Label_AchievementProgress").GetComponent<UILabel>();
		m_Label_AchievementTarget			= gameObject.transform.FindChild("m_uipos/m_GameObject_AchievementInfo/m_Label_AchievementTarget").GetComponent<UILabel>();
		// Lookup matches names exactly, so the LimintCharge spelling must be the same in the
		// prefab and in every path below.
		m_GameObject_LimintCharge			= gameObject.transform.FindChild("m_uipos/m_GameObject_LimintCharge").gameObject;
		m_Label_LClackNum			= gameObject.transform.FindChild("m_uipos/m_GameObject_LimintCharge/m_Label_LClackNum").GetComponent<UILabel>();
		m_Label_LCRewardlack			= gameObject.transform.FindChild("m_uipos/m_GameObject_LimintCharge/m_Label_LCRewardlack").GetComponent<UILabel>();
		m_Label_LimitNum			= gameObject.transform.FindChild("m_uipos/m_GameObject_LimintCharge/m_Label_LimitNum").GetComponent<UILabel>();
		m_Sprite_vipyuanjia5			= gameObject.transform.FindChild("m_uipos/m_GameObject_LimintCharge/m_Sprite_vipyuanjia5").GetComponent<UISprite>();
		m_Label_LCDec1			= gameObject.transform.FindChild("m_uipos/m_GameObject_LimintCharge/m_Label_LCDec1").GetComponent<UILabel>();
		
	}
		
}

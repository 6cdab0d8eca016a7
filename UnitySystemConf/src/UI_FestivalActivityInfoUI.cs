/*
 * Caches the widgets of one activity entry. Each widget is looked up under the root object by a
 * slash-separated path and stored in a public field. Children fall into three sections under
 * m_uipos, m_GameObject_FestivalA1, A2 and A3, plus a name group and a discount sprite that sit
 * directly under m_uipos. In this class only InitView assigns the fields, so they stay null until
 * it has run.
 */
using UnityEngine;
 
public class UI_FestivalActivityInfoUI : UIScriptInfo
{
	public GameObject m_uipos;
	public UISprite m_Sprite_Bg;
	public GameObject m_GameObject_FestivalA1;
	public GameObject m_RewardItemPos;
	public GameObject m_GetItemGroup;
	public UISprite m_Sprite_Complete;
	public GameObject m_ButtonGet;
	public UISprite m_Background_ButtonGet;
	public UILabel m_Label_ButtonGet;
	public GameObject m_ButtonRecharge;
	public GameObject m_ButtonGoto;
	public UILabel m_Label_LastTime;
	public UILabel m_Label_RewardPrice;
	public GameObject m_GameObject_FestivalA2;
	public GameObject m_ExchangeItem;
	public GameObject m_Item;
	public GameObject m_Button_exhausted;
	public GameObject m_Button_exchange;
	public UILabel m_Label_lackNum;
	public UILabel m_Label_Rewardlack;
	public UILabel m_Label_ConditionNum;
	public UILabel m_Label_RewardCondition;
	public GameObject m_InfoName;
	public UILabel m_Label_InfoName1;
	public UISprite m_Sprite_Discount;
	public UILabel m_Label_Discount;
	public UILabel m_Label_DiscountNum;
	public GameObject m_GameObject_FestivalA3;
	public GameObject m_Button_get;
	public GameObject m_Button_got;
	public GameObject m_Button_noget;
	public GameObject m_Button_charge;
	public GameObject m_Reward;
	public GameObject m_GameObject_AchievementInfo;
	public UISlider m_AchievementBar;
	public UILabel m_Label_AchievementProgress;
	public UILabel m_Label_AchievementTarget;


	/// <summary>
	/// Each lookup starts again from the root with a full path, so no line depends on another's
	/// result. Every path must still match the prefab hierarchy exactly.
	/// </summary>
	public override void InitView ()
	{
		// With no root object there is nothing to search, so the method returns and leaves every
		// field as it was.
		if (this.gameObject == null) 
			return;
		// If a path does not match, FindChild returns null, and reading .gameObject or calling
		// GetComponent on that null throws. The method then stops and every later field stays
		// unassigned.
		this.m_uipos = this.gameObject.transform.FindChild ("m_uipos").gameObject;
		// GetComponent returns null rather than throwing when the node exists but lacks the
		// component. A wrong component type therefore shows up only later, as a null field.
		this.m_Sprite_Bg = this.gameObject.transform.FindChild ("m_uipos/m_Sprite_Bg").GetComponent< UISprite > ();
		// Transform lookups also find inactive children, so a section can be switched off in the
		// prefab and still be cached here.
		this.m_GameObject_FestivalA1 = this.gameObject.transform.FindChild ("m_uipos/m_GameObject_FestivalA1").gameObject;
		this.m_RewardItemPos = this.gameObject.transform.FindChild ("m_uipos/m_GameObject_FestivalA1/m_RewardItemPos").gameObject;
		this.m_GetItemGroup = this.gameObject.transform.FindChild ("m_uipos/m_GameObject_FestivalA1/m_GetItemGroup").gameObject;
		this.m_Sprite_Complete = this.gameObject.transform.FindChild ("m_uipos/m_GameObject_FestivalA1/m_GetItemGroup/m_Sprite_Complete").GetComponent< UISprite > ();
		// Example: this path descends through m_uipos, m_GameObject_FestivalA1 and m_GetItemGroup
		// before reaching m_ButtonGet. Moving m_ButtonGet out of m_GetItemGroup breaks this line
		// and the two below it.
		this.m_ButtonGet = this.gameObject.transform.FindChild ("m_uipos/m_GameObject_FestivalA1/m_GetItemGroup/m_ButtonGet").gameObject;
		this.m_Background_ButtonGet = this.gameObject.transform.FindChild ("m_uipos/m_GameObject_FestivalA1/m_GetItemGroup/m_ButtonGet/m_Background_ButtonGet").GetComponent< UISprite > ();
		this.m_Label_ButtonGet = this.gameObject.transform.FindChild ("m_uipos/m_GameObject_FestivalA1/m_GetItemGroup/m_ButtonGet/m_Label_ButtonGet").GetComponent< UILabel > ();
		this.m_ButtonRecharge = this.gameObject.transform.FindChild ("m_uipos/m_GameObject_FestivalA1/m_GetItemGroup/m_ButtonRecharge").gameObject;
		this.m_ButtonGoto = this.gameObject.transform.FindChild ("m_uipos/m_GameObject_FestivalA1/m_GetItemGroup/m_ButtonGoto").gameObject;
		this.m_Label_LastTime = this.gameObject.transform.FindChild ("m_uipos/m_GameObject_FestivalA1/m_GetItemGroup/m_Label_LastTime").GetComponent< UILabel > ();
		this.m_Label_RewardPrice = this.gameObject.transform.FindChild ("m_uipos/m_GameObject_FestivalA1/m_GetItemGroup/m_Label_RewardPrice").GetComponent< UILabel > ();
		this.m_GameObject_FestivalA2 = this.gameObject.transform.FindChild ("m_uipos/m_GameObject_FestivalA2").gameObject;
		this.m_ExchangeItem = this.gameObject.transform.FindChild ("m_uipos/m_GameObject_FestivalA2/m_ExchangeItem").gameObject;
		this.m_Item = this.gameObject.transform.FindChild ("m_uipos/m_GameObject_FestivalA2/m_Item").gameObject;
		this.m_Button_exhausted = this.gameObject.transform.FindChild ("m_uipos/m_GameObject_FestivalA2/m_Button_exhausted").gameObject;
		this.m_Button_exchange = this.gameObject.transform.FindChild ("m_uipos/m_GameObject_FestivalA2/m_Button_exchange").gameObject;
		this.m_Label_lackNum = this.gameObject.transform.FindChild ("m_uipos/m_GameObject_FestivalA2/m_Label_lackNum").GetComponent< UILabel > ();
		this.m_Label_Rewardlack = this.gameObject.transform.FindChild ("m_uipos/m_GameObject_FestivalA2/m_Label_Rewardlack").GetComponent< UILabel > ();
		this.m_Label_ConditionNum = this.gameObject.transform.FindChild ("m_uipos/m_GameObject_FestivalA2/m_Label_ConditionNum").GetComponent< UILabel > ();
		this.m_Label_RewardCondition = this.gameObject.transform.FindChild ("m_uipos/m_GameObject_FestivalA2/m_Label_RewardCondition").GetComponent< UILabel > ();
		// The name group and the discount sprite are not children of any section, so deactivating
		// a section object does not hide them.
		this.m_InfoName = this.gameObject.transform.FindChild ("m_uipos/m_InfoName").gameObject;
		this.m_Label_InfoName1 = this.gameObject.transform.FindChild ("m_uipos/m_InfoName/m_Label_InfoName1").GetComponent< UILabel > ();
		this.m_Sprite_Discount = this.gameObject.transform.FindChild ("m_uipos/m_Sprite_Discount").GetComponent< UISprite > ();
		this.m_Label_Discount = this.gameObject.transform.FindChild ("m_uipos/m_Sprite_Discount/m_Label_Discount").GetComponent< UILabel > ();
		this.m_Label_DiscountNum = this.gameObject.transform.FindChild ("m_uipos/m_Sprite_Discount/m_Label_DiscountNum").GetComponent< UILabel > ();
		this.m_GameObject_FestivalA3 = this.gameObject.transform.FindChild ("m_uipos/m_GameObject_FestivalA3").gameObject;
		this.m_Button_get = this.gameObject.transform.FindChild ("m_uipos/m_GameObject_FestivalA3/m_Button_get").gameObject;
		this.m_Button_got = this.gameObject.transform.FindChild ("m_uipos/m_GameObject_FestivalA3/m_Button_got").gameObject;
		this.m_Button_noget = this.gameObject.transform.FindChild ("m_uipos/m_GameObject_FestivalA3/m_Button_noget").gameObject;
		this.m_Button_charge = this.gameObject.transform.FindChild ("m_uipos/m_GameObject_FestivalA3/m_Button_charge").gameObject;
		this.m_Reward = this.gameObject.transform.FindChild ("m_uipos/m_GameObject_FestivalA3/m_Reward").gameObject;
		this.m_GameObject_AchievementInfo = this.gameObject.transform.FindChild ("m_uipos/m_GameObject_FestivalA3/m_GameObject_AchievementInfo").gameObject;
		// The progress label is found beneath the bar node itself, while the target label sits
		// beside the bar inside m_GameObject_AchievementInfo.
		this.m_AchievementBar = this.gameObject.transform.FindChild ("m_uipos/m_GameObject_FestivalA3/m_GameObject_AchievementInfo/m_AchievementBar").GetComponent< UISlider > ();
		this.m_Label_AchievementProgress = this.gameObject.transform.FindChild ("m_uipos/m_GameObject_FestivalA3/m_GameObject_AchievementInfo/m_AchievementBar/m_Label_AchievementProgress").GetComponent< UILabel > ();
		this.m_Label_AchievementTarget = this.gameObject.transform.FindChild ("m_uipos/m_GameObject_FestivalA3/m_GameObject_AchievementInfo/m_Label_AchievementTarget").GetComponent< UILabel > ();
	}
}

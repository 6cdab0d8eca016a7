/*
 * Binds every widget of one recharge entry to public fields: icon, name, choose button, price
 * labels, and the present, month-card, recharge-gift and sold-out groups. InitView resolves each
 * widget by a slash-separated path searched from this object's transform. Where a field needs one,
 * it fetches the UILabel or UISprite component. The groups are cached as GameObjects, so code
 * using this view can switch a whole group on or off while still reaching the labels inside it on
 * their own.
 */
using UnityEngine;

public class UI_RechargeInfoUI : UIScriptInfo
{
	// /m_uipos/
	public GameObject m_uipos;
	
	// /m_uipos/m_Sprite_Icon
	public UISprite m_Sprite_Icon;
	
	// /m_uipos/m_Label_name
	public UILabel m_Label_name;
	
	// /m_uipos/m_Button_choose
	public GameObject m_Button_choose;
	
	// /m_uipos/m_Label_moneynums
	public UILabel m_Label_moneynums;
	
	// /m_uipos/GameObject_Bg/m_Label_CardMoney
	public UILabel m_Label_CardMoney;
	
	// /m_uipos/m_GameObject_Present
	public GameObject m_GameObject_Present;
	
	// /m_uipos/m_GameObject_Present/m_Sprite_Frist
	public UISprite m_Sprite_Frist;
	
	// /m_uipos/m_GameObject_Present/m_Sprite_diamond2
	public UISprite m_Sprite_diamond2;
	
	// /m_uipos/m_GameObject_Present/m_GameObject_PresentInfo
	public GameObject m_GameObject_PresentInfo;
	
	// /m_uipos/m_GameObject_Present/m_GameObject_PresentInfo/m_Sprite_diamond1
	public UISprite m_Sprite_diamond1;
	
	// /m_uipos/m_GameObject_Present/m_GameObject_PresentInfo/m_Label_FristCardreward
	public UILabel m_Label_FristCardreward;
	
	// /m_uipos/m_GameObject_Present/m_GameObject_PresentInfo/m_Label_Cardreward
	public UILabel m_Label_Cardreward;
	
	// /m_uipos/m_GameObject_MonthCard
	public GameObject m_GameObject_MonthCard;
	
	// /m_uipos/m_GameObject_MonthCard/m_Label_monthreward1
	public UILabel m_Label_monthreward1;
	
	// /m_uipos/m_GameObject_MonthCard/m_Label_monthreward2
	public UILabel m_Label_monthreward2;
	
	// /m_uipos/m_GameObject_MonthCard/m_Label_monthreward3
	public UILabel m_Label_monthreward3;
	
	// /m_uipos/m_GameObject_MonthCard/m_Label_monthdays
	public UILabel m_Label_monthdays;
	
	// /m_uipos/m_GameObject_RechargeGift
	public GameObject m_GameObject_RechargeGift;
	
	// /m_uipos/m_GameObject_RechargeGift/m_Label_RechargeGift
	public UILabel m_Label_RechargeGift;
	
	// /m_uipos/m_GameObject_RechargeGift/m_Sprite_RechargeGift
	public UISprite m_Sprite_RechargeGift;
	
	// /m_uipos/m_GameObject_RechargeGift/m_Label_RechargeGiftReward
	public UILabel m_Label_RechargeGiftReward;
	
	// /m_uipos/m_GameObject_RechargeGift/m_Label_TimeLimit
	public UILabel m_Label_TimeLimit;
	
	// /m_uipos/m_GameObject_SoldOut
	public GameObject m_GameObject_SoldOut;
	
	
	/// <summary>
	/// Lookups run top to bottom in one pass. If a path is missing, FindChild returns null, and
	/// reading .gameObject or calling GetComponent on it throws NullReferenceException, so every
	/// field after that point keeps its earlier value.
	/// </summary>
	public override void InitView()
	{
		// Unity's == reports a destroyed object as null too, in which case no lookup runs and the
		// fields stay as they were.
		if (this.gameObject == null)
		{
			return; 
		}
		m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject; 
		// GetComponent returns null rather than throwing when the node exists but carries no
		// UISprite. A wrong component type therefore shows up only later, when the field is used.
		m_Sprite_Icon = this.gameObject.transform.FindChild("m_uipos/m_Sprite_Icon").GetComponent<UISprite>(); 
		m_Label_name = this.gameObject.transform.FindChild("m_uipos/m_Label_name").GetComponent<UILabel>(); 
		m_Button_choose = this.gameObject.transform.FindChild("m_uipos/m_Button_choose").gameObject; 
		m_Label_moneynums = this.gameObject.transform.FindChild("m_uipos/m_Label_moneynums").GetComponent<UILabel>(); 
		// GameObject_Bg, without the m_ prefix, is only an intermediate node here. No field holds
		// it, yet renaming it in the prefab still breaks this lookup.
		m_Label_CardMoney = this.gameObject.transform.FindChild("m_uipos/GameObject_Bg/m_Label_CardMoney").GetComponent<UILabel>(); 
		m_GameObject_Present = this.gameObject.transform.FindChild("m_uipos/m_GameObject_Present").gameObject; 
		m_Sprite_Frist = this.gameObject.transform.FindChild("m_uipos/m_GameObject_Present/m_Sprite_Frist").GetComponent<UISprite>(); 
		m_Sprite_diamond2 = this.gameObject.transform.FindChild("m_uipos/m_GameObject_Present/m_Sprite_diamond2").GetComponent<UISprite>(); 
		// The present group nests a second container, and the three widgets below are found
		// through it, so both levels must keep their names.
		m_GameObject_PresentInfo = this.gameObject.transform.FindChild("m_uipos/m_GameObject_Present/m_GameObject_PresentInfo").gameObject; 
		m_Sprite_diamond1 = this.gameObject.transform.FindChild("m_uipos/m_GameObject_Present/m_GameObject_PresentInfo/m_Sprite_diamond1").GetComponent<UISprite>(); 
		m_Label_FristCardreward = this.gameObject.transform.FindChild("m_uipos/m_GameObject_Present/m_GameObject_PresentInfo/m_Label_FristCardreward").GetComponent<UILabel>(); 
		m_Label_Cardreward = this.gameObject.transform.FindChild("m_uipos/m_GameObject_Present/m_GameObject_PresentInfo/m_Label_Cardreward").GetComponent<UILabel>(); 
		// The four month-card labels are plain siblings, each found by its own full path rather
		// than through the cached group object.
		m_GameObject_MonthCard = this.gameObject.transform.FindChild("m_uipos/m_GameObject_MonthCard").gameObject; 
		m_Label_monthreward1 = this.gameObject.transform.FindChild("m_uipos/m_GameObject_MonthCard/m_Label_monthreward1").GetComponent<UILabel>(); 
		m_Label_monthreward2 = this.gameObject.transform.FindChild("m_uipos/m_GameObject_MonthCard/m_Label_monthreward2").GetComponent<UILabel>(); 
		m_Label_monthreward3 = this.gameObject.transform.FindChild("m_uipos/m_GameObject_MonthCard/m_Label_monthreward3").GetComponent<UILabel>(); 
		m_Label_monthdays = this.gameObject.transform.FindChild("m_uipos/m_GameObject_MonthCard/m_Label_monthdays").GetComponent<UILabel>(); 
		m_GameObject_RechargeGift = this.gameObject.transform.FindChild("m_uipos/m_GameObject_RechargeGift").gameObject; 
		m_Label_RechargeGift = this.gameObject.transform.FindChild("m_uipos/m_GameObject_RechargeGift/m_Label_RechargeGift").GetComponent<UILabel>(); 
		m_Sprite_RechargeGift = this.gameObject.transform.FindChild("m_uipos/m_GameObject_RechargeGift/m_Sprite_RechargeGift").GetComponent<UISprite>(); 
		m_Label_RechargeGiftReward = this.gameObject.transform.FindChild("m_uipos/m_GameObject_RechargeGift/m_Label_RechargeGiftReward").GetComponent<UILabel>(); 
		m_Label_TimeLimit = this.gameObject.transform.FindChild("m_uipos/m_GameObject_RechargeGift/m_Label_TimeLimit").GetComponent<UILabel>(); 
		// The sold-out marker is cached as a bare GameObject, with no component fetched.
		m_GameObject_SoldOut = this.gameObject.transform.FindChild("m_uipos/m_GameObject_SoldOut").gameObject; 
	}
}

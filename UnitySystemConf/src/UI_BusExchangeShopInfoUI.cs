/*
 * Fills the fields for one exchange-shop entry. Under m_uipos, InitView finds the background, a
 * discount badge with two labels, condition and shortfall labels with their numbers, the exchange
 * and exhausted buttons, and two item slots. Lookups start from the root transform, and a missing
 * node throws and leaves every later field unassigned.
 */
using UnityEngine;

public class UI_BusExchangeShopInfoUI : UIScriptInfo 
{
	public GameObject m_uipos;
	public UISprite m_Sprite_bg;
	public UISprite m_Sprite_Discount;
	public UILabel m_Label_Discount;
	public UILabel m_Label_DiscountNum;
	public UILabel m_Label_RewardCondition;
	public UILabel m_Label_ConditionNum;
	public UILabel m_Label_Rewardlack;
	public UILabel m_Label_lackNum;
	public GameObject m_Button_exchange;
	public GameObject m_Button_exhausted;
	public GameObject m_Item;
	public GameObject m_ExchangeItem;
	
	public override void InitView()
	{
		if(gameObject == null)
		{
			return;
		}
		
		m_uipos				= gameObject.transform.FindChild("m_uipos").gameObject;
		m_Sprite_bg			= gameObject.transform.FindChild("m_uipos/m_Sprite_bg").GetComponent<UISprite>();
		m_Sprite_Discount			= gameObject.transform.FindChild("m_uipos/m_Sprite_Discount").GetComponent<UISprite>();
		// Both discount labels are children of the discount sprite, not of m_uipos.
		m_Label_Discount			= gameObject.transform.FindChild("m_uipos/m_Sprite_Discount/m_Label_Discount").GetComponent<UILabel>();
		m_Label_DiscountNum			= gameObject.transform.FindChild("m_uipos/m_Sprite_Discount/m_Label_DiscountNum").GetComponent<UILabel>();
		m_Label_RewardCondition			= gameObject.transform.FindChild("m_uipos/m_Label_RewardCondition").GetComponent<UILabel>();
		m_Label_ConditionNum			= gameObject.transform.FindChild("m_uipos/m_Label_ConditionNum").GetComponent<UILabel>();
		m_Label_Rewardlack			= gameObject.transform.FindChild("m_uipos/m_Label_Rewardlack").GetComponent<UILabel>();
		m_Label_lackNum			= gameObject.transform.FindChild("m_uipos/m_Label_lackNum").GetComponent<UILabel>();
		// The exchange and exhausted buttons are stored as plain GameObjects and are siblings in
		// the same group.
		m_Button_exchange			= gameObject.transform.FindChild("m_uipos/m_Button_exchange").gameObject;
		m_Button_exhausted			= gameObject.transform.FindChild("m_uipos/m_Button_exhausted").gameObject;
		// m_Item and m_ExchangeItem are separate sibling slots, and only their GameObjects are
		// kept.
		m_Item			= gameObject.transform.FindChild("m_uipos/m_Item").gameObject;
		m_ExchangeItem			= gameObject.transform.FindChild("m_uipos/m_ExchangeItem").gameObject;
		
	}
		
}

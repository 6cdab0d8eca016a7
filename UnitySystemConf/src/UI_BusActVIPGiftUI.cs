/*
 * Binds the VIP gift window to its prefab. InitView first looks up the background sprite at the
 * root along with its label and three sprites, then the gift detail nodes and the bag list panel
 * under m_uipos. The detail nodes sit under GameObject_GiftInfoSelect and its title, item, price
 * and left-time subgroups, none of which get a field. If the object is null nothing is assigned,
 * and a missing node stops assignment at that lookup.
 */
using UnityEngine;

public class UI_BusActVIPGiftUI : UIScriptInfo 
{
	public UISprite m_Sprite_bg;
	public UILabel m_Label_bg1;
	public UISprite m_Sprite_bg2;
	public UISprite m_Sprite_bg4;
	public UISprite m_Sprite_bgblack;
	public GameObject m_uipos;
	public UILabel m_Label_GiftInfoTitle1;
	public GameObject m_GameObject_GiftInfoItem1;
	public GameObject m_GameObject_GiftInfoItem21;
	public GameObject m_GameObject_GiftInfoItem22;
	public GameObject m_GameObject_GiftInfoItem31;
	public GameObject m_GameObject_GiftInfoItem32;
	public GameObject m_GameObject_GiftInfoItem33;
	public UILabel m_Label_GiftVIPPriceNum;
	public UILabel m_Label_GiftOriPriceNum;
	public UILabel m_Label_GiftLeftTime;
	public GameObject m_Button_GiftBuy;
	public GameObject m_Button_GiftRecharge;
	public UILabel m_Label_VIPNotEnought;
	public GameObject m_Button_GiftBought;
	public GameObject m_Panel_Bag;
	
	public override void InitView()
	{
		if(gameObject == null)
		{
			return;
		}
		
		m_Sprite_bg			= gameObject.transform.FindChild("m_Sprite_bg").GetComponent<UISprite>();
		m_Label_bg1			= gameObject.transform.FindChild("m_Sprite_bg/m_Label_bg1").GetComponent<UILabel>();
		m_Sprite_bg2			= gameObject.transform.FindChild("m_Sprite_bg/m_Sprite_bg2").GetComponent<UISprite>();
		m_Sprite_bg4			= gameObject.transform.FindChild("m_Sprite_bg/m_Sprite_bg4").GetComponent<UISprite>();
		// Here the black sprite is a child of m_Sprite_bg, whereas UI_BusActUI looks it up under
		// m_uipos.
		m_Sprite_bgblack			= gameObject.transform.FindChild("m_Sprite_bg/m_Sprite_bgblack").GetComponent<UISprite>();
		m_uipos				= gameObject.transform.FindChild("m_uipos").gameObject;
		m_Label_GiftInfoTitle1			= gameObject.transform.FindChild("m_uipos/GameObject_GiftInfoSelect/GameObject_GiftInfoTitle/m_Label_GiftInfoTitle1").GetComponent<UILabel>();
		// Six item slots are stored, named 1, 21, 22, 31, 32 and 33, and all are siblings under
		// GameObject_GiftInfoItem.
		m_GameObject_GiftInfoItem1			= gameObject.transform.FindChild("m_uipos/GameObject_GiftInfoSelect/GameObject_GiftInfoItem/m_GameObject_GiftInfoItem1").gameObject;
		m_GameObject_GiftInfoItem21			= gameObject.transform.FindChild("m_uipos/GameObject_GiftInfoSelect/GameObject_GiftInfoItem/m_GameObject_GiftInfoItem21").gameObject;
		m_GameObject_GiftInfoItem22			= gameObject.transform.FindChild("m_uipos/GameObject_GiftInfoSelect/GameObject_GiftInfoItem/m_GameObject_GiftInfoItem22").gameObject;
		m_GameObject_GiftInfoItem31			= gameObject.transform.FindChild("m_uipos/GameObject_GiftInfoSelect/GameObject_GiftInfoItem/m_GameObject_GiftInfoItem31").gameObject;
		m_GameObject_GiftInfoItem32			= gameObject.transform.FindChild("m_uipos/GameObject_GiftInfoSelect/GameObject_GiftInfoItem/m_GameObject_GiftInfoItem32").gameObject;
		m_GameObject_GiftInfoItem33			= gameObject.transform.FindChild("m_uipos/GameObject_GiftInfoSelect/GameObject_GiftInfoItem/m_GameObject_GiftInfoItem33").gameObject;
		// The VIP price label and the original price label are siblings in the price group.
		m_Label_GiftVIPPriceNum			= gameObject.transform.FindChild("m_uipos/GameObject_GiftInfoSelect/GameObject_GiftPrice/m_Label_GiftVIPPriceNum").GetComponent<UILabel>();
		m_Label_GiftOriPriceNum			= gameObject.transform.FindChild("m_uipos/GameObject_GiftInfoSelect/GameObject_GiftPrice/m_Label_GiftOriPriceNum").GetComponent<UILabel>();
		m_Label_GiftLeftTime			= gameObject.transform.FindChild("m_uipos/GameObject_GiftInfoSelect/GameObject_GiftLeftTime/m_Label_GiftLeftTime").GetComponent<UILabel>();
		// The buy, recharge and bought buttons are stored as GameObjects side by side under the
		// detail group.
		m_Button_GiftBuy			= gameObject.transform.FindChild("m_uipos/GameObject_GiftInfoSelect/m_Button_GiftBuy").gameObject;
		m_Button_GiftRecharge			= gameObject.transform.FindChild("m_uipos/GameObject_GiftInfoSelect/m_Button_GiftRecharge").gameObject;
		// This label is a child of the recharge button, so its path passes through that button.
		m_Label_VIPNotEnought			= gameObject.transform.FindChild("m_uipos/GameObject_GiftInfoSelect/m_Button_GiftRecharge/m_Label_VIPNotEnought").GetComponent<UILabel>();
		m_Button_GiftBought			= gameObject.transform.FindChild("m_uipos/GameObject_GiftInfoSelect/m_Button_GiftBought").gameObject;
		// The bag panel is the only field taken from the GameObject_BagSelect branch.
		m_Panel_Bag			= gameObject.transform.FindChild("m_uipos/GameObject_BagSelect/m_Panel_Bag").gameObject;
		
	}
		
}

/*
 * Binds the widgets of a purchase confirmation panel by hierarchy path. The black backdrop sprite
 * sits directly at the root, beside m_uipos rather than inside it, while every other widget hangs
 * under m_uipos. The two icon-and-number pairs each sit under their own background node below
 * RewardPrice, so code can fill them independently.
 */
using UnityEngine;

public class UI_DiscountBuyConfirmUI : UIScriptInfo {
	
	
	
	public UISprite m_Sprite_bgblack                            ;
	public GameObject m_uipos									;
	public GameObject m_Title								;
	public UILabel m_Label_Title                            ;
	/// <summary>
	/// This is fetched with GetComponent&lt;UISprite&gt;, so the position node must carry a sprite
	/// component, or the field stays null.
	/// </summary>
	public UISprite m_DiscountBuyItemPos                        ;
	public UILabel m_Label_DiscountBuyItemName                  ;
	public UILabel m_Label_Tip                                  ;
	public UISprite m_Sprite_OriPriceIcon                       ;
	public UILabel m_Label_OriPriceNum                          ;
	public UISprite m_Sprite_CurPriceIcon                       ;
	public UILabel m_Label_CurPriceNum                          ;
	public GameObject m_Button_DiscountBuy						;
	public GameObject m_Button_close						;
	


	public override void InitView() {
		if(gameObject == null) { return; }
		m_Sprite_bgblack 						= gameObject.transform.FindChild("m_Sprite_bgblack").GetComponent<UISprite>();
		m_uipos 								= gameObject.transform.FindChild("m_uipos").gameObject;
		m_Title 						= gameObject.transform.FindChild("m_uipos/m_Title").gameObject;
		m_Label_Title 							= gameObject.transform.FindChild("m_uipos/m_Title/m_Label_Title").GetComponent<UILabel>();
		m_DiscountBuyItemPos 					= gameObject.transform.FindChild("m_uipos/m_DiscountBuyItemPos").GetComponent<UISprite>();
		m_Label_DiscountBuyItemName 			= gameObject.transform.FindChild("m_uipos/m_Label_DiscountBuyItemName").GetComponent<UILabel>();
		m_Label_Tip 							= gameObject.transform.FindChild("m_uipos/m_Label_Tip").GetComponent<UILabel>();
		// RewardPrice and the Sprite_*PriceBG nodes have no field of their own. They are only path
		// steps, so renaming one breaks both lookups beneath it.
		m_Sprite_OriPriceIcon 					= gameObject.transform.FindChild("m_uipos/RewardPrice/Sprite_OriPriceBG/m_Sprite_OriPriceIcon").GetComponent<UISprite>();
		m_Label_OriPriceNum 					= gameObject.transform.FindChild("m_uipos/RewardPrice/Sprite_OriPriceBG/m_Label_OriPriceNum").GetComponent<UILabel>();
		m_Sprite_CurPriceIcon 					= gameObject.transform.FindChild("m_uipos/RewardPrice/Sprite_CurPriceBG/m_Sprite_CurPriceIcon").GetComponent<UISprite>();
		m_Label_CurPriceNum 					= gameObject.transform.FindChild("m_uipos/RewardPrice/Sprite_CurPriceBG/m_Label_CurPriceNum").GetComponent<UILabel>();
		m_Button_DiscountBuy 					= gameObject.transform.FindChild("m_uipos/m_Button_DiscountBuy").gameObject;
		m_Button_close 					= gameObject.transform.FindChild("m_uipos/m_Button_close").gameObject;
	}

}

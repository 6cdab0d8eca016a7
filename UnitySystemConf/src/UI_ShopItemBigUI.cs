using UnityEngine;
/// <summary>
/// Large shop entry; paths are relative to this object, so each spawned entry binds its own
/// widgets.
/// </summary>
public  class UI_ShopItemBigUI : UIScriptInfo
{
	public GameObject m_uipos; //NGUI Auto generated
	public UISprite m_Sprite_SellLock; //NGUI Auto generated
	public UILabel m_Label_SummonNoPet; //NGUI Auto generated
	public UISprite m_Sprite_SellOut; //NGUI Auto generated
	public UILabel m_Label_ItemName; //NGUI Auto generated
	public GameObject m_Price; //NGUI Auto generated
	public GameObject m_Buy1; //NGUI Auto generated
	public UILabel m_Label_Buy; //NGUI Auto generated
	public UISprite m_Sprite_Buy; //NGUI Auto generated
	public GameObject m_Buy2; //NGUI Auto generated
	public UILabel m_Label_Buy2; //NGUI Auto generated
	public UISprite m_Sprite_Buy2; //NGUI Auto generated
	public GameObject m_PriceOne; //NGUI Auto generated
	public UILabel m_Label_BuyOne; //NGUI Auto generated
	public UISprite m_Sprite_BuyOne; //NGUI Auto generated
	public UISprite m_Sprite_BG; //NGUI Auto generated
	public GameObject m_ItemIconPos; //NGUI Auto generated
	public UILabel m_Label_ItemNum; //NGUI Auto generated
	public UILabel m_Label_Desc; //NGUI Auto generated
	public UILabel m_Label_DescTip; //NGUI Auto generated
	public GameObject m_Button_choose; //NGUI Auto generated

	public override void InitView() //NGUI Auto generated
	{
		if(this.gameObject == null) {  return; }
		m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
		m_Sprite_SellLock = this.gameObject.transform.FindChild("m_uipos/m_Sprite_SellLock").GetComponent<UISprite>();
		// Found inside the lock sprite, so this label shows only while the lock sprite is active.
		m_Label_SummonNoPet = this.gameObject.transform.FindChild("m_uipos/m_Sprite_SellLock/m_Label_SummonNoPet").GetComponent<UILabel>();
		m_Sprite_SellOut = this.gameObject.transform.FindChild("m_uipos/m_Sprite_SellOut").GetComponent<UISprite>();
		m_Label_ItemName = this.gameObject.transform.FindChild("m_uipos/m_Label_ItemName").GetComponent<UILabel>();
		m_Price = this.gameObject.transform.FindChild("m_uipos/m_Price").gameObject;
		m_Buy1 = this.gameObject.transform.FindChild("m_uipos/m_Price/m_Buy1").gameObject;
		m_Label_Buy = this.gameObject.transform.FindChild("m_uipos/m_Price/m_Buy1/m_Label_Buy").GetComponent<UILabel>();
		m_Sprite_Buy = this.gameObject.transform.FindChild("m_uipos/m_Price/m_Buy1/m_Sprite_Buy").GetComponent<UISprite>();
		m_Buy2 = this.gameObject.transform.FindChild("m_uipos/m_Price/m_Buy2").gameObject;
		m_Label_Buy2 = this.gameObject.transform.FindChild("m_uipos/m_Price/m_Buy2/m_Label_Buy2").GetComponent<UILabel>();
		m_Sprite_Buy2 = this.gameObject.transform.FindChild("m_uipos/m_Price/m_Buy2/m_Sprite_Buy2").GetComponent<UISprite>();
		// m_PriceOne is separate from m_Price, so a single price and the two-price pair can be
		// toggled apart.
		m_PriceOne = this.gameObject.transform.FindChild("m_uipos/m_PriceOne").gameObject;
		// "BuyOne" carries no m_ prefix and has no field, yet the path depends on that exact node
		// name.
		m_Label_BuyOne = this.gameObject.transform.FindChild("m_uipos/m_PriceOne/BuyOne/m_Label_BuyOne").GetComponent<UILabel>();
		m_Sprite_BuyOne = this.gameObject.transform.FindChild("m_uipos/m_PriceOne/BuyOne/m_Sprite_BuyOne").GetComponent<UISprite>();
		// The background sprite sits under an unbound holder node; renaming that holder breaks
		// this path as well.
		m_Sprite_BG = this.gameObject.transform.FindChild("m_uipos/GameObject_ShopItemBg/m_Sprite_BG").GetComponent<UISprite>();
		m_ItemIconPos = this.gameObject.transform.FindChild("m_uipos/m_ItemIconPos").gameObject;
		m_Label_ItemNum = this.gameObject.transform.FindChild("m_uipos/m_Label_ItemNum").GetComponent<UILabel>();
		m_Label_Desc = this.gameObject.transform.FindChild("m_uipos/m_Label_Desc").GetComponent<UILabel>();
		m_Label_DescTip = this.gameObject.transform.FindChild("m_uipos/m_Label_DescTip").GetComponent<UILabel>();
		m_Button_choose = this.gameObject.transform.FindChild("m_uipos/m_Button_choose").gameObject;

	}
}

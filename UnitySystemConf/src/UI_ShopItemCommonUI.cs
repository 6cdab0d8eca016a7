using UnityEngine;
/// <summary>
/// Entry layout with one price and a sold-out mark.
/// </summary>
public  class UI_ShopItemCommonUI : UIScriptInfo
{
	public GameObject m_uipos; //NGUI Auto generated
	public UILabel m_Label_ItemName; //NGUI Auto generated
	public UISprite m_ItemIconPos; //NGUI Auto generated
	public UILabel m_Label_ItemNum; //NGUI Auto generated
	public GameObject m_Price; //NGUI Auto generated
	public UILabel m_Label_Buy; //NGUI Auto generated
	public UISprite m_Sprite_Buy; //NGUI Auto generated
	public UISprite m_Sprite_SellOut; //NGUI Auto generated
	public UILabel m_Label_SoldOut; //NGUI Auto generated
	public GameObject m_Button_choose; //NGUI Auto generated
	public GameObject m_GameObject_Sale; //NGUI Auto generated
	public UILabel m_Label_Sale; //NGUI Auto generated
	public UILabel m_Label_SaleNum; //NGUI Auto generated
	public UILabel m_Label_Need; //NGUI Auto generated

	public override void InitView() //NGUI Auto generated
	{
		if(this.gameObject == null) {  return; }
		m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
		m_Label_ItemName = this.gameObject.transform.FindChild("m_uipos/m_Label_ItemName").GetComponent<UILabel>();
		// The icon node must carry a UISprite component, not just exist.
		m_ItemIconPos = this.gameObject.transform.FindChild("m_uipos/m_ItemIconPos").GetComponent<UISprite>();
		m_Label_ItemNum = this.gameObject.transform.FindChild("m_uipos/m_Label_ItemNum").GetComponent<UILabel>();
		m_Price = this.gameObject.transform.FindChild("m_uipos/m_Price").gameObject;
		m_Label_Buy = this.gameObject.transform.FindChild("m_uipos/m_Price/m_Label_Buy").GetComponent<UILabel>();
		m_Sprite_Buy = this.gameObject.transform.FindChild("m_uipos/m_Price/m_Sprite_Buy").GetComponent<UISprite>();
		m_Sprite_SellOut = this.gameObject.transform.FindChild("m_uipos/m_Sprite_SellOut").GetComponent<UISprite>();
		// The sold-out label is a child of the sold-out sprite and is shown or hidden with it.
		m_Label_SoldOut = this.gameObject.transform.FindChild("m_uipos/m_Sprite_SellOut/m_Label_SoldOut").GetComponent<UILabel>();
		m_Button_choose = this.gameObject.transform.FindChild("m_uipos/m_Button_choose").gameObject;
		m_GameObject_Sale = this.gameObject.transform.FindChild("m_uipos/m_GameObject_Sale").gameObject;
		// Both sale labels sit under m_GameObject_Sale; toggling that parent shows or hides the
		// whole discount badge.
		m_Label_Sale = this.gameObject.transform.FindChild("m_uipos/m_GameObject_Sale/m_Label_Sale").GetComponent<UILabel>();
		m_Label_SaleNum = this.gameObject.transform.FindChild("m_uipos/m_GameObject_Sale/m_Label_SaleNum").GetComponent<UILabel>();
		m_Label_Need = this.gameObject.transform.FindChild("m_uipos/m_Label_Need").GetComponent<UILabel>();

	}
}

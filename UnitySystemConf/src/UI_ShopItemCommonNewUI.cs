using UnityEngine;
/// <summary>
/// Entry layout with two price nodes, each holding its own label and sprite directly, with no m_Buy
/// wrapper.
/// </summary>
public  class UI_ShopItemCommonNewUI : UIScriptInfo
{
	public GameObject m_uipos; //NGUI Auto generated
	public UILabel m_Label_ItemName; //NGUI Auto generated
	public GameObject m_Price1; //NGUI Auto generated
	public UILabel m_Label_Buy1; //NGUI Auto generated
	public UISprite m_Sprite_Buy1; //NGUI Auto generated
	public GameObject m_Price2; //NGUI Auto generated
	public UILabel m_Label_Buy2; //NGUI Auto generated
	public UISprite m_Sprite_Buy2; //NGUI Auto generated
	public GameObject m_Button_choose; //NGUI Auto generated
	public GameObject m_GameObject_Sale; //NGUI Auto generated
	public UILabel m_Label_SaleNum; //NGUI Auto generated
	public GameObject m_GameObject_Item; //NGUI Auto generated
	public UISprite m_ItemIconPos; //NGUI Auto generated
	public UISprite m_Sprite_SellOut; //NGUI Auto generated
	public UILabel m_Label_Need; //NGUI Auto generated

	public override void InitView() //NGUI Auto generated
	{
		if(this.gameObject == null) {  return; }
		m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
		m_Label_ItemName = this.gameObject.transform.FindChild("m_uipos/m_Label_ItemName").GetComponent<UILabel>();
		m_Price1 = this.gameObject.transform.FindChild("m_uipos/m_Price1").gameObject;
		m_Label_Buy1 = this.gameObject.transform.FindChild("m_uipos/m_Price1/m_Label_Buy1").GetComponent<UILabel>();
		m_Sprite_Buy1 = this.gameObject.transform.FindChild("m_uipos/m_Price1/m_Sprite_Buy1").GetComponent<UISprite>();
		m_Price2 = this.gameObject.transform.FindChild("m_uipos/m_Price2").gameObject;
		m_Label_Buy2 = this.gameObject.transform.FindChild("m_uipos/m_Price2/m_Label_Buy2").GetComponent<UILabel>();
		m_Sprite_Buy2 = this.gameObject.transform.FindChild("m_uipos/m_Price2/m_Sprite_Buy2").GetComponent<UISprite>();
		m_Button_choose = this.gameObject.transform.FindChild("m_uipos/m_Button_choose").gameObject;
		m_GameObject_Sale = this.gameObject.transform.FindChild("m_uipos/m_GameObject_Sale").gameObject;
		m_Label_SaleNum = this.gameObject.transform.FindChild("m_uipos/m_GameObject_Sale/m_Label_SaleNum").GetComponent<UILabel>();
		m_GameObject_Item = this.gameObject.transform.FindChild("m_uipos/m_GameObject_Item").gameObject;
		// The icon position is bound as a UISprite, so that node must carry a UISprite or
		// GetComponent returns null without an error here.
		m_ItemIconPos = this.gameObject.transform.FindChild("m_uipos/m_GameObject_Item/m_ItemIconPos").GetComponent<UISprite>();
		// The sold-out sprite shares m_GameObject_Item with the icon, so hiding that parent hides
		// both.
		m_Sprite_SellOut = this.gameObject.transform.FindChild("m_uipos/m_GameObject_Item/m_Sprite_SellOut").GetComponent<UISprite>();
		m_Label_Need = this.gameObject.transform.FindChild("m_uipos/m_Label_Need").GetComponent<UILabel>();

	}
}

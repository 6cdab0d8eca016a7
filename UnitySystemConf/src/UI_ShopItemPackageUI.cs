using UnityEngine;
/// <summary>
/// Bundle entry: background, tip, one price and a sold-out mark.
/// </summary>
public  class UI_ShopItemPackageUI : UIScriptInfo
{
	public GameObject m_uipos; //NGUI Auto generated
	public UISprite m_Sprite_BG; //NGUI Auto generated
	public UILabel m_Label_Tip; //NGUI Auto generated
	public UILabel m_Label_Buy; //NGUI Auto generated
	public UISprite m_Sprite_Buy; //NGUI Auto generated
	public UISprite m_Sprite_SellOut; //NGUI Auto generated

	public override void InitView() //NGUI Auto generated
	{
		if(this.gameObject == null) {  return; }
		m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
		m_Sprite_BG = this.gameObject.transform.FindChild("m_uipos/m_Sprite_BG").GetComponent<UISprite>();
		// TipPos and Button_Buy are unbound holder nodes, but their names are still part of these
		// paths.
		m_Label_Tip = this.gameObject.transform.FindChild("m_uipos/TipPos/m_Label_Tip").GetComponent<UILabel>();
		m_Label_Buy = this.gameObject.transform.FindChild("m_uipos/Button_Buy/m_Label_Buy").GetComponent<UILabel>();
		m_Sprite_Buy = this.gameObject.transform.FindChild("m_uipos/Button_Buy/m_Sprite_Buy").GetComponent<UISprite>();
		m_Sprite_SellOut = this.gameObject.transform.FindChild("m_uipos/m_Sprite_SellOut").GetComponent<UISprite>();

	}
}

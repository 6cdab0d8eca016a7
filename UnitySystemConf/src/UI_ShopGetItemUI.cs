using UnityEngine;
/// <summary>
/// Binds the item-received popup's widgets by fixed child paths under this object, so renaming or
/// moving any node in the prefab breaks the lookup.
/// </summary>
public  class UI_ShopGetItemUI : UIScriptInfo
{
	public UISprite m_Sprite_title; //NGUI Auto generated
	public UISprite m_Sprite_bgblack; //NGUI Auto generated
	public UILabel m_Label_text; //NGUI Auto generated
	public GameObject m_uipos; //NGUI Auto generated
	public GameObject m_Button_Confirm; //NGUI Auto generated
	public UISprite m_Background_Confirm; //NGUI Auto generated
	public UILabel m_Label_Confirm; //NGUI Auto generated
	public UILabel m_Label_ItemName; //NGUI Auto generated
	public UILabel m_Label_ItemDec; //NGUI Auto generated
	public GameObject m_GameObject_ItemPos; //NGUI Auto generated
	public GameObject m_Button_Close; //NGUI Auto generated
	public GameObject m_Price; //NGUI Auto generated
	public GameObject m_Buy1; //NGUI Auto generated
	public UILabel m_Label_Buy; //NGUI Auto generated
	public UISprite m_Sprite_Buy; //NGUI Auto generated
	public GameObject m_Buy2; //NGUI Auto generated
	public UILabel m_Label_Buy2; //NGUI Auto generated
	public UISprite m_Sprite_Buy2; //NGUI Auto generated

	public override void InitView() //NGUI Auto generated
	{
		// Unity's overloaded null check also catches a destroyed object; on that path every field
		// keeps its earlier value.
		if(this.gameObject == null) {  return; }
		// FindChild returns null for a missing path, and the chained GetComponent or gameObject
		// access then throws, so InitView stops at the first broken path.
		m_Sprite_title = this.gameObject.transform.FindChild("GameObject_bgm/m_Sprite_title").GetComponent<UISprite>();
		m_Sprite_bgblack = this.gameObject.transform.FindChild("GameObject_bgm/m_Sprite_bgblack").GetComponent<UISprite>();
		m_Label_text = this.gameObject.transform.FindChild("GameObject_bgm/m_Label_text").GetComponent<UILabel>();
		m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
		// Confirm sits under m_uipos, so hiding or moving m_uipos takes the button, name,
		// description and prices with it.
		m_Button_Confirm = this.gameObject.transform.FindChild("m_uipos/m_Button_Confirm").gameObject;
		m_Background_Confirm = this.gameObject.transform.FindChild("m_uipos/m_Button_Confirm/m_Background_Confirm").GetComponent<UISprite>();
		m_Label_Confirm = this.gameObject.transform.FindChild("m_uipos/m_Button_Confirm/m_Label_Confirm").GetComponent<UILabel>();
		m_Label_ItemName = this.gameObject.transform.FindChild("m_uipos/m_Label_ItemName").GetComponent<UILabel>();
		m_Label_ItemDec = this.gameObject.transform.FindChild("m_uipos/m_Label_ItemDec").GetComponent<UILabel>();
		m_GameObject_ItemPos = this.gameObject.transform.FindChild("m_uipos/m_GameObject_ItemPos").gameObject;
		m_Button_Close = this.gameObject.transform.FindChild("m_uipos/m_Button_Close").gameObject;
		m_Price = this.gameObject.transform.FindChild("m_uipos/m_Price").gameObject;
		// Two price slots live under m_Price, each a label with a currency sprite.
		m_Buy1 = this.gameObject.transform.FindChild("m_uipos/m_Price/m_Buy1").gameObject;
		m_Label_Buy = this.gameObject.transform.FindChild("m_uipos/m_Price/m_Buy1/m_Label_Buy").GetComponent<UILabel>();
		m_Sprite_Buy = this.gameObject.transform.FindChild("m_uipos/m_Price/m_Buy1/m_Sprite_Buy").GetComponent<UISprite>();
		m_Buy2 = this.gameObject.transform.FindChild("m_uipos/m_Price/m_Buy2").gameObject;
		m_Label_Buy2 = this.gameObject.transform.FindChild("m_uipos/m_Price/m_Buy2/m_Label_Buy2").GetComponent<UILabel>();
		m_Sprite_Buy2 = this.gameObject.transform.FindChild("m_uipos/m_Price/m_Buy2/m_Sprite_Buy2").GetComponent<UISprite>();

	}
}

/*
 * Binds the sell dialog's scene nodes to fields by fixed paths under the root node m_UI_pos. That
 * root is spelled differently from the m_uipos root used by the other shop views, so paths cannot
 * be copied between them unchanged.
 */
using UnityEngine;
public  class UI_ShopSellsUI : UIScriptInfo
{
	public GameObject m_UI_pos; //NGUI Auto generated
	public GameObject m_Button_BuyClose; //NGUI Auto generated
	public GameObject m_Button_SellConfirm; //NGUI Auto generated
	public GameObject m_ItemIcon_List; //NGUI Auto generated
	public UILabel m_Label_titletext; //NGUI Auto generated
	public UILabel m_Label_textbg1; //NGUI Auto generated
	public UISprite m_Sprite_bg1; //NGUI Auto generated
	public UISprite m_Sprite_bg2; //NGUI Auto generated
	public UISprite m_Sprite_bg4; //NGUI Auto generated
	public UISprite m_Sprite_bgblack; //NGUI Auto generated
	public UISprite m_Sprite_SellGold; //NGUI Auto generated
	public UILabel m_Labell_SellGolds; //NGUI Auto generated

	/// <summary>
	/// Apart from the two buttons and the icon list, every label and sprite is found under
	/// Sprite_bgpos, a node kept in no field. The gold amount label sits one level deeper, inside
	/// m_Sprite_SellGold.
	/// </summary>
	public override void InitView() //NGUI Auto generated
	{
		// Returns before any lookup when there is no root object; otherwise a missing path throws
		// on the chained member access.
		if(this.gameObject == null) {  return; }
		// Every later path begins with this root name, including its capital letters.
		m_UI_pos = this.gameObject.transform.FindChild("m_UI_pos").gameObject;
		m_Button_BuyClose = this.gameObject.transform.FindChild("m_UI_pos/m_Button_BuyClose").gameObject;
		m_Button_SellConfirm = this.gameObject.transform.FindChild("m_UI_pos/m_Button_SellConfirm").gameObject;
		m_ItemIcon_List = this.gameObject.transform.FindChild("m_UI_pos/m_ItemIcon_List").gameObject;
		m_Label_titletext = this.gameObject.transform.FindChild("m_UI_pos/Sprite_bgpos/m_Label_titletext").GetComponent<UILabel>();
		m_Label_textbg1 = this.gameObject.transform.FindChild("m_UI_pos/Sprite_bgpos/m_Label_textbg1").GetComponent<UILabel>();
		m_Sprite_bg1 = this.gameObject.transform.FindChild("m_UI_pos/Sprite_bgpos/m_Sprite_bg1").GetComponent<UISprite>();
		m_Sprite_bg2 = this.gameObject.transform.FindChild("m_UI_pos/Sprite_bgpos/m_Sprite_bg2").GetComponent<UISprite>();
		m_Sprite_bg4 = this.gameObject.transform.FindChild("m_UI_pos/Sprite_bgpos/m_Sprite_bg4").GetComponent<UISprite>();
		m_Sprite_bgblack = this.gameObject.transform.FindChild("m_UI_pos/Sprite_bgpos/m_Sprite_bgblack").GetComponent<UISprite>();
		m_Sprite_SellGold = this.gameObject.transform.FindChild("m_UI_pos/Sprite_bgpos/m_Sprite_SellGold").GetComponent<UISprite>();
		m_Labell_SellGolds = this.gameObject.transform.FindChild("m_UI_pos/Sprite_bgpos/m_Sprite_SellGold/m_Labell_SellGolds").GetComponent<UILabel>();

	}
}

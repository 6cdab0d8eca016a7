/*
 * Binds the shop screen's scene nodes to typed fields. InitView walks fixed slash-separated paths
 * from the root object and stores each node either as its GameObject or as the UILabel or UISprite
 * component on it. The paths mirror the prefab hierarchy exactly. If a node is renamed or moved,
 * its lookup returns null, the chained .gameObject or GetComponent call throws, and the remaining
 * bindings are skipped. The fields are filled only by InitView here, so reading them before it
 * runs gives whatever value they held before.
 */
using UnityEngine;
public  class UI_ShopNewUI : UIScriptInfo
{
	public GameObject m_uipos; //NGUI Auto generated
	public GameObject m_TopTitle; //NGUI Auto generated
	public UILabel m_Label_TopTitle; //NGUI Auto generated
	public UISprite m_Sprite_TopBG; //NGUI Auto generated
	public GameObject m_CloseButton; //NGUI Auto generated
	public GameObject m_GameObject_Bg; //NGUI Auto generated
	public UISprite m_Sprite_Bg6; //NGUI Auto generated
	public GameObject m_GameObject_ButtomList; //NGUI Auto generated
	public GameObject m_Button_Item; //NGUI Auto generated
	public UILabel m_Label_Item; //NGUI Auto generated
	public UISprite m_Sprite_ItemRed0; //NGUI Auto generated
	public GameObject m_GameObject_ItemList; //NGUI Auto generated
	public GameObject m_ItemList; //NGUI Auto generated
	public UISprite m_Sprite_DragBg; //NGUI Auto generated
	public GameObject m_GameObject_ShopTips; //NGUI Auto generated
	public GameObject m_UI_BuyShopRefresh; //NGUI Auto generated
	public GameObject m_button_BuyShopRefresh; //NGUI Auto generated
	public GameObject m_Button_BuyConfirm; //NGUI Auto generated
	public UISprite m_Background_BuyConfirm; //NGUI Auto generated
	public UILabel m_Label_BuyConfirmText; //NGUI Auto generated
	public UILabel m_Label_BuyConfirmnums; //NGUI Auto generated
	public GameObject m_Button_BuyClose; //NGUI Auto generated
	public GameObject m_GameObject_charge; //NGUI Auto generated
	public UILabel m_Label_BuyConfirmText2; //NGUI Auto generated
	public UILabel m_Label_BuyConfirmnums2; //NGUI Auto generated
	public GameObject m_Button_BuyConfirm2; //NGUI Auto generated
	public GameObject m_GameObject_GoToCharge; //NGUI Auto generated
	public GameObject m_Button_GoToCharge; //NGUI Auto generated
	public GameObject m_Button_GoToChargeClose; //NGUI Auto generated

	/// <summary>
	/// Each lookup starts again from this.gameObject's transform with a full path, so no line
	/// depends on another's result and the lines can be reordered. Transform.FindChild treats each
	/// '/' as one step down the child hierarchy.
	/// </summary>
	public override void InitView() //NGUI Auto generated
	{
		// With no root object the method returns before any lookup, leaving every field at its
		// earlier value instead of throwing.
		if(this.gameObject == null) {  return; }
		// m_uipos is the container every other path passes through, so renaming it in the prefab
		// breaks all the lookups below.
		m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
		m_TopTitle = this.gameObject.transform.FindChild("m_uipos/m_TopTitle").gameObject;
		m_Label_TopTitle = this.gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Label_TopTitle").GetComponent<UILabel>();
		m_Sprite_TopBG = this.gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Sprite_TopBG").GetComponent<UISprite>();
		// The close button, title label and title background are children of m_TopTitle, so
		// deactivating that node also hides them.
		m_CloseButton = this.gameObject.transform.FindChild("m_uipos/m_TopTitle/m_CloseButton").gameObject;
		m_GameObject_Bg = this.gameObject.transform.FindChild("m_uipos/m_GameObject_Bg").gameObject;
		m_Sprite_Bg6 = this.gameObject.transform.FindChild("m_uipos/m_GameObject_Bg/m_Sprite_Bg6").GetComponent<UISprite>();
		m_GameObject_ButtomList = this.gameObject.transform.FindChild("m_uipos/m_GameObject_ButtomList").gameObject;
		m_Button_Item = this.gameObject.transform.FindChild("m_uipos/m_GameObject_ButtomList/m_Button_Item").gameObject;
		// The label and m_Sprite_ItemRed0 are children of the item button, so they move and hide
		// with it.
		m_Label_Item = this.gameObject.transform.FindChild("m_uipos/m_GameObject_ButtomList/m_Button_Item/m_Label_Item").GetComponent<UILabel>();
		m_Sprite_ItemRed0 = this.gameObject.transform.FindChild("m_uipos/m_GameObject_ButtomList/m_Button_Item/m_Sprite_ItemRed0").GetComponent<UISprite>();
		m_GameObject_ItemList = this.gameObject.transform.FindChild("m_uipos/m_GameObject_ItemList").gameObject;
		m_ItemList = this.gameObject.transform.FindChild("m_uipos/m_GameObject_ItemList/m_ItemList").gameObject;
		m_Sprite_DragBg = this.gameObject.transform.FindChild("m_uipos/m_GameObject_ItemList/m_Sprite_DragBg").GetComponent<UISprite>();
		m_GameObject_ShopTips = this.gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips").gameObject;
		m_UI_BuyShopRefresh = this.gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips/m_UI_BuyShopRefresh").gameObject;
		// The refresh dialog nests its confirm button, both text labels and its close button under
		// m_button_BuyShopRefresh. The path must keep that node's lowercase "button", because
		// names are matched exactly.
		m_button_BuyShopRefresh = this.gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips/m_UI_BuyShopRefresh/m_button_BuyShopRefresh").gameObject;
		m_Button_BuyConfirm = this.gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips/m_UI_BuyShopRefresh/m_button_BuyShopRefresh/m_Button_BuyConfirm").gameObject;
		m_Background_BuyConfirm = this.gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips/m_UI_BuyShopRefresh/m_button_BuyShopRefresh/m_Button_BuyConfirm/m_Background_BuyConfirm").GetComponent<UISprite>();
		m_Label_BuyConfirmText = this.gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips/m_UI_BuyShopRefresh/m_button_BuyShopRefresh/m_Label_BuyConfirmText").GetComponent<UILabel>();
		m_Label_BuyConfirmnums = this.gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips/m_UI_BuyShopRefresh/m_button_BuyShopRefresh/m_Label_BuyConfirmnums").GetComponent<UILabel>();
		m_Button_BuyClose = this.gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips/m_UI_BuyShopRefresh/m_button_BuyShopRefresh/m_Button_BuyClose").gameObject;
		// m_GameObject_charge sits beside m_button_BuyShopRefresh under the same parent, with its
		// own text pair and confirm button, so toggling one group does not hide the other.
		m_GameObject_charge = this.gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips/m_UI_BuyShopRefresh/m_GameObject_charge").gameObject;
		m_Label_BuyConfirmText2 = this.gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips/m_UI_BuyShopRefresh/m_GameObject_charge/m_Label_BuyConfirmText2").GetComponent<UILabel>();
		m_Label_BuyConfirmnums2 = this.gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips/m_UI_BuyShopRefresh/m_GameObject_charge/m_Label_BuyConfirmnums2").GetComponent<UILabel>();
		m_Button_BuyConfirm2 = this.gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips/m_UI_BuyShopRefresh/m_GameObject_charge/m_Button_BuyConfirm2").gameObject;
		// m_GameObject_GoToCharge hangs directly under m_GameObject_ShopTips, beside the refresh
		// dialog rather than inside it.
		m_GameObject_GoToCharge = this.gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips/m_GameObject_GoToCharge").gameObject;
		// The path steps through GameObject__GoToChargeDec, a node kept in no field, so that
		// intermediate name must also stay exactly as written.
		m_Button_GoToCharge = this.gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips/m_GameObject_GoToCharge/GameObject__GoToChargeDec/m_Button_GoToCharge").gameObject;
		m_Button_GoToChargeClose = this.gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips/m_GameObject_GoToCharge/m_Button_GoToChargeClose").gameObject;
	}
}

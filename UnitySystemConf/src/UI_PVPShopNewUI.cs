/*
 * Resolves a screen's objects and widgets into public fields. Each comes from a slash-separated
 * path that starts at m_uipos under the root object and descends one named node per slash. Lookups
 * run in order, and a missing node makes its line throw, so the fields after it stay unset.
 * Renaming or moving any node requires editing every path that passes through it.
 */
using UnityEngine;

public class UI_PVPShopNewUI : UIScriptInfo
{
    
        public GameObject m_uipos ;
        public GameObject m_TopTitle ;
        public UILabel m_Label_TopTitle ;
        public UISprite m_Sprite_TopBG ;
        public GameObject m_CloseButton ;
        public GameObject m_GameObject_Bg ;
        public UISprite m_Sprite_Bg6 ;
        public GameObject m_GameObject_ItemList ;
        public GameObject m_ItemListPos ;
        public UISprite m_Sprite_DragBg ;
        public GameObject m_GameObject_ShopTips ;
        public GameObject m_UI_BuyShopRefresh ;
        public GameObject m_button_BuyShopRefresh ;
        public GameObject m_Button_BuyConfirm ;
        public UISprite m_Background_BuyConfirm ;
        public UILabel m_Label_BuyConfirmText ;
        public UILabel m_Label_BuyConfirmnums ;
        public GameObject m_Button_BuyClose ;
        public GameObject m_GameObject_charge ;
        public UILabel m_Label_BuyConfirmText2 ;
        public UILabel m_Label_BuyConfirmnums2 ;
        public GameObject m_Button_BuyConfirm2 ;
        public GameObject m_GameObject_GoToCharge ;
        public GameObject m_Button_GoToCharge ;
        public GameObject m_Button_GoToChargeClose ;
        public GameObject m_GameObject_IconPos ;
        public GameObject m_Item ;
        public UILabel m_Label_Gold ;
        public UISprite m_Sprite_Icon ;
        public UILabel m_Label_OwnCurrent ;
	
	public override void InitView()
	{
		// Returning here on a null or destroyed root leaves every field unassigned.
		if(gameObject == null) return;
		
				// The first two lines cover the title bar; the close button here is named
				// m_CloseButton, unlike the m_Button_ names used elsewhere in this class.
				m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
				m_TopTitle = gameObject.transform.FindChild("m_uipos/m_TopTitle").gameObject;
				m_Label_TopTitle = gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Label_TopTitle").GetComponent<UILabel>();
				m_Sprite_TopBG = gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Sprite_TopBG").GetComponent<UISprite>();
				m_CloseButton = gameObject.transform.FindChild("m_uipos/m_TopTitle/m_CloseButton").gameObject;
				m_GameObject_Bg = gameObject.transform.FindChild("m_uipos/m_GameObject_Bg").gameObject;
				m_Sprite_Bg6 = gameObject.transform.FindChild("m_uipos/m_GameObject_Bg/m_Sprite_Bg6").GetComponent<UISprite>();
				m_GameObject_ItemList = gameObject.transform.FindChild("m_uipos/m_GameObject_ItemList").gameObject;
				m_ItemListPos = gameObject.transform.FindChild("m_uipos/m_GameObject_ItemList/m_ItemListPos").gameObject;
				m_Sprite_DragBg = gameObject.transform.FindChild("m_uipos/m_GameObject_ItemList/m_Sprite_DragBg").GetComponent<UISprite>();
				m_GameObject_ShopTips = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips").gameObject;
				m_UI_BuyShopRefresh = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips/m_UI_BuyShopRefresh").gameObject;
				m_button_BuyShopRefresh = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips/m_UI_BuyShopRefresh/m_button_BuyShopRefresh").gameObject;
				// This is the deepest path, five nodes below m_uipos: m_GameObject_ShopTips, then
				// m_UI_BuyShopRefresh, then m_button_BuyShopRefresh, then m_Button_BuyConfirm. Its
				// background sprite comes on the next line. The segment m_button_BuyShopRefresh is
				// spelled with a lowercase b and must match the node as written.
				m_Button_BuyConfirm = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips/m_UI_BuyShopRefresh/m_button_BuyShopRefresh/m_Button_BuyConfirm").gameObject;
				m_Background_BuyConfirm = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips/m_UI_BuyShopRefresh/m_button_BuyShopRefresh/m_Button_BuyConfirm/m_Background_BuyConfirm").GetComponent<UISprite>();
				m_Label_BuyConfirmText = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips/m_UI_BuyShopRefresh/m_button_BuyShopRefresh/m_Label_BuyConfirmText").GetComponent<UILabel>();
				m_Label_BuyConfirmnums = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips/m_UI_BuyShopRefresh/m_button_BuyShopRefresh/m_Label_BuyConfirmnums").GetComponent<UILabel>();
				m_Button_BuyClose = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips/m_UI_BuyShopRefresh/m_button_BuyShopRefresh/m_Button_BuyClose").gameObject;
				// m_GameObject_charge is a sibling of m_button_BuyShopRefresh inside
				// m_UI_BuyShopRefresh, so its two labels and button sit beside the first confirm
				// group, not inside it.
				m_GameObject_charge = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips/m_UI_BuyShopRefresh/m_GameObject_charge").gameObject;
				m_Label_BuyConfirmText2 = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips/m_UI_BuyShopRefresh/m_GameObject_charge/m_Label_BuyConfirmText2").GetComponent<UILabel>();
				m_Label_BuyConfirmnums2 = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips/m_UI_BuyShopRefresh/m_GameObject_charge/m_Label_BuyConfirmnums2").GetComponent<UILabel>();
				m_Button_BuyConfirm2 = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips/m_UI_BuyShopRefresh/m_GameObject_charge/m_Button_BuyConfirm2").gameObject;
				m_GameObject_GoToCharge = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips/m_GameObject_GoToCharge").gameObject;
				// GameObject__GoToChargeDec, with its double underscore, is a grouping node that
				// has no field and lies only on this button's path.
				m_Button_GoToCharge = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips/m_GameObject_GoToCharge/GameObject__GoToChargeDec/m_Button_GoToCharge").gameObject;
				m_Button_GoToChargeClose = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips/m_GameObject_GoToCharge/m_Button_GoToChargeClose").gameObject;
				m_GameObject_IconPos = gameObject.transform.FindChild("m_uipos/m_GameObject_IconPos").gameObject;
				// The gold label and icon sprite are children of m_Item, so they move with it.
				m_Item = gameObject.transform.FindChild("m_uipos/m_GameObject_IconPos/m_Item").gameObject;
				m_Label_Gold = gameObject.transform.FindChild("m_uipos/m_GameObject_IconPos/m_Item/m_Label_Gold").GetComponent<UILabel>();
				m_Sprite_Icon = gameObject.transform.FindChild("m_uipos/m_GameObject_IconPos/m_Item/m_Sprite_Icon").GetComponent<UISprite>();
				// m_Label_OwnCurrent is a sibling of m_Item under m_GameObject_IconPos.
				m_Label_OwnCurrent = gameObject.transform.FindChild("m_uipos/m_GameObject_IconPos/m_Label_OwnCurrent").GetComponent<UILabel>();
	}
	
}

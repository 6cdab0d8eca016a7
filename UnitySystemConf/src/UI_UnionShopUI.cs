
/// <summary>
/// Binds the nodes of a shop panel's hierarchy to public fields so other code can use them without
/// searching the scene. InitView is the only method. It first checks that gameObject exists. It
/// then resolves every field by a slash-separated path from that root. Containers and buttons are
/// stored as the GameObject itself, while sprites and labels are stored as their UISprite or
/// UILabel component. InitView is what fills the fields; until it runs they hold whatever was
/// assigned to them before.
/// </summary>
public class UI_UnionShopUI : UIScriptInfo
{
	/// <summary>
	/// Top container of the panel; every path that InitView resolves in this class begins with its
	/// name.
	/// </summary>
	public UnityEngine.GameObject m_uipos;
	public UnityEngine.GameObject m_TopTitle;
	public UISprite m_Sprite_TopBG;
	public UnityEngine.GameObject m_CloseButton;
	public UnityEngine.GameObject m_GameObject_Bg;
	public UISprite m_Sprite_Bg3;
	public UISprite m_Sprite_Bg6;
	public UnityEngine.GameObject m_Button_Shop1;
	public UILabel m_Label_Shop1;
	public UnityEngine.GameObject m_Button_Shop2;
	public UILabel m_Label_Shop2;
	public UISprite m_Sprite_ShopRed2;
	public UnityEngine.GameObject m_GameObject_ShopList1;
	public UnityEngine.GameObject m_ItemList1;
	public UISprite m_Sprite_ReFresh;
	public UISprite m_Sprite_DragBg1;
	public UILabel m_Label_RefreshTime;
	public UnityEngine.GameObject m_Button_Refresh;
	public UISprite m_Background_Refresh;
	public UnityEngine.GameObject m_GameObject_ShopList2;
	public UnityEngine.GameObject m_ItemList2;
	public UISprite m_Sprite_DragBg2;
	public UnityEngine.GameObject m_GameObject_ShopTips;
	public UnityEngine.GameObject m_UI_BuyShopRefresh;
	public UnityEngine.GameObject m_button_BuyShopRefresh;
	public UnityEngine.GameObject m_Button_BuyConfirm;
	public UISprite m_Background_BuyConfirm;
	public UILabel m_Label_BuyConfirmText;
	public UILabel m_Label_BuyConfirmnums;
	public UnityEngine.GameObject m_Button_BuyClose;
	public UnityEngine.GameObject m_GameObject_charge;
	public UILabel m_Label_BuyConfirmText2;
	public UILabel m_Label_BuyConfirmnums2;
	public UnityEngine.GameObject m_Button_BuyConfirm2;
	public UnityEngine.GameObject m_GameObject_GoToCharge;
	public UnityEngine.GameObject m_Button_GoToCharge;
	public UnityEngine.GameObject m_Button_GoToChargeClose;

	// Use this for initialization  
	public override void InitView()
	{
		// Without a root object there is nothing to search, so the method returns before any
		// lookup and every field keeps its previous value.
		if (null == gameObject)
		{
			return ;
		}
			// Each lookup starts again from the root transform instead of from a parent found
			// earlier, so the order of these assignments does not change what is bound. If a path
			// is missing, FindChild yields null and the following .gameObject or GetComponent call
			// throws, which ends the method and leaves every later field unassigned.
			m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
			m_TopTitle = gameObject.transform.FindChild("m_uipos/m_TopTitle").gameObject;
			// When the node exists but carries no UISprite, GetComponent gives null, so this field
			// can end up null without any exception, unlike a missing node.
			m_Sprite_TopBG = gameObject.transform.FindChild("m_uipos/m_TopTitle/m_Sprite_TopBG").GetComponent<UISprite>();
			m_CloseButton = gameObject.transform.FindChild("m_uipos/m_TopTitle/m_CloseButton").gameObject;
			m_GameObject_Bg = gameObject.transform.FindChild("m_uipos/m_GameObject_Bg").gameObject;
			m_Sprite_Bg3 = gameObject.transform.FindChild("m_uipos/m_GameObject_Bg/m_Sprite_Bg3").GetComponent<UISprite>();
			m_Sprite_Bg6 = gameObject.transform.FindChild("m_uipos/m_GameObject_Bg/m_Sprite_Bg6").GetComponent<UISprite>();
			// GameObject_ButtomList is only a path segment with no field of its own; it must match
			// the hierarchy name exactly as written here.
			m_Button_Shop1 = gameObject.transform.FindChild("m_uipos/GameObject_ButtomList/m_Button_Shop1").gameObject;
			m_Label_Shop1 = gameObject.transform.FindChild("m_uipos/GameObject_ButtomList/m_Button_Shop1/m_Label_Shop1").GetComponent<UILabel>();
			m_Button_Shop2 = gameObject.transform.FindChild("m_uipos/GameObject_ButtomList/m_Button_Shop2").gameObject;
			m_Label_Shop2 = gameObject.transform.FindChild("m_uipos/GameObject_ButtomList/m_Button_Shop2/m_Label_Shop2").GetComponent<UILabel>();
			// This sprite is a child of the second shop button, so it is found under that button's
			// path and not beside the labels.
			m_Sprite_ShopRed2 = gameObject.transform.FindChild("m_uipos/GameObject_ButtomList/m_Button_Shop2/m_Sprite_ShopRed2").GetComponent<UISprite>();
			m_GameObject_ShopList1 = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopList1").gameObject;
			m_ItemList1 = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopList1/m_ItemList1").gameObject;
			// Both sprites sit inside m_ItemList1, so they belong to the list node rather than to
			// the surrounding m_GameObject_ShopList1.
			m_Sprite_ReFresh = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopList1/m_ItemList1/m_Sprite_ReFresh").GetComponent<UISprite>();
			m_Sprite_DragBg1 = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopList1/m_ItemList1/m_Sprite_DragBg1").GetComponent<UISprite>();
			// The refresh time label and refresh button are siblings of m_ItemList1 under
			// m_GameObject_ShopList1, not children of the list.
			m_Label_RefreshTime = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopList1/m_Label_RefreshTime").GetComponent<UILabel>();
			m_Button_Refresh = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopList1/m_Button_Refresh").gameObject;
			m_Background_Refresh = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopList1/m_Button_Refresh/m_Background_Refresh").GetComponent<UISprite>();
			m_GameObject_ShopList2 = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopList2").gameObject;
			m_ItemList2 = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopList2/m_ItemList2").gameObject;
			m_Sprite_DragBg2 = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopList2/m_ItemList2/m_Sprite_DragBg2").GetComponent<UISprite>();
			m_GameObject_ShopTips = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips").gameObject;
			// The tips subtree nests several levels deep: m_GameObject_ShopTips contains
			// m_UI_BuyShopRefresh, which contains the container m_button_BuyShopRefresh
			// (lower-case b), which holds the confirm button, both labels and the close button
			// bound below.
			m_UI_BuyShopRefresh = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips/m_UI_BuyShopRefresh").gameObject;
			m_button_BuyShopRefresh = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips/m_UI_BuyShopRefresh/m_button_BuyShopRefresh").gameObject;
			m_Button_BuyConfirm = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips/m_UI_BuyShopRefresh/m_button_BuyShopRefresh/m_Button_BuyConfirm").gameObject;
			// Found one level below m_Button_BuyConfirm, so renaming that button node also breaks
			// this path.
			m_Background_BuyConfirm = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips/m_UI_BuyShopRefresh/m_button_BuyShopRefresh/m_Button_BuyConfirm/m_Background_BuyConfirm").GetComponent<UISprite>();
			m_Label_BuyConfirmText = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips/m_UI_BuyShopRefresh/m_button_BuyShopRefresh/m_Label_BuyConfirmText").GetComponent<UILabel>();
			m_Label_BuyConfirmnums = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips/m_UI_BuyShopRefresh/m_button_BuyShopRefresh/m_Label_BuyConfirmnums").GetComponent<UILabel>();
			m_Button_BuyClose = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips/m_UI_BuyShopRefresh/m_button_BuyShopRefresh/m_Button_BuyClose").gameObject;
			// m_GameObject_charge is a sibling of m_button_BuyShopRefresh under
			// m_UI_BuyShopRefresh and holds a second text, count and confirm set that is kept in
			// separate fields with a 2 suffix.
			m_GameObject_charge = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips/m_UI_BuyShopRefresh/m_GameObject_charge").gameObject;
			m_Label_BuyConfirmText2 = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips/m_UI_BuyShopRefresh/m_GameObject_charge/m_Label_BuyConfirmText2").GetComponent<UILabel>();
			m_Label_BuyConfirmnums2 = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips/m_UI_BuyShopRefresh/m_GameObject_charge/m_Label_BuyConfirmnums2").GetComponent<UILabel>();
			m_Button_BuyConfirm2 = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips/m_UI_BuyShopRefresh/m_GameObject_charge/m_Button_BuyConfirm2").gameObject;
			m_GameObject_GoToCharge = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips/m_GameObject_GoToCharge").gameObject;
			// The path passes through GameObject__GoToChargeDec (two underscores), which has no
			// field; the close button on the next line sits directly under m_GameObject_GoToCharge
			// instead.
			m_Button_GoToCharge = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips/m_GameObject_GoToCharge/GameObject__GoToChargeDec/m_Button_GoToCharge").gameObject;
			m_Button_GoToChargeClose = gameObject.transform.FindChild("m_uipos/m_GameObject_ShopTips/m_GameObject_GoToCharge/m_Button_GoToChargeClose").gameObject;
	}
}

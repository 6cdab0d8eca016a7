/*
 * Binds a shop screen built on UIScriptInfo to its prefab hierarchy. InitView walks fixed
 * slash-separated paths under the root gameObject with Transform.FindChild and stores each hit in
 * a public field, either as a GameObject or as the UISprite or UILabel component on that node. The
 * paths fall into three subtrees: m_TopTitle, m_UI_pos and GameObject_Tips. InitView is the only
 * code in this class that fills the fields, so before it runs, or when the root is null, they keep
 * their prior values.
 */
using UnityEngine;

public class UI_ShopUI : UIScriptInfo
{
	public GameObject m_TopTitle;
	public UISprite m_Sprite_ShopTitlebg;
	public UILabel m_Label_ShopName;
	public GameObject m_Button_Closeshop;
	public GameObject m_UI_pos;
	public UISprite m_Sprite_bg;
	public UISprite m_Sprite_bg4;
	public UISprite m_Sprite_bgblack;
	public UISprite m_Sprite_ShopBefore;
	public GameObject m_GameObject_ModelPos;
	public GameObject m_Button_shop1;
	public UISprite m_Sprite_RedPoint_shop1;
	public GameObject m_Button_shop2;
	public UISprite m_Sprite_RedPoint_shop2;
	public GameObject m_Button_shop3;
	public UISprite m_Sprite_RedPoint_shop3;
	public GameObject m_GoodsPanel;
	public GameObject m_ShopItemBigPos;
	public GameObject m_ShopItemCommonPos;
	public UISprite m_Sprite_ShopReFresh;
	public UISprite m_Sprite_bgm8left;
	public UISprite m_Sprite_bgm8right;
	public GameObject m_GameObject_ShopBanner;
	public UILabel m_Label_RefreshTime;
	public GameObject m_Button_Refresh;
	public UISprite m_Background_Refresh;
	public GameObject m_Button_FreeRefresh;
	public GameObject m_GameObject_WarCoin;
	public UILabel m_Label_pvpcurrencyNum;
	public GameObject m_GameObject_SpringHuntCoin;
	public UILabel m_Label_SHNum;
	public GameObject m_GameObject_BadgeCoin;
	public UILabel m_Label_BgNum;
	public GameObject m_NPCPos;
	public GameObject m_UI_BuyShopRefresh;
	public GameObject m_button_BuyShopRefresh;
	public GameObject m_Button_BuyConfirm;
	public UISprite m_Background_BuyConfirm;
	public UILabel m_Label_BuyConfirmText;
	public UILabel m_Label_BuyConfirmnums;
	public GameObject m_Button_BuyClose;
	public GameObject m_GameObject_charge;
	public UILabel m_Label_BuyConfirmText2;
	public UILabel m_Label_BuyConfirmnums2;
	public GameObject m_Button_BuyConfirm2;
	public GameObject m_GameObject_GoToCharge;
	public GameObject m_Button_GoToCharge;
	public GameObject m_Button_GoToChargeClose;

	/// <summary>
	/// Each path is resolved from the root transform, not from a field cached a line earlier. The
	/// lines can therefore be reordered freely, but renaming or moving an intermediate node such as
	/// m_UI_pos or GameObject_Tips breaks every path that passes through it. Every named node must
	/// exist: FindChild returns null for a missing path, and the .gameObject or GetComponent call
	/// chained on it then throws a NullReferenceException, which stops the remaining bindings.
	/// </summary>
	public override void InitView()
	{
		// A null root leaves every field untouched instead of attempting lookups that could not
		// succeed.
		if (gameObject == null)
		{
			return;
		}

		// The title bar subtree: the shop name label, its background sprite and the close button
		// all sit under m_TopTitle.
		m_TopTitle = gameObject.transform.FindChild("m_TopTitle").gameObject;
		m_Sprite_ShopTitlebg = gameObject.transform.FindChild("m_TopTitle/m_Sprite_ShopTitlebg").GetComponent<UISprite>();
		m_Label_ShopName = gameObject.transform.FindChild("m_TopTitle/m_Label_ShopName").GetComponent<UILabel>();
		m_Button_Closeshop = gameObject.transform.FindChild("m_TopTitle/m_Button_Closeshop").gameObject;
		// Everything from here down to m_NPCPos lives under m_UI_pos. The four background sprites
		// share the GameObject_bg node, which has no field, so only their own nodes are kept.
		m_UI_pos = gameObject.transform.FindChild("m_UI_pos").gameObject;
		m_Sprite_bg = gameObject.transform.FindChild("m_UI_pos/GameObject_bg/m_Sprite_bg").GetComponent<UISprite>();
		m_Sprite_bg4 = gameObject.transform.FindChild("m_UI_pos/GameObject_bg/m_Sprite_bg4").GetComponent<UISprite>();
		m_Sprite_bgblack = gameObject.transform.FindChild("m_UI_pos/GameObject_bg/m_Sprite_bgblack").GetComponent<UISprite>();
		m_Sprite_ShopBefore = gameObject.transform.FindChild("m_UI_pos/GameObject_bg/m_Sprite_ShopBefore").GetComponent<UISprite>();
		m_GameObject_ModelPos = gameObject.transform.FindChild("m_UI_pos/m_GameObject_ModelPos").gameObject;
		// Each of the three shop buttons has its own red point sprite as a direct child, found by
		// extending the button's path.
		m_Button_shop1 = gameObject.transform.FindChild("m_UI_pos/UI_buttons/m_Button_shop1").gameObject;
		m_Sprite_RedPoint_shop1 = gameObject.transform.FindChild("m_UI_pos/UI_buttons/m_Button_shop1/m_Sprite_RedPoint_shop1").GetComponent<UISprite>();
		m_Button_shop2 = gameObject.transform.FindChild("m_UI_pos/UI_buttons/m_Button_shop2").gameObject;
		m_Sprite_RedPoint_shop2 = gameObject.transform.FindChild("m_UI_pos/UI_buttons/m_Button_shop2/m_Sprite_RedPoint_shop2").GetComponent<UISprite>();
		m_Button_shop3 = gameObject.transform.FindChild("m_UI_pos/UI_buttons/m_Button_shop3").gameObject;
		m_Sprite_RedPoint_shop3 = gameObject.transform.FindChild("m_UI_pos/UI_buttons/m_Button_shop3/m_Sprite_RedPoint_shop3").GetComponent<UISprite>();
		// m_GoodsPanel holds two position nodes and a sprite, while the GoodsBox node above it is
		// only a path step and is not stored.
		m_GoodsPanel = gameObject.transform.FindChild("m_UI_pos/GoodsBox/m_GoodsPanel").gameObject;
		m_ShopItemBigPos = gameObject.transform.FindChild("m_UI_pos/GoodsBox/m_GoodsPanel/m_ShopItemBigPos").gameObject;
		m_ShopItemCommonPos = gameObject.transform.FindChild("m_UI_pos/GoodsBox/m_GoodsPanel/m_ShopItemCommonPos").gameObject;
		m_Sprite_ShopReFresh = gameObject.transform.FindChild("m_UI_pos/GoodsBox/m_GoodsPanel/m_Sprite_ShopReFresh").GetComponent<UISprite>();
		m_Sprite_bgm8left = gameObject.transform.FindChild("m_UI_pos/m_Sprite_bgm8left").GetComponent<UISprite>();
		m_Sprite_bgm8right = gameObject.transform.FindChild("m_UI_pos/m_Sprite_bgm8right").GetComponent<UISprite>();
		// The banner groups the refresh time label and two buttons. The UISprite for
		// m_Button_Refresh is taken from a child node, not from the button's own node.
		m_GameObject_ShopBanner = gameObject.transform.FindChild("m_UI_pos/m_GameObject_ShopBanner").gameObject;
		m_Label_RefreshTime = gameObject.transform.FindChild("m_UI_pos/m_GameObject_ShopBanner/m_Label_RefreshTime").GetComponent<UILabel>();
		m_Button_Refresh = gameObject.transform.FindChild("m_UI_pos/m_GameObject_ShopBanner/m_Button_Refresh").gameObject;
		m_Background_Refresh = gameObject.transform.FindChild("m_UI_pos/m_GameObject_ShopBanner/m_Button_Refresh/m_Background_Refresh").GetComponent<UISprite>();
		m_Button_FreeRefresh = gameObject.transform.FindChild("m_UI_pos/m_GameObject_ShopBanner/m_Button_FreeRefresh").gameObject;
		// Three currency containers follow the same pattern: the container is kept as a
		// GameObject, and its number label is a UILabel taken from a direct child.
		m_GameObject_WarCoin = gameObject.transform.FindChild("m_UI_pos/m_GameObject_WarCoin").gameObject;
		m_Label_pvpcurrencyNum = gameObject.transform.FindChild("m_UI_pos/m_GameObject_WarCoin/m_Label_pvpcurrencyNum").GetComponent<UILabel>();
		m_GameObject_SpringHuntCoin = gameObject.transform.FindChild("m_UI_pos/m_GameObject_SpringHuntCoin").gameObject;
		m_Label_SHNum = gameObject.transform.FindChild("m_UI_pos/m_GameObject_SpringHuntCoin/m_Label_SHNum").GetComponent<UILabel>();
		m_GameObject_BadgeCoin = gameObject.transform.FindChild("m_UI_pos/m_GameObject_BadgeCoin").gameObject;
		m_Label_BgNum = gameObject.transform.FindChild("m_UI_pos/m_GameObject_BadgeCoin/m_Label_BgNum").GetComponent<UILabel>();
		m_NPCPos = gameObject.transform.FindChild("m_UI_pos/m_NPCPos").gameObject;
		// GameObject_Tips is a sibling of m_UI_pos, not inside it. m_UI_BuyShopRefresh contains
		// two groups, m_button_BuyShopRefresh and m_GameObject_charge, and each group has its own
		// text label, number label and confirm button.
		m_UI_BuyShopRefresh = gameObject.transform.FindChild("GameObject_Tips/m_UI_BuyShopRefresh").gameObject;
		m_button_BuyShopRefresh = gameObject.transform.FindChild("GameObject_Tips/m_UI_BuyShopRefresh/m_button_BuyShopRefresh").gameObject;
		m_Button_BuyConfirm = gameObject.transform.FindChild("GameObject_Tips/m_UI_BuyShopRefresh/m_button_BuyShopRefresh/m_Button_BuyConfirm").gameObject;
		m_Background_BuyConfirm = gameObject.transform.FindChild("GameObject_Tips/m_UI_BuyShopRefresh/m_button_BuyShopRefresh/m_Button_BuyConfirm/m_Background_BuyConfirm").GetComponent<UISprite>();
		m_Label_BuyConfirmText = gameObject.transform.FindChild("GameObject_Tips/m_UI_BuyShopRefresh/m_button_BuyShopRefresh/m_Label_BuyConfirmText").GetComponent<UILabel>();
		m_Label_BuyConfirmnums = gameObject.transform.FindChild("GameObject_Tips/m_UI_BuyShopRefresh/m_button_BuyShopRefresh/m_Label_BuyConfirmnums").GetComponent<UILabel>();
		m_Button_BuyClose = gameObject.transform.FindChild("GameObject_Tips/m_UI_BuyShopRefresh/m_button_BuyShopRefresh/m_Button_BuyClose").gameObject;
		m_GameObject_charge = gameObject.transform.FindChild("GameObject_Tips/m_UI_BuyShopRefresh/m_GameObject_charge").gameObject;
		m_Label_BuyConfirmText2 = gameObject.transform.FindChild("GameObject_Tips/m_UI_BuyShopRefresh/m_GameObject_charge/m_Label_BuyConfirmText2").GetComponent<UILabel>();
		m_Label_BuyConfirmnums2 = gameObject.transform.FindChild("GameObject_Tips/m_UI_BuyShopRefresh/m_GameObject_charge/m_Label_BuyConfirmnums2").GetComponent<UILabel>();
		m_Button_BuyConfirm2 = gameObject.transform.FindChild("GameObject_Tips/m_UI_BuyShopRefresh/m_GameObject_charge/m_Button_BuyConfirm2").gameObject;
		// m_Button_GoToCharge is reached through an extra node below m_GameObject_GoToCharge that
		// has no field, while its close button is a direct child, so the two paths differ in
		// depth.
		m_GameObject_GoToCharge = gameObject.transform.FindChild("GameObject_Tips/m_GameObject_GoToCharge").gameObject;
		m_Button_GoToCharge = gameObject.transform.FindChild("GameObject_Tips/m_GameObject_GoToCharge/GameObject__GoToChargeDec/m_Button_GoToCharge").gameObject;
		m_Button_GoToChargeClose = gameObject.transform.FindChild("GameObject_Tips/m_GameObject_GoToCharge/m_Button_GoToChargeClose").gameObject;
	}
}

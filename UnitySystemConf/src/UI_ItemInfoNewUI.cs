/*
 * Binds the widgets of an item detail view. There is a shop group with a buy label, buy count,
 * money-type sprite, price and dark background, plus a close button and the item's corner,
 * description, icon, level, name, count, one more label and quality sprite. InitView resolves each
 * by a fixed path from the root in one pass.
 */
using UnityEngine;

public class UI_ItemInfoNewUI : UIScriptInfo
{
    public GameObject m_ShopGroup;
    public UILabel m_Label_Buy;
    public UILabel m_itemBuyNum;
    public UISprite m_MoneyType;
    public UILabel m_Price;
    public UISprite m_Sprite_bgblack;
    public GameObject m_Button_close;
    public UISprite m_corner;
    public UILabel m_itemDes;
    public UISprite m_ItemIcon;
    public UILabel m_itemLevel;
    public UILabel m_itemName;
    public UILabel m_itemNum;
    public UILabel m_ProLabel;
    public UISprite m_quality;
    public override void InitView()
    {
        if(this.gameObject == null)
        {
            return;
        }
        // Everything under m_ShopGroup belongs to the purchase section, so deactivating that one
        // object hides the whole section while the item details stay visible.
        m_ShopGroup = this.gameObject.transform.FindChild("m_ShopGroup").gameObject;
        // The buy label sits inside Button_Buy, a node with no field of its own, so among these
        // fields the button is reached through this label's parent transform.
        m_Label_Buy = this.gameObject.transform.FindChild("m_ShopGroup/Button_Buy/m_Label_Buy").GetComponent<UILabel>();
        m_itemBuyNum = this.gameObject.transform.FindChild("m_ShopGroup/m_itemBuyNum").GetComponent<UILabel>();
        m_MoneyType = this.gameObject.transform.FindChild("m_ShopGroup/m_MoneyType").GetComponent<UISprite>();
        m_Price = this.gameObject.transform.FindChild("m_ShopGroup/m_Price").GetComponent<UILabel>();
        m_Sprite_bgblack = this.gameObject.transform.FindChild("m_ShopGroup/m_Sprite_bgblack").GetComponent<UISprite>();
        // From here on, the close button and item detail widgets are looked up directly under the
        // root, outside the shop group.
        m_Button_close = this.gameObject.transform.FindChild("m_Button_close").gameObject;
        m_corner = this.gameObject.transform.FindChild("m_corner").GetComponent<UISprite>();
        m_itemDes = this.gameObject.transform.FindChild("m_itemDes").GetComponent<UILabel>();
        m_ItemIcon = this.gameObject.transform.FindChild("m_ItemIcon").GetComponent<UISprite>();
        m_itemLevel = this.gameObject.transform.FindChild("m_itemLevel").GetComponent<UILabel>();
        m_itemName = this.gameObject.transform.FindChild("m_itemName").GetComponent<UILabel>();
        m_itemNum = this.gameObject.transform.FindChild("m_itemNum").GetComponent<UILabel>();
        m_ProLabel = this.gameObject.transform.FindChild("m_ProLabel").GetComponent<UILabel>();
        m_quality = this.gameObject.transform.FindChild("m_quality").GetComponent<UISprite>();
    }
}

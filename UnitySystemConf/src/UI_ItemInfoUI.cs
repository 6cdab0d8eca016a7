/*
 * Binds the widgets of an item detail view that holds several action groups. These are a gold
 * line, a shop purchase group, a bag group with three action buttons, four numbered buttons, a
 * close button, a compound slot, the item's icon and text fields, and an achievement-shop group
 * with two price rows. InitView resolves each widget by a fixed path from the root and stores it
 * in a public field, overwriting earlier values.
 */
using UnityEngine;

public class UI_ItemInfoUI : UIScriptInfo
{
    public UILabel m_itemGold;
    public UISprite m_Sprite_gold;
    public UILabel m_itemGoldbg;
    public GameObject m_ShopGroup;
    public GameObject m_Buttonbuy;
    public UILabel m_itemBuyNum;
    public UISprite m_MoneyType;
    public UILabel m_Price;
    public GameObject m_BagGroup;
    public GameObject m_ButtonQuarry;
    public GameObject m_ButtonUse;
    public GameObject m_ButtonDecompose;
    public GameObject m_Button0;
    public GameObject m_Button1;
    public GameObject m_Button2;
    public GameObject m_Button3;
    public GameObject m_Button_close;
    public GameObject m_compoundPos;
    public UISprite m_corner;
    public UILabel m_itemDes;
    public UISprite m_ItemIcon;
    public UILabel m_itemNum;
    public UILabel m_itemLevelTitle;
    public UILabel m_itemLevel;
    public UILabel m_itemName;
    public UILabel m_ProLabel;
    public UISprite m_quality;
    public GameObject m_GameObject_ShopAchievement;
    public GameObject m_Button_BuyAchievement;
    public UISprite m_Sprite_Priceicon1;
    public UILabel m_Label_PriceNum1;
    public UISprite m_Sprite_Priceicon2;
    public UILabel m_Label_PriceNum2;
    public UILabel m_Label_ShopAchievementNum;
    public override void InitView()
    {
        // Without a root object the method returns before any lookup, so all fields keep whatever
        // they held.
        if(this.gameObject == null)
        {
            return;
        }
                // m_itemGold is both a label and the parent of the gold sprite and its background
                // label, so deactivating it hides all three.
                m_itemGold = this.gameObject.transform.FindChild("m_itemGold").GetComponent<UILabel>();
        m_Sprite_gold = this.gameObject.transform.FindChild("m_itemGold/m_Sprite_gold").GetComponent<UISprite>();
        m_itemGoldbg = this.gameObject.transform.FindChild("m_itemGold/m_itemGoldbg").GetComponent<UILabel>();
        // The shop group and the bag group are separate subtrees, so each can be shown or hidden
        // without touching the other.
        m_ShopGroup = this.gameObject.transform.FindChild("m_ShopGroup").gameObject;
        m_Buttonbuy = this.gameObject.transform.FindChild("m_ShopGroup/m_Buttonbuy").gameObject;
        m_itemBuyNum = this.gameObject.transform.FindChild("m_ShopGroup/m_itemBuyNum").GetComponent<UILabel>();
        m_MoneyType = this.gameObject.transform.FindChild("m_ShopGroup/m_MoneyType").GetComponent<UISprite>();
        m_Price = this.gameObject.transform.FindChild("m_ShopGroup/m_Price").GetComponent<UILabel>();
        m_BagGroup = this.gameObject.transform.FindChild("m_BagGroup").gameObject;
        m_ButtonQuarry = this.gameObject.transform.FindChild("m_BagGroup/m_ButtonQuarry").gameObject;
        m_ButtonUse = this.gameObject.transform.FindChild("m_BagGroup/m_ButtonUse").gameObject;
        m_ButtonDecompose = this.gameObject.transform.FindChild("m_BagGroup/m_ButtonDecompose").gameObject;
        // The four numbered buttons hang directly under the root, outside both groups, so the
        // groups' visibility does not affect them.
        m_Button0 = this.gameObject.transform.FindChild("m_Button0").gameObject;
        m_Button1 = this.gameObject.transform.FindChild("m_Button1").gameObject;
        m_Button2 = this.gameObject.transform.FindChild("m_Button2").gameObject;
        m_Button3 = this.gameObject.transform.FindChild("m_Button3").gameObject;
        m_Button_close = this.gameObject.transform.FindChild("m_Button_close").gameObject;
        // The compound slot is stored as a plain GameObject, with no widget component fetched.
        m_compoundPos = this.gameObject.transform.FindChild("m_compoundPos").gameObject;
        m_corner = this.gameObject.transform.FindChild("m_corner").GetComponent<UISprite>();
        m_itemDes = this.gameObject.transform.FindChild("m_itemDes").GetComponent<UILabel>();
        m_ItemIcon = this.gameObject.transform.FindChild("m_ItemIcon").GetComponent<UISprite>();
        m_itemNum = this.gameObject.transform.FindChild("m_itemNum").GetComponent<UILabel>();
        // The level has a title label and a value label, so the two can be set or hidden
        // separately.
        m_itemLevelTitle = this.gameObject.transform.FindChild("m_itemLevelTitle").GetComponent<UILabel>();
        m_itemLevel = this.gameObject.transform.FindChild("m_itemLevel").GetComponent<UILabel>();
        m_itemName = this.gameObject.transform.FindChild("m_itemName").GetComponent<UILabel>();
        m_ProLabel = this.gameObject.transform.FindChild("m_ProLabel").GetComponent<UILabel>();
        m_quality = this.gameObject.transform.FindChild("m_quality").GetComponent<UISprite>();
        // The achievement-shop group holds a buy button, two price rows and a count label. Each
        // row's icon and number sit under a group, GameObject_AchievementPrice1 or
        // GameObject_AchievementPrice2, that has no field of its own.
        m_GameObject_ShopAchievement = this.gameObject.transform.FindChild("m_GameObject_ShopAchievement").gameObject;
        m_Button_BuyAchievement = this.gameObject.transform.FindChild("m_GameObject_ShopAchievement/m_Button_BuyAchievement").gameObject;
        m_Sprite_Priceicon1 = this.gameObject.transform.FindChild("m_GameObject_ShopAchievement/GameObject_AchievementPrice1/m_Sprite_Priceicon1").GetComponent<UISprite>();
        m_Label_PriceNum1 = this.gameObject.transform.FindChild("m_GameObject_ShopAchievement/GameObject_AchievementPrice1/m_Label_PriceNum1").GetComponent<UILabel>();
        m_Sprite_Priceicon2 = this.gameObject.transform.FindChild("m_GameObject_ShopAchievement/GameObject_AchievementPrice2/m_Sprite_Priceicon2").GetComponent<UISprite>();
        m_Label_PriceNum2 = this.gameObject.transform.FindChild("m_GameObject_ShopAchievement/GameObject_AchievementPrice2/m_Label_PriceNum2").GetComponent<UILabel>();
        // This count label is the last lookup, so a missing node anywhere above leaves it
        // unassigned.
        m_Label_ShopAchievementNum = this.gameObject.transform.FindChild("m_GameObject_ShopAchievement/m_Label_ShopAchievementNum").GetComponent<UILabel>();
    }
}

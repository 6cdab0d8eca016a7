/*
 * Popup for one achievement-shop good. Active stores the good's index and shop id. ActiveComplete
 * wires the confirm and close buttons on first creation, then OpenPanel finds the good in the shop
 * table for that shop, shows its reward icon, name and description, and fills up to two price
 * slots. Confirm sends a buy request to the server; the response handler forwards the result to
 * the shop message handler and closes the panel. DeActive destroys the reward icon on each close.
 */
using UnityEngine;
using System.Collections.Generic;

class UIAchievementItemInfo : UIBasePanel
{
    public struct AchievementItemData
    {
        /// <summary>
        /// Goods id matched against m_GoodsID and sent in the buy request.
        /// </summary>
        public int index;
        /// <summary>
        /// Shop id; 101 to 104 select a shop table type.
        /// </summary>
        public int shopId;
    }

    public AchievementItemData m_ItemData;
    public UI_ShopGetItemUI m_ShopGetItemUIScript;

    public GameObject m_ItemIcon;

    public UIAchievementItemInfo(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default) : base(id, resName, impower)
    {
    }

    public override void Active(object arg)
    {
        // A null argument keeps the data from the previous opening.
        if (null != arg)
        {
            m_ItemData = (AchievementItemData)arg;
        }
        base.Active(arg);
    }
    protected override void ActiveComplete()
    {
        Create();
        base.ActiveComplete();
        OpenPanel();
    }
    public override void DeActive()
    {
        // The icon is rebuilt on every OpenPanel, so it is dropped when the panel closes.
        GameObject.Destroy(m_ItemIcon);
        base.DeActive();
    }

    void Create()
    {
        if (!BeCreate)
        {
            // Without a frame object or its UI script, the buttons stay unwired.
            if (null == frameObj)
            {
                return;
            }
            m_ShopGetItemUIScript = frameObj.GetComponent<UI_ShopGetItemUI>();
            if (null == m_ShopGetItemUIScript)
            {
                return;
            }
            UIEventListener.Get(m_ShopGetItemUIScript.m_Button_Confirm).onClick = BuyAchievementGoods;
            UIEventListener.Get(m_ShopGetItemUIScript.m_Button_Close).onClick = Closed;
        }
    }
    public void OpenPanel()
    {
        CData_ShopAchevement_Element element = null;
        Dictionary<int, CData_ShopAchevement_Element> thistypeElement = new Dictionary<int, CData_ShopAchevement_Element>();
        // Shop ids 101 to 104 map to table types 1 to 4; any other id leaves the dictionary empty,
        // so no element is matched.
        if (m_ItemData.shopId == 101)
        {
            thistypeElement = CData_ShopAchevement.GetInstance().GetValue_ByType(1);
        }
        else if (m_ItemData.shopId == 102)
        {
            thistypeElement = CData_ShopAchevement.GetInstance().GetValue_ByType(2);
        }
        else if (m_ItemData.shopId == 103)
        {
            thistypeElement = CData_ShopAchevement.GetInstance().GetValue_ByType(3);
        }
        else if (m_ItemData.shopId == 104)
        {
            thistypeElement = CData_ShopAchevement.GetInstance().GetValue_ByType(4);
        }
        // The first good whose m_GoodsID equals the stored index is used.
        foreach (CData_ShopAchevement_Element item in thistypeElement.Values)
        {
            if (item.m_GoodsID == m_ItemData.index)
            {
                element = item;
                break;
            }
        }
        CData_Item_Element itemElement = null;
        int num = 0;
        // A diamond reward is shown as item 50, the id this code also uses for diamond prices,
        // with the diamond count; otherwise the reward item and its count are shown.
        if (element.m_RewardDiamond > 0)
        {
            itemElement = CData_Item.GetInstance().GetValue_ByItemID(50);
            num = element.m_RewardDiamond;
        }
        else
        {
            itemElement = CData_Item.GetInstance().GetValue_ByItemID(element.m_RewardItem);
            num = element.m_RewardItemNum;
        }

        // The previous icon is destroyed before a new one is spawned under the item position.
        GameObject.Destroy(m_ItemIcon);
        m_ItemIcon = null;
        m_ItemIcon = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, m_ShopGetItemUIScript.m_GameObject_ItemPos);
        if (null == m_ItemIcon)
        {
            return;
        }
        UIEquipPro equip = m_ItemIcon.AddComponent<UIEquipPro>();
        if (null == equip)
        {
            return;
        }
        equip.SetItemPro(itemElement.m_ItemID);
        // A count is drawn only when positive.
        if (num > 0)
        {
            equip.ShowNum(num, true);
        }
        m_ItemIcon.SetActive(true);
        m_ShopGetItemUIScript.m_Label_ItemName.text = itemElement.m_ItemName;
        // Table descriptions hold the literal characters /n, which are turned into real line
        // breaks here.
        m_ShopGetItemUIScript.m_Label_ItemDec.text = itemElement.m_Description.Replace("/n", "\n");
        string m_Sprite_Buy = string.Empty;
        string m_Label_Buy = string.Empty;
        int buyNum = 0;
        int needCoin1 = 0;
        int needCoin1Num = 0;
        int needCoin2 = 0;
        int needCoin2Num = 0;
        // Up to two prices fill the slots in the order diamond, coin 1, coin 2, and coin 2 is only
        // considered while fewer than two slots are filled. For example, m_NeedDiamond 100 with
        // m_NeedCoin1 51 and m_NeedCoinNum1 200 gives slot 1 = item 50 × 100 and slot 2 = item 51
        // × 200, and no coin 2 price is shown.
        if (element.m_NeedDiamond > 0)
        {
            buyNum++;
            needCoin1 = 50;
            needCoin1Num = element.m_NeedDiamond;
        }
        if (element.m_NeedCoin1 > 0)
        {
            buyNum++;
            if (buyNum == 1)
            {
                needCoin1 = element.m_NeedCoin1;
                needCoin1Num = element.m_NeedCoinNum1;
            }
            else if (buyNum == 2)
            {
                needCoin2 = element.m_NeedCoin1;
                needCoin2Num = element.m_NeedCoinNum1;
            }
        }
        if (buyNum < 2 && element.m_NeedCoin2 > 0)
        {
            buyNum++;
            if (buyNum == 1)
            {
                needCoin1 = element.m_NeedCoin2;
                needCoin1Num = element.m_NeedCoinNum2;
            }
            else if (buyNum == 2)
            {
                needCoin2 = element.m_NeedCoin2;
                needCoin2Num = element.m_NeedCoinNum2;
            }
        }
        // With no price, buyNum stays 0 and neither branch touches the buy widgets.
        if (1 == buyNum)
        {
            CData_Item_Element temp1 = CData_Item.GetInstance().GetValue_ByItemID(needCoin1);
            ChangeMoneyIcon(temp1.m_Icon, needCoin1Num.ToString(), out m_Sprite_Buy, out m_Label_Buy);
            m_ShopGetItemUIScript.m_Sprite_Buy.spriteName = m_Sprite_Buy;
            m_ShopGetItemUIScript.m_Label_Buy.text = m_Label_Buy;
            m_ShopGetItemUIScript.m_Buy2.SetActive(false);
        }
        else if (2 == buyNum)
        {
            m_ShopGetItemUIScript.m_Buy1.SetActive(true);
            CData_Item_Element temp1 = CData_Item.GetInstance().GetValue_ByItemID(needCoin1);
            ChangeMoneyIcon(temp1.m_Icon, needCoin1Num.ToString(), out m_Sprite_Buy, out m_Label_Buy);
            m_ShopGetItemUIScript.m_Sprite_Buy.spriteName = m_Sprite_Buy;
            m_ShopGetItemUIScript.m_Label_Buy.text = m_Label_Buy;
            m_ShopGetItemUIScript.m_Buy2.SetActive(true);
            temp1 = CData_Item.GetInstance().GetValue_ByItemID(needCoin2);
            ChangeMoneyIcon(temp1.m_Icon, needCoin2Num.ToString(), out m_Sprite_Buy, out m_Label_Buy);
            m_ShopGetItemUIScript.m_Sprite_Buy2.spriteName = m_Sprite_Buy;
            m_ShopGetItemUIScript.m_Label_Buy2.text = m_Label_Buy;
        }
    }

    void ChangeMoneyIcon(string tName, string tMoney, out string tSprite, out string tLbabel)
    {
        // Known currency icon names map to a sprite and an NGUI color-tagged count, e.g. item51
        // with 300 gives item_gold and [FFFF00]300[-]; other names are used as the sprite, and the
        // count stays plain.
        switch (tName)
        {
            case "item50":
                tSprite = "item_diamond";
                tLbabel = "[FF00FF]" + tMoney + "[-]";
                break;
            case "item51":
                tSprite = "item_gold";
                tLbabel = "[FFFF00]" + tMoney + "[-]";
                break;
            case "item53":
                tSprite = "item_pvpcurrency";
                tLbabel = "[FFFF00]" + tMoney + "[-]";
                break;
            case "item54":
                tSprite = "item_springcurrency";
                tLbabel = "[00FFFF]" + tMoney + "[-]";
                break;
            default:
                tSprite = tName;
                tLbabel = tMoney;
                break;
        }
    }
    public void BuyAchievementGoods(GameObject go)
    {
        C2SMsgReqBuyAchieveShopItem msg = new C2SMsgReqBuyAchieveShopItem();
        // The explicit byte cast keeps only the low 8 bits, so an index of 257 is sent as 1.
        msg.m_ucGoodsId = (byte)m_ItemData.index;
        object[] arg = { msg };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_BUY_ACHIEVE_SHOP_ITEM, arg);
    }
    public void BuyAchievementGoods_ReceiveEvent(S2CMsgResBuyAchieveShopItem tempWrap)
    {
        // The server result goes to the shop message handler before the popup closes.
        UishopMessage.GetInstance().AchevementItemsInfo_ReceiveEvent(tempWrap);
        DeActive();
    }
    public void Closed(GameObject go)
    {
        DeActive();
    }

}

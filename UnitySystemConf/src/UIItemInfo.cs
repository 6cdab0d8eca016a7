/*
 * Shows one item's details in a popup panel and wires its buttons to server requests and to other
 * panels. Active stores the ItemShowInfo argument, ActiveComplete builds the widgets once through
 * Initialization, and RefreshShow then picks one of four layouts (hero equipment, shop, bag,
 * achievement shop) from its OpenFrom value. Each layout fills the shared name, level, icon and
 * count widgets through SetInfo and then shows or hides its own button groups. Buy, wear and use
 * buttons send messages through AppInvoker.CallServer, and the matching _ReceiveEvent methods
 * update shared data such as SystemGlobal.ShopData or the hero equip bits and then close the
 * panel.
 */
using System;
using System.Collections.Generic;
using Same;

/// <summary>
/// 物品信息界面
/// </summary>
class UIItemInfo : UIBasePanel
{
    /// <summary>
    /// Selects which layout RefreshShow builds; none leaves the widgets as the previous opening
    /// left them.
    /// </summary>
    public enum OpenFrom
    {
        none,
        /// <summary>
        /// 从英雄身上的装备进来
        /// </summary>
        equip,
        /// <summary>
        /// 从商店进来
        /// </summary>
        shop,
        /// <summary>
        /// 从背包进来
        /// </summary>
        bag,
        /// <summary>
        /// 从成就积分商店
        /// </summary>
        achievementShop 
    }

    /// <summary>
    /// Argument passed to Active. The meaning of index depends on _openFrom: an equipment slot for
    /// equip, a grid position in the shop's item array for shop, and a goods id matched against
    /// m_GoodsID for achievementShop.
    /// </summary>
    public struct ItemShowInfo
    {
        public int itemId;
        public int index;
        public int shopId;
        public OpenFrom _openFrom;
    }
    /// <summary>
    /// Kept between openings: an Active call with a null argument reuses the previous value.
    /// </summary>
    public ItemShowInfo _ItemShowInfo;

    /// <summary>
    /// 装备界面
    /// </summary>
    public UI_ItemInfoUI m_UIInfo;

    /// <summary>
    /// Filled by Initialization in the fixed order wear, compound, close, source; RefreshEquips,
    /// OpenCompoundView and ItemInfoViewComeBack address the buttons by these positions.
    /// </summary>
    public UnityEngine.GameObject[] m_button;
    //从商店哪个部分打开，及商店标识
    public int m_shopId;
    /// <summary>
    /// Written by SetShopItemView and SetAchievementShopItemView; BuyGoods sends these two values
    /// as the shop and grid ids.
    /// </summary>
    public int m_goodsIndex;

    /// <summary>
    /// Label templates read from the prefab before any text is written; SetInfo and RefreshItemNum
    /// replace their "%d" placeholder, so they must be captured before the labels are overwritten.
    /// </summary>
    private string szItemLevelName;
    private string szItemNumName;

	/// <summary>
	/// 需要偏移的位置
	/// 用于装备合成和返回
	/// </summary>
	private float offPos = -312f;

	public UIItemInfo(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
		: base(id, resName, impower)
	{
	}

    /// <summary>
    /// Casting arg to ItemShowInfo unboxes it, so any non-null argument must be a boxed
    /// ItemShowInfo.
    /// </summary>
    public override void Active(object arg)
    {
        if(arg != null)
        {
            _ItemShowInfo = (ItemShowInfo)arg;
        }
        base.Active(arg);
    }

    /// <summary>
    /// Widgets must exist before base completion runs, and RefreshShow needs both the widgets and
    /// the stored info, so it comes last.
    /// </summary>
    protected override void ActiveComplete()
    {
        Create();
        base.ActiveComplete();
        RefreshShow();
    }

    /// <summary>
    /// Initialization runs only while BeCreate is false, so listeners are not registered again on
    /// each opening.
    /// </summary>
    private void Create()
    {
        if (!BeCreate)
        {
            FrameObj.SetActive(true);
            Initialization();
        }
    }

    /// <summary>
    /// Resets position and replays the scale-in tween, then builds the layout. The bag case stops
    /// the tween and forces scale one, so the bag popup appears at full size without animating.
    /// </summary>
    private void RefreshShow()
    {
		FrameObj.transform.localPosition = UnityEngine.Vector3.zero;
		TweenScale ts = FrameObj.GetComponent<TweenScale>();
		if (ts)
		{
			ts.ResetToBeginning();
			ts.PlayForward();
			ts.enabled = true;
		}

        switch(_ItemShowInfo._openFrom)
        {
            case OpenFrom.none:

                break;
            case OpenFrom.equip:
                RefreshEquips();
                break;
            case OpenFrom.shop:
                RefreshShop();
                break;
            case OpenFrom.bag:
            if (ts)
			{
				ts.enabled = false;
				ts.gameObject.transform.localScale = UnityEngine.Vector3.one;			
			}
                RefreshBag();
				
                break;
            case OpenFrom.achievementShop:
                RefreshAchievementShop();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Reads the hero equipment panel's slot data at _ItemShowInfo.index. equipHaveType 1 or 2
    /// shows the enabled wear button, 3 or 5 the compound button, 4 or 6 the source button; any
    /// other value leaves the four buttons as they were. The close button is re-enabled here
    /// because the bag layout disables it.
    /// </summary>
    private void RefreshEquips()
    {
        UIButton btnClose = m_UIInfo.m_Button_close.GetComponent<UIButton>();
        btnClose.isEnabled = true;
        if (m_UIInfo.m_Button_close.activeSelf == false)
           m_UIInfo.m_Button_close.SetActive(true); 
        UIHeroEquips heroEquip = Mgr.UI.GetPanel<UIHeroEquips>(FrameID.FRAME_HEROEQUIPS);
        int index = _ItemShowInfo.index;
        OpenEquipView(heroEquip.m_heroEquips[index], StaticMethod.GetItemNumInBag(_ItemShowInfo.itemId));
        int[] equipType = heroEquip.equipHaveType;
        if (equipType[index] == 1)
        {
            m_button[0].gameObject.SetActive(true);
            m_button[1].gameObject.SetActive(false);
            m_button[2].gameObject.SetActive(false);
            m_button[3].gameObject.SetActive(false);
            m_button[0].GetComponent<UIButton>().isEnabled = true;
        }
        else if (equipType[index] == 2)
        {
            m_button[0].gameObject.SetActive(true);
            m_button[1].gameObject.SetActive(false);
            m_button[2].gameObject.SetActive(false);
            m_button[3].gameObject.SetActive(false);
            m_button[0].GetComponent<UIButton>().isEnabled = true;
        }
        else if (equipType[index] == 3 || equipType[index] == 5)
        {
            m_button[0].gameObject.SetActive(false);
            m_button[1].gameObject.SetActive(true);
            m_button[2].gameObject.SetActive(false);
            m_button[3].gameObject.SetActive(false);
        }
        else if (equipType[index] == 4 || equipType[index] == 6)
        {
            m_button[0].gameObject.SetActive(false);
            m_button[1].gameObject.SetActive(false);
            m_button[2].gameObject.SetActive(false);
            m_button[3].gameObject.SetActive(true);
        }
        m_UIInfo.m_BagGroup.SetActive(false);
        m_UIInfo.m_ShopGroup.SetActive(false);
        m_UIInfo.m_GameObject_ShopAchievement.SetActive(false);
    }

    /// <summary>
    /// The price array is taken from SystemGlobal.ShopData for shopId, the same source
    /// SetShopItemView reads its goods entry from, so both lookups index the same list.
    /// </summary>
    private void RefreshShop()
    {
        m_UIInfo.m_Button_close.collider.enabled = true;
        SetShopItemView(_ItemShowInfo.shopId, _ItemShowInfo.index, SystemGlobal.ShopData[_ItemShowInfo.shopId].m_vecShopItem);
        if (m_UIInfo.m_Button_close.activeSelf == false)
            m_UIInfo.m_Button_close.SetActive(true); 

        m_UIInfo.m_BagGroup.SetActive(false);
        foreach (UnityEngine.GameObject bt in m_button)
        {
            if (bt.activeSelf)
                bt.SetActive(false);
        }

        m_UIInfo.m_GameObject_ShopAchievement.SetActive(false);

    }

    /// <summary>
    /// Moves the popup to the bag panel's infoPos in world space, overriding the zero local
    /// position set in RefreshShow, and hides the close button.
    /// </summary>
    private void RefreshBag()
    {
        UIBagPanel bagPanel = Mgr.UI.GetPanel<UIBagPanel>(FrameID.FRAME_BAG);
        FrameObj.transform.position = bagPanel.infoPos.transform.position;
        OpenBagItemView(_ItemShowInfo.itemId);
        if (m_UIInfo.m_Button_close.activeSelf)
            m_UIInfo.m_Button_close.SetActive(false);
        m_UIInfo.m_ShopGroup.SetActive(false);
        foreach (UnityEngine.GameObject bt in m_button)
        {
            if (bt.activeSelf)
                bt.SetActive(false);
        }
        m_UIInfo.m_GameObject_ShopAchievement.SetActive(false);
    }

    /// <summary>
    /// Stops with a warning when the item table has no entry; otherwise the count comes from the
    /// bag data indexed by itemId.
    /// </summary>
    public void OpenBagItemView(int itemId)
    {
        CData_Item_Element item = CData_Item.GetInstance().GetValue_ByItemID(itemId);
        if (item.GetError())
        {
            ILog.Warn("Item is incorrect: " + itemId);
            return;
        }
        int num = UnitySystemConf.SystemData.m_BagData[itemId];
        SetInfo(item, num);
        ShowBagButton(item);
        m_UIInfo.m_itemGold.gameObject.SetActive(true);
    }

    /// <summary>
    /// Items with m_IsUse 0 get the decompose button; if they also sell for more than zero gold the
    /// price is shown and the source button sits at x 100 beside decompose, otherwise it moves to x
    /// 0 and the can't-sell text is shown. Usable items get the use button instead. The close
    /// button's UIButton is disabled at the end.
    /// </summary>
    private void ShowBagButton(CData_Item_Element item)
    {
        m_UIInfo.m_BagGroup.SetActive(true);
        if (item.m_IsUse == 0)//不能使用的物品
        {           
            m_UIInfo.m_ButtonDecompose.gameObject.SetActive(true);
            m_UIInfo.m_ButtonUse.gameObject.SetActive(false);
            m_UIInfo.m_itemGold.gameObject.SetActive(true);
            if (item.m_SellGold > 0)
            {
                m_UIInfo.m_itemGold.enabled = true;
                m_UIInfo.m_Sprite_gold.gameObject.SetActive(true);
                m_UIInfo.m_itemGoldbg.text = CData_AttributeName.GetInstance().GetValue_ByIndex("ItemInfoLBGoldbg").m_Name;
                m_UIInfo.m_itemGoldbg.transform.localPosition = new UnityEngine.Vector3(-277f, 0.6f, 0f);
                m_UIInfo.m_ButtonDecompose.gameObject.SetActive(true);
                m_UIInfo.m_ButtonQuarry.transform.localPosition = new UnityEngine.Vector3(100, -249f, 0f);
            }
            else
            {
                m_UIInfo.m_itemGold.enabled = false;
                m_UIInfo.m_Sprite_gold.gameObject.SetActive(false);
                m_UIInfo.m_itemGoldbg.text = DataHelper.GetValue_ByIndex_AttributeName("ItemInfoCantSellText").m_Name;
                m_UIInfo.m_itemGoldbg.gameObject.transform.localPosition = new UnityEngine.Vector3(-277F, 0.6F, 0F);
                m_UIInfo.m_ButtonDecompose.gameObject.SetActive(false);
                m_UIInfo.m_ButtonQuarry.gameObject.transform.localPosition = new UnityEngine.Vector3(0f, -249f, 0f);
            }
        }
        else//普通使用物品
        {
            m_UIInfo.m_itemGold.enabled = false;
            m_UIInfo.m_Sprite_gold.gameObject.SetActive(false);
            m_UIInfo.m_itemGoldbg.text = DataHelper.GetValue_ByIndex_AttributeName("ItemInfoCantSellText").m_Name;
            m_UIInfo.m_itemGoldbg.gameObject.transform.localPosition = new UnityEngine.Vector3(-277f, 0.6f, 0f);
            m_UIInfo.m_ButtonUse.gameObject.SetActive(true);
            m_UIInfo.m_ButtonDecompose.gameObject.SetActive(false);
            m_UIInfo.m_itemGold.gameObject.SetActive(false);
            m_UIInfo.m_ButtonQuarry.gameObject.transform.localPosition = new UnityEngine.Vector3(100, -249f, 0f);
        }
        foreach (UnityEngine.GameObject bt in m_button)
        {
            if (bt.activeSelf)
                bt.SetActive(false);
        }
        m_UIInfo.m_Button_close.GetComponent<UIButton>().isEnabled = false;
    }

    /// <summary>
    ///从成就积分商店进来的物品
    /// </summary>
    private void RefreshAchievementShop()
    {
        m_UIInfo.m_Button_close.collider.enabled = true;
        if (m_UIInfo.m_Button_close.activeSelf == false)
            m_UIInfo.m_Button_close.SetActive(true);
        SetAchievementShopItemView(_ItemShowInfo.shopId, _ItemShowInfo.index);
        m_UIInfo.m_BagGroup.SetActive(false);
        foreach (UnityEngine.GameObject bt in m_button)
        {
            if (bt.activeSelf)
                bt.SetActive(false);
        }
        m_UIInfo.m_ShopGroup.SetActive(false);
    }

    /// <summary>
    /// Returns before any cleanup when the widgets were never built, so base.DeActive is skipped in
    /// that case. An open compound panel is reset and closed with this one, and a running slide
    /// tween is stopped.
    /// </summary>
    public override void DeActive()
    {
        if (m_UIInfo == null)
            return;
        if (m_UIInfo.m_itemGold == null)
            return;
        m_UIInfo.m_itemGold.gameObject.SetActive(false);
        UIItemCompound UICompound = Mgr.UI.GetPanel<UIItemCompound>(FrameID.FRAME_ITEMCOMPOUND);
        if (UICompound.Actived)
        {
            UICompound.InitTempValue();
            UICompound.DeActive();
        }
        var tm = FrameObj.GetComponent<TweenPosition>();
		if (tm != null)
		{
			tm.enabled = false;
		}
        base.DeActive();
    }

    /// <summary>
    /// Slides the popup left by offPos over 0.15 seconds, for example from x 0 to x -312, and opens
    /// the compound panel only when the slide ends. It then swaps the compound button for the close
    /// button.
    /// </summary>
    public void OpenCompoundView(UnityEngine.GameObject go)
    {
        UnityEngine.Vector3 pos = FrameObj.transform.localPosition + new UnityEngine.Vector3(offPos, 0, 0);
        TweenPosition tp = TweenPosition.Begin(FrameObj, 0.15f, pos);
        tp.SetOnFinished(OpenCompound);
        m_button[2].gameObject.SetActive(true);
        m_button[1].gameObject.SetActive(false);
    }

    /// <summary>
    /// Passes the shown item id to the compound panel as its activation argument.
    /// </summary>
    public void OpenCompound()
    {
        Mgr.UI.Active(FrameID.FRAME_ITEMCOMPOUND, _ItemShowInfo.itemId);
    }

    public void OpenEquipView(CData_Item_Element item, int num)
    {
        SetInfo(item, num);
        m_UIInfo.m_itemGold.gameObject.SetActive(true);
    }

    /// <summary>
    /// Moves the popup back right by 312. When it is inactive the position is set directly, since
    /// no tween is started. If the item is not in the bag, the compound button replaces the close
    /// button again.
    /// </summary>
    public void ItemInfoViewComeBack()
    {
        UnityEngine.Vector3 pos = FrameObj.transform.localPosition + new UnityEngine.Vector3(-offPos, 0, 0);
        if (FrameObj.activeSelf)
        {
        TweenPosition tp = TweenPosition.Begin(FrameObj, 0.15f, pos);
            tp.SetOnFinished(delegate() { });
        }
        else
        {
            FrameObj.transform.localPosition = pos;
        }
        if (!UnitySystemConf.SystemData.m_BagData.ContainsKey(_ItemShowInfo.itemId))
        {
            m_button[1].gameObject.SetActive(true);
            m_button[2].gameObject.SetActive(false);
        }       
    }

    public void WearEquip(UnityEngine.GameObject go)
    {
        WearEquip(_ItemShowInfo.index);
    }

    /// <summary>
    /// Hero id and slot index are cast to byte, so only their low eight bits are sent.
    /// </summary>
    public void WearEquip(int index)
    {
        Send_WearHeroEquip msg = new Send_WearHeroEquip();
        int id = UIHeroEquips.Instance().m_HeroId;
        msg.m_ucHeroID = (byte)id;
        msg.m_ucIndex = (byte)index;
        object[] para = {
		                msg				                
	                };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_WEAREQUIP, para);
    }

    /// <summary>
    /// Only success changes state: it closes the view, then adds 1 shifted left by the slot index
    /// to the hero's equip bits (slot 3 adds 8) and plays the wear effect for that slot. Every
    /// failure code is ignored.
    /// </summary>
    public void WearEquip_ReceiveEvent(Receive_WearHeroEquip temp_msg)
    {
        switch ((Receive_WearHeroEquip.RetType)temp_msg.m_ucRet)
        {
            case Receive_WearHeroEquip.RetType.Ret_Success:
                ClosedItemView(null);
                int t_index = temp_msg.m_ucIndex;
                UnitySystemConf.SystemData.m_heroInfos[temp_msg.m_ucHeroID].m_heroEquips += (1 << (temp_msg.m_ucIndex));
                UIHeroEquips.Instance().WearEquipEffects(t_index);
                break;
            case Receive_WearHeroEquip.RetType.Ret_HasEquip:
                break;
            case Receive_WearHeroEquip.RetType.Ret_NoHero:
                break;
            case Receive_WearHeroEquip.RetType.Ret_NoEquip:
                break;
            case Receive_WearHeroEquip.RetType.Ret_Error:
                break;
            default:
                break;
        }
        
    }

    public void ClosedItemView(UnityEngine.GameObject go)
    {
        DeActive();
    }

    /// <summary>
    /// Goods entry last shown by SetShopItemView; BuyGoods_ReceiveEvent reads its money id to
    /// choose the purchase animation.
    /// </summary>
    private ShopReceiveWrap.ShopItem temp_goodsInfo;
    /// <summary>
    /// 刷新商店的商品信息
    /// </summary>
    /// <param name="itemInfo">商品列表</param>
    public void SetShopItemView(int shopID, int index, ShopReceiveWrap.ShopItem[] itemInfo)
    {
        m_shopId = shopID;
        m_goodsIndex = index;
        temp_goodsInfo = SystemGlobal.ShopData[shopID].m_vecShopItem[index];
        if (temp_goodsInfo != null)
        {
            int itemid = (int)temp_goodsInfo.uiItemID;
            CData_Item_Element item = CData_Item.GetInstance().GetValue_ByItemID((int)itemInfo[index].uiItemID);
            SetInfo(item, StaticMethod.GetItemNumInBag(itemid));
            m_UIInfo.m_ShopGroup.SetActive(true);
            m_UIInfo.m_itemBuyNum.text = temp_goodsInfo.usItemNum.ToString();

            UIShop.SetMoneyIcon(m_UIInfo.m_MoneyType, (MoneyType)temp_goodsInfo.ucMoneyID);
            string price = string.Empty;
            string labelPrice = string.Empty;

            CData_Item_Element t_Item = CData_Item.GetInstance().GetValue_ByItemID(temp_goodsInfo.ucMoneyID);
            // Wraps the price in the currency's colour tag; price receives the sprite name and
            // labelPrice the label text.
            this.ChangeMoneyIcon(t_Item.m_Icon, temp_goodsInfo.uiMoneyNum.ToString(), out price, out labelPrice);
            m_UIInfo.m_Price.text = labelPrice;
            m_UIInfo.m_MoneyType.spriteName = price;
        }       
    }

    /// <summary>
    /// 成就积分商店界面
    /// </summary>
    /// <param name="shopID"></param>
    /// <param name="index"></param>
    public void SetAchievementShopItemView(int shopID, int index)
    {
        m_shopId = shopID;
        m_goodsIndex = index;
        CData_ShopAchevement_Element item = null;
        Dictionary<int, CData_ShopAchevement_Element> t_itemList = new Dictionary<int, CData_ShopAchevement_Element>();

        if (m_shopId == 101)
        {
            t_itemList = CData_ShopAchevement.GetInstance().GetValue_ByType(1);
        }
        else if (m_shopId == 102)
        {
            t_itemList = CData_ShopAchevement.GetInstance().GetValue_ByType(2);
        }
        else if (m_shopId == 103)
        {
            t_itemList = CData_ShopAchevement.GetInstance().GetValue_ByType(3);
        }
        else if (m_shopId == 104)
        {
            t_itemList = CData_ShopAchevement.GetInstance().GetValue_ByType(4);
        }   

        foreach (CData_ShopAchevement_Element value in t_itemList.Values)
        {
            if (value.m_GoodsID == index)
            {
                item = value;
                break;
            }
        }          
        // Diamond rewards display item 50 and its bag count instead of the reward item.
        if (item.m_RewardDiamond > 0)
        {
            CData_Item_Element t_item = CData_Item.GetInstance().GetValue_ByItemID(50);
            SetInfo(t_item, StaticMethod.GetItemNumInBag(50));
        }
        else
        {
            CData_Item_Element t_item = CData_Item.GetInstance().GetValue_ByItemID(item.m_RewardItem);
            SetInfo(t_item, StaticMethod.GetItemNumInBag(item.m_RewardItem));
        }

        m_UIInfo.m_GameObject_ShopAchievement.SetActive(true);
        string price = string.Empty;
        string labelPrice = string.Empty;
        int iNumMoneyId = 0;
        int iMoneyId = 0;
        int iMoneyNum = 0;
        int iMoneyId2 = 0;
        int iMoneyNum2 = 0;
        
        // Collects at most two currencies in the order diamond, coin 1, coin 2. Example:
        // m_NeedDiamond 10 and m_NeedCoin1 51 with m_NeedCoinNum1 200 give slot one (50, 10), slot
        // two (51, 200), and coin 2 is then skipped. m_NeedCoin1 and m_NeedCoin2 hold item ids,
        // and their amounts are in the matching Num fields.
        if (item.m_NeedDiamond > 0)
        {
            iNumMoneyId++;
            iMoneyId = 50;
            iMoneyNum = item.m_NeedDiamond;
        }
        if (item.m_NeedCoin1 > 0)
        {
            iNumMoneyId++;
            if (iNumMoneyId == 1)
            {
                iMoneyId = item.m_NeedCoin1;
                iMoneyNum = item.m_NeedCoinNum1;
            }
            else if (iNumMoneyId == 2)
            {
                iMoneyId2 = item.m_NeedCoin1;
                iMoneyNum2 = item.m_NeedCoinNum1;
            }
        }

        if (iNumMoneyId < 2)//如果是价格为两种时多余的不再执行
        {
            if (item.m_NeedCoin2 > 0)
            {
                iNumMoneyId++;
                if (iNumMoneyId == 1)
                {
                    iMoneyId = item.m_NeedCoin2;
                    iMoneyNum = item.m_NeedCoinNum2;
                }
                else if (iNumMoneyId == 2)
                {
                    iMoneyId2 = item.m_NeedCoin2;
                    iMoneyNum2 = item.m_NeedCoinNum2;
                }
            }
        }

        // When no currency is required iNumMoneyId stays 0, neither branch runs and the price
        // widgets keep what they showed before. The one-currency branch does not reactivate the
        // first icon and label.
        if (iNumMoneyId == 1)//如果需要一种类型的货币
        {
            CData_Item_Element t_item = CData_Item.GetInstance().GetValue_ByItemID(iMoneyId);
            this.ChangeMoneyIcon(t_item.m_Icon, iMoneyNum.ToString(), out price, out labelPrice);
            m_UIInfo.m_Sprite_Priceicon1.spriteName = price;
            m_UIInfo.m_Label_PriceNum1.text = labelPrice;
            m_UIInfo.m_Sprite_Priceicon2.gameObject.SetActive(false);
            m_UIInfo.m_Label_PriceNum2.gameObject.SetActive(false);           
        }
        else if (iNumMoneyId == 2)//如果需要两种类型的货币
        {
            m_UIInfo.m_Sprite_Priceicon1.gameObject.SetActive(true);
            m_UIInfo.m_Label_PriceNum1.gameObject.SetActive(true);
            CData_Item_Element t_item = CData_Item.GetInstance().GetValue_ByItemID(iMoneyId);
            this.ChangeMoneyIcon(t_item.m_Icon, iMoneyNum.ToString(), out price, out labelPrice);
            m_UIInfo.m_Sprite_Priceicon1.spriteName = price;
            m_UIInfo.m_Label_PriceNum1.text = labelPrice;
            m_UIInfo.m_Sprite_Priceicon2.gameObject.SetActive(true);
            m_UIInfo.m_Label_PriceNum2.gameObject.SetActive(true);
            t_item = CData_Item.GetInstance().GetValue_ByItemID(iMoneyId2);
            this.ChangeMoneyIcon(t_item.m_Icon, iMoneyNum2.ToString(), out price, out labelPrice);
            m_UIInfo.m_Sprite_Priceicon2.spriteName = price;
            m_UIInfo.m_Label_PriceNum2.text = labelPrice;
        }
        if (item.m_RewardDiamond > 0)//物品的数量 若是钻石 则取钻石的个数
        {
            m_UIInfo.m_Label_ShopAchievementNum.text = item.m_RewardDiamond.ToString();
        }
        else
        {
            m_UIInfo.m_Label_ShopAchievementNum.text = item.m_RewardItemNum.ToString();
        }      
        // Assigning onClick replaces any earlier handler, so repeated openings don't stack
        // purchases.
        UIEventListener.Get(m_UIInfo.m_Button_BuyAchievement).onClick = BuyAchievementGoods;
    }

    /// <summary>
    /// Sends the goods id kept in _ItemShowInfo.index, cast to byte.
    /// </summary>
    public void BuyAchievementGoods(UnityEngine.GameObject go)
    {
        C2SMsgReqBuyAchieveShopItem buyAchievementGoods = new C2SMsgReqBuyAchieveShopItem();
        buyAchievementGoods.m_ucGoodsId = (byte)_ItemShowInfo.index;
        object[] para = {
		                buyAchievementGoods		                
	                };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_BUY_ACHIEVE_SHOP_ITEM, para);
    }

    /// <summary>
    /// Hands the reply to the shop message handler, then closes the popup whatever the result.
    /// </summary>
    public void BuyAchievementGoods_ReceiveEvent(S2CMsgResBuyAchieveShopItem tempWrap)
    {
        UishopMessage.GetInstance().AchevementItemsInfo_ReceiveEvent(tempWrap);
        DeActive();
    }

    /// <summary>
    ///购买物品
    /// </summary>
    /// <param name="go"></param>
    public void BuyGoods(UnityEngine.GameObject go)
    {
        C2SMsgBuyPlayerShopItem buyInfo = new C2SMsgBuyPlayerShopItem();
        buyInfo.m_ucShopID = (byte)m_shopId;
        buyInfo.m_ucGridID = (byte)m_goodsIndex;
        object[] para = {
		                buyInfo		                
	                };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_BUYPLAYERSHOPITEM, para);
    }

    /// <summary>
    /// 购买物品的消息回复
    /// </summary>
    /// <param name="temp_msg"></param>
    public void BuyGoods_ReceiveEvent(S2CMsgBuyPlayerShopItemRet temp_msg)
    {
        switch ((S2CMsgBuyPlayerShopItemRet.RetType)temp_msg.m_uiRet)
        {
            case S2CMsgBuyPlayerShopItemRet.RetType.Ret_Success:
                if (temp_msg.m_ucShopID != 1)
                {
                     uint shopTime = SystemGlobal.ShopData[temp_msg.m_ucShopID].m_uiTime;
                     SystemGlobal.ShopData[temp_msg.m_ucShopID].m_uiTime = CTools.Instance().SetBitFlag_UInt32(shopTime, temp_msg.m_ucGridID);
                }
                else if (temp_msg.m_ucShopID == 1)
                {
                    SystemGlobal.ShopData[1].m_uiTime +=1 ;
                }

                if (temp_msg.m_ucShopID != 8)
                {
                    Mgr.UI.GetPanel<UIShop>(FrameID.FRAME_SHOP).RefreshBuyGoods(temp_msg.m_ucGridID);
                    if (temp_goodsInfo != null)
                        Mgr.UI.GetPanel<UIShop>(FrameID.FRAME_SHOP).PlayBuySucAni((MoneyType)temp_goodsInfo.ucMoneyID);
                }
                else
                {
                    Mgr.UI.GetPanel<UnionShop>(FrameID.FRAME_UNIONSHOP).RefreshBuyGoods(temp_msg.m_ucGridID);
                    if (temp_goodsInfo != null)
                        Mgr.UI.GetPanel<UnionShop>(FrameID.FRAME_UNIONSHOP).PlayBuySucAni((MoneyType)temp_goodsInfo.ucMoneyID);
                }
                DeActive();
                break;
            case S2CMsgBuyPlayerShopItemRet.RetType.Ret_Bag_Full:
                break;
            case S2CMsgBuyPlayerShopItemRet.RetType.Ret_Enough_Money:
				Mgr.UI.Active(FrameID.FRFRAME_MESSAGECONFIRM, Enum_RechargeRemind.NotEnougMoney);
                
                break;
            case S2CMsgBuyPlayerShopItemRet.RetType.Ret_Empty:

                break;
            case S2CMsgBuyPlayerShopItemRet.RetType.Ret_Error:
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 使用物品，送消息
    /// </summary>
    /// 
    public void SendUseItemMsg()
    {
        C2SMsgUseItem objMsg = new C2SMsgUseItem();
        objMsg.m_ucHeroID = (byte)Data_HeroProperty.MainHeroID;
        objMsg.m_usUseCount = 1;
        objMsg.m_uiItemID = (uint)_ItemShowInfo.itemId;
        object[] para = { objMsg };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_USE_ITEM, para);
    }
    /// <summary>
    /// Checks the present table first: type 2 opens the package preview, type 3 opens the box
    /// panel, any other type sends the use message. Type 3 does not return, so the item-table
    /// checks below still run for it.
    /// </summary>
    private void UseItem(UnityEngine.GameObject go)
    {
        //离线时间条目
        CData_Present_Element tExpItem = CData_Present.GetInstance().GetValue_ByItemId(_ItemShowInfo.itemId);

        if (!tExpItem.GetError())
        {
            if (tExpItem.m_Type == 2)//神秘宝箱
            {
                CPackageView.PackageShowInfo objBagShowInfo = new CPackageView.PackageShowInfo();
                objBagShowInfo.itemId = tExpItem.m_ItemId;
                objBagShowInfo.bBag = true;
                Mgr.UI.Active(FrameID.FRAME_PACKAGEVIEW, objBagShowInfo);
                return;
            }
            else if (tExpItem.m_Type == 3)
            {
                Mgr.UI.Active(FrameID.FRAME_ANDUYABOX, _ItemShowInfo.itemId);
            }
            else
            {
                SendUseItemMsg();
                return;
            }
        }

        //经验书--普通直接使用，神秘经验书 英雄吃经验界面
        CData_Item_Element tExpBook = CData_Item.GetInstance().GetValue_ByItemID(_ItemShowInfo.itemId);
        if (!tExpBook.GetError())
        {
            //按钮点击了
            if (tExpBook.m_Type == 7 || tExpBook.m_Type == 9)
            {
                SendUseItemMsg();
                return;
            }

            //打开经验界面
            if (tExpBook.m_Type == 1)
            {
                HeroExpListData objHeroExpData;
                objHeroExpData.mID = _ItemShowInfo.itemId;
                objHeroExpData.EatExpType = Enum_EatExpType.Item;
                Mgr.UI.Active(FrameID.FRFRAME_HEROEATEXP, objHeroExpData);
            }
        }
    }

    /// <summary>
    /// Passes the item id to the sell panel.
    /// </summary>
    private void DecomposeItem(UnityEngine.GameObject go)
    {
		Mgr.UI.Active(FrameID.FRFRAME_ITEMSELL, _ItemShowInfo.itemId);
    }

    private void SourceItem(UnityEngine.GameObject go)
    {
		Mgr.UI.Active(FrameID.FRAME_ITEMFROM, _ItemShowInfo.itemId);
	}

	/// <summary>
	/// 打开物品的获取渠道界面
	/// </summary>
	/// <param name="nItemID"></param>
	public void ShowItemSourceByID(int nItemID)
	{

		Mgr.UI.Active(FrameID.FRAME_ITEMFROM, nItemID);
	}
		
    /// <summary>
    /// Must run before any Refresh method, since they all read m_UIInfo and m_button. All buttons
    /// and groups start hidden and each layout turns on its own.
    /// </summary>
    private void Initialization()
    {
        //获得当前物品信息界面实例
        m_UIInfo = FrameObj.GetComponent<UI_ItemInfoUI>();

        UIEventListener.Get(m_UIInfo.m_Button_close).onClick = ClosedItemView;        
        szItemNumName = m_UIInfo.m_itemNum.text;
        szItemLevelName = m_UIInfo.m_itemLevel.text;

        m_UIInfo.m_itemGold.gameObject.SetActive(false);

        m_button = new UnityEngine.GameObject[]
        { 
            m_UIInfo.m_Button0,
            m_UIInfo.m_Button1,
            m_UIInfo.m_Button2,
            m_UIInfo.m_Button3
        };

        for (int i = 0; i < m_button.Length; i++)
        {
            m_button[i].SetActive(false);
        }
        UIEventListener.Get(m_button[0].gameObject).onClick = WearEquip;
        UIEventListener.Get(m_button[1].gameObject).onClick = OpenCompoundView;
        UIEventListener.Get(m_button[2].gameObject).onClick = ClosedItemView;
        UIEventListener.Get(m_button[3].gameObject).onClick = SourceItem;

            UIEventListener.Get(m_UIInfo.m_Buttonbuy).onClick = BuyGoods;
            m_UIInfo.m_ShopGroup.gameObject.SetActive(false);

            UIEventListener.Get(m_UIInfo.m_ButtonUse).onClick = UseItem;
            UIEventListener.Get(m_UIInfo.m_ButtonDecompose).onClick = DecomposeItem;
            UIEventListener.Get(m_UIInfo.m_ButtonQuarry).onClick = SourceItem;
            m_UIInfo.m_BagGroup.SetActive(false);

            m_UIInfo.m_GameObject_ShopAchievement.SetActive(true);
            m_UIInfo.m_GameObject_ShopAchievement.SetActive(false);
    }

    /// <summary>
    /// 替换加入颜色后，导致钻石，金币，pvp币，神秘商店宝石三类货币不显示
    /// </summary>
    /// <param name="tName"></param>
    /// <param name="tMoney"></param>
    /// <param name="tSprite"></param>
    /// <param name="tLbabel"></param>
    private void ChangeMoneyIcon(string tName, string tMoney, out string tSprite, out string tLbabel)
    {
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
            case "item55":
                tSprite = "item_coin_55";
                tLbabel = "[00FFFF]" + tMoney + "[-]";
                break;
            case "item56":
                tSprite = "item_coin_56";
                tLbabel = "[00FFFF]" + tMoney + "[-]";
                break;
            case "item58":
                tSprite = "item_coin_58";
                tLbabel = "[00FFFF]" + tMoney + "[-]";
                break;
            case "item62":
                tSprite = "item_coin_59";
                tLbabel = "[00FFFF]" + tMoney + "[-]";
                break;
            case "item63":
                tSprite = "item_coin_63";
                tLbabel = "[00FFFF]" + tMoney + "[-]";
                break;
            default:
                tSprite = tName;
                tLbabel = tMoney;
                break;
        }
    }

    /// <summary>
    /// An item missing from the bag data shows a count of 0.
    /// </summary>
    public void RefreshItemNum()
    {
        int itemId = _ItemShowInfo.itemId;
        if (UnitySystemConf.SystemData.m_BagData.ContainsKey(itemId))
        {
            m_UIInfo.m_itemNum.text = szItemNumName.Replace("%d", UnitySystemConf.SystemData.m_BagData[itemId].ToString());
        }
        else
        {
            m_UIInfo.m_itemNum.text = szItemNumName.Replace("%d", "0");
        }
    }

    /// <summary>
    /// Item type 50 shows the attribute list from ProInfoText with the description under it; other
    /// types show the description, with each literal "/n" turned into a line break, and the
    /// description type. A level of 0 hides the level title and empties the text.
    /// </summary>
    private void SetInfo(CData_Item_Element item, int num)
    {
        m_UIInfo.m_itemName.text = item.m_ItemName;
        //等级，如果为0表示没有等级
        if (item.m_ItemLevel != 0)
        {
            m_UIInfo.m_itemLevel.text = szItemLevelName.Replace("%d", item.m_ItemLevel.ToString());
        }
        else
        {
            m_UIInfo.m_itemLevel.text = string.Empty;
        }
        m_UIInfo.m_itemLevelTitle.gameObject.SetActive(item.m_ItemLevel != 0);
        if (item.m_Type != 50)
        {
            m_UIInfo.m_ProLabel.text = item.m_Description.Replace("/n", "\n");
            m_UIInfo.m_itemDes.text = item.m_DescriptionType;
        }
        else
        {
            m_UIInfo.m_ProLabel.text = ProInfoText(item);
            m_UIInfo.m_itemDes.text = item.m_Description.Replace("/n", "\n");
        }
        m_UIInfo.m_itemGold.text = item.m_SellGold.ToString();
        m_UIInfo.m_itemNum.text = szItemNumName.Replace("%d", num.ToString());

        //物品角标
        m_UIInfo.m_corner.gameObject.SetActive(false);

		//更新图集
		if (Mgr.UI.CommAtlas.m_IconAtlas.ContainsKey(item.m_atlas))
		{
			// When the atlas name is not loaded the icon keeps its previous atlas.
			m_UIInfo.m_ItemIcon.atlas = Mgr.UI.CommAtlas.m_IconAtlas[item.m_atlas];
		}

        m_UIInfo.m_ItemIcon.spriteName = item.m_Icon;

		m_UIInfo.m_ItemIcon.SetDimensions(m_UIInfo.m_ItemIcon.width, m_UIInfo.m_ItemIcon.height);
	    // Builds the frame sprite from the quality number, for example quality 3 gives
	    // "iconquality_3".
	    m_UIInfo.m_quality.spriteName = "iconquality_" + item.m_Quality; ;
	    m_UIInfo.m_quality.gameObject.SetActive(true);
        if (item.m_Type != 50)
        {
            if (item.m_Type == 3)//是碎片
            {
                //碎片角标指向
                m_UIInfo.m_corner.spriteName = "Iconlogo_suipian";
                m_UIInfo.m_corner.gameObject.SetActive(true);
            }
            else if (item.m_Type == 5)//是英雄碎片
            {
                // Hero shard ids sit 100 above the hero id, so item 1105 maps to hero 1005. The
                // icon is resized to the quality frame's size and the frame is hidden for shards.
                int iHeroId = item.m_ItemID - 100;
                CData_Hero_Element t_hero = CData_Hero.GetInstance().GetValue_ByID(iHeroId);
                if (!t_hero.GetError())
                {
                    m_UIInfo.m_corner.spriteName = "HeroLogoStar" + t_hero.m_StarHeroLogo;
                    //自己的英雄没有sp标准
                    m_UIInfo.m_corner.gameObject.SetActive(iHeroId != Data_HeroProperty.MainHeroID);
                }            
                m_UIInfo.m_ItemIcon.SetDimensions(m_UIInfo.m_quality.width, m_UIInfo.m_quality.height);
                // The corner stays hidden for the main hero and when no hero entry was found.
                m_UIInfo.m_corner.gameObject.SetActive(!t_hero.GetError() && iHeroId != Data_HeroProperty.MainHeroID);
                m_UIInfo.m_quality.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 物品属性信息
    /// </summary>
    /// <param name="item"></param>
    /// <returns></returns>
    private string ProInfoText(CData_Item_Element item)
    {
        System.String info = string.Empty;

        //让此处代码可用到其它地方
        CData_Equip_Element equip = CData_Equip.GetInstance().GetValue_ByEquipID(item.m_ItemID);
        if (equip.GetError())
        {
            ILog.Warn("equip is incorrect, id: " + item.m_ItemID);
            return info;
        }

        // The array position is cast to emAttr, and its name without "EA_" becomes the
        // attribute-name key. Only non-zero values are listed, one per line, for example a value
        // of 20 at the position named EA_X adds the name found for "X" followed by "+20".
        for (int i = 0; i < equip.m_EnumAttr.Length; i++)
        {
            CData_Equip_Element.emAttr attr = (CData_Equip_Element.emAttr)i;
            if (equip.m_EnumAttr[i] != 0)
            {
                string str = attr.ToString().Replace("EA_", string.Empty);
                info = info + DataHelper.GetValue_ByIndex_AttributeName(str).m_Name
                                + "+" + equip.m_EnumAttr[i] + "\n";
            }
        }

        return info;
    }
}

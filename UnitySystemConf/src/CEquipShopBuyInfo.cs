/*
 * Runs a quantity-and-price dialog for buying one shop goods entry. Active copies the item, goods
 * and shop IDs out of a ShowEquipShopBuyInfo, and ActiveComplete calls ShowUI to fill in the item
 * details and up to two currency costs. ShowUI then computes the maximum affordable count and sets
 * the count to 1. The plus and minus buttons route through changeNeedNum, which clamps the count,
 * checks bag capacity and affordability, and redraws the totals. Confirm sends a buy request to
 * the server with the current count.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Resources;

internal class CEquipShopBuyInfo : UIBasePanel 
{
	private int nItemID;
	private int nGoodsID;
	private int nShopType;
	/// <summary>
	/// Most units the player can afford, as computed by InitMaxBuyNum.
	/// </summary>
	private int nItemNumMax;
	/// <summary>
	/// Current purchase count; ClearData resets it to 1.
	/// </summary>
	private int nItemNeedNum = 1;
	/// <summary>
	/// Unit prices of the two shown currencies, multiplied by the count in RefNeedNum.
	/// </summary>
	private int nPrice1;
	private int nPrice2;
	public struct ShowEquipShopBuyInfo
	{
		public int nItemID;
		public int nGoodsID;
		public int EquipShopType;
	}

	/// <summary>
	/// Currency item ID mapped to its unit cost, rebuilt on each ShowUI.
	/// </summary>
	private Dictionary<int,int> dicMoneyAndNum = new Dictionary<int, int>();
    public UI_ItemBuyInfoUI m_UIInfo;	
	public CEquipShopBuyInfo(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
	{
		
	}
	public override void Active(object arg)
	{
		ShowEquipShopBuyInfo pInfo = (ShowEquipShopBuyInfo)arg;
		nItemID = pInfo.nItemID;
		nGoodsID = pInfo.nGoodsID;
		nShopType = pInfo.EquipShopType;
		base.Active(arg);

	}
	public override void DeActive()
	{
		base.DeActive();
		
	}
	protected override void InitView()
	{	
		base.InitView();
		m_UIInfo = FrameObj.GetComponent<UI_ItemBuyInfoUI>();
		UIEventListener.Get(m_UIInfo.m_Button_confirm).onClick = OnBtnConfirm;
		UIEventListener.Get(m_UIInfo.m_Button_cancel).onClick = OnBtnCancel;
		// The add buttons raise the count by 1 or 10, and the reduce buttons lower it by 1 or 10.
		UIEventListener.Get(m_UIInfo.m_Button_add).onClick = OnBtnSubNum_1;
		UIEventListener.Get(m_UIInfo.m_Button_add10).onClick = OnBtnSubNum_10;
		UIEventListener.Get(m_UIInfo.m_Button_reduce).onClick = OnBtnMovNum_1;
		UIEventListener.Get(m_UIInfo.m_Button_reduce10).onClick = OnBtnMovNum_10;
		UIEventListener.Get(m_UIInfo.m_Button_close).onClick = OnBtnCancel;
	}

	public void OnBtnCancel(GameObject go)
	{
		DeActive();
		ClearData();

		if( Mgr.UI.GetPanel<CPVPShopNew>(FrameID.FRAME_PVPSHOPNEW).actived == true)
		{
			Mgr.UI.GetPanel<CPVPShopNew>(FrameID.FRAME_PVPSHOPNEW).ShowUI();
		}
	}

	private void ClearData()
	{
		// Resets the count so the next opening starts at 1.
		nItemID = 0;
		nShopType = 0;
		nItemNeedNum = 1;
	}
	
	protected override void ActiveComplete()
	{
		base.ActiveComplete();		
		ShowUI();
	}
	
	public void ShowUI()
	{
		// Runs before the prices are read, but changeNeedNum at the end redraws the labels with
		// the new prices.
		RefNeedNum();
		CData_ShopGoods_Element ShopGoods = CData_ShopGoods.GetInstance().GetValue_ByShopTypeAndGoodsID(nShopType,nGoodsID);
		if(ShopGoods.GetError())
		{
			return;
		}

		CData_AttributeName_Element MonNum = DataHelper.GetValue_ByIndex_AttributeName("ItemMonSampleTipNums");
		// Replaces "%d" in the text template with how many of the item the bag already holds.
		m_UIInfo.m_Label_ItemBagNum.text = SystemTextManager.ModifyString(MonNum.m_Name,"%d",StaticMethod.GetItemNumInBag(nItemID));

		CData_Item_Element ItemInfo = CData_Item.GetInstance().GetValue_ByItemID(nItemID);
		m_UIInfo.m_Label_ItemName.text = ItemInfo.m_ItemName;
		if(Mgr.UI.CommAtlas.m_IconAtlas.ContainsKey(ItemInfo.m_atlas))
		{
			m_UIInfo.m_ItemIcon.atlas = Mgr.UI.CommAtlas.m_IconAtlas[ItemInfo.m_atlas];
		}
		m_UIInfo.m_ItemIcon.spriteName = ItemInfo.m_Icon;
		string strNum = string.Empty;
		// A bundle size of 1 shows no count text.
		if(ShopGoods.m_ItemNum > 1)
		{
			strNum = ShopGoods.m_ItemNum.ToString();
		}
		m_UIInfo.m_num.text = strNum;
		// For example, quality 3 selects sprite "iconquality_3".
		m_UIInfo.m_quality.spriteName = "iconquality_" + ItemInfo.m_Quality;
		UIEventListener.Get(m_UIInfo.m_ItemIcon.gameObject).onPress = IconPress;

		dicMoneyAndNum.Clear();
		if(ShopGoods.m_NeedItem1 != 0)
		{
			dicMoneyAndNum.Add(ShopGoods.m_NeedItem1, ShopGoods.m_NeedNum1);
		}
		if(ShopGoods.m_NeedItem2 != 0)
		{
			dicMoneyAndNum.Add(ShopGoods.m_NeedItem2, ShopGoods.m_NeedNum2);
		}
		if(ShopGoods.m_NeedDiamond != 0)
		{
			dicMoneyAndNum.Add((int)CEnumData.ITEMID.DIAMONDID, ShopGoods.m_NeedDiamond);
		}
		
		int nIndex = 0;
		m_UIInfo.m_GameObject_Price1.SetActive(false);
		m_UIInfo.m_GameObject_Price2.SetActive(false);
		foreach(KeyValuePair<int,int> kvp in dicMoneyAndNum)
		{
			nIndex++;
			if(nIndex > 2) break;

			CData_Item_Element Money = CData_Item.GetInstance().GetValue_ByItemID(kvp.Key);
			if(!Money.GetError())
			{
				if(nIndex == 1)
				{
					m_UIInfo.m_GameObject_Price1.SetActive(true);
					m_UIInfo.m_Sprite_moneybg1.spriteName = CTools.Instance().ChangeMoneyIcon(kvp.Key);
					
					m_UIInfo.m_Label_BuyPrice1.text = kvp.Value.ToString();
					// Kept so RefNeedNum can show count times unit price, which overwrites the
					// unit price written just above.
					nPrice1 = kvp.Value;
				}
				else
				{
					m_UIInfo.m_GameObject_Price2.SetActive(true);
					m_UIInfo.m_Sprite_moneybg2.spriteName = CTools.Instance().ChangeMoneyIcon(kvp.Key);
					m_UIInfo.m_Label_BuyPrice2.text = kvp.Value.ToString();
					nPrice2 = kvp.Value;
				}
			}
		}


		nItemNumMax = InitMaxBuyNum();
		// With bShowTip false, neither early return in changeNeedNum can fire, so the count always
		// ends up at 1. Even when the maximum is 0, the count is clamped to 0 and then raised to
		// 1.
		changeNeedNum(1,false);
	}

	private bool IsCanBuyNextStep()
	{
		bool bRes = false;
		
		return bRes;
	}

	private void RefNeedNum()
	{
		m_UIInfo.m_Label_BuyNum.text = nItemNeedNum.ToString();
		m_UIInfo.m_Label_BuyPrice1.text = (nItemNeedNum * nPrice1).ToString();
		m_UIInfo.m_Label_BuyPrice2.text = (nItemNeedNum * nPrice2).ToString();
	}
	
	private void OnBtnSubNum_1(GameObject go)
	{
		changeNeedNum(nItemNeedNum + 1);
	}
	
	private void OnBtnSubNum_10(GameObject go)
	{
		changeNeedNum(nItemNeedNum + 10);
	}
	
	private void OnBtnMovNum_1(GameObject go)
	{
		changeNeedNum(nItemNeedNum - 1);
	}
	
	private void OnBtnMovNum_10(GameObject go)
	{
		changeNeedNum(nItemNeedNum - 10);
	}
	
	/// <summary>
	/// The requested count is clamped to the affordable maximum before any check. For example, a
	/// count of 1 plus 10 with a maximum of 2 becomes 2.
	/// </summary>
	private void changeNeedNum(int nNum, bool bShowTip = true)
	{
		if(nNum > nItemNumMax)	
		{
			nNum = nItemNumMax;
		}
		
		int nBuyItemNum = 1;
		CData_ShopGoods_Element ShopGoods = CData_ShopGoods.GetInstance().GetValue_ByShopTypeAndGoodsID(nShopType,nGoodsID);
		if(!ShopGoods.GetError())
		{
			nBuyItemNum = ShopGoods.m_ItemNum;
		}
		// Rejects a count that would push the bag total above 60000. In that case a bag-full tip
		// is shown and the count is left unchanged.
		int nCommodityNum = StaticMethod.GetItemNumInBag(nItemID);
	
		//判断够不够格子放
		if(nCommodityNum + nNum * nBuyItemNum > 60000 && bShowTip)
		{
			MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success,MessageIDType.Msg_BagAlreadyFull);
			return;
		}

		// Raised to 1 after the bag check, so the minus buttons never go below 1.
		if(nNum < 1)
		{
			nNum = 1;
		}

		int nIndex = 0;
		int nMoney1Num = -1;
		// A value of -1 means no currency fills that slot, and the affordability checks below skip
		// it.
		int nMoney2Num = -1;
		int nMoney1ID = -1;
		int nMoney2ID = -1;
		foreach(KeyValuePair<int,int> kvp in dicMoneyAndNum)
		{
			nIndex++;
			if(nIndex > 2) break;
			int nHaveMoneyNum = 0;

			CData_Item_Element Money = CData_Item.GetInstance().GetValue_ByItemID(kvp.Key);
			if(!Money.GetError())
			{
				// Items of type 6 are counted with GetMoneyNumById and all others are counted in
				// the bag.
				if(Money.m_Type == 6)
				{
					nHaveMoneyNum = StaticMethod.GetMoneyNumById(kvp.Key);
				}
				else
				{
					nHaveMoneyNum = StaticMethod.GetItemNumInBag(kvp.Key);
				}
			}

			if(nIndex == 1)
			{
				// Integer division gives how many units this currency pays for. For example, 250
				// held at price 100 pays for 2.
				nMoney1Num = nHaveMoneyNum/kvp.Value;
				nMoney1ID = kvp.Key;
			}
			else
			{
				nMoney2Num = nHaveMoneyNum/kvp.Value;
				nMoney2ID = kvp.Key;
			}
		}

		// When the player cannot pay, a tip is shown and the earlier count is kept.
		if(nNum > nMoney1Num && nMoney1Num >= 0 && bShowTip)
		{
			ShowNoMoneyTip(nMoney1ID);
			return;
		}
		if(nNum > nMoney2Num && nMoney2Num >= 0 && bShowTip)
		{
			ShowNoMoneyTip(nMoney2ID);
			return;
		}

		nItemNeedNum = nNum;
		RefNeedNum();
	}

	private void ShowNoMoneyTip(int nMoneyID)
	{
		// Only two currency IDs have a tip; any other shortage just leaves the count unchanged.
		switch(nMoneyID)
		{
		case (int)CEnumData.ITEMID.GOHOME_COINID:	//回城币 
			{
				 MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success,MessageIDType.Msg_HomeCoinInsufficient);
			}
			break;
		case (int)CEnumData.ITEMID.GAMECOIN_COINID:	//游戏币
			{
				MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success,MessageIDType.Msg_GameCoinInsufficient);
			}
			break;
		}
	}

	/// <summary>
	/// Returns the smaller of the two affordable counts among the slots in use, or 0 when no
	/// currency is set. For example, 2 units by coin and 3 by the second currency give 2.
	/// </summary>
	private int InitMaxBuyNum()
	{
		int nIndex = 0;
		int nMoney1Num = -1;
		int nMoney2Num = -1;
		foreach(KeyValuePair<int,int> kvp in dicMoneyAndNum)
		{
			nIndex++;
			if(nIndex > 2) break;

			int nHaveMoneyNum = 0;
			
			CData_Item_Element Money = CData_Item.GetInstance().GetValue_ByItemID(kvp.Key);
			if(!Money.GetError())
			{
				if(Money.m_Type == 6)
				{
					nHaveMoneyNum = StaticMethod.GetMoneyNumById(kvp.Key);
				}
				else
				{
					nHaveMoneyNum = StaticMethod.GetItemNumInBag(kvp.Key);
				}
			}
			
			if(nIndex == 1)
			{
				nMoney1Num = nHaveMoneyNum/kvp.Value;
			}
			else
			{
				nMoney2Num = nHaveMoneyNum/kvp.Value;
			}
		}

		// Turns a price red when it pays for no units or its slot is unused.
		m_UIInfo.m_Label_BuyPrice1.color = nMoney1Num>0? Color.white : Color.red;
		m_UIInfo.m_Label_BuyPrice2.color = nMoney2Num>0? Color.white : Color.red;

		int nMaxNum = 0;
		if(nMoney1Num >= 0 && nMoney2Num >= 0)
		{
			nMaxNum = nMoney1Num > nMoney2Num? nMoney2Num : nMoney1Num;
		}
		else if(nMoney1Num >= 0)
		{
			nMaxNum = nMoney1Num;
		}
		else if(nMoney2Num >= 0)
		{
			nMaxNum = nMoney2Num;
		}
		return nMaxNum;
	}


	
	public void IconPress(GameObject go, bool bIsPress)
	{
		if(bIsPress)
		{
			ShowTip.Instance.Start(nItemID,	DescTipType.Item, go.transform, true);
		}
		else
		{
			ShowTip.Instance.Close();
		}
	}

	private void OnBtnConfirm(GameObject go)
	{
		//请求购买商品
		CSMsgReqBuyMallItem stMsg = new CSMsgReqBuyMallItem();
		// The shop type is narrowed to a byte and the IDs to uint for the request message.
		stMsg.m_ucShopType = (byte)nShopType;
		stMsg.m_uiGoodsID = (uint)nGoodsID;
		stMsg.m_uiItemID = (uint)nItemID;
		stMsg.m_uiNum = (uint)nItemNeedNum;
		// Sends the request without closing the dialog or changing any count here.
		AppInvoker.CallServer((int)CommandID.CMD_REQ_BUY_MALLITEM,stMsg);
	}

}

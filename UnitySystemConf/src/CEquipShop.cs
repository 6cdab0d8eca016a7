/*
 * Runs a full-screen equipment shop for shop type 201, with its goods grouped into pages by their
 * m_BelongTo value. InitView groups the goods once. ActiveComplete then calls ShowUI, which
 * creates one page button per group and picks a starting page, either the page of the item passed
 * to Active or else the first one. Each page change destroys the current item rows and builds new
 * ones with AddUIListInfo. The dictionaries key the spawned GameObjects to item, goods or page IDs
 * so the click handlers can map a click back to data. Choosing a row opens the buy panel for that
 * goods ID.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Resources;

internal class CEquipShop : UIBasePanel 
{
	public enum EquipShopType
	{
		EST_Null  = 0, 
		EST_Equip1 = 201,
	}
	
    public UI_ShopNewUI m_UIInfo;
	/// <summary>
	/// Shop type used in every goods, brush and attribute-name lookup below.
	/// </summary>
	private int nEquipShopType = (int)EquipShopType.EST_Equip1; 
	/// <summary>
	/// Static and overwritten by each AddUIListInfo call, so it refers only to the row being built
	/// at that moment.
	/// </summary>
	private static UI_ShopItemCommonNewUI m_uiInfo;
	/// <summary>
	/// Number of rows placed on the current page, which sets the next row's grid slot.
	/// </summary>
	private int m_nUIListInfoNum = 0;
	/// <summary>
	/// Goods ID to open the shop on, or 0 when Active had no argument.
	/// </summary>
	private int FromItemID = 0;

    private bool bInitScreenAdapt = false;
    /// <summary>
    /// Original local position of the top title, captured once so the adapt offset is never added
    /// twice.
    /// </summary>
    private Vector3 m_TopBGVec3;

	/// <summary>
	/// Page index (m_BelongTo) mapped to that page's goods, in table order.
	/// </summary>
	private Dictionary<int, List<CData_ShopGoods_Element>> dicShopGoods = new Dictionary<int, List<CData_ShopGoods_Element>>();
	/// <summary>
	/// Spawned row object mapped to its item ID, so ClearItemUI can destroy every row.
	/// </summary>
	private Dictionary<GameObject, int> dicItemInfos = new Dictionary<GameObject, int>();
	/// <summary>
	/// Choose button mapped to its goods ID, which OnBtnChoose uses to find what was clicked.
	/// </summary>
	private Dictionary<GameObject, int> dicItemBtnInfos = new Dictionary<GameObject, int>();
	/// <summary>
	/// Page button clone mapped to its page index.
	/// </summary>
	private Dictionary<GameObject, int> dicPageInfos = new Dictionary<GameObject, int>();
	public CEquipShop(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
	{
		bHistory = true;
		bFullScreenUI = true;
	}
	public override void Active(object arg)
	{
		FromItemID = 0;
		if( arg != null)
		{
			// The argument must be a boxed int, or this cast throws.
			FromItemID = (int)arg;
		}
		base.Active(arg);

	}
	public override void DeActive()
	{
		base.DeActive();
		
	}
	protected override void InitView()
	{	
		base.InitView();
		m_UIInfo = FrameObj.GetComponent<UI_ShopNewUI>();
        SetScreenAdapt();

		UIEventListener.Get(m_UIInfo.m_CloseButton).onClick = OnBtnClosed;

		// Groups every goods entry of this shop type into a list per page. For example, goods with
		// m_BelongTo 1, 2, 1 give page 1 two entries and page 2 one.
		Dictionary<int, CData_ShopGoods_Element> dicShopGoodsInfo = CData_ShopGoods.GetInstance().GetValue_ByShopType(nEquipShopType);
		foreach(CData_ShopGoods_Element stShopGoods in dicShopGoodsInfo.Values)
		{
			int nBelongTo = stShopGoods.m_BelongTo;
			if(dicShopGoods.ContainsKey(nBelongTo))
			{
				dicShopGoods[nBelongTo].Add(stShopGoods);
			}
			else
			{
				List<CData_ShopGoods_Element> listInfo = new List<CData_ShopGoods_Element>();
				listInfo.Add(stShopGoods);
				dicShopGoods.Add(nBelongTo, listInfo);
			}
		}

		// Hides the template button, which ShowPageBtn only clones.
		m_UIInfo.m_Button_Item.SetActive(false);

	}

	private void OnBtnClosed(GameObject go)
	{
		Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).ShowSpecialCoin(CResourceBar.CoinType.CT_NULL);
		DeActive();
		// Destroys the page buttons and rows, since ShowPageBtn adds a new set on every ShowUI and
		// old ones would otherwise stay.
		ClearData();
		Mgr.UI.ShowLastLinkAndClosePanel(frameID,string.Empty);
	}

	protected override void ActiveComplete()
	{
		base.ActiveComplete();
		Mgr.UI.GetPanel<UIShop>(FrameID.FRAME_SHOP).GetNeedItemID();
		ShowUI();
	}

    public override void SetScreenAdapt()
    {
        if (m_UIInfo == null)
        {
            return;
        }

        ScreenAdapt ScreenAdaptInfo = GUIRoot.Instance.GetScreenAdapt();
        // Skips moving the title when the screen is not full-screen and is adapted by camera FOV
        // instead.
        if (!ScreenAdaptInfo.m_bUseFullScreen && ScreenAdaptInfo.m_bUseCameraFov)
        {
            return;
        }

        if (!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;
            m_TopBGVec3 = m_UIInfo.m_TopTitle.transform.localPosition;
        }

        float fMoveTopX = m_TopBGVec3.x;
        // Works from the saved origin, so a title at y 300 with delta 40 stays at 340 on repeated
        // calls.
        float fMoveTopY = m_TopBGVec3.y + ScreenAdaptInfo.m_fAdaptDeltaY;
        float fMoveTopZ = m_TopBGVec3.z;
        m_UIInfo.m_TopTitle.transform.localPosition = new Vector3(fMoveTopX, fMoveTopY, fMoveTopZ);
    }
	
	private void ShowUI()
	{
		Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).ShowSpecialCoin(CResourceBar.CoinType.CT_EquipShop);
		CData_ShopBrush_Element BrushInfo = CData_ShopBrush.GetInstance().GetValue_ByShopType(nEquipShopType);
		if(!BrushInfo.GetError())
		{
			m_UIInfo.m_Label_TopTitle.text = BrushInfo.m_TitleText;
		}

		ShowPageBtn();
		// Falls back to page 1 when FromItemID is not a goods ID of this shop.
		int nFindPageIndex = 1;

		CData_ShopGoods_Element ShopGoods = CData_ShopGoods.GetInstance().GetValue_ByShopTypeAndGoodsID(nEquipShopType, FromItemID);
		if(!ShopGoods.GetError())
		{
			nFindPageIndex = ShopGoods.m_BelongTo;
		}
		
		// Selects the first page button whose index matches; if none matches, the loop below takes
		// the first button in the dictionary.
		foreach(KeyValuePair<GameObject, int> kvp in dicPageInfos)
		{
			if(nFindPageIndex == kvp.Value)
			{
				OnBtnChangePage(kvp.Key);
				return;
			}
		}

		//如果没有找到 就设置第一个节点
		foreach(KeyValuePair<GameObject, int> kvp in dicPageInfos)
		{
			OnBtnChangePage(kvp.Key);
			break;
		}
	}

	private void ShowPageBtn()
	{
		int nOffsetIndex = 0;
		foreach(int nPageIndex in dicShopGoods.Keys )
		{
			GameObject PageBtn = (GameObject)GameObject.Instantiate(m_UIInfo.m_Button_Item);
			PageBtn.transform.parent = m_UIInfo.m_GameObject_ButtomList.transform;
			PageBtn.transform.localScale = Vector3.one;
			// Lays buttons out left to right 140 units apart, so the third button sits at x 280.
			PageBtn.transform.localPosition = new Vector3(140 * nOffsetIndex, 0f, 0f);

			PageBtn.SetActive(true);
			UIEventListener.Get(PageBtn).onClick = OnBtnChangePage;

			dicPageInfos.Add(PageBtn, nPageIndex);

			string strPageText = string.Empty;
			// The key is built by string concatenation, so shop type 201 and page 3 give
			// "BelongToName2013". If the lookup fails, the label stays empty.
			string strAttName = "BelongToName" + nEquipShopType + nPageIndex;
			CData_AttributeName_Element AttributeName = DataHelper.GetValue_ByIndex_AttributeName(strAttName);
			if(!AttributeName.GetError())
			{
				strPageText = AttributeName.m_Name;
			}
			UILabel LabelText = PageBtn.transform.FindChild("m_Label_Item").GetComponent<UILabel>();
			if(LabelText != null)
			{
				LabelText.text = strPageText;
			}

			nOffsetIndex++;
		}


	}


	private void OnBtnChangePage(GameObject go)
	{
		// Ignores objects that are not page buttons.
		if(!dicPageInfos.ContainsKey(go))
		{
			return;
		}
		
		int nPageIndex = dicPageInfos[go];
		
		foreach(GameObject PageBtn in dicPageInfos.Keys)
		{
			UIButton button = PageBtn.GetComponent<UIButton>();
			if(button != null)
			{
				// Disables only the clicked button, which marks the current page and blocks
				// clicking it again.
				button.isEnabled = (go != PageBtn);
			}
		}

		// Old rows must be cleared before ShowPage, which restarts the grid count at zero.
		ClearItemUI();
		ShowPage(nPageIndex);

		UIScrollView Sc = m_UIInfo.m_GameObject_ItemList.GetComponent<UIScrollView>();
		if(Sc != null)	
		{
			// Scrolls the list back to its start for the new page.
			Sc.ResetPosition();
		}
	}



	private void ShowPage(int nPageIndex)
	{
		m_nUIListInfoNum = 0;
		if(dicShopGoods.ContainsKey(nPageIndex))
		{
			for (int i = 0; i < dicShopGoods[nPageIndex].Count; i++)
			{
				AddUIListInfo(dicShopGoods[nPageIndex][i].m_GoodsID);
			}
		}
	}

	private void ClearData()
	{
		foreach(GameObject go in dicPageInfos.Keys)
		{
			GameObject.Destroy(go);
		}
		dicPageInfos.Clear();

		ClearItemUI();
	}

	private void ClearItemUI()
	{
		// Destroys each row object; both maps are cleared together so no stale choose button maps
		// to a goods ID.
		foreach(GameObject go in dicItemInfos.Keys)
		{
			GameObject.Destroy(go);
		}
		dicItemInfos.Clear();
		dicItemBtnInfos.Clear();
	}

	private void AddUIListInfo(int nSlkID)
	{
		CData_ShopGoods_Element ShopGoods = CData_ShopGoods.GetInstance().GetValue_ByShopTypeAndGoodsID(nEquipShopType,nSlkID);
		// Returns before the counter increments, so a goods ID missing from the table leaves no
		// gap in the grid.
		if(ShopGoods.GetError())
		{
			return;
		}
		
		GameObject ShowUI = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ShopItemCommonNew,null);
		m_uiInfo = ShowUI.GetComponent<UI_ShopItemCommonNewUI>();
		ShowUI.transform.parent = m_UIInfo.m_ItemList.transform;
		ShowUI.transform.localScale = Vector3.one;
		// Fills columns of three from top to bottom, then moves right. Row 4 gives 4/3 = 1 and 4%3
		// = 1, placing it at (330, -150).
		ShowUI.transform.localPosition = new Vector3(330 * (m_nUIListInfoNum / 3), -150 * (m_nUIListInfoNum % 3), 0f);
		ShowUI.SetActive(true);

		m_uiInfo.m_Label_ItemName.text = CData_Item.GetInstance().GetValue_ByItemID(ShopGoods.m_ItemID).m_ItemName;
		
		// Collects up to three costs keyed by currency item ID; two costs with the same ID would
		// make Dictionary.Add throw.
		Dictionary<int,int> dicMoneyAndNum = new Dictionary<int, int>();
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
		m_uiInfo.m_Price1.SetActive(false);
		m_uiInfo.m_Price2.SetActive(false);
		foreach(KeyValuePair<int,int> kvp in dicMoneyAndNum)
		{
			nIndex++;
			// Only two price slots exist, so any third cost is not shown.
			if(nIndex > 2) break;
			
			CData_Item_Element Money = CData_Item.GetInstance().GetValue_ByItemID(kvp.Key);
			if(!Money.GetError())
			{
				if(nIndex == 1)
				{
					m_uiInfo.m_Price1.SetActive(true);
					m_uiInfo.m_Sprite_Buy1.spriteName = CTools.Instance().ChangeMoneyIcon(kvp.Key);
					m_uiInfo.m_Label_Buy1.text = kvp.Value.ToString();
				}
				else
				{
					m_uiInfo.m_Price2.SetActive(true);
					m_uiInfo.m_Sprite_Buy2.spriteName = CTools.Instance().ChangeMoneyIcon(kvp.Key);
					m_uiInfo.m_Label_Buy2.text = kvp.Value.ToString();
				}
			}
		}

		dicItemInfos.Add(ShowUI, ShopGoods.m_ItemID);
		dicItemBtnInfos.Add(m_uiInfo.m_Button_choose, ShopGoods.m_GoodsID);
		UIEventListener.Get(m_uiInfo.m_Button_choose).onClick = OnBtnChoose;

		GameObject ShowItemUI = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon,null);
		ShowItemUI.transform.parent = m_uiInfo.m_ItemIconPos.transform;
		float fScale = 0.9f;
		ShowItemUI.transform.localScale = new Vector3(fScale,fScale,fScale);
		ShowItemUI.transform.localPosition = Vector3.one;
		ShowItemUI.SetActive(true);
		// The item and the count are set on the same UIEquipPro that IconPress reads through
		// GetComponent.
		ShowItemUI.AddComponent<UIEquipPro>().SetItemPro(ShopGoods.m_ItemID);
		ShowItemUI.GetComponent<UIEquipPro>().ShowNum(ShopGoods.m_ItemNum,ShopGoods.m_ItemNum != 1);
		UIEventListener.Get(ShowItemUI).onPress = IconPress;
		
		m_nUIListInfoNum++;

		// Shows the "need" label when the main shop's CheckItem reports this item.
		bool bState = Mgr.UI.GetPanel<UIShop>(FrameID.FRAME_SHOP).CheckItem(ShopGoods.m_ItemID);
		m_uiInfo.m_Label_Need.gameObject.SetActive(bState);
	}

	public void IconPress(GameObject go, bool bIsPress)
	{
		if(bIsPress)
		{
			// Shows an item tip while the icon is held down and closes it on release.
			ShowTip.Instance.Start(go.GetComponent<UIEquipPro>().m_ItemPro.m_ItemID,
			                       DescTipType.Item, go.transform, true);
		}
		else
		{
			ShowTip.Instance.Close();
		}
	}

	private void OnBtnChoose(GameObject go)
	{
		int nGoodsID = dicItemBtnInfos[go];
		
		CData_ShopGoods_Element ShopGoods = CData_ShopGoods.GetInstance().GetValue_ByShopTypeAndGoodsID(nEquipShopType,nGoodsID);
		if(!ShopGoods.GetError())
		{
			CEquipShopBuyInfo.ShowEquipShopBuyInfo EquipShopBuyInfo;
			EquipShopBuyInfo = new CEquipShopBuyInfo.ShowEquipShopBuyInfo();
			EquipShopBuyInfo.nItemID = ShopGoods.m_ItemID;
			EquipShopBuyInfo.nGoodsID = ShopGoods.m_GoodsID;
			EquipShopBuyInfo.EquipShopType = nEquipShopType;
			
			// Passes the struct that CEquipShopBuyInfo.Active casts its argument back to.
			Mgr.UI.Active(FrameID.FRAME_EQUIOSHOPITEMINFO, EquipShopBuyInfo);	
		}
	}

}

/*
 * Builds a crafting panel that is nested inside the item info panel. For a chosen item it shows
 * the result icon, up to four material icons with owned/needed counts, and a price, and it sends a
 * compose request when all materials and the price are covered. Clicking a material that has its
 * own recipe opens that recipe, and clicking one without a recipe opens a source view; each of
 * these steps pushes a numbered tab (up to five) that records which item the page showed, so the
 * tabs can jump back. Active stores the item id, and ActiveComplete parents and initializes the
 * frame, then calls RefrehsView to reset page state and build page one. A successful server reply
 * starts the shared compose animation, which calls CompoundSucceed when it finishes to refresh the
 * current or parent page.
 */
using UnityEngine;
using System.Collections.Generic;

internal class UIItemCompound : UIBasePanel
{
    public List<GameObject> m_fromList = new List<GameObject>();
    public UILabel m_ItemName = null;
    /// <summary>
    /// Index 0 is the compose button; indexes 1 to 5 are page tabs, and each tab holds a cloned
    /// icon of the item shown on that page.
    /// </summary>
    public UIButton[] m_Button = null;
    public GameObject m_ItemPos1 = null;
    public UISprite m_Channel = null;
    public UISprite m_Channel1 = null;
    public UISprite m_Channel2 = null;
    public UISprite m_Channel3 = null;
    public UISprite m_Channel4 = null;
    public GameObject m_materPicPos = null;
    /// <summary>
    /// Four material slots; slot i hosts the icon at m_ItemIcons[i + 1] and the count label
    /// m_materialNum[i].
    /// </summary>
    public GameObject[] m_ItemPos2 = null;
    public UILabel[] m_materialNum = null;
    public UILabel m_GoldNum = null;
    /// <summary>
    /// The highlight sprite of tab i + 1 is at index i, so page p uses m_CurSelectPage[p - 1].
    /// </summary>
    public UISprite[] m_CurSelectPage = null;
    public Transform m_itemFromPos = null;
    public Transform m_itemFromIconPos = null;
    public UIButton m_itemFromBackButton = null;
    public Transform m_itemFromPanel = null;
    public GameObject m_ClosedButton = null;
    public GameObject m_GameObject_CjompoundPay = null;
    public UIMainCity m_UIMainCity;
    /// <summary>
    /// Index 0 is the result icon and indexes 1 to 4 are the material icons; each entry is created
    /// on first use and then reused for every later item.
    /// </summary>
    public GameObject[] m_ItemIcons = null;
    public GameObject m_CompoundTip = null;
    public GameObject m_itemFromIcon = null;
    //当前选择的道具ID
    public int m_itemId;
    //当前页码
    public int m_curPageIndex = 0;
    /// <summary>
    /// Highest page number reached since the last reset.
    /// </summary>
    public int m_maxPage = 0;
    //记录页码对应的道具图标
    public Dictionary<int, GameObject> m_pageIcon = new Dictionary<int, GameObject>();
    /// <summary>
    /// Maps a page number to the item id that page displays; ChangePage reads it to rebuild an
    /// earlier page.
    /// </summary>
    public Dictionary<int, int> m_pageID = new Dictionary<int, int>();
    /// <summary>
    /// True only when every material slot of the current recipe has enough in the bag;
    /// CreateItemIcon sets it.
    /// </summary>
    public bool m_CanCompound = false;
    /// <summary>
    /// True when the price is zero or the money amount covers it; SendCompoundApply checks it only
    /// after the materials pass.
    /// </summary>
    private bool _beHaveComMoney = false;
    //显示材料不足tip的位置
    public int m_compoundTipShowIndex=-1;
    public UIItemCompound(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id,resName,impower){
     
    }

    public override void Active( object arg)
    {
        // A null argument keeps the previously stored item id; any other argument is unboxed as
        // int.
        if (arg != null)
        {
            m_itemId = (int)arg;
        }
        base.Active(arg);
    }

    protected override void  ActiveComplete()
    {
        // Clears the needed-item info that OpenItemFromView may have left on the sweep info panel.
        Mgr.UI.GetPanel<SweepInfo>(FrameID.FRAME_ECTYPESWEEPINFO).ClearNeedItemInfo();
        // Create must run before RefrehsView, because the Initialization call inside it looks up
        // every widget the view code uses.
        Create();
        base.ActiveComplete();
        RefrehsView(m_itemId);
    }

    //计算是否够材料合成
    public static bool ShowCanCompose(int itemId,Dictionary<int,int> bagData)
    {
        // Returns true only when every material is either held in the required quantity or, when
        // absent from the bag, can itself be composed according to a recursive call; an unknown
        // recipe or a recipe with no materials gives false.
        bool canCompose = false;
        CData_Compose_Element compElement = CData_Compose.GetInstance().GetValue_ByID(itemId);
        if (!compElement.GetError())
        {
            int count = -1;
            // count is the index into m_MaterialNum that matches materialId. Example: materials
            // {A, B} needing {3, 1} with bag {A:5}: A passes (5 >= 3), then B is absent, so the
            // result depends on B's own recipe.
            foreach (int materialId in compElement.m_MaterialEquipID)
            {
                count++;
                if (bagData.ContainsKey(materialId))
                {
                    //材料不足
                    if (bagData[materialId] < compElement.m_MaterialNum[count])
                    {
                        canCompose = false;
                        break;
                    }
                }
                else
                {
                    if (!ShowCanCompose(materialId, bagData))
                    {
                        canCompose = false;
                        break;
                    }
                }
                // Reached only after this material passes, so the result ends true only if the
                // loop finishes without a break.
                canCompose = true;
            }
            return canCompose;
        }
        else
        {
            canCompose = false;
            return canCompose;
        }
    }

    private void Create()
    {
        UIItemInfo itemInfo = Mgr.UI.GetPanel<UIItemInfo>(FrameID.FRAME_ITEMINFO);
        // The frame is reparented only on first creation and only when the item info panel exists;
        // it is placed at that panel's compound anchor.
        if ((!BeCreate) && (itemInfo != null))
        {
            FrameObj.transform.parent = itemInfo.m_UIInfo.m_compoundPos.transform;
            FrameObj.transform.localPosition = Vector3.zero;
            Initialization();
        }
        if (itemInfo!=null&&panel!=null)
        {
            // Sits five depth levels above the item info panel so this panel draws over it.
            panel.depth = itemInfo.depth + 5;
            InitDepth();
        }
    }

    public void InitTempValue()
    {
        m_curPageIndex = 0;
        m_maxPage = 0;
        // m_pageIcon is not cleared, so tab icons created earlier are reused and only their item
        // ids are overwritten.
        m_pageID.Clear();
        m_CanCompound = false;
        if (m_itemFromPos.gameObject.activeSelf)
        {
            // If a source view was left open, the compose widgets are restored before it is
            // hidden.
            SetActiveComView(true);
            m_itemFromPos.gameObject.SetActive(false);
        }
    }

    private void CreateItemIcon(int itemId)
    {
        // The result icon is created once; its click handler is cleared.
        if (m_ItemIcons[0] == null)
        {
            m_ItemIcons[0] = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, m_ItemPos1);
            m_ItemIcons[0].AddComponent<UIEquipPro>();
            m_ItemIcons[0].SetActive(true);
            UIEventListener.Get(m_ItemIcons[0]).onClick = null;
        }
        // Reset on every build so that a tip index or money flag from the previous item is not
        // carried over.
        _beHaveComMoney = false;
        m_compoundTipShowIndex = -1;
        m_ItemIcons[0].GetComponent<UIEquipPro>().SetItemPro(itemId);
        //显示材料个数
        CData_Compose_Element composeCfg = CData_Compose.GetInstance().GetValue_ByID(itemId);
        if (composeCfg.GetError())
        {
            // For an item with no recipe only the result icon changes; counts, connectors, price
            // and m_CanCompound keep their previous values.
            return;
        }
        // Exactly one connector sprite is shown for one to four materials; any other count leaves
        // the sprites as they were.
        switch (composeCfg.m_MaterialEquipID.Length)
        {
            case 1:
                m_Channel1.gameObject.SetActive(true);
                m_Channel2.gameObject.SetActive(false);
                m_Channel3.gameObject.SetActive(false);
                m_Channel4.gameObject.SetActive(false);
                break;
            case 2:
                m_Channel1.gameObject.SetActive(false);
                m_Channel2.gameObject.SetActive(true);
                m_Channel3.gameObject.SetActive(false);
                m_Channel4.gameObject.SetActive(false);
                break;
            case 3:
                m_Channel1.gameObject.SetActive(false);
                m_Channel2.gameObject.SetActive(false);
                m_Channel3.gameObject.SetActive(true);
                m_Channel4.gameObject.SetActive(false);
                break;
            case 4:
                m_Channel1.gameObject.SetActive(false);
                m_Channel2.gameObject.SetActive(false);
                m_Channel3.gameObject.SetActive(false);
                m_Channel4.gameObject.SetActive(true);
                break;
            default:
                break;
        }
        int flagNum = 0;
        for (int i = 0; i < m_ItemPos2.Length; i++)
        {
            // Slots past the recipe's material count are hidden.
            if (i<composeCfg.m_MaterialEquipID.Length)
            {
                m_ItemPos2[i].SetActive(true);
                //生成材料
                if (m_ItemIcons[i + 1] == null)
                {
                    m_ItemIcons[i + 1] = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, m_ItemPos2[i]);
                    m_ItemIcons[i + 1].AddComponent<UIEquipPro>();
                    m_ItemIcons[i + 1].SetActive(true);
                }

                m_ItemIcons[i + 1].GetComponent<UIEquipPro>().SetItemPro(composeCfg.m_MaterialEquipID[i]);
                //测试需要材料合成
                CData_Compose_Element iElement = CData_Compose.GetInstance().GetValue_ByID(composeCfg.m_MaterialEquipID[i]);
                // A material with its own recipe opens that recipe when clicked; a material
                // without one opens the source view instead.
                if (!iElement.GetError())
                {
                    UIEventListener.Get(m_ItemIcons[i + 1]).onClick = OpenMaterialCompoundView;
                    //显示合成需要个数
                    if (UnitySystemConf.SystemData.m_BagData.ContainsKey(composeCfg.m_MaterialEquipID[i]) && UnitySystemConf.SystemData.m_BagData[composeCfg.m_MaterialEquipID[i]] >= composeCfg.m_MaterialNum[i])
                    {
                        // The label reads owned/needed in NGUI markup; a shortfall is wrapped in a
                        // color tag in the branches below.
                        m_materialNum[i].text = UnitySystemConf.SystemData.m_BagData[composeCfg.m_MaterialEquipID[i]] + "[-]" + "/" + composeCfg.m_MaterialNum[i] + "[-]";
                        // flagNum counts the slots that have enough on hand.
                        flagNum++;
                    }
                    else
                    {
                        if (UnitySystemConf.SystemData.m_BagData.ContainsKey(composeCfg.m_MaterialEquipID[i]))
                        {
                            m_materialNum[i].text = "[ff0000]" + UnitySystemConf.SystemData.m_BagData[composeCfg.m_MaterialEquipID[i]] + "[-]" + "/" + composeCfg.m_MaterialNum[i] + "[-]";
                        }
                        else
                        {
                            m_materialNum[i].text = "[ff0000]0[-]" + "/" + composeCfg.m_MaterialNum[i]+"[-]";
                        }
                        // Records the first short slot whose material could be composed from the
                        // bag, so SendCompoundApply can show the tip there.
                        if (ShowCanCompose(composeCfg.m_MaterialEquipID[i], UnitySystemConf.SystemData.m_BagData)&&m_compoundTipShowIndex<0)
                        {
                            m_compoundTipShowIndex = i;
                        }
                    }
                }
                else
                {
                    UIEventListener.Get(m_ItemIcons[i + 1]).onClick = OpenItemFromView;
                    //显示合成需要个数
                    if (UnitySystemConf.SystemData.m_BagData.ContainsKey(composeCfg.m_MaterialEquipID[i]) && UnitySystemConf.SystemData.m_BagData[composeCfg.m_MaterialEquipID[i]] >= composeCfg.m_MaterialNum[i])
                    {
                        m_materialNum[i].text = UnitySystemConf.SystemData.m_BagData[composeCfg.m_MaterialEquipID[i]] + "/" + composeCfg.m_MaterialNum[i] + "[-]";
                        flagNum++;
                    }
                    else if (UnitySystemConf.SystemData.m_BagData.ContainsKey(composeCfg.m_MaterialEquipID[i]))
                    {
                        m_materialNum[i].text = "[ff0000]" + UnitySystemConf.SystemData.m_BagData[composeCfg.m_MaterialEquipID[i]] + "[-]" + "/" + composeCfg.m_MaterialNum[i] + "[-]";
                    }
                    else
                    {
                        m_materialNum[i].text = "[ff0000]0[-]" + "/" + composeCfg.m_MaterialNum[i] + "[-]";
                    }
                }
                
            }
            else
            {
                m_ItemPos2[i].SetActive(false);
            }
        }
        //需要判断所需的材料是否足够？
        if (flagNum < composeCfg.m_MaterialEquipID.Length)
        {
            // Only the four slots are counted, so flagNum can reach the material count only for
            // recipes of up to four materials.
            m_CanCompound = false;
        }
        else
        {
            m_CanCompound = true;
        }
        //设置材料位置
        m_materPicPos.transform.localPosition = new Vector3(55 * (4 - composeCfg.m_MaterialEquipID.Length), m_materPicPos.transform.localPosition.y, m_materPicPos.transform.localPosition.z);
        //需要的金币个数
        string colorTextBegin = string.Empty;
        string colorTextEnd = string.Empty;
		// A zero price always counts as affordable; otherwise the amount returned by
		// GetMoneyNumById(51) must reach the price.
		_beHaveComMoney = (composeCfg.m_ComposePrice == 0) || (StaticMethod.GetMoneyNumById(51) >= composeCfg.m_ComposePrice);
        if(!_beHaveComMoney)
        {
            // An unaffordable price is wrapped in a color tag that is closed with [-].
            colorTextBegin = "[DB1414]";
            colorTextEnd = "[-]";
        }
        m_GoldNum.text = colorTextBegin + composeCfg.m_ComposePrice + colorTextEnd;
		// Shows the price row, which OpenItemFromView hides.
		ShowCompoundGold(true);
    }

    public void RefrehsView(int itemId)
    {
        m_itemId = itemId;
        // All page tabs are hidden here; ChangePageIcon then reveals tab 1 for this item.
        for (int i = 1; i < m_Button.Length; i++)
        {
            m_Button[i].gameObject.SetActive(false);
        }
        InitTempValue();
        CompoundView(itemId);
    }

    private void CompoundView(int itemId)
    {
        // The icons are rebuilt before the tab is pushed, because the tab clones the result icon.
        CreateItemIcon(itemId);
        ChangePageIcon();
    }

    private void ChangePageIcon()
    {
        // Advances to a new page. Only five pages exist, so past the fifth the index is rolled
        // back and the name and tabs stay as they were, while the icons still show the new item.
        m_curPageIndex++;
        if (m_curPageIndex > m_Button.Length-1)
        {
            m_curPageIndex--;
            return;
        }
        //修改道具合成名称
        m_ItemName.text = CData_Item.GetInstance().GetValue_ByItemID(m_itemId).m_ItemName;

        if (m_CompoundTip != null)
        {
            m_CompoundTip.SetActive(false);
        }

        //保存页码
        if (m_curPageIndex > m_maxPage)
            m_maxPage = m_curPageIndex;

        // Shows the new tab and moves the highlight from the previous tab to it.
        m_Button[m_curPageIndex].gameObject.SetActive(true);
        if (m_curPageIndex > 1)
        {
            m_CurSelectPage[m_curPageIndex - 2].gameObject.SetActive(false);
        }
        m_CurSelectPage[m_curPageIndex - 1].gameObject.SetActive(true);
        //记录页码对应的道具图标
        if (!m_pageIcon.ContainsKey(m_curPageIndex))
        {
            // Clones the current result icon as the tab icon; its collider is destroyed so that
            // clicks reach the tab button beneath.
            GameObject pageIcon = NGUITools.AddChild(m_Button[m_curPageIndex].gameObject, m_ItemIcons[0]);
            pageIcon.SetActive(true);
            Destroy(pageIcon.collider);
            m_pageIcon.Add(m_curPageIndex, pageIcon);
        }
        //当前页码记录的道具ID
        if (m_pageID.ContainsKey(m_curPageIndex))
        {
            // A page number reused after stepping back is overwritten with the new item.
            m_pageID[m_curPageIndex] = m_itemId;
        }
        else
        {
            m_pageID.Add(m_curPageIndex, m_itemId);
        }
        //设置对应页码的道具图标的道具ID
        m_pageIcon[m_curPageIndex].GetComponent<UIEquipPro>().SetItemPro(m_itemId);
        //修改按钮监听事件
        CData_Compose_Element iElement = CData_Compose.GetInstance().GetValue_ByID(m_itemId);
        if (!iElement.GetError())
        {
            // Only tabs for items with a recipe are clickable; a source-view page gets no handler.
            UIEventListener.Get(m_Button[m_curPageIndex].gameObject).onClick = ChangePage;
        }
        else
        {
            UIEventListener.Get(m_Button[m_curPageIndex].gameObject).onClick = null;
        }
    }

    public void OpenMaterialCompoundView(GameObject go)
    {
        // Makes the clicked material the current item and pushes a new page without resetting
        // earlier pages.
        m_itemId = go.GetComponent<UIEquipPro>().m_ItemPro.m_ItemID;
        CompoundView(m_itemId);
    }

    public void ChangePage(GameObject go)
    {
        //如果不是合成界面
        if (m_itemFromPos.gameObject.activeSelf)
        {
            SetActiveComView(true);
            m_itemFromPos.gameObject.SetActive(false);
        }
        // Tab names are "Button1" to "Button5", so the character at index 6 is the page digit;
        // "Button3" gives page 3.
        ChangePage(int.Parse(go.name[6].ToString()));
    }

    public void ChangePage(int index)
    {
        // Loads a page recorded in m_pageID and hides every later tab, which truncates the tab
        // trail at this page; m_maxPage is not lowered.
        m_curPageIndex = index;
        m_CurSelectPage[m_curPageIndex - 1].gameObject.SetActive(true);
        m_itemId = m_pageID[m_curPageIndex];
        m_ItemName.text = CData_Item.GetInstance().GetValue_ByItemID(m_itemId).m_ItemName;
        CreateItemIcon(m_pageID[m_curPageIndex]);
        for (int i = m_curPageIndex + 1; i < m_Button.Length; i++)
        {
            m_Button[i].gameObject.SetActive(false);
        }
    }

    public void ShowCompoundTip(GameObject goParent)
    {
        // The tip is a fresh pooled object parented to the given slot and is destroyed after five
        // seconds; ChangePageIcon also hides it when a page is pushed.
        m_CompoundTip = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_CompoundTip, goParent);
        m_CompoundTip.SetActive(true);
        Destroy(m_CompoundTip,5f);
    }

    public void ShowMessageTip()
    {
        MessageTip.Instance().Creat(Enum_MessageTipType.Compound_NoItem);
    }

    private void SendCompoundApply(GameObject go)
    {
        // Materials are checked first; with enough materials but too little money, the
        // FRAME_ITEMFROM panel is opened with 51 and no request is sent.
        if (m_CanCompound)
        {
			if(!_beHaveComMoney)
            {
                Mgr.UI.Active(FrameID.FRAME_ITEMFROM, 51);
                return;
            }
			
            C2SMsgComposeEquip_Req cer = new C2SMsgComposeEquip_Req();
            // The request carries only the current item id, converted to unsigned.
            cer.m_uiItemID = (uint)m_itemId;
            object[] param = { cer };
            AppInvoker.CallServer((int)MessageKind.ID_C2S_COMPOSEEQUIP, param);
        }
        else
        {
            //出现没有材料合成的提示
            if (m_compoundTipShowIndex<0)
            {
                // With no composable short material to point at, a general message tip is shown.
                ShowMessageTip();
            }
            else
            {
                ShowCompoundTip(m_ItemPos2[m_compoundTipShowIndex]);
            }
        }
    }

    public void CompoundItem_ReceiveEvent(S2CMsgComposeEquip_Ret temp_msg)
    {
        // Only a zero result starts the animation, which later calls CompoundSucceed; the hero
        // equipment panel is refreshed whether or not the compose succeeded.
        if (temp_msg.m_ucRet == 0)
            UIItemCompoundEffect.GetInit().InitEffect();
        UIHeroEquips uIHeroEquips = Mgr.UI.GetPanel<UIHeroEquips>(FrameID.FRAME_HEROEQUIPS);
        if (uIHeroEquips.Actived)
        {
            uIHeroEquips.RefreshShow();
        }
    }

    //合成成功后刷新界面
    public void CompoundSucceed()
    {
        // On a later page, going back to the parent page rebuilds it with the updated bag counts.
        // On page 1 the counts are refreshed in place, and the item info panel's buttons are
        // reset.
        if (m_curPageIndex > 1)
        {
            ChangePage(m_curPageIndex - 1);
        }
        else if (m_curPageIndex == 1)
        {
            // Only the labels are rewritten here; m_CanCompound and the money flag are not
            // recomputed.
            RefreshMaterialNum();
            UIItemInfo itemInfo = Mgr.UI.GetPanel<UIItemInfo>(FrameID.FRAME_ITEMINFO);
            itemInfo.RefreshItemNum();
            // On the item info panel's button array, index 0 is shown and made clickable and
            // indexes 1 to 3 are hidden.
            GameObject[] offObjs = itemInfo.m_button;
            offObjs[0].SetActive(true);
            offObjs[0].collider.enabled = true;
            offObjs[1].SetActive(false);															
            offObjs[2].SetActive(false);
            offObjs[3].SetActive(false);
        }
    }

    public void RefreshMaterialNum()
    {
        //测试需要材料合成
        CData_Compose_Element composeCfg = CData_Compose.GetInstance().GetValue_ByID(m_itemId);
        // Writes the same owned/needed labels as CreateItemIcon for the current recipe; material i
        // maps to label i.
        for (int i = 0; i < composeCfg.m_MaterialEquipID.Length; i++)
        {
            //显示合成需要个数
            if (UnitySystemConf.SystemData.m_BagData.ContainsKey(composeCfg.m_MaterialEquipID[i]))
            {
                if (UnitySystemConf.SystemData.m_BagData[composeCfg.m_MaterialEquipID[i]] < composeCfg.m_MaterialNum[i])
                {
                    //背包中物品数flag + 需要数
                    m_materialNum[i].text = "[ff0000]" + UnitySystemConf.SystemData.m_BagData[composeCfg.m_MaterialEquipID[i]] + "[-]" + "/" + composeCfg.m_MaterialNum[i] + "[-]";
                }
                else
                {
                    //背包中物品数 + 需要数
                    m_materialNum[i].text = UnitySystemConf.SystemData.m_BagData[composeCfg.m_MaterialEquipID[i]] + "/" + composeCfg.m_MaterialNum[i] + "[-]";
                }
            }
            else
            {
                //背包中物品数flag + 需要数
                m_materialNum[i].text = "[ff0000]" + "0" + "[-]" + "/" + composeCfg.m_MaterialNum[i] + "[-]";
            }
        }
    }

    /// <summary>
    ///显示物品来源界面
    /// </summary>
    /// <param name="go"></param>
    private void OpenItemFromView(GameObject go)
    {
        // The needed count must be read before m_itemId is replaced, because
        // GetNeedItemNumByItemID looks up the recipe of m_itemId, which is still the parent item
        // here.
        int itemId = go.GetComponent<UIEquipPro>().m_ItemPro.m_ItemID;
        int needItemNum= GetNeedItemNumByItemID(itemId);
        m_itemId = itemId;
        SetActiveComView(false);
        // The source view's icon is created once and reused.
        if (!m_itemFromIcon)
        {
            m_itemFromIcon = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, m_itemFromIconPos.gameObject);
            m_itemFromIcon.AddComponent<UIEquipPro>();
            m_itemFromIcon.SetActive(true);
        }
        m_itemFromIcon.GetComponent<UIEquipPro>().SetItemPro(m_itemId);

        // Builds the source list under this panel's source container, then pushes a page for the
        // material so the back button or a tab can return.
        Mgr.UI.GetPanel<UIItemFrom>(FrameID.FRAME_ITEMFROM).CreatFromInfo(m_itemId, m_itemFromPanel.gameObject);
        ChangePageIcon();
        m_itemFromPos.gameObject.SetActive(true);
		ShowCompoundGold(false);
        // Tells the sweep info panel which item is needed and how many; ActiveComplete clears this
        // on the next activation.
        Mgr.UI.GetPanel<SweepInfo>(FrameID.FRAME_ECTYPESWEEPINFO).SetNeedItem(m_itemId, needItemNum);
    }

	private void ShowCompoundGold(bool beShow)
	{
		// Toggles only when the state changes.
		if(m_GameObject_CjompoundPay.activeSelf != beShow)
		{
			m_GameObject_CjompoundPay.SetActive(beShow);
		}
	}
    /// <summary>
    /// 显示合成界面
    /// </summary>
    /// <param name="bTure"></param>
    private void SetActiveComView(bool bTure)
    {
        // Switches the compose widgets, including the compose button at m_Button[0]; the page tabs
        // are not touched.
        m_ItemPos1.gameObject.SetActive(bTure);
        m_Channel.gameObject.SetActive(bTure);
        m_Button[0].gameObject.SetActive(bTure);
        m_materPicPos.gameObject.SetActive(bTure);
        m_GoldNum.gameObject.SetActive(bTure);
    }

    private void ClosedItemFrom(GameObject go)
    {
        // Hides the source view and its tab, steps the page back by one, and reloads that page
        // from m_pageID.
        m_itemFromPos.gameObject.SetActive(false);
        SetActiveComView(true);
        m_Button[m_curPageIndex].gameObject.SetActive(false);
        m_curPageIndex--;
        if (m_curPageIndex>=0)
        {
            ChangePage(m_curPageIndex);
        }
    }

    private void Initialization()
    {
        Transform curTransform = FrameObj.transform;
        // Every widget is found by a fixed child name in the prefab, so renaming prefab children
        // breaks these lookups.
        m_ItemName = curTransform.FindChild("Label_ItemName").GetComponent<UILabel>();
        m_Button = new UIButton[6];
        m_CurSelectPage = new UISprite[5];
        m_Button[0] = curTransform.FindChild("Button_Compound").GetComponent<UIButton>();
        m_Button[1] = curTransform.FindChild("Button1").GetComponent<UIButton>();
        m_Button[2] = curTransform.FindChild("Button2").GetComponent<UIButton>();
        m_Button[3] = curTransform.FindChild("Button3").GetComponent<UIButton>();
        m_Button[4] = curTransform.FindChild("Button4").GetComponent<UIButton>();
        m_Button[5] = curTransform.FindChild("Button5").GetComponent<UIButton>();

        // The compose button sends the request; ChangePageIcon assigns tab handlers later, page by
        // page.
        UIEventListener.Get(m_Button[0].gameObject).onClick = SendCompoundApply;

        for (int i = 1; i < m_Button.Length; i++)
        {
            // Each tab's highlight is its child named "select" plus the tab number.
            m_CurSelectPage[i-1] = m_Button[i].transform.FindChild("select" + i).GetComponent<UISprite>();
            m_CurSelectPage[i-1].gameObject.SetActive(false);
            m_Button[i].gameObject.SetActive(false);
        }

        m_ItemPos1 = curTransform.FindChild("ItemPicPos1").gameObject;
        m_Channel =curTransform.FindChild("Sprite_Channel").GetComponent<UISprite>();
        m_Channel1 =curTransform.FindChild("Sprite_Channel").FindChild("Sprite_Channel1").GetComponent<UISprite>();
        m_Channel2 =curTransform.FindChild("Sprite_Channel").FindChild("Sprite_Channel2").GetComponent<UISprite>();
        m_Channel3 =curTransform.FindChild("Sprite_Channel").FindChild("Sprite_Channel3").GetComponent<UISprite>();
        m_Channel4 =curTransform.FindChild("Sprite_Channel").FindChild("Sprite_Channel4").GetComponent<UISprite>();
        m_materPicPos = curTransform.FindChild("ItemPicPos2").gameObject;
        m_ItemPos2 = new GameObject[4];
        m_materialNum = new UILabel[4];
        for (int i = 0; i < m_ItemPos2.Length; i++)
        {
            // Slots are the children PicPos1 to PicPos4 under the material container, each with a
            // count label somewhere beneath it.
            m_ItemPos2[i] = m_materPicPos.transform.FindChild("PicPos" + (i + 1)).gameObject;
            m_materialNum[i] = m_ItemPos2[i].GetComponentInChildren<UILabel>();
            m_ItemPos2[i].SetActive(false);
        }
        m_GoldNum = curTransform.FindChild("Label_GoldNum").GetComponent<UILabel>();

        m_itemFromPos = curTransform.FindChild("ui_ItemFromPanel");
        m_itemFromIconPos = m_itemFromPos.FindChild("View_ItemPicPos");
        m_itemFromBackButton = m_itemFromPos.FindChild("Button_FromBack").GetComponent<UIButton>();
        UIEventListener.Get(m_itemFromBackButton.gameObject).onClick = ClosedItemFrom;
        m_itemFromPanel = m_itemFromPos.FindChild("panel_ItemFrom");
        m_itemFromPos.gameObject.SetActive(false);
        m_ClosedButton = curTransform.FindChild("Button_Close").gameObject;
        UIEventListener.Get(m_ClosedButton).onClick = ClosedView;
		m_GameObject_CjompoundPay = curTransform.FindChild("GameObject_CjompoundPay").gameObject;

        // Five entries: the result plus four materials, matching the slots in m_ItemPos2.
        m_ItemIcons = new GameObject[5];
        // Requires an object tagged MainCityLogic in the scene.
        m_UIMainCity = GameObject.FindGameObjectWithTag("MainCityLogic").GetComponent<UIMainCity>();
    }

    public void ClosedView(GameObject go)
    {
        DeActive();
    }

    public override void DeActive()
    {
        // Restores the item info panel's own view, if that panel is still active, before this
        // panel closes.
        UIItemInfo itemInfo = Mgr.UI.GetPanel<UIItemInfo>(FrameID.FRAME_ITEMINFO);
        if (itemInfo.Actived)
        {
            itemInfo.ItemInfoViewComeBack();
        }
        base.DeActive();
    }

    /// <summary>
    /// 获得当前要显示材料来源的数量
    /// </summary>
    /// <param name="itemID"></param>
    /// <returns></returns>
    public int GetNeedItemNumByItemID(int itemID)
    {
        // Searches the recipe of the current m_itemId, not of itemID, and returns the needed count
        // of the last matching material, or 0 when the recipe is unknown or does not list itemID.
        // Example: recipe {A:3, B:1} with itemID B gives 1.
        int num = 0;
        CData_Compose_Element iElement = CData_Compose.GetInstance().GetValue_ByID(m_itemId);
        if (!iElement.GetError())
        {
            for (int i = 0; i < iElement.m_MaterialEquipID.Length; i++)
            {
                if (iElement.m_MaterialEquipID[i] == itemID)
                {

                    num = iElement.m_MaterialNum[i];
                }
            }
        }
        return num;
    }
}

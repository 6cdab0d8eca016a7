/*
 * Shows where an item can be obtained: its name and icon, then one row per source taken from the
 * item's m_From (dungeon ids) and m_From2 (activity ids), where an array holding a single 0 means
 * no source of that kind. Active stores the item id, and ActiveComplete then calls Creat, which
 * fills the header and builds the rows. Row GameObjects are pooled in m_fromList and reused across
 * openings; each row's go-button is mapped in m_passId to the id it stands for. On click,
 * OpenEctype or GotoActiveOrShop reads that mapping, navigates, and closes this panel.
 */
using UnityEngine;

using System;


using System.Collections.Generic;



internal class UIItemFrom : UIBasePanel

{

	/// <summary>
	/// Its numbers match the case labels of the switch in GotoActiveOrShop, which switches on raw
	/// ints; the unnumbered members follow on from 1, giving 2 to 6.
	/// </summary>
	public enum ActiveID : int

	{

		Act_DarkHurt = 1,

		Act_springhunt,

		Act_HeroSkill,

		Act_HunterHome,

		Act_PlunderCastle,

		Act_MorePVP,

        Act_RechargeFirst = 20,
        Act_7Day = 21,
        Act_GlodHand = 22,

        Act_Bar = 23,

        Act_Equip = 109

	}



    public GameObject m_uiView = null;

    public UI_ItemFromInfoUI m_BgUIInfo = null;

    public GameObject m_itemFromIcon = null;

    /// <summary>
    /// Pooled source rows whose list index is also their display slot; rows are hidden when not
    /// needed, never removed.
    /// </summary>
    private List<GameObject> m_fromList = new List<GameObject>();

    /// <summary>
    /// Maps each row's go-button to the dungeon or activity id it leads to; rebuilt on every
    /// CreatFromInfo call because the buttons are reused.
    /// </summary>
    private Dictionary<GameObject, int> m_passId = new Dictionary<GameObject, int>();

    public int m_PassID = 0;



	/// <summary>
	/// Set by Active and read by Creat and by the equipment-shop case in GotoActiveOrShop.
	/// </summary>
	private int _itemId = 0;



	private TweenScale m_tweenScale;



    public UIItemFrom(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)

        : base(id, resName, impower)

    {



    }



	/// <summary>
	/// A non-null arg must box an int; a null arg keeps the previously stored item id, so reopening
	/// without an argument shows the last item again.
	/// </summary>
	public override void Active(object arg)

	{

		if (arg != null) 

		{

			this._itemId = (int)arg;

		}

		base.Active(arg);

	}



    protected override void InitView()

    {

        m_uiView = this.FrameObj;

        m_BgUIInfo = m_uiView.GetComponent<UI_ItemFromInfoUI>();

		m_tweenScale = this.frameObj.GetComponent<TweenScale>();

    }



	/// <summary>
	/// Content is built only after the base activation completes, using the id that Active stored.
	/// </summary>
	protected override void ActiveComplete ()

	{

		base.ActiveComplete ();



        Creat(_itemId);

	}



    /// <summary>
    /// The header is filled before the source list; each of the two steps looks the item up on its
    /// own.
    /// </summary>
    public void Creat(int itemId)

    {

        InitUIBg(itemId);



        CreatFromInfo(itemId, m_BgUIInfo.m_panel_ItemFrom);

    }



	/// <summary>
	/// Does nothing if the view info or the tween is missing. Resetting first makes every play
	/// start from the tween's beginning, whatever state an earlier play left it in.
	/// </summary>
	public void PlayAnim(bool forward)

    {

        if (!m_BgUIInfo)

        {

            return;

        }



		if(m_tweenScale == null)

		{

			return;

		}

		

		m_tweenScale.ResetToBeginning();

		

		if(forward)

		{

        	m_tweenScale.PlayForward();

		}

		else

		{

			m_tweenScale.PlayReverse();

		}



	}



	private void tweenScaleFinished()

	{



	}



    /// <summary>
    /// The back button is hooked up before the item lookup, so the panel can still be closed when
    /// the item id is unknown.
    /// </summary>
    public void InitUIBg(int itemId)

    {

        UIEventListener.Get(m_BgUIInfo.m_Button_FromBack).onClick = Back;



		CData_Item_Element zData = CData_Item.GetInstance().GetValue_ByItemID(itemId);



		if(zData.GetError()) 

		{

			ILog.WarnFormat("donot have item,id={0}",itemId);

			return;

		}



        m_BgUIInfo.m_Label_ItemName.text = zData.m_ItemName;



        // The icon is created once, on first use, and then reused; later calls only refresh it
        // with SetItemPro.
        if (!this.m_itemFromIcon)

        {

            m_itemFromIcon = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, m_BgUIInfo.m_View_ItemPicPos.gameObject);

            m_itemFromIcon.AddComponent<UIEquipPro>();

            m_itemFromIcon.SetActive(true);

        }



        m_itemFromIcon.GetComponent<UIEquipPro>().SetItemPro(itemId);

    }



    /// <summary>
    /// The clicked object is ignored, so callers pass null.
    /// </summary>
    public void Back(GameObject go)

    {

        DeActive();

    }



	public override void DeActive()

	{



		base.DeActive();

	}



    //*****************create FromInfo

    public void CreatFromInfo(int itemId, GameObject parent)

    {

        //init UIFromInfo   1:dungen 2:activity

		CData_Item_Element zItemData = CData_Item.GetInstance().GetValue_ByItemID(itemId);



		if(zItemData.GetError()) {

			return;

		}



        // Counts the dungeon rows built, so activity rows are placed after them.
        int inum = 0;

        int[] gotoId = zItemData.m_From;

        int[] superEctypeId = zItemData.m_From2;

        m_passId.Clear();



        //no source: show description text

        if (gotoId.Length == 1 && gotoId[0] == 0)

        {

            // The description text appears only when both arrays hold the single-zero marker. If
            // only m_From is empty, this branch does nothing and the activity rows start at slot
            // 0, because inum stays 0.
            if (superEctypeId.Length == 1 && superEctypeId[0] == 0)

            {

                if (m_fromList.Count == 0)

                {

                    GameObject gui = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemFromList, parent);                    

                    gui.SetActive(true);

                    m_fromList.Add(gui);

                }

                	

                m_fromList[0].SetActive(true);

                m_fromList[0].transform.parent = parent.transform;

                m_fromList[0].transform.localPosition = Vector3.zero;



                UI_ItemFromListUI iObj = m_fromList[0].GetComponent<UI_ItemFromListUI>();



                iObj.m_Label_ItemFromString.gameObject.SetActive(true);

                // The description stores line breaks as the literal two characters "/n", which are
                // turned into real newlines here.
                iObj.m_Label_ItemFromString.text = zItemData.m_FromDis.Replace("/n", "\n");

                // Hides the row's dungeon/activity layout, so only the text shows.
                iObj.m_uipos.SetActive(false);



                for(int j=1; j<m_fromList.Count; j++)

                {

                    m_fromList[j].SetActive(false);

                }

            }

        }



        //ectype:from and superid:from2

        else

        {

            // One row per dungeon id. Rows are taken from the pool by index, and a new one is
            // created only when the pool is too short.
            for (int i = 0; i < gotoId.Length; i++)

            {

                if (m_fromList.Count <= i)

                {

                    GameObject gui = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemFromList, parent);

                    gui.SetActive(true);

                    m_fromList.Add(gui);

                }

                    

                m_fromList[i].transform.parent = parent.transform;

                UI_ItemFromListUI fromListInfoUI = m_fromList[i].GetComponent<UI_ItemFromListUI>();



                // Rows stack downward 120 units apart: slot 0 at y=0, slot 2 at y=-240.
                m_fromList[i].transform.localPosition = new Vector3(0f, i * -120f);

                fromListInfoUI.m_Label_ItemFromString.gameObject.SetActive(false);

                

                //init ectype info

                CData_EctypeCfg_Element dunge = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(gotoId[i]);

				// Returning here also skips the activity rows and the hiding of surplus rows
				// further down.
				if(dunge.GetError()) 

				{

					ILog.WarnFormat("EctypeID {0}, error",gotoId[i]);

					return;

				}





                ++inum;

                m_passId.Add(fromListInfoUI.m_Button_GoingBT, gotoId[i]);



                // Only the last monster configuration of the dungeon picks the icon.
                int monster = dunge.m_MonsterCfg[dunge.m_MonsterCfg.Length - 1];

                CData_EctypeMonster_Element monsterData = CData_EctypeMonster.GetInstance().GetValue_ByIndex(monster);

                int temp_value = 0;



                // temp_value ends up as the last non-zero entry; for example {5,0,9,0} gives 9,
                // and all zeros leave it at 0.
                foreach (int monsterID in monsterData.m_EnumAttr)

                {

                    if (monsterID == 0)

                        continue;

                    else

                        temp_value = monsterID;

                }



                // The monster head is created once per row and named "MonsterIcon", so later
                // builds find it by that name and reuse it.
                Transform temp_monster = fromListInfoUI.m_View_MonsterPicPos.transform.FindChild("MonsterIcon");

                if(temp_monster == null)

                {

                    GameObject gui = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_MonsterHead, fromListInfoUI.m_View_MonsterPicPos);

                    gui.AddComponent<UIMonsterhead>();

                    gui.SetActive(true);

                    gui.name = "MonsterIcon";

                    temp_monster = gui.transform;

                }

                temp_monster.gameObject.SetActive(true);

                temp_monster.GetComponent<UIMonsterhead>().SetIcon(temp_value, false);



                // A reused row may have shown an activity sprite earlier, so it is hidden for
                // dungeon rows.
                fromListInfoUI.m_Sprite_ActivityPos.gameObject.SetActive(false);

                

                CData_EctypeStoryCfg_Element strySet = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(dunge.m_EctypeID);

                // An ability of 1 means the dungeon is checked against ordinary progress. Any
                // other value is forced to 2 and checked against elite progress. selNum also picks
                // the "fubenlevel1" or "fubenlevel2" label.
                int selNum = strySet.m_EctypeAbility;

                UIButton buttonCom = fromListInfoUI.m_Button_GoingBT.GetComponent<UIButton>();

                

                if (selNum == 1)

                {

                    // Progress is compared as chapter*1000 + index, and the dungeon is locked if
                    // either the level limit or this position is above the player's. Example:
                    // chapter 3 with m_index 5 gives 3004. A player at map 3, index 4 has 3004,
                    // which is not lower, so the row is open; at index 3 (3003) it is locked.
                    if (dunge.m_EctypeLvLimit > UnitySystemConf.SystemData.m_ucLevel || (strySet.m_ChapterID * 1000 + (int)dunge.m_index - 1 > UnitySystemConf.SystemData.m_ucNowOrdinaryMapID * 1000 + UnitySystemConf.SystemData.m_ucNowOrdinaryEctypeIndex))

                    {

                        fromListInfoUI.m_Label_Untapped.enabled = true;

                        fromListInfoUI.m_Label_Going.enabled = false;

                        buttonCom.isEnabled = false;

                    }

                    else

                    {

                        fromListInfoUI.m_Label_Untapped.enabled = false;

                        fromListInfoUI.m_Label_Going.enabled = true;

                        buttonCom.isEnabled = true;

                    }

                }

                else {

                    selNum = 2;



                    if (dunge.m_EctypeLvLimit > UnitySystemConf.SystemData.m_ucLevel || (strySet.m_ChapterID * 1000 + (int)dunge.m_index - 1 > UnitySystemConf.SystemData.m_ucNowEliteMapID * 1000 + UnitySystemConf.SystemData.m_ucNowEliteEctypeIndex))

                    {

                        fromListInfoUI.m_Label_Untapped.enabled = true;

                        fromListInfoUI.m_Label_Going.enabled = false;

                        buttonCom.isEnabled = false;

                    }

                    else

                    {

                        fromListInfoUI.m_Label_Untapped.enabled = false;

                        fromListInfoUI.m_Label_Going.enabled = true;

                        buttonCom.isEnabled = true;

                    }

                }



                CData_AttributeName_Element constName = DataHelper.GetValue_ByIndex_AttributeName("fubenlevel" + selNum);

                fromListInfoUI.m_Label_FubenLevel.text = constName.m_Name;

                fromListInfoUI.m_Label_FubenLevel.gameObject.SetActive(true);

                CData_EctypeWorldCfg_Element temp_eWorld = CData_EctypeWorldCfg.GetInstance().GetValue_ByID(strySet.m_EctypeGID);                

                // The title is the world name and the dungeon name joined by "-".
                fromListInfoUI.m_Label_FubenTitle.text = temp_eWorld.m_EctypeGName + "-" + dunge.m_EctypName;



                fromListInfoUI.m_uipos.SetActive(true);

                m_fromList[i].SetActive(true);



                // Assigning with = replaces any handler a reused row already had, so clicks do not
                // stack up.
                UIEventListener.Get(fromListInfoUI.m_Button_GoingBT).onClick = OpenEctype;

            }

        }



        //init Activity info



        if(!(superEctypeId.Length ==1 && superEctypeId[0] == 0))

        {            

            // Activity rows go in the slots after the dungeon rows; with 2 dungeons and 3
            // activities they use slots 2, 3 and 4, at y -240, -360 and -480.
            for (int i = 0; i < superEctypeId.Length; i++)

            {

                if(m_fromList.Count <= i + inum)

                {

                    GameObject gui = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemFromList, parent);

                    gui.SetActive(true);

                    m_fromList.Add(gui);

                }				

				m_fromList[i+inum].transform.parent = parent.transform;

                UI_ItemFromListUI fromListInfoUI = m_fromList[i+inum].GetComponent<UI_ItemFromListUI>();

				m_fromList[i+inum].transform.localPosition = new Vector3(0f, (i+inum) * -120f);

				fromListInfoUI.m_Label_ItemFromString.gameObject.SetActive(false);



                //init activity info

                CData_ActiveID_Element activityId = CData_ActiveID.GetInstance().GetValue_ByActiveID(superEctypeId[i]);

				if(activityId.GetError()) 

				{

					ILog.WarnFormat("ActiveID {0}, error",superEctypeId[i]);

					// As with a bad dungeon id, this leaves the remaining rows and the hiding step
					// undone.
					return;

				}



                m_passId.Add(fromListInfoUI.m_Button_GoingBT, superEctypeId[i]);



                // The row may have shown a dungeon before, so its monster head is hidden rather
                // than created.
                Transform temp_monster = fromListInfoUI.m_View_MonsterPicPos.transform.FindChild("MonsterIcon");

                if (temp_monster != null)

                {                    

                    temp_monster.gameObject.SetActive(false);

                }



                fromListInfoUI.m_Sprite_ActivityPos.spriteName = activityId.m_picture;

                fromListInfoUI.m_Sprite_ActivityPos.gameObject.SetActive(true);

                fromListInfoUI.m_Label_FubenTitle.text = activityId.m_ActiveName;

                fromListInfoUI.m_Label_FubenLevel.gameObject.SetActive(false);



                UIButton buttonCom = fromListInfoUI.m_Button_GoingBT.GetComponent<UIButton>();

                // Activities are gated only by player level; there is no progress check like the
                // one for dungeons.
                if (activityId.m_Limitelevel > UnitySystemConf.SystemData.m_ucLevel)

                {

                    fromListInfoUI.m_Label_Untapped.enabled = true;

                    fromListInfoUI.m_Label_Going.enabled = false;

                    buttonCom.isEnabled = false;

                }

                else

                {

                    fromListInfoUI.m_Label_Untapped.enabled = false;

                    fromListInfoUI.m_Label_Going.enabled = true;

                    buttonCom.isEnabled = true;

                }



                fromListInfoUI.m_uipos.SetActive(true);

                m_fromList[i+inum].SetActive(true);



                // Activity rows use a different click handler from dungeon rows, and both read the
                // same m_passId map.
                UIEventListener.Get(fromListInfoUI.m_Button_GoingBT).onClick = GotoActiveOrShop;

            }  

        }



		//deactive not need items

		int gotoIdLen = 0;

		// Each count treats the single-zero marker as 0 entries.
		int superEctypeIdLen = 0;

		if(gotoId.Length == 1 && gotoId[0] == 0)

		{

			gotoIdLen = 0;

		}

		else

		{

			gotoIdLen = gotoId.Length;

		}



		if(superEctypeId.Length == 1 && superEctypeId[0] == 0)

		{

			superEctypeIdLen = 0;

		}

		else

		{

			superEctypeIdLen = superEctypeId.Length;

		}



		// At least one row is kept, because the description row sits in slot 0 when there are no
		// sources. Example: 2+3 keeps slots 0..4 and hides the rest; 0+0 keeps slot 0.
		int itemFromListTotals = (gotoIdLen + superEctypeIdLen) == 0 ? 1:(gotoIdLen + superEctypeIdLen);



		for(int j=itemFromListTotals; j<m_fromList.Count; j++)

		{

			m_fromList[j].SetActive(false);

		}



        // The parent must carry a UIScrollView. The view is reset so the rebuilt list starts at
        // its top.
        parent.GetComponent<UIScrollView>().ResetPosition();

    }

    //*****************



    //get ectype form

    public void OpenEctype(GameObject go)

    {

        // RecordData runs first, so the compound-panel link is noted before other frames are
        // closed.
        RecordData();

        this.m_PassID = m_passId[go];



        CData_EctypeStoryCfg_Element storyCfg = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(this.m_PassID);

        // If the chapter's world-map data is not loaded yet, the target dungeon is stored and the
        // map is requested from the server. Otherwise the dungeon view opens directly. Back(null)
        // at the end closes this panel in either case.
        if (!Mgr.Prop.WorldMap.m_worldMapData.ContainsKey(storyCfg.m_ChapterID))

        {

            Mgr.Prop.WorldMap.BeEnterMap = MapSource.item;

            Mgr.Prop.WorldMap.SetPassID(m_PassID);

            Mgr.RPC.Remote.worldMap(storyCfg.m_ChapterID);

        }

        else

        {

            StaticMethod.OpenEctypeView(m_PassID);

            Mgr.UI.DeActive(FrameID.FRAME_ITEMFROM);

        }



        Mgr.UI.DeActive(FrameID.FRAME_ITEMINFO);

        Mgr.UI.DeActive(FrameID.FRAME_HEROLISTINT);



        Back(null);

    }



    //OPEN BY SPECIAL

    private void RecordData()

    {

        // UISpecialLink.frameId is set only while the compound frame is active; otherwise it is
        // left unchanged.
        bool bCompoundOpen = Mgr.UI.Actived(FrameID.FRAME_ITEMCOMPOUND);

        if (!bCompoundOpen) { return; }



        UISpecialLink.frameId = FrameID.FRAME_ITEMCOMPOUND;      

    }



    //get active form

    public void GotoActiveOrShop(GameObject go)

    {

        Mgr.UI.DeActive(FrameID.FRAME_ITEMINFO);

        this.m_PassID = m_passId[go];



        // Switches on the raw ids listed in ActiveID. Cases 2 and 3 open only when their checks
        // pass. Cases 20 and 21 do nothing when bIosReview is set. Case 21 shows a message instead
        // of the panel once m_iCreateDayNum exceeds 30.
        switch(m_PassID)

        {

            case 1:

                Mgr.UI.Active(FrameID.FRAME_WARACTDARKHUNTING, null, true, eUIPrioType.Prio_Default);

                break;

            case 2:

                if (FunctionOpenLvl.CheckIsOpen(FunctionOpenLvl.PanelName.PN_SpringHunting, true))

                {

                    Mgr.UI.Active(FrameID.FRAME_SPRINGHUNTING, false, true, eUIPrioType.Prio_Default);

                }

                break;

            case 3:

				if(Mgr.UI.GetPanel<WarEnter>(FrameID.FRAME_WARENTER).CheckFinished(1013) == true)

				{

                	Mgr.UI.Active(FrameID.FRAME_HARDCHALLENGEMAIN, null, true, eUIPrioType.Prio_Default);

				}

                break;

            case 4:

                Mgr.UI.Active(FrameID.FRAME_HUNTERHOME, 1, true, eUIPrioType.Prio_Default);

                break;

            case 6:

                CPVPEnter.Instance().GoToPVPEnter(CPVPEnter.ActivitiesType.AT_MoreHero);

                break;

            case 5:

                Mgr.UI.GetPanel<WarEnter>(FrameID.FRAME_WARENTER).OpenTerritory(null);

                break;

            case 23:

                UI_CityMainLogic.Instance().ShowBar();

                break;

            case 20:

                if (!InitServerConfig.bIosReview)

                {

                    Mgr.UI.Active(FrameID.FRAME_RECHARGEFIRST, null, true, eUIPrioType.Prio_Default);

                }

                break;

            case 21:

                if (!InitServerConfig.bIosReview)

                {

                    if (UnitySystemConf.SystemData.m_iCreateDayNum > 30)

                    {

                        MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 12018, null);

                    }

                    else

                    {

                        Mgr.UI.Active(FrameID.FRAME_SEVENDAYACT, null, true, eUIPrioType.Prio_Default);

                    }

                }

                break;

            case 22:

                Mgr.UI.Active(FrameID.FRAME_GOLDHAND, null, true, eUIPrioType.Prio_Default);

                break;        

            case 109:

                Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).ShowSpecialCoin(CResourceBar.CoinType.CT_EquipShop);

                

                // Opens the equipment shop at the first goods entry of shop type 201 whose item
                // matches _itemId. If none matches, no shop opens, although the coin display has
                // already been switched.
                Dictionary<int, CData_ShopGoods_Element> shopItems = CData_ShopGoods.GetInstance().GetValue_ByShopType(201);



                foreach (KeyValuePair<int, CData_ShopGoods_Element> bo in shopItems)

                {

                    if (bo.Value.m_ItemID == _itemId)

                    {

                        Mgr.UI.Active(FrameID.FRAME_EQUIOSHOP, bo.Value.m_GoodsID, true, eUIPrioType.Prio_Default);



                        break;

                    }

                }



                break;

            // Any other id is looked up as an activity, and its shop id leads to a shop
            // configuration. Its entrance value sets the shop's source and picks the coin shown.
            // Entrance values not listed leave the coin display unchanged. The shop opens only
            // when both lookups succeed.
            default:

                //enter shop

                CData_ActiveID_Element activeId = CData_ActiveID.GetInstance().GetValue_ByActiveID(m_PassID);

                if(!activeId.GetError())

                {

                    CData_ShopBrush_Element shopId = CData_ShopBrush.GetInstance().GetValue_ByShopType(activeId.m_ShopID);

                    if (!shopId.GetError())

                    {

                        Mgr.UI.GetPanel<UIShop>(FrameID.FRAME_SHOP).m_curSelSource = (UIShop.ShopSource)shopId.m_ShopEntrance;

                        switch (shopId.m_ShopEntrance)

                        {

                            case 0:

                                Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).ShowSpecialCoin(CResourceBar.CoinType.CT_NULL);

                                break;

                            case 3:

                                Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).ShowSpecialCoin(CResourceBar.CoinType.CT_Badge);

                                break;

                            case 4:

                                Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).ShowSpecialCoin(CResourceBar.CoinType.CT_HunterShop);

                                break;

                            case 1:

                                Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).ShowSpecialCoin(CResourceBar.CoinType.CT_PVP);

                                break;

							case 5:

								Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).ShowSpecialCoin(CResourceBar.CoinType.CT_KingCoin);

								break;

                            case 2:

                                Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).ShowSpecialCoin(CResourceBar.CoinType.CT_SpringHunt);

                                break;

                            default:

                                break;

                        }



                        Mgr.UI.Active(FrameID.FRAME_SHOP, null, true, eUIPrioType.Prio_Default);

                    }

                }



				// The hero list is closed whether or not a shop was opened.
				if(Mgr.UI.GetPanel<CHerolistInt>(FrameID.FRAME_HEROLISTINT).actived == true)

				{

					Mgr.UI.GetPanel<CHerolistInt>(FrameID.FRAME_HEROLISTINT).OnBtnClose(null);

				}



                break;

        }



        // Runs after every case, whether or not anything was opened.
        Mgr.UI.DeActive(FrameID.FRAME_ITEMFROM);

        Mgr.UI.DeActive(FrameID.FRAME_GUNSKILLUP);



        Back(null);

    }

}

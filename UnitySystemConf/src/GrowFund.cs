/*
 * Drives the grow-fund panel, which has two pages: one of level-based reward rows and one of
 * reward rows that unlock by a purchase count. Creat wires the buttons once, then on each
 * activation totals the level rewards, redraws the page and asks the server for the purchase
 * count. ShowPage destroys and rebuilds one pooled row per table entry, and the four lookup
 * dictionaries map those rows' buttons and labels back to table IDs. Reward and purchase state
 * comes from bits in SystemGlobal.m_activity.m_ucForever. Eight reset times are kept in
 * PlayerPrefs, and Update refreshes their countdown labels about once a second.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

class GrowFund:UIBasePanel
 {
 	/// <summary>
 	/// Static handle that Instance() returns; the constructor also sets it, so it holds whichever
 	/// panel was built last.
 	/// </summary>
 	public static GrowFund growfund = null;
 	public int m_nCurPageType = (int)PageType.PT_Level;
    private string strDay = string.Empty;
    private string strHour = string.Empty;
    private string strMin = string.Empty;
    private string strSec = string.Empty;
    private string strText = string.Empty;
    /// <summary>
    /// Minimum VIP level for the buy button. Creat replaces this default of 3 with the
    /// GrowthfundViplimit config value when that entry exists.
    /// </summary>
    private int nGrowthfundViplimit = 3;

 	public int m_nGrowFundInfoNum = 0;
 	public int m_nMaxGetGrowFundNum = 0;
 	public Dictionary<GameObject, int> m_GetGrowFunds = new Dictionary<GameObject,int>();
 	public Dictionary<GameObject, int> m_GetGrowFundUIs = new Dictionary<GameObject,int>();
	public Dictionary<GameObject, int> m_GetGrowFundDoubleRecharges = new Dictionary<GameObject,int>();
 	private UI_growfundUI  m_GetGrowFundInfo;
 	private static UI_growfundInfoUI m_uigrowfundInfo = null;
 	public GameObject mUI_GetGrowFund = null;

	private float fTimeTemp = 0.0f;
	/// <summary>
	/// Eight reset timestamps in Unix seconds, indexed by level row ID minus one. A zero means no
	/// countdown, and CalTime skips such entries.
	/// </summary>
	public uint[] uiRechargeTimeList = new uint[8];
	/// <summary>
	/// Both dictionaries are keyed by level row ID minus one, which matches the index into
	/// uiRechargeTimeList.
	/// </summary>
	public Dictionary<int, UILabel> m_GetGrowFundCalTimeUIs = new Dictionary<int, UILabel>();
	public Dictionary<int, GameObject> m_GetGrowFundDoubleRechargeUIs = new Dictionary<int, GameObject>();

	public GrowFund(FrameID id, Enum_PrefabName resName,eUIPrioType impower = eUIPrioType.Prio_Default)
    :base(id, resName, impower)
    {
    	growfund = this;
        this.bHistory = true;
    }
	public override void Active(object arg)
	{
		base.Active(arg);
	}
	
	protected override void ActiveComplete()
    {
        this.Creat();
        base.ActiveComplete();
    }
	
	public static GrowFund Instance()
	{
        if (growfund == null)
        {
			growfund = new GrowFund(FrameID.FRFRAME_GROWFUND, Enum_PrefabName.UI_GrowFund, eUIPrioType.Prio_Default);
        }
		
		return growfund;
	}
	
	/// <summary>
	/// Only runs after ActiveComplete, because it needs FrameObj to hold the instantiated prefab.
	/// </summary>
	public void Creat()
	{
        // One-time setup of listeners, text templates, screen adaptation and the VIP limit.
        // Everything after this block runs on every activation.
        if(this.BeCreate == false)
        {
			mUI_GetGrowFund = FrameObj;
			m_GetGrowFundInfo = mUI_GetGrowFund.GetComponent<UI_growfundUI>();
			UIEventListener.Get(m_GetGrowFundInfo.m_Button_pagelevel).onClick = OnBtnPageLevel;
			UIEventListener.Get(m_GetGrowFundInfo.m_Button_pagepeople).onClick = OnBtnPagePeople;
			UIEventListener.Get(m_GetGrowFundInfo.m_Button_buy).onClick = OnBtnBuy;
			UIEventListener.Get(m_GetGrowFundInfo.m_Button_wantbuy).onClick = OnBtnWantBuy;
			UIEventListener.Get(m_GetGrowFundInfo.m_Button_Recharge).onClick = OnBtnRecharge;
			UIEventListener.Get(m_GetGrowFundInfo.m_GameObject_NoticeToday).onClick = OnBtnNoticeToday;

            UIEventListener.Get(m_GetGrowFundInfo.m_Close_GrowFund).bPlayBtnMusic = false;
            UIEventListener.Get(m_GetGrowFundInfo.m_Close_GrowFund).onClick = Close;
			InitRechargeTimes();

			CData_AttributeName_Element pElement = DataHelper.GetValue_ByIndex_AttributeName("LeftTimeDay");
            if (!pElement.GetError())
            {
                strDay = pElement.m_Name;
            }

            pElement = DataHelper.GetValue_ByIndex_AttributeName("LeftTimeHour");
            if (!pElement.GetError())
            {
                strHour = pElement.m_Name;
            }

            pElement = DataHelper.GetValue_ByIndex_AttributeName("LeftTimeMin");
            if (!pElement.GetError())
            {
                strMin = pElement.m_Name;
            }

            pElement = DataHelper.GetValue_ByIndex_AttributeName("LeftTimeSecond");
            if (!pElement.GetError())
            {
                strSec = pElement.m_Name;
            }

            pElement = DataHelper.GetValue_ByIndex_AttributeName("UIGrowFundDoubleTimeLeft");
            if (!pElement.GetError())
            {
                strText = pElement.m_Name;
            }

			SetScreenAdapt();

			CData_ParameterConfig_Element pParamElement = CData_ParameterConfig.GetInstance().GetValue_ByIndex("GrowthfundViplimit");
			if (!pParamElement.GetError())
			{
				// int.Parse throws on a config value that is not a number, and that would abort
				// the rest of Creat.
				nGrowthfundViplimit = int.Parse(pParamElement.m_Value);
			}
        }
		// InitValue must run before ShowUI, because ShowGrowFundTextUI subtracts from the
		// m_nMaxGetGrowFundNum that InitValue computes.
		InitValue();
		ShowUI();
		UI_CityMainLogic.Instance().MoveMoneyInfo(m_GetGrowFundInfo.m_uipos.transform);
	}
	private bool bInitScreenAdapt = false;
	private Vector3 m_TopTitleVec3 = Vector3.zero;
	public override void SetScreenAdapt()
	{
		if (m_GetGrowFundInfo == null)
			return;
		ScreenAdapt sa = GUIRoot.Instance.GetScreenAdapt();
		if (sa.m_bUseFullScreen == false && sa.m_bUseCameraFov == true)
			return;
		// The title's position is captured only on the first call, so later calls apply the delta
		// to the original Y and it does not accumulate. For example, Y 300 with delta 20 gives 320
		// on every call, not 340, 360 and so on.
		if (bInitScreenAdapt == false)
		{
			bInitScreenAdapt = true;
			m_TopTitleVec3 = m_GetGrowFundInfo.m_TopTitle.transform.localPosition;
		}

		//左右适配
		float fPosX = m_TopTitleVec3.x;
		//上下适配
		float fPosY = m_TopTitleVec3.y + sa.m_fAdaptDeltaY;
		float fPosZ = m_TopTitleVec3.z;

		m_GetGrowFundInfo.m_TopTitle.transform.localPosition = new Vector3(fPosX, fPosY, fPosZ);
	}

	public override void DeActive()
	{
		base.DeActive();
	}
	
	/// <summary>
	/// Restarts the open tween, scrolls the list back to the top, refreshes the labels, shows the
	/// level page and then asks the server for the purchase count.
	/// </summary>
	public void ShowUI()
	{
		ShowNoticeTodayBtnState();

		TweenScale pTween = m_GetGrowFundInfo.GetComponent<TweenScale>();
		if(pTween != null)
		{
			pTween.ResetToBeginning();
			pTween.PlayForward();
		}
		UIScrollBar pScrollBar = m_GetGrowFundInfo.m_ScrollBar.GetComponent<UIScrollBar>();
		if (pScrollBar != null)
		{
			pScrollBar.value = 0f;
		}
		ShowGrowFundTextUI();
		ShowBuyPeopleUI();
		ShowPage(true);

		SendGetAllChargeNum();
	}

	private void SendGetAllChargeNum()
	{
		CSMsgRequestAllChargeNum sMsg = new CSMsgRequestAllChargeNum();
		object[] param = { sMsg };
		AppInvoker.CallServer((int)ECSTcpMsg.E_CSMSG_REQUEST_ALLCHARGENUM, param);
	}
	
	/// <summary>
	/// Adds up m_Diamond over level-type rows only, to give the total the level page can pay out.
	/// </summary>
	public void InitValue()
	{
		m_nMaxGetGrowFundNum = 0;
		Dictionary< int,CData_Growfund_Element> sDic =  CData_Growfund.GetInstance().GetAll();
		{
			foreach(CData_Growfund_Element sElement in sDic.Values)
			{
				if(sElement.m_Type == (int)PageType.PT_Level)
				{
					m_nMaxGetGrowFundNum += sElement.m_Diamond;
				}
			}
		}
	}
	/// <summary>
	/// A null go means the close came from code rather than a click, so no back sound is played.
	/// The rows are destroyed before deactivation.
	/// </summary>
	public void Close(GameObject go)
	{

		if (go != null)
        {
            MusicPlayer.StartPlayMusic(CTools.Instance().GetMusicNameByType(BtnMusicType.BtnMusic_back), false);
        }
        clearGetGrowFundUIs();
		DeActive();
        UI_CityMainLogic.Instance().ResetMoneyInfo();
        UI_CityMainLogic.Instance().ShowGrowPoint();
		UI_CityMainLogic.Instance().PopOutStep(3);
	}
	
	/// <summary>
	/// Adds up the diamonds of level rows whose level is reached and whose claim bit is set. It
	/// shows that sum and the remainder, for example 1000 total minus 300 claimed shows 700.
	/// </summary>
	public void ShowGrowFundTextUI()
	{
		int nLv = UnitySystemConf.SystemData.m_ucLevel;
		int nReward = 0;
		Dictionary< int,CData_Growfund_Element> sDic =  CData_Growfund.GetInstance().GetAll();
		{
			foreach(CData_Growfund_Element sElement in sDic.Values)
			{
				if(sElement.m_Type == (int)PageType.PT_Level)
				{
					// The claim bit for row ID n is 16+n. This is the same bit AddGrowFundInfo
					// reads as 17+n-1.
					bool IsGetd = CTools.Instance().GetFlagStateForByteArray(SystemGlobal.m_activity.m_ucForever,16 + (ulong)sElement.m_ID);
					if (nLv >= sElement.m_Level && IsGetd)
					{
						 nReward += sElement.m_Diamond;
					}
				}
			}
		}
		CData_AttributeName_Element sAttributeElement = DataHelper.GetValue_ByIndex_AttributeName("UIgrowfundbutton7");
		m_GetGrowFundInfo.m_Label_havednums.text = SystemTextManager.ModifyString(sAttributeElement.m_Name,"%d",(int)nReward);

		sAttributeElement = DataHelper.GetValue_ByIndex_AttributeName("UIgrowfundbutton8");
		m_GetGrowFundInfo.m_Label_overplusnums.text = SystemTextManager.ModifyString(sAttributeElement.m_Name,"%d",(int)(m_nMaxGetGrowFundNum - nReward));
	}
	
	public void ShowBuyPeopleUI()
	{
		uint buynum = UnitySystemConf.SystemData.m_uiCashNum;
		CData_AttributeName_Element sAttributeElement = DataHelper.GetValue_ByIndex_AttributeName("UIgrowfundbutton6");
		m_GetGrowFundInfo.m_Label_buypeoplesbg.text = SystemTextManager.ModifyString(sAttributeElement.m_Name,"%d",buynum);

		sAttributeElement = DataHelper.GetValue_ByIndex_AttributeName("UIgrowfundbutton10");
		m_GetGrowFundInfo.m_Label_peoplebuynums.text = SystemTextManager.ModifyString(sAttributeElement.m_Name,"%d",buynum);
	}

	public void OnBtnNoticeToday(GameObject go)
	{
		// The sprite's current state is read before the flag is written. A visible sprite stores
		// 1, and ShowNoticeTodayBtnState then redraws from the stored flag.
		bool IsChoose = m_GetGrowFundInfo.m_Sprite_NoticeToday.gameObject.activeSelf;
		UI_CityMainLogic.Instance().RestPopOutFlag(2, IsChoose?1:0);
		ShowNoticeTodayBtnState();
	}
	public void ShowNoticeTodayBtnState()
	{
		// The sprite is visible only while pop-out flag 2 is false.
		bool isEnable = UI_CityMainLogic.Instance().GetPopOutFlag(2);
		m_GetGrowFundInfo.m_Sprite_NoticeToday.gameObject.SetActive(!isEnable);
	}
	public void OnBtnRecharge(GameObject go)
	{
		Mgr.UI.Active(FrameID.FRAME_RECHARGEVIP, null);
	}
	enum PageType
	{
		PT_Level = 1,
		PT_People,
	}
	/// <summary>
	/// True shows the level page and false shows the purchase-count page. The button of the page
	/// being shown is disabled, so only the other page's button can be clicked.
	/// </summary>
	public void ShowPage(bool bUPLvAward)
	{
		m_GetGrowFundInfo.m_uipos_pagelevel.SetActive(bUPLvAward);
		m_GetGrowFundInfo.m_uipos_pagepeople.SetActive(!bUPLvAward);

		UIButton pButton = m_GetGrowFundInfo.m_Button_pagelevel.GetComponent<UIButton>();
		if (pButton != null)
		{
			pButton.isEnabled = (!bUPLvAward);
		}

		pButton = m_GetGrowFundInfo.m_Button_pagepeople.GetComponent<UIButton>();
		if (pButton != null)
		{
			pButton.isEnabled = (bUPLvAward);
		}

		// Bit 16 of m_ucForever gates every purchase-dependent view in this class.
		bool IsBuy = CTools.Instance().GetFlagStateForByteArray(SystemGlobal.m_activity.m_ucForever,16);
		// The buy button needs the fund to be unbought and a VIP level at or above the limit. The
		// want-buy button only needs the fund to be unbought.
		m_GetGrowFundInfo.m_Button_buy.SetActive(!IsBuy && UnitySystemConf.SystemData.m_ucVipLv >= nGrowthfundViplimit);
		m_GetGrowFundInfo.m_Button_wantbuy.SetActive(!IsBuy);
		m_GetGrowFundInfo.m_Label_havednums.gameObject.SetActive(IsBuy);
		m_GetGrowFundInfo.m_Label_overplusnums.gameObject.SetActive(IsBuy);
		m_GetGrowFundInfo.m_Label_hadbuy.gameObject.SetActive(IsBuy);
		
		// All row state is reset before rebuilding. AddGrowFundInfo uses Dictionary.Add, which
		// would throw on keys left over from the previous page.
		clearGetGrowFundUIs();
		m_GetGrowFunds.Clear();
		m_GetGrowFundDoubleRecharges.Clear();
		m_GetGrowFundCalTimeUIs.Clear();
		m_GetGrowFundDoubleRechargeUIs.Clear();
		m_nGrowFundInfoNum = 0;

		m_nCurPageType = bUPLvAward? (int)PageType.PT_Level:(int)PageType.PT_People;
		Dictionary< int,CData_Growfund_Element> sDic =  CData_Growfund.GetInstance().GetAll();
		{
			foreach(CData_Growfund_Element sElement in sDic.Values)
			{
				if(sElement.m_Type == m_nCurPageType)
				{
					AddGrowFundInfo(sElement.m_ID);
				}
			}
		}
		// The recharge button appears only on the level page, and only below the VIP limit.
		m_GetGrowFundInfo.m_Button_Recharge.SetActive(UnitySystemConf.SystemData.m_ucVipLv < nGrowthfundViplimit && bUPLvAward);
	}
	
	/// <summary>
	/// Returns true only when the fund is bought and at least one row is unlocked but unclaimed.
	/// IDs above 8 are tested against the purchase count, and the rest against the player's level.
	/// </summary>
	public bool RefRedPoint()
	{
		bool IsBuy = CTools.Instance().GetFlagStateForByteArray(SystemGlobal.m_activity.m_ucForever, 16);
		bool isRed = false;
		Dictionary< int,CData_Growfund_Element> sDic =  CData_Growfund.GetInstance().GetAll();
		foreach(CData_Growfund_Element sElement in sDic.Values)
		{
			// 17+ID-1 is the same bit 16+ID for every row, level or purchase-count.
			bool isGetSuccess = CTools.Instance().GetFlagStateForByteArray(SystemGlobal.m_activity.m_ucForever, (uint)17 + (uint)sElement.m_ID - 1);
			bool isCanGet = false;
			if(sElement.m_ID > 8)
			{
				if(UnitySystemConf.SystemData.m_uiCashNum >= (uint)sElement.m_People)
				{
					isCanGet = !isGetSuccess;
				}
			}
			else
			{
				if(UnitySystemConf.SystemData.m_ucLevel >= (uint)sElement.m_Level)
				{
					isCanGet = !isGetSuccess;
				}
			}
			if(IsBuy && isCanGet)
			{
				isRed = true;
				break;
			}
		}
		return isRed;
	}

	/// <summary>
	/// Builds one row for a table ID and registers its widgets in the lookup dictionaries. The
	/// row's appearance depends on its type, the buy bit and the claim bit.
	/// </summary>
	public void AddGrowFundInfo(int nSlkID)
	{
		CData_Growfund_Element sElement = CData_Growfund.GetInstance().GetValue_ByID(nSlkID);
		if (sElement.GetError() == true)
		{
			return;
		}
		bool bLevel = (int)PageType.PT_Level == sElement.m_Type;

		GameObject go = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_GrowFundInfo, null);

		m_uigrowfundInfo = go.GetComponent<UI_growfundInfoUI>();
		go.transform.parent = m_GetGrowFundInfo.m_Panel.transform;
		go.transform.localScale = Vector3.one;
		// Rows stack downward 105 units apart, so row 0 is at Y 0 and row 2 is at Y -210.
		// m_nGrowFundInfoNum must be reset before each rebuild.
		go.transform.localPosition = new Vector3(0,-(m_nGrowFundInfoNum * 105),0);
		++m_nGrowFundInfoNum;
		go.SetActive(true);

		m_uigrowfundInfo.m_Label_name.text = sElement.m_Description;
		m_uigrowfundInfo.m_Label_PeopleNums.gameObject.SetActive(!bLevel);
		m_uigrowfundInfo.m_Label_LevelNums.gameObject.SetActive(bLevel);
		CData_AttributeName_Element sAttributeElement = DataHelper.GetValue_ByIndex_AttributeName("UIgrowfundbutton11");
		m_uigrowfundInfo.m_Label_LevelNums.text = SystemTextManager.ModifyString(sAttributeElement.m_Name,"%d",sElement.m_Level);
		sAttributeElement = DataHelper.GetValue_ByIndex_AttributeName("UIgrowfundbutton12");
		m_uigrowfundInfo.m_Label_PeopleNums.text = SystemTextManager.ModifyString(sAttributeElement.m_Name,"%d",sElement.m_People);
		
		GameObject goItem = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, null);
		goItem.transform.parent = m_uigrowfundInfo.m_ItemPos.transform;
		goItem.transform.localScale = Vector3.one;
		goItem.transform.localPosition = Vector3.zero;
		goItem.transform.FindChild("m_name").gameObject.SetActive(true);
		goItem.transform.FindChild("qualityeffect").gameObject.SetActive(true);
		goItem.SetActive(true);

		int nItemID = sElement.m_ItemID;
		int nItemNum = sElement.m_ItemNums;
		// A row with item ID 0 shows item 50 instead, using m_Diamond as the count.
		if (nItemID == 0)
		{
			nItemID = 50;
			nItemNum = sElement.m_Diamond;
		}
		goItem.AddComponent<UIEquipPro>().SetItemPro(nItemID);
		goItem.GetComponent<UIEquipPro>().ShowNum(nItemNum, true);

		goItem.transform.FindChild("m_name").GetComponent<UILabel>().text =
			CData_Item.GetInstance().GetValue_ByItemID(nItemID).m_ItemName;
		goItem.transform.FindChild("qualityeffect").GetComponent<UISprite>().spriteName =
			"iconqualitybg_" + CData_Item.GetInstance().GetValue_ByItemID(nItemID).m_Quality.ToString();
			
		UIEventListener.Get(goItem).onPress = IconPress;
		UIEventListener.Get(m_uigrowfundInfo.m_Button_choose).onClick = OnBtnChoose;

		// OnBtnChoose looks the clicked button up here. m_GetGrowFundUIs records the row root, and
		// clearGetGrowFundUIs destroys it together with its child icon.
		m_GetGrowFunds.Add(m_uigrowfundInfo.m_Button_choose,sElement.m_ID);
		m_GetGrowFundUIs.Add(go,sElement.m_ID);

		bool IsBuy = CTools.Instance().GetFlagStateForByteArray(SystemGlobal.m_activity.m_ucForever,16);	
		bool bCanGetEx = false;

		#region 等级基金
		if (bLevel)
		{
			m_uigrowfundInfo.m_Button_DoubleRecharge.SetActive(false);

			// For ID 3 this reads bit 17+3-1 = 19.
			bool IsGetSuccess = CTools.Instance().GetFlagStateForByteArray(SystemGlobal.m_activity.m_ucForever, (uint)17 + (uint)nSlkID - 1);
			if (UnitySystemConf.SystemData.m_ucLevel >= (uint)sElement.m_Level)
			{
				bCanGetEx = !IsGetSuccess;
			}
			m_uigrowfundInfo.m_Button_choose.GetComponent<UIButton>().isEnabled = bCanGetEx;
			m_uigrowfundInfo.m_Sprite_haveddraw.gameObject.SetActive(IsBuy && IsGetSuccess);
			m_uigrowfundInfo.m_Button_choose.SetActive(!(IsBuy && IsGetSuccess));

			bool iswithoutGoldFlag = false;
			// Shift binds looser than +, so this tests bit 7+ID-1, which is bit 7 for ID 1.
			// CalTime tests the same bit as 7+i, where i is ID-1.
			iswithoutGoldFlag = (UnitySystemConf.SystemData.m_uiGoldFlag & ((uint)1 << 7 + nSlkID - 1)) == 0;
			bool isShowDouble = IsBuy && IsGetSuccess && iswithoutGoldFlag;
			m_uigrowfundInfo.m_Button_DoubleRecharge.SetActive(isShowDouble);
			m_uigrowfundInfo.m_Label_LevelNums.gameObject.SetActive(!(isShowDouble));
			UIEventListener.Get(m_uigrowfundInfo.m_Button_DoubleRecharge).onClick = OnBtnDoubleRecharge;
			// The value stored is 7+ID, which is the gold-flag bit index plus one.
			m_GetGrowFundDoubleRecharges.Add(m_uigrowfundInfo.m_Button_DoubleRecharge, 7 + nSlkID);

			m_uigrowfundInfo.m_Label_DoubleRecharged.gameObject.SetActive(!isShowDouble && IsGetSuccess);
			// The countdown label starts hidden, and CalTime turns it on while a reset time is
			// pending.
			m_GetGrowFundCalTimeUIs.Add(sElement.m_ID - 1, m_uigrowfundInfo.m_Label_DoubleResetTime);
			m_GetGrowFundDoubleRechargeUIs.Add(sElement.m_ID - 1, m_uigrowfundInfo.m_Button_DoubleRecharge);
			m_uigrowfundInfo.m_Label_DoubleResetTime.gameObject.SetActive(false);
		}
		#endregion 等级基金
		#region 招贤基金
		else
		{
			m_uigrowfundInfo.m_Button_DoubleRecharge.gameObject.SetActive(false);
			// For ID 10 this reads bit 25+10-9 = 26, which again works out to 16+ID.
			bool IsGetSuccess = CTools.Instance().GetFlagStateForByteArray(SystemGlobal.m_activity.m_ucForever, (uint)25 + (uint)nSlkID - 9);
			if (UnitySystemConf.SystemData.m_uiCashNum >= (uint)sElement.m_People)
			{
				bCanGetEx = !IsGetSuccess;
			}
			m_uigrowfundInfo.m_Button_choose.GetComponent<UIButton>().isEnabled = bCanGetEx;
			m_uigrowfundInfo.m_Sprite_haveddraw.gameObject.SetActive(IsBuy && IsGetSuccess);
			m_uigrowfundInfo.m_Button_choose.SetActive(!(IsBuy && IsGetSuccess));


		}
		#endregion 招贤基金
	}

	public void IconPress(GameObject go, bool bIsPress)
	{
		if (bIsPress)
		{
			UIEquipPro proEx = go.GetComponent<UIEquipPro>();
			ShowTip.Instance.Start(proEx.m_ItemPro.m_ItemID, DescTipType.Item,
				go.transform, true);
		}
		else
		{
			ShowTip.Instance.Close();
		}
	}

	//初始化禁用时间
	public void InitRechargeTimes()
	{
		// The saved string is keyed by GrowFundCalTime plus the player's uID, so each account
		// keeps separate times.
		string strKey = string.Empty;
		string strData = string.Empty;
		strKey = JsonHashIDs.GrowFundCalTime;
		if (strKey != string.Empty)
		{
			strData = PlayerPrefs.GetString(strKey + UnitySystemConf.SystemData.uID);
		}
		if (!string.IsNullOrEmpty(strData))
		{
			// The parsed array replaces the eight-slot default, so its length follows the saved
			// data.
			uiRechargeTimeList = SystemOperation.StringToUIntArr(SystemTextManager.OnGetStringArray(strData, '/'));
		}
	}

	//设置禁用时间
	public void SetRechargeTimeByIndex(int nIndex, uint uiTime)
	{
		// An index of -1 is ignored. Indexes past the array's end are also dropped, without
		// saving.
		if(nIndex == -1)
		{
			return;
		}
		// The stored value is the given time plus 604800 seconds. For example, 1000 is stored as
		// 605800.
		uiTime += 604800;//一周
		if (nIndex < uiRechargeTimeList.Length)
		{
			uiRechargeTimeList[nIndex] = uiTime;
			SaveRechargeTime();
		}
	}

	//缓存禁用时间
	public void SaveRechargeTime()
	{
		string strKey = JsonHashIDs.GrowFundCalTime;
		string strData = string.Empty;
		// Every value gets a trailing slash, for example "0/0/605800/0/0/0/0/0/".
		for (int i = 0; i < uiRechargeTimeList.Length; i++)
		{
			strData = strData + uiRechargeTimeList[i].ToString() + "/";
		}
		if (strKey != string.Empty)
		{
			strKey = strKey + UnitySystemConf.SystemData.uID;
			PlayerPrefs.SetString(strKey, strData);
		}
	}

	public void OnBtnDoubleRecharge(GameObject go)
	{
	}

	public void clearGetGrowFundUIs()
	{
	    // The keys are destroyed first and the dictionary is cleared afterwards, because clearing
	    // inside the loop would invalidate the enumeration.
	    foreach(GameObject go in m_GetGrowFundUIs.Keys)
	    {
	        GameObject.Destroy(go);
	    }
	    m_GetGrowFundUIs.Clear();
	}
	
	public void OnBtnChoose(GameObject go)
	{
		// While the fund is unbought, a click only shows message tip 10027 and sends nothing.
		bool IsBuy = CTools.Instance().GetFlagStateForByteArray(SystemGlobal.m_activity.m_ucForever,16);
		if (false == IsBuy)
		{
			MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success,10027);
			return ;
		}

		// Throws KeyNotFoundException if go was not registered by AddGrowFundInfo.
		int nIndex = m_GetGrowFunds[go];
		ushort nType = 6;
		CData_Growfund_Element sElement = CData_Growfund.GetInstance().GetValue_ByID(nIndex);
		if (sElement.GetError())
		{
			return;
		}
        // IDs from 9 up are sent as type 7 with position ID-9, and lower IDs as type 6 with
        // position ID. For example, ID 10 sends type 7, position 1, and ID 3 sends type 6,
        // position 3.
        if (nIndex >= 9)
		{
			nIndex -= 9;
			nType = 7;
		}
		C2SMsgActivity cs = new C2SMsgActivity();
		cs.m_usType = nType;
		cs.m_usPos = (ushort)nIndex;
		object[] param = { cs };
		AppInvoker.CallServer((int)ECSTcpMsg.E_CSMSG_ACTIVITY, param);
	}
	
	public void OnBtnPageLevel(GameObject go)
	{
		UIScrollBar pScrollBar = m_GetGrowFundInfo.m_ScrollBar.GetComponent<UIScrollBar>();
		if (pScrollBar != null)
		{
			pScrollBar.value = 0f;
		}
		ShowPage(true);
	}
	
	public void OnBtnPagePeople(GameObject go)
	{
		UIScrollBar pScrollBar = m_GetGrowFundInfo.m_ScrollBar.GetComponent<UIScrollBar>();
		if (pScrollBar != null)
		{
			pScrollBar.value = 0f;
		}
		ShowPage(false);
	}
	
	public void OnBtnBuy(GameObject go)
	{
        C2SMsgActivity cs = new C2SMsgActivity();
        cs.m_usType = 6;
        // Position 0 under type 6 is the request this button sends. Row claims send type 6 with
        // the row's own ID instead.
        cs.m_usPos = 0;
        object[] param ={ cs };
        AppInvoker.CallServer((int)ECSTcpMsg.E_CSMSG_ACTIVITY, param);
	}

	public void OnBtnWantBuy(GameObject go)
	{
		ShowPage(true);
	}

	private void CalTime()
	{
		// The list is empty until a level page has been built.
		if (m_GetGrowFundCalTimeUIs.Count == 0)
		{
			return;
		}
		for (int i = 0; i < uiRechargeTimeList.Length; i++)
		{
			bool iswithoutGoldFlag = false;
			// A set gold-flag bit skips the countdown, the same way a zero time does.
			iswithoutGoldFlag = (UnitySystemConf.SystemData.m_uiGoldFlag & ((uint)1 << 7 + i)) == 0;
			uint uiRechargeTotalTime = uiRechargeTimeList[i];
			if (i > m_GetGrowFundCalTimeUIs.Count || uiRechargeTotalTime == 0 || !iswithoutGoldFlag)
			{
				continue;
			}
			m_GetGrowFundCalTimeUIs[i].gameObject.SetActive(true);

 			// The stored Unix seconds are turned into a DateTime and subtracted from now. A time
 			// still in the future therefore gives a negative span, which is why its parts are
 			// negated.
 			System.DateTime timeStamp = new System.DateTime(1970, 1, 1);
			timeStamp = timeStamp.AddSeconds((double)(uiRechargeTotalTime));
			TimeSpan sTimeSpan = System.DateTime.Now.Subtract(timeStamp);

			string strTest = string.Empty;
            strTest += strText;
            // For 1 day 2 h 5 m 7 s left, the label reads strText followed by day 1, hour 2, min 5
            // and sec 7. A zero part is left out, except seconds.
            if (System.DateTime.Now.CompareTo(timeStamp) < 0 && -sTimeSpan.Days > 0)
            {
                strTest += SystemTextManager.ModifyString(strDay, "%d", -sTimeSpan.Days);
            }
            if ((System.DateTime.Now.CompareTo(timeStamp) < 0 && -sTimeSpan.Hours > 0))
            {
                strTest += SystemTextManager.ModifyString(strHour, "%d", -sTimeSpan.Hours);
            }
            if ((System.DateTime.Now.CompareTo(timeStamp) < 0 && -sTimeSpan.Minutes > 0))
            {
				strTest += SystemTextManager.ModifyString(strMin, "%d", -sTimeSpan.Minutes);
            }
            // Once the time has passed, both the countdown label and the double-recharge button
            // for that row are hidden.
            if (System.DateTime.Now.CompareTo(timeStamp) < 0 && -sTimeSpan.Seconds >= 0)
            {
                m_GetGrowFundCalTimeUIs[i].text = strTest + SystemTextManager.ModifyString(strSec, "%d", -sTimeSpan.Seconds);
            }
            else
            {
				m_GetGrowFundCalTimeUIs[i].gameObject.SetActive(false);
				m_GetGrowFundDoubleRechargeUIs[i].gameObject.SetActive(false);
            }
		}
	}

	public override void Update()
	{
		// Throttles CalTime to roughly once per second, and the first frame after the timer starts
		// triggers it at once.
		if (Time.time - fTimeTemp > 1f)
		{
			CalTime();

			fTimeTemp = Time.time;
		}
	}
}

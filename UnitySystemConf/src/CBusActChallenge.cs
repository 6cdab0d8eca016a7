/*
 * Builds and refreshes a panel that lists the challenge-type activity reward tiers and lets the
 * player claim them. On activation, ActiveComplete calls Creat, which caches the frame object and
 * its UI component on first creation and then rebuilds the whole list on every call. Each tier
 * that passes the business-activity panel's VIP check gets a pooled row. The row shows one of
 * go-play, get or got, set by comparing progress in m_iMinusFatigue with the tier's m_ConNum and
 * by the tier's claimed flag. IsCanGetReward repeats that test without building any UI, and a get
 * click sends the claim request to the server.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

class CBusActChallenge : UIBasePanel
{
	/// <summary>
	/// Set by the constructor, so Instance returns the most recently constructed panel and only
	/// builds one itself when none exists yet.
	/// </summary>
	public static CBusActChallenge busActChallenge;

	/// <summary>
	/// Number of rows placed in the current refresh; it is reset to zero before rebuilding and sets
	/// how far down each new row goes.
	/// </summary>
	private int m_nUIListInfoNum;

	private UI_BusActChallengeUI m_GetBusActChallengeUIInfo;

	public GameObject mUI_GetBusActChallenge;

	/// <summary>
	/// Holds the row component most recently built by AddUIListInfo; the reward-icon loop in that
	/// method parents icons under it.
	/// </summary>
	private static UI_BusActRewardInfoUI m_uiActInfo;

	/// <summary>
	/// Maps each row object to its tier ID; ClearUIListInfos destroys every key here before the
	/// next rebuild.
	/// </summary>
	public Dictionary<GameObject, int> m_GetAllActInfos = new Dictionary<GameObject, int>();

	/// <summary>
	/// Maps each row's get button to its well ID so OnBtnGet can tell which tier was clicked; it is
	/// cleared with the rows, so buttons from an earlier refresh are not added twice.
	/// </summary>
	public Dictionary<GameObject, int> m_GetAllActBtnInfos = new Dictionary<GameObject, int>();

	public CBusActChallenge(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
		: base(id, resName, impower)
	{
		busActChallenge = this;
	}

	public override void Active(object arg)
	{
		base.Active(arg);
	}

	protected override void ActiveComplete()
	{
		// Creat runs before the base finishes activation, so the rows reflect current progress
		// every time the panel opens.
		this.Creat();
		base.ActiveComplete();
	}

	public static CBusActChallenge Instance()
	{
		if (busActChallenge == null)
		{
			busActChallenge = new CBusActChallenge(FrameID.FRAME_BUSINESSACTCHALLENGE, Enum_PrefabName.UI_BusActChallenge, eUIPrioType.Prio_Default);
		}
		return busActChallenge;
	}

	public void Creat()
	{
		// Caching happens only on first creation; ShowUI below runs on every call.
		if (!this.BeCreate)
		{
			this.mUI_GetBusActChallenge = base.FrameObj;
			this.mUI_GetBusActChallenge.transform.localPosition = new Vector3(16f, 5f, 0f);
			this.m_GetBusActChallengeUIInfo = this.mUI_GetBusActChallenge.GetComponent<UI_BusActChallengeUI>();
		}
		this.ShowUI();
	}

	public override void DeActive()
	{
		base.DeActive();
	}

	public void ShowUI()
	{
		ShowBusActChallengeInfos();
	}

	public void ShowBusActChallengeInfos()
	{
		// Clearing first and resetting the count keeps new rows from stacking on old ones; rows
		// follow the order the table lookup returns tiers.
		ClearUIListInfos();
		m_nUIListInfoNum = 0;
		List<CData_BusActWell_Element> _Elements = DataHelper.CData_BusActWell_GetValue_ByWellType(UnitDefine.BusActWellType.BUSACT_CHALLENGE);
		for (int i = 0; i < _Elements.Count; i++)
		{
			if (Mgr.UI.GetPanel<CBusAct>(FrameID.FRAME_BUSINESSACT).IsVIPCanSee(UnitDefine.BusActWellType.BUSACT_CHALLENGE, _Elements[i].m_WellID))
			{
				AddUIListInfo(_Elements[i].m_WellID);
			}
		}
		m_GetBusActChallengeUIInfo.m_Label_GlorySum.text = SystemGlobal.m_activity.m_iMinusFatigue.ToString();
	}

	public bool IsCanGetReward()
	{
		bool _bCan = false;
		var _ElementWell = CData_BusAct.GetInstance().GetValue_ByWellID(5); //获取竞技场活动的抽象数据
		// Returns false only when the activity record is found and marked closed; if the lookup
		// reports an error, the tiers are still checked.
		if( !_ElementWell.GetError () && _ElementWell.m_IsOpen == 0) //如果活动未开启
			return _bCan;
		
		// 检查抽象数据是否有奖励未领取
		var dicAllElement = CData_BusActWell.GetInstance().GetValue_ByWellType((int)UnitDefine.BusActWellType.BUSACT_CHALLENGE);
		foreach( var element in dicAllElement.Values)
		{
			// The claimed flags for this activity type sit at index type minus one, and tier n
			// reads flag n-1, so well ID 3 reads flag 2; a set flag counts as already claimed.
			var _IsValid = !CTools.Instance().GetFlagStateForUShort(SystemGlobal.m_activity.m_ucBusActFlag[(int)(UnitDefine.BusActWellType.BUSACT_CHALLENGE-1)], (ulong)element.m_WellID-1ul);
			// A tier is claimable when progress has reached its threshold, it is unclaimed and the
			// player's VIP level meets its limit; the first match ends the loop.
			if( element.m_ConNum <= SystemGlobal.m_activity.m_iMinusFatigue && _IsValid && element.m_BuyVipLimit <= (int)UnitySystemConf.SystemData.m_ucVipLv )
			{
				_bCan = true;
				break;
			}
		}
		return _bCan;
	}

	private void AddUIListInfo(int nSlkID)
	{
		CData_BusActWell_Element _BusActChallenge = CData_BusActWell.GetInstance().GetValue_ByWellTypeAndWellID(UnitDefine.BusActWellType.BUSACT_CHALLENGE, nSlkID);
		// A tier missing from the table adds no row and does not advance the row count.
		if (_BusActChallenge.GetError())
		{
			return;
		}
		GameObject _uiActInfoObj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_BusActRewardInfo, null);
		m_uiActInfo = _uiActInfoObj.GetComponent<UI_BusActRewardInfoUI>();
		_uiActInfoObj.transform.parent = m_GetBusActChallengeUIInfo.m_Panel.transform;
		_uiActInfoObj.transform.localScale = Vector3.one;
		// Rows sit 146 units apart from y 35: row 0 at 35, row 1 at -111, row 2 at -257.
		_uiActInfoObj.transform.localPosition = new Vector3(0, 35 - m_nUIListInfoNum*146, 0);
		m_nUIListInfoNum++;
		_uiActInfoObj.SetActive(true);
		m_uiActInfo.m_Label_RewardLevel.text = (_BusActChallenge.m_WellID % 10).ToString();
		CData_AttributeName_Element _AttributeName = DataHelper.GetValue_ByIndex_AttributeName("BusActChallengeTip");
		m_uiActInfo.m_Label_RewardCondition.text = _AttributeName.m_Name; 
		m_uiActInfo.m_Sprite_vipyuanjia3.gameObject.SetActive(false);
		m_uiActInfo.m_Label_ConditionNum.text =_BusActChallenge.m_ConNum.ToString();
		m_uiActInfo.m_Label_Rewardlack.gameObject.SetActive(false);
		m_uiActInfo.m_Label_lackNum.gameObject.SetActive(false);
		m_GetAllActInfos.Add(_uiActInfoObj, nSlkID);
		m_GetAllActBtnInfos.Add(m_uiActInfo.m_Button_get, _BusActChallenge.m_WellID);
		UIEventListener.Get(m_uiActInfo.m_Button_get).onClick = OnBtnGet;
		UIEventListener.Get(m_uiActInfo.m_Button_goplay).onClick = OnBtnGoPlay;
		// The VIP marker shows only for tiers whose VIP limit is above zero, and stays hidden
		// while InitServerConfig.bIosReview is set.
		m_uiActInfo.m_Sprite_RewardLevel.gameObject.SetActive(_BusActChallenge.m_BuyVipLimit > 0 && !InitServerConfig.bIosReview);
		m_uiActInfo.m_Label_RewardLevel.text = _BusActChallenge.m_BuyVipLimit.ToString();
		// All five buttons are hidden first, so exactly one of go-play, get or got ends up
		// visible.
		m_uiActInfo.m_Button_noget.SetActive(false);
		m_uiActInfo.m_Button_got.SetActive(false);
		m_uiActInfo.m_Button_get.SetActive(false);
		m_uiActInfo.m_Button_charge.SetActive(false);
		m_uiActInfo.m_Button_goplay.SetActive(false);
		bool _bValid = !CTools.Instance().GetFlagStateForUShort(SystemGlobal.m_activity.m_ucBusActFlag[(int)(UnitDefine.BusActWellType.BUSACT_CHALLENGE-1)], (ulong)_BusActChallenge.m_WellID - 1);
		// Example: with a threshold of 50, progress 30 shows go-play; progress 60 shows get if the
		// tier is unclaimed and got otherwise.
		if (_BusActChallenge.m_ConNum > SystemGlobal.m_activity.m_iMinusFatigue)
		{
			m_uiActInfo.m_Button_goplay.SetActive(true);
		}
		else if (_bValid)
		{
			m_uiActInfo.m_Button_get.SetActive(true);
		}
		else
		{
			m_uiActInfo.m_Button_got.SetActive(true);
		}
		Dictionary<int, int> _Items = new Dictionary<int, int>();
		_Items = Mgr.UI.GetPanel<CBusAct>(FrameID.FRAME_BUSINESSACT).GetItemInfosByDay(UnitDefine.BusActWellType.BUSACT_CHALLENGE, nSlkID);
		int _nItemNum = 0;
		foreach (var item in _Items)
		{
			// Item ID 0 entries are skipped without advancing the icon index, so the remaining
			// icons stay 100 units apart with no gap.
			if (item.Key == 0)
			{
				continue;
			}
			GameObject _itemObj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, null);
			_itemObj.transform.parent = m_uiActInfo.m_Reward.transform;
			float _fScale = 0.9f;
			_itemObj.transform.localScale = new Vector3(_fScale, _fScale, _fScale);
			_itemObj.transform.localPosition = new Vector3(_itemObj.transform.position.x + 100 * _nItemNum, _itemObj.transform.position.y, 0);
			_itemObj.SetActive(true);
			// IconPress reads the item ID from the UIEquipPro added here.
			_itemObj.AddComponent<UIEquipPro>().SetItemPro(item.Key);
			_itemObj.GetComponent<UIEquipPro>().ShowNum(item.Value, true);
			_itemObj.transform.FindChild("m_name").GetComponent<UILabel>().text = CData_Item.GetInstance().GetValue_ByItemID(item.Key).m_ItemName;
			UIEventListener.Get(_itemObj).onPress = IconPress;
			++_nItemNum;
		}
	}
	/// <summary>
	/// A press shows a tip for the icon's item and a release closes it.
	/// </summary>
	public void IconPress(GameObject go, bool bIsPress)
	{
		if (bIsPress)
		{
            ShowTip.Instance.Start(go.GetComponent<UIEquipPro>().m_ItemPro.m_ItemID, DescTipType.Item, go.transform, true);
		}
		else
		{
			ShowTip.Instance.Close();
		}
	}

	public void OnBtnGoPlay(GameObject go)
	{
		// Closes the business-activity panel before it opens the mission screen.
		Mgr.UI.GetPanel<CBusAct>(FrameID.FRAME_BUSINESSACT).OnBtnClose( null);
		UI_CityMainLogic.Instance().OpenMissionScreen(null);
	}
	public void OnBtnGet(GameObject go)
	{
		// Looks up the well ID filled in by AddUIListInfo; this only sends the request and does
		// not change the row's buttons.
		int wellID = m_GetAllActBtnInfos[go];
		C2SMsgReqBusActReward _ReqBusActReward = new C2SMsgReqBusActReward();
		_ReqBusActReward.m_ucType = (byte)UnitDefine.BusActWellType.BUSACT_CHALLENGE;
		// Cast to a byte, so only well IDs from 0 to 255 go out unchanged.
		_ReqBusActReward.m_ucWellID = (byte)wellID;
		AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_BUS_ACT_REWARD, _ReqBusActReward);
	}

	public void ClearUIListInfos()
	{
		foreach (var UIInfo in m_GetAllActInfos.Keys)
		{
			UnityEngine.Object.Destroy(UIInfo);
		}
		m_GetAllActInfos.Clear();
		m_GetAllActBtnInfos.Clear();
	}

	public void Close()
	{
		DeActive();
	}
}

/*
 * Builds and refreshes a panel that lists the festival-type activity reward tiers, keyed on the
 * amount tracked in m_iAddGold. On activation, ActiveComplete calls Creat, which caches the frame,
 * wires its VIP button to the recharge screen on first creation and then always rebuilds the list.
 * For each tier that passes the VIP check, a pooled row shows the threshold and, while it is
 * unmet, the amount still missing. Its single visible button is charge, get or got. IsCanGetReward
 * also needs the new-server activity's IsInWeek to be true and has no VIP test. Reward icons here
 * also show a quality frame.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

class CBusActFestival : UIBasePanel
{
	/// <summary>
	/// Set by the constructor, so Instance only constructs a panel when none exists.
	/// </summary>
	public static CBusActFestival busActFestival;

	/// <summary>
	/// Row counter for the current refresh; reset before each rebuild and used for each row's
	/// vertical offset.
	/// </summary>
	private int m_nUIListInfoNum;

	private UI_BusActFestivalUI m_GetBusActFestivalUIInfo;

	public GameObject mUI_GetBusActFestival;

	private static UI_BusActRewardInfoUI m_uiActInfo;

	/// <summary>
	/// Maps each row object to its tier ID so ClearUIListInfos can destroy every row before a
	/// rebuild.
	/// </summary>
	public Dictionary<GameObject, int> m_GetAllActInfos = new Dictionary<GameObject, int>();

	/// <summary>
	/// Maps each row's get button to its well ID for OnBtnGet; it is cleared along with the rows.
	/// </summary>
	public Dictionary<GameObject, int> m_GetAllActBtnInfos = new Dictionary<GameObject, int>();

	public CBusActFestival(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
		: base(id, resName, impower)
	{
		busActFestival = this;
	}

	public override void Active(object arg)
	{
		base.Active(arg);
	}

	protected override void ActiveComplete()
	{
		// Creat runs before the base activation completes, so rows are rebuilt every time the
		// panel is shown.
		this.Creat();
		base.ActiveComplete();
	}

	public static CBusActFestival Instance()
	{
		if (busActFestival == null)
		{
			busActFestival = new CBusActFestival(FrameID.FRAME_BUSINESSACTFESTIVAL, Enum_PrefabName.UI_BusActFestival, eUIPrioType.Prio_Default);
		}
		return busActFestival;
	}

	public void Creat()
	{
		if (!this.BeCreate)
		{
			this.mUI_GetBusActFestival = base.FrameObj;
			this.mUI_GetBusActFestival.transform.localPosition = new Vector3(16f, 5f, 0f);
			this.m_GetBusActFestivalUIInfo = this.mUI_GetBusActFestival.GetComponent<UI_BusActFestivalUI>();
			// Wired only on first creation, since the frame's VIP button persists across
			// activations.
			UIEventListener.Get(m_GetBusActFestivalUIInfo.m_Button_vip).onClick = OnBtnRecharge;
		}
		this.ShowUI();
	}

	public override void DeActive()
	{
		base.DeActive();
	}

	public void ShowUI()
	{
		ShowBusActFestivalInfos();
	}
	public void ShowBusActFestivalInfos()
	{
		// Old rows are destroyed and the count reset, so a rebuild starts again at the top
		// position.
		ClearUIListInfos();
		m_nUIListInfoNum = 0;
		List<CData_BusActWell_Element> _Elements = DataHelper.CData_BusActWell_GetValue_ByWellType(UnitDefine.BusActWellType.BUSACT_FESTIVAL);
		for (int i = 0; i < _Elements.Count; i++)
		{
			if (Mgr.UI.GetPanel<CBusAct>(FrameID.FRAME_BUSINESSACT).IsVIPCanSee(UnitDefine.BusActWellType.BUSACT_FESTIVAL, _Elements[i].m_WellID))
			{
				AddUIListInfo(_Elements[i].m_WellID);
			}
		}
		m_GetBusActFestivalUIInfo.m_Label_num.text = SystemGlobal.m_activity.m_iAddGold.ToString();
	}
	public bool IsCanGetReward()
	{
		bool _bCan = false;
		// Outside the new-server week the method returns false without looking at any tier.
		if( !Mgr.UI.GetPanel<CNewServerActivity>(FrameID.FRAME_NEWSERVERACTIVITY).IsInWeek() )
			return _bCan;

		var _ElementWell = CData_BusAct.GetInstance().GetValue_ByWellID(3); //获取充值豪礼的抽象数据
		// Returns early only when the activity record exists and is marked closed; a lookup error
		// falls through to the tier check.
		if( !_ElementWell.GetError () && _ElementWell.m_IsOpen == 0) //如果活动未开启
			return _bCan;
		
		// 检查抽象数据是否有奖励未领取
		var dicAllElement = CData_BusActWell.GetInstance().GetValue_ByWellType((int)UnitDefine.BusActWellType.BUSACT_FESTIVAL);
		foreach( var element in dicAllElement.Values)
		{
			// Claimed flags sit at index type minus one, and tier n uses flag n-1; a set flag
			// means already claimed.
			var _IsValid = !CTools.Instance().GetFlagStateForUShort(SystemGlobal.m_activity.m_ucBusActFlag[(int)(UnitDefine.BusActWellType.BUSACT_FESTIVAL-1)], (ulong)element.m_WellID-1ul);
			// Unlike the challenge panel, no VIP limit is checked; the first tier that is reached
			// and unclaimed makes the result true.
			if( element.m_ConNum <= SystemGlobal.m_activity.m_iAddGold && _IsValid )
			{
				_bCan = true;
				break;
			}
		}
		return _bCan;
	}

	private void AddUIListInfo(int nSlkID)
	{
		CData_BusActWell_Element _BusActFestivalElement = CData_BusActWell.GetInstance().GetValue_ByWellTypeAndWellID(UnitDefine.BusActWellType.BUSACT_FESTIVAL, nSlkID);
		// A missing tier adds no row and leaves the row count unchanged.
		if (_BusActFestivalElement.GetError())
		{
			return;
		}
		GameObject _uiActInfoObj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_BusActRewardInfo, null);
		m_uiActInfo = _uiActInfoObj.GetComponent<UI_BusActRewardInfoUI>();
		_uiActInfoObj.transform.parent = m_GetBusActFestivalUIInfo.m_Panel.transform;
		_uiActInfoObj.transform.localScale = Vector3.one;
		// Rows start at y 15 and step down 146 per row: 15, -131, -277.
		_uiActInfoObj.transform.localPosition = new Vector3(0, 15 - m_nUIListInfoNum*146, 0);
		m_nUIListInfoNum++;
		_uiActInfoObj.SetActive(true);
		m_uiActInfo.m_Label_RewardLevel.text = _BusActFestivalElement.m_ConNum.ToString();
		CData_AttributeName_Element _AttributeName = DataHelper.GetValue_ByIndex_AttributeName("BusActFestivalTip");
		m_uiActInfo.m_Label_RewardCondition.text = _AttributeName.m_Name; 
		m_uiActInfo.m_Label_ConditionNum.text =_BusActFestivalElement.m_ConNum.ToString();
		// The shortfall labels show only while the threshold is unmet.
		m_uiActInfo.m_Label_Rewardlack.gameObject.SetActive(_BusActFestivalElement.m_ConNum > SystemGlobal.m_activity.m_iAddGold);
		m_uiActInfo.m_Label_lackNum.gameObject.SetActive(_BusActFestivalElement.m_ConNum > SystemGlobal.m_activity.m_iAddGold);
		// Example: threshold 1000 with 300 gathered shows 700; when the threshold is met the text
		// may be zero or negative, but it is hidden.
		m_uiActInfo.m_Label_lackNum.text =(_BusActFestivalElement.m_ConNum - SystemGlobal.m_activity.m_iAddGold).ToString();
		m_GetAllActInfos.Add(_uiActInfoObj, nSlkID);
		m_GetAllActBtnInfos.Add(m_uiActInfo.m_Button_get, _BusActFestivalElement.m_WellID);
		UIEventListener.Get(m_uiActInfo.m_Button_get).onClick = OnBtnGet;
		// Hide every button first so that the branch below shows exactly one of charge, get or
		// got.
		m_uiActInfo.m_Button_noget.SetActive(false);
		m_uiActInfo.m_Button_got.SetActive(false);
		m_uiActInfo.m_Button_get.SetActive(false);
		m_uiActInfo.m_Button_charge.SetActive(false);
		m_uiActInfo.m_Button_goplay.SetActive(false);	
		bool _bValid = !CTools.Instance().GetFlagStateForUShort(SystemGlobal.m_activity.m_ucBusActFlag[(int)(UnitDefine.BusActWellType.BUSACT_FESTIVAL-1)], (ulong)_BusActFestivalElement.m_WellID - 1);
		// Example: threshold 1000 with 300 shows charge; with 1200 it shows get if unclaimed,
		// otherwise got.
		if (_BusActFestivalElement.m_ConNum > SystemGlobal.m_activity.m_iAddGold)
		{
			m_uiActInfo.m_Button_charge.SetActive(true);
		}
		else if (_bValid)
		{
			m_uiActInfo.m_Button_get.SetActive(true);
		}
		else
		{
			m_uiActInfo.m_Button_got.SetActive(true);
		}
		// Every row's charge button opens the same recharge screen, whether or not it is shown.
		UIEventListener.Get(m_uiActInfo.m_Button_charge).onClick = OnBtnRecharge;

		Dictionary<int, int> _Items = new Dictionary<int, int>();
		_Items = Mgr.UI.GetPanel<CBusAct>(FrameID.FRAME_BUSINESSACT).GetItemInfosByDay(UnitDefine.BusActWellType.BUSACT_FESTIVAL, nSlkID);
		int _nItemNum = 0;
		foreach (var item in _Items)
		{
			// Zero item IDs are skipped without taking an icon slot, so icons stay 100 units
			// apart.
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
			_itemObj.AddComponent<UIEquipPro>().SetItemPro(item.Key);
			_itemObj.GetComponent<UIEquipPro>().ShowNum(item.Value, true);
			_itemObj.transform.FindChild("m_name").GetComponent<UILabel>().text = CData_Item.GetInstance().GetValue_ByItemID(item.Key).m_ItemName;
			// The frame sprite name is built from the item's quality, e.g. quality 3 gives
			// "iconqualitybg_3".
			_itemObj.transform.FindChild("qualityeffect").GetComponent<UISprite>().spriteName="iconqualitybg_"+CData_Item.GetInstance().GetValue_ByItemID(item.Key).m_Quality;
			UIEventListener.Get(_itemObj).onPress = IconPress;
			_itemObj.transform.FindChild("qualityeffect").gameObject.SetActive(true);
			++_nItemNum;
		}
	}
	/// <summary>
	/// A press shows the tip for the item on the icon's UIEquipPro, added when the icon was built;
	/// a release closes it.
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

	public void OnBtnGet(GameObject go)
	{
		// The well ID comes from the button map filled in by AddUIListInfo; the type and ID are
		// sent as bytes, and the row is not updated here.
		int wellID = m_GetAllActBtnInfos[go];
		C2SMsgReqBusActReward _ReqBusActReward = new C2SMsgReqBusActReward();
		_ReqBusActReward.m_ucType = (byte)UnitDefine.BusActWellType.BUSACT_FESTIVAL;
		_ReqBusActReward.m_ucWellID = (byte)wellID;
		AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_BUS_ACT_REWARD, _ReqBusActReward);
	}

	public void OnBtnRecharge(GameObject go)
	{
        // Opens the VIP recharge frame; used by the panel's VIP button and by each row's charge
        // button.
        Mgr.UI.Active(FrameID.FRAME_RECHARGEVIP, null, true, eUIPrioType.Prio_Default);
	}

	public void ClearUIListInfos()
	{
		// Destroys every row built in the last refresh, then clears both maps so the next rebuild
		// can add fresh keys.
		foreach (var UIInfo in m_GetAllActInfos.Keys)
		{
			UnityEngine.Object.Destroy( UIInfo);
		}
		m_GetAllActInfos.Clear();
		m_GetAllActBtnInfos.Clear();
	}

	public void Close()
	{
		DeActive();
	}
}

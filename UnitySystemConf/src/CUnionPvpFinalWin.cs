/*
 * Shows the result of a union PvP final win: both player names, then after a delay the reward
 * icons and the OK button. RefreshView fills the names and starts PlayRandomReward on
 * Mgr.Instance, which waits one second before building icons from the config row for the current
 * area type and then showing the OK button. Active hides that button each time, so the player can
 * only continue once the rewards are shown. OK hands control back to the battle win frame, and
 * deactivation destroys the icons.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

internal class CUnionPvpFinalWin : UIBasePanel
{
	public UI_UnionPvPFinalWinUI m_UIInfo;

	/// <summary>
	/// Reward icons created by RefrehItem, which DeActive destroys.
	/// </summary>
	public List<GameObject> mItemUIInfos = new List<GameObject>();

	public CUnionPvpFinalWin(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default) : base(id, resName, impower)
	{
	}

	public override void Active(object arg)
	{
		base.Active(arg);
		this.m_UIInfo.m_ButtoneOK.SetActive(false);
	}

	public IEnumerator PlayRandomReward()
	{
		yield return new WaitForSeconds(1f);
		this.RefrehItem();
		this.m_UIInfo.m_ButtoneOK.SetActive(true);
		yield break;
	}

	public override void DeActive()
	{
		base.DeActive();
		for (int i = 0; i < this.mItemUIInfos.Count; i++)
		{
			UnityEngine.Object.Destroy(this.mItemUIInfos[i]);
		}
		this.mItemUIInfos.Clear();
	}

	protected override void ActiveComplete()
	{
		base.ActiveComplete();
	}

	protected override void InitView()
	{
		base.InitView();
		this.m_UIInfo = base.FrameObj.GetComponent<UI_UnionPvPFinalWinUI>();
		UIEventListener.Get(this.m_UIInfo.m_ButtoneOK).onClick = new UIEventListener.VoidDelegate(this.OnBtnClosed);
	}

	private void OnBtnClosed(GameObject go)
	{
		BattleWinFrame panel = Mgr.UI.GetPanel<BattleWinFrame>(FrameID.BATTLEWIN_FRAME);
		panel.GoNext();
	}

	public override void RefreshView()
	{
		base.RefreshView();
		this.RefrehsShow();
	}

	private void RefrehItem()
	{
		int area = (int)CUnionPvpFinalState.Instance().m_curAreaType;
		CData_UnionFinalMatchMain_Element value_ByAreaType = CData_UnionFinalMatchMain.GetInstance().GetValue_ByAreaType(area);
		this.m_UIInfo.m_Label_PointScoreNum.text = value_ByAreaType.m_PointValue.ToString();
		// Item ID → count. The first entry for an ID is kept, so if m_ItemID2 equals m_ItemID1,
		// the second count is dropped rather than added.
		Dictionary<int, int> dictionary = new Dictionary<int, int>();
		dictionary.Add(value_ByAreaType.m_ItemID1, value_ByAreaType.m_ItemNums1);
		if (!dictionary.ContainsKey(value_ByAreaType.m_ItemID2))
		{
			dictionary.Add(value_ByAreaType.m_ItemID2, value_ByAreaType.m_ItemNums2);
		}
		if (!dictionary.ContainsKey(value_ByAreaType.m_ItemID3))
		{
			dictionary.Add(value_ByAreaType.m_ItemID3, value_ByAreaType.m_ItemNums3);
		}
		// Item IDs 50 and 51 carry the row's m_DiamondReward and m_CoinReward, unless an item slot
		// already used those IDs.
		if (!dictionary.ContainsKey(50))
		{
			dictionary.Add(50, (int)value_ByAreaType.m_DiamondReward);
		}
		if (!dictionary.ContainsKey(51))
		{
			dictionary.Add(51, value_ByAreaType.m_CoinReward);
		}
		int num = 0;
		Dictionary<int, int>.Enumerator enumerator = dictionary.GetEnumerator();
		while (enumerator.MoveNext())
		{
			KeyValuePair<int, int> current = enumerator.Current;
			// Entries with a zero ID or a zero count get no icon and take no position. With items
			// {1001: 2, 0: 5} and coins 500, two icons appear, for 1001 and 51, 100 apart.
			if (current.Key != 0)
			{
				if (current.Value != 0)
				{
					GameObject gameObject = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, null);
					gameObject.transform.parent = this.m_UIInfo.m_RewardPos.transform;
					gameObject.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
					// Each shown icon is offset a further 100 along x from the previous one.
					gameObject.transform.localPosition = new Vector3(gameObject.transform.position.x + (float)(100 * num), gameObject.transform.position.y, 0f);
					gameObject.SetActive(true);
					this.mItemUIInfos.Add(gameObject);
					gameObject.AddComponent<UIEquipPro>().SetItemPro(current.Key);
					gameObject.GetComponent<UIEquipPro>().ShowNum(current.Value, true);
					TweenScale component = gameObject.GetComponent<TweenScale>();
					if (component != null)
					{
						component.ResetToBeginning();
						component.PlayForward();
					}
					UIEventListener.Get(gameObject).onPress = new UIEventListener.BoolDelegate(this.IconPress);
					gameObject.transform.FindChild("m_name").GetComponent<UILabel>().text = CData_Item.GetInstance().GetValue_ByItemID(current.Key).m_ItemName;
					num++;
				}
			}
		}
	}

	private void RefrehsShow()
	{
		string strTextTrim = CTools.Instance().GetStrTextTrim(UnitySystemConf.SystemData.m_strName);
		this.m_UIInfo.m_Label_PlayerName1.text = strTextTrim;
		PoolHeroDataDB cPVPHeroData = CPVPEnter.Instance().m_CompetitorInfo_MoreHero;
		string strTextTrim2 = CTools.Instance().GetStrTextTrim(cPVPHeroData.m_szSrcName);
		this.m_UIInfo.m_Label_PlayerName2.text = strTextTrim2;
		Mgr.Instance.StartCoroutine(this.PlayRandomReward());
	}

	/// <summary>
	/// Shows the item tip while the icon is held down, and closes it on release.
	/// </summary>
	public void IconPress(GameObject go, bool bIsPress)
	{
		if (bIsPress)
		{
			ShowTip.Instance.Start(go.GetComponent<UIEquipPro>().m_ItemPro.m_ItemID, DescTipType.Item, go.transform, true);
			return;
		}
		ShowTip.Instance.Close();
	}
}

/*
 * Builds and runs a scrolling list of union members. The player picks one of them to dispatch in
 * the union PvP final. When the panel finishes activating, CreatePlayerList adds one row per entry
 * in the system member list. Each row's dispatch button is registered in m_dicbuttonDispatch with
 * an account ID. A click on that button looks up the ID, checks how many enemy positions already
 * name that account, and then either shows a tip or asks the final map panel to send the dispatch
 * request and closes this panel. Deactivation destroys the buttons and rows so that the next
 * activation starts from an empty list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

internal class CUnionPvpFinalPlayerList : UIBasePanel
{
	private UI_UnionPvPFinalPlayerListUI m_uiPvpFinalPlayerList;

	/// <summary>
	/// Maps each row's dispatch button object to the account ID that a click on it dispatches. It
	/// is filled in CreatePlayerList and read back in OnButtonDispatchClicked.
	/// </summary>
	private Dictionary<GameObject, uint> m_dicbuttonDispatch;

	private List<GameObject> m_lplayerList = new List<GameObject>();

	/// <summary>
	/// Vertical distance between rows, in local units.
	/// </summary>
	private float posGapY = 60f;

	public CUnionPvpFinalPlayerList(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default) : base(id, resName, impower)
	{
		this.m_lplayerList = new List<GameObject>();
		this.m_dicbuttonDispatch = new Dictionary<GameObject, uint>();
	}

	public override void Active(object arg)
	{
		base.Active(arg);
	}

	protected override void ActiveComplete()
	{
		base.ActiveComplete();
		// The list is rebuilt on every activation, so it reflects the member and team data as they
		// stand at that moment.
		this.CreatePlayerList();
	}

	public override void DeActive()
	{
		base.DeActive();
		// The dispatch buttons (the map keys) are destroyed and the map is cleared before the rows
		// holding them are destroyed and the row list is cleared.
		this.ResetButtonDispatch();
		this.ResetGameObjects(this.m_lplayerList);
	}

	protected override void InitView()
	{
		base.InitView();
		this.m_uiPvpFinalPlayerList = base.FrameObj.GetComponent<UI_UnionPvPFinalPlayerListUI>();
		UIEventListener.Get(this.m_uiPvpFinalPlayerList.m_Button_Close).onClick = new UIEventListener.VoidDelegate(this.OnCloseFinalPlayerListClicked);
	}

	public void OnCloseFinalPlayerListClicked(GameObject go)
	{
		this.DeActive();
	}

	public void ResetGameObjects(List<GameObject> lGameObject)
	{
		for (int i = 0; i < lGameObject.Count; i++)
		{
			UnityEngine.Object.Destroy(lGameObject[i]);
		}
		lGameObject.Clear();
	}

	public void ResetButtonDispatch()
	{
		Dictionary<GameObject, uint>.Enumerator enumerator = this.m_dicbuttonDispatch.GetEnumerator();
		while (enumerator.MoveNext())
		{
			KeyValuePair<GameObject, uint> current = enumerator.Current;
			UnityEngine.Object.Destroy(current.Key);
		}
		this.m_dicbuttonDispatch.Clear();
	}

	public void CreatePlayerList()
	{
		// Clears any rows left from an earlier build so that rows and map entries are not
		// duplicated.
		if (this.m_lplayerList.Count > 0)
		{
			this.ResetGameObjects(this.m_lplayerList);
			this.ResetButtonDispatch();
		}
		CData_ParameterConfig_Element value_ByIndex = CData_ParameterConfig.GetInstance().GetValue_ByIndex("UnionCallOnTeamMax");
		// If the parameter entry cannot be read, the method stops before building any rows, and
		// the list stays empty.
		if (value_ByIndex.GetError())
		{
			return;
		}
		CUnionPvpFinalData.CGroupFinalTeam cGroupFinalTeam = CUnionPvpFinalData.Instance().m_myPVPTeamList;
		int num = 0;
		using (List<CGroupPlayerDBData>.Enumerator enumerator = UnitySystemConf.SystemData.m_MemberList.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				CGroupPlayerDBData current = enumerator.Current;
				GameObject gameObject = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_UnionPvPFinalPlayerInfo, this.m_uiPvpFinalPlayerList.m_PlayerListPos);
				Vector3 localPosition = gameObject.transform.localPosition;
				// Each row is shifted down by one gap more than the one before it. The first
				// member sits 60 below the spawned position, and the third (num 2) sits 60 × 3 =
				// 180 below it.
				gameObject.transform.localPosition = new Vector3(localPosition.x, localPosition.y - this.posGapY * (float)(num + 1));
				UI_UnionPvPFinalPlayerInfoUI component = gameObject.GetComponent<UI_UnionPvPFinalPlayerInfoUI>();
				// Returns null when the member has no entry in my PvP team map, and that choice
				// decides which branch below fills the row.
				CUnionPvpFinalData.CFinalTeamData teamData = this.GetTeamData(current.m_uiAccountID);
				num++;
				this.m_lplayerList.Add(gameObject);
				UIEventListener.Get(component.m_Button_Dispatch).onClick = new UIEventListener.VoidDelegate(this.OnButtonDispatchClicked);
				// All three power slots start empty and hidden, and only the slots the team data
				// fills are shown again.
				component.m_Label_PowerNum1.text = string.Empty;
				component.m_Label_PowerNum2.text = string.Empty;
				component.m_Label_PowerNum3.text = string.Empty;
				component.m_GameObject_Power1.SetActive(false);
				component.m_GameObject_Power2.SetActive(false);
				component.m_GameObject_Power3.SetActive(false);
				if (teamData == null)
				{
					// A member without team data shows its own name and level, and its button
					// dispatches the member's account ID.
					component.m_Label_PlayerName.text = current.m_szName;
					component.m_Label_PlayerLv.text = current.m_ucLvl.ToString();
					this.m_dicbuttonDispatch.Add(component.m_Button_Dispatch, current.m_uiAccountID);
				}
				else
				{
					// A member with team data shows the team base's name and level, and its button
					// dispatches the team base's account ID.
					this.m_dicbuttonDispatch.Add(component.m_Button_Dispatch, teamData.m_stTeamBase.m_uiAccountID);
					component.m_Label_PlayerName.text = teamData.m_stTeamBase.m_strName;
					component.m_Label_PlayerLv.text = teamData.m_stTeamBase.m_ucLevel.ToString();
					// A power slot is filled only when the hero array reaches that index and the
					// entry there is not null. With two heroes, slots 1 and 2 are shown and slot 3
					// stays hidden.
					if (teamData.m_astTeamHero.Length > 0 && teamData.m_astTeamHero[0] != null)
					{
						component.m_Label_PowerNum1.text = teamData.m_astTeamHero[0].m_uiPower.ToString();
						component.m_GameObject_Power1.SetActive(true);
					}
					if (teamData.m_astTeamHero.Length > 1 && teamData.m_astTeamHero[1] != null)
					{
						component.m_Label_PowerNum2.text = teamData.m_astTeamHero[1].m_uiPower.ToString();
						component.m_GameObject_Power2.SetActive(true);
					}
					if (teamData.m_astTeamHero.Length > 2 && teamData.m_astTeamHero[2] != null)
					{
						component.m_Label_PowerNum3.text = teamData.m_astTeamHero[2].m_uiPower.ToString();
						component.m_GameObject_Power3.SetActive(true);
					}
				}
			}
		}
	}

	/// <summary>
	/// Walks the team map entry by entry until a key equals accountID and returns that value. It
	/// returns null when no key matches, including when the map is empty.
	/// </summary>
	public CUnionPvpFinalData.CFinalTeamData GetTeamData(uint accountID)
	{
		CUnionPvpFinalData.CGroupFinalTeam cGroupFinalTeam = CUnionPvpFinalData.Instance().m_myPVPTeamList;
		Dictionary<uint, CUnionPvpFinalData.CFinalTeamData>.Enumerator enumerator = CUnionPvpFinalData.Instance().m_myPVPTeamList.m_mapTeamData.GetEnumerator();
		while (enumerator.MoveNext())
		{
			KeyValuePair<uint, CUnionPvpFinalData.CFinalTeamData> current = enumerator.Current;
			if (current.Key == accountID)
			{
				return current.Value;
			}
		}
		return null;
	}

	public void OnButtonDispatchClicked(GameObject go)
	{
		// If the clicked object is not in the map, num stays 0, and that 0 is what gets checked
		// and sent.
		uint num = 0u;
		Dictionary<GameObject, uint>.Enumerator enumerator = this.m_dicbuttonDispatch.GetEnumerator();
		while (enumerator.MoveNext())
		{
			KeyValuePair<GameObject, uint> current = enumerator.Current;
			if (go == current.Key)
			{
				num = current.Value;
				break;
			}
		}
		// Once an account is already named on three or more enemy positions, it shows a tip
		// instead of sending, and the panel stays open.
		if (this.GetDesinatedNum(num) >= 3)
		{
			MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 12022, null);
		}
		else
		{
			Mgr.UI.GetPanel<CUnionPvpFinalMap>(FrameID.FRAME_UNIONPVPFINALMAP).SendReqFinalDisRole(num);
			this.OnCloseFinalPlayerListClicked(null);
		}
	}

	/// <summary>
	/// Counts non-null position entries across the first three enemy position groups whose
	/// m_uiAttAccountIDLimit equals accountID. For example, two matches in group 0 and one in group
	/// 2 return 3, and that blocks a dispatch.
	/// </summary>
	public int GetDesinatedNum(uint accountID)
	{
		int num = 0;
		for (int i = 0; i < 3; i++)
		{
			CUnionPvpFinalData.STGroupFinalPosInfo cFinalPosInfo = CUnionPvpFinalData.Instance().m_enemyUnionPvpFinalPos.m_astPosInfo[i];
			CUnionPvpFinalData.CFinalPosData[] astPosData = cFinalPosInfo.m_astPosData;
			for (int j = 0; j < astPosData.Length; j++)
			{
				CUnionPvpFinalData.CFinalPosData cFinalPosData = astPosData[j];
				if (cFinalPosData != null && cFinalPosData.m_uiAttAccountIDLimit == accountID)
				{
					num++;
				}
			}
		}
		return num;
	}
}

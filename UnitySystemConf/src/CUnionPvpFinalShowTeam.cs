/*
 * Shows the player's three union PvP final teams. Each team has up to ten hero heads, a gun and a
 * summon. InitView turns the hidden m_GameObject_TeamInfo template into a TeamInfo holder of
 * widget references. CreateTeamList clones that template under each of the three team anchors.
 * Activation sends a request for the player's team, and ReceiveMsgMyTeam stores the decoded reply
 * in the shared CUnionPvpFinalData instance before redrawing. RefreshView redraws from that same
 * stored data. Hero heads are kept per team and reused between refreshes. Deactivation destroys
 * the heads and team clones and resets the slots to null so the next activation rebuilds them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

internal class CUnionPvpFinalShowTeam : UIBasePanel
{
	/// <summary>
	/// Component attached to the team template, holding references to the widgets one team view
	/// fills.
	/// </summary>
	public class TeamInfo : MonoBehaviour
	{
		public Transform[] m_heroPos;

		public UILabel m_Label_Gun;

		public UISprite m_Sprite_Gun;

		public UILabel m_Label_GunLevel;

		public GameObject m_Sprite_GunIconLock;

		public UISprite m_Sprite_SummonIcon;

		public UILabel m_Label_SummonName;

		public UILabel m_Label_SummonLevel;

		public GameObject m_Sprite_SummonIconLock;
	}

	public UI_UnionPvPFinalShowTeamUI m_UIInfo;

	public Transform[] m_teamPos;

	/// <summary>
	/// One cloned team view per team anchor. A null slot means CreateTeamList still has to create
	/// it.
	/// </summary>
	public CUnionPvpFinalShowTeam.TeamInfo[] m_teamList = new CUnionPvpFinalShowTeam.TeamInfo[3];

	/// <summary>
	/// Hero heads created so far for each team view. A list is created on first use and grows but
	/// never shrinks while the panel is active.
	/// </summary>
	public List<UIherohead>[] m_heroList = new List<UIherohead>[3];

	/// <summary>
	/// Set once the top title's original position is cached in m_TopVec3.
	/// </summary>
	private bool bInitScreenAdapt;

	private Vector3 m_TopVec3;

	public CUnionPvpFinalShowTeam(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default) : base(id, resName, impower)
	{
	}

	public override void Active(object arg)
	{
		base.Active(arg);
	}

	public override void DeActive()
	{
		base.DeActive();
		this.ClearObj();
	}

	public void ClearObj()
	{
		for (int i = 0; i < this.m_heroList.Length; i++)
		{
			List<UIherohead> list = this.m_heroList[i];
			if (list == null)
			{
				continue;
			}
			using (List<UIherohead>.Enumerator enumerator = list.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					UIherohead current = enumerator.Current;
					if (current.gameObject != null)
					{
						UnityEngine.Object.Destroy(current.gameObject);
					}
				}
			}
			// Only the heads are destroyed here, while the list objects themselves are kept and
			// emptied for reuse.
			this.m_heroList[i].Clear();
		}
		for (int j = 0; j < this.m_teamList.Length; j++)
		{
			if (this.m_teamList[j] != null && this.m_teamList[j].gameObject != null)
			{
				UnityEngine.Object.Destroy(this.m_teamList[j].gameObject);
			}
			// The slot is reset to null so that CreateTeamList clones a fresh view on the next
			// refresh.
			this.m_teamList[j] = null;
		}
	}

	protected override void ActiveComplete()
	{
		base.ActiveComplete();
		this.SendMsgGetMyTeam();
	}

	protected override void InitView()
	{
		base.InitView();
		this.m_UIInfo = base.FrameObj.GetComponent<UI_UnionPvPFinalShowTeamUI>();
		CUnionPvpFinalShowTeam.TeamInfo teamInfo = this.m_UIInfo.m_GameObject_TeamInfo.AddComponent<CUnionPvpFinalShowTeam.TeamInfo>();
		// The ten hero anchors in this order: F0–F4 first, then S0–S4. RefreshTeamView places
		// heroes by index into them, so the third hero goes to F2.
		teamInfo.m_heroPos = new Transform[]
		{
			this.m_UIInfo.m_Sprite_TeamNum1_F0.transform,
			this.m_UIInfo.m_Sprite_TeamNum1_F1.transform,
			this.m_UIInfo.m_Sprite_TeamNum1_F2.transform,
			this.m_UIInfo.m_Sprite_TeamNum1_F3.transform,
			this.m_UIInfo.m_Sprite_TeamNum1_F4.transform,
			this.m_UIInfo.m_Sprite_TeamNum1_S0.transform,
			this.m_UIInfo.m_Sprite_TeamNum1_S1.transform,
			this.m_UIInfo.m_Sprite_TeamNum1_S2.transform,
			this.m_UIInfo.m_Sprite_TeamNum1_S3.transform,
			this.m_UIInfo.m_Sprite_TeamNum1_S4.transform
		};
		teamInfo.m_Label_Gun = this.m_UIInfo.m_Label_Gun;
		teamInfo.m_Sprite_Gun = this.m_UIInfo.m_Sprite_Gun;
		teamInfo.m_Label_GunLevel = this.m_UIInfo.m_Label_GunLevel;
		teamInfo.m_Sprite_GunIconLock = this.m_UIInfo.m_Sprite_GunIconLock.gameObject;
		teamInfo.m_Sprite_SummonIcon = this.m_UIInfo.m_Sprite_SummonIcon;
		teamInfo.m_Label_SummonName = this.m_UIInfo.m_Label_SummonName;
		teamInfo.m_Label_SummonLevel = this.m_UIInfo.m_Label_SummonLevel;
		teamInfo.m_Sprite_SummonIconLock = this.m_UIInfo.m_Sprite_SummonIconLock.gameObject;
		// The template itself stays hidden, and only its clones are shown.
		this.m_UIInfo.m_GameObject_TeamInfo.SetActive(false);
		this.m_teamPos = new Transform[]
		{
			this.m_UIInfo.m_GameObject_TeamNum1.transform,
			this.m_UIInfo.m_GameObject_TeamNum2.transform,
			this.m_UIInfo.m_GameObject_TeamNum3.transform
		};
		UIEventListener.Get(this.m_UIInfo.m_Button_EditTeam).onClick = new UIEventListener.VoidDelegate(this.OnBtnClickAddTeam);
		UIEventListener.Get(this.m_UIInfo.m_CloseButton).onClick = new UIEventListener.VoidDelegate(this.OnBtnClickClosed);
		// Called once the view references exist, because SetScreenAdapt returns early while
		// m_UIInfo is null.
		this.SetScreenAdapt();
	}

	public override void SetScreenAdapt()
	{
		base.SetScreenAdapt();
		if (this.m_UIInfo == null)
		{
			return;
		}
		ScreenAdapt screenAdapt = GUIRoot.Instance.GetScreenAdapt();
		// No offset is applied when the layout is not full screen and the camera field of view is
		// in use.
		if (!screenAdapt.m_bUseFullScreen && screenAdapt.m_bUseCameraFov)
		{
			return;
		}
		if (!this.bInitScreenAdapt)
		{
			this.bInitScreenAdapt = true;
			// The original position is cached only once, so later calls offset from that position
			// instead of adding to earlier offsets. With an original y of 300 and a delta of 20,
			// every call gives 320.
			this.m_TopVec3 = this.m_UIInfo.m_TopTitle.transform.localPosition;
		}
		float x = this.m_TopVec3.x + screenAdapt.m_fAdaptDeltaX;
		float y = this.m_TopVec3.y + screenAdapt.m_fAdaptDeltaY;
		float z = this.m_TopVec3.z;
		this.m_UIInfo.m_TopTitle.transform.localPosition = new Vector3(x, y, z);
	}

	private void OnBtnClickClosed(GameObject go)
	{
		this.DeActive();
	}

	private void OnBtnClickAddTeam(GameObject go)
	{
		Mgr.UI.Active(FrameID.FRAME_UNIONPVPFINALEDITTEAM, null, true, eUIPrioType.Prio_Default);
	}

	public override void RefreshView()
	{
		base.RefreshView();
		this.RefreshAllTeamView();
	}

	public void SendMsgGetMyTeam()
	{
		CSMsgReqFinalGetMyTeam protocolData = new CSMsgReqFinalGetMyTeam();
		object[] arg = new object[]
		{
			protocolData
		};
		AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_FINAL_GET_MYTEAM, arg);
	}

	/// <summary>
	/// Replaces the shared team data with a fresh object decoded from the packet, and then redraws
	/// all three teams.
	/// </summary>
	public void ReceiveMsgMyTeam(Packet pack)
	{
		CUnionPvpFinalData.Instance().m_myTeamData = new CUnionPvpFinalData.CFinalTeamData();
		CUnionPvpFinalData.Instance().m_myTeamData.SerializeSimpleTeam(pack);
		this.RefreshAllTeamView();
	}

	/// <summary>
	/// Needs m_myTeamData to already hold data. Data entry i is drawn into the view picked by its
	/// m_ucClientTeamID, which must be 0–2 because it indexes three-element arrays. If entry 0
	/// carries client team ID 2, it is drawn in the third view. A null entry is drawn into view i
	/// as an empty team.
	/// </summary>
	private void RefreshAllTeamView()
	{
		for (int i = 0; i < this.m_teamPos.Length; i++)
		{
			// Fills only null slots, so calling it on every pass creates each view once.
			this.CreateTeamList();
			CUnionPvpFinalData.CTeamHero cTeamHero = CUnionPvpFinalData.Instance().m_myTeamData.m_astTeamHero[i];
			int teamIndex = i;
			if (cTeamHero != null)
			{
				teamIndex = (int)cTeamHero.m_ucClientTeamID;
			}
			this.RefreshTeamView(teamIndex, i);
		}
	}

	private void CreateTeamList()
	{
		for (int i = 0; i < this.m_teamPos.Length; i++)
		{
			if (this.m_teamList[i] == null)
			{
				GameObject gameObject = UnityEngine.Object.Instantiate(this.m_UIInfo.m_GameObject_TeamInfo) as GameObject;
				gameObject.transform.parent = this.m_teamPos[i];
				gameObject.transform.localPosition = Vector3.zero;
				gameObject.transform.localScale = Vector3.one;
				this.m_teamList[i] = gameObject.GetComponent<CUnionPvpFinalShowTeam.TeamInfo>();
				gameObject.SetActive(true);
			}
		}
	}

	private void RefreshTeamView(int teamIndex, int dataIndex)
	{
		if (this.m_heroList[teamIndex] == null)
		{
			this.m_heroList[teamIndex] = new List<UIherohead>();
		}
		CUnionPvpFinalData.CTeamHero cTeamHero = CUnionPvpFinalData.Instance().m_myTeamData.m_astTeamHero[dataIndex];
		int num = 0;
		int heroCount = 0;
		bool hasGun = false;
		bool hasPet = false;
		if (cTeamHero != null)
		{
			UnitySystemConf.SystemData.HeroInfo_Simple[] astHero = cTeamHero.m_astHero;
			for (int i = 0; i < astHero.Length; i++)
			{
				UnitySystemConf.SystemData.HeroInfo_Simple data = astHero[i];
				// Heroes beyond the ten anchors are not drawn.
				if (num >= this.m_teamList[teamIndex].m_heroPos.Length)
				{
					break;
				}
				// A new head is created only when this index has none yet, and existing heads are
				// reused and given new data.
				if (num >= this.m_heroList[teamIndex].Count)
				{
					GameObject gameObject = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_HeroHead2, this.m_teamList[teamIndex].m_heroPos[num].gameObject);
					UIherohead uIherohead = gameObject.AddComponent<UIherohead>();
					this.m_heroList[teamIndex].Add(uIherohead);
				}
				this.m_heroList[teamIndex][num].SetHeroHeadEx_Simple(data);
				if (!this.m_heroList[teamIndex][num].gameObject.activeSelf)
				{
					this.m_heroList[teamIndex][num].gameObject.SetActive(true);
				}
				num++;
			}
			// Heads from this count onward are hidden further down. With three heroes and five
			// heads left from an earlier refresh, heads 3 and 4 are hidden.
			heroCount = cTeamHero.m_astHero.Length;
			hasGun = (cTeamHero.m_ucGunID != 0);
			hasPet = (cTeamHero.m_ucPetID != 0);
		}
		int gunLv = 0;
		// Without a gun, a default element is used, so the sprite gets its default picture, the
		// name is empty and the level is 0.
		CData_Gunskill_Element cData_Gunskill_Element = new CData_Gunskill_Element();
		string gunName = string.Empty;
		if (hasGun)
		{
			cData_Gunskill_Element = CData_Gunskill.GetInstance().GetValue_ByGunID(cTeamHero.m_ucGunID);
			gunLv = (int)cTeamHero.m_ucGunLv;
			// The name switches at the evolution level. With m_EvolutionLv 5, level 4 shows
			// m_GunName and level 5 shows m_EvolutionGunName.
			if (gunLv < cData_Gunskill_Element.m_EvolutionLv)
			{
				gunName = cData_Gunskill_Element.m_GunName;
			}
			else
			{
				gunName = cData_Gunskill_Element.m_EvolutionGunName;
			}
		}
		this.m_teamList[teamIndex].m_Label_Gun.text = gunName;
		this.m_teamList[teamIndex].m_Sprite_Gun.spriteName = cData_Gunskill_Element.m_GunPic;
		this.m_teamList[teamIndex].m_Label_GunLevel.text = gunLv.ToString();
		// The lock is active exactly when there is no gun, and it is only changed when its current
		// state is wrong.
		if (this.m_teamList[teamIndex].m_Sprite_GunIconLock.activeSelf == hasGun)
		{
			this.m_teamList[teamIndex].m_Sprite_GunIconLock.SetActive(!hasGun);
		}
		int petLv = 0;
		CData_Pet_Element cData_Pet_Element = new CData_Pet_Element();
		if (hasPet)
		{
			// Pet config is looked up with the pet ID and a fixed second argument of 1, while the
			// shown level comes from the team data.
			cData_Pet_Element = CData_Pet.GetInstance().GetValue_ByPetIDAndAttLv((int)cTeamHero.m_ucPetID, 1);
			petLv = (int)cTeamHero.m_ucPetLv;
		}
		this.m_teamList[teamIndex].m_Sprite_SummonIcon.spriteName = cData_Pet_Element.m_PetHeadPic;
		this.m_teamList[teamIndex].m_Label_SummonName.text = cData_Pet_Element.m_Name;
		this.m_teamList[teamIndex].m_Label_SummonLevel.text = petLv.ToString();
		// The summon icon is shown only with a pet, and its lock is shown only without one.
		if (this.m_teamList[teamIndex].m_Sprite_SummonIcon.gameObject.activeSelf != hasPet)
		{
			this.m_teamList[teamIndex].m_Sprite_SummonIcon.gameObject.SetActive(hasPet);
		}
		if (this.m_teamList[teamIndex].m_Sprite_SummonIconLock.activeSelf == hasPet)
		{
			this.m_teamList[teamIndex].m_Sprite_SummonIconLock.SetActive(!hasPet);
		}
		for (int j = heroCount; j < this.m_heroList[teamIndex].Count; j++)
		{
			if (this.m_heroList[teamIndex][j].gameObject.activeSelf)
			{
				this.m_heroList[teamIndex][j].gameObject.SetActive(false);
			}
		}
	}
}

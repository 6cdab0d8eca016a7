/*
 * Shows every pet in the pet table as a row of icons with its stats, level and lock state, and
 * marks the current pet with a highlight sprite. RefreshView builds rows lazily into m_summonObj,
 * which persists between openings, then lays them out and fills them. ClickSummon maps a clicked
 * background back to its pet id and writes that id to a mode-dependent field of shared system
 * data. It then refreshes any open team panels, moves the highlight and closes the panel.
 * ChangeSummon sends the change request only when m_beSendMsgChangePet is set, and Active resets
 * that flag to true on every opening.
 */
using System.Collections.Generic;
using UnityEngine;

internal class SelSummon : UIBasePanel
{
	public SelSummon(FrameID id, Enum_PrefabName resName, eUIPrioType impower = default(eUIPrioType)) : base(id, resName, impower)
	{
	}

	public override void Active(object arg)
	{
		base.Active(arg);
		this.m_beSendMsgChangePet = true;
	}

	public override void DeActive()
	{
		// Clears the selection, so GetCurPetID returns 0 once the panel is closed.
		this.m_curSummonId = 0;
		base.DeActive();
	}

	protected override void InitView()
	{
		this.m_UIInfo = this.FrameObj.GetComponent<UI_SummonListUI>();
		UIEventListener.Get(this.m_UIInfo.m_Button_CloseSummon).onClick = new UIEventListener.VoidDelegate(this.ClosedView);
		this.SetScreenAdapt();
	}

	public override void SetScreenAdapt()
	{
		ScreenAdapt screenAdapt = GUIRoot.Instance.GetScreenAdapt();
		// Only camera-FOV adaptation without full screen needs no shift, so the panel keeps its
		// position.
		if (!screenAdapt.m_bUseFullScreen && screenAdapt.m_bUseCameraFov)
		{
			return;
		}
		// The untouched position is cached once, so repeated calls add m_fAdaptDeltaY to the same
		// base instead of stacking: base y 0 with delta 40 gives 40 on every call.
		if (!this.bInitScreenAdapt)
		{
			this.bInitScreenAdapt = true;
			this.frameObjVec3 = this.frameObj.transform.localPosition;
		}
		float x = this.frameObjVec3.x;
		float y = this.frameObjVec3.y + screenAdapt.m_fAdaptDeltaY;
		float z = this.frameObjVec3.z;
		this.frameObj.transform.localPosition = new Vector3(x, y, z);
	}

	public override void RefreshView()
	{
		// The highlight is hidden first, so it stays hidden when there is no current pet (id 0).
		if (this.m_UIInfo.m_Sprite_SelOn.gameObject.activeSelf)
		{
			this.m_UIInfo.m_Sprite_SelOn.gameObject.SetActive(false);
		}
		this.m_curSummonId = (int)StaticMethod.GetCurPetID();
		Dictionary<int, Dictionary<int, CData_Pet_Element>> all = CData_Pet.GetInstance().GetAll();
		using (Dictionary<int, Dictionary<int, CData_Pet_Element>>.KeyCollection.Enumerator enumerator = all.Keys.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				int key = enumerator.Current;
				// One row is created per pet id and reused on later refreshes. Rows are never
				// removed here.
				if (!this.m_summonObj.ContainsKey(key))
				{
					GameObject gameObject = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_SelSummon, this.m_UIInfo.m_SummonIcon);
					UI_SelSummonUI component = gameObject.GetComponent<UI_SelSummonUI>();
					UIEventListener.Get(component.m_Sprite_SummonBg.gameObject).onClick = new UIEventListener.VoidDelegate(this.ClickSummon);
					this.m_summonObj.Add(key, component);
				}
			}
		}
		// Starting at -1 puts the first row at x 0 and the next ones at 320, 640 and so on, in
		// dictionary enumeration order.
		int num = -1;
		using (Dictionary<int, UI_SelSummonUI>.Enumerator enumerator2 = this.m_summonObj.GetEnumerator())
		{
			while (enumerator2.MoveNext())
			{
				KeyValuePair<int, UI_SelSummonUI> current = enumerator2.Current;
				num++;
				current.Value.transform.parent = this.m_UIInfo.m_SummonIcon.transform;
				current.Value.transform.localPosition = new Vector3((float)(320 * num), 0f, 0f);
				UI_SelSummonUI value = current.Value;
				CData_Pet_Element cData_Pet_Element = LeadSummon.Instance().Pet(current.Key);
				// A row whose pet lookup fails keeps whatever it showed before.
				if (!cData_Pet_Element.GetError())
				{
					value.m_Sprite_SummonIcon.spriteName = cData_Pet_Element.m_PetHeadPic;
					value.m_Label_SummonName.text = cData_Pet_Element.m_Name;
					value.m_Label_BuffName.text = cData_Pet_Element.m_HaloSkillName;
					value.m_Label_BuffLv.text = "(" + cData_Pet_Element.m_AttLv + "/30)";
					int num2 = 0;
					// Pets the player does not hold show level 0, with the attack and buff groups
					// hidden.
					bool flag = LeadSummon.Instance().m_SummonInfo.ContainsKey(current.Key);
					if (value.m_GameObject_SummonAtt.activeSelf != flag)
					{
						value.m_GameObject_SummonAtt.SetActive(flag);
					}
					if (value.m_GameObject_SummonBuff.activeSelf != flag)
					{
						value.m_GameObject_SummonBuff.SetActive(flag);
					}
					if (flag)
					{
						num2 = (int)LeadSummon.Instance().m_SummonInfo[current.Key].m_ucPetLevel;
					}
					value.m_Label_SummonDec.text = StaticMethod.ShowSkillAllTip(cData_Pet_Element.m_AddPetSkill, num2);
					value.m_Label_SummonLv.text = num2.ToString();
					UILabel[] array = new UILabel[]
					{
						value.m_Label_Att1,
						value.m_Label_Att2,
						value.m_Label_Att3
					};
					UILabel[] array2 = new UILabel[]
					{
						value.m_Label_AttNUm1,
						value.m_Label_AttNUm2,
						value.m_Label_AttNUm3
					};
					// m_EnumAttr holds (attribute id, value) pairs, and i/2 picks the label slot.
					// For [5,100,7,20], slot 0 shows "+100" and slot 1 shows "+20". An id of 0
					// leaves that slot's old text.
					for (int i = 0; i < cData_Pet_Element.m_EnumAttr.Length; i += 2)
					{
						int num3 = cData_Pet_Element.m_EnumAttr[i];
						if (num3 != 0)
						{
							// The enum name with its first three characters dropped is the key
							// into the attribute-name table.
							string attr = ((CData_Hero_Element.emAttr)num3).ToString().Remove(0, 3);
							CData_AttributeName_Element value_ByIndex_AttributeName = DataHelper.GetValue_ByIndex_AttributeName(attr);
							if (value_ByIndex_AttributeName.GetError())
							{
								// A failed name lookup leaves RefreshView entirely, skipping later
								// rows, the highlight and the animation.
								return;
							}
							array[i / 2].text = value_ByIndex_AttributeName.m_Name;
							array2[i / 2].text = "+" + cData_Pet_Element.m_EnumAttr[i + 1];
						}
					}
					bool petActive = LeadSummon.Instance().GetPetActive(current.Key);
					// The lock overlay shows when the pet is inactive. It is toggled only when its
					// state is wrong.
					if (value.m_GameObject_LockSummon.activeSelf == petActive)
					{
						value.m_GameObject_LockSummon.SetActive(!petActive);
					}
				}
			}
		}
		if (StaticMethod.GetCurPetID() != 0u)
		{
			if (!this.m_UIInfo.m_Sprite_SelOn.gameObject.activeSelf)
			{
				this.m_UIInfo.m_Sprite_SelOn.gameObject.SetActive(true);
			}
			// Relies on the current pet id being a key of the table-built rows.
			this.m_UIInfo.m_Sprite_SelOn.transform.parent = this.m_summonObj[(int)StaticMethod.GetCurPetID()].transform;
			this.m_UIInfo.m_Sprite_SelOn.transform.localPosition = new Vector3(0f, 32f, 0f);
		}
		// The tween restarts from its beginning on every refresh. When it finishes, the panel is
		// marked dirty so it redraws.
		this.PlayAnima();
	}

	public int GetCurPetID()
	{
		return this.m_curSummonId;
	}

	private void PlayAnima()
	{
		UITweener component = this.m_UIInfo.m_UIpos.GetComponent<UITweener>();
		component.SetOnFinished(new EventDelegate.Callback(this.TweenScaleFinished));
		component.ResetToBeginning();
		component.PlayForward();
	}

	private void TweenScaleFinished()
	{
		UIPanel component = this.frameObj.GetComponent<UIPanel>();
		component.SetDirty();
	}

	private void ClosedView(GameObject go)
	{
		this.DeActive();
	}

	private void ClickSummon(GameObject go)
	{
		// Clicking a locked pet records its id but returns without saving or closing. If no row
		// matches, the previous id is used below.
		using (Dictionary<int, UI_SelSummonUI>.Enumerator enumerator = this.m_summonObj.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				KeyValuePair<int, UI_SelSummonUI> current = enumerator.Current;
				if (current.Value.m_Sprite_SummonBg.gameObject == go)
				{
					this.m_curSummonId = current.Key;
					bool petActive = LeadSummon.Instance().GetPetActive(this.m_curSummonId);
					if (!petActive)
					{
						return;
					}
					break;
				}
			}
		}
		// The mode decides which system field receives the id. Unkonwn and PVPRankAtt store
		// nothing.
		switch ((PVPActType)CPVPEnter.Instance().m_nPVPActTyp)
		{
		case PVPActType.Unkonwn:
			break;
		case PVPActType.PVPRankDef:
			// The id is cut to a byte before widening to int, so an id above 255 wraps here and
			// in the byte fields below; the union defence fields keep the full int.
			UnitySystemConf.SystemData.m_GurPVPDefPetID = (int)((byte)this.m_curSummonId);
			break;
		case PVPActType.PVPRankAtt:
			break;
		case PVPActType.PVPMoreHero:
			UnitySystemConf.SystemData.m_ucPetID = (byte)this.m_curSummonId;
			break;
		case PVPActType.UnionPVPDef:
			UnitySystemConf.SystemData.m_CurUnionPVPDefPetID = this.m_curSummonId;
			break;
		case PVPActType.UnionPVPAtt:
			UnitySystemConf.SystemData.m_ucPetID = (byte)this.m_curSummonId;
			break;
		case PVPActType.UnionPvpFinalDef:
			UnitySystemConf.SystemData.m_CurUnionPVPDefPetID = this.m_curSummonId;
			break;
		case PVPActType.UnionPvpFinalAtt:
			UnitySystemConf.SystemData.m_ucPetID = (byte)this.m_curSummonId;
			break;
		}
		// Difficulty 26 also stores the id as the vortex pet, whatever the mode.
		if (Mgr.Prop.WorldMap.Config.m_EctypeDifficulty == 26)
		{
			UnitySystemConf.SystemData.m_CurVortexPetID = this.m_curSummonId;
		}
		// Open panels are refreshed after the fields are written, so they read the new id.
		CSelHeroMorePvP panel = Mgr.UI.GetPanel<CSelHeroMorePvP>(FrameID.FRAME_SELHEROMOREPVP);
		if (panel.actived)
		{
			panel.RefreshCurSummon();
		}
		SelHeroFrame panel2 = Mgr.UI.GetPanel<SelHeroFrame>(FrameID.SELHERO_FRAME);
		if (panel2.actived)
		{
			panel2.RefreshCurSummon();
		}
		if (!this.m_UIInfo.m_Sprite_SelOn.gameObject.activeSelf)
		{
			this.m_UIInfo.m_Sprite_SelOn.gameObject.SetActive(true);
		}
		this.m_UIInfo.m_Sprite_SelOn.transform.parent = this.m_summonObj[this.m_curSummonId].transform;
		this.m_UIInfo.m_Sprite_SelOn.transform.localPosition = new Vector3(0f, 32f, 0f);
		// Must run before DeActive, which zeroes m_curSummonId.
		this.ChangeSummon();
		CUnionPvpFinalEditTeam panel3 = Mgr.UI.GetPanel<CUnionPvpFinalEditTeam>(FrameID.FRAME_UNIONPVPFINALEDITTEAM);
		if (panel3.Actived)
		{
			panel3.SetSummon(this.m_curSummonId);
		}
		this.DeActive();
	}

	public void ChangeSummon()
	{
		int nPVPActTyp = CPVPEnter.Instance().m_nPVPActTyp;
		// Modes 1, 4 and 7 and difficulty 26 skip the request entirely.
		if (nPVPActTyp == 1 || nPVPActTyp == 4 || nPVPActTyp == 7 || Mgr.Prop.WorldMap.Config.m_EctypeDifficulty == 26)
		{
			return;
		}
		if (this.m_beSendMsgChangePet)
		{
			LeadSummon.Instance().SendChangeSummon(this.m_curSummonId);
		}
	}

	public UI_SummonListUI m_UIInfo;

	private int m_curSummonId;

	/// <summary>
	/// Public so other code can suppress the request until the next Active.
	/// </summary>
	public bool m_beSendMsgChangePet = true;

	/// <summary>
	/// Maps pet id to its row widget.
	/// </summary>
	private Dictionary<int, UI_SelSummonUI> m_summonObj = new Dictionary<int, UI_SelSummonUI>();

	private bool bInitScreenAdapt;

	private Vector3 frameObjVec3;
}

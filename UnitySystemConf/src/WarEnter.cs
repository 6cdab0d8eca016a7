/*
 * Builds and refreshes a full-screen panel that shows the game's war activities as a row of choice
 * slots. On the first Create it measures slot spacing from two template positions, spawns one slot
 * per activity type and adapts the title to the screen. On every Create, RefreshActivity lays out
 * each slot from the war-entry config and sets its lock state, red point, double-reward mark,
 * labels and click handler from the player's level and from other panels' state. The Can* helpers
 * and CheckFinished supply the red-point and unlock checks, and several Open* handlers deactivate
 * this panel before activating their target. Deactivation releases the activity atlas and
 * refreshes the city panel's war point icon, and closing reactivates the gift frame that
 * activation hid.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

class WarEnter : UIBasePanel
{
	/// <summary>
	/// Values run from 1 to 7 and ActivityMax is 8, so loops from 1 up to but not including
	/// ActivityMax visit seven activities. RefreshActivity casts a config war ID to this type to
	/// choose a slot's behaviour.
	/// </summary>
	public enum ActicityType
	{
		HardChallenge = 1,			//困难关卡
		DarkHunting,				//暗行狩猎
        SpringHunting,			    //春风狩猎
		HuntHome,					//猎人之家
		Territory,					//采集
        Vortex,                     //时空漩涡
        NoManLand,                  //无人区
		ActivityMax					//活动个数
	}

	public UI_WarEnterUI m_uiWarEnter;		//界面

	public GameObject m_warEnter;																				//界面根节点

	/// <summary>
	/// Spawned choice slots: slot k shows config entry k+1. CreateActivity fills the list once, and
	/// nothing here clears it.
	/// </summary>
	List<GameObject> m_lActicity		= new List<GameObject>();												//活动

	/// <summary>
	/// Position of the first slot and the step to the second slot, both measured in Create. Each
	/// slot moves right by m_fGapX and alternates between the base row and the base row plus
	/// m_fGapY.
	/// </summary>
	float m_fBaseX;
	float m_fBaseY;
	float m_fGapX;
	float m_fGapY;

	/// <summary>
	/// Player levels below which the matching slot shows its locked state. m_iHunterOpenLV is
	/// overwritten from the EctypeHunterOpen parameter on each refresh whenever that entry exists.
	/// </summary>
	int m_iDarkHuntingOpenLV			= 15;
    int m_iSpringHuntingOpenLV          = 25;
	int m_iHunterOpenLV					= 15;
    int m_vortexLvLimit = 35;
    int m_NoManLandLvLimit = 32;
    

    /// <summary>
    /// Set once the title's original position has been cached, so every screen adapt offsets from
    /// that original position and repeated calls do not stack.
    /// </summary>
    private bool bInitScreenAdapt;
    private Vector3 m_TopTitleVec3;

	public WarEnter(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default) :
	  base(id, resName, impower)
	{
		this.bHistory = true;
		this.bFullScreenUI = true;
	}

    /// <summary>
    /// The guide uses this to point at a slot. The id is parsed as a zero-based slot index, so "0"
    /// gives the first slot. A non-numeric id makes int.Parse throw, and an index past the slot
    /// count throws from the list. Before any slot exists, the base lookup answers instead.
    /// </summary>
    public override Component GetGuideComponent(string id, string name)
    {
		if (m_lActicity.Count <= 0)
		{
            return base.GetGuideComponent(id, name);
		}
        return m_lActicity[int.Parse(id)].GetComponent<UI_WarChoiceUI>();
    }

	public override void Active(object arg)
	{
		base.Active(arg);
	}
    /// <summary>
    /// Slots are built only after activation completes. The gift frame is deactivated here and
    /// reactivated in CloseWarEnter.
    /// </summary>
    protected override void  ActiveComplete()
    {
        base.ActiveComplete();
        Create();
        Mgr.UI.DeActive(FrameID.FRAME_OPENGIFT);
    }
	public override void DeActive()
	{
		// The atlas reference is released only while the panel is still active, and this check
		// runs before base.DeActive.
		if (actived)
		{
			// 去掉头像图集的引用，一般这个图集在DeActive的面板比较少，这里释放图集也是为节约内存，不释放也没有关系，可以保存图集在内存中
			UIDyAtlas.Instance.DeactiveAtlas(Enum_PrefabName.UI_Atlas_Act);
		}
		base.DeActive();
		// 界面关闭时及时刷新体力点icon
		Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN).SetWarPointState();
	}
    public override void Destory()
    {
        base.Destory();
    }
	/// <summary>
	/// 创建界面
	/// </summary>
	public void Create()
	{
		// One-time setup. Once m_warEnter holds the frame object, later calls skip straight to the
		// refresh. m_warEnter keeps the frame object even when the UI component lookup below
		// fails.
		if (null == m_warEnter)
		{
			m_warEnter = FrameObj;

			if (null == m_warEnter)
			{
				return;
			}

			m_uiWarEnter = m_warEnter.GetComponent<UI_WarEnterUI>();
			if (null == m_uiWarEnter)
			{
				return;
			}

			// Example: with the first position at (-300, 50) and the second at (-150, -50), the
			// gaps are 150 on x and -100 on y.
			m_fBaseX = m_uiWarEnter.m_FirstChoicePos.transform.localPosition.x;
			m_fBaseY = m_uiWarEnter.m_FirstChoicePos.transform.localPosition.y;
			m_fGapX = m_uiWarEnter.m_SecondChoicePos.transform.localPosition.x - m_fBaseX;
			m_fGapY = m_uiWarEnter.m_SecondChoicePos.transform.localPosition.y - m_fBaseY;

			// Reparents the panel under the UI root and resets its scale to one.
			m_warEnter.transform.parent = Mgr.UI.Root.transform;
			m_warEnter.transform.localScale = Vector3.one;

			CData_ParameterConfig_Element _elementDarkHunting = CData_ParameterConfig.GetInstance().GetValue_ByIndex("ChallengeOpen");
			if (!_elementDarkHunting.GetError())
			{
			}
            UIEventListener.Get(m_uiWarEnter.m_Button_close).onClick = CloseWarEnter;

			// Slots must exist before the first refresh, because RefreshActivity returns early
			// while the slot list is empty.
			CreateActivity();

            SetScreenAdapt();
		}

		// Runs on every Create call, so lock states, counts and red points are recomputed each
		// time the panel opens.
		RefreshActivity();

		m_warEnter.SetActive(true);
	}

    public override void SetScreenAdapt()
    {
        if (m_uiWarEnter == null)
        {
            return;
        }
        ScreenAdapt sad = GUIRoot.Instance.GetScreenAdapt();
        // The title is moved only for full-screen adaptation or when camera FOV adaptation is off.
        if (sad.m_bUseFullScreen || !sad.m_bUseCameraFov)
        {
            if (!this.bInitScreenAdapt)
            {
                this.bInitScreenAdapt = true;
                this.m_TopTitleVec3 = m_uiWarEnter.m_TopTitle.transform.localPosition;
            }

            //头部内容位置修正
            float posx, posy, posz;
            posx = m_TopTitleVec3.x;
            // Example: with an original title y of 300 and an adapt delta of 20, the title sits at
            // 320, and a second call still gives 320.
            posy = m_TopTitleVec3.y + sad.m_fAdaptDeltaY;
            posz = m_TopTitleVec3.z;

            m_uiWarEnter.m_TopTitle.transform.localPosition = new Vector3(posx, posy, posz);
        }
    }

	/// <summary>
	/// 创建活动
	/// </summary>
	public void CreateActivity()
	{
		// i runs from 1 to 7 and spawns one slot per activity type.
		for (int i = 1; i < (int)ActicityType.ActivityMax; i++)
		{
			GameObject goActicity = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_WarChoice, m_uiWarEnter.m_Panel);
			if (null == goActicity)
			{
				// A failed spawn or a missing component ends creation, keeping only the slots made
				// so far.
				return;
			}

			UI_WarChoiceUI uiActive = goActicity.GetComponent<UI_WarChoiceUI>();
			if (null == uiActive)
			{
				return;
			}

			// 计算边框布局
			goActicity.transform.localPosition = new Vector3(m_fBaseX + (i - 1) * m_fGapX, m_fBaseY + ((i - 1) % 2) * m_fGapY, 0);

			m_lActicity.Add(goActicity);
		}
	}

	/// <summary>
	/// 刷新活动
	/// </summary>
	public void RefreshActivity()
	{
		// The locked-text template is formatted with an opening level in several cases below. If
		// this entry is missing, the whole refresh is skipped.
		CData_AttributeName_Element _elementTerritoryTime = DataHelper.GetValue_ByIndex_AttributeName("ActEnterOpenLevel");
		if (_elementTerritoryTime.GetError())
		{
			return;
		}

		if (m_lActicity.Count == 0)
		{
			return;
		}

		int _nowDayOfWeek = GameUtility.GetInstance().GetWeekDayToday();

		Dictionary<int, CData_WarEnterCfg_Element> _warEnterCfgDic = CData_WarEnterCfg.GetInstance().GetAll();
		// Config entries are read by the keys 1, 2 and upward, and slot i-1 takes entry i. The
		// loop stops at the config count or after seven entries, whichever comes first. The
		// entry's war ID, not its key, selects the case in the switch.
		for (int i = 1; i <= _warEnterCfgDic.Count && i < (int)ActicityType.ActivityMax; i++)
		{
			int[] arrPosition = _warEnterCfgDic[i].m_WarIndex;
			// The configured position replaces the zigzag layout from CreateActivity. m_WarIndex
			// must hold x and then y.
			m_lActicity[i - 1].transform.localPosition = new Vector2(arrPosition[0], arrPosition[1]);

			// 活动id
			int iWarID = _warEnterCfgDic[i].m_WarID;

			if (m_lActicity.Count == 0 || null == m_lActicity[i - 1])
			{
				continue;
			}

			UI_WarChoiceUI uiActicity = m_lActicity[i - 1].transform.GetComponent<UI_WarChoiceUI>();

			// If any of these sprites is missing, the refresh returns here, so this slot and every
			// later slot keep their earlier state.
			if (null == uiActicity.m_Sprite_warbg || null == uiActicity.m_Sprite_warbg_Locked || null == uiActicity.m_Sprite_LockedShadow)
			{
				return;
			}

            UIDyAtlas.Instance.SetAtlas(uiActicity.m_Sprite_warbgFrame, Enum_PrefabName.UI_Atlas_Act);
            uiActicity.m_Sprite_warbgFrame.spriteName = "ActEnter_IconFrame";
			// 底图、加锁的底图、加锁图标底图
            UIDyAtlas.Instance.SetAtlas(uiActicity.m_Sprite_warbg, Enum_PrefabName.UI_Atlas_Act);
			uiActicity.m_Sprite_warbg.spriteName = _warEnterCfgDic[i].m_WarPic;

            UIDyAtlas.Instance.SetAtlas(uiActicity.m_Sprite_warbg_Locked, Enum_PrefabName.UI_Atlas_Act);
			uiActicity.m_Sprite_warbg_Locked.spriteName = _warEnterCfgDic[i].m_WarPic;
          
            UIDyAtlas.Instance.SetAtlas(uiActicity.m_Sprite_LockedShadow, Enum_PrefabName.UI_Atlas_Act);
			uiActicity.m_Sprite_LockedShadow.spriteName = _warEnterCfgDic[i].m_WarPic;

			UIDyAtlas.Instance.SetAtlas(uiActicity.m_Sprite_warbgFrame_Locked, Enum_PrefabName.UI_Atlas_Act);

			// 加锁时显示的字
			string strLockedText = string.Empty;

			// 剩余时间
			string strLeftTime;

			// 剩余次数
			string strLeftTimeText = string.Empty;
			int nLeftTimes = 0;

			// 重置时间
			string strResetTime = string.Empty;
			bool bEliteComming = false;

			// A war ID outside the enum matches no case, so the slot keeps only the shared sprites
			// and labels, and its locked text stays empty.
			switch ((ActicityType)iWarID)
			{
				case ActicityType.DarkHunting:
                    {
                        bool bActDarkHuntingRedPointShow = Mgr.UI.GetPanel<WarActDarkHunting>(FrameID.FRAME_WARACTDARKHUNTING).IsRedPoingtNeedShow();
                        // The locked and info views are exact opposites. At level 14 against an
                        // opening level of 15, the lock shows and the info is hidden.
                        uiActicity.m_ActLocked.SetActive(UnitySystemConf.SystemData.m_ucLevel < m_iDarkHuntingOpenLV);
                        uiActicity.m_ActInfo.SetActive(UnitySystemConf.SystemData.m_ucLevel >= m_iDarkHuntingOpenLV);
                        strLockedText = string.Format(_elementTerritoryTime.m_Name, m_iDarkHuntingOpenLV);
                        bEliteComming = Mgr.UI.GetPanel<WarActDarkHunting>(FrameID.FRAME_WARACTDARKHUNTING).IsHaveEliteEctype();
                        strResetTime = "ActEnterDarkHuntingResetTime";
                        strLeftTimeText = "ActEnterDarkHuntingLeftTimeText";
                        nLeftTimes = Mgr.UI.GetPanel<WarActDarkHunting>(FrameID.FRAME_WARACTDARKHUNTING).GetCommonEctype();
                        uiActicity.m_Sprite_EventMark.gameObject.SetActive(bActDarkHuntingRedPointShow);
                        UIEventListener.Get(uiActicity.m_Button_war).onClick = OpenWarActDarkHunting;

						// The double mark shows when any configured weekday equals today and the
						// multiplier differs from 1. Example: with m_Week {6, 7}, today 7 and
						// multiplier 2, the mark shows. With multiplier 1, it never shows.
						CData_ActiveDouble_Element double1Ctrl = CData_ActiveDouble.GetInstance().GetValue_ByActiveID(1);
						bool bIsDouble = false;
						if (!double1Ctrl.GetError())
						{
							for (int i2 = 0, length = double1Ctrl.m_Week.Length; i2 < length; i2++)
							{
								bIsDouble |= double1Ctrl.m_Week[i2] == _nowDayOfWeek && double1Ctrl.m_Multiple != 1;
							}
						}
						uiActicity.m_GameObject_DoubleMark.SetActive(bIsDouble);
                        break;
                    }
				case ActicityType.SpringHunting:
                    {
                        uiActicity.m_ActLocked.SetActive(UnitySystemConf.SystemData.m_ucLevel < m_iSpringHuntingOpenLV);
                        uiActicity.m_ActInfo.SetActive(UnitySystemConf.SystemData.m_ucLevel >= m_iSpringHuntingOpenLV);
                        strLockedText = string.Format(_elementTerritoryTime.m_Name, m_iSpringHuntingOpenLV);
                        bEliteComming = false;
                        strResetTime = "ActEnterSpringHuntingResetTime";
                        // This count from the SpringHunting panel is later inserted into the
                        // left-times label.
                        nLeftTimes = Mgr.UI.GetPanel<SpringHunting>(FrameID.FRAME_SPRINGHUNTING).StillHaveHerotoFight();
                        strLeftTimeText = "ActEnterSpringHuntingLeftTimeText";
                        UIEventListener.Get(uiActicity.m_Button_war).onClick = OpenSpringHunt;
                        bool bSpringHuntingRedPointShow = Mgr.UI.GetPanel<SpringHunting>(FrameID.FRAME_SPRINGHUNTING).IsNeedRedPointShow();
                        uiActicity.m_Sprite_EventMark.gameObject.SetActive(bSpringHuntingRedPointShow);



                        CData_ActiveDouble_Element double1Ctrl = CData_ActiveDouble.GetInstance().GetValue_ByActiveID(2);
                        bool bIsDouble = false;
                        if (!double1Ctrl.GetError())
                        {
                            for (int i2 = 0, length = double1Ctrl.m_Week.Length; i2 < length; i2++)
                            {
                                bIsDouble |= double1Ctrl.m_Week[i2] == _nowDayOfWeek && double1Ctrl.m_Multiple != 1;
                            }
                        }
                        uiActicity.m_GameObject_DoubleMark.SetActive(bIsDouble);
                        break;
                    }
				case ActicityType.HardChallenge:
                    {
                        // This slot unlocks on elite progress from CheckFinished, not on player
                        // level.
                        if (CheckFinished(1013))
                        {
                            uiActicity.m_ActLocked.SetActive(false);
                            uiActicity.m_ActInfo.SetActive(true);
                        }
                        else
                        {
                            uiActicity.m_ActLocked.SetActive(true);
                            uiActicity.m_ActInfo.SetActive(false);
                            if (!CheckFinished(1013))
                            {
                                CData_AttributeName_Element _element = DataHelper.GetValue_ByIndex_AttributeName("ActEnterHardChallengeCondition");
                                if (!_element.GetError())
                                {
                                    strLockedText = _element.m_Name;
                                }
                            }
                        }
                        // The red point follows CanHardChallenge, which also requires fewer than
                        // five bought resets.
                        uiActicity.m_Sprite_EventMark.gameObject.SetActive(CanHardChallenge());
                        bEliteComming = false;
                        UIEventListener.Get(uiActicity.m_Button_war).onClick = OpenHardChallenge;
                        uiActicity.m_GameObject_DoubleMark.SetActive(false);
                        break;
                    }
				case ActicityType.HuntHome:
                    {
                        CData_ParameterConfig_Element hunterOpenLv = CData_ParameterConfig.GetInstance().GetValue_ByIndex("EctypeHunterOpen");
                        if (!hunterOpenLv.GetError())
                        {
                            // This parse throws if the configured value is not numeric.
                            m_iHunterOpenLV = int.Parse(hunterOpenLv.m_Value);
                        }

                        CData_EctypeHunterExp_Element hunterResetData = CData_EctypeHunterExp.GetInstance().GetValue_ByLevel(UnitySystemConf.SystemData.m_HunterLv);
                        if (!hunterResetData.GetError())
                        {
                            // The red point shows while the refresh count is below the configured
                            // number for the current hunter level. With no row for that level, the
                            // red point is left unchanged.
                            if (UnitySystemConf.SystemData.m_HunterRefreshTime < hunterResetData.m_Number)
                            {
                                uiActicity.m_Sprite_EventMark.gameObject.SetActive(true);
                            }
                            else
                            {
                                uiActicity.m_Sprite_EventMark.gameObject.SetActive(false);
                            }
                        }
                        UIEventListener.Get(uiActicity.m_Button_war).onClick = OpenHuntHome;
                        // Below the opening level, the red point is hidden again whatever the
                        // check above decided.
                        if (UnitySystemConf.SystemData.m_ucLevel >= m_iHunterOpenLV)
                        {
                            uiActicity.m_ActLocked.SetActive(false);
                            uiActicity.m_ActInfo.SetActive(true);
                        }
                        else
                        {
                            uiActicity.m_ActLocked.SetActive(true);
                            uiActicity.m_ActInfo.SetActive(false);
                            strLockedText = string.Format(_elementTerritoryTime.m_Name, m_iHunterOpenLV);
                            uiActicity.m_Sprite_EventMark.gameObject.SetActive(false);
                        }

						CData_ActiveDouble_Element double1Ctrl = CData_ActiveDouble.GetInstance().GetValue_ByActiveID(3);
						bool bIsDouble = false;
						if (!double1Ctrl.GetError())
						{
							for (int i2 = 0, length = double1Ctrl.m_Week.Length; i2 < length; i2++)
							{
								bIsDouble |= double1Ctrl.m_Week[i2] == _nowDayOfWeek && double1Ctrl.m_Multiple != 1;
							}
						}
						uiActicity.m_GameObject_DoubleMark.SetActive(bIsDouble);
                        break;
                    }
				case ActicityType.Territory:
                    {
                        UIEventListener.Get(uiActicity.m_Button_war).onClick = OpenTerritory;
                        CData_ParameterConfig_Element _elementTerritory = CData_ParameterConfig.GetInstance().GetValue_ByIndex("TerritoryOpenLv");
                        // Without the TerritoryOpenLv entry, the lock, info and red-point states
                        // stay unchanged, and only the double mark is cleared.
                        if (!_elementTerritory.GetError())
                        {
                            uiActicity.m_ActLocked.SetActive(UnitySystemConf.SystemData.m_ucLevel < int.Parse(_elementTerritory.m_Value));
                            // activeSelf already reflects the SetActive call just above, so the
                            // info view becomes the opposite of the lock.
                            uiActicity.m_ActInfo.SetActive(!uiActicity.m_ActLocked.activeSelf);
                            uiActicity.m_Sprite_EventMark.gameObject.SetActive(TerritoryData.GetInstance().IsNowCanExploreTerritory());

                            // The configured level string is passed to the template as it is.
                            strLockedText = string.Format(_elementTerritoryTime.m_Name, _elementTerritory.m_Value);
                        }
                        uiActicity.m_GameObject_DoubleMark.SetActive(false);
                        break;
                    }
                case ActicityType.Vortex:
                    {
                        UIEventListener.Get(uiActicity.m_Button_war).onClick = OpenVortex;
                        uiActicity.m_ActLocked.SetActive(UnitySystemConf.SystemData.m_ucLevel < m_vortexLvLimit);
                        uiActicity.m_ActInfo.SetActive(UnitySystemConf.SystemData.m_ucLevel >= m_vortexLvLimit);
                        strLockedText = string.Format(_elementTerritoryTime.m_Name, m_vortexLvLimit);
                        uiActicity.m_GameObject_DoubleMark.SetActive(false);
                        bool redPointShow = this.CanVortex();
                        // The red point is toggled only when its state actually changes.
                        if (uiActicity.m_Sprite_EventMark.gameObject.activeSelf != redPointShow)
                        {
                            uiActicity.m_Sprite_EventMark.gameObject.SetActive(redPointShow);
                        }
                        break;
                    }
                case ActicityType.NoManLand:
                    {
                        UIEventListener.Get(uiActicity.m_Button_war).onClick = OpenNoManLand;
                        uiActicity.m_ActLocked.SetActive(UnitySystemConf.SystemData.m_ucLevel < m_NoManLandLvLimit);
                        uiActicity.m_ActInfo.SetActive(UnitySystemConf.SystemData.m_ucLevel >= m_NoManLandLvLimit);
                        strLockedText = string.Format(_elementTerritoryTime.m_Name, m_NoManLandLvLimit);
                        uiActicity.m_GameObject_DoubleMark.SetActive(false);
                        bool redPointShow = this.CanNoManLand();
                        if (uiActicity.m_Sprite_EventMark.gameObject.activeSelf != redPointShow)
                        {
                            uiActicity.m_Sprite_EventMark.gameObject.SetActive(redPointShow);
                        }
                        break;
                    }
			}

			// Cases that set no locked text write an empty label.
			uiActicity.m_Label_LockedText.text = strLockedText;

			// 按钮文字
			string strLabelTitle = _warEnterCfgDic[i].m_WarName;

			// 显示奖励物品
			uiActicity.m_Label_RewardItem.text = _warEnterCfgDic[i].m_WarRewardInfo.Replace("/n", "\n");

			// 名称及其底图字
			uiActicity.m_Label_Title.text = strLabelTitle;
			uiActicity.m_Label_TitleShadow.text = strLabelTitle;

			// 加锁时名称及其底图字
			uiActicity.m_Label_Title_Locked.text = strLabelTitle;
			uiActicity.m_Label_TitleShadow_Locked.text = strLabelTitle;

			// 精英关卡开启倒计时
			uiActicity.m_EliteComming.SetActive(bEliteComming);

			// 重置时间
			CData_AttributeName_Element _elementResetTime = DataHelper.GetValue_ByIndex_AttributeName(strResetTime);
			if (!_elementResetTime.GetError())
			{
				uiActicity.m_Label_ResetTime.text = _elementResetTime.m_Name;
			}

			// 已使用次数及文本
			CData_AttributeName_Element _elementTimes = DataHelper.GetValue_ByIndex_AttributeName(strLeftTimeText);
			if (!_elementTimes.GetError())
			{
				// The template receives nLeftTimes, which stays 0 for cases that don't set it.
				strLeftTime = string.Format(_elementTimes.m_Name, nLeftTimes);

				uiActicity.m_Label_LeftTime.text = strLeftTime;
			}
			// A slot is shown only after it is fully refreshed.
			m_lActicity[i - 1].SetActive(true);
        }
    }

    /// <summary>
    /// Returns true only when both config entries exist, the player has reached the hunter opening
    /// level and the refresh count is below the limit for the hunter level.
    /// </summary>
    public bool CanFightHunterHome()
    {
        CData_ParameterConfig_Element huntrOpenLvl = CData_ParameterConfig.GetInstance().GetValue_ByIndex("EctypeHunterOpen");
        CData_EctypeHunterExp_Element _hunterResetData = CData_EctypeHunterExp.GetInstance().GetValue_ByLevel(UnitySystemConf.SystemData.m_HunterLv);

        if (!huntrOpenLvl.GetError() && !_hunterResetData.GetError())
        {
            return UnitySystemConf.SystemData.m_ucLevel >= int.Parse(huntrOpenLvl.m_Value) && UnitySystemConf.SystemData.m_HunterRefreshTime < _hunterResetData.m_Number;
        }
        return false;
    }

    /// <summary>
    /// Returns true only when the elite progress check passes and fewer than five resets have been
    /// bought. Either failure alone gives false.
    /// </summary>
    public bool CanHardChallenge()
	{
		bool ok = true;
		// 未开启
		if (!CheckFinished(1013))
		{
			ok = false;
		}

		// 购买次数限制
		if (SystemGlobal.m_activity.m_ucBuyResEctypeCount >= 5)
		{
			ok = false;
		}

		return ok;
	}

    /// <summary>
    /// Below the level limit the result is false and the Vortex panel is not queried. Otherwise the
    /// result is true when at least one battle remains.
    /// </summary>
    public bool CanVortex()
    {
        bool ret = false;

        if (this.m_vortexLvLimit <= UnitySystemConf.SystemData.m_ucLevel)
        {
            CVortex inst = Mgr.UI.GetPanel<CVortex>(FrameID.FRAME_VORTEX);
            ret = inst.GetCanBattleCount() > 0;
        }

        return ret;
    }

    /// <summary>
    /// Same level gate as CanVortex. The answer past the gate comes from the no-man's-land panel.
    /// </summary>
    public bool CanNoManLand()
    {
        bool ret = false;
        if (this.m_NoManLandLvLimit <= UnitySystemConf.SystemData.m_ucLevel)
        {
            ret = Mgr.UI.GetPanel<CNoManLand>(FrameID.FRAME_ECTYPENOMANLAND).IsCanNoManLand();
        }
        return ret;
    }

    public void OpenVortex(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_VORTEX);
    }

    public void OpenNoManLand(GameObject go)
    {
        Mgr.UI.Active(FrameID.FRAME_ECTYPENOMANLAND);
    }

	/// <summary>
	/// Unlike most handlers, this one keeps the panel open. It rechecks the configured level, then
	/// requests territory info, and it does nothing if the entry is missing or the player's level
	/// is too low.
	/// </summary>
	public void OpenTerritory(GameObject go)
	{
		CData_ParameterConfig_Element _elementTerritory = CData_ParameterConfig.GetInstance().GetValue_ByIndex("TerritoryOpenLv");
		if (_elementTerritory.GetError())
		{
			return;
		}
		if (UnitySystemConf.SystemData.m_ucLevel < int.Parse(_elementTerritory.m_Value))
		{
			return;
		}
		TerritoryData.GetInstance().ReqForTerritoryInfo();
	}

	public void ReleaseActivity()
	{
	}

	/// <summary>
	/// This panel is deactivated first, so its atlas is released before the next panel opens.
	/// </summary>
	public void OpenWarActDarkHunting(GameObject go)
	{
		DeActive();
		Mgr.UI.Active(FrameID.FRAME_WARACTDARKHUNTING);
	}

	public void OpenHardChallenge(GameObject go)
	{
		// While the elite progress check fails, tapping this slot does nothing.
		if (CheckFinished(1013))
		{
			this.DeActive();
			Mgr.UI.Active(FrameID.FRAME_HARDCHALLENGEMAIN);
		}
	}

	public void OpenHuntHome(GameObject go)
	{
		DeActive();
		// Activates the hunter home frame with argument 1.
		Mgr.UI.Active(FrameID.FRAME_HUNTERHOME, 1);
	}

    /// <summary>
    /// Finds the elite ectype the player is currently on: it looks up the current elite map in the
    /// elite chapter table and takes the first element whose index matches the current ectype
    /// index.
    /// </summary>
    public bool CheckFinished(int tEctypeID)
    {
        bool bRet = true;

		Dictionary<int, List<CData_EctypeCfg_Element>> eliteEctyepCfgList = DataHelper.GetEctypeCfgDataByEctypeAbility_ChapterID(2);
		int nIndex = -1;
		if (eliteEctyepCfgList.ContainsKey((int)UnitySystemConf.SystemData.m_ucNowEliteMapID))
		{
			foreach (CData_EctypeCfg_Element element in eliteEctyepCfgList[(int)UnitySystemConf.SystemData.m_ucNowEliteMapID])
			{
				// A current index of 0 matches the first element of the map's list.
				if (element.m_index == UnitySystemConf.SystemData.m_ucNowEliteEctypeIndex || UnitySystemConf.SystemData.m_ucNowEliteEctypeIndex == 0)
				{
					nIndex = element.m_EctypeID;
					break;
				}
			}
		}

		// Only ID 1013 is actually tested, and any other ID returns true. For 1013 the result is
		// false when the current elite ectype ID is below 1013, or when the map was not found and
		// nIndex stayed -1.
		if (tEctypeID == 1013)
		{
			if (nIndex < tEctypeID)
			{
				bRet = false;
			}
		}

		return bRet;
    }

    public void OpenSpringHunt(GameObject go)
    {
        // If the function is not open yet, the panel stays open and nothing is activated.
        if (!FunctionOpenLvl.CheckIsOpen(FunctionOpenLvl.PanelName.PN_SpringHunting, true))
        {
            return;
        }
        DeActive();
        Mgr.UI.Active(FrameID.FRAME_SPRINGHUNTING,false);
    }

	/// <summary>
	/// Reactivates the gift frame hidden in ActiveComplete, then lets the UI manager return to the
	/// previous panel and close this one.
	/// </summary>
	public void CloseWarEnter(GameObject go)
	{
        Mgr.UI.Active(FrameID.FRAME_OPENGIFT);
        Mgr.UI.ShowLastLinkAndClosePanel(this.frameID);
	}

	void Update()
	{
	}
}

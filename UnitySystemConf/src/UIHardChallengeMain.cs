/*
 * Runs a full-screen hard-challenge panel with one flag button per chapter group, five model slots
 * for the selected group, a remaining-attempt counter and a badge-coin display. On the first
 * activation, Create binds the view script, builds the slots and their base-light effects, loads
 * the chapter tables and lays out the flags. On every activation the old models are cleared, and
 * OpenPanel refreshes the lock sprites and red points and reselects the flag saved in PlayerPrefs.
 * Selecting a flag plays a curtain fade whose finish callback runs ChangeMode, which creates an
 * HC_Model for each configured stage. Clicking a slot opens that stage's achievement frame.
 */
using UnityEngine;
using System.Collections.Generic;


class UIHardChallengeMain : UIBasePanel
{
	// 适配参数
    bool bInitScreenAdapt = false;
    Vector3 m_TopTitleVec3;
    Vector3 m_FlagSelAreaVec3;

	//Script
	public UI_HardChallengeMainUI m_HardChallengeScript;
	//Control
	public GameObject m_Button_Flag;
	public GameObject m_Sprite_MapChangeCurtain;
	public UILabel m_Label_TimeLeftNum;
	public GameObject m_curBtn;

	//Class
	public Dictionary<GameObject, int> m_PosToID = new Dictionary<GameObject, int>();
	/// <summary>
	/// One model slot: its clickable position object, the name label and win group taken from its
	/// UI_Point_All instance, and the base-light effect created under it.
	/// </summary>
	public class stModel
	{
		public GameObject m_PosObj;
		public UILabel m_Name;
		public HC_EffectObject m_EffectObject;
		public GameObject m_GameObject_WinGroup;
	}
	public List<stModel> m_ModelPos = new List<stModel>();
	/// <summary>
	/// Live models with their stage IDs; OnRemoveAllModel destroys and removes them all before
	/// ChangeMode adds a new set.
	/// </summary>
	public Dictionary<HC_Model, int> m_ModelBtn = new Dictionary<HC_Model, int>();
	/// <summary>
	/// m_Num is the 1-based flag position in layout order and is the value saved to PlayerPrefs;
	/// m_EctypeGID is the key into m_HardChallengeData.
	/// </summary>
	public class Mapping
	{
		public int m_Num = -1;
		public int m_EctypeGID = -1;
	}
	public Dictionary<GameObject, Mapping> m_ButtonDic = new Dictionary<GameObject, Mapping>();
	/// <summary>
	/// Chapter groups keyed by group ID; each list holds the group's stages in slot order, so list
	/// index i goes to slot i.
	/// </summary>
	public Dictionary<int, List<CData_EctypeCfg_Element>> m_HardChallengeData = new Dictionary<int, List<CData_EctypeCfg_Element>>();
	/// <summary>
	/// Keyed by map ID; used to turn the player's current elite map and index into an ectype ID for
	/// the unlock checks.
	/// </summary>
	public Dictionary<int, List<CData_EctypeCfg_Element>> m_CheckData = new Dictionary<int, List<CData_EctypeCfg_Element>>();

	//value
	private int m_AllChallengeNum = 5;

	public UIHardChallengeMain(FrameID id, Enum_PrefabName resName,eUIPrioType impower = eUIPrioType.Prio_Default)
		:base(id, resName, impower)
	{
		bHistory = true;
		bFullScreenUI = true;
	}

	public override void Active(object arg)
	{
		base.Active(arg);
	}

	//-------------------屏幕自适应--------------
    public override void SetScreenAdapt()
    {
        if (m_HardChallengeScript == null)
        {
            return;
        }
        // 判断是否需要做适配
        ScreenAdapt screenAdapt = GUIRoot.Instance.GetScreenAdapt();
        // Adaptation is skipped when the adapter scales through camera FOV without full-screen
        // mode.
        if ((!screenAdapt.m_bUseFullScreen) && screenAdapt.m_bUseCameraFov)
        {
            return;
        }
        if (!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;
            m_TopTitleVec3 = m_HardChallengeScript.m_TopTitle.transform.localPosition;
            m_FlagSelAreaVec3 = m_HardChallengeScript.m_FlagSelArea.transform.localPosition;
        }

        // TopTitle
        float tX = m_TopTitleVec3.x;
        // The title moves by +delta and the flag area by -delta; with a delta of 20 the title's y
        // rises by 20 and the flag area's y falls by 20.
        float tY = m_TopTitleVec3.y + screenAdapt.m_fAdaptDeltaY;
        float tZ = m_TopTitleVec3.z;
        m_HardChallengeScript.m_TopTitle.transform.localPosition = new Vector3(tX, tY, tZ);

        // FlagSelArea
        tX = m_FlagSelAreaVec3.x;
        tY = m_FlagSelAreaVec3.y - screenAdapt.m_fAdaptDeltaY;
        tZ = m_FlagSelAreaVec3.z;
        m_HardChallengeScript.m_FlagSelArea.transform.localPosition = new Vector3(tX, tY, tZ);
    }
	//------------------------------------------

	protected override void ActiveComplete()
	{
		// Create does its binding and layout only while BeCreate is false; on later activations it
		// does nothing.
		Create();

		base.ActiveComplete();

		// Models from the previous visit are removed before OpenPanel reselects a flag, which
		// builds them again through ChangeMode.
		OnRemoveAllModel();
		OpenPanel();
	}
	public override void DeActive()
	{
		base.DeActive();

		OnRemoveAllModel();
	}
	void Create()
	{
		if (!BeCreate)
		{
			if (frameObj == null) { return; }
			m_HardChallengeScript = frameObj.GetComponent<UI_HardChallengeMainUI>();
			if (m_HardChallengeScript == null) { return; }
			m_Button_Flag = m_HardChallengeScript.m_Button_Flag;
			m_Sprite_MapChangeCurtain = m_HardChallengeScript.m_Sprite_MapChangeCurtain.gameObject;
			m_Label_TimeLeftNum = m_HardChallengeScript.m_Label_TimeLeftNum;

			//Model Position
			m_ModelPos.Clear();
			stModel pos1 = new stModel();
			pos1.m_PosObj = m_HardChallengeScript.m_ModelPos1.gameObject;
			m_ModelPos.Add(pos1);
			stModel pos2 = new stModel();
			pos2.m_PosObj = m_HardChallengeScript.m_ModelPos2.gameObject;
			m_ModelPos.Add(pos2);
			stModel pos3 = new stModel();
			pos3.m_PosObj = m_HardChallengeScript.m_ModelPos3.gameObject;
			m_ModelPos.Add(pos3);
			stModel pos4 = new stModel();
			pos4.m_PosObj = m_HardChallengeScript.m_ModelPos4.gameObject;
			m_ModelPos.Add(pos4);
			stModel pos5 = new stModel();
			pos5.m_PosObj = m_HardChallengeScript.m_ModelPos5.gameObject;
			m_ModelPos.Add(pos5);
			for (int i = 0; i < m_ModelPos.Count; ++i)
			{
				UIEventListener.Get(m_ModelPos[i].m_PosObj ).onClick = ClickModel;

				// Each slot gets a UI_Point_All instance with only its hard-challenge name part
				// shown.
				GameObject name = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_Point_All, m_ModelPos[i].m_PosObj );

				UI_Point_AllUI pointScript = name.GetComponent<UI_Point_AllUI>();
				if (pointScript != null)
				{
					pointScript.m_SpringHunting_Name.SetActive(false);
					pointScript.m_SpringHunting_ChestName.SetActive(false);
					pointScript.m_HardChallenge_Name.SetActive(true);
					m_ModelPos[i].m_Name = pointScript.m_Label_HardChallenge_Name;

					m_ModelPos[i].m_GameObject_WinGroup = pointScript.m_GameObject_WinGroup;
				}

				UIWidget ModelPosWidget = m_ModelPos[i].m_PosObj.GetComponent<UIWidget>();
				// One base-light effect is made per slot here and reused for the panel's lifetime;
				// HC_Model only toggles its visibility.
				m_ModelPos[i].m_EffectObject = new HC_EffectObject(m_ModelPos[i].m_PosObj, ModelPosWidget, Vector3.zero, Vector3.one, Vector3.zero, "common_ui_HardChallengeBaseLight");
			}

			//Main Button
			UIEventListener.Get(m_HardChallengeScript.m_Close_HardChallengeMain).onClick = Close;
			UIEventListener.Get(m_HardChallengeScript.m_Button_Shop).onClick = ClickHardChallengeShop;

			m_HardChallengeData.Clear();
			m_HardChallengeData = DataHelper.GetEctypeCfgDataByEctypeAbility(3);
			m_CheckData.Clear();
			m_CheckData = DataHelper.GetEctypeCfgDataByEctypeAbility_ChapterID(2);

            SetScreenAdapt();
			InitPanel();
		}
	}
	void InitPanel()
	{
		m_ButtonDic.Clear();

		int count = 0;
		// The default gap of 186 applies when ChallengeFlagGap reads with an error; otherwise its
		// value is parsed as an int.
		int flagGap = 186;
		CData_ParameterConfig_Element value = CData_ParameterConfig.GetInstance().GetValue_ByIndex("ChallengeFlagGap");
		if (!value.GetError())
		{
			flagGap = int.Parse(value.m_Value);
		}

		// The template flag's label text is read before any clones exist and is used as a pattern
		// in which "%d" becomes the 1-based flag number.
		string text = m_Button_Flag.GetComponentInChildren<UILabel>().text;

		foreach (var item in m_HardChallengeData)
		{
			count++;
			GameObject button = null;
			// The first group reuses the template button itself, and later groups get clones under
			// the same parent.
			if (count == 1)
			{
				button = m_Button_Flag;
			}
			else
			{
				button = Object.Instantiate(m_Button_Flag) as GameObject;
				button.transform.parent = m_Button_Flag.transform.parent;
				button.transform.localScale = m_Button_Flag.transform.localScale;
			}

			// Flags are spaced along x from the template; with a gap of 186 the third flag sits
			// 372 units to the right of the first.
			Vector3 pos = new Vector3(flagGap * (count - 1), 0,0)  + m_Button_Flag.transform.localPosition;
			button.transform.localPosition = pos;

			UILabel label = button.GetComponentInChildren<UILabel>();
			label.text = text.Replace("%d", count.ToString());
			UIEventListener.Get(button).onClick = ClickButton;

			Mapping map = new Mapping();
			map.m_EctypeGID = item.Key;
			map.m_Num = count;
			// Insertion order matches m_Num; ClickLeft and ClickRight walk the keys expecting this
			// layout order.
			m_ButtonDic.Add(button, map);
		}
	}

	void OnRemoveAllModel()
	{
		HC_Model model;
		// DestroyModel also marks each model destroyed, so a prefab load that finishes later is
		// dropped instead of spawning an orphan.
		foreach (var item in m_ModelBtn)
		{
			model = item.Key;
			model.DestroyModel();
			model = null;
		}
		m_ModelBtn.Clear();
		m_PosToID.Clear();
	}

	public void OpenPanel ()
	{
		m_curBtn = null;
		// The flag scroll is reset to its start; SetButtonMiddle later re-centres it on the
		// selected flag.
		UIPanel flagScroll = m_HardChallengeScript.m_SelAreaPanel.GetComponent<UIPanel>();
		if (flagScroll != null)
		{
			flagScroll.transform.localPosition = Vector3.zero;
			flagScroll.GetComponent<UIPanel>().clipOffset = Vector2.zero;
		}

		SetChallengeNum();
		SetBadgeGold();
		// Red points are set here, before the lock pass below, so a locked flag's red point ends
		// up hidden even if CheckRedPoints turned it on.
		CheckRedPoints();

        string buttonUp = "heromain_yy__20001b";
        string buttonDn = "heromain_yy__20000";

        // The player's progress ectype is the first entry of the current map whose m_index matches
        // the saved index, or the first entry when the index is 0; it stays -1 if the map has no
        // entry.
        int eMapID = -1;
        if (m_CheckData.ContainsKey((int)UnitySystemConf.SystemData.m_ucNowEliteMapID))
        {
            foreach (var item in m_CheckData[(int)UnitySystemConf.SystemData.m_ucNowEliteMapID])
            {
                if (item.m_index == UnitySystemConf.SystemData.m_ucNowEliteEctypeIndex || UnitySystemConf.SystemData.m_ucNowEliteEctypeIndex == 0)
                {
                    eMapID = item.m_EctypeID;
                    break;
                }
            }
        }

        foreach (var btn in m_ButtonDic)
        {
            List<CData_EctypeCfg_Element> challenge = m_HardChallengeData[btn.Value.m_EctypeGID];
            bool isEctypeOpen = true;
            // A group is locked when any of its stages needs an achieved ectype ID above eMapID;
            // with eMapID 1005, a stage needing 1008 locks the whole flag.
            foreach (var ctype in challenge)
            {
                CData_EctypeStoryCfg_Element ectypeIni = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(ctype.m_EctypeID);
                if (ectypeIni.m_AchieveEctype > eMapID)
                {
                    isEctypeOpen = false;
                    break;
                }
            }

            UIButton button = btn.Key.GetComponent<UIButton>();
            if (button != null)
            {
                // Locked flags show buttonUp in every state and lose their red point; open flags
                // show buttonDn except while pressed.
                if (isEctypeOpen == false)
                {
                    button.normalSprite = buttonUp;
                    button.disabledSprite = buttonUp;
                    button.hoverSprite = buttonUp;
                    button.pressedSprite = buttonUp;

                    GameObject RedPoint = btn.Key.transform.FindChild("Sprite_FlagRedPoint").gameObject;
                    if (RedPoint != null)
                    {
                        RedPoint.SetActive(false);
                    }
                }
                else
                {
                    button.normalSprite = buttonDn;
                    button.disabledSprite = buttonDn;
                    button.hoverSprite = buttonDn;
                    button.pressedSprite = buttonUp;
                }
            }
        }

		// The remembered flag number is stored per player name; it defaults to 1, and 1 is written
		// on the first visit.
		int tButton = 1;
		string playerPre = "HardChallengeButton-" + UnitySystemConf.SystemData.m_strName;
		if (PlayerPrefs.HasKey(playerPre))
		{
            tButton = PlayerPrefs.GetInt(playerPre);
		}
		else
		{
			PlayerPrefs.SetInt(playerPre, tButton);
		}
		foreach (var item in m_ButtonDic)
		{
			if (item.Value.m_Num == tButton)
			{
				// If the remembered chapter is locked, ClickButton shows the lock tip and returns,
				// so m_curBtn stays null and SetButtonMiddle and ChangeMode are skipped.
				ClickButton(item.Key);
				if (m_curBtn != null)
				{
                    SetButtonMiddle();
				}

				//十分特殊
				m_Sprite_MapChangeCurtain.SetActive(false);
				if (m_curBtn != null)
				{
					ChangeMode();
				}
			}
		}

		// The resource bar switches to the badge coin while this panel is open; Close sets it back
		// to CT_NULL.
		CResourceBar resource = Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR);
		resource.ShowSpecialCoin(CResourceBar.CoinType.CT_Badge);
	}

	public void SetChallengeNum()
	{
		// A remaining count of zero or less is wrapped in an NGUI red colour tag; with 6 used,
		// "-1" is shown in red.
		int num = m_AllChallengeNum - SystemGlobal.m_activity.m_ucBuyResEctypeCount;
		string text = num.ToString();
		if (num <= 0)
		{
			m_Label_TimeLeftNum.text = "[ff0000]" + text + "[-]";
		}
		else
		{
			m_Label_TimeLeftNum.text = text;
		}
	}

	public void SetBadgeGold()
	{
		if (m_HardChallengeScript == null)
		{
			return;
		}
		// The medal value goes through decimal so "n0" adds group separators, e.g. 1234567 becomes
		// "1,234,567" under a comma-grouping culture.
		m_HardChallengeScript.m_Label_BadgeCoinNum.text = decimal.Parse(UnitySystemConf.SystemData.m_uiMedalGold.ToString()).ToString("n0");

		// If the label has a scale tween, it is played forward to draw attention to the new value.
		TweenScale tween = m_HardChallengeScript.m_Label_BadgeCoinNum.GetComponent<TweenScale>();
		if (tween != null)
		{
            tween.GetComponent<TweenScale>().PlayForward();
		}
	}

	public void CheckRedPoints()
	{
		foreach (var item in m_ButtonDic)
		{
			GameObject flag = item.Key;

			// Finish is true when at least one shown stage with a HardChallengeCfg entry is
			// unfinished; that lights the red point, otherwise the finish-all label shows.
			bool Finish = false;
			List<CData_EctypeCfg_Element> model = m_HardChallengeData[m_ButtonDic[flag].m_EctypeGID];
			for (int i = 0; i < m_ModelPos.Count; i++)
			{
				if (i < model.Count)
				{
					CData_HardChallengeCfg_Element modelCfg = CData_HardChallengeCfg.GetInstance().GetValue_ByEctypeID(model[i].m_EctypeID);
					if (modelCfg != null)
					{
						bool finish = Mgr.Prop.WorldMap.GetEliteAchFinish(modelCfg.m_EctypeID);
						if (!finish)
						{
							Finish = true;
							break;
						}
					}
				}
			}

			GameObject redPoint = flag.transform.FindChild("Sprite_FlagRedPoint").gameObject;
			GameObject finishAll = flag.transform.FindChild("Label_FinishAll").gameObject;
			if (redPoint != null && finishAll != null)
			{
				redPoint.SetActive(Finish);
				finishAll.SetActive(!Finish);
			}
		}
	}

	public void ClickButton(GameObject obj)
	{
		//重复点击...
		if (m_curBtn == obj)
		{
			return;
		}

		// Objects not registered as flags, or whose group has no data, are ignored.
		if (m_ButtonDic.ContainsKey(obj) && m_HardChallengeData.ContainsKey(m_ButtonDic[obj].m_EctypeGID))
		{
			// Same progress lookup as in OpenPanel.
			int eMapID = -1;
			if (m_CheckData.ContainsKey((int)UnitySystemConf.SystemData.m_ucNowEliteMapID))
			{
				foreach (var item in m_CheckData[(int)UnitySystemConf.SystemData.m_ucNowEliteMapID])
				{
					if (item.m_index == UnitySystemConf.SystemData.m_ucNowEliteEctypeIndex || UnitySystemConf.SystemData.m_ucNowEliteEctypeIndex == 0)
					{
						eMapID = item.m_EctypeID;
						break;
					}
					continue;
				}
			}
			
			List<CData_EctypeCfg_Element> challenge =m_HardChallengeData[m_ButtonDic[obj].m_EctypeGID];
			foreach (var ctype in challenge)
			{
                CData_EctypeStoryCfg_Element ectypeIni = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(ctype.m_EctypeID);
				// The first stage that needs a later ectype shows tip 10086 with that ectype's
				// world-group name and returns, leaving the selection, curtain and saved
				// preference unchanged.
				if (ectypeIni.m_AchieveEctype > eMapID)
				{
                    CData_EctypeCfg_Element achieveEctype = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(ectypeIni.m_AchieveEctype);
                    CData_EctypeWorldCfg_Element ewcfg = CData_EctypeWorldCfg.GetInstance().GetValue_ByID(achieveEctype.m_EctypeWorldCfgID);
					MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10086, new object[] { ewcfg.m_EctypeGName });
					return;
				}
				continue;
			}

			// Every flag's highlight is cleared before the clicked one is lit, so exactly one flag
			// shows as selected.
			foreach (var item in m_ButtonDic)
			{
				GameObject on = item.Key.transform.FindChild("Sprite_FlagOn").gameObject;
				if (on != null)
				{
					on.SetActive(false);
				}
			}

			GameObject flagOn = obj.transform.FindChild("Sprite_FlagOn").gameObject;
			if (flagOn != null)
			{
				flagOn.SetActive(true);
			}
			// m_curBtn is set before the fade starts, so the ChangeMode callback builds models for
			// the new group.
			m_curBtn = obj;

			m_Sprite_MapChangeCurtain.SetActive(true);

			TweenAlpha[] tAlpha = m_Sprite_MapChangeCurtain.GetComponents<TweenAlpha>();
			for (int i = 0; i < tAlpha.Length; i++)
			{
				tAlpha[i].ResetToBeginning();
				tAlpha[i].PlayForward();
			}

			// ChangeMode is attached to the tween with the smaller delay, or the first one on a
			// tie; with fewer than two tweens no callback is set.
			if (tAlpha.Length >= 2)
			{
				if (tAlpha[0].delay > tAlpha[1].delay)
				{
					tAlpha[1].SetOnFinished(ChangeMode);
				}
				else
				{
					tAlpha[0].SetOnFinished(ChangeMode);
				}
			}

			// The choice is saved so OpenPanel can restore it on the next visit.
			string playerPre = "HardChallengeButton-" + UnitySystemConf.SystemData.m_strName;
			PlayerPrefs.SetInt(playerPre, m_ButtonDic[obj].m_Num);
		}
	}

	public void ChangeMode ( )
	{
		// Old models are removed first; otherwise the Add calls below would hit keys that are
		// already present.
		OnRemoveAllModel();

		List<CData_EctypeCfg_Element> model = m_HardChallengeData[m_ButtonDic[m_curBtn].m_EctypeGID];

		for (int i = 0; i < m_ModelPos.Count; i++)
		{
			// Every slot is hidden first, so a group with 3 stages leaves slots 4 and 5 hidden.
			m_ModelPos[i].m_PosObj.SetActive(false);
			if (i < model.Count)
			{
				CData_HardChallengeCfg_Element modelCfg = CData_HardChallengeCfg.GetInstance().GetValue_ByEctypeID(model[i].m_EctypeID);
				if (modelCfg != null)
				{
					string aniT = string.Empty;
					bool finish = Mgr.Prop.WorldMap.GetEliteAchFinish(modelCfg.m_EctypeID);
					// Cleared stages play their pass animation and show the win group; others play
					// the not-passed animation.
					if (finish)
					{
						aniT = modelCfg.m_PassState;
					}
					else
					{
						aniT = modelCfg.m_NoPassState;
					}
					m_ModelPos[i].m_GameObject_WinGroup.SetActive(finish);
					m_ModelPos[i].m_PosObj.SetActive(true);
					UIWidget ModelPosWidget = m_ModelPos[i].m_PosObj.GetComponent<UIWidget>();

					Vector3 pos = new Vector3(0, 0, 0);
					// The config size is scaled by 320 on each axis, so a size of 0.5 gives 160;
					// m_Forward supplies the three Euler angles.
					Vector3 scale = new Vector3(modelCfg.m_Size, modelCfg.m_Size, modelCfg.m_Size) * 320.0f;
					Vector3 rot = new Vector3(modelCfg.m_Forward[0], modelCfg.m_Forward[1], modelCfg.m_Forward[2]);
					// The model loads asynchronously, so the slot can be visible and named before
					// its model appears.
					m_ModelBtn.Add(new HC_Model(m_ModelPos[i], ModelPosWidget, finish, pos, scale, rot, modelCfg.m_Model, aniT), modelCfg.m_EctypeID);

					m_PosToID.Add(m_ModelPos[i].m_PosObj, model[i].m_EctypeID);

					m_ModelPos[i].m_Name.text = model[i].m_EctypName;

				}
			}
		}
	}

	public void ClickModel(GameObject obj)
	{
		// Once the used count reaches the cap, tip 10081 is shown and no frame opens.
		if (SystemGlobal.m_activity.m_ucBuyResEctypeCount >= m_AllChallengeNum)
		{
			MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10081, null);
			return;
		}
		// Only slots that currently show a stage are in m_PosToID; clicks on other slots do
		// nothing.
		if (m_PosToID.ContainsKey(obj))
		{
			int tEctypeID = m_PosToID[obj];
			Mgr.UI.Active( FrameID.FRAME_ECTYPEELITEACHIEVE , tEctypeID , true, eUIPrioType.Prio_Default);
			return;
		}
	}

	public void Close(GameObject obj)
	{
		// DeActive removes the models before control returns to the previous linked panel.
		DeActive();
		 Mgr.UI.ShowLastLinkAndClosePanel(frameID, string.Empty);

        CResourceBar resource = Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR);
        resource.ShowSpecialCoin(CResourceBar.CoinType.CT_NULL);

		WarEnter LWarEnter = Mgr.UI.GetFrame(FrameID.FRAME_WARENTER) as WarEnter;
		if (LWarEnter != null && LWarEnter.Actived)
		{
			return;
		}

	}

    public void ClickRight(GameObject obj)
    {
		// The flag after the current one in key order is clicked; if the current flag is last,
		// nothing is clicked and the view is only re-centred.
		bool record = false;
		foreach (var item in m_ButtonDic.Keys)
		{
			if (record == true)
			{
				ClickButton(item);
				break;
			}
			if (item == m_curBtn)
			{
				record = true;
			}
		}

        SetButtonMiddle();
    }

    public void ClickLeft(GameObject obj)
    {
		// last ends as the key just before the current flag; when the current flag is first it
		// stays null and no click happens.
		GameObject last = null;
		foreach (var item in m_ButtonDic.Keys)
		{
			if (item == m_curBtn)
			{
				break;				
			}
			last = item;
		}

		if (last != null)
		{
			ClickButton(last);
		}
        SetButtonMiddle();
    }

    public void SetButtonMiddle()
    {
        int flagGap = 186;
        CData_ParameterConfig_Element value = CData_ParameterConfig.GetInstance().GetValue_ByIndex("ChallengeFlagGap");
        if (!value.GetError())
        {
            flagGap = int.Parse(value.m_Value);
        }

        int middleOff = 580;
        value = CData_ParameterConfig.GetInstance().GetValue_ByIndex("ChallengeFlagOffsetRadio");
        if (!value.GetError())
        {
            middleOff = int.Parse(value.m_Value);
        }

        // finalClipRegion.z is the clip width, used as the visible span of the flag strip.
        UIPanel flagScroll = m_HardChallengeScript.m_SelAreaPanel.GetComponent<UIPanel>();
        if (flagScroll != null)
        {
            int num = m_ButtonDic[m_curBtn].m_Num;

            float threshold = flagScroll.finalClipRegion.z;
            // The target is gap × number − offset, clamped to [0, count × gap − width]; with gap
            // 186, offset 580 and flag 5, it is 350, which stays within range for 8 flags and a
            // width of 1000 (max 488).
            float pos = flagGap * num - middleOff;
            if (pos < 0)
            {
                pos = 0;
            }
            else if(pos > (m_ButtonDic.Count * flagGap - threshold))
            {
                pos = (m_ButtonDic.Count * flagGap - threshold);
            }
            // The panel moves by -pos while clipOffset moves by +pos, so the clip window slides
            // along the content to the same spot.
            flagScroll.transform.localPosition = new Vector3(-pos, 0,0);
            flagScroll.GetComponent<UIPanel>().clipOffset = new Vector2(pos, 0);
        }
    }

	public void ClickHardChallengeShop(GameObject obj)
	{
		// The shop source is set on the shop panel before the shop frame is activated.
		Mgr.UI.GetPanel<UIShop>(FrameID.FRAME_SHOP).m_curSelSource = UIShop.ShopSource.HardChallengeShop;
		Mgr.UI.Active(FrameID.FRAME_SHOP, null, true, eUIPrioType.Prio_Default);
		Mgr.UI.GetPanel<CShopMgr>(FrameID.FRAME_SHOPMGR).ShowRed(5, true);
	}
}




/// <summary>
/// Holds one stage model for a slot: it requests the prefab on construction, then parents, poses
/// and animates the instance when the load callback fires.
/// </summary>
class HC_Model
{
    UIHardChallengeMain.stModel m_tModelPos;
    bool m_bFinish = false;
    GameObject m_ModeObj;
    GameObject m_ParentObj;
    UIWidget m_BaseWidget;
    Vector3 m_Pos;
    Vector3 m_Scale;
    Vector3 m_Rot;
    string m_AniName;
    /// <summary>
    /// Set by DestroyModel so CreateModel discards a load that completes after the model was
    /// removed.
    /// </summary>
    bool m_bDestroy;

    public HC_Model(UIHardChallengeMain.stModel tPar, UIWidget tBaseUIWidget, bool tFinish, Vector3 tPos, Vector3 tScale, Vector3 tRot, string tModelName, string tAniName)
	{
        m_tModelPos = tPar;
        m_BaseWidget = tBaseUIWidget;
		m_bFinish = tFinish;
		m_ParentObj = tPar.m_PosObj;

		m_Pos = tPos;
		m_Scale = tScale;

		m_Rot = tRot;
		m_AniName = tAniName;
        m_bDestroy = false;

        Game.ResourceManager.Instance.AddTaskLoad(tModelName, CreateModel);
    }

	private void CreateModel(Object tObj)
	{        
		if(tObj == null || m_bDestroy)
		{
			return;
		}
		// Any earlier instance is destroyed immediately before a new one is made, so a slot never
		// keeps two copies.
		if(null != m_ModeObj)
		{
			Object.DestroyImmediate(m_ModeObj);
		}
		m_ModeObj = Object.Instantiate(tObj) as GameObject;
		int target = LayerMask.NameToLayer("GameUI");
		ComFunc.ChangeLayer(m_ModeObj, false, target);
		m_ModeObj.transform.parent = m_ParentObj.transform;
		m_ModeObj.transform.localPosition = m_Pos;
		m_ModeObj.transform.localScale = m_Scale;
		m_ModeObj.transform.localEulerAngles = m_Rot;

		// 播放Idle动画
		if(m_ModeObj.animation && m_ModeObj.animation[m_AniName])
		{
			m_ModeObj.animation.wrapMode = WrapMode.Loop;
			m_ModeObj.animation.Play(m_AniName, PlayMode.StopSameLayer);
		}

		// 特效显示 表示可挑战
		m_tModelPos.m_EffectObject.SetEffectShow(!m_bFinish);

		ChangeRenderQueue.SetGoBeforeTarget(m_ModeObj, m_BaseWidget);
	}

	public void DestroyModel()
	{
		if(m_ModeObj != null)
		{
			// The instance is detached first because Object.Destroy runs at the end of the frame,
			// and this removes it from the slot at once.
			m_ModeObj.transform.parent = null;
			Object.Destroy(m_ModeObj);
		}
		m_ModeObj = null;
		m_bDestroy = true;
	}
}

/// <summary>
/// Base-light effect for one slot, loaded asynchronously and parented under the slot.
/// </summary>
class HC_EffectObject
{
	public GameObject m_EffectObject;
	GameObject m_ParentObj;
	UIWidget m_BaseWidget;
	Vector3 m_Pos;
	Vector3 m_Scale;
	Vector3 m_Rot;
	/// <summary>
	/// Holds the last requested visibility so CreateModel can apply it after a late load; it starts
	/// false, so the effect stays hidden until SetEffectShow(true).
	/// </summary>
	bool m_bShow;

	public HC_EffectObject(GameObject tPar, UIWidget tBaseUIWidget, Vector3 tPos, Vector3 tScale, Vector3 tRot, string tModelName)
	{
		m_ParentObj = tPar;
		m_BaseWidget = tBaseUIWidget;
        m_Pos = tPos;
        m_Scale = tScale;
        m_Rot = tRot;
		Game.ResourceManager.Instance.AddTaskLoad(tModelName, CreateModel);	
	}

	private void CreateModel(Object tObj)
	{
		if (tObj == null)
		{
			return;
		}
		m_EffectObject = Object.Instantiate(tObj) as GameObject;
		int target = LayerMask.NameToLayer("GameUI");
		ComFunc.ChangeLayer(m_EffectObject, false, target);
		m_EffectObject.transform.parent = m_ParentObj.transform;
		m_EffectObject.transform.localPosition = m_Pos;
		m_EffectObject.transform.localScale = m_Scale;
		m_EffectObject.transform.localEulerAngles = m_Rot;
		ChangeRenderQueue.SetGoBeforeTarget(m_EffectObject, m_BaseWidget);	
		m_EffectObject.SetActive(m_bShow);
	}

	public void SetEffectShow(bool bShow)
	{
		m_bShow = bShow;
		if (m_EffectObject != null)
		{
			m_EffectObject.SetActive(m_bShow);
		}
	}
	
	public void DestroyModel()
	{
		Object.Destroy(m_EffectObject);
	}
}

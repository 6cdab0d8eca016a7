/*
 * Drives a hero equipment panel with five slots, whose view is placed inside the hero detail
 * panel's view. Active stores the hero id, ActiveComplete calls Init, Creat binds widgets and
 * click handlers once, and Show rebuilds every slot from SystemData hero info and config tables.
 * The hero's worn equipment is a bitmask, where bit i means slot i is worn. Show also fills the
 * per-slot arrays equipHaveType and canWear, plus curEquipNum and _comMoney. The stage-up button
 * and the one-key equip handler read these later. Effects load asynchronously through
 * ResourceManager callbacks.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using Game;

class UIHeroEquips : UIBasePanel
{
	/// <summary>
	/// Singleton reference assigned by the constructor, so the most recently constructed panel is
	/// the one Instance() returns.
	/// </summary>
	private static UIHeroEquips _Script = null;
	public UI_HeroEquipsUI m_UIInfo;
	public GameObject m_UIView;
	public UIHeroEquipsEffect m_UIHeroEquipsEffect;
	public GameObject[] m_Buttons;
	public UILabel[] m_intensifyLvs;
	public UISprite[] m_equipNotHaveIcons;
	public UISprite[] m_equipIntensifyLV;
	public UISprite[] m_equipIntensifyLVBG;
	public UISlider[] m_UISliderEquipIntensify;
	public UISprite[] m_equipState;
	public UILabel[] m_equipStateText;
	public UISprite[] m_equipType;
	public UILabel[] m_needLv;
	public UISprite[] m_equipIcons;
	public UISprite[] m_equipFrames;
	public CData_Item_Element[] m_heroEquips = new CData_Item_Element[5]; 
	public GameObject[] m_ButtonsIntensify;
	
	public GameAllEx m_GameAllEx;
	public UIMainCity m_UIMainCity;
	public int m_HeroId;						//主界面当前英雄ID
	/// <summary>
	/// Divisor for the intensify slider in RefreshIntensify; a level of 30 gives 30/60 = 0.5.
	/// </summary>
	private int m_IntensifyMaxValue = 60;
	private CData_Skill_Element temp_info;
	public GameObject m_Effect_WearEquip;
	public GameObject m_effect_canUp;
	/// <summary>
	/// Working copy of the hero's worn bitmask that Show shifts right once per slot, so after the
	/// loop it no longer holds the full mask.
	/// </summary>
	private int m_equips;
	/// <summary>
	/// Per-slot state set in Show: 1 in bag and level met, 2 in bag but level too low, 3
	/// composable, 4 worn, 5 not held but has a compose entry, 6 neither.
	/// </summary>
	public int[] equipHaveType = new int[5];
	public CData_HeroEquip_Element m_HeroEquipCSV;
	public int m_heroStage;
    	/// <summary>
    	/// Count of worn slots from the last Show; ShowCanUpEffect offers the stage-up only when it
    	/// equals 5.
    	/// </summary>
    	private int curEquipNum;
    	/// <summary>
    	/// True only for slots that are in the bag or composable and whose level requirement the
    	/// hero meets; allocated in Initialization.
    	/// </summary>
    	public bool[] canWear;
	/// <summary>
	/// Sentinel read by OpenKeyEquipInfo: int.MaxValue means no composable slot was priced yet,
	/// int.MinValue means something is ready now or is affordable, and any other value is an
	/// unaffordable compose cost.
	/// </summary>
	private int _comMoney;
	
	public UIHeroEquips(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
    : base(id, resName, impower)
    {
		_Script = this;
		bHistory = false;
    }
    
	public override void Active(System.Object arg)
	{
    	// The argument must be a boxed int hero id, or the cast throws; it is stored before
    	// base.Active because ActiveComplete reads it.
    	m_HeroId = (int)arg;
    	base.Active(arg);
	}
    
	protected override void ActiveComplete()
	{
    	base.ActiveComplete();
    	// Clears the sweep panel's needed-item info; ShowEquip sets it again when a slot is
    	// clicked.
    	Mgr.UI.GetPanel<SweepInfo>(FrameID.FRAME_ECTYPESWEEPINFO).ClearNeedItemInfo();
    	Init(m_HeroId);
	}
    
    public static UIHeroEquips Instance()
    {
    	if (_Script == null)
		{
	         _Script = new UIHeroEquips(FrameID.FRAME_HEROEQUIPS, Enum_PrefabName.UI_CityMain, eUIPrioType.Prio_Default);
		}
		
		return _Script;
    }
	
    public void Init(int heroId)
    {              	
    	// Creat does its work only on the first call, while Show rebuilds the slots every time.
    	Creat();
      	Show(heroId);
    }

	private bool bInitScreenAdapt = false;
	private Vector3 m_Label_TitleVec3;
	private Vector3 m_UI_posVec3;
	/// <summary>
	/// Offsets the title by the vertical adapt delta and the main block by the horizontal delta; it
	/// does nothing when camera FOV adaptation is used without full screen.
	/// </summary>
	public override void SetScreenAdapt()
	{
		if (m_UIInfo == null)
		{
			return;
		}

		ScreenAdapt screenAdapt = GUIRoot.Instance.GetScreenAdapt();
		if (!screenAdapt.m_bUseFullScreen && screenAdapt.m_bUseCameraFov)
		{
			return;
		}

		// Base positions are cached only once, so repeated calls apply the delta to the originals
		// and offsets never accumulate.
		if(!bInitScreenAdapt)
		{
			bInitScreenAdapt = true;
			m_Label_TitleVec3 = m_UIInfo.m_Label_Title.transform.localPosition;
			m_UI_posVec3 = m_UIInfo.m_UI_pos.transform.localPosition;
		}

		float x, y, z;
		x = m_Label_TitleVec3.x;
		y = m_Label_TitleVec3.y + screenAdapt.m_fAdaptDeltaY;
		z = m_Label_TitleVec3.z;
		m_UIInfo.m_Label_Title.transform.localPosition = new Vector3(x, y, z);

		x = m_UI_posVec3.x + screenAdapt.m_fAdaptDeltaX;
		y = m_UI_posVec3.y;
		z = m_UI_posVec3.z;
		m_UIInfo.m_UI_pos.transform.localPosition = new Vector3(x, y, z);
	}
    
    public void Creat()
	{
      	// m_UIView stays null until the first Creat, so the setup below runs once per view.
      	if (!m_UIView)
      	{
        	this.m_UIView = FrameObj;
	        // 将本界面丢到指定界面
	        m_UIView.transform.parent =	Mgr.UI.GetPanel<UIHeroDetailInfo>(FrameID.FRAME_HERODETAILINFO).m_UIView.transform;
	        Initialization();
	        UIHeroDetailInfo heroDetailInfo = Mgr.UI.GetPanel<UIHeroDetailInfo>(FrameID.FRAME_HERODETAILINFO);
	        // Registers this view as the detail panel's first info page.
	        heroDetailInfo.m_infoPage[0] = m_UIView;

			SetScreenAdapt();
	   }
    }
    
	public void ClosedView()
	{
		if(m_UIView)
      	{
        	DeActive();
      	}
	}
	
	//刷新界面
	public void RefreshShow()
	{
		Show(m_HeroId);
	}
	
	private void Show(int heroId)
	{
		m_HeroId = heroId;
		// Reset for each rebuild, so the cost reflects the current bag and money.
		_comMoney = int.MaxValue;
		m_equips = UnitySystemConf.SystemData.m_heroInfos[m_HeroId].m_heroEquips;
		m_heroStage = UnitySystemConf.SystemData.m_heroInfos[m_HeroId].m_heroStage;
		// Config row keyed by the hero's template id and stage; it supplies the five slot item ids
		// and the stage-up cost used in OpenEquipUpInfoView.
		m_HeroEquipCSV = CData_HeroEquip.GetInstance().GetValue_ByIDAndLevel(UnitySystemConf.SystemData.m_heroInfos[m_HeroId].m_heroID, m_heroStage);
		int[] equipIds = { m_HeroEquipCSV.m_EquipID1, m_HeroEquipCSV.m_EquipID2, m_HeroEquipCSV.m_EquipID3, m_HeroEquipCSV.m_EquipID4, m_HeroEquipCSV.m_EquipID5 };
        curEquipNum = 0;
		for (int i = 0; i < m_intensifyLvs.Length; i++)
		{
			// Only the last two decimal digits are kept, e.g. a stored 1234 gives 34.
			int m_curIntensifyLv =  UnitySystemConf.SystemData.m_heroInfos[m_HeroId].m_heroEquipIntensify[i] % 100;
			m_intensifyLvs[i].text = m_curIntensifyLv.ToString() + "/60";
			//如果等级为30，图片是满的设置
			if(m_curIntensifyLv == 30)
			{
				m_equipIntensifyLV[i].spriteName = "heromain0016";
			}
			else
			{
				// Sprite suffix steps every 5 levels, e.g. level 12 gives 12/5+1 = 3, making
				// "heromain0013"; level 30 is special-cased above.
				m_equipIntensifyLV[i].spriteName = "heromain001" + (m_curIntensifyLv / 5 + 1);
			}
			
			//无法强化时禁用按钮
			if(m_curIntensifyLv != 0)
			{
				m_equipIntensifyLV[i].enabled = true;
				m_ButtonsIntensify[i].GetComponent<UIButton>().isEnabled = true;
			}
			else
			{
				CData_EquipIntensify_Element temp_intensifyData = CData_EquipIntensify.GetInstance().GetValue_ByTypeAndIntenLv(i + 1 , 0);
				if(m_heroStage >= temp_intensifyData.m_Needstage && UnitySystemConf.SystemData.m_heroInfos[m_HeroId].m_heroLevel >= temp_intensifyData.m_Needlv)
				{
					m_equipIntensifyLV[i].enabled = true;
					m_ButtonsIntensify[i].GetComponent<UIButton>().isEnabled = true;
				}
				else
				{
					m_equipIntensifyLV[i].enabled = false;
					m_ButtonsIntensify[i].GetComponent<UIButton>().isEnabled = false;
				}
			}
			m_heroEquips[i] = CData_Item.GetInstance().GetValue_ByItemID(equipIds[i]);
			// The need-level label is hidden by default and shown again only in the level-too-low
			// branches.
			if(m_needLv[i].gameObject.activeSelf)
			{
				m_needLv[i].gameObject.SetActive(false);
			}
			string icon=m_heroEquips[i].m_Icon;
			// The atlas is swapped only when known; otherwise the sprites keep their previous
			// atlas.
			if (Mgr.UI.CommAtlas.m_IconAtlas.ContainsKey(m_heroEquips[i].m_atlas))
			{
				UIAtlas atlas = Mgr.UI.CommAtlas.m_IconAtlas[m_heroEquips[i].m_atlas];
				m_equipIcons[i].atlas = atlas;
				m_equipNotHaveIcons[i].atlas = atlas;
			}
			m_equipIcons[i].spriteName = icon;
			m_equipNotHaveIcons[i].spriteName = icon;
			m_equipNotHaveIcons[i].color = Color.black;
			m_equipFrames[i].color = Color.black;
			m_equipFrames[i].spriteName = "iconquality_" + m_heroEquips[i].m_Quality;
			string state = string.Empty;
			// The low bit of the remaining mask decides the slot, e.g. a mask of 5 (binary 101)
			// marks slots 0 and 2 as worn.
			if (m_equips % 2 != 1)
			{
				m_equipState[i].enabled = true;
                TweenScale m_TweenLevelUp = m_equipState[i].GetComponent<TweenScale>();
                if (UnitySystemConf.SystemData.m_BagData.ContainsKey(m_heroEquips[i].m_ItemID))
				{
						
                    if (UnitySystemConf.SystemData.m_heroInfos[m_HeroId].m_heroLevel >= m_heroEquips[i].m_ItemLevel)
					{
						equipHaveType[i] = 1;
						m_equipState[i].spriteName = "heromain0021";
						state = "InterTextCanEquip";
                        m_TweenLevelUp.enabled = true;
                        canWear[i] = true;
						// A slot that can be equipped now lets the one-key handler skip its money
						// check.
						_comMoney = int.MinValue;
					}
					else
					{
						equipHaveType[i] = 2;
						m_equipState[i].spriteName = "heromain0023";
						m_needLv[i].text = m_heroEquips[i].m_ItemLevel.ToString();
						if(!m_needLv[i].gameObject.activeSelf)
						{
							m_needLv[i].gameObject.SetActive(true);
						}
                        m_TweenLevelUp.enabled = false;
                        canWear[i] = false;
					}
				}
				else if (UIItemCompound.ShowCanCompose(m_heroEquips[i].m_ItemID,UnitySystemConf.SystemData.m_BagData))
				{
					if(UnitySystemConf.SystemData.m_heroInfos[m_HeroId].m_heroLevel >= m_heroEquips[i].m_ItemLevel)
					{
						m_equipState[i].spriteName = "heromain0022";
						state = "InterTextCanCompose";
                        m_TweenLevelUp.enabled = true;
                        canWear[i] = true;
					}
					else
					{
						m_equipState[i].spriteName = "heromain0023";
						m_needLv[i].text = m_heroEquips[i].m_ItemLevel.ToString();
						if(!m_needLv[i].gameObject.activeSelf)
						{
							m_needLv[i].gameObject.SetActive(true);
						}
                        m_TweenLevelUp.enabled = false;
                        canWear[i] = false;
					}
					// Composable slots get state 3 whether or not the level requirement is met.
					equipHaveType[i] = 3;
					// Only the first composable slot in loop order is priced against the amount
					// from GetMoneyNumById(51).
					if (_comMoney == int.MaxValue)
					{
						int _money = StaticMethod.GoldByCompound(m_heroEquips[i].m_ItemID);
						if (StaticMethod.GetMoneyNumById(51) >= _money)
						{
							_comMoney = int.MinValue;
						}
						else
						{
							_comMoney = _money;
						}
					}
				}
				else
				{
					// Holds the state sprite name, which stays empty when the hero's level is
					// below the item level.
					string http = string.Empty;
					if (UnitySystemConf.SystemData.m_heroInfos[m_HeroId].m_heroLevel >= m_heroEquips[i].m_ItemLevel)
					{
							http = "heromain0020";
							state = "InterTextCanGet";
					}
					m_equipState[i].spriteName = http;
					m_equipNotHaveIcons[i].color = Color.black;
					m_equipFrames[i].spriteName = "iconquality_" + m_heroEquips[i].m_Quality;
					m_equipFrames[i].color = Color.black;
                    m_TweenLevelUp.enabled = false;

                    // The compose table entry separates state 5 from state 6.
                    CData_Compose_Element m_compose = CData_Compose.GetInstance().GetValue_ByID(m_heroEquips[i].m_ItemID);
		            if (m_compose.GetError() == false)
                    {
                        equipHaveType[i] = 5;
                    }
                    else
                    {
                        equipHaveType[i] = 6;
                    }
                    canWear[i] = false;
				}
				// Unworn slots show the black silhouette icon and hide the real icon.
				m_equipNotHaveIcons[i].enabled = true;
				m_equipIcons[i].enabled = false;
			}
			else
			{
				// Worn slot: this resets the icon's scale, color and position, which
				// WearEquipEffect may have changed.
				m_equipState[i].enabled = false;
				m_needLv[i].text = string.Empty;
				m_equipNotHaveIcons[i].enabled = false;
				m_equipFrames[i].color = Color.white;
				m_equipIcons[i].enabled = true;
				m_equipIcons[i].transform.localScale = new Vector3(1f,1f,1f);
				m_equipIcons[i].color = new Color(1f,1f,1f,1f);
				m_equipIcons[i].transform.localPosition = new Vector3(0f,0f,0f);
				canWear[i] = false;
				equipHaveType[i] = 4;
                curEquipNum++;
			}
			// The label shows the attribute-name entry for the state key picked above; worn and
			// level-too-low slots keep the initial key.
			CData_AttributeName_Element m_attributeName = CData_AttributeName.GetInstance().GetValue_ByIndex(state);
			m_equipStateText[i].text = m_attributeName.m_Name;
			// Shifts the next slot's bit into the low position.
			m_equips /= 2;
			// RefreshIntensify rewrites the label and level sprite from the unreduced stored
			// value, so its output is what remains displayed.
			RefreshIntensify(i);
		}

        //显示可进阶特效
        ShowCanUpEffect();

		UIHeroEquipIntensifyInfo.Instance().ClosedView();

		Mgr.UI.Active(FrameID.FRAME_HEROATTRIBUTE, m_HeroId);

		//判断是否有一键装备按钮
		bool is_showOneKey = false;
		bool isVipOneKey = false;
		bool isLevelOneKey = false;
		// The one-key button shows when either the VIP or the level threshold is met; a missing
		// config row counts as not met, and a non-numeric value makes int.Parse throw.
		CData_ParameterConfig_Element temp1 = CData_ParameterConfig.GetInstance().GetValue_ByIndex("OneKeyEquipNeedVIP");
		CData_ParameterConfig_Element temp2 = CData_ParameterConfig.GetInstance().GetValue_ByIndex("OneKeyEquipNeedLv");
		if (!temp1.GetError())
		{
			isVipOneKey = UnitySystemConf.SystemData.m_ucVipLv >= int.Parse(temp1.m_Value);
		}
		if (!temp2.GetError())
		{							
			isLevelOneKey = UnitySystemConf.SystemData.m_ucLevel >= int.Parse(temp2.m_Value);
		}
		is_showOneKey = isVipOneKey || isLevelOneKey;
		// SetActive is called only when the visibility actually changes.
		if(m_UIInfo.m_ButtonOnebuttonEquip.activeSelf != is_showOneKey)
		{
			m_UIInfo.m_ButtonOnebuttonEquip.SetActive(is_showOneKey);
		}
   }

	//显示可进阶特效
	private void ShowCanUpEffect()
	{
		int maxStage = 0;
		CData_ParameterConfig_Element maxStageCfg = CData_ParameterConfig.GetInstance().GetValue_ByIndex("MaxStageLevel");
		// If parsing fails, maxStage stays 0, so no non-negative stage passes the check below.
		int.TryParse(maxStageCfg.m_Value, out maxStage);
		
        // With all five slots worn and the stage below the configured maximum, the stage-up button
        // shows and its effect loads asynchronously.
        if (curEquipNum == 5 && m_heroStage < maxStage)
        {
            if (!m_UIInfo.m_Button7up.activeSelf)
            {
                m_UIInfo.m_Button7up.SetActive(true);
            }
            Game.ResourceManager.Instance.AddTaskLoad(_CanUpEffectName, CreateCanUpEffect); 
        }
        else
        {
            if (m_UIInfo.m_Button7up.activeSelf)
            {
                m_UIInfo.m_Button7up.SetActive(false);
            }
            if (m_effect_canUp != null)
            {
                m_effect_canUp.SetActive(false);
            }
        }
	}

	/// <summary>
	/// Slot index read later by the async wear-effect callback; a second wear before the load
	/// finishes makes the callback use the newer index.
	/// </summary>
	int _WearEquipEffectIndex = 0;
	string _WearEquipEffectName = "common_jm_zb";

	string _CanUpEffectName = "common_ui_button_starup";
	private void CreateCanUpEffect(UnityEngine.Object obj)
	{
	    if (obj == null)
	    {
	        return;
	    }

	    // The effect is instantiated once under the light sprite and drawn before it; later loads
	    // only re-enable it.
	    if (m_effect_canUp == null)
	    {
            m_effect_canUp = UnityEngine.Object.Instantiate(obj, m_UIInfo.m_Sprite_lightEffect1.transform.position, Quaternion.identity) as GameObject;
	        m_effect_canUp.transform.parent = m_UIInfo.m_Sprite_lightEffect1.transform;
	        ChangeRenderQueue.SetGoBeforeTarget(m_effect_canUp, m_UIInfo.m_Sprite_lightEffect1);
	    }
	    else
	    {
	        m_effect_canUp.SetActive(true);
	    }
	}

	//装备强化阶数刷新
	public void RefreshIntensify(int m_index)
	{
		// ToArray copies the stored levels; the slider value is level / 60, e.g. 45 gives 0.75.
		int[] m_curIntensifyLvs = UnitySystemConf.SystemData.m_heroInfos[m_HeroId].m_heroEquipIntensify.ToArray();
		m_UISliderEquipIntensify[m_index].value = (float)m_curIntensifyLvs[m_index] / (float)m_IntensifyMaxValue;
		m_intensifyLvs[m_index].text = m_curIntensifyLvs[m_index].ToString() + "/60";
		m_equipIntensifyLV[m_index].spriteName = StaticMethod.GetIntensifyPicName(m_curIntensifyLvs[m_index]);
	}

    /// <summary>
    /// 显示装备信息
    /// </summary>
    /// <param name="属性对象通过NGUI事件获取"></param>
    private void ShowEquip(GameObject go)
    {
        // Finds which slot button was clicked; clicks from any other object return without action.
        int m_index = -1;
        for (int i = 0; i < m_Buttons.Length; i++)
        {
            if (m_Buttons[i] == go)
            {
                m_index = i;
            }
        }
        if (m_index == -1)
        {
            return;
        }
        UIItemInfo.ItemShowInfo info = new UIItemInfo.ItemShowInfo(); 
		info._openFrom = UIItemInfo.OpenFrom.equip;		
        info.itemId = m_heroEquips[m_index].m_ItemID;
        info.index = m_index;
        // Records the slot's item as needed with quantity 1, refreshes, then opens item info
        // marked as opened from equipment.
        Mgr.UI.GetPanel<SweepInfo>(FrameID.FRAME_ECTYPESWEEPINFO).SetNeedItem(m_heroEquips[m_index].m_ItemID, 1);
		RefreshShow();
        Mgr.UI.Active(FrameID.FRAME_ITEMINFO, info);
    }

    public void WearEquipEffects(int m_index)
    {
		// WearEquipEffect updates the clicked slot right away; RefreshShow then recomputes every
		// slot and curEquipNum from SystemData.
		WearEquipEffect(m_index);
		RefreshShow();
		UIHeroDetailInfo.GetInstance().RefreshRedEquip ();
    }

    /// <summary>
    /// Updates only the local slot state and visuals, without changing the hero's stored bitmask.
    /// </summary>
    public void WearEquipEffect(int m_index)
    {
        //可装备
        equipHaveType[m_index] = 4;
        curEquipNum++;

        _WearEquipEffectIndex = m_index;
        // The effect is loaded asynchronously; CreateWearEquipEffect places it using
        // _WearEquipEffectIndex.
        Game.ResourceManager.Instance.AddTaskLoad(_WearEquipEffectName, CreateWearEquipEffect);

        m_equipState[m_index].enabled = false;
        m_needLv[m_index].text = string.Empty;
        m_equipIcons[m_index].enabled = true;
        m_equipIcons[m_index].alpha = 1f;
        m_equipIcons[m_index].spriteName = m_heroEquips[m_index].m_Icon;
        // The icon starts at the effect's picscale and tweens back to unit scale over
        // scaleDuration.
        m_equipIcons[m_index].transform.localScale = m_UIHeroEquipsEffect.picscale;
        m_equipFrames[m_index].spriteName = "iconquality_" + m_heroEquips[m_index].m_Quality;
        TweenScale.Begin(m_equipIcons[m_index].gameObject, m_UIHeroEquipsEffect.scaleDuration, new Vector3(1f, 1f, 1f));
        m_UIHeroEquipsEffect.PlayNumberEffect(m_equipIcons[m_index].transform, m_index);
        UIHeroCard m_uiHeroCard = Mgr.UI.GetPanel<UIHeroCard>(FrameID.FRAME_HEROCARD);
        m_uiHeroCard.Refresh_WearEquip(m_HeroId, m_index);//穿上装备的时候显示一次。
        MusicPlayer.StartPlayMusic("Sounds/UI/zhuangbei", false, 1f, true);
    }

    private void CreateWearEquipEffect(UnityEngine.Object obj)
    {
        if (obj == null)
        {
            return;
        }

        if (m_equipIcons[_WearEquipEffectIndex] == null)
        {
            return;
        }

        m_Effect_WearEquip = UnityEngine.Object.Instantiate(obj, m_equipIcons[_WearEquipEffectIndex].transform.position, Quaternion.identity) as GameObject;
        m_Effect_WearEquip.transform.parent = m_UIView.transform;
        ChangeRenderQueue.SetGoBeforeTarget(m_Effect_WearEquip, m_equipIcons[_WearEquipEffectIndex]);

        // The instance destroys itself after 10 seconds, so repeated wears do not leave effects
        // behind.
        UnityEngine.Object.Destroy(m_Effect_WearEquip, 10f);
    }


    /// <summary>
    /// For each locked skill (value 0), looks up the born skill at index i+1 and unlocks it only
    /// when its needed equip level equals the hero's stage exactly; the born-skill array therefore
    /// needs at least Count+1 entries.
    /// </summary>
    public void UnlockSkill(int heroId)
    {
        List<int> m_heroSkills = UnitySystemConf.SystemData.m_heroInfos[heroId].m_heroSkills;
        int[] heroBornSkills = CData_Hero.GetInstance().GetValue_ByID(heroId).m_BornSkill;
        for (int i = 0; i < m_heroSkills.Count; i++)
        {
            int temp_bornID = heroBornSkills[i + 1];
            if (m_heroSkills[i] == 0)
            {
                temp_info = CData_Skill.GetInstance().GetValue_BySkillID(temp_bornID);
                if(temp_info.m_NeedEquipLv == UnitySystemConf.SystemData.m_heroInfos[heroId].m_heroStage)
                {
                    UnitySystemConf.SystemData.m_heroInfos[heroId].m_heroSkills[i] = 1;//解锁
                }
            }
        }
    }

    private void ShowAll(GameObject go)
    {
    }

    /// <summary>
    /// 开启装备提升阶数界面
    /// </summary>
    /// <param name="属性对象通过NGUI事件获取"></param>
    private void OpenEquipUpInfoView(GameObject go)
    {
        // The stage-up cost comes from the current stage config row; the request sends type 1 and
        // the hero template id as a byte, and the effect is hidden in both branches.
        int m_needGold = Instance().m_HeroEquipCSV.m_Money;
        if (UnitySystemConf.SystemData.m_uiGold >= m_needGold)
        {
            {
                Send_UpdateQuality sendQuality = new Send_UpdateQuality();
				sendQuality.m_ucType = (byte)1;
                sendQuality.m_ucHeroID = (byte)(UnitySystemConf.SystemData.m_heroInfos[m_HeroId].m_heroID);
                AppInvoker.CallServer((int)MessageKind.ID_C2S_UPDATEQUALITY, sendQuality);
            }
        }
        else
        {
			MessageTip.Instance().Creat (Enum_MessageTipType.ShowMsg_Enough_Money);
        }
        if (m_effect_canUp != null)
        {
            m_effect_canUp.SetActive(false);
        }
    }

    /// <summary>
    /// 一键装备
    /// </summary>
    /// <param name="属性对象通过NGUI事件获取"></param>
    private void OpenKeyEquipInfo(GameObject go)
    {
		// Blocks one-key equip only when _comMoney holds a real cost above the current amount,
		// opening the item-source panel for id 51 instead.
		if (_comMoney != int.MaxValue && 
				_comMoney != int.MinValue && 
				StaticMethod.GetMoneyNumById(51) < _comMoney)
		{
			Mgr.UI.Active (FrameID.FRAME_ITEMFROM, 51, true, eUIPrioType.Prio_Default);
			return;
		}
        Mgr.UI.Active(FrameID.FRAME_HEROEQUIPONEKEY, m_HeroId);
    }

    /// <summary>
    /// Handles the one-key equip reply: it closes that panel, reads its per-slot wear flags and
    /// adds bit i to the hero's mask for each flagged slot; a hero id of 0 skips the update.
    /// </summary>
    public void OneKeyEquip_ReceiveEvent(S2CMsgOneKeyEquip_Ret temp)
    {
        UIHeroEquipOneKey.Instance().ClosedView();
        UIHeroEquipOneKey m_uiViewOne = Mgr.UI.GetPanel<UIHeroEquipOneKey>(FrameID.FRAME_HEROEQUIPONEKEY);
        bool[] bWear = m_uiViewOne.bWear;
        if (temp.m_HeroID != 0)
        {
            for (int i = 0; i < bWear.Length; i++)
            {
                if (bWear[i])
                {
                    UnitySystemConf.SystemData.m_heroInfos[temp.m_HeroID].m_heroEquips +=  (1 << (i & 0x1f));
                }
            }
            m_UIHeroEquipsEffect.PlayWearEquipEffect();
            UIHeroDetailInfo.GetInstance().RefreshRedEquip();
        }
	}
	
	public void ShowIntensifyInfo(GameObject go)
	{
	
	}
	
    /// <summary>
    /// Gathers the five widgets of each kind into arrays in slot order, so index i in every array
    /// refers to the same slot, which Show relies on. It also wires click handlers and adds the
    /// effect helper component.
    /// </summary>
    private void Initialization()
    {
        m_UIInfo = m_UIView.GetComponent<UI_HeroEquipsUI>();
        m_UIHeroEquipsEffect = m_UIView.AddComponent<UIHeroEquipsEffect>();

		m_Buttons =	new GameObject[]{m_UIInfo.m_Button1, m_UIInfo.m_Button2, m_UIInfo.m_Button3, m_UIInfo.m_Button4, m_UIInfo.m_Button5};
		for(int i=0; i<m_Buttons.Length; i++)
		{
			UIEventListener.Get(m_Buttons[i]).onClick = ShowEquip;
		}
		
		m_intensifyLvs = new UILabel[]{m_UIInfo.m_Label_intensifyLv1,m_UIInfo.m_Label_intensifyLv2,m_UIInfo.m_Label_intensifyLv3,m_UIInfo.m_Label_intensifyLv4,m_UIInfo.m_Label_intensifyLv5};
		m_equipNotHaveIcons=new UISprite[]{m_UIInfo.m_IconNotHave1,m_UIInfo.m_IconNotHave2,m_UIInfo.m_IconNotHave3,m_UIInfo.m_IconNotHave4,m_UIInfo.m_IconNotHave5};
		m_equipIntensifyLV = new UISprite[] { m_UIInfo.m_Sprite_AddValueLvPic1, m_UIInfo.m_Sprite_AddValueLvPic2, m_UIInfo.m_Sprite_AddValueLvPic3, m_UIInfo.m_Sprite_AddValueLvPic4, m_UIInfo.m_Sprite_AddValueLvPic5 };
		m_equipIntensifyLVBG = new UISprite[] { m_UIInfo.m_Sprite_AddValueBG1, m_UIInfo.m_Sprite_AddValueBG2, m_UIInfo.m_Sprite_AddValueBG3, m_UIInfo.m_Sprite_AddValueBG4, m_UIInfo.m_Sprite_AddValueBG5 };
		m_equipState = new UISprite[] { m_UIInfo.m_Sprite_EquipState1, m_UIInfo.m_Sprite_EquipState2, m_UIInfo.m_Sprite_EquipState3, m_UIInfo.m_Sprite_EquipState4, m_UIInfo.m_Sprite_EquipState5 };
		m_equipStateText = new UILabel[] { m_UIInfo.m_Label_EquipState1, m_UIInfo.m_Label_EquipState2, m_UIInfo.m_Label_EquipState3, m_UIInfo.m_Label_EquipState4, m_UIInfo.m_Label_EquipState5 };
		m_equipType = new UISprite[] { m_UIInfo.m_Sprite_equipType1, m_UIInfo.m_Sprite_equipType2, m_UIInfo.m_Sprite_equipType3, m_UIInfo.m_Sprite_equipType4, m_UIInfo.m_Sprite_equipType5 };
		m_needLv = new UILabel[] { m_UIInfo.m_Label_needLV1,m_UIInfo.m_Label_needLV2,m_UIInfo.m_Label_needLV3,m_UIInfo.m_Label_needLV4,m_UIInfo.m_Label_needLV5};
		m_equipIcons = new UISprite[]{m_UIInfo.m_IconEquip1,m_UIInfo.m_IconEquip2,m_UIInfo.m_IconEquip3,m_UIInfo.m_IconEquip4,m_UIInfo.m_IconEquip5 };
		m_equipFrames = new UISprite[]{m_UIInfo.m_IconFrame1,m_UIInfo.m_IconFrame2,m_UIInfo.m_IconFrame3,m_UIInfo.m_IconFrame4,m_UIInfo.m_IconFrame5};

		m_UISliderEquipIntensify = new UISlider[]{m_UIInfo.m_ProgressBar_AddValueExp1,m_UIInfo.m_ProgressBar_AddValueExp2,m_UIInfo.m_ProgressBar_AddValueExp3,m_UIInfo.m_ProgressBar_AddValueExp4,m_UIInfo.m_ProgressBar_AddValueExp5 };
		m_ButtonsIntensify = new GameObject[]{m_UIInfo.m_Button_AddValue1,m_UIInfo.m_Button_AddValue2,
							m_UIInfo.m_Button_AddValue3,m_UIInfo.m_Button_AddValue4,m_UIInfo.m_Button_AddValue5};
		for(int i=0; i<m_ButtonsIntensify.Length; i++)
		{
			UIEventListener.Get(m_ButtonsIntensify[i]).onClick = ShowIntensifyInfo;
		}
		
        //一键装备按钮事件
        UIEventListener.Get(m_UIInfo.m_ButtonOnebuttonEquip).onClick = OpenKeyEquipInfo;
        //装备阶数提钮事件
        UIEventListener.Get(m_UIInfo.m_Button7up).onClick = OpenEquipUpInfoView;
        m_UIInfo.m_Sprite_TopStop.collider.enabled = false;
		
		// canWear is created here, so RefreshShow and Show need Creat to have run first.
		canWear = new bool[]{false, false, false, false, false};
		// FindGameObjectWithTag returns null when no object has the tag, so both tagged objects
		// must exist or GetComponent throws.
		m_GameAllEx = GameObject.FindGameObjectWithTag("GameAll").GetComponent<GameAllEx>();
		m_UIMainCity = GameObject.FindGameObjectWithTag("MainCityLogic").GetComponent<UIMainCity>();
    }
}

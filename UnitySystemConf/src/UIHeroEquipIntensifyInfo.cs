/*
 * Drives a panel for enhancing a hero's five equipment slots. It shows each slot's level, the
 * selected slot's bonuses at its current and next level, and the gold, item, stage and level
 * requirements, then asks the server to enhance that slot. Activation passes the hero ID.
 * ActiveComplete builds the view once (Creat, Initialization, SetScreenAdapt) and then selects
 * slot 0 through Show. Show stores the selection in m_CurIndex and calls ShowCurIntensify, which
 * reads the hero data and the enhancement table and sets the bNo* flags that SendUpGridLevel
 * checks before sending. The reply reaches Intensify_ReceiveEvent, which stores the new level,
 * plays effects and the success popup, refreshes this and other panels, and sends again while the
 * button stays pressed.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Game;

class UIHeroEquipIntensifyInfo : UIBasePanel
{
    /// <summary>
    /// Single shared instance, set by the constructor and returned (or created) by Instance.
    /// </summary>
    static UIHeroEquipIntensifyInfo _Script;
    /// UI
    public GameObject m_UIView = null;
    public UI_HeroEquipIntensifyInfoUI m_UIInfo = null;
	public GameObject[] m_AttList = null;
	public UILabel[] m_attText = null;
	public UILabel[] m_attValue = null;
    public UILabel[] m_attUpText = null;
    public UILabel[] m_upValue = null;
	public UISprite[] m_effectpos = null;
	public GameObject[] m_btnEffect = null;
    public UIButton m_intensify = null;
	/// <summary>
	/// Maps each slot button to its 0-based slot index. Initialization fills it only when it is
	/// empty, because Dictionary.Add throws on a key that is already present.
	/// </summary>
	public Dictionary<GameObject, int> m_GetEquipBtns = new Dictionary<GameObject, int>();
	/// <summary>
	/// eff1 to eff4 keep the last spawned effect of each kind, so the code can destroy it before a
	/// new one is loaded.
	/// </summary>
	private GameObject eff1 = null;
	private GameObject eff2 = null;
	private GameObject eff3 = null;
	private GameObject eff4 = null;
	public UIWidget effectPosobj = null; 
	/// <summary>
	/// Milestone effects from CreatSmallEffect and CreatBigEffect, destroyed by DestroyEffect when
	/// the panel deactivates.
	/// </summary>
	public List<GameObject> m_Effects = new List<GameObject>();
	public string _keepEffectName1 = "common_ui_equipup01";
	public string _keepEffectName2 = "common_ui_intensify_crit";
	public string _keepEffectName3 = "common_ui_intensify_critDouble";
	public string _keepEffectName4 = "common_ui_intensify_into";
	public string _keepEffectName5 = "Gunskill_nuqi_light";
	private string _smallEffectName = "common_jm_jintongsmall";
	private string _bigEffectName = "common_jm_jintongbig";
    /// <summary>
    /// ShowCurIntensify sets the four bNo* flags for the selected slot, and SendUpGridLevel reads
    /// them to decide whether to send or to show a prompt.
    /// </summary>
    public bool bNoLv = false;
    public bool bNoStage = false;
    public bool bNoMoney = false;
    public bool bNoItem = false;

    /// <summary>
    /// True while the enhance button is held down. Intensify_ReceiveEvent then sends the next
    /// request, giving auto-repeat until release.
    /// </summary>
    private bool m_bOnPress = false;
    public GameAllEx m_GameAllEx = null;

    public int m_heroID; // 武将ID
    /// <summary>
    /// One-based slot number (Show stores curIndex + 1). The hero's m_heroEquipIntensify list is
    /// indexed with m_CurIndex - 1, while the table type and the request use the 1-based value.
    /// </summary>
    public int m_CurIndex = 0;//选中的武器：1武器2副武器3皮肤4腰坠5饰品
    private string ShowNumString = string.Empty;
	/// <summary>
	/// Both text templates are cached in Initialization. str_EquipIntensifyAddLv is the label's
	/// initial text and holds a "%d" placeholder.
	/// </summary>
	private string str_EquipIntensifyAddLv	= null;
	private string str_percent				= null;
	
	//适配屏幕相关
    private bool bInitScreenAdapt = false;
    private Vector3 m_Label_Title1Vec3 = new Vector3(0, 0, 0);
    private Vector3 m_Label_needtStarVec3 = new Vector3(0, 0, 0);
	private Vector3 m_LeftCenterVec3 = new Vector3(0, 0, 0);
    private Vector3 m_RightCenterVec3 = new Vector3(0, 0, 0);
   
    public UIHeroEquipIntensifyInfo(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default) : base(id, resName,impower)
    {
        _Script = this;
    }

    public override void Active(object arg)
    {
        // arg must be a boxed int. Any other type makes the cast throw before the base activation
        // runs.
        m_heroID = (int)arg;
        base.Active(arg);
    }
    protected override void ActiveComplete()
    {
        // The view must exist before Show(0), because Show and ShowCurIntensify write straight
        // into m_UIInfo.
        Creat();
       
        base.ActiveComplete();
        Show(0);
    }
    //------------------------------------------------------------------------------------------
    public static UIHeroEquipIntensifyInfo Instance()
    {
        if (_Script == null)
        {
            _Script = new UIHeroEquipIntensifyInfo(FrameID.FRAME_HEROEQUIPINTENSIFYINFO, Enum_PrefabName.UI_HeroEquipIntensifyInfo, eUIPrioType.Prio_Default);
        }
        return _Script;
    }

    /// 隐藏界面
    public void ClosedView(GameObject go = null)
    {
        // Nothing to close if the view was never created.
        if (!m_UIView)
            return;
        DeActive();
    }

    public override void DeActive()
    {
       
        
        base.DeActive();
        DestroyEffect();
        // Passes the 0-based slot so the equipment panel refreshes the slot last shown here.
        Mgr.UI.GetPanel<UIHeroEquips>(FrameID.FRAME_HEROEQUIPS).RefreshIntensify(m_CurIndex -1);
   
    }

	/// <summary>
    /// 设置界面适配
    /// </summary>
    public override void SetScreenAdapt()
    {
        //先判断一下4:3，16:9，剩余宽度分成2分，然后直接调整界面UI
		if (m_UIInfo == null)
            return;

        // Adaptation is skipped when the screen is not full screen and camera FOV adaptation is
        // on.
        ScreenAdapt ScreenAdaptInstance = GUIRoot.Instance.GetScreenAdapt();
        if (!ScreenAdaptInstance.m_bUseFullScreen && ScreenAdaptInstance.m_bUseCameraFov)
            return;
		
        // Captures the layout positions the first time this runs after the view exists.
        if (!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;
            m_Label_Title1Vec3 = m_UIInfo.m_Label_Title1.transform.localPosition;
            m_Label_needtStarVec3 = m_UIInfo.m_Label_needtStar.transform.localPosition;
			m_LeftCenterVec3 = m_UIInfo.m_LeftCenter.transform.localPosition;
            m_RightCenterVec3 = m_UIInfo.m_RightCenter.transform.localPosition;
        }
		
		// The title moves by both deltas. The star hint and left block move right by delta X, and
		// the right block moves left by the same amount. Example: with delta X 40, a left block at
		// x -300 goes to -260 and a right block at 300 goes to 260.
		float x = m_Label_Title1Vec3.x + ScreenAdaptInstance.m_fAdaptDeltaX;
        float y = m_Label_Title1Vec3.y + ScreenAdaptInstance.m_fAdaptDeltaY;
        float z = m_Label_Title1Vec3.z;
        m_UIInfo.m_Label_Title1.transform.localPosition = new Vector3(x, y, z);
		
		x = m_Label_needtStarVec3.x + ScreenAdaptInstance.m_fAdaptDeltaX;
        y = m_Label_needtStarVec3.y;
        z = m_Label_needtStarVec3.z;
        m_UIInfo.m_Label_needtStar.transform.localPosition = new Vector3(x, y, z);
		
        x = m_LeftCenterVec3.x + ScreenAdaptInstance.m_fAdaptDeltaX;
        y = m_LeftCenterVec3.y;
        z = m_LeftCenterVec3.z;
        m_UIInfo.m_LeftCenter.transform.localPosition = new Vector3(x, y, z);
		
        x = m_RightCenterVec3.x - ScreenAdaptInstance.m_fAdaptDeltaX;
        y = m_RightCenterVec3.y;
        z = m_RightCenterVec3.z;
        m_UIInfo.m_RightCenter.transform.localPosition = new Vector3(x, y, z);
    }
    //----------------------------------

    /// 创建
    private void Creat()
    {
        // Only the first activation builds the view. It is reparented under the hero detail
        // panel's UI root, so that panel must already be loaded.
        if (!BeCreate)
        {
            m_bOnPress = false;
            m_UIView = FrameObj;
            m_UIView.transform.parent = Mgr.UI.GetPanel<UIHeroDetailInfo>(FrameID.FRAME_HERODETAILINFO).m_UIInfo.transform;
            Initialization();
			SetScreenAdapt();
        }
    }
   	
	/// <summary>
	/// Takes a 0-based slot index. It lights only that slot's highlight, stores the 1-based number,
	/// refreshes the details, and reads the slot name by key. Slot 0 reads "WeaponSlot1".
	/// </summary>
	private void Show(int curIndex)
    {
   		for (int i = 0; i < m_btnEffect.Length; i++ )
		{
			m_btnEffect[i].SetActive(i == curIndex);
		}
		m_CurIndex = curIndex + 1;
		ShowCurIntensify();
		
		CData_AttributeName_Element Weapon = DataHelper.GetValue_ByIndex_AttributeName("WeaponSlot"+m_CurIndex);
	    if (!Weapon.GetError())
	    {
	        m_UIInfo.m_Label_EquipName.text = Weapon.m_Name;
	    }
		
		// Finds the button for the selected slot, sets the effect anchor to that slot's light
		// sprite, and starts the async load. PlayEffStart1 places the effect when the load
		// finishes.
		foreach(KeyValuePair<GameObject,int> pairs in m_GetEquipBtns)
		{
			if(pairs.Value == curIndex)
			{
                effectPosobj = m_effectpos[curIndex];
                //创建点位光效
                Game.ResourceManager.Instance.AddTaskLoad(_keepEffectName1, PlayEffStart1);
				break;
			}
		}
    }
    /// <summary>
    /// 播放按钮动画
    /// </summary>
    private void PlayBtnAct()
    {
        // Restarts the rotation and position tweens, but only on buttons that carry both
        // components.
        foreach (GameObject btn in m_GetEquipBtns.Keys)
        {
            TweenRotation rotation = btn.GetComponent<TweenRotation>();
            TweenPosition position = btn.GetComponent<TweenPosition>();
            if (rotation != null && position != null)
            {
                rotation.ResetToBeginning();
                rotation.PlayForward();
                position.ResetToBeginning();
                position.PlayForward();
            }
        }
    }
    /// <summary>
    /// 强化成功时的Info面板
    /// </summary>
    private void PlayShowTextInfo()
    {
        // Shows the success popup and replays its scale, position and alpha tweens from the start.
        // The popup stays visible until ClosedIntensifySucceedView hides it.
        m_UIInfo.m_GameObject_ShowTextInfo.gameObject.SetActive(true);
        TweenScale scale = m_UIInfo.m_GameObject_ShowTextInfo.GetComponent<TweenScale>();
        TweenPosition position = m_UIInfo.m_GameObject_ShowTextInfo.GetComponent<TweenPosition>();
        TweenAlpha alpha = m_UIInfo.m_GameObject_ShowTextInfo.GetComponent<TweenAlpha>();
        if (scale != null && position != null && alpha != null)
        {
            scale.ResetToBeginning();
            scale.PlayForward();
            position.ResetToBeginning();
            position.PlayForward();
            alpha.ResetToBeginning();
            alpha.PlayForward();
        }
    }

    /// <summary>
    /// Redraws all five slot level badges from the first five entries of the hero's list, so that
    /// list must hold at least five items. Each badge tier is the level divided by 10 with integer
    /// division. Level 23 gives tier 2, so it uses "rome_10002" and "EquipAddValueLvPic_2". nLv is
    /// the tier of the selected slot, and its name key is "EquipInLv00" + (nLv + 1), so tier 2
    /// reads "EquipInLv003".
    /// </summary>
    public void RefIntensifyLv(int nLv)
    {
        //刷新成长的等级
        int num = UnitySystemConf.SystemData.m_heroInfos[m_heroID].m_heroEquipIntensify.Count;
        int lv = UnitySystemConf.SystemData.m_heroInfos[m_heroID].m_heroEquipIntensify[0]/10;
        m_UIInfo.m_Sprite_Lv1.spriteName = "rome_1000" + lv;
        m_UIInfo.m_Sprite_L1_1.spriteName = "EquipAddValueLvPic_" + lv;
        m_UIInfo.m_Sprite_L1_2.spriteName = "EquipAddValueLvPic_" + lv;
        m_UIInfo.m_Label_LvNum1.text = UnitySystemConf.SystemData.m_heroInfos[m_heroID].m_heroEquipIntensify[0].ToString();
        lv = UnitySystemConf.SystemData.m_heroInfos[m_heroID].m_heroEquipIntensify[1] / 10;
        m_UIInfo.m_Sprite_Lv2.spriteName = "rome_1000" + lv;
        m_UIInfo.m_Sprite_L2_1.spriteName = "EquipAddValueLvPic_" + lv;
        m_UIInfo.m_Sprite_L2_2.spriteName = "EquipAddValueLvPic_" + lv;
        m_UIInfo.m_Label_LvNum2.text = UnitySystemConf.SystemData.m_heroInfos[m_heroID].m_heroEquipIntensify[1].ToString();
        lv = UnitySystemConf.SystemData.m_heroInfos[m_heroID].m_heroEquipIntensify[2] / 10;
        m_UIInfo.m_Sprite_Lv3.spriteName = "rome_1000" + lv;
        m_UIInfo.m_Sprite_L3_1.spriteName = "EquipAddValueLvPic_" + lv;
        m_UIInfo.m_Sprite_L3_2.spriteName = "EquipAddValueLvPic_" + lv; 
        m_UIInfo.m_Label_LvNum3.text = UnitySystemConf.SystemData.m_heroInfos[m_heroID].m_heroEquipIntensify[2].ToString();
        lv = UnitySystemConf.SystemData.m_heroInfos[m_heroID].m_heroEquipIntensify[3] / 10;
        m_UIInfo.m_Sprite_Lv4.spriteName = "rome_1000" + lv;
        m_UIInfo.m_Sprite_L4_1.spriteName = "EquipAddValueLvPic_" + lv;
        m_UIInfo.m_Sprite_L4_2.spriteName = "EquipAddValueLvPic_" + lv;
        m_UIInfo.m_Label_LvNum4.text = UnitySystemConf.SystemData.m_heroInfos[m_heroID].m_heroEquipIntensify[3].ToString();
        lv = UnitySystemConf.SystemData.m_heroInfos[m_heroID].m_heroEquipIntensify[4] / 10;
        m_UIInfo.m_Sprite_Lv5.spriteName = "rome_1000" + lv;
        m_UIInfo.m_Sprite_L5_1.spriteName = "EquipAddValueLvPic_" + lv;
        m_UIInfo.m_Sprite_L5_2.spriteName = "EquipAddValueLvPic_" + lv; 
        m_UIInfo.m_Label_LvNum5.text = UnitySystemConf.SystemData.m_heroInfos[m_heroID].m_heroEquipIntensify[4].ToString();

        m_UIInfo.m_Sprite_EquipIntensifyLv.spriteName = "rome_1000" + nLv;
        CData_AttributeName_Element lvName = CData_AttributeName.GetInstance().GetValue_ByIndex("EquipInLv00" + (nLv + 1));
        m_UIInfo.m_Label_EquipIntensifyLv.text = lvName.m_Name;
    }
	
	/// <summary>
    /// 显示当前选中的武器强化信息
    /// </summary>
    public void ShowCurIntensify()
    {
		//当前选中的格子强化等级及需要的信息
		int curLv = UnitySystemConf.SystemData.m_heroInfos[m_heroID].m_heroEquipIntensify[m_CurIndex-1];

        //强化等级
        RefIntensifyLv(curLv/10);


        //显示当前选中武器的属性加成信息
        CData_EquipIntensify_Element curIntensify = new CData_EquipIntensify_Element();
		CData_EquipIntensify_Element nextIntensify = new CData_EquipIntensify_Element();
		// The loop below reads the rows as equipIntensify[0] through equipIntensify[Count - 1], so
		// the dictionary keys must be exactly 0 to Count - 1, or the indexer throws.
		Dictionary<int, CData_EquipIntensify_Element> equipIntensify = CData_EquipIntensify.GetInstance().GetValue_ByType(m_CurIndex);
        //显示经验条
        int endIntensifyLv = equipIntensify.Count - 1;
        // The last row is the top level. Example: with 21 rows (levels 0 to 20) and a current
        // level of 5, the bar shows 5 / 20 = 0.25.
        m_UIInfo.m_ProgressBar_AddValueExp.value = (curLv * 1.0f) / (endIntensifyLv * 1.0f);
		for(int i = 0, maxNum = equipIntensify.Count; i < maxNum; i++)
		{
			if(m_CurIndex == equipIntensify[i].m_Type &&
                curLv == equipIntensify[i].m_IntenLv)
			{
				curIntensify = equipIntensify[i];
				// At the top level the next row is the current row again, so the "after" column
				// repeats the current values.
				if(i < maxNum - 1)
				{
					nextIntensify = equipIntensify[i+1];
				}
				else//最高级
				{
					nextIntensify = equipIntensify[i];
				}
			}
		}
		ShowNumString = string.Empty;
		int shownum_new = 0;
        #region 专属武器装备强化
		
        // Checks 40 attribute slots, indexed by the emAttr enum. Only attributes with a nonzero
        // value at the next level get a row, filled in order into the three display rows. The
        // display name is the enum name without its first three characters, looked up in the
        // attribute name table.
        for(int k = 0; k < 40; k++)
        {
            int curIntensify_EnumAttrValue = curIntensify.m_EnumAttr[k];
            int nextIntensify_EnumAttrValue = nextIntensify.m_EnumAttr[k];

			if(nextIntensify_EnumAttrValue != 0)
			{
				//把属性的英文名字和数值对应
				string TextName = ((CData_EquipIntensify_Element.emAttr)k).ToString().Substring(3);
                string chinaName = DataHelper.GetValue_ByIndex_AttributeName(TextName).m_Name;
                ShowNumString += chinaName + "+" + nextIntensify_EnumAttrValue + "\n";
				#region 
				m_AttList[shownum_new].gameObject.SetActive(true);

				m_attText[shownum_new].text =  chinaName;
				m_attValue[shownum_new].text = '+' + "" + curIntensify_EnumAttrValue;

                m_attUpText[shownum_new].text = chinaName;
                m_upValue[shownum_new].text = '+' + "" + nextIntensify_EnumAttrValue;
				
				shownum_new ++;
				#endregion
			}
        }
        //增加隐藏显示
        for (int k = shownum_new; k < 3; k++)
        {
            m_AttList[k].gameObject.SetActive(false);
        }
        int cur_Percent = curIntensify.m_Percent;
        int next_Percent = nextIntensify.m_Percent;
        // The percent bonus takes the next free row. With two attributes shown it goes into row 2.
        if (next_Percent != 0)
        {
            string Percent = str_percent;
            m_AttList[shownum_new].gameObject.SetActive(true);
            m_attText[shownum_new].text = Percent;
            m_attValue[shownum_new].text = '+' + "" + cur_Percent + "%";

            m_attUpText[shownum_new].text = Percent;
            m_upValue[shownum_new].text = '+' + "" + next_Percent + "%";
            ShowNumString += Percent + "+" + next_Percent + "%\n";
        }
        m_UIInfo.m_Sprite_AddValueLvPic.spriteName = StaticMethod.GetIntensifyPicName(curLv);  
        m_UIInfo.m_Label_intensifyLv.text = curLv + "/" + endIntensifyLv;

        //武器类型部分
        m_UIInfo.m_Sprite_equipType.spriteName = UIHeroEquips.Instance().m_equipType[m_CurIndex -1].spriteName;
		
        #endregion
        // Colour tag for the UI labels: "[ff0404]" turns the text red and "[-]" ends the colour,
        // so costs the player cannot meet are shown in red.
        string strColor08 = "[ff0404]";
        ///所需金币
        bNoMoney = (curIntensify.m_Money != 0 && curIntensify.m_Money > UnitySystemConf.SystemData.m_uiGold);
        if (bNoMoney)
        {
            m_UIInfo.m_Label_OneTimeneedGoldNum.text = strColor08 + curIntensify.m_Money.ToString() + "[-]";
        }
        else
        {
            m_UIInfo.m_Label_OneTimeneedGoldNum.text = curIntensify.m_Money.ToString();
        }



        ///所需材料
        int havaItemNum = StaticMethod.GetItemNumInBag(curIntensify.m_CostItemID1);
        // Compares the item count in the bag with the cost for one enhancement.
        bNoItem = havaItemNum < curIntensify.m_CostItemNum1;
        if (bNoItem)
        {
            m_UIInfo.m_Label_OneTimeneedItemNum.text = strColor08 + curIntensify.m_CostItemNum1.ToString() + "[-]";
        }
        else
        {
            m_UIInfo.m_Label_OneTimeneedItemNum.text = curIntensify.m_CostItemNum1.ToString();
        }
        m_UIInfo.m_Label_HaveItemNum.text = havaItemNum.ToString();

        #region 转生和等级判断
        ///达到等级
        int needLv = curIntensify.m_Needlv;
        int needStage = curIntensify.m_Needstage;
        // The stage is checked first. When it is too low, the button is disabled and bNoLv is also
        // forced true, so the level is not checked separately. Stage 9 uses a fixed "max" text.
        // Any other stage fills "%d" in the template.
        bNoStage = (UnitySystemConf.SystemData.m_heroInfos[m_heroID].m_heroStage < needStage);
        if (bNoStage)
        {
            m_UIInfo.m_Button_OneTimeup.GetComponent<UIButton>().isEnabled = false;
            m_UIInfo.m_Label_needtStar.enabled = true;
            if (needStage != 9)
            {
                CData_AttributeName_Element needStageText = DataHelper.GetValue_ByIndex_AttributeName("HeroEquipIntensify");
                m_UIInfo.m_Label_needtStar.text = needStageText.m_Name.Replace("%d", needStage.ToString());
            }
            else
            {
                CData_AttributeName_Element needStageText = DataHelper.GetValue_ByIndex_AttributeName("HeroEquipIntensifyMax");
                m_UIInfo.m_Label_needtStar.text = needStageText.m_Name;
            }
            bNoLv = true;
        }
        else
        {
            m_UIInfo.m_Label_needtStar.enabled = false;
            // Only when the stage is met does the hero level decide whether the button is enabled.
            // Enabling also resets the button background to white.
            bNoLv = (needLv > UnitySystemConf.SystemData.m_heroInfos[m_heroID].m_heroLevel);
            if (!bNoLv)
            {
                m_UIInfo.m_Button_OneTimeup.GetComponent<UIButton>().isEnabled = true;
                m_UIInfo.m_Background_OneTimeup.color = Color.white;
            }
            else
            {
                m_UIInfo.m_Button_OneTimeup.GetComponent<UIButton>().isEnabled = false;
            }
        }
        
        #endregion
    }


    /// 升级成功后，数据显示
	private void IntensifySucceedShow(Receive_UpGridLevel msg)
    {
		// m_usBaseNum packs the slot as 100 × (1-based slot) + new level. For example, 312 means
		// slot 3 at level 12. A double result (m_ucIsDouble 1) gives an increase of 2, so the old
		// level is 10.
		int LevelUpgrade = msg.m_usBaseNum%100;
		int curSelectIndex = msg.m_usBaseNum/100;
        int Increase = 1 + (int)msg.m_ucIsDouble;
        int oldLv = LevelUpgrade - Increase;
		
        //如果是暴击
		m_UIInfo.m_Sprite_ShowTextDoublePic.gameObject.SetActive(msg.m_ucIsDouble == 1);
		// A double result destroys the previous eff3 and loads three effects plus a sound. A
		// normal result destroys eff2 and loads two effects. The callbacks place each effect when
		// its load completes.
		if(msg.m_ucIsDouble == 1)
		{
			UnityEngine.Object.Destroy(eff3);
			Game.ResourceManager.Instance.AddTaskLoad(_keepEffectName3, PlayEffStart3);
			Game.ResourceManager.Instance.AddTaskLoad(_keepEffectName4, PlayEffStart4);
			Game.ResourceManager.Instance.AddTaskLoad(_keepEffectName5, PlayEffStart5);
            MusicPlayer.StartPlayMusic("Sounds/UI/lvupview", false);
        }
		else
		{
			UnityEngine.Object.Destroy(eff2);
	        Game.ResourceManager.Instance.AddTaskLoad(_keepEffectName2, PlayEffStart2);
			Game.ResourceManager.Instance.AddTaskLoad(_keepEffectName4, PlayEffStart4);
		}

        m_UIInfo.m_Label_EquipIntensifyAddLv.enabled = true;
        // Fills the cached template's "%d" with the number of levels gained (1 or 2).
        m_UIInfo.m_Label_EquipIntensifyAddLv.text = str_EquipIntensifyAddLv.Replace("%d", Increase.ToString());


        //显示提升信息
        CData_EquipIntensify_Element newIntensify = new CData_EquipIntensify_Element();
        CData_EquipIntensify_Element oldIntensify = new CData_EquipIntensify_Element();
        // Uses the 1-based slot from the reply as the table type, the same value that
        // ShowCurIntensify passes from m_CurIndex.
        Dictionary<int, CData_EquipIntensify_Element> equipIntensify = CData_EquipIntensify.GetInstance().GetValue_ByType(curSelectIndex);
        // Scans every row of the slot table to find the rows for the old and new levels.
        foreach (CData_EquipIntensify_Element intenifyElem in equipIntensify.Values)
        {
            //已经强化到的等级信息
            if (intenifyElem.m_IntenLv == LevelUpgrade)
            {
                newIntensify = intenifyElem;
            }
            else if (intenifyElem.m_IntenLv == oldLv)
            {
                oldIntensify = intenifyElem;
            }
        }

        ///属性列属性升级信息
        int cnt = 40;
        string newStr = string.Empty;
        // The percent line is always added, even when the gain is 0. The 40 attributes then add a
        // line only when their value changed. An attack value going from 100 to 120 shows "+20".
        int increase_percent = newIntensify.m_Percent - oldIntensify.m_Percent;
        newStr += str_percent + "+" + increase_percent + "%\n";
        for (int j = 0; j < cnt; j++)
        {
            int increase_enumAttr = newIntensify.m_EnumAttr[j] - oldIntensify.m_EnumAttr[j];
            if (increase_enumAttr != 0)
            {
                //显示下来的名称
                string TextName = ((CData_EquipIntensify_Element.emAttr)j).ToString().Substring(3);//属性名称
                newStr += DataHelper.GetValue_ByIndex_AttributeName(TextName).m_Name + "+" + increase_enumAttr + "\n"; ;
            }

        }
        m_UIInfo.m_Label_ShowTextAttUPText.text = newStr;
        
        PlayShowTextInfo();
    }

	private void PlayEffStart1(UnityEngine.Object obj)
	{
		// Only one slot marker exists at a time. The old one is destroyed even if the new load
		// failed or there is no anchor.
		UnityEngine.Object.Destroy(eff1);
        if (!effectPosobj) return;
		if(obj == null)
			return;
        eff1 = UnityEngine.Object.Instantiate(obj, effectPosobj.transform.position, Quaternion.identity) as GameObject;
        ChangeRenderQueue.SetGoBeforeTarget(eff1, effectPosobj);
		eff1.transform.parent = effectPosobj.transform;
		// Parented under the slot light sprite and scaled up 150 times.
		eff1.transform.localScale = Vector3.one * 150;
	}
	
	private void PlayEffStart2(UnityEngine.Object obj)
	{
		// The old eff2 is destroyed here as well as in IntensifySucceedShow, so only the newest
		// normal-result effect remains.
		UnityEngine.Object.Destroy(eff2);
		if(obj == null)
			return;
        eff2 = UnityEngine.Object.Instantiate(obj, m_UIInfo.m_Sprite_DoubleLight.transform.position, Quaternion.identity) as GameObject;
        ChangeRenderQueue.SetGoBeforeTarget(eff2, m_UIInfo.m_Sprite_DoubleLight);
        eff2.transform.parent = m_UIInfo.m_Sprite_DoubleLight.transform;
		eff2.transform.localScale = Vector3.one;
	}
	
	private void PlayEffStart3(UnityEngine.Object obj)
	{
		if(obj == null)
			return;
		// Placed on the info light sprite, where IntensifySucceedShow destroyed the previous eff3
		// before loading this one.
		eff3 = UnityEngine.Object.Instantiate(obj, m_UIInfo.m_Sprite_InfoLight.transform.position, Quaternion.identity) as GameObject;
	    ChangeRenderQueue.SetGoBeforeTarget(eff3, m_UIInfo.m_Sprite_InfoLight);
	    eff3.transform.parent = m_UIInfo.m_Sprite_InfoLight.transform;
		eff3.transform.localScale = Vector3.one;
	}
	
	private void PlayEffStart4(UnityEngine.Object obj)
	{
		if(obj == null)
			return;
		// Also placed on the info light sprite, at double scale.
		eff4 = UnityEngine.Object.Instantiate(obj, m_UIInfo.m_Sprite_InfoLight.transform.position, Quaternion.identity) as GameObject;
        ChangeRenderQueue.SetGoBeforeTarget(eff4, m_UIInfo.m_Sprite_InfoLight);
        eff4.transform.parent = m_UIInfo.m_Sprite_InfoLight.transform;
		eff4.transform.localScale = new Vector3(2,2,2);
	}
	
	private void PlayEffStart5(UnityEngine.Object obj)
	{
		if(obj == null)
			return;
		// The instance is not stored in a field. Its render order is set relative to the level
		// label while it is parented under the info light sprite.
		GameObject effect = UnityEngine.Object.Instantiate(obj, m_UIInfo.m_Sprite_InfoLight.transform.position, Quaternion.identity) as GameObject;
        ChangeRenderQueue.SetGoBeforeTarget(effect, m_UIInfo.m_Label_intensifyLv);
        effect.transform.parent = m_UIInfo.m_Sprite_InfoLight.transform;
		effect.transform.localScale = new Vector3(2,2,2);
	}
	private void ClosedIntensifySucceedView()
	{
		// Hides the success popup opened by PlayShowTextInfo.
		m_UIInfo.m_GameObject_ShowTextInfo.gameObject.SetActive(false);
	}
	
    /// <summary>
    /// 强化
    /// </summary>
    /// <param name="go"></param>
    /// <param name="state"></param>
    void Intensify(GameObject go, bool state)
    {
        // Handler for onPress. Release only clears the hold flag. Press sets it and sends one
        // request, and any further requests come from Intensify_ReceiveEvent while the flag stays
        // set.
        if (!state)
        {
            m_bOnPress = false;
            return;
        }
        if (state)
        {
            m_bOnPress = true;
        }
		//增加监测是否有钱
        SendUpGridLevel();
    }
    /// <summary>
    /// 发送强化消息
    /// </summary>
    void SendUpGridLevel()
    {
        // The checks run in order: gold, item, stage, level. The first one that fails shows its
        // prompt and nothing is sent. Missing gold opens the item-source frame with argument 51
        // instead of a tip.
        if (bNoMoney)
        {
            Mgr.UI.Active(FrameID.FRAME_ITEMFROM, 51);
            return;
        }
        if (bNoItem)
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10007); //消息提示表ID
            return;
        }
        if (bNoStage)
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 18); //消息提示表ID
            return;
        }
        if (bNoLv)
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 15); //消息提示表ID
            return;
        }
        Send_UpGridLevel request = new Send_UpGridLevel();
        // Hero ID and slot are narrowed to bytes. The slot is sent as the 1-based number.
        request.m_ucHeroID = (byte)m_heroID;
        request.m_ucGridID = (byte)m_CurIndex;
        object[] pvParam = { request };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_UPGRID_LEVEL, pvParam);  
    }
	
	// 强化返回
	public void Intensify_ReceiveEvent(Receive_UpGridLevel msg)
    {
        MusicPlayer.StartPlayMusic("Sounds/UI/yuanliup", false);
		
        int LevelUpgrade = msg.m_usBaseNum;
		// Decodes the packed value. For example, 312 gives a 0-based index of 2 and a level of 12.
		int curSelectIndex = LevelUpgrade / 100 - 1;
		
		int curLevelUpgrade = LevelUpgrade % 100;

        //显示提升信息			
        UnitySystemConf.SystemData.m_heroInfos[m_heroID].m_heroEquipIntensify[curSelectIndex] = curLevelUpgrade;

        IntensifySucceedShow(msg);
        ShowEffect(curLevelUpgrade);

        Mgr.UI.GetPanel<UIHeroCard>(FrameID.FRAME_HEROCARD).Refresh_Intensify(m_heroID, curSelectIndex);
        // Redraws the slot held in m_CurIndex, not the slot decoded from the reply.
        ShowCurIntensify();

        Mgr.UI.GetPanel<UIHeroDetailInfo>(FrameID.FRAME_HERODETAILINFO).RefreshRedIntensify();
        
        // While the button is still pressed, every reply triggers the next request until release
        // or until a requirement check fails.
        if (m_bOnPress)
        {
            SendUpGridLevel();
        }
    }
    /// <summary>
    /// 小金铜5级4次/大金铜10级9次
    /// </summary>
    /// <param name="m_curLv"></param>
    private void ShowEffect(int m_curLv)
    {
        // Level 0 plays nothing. Multiples of 5 play the big effect and other levels the small
        // one. Level 10 plays big and level 7 plays small.
        if (m_curLv != 0)
        {
            if (m_curLv % 5 != 0)
            {
                Game.ResourceManager.Instance.AddTaskLoad(_smallEffectName, CreatSmallEffect);
            }
            else
            {
                Game.ResourceManager.Instance.AddTaskLoad(_bigEffectName, CreatBigEffect);
            }
        }
    }
    private void CreatSmallEffect(UnityEngine.Object obj)
    {
        // Returns if the load failed or the panel's UI is already gone. The effect is kept in
        // m_Effects so DestroyEffect can remove it.
        if (!obj) return;
        if (!m_UIInfo || !m_UIInfo.m_Sprite_equipType) return;
        var effect = UnityEngine.Object.Instantiate(obj, m_UIInfo.m_Sprite_equipType.transform.position, Quaternion.identity) as GameObject;
        ChangeRenderQueue.SetGoBeforeTarget(effect, m_UIInfo.m_Sprite_equipType);
        m_Effects.Add(effect);
    }
    private void CreatBigEffect(UnityEngine.Object obj)
    {
        // Same as the small effect but with the big asset, tracked in m_Effects as well.
        if (!obj) return;
        if (!m_UIInfo || !m_UIInfo.m_Sprite_equipType) return;
        var effect = UnityEngine.Object.Instantiate(obj, m_UIInfo.m_Sprite_equipType.transform.position, Quaternion.identity) as GameObject;
        ChangeRenderQueue.SetGoBeforeTarget(effect, m_UIInfo.m_Sprite_equipType);
        m_Effects.Add(effect);
    }
    /// <summary>
    /// 初始化
    /// </summary>
    private void Initialization()
    {
		
		// Builds the lookup arrays from the view component. The attribute rows come in groups of
		// three and the slot buttons, highlights and light anchors in groups of five, and
		// ShowCurIntensify and Show index them directly.
		m_UIInfo = m_UIView.GetComponent<UI_HeroEquipIntensifyInfoUI>();
		
		m_AttList = new GameObject[]
		{ 
			m_UIInfo.m_Attlist_0,
			m_UIInfo.m_Attlist_1, 
			m_UIInfo.m_Attlist_2	
		};
		m_attText = new UILabel[]{
			m_UIInfo.m_Label_AttText0, 
			m_UIInfo.m_Label_AttText1, 
			m_UIInfo.m_Label_AttText2			
		};
		m_attValue = new UILabel[]{
			m_UIInfo.m_Label_AttValue0,
			m_UIInfo.m_Label_AttValue1,
			m_UIInfo.m_Label_AttValue2,
		};
        m_attUpText = new UILabel[]
        {
            m_UIInfo.m_Label_AttUPText0,//增值_属性0
            m_UIInfo.m_Label_AttUPText1,//增值_属性1
            m_UIInfo.m_Label_AttUPText2//增值_属性2
            
        };
        m_upValue = new UILabel[]
        {
            m_UIInfo.m_Label_AttUpValue0,//强化提升_数值0
            m_UIInfo.m_Label_AttUpValue1,//强化提升_数值1
            m_UIInfo.m_Label_AttUpValue2//强化提升_数值2
            
        };

		if(m_GetEquipBtns.Count==0)
		{
			m_GetEquipBtns.Add(m_UIInfo.m_Button_Weapon, 0);
			m_GetEquipBtns.Add(m_UIInfo.m_Button_WeaponSec, 1);
			m_GetEquipBtns.Add(m_UIInfo.m_Button_Armour, 2);
			m_GetEquipBtns.Add(m_UIInfo.m_Button_Belt, 3);
			m_GetEquipBtns.Add(m_UIInfo.m_Button_Parts,4);
		}
		   
        m_btnEffect = new GameObject[]
		{
			m_UIInfo.m_GameObject_LightOn1,
			m_UIInfo.m_GameObject_LightOn2,
			m_UIInfo.m_GameObject_LightOn3,
			m_UIInfo.m_GameObject_LightOn4,
			m_UIInfo.m_GameObject_LightOn5
		};
		m_effectpos = new UISprite[]
		{
			m_UIInfo.m_Sprite_EquipLight1,
			m_UIInfo.m_Sprite_EquipLight2,
			m_UIInfo.m_Sprite_EquipLight3,
			m_UIInfo.m_Sprite_EquipLight4,
			m_UIInfo.m_Sprite_EquipLight5
		};
       
        //强化
        m_intensify = m_UIInfo.m_Button_OneTimeup.GetComponent<UIButton>();
        m_intensify.isEnabled = true;
        // A press-and-release handler rather than a click, so holding the button can repeat
        // enhancements.
        UIEventListener.Get(m_intensify.gameObject).onPress = Intensify;

        m_UIInfo.m_GameObject_ShowTextInfo.gameObject.SetActive(false);
		// Must be read before any success message overwrites this label, because the original text
		// is the "%d" template.
		str_EquipIntensifyAddLv	= m_UIInfo.m_Label_EquipIntensifyAddLv.text;
		str_percent				= DataHelper.GetValue_ByIndex_AttributeName("Percent").m_Name;
		
        UIEventListener.Get(m_UIInfo.m_Button_Weapon).onClick = ChangeEquip;
        UIEventListener.Get(m_UIInfo.m_Button_WeaponSec).onClick = ChangeEquip;
        UIEventListener.Get(m_UIInfo.m_Button_Armour).onClick = ChangeEquip;
        UIEventListener.Get(m_UIInfo.m_Button_Belt).onClick = ChangeEquip;
        UIEventListener.Get(m_UIInfo.m_Button_Parts).onClick = ChangeEquip;
        
        // Looks up the object tagged "GameAll". FindGameObjectWithTag returns null if no such
        // object exists, so the GetComponent call would then fail.
        m_GameAllEx = GameObject.FindGameObjectWithTag("GameAll").GetComponent<GameAllEx>();
        
    }

    private void ChangeEquip(GameObject go)
    {
        // A button missing from the map falls back to slot 0.
        int curIndex = 0;
        if (m_GetEquipBtns.ContainsKey(go))
        {
            curIndex = m_GetEquipBtns[go];
        }
        Show(curIndex);
    }
	
	private void DestroyEffect()
	{
		// Destroys each tracked milestone effect.
		foreach(GameObject go in m_Effects)
		{
			UnityEngine.Object.Destroy(go);
		}
	}
}

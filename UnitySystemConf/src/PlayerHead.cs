/*
 * Drives the player profile panel: it shows the current avatar, frame, name, lord title, level and
 * experience, VIP level, union, hero count, account ID and server, and hosts sub-pages for
 * changing avatar, frame and name and for system settings. On each activation, ActiveComplete runs
 * Creat (which binds the prefab and wires every button only the first time), then the base step,
 * then Show, the server clock and the bind-button state, and Update keeps the clock ticking once a
 * second. Avatar and frame picks only send a request, and ChangeHeadRet applies the server's
 * answer to SystemData and the panel. Settings toggles update SystemData and PreformanceStrategy
 * at once through SetSystemState, but go to PlayerPrefs only when the settings page is closed.
 * DeActive copies the current avatar and frame to the city main screen.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
internal class PlayerHead : UIBasePanel
{

	/// <summary>
	/// Shared instance returned by Instance(); the constructor also writes it, so the most recently
	/// constructed panel is the one returned.
	/// </summary>
	public static PlayerHead m_PlayerHead;
	/// <summary>
	/// View component of FrameObj, fetched in Creat on first activation; almost every method
	/// dereferences it, so they depend on Creat having run.
	/// </summary>
	public UI_PlayerHeadMailUI m_PlayerHeadInfo;
	/// <summary>
	/// Also serves as the first-initialisation flag: Creat binds the prefab and wires listeners
	/// only while this is unset (Unity null check).
	/// </summary>
	public GameObject m_PlayerHeadPrefab;

	/// <summary>
	/// Set from the clicked item just before the change request is sent; the displayed avatar
	/// changes only when ChangeHeadRet receives the reply.
	/// </summary>
	public int mChoseHeadID = 0;
	public int mChoseQuiltyID = 0;

	/// <summary>
	/// Maps each created avatar clone back to its head ID for ChoseHead; only grows, because the
	/// per-category dictionaries below stop an ID from being created twice.
	/// </summary>
	Dictionary<GameObject,int> HeadClickdic = new Dictionary<GameObject, int>();//头像列表
	Dictionary<GameObject,int> QuiltyClickdic = new Dictionary<GameObject, int>();//生效边框列表
	/// <summary>
	/// Keyed by frame ID so reopening the frame page does not create a second item for a frame
	/// already shown; the same role for unmet frames is held by NoClearQuiltydic.
	/// </summary>
	Dictionary<int,GameObject> ClearQuiltydic = new Dictionary<int, GameObject>();//可达到边框列表
	Dictionary<int,GameObject> NoClearQuiltydic = new Dictionary<int, GameObject>();//不可达到边框列表
	/// <summary>
	/// These three dictionaries keep avatar clones alive between openings of the avatar page, and
	/// each one's count decides its list's rows and position in CanChangeHeroHead.
	/// </summary>
	Dictionary<int,GameObject> NomalHeroHead = new Dictionary<int, GameObject>();//普通头像列表
	Dictionary<int,GameObject> QulityHeroHead = new Dictionary<int, GameObject>();//进阶头像列表
	Dictionary<int,GameObject> LordHeroHead = new Dictionary<int, GameObject>();//领主头像列表
	public UI_PlayerHeadQualityUI mUI_PlayerHeadQualityUI;

	/// <summary>
	/// Values 1, 2 and 3 are stored straight into m_nRunEffect and cast to ePreformanceLv, so they
	/// must line up with that enum's Low, Middle and High for SetSystemState to light the right
	/// button.
	/// </summary>
	Dictionary<GameObject,int> ViewSetBtn = new Dictionary<GameObject, int>();//查看式样设置按钮


	/// <summary>
	/// Working copies of the settings; the initialisers only hold until InitSystemSetting loads
	/// real values, SetSystemState pushes them out, and SaveSetting persists them.
	/// </summary>
	public bool m_bPlayMusic = true;
	public bool m_bPlaySound = true;
	public bool m_bPushMsg = true;
	public bool m_bEnergyConserving = true;
	public int m_nRunEffect = (int)ePreformanceLv.High;
	public bool m_bRealTimeShadowON = false;
	/// <summary>
	/// Registers itself as the shared instance and sets bHistory to false before anything else can
	/// use the panel.
	/// </summary>
	public PlayerHead(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
		:base(id, resName, impower)
	{
		m_PlayerHead = this;
		this.bHistory = false;
	}
	/// <summary>
	/// 窗体接口
	/// </summary>
	/// <param name="arg"></param>
	public override void Active(object arg)
	{
		base.Active(arg);
		// Restarts Update's one-second clock from the moment of activation.
		this.fTimeTemp = Time.time;
	}
	/// <summary>
	/// Creat must come before Show, because Show reads m_PlayerHeadInfo, which Creat sets on first
	/// activation; CalTime fills the clock at once instead of after the first second.
	/// </summary>
	protected override void ActiveComplete ()
	{
		Creat();
		base.ActiveComplete();
		Show();
		//刷新服务器时间
		CalTime();
		freshBindBtnState();
	}
	public override void DeActive()
	{
		// Runs on every close, including those made by the GoVIP and OpenKing buttons, so the city
		// screen always ends up showing head type 1 and frame type 2 for the stored IDs.
		UI_CityMainLogic.Instance().m_UIinfo.m_Head_Avatar.atlas =m_PlayerHeadInfo.m_Sprite_HeadIcon.atlas;
		UI_CityMainLogic.Instance().m_UIinfo.m_Head_Avatar.spriteName = CData_PlayerHead.GetInstance().GetValue_ByHeadTypeAndHeadID(1,UnitySystemConf.SystemData.m_ucHeadID).m_HeadIcon;
		UI_CityMainLogic.Instance().m_UIinfo.m_HeadQuality_Avatar.spriteName = CData_PlayerHead.GetInstance().GetValue_ByHeadTypeAndHeadID(2,UnitySystemConf.SystemData.m_ucFrameID).m_HeadIcon;
		UI_CityMainLogic.Instance().RefreshAvatName();

		base.DeActive();
	}
	/// <summary>
	/// Time.time of the last clock refresh; compared against in Update.
	/// </summary>
	private float fTimeTemp;
	/// <summary>
	/// 得到窗体实例
	/// </summary>
	/// <returns></returns>
	public static PlayerHead Instance()
	{
		// Lazily builds the panel with its fixed frame ID and prefab when no instance exists yet.
		if (m_PlayerHead == null)
		{
			m_PlayerHead = new PlayerHead(FrameID.FRFRAME_PlAYERHEAD, Enum_PrefabName.UI_PlayerHeadMail);
		}
		return m_PlayerHead;
	}
	public void Creat()
	{
		// Everything inside runs once per panel instance; later activations only refresh the lord
		// title.
		if (!m_PlayerHeadPrefab)
		{
			m_PlayerHeadPrefab = FrameObj;
			m_PlayerHeadInfo = m_PlayerHeadPrefab.GetComponent<UI_PlayerHeadMailUI>();
			Initialization();
		}
		// Runs on every activation so the title tracks m_ucCommandLv changes made while the panel
		// was closed.
		RefreshLordInfo();
	}
	//初始化
	void Initialization()
	{
		// Cleared first because Dictionary.Add throws on a key that is already present.
		ViewSetBtn.Clear();
		ViewSetBtn.Add(m_PlayerHeadInfo.m_Button_viewsetbt1,1);
		ViewSetBtn.Add(m_PlayerHeadInfo.m_Button_viewsetbt2,2);
		ViewSetBtn.Add(m_PlayerHeadInfo.m_Button_viewsetbt3,3);


		// Handlers are assigned with = rather than +=, so a repeated call would replace, not
		// stack, them.
		UIEventListener.Get(m_PlayerHeadInfo.m_Button_closebg).onClick = ClosePlayerHead;
		UIEventListener.Get(m_PlayerHeadInfo.m_Button_ChangeHead).onClick = OpenChangeHead;
		UIEventListener.Get(m_PlayerHeadInfo.m_Button_closeChangeHead).onClick = CloseChangeHead;
		UIEventListener.Get(m_PlayerHeadInfo.m_Button_ChangeHeadWide).onClick = OpenChangeQuality;
		UIEventListener.Get(m_PlayerHeadInfo.m_Button_closeChangeQuality).onClick = CloseChangeQuality;
		UIEventListener.Get(m_PlayerHeadInfo.m_Button_btChangeName).onClick = OpenChangeName;
		UIEventListener.Get(m_PlayerHeadInfo.m_Button_CheckCancel).onClick = CloseChangeName;
		UIEventListener.Get(m_PlayerHeadInfo.m_Button_systemset).onClick = OpenSystemSet;
		UIEventListener.Get(m_PlayerHeadInfo.m_Button_closeSetbg).onClick = CloseSystemSet;
		UIEventListener.Get(m_PlayerHeadInfo.m_Button_ChangeLoder).onClick = OpenKing;
		UIEventListener.Get(m_PlayerHeadInfo.m_Button_backlogin).onClick = GoBack;
		UIEventListener.Get(m_PlayerHeadInfo.m_Button_GoVIP).onClick = GoVIP;
		UIEventListener.Get(m_PlayerHeadInfo.m_Button_RankName.gameObject).onClick = RankName;
		UIEventListener.Get(m_PlayerHeadInfo.m_Button_CheckOk.gameObject).onClick = CheckOk;
        UIEventListener.Get(m_PlayerHeadInfo.m_Button_systemnotice).onClick = OpenSyStemNotice;
		UIEventListener.Get(m_PlayerHeadInfo.m_Button_musicsetbt1).onClick = OnBtnMusicSet;
		UIEventListener.Get(m_PlayerHeadInfo.m_Button_voicesetbt1).onClick = OnBtnSoundSet;
		UIEventListener.Get(m_PlayerHeadInfo.m_Button_messageset1).onClick = OnBtnPushMsgSet;
		UIEventListener.Get(m_PlayerHeadInfo.m_Button_shengdian1).onClick =  OnBtnEnergyConservingSet;
		UIEventListener.Get(m_PlayerHeadInfo.m_Button_viewsetbt1).onClick = OnBtnRunEffectSet;
		UIEventListener.Get(m_PlayerHeadInfo.m_Button_viewsetbt2).onClick = OnBtnRunEffectSet;
		UIEventListener.Get(m_PlayerHeadInfo.m_Button_viewsetbt3).onClick = OnBtnRunEffectSet;
		UIEventListener.Get(m_PlayerHeadInfo.m_Button_ChoiceLanguage).onClick = OnBtnOpenChoiceLanguage;
		UIEventListener.Get( m_PlayerHeadInfo.m_Button_FAQ).onClick = OnBtnFAQ;
		UIEventListener.Get(m_PlayerHeadInfo.m_Button_Shadow1).onClick = OnBtnRealTimeShadowSet;
		UIEventListener.Get(m_PlayerHeadInfo.m_Button_BindingFB).onClick = OnButton_BindingFB;
		InitSystemSetting();

		//VIP特效  为了设置层级，货到对应VIP等级背景旁边
		Game.ResourceManager.Instance.AddTaskLoad("common_ui_vip",EffectCallBack);
	}
	//设置页面
	void InitSystemSetting()
	{
		//设置保存处理
		m_bPlayMusic = UnitySystemConf.SystemData.m_SystemSetting.m_bPlayMusic;
		m_bPlaySound = UnitySystemConf.SystemData.m_SystemSetting.m_bPlaySound;
		m_bPushMsg = UnitySystemConf.SystemData.m_SystemSetting.m_bPushMsg;
		
		// Energy saving, shadow and effect level are read from PreformanceStrategy, not from
		// SystemData like the sound and push flags.
		m_bEnergyConserving = PreformanceStrategy.Instance.m_bEnergyConserving;
		m_bRealTimeShadowON = PreformanceStrategy.Instance.m_bRealTimeShadowON;
		m_nRunEffect = (int)PreformanceStrategy.Instance.customPreformanceLv;	
		// Writes the loaded values straight back and sets each toggle's on/off sprite so the page
		// opens matching the stored state.
		SetSystemState();
		
		//语言
		CData_LanguageChange_Element languageData = CData_LanguageChange.GetInstance().GetValue_ByLanguageID(CLanguage.GetCurLanguageID());
		// When the current language has no row, the flag sprite from the prefab is left as it is.
		if(!languageData.GetError())
		{
			m_PlayerHeadInfo.m_Sprite_CountryName.spriteName = languageData.m_LanguagePic;				
		}
	}
	
	/// <summary>
	/// Completion callback for the VIP effect load; a null result is ignored, otherwise the effect
	/// is instantiated and parented under m_VipEffPos with a reset local position and scale.
	/// </summary>
	void EffectCallBack(UnityEngine.Object obj)
	{
		if(obj == null)
		{
			return;
		}
		GameObject pre = UnityEngine.Object.Instantiate(obj, Vector3.zero, Quaternion.identity) as GameObject;
		pre.transform.parent = m_PlayerHeadInfo.m_VipEffPos.transform;
		pre.transform.localScale = Vector3.one;
		pre.transform.localPosition = Vector3.zero;
		pre.transform.localScale = Vector3.one;
		
		// Layering against the VIP background happens only when that background is assigned.
		if(m_PlayerHeadInfo.m_VipLevel_BG)
		{
			ChangeRenderQueue.SetGoBeforeTarget(pre, m_PlayerHeadInfo.m_VipLevel_BG);
		}

	}
    //领主
	public void SetUserLordName(int nLv)
	{
		// Nothing changes when no lord row exists for nLv or when the view is not yet bound.
		CData_Lords_Element lordData = CData_Lords.GetInstance().GetValue_ByLordLv(nLv);
		if(!lordData.GetError())
		{
			if ( m_PlayerHeadInfo )
			{
				m_PlayerHeadInfo.m_ui_AvatarTitlePos.spriteName = lordData.m_LordNamePic;
				m_PlayerHeadInfo.m_Label_PlayerLoder.text = lordData.m_LordName;
			}
		}
			
	}
    #region 头像界面 Show
    /// <summary>
    /// Hides all four sub-pages first so the panel always reopens on its main profile page, then
    /// refills every label from SystemData.
    /// </summary>
    public void Show()
	{
		m_PlayerHeadInfo.m_UI_ChangeHeadMain.SetActive(false);
		m_PlayerHeadInfo.m_UI_ChangeHeadQualityMain.SetActive(false);
		m_PlayerHeadInfo.m_UI_ChangeNameMain.SetActive(false);
		m_PlayerHeadInfo.m_UI_SystemSetMain.SetActive(false);

		RefishHead(UnitySystemConf.SystemData.m_ucHeadID);
		m_PlayerHeadInfo.m_Sprite_HeadWide.spriteName = CData_PlayerHead.GetInstance().GetValue_ByHeadTypeAndHeadID(2,UnitySystemConf.SystemData.m_ucFrameID).m_HeadIcon;
		m_PlayerHeadInfo.m_Label_PlayerName.text = UnitySystemConf.SystemData.m_strName;
		
		//领主等级
		SetUserLordName(CTools.Instance().CulcCurLordLv());

		//玩家等级
		int lastNeedExp = CData_Exp.GetInstance().GetValue_BytypeAndLevel(1,(int)UnitySystemConf.SystemData.m_ucLevel).m_NeedExp;
		// Experience is shown relative to the current level: level L's m_NeedExp is subtracted
		// from both the player's experience and level L+1's m_NeedExp. With row L at 1000, row L+1
		// at 1500 and 1200 experience, the label shows 200 of 500 and the bar is at 0.4.
		CData_Exp_Element exp = CData_Exp.GetInstance().GetValue_BytypeAndLevel(1,(int)UnitySystemConf.SystemData.m_ucLevel+1);
		float fExpMin = UnitySystemConf.SystemData.m_uiExp - lastNeedExp;
		int needExp = exp.m_NeedExp;
		float fExpMax = needExp- lastNeedExp;
		
		string strName = ParsedString.TwoValue("KingLvExp",new string[]{"%d"},fExpMin.ToString(),fExpMax.ToString());
		
		float fVal = fExpMin/fExpMax;
		// When no row exists for the next level, the text becomes the "HeroExpMax" attribute name
		// and the bar is forced full, replacing the ratio computed above.
		if ( exp.GetError())
		{
			CData_AttributeName_Element name = CData_AttributeName.GetInstance().GetValue_ByIndex("HeroExpMax");	
			strName = name.m_Name;
			fVal = 1.0f;
		}
		
		m_PlayerHeadInfo.m_PlayerExpmening.value = fVal;
		m_PlayerHeadInfo.m_Label_PlayerExps.text = strName;
		
		m_PlayerHeadInfo.m_Label_PlayerLeveNum.text = UnitySystemConf.SystemData.m_ucLevel.ToString();//玩家等级
		// The max label depends on m_ucCommandLv, not on the displayed m_ucLevel, and only on the
		// exact value 70.
		if (UnitySystemConf.SystemData.m_ucCommandLv == 70)
		{
			m_PlayerHeadInfo.m_Label_PlayerLeveMax.gameObject.SetActive(true);
		}
		else
		{
			m_PlayerHeadInfo.m_Label_PlayerLeveMax.gameObject.SetActive(false);
		}
		m_PlayerHeadInfo.m_Label_VipLevel.text = UnitySystemConf.SystemData.m_ucVipLv.ToString();//VIP等级

		//军团名称
		string unionName = string.Empty;
		// The union label falls back to the "Nulltext" attribute text (or an empty string if that
		// row is missing), and is replaced by the union's name whenever m_UnionInfo is set.
		CData_AttributeName_Element nullTextElem = CData_AttributeName.GetInstance().GetValue_ByIndex("Nulltext");	
		if ( !nullTextElem.GetError())
		{
			unionName = nullTextElem.m_Name;
		}
		if(UnitySystemConf.SystemData.m_UnionInfo!=null)//如果军团名称不为空 则赋值
			unionName = UnitySystemConf.SystemData.m_UnionInfo.m_szName;
		m_PlayerHeadInfo.m_Label_PlayerArmyName.text = unionName;	//玩家军团
		
		
		//英雄数量
		m_PlayerHeadInfo.m_Label_HeroNums.text = UnitySystemConf.SystemData.m_heroInfos.Count.ToString();
			
		//英雄携带最大兵力
		m_PlayerHeadInfo.m_Label_HeroMaxLv.text = CData_Exp.GetInstance().GetValue_BytypeAndLevel(1, (int)UnitySystemConf.SystemData.m_ucLevel).m_MaxHeroLv.ToString();
		
		//玩家ID
		m_PlayerHeadInfo.m_Label_AccountID.text=UnitySystemConf.SystemData.uID.ToString();
		
		//区服名字
		int serid = Mgr.UI.GetPanel<LoginServer>(FrameID.FRAME_LOGINSERVER).GetServerID();
		// The server name is filled only when the login server's ID is in the server dictionary;
		// otherwise the label keeps whatever text it had.
		if(Mgr.Instance.initServer.serverConfig.GetGameServerDic().ContainsKey(serid))
		{
			m_PlayerHeadInfo.m_Label_ServerName.text = Mgr.Instance.initServer.serverConfig.GetGameServerDic()[serid].ser_name;
		}
		ShowVIPForIOS();

	}
    /// <summary>
    /// 审核服不现实VIP
    /// </summary>
    void ShowVIPForIOS() 
	{
		// While InitServerConfig.bIosReview is set, the VIP background is hidden; otherwise it is
		// shown.
		bool bForShow = InitServerConfig.bIosReview;
		m_PlayerHeadInfo.m_VipLevel_BG.gameObject.SetActive(!bForShow);
	}
	#endregion
	void GoVIP(GameObject go)
	{
		// The recharge panel is opened and its page shown before this panel is closed, and closing
		// also runs DeActive's avatar copy.
		Mgr.UI.Active(FrameID.FRAME_RECHARGEVIP);
		Mgr.UI.GetPanel<CRechargeVip>(FrameID.FRAME_RECHARGEVIP).ShowPage(true);
		ClosePlayerHead(null);
	}
    #region 切换页面
    //头像框和晋升
    //可以切换的头像框
    public void CanChangeHeadQulity()
	{
		// Builds the frame page from head type 2 rows: condition type 1 compares the VIP level and
		// type 2 compares m_ucCommandLv with m_ConditionValue1. Met frames go under position 1
		// with a click handler, unmet ones under position 2 with none, and other condition types
		// are not shown.
		Dictionary<int, CData_PlayerHead_Element> list = CData_PlayerHead.GetInstance().GetValue_ByHeadType(2);
		int NulNum = 0;
		int NoNulNum = 0;
		foreach (var item in list.Values)
		{
			switch(CData_PlayerHead.GetInstance().GetValue_ByHeadTypeAndHeadID(2,item.m_HeadID).m_ConditionType)
			{
			case 1:
				if(UnitySystemConf.SystemData.m_ucVipLv>=CData_PlayerHead.GetInstance().GetValue_ByHeadTypeAndHeadID(2,item.m_HeadID).m_ConditionValue1)
				{
					if(!ClearQuiltydic.ContainsKey(item.m_HeadID))
					{
						GameObject pre = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_PlayerHeadQuality,m_PlayerHeadInfo.m_UI_HeadQualityPos1); 
						mUI_PlayerHeadQualityUI = pre.GetComponent<UI_PlayerHeadQualityUI>();
						mUI_PlayerHeadQualityUI.m_Label_Qualitydoc.text = "LabelHeadQualityPosID" + item.m_HeadID;
						mUI_PlayerHeadQualityUI.m_Sprite_QualityWide.spriteName = CData_PlayerHead.GetInstance().GetValue_ByHeadTypeAndHeadID(2,item.m_HeadID).m_HeadIcon;
						
						UIEventListener.Get(mUI_PlayerHeadQualityUI.m_Button_QualityWide).onClick = ChoseQuilty;
						// Only reachable frames are put in QuiltyClickdic, so ChoseQuilty can be
						// triggered only for frames whose condition was met when they were
						// created.
						QuiltyClickdic.Add(mUI_PlayerHeadQualityUI.m_Button_QualityWide,item.m_HeadID);
						ClearQuiltydic.Add(item.m_HeadID,pre);
						pre.SetActive(true);
					}
				}
				else
				{
					if(!NoClearQuiltydic.ContainsKey(item.m_HeadID))
					{
						GameObject pre = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_PlayerHeadQuality,m_PlayerHeadInfo.m_UI_HeadQualityPos2); 
						mUI_PlayerHeadQualityUI = pre.GetComponent<UI_PlayerHeadQualityUI>();
						
						mUI_PlayerHeadQualityUI.m_Label_Qualitydoc.text = "LabelHeadQualityPosID" + item.m_HeadID;
						mUI_PlayerHeadQualityUI.m_Sprite_QualityWide.spriteName = CData_PlayerHead.GetInstance().GetValue_ByHeadTypeAndHeadID(2,item.m_HeadID).m_HeadIcon;
						
						NoClearQuiltydic.Add(item.m_HeadID,pre);
						pre.SetActive(true);
					}
				}		
				break;
			case 2:
				if(UnitySystemConf.SystemData.m_ucCommandLv>=CData_PlayerHead.GetInstance().GetValue_ByHeadTypeAndHeadID(2,item.m_HeadID).m_ConditionValue1)
				{
					if(!ClearQuiltydic.ContainsKey(item.m_HeadID))
					{
						GameObject pre = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_PlayerHeadQuality,m_PlayerHeadInfo.m_UI_HeadQualityPos1); 
						mUI_PlayerHeadQualityUI = pre.GetComponent<UI_PlayerHeadQualityUI>();
						
						mUI_PlayerHeadQualityUI.m_Label_Qualitydoc.text = "LabelHeadQualityPosID" + item.m_HeadID;
						mUI_PlayerHeadQualityUI.m_Sprite_QualityWide.spriteName = CData_PlayerHead.GetInstance().GetValue_ByHeadTypeAndHeadID(2,item.m_HeadID).m_HeadIcon;
						
						UIEventListener.Get(mUI_PlayerHeadQualityUI.m_Button_QualityWide).onClick = ChoseQuilty;
						QuiltyClickdic.Add(mUI_PlayerHeadQualityUI.m_Button_QualityWide,item.m_HeadID);
						ClearQuiltydic.Add(item.m_HeadID,pre);
						pre.SetActive(true);
					}
				}
				else
				{
					if(!NoClearQuiltydic.ContainsKey(item.m_HeadID))
					{
						GameObject pre = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_PlayerHeadQuality,m_PlayerHeadInfo.m_UI_HeadQualityPos2); 
						mUI_PlayerHeadQualityUI = pre.GetComponent<UI_PlayerHeadQualityUI>();
						mUI_PlayerHeadQualityUI.m_Label_Qualitydoc.text = "LabelHeadQualityPosID" + item.m_HeadID;
						mUI_PlayerHeadQualityUI.m_Sprite_QualityWide.spriteName = CData_PlayerHead.GetInstance().GetValue_ByHeadTypeAndHeadID(2,item.m_HeadID).m_HeadIcon;
						NoClearQuiltydic.Add(item.m_HeadID,pre);
						pre.SetActive(true);
					}
				}						
				break;
			case 3:
				break;
			default:
				break;
			}
		}
		//头像框位置排序	
		foreach( int key in ClearQuiltydic.Keys)             
		{
			// Stacks items downward 140 units apart in key order, so the third item lands at y =
			// -280.
			ClearQuiltydic[key].transform.localPosition = new Vector3(0,-NulNum*140,0);
			NulNum++;      
		} 
		//不可选择头像框位置排序	
		foreach( int key in NoClearQuiltydic.Keys)             
		{
			NoClearQuiltydic[key].transform.localPosition = new Vector3(0,0-NoNulNum*140,0);
			NoNulNum++;      
		}
		Vector3 litNul1 = m_PlayerHeadInfo.m_UI_PlayerQualityList1.transform.localPosition;
		// Places the unmet list under the met one, 150 units per met item plus 80; with 3 met
		// frames it sits 530 below the first list.
		m_PlayerHeadInfo.m_UI_PlayerQualityList2.transform.localPosition = new Vector3(0,litNul1.y-(NulNum*150+80),0);
	}
	//选择头像框
	void ChoseQuilty(GameObject go)
	{
		// Looks up the frame ID of the clicked button and sends a type 2 change request; the
		// (byte) cast keeps only the low 8 bits of the ID.
		mChoseQuiltyID = QuiltyClickdic[go];
		C2SMsgChangeHead_Req sendmsg = new C2SMsgChangeHead_Req();
		sendmsg.m_ucHeadType = 2;
		sendmsg.m_ucHeadID = (byte)mChoseQuiltyID;
		object[] param =new object[]{sendmsg};  
		AppInvoker.CallServer((int)EMSG_ID.EMSG_ID_USER_CHANGEHEAD_REQ,param);
	}
	//头像
	public void CanChangeHeroHead()
	{

		// Only head type 1 rows are used. Condition type 1 with m_ConditionValue2 of 10 is always
		// available; other type 1 rows need a hero whose key equals the head ID with quality at
		// least m_ConditionValue2. Condition type 2 rows with m_ConditionValue1 of 0 are always
		// available; others need m_ucCommandLv at least that value.
		Dictionary<int, Dictionary<int, CData_PlayerHead_Element>>allplayhead = CData_PlayerHead.GetInstance().GetAll();//头像全部信息表
		int NomalNum = 0;
		int QualityNum = 0;
		int LordNum = 0;
		int nomalIndex = 0;
		int qualityIndex = 0;
		int lordIndex = 0;
		foreach (KeyValuePair<int, Dictionary<int, CData_PlayerHead_Element>> item in allplayhead)//切换界面 1：英雄头像 2：玩家边框
		{
			if(item.Key == 1)//如果是英雄头像
			{
				foreach( KeyValuePair<int, CData_PlayerHead_Element> item1 in item.Value)//按英雄头像格式，归纳表格信息
				{
					int headID = item1.Key;//头像ID
					CData_PlayerHead_Element item2 = item1.Value;
					if(item1.Value.m_ConditionType ==1)
					{
						if(item1.Value.m_ConditionValue2 == 10)//头像品质10为普通品质头像  在其他品质已图片底框区分
						{
							if(!NomalHeroHead.ContainsKey(headID))
							{
								GameObject clone = PlayerHeadObj(item2);
								clone.transform.parent = m_PlayerHeadInfo.m_UI_HeadPos1.transform;
								clone.transform.localPosition = Vector3.zero;
								clone.transform.localScale = new Vector3(1,1,1);
								NomalHeroHead.Add(headID,clone);			
								HeadClickdic.Add(clone,headID);//头像对应的ID加入ID解析列表
							}
						}
						else//其他品质头像
						{
							if(UnitySystemConf.SystemData.m_heroInfos.ContainsKey(headID))
							{
								if(item1.Value.m_ConditionValue2<=UnitySystemConf.SystemData.m_heroInfos[headID].m_heroQuality)//玩家英雄的品质大于头像可设置的品质
								{
									if(!QulityHeroHead.ContainsKey(headID))
									{
										GameObject clone = PlayerHeadObj(item2);
										clone.transform.parent = m_PlayerHeadInfo.m_UI_HeadPos2.transform;
										clone.transform.localPosition = Vector3.zero;
										clone.transform.localScale = new Vector3(1,1,1);
										QulityHeroHead.Add(headID,clone);	
										HeadClickdic.Add(clone,headID);						
									}
								}
							}
						}
					}
					else if(item1.Value.m_ConditionType ==2)//玩家达到领主等级才可设置自己的头像。
					{
						if(item1.Value.m_ConditionValue1==0)
						{
							if(!NomalHeroHead.ContainsKey(headID))
							{
								GameObject clone = PlayerHeadObj(item2);
								clone.transform.parent = m_PlayerHeadInfo.m_UI_HeadPos1.transform;
								clone.transform.localPosition = Vector3.zero;
								clone.transform.localScale = new Vector3(1,1,1);
								NomalHeroHead.Add(headID,clone);			
								HeadClickdic.Add(clone,headID);//头像对应的ID加入ID解析列表
							}
						}else
						{
							if(UnitySystemConf.SystemData.m_ucCommandLv>=item1.Value.m_ConditionValue1)
							{
								if(!LordHeroHead.ContainsKey(headID))
								{
									GameObject clone = PlayerHeadObj(item2);
									clone.transform.parent = m_PlayerHeadInfo.m_UI_HeadPos3.transform;
									clone.transform.localPosition = Vector3.zero;
									clone.transform.localScale = new Vector3(1,1,1);
									LordHeroHead.Add(headID,clone);			
									HeadClickdic.Add(clone,headID);//头像对应的ID加入ID解析列表																						
								}
							}
						}
					}
				}
			}
		}
		//头像默认排序		
		foreach( int key in NomalHeroHead.Keys)             
		{
			// Lays heads out five per row, 120 units apart; index 7 is column 2, row 1, at (240,
			// -120).
			NomalHeroHead[key].transform.localPosition = new Vector3(0+nomalIndex%5*120,0-((nomalIndex/5)*120),0);
			nomalIndex ++;      
		} 
		// The quality and lord lists are shown only when they hold at least one head; SetActive is
		// called only when the state actually changes.
		if(m_PlayerHeadInfo.m_UI_PlayerHeadList2.activeSelf != (QulityHeroHead.Count>0))
		{
			m_PlayerHeadInfo.m_UI_PlayerHeadList2.SetActive(QulityHeroHead.Count>0);
		}

		foreach( int key in QulityHeroHead.Keys)             
		{
			QulityHeroHead[key].transform.localPosition = new Vector3(0+qualityIndex%5*120,0-((qualityIndex/5)*120),0);
			qualityIndex ++;      
		} 
		if(m_PlayerHeadInfo.m_UI_PlayerHeadList3.activeSelf != (LordHeroHead.Count>0))
		{
			m_PlayerHeadInfo.m_UI_PlayerHeadList3.SetActive(LordHeroHead.Count>0);
		}
		
		foreach( int key in LordHeroHead.Keys)             
		{
			LordHeroHead[key].transform.localPosition = new Vector3(0+lordIndex%5*120,0-((lordIndex/5)*120),0);
			lordIndex ++;      
		} 	

		// Row count is the head count divided by 5, rounded up: 7 heads need 2 rows and 0 heads
		// need 0 rows.
		if(nomalIndex%5 == 0)//是否刚好填充列表     NomalNum            个数除以5的余数 求出行数
		{
			NomalNum = nomalIndex/5;
		}
		else//如果不是  就再加一行
		{
			NomalNum = nomalIndex/5+1;
		}
		
		if(qualityIndex%5 == 0)//是否刚好填充列表 QualityNum
		{
			QualityNum = qualityIndex/5;
		}
		else//如果不是  就再加一行
		{
			QualityNum = qualityIndex/5+1;
		}
		
		if(lordIndex%5 == 0)//是否刚好填充列表     LordNum            个数除以5的余数 求出行数
		{
			LordNum = lordIndex/5;
		}
		else//如果不是  就再加一行
		{
			LordNum = lordIndex/5+1;
		}
		
		//头像排序位置
		Vector3 litNul1 = m_PlayerHeadInfo.m_UI_PlayerHeadList1.transform.localPosition;
		// Each list is pushed down by 130 units per row of the lists above it, plus 60; with 7
		// normal heads (2 rows) and no quality heads, list 2 sits 320 and list 3 sits 380 below
		// list 1.
		m_PlayerHeadInfo.m_UI_PlayerHeadList2.transform.localPosition = new Vector3(0,litNul1.y-(NomalNum*130+60),0);
		m_PlayerHeadInfo.m_UI_PlayerHeadList3.transform.localPosition = new Vector3(0,litNul1.y-(NomalNum*130+60)-(QualityNum*130+60),0);
		
		// Every tracked head, old or new, gets ChoseHead again; since the handler is assigned
		// rather than added, it is never attached twice.
		foreach (GameObject item in HeadClickdic.Keys)
		{
			UIEventListener.Get(item).onClick = ChoseHead;
		}

	}
	//头像框
	GameObject PlayerHeadObj(CData_PlayerHead_Element cfg)
	{
		// Takes a UI_HeroHead2 item from the pool with no parent and adds a UIherohead component
		// on each call; the caller reparents and positions the item.
		GameObject obj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_HeroHead2, null);
		obj.AddComponent<UIherohead>();
		string strAtlasName = string.Empty;
		// The icon atlas is chosen by a substring of the icon name and then searched for by name
		// among the shared icon atlases.
		if(cfg.m_HeadIcon.Contains("mon_"))
		{
			strAtlasName = "newUIsource_Icon6";
		}
		else if(cfg.m_HeadIcon.Contains("HeroHead"))
		{
			strAtlasName = "newUIsource_Icon4";
		}
		UISprite sprite = obj.GetComponent<UI_HeroHead2UI>().m_Hero_HeadIcon;
		foreach (UIAtlas valA in Mgr.UI.CommAtlas.m_IconAtlas.Values)
		{
			if( valA && valA.name == strAtlasName )
			{
				sprite.atlas = valA;
				break;
			}
		}

		sprite.spriteName = cfg.m_HeadIcon;
		// Strips the hero-head item down to its root and icon before it is shown.
		CloseHeroIcon(obj);
		obj.SetActive(true);
		return obj;
	}
	//选择头像
	void ChoseHead(GameObject go)
    {
		// Looks up the clicked head's ID and sends a type 1 change request; the same byte
		// truncation applies as for frames.
		mChoseHeadID = HeadClickdic[go];
		C2SMsgChangeHead_Req sendmsg = new C2SMsgChangeHead_Req();
		sendmsg.m_ucHeadType = 1;
		sendmsg.m_ucHeadID = (byte)mChoseHeadID;
		object[] param =new object[]{sendmsg};  
		AppInvoker.CallServer((int)EMSG_ID.EMSG_ID_USER_CHANGEHEAD_REQ,param);
	}
	//关闭头像
	public void CloseHeroIcon(GameObject go)
	{
		// The true argument includes inactive children, and the result also contains the root
		// itself, which the name test below skips.
		Transform[] transNul = go.GetComponentsInChildren<Transform>(true);//所有自有Transform组件
		string iconname = go.GetComponent<UI_HeroHead2UI>().m_Hero_HeadIcon.name;//头像名字
		
		foreach (Transform item in transNul)
		{
			
			// Objects are matched by name, so any child named like the root or like the icon also
			// stays visible; only currently active objects are touched.
			if((item.name != go.name)&&(item.name != iconname)&&(item.gameObject.activeSelf))
			{
				item.gameObject.SetActive(false);
			}
		}
	}
	/// <summary>
	/// Applies the server's confirmed choice: type 1 stores a head ID, type 2 stores the same
	/// m_ucHeadID field as the frame ID, and any other type is ignored.
	/// </summary>
	public void ChangeHeadRet(S2CMsgChangeHead_Ret temp)
	{
		switch(temp.m_ucHeadType)
		{
		case 1:
			UnitySystemConf.SystemData.m_ucHeadID = temp.m_ucHeadID;
			RefishHead(UnitySystemConf.SystemData.m_ucHeadID);
			break;
		case 2:
			UnitySystemConf.SystemData.m_ucFrameID = temp.m_ucHeadID;
			RefishFrame(UnitySystemConf.SystemData.m_ucFrameID);
			break;
		default:
			break;
		}
	}
	/// <summary>
	/// Closing the avatar page here means a confirmed change also dismisses the chooser.
	/// </summary>
	public void RefishHead(int id)
	{
		m_PlayerHeadInfo.m_UI_ChangeHeadMain.SetActive(false);
		StaticMethod.SetPlayHeadPic(m_PlayerHeadInfo.m_Sprite_HeadIcon,id);			
		
	}
	
	public void RefishFrame(int id)//刷新头像框

	{
		// Likewise closes the frame page and redraws the frame from the head type 2 row for the
		// new ID.
		m_PlayerHeadInfo.m_UI_ChangeHeadQualityMain.SetActive(false);
		m_PlayerHeadInfo.m_Sprite_HeadWide.spriteName = CData_PlayerHead.GetInstance().GetValue_ByHeadTypeAndHeadID(2,id).m_HeadIcon;
	}
    #endregion

    #region 按钮点击
    /// <summary>
    /// 回登陆界面
    /// </summary>
    /// <param name="go"></param>
    void GoBack(GameObject go)
	{
		// Switches to the login music before the confirmation panel opens with the BackLogin
		// argument.
		MusicPlayer.PlayGameMusic(MusicPlayer.MuscicType.MT_LOGINVIEW);
		Mgr.UI.Active(FrameID.FRFRAME_MESSAGECONFIRM, Enum_RechargeRemind.BackLogin);
	}

	/// <summary>
	/// 打开领主
	/// </summary>
	/// <param name="go"></param>
	void OpenKing(GameObject go)
	{
		// When the lord function is not yet open, the button does nothing and this panel stays
		// open.
		if (!FunctionOpenLvl.CheckIsOpen(FunctionOpenLvl.PanelName.PN_LordButton))
		{
			return;
		}
		
		Mgr.UI.Active(FrameID.FRAME_ROlEFRAME,eRoleFrameSubType.Type_Lord);
		ClosePlayerHead(null);
	}

	void ClosePlayerHead(GameObject go)
	{
		DeActive();
	}

	void OpenChangeHead(GameObject go)
	{
		m_PlayerHeadInfo.m_UI_ChangeHeadMain.SetActive(true);
		// The page is activated before it is filled; items created on earlier openings are kept
		// and only new ones are added.
		CanChangeHeroHead();

	}
	void CloseChangeHead(GameObject go)
	{
		m_PlayerHeadInfo.m_UI_ChangeHeadMain.SetActive(false);
	}
	void OpenChangeQuality(GameObject go)
	{
		m_PlayerHeadInfo.m_UI_ChangeHeadQualityMain.SetActive(true);
		CanChangeHeadQulity();
	}
	void CloseChangeQuality(GameObject go)
	{
		m_PlayerHeadInfo.m_UI_ChangeHeadQualityMain.SetActive(false);
	}
	void OpenChangeName(GameObject go)
	{
		m_PlayerHeadInfo.m_UI_ChangeNameMain.SetActive(true);
		//如果免费次数没用完
		m_PlayerHeadInfo.m_Label_ChangeNameMainBG1.gameObject.SetActive(UnitySystemConf.SystemData.m_ucFreeTalkCount > 0);
		m_PlayerHeadInfo.m_Label_ChangeNameMainBG9.gameObject.SetActive(UnitySystemConf.SystemData.m_ucFreeTalkCount==0);
	}
	
	/// <summary>
	/// Works through Instance() and only after the prefab is bound: it increments
	/// m_ucFreeTalkCount, closes the name page and shows the stored name.
	/// </summary>
	public void RefreshPlayerName()
	{
		if(Instance().m_PlayerHeadPrefab)
		{
			UnitySystemConf.SystemData.m_ucFreeTalkCount++;
			Instance().m_PlayerHeadInfo.m_UI_ChangeNameMain.SetActive(false);
			Instance().m_PlayerHeadInfo.m_Label_PlayerName.text = UnitySystemConf.SystemData.m_strName;
		}
	}

	void CloseChangeName(GameObject go)
	{
		m_PlayerHeadInfo.m_UI_ChangeNameMain.SetActive(false);
	}
	void OpenSystemSet(GameObject go)
	{
		m_PlayerHeadInfo.m_UI_SystemSetMain.SetActive(true);
	}
	void CloseSystemSet(GameObject go)
	{
		m_PlayerHeadInfo.m_UI_SystemSetMain.SetActive(false);
		// Settings reach PlayerPrefs only here; toggles made without closing the page are live in
		// memory but not persisted.
		SaveSetting();
	}
	void RankName(GameObject go)
	{
		// CheckOk submits this label's text, not the input field's value.
		m_PlayerHeadInfo.m_Label_InChangeName.text = CreatePlayer.GetInstance().RandomName();

		m_PlayerHeadInfo.m_Input_InChangeName.GetComponent<UIInput>().value = CreatePlayer.GetInstance().RandomName();
	}
    void OpenSyStemNotice(GameObject go)
    {
        // Opens the notice panel at panel priority with null and false as its other arguments.
        Mgr.UI.Active(FrameID.FRAME_NOTICE, null, false, eUIPrioType.Prio_Panel);
    }
	void SaveSetting()
	{
		// Flags are stored as 1 or 0, and the effect level as its integer value.
		PlayerPrefs.SetInt(JsonHashIDs.PlayMusic, m_bPlayMusic ? 1 : 0);
		PlayerPrefs.SetInt(JsonHashIDs.PlaySound, m_bPlaySound ? 1 : 0);
		PlayerPrefs.SetInt(JsonHashIDs.PushMsg, m_bPushMsg ? 1 : 0);
		PlayerPrefs.SetInt(PreformanceStrategy.EnergyConserving, m_bEnergyConserving ? 1 : 0);
		PlayerPrefs.SetInt(PreformanceStrategy.RealTimeShadowON,m_bRealTimeShadowON?1:0);
		PlayerPrefs.SetInt(JsonHashIDs.RunEffect, m_nRunEffect);
	}

	//设置系统界面状态显示
	void SetSystemState()
	{
		// Pushes every working value into shared state first, then shows exactly one sprite of
		// each on/off pair.
		UnitySystemConf.SystemData.m_SystemSetting.m_bPlayMusic = m_bPlayMusic;
		UnitySystemConf.SystemData.m_SystemSetting.m_bPlaySound = m_bPlaySound;
		UnitySystemConf.SystemData.m_SystemSetting.m_bPushMsg = m_bPushMsg;
		PreformanceStrategy.Instance.m_bEnergyConserving = m_bEnergyConserving;
		PreformanceStrategy.Instance.m_bRealTimeShadowON = m_bRealTimeShadowON;
		
		UnitySystemConf.SystemData.m_SystemSetting.m_nRunEffect = m_nRunEffect;
		
		m_PlayerHeadInfo.m_Background_musicsetbt1.gameObject.SetActive( m_bPlayMusic );
		m_PlayerHeadInfo.m_Background_musicsetbt2.gameObject.SetActive( !m_bPlayMusic );

		m_PlayerHeadInfo.m_Background_voicesetbt1.gameObject.SetActive( m_bPlaySound );
		m_PlayerHeadInfo.m_Background_voicesetbt2.gameObject.SetActive( !m_bPlaySound );

		m_PlayerHeadInfo.m_Background_messageset1.gameObject.SetActive( m_bPushMsg );
		m_PlayerHeadInfo.m_Background_messageset2.gameObject.SetActive( !m_bPushMsg );

		m_PlayerHeadInfo.m_Background_shengdian1.gameObject.SetActive( m_bEnergyConserving );
		m_PlayerHeadInfo.m_Background_shengdian2.gameObject.SetActive( !m_bEnergyConserving );

		// At most one view-level background is lit; if m_nRunEffect matches none of Low, Middle or
		// High, none is.
		m_PlayerHeadInfo.m_Background_viewsetbt1.gameObject.SetActive(ePreformanceLv.Low==(ePreformanceLv)m_nRunEffect);
		m_PlayerHeadInfo.m_Background_viewsetbt2.gameObject.SetActive(ePreformanceLv.Middle==(ePreformanceLv)m_nRunEffect);
		m_PlayerHeadInfo.m_Background_viewsetbt3.gameObject.SetActive(ePreformanceLv.High==(ePreformanceLv)m_nRunEffect);

		m_PlayerHeadInfo.m_Background_Shadow1.gameObject.SetActive(m_bRealTimeShadowON);
		m_PlayerHeadInfo.m_Background_Shadow2.gameObject.SetActive(!m_bRealTimeShadowON);
	}
	
	public void RefreshLordInfo()
	{
		// Uses m_ucCommandLv directly rather than CulcCurLordLv as Show does, and sets the sprite
		// from the row without checking GetError.
		CData_Lords_Element lordData = CData_Lords.GetInstance().GetValue_ByLordLv((int)UnitySystemConf.SystemData.m_ucCommandLv);
		if ( m_PlayerHeadInfo && m_PlayerHeadInfo.m_ui_AvatarTitlePos)
		{
			m_PlayerHeadInfo.m_ui_AvatarTitlePos.spriteName = lordData.m_LordNamePic;			
		}
	}

	void OnBtnMusicSet(GameObject go)
	{
		m_bPlayMusic = !m_bPlayMusic;
		// The first argument picks the channel: false for music here, true for sound effects in
		// OnBtnSoundSet.
		MusicPlayer.SetMusicPlay(false, m_bPlayMusic);
		SetSystemState();
	}
	void OnBtnSoundSet(GameObject go)
	{
		m_bPlaySound = !m_bPlaySound;
		MusicPlayer.SetMusicPlay(true, m_bPlaySound);
		SetSystemState();
	}
	//languagechoice
	void OnBtnOpenChoiceLanguage(GameObject go)
	{
		Mgr.UI.Active(FrameID.FRAME_LANGUAGECHOICE);
	}
	
	void OnBtnPushMsgSet(GameObject go)
	{
		m_bPushMsg = !m_bPushMsg;
		SetSystemState();
	}
	void OnBtnEnergyConservingSet(GameObject go)
	{
		m_bEnergyConserving = !m_bEnergyConserving;
		SetSystemState();
		// After the flag flips, the current level is applied again so PreformanceStrategy picks up
		// the new flag.
		PreformanceStrategy.Instance.SetPreformanceLv((ePreformanceLv)m_nRunEffect);
	}

	void OnBtnRealTimeShadowSet(GameObject go)
	{
		m_bRealTimeShadowON = !m_bRealTimeShadowON;
		SetSystemState();
		PreformanceStrategy.Instance.SetPreformanceLv((ePreformanceLv)m_nRunEffect);
	}

	void OnButton_BindingFB(GameObject go)
	{
		// Binding is offered only to guest and test accounts; for any other type the button is
		// hidden and no SDK call is made.
		if(	eAccountType.eAccount_Guest!=SdkConector.g_AccountType	&& 
			eAccountType.eAccount_Test!=SdkConector.g_AccountType)
		{
			m_PlayerHeadInfo.m_Button_BindingFB.SetActive(false);
			return;
		}
		// The flag is set before the SDK login starts.
		SdkConector.g_IsBindAccount = true;
		SdkConector.SdkBindLogin();
	}

	//发送绑定账号请求
	public void SendRequestBindAccount( string strNewAccount)
	{
		// Sends the stored bind token and the new account identity to the server; the reply is not
		// handled in this class.
		CCSMsgRequestBindAccount msg = new CCSMsgRequestBindAccount();
		msg.m_strToken = SdkConector.g_strReqBindToken;
		msg.m_strNewUserIdentity = strNewAccount;
		ILog.Warn( "yyjw request bind account :" + strNewAccount );

		object[] param =new object[]{msg};  
		AppInvoker.CallServer((int)EMSG_ID.EMSG_ID_REQ_BIND_ACCOUNT,param);
	}

	//刷新绑定账号按钮
	public void freshBindBtnState()
	{
		// Safe to call before the view is bound; each element is updated only if assigned.
		if(null==m_PlayerHeadInfo)
		{
			return;
		}
		if(null!=m_PlayerHeadInfo.m_Button_BindingFB)
		{
			// The bind button shows for guest or test accounts, and the completion label only for
			// 3rdPlat accounts.
			m_PlayerHeadInfo.m_Button_BindingFB.SetActive(eAccountType.eAccount_Guest == SdkConector.g_AccountType
				||eAccountType.eAccount_Test == SdkConector.g_AccountType);
		}
		if(null!=m_PlayerHeadInfo.m_Label_BindingComplete)
		{
			m_PlayerHeadInfo.m_Label_BindingComplete.gameObject.SetActive(eAccountType.eAccount_3rdPlat == SdkConector.g_AccountType);
		}
	}

	void OnBtnRunEffectSet(GameObject go)
	{
		// Clicks from unknown buttons leave the level unchanged but still refresh the toggles.
		if(ViewSetBtn.ContainsKey(go))
		{
			m_nRunEffect = ViewSetBtn[go];
			PreformanceStrategy.Instance.SetPreformanceLv((ePreformanceLv)m_nRunEffect);
		}
		SetSystemState();
	}

	void OnBtnFAQ(GameObject go)
	{
		// The FAQ opens only when SdkConector.g_useAndroidAndIos is set; otherwise the click does
		// nothing.
		if(SdkConector.g_useAndroidAndIos)
		{
			SdkConector.SdkHelpshiftShowFAQs();
		}
	}
	/// <summary>
	/// 确定修改名字
	/// </summary>
	/// <param name="go"></param>
	void CheckOk(GameObject go)
	{
		SendChangeNameMsg(m_PlayerHeadInfo.m_Label_InChangeName.text);
	}
	
	//发送改名消息
	public void SendChangeNameMsg( string strName)
	{
		C2SMsgRegisterName msg = new C2SMsgRegisterName();
		// Checks run in order: banned words first, then UTF-8 byte length between 4 and
		// m_MAXNAMELENGTH; each failure shows its own tip and sends nothing. "abc" (3 bytes) is
		// rejected, while two CJK characters (6 bytes) pass the length check.
		if(GameUtility.GetInstance().HaveUndueWord( strName ) )
		{
            MessageTip.Instance().Creat(Enum_MessageTipType.NameInvalid);
			return;	
		}

		byte[] bUserName = System.Text.Encoding.UTF8.GetBytes(strName );
		if( bUserName.Length < 4 || bUserName.Length > ClientComm.m_MAXNAMELENGTH )
		{
            MessageTip.Instance().Creat(Enum_MessageTipType.NameLengthWrong);
			return;
		}

		// The name travels in a fixed-size buffer of m_MAXNAMELENGTH bytes, zero-filled after the
		// copied name.
		msg.m_Username = new byte[ClientComm.m_MAXNAMELENGTH];
		bUserName.CopyTo(msg.m_Username, 0);
		object[] param =new object[]{msg};  
		
		AppInvoker.CallServer((int)EMSG_ID.EMSG_ID_USER_REGISTNAME_REQ,param);
	}
	#endregion

	void CalTime()
	{
		// Shows the server time, not the device time, in year/month/day hour:minute:second form.
		DateTime serverTime = CTools.Instance().GetServerTm();
		
		string time = serverTime.ToString("yyyy/MM/dd  HH:mm:ss");
		m_PlayerHeadInfo.m_Label_SeverTime.text = time;
	}
	
	public override void Update()
	{
		// Refreshes the clock once more than a second has passed since the last refresh or since
		// activation.
		if(Time.time - fTimeTemp >1.0f)
		{
			CalTime();	
			fTimeTemp = Time.time;
		}
	}
}

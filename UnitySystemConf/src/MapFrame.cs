/*
 * Runs the world map screen. For the current map and difficulty it builds the 3D stage markers,
 * map monsters, random event nodes and the walking leader model, moves the map camera, and sends
 * the player on to stage, reward or map-change screens. ActiveComplete resets the view and calls
 * RefreshShow, which goes through ChangePassDifficulty into the LoadExpression coroutine; that
 * coroutine waits for the leader model, then ChangeEctype builds or shows the markers and
 * AdjustmentState places or animates the camera. Update polls the event countdown, the camera
 * slide and monster clicks every frame. Progress is compared as chapter * 1000 + stage index, with
 * the player's own progress written as map ID * 1000 + ectype index + 1, and m_bTrigger blocks
 * clicks while a rebuild is under way.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Game;
using UnityEngine;
class MapFrame : UIBasePanel
{
	public MapFrame(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default) : base(id, resName, impower)
	{
	}

	//聚集效果点
	private static readonly Vector3 m_animOffset = new Vector3(0, -2f, 5);

	/// <summary>
	/// Key in m_ramDic of the chest node last clicked. For chests that key is the slot index 0 or
	/// 1, which BoxAward also passes to RemoveBoxData to clear the matching saved triple.
	/// </summary>
	private int chestMarkID;
	/// <summary>
	/// While true, CameraMove slides the map camera toward m_originCamPos each frame; OnInitSurface
	/// clears it on arrival.
	/// </summary>
	public bool m_cameraMove;
	private bool m_autoLoad = false;
	/// <summary>
	/// When true, LoadExpression plays the cloud effect with delays and AdjustmentState starts the
	/// camera away from its target so it glides in. OnInitSurface sets it true after each settle,
	/// and jumps to another map set it false so the arrival snaps.
	/// </summary>
	private bool m_playMarkAnim = false;

	/// <summary>
	/// Set by a stage marker click; GotoEctypeAnim then zooms the camera toward m_EctypePassCamPos
	/// until it is within 0.02 units.
	/// </summary>
	public bool m_goingToEctype = false;
	/// <summary>
	/// Set by OnSetReturnAnim; ReturnFromEctypeAnim then moves the camera back to the point the
	/// zoom started from.
	/// </summary>
	public bool m_returnFromEctype = false;
	public WMapLeadCtrl m_Leader;
	public float m_LineActionTime = 0f;

	public bool m_beUnlockNewPass = false;
	public bool m_curToUnlockAch = false;

	public Transform m_curUnlockCloud;

	private GameObject common_guanka_guangzhu;
	public Transform m_EAFparent;

	/// <summary>
	/// Config ID of the furthest marker the player has reached on this map and type, chosen in
	/// InitFalg; CreatFlag hangs the light pillar effect on it. It keeps its old value when the map
	/// has no markers.
	/// </summary>
	public int m_curFlagId = 0;
	public bool m_mainlistOpend;
	/// <summary>
	/// Set when a jump to the blood feast node first needs a map load or a type switch;
	/// AdjustmentState sees it after the rebuild and calls GotoBloodPos again to finish the camera
	/// move.
	/// </summary>
	private bool bFindBlood = false;
	/// <summary>
	/// Same as bFindBlood, but for the chest jump in GotoBoxPos.
	/// </summary>
	private bool bFindBox = false;
	public bool m_bFirstEctypeAch;

	/// <summary>
	/// Read and cleared by AutoOpenSurface to run the marker unlock sequence instead of opening the
	/// stage panel.
	/// </summary>
	public bool m_bUnlockFlag;
	/// <summary>
	/// Seconds gathered since the countdown labels were last rewritten; RefreshTime updates them
	/// once this reaches one second.
	/// </summary>
	private float m_runTimer;
	/// <summary>
	/// Countdown in seconds seen at the previous label update. It is zero until the first update,
	/// so that first update can never count as reaching a slot.
	/// </summary>
	private double m_lastCountDown;
	/// <summary>
	/// Set once the request for new random points has been sent; RefreshTime stays idle until
	/// UpgradeRandomInfo clears it.
	/// </summary>
	private bool m_BeSeneRefreshMsg;
	/// <summary>
	/// Button highlight effects for the blood feast and event tip buttons, made by
	/// CreateBloodEffect and CreateBloodEffect2 and destroyed whenever the special nodes are
	/// rebuilt or the view is reset.
	/// </summary>
	private GameObject m_bloodEff;
	private GameObject m_bloodEff2;

	/// <summary>
	/// When true, AutoOpenSurface does nothing.
	/// </summary>
	public bool m_lastPassInMap = false;
	/// <summary>
	/// True only when InitView finds the player's general progress at map 1 with ectype index 0.
	/// The first general marker click then shows the leader's unlock view once and clears the flag;
	/// the elite flag below does the same for elite progress.
	/// </summary>
	private bool _beFirstClickFlag = false;
	private bool _beFirstClickEliteFlag = false;

	public List<Transform> m_GeneralClouds = new List<Transform>();
	public List<Transform> m_EliteClouds = new List<Transform>();

	public MapFrameUI Script
	{
		get
		{
			// Fetched with GetComponent on every access, so callers get null while the frame
			// object does not exist.
			return FrameObj ? FrameObj.GetComponent<MapFrameUI>() : null;
		}
	}

	/// <summary>
	/// Map shown now. ChangePassDifficulty copies it from the world map data, and
	/// ClickChangePassType lowers it when the other type has not reached this map.
	/// </summary>
	public int m_curMapId = 0;

	public bool AutoLoad
	{
		get { return m_autoLoad; }
		set { m_autoLoad = value; }
	}

	public bool PlayMarkAnim
	{
		get { return m_playMarkAnim; }
		set { m_playMarkAnim = value; }
	}

	/// <summary>
	/// Difficulty whose markers are shown; ChangePassDifficulty keeps it equal to the world map
	/// PassType.
	/// </summary>
	public PassTypeEnmu m_curPassType = PassTypeEnmu.General;

	/// <summary>
	/// 路标
	/// </summary>
	private Dictionary<int, GameObject> m_flagDic = new Dictionary<int, GameObject>();
	/// <summary>
	/// Elite stage markers keyed by world config ID, beside the general ones in m_flagDic.
	/// CreatFlag picks the dictionary from the world map PassType and uses Add, which throws on a
	/// repeated key, so ResetView must clear both before markers are rebuilt.
	/// </summary>
	private Dictionary<int, GameObject> m_eliteFlagDic = new Dictionary<int, GameObject>();
	private Dictionary<int, GameObject> m_eliteAchieveFlagDic = new Dictionary<int, GameObject>();

	/// <summary>
	/// 存储所有小红点的对象
	/// </summary>
	public Dictionary<int, GameObject> m_MapPointDic = new Dictionary<int, GameObject>();

	/// <summary>
	/// Label panel of each marker keyed by world config ID, filled together with m_MapPointDic in
	/// CreatFlag so AutoOpenSurface can hide the newly unlocked marker's label.
	/// </summary>
	public Dictionary<int, UI_MapPoint_AllUI> m_UIInfoDic = new Dictionary<int, UI_MapPoint_AllUI>();

	public Dictionary<int, GameObject> FlagDic
	{
		get { return m_flagDic; }
	}

	public Dictionary<int, GameObject> EliteFlagDic
	{
		get { return m_eliteFlagDic; }
	}

	public Dictionary<int, GameObject> EliteAchieveFlagDic
	{
		get
		{
			return m_eliteAchieveFlagDic;
		}
	}

	/// <summary>
	/// 随机节点
	/// </summary>
	private Dictionary<int, GameObject> m_ramDic = new Dictionary<int, GameObject>();

	/// <summary>
	/// 据点
	/// </summary>
	private Dictionary<int, GameObject> m_castleDic = new Dictionary<int, GameObject>();

	/// <summary>
	/// 特效
	/// </summary>
	private Dictionary<int, GameObject> m_effectObj = new Dictionary<int, GameObject>();

	/// <summary>
	/// Spawned map monsters keyed by world config ID: general stages here, elite in m_MonsterPool2,
	/// elite achievement in m_MonsterPool3. MonsterClickEvent searches all three to turn a clicked
	/// object back into its config.
	/// </summary>
	private Dictionary<int, GameObject> m_MonsterPool = new Dictionary<int, GameObject>();
	private Dictionary<int, GameObject> m_MonsterPool2 = new Dictionary<int, GameObject>();
	private Dictionary<int, GameObject> m_MonsterPool3 = new Dictionary<int, GameObject>();

	/// <summary>
	/// Pending monster loads, each the unit resource name with the config ID appended, so UnitA
	/// with ID 7 gives UnitA7; CreatMonster strips the loaded object's name to get the ID back.
	/// </summary>
	private List<string> m_MonsterTask = new List<string>();

	/// <summary>
	/// Monsters playing a click reaction, with their collider off until ClickMonster counts their
	/// time down.
	/// </summary>
	private List<ActionMonster> m_actionMonster = new List<ActionMonster>();

	/// <summary>
	/// Units per second for CameraMove. GotoBloodPos and GotoBoxPos raise it to 50 for long jumps,
	/// and CameraMove puts it back to 5 on arrival.
	/// </summary>
	private float cameraSpeed = 5f;

	private string m_starWardEffName = "common_ui_starreward1";

	public override void Active(object arg)
	{
		base.Active(arg);

		GUIRoot.Instance.ExceptionSceneAdapt(Script.m_3D_Camera);
		GUIRoot.Instance.ExceptionSceneAdapt(Script.m_UI_2D_Info);
	}

	/// <summary>
	/// Clears anything left from a previous visit before RefreshShow rebuilds. ResetView also sets
	/// m_bFirst, so ChangePassDifficulty does not skip the rebuild even when the type is unchanged.
	/// </summary>
	protected override void ActiveComplete()
	{
		base.ActiveComplete();
		ResetView();
		RefreshShow();

		Mgr.UI.Active(FrameID.FRAME_ECTYPEMENU);
		SystemGlobal.m_CollegeTouchMove = true;
	}

	/// <summary>
	/// Starts the map tutorial only for players whose rookie step is 0 or 1, and only when the
	/// tutorial found for the map condition has an ID above that step, so a step already passed is
	/// not replayed.
	/// </summary>
	public void GuideStart()
	{
		//进地图引导
		if (UnitySystemConf.SystemData.m_ucRookieStep <= 1 )
		{
			int guideId = CTutorial.GetIdByCondition(CTutorial.OnTutorCondition.TC_MapFrame, 0);
			if ( guideId > 0 && UnitySystemConf.SystemData.m_ucRookieStep < guideId )
			{
				CTutorial.Begin(guideId);
			}
		}
	}

	/// <summary>
	/// Leaves the map: plays the back sound, closes this frame, loads the main city scene through
	/// the loading screen and records in GameAllEx that the move came from the map.
	/// </summary>
	public void OnEnterCity(GameObject go)
	{
		MusicPlayer.StartPlayMusic(CTools.Instance().GetMusicNameByType(BtnMusicType.BtnMusic_back),
									false, 1, true);
		Mgr.UI.DeActive(FrameID.MAP_FRAME);
		//进入UI加载场景
		UISceneLoading.Instance.StartLoadScene(UISceneLoading.Instance.MainCitySceneName, true);
		GameAllEx.Instance.SetFromMapOrMaincity(true);
        UI_CityMainLogic.Instance().DestoryMusic();
	}

	/// <summary>
	/// One-time wiring of the frame's widgets. SwipeGestures is added here because GetTargetPos
	/// later reads it from the camera to set the drag bounds.
	/// </summary>
	protected override void InitView()
	{
		Script.m_Manage_Camera.AddComponent<SwipeGestures>();
		// Parent for elite-only objects under the 3D root; ChangeEctype shows it only in elite
		// mode.
		m_EAFparent = new GameObject("EAFparent").transform;
		m_EAFparent.parent = Script.m_Three_Root.transform;
		m_EAFparent.localScale = Vector3.one;

		UIEventListener.Get(Script.m_BackHome).bPlayBtnMusic = false;
		UIEventListener.Get(Script.m_BackHome).onClick = OnEnterCity;
        UIEventListener.Get(Script.m_Sprite_baoxiang.gameObject).onClick = (go) =>
        {
            Mgr.UI.Active(FrameID.STARREWARD_FRAME);
        };
		UIEventListener.Get(Script.m_Button_HardType).onClick = ClickPassTypeElite;
		UIEventListener.Get(Script.m_Button_NomalType).onClick = ClickPassType;
		InitMapButton();
		// Clicks are allowed from the start; ChangePassDifficulty turns them off during each
		// rebuild.
		OnSetTrigger(true);

		SetScreenAdapt();

		// 引导准备
		_beFirstClickFlag = UnitySystemConf.SystemData.m_ucNowOrdinaryMapID == 1 &&
									UnitySystemConf.SystemData.m_ucNowOrdinaryEctypeIndex == 0;
		_beFirstClickEliteFlag = UnitySystemConf.SystemData.m_ucNowEliteMapID == 1 &&
									UnitySystemConf.SystemData.m_ucNowEliteEctypeIndex == 0;
	}

	private void ClickPassType(GameObject go)
	{
		ClickChangePassType(PassTypeEnmu.General);
	}
	private void ClickPassTypeElite(GameObject go)
	{
		ClickChangePassType(PassTypeEnmu.Elite);
	}

	/// <summary>
	/// Switches between general and elite. Elite needs its function to be open, and nothing happens
	/// while m_bTrigger is off during a rebuild.
	/// </summary>
	private void ClickChangePassType(PassTypeEnmu targetType)
	{
		bool bElite = targetType == PassTypeEnmu.Elite;
		if ( bElite && !FunctionOpenLvl.CheckIsOpen(FunctionOpenLvl.PanelName.PN_Button_HardType) )
			return;

		if ( !m_bTrigger )
			return;
		//副本类型
		m_curPassType = targetType;
		//最后到达的地图ID
		int maxLocation = bElite ? UnitySystemConf.SystemData.m_ucNowEliteMapID :
								UnitySystemConf.SystemData.m_ucNowOrdinaryMapID;
		// The target type may not have reached this map yet. For example, m_ucNowEliteMapID 2 with
		// m_curMapId 4 sends the player to map 2 through the server and closes this frame instead
		// of rebuilding in place.
		if ( m_curMapId > maxLocation )
		{
			m_curMapId = maxLocation;
			Mgr.Prop.WorldMap.PassType = targetType;
			Mgr.Prop.WorldMap.SetMapID(m_curMapId);
			Mgr.Prop.WorldMap.BeEnterMap = MapSource.map;
			DeActive();
			Mgr.RPC.Remote.worldMap(m_curMapId);

			return;
		}

		//通过副本难度和第几章第几个副本判断切换到另一个难度
		List<CData_EctypeCfg_Element> chapterList = Mgr.Prop.WorldMap.GetDictChaperIDListByID(m_curMapId);
		// Progress is written as map * 1000 + index + 1, so general progress at map 3, index 4 is
		// 3005. The loop below takes the chapter entry of the target type whose chapter * 1000 +
		// index equals that value as the selected pass and grid.
		int nowPass = UnitySystemConf.SystemData.m_ucNowOrdinaryMapID * 1000 +
						UnitySystemConf.SystemData.m_ucNowOrdinaryEctypeIndex + 1;
		if (bElite)
			nowPass = UnitySystemConf.SystemData.m_ucNowEliteMapID * 1000 +
						UnitySystemConf.SystemData.m_ucNowEliteEctypeIndex + 1;
		foreach (CData_EctypeCfg_Element item in chapterList)
		{
			CData_EctypeStoryCfg_Element storyCfg = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(item.m_EctypeID);
			if (storyCfg.m_EctypeAbility == (int)targetType
				&& storyCfg.m_ChapterID * 1000 + item.m_index == nowPass)
			{
				//存储选择的地图数据
				Mgr.Prop.WorldMap.SetPassID(item.m_EctypeID);
				Mgr.Prop.WorldMap.SetGridID(storyCfg.m_EctypeGID);
				break;
			}
		}

		// ResetView destroys the old markers, monsters and leader and sets m_bFirst, so
		// ChangePassDifficulty rebuilds everything for the new type.
		ResetView();
		ChangePassDifficulty(targetType);
		// A live UnityEngine object casts to true, so these two checks hide the general line in
		// elite mode and the elite line in general mode.
		if (m_Leader != null && m_Leader.m_MapNomalLine != null && (bool)m_Leader.m_MapNomalLine == bElite)
			m_Leader.m_MapNomalLine.SetActive(!bElite);
		if (m_Leader != null && m_Leader.m_MapHardLine != null && (bool)m_Leader.m_MapHardLine != bElite)
			m_Leader.m_MapHardLine.SetActive(bElite);
	}

	/// <summary>
	/// Builds one map-change button per WorldCamera config entry by cloning a template.
	/// MapButtonInfo is added to the template first so every clone carries it; Instantiate maps the
	/// template's child references to each clone's own children, so the itemInfo fields point into
	/// the clone.
	/// </summary>
	private void InitMapButton()
	{
		MapButtonInfo info = Script.m_Button_GoMap.AddComponent<MapButtonInfo>();
		info.m_lock = Script.m_GoMapLocked;
		info.m_mapIcon = Script.m_Background_GoMap;
		info.m_mapName = Script.m_Label_GoMap;
		info.m_mapRim = Script.m_Sprite_GoMapFrame;

		Dictionary<int, CData_WorldCamera_Element> dic = CData_WorldCamera.GetInstance().GetAll();
		m_loadButton.Clear();
		int mark = 0;
		foreach (var item in dic)
		{
			GameObject obj = GameObject.Instantiate(Script.m_Button_GoMap) as GameObject;
			MapButtonInfo itemInfo = obj.GetComponent<MapButtonInfo>();
			itemInfo.m_mapId = item.Key;
			itemInfo.m_mapName.text = item.Value.m_WorldName;

			obj.transform.parent = Script.m_MapButton.transform;
			// Buttons sit 350 units apart starting at -350: the first at -350, the second at 0,
			// the third at 350, in the order the config dictionary yields them.
			obj.transform.localPosition = new Vector3(-350 + 350 * mark, 0, 0);
			++mark;
			obj.transform.localScale = Vector3.one;

			UIEventListener.Get(obj).onClick = ChangeMap;
			m_loadButton.Add(item.Key, itemInfo);
		}
		// The template itself stays hidden; only the clones are shown.
		Script.m_Button_GoMap.SetActive(false);

		UIEventListener.Get(Script.m_Button_ShowMapList).onClick = ShowLoadButton;
		UIEventListener.Get(Script.m_Button_CloseMapChange).onClick = ClosedMapList;
	}

	private void ClosedMapList(GameObject go)
	{
		FadeMapButton();
	}

	/// <summary>
	/// Map-change buttons keyed by map ID. ChangeMap finds the clicked map by comparing
	/// GameObjects, and ShowLoadButton restyles each entry.
	/// </summary>
	public Dictionary<int, MapButtonInfo> m_loadButton = new Dictionary<int, MapButtonInfo>();

	/// <summary>
	/// Design-time local positions of the widgets SetScreenAdapt moves. They are captured once, so
	/// each adaptation starts from the original layout instead of adding offsets on top of earlier
	/// ones.
	/// </summary>
	Vector3 m_GameObject_MapListVec3;
	Vector3 m_GameObject_AreaNameVec3;
	Vector3 m_BackHomeVec3;
	Vector3 m_DifficulteSelVec3;
	Vector3 m_EctypeMenuPosVec3;
	Vector3 m_UI_EctypeMenuVec3;
	Vector3 m_Sprite_TopSliderVec3;
	Vector3 m_Sprite_BottomSliderVec3;
	Vector3 m_Button_EventTipVec3;
	Vector3 m_Button_BloodFeastVec3;

	/// <summary>
	/// 自适应于ipai、iphone4、3、2
	/// </summary>
	public override void SetScreenAdapt()
	{
		if (Script == null)
			return;

		// Moves edge widgets by the screen adaptation deltas, starting from their captured design
		// positions.
		ScreenAdapt fScreenAdapt = GUIRoot.Instance.GetScreenAdapt();

		if ( bInitScreenAdapt )
		{
			EffUtil.FilterNode(common_guanka_guangzhu);
			Game.ResourceManager.Instance.FilterGameObject(m_bloodEff, "");
		}

		// When the screen is not full screen and the camera field of view handles adaptation, the
		// widgets keep their layout and nothing moves.
		if (!fScreenAdapt.m_bUseFullScreen && fScreenAdapt.m_bUseCameraFov)
			return;

		if ( !bInitScreenAdapt )
		{
			bInitScreenAdapt = true;
			m_GameObject_MapListVec3	= Script.m_GameObject_MapList.transform.localPosition;
			m_GameObject_AreaNameVec3	= Script.m_GameObject_AreaName.transform.localPosition;
			m_BackHomeVec3				= Script.m_BackHome.transform.localPosition;
			m_DifficulteSelVec3			= Script.m_DifficulteSel.transform.localPosition;
			m_EctypeMenuPosVec3			= Script.m_EctypeMenuPos.transform.localPosition;
			m_Sprite_TopSliderVec3		= Script.m_Sprite_TopSlider.transform.localPosition;
			m_Sprite_BottomSliderVec3	= Script.m_Sprite_BottomSlider.transform.localPosition;
			m_Button_EventTipVec3		= Script.m_Button_EventTip.transform.localPosition;
			m_Button_BloodFeastVec3		= Script.m_Button_BloodFeast.transform.localPosition;
		}

		// Each widget is shifted from its saved position by the adapt deltas toward its own screen
		// edge. With m_fAdaptDeltaX 40 and m_fAdaptDeltaY 20, a map list saved at (500, 300) moves
		// to (460, 320), while the back-home button moves right and up by the same amounts.
		float x = m_GameObject_MapListVec3.x - fScreenAdapt.m_fAdaptDeltaX;
		float y = m_GameObject_MapListVec3.y + fScreenAdapt.m_fAdaptDeltaY;
		float z = m_GameObject_MapListVec3.z;
		Script.m_GameObject_MapList.transform.localPosition = new Vector3(x, y, z);

		x = m_GameObject_AreaNameVec3.x;
		y = m_GameObject_AreaNameVec3.y + fScreenAdapt.m_fAdaptDeltaY;
		z = m_GameObject_AreaNameVec3.z;
		Script.m_GameObject_AreaName.transform.localPosition = new Vector3(x, y, z);

		x = m_BackHomeVec3.x + fScreenAdapt.m_fAdaptDeltaX;
		y = m_BackHomeVec3.y + fScreenAdapt.m_fAdaptDeltaY;
		z = m_BackHomeVec3.z;
		Script.m_BackHome.transform.localPosition = new Vector3(x, y, z);

		x = m_DifficulteSelVec3.x + fScreenAdapt.m_fAdaptDeltaX;
		y = m_DifficulteSelVec3.y - fScreenAdapt.m_fAdaptDeltaY;
		z = m_DifficulteSelVec3.z;
		Script.m_DifficulteSel.transform.localPosition = new Vector3(x, y, z);

		x = m_EctypeMenuPosVec3.x - fScreenAdapt.m_fAdaptDeltaX;
		y = m_EctypeMenuPosVec3.y - fScreenAdapt.m_fAdaptDeltaY;
		z = m_EctypeMenuPosVec3.z;
		Script.m_EctypeMenuPos.transform.localPosition = new Vector3(x, y, z);

		x = m_Sprite_TopSliderVec3.x;
		y = m_Sprite_TopSliderVec3.y + fScreenAdapt.m_fAdaptDeltaY;
		z = m_Sprite_TopSliderVec3.z;
		Script.m_Sprite_TopSlider.transform.localPosition = new Vector3(x, y, z);

		x = m_Sprite_BottomSliderVec3.x;
		y = m_Sprite_BottomSliderVec3.y - fScreenAdapt.m_fAdaptDeltaY;
		z = m_Sprite_BottomSliderVec3.z;
		Script.m_Sprite_BottomSlider.transform.localPosition = new Vector3(x, y, z);

		x = m_Button_EventTipVec3.x;
		y = m_Button_EventTipVec3.y + fScreenAdapt.m_fAdaptDeltaY;
		z = m_Button_EventTipVec3.z;
		Script.m_Button_EventTip.transform.localPosition = new Vector3(x, y, z);

		x = m_Button_BloodFeastVec3.x;
		y = m_Button_BloodFeastVec3.y + fScreenAdapt.m_fAdaptDeltaY;
		z = m_Button_BloodFeastVec3.z;
		Script.m_Button_BloodFeast.transform.localPosition = new Vector3(x, y, z);
	}

	/// <summary>
	/// Set once the design positions have been captured.
	/// </summary>
	bool bInitScreenAdapt = false;

	/// <summary>
	/// Handles a click on a map-change button. The map ID comes from the clicked button, then three
	/// checks run in order: a map beyond the player's progress for the current type shows a tip,
	/// the current map only closes the list with a tip, and a map above the player's level shows
	/// the entry limit. Any of these closes the list.
	/// </summary>
	private void ChangeMap(GameObject go)
	{
		int mapId = -1;
		foreach (var item in m_loadButton)
		{
			if (item.Value.gameObject == go)
			{
				mapId = item.Key;
			}
		}
		if (mapId == -1)
			return;

		bool bInLevel = true;
		CData_WorldCamera_Element cfg = CData_WorldCamera.GetInstance().GetValue_ByID(mapId);

		byte maxLocation = 0;
		if (Mgr.Prop.WorldMap.PassType == PassTypeEnmu.General)
		{
			maxLocation = UnitySystemConf.SystemData.m_ucNowOrdinaryMapID;
		}
		else
		{
			maxLocation = UnitySystemConf.SystemData.m_ucNowEliteMapID;
		}

		if (maxLocation < mapId)
		{
			// With progress at map 2 and a click on map 4, the tip names map 3, the one just
			// before the clicked map.
			CData_WorldCamera_Element lastMap = CData_WorldCamera.GetInstance().GetValue_ByID(mapId - 1);
			object[] str = { lastMap.m_WorldName };
			MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10024, str);
			bInLevel = false;
		}
		else if (m_curMapId == mapId)
		{
			FadeMapButton();
			MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10082);
			return;
		}
		else if ( cfg.m_EnterLimit > UnitySystemConf.SystemData.m_ucLevel )
		{
			MessageTip.Instance().Creat(Enum_MessageTipType.WorldMapEnterLimit, 0, new object[] { cfg.m_EnterLimit });
			bInLevel = false;
		}

		if (!bInLevel)
		{
			FadeMapButton();
			return;
		}

		// The destination pass comes from GetShowPass for the current type; the frame then closes
		// and the server request for the new map takes over.
		CData_EctypeCfg_Element targetPassCfg = Mgr.Prop.WorldMap.GetShowPass(mapId,(int)Mgr.Prop.WorldMap.PassType);

		Mgr.Prop.WorldMap.SetMapID(mapId);
		Mgr.Prop.WorldMap.SetPassID(targetPassCfg.m_EctypeID);
		Mgr.Prop.WorldMap.BeEnterMap = MapSource.map;
		DeActive();
		Mgr.RPC.Remote.worldMap(mapId);
		Script.m_MapButton.SetActive(false);
	}

	/// <summary>
	/// 隐藏更换地图列表
	/// </summary>
	private void FadeMapButton()
	{
		if ( Script.m_MapButton.activeSelf )
			Script.m_MapButton.SetActive(false);
	}

	/// <summary>
	/// Rebuilds the map for the stored pass type once the frame object exists.
	/// </summary>
	public void RefreshShow()
	{
		if ((bool)Script)
		{
			BetterMain.m_viewFrom = ViewFrom.map;
			Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).Close();
			if (Script.m_Three_Root != null)
			{
				// Detaching, setting the scale and reattaching through the parent setter keeps the
				// world transform, so the 3D root ends with a world scale of one whatever the
				// frame's own scale is.
				Script.m_Three_Root.transform.parent = null;
				Script.m_Three_Root.transform.localScale = Vector3.one;
				Script.m_Three_Root.transform.parent = FrameObj.transform;
			}
			ChangePassDifficulty( Mgr.Prop.WorldMap.PassType );
		}
	}

	/// <summary>
	/// Restyles and opens the map list. Maps up to the reached map of the current type show their
	/// picture and no lock; later maps show the locked sprite and the lock icon.
	/// </summary>
	private void ShowLoadButton(GameObject go)
	{
		//为锁定地图类型
		byte maxLocation = 0;
		if (Mgr.Prop.WorldMap.PassType == PassTypeEnmu.General)
		{
			maxLocation = UnitySystemConf.SystemData.m_ucNowOrdinaryMapID;
		}
		else
		{
			maxLocation = UnitySystemConf.SystemData.m_ucNowEliteMapID;
		}

		foreach (var item in m_loadButton)
		{
			UIDyAtlas.Instance.SetAtlas(item.Value.m_mapIcon, Enum_PrefabName.UI_Atlas_Act, string.Empty);
			UIDyAtlas.Instance.SetAtlas(item.Value.m_mapRim, Enum_PrefabName.UI_Atlas_Act, string.Empty);
			if (m_curMapId == item.Key)
			{
				Vector3 pos = Script.m_MapSel.transform.localPosition;
				// The selection marker goes 100 units left of the current map's button; with the
				// current map second in the list, that is x = -100.
				pos.x = item.Value.transform.localPosition.x - 100;
				Script.m_MapSel.transform.localPosition = pos;
			}

			bool bCanClick = item.Key <= maxLocation;
			// SetActive is called only when the lock is in the wrong state: active on a clickable
			// map or hidden on a locked one.
			if (item.Value.m_lock.activeSelf == bCanClick)
			{
				item.Value.m_lock.SetActive(!bCanClick);
			}
			
			string spName = "bigmap_ChangeMap_Locked";
			if (bCanClick)
			{
				CData_WorldCamera_Element mapCfg = CData_WorldCamera.GetInstance().GetValue_ByID(item.Key);
				spName = mapCfg.m_WorldPic;
			}
			item.Value.m_mapIcon.spriteName = spName;
			UIButton button = item.Value.GetComponent<UIButton>();
			// All four button states use the same sprite, so the picture stays the same on hover
			// and press.
			button.normalSprite = spName;
			button.disabledSprite = spName;
			button.hoverSprite = spName;
			button.pressedSprite = spName;
		}

		if (!Script.m_MapButton.activeSelf)
		{
			Script.m_MapButton.SetActive(true);
		}
	}

	/// <summary>
	/// Zooms the camera toward the point m_animOffset away from where the marker click left it, at
	/// 5 units per second. The offset (0, -2, 5) is about 5.39 units long, so the move takes about
	/// 1.08 seconds; on arrival it opens the elite achievement or stage frame and puts the camera
	/// back at its starting point.
	/// </summary>
	private void GotoEctypeAnim()
	{
		if (!m_goingToEctype)
			return;
		//非同步放大效果
		Script.m_Manage_Camera.transform.position = Vector3.
			MoveTowards(Script.m_Manage_Camera.transform.position,
				m_EctypePassCamPos,
				Time.deltaTime * 5);

		if (Vector3.Distance(Script.m_Manage_Camera.transform.position, m_EctypePassCamPos) <= 0.02f)
		{
			m_goingToEctype = false;

			if (EctypePassFrame.m_PassType == PassTypeEnmu.EliteAchieveEctype)
				OpenSelectMap(FrameID.FRAME_ECTYPEELITEACHIEVE, Mgr.Prop.WorldMap.PassID, eUIPrioType.Prio_Window);
			else
				OpenSelectMap(FrameID.ECTYPEPASS_FRAME, null, eUIPrioType.Prio_Window);

			Script.m_Manage_Camera.transform.position = m_EctypePassCamPos - m_animOffset;
		}
	}

	/// <summary>
	/// Reverse of GotoEctypeAnim: moves the camera back to the pre-zoom point m_EctypePassCamPos -
	/// m_animOffset at the same speed, then clears the flag.
	/// </summary>
	private void ReturnFromEctypeAnim()
	{
		if (!m_returnFromEctype)
			return;
		//非同步放大效果
		Script.m_Manage_Camera.transform.position = Vector3.
			MoveTowards(Script.m_Manage_Camera.transform.position,
				m_EctypePassCamPos - m_animOffset,
				Time.deltaTime * 5);

		if (Vector3.Distance(Script.m_Manage_Camera.transform.position, m_EctypePassCamPos - m_animOffset) <= 0.02f)
		{
			m_returnFromEctype = false;
		}

	}

	public override void Update()
	{
		RefreshTime();
		CameraMove();
		ClickMonster();
	}

	/// <summary>
	/// Time until the next world event slot at 8, 12, 16 or 20 o'clock local time. Server seconds
	/// since the Unix epoch are turned into local time, and the first slot hour above the current
	/// hour is chosen. At 13:30 the result is 2:30:00, at 21:10 it is 10:50:00; it is never more
	/// than 12 hours and always whole seconds.
	/// </summary>
	TimeSpan GetCountDownTime()
	{
		uint time = CTools.Instance().GetSeverTime();
		DateTime serverTime = new DateTime(1970, 1, 1, 0, 0, 0).AddSeconds(time).ToLocalTime();
		int timeMark = -1;
		int[] worldAttackTime = { 8, 12, 16, 20 };
		for (int i = 0; i < worldAttackTime.Length; i++)
		{
			if (serverTime.Hour < worldAttackTime[i])
			{
				timeMark = i;
				break;
			}
		}
		bool isToday = false;
		// When no slot is left on this day, slot 8 is used and 24 hours are added below to move it
		// to the next day.
		if (timeMark == -1)
		{
			isToday = true;
			timeMark = 0;
		}
		DateTime nextTime = new DateTime(serverTime.Year, serverTime.Month, serverTime.Day, worldAttackTime[timeMark], 0, 0);
		if (isToday)
		{
			TimeSpan oneday = new TimeSpan(24, 0, 0);
			nextTime = nextTime.Add(oneday);
		}
		return nextTime - serverTime;
	}

	/// <summary>
	/// Updates both countdown labels once a second while either event button is visible.
	/// </summary>
	void RefreshTime()
	{
		if (!Script.m_Button_EventTip.activeSelf && !Script.m_Button_BloodFeast.activeSelf)
			return;
		if ( m_BeSeneRefreshMsg )
			return;

		TimeSpan time = GetCountDownTime();

		// GetCountDownTime runs every frame, but the labels change only when a full second has
		// built up. TimeSpan.ToString gives hh:mm:ss here because the span has no days or
		// fractions.
		m_runTimer += Time.deltaTime;
		int span = 1;
		if (m_runTimer >= span)
		{
			// The countdown never reaches zero: at a slot it jumps to the next slot. A countdown
			// longer than the last one means the slot has been reached, so the server is asked once
			// for new random points and the labels show 00:00:00.
			bool bSlotReached = m_lastCountDown > 0 && time.TotalSeconds > m_lastCountDown;
			m_lastCountDown = time.TotalSeconds;
			if (bSlotReached)
			{
				RefreshWorldRandPoint();
				time = new TimeSpan();
				m_BeSeneRefreshMsg = true;
			}
			string msg = time.ToString();
			Script.m_Label_BloodFeastLimitTime.text = msg;
			Script.m_Label_EventLimitTime.text = msg;
			m_runTimer = 0;
		}
	}

	/// <summary>
	/// Asks the server for new random point data. m_BeSeneRefreshMsg, set by the caller, is cleared
	/// again only in UpgradeRandomInfo.
	/// </summary>
	void RefreshWorldRandPoint()
	{
		AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_WORLD_RAND);
	}

	void ClickMonster()
	{
		// A pointer over a UI widget skips both the raycast and the reaction timers for this
		// frame.
		if ( UICamera.hoveredObject != null )
			return;

		if ( Input.GetMouseButtonDown(0) )
		{
			if ( !Script )
				return;
			Camera cam = Script.m_3D_Camera.camera;
			Ray ray = cam.ScreenPointToRay(Input.mousePosition);
			// Only colliders on the layer named player are hit, so markers and other map objects
			// do not count as monster clicks.
			int layerMask = (1 << LayerMask.NameToLayer("player"));
			if ( Physics.Raycast(ray, out hitinfo, Mathf.Infinity, layerMask) )
			{
				Debug.DrawLine(ray.origin, hitinfo.point);
				if ( hitinfo.transform != null )
				{
					MonsterClickEvent(hitinfo.transform.gameObject);
				}
			}
		}

		// Expired entries are collected first and removed after the loop, because a List cannot
		// change while it is being enumerated.
		List<ActionMonster> removeList = new List<ActionMonster>();
		foreach ( ActionMonster part in m_actionMonster )
		{
			if ( part.m_keepTime <= 0 )
				continue;

			part.m_keepTime -= Time.deltaTime;
			if ( part.m_keepTime <= 0 )
			{
				// Turning the collider back on makes the monster clickable again after
				// MonsterClickEvent switched it off.
				part.m_monster.collider.enabled = true;
				removeList.Add(part);
			}
		}

		foreach ( ActionMonster part in removeList )
		{
			m_actionMonster.Remove(part);
		}
	}

	/// <summary>
	/// 运输员
	/// </summary>
	public void initLeader()
	{
		// Requests the main hero art only when no leader exists. createPlayer builds the leader
		// when the load completes, and LoadExpression polls m_Leader until then.
		if (m_Leader == null)
		{
			Game.ResourceManager.Instance.AddArtPrefab(Data_HeroProperty.MainHeroName, ResMgr.Resource.UFResUseType.Prefab_GeneralArt, createPlayer);
		}
	}

	/// <summary>
	/// Splits the world config entries of the current map and type: entries with more than one
	/// position value are markers, the rest are monsters. It then picks the current marker, builds
	/// the markers and queues the monster loads.
	/// </summary>
	private void InitFalg()
	{
		List<CData_EctypeWorldCfg_Element> flagCfgList = new List<CData_EctypeWorldCfg_Element>();
		List<CData_EctypeWorldCfg_Element> monsterList = new List<CData_EctypeWorldCfg_Element>();
		Dictionary<int, CData_EctypeWorldCfg_Element> cfgList = CData_EctypeWorldCfg.GetInstance().GetAll();
		foreach(KeyValuePair<int, CData_EctypeWorldCfg_Element> item in cfgList)
		{
			if ( item.Value.m_ChapterID == m_curMapId && item.Value.m_EctypeAbility == (int)m_curPassType )
			{
				if ( item.Value.m_EctypePos.Length > 1 )
					flagCfgList.Add(item.Value);
				else
					monsterList.Add(item.Value);
			}
		}

		// Player progress for the shown type; for example, elite map 2 with index 1 gives 2002.
		int flagID = UnitySystemConf.SystemData.m_ucNowOrdinaryMapID * 1000 + UnitySystemConf.SystemData.m_ucNowOrdinaryEctypeIndex + 1;
		if (m_curPassType == PassTypeEnmu.Elite)
			flagID = UnitySystemConf.SystemData.m_ucNowEliteMapID * 1000 + UnitySystemConf.SystemData.m_ucNowEliteEctypeIndex + 1;

		foreach (CData_EctypeWorldCfg_Element item in flagCfgList)
		{
			// Entries are walked in config order. The last one at or below progress becomes
			// current, and the walk stops at the first one beyond it unless that entry is a
			// chapter's first stage (index 1). With progress 2002, entries 2001 and 2002 pass and
			// 2003 stops the walk.
			if (item.m_ChapterID * 1000 + item.m_index > flagID && item.m_index != 1)
				break;
			m_curFlagId = item.m_ID;
		}
		CreatFlag(flagCfgList, m_curFlagId);
		//获取怪物类型
		InitMonsterModel(monsterList);
	}

	private void CreatFlag(List<CData_EctypeWorldCfg_Element> cfgList, int curFlagId)
	{
		// Creates the marker objects up to the player's progress, each with its label panel, star
		// count, level hint, animation and click handler. It needs the leader for the route lines,
		// so it does nothing until createPlayer has run.
		if (null == m_Leader)
		{
			ILog.Warn("leader model load error");
			return;
		}

		int mapType = (int)Mgr.Prop.WorldMap.PassType;
		// Uses the world map PassType, which ChangePassDifficulty keeps equal to the m_curPassType
		// that InitFalg uses.
		int curPassId = UnitySystemConf.SystemData.m_ucNowOrdinaryMapID * 1000 + UnitySystemConf.SystemData.m_ucNowOrdinaryEctypeIndex + 1;
		if (mapType == (int)PassTypeEnmu.Elite)
			curPassId = UnitySystemConf.SystemData.m_ucNowEliteMapID * 1000 + UnitySystemConf.SystemData.m_ucNowEliteEctypeIndex + 1;

		foreach (CData_EctypeWorldCfg_Element item in cfgList)
		{
			// Same cut-off as InitFalg: markers beyond progress are not created, except a
			// chapter's first stage.
			if (item.m_ChapterID * 1000 + item.m_index > curPassId && item.m_index != 1)
				break;

			GameObject res = GetMapRes(item.m_EctypeModel);
			// A missing prefab ends the whole loop, so no later markers are created either.
			if (!res)
				return;

			if (!Script.m_Flag)
				ILog.Error( "CreatFlag..662..Script.m_Flag is null!" );

			GameObject flagObj = BaseGenerate.CreateObject(res, new Vector3(item.m_EctypePos[0], item.m_EctypePos[1], item.m_EctypePos[2]), Script.m_Flag.transform);
			// A fourth position value is a scale factor on the prefab's own scale: 1.5 on a prefab
			// scaled 2 gives 3, and EffectScaler rescales the effects inside to match.
			if ( item.m_EctypePos.Length < 4 )
			{
				flagObj.transform.localScale = res.transform.localScale;
			}
			else
			{
				flagObj.transform.localScale = res.transform.localScale * item.m_EctypePos[3];
				EffectScaler.Instance.UpdateScaler(flagObj, item.m_EctypePos[3]);
			}
			MapFlagScript script = flagObj.GetComponent<MapFlagScript>();
			Transform t = null;
			GameObject GO_MapPoint = null;

			Transform MapPoint_UI = null;
			Animation flagAni = null;
			GameObject go_ui = null;
			UI_MapPoint_AllUI UI_MapPoint_Info = null;

			// Only a prefab without MapFlagScript gets the setup below. Its collider child is
			// renamed to the config ID and given the click listener, and its label panel is
			// registered.
			if (null == script)
			{
				script = flagObj.AddComponent<MapFlagScript>();
				t = flagObj.transform.FindChild("Collider");
				if (null != t)
				{
					t.gameObject.name = item.m_ID.ToString();
					script.m_eventListerner = t.gameObject.AddComponent<UIEventListener>();
					MapPoint_UI = flagObj.transform.FindChild("GameObject_ui");
					flagAni = flagObj.transform.FindChild("MapPoint").animation;
					GO_MapPoint = flagObj.transform.FindChild("MapPoint").gameObject;

					if (!m_MapPointDic.ContainsKey(item.m_ID))
					{
						m_MapPointDic.Add(item.m_ID, GO_MapPoint);
					}

					// The shared label prefab is added under GameObject_ui only while that node is
					// empty.
					if (MapPoint_UI.childCount <= 0)
					{
						go_ui = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_MapPoint_All, MapPoint_UI.gameObject);
						go_ui.SetActive(true);
					}
					UI_MapPoint_Info = go_ui.GetComponent<UI_MapPoint_AllUI>();

					CData_WorldCamera_Element camera = CData_WorldCamera.GetInstance().GetValue_ByID(item.m_ChapterID);
					// The label panel is tilted by the map camera's X rotation so that it faces
					// the camera.
					MapPoint_UI.localRotation = Quaternion.Euler(new Vector3(camera.m_RX,0,0));

					if (!m_UIInfoDic.ContainsKey(item.m_ID))
					{
						m_UIInfoDic.Add(item.m_ID, UI_MapPoint_Info);
					}

					UI_MapPoint_Info.m_UI_MapPoint_normal.SetActive(false);
					UI_MapPoint_Info.m_UI_MapPoint_hard.SetActive(false);
					UI_MapPoint_Info.m_UI_MapPoint_challenge.SetActive(false);
					UI_MapPoint_Info.m_UI_MapPoint_blood.SetActive(false);
					UI_MapPoint_Info.m_UI_MapPoint_baoxiang.SetActive(false);	
				}
			}

			int starNum = Mgr.Prop.WorldMap.GetFlagStarCountByFlag(item.m_ID);
			// Each stage holds up to three stars, so a marker with 4 stages shows, for example,
			// 5/12.
			int totalNum = item.m_EctypeNum * 3;
			string tips = string.Empty; 
			// The level limit comes from the first stage config that links to this marker.
			int ectypeLvLimit = 0;

			//找出主角色等级限制
			foreach (CData_EctypeCfg_Element cfgValue in CData_EctypeCfg.GetInstance().GetAll().Values)
			{
				if (cfgValue.m_EctypeWorldCfgID == item.m_ID)
				{
					ectypeLvLimit = cfgValue.m_EctypeLvLimit;
					break;
				}
			}
			switch ((PassTypeEnmu)item.m_EctypeAbility)
			{
				case PassTypeEnmu.General:
					// Route line children are named by m_ActLine. The _keep child is shown and the
					// _activity child hidden.
					if (item.m_ActLine != "0" && m_Leader.m_MapNomalLine != null)
					{
						string actionEnd = item.m_ActLine + "_activity";
						string actionIdle = item.m_ActLine + "_keep";
						//展示虚线
						m_Leader.m_MapNomalLine.SetActive(true);
						m_Leader.m_MapNomalLine.transform.FindChild(item.m_ActLine).gameObject.SetActive(true);
						m_Leader.m_MapNomalLine.transform.FindChild(item.m_ActLine).FindChild(actionEnd).gameObject.SetActive(false);
						m_Leader.m_MapNomalLine.transform.FindChild(item.m_ActLine).FindChild(actionIdle).gameObject.SetActive(true);
					}
					UI_MapPoint_Info.m_UI_MapPoint_normal.SetActive(true);
					UI_MapPoint_Info.m_Label_EctypeName_normal.text = item.m_EctypeFlagName;
					UI_MapPoint_Info.m_Label_StarNum_normal.text = starNum + "/" + totalNum;

					// Below the limit, the label's own text is used as a template with %d replaced
					// by the limit; otherwise tips stays empty and the label is cleared. With a
					// limit of 25, a template Lv %d becomes Lv 25.
					if (UnitySystemConf.SystemData.m_ucLevel < ectypeLvLimit)
					{
						tips = UI_MapPoint_Info.m_Label_EctypeUnlockLvl_normal.text;
						tips = tips.Replace("%d", ectypeLvLimit.ToString());

					}
					UI_MapPoint_Info.m_Label_EctypeUnlockLvl_normal.text = tips;
					break;
				case PassTypeEnmu.Elite:
					if (item.m_ActLine != "0" && m_Leader.m_MapHardLine != null)
					{
						string actionEnd = item.m_ActLine + "_activity";
						string actionIdle = item.m_ActLine + "_keep";
						//展示虚线
						m_Leader.m_MapHardLine.SetActive(true);
						m_Leader.m_MapHardLine.transform.FindChild(item.m_ActLine).gameObject.SetActive(true);
						m_Leader.m_MapHardLine.transform.FindChild(item.m_ActLine).FindChild(actionEnd).gameObject.SetActive(false);
						m_Leader.m_MapHardLine.transform.FindChild(item.m_ActLine).FindChild(actionIdle).gameObject.SetActive(true);
					}
					UI_MapPoint_Info.m_UI_MapPoint_hard.SetActive(true);
					UI_MapPoint_Info.m_Label_EctypeName_hard.text = item.m_EctypeFlagName;
					UI_MapPoint_Info.m_Label_StarNum_hard.text = starNum + "/" + totalNum;
					
					if (UnitySystemConf.SystemData.m_ucLevel < ectypeLvLimit)
					{
						tips = UI_MapPoint_Info.m_Label_EctypeUnlockLvl_hard.text;
						tips = tips.Replace("%d", ectypeLvLimit.ToString());

					}
					UI_MapPoint_Info.m_Label_EctypeUnlockLvl_hard.text = tips;
					break;
				default:
					break;
			}

			t.collider.enabled = true;

			// A marker holding every star loops idle_1 and shows its MapPoint object; any other
			// marker loops idle_0.
			if (starNum > 0 && starNum == totalNum)
			{
				//展示金手指
				flagAni.clip = flagAni.GetClip("idle_1");
				flagAni.Play("idle_1");
				GO_MapPoint.SetActive(true);
			}
			else
			{
				flagAni.clip = flagAni.GetClip("idle_0");
				flagAni.Play("idle_0");
			}

			flagAni.wrapMode = WrapMode.Loop;

			RandomPlayFlag(flagAni);
			//每一个关卡Flag的ID和命名一样
			int flagId = item.m_ID;

			// The handler keeps this marker's ID, level limit and config. Clicks are ignored while
			// m_bTrigger is off, and below the level limit a tip shows the limit. Otherwise it
			// stores the grid, pass type and pass, sets the camera zoom target and opens the stage
			// frame.
			script.m_eventListerner.onClick = (o) =>
				{
					if ( !m_bTrigger )
						return;
					if ( ectypeLvLimit > UnitySystemConf.SystemData.m_ucLevel )
					{
						MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10018, new object[] { ectypeLvLimit });
					}
					else
					{
						//路标ID
						Mgr.Prop.WorldMap.SetGridID(flagId);

						//引导缩放
						if ( CTutorialFocus.GetInstance().specialState )
							CTutorial.OnButtonClickEvent(Script.m_Flag);

						EctypePassFrame.m_PassType = (PassTypeEnmu)item.m_EctypeAbility;
						Mgr.Prop.WorldMap.PassType = EctypePassFrame.m_PassType;
						//展示副本信息，副本ID
						CData_EctypeStoryCfg_Element passCfg = Mgr.Prop.WorldMap.GetShowFlagPassByFlagId(item.m_EctypeAbility, item.m_ChapterID, flagId);
						Mgr.Prop.WorldMap.SetPassID(passCfg.m_EctypeID);
						m_goingToEctype = true;
						m_EctypePassCamPos = this.Script.m_Manage_Camera.transform.position + m_animOffset;
						Mgr.UI.Active(FrameID.ECTYPEPASS_FRAME);

						//记录是否是第一次点击
						bool bName = _beFirstClickFlag && item.m_EctypeAbility == 1;
						bool bName2 = _beFirstClickEliteFlag && item.m_EctypeAbility == 2;
						if (bName || bName2)
						{
							m_Leader.ShowUnlockFlagView();
							m_Leader.EndUnlockFlagView();

							if (bName)
								_beFirstClickFlag = false;
							if (bName2)
								_beFirstClickEliteFlag = false;
						}
					}
				};

			// Only the current marker gets the light pillar effect; SetScreenAdapt filters it
			// later through common_guanka_guangzhu.
			if (flagId == curFlagId)
			{
				UnityEngine.Object obj = Game.ResourceManager.Instance.TryGetResObj(effects[0], null, null, true, true, ResMgr.Resource.UFResUseType.Prefab_GeneralArt);
				if (obj != null)
				{
					common_guanka_guangzhu = GameObject.Instantiate(obj, flagObj.transform.position, Quaternion.identity) as GameObject;
					common_guanka_guangzhu.transform.parent = flagObj.transform;

					// The pillar keeps the prefab's name so AutoOpenSurface can find it by name
					// under the marker.
					common_guanka_guangzhu.name = obj.name;
				}
			}

			if (Mgr.Prop.WorldMap.PassType == PassTypeEnmu.General)
			{
				m_flagDic.Add(flagId, flagObj);
			}
			else
			{
				m_eliteFlagDic.Add(flagId, flagObj);
			}
		}
	}

	/// <summary>
	/// 初始化怪物
	/// </summary>
	/// <param name="monsterList"></param>
	private void InitMonsterModel(List<CData_EctypeWorldCfg_Element> monsterList)
	{
		// Queues a load for each monster entry of the current type that names a unit, where "0"
		// means none. m_MonsterTask is cleared first so tasks from an earlier build do not match.
		int mapType = (int)Mgr.Prop.WorldMap.PassType;
		m_MonsterTask.Clear();
		foreach (CData_EctypeWorldCfg_Element cfg in monsterList)
		{
			if (cfg.m_EctypeAbility != mapType)
				continue;
			if (cfg.m_UnitName == "0")
				continue;
			m_MonsterTask.Add(cfg.m_UnitName + cfg.m_ID);
			Game.ResourceManager.Instance.AddTaskLoad(cfg.m_UnitName, CreatMonster);
		}
	}
	/// <summary>
	/// Load callback: handles the first pending task whose name contains the loaded object's name,
	/// then removes that task and stops.
	/// </summary>
	private void CreatMonster(UnityEngine.Object obj)
	{
		if (null == obj)
			return;

		foreach (string name in m_MonsterTask)
		{
			if (name.Contains(obj.name))
			{
				// Removing the object name leaves the config ID: task UnitA7 with object UnitA
				// gives 7.
				int id = int.Parse(name.Replace(obj.name, string.Empty));
				CData_EctypeWorldCfg_Element cfg = CData_EctypeWorldCfg.GetInstance().GetValue_ByID(id);
				if (cfg.GetError())
				{
					ILog.WarnFormat("passId error,{0}", name);
					continue;
				}

				Vector3 pos = new Vector3(cfg.m_MonsterPos[0], cfg.m_MonsterPos[1], cfg.m_MonsterPos[2]);
				Vector3 rotation = new Vector3(0, cfg.m_MonsterFace, 0);
				GameObject monster = null;

				Dictionary<int, GameObject> pool = new Dictionary<int, GameObject>();
				bool bPass = false;

				if (cfg.m_EctypeAbility == (int)PassTypeEnmu.General)
				{
					pool = m_MonsterPool;
					// A stage before progress counts as passed: with progress 3005, stage 3004 is
					// passed and 3005 is not. Passed stages get no new monster, though a pooled
					// one is restyled.
					bPass = cfg.m_ChapterID * 1000 + cfg.m_index < UnitySystemConf.SystemData.m_ucNowOrdinaryMapID * 1000 + UnitySystemConf.SystemData.m_ucNowOrdinaryEctypeIndex + 1 ? true : false;
				}
				else if (cfg.m_EctypeAbility == (int)PassTypeEnmu.Elite)
				{
					pool = m_MonsterPool2;
					bPass = cfg.m_ChapterID * 1000 + cfg.m_index < UnitySystemConf.SystemData.m_ucNowEliteMapID * 1000 + UnitySystemConf.SystemData.m_ucNowEliteEctypeIndex + 1 ? true : false;
				}
				else if (cfg.m_EctypeAbility == (int)PassTypeEnmu.EliteAchieveEctype)
				{
					pool = m_MonsterPool3;
				}

				if (pool.ContainsKey(cfg.m_ID) && pool[cfg.m_ID] != null)
				{
					monster = pool[cfg.m_ID];
				}
				else
				{
					if (null == obj || bPass)
						return;
					monster = GameObject.Instantiate(obj, pos, Quaternion.Euler(rotation)) as GameObject;
					monster.transform.parent = Script.m_Flag.transform;

					pool.Add(cfg.m_ID, monster);
				}

				// State arrays are read by position: 0 is a shader ID or "0", 1 a scale factor, 2
				// an animation name, and 3 is "0" to play that clip once or anything else to hand
				// it to ModelAction. MonsterClickEvent also reads positions 4 to 6.
				string[] state;
				if (!bPass)
					state = (string[])cfg.m_UnpassState.Clone();
				else
					state = (string[])cfg.m_PassState.Clone();
				if (state[0] != "0")
				{
                    BetterCreater.resetShaderByCfg(monster, int.Parse(state[0]));
				}
				// Scale is relative to the prefab: a factor of 1.2 on a prefab scale of 1 gives
				// 1.2.
				monster.transform.localScale = ((GameObject)obj).transform.localScale * float.Parse(state[1]);

				if (state[3] != "0")
				{
					StaticMethod.ModelAction(monster, state[2]);
				}
				else
				{
					AnimationClip clip = monster.animation.GetClip(state[2]);
					if (!clip)
						return;
					monster.animation.clip = clip;
					monster.animation.Play(state[2], PlayMode.StopAll);
					monster.animation.wrapMode = WrapMode.Once;
				}
				m_MonsterTask.Remove(name);
				break;
			}
		}		
	}
	/// <summary>
	/// Plays a monster's click reaction. The clicked object is matched to a config ID by searching
	/// the three pools in order, and ID 0 means no match.
	/// </summary>
	private void MonsterClickEvent(GameObject go)
	{
		int counter = 0;
		foreach (var pair in m_MonsterPool)
		{
			if (pair.Value == go)
			{
				counter = pair.Key;
				break;
			}
		}
		if (counter == 0)
		{
			foreach (var pair in m_MonsterPool2)
			{
				if (pair.Value == go)
				{
					counter = pair.Key;
					break;
				}
			}
		}

		if (counter == 0)
		{
			foreach (var pair in m_MonsterPool3)
			{
				if (pair.Value == go)
				{
					counter = pair.Key;
					break;
				}
			}
		}

		if (counter == 0)
			return;

		CData_EctypeWorldCfg_Element cfg = CData_EctypeWorldCfg.GetInstance().GetValue_ByID(counter);
		bool bPass = false;
		if (cfg.m_EctypeAbility == (int)PassTypeEnmu.General)
		{
			// Here the stage at progress itself counts as passed: with progress 3005, stage 3005
			// uses m_PassState. Elite achievement monsters keep the unpassed state.
			bPass = cfg.m_ChapterID * 1000 + cfg.m_index > UnitySystemConf.SystemData.m_ucNowOrdinaryMapID * 1000 + UnitySystemConf.SystemData.m_ucNowOrdinaryEctypeIndex + 1 ? false : true;
		}
		else if (cfg.m_EctypeAbility == (int)PassTypeEnmu.Elite)
		{
			bPass = cfg.m_ChapterID * 1000 + cfg.m_index > UnitySystemConf.SystemData.m_ucNowEliteMapID * 1000 + UnitySystemConf.SystemData.m_ucNowEliteEctypeIndex + 1 ? false : true;
		}
		string[] state = null;
		if (!bPass)
			state = cfg.m_UnpassState;
		else
			state = cfg.m_PassState;

		// time becomes the longest of the one-shot animation, the sound clip and the 2-second talk
		// bubble; the collider stays off for that long.
		float time = 0;

		// Position 4 is a one-shot animation or "null". After it, the animation at position 2 is
		// queued, looping unless position 3 is "0".
		if (state[4] != "null")
		{
			Animation ani = go.animation;
			string actionOnce = state[4];
			AnimationState anion = ani[actionOnce];
			if (!anion)
				return;
			anion.wrapMode = WrapMode.Once;
			if (time < anion.length)
				time = anion.length;
			ani.Stop();
			ani.Play(actionOnce);

			string actionLoop = state[2];
			AnimationState anirp = ani[actionLoop];
			if (state[3] == "0")
				anirp.wrapMode = WrapMode.Once;
			else
				anirp.wrapMode = WrapMode.Loop;
			ani.PlayQueued(actionLoop);
		}

		// Position 5 is a sound name or "null".
		if (state[5] != "null")
		{
			GameObject audio = MusicPlayer.StartPlayMusic(state[5], false, 1, true);
			AudioClip clip = audio.audio.clip;
			if (clip && time < clip.length)
				time = clip.length;
		}

		// Position 6 is a talk text ID or "0". The bubble appears at the head box, faces the
		// camera, is scaled to 0.01 and is destroyed after 2 seconds.
		if (state[6] != "0")
		{
			Vector3 pose = go.GetComponent<ObjectOption>().headbox.position;
			StoryLineTalk talkLine = new StoryLineTalk(int.Parse(state[6]), pose.x, pose.y, pose.z, 24, 2, Vector3.zero);
			GameObject textObj = talkLine.m_goStoryLineTalk;
			textObj.transform.rotation = Script.m_Manage_Camera.transform.rotation;
			textObj.transform.localScale = Vector3.one * 0.01f;
			float destoryTime = 2f;
			GameObject.Destroy(textObj, destoryTime);
			if (time < destoryTime)
				time = destoryTime;
		}
		
		go.collider.enabled = false;
		ActionMonster act = new ActionMonster();
		act.m_monster = go;
		act.m_keepTime = time;
		m_actionMonster.Add(act);
	}

	private RaycastHit hitinfo = new RaycastHit();

	/// <summary>
	/// Prefab names for the blood feast node and the chest node, used by MapSpecialNode.
	/// </summary>
	string[] nodes = { "MapPoint_blood", "map_baoxiang_02_keep" };							//节点路径

	public bool bHaveStarWard = false;
	GameObject m_boxEffect;



	/// <summary>
	/// Effect prefabs by index: 0 is the current-marker pillar, 1 is loaded by LoadEffect3, and 2
	/// by LoadEffect4.
	/// </summary>
	string[] effects = { "common_guanka_guangzhu", "common_ui_cloud", "common_ui_jingying" };	// 特效;
	GameObject roleSound;

	/// <summary>
	/// 获取关卡路标
	/// </summary>
	/// <param name="name"></param>
	/// <returns></returns>
	public override GameObject GetGuideObj(string id, string name)
	{
		// IDs above 100 are looked up among the elite markers and all others among the general
		// ones, so "105" searches m_eliteFlagDic. Unmatched IDs go to the base lookup, and a
		// non-numeric id makes int.Parse throw.
		if (int.Parse(id) > 100)
		{
			foreach (var item in m_eliteFlagDic)
			{
				if (item.Key == int.Parse(id))
					return item.Value;
			}
		}
		else
		{
			foreach (var item in m_flagDic)
			{
				if (item.Key == int.Parse(id))
					return item.Value;
			}
		}

		return base.GetGuideObj(id, name);
	}

	/// <summary>
	/// 生成随机节点(血色盛宴,宝箱掉落点)
	/// </summary>
	/// <param name="posID"></param>节点ID
	/// <param name="passID"></param>副本ID
	/// <param name="obj"></param>预制体
	private GameObject CreateRandomNode(int posID, int passID, GameObject obj, EctypeType type, int castleID = -1)
	{
		//生成路标
		CData_EctypeWorldCfg_Element cfgFlag = CData_EctypeWorldCfg.GetInstance().GetValue_ByID(posID);
		// Builds a blood feast (Castle) or chest node at a world config position, with its label
		// panel and click handler; it returns null when the position config is missing.
		if (cfgFlag.GetError())
			return null;

		Vector3 pos = new Vector3(cfgFlag.m_EctypePos[0], cfgFlag.m_EctypePos[1], cfgFlag.m_EctypePos[2]);
		GameObject go = BaseGenerate.CreateObject(obj, pos, Script.m_Flag.transform);
		go.transform.localScale = obj.transform.localScale;
		MapFlagScript script = go.GetComponent<MapFlagScript>();
		Transform t = null;

		Transform MapPoint_UI = null;
		GameObject go_ui = null;
		UI_MapPoint_AllUI UI_MapPoint_Info = null;

		if (null == script)
		{
			script = go.AddComponent<MapFlagScript>();
			t = script.transform.FindChild("Collider");
			if (null != t)
			{
				script.m_eventListerner = t.GetComponent<UIEventListener>();
			}
		}
		
		MapPoint_UI = go.transform.FindChild("GameObject_ui");

		// The shared label prefab is added only while GameObject_ui has no children.
		if (MapPoint_UI.childCount <= 0)
		{
			go_ui = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_MapPoint_All, MapPoint_UI.gameObject);
			go_ui.SetActive(true);
		}
		UI_MapPoint_Info = go_ui.GetComponent<UI_MapPoint_AllUI>();

		CData_WorldCamera_Element camera = CData_WorldCamera.GetInstance().GetValue_ByID(cfgFlag.m_ChapterID);
		MapPoint_UI.localRotation = Quaternion.Euler(new Vector3(camera.m_RX, 0, 0));

		// All five label variants are turned off first, so only the one for this node type shows.
		if (UI_MapPoint_Info.m_UI_MapPoint_normal.activeSelf)
		{
			UI_MapPoint_Info.m_UI_MapPoint_normal.SetActive(false);
		}
		if (UI_MapPoint_Info.m_UI_MapPoint_hard.activeSelf)
		{
			UI_MapPoint_Info.m_UI_MapPoint_hard.SetActive(false);
		}
		if (UI_MapPoint_Info.m_UI_MapPoint_challenge.activeSelf)
		{
			UI_MapPoint_Info.m_UI_MapPoint_challenge.SetActive(false);
		}
		if (UI_MapPoint_Info.m_UI_MapPoint_blood.activeSelf)
		{
			UI_MapPoint_Info.m_UI_MapPoint_blood.SetActive(false);
		}
		if (UI_MapPoint_Info.m_UI_MapPoint_baoxiang.activeSelf)
		{
			UI_MapPoint_Info.m_UI_MapPoint_baoxiang.SetActive(false);
		}

		if (type == EctypeType.Castle)
		{
			UI_MapPoint_Info.m_UI_MapPoint_blood.SetActive(true);
			CData_EctypeWorldCfg_Element worldCfg = CData_EctypeWorldCfg.GetInstance().GetValue_ByID(posID);
			CData_EctypeCfg_Element pass = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(passID);
			UI_MapPoint_Info.m_Label_EctypeName_blood.text = pass.m_EctypName;
			// The castle handler stores the grid and pass and opens the general stage info frame.
			script.m_eventListerner.onClick = (o) =>
			   {
				   if (!m_bTrigger)
					   return;
				   Mgr.Prop.WorldMap.SetGridID(worldCfg.m_ID);
				   if (type == EctypeType.Castle)
				   {
					   Mgr.Prop.WorldMap.SetPassID(passID);
					   Mgr.UI.Active(FrameID.ECTYPEINFOGENERAL_FRAME);
				   }
			   };
		}
		else if( type == EctypeType.Chests )
		{
			UI_MapPoint_Info.m_UI_MapPoint_baoxiang.SetActive(true);
			// The chest handler records which m_ramDic entry was clicked in chestMarkID before
			// asking the server to open the drop; BoxAward uses that key to remove the node.
			script.m_eventListerner.onClick = (o) =>
			{
				if ( !m_bTrigger )
					return;
				foreach ( var pair in m_ramDic )
				{
					if ( pair.Value == go )
					{
						chestMarkID = pair.Key;
					}
				}
				Mgr.RPC.Remote.openDropItem(passID);
			};
		}

		return go;
	}

	/// <summary>
	/// 加载地图路标预制体
	/// </summary>
	/// <param name="name"></param>
	/// <returns></returns>
	private GameObject GetMapRes(string name)
	{
		// Returns null when the resource is missing or is not a GameObject.
		return Game.ResourceManager.Instance.TryGetResObj(name,
											null, null, true, true, ResMgr.Resource.UFResUseType.Prefab_GeneralArt) as GameObject;
	}

	/// <summary>
	/// 世界地图特殊点初始化
	/// </summary>
	public void MapSpecialNode()
	{
		// Rebuilds the event buttons and random nodes from the saved data. Both buttons and their
		// effects are cleared first, and only the general type shows anything.
		if ( Script.m_Button_EventTip.activeSelf )
			Script.m_Button_EventTip.SetActive(false);
		if ( Script.m_Button_BloodFeast.activeSelf )
			Script.m_Button_BloodFeast.SetActive(false);

		GameObject.Destroy(m_bloodEff);
		m_bloodEff = null;
		GameObject.Destroy(m_bloodEff2);
		m_bloodEff2 = null;

		if ( Mgr.Prop.WorldMap.PassType != PassTypeEnmu.General )
			return;

		// The blood feast needs level 20. Its saved data is pass ID, world config ID, map ID, and
		// a pass ID of 0 means the event is gone, which is what RemoveBloodParty writes.
		if ( UnitySystemConf.SystemData.m_ucLevel >= 20 )
		{
			//血色盛宴
			int[] pos = GetRandPos(JsonHashIDs.BloodPartyPos);
			if ( pos != null && pos[0] != 0 )
			{
				// The button was hidden above, so on each rebuild it is shown again, rewired and
				// given a freshly loaded effect.
				if ( !Script.m_Button_BloodFeast.activeSelf )
				{
					Script.m_Button_BloodFeast.SetActive(true);
					UIEventListener.Get(Script.m_Button_BloodFeast).onClick = GotoBloodPos;
					Game.ResourceManager.Instance.AddTaskLoad(m_bloodEffectName, CreateBloodEffect);
				}

				// The node itself is built only when the event is on the shown map; the button
				// works from any map.
				if ( pos[2] == m_curMapId )
				{
					GameObject res = GetMapRes(nodes[0]);
					if ( null == res )
						return;

					GameObject go = CreateRandomNode(pos[1], pos[0], res, EctypeType.Castle);
					// Keyed by the pass ID; an older node under the same key is destroyed before
					// it is replaced.
					if ( !m_ramDic.ContainsKey(pos[0]) )
						m_ramDic.Add(pos[0], go);
					else
					{
						if ( m_ramDic[pos[0]] != null )
							GameObject.Destroy(m_ramDic[pos[0]]);
						m_ramDic[pos[0]] = go;
					}
				}
			}
		}

		// Chests need level 10 and use two saved triples, slot i at offsets i*3 to i*3+2.
		if ( UnitySystemConf.SystemData.m_ucLevel >= 10 )
		{
			//宝箱刷新点
			int[] boxPos = GetRandPos(JsonHashIDs.WorldBoxPos);
			if ( boxPos != null )
			{
				for ( int i = 0; i < 2; ++i )
				{
					int passID = boxPos[i * 3];
					if ( passID != 0 )
					{
						// With both slots filled, this guard stops the button effect from being
						// loaded twice.
						if ( !Script.m_Button_EventTip.activeSelf )
						{
							Script.m_Button_EventTip.SetActive(true);
							UIEventListener.Get(Script.m_Button_EventTip).onClick = GotoBoxPos;
							Game.ResourceManager.Instance.AddTaskLoad(m_bloodEffectName, CreateBloodEffect2);
						}

						if ( boxPos[i * 3 + 2] == m_curMapId )
						{
							GameObject res_ = GetMapRes(nodes[1]);
							if ( null == res_ )
								return;

							GameObject go_ = CreateRandomNode(boxPos[i * 3 + 1], passID, res_, EctypeType.Chests);
							//货箱特效
							Transform child = go_.transform.FindChild("map_baoxiang_02");
							if ( child != null )
								EffUtil.FilterNode(child.gameObject);

							// Chest nodes are keyed by slot index 0 or 1, which RemoveBoxData uses
							// to zero the same triple.
							if ( !m_ramDic.ContainsKey(i) )
								m_ramDic.Add(i, go_);
							else
							{
								if ( m_ramDic[i] != null )
									GameObject.Destroy(m_ramDic[i]);
								m_ramDic[i] = go_;
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Reads the saved numbers for one event from PlayerPrefs under the key name plus the player's
	/// uID, split on '/' and turned into integers. Returns null when nothing is saved.
	/// </summary>
	public int[] GetRandPos(string StrJsonHashIDs)
	{
		int[] randPos = null;
		string str = string.Empty;
		str = PlayerPrefs.GetString(StrJsonHashIDs + UnitySystemConf.SystemData.uID);
		if ( !string.IsNullOrEmpty(str) )
		{
			randPos = SystemOperation.StringToIntArr(SystemTextManager.OnGetStringArray(str, '/'));
		}
		return randPos;
	}

	/// <summary>
	/// Marks the blood feast as gone by saving its pass ID as 0 while keeping the position and map;
	/// MapSpecialNode and GotoBloodPos treat 0 as no event. Saved data must already exist.
	/// </summary>
	public void RemoveBloodParty()
	{
		int[] randPos = GetRandPos(JsonHashIDs.BloodPartyPos);
		randPos[0] = 0;
		string str = randPos[0] + "/" + randPos[1] + "/" + randPos[2] + "/";
		string StrJsonHashIDs = JsonHashIDs.BloodPartyPos;
		StrJsonHashIDs = StrJsonHashIDs + UnitySystemConf.SystemData.uID;
		PlayerPrefs.SetString(StrJsonHashIDs, str);
	}

	/// <summary>
	/// Zeros the pass ID of one chest slot and rewrites every triple: slot 1 of 7/11/2/8/12/3/
	/// becomes 7/11/2/0/12/3/.
	/// </summary>
	private void RemoveBoxData(int index)
	{
		int[] randPos = GetRandPos(JsonHashIDs.WorldBoxPos);
		randPos[index * 3] = 0;
		string str = string.Empty;
		for ( int i = 0; i < randPos.Length; i += 3 )
		{
			str += randPos[i] + "/" + randPos[i + 1] + "/" + randPos[i + 2] + "/";
		}
		string StrJsonHashIDs = JsonHashIDs.WorldBoxPos;
		StrJsonHashIDs = StrJsonHashIDs + UnitySystemConf.SystemData.uID;
		PlayerPrefs.SetString(StrJsonHashIDs, str);
	}

	/// <summary>
	/// Takes the player to the blood feast node in up to three calls: first load its map if it is
	/// not shown, then switch to the general type, then slide the camera. bFindBlood carries the
	/// request through each rebuild, where AdjustmentState calls this method again.
	/// </summary>
	public void GotoBloodPos(GameObject go)
	{
		Vector3 pos = Vector3.zero;
		int[] randPos = GetRandPos(JsonHashIDs.BloodPartyPos);
		if ( randPos != null && randPos[0] != 0 )
		{
			if ( randPos[2] != m_curMapId || Application.loadedLevelName != ("worldmap_" + randPos[2]) )
			{
				Mgr.Prop.WorldMap.PassType = PassTypeEnmu.General;
				m_playMarkAnim = false;
				bFindBlood = true;
				Mgr.Prop.WorldMap.SetMapID(randPos[2]);
				Mgr.Prop.WorldMap.BeEnterMap = MapSource.mainCity;
				// A map whose data is cached loads its scene directly; otherwise the server is
				// asked for the map.
				if ( Mgr.Prop.WorldMap.m_worldMapData.ContainsKey(randPos[2]) )
				{
					UISceneLoading.Instance.StartLoadScene("worldmap_" + randPos[2], true);
				}
				else
				{
					Mgr.RPC.Remote.worldMap(randPos[2]);
				}
			}
			else
			{
				if ( m_curPassType != PassTypeEnmu.General )
				{
					ClickChangePassType(PassTypeEnmu.General);
					bFindBlood = true;
				}
				else
				{
					CData_EctypeWorldCfg_Element cfg = CData_EctypeWorldCfg.GetInstance().GetValue_ByID(randPos[1]);
					if ( cfg.GetError() )
						return;
					pos = new Vector3(cfg.m_EctypePos[0], cfg.m_EctypePos[1], cfg.m_EctypePos[2]);
					// GetTargetPos writes the camera's local position and rotation, so the current
					// position is put back afterwards and CameraMove slides from it to the target
					// at speed 50.
					Vector3 tmp = Script.m_Manage_Camera.transform.position;
					m_originCamPos = GetTargetPos(pos);
					Script.m_Manage_Camera.transform.position = tmp;
					cameraSpeed = 50f;
					m_cameraMove = true;
					bFindBlood = false;
				}
			}
		}
	}

	/// <summary>
	/// 刷新界面宝箱
	/// </summary>
	private void RefreshBoxUI()
	{
		// Shows the event button only while at least one chest slot still has a non-zero pass ID.
		if ( UnitySystemConf.SystemData.m_ucLevel >= 10 )
		{
			if ( Script.m_Button_EventTip.activeSelf )
				Script.m_Button_EventTip.SetActive(false);

			//宝箱刷新点
			int[] boxPos = GetRandPos(JsonHashIDs.WorldBoxPos);
			if ( boxPos != null )
			{
				for ( int i = 0; i < 2; ++i )
				{
					int passID = boxPos[i * 3];
					if ( passID != 0 )
					{
						Script.m_Button_EventTip.SetActive(true);
						break;
					}
				}
			}
		}
	}

	/// <summary>
	/// The same three-step jump as GotoBloodPos, for the first chest slot that has data; bFindBox
	/// carries it across rebuilds.
	/// </summary>
	public void GotoBoxPos(GameObject go)
	{
		Vector3 pos = Vector3.zero;
		int[] boxRanPos = GetRandPos(JsonHashIDs.WorldBoxPos);
		if ( null == boxRanPos )
			return;
		for ( int i = 0; i < boxRanPos.Length; i += 3 )
		{
			if ( boxRanPos[i] != 0 )
			{
				if ( boxRanPos[i + 2] != m_curMapId || Application.loadedLevelName != ("worldmap_" + boxRanPos[i + 2]) )
				{
					Mgr.Prop.WorldMap.PassType = PassTypeEnmu.General;
					m_playMarkAnim = false;
					bFindBox = true;
					Mgr.Prop.WorldMap.BeEnterMap = MapSource.mainCity;
					Mgr.Prop.WorldMap.SetMapID(boxRanPos[i + 2]);
					if ( Mgr.Prop.WorldMap.m_worldMapData.ContainsKey(boxRanPos[i + 2]) )
					{
						UISceneLoading.Instance.StartLoadScene("worldmap_" + boxRanPos[i + 2], true);
					}
					else
					{
						Mgr.RPC.Remote.worldMap(boxRanPos[i + 2]);
					}
				}
				else
				{
					if ( m_curPassType != PassTypeEnmu.General )
					{
						ClickChangePassType(PassTypeEnmu.General);
						bFindBox = true;
					}
					else
					{
						CData_EctypeWorldCfg_Element cfg = CData_EctypeWorldCfg.GetInstance().GetValue_ByID(boxRanPos[i + 1]);
						if ( cfg.GetError() )
							return;
						pos = new Vector3(cfg.m_EctypePos[0], cfg.m_EctypePos[1], cfg.m_EctypePos[2]);
						Vector3 tmp = Script.m_Manage_Camera.transform.position;
						m_originCamPos = GetTargetPos(pos);
						Script.m_Manage_Camera.transform.position = tmp;
						cameraSpeed = 50f;
						m_cameraMove = true;
						bFindBox = false;
					}
				}
				break;
			}
		}
	}

	/// <summary>
	/// 宝箱奖励弹出
	/// </summary>
	public void BoxAward(OpenDropItemWrap dropItem)
	{
		// An empty drop result changes nothing. Otherwise the task frame is refreshed and, when
		// the clicked chest node is still known, the reward panel opens, the node and its saved
		// slot are removed and the event button is updated.
		if (dropItem.m_vecItem.Length == 0)
		{
			return;
		}


		TaskFrame frame = Mgr.UI.GetFrame(FrameID.TASK_FRAME) as TaskFrame;
		if (frame != null)
		{
			frame.RefreshTask(new int[] { 13 }, new int[] { 1 }, true);
		}

		if (m_ramDic.ContainsKey(chestMarkID))
		{
			Mgr.Instance.StartCoroutine(OpenBox(dropItem, m_ramDic[chestMarkID].transform.position));
			GameObject.Destroy(m_ramDic[chestMarkID]);
			m_ramDic.Remove(chestMarkID);
			RemoveBoxData(chestMarkID);
			RefreshBoxUI();
		}
	}

	private IEnumerator OpenBox(OpenDropItemWrap dropItem, Vector3 pos)
	{
		// Waiting zero seconds moves opening the reward panel to a later frame.
		yield return new WaitForSeconds(0);
		ChestInfoFrame chest = Mgr.UI.GetPanel<ChestInfoFrame>(FrameID.CHESTSREWARD_FRAME);
		chest.SetItemData(dropItem);
		MusicPlayer.StartPlayMusic("Sounds/UI/victorypeng", false, 1, true);
		Mgr.UI.Active(FrameID.CHESTSREWARD_FRAME);
	}

	/// <summary>
	/// 刷新随机节点
	/// </summary>
	public void UpgradeRandomInfo()
	{
		// Replaces all random nodes from the latest saved data and lets RefreshTime count down and
		// send a request again.
		foreach (var item in m_ramDic.Values)
		{
			GameObject.Destroy(item);
		}
		m_ramDic.Clear();
		MapSpecialNode();

		m_BeSeneRefreshMsg = false;
	}

	/// <summary>
	/// Returns list[mark] when it exists; otherwise it appends one value and returns the last
	/// element. The first value is random in [min, max), because the integer Random.Range leaves
	/// out max. Later values count up by one and wrap to min after max: with min 1, max 4 and list
	/// {3}, the next values are 4, then 1.
	/// </summary>
	int GetNumber(int min, int max, List<int> list, int mark)
	{
		if (list.Count > mark)
		{
			return list[mark];
		}

		if (list.Count == 0)
		{
			list.Add(UnityEngine.Random.Range(min, max));
		}
		else
		{
			int newSeed = list[list.Count - 1] + 1;
			if (newSeed > max)
				newSeed = min;
			list.Add(newSeed);
		}
		return list[list.Count - 1];
	}

	public Vector3 InitCameraPos()
	{
		// Finds the camera position over the current pass's marker. If the player has not reached
		// this map for the shown type, or the marker is missing, it uses the last marker in
		// dictionary order; with no markers at all it keeps the current camera position.
		Transform defaultTrans = null;
		Vector3 pos = Script.m_Manage_Camera.transform.position;

		int nowPassMark = 0;
		CData_EctypeCfg_Element passElement = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(Mgr.Prop.WorldMap.m_passID);
		CData_EctypeStoryCfg_Element storyCfg = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(passElement.m_EctypeID);
		CData_EctypeWorldCfg_Element worldCfg = CData_EctypeWorldCfg.GetInstance().GetValue_ByID(storyCfg.m_EctypeGID);
		if (!worldCfg.GetError())
			nowPassMark = worldCfg.m_ID;

		if (Mgr.Prop.WorldMap.PassType == PassTypeEnmu.General)
		{
			if (UnitySystemConf.SystemData.m_ucNowOrdinaryMapID < m_curMapId)
				nowPassMark = 0;

			if (m_flagDic.ContainsKey(nowPassMark))
			{
				defaultTrans = m_flagDic[nowPassMark].transform;
			}
			else
			{
				foreach (GameObject item in m_flagDic.Values)
				{
					defaultTrans = item.transform;
				}
			}
		}
		else if (Mgr.Prop.WorldMap.PassType == PassTypeEnmu.Elite)
		{
			if (UnitySystemConf.SystemData.m_ucNowEliteMapID < m_curMapId)
				nowPassMark = 0;

			if (m_eliteFlagDic.ContainsKey(nowPassMark))
			{
				defaultTrans = m_eliteFlagDic[nowPassMark].transform;
			}
			else
			{
				foreach (GameObject item in m_eliteFlagDic.Values)
				{
					defaultTrans = item.transform;
				}
			}
		}

		if (defaultTrans != null)
			pos = GetTargetPos(defaultTrans.position);
		return pos;
	}

	Vector3 GetTargetPos(Vector3 pos)
	{
		// Sets the swipe bounds, camera height and tilt from the map's camera config and returns
		// the camera position that looks at pos.
		SwipeGestures touchCamera = Script.m_Manage_Camera.GetComponent<SwipeGestures>();
		CData_WorldCamera_Element worldCamera = CData_WorldCamera.GetInstance().GetValue_ByID(m_curMapId);
		if ( worldCamera.GetError() )
		{
			ILog.WarnFormat("WorldCamera.csv cannot find {0} MapId", m_curMapId);
			// When the config is missing, the caller gets the origin.
			return Vector3.zero;
		}
		touchCamera.m_Bound.mBottom = worldCamera.m_Mbottom;
		touchCamera.m_Bound.mLeft = worldCamera.m_MLeft;
		touchCamera.m_Bound.mRight = worldCamera.m_MRight;
		touchCamera.m_Bound.mTop = worldCamera.m_MTop;

		touchCamera.transform.localPosition = new Vector3(0, worldCamera.m_PY, 0);
		touchCamera.transform.localRotation =
			Quaternion.Euler(worldCamera.m_RX, 0, 0);

		// The camera sits |PY| above the floor, tilted RX degrees, so it must be |PY| / tan(RX)
		// behind the target in z. PY 20 with RX 45 gives 20, so a marker at z 50 puts the camera
		// at z 30 before clamping; 0.017453292 turns degrees into radians.
		float d = Mathf.Abs(worldCamera.m_PY);
		float angle = Mathf.Tan(0.017453292f * worldCamera.m_RX);
		float z = d / angle;

		float targetX = Mathf.Clamp(pos.x, touchCamera.m_Bound.mLeft, touchCamera.m_Bound.mRight);
		float targetZ = Mathf.Clamp(pos.z - z, touchCamera.m_Bound.mBottom, touchCamera.m_Bound.mTop);

		Vector3 targetPos = new Vector3(targetX, worldCamera.m_PY, targetZ);
		touchCamera.resetFloor(worldCamera.m_PY);
		return targetPos;
	}

	public override void DeActive()
	{
		// The act atlas is released only if the frame was active. ResetView then destroys
		// everything spawned, and the achievement level-up frame is closed along with it.
		if (actived)
			UIDyAtlas.Instance.DeactiveAtlas(Enum_PrefabName.UI_Atlas_Act);

		base.DeActive();
		ResetView();

		Mgr.UI.DeActive(FrameID.FRAME_ACHIEVEMENTLVUP);
	}

	/// <summary>
	/// Gates marker, node and type-switch clicks; it is off from the start of ChangePassDifficulty
	/// until OnInitSurface.
	/// </summary>
	bool m_bTrigger = true;
	public void OnSetTrigger(bool state)
	{
		m_bTrigger = state;
	}

	public void OnSetReturnAnim()
	{
		m_returnFromEctype = true;
	}

	public override void ResetView()
	{
		// Swapping m_Flag for a new empty Flag object destroys every marker, node and monster
		// parented to it in one step.
		if (Script.m_Flag != null)
		{
			GameObject flag = new GameObject("Flag");
			flag.transform.parent = Script.m_Flag.transform.parent;
			flag.transform.localScale = Vector3.one;
			flag.transform.localPosition = Vector3.zero;
			GameObject.Destroy(Script.m_Flag);
			Script.m_Flag = flag;
		}

		foreach (GameObject item in m_flagDic.Values)
		{
			GameObject.Destroy(item);
		}
		foreach (GameObject item in m_eliteFlagDic.Values)
		{
			GameObject.Destroy(item);
		}
		foreach (GameObject item in m_ramDic.Values)
		{
			GameObject.Destroy(item);
		}
		foreach (GameObject item in m_castleDic.Values)
		{
			GameObject.Destroy(item);
		}
		foreach (GameObject item in m_effectObj.Values)
		{
			GameObject.Destroy(item);
		}
		foreach (GameObject item in m_eliteAchieveFlagDic.Values)
		{
			GameObject.Destroy(item);
		}

		m_flagDic.Clear();
		m_eliteFlagDic.Clear();
		m_ramDic.Clear();
		m_castleDic.Clear();
		m_effectObj.Clear();
		m_eliteAchieveFlagDic.Clear();

		m_MapPointDic.Clear();
		m_UIInfoDic.Clear();

		//destroy MonsterPool
		foreach (var item in m_MonsterPool)
		{
			GameObject.Destroy(item.Value);
		}
		m_MonsterPool.Clear();
		foreach (var item in m_MonsterPool2)
		{
			GameObject.Destroy(item.Value);
		}
		m_MonsterPool2.Clear();
		foreach (var item in m_MonsterPool3)
		{
			GameObject.Destroy(item.Value);
		}
		m_MonsterPool3.Clear();

		foreach (ActionMonster monster in m_actionMonster)
		{
			GameObject.Destroy(monster.m_monster);
		}
		m_actionMonster.Clear();

		GameObject.Destroy(m_boxEffect);
		m_boxEffect = null;
		// Setting m_bFirst makes the next ChangePassDifficulty rebuild in full.
		m_bFirst = true;
		bHaveStarWard = false;

		GameObject.Destroy(m_bloodEff);
		m_bloodEff = null;
		GameObject.Destroy(m_bloodEff2);
		m_bloodEff2 = null;

		// The line objects that createPlayer finds with GameObject.Find are turned back on before
		// the leader is destroyed. GameObject.Find returns only active objects, so otherwise the
		// next leader could not find them.
		if (m_Leader != null)
		{
			if(m_Leader.m_MapNomalLine != null)
				m_Leader.m_MapNomalLine.SetActive(true);
			if (m_Leader.m_MapHardLine != null)
				m_Leader.m_MapHardLine.SetActive(true);
			if (null != m_Leader.m_pathNormal)
				m_Leader.m_pathNormal.SetActive(true);
			if (null != m_Leader.m_pathSpec)
				m_Leader.m_pathSpec.SetActive(true);

			GameObject.Destroy(m_Leader.gameObject);
		}
		m_Leader = null;

		base.ResetView();
	}

	/// <summary>
	/// True until a rebuild settles in OnInitSurface; while it is false, ChangePassDifficulty skips
	/// requests for the type already shown.
	/// </summary>
	bool m_bFirst = true;

	void ChangePassDifficulty(PassTypeEnmu type)
	{
		if (!m_bFirst && type == Mgr.Prop.WorldMap.PassType)
			return;
		// Clicks stay off until OnInitSurface, and the early returns below for missing config
		// leave them off.
		OnSetTrigger(false);
		string passName = string.Empty;

		PassTypeEnmu targetType = type;
		Mgr.Prop.WorldMap.PassType = targetType;
		m_curMapId = Mgr.Prop.WorldMap.MapID;
		m_curPassType = targetType;

		bool bElite = false;
		if (targetType == PassTypeEnmu.Elite)
		{
			passName = "starrewardlevel2";
			bElite = true;
		}
		else if (targetType == PassTypeEnmu.General)
		{
			passName = "starrewardlevel1";
		}

		CData_AttributeName_Element cfg = DataHelper.GetValue_ByIndex_AttributeName(passName);
		if (cfg.GetError())
		{
			ILog.WarnFormat("AttributeName.csv error ,{0} cannot find", passName);
			return;
		}

		// The button of the shown type is disabled and the other one enabled, so in elite mode
		// only the general button can be pressed.
		Script.m_Button_NomalType.GetComponent<UIButton>().isEnabled = bElite;
		Script.m_Button_HardType.GetComponent<UIButton>().isEnabled = !bElite;

		CData_WorldCamera_Element camera = CData_WorldCamera.GetInstance().GetValue_ByID(m_curMapId);
		if ( camera.GetError() )
		{
			ILog.WarnFormat(" csv ,map{0} miss", m_curMapId);
			return;
		}

		//加载新地图时候,要等地图和行军模型都加载完毕
		Script.m_Label_AreaName.text = camera.m_WorldName + cfg.m_Name;
		Mgr.Instance.StartCoroutine(LoadExpression());

		FadeMapButton();
	}

	/// <summary>
	/// Waits one frame at a time for createPlayer to set m_Leader. With the mark animation, the
	/// cloud effect is recreated, the markers are built after 0.3 seconds and the camera is set
	/// after another 0.5; without it, both happen at once.
	/// </summary>
	IEnumerator LoadExpression()
	{
		initLeader();

		while (m_Leader==null)
		{
			yield return null;
		}
				
		if (m_playMarkAnim)
		{
			// The old effect is destroyed and removed first, so GetEffect3 creates a fresh one
			// instead of reusing it.
			if (null != m_effectObj && m_effectObj.ContainsKey(3))
			{
				GameObject.Destroy(m_effectObj[3]);
				m_effectObj.Remove(3);
			}

			LoadEffect3();

			yield return new WaitForSeconds(0.3f);
			ChangeEctype();
			yield return new WaitForSeconds(0.5f);
			AdjustmentState();
		}
		else
		{
			ChangeEctype();
			AdjustmentState();
		}
	}

	private void AdjustmentState()
	{
		//初始化当前地图摄像头初始化位置
		m_originCamPos = InitCameraPos();
		GameObject preCamera = GameObject.Find("3dcamera");
		if (null != preCamera && preCamera.activeSelf)
			preCamera.SetActive(false);

		//开始播动画
		if (m_playMarkAnim)
		{
			//校正目标位置
			m_targetCamPos = m_originCamPos + new Vector3(0, 5, 2);
			// The camera starts 5 up and 2 along z from its target, about 5.39 units away, so at
			// the default speed of 5 CameraMove takes about 1.08 seconds to settle.
			Script.m_Manage_Camera.transform.position = m_targetCamPos;
			m_cameraMove = true;
		}
		else
		{
			OnInitSurface();
		}

		// Pending jumps to a chest or the blood feast resume here, after the map or type change
		// they needed.
		if (bFindBox)
			GotoBoxPos(null);
		if (bFindBlood)
			GotoBloodPos(null);
	}

	Vector3 m_originCamPos = Vector3.zero;
	Vector3 m_targetCamPos = Vector3.zero;
	Vector3 m_EctypePassCamPos = Vector3.zero;

	private void CameraMove()
	{
		if (!m_cameraMove)
			return;

		// While the tutorial focus panel is up, the slide is skipped and the camera snaps to its
		// target.
		if (Mgr.UI.GetPanel<CTutorialFocus>(FrameID.FRAME_FOCUSUI).actived)
		{
			OnInitSurface();
			return;
		}

		Script.m_Manage_Camera.transform.position = Vector3.
			MoveTowards(Script.m_Manage_Camera.transform.position,
				m_originCamPos,
				Time.deltaTime * cameraSpeed);

		if (Vector3.Distance(Script.m_Manage_Camera.transform.position, m_originCamPos) <= 0.02f)
		{
			// The speed returns to 5 after a fast jump.
			cameraSpeed = 5f;
			OnInitSurface();
		}
	}

	/// <summary>
	/// Ends a rebuild: clicks are allowed, m_bFirst is cleared, the mark animation is enabled for
	/// the next change, the camera is placed exactly on its target, and both targets are reset to
	/// zero.
	/// </summary>
	private void OnInitSurface()
	{
		OnSetTrigger(true);
		m_bFirst = false;
		m_cameraMove = false;
		m_playMarkAnim = true;
		Script.m_Manage_Camera.transform.position = m_originCamPos;
		m_originCamPos = m_targetCamPos = Vector3.zero;
	}

	/// <summary>
	/// 自动打开
	/// </summary>
	public void AutoOpenSurface()
	{
		//判断是否自动弹出
		if (!m_autoLoad || m_lastPassInMap)
			return;

		// m_autoLoad is used up here, so the panel or unlock sequence opens only once per request.
		m_autoLoad = false;

		int passID = Mgr.Prop.WorldMap.m_passID;
		int gridID = Mgr.Prop.WorldMap.GridID;
		int chapterID = Mgr.Prop.WorldMap.MapID;
		int passType = (int)Mgr.Prop.WorldMap.PassType;
		
		CData_EctypeCfg_Element cfg = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(passID);
		CData_EctypeStoryCfg_Element cfg_story = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(cfg.m_EctypeID);
		CData_EctypeWorldCfg_Element cfg_world = CData_EctypeWorldCfg.GetInstance().GetValue_ByID(gridID);

		if( Mgr.Prop.WorldMap.PassType == PassTypeEnmu.Elite )
			m_curToUnlockAch = Mgr.Prop.WorldMap.GetEliteAchFinish(passID);

		// Unlock sequence: the shown pass's grid is the new marker, and the grid ID one below it
		// is taken as the marker just finished. The old marker plays idle_0, while the new
		// marker's point, pillar, label and route line are hidden.
		if (m_bUnlockFlag)
		{
			//解锁路标
			m_bUnlockFlag = false;
			CData_EctypeCfg_Element lastPassCfg = Mgr.Prop.WorldMap.GetShowPass(chapterID, passType);
			cfg_story = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(lastPassCfg.m_EctypeID);
			cfg_world = CData_EctypeWorldCfg.GetInstance().GetValue_ByID(cfg_story.m_EctypeGID);

			int needUnlockFlagID = cfg_story.m_EctypeGID - 1;
			int showUnlockFlagID = cfg_story.m_EctypeGID;

			//爆开解锁点
			if ( m_MapPointDic.ContainsKey(needUnlockFlagID) )
				m_MapPointDic[needUnlockFlagID].animation.Play("idle_0");

			if (m_MapPointDic.ContainsKey(showUnlockFlagID))
			{
				m_MapPointDic[showUnlockFlagID].SetActive(false);
				m_MapPointDic[showUnlockFlagID].transform.parent.FindChild("common_guanka_guangzhu").gameObject.SetActive(false);
			}

			if (m_UIInfoDic.ContainsKey(showUnlockFlagID))
				m_UIInfoDic[showUnlockFlagID].gameObject.SetActive(false);

			m_Leader.SetProPos();
			GameObject line;
			if ( passType == (int)PassTypeEnmu.General )
				line = m_Leader.m_MapNomalLine;
			else
				line = m_Leader.m_MapHardLine;

			// "0" means this grid has no route line (WMapLeadCtrl.ShowLine skips it too).
			if (cfg_world.m_ActLine != "0")
				line.transform.FindChild(cfg_world.m_ActLine).gameObject.SetActive(false);

			//展示解锁掉落
			Dictionary<int, CData_EctypeCfg_Element> passes = Mgr.Prop.WorldMap.m_MapData[passType][chapterID][needUnlockFlagID];
			CData_EctypeCfg_Element specPass = new CData_EctypeCfg_Element();
			foreach (CData_EctypeCfg_Element pass in passes.Values)
				specPass = pass;

			if ( specPass.m_SpecShowReward.Length == 2 )
				Mgr.UI.Active(FrameID.FRAME_TREASUREDROP, specPass.m_SpecShowReward);
		}
		else if (!CTutorial.IsShowMapOrCity( frameObj.name ))
		{
			// Without an unlock, and with no guide showing, the stage panel opens unless the pass
			// is an elite achievement one; true is passed as the argument when a new pass was
			// unlocked.
			if (cfg_story.m_EctypeAbility != (int)PassTypeEnmu.EliteAchieveEctype)
			{
				object obj = m_beUnlockNewPass ? (object)true : null;
				Mgr.UI.Active(FrameID.ECTYPEPASS_FRAME, obj);
				m_beUnlockNewPass = false;
			}

			GuideTalk gtalk = Mgr.UI.GetPanel<GuideTalk>(FrameID.FRAME_GUIDETALK);
			if ( null != gtalk && gtalk.m_IsHaveGuildTalk && GameUtility.GetInstance().IsDarkHuntingOpen() )
				Mgr.UI.Active(FrameID.FRAME_GUIDETALK);
		}

		CTutorial.StartTalkOrOpenPanelGuide();
	}

	private void OpenSelectMap(FrameID frameId, object arg = null, eUIPrioType etype = eUIPrioType.Prio_Window)
	{
		// Clears UILinkMgr before opening the frame with the given priority.
		UILinkMgr.Instance.Clear();

		Mgr.UI.Active(frameId, arg, true, etype);
	}

	/// <summary>
	/// 解锁效果
	/// </summary>
	public void PlayOpenFlag()
	{
		// Starts the leader's unlock animation when the pass just played comes right before the
		// player's progress and sits on the grid before the new one. Playing chapter 2 stage 3
		// (2003) with progress 2004 on the next grid unlocks, and the stored grid and pass then
		// move to the new stage.
		SystemGlobal.m_CollegeTouchMove = false;
		bool bUnlockPass = false;
		CData_EctypeCfg_Element passCfg = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(Mgr.Prop.WorldMap.PassID);
		CData_EctypeStoryCfg_Element storyCfg = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(passCfg.m_EctypeID);
		
		if (storyCfg.m_EctypeAbility != (int)PassTypeEnmu.General && storyCfg.m_EctypeAbility != (int)PassTypeEnmu.Elite)
			return;

		int nowPass = storyCfg.m_ChapterID * 1000 + passCfg.m_index;


		int passID = UnitySystemConf.SystemData.m_ucNowOrdinaryMapID * 1000 + UnitySystemConf.SystemData.m_ucNowOrdinaryEctypeIndex + 1;
		if (storyCfg.m_EctypeAbility != (int)PassTypeEnmu.General)
			passID = UnitySystemConf.SystemData.m_ucNowEliteMapID * 1000 + UnitySystemConf.SystemData.m_ucNowEliteEctypeIndex + 1;

		int lastPass = 0; 
		int gridID = storyCfg.m_EctypeGID;
		// Finds the chapter's stage whose index matches progress and takes its pass and grid.
		foreach (Dictionary<int, CData_EctypeCfg_Element> items in Mgr.Prop.WorldMap.m_MapData[storyCfg.m_EctypeAbility][storyCfg.m_ChapterID].Values)
		{
			if (lastPass != 0)
				break;

			foreach (CData_EctypeCfg_Element item in items.Values)
			{
				if (storyCfg.m_ChapterID * 1000 + item.m_index == passID)
				{
					lastPass = item.m_EctypeID;
					CData_EctypeStoryCfg_Element cfg_story = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(lastPass);
					gridID = cfg_story.m_EctypeGID;
					break;
				}
			}
		}
		bUnlockPass = nowPass + 1 == passID && storyCfg.m_EctypeGID + 1 == gridID;

		if(m_Leader && bUnlockPass )
		{
			Mgr.Prop.WorldMap.SetGridID(gridID);
			Mgr.Prop.WorldMap.SetPassID(lastPass);
			m_Leader.StartPlayUnlockFlag();
		}
	}
	
	/// <summary>
	/// 地图小关卡切换
	/// </summary>
	private void ChangeEctype()
	{
		// Shows the markers of the current type, building them through InitFalg when none exist
		// yet, and hides the other type's. It then refreshes the star reward state, the special
		// nodes, the elite effect and the leader.
		int starNum = Mgr.Prop.WorldMap.GetMapStarCount(m_curMapId, (int)m_curPassType);

		if (m_curPassType == PassTypeEnmu.General)
		{
			if ( m_flagDic.Count <= 0 )
			{
				InitFalg();
			}
			else
			{
				ObjectActive(m_flagDic, true);
				foreach (var pair in m_flagDic)
				{
					RandomPlayFlag(pair.Value.transform.FindChild("MapPoint").animation);
				}
			}
			
			ObjectActive(m_eliteFlagDic, false);
			ObjectActive(m_castleDic, false);
			m_EAFparent.gameObject.SetActive(false);

			ObjectActive(m_ramDic, true);
			Script.m_Sprite_baoxiang.gameObject.SetActive(true);
			// The star label shows this map's stars for the type against the overall maximum.
			Script.m_Label_baoxiang.text = starNum + "/" + Mgr.Prop.WorldMap.MaxStarCount.ToString();
			
		}
		else if (Mgr.Prop.WorldMap.PassType == PassTypeEnmu.Elite)
		{
			if ( m_eliteFlagDic.Count <= 0 )
			{
				InitFalg();
			}
			else
			{
				ObjectActive(m_eliteFlagDic, true);
				foreach (var pair in m_eliteFlagDic)
				{
					RandomPlayFlag(pair.Value.transform.FindChild("MapPoint").animation);
				}
				m_EAFparent.gameObject.SetActive(true);
				foreach (var pair in m_eliteAchieveFlagDic)
				{
					RandomPlayFlag(pair.Value.transform.FindChild("MapPoint").animation);
				}
			}
			
			ObjectActive(m_flagDic, false);
			ObjectActive(m_castleDic, false);

			ObjectActive(m_ramDic, true);
			Script.m_Sprite_baoxiang.gameObject.SetActive(true);
			Script.m_Label_baoxiang.text = starNum + "/" + Mgr.Prop.WorldMap.MaxStarCount.ToString();
		}
		else
		{
			if ( m_castleDic.Count <= 0 )
			{
			}
			else
			{
				ObjectActive(m_castleDic, true);
			}
			ObjectActive(m_flagDic, false);
			ObjectActive(m_eliteFlagDic, false);
			m_EAFparent.gameObject.SetActive(false);

			ObjectActive(m_ramDic, false);
			Script.m_Sprite_baoxiang.gameObject.SetActive(false);
		}
		//刷新宝箱效果
		RefreshBoxEffect(m_curMapId, (int)m_curPassType);
		MapSpecialNode();
		EliteEffectFrame();
		if (m_Leader)
			m_Leader.OnEctypeChanged(m_curPassType);

		// Only on arrival from the main city: the flag is reset and, unless a star reward is
		// waiting or a map guide is running, the hero's map voice plays.
		if (GameAllEx.Instance.maincityToMap)
		{
			GameAllEx.Instance.SetFromMapOrMaincity( false );
			//宝箱到达界面不显示
			if ( bHaveStarWard )
				return;
			if ( !CTutorial.IsGuideInMap() )
			{
				PlayMainRoleSound(Data_HeroProperty.MainHeroID);
			}
		}
	}

	/// <summary>
	/// 刷新宝箱特效
	/// </summary>
	public void RefreshBoxEffect(int mapId, int mapType)
	{
		// Decides whether a star reward of this map and difficulty can be claimed. GetStarAward is
		// read as one bit per reward config in dictionary order, low bit first, with 0 meaning not
		// yet taken; the first untaken reward whose star need is met sets bHaveStarWard. With bits
		// 101 and 20 stars, the first reward is taken and the second is ready if it needs 20 stars
		// or fewer.
		int starNum = Mgr.Prop.WorldMap.GetMapStarCount(mapId, mapType);
		uint ss = Mgr.Prop.WorldMap.GetStarAward(mapId, mapType);

		bHaveStarWard = false;
		Dictionary<int, CData_EctypeStarReward_Element> cfgs = CData_EctypeStarReward.GetInstance().GetAll();
		foreach (CData_EctypeStarReward_Element cfg in cfgs.Values)
		{
			if (cfg.m_MapID != mapId)
				continue;
			if (cfg.m_MapDifficulty == mapType)
			{
				if (ss % 2 == 0 && starNum >= cfg.m_StarNum)
				{
					bHaveStarWard = true;
					break;
				}
				ss /= 2;
			}
		}
		if (Script.m_GameObject_RewardReady.activeSelf != bHaveStarWard)
			Script.m_GameObject_RewardReady.SetActive(bHaveStarWard);

		// The sound plays only above level 10 and while no box effect exists.
		if ( bHaveStarWard && !m_boxEffect && UnitySystemConf.SystemData.m_ucLevel > 10 )
			MusicPlayer.PlayGameMusic(MusicPlayer.MuscicType.MT_SUMSTAR);
	}

	
	
	private static UIEventListener.VoidDelegate jm;

	/// <summary>
	/// Load callback; skipped when the load failed or the frame was hidden in the meantime. The
	/// effect is placed on the light sprite and drawn in front of it.
	/// </summary>
	private void CreateBoxEffect(UnityEngine.Object obj)
	{
		if ( !obj || !FrameObj.activeSelf )
			return;
		//特效添加
		m_boxEffect = GameObject.Instantiate(obj) as GameObject;
		m_boxEffect.transform.parent = Script.m_Sprite_light1.transform;
		m_boxEffect.transform.localPosition = Vector3.zero;
		ChangeRenderQueue.SetGoBeforeTarget(m_boxEffect, Script.m_Sprite_light1);
	}

	/// <summary>
	/// Destroyed entries compare equal to null in Unity and are skipped.
	/// </summary>
	private void ObjectActive(Dictionary<int, GameObject> dic, bool state)
	{
		foreach (var pair in dic)
		{
			if ( null == pair.Value )
				continue;
			pair.Value.SetActive(state);
		}
	}

	private void LoadEffect3()
	{
		Game.ResourceManager.Instance.AddTaskLoad(effects[1], GetEffect3);
	}
	/// <summary>
	/// Reuses and shows the effect stored under key 3 when present; otherwise creates it from the
	/// loaded object and moves it to layer 11.
	/// </summary>
	private void GetEffect3(UnityEngine.Object obj)
	{
		GameObject go = null;
		if ( m_effectObj.ContainsKey(3) )
		{
			go = m_effectObj[3];
			go.SetActive(true);
		}
		else
		{
			if ( obj == null )
				return;
			go = GameObject.Instantiate(obj, Vector3.zero, Quaternion.identity) as GameObject;
			ComFunc.ChangeLayer(go, false, 11);
			m_effectObj.Add(3, go);
		}
	}

	private void LoadEffect4()
	{
		Game.ResourceManager.Instance.AddTaskLoad(effects[2], GetEffect4);
	}

	private void GetEffect4(UnityEngine.Object obj)
	{
		GameObject go = null;
		if ( m_effectObj.ContainsKey(4) )
		{
			go = m_effectObj[4];
			go.SetActive(true);
		}
		else
		{
			if ( obj == null )
				return;
			go = GameObject.Instantiate(obj, Vector3.zero, Quaternion.identity) as GameObject;
			ComFunc.ChangeLayer(go, false, 11);
			m_effectObj.Add(4, go);
		}
	}

	/// <summary>
	/// The general type hides effect 4; the elite type loads it or shows it again.
	/// </summary>
	private void EliteEffectFrame()
	{
		if (Mgr.Prop.WorldMap.PassType == PassTypeEnmu.General)
		{
			if (m_effectObj.ContainsKey(4))
				m_effectObj[4].SetActive(false);
		}
		else if (Mgr.Prop.WorldMap.PassType == PassTypeEnmu.Elite)
		{
			LoadEffect4();
		}
	}

	/// <summary>
	/// 人物创建
	/// </summary>
	/// <param name="obj"></param>
	private void createPlayer(UnityEngine.Object obj)
	{
		// Repeated load callbacks are ignored once a leader exists.
		if ( m_Leader != null )
			return;
		GameObject result = (GameObject)GameObject.Instantiate(obj, Vector3.zero, new Quaternion(0, 0, 0, 0));

		//去除影子
		GameObject.Destroy(result.transform.FindChild("Shadow").gameObject);
		result.transform.localScale = new Vector3( 2, 2, 2 );
		if (result.animation["fight_idle"] != null)
		{
			result.animation["fight_idle"].wrapMode = WrapMode.Loop;
			result.animation.Play("fight_idle");
		}

		// When the outline shader is found, each skinned mesh with a material gets it; reading
		// material gives each renderer its own material instance.
		Shader sha = Shader.Find("MatCap/Detail Outlined");

		if ( sha )
		{
			SkinnedMeshRenderer[] mr = result.gameObject.GetComponentsInChildren<SkinnedMeshRenderer>();
			foreach (var item in mr)
			{
				if (item.material)
				{
					item.material.shader = sha;
				}
			}
		}

		m_Leader = result.AddComponent<WMapLeadCtrl>();
		if ( m_Leader )
		{
			// The path objects are found by name in the scene and hidden; CreatFlag turns on the
			// lines it needs.
			if ( m_Leader.m_MapNomalLine == null )
				m_Leader.m_MapNomalLine = GameObject.Find("MapPath");
			if ( m_Leader.m_MapNomalLine != null )
				m_Leader.m_MapNomalLine.SetActive(false);
			if ( m_Leader.m_MapHardLine == null )
				m_Leader.m_MapHardLine = GameObject.Find("SpecMapPath");
			if ( m_Leader.m_MapHardLine != null )
				m_Leader.m_MapHardLine.SetActive(false);
			m_Leader.OnEctypeChanged(Mgr.Prop.WorldMap.PassType);
		}
	}

	/// <summary>
	/// Picks one of the ';'-separated sound names at random. The integer Random.Range leaves out
	/// the upper bound, so "a;b;c" gives index 0 to 2. It plays only while no role sound is held.
	/// </summary>
	private void PlayMainRoleSound(int heroid)
	{
		CData_Hero_Element heroData = CData_Hero.GetInstance().GetValue_ByID(heroid);
		if (!heroData.GetError() && heroData.m_BigMapSound.Length > 0)
		{
			string[] soundNameGroup = heroData.m_BigMapSound.Split(';');
			int index = Mathf.FloorToInt(UnityEngine.Random.Range(0, soundNameGroup.Length));
			if (roleSound == null)
				roleSound = MusicPlayer.StartPlayMusic(soundNameGroup[index], false, 1, true);
		}
	}

    public void DestoryMusic()
    {
        if (roleSound != null)
        {
            MusicPlayer.DestoryMusic(roleSound);
        }
    }

	/// <summary>
	/// Starts the current clip at a random point in its length so the markers do not animate in
	/// step; the animation must have a clip set.
	/// </summary>
	private void RandomPlayFlag(Animation anim)
	{
		if ( null == anim )
			return;
		AnimationState animState = anim[anim.clip.name];
		animState.time = UnityEngine.Random.Range(0f, animState.length);
		anim.Play();
	}

	/// <summary>
	/// Per-button references set on the template in InitMapButton; m_mapId is set on each clone.
	/// </summary>
	public class MapButtonInfo : MonoBehaviour
	{
		public int m_mapId;
		public GameObject m_lock;
		public UISprite m_mapIcon;
		public UISprite m_mapRim;
		public UILabel m_mapName;
	}

	/// <summary>
	/// A monster in its click reaction and the seconds left before its collider comes back.
	/// </summary>
	private class ActionMonster
	{
		public GameObject m_monster;
		public float m_keepTime;
	}

	/// <summary>
	/// Both button effects load this same prefab.
	/// </summary>
	string m_bloodEffectName = "common_ui_CircleButtonFlash";
	private void CreateBloodEffect(UnityEngine.Object obj)
	{
		if ( !obj )
			return;
		// The button may have been hidden again before the load finished; in that case no effect
		// is made.
		if ( !Script.m_Button_BloodFeast.activeSelf )
			return;
		m_bloodEff = GameObject.Instantiate(obj) as GameObject;
		m_bloodEff.transform.parent = Script.m_Button_BloodFeast.transform;
		m_bloodEff.transform.localPosition = Vector3.zero;
		ChangeRenderQueue.SetGoBeforeTarget(m_bloodEff, Script.m_Background_BloodFeast);
	}

	private void CreateBloodEffect2(UnityEngine.Object obj)
	{
		if ( !obj )
			return;
		if ( !Script.m_Button_EventTip.activeSelf )
			return;
		m_bloodEff2 = GameObject.Instantiate(obj) as GameObject;
		m_bloodEff2.transform.parent = Script.m_Button_EventTip.transform;
		m_bloodEff2.transform.localPosition = Vector3.zero;
		ChangeRenderQueue.SetGoBeforeTarget(m_bloodEff2, Script.m_Background_EventTip);
	}
}

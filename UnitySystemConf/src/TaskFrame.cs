/*
 * Shows the player's tasks in one scrolling column, along with stamina-claim rows, month-card rows
 * and four daily-progress boxes, and handles claiming from all of them. RefreshShow builds one row
 * per entry of SystemData.m_vecTasks through TaskUIInfo and keeps them in taskDic. TaskSort then
 * rebuilds the stamina and month-card rows and stacks every row at fixed vertical steps. Claim
 * buttons send server requests. The Complete*Effect methods slide the claimed row off to the left
 * and, when that tween ends, call TaskSort, or CompleteTask, which removes the task, swaps in its
 * follow-up and sorts again. BattleWin and RefreshTask turn game events into progress counts on
 * the matching tasks.
 */
using UnityEngine;
using System.Collections.Generic;
using UnitySystemConf;
using System;

// u3d输出框架
class TaskFrame : UIBasePanel
{
	/// <summary>
	/// Assigned inside IsHasPowerComplete. AddPower reads m_nCurAddPowerType from it only after
	/// calling IsHasPowerComplete, and OnBtnAddPower is only wired to a row that AddPower built, so
	/// the field is set before either reads it.
	/// </summary>
	private GameAllEx m_GameAllEx;

	/// <summary>
	/// Claim lock. CompleteTaskEffect, CompleteMonthCardEffect and CompleteAddPowerEffect set it
	/// when a row starts sliding out, and TaskSort clears it. OnBtnGetMonthCard, OnBtnFillGet and
	/// OnBtnAddPower return at once while it is true, so a second claim cannot be sent during the
	/// slide.
	/// </summary>
	public bool m_bGetRewardCD = false;

	/// <summary>
	/// Config stores close types as plain ints that are cast to this enum in GoToTask and
	/// CompleteTaskEffect, and compared with (int) casts in RefreshTask. Every member up to
	/// finishDayTask takes its value from its position (None 0, plunder 1, … hunterHome 20,
	/// finishDayTask 21), so inserting a member in the middle shifts all later values away from the
	/// config data. darmaPass is pinned to 99, and OpenNewEctype also tests the literal 99.
	/// </summary>
	public enum TaskCloseType
	{
		None,
		plunder, //掠夺
		skillUp, //技能强化
		equipIntensify, //装备强化
		getGold, //金矿采集
		dragonCave, //巨龙之巢
		demonWin, //击杀恶魔
		martyrsTemple, //殉道者神殿
		arenaWin, //胜利
		callItem, //请求道具
		comquerRoad, //踏青山道
		wallMedal, //围墙勋章
		caveGold, //巨龙洞口
		getBox, //开启宝箱
		ectypeCount, //挑战关卡数量
		ectypeEliteCount,//挑战精英关卡数量
		titleUp,// 头衔升级
		zhanji,// 作战
		guaji,// 挂机
		morePvp,// 英雄切磋
		hunterHome,// 猎人屋
        finishDayTask,//完成日常任务数量
		darmaPass = 99,//（挂机地图）通关某关
	}

	/// <summary>
	/// Numbered from day = 1 up to eliteAch = 6.
	/// </summary>
	public enum TaskKind
	{
		day = 1,
		week,
		month,
		normal,
		elite,
        eliteAch,
	}

	/// <summary>
	/// Bucket that AddListSort assigns to a task row. SetTaskValue uses it to pick which counter to
	/// adjust. This enum is separate from the config's integer m_TaskType, which is compared with
	/// 1, 4, 5 and 6 elsewhere.
	/// </summary>
	public enum TaskType
	{
		None = 0,
		Finish = 1,   //完成
		Story = 2,    //剧情
		Weekday = 3,  //周常
		Daily = 4,     //每日
	}

	/// <summary>
	/// Running count for the finished bucket. TaskFinish increases it each time a row is filed
	/// there, and SetTaskValue(TaskType.Finish, -1) lowers it when CompleteTask removes a row;
	/// story, daily and weekday below follow the same pattern for their buckets.
	/// </summary>
	private int finish = 0;

	private int Finish
	{
		set
		{
			finish = value;
		}
		get
		{
			return finish;
		}
	}

	private int story = 0;

	private int Story
	{
		set
		{
			story = value;
		}
		get
		{
			return Finish;
		}
	}

	private int daily = 0;

	private int Daily
	{
		set
		{
			daily = value;
		}
		get
		{
			return Story;
		}
	}

	private int weekday = 0;
	private int Weekday
	{
		set
		{
			weekday = value;
		}
		get
		{
			return Daily;
		}
	}

	/// <summary>
	/// One entry per task ID currently shown. It owns the row GameObjects: DeActive, ResetView and
	/// CompleteTask destroy them before removing the entries.
	/// </summary>
	private Dictionary<int, TaskState> taskDic = new Dictionary<int, TaskState>();

    /// <summary>
    /// Maps box number (m_Nums) to the completed-task count that opens that box (m_Schedule). If
    /// the config has a box number more than once, only the first one seen is kept. InitValue fills
    /// it, and IsHasDailyBoxComplete fills it too if it is still empty.
    /// </summary>
    public Dictionary<int, int> m_GetDailyTaskInfos = new Dictionary<int, int>();
    /// <summary>
    /// Maps box numbers 1 to 4 to their buttons. Only box numbers present here count as
    /// completable, and ClooseBox searches it in reverse to find which box was clicked.
    /// </summary>
    public Dictionary<int, GameObject> m_GetDailyTaskUIInfos = new Dictionary<int, GameObject>();
    /// <summary>
    /// Box background sprite for each box number. RefreshDailyBoxUI switches it between three
    /// states.
    /// </summary>
    public Dictionary<int, UISprite> m_GetDailyTaskBtnPicInfos = new Dictionary<int, UISprite>();
    /// <summary>
    /// Glow line for each box number. RefreshDailyBoxUI shows it only while that box is claimable.
    /// </summary>
    public Dictionary<int, UISprite> m_GetDailyTaskBtnEffectPicInfos = new Dictionary<int, UISprite>();
    /// <summary>
    /// Denominator for the daily progress bar. InitValue overwrites it with the threshold of the
    /// highest box number, or 0 when no positive box number exists.
    /// </summary>
    private int m_nCompleteTaskCountMax = 12;

	/// <summary>
	/// Task whose row is sliding out. CompleteTask reads it when the tween ends and resets it to
	/// -1, so a second call does nothing.
	/// </summary>
	private int m_nCurTaskID = -1;
	/// <summary>
	/// Slide-out duration in seconds, used by all three Complete*Effect tweens.
	/// </summary>
	private float m_fMoveTime = 0.5f;

	/// <summary>
	/// Set by OpenNewEctype so that OpenEctypePassView, called later, knows which kind of stage to
	/// open.
	/// </summary>
	public TaskCloseType m_curTaskType = TaskCloseType.None;

	/// <summary>
	/// Last task config that GoToTask acted on. OpenNewEctype and OpenEctypePassView read its
	/// m_TaskCloseType, m_TaskCloseNums and m_TaskType, so they depend on GoToTask having run
	/// first.
	/// </summary>
	public CData_task_Element m_curConfig = null;

	/// <summary>
	/// The five stamina rows belong to AddPower, which destroys and rebuilds each one on every
	/// TaskSort. AddPowerUI is the claimable row, AddPowerUI2 is the paid refill row, and the Moon,
	/// Night and Supper fields hold time-window previews. Each is null when its row is not shown.
	/// </summary>
	public GameObject AddPowerUI	= null;	// 加行动力
    public GameObject AddPowerUI2 = null;
    public GameObject AddPowerUI_Moon = null;
    public GameObject AddPowerUI_Night = null;
    public GameObject AddPowerUI_Supper = null;

    private bool bInitScreenAdapt = false;              //是否修改过顶栏的位置
    private Vector3 m_TopTitleVec3;                     //赐予默认的位置

	string taskSucceedEffect = "common_ui_renwuwancheng";

	/// <summary>
	/// How far, in panel-local units, a claimed row slides left before it is removed. For example,
	/// a row at x 0 ends at x -850.
	/// </summary>
	private float m_fLen = 850;
	
	/// <summary>
	/// Vertical distance between rows. RemoveTaskSort also uses it to move rows up by one slot.
	/// </summary>
	private float lineWidth = 120;

	/// <summary>
	/// Position of the first row in the scroll panel's local space. Later rows sit below it at
	/// multiples of lineWidth.
	/// </summary>
	private Vector3 origin = Vector3.zero;

	/// <summary>
	/// finishList, storyList and dayList are cleared and refilled by AddListSort on every TaskSort.
	/// dayList takes both daily and weekday tasks.
	/// </summary>
	private List<TaskState> finishList = new List<TaskState>(); //完成限时

	private List<TaskState> storyList = new List<TaskState>();  //剧情限时

	private List<TaskState> dayList = new List<TaskState>();    //日常周常限时
    /// <summary>
    /// AddMonthCardUI puts each card row into MonthCardNotGetList or MonthCardHasGetList according
    /// to today's claim flag. TaskSort clears all three lists before AddMonthCardList refills them.
    /// </summary>
    private List<GameObject> MonthCardCanGetList = new List<GameObject>();    //可领取的月卡
    private List<GameObject> MonthCardNotGetList = new List<GameObject>();    //未领取的月卡
    private List<GameObject> MonthCardHasGetList = new List<GameObject>();    //已领取的月卡

	/// <summary>
	/// Maps a card row to its charge index (7 or 8). CompleteMonthCardEffect uses it to find the
	/// row to slide out, and ClearMonthCardUI destroys every key.
	/// </summary>
	public Dictionary<GameObject, int> m_MonthCardListUIInfos = new Dictionary<GameObject, int>();    //月卡UI
	/// <summary>
	/// Maps a card's Get button to its charge index, so OnBtnGetMonthCard knows which card was
	/// clicked.
	/// </summary>
	public Dictionary<GameObject, int> m_MonthCardListBtnUIs = new Dictionary<GameObject, int>();    //月卡领取按钮

	/// <summary>
	/// Only sets two base-panel flags. The task rows are not built here but in RefreshShow, once
	/// the prefab and its UI_TaskUI exist.
	/// </summary>
	public TaskFrame(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
		 : base(id, resName, impower)
	{
		bHistory = true;
		bFullScreenUI = true;
	}

	/// <summary>
	/// Looks up UI_TaskUI again on every access. It is null until FrameObj exists, which is why
	/// most methods test it before touching widgets.
	/// </summary>
	private UI_TaskUI Script
	{
		get
		{
			if (FrameObj)
			{
				return FrameObj.GetComponent<UI_TaskUI>();
			}
		
			return null;
		}
	}

	//初始化完成后处理事件
	public override void Active(object arg)
	{
		base.Active(arg);
	}

	//为新手引导提供的框架界面处理接口
	protected override void ActiveComplete()
	{
		base.ActiveComplete();
		// Builds and lays out the rows as soon as the base activation finishes, before the scroll
		// position and panel depth are set below.
		RefreshShow();
		//默认限时完成
		(Script.m_ScrollBar.GetComponent<UIScrollBar> () as UIProgressBar).value = 0;
		
		// Puts the inner scroll panel one depth level above this frame's own panel, or above the
		// frame depth when there is no panel, so the task rows draw over the frame's widgets.
		if( Script != null && Script.m_Panel != null )
		{
			UIPanel panel = Script.m_Panel.GetComponent<UIPanel>();
			if(panel == null)
			{
				return;
			}
            if (this.panel == null)
            {
                panel.depth = depth + 1;
            }
            else
            {
                panel.depth = this.panel.depth + 1;
            }
		}
        // Opens the resource bar together with this panel. DeActive closes it again when the
        // player is outside the main city and the map's main list is not open.
        Mgr.UI.Active(FrameID.FRAME_RESOURCEBAR, null, true, eUIPrioType.Prio_Default);
	}

	//UI界面初始化处理
	protected override void InitView()
	{
		// The default click sound is turned off because the handler below plays the back-button
		// sound itself.
		UIEventListener.Get(Script.m_Close_Task).bPlayBtnMusic = false;
		UIEventListener.Get(Script.m_Close_Task).onClick = (GameObject o) =>
		{
            MusicPlayer.StartPlayMusic(CTools.Instance().GetMusicNameByType(BtnMusicType.BtnMusic_back), false, 1f, true);
			
			//检查是否需要显示过渡界面
			Mgr.UI.ShowLastLinkAndClosePanel(frameID, string.Empty);
		};
		
		//调整顶栏位置
		SetScreenAdapt();
	}
	
	//调整顶栏位置
	public override void SetScreenAdapt ()
	{
		// Moves the top title bar by the screen-adapt Y offset. It does nothing before the prefab
		// exists, and nothing when camera-FOV adaptation is used without full-screen mode.
		if( Script == null )
			return;
		
		ScreenAdapt adapt = GUIRoot.Instance.GetScreenAdapt();
		
		//专门为支持16：9全屏显示而设的，如果打开那么顶栏不受限制将会处于屏幕顶端
		if ( !adapt.m_bUseFullScreen && adapt.m_bUseCameraFov)
		{
			return;
		}
		
		// The title's first position is stored only once. Each later call starts again from that
		// stored value, so repeated adapts do not add their offsets together.
		if( !bInitScreenAdapt )
		{
			bInitScreenAdapt = true;
			m_TopTitleVec3 = Script.m_TopTitle.transform.localPosition;
		}
		
		{
			float vec3X = m_TopTitleVec3.x;
			// For example, a stored y of 300 with m_fAdaptDeltaY of 40 gives 340 every time this
			// runs, not 380 on the second call.
			float vec3Y = m_TopTitleVec3.y + adapt.m_fAdaptDeltaY;
			float vec3Z = m_TopTitleVec3.z;
			
			Script.m_TopTitle.transform.localPosition = new Vector3(vec3X, vec3Y, vec3Z);
		}
	}
	
	/// <summary>
	/// The order matters. LoadTaskItem creates or updates the rows and the daily-box maps, TaskSort
	/// positions them and refreshes the red dots and boxes, and the task-done cue is then hidden.
	/// </summary>
	public void RefreshShow()
	{ 
		if (Script)
		{
			LoadTaskItem();
			TaskSort();
			ShowTaskFnshCue (0);
		}
	}
	
	/// <summary>
	/// A con above zero shows the task-done effect and restarts every tweener under it from the
	/// beginning. Zero hides the effect.
	/// </summary>
	public void ShowTaskFnshCue( byte con )
	{
		if( null == Script )
		{
			return;
		}
		
		if( null != Script.m_GameObject_EffTextTaskDone )
		{
			Script.m_GameObject_EffTextTaskDone.SetActive( con > 0 );
			if( con > 0 )
			{
				GameObject gameObj = Script.m_GameObject_EffTextTaskDone.gameObject;
				UITweener[] textScale = gameObj.GetComponentsInChildren<UITweener>();
				foreach( UITweener tweens in textScale )
				{
					tweens.ResetToBeginning();
					tweens.PlayForward();
				}
			}
		}
	}
	
	/// <summary>
	/// Scans every daily-task config, grouped in a nested dictionary, to build the
	/// box-number-to-threshold map. It remembers the largest box number so that box's threshold can
	/// serve as the progress bar maximum. For example, boxes 1 to 4 with thresholds 3, 6, 9 and 12
	/// give m_nCompleteTaskCountMax = 12. It then binds the four box buttons, their sprites and the
	/// achievement button.
	/// </summary>
	public void InitValue()
	{
		int num = 0;
		int maxNum = -1;
        m_GetDailyTaskInfos.Clear();
        Dictionary<int, Dictionary<int, CData_DailyTask_Element>> giftMap = CData_DailyTask.GetInstance().GetAll();
        foreach (Dictionary<int, CData_DailyTask_Element> Addgift in giftMap.Values)
        {
            foreach (CData_DailyTask_Element caData in Addgift.Values)
            {
                if (!m_GetDailyTaskInfos.ContainsKey(caData.m_Nums))
                {
                    m_GetDailyTaskInfos.Add(caData.m_Nums,caData.m_Schedule);
                    if (caData.m_Nums > maxNum)
                    {
                        maxNum = caData.m_Nums;
                    }
                }
            }

        }

        // maxNum starts at -1, so with an empty config or no positive box number the lookup is
        // skipped and the maximum stays 0.
        if (maxNum > 0)
        {
            num = m_GetDailyTaskInfos[maxNum];
        }

        m_nCompleteTaskCountMax = num;
        
        if (Script)
        {
            m_GetDailyTaskUIInfos.Clear();
            m_GetDailyTaskUIInfos.Add(1, Script.m_Button_box1);
            m_GetDailyTaskUIInfos.Add(2, Script.m_Button_box2);
            m_GetDailyTaskUIInfos.Add(3, Script.m_Button_box3);
            m_GetDailyTaskUIInfos.Add(4, Script.m_Button_box4);

            m_GetDailyTaskBtnPicInfos.Clear();
            m_GetDailyTaskBtnPicInfos.Add(1, Script.m_Background_box1);
            m_GetDailyTaskBtnPicInfos.Add(2, Script.m_Background_box2);
            m_GetDailyTaskBtnPicInfos.Add(3, Script.m_Background_box3);
            m_GetDailyTaskBtnPicInfos.Add(4, Script.m_Background_box4);

            m_GetDailyTaskBtnEffectPicInfos.Clear();
            m_GetDailyTaskBtnEffectPicInfos.Add(1, Script.m_Sprite_Line1);
            m_GetDailyTaskBtnEffectPicInfos.Add(2, Script.m_Sprite_Line2);
            m_GetDailyTaskBtnEffectPicInfos.Add(3, Script.m_Sprite_Line3);
            m_GetDailyTaskBtnEffectPicInfos.Add(4, Script.m_Sprite_Line4);

            UIEventListener.Get(Script.m_Button_box1).onClick = ClooseBox;
            UIEventListener.Get(Script.m_Button_box2).onClick = ClooseBox;
            UIEventListener.Get(Script.m_Button_box3).onClick = ClooseBox;
            UIEventListener.Get(Script.m_Button_box4).onClick = ClooseBox;

            UIEventListener.Get(Script.m_Button_Achievement).onClick = OnBtnAchievement;
        }
    }

	/// <summary>
	/// Closes this panel before opening the achievement frame.
	/// </summary>
	public void OnBtnAchievement(GameObject go)
    {
        DeActive(); 
		Mgr.UI.Active(FrameID.ACHIEVEMENT_FRAME, null, true, eUIPrioType.Prio_Default);
	}

    /// <summary>
    /// Finds the clicked button in m_GetDailyTaskUIInfos and opens the daily-award frame for that
    /// box number. A button that is not in the map leaves gift_Nums at 0 and nothing opens.
    /// </summary>
    public void ClooseBox(GameObject go)
    {
        int gift_Nums = 0;
        foreach (KeyValuePair<int, GameObject> kv in m_GetDailyTaskUIInfos)
        {
            if (kv.Value == go)
            {
                gift_Nums = kv.Key;
            }
        }

        if (gift_Nums > 0)
        {
            TaskDailyAward.TaskData mData;
            mData.index = gift_Nums;
            mData.aType = TaskDailyAward.AwardType.AT_TASK;
            Mgr.UI.Active(FrameID.FRAME_TASKDAILYAWARD, mData, true, eUIPrioType.Prio_Default);
        }
    }

    /// <summary>
    /// Redraws the daily progress label, bar and box sprites from m_ucCompleteTaskCount. The four
    /// boxes read their state from the box-number maps that InitValue filled.
    /// </summary>
    public void RefreshDailyBoxUI()
    {
        int num = 0;
        if (SystemGlobal.m_activity != null)
        {
            num = SystemGlobal.m_activity.m_ucCompleteTaskCount;
        }

        if (Script != null)
        {
            CData_AttributeName_Element aData = DataHelper.GetValue_ByIndex_AttributeName("taskdailynow");
            Script.m_Label_schedule.text = SystemTextManager.ModifyString(aData.m_Name, "%d", num);
            
            // The bar is only updated while the count is within the maximum. It divides by max +
            // 1: with max 12, a count of 6 gives 6/13 ≈ 0.46 and a count of 12 gives 12/13 ≈ 0.92.
            if (num <= m_nCompleteTaskCountMax)
            {
                float rate = (float)num / (m_nCompleteTaskCountMax+1);
                Script.m_dailytaskschedulebar.value = rate;
            }
            
            foreach (KeyValuePair<int, int> kv in m_GetDailyTaskInfos)
            {
                bool bComplete = false;
                // A box counts as reached when the completed count meets its threshold and the box
                // has a button.
                bComplete = kv.Value <= num && m_GetDailyTaskUIInfos.ContainsKey(kv.Key);
                //领取记录
                bool bGet = CTools.Instance().GetFlagStateForByte(SystemGlobal.m_activity.m_ucTaskActivityAwardFlag, (ulong)kv.Key);
                string path = "task_combox_";
                // Box 4 uses the gold-box sprite set. The other boxes use the common one.
                if (kv.Key == 4)
                {
                    path = "task_goldbox_";
                }
                // The glow is hidden first and only turned back on in the reached-but-unclaimed
                // branch. The sprite suffix is 0001 for not reached, 0003 for claimed and 0002 for
                // claimable.
                m_GetDailyTaskBtnEffectPicInfos[kv.Key].gameObject.SetActive(false);
                //未完成
                if (!bComplete)
                {
                    m_GetDailyTaskBtnPicInfos[kv.Key].spriteName = path+"0001";
                }
                else
                {
                    //已领取
                    if (bGet)
                    {            
                        m_GetDailyTaskBtnPicInfos[kv.Key].spriteName = path + "0003";
                    }
                    else
                    {
                        m_GetDailyTaskBtnPicInfos[kv.Key].spriteName = path + "0002";
                        m_GetDailyTaskBtnEffectPicInfos[kv.Key].gameObject.SetActive (true);
                    }
                }
            }
        }
        
        
    }

    /// <summary>
    /// Tells whether any daily box is reached but not yet claimed. It fills the threshold map
    /// itself if it is still empty. Because a box only counts when m_GetDailyTaskUIInfos contains
    /// it, the result is false until InitValue has registered the buttons.
    /// </summary>
    public bool IsHasDailyBoxComplete()
    {
        if (m_GetDailyTaskInfos.Count == 0)
        {
            Dictionary<int, Dictionary<int, CData_DailyTask_Element>> giftMap = CData_DailyTask.GetInstance().GetAll();
            foreach (Dictionary<int, CData_DailyTask_Element> Addgift in giftMap.Values)
            {
                foreach (CData_DailyTask_Element caData in Addgift.Values)
                {
                    if (!m_GetDailyTaskInfos.ContainsKey(caData.m_Nums))
                    {
                        m_GetDailyTaskInfos.Add(caData.m_Nums, caData.m_Schedule);
                    }
                }

            }
        }

        bool bComplete = false;
        int num = 0;
        if (SystemGlobal.m_activity != null)
        {
            num = SystemGlobal.m_activity.m_ucCompleteTaskCount;
        }

       
        foreach (KeyValuePair<int, int> kv in m_GetDailyTaskInfos)
        {
            bool bComplet = false;
            bComplet = kv.Value <= num && m_GetDailyTaskUIInfos.ContainsKey(kv.Key);
            bool bGet = CTools.Instance().GetFlagStateForByte(SystemGlobal.m_activity.m_ucTaskActivityAwardFlag, (ulong)kv.Key);
            // bComplete is overwritten on each pass, so the break is what keeps the first true
            // result.
            bComplete = bComplet && !bGet;
            if (bComplete)
            {
                break;
            }
        }
      
        return bComplete;
    }

	void LoadTaskItem()
	{
		// InitValue runs first so that the daily-box maps and m_nCompleteTaskCountMax are ready
		// for RefreshDailyBoxUI, which TaskSort calls later in RefreshShow.
		InitValue();
		foreach(SystemData.TaskInfo value in SystemData.m_vecTasks.Values)
		{
			CreateTask (value);
		}
	}
	
	/// <summary>
	/// Updates the two red dots. The task dot is lit when there is any claimable task, stamina row,
	/// month card, paid refill or daily box. The achievement dot comes from the achievement frame
	/// when it exists. Nothing changes, not even the main-city refresh, unless this panel is
	/// active.
	/// </summary>
	public void ShowCanGetReward()
    {
        bool bAchievment = false;
        AchievementFrame fra = Mgr.UI.GetFrame(FrameID.ACHIEVEMENT_FRAME) as AchievementFrame;
        if (fra != null)
        {
            bAchievment = fra.IsHasAchieveComplete();
        }
		if ( Script && Script.gameObject.activeSelf)
		{
			Script.m_Sprite_TaskPoint.gameObject.SetActive(IsHasTaskComplete() || IsHasPowerComplete() || IsHasMonthCardComplete() || GetAddPower2Flag() || IsHasDailyBoxComplete());
			Script.m_Sprite_AchievementPoint.gameObject.SetActive(bAchievment);
			UI_CityMainLogic.Instance().ShowCanGetReward();
		}
	}

	/// <summary>
	/// True when GameAllEx reports that stamina can be added and the claim flag for the current
	/// power type (m_nCurAddPowerType) is not set yet.
	/// </summary>
	public bool IsHasPowerComplete()
	{
		bool bComplete = false;
        m_GameAllEx = GameAllEx.Instance;
		bool bGet = CTools.Instance().GetFlagStateForByte(SystemGlobal.m_activity.m_ucReceiveFatigueFlag, (ulong)m_GameAllEx.m_nCurAddPowerType);
        if (m_GameAllEx.m_bCanAddPower && SystemGlobal.m_activity != null && !bGet)
        {
			bComplete = true;
		}

		return bComplete;
	}

	/// <summary>
	/// NotMonthCard returning 0 or more means that card is still running. Bits 0 and 1 of
	/// m_ucEveryday record today's claims. The result is true when a running card has not been
	/// claimed today, is only checked once the activity pack has arrived, and is forced to false in
	/// iOS review mode.
	/// </summary>
	public bool IsHasMonthCardComplete()
	{
		bool bComplete = false;
        if (SystemGlobal.bHasGetActivityPack)
        {
            bool bBigMonCard = NotMonthCard(true) >= 0;
            bool bSmallMonCard = NotMonthCard(false) >= 0;

            bool bBigMon = CTools.Instance().GetFlagStateForByteArray(SystemGlobal.m_activity.m_ucEveryday, 0);
            bool bSmallMon = CTools.Instance().GetFlagStateForByteArray(SystemGlobal.m_activity.m_ucEveryday, 1);
            if ((bBigMonCard && !bBigMon) || (bSmallMonCard && !bSmallMon))
            {
                bComplete = true;
            }
        }
		if (InitServerConfig.bIosReview)
		{
			bComplete = false;
		}
		return bComplete;
	}

	/// <summary>
	/// Stops at the first task whose progress has reached its close count and whose level
	/// requirement the player meets. Tasks with no config are skipped.
	/// </summary>
	public bool IsHasTaskComplete()
	{
		bool bComplete = false;
		foreach(SystemData.TaskInfo value in SystemData.m_vecTasks.Values)
		{
			CData_task_Element aData = CData_task.GetInstance().GetValue_ByTaskID(value.uiTaskID);
			if (!aData.GetError() && value.uiConditionsNum >= aData.m_TaskCloseNums && aData.m_TaskLevel <= SystemData.m_ucLevel)
			{
				bComplete = true;
				break;
			}
		}

		return bComplete;
	}

	/// <summary>
	/// The guide id is parsed as a task ID. int.Parse throws on text that is not a number, and a
	/// known ID returns that task row's UI_TaskInfoUI for the tutorial to target.
	/// </summary>
	public override Component GetGuideComponent(string id, string name)
	{		

		if(taskDic.ContainsKey(int.Parse(id)))
		{
			return taskDic[int.Parse(id)].taskobj.GetComponent<UI_TaskInfoUI>();
		}

		//按钮;
		return base.GetGuideComponent(id, name);
	}

	//根据逻辑数据，创建UI上的Task
	public void CreateTask(SystemData.TaskInfo task)
	{
		TaskUIInfo (task);
	}
	
	/// <summary>
	/// Builds or refreshes one task row and stores a new TaskState for it. Tasks with no config, or
	/// with a level above the player's, get no row. A task that already has a row reuses its
	/// GameObject. Otherwise a pooled row is taken and named after the task ID.
	/// </summary>
	private void TaskUIInfo(SystemData.TaskInfo task)
	{
		CData_task_Element config = CData_task.GetInstance().GetValue_ByTaskID(task.uiTaskID);
		if(config.GetError())
		{
			return;
		}
        if (config.m_TaskLevel > SystemData.m_ucLevel)
        {
            return;
        }
        

        bool bCanGet = false;
		GameObject taskObj = null;
		if(! taskDic.ContainsKey(task.uiTaskID))
		{
            taskObj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_TaskInfo, Script.m_Panel);
			taskObj.name = task.uiTaskID.ToString();
            taskObj.SetActive(true);
		}
		else
		{
			taskObj = taskDic[task.uiTaskID].taskobj;
		}

		UI_TaskInfoUI taskUI = taskObj.GetComponent<UI_TaskInfoUI>();
		taskUI.m_Label_Describe.text = config.m_TaskDepict;
		
		// A reached task hides its progress text and Go button and shows Get with the highlight
		// background. bCanGet then triggers a re-sort so the row moves into the finished block.
		if (task.uiConditionsNum >= config.m_TaskCloseNums)
		{
			taskUI.m_Label_value.enabled = false;
			taskUI.m_ButtonGo.gameObject.SetActive(false);
			taskUI.m_ButtonGet.gameObject.SetActive(true);
			taskUI.m_Sprite_BgDailyOK.gameObject.SetActive(true);
			bCanGet = true;
		}
		else
		{	
			taskUI.m_ButtonGet.gameObject.SetActive(false);
            // Config task types 4, 5 and 6 show a fixed "0/1" instead of the counter. For these
            // the counter may hold a stage ID (see RefreshTask), so it is not a count.
            if (config.m_TaskType == 4 || config.m_TaskType == 5 || config.m_TaskType == 6)
            {
                taskUI.m_Label_value.text = "0/1";
            }
            else
            {
                // For example, 3 of 10 shows "3/10".
                taskUI.m_Label_value.text = task.uiConditionsNum + "/" + config.m_TaskCloseNums;
            }
			
		}

		// The icon comes from the item config referenced by m_TaskPic. The atlas is only switched
		// when the shared icon atlas table knows its name, otherwise the sprite name is applied to
		// the current atlas.
		CData_Item_Element itemEle = CData_Item.GetInstance().GetValue_ByItemID(config.m_TaskPic);
		if( Mgr.UI.CommAtlas.m_IconAtlas.ContainsKey( itemEle.m_atlas ) )
		{
			taskUI.m_Sprite_Icon.atlas = Mgr.UI.CommAtlas.m_IconAtlas[itemEle.m_atlas];
		}
		taskUI.m_Sprite_Icon.spriteName = itemEle.m_Icon;
		taskUI.m_Sprite_Iconquality.spriteName = "iconquality_" + itemEle.m_Quality;
		

		// Config types below 4 use the daily title and hide the story background. All others use
		// the story title and hide the daily background.
		if (config.m_TaskType < 4) // Daily Weekday
		{
			taskUI.m_Label_DailyTitle.text = config.m_TaskName;
			taskUI.m_Sprite_BgStory.gameObject.SetActive(false);
		}
        else
		{
			taskUI.m_Label_StoryTitle.text = config.m_TaskName;
			taskUI.m_Sprite_BgDaily.gameObject.SetActive(false);
		}


		// Each non-zero reward adds "name×amount，", and the last separator is cut off at the end.
		// For example, 50 experience and 100 gold give "Exp×50，Gold×100". With no rewards the
		// label is emptied.
		string show = string.Empty;
		if (config.m_TaskRewardExp > 0)
		{
			show = show + DataHelper.GetValue_ByIndex_AttributeName("PlayerExpText").m_Name + "×" + config.m_TaskRewardExp + "，";
		}
		if (config.m_TaskRewardDiamod > 0)
		{
			show = show + DataHelper.GetValue_ByIndex_AttributeName("PlayerDiamondText").m_Name + "×" + config.m_TaskRewardDiamod + "，";
		}
		if (config.m_TaskRewardGold > 0)
		{
			show = show + DataHelper.GetValue_ByIndex_AttributeName("PlayerMoneyText").m_Name + "×" + config.m_TaskRewardGold + "，";
		}
		if (config.m_TaskRewardItem > 0)
		{
			show = show + CData_Item.GetInstance().GetValue_ByItemID(config.m_TaskRewardItem).m_ItemName + "×" + config.m_TaskRewardItemNum + "，";
		}
		if (show != string.Empty)
		{
			taskUI.m_Label_Reward.text = show.Substring(0, show.Length-1);
		}
		else
		{
			taskUI.m_Label_Reward.text = string.Empty;
		}
       
        //每日任务前往
		UIEventListener.Get(taskUI.m_ButtonGo).onClick = (GameObject o) =>
		{
			GoToTask(config);
		};
        //每日任务领取
		UIEventListener.Get(taskUI.m_ButtonGet).onClick = (GameObject o) =>
		{
			// Only sends the claim request. The slide-out and removal happen later through
			// CompleteTaskEffect and CompleteTask.
			Mgr.RPC.Remote.completeTask(task.uiTaskID);
		};

        // A fresh TaskState replaces the old one, so sort and taskType stay at their defaults
        // until the next TaskSort fills them in.
        TaskState info = new TaskState();
		if (task.uiConditionsNum >= config.m_TaskCloseNums)
		{
			info.finish = true;
		}
		info.taskInfo = task;
        info.taskobj = taskObj;
		info.config = config;
		if(!taskDic.ContainsKey(task.uiTaskID))
		{
			taskDic.Add(task.uiTaskID, info);
		}
		else
		{
			taskDic[task.uiTaskID] = info;
		}
		// Re-sorts right away so a task that has just become claimable moves to the top.
		if (bCanGet)
		{
			TaskSort();
		}
		// Starts the tutorial tied to this task, if there is one and the current guide ID has not
		// passed it.
		int guideId = CTutorial.GetIdByCondition(CTutorial.OnTutorCondition.TC_Task, task.uiTaskID);
		if (guideId > 0 && CTutorial.GetGuideId() <= guideId)
		{
			CTutorial.StartGuide(guideId, CTutorial.GetStepId());
		}
	}

	/// <summary>
	/// Stores the config, for OpenNewEctype and OpenEctypePassView, and sends the player to the
	/// screen where the task's close type can progress. Some types (None, caveGold, finishDayTask
	/// and unknown values) do nothing. Some close this frame before switching scenes or maps.
	/// </summary>
	private void GoToTask(CData_task_Element config)
	{
		m_curConfig = config;
		switch((TaskCloseType)config.m_TaskCloseType)
		{
		case TaskCloseType.None:
		{

		}
			break;
		case TaskCloseType.skillUp: //技能强化
		{
			OpenHeroInfo.Instance().OpenHeroView(Data_HeroProperty.MainHeroID);
			UIHeroDetailInfo.GetInstance().OpenHeroSkills();
		}
			break;
		case TaskCloseType.equipIntensify: //装备强化
		{
            OpenHeroInfo.Instance().OpenHeroView(Data_HeroProperty.MainHeroID);
            UIHeroDetailInfo.GetInstance().OpenHeroIntensify();
		}
			break;
		case TaskCloseType.getGold: //金矿采集
		{
            Mgr.UI.Active(FrameID.FRAME_GOLDHAND, null, true, eUIPrioType.Prio_Default);
		}
			break;
		case TaskCloseType.dragonCave: //巨龙之巢
		{
            // The hunting frame only opens while that activity is open. Otherwise the click does
            // nothing.
            if (GameUtility.GetInstance().IsDarkHuntingOpen())
            {
                Mgr.UI.Active(FrameID.FRAME_WARACTDARKHUNTING, null, true, eUIPrioType.Prio_Default);
            }
		}
			break;
		case TaskCloseType.demonWin: //击杀恶魔
		{
            Mgr.UI.Active(FrameID.FRAME_WARACTDARKHUNTING, null, true, eUIPrioType.Prio_Default);
		}
			break;
		case TaskCloseType.martyrsTemple: //殉道者神殿
		{
            Mgr.UI.Active(FrameID.FRAME_ROlEFRAME, eRoleFrameSubType.Type_Charm, true, eUIPrioType.Prio_Default);
		}
			break;
		case TaskCloseType.arenaWin: //胜利
		{
            Mgr.UI.DeActive(FrameID.TASK_FRAME);
            UI_CityMainLogic.Instance().ShowFightPlace();
		}
			break;
		case TaskCloseType.callItem: //请求道具
		{
            Mgr.UI.DeActive(FrameID.TASK_FRAME);
			
			UISceneLoading.Instance.StartLoadScene (UISceneLoading.Instance.BarScene, true, UI_CityMainLogic.Instance().OnSwitchComplete);
		}
			break;
		case TaskCloseType.comquerRoad: //踏青山道
		{
            // Stops when the feature is still locked for the player. If the event itself is
            // closed, a tip is shown but the frame still opens.
            if (!FunctionOpenLvl.CheckIsOpen(FunctionOpenLvl.PanelName.PN_SpringHunting)){
                return;
            }
            if (!GameUtility.GetInstance().IsSpringHuntingOpen())
            {
                MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10036);                        
            }

			Mgr.UI.Active(FrameID.FRAME_SPRINGHUNTING, false, true, eUIPrioType.Prio_Default);
		}
			break;
		case TaskCloseType.wallMedal: //围墙勋章
		{
			// Opens the buy-confirm frame with a fixed argument of 50.
			int need = 50;
			Mgr.UI.Active(FrameID.FRFRAME_BUYCONFIRM, need, true, eUIPrioType.Prio_Default);
		}
			break;
		case TaskCloseType.caveGold: //巨龙洞口
		{
		}
			break;
		case TaskCloseType.getBox: //开启宝箱
		{
			Mgr.UI.DeActive(FrameID.TASK_FRAME);
            // On the map scene, the stage menu's main list is closed first if that menu is active,
            // and then the map moves to the box position.
            if (UISceneLoading.Instance.m_SceneType == SceneType.map)
            {
                MapEctypeMenu ectypemenu = Mgr.UI.GetPanel<MapEctypeMenu>(FrameID.FRAME_ECTYPEMENU);
                if (ectypemenu.Actived)
                {
                    ectypemenu.mainlistButton(null);
                }
            }
			Mgr.UI.GetPanel<MapFrame>(FrameID.MAP_FRAME).GotoBoxPos(null);

		}
			break;
        case TaskCloseType.ectypeCount: //挑战关卡数量
		{
            OpenNewEctype(TaskCloseType.ectypeCount);
		}
			break;
        case TaskCloseType.ectypeEliteCount://挑战精英关卡数量
		{
            OpenNewEctype(TaskCloseType.ectypeEliteCount);
		}
			break;
        case TaskCloseType.titleUp:// 头衔升级
        {
            Mgr.UI.Active(FrameID.FRAME_ROlEFRAME, eRoleFrameSubType.Type_Lord, true, eUIPrioType.Prio_Default);
        }
            break;
        case TaskCloseType.finishDayTask:// 完成日常任务
        { }
            break;
        case TaskCloseType.darmaPass:// （挂机地图）通过XX关
        {
            OpenNewEctype(TaskCloseType.darmaPass);
        }
		break;
		case TaskCloseType.zhanji:// 作战
		{
			// Opens the hard-challenge screen only when stage 1013 is marked finished in WarEnter.
			// Otherwise it shows tip 10079.
			if (Mgr.UI.GetPanel<WarEnter>(FrameID.FRAME_WARENTER).CheckFinished(1013))
			{
				Mgr.UI.Active(FrameID.FRAME_HARDCHALLENGEMAIN, null, true, eUIPrioType.Prio_Default);
			}
			else
			{
				MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10079); 
			}
				
		}
		break;
		case TaskCloseType.guaji:// 挂机战场
		{
			Mgr.UI.GetPanel<WarEnter>(FrameID.FRAME_WARENTER).OpenTerritory(null);
		}
		break;
		case TaskCloseType.morePvp:// 英雄切磋
		{
			CPVPEnter pvp = Mgr.UI.GetPanel<CPVPEnter>(FrameID.FRAME_PVPENTER);
            // Below level 18 the player only gets a tip and no request is sent.
            if (SystemData.m_ucLevel < 18)
            {
                MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10089);
                return;
            }
			pvp.SendGetPVPMoreHeroMsg();
            Mgr.UI.Active(FrameID.FRAME_PVPMOREHERO, null, true, eUIPrioType.Prio_Default);
		}
		break;
		case TaskCloseType.hunterHome:// 猎人屋
		{
			WarEnter war = Mgr.UI.GetPanel<WarEnter>(FrameID.FRAME_WARENTER);
			// Opens the hunter house with argument 1 only when WarEnter allows fighting there.
			if (war.CanFightHunterHome())
			{
				Mgr.UI.Active(FrameID.FRAME_HUNTERHOME, 1, true, eUIPrioType.Prio_Default);
			}
				
		}
		break;
		default:
		{

		}
			break;
		}
	}

	/// <summary>
	/// Records the close type and requests the world map that holds the target. For the multi-line
	/// case (close type 99) the target stage ID is m_TaskCloseNums: its chapter comes from the
	/// story config and the request is only sent if CanGoToEctype allows it. Stage-count tasks load
	/// the current ordinary map and elite-count tasks the current elite map. In every case
	/// MapSource.task is marked as the entry source.
	/// </summary>
	private void OpenNewEctype(TaskCloseType taskCloseType)
	{
        m_curTaskType = taskCloseType;
		int chapterId = Mgr.Prop.WorldMap.MapID;
		//多线任务
		if (m_curConfig.m_TaskCloseType == 99)
		{
			CData_EctypeStoryCfg_Element ectypeData = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(m_curConfig.m_TaskCloseNums);
			chapterId = ectypeData.m_ChapterID;
			if (StaticMethod.CanGoToEctype(m_curConfig.m_TaskCloseNums, MapSource.task))
			{
				Mgr.Prop.WorldMap.PassType = (PassTypeEnmu)ectypeData.m_EctypeAbility;
				Mgr.Prop.WorldMap.BeEnterMap = MapSource.task;
				Mgr.RPC.Remote.worldMap(chapterId);
			}
		}
		//挂机地图
        else if (m_curTaskType == TaskCloseType.ectypeCount)
        {
            Mgr.Prop.WorldMap.BeEnterMap = MapSource.task;
			Mgr.RPC.Remote.worldMap(SystemData.m_ucNowOrdinaryMapID);
        }
		//精英地图
        else if (m_curTaskType == TaskCloseType.ectypeEliteCount)
        {
            Mgr.Prop.WorldMap.BeEnterMap = MapSource.task;
			Mgr.RPC.Remote.worldMap(SystemData.m_ucNowEliteMapID);
        }
	}

    /// <summary>
    /// Opens a stage for the m_curTaskType stored by OpenNewEctype. Stage-count types open the next
    /// uncleared stage. darmaPass opens the stage in m_TaskCloseNums, ordinary when the config type
    /// is 4 and elite when it is 5. All other types only set the entry source below.
    /// </summary>
    public void OpenEctypePassView()
    {
        switch (m_curTaskType)
        {
            case TaskCloseType.None:
                {

                }
                break;
            case TaskCloseType.skillUp: //技能强化
                {

                }
                break;
            case TaskCloseType.equipIntensify: //装备强化
                {

                }
                break;
            case TaskCloseType.getGold: //金矿采集
                {

                }
                break;
            case TaskCloseType.dragonCave: //巨龙之巢
                {

                }
                break;
            case TaskCloseType.demonWin: //击杀恶魔
                {

                }
                break;
            case TaskCloseType.martyrsTemple: //殉道者神殿
                {

                }
                break;
            case TaskCloseType.arenaWin: //胜利
                {

                }
                break;
            case TaskCloseType.callItem: //请求道具
                {

                }
                break;
            case TaskCloseType.comquerRoad: //踏青山道
                {

                }
                break;
            case TaskCloseType.wallMedal: //围墙勋章
                {

                }
                break;
            case TaskCloseType.caveGold: //巨龙洞口
                {

                }
                break;
            case TaskCloseType.getBox: //开启宝箱
                {

                }
                break;
            case TaskCloseType.ectypeCount: //挑战关卡数量
                {
                    OpenCurEctype(PassTypeEnmu.General);
                }
                break;
            case TaskCloseType.ectypeEliteCount://挑战精英关卡数量
                {
                    OpenCurEctype(PassTypeEnmu.Elite);
                }
                break;
            case TaskCloseType.titleUp:// 头衔升级
                {

                }
                break;
            case TaskCloseType.finishDayTask:// 完成日常任务
                { }
                break;
            case TaskCloseType.darmaPass:// （挂机地图）通过XX关
                {
                    if (m_curConfig.m_TaskType == 4)
                    {
                        OpenCurEctype(PassTypeEnmu.General, m_curConfig.m_TaskCloseNums);
                    }
                    else if (m_curConfig.m_TaskType == 5)
                    {
                        OpenCurEctype(PassTypeEnmu.Elite, m_curConfig.m_TaskCloseNums);
                    }
                }
                break;
            default:
                {

                }
                break;
        }
		Mgr.Prop.WorldMap.BeEnterMap = MapSource.task;
    }

	/// <summary>
	/// With passId 0, searches the current ordinary or elite map for the stage whose ability
	/// matches passType and whose index directly follows the last cleared one. For example, a last
	/// cleared index of 4 selects index 5. A non-zero passId is looked up directly. When nothing
	/// matches, no view opens.
	/// </summary>
	private void OpenCurEctype(PassTypeEnmu passType, int passId = 0)
    {
		CData_EctypeCfg_Element cfg = null;
		int worldMapID = SystemData.m_ucNowOrdinaryMapID;
		if( passType == PassTypeEnmu.Elite )
		{
			worldMapID = SystemData.m_ucNowEliteMapID;
		}

		if( passId == 0)
		{
			List<CData_EctypeCfg_Element> list = Mgr.Prop.WorldMap.GetDictChaperIDListByID( worldMapID );
			foreach(CData_EctypeCfg_Element data in list)
			{
				CData_EctypeStoryCfg_Element storyCfgElement =  CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(data.m_EctypeID);
				if( storyCfgElement.m_EctypeAbility == (int)passType )
				{
					//产生一个类型为（Mst_StoryType.GENERAL）的关卡
					if( passType== PassTypeEnmu.General && data.m_index == SystemData.m_ucNowOrdinaryEctypeIndex+1)
					{
						cfg = data;
						break;
					}
					else if( passType== PassTypeEnmu.Elite && data.m_index == SystemData.m_ucNowEliteEctypeIndex+1)
					{
						cfg = data;
						break;
					}
				}
			}
		}
        else
        {
			cfg = Mgr.Prop.WorldMap.GetShowFlagPass( passId );
        }

		if( cfg != null )
		{
			StaticMethod.OpenEctypeView( cfg.m_EctypeID );
		}
		
    }

	public void TaskSort()
    {
        // Clearing the lock here is what ends the lock set by the Complete*Effect methods, since
        // every one of their tweens finishes by calling TaskSort, either directly or through
        // CompleteTask.
        m_bGetRewardCD = false;
		finishList.Clear();
		storyList.Clear();
        dayList.Clear();
        MonthCardCanGetList.Clear();
        MonthCardNotGetList.Clear();
        MonthCardHasGetList.Clear();
		// Tasks are filed into buckets in the order taskDic enumerates them. No other ordering is
		// applied within a bucket.
		foreach (TaskState state in taskDic.Values)
		{
			AddListSort(state);
		}

		int canGetRow = 0;
		int notGetRow = 0;
		int hasGetRow = 0;
		int topRowCount = 0;
		// AddPower and AddMonthCardList destroy and recreate the stamina and card rows, so they
		// must run before the placement below, which reads those fields and lists.
		AddPower();
		AddMonthCardList();
		// Rows stack downward from origin, one lineWidth (120) apart. With 2 finished tasks they
		// sit at y 0 and -120, and topRowCount becomes 2.
		for (int i = 0; i < finishList.Count; i++)
		{
			// sort holds the row slot. RemoveTaskSort uses it to decide which rows move up when
			// one is removed.
			finishList[i].sort = i;
			finishList[i].taskobj.transform.localPosition = origin - new Vector3(0,finishList[i].sort*lineWidth,0);
			topRowCount = finishList.Count;
		}

		// The claimable stamina row and the paid refill row come right after the finished tasks.
		// With 2 finished tasks and both rows present, they land at -240 and -360, and topRowCount ends
		// at 4.
		if (AddPowerUI)
		{
			AddPowerUI.transform.localPosition = origin - new Vector3(0,topRowCount*lineWidth,0);
			topRowCount++;
		}

		if (AddPowerUI2)
		{
			AddPowerUI2.transform.localPosition = origin - new Vector3(0,lineWidth*topRowCount,0);
			topRowCount++;
		}

        // The order below is: claimable cards, unclaimed cards, daily and weekly tasks, story
        // tasks, then claimed cards. Each block's start index is topRowCount plus the counts of all
        // earlier blocks.
        for (int i = 0; i < MonthCardCanGetList.Count; i++)
        {
            canGetRow = i + topRowCount;
            MonthCardCanGetList[i].transform.localPosition = origin - new Vector3(0, canGetRow * lineWidth, 0);
        }
        for (int i = 0; i < MonthCardNotGetList.Count; i++)
        {
            notGetRow = i + topRowCount + MonthCardCanGetList.Count;
            MonthCardNotGetList[i].transform.localPosition = origin - new Vector3(0, notGetRow * lineWidth, 0);
        }
        for (int i = 0; i < dayList.Count; i++)
        {
            dayList[i].sort = i + topRowCount + MonthCardCanGetList.Count + MonthCardNotGetList.Count;
            dayList[i].taskobj.transform.localPosition = origin - new Vector3(0, dayList[i].sort * lineWidth, 0);
        }
        for (int i = 0; i < storyList.Count; i++)
        {
            storyList[i].sort = i + topRowCount + MonthCardCanGetList.Count + MonthCardNotGetList.Count + dayList.Count;
            storyList[i].taskobj.transform.localPosition = origin - new Vector3(0, storyList[i].sort * lineWidth, 0);
        }
        for (int i = 0; i < MonthCardHasGetList.Count; i++)
        {
            hasGetRow = i + topRowCount + MonthCardCanGetList.Count + MonthCardNotGetList.Count + dayList.Count + storyList.Count;
            MonthCardHasGetList[i].transform.localPosition = origin - new Vector3(0, hasGetRow * lineWidth, 0);
        }

		// The time-window preview rows always go last, after every task and card row. previewCount counts
		// only the previews placed so far, so any one of them can be missing without leaving a
		// gap.
		int previewCount = 0;
		if (AddPowerUI_Moon)
		{
            int previewRow = previewCount + topRowCount + MonthCardCanGetList.Count + MonthCardNotGetList.Count + dayList.Count + storyList.Count + MonthCardHasGetList.Count;
            AddPowerUI_Moon.transform.localPosition = origin - new Vector3(0, previewRow * lineWidth, 0);
			previewCount++;
		}
		if (AddPowerUI_Night)
		{
            int previewRow = previewCount + topRowCount + MonthCardCanGetList.Count + MonthCardNotGetList.Count + dayList.Count + storyList.Count + MonthCardHasGetList.Count;
            AddPowerUI_Night.transform.localPosition = origin - new Vector3(0, previewRow * lineWidth, 0);
			previewCount++;
		}
		if (AddPowerUI_Supper)
		{
            int previewRow = previewCount + topRowCount + MonthCardCanGetList.Count + MonthCardNotGetList.Count + dayList.Count + storyList.Count + MonthCardHasGetList.Count;
            AddPowerUI_Supper.transform.localPosition = origin - new Vector3(0, previewRow * lineWidth, 0);
			previewCount++;
		}

		(Script.m_ScrollBar.GetComponent<UIScrollBar> () as UIProgressBar).value = 0;

        // The red dots and daily boxes are refreshed after layout, so every claim path that ends
        // in TaskSort updates them too.
        ShowCanGetReward();

        RefreshDailyBoxUI();
    }
    
    /// <summary>
    /// Returns the whole days left before the chosen card's end time, or -1 once the end time has
    /// been reached. bSMC true reads m_uiSMCTime. For example, 2 days and 5 hours left give a span
    /// of -2d5h, and span.Days = -2 becomes 2. Less than a day left returns 0, which callers still
    /// treat as running.
    /// </summary>
    public int NotMonthCard(bool bSMC)
    {
        uint TimeEnd = bSMC ? SystemData.m_uiSMCTime : SystemData.m_uiBMCTime;;
        int day = -1;
        DateTime ServerTime = CTools.Instance().TransTimeToServerZone((int)CTools.Instance().GetSeverTime());
        DateTime EndTime = CTools.Instance().TransTimeToServerZone((int)TimeEnd);

        TimeSpan span = ServerTime.Subtract(EndTime);

        if (span.TotalSeconds < 0)
        {
            day = -span.Days;
        }

        return day;
    }

    /// <summary>
    /// True when the card has expired or has less than one full day left. False only when at least
    /// one whole day remains.
    /// </summary>
    public bool NotEnoughOneDayCard(bool bSMC)
    {
        uint TimeEnd = bSMC ? SystemData.m_uiSMCTime : SystemData.m_uiBMCTime; ;
        bool bRet = true;
        DateTime ServerTime = CTools.Instance().TransTimeToServerZone((int)CTools.Instance().GetSeverTime());
        DateTime EndTime = CTools.Instance().TransTimeToServerZone((int)TimeEnd);

        TimeSpan span = ServerTime.Subtract(EndTime);

        if (span.TotalSeconds < 0)
        {
            int day = -span.Days;
            if (day > 0)
            {
                bRet = false;
            }
        }

        return bRet;
    }

    /// <summary>
    /// True while the chosen card's end time, converted to server time, is still in the future.
    /// </summary>
    public bool ISInMonthCard(bool bSMC)
    {
        uint TimeEnd = bSMC ? SystemData.m_uiSMCTime : SystemData.m_uiBMCTime;
        DateTime ServerTime = CTools.Instance().TransTimeToServerZone((int)CTools.Instance().GetSeverTime());
        DateTime EndTime = CTools.Instance().TransTimeToServerZone((int)TimeEnd);

        TimeSpan span = ServerTime.Subtract(EndTime);

        if (span.TotalSeconds < 0)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Destroys every card row and clears the row-to-index map. TaskSort calls it, through
    /// AddMonthCardList, before rebuilding the cards.
    /// </summary>
    public void ClearMonthCardUI()
    {
        foreach (GameObject go in m_MonthCardListUIInfos.Keys)
        {
            if (go)
            {
                GameObject.Destroy(go);
            }
           
        }
        m_MonthCardListUIInfos.Clear();
    }

    /// <summary>
    /// Builds one card row and files it into the not-claimed or claimed list.
    /// </summary>
    public void AddMonthCardUI(int nType)
    {
        GameObject obj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_TaskMonthCard,null);
        UI_TaskMonthCardUI TaskMonthCardUI = obj.GetComponent<UI_TaskMonthCardUI>();
        TaskMonthCardUI.transform.parent = Script.m_Panel.transform;
        TaskMonthCardUI.transform.localScale = Vector3.one;

		bool bSMC = false;
		bool bHasGot = false;
		int index = 7;
		// nType decides card and ownership: 0 gives index 7 (bSMC, not owned), 1 gives index 8
		// (not owned), 2 gives index 7 owned, and 3 gives index 8 owned. The index keys into
		// m_DicChargeInfo and m_MonthCardListUIInfos.
		switch(nType) //type0-no   1-small   2-big   3-allget
		{
		case 0:
			{
				bSMC = true;
				bHasGot = false;
				index = 7;
			}
			break;
		case 1:
			{
				bSMC = false;
				bHasGot = false;
				index = 8;
			}
			break;
		case 2:
			{
				bSMC = true;
				bHasGot = true;
				index = 7;
			}
			break;
		case 3:
			{
				bSMC = false;
				bHasGot = true;
				index = 8;
			}
			break;
		}

		// With no charge info or no recharge text for the index, the method returns here, before
		// the row's texts, maps and buttons are set.
		if (!SystemData.m_DicChargeInfo.ContainsKey((byte)index))
		{
			return;
		}
		SystemData.ChargeInfo chargeinfo = SystemData.m_DicChargeInfo[(byte)index];
		CData_RechargeText_Element chargeData = CData_RechargeText.GetInstance().GetValue_ByTypeAndChargeID(chargeinfo.m_ucType,chargeinfo.m_ucChargeID);

		if (chargeData.GetError())
		{
			return;
		}
		TaskMonthCardUI.m_Sprite_Icon.spriteName = chargeData.m_Icon;

        TaskMonthCardUI.m_Label_DailyTitle25.gameObject.SetActive(bSMC);
        TaskMonthCardUI.m_Label_DailyTitle50.gameObject.SetActive(!bSMC);

		// The bSMC card shows 100 diamonds. The other card shows 120 stamina under the PlayerPower
		// name.
		int Diamondnum = 100;
		TaskMonthCardUI.m_Label_Reward.text = DataHelper.GetValue_ByIndex_AttributeName("PlayerDiamondText").m_Name + "×" + Diamondnum;
		if (!bSMC)
		{
			Diamondnum = 120;
			TaskMonthCardUI.m_Label_Reward.text = DataHelper.GetValue_ByIndex_AttributeName("PlayerPower").m_Name + "×" + Diamondnum;
		}

        TaskMonthCardUI.m_Label_Describe1.gameObject.SetActive(bSMC);
        TaskMonthCardUI.m_Label_Describe2.gameObject.SetActive(!bSMC);

        TaskMonthCardUI.m_Label_Reward.gameObject.SetActive(true);

        m_MonthCardListUIInfos.Add(obj, index);
        m_MonthCardListBtnUIs.Add(TaskMonthCardUI.m_ButtonGet, index);

        // Today's claim: bit 0 of m_ucEveryday for the bSMC card, bit 1 for the other. The same
        // bits are read in IsHasMonthCardComplete.
        bool bGet = false;
        if (bSMC)
        {
            bGet = CTools.Instance().GetFlagStateForByteArray(SystemGlobal.m_activity.m_ucEveryday, 0);
        }
        else
        {
            bGet = CTools.Instance().GetFlagStateForByteArray(SystemGlobal.m_activity.m_ucEveryday, 1);
        }

		
        // day is -1 for an expired card, so the time-left label only shows for a running card, and
        // never in iOS review mode.
        int day = NotMonthCard(bSMC);
		CData_AttributeName_Element stringEle = DataHelper.GetValue_ByIndex_AttributeName("UIRechargeVip4");
		TaskMonthCardUI.m_Label_TimeLeft.gameObject.SetActive(day >= 0 && !InitServerConfig.bIosReview);
		TaskMonthCardUI.m_Label_TimeLeft.text = SystemTextManager.ModifyString(stringEle.m_Name, "%d", day);
        TaskMonthCardUI.m_Sprite_BgDailyTitle.gameObject.SetActive(!InitServerConfig.bIosReview);
        TaskMonthCardUI.m_Label_tormmollq.gameObject.SetActive(bGet);
        
		if (day == 0)
		{
            TaskMonthCardUI.m_Label_tormmollq.text = string.Empty;
		}
	

        if (bGet)
        {
            MonthCardHasGetList.Add(obj);
        }
        else
        {
            MonthCardNotGetList.Add(obj);
        }

        obj.SetActive(true);

        UIEventListener.Get(TaskMonthCardUI.m_ButtonGo).onClick = OnBtnRecharge;
        UIEventListener.Get(TaskMonthCardUI.m_ButtonGet).onClick = OnBtnGetMonthCard;

        // Go, which opens recharge, shows for a card that is not owned. Get shows for an owned
        // card not yet claimed today.
        TaskMonthCardUI.m_ButtonGo.SetActive(!bHasGot);
        TaskMonthCardUI.m_ButtonGet.SetActive(bHasGot && !bGet);
        // On the card's last day after today's claim, the timer is hidden and Go comes back so the
        // card can be bought again.
        if ((day == 0) && (bGet))
        {
            TaskMonthCardUI.m_Label_TimeLeft.gameObject.SetActive(false);
            TaskMonthCardUI.m_ButtonGo.SetActive(true);
        }
        TaskMonthCardUI.m_Sprite_BgDailyOK.gameObject.SetActive(bHasGot && !bGet);
    }

    /// <summary>
    /// Sends reward request 1012 with type 0 and the card's charge index, which it finds from the
    /// clicked button. The row animation only happens when CompleteMonthCardEffect is called
    /// afterwards.
    /// </summary>
    public void OnBtnGetMonthCard(GameObject go)
	{
		if (m_bGetRewardCD)
		{
			return;
		}

		byte index = (byte)m_MonthCardListBtnUIs[go];
		if (!SystemData.m_DicChargeInfo.ContainsKey(index))
		{
			return;
		}
		SystemData.ChargeInfo chargeinfo = SystemData.m_DicChargeInfo[index];
		CSMsgRequestActivityReward requestInfo = new CSMsgRequestActivityReward();
		requestInfo.m_ucType = 0;
		requestInfo.m_ucIndex = index;
		object[] param = { requestInfo };
		AppInvoker.CallServer(1012, param);
    }

    /// <summary>
    /// Closes this panel before opening the recharge screen.
    /// </summary>
    public void OnBtnRecharge(GameObject go)
    {
        DeActive();
        Mgr.UI.Active(FrameID.FRAME_RECHARGEVIP, null, true, eUIPrioType.Prio_Default);
    }

    /// <summary>
    /// If the stage menu is open, its red dot is refreshed before closing. After the base
    /// deactivation, every task row is destroyed and taskDic is emptied, so the next activation
    /// builds the rows again from SystemData. The resource bar opened in ActiveComplete is closed
    /// unless the player is in the main city or the map's main list is open.
    /// </summary>
    public override void DeActive()
    {
		MapEctypeMenu mapMenu = Mgr.UI.GetPanel<MapEctypeMenu>(FrameID.FRAME_ECTYPEMENU);
		if (mapMenu.Actived)
		{
			mapMenu.ShowCanGetReward();
		}

        base.DeActive();

        foreach(TaskState task in taskDic.Values)
        {
            GameObject.Destroy(task.taskobj);
        }
        taskDic.Clear();

        if (UISceneLoading.Instance.m_SceneType != SceneType.mainCity && !Mgr.UI.GetPanel<MapFrame>(FrameID.MAP_FRAME).m_mainlistOpend)
        {
			Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).Close();
		}
    }


    /// <summary>
    /// Picks the card rows from which cards are running, using the names as they stand: bBigMonCard
    /// comes from NotMonthCard(true) and bSmallMonCard from NotMonthCard(false). With neither
    /// running, only a type 0 row is added. With only bBigMonCard, types 2 and 1 are added. With
    /// only bSmallMonCard, types 3 and 0. With both, types 2 and 3. So apart from the first case,
    /// one index-7 row and one index-8 row appear.
    /// </summary>
    public void AddMonthCardList()
    {
        ClearMonthCardUI();
        bool bBigMonCard = NotMonthCard(true) >= 0;
        bool bSmallMonCard = NotMonthCard(false) >= 0;

        if (!bBigMonCard && !bSmallMonCard)
        {
            AddMonthCardUI(0);

        }
        else if (bBigMonCard && !bSmallMonCard)
        {
            AddMonthCardUI(2);
            AddMonthCardUI(1);
        }
        else if (!bBigMonCard && bSmallMonCard)
        {
            AddMonthCardUI(3);
            AddMonthCardUI(0);
        }
        else
        {
            AddMonthCardUI(2);
            AddMonthCardUI(3);
        }
        
    }

    /// <summary>
    /// Maps bSMC to charge index 7 and otherwise to 8, finds that card row, and slides it left by
    /// m_fLen over m_fMoveTime with the claim lock set. When the tween ends, TaskSort rebuilds the
    /// cards with their new claim state. With no matching row nothing happens and the lock stays
    /// off.
    /// </summary>
    public void CompleteMonthCardEffect(bool bSMC)
    {
        int nType = 7;
        if (!bSMC)
        {
            nType = 8;
        }

        GameObject obj = null;
        foreach (GameObject go in m_MonthCardListUIInfos.Keys)
        {
            if (nType == m_MonthCardListUIInfos[go])
            {
                obj = go;
                break;
            }
           
        }

        if (obj != null)
        {
            m_bGetRewardCD = true;
            TweenPosition tw = obj.AddComponent<TweenPosition>();
            tw.from = obj.transform.localPosition;
            tw.to = new Vector3(obj.transform.localPosition.x - m_fLen, obj.transform.localPosition.y, obj.transform.localPosition.z);
            tw.duration = m_fMoveTime;
            tw.SetOnFinished(TaskSort);

            MusicPlayer.StartPlayMusic("Sounds/UI/taskclear", false, 1f, true);
        }
    }

	/// <summary>
	/// Rebuilds up to five stamina rows, each time destroying the old one first. A claimable row
	/// appears when IsHasPowerComplete is true, and a paid refill row when GetAddPower2Flag is
	/// true. Preview rows depend on the server hour: Moon from 5 up to 11, Night from 5 up to 18,
	/// Supper from 5 up to 21. At 12:00, for example, Night and Supper previews appear but Moon
	/// does not.
	/// </summary>
	public void AddPower()
	{
		if(AddPowerUI)
		{
			GameObject.Destroy(AddPowerUI);
			AddPowerUI = null;
		}
	
		if(IsHasPowerComplete())
		{
			GameObject addPower = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_TaskAddPower, null);
			UI_TaskAddPowerUI addpowerUI = addPower.GetComponent<UI_TaskAddPowerUI>();
			addpowerUI.transform.parent = Script.m_Panel.transform;
			addpowerUI.transform.localScale = Vector3.one;
			
			AddPowerUI = addPower;
			
			addPower.SetActive(true);
			
			//按钮 高亮
			addpowerUI.m_Sprite_BgDailyOK.gameObject.SetActive(true);
			
			//按钮
			UIEventListener.Get(addpowerUI.m_ButtonGet).onClick = OnBtnAddPower;
			
			//领取时间未到
			addpowerUI.m_Label_GetPowerNotInTime.gameObject.SetActive(false);

            // Power types 1, 2 and 4 each select one of the three titles and descriptions. The
            // reward is 60 for type 4 and 100 otherwise.
            addpowerUI.m_Label_DailyTitle1.gameObject.SetActive(1 == m_GameAllEx.m_nCurAddPowerType);
            addpowerUI.m_Label_DailyTitle2.gameObject.SetActive(2 == m_GameAllEx.m_nCurAddPowerType);
            addpowerUI.m_Label_DailyTitle3.gameObject.SetActive(4 == m_GameAllEx.m_nCurAddPowerType);  
			
			//行动力
            addpowerUI.m_Label_Describe1.gameObject.SetActive( 1 == m_GameAllEx.m_nCurAddPowerType);
            addpowerUI.m_Label_Describe2.gameObject.SetActive( 2 == m_GameAllEx.m_nCurAddPowerType);
            addpowerUI.m_Label_Describe3.gameObject.SetActive( 4 == m_GameAllEx.m_nCurAddPowerType);
			addpowerUI.m_GameObject_FillGet.SetActive(false);
			addpowerUI.m_Label_Reward.gameObject.SetActive(true);

			int num = 100;
			if (m_GameAllEx.m_nCurAddPowerType == 4)
            {
				num = 60;
			}
			
			addpowerUI.m_Label_Reward.text = DataHelper.GetValue_ByIndex_AttributeName("PlayerPower").m_Name + "×" + num;
		}

		if(AddPowerUI2)
		{
			GameObject.Destroy(AddPowerUI2);
			AddPowerUI2 = null;
		}
		
		if(GetAddPower2Flag())
		{
			GameObject addPower = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_TaskAddPower, null);
			UI_TaskAddPowerUI addpowerUI = addPower.GetComponent<UI_TaskAddPowerUI>();
			addpowerUI.transform.parent = Script.m_Panel.transform;
			addpowerUI.transform.localScale = Vector3.one;

			AddPowerUI2 = addPower;
			
			addPower.SetActive(true);
			
			//按钮 高亮
			addpowerUI.m_Sprite_BgDailyOK.gameObject.SetActive(true);
			
			//按钮
			addpowerUI.m_ButtonGet.SetActive(false);
			
			UIEventListener.Get(addpowerUI.m_ButtonFillGet).onClick = OnBtnFillGet;
			
			//标题
			addpowerUI.m_Label_DailyTitle1.gameObject.SetActive(false);
			addpowerUI.m_Label_DailyTitle2.gameObject.SetActive(false);
			addpowerUI.m_Label_DailyTitle3.gameObject.SetActive(false);
			//行动力
			addpowerUI.m_Label_Describe1.gameObject.SetActive(false);
			addpowerUI.m_Label_Describe2.gameObject.SetActive(false);
			addpowerUI.m_Label_Describe3.gameObject.SetActive(false);

			//领取时间未到
			addpowerUI.m_Label_GetPowerNotInTime.gameObject.SetActive(false);

			//钻石
			CData_ParameterConfig_Element ele = CData_ParameterConfig.GetInstance().GetValue_ByIndex("TaskAddPowerNeed");
			// The diamond cost shown comes from the TaskAddPowerNeed parameter. When that entry is
			// missing, the label keeps its prefab text.
			if (!ele.GetError())
			{
				addpowerUI.m_Label_FillGetNeedDimon.text = ele.m_Value;
			}
			addpowerUI.m_GameObject_FillGet.SetActive(true);
			addpowerUI.m_Label_Reward.gameObject.SetActive(true);
			addpowerUI.m_Label_Reward.text = DataHelper.GetValue_ByIndex_AttributeName("PlayerPower").m_Name + "×" + 100;
		}

		// Server-zone time drives the preview windows below. The hour is compared in the range 0
		// to 23.
		DateTime serverTime = CTools.Instance().TransTimeToServerZone((int)CTools.Instance().GetSeverTime());
		
		//时间到了
		if(AddPowerUI_Moon)
		{
			GameObject.Destroy(AddPowerUI_Moon);
			AddPowerUI_Moon = null;
		}
		if(serverTime.Hour >= 5 && serverTime.Hour < 11)
		{
			AddPowerPerview(out AddPowerUI_Moon, C2SMsgReceiveFatigue_Req.ReceiveType.Receive_ID_Moon);
		}
		
		if(AddPowerUI_Night)
		{
			GameObject.Destroy(AddPowerUI_Night);
			AddPowerUI_Night = null;
		}
		if(serverTime.Hour >= 5 && serverTime.Hour < 18)
		{
			AddPowerPerview(out AddPowerUI_Night, C2SMsgReceiveFatigue_Req.ReceiveType.Receive_ID_Night);
		}
		
		if(AddPowerUI_Supper)
		{
			GameObject.Destroy(AddPowerUI_Supper);
			AddPowerUI_Supper = null;
		}
		
		if(serverTime.Hour >= 5 && serverTime.Hour < 21)
		{
			AddPowerPerview(out AddPowerUI_Supper, C2SMsgReceiveFatigue_Req.ReceiveType.Receive_ID_Supper);
		}
	}
	
	/// <summary>
	/// Builds a preview-only row with no claim or buy button, showing the not-yet-time label. The
	/// out parameter assigns the new row straight into the caller's field. Supper shows 60 stamina
	/// and the other windows 100.
	/// </summary>
	private void AddPowerPerview(out GameObject go,C2SMsgReceiveFatigue_Req.ReceiveType type)
	{
		GameObject addPowerObj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_TaskAddPower, null);
		UI_TaskAddPowerUI addpowerUI = addPowerObj.GetComponent<UI_TaskAddPowerUI>();
		addpowerUI.transform.parent = Script.m_Panel.transform;
		addpowerUI.transform.localScale = Vector3.one;
		go = addPowerObj;
		addPowerObj.SetActive(true);
		
		//按钮 
		addpowerUI.m_Sprite_BgDailyOK.gameObject.SetActive(false);
		
		//按钮
		addpowerUI.m_ButtonGet.SetActive(false);
		
		//标题
		addpowerUI.m_Label_DailyTitle1.gameObject.SetActive(C2SMsgReceiveFatigue_Req.ReceiveType.Receive_ID_Moon == type);
		addpowerUI.m_Label_DailyTitle2.gameObject.SetActive(C2SMsgReceiveFatigue_Req.ReceiveType.Receive_ID_Night == type);
		addpowerUI.m_Label_DailyTitle3.gameObject.SetActive(C2SMsgReceiveFatigue_Req.ReceiveType.Receive_ID_Supper == type);
		
		//行动力
		addpowerUI.m_Label_Describe1.gameObject.SetActive(C2SMsgReceiveFatigue_Req.ReceiveType.Receive_ID_Moon == type);
		addpowerUI.m_Label_Describe2.gameObject.SetActive(C2SMsgReceiveFatigue_Req.ReceiveType.Receive_ID_Night == type);
		addpowerUI.m_Label_Describe3.gameObject.SetActive(C2SMsgReceiveFatigue_Req.ReceiveType.Receive_ID_Supper == type);
		
		//buy
		addpowerUI.m_GameObject_FillGet.SetActive(false);
		
		//领取时间未到
		addpowerUI.m_Label_GetPowerNotInTime.gameObject.SetActive(true);
		
		//钻石
		addpowerUI.m_Label_Reward.gameObject.SetActive(true);
		int num = 100;
		if (type == C2SMsgReceiveFatigue_Req.ReceiveType.Receive_ID_Supper)
		{
			num = 60;
		}
		
		addpowerUI.m_Label_Reward.text = DataHelper.GetValue_ByIndex_AttributeName("PlayerPower").m_Name + "×" + num;
	}
	
	/// <summary>
	/// True from 14:00 up to 21:00 server time while neither flag position 1 nor position 3 of
	/// m_ucReceiveFatigueFlag is set. This makes the paid refill row and its red dot appear.
	/// </summary>
	public bool GetAddPower2Flag()
	{
		bool bComplete = false;
		//M2任务没有领取
		bool bGet2 = CTools.Instance().GetFlagStateForByte(SystemGlobal.m_activity.m_ucReceiveFatigueFlag, 1);
		bool bGet4 = CTools.Instance().GetFlagStateForByte(SystemGlobal.m_activity.m_ucReceiveFatigueFlag, 3);
		
		//14-21
		
		DateTime serverTime = CTools.Instance().TransTimeToServerZone((int)CTools.Instance().GetSeverTime());
		
		if(serverTime.Hour >= 14 && serverTime.Hour < 21 && !bGet2 && !bGet4)
		{
			bComplete = true;
		}
		
		return bComplete;
	}
	
	/// <summary>
	/// Checks the diamond balance against TaskAddPowerNeed first and opens the not-enough-money
	/// confirm when it is short. If the parameter is missing, the check is skipped. Only after that
	/// is the claim lock checked, and then a fatigue request with ID 3 is sent.
	/// </summary>
	public void OnBtnFillGet(GameObject go)
	{
		CData_ParameterConfig_Element ele = CData_ParameterConfig.GetInstance().GetValue_ByIndex("TaskAddPowerNeed");
		if (!ele.GetError())
		{
			if (SystemData.m_uiDamond < int.Parse(ele.m_Value))
			{
                Mgr.UI.Active(FrameID.FRFRAME_MESSAGECONFIRM, (object)Enum_RechargeRemind.NotEnougMoney, true, eUIPrioType.Prio_Default); 
				return;
            }
		}

		if (m_bGetRewardCD)
		{
			return;
		}
		
		C2SMsgReceiveFatigue_Req req = new C2SMsgReceiveFatigue_Req();
		req.m_ucID = (byte)3;

		object[] param = { req };
		AppInvoker.CallServer((int)MessageKind.ID_C2S_RECEIVE_FATIGUE_REQ, param);
	}
	
	/// <summary>
	/// Sends a fatigue request for the current power type. The row only slides out once
	/// CompleteAddPowerEffect is called.
	/// </summary>
	public void OnBtnAddPower(GameObject go)
	{
        if (m_bGetRewardCD)
        {
            return;
        }
		C2SMsgReceiveFatigue_Req req = new C2SMsgReceiveFatigue_Req();
        req.m_ucID = (byte)m_GameAllEx.m_nCurAddPowerType;

		object[] param = { req };
		AppInvoker.CallServer((int)MessageKind.ID_C2S_RECEIVE_FATIGUE_REQ, param);
	}
	
	/// <summary>
	/// Type 3 matches the ID sent by OnBtnFillGet and selects the paid row. Any other type selects
	/// the claimable row. The row slides out and TaskSort rebuilds every stamina row when the tween
	/// ends.
	/// </summary>
	public void CompleteAddPowerEffect(byte ucType)
	{
		GameObject obj = ucType == (byte)3 ? AddPowerUI2 : AddPowerUI;
		if (obj != null)
		{
			m_bGetRewardCD = true;
			TweenPosition tw = obj.AddComponent<TweenPosition>();
			tw.from = obj.transform.localPosition;
			tw.to = new Vector3(obj.transform.localPosition.x - m_fLen, obj.transform.localPosition.y, obj.transform.localPosition.z);
			tw.duration = m_fMoveTime;
			tw.SetOnFinished(TaskSort);
			
			MusicPlayer.StartPlayMusic("Sounds/UI/taskclear", false, 1f, true);
		}
	}
	
	/// <summary>
	/// Finished tasks go to finishList whatever their kind. An unfinished task with a non-zero
	/// m_WeekDay goes to the weekday bucket. Otherwise config types below 4 are daily and all
	/// others are story. Weekday and daily tasks share dayList.
	/// </summary>
	private int AddListSort(TaskState task)
	{
		int num = 0;
		if(task.finish)
		{
			num = TaskFinish(task);
		}
		else
		{
            if (task.config.m_WeekDay != 0)
            {
                num = TaskWeekDay(task);
            }
			else if (task.config.m_TaskType < 4) //日常
			{
                num = TaskDaily(task);
			}
			else if( task.config.m_TaskType >= 4 )
			{
				num = TaskStory(task);
			}
		}
		return num;
	}
	
	/// <summary>
	/// Tags the task Finish and appends it to finishList. The returned number is the bucket counter
	/// before the increment.
	/// </summary>
	private int TaskFinish(TaskState task)
	{
		int num = Finish;
        Finish++;

        task.taskType = TaskType.Finish;
		finishList.Add(task);

		return num;
	}

	/// <summary>
	/// Tags the task Story and appends it to storyList.
	/// </summary>
	private int TaskStory(TaskState task)
	{
		int num = Story;
        Story++;

        task.taskType = TaskType.Story;
        storyList.Add(task);
		
		return num;
	}

	/// <summary>
	/// Tags the task Daily and appends it to dayList.
	/// </summary>
	private int TaskDaily(TaskState task)
	{
        int num = Daily;
        Daily++;
        
        task.taskType = TaskType.Daily;
		dayList.Add(task);
		
		return num;
	}

	/// <summary>
	/// Tags the task Weekday. It also goes into dayList, so it shares the daily block's slots.
	/// </summary>
	private int TaskWeekDay(TaskState task)
	{
		int num = Weekday;
        Weekday++;

        task.taskType = TaskType.Weekday;
        dayList.Add(task);
		
		return num;
	}
	
	/// <summary>
	/// Moves up one slot every task row whose sort is greater than the removed task's. For example,
	/// removing slot 2 moves rows 3 and 4 to slots 2 and 3, each raised by 120. Stamina and card
	/// rows have no sort and stay where they are until the next TaskSort places them.
	/// </summary>
	private void RemoveTaskSort(int taskID)
	{
		int sort = taskDic[taskID].sort;
		foreach(TaskState value in taskDic.Values)
		{
			if(value.sort > sort)
			{
				value.sort--;
				value.taskobj.transform.localPosition += new Vector3(0, lineWidth, 0);
			}
		}
	}

	/// <summary>
	/// Starts the claimed task's slide-out with the lock set and remembers its ID for CompleteTask,
	/// which the tween calls when it ends. Unknown IDs are ignored. Of all the close types, only
	/// finishDayTask plays an extra sound. The task-done cue is shown on the frame registered as
	/// TASK_FRAME.
	/// </summary>
	public void CompleteTaskEffect(int taskID)
	{
		if(! taskDic.ContainsKey(taskID))
		{
			return;
		}
		GameObject obj = taskDic[taskID].taskobj;
		if(obj)
		{
			m_bGetRewardCD = true;

			TweenPosition tw = obj.AddComponent<TweenPosition>();
			tw.from = obj.transform.localPosition;
			tw.to = new Vector3(obj.transform.localPosition.x - m_fLen, obj.transform.localPosition.y, obj.transform.localPosition.z);
			tw.duration = m_fMoveTime;
			m_nCurTaskID = taskID;
			tw.SetOnFinished(CompleteTask);

			CData_task_Element taskConfig = CData_task.GetInstance().GetValue_ByTaskID(taskID);
			switch((TaskCloseType)taskConfig.m_TaskCloseType)
			{
			case TaskCloseType.None:
			{
				
			}
				break;
			case TaskCloseType.skillUp: //技能强化
			{
				
			}
				break;
			case TaskCloseType.equipIntensify: //装备强化
			{
				
			}
				break;
			case TaskCloseType.getGold: //金矿采集
			{
				
			}
				break;
			case TaskCloseType.dragonCave: //巨龙之巢
			{
				
			}
				break;
			case TaskCloseType.demonWin: //击杀恶魔
			{
				
			}
				break;
			case TaskCloseType.martyrsTemple: //殉道者神殿
			{
				
			}
				break;
			case TaskCloseType.arenaWin: //胜利
			{
				
			}
				break;
			case TaskCloseType.callItem: //请求道具
			{

			}
				break;
			case TaskCloseType.comquerRoad: //踏青山道
			{

			}
				break;
			case TaskCloseType.wallMedal: //围墙勋章
			{
				
			}
				break;
			case TaskCloseType.caveGold: //巨龙洞口
			{
				
			}
				break;
			case TaskCloseType.getBox: //开启宝箱
			{

			}
				break;
			case TaskCloseType.ectypeCount: //挑战关卡数量
			{

			}
				break;
			case TaskCloseType.ectypeEliteCount://挑战精英关卡数量
			{

			}
				break;
			case TaskCloseType.titleUp:// 头衔升级
			{
			}
				break;
            case TaskCloseType.finishDayTask:// 完成日常任务
            { 
                MusicPlayer.PlayGameMusic(MusicPlayer.MuscicType.MT_GETNORMALTASK);
            }
				break;
            case TaskCloseType.darmaPass:// （挂机地图）通过XX关
            { }
            break;
			default:
			{
				                
			}
				break;
			}
		}

		TaskFrame fra = Mgr.UI.GetFrame(FrameID.TASK_FRAME) as TaskFrame;
		if (fra != null)
		{
			fra.ShowTaskFnshCue (1);
		}
	}

	/// <summary>
	/// Places the loaded effect at the UI root's position with render queue 4000, so it draws over
	/// the UI, and plays the task-clear sound. A null asset is only logged.
	/// </summary>
	private void CreateEffect(UnityEngine.Object obj)
	{
		if (null == obj)
		{
			ILog.Debug("Load Model " + taskSucceedEffect + " failed!");
			return;
		}
		GameObject effect = GameObject.Instantiate(obj, Mgr.UI.Root.transform.position, Quaternion.identity) as GameObject;
		ChangeRenderQueue.SetTargetRenderQueue(effect, 4000);

		MusicPlayer.StartPlayMusic("Sounds/UI/taskclear", false, 1f, true);
	}

	/// <summary>
	/// Finishes the removal that CompleteTaskEffect started. The bucket counter, row shift, row
	/// destruction and daily-count update all run while taskDic still holds the entry, because each
	/// of them reads it.
	/// </summary>
	public void CompleteTask()
	{
		int taskID = m_nCurTaskID;
		m_nCurTaskID = -1;
		if(taskID == -1)
		{
			return;
		}

		SetTaskValue(taskDic[taskID].taskType, -1);
		RemoveTaskSort(taskID);
		GameObject.Destroy(taskDic[taskID].taskobj);
		PerformTaskRefresh(taskID);

		// A non-zero m_NestTask means a follow-up task. It takes the finished task's info, with
		// uiConditionsNum unchanged, under the new ID. The old entry is removed from taskDic
		// before TaskUIInfo, so a fresh row is created for it.
		int newID = taskDic[taskID].config.m_NestTask;
		
		if(newID!=0)
		{
			SystemData.TaskInfo newTask = taskDic[taskID].taskInfo;
			newTask.uiTaskID = newID;

			SystemData.m_vecTasks.Remove(taskID);
			SystemData.m_vecTasks.Add(newID, newTask);
			taskDic.Remove(taskID);

			TaskUIInfo(SystemData.m_vecTasks[newID]);
		}
		else
		{
			SystemData.m_vecTasks.Remove(taskID);
			taskDic.Remove(taskID);
		}
		TaskSort();
	}
	
	/// <summary>
	/// Adds a row for a newly given task and sorts the column again at once.
	/// </summary>
	public void AcceptTask(SystemData.TaskInfo task)
	{
		TaskUIInfo(task);
		TaskSort();
	}

	/// <summary>
	/// Turns a won stage into progress for the matching close types. A main-line stage (ability 1)
	/// adds darmaPass with the stage ID and ectypeCount +1. Ability 2 does the same with the elite
	/// count. Ability 3 adds zhanji +1 on the frame registered as TASK_FRAME. No-man's-land only
	/// adds a score. Unknown, boss and boss-tower stages add nothing, which leaves the final
	/// RefreshTask with empty arrays and no effect.
	/// </summary>
	public void BattleWin(int ectypeId = 0)
	{
		List<int> taskType = new List<int>();
		List<int> num = new List<int>();
		CData_EctypeCfg_Element config = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(ectypeId);
        CData_EctypeStoryCfg_Element story = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(ectypeId);
		switch((EctypeType)config.m_EctypeDifficulty)
		{
		case EctypeType.Unkonwn:
		{

		}
			break;
		case EctypeType.Flag:
		{
            if (story.m_EctypeAbility == 1)//主线
            {
				taskType.Add( (int)TaskCloseType.darmaPass );
				num.Add(config.m_EctypeID);
				taskType.Add( (int)TaskCloseType.ectypeCount );
				num.Add( 1 );
			}
			else if( story.m_EctypeAbility == 2 )//精英
			{
				taskType.Add( (int)TaskCloseType.darmaPass );
				num.Add(config.m_EctypeID);
				taskType.Add( (int)TaskCloseType.ectypeEliteCount );
				num.Add( 1 );
			}
			else if( story.m_EctypeAbility == 3 )
			{
                TaskFrame fra = Mgr.UI.GetFrame(FrameID.TASK_FRAME) as TaskFrame;
                if (fra != null)
                {
                    fra.RefreshTask(new int[]{(int)TaskCloseType.zhanji}, new int[]{1});
                }
			}
		}
			break;
		case EctypeType.Boss:
		{
			
		}
			break;
		case EctypeType.Castle:
		{
			taskType.Add( (int)TaskCloseType.plunder );
			num.Add( 1 );
		}
			break;
		case EctypeType.Lair://巨龙之巢
			{
				taskType.Add( (int)TaskCloseType.dragonCave );
				num.Add( 1 );
			}
			break;
		case EctypeType.Dragon://巨龙洞窟
		{
			taskType.Add( (int)TaskCloseType.dragonCave );
			num.Add( 1 );
		}
			break;
		case EctypeType.BossTower:
		{

		}
			break;
		case EctypeType.Devil:// 魔族群居
		{
			taskType.Add( (int)TaskCloseType.demonWin );
			num.Add( 1 );
		}
		break;
		case EctypeType.Temple:
		{
			taskType.Add( (int)TaskCloseType.martyrsTemple );
			num.Add( 1 );
		}
			break;
		case EctypeType.Activity14:
		{
			taskType.Add( (int)TaskCloseType.demonWin );
			num.Add( 1 );
		}
			break;
		case EctypeType.Activity15:
		{
			taskType.Add( (int)TaskCloseType.dragonCave );
			num.Add( 1 );
		}
			break;
		case EctypeType.Activity16:
		{
			taskType.Add( (int)TaskCloseType.demonWin );
			num.Add( 1 );
		}
			break;
		case EctypeType.Activity17:
		{
			taskType.Add((int)TaskCloseType.dragonCave);
			num.Add(1);
		}
			break;
		case EctypeType.Activity18:
			{
				taskType.Add((int)TaskCloseType.comquerRoad);
				num.Add(1);
			}
			break;
		case EctypeType.PVP:
			{
                // The same PVP win counts either for the multi-hero duel or for the arena,
                // depending on SystemGlobal.isMorePVP.
                if (SystemGlobal.isMorePVP())
                {
                    taskType.Add((int)TaskCloseType.morePvp);
                    num.Add(1);
                }
                else
                {
				    taskType.Add((int)TaskCloseType.arenaWin);
				    num.Add(1);
                }
				
		}
			break;
		case EctypeType.Chests:
			{
                taskType.Add((int)TaskCloseType.getBox);
                num.Add(1);
		}
			break;
		case EctypeType.Activity21:
			{
                taskType.Add((int)TaskCloseType.hunterHome);
				num.Add(1);
			}
			break;
        case EctypeType.NomanLand:
			{
				Mgr.UI.GetPanel<CNoManLandInfo>(FrameID.FRAME_ECTYPENOMANLANDINFO).AddScore();
			}
			break;
		}
        this.RefreshTask(taskType.ToArray(), num.ToArray());
	}

	/// <summary>
	/// Only tasks whose config type is 1 count toward the daily total. Each one adds 1 to
	/// finishDayTask tasks and raises m_ucCompleteTaskCount. The voice line plays when the new
	/// count exactly equals a box threshold. For example, with thresholds 3, 6, 9 and 12, going
	/// from 5 to 6 plays it.
	/// </summary>
	public void PerformTaskRefresh(int taskID)
	{
		CData_task_Element taskConfig = taskDic[taskID].config;
		if (taskConfig.m_TaskType == 1) // 每日任务完成一个任务计数
		{
			this.RefreshTask(new int[]{(int)TaskCloseType.finishDayTask}, new int[] { 1 });
            SystemGlobal.m_activity.m_ucCompleteTaskCount++;

            foreach (int n in m_GetDailyTaskInfos.Values)
            {
                if (SystemGlobal.m_activity.m_ucCompleteTaskCount == n)
                {
					MusicPlayer.StartPlayMusic("Sounds/Voice/yd_daytask", false, 1f, true);
                    break;
                }
            }
		}
	}

	/// <summary>
	/// For each task, the first entry in taskType that matches its close type is applied. beAdd
	/// adds num to the progress, and otherwise progress is set to num. For darmaPass, num is a
	/// cleared stage ID. Stage IDs are compared as numbers: with a target of 1005, clearing 1007
	/// raises progress to 1007, which completes the task. Clearing 1003 leaves progress unchanged.
	/// When the two stages' abilities differ, the break skips that task.
	/// </summary>
	public void RefreshTask(int[] taskType, int[] num, bool beAdd = true)
	{
		List<SystemData.TaskInfo> info = new List<SystemData.TaskInfo>();
		foreach (KeyValuePair<int, SystemData.TaskInfo> value in SystemData.m_vecTasks) {
			for (int i = 0; i < taskType.Length; i++) {
				CData_task_Element taskConfig = CData_task.GetInstance ().GetValue_ByTaskID (value.Value.uiTaskID);
				if (taskType [i] == taskConfig.m_TaskCloseType) {
					int taskID = value.Value.uiTaskID;
					SystemData.TaskInfo newInfo = SystemData.m_vecTasks [taskID];
					if (taskType [i] != (int)TaskCloseType.darmaPass) {
						if (beAdd) {
							newInfo.uiConditionsNum += num [i];
						} else {
							newInfo.uiConditionsNum = num [i];
						}
						info.Add (newInfo);
					} else {
						CData_EctypeStoryCfg_Element newEctype =  CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(num[i]);
						CData_EctypeStoryCfg_Element taskEctype =  CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(taskConfig.m_TaskCloseNums);
						if (taskEctype.m_EctypeAbility != newEctype.m_EctypeAbility) {
							break;
						}
						if( taskConfig.m_TaskCloseNums <= num[i] )
						{
							if (newInfo.uiConditionsNum < num[i])
							{
								newInfo.uiConditionsNum = num[i];
							}
							info.Add (newInfo);
						}
					}
					break;
				}
			}
		}
		
		// Changes are collected first and written back after the scan, so m_vecTasks is not
		// modified while it is being enumerated. Rows are rebuilt only while this panel is active.
		foreach (SystemData.TaskInfo value in info) {
			SystemData.m_vecTasks[value.uiTaskID] = value;
			if (Actived)
			{
				TaskUIInfo (value);
			}
		}
    }

	/// <summary>
	/// Adds to one task's progress in data only, with no row update. An unknown ID is ignored.
	/// </summary>
	public static void RefreshTask(int taskID, int num)
	{
		if( SystemData.m_vecTasks.ContainsKey(taskID) )
		{
			SystemData.TaskInfo newInfo = SystemData.m_vecTasks[taskID];
			newInfo.uiConditionsNum += num;
			SystemData.m_vecTasks[taskID] = newInfo;
		}
	}
	
	/// <summary>
	/// Adjusts the counter field for the bucket directly. CompleteTask passes -1 when a row leaves
	/// its bucket, and a type of None changes nothing.
	/// </summary>
	public void SetTaskValue(TaskType type, int num)
	{
		switch(type)
		{
		case TaskType.Finish:
		{
			finish += num;
		}
			break;
		case TaskType.Story:
		{
			story += num;
		}
			break;
		case TaskType.Daily:
		{
			daily += num;
		}
			break;
		case TaskType.Weekday:
		{
			weekday += num;
		}
			break;
		}
	}

	/// <summary>
	/// Destroys every task row and empties taskDic before the base reset.
	/// </summary>
	public override void ResetView()
	{
		foreach(TaskState task in taskDic.Values)
		{
			GameObject.Destroy(task.taskobj);
		}
		taskDic.Clear();
		
		base.ResetView();
	}

	#region TaskState
	/// <summary>
	/// Holds one task row. sort is the row's slot from the last TaskSort. finish records whether
	/// progress had reached the close count when the row was built. taskobj is owned by the frame
	/// and destroyed with the entry.
	/// </summary>
	private class TaskState {

		public TaskType taskType;

		public int sort;

		public bool finish;

		public CData_task_Element config;

		public SystemData.TaskInfo taskInfo;
        
		public GameObject taskobj;
	}
	#endregion
}

/*
 * Runs the map's ectype menu: a collapsible main list whose buttons close the ectype pass frame,
 * restart UI history at it and open the role, hero list, bag or task frame. Per-button red dots
 * (lead, hero list, task) feed one summary dot on the toggle button, recomputed by RefreshRed
 * after any of them changes. ActiveComplete refreshes every dot and requests the task effect,
 * which loads asynchronously and is destroyed on DeActive. SetScreenAdapt shifts the menu from a
 * position captured on its first run.
 */
using UnityEngine;

class MapEctypeMenu : UIBasePanel 
{
	public UI_EctypeMenuUI m_UIInfo;
	/// <summary>
	/// Flipped by mainlistButton and cleared by SetShortcutsParent; while true the summary dot is
	/// hidden and the black background's collider is enabled.
	/// </summary>
	public bool m_mainlistOpend = false;
	public static string m_HaveDayTaskEffectName = "common_ui_task_havedaliytask";
	private GameObject m_TaskEffect;
	bool bInitScreenAdapt = false;
	/// <summary>
	/// Position recorded on the first adapt pass, so each later pass offsets from it rather than
	/// from an already shifted value.
	/// </summary>
	Vector3 m_PosVec3;
	public MapEctypeMenu(FrameID id , Enum_PrefabName resName , eUIPrioType impower = eUIPrioType.Prio_Default)
		:base(id , resName , impower)
	{
	}

	public override void Active(System.Object arg)
	{
		base.Active (arg);
	}

	public override void DeActive()
	{
		base.DeActive();
		// Clearing m_TaskEffect here lets CreateTaskEffect build a new one on the next activation,
		// because it only instantiates when the field is empty.
		DestroyTaskEffect();
	}

	protected override void ActiveComplete()
	{
		base.ActiveComplete ();
		RefreshRedLead();
		RefreshRedHeroList();
		RefreshTaskEffect();
		ShowCanGetReward();
		// An open list is re-layered through SetShortcutsParent, which also collapses it.
		if(m_mainlistOpend)
			SetShortcutsParent(FrameObj.GetComponent<UIPanel>().depth);
	}

	protected override void InitView()
	{
		base.InitView ();
		m_UIInfo = FrameObj.GetComponent<UI_EctypeMenuUI>();
		UIEventListener.Get(m_UIInfo.m_Lead).onClick = LeadButton;
		UIEventListener.Get(m_UIInfo.m_HeroList).onClick = HeroListButton;
		UIEventListener.Get(m_UIInfo.m_bag).onClick = BagButton;
		UIEventListener.Get(m_UIInfo.m_Task).onClick = TaskButton;
		UIEventListener.Get(m_UIInfo.m_Button_mainlistOpend).onClick = mainlistButton;
		// A click on the black background toggles the list too, so clicking outside an open list
		// closes it.
		UIEventListener.Get(m_UIInfo.m_Sprite_bgblack.gameObject).onClick = mainlistButton;
		SetScreenAdapt();
	}
	public override void SetScreenAdapt()
	{
		base.SetScreenAdapt ();
		// SetScreenAdapt can run before InitView has assigned m_UIInfo, so it stops there.
		if( m_UIInfo == null ) return;
		ScreenAdapt screenAdapt = GUIRoot.Instance.GetScreenAdapt();
		if( !screenAdapt.m_bUseFullScreen && screenAdapt.m_bUseCameraFov ) return ;

		if( !bInitScreenAdapt )
		{
			bInitScreenAdapt = true;
			// With a stored x of 100 and a delta X of 20, every pass sets x to 120, never 140.
			m_PosVec3 = m_UIInfo.m_uipos.transform.localPosition;
		}
		else
		{
			EffUtil.FilterNode(m_TaskEffect);
		}
		float _FinalX = m_PosVec3.x + screenAdapt.m_fAdaptDeltaX;
		float _FinalY = m_PosVec3.y - screenAdapt.m_fAdaptDeltaY;
		float _FinalZ = m_PosVec3.z;
		m_UIInfo.m_uipos.transform.localPosition = new Vector3(_FinalX,_FinalY,_FinalZ);		
	}

	public void LeadButton(GameObject go)
	{
		Mgr.UI.DeActive(FrameID.ECTYPEPASS_FRAME);
		//不记录UI历史记录 
		UILinkMgr.Instance.ReStartHistory(FrameID.ECTYPEPASS_FRAME);
		Mgr.UI.Active(FrameID.FRAME_ROlEFRAME , eRoleFrameSubType.Type_Suit);
	}

	public void HeroListButton(GameObject go)
	{
		Mgr.UI.DeActive(FrameID.ECTYPEPASS_FRAME);
		//不记录UI历史记录 
		UILinkMgr.Instance.ReStartHistory(FrameID.ECTYPEPASS_FRAME);
		Mgr.UI.Active(FrameID.FRAME_HEROLIST);

	}

	public void BagButton(GameObject go)
	{
		Mgr.UI.DeActive(FrameID.ECTYPEPASS_FRAME);
		//不记录UI历史记录 
		UILinkMgr.Instance.ReStartHistory(FrameID.ECTYPEPASS_FRAME);
		Mgr.UI.Active(FrameID.FRAME_BAG);
	}
	
	public void TaskButton( GameObject go)
	{
		// ShowCanGetReward applies the same map and index rule; map 1 at index 9 shows the tip and
		// opens nothing.
		if(UnitySystemConf.SystemData.m_ucNowOrdinaryMapID == 1 && UnitySystemConf.SystemData.m_ucNowOrdinaryEctypeIndex < 10)
		{
			MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10084);
			return;
		}
		Mgr.UI.DeActive(FrameID.ECTYPEPASS_FRAME);
		UILinkMgr.Instance.ReStartHistory(FrameID.ECTYPEPASS_FRAME);
		//因为任务链接可能跳转到带选项卡的界面所以记录历史纪录   当从任何界面返回时  会设置为打开此界面最后保留的界面
		Mgr.UI.Active(FrameID.TASK_FRAME);
    }

	/// <summary>
	/// 打开/关闭主菜单
	/// </summary>
	/// <param name="go"></param>
	public void mainlistButton( GameObject go )
	{
		// Every tween on the toggle button plays forward before the state flips.
		UIPlayTween[] playTweens = m_UIInfo.m_Button_mainlistOpend.GetComponents<UIPlayTween>();
		foreach( UIPlayTween playTween in playTweens )
			playTween.Play(true);
		m_mainlistOpend = !m_mainlistOpend;
		RefreshRed();
		if( null != m_UIInfo.m_Sprite_bgblack )
			m_UIInfo.m_Sprite_bgblack.collider.enabled = m_mainlistOpend;
	}

	/// <summary>
	/// 判断按钮上是否显示小红点
	/// </summary>
	public void ShowCanGetReward()
	{
		bool bOpenTask = false;
		bool bOpenAchievement = false;
		TaskFrame taskFrame = Mgr.UI.GetFrame(FrameID.TASK_FRAME) as TaskFrame;
		if(taskFrame != null)
		{
			bool canOpenTask = !(UnitySystemConf.SystemData.m_ucNowOrdinaryMapID == 1 && UnitySystemConf.SystemData.m_ucNowOrdinaryEctypeIndex < 10);
			bOpenTask = canOpenTask && (taskFrame.IsHasTaskComplete() || taskFrame.IsHasMonthCardComplete() || taskFrame.IsHasPowerComplete() || taskFrame.GetAddPower2Flag() || taskFrame.IsHasDailyBoxComplete());
		}
		AchievementFrame achievementFrame = Mgr.UI.GetFrame(FrameID.ACHIEVEMENT_FRAME) as AchievementFrame;
		if(achievementFrame != null)
		{
			// Each achievement is set up with a 1-based id before completion is queried; a length
			// of 3 sets ids 1, 2 and 3.
			for (int i=0; i<UnitySystemConf.SystemData.achievesInfo.Length;++i)
			{
				int id = i+1;
				AchievementFrame.ClientSetAchieveData(id);
			}
			bOpenAchievement = achievementFrame.IsHasAchieveComplete();
		}
		if(m_UIInfo)
		{
			bool bHasRewards = bOpenTask||bOpenAchievement;
			// SetActive is called only when the state actually changes.
			if(m_UIInfo.m_Sprite_TaskPoint.gameObject.activeSelf != bHasRewards)
				m_UIInfo.m_Sprite_TaskPoint.gameObject.SetActive(bHasRewards);
			RefreshRed();
		}
	
	}

	/// <summary>
	/// 主菜单小红点
	/// </summary>
	public void RefreshRed()
	{
		bool redLead = m_UIInfo.m_Sprite_LeadPoint.enabled;
		bool redHeroList = m_UIInfo.m_Sprite_HeroListPoint.enabled;
		// The task dot is read via activeSelf, since ShowCanGetReward toggles its GameObject
		// rather than the sprite.
		bool redTask = m_UIInfo.m_Sprite_TaskPoint.gameObject.activeSelf;
		// A lit lead dot shows the summary dot while collapsed; opening the list hides it.
		bool redShow = !m_mainlistOpend && ( redLead || redHeroList || redTask );
		if(m_UIInfo.m_Sprite_mainlistRed.enabled != redShow)
			m_UIInfo.m_Sprite_mainlistRed.enabled = redShow;
	}
	/// <summary>
	/// 主角是否显示红点
	/// </summary>
	public void RefreshRedLead()
	{
		bool redLead = StaticMethod.BeRedMainHero();
		// RefreshRed runs only when the dot changes.
		if(m_UIInfo.m_Sprite_LeadPoint.enabled != redLead)
		{
			m_UIInfo.m_Sprite_LeadPoint.enabled = redLead;
			RefreshRed();
		}
	}

	/// <summary>
	/// 英雄列表是否显示红点
	/// </summary>
	public void RefreshRedHeroList()
	{
		bool redHeroList = StaticMethod.BeRedHeroList();
		if(m_UIInfo.m_Sprite_HeroListPoint.enabled != redHeroList)
		{
			m_UIInfo.m_Sprite_HeroListPoint.enabled = redHeroList;
			RefreshRed();
		}
	}
	
	/// <summary>
	/// 任务按钮是否显示火焰效果
	/// </summary>
	public void RefreshTaskEffect()
	{
		bool haveDayTask = StaticMethod.IsHasDayTask();
		if(haveDayTask)
		{
			// The callback may fire after the menu's state has changed, which is why
			// CreateTaskEffect rechecks it.
			Game.ResourceManager.Instance.AddTaskLoad(m_HaveDayTaskEffectName , CreateTaskEffect);
		}
	}

	private void CreateTaskEffect(UnityEngine.Object obj)
	{
		// Requires a loaded object, a visible task button and no existing effect, so repeated
		// loads never stack effects.
		if(obj && m_UIInfo.m_Task.activeSelf && !m_TaskEffect)
		{
			m_TaskEffect = UnityEngine.GameObject.Instantiate(obj) as GameObject;
			m_TaskEffect.transform.parent = m_UIInfo.m_Task.transform;
			m_TaskEffect.transform.localPosition = Vector3.zero;
			// Orders the effect relative to the task button's background in the render queue.
			ChangeRenderQueue.SetGoBeforeTarget(m_TaskEffect , m_UIInfo.m_Background_Task);
		}
	}

	private void DestroyTaskEffect()
	{
		if(m_TaskEffect)
		{
			UnityEngine.Object.Destroy(m_TaskEffect);
			m_TaskEffect = null;
		}
	}

	//快捷方式打开后挪动主菜单按钮
	public void SetShortcutsParent( int targetDepth )
	{
		// With a target of 50, the frame gets depth 60 and the inner panel 70, putting both above
		// the shortcut UI.
		FrameObj.GetComponent<UIPanel>().depth = targetDepth + 10;
		m_UIInfo.m_Panel.GetComponent<UIPanel>().depth = targetDepth + 20;
		
		if(m_mainlistOpend)
		{
			UIPlayTween[] playTweens = m_UIInfo.m_Button_mainlistOpend.GetComponents<UIPlayTween>();
			foreach( UIPlayTween playTween in playTweens )
				playTween.Play(false);
			m_mainlistOpend = false;
		}

		RefreshRed();
		if( null != m_UIInfo.m_Sprite_bgblack )
			m_UIInfo.m_Sprite_bgblack.collider.enabled = m_mainlistOpend;
	}
}

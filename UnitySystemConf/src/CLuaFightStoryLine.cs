/*
 * Holds a single shared cutscene player: the Set* methods queue timed actions (monster spawns,
 * effects, moves, animations, rotations, music, camera work, fog, shake, scene background changes,
 * talk and boss-name banners), and Update plays them back frame by frame. SetCamera resets any
 * previous story, takes battle control, zeroes the clock and turns updating on. Each Update
 * advances m_Time, passes it to the helper managers, then runs DoModel, DoEffect, DoMoveTg, DoAnim
 * and DoRot for every monster entry. Each step fires entries whose start time has passed and then
 * removes them through the shared m_lNeedDelList and m_bIsNeedDel scratch state.
 * EndStoryLine(true) runs once time runs out, restoring UI and game speed and invoking the
 * completion delegate.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class CLuaFightStoryLine {
	#region 单件模式
	/// <summary>
	/// Created on the first GetInstance call; the public constructor can still make separate
	/// instances that do not share this state.
	/// </summary>
	private static CLuaFightStoryLine m_Instance;
	
	#endregion;
	
	#region 变量
	
	/// <summary>
	/// Reset to 0 by SetCamera and moved forward by SetStoryLineToPauseTm; every timed entry fires
	/// once m_Time is strictly greater than its start time.
	/// </summary>
	private float m_Time;							//Update 更新的时间流逝长度
	private string m_sEffectName;
	/// <summary>
	/// m_bIsNeedDel and m_lNeedDelList are scratch state shared by all Do* steps: fired entries are
	/// collected by key and removed after the loop, so no collection is changed while it is being
	/// enumerated.
	/// </summary>
	private bool m_bIsNeedDel = false;
	private bool m_bIsNeedUpdate = false;
	/// <summary>
	/// Update ends the story as soon as m_Time exceeds this value.
	/// </summary>
	private float m_fTotalTime;						//整个关卡里程碑的时间长度
	public GameObject talkGB = null;				//依赖的关卡对话物体
	
	/// <summary>
	/// Keyed by the unique id given to SetMonsterModel; every other per-monster setter silently
	/// ignores an id that is not registered here.
	/// </summary>
	private Dictionary<int, CMonsterList> m_MonsterList = new Dictionary<int, CMonsterList>();
	private List<float> m_lNeedDelList = new List<float>();
	private BetterMain mBM = null;
	/// <summary>
	/// Update clears this each frame and the Do* steps set it again while entries remain.
	/// </summary>
	private bool m_bStillHaveAction = true;
	/// <summary>
	/// Cast to int and stored on CMonsterAnim; DoAnim treats 0 as play once and hold the last
	/// frame, 1 as loop, 2 as play the set count and then loop fight_idle, and 3 as play the set
	/// count and then loop the monster's default animation.
	/// </summary>
	public enum PlayType{
		PlayNone = 0,
		Loop,
		PlayDefault,
		PlayWithSepcEnds,
	}
	
	private List<CameraDelay> mCamerDelayLst = new List<CameraDelay>();
	
	private StoryLineMusicMgr mSTMusic = new StoryLineMusicMgr();
	private StoryLineCamera mSTCam = new StoryLineCamera();
	/// <summary>
	/// A value of 0 means no black-line playback is pending.
	/// </summary>
	private float mBlackLinePlayTm = 0f;
	/// <summary>
	/// mCameraAnim, mX and mT keep the arguments of a SetCamera call that could not get battle
	/// control.
	/// </summary>
	public string mCameraAnim = null;
	public float mX = 0, mT = 0;
	
	
	/// <summary>
	/// Keyed by start time; a second close at the same time is ignored.
	/// </summary>
	private Dictionary<float,Color> m_dicSceneBgClose = new Dictionary<float, Color>();
	private List<float> m_lSceneBgOpen = new List<float>();
	private GameObject m_sceneRoot;
	
	private StoryLineShakeMgr mShakeMgr = new StoryLineShakeMgr();
	
	/// <summary>
	/// Game speed index saved by SetCamera and restored by EndStoryLine(true).
	/// </summary>
	private int mgameSpeed = 1;
	
	private TalkAnimMgr m_talk2DMgr = new TalkAnimMgr();
	private ShowBossNameMgr m_showBossNameMgr = new ShowBossNameMgr();
	
	/// <summary>
	/// Invoked through reflection with no arguments on a real end only, then cleared so it runs
	/// once.
	/// </summary>
	private Delegate storyLineComplete = null;
	private bool m_bIsStoryLinePause = false;
	/// <summary>
	/// 0 means the story has no pause point.
	/// </summary>
	private float m_StoryLinePauseTm = 0;
	
	/// <summary>
	/// These ids are looked up in m_MonsterList by the create-player helpers near the end of the
	/// class.
	/// </summary>
	private int m_uniqueMaleID = 1;
	private int m_uniqueFemaleID = 20;

	/// <summary>
	/// Clip names used by PlayQueuedAnimByUniqueID; only the two idle clips are set to loop there.
	/// </summary>
	private string cityAttactIdle = "city_attack_idle";
	private string cityAttactStandEnd = "city_attack_stand_end";
	private string cityAttactStandIdle = "city_attack_stand_idle";
	private string cityAttactStandStar = "city_attack_stand_star";

	#endregion
	
	#region 函数
	public CLuaFightStoryLine() {}

	//单件模式
	public static CLuaFightStoryLine GetInstance(){
		if(m_Instance == null){
			m_Instance = new CLuaFightStoryLine();
		}
		return m_Instance;	
	}

	public bool StoryLineWillPause{
		get{ return m_bIsStoryLinePause;}
		set{ m_bIsStoryLinePause = value;}
	}

	/// <summary>
	/// Sets the end delegation.
	/// </summary>
	/// <param name="de">De.</param>
	public void SetEndDelegate(OnStoryLineComplete de = null){
		// Passing null removes any delegate already stored.
		storyLineComplete = de;
	}

	//返回monster列表
	public Dictionary<int,CMonsterList> GetMonsterList() { return m_MonsterList;}
	
	//是否可以更新
	public bool UpdateRun {
		get{
			return m_bIsNeedUpdate;	
		} 
		set {
			m_bIsNeedUpdate = value;
		}
	}
	
	//剧情是否还有行为，用来判断剧情是否结束
	public bool SetHaveAction {
		get{
			return m_bStillHaveAction;
		}
		set{
			m_bStillHaveAction = value;
		}
	}
	
	//设置怪物模型
	public void SetMonsterModel(int uniID,float t,int monsterID,float px,float py,float pz,float rx,float ry,float rz,float scale,string anim)
	{
		// A repeated uniID is ignored, so the first registration for an id keeps its settings.
		if(!m_MonsterList.ContainsKey(uniID))
		{
			CMonsterList curMonsterList = new CMonsterList();
			CMonsterList newMonsterList = curMonsterList;
			
			// The model is not created here; DoModel requests the load once m_Time passes
			// m_delayBornTm, and -1 marks that the request has been made.
			newMonsterList.m_delayBornTm = t;
			newMonsterList.m_vBornPos = new Vector3(px,py,pz);
			newMonsterList.m_vRotatePos = new Vector3(rx,ry, rz);
			newMonsterList.m_MonsterBornScale = scale;
			newMonsterList.m_defaultAnim = anim;
			newMonsterList.m_iMonsterID = monsterID;
				
			var monster = CData_Monster.GetInstance().GetValue_ByID(monsterID);
			var model = CData_MonsterModle.GetInstance().GetValue_ByModleID(monster.m_ModleID);
			// With bad monster or model data, the entry is not added and the story is flagged as
			// having no action, so the next Update ends it with EndStoryLine(true).
			if(monster.GetError() || model.GetError()) {
				//temp tip
				MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success,10014);
				
				GetInstance().SetHaveAction = false;
				return;
			}
			newMonsterList.m_sUnitName = model.m_UnitName;
			
			m_MonsterList.Add(uniID, newMonsterList);
		}
	}
	
	//设置战斗控制 成功返回true'1; 失败返回false
	public bool SetBattleControl()
	{
		// Returns false when there is no GameController-tagged object or it has no BetterMain;
		// otherwise it turns off all player AI and fighting and hides the top and lower battle
		// views.
		GameObject objCtl = GameObject.FindGameObjectWithTag("GameController");
		if(objCtl) {
			mBM = objCtl.GetComponent<BetterMain>();
			if (mBM) {
				mBM.turnAllPlayersAI(false);
				mBM.m_Fighting = false;
				//关闭ui遮罩
				UIBattleMain.Instance().TopViewExit();
				UIBattleMain.Instance().LowerViewExit();
			} else return false;
		}else return false;
		return true;
	}
	
	//设置摄像机动作
	public void SetCamera(string camerAnim, float x, float t,int aimPic=0)
	{
		//强行结束

		EndStoryLine();
		
		// On failure the story does not start: the arguments are kept in mCameraAnim, mX and mT
		// and a failure line is added to the log.
		if(!SetBattleControl()){
			string logErr = "StoryLine Failed !,time = " + Time.time + "\n";
			UnitySystemConf.SystemData.m_StoryLineLog += logErr;
			mCameraAnim = camerAnim;
			mX = x;
			mT = t;
			return ;
		}

			
		string log = "StoryLine Begin!,time = " + Time.time + "\n";
		UnitySystemConf.SystemData.m_StoryLineLog += log;

		//开始更新
		UpdateRun = true;
		//剧情动画关联物体
		if(null == talkGB){ talkGB = new GameObject();}
		talkGB.name = "TalkGB";
		//黑边
		BossBornBlackLine.GetInstance().Create();
		
		// t is the whole story length; for example, t = 15 ends the story on the first frame where
		// m_Time exceeds 15.
		m_fTotalTime = t;					//保存关卡里程碑的时间
		m_Time = 0.0f;
		
		SetHaveAction = true;
		
		mSTCam.Create(camerAnim,x,t, aimPic);
		m_sceneRoot = GameObject.FindGameObjectWithTag("SceneRoot");
		mShakeMgr.SetGameObject(mSTCam.MonBorn);
		
		Mgr.UI.Root.SetCameraFov();

		UIBattleMain.Instance().RefreshEctypePass();
		
		// The current speed index is saved and reset to 0, with time scale 1, so the story plays
		// at normal speed; EndStoryLine(true) restores the saved index.
		mgameSpeed = UIBattleMain.s_GameSpeedIdx;
		UIBattleMain.s_GameSpeedIdx = 0;
		//要把速度归位
		mBM.SetTimeScale = 1.0f;

		//关闭开始的背景界面UIGAMESTART
		if(Mgr.UI.GetPanel<GameStoryStart>(FrameID.FRAME_GAMESTART).Actived){
			Mgr.UI.DeActive(FrameID.FRAME_GAMESTART);
		}
		
	}

	public void SetGlobalFogShow(float t,float durTm,float distance,float density,float scale,float height)
	{
		mSTCam.AddGlobalFogShow(t,durTm,distance,density,scale,height);
	}

	/// <summary>
	/// The effect gets zero rotation and zero position; SetEffectWithRot passes its own values
	/// instead.
	/// </summary>
	public void SetEffect(int uniID, float t, string effectname)
	{
		if(m_MonsterList.ContainsKey(uniID)){
			m_MonsterList[uniID].AddEffect(t, new CEffect(effectname, Vector3.zero, Vector3.zero));
		}
	}
	
	public void SetEffectWithRot(int uniID, float t, string effectname, float x, float y, float z, float px, float py,float pz)
	{
		if(m_MonsterList.ContainsKey(uniID)){
			m_MonsterList[uniID].AddEffect(t, new CEffect(effectname, new Vector3(x,y,z), new Vector3(px,py,pz)));
		}
	}
	
	/// <summary>
	/// t is both the entry's key and its m_time; later removal matches on m_time, so two anims at
	/// the same time on one monster cannot be told apart.
	/// </summary>
	public void SetAnim(int uniID, float t, string anim, int num, PlayType playDefaultAnim)
	{
		if(m_MonsterList.ContainsKey(uniID)){
			var newAnimCLD = new CMonsterAnim();
			newAnimCLD.m_sAnimName = anim;
			newAnimCLD.m_iAnimPlayCurTimes = 0;
			newAnimCLD.m_iAnimPlayTotalTimes = num;
			newAnimCLD.m_iPlayDefaultAnim = (int)playDefaultAnim;
			newAnimCLD.m_time = t;
			
			m_MonsterList[uniID].AddAnim(t, newAnimCLD);
		}
	}
	
	public void SetMusic(int uniID, float t, string musicN)
	{
		if(m_MonsterList.ContainsKey(uniID)){
			m_MonsterList[uniID].AddMusic(t, musicN);
		}
	}

	public void SetMVTg(int uniID, float t, float speed, float x, float y, float z)
	{
		if(m_MonsterList.ContainsKey(uniID)){
			// Speed-based move: with a move time of 0, DoMoveTg moves the monster toward the
			// target at this speed each frame.
			var newMovy = new CMonsterMove(speed,new Vector3(x,y,z),Vector3.zero,string.Empty,0);
			m_MonsterList[uniID].AddMVTg(t, newMovy);
		}
	}
	
	public void SetMVTgWithRot(int uniID, float t, float speed, float x, float y, float z, float rx, float ry, float rz, string anim)
	{
		if(m_MonsterList.ContainsKey(uniID)){
			var newMoveCld = new CMonsterMove(speed, new Vector3(x, y, z), new Vector3(rx, ry, rz), anim, 0);
			m_MonsterList[uniID].AddMVTg(t, newMoveCld);
		}
	}
	
	/// <summary>
	/// Time-based move: DoMoveTg derives the speed from distance and mvTm on the first active
	/// frame, e.g. 10 units in 2 seconds gives 5 units per second.
	/// </summary>
	public void SetMVTgByTime(int uniID, float t, float x, float y, float z, float mvTm)
	{
		if(m_MonsterList.ContainsKey(uniID)){
			var newMoveCld = new CMonsterMove(0, new Vector3(x, y, z), Vector3.zero, string.Empty, mvTm);
			m_MonsterList[uniID].AddMVTg(t, newMoveCld);
		}
	}
	
	public void SetMVTgWithNoRot(int uniID, float t, float x, float y, float z, float mvTm, int iLookAt)
	{
		if(m_MonsterList.ContainsKey(uniID)){
			// A nonzero iLookAt turns the monster toward the target when the move starts; the
			// PlayDefault mode makes arrival switch to the monster's default animation.
			var newMoveCld = new CMonsterMove(0, new Vector3(x, y, z), Vector3.zero, string.Empty, mvTm,(int)PlayType.PlayDefault,iLookAt);
			m_MonsterList[uniID].AddMVTg(t, newMoveCld);
		}
	}
	
	public void SetMVTgWithSpecEnd(int uniID, float t, float x, float y, float z, float mvTm, int defaultAnim)
	{
		if(m_MonsterList.ContainsKey(uniID)){
			// defaultAnim selects the arrival animation: 1 plays the default animation, 2 leaves
			// the current animation alone, and any other value plays fight_idle.
			var newMoveCld = new CMonsterMove(0, new Vector3(x, y, z), Vector3.zero, string.Empty, mvTm, defaultAnim);
			m_MonsterList[uniID].AddMVTg(t, newMoveCld);
		}
	}
	

	//旋转
	public void SetRotation(int uniID,float t ,float RotTime, float x, float y, float z)
	{
		if(m_MonsterList.ContainsKey(uniID)){
			// x, y, z is a world point to face, not angles; DoRot turns toward it at RotTime
			// degrees per second.
			CMonsterRotation newRot = new CMonsterRotation();
			newRot.targetRot = new Vector3(x,y,z);
			newRot.moveTime = RotTime;
			m_MonsterList[uniID].AddRot(t, newRot);
		}
	}

	/// <summary>
	/// Sets the monster show UI.
	/// </summary>
	/// <param name="monsterID">怪物ID</param>
	/// <param name="t">开始时间</param>
	/// <param name="eff1">爆炸</param>
	/// <param name="eff2">入场文字龙飞凤舞</param>
	public void SetMonsterShowUI(float t, float durTime, int monsterID,string eff1, string eff2)
	{
		m_showBossNameMgr.AddBossName(new BossName(t, durTime, monsterID, eff1, eff2));
	}

	public void SetCamAnim(float t, string anim)
	{
		mSTCam.AddCamerAnim(t,anim);
	}

	public void SetMusic(float t, string music, bool loop, float durTm, bool stopBgMusic, float volume)
	{
		mSTMusic.AddMusic(new StoryLineMusic(music,durTm,loop,stopBgMusic,volume, t));
	}

	public void SetCameraDelay(float t, float scale, float enterTm, float durTm, float restoreTm)
	{
		mCamerDelayLst.Add(new CameraDelay(t,scale,enterTm,durTm,restoreTm));
	}
	
	public void SetBlackLineAnimPlay(float t)
	{ mBlackLinePlayTm = t; }

	public void SetGrayscaleEffect(float t,float durTm,float rampOffset)
	{
		mSTCam.AddGrayscaleOffset(t,durTm,rampOffset);	
	}

	public void SetNoParamScript(string name,float t,float durTm)
	{
		mSTCam.AddNoParamScpShow(name,t,durTm);
	}
	
	//设置场景关闭
	public void SetSceneBgClose(float t,float r, float g, float b)
	{
		// The channels are 0 to 255 and are divided by 255 as floats, so r = 255 and g = 128 give
		// 1.0 and about 0.502.
		var color = new Color(r/255, g/255, b/255 );
		
		if(!m_dicSceneBgClose.ContainsKey(t)) {
			m_dicSceneBgClose.Add(t,color);
		}
	}
	
	public void SetSceneBgOpen(float t)
	{
		if(!m_lSceneBgOpen.Contains(t)) {
			m_lSceneBgOpen.Add(t);
		}
	}
	
	public void SetShake(float startTm,float valve,float durTm,float delay,float speed)
	{
		mShakeMgr.AddShake(startTm,valve,durTm,delay,speed);
	}

	//目前是画中画自己调用没有和storyline关联
	public void SetCamPicCtl(float t, int state)
	{ 
		if( null != mSTCam ) { mSTCam.AddCamPicCtl(t,state);	}
	}

	public void Set2DTalk(float startTm, float durTm, int talkID)
	{
		m_talk2DMgr.AddTalkAnim(new C2DTalk(startTm,durTm,talkID));
	}

	/// <summary>
	/// Sets the story line pause.
	/// </summary>
	/// <param name="startTm">Start tm.</param>
	public void SetStoryLinePause(float startTm)
	{
		m_StoryLinePauseTm = startTm;
	}
	
	
	//移除某个剧情延时
	public void DeleteCamDelay(float delayTm)
	{ 
		int i = 0;
		for (; i < mCamerDelayLst.Count; ++i) {
			if (mCamerDelayLst[i].DelayTime == delayTm) {
				break;
			}
		}
		if (i < mCamerDelayLst.Count)
			mCamerDelayLst.RemoveAt(i);
	}
	
	//强行结束
	public void EndStoryLine( bool RealEnd = false )
	{
		
		// Turning updating off first stops Update from running while the story is torn down.
		m_bIsNeedUpdate = false;
		//reset all 
		EndSceneBg();
		// The battle controller's end hook runs only on a real end and only if SetBattleControl
		// found it.
		if(mBM && RealEnd)
			mBM.EndStoryLine();

		// Spawned monster objects are destroyed before the dictionary is cleared, because clearing
		// alone would leave them in the scene.
		foreach(var monsterInfo in m_MonsterList)
		{
			GameObject.Destroy(monsterInfo.Value.m_goMonster);
			monsterInfo.Value.m_goMonster = null;
		}

		GameObject.Destroy(talkGB);
		talkGB = null;

		m_MonsterList.Clear();
		
		m_bStillHaveAction = true;
		
		UIBattleMain.Instance().TopViewEnter();
		UIBattleMain.Instance().LowerViewEnter();

		mSTMusic.RemoveAll();
		mSTCam.RemoveAll();
		m_talk2DMgr.RemoveAll();
		m_showBossNameMgr.RemoveAll();

		UISceneLoading.Instance.StoryLineMusicTime(string.Empty, false, false);

        if (RealEnd)
        {
            if (storyLineComplete != null)
                storyLineComplete.Method.Invoke(storyLineComplete.Target, new object[0]);
            storyLineComplete = null;

            UIBattleMain.s_GameSpeedIdx = mgameSpeed;
            UIBattleMain.Instance().setGameSpeedIdx(UIBattleMain.s_GameSpeedIdx);
			mBM.StoryLineScaleCost = 0;
			// When a pause point was set, the non-main hero (hero 1 when the main hero is 2, or
			// hero 2 when it is 1) is hidden, several battle buttons are hidden, and that hero is
			// removed from playerList.
			if(m_StoryLinePauseTm != 0){
				foreach(var player in mBM.playerList){
					var heroPrarm = player.GetComponent<HeroProperty>();
					if(heroPrarm){
						if((heroPrarm.heroID == 1 && Data_HeroProperty.MainHeroID == 2) || (heroPrarm.heroID == 2 && Data_HeroProperty.MainHeroID == 1)){
							player.gameObject.SetActive(false);
							var battleUI = Mgr.UI.GetPanel<UIBattleMain>(FrameID.FRAME_BATTELMAIN);
							if(battleUI != null){
								battleUI.m_UIInfo.m_GameObject_ButtonGroup.SetActive(false);
								battleUI.m_UIInfo.m_Anchor_BottomLeft.SetActive(false);
								battleUI.m_UIInfo.m_Button_pause.SetActive(false);
								battleUI.m_UIInfo.m_GameObject_BaoXiangDrop.SetActive(false);
							}
								mBM.playerList.Remove(player);
							// The break is needed because playerList was just changed and the
							// foreach over it must not continue.
							break;
						}

					}

				}

			}
        }

        mShakeMgr.RemoveAll();
		mCamerDelayLst.Clear();

		// If the black-line animation was marked as skipped, the flag is cleared and the closing
		// sequence is forced.
		if(BossBornBlackLine.GetInstance().SkipAnim){
			BossBornBlackLine.GetInstance().SkipAnim = false;
			ForcePlayBlackLine();
		}

		// Cleared last because the hero check above depends on the pause time.
		m_StoryLinePauseTm = 0;

	}

	public void DoCamerDelay()
	{
		// Every delay whose time has passed writes the same BetterMain fields, so if several fire
		// in one frame the last one wins.
		foreach(var delay in mCamerDelayLst)
		{
			var time = delay.DelayTime;
			if (ShouldShowCameraDelay(time)) {
				mBM.StoryLineMonDelay = 0.0001f;
				mBM.m_CamDelay = new stStoryLineCamDelay();
				mBM.m_CamDelay.durTime = delay.DelayDurTm;
				mBM.m_CamDelay.restoreTm = delay.DelayRestoreTm;
				mBM.m_CamDelay.scale = delay.DelayScale;
				mBM.StoryLineScaleCost = delay.DelayEnterTm;
				
				m_lNeedDelList.Add(time);
				m_bIsNeedDel = true;
			}
		}
		
		//删除已经执行过的Camera剧情属性
		if(m_bIsNeedDel) {
			// Removal happens after the foreach because DeleteCamDelay changes mCamerDelayLst.
			foreach(float time in m_lNeedDelList) {
				DeleteCamDelay(time);
			}
			m_lNeedDelList.Clear();
			m_bIsNeedDel = false;
		}
	}
	
	public void DoEffect(KeyValuePair<int,CMonsterList> item)
	{
		// Any pending effect keeps the story alive; a fired one records its name, rotation and
		// position on the entry and queues an asynchronous load that calls SetEffect when done.
		foreach(var effect in item.Value.GetEffect())
		{
			m_bStillHaveAction = true;
			if(m_Time > effect.Key)
			{
				m_sEffectName = effect.Value.Name;
				item.Value.m_sCurEffectName = m_sEffectName;
				item.Value.m_sCurEffRot = effect.Value.Rot;
				item.Value.m_sCurEffPos = effect.Value.Pos;
				Game.ResourceManager.Instance.AddTaskLoad(m_sEffectName,item.Value.SetEffect);
				m_lNeedDelList.Add(effect.Key);
				m_bIsNeedDel = true;
			}
		}
		
		//删除已经执行过的effect剧情属性
		if(m_bIsNeedDel) {
			foreach(float time in m_lNeedDelList) {
				item.Value.DelEffect(time);
			}
			m_lNeedDelList.Clear();
			m_bIsNeedDel = false;
		}
	}
	
	public void DoMoveTg(KeyValuePair<int,CMonsterList> item)
	{
		// Moves are handled newest-first by supersession: once an entry has started, every entry
		// with an earlier key is queued for removal, so only the latest started move drives the
		// monster.
		foreach(var moveTg in item.Value.GetMvTg())
		{
			m_bStillHaveAction = true;
			if(m_Time > moveTg.Key)
			{
				foreach(var moveTg2 in item.Value.GetMvTg())
				{
					if(moveTg2.Key < moveTg.Key){
						
						m_bIsNeedDel = true;
						//添加删除
						if(!m_lNeedDelList.Contains(moveTg2.Key))
							m_lNeedDelList.Add(moveTg2.Key);
					}
				}
				
				
				//移动到目标点
				if(item.Value.m_goMonster.transform.position == moveTg.Value.m_MVTG)
				{
					//可能有旋转
					if(Vector3.zero != moveTg.Value.m_Rot){
						var rot = moveTg.Value.m_Rot;
						// Arrival rotation uses SetRotation at the current time, turning at 250
						// degrees per second toward the stored point.
						SetRotation(item.Key, m_Time, 250, rot.x,rot.y,rot.z);
					}
					
					//有攻击动画
					string newAnim = "fight_idle";
					if(string.Empty != moveTg.Value.m_Anim){
						//播放攻击动画
						newAnim = moveTg.Value.m_Anim;
						// The clip is played only if the Animation component has it; older anim
						// entries whose time has passed are dropped first so they do not override
						// it.
						if (item.Value.m_goMonster.animation && null != item.Value.m_goMonster.animation[newAnim])
						{
							//替删除相应的动画action
							GetDelAnim(item, m_Time);
							//删除指定的动画
							DelSpecAnim(item);
							
							item.Value.m_goMonster.animation[newAnim].wrapMode = WrapMode.Loop;
							item.Value.m_goMonster.animation.Play(newAnim, PlayMode.StopAll);
						}
					}
					//如果没有进度动画,播放idle
					else {
						//1 当前参数无效情况下，设置为预设动画,而且不是播没有动画的状态
						if(moveTg.Value.miDefalutAnim == 1 )
						{	
							newAnim = item.Value.m_defaultAnim;
						}
						//播放攻击动画
						if(moveTg.Value.miDefalutAnim != 2 && item.Value.m_goMonster.animation && null != item.Value.m_goMonster.animation[newAnim])
						{
							//替删除相应的动画action
							GetDelAnim(item, m_Time);
							//删除指定的动画
							DelSpecAnim(item);
							
							item.Value.m_goMonster.animation[newAnim].wrapMode = WrapMode.Loop;
							item.Value.m_goMonster.animation.Play(newAnim, PlayMode.StopAll);
						
						}
					}
					
					m_bIsNeedDel = true;
					m_lNeedDelList.Add(moveTg.Key);
				}

				// Runs on the first active frame of a time-based move: it stores the unit
				// direction and sets speed = distance / move time.
				if( moveTg.Value.mFirstReach && moveTg.Value.mMvTm != 0)
				{	
					moveTg.Value.mFirstReach = false;
					// The look target keeps the monster's own height, so LookAt turns it only
					// around the vertical axis.
					var targetPos = new Vector3(moveTg.Value.m_MVTG.x,item.Value.m_goMonster.transform.position.y,moveTg.Value.m_MVTG.z);
					if(moveTg.Value.miIsNeedLookAtTarget != 0)
					{ 
						item.Value.m_goMonster.transform.LookAt(targetPos); 
					}
					moveTg.Value.mFormard = moveTg.Value.m_MVTG - item.Value.m_goMonster.transform.position;
					moveTg.Value.mDsitance = Vector3.Distance(moveTg.Value.m_MVTG, item.Value.m_goMonster.transform.position);
					moveTg.Value.m_fMoveSpeed  = moveTg.Value.mDsitance/moveTg.Value.mMvTm;
					moveTg.Value.mFormard.Normalize();
					
				}
				
				if(moveTg.Value.mMvTm != 0)
				{
					Vector3 moveVec = moveTg.Value.mFormard * Time.deltaTime *moveTg.Value.m_fMoveSpeed;
					float dis = Vector3.Distance(moveTg.Value.m_MVTG, item.Value.m_goMonster.transform.position);
					// When less than one frame's step remains, the monster snaps onto the target
					// and adds no further movement, so it does not overshoot.
					if(dis <(Time.deltaTime *moveTg.Value.m_fMoveSpeed))
					{
						item.Value.m_goMonster.transform.position =moveTg.Value.m_MVTG;
						moveVec = Vector3.zero;
					}
					item.Value.m_goMonster.transform.position +=moveVec ;
				}
				else  if(moveTg.Value.m_fMoveSpeed != 0){
					// Speed-based moves face the target every frame, and MoveTowards never goes
					// past it.
					item.Value.m_goMonster.transform.LookAt(moveTg.Value.m_MVTG);
					float dis=Vector3.Distance(item.Value.m_goMonster.transform.position,moveTg.Value.m_MVTG);
					float deltaSpeed = moveTg.Value.m_fMoveSpeed * Time.deltaTime;
					if(dis < deltaSpeed)
					{ deltaSpeed=dis;}
					Vector3 R = moveTg.Value.m_MVTG;
					item.Value.m_goMonster.transform.position = Vector3.MoveTowards(item.Value.m_goMonster.transform.position, R, deltaSpeed );
				}
				else {
					// A move with neither a move time nor a speed does nothing and is dropped as
					// soon as it starts.
					m_bIsNeedDel = true;
					m_lNeedDelList.Add(moveTg.Key);
				}
			}
		}
		
		//删除已经执行过的moveTg剧情属性
		if(m_bIsNeedDel) {
			foreach(float time in m_lNeedDelList) {
				item.Value.DelMVTg(time);
			}
			m_lNeedDelList.Clear();
			m_bIsNeedDel = false;
		}
	}
	
	public void DoAnim(KeyValuePair<int,CMonsterList> item)
	{
		// Indexed with a for loop because the anim list is not changed inside it; removal is
		// deferred to DelSpecAnim at the end.
		List<CMonsterAnim> lAnim = item.Value.GetAnim();
		for(int i = 0; i < lAnim.Count; i++)
		{
			m_bStillHaveAction = true;
			if(m_Time > lAnim[i].m_time)
			{
				// Returning here also skips the DelSpecAnim call below, so queued removals stay
				// pending until the next step that flushes the scratch list.
				if(!item.Value.m_goMonster.animation)
				{ return;}
				
				
				if(null != item.Value.m_goMonster.animation[lAnim[i].m_sAnimName])
				{	
					// An anim whose clip is already playing is left alone this frame and checked
					// again later.
					if(!item.Value.m_goMonster.animation.IsPlaying(lAnim[i].m_sAnimName))
					{
						switch(lAnim[i].m_iPlayDefaultAnim)
						{
							//循环预设动画
						case 1:
							item.Value.m_goMonster.animation[lAnim[i].m_sAnimName].wrapMode = WrapMode.Loop;
							item.Value.m_goMonster.animation.Play(lAnim[i].m_sAnimName);
							GetDelAnim(item, lAnim[i].m_time);
							break;
							//1)循环播放指定次数，播放结束切换为预设动画循环
							//2)循环播放全部次数，播放结束切换为预设动画顺序
						case 2:
						case 3:
							// Each frame the clip is not playing and its count is not reached, it
							// is started once and the play count goes up; when the count is
							// reached and the clip has stopped, mode 2 loops fight_idle and mode 3
							// loops the default animation.
							if(!lAnim[i].IsPlayAllAnim() && !item.Value.m_goMonster.animation.IsPlaying(lAnim[i].m_sAnimName))
							{
								item.Value.m_goMonster.animation[lAnim[i].m_sAnimName].wrapMode = WrapMode.Once;
								item.Value.m_goMonster.animation.Play(lAnim[i].m_sAnimName, PlayMode.StopAll);
								lAnim[i].m_iAnimPlayCurTimes ++;
							}
							
							if(lAnim[i].IsPlayAllAnim() && !item.Value.m_goMonster.animation.IsPlaying(lAnim[i].m_sAnimName))
							{
								if(lAnim[i].m_iPlayDefaultAnim == 2)
								{
									item.Value.m_goMonster.animation["fight_idle"].wrapMode = WrapMode.Loop;
									item.Value.m_goMonster.animation.Play("fight_idle", PlayMode.StopAll);
								}
								else if(lAnim[i].m_iPlayDefaultAnim == 3)
								{
									item.Value.m_goMonster.animation[item.Value.m_defaultAnim].wrapMode = WrapMode.Loop;
									item.Value.m_goMonster.animation.Play(item.Value.m_defaultAnim, PlayMode.StopAll);
								}
							}
							
							GetDelAnim(item, lAnim[i].m_time);
							
							break;
							//默认无，播放后停止在最后一帧
						case 0:
							item.Value.m_goMonster.animation[lAnim[i].m_sAnimName].wrapMode = WrapMode.ClampForever;
							item.Value.m_goMonster.animation.Play(lAnim[i].m_sAnimName);
							GetDelAnim(item, lAnim[i].m_time);
							break;
							
						default: break;
							
						}
						
					}
					
					
				}
				else
				{
					// An entry whose clip is not in the Animation component drops only the older
					// entries; the entry itself stays in the list.
					GetDelAnim(item, lAnim[i].m_time);
				}
			}
		}
		
		//删除动画剧情
		DelSpecAnim(item);
		
	}
	
	/// <summary>
	/// Queues only anims with a time strictly earlier than animT, so passing an entry's own time
	/// removes the older entries but not that entry.
	/// </summary>
	public void GetDelAnim(KeyValuePair<int,CMonsterList> item, float animT)
	{
		List<CMonsterAnim> lAnim = item.Value.GetAnim();
		for(int i = 0; i < lAnim.Count; i++)
		{
			if(animT > lAnim[i].m_time)
			{
				m_lNeedDelList.Add(lAnim[i].m_time);
				m_bIsNeedDel = true;
			}			
		}	
		
	}
	
	public void DelSpecAnim(KeyValuePair<int,CMonsterList> item)
	{
		// Each queued time is matched to the first anim with the same m_time; the scratch list and
		// flag are cleared when done.
		if(m_bIsNeedDel) {
			CMonsterAnim newAnim = new CMonsterAnim();
			foreach(float time in m_lNeedDelList) {
				
				//找到需要删除的anim脚本
				foreach(var anim in item.Value.GetAnim()) {
					
					if(anim.m_time == time) {
						newAnim = anim;
						break;
					}
					
				}	
				
				item.Value.DelAnim(newAnim);
				
			}
			m_lNeedDelList.Clear();
			m_bIsNeedDel = false;
		}
	}
	
	public void DoRot(KeyValuePair<int,CMonsterList> item)
	{
		foreach(var rot in item.Value.GetRot())
		{
			m_bStillHaveAction = true;
			if(m_Time > rot.Key)
			{
				// The target orientation is computed once, on the first active frame, and
				// FirstTime is set true afterward.
				if(!rot.Value.FirstTime)
				{
					//获取目标相对于monster的方位
					Vector3 targetPos = rot.Value.targetRot;
					Vector3 monsterPos = item.Value.m_goMonster.transform.position;
					Vector3 aimPos = new Vector3(targetPos.x - monsterPos.x, targetPos.y - monsterPos.y, targetPos.z - monsterPos.z);
					// lookRot starts as the turn from the current forward to the direction of the
					// target point; the yaw of the current facing relative to world forward is
					// then added to its y angle.
					rot.Value.lookRot = Quaternion.FromToRotation(item.Value.m_goMonster.transform.forward,aimPos);
					//加上原始朝向
					
					Quaternion QuIn = Quaternion.FromToRotation(new Vector3 (0,0,1), item.Value.m_goMonster.transform.forward);
					Vector3 tempEuler = new Vector3(rot.Value.lookRot.eulerAngles.x, rot.Value.lookRot.eulerAngles.y+ QuIn.eulerAngles.y, rot.Value.lookRot.eulerAngles.z);
					rot.Value.lookRot = Quaternion.Euler(tempEuler);
					
					rot.Value.FirstTime = true;
				}
				
				// Unity's quaternion equality allows small differences; the entry is removed once
				// the rotation has reached lookRot, while RotateTowards moves at most moveTime
				// degrees per second.
				if(item.Value.m_goMonster.transform.rotation == rot.Value.lookRot)
				{
					m_bIsNeedDel = true;
					m_lNeedDelList.Add(rot.Key);
				}	
				item.Value.m_goMonster.transform.rotation = Quaternion.RotateTowards(item.Value.m_goMonster.transform.rotation, rot.Value.lookRot, rot.Value.moveTime * Time.deltaTime);
			}
		}
		
		if(m_bIsNeedDel) {
			m_bIsNeedDel = false;
			foreach(float time in m_lNeedDelList) {
				item.Value.DelRot(time);
			}
			m_lNeedDelList.Clear();
		}
	}
	
	public void DoModel(KeyValuePair<int,CMonsterList> item)
	{
		// Strictly greater, so a spawn time of 0 loads on the first frame, after m_Time has
		// advanced; a spawn time of -1 set by the caller is never loaded.
		if(m_Time > item.Value.m_delayBornTm && item.Value.m_delayBornTm != -1)
		{
			Game.ResourceManager.Instance.AddTaskLoad(item.Value.m_sUnitName,item.Value.CreateModel);
			item.Value.m_delayBornTm = -1;
		}
	}

	public bool ShouldShowCameraDelay(float t)
	{ return m_Time > t; }

	public void PlayBlackLine()
	{
		// A time of 0 means disabled, so a black line scheduled at exactly 0 never plays; playing
		// it also stops all queued story music.
		if( m_Time > mBlackLinePlayTm && mBlackLinePlayTm != 0)
		{
			BossBornBlackLine.GetInstance().SetPosPlay(BossBornBlackLine.TweenGroup.Sequence1);
			mBlackLinePlayTm = 0;
			mSTMusic.RemoveAll();
		}
	}

	public void ForcePlayBlackLine()
	{
		BossBornBlackLine.GetInstance().SetPosPlay(BossBornBlackLine.TweenGroup.Sequence1);
		mBlackLinePlayTm = 0;
	}

	public void DoSceneBgClose(float t)
	{
		foreach(var sceneBg in m_dicSceneBgClose)
		{
			// A fired close hides the scene root and sets the camera background colour; the entry
			// is removed even if there is no scene root.
			if(t > sceneBg.Key)
			{
				if(m_sceneRoot)
				{
					m_sceneRoot.SetActive(false);
					mSTCam.SetCamBgColor(sceneBg.Value);
				}
				m_lNeedDelList.Add(sceneBg.Key);
				m_bIsNeedDel = true;
			}
		}
		
		if(m_bIsNeedDel)
		{
			m_bIsNeedDel = false;
			
			foreach(float time in m_lNeedDelList) {
				
				if(m_dicSceneBgClose.ContainsKey(time))
					m_dicSceneBgClose.Remove(time);
			}
			
			m_lNeedDelList.Clear();
		}		
	}
	
	public void DoSceneBgOpen(float t)
	{
		foreach(var sceneBg in m_lSceneBgOpen)
		{
			// A fired open shows the scene root and restores the camera background colour; it is
			// then removed, like a close.
			if(t > sceneBg)
			{
				if(m_sceneRoot) 
				{
					m_sceneRoot.SetActive(true);
					mSTCam.ResetCamBgColor();
				}
				m_lNeedDelList.Add(sceneBg);
				m_bIsNeedDel = true;
			}
		}
		
		//删除已经执行过的sceenBg剧情属性
		if(m_bIsNeedDel) 
		{
			m_bIsNeedDel = false;
			
			foreach(float time in m_lNeedDelList) {
				
				if(m_lSceneBgOpen.Contains(time))
					m_lSceneBgOpen.Remove(time);
			}
			
			m_lNeedDelList.Clear();
		}		
	}
	
	//结束时重设SceneBG
	public void EndSceneBg()
	{
		// Clears both background queues and shows the scene again, so an ended story never leaves
		// the scene hidden.
		if(null != m_lSceneBgOpen)
			m_lSceneBgOpen.Clear();
		if(null != m_dicSceneBgClose)
			m_dicSceneBgClose.Clear();
		
		if(m_sceneRoot) {
			m_sceneRoot.SetActive(true);
		}
		if(null != mSTCam)
			mSTCam.ResetCamBgColor();
	}
	

	public void PlayQueuedAnimByUniqueID(int id,string anim1,string anim2=""){
		if(m_MonsterList.ContainsKey(id)){
			GameObject go = m_MonsterList[id].m_goMonster;
			if(go && go.animation[anim1]){
				// Only the idle clips loop; the others play once so the queued anim2 can follow.
				if(anim1 == cityAttactIdle || anim1 == cityAttactStandIdle){
					go.animation[anim1].wrapMode = WrapMode.Loop;
				}else{
					go.animation[anim1].wrapMode = WrapMode.Once;
				}
				
				go.animation.Play(anim1,PlayMode.StopAll);

				// The Animation indexer returns null for a name it lacks, such as the empty
				// string, so with no second clip nothing is queued.
				if(go.animation[anim2] && go.animation[anim2]){
					go.animation[anim2].wrapMode = WrapMode.Loop;
					go.animation.PlayQueued(anim2);
				}
			}
		}
	}

	public void FirstInCreatePlayer()
	{
		// Plays the opening camera animation and puts the two registered characters into their
		// idle poses.
		mSTCam.PlayAnim("BossCamera_lookatnanzhu");
		PlayQueuedAnimByUniqueID(m_uniqueMaleID,cityAttactIdle,string.Empty);
		PlayQueuedAnimByUniqueID(m_uniqueFemaleID,cityAttactStandIdle,string.Empty);
	}

	public void OnMaleClicked()
	{
		mSTCam.PlayAnim("BossCamera_nvzhu_nanzhu");
		// The male plays the stand-start clip and then loops idle, while the female plays the
		// stand-end clip and then loops stand idle.
		PlayQueuedAnimByUniqueID(m_uniqueMaleID,cityAttactStandStar,cityAttactIdle);
		PlayQueuedAnimByUniqueID(m_uniqueFemaleID,cityAttactStandEnd,cityAttactStandIdle);
	}

	public void OnFemaleClicked()
	{
		mSTCam.PlayAnim("BossCamera_nanzhu_nvzhu");
		// Mirror of OnMaleClicked with the roles swapped.
		PlayQueuedAnimByUniqueID(m_uniqueMaleID,cityAttactStandEnd,cityAttactStandIdle);
		PlayQueuedAnimByUniqueID(m_uniqueFemaleID,cityAttactStandStar,cityAttactIdle);
	}

	//男女主码结束后的剧本
	public void PlayNextStoryLine(int mainHeroID)
	{
		var funcName = "gamestar_man";
		// A mainHeroID of 2 picks the woman script and any other value the man script; the Lua
		// call receives Data_HeroProperty.m_MainHeroID, not this argument.
		if( mainHeroID == 2)
		{
			funcName = "gamestar_woman";
		}

		var script = GameAllEx.getLuaGameMain();
		if(script)
		{
			script.ExcuGlobalLuaFunc(funcName, Data_HeroProperty.m_MainHeroID);
		}

		// Time scale is reset and auto fight turned on even when no Lua script object was found.
		mBM.SetTimeScale = 1.0f;//时间恢复正常
		mBM.AutoFight = true;//开启自动战斗
	}

	public void DelFemaleFormerAnim()
	{
		// Clears all queued anim entries for both registered character ids.
		if(m_MonsterList.ContainsKey(m_uniqueFemaleID))
		{
			m_MonsterList[m_uniqueFemaleID].DelAllAnim();
		}
		if(m_MonsterList.ContainsKey(m_uniqueMaleID)){
			m_MonsterList[m_uniqueMaleID].DelAllAnim();
		}
	}
	
	public bool IsSkipToCraetePlayer(){

		var bSkip = false;

		// True only while a pause time is set and the clock has not reached it yet.
		if(m_StoryLinePauseTm!=0 && m_StoryLinePauseTm > m_Time)
		{
			bSkip = true;
		}
		return bSkip;
	}
	
	public void SetStoryLineToPauseTm()
	{
		// Jumps the clock to 0.2 s before the pause point, e.g. a pause at 12 gives 11.8, so the
		// pause is crossed on the following frames; entries keyed before 11.8 fire on the next
		// Update.
		m_Time = m_StoryLinePauseTm - 0.2f;
		// Queued music, talk and boss-name entries are dropped so the jump does not fire them all
		// at once.
		mSTMusic.RemoveAll();
		m_talk2DMgr.RemoveAll();
		m_showBossNameMgr.RemoveAll();
	}
	
	public void Update () 
	{
		if (m_bIsNeedUpdate == false) {
			return ;
		}
		
		// The end check comes before the clock advances, so the frame that passes m_fTotalTime is
		// followed by one more Update that ends the story.
		if(!m_bStillHaveAction || m_Time > m_fTotalTime) {
			EndStoryLine(true);
			return ;
		}

		// While the pause point has passed and StoryLineWillPause is true, the clock is frozen;
		// the create-player panel is opened only if it is not already active, and every later
		// frame just returns.
		if(m_StoryLinePauseTm != 0 && m_StoryLinePauseTm < m_Time && m_bIsStoryLinePause == true)
		{
			var createPlayer = Mgr.UI.GetPanel<CreatePlayer>(FrameID.FRAME_CREATEPLAYER);
			if(createPlayer != null && !createPlayer.Actived){
				Mgr.UI.Active(FrameID.FRAME_CREATEPLAYER,null);
				Mgr.UI.GetPanel<CreatePlayer>(FrameID.FRAME_CREATEPLAYER).ChoseMale();

				BossBornBlackLine.GetInstance().SetPosPlay(BossBornBlackLine.TweenGroup.Sequence2);
				BossBornBlackLine.GetInstance().SetSkipButtonVisible(false);
				Mgr.UI.DeActive(FrameID.FRAME_BATTELMAIN);	
			}
			return ;
		}
		
		// Reset each frame and set again by any step that still has pending work.
		m_bStillHaveAction = false;
		
		m_Time += Time.deltaTime;
		if(null!= mShakeMgr)
			mShakeMgr.Update(m_Time);
        mSTMusic.Update(m_Time);
		m_talk2DMgr.Update(m_Time);
		
		DoSceneBgClose(m_Time);
		DoSceneBgOpen(m_Time);
		m_showBossNameMgr.Update(m_Time);
		
		mSTCam.Update(m_Time);
		
		PlayBlackLine();
		DoCamerDelay();
		
		foreach(var item in m_MonsterList)
		{
			//---当开始剧情完成后，直接跳过剧情时，隐藏女主可以遮挡创建玩家界面！---

			var needJump = (m_StoryLinePauseTm !=0 && m_StoryLinePauseTm < m_Time && !m_bIsStoryLinePause);
		   			 needJump &= ( (Data_HeroProperty.MainHeroID == 1 && item.Value.m_iMonsterID == 702) || 
					 			     (Data_HeroProperty.MainHeroID == 2 && item.Value.m_iMonsterID == 701));

			if(needJump)
			{
				item.Value.m_goMonster.SetActive(false);
				continue;
			}
			
			DoModel(item);
			
			// Until the asynchronous load sets m_goMonster, the monster's other steps are skipped
			// and the story is kept alive.
			if(null == item.Value.m_goMonster)
			{
				m_bStillHaveAction = true;
				continue;
			}
			
			DoEffect(item);
			DoMoveTg(item);
			DoAnim(item);
			DoRot(item);
		}
		
		
		// Because this keeps the flag true while time remains, an early end needs SetHaveAction
		// set false from outside, as SetMonsterModel does on bad data.
		if(m_Time < m_fTotalTime) {
			m_bStillHaveAction = true;
		}

	}
	
	#endregion
}

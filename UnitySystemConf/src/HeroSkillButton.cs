/*
 * Runs a stage's battle clock and its scripted talks. Initialization copies per-wave talk ids and
 * delay times from the stage story config, and it must run first because it also sets betterMain.
 * FixedUpdate collects frame time and calls ShowTime about once per second. ShowTime refreshes the
 * timer, checks goal-failure rules, and ends the battle as a win or a failure when time runs out.
 * A wave talk pauses the battle until OnTalkFinish resumes it. The last array entries hold the
 * battle-over talk and its delay, which startBattleOverTalkDelay arms and Update counts down.
 */
using UnityEngine;
using System.Collections.Generic;

public class HeroSkillButton : MonoBehaviour
{
    //战斗主界面指针
    public UI_BattleUIMainUI m_uiInfo = null;

    public StateController gameController;

    //BetterMain战斗核心指针
    public BetterMain betterMain;

    //时间刷新做了同步控制处理
    float m_fDTmSum = 0.0f;

    /// <summary>
    /// Delay in seconds for each wave's talk; the last entry is the delay before the battle-over
    /// talk.
    /// </summary>
    int[] m_aryTriggerTm;
	/// <summary>
	/// Talk id for each wave, with the last entry reserved for the battle-over talk; an entry is
	/// zeroed once used, so each talk plays at most once.
	/// </summary>
	int[] m_aryTalkTrigger;

    /// <summary>
    /// Battle-over countdown in unscaled seconds; it is only counted down while it is positive.
    /// </summary>
    float m_fFinalTriggDelayTm = 0f;
    /// <summary>
    /// Stops the battle-over delay from being armed twice between Initialization calls.
    /// </summary>
    bool m_bFinaDTmStarted = false;
    /// <summary>
    /// While true, ShowTime skips its ticks, so the timer stops during a wave talk.
    /// </summary>
    bool m_bPauseBattleTm = false;

    /// <summary>
    /// While true, Update tells BetterMain every frame to send enemies off screen.
    /// </summary>
    bool m_bIsRun;


    // Use this for initialization

    public void Initialization()
    {
        betterMain = BetterMain.s_BattleInst;
        m_fDTmSum = 0.0f;
        m_fFinalTriggDelayTm = 0f;
        m_bFinaDTmStarted = false;
		// If the lookup reports an error, both arrays keep the values they already had.
		CData_EctypeStoryCfg_Element talk_element = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(Mgr.Prop.WorldMap.PassID);
		if(!talk_element.GetError())
		{
			if(talk_element.m_TalkTrigger.Length > 0)
			{
				m_aryTalkTrigger = new int[talk_element.m_TalkTrigger.Length];
				m_aryTriggerTm = new int[talk_element.m_TalkDelayTime.Length];
				talk_element.m_TalkTrigger.CopyTo(m_aryTalkTrigger,0);
				talk_element.m_TalkDelayTime.CopyTo(m_aryTriggerTm,0);
				// With fewer talk ids than delays, every talk is disabled: for 3 ids and 4 delays,
				// all 3 ids become 0, but the delays stay.
				if(m_aryTalkTrigger.Length < m_aryTriggerTm.Length)
				{
					for(int i=0;i<m_aryTalkTrigger.Length;i++)
					{
						m_aryTalkTrigger[i] = 0;
					}
				}
				// A final delay below 1 is stored as 0, which startBattleOverTalkDelay treats as
				// no delay.
				if(m_aryTriggerTm[m_aryTriggerTm.Length-1] < 1)
				{
					m_aryTriggerTm[m_aryTriggerTm.Length-1] = 0;
				}				
			}
		}
        m_bPauseBattleTm = false;
        m_bIsRun = false;
    }

    void Start()
    {
   
    }

    void FixedUpdate()
    {
        m_fDTmSum += Time.deltaTime;
        // The tutorial timer counts down only while positive; once it drops below zero, ShowTime
        // ends the stage.
        if (UIBattleMain.Instance().fTotorialEndTime > 0f)
        {
            UIBattleMain.Instance().fTotorialEndTime -= Time.deltaTime;
        }
        if (m_fDTmSum > 1)
        {
            ShowTime();
            // Keeps the fractional remainder so the ticks do not drift: 1.03 becomes 0.03.
            m_fDTmSum = m_fDTmSum - Mathf.FloorToInt(m_fDTmSum);
        }
    }
    void Update()
    {
        if (m_fFinalTriggDelayTm > 0f)
        {
            // Dividing by timeScale counts the end-of-battle delay in unscaled seconds, so slowed
            // or sped-up play does not stretch it. At zero time scale (a pause) it waits, as
            // BetterMain's slow-motion timers do.
            if (Time.timeScale > float.Epsilon)
            {
                m_fFinalTriggDelayTm -= Time.deltaTime / Time.timeScale;
            }
            if (m_fFinalTriggDelayTm <= 0f)
            {
                // This runs once, because the delay is now at or below zero and the check above
                // fails on later frames.
                if (!checkBattleOverTalk())
                {
                    OnBattleOverTalkFnsh(0);
                }
            }
        }

        if (m_bIsRun)
        {
            BetterMain betterMain = FindObjectOfType<BetterMain>();

            if (betterMain != null)
            {
                betterMain.EnmeyRunOutofScreen();
            }
        }
    }
    public void ShowTime()
    {
        if (m_bPauseBattleTm)
        {
            return;
        }
        // A null betterMain passes these checks, so the timer still refreshes without it.
        if (betterMain && !betterMain.m_Fighting)
        {
            return;
        }
		if(betterMain && betterMain.isLockScr())
		{
			return;
		}

        UIBattleMain.Instance().RefreshTime();

        if( EctypeCondition.s_DeadMonsID > 0 )
        {
            // Elapsed seconds: with WaveTime 90 and m_time 60, 30 seconds have passed.
            int sec_passed = UIBattleMain.Instance().WaveTime - UIBattleMain.Instance().m_time;
            EctypeCondition.s_SecPassed = (uint)sec_passed;
            EctypeCondition.freshView(EctypeConditionType.GoalCondBegin);
            if ( sec_passed >= EctypeCondition.s_SecFromBeginBattle && 
                EctypeCondition.OnEcCondReched(Mgr.Prop.WorldMap.Config.m_Condition, EctypeConditionType.GoalCondBegin ) )
            {
                betterMain.ForceTerminate(SituationType.Req_Failure);
            }
        }

        if ( UIBattleMain.Instance().m_time <= 0 || UIBattleMain.Instance().fTotorialEndTime < 0)
        {
            if (UIBattleMain.Instance().fTotorialEndTime < 0)
            {
                string str = "The Dragon's Skill get the Ectype end !"
                + ",time = " + Time.time + "\n";
                UnitySystemConf.SystemData.m_StoryLineLog += str;
            }
            BetterMain betterMain = this.betterMain;

            if (betterMain != null)
            {
                CData_EctypeCfg_Element element = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(Mgr.Prop.WorldMap.PassID);

                // Stages that are not time-limit wins stop the enemy run-off here.
                if (element.m_IsTimeLimitWin != 1)
                {
                    // 简化逻辑 -- 目前所有允许战斗失败的副本都是限时副本
                    m_bIsRun = false;
                }

                SituationType situationType = SituationType.Req_Failure;

                // A time-limit-win stage, or one whose goals are all reached, wins; anything else
                // fails.
                if (element.m_IsTimeLimitWin == 1 || ( EctypeCondition.s_HasGoalCond && EctypeCondition.IsAllGoalReached() ) )
                {
                    // 限时胜利型、剧情播放副本、目标达成副本
                    situationType = SituationType.Req_Win;
                }

                betterMain.ForceTerminate(situationType);
            }
        }
    }

    public void OnTalkFinish(int talkid)
    {
        resumeBattle();
    }

    public void OnBattleOverTalkFnsh(int talkid)
    {
        // BetterMain is told the battle is over before the config lookup, so it is told even when
        // the lookup fails.
        betterMain.OnBattleOver(0);

        CData_EctypeCfg_Element element = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(Mgr.Prop.WorldMap.PassID);
        if(element.GetError())
        {
            return;
        }
        BetterMain battleMain = FindObjectOfType<BetterMain>();

        // Only time-limit-win stages make enemies leave, and m_bIsRun keeps this going every
        // frame.
        if (null != battleMain && 1 == element.m_IsTimeLimitWin)
        {
            battleMain.EnmeyRunOutofScreen();
            m_bIsRun = true;
        }
    }

	public void checkBattleTalk(float battletm)
	{
        if (!betterMain)
        {
            return;
        }
		int current_tm = (int)battletm;
        // curreWave counts from 1, so wave 1 maps to index 0.
        int curre_wave = betterMain.curreWave - 1;
		if(curre_wave  < 0)
		{
			return;
		}
		
		if(m_aryTalkTrigger == null || m_aryTriggerTm == null)
		{
			return;
		}
		// The last index is reserved for the battle-over talk, so wave talks use indexes up to
		// Length-2; a value below 1 means there is no talk or it has already played.
		if(curre_wave >=m_aryTalkTrigger.Length-1 || m_aryTalkTrigger[curre_wave]<1)
		{
			return;
		}
		// The talk waits until battle time reaches this wave's delay.
		if(m_aryTriggerTm[curre_wave] > current_tm)
		{
			return;
		}
		if(ShowTalk.Instance.Start(m_aryTalkTrigger[curre_wave],new ShowTalk.OnTalkFinish(OnTalkFinish)))
        {
            pauseBattle();
        }
		// The entry is cleared even if the talk failed to start, so it is not tried again.
		m_aryTalkTrigger[curre_wave] = 0;
	}	

	public bool checkBattleOverTalk()
	{
		if(m_aryTalkTrigger==null)
		{
			return false;
		}
		if(m_aryTalkTrigger.Length < 1)
		{
			return false;
		}
		int[] monster_cfg = Mgr.Prop.WorldMap.Config.m_MonsterCfg;
		// The final talk plays only if the talk array has at least as many entries as there are
		// monster waves in the config.
		if(m_aryTalkTrigger.Length < monster_cfg.Length)
		{
			return false;
		}
		int final_talk_item = m_aryTalkTrigger.Length-1;
		int final_talk = m_aryTalkTrigger[final_talk_item];
		// The entry is cleared before starting, so a second call finds no talk.
		m_aryTalkTrigger[final_talk_item] = 0;
		if(final_talk >0 && ShowTalk.Instance.Start(final_talk,new ShowTalk.OnTalkFinish(OnBattleOverTalkFnsh)))
		{
            return true;
		}
        // When a final talk is configured but fails to start, the battle-over handling still runs
        // here, and true is returned so the caller does not run it again.
        if (final_talk >0)
        {
            OnBattleOverTalkFnsh(0);
            return true;
        }
		return false;
	}

	public bool startBattleOverTalkDelay()
	{
        if (m_bFinaDTmStarted)
        {
            return false;
        }
		if(m_aryTriggerTm==null)
		{
			return false;
		}
		int item_count = m_aryTriggerTm.Length;
		if(item_count < 1)
		{
			return false;
		}
		// With a last delay of 3, Update waits 3 unscaled seconds before the battle-over check.
		int tm_delay = m_aryTriggerTm[item_count-1];
		if(tm_delay < 1)
		{
			return false;
		}
		m_fFinalTriggDelayTm = tm_delay;
        m_bFinaDTmStarted = true;
		return true;
	}

    void pauseBattle()
    {
        // The guard keeps a repeated pause from changing anything; BetterMain's own pause flag is
        // set to match.
        if (!m_bPauseBattleTm)
        {
            m_bPauseBattleTm = true;
            betterMain.m_bPasueBattleTm = true;
            betterMain.turnAllPlayersAI(false);
        }
    }
    void resumeBattle()
    {
        if (m_bPauseBattleTm)
        {
            m_bPauseBattleTm = false;
            // AI comes back on only after the boss spawn time has run out and no Lua storyline is
            // running; otherwise it stays off.
            if (betterMain.BossBornTotalTime <= 0f)
            {
                if (!CLuaFightStoryLine.GetInstance().UpdateRun)
                {
                    betterMain.turnAllPlayersAI(true);
                }
            }
            betterMain.m_bPasueBattleTm = false;
        }
    }
}

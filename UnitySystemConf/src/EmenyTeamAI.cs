/*
 * A battle unit for the enemy side. Start enables the new AI, runs base setup, then locates its
 * grid cell and the nearest enemy for the current wave. The enemy and teammate lists come from
 * baseBt, chosen by team: the current wave's enemy list (index curreWave - 1) or playerList.
 * DeadMe runs the first death sequence once, guarded by status 25. It then either finalizes with
 * real2Die right away or hands the check to the killer through addDeadBeChecked. real2Die is
 * guarded by isDead and m_bRealDead, so its drops, animation and kill effect run at most once.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnitySystemConf;
using Game;

public class EmenyTeamAI : BaseUnitAI
{
	public enum AI_Type : int
	{
		AI_default			= 0,
        AI_FindLessHp		= 1,
	};

	public AI_Type aitype;

	void Start()
	{
		m_NewAILogic = true;
		OnInitFloatingData();
		base.Start();
		GetGridSelf();
		FindNearestEmy(baseBt.curreWave);
	}
	
	/// <summary>
	/// emenyLis
	/// </summary>
	/// <returns></returns>
	public override List<BaseUnitAI> getEnemyList()
	{
        // Team 0 fights the current wave's enemies; wave 1 reads index 0. Every other team fights
        // playerList.
        if ((int)myTeam == 0)
        {
            return baseBt.emenyAllList[baseBt.curreWave - 1].emenyList;
        }

        return baseBt.playerList;
	}

	/// <summary>
	/// teammateLis
	/// </summary>
	/// <returns></returns>
	public override List<BaseUnitAI> getTeamateList()
	{
        // An EmenyTeam unit's teammates are the current wave's enemy list; any other team uses
        // playerList.
        if (myTeam == BaseUnitAIBase.TeamType.EmenyTeam)
        {
            return baseBt.emenyAllList[baseBt.curreWave - 1].emenyList;
        }

        return baseBt.playerList;
	}
	
	/// <summary>
    /// 真死亡
	/// </summary>
	public override void real2Die()
    {
        if (!isDead())
        {
            return;
        }

        if (m_bRealDead)
        {
            return;
        }

        // Items drop only for enemy-team units outside PVP, when drops are enabled, and before
        // base.real2Die runs.
        if (myTeam == UnitySystemConf.BaseUnitAIBase.TeamType.EmenyTeam && SystemGlobal.s_BattleType != BattleType.BaType_PVP && CGMCmd.s_EnableDropItem)
        {
            byte dropCnt = getDropitemCount();
            baseBt.perDropitem(this.gameObject, dropCnt, m_byDropIdxBegin);
        }

        base.real2Die();

        HeroProperty hp = this.GetComponent<HeroProperty>();
        // BodyRetain sets the stay time to -100; otherwise the body stays 3 seconds.
        if (hp != null && hp.BodyRetain)
        {
            m_fDeadBodyStayTm = -100f;
        }
        else
        {
            m_fDeadBodyStayTm = 3.0f;
        }
        
        if (baseRs.isFlight == false)
        {
            // The death animation plays only for units that do not fly and that have the clip.
            Animation myAnimation = getAnimation();
            if (null != myAnimation)
            {
                AnimationState animState = myAnimation[UNIT_DEAD_ANIMA];
                if (animState)
                {
                    myAnimation.Play(UNIT_DEAD_ANIMA);
                }
            }
        }

        m_bRealDead = true;

        if (!IsSummon)
        {
            if (CGMCmd.s_EnableKillEff)
            {
                StateLogic.Instance().m_StateController.CreatRageKillEffect(this.gameObject);
            }
        }
    }

    public string deadEffName = "Death_glow_sjh01";

    /// <summary>
    /// Returns true when the unit was finalized now. onBulletHited plays Hitme only when this
    /// returns false.
    /// </summary>
    public override bool DeadMe(float hit, GameObject killer = null)
    {
        if ((long)EctypeCondition.s_DeadMonsID == m_Pro.heroID)
        {
            EctypeCondition.s_DeadMonsID = 0;
        }

        // Status 25 is set further down, so a repeated call skips the whole sequence and just
        // returns m_bRealDead.
        if (unit_statues != 25)
        {
            base.DeadMe(hit, killer);
            
            UnityEngine.GameObject dieBody = Game.ResourceManager.Instance.TryGetResObj(deadEffName, null, null, true, true, ResMgr.Resource.UFResUseType.Prefab_PersistantArt) as UnityEngine.GameObject;
            if (dieBody != null)
            {
                UnityEngine.GameObject newDie = UnityEngine.Object.Instantiate(dieBody) as UnityEngine.GameObject;
                newDie.transform.parent = this.gameObject.transform;
                newDie.transform.localPosition = UnityEngine.Vector3.zero;
            } 

            if (baseBt.bossFight.targetBoss == this.gameObject)
            {
                baseBt.bossFight.ResetBeatingMode(true);
            }

            if (killer != null)
            {
                HeroProperty hp = killer.GetComponent<HeroProperty>();

                // Kills by the configured hero are counted. Reaching the goal forces a win when
                // OnEcCondReched agrees.
                if (hp != null && hp.heroID == EctypeCondition.s_KillerHeroID)
                {
                    ++EctypeCondition.s_KilledCount;
                    EctypeCondition.freshView(EctypeConditionType.HeroIDKillCount);

                    if (EctypeCondition.s_KilledCount >= EctypeCondition.s_GoalKilledCount)
                    {
                        if (EctypeCondition.OnEcCondReched(Mgr.Prop.WorldMap.Config.m_Condition, EctypeConditionType.HeroIDKillCount))
                        {
                            baseBt.ForceTerminate(SituationType.Req_Win);
                        }
                    }
                }
            }

            SetStates(25);
            int nBenchIdx = baseBt.getNextBenchHero(BaseUnitAIBase.TeamType.EmenyTeam);

            // A non-summon death brings in the next bench hero when the index is positive. In PVE
            // the index is converted before it is written to the key frame.
            if (!IsSummon && nBenchIdx > 0)
            {
                int nCfgPos = StaticMethod.getEnemyTeamCfgPos(nBenchIdx);
                Vector3 vBornPos = baseBt.calBenchBornPos(nCfgPos, myTeam);
                
                if (baseBt.sendBenchInBattle(myTeam, vBornPos, nBenchIdx))
                {
                    if (SystemGlobal.isPVE())
                    {
                        nBenchIdx = baseBt.getBenchHeroIdx(nBenchIdx, myTeam);
                    }
                    baseBt.addKeyFrame(1, (uint)nBenchIdx, (ushort)myTeam);
                }
            }

            baseRs.DeleteState();

            // A once-life unit is moved to y = -100 with no body stay time, and the else branch
            // below finalizes it.
            if (isOnceLife)
            {
                m_fDeadBodyStayTm = 0f;
                this.transform.position = new Vector3(this.transform.position.x, -100, this.transform.position.z);
            }

            // Summons skip the rage and onSomeoneDead bookkeeping and finalize at once.
            if (!IsSummon)
            {
                StateLogic.Instance().m_StateController.RageAddKill(this.gameObject);
                baseBt.onSomeoneDead(this.gameObject, true);
            }
            else
            {
                real2Die();
                return m_bRealDead;
            }

            // The killer decides whether death is final now. If not, the unit is registered with
            // the killer and Hitme(null) runs, and the method returns m_bRealDead.
            if (!isOnceLife && killer != null)
            {
                BaseUnitAI killerAI = killer.GetComponent<BaseUnitAI>();
                if (killerAI.canYourEnemyReal2Die())
                {
                    real2Die();
                    return true;
                }

                killerAI.addDeadBeChecked(this.GetComponent<BaseUnitAI>());
                Hitme(null);
            }
            else
            {
                real2Die();
                return true;
            }
        }

        return m_bRealDead;
    }
}

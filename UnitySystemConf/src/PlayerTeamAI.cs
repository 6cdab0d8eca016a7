/*
 * Drives a player-side battle unit, reading enemies from the current wave and teammates from the
 * battle's player list. On a real death it marks the unit dead and may start the bench-hero timer.
 * It then shortens surviving teammates' cooldowns outside PVP, sets how long the body stays, and
 * counts toward a team-death limit that fails the battle. Revive restores only the main hero.
 */
using System.Collections.Generic;
using UnitySystemConf;
using UnityEngine;

public class PlayerTeamAI : BaseUnitAI
{
	public enum AI_Type
	{
		AI_default,
		AI_FindLessHp
	};

	public AI_Type aitype = AI_Type.AI_default;

	override public List<BaseUnitAI> getEnemyList()
	{
		// Waves count from 1, so curreWave 1 reads index 0; a curreWave below 1 would index out of
		// range.
		return baseBt.emenyAllList[baseBt.curreWave-1].emenyList;
	}

	override public List<BaseUnitAI> getTeamateList()
	{
		return baseBt.playerList;
	}

	/// <summary>
	/// Counts living non-summon teammates; outside PVP, each one's first default action and first
	/// action of each non-empty action list get the table cooldown minus 1800 with at most three
	/// left, minus 1200 with four, and are left unchanged with five or more. Example: three left
	/// and table CD 5000 give 3200. Values are rebuilt from m_SkillCD, so repeated calls don't
	/// stack.
	/// </summary>
	void recalCD(GameObject killer)
	{
		List<BaseUnitAI> rangeList = getTeamateList();

		if (rangeList.Count > 0)
		{
			//重算cd
			int iPlayerCount = 0;
			foreach (var unit in rangeList)
			{
				// UnityEngine.Object's bool conversion skips destroyed units as well as nulls.
				if( unit )
				{
					BaseUnitAI baseUnit = unit;
					if( baseUnit != null && !baseUnit.isDead() && !baseUnit.IsSummon)
					{
						iPlayerCount++;
					}
				}
			}
			if (SystemGlobal.s_BattleType != BattleType.BaType_PVP)
			{
				int iReduceCdTime = 0;
				if (iPlayerCount <= 3)
				{
					iReduceCdTime = -1800;
				}
				else if (iPlayerCount <= 4)
				{
					iReduceCdTime = -1200;
				}

				if (iReduceCdTime < 0)
				{
					foreach (var unit in rangeList)
					{
						if (null == unit)
						{
							continue;
						}
						BaseUnitAI baseUnit = unit;
						if (baseUnit == null || baseUnit.isDead() || baseUnit.IsSummon)
						{
							continue;
						}
						BaseAttack atk = unit.GetComponent<BaseAttack>();
						UnitySystemConf.RoleAttackBase atkBase = atk.m_Actions_pt[0];
						CData_Skill_Element element = CData_Skill.GetInstance().GetValue_BySkillID(atkBase.skill_id);
						if( !element.GetError() )
						{//找不到不给技能cd
							atkBase.attack_cd =	element.m_SkillCD + iReduceCdTime;
						}
						for(int i=0; i < atk.m_ActionsList.Count; i++)
						{
							if (atk.m_ActionsList[i].m_Actions.Count > 0)
							{
								atkBase = atk.m_ActionsList[i].m_Actions[0];
								element = CData_Skill.GetInstance().GetValue_BySkillID(atkBase.skill_id);
								if( !element.GetError() )
								{//找不到不给技能cd
									atkBase.attack_cd = element.m_SkillCD + iReduceCdTime;
								}
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// 被打死了被调用的
	/// </summary>
	public override bool DeadMe(float hit, GameObject killer = null)
	{
		// The state check makes later calls on a dead unit return true without repeating the death
		// handling.
		if (unit_statues != statues.敌死亡)
		{
			m_bRealDead = true;
			base.DeadMe(hit, killer);
			SetStates(statues.敌死亡);
			if (!IsSummon && baseBt.getNextBenchHero(BaseUnitAI.TeamType.PlayerTeam) > 0)
			{
				UIBattleMain.Instance().catcheBench();
				if (!UIBattleMain.Instance().isBenchHeroSelecting())
				{
					baseBt.startBenchTm();
					UIBattleMain.Instance().RefreshMorePvpBackUpTitle(m_Pro.heroID);
				}
			}
			//重算cd
			recalCD(killer);

			baseRs.DeleteState();

			// The body stays 3 seconds by default, or -100 for the main hero in PVE when
			// hasMoreFriend() is true.
			m_fDeadBodyStayTm = 3.0f; 
			enableRunEff(false);
			HeroProperty heroProperty = GetComponent<HeroProperty>();
			if (heroProperty.heroID == Data_HeroProperty.MainHeroID
			    && SystemGlobal.s_BattleType == BattleType.BaType_PVE
			    && hasMoreFriend())
			{
				m_fDeadBodyStayTm = -100.0f;
			}

			if (!IsSummon)
			{
				baseBt.onSomeoneDead(gameObject, false);
				StateLogic.Instance().m_StateController.RageAddKill(gameObject);
				//统计团灭的情况
				EctypeCondition.s_TeamDeadCount += 1;
				EctypeCondition.freshView(EctypeConditionType.TeamDeadMaxCount);
				// Only non-summon deaths count; reaching s_TeamDeadMaxCount force-ends the battle
				// as a failure.
				if (EctypeCondition.s_TeamDeadCount >= EctypeCondition.s_TeamDeadMaxCount)
				{
					baseBt.ForceTerminate(SituationType.Req_Failure);
					return true;
				}
			}
		}

		return true;
	}

	/// <summary>
	/// Only the main hero, and only from 敌死亡, comes back idle with 20% of maxHp (maxHp 1000 gives
	/// 200).
	/// </summary>
	public void Revive()
	{
		HeroProperty heroProperty = GetComponent<HeroProperty>();
		if (heroProperty.heroID == Data_HeroProperty.MainHeroID
		    && unit_statues == statues.敌死亡)
		{
			unit_statues = statues.空闲;
			heroProperty.curHP = heroProperty.maxHp * 0.2f;
			UIBattleMain.Instance().LifeChange(heroProperty);

			Animation ant = getAnimation();
			if (ant != null)
			{
				ant.CrossFade("fight_idle", base.animi_xi);
			}

			UIBattleMain.Instance().resetHeroButtons();
		}
	}

	//Init the parameters
	void Start()
	{
		// The flag and m_Pro are assigned before base.Start runs.
		m_NewAILogic = true;
		m_Pro = GetComponent<HeroProperty>();
		base.Start();
		GetGridSelf();
		FindNearestEmy(baseBt.curreWave);
		// A 90-degree yaw turns the unit's forward axis toward world +X.
		this.RotTform.rotation = Quaternion.Euler(new Vector3(0,90,0));

	}
}

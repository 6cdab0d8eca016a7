/*
 * Keeps per-tick attack timers for a unit's attack groups. m_ActionsList holds the regular groups
 * addressed by index, CurActSkillAction holds the active skill, and m_GunActionsList holds the gun
 * skills; each group is a UnitSkillBase whose current action, picked by currentSk, is a
 * RoleAttackBase. The Init methods load each *_temp countdown from its configured value scaled by
 * att_cd_xi/1000, and the group timer is shortened further by HeroProperty attack speed. The
 * Update methods then lower these countdowns on each call. Start initializes every regular group,
 * so groups added later must be initialized before they are ticked.
 */
using UnityEngine;
using System.Collections.Generic;

namespace UnitySystemConf
{
	// 单位攻击基础类，提供所有单位共用的方法
	[System.Serializable]
	public class BaseAttackBase : MonoBehaviour
	{
		/// <summary>
		/// Shot point on the unit; the values run from 0 to 4 in declaration order.
		/// </summary>
		public enum POINT//射击点类型
		{
			UT_HAED = 0,        //头
			UT_BODY,	        //身体
			UT_LEFT_H,          //左手
			UT_RIGHT_H,         //右手
			UT_FOOT,			//脚
		};
		public int currentBeha = 0;
		/// <summary>
		/// Count of regular groups, cached in Start; it does not follow later changes to
		/// m_ActionsList.
		/// </summary>
		public int allBeha = 0;
		
		/// <summary>
		/// Skill driven by the _sk methods. It has no default, so it must be set before any of them
		/// is called.
		/// </summary>
		public UnitSkillBase CurActSkillAction
		{
			get;set;
		}
		public GameObject attack_type;        //攻击类型
		public byte m_byPvpGunIndx;	
		public float all_time_xi = 1f;
		public List < UnitSkillBase > m_ActionsList = new List < UnitSkillBase > ();
		public List < RoleAttackBase > m_Actions = new List < RoleAttackBase > ();
		public List < RoleAttackBase > m_Actions_pt = new List < RoleAttackBase > ();
		public List < RoleAttackBase > m_Actions_triger = new List < RoleAttackBase > ();
		public UnitSkillBase kill_action = new UnitSkillBase();
		[HideInInspector]
		public List < UnitSkillBase > m_GunActionsList = new List < UnitSkillBase > ();

		/// <summary>
		/// Scale in thousandths applied to every configured time: with 50, a value of 2000 becomes
		/// 2000*50/1000 = 100 ticks. The product is taken in int before dividing, so small values
		/// truncate (15 gives 0) and very large ones can overflow.
		/// </summary>
		public int att_cd_xi = 50;

		/// <summary>
		/// Each instance starts with one default entry in m_Actions_pt.
		/// </summary>
		public BaseAttackBase()
		{
			m_Actions_pt.Add (new RoleAttackBase ());
		}

		public void Start()
		{
			allBeha = m_ActionsList.Count;
			
			for (int i = 0; i < allBeha; i++) {
				InitAttCd (i);
			}
		}

		/// <summary>
		/// Remaining group countdown, as already speed-scaled by the Init methods.
		/// </summary>
		public int GetAttackCd(int currt)
		{
			return this.m_ActionsList [currt].grouptime_temp;
		}

		/// <summary>
		/// The _sk variants read CurActSkillAction and ignore currt.
		/// </summary>
		public int GetAttackCd_sk(int currt)
		{
			return this.CurActSkillAction.grouptime_temp;
		}

		/// <summary>
		/// Full scaled group time without the attack-speed factor, so with grouptime 2000 it
		/// returns 100 even when the hero's counter was started at 80.
		/// </summary>
		public int GetAttCdXi(int currt)
		{
			return this.m_ActionsList[currt].grouptime * att_cd_xi / 1000;
		}

		public int GetAttCdXi_sk(int currt)
		{
			return this.CurActSkillAction.grouptime * att_cd_xi / 1000;
		}

		/// <summary>
		/// Remaining cast countdown of the group's current action, selected through currentSk.
		/// </summary>
		public int GetSingTime(int currt)
		{
			return this.m_ActionsList[currt].m_Actions[this.m_ActionsList[currt].currentSk].sing_time_temp;
		}

		public int GetSingTime_sk(int currt)
		{
			return this.CurActSkillAction.m_Actions[this.CurActSkillAction.currentSk].sing_time_temp;
		}

		public int GetSingTimeXi(int currt)
		{
			return this.m_ActionsList[currt].m_Actions[this.m_ActionsList[currt].currentSk].sing_time * att_cd_xi / 1000;
		}
		
		public int GetSingTimeXi_sk(int currt)
		{
			return this.CurActSkillAction.m_Actions[this.CurActSkillAction.currentSk].sing_time * att_cd_xi / 1000;
		}
		
		public void BK_UpdateAtCd()
		{
		}
		
		/// <summary>
		/// Clears only the current action's total channel counter; the other countdowns keep their
		/// values.
		/// </summary>
		public void ResetAtCd(int currt)
		{
			m_ActionsList[currt].m_Actions [m_ActionsList[currt].currentSk].totalChanTime_temp = 0;
		}
		
		/// <summary>
		/// One tick for a regular group: the group, cast and attack-cooldown counters each drop by
		/// one. Once casting is over the channel counters start falling; this variant keeps ticking
		/// totalChanTime_temp while it is zero or above, so it can reach -1.
		/// </summary>
		public void UpdateAtCd_Att(int currt)
		{
			m_ActionsList[currt].grouptime_temp--;
			m_ActionsList[currt].m_Actions[m_ActionsList[currt].currentSk].
				sing_time_temp = 
					m_ActionsList[currt].m_Actions[m_ActionsList[currt].currentSk].
						sing_time_temp - 1;
			m_ActionsList[currt].m_Actions[m_ActionsList[currt].currentSk].
				attack_cd_temp = 
					m_ActionsList[currt].m_Actions[m_ActionsList[currt].currentSk].
						attack_cd_temp - 1;
			
			if (m_ActionsList[currt].m_Actions[m_ActionsList[currt].currentSk].sing_time_temp <= 0) {
				if (m_ActionsList[currt].m_Actions[m_ActionsList[currt].currentSk].
				    totalChanTime_temp >= 0) {
					m_ActionsList[currt].m_Actions[m_ActionsList[currt].currentSk].
						totalChanTime_temp = 
							m_ActionsList[currt].m_Actions[m_ActionsList[currt].currentSk].
								totalChanTime_temp - 1;
					
					if (m_ActionsList[currt].m_Actions[m_ActionsList[currt].
					                                   currentSk].chanTime_temp > 0) {
						m_ActionsList[currt].m_Actions[m_ActionsList[currt].currentSk].
							chanTime_temp = 
								m_ActionsList[currt].m_Actions[m_ActionsList[currt].
								                               currentSk].chanTime_temp - 1;
					}
				}
				
				// This drop is unconditional, so whenever the inner branch also fired,
				// chanTime_temp falls by two in one tick: 3 becomes 1 when totalChanTime_temp was
				// positive. It keeps going below zero after that.
				m_ActionsList[currt].m_Actions[m_ActionsList[currt].currentSk].
					chanTime_temp = 
						m_ActionsList[currt].m_Actions[m_ActionsList[currt].currentSk].
							chanTime_temp - 1;
			}
		}
		
		/// <summary>
		/// Same tick for CurActSkillAction, except that the group counter pauses while bm.isLocked
		/// is set, and total channel time only falls while it is above zero.
		/// </summary>
		public void UpdateAtCd_Att_sk(int currt, 
		                              BetterMainBase bm)
		{
			if (!bm.isLocked) {
				CurActSkillAction.grouptime_temp--;
			}
			CurActSkillAction.m_Actions[CurActSkillAction.
			                         currentSk].sing_time_temp = 
				CurActSkillAction.m_Actions[CurActSkillAction.
				                          currentSk].sing_time_temp - 1;
			CurActSkillAction.m_Actions[CurActSkillAction.
			                         currentSk].attack_cd_temp = 
				CurActSkillAction.m_Actions[CurActSkillAction.
				                          currentSk].attack_cd_temp - 1;
			
			if (CurActSkillAction.m_Actions[CurActSkillAction.currentSk].sing_time_temp <= 0) {
				if (CurActSkillAction.m_Actions[CurActSkillAction.currentSk].
				    totalChanTime_temp > 0) {
					CurActSkillAction.m_Actions[CurActSkillAction.currentSk].
						totalChanTime_temp = 
							CurActSkillAction.m_Actions[CurActSkillAction.currentSk].
								totalChanTime_temp - 1;
					
					if (CurActSkillAction.m_Actions[CurActSkillAction.
					                             currentSk].chanTime_temp > 0) {
						CurActSkillAction.m_Actions[CurActSkillAction.
						                          currentSk].chanTime_temp = 
							CurActSkillAction.m_Actions[CurActSkillAction.
							                          currentSk].chanTime_temp - 1;
					}
				}
				
				CurActSkillAction.m_Actions[CurActSkillAction.currentSk].
					chanTime_temp = 
						CurActSkillAction.m_Actions[CurActSkillAction.currentSk].
							chanTime_temp - 1;
			}
		}
		/// <summary>
		/// Same tick as the skill variant, applied to the gun group at currt.
		/// </summary>
		public void UpdateAtCd_Att_gunsk(int currt, 
		                                 BetterMainBase bm)
		{
			UnitSkillBase unitSkillBase = m_GunActionsList[currt];
			if (!bm.isLocked) {
				unitSkillBase.grouptime_temp--;
			}
			unitSkillBase.m_Actions[unitSkillBase.currentSk].sing_time_temp = unitSkillBase.m_Actions[unitSkillBase.currentSk].sing_time_temp - 1;
			unitSkillBase.m_Actions[unitSkillBase.currentSk].attack_cd_temp = unitSkillBase.m_Actions[unitSkillBase.currentSk].attack_cd_temp - 1;
			
			if (unitSkillBase.m_Actions[unitSkillBase.currentSk].sing_time_temp <= 0) {
				if (unitSkillBase.m_Actions[unitSkillBase.currentSk].totalChanTime_temp > 0) {
					unitSkillBase.m_Actions[unitSkillBase.currentSk].totalChanTime_temp = unitSkillBase.m_Actions[unitSkillBase.currentSk].totalChanTime_temp - 1;
					
					if (unitSkillBase.m_Actions[unitSkillBase.currentSk].chanTime_temp > 0) {
						unitSkillBase.m_Actions[unitSkillBase.currentSk].chanTime_temp = unitSkillBase.m_Actions[unitSkillBase.currentSk].chanTime_temp - 1;
					}
				}
				unitSkillBase.m_Actions[unitSkillBase.currentSk].chanTime_temp = unitSkillBase.m_Actions[unitSkillBase.currentSk].chanTime_temp - 1;
			}
		}
		
		public void BK_InitAttCd()
		{
		}
		
		/// <summary>
		/// Restarts one regular group from its configured times at its first action and clears
		/// isDaduan on all its actions. An m_AttSpeed above 100 becomes a factor in thousandths:
		/// 800 gives 0.8, so a scaled group time of 100 becomes 80. At 100 or below, or with no
		/// HeroProperty, the factor stays 1. Only the group timer is speed-scaled, the float
		/// product is truncated by the cast, and the channel counters are not reset here.
		/// </summary>
		public void InitAttCd(int currt)
		{
			HeroProperty hero_pro = gameObject.GetComponent<HeroProperty>();
			float speedFactor = 1f;
			
			if ((hero_pro) && (hero_pro.m_AttSpeed > 100f)) {
				speedFactor = hero_pro.m_AttSpeed / 1000f;
			}
			
			m_ActionsList[currt].grouptime_temp = m_ActionsList[currt].grouptime * this.att_cd_xi / 1000;
			float scaledGroupTime = speedFactor * m_ActionsList[currt].grouptime_temp;
			m_ActionsList[currt].grouptime_temp = (int)scaledGroupTime;
			m_ActionsList[currt].currentSk = 0;
			
			foreach (RoleAttackBase actions in m_ActionsList[currt].m_Actions) {
				actions.sing_time_temp = actions.sing_time * this.att_cd_xi / 1000;
				actions.attack_cd_temp = actions.attack_cd * this.att_cd_xi / 1000;
				actions.isDaduan = false;
			}
		}
		
		/// <summary>
		/// Same reset as InitAttCd, applied to every regular group at once.
		/// </summary>
		public void AllInitAttCd()
		{
			HeroProperty hero_pro = gameObject.GetComponent<HeroProperty>();
			float speedFactor = 1f;
			
			if ((hero_pro) && (hero_pro.m_AttSpeed > 100f)) {
				speedFactor = hero_pro.m_AttSpeed / 1000f;
			}
			
			foreach (UnitSkillBase beha in m_ActionsList) {
				beha.grouptime_temp = beha.grouptime * this.att_cd_xi / 1000;
				float scaledGroupTime = beha.grouptime_temp * speedFactor;
				beha.grouptime_temp = (int)scaledGroupTime;
				beha.currentSk = 0;
				
				foreach (RoleAttackBase actions in beha.m_Actions) {
					actions.sing_time_temp = actions.sing_time * this.att_cd_xi / 1000;
					actions.attack_cd_temp = actions.attack_cd * this.att_cd_xi / 1000;
					actions.isDaduan = false;
				}
			}
		}
		
		/// <summary>
		/// Resets CurActSkillAction like InitAttCd but leaves isDaduan unchanged.
		/// </summary>
		public void InitAttCd_sk()
		{
			HeroProperty hero_pro = gameObject.GetComponent<HeroProperty>();
			float speedFactor = 1f;
			
			if ((hero_pro) && (hero_pro.m_AttSpeed > 100f)) {
				speedFactor = hero_pro.m_AttSpeed / 1000f;
			}
			
			CurActSkillAction.grouptime_temp = CurActSkillAction.grouptime * this.att_cd_xi / 1000;
			float scaledGroupTime = speedFactor * CurActSkillAction.grouptime_temp;
			CurActSkillAction.grouptime_temp = (int)scaledGroupTime;
			CurActSkillAction.currentSk = 0;
			
			foreach (RoleAttackBase actions in CurActSkillAction.m_Actions) {
				actions.sing_time_temp = actions.sing_time * this.att_cd_xi / 1000;
				actions.attack_cd_temp = actions.attack_cd * this.att_cd_xi / 1000;
			}
			
			// Looks up the object tagged GameController on every call and reloads its skill timer
			// with the same att_cd_xi scaling; that object and its BetterMainBase must exist.
			BetterMainBase bm = GameObject.FindGameObjectWithTag("GameController").GetComponent<BetterMainBase>();
			bm.skilltime_temp = bm.skilltime * this.att_cd_xi / 1000;
		}
		
		/// <summary>
		/// Gun version of InitAttCd_sk for the group at currt; it also reloads the shared skill
		/// timer.
		/// </summary>
		public void InitAttCd_gunsk(int currt)
		{
			HeroProperty hero_pro = gameObject.GetComponent<HeroProperty>();
			
			float speedFactor = 1f;
			
			if ((hero_pro) && (hero_pro.m_AttSpeed > 100f)) {
				speedFactor = hero_pro.m_AttSpeed / 1000f;
			}
			UnitSkillBase unitSkillBase = m_GunActionsList[currt];
			unitSkillBase.grouptime_temp = unitSkillBase.grouptime * this.att_cd_xi / 1000;
			float scaledGroupTime = speedFactor * unitSkillBase.grouptime_temp;
			unitSkillBase.grouptime_temp = (int)scaledGroupTime;
			unitSkillBase.currentSk = 0;
			
			foreach (RoleAttackBase actions in unitSkillBase.m_Actions) {
				actions.sing_time_temp = actions.sing_time * this.att_cd_xi / 1000;
				actions.attack_cd_temp = actions.attack_cd * this.att_cd_xi / 1000;
			}
			
			BetterMainBase bm = GameObject.FindGameObjectWithTag("GameController").GetComponent<BetterMainBase>();
			bm.skilltime_temp = bm.skilltime * this.att_cd_xi / 1000;
		}
	};
}

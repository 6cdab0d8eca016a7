/*
 * Counts down an attack cooldown for a unit's list of RoleAttackBase actions and restarts it
 * whenever it runs out.
 */
using UnityEngine;
using System.Collections.Generic;

namespace UnitySystemConf
{
	[System.Serializable]
	public class UnitSkillBase{

		public int currentSk;
		public int allSk;
		public float all_time_xi = 1;
		public int grouptime = 10000;
	    public int grouptime_temp=-10000;
		private int att_cd_xi=75;
		public int skilltime_uk;
		public Vector3 pos1;
		public Vector3 pos2;

		public List<RoleAttackBase>m_Actions = new List<RoleAttackBase>();         //动作

		
		void Start(){
			allSk = m_Actions.Count;
			InitAttCd ();
		}
		
		public void InitAttCd()
		{
			// This uses integer math: the defaults give 10000 × 75 / 1000 = 750 calls to
			// UpdateAtCd before the count resets.
			grouptime_temp = grouptime*att_cd_xi/1000;
		}
		
		public void UpdateAtCd()
		{
			grouptime_temp -= 1;
			if (grouptime_temp <= 0) {
				InitAttCd ();

			}
		}
	}
}

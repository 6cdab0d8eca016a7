/*
 * Turns an attacker's and a target's stats into one whole-number amount, using a formula picked by
 * id. A caller fills a CAccountArg with both HeroProperty objects, the id and coefficients, then
 * calls GetAccountFun on the shared object from Instance(), which hands the argument to one
 * PhyMin_ method. Those methods combine stats through the helpers Sub, SubAtt, Min and MycritAdd,
 * and a few check RoleStates state lists or a saved target to choose a larger result. Each result
 * is rounded with Mathf.RoundToInt.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AccountBase
{
	/// <summary>
	/// Input for one calculation: m_player supplies attack and bonus stats, m_enemy mostly supplies
	/// defense, reductions and HP, and m_id selects the formula in GetAccountFun.
	/// </summary>
	public class CAccountArg
	{
		private enum beMyList
		{
			beMy = 1,
			beOppo
		}

		public HeroProperty m_player;

		public HeroProperty m_enemy;

		public int m_id;

		/// <summary>
		/// Coefficients whose role depends on the formula: most scale attack by m_v1 and divide the
		/// result by m_v2, but PhyMin_42 multiplies attack by m_v2 and the whole sum by m_v1. m_v3
		/// weights whichever extra term a formula adds.
		/// </summary>
		public float m_v1;
		public float m_v2;
		public float m_v3;
		/// <summary>
		/// Most formulas add m_baseNum plus m_lvup times m_level as a flat term, for example 100 +
		/// 10 × 5 = 150.
		/// </summary>
		public float m_baseNum;
		public float m_lvup;
		public float m_level;
		public float m_effHurt;
		/// <summary>
		/// Scaled by m_v3 and added to the flat term only in formulas 4 and 25.
		/// </summary>
		public float m_saveHurt;

		/// <summary>
		/// Multiplies the crit bonus: 0 keeps the crit factor at 1, while 1 makes it 1 plus
		/// MycritAdd, or 1 plus a fixed 0.5 in formulas 62, 64 and 66.
		/// </summary>
		public int	m_beCrit;

		/// <summary>
		/// Counts living units whose PoseType equals pose on one side of the battle, chosen
		/// relative to m_player's isplayer flag. beMy 1 picks the list m_player sits in (playerList
		/// for a player, the current wave's enemy list otherwise) and beMy 2 picks the other one.
		/// Any other beMy value falls to the enemy list whatever the flag is.
		/// </summary>
		public int GetCurPoseNum(int pose, int beMy)
		{
			List<HeroProperty> heroPropertyList = new List<HeroProperty>();
			bool isPlayerBool = m_player.GetComponent<RoleStates>().isplayer;
			// With no state controller there are no unit lists to read, so the count is 0.
			if (StateLogic.Instance().m_StateController == null)
			{
				return 0;
			}
			BetterMain component = StateLogic.Instance().m_StateController.GetComponent<BetterMain>();
			if ((isPlayerBool && beMy == 1) || (!isPlayerBool && beMy == 2))
			{
				foreach (BaseUnitAI player in component.playerList)
				{
					HeroProperty heroProperty = player.GetComponent<HeroProperty>();
					heroPropertyList.Add(heroProperty);
				}
			}
			else
			{
				// curreWave is used as 1-based here: wave 1 reads element 0 of emenyAllList.
				List<BaseUnitAI> emenyList = component.emenyAllList[component.curreWave - 1].emenyList;
				foreach (BaseUnitAI baseUnitAi in emenyList)
				{
					HeroProperty heroProperty = baseUnitAi.GetComponent<HeroProperty>();
					heroPropertyList.Add(heroProperty);
				}
			}
			int num = 0;
			foreach (HeroProperty item in heroPropertyList)
			{
				// Units at 0 HP or below are left out, so dead units of the right pose do not
				// count.
				if (item.PoseType == pose && item.curHP > 0f)
				{
					num++;
				}
			}
			return num;
		}
	}

	/// <summary>
	/// Shared instance, created on the first Instance() call and reused by every later one.
	/// </summary>
	private static AccountBase _Script;

	public AccountBase()
	{
	}

	public static AccountBase Instance()
	{
		if (_Script == null)
		{
			_Script = new AccountBase();
		}
		return _Script;
	}

	/// <summary>
	/// Returns 1 as soon as any state on the target has m_OperEnum 9 with m_Value0 equal to
	/// effKind, otherwise 0; the result is a flag, not a count.
	/// </summary>
	public int HaveTargetState(HeroProperty enemy, int effKind)
	{
		RoleStates component = enemy.GetComponent<RoleStates>();
		List<StateBase> stateList = component.stateList;
		int num = 0;
		for (int i = 0; i < stateList.Count; i++)
		{
			if (stateList[i].m_effectInfo.m_OperEnum == 9 && stateList[i].m_effectInfo.m_Value0 == effKind)
			{
				num = 1;
				break;
			}
		}
		return num;
	}

	/// <summary>
	/// Returns curEffLayer of the first state whose effectID matches, or 0 when none does, so a
	/// matching state at layer 0 reads the same as no state. PhyMin_7 uses it on the attacker to
	/// scale damage by layer count.
	/// </summary>
	public int HaveTargetStateGetLayer(HeroProperty enemy, int effID)
	{
		RoleStates component = enemy.GetComponent<RoleStates>();
		List<StateBase> stateList = component.stateList;
		int result = 0;
		for (int i = 0; i < stateList.Count; i++)
		{
			if (stateList[i].effectID == effID)
			{
				result = stateList[i].curEffLayer;
				break;
			}
		}
		return result;
	}

	/// <summary>
	/// Returns 1 if any state's m_EffType equals effType, else 0; PhyMin_29 and PhyMin_66 test type
	/// 5 with it to double their result.
	/// </summary>
	public int HaveTargetStateByType(HeroProperty enemy, int effType)
	{
		RoleStates component = enemy.GetComponent<RoleStates>();
		List<StateBase> stateList = component.stateList;
		int num = 0;
		for (int i = 0; i < stateList.Count; i++)
		{
			if (stateList[i].m_effectInfo.m_EffType == effType)
			{
				num = 1;
				break;
			}
		}
		return num;
	}

	/// <summary>
	/// Returns the HeroProperty of the unit's m_savedTarget, or null when there is none; PhyMin_66
	/// checks for null before testing its states.
	/// </summary>
	public HeroProperty GetSaveTarget(HeroProperty enemy)
	{
		HeroProperty result = null;
		BaseUnitAI component = enemy.GetComponent<BaseUnitAI>();
		if (component.m_savedTarget != null)
		{
			result = component.m_savedTarget.GetComponent<HeroProperty>();
		}
		return result;
	}

	/// <summary>
	/// Difference clamped at zero: Sub(5, 3) is 2, while Sub(3, 5) and Sub(3, 3) are 0. The
	/// formulas use it so a reduction larger than the bonus gives a multiplier of 0 rather than a
	/// negative one.
	/// </summary>
	public float Sub(float fA, float fB)
	{
		if (fA >= fB)
		{
			return fA - fB;
		}
		return 0f;
	}

	/// <summary>
	/// Difference with a floor of the attacker's heroLevel instead of 0, used whenever fA does not
	/// exceed fB: attack 100 against an effective defense of 150 at level 30 gives 30, so the
	/// attack part stays at heroLevel instead of going to zero or negative.
	/// </summary>
	public float SubAtt(HeroProperty player, float fA, float fB)
	{
		float result = player.heroLevel;
        //基础攻击力 = 攻击方攻击力 - 防守方防御力
        if (fA > fB)
		{
			result = fA - fB;
		}
		return result;
	}

	/// <summary>
	/// Adds a random offset within plus or minus 1% of fA plus 5: for fA 1000 the spread is 15 and
	/// the result lies between 985 and 1015.
	/// </summary>
	public float Real(float fA)
	{
		float spread = fA * 0.01f + 5f;
		float negSpread = 0f - spread;
		float offset = UnityEngine.Random.Range(negSpread, spread);
		return offset + fA;
	}

	/// <summary>
	/// Smaller of two values, returning fB on a tie; formulas use it to cap HP terms.
	/// </summary>
	public float Min(float fA, float fB)
	{
		if (fA < fB)
		{
			return fA;
		}
		return fB;
	}

	/// <summary>
	/// Crit multiplier bonus: 0.5, plus 1.0 for each 1000 points by which the attacker's
	/// m_CritMultAdd exceeds the target's m_CritMultSub. Attacker 200 against target 100 gives 0.6;
	/// attacker 0 against target 800 gives -0.3, which is raised to 0.
	/// </summary>
	public float MycritAdd(HeroProperty player, HeroProperty enemy)
	{
		float critAdd = player.m_CritMultAdd;
		float critSub = enemy.m_CritMultSub;
		float result = 0.5f + (critAdd - critSub) / 1000f;
		if (result < 0f)
		{
			return 0f;
		}
		return result;
	}

	/// <summary>
	/// Horizontal gap only: the y and z positions are ignored.
	/// </summary>
	public float Distance(HeroProperty player, HeroProperty enemy)
	{
		float x  = player.gameObject.transform.position.x;
		float x2 = enemy.gameObject.transform.position.x;
		return Mathf.Abs(x - x2);
	}

	/// <summary>
	/// Light-element damage with attack scaled by m_v1 and no flat term. Effective defense is the
	/// target's maxLightDef minus the attacker's m_LightThrough; the attack part from SubAtt is
	/// multiplied by Sub(1 + attacker m_LightHurtAdd/1000, target m_LightHurtSub/1000) and the crit
	/// factor, gains m_RealDamage, is divided by m_v2 and is cut by the target's TotalHurtSub.
	/// </summary>
	public int PhyMin_1(CAccountArg arg)
	{
		//基础攻击力
		float attc_fAttack = arg.m_player.maxAtt;
        //真实伤害
        float attc_fRealDmg = arg.m_player.m_RealDamage;
        //光抗穿透
        float attc_fLightThroughPercent = arg.m_player.m_LightThrough;
        //光抗穿透百分比
        float attc_fLightThroughNum = arg.m_player.m_LightHurtAdd * 0.001f;
		//光系防御力
		float attc_fDefense = arg.m_enemy.maxLightDef;
        //光系防御百分比
        float attc_fDefPercent = arg.m_enemy.m_LightHurtSub * 0.001f;
		// Example: attack 1000, defense 300, through 100 gives SubAtt 800; m_v1 1.2 gives 960;
		// m_LightHurtAdd 200 and m_LightHurtSub 100 give Sub(1.2, 0.1) = 1.1, so 1056; crit 200
		// against 100 with m_beCrit 1 gives × 1.6, so 1689.6; real damage 10 gives 1699.6; m_v2 1
		// and TotalHurtSub 0.2 give 1359.68, rounded to 1360.
		float emptyHp = (SubAtt(arg.m_player, attc_fAttack, attc_fDefense - attc_fLightThroughPercent) * arg.m_v1 * Sub(1f + attc_fLightThroughNum, attc_fDefPercent) * (1f + MycritAdd(arg.m_player, arg.m_enemy) * arg.m_beCrit) + attc_fRealDmg) / arg.m_v2 * (1f - arg.m_enemy.TotalHurtSub);
		return Mathf.RoundToInt(emptyHp);
	}

	/// <summary>
	/// Same as formula 1, but the flat term m_baseNum + m_lvup × m_level is added to the scaled
	/// attack before the element and crit factors multiply it.
	/// </summary>
	public int PhyMin_2(CAccountArg arg)
	{
		float attc_fAttack = arg.m_player.maxAtt;
        float attc_fRealDmg = arg.m_player.m_RealDamage;
        float attc_fLightThroughPercent = arg.m_player.m_LightThrough;
        float attc_fLightThroughNum = arg.m_player.m_LightHurtAdd * 0.001f;
		float attc_fDefense = arg.m_enemy.maxLightDef;
        float attc_fDefPercent = arg.m_enemy.m_LightHurtSub * 0.001f;
		float emptyHp = ((SubAtt(arg.m_player, attc_fAttack, attc_fDefense - attc_fLightThroughPercent) * arg.m_v1 + arg.m_baseNum + arg.m_lvup * arg.m_level) * Sub(1f + attc_fLightThroughNum, attc_fDefPercent) * (1f + MycritAdd(arg.m_player, arg.m_enemy) * arg.m_beCrit) + attc_fRealDmg) / arg.m_v2 * (1f - arg.m_enemy.TotalHurtSub);
		return Mathf.RoundToInt(emptyHp);
	}

	/// <summary>
	/// Formula 2 plus the attacker's own maxHp times m_v3 inside the flat part.
	/// </summary>
	public int PhyMin_3(CAccountArg arg)
	{
		float attc_fHPMax = arg.m_player.maxHp;
        float attc_fAttack = arg.m_player.maxAtt;
        float attc_fRealDmg = arg.m_player.m_RealDamage;
        float attc_fLightThroughPercent = arg.m_player.m_LightThrough;
        float attc_fLightThroughNum = arg.m_player.m_LightHurtAdd * 0.001f;
		float attc_fDefense = arg.m_enemy.maxLightDef;
        float attc_fDefPercent = arg.m_enemy.m_LightHurtSub * 0.001f;
		float emptyHp = ((SubAtt(arg.m_player, attc_fAttack, attc_fDefense - attc_fLightThroughPercent) * arg.m_v1 + arg.m_baseNum + arg.m_lvup * arg.m_level + attc_fHPMax * arg.m_v3) * Sub(1f + attc_fLightThroughNum, attc_fDefPercent) * (1f + MycritAdd(arg.m_player, arg.m_enemy) * arg.m_beCrit) + attc_fRealDmg) / arg.m_v2 * (1f - arg.m_enemy.TotalHurtSub);
		return Mathf.RoundToInt(emptyHp);
	}

	/// <summary>
	/// Formula 2 plus m_saveHurt times m_v3 inside the flat part.
	/// </summary>
	public int PhyMin_4(CAccountArg arg)
	{
		float attc_fAttack = arg.m_player.maxAtt;
        float attc_fRealDmg = arg.m_player.m_RealDamage;
        float attc_fLightThroughPercent = arg.m_player.m_LightThrough;
        float attc_fLightThroughNum = arg.m_player.m_LightHurtAdd * 0.001f;
		float attc_fDefense = arg.m_enemy.maxLightDef;
        float attc_fDefPercent = arg.m_enemy.m_LightHurtSub * 0.001f;
		float emptyHp = ((SubAtt(arg.m_player, attc_fAttack, attc_fDefense - attc_fLightThroughPercent) * arg.m_v1 + arg.m_baseNum + arg.m_lvup * arg.m_level + arg.m_saveHurt * arg.m_v3) * Sub(1f + attc_fLightThroughNum, attc_fDefPercent) * (1f + MycritAdd(arg.m_player, arg.m_enemy) * arg.m_beCrit) + attc_fRealDmg) / arg.m_v2 * (1f - arg.m_enemy.TotalHurtSub);
		return Mathf.RoundToInt(emptyHp);
	}

	/// <summary>
	/// Skips defense entirely: the attacker's own maxLightDef times m_v3 is added to attack times
	/// m_v1, so the target's defense and m_LightThrough play no part.
	/// </summary>
	public int PhyMin_5(CAccountArg arg)
	{
		float attc_fAttack = arg.m_player.maxAtt;
        float attc_fDefense = arg.m_player.maxLightDef;
        float attc_fRealDmg = arg.m_player.m_RealDamage;

        float attc_fLightThroughNum = arg.m_player.m_LightHurtAdd * 0.001f;
        float attc_fDefPercent = arg.m_enemy.m_LightHurtSub * 0.001f;
		float emptyHp = ((attc_fAttack * arg.m_v1 + attc_fDefense * arg.m_v3 + arg.m_baseNum + arg.m_lvup * arg.m_level) * Sub(1f + attc_fLightThroughNum, attc_fDefPercent) * (1f + MycritAdd(arg.m_player, arg.m_enemy) * arg.m_beCrit) + attc_fRealDmg) / arg.m_v2 * (1f - arg.m_enemy.TotalHurtSub);
		return Mathf.RoundToInt(emptyHp);
	}

	/// <summary>
	/// Like formula 5 without the defense term: raw attack times m_v1 plus the flat term, with no
	/// defense subtraction.
	/// </summary>
	public int PhyMin_6(CAccountArg arg)
	{
        float attc_fAttack = arg.m_player.maxAtt;
        float attc_fRealDmg = arg.m_player.m_RealDamage;
        float attc_fLightThroughNum = arg.m_player.m_LightHurtAdd * 0.001f;
        float attc_fDefPercent = arg.m_enemy.m_LightHurtSub * 0.001f;
		float emptyHp = ((attc_fAttack * arg.m_v1 + arg.m_baseNum + arg.m_lvup * arg.m_level) * Sub(1f + attc_fLightThroughNum, attc_fDefPercent) * (1f + MycritAdd(arg.m_player, arg.m_enemy) * arg.m_beCrit) + attc_fRealDmg) / arg.m_v2 * (1f - arg.m_enemy.TotalHurtSub);
		return Mathf.RoundToInt(emptyHp);
	}

	/// <summary>
	/// Formula 2 multiplied by 1 + layers × m_v3, where layers is the attacker's own layer count of
	/// effect 15600; 3 layers with m_v3 0.1 give × 1.3, and no such state gives × 1.
	/// </summary>
	public int PhyMin_7(CAccountArg arg)
	{
		float attc_nBuffNum = HaveTargetStateGetLayer(arg.m_player, 15600);
		float attc_fAttack = arg.m_player.maxAtt;
        float attc_fRealDmg = arg.m_player.m_RealDamage;
        float attc_fLightThroughPercent = arg.m_player.m_LightThrough;
		float attc_fLightThroughNum = arg.m_player.m_LightHurtAdd * 0.001f;
		float attc_fDefense = arg.m_enemy.maxLightDef;
        float attc_fDefPercent = arg.m_enemy.m_LightHurtSub * 0.001f;
		float emptyHp = ((SubAtt(arg.m_player, attc_fAttack, attc_fDefense - attc_fLightThroughPercent) * arg.m_v1 + arg.m_baseNum + arg.m_lvup * arg.m_level) * Sub(1f + attc_fLightThroughNum, attc_fDefPercent) * (1f + MycritAdd(arg.m_player, arg.m_enemy) * arg.m_beCrit) + attc_fRealDmg) / arg.m_v2 * (1f + attc_nBuffNum * arg.m_v3) * (1f - arg.m_enemy.TotalHurtSub);
		return Mathf.RoundToInt(emptyHp);
	}

	/// <summary>
	/// Formula 2 plus the target's maxHp, capped at 400000 by Min, times m_v3: a target with
	/// 1000000 max HP and m_v3 0.05 adds 20000 before the multipliers.
	/// </summary>
	public int PhyMin_8(CAccountArg arg)
	{
		float attc_fHPMax_Enemy = arg.m_enemy.maxHp;
		float attc_fAttack = arg.m_player.maxAtt;
        float attc_fRealDmg = arg.m_player.m_RealDamage;
        float attc_fLightThroughPercent = arg.m_player.m_LightThrough;
		float attc_fLightThroughNum = arg.m_player.m_LightHurtAdd * 0.001f;
		float attc_fDefense = arg.m_enemy.maxLightDef;
        float attc_fDefPercent = arg.m_enemy.m_LightHurtSub * 0.001f;
		float emptyHp = ((SubAtt(arg.m_player, attc_fAttack, attc_fDefense - attc_fLightThroughPercent) * arg.m_v1 + arg.m_baseNum + arg.m_lvup * arg.m_level + Min(attc_fHPMax_Enemy, 400000f) * arg.m_v3) * Sub(1f + attc_fLightThroughNum, attc_fDefPercent) * (1f + MycritAdd(arg.m_player, arg.m_enemy) * arg.m_beCrit) + attc_fRealDmg) / arg.m_v2 * (1f - arg.m_enemy.TotalHurtSub);
		return Mathf.RoundToInt(emptyHp);
	}

	/// <summary>
	/// Uses the target's m_LightDef instead of maxLightDef and leaves out both the crit factor and
	/// the TotalHurtSub cut, so m_beCrit has no effect here.
	/// </summary>
	public int PhyMin_10(CAccountArg arg)
	{
		float attc_fAttack = arg.m_player.maxAtt;
        float attc_fRealDmg = arg.m_player.m_RealDamage;
        float attc_fLightThroughPercent = arg.m_player.m_LightThrough;
		float attc_fLightThroughNum = arg.m_player.m_LightHurtAdd * 0.001f;
        float attc_fDefense = arg.m_enemy.m_LightDef;
        float attc_fDefPercent = arg.m_enemy.m_LightHurtSub * 0.001f;
		float emptyHp = ((SubAtt(arg.m_player, attc_fAttack, attc_fDefense - attc_fLightThroughPercent) * arg.m_v1 + arg.m_baseNum + arg.m_lvup * arg.m_level) * Sub(1f + attc_fLightThroughNum, attc_fDefPercent) + attc_fRealDmg) / arg.m_v2;
		return Mathf.RoundToInt(emptyHp);
	}

	/// <summary>
	/// Dark-element counterpart of formula 1, reading m_DarkThrough, m_DarkHurtAdd, maxDarkDef and
	/// m_DarkHurtSub.
	/// </summary>
	public int PhyMin_21(CAccountArg arg)
	{
        float attc_fAttack = arg.m_player.maxAtt;
        float attc_fRealDmg = arg.m_player.m_RealDamage;
        float attc_fDarkThroughPercent = arg.m_player.m_DarkThrough;
        float attc_fDarkThroughNum = arg.m_player.m_DarkHurtAdd * 0.001f;
		float attc_fDefense = arg.m_enemy.maxDarkDef;
        float attc_fDefPercent = arg.m_enemy.m_DarkHurtSub * 0.001f;
		float emptyHp = (SubAtt(arg.m_player, attc_fAttack, attc_fDefense - attc_fDarkThroughPercent) * arg.m_v1 * Sub(1f + attc_fDarkThroughNum, attc_fDefPercent) * (1f + MycritAdd(arg.m_player, arg.m_enemy) * arg.m_beCrit) + attc_fRealDmg) / arg.m_v2 * (1f - arg.m_enemy.TotalHurtSub);
		return Mathf.RoundToInt(emptyHp);
	}

	/// <summary>
	/// Dark counterpart of formula 2.
	/// </summary>
	public int PhyMin_22(CAccountArg arg)
	{
        float attc_fAttack = arg.m_player.maxAtt;
        float attc_fRealDmg = arg.m_player.m_RealDamage;
        float attc_fDarkThroughPercent = arg.m_player.m_DarkThrough;
        float attc_fDarkThroughNum = arg.m_player.m_DarkHurtAdd * 0.001f;
		float attc_fDefense = arg.m_enemy.maxDarkDef;
        float attc_fDefPercent = arg.m_enemy.m_DarkHurtSub * 0.001f;
		float emptyHp = ((SubAtt(arg.m_player, attc_fAttack, attc_fDefense - attc_fDarkThroughPercent) * arg.m_v1 + arg.m_baseNum + arg.m_lvup * arg.m_level) * Sub(1f + attc_fDarkThroughNum, attc_fDefPercent) * (1f + MycritAdd(arg.m_player, arg.m_enemy) * arg.m_beCrit) + attc_fRealDmg) / arg.m_v2 * (1f - arg.m_enemy.TotalHurtSub);
		return Mathf.RoundToInt(emptyHp);
	}

	/// <summary>
	/// Dark counterpart of formula 3, adding the attacker's maxHp times m_v3.
	/// </summary>
	public int PhyMin_23(CAccountArg arg)
	{
		float attc_fHPMax = arg.m_player.maxHp;
        float attc_fAttack = arg.m_player.maxAtt;
        float attc_fRealDmg = arg.m_player.m_RealDamage;
        float attc_fDarkThroughPercent = arg.m_player.m_DarkThrough;
        float attc_fDarkThroughNum = arg.m_player.m_DarkHurtAdd * 0.001f;
		float attc_fDefense = arg.m_enemy.maxDarkDef;
        float attc_fDefPercent = arg.m_enemy.m_DarkHurtSub * 0.001f;
		float emptyHp = ((SubAtt(arg.m_player, attc_fAttack, attc_fDefense - attc_fDarkThroughPercent) * arg.m_v1 + arg.m_baseNum + arg.m_lvup * arg.m_level + attc_fHPMax * arg.m_v3) * Sub(1f + attc_fDarkThroughNum, attc_fDefPercent) * (1f + MycritAdd(arg.m_player, arg.m_enemy) * arg.m_beCrit) + attc_fRealDmg) / arg.m_v2 * (1f - arg.m_enemy.TotalHurtSub);
		return Mathf.RoundToInt(emptyHp);
	}

	/// <summary>
	/// Dark counterpart of formula 8, with the target's maxHp capped at 400000.
	/// </summary>
	public int PhyMin_24(CAccountArg arg)
	{
		float attc_fHPMax_Enemy = arg.m_enemy.maxHp;
		float attc_fAttack = arg.m_player.maxAtt;
        float attc_fRealDmg = arg.m_player.m_RealDamage;
        float attc_fDarkThroughPercent = arg.m_player.m_DarkThrough;
        float attc_fDarkThroughNum = arg.m_player.m_DarkHurtAdd * 0.001f;
		float attc_fDefense = arg.m_enemy.maxDarkDef;
        float attc_fDefPercent = arg.m_enemy.m_DarkHurtSub * 0.001f;
		float emptyHp = ((SubAtt(arg.m_player, attc_fAttack, attc_fDefense - attc_fDarkThroughPercent) * arg.m_v1 + arg.m_baseNum + arg.m_lvup * arg.m_level + Min(attc_fHPMax_Enemy, 400000f) * arg.m_v3) * Sub(1f + attc_fDarkThroughNum, attc_fDefPercent) * (1f + MycritAdd(arg.m_player, arg.m_enemy) * arg.m_beCrit) + attc_fRealDmg) / arg.m_v2 * (1f - arg.m_enemy.TotalHurtSub);
		return Mathf.RoundToInt(emptyHp);
	}

	/// <summary>
	/// Dark counterpart of formula 4, except defense comes from the target's m_DarkDef rather than
	/// maxDarkDef.
	/// </summary>
	public int PhyMin_25(CAccountArg arg)
	{
        float attc_fAttack = arg.m_player.maxAtt;
        float attc_fRealDmg = arg.m_player.m_RealDamage;
		float attc_fDarkThroughPercent = arg.m_player.m_DarkThrough;
        float attc_fDarkThroughNum = arg.m_player.m_DarkHurtAdd * 0.001f;
		float attc_fDefense = arg.m_enemy.m_DarkDef;
        float attc_fDefPercent = arg.m_enemy.m_DarkHurtSub * 0.001f;
		float emptyHp = ((SubAtt(arg.m_player, attc_fAttack, attc_fDefense - attc_fDarkThroughPercent) * arg.m_v1 + arg.m_baseNum + arg.m_lvup * arg.m_level + arg.m_saveHurt * arg.m_v3) * Sub(1f + attc_fDarkThroughNum, attc_fDefPercent) * (1f + MycritAdd(arg.m_player, arg.m_enemy) * arg.m_beCrit) + attc_fRealDmg) / arg.m_v2 * (1f - arg.m_enemy.TotalHurtSub);
		return Mathf.RoundToInt(emptyHp);
	}

	/// <summary>
	/// Dark counterpart of formula 6, with no defense subtraction.
	/// </summary>
	public int PhyMin_26(CAccountArg arg)
	{
		float attc_fAttack = arg.m_player.maxAtt;
        float attc_fRealDmg = arg.m_player.m_RealDamage;
        float attc_fDarkThroughNum = arg.m_player.m_DarkHurtAdd * 0.001f;
		float attc_fDefPercent = arg.m_enemy.m_DarkHurtSub * 0.001f;
		float emptyHp = ((attc_fAttack * arg.m_v1 + arg.m_baseNum + arg.m_lvup * arg.m_level) * Sub(1f + attc_fDarkThroughNum, attc_fDefPercent) * (1f + MycritAdd(arg.m_player, arg.m_enemy) * arg.m_beCrit) + attc_fRealDmg) / arg.m_v2 * (1f - arg.m_enemy.TotalHurtSub);
		return Mathf.RoundToInt(emptyHp);
	}

	/// <summary>
	/// Formula 22, except that when the target's current HP is below 20% of its max the result is
	/// that current HP capped at 80000: 15000 of 100000 HP returns 15000, and 150000 of 1000000
	/// returns 80000.
	/// </summary>
	public int PhyMin_27(CAccountArg arg)
	{
		float attc_fAttack = arg.m_player.maxAtt;
        float attc_fRealDmg = arg.m_player.m_RealDamage;
		float attc_fDarkThroughPercent = arg.m_player.m_DarkThrough;
        float attc_fDarkThroughNum = arg.m_player.m_DarkHurtAdd * 0.001f;
		float attc_fDefense = arg.m_enemy.maxDarkDef;
        float attc_fDefPercent = arg.m_enemy.m_DarkHurtSub * 0.001f;
		float attc_fEnemyHpMax = arg.m_enemy.maxHp;
		float attc_nEnemyHpCur = arg.m_enemy.curHP;
		float hpRate = attc_nEnemyHpCur / attc_fEnemyHpMax;
		float damage = ((SubAtt(arg.m_player, attc_fAttack, attc_fDefense - attc_fDarkThroughPercent) * arg.m_v1 + arg.m_baseNum + arg.m_lvup * arg.m_level) * Sub(1f + attc_fDarkThroughNum, attc_fDefPercent) * (1f + MycritAdd(arg.m_player, arg.m_enemy) * arg.m_beCrit) + attc_fRealDmg) / arg.m_v2 * (1f - arg.m_enemy.TotalHurtSub);
		float hpDamage = Min(attc_nEnemyHpCur, 80000f);
		if (hpRate < 0.200f)
		{
			return Mathf.RoundToInt(hpDamage);
		}
		return Mathf.RoundToInt(damage);
	}

	/// <summary>
	/// Formula 22 multiplied by 1 + m_v3 when the target's CampType is 2; any other camp gets the
	/// plain value.
	/// </summary>
	public int PhyMin_28(CAccountArg arg)
	{
		float attc_fAttack = arg.m_player.maxAtt;
        float attc_fRealDmg = arg.m_player.m_RealDamage;
		float attc_fDarkThroughPercent = arg.m_player.m_DarkThrough;
        float attc_fDarkThroughNum = arg.m_player.m_DarkHurtAdd * 0.001f;
		float attc_fDefense = arg.m_enemy.maxDarkDef;
        float attc_fDefPercent = arg.m_enemy.m_DarkHurtSub * 0.001f;
		float teamType = arg.m_enemy.CampType;

		float emptyHp = ((SubAtt(arg.m_player, attc_fAttack, attc_fDefense - attc_fDarkThroughPercent) * arg.m_v1 + arg.m_baseNum + arg.m_lvup * arg.m_level) * Sub(1f + attc_fDarkThroughNum, attc_fDefPercent) * (1f + MycritAdd(arg.m_player, arg.m_enemy) * arg.m_beCrit) + attc_fRealDmg) / arg.m_v2 * (1f - arg.m_enemy.TotalHurtSub);
		float realHp = emptyHp * (1f + arg.m_v3);
		if (teamType == 2f)
		{
			return Mathf.RoundToInt(realHp);
		}
		return Mathf.RoundToInt(emptyHp);
	}

	/// <summary>
	/// Formula 22 doubled when the target has any state of m_EffType 5.
	/// </summary>
	public int PhyMin_29(CAccountArg arg)
	{
		float attc_fAttack = arg.m_player.maxAtt;
        float attc_fRealDmg = arg.m_player.m_RealDamage;
		float attc_fDarkThroughPercent = arg.m_player.m_DarkThrough;
        float attc_fDarkThroughNum = arg.m_player.m_DarkHurtAdd * 0.001f;
		float attc_fDefense = arg.m_enemy.maxDarkDef;
        float attc_fDefPercent = arg.m_enemy.m_DarkHurtSub * 0.001f;
		float emptyHp = ((SubAtt(arg.m_player, attc_fAttack, attc_fDefense - attc_fDarkThroughPercent) * arg.m_v1 + arg.m_baseNum + arg.m_lvup * arg.m_level) * Sub(1f + attc_fDarkThroughNum, attc_fDefPercent) * (1f + MycritAdd(arg.m_player, arg.m_enemy) * arg.m_beCrit) + attc_fRealDmg) / arg.m_v2 * (1f - arg.m_enemy.TotalHurtSub);
		float realHp = emptyHp * 2f;
		int attc_nBuffNum = HaveTargetStateByType(arg.m_enemy, 5);
		if (attc_nBuffNum == 1)
		{
			return Mathf.RoundToInt(realHp);
		}
		return Mathf.RoundToInt(emptyHp);
	}

	/// <summary>
	/// Unlike formula 22, the dark Sub factor scales only the attack part; the flat term is added
	/// after it, so dark bonuses and reductions do not touch m_baseNum or the level term.
	/// </summary>
	public int PhyMin_30(CAccountArg arg)
	{
		float attc_fAttack = arg.m_player.maxAtt;
        float attc_fRealDmg = arg.m_player.m_RealDamage;
		float attc_fDarkThroughPercent = arg.m_player.m_DarkThrough;
        float attc_fDarkThroughNum = arg.m_player.m_DarkHurtAdd * 0.001f;
		float attc_fDefense = arg.m_enemy.maxDarkDef;
        float attc_fDefPercent = arg.m_enemy.m_DarkHurtSub * 0.001f;
		float emptyHp = ((SubAtt(arg.m_player, attc_fAttack, attc_fDefense - attc_fDarkThroughPercent) * arg.m_v1 * Sub(1f + attc_fDarkThroughNum, attc_fDefPercent) + arg.m_baseNum + arg.m_lvup * arg.m_level) * (1f + MycritAdd(arg.m_player, arg.m_enemy) * arg.m_beCrit) + attc_fRealDmg) / arg.m_v2 * (1f - arg.m_enemy.TotalHurtSub);
		return Mathf.RoundToInt(emptyHp);
	}

	/// <summary>
	/// Flat amount from the coefficients alone, scaled by m_v1; neither unit's stats are read.
	/// </summary>
	public int PhyMin_41(CAccountArg arg)
	{
		float emptyHp = (arg.m_baseNum + arg.m_lvup * arg.m_level) * arg.m_v1;
		return Mathf.RoundToInt(emptyHp);
	}

	/// <summary>
	/// Attack times m_v2 plus the flat term, all times m_v1, with no defense, crit or divisor.
	/// </summary>
	public int PhyMin_42(CAccountArg arg)
	{
		float attc_fAttack = arg.m_player.maxAtt;
		float emptyHp = (attc_fAttack * arg.m_v2 + arg.m_baseNum + arg.m_lvup * arg.m_level) * arg.m_v1;
		return Mathf.RoundToInt(emptyHp);
	}

	/// <summary>
	/// Target's maxHp times m_v1 plus the flat term, divided by m_v2.
	/// </summary>
	public int PhyMin_61(CAccountArg arg)
	{
		float attc_nEnemyHpMax = arg.m_enemy.maxHp;
		float emptyHp = (attc_nEnemyHpMax * arg.m_v1 + arg.m_baseNum + arg.m_lvup * arg.m_level) / arg.m_v2;
		return Mathf.RoundToInt(emptyHp);
	}

	/// <summary>
	/// Attack-based amount raised by the attacker's m_TreatAdd and the target's m_BeTreatAdd, each
	/// divided by 1000 and added together, with a fixed 0.5 crit bonus instead of MycritAdd.
	/// </summary>
	public int PhyMin_62(CAccountArg arg)
	{
		float attc_fAttack = arg.m_player.maxAtt;
        float attc_fTreatPercent = arg.m_player.m_TreatAdd * 0.001f;
        float attc_fBeTreatPercent = arg.m_enemy.m_BeTreatAdd * 0.001f;
		float emptyHp = (attc_fAttack * arg.m_v1 + arg.m_baseNum + arg.m_lvup * arg.m_level) * (1f + attc_fTreatPercent + attc_fBeTreatPercent) * (1f + 0.5f * arg.m_beCrit) / arg.m_v2;
		return Mathf.RoundToInt(emptyHp);
	}

	/// <summary>
	/// Attack times m_v1 plus the flat term, with no other factor.
	/// </summary>
	public int PhyMin_63(CAccountArg arg)
	{
		float attc_fAttack = arg.m_player.maxAtt;
        float emptyHp = attc_fAttack * arg.m_v1 + arg.m_baseNum + arg.m_lvup * arg.m_level;
		return Mathf.RoundToInt(emptyHp);
	}

	/// <summary>
	/// Built from the attacker's m_LightDef and scaled by (1 − the attacker's current/max HP) × 2:
	/// at 25% HP the factor is 1.5, at 50% it is 1, at full HP it is 0. The treat percentages and
	/// fixed 0.5 crit bonus match formula 62.
	/// </summary>
	public int PhyMin_64(CAccountArg arg)
	{
		float fPlayerMaxHp = arg.m_player.maxHp;
		float fPlayerHp = arg.m_player.curHP;
		float fHpRate = fPlayerHp / fPlayerMaxHp;
		float emptyLight = arg.m_player.m_LightDef;
		float fPlayerTreatPercent = arg.m_player.m_TreatAdd * 0.001f;
		float fEnemyBeTreatPercent = arg.m_enemy.m_BeTreatAdd * 0.001f;
		float emptyHp = (emptyLight * arg.m_v1 + arg.m_baseNum + arg.m_lvup * arg.m_level) * (1f + fPlayerTreatPercent + fEnemyBeTreatPercent) * (1f + 0.5f * arg.m_beCrit) * (1f - fHpRate) * 2f / arg.m_v2;
		return Mathf.RoundToInt(emptyHp);
	}

	/// <summary>
	/// Attacker's attack times m_v1 plus its own maxLightDef times m_v3 plus the flat term, with no
	/// target stats at all.
	/// </summary>
	public int PhyMin_65(CAccountArg arg)
	{
		float attc_fAttack = arg.m_player.maxAtt;
        float attc_fPlayerLight = arg.m_player.maxLightDef;
		float emptyHp = attc_fAttack * arg.m_v1 + attc_fPlayerLight * arg.m_v3 + arg.m_baseNum + arg.m_lvup * arg.m_level;
		return Mathf.RoundToInt(emptyHp);
	}

	/// <summary>
	/// Like formula 62, but the target's m_BeTreatAdd is subtracted through Sub rather than added,
	/// and the result is doubled when m_enemy's saved target carries a state of m_EffType 5; with
	/// no saved target it is not doubled.
	/// </summary>
	public int PhyMin_66(CAccountArg arg)
	{
		float attc_fAttack = arg.m_player.maxAtt;
        float attc_fTreatPercent = arg.m_player.m_TreatAdd * 0.001f;
        float attc_fTreatBePercent = arg.m_enemy.m_BeTreatAdd * 0.001f;
		float realHp = (attc_fAttack * arg.m_v1 + arg.m_baseNum + arg.m_lvup * arg.m_level) * Sub(1f + attc_fTreatPercent, attc_fTreatBePercent) * (1f + 0.5f * arg.m_beCrit) / arg.m_v2;
		float result = realHp * 2f;
		HeroProperty property = GetSaveTarget(arg.m_enemy);
		int attc_nBuffNum = (property != null) ? HaveTargetStateByType(property, 5) : 0;
		if (attc_nBuffNum == 1)
		{
			return Mathf.RoundToInt(result);
		}
		return Mathf.RoundToInt(realHp);
	}

	/// <summary>
	/// Target's maxHp times m_v1 divided by m_v2, nothing else.
	/// </summary>
	public int PhyMin_81(CAccountArg arg)
	{
		float attc_fHPMax_Enemy = arg.m_enemy.maxHp;
		float emptyHp = attc_fHPMax_Enemy * arg.m_v1 / arg.m_v2;
		return Mathf.RoundToInt(emptyHp);
	}

	/// <summary>
	/// Dispatches on m_id to the matching PhyMin_ formula; an id with no case, such as 9 or 31,
	/// returns 0 without reading any stats.
	/// </summary>
	public int GetAccountFun(CAccountArg arg)
	{
		switch (arg.m_id)
		{
        case 1:
		    return this.PhyMin_1(arg);
		case 2:
		    return this.PhyMin_2(arg);
		case 3:
		    return this.PhyMin_3(arg);
		case 4:
		    return this.PhyMin_4(arg);
		case 5:
		    return this.PhyMin_5(arg);
		case 6:
		    return this.PhyMin_6(arg);
		case 7:
		    return this.PhyMin_7(arg);
		case 8:
		    return this.PhyMin_8(arg);
		case 10:
		    return this.PhyMin_10(arg);
		case 21:
		    return this.PhyMin_21(arg);
		case 22:
		    return this.PhyMin_22(arg);
		case 23:
		    return this.PhyMin_23(arg);
		case 24:
		    return this.PhyMin_24(arg);
		case 25:
		    return this.PhyMin_25(arg);
		case 26:
		    return this.PhyMin_26(arg);
		case 27:
		    return this.PhyMin_27(arg);
		case 28:
		    return this.PhyMin_28(arg);
		case 29:
		    return this.PhyMin_29(arg);
		case 30:
		    return this.PhyMin_30(arg);
		case 41:
		    return this.PhyMin_41(arg);
		case 42:
		    return this.PhyMin_42(arg);
		case 61:
		    return this.PhyMin_61(arg);
		case 62:
		    return this.PhyMin_62(arg);
		case 63:
		    return this.PhyMin_63(arg);
		case 64:
		    return this.PhyMin_64(arg);
		case 65:
		    return this.PhyMin_65(arg);
		case 66:
		    return this.PhyMin_66(arg);
		case 81:
		    return this.PhyMin_81(arg);
		default:
			return 0;
		}
	}

	private void Start()
	{
	}
}

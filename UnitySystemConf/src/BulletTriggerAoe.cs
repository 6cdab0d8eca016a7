/*
 * A bullet that flies from its shooter to a target or a fixed point, then deals its hits, summons
 * and hit effects. reset must run first: it picks the target, the destination, the flight
 * direction, the trajectory type and the visible speed. After that, myUpdate runs each frame and
 * calls one ControlBt handler chosen by skill_type. Two positions are tracked: a logical point
 * m_vLogicPt moved at the attribute move speed, and the visible transform moved at fViewSpeed.
 * Arrival is judged on the logical point's x alone. On arrival the handlers call onBulletHited,
 * createSummon and one of the three OnHitEffect overloads.
 */
using UnityEngine;
using System.Collections.Generic;

public class BulletTriggerAoe : BulletHurt
{
	/// <summary>
	/// Shared by every instance. isIngoreHit reads it, so it has to be assigned before any hit is
	/// applied.
	/// </summary>
	public static StateLogic m_StateLogic;
	/// <summary>
	/// Set in reset only when the bullet is parabolic (m_BulType above 0.05), and then given
	/// baseBt. ParabolaMove is expected to have attached it.
	/// </summary>
	public CParabolaMove    m_comPara;
    /// <summary>
    /// Set once a handler has finished its hits. From then on myUpdate only counts down
    /// destroyDelayTm before deactivating the object.
    /// </summary>
    private bool isDestroyed;
    /// <summary>
    /// Speed of the visible transform. reset derives it so the visible trip takes as long as the
    /// logical trip.
    /// </summary>
    private float fViewSpeed;

    // 销毁延迟
    private float destroyDelayTm = 0.1f;

    /// <summary>
    /// Resets the destroy state and sets the logical start point. If GetAttBase returns null it
    /// stops there, so fViewSpeed stays at the raw move speed and the destination keeps its old
    /// value.
    /// </summary>
    public void reset(BetterMain bm, Vector3 ptLogic0)
    {
        destroyDelayTm = 0.1f;
        isDestroyed = false;
        baseBt = bm;
        fViewSpeed = bullet.bulletAttribute.m_MoveSpeed;

		m_vLogicPt = ptLogic0;

		UnitySystemConf.RoleAttackBase ratt = GetAttBase();
        if (ratt == null) return;
        
		if ((Object)null != (Object)selfObject)
        {
            // m_bulDir2Right is true when the target lies to the right of the shooter. IsReachDst
            // and BulletMove2 use it to detect when the bullet has passed its aim point.
            target = GetTheOneTg(isStartSkill);

            if (target)
            {
                m_bulDir2Right = target.transform.position.x > selfObject.transform.position.x;
            }
		}
		
        if (skill_type == 0 || skill_type == 2 || skill_type == 3)
        {
            if ((Object)null != (Object)selfObject)
            {
                // For pramcan1 values 1 to 4, the destination becomes the target's hit position
                // chosen by BulHitTargetPos.
                if (ratt.pramcan1 == 2 || ratt.pramcan1 == 4 || ratt.pramcan1 == 1 || ratt.pramcan1 == 3)
                {
                    //选择一个位置
                    if (target)
                    {
                        UnitySystemConf.PosEff SelectMat4Pos_FireTarget = (UnitySystemConf.PosEff)ratt.BulHitTargetPos;
                        Vector3 hitPos = BaseUnitAI.PosDef2Pos(SelectMat4Pos_FireTarget, target.GetComponent<BaseUnitAI>(), Vector3.zero);
                        setTargetPos(hitPos, target.transform.position);
                    }
                }

                // Skill type 3 aims at a fixed spot on the battle line (z = BattleMidZ) and
                // ignores the target. ControlBt3 recomputes the same spot every frame.
                if (skill_type == 3)
                {
                    int times = ratt.pramcan1;
                    float poss = 0;
                    Vector3 vec3;

                    // Example: team 0, pramcan2 = 5, wave 2, shooter x = 4 gives 4 + 1.5 + 10 =
                    // 15.5. Any other team gives 4 - 1.5 + 10 = 12.5.
                    if (ratt.pramcan1 == 1)
                    {
                        times = ratt.pramcan2;
                        if (selfObject.GetComponent<BaseUnitAI>().myTeam == 0)
                        {
                            vec3 = new Vector3(selfObject.transform.position.x + times * 0.3f - poss + (baseBt.curreWave - 1) * 10, 0, baseBt.BattleMidZ);
                        }
                        else
                        {
                            vec3 = new Vector3(selfObject.transform.position.x - times * 0.3f - poss + (baseBt.curreWave - 1) * 10, 0, baseBt.BattleMidZ);
                        }
                    }
                    else
                    {
                        times = ratt.pramcan2;
                        // poss cancels the shooter's x: x + t*0.3 - (x + 3.6) = t*0.3 - 3.6 plus
                        // the wave offset. Example: pramcan2 = 20 in wave 1 gives 2.4.
                        poss = selfObject.transform.position.x + 3.6f;
                        vec3 = new Vector3(selfObject.transform.position.x + times * 0.3f - poss + (baseBt.curreWave - 1) * 10, 0, baseBt.BattleMidZ);
                    }

                    setTargetPos(vec3, vec3);
                }

                // Both points are flattened to y = 0, so the distance below is measured on the
                // ground plane.
                m_vLogicDest.y = 0.0f;
                m_vLogicPt.y = 0f;

                // 计算抛物
                if (ratt.bulletType != null)
                {
                    // float.Parse throws if bulletType is not numeric. Above 0.05 the bullet is
                    // parabolic, and BulletMove2 then leaves the transform to CParabolaMove.
                    m_BulType = (float.Parse(ratt.bulletType));
                }
                else
                {
                    m_BulType = 0f;
                }

                if (m_BulType > 0.05f)
                {
                    float dist = Vector3.Distance(m_vLogicPt, m_vLogicDest);
                    // Unlike the speed used further down, this divisor is not clamped.
                    float flyTime = dist / bullet.bulletAttribute.m_MoveSpeed;

                    ParabolaMove(this.gameObject, bullet_tg_type, (float.Parse(ratt.bulletType)), flyTime, selfObject.GetComponent<BaseUnitAI>().myTeam);
                    m_comPara = this.GetComponent<CParabolaMove>();

                    if (m_comPara != null)
                    {
                        m_comPara.m_bm = baseBt;
                    }
                }
            }
        }
        
		// Example: logical distance 6 at speed 3 gives fTm = 2. A visible distance of 8 to
		// bullet_tg_type then gives fViewSpeed = 4. Speed is clamped to at least 1 and time to at
		// least 0.001, so the divisions stay finite.
		float fDist = Vector3.Distance(m_vLogicPt, m_vLogicDest);
        float fSpeed = bullet.bulletAttribute.m_MoveSpeed;
        if (fSpeed < 1f) fSpeed = 1f;
		float fTm = fDist / fSpeed;
        if (fTm < 0.001f) fTm = 0.001f;
		fViewSpeed = Vector3.Distance(gameObject.transform.position, bullet_tg_type) / fTm;
    }

    /// <summary>
    /// Returns true immediately when there is no target, so the handlers finish at once. Otherwise
    /// it compares x only, against the live target, or against m_vLogicDest when caseInt is 3.
    /// Example: moving right with logical x 5.0 and target x 4.9 returns true.
    /// </summary>
    private bool IsReachDst(int caseInt)
    {
        if (target == null) return true;
        
        Vector3 targetPt = target.transform.position;

        if (caseInt == 3)
        {
            targetPt = m_vLogicDest;
        }

        if (m_bulDir2Right && m_vLogicPt.x >= targetPt.x)
        {
            return true;
        }
        
        if (!m_bulDir2Right && m_vLogicPt.x <= targetPt.x)
        {
            return true;
        }

        float fDisZ = Mathf.Abs(m_vLogicPt.x - targetPt.x);
        if (fDisZ < 0.005f)
        {
            return true;
        }
        
        return false;
    }

    public void myUpdate(float dt)
    {
        // Nothing moves while baseBt is missing, the screen is locked or the bullet has not
        // started. A skill_type outside the listed values also does nothing.
        if (!baseBt || baseBt.isLockScr() || !isStart)
        {
            return;
        }

        if (isDestroyed)
        {
            // The countdown starts at 0.1 s in reset, so the object deactivates one or more frames
            // after its hits.
            destroyDelayTm -= dt;
            
            if (destroyDelayTm <= 0)
            {
                gameObject.SetActive(false);
            }
            
            return;
        }
        
        // Every handler dereferences selfObject, so dispatch waits until the shooter exists.
        if ((Object) null != (Object) selfObject)
        {
            if (skill_type == 0 && (Object) null != (Object) selfObject)
            {
                ControlBt(dt);
            }
            else if (skill_type == 1)
            {
                ControlBt1(dt);
            }
            else if (skill_type == 2)
            {
                ControlBt2(dt);
            }
            else if (skill_type == 3)
            {
                ControlBt3(dt);
            }
            else if (skill_type == 5)
            {
                ControlBt5(dt);
            }
            else if (skill_type == 6)
            {
                ControlBt6(dt);
            }
        }
    }

    /// <summary>
    /// 生成通过子弹召唤的英雄
    /// </summary>
    /// <param name="ratt"></param>
    /// <param name="dst"></param>
    private void createSummon(UnitySystemConf.RoleAttackBase ratt, Vector3 dst)
    {
        // Offsets the spot along x by |SummonPos.x| * 0.3, with the sign chosen by the shooter's
        // side. SummonPos.x is truncated to an int first. Example: 2.7 becomes 2, and on a
        // left-side unit the x moves by +0.6.
        if (ratt.SummonID < 1)
        {
            return;
        }

        float frdInfo = (int)ratt.SummonPos.x;
        BaseUnitAI bu = selfObject.GetComponent<BaseUnitAI>();

        // The side defaults to "enemy team means right". When tagob exists, the side is instead
        // whether tagob lies left of the unit.
        bool bRightUnit = bu.myTeam == UnitySystemConf.BaseUnitAIBase.TeamType.EmenyTeam;

        if (bu.tagob != null)
        {
            bRightUnit = bu.tagob.transform.position.x < bu.transform.position.x;
        }

        if (!bRightUnit)
        {
            if (frdInfo > 0)
            {
                dst.x += Mathf.Abs(frdInfo) * 0.3f;
            }
            else
            {
                dst.x -= Mathf.Abs(frdInfo) * 0.3f;
            }
        }
        else
        {
            if (frdInfo > 0)
            {
                dst.x -= Mathf.Abs(frdInfo) * 0.3f;
            }
            else
            {
                dst.x += Mathf.Abs(frdInfo) * 0.3f;
            }
        }

        dst.y = 0.0f;
        // SummonPos.y supplies z. A value of zero falls back to the shooter's z.
        dst.z = ratt.SummonPos.y;

        if (Mathf.Abs(dst.z) < float.Epsilon)
        {
            dst.z = bu.transform.position.z;
        }

        int nSkillLv = 0;
        nSkillLv = ratt.skill_lv;
        
        GameObject summon = baseBt.createSummon(ratt.SummonID, dst, selfObject, nSkillLv);

        if (summon != null)
        {
            var summonAI = summon.GetComponent<BaseUnitAI>();

            if (summonAI != null)
            {
                summonAI.SummonOwner = selfObject;
                summonAI.calSummonProperty(selfObject, ratt.SummonProType);
                // SummonLifeTime is in milliseconds; for example 5000 becomes 5 seconds.
                summonAI.AutoDeadTm = ratt.SummonLifeTime * 1.0f / 1000.0f;

                if (ratt.SummonBornEff != null)
                {
                    // The born effect comes from entry [0][0]. The optional [0][1] is its scale
                    // and defaults to 1.
                    summonAI.SummonBornEff = Game.ResourceManager.Instance.TryGetResObj(ratt.SummonBornEff[0][0], null, null, true, true, ResMgr.Resource.UFResUseType.Prefab_PersistantArt) as UnityEngine.GameObject;

                    if (summonAI.SummonBornEff != null)
                    {
                        float points = 1.0f;

                        if (ratt.SummonBornEff[0].Length >= 2)
                        {
                            points = float.Parse(ratt.SummonBornEff[0][1]);
                        }

                        summonAI.SummonBornEffSc = points;
                        UnityEngine.GameObject bornEff = UnityEngine.Object.Instantiate(summonAI.SummonBornEff, dst, UnityEngine.Quaternion.identity) as UnityEngine.GameObject;

                        if (null != bornEff)
                        {
                            EffectScaler.Instance.UpdateScaler(bornEff, points);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="hitobj"></param>
    /// <param name="ratt"></param>
    private void onBulletHited(GameObject hitobj, UnitySystemConf.RoleAttackBase ratt)
    {
        // The order matters: summon check, HP snapshot, damage, trigger counters, then the death
        // or hit reaction.
        if (hitobj == null || ratt == null) return;
        
        BaseUnitAI govAI = hitobj.GetComponent<BaseUnitAI>();
        if (govAI == null) return;
        
        // A summoning attack does no damage to the hit unit; it only summons, and only when
        // SummonBornType is non-zero.
        if (ratt.SummonID > 0)
        {
            if (0 != ratt.SummonBornType)
            {
                createSummon(ratt, hitobj.transform.position);
            }
            
            return;
        }

        HeroProperty hitPro = hitobj.GetComponent<HeroProperty>();
        if (null == hitPro) return;

        // Saves the HP from before the hit, so both the before and after values exist once
        // BaseAttackUnit has run.
        hitPro.curHP0 = hitPro.curHP;

        int addpow = ratt.addpow;
        baseBt.BaseAttackUnit(hitPro, selfObject.GetComponent<HeroProperty>(), ratt.eff1, ratt.efflv1, ratt.eff2, ratt.effid3, ratt.skill_id, addpow);

        RoleStates hitStates = hitobj.GetComponent<RoleStates>();
        TrigerSkillBase stscript = hitobj.GetComponent<TrigerSkillBase>();

        // Trigger counters update only when the hit unit carries RoleStates.
        if (hitStates)
        {
            stscript.SetBeAttackCnt(ratt.spellEffType);
            stscript.GetTrigerSkillAttri(TrigerSkillBase.TrigerType.TT_1, hitobj);
        }

        bool bIngoreHit = isIngoreHit(ratt.eff1, ratt.efflv1);

		BaseUnitAI selfBu = selfObject.GetComponent<BaseUnitAI>();
        bool friend = false;

        if (selfBu != null)
        {
            friend = selfBu.myTeam == govAI.myTeam;
        }

        // Because of short-circuit order, DeadMe is only called when the hit is not ignored. It is
        // called for allies too. Hitme then plays only if DeadMe returned false and the units are
        // on different teams.
        if (hitPro.curHP <= 0)
        {
            if (!bIngoreHit && !govAI.DeadMe(0.0f, selfObject) && !friend)
            {
                govAI.Hitme(GetComponent<Bullet_tg>());
            }
        }
        else if (!bIngoreHit && !friend)
        {
            govAI.Hitme(GetComponent<Bullet_tg>());
        }
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="effid"></param>
    /// <param name="efflv"></param>
    /// <returns></returns>
    private bool isIngoreHit(int effid, int efflv)
    {
        // Returns true only when the state has m_OperEnum 7 and m_Value0 3. When no state is found
        // the hit is not ignored.
        StateBase effState = m_StateLogic.GetStateAcc(effid, efflv);
        if (effState == null)
        {
            return false;
        }
        
        return effState.m_effectInfo.m_OperEnum == 7 && effState.m_effectInfo.m_Value0 == 3;
    }

    /// <summary>
    /// 单体直接伤害逻辑
    /// </summary>
    /// <param name="dt"></param>
    private void ControlBt(float dt)
	{
        // pramcan1 picks the behaviour. 1 homes onto the live target and hits it. 0 immediately
        // applies the attack to the shooter itself, unless it is in status 25. 2 to 4 re-aim at
        // the target's x and z every frame and judge arrival with case 3.
        UnitySystemConf.RoleAttackBase ratt = GetAttBase();
		if (ratt == null || isDestroyed)
        {
            return;
        }

		if (ratt.pramcan1 == 1)
		{
			if (IsReachDst(0))
			{
				isDestroyed = true;

				if (target != null)
				{
					OnHitEffect(GetComponent<Bullet_tg>());

                    onBulletHited(target, ratt);
				}
			}
			else
			{
				BulletMove2(0, dt);
			}
		}
		else if (ratt.pramcan1 == 0)
		{
			gameObject.SetActive(false);
			if (selfObject != null && selfObject.GetComponent<BaseUnitAI>().unit_statues != 25)
			{
				OnHitEffect(GetComponent<Bullet_tg>());
				
                onBulletHited(selfObject, ratt);
			}
		}
		else if (ratt.pramcan1 == 2 || ratt.pramcan1 == 3 || ratt.pramcan1 == 4)
		{
			if (target)
			{
				// Keeps the visible aim height bullet_tg_type.y while following the target on the
				// ground plane.
				Vector3 g1 = new Vector3(target.transform.position.x, bullet_tg_type.y, target.transform.position.z);
                setTargetPos(g1, g1);
			}

            if (IsReachDst(3))
			{
                isDestroyed = true;

                if (target != null)
                {
					OnHitEffect(GetComponent<Bullet_tg>());

                    onBulletHited(target, ratt);
                }
			}
			else
			{
				BulletMove2(3, dt);
			}
		}
	}

    /// <summary>
    /// 作用处理
    /// </summary>
    /// <param name="dt"></param>
    private void ControlBt1(float dt)
    {
        // On arrival, every unit in demList takes an effect and a hit. A summon then spawns at the
        // logical point when SummonBornType is 0; in onBulletHited, a non-zero value summons per
        // hit instead.
        if (isDestroyed)
        {
            return;
        }

        if (IsReachDst(1))
        {
            isDestroyed = true;
            UnitySystemConf.RoleAttackBase ratt = GetAttBase();
            if (ratt == null)
            {
                return;
            }

            if (demList != null)
            {
                foreach (GameObject g in demList)
                {
					OnHitEffect(GetComponent<Bullet_tg>(), g);

                    onBulletHited(g, ratt);
                }
            }

            if (ratt.SummonBornType == 0)
            {
                createSummon(ratt, m_vLogicPt);
            }
        }
        else
        {
            BulletMove2(1, dt);
		}
	}

    /// <summary>
    /// 
    /// </summary>
    /// <param name="dt"></param>
    private void ControlBt2(float dt)
	{
        // Tries to reacquire a target each frame. Without one, IsReachDst returns true and the
        // payload fires at once.
        if (target == null)
        {
            target = GetTheOneTg(isStartSkill);
        }

        if (IsReachDst(2))
		{
            UnitySystemConf.RoleAttackBase ratt = GetAttBase();
            if (ratt == null)
			{
				return;
			}

			Vector3 g1 = m_vLogicPt;
            g1.z = baseBt.BattleMidZ;
            g1.y = 0;
            // Deactivates immediately instead of using the isDestroyed delay. A single effect
            // plays at g1 on the battle line for the whole group.
            gameObject.SetActive(false);
			
            if (demList != null)
			{
				OnHitEffect(GetComponent<Bullet_tg>(), g1);

                foreach (GameObject kg in demList)
                {
                    onBulletHited(kg, ratt);
				}
			}

            if (ratt.SummonBornType == 0)
            {
                createSummon(ratt, g1);
            }
		}
		else
		{
			BulletMove2(2, dt);
		}
	}

    /// <summary>
    /// 
    /// </summary>
    /// <param name="dt"></param>
    private void ControlBt3(float dt)
    {
        // Recomputes the reset destination every frame, but with the shooter's current y instead
        // of 0. The flight also ends when isPaoEnd is set.
        UnitySystemConf.RoleAttackBase ratt = GetAttBase();
		int times = ratt.pramcan1;
		float poss = 0;

        BaseUnitAI selfBu = selfObject.GetComponent<BaseUnitAI>();
		Vector3 selfPos = selfBu.getPostion();
        Vector3 vec3;

        if (ratt.pramcan1 == 1)
        {
			times = ratt.pramcan2;
			if ((int)selfBu.myTeam == 0)
			{
                vec3 = new Vector3(selfPos.x + times * 0.3f - poss + (baseBt.curreWave - 1) * 10, selfPos.y, baseBt.BattleMidZ);
			}
			else
			{
                vec3 = new Vector3(selfPos.x - times * 0.3f - poss + (baseBt.curreWave - 1) * 10, selfPos.y, baseBt.BattleMidZ);
			}
		}
		else
		{
			times = ratt.pramcan2;
            poss = selfPos.x + 3.6f;
            vec3 = new Vector3(selfPos.x + times * 0.3f - poss + (baseBt.curreWave - 1) * 10, selfPos.y, baseBt.BattleMidZ);
        }

        setTargetPos(vec3, vec3);

		if (IsReachDst(3) || isPaoEnd)
        {
            gameObject.SetActive(false);
			OnHitEffect(GetComponent<Bullet_tg>(), bullet_tg_type);

            if (demList != null)
            {
                foreach (GameObject hitobj in demList)
                {
                    if (null != selfBu)
                    {
                        onBulletHited(hitobj, ratt);
                    }
                }
            }

            if (ratt.SummonBornType == 0)
            {
                createSummon(ratt, m_vLogicPt);
            }
        }
        else
        {
            BulletMove2(3, dt);
        }
	}

    /// <summary>
    /// 
    /// </summary>
    /// <param name="dt"></param>
    private void ControlBt5(float dt)
    {
        // Same as ControlBt1 but without a summon. It does not check ratt for null.
        if (isDestroyed)
        {
            return;
        }

        if (IsReachDst(5))
        {
            isDestroyed = true;
            UnitySystemConf.RoleAttackBase ratt = GetAttBase();
            if (demList != null)
            {
                for (int i = 0; i < demList.Count; i++)
                {
					// One hit effect plays per listed unit, each placed at that unit.
					OnHitEffect(GetComponent<Bullet_tg>(), demList[i]);

                    onBulletHited(demList[i], ratt);
                }
            }
		}
        else
        {
            BulletMove2(5, dt);
        }
    }
	
    /// <summary>
    /// 
    /// </summary>
    /// <param name="dt"></param>
	private void ControlBt6(float dt)
	{
		// Sweeps along x only. Each listed unit within 0.6 of the logical x is hit once and
		// removed from demList. Example: logical x 3.0 hits a unit at 3.5.
		float rangStep = 0.6f;

		if (!IsReachDst(3))
		{
            UnitySystemConf.RoleAttackBase ratt = GetAttBase();
            // The logical point steps at move speed and the visible one at fViewSpeed. Both keep
            // their own y and z.
            float dis = bullet.bulletAttribute.m_MoveSpeed * dt;
			transform.position = Vector3.MoveTowards(transform.position, new Vector3(bullet_tg_type.x, transform.position.y, transform.position.z), fViewSpeed * dt);
			m_vLogicPt = Vector3.MoveTowards(m_vLogicPt, new Vector3(m_vLogicDest.x, m_vLogicPt.y, m_vLogicPt.z), dis);

			if (demList != null)
			{
				for (int i = 0; i < demList.Count; i++)
				{
					if (Mathf.Abs(m_vLogicPt.x - demList[i].transform.position.x) <= rangStep)
					{
                        OnHitEffect(GetComponent<Bullet_tg>(), demList[i]);

                        onBulletHited(demList[i], ratt);

                        demList.Remove(demList[i]);
					}
				}
			}
		}
		else
		{
            gameObject.SetActive(false);
        }
	}

    /// <summary>
    /// Places each configured effect at the target's point chosen by the prefab's
    /// PartoceSystemManager.EffPosSet. For flying targets y is forced to 0, and the yaw follows the
    /// shooter's RotTform minus 90. An entry is skipped when its path is empty or "0", the prefab
    /// is missing, or it has no PartoceSystemManager. Column 1 is the scale and goes through
    /// float.Parse.
    /// </summary>
    private void OnHitEffect(Bullet_tg eff)
	{
		if (eff.bot_eff == null || eff.bot_eff.Count == 0)
		{
			return;
		}

		if (!string.IsNullOrEmpty(eff.bindTargetSE))
		{
			MusicPlayer.StartPlayMusic(eff.bindTargetSE, false);
		}

		for (int i = 0; i < eff.bot_eff.Count; i++)
		{
			var effpath = eff.bot_eff[i][0];

			if (effpath == string.Empty)
			{
				continue;
			}

			if (effpath == "0")
			{
				continue;
			}

            UnityEngine.GameObject effPrefab = Game.ResourceManager.Instance.TryGetResObj(effpath, null, null, true, true, ResMgr.Resource.UFResUseType.Prefab_PersistantArt) as UnityEngine.GameObject;
            if (effPrefab == null)
            {
                continue;
            }

            PartoceSystemManager temp = effPrefab.GetComponent<PartoceSystemManager>();
            if (temp == null)
            {
                continue;
            }

            float points = float.Parse(eff.bot_eff[i][1]);

            UnitySystemConf.PosEff EffPosSet = temp.EffPosSet;
            Vector3 vec = BaseUnitAI.PosDef2Pos(EffPosSet, target.GetComponent<BaseUnitAI>(), Vector3.zero);
            if (target.GetComponent<BaseUnitAI>().baseRs.isFlight)
            {
                vec.y = 0;
            }

            BaseUnitAI selfBu = selfObject.GetComponent<BaseUnitAI>();
            Quaternion rot = Quaternion.Euler(new Vector3(0, selfBu.RotTform.rotation.eulerAngles.y - 90, 0));

            // Pooled effects are registered with baseBt.addGlobalHitEffs.
            UnityEngine.GameObject fireeff = EffectsPool.newEffect(effPrefab.name, points, vec);
            if (null != fireeff)
            {
                fireeff.transform.position = vec;
                fireeff.transform.rotation = rot;
                
                baseBt.addGlobalHitEffs(fireeff);
            }
		}
	}

    /// <summary>
    /// Places the effects at a fixed position and needs no PartoceSystemManager. The yaw turns 180
    /// when the shooter is right of that position.
    /// </summary>
    private void OnHitEffect(Bullet_tg eff, Vector3 v3pos)
    {
        if (eff.bot_eff == null || eff.bot_eff.Count == 0)
        {
            return;
        }

        if (!string.IsNullOrEmpty(eff.bindTargetSE))
        {
            MusicPlayer.StartPlayMusic(eff.bindTargetSE, false);
        }

        for (int i = 0; i < eff.bot_eff.Count; i++)
        {
            var effpath = eff.bot_eff[i][0];

            if (effpath == string.Empty)
            {
                continue;
            }

            if (effpath == "0")
            {
                continue;
            }

            UnityEngine.GameObject effPrefab = Game.ResourceManager.Instance.TryGetResObj(effpath, null, null, true, true, ResMgr.Resource.UFResUseType.Prefab_PersistantArt) as UnityEngine.GameObject;
            if (effPrefab == null)
            {
                continue;
            }

            float points = float.Parse(eff.bot_eff[i][1]);

            Quaternion rot = Quaternion.identity;
            BaseUnitAI selfBu = selfObject.GetComponent<BaseUnitAI>();
            if (selfBu != null)
            {
                if (selfBu.transform.position.x > v3pos.x)
                {
                    rot = Quaternion.Euler(new Vector3(0, 180f, 0));
                }
            }
            
            UnityEngine.GameObject fireeff = EffectsPool.newEffect(effPrefab.name, points, v3pos);
            if (null != fireeff)
            {
                fireeff.transform.position = v3pos;
                fireeff.transform.rotation = rot;
                
                baseBt.addGlobalHitEffs(fireeff);
            }
        }
    }

    /// <summary>
    /// Places the effects at the given unit's EffPosSet point with identity rotation, so each of
    /// several units can get its own effect.
    /// </summary>
    private void OnHitEffect(Bullet_tg eff, UnityEngine.GameObject tg)
    {
        if (eff.bot_eff == null || eff.bot_eff.Count == 0)
        {
            return;
        }

        if (!string.IsNullOrEmpty(eff.bindTargetSE))
        {
            MusicPlayer.StartPlayMusic(eff.bindTargetSE, false);
        }

        for (int i = 0; i < eff.bot_eff.Count; i++)
        {
            var effpath = eff.bot_eff[i][0];

            if (effpath == string.Empty)
            {
                continue;
            }

            if (effpath == "0")
            {
                continue;
            }

            UnityEngine.GameObject effPrefab = Game.ResourceManager.Instance.TryGetResObj(effpath, null, null, true, true, ResMgr.Resource.UFResUseType.Prefab_PersistantArt) as UnityEngine.GameObject;
            if (effPrefab == null)
            {
                continue;
            }

            PartoceSystemManager temp = effPrefab.GetComponent<PartoceSystemManager>();
            if (temp == null)
            {
                continue;
            }

            float points = float.Parse(eff.bot_eff[i][1]);

            UnitySystemConf.PosEff EffPosSet = temp.EffPosSet;
            Vector3 vec = BaseUnitAI.PosDef2Pos(EffPosSet, tg.GetComponent<BaseUnitAI>(), Vector3.zero);

            UnityEngine.GameObject fireeff = EffectsPool.newEffect(effPrefab.name, points, vec);
            if (null != fireeff)
            {
                fireeff.transform.position = vec;
                fireeff.transform.rotation = Quaternion.identity;
                
                baseBt.addGlobalHitEffs(fireeff);
            }
        }
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="caseInt"></param>
    /// <param name="dt"></param>
    private void BulletMove(int caseInt, float dt)
	{
        // Takes the logical step first. Straight bullets then look at the target's FireTargetPos
        // bone, turn the yaw by -90, and move the transform toward it at fViewSpeed.
        logicMove(dt, caseInt);

        if (m_BulType > 0.05f)
        {
            return;
        }

        if (null != target.gameObject)
		{
			Vector3 aimPos = target.GetComponent<BaseUnitAI>().getOrgBonePos((UnitySystemConf.PosEff)FireTargetPos) + target.transform.position;
			transform.LookAt(aimPos);
			transform.rotation = Quaternion.Euler(new Vector3(transform.rotation.eulerAngles.x, (transform.rotation.eulerAngles.y - 90), transform.rotation.eulerAngles.z));
			transform.position = Vector3.MoveTowards(transform.position, aimPos, fViewSpeed * dt);
		}
	}

    /// <summary>
    /// 
    /// </summary>
    /// <param name="caseInt"></param>
    /// <param name="dt"></param>
    private void BulletMove2(int caseInt, float dt)
    {
        // The logical step comes first, so arrival tests see the new point. Parabolic bullets stop
        // here and leave the transform to CParabolaMove. With case 3 the aim is bullet_tg_type
        // instead of the target bone.
        logicMove(dt, caseInt);

        if (m_BulType > 0.05f)
        {
            return;
        }

        if (null != target.gameObject)
        {
            BaseUnitAI targetAI = target.GetComponent<BaseUnitAI>();
            Vector3 aimPos = targetAI.getOrgBonePos((UnitySystemConf.PosEff)FireTargetPos) + target.transform.position;
            if (3 == caseInt)
            {
                aimPos = bullet_tg_type;
            }

			// rotation the bullet.
            float offV3 = aimPos.y - transform.position.y;
            float offV1 = aimPos.x - transform.position.x;
            float offV2 = aimPos.z - transform.position.z;

            // Rotation only updates when the x offset exceeds 0.05, which keeps the ratios below
            // from dividing by near zero.
            if (Mathf.Abs(offV1) > 0.05f)
            {
                // Atan of the absolute ratios gives angles of 0 to 90 degrees; the signs then pick
                // the quadrant.
                float angleZ = Mathf.Atan(Mathf.Abs(offV3 / offV1));
                angleZ = angleZ * Mathf.Rad2Deg;
                if (offV3 < 0)
                {
                    angleZ = -angleZ;
                }

                // Example: offV1 = -2 and offV2 = 1 give atan(0.5) ≈ 26.6°. offV2 is not negative,
                // so the sign stays, and adding 180 gives 206.6°.
                float angleY = Mathf.Atan(Mathf.Abs(offV2 / offV1));
                angleY = angleY * Mathf.Rad2Deg;
                if (offV1 < 0.0)
                {
                    if (offV2 < 0)
                    {
                        angleY = -angleY;
                    }

                    angleY += 180;
                }
                else
                {
                    if (offV2 > 0)
                    {
                        angleY = -angleY;
                    }
                }

                this.transform.rotation = Quaternion.Euler(new Vector3(0, angleY , angleZ));
            }

            // move bullet.
            Vector3 tDir = aimPos - this.transform.position;
            tDir = Vector3.Normalize(tDir);
            this.transform.position = this.transform.position + tDir * fViewSpeed * dt;

            // Snaps to aimPos once the step has passed it on x in the direction of travel.
            if (m_bulDir2Right)
            {
                if (this.transform.position.x > aimPos.x)
                {
                    this.transform.position = aimPos;
                }
            }
            else
            {
                if (this.transform.position.x < aimPos.x)
                {
                    this.transform.position = aimPos;
                }
            }
        }
    }

    /// <summary>
    /// 子弹逻辑坐标移动
    /// </summary>
    /// <param name="dt"></param>
    /// <param name="caseInt"></param>
    private void logicMove(float dt, int caseInt)
    {
        // Without a target the logical point stays put. MoveTowards never passes its goal.
        if (null == target)
        {
            return;
        }
        
        Vector3 targetPt = target.transform.position;

        if (caseInt == 3)
        {
            targetPt = m_vLogicDest;
        }

        float dis = bullet.bulletAttribute.m_MoveSpeed * dt;
        m_vLogicPt = Vector3.MoveTowards(m_vLogicPt, targetPt, dis);
    }
}

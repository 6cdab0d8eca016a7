using System.Collections.Generic;
using UnityEngine;
using UnitySystemConf;

/// <summary>
/// A fighting unit of the battle: its state, life and death, targeting, moving and the attacks and
/// skills it casts. BetterMain drives it through myUpdate; PlayerTeamAI and EmenyTeamAI say which
/// lists hold its enemies and teammates. Hits go through BetterMain.BaseAttackUnit with the values
/// of the attack entry (RoleAttackBase) being cast.
/// </summary>
public class BaseUnitAI : BaseUnitAIBase
{
    /// <summary>
    /// The lock value that BetterMain compares eLockType with.
    /// </summary>
    public static class LockType
    {
        public const CharLockType None = CharLockType.eLT_UnLocked;
    }

    /// <summary>
    /// unit_statues values: 敌死亡 is the dead state (UNIT_DEAD), 空闲 the idle one (UNIT_NORMAL).
    /// </summary>
    public static class statues
    {
        public const int 空闲 = UNIT_NORMAL;
        public const int 敌死亡 = UNIT_DEAD;
    }

    /// <summary>
    /// Seconds between the AI starts of neighbouring slots, so a team does not act on one step.
    /// </summary>
    public static float s_fAIDelayCell = 0.2f;
    /// <summary>
    /// Last unit serial handed out; each unit takes the next one in Awake.
    /// </summary>
    public static ulong m_sID = 0;

    public TrigerSkillBase trigerSkill;
    /// <summary>
    /// Seconds left before the next normal attack.
    /// </summary>
    public float skillcd = 0f;
    public GameObject m_savedTarget;
    /// <summary>
    /// Battle time (seconds) of the last attack this unit made.
    /// </summary>
    public float LastAttTime = 0f;
    /// <summary>
    /// Seconds left of the active skill being cast; 0 when none is.
    /// </summary>
    public float GroupSkillFnshTm = 0f;
    public Color SnapColor = Color.white;
    public bool SnapAddtive = false;
    public string UnitName;
    public bool IsSummon = false;
    public GameObject SummonOwner;
    /// <summary>
    /// Life of a summon in seconds; 0 or less lives until killed.
    /// </summary>
    public float AutoDeadTm = 0f;
    public GameObject SummonBornEff;
    public float SummonBornEffSc = 1f;
    public bool IsDarked = false;
    public bool IsBench = false;
    public GameObject m_HpRoot;

    protected bool m_bRealDead = false;
    /// <summary>
    /// Seconds the dead body stays before it is hidden; negative keeps it.
    /// </summary>
    protected float m_fDeadBodyStayTm = -1f;
    protected bool m_NewAILogic = false;
    protected byte m_byDropIdxBegin = 0;
    protected byte m_byDropIdxEnd = 0;
    protected bool m_bHasDrop = false;

    private ulong m_uID;
    private float m_fAIDelay = 0f;
    private bool m_bMoving = false;
    private Vector3 m_vMoveDst;
    private float m_fLifeTm = 0f;

    // The active skill being cast: its group, the index of the action running and the time left
    // before the next action fires.
    private UnitSkillBase m_curSkill = null;
    private int m_curSkillAct = 0;
    private float m_fSkillActTm = 0f;
    private bool m_bGunSkill = false;
    private GameObject m_SkillTarget = null;

    private readonly List<BaseUnitAI> m_DeadBeChecked = new List<BaseUnitAI>();
    private readonly List<GameObject> m_OwnCombEffs = new List<GameObject>();
    private readonly List<stOnePlayerSnapshoot> m_Snaps = new List<stOnePlayerSnapshoot>();
    private int m_nSnapLeft = 0;
    private float m_fSnapGap = 0f;
    private float m_fSnapTm = 0f;
    private float m_fSnapLife = 0f;

    private GameObject m_RunEffect = null;
    private bool m_bRunEffOn = false;

    // Outline animation: width goes from m_fOutlineFrom to m_fOutlineTo over m_fOutlineDur.
    private bool m_bOutlineAnim = false;
    private float m_fOutlineFrom = 0f;
    private float m_fOutlineTo = 0f;
    private float m_fOutlineDur = 0f;
    private float m_fOutlineTm = 0f;

    // Pause bookkeeping so that paused effects resume as they were.
    private readonly List<ParticleSystem> m_PausedParticles = new List<ParticleSystem>();

    #region Set up

    public void Awake()
    {
        ++m_sID;
        m_uID = m_sID;
        if (m_StartEffs == null) m_StartEffs = new List<GameObject>();
        if (effSing == null) effSing = new List<GameObject>();
        if (effAttStopTemp == null) effAttStopTemp = new List<GameObject>();
        if (loopEffAtt == null) loopEffAtt = new List<GameObject>();
        if (skill_eff_list == null) skill_eff_list = new List<GameObject>();
        BodyScale = 1f;
    }

    /// <summary>
    /// Finds the combat components beside it (added before Init by BetterCreaterBase) and makes the
    /// trigger-skill script and the HP bar root.
    /// </summary>
    public override void Init(BetterMain bm)
    {
        baseBt = bm;
        baseRole = GetComponent<BaseRole>();
        baseAt = GetComponent<BaseAttack>();
        if (baseRs == null)
            baseRs = GetComponent<RoleStates>();
        if (baseRs != null)
            baseRs.Init(bm);
        if (m_Pro == null)
            m_Pro = GetComponent<HeroProperty>();
        trigerSkill = GetComponent<TrigerSkillBase>();
        if (trigerSkill == null)
            trigerSkill = gameObject.AddComponent<TrigerSkillBase>();
        if (m_HpRoot == null)
        {
            m_HpRoot = new GameObject("HpRoot");
            m_HpRoot.transform.parent = transform;
            m_HpRoot.transform.localPosition = Vector3.zero;
        }
        base.Init(bm);
    }

    /// <summary>
    /// Restarts the AI after delay seconds; with resetState the unit also leaves any skill, death
    /// or move it was in and stands idle.
    /// </summary>
    public void resetAI(float delay, bool resetState)
    {
        m_fAIDelay = delay;
        if (resetState)
        {
            m_curSkill = null;
            GroupSkillFnshTm = 0f;
            isAttack = false;
            isTouchSkillState = false;
            m_bMoving = false;
            m_bRealDead = false;
            m_DeadBeChecked.Clear();
            unit_statues = UNIT_NORMAL;
            skillcd = 0f;
            tagob = null;
        }
    }

    public void SetFightStart()
    {
        isFightSt = true;
        m_fAIDelay = 0f;
        GetGridSelf();
        if (tagob == null)
            FindNearestEmy(baseBt != null ? baseBt.curreWave : 0);
    }

    public void setTeamType(TeamType team)
    {
        myTeam = team;
        if (baseRs != null)
            baseRs.isplayer = team == TeamType.PlayerTeam;
    }

    /// <summary>
    /// Gives a summon the owner's strength: with proType 0 it keeps its own table values, any other
    /// type copies the owner's current attributes and starts at full HP.
    /// </summary>
    public void calSummonProperty(GameObject owner, byte proType)
    {
        if (owner == null || m_Pro == null || proType == 0)
            return;
        HeroProperty ownerPro = owner.GetComponent<HeroProperty>();
        if (ownerPro == null)
            return;
        m_Pro.m_originalPro = (float[])ownerPro.m_originalPro.Clone();
        m_Pro.m_CurPro = (float[])ownerPro.m_CurPro.Clone();
        m_Pro.curHP = m_Pro.maxHp;
    }

    #endregion

    #region Life and death

    /// <summary>
    /// Dead from the moment the death was taken (unit_statues is UNIT_DEAD), even while the body
    /// still plays its death; PlayerTeamAI.Revive brings a unit back by leaving that state.
    /// </summary>
    public bool isDead()
    {
        return unit_statues == UNIT_DEAD;
    }

    public bool isRealDead()
    {
        return m_bRealDead;
    }

    /// <summary>
    /// Called when the unit is killed: it stops its skill and movement, drops its target and its
    /// skill effects. Returns true when the death is taken; a unit already dead returns false.
    /// </summary>
    public virtual bool DeadMe(float hit, GameObject killer = null)
    {
        if (unit_statues == UNIT_DEAD)
            return false;
        if (m_Pro != null && m_Pro.curHP > 0f && hit > 0f)
            m_Pro.curHP = 0f;
        stopSkill();
        isAttack = false;
        m_bMoving = false;
        isRunSt = 0;
        tagob = null;
        DesLoopEffAtt();
        DelAllOwnCombEff();
        enableRunEff(false);
        if (m_HpRoot != null)
            m_HpRoot.SetActive(false);
        return true;
    }

    /// <summary>
    /// The death is final: the body plays its end and may be cleared after m_fDeadBodyStayTm.
    /// </summary>
    public virtual void real2Die()
    {
        m_bRealDead = true;
        unit_statues = UNIT_DEAD;
        DestoryEffs(m_StartEffs, false);
        DestoryEffs(effSing, false);
        DestoryEffs(effAttStopTemp, false);
        switch2DeathShader();
    }

    /// <summary>
    /// A killed enemy dies for real at once unless this unit is still casting; then it waits in
    /// the list that EndSkill settles.
    /// </summary>
    public bool canYourEnemyReal2Die()
    {
        return m_curSkill == null && !isAttack;
    }

    public void addDeadBeChecked(BaseUnitAI dead)
    {
        if (dead != null && !m_DeadBeChecked.Contains(dead))
            m_DeadBeChecked.Add(dead);
    }

    private void settleDeadBeChecked()
    {
        for (int i = 0; i < m_DeadBeChecked.Count; i++)
        {
            BaseUnitAI bu = m_DeadBeChecked[i];
            if (bu != null && bu.isDead() && !bu.isRealDead())
                bu.real2Die();
        }
        m_DeadBeChecked.Clear();
    }

    /// <summary>
    /// Ends a summon: killed without a killer and finished at once.
    /// </summary>
    public void SummonForce2Die()
    {
        if (!isDead())
        {
            if (m_Pro != null)
                m_Pro.curHP = 0f;
            DeadMe(0f, null);
        }
        if (!isRealDead())
            real2Die();
    }

    /// <summary>
    /// Whether others may pick this unit as a target.
    /// </summary>
    public bool canBeTarget()
    {
        if (isDead() || !gameObject.activeSelf)
            return false;
        if (baseRs != null && baseRs.canotBeTarget)
            return false;
        return true;
    }

    /// <summary>
    /// A unit lets the battle move to the next wave when it is not casting or moving.
    /// </summary>
    public bool isCanNextWave()
    {
        return m_curSkill == null && !m_bMoving;
    }

    #endregion

    #region Targeting

    public virtual List<BaseUnitAI> getEnemyList()
    {
        return new List<BaseUnitAI>();
    }

    public virtual List<BaseUnitAI> getTeamateList()
    {
        return new List<BaseUnitAI>();
    }

    private static int countAlive(List<BaseUnitAI> units, BaseUnitAI except)
    {
        int n = 0;
        if (units == null)
            return 0;
        for (int i = 0; i < units.Count; i++)
        {
            BaseUnitAI bu = units[i];
            if (bu == null || bu == except || bu.isDead())
                continue;
            n++;
        }
        return n;
    }

    /// <summary>
    /// True when some enemy other than the current target is alive.
    /// </summary>
    public bool hasMoreEnemy()
    {
        BaseUnitAI cur = tagob != null ? tagob.GetComponent<BaseUnitAI>() : null;
        return countAlive(getEnemyList(), cur) > 0;
    }

    /// <summary>
    /// True when a teammate other than this unit is alive.
    /// </summary>
    public bool hasMoreFriend()
    {
        return countAlive(getTeamateList(), this) > 0;
    }

    /// <summary>
    /// Takes the nearest enemy that can be a target (distance on the ground) as tagob; the wave
    /// number only matters to the lists the team classes return.
    /// </summary>
    public void FindNearestEmy(int wave)
    {
        List<BaseUnitAI> enemies = getEnemyList();
        GameObject best = null;
        float bestDist = float.MaxValue;
        if (enemies != null)
        {
            for (int i = 0; i < enemies.Count; i++)
            {
                BaseUnitAI bu = enemies[i];
                if (bu == null || !bu.canBeTarget())
                    continue;
                Vector3 d = bu.transform.position - transform.position;
                d.y = 0f;
                float dist = d.magnitude;
                if (dist < bestDist)
                {
                    bestDist = dist;
                    best = bu.gameObject;
                }
            }
        }
        tagob = best;
        if (tagob != null)
        {
            distanTp = bestDist;
            TrunSelf();
            GetUpGird();
        }
    }

    /// <summary>
    /// The unit's grid column on the battle line.
    /// </summary>
    public void GetGridSelf()
    {
        currentGrid = transform.position.x / gameGrid;
    }

    /// <summary>
    /// True when the target is within the range of the attack at index idx of the normal attacks
    /// (idx 0 when out of range of the list), or of the base role's attack distance.
    /// </summary>
    public bool isTargetInRang(int idx)
    {
        if (tagob == null)
            return false;
        BaseUnitAI targetAI = tagob.GetComponent<BaseUnitAI>();
        if (targetAI != null && targetAI.isDead())
            return false;
        return Mathf.Abs(tagob.transform.position.x - transform.position.x) <= attackRange(getNormalAtt(idx));
    }

    private float attackRange(RoleAttackBase ra)
    {
        float range = baseRole != null ? baseRole.attack_distance : 0.5f;
        if (ra != null && ra.att_far * gameGrid > range)
            range = ra.att_far * gameGrid;
        return range;
    }

    /// <summary>
    /// True when a living unit of either side other than this one stands within radius of pos.
    /// </summary>
    public bool isTargetPosOccupied(Vector3 pos, float radius)
    {
        List<BaseUnitAI> all = new List<BaseUnitAI>();
        List<BaseUnitAI> a = getEnemyList();
        List<BaseUnitAI> b = getTeamateList();
        if (a != null) all.AddRange(a);
        if (b != null) all.AddRange(b);
        for (int i = 0; i < all.Count; i++)
        {
            BaseUnitAI bu = all[i];
            if (bu == null || bu == this || bu.isDead())
                continue;
            Vector3 d = bu.transform.position - pos;
            d.y = 0f;
            if (d.magnitude < radius)
                return true;
        }
        return false;
    }

    /// <summary>
    /// The single target of an attack entry: the saved target for entries that must keep it, else
    /// the current target, else the nearest enemy.
    /// </summary>
    public GameObject GetTheOneTg(RoleAttackBase ra)
    {
        if (ra != null && ra.needSaveTarget && m_savedTarget != null)
            return m_savedTarget;
        if (tagob != null)
        {
            BaseUnitAI targetAI = tagob.GetComponent<BaseUnitAI>();
            if (targetAI == null || targetAI.canBeTarget())
                return tagob;
        }
        FindNearestEmy(baseBt != null ? baseBt.curreWave : 0);
        return tagob;
    }

    /// <summary>
    /// Targets of an attack entry: for the target types that hit around ("2") every enemy within
    /// its range of the main target, for "0" the unit itself, otherwise the main target alone. The
    /// index is the entry's 1-based place in the list it came from.
    /// </summary>
    public List<GameObject> SetTargetList(RoleAttackBase ra, int index)
    {
        List<GameObject> list = new List<GameObject>();
        if (ra == null)
            return list;
        if (ra.skill_type_tg == "0")
        {
            list.Add(gameObject);
            return list;
        }
        GameObject main = GetTheOneTg(ra);
        if (main == null)
            return list;
        if (ra.skill_type_tg == "2")
        {
            float range = attackRange(ra);
            List<BaseUnitAI> enemies = getEnemyList();
            for (int i = 0; enemies != null && i < enemies.Count; i++)
            {
                BaseUnitAI bu = enemies[i];
                if (bu == null || !bu.canBeTarget())
                    continue;
                if (Mathf.Abs(bu.transform.position.x - main.transform.position.x) <= range)
                    list.Add(bu.gameObject);
            }
            if (!list.Contains(main))
                list.Insert(0, main);
        }
        else
        {
            list.Add(main);
        }
        return list;
    }

    /// <summary>
    /// The units an attack entry damages, computed the same way as SetTargetList.
    /// </summary>
    public List<GameObject> calDamageListBySkill(RoleAttackBase ra)
    {
        return SetTargetList(ra, 0);
    }

    #endregion

    #region Attack entries

    private RoleAttackBase getNormalAtt(int idx)
    {
        if (baseAt == null || baseAt.m_Actions_pt.Count == 0)
            return null;
        if (idx < 0 || idx >= baseAt.m_Actions_pt.Count)
            idx = 0;
        return baseAt.m_Actions_pt[idx];
    }

    /// <summary>
    /// The normal attack this unit will make now (BaseAttack.currentBeha).
    /// </summary>
    public RoleAttackBase getCurRoleAtt()
    {
        if (baseAt == null || baseAt.m_Actions_pt.Count == 0)
            return null;
        return getNormalAtt(baseAt.currentBeha % baseAt.m_Actions_pt.Count);
    }

    /// <summary>
    /// The normal attack after the current one; the list wraps around.
    /// </summary>
    public RoleAttackBase getNextRoleAtt()
    {
        if (baseAt == null || baseAt.m_Actions_pt.Count == 0)
            return null;
        return getNormalAtt((baseAt.currentBeha + 1) % baseAt.m_Actions_pt.Count);
    }

    /// <summary>
    /// An attack entry by kind: 0 normal attack idx, 1 active skill group's action idx, 2 gun
    /// skill group's action idx, 3 trigger skill idx. Null when out of range.
    /// </summary>
    public RoleAttackBase getRoleAtt(byte type, byte group, byte idx)
    {
        if (baseAt == null)
            return null;
        List<RoleAttackBase> list = null;
        switch (type)
        {
            case 0:
                list = baseAt.m_Actions_pt;
                break;
            case 1:
                if (group < baseAt.m_ActionsList.Count)
                    list = baseAt.m_ActionsList[group].m_Actions;
                break;
            case 2:
                if (group < baseAt.m_GunActionsList.Count)
                    list = baseAt.m_GunActionsList[group].m_Actions;
                break;
            case 3:
                list = baseAt.m_Actions_triger;
                break;
        }
        if (list == null || idx >= list.Count)
            return null;
        return list[idx];
    }

    public UnitSkillBase GetCurrentUnitSkillBase()
    {
        return m_curSkill;
    }

    public RoleAttackBase GetCurrentSkillActionBase()
    {
        if (m_curSkill == null || m_curSkillAct < 0 || m_curSkillAct >= m_curSkill.m_Actions.Count)
            return null;
        return m_curSkill.m_Actions[m_curSkillAct];
    }

    /// <summary>
    /// The entry being cast: the skill's current action while a skill runs, else the normal attack.
    /// </summary>
    public RoleAttackBase GetCurrentRoleAttackBase()
    {
        if (m_curSkill != null)
            return GetCurrentSkillActionBase();
        return getCurRoleAtt();
    }

    #endregion

    #region Skills

    /// <summary>
    /// An active skill may start when the unit fights, stands unlocked and alive, is not silenced
    /// and casts nothing else.
    /// </summary>
    public bool canUseActiveSkill()
    {
        if (isDead() || !isFightSt || isPaused || m_curSkill != null)
            return false;
        if (eLockType != CharLockType.eLT_UnLocked)
            return false;
        if (baseRs != null && baseRs.canotSkill)
            return false;
        if (baseAt == null)
            return false;
        return isGunSkill ? baseAt.m_GunActionsList.Count > 0 : baseAt.m_ActionsList.Count > 0 || (baseAt.kill_action != null && baseAt.kill_action.m_Actions.Count > 0);
    }

    /// <summary>
    /// Starts the active skill (gunIdx below 0) or the gun skill gunIdx. The active skill is the
    /// unit's first skill group, or else its rage skill (kill_action: a hero's UseSkill and the
    /// skills it chains). An active skill spends the unit's rage (curMP) and empties the charge
    /// sprite. False when the skill cannot start.
    /// </summary>
    public bool SkillStart(UISprite charge, GameObject button, int gunIdx)
    {
        if (!canUseActiveSkill())
            return false;
        UnitSkillBase skill = null;
        if (gunIdx >= 0)
        {
            if (gunIdx < baseAt.m_GunActionsList.Count)
                skill = baseAt.m_GunActionsList[gunIdx];
        }
        else if (baseAt.m_ActionsList.Count > 0)
        {
            skill = baseAt.m_ActionsList[0];
        }
        else
        {
            skill = baseAt.kill_action;
        }
        if (skill == null || skill.m_Actions.Count == 0)
            return false;
        GameObject target = GetTheOneTg(skill.m_Actions[0]);
        if (target == null)
            return false;

        m_bGunSkill = gunIdx >= 0;
        m_curSkill = skill;
        m_curSkillAct = 0;
        m_fSkillActTm = 0f;
        m_SkillTarget = target;
        m_savedTarget = target;
        baseAt.CurActSkillAction = skill;
        GroupSkillFnshTm = skill.grouptime / 1000f;
        isAttack = true;
        isTouchSkillState = true;
        if (!m_bGunSkill && m_Pro != null)
            m_Pro.curMP = 0f;
        if (charge != null)
            charge.fillAmount = 0f;
        faceTarget(target, 0, true);
        return true;
    }

    /// <summary>
    /// Casts the active skill by itself once the rage is full.
    /// </summary>
    public bool autoActiveSkill()
    {
        if (!canUseActiveSkill() || m_Pro == null)
            return false;
        if (m_Pro.curMP < m_Pro.m_Mp)
            return false;
        isGunSkill = false;
        return SkillStart(null, null, -1);
    }

    /// <summary>
    /// Runs the actions of the skill being cast, one after another, each after its sing time.
    /// </summary>
    private void updateSkill(float dt)
    {
        if (m_curSkill == null)
            return;
        GroupSkillFnshTm -= dt;
        m_fSkillActTm -= dt;
        if (m_fSkillActTm > 0f)
            return;
        if (m_curSkillAct >= m_curSkill.m_Actions.Count)
        {
            EndSkill();
            return;
        }
        RoleAttackBase ra = m_curSkill.m_Actions[m_curSkillAct];
        doAttack(ra, m_SkillTarget);
        m_fSkillActTm = Mathf.Max(ra.sing_time, 0) / 1000f;
        m_curSkillAct++;
    }

    /// <summary>
    /// One attack of an entry: faces the target, plays the entry's animation and sound, then hits
    /// every unit it reaches through BetterMain.BaseAttackUnit.
    /// </summary>
    private void doAttack(RoleAttackBase ra, GameObject target)
    {
        if (ra == null)
            return;
        if (target == null || (target.GetComponent<BaseUnitAI>() != null && target.GetComponent<BaseUnitAI>().isDead()))
            target = GetTheOneTg(ra);
        if (target == null)
            return;
        faceTarget(target, 0, true);
        playAnim(ComFunc.isStringValued(ra.attackAnimiName) ? ra.attackAnimiName : UNIT_ATTACK_ANIMA, WrapMode.Once);
        if (ComFunc.isStringValued(ra.se1))
            MusicPlayer.StartPlayMusic(ra.se1, false, 1f, true);
        ShakeCamer(ra.shakeid);
        if (baseBt != null)
            LastAttTime = baseBt.m_uiBattleTime;
        if (baseBt == null || m_Pro == null)
            return;
        List<GameObject> targets = calDamageListBySkill(ra);
        if (targets.Count == 0)
            targets.Add(target);
        for (int i = 0; i < targets.Count; i++)
        {
            HeroProperty pro = targets[i].GetComponent<HeroProperty>();
            if (pro == null)
                continue;
            baseBt.BaseAttackUnit(pro, m_Pro, ra.eff1, ra.efflv1, ra.eff2, ra.effid3, ra.skill_id, ra.addpow);
        }
    }

    /// <summary>
    /// Ends the skill being cast: effects go, the unit stands idle and the enemies it killed
    /// meanwhile die for real; then the battle looks at its end again.
    /// </summary>
    public void EndSkill()
    {
        stopSkill();
        if (!isDead())
            switch2IdleAction();
        recheckBattleEnd();
    }

    /// <summary>
    /// A wave cleared or a team fallen while this unit was still attacking ends now that it stands
    /// idle: BetterMain.ShowNextButton and ShowMyDead wait for every attacker.
    /// </summary>
    private void recheckBattleEnd()
    {
        if (baseBt != null && baseBt.isStartBetter)
        {
            baseBt.setReady2NextWave();
            baseBt.ShowMyDead();
        }
    }

    private void stopSkill()
    {
        m_curSkill = null;
        m_curSkillAct = 0;
        m_SkillTarget = null;
        GroupSkillFnshTm = 0f;
        isAttack = false;
        isTouchSkillState = false;
        isGunSkill = false;
        if (baseAt != null)
            baseAt.CurActSkillAction = null;
        DestoryEffs(m_StartEffs, false);
        DestoryEffs(effSing, false);
        DesLoopEffAtt();
        settleDeadBeChecked();
    }

    /// <summary>
    /// Ends the skill as broken: its running action is marked interrupted first.
    /// </summary>
    public void EndSkillDaDuan()
    {
        RoleAttackBase ra = GetCurrentSkillActionBase();
        if (ra != null)
            ra.isDaduan = true;
        EndSkill();
    }

    /// <summary>
    /// Breaks the skill being cast; false when there is none.
    /// </summary>
    public bool interuptSkill()
    {
        if (m_curSkill == null)
            return false;
        EndSkillDaDuan();
        return true;
    }

    /// <summary>
    /// Whether a hit of interrupt kind stopType gets through: true when no skill runs, or when the
    /// running action lists stopType among the kinds that break its sing or channel (then the skill
    /// is broken). False when the skill withstands it.
    /// </summary>
    public bool CheckInteruptSkill(int stopType)
    {
        RoleAttackBase ra = GetCurrentSkillActionBase();
        if (m_curSkill == null || ra == null)
            return true;
        if (hasBreakType(ra.singBrackType, stopType) || hasBreakType(ra.chanBrackType, stopType))
        {
            EndSkillDaDuan();
            return true;
        }
        return false;
    }

    private static bool hasBreakType(string types, int stopType)
    {
        if (string.IsNullOrEmpty(types))
            return false;
        string[] parts = types.Split(';', '|', ',');
        for (int i = 0; i < parts.Length; i++)
        {
            int v;
            if (int.TryParse(parts[i].Trim(), out v) && v == stopType)
                return true;
        }
        return false;
    }

    #endregion

    #region Update

    /// <summary>
    /// One battle step: the body of a dead unit, afterimages, floating, the trigger skills and the
    /// rage that fills with time (RoleStates), the summon's life, then the fight itself (skill,
    /// target, move, normal attack). A hero also lets the battle start the
    /// wave's fight once it has come near enough (BetterMain.FightStart).
    /// </summary>
    public void myUpdate(float dt)
    {
        updateSnaps(dt);
        updateOutline(dt);
        if (isDead())
        {
            if (m_fDeadBodyStayTm > 0f)
            {
                m_fDeadBodyStayTm -= dt;
                if (m_fDeadBodyStayTm <= 0f)
                {
                    m_fDeadBodyStayTm = 0f;
                    showRender(false);
                }
            }
            return;
        }
        if (isPaused || eLockType == CharLockType.eLT_Locked)
            return;
        if (isFloating())
            OnFloatingRefresh(dt);
        if (trigerSkill != null)
            trigerSkill.myUpdate(dt);
        if (baseRs != null)
            baseRs.myUpdate(dt);
        if (IsSummon && AutoDeadTm > 0f)
        {
            m_fLifeTm += dt;
            if (m_fLifeTm >= AutoDeadTm)
            {
                SummonForce2Die();
                return;
            }
        }
        if (m_fAIDelay > 0f)
        {
            m_fAIDelay -= dt;
            return;
        }
        if (m_bMoving)
        {
            moveStep(dt);
            return;
        }
        if (!isFightSt || !isON)
            return;
        if (myTeam == TeamType.PlayerTeam && baseBt != null && !baseBt.m_Fighting)
            baseBt.FightStart();
        if (m_curSkill != null)
        {
            updateSkill(dt);
            return;
        }
        if (skillcd > 0f)
            skillcd -= dt;
        if (baseRs != null && (baseRs.isFlight || baseRs.isMoving))
            return;
        if (tagob == null || !tagob.activeSelf || (tagob.GetComponent<BaseUnitAI>() != null && !tagob.GetComponent<BaseUnitAI>().canBeTarget()))
            FindNearestEmy(baseBt != null ? baseBt.curreWave : 0);
        if (tagob == null)
        {
            if (isRunSt != 0)
                switch2IdleAction();
            return;
        }
        RoleAttackBase ra = getCurRoleAtt();
        if (!isTargetInRang(baseAt != null ? baseAt.currentBeha : 0))
        {
            if (baseRs == null || !baseRs.canotMoving)
                chase(dt, ra);
            return;
        }
        if (isRunSt != 0)
            switch2IdleAction();
        if (skillcd > 0f || ra == null || (baseRs != null && baseRs.canotNurmalAtt))
            return;
        GameObject target = tagob;
        isAttack = true;
        doAttack(ra, target);
        isAttack = false;
        BaseUnitAI hit = target.GetComponent<BaseUnitAI>();
        if (hit != null && hit.isDead())
            recheckBattleEnd();
        skillcd = Mathf.Max(ra.attack_cd, 0) / 1000f;
        if (baseAt != null && baseAt.m_Actions_pt.Count > 0)
            baseAt.currentBeha = (baseAt.currentBeha + 1) % baseAt.m_Actions_pt.Count;
    }

    private float moveSpeed()
    {
        if (baseRole == null)
            return 1.2f;
        // run_speed is a distance per 1/30 s frame.
        float v = baseRole.run_speed * 30f;
        if (baseRole.isPaiLei)
            v *= baseRole.speedcan / baseRole.run_speed;
        return v;
    }

    private void chase(float dt, RoleAttackBase ra)
    {
        float range = attackRange(ra);
        Vector3 pos = transform.position;
        float dx = tagob.transform.position.x - pos.x;
        float step = Mathf.Min(moveSpeed() * dt, Mathf.Max(Mathf.Abs(dx) - range, 0f));
        pos.x += (dx >= 0f ? step : -step);
        transform.position = pos;
        GetGridSelf();
        if (isRunSt == 0)
            switch2RunAction();
    }

    private void moveStep(float dt)
    {
        Vector3 pos = transform.position;
        Vector3 d = m_vMoveDst - pos;
        d.y = 0f;
        float step = moveSpeed() * dt;
        if (d.magnitude <= step)
        {
            transform.position = new Vector3(m_vMoveDst.x, pos.y, m_vMoveDst.z);
            RestAIMov();
            return;
        }
        transform.position = pos + d.normalized * step;
        GetGridSelf();
    }

    /// <summary>
    /// Walks the unit to dst, away from the fight, running.
    /// </summary>
    public void setMoveDst(Vector3 dst)
    {
        m_vMoveDst = dst;
        m_bMoving = true;
        faceTarget(new Vector3(dst.x, transform.position.y, dst.z), false);
        switch2RunAction();
    }

    /// <summary>
    /// Stops a walk or a displacement and stands idle where it is.
    /// </summary>
    public void RestAIMov()
    {
        m_bMoving = false;
        if (baseRole != null)
            baseRole.isPaiLei = false;
        GetGridSelf();
        if (!isDead())
            switch2IdleAction();
    }

    public bool isMoving()
    {
        return m_bMoving || isRunSt != 0;
    }

    public bool isAttacking()
    {
        return isAttack || m_curSkill != null;
    }

    public void setPosition(Vector3 pos)
    {
        transform.position = pos;
        GetGridSelf();
    }

    public Vector3 getPostion()
    {
        return transform.position;
    }

    #endregion

    #region Pause and lock

    public void OnPausedAI()
    {
        isPaused = true;
        setAnimSpeed(0f);
    }

    public void OnPlayAI()
    {
        isPaused = false;
        setAnimSpeed(1f);
    }

    public void Lock()
    {
        eLockType = CharLockType.eLT_Locked;
        setAnimSpeed(0f);
        OnPausedSameEffect();
    }

    public void Unlock()
    {
        eLockType = CharLockType.eLT_UnLocked;
        setAnimSpeed(1f);
        OnPlaySameEffect();
    }

    private void setAnimSpeed(float speed)
    {
        Animation anim = getAnimation();
        if (anim == null)
            return;
        foreach (AnimationState state in anim)
        {
            state.speed = speed;
        }
    }

    private IEnumerable<List<GameObject>> effectLists()
    {
        yield return m_StartEffs;
        yield return effSing;
        yield return loopEffAtt;
        yield return effAttStopTemp;
        yield return m_OwnCombEffs;
    }

    /// <summary>
    /// Pauses the particles of this unit's skill effects.
    /// </summary>
    public void OnPausedSameEffect()
    {
        foreach (List<GameObject> list in effectLists())
        {
            if (list == null)
                continue;
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i] == null)
                    continue;
                ParticleSystem[] ps = list[i].GetComponentsInChildren<ParticleSystem>();
                for (int j = 0; j < ps.Length; j++)
                {
                    ps[j].Pause();
                    m_PausedParticles.Add(ps[j]);
                }
            }
        }
    }

    /// <summary>
    /// Plays on the particles that OnPausedSameEffect paused.
    /// </summary>
    public void OnPlaySameEffect()
    {
        for (int i = 0; i < m_PausedParticles.Count; i++)
        {
            if (m_PausedParticles[i] != null)
                m_PausedParticles[i].Play();
        }
        m_PausedParticles.Clear();
    }

    #endregion

    #region Hits and actions

    /// <summary>
    /// A hit lands on the unit: it plays the hit reaction unless it is dead, flying or casting.
    /// </summary>
    public void Hitme(Bullet_tg bullet)
    {
        if (isDead() || isAttacking())
            return;
        if (baseRs != null && baseRs.isFlight)
            return;
        Animation anim = getAnimation();
        if (anim != null && anim[UNIT_BEATTACK_ANIMA] != null)
        {
            anim[UNIT_BEATTACK_ANIMA].wrapMode = WrapMode.Once;
            anim.Play(UNIT_BEATTACK_ANIMA);
            anim.CrossFadeQueued(UNIT_NORMAL_ANIMA);
        }
    }

    /// <summary>
    /// Called when a one-shot animation ends (ObjectOption sends "idle"): back to the idle loop
    /// unless the unit is dead, or unless it is casting and force is not set.
    /// </summary>
    public void idle(bool force)
    {
        if (isDead())
            return;
        if (!force && m_curSkill != null)
            return;
        switch2IdleAction();
    }

    /// <summary>
    /// Plays the animation of a unit state number (UNIT_NORMAL, UNIT_RUN, UNIT_ATTACK...).
    /// </summary>
    public void SetPlayerAnimi(int state)
    {
        switch (state)
        {
            case UNIT_RUN:
                switch2RunAction();
                break;
            case UNIT_ATTACK:
            case UNIT_ATTACK_LOOP:
                playAnim(UNIT_ATTACK_ANIMA, state == UNIT_ATTACK_LOOP ? WrapMode.Loop : WrapMode.Once);
                break;
            case UNIT_DEAD:
                switch2DeadAction(StateLogic.Enum_Dead.normal);
                break;
            default:
                switch2IdleAction();
                break;
        }
    }

    public void switch2IdleAction()
    {
        isRunSt = 0;
        animation_name = UNIT_NORMAL_ANIMA;
        Animation anim = getAnimation();
        if (anim != null && anim[UNIT_NORMAL_ANIMA] != null)
        {
            anim[UNIT_NORMAL_ANIMA].wrapMode = WrapMode.Loop;
            anim.CrossFade(UNIT_NORMAL_ANIMA, animi_xi);
        }
        enableRunEff(false);
    }

    public void switch2RunAction()
    {
        isRunSt = 1;
        animation_name = UNIT_RUN_ANIMA;
        playAnim(UNIT_RUN_ANIMA, WrapMode.Loop);
        enableRunEff(true);
    }

    public void switch2SpcIdleAction()
    {
        isRunSt = 0;
        animation_name = UNIT_SPECIALIDLE_ANIMA;
        playAnim(UNIT_SPECIALIDLE_ANIMA, WrapMode.Once);
    }

    public void switch2VerigoAction()
    {
        isRunSt = 0;
        animation_name = UNIT_VERIGO_ANIMA;
        playAnim(UNIT_VERIGO_ANIMA, WrapMode.Loop);
    }

    /// <summary>
    /// The death animation for the way the unit died: on the ground, out of a flight or out of a
    /// knock-up.
    /// </summary>
    public void switch2DeadAction(StateLogic.Enum_Dead dead)
    {
        isRunSt = 0;
        string name = UNIT_DEAD_ANIMA;
        if (dead == StateLogic.Enum_Dead.flight || dead == StateLogic.Enum_Dead.crane)
            name = UNIT_BREAKDEAD_ANIMA;
        Animation anim = getAnimation();
        if (anim == null)
            return;
        if (anim[name] == null)
            name = UNIT_DEAD_ANIMA;
        if (anim[name] != null)
        {
            anim[name].wrapMode = WrapMode.ClampForever;
            anim.Play(name);
        }
    }

    /// <summary>
    /// Turns the unit to face pos; with onlyX it faces left or right along the battle line.
    /// </summary>
    public void faceTarget(Vector3 pos, bool onlyX)
    {
        Vector3 look = onlyX ? new Vector3(pos.x, transform.position.y, transform.position.z)
            : new Vector3(pos.x, transform.position.y, pos.z);
        if ((look - transform.position).magnitude < 0.001f)
            return;
        RotTform.LookAt(look);
    }

    /// <summary>
    /// Turns the unit to face target, offset by angle degrees around the vertical axis.
    /// </summary>
    public void faceTarget(GameObject target, int angle, bool onlyX)
    {
        if (target == null)
            return;
        faceTarget(target.transform.position, onlyX);
        if (angle != 0)
            RotTform.rotation = RotTform.rotation * Quaternion.Euler(0f, angle, 0f);
    }

    /// <summary>
    /// Shakes the battle camera with the shake id of an attack; "0" or empty does nothing.
    /// </summary>
    public void ShakeCamer(string shakeid)
    {
        int id;
        if (!int.TryParse(shakeid, out id) || id == 0)
            return;
        if (BetterMain.m_comShakeCamera != null)
            BetterMain.m_comShakeCamera.StartShake(id);
    }

    #endregion

    #region Effects

    /// <summary>
    /// Destroys every effect of the list and empties it; with onlyInactive only the effects that
    /// have already ended are removed.
    /// </summary>
    public void DestoryEffs(List<GameObject> effs, bool onlyInactive)
    {
        if (effs == null)
            return;
        for (int i = effs.Count - 1; i >= 0; i--)
        {
            GameObject go = effs[i];
            if (go != null && onlyInactive && go.activeSelf)
                continue;
            if (go != null)
                Object.Destroy(go);
            effs.RemoveAt(i);
        }
    }

    public void DesLoopEffAtt()
    {
        DestoryEffs(loopEffAtt, false);
        DestoryEffs(effAttStopTemp, false);
    }

    /// <summary>
    /// Plays one skill effect: eff[0] is the effect name, eff[1] (optional) its bind point (a
    /// PosEff number) on owner. With follow the effect moves with the bind point.
    /// </summary>
    public static GameObject playSkillEffect(string[] eff, GameObject owner, Quaternion rot, bool follow = false)
    {
        if (eff == null || eff.Length == 0 || !ComFunc.isStringValued(eff[0]))
            return null;
        GameObject prefab = Game.ResourceManager.Instance.TryGetResObj(eff[0], null, null, true, true, ResMgr.Resource.UFResUseType.Prefab_GeneralArt) as GameObject;
        if (prefab == null)
            return null;
        GameObject go = playSkillEffect(prefab, owner, rot, follow);
        if (go != null && owner != null && eff.Length >= 2)
        {
            int posDef;
            BaseUnitAI bu = owner.GetComponent<BaseUnitAI>();
            if (bu != null && int.TryParse(eff[1], out posDef))
            {
                Transform bind = bu.PosDef2Transform((PosEff)posDef);
                go.transform.position = bind.position;
                if (follow)
                    go.transform.parent = bind;
            }
        }
        return go;
    }

    /// <summary>
    /// Plays an effect prefab at owner's position with rotation rot; with follow it is parented to
    /// owner.
    /// </summary>
    public static GameObject playSkillEffect(GameObject prefab, GameObject owner, Quaternion rot, bool follow = false)
    {
        if (prefab == null)
            return null;
        Vector3 pos = owner != null ? owner.transform.position : Vector3.zero;
        GameObject go = Object.Instantiate(prefab, pos, rot) as GameObject;
        if (go != null && follow && owner != null)
            go.transform.parent = owner.transform;
        return go;
    }

    /// <summary>
    /// Moves the unit's skill effects to layer, keeping objects already on excelayer.
    /// </summary>
    public void modifySkillEffectsLayer(int layer, int excelayer)
    {
        foreach (List<GameObject> list in effectLists())
        {
            if (list != null)
                ObjectManager.OnModificationLayer(list, layer, excelayer);
        }
    }

    public void restoreSkillEff2ItsOwnLayer()
    {
        foreach (List<GameObject> list in effectLists())
        {
            if (list != null)
                ObjectManager.restoreSkillEff2ItsOwnLayer(list);
        }
    }

    /// <summary>
    /// Keeps a combined (beam) effect this unit made, so it goes when the unit dies.
    /// </summary>
    public void OnSelfCreateCombEff(GameObject eff)
    {
        if (eff != null && !m_OwnCombEffs.Contains(eff))
            m_OwnCombEffs.Add(eff);
    }

    public void DelAllOwnCombEff()
    {
        DestoryEffs(m_OwnCombEffs, false);
    }

    /// <summary>
    /// The dust effect shown under the unit while it runs.
    /// </summary>
    public void setRunEffect(GameObject run)
    {
        m_RunEffect = run;
        if (m_RunEffect != null)
        {
            m_RunEffect.transform.parent = transform;
            m_RunEffect.transform.localPosition = Vector3.zero;
            m_RunEffect.SetActive(m_bRunEffOn);
        }
    }

    public void enableRunEff(bool on)
    {
        m_bRunEffOn = on;
        if (m_RunEffect != null)
            m_RunEffect.SetActive(on);
    }

    /// <summary>
    /// Darkens the body (while another unit's skill holds the screen) or gives it back its colour.
    /// </summary>
    public void setDark(bool dark)
    {
        IsDarked = dark;
        List<GameObject> objs = renderObject;
        if (objs == null)
            return;
        Color c = dark ? m_mainColor * 0.4f : m_mainColor;
        c.a = m_mainColor.a;
        for (int i = 0; i < objs.Count; i++)
        {
            if (objs[i] == null || objs[i].renderer == null)
                continue;
            Material[] mats = objs[i].renderer.materials;
            for (int j = 0; j < mats.Length; j++)
            {
                if (mats[j].HasProperty("_Color"))
                    mats[j].color = c;
            }
        }
    }

    /// <summary>
    /// Outline over the body whose width goes from 'from' to 'to' in dur seconds; all zero puts
    /// the normal shader back.
    /// </summary>
    public void setOutlineAnim(float from, float to, float dur)
    {
        if (from <= 0f && to <= 0f)
        {
            m_bOutlineAnim = false;
            switch2NormalShader();
            return;
        }
        if (!switch2OutlineAnimShader())
            return;
        m_bOutlineAnim = true;
        m_fOutlineFrom = from;
        m_fOutlineTo = to;
        m_fOutlineDur = dur;
        m_fOutlineTm = 0f;
        setOutlineWidth(dur <= 0f ? to : from);
    }

    private void updateOutline(float dt)
    {
        if (!m_bOutlineAnim)
            return;
        m_fOutlineTm += dt;
        float t = m_fOutlineDur <= 0f ? 1f : Mathf.Min(1f, m_fOutlineTm / m_fOutlineDur);
        setOutlineWidth(Mathf.Lerp(m_fOutlineFrom, m_fOutlineTo, t));
        if (t >= 1f)
            m_bOutlineAnim = false;
    }

    private void setOutlineWidth(float width)
    {
        List<GameObject> objs = renderObject;
        if (objs == null)
            return;
        for (int i = 0; i < objs.Count; i++)
        {
            if (objs[i] == null || objs[i].renderer == null)
                continue;
            Material[] mats = objs[i].renderer.materials;
            for (int j = 0; j < mats.Length; j++)
                mats[j].SetFloat("_Outline", width * 0.017f);
        }
    }

    /// <summary>
    /// Shows or hides the body and its shadow.
    /// </summary>
    public void showRender(bool show)
    {
        List<GameObject> objs = renderObject;
        if (objs != null)
        {
            for (int i = 0; i < objs.Count; i++)
            {
                if (objs[i] != null && objs[i].renderer != null)
                    objs[i].renderer.enabled = show;
            }
        }
        if (shadow != null)
            shadow.gameObject.SetActive(show && !PreformanceStrategy.Instance.bShadowOn);
    }

    /// <summary>
    /// Frees what the unit made: its effects, afterimages, run effect and model.
    /// </summary>
    public void freeRes()
    {
        DestoryEffs(m_StartEffs, false);
        DestoryEffs(effSing, false);
        DesLoopEffAtt();
        DelAllOwnCombEff();
        for (int i = 0; i < m_Snaps.Count; i++)
        {
            if (m_Snaps[i].clone != null)
                Object.Destroy(m_Snaps[i].clone);
        }
        m_Snaps.Clear();
        if (m_RunEffect != null)
        {
            Object.Destroy(m_RunEffect);
            m_RunEffect = null;
        }
        if (m_Model != null)
        {
            Object.Destroy(m_Model);
            m_Model = null;
        }
    }

    #endregion

    #region Afterimages

    /// <summary>
    /// Leaves one afterimage of the body where it stands, fading out over life seconds in
    /// SnapColor.
    /// </summary>
    public stOnePlayerSnapshoot snap_one(float life)
    {
        if (m_Model == null)
            return null;
        stOnePlayerSnapshoot snap = new stOnePlayerSnapshoot();
        snap.clone = Object.Instantiate(m_Model, m_Model.transform.position, m_Model.transform.rotation) as GameObject;
        if (snap.clone == null)
            return null;
        snap.clone.transform.localScale = m_Model.transform.lossyScale;
        ObjectOption opt = snap.clone.GetComponent<ObjectOption>();
        if (opt != null)
            snap.render.AddRange(opt.renderObject);
        snap.time0 = life;
        snap.av = SnapColor.a;
        snap.sv = life > 0f ? SnapColor.a / life : SnapColor.a;
        snap.additive = SnapAddtive;
        setSnapColor(snap, SnapColor.a);
        m_Snaps.Add(snap);
        return snap;
    }

    /// <summary>
    /// Leaves count afterimages spread evenly over the next dur seconds (a dash).
    /// </summary>
    public void snapshoots(int count, float dur)
    {
        if (count <= 0)
            return;
        m_nSnapLeft = count;
        m_fSnapGap = dur / count;
        m_fSnapTm = 0f;
        m_fSnapLife = Mathf.Max(dur, 0.1f);
    }

    /// <summary>
    /// One afterimage that grows to scaleTo times the body while it fades over life seconds.
    /// </summary>
    public void circleOutSnap(float life, float scaleTo)
    {
        stOnePlayerSnapshoot snap = snap_one(life);
        if (snap != null)
            snap.scaleto = scaleTo;
    }

    private void setSnapColor(stOnePlayerSnapshoot snap, float alpha)
    {
        Color c = SnapColor;
        c.a = alpha;
        for (int i = 0; i < snap.render.Count; i++)
        {
            if (snap.render[i] == null || snap.render[i].renderer == null)
                continue;
            Material[] mats = snap.render[i].renderer.materials;
            for (int j = 0; j < mats.Length; j++)
            {
                if (mats[j].HasProperty("_Color"))
                    mats[j].color = c;
            }
        }
    }

    private void updateSnaps(float dt)
    {
        if (m_nSnapLeft > 0)
        {
            m_fSnapTm -= dt;
            if (m_fSnapTm <= 0f)
            {
                snap_one(m_fSnapLife);
                m_nSnapLeft--;
                m_fSnapTm = m_fSnapGap;
            }
        }
        for (int i = m_Snaps.Count - 1; i >= 0; i--)
        {
            stOnePlayerSnapshoot snap = m_Snaps[i];
            snap.av -= snap.sv * dt;
            if (snap.clone == null || snap.av <= 0f)
            {
                if (snap.clone != null)
                    Object.Destroy(snap.clone);
                m_Snaps.RemoveAt(i);
                continue;
            }
            setSnapColor(snap, snap.av);
            if (snap.scaleto != 1f && snap.time0 > 0f)
            {
                float grow = (snap.scaleto - 1f) * dt / snap.time0;
                snap.clone.transform.localScale += snap.clone.transform.localScale * grow;
            }
        }
    }

    #endregion

    #region Positions

    public ObjectOption getOOption()
    {
        if (m_ObjOption == null && m_Model != null)
            m_ObjOption = m_Model.GetComponent<ObjectOption>();
        return m_ObjOption;
    }

    /// <summary>
    /// The transform of a bone position of the model; the unit's own transform without a model.
    /// </summary>
    public Transform PosDef2Transform(PosEff pos)
    {
        ObjectOption opt = getOOption();
        if (opt == null)
            return transform;
        return opt.PosDef2Transform(pos);
    }

    /// <summary>
    /// The world point of bone pos on unit, raised by offset; the origin without a unit.
    /// </summary>
    public static Vector3 PosDef2Pos(PosEff pos, BaseUnitAI unit, Vector3 offset)
    {
        if (unit == null)
            return offset;
        return unit.PosDef2Transform(pos).position + offset;
    }

    /// <summary>
    /// Records every bone position relative to the unit, as the model stands now.
    /// </summary>
    public void calOrgBonePos()
    {
        for (int i = 0; i < m_ptOgrBones.Length; i++)
        {
            m_ptOgrBones[i] = PosDef2Transform((PosEff)i).position - transform.position;
        }
    }

    /// <summary>
    /// A bone position relative to the unit, as calOrgBonePos recorded it.
    /// </summary>
    public Vector3 getOrgBonePos(PosEff pos)
    {
        int i = (int)pos;
        if (i < 0 || i >= m_ptOgrBones.Length)
            return Vector3.zero;
        return m_ptOgrBones[i];
    }

    #endregion

    #region Drops

    /// <summary>
    /// The drop indices [begin, end] this unit carries.
    /// </summary>
    public void setDropitemIdx(byte begin, byte end)
    {
        m_byDropIdxBegin = begin;
        m_byDropIdxEnd = end;
        m_bHasDrop = true;
    }

    public byte getDropitemCount()
    {
        if (!m_bHasDrop || m_byDropIdxEnd < m_byDropIdxBegin)
            return 0;
        return (byte)(m_byDropIdxEnd - m_byDropIdxBegin + 1);
    }

    #endregion
}

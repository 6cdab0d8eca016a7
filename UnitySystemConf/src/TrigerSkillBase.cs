/*
 * Counts combat events for one unit and, when a configured trigger row's condition and random roll
 * both pass, casts that row's skill and holds it on cooldown. The Set/Add/UseSkillCnt methods
 * raise counters or add states, then call GetTrigerSkillAttri, which picks a checker by
 * TrigerType; the checker scans the CData_TriggerSkill rows of that type. A passing checker adds a
 * TrigerBase carrying the skill's cooldown to trigerSkillIdList and calls DoTrigerSkillEffect,
 * which plays sounds and effects and deals damage through BetterMain. Start must run first to
 * cache components, and myUpdate must then be called each frame to run the timed trigger and count
 * down cooldowns. When a cooldown ends, Clear resets the counter that fed it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Random = UnityEngine.Random;

using System.Reflection;
using System.Xml.Serialization;
using System.Linq;



public class TrigerSkillBase : MonoBehaviour
{
    public int m_TrigerSkillId = 0;

    /// <summary>
    /// Keys: 0 counts SetBeAttackCnt calls with type 1, 1 counts calls with any other type, 2
    /// counts every such call, 3 counts crits taken and 4 counts dodges; TT_4 rows pick a key
    /// through m_Value0.
    /// </summary>
    public Dictionary<int, int> m_BeAttackCnt = new Dictionary<int, int>();									// 被攻击统计
    /// <summary>
    /// Keys: 0 counts SetAttackCnt calls with type 1, 1 counts calls with any other type, 2 counts
    /// every such call and 3 counts crits dealt; TT_2 rows pick a key through m_Value0.
    /// </summary>
    public Dictionary<int, int> m_AttackCnt = new Dictionary<int, int>();                                     // 攻击统计
    /// <summary>
    /// Keyed by skill id, counting how often each skill was used; TT_3 rows name the skill in
    /// m_Value0.
    /// </summary>
    public Dictionary<int, int> m_SkillIdCnt = new Dictionary<int, int>();                                     // 技能使用统计
    /// <summary>
    /// Keys 1 to 5 follow the AddDeadCnt summary; RoleDead matches m_Value0 as the key against
    /// m_Value2 as the count.
    /// </summary>
    public Dictionary<int, int> m_DeadCnt = new Dictionary<int, int>();                                     // 死亡统计
    /// <summary>
    /// Holds each state id at most once; Clear removes the id named by a TT_6 row's m_Value1.
    /// </summary>
    public ArrayList m_stateList = new ArrayList();                                     // 特殊状态统计
    /// <summary>
    /// Holds each state type at most once, never 9; Clear removes the type named by a TT_6 row's
    /// m_Value0.
    /// </summary>
    public ArrayList m_stateTypeList = new ArrayList();                                     // 特殊状态类型统计
    /// <summary>
    /// Shared scratch value that each checker overwrites with the current row's m_Percent just
    /// before rolling.
    /// </summary>
    private float m_rangeValue = 0f;                                                // 触发几率
    /// <summary>
    /// Timed-trigger interval in seconds, set in Start; while it stays 0 myUpdate skips the timed
    /// path.
    /// </summary>
    private float m_timeTirger = 0f;
    /// <summary>
    /// Skill id of the timed trigger; with several TT_5 rows, the last one Start visits wins.
    /// </summary>
    private int m_timeId = 0;

    /// <summary>
    /// Holds the TrigerBase of every skill on cooldown; IsHaveSaveId searches it to stop a skill
    /// firing twice, and OnTriger removes entries when they expire.
    /// </summary>
    public ArrayList trigerSkillIdList = new ArrayList();
    /// <summary>
    /// One fired trigger: the skill id plus the seconds of cooldown left.
    /// </summary>
    public class TrigerBase
    {
        /// <summary>
        /// Seconds of cooldown left, set from the skill's m_SkillCD in milliseconds and lowered by
        /// dt in OnTriger.
        /// </summary>
        public float timeAll = 0.0f;                                                // 冷却时间
        public int skillid;
        /// <summary>
        /// Set by DoTrigerSkillEffect on entry, so the same instance cannot apply its effect twice.
        /// </summary>
        public bool isUsing = false;
    }

    /// <summary>
    /// 触发类型
    /// </summary>
    public enum TrigerType
    {
        TT_1 = 1,                                                                   // 触发属性类型、如HP、攻击力之类的
        TT_2 = 2,                                                                   // 攻击类型、普通攻击、暴击等
        TT_3 = 3,                                                                   // 使用技能后
        TT_4 = 4,                                                                   // 被攻击类型、闪避、被攻击、被暴击的等
        TT_5 = 5,                                                                   // 定时触发
        TT_6 = 6,                                                                   // 特殊状态持续解除和出现
        TT_7 = 7                                                                   // 击杀和死亡
    }

    /// <summary>
    /// The four references below are filled in Start when empty; the checkers and effect code use
    /// them without null checks.
    /// </summary>
    protected BaseUnitAI baseUnit;
    protected BaseAttack baseAttack;
    protected BetterMain baseBt;
    protected HeroProperty m_Pro;

    public int maxNum = 0;

    /// <summary>
    /// myUpdate does nothing until Start has cached the components it reads.
    /// </summary>
    protected bool m_bStarted;

    public void Start()
    {
        m_bStarted = true;

        // Only empty references are looked up, so values assigned before Start are kept.
        if (baseUnit == null)
        {
            baseUnit = this.gameObject.GetComponent<BaseUnitAI>();
        }

        if (baseAttack == null)
        {
            baseAttack = this.gameObject.GetComponent<BaseAttack>();
        }

        // Read again on every Start from the static battle instance.
        baseBt = BetterMain.s_BattleInst;

        if (m_Pro == null)
        {
            m_Pro = GetComponent<HeroProperty>();
        }

        // Each non-null TT_5 row overwrites the timed settings, so only the last row's id and
        // interval remain; m_Value0 is in milliseconds, e.g. 3000 gives 3 seconds.
        List<CData_TriggerSkill_Element> trigerList = GetParamsByType((int)TrigerType.TT_5);

        CData_TriggerSkill_Element nextTriger = null;
        if (trigerList == null)
        {
            return;
        }
        for (int i = 0; i < trigerList.Count; i++)
        {
            nextTriger = trigerList[i];
            if (nextTriger != null)
            {
                m_timeId = nextTriger.m_TriggerSkillID;
                m_timeTirger = nextTriger.m_Value0 / 1000f;
            }
        }
    }

    /// <summary>
    /// Seconds counted toward the timed trigger; Clear sets it back to 0 whenever any trigger's
    /// cooldown ends.
    /// </summary>
    private float timeTriger = 0f;
    /// <summary>
    /// Per-frame driver: it checks the timed trigger first, then counts down cooldowns through
    /// OnTriger.
    /// </summary>
    public void myUpdate(float dt)
    {
        if (!m_bStarted)
        {
            return;
        }

        if (enabled && m_timeTirger > 0)
        {
            if (IsHaveSaveId(m_timeId))
            {
                return;
            }
            // Time is added before the pause and movement checks, so paused or moving frames still
            // count toward the interval.
            timeTriger += dt;
            if (baseUnit.isPaused)
            {
                return;
            }
            // Death or battle end turns the component off, but the rest of this frame still runs;
            // from the next call both paths are skipped.
            if (baseUnit.isDead())
            {
                enabled = false;
            }
            if (baseUnit.isMoving())
            {
                return;
            }
            if (baseBt.IsBattleOver)
            {
                enabled = false;
            }

            // timeTriger is floored to whole seconds and compared with a float, so an interval
            // fires at the first whole second that reaches it. For example, m_Value0 = 5000 gives
            // 5s; a value of 2500 gives 2.5s, which fires at 3s. The check passes on every frame
            // once reached, but after the first fire IsHaveSaveId stops the others.
            if (Mathf.FloorToInt(timeTriger) >= m_timeTirger)
            {
                // When the TT_5 roll fails, no cooldown entry is added and timeTriger is not
                // reset, so the check passes again and rolls again on every later frame.
                GetTrigerSkillAttri(TrigerType.TT_5);
            }
        }
        // Runs even when no timed trigger is configured.
        OnTriger(dt);
    }

    /// <summary>
    /// Counts down every cooldown entry by dt and releases the first entry that reaches zero.
    /// </summary>
    private void OnTriger(float dt)
    {
        if (enabled && trigerSkillIdList.Count > 0)
        {
            if (baseUnit.isPaused)
            {
                return;
            }
            if (baseUnit.isDead())
            {
                enabled = false;
            }
            if (baseUnit.isMoving())
            {
                return;
            }
            if (baseBt.IsBattleOver)
            {
                enabled = false;
            }

            // Entries before an expiring one have already been lowered this frame; entries after
            // it wait for the next call.
            for (int i = 0; i < trigerSkillIdList.Count; i++)
            {
                TrigerBase currentTriger = (TrigerBase)trigerSkillIdList[i];
                currentTriger.timeAll -= dt;
                if (currentTriger.timeAll <= 0f)
                {
                    currentTriger.isUsing = false;
                    // Returning right after Remove keeps the loop from reading indexes that have
                    // shifted; any other expired entry is released on a later frame.
                    trigerSkillIdList.Remove(currentTriger);

                    // Resets the counter or state that fired this skill, so the condition must be
                    // reached again before it can fire anew.
                    Clear(currentTriger);
                    return;
                }
            }
        }
    }



#region 更新 触发系统入口

    /// <summary>
    /// 触发 技能效果
    /// </summary>
    public void DoTrigerSkillEffect(TrigerBase nowTrigerSkill, List<UnitySystemConf.RoleAttackBase> attackbase = null)
    {
        // A TrigerBase is used once; the flag stays set until OnTriger releases the entry.
        if (nowTrigerSkill.isUsing)
        {
            return;
        }

        nowTrigerSkill.isUsing = true;

        // The unit's trigger actions: they decide the multi-target path below and supply child
        // skills at the end.
        List<UnitySystemConf.RoleAttackBase> roleAttackList = baseAttack.m_Actions_triger;

        UnitySystemConf.RoleAttackBase skillTriggerBase = null;
        int searchCount = 0;
        // Finds the action whose skill_id matches; searchCount is the 1-based position of the
        // match, e.g. 3 when the third entry matches, and it is passed to SetTargetList.
        foreach (UnitySystemConf.RoleAttackBase role in attackbase)
        {
            searchCount++;
            if (role.skill_id == nowTrigerSkill.skillid)
            {
                skillTriggerBase = role;
                break;
            }
        }

        // ra stays null when no entry matches.
        UnitySystemConf.RoleAttackBase ra = skillTriggerBase;
        GameObject target = baseUnit.GetTheOneTg(ra);
        List<GameObject> targetList = null;
        // A target list is built only for actions in m_Actions_triger; otherwise damage goes to
        // the single target alone.
        if (roleAttackList.Contains(ra))
        { targetList = baseUnit.SetTargetList(ra, searchCount); }
        GameObject effObj;
        // With no target, sounds, effects and damage are skipped, but child skills below still
        // run.
        if (target != null)
        {
            if (ComFunc.isStringValued(ra.se1))
            {
                MusicPlayer.StartPlayMusic(ra.se1, false, 1f, true);
            }
            if (ComFunc.isStringValued(ra.se2))
            {
                MusicPlayer.StartPlayMusic(ra.se2, false, 1f, true);
            }
            if (baseUnit.m_StartEffs == null)
            {
                baseUnit.m_StartEffs = new List<GameObject>();
            }
            // Start effects left from the previous cast are destroyed before the new ones are
            // added to the same list.
            baseUnit.DestoryEffs(baseUnit.m_StartEffs, false);

            if (ra.firstEffs != null)
            {
                for (int j = 0; j < ra.firstEffs.Count; j++)
                {
                    // Each effect is yawed 90 degrees less than the unit, e.g. a unit facing 180
                    // gets an effect at 90, with no pitch or roll.
                    effObj = BaseUnitAI.playSkillEffect(ra.firstEffs[j], this.gameObject, Quaternion.Euler(new Vector3(0, (this.gameObject.transform.rotation.eulerAngles.y - 90), 0)), false);
                    if (effObj != null)
                    {
                        StaticMethod.AddGOjb2List(effObj, baseUnit.m_StartEffs);
                    }
                }
            }
            if (ra.singEffFst != null)
            {
                // The sing effect anchor is cached on ra the first time: the body point from the
                // unit's option if there is one, otherwise the unit's own transform.
                if (ra.singEffFst_pos == null)
                {
                    ObjectOption op = baseUnit.gameObject.GetComponent<BaseUnitAI>().getOOption();
                    if (op != null)
                    {
                        ra.singEffFst_pos = op.pos_Body;
                    }
                    else
                    {
                        ra.singEffFst_pos = baseUnit.gameObject.transform;
                    }
                }
                // Earlier sing and loop effects are destroyed before each new set is played, so
                // effects from one cast do not pile up on another.
                baseUnit.DestoryEffs(baseUnit.effSing, false);
                int effSingCount = ra.singEffFst.Count;
                for (int j = 0; j < effSingCount; j++)
                {
                    effObj = BaseUnitAI.playSkillEffect(ra.singEffFst[j], this.gameObject, Quaternion.Euler(new Vector3(0, (this.gameObject.transform.rotation.eulerAngles.y - 90), 0)), false);
                    if (effObj != null)
                    {
                        StaticMethod.AddGOjb2List(effObj, baseUnit.effSing);
                    }
                }
            }
            if (ra.skillLoopAttackEffect != null)
            {
                int effLoopEffCount;
                baseUnit.DestoryEffs(baseUnit.loopEffAtt, false);
                effLoopEffCount = ra.skillLoopAttackEffect.Count;
                for (int j = 0; j < effLoopEffCount; j++)
                {
                    effObj = BaseUnitAI.playSkillEffect(ra.skillLoopAttackEffect[j], this.gameObject, Quaternion.Euler(new Vector3(0, (this.gameObject.transform.rotation.eulerAngles.y - 90), 0)), false);
                    if (effObj != null)
                    {
                        StaticMethod.AddGOjb2List(effObj, baseUnit.loopEffAtt);
                    }
                }
            }
            if (ra.eff_attack_hits != null)
            {
                if (baseUnit.effAttStopTemp == null)
                {
                    baseUnit.effAttStopTemp = new List<GameObject>();
                }
                baseUnit.DestoryEffs(baseUnit.effAttStopTemp, false);
                for (int j = 0; j < ra.eff_attack_hits.Count; j++)
                {
                    GameObject roleheffect1 = BaseUnitAI.playSkillEffect(ra.eff_attack_hits[j], this.gameObject, Quaternion.Euler(new Vector3(0, (this.gameObject.transform.rotation.eulerAngles.y - 90), 0)), false);
                    if (roleheffect1 != null)
                    {
                        StaticMethod.AddGOjb2List(roleheffect1, baseUnit.effAttStopTemp);
                    }
                }
            }
            // When the loop flag is 1, the hit effects are played a second time into the same
            // list, on top of the set played just above.
            if (ra.eff_attack_hits != null && ra.eff_attack_hit_isloop == 1)
            {
                for (int j = 0; j < ra.eff_attack_hits.Count; j++)
                {
                    GameObject roleheffect2 = BaseUnitAI.playSkillEffect(ra.eff_attack_hits[j], this.gameObject, Quaternion.Euler(new Vector3(0, (this.gameObject.transform.rotation.eulerAngles.y - 90), 0)), false);
                    if (roleheffect2 != null)
                    {
                        StaticMethod.AddGOjb2List(roleheffect2, baseUnit.effAttStopTemp);
                    }
                }
            }
            // Each unit in the target list takes damage; with an empty or missing list only the
            // single target does.
            if (targetList != null && targetList.Count > 0)
            {
                foreach (GameObject t in targetList)
                {
                    HeroProperty pro = t.GetComponent<HeroProperty>();
                    baseBt.BaseAttackUnit(pro, m_Pro, ra.eff1, ra.efflv1, ra.eff2, ra.effid3, ra.skill_id, ra.addpow);
                }
            }
            else
            {
                HeroProperty pro = target.GetComponent<HeroProperty>();
                baseBt.BaseAttackUnit(pro, m_Pro, ra.eff1, ra.efflv1, ra.eff2, ra.effid3, ra.skill_id, ra.addpow);
            }
        }

        // Child skills: every trigger action whose m_ParentSkillID equals this skill id is cast
        // recursively with a fresh TrigerBase, which gets no cooldown entry and is searched in
        // m_Actions_triger.
        foreach (UnitySystemConf.RoleAttackBase role in roleAttackList)
        {
            if (role == null || role.m_ParentSkillID != nowTrigerSkill.skillid)
            {
                continue;
            }

            TrigerBase temp = new TrigerBase();
            temp.skillid = role.skill_id;
            DoTrigerSkillEffect(temp, baseAttack.m_Actions_triger);
        }
    }

    /// <summary>
    /// Returns the whole m_Actions_triger list, not the matching entry, when any entry has this
    /// skill id, and null otherwise; callers use it both as a check and as the list to search.
    /// </summary>
    public List<UnitySystemConf.RoleAttackBase> IsTrigerAttackBase(int skillid)
    {
        List<UnitySystemConf.RoleAttackBase> roleAttackList = baseAttack.m_Actions_triger;

        foreach (UnitySystemConf.RoleAttackBase role in roleAttackList)
        {
            if (role.skill_id == skillid)
            {
                return roleAttackList;
            }
        }

        return null;
    }

    /// <summary>
    /// 获取 触发技能的属性
    /// </summary>
    /// <param name="type">Type.</param>
    public void GetTrigerSkillAttri(TrigerType type, GameObject obj = null, bool param = false)
    {
        // Only TT_1 uses obj and param; the other types read the counters and states already
        // stored.
        switch (type)
        {
            case TrigerType.TT_1:													// 触发属性类型、如HP、攻击力之类的

                AttributeTriger((int)type, obj, param);
                break;

            case TrigerType.TT_2:													// 攻击类型、普通攻击、暴击等

                CalAttackCnt((int)type);
                break;

            case TrigerType.TT_3:													// 使用技能后

                UseSkill((int)type);
                break;

            case TrigerType.TT_4:													// 被攻击类型、闪避、被攻击、被暴击的等

                CalBeAttackCnt((int)type);
                break;

            case TrigerType.TT_5:													// 定时触发

                TimeTrigerSkill((int)type);
                break;
            case TrigerType.TT_6:
                SpecialState((int)type);
                break;
            case TrigerType.TT_7:
                RoleDead((int)type);
                break;
            default:
                break;
        }
    }

    #endregion

    #region 统计数据


    /// <summary>
    /// 设置自己被近战和远程攻击次数
    /// </summary>
    /// <param name="skillidType">Attacktype.</param>
    public void SetBeAttackCnt(int skillidType)
    {
        // Type 1 raises key 0 and any other type raises key 1; both also raise the total at key 2.
        // E.g. two type 1 hits and one type 2 hit give {0:2, 1:1, 2:3}.
        if (skillidType == 1)
        {
            if (m_BeAttackCnt.ContainsKey(0))
            {
                m_BeAttackCnt[0]++;
            }
            else
            {
                m_BeAttackCnt.Add(0, 1);
            }
        }
        else
        {
            if (m_BeAttackCnt.ContainsKey(1))
            {
                m_BeAttackCnt[1]++;
            }
            else
            {
                m_BeAttackCnt.Add(1, 1);
            }
        }

        if (m_BeAttackCnt.ContainsKey(2))
        {
            m_BeAttackCnt[2]++;
        }
        else
        {
            m_BeAttackCnt.Add(2, 1);
        }
        // Checked right after counting, so TT_4 rows compare against counts that include this hit.
        GetTrigerSkillAttri(TrigerType.TT_4);
    }

    /// <summary>
    /// 设置被暴击攻击次数
    /// </summary>
    public void SetBeAttackCritCnt()
    {
        // Crits raise only key 3, not the total at key 2.
        if (m_BeAttackCnt.ContainsKey(3))
        {
            m_BeAttackCnt[3]++;
        }
        else
        {
            m_BeAttackCnt.Add(3, 1);
        }
        GetTrigerSkillAttri(TrigerType.TT_4);
    }

    /// <summary>
    /// 设置闪避攻击次数
    /// </summary>
    public void SetBeAttackEscapeCnt()
    {
        if (m_BeAttackCnt.ContainsKey(4))
        {
            m_BeAttackCnt[4]++;
        }
        else
        {
            m_BeAttackCnt.Add(4, 1);
        }
        GetTrigerSkillAttri(TrigerType.TT_4);
    }

    /// <summary>
    /// 设置自己攻击近战和远程攻击次数
    /// </summary>
    /// <param name="skilltype">Skilltype.</param>
    public void SetAttackCnt(int skilltype)
    {
        // Same scheme as SetBeAttackCnt, on the attacks this unit makes.
        if (skilltype == 1)
        {
            if (m_AttackCnt.ContainsKey(0))
            {
                m_AttackCnt[0]++;
            }
            else
            {
                m_AttackCnt.Add(0, 1);
            }
        }
        else
        {
            if (m_AttackCnt.ContainsKey(1))
            {
                m_AttackCnt[1]++;
            }
            else
            {
                m_AttackCnt.Add(1, 1);
            }
        }

        if (m_AttackCnt.ContainsKey(2))
        {
            m_AttackCnt[2]++;
        }
        else
        {
            m_AttackCnt.Add(2, 1);
        }
        GetTrigerSkillAttri(TrigerType.TT_2);
    }

    /// <summary>
    /// 攻击击出暴击的次数
    /// </summary>
    public void SetAttackCritCnt()
    {
        // Raises only key 3 and leaves the total at key 2 alone.
        if (m_AttackCnt.ContainsKey(3))
        {
            m_AttackCnt[3]++;
        }
        else
        {
            m_AttackCnt.Add(3, 1);
        }
        GetTrigerSkillAttri(TrigerType.TT_2);
    }

    /// <summary>
    /// 击杀统计：1 自己击杀，2 自己死亡，3 己方死亡，4 敌方死亡，5 总死亡数
    /// </summary>
    public void AddDeadCnt(GameObject killer, GameObject dead)
    {
        // Both objects are needed; the dead unit and this unit must also carry BaseUnitAI for the
        // team comparison below.
        if (null == killer || dead == null)
        {
            return;
        }

        BaseUnitAI kai = killer.GetComponent<BaseUnitAI>();
        BaseUnitAI bai = base.gameObject.GetComponent<BaseUnitAI>();
        BaseUnitAI dai = dead.GetComponent<BaseUnitAI>();

        // A unit that kills itself raises both key 1 and key 2.
        if (killer == this.gameObject)
        {
            if (!m_DeadCnt.ContainsKey(1))
            {
                m_DeadCnt.Add(1, 1);
            }
            else
            {
                m_DeadCnt[1]++;
            }
        }
        if (dead == this.gameObject)
        {
            if (!m_DeadCnt.ContainsKey(2))
            {
                m_DeadCnt.Add(2, 1);
            }
            else
            {
                m_DeadCnt[2]++;
            }
        }

        // The team check runs for every death, so this unit killing an enemy raises keys 1, 4 and
        // 5.
        if (dai.myTeam == bai.myTeam)
        {
            if (!m_DeadCnt.ContainsKey(3))
            {
                m_DeadCnt.Add(3, 1);
            }
            else
            {
                m_DeadCnt[3]++;
            }
        }
        else
        {
            if (!m_DeadCnt.ContainsKey(4))
            {
                m_DeadCnt.Add(4, 1);
            }
            else
            {
                m_DeadCnt[4]++;
            }
        }

        if (!m_DeadCnt.ContainsKey(5))
        {
            m_DeadCnt.Add(5, 1);
        }
        else
        {
            m_DeadCnt[5]++;
        }

        GetTrigerSkillAttri(TrigerType.TT_7);
    }

    /// <summary>
    /// 获取特殊状态
    /// </summary>
    public void SetSpecialStateList(int stateId)
    {
        // The TT_6 check runs even when the state was already stored.
        if (!m_stateList.Contains(stateId))
        {
            m_stateList.Add(stateId);
        }
        GetTrigerSkillAttri(TrigerType.TT_6);
    }
    /// <summary>
    /// 获取特殊类型的状态
    /// </summary>
    /// <param name="type">Type.</param>
    public void SetStateTypeList(int type)
    {
        // Type 9 is neither stored nor checked.
        if (type == 9) { return; }
        if (!m_stateTypeList.Contains(type))
        {
            m_stateTypeList.Add(type);
        }
        GetTrigerSkillAttri(TrigerType.TT_6);
    }

    #endregion

    #region 使用技能统计

    /// <summary>
    /// 统计使用的技能
    /// </summary>
    /// <param name="skillid">Skillid.</param>
    public void UseSkillCnt(int skillid)
    {
        // TT_3 rows fire only when the count for their skill equals m_Value1 exactly.
        if (!m_SkillIdCnt.ContainsKey(skillid))
        {
            m_SkillIdCnt.Add(skillid, 1);
        }
        else
        {
            m_SkillIdCnt[skillid]++;
        }
        GetTrigerSkillAttri(TrigerType.TT_3);
    }

    #endregion
    /// <summary>
    /// 施放完技能后清除数据
    /// </summary>
    /// <param name="tb">Tb.</param>
    public void Clear(TrigerBase tb)
    {
        // Runs when a cooldown ends; the row is looked up by the fired skill id and the row's
        // m_Type decides what to reset.
        int skillid = tb.skillid;
        // Resetting here restarts the timed interval whenever any trigger's cooldown ends.
        timeTriger = 0;

        CData_TriggerSkill_Element trigerSkill = CData_TriggerSkill.GetInstance().GetValue_ByTriggerSkillID(skillid);

        // Assigning through the indexer creates the key if it is missing, so the counter simply
        // reads 0 afterwards.
        if (trigerSkill.m_Type == (int)TrigerType.TT_4)
        {
            m_BeAttackCnt[trigerSkill.m_Value0] = 0;
        }

        if (trigerSkill.m_Type == (int)TrigerType.TT_2)
        {
            m_AttackCnt[trigerSkill.m_Value0] = 0;
        }

        // Both the type in m_Value0 and the state in m_Value1 are removed, so neither can match
        // again until it is set anew.
        if (trigerSkill.m_Type == (int)TrigerType.TT_6)
        {
            if (m_stateTypeList.Contains(trigerSkill.m_Value0))
            {
                m_stateTypeList.Remove(trigerSkill.m_Value0);
            }
            if (m_stateList.Contains(trigerSkill.m_Value1))
            {
                m_stateList.Remove(trigerSkill.m_Value1);
            }
        }

        if (trigerSkill.m_Type == (int)TrigerType.TT_7)
        {
            m_DeadCnt[trigerSkill.m_Value0] = 0;
        }
        if (trigerSkill.m_Type == (int)TrigerType.TT_3)
        {
            m_SkillIdCnt[trigerSkill.m_Value0] = 0;
        }
    }

    public List<CData_TriggerSkill_Element> GetParamsByType(int type)
    {
        // Filters every trigger row by m_Type, in the dictionary's enumeration order; the result
        // is empty, not null, when nothing matches.
        Dictionary<int, CData_TriggerSkill_Element> trigerlist = CData_TriggerSkill.GetInstance().GetAll();
        List<CData_TriggerSkill_Element> neetTriger = new List<CData_TriggerSkill_Element>();

        foreach (CData_TriggerSkill_Element value in trigerlist.Values)
        {
            if (value.m_Type == type)
            {
                neetTriger.Add(value);
            }
        }
        return neetTriger;
    }

    /// <summary>
    /// Linear search: true while a trigger for this skill id is still on cooldown.
    /// </summary>
    private bool IsHaveSaveId(int skillid)
    {
        for (int i = 0; i < trigerSkillIdList.Count; i++)
        {
            TrigerBase currentTriger = (TrigerBase)trigerSkillIdList[i];
            if (currentTriger.skillid == skillid)
            {
                return true;
            }
        }
        return false;
    }

    private void AttributeTriger(int type, GameObject obj, bool param = false)
    {
        if (obj == null)
        {
            return;
        }

        // TT_1 row fields: m_Value0 is the comparison (0 equal, 1 less, 2 greater), m_Value1 is 0
        // for a percent threshold and any other value for an absolute one, m_Value2 is the
        // threshold and m_Value3 names a HeroProperty field.
        List<CData_TriggerSkill_Element> attriTriger = GetParamsByType(type);
        CData_TriggerSkill_Element nextTriger = null;
        if (attriTriger == null)
        {
            return;
        }
        for (int i = 0; i < attriTriger.Count; i++)
        {
            nextTriger = attriTriger[i];
            if (nextTriger != null)
            {
                m_rangeValue = nextTriger.m_Percent;
                if (IsTrigerAttackBase(nextTriger.m_TriggerSkillID) != null)
                {
                    // Returning here ends the whole scan, so later rows are not checked on this
                    // call; the other checkers do the same.
                    if (IsHaveSaveId(nextTriger.m_TriggerSkillID))
                    {
                        return;
                    }
                    int conditionVal = nextTriger.m_Value0;
                    int formulaType = nextTriger.m_Value1;
                    int criticalVal = nextTriger.m_Value2;
                    string AttriName = nextTriger.m_Value3;
                    HeroProperty hero = obj.GetComponent<HeroProperty>();
                    if (hero)
                    {
                        // The field is read by reflection and unboxed as float, so m_Value3 must
                        // name a public float field of HeroProperty.
                        float value1 = (float)hero.GetType().GetField(AttriName).GetValue(hero);
                        float maxValue = 0;
                        // With param set, the percent is taken of maxHp; otherwise it is taken of
                        // the field's own value.
                        if (param)
                        {
                            maxValue = hero.maxHp;
                        }
                        else
                        {
                            maxValue = value1;
                        }
                        bool isTriger = false;
                        // E.g. formulaType 0, m_Value2 30 and maxHp 1000 give a threshold of 300;
                        // any other formulaType uses 30 as it is.
                        float controlVal = formulaType == 0 ? (criticalVal * 1.0f / 100) * maxValue : criticalVal;

                        // For curHP the method returns when curHP0 already meets the condition, so
                        // it fires only on a crossing: with threshold 300 and "less", curHP0 350
                        // and curHP 280 fires, while curHP0 290 returns.
                        if (AttriName == "curHP")
                        {
                            float curHp = hero.curHP0;
                            if (conditionVal == 1 && curHp < controlVal) { return; }
                            if (conditionVal == 0 && Mathf.Abs(curHp - controlVal) < 0.00001f) { return; }
                            if (conditionVal == 2 && curHp > controlVal) { return; }
                        }
                        if (conditionVal == 1)
                        {
                            isTriger = (value1 < controlVal);//hp小于<
                        }
                        else if (conditionVal == 0)
                        {
                            isTriger = (Mathf.Abs(value1 - controlVal) < 0.00001f); //hp等于==
                        }
                        else if (conditionVal == 2)
                        {
                            isTriger = (value1 > controlVal); //hp大于 > 
                        }

                        if (isTriger)
                        {
                            // m_Percent is compared as a 0-1 fraction. This roll is drawn from
                            // 0-100 and then divided by 100.
                            float randomNum = GameRandom.Random(0, 100) / 100.0f;

                            // On success the skill enters cooldown before its effect runs, so
                            // IsHaveSaveId blocks it during any nested trigger.
                            if (randomNum <= m_rangeValue)
                            {
                                TrigerBase newTrigerId = new TrigerBase();
                                newTrigerId.skillid = nextTriger.m_TriggerSkillID;
                                CData_Skill_Element skillEle = CData_Skill.GetInstance().GetValue_BySkillID(nextTriger.m_TriggerSkillID);
                                if (!skillEle.GetError())
                                {
                                    // The cooldown comes from m_SkillCD in milliseconds, e.g. 4000
                                    // gives 4 seconds; if the lookup fails, timeAll stays 0 and
                                    // the next OnTriger call releases the entry.
                                    newTrigerId.timeAll = skillEle.m_SkillCD / 1000f;
                                }
                                trigerSkillIdList.Add(newTrigerId);

                                DoTrigerSkillEffect(newTrigerId, baseAttack.m_Actions_triger);
                            }
                        }
                    }
                }
            }
        }
    }

    private void CalAttackCnt(int type)
    {


        List<CData_TriggerSkill_Element> CalAttack = GetParamsByType(type);
        CData_TriggerSkill_Element nextTriger = null;
        if (CalAttack == null)
        {
            return;
        }
        for (int i = 0; i < CalAttack.Count; i++)
        {
            nextTriger = CalAttack[i];
            if (nextTriger != null)
            {
                int AttackType = nextTriger.m_Value0;
                int CntVal = nextTriger.m_Value1;

                if (IsTrigerAttackBase(nextTriger.m_TriggerSkillID) != null)
                {
                    if (IsHaveSaveId(nextTriger.m_TriggerSkillID))
                    {
                        return;
                    }
                    // Fires only when the count equals m_Value1 exactly: with m_Value0 3 and
                    // m_Value1 5, the fifth crit dealt triggers the roll.
                    if ((m_AttackCnt.ContainsKey(AttackType)) && (m_AttackCnt[AttackType] == CntVal))
                    {


                        m_rangeValue = nextTriger.m_Percent;

                        float randomNum = GameRandom.Random(0, 100) / 100.0f;

                        // On success the counter keeps rising until Clear zeroes it when the
                        // cooldown ends.
                        if (randomNum <= m_rangeValue)
                        {
                            TrigerBase newTrigerId = new TrigerBase();
                            newTrigerId.skillid = nextTriger.m_TriggerSkillID;
                            CData_Skill_Element skillEle = CData_Skill.GetInstance().GetValue_BySkillID(nextTriger.m_TriggerSkillID);
                            if (!skillEle.GetError())
                            {
                                newTrigerId.timeAll = skillEle.m_SkillCD / 1000f;
                            }
                            trigerSkillIdList.Add(newTrigerId);

                            DoTrigerSkillEffect(newTrigerId, baseAttack.m_Actions_triger);
                        }
                        else
                        {
                            // A failed roll zeroes the counter, so the full count must build up
                            // again before the next roll.
                            m_AttackCnt[AttackType] = 0;
                        }
                    }
                }

            }
        }
    }

    private void CalBeAttackCnt(int type)
    {
        List<CData_TriggerSkill_Element> beAttackTriger = GetParamsByType(type);
        CData_TriggerSkill_Element nextTriger = null;
        if (beAttackTriger == null)
        {
            return;
        }
        for (int i = 0; i < beAttackTriger.Count; i++)
        {
            nextTriger = beAttackTriger[i];
            if (nextTriger != null)
            {
                int AttackType = nextTriger.m_Value0;
                int CntVal = nextTriger.m_Value1;
                if (IsTrigerAttackBase(nextTriger.m_TriggerSkillID) != null)
                {
                    if (IsHaveSaveId(nextTriger.m_TriggerSkillID))
                    {
                        return;
                    }
                    // Same exact-count scheme as CalAttackCnt, applied to the hits this unit
                    // takes.
                    if ((m_BeAttackCnt.ContainsKey(AttackType)) && (m_BeAttackCnt[AttackType] == CntVal))
                    {
                        m_rangeValue = nextTriger.m_Percent;

                        float randomNum = GameRandom.Random(0, 100) / 100.0f;

                        if (randomNum <= m_rangeValue)
                        {
                            TrigerBase newTrigerId = new TrigerBase();
                            newTrigerId.skillid = nextTriger.m_TriggerSkillID;
                            CData_Skill_Element skillEle = CData_Skill.GetInstance().GetValue_BySkillID(nextTriger.m_TriggerSkillID);
                            if (!skillEle.GetError())
                            {
                                newTrigerId.timeAll = skillEle.m_SkillCD / 1000f;
                            }
                            trigerSkillIdList.Add(newTrigerId);

                            DoTrigerSkillEffect(newTrigerId, baseAttack.m_Actions_triger);
                        }
                        else
                        {
                            m_BeAttackCnt[AttackType] = 0;
                        }
                    }
                }

            }
        }
    }

    private void TimeTrigerSkill(int type)
    {
        // Timed rows have no condition beyond the roll; myUpdate has already checked the interval.
        List<CData_TriggerSkill_Element> timerTriger = GetParamsByType(type);
        CData_TriggerSkill_Element nextTriger = null;
        if (timerTriger == null)
        {
            return;
        }
        for (int i = 0; i < timerTriger.Count; i++)
        {
            nextTriger = timerTriger[i];
            if (nextTriger != null)
            {
                m_rangeValue = nextTriger.m_Percent;
                if (IsTrigerAttackBase(nextTriger.m_TriggerSkillID) != null)
                {
                    if (IsHaveSaveId(nextTriger.m_TriggerSkillID))
                    {
                        return;
                    }
                    float randomNum = GameRandom.Random(0, 100) / 100.0f;

                    if (randomNum <= m_rangeValue)
                    {
                        TrigerBase newTrigerId = new TrigerBase();
                        newTrigerId.skillid = nextTriger.m_TriggerSkillID;
                        CData_Skill_Element skillEle = CData_Skill.GetInstance().GetValue_BySkillID(nextTriger.m_TriggerSkillID);
                        if (!skillEle.GetError())
                        {
                            newTrigerId.timeAll = skillEle.m_SkillCD / 1000f;
                        }
                        trigerSkillIdList.Add(newTrigerId);

                        DoTrigerSkillEffect(newTrigerId, baseAttack.m_Actions_triger);
                    }
                }
            }
        }
    }

    public void SpecialState(int type)
    {
        List<CData_TriggerSkill_Element> specialStateTriger = GetParamsByType(type);
        CData_TriggerSkill_Element nextTriger = null;
        if (specialStateTriger == null)
        {
            return;
        }
        for (int i = 0; i < specialStateTriger.Count; i++)
        {
            nextTriger = specialStateTriger[i];
            if (nextTriger != null)
            {
                m_rangeValue = nextTriger.m_Percent;
                var tr = IsTrigerAttackBase(nextTriger.m_TriggerSkillID);
                if (tr != null)
                {
                    bool stateMatched = false;
                    if (IsHaveSaveId(nextTriger.m_TriggerSkillID))
                    {
                        return;
                    }
                    // The roll comes before the state check, and a failed roll leaves the stored
                    // states as they are.
                    float randomNum = GameRandom.Random(0, 100) / 100.0f;
                    if (randomNum <= m_rangeValue)
                    {
                        int type1 = nextTriger.m_Value0;
                        int state = nextTriger.m_Value1;
                        // A row matches when its type (m_Value0, other than 9) was stored or its
                        // state id (m_Value1) was stored.
                        if ((m_stateTypeList.Contains(type1) && type1 != 9) || m_stateList.Contains(state))
                        {
                            stateMatched = true;
                        }
                        if (stateMatched)
                        {
                            TrigerBase newTriger = new TrigerBase();
                            newTriger.skillid = nextTriger.m_TriggerSkillID;
                            CData_Skill_Element skillEle = CData_Skill.GetInstance().GetValue_BySkillID(nextTriger.m_TriggerSkillID);
                            if (!skillEle.GetError())
                            {
                                newTriger.timeAll = skillEle.m_SkillCD / 1000f;
                            }
                            trigerSkillIdList.Add(newTriger);
                            // tr is m_Actions_triger, the same list the other checkers pass.
                            DoTrigerSkillEffect(newTriger, tr);
                        }
                    }
                }
            }
        }
    }

    public void RoleDead(int type)
    {
        List<CData_TriggerSkill_Element> roleDeadTriger = GetParamsByType(type);
        CData_TriggerSkill_Element nextTriger = null;
        if (roleDeadTriger == null)
        {
            return;
        }
        for (int i = 0; i < roleDeadTriger.Count; i++)
        {
            nextTriger = roleDeadTriger[i];
            if (nextTriger != null)
            {
                m_rangeValue = nextTriger.m_Percent;

                int deadType = nextTriger.m_Value0;
                // Death rows take their count from m_Value2, not m_Value1: with m_Value0 4 and
                // m_Value2 3, the third enemy death triggers the roll.
                int deadCnt = nextTriger.m_Value2;
                List<UnitySystemConf.RoleAttackBase> ab = IsTrigerAttackBase(nextTriger.m_TriggerSkillID);
                if (ab != null)
                {
                    if (IsHaveSaveId(nextTriger.m_TriggerSkillID))
                    {
                        return;
                    }
                    if ((m_DeadCnt.ContainsKey(deadType)) && (m_DeadCnt[deadType] == deadCnt))
                    {
                        {
                            float randomNum = GameRandom.Random(0, 100) / 100.0f;

                            if (randomNum <= m_rangeValue)
                            {
                                TrigerBase newTrigerId = new TrigerBase();
                                newTrigerId.skillid = nextTriger.m_TriggerSkillID;
                                CData_Skill_Element skillEle = CData_Skill.GetInstance().GetValue_BySkillID(nextTriger.m_TriggerSkillID);
                                if (!skillEle.GetError())
                                {
                                    newTrigerId.timeAll = skillEle.m_SkillCD / 1000f;
                                }
                                trigerSkillIdList.Add(newTrigerId);

                                DoTrigerSkillEffect(newTrigerId, ab);
                            }
                            else
                            {
                                // A failed roll zeroes that death counter, so the count starts
                                // over.
                                m_DeadCnt[deadType] = 0;
                            }
                        }
                    }
                }
            }
        }
    }

    public void UseSkill(int type)
    {
        List<CData_TriggerSkill_Element> attriTriger = GetParamsByType(type);
        CData_TriggerSkill_Element nextTriger = null;
        if (attriTriger == null)
        {
            return;
        }
        for (int i = 0; i < attriTriger.Count; i++)
        {
            nextTriger = attriTriger[i];
            if (nextTriger != null)
            {
                m_rangeValue = nextTriger.m_Percent;
                // The roll is drawn for every row, even one that then fails its other checks.
                float randomNum = GameRandom.Random(0, 100) / 100.0f;
                if (IsTrigerAttackBase(nextTriger.m_TriggerSkillID) != null)
                {
                    if (IsHaveSaveId(nextTriger.m_TriggerSkillID))
                    {
                        return;
                    }
                    int skillid = nextTriger.m_Value0;
                    int cnt = nextTriger.m_Value1;

                    // m_Value0 names the skill and m_Value1 the exact use count, e.g. fire on the
                    // second use of skill 1001.
                    if ((m_SkillIdCnt.ContainsKey(skillid)) && (m_SkillIdCnt[skillid] == cnt))
                    {
                        if (randomNum <= m_rangeValue)
                        {
                            TrigerBase newTrigerId = new TrigerBase();
                            newTrigerId.skillid = nextTriger.m_TriggerSkillID;
                            CData_Skill_Element skillEle = CData_Skill.GetInstance().GetValue_BySkillID(nextTriger.m_TriggerSkillID);
                            if (!skillEle.GetError())
                            {
                                newTrigerId.timeAll = skillEle.m_SkillCD / 1000f;
                            }
                            trigerSkillIdList.Add(newTrigerId);

                            DoTrigerSkillEffect(newTrigerId, baseAttack.m_Actions_triger);
                        }
                        else
                        {
                            // A failed roll zeroes that skill's use count, so it must reach
                            // m_Value1 again.
                            m_SkillIdCnt[skillid] = 0;
                        }
                    }
                }
            }
        }
    }
}

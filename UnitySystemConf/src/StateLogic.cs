/*
 * Turns skill effect records into state changes on fighters. StateLog is the entry point:
 * GetStateAcc clones a cached template, CanStateIn checks immunities and then rolls hit, chance,
 * resist and crit, BreakState ends the states this one interrupts, StateIn stacks or replaces the
 * state in the target's RoleStates, StateAffect applies the effect by operation type, and
 * DeathDispose checks for death. StateOut undoes the flags and stats a state set, and many of its
 * end paths call StateLog again to chain follow-up effects. Debuff and MoveTarget are per-tick
 * calls that outside code makes for states already in a list. All of this shares the singleton's
 * template cache, the formula engine acc and m_StateController, which Initialization must set
 * before any StateLog call.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ResMgr;
using Game;

#region STATEENUM
/// <summary>
/// Singleton battle engine that turns skill effect records into state changes on fighters: it rolls
/// hit, resist and crit, stacks or replaces states, applies damage and status flags, and undoes
/// them when a state ends.
/// </summary>
public class StateLogic
{
    /// <summary>
    /// Set by Initialization from the battle's blood camera when a battle instance exists. Here it
    /// is only read for the rotation of the effect that plays when a changeBody state ends.
    /// </summary>
    public Transform effCamera;
    /// <summary>
    /// Death animation kind passed to switch2DeadAction. DeathDispose picks crane when a crane
    /// state was active, and flight then overrides it when the fighter is still flying.
    /// </summary>
    public enum Enum_Dead
    {
        normal = 0,
        flight,
        crane,
    };
    /// <summary>
    /// Codes for the special states kept in RoleStates.specials. Several codes used elsewhere (11
    /// to 15, 21, 22, 31, 32, 41, 51) have no enum name and are compared as raw numbers, so a new
    /// value here must not collide with them.
    /// </summary>
    public enum Enum_Special
    {
        flight = 30,
        down = 40,
        crane = 50,
        silence = 4,
        bound = 5,
        charm = 17,
        /// <summary>
        /// Dizziness has code 0, so an OT_STATE effect whose m_Value0 is left at 0 is treated as
        /// dizziness by BeResist, SpecialState, StateShow and StateOut.
        /// </summary>
        dizziness = 0,
        frozen = 1,
        knockout = 2,
        buckup = 3,
        imprison = 6,
        banish = 7,
        hair = 8,
        changeBody = 18,  
    };
   
    #endregion
    #region COMMONLOGICDATA

    /// <summary>
    /// Created lazily by Instance(); Initialization must run before any StateLog call, because acc
    /// and m_StateController stay null until then.
    /// </summary>
    static private StateLogic _Script;
    /// <summary>
    /// Only read in the damage branch of StateAffect, where the combo extra is added through
    /// PlusCombo. This class never assigns it.
    /// </summary>
    public Combo m_Combo; // combo解析
    /// <summary>
    /// The formula engine. Every number from StateAccount and ChangeProperty comes from
    /// acc.GetAccountFun. Initialization sets it.
    /// </summary>
    private AccountBase acc; //计算基类
    /// <summary>
    /// Holds the fighter list m_RoleStates, the side life totals and the death summary hitValues.
    /// Its GameObject also carries the ShakeCamera and BetterMain components looked up in this
    /// class.
    /// </summary>
    public StateController m_StateController;
    /// <summary>
    /// Cache of template states keyed by effect ID. Entries are cloned on use and never handed out
    /// directly, so per-fighter changes do not leak into the template. Initialization clears it.
    /// </summary>
    public Dictionary<int, StateBase> stateList = new Dictionary<int, StateBase>();
    public GameAllEx m_GameAllEx;

    static public StateLogic Instance()
    {
        if (_Script == null)
        {
            _Script = new StateLogic();
        }
        return _Script;
    }
    public StateLogic() { }
    #endregion
    #region LOG LOGIC

    /// <summary>
    /// 状态解析日志
    /// </summary>
    /// <param name="id"></param>
    /// <param name="level"></param>
    public StateBase GetStateAcc(int id, int level)
    {
        // On a cache miss, the effect record is read once; an unknown ID returns null and is never
        // cached, so it is looked up again on every call.
        if (!stateList.ContainsKey(id))
        {
            // The template keeps only the effect record. Level, caster, target, layer and timers
            // live on each clone, so one cached entry serves every fighter and level.
            StateBase tmpAcc = new StateBase();
            tmpAcc.m_effectInfo = CData_effect.GetInstance().GetValue_ByEffectID(id);
            if(tmpAcc.m_effectInfo.GetError())
            {
                return null;
            }
            stateList.Add(id, tmpAcc);
        }
        // Each use gets its own clone carrying the level and timing. chanTatolTime is stored in ms
        // in the table and converted to seconds here: 2500 becomes 2.5. chanIntTime stays in the
        // table's own unit.
        StateBase curStateAcc = stateList[id].Clone();
        curStateAcc.effectID = id;
        curStateAcc.effectLevel = level;
        curStateAcc.chanTatolTime = curStateAcc.m_effectInfo.m_ChanTatolTime *0.001f;
        curStateAcc.chanIntTime = curStateAcc.m_effectInfo.m_ChanIntTime;
        return curStateAcc;
    }
    /// <summary>
    /// 预处理状态
    /// </summary>
    /// <param name="player">属性拥有者</param>
    /// <param name="enemy">属性载体</param>
    /// <param name="id">效果ID</param>
    /// <param name="level">效果等级</param>
    public void StateLog(HeroProperty player, HeroProperty enemy, int id, int level, int skillId)
    {
        // GetStateAcc returns null for an unknown effect ID, and that case is dropped before any
        // field is touched.
        StateBase curStateAcc = GetStateAcc(id, level); if(curStateAcc == null) return;
        if(curStateAcc.m_effectInfo.GetError()) return;

        // player is the side that cast the effect and enemy is the fighter it lands on. For
        // follow-up effects these may be the same fighter.
        curStateAcc.player = player;
        curStateAcc.enemy = enemy;
        // The skill record is read on every call. BeProb uses its per-effect chances, and every
        // chained StateLog call passes its skill ID on so that follow-ups keep the original skill.
        curStateAcc.m_skillInfo = CData_Skill.GetInstance().GetValue_BySkillID(skillId);

        // Order matters. Break the states this one interrupts, add it to the list, apply its
        // effect, and only then check for death, so the death check sees the damage just dealt.
        if (CanStateIn(curStateAcc))
        {
            BreakState(curStateAcc);
            StateIn(curStateAcc);
            StateAffect(curStateAcc);
            DeathDispose(curStateAcc);

            // Counts hits of the tracked team effect on TEAM1 fighters toward a dungeon condition;
            // only accepted hits are counted.
            if(id == EctypeCondition.s_TeamHitEffectID)
            {	
				// The enemy must carry a BaseUnitAI here, because its team is read without a
				// check.
				BaseUnitAI baseAI = enemy.GetComponent<BaseUnitAI>();
				if( baseAI.myTeam == TeamType.TT_TEAM1 )
                {
                    EctypeCondition.s_TeamHitEffCount += 1;
					EctypeCondition.freshView(EctypeConditionType.TeamHitEffectMax);			
				}
				
            }
        }
        else
        {
            // A rejected move still records the caster's current position as savePos, so a later
            // CLOSE_TARGET move has a point to return to.
            if (curStateAcc.m_effectInfo.m_OperEnum == (int)OperateType.OT_MOVE)
            {
                // StateMove has not run for a rejected effect, so movetarget is normally still
                // null and falls back to the caster. The savePos is therefore written on the
                // caster's own RoleStates.
                if(curStateAcc.movetarget == null)
                    curStateAcc.movetarget = curStateAcc.player.transform;

                if (curStateAcc.movetarget != null)
                {
                    RoleStates rs = curStateAcc.movetarget.GetComponent<RoleStates>();
                    if (rs != null)
                        rs.savePos = curStateAcc.player.gameObject.transform.position;
                }
            }
        }
    }
    /// <summary>
    /// 处理死亡状态
    /// </summary>
    /// <param name="curStateAcc"></param>
    public void DeathDispose(StateBase curStateAcc)
    {
        // Runs after every damage path. HP at or below zero starts the death sequence; a living
        // target is left unchanged.
        if (curStateAcc.enemy.curHP <= 0)
        {
            // Starts as a normal death. The crane block below switches it to crane, and the flight
            // check near the end overrides both.
            StateLogic.Enum_Dead dead = StateLogic.Enum_Dead.normal;
            RoleStates rsEnemy = curStateAcc.enemy.GetComponent<RoleStates>();

            // 移除起升状态
            if(rsEnemy.specials.ContainsKey((int)StateLogic.Enum_Special.crane) == true)
            {                
                // Only the first crane state found is ended. StateOut with beReplace false runs
                // the crane end path: the model is restored, the getup effect is skipped because
                // HP is not above zero, and the crane UI is hidden.
                StateBase sbCrane = null;
                foreach (StateBase sb in rsEnemy.stateList)
                {
                    if (sb.m_effectInfo.m_OperEnum == (int)OperateType.OT_STATE && sb.m_effectInfo.m_Value0 == (int)StateLogic.Enum_Special.crane)
                    {
                        sbCrane = sb;
                        break;
                    }
                }

                if(sbCrane != null)
                    StateOut(sbCrane, false);
                
                dead = StateLogic.Enum_Dead.crane;
            }

            // 计算伤害 
            if (m_StateController.m_RoleStates.Count > 1)
            {
                // Runs only when more than one fighter is tracked. curHP is zero or negative here,
                // so subtracting it adds the overkill back to the side's total, which
                // ShowhurtNumLogic already reduced by the full hit. Example: HP 100 hit for 250
                // gives HP −150; the total drops by 250, then rises by 150, for a net change of
                // 100.
                if (rsEnemy.isplayer )
                {
                    m_StateController.curPlayerTotalLife -= (int)curStateAcc.enemy.curHP;
                }
                else
                {
                    m_StateController.curMonsterTotalLife -= (int)curStateAcc.enemy.curHP;
                }
            }
            // Death summary of portrait, damage dealt by this fighter and name, keyed by the
            // fighter's index in m_RoleStates. A fighter that dies again overwrites its entry.
            string[] strValue = new string[3];
            strValue[0] = curStateAcc.enemy.heroPic;
            strValue[1] = rsEnemy.hitTotalValue.ToString();
            strValue[2] = curStateAcc.enemy.heroName;
            // IndexOf returns −1 for a fighter that is not in m_RoleStates, so such a fighter's
            // summary is kept under key −1.
            int index = m_StateController.m_RoleStates.IndexOf(curStateAcc.enemy.GetComponent<RoleStates>());
            if (!m_StateController.hitValues.ContainsKey(index))
            {
                m_StateController.hitValues.Add(index, strValue);
            }
            else
            {
                m_StateController.hitValues.Remove(index);
                m_StateController.hitValues.Add(index, strValue);
            }

            // 处理特殊光环
            if (rsEnemy.haveHalo.Count > 0)
            {
                // Undoes the property changes this fighter's halo made on others and hides their
                // halo effects. haveHalo is then emptied so that a later death call does not
                // repeat the undo.
                DeleHaloSkill(curStateAcc.enemy.gameObject);                
                rsEnemy.haveHalo = new List<Vector3>();
            }

            // The death animation plays only when BaseUnitAI accepts the death, and the crane or
            // flight kind picked above decides which animation that is.
            BaseUnitAI baseAI = curStateAcc.enemy.GetComponent<BaseUnitAI>();
            if (rsEnemy.isFlight)
                dead = StateLogic.Enum_Dead.flight;

            // switch2DeadAction runs only when DeadMe accepts the death, so a repeated death call
            // does not replay the animation.
            if (baseAI.DeadMe(0f, curStateAcc.player.gameObject))
            {
                baseAI.switch2DeadAction(dead);
            }
        }
    }

    /// <summary>
    /// 状态更新
    /// </summary>
    /// <param name="curStateAcc" 当前状态></param>
    private void StateAffect(StateBase curStateAcc)
    {
        // beHurt is the target's RoleStates and attRole is the caster's. The state has already
        // been added to beHurt's list by StateIn before this runs.
        RoleStates beHurt = curStateAcc.enemy.GetComponent<RoleStates>(); //被影响者
        RoleStates attRole = curStateAcc.player.GetComponent<RoleStates>(); //攻击者
        BaseUnitAI bu = curStateAcc.enemy.GetComponent<BaseUnitAI>();

        // 技能预表现前打断技能判断
        bool bStopSkill = true;
        // bStopSkill starts true, so effects without an interrupt flag, and interrupts between
        // fighters on the same side, always go on. stopType stays 0 when the effect is not a
        // control effect and the skill type is not 1, 2 or 3.
        int stopType = 0;
        // Interrupts apply only between opposite sides. The interrupt kind comes from the effect
        // being a control effect first, then from the skill type: 1 is damage, 2 or 3 is buff.
        if (curStateAcc.m_effectInfo.m_IsStopSkill != 0 && attRole.isplayer != beHurt.isplayer)
        {
            if (curStateAcc.m_effectInfo.m_IsControlEff != 0)
                stopType = (int)InterruptType.Control;
            else if (curStateAcc.m_skillInfo.m_SpellEffType == 1) // 伤害技能 
                stopType = (int)InterruptType.AttackSkill;
            else if (curStateAcc.m_skillInfo.m_SpellEffType == 2 || curStateAcc.m_skillInfo.m_SpellEffType == 3) // buff技能 
                stopType = (int)InterruptType.Buff;
                
            // CheckInteruptSkill returning false means the target's current skill cannot be
            // interrupted. For a control effect, the block below then drops the state.
            bStopSkill = curStateAcc.enemy.GetComponent<BaseUnitAI>().CheckInteruptSkill(stopType);
        }

        //被影响者当时免疫，清除、、
        if (!bStopSkill && curStateAcc.m_effectInfo.m_IsControlEff != 0)
        {
            // No flag, visual or number has been applied yet, because PlayEff and the operation
            // switch come later. Removing the state from the list is enough to cancel it.
            beHurt.stateList.Remove(curStateAcc);
            return;
        }

        //播放音效
        if (curStateAcc.m_effectInfo.m_HitSound != "0")
        {
            MusicPlayer.StartPlayMusic(curStateAcc.m_effectInfo.m_HitSound, false, 1f, true);
        }
        // Spawns the hit effects, and the keep effects unless they were handed over from a
        // replaced state of the same ID.
        PlayEff(curStateAcc);

        //加屏震
        if (curStateAcc.m_effectInfo.m_Shake != 0)
        {
            ShakeCamera tmpShake = null;
            if (m_StateController != null)
            {
                tmpShake = m_StateController.GetComponent<ShakeCamera>();
            }
            if (tmpShake != null)
            {
                tmpShake.StartShake(curStateAcc.m_effectInfo.m_Shake);
            }
        }

        //显示效果文字
        if (curStateAcc.m_effectInfo.m_EffectText != "0")
        {
            FightEffectText.TextStruct data;
            data = new FightEffectText.TextStruct();
            data.showText = curStateAcc.m_effectInfo.m_EffectText;
            data.bPlayer = attRole.isplayer;
            data.orgPos = bu.PosDef2Transform(UnitySystemConf.PosEff.HEAD).position;
            Mgr.UI.Active(FrameID.FRAME_FIGHTEFFECTTEXT, data, true);
        }

        //发招生气事件
        if (beHurt.isplayer)
        {
            BaseUnitAI ai = curStateAcc.enemy.GetComponent<BaseUnitAI>();
            if (ai)
            { 
                ai.trigerSkill.SetStateTypeList(curStateAcc.m_effectInfo.m_OperEnum);
            }
        }

        //发招技能上浮效果
        int value = curStateAcc.m_effectInfo.m_KoAddTime;
        // Extends an existing down state's remaining time, capped at that state's m_Value1 in
        // milliseconds. Example: 1.0 s left, m_KoAddTime 500 and cap 1200 give 1.5, which is cut
        // to 1.2. Only the first down state found is changed.
        if (value > 0)
        {
            foreach (StateBase sb in beHurt.stateList)
            {
                if ((OperateType)sb.m_effectInfo.m_OperEnum == OperateType.OT_STATE &&
                    sb.m_effectInfo.m_Value0 == (float)StateLogic.Enum_Special.down)
                {
                    sb.chanTatolTime += ((float)value * 0.001f);
                    if (sb.chanTatolTime > sb.m_effectInfo.m_Value1 * 0.001f)
                    {
                        sb.chanTatolTime = sb.m_effectInfo.m_Value1 * 0.001f;
                    }
                    break;
                }
            }
        }
        //发招技能起升效果
        value = curStateAcc.m_effectInfo.m_CraneAddTime;
        // The same extension for a crane state. m_CraneAddTime 300 on 0.5 s left with cap 2000
        // gives 0.8 s.
        if (value > 0)
        {
            foreach (StateBase sb in beHurt.stateList)
            {
                if ((OperateType)sb.m_effectInfo.m_OperEnum == OperateType.OT_STATE &&
                    sb.m_effectInfo.m_Value0 == (float)StateLogic.Enum_Special.crane)
                {
                    sb.chanTatolTime += ((float)value * 0.001f);
                    if (sb.chanTatolTime > sb.m_effectInfo.m_Value1 * 0.001f)
                    {
                        sb.chanTatolTime = sb.m_effectInfo.m_Value1 * 0.001f;
                    }
                    break;
                }
            }
        }

        //分解状态
        switch ((OperateType)curStateAcc.m_effectInfo.m_OperEnum)
        {
            case OperateType.OT_DAMAGE: //伤害
                // A shield that matches the attack type takes the whole hit through DeductProtect,
                // and the normal damage path is skipped.
                if (beHurt.haveProtect && GetProtect(curStateAcc).Count > 0)//存在护罩
                {
                    DeductProtect(curStateAcc);
                }
                else
                {
                    // 暂时把伤害计算逻辑放到数值技能的buff里（因为云被打后，隔了1s才被打飞，数值技能伤害无法统计到）
                    float ratio = 0f;
                    int valuetotal = 0;
                    int hurt = 0;
                    int elementhurt = 0;
                    int pres = 0;
                    int addition = 0;

                    // Fighters of the stateImmunity hurt type always take exactly 1 damage, with
                    // no element or combo bonus.
                    if (curStateAcc.enemy.m_beHurtType == (int)MonsterBeHurtType.stateImmunity)
                    {
                        hurt = 1;
                    }
                    else
                    {
                        ratio = ElementDerate(curStateAcc);
                        valuetotal = StateAccount(curStateAcc);

                        // The element ratio scales the base value. Only the part above 1x counts
                        // as element bonus: 1000 at ratio 1.2 gives 1200 damage, of which 200 is
                        // the element part.
                        hurt = (int)(valuetotal * ratio);
                        if (ratio > 1.0f)
                        {
                            elementhurt = (int)(valuetotal * (ratio - 1f));
                            PlayElementEff(curStateAcc);
                        }



                        // 云&&激飞役克制计算
                        if (beHurt.isFlight)
                        {
                            // A hit on a floating target ends its AT_FLOAT state and applies it
                            // again through StateLog with the original caster, level and skill,
                            // which restarts it. pres is a second formula result taken after that
                            // StateOut, and addition is valuetotal minus pres, so addition is 0
                            // when both calls return the same value. The break is needed because
                            // StateOut and StateLog change beHurt.stateList, and continuing the
                            // foreach would throw.
                            foreach (StateBase sb in beHurt.stateList)
                            {
                                if (sb.effectID == (int)SpecialType.AT_FLOAT && curStateAcc.effectID != (int)SpecialType.AT_FLOAT)
                                {
                                    StateOut(sb, beReplace : false);
                                    pres = StateAccount(curStateAcc);

                                    addition = valuetotal - pres;
                                    StateLog(sb.player, sb.enemy, sb.effectID, sb.effectLevel, sb.m_skillInfo.m_SkillID);
                                    break;
                                }
                            }
                        }

                        // The same restart for break-down, skipped when the hit is the break-down
                        // effect itself.
                        if (beHurt.specials.ContainsKey((int)StateLogic.Enum_Special.down))
                        {
                            foreach (StateBase sb in beHurt.stateList)
                            {
                                if (sb.effectID == (int)SpecialType.AT_BREAKDOWN && curStateAcc.effectID != (int)SpecialType.AT_BREAKDOWN)
                                {
                                    StateOut(sb, beReplace : false);
                                    pres = StateAccount(curStateAcc);

                                    addition = valuetotal - pres;
                                    StateLog(sb.player, sb.enemy, sb.effectID, sb.effectLevel, sb.m_skillInfo.m_SkillID);
                                    break;
                                }
                            }
                        }
                        // The same restart for crane, skipped when the hit is the crane effect
                        // itself.
                        if (beHurt.specials.ContainsKey((int)StateLogic.Enum_Special.crane))
                        {
                            foreach (StateBase sb in beHurt.stateList)
                            {
                                if (sb.effectID == (int)SpecialType.AT_CRANNING && curStateAcc.effectID != (int)SpecialType.AT_CRANNING)
                                {
                                    StateOut(sb, beReplace : false);
                                    pres = StateAccount(curStateAcc);

                                    addition = valuetotal - pres;
                                    StateLog(sb.player, sb.enemy, sb.effectID, sb.effectLevel, sb.m_skillInfo.m_SkillID);
                                    break;
                                }
                            }
                        }
                    }

                    // HP is not clamped here; it can go below zero, and DeathDispose handles that
                    // afterwards.
                    curStateAcc.enemy.curHP -= hurt;
                    // hurtValue is what SpecialLogic uses for lifesteal, reflect and saved damage.
                    // It is also fed back into later formulas on this state as m_effHurt.
                    curStateAcc.hurtValue = hurt;
                    attRole.hitTotalValue += curStateAcc.hurtValue;
                    //伤害条件
                    if (m_StateController == null)
                    {
                        return;
                    }

                    // BetterMain sits on the controller's GameObject, and bf is its boss fight,
                    // which may be null for battles without one.
                    BetterMain bm = m_StateController.GetComponent<BetterMain>();
                    BossFightBase bf = null;

                    if (bm)
                        bf = bm.bossFight;

                    // Boss damage only counts outside beatingMode and only when the target is the
                    // tracked boss.
                    if (bf != null && !bm.beatingMode)
                    {
                        if (curStateAcc.enemy.gameObject == bf.targetBoss)
                        {
                            bf.UpdateBossSafeValueByHurt(hurt);
                        }
                    }

                    // When addition is 0, the number is shown without the combo extra.
                    if (addition == 0)
                    {
                        ShowhurtNumLogic(curStateAcc, curStateAcc.enemy, hurt, elementhurt, curStateAcc.m_effectInfo.m_Element);
                    }
                    else
                    {
                        ShowhurtNumLogic(curStateAcc, curStateAcc.enemy, hurt, elementhurt, curStateAcc.m_effectInfo.m_Element, addition);
                    }

                    // 显示云&&激飞役克制combo
                    bool showCombo = (beHurt.isFlight ||
                                        beHurt.specials.ContainsKey((int)StateLogic.Enum_Special.down) ||
                                        beHurt.specials.ContainsKey((int)StateLogic.Enum_Special.crane)
                        ) && !beHurt.isplayer;

                    // The floating, break or crane combo popup is only created when a player-side
                    // fighter hits a monster in one of these states. The kind follows the first
                    // match in the order flight, down, crane.
                    if (attRole.isplayer && showCombo)
                    {
                        FlightComboShow.ComboType comtype = FlightComboShow.ComboType.none;
                        if (beHurt.isFlight)
                        {
                            comtype = FlightComboShow.ComboType.skyHit;
                        }
                        else if (beHurt.specials.ContainsKey((int)StateLogic.Enum_Special.down))
                        {
                            comtype = FlightComboShow.ComboType.breakHit;
                        }
                        else if (beHurt.specials.ContainsKey((int)StateLogic.Enum_Special.crane))
                        {
                            comtype = FlightComboShow.ComboType.craneHit;
                        }

                        FlightCombo.Instance().CreatComboUI(curStateAcc.effectID, curStateAcc.player.gameObject, curStateAcc.enemy.gameObject, comtype);
                    }

                    // 显示普通元素克制combo
                    if (showCombo)
                    {
                        // The combo count grows by addition whenever the monster target is
                        // floating, down or crane, whichever side hit it. A boss hit in those
                        // states also updates the boss combo value.
                        m_Combo.PlusCombo(addition);

                        if (bf != null && !bm.beatingMode)
                        {
                            if (curStateAcc.enemy.gameObject == bf.targetBoss)
                            {
                                bf.UpdateBossSafeValueByCombo();
                            }
                        }

                    }                    

                    // Lifesteal, reflect and saved damage run after the number is shown and before
                    // the hit animation.
                    SpecialLogic(curStateAcc); //特殊效果

                    PlayHitAnimation(curStateAcc);

                    EctypeConditionType ecType = EctypeCondition.CheckCombCond();
                    // A combo can complete a dungeon condition and end the battle as a win right
                    // away. bm is dereferenced without a null check here.
                    if (EctypeCondition.OnEcCondReched(Mgr.Prop.WorldMap.Config.m_Condition, ecType))
                    {
                        bm.ForceTerminate(SituationType.Req_Win);
                    }				

                }
                break;
            case OperateType.OT_CURE: //恢复
                // The cure is shown as a negative number, which the number display treats as
                // healing.
                int cure = StateAccount(curStateAcc);
                curStateAcc.enemy.curHP += cure;
                ShowhurtNumLogic(curStateAcc, curStateAcc.enemy, -cure, 0, curStateAcc.m_effectInfo.m_Element);
                break;
            // MP changes here are not clamped to any range.
            case OperateType.OT_VIGOR_ADD: //加怒气
                curStateAcc.enemy.curMP += StateAccount(curStateAcc);
                break;
            case OperateType.OT_VIGOR_SUB: //减怒气
                curStateAcc.enemy.curMP -= StateAccount(curStateAcc);
                break;
            case OperateType.OT_CHANGE_PROERTY: //修改属性
                ChangeProperty(curStateAcc);
                break;
            case OperateType.OT_CHANGE_INTER_HIT: // 持续伤害 、恢复 、怒气改变
                // The effect's first tick is applied at once on entry. Later ticks come from
                // Debuff.
                ChanInterHit(curStateAcc);
                break;
            // Fills in the move target and positions; MoveTarget then drives the motion each
            // frame.
            case OperateType.OT_MOVE: // 移动
                StateMove(curStateAcc);
                break;
            // Only sets the shield amount and the haveProtect flag. Damage is taken off later
            // through GetProtect and DeductProtect.
            case OperateType.OT_PROTECTOR: //护盾
                AddProtect(curStateAcc);
                break;
            case OperateType.OT_STATE: //特殊状态
                // Flags are set before any visual, and StateShow skips all visuals when the target
                // is already dead.
                SpecialState(curStateAcc);
                StateShow(curStateAcc);
                break;
            case OperateType.OT_REBOUND: //反弹伤害
                // Shield kind 1 reflects physical damage and kind 2 reflects magic. Any other
                // value is ignored.
                if (curStateAcc.m_effectInfo.m_Value0 == 1f)
                {
                    beHurt.phyReboundList.Add(curStateAcc);
                }
                if (curStateAcc.m_effectInfo.m_Value0 == 2f)
                {
                    beHurt.magReboundList.Add(curStateAcc);
                }
                break;
            case OperateType.OT_SAVEHURT: //伤害保存
                SaveHurt(curStateAcc);
                break;
            // Queues up to two follow-up effects whose IDs are stored in m_Value0 and m_Value1; 0
            // means none.
            case OperateType.OT_DIZZINESS:
                if (curStateAcc.m_effectInfo.m_Value0 != 0f)
                {
                    StateLog(curStateAcc.player, curStateAcc.enemy, (int)curStateAcc.m_effectInfo.m_Value0, curStateAcc.effectLevel, curStateAcc.m_skillInfo.m_SkillID);
                }
                if (curStateAcc.m_effectInfo.m_Value1 != 0f)
                {
                    StateLog(curStateAcc.player, curStateAcc.enemy, (int)curStateAcc.m_effectInfo.m_Value1, curStateAcc.effectLevel, curStateAcc.m_skillInfo.m_SkillID);
                }              
                break;
            default:
                break;
        }

        // A hover hit on a floating target also applies effect 11.
        if (beHurt.isFlight && curStateAcc.m_effectInfo.m_IsHover != 0)
        {
            StateLog(curStateAcc.player, curStateAcc.enemy, 11, curStateAcc.effectLevel, curStateAcc.m_skillInfo.m_SkillID);
        }
    }
    /// <summary>
    /// 被击动画表现
    /// </summary>
    /// <param name="curStateAcc"></param>
    private void PlayHitAnimation(StateBase curStateAcc)
    {
        // Only down and crane states replay a hit animation. When both are active, the crane
        // animation plays last and wins.
        RoleStates rs = curStateAcc.enemy.GetComponent<RoleStates>();
        BaseUnitAI bau = curStateAcc.enemy.GetComponent<BaseUnitAI>();
        Animation animation = bau.getAnimation();
        if (null == animation)
        {
            return;
        }
        if (rs.specials.ContainsKey((int)StateLogic.Enum_Special.down))
        {
            AnimationClip clip = animation.GetClip("break_beattack");
            if (clip)
            {
                animation.Stop();
                animation.Play("break_beattack");
                // Queuing a looping break_idle returns the fighter to its lying pose once the
                // short hit clip ends.
                AnimationState s = animation["break_idle"];
                if (s)
                {
                    s.wrapMode = WrapMode.Loop;
                    animation.PlayQueued("break_idle");
                }
            }
        }

        if (rs.specials.ContainsKey((int)StateLogic.Enum_Special.crane))
        {
            AnimationClip clip = animation.GetClip("beattack");
            if (clip)
            {
                animation.Stop();
                animation.Play("beattack");
                AnimationState s = animation["fight_idle"];
                if (s)
                {
                    s.wrapMode = WrapMode.Loop;
                    animation.PlayQueued("fight_idle");
                }
            }
        }
    }

    #endregion
    #region RESULTACCOUNT




    /// <summary>
    /// 计算影响值
    /// </summary>
    /// <param name="curStateAcc"></param>
    /// <returns></returns>
    private int StateAccount(StateBase curStateAcc)
    {
        // Layers 1 to 3 choose that layer's three parameters. Any other curEffLayer leaves all
        // three at 0, so the formula gets zeros.
        float[] Value = new float[3];
        switch (curStateAcc.curEffLayer)
        {
            case 1:
                Value = new float[] { curStateAcc.m_effectInfo.m_Layer1Para1, curStateAcc.m_effectInfo.m_Layer1Para2, curStateAcc.m_effectInfo.m_Layer1Para3 };
                break;
            case 2:
                Value = new float[] { curStateAcc.m_effectInfo.m_Layer2Para1, curStateAcc.m_effectInfo.m_Layer2Para2, curStateAcc.m_effectInfo.m_Layer2Para3 };
                break;
            case 3:
                Value = new float[] { curStateAcc.m_effectInfo.m_Layer3Para1, curStateAcc.m_effectInfo.m_Layer3Para2, curStateAcc.m_effectInfo.m_Layer3Para3 };
                break;
            default:
                break;
        }

        // m_OperType picks which formula acc runs. The other fields give it the caster, the
        // target, the level scaling, the damage already dealt by this state, the caster's saved
        // damage and the crit flag.
        AccountBase.CAccountArg pArg = new AccountBase.CAccountArg();
        pArg.m_player = curStateAcc.player;
        pArg.m_enemy = curStateAcc.enemy;
        pArg.m_id = curStateAcc.m_effectInfo.m_OperType;
        pArg.m_v1 = Value[0];
        pArg.m_v2 = Value[1];
        pArg.m_v3 = Value[2];
        pArg.m_baseNum = curStateAcc.m_effectInfo.m_BaseNum;
        pArg.m_lvup = curStateAcc.m_effectInfo.m_LvupNum;
        pArg.m_level = curStateAcc.effectLevel;
        pArg.m_effHurt = curStateAcc.hurtValue;
        pArg.m_saveHurt = curStateAcc.player.GetComponent<RoleStates>().saveHurt;
        pArg.m_beCrit = curStateAcc.beCrit;
        return acc.GetAccountFun(pArg);
    }
    /// <summary>
    /// 元素影响比例计算
    /// </summary>
    /// <param name="f">属性</param>
    /// <returns></returns>
    private float ElementChange(float f)
    {
        // The value is a reduction in thousandths: 200 gives 0.8, −200 gives 1.2, and 1000 gives
        // 0, which removes all element damage.
        return (1 - f / 1000f);
    }
    /// <summary>
    /// 元素伤害计算
    /// </summary>
    /// <param name="curStateAcc"></param>
    /// <returns></returns>
    private float ElementDerate(StateBase curStateAcc)
    {
        // An unknown element gives 0, so all damage is lost. ElementType.none gives 1.
        float result = 0f;
        switch (curStateAcc.m_effectInfo.m_Element)
        {
            case (int)ElementType.none: //非克制
                result = 1;
                break;
            case (int)ElementType.human: //人
                result = ElementChange(curStateAcc.enemy.m_HumanHurtSub);
                break;
            case (int)ElementType.blood: //血
                result = ElementChange(curStateAcc.enemy.m_BloodHurtSub);
                break;
            case (int)ElementType.wolf: //兽
                result = ElementChange(curStateAcc.enemy.m_WolfHurtSub);
                break;
            case (int)ElementType.devil: //魔
                result = ElementChange(curStateAcc.enemy.m_DevilHurtSub);
                break;
            case (int)ElementType.light: //光
                result = ElementChange(curStateAcc.enemy.m_LightHurtSub);
                break;
            case (int)ElementType.dark: //暗
                result = ElementChange(curStateAcc.enemy.m_DarkHurtSub);
                break;
            default:
                break;
        }

        return result;
    }
    /// <summary>
    /// 修改属性
    /// </summary>
    /// <param name="curStateAcc"></param>
    private void ChangeProperty(StateBase curStateAcc)
    {
        string[] attrID = new string[3]; //影响对象
        float[] level = new float[3]; //原始数据
        float[] value = new float[3]; //影响数据
        float[] x_Num = new float[3]; //影响等级
        float[] baseValue = new float[3]; //影响公式值
        // attrID, x_Num and baseValue come from the state's current layer, so a stacked state
        // changes stats by its higher layer's numbers.
        switch (curStateAcc.curEffLayer)
        {
            case 1:
                // The table holds attribute names without the prefix. "EA_0" marks an empty slot.
                attrID = new string[] { "EA_" + curStateAcc.m_effectInfo.m_Layer1AttrID1, "EA_" + curStateAcc.m_effectInfo.m_Layer1AttrID2, "EA_" + curStateAcc.m_effectInfo.m_Layer1AttrID3 };
                x_Num = new float[] { curStateAcc.m_effectInfo.m_Layer1AttrValue1, curStateAcc.m_effectInfo.m_Layer1AttrValue2, curStateAcc.m_effectInfo.m_Layer1AttrValue3 };
                baseValue = new float[] { curStateAcc.m_effectInfo.m_Layer1Para1, curStateAcc.m_effectInfo.m_Layer1Para2, curStateAcc.m_effectInfo.m_Layer1Para3 };
                break;
            case 2:
                attrID = new string[] { "EA_" + curStateAcc.m_effectInfo.m_Layer2AttrID1, "EA_" + curStateAcc.m_effectInfo.m_Layer2AttrID2, "EA_" + curStateAcc.m_effectInfo.m_Layer2AttrID3 };
                x_Num = new float[] { curStateAcc.m_effectInfo.m_Layer2AttrValue1, curStateAcc.m_effectInfo.m_Layer2AttrValue2, curStateAcc.m_effectInfo.m_Layer2AttrValue3 };
                baseValue = new float[] { curStateAcc.m_effectInfo.m_Layer2Para1, curStateAcc.m_effectInfo.m_Layer2Para2, curStateAcc.m_effectInfo.m_Layer2Para3 };
                break;
            case 3:
                attrID = new string[] { "EA_" + curStateAcc.m_effectInfo.m_Layer3AttrID1, "EA_" + curStateAcc.m_effectInfo.m_Layer3AttrID2, "EA_" + curStateAcc.m_effectInfo.m_Layer3AttrID3 };
                x_Num = new float[] { curStateAcc.m_effectInfo.m_Layer3AttrValue1, curStateAcc.m_effectInfo.m_Layer3AttrValue2, curStateAcc.m_effectInfo.m_Layer3AttrValue3 };
                baseValue = new float[] { curStateAcc.m_effectInfo.m_Layer3Para1, curStateAcc.m_effectInfo.m_Layer3Para2, curStateAcc.m_effectInfo.m_Layer3Para3 };
                break;
            default:
                break;
        }
        // 计算变化值
        for (int i = 0; i < 3; i++)
        {
            // The formula is run for all three slots, even for slots whose attribute is "EA_0";
            // those results are computed but never applied.
            AccountBase.CAccountArg pArg = new AccountBase.CAccountArg();
            pArg.m_player = curStateAcc.player;
            pArg.m_enemy = curStateAcc.enemy;
            // Each slot uses its own attribute value as the formula ID, while all three share the
            // same three layer parameters.
            pArg.m_id = (int)x_Num[i];
            pArg.m_v1 = baseValue[0];
            pArg.m_v2 = baseValue[1];
            pArg.m_v3 = baseValue[2];
            pArg.m_baseNum = curStateAcc.m_effectInfo.m_BaseNum;
            pArg.m_lvup = curStateAcc.m_effectInfo.m_LvupNum;
            pArg.m_level = curStateAcc.effectLevel;
            pArg.m_effHurt = curStateAcc.hurtValue;
            pArg.m_saveHurt = curStateAcc.player.GetComponent<RoleStates>().saveHurt;
            pArg.m_beCrit = curStateAcc.beCrit;
            value[i] = acc.GetAccountFun(pArg);
        }

        // 作用属性
        for (int i = 0; i < 3; i++)
        {
            if (attrID[i] != "EA_0")
            {
                // Enum.Parse throws when the name is not an emAttr member, so every non-empty
                // attribute name in the table must match one.
                int Element_ID = (int)System.Enum.Parse(typeof(CData_Hero_Element.emAttr), attrID[i]); //属性ID转换

                level[i] = curStateAcc.enemy.m_originalPro[Element_ID];
                // m_Value0 equal to 1 means decrease; any other value increases.
                if (curStateAcc.m_effectInfo.m_Value0 == 1f) //减少
                {
                    // changeRecord keeps the exact amount applied, so RebackPro can undo it even
                    // if the formula would give a different number later. Example: a base of 300
                    // reduced by 50 becomes 250, and RebackPro adds the same 50 back.
                    curStateAcc.changeRecord[i] = value[i];
                    curStateAcc.enemy.m_originalPro[Element_ID] = level[i] - curStateAcc.changeRecord[i];
                }
                else //增加
                {
                    curStateAcc.changeRecord[i] = value[i];
                    curStateAcc.enemy.m_originalPro[Element_ID] = level[i] + curStateAcc.changeRecord[i];
                }
            }
        }

        // The current stats are recalculated from the edited base values.
        curStateAcc.enemy.Count(); //数据计算

        //主动技能表现部分
        TrigerSkillBase trigerSkill = curStateAcc.enemy.GetComponent<TrigerSkillBase>();
        // Only player-side fighters with a TrigerSkillBase recheck their trigger skills after a
        // stat change.
        RoleStates rs = curStateAcc.enemy.GetComponent<RoleStates>();
        if (trigerSkill && rs && rs.isplayer)
        {
            trigerSkill.GetTrigerSkillAttri(TrigerSkillBase.TrigerType.TT_1, curStateAcc.enemy.gameObject, false);
        }

        //更新图标，对应box内容需改变
        ShowUIByChangeData(curStateAcc);
    }
    /// <summary>
    /// 播放影响效果
    /// </summary>
    /// <param name="curStateAcc">效果ID</param>
    private void PlayEff(StateBase curStateAcc)
    {
        // Each row is a prefab path in column 0, with an optional playback speed in column 1.
        string[][] effect_str = curStateAcc.m_effectInfo.m_HitEff;
        // hitEffobj is cleared first, so it only tracks the effects spawned by this call.
        curStateAcc.hitEffobj.Clear();
        if (effect_str != null && effect_str.Length > 0)
        {
            for (int i = 0; i < effect_str.Length; i++)
            {
                string strEffectPath = effect_str[i][0];
                // With per-layer effects the layer number is appended to the path: a path X at
                // layer 2 loads X2.
                if (curStateAcc.m_effectInfo.m_LayerEff == (int)LayerEffect.EFFECT)
                {
                    strEffectPath += curStateAcc.curEffLayer.ToString();
                }
                // Rows with an empty path are skipped.
                if (!ComFunc.isStringValued(strEffectPath)) continue;

                GameObject obj = Game.ResourceManager.Instance.TryGetResObj(strEffectPath, null, null, true, true, ResMgr.Resource.UFResUseType.Prefab_GeneralArt) as GameObject;
                if (null != obj)
                {
                    float timespeed = 1f;
                    if (effect_str[i].Length >= 2)
                    {
                        // An optional second column gives the playback speed. float.Parse throws
                        // on text it cannot read.
                        timespeed = float.Parse(effect_str[i][1]);
                    }
                    GameObject newObj = StaticMethod.playEffectAtGobj(obj, curStateAcc.enemy.gameObject, Quaternion.identity, timespeed);
                    if (newObj != null)
                    {
                        StaticMethod.AddGOjb2List(newObj, curStateAcc.hitEffobj);

                        Vector3 addtiveangles = curStateAcc.player.transform.rotation.eulerAngles;
                        // The effect is turned to face along the caster's yaw, offset by 90
                        // degrees.
                        newObj.transform.rotation = Quaternion.Euler(0f, addtiveangles.y - 90f, 0);
                    }
                }
            }
        }


        // haveSame is set when StateIn has passed the old keep effects to this state, so they are
        // not spawned twice. The flag is then cleared.
        if (!curStateAcc.haveSame)
        {
            // A keep-effect path of "0" means none. Keep effects are only loaded while the target
            // is alive when this starts.
            for (int i = 0; i < curStateAcc.m_effectInfo.m_KeepEff.Length; i++)
            {
                string strEffectPath = curStateAcc.m_effectInfo.m_KeepEff[i][0];
                if (strEffectPath != "0" && curStateAcc.enemy.curHP > 0)
                {
                    if (curStateAcc.m_effectInfo.m_LayerEff == (int)LayerEffect.EFFECT)
                    {
                        strEffectPath += curStateAcc.curEffLayer.ToString();
                    }
                    GameObject obj = Game.ResourceManager.Instance.TryGetResObj(strEffectPath, null, null, true, true, ResMgr.Resource.UFResUseType.Prefab_GeneralArt) as GameObject;
                    if (null != obj)
                    {
                        float timespeed = 1f;
                        if(curStateAcc.m_effectInfo.m_KeepEff[i].Length >= 2)
                        {
                            timespeed = float.Parse(curStateAcc.m_effectInfo.m_KeepEff[i][1]);
                        }

                        GameObject newObj = StaticMethod.playEffectAtGobj(obj, curStateAcc.enemy.gameObject, Quaternion.identity, timespeed);
                        
                        // A target that died during this hit still gets a spawned effect, which is
                        // hidden at once and not tracked.
                        if (curStateAcc.enemy.curHP <= 0)
                        {
                            if(newObj != null)
                                newObj.SetActive(false);
                        }
                        else
                        {
                            if (newObj != null)
                                StaticMethod.AddGOjb2List(newObj, curStateAcc.keepEffobj);
                        }
                    }
                }
            }
        }
        else
        {
            curStateAcc.haveSame = false;
        }
    }

    /// <summary>
    /// Finds the anchor on the target chosen by the effect prefab's PartoceSystemManager. The
    /// prefab must have that component.
    /// </summary>
    Vector3 GetPos(StateBase curStateAcc, GameObject obj, out Transform bindto)
    {
        // The anchor is read from the fighter's BaseUnitAI using the position set on the prefab.
        BaseUnitAI bu = curStateAcc.enemy.GetComponent<BaseUnitAI>();
        Vector3 pos = Vector3.zero;
        UnitySystemConf.PosEff effPos = obj.GetComponent<PartoceSystemManager>().EffPosSet;
        Transform tran = bu.PosDef2Transform(effPos);
        pos = tran.position;        
        bindto = tran;
        return pos;
    }

    void PlayElementEff(StateBase curStateAcc)
    {
        // The prefab name ends in the element number. When no such prefab exists, nothing is
        // shown.
        string path = "common_spellhit_" + curStateAcc.m_effectInfo.m_Element;
        GameObject part = Game.ResourceManager.Instance.TryGetResObj(path, null, null, true, true, ResMgr.Resource.UFResUseType.Prefab_GeneralArt) as GameObject;
        if (part)
        {
            Transform bindto;
            // The element bonus effect is placed at the anchor but not parented to it, and given
            // render queue 3333 so it draws in a fixed order.
            GameObject obj = GameObject.Instantiate(part, GetPos(curStateAcc, part, out bindto), Quaternion.identity) as GameObject;
            ChangeRenderQueue.SetTargetRenderQueue(obj, 3333);
        }
    }

    /// <summary>
    /// 是否能够影响状态
    /// </summary>
    /// <param name="curStateAcc">状体</param>
    /// <returns></returns>
    private bool CanStateIn(StateBase curStateAcc)
    {
        // A caster move toward or away from a target skips every check below, including the
        // dead-target check and all rolls.
        if (curStateAcc.m_effectInfo.m_OperEnum == (int)OperateType.OT_MOVE)
        {
            if (curStateAcc.m_effectInfo.m_Value0 == (float)MoveType.FAR_TARGET || curStateAcc.m_effectInfo.m_Value0 == (float)MoveType.CLOSE_TARGET)
                return true;
        }

        // This is always false: any FAR_TARGET move has already returned above.
        bool nocheck = curStateAcc.m_effectInfo.m_OperEnum == (int)OperateType.OT_MOVE && curStateAcc.m_effectInfo.m_Value0 == (float)MoveType.FAR_TARGET;
        GameObject obj = curStateAcc.enemy.gameObject;
        if (!nocheck && obj != null)
        {
            BaseUnitAI euai = obj.GetComponent<BaseUnitAI>();
            if (euai != null && euai.isRealDead()){
                return false;
            }
        }


        // 伤害大小状态，特殊判断，只有第一个才会被判定
        if(curStateAcc.m_effectInfo.m_OperEnum == (int)OperateType.OT_DIZZINESS)
        {
            // An OT_DIZZINESS effect skips every immunity check and roll below. It is refused only
            // while the target already holds a watcher in state_14_Auto, so a fighter has at most
            // one watcher at a time.
            if (curStateAcc.enemy.GetComponent<RoleStates>().state_14_Auto.Count > 0) 
            {
                return false;
            }   
        }
        else
        {
            RoleStates rs = curStateAcc.enemy.GetComponent<RoleStates>();
            // Same-side effects always land, except that a move on a fighter already moving is
            // refused. Same-side effects never reach the hit roll.
            if (curStateAcc.player.GetComponent<RoleStates>().isplayer == rs.isplayer)
            {
                if( rs.isMoving
                    && curStateAcc.m_effectInfo.m_OperEnum == (int)OperateType.OT_MOVE )
                {
                    return false;
                }
                else
                    return true;
            }

            //受击类型处理
            switch ((MonsterBeHurtType)curStateAcc.enemy.m_beHurtType)
            {
                // Each hurt type names the HurtType values that still land. An effect with
                // HurtType.none gets past every type check.
                case MonsterBeHurtType.none:
                    //无克制，全能伤
                    break;
                case MonsterBeHurtType.type1:
                    //被击，能伤型，地面型怪物，类型一：免疫地面技
                    if (curStateAcc.m_effectInfo.m_HurtType == (int)HurtType.GROUND)
                        return false;
                    break;
                case MonsterBeHurtType.type2:
                    //被击，能伤型，类型二：免疫空中技
                    if (curStateAcc.m_effectInfo.m_HurtType != (int)HurtType.GROUND && curStateAcc.m_effectInfo.m_HurtType != (int)HurtType.none)
                        return false;
                    break;
                case MonsterBeHurtType.type3:
                    //被击，能伤型，地面型怪物，类型三：免疫远程技
                    if (curStateAcc.m_effectInfo.m_HurtType != (int)HurtType.REMOTE && curStateAcc.m_effectInfo.m_HurtType != (int)HurtType.none)
                        return false;
                    break;
                case MonsterBeHurtType.type4:
                    //被击，能伤型，地面型怪物，类型四：免疫近程技
                    if (curStateAcc.m_effectInfo.m_HurtType != (int)HurtType.HAND && curStateAcc.m_effectInfo.m_HurtType != (int)HurtType.none)
                        return false;
                    break;
                case MonsterBeHurtType.type5:
                    //被击，能伤型，地面型怪物，类型五：免疫远程与近程技
                    if (curStateAcc.m_effectInfo.m_HurtType != (int)HurtType.one && curStateAcc.m_effectInfo.m_HurtType != (int)HurtType.none)
                        return false;
                    break;
                default:
                    break;
            }

            //自体免疫状态类
            if (rs.stateNulity)
            {
                // A fighter flagged stateNulity refuses every enemy effect, damage included. It is
                // set by imprison, banish, hair and the codes 13 and 15 in SpecialState.
                return false;
            }

            //自体免疫物理效果
            if (rs.phyNullity)
            {
                if (curStateAcc.m_effectInfo.m_OperEnum == (int)OperateType.OT_DAMAGE
                 || curStateAcc.m_effectInfo.m_OperEnum == (int)OperateType.OT_CHANGE_INTER_HIT)
                {
                    if (curStateAcc.m_effectInfo.m_AttType == (int)HurtAttType.Physical)
                    {
                        return false;
                    }
                }
            }
            //自体免疫魔法效果
            if (rs.magNullity)
            {
                if (curStateAcc.m_effectInfo.m_OperEnum == (int)OperateType.OT_DAMAGE
                 || curStateAcc.m_effectInfo.m_OperEnum == (int)OperateType.OT_CHANGE_INTER_HIT)
                {
                    if (curStateAcc.m_effectInfo.m_AttType == (int)HurtAttType.Magic)
                    {
                        return false;
                    }
                }
            }

            //免疫位移效果
            if (rs.moveNullity && curStateAcc.m_effectInfo.m_OperEnum == (int)OperateType.OT_MOVE)
            {
                return false;
            }
            //免疫控制效果
            if (rs.controlNulity && curStateAcc.m_effectInfo.m_IsControlEff != 0)
            {
                return false;
            }

            //飞行系状态特殊参数
            if (rs.isFlight)
            {
                // While flying, moves and new buckup, down or crane states are refused. A second
                // flight state is allowed, and StateIn only refreshes its time.
                switch (curStateAcc.m_effectInfo.m_OperEnum)
                {
                    case (int)OperateType.OT_MOVE:
                        return false;
                    case (int)OperateType.OT_STATE:
                        if (curStateAcc.m_effectInfo.m_Value0 == (float)StateLogic.Enum_Special.buckup || 
                            curStateAcc.m_effectInfo.m_Value0 == (float)StateLogic.Enum_Special.down ||
                            curStateAcc.m_effectInfo.m_Value0 == (float)StateLogic.Enum_Special.crane)
                            return false;
                        break;
                }
            }

            //眩晕系状态特殊参数
            if (rs.specials.ContainsKey((int)StateLogic.Enum_Special.down))
            {
                // This check is made for any operation type, so any effect whose m_Value0 is 40 is
                // refused while the target is down.
                if (curStateAcc.m_effectInfo.m_Value0 == (float)StateLogic.Enum_Special.down)
                    return false;

                switch (curStateAcc.m_effectInfo.m_OperEnum)
                {
                    case (int)OperateType.OT_MOVE:
                        return false;
                    case (int)OperateType.OT_STATE:
                        if (curStateAcc.m_effectInfo.m_Value0 == (float)StateLogic.Enum_Special.buckup || 
                            curStateAcc.m_effectInfo.m_Value0 == (float)StateLogic.Enum_Special.flight||
                            curStateAcc.m_effectInfo.m_Value0 == (float)StateLogic.Enum_Special.crane)
                            return false;
                        break;
                }
            }

            //起升系状态特殊参数
            if (rs.specials.ContainsKey((int)StateLogic.Enum_Special.crane))
            {
                if (curStateAcc.m_effectInfo.m_Value0 == (float)StateLogic.Enum_Special.crane)
                    return false;

                switch (curStateAcc.m_effectInfo.m_OperEnum)
                {
                    case (int)OperateType.OT_MOVE:
                        return false;
                    case (int)OperateType.OT_STATE:
                        if (curStateAcc.m_effectInfo.m_Value0 == (float)StateLogic.Enum_Special.buckup || curStateAcc.m_effectInfo.m_Value0 == (float)StateLogic.Enum_Special.flight ||
                            curStateAcc.m_effectInfo.m_Value0 == (float)StateLogic.Enum_Special.down)
                            return false;
                        break;
                }
            }

            //拉扯呼出系列状态特殊参数
            if (rs.isMoving)
            {
                // While the target is being moved, further moves and special states are refused,
                // so a push or pull cannot be overlaid by another.
                if (curStateAcc.m_effectInfo.m_OperEnum == (int)OperateType.OT_MOVE
                    || curStateAcc.m_effectInfo.m_OperEnum == (int)OperateType.OT_STATE)
                    return false;
            }



            // The random rolls come last, so immune targets never show dodge or resist text.
            if (BeHit(curStateAcc))
            {
                return true;
            }
            return false;
        }

        return true;
    }
    /// <summary>
    /// 能否命中
    /// </summary>
    /// <param name="curStateAcc"></param>
    /// <returns> true命中</returns>
    private bool BeHit(StateBase curStateAcc)
    {
        // bHit decides the result. The text popups below are shown as side effects of the rolls.
        bool bHit = false;
        RoleStates attRole = curStateAcc.player.GetComponent<RoleStates>(); //攻击者
        RoleStates beHurt = curStateAcc.enemy.GetComponent<RoleStates>(); //被影响者
        BaseUnitAI beu = curStateAcc.enemy.GetComponent<BaseUnitAI>();

        if (curStateAcc.m_effectInfo.m_OperEnum != (int)OperateType.OT_DAMAGE)
        {
            bHit = true;
        }
        else
        {
            // Values are in thousandths. Hit 900 against dodge 150 gives 750, so a roll from 1 to
            // 1000 hits 75% of the time. Effects that are not damage skip this roll.
            float HitRadio = attRole.m_HeroProperty.m_HitOdds - beHurt.m_HeroProperty.m_Dodge; //命中＝攻击者命中减去被攻击者闪避
            // A negative difference is clamped to 0, so the hit can never land, and the chance is
            // capped at 1000, which always hits.
            HitRadio = Mathf.Clamp(HitRadio, 0f, 1000f);
            int randValue = GameRandom.Random(1, 1000);
            
            bHit = ((float)randValue <= HitRadio);
        }

        if (bHit)//可能命中
        {
            // The skill's chance roll for this effect. Failing it returns false without showing
            // any text.
            bool b = BeProb(curStateAcc);
            if (b)//可能影响状态
            {
                // Resistance is rolled only after a hit and a passed chance roll. A resisted
                // effect shows the resist text; an effect that lands rolls for crit.
                if (BeResist(curStateAcc))//可能状态被抵抗
                {
                    CData_AttributeName_Element element = CData_AttributeName.GetInstance().GetValue_ByIndex("Battlestatus_dikang");
                    string eleName1 = element.m_Name;
                    FightEffectText.TextStruct data;
                    data = new FightEffectText.TextStruct();
                    data.showText = eleName1;
                    // The resist text is keyed to the target's side, while the dodge text below is
                    // keyed to the attacker's side.
                    data.bPlayer = beHurt.isplayer;
                    data.orgPos = beu.PosDef2Transform(UnitySystemConf.PosEff.HEAD).position;
                    Mgr.UI.Active(FrameID.FRAME_FIGHTEFFECTTEXT, data, true);
                    bHit = false; //状态抵抗
                }                
                else
                {
                    bHit = true; //命中
                    BeCrit(curStateAcc);
                }
            }
            else
            {
                return false;
            }
        }
        else//不命中
        {
            bHit = false;

            CData_AttributeName_Element element = CData_AttributeName.GetInstance().GetValue_ByIndex("Battlestatus_shanbi");
            string eleName1 = element.m_Name;
            FightEffectText.TextStruct data;
            data = new FightEffectText.TextStruct();
            data.showText = eleName1;
            data.bPlayer = attRole.isplayer;
            data.orgPos = beu.PosDef2Transform(UnitySystemConf.PosEff.HEAD).position;
            Mgr.UI.Active(FrameID.FRAME_FIGHTEFFECTTEXT, data, true);

            

            // 触发闪避
            if (attRole.isplayer && beu.myTeam == TeamType.TT_TEAM1)
            {
                // Only a player attacker dodged by a TEAM1 unit counts toward that unit's dodge
                // triggers.
                beu.trigerSkill.SetBeAttackEscapeCnt();
            }

        }
        return bHit;
    }
    /// <summary>
    /// 技能影响是否抵制
    /// </summary>
    /// <param name="curStateAcc"></param>
    /// <returns></returns>
    private bool BeResist(StateBase curStateAcc)
    {
        bool bResit = false;

        float resist = 0f;
        RoleStates rs = curStateAcc.enemy.GetComponent<RoleStates>(); //被影响者
        HeroProperty hp = rs.m_HeroProperty; //被影响者属性

        if (curStateAcc.m_effectInfo.m_OperEnum == (int)OperateType.OT_STATE) //计算状态部分
        {
            // silence, bound and charm use the silence resistance. All other listed codes except
            // flight, down and crane use the dizziness resistance.
            switch ((Enum_Special)curStateAcc.m_effectInfo.m_Value0)
            {
                case Enum_Special.flight:
                    resist = hp.m_FloatRes;
                    break;
                case Enum_Special.down:
                    resist = hp.KickOffRes;
                    break;
                case Enum_Special.crane:
                    resist = hp.BitOffRes;
                    break;
                case Enum_Special.silence:
                    resist = hp.m_SilenceRes;
                    break;
                case Enum_Special.bound:
                    resist = hp.m_SilenceRes;
                    break;
                case Enum_Special.charm:
                    resist = hp.m_SilenceRes;
                    break;
                case Enum_Special.dizziness:
                    resist = hp.m_DizzyRes;
                    break;
                case Enum_Special.frozen:
                    resist = hp.m_DizzyRes;
                    break;
                case Enum_Special.knockout:
                    resist = hp.m_DizzyRes;
                    break;
                case Enum_Special.buckup:
                    resist = hp.m_DizzyRes;
                    break;
                case Enum_Special.imprison:
                    resist = hp.m_DizzyRes;
                    break;
                case Enum_Special.banish:
                    resist = hp.m_DizzyRes;
                    break;
                case Enum_Special.hair:
                    resist = hp.m_DizzyRes;
                    break;
                case Enum_Special.changeBody:
                    resist = hp.m_DizzyRes;
                    break;
                default:
                    // Special codes that are not listed, such as 11 to 15 or 21, can never be
                    // resisted.
                    return false;
            }
        }
        else if ((OperateType)curStateAcc.m_effectInfo.m_OperEnum == OperateType.OT_MOVE) //计算位移部分
        {
            // Every move, whatever its kind, uses the push resistance.
            resist = hp.m_PushRes;
        }
        else
        {
            return false;
        }

        //免疫
        float derate = 1000 - resist < 0 ? 0 : 1000 - resist;
        float updeviation = 0f; // 实际等级 -　敌人等级

        updeviation = curStateAcc.effectLevel - hp.heroLevel;

        // The level gap is ignored while the caster is level 20 or lower. The gap itself uses the
        // effect level, not the caster's level.
        if(curStateAcc.player.GetComponent<HeroProperty>().heroLevel <= 20 )
        {
            updeviation = 0;
        }

        // finalFactor is the chance to land, not to resist. Example: resist 300 gives a derate of
        // 700; with m_BaseHit 100 and an effect level 5 above the target's level, (1000 + 100 +
        // 250) × 700 / 1000 = 945, so a roll of 1 to 1000 resists the effect 5.5% of the time.
        float finalFactor = (1000 + curStateAcc.m_effectInfo.m_BaseHit + updeviation * 50) * derate / 1000;
        finalFactor = Mathf.Clamp(finalFactor, 0f, 1000f);
        int randValue = GameRandom.Random(1, 1000);
        
        if (randValue <= finalFactor)
            bResit = false;
        else
            bResit = true;

        return bResit;
    }
    /// <summary>
    /// 检查状态是否为蓝图怪机制
    /// </summary>
    /// <param name="sb"></param>
    /// <returns></returns>
    private bool IsHaveBossState(StateBase sb)
    {
        // Scans sb.player's list, not the target's, for an OT_STATE with code 14.
        List<StateBase> stateList = sb.player.GetComponent<RoleStates>().stateList;
        for (int i = 0; i < stateList.Count; i++)
        {
            if ((OperateType)stateList[i].m_effectInfo.m_OperEnum == OperateType.OT_STATE &&
                stateList[i].m_effectInfo.m_Value0 == 14f)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// 更新图标,
    /// </summary>
    /// <param name="sb"></param>
    private void ShowUIByChangeData(StateBase sb, bool isShow = true)
    {
        // Only monsters whose model has m_IsShowBlood set to 1 update the boss state icons. Any
        // other caster returns without changing the UI.
        CData_Monster_Element monster = CData_Monster.GetInstance().GetValue_ByID(sb.player.heroID);       
        if (!monster.GetError())
        {
            CData_MonsterModle_Element monstermodel = CData_MonsterModle.GetInstance().GetValue_ByModleID(monster.m_ModleID);
            if (!monstermodel.GetError())
            {
                // An icon is on when the resistance is 1000 or more. Example: m_FloatRes 1000
                // gives 1000 − 1000 = 0, which is ≤ 0, so the flight icon is lit.
                if (monstermodel.m_IsShowBlood == 1)
                {
                    if (IsHaveBossState(sb))
                    {

                        // With isShow false, only the icons whose resistance has reached 1000 stay
                        // on.
                        UIBattleMain.Instance().SetBossStateUI(StateLogic.Enum_Special.flight, (isShow ? isShow : (1000f - sb.player.m_FloatRes) <= 0));
                        UIBattleMain.Instance().SetBossStateUI(StateLogic.Enum_Special.down, (isShow ? isShow : (1000f - sb.player.KickOffRes) <= 0));
                        UIBattleMain.Instance().SetBossStateUI(StateLogic.Enum_Special.crane, (isShow ? isShow : (1000f - sb.player.BitOffRes) <= 0));
                    }
                    else
                    {
                        // A negative resistance leaves that icon as it was.
                        if (sb.player.m_FloatRes >= 0)
                            UIBattleMain.Instance().SetBossStateUI(StateLogic.Enum_Special.flight, ((1000f - sb.player.m_FloatRes) <= 0));

                        if (sb.player.KickOffRes >= 0)
                            UIBattleMain.Instance().SetBossStateUI(StateLogic.Enum_Special.down, ((1000f - sb.player.KickOffRes) <= 0));

                        if (sb.player.BitOffRes >= 0)
                            UIBattleMain.Instance().SetBossStateUI(StateLogic.Enum_Special.crane, ((1000f - sb.player.BitOffRes) <= 0));
                    }
                }
            }
        }
    }
    /// <summary>
    /// 计算暴击
    /// </summary>
    /// <param name="curStateAcc"></param>
    private void BeCrit(StateBase curStateAcc)
    {
        if (curStateAcc.m_effectInfo.m_OperEnum == (int)OperateType.OT_DAMAGE ||
            curStateAcc.m_effectInfo.m_OperEnum == (int)OperateType.OT_CURE)
        {
            HeroProperty attRole = curStateAcc.player.GetComponent<RoleStates>().m_HeroProperty; //攻击者的属性
            HeroProperty beHurt = curStateAcc.enemy.GetComponent<RoleStates>().m_HeroProperty; //被攻击者的属性
            // Rates are in thousandths: crit 250 against a reduction of 50 gives 200, a 20% crit
            // chance. Only damage and cure effects roll.
            float critRate = attRole.m_Crit - beHurt.m_CritSub;
            critRate = Mathf.Clamp(critRate, 0f, 1000f);
            int randValue = GameRandom.Random(1, 1000);
            
            if (randValue <= critRate)
            {
                // beCrit is only ever set to 1 here. A failed roll leaves the clone's value
                // unchanged, and ShowhurtNumLogic passes it on to the number display.
                curStateAcc.beCrit = 1;

                // 触发暴击
                BaseUnitAI att = curStateAcc.player.GetComponent<BaseUnitAI>();
                BaseUnitAI bear = curStateAcc.enemy.GetComponent<BaseUnitAI>();

                // In PVP both sides update crit triggers; otherwise only TEAM1 units do.
                if (SystemGlobal.s_BattleType == BattleType.BaType_PVP || att.myTeam == TeamType.TT_TEAM1)
                {
                    att.trigerSkill.SetAttackCritCnt();
                }

                if (SystemGlobal.s_BattleType == BattleType.BaType_PVP || bear.myTeam == TeamType.TT_TEAM1)
                {
                    bear.trigerSkill.SetBeAttackCritCnt();
                }
            }
        }
    }
    /// <summary>
    /// 技能影响是否被选中
    /// </summary>
    /// <param name="curStateAcc"></param>
    /// <returns></returns>
    private bool BeProb(StateBase curStateAcc)
    {
        int randValue = GameRandom.Random(1, 1000);
        int SelectValue = 0; //当前选取的影响
        // Effects that are not among the skill's three effect slots, such as chained follow-ups,
        // use the first slot's chance.
        if (curStateAcc.effectID == curStateAcc.m_skillInfo.m_EffectID1)
        {
            SelectValue = curStateAcc.m_skillInfo.m_Probability1;
        }
        else if (curStateAcc.effectID == curStateAcc.m_skillInfo.m_EffectID2)
        {
            SelectValue = curStateAcc.m_skillInfo.m_Probability2;
        }
        else if (curStateAcc.effectID == curStateAcc.m_skillInfo.m_EffectID3)
        {
            SelectValue = curStateAcc.m_skillInfo.m_Probability3;
        }
        else
        {
            SelectValue = curStateAcc.m_skillInfo.m_Probability1;
        }

        bool bProb = false;
        // Chances are in thousandths: 600 lands about 60% of the time, and 0 never lands.
        bProb = (randValue <= SelectValue); // 默认选取第一个

        return bProb;
    }

    /// <summary>
    /// 状态进入
    /// </summary>
    /// <param name="curStateAcc"></param>
    private void StateIn(StateBase curStateAcc)
    {
        if (curStateAcc.m_effectInfo.m_OperEnum == (int)OperateType.OT_MOVE)
        {
            // Moves toward or away from a target are stored on the caster, who is the one moving.
            if (curStateAcc.m_effectInfo.m_Value0 == (float)MoveType.FAR_TARGET || curStateAcc.m_effectInfo.m_Value0 == (float)MoveType.CLOSE_TARGET)
            {
                RoleStates rs = curStateAcc.player.GetComponent<RoleStates>();
                rs.stateList.Add(curStateAcc);
                return;
            }
        }

        // Every other state goes onto the target's list, including effects whose target is the
        // caster.
        RoleStates roleData = curStateAcc.enemy.GetComponent<RoleStates>(); //被影响者

        List<StateBase> States = roleData.stateList;
        if (States.Count == 0)
        {
            // A fighter with no states takes a dizziness watcher into state_14_Auto, not into the
            // state list.
            if (curStateAcc.m_effectInfo.m_OperEnum == (int)OperateType.OT_DIZZINESS)
            {
                if (roleData.state_14_Auto.Count == 0)
                    roleData.state_14_Auto.Add(curStateAcc);
            }
            else
                States.Add(curStateAcc); //没有+1
        }
        else
        {            
            // When the list is not empty, an OT_DIZZINESS state goes through the same-ID path
            // below like any other state.
            int count = States.Count;
            int sameID_Id = -1; //状态中相同id的状态Id
            // When no state with the same ID exists, controlType stays 0 and the new state is
            // simply added.
            int controlType = 0; //0-不叠加 1-替换 2-年代 3-叠加 4-先判断 5-飞行系状替换

            // Only the first state with the same effect ID is found.
            for (int i = 0; i < count; i++)
            {
                if (States[i].effectID == curStateAcc.effectID) //相同效果
                {
                    sameID_Id = i;
                    // With stacked visuals, the old keep effects move to the new state and
                    // haveSame is set on both, so StateOut and PlayEff neither remove nor
                    // duplicate them.
                    if (curStateAcc.m_effectInfo.m_LayerEff == (int)LayerEffect.OUT) //有层且表现叠加
                    {
                        curStateAcc.haveSame = States[i].haveSame = true;
                        //相同状态的粒子赋给新状态
                        foreach (StateBase sb in States)
                        {
                            if (sb.effectID == curStateAcc.effectID)
                            {
                                foreach (GameObject go in sb.keepEffobj)
                                {
                                    StaticMethod.AddGOjb2List(go, curStateAcc.keepEffobj);
                                }
                            }
                        }
                    }

                    //判断状态优先级
                    if (States[i].effectLevel < curStateAcc.effectLevel) //原状态优先级小于新状态(替换)
                    {
                        // A state of a lower level than the one already in place gets no branch
                        // here and keeps controlType 0.
                        controlType = 1;
                    }
                    else if (States[i].effectLevel == curStateAcc.effectLevel)
                    {
                        //同级别状态，循环状态计算(循环，叠加，年代)
                        if (States[i].m_effectInfo.m_OverMax == (int)OverMax.REPLACE)
                        {
                            controlType = 2; //顶掉
                        }
                        else if (States[i].curEffLayer < States[i].m_effectInfo.m_OverMax) //未满的
                        {
                            controlType = 3; //叠加
                        }
                        else
                        {
                            controlType = 4; //先判断
                        }
                    }
                    break;
                }
            }

            int tempLayer = 0;
            //移除原状态
            if (sameID_Id != -1)
            {                 
                //云、激飞云消了役  激飞效果特殊处理(保留状态，刷新状态持续时间 并且galyer和effCount不自动叠加)
                if (curStateAcc.effectID == 10 &&
                    curStateAcc.m_effectInfo.m_Value0 == 30 &&
                    curStateAcc.enemy.GetComponent<RoleStates>().isFlight)
                {
                    // A flight state of effect 10 on a target that is already flying is refreshed
                    // in place, and the old state is not removed.
                    controlType = 5;
                }
                else //状态叠加原有层数，移除原状态
                {
                    // Every other same-ID case carries the old layer count over before removing
                    // the old state. beReplace true keeps the end-of-state effects from running.
                    curStateAcc.curEffLayer = tempLayer = States[sameID_Id].curEffLayer;
                    StateOut(States[sameID_Id], true);
                }
            }

            // Cases 0, 1, 2 and 4 all end the same way: the old state is already out, and the new
            // one joins with the old layer count. Only case 3 adds one layer. Example: an old
            // state at layer 2 of OverMax 3 at the same level gives layer 3; a state already at
            // layer 3 hits case 4 and stays at 3.
            switch (controlType)
            {
                case 0: //没有相同
                    States.Add(curStateAcc);
                    break;
                case 1: //t替换相同
                    States.Add(curStateAcc);
                    break;
                case 2: //顶掉相同
                    States.Add(curStateAcc);
                    break;
                case 3: //叠加一层
                    tempLayer++;
                    curStateAcc.curEffLayer = tempLayer;
                    States.Add(curStateAcc);
                    break;
                case 4: //先判断条件
                    States.Add(curStateAcc);
                    break;
                case 5: //飞行系特殊叠加状态
                    // For a refresh, the new clone is dropped and only its duration is copied onto
                    // the existing state.
                    States[sameID_Id].chanTatolTime = curStateAcc.chanTatolTime;
                    break;
                default:
                    break;
            }
        }

        //自动监听状态
        if(roleData.state_14_Auto.Count > 0)
        {
            // In the watcher's record, m_Value0 and m_Value1 are effect IDs, m_Value2 picks the
            // match mode (1 compares effect IDs, 2 compares EffType), and m_Value3 is the ID or
            // type to match. When the incoming state matches, states with ID m_Value0 or m_Value1
            // are ended.
            StateBase sb_14 = roleData.state_14_Auto[0];
            Vector4 effID = new Vector4(sb_14.m_effectInfo.m_Value0, sb_14.m_effectInfo.m_Value1, sb_14.m_effectInfo.m_Value2, sb_14.m_effectInfo.m_Value3);
            int[] conter_Num = new int[] { (int)roleData.state_14_Auto[0].m_effectInfo.m_Value3 };
            List<int> del_Num_List = new List<int>();

            // The new state is already in States, so it is itself ended when its ID equals
            // m_Value0 or m_Value1.
            for (int i = 0; i < States.Count; i++)
			{
			 if(effID.x == States[i].effectID || effID.y == States[i].effectID)
             {
                 del_Num_List.Add(i);
             }
			}

            bool bDel = false;
            for (int i = 0; i < conter_Num.Length; i++)
            {
                if(effID.z == 1)
                {
                    if (conter_Num[i] == curStateAcc.effectID)
                    {
                        bDel = true;
                        break;
                    }
                }
                else if (effID.z == 2)
                {
                    if (conter_Num[i] == curStateAcc.m_effectInfo.m_EffType)
                    {
                        bDel = true;
                        break;
                    }
                }
            }

            if(bDel == true)
            {
                // The matching states are taken from the stored indexes before any StateOut call
                // changes States.
                List<StateBase> del_State_List = new List<StateBase>();
                for (int i = 0; i < del_Num_List.Count; i++)
                {
                    del_State_List.Add(States[del_Num_List[i]]);
                }
                for (int i = 0; i < del_State_List.Count; i++)
                {
                    if (States.Contains(del_State_List[i]))
                        StateOut(del_State_List[i]);
                }
            }            
        }
    }
    /// <summary>
    /// 伤害级持续效果
    /// </summary>
    /// <param name="curStateAcc"></param>
    private void ChanInterHit(StateBase curStateAcc)
    {
        // m_OperAttrID names the attribute to change. m_Value0 equal to 1 drains it, and any other
        // value adds to it.
        int lifeChange = 0;
        if (curStateAcc.m_effectInfo.m_OperEnum == (int)OperateType.OT_CHANGE_INTER_HIT)
        {
            lifeChange = StateAccount(curStateAcc);

            int AttrID = 0;
            float OrgValue = 0.0f;
            // curHP and curMP are read directly. Any other name is treated as an entry of the
            // current stat table.
            if(curStateAcc.m_effectInfo.m_OperAttrID == "curHP")
            {
                OrgValue = curStateAcc.enemy.curHP;
            }
            else if (curStateAcc.m_effectInfo.m_OperAttrID == "curMP")
            {
                OrgValue = curStateAcc.enemy.curMP;
            }
            else
            {
                // Any other attribute name is looked up as an "EA_" enum member; an unknown name
                // makes Enum.Parse throw.
                AttrID = (int)System.Enum.Parse(typeof(CData_Hero_Element.emAttr), "EA_" + curStateAcc.m_effectInfo.m_OperAttrID);
                OrgValue = curStateAcc.enemy.m_CurPro[AttrID];
            }
            


            if (curStateAcc.m_effectInfo.m_Value0 == 1f)
            {
                if (curStateAcc.m_effectInfo.m_OperAttrID == "curHP")
                {
                    if (curStateAcc.enemy.GetComponent<RoleStates>().haveProtect && GetProtect(curStateAcc).Count > 0)
                    {
                        DeductProtect(curStateAcc);
                    }
                    else
                    {
                        // The element ratio works as in StateAffect, but there is no stateImmunity
                        // rule and no combo here.
                        float ratio = ElementDerate(curStateAcc);
                        int valuetotal = (int)(lifeChange * ratio);
                        int elementhurt = 0;
                        if (ratio > 1.0f)
                        {
                            elementhurt = (int)(lifeChange * (ratio - 1f));
                            PlayElementEff(curStateAcc);
                        }
                        curStateAcc.enemy.curHP -= valuetotal;
                        RoleStates rsAtter = curStateAcc.player.GetComponent<RoleStates>();
                        if (rsAtter != null)
                        {
                            rsAtter.hitTotalValue += valuetotal;
                        }
                        ShowhurtNumLogic(curStateAcc, curStateAcc.enemy, valuetotal, elementhurt, curStateAcc.m_effectInfo.m_Element);

                        SpecialLogic(curStateAcc); //特殊效果
                    }
                }
                else if (curStateAcc.m_effectInfo.m_OperAttrID == "curMP")
                {
                    //消去减去效果不显示
                    curStateAcc.enemy.curMP -= lifeChange;
                }
                else
                {
                    float tmp = OrgValue - lifeChange;
                    // A drained attribute is clamped at zero. HP and MP drains are not clamped
                    // here.
                    if (tmp < 0)
                    {
                        tmp = 0;
                    }

                    curStateAcc.enemy.m_CurPro[AttrID] = tmp;
                    curStateAcc.enemy.Count();
                }
            }
            else
            {
                // The gain is made negative so the same subtraction adds it, and the number shows
                // as healing.
                lifeChange = -lifeChange;
                // Example: a formula result of 80 becomes −80, so curHP becomes Org + 80, and the
                // number shows as −80, which is healing.
                if (curStateAcc.m_effectInfo.m_OperAttrID == "curHP")
                {
                    curStateAcc.enemy.curHP = OrgValue - lifeChange;
                }
                else if (curStateAcc.m_effectInfo.m_OperAttrID == "curMP")
                {
                    curStateAcc.enemy.curMP = OrgValue - lifeChange;
                }
                else
                {
                    curStateAcc.enemy.m_CurPro[AttrID] = OrgValue - lifeChange;
                }

                // Only table stats need a recalculation. HP and MP are set directly.
                if (curStateAcc.m_effectInfo.m_OperAttrID != "curHP" &&
                    curStateAcc.m_effectInfo.m_OperAttrID != "curMP" )
                {                    
                    curStateAcc.enemy.Count();
                }

                ShowhurtNumLogic(curStateAcc, curStateAcc.enemy, lifeChange, 0, curStateAcc.m_effectInfo.m_Element);
            }

        }
        else
        {
            // A state of another operation type reaching here through Debuff changes nothing, but
            // its hit effects below still play.
            lifeChange = 0;
        }

        // Hit effects replay on every tick without the layer suffix, and they are not tracked in
        // hitEffobj.
        string[][] effect_str = curStateAcc.m_effectInfo.m_HitEff;
        // m_HitEff is dereferenced without a null check here, unlike in PlayEff.
        if (effect_str.Length > 0)
        {
            float timespeed = 1f;
            for (int i = 0; i < effect_str.Length; i++)
            {
                string strEffectPath = effect_str[i][0];

                if(!ComFunc.isStringValued(strEffectPath))
                    continue;

                GameObject obj = Game.ResourceManager.Instance.TryGetResObj(strEffectPath, null, null, true, true, ResMgr.Resource.UFResUseType.Prefab_GeneralArt) as GameObject;
                if (obj == null)
                {
                    continue;
                }

                timespeed = 1f;
                if(effect_str[i].Length >= 2)
                {
                    timespeed = float.Parse(effect_str[i][1]);
                }

                StaticMethod.playEffectAtGobj(obj, curStateAcc.enemy.gameObject, Quaternion.identity, timespeed);
            }
        }

        ////开始entity掉血
        if (curStateAcc.enemy.curHP <= 0)
        {
            // Death is checked after every tick, so a damage-over-time tick can kill.
            DeathDispose(curStateAcc);
        }
    }

	
    /// <summary>
    /// 影响未结束状态
    /// </summary>
    /// <param name="curStateAcc"></param>
    public void Debuff(StateBase curStateAcc)
    {
        // Called per tick from outside for a state that is already in a list. Nothing happens once
        // the target is dead.
        if (curStateAcc.enemy.curHP > 0)
        {
            // Ticks need both an interval and remaining time. A state that lacks either has its
            // keep effects hidden but stays in the list.
            if (curStateAcc.chanIntTime > 0 && curStateAcc.chanTatolTime > 0f)
            {
                if(curStateAcc.CurEffExistTime >= curStateAcc.chanIntTime)
                {
                    // Subtracting one interval rather than resetting keeps the remainder: with 2.5
                    // intervals elapsed, one tick runs now and 1.5 intervals carry over to later
                    // calls.
                    curStateAcc.CurEffExistTime -= curStateAcc.chanIntTime;
                    if (curStateAcc.player && curStateAcc.enemy)
                    {
                        ChanInterHit(curStateAcc);
                    }
                }
            }
            else
                destroyKeepEff(curStateAcc);
        }
    }

    /// <summary>
    /// 将要进入的状态会打断的状态 防止敌我皆可打断
    /// </summary>
    /// <param name="curStateAcc"></param>
    private void BreakState(StateBase curStateAcc)
    {
        // Runs before StateIn, so the new state is not in the list yet. An old state with the same
        // ID that matches is ended here with its end actions, and StateIn then starts the new
        // state at its own layer.
        List<StateBase> beOutStates = curStateAcc.enemy.GetComponent<RoleStates>().stateList;//被影响的状态
        if (curStateAcc.m_effectInfo.GetError()) return;

        // m_InterType lists EffType values to end. An entry of 0 in the first slot turns the whole
        // list off.
        int[] breakBackType = curStateAcc.m_effectInfo.m_InterType;//被打断的状态类型
        if (breakBackType != null && breakBackType.Length > 0 && breakBackType[0] != 0)
        {
            for (int oType = 0; oType < breakBackType.Length; oType++)
            {
                // StateOut removes from beOutStates, so a copy is walked; a state that an earlier
                // StateOut already removed is skipped.
                List<StateBase> outStates = new List<StateBase>(beOutStates);
                for (int rs = 0; rs < outStates.Count; rs++)
                {

                    if (outStates[rs].m_effectInfo.m_EffType == breakBackType[oType] && beOutStates.Contains(outStates[rs]))
                    {
                        StateOut(outStates[rs]);
                    }
                }
            }
        }
        // m_InterIDList lists effect IDs to end, with the same rule for 0 in the first slot.
        int[] breakEffectType = curStateAcc.m_effectInfo.m_InterIDList;//被打断的效果类型
        if (breakEffectType != null && breakEffectType.Length > 0 && breakEffectType[0] != 0)
        {
            for (int bEffectID = 0; bEffectID < breakEffectType.Length; bEffectID++)
            {
                List<StateBase> outStates = new List<StateBase>(beOutStates);
                for (int i = 0; i < outStates.Count; i++)
                {
                    if (outStates[i].effectID == breakEffectType[bEffectID] && beOutStates.Contains(outStates[i]))
                    {
                        StateOut(outStates[i]);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 状态移除
    /// </summary>
    /// <param name="curStateAcc"></param>
    public void StateOut(StateBase curStateAcc, bool beReplace = false)
    {
        // rs is the target's RoleStates. The skill-move and silence flags are saved so the skill
        // buttons are refreshed only when they change.
        RoleStates rs = curStateAcc.enemy.GetComponent<RoleStates>();
        bool preMove = rs.isMoving;
        bool preSkill = rs.canotSkill;

        BaseUnitAI bu = curStateAcc.enemy.GetComponent<BaseUnitAI>();
        // Can be null. Only the flight end path reads it, and it checks for null first.
        Animation animation = bu.getAnimation();


        switch ((OperateType)curStateAcc.m_effectInfo.m_OperEnum)
        {
            case OperateType.OT_CHANGE_PROERTY: //属性恢复
                RebackPro(curStateAcc);
                break;
            case OperateType.OT_MOVE: //移动
                // movetarget is the fighter that moved, which is the caster for target moves.
                // StateIn stored those states on the caster, so they are removed from that list
                // here.
                if (curStateAcc.movetarget)
                {
                    RoleStates movetarget = curStateAcc.movetarget.GetComponent<RoleStates>();
                    BaseUnitAI bau = curStateAcc.movetarget.GetComponent<BaseUnitAI>();

                    // Only the height is reset to the starting position; the horizontal change
                    // stays.
                    curStateAcc.movetarget.position = new Vector3(curStateAcc.movetarget.position.x, curStateAcc.origPos.y, curStateAcc.movetarget.position.z);

                    bau.isPaused = false;
                    bau.RestAIMov();
                    movetarget.isMoving = false;
                    // After passing through the target, the caster turns back to face it.
                    if(curStateAcc.m_effectInfo.m_Value0 == (float)MoveType.FAR_TARGET)
                    {
                        bau.faceTarget(curStateAcc.enemy.gameObject,0,true);
                    }
                    movetarget.stateList.Remove(curStateAcc);
                }
                break;
            case OperateType.OT_STATE: //特殊状态
                // spkey is the special code. Its entry in specials is kept when another state with
                // the same code is still active.
                int spkey = (int)curStateAcc.m_effectInfo.m_Value0;
                bool nomalShow = false;
                // When another state with the same special code is still active, that code stays
                // in specials.
                foreach (StateBase sb in rs.stateList)
                {
                    if (curStateAcc.effectID != sb.effectID &&
                       sb.m_effectInfo.m_OperEnum == curStateAcc.m_effectInfo.m_OperEnum &&
                        sb.m_effectInfo.m_Value0 == curStateAcc.m_effectInfo.m_Value0) //状态状态值相同)
                    {
                        nomalShow = true;
                        break;
                    }
                }
                if (!nomalShow)
                {
                    rs.specials.Remove(spkey);
                }

                // Remote bosses never have canotMoving cleared here.
                if (curStateAcc.enemy.monsterType != (int)MonsterType.RemoteBoss
                        && !rs.specials.ContainsKey((int)Enum_Special.dizziness)
                        && !rs.specials.ContainsKey((int)Enum_Special.frozen)
                        && !rs.specials.ContainsKey((int)Enum_Special.knockout)
                        && !rs.specials.ContainsKey((int)Enum_Special.buckup)
                        && !rs.specials.ContainsKey((int)Enum_Special.bound)
                        && !rs.specials.ContainsKey((int)Enum_Special.imprison)
                        && !rs.specials.ContainsKey((int)Enum_Special.banish)
                        && !rs.specials.ContainsKey((int)Enum_Special.hair)
                        && !rs.specials.ContainsKey((int)Enum_Special.changeBody)
                        && !rs.specials.ContainsKey((int)Enum_Special.flight)
                        && !rs.specials.ContainsKey(31)
                        && !rs.specials.ContainsKey(32)
                        && !rs.specials.ContainsKey((int)Enum_Special.down)
                        && !rs.specials.ContainsKey(41)
                        && !rs.specials.ContainsKey((int)Enum_Special.crane)
                        && !rs.specials.ContainsKey(51))
                {
                    rs.canotMoving = false;
                }


                // Each block below clears a flag only when no remaining special code that sets it
                // in SpecialState is still active, so overlapping states keep it on. Example: with
                // frozen and silence both active, ending silence leaves canotSkill true.
                if (!rs.specials.ContainsKey((int)Enum_Special.dizziness)
                    && !rs.specials.ContainsKey((int)Enum_Special.frozen)
                    && !rs.specials.ContainsKey((int)Enum_Special.knockout)
                    && !rs.specials.ContainsKey((int)Enum_Special.buckup)
                    && !rs.specials.ContainsKey((int)Enum_Special.imprison)
                    && !rs.specials.ContainsKey((int)Enum_Special.banish)
                    && !rs.specials.ContainsKey((int)Enum_Special.hair)
                    && !rs.specials.ContainsKey((int)Enum_Special.changeBody)
                    && !rs.specials.ContainsKey((int)Enum_Special.flight)
                    && !rs.specials.ContainsKey(31)
                    && !rs.specials.ContainsKey(32)
                    && !rs.specials.ContainsKey((int)Enum_Special.down)
                    && !rs.specials.ContainsKey(41)
                    && !rs.specials.ContainsKey((int)Enum_Special.crane)
                    && !rs.specials.ContainsKey(51))
                {
                    rs.canotNurmalAtt = false;
                }

                if (!rs.specials.ContainsKey((int)Enum_Special.dizziness)
                    && !rs.specials.ContainsKey((int)Enum_Special.frozen)
                    && !rs.specials.ContainsKey((int)Enum_Special.knockout)
                    && !rs.specials.ContainsKey((int)Enum_Special.buckup)
                    && !rs.specials.ContainsKey((int)Enum_Special.silence)
                    && !rs.specials.ContainsKey((int)Enum_Special.imprison)
                    && !rs.specials.ContainsKey((int)Enum_Special.banish)
                    && !rs.specials.ContainsKey((int)Enum_Special.hair)
                    && !rs.specials.ContainsKey((int)Enum_Special.changeBody)
                    && !rs.specials.ContainsKey((int)Enum_Special.flight)
                    && !rs.specials.ContainsKey(31)
                    && !rs.specials.ContainsKey(32)
                    && !rs.specials.ContainsKey((int)Enum_Special.down)
                    && !rs.specials.ContainsKey(41)
                    && !rs.specials.ContainsKey((int)Enum_Special.crane)
                    && !rs.specials.ContainsKey(51)
                    && !rs.specials.ContainsKey(22))
                {
                    rs.canotSkill = false;
                }


                // Targeting, model display and the immunities follow the same rule with their own
                // sets of codes.
                if (!rs.specials.ContainsKey((int)Enum_Special.imprison)
                        && !rs.specials.ContainsKey((int)Enum_Special.banish)
                        && !rs.specials.ContainsKey((int)Enum_Special.hair)
                        && !rs.specials.ContainsKey(15))
                {
                    rs.canotBeTarget = false;
                }
                if (!rs.specials.ContainsKey((int)Enum_Special.banish)
                    && !rs.specials.ContainsKey(15)
                    && !rs.specials.ContainsKey((int)Enum_Special.changeBody))
                {
                    rs.canotShowModel = false;
                }

                if (!rs.specials.ContainsKey((int)Enum_Special.imprison)
                    && !rs.specials.ContainsKey((int)Enum_Special.banish)
                    && !rs.specials.ContainsKey((int)Enum_Special.hair)
                    && !rs.specials.ContainsKey(13)
                    && !rs.specials.ContainsKey(15))
                {
                    rs.stateNulity = false;
                }

                if (!rs.specials.ContainsKey(11)
                    && !rs.specials.ContainsKey(14))
                {
                    rs.controlNulity = false;
                }

                if (!rs.specials.ContainsKey(11)
                    && !rs.specials.ContainsKey((int)Enum_Special.flight)
                    && !rs.specials.ContainsKey(31)
                    && !rs.specials.ContainsKey(32)
                    && !rs.specials.ContainsKey((int)Enum_Special.down)
                    && !rs.specials.ContainsKey(41)
                    && !rs.specials.ContainsKey((int)Enum_Special.crane)
                    && !rs.specials.ContainsKey(51))
                {
                    rs.moveNullity = false;
                }

                if (!rs.specials.ContainsKey(11))
                {
                    rs.magNullity = false;
                }
                if (!rs.specials.ContainsKey(12))
                {
                    rs.phyNullity = false;
                }

                // These end actions run only when a state really ends. Several of them call
                // StateLog to apply landing or getup effects, and those chained calls use the
                // target as both sides, so CanStateIn's same-side rule lets them land without
                // rolls.
                if (!beReplace)
                {
                    switch (spkey)
                    {
                        case (int)Enum_Special.dizziness: //眩晕
                            // A dizzy fighter goes back to idle only when no down-type code (32,
                            // 40, 41, 51) is still active.
                            if (!rs.specials.ContainsKey(32)
                                && !rs.specials.ContainsKey((int)Enum_Special.down)
                                && !rs.specials.ContainsKey(41)
                                && !rs.specials.ContainsKey(51)
                               )
                            {
                                bu.idle(false);
                            }
                            break;
                        case (int)Enum_Special.frozen: //冰冻
                            // All render materials are tinted gray and the ice flag is cleared.
                            if (null != bu.renderObject)
                            {
                                foreach (GameObject go in bu.renderObject)
                                {
                                    foreach (Material mt in go.renderer.materials)
                                    {
                                        mt.color = Color.gray;
                                    }
                                }
                            }
                            rs.isIce = false;
                            break;
                        case (int)Enum_Special.buckup:
                            // The rise tween is stopped and the unit is put back on the ground at
                            // y 0.
                            if (curStateAcc.enemy.GetComponent<TweenPosition>() != null)
                            {
                                curStateAcc.enemy.GetComponent<TweenPosition>().enabled = false;
                                Vector3 v = curStateAcc.enemy.transform.position;
                                v.y = 0;
                                curStateAcc.enemy.transform.position = v;
                            }
                            break;
                        case (int)Enum_Special.banish: //放逐
                            bu.showRender(true);
                            break;
                        // Code 14 ending turns its icons off, except for resistances of 1000 or
                        // more, and clears the outline.
                        case 14:
                            ShowUIByChangeData(curStateAcc, false);
                            bu.setOutlineAnim(0f, 0f, 0f);
                            break;
                        case 15:
                            bu.showRender(true);
                            break;
                        case (int)Enum_Special.changeBody:
                            // The effect rows are played facing the effect camera's rotation
                            // before the model is shown again.
                            string[][] effect_str = curStateAcc.m_effectInfo.m_HitEff;
                            if (effect_str.Length > 0)
                            {                                
                                for (int i = 0; i < effect_str.Length; i++)
                                {
                                    string strEffectPath = effect_str[i][0];

                                    if(!ComFunc.isStringValued(strEffectPath))
                                        continue;

                                    GameObject obj = Game.ResourceManager.Instance.TryGetResObj(strEffectPath, null, null, true, true, ResMgr.Resource.UFResUseType.Prefab_GeneralArt) as GameObject;
                                    if (null != obj)
                                    {
                                        StaticMethod.playEffectAtGobj(obj, curStateAcc.enemy.gameObject, Quaternion.Euler(effCamera.rotation.eulerAngles), 1f);
                                    }
                                }                                
                            }
                            bu.showRender(true);
                            break;
                        // Codes 21 and 22 clear the forced target, so the unit picks the nearest
                        // enemy again.
                        case 21:
                            bu.tagob = null;
                            bu.FindNearestEmy(0);
                            break;
                        case 22:
                            bu.tagob = null;
                            bu.FindNearestEmy(0);
                            break;
                        case (int)Enum_Special.flight: //飞行
                            bu.OnFlyEnd();
                            rs.isFlight = false;
                            // 从高空掉下来，结束
                            if (curStateAcc.enemy.curHP > 0)
                            {
                                // Landing from flight applies effect 12 and removes the float
                                // state. A target that died in the air plays break_dead instead,
                                // held on its last frame.
                                StateLog(curStateAcc.enemy, curStateAcc.enemy, 12, curStateAcc.effectLevel, curStateAcc.m_skillInfo.m_SkillID);
                            }
                            else
                            {
                                if (null != animation && animation["break_dead"] != null)
                                {
                                    animation["break_dead"].wrapMode = WrapMode.ClampForever;
                                    animation.CrossFade("break_dead");
                                }
                                else
                                {
                                    HeroProperty hp = curStateAcc.enemy.GetComponent<HeroProperty>();
                                    int iHeroId = 0;
                                    if(null != hp){
                                        iHeroId = hp.heroID;
                                    }
                                    ILog.WarnFormat("cannot find slkid< {0} > animation break_dead",iHeroId);
                                }
                            }                           

                            // 去掉云的状态
                            foreach (StateBase sb in rs.stateList)
                            {
                                if (sb.effectID == (int)SpecialType.AT_FLOAT)
                                {
                                    StateOut(sb);
                                    break;
                                }
                            }
                            break;
                        case 31:
                            bu.OnPausedEnd();
                            rs.isFlightPause = false;
                            break;
                        case (int)Enum_Special.down:
                            if (curStateAcc.enemy.curHP > 0)
                            {
                                // Leaving down applies getup effect 14 while alive, removes the
                                // break-down state and hides the down UI.
                                StateLog(curStateAcc.enemy, curStateAcc.enemy, 14, curStateAcc.effectLevel, curStateAcc.m_skillInfo.m_SkillID);
                            }
                            // Only the first break-down state is ended, and the break is needed
                            // because StateOut changes rs.stateList.
                            foreach (StateBase sb in rs.stateList)
                            {
                                if (sb.effectID == (int)SpecialType.AT_BREAKDOWN)
                                {
                                    StateOut(sb);
                                    break;
                                }
                            }
                            DownStateUI.Instance().DeActive(curStateAcc.enemy.gameObject);
                            break;
                        case (int)Enum_Special.crane: //起升
                            // Crane swaps the body model; ending it restores the fighter's normal
                            // model before applying effect 16.
                            bu.changeUnit(curStateAcc.enemy.heroUnitName, bu.BodyScale);
                            if (curStateAcc.enemy.curHP > 0)
                            {
                                StateLog(curStateAcc.enemy, curStateAcc.enemy, 16, curStateAcc.effectLevel, curStateAcc.m_skillInfo.m_SkillID);
                            }
                            foreach (StateBase sb in rs.stateList)
                            {
                                if (sb.effectID == (int)SpecialType.AT_CRANNING)
                                {
                                    StateOut(sb);
                                    break;
                                }
                            }
                            CraneStateUI.Instance().DeActive(curStateAcc.enemy.gameObject);
                            break;
                        default:
                            break;
                    }
                }
                break;
            case OperateType.OT_REBOUND: //移除反弹状态
                if (curStateAcc.m_effectInfo.m_Value0 == 1f)
                {
                    rs.phyReboundList.Remove(curStateAcc);
                }
                if (curStateAcc.m_effectInfo.m_Value0 == 2f)
                {
                    rs.magReboundList.Remove(curStateAcc);
                }
                break;
            case OperateType.OT_SAVEHURT: //移除保存伤害状态
                rs.isSavingHurt = false;
                break;
            default:
                break;
        }
        // For states replaced in StateIn, this is the line that takes the old state out before the
        // new one is added.
        rs.stateList.Remove(curStateAcc);

        // When haveSame is set, the keep effects now belong to the new state of the same ID and
        // stay visible.
        if (!curStateAcc.haveSame)
        {
            destroyKeepEff(curStateAcc);
        }

        // 伤害大小状态
        if (rs.state_14_Auto.Count > 0)
        {
            // The reverse of StateIn's watcher. When the leaving state matches m_Value3 and no
            // remaining state still matches, the effects m_Value0 and m_Value1 are applied with
            // the leaving state's caster. Example: in mode 1 with m_Value3 equal to effect 7, the
            // last effect 7 ending applies both effects, while ending one of two effect 7 states
            // does nothing.
            StateBase sb_14 = rs.state_14_Auto[0];
            int[] conter_Num = new int[] { (int)sb_14.m_effectInfo.m_Value3 };
            bool bLiveEffectState = false;

            for (int i = 0; i < conter_Num.Length; i++)
            {
                if (sb_14.m_effectInfo.m_Value2 == 1)
                {
                    if (conter_Num[i] == curStateAcc.effectID)
                    {
                        bLiveEffectState = true;
                        break;
                    }
                }
                else if (sb_14.m_effectInfo.m_Value2 == 2)
                {
                    if (conter_Num[i] == curStateAcc.m_effectInfo.m_EffType)
                    {
                        bLiveEffectState = true;
                        break;
                    }
                }
            }

            if (bLiveEffectState == true)
            {
                 bool bReplace = false;

                 for (int i = 0; i < rs.stateList.Count; i++)
                 {
                     for (int j = 0; j < conter_Num.Length; j++)
                     {
                         if(sb_14.m_effectInfo.m_Value2 == 1)
                         {
                             if (conter_Num[j] == rs.stateList[i].effectID)
                             {
                                 bReplace = true;
                                 break;
                             }
                         }
                         else if (sb_14.m_effectInfo.m_Value2 == 2)
                         {
                             if (conter_Num[j] == rs.stateList[i].m_effectInfo.m_EffType)
                             {
                                 bReplace = true;
                                 break;
                             }
                         }                         

                     }
                     if (bReplace)
                     {
                         break;
                     }
                 }

                 // bReplace true means another matching state is still active, so the follow-up
                 // effects wait for it to end.
                 if (!bReplace)
                 {
                     if (sb_14.m_effectInfo.m_Value0 != 0f)
                     {
                         StateLog(curStateAcc.player, curStateAcc.enemy, (int)sb_14.m_effectInfo.m_Value0, curStateAcc.effectLevel, curStateAcc.m_skillInfo.m_SkillID);
                     }
                     if (sb_14.m_effectInfo.m_Value1 != 0f)
                     {
                         StateLog(curStateAcc.player, curStateAcc.enemy, (int)sb_14.m_effectInfo.m_Value1, curStateAcc.effectLevel, curStateAcc.m_skillInfo.m_SkillID);
                     }
                 }
            }
        }


        // The skill buttons are refreshed only when silence or movement has changed.
        if (preSkill != rs.canotSkill || preMove != rs.isMoving)
        {
            // att is the same RoleStates as rs, found again through the unit's GameObject.
            RoleStates att = bu.gameObject.GetComponent<RoleStates>();
            UIBattleMain.Instance().CheckSkillBtnState(att.m_UIButton);
        }
    }
    /// <summary>
    /// 属性恢复
    /// </summary>
    /// <param name="curStateAcc"></param>
    void RebackPro(StateBase curStateAcc)
    {
        // The attribute names come from the state's layer at removal. The amounts come from
        // changeRecord, saved when ChangeProperty applied them.
        int level = curStateAcc.curEffLayer;
        string[] attrID = new string[3]; //影响对象
        switch (level)
        {
            case 1:
                attrID = new string[] { "EA_" + curStateAcc.m_effectInfo.m_Layer1AttrID1, "EA_" + curStateAcc.m_effectInfo.m_Layer1AttrID2, "EA_" + curStateAcc.m_effectInfo.m_Layer1AttrID3 };
                break;
            case 2:
                attrID = new string[] { "EA_" + curStateAcc.m_effectInfo.m_Layer2AttrID1, "EA_" + curStateAcc.m_effectInfo.m_Layer2AttrID2, "EA_" + curStateAcc.m_effectInfo.m_Layer2AttrID3 };
                break;
            case 3:
                attrID = new string[] { "EA_" + curStateAcc.m_effectInfo.m_Layer3AttrID1, "EA_" + curStateAcc.m_effectInfo.m_Layer3AttrID2, "EA_" + curStateAcc.m_effectInfo.m_Layer3AttrID3 };
                break;
            default:
                break;
        }

        for (int i = 0; i < 3; i++)
        {
            // Layers other than 1 to 3 leave the names null, and those slots are skipped.
            if (attrID[i] == null)
                continue;

            if (attrID[i] != "EA_0")
            {
                int Element_ID = (int)System.Enum.Parse(typeof(CData_Hero_Element.emAttr), attrID[i]); //属性ID转换

                // The direction is the reverse of ChangeProperty: a decrease is added back and an
                // increase is taken off.
                if (curStateAcc.m_effectInfo.m_Value0 == 1f) //减少
                {
                    curStateAcc.enemy.m_originalPro[Element_ID] = curStateAcc.enemy.m_originalPro[Element_ID] + curStateAcc.changeRecord[i];
                }
                else //增加
                {
                    curStateAcc.enemy.m_originalPro[Element_ID] = curStateAcc.enemy.m_originalPro[Element_ID] - curStateAcc.changeRecord[i];
                }
            }
        }
		
		curStateAcc.enemy.Count(); //数据计算
        ShowUIByChangeData(curStateAcc, true);		
    }
    /// <summary>
    /// 移动状态
    /// </summary>
    /// <param name="curStateAcc"></param>
    private void StateMove(StateBase curStateAcc)
    {
        // A move state never times out; it ends when MoveTarget reaches the target.
        curStateAcc.chanTatolTime = float.MaxValue; //永留的移动状态
        // One grid step is 0.3 world units.
        float x_dis = 0.3f;

        BaseUnitAI curbaseAI = curStateAcc.enemy.GetComponent<BaseUnitAI>();
        // currentgrid is rounded up before the bound checks.
        int currentgrid = Mathf.CeilToInt(curbaseAI.currentGrid);
        curStateAcc.origPos = curStateAcc.enemy.transform.position;
        // Rounding x to 3 decimals keeps the isReachMovPos tolerance of 0.005 stable.
        curStateAcc.origPos.x = float.Parse(curStateAcc.origPos.x.ToString("#0.000"));
        // x is the move type, y the motion mode used by MoveTarget (1 for linear), z the step
        // count, and w the speed in units per second.
        Vector4 v4 = new Vector4(curStateAcc.m_effectInfo.m_Value0, curStateAcc.m_effectInfo.m_Value1, curStateAcc.m_effectInfo.m_Value2, curStateAcc.m_effectInfo.m_Value3);

        // 为0代表不移动
        if (v4.x == 0)
        {
            return;
        }
       
        // For a self-targeted skill move, the direction is measured from the caster's current
        // target marker, and the move is cancelled when there is none.
        if (curStateAcc.player.gameObject != curStateAcc.enemy.gameObject)
        {
            curStateAcc.targetForward = curStateAcc.player.transform.position.x - curStateAcc.enemy.transform.position.x;
        }
        else
        {
            // 技能的移动状态添加在标志上
            GameObject forwardpos = curStateAcc.player.GetComponent<BaseUnitAI>().tagob;
            if(!forwardpos) 
                return;

            curStateAcc.targetForward = curStateAcc.player.transform.position.x - forwardpos.transform.position.x;           
        }
        // +1 when the caster is left of the target, or level with it, otherwise −1: the direction
        // that moves away from the caster.
        if(curStateAcc.targetForward <= 0)
        {
            curStateAcc.targetForward = 1;
        }
        else
        {
            curStateAcc.targetForward = -1;
        }
        

        // Example: grid 8 moving +1 for 4 steps with a right bound of 10 reaches 12, which is ≥
        // 10, so the steps become 10 − 8 = 2.
        int GridBoundl = Mathf.CeilToInt(BetterMain.s_vGridBound.x);
        int GridBoundr = Mathf.CeilToInt(BetterMain.s_vGridBound.y);
        // The step count in v4.z is clamped to the grid bounds. One step is 0.3 units, so 4 steps
        // is 1.2.
        if (currentgrid + curStateAcc.targetForward * v4.z <= GridBoundl)
        {
            v4.z = currentgrid - GridBoundl;
        }
        else if (currentgrid + curStateAcc.targetForward * v4.z >= GridBoundr)
        {
            v4.z = GridBoundr - currentgrid;
        }

        switch ((int)v4.x)
        {
            // Pushes the target away from the caster by steps × 0.3.
            case (int)MoveType.FAR_DIS: //被影响着逆远离
                curStateAcc.movetarget = curStateAcc.enemy.transform;
                curStateAcc.targetPos = curStateAcc.origPos + new Vector3(v4.z * x_dis * curStateAcc.targetForward, 0, 0);
                break;
            // Pulls the target toward the caster by the same distance.
            case (int)MoveType.CLOSE_DIS: //被影响者相施法者
                curStateAcc.movetarget = curStateAcc.enemy.transform;
                curStateAcc.targetPos = curStateAcc.origPos - new Vector3(v4.z * x_dis * curStateAcc.targetForward, 0, 0);
                break;
            // The caster lands past the target on the side away from its start, steps × 0.3 beyond
            // the target's position.
            case (int)MoveType.FAR_TARGET: //施法者逆远离
                curStateAcc.movetarget = curStateAcc.player.transform; //攻击者移动
                curStateAcc.targetPos = curStateAcc.enemy.transform.position  + new Vector3(curStateAcc.targetForward * v4.z * 0.3f, 0, 0);
                BaseUnitAI unit = curStateAcc.movetarget.GetComponent<BaseUnitAI>();
                // When the landing spot is taken, the target is moved 0.5 in z.
                if (unit != null && unit.isTargetPosOccupied(curStateAcc.targetPos, 0.5f))
                {
                    if (unit.transform.position.z > curStateAcc.targetPos.z)
                    {
                        curStateAcc.targetPos = new Vector3(curStateAcc.targetPos.x, curStateAcc.targetPos.y, curStateAcc.targetPos.z + 0.5f);
                    }
                    else
                    {
                        curStateAcc.targetPos = new Vector3(curStateAcc.targetPos.x, curStateAcc.targetPos.y, curStateAcc.targetPos.z - 0.5f);
                    }

                    unit.faceTarget(curStateAcc.targetPos, true);
                }

                // origPos is reset to the caster's own start, because the caster is the one that
                // moves.
                curStateAcc.origPos = curStateAcc.player.transform.position;
                
                // A FAR_TARGET move is never allowed to go backward past the caster's start; it
                // stops there.
                if(curStateAcc.targetForward == 1)
                {
                    if(curStateAcc.targetPos.x < curStateAcc.origPos.x)
                    {
                        curStateAcc.targetPos = curStateAcc.origPos;
                    }
                }
                else
                {
                    if (curStateAcc.targetPos.x > curStateAcc.origPos.x)
                    {
                        curStateAcc.targetPos = curStateAcc.origPos;
                    }
                }
                break;
            // The caster returns to the savePos recorded by an earlier move or by a rejected move
            // in StateLog.
            case (int)MoveType.CLOSE_TARGET: //施法者近施法者
                curStateAcc.movetarget = curStateAcc.player.transform; //攻击者移动
                curStateAcc.targetPos = curStateAcc.player.GetComponent<RoleStates>().savePos;
                curStateAcc.origPos = curStateAcc.player.transform.position;

                // The caster faces away from the destination, so it slides back toward savePos.
                BaseUnitAI bau = curStateAcc.movetarget.GetComponent<BaseUnitAI>();
                if (bau != null)
                {
                    Vector3 push_dir = curStateAcc.origPos - curStateAcc.targetPos;
                    push_dir = Vector3.Normalize(push_dir);
                    bau.faceTarget(curStateAcc.origPos + push_dir * 2.0f, true);
                }

                break;
            default:
                break;
        }

        //改变记录位置
        if (curStateAcc.m_effectInfo.m_IsPosition != 0)
        {
            // The mover's starting point becomes the savePos that a later CLOSE_TARGET move
            // returns to.
            curStateAcc.movetarget.GetComponent<RoleStates>().savePos = curStateAcc.origPos;
        }

        // The arc midpoint is raised by 0.3 for the two-stage move.
        curStateAcc.midTargetPos = (curStateAcc.targetPos + curStateAcc.origPos) / 2.0f + new Vector3(0, 0.3f, 0);
        // The mover's AI is paused and flagged as moving until StateOut ends the move.
        curStateAcc.movetarget.GetComponent<BaseUnitAI>().isPaused = true;
        curStateAcc.movetarget.GetComponent<BaseUnitAI>().RestAIMov();
        curStateAcc.movetarget.GetComponent<RoleStates>().isMoving = true;


        //这个地方触发移动残影判定
        if (curStateAcc.m_effectInfo.m_MoveAfterimage > 0
            && curStateAcc.m_effectInfo.m_AfterimageInfo >= 0.04f  
            && curStateAcc.m_effectInfo.m_AfterimageColor.Length >= 4)
        {
            // Travel time is distance over speed, and the snapshot count is that time over the
            // interval. Example: 3 units at speed 6 take 0.5 s, and with an interval of 0.1 that
            // gives 5 afterimages. Color columns are alpha, r, g, b, then an optional additive
            // flag above 0.5.
            float dist = Vector3.Distance(curStateAcc.movetarget.position, curStateAcc.targetPos);
            float vLast = dist / curStateAcc.m_effectInfo.m_Value3;
            //0 =alpha / 1 = r /2 = g /3 = b /4 = addtiv
            BaseUnitAI bau = curStateAcc.movetarget.GetComponent<BaseUnitAI>();
            bau.SnapColor = new Color(curStateAcc.m_effectInfo.m_AfterimageColor[1], curStateAcc.m_effectInfo.m_AfterimageColor[2], curStateAcc.m_effectInfo.m_AfterimageColor[3], curStateAcc.m_effectInfo.m_AfterimageColor[0]);
            int count = (int)(vLast / curStateAcc.m_effectInfo.m_AfterimageInfo);
            bau.SnapAddtive = false;
            if (curStateAcc.m_effectInfo.m_AfterimageColor.Length >= 5)
            {
                bau.SnapAddtive = curStateAcc.m_effectInfo.m_AfterimageColor[4] > 0.5f;
            }
            bau.snapshoots(count, vLast);
        }
    }
    private bool isReachMovPos(Vector3 v0, Vector3 v1)
    {
        // Only x is compared, so height and depth never stop a move.
        if (Mathf.Abs(v0.x - v1.x) < 0.005f)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 依照时间刷新位置
    /// </summary>
    /// <param name="curStateAcc"></param>
    /// <param name="dt"></param>
    public void MoveTarget(StateBase curStateAcc, float dt)
    {
        // Moves whose mover was never set, such as those returned early by StateMove, are ignored
        // here.
        if (!curStateAcc.movetarget)
        {
            return;
        }
        BaseUnitAI buAI = curStateAcc.movetarget.GetComponent<BaseUnitAI>();
        // The move ends on arrival, or at once when its start and target x are already equal, as
        // with a clamped move of zero steps.
        if (isReachMovPos(curStateAcc.movetarget.position, curStateAcc.targetPos)
            || isReachMovPos(curStateAcc.origPos, curStateAcc.targetPos)) 
        {
            StateOut(curStateAcc);
            buAI.idle(false);
        }
        else
        {
            // Linear mode keeps the current height, so the move is purely horizontal, and the last
            // step is capped at the remaining distance.
            if (curStateAcc.m_effectInfo.m_Value1 == 1f)
            { //匀速运动
                float d = Vector3.Distance(curStateAcc.movetarget.position, curStateAcc.targetPos);
                float dtReal = curStateAcc.m_effectInfo.m_Value3 * dt;
                if (d < dtReal)
                {
                    dtReal = d;
                }

                Vector3 flatTargetPos = curStateAcc.targetPos;
                flatTargetPos.y = curStateAcc.movetarget.position.y;
                curStateAcc.movetarget.position = Vector3.MoveTowards(curStateAcc.movetarget.position, flatTargetPos, dtReal);
            }
            else
            {
                //先扎地，再过去
                if (curStateAcc.firstTarget)
                {
                    // The first stage ends only on an exact match at the midpoint; MoveTowards
                    // lands exactly on the point, so this is reached.
                    if (Vector3.Distance(curStateAcc.movetarget.position, curStateAcc.midTargetPos) == 0
                        || curStateAcc.movetarget.position == curStateAcc.midTargetPos)
                    {
                        curStateAcc.firstTarget = false;
                    }
                    else
                    {
                        curStateAcc.movetarget.position = Vector3.MoveTowards(curStateAcc.movetarget.position, curStateAcc.midTargetPos, curStateAcc.m_effectInfo.m_Value3 * dt);
                    }
                }
                else
                {
                    // The two-stage move goes first to the raised midpoint, then to the target, at
                    // the same speed. StateOut later puts the height back to the start.
                    curStateAcc.movetarget.position = Vector3.MoveTowards(curStateAcc.movetarget.position, curStateAcc.targetPos, curStateAcc.m_effectInfo.m_Value3 * dt);
                }
            }


            // The mover's grid cell is updated after every step.
            buAI.GetGridSelf(); //定位
        }
    }
    #endregion
    #region 护罩
    private void AddProtect(StateBase curStateAcc)
    {
        // The shield amount comes from the formula and is used up by DeductProtect.
        curStateAcc.protect = StateAccount(curStateAcc);
        curStateAcc.enemy.GetComponent<RoleStates>().haveProtect = true;
    }
    /// <summary>
    /// 获得特定类型护盾
    /// </summary>
    /// <param name="curStateAcc"></param>
    /// <returns></returns>
    List<StateBase> GetProtect(StateBase curStateAcc)
    {
        List<StateBase> states = curStateAcc.enemy.GetComponent<RoleStates>().stateList;
        List<StateBase> curStates = new List<StateBase>();

        // 取出状态中的护盾
        for (int i = 0; i < states.Count; i++)
        {
            if ((OperateType)states[i].m_effectInfo.m_OperEnum == OperateType.OT_PROTECTOR)
            {
                //装入正确类型护盾
                if (states[i].m_effectInfo.m_Value0 == curStateAcc.m_effectInfo.m_AttType || states[i].m_effectInfo.m_Value0 == 3f)
                {
                    // Shields of kind 3 block every attack type. Other kinds must equal the
                    // attack's type.
                    curStates.Add(states[i]);
                }
            }
        }

        // 排序
        for (int i = 0; i < curStates.Count; i++)
        {
            // Shields are sorted by remaining time, soonest to expire first, so they are used up
            // in that order.
            for (int j = i + 1; j < curStates.Count; j++)
            {
                if (curStates[i].chanTatolTime > curStates[j].chanTatolTime) //按消失时间先后排序
                {
                    StateBase stateTmp = curStates[i];
                    curStates[i] = curStates[j];
                    curStates[j] = stateTmp;
                }
            }
        }

        return curStates;
    }
    /// <summary>
    /// 护罩消耗
    /// </summary>
    /// <param name="curStateAcc"></param>
    private void DeductProtect(StateBase curStateAcc)
    {
        List<StateBase> curStates = GetProtect(curStateAcc);

        // Example: shields of 100 and 50 against a hit of 120 give 120 − 100 = 20, and the first
        // shield ends. The second then has 50 > 20 left and keeps 30, so no HP is lost.
        float hurt = StateAccount(curStateAcc);
        int j = 0;
        for (int i = 0; i < curStates.Count; i++)
        {


            if (curStates[j].protect > hurt) //有剩余
            {
                curStates[j].protect -= hurt;
                break;
            }


            hurt = hurt - curStates[j].protect;
            if (hurt < 0)
            {
                curStates[j].protect = -hurt;
                StateOut(curStates[j]);
                break;
            }
            else
            {
                StateOut(curStates[j]);
                j++;
                if (j > curStates.Count - 1)
                {
                    // When every shield is used up, the rest of the hit goes to HP and is shown
                    // and credited as normal damage.
                    curStateAcc.enemy.curHP -= hurt;
                    RoleStates rsAtter = curStateAcc.player.GetComponent<RoleStates>();
                    if (rsAtter != null)
                    {
                        rsAtter.hitTotalValue += (int)hurt;
                    }

                    ShowhurtNumLogic(curStateAcc, curStateAcc.enemy, (int)hurt, 0, curStateAcc.m_effectInfo.m_Element);
                }
            }
        }
        if (curStates.Count == 0)
        {
            RoleStates beHurtState = curStateAcc.enemy.GetComponent<RoleStates>();//被影响着 变为无护盾
            beHurtState.haveProtect = false;
        }
        if (hurt != 0)
        {
            // SpecialLogic gets a clone whose hurtValue is the final value of hurt, so lifesteal,
            // reflect and saved damage use that amount.
            StateBase Acc = curStateAcc.Clone();
            Acc.hurtValue = (int)hurt;
            SpecialLogic(Acc);
        }
    }
    #endregion
    #region 特殊状态处理机
    /// <summary>
    /// 特殊效果状态
    /// </summary>
    /// <param name="curStateAcc"></param>
    private void SpecialState(StateBase curStateAcc)
    {
        RoleStates rs = curStateAcc.enemy.GetComponent<RoleStates>();
        BaseUnitAI bu = curStateAcc.enemy.GetComponent<BaseUnitAI>();
        // m_Value0 picks the special code. This method only sets flags and adds the code to
        // specials; StateOut clears them.
        int spkey = (int)curStateAcc.m_effectInfo.m_Value0;
        bool preMove = rs.isMoving;
        bool preSkill = rs.canotSkill;

        switch (spkey)
        {
            case (int)Enum_Special.dizziness: //眩晕
                rs.canotMoving = true;
                rs.canotNurmalAtt = true;
                rs.canotSkill = true;
                break;
            case (int)Enum_Special.frozen: //冰冻
                rs.canotMoving = true;
                rs.canotNurmalAtt = true;
                rs.canotSkill = true;
                rs.isIce = true;
                break;
            case (int)Enum_Special.knockout: //击飞
                rs.canotMoving = true;
                rs.canotNurmalAtt = true;
                rs.canotSkill = true;
                break;
            case (int)Enum_Special.buckup:
                rs.canotMoving = true;
                rs.canotNurmalAtt = true;
                rs.canotSkill = true;
                break;
            case (int)Enum_Special.silence: //沉默
                rs.canotSkill = true;
                break;
            case (int)Enum_Special.bound:
                rs.canotMoving = true;
                break;
            case (int)Enum_Special.imprison: //禁锢
                rs.canotMoving = true;
                rs.canotNurmalAtt = true;
                rs.canotSkill = true;
                rs.canotBeTarget = true;
                rs.stateNulity = true;
                break;
            case (int)Enum_Special.banish: //放逐
                rs.canotMoving = true;
                rs.canotNurmalAtt = true;
                rs.canotSkill = true;
                rs.canotBeTarget = true;
                rs.canotShowModel = true;
                rs.stateNulity = true;
                break;
            case (int)Enum_Special.hair: //毛发
                rs.canotMoving = true;
                rs.canotNurmalAtt = true;
                rs.canotSkill = true;
                rs.canotBeTarget = true;
                rs.stateNulity = true;
                break;
            // Codes 11 to 15 only set immunity or hiding flags and leave movement and attacks
            // free.
            case 11:
                rs.magNullity = true; //免疫技能伤害（魔法攻击）
                rs.moveNullity = true; //免疫位移
                rs.controlNulity = true; //免疫控制
                break;
            case 12:
                rs.phyNullity = true;
                break;
            case 13:
                rs.stateNulity = true;
                break;
            case 14:
                rs.controlNulity = true;
                break;
            case 15:
                rs.stateNulity = true;
                rs.canotShowModel = true;
                break;
            case (int)Enum_Special.changeBody:
                rs.canotMoving = true;
                rs.canotNurmalAtt = true;
                rs.canotSkill = true;
                rs.canotShowModel = true;
                break;
            case 21:
                // Code 21 sets the forced target to the caster unless code 22 is already active.
                // Code 22 always sets it and also blocks skills.
                if (!rs.specials.ContainsKey(22))
                {
                    bu.tagob = curStateAcc.player.gameObject;
                }
                break;
            case 22:
                bu.tagob = curStateAcc.player.gameObject;
                rs.canotSkill = true;
                break;
            case (int)Enum_Special.flight: //飞行
                rs.canotMoving = true;
                rs.canotNurmalAtt = true;
                rs.canotSkill = true;

                rs.moveNullity = true;
                rs.isFlight = true;
                // 被打的时候看有没有用云技能，如有就联动
                if (curStateAcc.player.GetComponent<RoleStates>().isplayer && !rs.isplayer)
                {                   
                    FlightCombo.Instance().CreatComboUI(curStateAcc.effectID, curStateAcc.player.gameObject, curStateAcc.enemy.gameObject, FlightComboShow.ComboType.flight);

                    EctypeConditionType ecType = EctypeCondition.CheckCombCond();
                    if (EctypeCondition.OnEcCondReched(Mgr.Prop.WorldMap.Config.m_Condition, ecType))
                    {
                        if(null != m_StateController)
                        {
                            BetterMain bm = m_StateController.GetComponent<BetterMain>();
                            bm.ForceTerminate(SituationType.Req_Win);
                        }                        
                    }
                }
                bu.OnFloatingEvent();
                // Entering flight, down or crane applies effects 1, 2 or 3 on the target itself.
                StateLog(curStateAcc.enemy, curStateAcc.enemy, 1, curStateAcc.effectLevel, curStateAcc.m_skillInfo.m_SkillID);
                break;
            case 31:
                rs.canotMoving = true;
                rs.canotNurmalAtt = true;
                rs.canotSkill = true;

                rs.moveNullity = true;
                rs.isFlightPause = true;
                bu.OnPausedStart();
                break;
            case 32:
                rs.canotMoving = true;
                rs.canotNurmalAtt = true;
                rs.canotSkill = true;
                rs.moveNullity = true;                
                break;
            case (int)Enum_Special.down:
                rs.canotMoving = true;
                rs.canotNurmalAtt = true;
                rs.canotSkill = true;
                rs.moveNullity = true;
                // The down follow-up effect is applied before the combo popup and the dungeon
                // check.
                StateLog(curStateAcc.enemy, curStateAcc.enemy, 2, curStateAcc.effectLevel, curStateAcc.m_skillInfo.m_SkillID);
                if (curStateAcc.player.GetComponent<RoleStates>().isplayer && !rs.isplayer)
                {
                    FlightCombo.Instance().CreatComboUI(curStateAcc.effectID, curStateAcc.player.gameObject, curStateAcc.enemy.gameObject, FlightComboShow.ComboType.breakDown);

                    // bm is fetched without a null check, unlike in the flight branch.
                    BetterMain bm = m_StateController.GetComponent<BetterMain>();
                    EctypeConditionType ecType = EctypeCondition.CheckCombCond();
                    if (EctypeCondition.OnEcCondReched(Mgr.Prop.WorldMap.Config.m_Condition, ecType))
                    {
                        bm.ForceTerminate(SituationType.Req_Win);
                    }
                }
                break;
            case 41:
                rs.canotMoving = true;
                rs.canotNurmalAtt = true;
                rs.canotSkill = true;
                rs.moveNullity = true;
                break;
            case (int)Enum_Special.crane: //起升
                rs.canotMoving = true;
                rs.canotNurmalAtt = true;
                rs.canotSkill = true;
                rs.moveNullity = true;
                StateLog(curStateAcc.enemy, curStateAcc.enemy, 3, curStateAcc.effectLevel, curStateAcc.m_skillInfo.m_SkillID);
                if (curStateAcc.player.GetComponent<RoleStates>().isplayer && !rs.isplayer)
                {
                    FlightCombo.Instance().CreatComboUI(curStateAcc.effectID, curStateAcc.player.gameObject, curStateAcc.enemy.gameObject, FlightComboShow.ComboType.crane);
                }
                break;
            case 51:
                rs.canotMoving = true;
                rs.canotNurmalAtt = true;
                rs.canotSkill = true;
                rs.moveNullity = true;
                break;
            default:
                break;
        }

        // Each code is kept once, with the code as both key and value.
        if (!rs.specials.ContainsKey(spkey))
        {
            rs.specials.Add(spkey, spkey);
        }

        //主动技能表现部分
        if (bu.baseRs.isplayer && bu.myTeam == TeamType.TT_TEAM1)
        {                        
            // Only TEAM1 player units report the special state to their trigger skills.
            bu.trigerSkill.SetSpecialStateList(spkey);
        }

        if (rs.canotSkill != preSkill || rs.isMoving != preMove)
        {
            RoleStates att = bu.gameObject.GetComponent<RoleStates>();
            UIBattleMain.Instance().CheckSkillBtnState(att.m_UIButton);
        }

        // A unit that cannot move has its run state reset.
        if (rs.canotMoving )
        {
            // A fighter that cannot move has its run state reset, so it does not keep running.
            if (bu.isRunSt != 0)
                bu.isRunSt = 0;
        }
    }
    /// <summary>
    /// 特殊效果表现
    /// </summary>
    /// <param name="curStateAcc"></param>
    private void StateShow(StateBase curStateAcc)
    {
        // Visuals play only for a living target with a unit and an animation component.
        if (curStateAcc.enemy.curHP > 0)
        {
            BaseUnitAI bu = curStateAcc.enemy.GetComponent<BaseUnitAI>();
            if (bu == null)
                return;
            Animation animation = bu.getAnimation();

            if (animation == null)
            {
                return;
            }
            switch ((int)curStateAcc.m_effectInfo.m_Value0)
            {
                case (int)Enum_Special.dizziness: //眩晕
                    // The vertigo animation is skipped while a down-type code is active, so the
                    // lying pose is kept.
                    Dictionary<int, int> specials = curStateAcc.enemy.GetComponent<RoleStates>().specials;
                    if (!specials.ContainsKey(32)
                        && !specials.ContainsKey((int)Enum_Special.down)
                        && !specials.ContainsKey(41)
                        && !specials.ContainsKey(51))
                    {
                        bu.switch2VerigoAction();
                    }
                    break;
                case (int)Enum_Special.frozen: //冰冻
                    if (null!=animation)
                    {
                        animation.Stop();
                    }

                    // The hit flash is turned off so that it does not overwrite the ice tint set
                    // below.
                    HitBlush hb = curStateAcc.enemy.GetComponent<HitBlush>();
                    if (hb != null)
                    {
                        hb.enabled = false;
                    }

                    //切变色为蓝色
                    if (null != bu.renderObject)
                    {
                        foreach (GameObject go in bu.renderObject)
                        {
                            foreach (Material mt in go.renderer.materials)
                            {
                                mt.color = new Color(19f/ 255f, 134f / 255f, 172f / 255f, 1);
                            }
                        }
                    }

                    break;
                case (int)Enum_Special.knockout: //击飞 
                    // The break animation is skipped when the target is already down.
                    if(!curStateAcc.enemy.GetComponent<RoleStates>().specials.ContainsKey((int)Enum_Special.down))
                    {
                        if (null != animation)
                        {
                            if (animation["break"] != null)
                            {
                                animation["break"].wrapMode = WrapMode.Once;
                                animation.CrossFade("break");                                
                            }
                            else
                            {
                                ILog.Warn("break空值");
                            }
                        }                        
			        }
                    break;
                case (int)Enum_Special.buckup:
                    Vector3 groundPos = curStateAcc.enemy.transform.position;
                    groundPos.y = 0;

                    Vector3 Tarpos = groundPos + new Vector3(0, 0.7f, 0);
                    // Buckup lifts the unit 0.7 over 0.42 s with an ease-out curve, then plays
                    // back down.
                    TweenPosition.Begin(curStateAcc.enemy.gameObject, 0.42f, Tarpos);
                    TweenPosition TPB = curStateAcc.enemy.gameObject.GetComponent<TweenPosition>();
                    if (!TPB.gameObject.activeSelf)
                    {
                        TPB.enabled = true;
                    }
                    TPB.from = groundPos;
                    TPB.animationCurve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(0.1f, 0.19f), new Keyframe(0.2f, 0.36f), new Keyframe(0.25f, 0.45f), new Keyframe(0.3f, 0.508f), new Keyframe(0.4f, 0.64f), new Keyframe(0.5f, 0.75f), new Keyframe(0.6f, 0.84f), new Keyframe(0.7f, 0.909f), new Keyframe(0.75f, 0.94f), new Keyframe(0.8f, 0.96f), new Keyframe(0.9f, 0.99f), new Keyframe(1, 1));
                    // When the rise ends, the tween plays back down to the ground.
                    TPB.AddOnFinished(new EventDelegate(TPB, "PlayReverse"));

                    if (null != animation)
                    {
                        if (animation["fight_idle"] != null)
                        {
                            animation["fight_idle"].wrapMode = WrapMode.Loop;
                            animation.CrossFade("fight_idle");
                        }
                        else
                        {
                            ILog.Warn("fight_idle空值");
                        }
                        
                    }

                    break;
                case (int)Enum_Special.bound:

                    break;
                case (int)Enum_Special.imprison: //禁锢
                    if (null != animation)
                    {
                        animation.Stop();
                    }
                    break;
                case (int)Enum_Special.banish: //放逐
                    bu.showRender(false);
                    break;
                case (int)Enum_Special.hair: //毛发
                    
                    break;
                case 14:
                    // Code 14 lights the boss state icons, plays the outline animation and shows
                    // the tip and its text.
                    ShowUIByChangeData(curStateAcc, true);
                    bu.circleOutSnap(0.8f, 1.3f);
                    bu.setOutlineAnim(0f, 1f, 0.5f);
                    UIBattleMain.Instance().showBatiTip(true);
                    Mgr.UI.Active(FrameID.FRAME_UI_BATIACTIVETEXT, bu.PosDef2Transform(UnitySystemConf.PosEff.HEAD).position, true);
                    break;
                case 15:
                    bu.showRender(false);
                    break;
                case (int)Enum_Special.changeBody:
                    bu.showRender(false);
                    break;
                case (int)Enum_Special.down:
                    if (null != animation)
                    {
                        AnimationClip clip = animation.GetClip("break_down");
                        if (clip)
                        {
                            animation.clip = clip;
                            animation.Play();
                            AnimationState s = animation["break_idle"];
                            if (s)
                            {
                                s.wrapMode = WrapMode.Loop;
                                animation.PlayQueued("break_idle");
                            }
                        }
                    }
                    // DownStateUI tracks this state, and StateOut's down end path hides it.
                    DownStateUI.Instance().Init(curStateAcc.enemy.gameObject, curStateAcc);
                    break;
                case 41:
                    if (null != animation)
                    {
                        AnimationClip clip = animation.GetClip("break_getup");
                        if (clip)
                        {
                            animation.clip = clip;
                            animation.Play();
                        }
                    }
                    break;
                case (int)Enum_Special.crane: //起升
                    // The model is swapped first, so the animation is fetched again from the new
                    // model.
                    bu.changeUnit(curStateAcc.enemy.m_CraneProfeb, curStateAcc.enemy.m_CraneScale);
                    animation = bu.getAnimation();

                    if (null != animation)
                    {
                        AnimationState s = animation["born"];
                        if (s)
                        {
                            animation.Stop();
                            s.wrapMode = WrapMode.Once;
                            animation.Play("born");
                            AnimationState sIdle = animation["fight_idle"];
                            if (sIdle)
                            {
                                sIdle.wrapMode = WrapMode.Loop;
                                animation.PlayQueued("fight_idle");
                            }
                        }
                    }

                    CraneStateUI.Instance().Init(curStateAcc.enemy.gameObject, curStateAcc);
                    break;
                case 51:
                    if (null != animation)
                    {
                        AnimationClip clip = animation.GetClip("break");
                        if (clip)
                        {
                            animation.Stop();
                            animation.Play("break");
                            AnimationState s = animation["fight_idle"];
                            if (s)
                            {
                                s.wrapMode = WrapMode.Loop;
                                animation.PlayQueued("fight_idle");
                            }
                        }
                    }
                    break;  
                default:
                    break;
            }
        }
    }
	#endregion
    #region 特殊效果
    /// <summary>
    /// 特殊效果加载
    /// </summary>
    /// <param name="curStateAcc"></param>
    private void SpecialLogic(StateBase curStateAcc)
    {
        // Only positive damage triggers these effects. Each reflect list uses only its first
        // reflect state.
        if (curStateAcc.hurtValue > 0)
        {
            SuckLife(curStateAcc);//吸血

            RoleStates beAttUnit = curStateAcc.enemy.GetComponent<RoleStates>();
            if (curStateAcc.m_effectInfo.m_AttType == (int)HurtAttType.Physical &&
                beAttUnit.phyReboundList.Count > 0) //有物理反击
            {
                ReboundHurt(curStateAcc, beAttUnit.phyReboundList[0]);
            }
            if (curStateAcc.m_effectInfo.m_AttType == (int)HurtAttType.Magic && 
                beAttUnit.magReboundList.Count > 0) //有技能反击
            {
                ReboundHurt(curStateAcc, beAttUnit.magReboundList[0]);
            }

            if(beAttUnit.isSavingHurt)
            {
                beAttUnit.saveHurt += curStateAcc.hurtValue;
            }
        }
    }
    /// <summary>
    /// 吸血
    /// </summary>
    /// <param name="curStateAcc"></param>

    private void SuckLife(StateBase curStateAcc)
    {
        // Lifesteal is in thousandths: 500 damage with a rate of 100 heals 50.
        int Sorb = (int)(curStateAcc.hurtValue * curStateAcc.player.m_Sorb / 1000f);
        if (Sorb != 0)
        {
            curStateAcc.player.curHP += Sorb;
            ShowhurtNumLogic(curStateAcc, curStateAcc.player, -Sorb, 0, curStateAcc.m_effectInfo.m_Element);//显示
        }
    }
    /// <summary>
    /// 反弹伤害
    /// </summary>
    /// <param name="curStateAcc"></param>
    /// <param name="reboundState"></param>
    private void ReboundHurt(StateBase curStateAcc, StateBase reboundState)
    {
        // The reflected amount comes from the reflect state's own formula, not from the hit it
        // answers.
        int hurt = StateAccount(reboundState);
        if (hurt != 0)
        {
            curStateAcc.player.curHP -= hurt;
            // The reflected damage is credited to the fighter that reflected it.
            RoleStates rsAtter = curStateAcc.enemy.GetComponent<RoleStates>();
            if (rsAtter != null)
            {
                rsAtter.hitTotalValue += hurt;
            }
            ShowhurtNumLogic(curStateAcc, curStateAcc.player, hurt, 0, curStateAcc.m_effectInfo.m_Element);
            CData_AttributeName_Element element = CData_AttributeName.GetInstance().GetValue_ByIndex("Battlestatus_fantan");
            string eleName1 = element.m_Name;
            FightEffectText.TextStruct data;
            StateBase tmpAcc;
            data = new FightEffectText.TextStruct();
            data.showText = eleName1;
            data.bPlayer = curStateAcc.enemy.GetComponent<RoleStates>().isplayer;
            data.orgPos = curStateAcc.enemy.GetComponent<BaseUnitAI>().PosDef2Transform(UnitySystemConf.PosEff.HEAD).position;
            Mgr.UI.Active(FrameID.FRAME_FIGHTEFFECTTEXT, data, true);
            curStateAcc.enemy.GetComponent<BaseUnitAI>().circleOutSnap(0.4f, 1.1f);

            if (curStateAcc.player.curHP <= 0)
            {
                // A reflect can kill the attacker; the roles are swapped so the death is handled
                // on the attacker.
                tmpAcc = curStateAcc.Clone();
                // The cloned state swaps the roles, so DeathDispose handles the attacker's death
                // with the reflecting fighter credited as the killer.
                tmpAcc.player = curStateAcc.enemy;
                tmpAcc.enemy = curStateAcc.player;
                DeathDispose(tmpAcc);

            }
        }
    }
    /// <summary>
    /// 保存累计伤害
    /// </summary>
    /// <param name="curStateAcc"></param>
    private void SaveHurt(StateBase curStateAcc)
    {
        // m_Value0 equal to 1 starts saving damage. 2 ends saving by removing type-1 states from
        // the caster, then clears the saved amount.
        if (curStateAcc.m_effectInfo.m_Value0 == 1)
        {
            RoleStates rs = curStateAcc.enemy.GetComponent<RoleStates>();
            rs.saveHurt = 0; //重置0 
            rs.isSavingHurt = true;
        }
        else if (curStateAcc.m_effectInfo.m_Value0 == 2)
        {
            // A temporary state whose target is the caster, with an interrupt type list of {1} and
            // an empty ID list, ends every state of EffType 1 on the caster through BreakState.
            BreakState(new StateBase { enemy = curStateAcc.player, m_effectInfo = new CData_effect_Element { m_InterType = new int[] { 1 }, m_InterIDList = new int[] { } } });
            curStateAcc.player.GetComponent<RoleStates>().saveHurt = 0;
        }
    }

    /// <summary>
    /// 被动效果
    /// </summary>
    /// <param name="player"></param>
    /// <param name="enemy"></param>
    /// <param name="id"></param>
    /// <param name="level"></param>
    public void PassiveEffect(HeroProperty player, HeroProperty enemy, int id, int level)
    {
        // No checks or rolls, and the state is not added to any list, so the stat change stays
        // until the fighter's stats are reset elsewhere.
        StateBase curStateAcc = GetStateAcc(id, level);
        curStateAcc.player = player;
        curStateAcc.enemy = enemy;
        ChangeProperty(curStateAcc);
    }

    /// <summary>
    /// 光环技能
    /// </summary>
    /// <param name="player"></param>
    /// <param name="enemyList"></param>
    /// <param name="id"></param>
    /// <param name="level"></param>
    public void AddHaloSkill(HeroProperty player, List<HeroProperty> enemyList, int id, int level)
    {
        if (id == 0)
        { 
            return; // 光环技能不存在
        }
        // GetStateAcc already returns a clone, and each target gets a further clone carrying its
        // own changeRecord.
        StateBase curStateAcc = GetStateAcc(id, level);

        for (int i = 0; i < enemyList.Count; i++)
        {
            StateBase curStateAccClone = curStateAcc.Clone();
            curStateAccClone.player = player;
            curStateAccClone.enemy = enemyList[i];

            // The record is added to the caster's HaloInfo before the dead check, so dead targets
            // are listed too.
            curStateAccClone.player.GetComponent<RoleStates>().HaloInfo.Add(curStateAccClone); //光环效果加到卡牌上

            // tmp holds the HP that is restored after the stat change.
            float tmp = curStateAccClone.enemy.curHP;
            if (tmp <= 0)
            {//为了去掉已死的单位
                continue;
            }
            ChangeProperty(curStateAccClone);        //光环效果计算
            PlayEff(curStateAccClone);             //特效播放
            // HP is restored afterward, because a recalculation can change curHP.
            curStateAccClone.enemy.curHP = tmp;
        }
    }

    /// <summary>
    /// 删除光环
    /// </summary>
    /// <param name="deathRole"></param>
    public void DeleHaloSkill(GameObject deathRole)
    {
        List<StateBase> HaloInfo = deathRole.GetComponent<RoleStates>().HaloInfo;
        for (int i = 0; i < HaloInfo.Count; i++)
        {
            // Each halo record undoes its own stat change on its target and hides its keep
            // effects.
            RebackPro(HaloInfo[i]);
            destroyKeepEff(HaloInfo[i]);
        }
    }
	#endregion
    #region 显示

    /// <summary>
    /// view转换
    /// </summary>
    /// <param name="curStateAcc">效果基类</param>
    /// <param name="target">影响者RoleStates</param>
    /// <param name="hurt">伤害值</param>
    /// <param name="hurtAdd">伤害附加值</param>
    /// <returns></returns>
    public void ShowhurtNumLogic(StateBase curStateAcc, HeroProperty target, int hurt, int hurtAdd, int elementType,int hurtExtra = 0)
    {        
        // A positive hurt is damage and a negative one is healing. The side total moves by the
        // opposite sign, so a heal of −50 raises it by 50.
        UIBattleMain.Instance().LifeChange(target);
        
        
        if (target.GetComponent<RoleStates>().isplayer)
        {
            m_StateController.curPlayerTotalLife -= hurt;
            UIBattleMain.Instance().ShowPlayerBar(target.curHP, hurt);
        }
        else
        {
            m_StateController.curMonsterTotalLife -= hurt;
            UIBattleMain.Instance().ShowEnemyBar(target.curHP, hurt); 
        }
        MonsterHpBar.Instance().InitShow(target);
        
        // A zero value shows no number.
        if(hurt != 0)
        {
            BattleNumberPool.Instance().NumPos(target.gameObject, hurt, hurtAdd, elementType, curStateAcc.beCrit, hurtExtra);
        }
        // Only damage counts toward the credited fighter's total, and healing is left out.
        if(hurt > 0)
        {
            curStateAcc.player.GetComponent<RoleStates>().m_AllHurtNum += hurt;
        }
        
    }
    public void ShowHitText()
    {

    }
    #endregion

    /// <summary>
    /// 赋予引导
    /// </summary>
    /// <param name="cont"></param>
    public void Initialization(StateController cont)
    {
        // Must run before the first StateLog call, because the formula engine and controller are
        // used without checks.
        acc = AccountBase.Instance();
        m_StateController = cont;
        // Clearing the cache makes each battle read its effect records again.
        stateList.Clear();
        // The effect camera is set only when a battle instance and its blood camera exist.
        if(null != BetterMain.s_BattleInst)
        {
            GameObject obj = BetterMain.s_BattleInst.blood_camar;
            if(null != obj)
            {
                effCamera = obj.transform;
            }
        }
    }

    /// <summary>
    /// Keep effects are hidden, not destroyed, and the list is cleared.
    /// </summary>
    private void destroyKeepEff(StateBase state)
    {
        for (int i = 0; i < state.keepEffobj.Count; i++)
        {
            GameObject eff = state.keepEffobj[i];
            if (eff != null)
            {
                eff.SetActive(false);
            }
        }
        state.keepEffobj.Clear();
    }
	
	public float getBattleTm(){
		if(null == m_StateController){
			return 0;
		}
		// Returns 0 when there is no controller or no BetterMain component; otherwise it returns
		// the time since the fight began.
		BetterMain bm = m_StateController.GetComponent<BetterMain>();
		if(null == bm){
			return 0;
		}
		return bm.m_fTmSinceFight;
	}
}

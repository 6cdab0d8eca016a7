/*
 * Runs the boss shield break cycle. SetTargetInfo loads a boss's shield, combo and damage limits
 * from monster config. UpdateBossSafeValueByCombo and UpdateBossSafeValueByHurt then wear the
 * shield down as players hit. When it reaches zero and the boss is alive, BeatingTimeMode buffs
 * the players, debuffs the boss, tints the screen and locks it while the camera moves. myUpdate,
 * which an outside caller must drive every frame with the frame time, counts down to
 * PlaySpecialEffect and runs the beatingTime window. It then calls ResetBeatingMode, which raises
 * the next shield by bossDeltaValue, and starts a cooldown that blocks shield updates.
 */
using System;
using System.Collections;
using UnityEngine;

public class BossFightBase : MonoBehaviour
{
    /// <summary>
    /// BOSS失败冷却时间
    /// </summary>
    public const float c_fColdTime = 5.0f;

    /// <summary>
    /// 当前combo临时值
    /// </summary>
    public int comValue { get; set; }

    /// <summary>
    /// combo临时安全条值
    /// </summary>
    public int comBossSafeValue { get; set; }

    /// <summary>
    /// 攻击伤害变化百分比 
    /// </summary>
    public int hurtPercent { get; set; }

    /// <summary>
    /// 伤害临时安全条值
    /// </summary>
    public int hurtBossSafeValue { get; set; }

    /// <summary>
    /// 盾牌安全值
    /// </summary>
    public int bossSafeValue { get; set; }

    /// <summary>
    /// Set once SetTargetInfo takes a boss, so later calls are ignored; ResetBeatingMode clears it.
    /// </summary>
    protected bool getBoss = false;
    /// <summary>
    /// Hits counted toward the next combo step; cleared each time it reaches comValue.
    /// </summary>
    public int nowCom = 0;

    protected BetterMain betMain;

    /// <summary>
    /// 增加多少安全值
    /// </summary>
    public int bossDeltaValue;

    /// <summary>
    /// 最大血量
    /// </summary>
    public float maxHp;

    /// <summary>
    /// 一百血量大小
    /// </summary>
    public int deltaHp;

    /// <summary>
    /// 所有伤害
    /// </summary>
    public int allHurt;

    /// <summary>
    /// 当前盾牌值
    /// </summary>
    public float curBossValue;

    /// <summary>
    /// 当前临时状态
    /// </summary>
    public int effectid;

    /// <summary>
    /// Every buff and debuff id applied by BeatingTimeMode, kept without duplicates and not removed
    /// here, so IsBeatingEffectid can recognise them.
    /// </summary>
    private System.Collections.ArrayList effectIdList = new System.Collections.ArrayList();

    /// <summary>
    /// Filled from the boss's debuff config in BeatingTimeMode so ResetBeatingMode can take the
    /// same states off again.
    /// </summary>
    private int[] bossEffList;// boss身上伤害免疫状态，boss死需要清掉

    /// <summary>
    /// 冷却时间
    /// </summary>
    public float coldTime;

    /// <summary>
    /// 战斗id
    /// </summary>
    public int targetId;
    /// <summary>
    /// 目标 boss
    /// </summary>
    public GameObject targetBoss;

    /// <summary>
    /// 血条突破效果
    /// </summary>
    public GameObject effctBgObj;

    /// <summary>
    /// 画面对焦点效果
    /// </summary>
    public GameObject effctBgObj2;

    /// <summary>
    /// 进度条窗口闪烁效果
    /// </summary>
    public GameObject sliderEffet;

    /// <summary>
    /// 结束文字效果
    /// </summary>
    public GameObject sliderEffetTxt;

    /// <summary>
    /// UI环绕效果
    /// </summary>
    public GameObject uiBgEffect;

    /// <summary>
    /// Length of the broken-shield window counted by myUpdate; Start may replace it with the
    /// BeatgameTime parameter.
    /// </summary>
    public float beatingTime = 10.0f; //连击时间

    /// <summary>
    /// 结束时镜头拉远时间
    /// </summary>
    public float endTime = 5.0f;

    /// <summary>
    /// Seconds the camera takes to move to the boss; it also sets the screen lock length, the delay
    /// to PlaySpecialEffect and part of the tint duration.
    /// </summary>
    public float holdtm = 3.0f;

    /// <summary>
    /// Passed with angle and ht to gameCameraFadetoPos when the camera frames the boss.
    /// </summary>
    public float distance = 3.0f;

    public float ht = 1.0f;

    /// <summary>
    /// Countdown in seconds until PlaySpecialEffect; zero or less means none is pending.
    /// </summary>
    private float m_fPlaySpeEff;

    public float angle = 0;

    /// <summary>
    /// True during the broken-shield window; myUpdate then counts waitintTime up to beatingTime
    /// instead of ticking the cooldown.
    /// </summary>
    private bool waitFag = false;
    private float waitintTime = 0;

    private bool firstCnt = false;
    
    
            
    /// <summary>
    /// Falls back to the BetterMain on this object when none is set, and overrides beatingTime only
    /// when the BeatgameTime entry loads without error and has text; float.Parse throws if that
    /// text is not a number.
    /// </summary>
    private void Start()
    {
        if (betMain == null)
        {
            betMain = GetComponent<BetterMain>();
        }
        m_fPlaySpeEff = 0;
        CData_ParameterConfig_Element ui = CData_ParameterConfig.GetInstance().GetValue_ByIndex("BeatgameTime");
        if (!ui.GetError() && !string.IsNullOrEmpty(ui.m_Value))
        {
            beatingTime = float.Parse(ui.m_Value);
        }
    }

    /// <summary>
    /// 设置目标信息
    /// </summary>
    /// <param name="target"></param>
    public void SetTargetInfo(GameObject target)
    {
        // A boss is taken only while none is held; null targets are ignored.
        if (target != null && getBoss == false)
        {
            HeroProperty hp = target.GetComponent<HeroProperty>();
            if (hp)
            {
                CData_Monster_Element item1 = CData_Monster.GetInstance().GetValue_ByID(hp.heroID);
                if (!item1.GetError())
                {
                    CData_MonstermMurgalized_Element item = CData_MonstermMurgalized.GetInstance().GetValue_ByMurgalizedID(item1.m_MurgalizedID);
                    if (item.GetError())
                        return;
                    // At least two limits are needed: the first is the starting shield, the second
                    // is added to it after each broken-shield round.
                    if (item.m_BeatGameValueLimit.Length > 1)
                    {
                            targetId = hp.heroID;
                            curBossValue = bossSafeValue = item.m_BeatGameValueLimit[0];
                            bossDeltaValue = item.m_BeatGameValueLimit[1];

                            // From here the target is kept even if the boss turns out to be dead
                            // below; only the boss view is skipped then.
                            getBoss = true;

                            targetBoss = target;

                            int[] hurt = item.m_BeatGameHurt;
                            if (hurt.Length > 1)
                            {
                                hurtPercent = hurt[0];
                                hurtBossSafeValue = hurt[1];
                            }

                            int[] com = item.m_BeatGameCombo;
                            if (com.Length > 1)
                            {
                                comValue = com[0];
                                comBossSafeValue = com[1];
                            }

                            maxHp = (int)hp.maxHp;
                            // Integer math gives the damage per shield step: for maxHp 12345 and
                            // hurtPercent 5, 12345 / 100 = 123 and 123 * 5 = 615. A boss under 100
                            // HP gives 0, which turns off the damage path in
                            // UpdateBossSafeValueByHurt.
                            deltaHp = (int)hp.maxHp / 100 * hurtPercent;

                            BaseUnitAI basePlayer = targetBoss.GetComponent<BaseUnitAI>();
                            if (basePlayer.isDead())
                            {
                                return;
                            }
                            UIBattleMain.Instance().SetBossView(true);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 按连击更新安全值
    /// </summary>
    public void UpdateBossSafeValueByCombo()
    {
        //boss死了就无条件退出靶场模式
        if (targetBoss != null && targetBoss.GetComponent<BaseUnitAI>().isRealDead())
        {
            // Leaves beating mode with isdead false, so targetBoss stays set.
            ResetBeatingMode(false);
            return;
        }

        // After a broken-shield round, hits are ignored until myUpdate has run the cooldown down
        // to zero.
        if (isInColdTime())
        {
            return;
        }

        nowCom++;
        // Exact match: with comValue 3, every third counted hit takes comBossSafeValue off the
        // shield.
        if (nowCom == comValue)
        {
            curBossValue -= comBossSafeValue;
            int curValue = 0;
            // The UI gets a value clamped at zero while curBossValue itself may go negative.
            if (curBossValue < 0)
            {
                curValue = 0;
            }
            else
            {
                curValue = (int)curBossValue;
            }
            UIBattleMain.Instance().SetBossSafeValue(curValue, bossSafeValue);

            nowCom = 0;
            // A shield at or below zero opens beating mode unless the boss is already dead.
            if (curBossValue <= 0)
            {
                BaseUnitAI basePlayer = targetBoss.GetComponent<BaseUnitAI>();
                if (basePlayer.isDead())
                {
                    return;
                }
                BeatingTimeMode();
            }
        }
    }

    /// <summary>
    /// 按伤害更新安全值
    /// </summary>
    /// <param name="hurt"></param>
    public void UpdateBossSafeValueByHurt(int hurt)
    {
        //boss死了就无条件退出靶场模式
        if (targetBoss != null && targetBoss.GetComponent<BaseUnitAI>().isRealDead())
        {
            ResetBeatingMode(false);
            return;
        }

        if (isInColdTime())
        {
            return;
        }

        allHurt += hurt;
        // A deltaHp of zero skips this block, so damage only builds up in allHurt.
        if (deltaHp > 0 && allHurt >= deltaHp)
        {
            // Whole steps are consumed and the rest is kept: deltaHp 615 and allHurt 1400 give
            // multiply 2, a shield drop of 2 * hurtBossSafeValue, and 170 left over.
            int multiply = (int)allHurt / deltaHp;
            curBossValue -= multiply * hurtBossSafeValue;
            allHurt = (int)allHurt - deltaHp * multiply;
            float temp = 0;
            if (curBossValue < 0)
            {
                temp = 0;
            }
            else
            {
                temp = curBossValue;
            }
            UIBattleMain.Instance().SetBossSafeValue(temp, bossSafeValue);

            if (curBossValue <= 0)
            {
                BaseUnitAI basePlayer = targetBoss.GetComponent<BaseUnitAI>();
                if (basePlayer.isDead())
                {
                    return;
                }
                BeatingTimeMode();
            }
        }
    }

    /// <summary>
    /// Runs through Invoke from BeatingTimeMode and cancels any other pending call to itself before
    /// shaking the camera.
    /// </summary>
    private void shakeshake()
    {
        CancelInvoke("shakeshake");
        ShakeCamera m_comShakeCamera = BetterMain.m_comShakeCamera;
        m_comShakeCamera.SetShake(2);
    }

    /// <summary>
    /// 进入靶场模式
    /// </summary>
    public void BeatingTimeMode()
    {
        // Timing: PlaySpecialEffect fires from myUpdate after holdtm + 0.5 seconds, the countdown
        // effect after holdtm + 1, and the shake after 0.5; with holdtm 3 that is 3.5, 4 and 0.5
        // seconds.
        betMain.beatingMode = true;
        m_fPlaySpeEff = holdtm+0.5f;
        Invoke("PlaySliderEffet", holdtm + 1f);
        UIBattleMain.Instance().LowerViewExit();
        GetObj("common_ui_beatgame_start", null);
        UIBattleMain.Instance().showBeating();
        Invoke("shakeshake", 0.5f);
        Color bkcol = new Color(0f, 0f, 0f);
        bkcol.r = 0.6745098f;
        bkcol.g = 0.09019608f;
        bkcol.b = 0.09019608f;
        // The tint lasts through the camera move and the whole beating window.
        betMain.fillScreenColor(holdtm + beatingTime, bkcol);

        betMain.CloseScene(false);

        if (targetBoss != null)
        {
            // Each player casts its own m_BeatGameBuffAdd on itself, and the id is recorded so it
            // can be recognised and later removed.
            foreach (BaseUnitAI enemy in betMain.playerList)
            {
                HeroProperty hp = enemy.GetComponent<HeroProperty>();
                CData_Hero_Element item1 = CData_Hero.GetInstance().GetValue_ByID(hp.heroID);
                if (!item1.GetError())
                {
                    effectid = item1.m_BeatGameBuffAdd;
                    betMain.BaseAttackUnit(hp, hp, 0, 1, 0, effectid, 0, 0);

                    if (effectIdList.Contains(effectid) == false)
                    {
                        effectIdList.Add(effectid);
                    }
                }

                // RoleStates is switched back on for each player if it was off.
                RoleStates enabled = enemy.GetComponent<RoleStates>();
                if (!enabled.enabled)
                    enabled.enabled = true;
            }

            if (targetBoss)
            {
                HeroProperty hp = targetBoss.GetComponent<HeroProperty>();
                // Debuffs are applied only when the object is still the boss whose id
                // SetTargetInfo stored.
                if (hp.heroID == targetId)
                {
                    CData_Monster_Element item1 = CData_Monster.GetInstance().GetValue_ByID(targetId);
                    if (!item1.GetError())
                    {
                        CData_MonstermMurgalized_Element item = CData_MonstermMurgalized.GetInstance().GetValue_ByMurgalizedID(item1.m_MurgalizedID);
                        if (!item.GetError())
                        {
                            bossEffList = item.m_BeatGameDebuff;
                            if (bossEffList.Length > 0)
                            {
                                for (int i = 0; i < bossEffList.Length; ++i)
                                {
                                    betMain.BaseAttackUnit(hp, hp, 0, 1, 0, bossEffList[i], 0, 0);
                                    if (effectIdList.Contains(bossEffList[i]) == false)
                                    {
                                        effectIdList.Add(bossEffList[i]);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Player AI stays off until PlaySpecialEffect turns it back on.
            betMain.turnPlayerAI(false);
        }
        if (UISceneLoading.Instance != null)
        {
            UISceneLoading.Instance.BeatMusicTime(true);
        }
        betMain.gameCameraFadetoPos(targetBoss, holdtm, angle, distance, ht);

        // The screen lock outlasts the camera move by half a second; myUpdate does not advance the
        // window or the cooldown while it is held.
        betMain.startLockScr(null, holdtm + 0.5f);
    }

    /// <summary>
    /// 盾牌消失特效
    /// </summary>
    private void PlaySliderEffet()
    {
        // The countdown effect is created only once per round; ResetBeatingMode destroys it so the
        // next round makes a new one.
        CancelInvoke("PlaySliderEffet");
        if (sliderEffet == null)
        {
            sliderEffet = GetObj("common_ui_beatgame_downtimeeff", UIBattleMain.Instance().m_UIInfo.m_GameObject_BossBrokenBarEffpos.transform);
            ChangeRenderQueue.SetGoBeforeTarget(sliderEffet, UIBattleMain.Instance().m_UIInfo.m_Foreground_BossBrokenBar);
        }
    }

    /// <summary>
    /// 增加下盾值
    /// </summary>
    public void ResetBeatingMode(bool isdead = false)
    {
        betMain.beatingMode = false;
        // Clearing getBoss lets SetTargetInfo take a target again.
        getBoss = false;
        // The next shield is the old maximum plus bossDeltaValue, e.g. 100 with a delta of 20
        // gives 120, and curBossValue is refilled to it.
        bossSafeValue = bossSafeValue + bossDeltaValue;
        curBossValue = bossSafeValue;
        UIBattleMain.Instance().Clear();
        UIBattleMain.Instance().SetBossShieldBrokenView(false);
        betMain.fillScreenColor(0, betMain.m_camBkColor, true);
        betMain.CloseScene(true);
        // effctBgObj is hidden, not destroyed, so PlaySpecialEffect can show it again.
        if (effctBgObj)
        {
            effctBgObj.SetActive(false);
        }

        GetObj("common_ui_beatgame_restorlight");
        // These are destroyed and compare equal to null afterwards, so PlaySliderEffet,
        // PlaySliderTxtEffect and PlaySpecialEffect create fresh ones next round.
        if (sliderEffet)
        {
            Destroy(sliderEffet);
        }
        if (sliderEffetTxt)
        {
            Destroy(sliderEffetTxt);
        }
        if (uiBgEffect)
        {
            Destroy(uiBgEffect);
        }

        for (int i = 0; i < betMain.playerList.Count; ++i)
        {
            HeroProperty hp = betMain.playerList[i].GetComponent<HeroProperty>();
            // Each player's MP is set to a fixed 500, and the buff from BeatingTimeMode is taken
            // off by its id.
            hp.curMP = 500;
            RoleStates enabled = betMain.playerList[i].GetComponent<RoleStates>();
            if (!enabled.enabled)
                enabled.enabled = true;

            CData_Hero_Element item1 = CData_Hero.GetInstance().GetValue_ByID(hp.heroID);
            if (!item1.GetError())
            {
                betMain.scller.StateOut(item1.m_BeatGameBuffAdd);
            }
        }

        if (targetBoss)
        {
            // Removes the boss debuffs applied in BeatingTimeMode; bossEffList stays null if no
            // round has started.
            if (bossEffList != null && bossEffList.Length > 0)
            {
                for (int i = 0; i < bossEffList.Length; ++i)
                {
                    betMain.scller.StateOut(bossEffList[i]);
                }
            }
        }

        if (UISceneLoading.Instance != null)
        {
            UISceneLoading.Instance.BeatMusicTime(false);
        }

        // Only a dead boss also drops the target, clears the window flag and hides the boss view;
        // other callers keep the boss for later rounds.
        if (isdead)
        {
            targetBoss = null;
            waitFag = false;
            UIBattleMain.Instance().SetBossView(false);
        }
    }

    /// <summary>
    /// 播放特别效果
    /// </summary>
    private void PlaySpecialEffect()
    {
        // Starts the broken-shield window that myUpdate counts against beatingTime.
        waitFag = true;
        UIBattleMain.Instance().LowerViewEnter();
        betMain.turnPlayerAI(true);
        UIBattleMain.Instance().SetBossShieldBrokenView(true);

        // Effect objects are built once and reused while they still exist.
        if (uiBgEffect == null)
        {
            uiBgEffect = GetObj("common_ui_beatgame_bgeffect2");
        }

        if (effctBgObj == null)
        {
            effctBgObj = GetObj("common_ui_beatgame_bgeffect",betMain.gameObject.transform);
        }
        if (effctBgObj)
        {
            effctBgObj.SetActive(true);
        }
        
        // The text effect follows two seconds later.
        Invoke("PlaySliderTxtEffect", 2);

        Color bkcol = new Color(0f, 0f, 0f);
        bkcol.r = 0.101960786f;
        bkcol.g = 0.07058824f;
        bkcol.b = 0.07058824f;
        // Switches to a darker tint for the same holdtm + beatingTime length.
        betMain.fillScreenColor(holdtm+beatingTime, bkcol);
    }

    /// <summary>
    /// 最后°所用的屏幕文字变化方式
    /// </summary>
    private void PlaySliderTxtEffect()
    {
        CancelInvoke("PlaySliderTxtEffect");
        if (sliderEffetTxt == null)
        {
            sliderEffetTxt = GetObj("common_ui_beatgame_downtimeeff_textidlel", UIBattleMain.Instance().m_UIInfo.m_GameObject_BossBrokenBarEffpos.transform);
            ChangeRenderQueue.SetGoBeforeTarget(sliderEffetTxt, UIBattleMain.Instance().m_UIInfo.m_Foreground_BossBrokenBar);
        }

    }

    public GameObject GetObj(string name, Transform parentTran = null)
    {
        // Loads the prefab through the resource manager; null is returned when nothing is found.
        GameObject objBase = Game.ResourceManager.Instance.TryGetResObj(name, null, null, true, true, ResMgr.Resource.UFResUseType.Prefab_GeneralArt) as GameObject;
        Transform pos = null;
        GameObject obj = null;
        if (objBase)
        {
            obj = Instantiate(objBase, objBase.transform.position, objBase.transform.rotation) as GameObject;
            obj.transform.localPosition = Vector3.zero;

            if (parentTran != null)
            {
                // Setting parent keeps the world position, so the local position is zeroed again
                // to sit on the parent.
                obj.transform.parent = parentTran;
                obj.transform.localPosition = Vector3.zero;
                // With a PartoceSystemManager on the prefab and a BaseUnitAI on the parent, the
                // prefab's EffPosSet picks an attach point on the unit; isFollowBip parents to
                // that point, otherwise isFollow keeps the unit as parent.
                PartoceSystemManager mCie = objBase.GetComponent<PartoceSystemManager>();
                if (mCie != null)
                {
                    UnitySystemConf.PosEff type = mCie.EffPosSet;
                    BaseUnitAI bai = parentTran.GetComponent<BaseUnitAI>();
                    if (bai!=null)
                    {
                        pos = bai.PosDef2Transform(type);
                    }

                    if (pos != null)
                    {
                        if (mCie.isFollowBip)
                        {
                            obj.transform.parent = pos;
                        }
                        else if (mCie.isFollow)
                        {
                            obj.transform.parent = parentTran;
                        }
                    }
                }
            }
            return obj;

        }
        return null;
    }

    /// <summary>
    /// 更新持续时间
    /// </summary>
    /// <param name="dt"></param>
    public void myUpdate(float dt)
    {
        // First stage: counts down from BeatingTimeMode to PlaySpecialEffect.
        if (m_fPlaySpeEff > 0)
        {
            m_fPlaySpeEff -= dt;
            if (m_fPlaySpeEff <= 0)
            {
                PlaySpecialEffect();
            }
        }

        // Nothing below runs without a boss and a BetterMain, so the cooldown also stops then.
        if (targetBoss && betMain)
        {
            if (waitFag)
            {
                if (!betMain.isLockScr())
                {
                    waitintTime += dt;

                    if (waitintTime <= beatingTime)
                    {
                        // The UI shows time left: with beatingTime 10, after 4 seconds it shows 6
                        // of 10.
                        UIBattleMain.Instance().SetBossBrokenValue(beatingTime - waitintTime, beatingTime);
                    }
                    else
                    {
                        firstCnt = false;
                        waitintTime = 0;
                        waitFag = false;
                        // When the window runs out, the round resets and the c_fColdTime cooldown
                        // starts, blocking shield updates until it ends.
                        ResetBeatingMode(false);
                        coldTime = c_fColdTime;
                    }
                }
            }
            else
            {
                if (!betMain.isLockScr())
                {
                    if (isInColdTime())
                    {
                        updateColdTime(dt);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 是否是靶场特效
    /// </summary>
    /// <param name="effectid"></param>
    /// <returns></returns>
    public bool IsBeatingEffectid(int effectid)
    {
        // Linear search over the recorded ids, which are stored as boxed ints.
        for (int i = 0; i < effectIdList.Count; ++i)
        {
            if ((int)effectIdList[i] == effectid)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 霸体是否在冷却时间之内
    /// </summary>
    /// <returns></returns>
    private bool isInColdTime()
    {
        if (coldTime > 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 更新BOSS霸体的CD时间
    /// </summary>
    /// <param name="dt"></param>
    private void updateColdTime(float dt)
    {
        if (coldTime <= 0)
        {
            return;
        }

        coldTime -= dt;
        if (coldTime <= 0)
        {
            coldTime = 0;
        }

        // The shield bar shows cooldown progress: with coldTime 3.5 left it shows 1.5 of 5,
        // filling as the cooldown ends.
        UIBattleMain.Instance().SetBossSafeValue(c_fColdTime - coldTime, c_fColdTime);
    }
}

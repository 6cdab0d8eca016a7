/*
 * Runs per-frame battle bookkeeping. It ages the active status effects on every role in
 * m_RoleStates and ends expired ones through StateLogic. It fills a player and an enemy rage meter
 * over time and on kills. It also spawns UI-space effects that fly from kill and drop positions
 * toward HUD sprites. An outside caller drives myUpdate with a delta time, which ticks states,
 * rage and kill effects unless paused, while FixedUpdate advances every Bezier movement on its
 * own. Awake wires the shared singletons, so Instance, StateLogic and the UI camera are ready only
 * after it runs.
 */
using System.Collections.Generic;
using UnityEngine;
using ResMgr;
using Game;

/// <summary>
/// Expects BetterMain and BossFightBase components on the same GameObject: Initialization reads the
/// first, and Timer calls the second for every state it ages.
/// </summary>
public class StateController : MonoBehaviour
{
    /// <summary>
    /// Roles whose stateList Timer, StateOut, ClearState and the effect stop/play loops walk;
    /// Timer, StateOut and ClearState skip null entries.
    /// </summary>
    [HideInInspector]
    public List<RoleStates> m_RoleStates = new List<RoleStates>();
    [HideInInspector]
    public List<GameObject> m_EnemyCamp = new List<GameObject>();
    public Dictionary<int, string[]> hitValues = new Dictionary<int, string[]>();
    public GameObject showHitPos;

    /// <summary>
    /// Shared StateLogic singleton taken in Initialization; every state expiry, debuff tick and
    /// move goes through it.
    /// </summary>
    private StateLogic m_StateLogic;
    /// <summary>
    /// While true, myUpdate skips Timer, RageAddTimer and RageKillEffect, so state timers and rage
    /// freeze; FixedUpdate still runs Bezier moves.
    /// </summary>
    private bool isPasueTime = false;
    //主公的属性
    private CData_Lords_Element m_lordState;
    //player表示我方，enemy表示对方
    public int playerTotalLife;
    public int curPlayerTotalLife;
    public int monsterTotalLife;
    public int curMonsterTotalLife;
    //boss被打败时我方人物的等级
    public int Lordlevel;
    public int bossPass = -1;

    #region Rage枪怒气
    private float m_curTime = 0.0f;
    /// <summary>
    /// Full meter value; the rage fill ratio is rage divided by this, so 500 shows a half-filled
    /// bar.
    /// </summary>
    public int m_RageMax = 1000;
    /// <summary>
    /// Added once per whole elapsed second in RageAddTimer: 28 per second reaches 1000 after 36
    /// seconds (36 × 28 = 1008).
    /// </summary>
    private int m_RageAddByTime = 28;//每秒怒气增加值
    /// <summary>
    /// Granted per kill by RageAddKill and per entry of removeObj2 in RageKillEffect.
    /// </summary>
    private int m_RageAddByKill = 150;//击杀怒气增加值
    private bool bRageFull = false;
    /// <summary>
    /// Read from GunSkillData in Initialization; while false, the player meter never grows and
    /// CreatRageKillEffect and RageKillEffect return early.
    /// </summary>
    private bool beHaveGun = false;//是否后自带
    /// <summary>
    /// Set false in Initialization; the enemy meter grows only after something else sets it true.
    /// </summary>
    public bool beHaveGunEnemy = false;//敌方怒气时候赠予
	public int m_PlayerRage = 0;
    public int enemyRage = 0;
    public UnityEngine.Camera m_UICamera;

    private BetterMain m_BetterMain;
	#endregion
    public List<HeroProperty> haveHaloRoleList = new List<HeroProperty>();

    /// <summary>
    /// Set in Awake; other code reaches this controller through it.
    /// </summary>
    public static StateController Instance = null;

    /// <summary>
    /// Setting the value also redraws the charge bar. With the battle UI present, 950 gives a fill
    /// of 0.95 and hides the full effect. 1028 gives a ratio of 1.028, so the stored value is
    /// clamped to 1000, bRageFull turns true and the full effect shows. The clamp and the bRageFull
    /// update happen only while m_UIInfo is non-null.
    /// </summary>
    public int PlayerRage
    {
        get { return m_PlayerRage; }
        set
        {
            m_PlayerRage = value;

            UI_BattleUIMainUI info = UIBattleMain.Instance().m_UIInfo;
            if (info != null )
            {
                float ratio = (float)m_PlayerRage / (float)m_RageMax;
                info.m_Foreground_ChargeBar.fillAmount = ratio;
                if (ratio >= 1.0f)
                {
                    m_PlayerRage = m_RageMax;
                    bRageFull = true;
                    UIBattleMain.Instance().ShowMingQiangEffect();
                }
                else
                {
                    bRageFull = false;
                    UIBattleMain.Instance().HideMingQiangEffect();
                }
            }
            
        }
    }
    /// <summary>
    /// Reports the flag the PlayerRage setter keeps, not a fresh comparison of m_PlayerRage with
    /// m_RageMax.
    /// </summary>
    public bool isRageFull()
    {
        return bRageFull;
    }
    /// <summary>
    /// Compares directly because enemyRage has no setter; RageAddTimer clamps it, but CastAddRage
    /// and RageAddKill can push it above m_RageMax.
    /// </summary>
    public bool isRageFullEnemy()
    {
        return (enemyRage >= m_RageMax);
    }
    /// <summary>
    /// Routes rage to the side of the target by its RoleStates.isplayer flag, so the target must
    /// carry RoleStates. Each side gains only if its gun flag is set.
    /// </summary>
    public void CastAddRage(GameObject target,int rageValue)
    {
        if (target.GetComponent<RoleStates>().isplayer)
        {
            if (beHaveGun) PlayerRage += rageValue;
        }
        else
        {
            if (beHaveGunEnemy) enemyRage += rageValue;
        }
    }
    /// <summary>
    /// 怒气自加
    /// </summary>
    /// <param name="dt"></param>
    public void RageAddTimer(float dt)
    {
        // Rage time accrues only while fighting, the screen is not locked and AI is not globally
        // paused; time outside these conditions is not banked.
        if (m_BetterMain.m_Fighting && !m_BetterMain.isLockScr() && !m_BetterMain.m_bAllPauseAI)
        {
            m_curTime += dt;
            // Strictly greater than one second, so an accumulated 1.0 waits for the next tick.
            if (m_curTime > 1.0f)
            {
                int tmpAddRage = (int)m_curTime;
                if (beHaveGun) PlayerRage += m_RageAddByTime * tmpAddRage;
                if (beHaveGunEnemy) enemyRage += m_RageAddByTime * tmpAddRage;
                // The enemy meter is clamped here because it has no setter; the player meter
                // clamps inside PlayerRage.
                if (enemyRage > m_RageMax) enemyRage = m_RageMax;

                m_curTime -= tmpAddRage;
            }
        }
    }
    /// <summary>
    /// 击杀增加怒气
    /// </summary>
    /// <param name="dead"></param>
    public void RageAddKill(GameObject dead)
    {
        // The unit must carry HeroProperty and RoleStates; only a unit with curHP at or below zero
        // grants rage.
        HeroProperty deadProty = dead.GetComponent<HeroProperty>();
        if (deadProty.curHP <= 0)
        {
            // A dead player unit feeds the enemy meter and a dead enemy feeds the player meter,
            // each gated by that side's gun flag.
            if (dead.GetComponent<RoleStates>().isplayer)
            {
                if (beHaveGunEnemy) enemyRage += m_RageAddByKill;
            }
            else
            {
                if (beHaveGun) PlayerRage += m_RageAddByKill; 
            }
        }
    }
    //怒气按钮打转
    public Vector3 m_RageEffectTargetPos = Vector3.zero;
    private string _xihunEffectName2 = "Gunskill_nuqi_guiji";
    private string _xihunEffectName3 = "Gunskill_nuqi_light";

    /// <summary>
    /// Static per-index targets for PlayDropItemEffect; the n-th tracked drop flies to entry n, or
    /// to (1, -1, 0) when the list is shorter.
    /// </summary>
    public static List<Vector3> m_DropItemTargetPos = new List<Vector3>();

    /// <summary>
    /// Maps the item's world position through the main camera to the screen and back into the 2D UI
    /// camera's world with z zeroed. It then starts a trail toward the box counter. The trail
    /// object is named with relcount so dropItemMoveOver can parse it back. Returns false for a
    /// null item or when no trail was returned.
    /// </summary>
    public bool CreatDropItemEffect(GameObject item,int relcount = 1)
    {
        GameObject obj = null;
        if (item == null)
            return false;
        Vector3 pos = item.transform.position;
        Vector3 v2pos = Camera.main.WorldToScreenPoint(pos);
        Vector3 Worldpos = Mgr.UI.Root.ui_2D_Camera.camera.ScreenToWorldPoint(v2pos);
        Worldpos -= new Vector3(0, 0, Worldpos.z);
        obj = CreateMingQiangEffect3(Worldpos);
        if (null != obj)
            obj.name = relcount.ToString();
        return obj != null;
    }

    /// <summary>
    /// Coroutine for objects PlayDropItemEffect queued in DropItemremoveObj: after 2 seconds each
    /// gets a one-second tween toward local (600, 350, 0), then all are destroyed and the list is
    /// cleared.
    /// </summary>
    public System.Collections.IEnumerator DropItemTime()
    {
        yield return new WaitForSeconds(2.0f);
        //scaling...
        foreach (var item in DropItemremoveObj)
        {
            TweenPosition NewTweenPosition = item.AddComponent<TweenPosition>();
            NewTweenPosition.from = item.transform.localPosition;
            NewTweenPosition.to = new Vector3(600.0f, 350f, 0f);  //target
            NewTweenPosition.duration = 1.0f;
        }
        yield return new WaitForSeconds(1.0f);
        //move finish
        foreach (var item in DropItemremoveObj)
        {
            Destroy(item);
        }
        DropItemremoveObj.Clear();
    }

    private List<GameObject> DropItemremoveObj = new List<GameObject>();
    /// <summary>
    /// Drop objects moved by PlayDropItemEffect, mapped to the Time.time their flight started.
    /// </summary>
    public Dictionary<GameObject, float> m_ObjDropItemEffect = new Dictionary<GameObject, float>();

    /// <summary>
    /// Bezier end callback for drop trails: plays an end light at the box counter, then adds the
    /// count stored in the object's name to the shown total. A label of "5" and an object named "3"
    /// call setCollectedDropitem(8). Both strings must parse as integers or int.Parse throws.
    /// </summary>
    void dropItemMoveOver(GameObject obj)
    {
        UnityEngine.Object prefab2 = ResourceManager.Instance.TryGetResObj("BaoxiangDropEndLight", null, null, true, true,
            ResMgr.Resource.UFResUseType.Prefab_GeneralArt);
        if (prefab2 != null && UIBattleMain.Instance().m_UIView != null)
        {
            Vector3 pos = UIBattleMain.Instance().m_UIInfo.m_Sprite_BoxNumBG.transform.position;
            GameObject obj2 = GameObject.Instantiate(prefab2, pos, Quaternion.identity) as GameObject;
            ChangeRenderQueue.SetGoBeforeTarget(obj2, UIBattleMain.Instance().m_UIInfo.m_Sprite_BoxNumBG);
        }

        int SingleValue = int.Parse(obj.name);
        int labVALUE = int.Parse(UIBattleMain.Instance().m_UIInfo.m_Label_BoxNum.text);

        UIBattleMain.Instance().setCollectedDropitem(labVALUE + SingleValue);
    }

    /// <summary>
    /// Moves each tracked drop along a spherical arc instead of a straight line by slerping around
    /// a centre one unit below the midpoint. The fraction (now − start) / 6 spans 6 seconds.
    /// </summary>
    public void PlayDropItemEffect()
    {
        int i = 0;
        foreach (KeyValuePair<GameObject, float> kvp in m_ObjDropItemEffect)
        {
            Vector3 targetPos = new Vector3(1.0f, -1.0f, 0.0f);
            if (m_DropItemTargetPos.Count > i)
            {
                targetPos = m_DropItemTargetPos[i];
            }
            Transform tf = kvp.Key.transform;
            Vector3 ft_position = tf.position;
            Vector3 center = (ft_position + targetPos) * 0.5F;
            center -= new Vector3(0.0f, 1.0F, 0);
            Vector3 startRelCenter = ft_position - center;
            Vector3 endRelCenter = targetPos - center;
            // Vector3.Slerp clamps the fraction to 0..1, so after 6 seconds the object sits on the
            // arc's end.
            float fracComplete = (Time.time - kvp.Value )/ 6;
            tf.position = Vector3.Slerp(startRelCenter, endRelCenter, fracComplete);
            tf.position += center;

            // Exact vector equality, so an object is queued for removal only once the slerp has
            // landed on the target.
            if (tf.position == targetPos)
            {
                DropItemremoveObj.Add(kvp.Key);
            }
            i++;
        }

        // Removal happens after the enumeration because changing the dictionary inside its own
        // foreach throws.
        foreach (var item in DropItemremoveObj)
        {
            m_ObjDropItemEffect.Remove(item);
        }
    }


    /// <summary>
    /// 创建打浸入怒气条的特效
    /// </summary>
    public void CreatRageKillEffect(GameObject dead)
    {
        // No trail without the gun feature or in PVP; the later early returns guard against a
        // missing main camera or UI camera.
        if (!beHaveGun || SystemGlobal.s_BattleType == BattleType.BaType_PVP)
            return;

        // Starts from the body anchor of the dead unit's BaseUnitAI, converted into UI-camera
        // world space with z flattened to 0.
        Vector3 tar = dead.GetComponent<BaseUnitAI>().PosDef2Transform(UnitySystemConf.PosEff.BODY).position;
        if (null == Camera.main)
            return;
        Vector3 v2pos = Camera.main.WorldToScreenPoint(tar);
        if (null == Mgr.UI.Root.ui_2D_Camera)
            return;
        Vector3 Worldpos = Mgr.UI.Root.ui_2D_Camera.camera.ScreenToWorldPoint(v2pos);
        Worldpos -= new Vector3(0, 0, Worldpos.z);
        CreateMingQiangEffect2(Worldpos);
    }

    private List<GameObject> m_ObjRageEffect = new List<GameObject>();
    /// <summary>
    /// Rage-trail variant of the Bezier move; its end callback is XihunMoveOver.
    /// </summary>
    private void CreateBezierMoving(GameObject moveObj, float moveTime, Vector3 start, Vector3 control, Vector3 control2, Vector3 end)
    {
        MoveByBezier.Instance().Move(moveObj, moveTime, start, control, control2, end, new OnBezierMoveEnd(XihunMoveOver));
    }

    /// <summary>
    /// Drop-trail variant of the Bezier move; its end callback is dropItemMoveOver.
    /// </summary>
    private void CreateBezierMoving2(GameObject moveObj, float moveTime, Vector3 start, Vector3 control, Vector3 control2, Vector3 end)
    {
        MoveByBezier.Instance().Move(moveObj, moveTime, start, control, control2, end, new OnBezierMoveEnd(dropItemMoveOver));
    }
    /// <summary>
    /// 吸魂特效结束
    /// </summary>
    /// <param name="obj"></param>
    private void XihunMoveOver(GameObject obj)
    {
        UnityEngine.Object prefab = ResourceManager.Instance.TryGetResObj(_xihunEffectName3, null, null, true, true,
            ResMgr.Resource.UFResUseType.Prefab_GeneralArt);
        if (prefab)
        {
            GameObject obj2= GameObject.Instantiate(prefab, m_RageEffectTargetPos, Quaternion.identity) as GameObject;
            ChangeRenderQueue.SetGoBeforeTarget(obj2, UIBattleMain.Instance().m_UIInfo.m_Sprite_GunSkillPic);
        }
    }

    /// <summary>
    /// Per-trail record of spawn time, origin and a random value in 0.1..1, keyed by the trail
    /// object.
    /// </summary>
    private Dictionary<GameObject, EffectState> m_ObjRageEffect2 = new Dictionary<GameObject, EffectState>();
    class EffectState
    {
        public float m_bornTime;
        public float m_RandPath;
        public Vector3 m_orgPos = Vector3.zero;
    }

    /// <summary>
    /// The position is already in UI-camera space, so the screen round trip on the same camera
    /// mostly just zeroes z. Each trail flies 1.5 seconds, with the first control point 1.5 units
    /// above the start and the second on the start.
    /// </summary>
    private void CreateMingQiangEffect2(Vector3 pos)
    {
        Vector3 v2pos = Mgr.UI.Root.ui_2D_Camera.camera.WorldToScreenPoint(pos);
        Vector3 Worldpos = Mgr.UI.Root.ui_2D_Camera.camera.ScreenToWorldPoint(v2pos);
        Worldpos -= new Vector3(0, 0, Worldpos.z);
                         
        UnityEngine.Object prefab = ResourceManager.Instance.TryGetResObj(_xihunEffectName2, 
            null, null, true, true, ResMgr.Resource.UFResUseType.Prefab_GeneralArt);
        if (!prefab) return;
        GameObject obj = GameObject.Instantiate(prefab, Worldpos, Quaternion.identity) as GameObject;

        EffectState tmpEs = new EffectState();
        tmpEs.m_bornTime = Time.time;
        tmpEs.m_orgPos = Worldpos;
        tmpEs.m_RandPath = UnityEngine.Random.Range(0.1f, 1f);
        // Add throws on a duplicate key; each key here is a freshly instantiated object.
        m_ObjRageEffect2.Add(obj, tmpEs);

        if (UIBattleMain.Instance().m_UIView != null)
            ChangeRenderQueue.SetGoBeforeTarget(obj, UIBattleMain.Instance().m_UIInfo.m_Sprite_GunSkillPic);
        CreateBezierMoving(obj, 1.5f, Worldpos,
                             Worldpos + new Vector3(0.0f, 1.5f, 0.0f),
                             Worldpos + new Vector3(0.0f, 0.0f, 0.0f),
                             m_RageEffectTargetPos);
    }

    /// <summary>
    /// Drop-trail builder. It returns null when the prefab fails to load or the battle UI view is
    /// absent. Otherwise it flies the object for 1 second to the box counter sprite, with both
    /// control points at the origin.
    /// </summary>
    private GameObject CreateMingQiangEffect3(Vector3 pos)
    {
        Vector3 v2pos = Mgr.UI.Root.ui_2D_Camera.camera.WorldToScreenPoint(pos);
        Vector3 Worldpos = Mgr.UI.Root.ui_2D_Camera.camera.ScreenToWorldPoint(v2pos);
        Worldpos -= new Vector3(0, 0, Worldpos.z);

        UnityEngine.Object prefab = ResourceManager.Instance.TryGetResObj("BaoxiangDropTrace",
            null, null, true, true, ResMgr.Resource.UFResUseType.Prefab_GeneralArt);
        if (prefab == null)
        {
            ILog.Debug("BaoxiangDropTrace cannot loaded");
            return null;
        }
        GameObject obj = GameObject.Instantiate(prefab, Worldpos, Quaternion.identity) as GameObject;
        if (UIBattleMain.Instance().m_UIView != null)
        {
            ChangeRenderQueue.SetGoBeforeTarget(obj, UIBattleMain.Instance().m_UIInfo.m_Sprite_BoxNumBG);

            Vector3 TargetPos = UIBattleMain.Instance().m_UIInfo.m_Sprite_BoxNumBG.transform.position;
            Vector3 dir = TargetPos - Worldpos;
            Vector3 normalized = Vector3.Normalize(dir);

            CreateBezierMoving2(obj, 1.0f, Worldpos, Vector3.zero, Vector3.zero, TargetPos);
        }
        else
        {
            ILog.Warn("dropeffect view is null");
            return null;
        }

        return obj;
    }

    /// <summary>
    /// Goes through the setter, so the charge bar empties and the full effect hides when the UI
    /// exists.
    /// </summary>
    public void RageReset()
    {
        PlayerRage = 0;
    }

    private List<GameObject> removeObj = new List<GameObject>();
    private List<GameObject> removeObj2 = new List<GameObject>();
    /// <summary>
    /// 击杀引起怒气增长的特效
    /// </summary>
    public void RageKillEffect()
    {
        if (!beHaveGun)
            return;

        foreach (GameObject obj in m_ObjRageEffect)
        {
            if (obj.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f)
            {
                Vector3 pos = obj.transform.position + new Vector3(0, _rageEffectOff, 0);
                CreateMingQiangEffect2(pos);

                // Queued and removed after the loop, because m_ObjRageEffect cannot change while
                // being enumerated.
                removeObj.Add(obj);
            }
        }

        //通过kill引起的怒气增长
        foreach (GameObject item in removeObj)
        {
            Destroy(item);
            m_ObjRageEffect.Remove(item);
        }
        removeObj.Clear();

        //calculate source
        foreach (GameObject item in removeObj2)
        {
            // The delay of 0.5 seconds lets the trail's final frames show before the object goes
            // away.
            Destroy(item,0.5f);  //特效移动结束
            m_ObjRageEffect2.Remove(item);

            PlayerRage += m_RageAddByKill;
        }
        removeObj2.Clear();
    }

    private float _rageEffectOff;
    #region StateController
    /// <summary>
    /// 定时器
    /// </summary>
    /// <param name="dt"></param>
    private void Timer(float dt)
    {
        for (int i = 0; i < m_RoleStates.Count; ++i)
        {
            if (m_RoleStates[i] == null) continue;
            for (int j = 0; j < m_RoleStates[i].stateList.Count; ++j)
            {
                StateBase state = m_RoleStates[i].stateList[j];
                if (state.effectID == 1 || //伤害类技能排除
                    state.effectID == 2 || //驱散排除
                    state.effectID == 3 || //治疗排除
                    state.effectID == 20)  //召唤宠物
                    continue;
                else
                {
                    //排除BossBase中特殊的目标状态
                    if (GetComponent<BossFightBase>().IsBeatingEffectid(state.effectID))
                    {
                        continue;
                    }
                    // For operation 9 with Value0 30 while the enemy is flight-paused, these
                    // changes cancel the update below, so the state's clocks stand still; at dt =
                    // 0.02 it is −20 then +20 ms.
                    if (state.m_effectInfo.m_OperEnum == 9 && state.m_effectInfo.m_Value0 == 30 && state.enemy.GetComponent<RoleStates>().isFlightPause)
                    {
                        state.CurEffExistTime -= (int)(dt * 1000);
                        state.chanTatolTime += dt;
                    }
                    state.CurEffExistTime += (int)(dt * 1000);
                    state.chanTatolTime -= dt;
                    if (state.m_effectInfo.m_OperEnum == 6)
                    {
                        if (null != m_BetterMain && m_BetterMain.m_Fighting == true)
                            m_StateLogic.Debuff(state);
                    }
                    if (state.chanTatolTime <= 0)
                    {
                        m_StateLogic.StateOut(state, false);
                    }
                    if (state.movetarget != null && state.movetarget.GetComponent<RoleStates>().isMoving)
                        m_StateLogic.MoveTarget(state, dt);
                }//end of else
            }
        }
    }
    /// <summary>
    /// 删除状态
    /// </summary>
    /// <param name="effectid"></param>
    public void StateOut(int effectid)
    {
        for (int i = 0; i < m_RoleStates.Count; ++i)
        {
            if (m_RoleStates[i] == null) continue;
            for (int j = 0; j < m_RoleStates[i].stateList.Count; ++j)
            {
                StateBase state = m_RoleStates[i].stateList[j];
                if (state.effectID == effectid)
                {
                    m_StateLogic.StateOut(state, false);
                }
            }
        }
    }
    /// <summary>
    /// 状态统计
    /// </summary>
    /// <param name="player"></param>
    /// <param name="enemy"></param>
    /// <param name="id"></param>
    /// <param name="level"></param>
    /// <param name="skillID"></param>
    public void StateAccount(HeroProperty player, HeroProperty enemy, int id, int level, int skillID)
    {
        m_StateLogic.StateLog(player, enemy, id, level, skillID);
    }
    /// <summary>
    /// 状态暂停开始
    /// </summary>
    public void StatesPasueStart(GameObject excludeObj = null)
    {
        isPasueTime = true;
        StopAllEffect(excludeObj);
    }

    /// <summary>
    /// 状态暂停结束
    /// </summary>
    public void StatesPasueEnd(GameObject excludeObj = null)
    {
        isPasueTime = false;
        PlayAllEffect(excludeObj);
    }
    /// <summary>
    /// Zeroing the remaining time lets Timer end these states on its next tick; effectID 10 keeps
    /// its time, and IDs Timer skips are not ended by it.
    /// </summary>
    public void ClearState()
    {
        for (int i = 0; i < m_RoleStates.Count; ++i)
        {
            if (m_RoleStates[i] != null)
            {
                for (int j = 0; j < m_RoleStates[i].stateList.Count; ++j)
                {
                    if (m_RoleStates[i].stateList[j].effectID != 10) //Debuff
                        m_RoleStates[i].stateList[j].chanTatolTime = 0;
                }
            }
        }
    }
    //主公属性（仅限PVP）
    public void LordState(HeroProperty target)
    {
        target.m_Hp += m_lordState.m_Hp;
        target.m_Att += m_lordState.m_Att;
        target.m_LightDef += m_lordState.m_LightDef;
        target.m_DarkDef += m_lordState.m_DarkDef;
        target.m_LightThrough += m_lordState.m_LightThrough;
        target.m_DarkThrough += m_lordState.m_DarkThrough;
        target.m_HitOdds += m_lordState.m_HitOdds;
        target.m_Dodge += m_lordState.m_Dodge;
        target.m_Sorb += m_lordState.m_Sorb;
        target.m_Crit += m_lordState.m_Crit;
        target.m_CritSub += m_lordState.m_CritSub;
        target.m_CritMultAdd += m_lordState.m_CritMultAdd;
        target.m_CritMultSub += m_lordState.m_CritMultSub;
        target.m_TreatAdd += m_lordState.m_TreatAdd;
        target.m_BeTreatAdd += m_lordState.m_BeTreatAdd;
        target.m_HpPer += m_lordState.m_HpPer;
        target.m_AttPer += m_lordState.m_AttPer;
        target.m_LightDefPer += m_lordState.m_LightDefPer;
        target.m_DarkDefPer += m_lordState.m_DarkDefPer;
        target.m_LightHurtAdd += m_lordState.m_LightHurtAdd;
        target.m_DarkHurtAdd += m_lordState.m_DarkHurtAdd;
        target.m_LightHurtSub += m_lordState.m_LightHurtSub;
        target.m_DarkHurtSub += m_lordState.m_DarkHurtSub;
        target.m_FloatRes += m_lordState.m_FloatRes;
        target.m_SilenceRes += m_lordState.m_SilenceRes;
        target.m_DizzyRes += m_lordState.m_DizzyRes;
        target.m_PushRes += m_lordState.m_PushRes;
        target.m_Block += m_lordState.m_Block;
        target.m_RealDamage += m_lordState.m_RealDamage;
        target.m_BaseMp += m_lordState.m_BaseMp;
        target.m_HpPassGrowth += m_lordState.m_HpPassGrowth;
        target.m_MpPassGrowth += m_lordState.m_MpPassGrowth;
        target.m_HumanHurtAdd += m_lordState.m_HumanHurtAdd;
        target.m_BloodHurtAdd += m_lordState.m_BloodHurtAdd;
        target.m_WolfHurtAdd += m_lordState.m_WolfHurtAdd;
        target.m_DevilHurtAdd += m_lordState.m_DevilHurtAdd;
        target.m_HumanHurtSub += m_lordState.m_HumanHurtSub;
        target.m_BloodHurtSub += m_lordState.m_BloodHurtSub;
        target.m_WolfHurtSub += m_lordState.m_WolfHurtSub;
        target.m_DevilHurtSub += m_lordState.m_DevilHurtSub;
    }

    /// <summary>
    /// Disables each RoleStates component, halting whatever its own update does until
    /// RestartMPTimer.
    /// </summary>
    public void StopMPTimer()
    {
        foreach (RoleStates role in m_RoleStates)
        {
            if (role != null)
                role.enabled = false;
        }
    }
    /// <summary>
    /// Re-enables only roles that are alive and below full MP; dead or full roles stay disabled.
    /// </summary>
    public void RestartMPTimer()
    {
        foreach (RoleStates role in m_RoleStates)
        {
            if (role != null && role.m_HeroProperty.curHP > 0 && role.m_HeroProperty.curMP < role.m_HeroProperty.m_Mp)
                role.enabled = true;
        }
    }
    /// <summary>
    /// //过关增加属性（过关时恢复mp和hp）
    /// </summary>
    public void PassAddAtt()
    {
        foreach (RoleStates role in m_RoleStates)
        {
            if (role != null && role.m_HeroProperty.curHP > 0)
            {
                role.m_HeroProperty.curHP += role.m_HeroProperty.m_HpPassGrowth;
                role.m_HeroProperty.curMP += role.m_HeroProperty.m_MpPassGrowth;
            }
        }
    }

    public void OnPlayEffect()
    {
        PlayAllEffect();
    }

    public void OnStopEffect()
    {
        StopAllEffect();
    }

    /// <summary>
    /// 关闭战斗中的所有特效
    /// </summary>
    private void StopAllEffect(GameObject excludeObj = null)
    {
        GameObject effectObj = null;
        foreach (RoleStates role in m_RoleStates)
        {
            foreach (StateBase state in role.stateList)
            {
                if (excludeObj != null && (state.player.gameObject == excludeObj || state.enemy.gameObject == excludeObj))
                {
                    continue;
                }
                if (state.hitEffobj != null)
                {
                    for (int i = 0; i < state.hitEffobj.Count; ++i)
                    {
                        effectObj = state.hitEffobj[i];
                        if (effectObj && effectObj.activeSelf)
                        {
                            StaticMethod.StopEffect(effectObj);
                        }
                    }
                }

                if (state.keepEffobj != null)
                {
                    for (int i = 0; i < state.keepEffobj.Count; ++i)
                    {
                        effectObj = state.keepEffobj[i];
                        if (effectObj != null && effectObj.activeSelf)
                        {
                            StaticMethod.StopEffect(effectObj);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// 重启播放战斗中的所有特效
    /// </summary>
    private void PlayAllEffect(GameObject excludeObj = null)
    {
        GameObject effectObj = null;
        foreach (RoleStates role in m_RoleStates)
        {
            foreach (StateBase state in role.stateList)
            {
                if (excludeObj != null && (state.player.gameObject == excludeObj || state.enemy.gameObject == excludeObj))
                {
                    continue;
                }
                if (state.hitEffobj != null)
                {
                    for (int i = 0; i < state.hitEffobj.Count; ++i)
                    {
                        effectObj = state.hitEffobj[i];
                        if (effectObj && effectObj.activeSelf)
                        {
                            StaticMethod.PlayEffect(effectObj);
                        }
                    }
                }

                if (state.keepEffobj != null)
                {
                    for (int i = 0; i < state.keepEffobj.Count; ++i)
                    {
                        effectObj = state.keepEffobj[i];
                        if (effectObj != null && effectObj.activeSelf)
                        {
                            StaticMethod.PlayEffect(effectObj);
                        }
                    }
                }
            }
        }
    }
    #endregion

    /// <summary>
    /// Order matters: Lordlevel is read before the lord data lookup, and StateLogic is initialized
    /// with this controller before being shared with BulletTriggerAoe. The UI camera is fetched and
    /// activated before any trail uses it, and Bezier moves are reset. The random seed is the
    /// current Time.time truncated to uint.
    /// </summary>
    private void Initialization()
    {
        Instance = this;
        m_BetterMain = this.GetComponent<BetterMain>();
        Lordlevel = UnitySystemConf.SystemData.m_ucLevel;
        m_StateLogic = StateLogic.Instance();
        m_StateLogic.Initialization(this);
        BulletTriggerAoe.m_StateLogic = m_StateLogic;
        m_lordState = CData_Lords.GetInstance().GetValue_ByLordLv(Lordlevel);
        m_UICamera = Mgr.UI.Root.ui_2D_Camera.camera;
        m_UICamera.gameObject.SetActive(true);

        MoveByBezier.Instance().Init();
        //gun相关
        beHaveGun = GunSkillData.GetInstance().GetBeHaveGun();
        beHaveGunEnemy = false;
        GameRandom.SetSeed((uint)UnityEngine.Time.time);
    }

    void Awake()
    {
        Initialization();
    }

    /// <summary>
    /// Entry point called from outside with the frame delta, instead of Unity's Update; while
    /// paused, states, rage and kill effects do not advance.
    /// </summary>
    public void myUpdate(float dt)
    {
        if (!isPasueTime)
        {
            Timer(dt);
            RageAddTimer(dt);

            RageKillEffect();
        }
    }

    /// <summary>
    /// Bezier trails advance on the fixed timestep regardless of the pause flag.
    /// </summary>
    void FixedUpdate()
    {
        MoveByBezier.Instance().Update();
    }
}

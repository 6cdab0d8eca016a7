/*
 * Checks a stage's hero requirements before entry, tracks challenge-condition state during a
 * battle and drives the battle screen's three challenge-condition slots. checkCon_Enter looks up
 * each condition index in CData_EctypeCondition and sends it to a per-type checker, stopping at
 * the first failure and recording its message in s_ErrMsg. EnterBattle resets every static battle
 * value through initBattleCond, loads limits and goals from the same condition list, marks
 * goal-range conditions unreached and assigns up to three conditions to UI slots. initView,
 * freshView, CheckCombCond and OnEcCondReched all read that state, so EnterBattle must run first.
 * This class reads the battle counters but never increments them, and isStarCondReached asks the
 * s_bm battle object for star ratings.
 */
using UnityEngine;
using System;

/// <summary>
/// Result of an entry check. The checkers return ECChkHeroOwer when the owned roster falls short
/// and ECChkSel when the selected team falls short, and checkCon_Enter passes on the first non-OK
/// code it meets.
/// </summary>
public enum EctypeCondCheckRes
{//重要 : 数量必须和 Data_UIText TestError1 *** 保持一致
    ECChkOk = 0,
    ECChkOwer = 1,
    ECChkUnLk = 2,
    ECChkHeroOwer = 3,//武将材料不足啊
    ECChkCompLvl = 4,//不够级别
    ECChkUnLk2 = 5,//未解锁
    ECChkSel = 6,//挑战条件武将未出战
}

public class EctypeCondition
{
    /// <summary>
    /// Number of UI condition slots. s_uiConds, s_nCondIDs and s_strCondDes are sized with a
    /// literal 3, and the idx2* helpers and condType2UIIdx use 3 as the invalid index, so all of
    /// these must change together.
    /// </summary>
    private const byte s_cMaxUICond = 3;
    /// <summary>
    /// Cleared at the start of every checkCon_Enter and set to the m_errmsg of the condition that
    /// failed; it stays empty when all checks pass.
    /// </summary>
    public static string s_ErrMsg;
    #region 必须武将ID
    /// <summary>
    /// Fails with ECChkHeroOwer unless heroid is a key of m_heroInfos. When checksel is set and
    /// selected is non-null, it scans the selection for the id and returns ECChkSel if it is
    /// absent.
    /// </summary>
    public static EctypeCondCheckRes checkCon_MustSelHeroID(int heroid,byte[] selected,bool checksel = false)
    {
        if (!UnitySystemConf.SystemData.m_heroInfos.ContainsKey(heroid))
            return EctypeCondCheckRes.ECChkHeroOwer;
        if (checksel && selected!=null)
        {
            for (int i = 0; i < selected.Length; ++i)
                if (selected[i] == heroid)
                {
                    return EctypeCondCheckRes.ECChkOk;
                }
            return EctypeCondCheckRes.ECChkSel;
        }
        // Reached only when no selection check ran (checksel false or selected null). Only in that
        // case is the required hero id recorded in the world-map properties.
        Mgr.Prop.WorldMap.MustSelHeroID = heroid;
        return EctypeCondCheckRes.ECChkOk;
    }
    #endregion

    #region 必须武将类型
    /// <summary>
    /// A count below 1 means no requirement. The owned roster is checked first, then the selection.
    /// For example, with count 2 and three owned heroes of camp ctype but only one of them
    /// selected, the first phase passes and the second returns ECChkSel.
    /// </summary>
    public static EctypeCondCheckRes checkCon_MustSelHeroType(int count,int ctype, byte[] selected, bool checksel = false)
    {
        if (count < 1)
            return EctypeCondCheckRes.ECChkOk; 

        //条件检查 是否拥有相关种类的武将
        int ahasnum = 0;
        foreach (int heroid in UnitySystemConf.SystemData.m_heroInfos.Keys)
        {
            CData_Hero_Element hed = CData_Hero.GetInstance().GetValue_ByID(heroid);
            // Heroes whose table lookup reports an error are skipped, so they count toward no
            // camp.
            if (hed.GetError())
                continue;
            if (hed.m_CampType == ctype)
                ++ahasnum;
        }
        if (ahasnum < count)
            return EctypeCondCheckRes.ECChkHeroOwer;
        //条件检查 部队中相关阵营武将也达到
        ahasnum = 0;
        if (checksel && selected != null)
        {
            for (int i = 0; i < selected.Length; ++i)
            {
                CData_Hero_Element hed = CData_Hero.GetInstance().GetValue_ByID(selected[i]);
                if (hed.GetError())
                    continue;
                if (hed.m_CampType == ctype)
                    ++ahasnum;
            }
            
            if (ahasnum < count)
                return EctypeCondCheckRes.ECChkSel;
        }

        return EctypeCondCheckRes.ECChkOk;
    }
    #endregion

    #region 必须武将宿命
    /// <summary>
    /// Same two-phase test as checkCon_MustSelHeroType, but it matches m_Family against menhua
    /// instead of the camp type.
    /// </summary>
    public static EctypeCondCheckRes checkCon_MustSelHeroMenh(int count, int menhua, byte[] selected, bool checksel = false)
    {
        if (count < 1)
            return EctypeCondCheckRes.ECChkOk;

        //条件检查 是否拥有相关种类的武将
        int ahasnum = 0;
        foreach (int heroid in UnitySystemConf.SystemData.m_heroInfos.Keys)
        {
            CData_Hero_Element hed = CData_Hero.GetInstance().GetValue_ByID(heroid);
            if (hed.GetError())
                continue;
            if (hed.m_Family == menhua)
                ++ahasnum;
        }
        if (ahasnum < count)
            return EctypeCondCheckRes.ECChkHeroOwer;
        //条件检查 部队中相关宿命武将也达到
        ahasnum = 0;
        if (checksel && selected != null)
        {
            for (int i = 0; i < selected.Length; ++i)
            {
                CData_Hero_Element hed = CData_Hero.GetInstance().GetValue_ByID(selected[i]);
                if (hed.GetError())
                    continue;
                if (hed.m_Family == menhua)
                    ++ahasnum;
            }

            if (ahasnum < count)
                return EctypeCondCheckRes.ECChkSel;
        }

        return EctypeCondCheckRes.ECChkOk;
    }
    #endregion

    #region 必须武将数量
    /// <summary>
    /// The owned phase compares the total number of owned heroes with count. The selection phase
    /// counts the filled selection entries.
    /// </summary>
    public static EctypeCondCheckRes checkCon_MustSelCount(int count, byte[] selected, bool checksel = false)
    {
        if (count < 1)
            return EctypeCondCheckRes.ECChkOk;

        //条件检查 是否拥有足够数量的武将
        int ahasnum = UnitySystemConf.SystemData.m_heroInfos.Count;
        if (ahasnum < count)
            return EctypeCondCheckRes.ECChkHeroOwer;
        //条件检查 部队中出战武将数量也达到
        ahasnum = 0;
        if (checksel && selected != null)
        {
            for (int i = 0; i < selected.Length; ++i)
            {
                // The selection is read as packed, with non-zero ids first, so counting stops at
                // the first 0. For example, {5,9,0,7} counts as 2 selected heroes.
                if (selected[i] == 0)
                    break;//大于0的顺序排列
                ++ahasnum;
            }
            
            if (ahasnum < count)
                return EctypeCondCheckRes.ECChkSel;
        }

        return EctypeCondCheckRes.ECChkOk;
    }
    #endregion

    #region 进入检查
    //进入前的通用检查 异族来袭  选择武将界面
    //checksel true-当选择界面有选择合法性检查
    public static EctypeCondCheckRes checkCon_Enter(int[] conds, byte[] selected = null, bool checksel = false)
    {
        // Cleared first, so a stale message from an earlier failed check never survives a passing
        // call.
        s_ErrMsg = string.Empty;
        EctypeCondCheckRes rec = EctypeCondCheckRes.ECChkOk;
        // With no conditions the call passes at once.
        if (conds == null || conds.Length < 1)
        {
            return rec;
        }
        CData_EctypeCondition_Element condel;
        for (int i = 0; i < conds.Length; ++i)
        {
            condel = CData_EctypeCondition.GetInstance().GetValue_ByConditionIndex(conds[i]);
            // Condition indices the table cannot resolve are skipped rather than failing the
            // entry.
            if (condel.GetError())
                continue;
            // Types other than these four leave rec unchanged. rec is still OK at that point
            // because any earlier failure already returned, so non-entry conditions such as battle
            // limits pass here.
            switch (condel.m_ConditionType)
            {
                case (int)EctypeConditionType.MustSelHeroID://所需必须武将
                    rec = checkCon_MustSelHeroID(condel.m_Param1,selected, checksel);
                    break;
                case (int)EctypeConditionType.MustSelHeroType://所需必须武将种类
                    rec = checkCon_MustSelHeroType(condel.m_Param1,condel.m_Param2, selected, checksel);
                    break;
                case (int)EctypeConditionType.MustSelHeroMenh://所需必须武将宿命
                    rec = checkCon_MustSelHeroMenh(condel.m_Param1, condel.m_Param2, selected, checksel);
                    break;
                case (int)EctypeConditionType.MustSelCount://拥有武将数量
                    rec = checkCon_MustSelCount(condel.m_Param1, selected, checksel);
                    break;
                default:
                    break;
            }
            // The first failing condition wins. Its table message becomes s_ErrMsg, and later
            // conditions are not checked.
            if (rec != EctypeCondCheckRes.ECChkOk)
            {
                s_ErrMsg = condel.m_errmsg;
                return rec;
            }
        }
        return EctypeCondCheckRes.ECChkOk;
    }
    #endregion
    #region 战斗前后
    /// <summary>
    /// Battle object queried by isStarCondReached. While it is null, every star condition counts as
    /// reached.
    /// </summary>
    public static BetterMain s_bm = null;
    #region 战斗过程中数据
    /// <summary>
    /// UInt16.MaxValue serves as "no limit" for the limit fields. freshView compares counts against
    /// it with &gt;= or &gt;, so an unconfigured limit does not finish in normal play.
    /// </summary>
    public static ushort s_MaxActSklCount = UInt16.MaxValue;//最大允许释放主技能数量
    public static ushort s_ActSklCastCount = 0;//主技能施放数量

    public static UInt32 s_DeadMonsID = 0;   //某怪死
    public static UInt32 s_SecFromBeginBattle = 0;   //开场开始计时

    public static ushort s_TeamDeadMaxCount = UInt16.MaxValue;//最大允许在场队员死亡数量
    public static ushort s_TeamDeadCount = 0;//死亡数量

    public static ushort s_EnemyMaxCount = UInt16.MaxValue;
    public static ushort s_EnemyCount = 0;

    public static UInt32 s_TeamHitEffectID = 0;//logiceffectid 在场队员不良效果效果
    public static ushort s_TeamHitEffMaxCount = UInt16.MaxValue;
    public static ushort s_TeamHitEffCount = 0;

    //团队血量下限
    public static float s_TeamHPLessLimit = float.MinValue;
    /// <summary>
    /// Second HP floor. Besides its display, it also gates IsAllGoalReached, which fails while
    /// s_TeamHPLessMin is below it. float.MinValue means no floor.
    /// </summary>
    public static float s_TeamHPLessLimit2 = float.MinValue;
    /// <summary>
    /// Lowest team HP as a fraction, starting at 1.0. It is compared with the limits, which
    /// EnterBattle scales from percent by 0.01.
    /// </summary>
    public static float s_TeamHPLessMin = 1.0f;
    public static UInt32 s_uHPLessID = 0;

    /// <summary>
    /// The combo counters form three families: Float, HitD and DDa, chosen by s_WatchSubType 1, 2
    /// and 3. Each family has a current, total and max value; s_CombMaxCount is the
    /// family-independent max used by FDDComb2.
    /// </summary>
    public static UInt16 s_FloatCombCount = 0;//连击数
    public static UInt16 s_HitDCombCount = 0;//连击数
    public static UInt16 s_DDaCombCount = 0;//连击数
    public static UInt16 s_FloatCombTotalCount = 0;//连击数
    public static UInt16 s_HitDCombTotalCount = 0;//连击数
    public static UInt16 s_DDaCombTotalCount = 0;//连击数
    public static UInt16 s_FloatCombMaxCount = 0;//连击数
    public static UInt16 s_HitDCombMaxCount = 0;//连击数
    public static UInt16 s_DDaCombMaxCount = 0;//连击数
    public static UInt16 s_CombMaxCount = 0;//连击数
    /// <summary>
    /// Holds the one combo condition type being watched; 0 means none. Only the first combo
    /// condition in a battle's list is accepted.
    /// </summary>
    public static byte s_WatchType = 0;//watch type
    public static byte s_WatchSubType = 0;//watch subtype

    public static UInt16 s_GoalCount = UInt16.MaxValue;//目标连击数
    public static UInt32 s_KillerHeroID = 0;//杀手的heroid
    public static UInt16 s_KilledCount = 0;//已被击杀数
    public static UInt16 s_GoalKilledCount = UInt16.MaxValue;//目标击杀数量

    /// <summary>
    /// Declared as 0 but reset to Single.MaxValue by initBattleCond, so the PingPong time goal is
    /// unreachable unless a PingPong condition sets it.
    /// </summary>
    public static float s_FloatTimeGoal = 0.0f;//目标时间
    public static float s_FloatTime = 0.0f;//当前时间
    public static bool s_WatchPingPong = false;
    /// <summary>
    /// Set when at least one condition in the goal range was loaded by EnterBattle.
    /// </summary>
    public static bool s_HasGoalCond = false;
    #endregion

    /// <summary>
    /// Restores all battle state to its defaults before a battle. Limits go back to MaxValue,
    /// counters to 0, every goal slot to reached, and every UI slot to the ECMaxCount sentinel.
    /// </summary>
    private static void initBattleCond()
    {
        s_MaxActSklCount = UInt16.MaxValue;
        s_ActSklCastCount = 0;

        s_DeadMonsID = 0;
        s_TeamDeadMaxCount = UInt16.MaxValue;
        s_TeamDeadCount = 0;

        s_EnemyMaxCount = UInt16.MaxValue;
        s_EnemyCount = 0;

        s_TeamHitEffectID = 0;
        s_TeamHitEffCount = 0;
        s_TeamHitEffMaxCount = UInt16.MaxValue;

        s_TeamHPLessMin = 1.0f;
        s_uHPLessID = 0;
        s_TeamHPLessLimit = float.MinValue;
        s_TeamHPLessLimit2 = float.MinValue;
        s_FloatCombCount = 0;
        s_DDaCombCount = 0;
        s_HitDCombCount = 0;
        s_FloatCombTotalCount = 0;
        s_DDaCombTotalCount = 0;
        s_HitDCombTotalCount = 0;
        s_FloatCombMaxCount = 0;
        s_DDaCombMaxCount = 0;
        s_HitDCombMaxCount = 0;
        s_CombMaxCount = 0;
        s_WatchType = 0;
        s_WatchSubType = 0;

        s_GoalCount = UInt16.MaxValue;
        s_KillerHeroID = 0;
        s_GoalKilledCount = UInt16.MaxValue;
        s_KilledCount = 0;

        s_FloatTimeGoal = Single.MaxValue;
        s_FloatTime = 0.0f;
        s_WatchPingPong = false;

        // Every goal slot starts as reached. EnterBattle then clears only those listed for this
        // battle, so IsAllGoalReached and OnEcCondReched ignore goals that were not configured.
        for (byte i = (byte)s_IsCondReached.Length,j=0; j < i; ++j)
        {
            s_IsCondReached[j] = true;
        }
        // ECMaxCount marks a UI slot as unassigned. initView hides such slots, and condType2UIIdx
        // matches on this value.
        for (byte i = 0; i < s_cMaxUICond; ++i)
        {
            s_nCondIDs[i] = 0;
            s_uiConds[i] = EctypeConditionType.ECMaxCount;
        }
        s_SecPassed = 0;
        s_HasGoalCond = false;

        s_EcPassTm = 0;
        s_InteruptEnemyCount = 0;
    }
    public static void EnterBattle(int[] conds)
    {
        bool bfound = false;

        // The reset runs before the empty-list check, so a battle with no conditions still starts
        // from clean state.
        initBattleCond();
        if (conds == null || conds.Length < 1)
        {
            return;
        }
        byte uiidx = 0;
        CData_EctypeCondition_Element condel;
        for (int i = 0; i < conds.Length;++i)
        {
            condel = CData_EctypeCondition.GetInstance().GetValue_ByConditionIndex(conds[i]);
            if (condel.GetError())
                continue;
            // bfound marks the types that get a UI slot. Unrecognised types leave it false and are
            // neither configured nor shown.
            bfound = false;
            switch (condel.m_ConditionType)
            {
                case (int)EctypeConditionType.LimitCondBegin://限制条件开始
                    s_MaxActSklCount = (UInt16)condel.m_Param1;
                    bfound = true;
                    break;
                case (int)EctypeConditionType.MonsMustDeadInMSec:
                    // Param1 becomes the monster id and Param2 becomes the second count that
                    // freshView shows for the GoalCondBegin slot.
                    s_DeadMonsID = (UInt32)(condel.m_Param1);
                    s_SecFromBeginBattle = (UInt32)condel.m_Param2;
                    bfound = true;
                    break;
                case (int)EctypeConditionType.TeamDeadMaxCount:
                    s_TeamDeadMaxCount = (UInt16)condel.m_Param1;
                    bfound = true;
                    break;
                case (int)EctypeConditionType.EnemyMaxCount:
                    s_EnemyMaxCount = (UInt16)condel.m_Param1;
                    bfound = true;
                    break;
                case (int)EctypeConditionType.TeamHitEffectMax:
                    s_TeamHitEffectID = (UInt32)condel.m_Param1;
                    s_TeamHitEffMaxCount = (UInt16)condel.m_Param2;
                    bfound = true;
                    break;
                case (int)EctypeConditionType.TeamHpLessLimit:
                    // Param1 is a percent. For example, 30 becomes 0.30 and is compared with the
                    // HP fraction s_TeamHPLessMin.
                    s_TeamHPLessLimit = condel.m_Param1*0.01f;
                    bfound = true;
                    break;
                case (int)EctypeConditionType.PassLimitTime:
                    bfound = true;
                    break;
                case (int)EctypeConditionType.TeamHpLessLimit2:
                    s_TeamHPLessLimit2 = condel.m_Param1 * 0.01f;
                    bfound = true;
                    break;
                case (int)EctypeConditionType.FDDComb:
                case (int)EctypeConditionType.FDDComb1:
                case (int)EctypeConditionType.FDDComb2:
                    // A non-zero s_WatchType means an earlier combo condition was already
                    // accepted.
                    if(s_WatchType!=0)
                    {///重复
                        ILog.Warn("Comb Error");
                        // A duplicate combo condition is skipped, and its slot is forced to true
                        // so it cannot block IsAllGoalReached.
                        s_IsCondReached[condel.m_ConditionType - (byte)EctypeConditionType.GoalCondBegin] = true;
                        continue;
                    }
                    // The combo type, its family (Param1, 1 to 3) and its target count (Param2)
                    // are recorded for CheckCombCond and freshView.
                    s_WatchType = (byte)condel.m_ConditionType;
                    s_WatchSubType = (byte)condel.m_Param1;
                    s_GoalCount = (UInt16)condel.m_Param2;
                
                    bfound = true;
                    break;
                case (int)EctypeConditionType.HeroIDKillCount:
                    s_KillerHeroID = (UInt32)(condel.m_Param1);
                    // Param1 equal to 1 is replaced by the main hero's id; any other value is used
                    // as the hero id directly.
                    if (s_KillerHeroID == 1)
                        s_KillerHeroID = (UInt32)Data_HeroProperty.MainHeroID;
                    s_GoalKilledCount = (UInt16)condel.m_Param2;
                    bfound = true;
                    break;
                case (int)EctypeConditionType.PingPong:
                    // Param1 is scaled by 0.001. For example, 5000 gives a goal of 5.0 in the
                    // units of s_FloatTime.
                    s_FloatTimeGoal = condel.m_Param1*0.001f;
                    bfound = true;
                    s_WatchPingPong = true;
                    break;
                case (int)EctypeConditionType.JustATip:
                    bfound = true;
                    break;
                default:
                    break;
            }

            // Every condition whose type falls in the goal range is marked unreached, whether or
            // not it was recognised above.
            if (condel.m_ConditionType >= (int)EctypeConditionType.GoalCondBegin && condel.m_ConditionType < (int)EctypeConditionType.GoalCondEnd)
            {
                s_IsCondReached[condel.m_ConditionType - (byte)EctypeConditionType.GoalCondBegin] = false;
                s_HasGoalCond = true;
            }

            // Slots fill in list order. The first three shown conditions take slots 0, 1 and 2,
            // and any further ones are still tracked but not displayed.
            if (bfound)
            {
                //准备进入ui
                if (uiidx < s_cMaxUICond)
                {
                    s_nCondIDs[uiidx] = conds[i];
                    s_strCondDes[uiidx] = condel.m_UIShow;
                    s_uiConds[uiidx++] = (EctypeConditionType)condel.m_ConditionType;
                }
            }
        }

        
    }
    #endregion

    #region 进入前判定
    /// <summary>
    /// One flag per goal type, indexed by type minus GoalCondBegin. true means reached or not
    /// required by this battle.
    /// </summary>
    private static bool[] s_IsCondReached = new bool[(int)(EctypeConditionType.GoalCondEnd-(byte)(EctypeConditionType.GoalCondBegin))];
    /// <summary>
    /// true for any type outside the goal range. Such types are not tracked in s_IsCondReached, and
    /// freshView treats them as failures when they finish.
    /// </summary>
    private static bool isCondIgnore(byte econd)
    {
        if (econd >= (byte)EctypeConditionType.GoalCondBegin && econd < (byte)EctypeConditionType.GoalCondEnd)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Non-goal types always report false. Goal types report their flag, which is true when the
    /// battle does not list that goal.
    /// </summary>
    public static bool IsGoalReached(byte etype)
    {
        if (isCondIgnore(etype))
            return false;
        return s_IsCondReached[etype-(byte)(EctypeConditionType.GoalCondBegin)];
    }

    /// <summary>
    /// All listed goals must be flagged reached and the lowest team HP must not be below
    /// s_TeamHPLessLimit2. For example, with a floor of 0.5 and a minimum of 0.42 this returns
    /// false even if every flag is set.
    /// </summary>
    public static bool IsAllGoalReached()
    {
        for (byte i = (byte)s_IsCondReached.Length,k=0; k < i; ++k)
        {
            if (!s_IsCondReached[k])
                return false;
        }
        if (s_TeamHPLessMin < s_TeamHPLessLimit2)
            return false;
        return true;
    }

    /// <summary>
    /// Refreshes the watched combo's UI slot, then returns the watched type once its counter
    /// reaches s_GoalCount, or ECMaxCount otherwise. FDDComb compares the family's max, FDDComb1
    /// the family's total and FDDComb2 the overall max. A subtype outside 1 to 3 never succeeds for
    /// the first two.
    /// </summary>
    public static EctypeConditionType CheckCombCond()
    {
        if (s_WatchType == 0)
            return EctypeConditionType.ECMaxCount;
        freshView((EctypeConditionType)s_WatchType);
        switch (s_WatchType)
        {
            case (int)EctypeConditionType.FDDComb:
                if(s_WatchSubType == 1)
                {
                    if (s_FloatCombMaxCount >= s_GoalCount)
                        return EctypeConditionType.FDDComb;
                }
                else if (s_WatchSubType == 2)
                {
                    if (s_HitDCombMaxCount >= s_GoalCount)
                        return EctypeConditionType.FDDComb;
                }
                else if (s_WatchSubType == 3)
                {
                    if (s_DDaCombMaxCount >= s_GoalCount)
                        return EctypeConditionType.FDDComb;
                }
                break;
            case (int)EctypeConditionType.FDDComb1:
                if (s_WatchSubType == 1)
                {
                    if (s_FloatCombTotalCount >= s_GoalCount)
                        return EctypeConditionType.FDDComb1;
                }
                else if (s_WatchSubType == 2)
                {
                    if (s_HitDCombTotalCount >= s_GoalCount)
                        return EctypeConditionType.FDDComb1;
                }
                else if (s_WatchSubType == 3)
                {
                    if (s_DDaCombTotalCount >= s_GoalCount)
                        return EctypeConditionType.FDDComb1;
                }
                break;
            case (int)EctypeConditionType.FDDComb2:
                if (s_CombMaxCount >= s_GoalCount)
                    return EctypeConditionType.FDDComb2;
                break; 
        }
        return EctypeConditionType.ECMaxCount;
    }

    /// <summary>
    /// Marks econd reached and returns true only on the call that completes the last unreached
    /// listed goal. A null or empty list, an out-of-range type or a repeat call returns false.
    /// </summary>
    public static bool OnEcCondReched(int[] conds, EctypeConditionType econd)
    {
        if (conds == null || conds.Length < 1)
        {
            return false;
        }

        byte etype= (byte)econd;
        // Types from JustATip upward and below GoalCondBegin are rejected; the index that follows
        // assumes etype is at least GoalCondBegin.
        if (etype < (byte)EctypeConditionType.GoalCondBegin || etype >= (byte)EctypeConditionType.JustATip)
        {
            return false;
        }
        // A goal already flagged is reported only once, so a second call for the same type returns
        // false and skips the scan.
        if(s_IsCondReached[etype - (byte)EctypeConditionType.GoalCondBegin])
            return false;
        s_IsCondReached[etype - (byte)EctypeConditionType.GoalCondBegin] = true;
        //找conds中还有哪些条件未达成
        CData_EctypeCondition_Element condel;
        for (int i = 0; i < conds.Length; ++i)
        {
            condel = CData_EctypeCondition.GetInstance().GetValue_ByConditionIndex(conds[i]);
            if (condel.GetError())
                continue;
            // Only types from MustSelHeroID up to JustATip are considered, and isCondIgnore then
            // drops the ones outside the goal range. Any listed goal still unreached means the
            // goals are not all done.
            if (condel.m_ConditionType < (byte)EctypeConditionType.MustSelHeroID || condel.m_ConditionType >= (byte)EctypeConditionType.JustATip)
                continue;
            if (isCondIgnore((byte)condel.m_ConditionType))
                continue;
            if (!s_IsCondReached[condel.m_ConditionType - (byte)EctypeConditionType.GoalCondBegin])
                return false;
        }
        //所有条件达成
        return true;
    }
    #endregion

    #region 界面显示
    /// <summary>
    /// Battle UI set by initView. While it is null, the idx2* helpers return null and freshView
    /// returns early.
    /// </summary>
    private static UI_BattleUIMainUI s_uibm = null;
    /// <summary>
    /// The three arrays run in parallel by slot index: the displayed condition type, its table
    /// index and its description prefix.
    /// </summary>
    private static EctypeConditionType[] s_uiConds = new EctypeConditionType[3];
    private static int[] s_nCondIDs = new int[3];
    private static string[] s_strCondDes = new string[3];

    /// <summary>
    /// Compared with s_SecFromBeginBattle to show the seconds remaining in the GoalCondBegin slot.
    /// </summary>
    public static uint s_SecPassed = 0;     //通过的秒数
    /// <summary>
    /// Remaining seconds shown as mm:ss for PassLimitTime. That slot finishes once the value is 0
    /// or below.
    /// </summary>
    public static int s_EcPassTm = 0;       //计时结束
    public static short s_InteruptEnemyCount = 0;

    /// <summary>
    /// Stores the UI, shows each slot's container only if a condition was assigned to it, then
    /// draws every slot. For an unassigned slot, freshView(ECMaxCount) matches that slot itself and
    /// writes empty text into its label inside the hidden container.
    /// </summary>
    public static void initView(UI_BattleUIMainUI uibm)
    {
        s_uibm = uibm;
        if (s_uibm == null)
        {
            return;
        }

        bool bhas = false;
        for (byte i = 0; i < s_cMaxUICond; ++i)
        {
            bhas = s_uiConds[i] == EctypeConditionType.ECMaxCount ? false : true;
            if (i == 0)
            {
                s_uibm.m_ChallengeCon1.SetActive(bhas);
            }
            else if (i == 1)
            {
                s_uibm.m_ChallengeCon2.SetActive(bhas);
            }
            else if (i == 2)
            {
                s_uibm.m_ChallengeCon3.SetActive(bhas);
            }
            freshView(s_uiConds[i]);
        }
    }
    /// <summary>
    /// Returns the first slot showing type, or 3 when the type is not displayed. freshView treats 3
    /// as "nothing to draw".
    /// </summary>
    private static byte condType2UIIdx(EctypeConditionType type)
    {
        byte invalid = 3;
        for (byte i = 0; i < s_cMaxUICond; ++i)
        {
            if (s_uiConds[i] == type)
                return i;
        }
        return invalid;
    }
    /// <summary>
    /// This helper and the idx2* helpers below map a slot index to that slot's widget. They return
    /// null without a UI or for an index of 3 or more.
    /// </summary>
    private static UILabel idx2CondTextUI(byte idx)
    {
        if (s_uibm == null)
            return null;
        if (idx >= 3)
            return null;
        if (idx == 0)
            return s_uibm.m_Label_Con1;
        else if (idx == 1)
            return s_uibm.m_Label_Con2;
        else if (idx == 2)
            return s_uibm.m_Label_Con3;
        return null;
    }
    private static GameObject idx2CondWinRootUI(byte idx)
    {
        if (s_uibm == null)
            return null;
        if (idx >= 3)
            return null;
        if (idx == 0)
            return s_uibm.m_ConFinish1;
        else if (idx == 1)
            return s_uibm.m_ConFinish2;
        else if (idx == 2)
            return s_uibm.m_ConFinish3;
        return null;
    }
    private static GameObject idx2CondFailRootUI(byte idx)
    {
        if (s_uibm == null)
            return null;
        if (idx >= 3)
            return null;
        if (idx == 0)
            return s_uibm.m_ConFail1;
        else if (idx == 1)
            return s_uibm.m_ConFail2;
        else if (idx == 2)
            return s_uibm.m_ConFail3;
        return null;
    }
    private static GameObject idx2CondWinMarkUI(byte idx)
    {
        if (s_uibm == null)
            return null;
        if (idx >= 3)
            return null;
        if (idx == 0)
            return s_uibm.m_Sprite_ConMark1.gameObject;
        else if (idx == 1)
            return s_uibm.m_Sprite_ConMark2.gameObject;
        else if (idx == 2)
            return s_uibm.m_Sprite_ConMark3.gameObject;
        return null;
    }
    private static GameObject idx2CondFailMarkUI(byte idx)
    {
        if (s_uibm == null)
            return null;
        if (idx >= 3)
            return null;
        if (idx == 0)
            return s_uibm.m_Sprite_ConFailMark1.gameObject;
        else if (idx == 1)
            return s_uibm.m_Sprite_ConFailMark2.gameObject;
        else if (idx == 2)
            return s_uibm.m_Sprite_ConFailMark3.gameObject;
        return null;
    }
    private static UILabel idx2CondWinTextUI(byte idx)
    {
        if (s_uibm == null)
            return null;
        if (idx >= 3)
            return null;
        if (idx == 0)
            return s_uibm.m_Label_ConFinish1;
        else if (idx == 1)
            return s_uibm.m_Label_ConFinish2;
        else if (idx == 2)
            return s_uibm.m_Label_ConFinish3;
        return null;
    }
    private static UILabel idx2CondFailTextUI(byte idx)
    {
        if (s_uibm == null)
            return null;
        if (idx >= 3)
            return null;
        if (idx == 0)
            return s_uibm.m_Label_ConFail1;
        else if (idx == 1)
            return s_uibm.m_Label_ConFail2;
        else if (idx == 2)
            return s_uibm.m_Label_ConFail3;
        return null;
    }
    //刷新界面
    public static void freshView(EctypeConditionType type)
    {
        byte idx = condType2UIIdx(type);
        if (idx == 3)
            return;
        UILabel uilabel = idx2CondTextUI(idx);
        if (uilabel == null)
            return;
        GameObject uicondwin = idx2CondWinRootUI(idx);
        GameObject uicondfail = idx2CondFailRootUI(idx);

        string disp = string.Empty;
        bool bfin = false;
        #region 1 计算显示文本
        if (type == EctypeConditionType.LimitCondBegin)
        {
            // The string prefix makes every + a string concatenation, so the '/' char is appended
            // as text. For example, the result is the description followed by "2/3".
            disp = s_strCondDes[idx] + s_ActSklCastCount + '/' + s_MaxActSklCount;
            bfin = s_ActSklCastCount >= s_MaxActSklCount;
        }
        else if (type == EctypeConditionType.TeamDeadMaxCount)
        {
            disp = s_strCondDes[idx] + s_TeamDeadCount + '/' + s_TeamDeadMaxCount;
            // Dying up to the maximum is allowed. The slot finishes only when the count exceeds
            // it.
            bfin = s_TeamDeadCount > s_TeamDeadMaxCount;
        }
        else if (type == EctypeConditionType.EnemyMaxCount)
        {
            // The denominator is shown as max+1 because the slot finishes once the count exceeds
            // the max. For example, with a max of 5 it shows "x/6" and finishes at 6.
            disp = s_strCondDes[idx] + s_EnemyCount + '/' + (s_EnemyMaxCount+1);
            bfin = s_EnemyCount > s_EnemyMaxCount;
        }
        else if (type == EctypeConditionType.TeamHitEffectMax)
        {
            disp = s_strCondDes[idx] + s_TeamHitEffCount + '/' + s_TeamHitEffMaxCount;
            bfin = s_TeamHitEffCount >= s_TeamHitEffMaxCount;
        }
        else if (type == EctypeConditionType.TeamHpLessLimit)
        {
            // The fraction is shown as a percent with one decimal. For example, 0.735 is shown as
            // "73.5%".
            disp = s_strCondDes[idx] + (100.0f*s_TeamHPLessMin).ToString("#0.0") + '%';
            bfin = s_TeamHPLessMin<s_TeamHPLessLimit;
        }
        else if (type == EctypeConditionType.PassLimitTime)
        {
            string Ti = "00:00";
            if (s_EcPassTm > 0)
            {
                // For example, 125 seconds is shown as "02:05". Values of 0 or below keep "00:00",
                // and the slot finishes.
                int minutes = s_EcPassTm / 60;
                int seconds = s_EcPassTm % 60;
                Ti = String.Format("{0:D2}:{1:D2}", minutes, seconds);
            }
            disp = s_strCondDes[idx] + Ti;
            bfin = s_EcPassTm <= 0;
        }
        else if (type == EctypeConditionType.TeamHpLessLimit2)
        {
            disp = s_strCondDes[idx] + (100.0f * s_TeamHPLessMin).ToString("#0.0") + '%';
            bfin = s_TeamHPLessMin<s_TeamHPLessLimit2;
        }
        else if (type == EctypeConditionType.GoalCondBegin)
        {
            // The slot finishes once the seconds passed exceed the target. The unsigned difference
            // would wrap in that case, so it is replaced by 0. For example, with a target of 30
            // and 12 seconds passed, it shows 18.
            bfin = s_SecPassed > s_SecFromBeginBattle;
            uint res = s_SecFromBeginBattle - s_SecPassed;
            if (bfin)
                res = 0;
            disp = s_strCondDes[idx] + res;
        }
        else if (type == EctypeConditionType.FDDComb)
        {
            if (s_WatchSubType == 1)
            {
                disp = s_strCondDes[idx] + s_FloatCombMaxCount + '/' + s_GoalCount;
                bfin = s_FloatCombMaxCount >= s_GoalCount;
            }
            else if (s_WatchSubType == 2)
            {
                disp = s_strCondDes[idx] + s_HitDCombMaxCount + '/' + s_GoalCount;
                bfin = s_HitDCombMaxCount >= s_GoalCount;
            }
            else if (s_WatchSubType == 3)
            {
                disp = s_strCondDes[idx] + s_DDaCombMaxCount + '/' + s_GoalCount;
                bfin = s_DDaCombMaxCount >= s_GoalCount;
            }
             
        }
        else if (type == EctypeConditionType.FDDComb1)
        {
            if (s_WatchSubType == 1)
            {
                disp = s_strCondDes[idx] + s_FloatCombTotalCount + '/' + s_GoalCount;
                bfin = s_FloatCombTotalCount >= s_GoalCount;
            }
            else if (s_WatchSubType == 2)
            {
                disp = s_strCondDes[idx] + s_HitDCombTotalCount + '/' + s_GoalCount;
                bfin = s_HitDCombTotalCount >= s_GoalCount;
            }
            else if (s_WatchSubType == 3)
            {
                disp = s_strCondDes[idx] + s_DDaCombTotalCount + '/' + s_GoalCount;
                bfin = s_DDaCombTotalCount >= s_GoalCount;
            }
        }
        else if (type == EctypeConditionType.FDDComb2)
        {
            disp = s_strCondDes[idx] + s_CombMaxCount + '/' + s_GoalCount;
            bfin = s_CombMaxCount >= s_GoalCount;
        }
        else if (type == EctypeConditionType.HeroIDKillCount)
        {
            disp = s_strCondDes[idx] + s_KilledCount + '/' + s_GoalKilledCount;
            bfin = s_KilledCount >= s_GoalKilledCount;
        }
        else if (type == EctypeConditionType.PingPong)
        {
            disp = s_strCondDes[idx] + s_FloatTime + '/' + s_FloatTimeGoal;
            // Both floats use default formatting.
            bfin = s_FloatTime >= s_FloatTimeGoal;
        }
        else if (type == EctypeConditionType.JustATip)
        {
            disp = s_strCondDes[idx];
            // A tip never finishes, so it always stays as the plain label.
            bfin = false;
        }
        #endregion

        #region 2 GameObject 确定 显示 文本  类型
        if (bfin)
        {
            uilabel.gameObject.SetActive(false);
            // Finishing counts as success only for goal-range types. Limit types that finish are
            // failures.
            bool bsucc = !isCondIgnore((byte)type);
            if (uicondwin != null)
            {
                uicondwin.SetActive(bsucc);
            }
            if (uicondfail != null)
            {
                uicondfail.SetActive(!bsucc); 
            }
            // A finished second HP floor hides both the win mark and the fail mark.
            if (type == EctypeConditionType.TeamHpLessLimit2)
            {
                GameObject uimark = idx2CondWinMarkUI(idx);
                if (uimark != null)
                {
                    uimark.SetActive(false);
                }
                uimark = idx2CondFailMarkUI(idx);
                if (uimark != null)
                {
                    uimark.SetActive(false);
                }
            }
            if (bsucc)
            {
                UILabel text = idx2CondWinTextUI(idx);
                if (text != null)
                {
                    text.text = disp;
                }
            }
            else
            {
                UILabel text = idx2CondFailTextUI(idx);
                if (text != null)
                {
                    text.text = disp;
                }
            }
        }
        else
        {
            uilabel.gameObject.SetActive(true);
            uilabel.text = disp;
            if (uicondwin != null)
            {
                uicondwin.SetActive(false);
            }
            if (uicondfail != null)
            {
                uicondfail.SetActive(false);
            }
        }
        #endregion
    }
    #endregion

    #region  //战斗胜利条件判定单星双星
    //===================================================
    // 功能：查询战斗场景 星级条件是否达成
    // 参数：ectypeconds 战斗地图添加的条件   condt 当前查询的条件
    //===================================================
    public static bool isStarCondReached(int[] ectypeconds, EctypeConditionType condt)
    {
        if (s_bm == null || ectypeconds == null)
            return true;

        if ((int)condt < (int)EctypeConditionType.StarConditionBegin || (int)condt >= (int)EctypeConditionType.StarConditionEnd)
            return true;

        if (ectypeconds.Length < 1)
            return true;    //没有条件也应达成
        //查找符合条件的type数据
        int ci = 0;
        CData_EctypeCondition_Element condel = null;
        // The first list entry whose table type equals condt supplies the parameters.
        for (; ci < ectypeconds.Length; ++ci)
        {
            CData_EctypeCondition_Element data = CData_EctypeCondition.GetInstance().GetValue_ByConditionIndex(ectypeconds[ci]);
            if(data.m_ConditionType == (int)condt)
            {
                condel = data;
                break;
            }
        }
        if (condel == null)
            return true;

        switch (condt)
        {
            ///判断击败所有敌人是否达成
            case EctypeConditionType.StarConditionBegin:
                {
                    // The first star is earned by clearing every enemy.
                    return s_bm.isEnenyAllClear();
                }
            ///判断未死亡数
            case EctypeConditionType.MyDeadLess:
                {
                    // The star requires fewer player deaths than Param1. For example, with Param1
                    // 2, one death earns it and two do not.
                    return s_bm.countDeadChars(UnitySystemConf.BaseUnitAIBase.TeamType.PlayerTeam) < condel.m_Param1;
                }
            ///判断战斗时间
            case EctypeConditionType.PassInMSec:
                {
                    // Battle time is scaled by 1000 before the comparison. For example, 45 gives
                    // 45000, which is below a Param1 of 60000, so the star is earned.
                    return s_bm.m_uiBattleTime * 1000 < condel.m_Param1;
                }
            default:
                // Star types without a case here count as reached.
                return true;
        }
    }

    #endregion
}

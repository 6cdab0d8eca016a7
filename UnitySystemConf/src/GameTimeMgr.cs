/*
 * Runs per-frame countdown and deadline timers, plus interval-repeat timers, from one singleton
 * component that survives scene loads. Callers register through the SetTimeBase overloads, keyed
 * by observer and arg. Countdown and deadline timers share one list: Update walks it each frame,
 * passes the remaining time to timeCallBack, and calls timeOverCallBack once when time is up
 * before dropping the timer. Each repeat registration is driven by its own coroutine for as long
 * as it stays in a separate list.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


public class GameTimeMgr : MonoBehaviour {
    /// <summary>
    /// 用于判断时间循环模式
    /// </summary>
    public enum TimeCircle
    {
        /// <summary>
        /// 局部定时器
        /// </summary>
        TC_Normal = 0,
        /// <summary>
        /// 持续定时器
        /// </summary>
        TC_Repeat = 1,
    }
    /// <summary>
    /// Set in Awake, so Instance is null for callers that run before this component has awoken.
    /// </summary>
    static GameTimeMgr inst = null;
    public static GameTimeMgr Instance { get { return inst; } }
    /// <summary>
    /// Epoch base for server time; its kind is unspecified, so ToLocalTime treats the added seconds
    /// as UTC.
    /// </summary>
    DateTime dt_smc = new DateTime(1970, 1, 1);
    //所有计时的列表
    List<TimeBase> m_AllTimeList = new List<TimeBase>();
    //需要移除的计时列表
    List<TimeBase> m_needRemoveTimers = new List<TimeBase>();
    //每次update中需要更新的时间
    List<TimeBase> m_curRunTimers = new List<TimeBase>();
    //代表一直在运行的计时
    List<TimeBase> m_RepeatTimers = new List<TimeBase>();
    void Awake()
    {
        inst = this;
    }
	void Start () {
        DontDestroyOnLoad(gameObject);
	}
	
	void Update () {
        if (m_AllTimeList.Count == 0)
            return;
        DateTime timeNow = dt_smc;
        uint time = CTools.Instance().GetSeverTime();
        timeNow = timeNow.AddSeconds(time).ToLocalTime();

        // Works on a copy of the list so that callbacks can call SetTimeBase or ClearTime without
        // changing the collection being enumerated.
        m_curRunTimers.Clear();
        //预备
        foreach (var pair in m_AllTimeList)
        {
            m_curRunTimers.Add(pair);
        }      
        m_needRemoveTimers.Clear();
        //心跳
        foreach (var pair in m_curRunTimers)
        {
            // A needTime above zero selects countdown mode, driven by frame time; otherwise the
            // timer counts down to finishtime on the server clock.
            if (pair.needTime > 0)
            {
                pair.needTime -= Time.deltaTime;
                object[] os = { pair.needTime, pair.arg };
                pair.timeCallBack(os);
                // A countdown ends only once it drops below zero; timeCallBack has already
                // received that negative remainder this frame.
                if (pair.needTime < 0)
                {
                    m_needRemoveTimers.Add(pair);
                    pair.timeOverCallBack(pair.arg);
                }
            }
            else
            {
                TimeSpan diff = pair.finishtime.Subtract(timeNow);
                int hour = (int)diff.TotalHours;
                int minutes = diff.Minutes;
                int second = diff.Seconds;
                int day = diff.Days;
                // Ends when less than one whole second remains, because each part truncates toward
                // zero: a 0.6 s diff has all parts 0 and fires, while 1.2 s has Seconds 1 and only
                // calls timeCallBack.
                if (day <= 0 && hour <= 0 && minutes <= 0 && second <= 0)
                {
                    m_needRemoveTimers.Add(pair);
                    pair.timeOverCallBack(pair.arg);
                }
                else
                {
                    object[] os = { diff, pair.arg };
                    pair.timeCallBack(os);
                }             
            }
        }
        //如果时间到了就移除
        foreach (var pair in m_needRemoveTimers)
        {
            if (m_AllTimeList.Contains(pair))
                m_AllTimeList.Remove(pair);
        }
	}

    /// <summary>
    /// 设置计时多少秒的基本形势
    /// </summary>
    /// <param name="obj">谁的计时</param>
    /// <param name="tcallback">没帧发送的时间</param>
    /// <param name="tocallback">倒计时为零的时候发送</param>
    /// <param name="arg">任意参数</param>
    /// <param name="time">计时时间</param>
    public void SetTimeBase(GameObject obj,
        TimecallBack tcallback,
        TimeOverCallBack tocallback,
        object arg,
        float time, TimeCircle tc = TimeCircle.TC_Normal)
    {
        // A registration missing either callback is silently ignored. The arg comparison uses ==
        // on object, which is reference equality, so separately boxed equal values never match.
        if(tcallback == null || tocallback == null)
            return;
        foreach (var pair in m_AllTimeList)
        {
            // A matching timer gets its countdown reset; no new countdown timer is added.
            if (pair.observer == obj && pair.arg == arg)
            {
                pair.needTime = time;
                m_needRemoveTimers.Remove(pair);
                // In repeat mode the loop continues after a match, and a new repeat timer is still
                // created below.
                if (tc != TimeCircle.TC_Repeat)
                    return;
            }
        }
        TimeBase tb = new TimeBase();
        tb.observer = obj;
        tb.timeCallBack = tcallback;
        tb.timeOverCallBack = tocallback;
        tb.arg = arg;
        tb.needTime = time;
        tb.timecircle = tc;
        // Repeat timers stay out of m_AllTimeList, so Update never calls their timeCallBack, and
        // neither ClearTime nor ClearAll stops them; only ClearRepeatTime does.
        if (tc == TimeCircle.TC_Repeat)
        {
            // Every repeat registration runs its own routine at its own interval.
            m_RepeatTimers.Add(tb);
            StartCoroutine(RepeatRoutine(tb));
        }
        else
            m_AllTimeList.Add(tb);
    }

    /// <summary>
    /// 设置时间到时间为止
    /// </summary>
    /// <param name="obj">谁的计时</param>
    /// <param name="tcallback">没帧发送的时间</param>
    /// <param name="tocallback">倒计时为零的时候发送</param>
    /// <param name="arg">任意参数</param>
    /// <param name="time">计时时间</param>
    public void SetTimeBase(GameObject obj,
        TimecallBack tcallback,
        TimeOverCallBack tocallback,
        object arg,
        DateTime time)
    {
        if (tcallback == null || tocallback == null)
            return;
        foreach (var pair in m_AllTimeList)
        {
            // On a match only finishtime is replaced; needTime is left as it was.
            if (pair.observer == obj && pair.arg == arg)
            {
                pair.finishtime = time;
                m_needRemoveTimers.Remove(pair);
                return;
            }
        }
        TimeBase tb = new TimeBase();
        tb.observer = obj;
        tb.timeCallBack = tcallback;
        tb.timeOverCallBack = tocallback;
        tb.arg = arg;
        tb.finishtime = time;
        tb.needTime = 0;
        m_AllTimeList.Add(tb);
    }

    /// <summary>
    /// 移除计时器
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="arg"></param>
    public void ClearTime(GameObject obj, object arg)
    {
        // Matches are gathered first because removing from m_AllTimeList inside its own foreach
        // would throw.
        List<TimeBase> ls = new List<TimeBase>();
        foreach (var pair in m_AllTimeList)
        {
            if (pair.observer == obj && pair.arg == arg)
            {
                ls.Add(pair);
            }
        }
        foreach (var pair in ls)
        {
            m_AllTimeList.Remove(pair);
        }
    }

    /// <summary>
    /// 移除所有计时器
    /// </summary>
    public void ClearAll()
    {
        m_AllTimeList.Clear();
    }

    /// <summary>
    /// 转化时间
    /// </summary>
    /// <param name="time"></param>
    /// <returns></returns>
    public DateTime FormatTime(uint time)
    {
        // Uses the same conversion as Update: 3600 server seconds gives 01:00 UTC on 1970-01-01,
        // expressed in local time.
        return dt_smc.AddSeconds(time).ToLocalTime();
    }

    /// <summary>
    /// 持续时间
    /// </summary>
    private System.Collections.IEnumerator RepeatRoutine(TimeBase tb)
    {
        // The first call comes on the frame after registration, and later calls come every
        // needTime seconds; clearing m_RepeatTimers ends each routine after its current wait.
        yield return null;
        while (m_RepeatTimers.Contains(tb))
        {
            tb.timeOverCallBack(tb.arg);
            yield return new WaitForSeconds(tb.needTime);
        }
    }

    /// <summary>
    /// 清除持续时间
    /// </summary>
    public void ClearRepeatTime()
    {
        m_RepeatTimers.Clear();
    }
}

public class TimeBase
{
    /// <summary>
    /// observer 时间的发送者
    /// timeCallBack 每一帧发送的消息
    /// timeOverCallBack 时间到了之后发送的消息
    /// arg 多个计时器区分时的第二个标志
    /// needTime 任意模式下需要的时间
    /// TimeType 时间模式
    /// finishtime 准确时间模式需要到什么时间结束
    /// timecircle 时间循环类型
    /// </summary>
    public GameObject observer;
    /// <summary>
    /// Receives {remaining, arg}, where remaining is a float in countdown mode and a TimeSpan in
    /// deadline mode.
    /// </summary>
    public TimecallBack timeCallBack;
    /// <summary>
    /// Called once when a countdown or deadline ends, and once per interval for a repeat timer.
    /// </summary>
    public TimeOverCallBack timeOverCallBack;
    public object arg;
    //判断时间运行的时候的消息发生类型
    //此处有两种
    //当needtime > 0的时候代表多少时间后消息发送，并回调timeoverciallback
    //当needtime <= 0的时候代表达到某个时间的时候发布消息，并回调timeOverciallback
    public float needTime;         
    public int TimeType;          
    public DateTime finishtime;

    //本计时器是否会重复执行
    public GameTimeMgr.TimeCircle timecircle = GameTimeMgr.TimeCircle.TC_Normal;

}

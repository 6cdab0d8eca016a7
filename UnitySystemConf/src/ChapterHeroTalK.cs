/*
 * Plays a story dialogue for a stage at a given trigger point, once per talk ID for each user.
 * ShowChapterTalk reads the talk ID and delay from the stage's story config. It then checks and
 * extends a '/'-separated list of shown IDs in PlayerPrefs and arms a timer. Update counts that
 * timer down and starts ShowTalk. OnTalkFinish then carries out what the trigger point held back,
 * either moving the map leader or sending the battle start, and clears the state.
 */
using UnityEngine;
using System.Collections.Generic;

public class CSChapterTalk
{
    public uint mCustomID;                      //客户端类型ID
    public uint mIsFirst;                       //首次
    public uint mEctypeID;                        //地图编号ID
    public uint mEctypeAbility;			    //主角评分
    public uint mTalkTrigger;		            //关卡剧情对话客户端类型ID
};   

public class ChapterHeroTalK
{
    public static ChapterHeroTalK m_ChapterHeroTalK = null;
    public int mGropID;
    public uint m_StrIsFirst;
    public TalkTriggerPoint mTriggerPoint;
    private int mTalkID;
    private int[] mGetHeroList;
    private byte[] mbyets;
    private int mPassID;
    private float m_fFinalTriggDelayTm = -1f;

    public List<CSChapterTalk> mCSChapterTalklist = new List<CSChapterTalk>();
    /// <summary>
    /// Lazily created shared instance, so all callers share the stored trigger, talk and battle
    /// state.
    /// </summary>
    public static ChapterHeroTalK Instance()
    {
        if( m_ChapterHeroTalK == null )
        {
            m_ChapterHeroTalK = new ChapterHeroTalK();
        }
        return m_ChapterHeroTalK;
    }

    public bool ShowChapterTalk(int PassID, TalkTriggerPoint TriggerPoint, int GropID, int[] GetHeroList = null, byte[] byets = null)
    {
        mPassID = PassID;
        mGetHeroList = GetHeroList;
        mbyets = byets;

        CData_EctypeStoryCfg_Element element = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(PassID);
        if (element.GetError())
        {
            return false;
        }

        // The trigger point's enum value indexes the per-stage talk and delay arrays; an ID below
        // 1 means that point has no talk.
        int talkID = element.m_TalkTrigger1[((int)TriggerPoint)];
        if (talkID < 1)
        {
            return false;
        }


        float delay = element.m_TalkDelayTime1[((int)TriggerPoint)];
        mGropID = GropID;
        mTalkID = talkID;

   
        string str = JsonHashIDs.chapterTalk + UnitySystemConf.SystemData.uID;
        string f = PlayerPrefs.GetString(str);
        string[] strks;
        bool has = false;

        if (!string.IsNullOrEmpty(f))
        {
            // Splitting on '/' compares whole IDs, so talk 3 is not seen as shown when only 30 is
            // stored; e.g. "12/30/" plus talk 7 is saved as "12/30/7/".
            strks = f.Split(new string[] { "/" }, System.StringSplitOptions.RemoveEmptyEntries);
            foreach (var item in strks)
            {
                if (item == talkID.ToString())
                {
                    has = true;
                    break;
                }
            }
        }
        if (!has)
        {
            PlayerPrefs.SetString(str, f + talkID + "/");
        }
        if (!has)
        {
            mTriggerPoint = TriggerPoint;
            if (delay <= 0f)
            {
                // A zero delay is raised to 0.1 because Update only counts down and fires while
                // the timer is above zero.
                m_fFinalTriggDelayTm = 0.1f;
            }
            else
            {
                m_fFinalTriggDelayTm = delay;
            }
            return true;
        }
        else
        {
            mTriggerPoint = TalkTriggerPoint.None;
            return false;
        }
    }

    public void OnTalkFinish(int id)
    {
        if (mTriggerPoint == TalkTriggerPoint.OverChapter)
        {
            MapFrame mf = (MapFrame)Mgr.UI.GetFrame(FrameID.MAP_FRAME);
            if (mf.m_Leader)
            {
                mf.m_Leader.run2NextGrid(mGropID);
            }
        }
        else if (mTriggerPoint == TalkTriggerPoint.BeforeGo)
        {
            // The bytes and hero list stored by ShowChapterTalk are sent here, so the battle
            // starts only once the dialogue has ended.
            Mgr.RPC.Remote.battleBegin(mbyets, 0, mPassID, (byte)Mgr.Prop.WorldMap.SelHeroID, (byte)Mgr.Prop.WorldMap.Achieve);
            AchievementFrame.SaveAttackHeroAbilityMaxValue(mGetHeroList);

        }

        mTriggerPoint = TalkTriggerPoint.None;
        m_fFinalTriggDelayTm = 0f;

    }

    public void Update()
    {
        if (m_fFinalTriggDelayTm > 0f)
        {
            // Unscaled delta time counts real seconds; e.g. at timeScale 0.5, deltaTime 0.01
            // takes 0.02 off the timer.
            m_fFinalTriggDelayTm -= Time.unscaledDeltaTime;
            if (m_fFinalTriggDelayTm <= 0f)
            {
                ShowTalk.Instance.Start(mTalkID, OnTalkFinish);
            }
        }
    }

}

/*
 * Drives a scrolling world-notice bar, which this class fills from a client-scheduled notice,
 * NoticeClient entry 1. Each CustomizedUpdate tick first makes sure the view is built.
 * SetGlobalClientNotice then checks the configured weekdays, hour window and minimum spacing, and
 * when the notice is due it queues a WorldNotice into the shared m_lWorldNotice list. The base
 * class timers then play, end and drop the head notice. mLastNotifyTm records when each client
 * notice was last queued, and ResetView wipes it together with the queue.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


class WorldNoticeGlobal : BaseWorldNotice
{
    private CData_NoticeClient_Element noticeElem;
    private int dayUntilUnionActOpen;
    /// <summary>
    /// Keyed by notice ID. While m_ShowSpace is 0, the mere presence of an entry blocks any repeat.
    /// </summary>
    private Dictionary<int, DateTime> mLastNotifyTm = new Dictionary<int, DateTime>();  //最后一次公告时间
    #region 全局系统公告
    public WorldNoticeGlobal(FrameID id, Enum_PrefabName _resName, eUIPrioType _impower = eUIPrioType.Prio_Default)
        :base(id, _resName, _impower)
    {
        // Read once here and reused by IsNeedNotifyNow; BuildGlobalNoticeAtClient looks its entry
        // up again.
        noticeElem = CData_NoticeClient.GetInstance().GetValue_ByNoticeID(1);
    }

    public override void ResetView()
    {
        mLastNotifyTm.Clear();
        m_lWorldNotice.Clear();
        base.ResetView();
    }

    protected override void InitView()
    {
        // Without the city UI info there is no anchor position, so nothing below is assigned and
        // m_uiWorldNotice is not set here.
        if (UI_CityMainLogic.Instance().m_UIinfo == null)
            return;

        m_curGapTm = 0;
        CData_ParameterConfig_Element element = CData_ParameterConfig.GetInstance().GetValue_ByIndex("SysNoticeSpaceTime");
        // SysNoticeSpaceTime overrides m_GapTm only when present; float.Parse throws if the value
        // is not a number.
        if (!element.GetError())
            m_GapTm = float.Parse(element.m_Value);
        m_uiWorldNotice = FrameObj.transform.GetComponent<UI_WorldNoticeUI>();

        FrameObj.transform.localPosition = UI_CityMainLogic.Instance().m_UIinfo.m_NoticeWorldPos.transform.localPosition;
        FrameObj.name = "GlobalWorldNotice";
        m_tweenPos = m_uiWorldNotice.m_Label_SystemInfo.GetComponent<TweenPosition>();
        m_BgLeftBorderX = m_uiWorldNotice.m_Sprite_SystemInfoBG.transform.localPosition.x;

        FrameObj.transform.gameObject.SetActive(false);

        // Cached once. IsNeedNotifyNow refuses the client notice while this count is above zero.
        dayUntilUnionActOpen = CTools.Instance().UnionOpenActDay();

        FrameObj.transform.gameObject.SetActive(false);
        
        UIPanel framePanel = FrameObj.GetComponent<UIPanel>();
        UIPanel chatPanel = FrameObj.transform.FindChild("ChatPanel").GetComponent<UIPanel>();
        if (framePanel)
        {
            // The chat panel gets a depth one higher than the frame panel, so NGUI draws it on
            // top.
            framePanel.depth = 12200;
        }
        if (chatPanel)
        {
            chatPanel.depth = 12201;
        }

        base.InitView();
    }

    protected override bool IsHaveNoticeNow()
    {
        return !(m_lWorldNotice.Count == 0);
    }

    protected override void CustomizedUpdate()
    {
        //如果UI还么出来，打开UI
        if (m_uiWorldNotice == null)
        {
            // Besides queued notices, a client notice that is already due also triggers the frame,
            // because that notice is only queued once the view exists.
            if (m_lWorldNotice.Count != 0 || IsNeedNotifyNow(1))
            {
                if (UI_CityMainLogic.Instance().m_UIinfo == null)
                    return;

                // The frame is activated and deactivated in the same tick. m_uiWorldNotice is only
                // assigned inside InitView, and until it is, every tick returns from this branch.
                Mgr.UI.Active(FrameID.FRAME_WORLDNOTICEGLOBAL, null, true, eUIPrioType.Prio_Default);
                ResetToOriginPos();
                Mgr.UI.DeActive(FrameID.FRAME_WORLDNOTICEGLOBAL);
            }

            return;
        }
        else
        {
            // Runs on every tick while the view exists, so the schedule check in IsNeedNotifyNow
            // is what limits how often a notice is queued.
            SetGlobalClientNotice(1);
            //隐藏公告
            if (!IsHaveNoticeNow())
            {
                if (FrameObj.activeSelf)
                {
                    // Hiding happens once, on the tick the queue runs dry while the frame is still
                    // active; that tick also counts toward the gap timer.
                    m_curGapTm += Time.deltaTime;
                    ResetToOriginPos();
                    FrameObj.SetActive(false);
                }

                return;
            }
            else
            {
                if (IsNeedToUpdateGapTime())
                    m_curGapTm += Time.deltaTime;

                // A finished notice is dropped and the label returned to its origin before
                // anything new can play.
                if (IsNoticeToEnd())
                {
                    DelFirstNotice();
                    ResetToOriginPos();
                    return;
                }

                if (IsNeedToPlayNotice())
                {
                    buildWorldNotice();

                    PlayNoticeAnimation();
                    m_bIsInOriginPos = false;
                }

            }
        }
    }

    public override string GetServerNoticeString(string s1, int type, uint i1, uint i2, uint i3)
    {
        String str = String.Empty;
        // Only the head of the queue is rendered and the arguments are not read, because client
        // notices carry their full text in m_sContent.
        if (m_lWorldNotice.Count == 0)
            return str;

        WorldNotice wNotice = m_lWorldNotice[0];
        str = CTools.Instance().GetStrTextTrim(wNotice.m_sContent);

        // Fallback colour used when SystemNoticeColour is missing from the parameter table.
        string colorString = "fffdf6";
        CData_ParameterConfig_Element eColor = CData_ParameterConfig.GetInstance().GetValue_ByIndex("SystemNoticeColour");
        if (!eColor.GetError())
            colorString = eColor.m_Value;

        // NGUI colour markup wraps the text as [colour]text[-], so the colour ends with the
        // notice.
        str = "[" + colorString + "]" + str + "[-]";

        return str;
    }

    /// <summary>
    /// Each of these name helpers returns an empty string when its table has no row for the ID.
    /// </summary>
    static public String GetItemName(int id)
    {
        CData_Item_Element e = CData_Item.GetInstance().GetValue_ByItemID(id);
        String s = string.Empty;
        if (!e.GetError())
        {
            s = e.m_ItemName;
        }
        return s;
    }

    static public String GetHeroName(int id)
    {
        CData_Hero_Element e = CData_Hero.GetInstance().GetValue_ByID(id);
        String s = string.Empty;
        if (!e.GetError())
        {
            s = e.m_Name;
        }
        return s;
    }

    static public String GetPetName(int id)
    {
        CData_Pet_Element e = CData_Pet.GetInstance().GetValue_ByPetIDAndAttLv(id, 1);//从表里获得等级为1的名字,不管像素塔一样下降.八成是策划会这么做的
        String s = string.Empty;
        if (!e.GetError())
        {
            s = e.m_Name;
        }
        return s;
    }

    static public String GetEctypeName(int id)
    {
        CData_EctypeCfg_Element e = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(id);
        String s = string.Empty;

        if (!e.GetError())
        {
            s = e.m_EctypName;
        }
        return s;
    }

    static public String GetLordName(int id)
    {
        string s = string.Empty;
        // Lords are looked up by lord level, so id is used as a level.
        CData_Lords_Element e = CData_Lords.GetInstance().GetValue_ByLordLv(id);
        if (!e.GetError())
        {
            s =e.m_LordName;
        }
        return s;
    }

    private void buildWorldNotice()
    {
        if (m_lWorldNotice.Count == 0)
            return;

        String szContent = string.Empty;
        WorldNotice wNotice = m_lWorldNotice[0];

        String szSrcName = CTools.Instance().GetStrTextTrim(wNotice.m_szSrcName);
        szContent = GetServerNoticeString(szSrcName, wNotice.m_ucNoticeType, wNotice.m_uiValue[0], wNotice.m_uiValue[1], wNotice.m_uiValue[2]);

        // Writes the head notice into the label; UpdateNGUIText refreshes the label immediately
        // after the text changes.
        m_uiWorldNotice.m_Label_SystemInfo.text = szContent;

        m_uiWorldNotice.m_Label_SystemInfo.UpdateNGUIText();
    }

    #region ClientNotice
    //判断当前时间内是否需要公告
    private bool IsNeedNotifyNow(int id)
    {
        //只有在城市里面的时候才推荐
        if (UISceneLoading.Instance.m_SceneType != SceneType.mainCity)
            return false;

        //配置库读取失败
        if (noticeElem.GetError())
            return false;

        if (dayUntilUnionActOpen > 0)
            return false;//工会活动开启前不显示


        //获取时间[Server_time]
        DateTime current = CTools.Instance().GetServerTm();

        //判断是否为指定公告的指定日
        bool nShow = false;
        // DayOfWeek casts to 0 for Sunday through 6 for Saturday, so m_NoticeDay must use that
        // numbering; any single match enables the day.
        for (int i = 0; i < noticeElem.m_NoticeDay.Length; ++i)
        {
            if ((int)current.DayOfWeek == noticeElem.m_NoticeDay[i])
                nShow = true;
        }

        // m_NoticeTime is read as start hour, start minute, end hour, end minute, so fewer than
        // four values disables the notice.
        if (!nShow || noticeElem.m_NoticeTime.Length < 4)
            return false;

        //最小时间时间判断
        if (noticeElem.m_ShowSpace == 0 && mLastNotifyTm.ContainsKey(id))
            return false;

        //最小时间时间判断
        if (noticeElem.m_ShowSpace != 0 && mLastNotifyTm.ContainsKey(id) && current > mLastNotifyTm[id])
        {
            // m_ShowSpace is in minutes: with 30, a notice queued at 10:00 is refused until 10:30.
            // This check is skipped when the stored time is not earlier than the server clock.
            if ((current - mLastNotifyTm[id]).TotalSeconds < noticeElem.m_ShowSpace * 60)
                return false;
        }

        //时间延迟判断
        nShow = false;
        // Example with [10, 30, 12, 15]: 11:05 passes as a whole hour inside the window, 10:40
        // passes the start-minute test and 12:15 passes the end-minute test. Both 10:20 and 12:16
        // fail.
        if (noticeElem.m_NoticeTime[0] < current.Hour && current.Hour < noticeElem.m_NoticeTime[2])
            nShow = true;
        if (noticeElem.m_NoticeTime[0] == current.Hour && noticeElem.m_NoticeTime[1] <= current.Minute)
            nShow = true;
        if (noticeElem.m_NoticeTime[2] == current.Hour && noticeElem.m_NoticeTime[3] >= current.Minute)
            nShow = true;

        return nShow;
    }

    public void SetGlobalClientNotice(int id)
    {
        // Only notice ID 1 is handled; other IDs do nothing.
        switch (id)
        {
            case 1:
                {
                    if (IsNeedNotifyNow(id))
                    {
                        // The timestamp is stored before queuing, so the next tick's spacing check
                        // already sees it.
                        DateTime current = CTools.Instance().GetServerTm();
                        if (!mLastNotifyTm.ContainsKey(id))
                        {
                            mLastNotifyTm.Add(id, current);
                        }
                        else
                        {
                            mLastNotifyTm[id] = current;
                        }

                        BuildGlobalNoticeAtClient(1);
                    }
                    break;
                }
        }
    }

    public void BuildGlobalNoticeAtClient(int id)
    {
        CData_NoticeClient_Element e = CData_NoticeClient.GetInstance().GetValue_ByNoticeID(id);
        if (e.GetError())
            return;

        // Type and values are zeroed because this class renders only m_sContent, which is taken
        // from NoticeClient's m_NoticeText.
        WorldNotice wn = new WorldNotice();
        wn.m_ucNoticeType = 0;
        wn.m_szSrcName = string.Empty;
        wn.m_uiValue[0] = 0;
        wn.m_uiValue[1] = 0;
        wn.m_uiValue[2] = 0;
        wn.m_sContent = e.m_NoticeText;

        m_lWorldNotice.Add(wn);
    }
    #endregion
    #endregion
}

//Client Data
public class WorldNotice
{
    public byte m_ucNoticeType;
    public String m_szSrcName;
    public String m_sContent;
    /// <summary>
    /// Always three slots, passed to GetServerNoticeString as i1, i2 and i3 in that order.
    /// </summary>
    public UInt32[] m_uiValue = new UInt32[3];
}

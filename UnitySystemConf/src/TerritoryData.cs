/*
 * Caches the player's territory exploration state sent by the server and answers UI queries about
 * it: remaining time, event times and text, rewards, and which heroes are free.
 * ReqForTerritoryInfo sends the request and sets a pending flag. SetTerritoryInfo takes the reply,
 * rebuilds the territory map, seeds a per-territory event counter and, unless told not to, opens
 * the territory frame. IsTerritoryEventOccured advances that counter as VIP-defined intervals pass
 * on the server clock; SetTerritoryState resets it and SetTerritoryReward drops it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class TerritoryData
{
    public bool openTerritory = true;
    /// <summary>
    /// True from sending a request until SetTerritoryInfo handles the reply; while it is set,
    /// further requests are ignored and no new events are reported.
    /// </summary>
    private bool reqFlag = false;

    /// <summary>
    /// Exploration length in seconds per patrol type, filled from TerritoryTime1 and
    /// TerritoryTime2. GetRemainTm indexes it by patrol type, so an empty table or any type other
    /// than 1 or 2 makes that call throw KeyNotFoundException.
    /// </summary>
    private Dictionary<int, int>            m_allExploreTm = null;
    private Dictionary<int, TerritoryInfo>  m_dicTerritory = new Dictionary<int, TerritoryInfo>();
    private Dictionary<int, bool>           m_dicTerritoryBegin = new Dictionary<int, bool>();
    /// <summary>
    /// Per-territory count of events already known; when a territory has no entry, event checks for
    /// it return false.
    /// </summary>
    private Dictionary<int, int>            m_dicReqForEventInfo = new Dictionary<int, int>();

    private static TerritoryData            m_Instance = null;

    public TerritoryData()
    {
        m_allExploreTm = new Dictionary<int, int>();
        CData_ParameterConfig_Element param1 = CData_ParameterConfig.GetInstance().GetValue_ByIndex("TerritoryTime1");
        if (param1.GetError())
        {
            return;
        }

        CData_ParameterConfig_Element param2 = CData_ParameterConfig.GetInstance().GetValue_ByIndex("TerritoryTime2");
        if (param2.GetError())
        {
            return;
        }

        // The entries are added only after both lookups succeed, so the table holds either both
        // durations or none.
        m_allExploreTm.Add(1, int.Parse(param1.m_Value));
        m_allExploreTm.Add(2, int.Parse(param2.m_Value));
    }

    public static TerritoryData GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new TerritoryData();
        }

        return m_Instance;
    }

    public void SetReqTerritoryInfoFlag(bool state)
    {
        reqFlag = state;
    }

    public int GetTerritoryCount()
    {
        // The count is the number of territory entries in the reward table's outer dictionary.
        Dictionary<int, Dictionary<int, CData_TerritoryReward_Element>> dicTerrroryData = CData_TerritoryReward.GetInstance().GetAll();
        if (0 == dicTerrroryData.Count)
        {
            return 0;
        }
        
        return dicTerrroryData.Count;
    }

    public TerritoryInfo GetTerritoryInfo(int territoryID)
    {
        if (m_dicTerritory.ContainsKey(territoryID))
        {
            return m_dicTerritory[territoryID];
        }

        return null;
    }

    public bool IsTerritoryEventOccured(int territoryID)
    {
        if (reqFlag)
        {
            return false;
        }

        TerritoryInfo info = GetTerritoryInfo(territoryID);
        if (info == null)
        {
            return false;
        }

        if (!m_dicReqForEventInfo.ContainsKey(territoryID))
        {
            return false;
        }

        int vipLv = UnitySystemConf.SystemData.m_ucVipLv;
        CData_Vip_Element vipdata = CData_Vip.GetInstance().GetValue_ByVipLv(vipLv);
        if (vipdata.GetError())
        {
            return false;
        }

        int space = vipdata.m_TerritorySpace;
        uint beginTime = m_dicTerritory[territoryID].m_uiBeginTime;
        uint nowTime = CTools.Instance().GetSeverTime();

        // Counts whole event intervals elapsed since the exploration began (minus 2 seconds) and
        // compares them with events already known. Example: space 600, 1802 s elapsed gives
        // 1800/600 = 3. Signed arithmetic keeps a server time under beginTime + 2 from counting.
        bool isExsitEvent = ((long)nowTime - (long)beginTime - 2) / space > m_dicReqForEventInfo[territoryID];
        if (isExsitEvent)
        {
            // The counter advances by one per call, so each new interval is reported once even
            // when several are due: with counter 2 and 4 intervals elapsed, two calls return true
            // and the third returns false.
            m_dicReqForEventInfo[territoryID]++;
        }

        // Past 100 known events the answer is always false, although the counter has already
        // advanced.
        if (m_dicReqForEventInfo[territoryID] > 100)
        {
            return false;
        }

        return isExsitEvent;
    }

    public string GetDescriptionByID(int territoryID)
    {
        CData_TerritoryReward_Element val = CData_TerritoryReward.GetInstance().GetValue_ByIDAndHeroNum(territoryID, 1);
        if (val.GetError())
        {
            return string.Empty;
        }

        return val.m_TerritoryDec;
    }

    public List<int> GetCanExploreHeroList()
    {
        List<int> result = new List<int>();
        List<int> self_cards = new List<int>();
        List<uint> exploreing_cards = new List<uint>();

        // Heroes listed under any cached territory count as busy; owned hero ids come from the
        // keys of m_heroInfos and are cast to uint for the comparison.
        foreach (KeyValuePair<int, TerritoryInfo> item in m_dicTerritory)
        {
            exploreing_cards.AddRange(item.Value.m_vecHeroID);
        }

        foreach (KeyValuePair<int, UnitySystemConf.SystemData.HeroKeyInfo> item in UnitySystemConf.SystemData.m_heroInfos)
        {
            self_cards.Add(item.Key);
        }

        foreach (int item in self_cards)
        {
            if (!exploreing_cards.Contains((uint)item))
            {
                result.Add(item);
            }
        }

        return result;
    }

    public string GetEventDescription(int territoryID)
    {
        if (!m_dicTerritory.ContainsKey(territoryID))
        {
            return string.Empty;
        }

        string result = string.Empty;
        List<TerritoryEvent> events = m_dicTerritory[territoryID].m_vecEvent;

        // i counts only events that were formatted, and GetEventOccurTm turns it into the time of
        // interval i+1, so each line's time follows its position among the written lines.
        int i = 0;
        foreach (TerritoryEvent item in events)
        {
            CData_TerritoryEvent_Element eventInfo = CData_TerritoryEvent.GetInstance().GetValue_ByEventID(item.m_ucID);
            if (eventInfo.GetError())
            {
                continue;
            }

            CData_Hero_Element heroInfo = CData_Hero.GetInstance().GetValue_ByID((int)item.m_uiHeroID);
            if (heroInfo.GetError())
            {
                continue;
            }

            CData_Item_Element itemInfo = CData_Item.GetInstance().GetValue_ByItemID((int)item.m_uiItemID);
            if (itemInfo.GetError())
            {
                continue;
            }

            string heroName = CTools.Instance().GetStrTextTrim(heroInfo.m_Name);
            // The event text pattern receives hero name, item name and item count as {0}, {1} and
            // {2}.
            string str = string.Format(eventInfo.m_EventDis, heroName, itemInfo.m_ItemName, item.m_uiItemCount);
            result += GetEventOccurTm(territoryID, i);
            result += str;
            result += '\n';
            ++i;
        }

        return result;
    }

    public string GetTerritoryName(int territoryID)
    {
        CData_TerritoryReward_Element val = CData_TerritoryReward.GetInstance().GetValue_ByIDAndHeroNum(territoryID, 1);
        if (val.GetError())
        {
            return string.Empty;
        }

        return val.m_Name;
    }

    public string GetEventOccurTm(int territoryID, int eventID)
    {
        string result = string.Empty;

        TerritoryInfo info = GetTerritoryInfo(territoryID);
        if (info == null)
        {
            return result;
        }

        int vipLv = UnitySystemConf.SystemData.m_ucVipLv;
        CData_Vip_Element vipdata = CData_Vip.GetInstance().GetValue_ByVipLv(vipLv);
        if (vipdata.GetError())
        {
            return result;
        }

        int space = vipdata.m_TerritorySpace;
        uint beginTime = m_dicTerritory[territoryID].m_uiBeginTime;

        // Event n happens n+1 intervals after the begin time: begin 1000 and space 600 give 1600
        // for event 0 and 2800 for event 2.
        uint happenTime = beginTime + (uint)(space * (eventID + 1));
        // Builds midnight on 1970-01-01 by formatting a fixed pattern and parsing the text back;
        // the result has unspecified kind, so ToLocalTime treats the added seconds as UTC.
        DateTime start = System.DateTime.Parse(System.DateTime.Now.ToString("1970-01-01 00:00:00"));
        DateTime happenTm = start.AddSeconds(happenTime).ToLocalTime();
        string time = "[{0}:{1}:{2}]";
        // The parts are not zero-padded, so 9:05:03 prints as [9:5:3].
        result = string.Format(time, happenTm.Hour, happenTm.Minute, happenTm.Second);

        return result;
    }

    public List<uint> GetExploreHeroList(int territoryID)
    {
        List<uint> result = new List<uint>();
        if (m_dicTerritory.ContainsKey(territoryID))
        {
            // Returns the cached list itself, so changes made by the caller alter the stored
            // territory; an unknown territory gets a new empty list.
            result = m_dicTerritory[territoryID].m_vecHeroID;
        }

        return result;
    }

    /// <summary>
    /// Sums event item counts by item id: events {5:2}, {5:3} and {7:1} give {5:5, 7:1}; returns
    /// null for an unknown territory.
    /// </summary>
    public Dictionary<uint, uint> GetEventReward(int territoryID)
    {
        if (!m_dicTerritory.ContainsKey(territoryID))
        {
            return null;
        }

        Dictionary<uint, uint> result = new Dictionary<uint, uint>();
        List<TerritoryEvent> events = m_dicTerritory[territoryID].m_vecEvent;
        foreach (TerritoryEvent item in events)
        {
            if (result.ContainsKey(item.m_uiItemID))
            {
                result[item.m_uiItemID] += item.m_uiItemCount;
            }
            else
            {
                result.Add(item.m_uiItemID, item.m_uiItemCount);
            }
        }

        return result;
    }

    public Dictionary<uint, uint> GetAllReward(int territoryID)
    {
        Dictionary<uint, uint> event_reward = new Dictionary<uint, uint>();
        // For an unknown territory both helpers return null, and so does this method.
        event_reward = GetEventReward(territoryID);

        Dictionary<uint, uint> explor_end_reward = new Dictionary<uint, uint>();

        explor_end_reward = GetExploreEndReward(territoryID);
        if (null != explor_end_reward)
        {
            foreach (KeyValuePair<uint, uint> item in explor_end_reward)
            {
                // End-of-exploration items are added only for ids the events did not give, so
                // events {5:3} with end rewards {5:10, 7:1} yield {5:3, 7:1}.
                if (!event_reward.ContainsKey(item.Key))
                {
                    event_reward.Add(item.Key, item.Value);
                }
            }
        }

        return event_reward;
    }

    public Dictionary<uint, uint> GetExploreEndReward(int territoryID)
    {
        if (!m_dicTerritory.ContainsKey(territoryID))
        {
            return null;
        }

        Dictionary<uint, uint> result = new Dictionary<uint, uint>();
        List<AwardItemInfo> rewards = m_dicTerritory[territoryID].m_vecReward;

        // A null reward list yields an empty dictionary rather than null.
        if (null != rewards)
        {
            foreach (AwardItemInfo item in rewards)
            {
                if (result.ContainsKey(item.uiItemID))
                {
                    result[item.uiItemID] += item.uiItemNum;
                }
                else
                {
                    result.Add(item.uiItemID, item.uiItemNum);
                }
            }
        }

        return result;
    }

    public uint GetExploreBeginTm(int terrritoryID)
    {
        if (!m_dicTerritory.ContainsKey(terrritoryID))
        {
            return 0;
        }

        return m_dicTerritory[terrritoryID].m_uiBeginTime;
    }

    /// <summary>
    /// The first call for an id only records the state; later calls also reset the event counter to
    /// zero, creating it if missing, which lets SetTerritoryInfo re-seed it from the server's event
    /// count.
    /// </summary>
    public void SetTerritoryState(int territoryID, bool state)
    {
        if (!m_dicTerritoryBegin.ContainsKey(territoryID))
        {
            m_dicTerritoryBegin.Add(territoryID, state);
        }
        else
        {
            m_dicTerritoryBegin[territoryID] = state;
            if (!m_dicReqForEventInfo.ContainsKey(territoryID))
            {
                m_dicReqForEventInfo.Add(territoryID, 0);
            }

            m_dicReqForEventInfo[territoryID] = 0;
        }
    }

    #region OBSERVER_PATTERN
    public void SetTerritoryInfo(CCSMsgResponseGetTerritoryInfo ru)
    {
        List<TerritoryInfo> list = ru.m_vecTerritory;
        reqFlag = false;

        // The map is rebuilt from the reply; for duplicate ids the first entry is kept.
        m_dicTerritory.Clear();

        foreach (TerritoryInfo item in list)
        {
            if (!m_dicTerritory.ContainsKey((int)item.m_ucID))
            {
                m_dicTerritory.Add((int)item.m_ucID, item);
            }

            if (!m_dicReqForEventInfo.ContainsKey((int)item.m_ucID))
            {
                m_dicReqForEventInfo.Add((int)item.m_ucID, item.m_vecEvent.Count);
            }
            else
            {
                // A nonzero counter is kept so that locally counted events are not lost; only a
                // missing or zero counter is seeded with the number of events the reply holds.
                if (m_dicReqForEventInfo[(int)item.m_ucID] == 0)
                {
                    m_dicReqForEventInfo[(int)item.m_ucID] = item.m_vecEvent.Count;
                }
            }
        }

    

        // When openTerritory is false, as ReqAndNotOpenTerritory leaves it, the data is refreshed
        // without opening the frame.
        if (!openTerritory)
        {
            return;
        }

        if (!Mgr.UI.Actived(FrameID.FRAME_TERRITORY))
        {
            Mgr.UI.Active(FrameID.FRAME_TERRITORY, null, true, eUIPrioType.Prio_Default);
        }
    }

    public void SetTerritoryReward(CCSMsgResponseGetTerritoryReward territoryReward)
    {
        // Dropping the counter makes IsTerritoryEventOccured return false for this territory until
        // the next SetTerritoryInfo adds it again.
        if (m_dicReqForEventInfo.ContainsKey((int)territoryReward.m_ucID))
        {
            m_dicReqForEventInfo.Remove((int)territoryReward.m_ucID);
        }
    }
    #endregion

    public void ReqAndNotOpenTerritory()
    {
        ReqForTerritoryInfo();
        // This must come after the call, because ReqForTerritoryInfo sets openTerritory to true;
        // if a request is already pending, the call returns early and that reply also won't open
        // the frame.
        openTerritory = false;
    }

    public void ReqForTerritoryInfo()
    {
        if (reqFlag)
        {
            return;
        }

        openTerritory = true;
        reqFlag = true;
        CSMsgRequestGetTerritoryInfo request = new CSMsgRequestGetTerritoryInfo();
        object[] parameter = { request };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_GET_TERRITORY_INFO, parameter);
    }

    public bool IsTerritoryExploring(int territoryID)
    {
        if (0 == m_dicTerritory.Count || !m_dicTerritory.ContainsKey(territoryID))
        {
            return false;
        }

        return true;
    }

    public bool IsTerritoryOver(int territoryID)
    {
        TimeSpan diff = GetRemainTm(territoryID);
        // Less than one whole second left counts as over, for example 0.4 s or -30 s; an unknown
        // territory gets a zero span from GetRemainTm and so also counts as over.
        if (0 >= diff.Hours && 0 >= diff.Minutes && 0 >= diff.Seconds)
        {
            return true;
        }

        return false;
    }

    public TimeSpan GetRemainTm(int territoryID)
    {
        uint beginTime = GetInstance().GetExploreBeginTm(territoryID);
        // A begin time of 0 marks a territory that is not cached.
        if (0 == beginTime)
        {
            return new TimeSpan();
        }

        TimeSpan diff = new TimeSpan();

        DateTime start = System.DateTime.Parse(System.DateTime.Now.ToString("1970-01-01 00:00:00"));
        DateTime beginTm = start.AddSeconds(beginTime).ToLocalTime();
        DateTime nowTm = start.AddSeconds(CTools.Instance().GetSeverTime()).ToLocalTime();
        diff = nowTm - beginTm;

        int time = m_allExploreTm[(int)m_dicTerritory[territoryID].m_ucPatrolType];

        // Splits the configured seconds into hours, minutes and seconds: 3600 gives 1:00:00, so an
        // exploration begun 1500 s ago returns 00:35:00, and the result turns negative once time
        // is up.
        TimeSpan exploreTm = new TimeSpan(time/3600, (time % 3600) / 60, time % 60);
        return exploreTm - diff;
    }

    public bool IsTerritoryCanExplore(int territoryID)
    {
        CData_TerritoryReward_Element val = CData_TerritoryReward.GetInstance().GetValue_ByIDAndHeroNum(territoryID, 1);
        if (val.GetError())
        {
            return false;
        }

        return val.m_NeedLord <= UnitySystemConf.SystemData.m_ucCommandLv;
    }

    public bool IsNowCanExploreTerritory()
    {
        CData_ParameterConfig_Element openLv = CData_ParameterConfig.GetInstance().GetValue_ByIndex("TerritoryOpenLv");
        // The level gate applies only when TerritoryOpenLv is configured; otherwise the check is
        // skipped.
        if (!openLv.GetError() && UnitySystemConf.SystemData.m_ucLevel < int.Parse(openLv.m_Value))
        {
            return false;
        }

        // With no cached territories the answer is false, even if some territories are unlocked.
        if (0 == m_dicTerritory.Count)
        {
            return false;
        }

        // Checks territory ids 1 to 4: true when one is unlocked and idle, or is exploring with
        // its time up.
        for (int i = 1; i < 5; i++)
        {
            if ((IsTerritoryCanExplore(i) && !IsTerritoryExploring(i)) || (IsTerritoryExploring(i) && IsTerritoryOver(i)))
            {
                return true;
            }
        }

        return false;
    }

    public bool IsNowCanExploreTerritory(int territoryID)
    {
        CData_ParameterConfig_Element openLv = CData_ParameterConfig.GetInstance().GetValue_ByIndex("TerritoryOpenLv");
        if (!openLv.GetError() && UnitySystemConf.SystemData.m_ucLevel < int.Parse(openLv.m_Value))
        {
            return false;
        }

        // Unlike the parameterless overload, this one does not count a finished exploration and
        // does not check for an empty cache.
        if (IsTerritoryCanExplore(territoryID) && !IsTerritoryExploring(territoryID))
        {
            return true;
        }

        return false;
    }
}

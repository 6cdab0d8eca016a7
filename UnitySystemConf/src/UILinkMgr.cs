/*
 * Keeps a history of shown UI frames so that closing one can reopen the one before it, loading
 * that frame's scene first when it differs. A frame shown as a window becomes the current window
 * and gets one entry in winDict. A frame shown as a panel is recorded under the current window in
 * panelDicts. Each recorded entry is also appended to LinkList, whose last element is the most
 * recent. ShowList separately orders the ids of shown frames for the full-screen checks. Show adds
 * history, RemoveHistory and ShowLastLinkPanel remove it, and Clear drops it all.
 */
using UnityEngine;
using System.Collections.Generic;
class UILinkMgr
{
    #region happen by right
    private static UILinkMgr _install = null; 
    /// <summary>
    /// Created on first access and never replaced, so history lasts until Clear is called.
    /// </summary>
    public static UILinkMgr Instance
    {
        get
        {
            if (_install == null)
            {
                _install = new UILinkMgr();
            }
            return _install;
        }
    }
    #endregion
    /// <summary>
    /// The current window, or UNKNOWN when there is none; panels are recorded only while it is set.
    /// </summary>
    public FrameID winFrameId;
    //记录整个面板打开历史
    public List<UIHistoryData> LinkList = new List<UIHistoryData>();//记录窗口
    Dictionary<FrameID, UIHistoryData> winDict = new Dictionary<FrameID, UIHistoryData>();//当前窗口信息
    /// <summary>
    /// Maps a window id to the history entries of the panels shown under it, keyed by panel id.
    /// </summary>
    Dictionary<FrameID, Dictionary<FrameID, UIHistoryData>> panelDicts = new Dictionary<FrameID, Dictionary<FrameID, UIHistoryData>>();
    /// <summary>
    /// Frame ids in the order they were last shown, without duplicates.
    /// </summary>
    List<FrameID> ShowList = new List<FrameID>();
    /// <summary>
    /// With the default UNKNOWN it returns the newest entry. Otherwise it searches from newest to
    /// oldest and returns the latest entry with that key, or null if there is none.
    /// </summary>
    public UIHistoryData GetHistoryDataById(FrameID id = FrameID.UNKNOWN)
    {
        int count = LinkList.Count - 1;
        if (count < 0) return null;
        if (id == FrameID.UNKNOWN)
            return LinkList[count];
        for (int i = count; i >= 0; --i)
        {
            if (LinkList[i].key == id)
                return LinkList[i];
        }

        return null;
    }

    public FrameID LastFrameId
    {
        get
        {
            int count = LinkList.Count - 1;
            if (count < 0) return FrameID.UNKNOWN;
           UIHistoryData data = LinkList[count];
            if(data==null)
                return FrameID.UNKNOWN;
            return data.key;
        }
    }
    /// <summary>
    /// Set by ShowLastPanel when it had to load a scene first. HoldOnLastPanel then returns the top
    /// entry once and clears the flag, so a second call gets null.
    /// </summary>
    bool bHoldOnPanel = false;
    public UIHistoryData HoldOnLastPanel()
    {
        if (!bHoldOnPanel) return null;
        bHoldOnPanel = false;
        int count = LinkList.Count - 1;
        if (count < 0) return null;
        UIHistoryData data = LinkList[count];
        return data;
    }

    /// <summary>
    /// Pops the newest entry and shows the one beneath it. For history [A window, b panel], b is
    /// removed and A is returned by ShowLastPanel. For a single entry the list empties, the target
    /// scene loads if given and different, winFrameId resets, and null is returned.
    /// </summary>
    public UIHistoryData ShowLastLinkPanel(string strTargetSceneName = "")
    {
        // Does nothing while the scene type is none.
        if (UISceneLoading.Instance.m_SceneType == SceneType.none) return null;
        int count = LinkList.Count - 1;
        if (count < 0)
        {
			
            if (UISceneLoading.Instance.m_SceneName != strTargetSceneName && strTargetSceneName != string.Empty)
            {
                UISceneLoading.Instance.StartLoadScene(strTargetSceneName);
            }
            return null;
        }
        UIHistoryData data = LinkList[count];
        if (data != null) RemoveHistory(data.key, data.impower);
        // count was taken before the removal, so 0 here means the list had one entry and is now
        // empty.
        if (count == 0)
        {
            if (UISceneLoading.Instance.m_SceneName != strTargetSceneName && strTargetSceneName != string.Empty)
            {
                UISceneLoading.Instance.StartLoadScene(strTargetSceneName);
            }
			winFrameId =  FrameID.UNKNOWN;  
            return null;
        }
        return ShowLastPanel(strTargetSceneName);
    }
    /// <summary>
    /// Does not remove anything. It returns the top entry only when that entry's scene is already
    /// loaded. Otherwise it starts loading that scene and returns null, and the entry is later
    /// collected through HoldOnLastPanel.
    /// </summary>
    public UIHistoryData ShowLastPanel(string strTargetSceneName = "")
    {
        if (UISceneLoading.Instance.m_SceneType == SceneType.none) return null;
        bHoldOnPanel = false;
        int count = LinkList.Count - 1;
        if (count < 0)
        {
            if (strTargetSceneName != string.Empty && UISceneLoading.Instance.m_SceneName != strTargetSceneName)
            {
                UISceneLoading.Instance.StartLoadScene(strTargetSceneName);
            }
            return null;
        }
        UIHistoryData data = LinkList[count];
        if (UISceneLoading.Instance.m_SceneName != data.strScene)
        {
            bHoldOnPanel = true;
            UISceneLoading.Instance.StartLoadScene(data.strScene);
        }

        if (bHoldOnPanel) return null;
        return data;
    }

    /// <summary>
    /// The entry is fetched before Clear wipes the history, then replayed through Show. A window
    /// entry becomes the only history. A panel entry is shown but not recorded, because Clear reset
    /// winFrameId and AddPanel needs a current window.
    /// </summary>
    public void ReStartHistory(FrameID id = FrameID.UNKNOWN)
    {
        UIHistoryData data = GetHistoryDataById(id);
        Clear();
        if (data == null) return;
        Show(data.key, data.data, data.impower);
    }
    public void Clear()
    {
        winFrameId = FrameID.UNKNOWN;
        LinkList.Clear();
        ShowList.Clear();
        winDict.Clear();
        panelDicts.Clear();
    }

    // 清除窗口链表中的某个窗口
    public void RemoveHistory(FrameID id, eUIPrioType impower = eUIPrioType.Prio_Default)
    {
        // For a window, its own entry and all its panels' entries leave LinkList, ShowList and
        // both dictionaries; winFrameId is left as is.
        if (impower == eUIPrioType.Prio_Window)
        {
            ShowList.Remove(id);
            if (winDict.ContainsKey(id))
            {
                if (winDict[id] != null)
                    LinkList.Remove(winDict[id]);
                winDict[id] = null;
                winDict.Remove(id);
            }
            if (panelDicts.ContainsKey(id))
            {
                Dictionary<FrameID, UIHistoryData> dict = panelDicts[id];
                if (dict == null) return;
                foreach (FrameID key in dict.Keys)
                {
                    if (dict[key] != null)
                        LinkList.Remove(dict[key]);
                    ShowList.Remove(key);
                }
                panelDicts[id] = null;
                panelDicts.Remove(id);
            }
        }
        else
        {
            // For any other priority, only the current window's panel dictionary is searched. If
            // the current window has none, nothing is removed, ShowList included.
            if (panelDicts.ContainsKey(winFrameId))
            {
                Dictionary<FrameID, UIHistoryData> dict = panelDicts[winFrameId];
                if (dict == null) return;
                // Copies the keys so entries can be removed from dict inside the loop.
                List<FrameID> NamesList = new List<FrameID>(dict.Keys);
                for (int i = NamesList.Count - 1; i >= 0; --i)
                {
                    if (id != NamesList[i]) continue;
                    if (dict[id] != null)
                        LinkList.Remove(dict[id]);
                    dict[id] = null;
                    dict.Remove(id);
                }
                ShowList.Remove(id);
            }
        }
    }
    /// <summary>
    /// Removes every LinkList entry with this key, newest first, skipping null entries. Show calls
    /// it so a re-shown window moves to the top instead of appearing twice.
    /// </summary>
    private void RemoveLinkFrameId(FrameID id)
    {
        int count = LinkList.Count - 1;
        if (count < 0) return;
        for (int i = count; i >= 0; --i)
        {
            if(LinkList[i]==null)
            {
                continue;
            }
            if (LinkList[i].key == id)
            {
                LinkList.Remove(LinkList[i]);
            }
        }
    }

    /// <summary>
    /// Only a window hiding itself clears the current window id; history entries stay.
    /// </summary>
    public void Hide(FrameID id, eUIPrioType impower = eUIPrioType.Prio_Default)
    {
            if (impower == eUIPrioType.Prio_Window && id == winFrameId)
                winFrameId = FrameID.UNKNOWN;
        ShowList.Remove(id);
    }

    /// <summary>
    /// Every frame is moved to the end of ShowList whatever its priority. Re-showing the current
    /// window, or the panel on top of history, only refreshes the stored argument. Other windows
    /// and panels add history entries.
    /// </summary>
    public void Show(FrameID id, object arg, eUIPrioType impower = eUIPrioType.Prio_Default)
    {
        AddShowList(id);
        if (impower == eUIPrioType.Prio_Window && id == winFrameId)
        {
            UIHistoryData window = GetHistoryDataById(id);
            if (window != null)
                window.data = arg;
            return;
        }
        if (winFrameId != FrameID.UNKNOWN)
        {
            if (impower == eUIPrioType.Prio_Panel && id == LastFrameId)
            {
                UIHistoryData window = GetHistoryDataById(id);
                if (window != null)
                    window.data = arg;
                return;
            }
        }
        // With no current window, showing a panel or window first deactivates every active
        // full-screen frame.
        if (winFrameId == FrameID.UNKNOWN)
        {
            if (impower == eUIPrioType.Prio_Panel || impower == eUIPrioType.Prio_Window)
            {
                DeactiveFullSceenPanel();
            }
        }
        switch (impower)
        {
            case eUIPrioType.Prio_Window:
                // Example: history [A, a1, B] with B current, then Show(A, window). B is hidden
                // and the old A entry removed, leaving [a1, B]. AddWindow drops A's panel a1,
                // giving [B], and A is appended, giving [B, A].
                if (winFrameId != FrameID.UNKNOWN && winFrameId != id)
                {
                    Mgr.UI.HideLastView(winFrameId);
                }
                RemoveLinkFrameId(id);
                UIHistoryData dataHistory = AddWindow(id, arg, impower);
                if (dataHistory != null) LinkList.Add(dataHistory);
                break;
            case eUIPrioType.Prio_Panel:
                UIHistoryData data = AddPanel(id, arg, impower);
                if (data != null) LinkList.Add(data);
                break;
            // Default-priority frames are tracked in ShowList only.
            case eUIPrioType.Prio_Default:
                break;
        }

    }
    public void AddShowList(FrameID id)
    {
        if (ShowList.IndexOf(id) != -1)
            ShowList.Remove(id);
        ShowList.Add(id);
    }
    /// <summary>
    /// Returns ShowList itself, so callers that change it change the manager's list.
    /// </summary>
    public List<FrameID> CurPanelDict
    {
        get { return ShowList; }
    }
    public void DeactiveFullSceenPanel()
    {

        // Deactivation works on a copy of the ids, so changes to ShowList during DeActive do not
        // disturb the loop.
        List<FrameID> keys = new List<FrameID>();
        foreach (FrameID key in ShowList)
        {
            keys.Add(key);
        }
        foreach (FrameID key in keys)
        {

            BaseFrame frame = Mgr.UI.GetFrame(key) as BaseFrame;
            if (frame == null)
                continue;
            if (!frame.Actived) continue;
            if (!frame.bFullScreenUI) continue;
            frame.DeActive();
        }
    }
    /// <summary>
    /// True when any shown frame is both active and full-screen; ids with no frame are skipped.
    /// </summary>
    public bool HasActiveFullSceenPanel()
    {
        foreach (FrameID key in ShowList)
        {

            BaseFrame frame = Mgr.UI.GetFrame(key) as BaseFrame;
            if (frame == null)
                continue;
            if (!frame.Actived) continue;
            if (!frame.bFullScreenUI) continue;
            return true;
        }
        return false;
    }
    /// <summary>
    /// Returns null when the window has no panels recorded.
    /// </summary>
    public Dictionary<FrameID, UIHistoryData> GetPanelHistoryDict(FrameID key)
    {
        Dictionary<FrameID, UIHistoryData> panelDict;
        panelDicts.TryGetValue(key, out panelDict);
        return panelDict;
    }
    /// <summary>
    /// Makes key the current window. A window seen before keeps its entry but loses its recorded
    /// panels, both from LinkList and from panelDicts.
    /// </summary>
    private UIHistoryData AddWindow(FrameID key, object arg, eUIPrioType impower = eUIPrioType.Prio_Default)
    {
        winFrameId = key;
        UIHistoryData data;
        winDict.TryGetValue(key, out data);

        if (data == null)
        {
            data = new UIHistoryData();
            winDict[key] = data;
        }
        else
        {
            Dictionary<FrameID, UIHistoryData> panelDict;
            panelDicts.TryGetValue(key, out panelDict);
            if (panelDict != null)
            {
                foreach (UIHistoryData panel in panelDict.Values)
                {
                    if (panel != null)
                        LinkList.Remove(panel);
                }
                panelDict.Clear();
                panelDict = null;
                panelDicts[key] = null;
                panelDicts.Remove(key);
            }
        }
        data.UpdateData(key, arg, impower, winFrameId);
        return data;
    }
    private UIHistoryData AddPanel(FrameID key, object arg, eUIPrioType impower = eUIPrioType.Prio_Default)
    {
        // Panels need a current window; without one nothing is recorded.
        if (winFrameId == FrameID.UNKNOWN)
            return null;

        Dictionary<FrameID, UIHistoryData> panelDict;

        panelDicts.TryGetValue(winFrameId, out panelDict);
        if (panelDict == null)
        {
            panelDict = new Dictionary<FrameID, UIHistoryData>();
            panelDicts[winFrameId] = panelDict;
        }

        UIHistoryData data = null;
        panelDict.TryGetValue(key, out data);

        if (data == null)
        {
            data = new UIHistoryData();
            panelDict.Add(key, data);
        }
        // A panel shown again under the same window reuses and refreshes its existing entry.
        data.UpdateData(key, arg, impower, winFrameId);
        return data;
    }
}

/// <summary>
/// One history record. strScene is taken from the scene loaded when UpdateData runs and is compared
/// with the current scene by ShowLastPanel.
/// </summary>
class UIHistoryData
{
    public FrameID winFrameId = FrameID.UNKNOWN;
    public FrameID key = FrameID.UNKNOWN;
    public object data = null;
    public eUIPrioType impower;

    public string strScene;
    public void UpdateData(FrameID _key, object _data, eUIPrioType _impower, FrameID _winFrameId)
    {
        key = _key;
        winFrameId = _winFrameId;
        data = _data;
        impower = _impower;
        strScene = UISceneLoading.Instance.m_SceneName;
    }
}

/// <summary>
/// While frameId is the item-compound frame, ReUpdateLink clears it when the battle main or item
/// info frame comes up; any other frameId is left unchanged.
/// </summary>
class UISpecialLink
{
    public static FrameID frameId = FrameID.UNKNOWN;
    public static void ReUpdateLink(FrameID id)
    {
        if ( frameId == FrameID.UNKNOWN ) return;
        switch(frameId)
        {
		case FrameID.FRAME_ITEMCOMPOUND:
				{
					if(id == FrameID.FRAME_BATTELMAIN || id == FrameID.FRAME_ITEMINFO)
				        frameId = FrameID.UNKNOWN;
				}
				break;
        }
    }
}

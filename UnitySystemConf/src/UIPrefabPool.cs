using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Cache of the UI prefabs, keyed by their Enum_PrefabName. LoadUIPrefab asks UIMgr to load a
/// prefab once; on arrival its labels are localized (UIMgr.ReplacementLabel, which leaves the
/// prefab inactive) and the prefab is kept. m_count counts the loads asked for and
/// m_LoadCompleteCount those finished, so a caller waits for a group of loads by comparing them.
/// </summary>
class UIPrefabPool
{
    private static UIPrefabPool m_Instance = null;

    public int m_count = 0;
    public int m_LoadCompleteCount = 0;

    private Dictionary<Enum_PrefabName, GameObject> m_prefabs = new Dictionary<Enum_PrefabName, GameObject>();
    private Dictionary<Enum_PrefabName, List<ResMgr.Resource.OnReqGameObejctCallback>> m_loading = new Dictionary<Enum_PrefabName, List<ResMgr.Resource.OnReqGameObejctCallback>>();

    public static UIPrefabPool Instance()
    {
        if (m_Instance == null)
        {
            m_Instance = new UIPrefabPool();
        }
        return m_Instance;
    }

    /// <summary>
    /// True once every prefab asked for has arrived and been localized.
    /// </summary>
    public bool bInternational
    {
        get { return m_count == m_LoadCompleteCount; }
    }

    public void LoadUIPrefab(Enum_PrefabName name, bool bInternation)
    {
        LoadUIPrefab(name, null, bInternation);
    }

    /// <summary>
    /// Calls back at once with the kept prefab, or loads it and calls back on arrival (null when
    /// the load failed). bInternation: whether the prefab's labels are localized.
    /// </summary>
    public void LoadUIPrefab(Enum_PrefabName name, ResMgr.Resource.OnReqGameObejctCallback callback = null, bool bInternation = true)
    {
        GameObject prefab;
        if (m_prefabs.TryGetValue(name, out prefab) && prefab != null)
        {
            if (callback != null)
                callback(prefab);
            return;
        }

        List<ResMgr.Resource.OnReqGameObejctCallback> waiting;
        if (m_loading.TryGetValue(name, out waiting))
        {
            if (callback != null)
                waiting.Add(callback);
            return;
        }
        waiting = new List<ResMgr.Resource.OnReqGameObejctCallback>();
        if (callback != null)
            waiting.Add(callback);
        m_loading.Add(name, waiting);
        m_count++;

        Mgr.UI.LoadUIPrefab(name.ToString(), delegate(GameObject obj)
        {
            if (obj != null)
            {
                if (bInternation)
                    Mgr.UI.ReplacementLabel(obj);
                m_prefabs[name] = obj;
            }
            m_loading.Remove(name);
            m_LoadCompleteCount++;
            foreach (ResMgr.Resource.OnReqGameObejctCallback cb in waiting)
            {
                cb(obj);
            }
        });
    }

    /// <summary>
    /// Forgets the kept prefab; with bRelease the loaded asset is released too.
    /// </summary>
    public void UnLoadUIPrefab(Enum_PrefabName name, bool bRelease = false)
    {
        m_prefabs.Remove(name);
        if (bRelease)
        {
            string path = ResPathMgr.GetRemoteAssetPath(ResPathMgr.UIFrames, name.ToString() + ".unity3d");
            ResMgr.Resource.UFResource.UnLoadAsset(ResMgr.Resource.UFResUseType.Normal, ResMgr.Resource.UFResourceObjectType.GameObject, path, true);
        }
    }

    /// <summary>
    /// The kept prefab itself, or null when it is not loaded.
    /// </summary>
    public GameObject GetResObj(Enum_PrefabName name)
    {
        GameObject prefab;
        if (m_prefabs.TryGetValue(name, out prefab) && prefab != null)
            return prefab;
        return null;
    }

    /// <summary>
    /// A new, shown copy of the kept prefab under parent (or at the top when parent is null), with
    /// the prefab's name. Null, with a load started, when the prefab is not loaded yet.
    /// </summary>
    public GameObject DisplayResObj(Enum_PrefabName name, GameObject parent = null)
    {
        GameObject prefab = GetResObj(name);
        if (prefab == null)
        {
            ILog.Warn("UI prefab not loaded: " + name);
            LoadUIPrefab(name);
            return null;
        }
        GameObject obj = GameObject.Instantiate(prefab) as GameObject;
        obj.name = prefab.name;
        // The kept prefab is inactive (UIMgr.ReplacementLabel hides it); its copy is shown (a
        // frame's view hides it again until Active).
        obj.SetActive(true);
        if (parent != null)
        {
            obj.transform.parent = parent.transform;
        }
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localScale = Vector3.one;
        return obj;
    }
}

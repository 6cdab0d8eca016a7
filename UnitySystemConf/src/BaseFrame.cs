using System;
using UnityEngine;

/// <summary>
/// One screen that UIMgr registers under a FrameID. Its view is an instance of the prefab named
/// resName, taken from UIPrefabPool and parented under the UI root. Active shows the view, loading
/// the prefab first when the pool does not hold it yet; the order is then InitView (once per view),
/// show, ActiveComplete. DeActive hides the view and keeps it; DeInitView and Destory drop it.
/// </summary>
public class BaseFrame : IFrame
{
    public FrameID frameID;
    public Enum_PrefabName resName;
    public GameObject frameObj;
    /// <summary>
    /// Opened through UILinkMgr.Show so that back navigation returns to it.
    /// </summary>
    public bool bHistory = false;
    /// <summary>
    /// Set by UIMgr.Active from its bEff argument: whether the opening effect plays.
    /// </summary>
    public bool bEffect = true;
    /// <summary>
    /// Covers the whole screen; UILinkMgr closes such frames together.
    /// </summary>
    public bool bFullScreenUI = false;
    /// <summary>
    /// True from Active until DeActive, also while the view is still loading.
    /// </summary>
    public bool actived = false;

    private eUIPrioType m_impower;
    private int m_depth;
    private bool m_bLoading = false;

    public BaseFrame(FrameID id, Enum_PrefabName _resName, eUIPrioType _impower = eUIPrioType.Prio_Default)
    {
        frameID = id;
        resName = _resName;
        m_impower = _impower;
    }

    /// <summary>
    /// The prefab's name, which is also the name of the view object.
    /// </summary>
    public string Name
    {
        get { return resName.ToString(); }
    }

    public bool Actived
    {
        get { return actived; }
    }

    public GameObject FrameObj
    {
        get { return frameObj; }
    }

    public eUIPrioType impower
    {
        get { return m_impower; }
        set { m_impower = value; }
    }

    /// <summary>
    /// The depth of the view's UIPanel when it has one.
    /// </summary>
    public virtual int depth
    {
        get
        {
            UIPanel p = RootPanel;
            if (p != null)
                return p.depth;
            return m_depth;
        }
        set
        {
            m_depth = value;
            UIPanel p = RootPanel;
            if (p != null)
                p.depth = value;
        }
    }

    protected UIPanel RootPanel
    {
        get
        {
            if (frameObj == null)
                return null;
            return frameObj.GetComponent<UIPanel>();
        }
    }

    /// <summary>
    /// Builds the view now when the pool holds the prefab, else loads the prefab and builds it on
    /// arrival. The view stays hidden until Active.
    /// </summary>
    public void PreLoadRes()
    {
        if (frameObj != null || m_bLoading)
            return;
        if (UIPrefabPool.Instance().GetResObj(resName) != null)
        {
            CreateView();
            return;
        }
        m_bLoading = true;
        UIPrefabPool.Instance().LoadUIPrefab(resName, OnPrefabLoaded);
    }

    public virtual void Active(object arg = null)
    {
        actived = true;
        if (frameObj == null)
        {
            if (UIPrefabPool.Instance().GetResObj(resName) == null)
            {
                if (!m_bLoading)
                {
                    m_bLoading = true;
                    UIPrefabPool.Instance().LoadUIPrefab(resName, OnPrefabLoaded);
                }
                return;
            }
            CreateView();
        }
        ShowView();
    }

    void OnPrefabLoaded(GameObject obj)
    {
        m_bLoading = false;
        if (frameObj == null)
        {
            if (obj == null)
            {
                ILog.Warn("frame prefab failed to load: " + Name);
                return;
            }
            CreateView();
        }
        if (actived && frameObj != null)
            ShowView();
    }

    /// <summary>
    /// Instantiates the prefab under the UI root, hidden, and binds it through InitView.
    /// </summary>
    protected void CreateView()
    {
        GameObject obj = UIPrefabPool.Instance().DisplayResObj(resName, Mgr.UI.Root.gameObject);
        if (obj == null)
            return;
        obj.name = Name;
        obj.SetActive(false);
        frameObj = obj;
        if (m_depth != 0)
            depth = m_depth;
        InitView();
    }

    void ShowView()
    {
        frameObj.SetActive(true);
        ActiveComplete();
        RefreshView();
    }

    /// <summary>
    /// Binds the view once after it is built.
    /// </summary>
    protected virtual void InitView()
    {
    }

    /// <summary>
    /// Runs every time the view has been shown by Active.
    /// </summary>
    protected virtual void ActiveComplete()
    {
    }

    /// <summary>
    /// Fills the shown view with the current data; runs each time the frame is shown. Screens
    /// override it.
    /// </summary>
    public virtual void RefreshView()
    {
    }

    public virtual void DeActive()
    {
        actived = false;
        if (frameObj != null)
            frameObj.SetActive(false);
        Mgr.UI.MoveFrameList(frameID);
    }

    /// <summary>
    /// Drops the view; the frame stays registered and builds a new view on its next Active.
    /// </summary>
    public virtual void DeInitView()
    {
        actived = false;
        if (frameObj != null)
        {
            GameObject.Destroy(frameObj);
            frameObj = null;
        }
    }

    public virtual void Destory()
    {
        DeInitView();
    }

    /// <summary>
    /// Called by UIMgr every tick while the frame is active.
    /// </summary>
    public virtual void Update()
    {
    }

    /// <summary>
    /// Called by UIMgr every tick whether the frame is active or not.
    /// </summary>
    public virtual void UpdateAll()
    {
    }

    public virtual void LateUpdate()
    {
    }

    /// <summary>
    /// Moves the view's edges to the screen's shape; screens override it.
    /// </summary>
    public virtual void SetScreenAdapt()
    {
    }

    /// <summary>
    /// Called after the frame is opened again from the back-navigation history.
    /// </summary>
    public virtual void ShowLinkView()
    {
    }

    /// <summary>
    /// The engine's object helpers, which the screens call unqualified.
    /// </summary>
    protected static void Destroy(UnityEngine.Object obj)
    {
        UnityEngine.Object.Destroy(obj);
    }

    protected static void Destroy(UnityEngine.Object obj, float t)
    {
        UnityEngine.Object.Destroy(obj, t);
    }

    protected static UnityEngine.Object Instantiate(UnityEngine.Object original)
    {
        return UnityEngine.Object.Instantiate(original);
    }

    protected static UnityEngine.Object Instantiate(UnityEngine.Object original, Vector3 position, Quaternion rotation)
    {
        return UnityEngine.Object.Instantiate(original, position, rotation);
    }
}

using UnityEngine;

/// <summary>
/// Base of the game's screens: a BaseFrame whose view carries an NGUI panel and a view binding
/// script (the UI_*UI class named after the prefab). BeCreate turns true after the first
/// ActiveComplete of a view, so a screen binds its buttons once per view.
/// </summary>
public class UIBasePanel : BaseFrame
{
    /// <summary>
    /// The view binding on the view object: the component named after the prefab plus "UI".
    /// </summary>
    public Component m_UIScriptComponent;
    /// <summary>
    /// The NGUI panel on the view object, if it has one.
    /// </summary>
    public UIPanel panel;

    private bool m_bCreate = false;

    public UIBasePanel(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }

    public bool BeCreate
    {
        get { return m_bCreate; }
    }

    protected override void InitView()
    {
        base.InitView();
        panel = frameObj.GetComponent<UIPanel>();
        m_UIScriptComponent = frameObj.GetComponent(Name + "UI");
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        m_bCreate = true;
    }

    /// <summary>
    /// Builds the view now when it is missing and the pool holds its prefab, hidden until Active.
    /// </summary>
    public virtual void ResetView()
    {
        if (frameObj == null && UIPrefabPool.Instance().GetResObj(resName) != null)
            CreateView();
    }

    /// <summary>
    /// Sets the depths of the view's inner panels from the frame's depth; screens override it.
    /// </summary>
    public virtual void InitDepth()
    {
    }

    /// <summary>
    /// Parents another view object under this frame's view.
    /// </summary>
    public void AddChild(GameObject obj)
    {
        if (obj == null || frameObj == null)
            return;
        obj.transform.parent = frameObj.transform;
        obj.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// The component that the tutorial points at for a step id and control name; none here.
    /// </summary>
    public virtual Component GetGuideComponent(string id, string name)
    {
        return null;
    }

    /// <summary>
    /// The object that the tutorial points at when GetGuideComponent gives none; none here.
    /// </summary>
    public virtual GameObject GetGuideObj(string id, string name)
    {
        return null;
    }

    public override void DeInitView()
    {
        base.DeInitView();
        m_bCreate = false;
        panel = null;
        m_UIScriptComponent = null;
    }
}

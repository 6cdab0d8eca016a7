using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of the scrolling notice banners. Notices queue in m_lWorldNotice; the banner waits
/// m_GapTm seconds between notices, then scrolls the head notice's text from its origin until it
/// has left the background's left border, and drops it. The subclass decides in CustomizedUpdate,
/// run every tick whether the frame is active or not, when to do which step.
/// </summary>
public abstract class BaseWorldNotice : UIBasePanel
{
    /// <summary>
    /// Scroll speed of the text, in UI units a second.
    /// </summary>
    private const float ScrollSpeed = 100f;

    protected List<WorldNotice> m_lWorldNotice = new List<WorldNotice>();
    protected UI_WorldNoticeUI m_uiWorldNotice;
    protected TweenPosition m_tweenPos;
    /// <summary>
    /// x of the background's left edge: the text has passed when its right end is left of it.
    /// </summary>
    protected float m_BgLeftBorderX;
    /// <summary>
    /// Seconds between two notices, and the time passed since the last one ended.
    /// </summary>
    protected float m_GapTm = 3f;
    protected float m_curGapTm;
    protected bool m_bIsInOriginPos = true;
    protected System.Random ro = new System.Random();

    private Vector3 m_vOriginPos;

    public BaseWorldNotice(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }

    public void AddWorldNotice(WorldNotice notice)
    {
        m_lWorldNotice.Add(notice);
    }

    /// <summary>
    /// The subclasses call it last in their InitView, once m_uiWorldNotice and m_tweenPos are set.
    /// </summary>
    protected override void InitView()
    {
        base.InitView();
        if (m_uiWorldNotice != null)
            m_vOriginPos = m_uiWorldNotice.m_Label_SystemInfo.transform.localPosition;
        m_bIsInOriginPos = true;
    }

    /// <summary>
    /// Starts the banner over (the subclasses empty their queues first): the text goes back to
    /// its origin, the banner hides and the gap starts again. The view is not built here; the
    /// update builds it once the city's view is there.
    /// </summary>
    public override void ResetView()
    {
        m_curGapTm = 0;
        ResetToOriginPos();
        if (frameObj != null)
            frameObj.SetActive(false);
    }

    protected abstract bool IsHaveNoticeNow();

    protected abstract void CustomizedUpdate();

    public abstract string GetServerNoticeString(string s1, int type, uint i1, uint i2, uint i3);

    public override void UpdateAll()
    {
        base.UpdateAll();
        CustomizedUpdate();
    }

    /// <summary>
    /// The banner waits at its origin while the gap since the last notice is not over.
    /// </summary>
    protected bool IsNeedToUpdateGapTime()
    {
        return m_bIsInOriginPos && m_curGapTm < m_GapTm;
    }

    protected bool IsNeedToPlayNotice()
    {
        return m_bIsInOriginPos && m_curGapTm >= m_GapTm;
    }

    /// <summary>
    /// A notice has ended once it has been played and its scroll has stopped.
    /// </summary>
    protected bool IsNoticeToEnd()
    {
        if (m_bIsInOriginPos)
            return false;
        return m_tweenPos == null || !m_tweenPos.enabled;
    }

    /// <summary>
    /// Drops the head notice (if any) and starts the gap before the next one.
    /// </summary>
    protected void DelFirstNotice()
    {
        if (m_lWorldNotice.Count > 0)
            m_lWorldNotice.RemoveAt(0);
        m_curGapTm = 0;
    }

    /// <summary>
    /// Shows the banner and scrolls its text from the origin past the background's left border.
    /// </summary>
    protected void PlayNoticeAnimation()
    {
        if (m_uiWorldNotice == null)
            return;
        FrameObj.SetActive(true);
        if (m_tweenPos == null)
            return;
        Vector3 to = m_vOriginPos;
        to.x = m_BgLeftBorderX - m_uiWorldNotice.m_Label_SystemInfo.width;
        m_tweenPos.from = m_vOriginPos;
        m_tweenPos.to = to;
        m_tweenPos.duration = Mathf.Abs(m_vOriginPos.x - to.x) / ScrollSpeed;
        m_tweenPos.ResetToBeginning();
        m_tweenPos.PlayForward();
    }

    /// <summary>
    /// Stops the scroll and puts the text back at its origin.
    /// </summary>
    protected void ResetToOriginPos()
    {
        if (m_tweenPos != null)
            m_tweenPos.enabled = false;
        if (m_uiWorldNotice != null)
            m_uiWorldNotice.m_Label_SystemInfo.transform.localPosition = m_vOriginPos;
        m_bIsInOriginPos = true;
    }
}

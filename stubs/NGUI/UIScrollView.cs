// Replacement for NGUI (Unity UI plug-in): UIScrollView, UIDragScrollView and SpringPanel; scrolling moves the view's transform and its panel's clipOffset together.
using System;
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
    public delegate void OnDragNotification();

    public OnDragNotification onDragFinished;
    public bool restrictWithinPanel = true;
    public UIProgressBar verticalScrollBar;

    private bool mStarted;
    private Vector3 mStartPosition;
    private Vector2 mStartOffset;

    private UIPanel Panel
    {
        get
        {
            foreach (Component c in gameObject.GetComponents<Component>())
            {
                if (c is UIPanel)
                {
                    return (UIPanel)c;
                }
            }
            return null;
        }
    }

    // The first move records where the view started, which ResetPosition returns to.
    private void Remember()
    {
        if (mStarted)
        {
            return;
        }
        mStarted = true;
        mStartPosition = transform.localPosition;
        UIPanel panel = Panel;
        mStartOffset = panel != null ? panel.clipOffset : Vector2.zero;
    }

    /// <summary>Moves the content by the given offset: the view moves and the clip area follows the opposite way.</summary>
    public void MoveRelative(Vector3 relative)
    {
        Remember();
        transform.localPosition = transform.localPosition + relative;
        UIPanel panel = Panel;
        if (panel != null)
        {
            panel.clipOffset = new Vector2(panel.clipOffset.x - relative.x, panel.clipOffset.y - relative.y);
        }
    }

    /// <summary>Moves the content by an offset given in world units (no scale or rotation is applied).</summary>
    public void MoveAbsolute(Vector3 absolute)
    {
        MoveRelative(absolute);
    }

    public void ResetPosition()
    {
        if (!mStarted)
        {
            return;
        }
        transform.localPosition = mStartPosition;
        UIPanel panel = Panel;
        if (panel != null)
        {
            panel.clipOffset = mStartOffset;
        }
    }

    /// <summary>Nothing is laid out, so the content is always within bounds.</summary>
    public bool RestrictWithinBounds(bool instant)
    {
        return false;
    }
    public bool RestrictWithinBounds(bool instant, bool horizontal, bool vertical) { return RestrictWithinBounds(instant); }

    public void UpdatePosition()
    {
    }

    public void UpdateScrollbars()
    {
    }

    public void OnScrollBar()
    {
    }
}

public class UIDragScrollView : MonoBehaviour
{
}

/// <summary>Springs an object's local position to a target over the frames that follow.</summary>
public class SpringPanel : MonoBehaviour
{
    public Vector3 target = Vector3.zero;
    public float strength = 10f;

    public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPanel sp = go.GetComponent<SpringPanel>();
        if (sp == null)
        {
            sp = go.AddComponent<SpringPanel>();
        }
        sp.target = pos;
        sp.strength = strength;
        sp.enabled = true;
        return sp;
    }

    void Update()
    {
        Vector3 before = transform.localPosition;
        Vector3 after = Vector3.Lerp(before, target, Math.Clamp(strength * Time.deltaTime, 0f, 1f));
        if (Vector3.Distance(after, target) < 0.01f)
        {
            after = target;
            enabled = false;
        }
        transform.localPosition = after;
        UIPanel panel = null;
        foreach (Component c in gameObject.GetComponents<Component>())
        {
            if (c is UIPanel)
            {
                panel = (UIPanel)c;
            }
        }
        if (panel != null)
        {
            Vector3 moved = after - before;
            panel.clipOffset = new Vector2(panel.clipOffset.x - moved.x, panel.clipOffset.y - moved.y);
        }
    }
}

/*
 * Keeps non-UI renderers drawn just in front of or just behind a chosen UI widget by copying that
 * widget's draw-call render queue, plus an offset, onto their materials. The two static helpers
 * add or reuse the component on a GameObject, record the widget and an offset, cache the child
 * renderers and register the component with the widget's nearest UIPanel ancestor.
 * UpdateRenderQueueValue applies the queue, and OnDestroy unregisters the component from that
 * panel. SetTargetRenderQueue is a one-shot setter with no registration.
 */
using UnityEngine;

public class ChangeRenderQueue : MonoBehaviour {

    public UIPanel m_panelParentOfWidget;
    public UIWidget m_widgetInFrontOrBehindOfMe;
    /// <summary>
    /// Added to the widget's draw-call render queue; the helpers set +1 to draw in front and -1 to
    /// draw behind.
    /// </summary>
    public int m_nRenderQueueValueOffset;
    public GameObject m_rendererGO;
    public Renderer[] m_renderer;

    public static void SetTargetRenderQueue(GameObject target, int nRenderQueueValue)
    {
        if (!target) return;

        Renderer[] renderer = target.GetComponentsInChildren<Renderer>();
        for (int i = 0; i < renderer.Length; ++i)
        {
            renderer[i].material.renderQueue = nRenderQueueValue;
        }
    }

    public static void SetGoBeforeTarget(GameObject go, UIWidget target)
    {
        if (!go || !target) return;

        ChangeRenderQueue script = go.GetComponent<ChangeRenderQueue>();
        if (script == null)
        {
            script = go.AddComponent<ChangeRenderQueue>();
        }
        script.m_widgetInFrontOrBehindOfMe = target;
        script.m_nRenderQueueValueOffset = 1;
        script.m_renderer = go.GetComponentsInChildren<Renderer>();
        // Runs after the widget is assigned, because the panel search starts from that widget.
        script.InitParentPanel();

        script.m_rendererGO = go;
    }

    public static void SetGoBehindTarget(GameObject go, UIWidget target)
    {
        if (!go || !target) return;

        ChangeRenderQueue script = go.GetComponent<ChangeRenderQueue>();
        if (script == null)
        {
            script = go.AddComponent<ChangeRenderQueue>();
        }
        script.m_widgetInFrontOrBehindOfMe = target;
        script.m_nRenderQueueValueOffset = -1;
        script.m_renderer = go.GetComponentsInChildren<Renderer>();
        script.InitParentPanel();

        script.m_rendererGO = go;
    }

    public void InitParentPanel()
    {
        if (m_widgetInFrontOrBehindOfMe != null)
        {
            UIWidget current = m_widgetInFrontOrBehindOfMe;
            while (current.parent != null)
            {
                // Compares the exact runtime type, so a subclass of UIPanel does not match and the
                // walk goes on upward.
                if (current.parent.GetType() == typeof(UIPanel))
                {
                    m_panelParentOfWidget = (current.parent as UIPanel);
                    m_panelParentOfWidget.AddChangeRenderQueue(this);
                    break;
                }
                current = current.parent as UIWidget;
            }
        }
    }

    public void UpdateRenderQueueValue()
    {
        if (m_widgetInFrontOrBehindOfMe != null && m_widgetInFrontOrBehindOfMe.drawCall != null && m_renderer != null)
        {
            // Example: a draw call at queue 3000 with offset 1 gives 3001 for every material
            // below.
            int targetRenderQueue = m_widgetInFrontOrBehindOfMe.drawCall.renderQueue + m_nRenderQueueValueOffset;

            // An empty cached array is refilled from m_rendererGO, which picks up renderers added
            // after registration.
            if (m_renderer.Length <= 0 && m_rendererGO != null)
            {
                m_renderer = m_rendererGO.GetComponentsInChildren<Renderer>();
            }

            for (int i = 0; i < m_renderer.Length; ++i)
            {
                if (m_renderer[i] == null || m_renderer[i].materials == null)
                    continue;

                if (m_renderer[i].materials.Length > 0)
                {
                    for (int j = 0; j < m_renderer[i].materials.Length; ++j)
                    {
                        m_renderer[i].materials[j].renderQueue = targetRenderQueue;
                    }
                }
            }
        }
    }

    void OnDestroy()
    {
        // Set only when InitParentPanel found a panel, so a component that was never registered
        // skips removal.
        if (m_panelParentOfWidget != null)
        {
            m_panelParentOfWidget.RemoveChangeRenderQueue(this);
        }
    }
}

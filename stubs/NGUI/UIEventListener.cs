// Replacement for NGUI (Unity UI plug-in): UIEventListener, the per-object input delegates; calling OnClick/OnPress/OnDrag/OnDragEnd delivers an event.
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);
    public delegate void VectorDelegate(GameObject go, Vector2 delta);

    /// <summary>Called with the clicked object on every click whose listener has bPlayBtnMusic set.</summary>
    public static VoidDelegate onClickEvent;

    public VoidDelegate onClick;
    public BoolDelegate onPress;
    public VectorDelegate onDrag;
    public VoidDelegate onDragEnd;

    /// <summary>Kept for the callers; no click cool-down is applied here.</summary>
    public bool bEnableBtnCD = true;
    public bool bPlayBtnMusic = true;
    /// <summary>When set, the delegates receive this object instead of the listener's own.</summary>
    public GameObject m_EvnetOgrObj;

    private GameObject Sender
    {
        get { return m_EvnetOgrObj != null ? m_EvnetOgrObj : gameObject; }
    }

    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        if (listener == null)
        {
            listener = go.AddComponent<UIEventListener>();
        }
        return listener;
    }

    public void OnClick()
    {
        if (bPlayBtnMusic && onClickEvent != null)
        {
            onClickEvent(gameObject);
        }
        if (onClick != null)
        {
            onClick(Sender);
        }
    }

    public void OnPress(bool isPressed)
    {
        if (onPress != null)
        {
            onPress(Sender, isPressed);
        }
    }

    public void OnDrag(Vector2 delta)
    {
        if (onDrag != null)
        {
            onDrag(Sender, delta);
        }
    }

    public void OnDragEnd()
    {
        if (onDragEnd != null)
        {
            onDragEnd(Sender);
        }
    }
}

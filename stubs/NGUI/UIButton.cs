// Replacement for NGUI (Unity UI plug-in): UIButtonColor and UIButton; OnClick runs the button's onClick delegates while
// the button is enabled (isEnabled: its collider on, as in NGUI).
using System.Collections.Generic;
using UnityEngine;

public class UIButtonColor : MonoBehaviour
{
    public enum State
    {
        Normal,
        Hover,
        Pressed,
        Disabled,
    }

    /// <summary>The object whose sprite shows the button's state; the button's own object when unset.</summary>
    public GameObject tweenTarget;

    protected State mState = State.Normal;

    public virtual State state
    {
        get { return mState; }
        set { mState = value; }
    }
}

public class UIButton : UIButtonColor
{
    public List<EventDelegate> onClick = new List<EventDelegate>();

    private string mNormalSprite;
    private string mHoverSprite;
    private string mPressedSprite;
    private string mDisabledSprite;

    void Awake()
    {
        if (tweenTarget == null)
        {
            tweenTarget = gameObject;
        }
    }

    /// <summary>
    /// As in NGUI, the button's collider holds it: off, no click reaches the object (nor its UIEventListener).
    /// A button the prefab gave no collider gets one, as NGUI's buttons all hold one.
    /// </summary>
    public bool isEnabled
    {
        get
        {
            Collider col = HeldCollider();
            return enabled && (col == null || col.enabled);
        }
        set
        {
            Collider col = HeldCollider() ?? gameObject.AddComponent<BoxCollider>();
            col.enabled = value;
            state = value ? State.Normal : State.Disabled;
        }
    }

    // The object's collider, if it holds one (GetComponent would add one to a placeholder).
    private Collider HeldCollider()
    {
        foreach (Component c in GetComponents<Component>())
        {
            if (c is Collider col)
            {
                return col;
            }
        }
        return null;
    }

    public override State state
    {
        get { return mState; }
        set
        {
            mState = value;
            ShowSprite();
        }
    }

    public string normalSprite
    {
        get { return mNormalSprite; }
        set { mNormalSprite = value; ShowSprite(); }
    }

    public string hoverSprite
    {
        get { return mHoverSprite; }
        set { mHoverSprite = value; ShowSprite(); }
    }

    public string pressedSprite
    {
        get { return mPressedSprite; }
        set { mPressedSprite = value; ShowSprite(); }
    }

    public string disabledSprite
    {
        get { return mDisabledSprite; }
        set { mDisabledSprite = value; ShowSprite(); }
    }

    /// <summary>Delivers a click: the onClick delegates run while the button is enabled.</summary>
    public void OnClick()
    {
        if (isEnabled)
        {
            EventDelegate.Execute(onClick);
        }
    }

    // The target's sprite shows the sprite set for the current state, when one is set.
    private void ShowSprite()
    {
        string name = mState == State.Disabled ? mDisabledSprite
            : mState == State.Pressed ? mPressedSprite
            : mState == State.Hover ? mHoverSprite
            : mNormalSprite;
        if (string.IsNullOrEmpty(name) || tweenTarget == null)
        {
            return;
        }
        UISprite sprite = tweenTarget.GetComponent<UISprite>();
        if (sprite != null)
        {
            sprite.spriteName = name;
        }
    }
}

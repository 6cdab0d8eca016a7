// Replacement for NGUI (Unity UI plug-in): UIButtonColor and UIButton; OnClick runs the button's onClick delegates.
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

    private bool mIsEnabled = true;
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

    public bool isEnabled
    {
        get { return mIsEnabled && enabled; }
        set
        {
            mIsEnabled = value;
            state = value ? State.Normal : State.Disabled;
        }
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

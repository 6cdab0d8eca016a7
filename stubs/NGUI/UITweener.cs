// Replacement for NGUI (Unity UI plug-in): UITweener and its Tween* kinds; a tween runs in the frame loop over its duration, then calls its finished delegates.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Drives a component's value from the frame loop: each Update adds Time.deltaTime divided by
/// duration to a 0..1 factor in the play direction, wraps it for Loop or reflects it for PingPong,
/// eases it by method and passes it to the subclass's OnUpdate, which writes the position, scale,
/// rotation, alpha or colour. A Once tween clamps the factor at its end, disables itself and then
/// runs onFinished. The static Begin helpers reuse or add the component and restart it from factor
/// 0.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
    /// <summary>
    /// NGUI's Method also has BounceIn and BounceOut; this stub has only these four, so neither can
    /// be chosen here.
    /// </summary>
    public enum Method
    {
        Linear,
        EaseIn,
        EaseOut,
        EaseInOut,
    }

    public enum Style
    {
        Once,
        Loop,
        PingPong,
    }

    public Method method = Method.Linear;
    public Style style = Style.Once;
    /// <summary>Kept for the callers; the tween itself follows method.</summary>
    public AnimationCurve animationCurve;
    /// <summary>Kept for the callers; the loop's Time.deltaTime drives every tween.</summary>
    public bool ignoreTimeScale = true;
    public float delay;
    public float duration = 1f;
    public int tweenGroup;
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    private float mFactor;
    private float mDirection = 1f;
    private bool mStarted;
    private float mDelayLeft;

    /// <summary>How far the tween has run, 0 (from) to 1 (to).</summary>
    public float tweenFactor
    {
        get { return mFactor; }
    }

    public void SetOnFinished(EventDelegate.Callback del)
    {
        EventDelegate.Set(onFinished, new EventDelegate(del));
    }

    public void SetOnFinished(EventDelegate del)
    {
        EventDelegate.Set(onFinished, del);
    }

    public void AddOnFinished(EventDelegate.Callback del)
    {
        EventDelegate.Add(onFinished, del);
    }

    public void AddOnFinished(EventDelegate del)
    {
        EventDelegate.Add(onFinished, del);
    }

    /// <summary>
    /// This only sets the direction and enables the tween. NGUI's Play also counts the delay again
    /// when the tween was disabled, and it samples at once. Here the first change comes with the
    /// next Update, and a finished Once tween that is replayed skips its delay.
    /// </summary>
    public void Play(bool forward)
    {
        mDirection = forward ? 1f : -1f;
        enabled = true;
    }

    public void PlayForward()
    {
        Play(true);
    }

    public void PlayReverse()
    {
        Play(false);
    }

    /// <summary>Runs the other way from where it is now.</summary>
    public void Toggle()
    {
        Play(mDirection < 0f);
    }

    /// <summary>Goes back to the start of the current direction; the delay counts again.</summary>
    public void ResetToBeginning()
    {
        mStarted = false;
        mFactor = mDirection < 0f ? 1f : 0f;
        Sample(mFactor);
    }

    public abstract void SetStartToCurrentValue();

    protected abstract void OnUpdate(float factor);

    protected void Sample(float factor)
    {
        float f = Math.Clamp(factor, 0f, 1f);
        if (method == Method.EaseIn)
        {
            f = 1f - MathF.Sin(0.5f * MathF.PI * (1f - f));
        }
        else if (method == Method.EaseOut)
        {
            f = MathF.Sin(0.5f * MathF.PI * f);
        }
        else if (method == Method.EaseInOut)
        {
            f = f - MathF.Sin(2f * MathF.PI * f) / (2f * MathF.PI);
        }
        OnUpdate(f);
    }

    void Update()
    {
        float delta = Time.deltaTime;
        if (!mStarted)
        {
            mStarted = true;
            mDelayLeft = delay;
        }
        if (mDelayLeft > 0f)
        {
            mDelayLeft -= delta;
            if (mDelayLeft > 0f)
            {
                return;
            }
            delta = -mDelayLeft;
        }
        float step = duration > 0f ? delta / duration : 1f;
        mFactor += step * mDirection;

        if (style == Style.Loop)
        {
            if (mFactor > 1f)
            {
                mFactor -= MathF.Floor(mFactor);
            }
            else if (mFactor < 0f)
            {
                mFactor += MathF.Ceiling(-mFactor);
            }
        }
        else if (style == Style.PingPong)
        {
            if (mFactor > 1f)
            {
                mFactor = 1f - (mFactor - 1f);
                mDirection = -1f;
            }
            else if (mFactor < 0f)
            {
                mFactor = -mFactor;
                mDirection = 1f;
            }
        }

        if (style == Style.Once && (mDirection > 0f ? mFactor >= 1f : mFactor <= 0f))
        {
            mFactor = Math.Clamp(mFactor, 0f, 1f);
            Sample(mFactor);
            enabled = false;
            EventDelegate.Execute(onFinished);
        }
        else
        {
            Sample(mFactor);
        }
    }

    /// <summary>Gets or adds the tween on go and starts it from its beginning; a duration of 0 jumps to the end at once.</summary>
    protected static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T comp = go.GetComponent<T>();
        if (comp == null)
        {
            comp = go.AddComponent<T>();
        }
        comp.mStarted = false;
        comp.duration = duration;
        comp.mFactor = 0f;
        comp.mDirection = 1f;
        comp.style = Style.Once;
        comp.enabled = true;
        return comp;
    }

    protected static void EndAtOnce(UITweener comp)
    {
        if (comp.duration <= 0f)
        {
            comp.mFactor = 1f;
            comp.Sample(1f);
            comp.enabled = false;
        }
    }
}

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void OnUpdate(float factor)
    {
        transform.localPosition = from * (1f - factor) + to * factor;
    }

    public override void SetStartToCurrentValue()
    {
        from = transform.localPosition;
    }

    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
    {
        TweenPosition comp = Begin<TweenPosition>(go, duration);
        comp.from = go.transform.localPosition;
        comp.to = pos;
        EndAtOnce(comp);
        return comp;
    }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;

    protected override void OnUpdate(float factor)
    {
        transform.localScale = from * (1f - factor) + to * factor;
    }

    public override void SetStartToCurrentValue()
    {
        from = transform.localScale;
    }

    public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
    {
        TweenScale comp = Begin<TweenScale>(go, duration);
        comp.from = go.transform.localScale;
        comp.to = scale;
        EndAtOnce(comp);
        return comp;
    }
}

public class TweenRotation : UITweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void OnUpdate(float factor)
    {
        transform.localRotation = Quaternion.Euler(from * (1f - factor) + to * factor);
    }

    public override void SetStartToCurrentValue()
    {
        from = transform.localRotation.eulerAngles;
    }
}

/// <summary>Fades the UIRect (widget or panel) on the same object.</summary>
public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;

    private UIRect Target
    {
        get
        {
            foreach (Component c in gameObject.GetComponents<Component>())
            {
                if (c is UIRect)
                {
                    return (UIRect)c;
                }
            }
            return null;
        }
    }

    protected override void OnUpdate(float factor)
    {
        UIRect rect = Target;
        if (rect != null)
        {
            rect.alpha = from + (to - from) * factor;
        }
    }

    public override void SetStartToCurrentValue()
    {
        UIRect rect = Target;
        from = rect != null ? rect.alpha : 1f;
    }

    public static TweenAlpha Begin(GameObject go, float duration, float alpha)
    {
        TweenAlpha comp = Begin<TweenAlpha>(go, duration);
        comp.SetStartToCurrentValue();
        comp.to = alpha;
        EndAtOnce(comp);
        return comp;
    }
}

/// <summary>Colours the UIWidget on the same object.</summary>
public class TweenColor : UITweener
{
    public Color from = Color.white;
    public Color to = Color.white;

    private UIWidget Target
    {
        get
        {
            foreach (Component c in gameObject.GetComponents<Component>())
            {
                if (c is UIWidget)
                {
                    return (UIWidget)c;
                }
            }
            return null;
        }
    }

    protected override void OnUpdate(float factor)
    {
        UIWidget widget = Target;
        if (widget != null)
        {
            widget.color = new Color(from.r + (to.r - from.r) * factor, from.g + (to.g - from.g) * factor,
                from.b + (to.b - from.b) * factor, from.a + (to.a - from.a) * factor);
        }
    }

    public override void SetStartToCurrentValue()
    {
        UIWidget widget = Target;
        from = widget != null ? widget.color : Color.white;
    }
}

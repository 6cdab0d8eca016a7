// Replacement for NGUI (Unity UI plug-in): UIPlayTween, plays the tweens of one group on a target and calls its finished delegates when all have ended.
using System.Collections.Generic;
using UnityEngine;

public class UIPlayTween : MonoBehaviour
{
    /// <summary>The object whose tweens play; this object when unset.</summary>
    public GameObject tweenTarget;
    public int tweenGroup;
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    private int mActive;

    /// <summary>Plays the target's tweens of tweenGroup; with none to play, the finished delegates run at once.</summary>
    public void Play(bool forward)
    {
        GameObject go = tweenTarget != null ? tweenTarget : gameObject;
        List<UITweener> tweens = new List<UITweener>();
        foreach (Component c in go.GetComponents<Component>())
        {
            UITweener tw = c as UITweener;
            if (tw != null && tw.tweenGroup == tweenGroup)
            {
                tweens.Add(tw);
            }
        }
        mActive = tweens.Count;
        if (mActive == 0)
        {
            EventDelegate.Execute(onFinished);
            return;
        }
        foreach (UITweener tw in tweens)
        {
            EventDelegate.Add(tw.onFinished, new EventDelegate(OnTweenFinished), true);
            tw.Play(forward);
        }
    }

    private void OnTweenFinished()
    {
        if (--mActive == 0)
        {
            EventDelegate.Execute(onFinished);
        }
    }
}

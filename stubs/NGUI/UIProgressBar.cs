// Replacement for NGUI (Unity UI plug-in): UIProgressBar, UISlider and UIScrollBar; a value from 0 to 1 and the delegates told of its changes.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
    public List<EventDelegate> onChange = new List<EventDelegate>();
    public UIWidget foregroundWidget;

    private float mValue = 1f;

    /// <summary>Clamped to 0..1; a change runs the onChange delegates.</summary>
    public float value
    {
        get { return mValue; }
        set
        {
            float v = Math.Clamp(value, 0f, 1f);
            if (v == mValue)
            {
                return;
            }
            mValue = v;
            EventDelegate.Execute(onChange);
        }
    }
}

public class UISlider : UIProgressBar
{
}

public class UIScrollBar : UISlider
{
    private float mBarSize = 1f;

    public float barSize
    {
        get { return mBarSize; }
        set { mBarSize = Math.Clamp(value, 0f, 1f); }
    }
}

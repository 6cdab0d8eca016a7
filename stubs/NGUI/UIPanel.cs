// Replacement for NGUI (Unity UI plug-in): UIPanel, UIRoot and UICamera, kept as data; nothing is drawn or clipped.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIPanel : UIRect
{
    public int depth;
    public Vector2 clipOffset = Vector2.zero;

    private float mAlpha = 1f;
    // The clip area before clipOffset: centre x, y, width, height (the UI's design size).
    private Vector4 mBaseClipRegion = new Vector4(0f, 0f, 1136f, 640f);
    private readonly List<MonoBehaviour> mChangeRenderQueues = new List<MonoBehaviour>();

    public override float alpha
    {
        get { return mAlpha; }
        set { mAlpha = Math.Clamp(value, 0f, 1f); }
    }

    /// <summary>The clip area moved by clipOffset: centre x, y, width, height.</summary>
    public Vector4 finalClipRegion
    {
        get { return new Vector4(mBaseClipRegion.x + clipOffset.x, mBaseClipRegion.y + clipOffset.y, mBaseClipRegion.z, mBaseClipRegion.w); }
    }

    public Vector2 GetViewSize()
    {
        return new Vector2(mBaseClipRegion.z, mBaseClipRegion.w);
    }

    /// <summary>Asks for a redraw; nothing is drawn.</summary>
    public void SetDirty()
    {
    }

    /// <summary>Registers a script that follows the panel's render queue (the panel has no draw calls, so it is only kept).</summary>
    public void AddChangeRenderQueue(MonoBehaviour script)
    {
        if (!mChangeRenderQueues.Contains(script))
        {
            mChangeRenderQueues.Add(script);
        }
    }

    public void RemoveChangeRenderQueue(MonoBehaviour script)
    {
        mChangeRenderQueues.Remove(script);
    }
}

public class UIRoot : MonoBehaviour
{
    public int manualHeight = 640;

    /// <summary>UI units per screen pixel.</summary>
    public float pixelSizeAdjustment
    {
        get { return Screen.height > 0 ? (float)manualHeight / Screen.height : 1f; }
    }
}

public class UICamera : MonoBehaviour
{
    /// <summary>The object under the pointer; nothing is hovered unless the player or a test sets it.</summary>
    public static GameObject hoveredObject;
}

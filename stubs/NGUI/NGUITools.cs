// Replacement for NGUI (Unity UI plug-in): NGUITools and NGUIMath, helpers that make, show and measure UI objects.
using System;
using UnityEngine;

public static class NGUITools
{
    /// <summary>A new empty child of parent, at the parent's origin and on its layer.</summary>
    public static GameObject AddChild(GameObject parent)
    {
        GameObject go = new GameObject("GameObject");
        Attach(parent, go);
        return go;
    }

    /// <summary>A new child of parent, named after T, holding a new T.</summary>
    public static T AddChild<T>(GameObject parent) where T : Component
    {
        GameObject go = AddChild(parent);
        go.name = typeof(T).Name;
        return go.AddComponent<T>();
    }

    /// <summary>A copy of prefab (keeping the prefab's name) as a child of parent, at the parent's origin and on its layer.</summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = UnityEngine.Object.Instantiate(prefab) as GameObject;
        go.name = prefab.name;
        Attach(parent, go);
        return go;
    }

    private static void Attach(GameObject parent, GameObject go)
    {
        if (parent == null)
        {
            return;
        }
        Transform t = go.transform;
        t.parent = parent.transform;
        t.localPosition = Vector3.zero;
        t.localRotation = Quaternion.identity;
        t.localScale = Vector3.one;
        go.layer = parent.layer;
    }

    /// <summary>A new child of go holding a sprite drawn above go's other widgets.</summary>
    public static UISprite AddSprite(GameObject go, UIAtlas atlas, string spriteName)
    {
        int depth = -1;
        foreach (UIWidget w in go.GetComponentsInChildren<UIWidget>(true))
        {
            depth = Math.Max(depth, w.depth);
        }
        GameObject child = AddChild(go);
        child.name = "Sprite";
        UISprite sprite = child.AddComponent<UISprite>();
        sprite.atlas = atlas;
        sprite.spriteName = spriteName;
        sprite.depth = depth + 1;
        return sprite;
    }

    public static void SetActive(GameObject go, bool state)
    {
        if (go != null)
        {
            go.SetActive(state);
        }
    }

    /// <summary>Destroys an object; for a GameObject or Transform the whole object leaves its parent at once and is destroyed.</summary>
    public static void Destroy(UnityEngine.Object obj)
    {
        if (obj == null)
        {
            return;
        }
        if (obj is Transform)
        {
            obj = ((Transform)obj).gameObject;
        }
        GameObject go = obj as GameObject;
        if (go != null)
        {
            go.transform.parent = null;
        }
        UnityEngine.Object.Destroy(obj);
    }
}

public static class NGUIMath
{
    /// <summary>
    /// The box around every widget under content, in relativeTo's units: each widget's place is
    /// the sum of local positions up to relativeTo (scale and rotation are not applied).
    /// </summary>
    public static Bounds CalculateRelativeWidgetBounds(Transform relativeTo, Transform content)
    {
        UIWidget[] widgets = content.GetComponentsInChildren<UIWidget>();
        if (widgets.Length == 0)
        {
            return new Bounds(Vector3.zero, Vector3.zero);
        }
        Vector3 min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
        Vector3 max = new Vector3(float.MinValue, float.MinValue, float.MinValue);
        foreach (UIWidget w in widgets)
        {
            Vector3 pos = Vector3.zero;
            for (Transform t = w.transform; t != null && t != relativeTo; t = t.parent)
            {
                pos += t.localPosition;
            }
            Vector4 d = w.drawingDimensions;
            min = new Vector3(Math.Min(min.x, pos.x + d.x), Math.Min(min.y, pos.y + d.y), Math.Min(min.z, pos.z));
            max = new Vector3(Math.Max(max.x, pos.x + d.z), Math.Max(max.y, pos.y + d.w), Math.Max(max.z, pos.z));
        }
        return new Bounds((min + max) * 0.5f, max - min);
    }
}

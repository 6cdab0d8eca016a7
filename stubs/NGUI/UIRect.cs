// Replacement for NGUI (Unity UI plug-in): UIRect and UIWidget, the state every widget keeps (colour, alpha, depth, size).
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
    public abstract float alpha { get; set; }

    /// <summary>The nearest UIRect on an ancestor of this object, or null.</summary>
    public UIRect parent
    {
        get
        {
            for (Transform t = transform.parent; t != null; t = t.parent)
            {
                foreach (Component c in t.gameObject.GetComponents<Component>())
                {
                    UIRect rect = c as UIRect;
                    if (rect != null)
                    {
                        return rect;
                    }
                }
            }
            return null;
        }
    }

    /// <summary>Anchors are not laid out: nothing is drawn.</summary>
    public void UpdateAnchors()
    {
    }
}

/// <summary>The material batch a widget is drawn in; nothing is drawn, so widgets have none.</summary>
public class UIDrawCall : MonoBehaviour
{
    public int renderQueue = 3000;
}

public class UIWidget : UIRect
{
    public Color color = Color.white;
    public int depth;
    public int width = 100;
    public int height = 100;

    public UIDrawCall drawCall
    {
        get { return null; }
    }

    public override float alpha
    {
        get { return color.a; }
        set { color.a = value; }
    }

    public Vector2 localSize
    {
        get { return new Vector2(width, height); }
    }

    /// <summary>Left, bottom, right and top edges in local space, the widget centred on its pivot.</summary>
    public Vector4 drawingDimensions
    {
        get { return new Vector4(-width * 0.5f, -height * 0.5f, width * 0.5f, height * 0.5f); }
    }

    public void SetDimensions(int w, int h)
    {
        width = w;
        height = h;
    }
}

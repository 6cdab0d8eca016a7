// Stand-in for the Unity engine (UnityEngine): the immediate-mode GUI and fonts; calls keep their values and draw nothing.
namespace UnityEngine
{
    public class Font : Object
    {
    }

    public enum TextAnchor
    {
        MiddleCenter = 4,
    }

    public class GUIStyleState
    {
        public Texture2D background;
        public Color textColor = Color.black;
    }

    public class GUIStyle
    {
        public int fontSize;
        public TextAnchor alignment;
        public GUIStyleState normal = new GUIStyleState();

        public GUIStyle()
        {
        }

        public GUIStyle(GUIStyle other)
        {
            fontSize = other.fontSize;
            alignment = other.alignment;
            normal.background = other.normal.background;
            normal.textColor = other.normal.textColor;
        }
    }

    public class GUISkin : Object
    {
        public GUIStyle label = new GUIStyle();
    }

    public sealed class GUILayoutOption
    {
    }

    public static class GUI
    {
        public delegate void WindowFunction(int id);

        public static Color color = Color.white;
        public static GUISkin skin = new GUISkin();

        // Nothing is drawn, so the window stays where it is and its contents are not laid out.
        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
        {
            return clientRect;
        }

        public static void DragWindow(Rect position)
        {
        }

        public static void Label(Rect position, string text, GUIStyle style)
        {
        }
    }

    public static class GUILayout
    {
        /// <summary>
        /// The width and height are dropped here; in Unity the option carries them into the layout.
        /// </summary>
        public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }
        public static GUILayoutOption Height(float height) { return new GUILayoutOption(); }

        public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options)
        {
            return scrollPosition;
        }

        public static void EndScrollView()
        {
        }

        public static void Label(string text, GUIStyle style, params GUILayoutOption[] options)
        {
        }
    }
}

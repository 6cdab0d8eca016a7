/*
 * Sizes the attached camera so that its visible width stays fixed whatever the screen shape. At
 * Start it reads the screen's pixel dimensions and derives orthographicSize from their aspect
 * ratio. The camera's own pixel size is used unless the editor Game view's fixed resolution can be
 * read through reflection. The Camera component is found lazily and cached on first use. The
 * reflection helper keeps two static flags that are shared by every instance.
 */
using UnityEngine;

public class LHSplashCamera : MonoBehaviour
{
    /// <summary>
    /// Filled on the first access of UnityCamera. While no Camera is found it stays null, so each
    /// later access searches again and logs the error again.
    /// </summary>
    private Camera _unityCamera = null;
    private Camera UnityCamera
    {
        get
        {
            if (_unityCamera == null)
            {
                _unityCamera = GetComponent<Camera>();
                if (_unityCamera == null)
                {
                    Debug.LogError("A unity camera must be attached to the GameCamera script");
                }
            }
            return _unityCamera;
        }
    }

    public Camera ScreenCamera
    {
        get
        {
            return UnityCamera;
        }
    }

    void Awake()
    {

    }

    // Use this for initialization
    void Start()
    {
        // An orthographic camera's visible width is 2 × orthographicSize × aspect, so the size set
        // below always gives a width of 12.8 world units. At 1920×1080 the aspect is 1.778, so the
        // size is 12.8 / 1.778 / 2 = 3.6, and 3.6 × 2 × 1.778 = 12.8.
        Vector2 pixelDim = GetScreenPixelDimensions();
        ILog.Warn("ScreenPixe  " + pixelDim.x.ToString() + " : " + pixelDim.y.ToString());

        //以16:9标准宽度调整相机大小
        ScreenCamera.orthographicSize = 1280/100f / (pixelDim.x / pixelDim.y) / 2;
    }

    void Update()
    {

    }
    Vector2 GetScreenPixelDimensions()
    {
        // Starts from the camera's own pixel size. The editor values replace it only when both are
        // non-zero, so aspect-only Game view modes, which report 0 for width and height, keep the
        // camera size, as does any failed lookup.
        Vector2 resolution = new Vector2(ScreenCamera.pixelWidth, ScreenCamera.pixelHeight);

        float gameViewX, gameViewY, gameViewAspectRatio;
        if (Editor__GetGameViewSize(out gameViewX, out gameViewY, out gameViewAspectRatio))
        {
            if (gameViewX != 0f && gameViewY != 0f)
            {
                resolution.x = gameViewX;
                resolution.y = gameViewY;
            }
        }

        return resolution;
    }


    #region Editor stuff
    /// <summary>
    /// Cleared at the start of every call and set when that call throws, so it describes only the
    /// most recent lookup.
    /// </summary>
    public static bool Editor__gameViewReflectionError = false;
    /// <summary>
    /// Limits the error log to the first failure; nothing here ever clears it.
    /// </summary>
    static bool Editor__getGameViewSizeError = false;
    /// <summary>
    /// Every path assigns all three out values. False always comes with all zeros; true means at
    /// least one value is non-zero.
    /// </summary>
    public static bool Editor__GetGameViewSize(out float width, out float height, out float aspect)
    {
        try
        {
            // reset these to false initially because if above code changes and we have a breaking change
            // after a Unity update, returning dummy data is seriously tedious on QA / play testing the whole game
            Editor__gameViewReflectionError = false;
            // Type.GetType returns null when the editor assembly is not loaded, as in a player
            // build. The next line then throws, and the catch below turns that into a false
            // result.
            System.Type T = System.Type.GetType("UnityEditor.GameView,UnityEditor");
            var T_GetMainGameView = T.GetMethod("GetMainGameView", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static);
            var gameview = T_GetMainGameView.Invoke(null, null);
            if (gameview == null)
            {
                width = height = aspect = 0f;
                return false;
            }

            // Handles two layouts of the editor internals. When this static field is absent, the
            // size comes from the view's currentGameViewSize object. Otherwise it comes from
            // static arrays indexed by the view's m_AspectRatio.
            var gameViewSizeModesField = T.GetField("s_viewModeResolutions", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static);
            if (gameViewSizeModesField == null)
            {
                var currentGameViewSizeProperty = T.GetProperty("currentGameViewSize", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
                System.Object gvsize = currentGameViewSizeProperty.GetValue(gameview, null);


                var gvsizetype = gvsize.GetType();
                int displayWidth = (int)gvsizetype.GetProperty("width").GetValue(gvsize, null);
                int displayHeight = (int)gvsizetype.GetProperty("height").GetValue(gvsize, null);

                int gameViewSizeType = (int)gvsizetype.GetProperty("sizeType").GetValue(gvsize, null); // 0 = aspect, 1 = width/height (fixed res)
                // Aspect-only modes return just the ratio of the stored width and height, with
                // width and height zeroed so that callers keep their own resolution.
                if (displayWidth == 0 || displayHeight == 0)
                {
                    width = height = aspect = 0f;
                    return false;
                }
                else if (gameViewSizeType == 0)
                {
                    height = width = 0f;
                    aspect = (float)displayWidth / (float)displayHeight;
                    return true;
                }
                else
                {
                    width = displayWidth;
                    height = displayHeight;
                    aspect = (float)displayWidth / (float)displayHeight;
                    return true;
                }
            }
            else
            {
                var gameViewSizes = (UnityEngine.Vector2[])gameViewSizeModesField.GetValue(null);
                var gameViewAspects = (float[])T.GetField("s_viewModeAspects", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static).GetValue(null);
                var gameViewAspectStrings = (string[])T.GetField("s_viewModeAspectStrings", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static).GetValue(null);

                // If any of the arrays is null, control falls through to the zeroed false result
                // at the end.
                if (gameview != null && gameViewAspectStrings != null && gameViewSizes != null && gameViewAspects != null)
                {
                    var currentGameViewAspectRatio = (int)T.GetField("m_AspectRatio", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic).GetValue(gameview);
                    var currentGameViewAspectRatioString = gameViewAspectStrings[currentGameViewAspectRatio];
                    width = gameViewSizes[currentGameViewAspectRatio].x;
                    height = gameViewSizes[currentGameViewAspectRatio].y;
                    aspect = gameViewAspects[currentGameViewAspectRatio];
                    if (width == 0f && height == 0f && aspect == 0f)
                        return false;
                    return true;
                }
            }
        }
        catch (System.Exception ex)
        {
            if (Editor__getGameViewSizeError == false)
            {
                Debug.LogError("GameCamera.GetGameViewSize - has a Unity update broken this?\n" + "This is not a fatal error !\n" + ex.ToString());
                Editor__getGameViewSizeError = true; // so that the error is only throw on the first exception, not every update
            }
            Editor__gameViewReflectionError = true;
        }

        width = height = aspect = 0f;
        return false;
    }
    #endregion
}

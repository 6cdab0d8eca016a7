/*
 * Lazily created singleton that locates the scene's UI root and cameras and forwards screen
 * adaptation to a ScreenAdapt it owns. InitUIRoot must run before the other members, as most of
 * them dereference gameObject, the cameras or m_adapt without checks; SetResolution is the one
 * that tolerates a missing adapter. PreformanceStrategy calls SetResolution, after which the
 * OnResetScreenAdpt listener runs.
 */
using UnityEngine;
public class GUIRoot
{
    private static GUIRoot _install;

    public GameObject gameObject;
    public UIFont uifont;
    public Font ambfont;
    public GameObject ui_2D_Camera;
    public GameObject ui_bg_Camera;
    public UIAtlas[] atlas;
	private ScreenAdapt m_adapt;
    public UIPreAtlas uiPreAtlas;

    public static ResetScreenAdpt OnResetScreenAdpt = null;//用于重新设置屏幕适配

    public void InitUIRoot()
    {
        // The root must be named "uiRoot" with a child "UI_2D_Camera", and a separate
        // "UI_BG_Camera" must exist; both roots survive scene loads.
        UnityEngine.Object guiobj = GameObject.Find("uiRoot");
        gameObject = guiobj as GameObject;
        ui_2D_Camera = gameObject.transform.FindChild("UI_2D_Camera").gameObject;
        ui_bg_Camera = GameObject.Find("UI_BG_Camera").gameObject;

        GameObject.DontDestroyOnLoad(ui_bg_Camera);
        GameObject.DontDestroyOnLoad(guiobj);
            
        m_adapt = new ScreenAdapt();
    }

    public void InitAdapt()
    {
        m_adapt.InitLogin();
    }

    public void SetResolution()
    {
        if (m_adapt != null)
        {
            // The listener runs only after the adapter has applied the resolution, and not at all
            // before InitUIRoot.
            m_adapt.SetResolution();

            if (OnResetScreenAdpt != null)
                OnResetScreenAdpt();
        }
    }

    public Transform transform
    {
        get
        {
            return gameObject.transform;
        }
    }

    public ScreenAdapt GetScreenAdapt()
    {
        return m_adapt;
    }

    public void SetCameraFov()
    {
        m_adapt.SetCameraFov();
    }

    public void InitUIBg()//设置ui上下黑色区域
    {
        Transform bgUp = ui_bg_Camera.transform.FindChild("BG_Up");
        Transform bgBottom = ui_bg_Camera.transform.FindChild("BG_Bottom");

        Camera camera = ui_2D_Camera.GetComponent<Camera>();
        float height = camera.pixelHeight;
        float screen_height = Screen.height;

        // Scales 320 by the camera's share of screen height; e.g. a 720-pixel camera on a 720
        // screen gives 320 and puts the bars at plus and minus 380, a 720-pixel camera on an 800
        // screen gives 288.
        float orthsize = height * 320.0f / screen_height;

        bgUp.localPosition = new Vector3(ui_bg_Camera.transform.localPosition.x,
            orthsize + 60, 0);

        bgBottom.localPosition = new Vector3(ui_bg_Camera.transform.localPosition.x,
            -orthsize - 60, 0);
    }

    public void SetUIBgCamera(bool bflag = false)
    {
        // Skipped when the camera is already in the requested state; calling with no argument
        // hides it.
        if (bflag == ui_bg_Camera.activeSelf)
            return;

        ui_bg_Camera.SetActive(bflag);
    }

    public static GUIRoot Instance
    {
        get
        {
            if (_install == null)
            {
                _install = new GUIRoot();
            }
            return _install;
        }
    }

    public float m_fDesignW
    {
        get
        {
            return m_adapt.m_fDesignW;
        }
    }

    public float m_fDesignH
    {
        get
        {
            return m_adapt.m_fDesignH;
        }
    }

    public int m_fRealityW
    {
        get
        {
            return m_adapt.m_fRealityW;
        }
    }

    public int m_fRealityH
    {
        get
        {
            return m_adapt.m_fRealityH;
        }
    }

    public void ExceptionSceneAdapt(Camera camera)
    {
        m_adapt.ExceptionMapSceneAdapt(camera);
    }

    public UIAtlas GetAtlas(string atlasName)
    {
        UIAtlas uiAtlas = null;
        if(null == atlas)
        {
            return uiAtlas;
        }

        // Linear search by object name that skips null slots; returns the first match, or null
        // when the array is null or nothing matches.
        for(int i = 0; i < atlas.Length; ++i)
        {
            uiAtlas = atlas[i];
            if(null == uiAtlas)
            {
                continue;
            }

            if( uiAtlas.name == atlasName)
            {
                return uiAtlas;
            }
        }
        return null;
    }
}

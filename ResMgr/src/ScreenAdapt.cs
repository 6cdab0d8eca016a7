/*
 * Fits the 1136x640 design layout to the device screen. The constructor reads the screen size and
 * runs PreInit, which derives the ratios, resets camera rects, picks an adaptation mode in
 * AdaptiveUI and applies it in SetCameraFov. SetCameraFov must follow AdaptiveUI because it
 * branches on m_bUseCameraFov. In rect mode cameras get a centred, letterboxed viewport. Otherwise
 * UIRoot height and camera fields of view are scaled by m_fDSRatio, with per-camera base values so
 * that repeated passes do not compound.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

//屏幕适配控制
public class ScreenAdapt
{
    public bool m_bUseFullScreen;//是否使用全屏(黑边适配)
    public bool m_bUseCameraFov;//UICamera是否使用Fov适配

    public int m_fDesignW = 1136;//1136
    public int m_fDesignH = 640;//开发设备
    public int m_fScreenW;//设备分辨率
    public int m_fScreenH;

    public int m_fRealityW;//真实适配范围
    public int m_fRealityH;
    public float m_fScreenRatio;//设备屏幕比例
    public float m_fDesignRatio;//设计屏幕比例
    /// <summary>
    /// Above 1 when the screen is narrower than the design; for 1024x768 it is 1.775 / 1.333 ≈
    /// 1.331.
    /// </summary>
    public float m_fDSRatio;//设计/设备 比例差

    public float m_fAdaptDeltaX;//屏幕角落位置
    public float m_fAdaptDeltaY;//物体游戏坐标 - 屏幕变化量
    public float Foh = 1f;//横向占比
    public float Fov;//纵向占比
    private int m_fDefaultScreenW;
    private int m_fDefaultScreenH;
    UIRoot _UIRoot;

    Dictionary<string, float> fieldOfViewDict;
    

    /// <summary>
    /// Needs GUIRoot.Instance to carry a UIRoot component; the starting size is kept as the default
    /// that SetResolution scales from.
    /// </summary>
    public ScreenAdapt()
    {
        _UIRoot = GUIRoot.Instance.gameObject.GetComponent<UIRoot>();
        fieldOfViewDict = new Dictionary<string, float>();
        m_fDefaultScreenW = m_fScreenW = Screen.width;
        m_fDefaultScreenH = m_fScreenH = Screen.height;
        PreInit();
    }
    #region 初始化
    void PreInit()
    {
        m_fScreenRatio = Convert.ToSingle(m_fScreenW) / m_fScreenH;
        m_fDesignRatio = Convert.ToSingle(m_fDesignW) / m_fDesignH;
        m_fDSRatio = m_fDesignRatio / m_fScreenRatio;
        UpdateRealityScreen();
        Init();
        SetCameraFov(-1f, false);
    }
    /// <summary>
    /// 所有界面功能的初始化(主')
    /// </summary>
    private void Init()
    {
        ResetCamera();
        AdaptiveUI();
    }
    /// <summary>
    /// 登录界面功能的初始话
    /// </summary>
    public void InitLogin()
    {
        // In field-of-view mode this rebuilds the dictionary and gives every remaining camera 22.3
        // times m_fDSRatio; rect mode ignores the value.
        Init();
        SetCameraFov(22.3f, true);
    }
    #endregion
    /// <summary>
    /// 真实游戏窗口(音频、相机等)
    /// </summary>
    public void UpdateRealityScreen()
    {
        // Only the short side changes: 1024x768 gives about 1136x852 (640 x 1.331), and 2400x1080
        // gives a width of about 1136 x 2.222 / 1.775 ≈ 1422.
        m_fRealityW = m_fDesignW;
        m_fRealityH = m_fDesignH;
        //~~根据屏幕需求(自适应宽 or 自适应高),更新真实游戏窗口
        if (m_fDesignRatio > m_fScreenRatio)
        {
            m_fRealityH = (int)(m_fDesignH * m_fDSRatio);
        }
        else if (m_fDesignRatio < m_fScreenRatio)
        {
            m_fRealityW = (int)((m_fDesignW * m_fScreenRatio) / m_fDesignRatio);
        }
    }
    /// <summary>
    /// UI适配相关
    /// </summary>
    private void AdaptiveUI()
    {
        // For 1024x768, Fov = (640/1136) / (768/1024) ≈ 0.751, leaving bands about 0.124 high
        // above and below; Foh keeps its earlier value unless Fov exceeds 1.
        if (!m_bUseFullScreen && m_fScreenRatio < 1.5f)
        {
            m_bUseCameraFov = true;
            float designFov = Convert.ToSingle(m_fDesignH) / m_fDesignW;
            float screenFov = Convert.ToSingle(m_fScreenH) / m_fScreenW;
            Fov = designFov / screenFov;
            if (Fov > 1)
            {
                Foh = 1 / Fov;
                Fov = 1;
            }
        }
        else
        {
            m_bUseCameraFov = false;
            GUIRoot.Instance.ui_2D_Camera.camera.rect = new Rect(0, 0, 1, 1);
            //仅适配UI(UI为2D，由于任意分辨率 N -> 5:4(第一个5) -> 16:10(第二个5) -> 16:9，cameraFov无法适配，只能通过UI适配)
            if (m_fScreenRatio < m_fDesignRatio)//分辨率适配顶格之前
            {
                //UI画布调整
                _UIRoot.manualHeight = (int)(m_fDesignH * m_fDSRatio);
                //设定UI缩放影响，以此让UI像素满足设计限制
                float fDSDelta = (m_fDSRatio - 1) * 0.5f;
                // For 1280x800 (ratio 1.6), m_fDSRatio ≈ 1.109, the canvas height becomes about
                // 710, and m_fAdaptDeltaY = 640 x 0.0547 ≈ 35.
                m_fAdaptDeltaX = 0;
                m_fAdaptDeltaY = m_fDesignH * fDSDelta;
            }
            else if (m_fScreenRatio > m_fDesignRatio)//分辨率适配顶格之后
            {
                //设定UI缩放影响，以此让UI像素满足设计限制
                float fDSDelta = (1 - m_fScreenRatio / m_fDesignRatio) * 0.5f;
                // Wider screens give a negative delta: for ratio 2.222, (1 - 1.252) x 0.5 ≈
                // -0.126, so m_fAdaptDeltaX ≈ -143. Equal ratios leave both deltas unchanged.
                m_fAdaptDeltaX = m_fDesignW * fDSDelta;
                m_fAdaptDeltaY = 0;
            }
        }
    }
    /// <summary>
    /// 屏幕适配(视野调整)
    /// </summary>
    /// <param name="fieldOfView">视野调整</param>
    /// <param name="bInit">重置视野</param>
    public void SetCameraFov(float fieldOfView = -1, bool bInit = true)
    {
        // Each camera except UI_BG_Camera and the 2D UI camera ends at its base times m_fDSRatio,
        // e.g. 60 x 1.331 ≈ 79.9. With bInit the dictionary is refilled from current values, and
        // Add throws if two cameras share a name. Without bInit, a recorded camera reuses its
        // stored base and ignores fieldOfView.
        if (!m_bUseCameraFov)//不用fov方式适配屏幕时
        {
            if (bInit)
                fieldOfViewDict.Clear();

            Camera[] cameras = Camera.allCameras;
            foreach (Camera camera in cameras)
            {
                if (camera.name == "UI_BG_Camera") continue;
                if (camera == GUIRoot.Instance.ui_2D_Camera.camera) continue;
                float baseFov;
                if (bInit)
                {
                    fieldOfViewDict.Add(camera.name, camera.fieldOfView);
                    fieldOfView = (fieldOfView == -1) ? camera.fieldOfView : fieldOfView;
                    baseFov = fieldOfView;
                }
                else if (fieldOfViewDict.ContainsKey(camera.name))
                    fieldOfViewDict.TryGetValue(camera.name, out baseFov);
                else 
                {
                    baseFov = (fieldOfView == -1) ? camera.fieldOfView : fieldOfView;
                    fieldOfViewDict[camera.name] = camera.fieldOfView;
                }
                camera.fieldOfView = baseFov * m_fDSRatio;
            }
        }
        else//用fov方式适配屏幕
        {
            // Here fieldOfView is ignored, and every camera except UI_BG_Camera, the 2D UI camera
            // included, gets the same centred viewport.
            Camera[] cameras = Camera.allCameras;
            foreach (Camera camera in cameras)
            {
                if (camera.name == "UI_BG_Camera") continue;
                camera.rect = new Rect((1 - Foh) / 2, (1 - Fov) / 2, Foh, Fov);
            }
        }
    }
    /// <summary>
    /// 摄像机屏幕显示占比重置
    /// </summary>
    private void ResetCamera()
    {
        foreach (Camera camera in Camera.allCameras)
        {
            camera.rect = new Rect(0, 0, 1, 1);
        }
    }
    /// <summary>
    /// 非战斗场景下（登录、选角），个别相机无法通过fieldOfView进行适配时，需要通过rect来适配
    /// </summary>
    public void ExceptionMapSceneAdapt(Camera camera)
    {
        if (camera == null) return;
        if (camera.name == "UI_BG_Camera") return;
        if (!m_bUseCameraFov)
        {
            // Fixed base of 30, scaled the same way as the other cameras; kept as the camera's
            // base so that SetCameraFov does not scale the scaled value again.
            fieldOfViewDict[camera.name] = 30;
            camera.fieldOfView = 30 * m_fDSRatio;
        }
        else
        {
            camera.rect = new Rect((1 - Foh) / 2, (1 - Fov) / 2, Foh, Fov);
        }
    }
    public void SetResolution()
    {
        // Scales from the size captured at construction, so repeated calls do not shrink
        // cumulatively; 1920x1080 becomes 1344x756 on Low. Any other level keeps the current size.
        switch (PreformanceStrategy.Instance.customPreformanceLv)
        {
            case ePreformanceLv.Low:
                m_fScreenW = (int)(m_fDefaultScreenW * 0.7);
                m_fScreenH = (int)(m_fDefaultScreenH * 0.7);
                break;
            case ePreformanceLv.Middle:
                m_fScreenW = (int)(m_fDefaultScreenW * 0.85);
                m_fScreenH = (int)(m_fDefaultScreenH * 0.85);
                break;
            case ePreformanceLv.High:
                m_fScreenW = m_fDefaultScreenW;
                m_fScreenH = m_fDefaultScreenH;
                break;
        }
        // The false argument requests windowed mode; PreInit then reapplies the adaptation for the
        // new size.
        Screen.SetResolution(m_fScreenW, m_fScreenH,false);
        PreInit();
    }
}

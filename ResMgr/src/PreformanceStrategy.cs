/*
 * Singleton holding the performance level, energy-saving and shadow settings, persisted in
 * PlayerPrefs. Init reads the device memory and saved preferences, picks a level and applies it.
 * SetPreformanceLv stores a new level and reapplies frame rate, shadow flag and UI resolution
 * through GUIRoot. EffUtil reads customPreformanceLv and bChangPreformance from the same instance
 * to filter effect nodes.
 */
using System.Runtime.InteropServices;
using UnityEngine;

public class PreformanceStrategy
{
    public bool bSupport = true;
    public ePreformanceLv memoryPreformanceLv = ePreformanceLv.High;
    public ePreformanceLv customPreformanceLv = ePreformanceLv.High;
    private ePreformanceLv machePreformanceLv = ePreformanceLv.High;
    public string deviceUniqueIdentifier;
    public bool bShadowOn;

    /// <summary>
    /// Set to true when a higher level is chosen; no shown code clears it.
    /// </summary>
    public bool bChangPreformance;

    public static readonly string EnergyConserving = "EnergyConserving";
    public static readonly string RealTimeShadowON = "RealTimeShadowON";
    public bool m_bEnergyConserving;
    public bool m_bRealTimeShadowON;

    public void Init()
    {
        // 一直显示
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        deviceUniqueIdentifier = SystemInfo.deviceUniqueIdentifier;

        memoryPreformanceLv = GetAndroidMemoryLv();
        machePreformanceLv = GetAndroidDeviceLv();

        // Energy saving defaults to on (1) when no preference exists, and only a stored 1 keeps it
        // on.
        int energyConserving = 1;
        if (PlayerPrefs.HasKey(EnergyConserving))
        {
            energyConserving = PlayerPrefs.GetInt(EnergyConserving);
        }
        m_bRealTimeShadowON = false;   //默认的情况下没有shadow     

        if (PlayerPrefs.HasKey(RealTimeShadowON))
        {
            m_bRealTimeShadowON = (PlayerPrefs.GetInt(RealTimeShadowON) > 0);
        }

        // Written through Instance rather than this, so Init is expected to be called on the
        // singleton itself.
        PreformanceStrategy.Instance.m_bEnergyConserving = (1 == energyConserving);

        if (PlayerPrefs.HasKey("PreformanceLv"))
        {
            int iLevel = PlayerPrefs.GetInt("PreformanceLv");
            customPreformanceLv = (ePreformanceLv)iLevel;
        }
        else
        {
            // On first run the device level is used and saved so later runs read it back.
            customPreformanceLv = machePreformanceLv;
            PlayerPrefs.SetInt("PreformanceLv", (int)customPreformanceLv);
        }

        // Passing the current level changes no level but rewrites the preference and reapplies
        // frame rate and resolution.
        SetPreformanceLv(customPreformanceLv);

        bShadowOn = m_bRealTimeShadowON;
        setFrameRate();
    }

    public void SetPreformanceLv([Optional,DefaultParameterValue(ePreformanceLv.Default)]ePreformanceLv tLv)
    {
        // Compared by underlying enum value, before the Default test, so the flag also depends on
        // where Default sits in the enum.
        if (tLv != customPreformanceLv && tLv > customPreformanceLv)
        {
            bChangPreformance = true;
        }
        if (tLv != ePreformanceLv.Default)
        {
            customPreformanceLv = tLv;
            PlayerPrefs.SetInt("PreformanceLv", (int)customPreformanceLv);
        }
        
        bShadowOn = m_bRealTimeShadowON; 
        setFrameRate();
        // Takes effect only if GUIRoot.InitUIRoot has already created its adapter.
        GUIRoot.Instance.SetResolution();
    }

    private static PreformanceStrategy _install;
    public static PreformanceStrategy Instance
    {
        get
        {
            if (_install == null)
            {
                _install = new PreformanceStrategy();
            }
            return _install;
        }
    }

    public ePreformanceLv GetAndroidMemoryLv()
    {
        // systemMemorySize is in megabytes: below 700 gives Low, below 1200 Middle, otherwise
        // High; e.g. 1024 gives Middle.
        int memory = SystemInfo.systemMemorySize;
        if (memory < 700)
            return ePreformanceLv.Low;
        else if (memory < 1200)
            return ePreformanceLv.Middle;
        return ePreformanceLv.High;
    }

    public ePreformanceLv GetAndroidDeviceLv()
    {
        // Returns Middle for every device.
        return ePreformanceLv.Middle;
    }


    public void setFrameRate()
    {
        // 30 frames per second in energy-saving mode, otherwise 50.
        if (m_bEnergyConserving)
        {
            Application.targetFrameRate = c_NormalFPS;
        }
        else
        {
            Application.targetFrameRate = c_HightFPS;
        }
    }

    public const int c_NormalFPS = 30;
    public const int c_HightFPS = 50;
}

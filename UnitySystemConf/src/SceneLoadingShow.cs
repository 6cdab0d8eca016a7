/*
 * Drives the loading bar while a scene is switched. Active must be called before LoadScene: it
 * resets progress and records the pool's current prefab count as a baseline. LoadScene starts a
 * coroutine that frees the previous scene bundle, waits for the loading UI and for resources,
 * downloads the scene bundle and loads the level. Meanwhile, Update turns completed load counts
 * into a target ratio, and ShowProgress moves the bar toward it in fixed steps; once loading is
 * done and the bar reaches 1, LoadEnd is called once.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
 
public class SceneLoadingShow : MonoBehaviour
{

    AsyncOperation async;
     
    private bool bStartLoad = false;
    private bool bEndLoad = false;

    private float stepRatio = 0f;
    private float progress = 0f;
    private int LoadCount;

    private int delayFrame = 5;
    private float stepAddRatio = 0.03f;

    private int rate = 0;
    private int exceptNum = 0;

    bool m_bProcess = true;

    private WWW sceneAssetBundle; 


	void Update () 
    {
        if (bStartLoad)
        {
            rate++;
            if(rate >= 2)
            {
                rate = 0;
                // Runs every second frame. Example: LoadCount 20 and LoadNum 10 give 0.5, and the
                // target never drops below the bar's current value.
                stepRatio = LoadNum / (float)LoadCount;
                if (stepRatio < progress)
                {
                    stepRatio = progress;
                }
                ShowProgress();
            }
        }
        else if (stepRatio == 1)
        {
            ShowProgress();
        }        
        UISceneLoading.Instance.OnUpdate();
    }

    public void Active()
    {
        progress = 0f;
        stepRatio = 0f;
        exceptNum = UIPrefabPool.Instance().m_count;
        ResetLoadCount();
        bEndLoad = false;
        delayFrame = GetDelayFrame();
        stepAddRatio = GetStepAddRatio();
    }

    public void LoadScene(string sceneName,bool bProcess = true)
    {
        m_bProcess = bProcess;
        if (!bProcess)
        {
            // Without progress display the bar starts full, so it finishes as soon as loading
            // ends.
            progress = 1.0f;
        }
        bStartLoad = true;
        StartCoroutine(LoadScene());       
    }

    public void ResetLoadCount(int dValue = 0)
    {
        if(dValue != 0)
        {
            LoadCount = dValue;
        }
        else
        {
            // The total is the pool prefabs added since Active plus the resource loads; delayFrame
            // is added only to this total, not to LoadNum.
            LoadCount = UIPrefabPool.Instance().m_count - exceptNum;
            LoadCount += Game.ResourceManager.Instance.LoadCount + delayFrame;
        }
    }

    int LoadNum
    {
        get { int count = Game.ResourceManager.Instance.LoadCount - Game.ResourceManager.Instance.m_CurrentAllTaskCount;
        count += UIPrefabPool.Instance().m_LoadCompleteCount - exceptNum;
        return count;
        }
    }

    IEnumerator LoadScene()
    {
        //卸载场景资源
        DisposAssetBundle();

        SceneType sceneType = UISceneLoading.Instance.m_PreSceneType;  
        // Leaving a battle frees unused assets and collects garbage, with a frame yielded before
        // and after.
        if(sceneType == SceneType.battle)
        {
            yield return null;
            Resources.UnloadUnusedAssets();
            System.GC.Collect();   
            yield return null; 
        }

        if ( !UISceneLoading.Instance.bFastSwitchScene )
        {
            while ( !UISceneLoading.Instance.bInitLoadingEnd )
            {
                yield return null;
            }

            // 这句话会等到所以要切换的场景已经加载过为准
            while ( !Game.ResourceManager.Instance.ChangemapReloadResourceReady() )
            {
                yield return null;
            }
        }

        string strSceneRemotePath = ResPathMgr.GetRemoteAssetPath(ResPathMgr.m_ScenesPath, UISceneLoading.Instance.m_SceneName + ".unity3d", false);
        // The version number decides whether the cached bundle can be reused.
        sceneAssetBundle = WWW.LoadFromCacheOrDownload(strSceneRemotePath, InitServerConfig.m_nLastVersion);
        yield return sceneAssetBundle;

        async = Application.LoadLevelAsync(UISceneLoading.Instance.m_SceneName);
        yield return async;


        SceneType curSceneType = UISceneLoading.Instance.m_SceneType;
        if (m_bProcess && curSceneType != SceneType.mainCity)
        {
            Resources.UnloadUnusedAssets();
            System.GC.Collect();
        }

        bStartLoad = false;

        UISceneLoading.Instance.ShowOffEffect();
        stepRatio = 1;
    }

    public void DisposAssetBundle()
    {        
        SceneType sceneType = UISceneLoading.Instance.m_PreSceneType;
        // Bundles are kept when the previous scene was one of these types. Unload(false) leaves
        // objects already loaded from the bundle alive.
        if(sceneType == SceneType.mainCity ||  sceneType == SceneType.map || sceneType == SceneType.BarScene || sceneType == SceneType.ShopScene)
        {
            return;
        }
        if (null != sceneAssetBundle)
        {
            if (null != sceneAssetBundle.assetBundle)
            {
                sceneAssetBundle.assetBundle.Unload(false);
            }
            sceneAssetBundle.Dispose();
        }
    }

    private void ShowProgress()
    {
        if (bEndLoad)
        {
            return;
        }

        // Example: with stepAddRatio 0.03 the bar needs 34 steps to reach 1, which is about 68
        // frames while loading is still running.
        if (stepRatio > progress && progress < 1.0f)
        {
            progress += stepAddRatio;
        }

        UISceneLoading.Instance.m_UIInfo.m_ProgressBar_loading.value = progress;

        if (progress >= 1.0 && !bStartLoad)
        {
            bEndLoad = true;
            UISceneLoading.Instance.LoadEnd();
        }        
    }

    private int GetDelayFrame()
    {
        if (UISceneLoading.Instance.m_SceneType == SceneType.mainCity && !UISceneLoading.Instance.bCityLoaded)
        {
            return 5;
        }
        else if (UISceneLoading.Instance.bFastSwitchScene)
        {
            return 0; 
        }
        else
        {
            return 2; 
        }
    }

    private float GetStepAddRatio()
    {
        if (UISceneLoading.Instance.m_SceneType == SceneType.mainCity)
        {
            return 0.05f;
        }
        else if(UISceneLoading.Instance.m_SceneType == SceneType.CreatPlayer)
        {
            return 0.05f;
        }
        else if (UISceneLoading.Instance.bFastSwitchScene)
        {
            return 0.2f;
        }
        else
        {
            return 0.03f;
        }
    }
}

/*
 * Boots the game: after UI and performance setup, a coroutine downloads a remote asset bundle,
 * loads a .NET assembly from a text asset inside it, and starts it by calling StartUp on a new
 * GameMain instance through reflection.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

public class GameEntry : MonoBehaviour {

	// Use this for initialization
    void Awake ()
    {
        // Awake runs before Start, so resource paths are ready by the time LoadGameAll builds its
        // URL.
        ResPathMgr.Init();
    }

    void Start()
    {
        ILog.Warn("dbg GameEntry Start---------------");
        GUIRoot.Instance.InitUIRoot();
        PreformanceStrategy.Instance.Init();
        UICircle.Instance.ShowCircle();
        StartCoroutine(LoadGameAll());
    }

    IEnumerator LoadGameAll()
    {
        yield return new WaitForSeconds(0.05f);
        UICircle.Instance.ShowCircleLateForAndroid();
        string strUrl = ResPathMgr.GetRemoteAssetPath("Any/android/", "DragonClient.unity3d", false);
        WWW www = new WWW(strUrl);
        yield return www;
        TextAsset txtAsset = www.assetBundle.Load("DragonClient", typeof(TextAsset)) as TextAsset;
        Assembly assembly = Assembly.Load(txtAsset.bytes);
        System.Type gameMain = assembly.GetType("GameMain");
        object objGameMain = System.Activator.CreateInstance(gameMain);
        MethodInfo mInfo = gameMain.GetMethod("StartUp");
        mInfo.Invoke(objGameMain, null);
        // Passing false frees the bundle's data but keeps already loaded objects such as txtAsset.
        www.assetBundle.Unload(false);
        www.Dispose();
    }
}

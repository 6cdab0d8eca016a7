/*
 * Attaches the core components to the scene object named GameAll, plus an FPS display when the
 * DebugLog preference is "1"; does nothing without GameAll.
 */
using UnityEngine;

public class GameMain
{
    public void StartUp()
    {
        UnityEngine.GameObject gameObject = UnityEngine.GameObject.Find("GameAll");
        if (null == gameObject)
        {
            return;
        }
        gameObject.AddComponent<GameAllEx>();
        gameObject.AddComponent<Mgr>();
        gameObject.AddComponent<GameTimeMgr>();
        if (UnityEngine.PlayerPrefs.GetString("DebugLog") == "1")
        {
            gameObject.AddComponent<HUDFPS>();
        }
    }
}

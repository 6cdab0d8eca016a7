/*
 * Helpers for game objects and for the Android host. They strip scripts, invert an inherited x
 * scale, set layers on a hierarchy, turn a direction into two angles, and test strings. Every
 * Android call goes through one lazily cached activity object, so the Plugin wrappers depend on
 * the UnityPlayer Java class being present and on the activity defining each named method.
 */
using UnityEngine;

public class ComFunc
{
    #region
    public void DeleteObjAllScript(GameObject obj)
    {
        // Only components on obj itself are collected, not those on its children; Unity's Destroy
        // removes them at the end of the frame, not right away.
        MonoBehaviour[] scripts = obj.GetComponents<MonoBehaviour>();
        foreach (MonoBehaviour script in scripts)
        {
            GameObject.Destroy(script);
        }
        return;
    }

    public float GetParentScale(GameObject obj)
    {
        Transform parent = obj.transform;
        float scale = 1.0f;

        // Multiplies the x scale of obj and of every ancestor, the root included by the line after
        // the loop; e.g. scales 2, 0.5 and 4 give 4, so the result is 0.25.
        while (parent.parent != null)
        {
            scale *= parent.localScale.x;
            parent = parent.parent;
        }
        scale *= parent.localScale.x;

        // A zero product would make the division below infinite, so it is treated as 1 and the
        // method returns 1.
        if (scale == 0)
            scale = 1;

        return 1.0f / scale;
    }

    public static void ChangeLayer(GameObject obj,bool self,int layer)
    {
        if ( self )
        {
            obj.layer = layer;
        }
        else 
        {
            obj.layer = layer;
            // GetComponentsInChildren includes obj itself and, without includeInactive, skips
            // inactive descendants, which keep their old layer.
            Transform[] rt = obj.GetComponentsInChildren<Transform>();
            foreach (Transform t in rt)
            {
                t.gameObject.layer = layer;
            }
        }
    }
    /// <summary>
    /// Returns x as the heading in the x-z plane and y as the elevation against the x difference,
    /// both in degrees; e.g. (0,0,0) to (1,1,1) gives (-45, 45), and to (-1,0,-1) gives (135, 0).
    /// </summary>
    public static Vector2 CalBulletRota(Vector3 src, Vector3 dst)
	{
		Vector2 ret = Vector2.zero;
		float dif_y = dst.y - src.y;
		float dif_x = dst.x - src.x;
		float dif_z = dst.z - src.z;
        // When the x difference is 0.0005 or less, both angles stay zero, which also avoids
        // dividing by a near-zero dif_x.
        if (Mathf.Abs(dif_x) > 0.0005f)
        {
            float angey = Mathf.Atan(Mathf.Abs(dif_y / dif_x));
            angey *= Mathf.Rad2Deg;
            if (dif_y < 0)
            {
                angey = -angey;
            }

            float angez = Mathf.Atan(Mathf.Abs(dif_z / dif_x));
            angez *= Mathf.Rad2Deg;

            // Targets behind on x are shifted by 180 degrees so the heading covers the full circle
            // that the Atan of an absolute ratio cannot.
            if (dif_x < 0)
            {
                if (dif_z < 0)
                {
                    angez = -angez;
                }
                angez += 180;

            }
            else if (dif_z > 0)
            {
                angez = -angez;
            }
            ret.x = angez;
            ret.y = angey;
        }
		return ret;
	}

    static AndroidJavaObject currentActivity = null;
    public static AndroidJavaObject InstanceActivity
    {
        get
        {
            // The activity is fetched once from the UnityPlayer static field and reused on every
            // later call.
            if(null == currentActivity)
            {
                AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");  
                currentActivity = up.GetStatic<AndroidJavaObject> ("currentActivity"); 
            }
            return currentActivity;
        }
    }

    static uint GetFreeMemory()
    {
        long iFreeMemory = InstanceActivity.Call<long>("GetFreeMemory");
        // The Java long is narrowed to uint by the cast.
        return (uint)iFreeMemory;
    }


    static int getMaxCpuFreq()
    {
        return InstanceActivity.Call<int>("getMaxCpuFreq");
    }

    static void ReStart()
    {
        InstanceActivity.Call("ReStart");
    }

    public const uint MemoryDefault = 209715200;
    public const uint MemoryFilter = 157286400;
    public const int MaxCpuFreqDefault = 1700000;

    public static uint PluginGetFreeMemory()
    {
        return GetFreeMemory();
    }

    public static int PlugingetMaxCpuFreq()
    {
        return getMaxCpuFreq();
    }

    public static void PluginReStart()
    {
        ReStart();
    }
    public static bool isStringValued( string str )
    {
        // True for any non-empty string except exactly "0"; e.g. "0" gives false while "00" and "
        // " give true.
        return str != null && str.Length > 0 && str != "0";
    }
    #endregion

    #region
    /// <summary>
    /// Returns false for every resUseType.
    /// </summary>
    public static bool UseEditorPrefab(ResMgr.Resource.UFResUseType resUseType)
    {
        return false;
    }

    #endregion

}

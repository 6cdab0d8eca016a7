/*
 * Builds every file path and URL the loaders use from per-platform roots. Init must run once
 * first: it sets the remote URL roots, the local filesystem root and a platform folder, and then
 * derives the per-type folders from them. Bundle paths go through GetRemoteAssetPath, which
 * prefers a copy under the persistent assets folder when one exists on disk and otherwise falls
 * back to the packaged location. Editor prefab paths are built by GetPrefabPath.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// 跟路径相关的类，统一配置存放
/// </summary>

public class ResPathMgr 
{
    private static bool bInit = false;
    /// <summary>
    /// Optional name remap used by GetResPath and GetPrefabPath; while it is null, no remapping
    /// happens.
    /// </summary>
    private static Dictionary<string, string> g_prefabDict;

    #region 所有路径的定义

    public static string m_Platform = string.Empty;
    /// <summary>
    /// The remote paths are URLs handed to WWW, while the local ones are plain filesystem paths for
    /// File.Exists.
    /// </summary>
    public static string m_RemotePackPath = string.Empty;
    public static string m_LocalPersistentPath = string.Empty;
    public static string m_LocalPersistentAssetPath = string.Empty;
    public static string m_RemotePersistentPath = string.Empty;
    public static string m_RemotePersistentAssetPath = string.Empty; 
    
    #region 文件夹path
    public static string m_ScenesPath = string.Empty;
    public static string ArtPath = string.Empty;
    public static string ConfigPath = string.Empty;
    public static string UIFrames = string.Empty;
    public static string AudioPath = string.Empty;
    public static string JsonPath = string.Empty;
    public static string VersionPath = string.Empty;

    #endregion

    #endregion
    #region 静态方法
    static public void Init()
    {
        if (bInit)
            return;

        bInit = true;

        // Windows players and both editors use the android/ platform folder, with the pack and
        // persistent roots placed under the project's data folders.
        if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.OSXEditor)
        {
            m_RemotePackPath = "file:///" + Application.streamingAssetsPath + "/";
            m_RemotePersistentPath = "file:///"+ Application.dataPath + "/dragon/";
            m_LocalPersistentPath = Application.dataPath + "/dragon/";
            m_Platform = "android/";
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            m_RemotePackPath = "file:///" + Application.dataPath + "/Raw/";
            m_RemotePersistentPath = "file:///" + Application.persistentDataPath + "/dragon/";
            m_LocalPersistentPath = Application.persistentDataPath + "/dragon/";
            m_Platform = "ios/";
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            m_RemotePackPath = Application.streamingAssetsPath + "/";
            m_RemotePersistentPath = "file:///" + Application.persistentDataPath + "/dragon/";
            m_LocalPersistentPath = Application.persistentDataPath + "/dragon/";
            m_Platform = "android/";
        }
        else if (Application.platform == RuntimePlatform.WindowsWebPlayer)
        {
            m_RemotePackPath = string.Empty;
            m_RemotePersistentPath = Application.dataPath + "/dragon/";
            m_LocalPersistentPath = Application.dataPath + "/dragon/";
            m_Platform = "webplayer/";
        }

        // Platforms that match no branch keep empty roots and an empty platform folder, so the
        // folders reduce to bare names such as Art/.
        m_ScenesPath = "Scenes/" + m_Platform;
        ArtPath = "Art/" + m_Platform;
        ConfigPath = "Document/" + m_Platform;
        UIFrames = "UI/" + m_Platform;
        AudioPath = "Audio/" + m_Platform;
        JsonPath = "Json/" + m_Platform;
        VersionPath = "version/" + m_Platform;

        // Both asset roots share the assets/ subfolder, which keeps the existence check and the
        // returned URL pointing at the same file.
        m_RemotePersistentAssetPath = m_RemotePersistentPath + "assets/";
        m_LocalPersistentAssetPath = m_LocalPersistentPath + "assets/";
    }
    /// <summary>
    /// 获取远程资源路径。平台默认从相应平台的通道包目录中读取。首先会尝试从私有目录中读取。
    /// </summary>
    /// <param name="typeFolder"></param>
    /// <param name="resName"></param>
    /// <param name="bNewPlace"></param>
    /// <returns></returns>
    static public string GetRemoteAssetPath(string typeFolder, string resName, bool bNewPlace = false)
    {
        bool isExist = CheckLocalPersistentAssetFile(typeFolder, resName);
        return isExist ? m_RemotePersistentAssetPath + typeFolder + resName : m_RemotePackPath + typeFolder + resName;

    }
    static public string GetPrefabPath(string typeFolder, string resName)
    {
        // The extension is stripped only for the map lookup; the returned path keeps resName as
        // passed unless the map replaces it.
        string shortName = resName.Replace(".prefab", string.Empty);

        if (typeFolder == UIFrames)
        {
            typeFolder += "Prefabs/";
        }
        else if (typeFolder == ArtPath)
        {
            typeFolder += "art_prefabs/";
            if (g_prefabDict != null && g_prefabDict.ContainsKey(shortName))
            {
                resName = g_prefabDict[shortName] + ".prefab";
            }
        }
        else if (typeFolder == AudioPath)
        {
            typeFolder += "Prefabs/";
            resName += ".prefab";
        }
        // Editor asset paths have no platform folder, so every occurrence of it is removed.
        // Example: GetPrefabPath("UI/android/", "Login.prefab") turns the folder into
        // UI/android/Prefabs/ and then UI/Prefabs/, giving Assets/UI/Prefabs/Login.prefab.
        if (typeFolder != string.Empty && typeFolder.Contains(m_Platform))
        {
            typeFolder = typeFolder.Replace(m_Platform, string.Empty);
        }

        return "Assets/" + typeFolder + resName;     
    }

    static public bool CheckLocalPersistentAssetFile(string typeFolder, string resName)
    {
        string filePath = GetLocalPersistentAssetPath(typeFolder,resName);
        return File.Exists(filePath);   
    }

    static public bool CheckLocalPersistentFile(string typeFolder, string resName)
    {
        string filePath = GetLocalPersistentPath(typeFolder, resName);

        return File.Exists(filePath);
    }   

    static public string GetRemotePersistentAssetPath(string typeFolder, string resName)
    {
        return m_RemotePersistentAssetPath + typeFolder + resName;
    }

    static public string GetRemotePersistentPath(string typeFolder, string resName) 
    {
        return m_RemotePersistentPath + typeFolder + resName;
    }

    static public string GetLocalPersistentAssetPath(string typeFolder, string resName)
    {
        return m_LocalPersistentAssetPath + typeFolder + resName;
    }

    static public string GetLocalPersistentPath(string typeFolder, string resName)
    {
        return m_LocalPersistentPath + typeFolder + resName;
    }

    static public void InitPrefabInfo()
    {

    }

    static public string GetBunderPath(string relativePath, ResMgr.Resource.UFResUseType resUseType)
    {
        string retPath = string.Empty;

        switch (resUseType)
        {
            case ResMgr.Resource.UFResUseType.Prefab_PersistantArt:
            case ResMgr.Resource.UFResUseType.Prefab_GeneralArt:
            case ResMgr.Resource.UFResUseType.Prefab_EffDepend:
                // All three art use types share the art folder.
                retPath = GetRemoteAssetPath(ArtPath, relativePath + ".unity3d");
                break;

            case ResMgr.Resource.UFResUseType.Prefab_UI:
                retPath = GetRemoteAssetPath(UIFrames,relativePath + ".unity3d");
                break;
            case ResMgr.Resource.UFResUseType.Prefab_Audio:
                retPath = GetRemoteAssetPath(AudioPath,relativePath + ".unity3d");
                break;
            default:
                // Other use types get the extension but no root and no persistent-file check.
                retPath = relativePath + ".unity3d";
                break;

        }

        return retPath;
    }

    static public string GetArtBundlePath(string relativePath, ResMgr.Resource.UFResUseType resUseType)
    {
        // Always resolves under the art folder, whatever resUseType says.
        return GetRemoteAssetPath(ArtPath,relativePath + ".unity3d");
    }

    static public string GetResPath(string strName)
    {
        // UIFrames stays empty until Init sets it, so callers get an empty path rather than one
        // without a root.
        if (UIFrames == string.Empty)
        {
            return string.Empty;
        }

        // When ComFunc.UseEditorPrefab is true for UI, the result is a project asset path ending
        // in .prefab; otherwise it is a bundle URL ending in .unity3d.
        bool useprefab = ComFunc.UseEditorPrefab(ResMgr.Resource.UFResUseType.Prefab_UI);

        string ret;
        string suffix = useprefab ? ".prefab" : ".unity3d";

        if (g_prefabDict != null && g_prefabDict.ContainsKey(strName))
        {
            strName = g_prefabDict[strName];
        }

        if (useprefab)
        {
            ret = GetPrefabPath(UIFrames, strName + suffix);
        }
        else
        {
            ret = GetRemoteAssetPath(UIFrames, strName + suffix);
        }

        return ret;
    }
    #endregion
}

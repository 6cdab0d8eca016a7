/*
 * Loads a per-effect dependency table from FileIdObjs_EffectAB.ini, then reloads the BaseDepend
 * bundle whether or not the table arrived. Init starts the text request, and its success callback
 * fills effDict before LoadDependRes runs, so GetEffDepends has data only after that point.
 * Outside code raises the static reload flags when an update replaces the matching files, and
 * OnLoadDepend clears bReloadDependRes.
 */
using UnityEngine;
using System.Collections;

using System.Collections.Generic;

class InitDependencies
{
    static InitDependencies _install;
    /// <summary>
    /// Created lazily on first access and shared from then on.
    /// </summary>
    public static InitDependencies Instance
    {
        get
        {
            if (_install == null)
            {
                _install = new InitDependencies();
            }
            return _install;
        }
    }


    public static bool bReloadDependRes = false;
    public static bool bReloadCommAtlas = false;
    public static bool bReloadtransedchstr = false;

    //加载依赖配置文件

    Dictionary<string, string[]> effDict = new Dictionary<string, string[]>();

    /// <summary>
    /// Becomes true only after the base bundle download has finished and one more frame has passed.
    /// </summary>
    public bool bDependConfig = false;
    WWW baseDependBundle;

    /// <summary>
    /// Returns null both for an unknown effect and for one whose abList was empty.
    /// </summary>
    public string[] GetEffDepends(string effName)
    {
        string[] strDepends = null;
        effDict.TryGetValue(effName, out strDepends);
        return strDepends;

    }

    public void Init()
    {
        string url = ResPathMgr.GetRemoteAssetPath(ResPathMgr.VersionPath, "FileIdObjs_EffectAB.ini");
        ResMgr.Resource.UFResource.ReqText(url, LoadEffDependConfigCompelte, LoadEffDependConfigFail);
    }

    IEnumerator OnLoadDepend()
    {
        bReloadDependRes = false;
        // Empties the whole bundle cache first, so the bundle below is fetched anew instead of
        // read from an older cached copy.
        Caching.CleanCache();
        string strRemotePath = ResPathMgr.GetRemoteAssetPath(ResPathMgr.ArtPath, "BaseDepend.unity3d");

        baseDependBundle = WWW.LoadFromCacheOrDownload(strRemotePath, 1005);
        yield return baseDependBundle;
        yield return null;
        bDependConfig = true;
    }

    void LoadEffDependConfigCompelte(string strXml)
    {
        XMLParser xmlParser = new XMLParser();
        XMLNode xmlNode = xmlParser.Parse(strXml);

        XMLNode element = xmlNode.GetNode("root>0>prefab>0");


        foreach (var item in element.Values)
        {
            if (item == null)
                continue;
            XMLNodeList nodeList = item as XMLNodeList;
            if (nodeList == null)
                continue;
            XMLNode node = nodeList[0] as XMLNode;

            if (node == null)
                continue;

            string objName = node.GetValue("_name");

            string strDep = node.GetValue("@abList");
            string[] strdependans = null;
            // An empty abList leaves the entry null, and "a|b" becomes ["a","b"]. A repeated name
            // overwrites the earlier entry.
            if (strDep != string.Empty)
            {
                strdependans = strDep.Split('|');
            }
            effDict[objName] = strdependans;
        }

        LoadDependRes();
    }

    void LoadEffDependConfigFail(string desc)
    {
        LoadDependRes();
    }

    public void LoadDependRes()
    {
        if (baseDependBundle != null)
        {
            // Unload(false) frees the previous bundle but keeps assets already loaded from it. The
            // old WWW is disposed before a new download starts.
            baseDependBundle.assetBundle.Unload(false);
            baseDependBundle.Dispose();
        }

        // This class is not a MonoBehaviour, so the coroutine runs on MonoMethodUtil.Instance.
        MonoMethodUtil.Instance.StartCoroutine(OnLoadDepend());
    }

}

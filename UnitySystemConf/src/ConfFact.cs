/*
 * Requests a config file's bytes by building its remote path under the config folder and passing
 * the callback to the resource loader.
 */
using UnityEngine;
using ResMgr.Resource;

class ConfFact
{

    public static void ReqConf(string fileName, OnReqBytesCallback onConfLoaded)
    {
        string uri = string.Empty;
        
        {
            uri = ResPathMgr.GetRemoteAssetPath(ResPathMgr.ConfigPath, fileName);
        }
        UFResource.ReqBytes(uri, onConfLoaded, null, true, UFResUseType.Prefab_Document);           
	}
}

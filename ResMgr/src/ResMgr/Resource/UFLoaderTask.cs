/*
 * Downloads one resource with Unity's WWW inside a coroutine hosted on the shared root script,
 * retrying on error before it reports to the owning UFLoadMgr. StartLoad marks the object Loading
 * and picks the coroutine by use type. CorotineWWW resolves a URL through ResPathMgr, waits for
 * the request and notifies the optional progress hook. It then calls OnLoaded on success or, once
 * the retries run out, OnLoadFaild. DeInit releases the WWW and, after a successful load, its
 * asset bundle, and it cuts the manager link, which a coroutine still in flight checks when it
 * resumes.
 */
using System.Collections;
using UnityEngine;

namespace ResMgr.Resource
{
    public class UFLoaderTask : UFResourceTask
    {
        /// <summary>
        /// Signature of the static progress hook shared by every task; it receives an empty type
        /// string and the resolved URL after each attempt, including failed ones and retries.
        /// </summary>
        public delegate void OnResLoadProcessCallback(string strType, string strLoad);
        /// <summary>记录资源下载情况包括文档,资源包,UI,视频等下载情况,方便统计玩家在哪个阶段流失率最大</summary>
        public static OnResLoadProcessCallback g_resLoadProcessCallback = null;

        private WWW m_www;
        public WWW LoadedWWW { get { return m_www; } }

        public string m_strKey;
        private UFLoadMgr m_loadMgr;

        public Object objPrefab;
        public string strResObj;

        /// <summary>
        /// Each failed attempt spends one, so a key gets up to six attempts, the first plus five
        /// retries; StartLoad does not reset the count.
        /// </summary>
        int m_retryCount = 5;

        public UFLoaderTask(UFResourceObject resObj, UFResRootScript script,string strKey, UFLoadMgr loadMgr):base(resObj,script)
        {
            m_strKey = strKey;
            m_loadMgr = loadMgr;
        }
    

        public void StartLoad()
        {
            m_resObj.Status = Status.Loading;
            if (ComFunc.UseEditorPrefab(m_resObj.UFLoaderResUseType))
            {
                m_script.StartCoroutine(LoadAsset(m_strKey));
                
            }
            else
            {
                m_script.StartCoroutine(CorotineWWW(m_strKey));
            }
        }


        private IEnumerator LoadAsset(string strKey)
        {
            yield return null;
        }



        private IEnumerator CorotineWWW(string strKey)
        {
            string strUrl = string.Empty;
            switch(m_resObj.UFLoaderResUseType)
            {
                case UFResUseType.Prefab_UI: strUrl = ResPathMgr.GetResPath(strKey); break;
                case UFResUseType.Prefab_PersistantArt:
                case UFResUseType.Prefab_GeneralArt:
                case UFResUseType.Prefab_EffDepend:
                    strUrl = ResPathMgr.GetArtBundlePath(strKey,m_resObj.UFLoaderResUseType);
                    break;
                case UFResUseType.Prefab_Audio:strUrl = ResPathMgr.GetBunderPath(strKey,m_resObj.UFLoaderResUseType); break;
                // Any other use type treats the key itself as the URL.
                default: strUrl = strKey; break;
            }

            m_www = new WWW(strUrl);
            yield return m_www;

            if (g_resLoadProcessCallback != null)
            {
                g_resLoadProcessCallback(string.Empty, strUrl);
            }

            if (m_loadMgr == null)
            {
                ILog.Warn("The loadTask already remove:" + strKey);
                yield break;
            }

            if (m_www != null && string.IsNullOrEmpty(m_www.error))
            {
                m_loadMgr.OnLoaded(this);
            }
            else
            {
                if (m_retryCount > 0)
                {
                    m_retryCount--;
                    // StartLoad sets the status back to Loading and starts a fresh coroutine,
                    // which resolves the URL again.
                    StartLoad();
                }
                else
                {
                    m_loadMgr.OnLoadFaild(this);
                }
            }
        }

        public void DeInit()
        {
            SafeReleaseWWW();

            m_strKey = null;
            m_loadMgr = null;
        }

        private void SafeReleaseWWW()
        {
            if (m_www != null)
            {
                try
                {
                    if (string.IsNullOrEmpty(m_www.error) && m_www.assetBundle != null)
                    {
                        // Unload(false) frees the bundle but leaves assets already loaded from it
                        // alive.
                        m_www.assetBundle.Unload(false);
                    }
                    m_www.Dispose();
                }catch(System.Exception e)
                {
                    ILog.Warn(e.Message);
                }
            }

            m_www = null;
        }
        
    }
}

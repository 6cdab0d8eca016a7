/*
 * Static entry point that routes resource requests and releases into four UFResObjPool caches and
 * drives loading through one UFLoadMgr. Init must run before requests: it builds the pools, the
 * load manager and a scene-persistent GameObject whose UFResRootScript runs the download
 * coroutines. A request picks a pool from its use type and reuses or waits on a cached object when
 * it can; otherwise it adds a new object and starts its load. UFLoadMgr later calls
 * OnLoadedResource, which may release the object straight away. Release calls pick the same pool,
 * drop the lingering loader task of non-auto-destroy objects and can destroy the object.
 */
using System;

using System.Collections.Generic;
using UnityEngine;

namespace ResMgr.Resource
{
    public class UFResource
    {
        /// <summary>
        /// Root GameObject that survives scene loads; destroying it in DeInit also stops the
        /// coroutines started on its script.
        /// </summary>
        private static GameObject m_resRoot = null;

        /// <summary>
        /// Everything not in the three art pools lands in the common pool; audio goes to the
        /// general art pool.
        /// </summary>
        private static UFResObjPool m_ufCommonResObjPool = null;

        private static UFResObjPool m_ufArtPersistantResObjPool = null;
        private static UFResObjPool m_ufArtGeneralResObjPool = null;
        private static UFResObjPool m_ufArtEffDependResObjPool = null;


        private static UFLoadMgr m_ufLoadMgr = null;
        private static UFResRootScript m_ufResRootScript = null;
        public static UFResRootScript UFResRootScript { get { return m_ufResRootScript; } }
        /// <summary>
        /// 常用资源
        /// </summary>
        public static UFResObjPool CommonResObjPool { get { return m_ufCommonResObjPool; } }
        /// <summary>
        /// 常驻资源
        /// </summary>
        static UFResObjPool ArtPersistantResObjPool { get { return m_ufArtPersistantResObjPool; } }
        /// <summary>
        /// 一般资源
        /// </summary>
        static UFResObjPool ArtGeneralResObjPool { get { return m_ufArtGeneralResObjPool; } }

        static UFLoadMgr UFLoadMgr { get { return m_ufLoadMgr; } }


        /// <summary>
        /// Requires Init, because before it the chosen pool is null and the lookup throws. The
        /// mapping from use type to pool is repeated in several methods of this class and must stay
        /// identical in all of them, or an object would be stored in one pool and searched for in
        /// another.
        /// </summary>
        public static UFResourceObject GetResObjByKey(UFResUseType eResUseType, string strKey)
        {
            UFResObjPool objPool;
            switch (eResUseType)
            {
                case UFResUseType.Prefab_PersistantArt:
                    objPool = m_ufArtPersistantResObjPool;
                    break;

                case UFResUseType.Prefab_GeneralArt:
                case UFResUseType.Prefab_Audio:
                    objPool = m_ufArtGeneralResObjPool;
                    break;

                case UFResUseType.Prefab_EffDepend:
                    objPool = m_ufArtEffDependResObjPool;
                    break;

                default:
                    objPool = CommonResObjPool;
                    break;
            }

            return objPool.GetResourceObject(strKey);
        }

        public static bool IsLoadTaskExisted(UFResourceObject resObj)
        {
            // True while the object's loader task is still registered; for an auto-destroy object
            // this means its load has not finished yet.
            return UFLoadMgr.IsLoadTaskExisted(resObj);
        }

        #region 构造与析构

        private static bool m_Init = false;
        static public void Init()
        {
            // Repeated calls do nothing, so the pools and the root object are created once per
            // Init and DeInit cycle.
            if (m_Init)
            {
                return;
            }

            m_Init = true;
            m_ufCommonResObjPool = new UFResObjPool();

            m_ufArtPersistantResObjPool = new UFResObjPool();
            m_ufArtGeneralResObjPool = new UFResObjPool();
            m_ufArtEffDependResObjPool = new UFResObjPool();

            m_ufLoadMgr = new UFLoadMgr();
            m_resRoot = new GameObject("UFResource");
            m_ufResRootScript = m_resRoot.AddComponent<UFResRootScript>();
            // Keeps the coroutine host alive across scene changes so pending downloads are not cut
            // off.
            MonoBehaviour.DontDestroyOnLoad(m_resRoot);
        }

        static public void DeInit()
        {
            // The pools and the load manager are left as they are; a later Init replaces them with
            // empty ones.
            m_Init = false;
            MonoBehaviour.Destroy(m_resRoot);
        }


        #endregion



        #region 资源请求部分
        /// <summary>
        /// 资源请求请求2
        /// </summary>
        /// <param name="type"></param>
        /// <param name="strKey"></param>
        /// <param name="callback"></param>
        /// <param name="bAutoDestory"></param>
        /// <returns></returns>
        private static bool ReqResource(UFResourceObjectType type, string strKey, System.Delegate callback, System.Delegate failBack = null, bool bAutoDestory = true, 
            UFResUseType eResUseType = UFResUseType.Normal,bool bIsAutoReleaseRef = false)
        {
            UFResObjPool objPool;
            switch (eResUseType)
            {
                case UFResUseType.Prefab_PersistantArt: //常驻资源
                    objPool = m_ufArtPersistantResObjPool;
                    break;
                case UFResUseType.Prefab_GeneralArt: //一般
                // Audio requests are stored in the general art pool, where GetResObjByKey,
                // UnLoadAsset and the release paths look them up too.
                case UFResUseType.Prefab_Audio:
                    objPool = m_ufArtGeneralResObjPool;
                    break;
                case UFResUseType.Prefab_EffDepend:
                    objPool = m_ufArtEffDependResObjPool;
                    break;
                default:
                    objPool = CommonResObjPool;
                    break;
            }

            // Keys are unique only within a pool, so the same key under different use types can
            // refer to separate objects, except that audio and general art share a pool.
            UFResourceObject resObject = objPool.GetResourceObject(strKey);
            if (resObject != null)
            {
                switch (resObject.Status)
                {
                    case Status.Loading:
                    case Status.Decompress:
                        {
                            // A load is already running, so the callback is queued behind it,
                            // AddCallback's result becomes the return value and no second download
                            // starts.
                            return resObject.AddCallback(callback);
                        }
                    case Status.Valid:
                        {
                            // Effect-dependency textures are loaded without auto-destroy, so their
                            // task stays registered until it is unloaded. A Valid entry is served
                            // only while that task exists. Otherwise control breaks out of the
                            // switch, and a new object is loaded under the same key, overwriting
                            // the pool entry.
                            if (eResUseType == UFResUseType.Prefab_EffDepend)
                            {
                                if (IsLoadTaskExisted(resObject))
                                {
                                    resObject.InvokeCallback(callback);
                                    return true;
                                }
                            }
                            else
                            {
                                resObject.InvokeCallback(callback);
                                return true;
                            }
                            break;
                        }
                    case Status.Invalid:
                        {
                            // Invalid entries refuse the request with false, and neither callback
                            // runs.
                            ILog.Warn("Invalid");
                            return false;
                        }
                    // Failed entries answer through failBack and still return true.
                    case Status.Failed:
                        {
                            resObject.InvokeCallback(failBack);
                            return true;
                        }
                    default:
                        {
                            // Any other status refuses the request without calling either
                            // callback.
                            ILog.Warn("others");
                            return false;
                        }
                }
            }

            // The new object is pooled before loading starts, so a request for the same key that
            // arrives mid-download finds it Loading and queues behind it.
            resObject = new UFResourceObject(type, strKey);
            resObject.IsAutoDestory = bAutoDestory;
            resObject.IsAutoReleaseRef = bIsAutoReleaseRef;

            resObject.UFLoaderResUseType = eResUseType;

            objPool.AddResourceObject(resObject);

            resObject.AddCallback(callback);
            resObject.AddFailCallback(failBack);

            m_ufLoadMgr.LoadResource(resObject, strKey);

            return true;
        }

        public static void OnLoadedResource(UFLoaderTask task)
        {
            UFResourceObject resObj = task.ResObj;
            if (resObj == null) {               
                return;
            }
            // The WWW is still alive here, because for auto-destroy objects UFLoadMgr releases the
            // task only after this method returns.
            resObj.OnDecompressedResourceByWWW(task.LoadedWWW);
        
            // Text and bytes requests always set this flag, and textures set it by default. Once
            // their data is extracted, the object leaves its pool, so the next request for that
            // key downloads again.
            if(resObj.IsAutoReleaseRef)
            {
                UnLoadAssetByResObj(resObj,true);
            }
        }

        public static void OnLoadedPrefab(UFLoaderTask task)
        {
        }


        /// <summary>
        /// 请求文本文件（IO操作，慎用）
        /// </summary>
        /// <param name="strKey">key:相对地址</param>
        /// <param name="callback">资源请求回调</param>
        /// <param name="bAutoDestory">是否自动释放</param>
        /// <returns>返回true表示走http流程成功</returns>
        public static bool ReqText(string strKey, OnReqTextCallback callback, OnReqTextCallback failBack = null, bool bAutoDestory = true ,UFResUseType eResUseType = UFResUseType.Prefab_Document)
        {

            return ReqResource(UFResourceObjectType.Text, strKey, callback, failBack,bAutoDestory,eResUseType,true);
        }

        /// <summary>
        /// 请求二进制文本文件
        /// </summary>
        /// <param name="strKey"></param>
        /// <param name="callback"></param>
        /// <param name="failBack"></param>
        /// <param name="bAutoDestory"></param>
        /// <returns></returns>
        public static bool ReqBytes(string strKey, OnReqBytesCallback callback, OnReqBytesCallback failBack = null, bool bAutoDestory = true,UFResUseType eResUseType = UFResUseType.Prefab_Document)
        {

            return ReqResource(UFResourceObjectType.Bytes, strKey, callback,failBack,bAutoDestory,eResUseType,true);
        }

        /// <summary>
        /// 请求GameObject
        /// </summary>
        /// <param name="strKey"></param>
        /// <param name="callback"></param>
        /// <param name="bAutoDestory"></param>
        /// <param name="eResUseType"></param>
        /// <returns></returns>
        public static bool ReqGameObject(string strKey, OnReqGameObejctCallback callback, OnReqFailback failBack = null, bool bAutoDestory = true,
            UFResUseType eResUseType = UFResUseType.Prefab_Object, bool bAutoRelease = false)
        {     
            return ReqResource(UFResourceObjectType.GameObject, strKey, callback, failBack, bAutoDestory, eResUseType,bAutoRelease);
        }

        public static UFResourceObject GetUFResourceObject(UFResUseType eResUseType, string strKey)
        {
            UFResObjPool objPool;
            switch (eResUseType)
            {
                case UFResUseType.Prefab_PersistantArt:
                    objPool = m_ufArtPersistantResObjPool;
                    break;

                case UFResUseType.Prefab_GeneralArt:
                case UFResUseType.Prefab_Audio:
                    objPool = m_ufArtGeneralResObjPool;
                    break;

                case UFResUseType.Prefab_EffDepend:
                    objPool = m_ufArtEffDependResObjPool;
                    break;

                default:
                    objPool = CommonResObjPool;
                    break;
            }

            // Unlike GetResObjByKey, this returns null instead of throwing when Init has not run.
            if (objPool == null)
                return null;

            return objPool.GetResourceObject(strKey);

        }

        /// <summary>
        /// Returns the loaded object only when it is already Valid, and invokes callback
        /// synchronously before returning it. Otherwise it returns null; with bAutoLoad it starts
        /// or joins a request without auto-release, so the caller gets the result only through
        /// callback, and whether the request was accepted is not reported.
        /// </summary>
        public static System.Object GetResObj(UFResUseType eResUseType, UFResourceObjectType type, string strKey, System.Action<UnityEngine.Object> callback = null,
            System.Action<UnityEngine.Object> failBack = null, bool bAutoDestory = true, bool bAutoLoad = false)
        {
            UFResourceObject resObj = GetUFResourceObject(eResUseType,strKey);

            if (resObj != null)
            {
                if (resObj.Status == Status.Valid)
                {
                    if (callback != null)
                    {
                        callback(resObj.ResObj as UnityEngine.Object);
                    }

                    return resObj.ResObj;
                }
            }

            if (bAutoLoad)
            {
                ReqResource(type, strKey, callback, failBack, bAutoDestory, eResUseType);
            }

            return null;
        }

        public static bool ReqTexture(string strKey, OnReqTextureCallback callback, OnReqGameObejctCallback failBack = null, bool bAutoReleaseRef = true)
        {
            // Textures go to the common pool with auto-destroy on, so their task is dropped as
            // soon as the load finishes.
            return ReqResource(UFResourceObjectType.Texture, strKey, callback, failBack,true,UFResUseType.Prefab_Texture, bAutoReleaseRef);
        }

        public static bool ReqTextureAsset(string strKey, OnReqTextureCallback callback, OnReqGameObejctCallback failBack = null, bool bAutoReleaseRef = true)
        {
            // Effect-dependency textures keep auto-destroy off, so their loader task, together
            // with its WWW and bundle, survives until it is unloaded; ReqResource relies on that
            // task to reuse them.
            return ReqResource(UFResourceObjectType.Texture, strKey, callback, failBack, false, UFResUseType.Prefab_EffDepend, bAutoReleaseRef);
        }
       



        #endregion


        #region 资源释放部分
        /// <summary>
        /// 释放常驻资源
        /// </summary>
        /// <param name="name"></param>
        public static void UnLoadPersistantRes(string name)
        {
            UnLoadAsset(UFResUseType.Prefab_PersistantArt, UFResourceObjectType.GameObject, name, true);
        }

        /// <summary>
        /// 释放一般资源
        /// </summary>
        /// <param name="name"></param>
        public static void UnLoadGeneralArtRes(string name)
        {
            UnLoadAsset(UFResUseType.Prefab_GeneralArt, UFResourceObjectType.GameObject, name, true);
        }

        /// <summary>
        /// 释放特效资源纹理（注意，特效用到的材质最好永久保留使用，禁止销毁。否则纹理会丢失）
        /// </summary>
        /// <param name="name"></param>
        public static void UnLoadEffDependArt(string name)
        {
            // Without bDestoryAllAsset only the loader task is released. The pool entry stays, and
            // a later ReqTextureAsset for it reloads because the task is gone.
            UnLoadAsset(UFResUseType.Prefab_EffDepend, UFResourceObjectType.Texture, name);
        }

        public static void UnLoadEffDependArtAB()
        {
            // Keys are copied first because each UnLoadAsset call removes its entry from the
            // dictionary being walked; the final Clear leaves the pool empty in any case.
            List<string> listKey = new List<string>();

            foreach (string key in m_ufArtEffDependResObjPool.m_resObjDic.Keys)
            {
                listKey.Add(key);
            }

            for (int i = 0; i < listKey.Count; ++i)
            {
                UnLoadAsset(UFResUseType.Prefab_EffDepend, UFResourceObjectType.Texture, listKey[i], true);
            }

            m_ufArtEffDependResObjPool.m_resObjDic.Clear();
        }

        /// <summary>
        /// 销毁AB中的物体资源，但不清空AB
        /// </summary>
        /// <param name="name"></param>
        public static void UnLoadEffDependArtObj(string name)
        {
            UFResourceObject resobj = GetResObjByKey(UFResUseType.Prefab_EffDepend,name);
            if (resobj == null)
                return;
            // Passing false destroys the object without its assets and removes it from the pool,
            // while its loader task and bundle stay registered in the load manager.
            m_ufArtEffDependResObjPool.ReleaseResObj(resobj, false);
        }

        /// <summary>
        /// 释放一般资源
        /// </summary>
        public static void UnLoadGeneralArt()
        {

            // Same two-pass release as UnLoadEffDependArtAB, applied to the general pool, which
            // also holds the audio entries.
            List<string> listKey = new List<string>();

            foreach (string key in m_ufArtGeneralResObjPool.m_resObjDic.Keys)
            {
                listKey.Add(key);
            }

            for (int i = 0; i < listKey.Count; ++i)
            {
                UnLoadAsset(UFResUseType.Prefab_GeneralArt, UFResourceObjectType.GameObject, listKey[i], true);
            }

            m_ufArtGeneralResObjPool.m_resObjDic.Clear();
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="eResUseType">资源之类</param>
        /// <param name="eType">资源类型</param>
        /// <param name="strKey">资源名</param>
        public static void UnLoadAsset(UFResUseType eResUseType,UFResourceObjectType eType,string strKey,bool bDestoryAllAsset = false)
        {
            UFResObjPool objPool;
            switch (eResUseType)
            {
                case UFResUseType.Prefab_PersistantArt: //常驻资源
                    objPool = m_ufArtPersistantResObjPool;
                    break;
                case UFResUseType.Prefab_GeneralArt: //一般
                case UFResUseType.Prefab_Audio:
                    objPool = m_ufArtGeneralResObjPool;
                    break;
                case UFResUseType.Prefab_EffDepend:
                    objPool = m_ufArtEffDependResObjPool;
                    break;
                default:
                    objPool = CommonResObjPool;
                    break;
            }

            // Looked up through GetResObjByKey, which repeats the pool choice above.
            UFResourceObject resObj = GetResObjByKey(eResUseType,strKey);
            if (resObj == null) return;

            // Auto-destroy objects drop their task when loading ends, so only non-auto-destroy
            // objects are handled here; an auto-destroy load still in progress keeps its task.
            if (!resObj.IsAutoDestory)
            {
                UFLoadMgr.DestroyAssetLoaderTask(resObj);
            }
            if (bDestoryAllAsset)
            {
                // Uses the object overload, which destroys assets by default.
                objPool.ReleaseResObj(resObj);
            }
        }

        public static void UnLoadAssetByResObj(UFResourceObject resObj,bool bDestoryAllAsset)
        {
            if (resObj == null) return;

            UFResObjPool objPool;
            // The pool comes from the object's own use type, so callers need not know where it was
            // stored.
            switch (resObj.UFLoaderResUseType)
            {
                case UFResUseType.Prefab_PersistantArt: //常驻资源
                    objPool = m_ufArtPersistantResObjPool;
                    break;
                case UFResUseType.Prefab_GeneralArt: //一般
                case UFResUseType.Prefab_Audio:
                    objPool = m_ufArtGeneralResObjPool;
                    break;
                case UFResUseType.Prefab_EffDepend:
                    objPool = m_ufArtEffDependResObjPool;
                    break;
                default:
                    objPool = CommonResObjPool;
                    break;
            }

            if (!resObj.IsAutoDestory)
            {
                UFLoadMgr.DestroyAssetLoaderTask(resObj);
            }

            if (bDestoryAllAsset)
            {
                objPool.ReleaseResObj(resObj);
            }
        }
        #endregion

        /// <summary>
        /// 清理未使用的资源对象
        /// </summary>
        /// <param name="eResUseType">在UIMamager的Clear方法调用前，针对一般资源，在UI界面关闭时，立即回收资源;</param>
        public static void ClearUnusedResourceObject(UFResUseType eResUseType)
        {
            UFResObjPool objPool;
            switch (eResUseType)
            {
                case UFResUseType.Prefab_PersistantArt: //常驻资源
                    objPool = m_ufArtPersistantResObjPool;
                    break;
                case UFResUseType.Prefab_GeneralArt: //一般
                case UFResUseType.Prefab_Audio:
                    objPool = m_ufArtGeneralResObjPool;
                    break;
                case UFResUseType.Prefab_EffDepend:
                    objPool = m_ufArtEffDependResObjPool;
                    break;
                default:
                    objPool = CommonResObjPool;
                    break;
            }

            // atOnce defaults to true, so every Valid auto-destroy entry in that pool is released
            // immediately.
            objPool.ClearUnUsedResObj();
        }

    }
}

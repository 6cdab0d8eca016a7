/*
 * Caches resource objects by their key and releases them. Each release path destroys the object
 * first and then removes its key. ClearUnUsedResObj sweeps entries that are Valid and auto-destroy
 * in two passes, so the dictionary is never changed while it is being enumerated.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ResMgr.Resource
{ 
    public class UFResObjPool
    {
        /// <summary>资源容器</summary>
        public Dictionary<string, UFResourceObject> m_resObjDic;

        public UFResObjPool()
        {
            m_resObjDic = new Dictionary<string, UFResourceObject>();
        }

        public UFResourceObject GetResourceObject (string key) 
        {
            if (string.IsNullOrEmpty(key)) return null;
            if (m_resObjDic.ContainsKey(key))
            {
                return m_resObjDic[key];
            }
            return null;
        }

        public void AddResourceObject(UFResourceObject resObj)
        {
            // Overwrites any entry already stored under the same key without destroying it.
            m_resObjDic[resObj.Key] = resObj;
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        public void ReleaseResObj(string key, bool bAllowDestoryAssets = false)
        {
            // This key overload keeps assets by default and silently ignores unknown or empty
            // keys.
            UFResourceObject resObj = GetResourceObject(key);
            if (resObj == null)
                return;

            clearResObj(resObj, bAllowDestoryAssets);
        }

        /// <summary>
        /// Unlike the key overload, this defaults to destroying assets and acts only on an object
        /// still stored in this pool, which it finds by a linear search over the values.
        /// </summary>
        public void ReleaseResObj(UFResourceObject resObj, bool bAllowDestoryAssets = true)
        {
            if (resObj == null) return;
            if (m_resObjDic.ContainsValue(resObj))
            {
                clearResObj(resObj, bAllowDestoryAssets);
            }
        }

        private void clearResObj(UFResourceObject resObj, bool bAllowDestoryAssets = true)
        {
            if (resObj == null) return;
            resObj.Destroy(bAllowDestoryAssets);
            m_resObjDic.Remove(resObj.Key);					//从资源缓存池中移除
        }

        /// <summary>
        /// 回收已加载完成且允许自动销毁的资源
        /// </summary>
        public void ClearUnUsedResObj(bool atOnce = true)
        {
            // Keys are gathered first because releasing removes entries, which is not allowed
            // during enumeration. With atOnce false nothing is gathered and the call does nothing.
            // Example: if A is Valid and auto-destroy, B is Valid but not auto-destroy and C is
            // Loading, only A is released, with its assets kept.
            List<string> listKey = new List<string>();
            listKey.Clear();
            foreach (string key in m_resObjDic.Keys)
            {
                UFResourceObject resObj = m_resObjDic[key];
                if (resObj.Status == Status.Valid && atOnce)
                {
                    listKey.Add(resObj.Key);
                }
            }

            for (int i = 0; i < listKey.Count; ++i)
            {
                string key = listKey[i];
                UFResourceObject resObj = m_resObjDic[key];
                if (resObj != null && !resObj.IsAutoDestory)
                {
                    continue;
                }

                ReleaseResObj(key, false);
            }
        }

    }
}

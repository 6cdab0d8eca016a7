/*
 * Holds one loaded resource of a given kind under a key, plus the success and failure callbacks
 * waiting for it. A loader finishes the object through OnDecompressedResourceByWWW or
 * OnDecompressedPrefabByTask. Either method stores the result as a Unity object or as text, sets
 * Status, then runs the waiting callbacks once and empties their list. Callbacks are plain
 * Delegates run through reflection with one argument chosen by the resource kind, so each must
 * take exactly one parameter compatible with that argument. ResObj and Destroy give later access
 * to the stored result and release it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ResMgr.Resource
{
    public class UFResourceObject
    {

        private bool _bIsAutoDestory;
        private bool _bIsAutoReleaseRef;
        protected string m_key;
        /// <summary>
        /// Success callbacks in the order they were added; duplicates and nulls are kept, and nulls
        /// are skipped when the list is run.
        /// </summary>
        private List<Delegate> m_callbackDic;
        private List<Delegate> m_failCallbackDic;
        /// <summary>
        /// Result for every kind except Text; Text results go to m_resTxt instead.
        /// </summary>
        private UnityEngine.Object m_unityObj;
        private string m_resTxt;
        private UFResourceObjectType m_resType;
        private Status m_status;
        private UFResUseType m_resUseType = UFResUseType.Normal;

        public UFResourceObject(UFResourceObjectType type, string name)
        {
            m_resType = type;
            m_key = name;
            m_callbackDic = new List<Delegate>();
            m_failCallbackDic = new List<Delegate>();
        }

        /// <summary>
        /// 从编辑器直接加载运行时使用的AB包模式 PrefabMod
        /// </summary>
        public UFResUseType UFLoaderResUseType
        {
            get { return m_resUseType; }
            set { m_resUseType = value; }
        }

        public UFResourceObjectType UFLoaderObjectType
        {
            get { return m_resType; }
        }

        public string Key
        {
            get { return m_key; }
        }

        public Status Status
        {
            get { return m_status; }
            set { m_status = value; }
        }

        public string ResText
        {
            get { return m_resTxt; }
            set { m_resTxt = value; }
        }

        public UnityEngine.Object UnityObject
        {
            get { return m_unityObj; }
            set { m_unityObj = value; }
        }

        public bool IsValid
        {
            get { return m_status == Status.Valid; }
        }

        public bool IsAutoDestory
        {
            get { return _bIsAutoDestory; }
            set { _bIsAutoDestory = value; }
        }

        public bool IsAutoReleaseRef
        {
            get { return _bIsAutoReleaseRef; }
            set { _bIsAutoReleaseRef = value; }
        }

        /// <summary>
        /// A null www marks the object Invalid and fires the failure callbacks with the key.
        /// Texture, Text and Audio prefer the bundle's main asset and fall back to the raw texture,
        /// text or audio clip. GameObject stores the main asset, even a null one, whenever a bundle
        /// exists; other kinds store it only when it is non-null; otherwise the earlier UnityObject
        /// stays. Status becomes Valid for every non-null www, even when nothing was stored.
        /// </summary>
        public void OnDecompressedResourceByWWW(WWW www)
        {
            if (null == www)
            {
                Status = ResMgr.Resource.Status.Invalid;
                InvokeFailCallback();
                return;
            }
            switch (UFLoaderObjectType)
            {
                case UFResourceObjectType.GameObject:
                    {
                        if (www.assetBundle != null)
                        {
                            UnityObject = www.assetBundle.mainAsset;
                        }
                        break;
                    }
                case UFResourceObjectType.Texture:
                    {
                        UnityObject = (www.assetBundle == null || www.assetBundle.mainAsset == null) ? www.texture : www.assetBundle.mainAsset;
                        break;
                    }
                case UFResourceObjectType.Text:
                    {
                        m_resTxt = (www.assetBundle == null || www.assetBundle.mainAsset == null) ? www.text : www.assetBundle.mainAsset.ToString();
                        break;
                    }
                case UFResourceObjectType.Audio:
                    {
                        UnityObject = (www.assetBundle == null || www.assetBundle.mainAsset == null) ? www.audioClip : www.assetBundle.mainAsset;
                        break;
                    }
                // Bytes lands here, so its result is the bundle's main asset; InvokeCallback later
                // delivers it only if it is a TextAsset.
                default:
                    {
                        if (www.assetBundle != null && www.assetBundle.mainAsset != null)
                        {
                            UnityObject = www.assetBundle.mainAsset;
                        }
                        break;
                    }
            }
            Status = ResMgr.Resource.Status.Valid;
            InvokeCallback();
        }

        /// <summary>
        /// Same completion path as the WWW variant, but the task already holds the result: Text
        /// takes strResObj, and every other kind, Audio and Bytes included, takes objPrefab.
        /// </summary>
        public void OnDecompressedPrefabByTask(UFLoaderTask task)
        {
            if (null == task)
            {
                Status = ResMgr.Resource.Status.Invalid;
                InvokeFailCallback();
                return;
            }
            switch (UFLoaderObjectType)
            {
                case UFResourceObjectType.GameObject:
                    {
                        UnityObject = task.objPrefab;
                        break;
                    }
                case UFResourceObjectType.Texture:
                    {
                        UnityObject = task.objPrefab;
                        break;
                    }
                case UFResourceObjectType.Text:
                    {
                        ResText = task.strResObj;
                        break;
                    }
                default:
                    {
                        UnityObject = task.objPrefab;
                        break;
                    }
            }
            Status = ResMgr.Resource.Status.Valid;
            InvokeCallback();
        }

        /// <summary>
        /// Only stores the delegate; it runs on the next InvokeCallback() and only if Status is
        /// Valid then. Always returns true.
        /// </summary>
        public bool AddCallback(Delegate callback)
        {
            m_callbackDic.Add(callback);
            return true;
        }

        public bool AddFailCallback(Delegate callback)
        {
            if (m_failCallbackDic != null)
            {
                m_failCallbackDic.Add(callback);
            }
            return true;
        }

        /// <summary>
        /// Runs each non-null failure callback with Key as its only argument, whatever the Status,
        /// then empties the list so a later failure does not repeat them.
        /// </summary>
        public void InvokeFailCallback()
        {
            if (m_failCallbackDic == null)
                return;

            foreach (Delegate callback in m_failCallbackDic)
            {
                if (callback == null)
                    continue;
                else
                    callback.Method.Invoke(callback.Target, new object[] { Key });
            }

            m_failCallbackDic.Clear();
        }


        /// <summary>
        /// The list is cleared after the loop even for callbacks that the per-callback check
        /// skipped because Status was not Valid.
        /// </summary>
        public void InvokeCallback()
        {
            if (m_callbackDic == null)
                return;
            foreach (Delegate callback in m_callbackDic)
            {
                if (callback == null)
                    continue;
                else
                    InvokeCallback(callback);
            }
            m_callbackDic.Clear();
        }

        /// <summary>
        /// Delivers the stored result to one callback without touching the list, so it can be
        /// called directly for a callback added after loading. Nothing happens unless Status is
        /// Valid and the delegate and its Method are non-null.
        /// </summary>
        public void InvokeCallback(Delegate callback)
        {
            if (Status != Status.Valid)
            {
                return;
            }
            if (callback == null)
            {
                return;
            }
            if (callback.Method == null)
            {
                return;
            }

            // The argument depends on the kind: the Unity object for GameObject, Texture and
            // Audio, the text for Text, and the TextAsset's byte array for Bytes. Bytes with a
            // non-TextAsset result, and any other kind, invoke nothing.
            switch (UFLoaderObjectType)
            {
                case UFResourceObjectType.GameObject:
                    callback.Method.Invoke(callback.Target, new object[] { m_unityObj });
                    break;
                case UFResourceObjectType.Texture:
                    callback.Method.Invoke(callback.Target, new object[] { m_unityObj });
                    break;
                case UFResourceObjectType.Text:
                    callback.Method.Invoke(callback.Target, new object[] { m_resTxt });
                    break;
                case UFResourceObjectType.Audio:
                    callback.Method.Invoke(callback.Target, new object[] { m_unityObj });
                    break;
                case UFResourceObjectType.Bytes:
                    TextAsset textAsset = m_unityObj as TextAsset;
                    if (null != textAsset)
                    {
                        callback.Method.Invoke(callback.Target, new object[] { textAsset.bytes });
                    }
                    break;
            }
        }

        /// <summary>
        /// Untyped access to the result: text for Text, the Unity object for the other four known
        /// kinds (for Bytes the TextAsset itself, not its bytes), and null for any other kind.
        /// </summary>
        public object ResObj
        {
            get
            {
                if (UFLoaderObjectType == UFResourceObjectType.Text)
                {
                    return m_resTxt;
                }
                else if (UFLoaderObjectType == UFResourceObjectType.GameObject)
                {
                    return m_unityObj;
                }
                else if (UFLoaderObjectType == UFResourceObjectType.Texture)
                {
                    return m_unityObj;
                }
                else if (UFLoaderObjectType == UFResourceObjectType.Audio)
                {
                    return m_unityObj;
                }
                else if (UFLoaderObjectType == UFResourceObjectType.Bytes)
                {
                    return m_unityObj;
                }
                return null;
            }
        }

        /// <summary>
        /// Drops both callback lists without running them.
        /// </summary>
        public void ClearCallback()
        {
            m_callbackDic.Clear();
            m_failCallbackDic.Clear();
        }

        /// <summary>
        /// Unity's bool check on m_unityObj is false for both null and already destroyed objects,
        /// so nothing happens then. The object is destroyed immediately only when
        /// allowDestroyingAssets is true and ComFunc.UseEditorPrefab returns false for the use
        /// type; otherwise only the reference is dropped.
        /// </summary>
        public void Destroy(bool allowDestroyingAssets = true)
        {
            if (m_unityObj)
            {
                if (!ComFunc.UseEditorPrefab(m_resUseType) && allowDestroyingAssets)
                {
                    UnityEngine.Object.DestroyImmediate(m_unityObj , allowDestroyingAssets);
                }
                m_unityObj = null;
            }
        }
    }
}

/*
 * Keeps one loader task per resource object and routes each task's outcome back into UFResource.
 * LoadResource creates and starts a UFLoaderTask, which later calls OnLoaded or OnLoadFaild on
 * this manager. Those hand the result to UFResource, and for auto-destroy objects they drop the
 * task at once. Tasks of other objects stay registered until UFResource removes them through
 * DestroyAssetLoaderTask, and IsLoadTaskExisted reports that lingering entry.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ResMgr.Resource
{
    public class UFLoadMgr
    {
        private Dictionary<UFResourceObject, UFLoaderTask> m_dictLoadTaskList;

        public UFLoadMgr()
        {
            m_dictLoadTaskList = new Dictionary<UFResourceObject, UFLoaderTask>();
        }

        public void LoadResource(UFResourceObject resObj, string strKey)
        {
            // A second request for an object that still has a task is ignored rather than starting
            // a parallel download.
            if (m_dictLoadTaskList.ContainsKey(resObj)) return;

            UFLoaderTask task = new UFLoaderTask(resObj, UFResource.UFResRootScript, strKey, this);
            task.StartLoad();

            // The download coroutine yields before it reports back, so this entry already exists
            // when OnLoaded or OnLoadFaild looks it up.
            m_dictLoadTaskList[resObj] = task;
        }

        public bool IsLoadTaskExisted(UFResourceObject resObj)
        {
            if (m_dictLoadTaskList.ContainsKey(resObj)) return true;
            return false;
        }

        public void DestroyAssetLoaderTask(UFResourceObject resObj)
        {
            if (!m_dictLoadTaskList.ContainsKey(resObj)) return;
            UFLoaderTask task = m_dictLoadTaskList[resObj];
            destroyTask(task);
        }

        public void OnLoaded(UFLoaderTask task)
        {
            if (ComFunc.UseEditorPrefab(task.ResObj.UFLoaderResUseType))
            {
                UFResource.OnLoadedPrefab(task);
            }
            else
            {
                UFResource.OnLoadedResource(task);
            }

            // The result is handed to UFResource before the task is released, because DeInit
            // disposes the WWW that the resource was read from.
            if (task.ResObj.IsAutoDestory)
            {
                destroyTask(task);
            }
        }

        public void OnLoadFaild(UFLoaderTask task)
        {
            ILog.Debug("OnLoaded failed" + task.m_strKey);
            task.ResObj.Status = Status.Failed;
            task.ResObj.InvokeFailCallback();

            if (task.ResObj.IsAutoDestory)
            {
                destroyTask(task);
            }

            // With true, this also drops the task of a non-auto-destroy object and removes the
            // object from its pool, so a later request for the key starts a new load.
            UFResource.UnLoadAssetByResObj(task.ResObj, true);

            task.Clear();
        }

        private void destroyTask(UFLoaderTask task)
        {
            if (task != null)
            {
                if (task.ResObj != null)
                {
                    m_dictLoadTaskList.Remove(task.ResObj);
                }

                // DeInit clears the task's manager link, so a download coroutine still in flight
                // logs a warning and stops when it resumes.
                task.DeInit();
            }
        }

    }
}

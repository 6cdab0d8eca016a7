using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Downloads queued files one at a time, stepped by UpdateDownload from the caller's Update. Each
/// file is tried at every server of its list in turn; when one answers, a zip or text file is
/// written to its local path and the completion callback gets the DownLoadData, while a texture is
/// handed to the callback as it is. When no server answers, the failure callback gets the
/// DownLoadData. A file queued with bWaitContinue holds the queue after it until ContinueDownload.
/// </summary>
public class Downloader
{
    public int m_nTotalCount;
    public int m_nCurCount;
    public float m_fCurProcess;
    public long m_CurFileSize;

    private Queue<DownLoadData> m_tasks = new Queue<DownLoadData>();
    private DownLoadData m_curTask;
    private int m_nUrlIndex;
    private WWW m_www;
    private bool m_bWaiting;

    public void Init()
    {
        m_tasks.Clear();
        m_curTask = null;
        m_www = null;
        m_bWaiting = false;
        m_nTotalCount = 0;
        m_nCurCount = 0;
        m_fCurProcess = 0;
        m_CurFileSize = 0;
    }

    /// <summary>
    /// Queues a file. The url of each server is the server path joined with the file name; the
    /// local file is localPath plus the file name.
    /// </summary>
    public void StartDownload(List<string> urls, string localPath, string fileName, object data, eDownloadType type,
        OnDownloadBack onComplete, OnDownloadBack onFail = null, bool bWaitContinue = true)
    {
        DownLoadData task = new DownLoadData();
        task.urls = urls;
        task.strFile = fileName;
        task.strPersistentPath = localPath + fileName;
        task.type = type;
        task.data = data;
        task.onComplete = onComplete;
        task.onFail = onFail;
        task.bWaitContinue = bWaitContinue;
        m_tasks.Enqueue(task);
        m_nTotalCount++;
    }

    public void ContinueDownload()
    {
        m_bWaiting = false;
    }

    /// <summary>
    /// Reads a local text file; a missing file reads as empty.
    /// </summary>
    public string LoadFile(string path)
    {
        if (!File.Exists(path))
        {
            return string.Empty;
        }
        return File.ReadAllText(path).TrimStart('\uFEFF');
    }

    public void UpdateDownload()
    {
        if (m_curTask == null)
        {
            if (m_bWaiting || m_tasks.Count == 0)
            {
                return;
            }
            m_curTask = m_tasks.Dequeue();
            m_nUrlIndex = 0;
            m_fCurProcess = 0;
            m_CurFileSize = 0;
        }

        if (m_www == null)
        {
            if (m_curTask.urls == null || m_nUrlIndex >= m_curTask.urls.Count)
            {
                Finish(false);
                return;
            }
            m_www = new WWW(JoinUrl(m_curTask.urls[m_nUrlIndex], m_curTask.strFile));
        }

        if (!m_www.isDone)
        {
            return;
        }

        if (!string.IsNullOrEmpty(m_www.error))
        {
            // This server failed; the next one is tried on the next step.
            m_www.Dispose();
            m_www = null;
            m_nUrlIndex++;
            return;
        }

        byte[] bytes = m_www.bytes;
        m_CurFileSize = bytes.Length;
        m_fCurProcess = 1f;
        Finish(true);
    }

    private void Finish(bool bSuccess)
    {
        DownLoadData task = m_curTask;
        WWW www = m_www;
        m_curTask = null;
        m_www = null;
        m_nCurCount++;

        if (!bSuccess)
        {
            if (task.onFail != null)
            {
                task.onFail(task);
            }
            return;
        }

        m_bWaiting = task.bWaitContinue;
        object result = task;
        if (task.type == eDownloadType.Type_Texture)
        {
            result = www.texture;
        }
        else
        {
            string folder = Path.GetDirectoryName(task.strPersistentPath);
            if (!string.IsNullOrEmpty(folder))
            {
                Directory.CreateDirectory(folder);
            }
            File.WriteAllBytes(task.strPersistentPath, www.bytes);
        }
        www.Dispose();

        if (task.onComplete != null)
        {
            task.onComplete(result);
        }
    }

    private static string JoinUrl(string server, string fileName)
    {
        if (server.EndsWith("/"))
        {
            return server + fileName;
        }
        return server + "/" + fileName;
    }
}

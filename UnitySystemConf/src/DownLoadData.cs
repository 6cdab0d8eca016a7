/// <summary>
/// One queued download: where it comes from, where it is written, what kind of file it is, and the
/// caller's own object, handed back to the callbacks.
/// </summary>
public class DownLoadData
{
    public System.Collections.Generic.List<string> urls;
    public string strFile;
    public string strPersistentPath;
    public eDownloadType type;
    public object data;
    public OnDownloadBack onComplete;
    public OnDownloadBack onFail;
    /// <summary>
    /// When set, the queue stops after this file until ContinueDownload is called.
    /// </summary>
    public bool bWaitContinue;
}

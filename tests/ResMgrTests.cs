using System.IO;
using ResMgr.Resource;
using UnityEngine;
using Xunit;

// 002's resource path: ResPathMgr builds the URLs, UFResource loads through UFLoadMgr's WWW task.
[Collection("Player")]
public class ResMgrTests
{
    static readonly string Root = Path.Combine(Path.GetTempPath(), "resmgr-tests");

    static ResMgrTests()
    {
        if (Directory.Exists(Root))
        {
            Directory.Delete(Root, true);
        }
        PlayerLoop.Init(Root);
        ResPathMgr.Init();
        UFResource.Init();
    }

    static string Write(string path, string text)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllText(path, text);
        return path;
    }

    static void RunUntil(System.Func<bool> done)
    {
        for (int i = 0; i < 100 && !done(); i++)
        {
            PlayerLoop.RunFrame();
        }
    }

    [Fact]
    public void ReqTextReadsThePackedFileAndPrefersTheDownloadedCopy()
    {
        Write(Application.streamingAssetsPath + "/" + ResPathMgr.ConfigPath + "Packed.txt", "packed");
        string packed = ResPathMgr.GetRemoteAssetPath(ResPathMgr.ConfigPath, "Packed.txt");
        Assert.StartsWith("file:///", packed);

        string got = null;
        UFResource.ReqText(packed, t => got = t);
        RunUntil(() => got != null);
        Assert.Equal("packed", got);

        Write(ResPathMgr.GetLocalPersistentAssetPath(ResPathMgr.ConfigPath, "Packed.txt"), "downloaded");
        string url = ResPathMgr.GetRemoteAssetPath(ResPathMgr.ConfigPath, "Packed.txt");
        Assert.Equal(ResPathMgr.GetRemotePersistentAssetPath(ResPathMgr.ConfigPath, "Packed.txt"), url);

        got = null;
        UFResource.ReqText(url, t => got = t);
        RunUntil(() => got != null);
        Assert.Equal("downloaded", got);
    }

    [Fact]
    public void AMissingFileCallsTheFailCallbackWithItsKeyAfterTheRetries()
    {
        string url = ResPathMgr.GetRemoteAssetPath(ResPathMgr.ConfigPath, "Missing.txt");
        object failed = null;
        string got = null;
        UFResource.ReqText(url, t => got = t, k => failed = k);
        RunUntil(() => failed != null);
        Assert.Equal(url, failed);
        Assert.Null(got);
    }
}

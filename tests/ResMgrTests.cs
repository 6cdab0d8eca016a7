/*
 * Checks the resource loader from the caller's side: ResPathMgr builds a URL, UFResource fetches
 * it, and TestPlayer drives frames until a callback fires. The tests check three things: a packed
 * text file is read, and a downloaded copy in the persistent folder then takes precedence; a
 * missing file reaches only the fail callback; and a game art request loads a bundle's main asset.
 */
using System.IO;
using ResMgr.Resource;
using UnityEngine;
using Xunit;

// 002's resource path: ResPathMgr builds the URLs, UFResource loads through UFLoadMgr's WWW task.
[Collection("Player")]
public class ResMgrTests
{
    /// <summary>
    /// Each test starts from a reset player, and the loader is shut down and initialised again, so
    /// no request or cache carries over from an earlier test.
    /// </summary>
    public ResMgrTests()
    {
        TestPlayer.Reset();
        UFResource.DeInit();
        UFResource.Init();
    }

    [Fact]
    public void ReqTextReadsThePackedFileAndPrefersTheDownloadedCopy()
    {
        // With only the streaming-assets copy present, the path resolves to a file URL into that
        // folder.
        TestPlayer.Write(Application.streamingAssetsPath + "/" + ResPathMgr.ConfigPath + "Packed.txt", "packed");
        string packed = ResPathMgr.GetRemoteAssetPath(ResPathMgr.ConfigPath, "Packed.txt");
        Assert.StartsWith("file:///", packed);

        string got = null;
        UFResource.ReqText(packed, t => got = t);
        TestPlayer.RunUntil(() => got != null);
        Assert.Equal("packed", got);

        // Once a copy exists at the local persistent path, the same lookup returns the persistent
        // URL, so the second read must see the downloaded text.
        TestPlayer.Write(ResPathMgr.GetLocalPersistentAssetPath(ResPathMgr.ConfigPath, "Packed.txt"), "downloaded");
        string url = ResPathMgr.GetRemoteAssetPath(ResPathMgr.ConfigPath, "Packed.txt");
        Assert.Equal(ResPathMgr.GetRemotePersistentAssetPath(ResPathMgr.ConfigPath, "Packed.txt"), url);

        got = null;
        UFResource.ReqText(url, t => got = t);
        TestPlayer.RunUntil(() => got != null);
        Assert.Equal("downloaded", got);
    }

    [Fact]
    public void AMissingFileCallsTheFailCallbackWithItsKeyAfterTheRetries()
    {
        string url = ResPathMgr.GetRemoteAssetPath(ResPathMgr.ConfigPath, "Missing.txt");
        object failed = null;
        string got = null;
        UFResource.ReqText(url, t => got = t, k => failed = k);
        // The run ends on the fail callback, which receives the requested URL as its key; the
        // success callback is never called.
        TestPlayer.RunUntil(() => failed != null);
        Assert.Equal(url, failed);
        Assert.Null(got);
    }

    [Fact]
    public void TheGamesArtRequestLoadsTheBundleFromTheArtFolder()
    {
        // The bundle's main asset is named apart from the file, so a blank placeholder can't pass.
        string source = Path.Combine(TestPlayer.Root, "art-source");
        TestPlayer.Write(Path.Combine(source, "model.prefab"), string.Empty);
        string bundle = Application.streamingAssetsPath + "/" + ResPathMgr.ArtPath + "hero_x.unity3d";
        Directory.CreateDirectory(Path.GetDirectoryName(bundle));
        // ZipFile.CreateFromDirectory throws if its target file already exists, so a bundle left
        // by an earlier run is removed first.
        File.Delete(bundle);
        System.IO.Compression.ZipFile.CreateFromDirectory(source, bundle);

        Object got = null;
        Game.ResourceManager.Instance.AddArtPrefab("hero_x", action: o => got = o);
        TestPlayer.RunUntil(() => got != null);
        Assert.Equal("model", got.name);
    }
}

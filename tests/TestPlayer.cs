using System;
using System.IO;
using UnityEngine;
using Xunit;

// The tests share one process, and ResPathMgr fixes its paths at the first Init: every test runs the
// frame loop on this one data folder, one test class at a time.
[CollectionDefinition("Player")]
public class PlayerCollection
{
}

public static class TestPlayer
{
    /// <summary>The player's folder, beside the tests' own build (so two checkouts never share one).</summary>
    public static readonly string Root = Path.Combine(AppContext.BaseDirectory, "game-tests");

    static TestPlayer()
    {
        if (Directory.Exists(Root))
        {
            Directory.Delete(Root, true);
        }
        PlayerLoop.Init(Root);
        ResPathMgr.Init();
        // Replies on 127.0.0.1 take well under a millisecond.
        Player.FrameMilliseconds = 1;
    }

    /// <summary>Empties the scene and steps nothing; the data folder and ResPathMgr stay.</summary>
    public static void Reset()
    {
        PlayerLoop.Reset();
        PlayerLoop.Init(Root);
    }

    public static void RunUntil(System.Func<bool> done, int maxFrames = 100)
    {
        for (int i = 0; i < maxFrames && !done(); i++)
        {
            PlayerLoop.RunFrame();
        }
    }

    /// <summary>The checkout's top folder (the one holding Game.sln).</summary>
    public static string Repo
    {
        get
        {
            string root = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "Game.sln"))) { root = Path.GetDirectoryName(root.TrimEnd('/')); }
            return root;
        }
    }

    /// <summary>As the build does: the game assembly is the asset "DragonClient" of Any/android/DragonClient.unity3d.</summary>
    public static void BundleGameAssembly()
    {
        string source = Path.Combine(Root, "bundle-source");
        Directory.CreateDirectory(source);
        File.Copy(typeof(GameAllEx).Assembly.Location, Path.Combine(source, "DragonClient.bytes"), true);
        string bundle = Path.Combine(Application.streamingAssetsPath, "Any/android/DragonClient.unity3d");
        Directory.CreateDirectory(Path.GetDirectoryName(bundle));
        File.Delete(bundle);
        System.IO.Compression.ZipFile.CreateFromDirectory(source, bundle);
    }

    /// <summary>
    /// A fresh player folder holding the shipped data as the build lays it out (StreamingAssets, the table
    /// bundles, the game's bundle), with the stand-in server's address set to this machine's httpPort; no
    /// downloads and no prefs are kept from an earlier test.
    /// </summary>
    public static void Ship(int httpPort)
    {
        foreach (string folder in new[] { "Data", "Persistent", "tables" })
        {
            if (Directory.Exists(Path.Combine(Root, folder))) { Directory.Delete(Path.Combine(Root, folder), true); }
        }
        Reset();
        // The resource loader (002_ResMgr) outlives a scene: each start makes its own.
        ResMgr.Resource.UFResource.DeInit();
        string shipped = Path.Combine(Repo, "001_UnitySystemConf");
        string address = "127.0.0.1:" + GameServer.DefaultHttpPort;
        foreach (string file in Directory.GetFiles(Path.Combine(shipped, "StreamingAssets"), "*", SearchOption.AllDirectories))
        {
            string relative = Path.GetRelativePath(Path.Combine(shipped, "StreamingAssets"), file);
            Write(Path.Combine(Application.streamingAssetsPath, relative), File.ReadAllText(file).Replace(address, "127.0.0.1:" + httpPort));
        }
        foreach (string file in Directory.GetFiles(Path.Combine(shipped, "Tables"), "*.txt"))
        {
            Write(Path.Combine(Root, "tables", Path.GetFileName(file)), File.ReadAllText(file).Replace(address, "127.0.0.1:" + httpPort));
        }
        Xunit.Assert.Empty(BuildTables.Build(Path.Combine(Root, "tables"), Path.Combine(Application.streamingAssetsPath, "Document/android")));
        BundleGameAssembly();
    }

    /// <summary>A stand-in server on free ports that logs nothing (its log lines go to log, if given).</summary>
    public static GameServer StartServer(System.Collections.Generic.List<string> log = null)
    {
        GameServer server = new GameServer(AppContext.BaseDirectory);
        server.Log = line => { if (log != null) { lock (log) { log.Add(line); } } };
        server.Start(0, 0);
        return server;
    }

    /// <summary>The player's start on the folder, then the typed commands; returns what the commands printed.</summary>
    public static string Play(string commands)
    {
        StringWriter output = new StringWriter();
        Player.LoadFirstScene(Root);
        Player.RunCommands(new StringReader(commands), output);
        return output.ToString();
    }

    public static string Write(string path, string text)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllText(path, text);
        return path;
    }
}

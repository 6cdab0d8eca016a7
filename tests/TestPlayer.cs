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
    public static readonly string Root = Path.Combine(Path.GetTempPath(), "game-tests");

    static TestPlayer()
    {
        if (Directory.Exists(Root))
        {
            Directory.Delete(Root, true);
        }
        PlayerLoop.Init(Root);
        ResPathMgr.Init();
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

    public static string Write(string path, string text)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllText(path, text);
        return path;
    }
}

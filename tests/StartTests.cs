using System.IO;
using UnityEngine;
using Xunit;

// The start: the player makes "GameAll" with GameEntry, which loads the game assembly from its
// asset bundle and calls GameMain.StartUp; GameAllEx.Start then runs AsyncPreLoadScene.
[Collection("Player")]
public class StartTests
{
    [Fact]
    public void GameEntryStartsGameAllExFromTheBundledAssemblyAndGoesOnPastTheFirstStage()
    {
        TestPlayer.Reset();
        // As the build does: the game assembly is the asset "DragonClient" of Any/android/DragonClient.unity3d.
        string source = Path.Combine(TestPlayer.Root, "bundle-source");
        Directory.CreateDirectory(source);
        File.Copy(typeof(GameAllEx).Assembly.Location, Path.Combine(source, "DragonClient.bytes"), true);
        string bundle = Path.Combine(Application.streamingAssetsPath, "Any/android/DragonClient.unity3d");
        Directory.CreateDirectory(Path.GetDirectoryName(bundle));
        File.Delete(bundle);
        System.IO.Compression.ZipFile.CreateFromDirectory(source, bundle);

        // The game sets its own log callback, so the log is read where the stand-in writes it.
        StringWriter log = new StringWriter();
        TextWriter console = System.Console.Out;
        System.Console.SetOut(log);
        GUIRoot.OnResetScreenAdpt = null;
        try
        {
            Player.Main(new[] { "30", TestPlayer.Root });
        }
        finally
        {
            System.Console.SetOut(console);
        }

        Component gameAllEx = GameObject.Find("GameAll").GetComponent("GameAllEx");
        Assert.NotNull(gameAllEx);
        Assert.NotSame(typeof(GameAllEx).Assembly, gameAllEx.GetType().Assembly);
        // Mgr.Init ran (its first stage), then LoadPreAtlas asked for the language table.
        Assert.NotNull(GUIRoot.OnResetScreenAdpt);
        Assert.Contains("Document/android/LanguageChange.unity3d", log.ToString());
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The tests share one process, and ResPathMgr fixes its paths at the first Init: every test runs the
// frame loop on this one data folder, one test class at a time.
[CollectionDefinition("Player")]
public class PlayerCollection
{
}

/// <summary>A class fixture's stand-in server on the shipped data with its port (TestPlayer.Ship), its log lines kept.</summary>
public abstract class ServerFixture : IDisposable
{
    public readonly List<string> Log = new List<string>();
    public readonly GameServer Server;

    protected ServerFixture()
    {
        Server = TestPlayer.StartServer(Log);
        TestPlayer.Ship(Server.HttpPort);
    }

    /// <summary>The server's log lines from index from on.</summary>
    public string LogSince(int from)
    {
        lock (Log) { return string.Join("\n", Log.GetRange(from, Log.Count - from)); }
    }

    public int LogCount
    {
        get { lock (Log) { return Log.Count; } }
    }

    public void Dispose()
    {
        Server.Dispose();
    }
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
        // The folders of earlier test processes that have ended.
        foreach (string folder in Directory.GetDirectories(Path.GetTempPath(), "game-tests-*"))
        {
            int id;
            if (int.TryParse(Path.GetFileName(folder).Substring("game-tests-".Length), out id) && !Running(id))
            {
                try { Directory.Delete(folder, true); } catch (IOException) { }
            }
        }
        PlayerLoop.Init(Root);
        ResPathMgr.Init();
        // Replies on 127.0.0.1 take well under a millisecond.
        Player.FrameMilliseconds = 1;
        // The socket's and the web's callbacks run on the thread pool, which the tests' own blocked threads would
        // otherwise leave waiting for a new thread (added about twice a second) on a machine of few cores.
        System.Threading.ThreadPool.SetMinThreads(Math.Max(16, Environment.ProcessorCount), Math.Max(16, Environment.ProcessorCount));
    }

    static bool Running(int processId)
    {
        try
        {
            using (System.Diagnostics.Process.GetProcessById(processId)) { return true; }
        }
        catch (ArgumentException)
        {
            return false;
        }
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
        // The resource loader (ResMgr) outlives a scene: each start makes its own.
        ResMgr.Resource.UFResource.DeInit();
        string shipped = Path.Combine(Repo, "UnitySystemConf");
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

    static readonly System.Diagnostics.Stopwatch s_clock = System.Diagnostics.Stopwatch.StartNew();

    /// <summary>Noon of the tests' fixed day, 2026-06-15 UTC, in Unix seconds.</summary>
    public const uint Noon = 1781524800u;

    /// <summary>
    /// The stand-in's clock in the tests: noon of a fixed day (2026-06-15, UTC) when the tests began, running on from
    /// there, so that the game's time-of-day rules (the day's reset hour) don't depend on when the tests run.
    /// </summary>
    public static uint Clock()
    {
        return Noon + (uint)s_clock.Elapsed.TotalSeconds;
    }

    /// <summary>A stand-in server on free ports, on the tests' clock, that logs nothing (its log lines go to log, if given).</summary>
    public static GameServer StartServer(System.Collections.Generic.List<string> log = null)
    {
        GameServer.Now = Clock;
        GameServer server = new GameServer(AppContext.BaseDirectory);
        server.Log = line => { if (log != null) { lock (log) { log.Add(line); } } };
        server.Start(0, 0);
        return server;
    }

    /// <summary>The player's start on the folder, then the typed commands; returns what the commands printed.</summary>
    public static string Play(string commands)
    {
        StringWriter output = new StringWriter();
        // As in a new process: ResMgr (loaded once, unlike the game's assembly) has no resource loader until the game starts it.
        ResMgr.Resource.UFResource.DeInit();
        Player.LoadFirstScene(Root);
        Player.RunCommands(new StringReader(commands), output);
        return output.ToString();
    }

    /// <summary>More typed commands on the running game (after Play); returns what they printed.</summary>
    public static string Continue(string commands)
    {
        StringWriter output = new StringWriter();
        Player.RunCommands(new StringReader(commands), output);
        return output.ToString();
    }

    /// <summary>
    /// Runs frames, ten at a time, until the screen shows text (a reply and what it changes, which take longer on a
    /// busy machine or in the first test to run), at most maxFrames; returns the last screen.
    /// </summary>
    public static string WaitFor(string text, int maxFrames = 2000)
    {
        string screen = string.Empty;
        for (int n = 0; n < maxFrames && !screen.Contains(text); n += 10)
        {
            screen = Continue("wait 10\nscreen\n");
        }
        return screen;
    }

    /// <summary>The login screen's guest button: it signs the device's guest account in (a new one on a fresh device).</summary>
    public const string GuestButton = "uiRoot/UI_LoginServer/m_uipos/m_Button_Guest";

    /// <summary>
    /// The commands that log in as the device's guest from the start and create its player: the male main hero (hero 1;
    /// female: hero 2), the name typed (else the random one the screen draws), then frames until the main city is open;
    /// they print the create-player screen, the city as it opens and, its pop-outs closed, the city the next commands
    /// start from.
    /// </summary>
    public static string NewPlayerCommands(string name = null, bool female = false)
    {
        return SignUpCommands(name, female) + "wait 125\nscreen\n" + ClosePopOutsCommands + "screen\n";
    }

    /// <summary>
    /// NewPlayerCommands up to the tutorial's click that goes back to the city, which the city then follows: the new
    /// account's opening to the create-player screen (OpeningCommands), the hero and name chosen and confirmed (1004),
    /// then the rest of the opening and its first guide (OpeningEndCommands).
    /// </summary>
    public static string SignUpCommands(string name = null, bool female = false)
    {
        return OpeningCommands
            + "click uiRoot/UI_CreatePlayer/" + (female ? "m_Button_Female" : "m_Button_Male") + "\n"
            + (name == null ? string.Empty : "type uiRoot/UI_CreatePlayer/m_uipos/m_Input_PlayerName " + name + "\n")
            + "click uiRoot/UI_CreatePlayer/m_uipos/m_Button_Confirm\n" + OpeningEndCommands;
    }

    /// <summary>
    /// From the start, the guest button and a new account's opening (9002 NoPlayer: the story of ectype 3, before its
    /// battle the intro screen): the story plays to its pause, where the create-player screen opens; prints that screen.
    /// </summary>
    public const string OpeningCommands = "wait 400\nclick " + GuestButton + "\nwait 400\nscreen\n";

    /// <summary>
    /// After the create-player screen's confirm: the rest of the opening for the hero chosen (gamestar_man or
    /// gamestar_woman), its battle won, and on the win screen, once it has shown its result, the tutorial's first
    /// guide: its talk, clicked on, then the back-to-the-city button it points at, clicked (the guide done is saved
    /// with 1186; the city then opens).
    /// </summary>
    public const string OpeningEndCommands = "wait 450\nclick " + TutorialTalk + "\nwait 5\nclick " + TutorialFocus + "m_Button_GoBackCityMain\n";

    /// <summary>The tutorial's talk (a step's talk from the Talk table): a click on it ends the step.</summary>
    public const string TutorialTalk = "uiRoot/UI_Tutorial/m_uipos/m_NPCTalk/m_Sprite_TalkBG";

    /// <summary>Where the tutorial puts its copy of the control a step points at (under the same name): the player clicks that.</summary>
    public const string TutorialFocus = "uiRoot/UI_Tutorial/m_uipos/";

    /// <summary>
    /// The city's pop-outs on the day's first entry (UI_CityMainLogic.PopOutStep: the first recharge, the growth fund,
    /// the seven-day act, each while its city button shows), closed in turn as a player does (a missing one prints
    /// "! no active object").
    /// </summary>
    public const string ClosePopOutsCommands =
        "click uiRoot/UI_RechargeFirst/m_uipos/m_Close_Recharge\nwait 30\n"
        + "click uiRoot/UI_GrowFund/m_uipos/m_TopTitle/m_Close_GrowFund\nwait 30\n"
        + "click uiRoot/UI_7day/m_uipos/m_TopTitle/m_Close_7day\nwait 30\n";

    /// <summary>
    /// From the city: its avatar, the back-to-login button and OK (the client sends 1003 and goes back to the login
    /// screen), then the guest button again, which logs the same account in (the device remembers it) back to the
    /// city; prints the login screen and then the city.
    /// </summary>
    public const string LogOutAndInCommands =
        "click uiRoot/UI_CityMain/uipos_CityMain/m_Avatar/m_Button_AvatarMain\nwait 10\n"
        + "click uiRoot/UI_PlayerHeadMail/m_uipos/m_Button_backlogin\nwait 5\n"
        + "click uiRoot/UI_MessageConfirm/m_uipos/m_Button_BuyDiamond\nwait 200\nscreen\n"
        + "click " + GuestButton + "\nwait 300\nscreen\n";

    /// <summary>
    /// For a class fixture: on the shipped data with this server's port (Ship), the start and a new account's login
    /// as NewPlayerCommands plays it, to the main city; returns what the commands printed, the city's screen last.
    /// The server's record of the player: AccountNamed(server, name). Each test then types its own commands from the
    /// city with Continue; Continue(LogOutAndInCommands) logs the same account in again.
    /// </summary>
    public static string ToCity(GameServer server, string name, bool female = false)
    {
        Ship(server.HttpPort);
        return Play(NewPlayerCommands(name, female));
    }

    /// <summary>The server's record of the player of this name, or null.</summary>
    public static Account AccountNamed(GameServer server, string name)
    {
        lock (server.Lock)
        {
            foreach (Account account in server.Accounts.Values)
            {
                if (account.Name == name) { return account; }
            }
        }
        return null;
    }

    public static string Write(string path, string text)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllText(path, text);
        return path;
    }
}

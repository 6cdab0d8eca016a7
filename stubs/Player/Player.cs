// Stand-in for Unity's player: it does what the first scene does (an object "GameAll" with GameEntry
// on it, the UI root and cameras as blank placeholders) and runs the Unity stand-in's frame loop until Application.Quit or the frame count given.
using System;
using System.Reflection;
using UnityEngine;

public static partial class Player
{
    /// <summary>
    /// Player [frames [dataFolder]]: the data folder defaults to the player's own folder, where the build puts the game's bundle.
    /// Typed commands on a redirected standard input run first (Commands.cs); then the frames given run.
    /// </summary>
    public static int Main(string[] args)
    {
        int frames = args.Length > 0 ? int.Parse(args[0]) : int.MaxValue;
        LoadFirstScene(args.Length > 1 ? args[1] : AppContext.BaseDirectory);
        // Only the player program reads the device: a test that calls Main reads no commands from its own input.
        if (Console.IsInputRedirected && Assembly.GetEntryAssembly() == typeof(Player).Assembly)
        {
            RunCommands(Console.In, Console.Out);
        }
        RunFrames(frames);
        return 0;
    }

    /// <summary>Sets the data folder and makes the first scene's objects, as Unity does before the first frame.</summary>
    public static void LoadFirstScene(string root)
    {
        PlayerLoop.Init(root);
        MissingArt.Register();
        // The first scene's UI root and cameras, whose art is missing.
        PlayerLoop.SceneObject("uiRoot");
        PlayerLoop.SceneObject("UI_BG_Camera");
        // The scene's "GameAll" carries the tag of its name: screens find it with FindGameObjectWithTag("GameAll").
        GameObject gameAll = new GameObject("GameAll");
        gameAll.tag = "GameAll";
        gameAll.AddComponent<GameEntry>();
    }
}

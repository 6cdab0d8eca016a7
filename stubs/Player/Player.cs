// Stand-in for Unity's player: it does what the first scene does (an object "GameAll" with GameEntry
// on it, the UI root and cameras as blank placeholders) and runs the Unity stand-in's frame loop until Application.Quit or the frame count given.
using System;
using UnityEngine;

public static class Player
{
    /// <summary>Player [frames [dataFolder]]: the data folder defaults to the player's own folder, where the build puts the game's bundle.</summary>
    public static int Main(string[] args)
    {
        int frames = args.Length > 0 ? int.Parse(args[0]) : int.MaxValue;
        string root = args.Length > 1 ? args[1] : AppContext.BaseDirectory;
        PlayerLoop.Init(root);
        // The first scene's UI root and cameras, whose art is missing.
        PlayerLoop.SceneObject("uiRoot");
        PlayerLoop.SceneObject("UI_BG_Camera");
        new GameObject("GameAll").AddComponent<GameEntry>();
        PlayerLoop.Run(frames);
        return 0;
    }
}

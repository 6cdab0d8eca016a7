// Stand-in for Unity's player: it does what the first scene does (an object "GameAll" with GameEntry
// on it) and runs the Unity stand-in's frame loop until Application.Quit or the frame count given.
using System;
using UnityEngine;

public static class Player
{
    /// <summary>Player [dataFolder [frames]]: the data folder defaults to the player's own folder.</summary>
    public static int Main(string[] args)
    {
        string root = args.Length > 0 ? args[0] : AppContext.BaseDirectory;
        int frames = args.Length > 1 ? int.Parse(args[1]) : int.MaxValue;
        PlayerLoop.Init(root);
        new GameObject("GameAll").AddComponent<GameEntry>();
        PlayerLoop.Run(frames);
        return 0;
    }
}

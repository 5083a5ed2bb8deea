using UnityEngine;
using Xunit;

// The game and the engine stand-in hold static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts each test from a fresh device: nothing saved, the design screen, time running at 50 frames a second.</summary>
public abstract class Play
{
    protected Play()
    {
        PlayerPrefs.DeleteAll();
        Screen.width = 960;
        Screen.height = 640;
        Time.timeScale = 1f;
        Engine.FrameLength = 0.02f;
        Constants.bucketIsOnTruck = false;
        Constants.isGameOver = false;
    }

    /// <summary>Starts the level and plays the input lines on it.</summary>
    protected static Player Level(int level, params string[] lines)
    {
        var player = new Player(level);
        Run(player, lines);
        return player;
    }

    protected static void Run(Player player, params string[] lines)
    {
        foreach (var line in lines) player.Run(line);
    }

    protected static Transform At(Player player, string name) => player.Scene.Named[name].transform;

    protected static bool Shown(Player player, string name) => player.Scene.Named[name].activeSelf;
}

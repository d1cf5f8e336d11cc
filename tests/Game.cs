using System;
using System.IO;
using UnityEngine;
using Xunit;

// The scripts keep their state in statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A game started as the player starts it, from the example host, on a fresh engine world and a
/// fresh, temporary persistent data folder.
/// </summary>
public sealed class Game : IDisposable
{
    public readonly string DataPath;
    public GameHost Host;

    public Game(int seed = 1, string dataPath = null)
    {
        DataPath = dataPath ?? Path.Combine(Path.GetTempPath(), "bottleflip-" + Guid.NewGuid().ToString("N"));
        Host = new GameHost(DataPath, seed);
    }

    public string Do(params string[] commands)
    {
        string screen = "";
        foreach (string command in commands)
            screen = Host.Execute(command);
        return screen;
    }

    public static GameModes State
    {
        get { return InitializeGame.Instance._gameMode; }
    }

    public static GameObject Bottle
    {
        get { return GameObject.FindGameObjectWithTag("Bottle"); }
    }

    /// <summary>Picks a mode on the menu's mode panel, as the player does.</summary>
    public void Select(int mode)
    {
        Do("click _btnOpen_BackChangeMode", "click _btnSelectMode " + mode);
    }

    /// <summary>The host's drag without the frames after it: a press, and a release a frame later.</summary>
    public static void Drag(float x1, float y1, float x2, float y2)
    {
        UnityEngine.Input.PressMouse(new Vector3(x1, y1, 0));
        Engine.Frame();
        UnityEngine.Input.ReleaseMouse(new Vector3(x2, y2, 0));
        Engine.Frame();
    }

    /// <summary>Runs frames until the condition holds, for at most ten seconds of game time.</summary>
    public static void RunUntil(Func<bool> condition)
    {
        for (int i = 0; i < 600 && !condition(); i++)
            Engine.Frame();
        Assert.True(condition());
    }

    /// <summary>The spawned piece of that map ID.</summary>
    public static GroundController Piece(int id)
    {
        foreach (GameObject go in Engine.LiveObjects())
        {
            GroundController piece = go.GetComponent<GroundController>();
            if (piece != null && piece.map.ID == id)
                return piece;
        }
        return null;
    }

    /// <summary>
    /// Lets the bottle fall in flight onto a point with the given tilt, for the rules of the
    /// landing verdict, and runs the frames after it; returns the screen.
    /// </summary>
    public string Drop(Vector3 at, float tilt)
    {
        AddForceForObject.instance.sttBot = StatusBottle.Fly;
        Bottle.transform.position = at;
        Bottle.transform.rotation = Quaternion.Euler(0, 0, tilt);
        return Do("wait " + GameHost.Settle);
    }

    /// <summary>Ends the run as the host does (PlayerPrefs saved) and starts the game again.</summary>
    public void Restart(int seed = 1)
    {
        UnityEngine.PlayerPrefs.Save();
        Host = new GameHost(DataPath, seed);
    }

    public void Dispose()
    {
        if (Directory.Exists(DataPath))
            Directory.Delete(DataPath, true);
    }
}

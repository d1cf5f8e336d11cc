using System;
using System.IO;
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

using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Starts the game: BOTTLEFLIP_DATA points Application.persistentDataPath at a folder (the save
/// and the screenshots), BOTTLEFLIP_SEED seeds UnityEngine.Random so a run repeats. Commands are
/// read one a line from standard input.
/// </summary>
public static class Program
{
    public static void Main()
    {
        string data = Environment.GetEnvironmentVariable("BOTTLEFLIP_DATA");
        if (string.IsNullOrEmpty(data))
            data = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "BottleFlip");
        string seed = Environment.GetEnvironmentVariable("BOTTLEFLIP_SEED");
        GameHost host = new GameHost(data, string.IsNullOrEmpty(seed) ? Environment.TickCount : int.Parse(seed));
        Console.Write(host.Screen());
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#"))
                continue;
            Console.WriteLine("> " + line.Trim());
            try
            {
                Console.Write(host.Execute(line));
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + (e.InnerException ?? e).Message);
            }
        }
        PlayerPrefs.Save();
    }
}

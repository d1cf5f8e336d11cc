using System;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Plays the engine's part: loads the MainMenu, then turns each typed command into what a player
/// does (a button press, a drag, a key), lets the game run its frames and prints the screen.
/// </summary>
public class GameHost
{
    /// <summary>The game time run after each command, long enough for a throw to be judged.</summary>
    public const float Settle = 4f;

    public GameHost(string dataPath, int seed)
    {
        Engine.Reset(dataPath, seed);
        Scenes.Register();
        SceneManager.LoadScene("MainMenu");
        Engine.Frame();
        Engine.Run(Settle);
    }

    /// <summary>
    /// click METHOD [N], drag X1 Y1 X2 Y2, key KEY or wait SECONDS; returns the screen after it.
    /// </summary>
    public string Execute(string command)
    {
        string[] w = command.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        switch (w[0])
        {
            case "click":
                Click(w[1], w.Length > 2 ? int.Parse(w[2]) : 0);
                Engine.Run(Settle);
                break;
            case "drag":
                Input.PressMouse(new Vector3(Number(w[1]), Number(w[2]), 0));
                Engine.Frame();
                Input.ReleaseMouse(new Vector3(Number(w[3]), Number(w[4]), 0));
                Engine.Frame();
                Engine.Run(Settle);
                break;
            case "key":
                Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1]));
                Engine.Frame();
                Engine.Run(Settle);
                break;
            case "wait":
                Engine.Run(Number(w[1]));
                break;
            default:
                return "unknown command: " + command + "\n";
        }
        return Screen();
    }

    static float Number(string text)
    {
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// A UI button press: calls the public method on the script of the current scene that has it.
    /// </summary>
    static void Click(string method, int argument)
    {
        foreach (GameObject go in Engine.LiveObjects().ToArray())
        {
            if (!go.activeInHierarchy)
                continue;
            foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
            {
                MethodInfo m = mb.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance);
                if (m == null)
                    continue;
                m.Invoke(mb, m.GetParameters().Length == 1 ? new object[] { argument } : new object[0]);
                return;
            }
        }
        throw new ArgumentException("no script in the scene has " + method);
    }

    /// <summary>What the stand-ins printed since the last screen, then every shown text.</summary>
    public string Screen()
    {
        StringBuilder s = new StringBuilder();
        foreach (string line in Engine.TakePrinted())
            s.Append("  ").Append(line).Append('\n');
        s.Append("[").Append(Engine.SceneName).Append("]\n");
        foreach (GameObject go in Engine.LiveObjects())
        {
            Text text = go.GetComponent<Text>();
            if (text != null && text.enabled && go.activeInHierarchy && text.text != "")
                s.Append(go.name).Append(": ").Append(text.text).Append('\n');
        }
        return s.ToString();
    }
}

// Stand-in for the Unity engine's runtime services that the game's scripts call: Time, Input,
// Application, Screen, PlayerPrefs, JsonUtility, Debug, the camera, canvas, sprites, sound and
// textures. The engine is not rebuilt: there is no window, renderer or sound device, so what would
// be seen or heard is printed, and the screen reads as blank.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using StbImageWriteSharp;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0,
        Escape = 27
    }

    public enum RuntimePlatform
    {
        LinuxPlayer = 13,
        Android = 11
    }

    public enum TextureFormat
    {
        RGB24 = 3
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public static class Time
    {
        public const float fixedDeltaTime = 0.02f;

        /// <summary>Game time: it advances by the frame step, not by the wall clock.</summary>
        public static float time
        {
            get { return (float)(Engine.inFixedStep ? Engine.fixedTime : Engine.time); }
        }

        public static float deltaTime
        {
            get { return Engine.inFixedStep ? fixedDeltaTime : 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 60); }
        }
    }

    /// <summary>The mouse and keys, each set by the host for one frame.</summary>
    public static class Input
    {
        static bool mouseDown, mouseUp;
        static KeyCode keyDown;

        public static Vector3 mousePosition { get; private set; }

        public static void PressMouse(Vector3 position)
        {
            mousePosition = position;
            mouseDown = true;
        }

        public static void ReleaseMouse(Vector3 position)
        {
            mousePosition = position;
            mouseUp = true;
        }

        public static void PressKey(KeyCode key)
        {
            keyDown = key;
        }

        internal static void Clear()
        {
            mouseDown = mouseUp = false;
            keyDown = KeyCode.None;
        }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && mouseDown;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return button == 0 && mouseUp;
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return key != KeyCode.None && key == keyDown;
        }
    }

    public static class Application
    {
        public static int targetFrameRate = -1;

        public static RuntimePlatform platform
        {
            get { return RuntimePlatform.LinuxPlayer; }
        }

        public static string persistentDataPath
        {
            get { return Engine.DataPath; }
        }

        /// <summary>The run ends after this frame; the lines after the call still run.</summary>
        public static void Quit()
        {
            Engine.QuitRequested = true;
            PlayerPrefs.Save();
        }

        /// <summary>There is no browser: the address is printed.</summary>
        public static void OpenURL(string url)
        {
            Engine.Print("open url: " + url);
        }
    }

    public static class Screen
    {
        public static int width
        {
            get { return 1080; }
        }

        public static int height
        {
            get { return 1920; }
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Engine.Print("log: " + message);
        }
    }

    /// <summary>Kept in a file under Application.persistentDataPath, written on Save.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values = new Dictionary<string, string>();

        static string FilePath
        {
            get { return Path.Combine(Engine.DataPath, "PlayerPrefs.json"); }
        }

        internal static void Load()
        {
            values = File.Exists(FilePath)
                ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath))
                : new Dictionary<string, string>();
        }

        public static void Save()
        {
            File.WriteAllText(FilePath, JsonSerializer.Serialize(values));
        }

        public static bool HasKey(string key)
        {
            return values.ContainsKey(key);
        }

        public static int GetInt(string key)
        {
            int value;
            return values.ContainsKey(key) && int.TryParse(values[key], out value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value.ToString();
        }

        public static string GetString(string key)
        {
            return values.ContainsKey(key) ? values[key] : "";
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }
    }

    /// <summary>Public fields, enums as numbers; fields missing from the text keep their defaults.</summary>
    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static string ToJson(object obj)
        {
            return JsonSerializer.Serialize(obj, obj.GetType(), options);
        }

        public static T FromJson<T>(string json)
        {
            return JsonSerializer.Deserialize<T>(json, options);
        }
    }

    public class Camera : Behaviour
    {
        /// <summary>The active camera tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
                return go == null ? null : go.GetComponent<Camera>();
            }
        }
    }

    public class Canvas : Behaviour
    {
    }

    public class Sprite : Object
    {
        public Sprite(string name)
        {
            this.name = name;
        }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    public class AudioSource : Behaviour
    {
        public bool mute;
        public float volume = 1;

        /// <summary>There is no sound device: the clip's name is printed.</summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            Engine.Print("sound: " + (clip == null ? "none" : clip.name));
        }
    }

    /// <summary>There is no renderer: the screen it reads is blank (black).</summary>
    public class Texture2D : Object
    {
        readonly int width;
        readonly int height;
        readonly byte[] pixels;

        public Texture2D(int width, int height, TextureFormat format, bool mipChain)
        {
            this.width = width;
            this.height = height;
            pixels = new byte[width * height * 3];
        }

        public void ReadPixels(Rect source, int destX, int destY)
        {
            Array.Clear(pixels, 0, pixels.Length);
        }

        public void Apply()
        {
        }

        /// <summary>An 8-bit RGB PNG of the texture, written by StbImageWriteSharp.</summary>
        public byte[] EncodeToPNG()
        {
            MemoryStream png = new MemoryStream();
            new ImageWriter().WritePng(pixels, width, height, ColorComponents.RedGreenBlue, png);
            return png.ToArray();
        }
    }
}

// Stand-in for the Unity engine's UI (UnityEngine.UI), events (UnityEngine.Events) and scene
// loading (UnityEngine.SceneManagement). The engine is not rebuilt: a Text only holds its text,
// which the host prints, and an Image only holds its sprite.
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray())
                call();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// At the end of the frame the current scene's objects go, but for those kept by
        /// DontDestroyOnLoad, and the builder the host registered under this name builds the scene.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            Engine.LoadScene(sceneName);
        }
    }
}

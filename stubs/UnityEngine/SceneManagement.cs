// A plain stand-in for the Unity engine: its UI text and scene loading.
using System;

namespace UnityEngine.UI
{
    public class Text : Behaviour { public string text; }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static string loadedScene;
        public static Action<string> onLoad;

        // Clears the running scene and lets the host build the one named.
        public static void LoadScene(string sceneName)
        {
            // Loads at once; Unity completes the load the next frame.
            loadedScene = sceneName;
            Engine.Clear();
            onLoad?.Invoke(sceneName);
        }
    }
}

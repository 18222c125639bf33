// A plain stand-in for the Unity engine, not the engine: keys, time, scene loads and quitting as the
// game's scripts call them; the host sets the keys and runs the frames (Host.cs).
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { A, D, P, Q, R, S, W, Space, LeftShift, RightShift, UpArrow, DownArrow, LeftArrow, RightArrow, Alpha1, Alpha2, KeypadEnter }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>(), released = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
        public static bool GetKeyUp(KeyCode key) => released.Contains(key);
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    public static class Application
    {
        public static void Quit() => Host.Quit = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Host.pending = sceneName;
        public static void LoadScene(int sceneBuildIndex) => Host.pending = sceneBuildIndex.ToString();
    }
}

// Stand-in for the Unity engine: time, input, audio, prefs and the application.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine {
    public static class Time {
        public static float timeScale = 1;
        // A frame lasts 1/60 s of game time, scaled.
        public static float deltaTime => timeScale / 60f;
    }

    public enum KeyCode { R = 114 }

    public static class Input {
        // The keys released in this frame; the start adds them, the frame loop clears them.
        internal static readonly HashSet<KeyCode> released = new HashSet<KeyCode>();

        public static bool GetKeyUp(KeyCode key) => released.Contains(key);
    }

    public static class AudioListener {
        public static bool pause;
        public static float volume = 1;
    }

    // Kept for the whole run of the program.
    public static class PlayerPrefs {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key) => ints.TryGetValue(key, out int v) ? v : 0;
        public static void SetInt(string key, int value) => ints[key] = value;
        public static bool HasKey(string key) => ints.ContainsKey(key);
    }

    public static class Application {
        public static event Action quitting;

        public static int loadedLevel => SceneManager.GetActiveScene().buildIndex;
        public static void LoadLevel(int index) => SceneManager.LoadScene(index);
        public static void LoadLevel(string name) => SceneManager.LoadScene(Array.IndexOf(SceneManager.names, name));
        // Nothing can be opened here, so the address is written out.
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
        public static void Quit() => quitting?.Invoke();
    }
}

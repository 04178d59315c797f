// Stand-in for the Unity engine: scene loads. A load happens at the end of the frame; the start
// builds the new scene's objects when sceneLoaded is raised.
using System;

namespace UnityEngine.SceneManagement {
    public struct Scene {
        public int buildIndex;
        public string name => SceneManager.names[buildIndex];
    }

    public static class SceneManager {
        // The scenes in the build, by index.
        internal static readonly string[] names = { "Mainmenu", "Gameplays" };
        static int active;
        internal static int pending = -1;

        public static event Action<Scene> sceneLoaded;

        public static Scene GetActiveScene() => new Scene { buildIndex = active };
        public static void LoadScene(int sceneBuildIndex) => pending = sceneBuildIndex;

        internal static void Loaded() {
            active = pending;
            pending = -1;
            sceneLoaded?.Invoke(GetActiveScene());
        }
    }
}

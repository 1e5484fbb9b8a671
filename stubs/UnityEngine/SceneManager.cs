// Stand-in for the Unity engine's scene manager (not the engine itself). Scenes are not written:
// loading ends every object, makes the new scene active and hands it to the host to fill.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public Scene(string name, int buildIndex)
        {
            this.name = name;
            this.buildIndex = buildIndex;
        }

        public string name { get; }
        public int buildIndex { get; }
    }

    public enum LoadSceneMode { Single, Additive }

    public static class SceneManager
    {
        // The build order: a scene takes the next index the first time it is loaded.
        static readonly List<string> build = new List<string>();
        static Scene active;

        /// <summary>
        /// The host fills the scene here, as the engine would from the scene file.
        /// </summary>
        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() => active;

        public static void LoadScene(int sceneBuildIndex) => LoadScene(build[sceneBuildIndex]);

        public static void LoadScene(string sceneName)
        {
            foreach (var gameObject in Host.objects.ToArray()) Host.End(gameObject);
            if (!build.Contains(sceneName)) build.Add(sceneName);
            active = new Scene(sceneName, build.IndexOf(sceneName));
            sceneLoaded?.Invoke(active, LoadSceneMode.Single);
        }
    }
}

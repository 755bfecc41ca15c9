// Stand-in for the Unity engine's scene loading (UnityEngine.SceneManagement); Player.cs completes a load.
using System;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal Scene(string name, int buildIndex)
        {
            this.name = name;
            this.buildIndex = buildIndex;
        }

        public string name { get; }
        public int buildIndex { get; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => Player.activeScene;

        public static void LoadScene(string sceneName) => Load(Array.IndexOf(Player.buildScenes, sceneName), sceneName);

        public static void LoadScene(int sceneBuildIndex) => Load(sceneBuildIndex, "build index " + sceneBuildIndex);

        // The load completes at the start of the next frame; a scene not in the build loads nothing.
        static void Load(int index, string asked)
        {
            if (index < 0 || index >= Player.buildScenes.Length)
            {
                Debug.Log($"Scene '{asked}' couldn't be loaded because it is not in the build");
                return;
            }
            Player.sceneToLoad = index;
        }
    }
}

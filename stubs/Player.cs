// Stand-in for the Unity engine's player: it keeps the loaded scene's objects, loads scenes in build
// order and runs the scripts' Awake, Start and Update, frame by frame, for the host program.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Player
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static string[] buildScenes;
        internal static Scene activeScene;
        internal static int? sceneToLoad;
        static Action<string> buildScene;

        public static IReadOnlyList<GameObject> sceneObjects => objects;
        public static bool loading => sceneToLoad.HasValue;
        public static bool quit { get; internal set; }

        // A new run of the program: nothing saved yet; the first frame loads the first scene.
        public static void Boot(string[] buildOrder, Action<string> build, string firstScene)
        {
            buildScenes = buildOrder;
            buildScene = build;
            quit = false;
            PlayerPrefs.keys.Clear();
            SceneManager.LoadScene(firstScene);
        }

        // One frame: a load asked for before it completes first (the old scene's objects are destroyed,
        // the new scene's built, then woken), then Start for each script not yet started, then Update.
        // A click presses the mouse button at that point for this frame.
        public static void Frame(float deltaTime, Vector3? click = null)
        {
            if (sceneToLoad is int index)
            {
                sceneToLoad = null;
                foreach (GameObject gameObject in objects)
                {
                    gameObject.destroyed = true;
                    gameObject.components.ForEach(c => c.destroyed = true);
                }
                objects = new List<GameObject>();
                activeScene = new Scene(buildScenes[index], index);
                buildScene(activeScene.name);
                Active<MonoBehaviour>().ToList().ForEach(s => Call(s, "Awake"));
            }
            Time.deltaTime = deltaTime;
            Input.pressed = click.HasValue;
            Input.mousePosition = click ?? Input.mousePosition;
            List<MonoBehaviour> scripts = Active<MonoBehaviour>().ToList();
            foreach (MonoBehaviour script in scripts.Where(s => !s.started))
            {
                script.started = true;
                Call(script, "Start");
            }
            scripts.ForEach(s => Call(s, "Update"));
            Input.pressed = false;
        }

        internal static IEnumerable<T> Active<T>() => objects.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<T>();

        // Calls a script's method by name, private as it may be; false when it has none. An exception
        // is logged and play goes on, as in the engine.
        internal static bool Call(MonoBehaviour script, string methodName)
        {
            MethodInfo method = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            try
            {
                method?.Invoke(script, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.Log($"{e.InnerException.GetType().Name}: {e.InnerException.Message} in {script.GetType().Name}.{methodName}");
            }
            return method != null;
        }
    }
}

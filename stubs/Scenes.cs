// Stand-in for the Unity engine: scene loading. The host registers each scene as the build
// settings would hold it, with the code that builds its objects.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }

        internal override bool Done(double since) => isDone;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static readonly Dictionary<int, (string name, Action build)> scenes = new Dictionary<int, (string, Action)>();
        static (AsyncOperation operation, int buildIndex, int frame)? loading;

        /// <summary>Host view: the name of the scene that is on.</summary>
        public static string activeScene { get; private set; }

        /// <summary>Host control: a scene of the build settings and the code that lays it out.</summary>
        public static void Register(string name, int buildIndex, Action build) => scenes[buildIndex] = (name, build);

        public static void LoadScene(string sceneName)
        {
            int[] found = scenes.Keys.Where(i => scenes[i].name == sceneName).ToArray();
            if (found.Length == 0)
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            Switch(found[0]);
        }

        /// <summary>Reads progress 0.9 until the next frame, when the scene switches.</summary>
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            if (!scenes.ContainsKey(sceneBuildIndex))
            {
                Debug.LogError("Scene with build index " + sceneBuildIndex + " couldn't be loaded because it has not been added to the build settings");
                return null;
            }
            AsyncOperation operation = new AsyncOperation { progress = 0.9f };
            loading = (operation, sceneBuildIndex, PlayerLoop.frame);
            return operation;
        }

        internal static void Advance()
        {
            if (loading is var (operation, buildIndex, frame) && frame < PlayerLoop.frame)
            {
                loading = null;
                Switch(buildIndex);
                operation.progress = 1;
                operation.isDone = true;
            }
        }

        static void Switch(int buildIndex)
        {
            PlayerLoop.Unload();
            activeScene = scenes[buildIndex].name;
            scenes[buildIndex].build();
        }
    }
}

/*
 * Stand-in for the engine's scene manager: the host registers a builder for each build index.
 * Loading destroys every object that DontDestroyOnLoad did not keep, builds the scene and restarts
 * Time.timeSinceLevelLoad. A load asked for during a frame happens at the end of that frame; async
 * loads are queued and finish in turn.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
        static int pending = -1;
        // Async loads in the order asked for; the first is under way.
        static readonly Queue<(AsyncOperation operation, int index)> loading = new Queue<(AsyncOperation, int)>();

        // Host side: tells of each scene loaded, by build index.
        public static event Action<int> loaded;

        public static void Register(int buildIndex, Action builder) => builders[buildIndex] = builder;

        public static void LoadScene(int sceneBuildIndex)
        {
            if (Engine.stepping) pending = sceneBuildIndex;
            else Load(sceneBuildIndex);
        }

        // Progress rises over the next frames; then the scene loads as LoadScene does.
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            var operation = new AsyncOperation();
            loading.Enqueue((operation, sceneBuildIndex));
            return operation;
        }

        static void Load(int index)
        {
            Engine.KillAllBut(go => go.kept);
            Time.timeSinceLevelLoad = 0;
            Engine.Build(builders[index]);
            loaded?.Invoke(index);
        }

        internal static void EndOfFrame()
        {
            if (loading.Count > 0)
            {
                AsyncOperation first = loading.Peek().operation;
                if (first.progress >= 0.9f)
                {
                    Load(loading.Dequeue().index);
                    first.progress = 1;
                    first.isDone = true;
                }
                else first.progress = Math.Min(0.9f, first.progress + 0.3f);
            }
            if (pending >= 0)
            {
                int index = pending;
                pending = -1;
                Load(index);
            }
        }

        internal static void Reset()
        {
            pending = -1;
            loading.Clear();
            builders.Clear();
            loaded = null;
        }
    }
}

// Stand-in for the Unity engine: loads the scenes the host has registered by name.
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// Replaces every loaded scene in a later frame; DontSave objects live on.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            Queue(true, () =>
            {
                foreach (var name in Engine.scenes.Keys.ToArray()) Engine.UnloadScene(name);
                Engine.activeScene = null;
                Engine.BuildScene(sceneName);
            });
        }

        /// <summary>
        /// Loads beside the other scenes once allowSceneActivation is true; the active scene stays.
        /// </summary>
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            if (mode == LoadSceneMode.Single)
            {
                LoadScene(sceneName);
                return Engine.operations[Engine.operations.Count - 1];
            }
            return Queue(true, () => Engine.BuildScene(sceneName));
        }

        public static AsyncOperation UnloadSceneAsync(string sceneName) => Queue(false, () => Engine.UnloadScene(sceneName));

        public static Scene GetSceneByName(string name) => new Scene(name);

        public static bool SetActiveScene(Scene scene)
        {
            if (!scene.isLoaded) return false;
            Engine.activeScene = Engine.scenes[scene.name];
            return true;
        }

        private static AsyncOperation Queue(bool isLoad, System.Action run)
        {
            var op = new AsyncOperation { run = run, isLoad = isLoad };
            Engine.operations.Add(op);
            return op;
        }
    }
}

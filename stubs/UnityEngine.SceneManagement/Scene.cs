// Stand-in for the Unity engine: a handle on a scene by name.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public Scene(string name)
        {
            this.name = name;
        }

        public string name { get; }

        public bool isLoaded => name != null && Engine.scenes.TryGetValue(name, out var scene) && scene.loaded;
    }
}

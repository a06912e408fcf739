// Stand-in for the Unity engine: the record of one loaded scene.
namespace UnityEngine
{
    internal class SceneData
    {
        internal string name;
        internal bool loaded;
    }
}

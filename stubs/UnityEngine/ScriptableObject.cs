// Stand-in for the Unity engine: a data asset, filled from JSON when loaded from Resources.
namespace UnityEngine
{
    public class ScriptableObject : Object
    {
    }
}

// Stand-in for the Unity engine: a data asset, filled from JSON when loaded from Resources.
namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject => (T)System.Activator.CreateInstance(typeof(T), true);
    }
}

// Stand-in for the Unity engine: the keys the host can press.
namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0,
        Escape = 27
    }
}

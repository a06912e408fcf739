// Stand-in for the Unity engine: a listener with no argument.
namespace UnityEngine.Events
{
    public delegate void UnityAction();
}

// Stand-in for the Unity engine: the base of pointer handlers.
namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler
    {
    }
}

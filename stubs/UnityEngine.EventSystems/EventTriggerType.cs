// Stand-in for the Unity engine: the pointer events an EventTrigger can wire.
namespace UnityEngine.EventSystems
{
    public enum EventTriggerType
    {
        PointerDown = 2,
        PointerClick = 4
    }
}

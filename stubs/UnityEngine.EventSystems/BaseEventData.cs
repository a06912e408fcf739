// Stand-in for the Unity engine: the base of UI event data.
namespace UnityEngine.EventSystems
{
    public class BaseEventData
    {
    }
}

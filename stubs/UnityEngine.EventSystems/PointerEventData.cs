// Stand-in for the Unity engine: where the pointer was.
namespace UnityEngine.EventSystems
{
    public class PointerEventData : BaseEventData
    {
        public Vector2 position { get; set; }
    }
}

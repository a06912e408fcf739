// Stand-in for the Unity engine: a camera holder; nothing is rendered.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
    }
}

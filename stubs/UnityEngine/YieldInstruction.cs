// Stand-in for the Unity engine: the base of what a coroutine can wait for.
namespace UnityEngine
{
    public class YieldInstruction
    {
    }
}

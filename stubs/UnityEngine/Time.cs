// Stand-in for the Unity engine: simulated time, advanced by the host's frame steps.
namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }

        public static float time { get; internal set; }
    }
}

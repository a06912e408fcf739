// Stand-in for the Unity engine: what an Animator reports about its current state.
namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        public float length { get; internal set; }
    }
}

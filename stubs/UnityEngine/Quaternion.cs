// Stand-in for the Unity engine: rotations are not modelled; only the identity exists.
namespace UnityEngine
{
    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }
}

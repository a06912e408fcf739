// Stand-in for the Unity engine: the layer pairs whose triggers ignore each other.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Physics2D
    {
        internal static readonly HashSet<(int, int)> ignored = new HashSet<(int, int)>();

        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
        {
            var key = (Mathf.Min(layer1, layer2), Mathf.Max(layer1, layer2));
            if (ignore) ignored.Add(key);
            else ignored.Remove(key);
        }

        public static bool GetIgnoreLayerCollision(int layer1, int layer2) => ignored.Contains((Mathf.Min(layer1, layer2), Mathf.Max(layer1, layer2)));
    }
}

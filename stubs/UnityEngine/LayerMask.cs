// Stand-in for the Unity engine: layer names from the table the host fills.
using System;

namespace UnityEngine
{
    public struct LayerMask
    {
        internal static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI", null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null };

        public static int NameToLayer(string layerName) => Array.IndexOf(names, layerName);
    }
}

// Stand-in for the Unity engine: a UI mesh builder holding vertices.
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class VertexHelper
    {
        private readonly List<Vector3> vertices = new List<Vector3>();

        public int currentVertCount => vertices.Count;

        public void Clear() => vertices.Clear();
    }
}

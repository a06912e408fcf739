// Stand-in for the Unity engine: a UI mesh builder; nothing is drawn, so it holds no mesh.
namespace UnityEngine.UI
{
    public class VertexHelper
    {
        public void Clear()
        {
        }
    }
}

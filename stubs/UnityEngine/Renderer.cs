// Stand-in for the Unity engine: the base of renderers; nothing is drawn.
namespace UnityEngine
{
    public class Renderer : Component
    {
        public string sortingLayerName = "Default";
        public bool enabled = true;
    }
}

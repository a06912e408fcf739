// Stand-in for the Unity engine: a UI image showing a sprite.
namespace UnityEngine.UI
{
    public class Image : Graphic
    {
        public Sprite sprite;
    }
}

// Stand-in for the Unity engine: an image asset, known by its name only.
namespace UnityEngine
{
    public class Sprite : Object
    {
        public Sprite(string name)
        {
            this.name = name;
        }
    }
}

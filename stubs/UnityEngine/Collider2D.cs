// Stand-in for the Unity engine: the base of the 2D trigger shapes, compared in world space.
namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        /// <summary>
        /// The outline in world space; a circle gives its centre alone.
        /// </summary>
        internal virtual Vector2[] WorldPoints() => new Vector2[0];

        internal virtual float WorldRadius => 0;

        internal virtual bool IsBox => false;
    }
}

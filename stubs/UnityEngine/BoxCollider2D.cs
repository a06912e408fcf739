// Stand-in for the Unity engine: a box trigger centred on the object.
namespace UnityEngine
{
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;

        internal override bool IsBox => true;

        internal override Vector2[] WorldPoints()
        {
            Vector2 c = transform.position;
            Vector2 half = size * transform.lossyScale / 2;
            return new[] { c + new Vector2(-half.x, -half.y), c + new Vector2(half.x, -half.y), c + half, c + new Vector2(-half.x, half.y) };
        }
    }
}

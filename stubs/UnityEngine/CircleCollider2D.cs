// Stand-in for the Unity engine: a circle trigger; the radius scales with the object.
namespace UnityEngine
{
    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        internal override Vector2[] WorldPoints() => new Vector2[] { transform.position };

        internal override float WorldRadius => radius * Mathf.Max(Mathf.Abs(transform.lossyScale.x), Mathf.Abs(transform.lossyScale.y));
    }
}

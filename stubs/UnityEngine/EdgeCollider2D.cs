// Stand-in for the Unity engine: a polyline trigger; fewer than two points touch nothing.
using System.Linq;

namespace UnityEngine
{
    public class EdgeCollider2D : Collider2D
    {
        [SerializeField] private Vector2[] m_Points = new Vector2[0];

        public Vector2[] points
        {
            get => (Vector2[])m_Points.Clone();
            set => m_Points = value == null ? new Vector2[0] : (Vector2[])value.Clone();
        }

        public void Reset() => m_Points = new Vector2[0];

        internal override Vector2[] WorldPoints()
        {
            Vector2 origin = transform.position;
            Vector2 scale = transform.lossyScale;
            return m_Points.Select(p => origin + p * scale).ToArray();
        }
    }
}

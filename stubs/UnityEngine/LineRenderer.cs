// Stand-in for the Unity engine: holds a line's positions, widths and colours; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public class LineRenderer : Renderer
    {
        [SerializeField] private List<Vector3> m_Positions = new List<Vector3>();
        public float startWidth = 1;
        public float endWidth = 1;
        public float widthMultiplier = 1;
        public Color startColor = Color.white;
        public Color endColor = Color.white;

        /// <summary>
        /// Growing adds points at the origin; shrinking drops the last ones.
        /// </summary>
        public int positionCount
        {
            get => m_Positions.Count;
            set
            {
                while (m_Positions.Count < value) m_Positions.Add(Vector3.zero);
                if (m_Positions.Count > value) m_Positions.RemoveRange(value, m_Positions.Count - value);
            }
        }

        public void SetVertexCount(int count) => positionCount = count;

        public void SetPosition(int index, Vector3 position) => m_Positions[index] = position;

        public Vector3 GetPosition(int index) => m_Positions[index];

        public void SetPositions(Vector3[] positions)
        {
            for (int i = 0; i < positions.Length && i < m_Positions.Count; i++) m_Positions[i] = positions[i];
        }

        /// <summary>
        /// Drops the points that lie within tolerance of the line through the points kept around them.
        /// </summary>
        public void Simplify(float tolerance)
        {
            if (m_Positions.Count < 3) return;
            var keep = new bool[m_Positions.Count];
            keep[0] = keep[keep.Length - 1] = true;
            Mark(0, keep.Length - 1, tolerance, keep);
            var result = new List<Vector3>();
            for (int i = 0; i < keep.Length; i++)
            {
                if (keep[i]) result.Add(m_Positions[i]);
            }
            m_Positions = result;
        }

        private void Mark(int first, int last, float tolerance, bool[] keep)
        {
            Vector2 a = m_Positions[first], b = m_Positions[last];
            float worst = 0;
            int index = -1;
            for (int i = first + 1; i < last; i++)
            {
                Vector2 p = m_Positions[i];
                Vector2 ab = b - a;
                float length = ab.magnitude;
                float d = length == 0 ? Vector2.Distance(p, a) : Mathf.Abs(ab.x * (a.y - p.y) - ab.y * (a.x - p.x)) / length;
                if (d > worst)
                {
                    worst = d;
                    index = i;
                }
            }
            if (index < 0 || worst <= tolerance) return;
            keep[index] = true;
            Mark(first, index, tolerance, keep);
            Mark(index, last, tolerance, keep);
        }
    }
}

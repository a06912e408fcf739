// Stand-in for the Unity engine: each frame, OnTriggerEnter2D for collider pairs that start to touch.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    internal static class Triggers
    {
        private static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        internal static void Check()
        {
            var colliders = Engine.Hierarchy(true)
                .SelectMany(go => go.components.OfType<Collider2D>())
                .Where(c => c.enabled && !c.destroyed)
                .OrderBy(c => c.id).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            var entered = new List<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    var a = colliders[i];
                    var b = colliders[j];
                    // No Rigidbody2D is asked for here; Unity sends trigger messages only when one
                    // collider of the pair has one.
                    if (a.gameObject == b.gameObject || Physics2D.GetIgnoreLayerCollision(a.gameObject.layer, b.gameObject.layer)) continue;
                    if (!Overlap(a, b)) continue;
                    now.Add((a, b));
                    if (!touching.Contains((a, b))) entered.Add((a, b));
                }
            }
            touching = now;
            foreach (var (a, b) in entered)
            {
                Send(a, b);
                Send(b, a);
            }
        }

        private static void Send(Collider2D to, Collider2D other)
        {
            if (to.destroyed || other.destroyed || !to.gameObject.activeInHierarchy) return;
            foreach (var c in to.gameObject.components.ToArray())
            {
                // Only active and enabled scripts get the message here; Unity also sends it to
                // disabled MonoBehaviours.
                if (c is MonoBehaviour b && b.isActiveAndEnabled) Engine.Send(b, "OnTriggerEnter2D", other);
            }
        }

        internal static void Reset() => touching.Clear();

        #region geometry
        private static bool Overlap(Collider2D a, Collider2D b)
        {
            if (a is CircleCollider2D && b is CircleCollider2D)
                return Vector2.Distance(a.WorldPoints()[0], b.WorldPoints()[0]) < a.WorldRadius + b.WorldRadius;
            if (b is CircleCollider2D) return CircleTouches(b.WorldPoints()[0], b.WorldRadius, a);
            if (a is CircleCollider2D) return CircleTouches(a.WorldPoints()[0], a.WorldRadius, b);
            var pa = a.WorldPoints();
            var pb = b.WorldPoints();
            if (pa.Length == 0 || pb.Length == 0) return false;
            if ((a.IsBox && pb.Any(p => Inside(pa, p))) || (b.IsBox && pa.Any(p => Inside(pb, p)))) return true;
            return Segments(a).Any(s => Segments(b).Any(t => Cross(s.Item1, s.Item2, t.Item1, t.Item2)));
        }

        private static bool CircleTouches(Vector2 centre, float radius, Collider2D shape)
        {
            var points = shape.WorldPoints();
            if (shape.IsBox && Inside(points, centre)) return true;
            return Segments(shape).Any(s => Distance(centre, s.Item1, s.Item2) < radius);
        }

        private static IEnumerable<(Vector2, Vector2)> Segments(Collider2D c)
        {
            var p = c.WorldPoints();
            for (int i = 0; i + 1 < p.Length; i++) yield return (p[i], p[i + 1]);
            if (c.IsBox) yield return (p[p.Length - 1], p[0]);
        }

        private static bool Inside(Vector2[] box, Vector2 p) =>
            p.x >= box[0].x && p.x <= box[2].x && p.y >= box[0].y && p.y <= box[2].y;

        private static float Distance(Vector2 p, Vector2 a, Vector2 b)
        {
            Vector2 ab = b - a;
            float length = Vector2.Dot(ab, ab);
            float t = length == 0 ? 0 : Mathf.Clamp01(Vector2.Dot(p - a, ab) / length);
            return Vector2.Distance(p, a + ab * t);
        }

        private static bool Cross(Vector2 a, Vector2 b, Vector2 c, Vector2 d)
        {
            float Side(Vector2 o, Vector2 p, Vector2 q) => (p.x - o.x) * (q.y - o.y) - (p.y - o.y) * (q.x - o.x);
            float d1 = Side(c, d, a), d2 = Side(c, d, b), d3 = Side(a, b, c), d4 = Side(a, b, d);
            return ((d1 > 0 && d2 < 0) || (d1 < 0 && d2 > 0)) && ((d3 > 0 && d4 < 0) || (d3 < 0 && d4 > 0));
        }
        #endregion
    }
}

using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Curve smoothing for hint lines and drawn strokes.
/// </summary>
public class LineSmoother
{
    public static Camera DrawCamera;
    public static RectTransform Rect;

    /// <summary>
    /// A Catmull-Rom curve through the points, sampled about segmentSize apart; the first and last
    /// points are kept exactly.
    /// </summary>
    public static Vector3[] SmoothLine(Vector3[] points, float segmentSize)
    {
        if (points.Length < 3)
            return (Vector3[])points.Clone();

        List<Vector3> result = new List<Vector3> { points[0] };
        for (int i = 0; i < points.Length - 1; i++)
        {
            Vector3 p0 = points[Mathf.Max(i - 1, 0)];
            Vector3 p1 = points[i];
            Vector3 p2 = points[i + 1];
            Vector3 p3 = points[Mathf.Min(i + 2, points.Length - 1)];
            int steps = Mathf.Max(1, Mathf.CeilToInt((p2 - p1).magnitude / segmentSize));
            for (int s = 1; s <= steps; s++)
            {
                float t = (float)s / steps;
                result.Add(0.5f * (2f * p1 + (p2 - p0) * t + (2f * p0 - 5f * p1 + 4f * p2 - p3) * (t * t) + (3f * p1 - p0 - 3f * p2 + p3) * (t * t * t)));
            }
        }
        result[result.Count - 1] = points[points.Length - 1];
        return result.ToArray();
    }

    /// <summary>
    /// Moves the point before the last toward the midpoint of its neighbours by strength (0 to 1);
    /// the ends stay.
    /// </summary>
    public static void SmoothDots(List<Vector2> points, float strength)
    {
        if (points.Count < 3)
            return;

        int i = points.Count - 2;
        Vector2 middle = (points[i - 1] + points[i + 1]) / 2f;
        points[i] = Vector2.Lerp(points[i], middle, strength);
    }
}

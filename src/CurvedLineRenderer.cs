/*
 * Builds a smoothed line from the CurvedLinePoint children of this object and feeds it to the
 * sibling LineRenderer. Update gathers the children's local positions through GetPoints, then
 * SetPointsToLine smooths them with LineSmoother and writes the vertices. At runtime, dots are
 * spawned and released through the ObjectGenerator singleton and tracked in CurvedPoint, which
 * Awake must create before AddDot, UndoAddAction or RemoveAll run. The editor gizmo callbacks also
 * call Update and copy the gizmo settings onto each point.
 */
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(LineRenderer))]

public class CurvedLineRenderer : MonoBehaviour
{
    public float lineSegmentSize = 10;
    public float lineWidth = 0.1f;


    [Header("Gizmos")]
    public bool showGizmos = true;
    public float gizmoSize = 0.1f;

    public Color gizmoColor = new Color(1.0f, 0.0f, 0.0f, 0.5f);

    private CurvedLinePoint[] linePoints = new CurvedLinePoint[0];
    private Vector3[] linePositions = new Vector3[0];
    private Vector3[] linePositionsOld = new Vector3[0];

    public GameObject curvedLinePointPrefab;
    public List<GameObject> CurvedPoint { get; set; }

    public void Update()
    {
        GetPoints();
        SetPointsToLine();
    }

    private void GetPoints()
    {
        // Re-read on every call, so added or removed children are picked up; the parameterless
        // call skips inactive children.
        linePoints = GetComponentsInChildren<CurvedLinePoint>();
        linePositions = new Vector3[linePoints.Length];
        for (int i = 0; i < linePoints.Length; i++)
        {
            linePositions[i] = linePoints[i].transform.localPosition;
        }
    }

    private Vector3[] SetPointsToLine()
    {
        // A freshly sized buffer holds only zero vectors, so any non-zero point then counts as
        // changed.
        if (linePositionsOld.Length != linePositions.Length)
            linePositionsOld = new Vector3[linePositions.Length];

        bool hasChanged = false;
        for (int i = 0; i < linePositions.Length; i++)
        {
            if (linePositions[i] != linePositionsOld[i])
                hasChanged = true;
        }

        // The line is rebuilt only when some position differs from linePositionsOld; otherwise
        // null is returned.
        if (hasChanged == true)
        {
            LineRenderer lineRenderer = GetComponent<LineRenderer>();
            Vector3[] smoothedPoints = LineSmoother.SmoothLine(linePositions, lineSegmentSize);
            lineRenderer.SetVertexCount(smoothedPoints.Length);
            lineRenderer.SetPositions(smoothedPoints);
            return smoothedPoints;
        }
        return null;
    }

    private void OnDrawGizmosSelected()
    {
        Update();
    }

    private void OnDrawGizmos()
    {
        // Fills linePoints if nothing has been gathered yet, so the loop below has points to
        // reach.
        if (linePoints.Length == 0)
        {
            GetPoints();
        }
        foreach (var point in linePoints)
        {
            point.showGizmo = this.showGizmos;
            point.gizmoSize = this.gizmoSize;
            point.gizmoColor = this.gizmoColor;            
        }

    }

    public void Awake()
    {
        CurvedPoint = new List<GameObject>();
    }

    private GameObject CreateDot()
    {
        return MonoSingleton<ObjectGenerator>.Instance.GenerateObject(curvedLinePointPrefab, this.transform);
    }

    public bool IsPointEmpty()
    {
        return CurvedPoint.Count == 0;
    }

    public void AddDot(Vector2 pos)
    {
        if (EditManager.GridLock == true)
        {
            pos = Utility.GetGridVector((int)GameGrid.CurrentCellSize, pos, GameGrid.IsEven);
        }

        var temp = this.CreateDot();
        temp.transform.localPosition = pos;
        CurvedPoint.Add(temp);

    }

    /// <summary>
    /// Removes the most recent dot: with three dots, index 2 goes; with none, nothing happens.
    /// </summary>
    public void UndoAddAction()
    {
        if (CurvedPoint.Count == 0)
            return;
        RemoveDot(CurvedPoint[CurvedPoint.Count - 1]);
    }

    public void RemoveDot(GameObject pointObj)
    {
        CurvedPoint.Remove(pointObj);
        MonoSingleton<ObjectGenerator>.Instance.UnActiveObject(pointObj);
    }

    public Vector3[] InitPoint(List<Vector2> posList)
    {
        foreach (var pos in posList)
        {
            this.AddDot(pos);
        }

        // GetPoints must follow the AddDot calls so the new children appear in linePositions; the
        // result is null when nothing differs from linePositionsOld.
        this.GetPoints();

        return this.SetPointsToLine();
    }

    public void RemoveAll()
    {
        foreach(var point in CurvedPoint)
        {
            MonoSingleton<ObjectGenerator>.Instance.UnActiveObject(point);
        }
        CurvedPoint = new List<GameObject>();
    }
}

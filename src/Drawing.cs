/*
 * Draws one line between a pair of dots as a LineRenderer with an EdgeCollider2D beside it.
 * Init(Dot) starts an empty line from a root dot. InitForEdit prepares an editor line that uses a
 * CurvedLineRenderer. Init(List<Dot>, Hint) rebuilds a finished line from hint coordinates, and
 * the hint's complex flag chooses curved or raw rendering. SavePathToStaticHint and SavePathToHint
 * write those two forms back to the EditManager hint cache, and OnDisable releases both end dots
 * and resets the object for reuse.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class Drawing : MonoBehaviour
{
    [SerializeField]
    protected GameObject curvedLinePointPrefab;
    /// <summary>
    /// Scale factor applied to GameOption.defaultDrawWidth for every line; GameGrid sets it to the
    /// cell size divided by 196 each time it builds a grid.
    /// </summary>
    public static float lineWidthFigure;
    [SerializeField]
    protected LineRenderer lineRenderer;
    public CurvedLineRenderer curvedLineRenderer;
    [SerializeField]
    protected EdgeCollider2D edgeCollider2D;
    protected List<Vector2> points;         //a point on collider
    public Dot root { get; private set; }
    public Dot tail { get; private set; }
    protected bool complex;
    int _lineIndex = 0;
    private int lineIndex
    {
        get => _lineIndex;
        set => _lineIndex = value;
    }
    public virtual LineRenderer LineRenderer => lineRenderer;
    public virtual EdgeCollider2D EdgeCollider => edgeCollider2D;
    public virtual List<Vector2> Points => points;

    public int GetLineIndex() => lineIndex;

    public void Init(Dot root)
    {
        this.root = root;
        tail = null;
        complex = true;
        lineIndex = root.GetDotIndex();
        InitLineRenderer();
        SetCurvedLineRendererComponent(false);
    }

    private void InitLineRenderer()
    {
        gameObject.layer = LayerMask.NameToLayer("Default");
        edgeCollider2D.Reset();
        lineRenderer.positionCount = 0;
        // Width example: defaultDrawWidth 0.42 and a lineWidthFigure of 0.5 (a 98-unit cell) give
        // 0.21, and the Editor scene branch below makes it 2.1.
        lineRenderer.startWidth = GameOption.defaultDrawWidth * lineWidthFigure;
        lineRenderer.endWidth = GameOption.defaultDrawWidth * lineWidthFigure;
        // With no root, as after InitForEdit, the color is looked up by lineIndex, so lineIndex
        // must be assigned before this method runs.
        if (root == null)
        {
            lineRenderer.startColor = PlayerDataManager.Instance.GetColor(lineIndex);
            lineRenderer.endColor = PlayerDataManager.Instance.GetColor(lineIndex);
        }
        else
        {
            lineRenderer.startColor = root.dotColor;
            lineRenderer.endColor = root.dotColor;
        }
        lineRenderer.widthMultiplier = 1f;
        if (SceneControlManager.Instance.currentSceneType == SceneType.Editor)
        {
            lineRenderer.startWidth = GameOption.defaultDrawWidth * lineWidthFigure * 10f;
            lineRenderer.endWidth = GameOption.defaultDrawWidth * lineWidthFigure * 10f;
        }
        lineRenderer.sortingLayerName = "Draw";
    }

    public void InitForEdit(int lineIndex)
    {
        root = null;
        this.lineIndex = lineIndex;
        complex = false;
        InitLineRenderer();
        SetCurvedLineRendererComponent(true);
    }

    public void Init(List<Dot> dots, Hint hint)
    {
        points = new List<Vector2>();
        // dots must hold at least two entries; GameGrid.ShowHint passes every dot that shares the
        // hint's index, and the first two become the line's ends.
        root = dots[0];
        tail = dots[1];
        InitLineRenderer();
        // Color already came from root, so setting lineIndex after InitLineRenderer is harmless;
        // the layer change below must come after it, because InitLineRenderer resets the layer to
        // Default.
        lineIndex = hint.dotIndex;
        gameObject.layer = LayerMask.NameToLayer("Drawing");
        // complex 0 is the form SavePathToStaticHint writes: the coordinates are curve control
        // points, and the collider takes the points InitPoint returns.
        if (hint.complex == 0)
        {
            complex = false;
            List<Vector2> path = new List<Vector2>();
            // xArr and yArr are read in pairs, so yArr needs at least as many entries as xArr.
            for (int i = 0; i < hint.xArr.Count; i++)
                path.Add(new Vector2(hint.xArr[i], hint.yArr[i]));
            foreach (var point in SetCurvedLineRendererComponent(true).InitPoint(path))
            {
                points.Add(new Vector2(point.x, point.y));
            }
        }
        else
        {
            // Any nonzero complex is the SavePathToHint form: the coordinates are LineRenderer
            // positions and also become the collider points unchanged.
            complex = true;
            SetCurvedLineRendererComponent(false);
            List<Vector2> path = new List<Vector2>();
            for (int i = 0; i < hint.xArr.Count; i++)
            {
                path.Add(new Vector2(hint.xArr[i], hint.yArr[i]));
                lineRenderer.positionCount = i + 1;
                lineRenderer.SetPosition(i, new Vector3(hint.xArr[i], hint.yArr[i], 0));
            }
            points.AddRange(path);
        }
        edgeCollider2D.enabled = true;
        edgeCollider2D.points = points.ToArray();
        root.OnFocusIn();
        tail.OnFocusIn();
    }

    protected void Awake()
    {
        points = new List<Vector2>();
    }
    public void OnTriggerStay2D(Collider2D other)
    {
    }

    public void OnDisable()
    {
        // Both ends lose focus before the references are cleared, so a reused line starts with no
        // root, tail, collider points, tag or layer from its last use.
        if (tail != null)
            tail.OnFocusOut();

        if (root != null)
            root.OnFocusOut();

        root = null;
        tail = null;
        lineIndex = -1;
        edgeCollider2D.enabled = false;
        edgeCollider2D.Reset();
        points = new List<Vector2>();
        gameObject.tag = "Untagged";
        gameObject.layer = LayerMask.NameToLayer("Default");
    }

    public void OnBind(Dot tail)
    {
        this.tail = tail;
        // Pulses the width from 1 to 1.15 and back, two 0.15 s OutBack tweens, when the line
        // reaches its tail dot.
        var seq = DOTween.Sequence();
        seq.Append(DOTween.To(() => lineRenderer.widthMultiplier, x => lineRenderer.widthMultiplier = x, 1.15f, 0.15f).SetEase(Ease.OutBack));
        seq.Append(DOTween.To(() => lineRenderer.widthMultiplier, x => lineRenderer.widthMultiplier = x, 1f, 0.15f).SetEase(Ease.OutBack));
    }

    /************************************* Game play methods **************************************/

    void Simplify(float thr = 0.015f)
    {
        lineRenderer.Simplify(0.005f);
    }

    /************************************* pre-load hint methods **************************************/
    public void SavePathToHint()
    {
        List<float> xArr = new List<float>();
        List<float> yArr = new List<float>();
        // Each LineRenderer position is stored with complex 1, which Init(List<Dot>, Hint) replays
        // through its raw branch.
        for (int i = 0; i < lineRenderer.positionCount; i++)
        {
            xArr.Add(lineRenderer.GetPosition(i).x);
            yArr.Add(lineRenderer.GetPosition(i).y);
        }
        var hint = new Hint(root.GetDotIndex(), xArr, yArr, 1);
        EditManager.Instance.AddHintCache(hint);
    }

    public void SavePathToStaticHint()
    {
        List<float> xArr = new List<float>();
        List<float> yArr = new List<float>();
        // Stores the curve control points' local positions with complex 0 under this line's index,
        // matching the curved branch of Init(List<Dot>, Hint).
        for (int i = 0; i < curvedLineRenderer.CurvedPoint.Count; i++)
        {
            xArr.Add(curvedLineRenderer.CurvedPoint[i].transform.localPosition.x);
            yArr.Add(curvedLineRenderer.CurvedPoint[i].transform.localPosition.y);
        }
        var hint = new Hint(lineIndex, xArr, yArr, 0);
        EditManager.Instance.AddHintCache(hint);
    }

    /// <summary>
    /// On true, reuses the existing CurvedLineRenderer after clearing its points, or adds one wired
    /// to the point prefab. On false, clears and destroys it and returns null. Once the destruction
    /// takes effect, Unity's == treats the field as null, so a later true adds a fresh component.
    /// </summary>
    CurvedLineRenderer SetCurvedLineRendererComponent(bool active)
    {
        if (active)
        {
            if (curvedLineRenderer == null)
            {
                curvedLineRenderer = gameObject.AddComponent<CurvedLineRenderer>();
                curvedLineRenderer.curvedLinePointPrefab = curvedLinePointPrefab;
            }
            else
            {
                curvedLineRenderer.RemoveAll();
            }
            return curvedLineRenderer;
        }

        if (curvedLineRenderer != null)
        {
            curvedLineRenderer.RemoveAll();
            Destroy(curvedLineRenderer);
        }
        return null;
    }
}

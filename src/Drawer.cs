/*
 * Turns pointer strokes between dots into lines. A START_DRAW from a dot creates a Drawing, and
 * Update extends it with the mouse position each frame. An END_DRAW on a dot of the same index
 * commits the line, while a mismatch, a button release or leaving the area cancels it. Committed
 * lines live in a static list shared by all instances, which the hint, remove, undo and reset
 * events also edit. Discarded lines are deactivated and queued in trash, which is destroyed only
 * on reset.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class Drawer : MonoBehaviour
{
    public enum RESULT
    {
        NONE,
        CONNECT,
        FAIL,
    }

    public enum STATE
    {
        START,
        STAY,
        END
    }

    [SerializeField]
    private GameObject drawRoot;

    [SerializeField]
    private Camera m_Camera;

    [SerializeField]
    private Drawing drawingPrefab;

    [SerializeField]
    private Pointer drawPointer;

    /// <summary>
    /// Committed lines in the order they were joined. The list is static, so isSolvedIndex and
    /// IsUndoAble read it without an instance, and Awake replaces it with an empty list.
    /// </summary>
    static private List<Drawing> drawList;

    /// <summary>
    /// Last sampled pointer spot in drawRoot-local space. Vector2.zero means no sample yet, so a
    /// point exactly at the origin is treated as unset.
    /// </summary>
    private Vector2 lastMousePosition;

    /// <summary>
    /// Line being drawn, or null when no stroke is in progress.
    /// </summary>
    private Drawing focused;

    private STATE drawState;

    /// <summary>
    /// Index of the dot the current stroke started from; only an end dot with the same index links.
    /// </summary>
    private int currentDotIndex;
    /// <summary>
    /// Start index of the previous stroke: starting twice in a row on index 2 counts one move, and
    /// switching to 3 counts another.
    /// </summary>
    private int lastDotIndex;

    private Dot lastDot;

    /// <summary>
    /// Deactivated line objects kept until OnEventReset destroys them.
    /// </summary>
    private List<GameObject> trash = new List<GameObject>();

    public RectTransform Rect
    {
        get
        {
            return drawRoot.transform as RectTransform;
        }
    }

    public STATE DrawState
    {
        get
        {
            return drawState;
        }
    }

    /// <summary>
    /// Creates the list if no Awake has run yet, and in the Game scene announces CHECK_SOLVE with
    /// the new line count.
    /// </summary>
    public static void PushHint(Drawing d)
    {
        if (drawList == null)
        {
            drawList = new List<Drawing>();
        }

        drawList.Add(d);

        if (MonoSingleton<SceneControlManager>.Instance.currentSceneType == SceneType.Game)
        {
            MonoSingleton<EventManager>.Instance.DispatchEvent(EVENT_TYPE.CHECK_SOLVE, null, drawList.Count);
        }
    }


    /// <summary>
    /// Needs drawList to exist; returns true when a committed line carries this index.
    /// </summary>
    public static bool isSolvedIndex(int index)
    {
        Drawing hintCon = drawList.Find(x => x.GetLineIndex() == index);

        return hintCon != null;
    }

    public static bool IsUndoAble()
    {
        return drawList != null && drawList.Count > 0;
    }

    // Use this for initialization
    protected virtual void Awake()
    {
        // Awake clears the shared line list and hands this Drawer's camera and rect to
        // LineSmoother's static fields.
        lastMousePosition = Vector2.zero;
        drawList = new List<Drawing>();
        LineSmoother.DrawCamera = m_Camera;
        LineSmoother.Rect = Rect;
    }

    protected void Start()
    {
        // Each subscription here has a matching Off in OnDestroy with the same handler.
        MonoSingleton<EventManager>.Instance.On(EVENT_TYPE.START_DRAW, OnStartDraw);
        MonoSingleton<EventManager>.Instance.On(EVENT_TYPE.END_DRAW, OnEndDraw);
        MonoSingleton<EventManager>.Instance.On(EVENT_TYPE.CANCLE_DRAW, OnCancleDraw);
        MonoSingleton<EventManager>.Instance.On(EVENT_TYPE.REMOVE_DRAW, OnRemoveDraw);
        MonoSingleton<EventManager>.Instance.On(EVENT_TYPE.CLEAR_DRAW, OnEventReset);
        MonoSingleton<EventManager>.Instance.On(EVENT_TYPE.UNDO_DRAW, OnEventUndo);
        MonoSingleton<EventManager>.Instance.On(EVENT_TYPE.BTN_HINT, OnHint);
    }

    protected void OnDestroy()
    {
        MonoSingleton<EventManager>.Instance.Off(EVENT_TYPE.START_DRAW, OnStartDraw);
        MonoSingleton<EventManager>.Instance.Off(EVENT_TYPE.END_DRAW, OnEndDraw);
        MonoSingleton<EventManager>.Instance.Off(EVENT_TYPE.CANCLE_DRAW, OnCancleDraw);
        MonoSingleton<EventManager>.Instance.Off(EVENT_TYPE.REMOVE_DRAW, OnRemoveDraw);
        MonoSingleton<EventManager>.Instance.Off(EVENT_TYPE.CLEAR_DRAW, OnEventReset);
        MonoSingleton<EventManager>.Instance.Off(EVENT_TYPE.UNDO_DRAW, OnEventUndo);
        MonoSingleton<EventManager>.Instance.Off(EVENT_TYPE.BTN_HINT, OnHint);
    }

    public void InitPointerPosition()
    {
        // Parks the pointer far outside the ±500 area that Update keeps strokes within.
        drawPointer.transform.localPosition = new Vector2(9999, 9999);
    }

    protected void OnHint(EVENT_TYPE eventType, Component sender, object param)
    {

        drawPointer.transform.localPosition = new Vector2(9999, 9999);
    }

    protected void OnEventReset(EVENT_TYPE eventType, Component sender, object param)
    {
        // Every committed line is deactivated and trashed. Then the trash, including lines dropped
        // earlier, is destroyed in one pass.
        foreach (Drawing d in drawList)
        {
            trash.Add(d.gameObject);
            MonoSingleton<ObjectGenerator>.Instance.UnActiveObject(d.gameObject);

        }

        drawList.Clear();

        focused = null;
        // The first stroke after a reset counts, whatever its colour.
        lastDotIndex = 0;

        foreach (GameObject g in trash)
        {
            Destroy(g);
        }

        trash.Clear();
    }


    protected void OnRemoveDraw(EVENT_TYPE eventType, Component sender, object param)
    {
        // param must be a Drawing. The line leaves the list, but its object waits in trash until a
        // reset.
        Drawing d = param as Drawing;
        drawList.Remove(d);
        trash.Add(d.gameObject);

        MonoSingleton<ObjectGenerator>.Instance.UnActiveObject(d.gameObject);
        MonoSingleton<EventManager>.Instance.DispatchEvent(EVENT_TYPE.UPDATE_GAME_UI, this);
    }

    protected void OnEventUndo(EVENT_TYPE eventType, Component sender, object param)
    {
        UndoDraw();
    }


    protected void OnCancleDraw(EVENT_TYPE eventType, Component sender, object param)
    {
        CancelCurrentDrawing();
    }

    protected void OnStartDraw(EVENT_TYPE eventType, Component sender, object param)
    {
        // sender must be the Dot that was pressed. A committed line already using its index is
        // removed, so each index holds at most one line.
        Dot d = sender as Dot;
        lastDot = d;

        if (CheckDrawedList(d))
        {
            RemoveLine(d.GetDotIndex());
        }

        // The stroke begins at the dot's local position, and STAY lets Update and OnEndDraw act on
        // it.
        Vector2 pos = d.transform.localPosition;
        this.lastMousePosition = pos;
        this.drawState = STATE.STAY;
        currentDotIndex = d.GetDotIndex();

        if (lastDotIndex != currentDotIndex)
        {
            GameMain.CurrentMoveCount++;
            lastDotIndex = currentDotIndex;
            MonoSingleton<EventManager>.Instance.DispatchEvent(EVENT_TYPE.UPDATE_GAME_UI, this);
        }
        // A fresh Drawing is made for every stroke, initialised with the start dot, with its point
        // list emptied.
        focused = CreateNewDrawObject();
        focused.Init(d);
        focused.Points.Clear();
    }

    protected void OnEndDraw(EVENT_TYPE eventType, Component sender, object param)
    {
        // Only a stroke in progress can end, and an end on focused.root is ignored.
        if (this.drawState != STATE.STAY)
        {
            return;
        }
        Dot d = sender as Dot;

        if (d.Equals(focused.root)) { return; }
        bool success = CheckLinking(d);

        // The stroke ends whether it linked or was cancelled; only a linked end dot is enlarged.
        drawState = STATE.END;

        if (success)
        {
            d.OnFocusIn();
        }
    }

    protected virtual void Update()
    {
        // While the button is held in STAY, the mouse is converted to drawRoot-local space each
        // frame.
        if (Input.GetMouseButton(0) && this.drawState == STATE.STAY)
        {
            Vector2 pos;
            var screenPosition = (Vector2)Input.mousePosition;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(Rect, screenPosition, m_Camera, out pos);

            if (this.lastMousePosition == Vector2.zero)
            {
                this.lastMousePosition = pos;
            }

            // The pointer sits at the previous frame's sample, one frame behind the mouse.
            drawPointer.transform.localPosition = new Vector3(lastMousePosition.x , lastMousePosition.y, 0);

            // Leaving a ±500 square cancels the stroke; a pointer at (520, 10) exceeds it on x.
            if (Mathf.Abs(drawPointer.transform.localPosition.x) > 500 || Mathf.Abs(drawPointer.transform.localPosition.y) > 500)
            {
                CancelCurrentDrawing();
                return;
            }


            List<Vector2> points = focused.Points;
            LineRenderer lineRenderer = focused.LineRenderer;
            EdgeCollider2D edgeCollider2D = focused.EdgeCollider;

            // Repeated samples are skipped. A new one grows the LineRenderer by one position and
            // sets only that last position.
            if (!points.Contains(this.lastMousePosition))
            {
                points.Add(this.lastMousePosition);
                lineRenderer.positionCount = points.Count;
                lineRenderer.SetPosition(lineRenderer.positionCount - 1, this.lastMousePosition);
                
                
                if(edgeCollider2D != null)
                {
                    // The edge collider is refreshed only from two points on, since an
                    // EdgeCollider2D needs at least two.
                    if (points.Count > 1)
                    {
                        edgeCollider2D.points = points.ToArray();
                    }
                }

                LineSmoother.SmoothDots(points, 1f);

            }
            // The current sample becomes next frame's lastMousePosition.
            this.lastMousePosition = pos;
        }

        // Releasing the button without ending on a matching dot discards the stroke.
        if (Input.GetMouseButtonUp(0) && this.drawState == STATE.STAY)
        {
            CancelCurrentDrawing();
        }

    }

    private Drawing CreateNewDrawObject()
    {
        Drawing drawnObj = Instantiate(this.drawingPrefab, Vector3.zero, Quaternion.identity);
        drawnObj.transform.SetParent(this.drawRoot.transform);
        // Reparenting keeps the world scale, so local scale is reset to one.
        drawnObj.transform.localScale = Vector3.one;
        // Points are drawRoot-local, so the line sits at the root's origin.
        drawnObj.transform.localPosition = Vector3.zero;
        

        return drawnObj;
    }

    private void CancelCurrentDrawing()
    {
        // There is nothing to cancel when no stroke is in progress.
        if (this.focused == null)
        {
            return;
        }
        // Ends the stroke, trashes and deactivates its line, resets the position sentinel and
        // shrinks the start dot back.
        this.drawState = STATE.END;
        Debug.Log("CANCEL");
        trash.Add(focused.gameObject);
        MonoSingleton<ObjectGenerator>.Instance.UnActiveObject(focused.gameObject);
        focused = null;
        lastMousePosition = Vector2.zero;
        if (lastDot != null)
        {
            lastDot.OnFocusOut();
        }
        lastDot = null;
    }

    private bool CheckLinking(Dot dot)
    {
        // Links only when the end dot's index equals the start dot's.
        bool result = (dot.GetDotIndex() == currentDotIndex);

        if (result)
        {
            lastMousePosition = Vector2.zero;
            // Parks the pointer at (999, 999), outside the drawing area.
            drawPointer.transform.localPosition = new Vector2(999, 999);

            this.focused.OnBind(dot);

            focused.gameObject.layer = LayerMask.NameToLayer("Drawing");

            // A line joined while the editor plays its stage becomes that stage's hint.
            if (GameMain.IsEditMode)
                focused.SavePathToHint();


            // The line joins the list and the stroke is released before CHECK_SOLVE reports the
            // new count; the start dot keeps its enlarged scale.
            drawList.Add(focused);
            this.focused = null;

            MonoSingleton<EventManager>.Instance.DispatchEvent(EVENT_TYPE.CHECK_SOLVE, this, drawList.Count);
            return result;
        }
        else
        {
            CancelCurrentDrawing();
            return result;
        }

    }

    private void RemoveLine(int rootIndex)
    {
        // Drops the committed line with this index, if any; its object waits in trash.
        Drawing focus = drawList.Find(x => x.GetLineIndex() == rootIndex);

        if(focus == null)
        {
            return;
        }


        trash.Add(focus.gameObject);
        MonoSingleton<ObjectGenerator>.Instance.UnActiveObject(focus.gameObject);
        drawList.Remove(focus);
    }

    private bool CheckDrawedList(Dot dot)
    {
        Drawing focus = drawList.Find(x => x.GetLineIndex() == dot.GetDotIndex());

        return focus != null;
    }

    /// <summary>
    /// Removes the most recent line. An empty list throws ArgumentOutOfRangeException, so check
    /// IsUndoAble first.
    /// </summary>
    private void UndoDraw()
    {
        Drawing drawObject = drawList[drawList.Count - 1];

        trash.Add(drawObject.gameObject);
        MonoSingleton<ObjectGenerator>.Instance.UnActiveObject(drawObject.gameObject);
        drawList.Remove(drawObject);

        MonoSingleton<EventManager>.Instance.DispatchEvent(EVENT_TYPE.UPDATE_GAME_UI, this);
    }




}

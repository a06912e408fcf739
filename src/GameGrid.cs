/*
 * Builds the level board from a Stage and tracks what it spawns. SetupGrid fits square cells into
 * gridContainer and fills grid, and SetupDot then scans grid to place dots; GameMain calls them in
 * that order. Grid cells, dots, hint lines and the walls and blanks made from CREATE_WALL and
 * CREATE_BLANK all go into spawned, which Clear hands back to ObjectGenerator before the next
 * build. The cell size is static so line widths and event-made pieces scale with the current
 * board.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GameGrid : MonoBehaviour
{
    #region instance fields

    [SerializeField] private GameObject DrawingPrefab;
    [SerializeField] private GameObject BlankPrefab;
    [SerializeField] private GameObject WallPrefab;
    [SerializeField] private Dot DotPrefab;

    List<Dot> dotList;
    List<GameObject> spawned;
    public GameObject gridCellPrefab;
    static float currentCellSize;
    public RectTransform gridContainer;
    public List<List<GridCell>> grid;
    #endregion

    #region static properties
    public static bool IsEven { get; set; }
    public static float CurrentCellSize => currentCellSize;

    #endregion
    #region private methods
    private void CreateGrid()
    {
        
    }

    #endregion
    #region public methos

    /// <summary>
    /// Keeps the first dot for each dot index, so dots with indices 1, 1, 2, 2 yield one dot of
    /// index 1 and one of index 2.
    /// </summary>
    public List<Dot> GetDots()
    {
        List<Dot> result = new List<Dot>();
        foreach(var dot in dotList)
        {
            if (result.Find(x => x.GetDotIndex() == dot.GetDotIndex()) == null)
                result.Add(dot);
        }
        return result;
    }

    public void SetupLevel(Stage stage)
    {
        SetupGrid(stage);
    }

    public void Clear()
    {
        if (spawned == null)
            spawned = new List<GameObject>();

        // Destroyed entries compare equal to null under Unity's == and are skipped; the list is
        // then replaced rather than cleared.
        foreach (var item in spawned)
        {
            if (item != null)
                MonoSingleton<ObjectGenerator>.Instance.UnActiveObject(item);
        }
        spawned = new List<GameObject>();
    }
    public GridCell GetCell(CellPos cellPos)
    {
        return grid[cellPos.row][cellPos.col];
    }

    void SetupGrid(Stage stage)
    {
        Clear();

        // Cells are square and sized by the tighter axis: a 600×800 container with a 5-wide,
        // 6-high grid gives min(120, 133.3) = 120.
        currentCellSize = Mathf.Min(gridContainer.rect.width / stage.GridCells.GetWidth(), gridContainer.rect.height / stage.GridCells.GetHeight());

        IsEven = (stage.GridCells.GetWidth() % 2 == 0 || stage.GridCells.GetHeight() % 2 == 0);
        // Line width and pointer size follow the cell size; a 196-unit cell gives a factor of 1.
        float width = currentCellSize / 196f;
        Drawing.lineWidthFigure = width;
        MonoSingleton<EventManager>.Instance.DispatchEvent(EVENT_TYPE.SET_POINTER_SIZE, this,
            width);


        float leftStart = (stage.GridCells.GetWidth() * currentCellSize);
        float topStart = (stage.GridCells.GetHeight() * currentCellSize);

        grid = new List<List<GridCell>>();
        for (int row = 0; row < stage.GridCells.GetHeight(); row++)
        {
            var thisInnerList = new List<GridCell>();
            grid.Add(thisInnerList);
            for (int col = 0; col < stage.GridCells.GetWidth(); col++)
            {
                var parentCell = MonoSingleton<ObjectGenerator>.Instance.GenerateObject(gridCellPrefab, gridContainer.transform);
                var gridCell = parentCell.GetComponent<GridCell>();

                // Cells are centered on the container: with 5 columns of 120, leftStart is 600, so
                // column 0 sits at x = -240 and column 4 at 240; rows run downward from the top
                // the same way.
                float newPositionX = col * (currentCellSize) - leftStart / 2 + (currentCellSize) / 2;
                float newPositionY = -row * (currentCellSize) + topStart / 2 - (currentCellSize) / 2;

                // Dividing by the prefab's larger side makes the cell fit the computed size
                // whatever size the prefab was authored at.
                float size = currentCellSize / Mathf.Max(gridCell.RectT.rect.width, gridCell.RectT.rect.height);
                gridCell.transform.localScale = new Vector3(size, size, 1);
                gridCell.RectT.anchoredPosition = new Vector2(newPositionX, newPositionY);

                thisInnerList.Add(gridCell);
                var cellPos = new CellPos(row, col);

                var border = new Border(stage, cellPos);
                // The cell's tile value and dot index come from the same [row].list[col] slot of
                // the stage's two maps.
                gridCell.Setup(cellPos, stage.GridCells.map[row].list[col].value, stage.DotPositions.map[row].list[col].value, border);
                spawned.Add(gridCell.gameObject);
            }
        }
    }

    public void ShowHint(Hint hint)
    {
        // Hint lines are instantiated rather than taken from ObjectGenerator, then placed at the
        // grid's origin with unit scale.
        GameObject drawingObj = Instantiate(DrawingPrefab, Vector3.zero, Quaternion.identity);
        Drawing newDrawing = drawingObj.GetComponent<Drawing>();
        newDrawing.transform.SetParent(transform);
        newDrawing.transform.localScale = Vector3.one;
        newDrawing.transform.localPosition = Vector3.zero;

        newDrawing.Init(dotList.FindAll(x => x.GetDotIndex() == hint.dotIndex), hint);
        spawned.Add(newDrawing.gameObject);
        // Counted before PushHint, whose CHECK_SOLVE rates a clear by this hint.
        GameMain.CurrentMoveCount++;
        Drawer.PushHint(newDrawing);
    }

    public int SetupDot()
    {
        // Rebuilds dotList from the current grid, one dot per cell with a nonzero dot index,
        // parented to that cell; GameMain halves the returned count to get the number of lines.
        dotList.Clear();
        int dotCount = 0;
        foreach (var row in grid)
        {
            foreach (var cell in row)
            {
                int indexOfDot = cell.GetDotIndex();
                if (indexOfDot != 0)
                {
                    var newDot = MonoSingleton<ObjectGenerator>.Instance.GenerateObject(DotPrefab.gameObject, cell.transform).GetComponent<Dot>();
                    newDot.SetDotIndex(indexOfDot);
                    dotList.Add(newDot);
                    dotCount++;
                    spawned.Add(newDot.gameObject);
                }
            }
        }
        return dotCount;
    }

    public void OnCreateBlank(EVENT_TYPE e, Component s, System.Object p)
    {
        // p must be a RectTransform; the blank takes its world position and its size times the
        // cell size over 100, so a 100×200 rect on 120-unit cells becomes 120×240.
        var blankSize = p as RectTransform;
        var go = MonoSingleton<ObjectGenerator>.Instance.GenerateObject(BlankPrefab, transform);
        go.transform.position = blankSize.transform.position;
        (go.transform as RectTransform).sizeDelta = new Vector2((blankSize.rect.width * currentCellSize) / 100f, (blankSize.rect.height * currentCellSize) / 100f);
        go.GetComponent<GridBlank>().Init((go.transform as RectTransform).rect);
        spawned.Add(go);
    }
    
    public void OnCreateWall(EVENT_TYPE e, Component s, System.Object p)
    {
        // Same placement and sizing as OnCreateBlank, using the wall prefab and GridWall.
        var blockSize = p as RectTransform;
        var go = MonoSingleton<ObjectGenerator>.Instance.GenerateObject(WallPrefab, transform);
        go.transform.position = blockSize.transform.position;
        (go.transform as RectTransform).sizeDelta = new Vector2((blockSize.rect.width * currentCellSize) / 100f, (blockSize.rect.height * currentCellSize) / 100f);
        go.GetComponent<GridWall>().Init((go.transform as RectTransform).rect);
        spawned.Add(go);
    }
    #endregion

    #region extended methods
    protected void Awake()
    {
        dotList = new List<Dot>();
        spawned = new List<GameObject>();

        MonoSingleton<EventManager>.Instance.On(EVENT_TYPE.CREATE_WALL, OnCreateWall);
        MonoSingleton<EventManager>.Instance.On(EVENT_TYPE.CREATE_BLANK, OnCreateBlank);
    }

    protected void OnDestroy()
    {
        MonoSingleton<EventManager>.Instance.Off(EVENT_TYPE.CREATE_WALL, OnCreateWall);
        MonoSingleton<EventManager>.Instance.Off(EVENT_TYPE.CREATE_BLANK, OnCreateBlank);
    }
    #endregion
}

using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Level editor: holds the stage being edited and shows its cells.
/// </summary>
public class EditManager : MonoSingleton<EditManager>
{
    /// <summary>
    /// Snaps added curve points to the grid while set.
    /// </summary>
    public static bool GridLock;

    [SerializeField] private EditGridCell editCellPrefab;
    [SerializeField] private RectTransform container;

    private Stage currentStage;
    private List<GameObject> spawned = new List<GameObject>();

    public override void Awake()
    {
        base.Awake();
        currentStage = new Stage(GameOption.packName[0], 1);
    }

    protected void Start()
    {
        UpdateEditorView();
    }

    public Stage GetCurrentStage()
    {
        return currentStage;
    }

    /// <summary>
    /// Replaces the hint of the same dot index in the stage being edited.
    /// </summary>
    public void AddHintCache(Hint hint)
    {
        currentStage.AddHint(hint);
    }

    /// <summary>
    /// Lays out one cell per tile, sized and placed as GameGrid lays out the game grid.
    /// </summary>
    public void UpdateEditorView()
    {
        foreach (var item in spawned)
        {
            if (item != null)
                MonoSingleton<ObjectGenerator>.Instance.UnActiveObject(item);
        }
        spawned = new List<GameObject>();

        TileMap cells = currentStage.GridCells;
        float cellSize = Mathf.Min(container.rect.width / cells.GetWidth(), container.rect.height / cells.GetHeight());
        float leftStart = cells.GetWidth() * cellSize;
        float topStart = cells.GetHeight() * cellSize;

        for (int row = 0; row < cells.GetHeight(); row++)
        {
            for (int col = 0; col < cells.GetWidth(); col++)
            {
                var cell = MonoSingleton<ObjectGenerator>.Instance.GenerateObject<EditGridCell>(editCellPrefab.gameObject, container.transform);
                float size = cellSize / Mathf.Max(cell.RectT.rect.width, cell.RectT.rect.height);
                cell.transform.localScale = new Vector3(size, size, 1);
                cell.RectT.anchoredPosition = new Vector2(col * cellSize - leftStart / 2 + cellSize / 2, -row * cellSize + topStart / 2 - cellSize / 2);

                var cellPos = new CellPos(row, col);
                cell.Setup(cellPos, cells.GetValueAt(row, col), currentStage.DotPositions.GetValueAt(row, col), new Border(currentStage, cellPos));
                spawned.Add(cell.gameObject);
            }
        }
    }
}

/*
 * Draws one grid cell from an integer tile value and announces the obstacles the cell holds. Setup
 * stores the position, value, dot index and border flags. It then colors and sprites the tile
 * image and trims it where the cell meets the grid edge. Next it turns on a wall image for each
 * blocked side and dispatches CREATE_WALL with that wall's rect. Last, when the value is 1, it
 * dispatches CREATE_BLANK with the cell's own rect. Value 1 is the blank tile, and other values
 * are read as wall bits through Tile.
 */
using UnityEngine;
using UnityEngine.UI;

public class GridCell : MonoBehaviour
{
    /// <summary>
    /// Wall images in the order left, right, up, down. CreateWall indexes them by position, so the
    /// array needs four entries.
    /// </summary>
    [SerializeField] private RectTransform [] wallRect;
    /// <summary>
    /// Only index 1 is read, for blank tiles.
    /// </summary>
    [SerializeField] private Sprite [] tileSprites;

    protected int tileValue;
    protected int dotIndex;
    protected CellPos cellPos;
    protected Border border { get; private set; }
    public Image tileImage;

    /// <summary>
    /// Non-blank tiles draw the tile image in this clear color, so only their wall images are
    /// visible.
    /// </summary>
    protected Color activeColor = Color.clear;
    protected Color wallColor = Color.gray;
    protected Color blankColor = Color.black;

    public RectTransform RectT { get { return transform as RectTransform; } }

    /// <summary>
    /// Border may be null only when tileValue is 1, because SetBorder reads its flags for every
    /// other value. Layout happens before the wall and blank events are dispatched.
    /// </summary>
    public virtual void Setup(CellPos cellPos, int tileValue = 0, int dotIndex = 0, Border border = null)
    {
        this.border = border;
        this.cellPos = cellPos;
        this.tileValue = tileValue;
        this.dotIndex = dotIndex;

        SetTileColor();
        SetTileSprite();
        SetBorder();
        CreateWall();
        CreateBlank();
    }
    /// <summary>
    /// Stores the value only. The sprite, color, size and walls keep their old state until Setup
    /// runs again.
    /// </summary>
    public void SetTileValue(int tileValue)
    {
        this.tileValue = tileValue;
    }
    public int GetTileValue()
    {
        return tileValue;
    }
    public int GetDotIndex()
    {
        return dotIndex;
    }
    public void SetLineSegment(bool isLineEnd, bool top, bool bottom, bool left, bool right)
    {
    }
    public void SetTileSprite()
    {
        switch (tileValue)
        {
            case 0:
                tileImage.sprite = null;
                break;
            case 1:
                tileImage.sprite = tileSprites[1];
                break;
            default:
                tileImage.sprite = null;
                break;
        }
    }

    public void SetTileColor()
    {
        switch (tileValue)
        {
            case 0:
                tileImage.color = activeColor;
                break;
            case 1:
                tileImage.color = Color.white;
                break;
            default:
                tileImage.color = activeColor;
                break;
        }
    }
    public void SetHint(bool isShownForHint)
    {
    }
    public void ClearLineSegment()
    {
    }

    public CellPos GetCellPos()
    {
        return cellPos;
    }
    /// <summary>
    /// Starts the tile image at the cell's full size and centre, then trims a strip from each side
    /// that touches the grid edge. Blank tiles instead get a fixed 100 by 100 size. Example: with
    /// width 100 and offset 0.8, a Left border moves the image right by 10 and shrinks it to 80,
    /// leaving a 20 unit gap on the left.
    /// </summary>
    private void SetBorder()
    {
        float offset = GameOption.gridBorderFigure;

        RectTransform rt = tileImage.rectTransform;
        rt.anchoredPosition = Vector3.zero;
        rt.sizeDelta = RectT.sizeDelta;

        if (tileValue == 1)
        {
            rt.anchoredPosition = Vector2.zero;
            rt.sizeDelta = new Vector2(100f, 100f);
            return;
        }
        // Because of the else branches, Left wins over Right and Up wins over Down, so at most one
        // side per axis is trimmed.
        if(border.Left)
        {
            rt.anchoredPosition = new Vector3(rt.anchoredPosition.x + RectT.sizeDelta.x * (1 - offset)*0.5f, rt.anchoredPosition.y);
            rt.sizeDelta = new Vector2(rt.sizeDelta.x * offset, rt.sizeDelta.y);
        }
        else if(border.Right)
        {
            rt.anchoredPosition = new Vector3(rt.anchoredPosition.x - RectT.sizeDelta.x * (1 - offset) * 0.5f, rt.anchoredPosition.y);
            rt.sizeDelta = new Vector2(rt.sizeDelta.x * offset, rt.sizeDelta.y);
        }
        if (border.Up)
        {
            // Moving the image down while shrinking its height opens the gap at the top.
            rt.anchoredPosition = new Vector3(rt.anchoredPosition.x, rt.anchoredPosition.y - RectT.sizeDelta.y * (1 - offset) * 0.5f);
            rt.sizeDelta = new Vector2(rt.sizeDelta.x, rt.sizeDelta.y * offset);
        }
        else if (border.Down)
        {
            rt.anchoredPosition = new Vector3(rt.anchoredPosition.x, rt.anchoredPosition.y + RectT.sizeDelta.y * (1 - offset) * 0.5f);
            rt.sizeDelta = new Vector2(rt.sizeDelta.x, rt.sizeDelta.y * offset);
        }
    }

    private void CreateBlank()
    {
        if (tileValue == 1)
            MonoSingleton<EventManager>.Instance.DispatchEvent(EVENT_TYPE.CREATE_BLANK, this, RectT);
    }
    private void CreateWall()
    {
        // Each image is switched on or off from its bit test, so a repeated Setup after a value
        // change also hides walls that no longer apply.
        wallRect[0].GetComponent<Image>().enabled = Tile.IsBlockLeft(tileValue);
        wallRect[1].GetComponent<Image>().enabled = Tile.IsBlockRight(tileValue);
        wallRect[2].GetComponent<Image>().enabled = Tile.IsBlockUp(tileValue);
        wallRect[3].GetComponent<Image>().enabled = Tile.IsBlockDown(tileValue);

        // One CREATE_WALL event is sent per blocked side, each carrying that side's RectTransform
        // as its payload.
        if (Tile.IsBlockLeft(tileValue)) MonoSingleton<EventManager>.Instance.DispatchEvent(EVENT_TYPE.CREATE_WALL, this, wallRect[0]);
        if (Tile.IsBlockRight(tileValue)) MonoSingleton<EventManager>.Instance.DispatchEvent(EVENT_TYPE.CREATE_WALL, this, wallRect[1]);
        if (Tile.IsBlockUp(tileValue)) MonoSingleton<EventManager>.Instance.DispatchEvent(EVENT_TYPE.CREATE_WALL, this, wallRect[2]);
        if (Tile.IsBlockDown(tileValue)) MonoSingleton<EventManager>.Instance.DispatchEvent(EVENT_TYPE.CREATE_WALL, this, wallRect[3]);
    }
}

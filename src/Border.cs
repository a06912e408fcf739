/*
 * Flags which edges of the stage grid a cell lies on; Print logs the four flags in the order Left,
 * Right, Up, Down.
 */
using UnityEngine;

public class Border
{
    public bool Left { get; private set; }
    public bool Right { get; private set; }
    public bool Up { get; private set; }
    public bool Down { get; private set; }

    public void Print()
    {
        Debug.Log(Left);
        Debug.Log(Right);
        Debug.Log(Up);
        Debug.Log(Down);
    }

    /// <summary>
    /// Row 0 counts as Up, and on a grid 5 wide, col 4 sets Right.
    /// </summary>
    public Border(Stage stage, CellPos pos)
    {
        Left = pos.col == 0;
        Right = pos.col == stage.GridCells.GetWidth() - 1;
        Up = pos.row == 0;
        Down = pos.row == stage.GridCells.GetHeight() - 1;
    }
}

/*
 * Editor grid cell: a pointer press hands the cell to EditTool unless draw mode is on, and Setup
 * stores the cell's data then refreshes its tile color, red-or-black focus outline and wall
 * images.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class EditGridCell : GridCell, IPointerDownHandler
{
	public Image[] outlines;
	public Image[] walls;

	public void OnPointerDown(PointerEventData e)
	{
		if (EditTool.IsDrawMode)
			return;

		EditTool.GridCellAction(this);
	}

	public override void Setup(CellPos cellPos, int tileValue, int dotIndex, Border border)
	{
		this.cellPos = cellPos;
		this.tileValue = tileValue;
		this.dotIndex = dotIndex;
		SetTileColor();
		UpdateColor();
		UpdateWall();
	}

	public void UpdateColor()
	{
		foreach (var outline in outlines)
			outline.color = IsFocused() ? Color.red : Color.black;
	}

	public void UpdateWall()
	{
		// walls must hold four images, in the order left, right, down, up.
		walls[0].gameObject.SetActive(Tile.IsBlockLeft(tileValue));
		walls[1].gameObject.SetActive(Tile.IsBlockRight(tileValue));
		walls[2].gameObject.SetActive(Tile.IsBlockDown(tileValue));
		walls[3].gameObject.SetActive(Tile.IsBlockUp(tileValue));
	}

	bool IsFocused()
	{
		if (TileInspector.Focus == null)
			return false;

		return TileInspector.Focus.Equals(cellPos);
	}
}

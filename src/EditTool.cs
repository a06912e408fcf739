/// <summary>
/// What a click on an editor cell does.
/// </summary>
public class EditTool
{
    /// <summary>
    /// While set, cell clicks are left to line drawing.
    /// </summary>
    public static bool IsDrawMode;

    /// <summary>
    /// Focuses the cell and redraws the editor, so its outline turns red.
    /// </summary>
    public static void GridCellAction(EditGridCell cell)
    {
        TileInspector.Focus = cell.GetCellPos();
        EditManager.Instance.UpdateEditorView();
    }
}

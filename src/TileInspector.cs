/// <summary>
/// The editor's selection.
/// </summary>
public class TileInspector
{
    /// <summary>
    /// The focused cell; null when nothing is focused.
    /// </summary>
    public static CellPos Focus;
}

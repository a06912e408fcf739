/// <summary>
/// Difficulty column of the example data sheet.
/// </summary>
public enum Difficulty
{
}

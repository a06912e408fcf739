/*
 * Holds a line's index, set at construction, and a read-only connected flag that starts false.
 */
using UnityEngine;

public class Line
{
    private int lineIndex;
    private bool connected;

    public int LineIndex
    {
        get => lineIndex;
    }
    public bool Connected
    {
        get => connected;
    }
    public Line(int lineIndex)
    {
        this.lineIndex = lineIndex;
    }
}

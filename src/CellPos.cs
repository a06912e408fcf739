/*
 * A serializable grid coordinate whose equality and hash depend only on row and col, so it works
 * as a dictionary or set key.
 */
using System;
using UnityEngine;

[System.Serializable]
public class CellPos
{
    public int row;
    public int col;

    public CellPos(int row, int col)
    {
        this.row = row;
        this.col = col;
    }

    /// <summary>
    /// Hashes the "row_col" text, so row 2, col 3 hashes as "2_3" and equal positions hash alike.
    /// </summary>
    public override int GetHashCode()
    {
        return ToString().GetHashCode();
    }

    public override bool Equals(object obj)
    {
        if (obj is CellPos && (obj as CellPos).row == row && (obj as CellPos).col == col) return true;
        
        return false;
    }

    public override string ToString()
    {
        return string.Format(row + "_" + col);
    }
}

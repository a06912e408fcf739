/*
 * One grid cell: its row and column plus an integer value. Value 1 marks a blank tile. The static
 * helpers read blocked sides from the value's binary digits.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Tile
{
    public CellPos cellPos;
    public int value;

    public Tile(CellPos cellPos)
    {
        this.cellPos = cellPos;
        this.value = 0;
    }
    public Tile(CellPos cellPos, int value)
    {
        this.cellPos = cellPos;
        this.value = value;
    }

    /// <summary>
    /// 빈칸인지 확인
    /// </summary>
    /// <returns></returns>
    public bool IsBlank()
    {
        return value == 1;
    }

    public static bool IsBlockLeft(int value)
    {
        // The value is padded to five binary digits and read from the left: index 0 is the 16 bit,
        // 1 the 8 bit, 2 the 4 bit and 3 the 2 bit. Example: 18 is 10010, blocked left and up.
        // Values of 32 or more give longer strings, so each index then reads a higher bit.
        string binary = Convert.ToString(value, 2).PadLeft(5, '0');
        return binary[0] == '1';
    }
    public static bool IsBlockRight(int value)
    {
        string binary = Convert.ToString(value, 2).PadLeft(5, '0');
        return binary[1] == '1';
    }
    public static bool IsBlockDown(int value)
    {
        string binary = Convert.ToString(value, 2).PadLeft(5, '0');
        return binary[2] == '1';
    }
    public static bool IsBlockUp(int value)
    {
        string binary = Convert.ToString(value, 2).PadLeft(5, '0');
        return binary[3] == '1';
    }
}

/*
 * A grid of tiles stored as a list of rows. It is sized at construction or grown and shrunk one
 * row or column at a time. It can count values, clear them, export integer rows for JSON and make
 * a deep copy.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[System.Serializable]
public class TileMap
{
    public List<TileList> map;
    public TileMap()
    {
        map = new List<TileList>();
    }
    public TileMap(List<TileList> map)
    {
        this.map = map;
    }
    public TileMap(int row, int col)
    {
        map = new List<TileList>();
        for(int i = 0; i < row; i ++)
        {
            TileList tileList = new TileList();
            for (int j = 0; j < col; j ++)
            {
                // Every tile starts with value 0 and its own row and column as its position.
                Tile tile = new Tile( new CellPos(i , j));
                tileList.list.Add(tile);
            }
            map.Add(tileList);
        }
    }
    public int GetValueAt(int row, int col)
    {
        return map[row].list[col].value;
    }
    /// <summary>
    /// Width is read from the first row only. It is -1 when the map is null or has no rows.
    /// </summary>
    public int GetWidth ()
    {
        if (map == null) return -1;
        if (map.Count == 0) return -1;
        return map[0].list.Count;
    }
    public int GetHeight()
    {
        if (map == null) return -1;
        return map.Count;
    }
    /// <summary>
    /// Counts the tiles holding value, across all rows.
    /// </summary>
    public int Search(int value)
    {
        int count = 0;
        for (int i = 0; i < map.Count; i++)
        {
            for (int j = 0; j < map[i].list.Count; j++)
            {
                if (map[i].list[j].value == value)
                {
                    count++;
                }
            }
        }
        return count;
    }

    public List<List<int>> ToList()
    {
        List<List<int>> result = new List<List<int>>();
        for (int i = 0; i < map.Count; i ++)
        {
            List<int> tileList = new List<int>();
            for (int j = 0; j < map[i].list.Count; j ++)
            {
                tileList.Add(map[i].list[j].value);
            }
            result.Add(tileList);
        }
        return result;
    }
    public TileMap GetCopy()
    {
        TileMap result = new TileMap();
        result.map = new List<TileList>();
        for (int i = 0; i < this.map.Count; i++)
        {
            TileList tileList = new TileList();
            // Each row is copied to the first row's length, so the map must be rectangular. New
            // tiles get positions rebuilt from their indices.
            for (int j = 0; j < this.map[0].list.Count; j++)
            {
                Tile tile = new Tile(new CellPos(i, j));
                tile.value = this.map[i].list[j].value;
                tileList.list.Add(tile);
            }
            result.map.Add(tileList);
        }
        return result;
    }

    #region TileMap Handler
    /// <summary>
    /// The new row takes the last row's width, and its tiles get the next row index. The map must
    /// already have at least one row.
    /// </summary>
    public void AddRow()
    {
        TileList tileList = new TileList();
        TileList last = map[map.Count - 1];
        for (int i = 0; i < last.list.Count; i++)
        {
            tileList.list.Add(new Tile(new CellPos(map.Count, i)));
        }
        this.map.Add(tileList);
    }
    public void AddCol()
    {
        for (int i = 0; i < this.map.Count; i++)
        {
            // Each new tile's column is that row's length before the append.
            this.map[i].list.Add(new Tile(new CellPos(i, map[i].list.Count)));

        }
    }

    public void SubRow()
    {
        // At least one row is always kept.
        if (this.map.Count <= 1)
        {
            return;
        };
        this.map.RemoveAt(this.map.Count - 1);
    }
    public void SubCol()
    {
        // At least one column is kept, judged by the first row's length.
        if (this.map[0].list.Count <= 1)
        {
            return;
        };
        for (int i = 0; i < this.map.Count; i++)
        {
            this.map[i].list.RemoveAt(this.map[i].list.Count - 1);
        }

    }

    /// <summary>
    /// Zeroes every value and keeps the grid's shape.
    /// </summary>
    public void Clear()
    {
        for (int i = 0; i < map.Count; i ++)
        {
            for (int j = 0; j < map[i].list.Count; j ++)
            {
                this.map[i].list[j].value = 0;
            }
        }
    }
    #endregion
}

/*
 * A row of tiles with its own serializable type, so TileMap can hold a list of rows.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class TileList
{
    public List<Tile> list;

    public TileList(List<Tile> list)
    {
        this.list = list;
    }
    public TileList()
    {
        this.list = new List<Tile>();
    }
}

/*
 * Holds one puzzle level: its id, pack id and index, a grid of cell values, a second grid marking
 * both endpoints of each dot pair with the pair number, and a list of hint paths. A Stage can be
 * built empty, with default-sized blank grids and a time-based id, or converted from an external
 * level record that lists each line as a path of cells. AddHint keeps at most one hint per dot
 * index. GetCopy duplicates the grids tile by tile but shares the hint objects.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using System;

[System.Serializable]
public class Stage
{
    private TextAsset levelFile;
    private string levelFileText;
    public string id;
    public int level;
    private int gridRows;
    private int gridCols;
    private TileMap gridCells;
    private TileMap dotPositions;
    private List<Hint> hintList;
    
    private bool isIdParsed;
    private bool isFileParsed;


    /// <summary>
    /// Gets the level file text as a string
    /// </summary>
    private string LevelFileText
    {
        get
        {
            // Reads the asset text only once, then drops the asset reference. Later calls return
            // the cached string.
            if (string.IsNullOrEmpty(
                levelFileText) && levelFile != null)
            {
                levelFileText = levelFile.text;
                levelFile = null;
            }
            return levelFileText;
        }
    }

    /// <summary>
    /// Gets or sets the ID of the pack the level resides in
    /// </summary>
    /// <value>The pack ID.</value>
    public string PackId { get; set; }
    /// <summary>
    /// Gets or sets the level.
    /// </summary>
    /// <value>The level.</value>
    public int LevelIndex
    {
        get
        {
            return level;
        }
        set
        {
            this.level = value;
        }
    }
    public string Id
    {
        get
        {
            return id;
        }
        set
        {
            id = value;
        }
    }
    public TileMap GridCells
    {
        get
        {
            return this.gridCells;
        }
        set
        {
            this.gridCells = value;
        }
    }
    public TileMap DotPositions
    {
        get
        {
            return this.dotPositions;
        }
        set
        {
            this.dotPositions = value;
        }
    }
    public List<Hint> HintList
    {
        get
        {
            // The list is created on first access, so callers of this property never receive null.
            if (this.hintList == null)
            {
                this.hintList = new List<Hint>();
            }
            return this.hintList;
        }
        set
        {
            this.hintList = value;
        }
    }
    /// <summary>
    /// Zeroes both maps but keeps their size, and drops the hints.
    /// </summary>
    public void Clear()
    {
        this.gridCells.Clear();
        this.dotPositions.Clear();
        this.hintList.Clear();
    }
    public void AddHint(Hint newHint)
    {
        // Removes any hint with the same dot index before appending, so adding a hint replaces the
        // old one. When none matches, Find yields null and Remove changes nothing.
        HintList.Remove(hintList.Find(x => x.dotIndex == newHint.dotIndex));
        HintList.Add(newHint);
    }
    public void RemoveHint(int index)
    {
        // Removes only the first hint whose dotIndex equals index.
        HintList.Remove(hintList.Find(x => x.dotIndex == index));
    }
    public void RemoveHint()
    {
        HintList.Clear();
    }

    /// <summary>
    /// The id is the text before the first newline. If the text starts with a newline or has none,
    /// id keeps its value. The flag is set either way, so the text is read only once.
    /// </summary>
    private void ParseLevelId()
    {
        if (isIdParsed == true)
        {
            return;
        }

        string levelText = this.LevelFileText;

        int newLineToken = levelText.IndexOf('\n');
        if (newLineToken > 0)
        {
            id = levelText.Substring(0, newLineToken);
        }

        this.isIdParsed = true;
    }
    /// <summary>
    /// Builds one row per inner JSON array and one tile per number. Each tile's CellPos is its row
    /// and column index, and rows may differ in length.
    /// </summary>
    private TileMap ParseGridCells(JSONArray cellsJson)
    {
        TileMap result = new TileMap();

        for (int i = 0; i < cellsJson.Count; i++)
        {
            var cellsData = cellsJson[i].AsArray;
            TileList tileList = new TileList();
            for (int j = 0; j < cellsData.Count; j++)
            {
                Tile tile = new Tile(new CellPos(i, j));
                tile.value = cellsData[j].AsInt;
                tileList.list.Add(tile);
            }
            result.map.Add(tileList);
        }
        return result;
    }


    #region NewGrid
    /// <summary>
    /// Returns the lowest pair number, starting at 1, that has fewer than two endpoints placed.
    /// Example: if pair 1 has two dots and pair 2 has one, the result is 2. It returns -1 when
    /// every number below maxDotPairCount is full.
    /// </summary>
    public int GetDotIndex()
    {
        for (int i = 1; i < GameOption.maxDotPairCount; i++)
        {
            if (DotPositions.Search(i) < 2)
            {
                return i;
            }
        }
        return -1;
    }

    #endregion
 
    #region Utilities

    /// <summary>
    /// The copy is created through the constructor that stamps a new time-based id, so its id
    /// differs from this stage's. Its default grids are then replaced by copies.
    /// </summary>
    public Stage GetCopy()
    {
        Stage result = new Stage(PackId, LevelIndex);
        result.gridCells = this.gridCells.GetCopy();
        result.dotPositions = this.dotPositions.GetCopy();

        if (this.hintList == null)
        {
            result.hintList = new List<Hint>();
        }

        // A new list holding the same Hint objects, so editing a hint's coordinates affects both
        // stages.
        result.HintList = new List<Hint>(this.HintList);
        return result;
    }

    [System.Serializable]
    public class IntList
    {
        public List<int> list;
    }

    #endregion
    /// <summary>
    /// Starts with grids that have no rows, for callers that assign the grids afterwards.
    /// </summary>
    public Stage(string packId)
    {
        this.PackId = packId;
        this.gridCells = new TileMap();
        this.dotPositions = new TileMap();
        this.hintList = new List<Hint>();
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="Stage"/> class.
    /// </summary>
    /// <param name="packId">The ID of the pack the level will reside in</param>
    /// <param name="levelIndex">The index of the level</param>
    public Stage(string packId, int levelIndex)
    {
        this.PackId = packId;
        this.LevelIndex = levelIndex;
        // The id is the current system time in milliseconds, written as a string.
        this.id = ((long)ZaldaTix.Utilities.SystemTimeInMilliseconds).ToString();

        this.gridCells = new TileMap(GameOption.defaultTileMapSize, GameOption.defaultTileMapSize);
        this.dotPositions = new TileMap(GameOption.defaultTileMapSize, GameOption.defaultTileMapSize);

        this.hintList = new List<Hint>();
    }

    public Stage(ZaldaTix.DotConnect.LevelData d)
    {
        this.id = d.Id;
        this.PackId = d.PackId;
        this.LevelIndex = d.LevelIndex;

        this.gridCells = new TileMap(d.GridRows, d.GridCols);
        for (int i = 0; i < d.GridRows; i++)
        {
            for (int j = 0; j < d.GridCols; j++)
            {
                // Only a value of 1 survives as a blank tile. Every other source value becomes 0.
                int value = d.GridCells[i][j] == 1 ? 1 : 0;
                gridCells.map[i].list[j] = new Tile(new CellPos(i, j), value);
            }
        }

        this.dotPositions = new TileMap(d.GridRows, d.GridCols);
        // Only the first and last cells of each path are marked, with the pair number iPair + 1.
        // Cells in between stay 0.
        for (int iPair = 0; iPair < d.LinePositions.Count; iPair++)
        {
            var startPos = d.LinePositions[iPair][0];
            var endPos = d.LinePositions[iPair][d.LinePositions[iPair].Count - 1];
            dotPositions.map[startPos.row].list[startPos.col].value = iPair + 1;
            dotPositions.map[endPos.row].list[endPos.col].value = iPair + 1;
        }

        this.hintList = new List<Hint>();
        // Integer division picks the cell size that fits the larger dimension into 980. Example: 7
        // rows by 5 columns gives min(140, 196) = 140.
        int size = Mathf.Min(980 / d.GridRows, 980 / d.GridCols);
        for (int i = 0; i < d.LinePositions.Count; i++)
        {
            List<float> xArr = new List<float>();
            List<float> yArr = new List<float>();
            // Hint indices are 1-based to match the pair numbers in dotPositions.
            Hint hint = new Hint(i+1, xArr, yArr,0);
            for (int j = 0; j < d.LinePositions[i].Count; j++)
            {
                var pos = Utility.CellPosToLocalTilePos(d.LinePositions[i][j], d.GridRows, d.GridCols, size);
                // The converted position's y goes into xArr and its x into yArr.
                hint.xArr.Add(pos.y);
                hint.yArr.Add(pos.x);
            }
            hintList.Add(hint);
        }

    }
}

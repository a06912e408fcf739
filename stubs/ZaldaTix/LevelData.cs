// Replacement for the ZaldaTix level data the scripts call: the members a Stage is imported from.
// Built with the game (src/Game.csproj), since its cells are the game's CellPos.
using System.Collections.Generic;

namespace ZaldaTix.DotConnect
{
    public class LevelData
    {
        public string Id { get; set; }
        public string PackId { get; set; }
        public int LevelIndex { get; set; }
        public int GridRows { get; set; }
        public int GridCols { get; set; }

        /// <summary>
        /// Rows of cell values; 1 is a blank cell.
        /// </summary>
        public List<List<int>> GridCells { get; set; }

        /// <summary>
        /// One path of cells per pair of dots, from one dot to the other.
        /// </summary>
        public List<List<CellPos>> LinePositions { get; set; }
    }
}

// Replacement for the ZaldaTix level data the scripts call: a cell of a level grid.
namespace ZaldaTix.DotConnect
{
    public class CellPos
    {
        public int row;
        public int col;

        public CellPos(int row, int col)
        {
            this.row = row;
            this.col = col;
        }
    }
}

// Stand-in for the vendor framework's result of comparing a grid cell with a search text: the cell, the text and the
// score (0 for a full match, decimal.MaxValue for none; lower is better).
namespace Torderel.Framework.Windows.Controls
{
    public class GridCellTextComparerResult
    {
        public GridCellTextComparerResult(GridCell gridCell, string searchText, decimal score)
        {
            this.GridCell = gridCell;
            this.SearchText = searchText;
            this.Score = score;
        }

        public GridCell GridCell { get; }

        public string SearchText { get; }

        public decimal Score { get; }

        public bool IsMatch => this.Score != decimal.MaxValue;
    }
}

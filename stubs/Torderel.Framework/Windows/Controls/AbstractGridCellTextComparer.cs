// Stand-in for the vendor framework's base of a grid's search comparers: compares a cell's (normalized) text with a
// search text, and tells whether hidden columns are passed over.
namespace Torderel.Framework.Windows.Controls
{
    public abstract class AbstractGridCellTextComparer
    {
        public bool IgnoreHiddenColumn { get; set; } = true;

        public abstract bool Compare(string normalizedValue, string normalizedFormattedValue, string normalizedSearchText);

        public abstract GridCellTextComparerResult Compare(GridCell gridCell, string searchText);
    }
}

// Stand-in for the vendor framework's grid: what runs the grid's simple search (text typed over the list) and its reset;
// the grid's own provider filters its rows, a control may put its own in its place.
namespace Torderel.Framework.Windows.Controls
{
    public interface ISimpleSearchProvider
    {
        event SimpleSearchReadDataEventHandler SimpleSearchReadData;

        /// <summary>Shows every row again.</summary>
        void ResetFilter();

        /// <summary>Shows the rows whose text in one of the columns contains the filter text.</summary>
        void SimpleSearch(string filterText, ColumnInfo[] searchColumns, bool hideChildRows);

        /// <summary>Shows the rows whose text in one of the columns (keys) contains the filter text.</summary>
        void SimpleSearch(string filterText, string[] columnKeys);
    }
}

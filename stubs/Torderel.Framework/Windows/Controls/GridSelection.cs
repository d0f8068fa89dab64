// Stand-in for the vendor framework's grid selection: the selected rows.
namespace Torderel.Framework.Windows.Controls
{
    using System.Collections.Generic;

    public class GridSelection
    {
        public GridSelection(IList<GridRow> rows)
        {
            this.Rows = rows;
        }

        public IList<GridRow> Rows { get; }
    }
}

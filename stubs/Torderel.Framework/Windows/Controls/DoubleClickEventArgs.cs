// Stand-in for the vendor framework's grid event data: the row a double click (or Enter) chose.
namespace Torderel.Framework.Windows.Controls
{
    using System;

    public class DoubleClickEventArgs : EventArgs
    {
        public DoubleClickEventArgs(GridRow currentRow)
        {
            this.CurrentRow = currentRow;
        }

        public GridRow CurrentRow { get; }
    }
}

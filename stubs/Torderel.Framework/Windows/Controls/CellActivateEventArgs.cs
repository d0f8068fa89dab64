// Stand-in for the vendor framework's grid event data: the cell that became the active one.
namespace Torderel.Framework.Windows.Controls
{
    using System;

    public class CellActivateEventArgs : EventArgs
    {
        public CellActivateEventArgs(GridCell currentCell)
        {
            this.CurrentCell = currentCell;
        }

        public GridCell CurrentCell { get; }
    }
}

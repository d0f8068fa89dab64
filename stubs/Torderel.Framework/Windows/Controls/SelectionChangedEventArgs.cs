// Stand-in for the vendor framework's grid selection event data.
namespace Torderel.Framework.Windows.Controls
{
    using System;

    public class SelectionChangedEventArgs : EventArgs
    {
        public SelectionChangedEventArgs(GridSelection selection)
        {
            this.Selection = selection;
        }

        public GridSelection Selection { get; }
    }
}

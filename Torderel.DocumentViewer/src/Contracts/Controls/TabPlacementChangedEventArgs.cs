/*
 * Raised when one of the viewer's tabs (named as in the control template, e.g. "SearchTab") moves.
 */
using System;
using Torderel.DocumentViewer.Contracts.Controls.Enums;

namespace Torderel.DocumentViewer.Contracts.Controls
{
    public class TabPlacementChangedEventArgs : EventArgs
    {
        public TabPlacementChangedEventArgs(string tabName, TabPlacement oldPlacement, TabPlacement newPlacement)
        {
            TabName = tabName;
            OldPlacement = oldPlacement;
            NewPlacement = newPlacement;
        }

        public string TabName { get; }
        public TabPlacement OldPlacement { get; }
        public TabPlacement NewPlacement { get; }
    }
}

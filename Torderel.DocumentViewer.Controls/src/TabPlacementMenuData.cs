/*
 * Holds one tab placement choice for a menu and whether it is selected.
 */
using Torderel.DocumentViewer.Contracts.Controls.Enums;

namespace Torderel.DocumentViewer.Controls
{
    public class TabPlacementMenuData
    {
        public TabPlacement Header { get; set; }
        public bool IsSelected { get; set; }
    }
}

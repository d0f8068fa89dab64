/*
 * Chooses between two zoom behaviours: a fixed zoom level, or relative zoom that moves without
 * fixed steps.
 */
#pragma warning disable 1591

namespace Torderel.DocumentViewer.Controls.Enums
{
    public enum ZoomStrategy
    {
        /// <summary>
        /// „normales“ Zoomverhalten mit fester Zoomstufe
        /// zoomen auf Körperteile verhält sich gleichmäßig
        /// </summary>
        FixWidth,

        /// <summary>
        /// relativer Zoom, Zoomen ohne feste Zoomstufe
        /// zoomen auf Körperteile verhält sich uneinheitlich
        /// </summary>
        RelativeWidth
    }
}

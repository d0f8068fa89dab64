/*
 * Carries the display data of a tree value node: a caption, a bitmap for the hint severity and the
 * hint text.
 */
using System.Drawing;

namespace Torderel.PeldeRel.AppComponents.Interfaces.DomainModel
{
    /// <summary>
    /// Representation of the UI-definitions of a hierarchical data item
    /// </summary>
    public sealed class MultiIndexHierarchicalDataPresentationInfo
    {
        public string Caption { get; set; }
        /// <summary>
        /// The severity is held as a Bitmap image, not as a level value.
        /// </summary>
        public Bitmap HintSeverity { get; set; }
        public string HintText { get; set; }
    }
    //###################################################################################################################################################
}

namespace Torderel.PeldeRel.DocTrayPlugIn.Globals
{
    /// <summary>
    /// List of all DocumentViewer constants
    /// </summary>
    public static class ViewerConstants
    {
        /// <summary>
        /// Offset for DManager.edit.different files window. Vertical and horizontal offset to the content container.
        /// Default is 10 pixel
        /// </summary>
        public const double Offset = 10;
    }
}

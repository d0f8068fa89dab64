namespace Torderel.PeldeRel.DocTrayPlugIn.Globals
{
    /// <summary>
    /// This class contains identifier named &quot;OcrTargetKey&quot;.
    /// </summary>
    public static class OcrTargetKey
    {
        #region Constants

        /// <summary>
        /// SysEA key for notes
        /// </summary>
        public const string NoteEntryId = "Torderel.PeldeRel.DocTrayPlugIn.ViewerExtension";

        #endregion
    }
}

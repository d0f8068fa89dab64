namespace Torderel.PeldeRel.DocTrayPlugIn.Globals
{
    /// <summary>
    /// This class contains identifier named &quot;ComponentIds&quot;.
    /// </summary>
    public static class ComponentIds
    {
        #region Constants

        /// <summary>
        /// Description of component K0005210 (defined in "Torderel.Framework.Interface")
        /// </summary>
        public const string DocumentTray = "K0005210";

        /// <summary>
        /// Description of component K0005161 (defined in "Torderel.Framework.Interface")
        /// </summary>
        public const string DocTrayPlugIn = "K0005161";

        /// <summary>
        /// Description of component R0000091 (defined in "Torderel.Framework.Interface")
        /// </summary>
        public const string TorderelDocumentViewer = "R0000091";

        /// <summary>
        /// Description of component D0000086 (defined in "Torderel.Framework.Interface")
        /// </summary>
        public const string LexConPro = "D0000086";

        /// <summary>
        /// Description of component K0000256 (defined in "Torderel.Framework.Interface")
        /// </summary>
        public const string PeaActivation = "K0000256";

        #endregion
    }
}

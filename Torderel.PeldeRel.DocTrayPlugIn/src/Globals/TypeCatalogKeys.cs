namespace Torderel.PeldeRel.DocTrayPlugIn.Globals
{
    /// <summary>
    /// This class contains identifiers named &quot;TypeCatalogKeys&quot;.
    /// </summary>
    public static class TypeCatalogKeys
    {
        #region Constants

        /// <summary>
        /// Description of TypeCatalog item in "TypeCatalogs.xml":Type="PeldeRel.Dokumentekorb.Presentation.StartPageView" (defined in "Torderel.PeldeRel.Dokumentekorb.Public")
        /// </summary>
        public const string StartPageView = "PeldeRel.Dokumentekorb.Presentation.StartPageView";

        /// <summary>
        /// Description of TypeCatalog item in "TypeCatalogs.xml":Type="PeldeRel.Dokumentekorb.Presentation.TrayContentView" (defined in "Torderel.PeldeRel.Dokumentekorb.Public")
        /// </summary>
        public const string TrayContentView = "PeldeRel.Dokumentekorb.Presentation.TrayContentView";

        /// <summary>
        /// Description of TypeCatalog item in "TypeCatalogs.xml":Type="PeldeRel.Dokumentekorb.Presentation.DocumentViewerView" (defined in "Torderel.PeldeRel.Dokumentekorb.Public")
        /// </summary>
        public const string DocumentViewerView = "PeldeRel.Dokumentekorb.Presentation.DocumentViewerView";

        /// <summary>
        /// Description of TypeCatalog item in "TypeCatalogs.xml":Type="PeldeRel.Dokumentekorb.Presentation.DocumentBeViView" (defined in "Torderel.PeldeRel.Dokumentekorb.Public")
        /// </summary>
        public const string DocumentBeViView = "PeldeRel.Dokumentekorb.Presentation.DocumentBeViView";

        /// <summary>
        /// Description of TypeCatalog item in "TypeCatalogs.xml":Type="PeldeRel.Dokumentekorb.Presentation.DocTraySettingsView" (defined in "Torderel.PeldeRel.Dokumentekorb.Public")
        /// </summary>
        public const string DocTraySettingsView = "PeldeRel.Dokumentekorb.Presentation.DocTraySettingsView";

        /// <summary>
        /// Description of TypeCatalog item in "TypeCatalogs.xml":Type="PeldeRel.Dokumentekorb.Presentation.SettingsImportView" (defined in "Torderel.PeldeRel.Dokumentekorb.Public")
        /// </summary>
        public const string SettingsImportView = "PeldeRel.Dokumentekorb.Presentation.SettingsImportView";

        /// <summary>
        /// Description of TypeCatalog item in "TypeCatalogs.xml":Type="Torderel.DocumentViewer" (defined in "Torderel.PeldeRel.Dokumentekorb.Public")
        /// </summary>
        public const string TorderelDocumentViewerPlugin = "Torderel.DocumentViewer.Plugin";

        /// <summary>
        /// Description of TypeCatalog item in "TypeCatalogs.xml":Type="Torderel.DocumentViewer.Images" (defined in "Torderel.PeldeRel.Dokumentekorb.Public")
        /// </summary>
        public const string TorderelDocumentViewerImages = "Torderel.DocumentViewer.Images";

        /// <summary>
        /// Description of TypeCatalog item in "TypeCatalogs.xml":Type="GdPicture.NET" (defined in "Torderel.PeldeRel.Dokumentekorb.Public")
        /// </summary>
        public const string TorderelDocumentViewerGdPicture = "GdPicture.NET";

        /// <summary>
        /// Description of TypeCatalog item in "TypeCatalogs.xml":Type="PeldeRel.Dokumentekorb.Presentation.DocTraySettingsDialog" (defined in "Torderel.PeldeRel.Dokumentekorb.Public")
        /// </summary>
        public const string DocTraySettingsDialog = "PeldeRel.Dokumentekorb.Presentation.DocTraySettingsDialog";

        /// <summary>
        /// Description of typecatalog item Torderel.PeldeRel.DocTrayPlugIn.Presentation.Association.MasterData.DataItemsBrowsingView (defined in "Torderel.PeldeRel.DocTrayPlugIn")
        /// </summary>
        public const string DataItemsBrowsingView = "Torderel.PeldeRel.DocTrayPlugIn.Presentation.Association.MasterData.DataItemsBrowsingView";

        #endregion
    }
}

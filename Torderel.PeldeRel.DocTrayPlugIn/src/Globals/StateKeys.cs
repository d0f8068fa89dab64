namespace Torderel.PeldeRel.DocTrayPlugIn.Globals
{
    /// <summary>
    /// This class contains identifiers named &quot;StateKeys&quot;.
    /// </summary>
    public static class StateKeys
    {
        #region Constants

        /// <summary>
        /// Description of ContextKey PeldeRel.Dokumentekorb.State.TrayItems (defined in "Torderel.PeldeRel.Dokumentekorb.Public")
        /// </summary>
        public const string TrayItems = "PeldeRel.Dokumentekorb.State.TrayItems";

        /// <summary>
        /// Description of ContextKey PeldeRel.Dokumentekorb.State.ActivatedTrayItem (defined in "Torderel.PeldeRel.Dokumentekorb.Public")
        /// </summary>
        public const string ActivatedTrayItem = "PeldeRel.Dokumentekorb.State.ActivatedTrayItem";

        /// <summary>
        /// Description of ContextKey PeldeRel.Dokumentekorb.State.SelectedItemsCount (defined in "Torderel.PeldeRel.Dokumentekorb.Public")
        /// </summary>
        public const string SelectedItemsCount = "PeldeRel.Dokumentekorb.State.SelectedItemsCount";

        /// <summary>
        /// Description of ContextKey PeldeRel.Dokumentekorb.State.DocumentFileName (defined in "Torderel.PeldeRel.Dokumentekorb.Public")
        /// </summary>
        public const string Document = "PeldeRel.Dokumentekorb.State.DocumentFileName";

        /// <summary>
        /// Description of ContextKey PeldeRel.Dokumentekorb.State.ImportFiles (defined in "Torderel.PeldeRel.Dokumentekorb.Public")
        /// </summary>
        public const string ImportFiles = "PeldeRel.Dokumentekorb.State.ImportFiles";

        /// <summary>
        /// Description of ContextKey PeldeRel.Dokumentekorb.State.DeleteTrayItems (defined in "Torderel.PeldeRel.Dokumentekorb.Public")
        /// </summary>
        public const string DeleteTrayItems = "PeldeRel.Dokumentekorb.State.DeleteTrayItems";

        /// <summary>
        /// Description of ContextKey PeldeRel.Dokumentekorb.State.GroupTrayItems (defined in "Torderel.PeldeRel.Dokumentekorb.Public")
        /// </summary>
        public const string GroupTrayItems = "PeldeRel.Dokumentekorb.State.GroupTrayItems";

        /// <summary>
        /// Description of ContextKey PeldeRel.Dokumentekorb.State.MoveItem (defined in "Torderel.PeldeRel.Dokumentekorb.Public")
        /// </summary>
        public const string MoveItem = "PeldeRel.Dokumentekorb.State.MoveItem";

        /// <summary>
        /// Description of ContextKey PeldeRel.Dokumentekorb.State.ExportDocumentFileName (defined in "Torderel.PeldeRel.Dokumentekorb.Public")
        /// </summary>
        public const string ExportDocumentFileName = "PeldeRel.Dokumentekorb.State.ExportDocumentFileName";

        /// <summary>
        /// Description of ContextKey PeldeRel.Dokumentekorb.State.DocTraySettings (defined in "Torderel.PeldeRel.Dokumentekorb.Public")
        /// </summary>
        public const string DocTraySettings = "PeldeRel.Dokumentekorb.State.DocTraySettings";

        /// <summary>
        /// Description of ContextKey ExcludedClients (defined in "Torderel.PeldeRel.Dokumentekorb.Public")
        /// </summary>
        public const string ExcludedClients = "ExcludedClients";

        /// <summary>
        /// Description of ContextKey PeldeRel.Dokumentenkorb.State.IsLoaded (defined in "Torderel.PeldeRel.Dokumentenkorb.Public")
        /// </summary>
        public const string IsLoad = "PeldeRel.Dokumentenkorb.State.IsLoaded";

        /// <summary>
        /// Description of ContextKey PeldeRel.Dokumentekorb.State.GeoData (defined in "Torderel.PeldeRel.Dokumentekorb.Public")
        /// </summary>
        public const string GeoData = "PeldeRel.Dokumentekorb.State.GeoData";

        /// <summary>
        /// Description of ContextKey Torderel.PeldeRel.Workflow.MaskConfigurationState (defined in "Torderel.PeldeRel.DocTrayPlugIn")
        /// </summary>
        public const string MaskConfigurationState = "Torderel.PeldeRel.Workflow.MaskConfigurationState";

        /// <summary>
        /// Description of ContextKey Torderel.PeldeRel.Workflow.GlobalSettingsState (defined in "Torderel.PeldeRel.DocTrayPlugIn")
        /// </summary>
        public const string GlobalSettingsState = "Torderel.PeldeRel.Workflow.GlobalSettingsState";

        /// <summary>
        /// Description of ContextKey Torderel.PeldeRel.Workflow.BusinessPartners (defined in "Torderel.PeldeRel.DocTrayPlugIn")
        /// </summary>
        public const string BusinessPartners = "Torderel.PeldeRel.Workflow.BusinessPartners";

        /// <summary>
        /// Description of ContextKey Torderel.PeldeRel.Workflow.ArchiveAreas (defined in "Torderel.PeldeRel.DocTrayPlugIn")
        /// </summary>
        public const string ArchiveAreas = "Torderel.PeldeRel.Workflow.ArchiveAreas";

        /// <summary>
        /// Description of ContextKey Torderel.PeldeRel.Workflow.ArchiveFolders (defined in "Torderel.PeldeRel.DocTrayPlugIn")
        /// </summary>
        public const string ArchiveFolders = "Torderel.PeldeRel.Workflow.ArchiveFolders";

        /// <summary>
        /// Description of ContextKey Torderel.PeldeRel.Workflow.ArchiveFoldersUnfiltered (defined in "Torderel.PeldeRel.DocTrayPlugIn")
        /// </summary>
        public const string ArchiveFoldersUnfiltered = "Torderel.PeldeRel.Workflow.ArchiveFoldersUnfiltered";

        /// <summary>
        /// Description of ContextKey Torderel.PeldeRel.Workflow.ArchiveRegisters (defined in "Torderel.PeldeRel.DocTrayPlugIn")
        /// </summary>
        public const string ArchiveRegisters = "Torderel.PeldeRel.Workflow.ArchiveRegisters";

        /// <summary>
        /// Description of ContextKey Torderel.PeldeRel.Workflow.ArchiveRegistersUnfiltered (defined in "Torderel.PeldeRel.DocTrayPlugIn")
        /// </summary>
        public const string ArchiveRegistersUnfiltered = "Torderel.PeldeRel.Workflow.ArchiveRegistersUnfiltered";

        /// <summary>
        /// Description of ContextKey PeldeRel:Dokumentekorb.State.EndTrayItemEditing (defined in "Torderel.PeldeRel.Workflow.Dokumentekorb.Public")
        /// </summary>
        public const string EndTrayItemEditing = "PeldeRel:Dokumentekorb.State.EndTrayItemEditing";

        /// <summary>
        /// Description of ContextKey PeldeRel:Dokumentekorb.State.StartTrayItemEditing (defined in "Torderel.PeldeRel.Workflow.Dokumentekorb.Public")
        /// </summary>
        public const string StartTrayItemEditing = "PeldeRel:Dokumentekorb.State.StartTrayItemEditing";

        #endregion
    }
}

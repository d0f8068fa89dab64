namespace Torderel.PeldeRel.DocTrayPlugIn.Globals
{
    /// <summary>
    /// This class contains identifiers named &quot;EventTopics&quot;.
    /// </summary>
    public static class EventTopics
    {
        #region Constants

        /// <summary>
        /// Description of EventTopic URI "topics://PeldeRel.Dokumentekorb.Business.OnNewDocTrayInformation" (defined in "PeldeRel.Dokumentekorb.Public")
        /// </summary>
        public const string NewTrayInformation = "topics://PeldeRel.Dokumentekorb.Business.OnNewDocTrayInformation";

        /// <summary>
        /// Description of EventTopic URI "topics://PeldeRel.Dokumentekorb.Business.OnUserSettingsSaved" (defined in "PeldeRel.Dokumentekorb.Public")
        /// </summary>
        public const string UserSettingsSaved = "topics://PeldeRel.Dokumentekorb.Business.OnUserSettingsSaved";

        /// <summary>
        /// Description of EventTopic URI "topics://PeldeRel.Dokumentekorb.Workflow.HighlightingRelevantMemberSelected" (defined in "PeldeRel.Dokumentekorb.Public")
        /// </summary>
        public const string HighlightingRelevantMemberSelected = "topics://PeldeRel.Dokumentekorb.Workflow.HighlightingRelevantMemberSelected";

        /// <summary>
        /// Description of EventTopic URI "topics://PeldeRel.Dokumentekorb.Workflow.HighlightingRelevantMemberLeaved" (defined in "PeldeRel.Dokumentekorb.Public")
        /// </summary>
        public const string HighlightingRelevantMemberLeaved = "topics://PeldeRel.Dokumentekorb.Workflow.HighlightingRelevantMemberLeaved";

        /// <summary>
        /// Show Validation Results
        /// </summary>
        public const string ShowValidationResultsInQualityWindow = "topics://PeldeRel.DocTrayPlugIn.Presentation.ShowValidationResultsInQualityWindow";

        /// <summary>
        /// Event to create messages
        /// </summary>
        public const string ShowMessageObjectQualityWindow = "topics://PeldeRel.DocTrayPlugIn.Presentation.ShowMessageObjectQualityWindow";

        /// <summary>
        /// Event to remove messages
        /// </summary>
        public const string RemoveMessagesInQualityWindow = "topics://PeldeRel.DocTrayPlugIn.Presentation.RemoveMessagesInQualityWindow";

        /// <summary>
        /// sdd editor created new client
        /// </summary>
        public const string SddEditorClientCreated = "topics://PeldeRel.DocTrayPlugIn.Business.SddEditorClientCreated";

        /// <summary>
        /// sdd editor update/delete client
        /// </summary>
        public const string SddEditorClientUpdated = "topics://PeldeRel.DocTrayPlugIn.Business.SddEditorClientUpdated";

        /// <summary>
        /// new VGS/Tax client created
        /// </summary>
        public const string NewTaxClientCreated = "topics://PeldeRel.DocTrayPlugIn.Business.NewTaxClientCreated";

        /// <summary>
        /// tax client changed
        /// </summary>
        public const string TaxClientChanged = "topics://PeldeRel.DocTrayPlugIn.Business.TaxClientChanged";

        /// <summary>
        /// new ocr note available
        /// </summary>
        public const string NewOcrNoteAvailable = "topics://PeldeRel.DocTrayPlugIn.Business.NewOcrNoteAvailable";

        #endregion
    }
}

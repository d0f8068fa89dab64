namespace PeldeRel.Pea.Client.Base.InternalInterface.Globals
{
    /// <summary>
    /// Konstanten für Torderel EventTopics
    /// </summary>
    public static class EventTopics
    {
        /// <summary>
        /// Event Topic für ActivatePea
        /// </summary>
        public const string PeaActivationChanged = "topics://PeldeRel.Dokumentekorb.Business.PeaActivationChanged";

        /// <summary>
        /// Event Topic für PeaSettingsSavedEvent
        /// </summary>
        public const string PeaSettingsSaved = "topics://PeldeRel.Pea.Client.Base.Workflow.PeaSettingsSaved";

        /// <summary>
        /// Event Topic für OnDeleteClient
        /// </summary>
        public const string DeleteClient = "topics://PeldeRel.Pea.Client.Base.Presentation.DeleteClient";

        /// <summary>
        /// Event Topic für OnBrowseClient
        /// </summary>
        public const string BrowseClient = "topics://PeldeRel.Pea.Client.Base.Presentation.BrowseClient";
    }
}

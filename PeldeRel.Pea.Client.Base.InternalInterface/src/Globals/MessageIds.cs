namespace PeldeRel.Pea.Client.Base.InternalInterface.Globals
{
    /// <summary>
    /// Message Ids
    /// </summary>
    public static class MessageIds
    {
        /// <summary>
        /// Client Not found
        /// </summary>
        public const string ClientNotFound = "PeldeRel.Pea.Client.Base.Messages.PEA00001";

        /// <summary>
        /// DocumentTypes not readable
        /// </summary>
        public const string DocTypesNotReadable = "PeldeRel.Pea.Client.Base.Messages.PEA00003";

        /// <summary>
        /// Subjects not readable
        /// </summary>
        public const string SubjectsNotReadable = "PeldeRel.Pea.Client.Base.Messages.PEA00004";

        /// <summary>
        /// Saving of the subject mappings failed
        /// </summary>
        public const string SubjectMappingSavingFailed = "PeldeRel.Pea.Client.Base.Messages.PEA00005";

        /// <summary>
        /// No items loaded 
        /// </summary>
        public const string NoItemsLoaded = "PeldeRel.Pea.Client.Base.Messages.PEA00008";

        /// <summary>
        /// PEA-Start failed
        /// </summary>
        public const string PeaStartFailed = "PeldeRel.Pea.Client.Base.Messages.PEA00009";

        /// <summary>
        /// No import foldersd
        /// </summary>
        public const string NoPeaBecauseImportFolder = "PeldeRel.Pea.Client.Base.Messages.PEA00010";

        /// <summary>
        /// No client preassignement because no client could be matched
        /// </summary>
        public const string NoClientPreassignment = "PeldeRel.Pea.Client.Base.Messages.PEA00101";

        /// <summary>
        /// No client preassignement because the client could not be matched
        /// </summary>
        public const string ClientPreassignmentBecauseOfDocumentType = "PeldeRel.Pea.Client.Base.Messages.PEA00102";

        /// <summary>
        /// Die Analyse konnte keine Themen ermitteln.
        /// </summary>
        public const string PeaAnalyseFailed = "PeldeRel.Pea.Client.Base.Messages.PEA00011";

        /// <summary>
        /// Die DDA ist nicht vollständig konfiguriert.
        /// </summary>
        public const string DdaNotConfigured = "PeldeRel.Pea.Client.Base.Messages.PEA00012";
    }
}

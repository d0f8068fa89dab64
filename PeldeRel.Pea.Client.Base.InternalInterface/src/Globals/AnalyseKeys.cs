namespace PeldeRel.Pea.Client.Base.InternalInterface.Globals
{
    /// <summary>
    /// Schlüsselfelder für die Analyse
    /// </summary>
    public static class AnalyseKeys
    {
        /// <summary>
        /// Mandantenmerkmal
        /// </summary>
        public const string Client = "IndexMask.Client";

        /// <summary>
        /// Dokumentendatum
        /// </summary>
        public const string DocumentDate = "IndexMask.DocumentDate";

        /// <summary>
        /// Veranlagungsnummer
        /// </summary>
        public const string YearOfAssessment = "IndexMask.YearOfAssessment";

        /// <summary>
        /// Sachgebiete
        /// </summary>
        public const string TopicRules = "IndexMask.TopicRules";

        /// <summary>
        /// Dokumentnummer
        /// </summary>
        public const string DocumentNumber = "IndexMask.DocumentNumber";
    }
}

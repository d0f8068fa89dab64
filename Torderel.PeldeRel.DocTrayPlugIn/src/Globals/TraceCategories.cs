namespace Torderel.PeldeRel.DocTrayPlugIn.Globals
{
    /// <summary>
    /// This class contains identifiers named &quot;TraceCategories&quot;.
    /// </summary>
    public static class TraceCategories
    {
        #region Constants

        /// <summary>
        /// Class Desription of TraceCategoy PeldeRel.Dokumentekorb.Business (defined in "Torderel.PeldeRel.DocTrayPlugIn")
        /// </summary>
        public const string Business = "PeldeRel.Dokumentekorb.Business";

        /// <summary>
        /// Class Desription of TraceCategoy PeldeRel.Dokumentekorb.Data (defined in "Torderel.PeldeRel.DocTrayPlugIn")
        /// </summary>
        public const string Data = "PeldeRel.Dokumentekorb.Data";

        /// <summary>
        /// Class Desription of TraceCategoy PeldeRel.Dokumentekorb.Presentation (defined in "Torderel.PeldeRel.DocTrayPlugIn")
        /// </summary>
        public const string Presentation = "PeldeRel.Dokumentekorb.Presentation";

        /// <summary>
        /// Class Desription of TraceCategoy PeldeRel.Dokumentekorb.Workflow (defined in "Torderel.PeldeRel.DocTrayPlugIn")
        /// </summary>
        public const string Workflow = "PeldeRel.Dokumentekorb.Workflow";

        /// <summary>
        /// Class Desription of TraceCategoy PeldeRel.Dokumentekorb.Performance (defined in "Torderel.PeldeRel.DocTrayPlugIn")
        /// </summary>
        public const string Performance = "PeldeRel.Dokumentekorb.Performance";

        #endregion
    }
}

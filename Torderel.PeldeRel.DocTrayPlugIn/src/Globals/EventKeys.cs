namespace Torderel.PeldeRel.DocTrayPlugIn.Globals
{
    /// <summary>
    /// This class contains identifiers named &quot;EventKeys&quot;.
    /// </summary>
    public static class EventKeys
    {
        #region Constants

        /// <summary>
        /// Event id for BrowseClient
        /// </summary>
        public const string BrowseClient = "BrowseClient";

        /// <summary>
        /// Event id for the DeleteClient
        /// </summary>
        public const string DeleteClient = "DeleteClient";

        /// <summary>
        /// Value containing key to create vgs request
        /// </summary>
        public const string ChangeTaxClient = "VgsEvents.ChangeTaxClient";

        /// <summary>
        /// Value containing key to create (later) vgs request
        /// </summary>
        public const string ChangeTaxClientLater = "VgsEvents.ChangeTaxClientLater";

        /// <summary>
        /// Value containing key to create vgs request
        /// </summary>
        public const string EditHostCreateNewTaxClient = "EditHostEvents.CreateNewTaxClient";

        /// <summary>
        /// Value containing key to create vgs request
        /// </summary>
        public const string EditHostChangeTaxClient = "EditHostEvents.ChangeTaxClient";

        /// <summary>
        /// Value containing key to create vgs request
        /// </summary>
        public const string EditHostCreateTaxClient = "EditHostEvents.CreateTaxClient";        

        #endregion
    }
}

namespace Torderel.PeldeRel.DocTrayPlugIn.Globals
{
    /// <summary>
    /// This class contains identifiers named &quot;CurrencyCodes&quot;.
    /// </summary>
    public static class CurrencyCodes
    {
        #region Constants

        /// <summary>
        /// Euro
        /// </summary>
        public const string Euro = "EUR";

        #endregion
    }
}

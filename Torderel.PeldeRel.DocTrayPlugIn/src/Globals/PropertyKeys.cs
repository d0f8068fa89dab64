namespace Torderel.PeldeRel.DocTrayPlugIn.Globals
{
    /// <summary>
    /// This class contains identifiers named &quot;PropertyKeys&quot;.
    /// </summary>
    public static class PropertyKeys
    {
        #region Constants

        /// <summary>
        /// Key for property "ShowClientDataDifference"
        /// </summary>
        public const string ShowClientDataDifference = "ShowClientDataDifference";

        #endregion
    }
}

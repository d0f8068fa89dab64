namespace Torderel.PeldeRel.DocTrayPlugIn.Globals
{
    /// <summary>
    /// This class contains identifiers named &quot;View&quot;.
    /// </summary>
    public static class View
    {
        #region Constants

        /// <summary>
        /// name of the start-page view
        /// </summary>
        public const string StartPage = "PeldeRel.Dokumentekorb.View.StartPage";

        /// <summary>
        /// name of the standard toolbar view
        /// </summary>
        public const string StandardToolbar = "PeldeRel.Dokumentekorb.View.StandardToolbar";

        #endregion
    }
}

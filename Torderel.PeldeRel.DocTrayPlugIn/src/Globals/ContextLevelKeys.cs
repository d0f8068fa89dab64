namespace Torderel.PeldeRel.DocTrayPlugIn.Globals
{
    /// <summary>
    /// This class contains identifiers named &quot;ContextLevelKeys&quot;.
    /// </summary>
    public static class ContextLevelKeys
    {
        #region Constants

        /// <summary>
        /// Enumeration of ContextLevelKeys of enumeration valued property ContextLevel (defined in "Torderel.Torderel.Framework.Interface.ContextLevel")
        /// </summary>
        public const string Application = "Application";

        #endregion
    }
}

namespace Torderel.PeldeRel.DocTrayPlugIn.Globals
{
    /// <summary>
    /// This class contains identifiers named &quot;TraceStrings&quot;.
    /// </summary>
    public static class TraceStrings
    {
        #region Constants

        /// <summary>
        /// Description of the dividing line &quot;***********************************************&quot; (defined in &quot;PeldeRel.Dokumentekorb.Business&quot;, more)
        /// </summary>
        public const string BigDevider = "***********************************************";

        /// <summary>
        /// Description of the dividing line &quot;-----------------------------------------------&quot; (defined in &quot;PeldeRel.Dokumentekorb.Business&quot;, more)
        /// </summary>
        public const string MediumDevider = "-----------------------------------------------";

        /// <summary>
        /// Description of the dividing line &quot;-----&quot; (defined in &quot;PeldeRel.Dokumentekorb.Business&quot;, more)
        /// </summary>
        public const string SmallDevider = "-----";

        #endregion
    }
}

namespace Torderel.PeldeRel.DocTrayPlugIn.Globals
{
    /// <summary>
    /// This class contains identifier named &quot;ComponentDataCategories&quot;.
    /// </summary>
    public static class ComponentDataCategories
    {
        #region Constants

        /// <summary>
        /// Description of component category DATA (defined in "Torderel.Framework.Interface.DataCategories")
        /// </summary>
        public const string DocumentTray = "DATA";

        #endregion
    }
}

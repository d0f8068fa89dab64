namespace Torderel.PeldeRel.DocTrayPlugIn.Globals
{
    /// <summary>
    /// This class contains identifier named &quot;ConfigDbKeys&quot;.
    /// </summary>
    public static class ConfigDbKeys
    {
        #region Constants

        /// <summary>
        /// Description of ConfigDB Key ConfigDB\PlugIns\Torderel.PeldeRel.DocTrayPlugIn.Office\4.0.0.0\ (defined in "Torderel.PeldeRel.DocTrayPlugIn")
        /// </summary>
        public const string DocTrayPlugInOffice = @"ConfigDB\PlugIns\Torderel.PeldeRel.DocTrayPlugIn.Office\4.0.0.0\";

        /// <summary>
        /// Description of IndexMask configuration option.
        /// </summary>
        public const string IndexMaskConfiguration = "Indexmask";

        /// <summary>
        /// Link if filetax is sortet to bp | no responsiblity
        /// </summary>
        public const string UseResponsibilityBpFolderTax = "UseResponsibilityBPFolderTax";        

        #endregion
    }
}

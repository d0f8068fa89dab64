namespace Torderel.PeldeRel.DocTrayPlugIn.Globals
{
    /// <summary>
    /// This class contains identifiers named &quot;InstanceKeys&quot;.
    /// </summary>
    public static class InstanceKeys
    {
        #region Constants

        /// <summary>
        /// This instance key contains the corresponding instance of the TrayContentWServices (defined in "PeldeRel.Dokumentekorb.View")
        /// </summary>
        public const string TrayContentWorkItem = "PeldeRel.Dokumentekorb.TrayContentWorkItem";

        /// <summary>
        /// This instance key contains the corresponding instance of the DocumentViewerWServices (defined in "PeldeRel.Dokumentekorb.View")
        /// </summary>
        public const string DocumentViewerWorkItem = "PeldeRel.Dokumentekorb.DocumentViewerWorkItem";

        /// <summary>
        /// This instance key contains the corresponding instance of the DocTraySettingsWServices (defined in "PeldeRel.Dokumentekorb.View")
        /// </summary>
        public const string DocTraySettingsWorkItem = "PeldeRel.Dokumentekorb.DocTraySettingsWorkItem";

        /// <summary>
        /// This instance key contains the corresponding instance of the MaskConfigurationSettingsWorkItem (defined in "Torderel.PeldeRel.DocTrayPlugIn")
        /// </summary>
        public const string MaskConfigurationSettingsWorkItem = "Torderel.PeldeRel.DocTrayPlugIn.Workflow.MaskConfigurationWorkItem";

        /// <summary>
        /// This instance key contains the corresponding instance of the GlobalConfigurationSettingsWorkItem (defined in "Torderel.PeldeRel.DocTrayPlugIn")
        /// </summary>
        public const string GlobalConfigurationSettingsWorkItem = "Torderel.PeldeRel.DocTrayPlugIn.Workflow.GlobalSettingsWorkItem";

        #endregion
    }
}

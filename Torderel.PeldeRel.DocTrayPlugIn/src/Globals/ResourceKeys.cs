/*
 * Maps member names to the string keys under which texts and image icons are looked up in
 * resources. The lookup sees the value, not the member name, and several values differ from their
 * names. ArchiveDocumente_Text holds "Archive_Dokumente_Text", and FI_Aktueller_Zeitraum_ImageIcon
 * holds a hyphenated key, because a hyphen cannot appear in a C# identifier. The Vgs keys form one
 * family for the tax client messages, with AllOptions and ReducedOptions variants, InstanceExists
 * variants and separate link texts for now, later and the edit host.
 */
namespace Torderel.PeldeRel.DocTrayPlugIn.Globals
{
    /// <summary>
    /// This class contains identifiers named &quot;ResourceKeys&quot;.
    /// </summary>
    public static class ResourceKeys
    {
        #region Constants

        /// <summary>
        /// Description of resource key DocumentViewer.LiveOCR (defined in "PeldeRel.Dokumentekorb.Presentation")
        /// </summary>
        public const string LiveOcrMenu_Text = "DocumentViewer.LiveOCR";

        /// <summary>
        /// Description of resource key Vgs.Message.CreateNewTaxClient_Text (defined in "PeldeRel.Dokumentekorb.Presentation")
        /// </summary>
        public const string VgsCreateNewTaxClient_Text = "Vgs.Message.CreateNewTaxClient_Text";

        /// <summary>
        /// Description of resource key Vgs.Message.CreateNewTaxClient.LinkEditHostCreate_Text (defined in "PeldeRel.Dokumentekorb.Presentation")
        /// </summary>
        public const string VgsCreateNewTaxClientLinkEditHostCreate_Text = "Vgs.Message.CreateNewTaxClient.LinkEditHostCreate_Text";

        /// <summary>
        /// Description of resource key Vgs.Message.ChangeTaxClient.AllOptions_Text (defined in "PeldeRel.Dokumentekorb.Presentation")
        /// </summary>
        public const string VgsChangeTaxClientAll_Text = "Vgs.Message.ChangeTaxClient.AllOptions_Text";

        /// <summary>
        /// Description of resource key Vgs.Message.ClientDataChanged.AllOptions_Text (defined in "PeldeRel.Dokumentekorb.Presentation")
        /// </summary>
        public const string VgsClientDataChangedAll_Text = "Vgs.Message.ClientDataChanged.AllOptions_Text";

        /// <summary>
        /// Description of resource key Vgs.Message.ClientDataChanged.AllOptions.InstanceExists_Text (defined in "Torderel.PeldeRel.Dokumentekorb.Presentation")
        /// </summary>
        public const string VgsClientDataChangedAllInstanceExists_Text = "Vgs.Message.ClientDataChanged.AllOptions.InstanceExists_Text";

        /// <summary>
        /// Description of resource key Vgs.Message.ChangeTaxClient.AllOptions.InstanceExists_Text (defined in "PeldeRel.Dokumentekorb.Presentation")
        /// </summary>
        public const string VgsChangeTaxClientAllInstanceExists_Text = "Vgs.Message.ChangeTaxClient.AllOptions.InstanceExists_Text";

        /// <summary>
        /// Description of resource key Vgs.Message.ChangeTaxClient.LinkNow_Text (defined in "PeldeRel.Dokumentekorb.Presentation")
        /// </summary>
        public const string VgsChangeTaxClientLinkNow_Text = "Vgs.Message.ChangeTaxClient.LinkNow_Text";

        /// <summary>
        /// Description of resource key Vgs.Message.ChangeTaxClient.LinkLater_Text (defined in "PeldeRel.Dokumentekorb.Presentation")
        /// </summary>
        public const string VgsChangeTaxClientLinkLater_Text = "Vgs.Message.ChangeTaxClient.LinkLater_Text";

        /// <summary>
        /// Description of resource key Vgs.Message.ChangeTaxClient.LinkEditHostChange_Text (defined in "PeldeRel.Dokumentekorb.Presentation")
        /// </summary>
        public const string VgsChangeTaxClientLinkEditHostChange_Text = "Vgs.Message.ChangeTaxClient.LinkEditHostChange_Text";

        /// <summary>
        /// Description of resource key Vgs.Message.ChangeTaxClient.LinkEditHostNew_Text (defined in "PeldeRel.Dokumentekorb.Presentation")
        /// </summary>
        public const string VgsChangeTaxClientLinkEditHostNew_Text = "Vgs.Message.ChangeTaxClient.LinkEditHostNew_Text";

        /// <summary>
        /// Description of resource key Vgs.Message.ChangeTaxClient.ReducedOptions_Text (defined in "PeldeRel.Dokumentekorb.Presentation")
        /// </summary>
        public const string VgsChangeTaxClientReduced_Text = "Vgs.Message.ChangeTaxClient.ReducedOptions_Text";

        /// <summary>
        /// Description of resource key Vgs.Message.ClientDataChanged.ReducedOptions_Text (defined in "PeldeRel.Dokumentekorb.Presentation")
        /// </summary>
        public const string VgsClientDataChangedReduced_Text = "Vgs.Message.ClientDataChanged.ReducedOptions_Text";

        /// <summary>
        /// Description of resource key Vgs.ClientCareButton.Tooltip_Text (defined in "PeldeRel.Dokumentekorb.Presentation")
        /// </summary>
        public const string VgsClientCareButtonTooltip_Text = "Vgs.ClientCareButton.Tooltip_Text";

        /// <summary>
        /// Description of resource key Dms.Message.DocumentTypeConnectionTooltip_Text (defined in "PeldeRel.Dokumentekorb.Presentation")
        /// </summary>
        public const string DocumentTypeConnectionTooltip_Text = "Dms.Message.DocumentTypeConnectionTooltip_Text";

        /// <summary>
        /// Key of the help-link text shown with DocumentTypeConnectionTooltip_Text; it shares that
        /// key's prefix and adds LinkHelp.
        /// </summary>
        public const string DocumentTypeConnectionTooltipLinkHelp_Text = "Dms.Message.DocumentTypeConnectionTooltipLinkHelp_Text";

        /// <summary>
        /// Description of resource key Archive_Dokument_Text (defined in "PeldeRel.Dokumentekorb.Presentation")
        /// </summary>
        public const string ArchiveDocument_Text = "Archive_Dokument_Text";

        /// <summary>
        /// Description of resource key Archive_Dokumente_Text (defined in "PeldeRel.Dokumentekorb.Presentation")
        /// </summary>
        public const string ArchiveDocumente_Text = "Archive_Dokumente_Text";

        /// <summary>
        /// Description of resource key Archive_Beleg_Dokument_Text (defined in "PeldeRel.Dokumentekorb.Presentation")
        /// </summary>
        public const string ArchiveBeleg_Text = "Archive_Beleg_Dokument_Text";

        /// <summary>
        /// Description of resource key Archive_Belege_Dokument_Text (defined in "PeldeRel.Dokumentekorb.Presentation")
        /// </summary>
        public const string ArchiveBelege_Text = "Archive_Belege_Dokument_Text";

        /// <summary>
        /// Description of resource key FI_Auswahldialog_ImageIcon (defined in "PeldeRel.Dokumentekorb.Presentation")
        /// </summary>
        public const string FI_Auswahldialog_ImageIcon = "FI_Auswahldialog_ImageIcon";

        /// <summary>
        /// Description of resource key FI_Information_ImageIcon (defined in "PeldeRel.Dokumentekorb.Presentation")
        /// </summary>
        public const string FI_Information_ImageIcon = "FI_Information_ImageIcon";

        /// <summary>
        /// Description of resource key FI_Loeschen_ImageIcon (defined in "PeldeRel.Dokumentekorb.Presentation")
        /// </summary>
        public const string FI_Loeschen_ImageIcon = "FI_Loeschen_ImageIcon";

        /// <summary>
        /// Description of resource key FI_Aktueller-Zeitraum_ImageIcon (defined in "PeldeRel.Dokumentekorb.Presentation")
        /// </summary>
        public const string FI_Aktueller_Zeitraum_ImageIcon = "FI_Aktueller-Zeitraum_ImageIcon";

        /// <summary from="IndexMask.ChangeTaxClient_ImageIcon" to="IndexMask.ChangeTaxClient_ImageIcon">NameRes:IndexMask.ChangeTaxClient_ImageIcon(PeldeRel.Dokumentekorb.Presentation)</summary>
        public const string IndexMask_ChangeTaxClient_ImageIcon = "IndexMask.ChangeTaxClient_ImageIcon";

        /// <summary>
        /// Description of resource key SLI_Schliessen_background-light_ImageIcon (defined in "PeldeRel.Dokumentekorb.Presentation")
        /// </summary>
        public const string SLI_Schliessen_background_light_ImageIcon = "SLI_Schliessen_background-light_ImageIcon";

        #endregion
    }
}

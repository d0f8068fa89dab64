/*
 * Key strings for PerfAnalyzer, grouped in nested static classes that follow the dotted structure
 * of the keys. Every value starts with "PeldeRel.Pea.Client.DocTray." followed by the nesting path.
 * Some member names drop a dot of the key: OpenHover holds "...Open.Hover" and
 * ImmediatellyQualityWindow holds "...Immediatelly.QualityWindow".
 */
namespace Torderel.PeldeRel.DocTrayPlugIn.Globals
{
    /// <summary>
    /// This class contains identifiers/keys for PerfAnalyzer.
    /// </summary>
    public static class PerfAnalyzerKeys
    {
        /// <summary>
        /// Keys for the client difference icon: showing it, opening it by hover or click, and the
        /// follow-up actions for changing or creating a tax client.
        /// </summary>
        public static class ClientDifference
        {
            public const string ShowIcon = "PeldeRel.Pea.Client.DocTray.ClientDifference.ShowIcon";
            /// <summary>
            /// Hover and click are separate keys so the two ways of opening stay distinguishable.
            /// </summary>
            public const string OpenHover = "PeldeRel.Pea.Client.DocTray.ClientDifference.Open.Hover";
            public const string OpenClick = "PeldeRel.Pea.Client.DocTray.ClientDifference.Open.Click";
            public static class ChangeTaxClient
            {
                public static class Sdd
                {
                    public const string QualityWindow = "PeldeRel.Pea.Client.DocTray.ClientDifference.ChangeTaxClient.Sdd.QualityWindow";
                    public const string ToolTip = "PeldeRel.Pea.Client.DocTray.ClientDifference.ChangeTaxClient.Sdd.ToolTip";
                }   
                /// <summary>
                /// Each VGS variant has a key for the immediate and for the later change, both from
                /// the quality window and from the tool tip.
                /// </summary>
                public static class Vgs
                {
                    public const string ImmediatellyQualityWindow = "PeldeRel.Pea.Client.DocTray.ClientDifference.ChangeTaxClient.Vgs.Immediatelly.QualityWindow";
                    public const string LaterQualityWindow = "PeldeRel.Pea.Client.DocTray.ClientDifference.ChangeTaxClient.Vgs.Later.QualityWindow";
                    public const string ImmediatellyToolTip = "PeldeRel.Pea.Client.DocTray.ClientDifference.ChangeTaxClient.Vgs.Immediatelly.ToolTip";
                    public const string LaterToolTip = "PeldeRel.Pea.Client.DocTray.ClientDifference.ChangeTaxClient.Vgs.Later.ToolTip";
                    
                }
            }
            public static class CreateTaxClient
            {
                public static class Sdd
                {
                    public const string QualityWindow = "PeldeRel.Pea.Client.DocTray.ClientDifference.CreateTaxClient.Sdd.QualityWindow";
                    public const string ToolTip = "PeldeRel.Pea.Client.DocTray.ClientDifference.CreateTaxClient.Sdd.ToolTip";
                }
            }
        }
        /// <summary>
        /// Keys for the missing document type tool tip: setting it, showing it by hover or click,
        /// and following its help link.
        /// </summary>
        public static class MissingDocumentType
        {
            public const string SetToolTip = "PeldeRel.Pea.Client.DocTray.MissingDocumentType.SetToolTip";
            public const string ShowToolTipHover = "PeldeRel.Pea.Client.DocTray.MissingDocumentType.ShowToolTip.Hover";
            public const string ShowToolTipClick = "PeldeRel.Pea.Client.DocTray.MissingDocumentType.ShowToolTip.Click";
            /// <summary>
            /// The value ends in "CallHelpLink", while the member name is CallHelp.
            /// </summary>
            public const string CallHelp = "PeldeRel.Pea.Client.DocTray.MissingDocumentType.CallHelpLink";
        }        
    }
}

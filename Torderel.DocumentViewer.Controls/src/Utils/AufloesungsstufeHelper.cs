/*
 * Maps the viewer's resolution settings to a resolution level and turns that level into a DPI
 * value read from the configuration file. GetAufloesungsstufe picks the level from the enabled
 * flags, and ToDpi resolves it to the configured number.
 */
using Torderel.DocumentViewer.Contracts.Controls.Enums;
using Torderel.DocumentViewer.Interface.ViewerSettings;
using Torderel.DocumentViewer.Utils.Configuration;

namespace Torderel.DocumentViewer.Controls.Utils
{
    public static class AufloesungsstufeHelper
    {
        public const string GrobaufloesungmenuitemName = "GrobAufloesungMenuItem";
        public const string MittelaufloesungmenuitemName = "MittelAufloesungMenuItem";
        public const string FeinaufloesungmenuitemName = "FeinAufloesungMenuItem";

        /// <summary>
        /// Only Grob and Fein have their own keys. Mittel and any other value read the Mittel key.
        /// </summary>
        public static int ToDpi(this Aufloesungsstufe aufloesungsstufe)
        {
            switch (aufloesungsstufe)
            {
                case Aufloesungsstufe.Grob:
                    return ConfigurationFile.GetOptionValue<int>(ConfigurationOptionKeys.Dpi_Aufloesungsstufe_Grob);
                case Aufloesungsstufe.Fein:
                    return ConfigurationFile.GetOptionValue<int>(ConfigurationOptionKeys.Dpi_Aufloesungsstufe_Fein);
                default:
                    return ConfigurationFile.GetOptionValue<int>(ConfigurationOptionKeys.Dpi_Aufloesungsstufe_Mittel);
            }
        }

        /// <summary>
        /// Grob is checked first, then Mittel, then Fein. If Grob and Fein are both enabled, the
        /// result is Grob. With no flag enabled the result is Mittel.
        /// </summary>
        public static Aufloesungsstufe GetAufloesungsstufe(IViewerSettings viewerSettings)
        {
            if (viewerSettings.IsGrobAufloesungEnabled.Value)
            {
                return Aufloesungsstufe.Grob;
            }
            if (viewerSettings.IsMittelAufloesungEnabled.Value)
            {
                return Aufloesungsstufe.Mittel;
            }
            if (viewerSettings.IsFeinAufloesungEnabled.Value)
            {
                return Aufloesungsstufe.Fein;
            }
            return Aufloesungsstufe.Mittel;
        }
    }
}

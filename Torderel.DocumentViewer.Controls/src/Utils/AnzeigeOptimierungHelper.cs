/*
 * Turns a display optimisation level into settings on document parts and pages. The level comes
 * from the viewer settings through GetAnzeigeOptimierung. ToOptimierungen maps the level to a
 * key/value option list read from the configuration file. The two second-image-overlay options are
 * split off into their own properties, and every other option is passed on as a converting
 * optimisation. Parts receive both halves, converting-engine pages only the converting options,
 * and plain pages only the overlay values.
 */
using System.Linq;
using Torderel.DocumentViewer.Contracts.Controls.Enums;
using Torderel.DocumentViewer.Interface.ViewerSettings;
using Torderel.DocumentViewer.Model;
using Torderel.DocumentViewer.Model.Pages;
using Torderel.DocumentViewer.Utils.Configuration;

namespace Torderel.DocumentViewer.Controls.Utils
{
    public static class AnzeigeOptimierungHelper
    {
        internal const string KeineAnzeigeOptimierungMenuItem = "KeineAnzeigeOptimierungMenuItem";

        internal const string LeichteAnzeigeOptimierungMenuItem = "LeichteAnzeigeOptimierungMenuItem";

        internal const string StarkeAnzeigeOptimierungMenuItem = "StarkeAnzeigeOptimierungMenuItem";

        /// <summary>
        /// A missing key yields a default pair whose Value is null, so the "as" casts fall back to
        /// false and 0.7. The same fallback applies when the stored value has a different type.
        /// </summary>
        public static void SetPropertiesOnDocumentPartBase(this DocumentPartBase documentPartBase, AnzeigeOptimierung anzeigeOptimierung)
        {
            var optimierungen = anzeigeOptimierung.ToOptimierungen();
            documentPartBase.ConvertingOptimizations = optimierungen.Where(OnlyGdPictureOptionsPredicate).ToList();
            documentPartBase.IsSecondImageOverlayActivated = optimierungen.FirstOrDefault(pair => pair.Key == ConfigurationSubOptionKeys.Second_Image_Overlay_With_Opacity).Value as bool? ?? false;
            documentPartBase.SecondImageOverlayOpacity = optimierungen.FirstOrDefault(pair => pair.Key == ConfigurationSubOptionKeys.Second_Image_Overlay_Opacity).Value as double? ?? 0.7;
        }

        /// <summary>
        /// Only the converting options apply here; the overlay entries are filtered out.
        /// </summary>
        public static void SetPropertiesOnConvertingEnginePage(this ConvertingEnginePage convertingEnginePage, AnzeigeOptimierung anzeigeOptimierung)
        {
            var optimierungen = anzeigeOptimierung.ToOptimierungen();
            convertingEnginePage.ConvertingOptimizations = optimierungen.Where(OnlyGdPictureOptionsPredicate).ToList();
        }

        /// <summary>
        /// Only the overlay values apply here, with the same false / 0.7 fallbacks as for document
        /// parts.
        /// </summary>
        public static void SetPropertiesOnPageBase(this PageBase pageBase, AnzeigeOptimierung anzeigeOptimierung)
        {
            var optimierungen = anzeigeOptimierung.ToOptimierungen();
            pageBase.IsSecondImageOverlayActivated = optimierungen.FirstOrDefault(pair => pair.Key == ConfigurationSubOptionKeys.Second_Image_Overlay_With_Opacity).Value as bool? ?? false;
            pageBase.SecondImageOverlayOpacity = optimierungen.FirstOrDefault(pair => pair.Key == ConfigurationSubOptionKeys.Second_Image_Overlay_Opacity).Value as double? ?? 0.7;
        }

        /// <summary>
        /// Each level reads its own configuration key. Any value outside the three named cases
        /// falls back to the same key as Keine.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<ConfigurationSubOptionKeys, object>> ToOptimierungen(this AnzeigeOptimierung anzeigeOptimierung)
        {
            switch (anzeigeOptimierung)
            {
                case AnzeigeOptimierung.Keine:
                    return ConfigurationFile.GetOptionValue<System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<ConfigurationSubOptionKeys, object>>>(ConfigurationOptionKeys.No_Optimization);
                case AnzeigeOptimierung.Leicht:
                    return ConfigurationFile.GetOptionValue<System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<ConfigurationSubOptionKeys, object>>>(ConfigurationOptionKeys.Light_Optimization);
                case AnzeigeOptimierung.Stark:
                    return ConfigurationFile.GetOptionValue<System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<ConfigurationSubOptionKeys, object>>>(ConfigurationOptionKeys.Strong_Optimization);
                default:
                    return ConfigurationFile.GetOptionValue<System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<ConfigurationSubOptionKeys, object>>>(ConfigurationOptionKeys.No_Optimization);
            }
        }

        /// <summary>
        /// Rejects only the two overlay keys, so every other option, including unknown ones,
        /// reaches ConvertingOptimizations.
        /// </summary>
        private static bool OnlyGdPictureOptionsPredicate(System.Collections.Generic.KeyValuePair<ConfigurationSubOptionKeys, object> option)
        {
            return option.Key != ConfigurationSubOptionKeys.Second_Image_Overlay_With_Opacity &&
                option.Key != ConfigurationSubOptionKeys.Second_Image_Overlay_Opacity;
        }

        /// <summary>
        /// The flags are checked in the order Keine, Leicht, Stark, and the first enabled one wins.
        /// If Leicht and Stark are both enabled, the result is Leicht. With no flag enabled it also
        /// returns Leicht.
        /// </summary>
        public static AnzeigeOptimierung GetAnzeigeOptimierung(IViewerSettings viewerSettings)
        {
            if (viewerSettings.IsKeineAnzeigeOptimierungEnabled.Value)
            {
                return AnzeigeOptimierung.Keine;
            }

            if (viewerSettings.IsLeichteAnzeigeOptimierungEnabled.Value)
            {
                return AnzeigeOptimierung.Leicht;
            }

            if (viewerSettings.IsStarkeAnzeigeOptimierungEnabled.Value)
            {
                return AnzeigeOptimierung.Stark;
            }

            return AnzeigeOptimierung.Leicht;
        }
    }
}

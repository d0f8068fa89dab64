/*
 * Opens the help page for the main configuration view through one shared instance. Callers use
 * Instance.ShowHelpInformation, which fetches the help service from the service provider on first
 * use, caches it in a field, and forwards the view identifier with a fixed help-link resource key.
 */
using Torderel.PeldeRel.Shared.Interfaces;

namespace PeldeRel.Configuration.Presentation
{
    /// <summary>
    /// Verbindungsklasse zwischen MainView (Präsentation) und DmsHelpProviderService (Anwendungskomponente PeldeRelApplicationComponents)
    /// </summary>
    public class DmsHelpProvider
    {
        /// <summary>
        /// EigenschaftsvariabeDmsHelpProvider
        /// </summary>
        private IDmsHelpProviderService _dmsHelpProvider;

        /// <summary>
        /// Der Konstruktor ist privat, damit nur mit der statischen Instanz gearbeitet
        /// werden kann
        /// </summary>
        private DmsHelpProvider()
        {
        }
        /// <summary>
        /// EigenschaftsvariabeDmsHelpProvider
        /// </summary>
        public static DmsHelpProvider Instance = new DmsHelpProvider();

        /// <summary>
        /// Holt sich eine Schnittstelle zum Anwendungskomponenten/DmsHelpProviderService
        /// </summary>
        private IDmsHelpProviderService DmsHelpProviderService
        {
            // The ?? keeps the first non-null service found. If the lookup returns null, the field
            // stays null and the lookup runs again on the next access.
            get
            {
                return _dmsHelpProvider ??
                       (_dmsHelpProvider = DmsServiceProvider.GetService<IDmsHelpProviderService>(null));
            }
        }

        /// <summary>
        /// Zeigt die Hilfeinformation zur MainView an
        /// </summary>
        /// <returns>true=Sucess oder False auf Fehler</returns>
        public bool ShowHelpInformation()
        {
            return DmsHelpProviderService.ShowHelpInformation(DmsApplicationHelp.MainView,"HelpLink.PeldeRel.Configuration.MainView");
        }
    }
}

using System.Globalization;
using Torderel.PeldeRel.DocTrayPlugIn.Phantasy;

namespace Torderel.PeldeRel.DocTrayPlugIn.Data.Phantasy
{
    /// <summary>
    /// Stellt Akten fuer die Browsingsuche bereit.
    /// </summary>
    public sealed class BrowseLawfile : IBrowseLawfile
    {
        #region Public Properties

        /// <summary>
        /// Liefert und setzt die AkteID.
        /// </summary>
        public string ID { get; set; }

        /// <summary>
        /// Liefert und setzt die Registernummer.
        /// </summary>
        public string RegisterNummer { get; set; }

        /// <summary>
        /// Liefert und setzt die den Kurzrubrum.
        /// </summary>
        public string Kurzrubrum { get; set; }

        /// <summary>
        /// Liefert und setzt die den Sachbearbeiter.
        /// </summary>
        public string Sachbearbeiter { get; set; }

        /// <summary>
        /// Liefert den DisplayName der Akte.
        /// </summary>
        public string DisplayName => string.Format(CultureInfo.CurrentCulture, "{0} {1}", RegisterNummer, Kurzrubrum).Trim();

        #endregion Public Properties
    }
}

namespace PeldeRel.Pea.Client.Base.InternalInterface.Globals
{
    /// <summary>
    /// Konstanten für Konfigurationsdatenbank
    /// </summary>
    public static class ConfigDbKeys
    {
        /// <summary>
        /// Kontext für die INDI bzw. PEA
        /// </summary>
        public const string IndiContext = "Context";

        /// <summary>
        /// Konfigurations-Id für die INDI bzw. PEA
        /// </summary>
        public const string IndiConfig = "Configuration";

        /// <summary>
        /// Schlüsselfeld für die automatische Aktivierung der PEA
        /// </summary>
        public const string PeaAutoActivate = "AutoActivate";
        /// <summary>
        /// Schlüsselfeld für die automatische Aktivierung der PEA
        /// </summary>
        public static class AutoActivate
        {
            /// <summary>
            /// Aktiv
            /// </summary>
            public const string Active = "1";
        }

        /// <summary>
        /// Werte für den Kontext
        /// </summary>
        public static class Context
        {
            /// <summary>
            /// Kontext der INDI bzw. PEA
            /// </summary>
            public const string PeaIndi = "PeaIndi";
        }
    }
}

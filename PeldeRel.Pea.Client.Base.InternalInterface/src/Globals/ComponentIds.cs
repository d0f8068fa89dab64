namespace PeldeRel.Pea.Client.Base.InternalInterface.Globals
{
    /// <summary>
    /// Konstanten für Torderel AssemblyIds
    /// </summary>
    public static class ComponentIds
    {
        /// <summary>
        /// Aktivierung der PEA
        /// </summary>
        public const string PeaActivation = "K0000256";
        /// <summary>
        /// PEA Client
        /// </summary>
        public const string PeaClient = "K0008030";
        /// <summary>
        /// Dokumentenkorb
        /// </summary>
        public const string DocumentTray = "K0005210";
        /// <summary>
        /// INDI
        /// </summary>
        public const string Indi = "K0005220";
        /// <summary>
        /// DocTray für Fremdsystem
        /// </summary>
        public const string DocTrayForeignSystem = "K0000270";
    }
}

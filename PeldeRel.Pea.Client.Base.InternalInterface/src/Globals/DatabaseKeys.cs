namespace PeldeRel.Pea.Client.Base.InternalInterface.Globals
{
    /// <summary>
    /// Schlüsselfelder für das DataProvider der PEA
    /// </summary>
    public static class DatabaseKeys
    {
        /// <summary>
        /// Datenbankname der PEA
        /// </summary>
        public const string DatabaseFileName = "PEA.mdf";
        /// <summary>
        /// Datenbankbenutzer für die PEA
        /// </summary>
        public const string DatabaseUser = "smartfix";
        /// <summary>
        /// Datenbankbenutzer für den Dokumentenkorb
        /// </summary>
        public const string DatabaseUserDocTray = "D_DOT_PGM";
        /// <summary>
        /// Schlüsselfeld eines Componenteneintrags
        /// </summary>
        public const string ComponentKey = "K0008031";
        /// <summary>
        /// Datenkategorie der PEA
        /// </summary>
        public const string DataCategory = "DATA";
        /// <summary>
        /// Mandantentabelle in der PEA-Datenbank
        /// </summary>
        public const string MatchingTableClient = "MANDANT";
        /// <summary>
        /// DocTypabelle in der PEA-Datenbank
        /// </summary>
        public const string MatchingTableDocType = "DOKTYP_SMARTFIX";
    }
}

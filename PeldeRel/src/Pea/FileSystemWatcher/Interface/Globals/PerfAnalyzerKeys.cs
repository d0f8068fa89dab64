/*
 * Holds the fixed keys under which performance measurements are recorded. Each key is a
 * compile-time constant made by joining one of two prefixes and a suffix.
 */
namespace PeldeRel.Pea.FileSystemWatcher.Interface.Globals
{
    /// <summary>
    /// Contains PerfAnalyzer-Keys
    /// </summary>
    public static class PerfAnalyzerKeys
    {
        /// <summary>
        /// Ends with a dot so that a suffix joins as a new segment; for example, ImportTif becomes
        /// Client.DocTray.FileSystemWatcher.Import.Tif.
        /// </summary>
        private const string Prefix = "Client.DocTray.FileSystemWatcher.";

        /// <summary>
        /// Only AnalyseDocument uses this prefix, which places it among the action keys rather than
        /// the watcher keys.
        /// </summary>
        private const string ActionPrefix = "Client.DocTray.Actions.";

        /// <summary>
        /// Measure import of tifs
        /// </summary>
        public const string ImportTif = Prefix + "Import.Tif";

        /// <summary>
        /// Measure import of pdfs
        /// </summary>
        public const string ImportPdf = Prefix + "Import.Pdf";

        /// <summary>
        /// Measure import of other file formats
        /// </summary>
        public const string ImportOther = Prefix + "Import.Other";

        /// <summary>
        /// Measure recognition
        /// </summary>
        public const string AnalyseDocument = ActionPrefix + "AnalyseDocument.FileSystemWatcher";

        /// <summary>
        /// Measures file blacklisting
        /// </summary>
        public const string BlacklistFile = Prefix + "BlacklistFile";
    }
}

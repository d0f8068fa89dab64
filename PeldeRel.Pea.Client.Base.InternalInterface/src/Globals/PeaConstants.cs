using System;

namespace PeldeRel.Pea.Client.Base.InternalInterface.Globals
{
    #region Base Constants

    /// <summary>
    /// Konstanten
    /// </summary>
    public static class PeaConstants
    {
        /// <summary>
        /// Kommandozeilen Argument zum Erstellen von Containern
        /// </summary>
        public const string ArgumentCreateContainer = "-CreateContainers:";

        /// <summary>
        /// Kommandozeilen Argument für den Datenbanknamen
        /// </summary>
        public const string ArgumentDatapath = "-DatabaseFileName:";

        /// <summary>
        /// Kommandozeilen Argument für das zu beobachtende Verzeichnis
        /// </summary>
        public const string ArgumentObservedDirectory = "-ObservedDirectory:";

        /// <summary>
        /// Kommandozeilen Argument für den Benutzer
        /// </summary>
        public const string ArgumentUserName = "-UserName:";

        /// <summary>
        /// Kommandozeilen Argument der Pre-Processor-Parser Option 'Break on Error'
        /// </summary>
        public const string ArgumentBreakOnError = "-PreProcessorBreakOnError:";

        /// <summary>
        /// File-Name des FileSystemWatchers
        /// </summary>
        public const string FileSystemWatcherExe = "PeldeRel.Pea.FileSystemWatcher.exe";

        /// <summary>
        /// Kommandozeilen Argument für die Übergabe der Process-Id des aufrufenden Prozesses
        /// </summary>
        public const string ArgumentParentProcessId = "-ParentProcessId:";

        /// <summary>
        /// Argument für die Übergabe der Methode der Tiffsplittings
        /// </summary>
        public const string ArgumentSplitTiffs = "-SplitTiffs:";

        /// <summary>
        /// Kategoriename für die DMS Operation-Codes
        /// </summary>
        public const string RecognitionCategory = "PE";

        /// <summary>
        /// Datenbankname des DocTray
        /// </summary>
        public const string DocTrayDatabaseName = "DOCTRAY.MDF";


        /// <summary>
        /// Argument für die Übergabe der zu beobachteter Dateiverkünpfungen (FileMasks)
        /// </summary>
        public const string FileMasks = "-FileMasks:";

        /// <summary>
        /// File-Name des MatchingData
        /// </summary>
        public const string MatchingDataExe = "PeldeRel.Pea.MatchingData.Console.exe";
    }

    #endregion
}

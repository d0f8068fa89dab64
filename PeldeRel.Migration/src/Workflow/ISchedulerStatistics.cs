/*
 * Keeps the time and count figures of a migration and derives progress and estimates from them.
 * GetCurrentRun covers the time since the last start, GetPastRuns sums and averages all committed
 * runs, and AllRuns combines both. Start records the start time, and CommitCurrentRun writes the
 * total runtime to the Statistic folder and the last run to the ImportedOld folder under the
 * import path, so Start comes before the work and CommitCurrentRun after it. The per-store counts,
 * maximum IDs and DMS document counts feed GetProgress, GetDocumentsLeft and DocumentsPerHour.
 * TotalDocumentsToMigrate sums only Archiv and Beleg: 1000 archive documents and 200 Belege give
 * 1200, whatever the Kammer count is.
 */
using System;

namespace PeldeRel.Migration.Workflow
{
    /// <summary>
    /// Class for holding all relevant migration statistics.
    /// This class does hold information about the duration of the export and the import process and provides
    /// some estimations about the reamining time for the rest of the migration.<para />
    /// </summary>
    public interface ISchedulerStatistics
    {
        /// <summary>
        /// Fires when a migration step has finished
        /// </summary>
        event EventHandler MigrationStepFinished;

        /// <summary>
        /// Begins a pass over totalCount items; call it before advancing CurrentPassCurrentCount,
        /// since the percent is measured against this total. A pass started with 400 that has
        /// reached 100 is a quarter done, 25 percent.
        /// </summary>
        void StartCurrentPass(int totalCount);

        /// <summary>
        /// Read-only share of the current pass done so far, in percent.
        /// </summary>
        int CurrentPassPercent { get; }

        /// <summary>
        /// Advanced by the caller as items finish; ISchedulerSettings.SetCurrentProgressForList and
        /// GetProgressCurrentPass report the same kind of pass progress.
        /// </summary>
        int CurrentPassCurrentCount { get; set; }

        /// <summary>
        /// Summierte und gemittelte Werte für alle bisher gecommitteten Runs. 
        /// </summary>
        IStatisticsRun GetPastRuns();

        /// <summary>
        /// Run mit den Zeiten, die seit dem letzten Start der Migration angefallen sind.
        /// </summary>
        IStatisticsRun GetCurrentRun();

        /// <summary>
        /// Summierte und gemittelte Werte für alle bisher gecommitteten Runs und dem aktuell laufenden. 
        /// </summary>
        IStatisticsRun AllRuns { get; }

        /// <summary>
        /// Max DokNr in Archive
        /// </summary>
        int MaxDocumentIdClassicArchiv { get; set; }

        /// <summary>
        /// Max DokNr in Belege
        /// </summary>
        int MaxDocumentIdClassicBeleg { get; set; }

        /// <summary>
        /// Max DokNr in Kammer
        /// </summary>
        int MaxDocumentIdClassicKammer { get; set; }

        /// <summary>
        /// Dokumentenanzahl in Archive 
        /// </summary>
        int DocumentCountClassicArchiv { get; set; }

        /// <summary>
        /// Dokumentenanzahl in Belege 
        /// </summary>
        int BelegCountClassicArchiv { get; set; }

        /// <summary>
        /// Dokumentenanzahl in Kammer 
        /// </summary>
        int KammerCountClassicArchiv { get; set; }

        /// <summary>
        /// Document Count in DMS at start of migration
        /// </summary>
        int StartDocumentCountDms { get; set; }

        /// <summary>
        /// First DocumentId in Archive of DMS Classic
        /// </summary>
        int StartIdClassicArchiv { get; set; }

        /// <summary>
        /// First DocumentId in Belege of DMS Classic
        /// </summary>
        int StartIdClassicBeleg { get; set; }

        /// <summary>
        /// Sum of document count of Archiv and Beleg
        /// </summary>
        int TotalDocumentsToMigrate { get; }

        /// <summary>
        /// Document Count in DMS at current state of migration
        /// </summary>
        int CurrentDocumentCountDms { get; set; }

        /// <summary>
        /// Generates the migration log summary
        /// </summary>
        /// <param name="importPath">Import path</param>
        string GenerateSummary(string importPath);

        /// <summary>
        /// Sets settings to start values
        /// </summary>
        void ResetToStandardSettings();

        /// <summary>
        /// Schreibt da gesamte Laufzeit in den Ordner Statistic im Importpfad und den letzten Lauf in den Ordner ImportedOld des Importpfades.
        /// </summary>
        void CommitCurrentRun();

        /// <summary>
        /// Starts the statistics by saving the current time as the StartTime
        /// </summary>
        void Start();

        /// <summary>
        /// Gets the progress of the migration in percent
        /// </summary>
        int GetProgress();

        /// <summary>
        /// Gets the number of documents left to migrate
        /// </summary>
        int GetDocumentsLeft();

        /// <summary>
        /// Gets the number of documents imported 
        /// </summary>
        int GetImportedDocuments();

        /// <summary>
        /// Sets start ids by the start values of DMS Classic (needed for delta migration)
        /// </summary>
        void SetStartIds(int startIdDocumentIdClassicArchive, int startIdDocumentIdClassicBeleg);

        /// <summary>
        /// Gets the number of documents imported per hour
        /// </summary>
        double DocumentsPerHour { get; }

        /// <summary>
        /// Number of error log entries
        /// </summary>
        int DocumentCountErrorLog { get; set; }

        /// <summary>
        /// Number of error log entries where bUebergabe=-1
        /// </summary>
        int DocumentCountErrorLogExcluded { get; set; }

        /// <summary>
        /// Number of change log entries
        /// </summary>
        int DocumentCountChangeLog { get; set; }

    }
}

/*
 * Holds the times and counts of one migration run; runs are combined with Add to build summed
 * totals.
 */
using System;

namespace PeldeRel.Migration.Workflow
{
    /// <summary>
    /// Statistik- und Laufzeitwerte zu einem Migrationslauf
    /// </summary>
    public interface IStatisticsRun
    {
        /// <summary>
        /// Each duration is paired with a ticks property; one tick is 100 nanoseconds, so one
        /// second is 10,000,000 ticks.
        /// </summary>
        TimeSpan Duration { get; set; }
        long DurationTicks { get; set; }
        TimeSpan DurationImport { get; set; }
        long DurationImportTicks { get; set; }
        TimeSpan DurationExport { get; set; }
        /// <summary>
        /// FactorExportToImport is derived from these two durations: an export of 30 minutes and an
        /// import of 20 minutes give (30 - 20) / 20 = 0.5.
        /// </summary>
        long DurationExportTicks { get; set; }

        /// <summary>
        /// Faktor des Verhältnisses Exportlaufzeit minus Importlaufzeit geteilt durch Importlaufzeit
        /// </summary>
        double FactorExportToImport { get; }

        int Revisions { get; set; }

        /// <summary>
        /// Anzahl der Dokumente im DMS zu Beginn des Laufes
        /// </summary>
        int StartDocumentCountDms { get; set; }

        // Zeit zum Optimieren und Bestimmen der minimalen Fileserver-Pfade verbraucht worden ist
        TimeSpan DurationOptimizeDataPath { get; set; }

        IStatisticsRun ResetToStandardSettings();
        /// <summary>
        /// Combines this run with another, as used for the summed values of past runs.
        /// </summary>
        IStatisticsRun Add(IStatisticsRun otherRun);

        /// <summary>
        /// Anzahl der Aufrufe der Methode ImportService.OptimizeDataPath
        /// </summary>
        int CountOptimizeDataPathCalls { get; set; }

        /// <summary>
        /// Gets the number of documents imported per hour
        /// </summary>
        int DocumentsPerHour { get; set; }

        string GenerateSummary();

        /// <summary>
        /// Takes the DMS document count at the start of the run, the value StartDocumentCountDms
        /// holds; Stop ends the timing.
        /// </summary>
        void Start(int documentCountDms);
        void Stop();
    }
}

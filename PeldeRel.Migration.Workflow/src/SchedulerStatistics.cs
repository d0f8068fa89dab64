/*
 * The time and count figures of a migration, kept in the scheduler settings file. The past runs are
 * summed into one run, the current run is measured from Start; CommitCurrentRun adds the current
 * run to the past ones. Progress and estimates come from the classic counts (Archiv and Beleg) and
 * the document count of the new DMS at the start of the migration (its first run) and now.
 */
using System;
using System.Globalization;
using System.Text;
using System.Xml.Serialization;

namespace PeldeRel.Migration.Workflow
{
    /// <summary>
    /// Saved inside the scheduler settings file. CurrentPassPercent, AllRuns,
    /// TotalDocumentsToMigrate and DocumentsPerHour are computed on each read and not stored.
    /// </summary>
    public class SchedulerStatistics : ISchedulerStatistics
    {
        public event EventHandler MigrationStepFinished;

        public StatisticsRun PastRuns { get; set; } = new StatisticsRun();

        public StatisticsRun CurrentRun { get; set; } = new StatisticsRun();

        public int CurrentPassTotalCount { get; set; }

        public int CurrentPassCurrentCount { get; set; }

        /// <summary>
        /// Whole percent of the current pass, capped at 100: 50 of 200 gives 25. A total of 0 or
        /// less gives 0.
        /// </summary>
        public int CurrentPassPercent => CurrentPassTotalCount <= 0 ? 0 : Math.Min(100, CurrentPassCurrentCount * 100 / CurrentPassTotalCount);

        /// <summary>
        /// Combines the past runs with the run in progress, so duration and rates include the
        /// current run.
        /// </summary>
        [XmlIgnore]
        public IStatisticsRun AllRuns => PastRuns.Add(CurrentRun);

        public int MaxDocumentIdClassicArchiv { get; set; }

        public int MaxDocumentIdClassicBeleg { get; set; }

        public int MaxDocumentIdClassicKammer { get; set; }

        public int DocumentCountClassicArchiv { get; set; }

        public int BelegCountClassicArchiv { get; set; }

        public int KammerCountClassicArchiv { get; set; }

        /// <summary>
        /// Set by the settings' first StartExecution, to 0 in Export mode. GetImportedDocuments
        /// counts from this value.
        /// </summary>
        public int StartDocumentCountDms { get; set; }

        public int StartIdClassicArchiv { get; set; }

        public int StartIdClassicBeleg { get; set; }

        /// <summary>Archiv and Beleg documents; the Kammer count is not part of it.</summary>
        public int TotalDocumentsToMigrate => DocumentCountClassicArchiv + BelegCountClassicArchiv;

        public int CurrentDocumentCountDms { get; set; }

        public int DocumentCountErrorLog { get; set; }

        public int DocumentCountErrorLogExcluded { get; set; }

        public int DocumentCountChangeLog { get; set; }

        public double DocumentsPerHour
        {
            get
            {
                var hours = AllRuns.Duration.TotalHours;
                // Imported documents over the hours of all runs: 3000 imported in 6 hours give 500
                // per hour. With no recorded time the result is 0.
                return hours <= 0 ? 0 : GetImportedDocuments() / hours;
            }
        }

        public void StartCurrentPass(int totalCount)
        {
            CurrentPassTotalCount = totalCount;
            // Starts the pass count at 0 and raises MigrationStepFinished so listeners can show
            // the new pass.
            CurrentPassCurrentCount = 0;
            MigrationStepFinished?.Invoke(this, EventArgs.Empty);
        }

        public IStatisticsRun GetPastRuns() => PastRuns;

        public IStatisticsRun GetCurrentRun() => CurrentRun;

        public string GenerateSummary(string importPath)
        {
            var summary = new StringBuilder();
            summary.AppendLine(string.Format(CultureInfo.InvariantCulture, "Importpfad: {0}", importPath));
            summary.AppendLine(string.Format(CultureInfo.InvariantCulture, "Dokumente Classic (Archiv/Beleg/Kammer): {0}/{1}/{2}", DocumentCountClassicArchiv, BelegCountClassicArchiv, KammerCountClassicArchiv));
            summary.AppendLine(string.Format(CultureInfo.InvariantCulture, "Dokumente DMS (Start/aktuell): {0}/{1}", StartDocumentCountDms, CurrentDocumentCountDms));
            summary.AppendLine(string.Format(CultureInfo.InvariantCulture, "Fehlerprotokoll: {0} ({1} ausgeschlossen), Änderungsprotokoll: {2}", DocumentCountErrorLog, DocumentCountErrorLogExcluded, DocumentCountChangeLog));
            summary.Append(AllRuns.GenerateSummary());
            return summary.ToString();
        }

        /// <summary>
        /// SchedulerSettings.ResetToStandardSettings does not call this; it creates a new instance
        /// instead.
        /// </summary>
        public void ResetToStandardSettings()
        {
            PastRuns = new StatisticsRun();
            CurrentRun = new StatisticsRun();
            CurrentPassTotalCount = 0;
            CurrentPassCurrentCount = 0;
            MaxDocumentIdClassicArchiv = 0;
            MaxDocumentIdClassicBeleg = 0;
            MaxDocumentIdClassicKammer = 0;
            DocumentCountClassicArchiv = 0;
            BelegCountClassicArchiv = 0;
            KammerCountClassicArchiv = 0;
            StartDocumentCountDms = 0;
            StartIdClassicArchiv = 0;
            StartIdClassicBeleg = 0;
            CurrentDocumentCountDms = 0;
            DocumentCountErrorLog = 0;
            DocumentCountErrorLogExcluded = 0;
            DocumentCountChangeLog = 0;
        }

        /// <summary>Stops the current run, adds it to the past runs and begins a new current run.</summary>
        public void CommitCurrentRun()
        {
            CurrentRun.Stop();
            var imported = GetImportedDocuments();
            var hours = CurrentRun.Duration.TotalHours;
            // The run's own rate is counted from the DMS count at its Start: starting at 2000 and
            // reaching 2600 after 2 hours gives 300. A run with no duration gets 0.
            CurrentRun.DocumentsPerHour = hours <= 0 ? 0 : (int)(Math.Max(0, CurrentDocumentCountDms - CurrentRun.StartDocumentCountDms) / hours);
            PastRuns = (StatisticsRun)PastRuns.Add(CurrentRun);
            // After the add, the combined past runs carry the migration's start count, not the
            // start count of the last run.
            PastRuns.StartDocumentCountDms = StartDocumentCountDms;
            CurrentRun = new StatisticsRun();
        }

        public void Start()
        {
            CurrentRun.Start(CurrentDocumentCountDms);
        }

        public int GetProgress()
        {
            var total = TotalDocumentsToMigrate;
            // Kammer documents are not in the total. With 8000 Archiv, 2000 Beleg and 2500
            // imported, the result is 25. It is capped at 100 and is 0 without a total.
            return total <= 0 ? 0 : Math.Min(100, GetImportedDocuments() * 100 / total);
        }

        /// <summary>
        /// Floored at 0, so importing more than the classic counts never gives a negative number
        /// left.
        /// </summary>
        public int GetDocumentsLeft() => Math.Max(0, TotalDocumentsToMigrate - GetImportedDocuments());

        /// <summary>
        /// Floored at 0, so a DMS count below the start count yields 0 imported rather than a
        /// negative number.
        /// </summary>
        public int GetImportedDocuments() => Math.Max(0, CurrentDocumentCountDms - StartDocumentCountDms);

        public void SetStartIds(int startIdDocumentIdClassicArchive, int startIdDocumentIdClassicBeleg)
        {
            StartIdClassicArchiv = startIdDocumentIdClassicArchive;
            StartIdClassicBeleg = startIdDocumentIdClassicBeleg;
        }
    }
}

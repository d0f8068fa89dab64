/*
 * The times and counts of one migration run (or of several, summed with Add). The durations are
 * kept as ticks, so that the run survives the XML file of the scheduler settings; Start and Stop
 * measure the run against the clock.
 */
using System;
using System.Globalization;
using System.Text;
using System.Xml.Serialization;

namespace PeldeRel.Migration.Workflow
{
    /// <summary>
    /// Each duration is stored only in its ...Ticks property, and the TimeSpan property converts
    /// both ways. Setting Duration to 1:30:00 stores 5400 s × 10,000,000 = 54000000000 ticks.
    /// </summary>
    public class StatisticsRun : IStatisticsRun
    {
        /// <summary>
        /// DateTime.MinValue means not running. The field is private, so XmlSerializer does not
        /// write it, and a run read back from the settings is never running.
        /// </summary>
        private DateTime _started = DateTime.MinValue;

        /// <summary>
        /// The XmlIgnore keeps this view out of the file, so only DurationTicks is written. Stop
        /// adds its interval through this setter.
        /// </summary>
        [XmlIgnore]
        public TimeSpan Duration { get => TimeSpan.FromTicks(DurationTicks); set => DurationTicks = value.Ticks; }

        public long DurationTicks { get; set; }

        [XmlIgnore]
        public TimeSpan DurationImport { get => TimeSpan.FromTicks(DurationImportTicks); set => DurationImportTicks = value.Ticks; }

        public long DurationImportTicks { get; set; }

        [XmlIgnore]
        public TimeSpan DurationExport { get => TimeSpan.FromTicks(DurationExportTicks); set => DurationExportTicks = value.Ticks; }

        public long DurationExportTicks { get; set; }

        /// <summary>Export time per import time; 0 before anything was imported.</summary>
        public double FactorExportToImport => DurationImportTicks == 0 ? 0 : (double)DurationExportTicks / DurationImportTicks;

        public int Revisions { get; set; }

        /// <summary>
        /// Start sets this. Add keeps the left run's count unless it is 0, so a sum reports the
        /// count of the first operand that has one.
        /// </summary>
        public int StartDocumentCountDms { get; set; }

        [XmlIgnore]
        public TimeSpan DurationOptimizeDataPath { get => TimeSpan.FromTicks(DurationOptimizeDataPathTicks); set => DurationOptimizeDataPathTicks = value.Ticks; }

        public long DurationOptimizeDataPathTicks { get; set; }

        /// <summary>
        /// This is counted apart from DurationOptimizeDataPath, and GenerateSummary prints both on
        /// one line.
        /// </summary>
        public int CountOptimizeDataPathCalls { get; set; }

        /// <summary>
        /// Nothing in this class derives it from the durations. The caller fills it, and Add
        /// averages it.
        /// </summary>
        public int DocumentsPerHour { get; set; }

        /// <summary>
        /// Sets every field back to zero and stops a running measurement without adding its time.
        /// It returns the same instance, so the call can be chained.
        /// </summary>
        public IStatisticsRun ResetToStandardSettings()
        {
            DurationTicks = 0;
            DurationImportTicks = 0;
            DurationExportTicks = 0;
            DurationOptimizeDataPathTicks = 0;
            Revisions = 0;
            StartDocumentCountDms = 0;
            CountOptimizeDataPathCalls = 0;
            DocumentsPerHour = 0;
            _started = DateTime.MinValue;
            return this;
        }

        /// <summary>A new run holding the sums of both runs (documents per hour: the mean of those known).</summary>
        public IStatisticsRun Add(IStatisticsRun otherRun)
        {
            // Builds a fresh run, so neither operand changes. The sum's _started stays MinValue,
            // so it is not running and Stop on it adds nothing.
            var sum = new StatisticsRun
            {
                DurationTicks = DurationTicks + otherRun.DurationTicks,
                DurationImportTicks = DurationImportTicks + otherRun.DurationImportTicks,
                DurationExportTicks = DurationExportTicks + otherRun.DurationExportTicks,
                DurationOptimizeDataPathTicks = DurationOptimizeDataPath.Ticks + otherRun.DurationOptimizeDataPath.Ticks,
                Revisions = Revisions + otherRun.Revisions,
                StartDocumentCountDms = StartDocumentCountDms == 0 ? otherRun.StartDocumentCountDms : StartDocumentCountDms,
                CountOptimizeDataPathCalls = CountOptimizeDataPathCalls + otherRun.CountOptimizeDataPathCalls,
            };
            // A 0 counts as unknown: 0 and 80 give 80, and 100 and 51 give 151 / 2 = 75 by integer
            // division.
            sum.DocumentsPerHour = DocumentsPerHour == 0 ? otherRun.DocumentsPerHour
                : otherRun.DocumentsPerHour == 0 ? DocumentsPerHour
                : (DocumentsPerHour + otherRun.DocumentsPerHour) / 2;
            return sum;
        }

        public string GenerateSummary()
        {
            var summary = new StringBuilder();
            // Uses the invariant culture with TimeSpan's default format, e.g. "Dauer: 01:30:00".
            // Export is listed before import.
            summary.AppendLine(string.Format(CultureInfo.InvariantCulture, "Dauer: {0}", Duration));
            summary.AppendLine(string.Format(CultureInfo.InvariantCulture, "Dauer Export: {0}", DurationExport));
            summary.AppendLine(string.Format(CultureInfo.InvariantCulture, "Dauer Import: {0}", DurationImport));
            summary.AppendLine(string.Format(CultureInfo.InvariantCulture, "Dauer Optimierung: {0} ({1} Aufrufe)", DurationOptimizeDataPath, CountOptimizeDataPathCalls));
            summary.AppendLine(string.Format(CultureInfo.InvariantCulture, "Revisionen: {0}", Revisions));
            summary.AppendLine(string.Format(CultureInfo.InvariantCulture, "Dokumente pro Stunde: {0}", DocumentsPerHour));
            return summary.ToString();
        }

        /// <summary>
        /// Does not reset Duration, so several Start and Stop pairs add up. A second Start before
        /// Stop moves the start time, and the earlier interval is not counted.
        /// </summary>
        public void Start(int documentCountDms)
        {
            StartDocumentCountDms = documentCountDms;
            _started = DateTime.Now;
        }

        /// <summary>Adds the time since Start to the run's duration.</summary>
        public void Stop()
        {
            // Only a started run adds time, and resetting _started makes a second Stop add
            // nothing. Example: Duration 1:00:00, Start at 10:00 and Stop at 10:45 give 1:45:00.
            if (_started != DateTime.MinValue)
            {
                Duration += DateTime.Now - _started;
                _started = DateTime.MinValue;
            }
        }
    }
}

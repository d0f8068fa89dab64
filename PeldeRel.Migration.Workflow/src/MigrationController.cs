/*
 * The admin view's controller: the status texts and the progress of the running migration, which
 * the work item sets and the view shows; it raises PropertyChanged for each change. The work item
 * and its scheduler settings are those of the view it is attached to; the document and revision
 * counts, the summary and the missing documents' count the view shows come from their statistics.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.IO;

namespace PeldeRel.Migration.Workflow
{
    public class MigrationController : INotifyPropertyChanged
    {
        private string _migrationStatusText;
        private string _processes;
        private int _progress;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>The admin view the controller is shown in (set by the work item).</summary>
        public MigrationView MigView { get; set; }

        /// <summary>The view's migration work item.</summary>
        public IMigrationWorkItem MigrationWorkItem => this.MigView?.MigrationWorkItem;

        /// <summary>The scheduler settings of the view's migration work item.</summary>
        public ISchedulerSettings SchedulerSettings => this.MigrationWorkItem?.SchedulerSettings;

        public string MigrationStatusText
        {
            get => this._migrationStatusText;
            set => this.Set(ref this._migrationStatusText, value, nameof(this.MigrationStatusText));
        }

        /// <summary>What the run is doing now (packets in queue, finished, aborted...).</summary>
        public string Processes
        {
            get => this._processes;
            set => this.Set(ref this._processes, value, nameof(this.Processes));
        }

        /// <summary>Progress of the current pass in percent.</summary>
        public int Progress => this._progress;

        /// <summary>The new DMS's document count, as the work item's statistics last read it.</summary>
        public int CurrentDocumentCountDms => this.SchedulerSettings?.GetStatistics().CurrentDocumentCountDms ?? 0;

        public double DocumentsPerHour => this.SchedulerSettings?.GetStatistics().DocumentsPerHour ?? 0;

        /// <summary>The new DMS's revision count, as the current run last read it.</summary>
        public int Revisions => this.SchedulerSettings?.GetStatistics().GetCurrentRun().Revisions ?? 0;

        public string Summary => this.SchedulerSettings?.GetStatistics().GenerateSummary(this.MigrationWorkItem.ImportPath);

        /// <summary>The caption of the button that opens the failed (missing) documents' list, with their count.</summary>
        public string TextMissingDocsButton => "Show MissingDocsList (" + (this.SchedulerSettings?.GetStatistics().DocumentCountErrorLog ?? 0) + ")";

        public void SetProgress(int percent)
        {
            this.Set(ref this._progress, percent, nameof(this.Progress));
        }

        /// <summary>Opens the migration log's list of failed (missing) documents in Internet Explorer.</summary>
        public void ShowMissingDocsListWithIe() => ShowWithIe("DocumentErrorLog.xml");

        /// <summary>Opens the migration log's list of changed documents in Internet Explorer.</summary>
        public void ShowChangedDocsListWithIe() => ShowWithIe("DocumentChangeLog.xml");

        private void ShowWithIe(string fileName)
        {
            var file = Path.Combine(this.MigrationWorkItem.ImportPath, fileName);
            if (File.Exists(file))
                Process.Start("iexplore.exe", "\"" + file + "\"");
        }

        private void Set<T>(ref T field, T value, string propertyName)
        {
            if (Equals(field, value))
                return;
            field = value;
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}

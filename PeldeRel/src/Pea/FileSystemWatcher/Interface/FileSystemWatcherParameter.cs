/*
 * Carries the import settings that a caller hands to IFileSystemWatcherWorkItem.Start or
 * StartAsync. It holds only plain auto-properties with no checks or defaults, so every value
 * reaches the worker exactly as the caller set it.
 */
namespace PeldeRel.Pea.FileSystemWatcher.Interface
{
    /// <summary>
    /// Die Parameterklasse ist per Commandline ansprechbar
    /// </summary>
    public class FileSystemWatcherParameter
    {
        public string RecognitionCategory { get; set; }

        public string PreProcessor { get; set; }

        /// <summary>
        /// Every bool and int setting is nullable, so a setting the caller never gave stays null
        /// and can be told apart from an explicit false or 0.
        /// </summary>
        public bool? PreProcessorBreakOnError { get; set; }

        public string Validator { get; set; }

        public bool? ValidatorBreakOnError { get; set; }

        public string Listener { get; set; }

        public bool? ListenerBreakOnError { get; set; }

        public string UserName { get; set; }

        public string DatabaseFilename { get; set; }

        public bool? ForcePolling { get; set; }

        public int? PollingInterval { get; set; }

        public bool? SplitTiffs { get; set; }

        public bool? CreateContainers { get; set; }

        public string DocumentCurrentDate { get; set; }

        public int? DocumentMaxTimeSpan { get; set; }

        /// <summary>
        /// The file-type and directory lists are single strings; nothing in this class splits or
        /// checks them.
        /// </summary>
        public string AnalyseFileTypes { get; set; }

        public string ObservedDirectory { get; set; }

        public string ExcludedFileTypes { get; set; }

        public string IncludedFileTypes { get; set; }

        public int? MinFileAgeInSeconds { get; set; }

        public bool? ObserveSubDirectories { get; set; }

        public string ExcludedSubDirectories { get; set; }

        public bool? DeleteEmptySubDirectories { get; set; }

        public int? TimeToDeleteEmptySubDirectories { get; set; }

        public int? MaxTriesBeforeBlacklisting { get; set; }

        public int? MaxWaitTimeAfterFailure { get; set; }

        public int? WaitTimeAfterFailure { get; set; }

        public int? WaitTimeBetweenDocuments { get; set; }

        public string StopFile { get; set; }

        public int? ParentProcessId { get; set; }

        public int? ParentCheckInterval { get; set; }
    }
}

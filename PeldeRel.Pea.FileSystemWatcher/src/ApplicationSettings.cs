/*
 * Holds every setting as an independent public auto-property with no defaults, validation or logic
 * of its own, so any value left unset reads as null for strings, zero for integers and false for
 * flags, and callers must check these themselves.
 */
namespace PeldeRel.Pea.FileSystemWatcher;

public class ApplicationSettings
{
    public string ObservedDirectory { get; set; }

    /// <summary>
    /// Kept as one unparsed string; the class itself never splits it or reconciles it with
    /// IncludedFileTypes.
    /// </summary>
    public string ExcludedFileTypes { get; set; }

    public string IncludedFileTypes { get; set; }

    public string RecognitionCategory { get; set; }

    public string PreProcessor { get; set; }

    public bool PreProcessorBreakOnError { get; set; }

    public string Username { get; set; }
    public string DatabaseFilename { get; set; }
    /// <summary>
    /// None of these integers carries a unit or range check, so zero or negative values pass
    /// through unchanged.
    /// </summary>
    public int MinFileAgeBeforeAnalyzing { get; set; }
    public int MaxTriesBeforeBlacklisting { get; set; }
    public int MaxWaitTimeAfterFailure { get; set; }
    public int WaitTimeAfterFailure { get; set; }
    public int WaitTimeBetweenDocuments { get; set; }
    public bool ObserveSubDirectories { get; set; }
    public string ExcludedSubDirectories { get; set; }
    public bool DeleteEmptySubDirectories { get; set; }
    public int MinSubDirectoryAgeForDeleting { get; set; }
    public bool ForcePolling { get; set; }
    public int PollingInterval { get; set; }
    public bool SplitTiffs { get; set; }
    public bool CreateContainers { get; set; }
    public int ParentProcessId { get; set; }
    public int ParentCheckInterval { get; set; }

    public string Validator { get; set; }

    public bool ValidatorBreakOnError { get; set; }

    public string Listener { get; set; }

    public bool ListenerBreakOnError { get; set; }
    public string DocumentCurrentDate { get; set; }
    public int DocumentMaxTimeSpan { get; set; }
    public string AnalyseFileTypes { get; set; }
}

/*
 * Lists the option names that ParseArgs compares with the text before the first colon of each
 * argument, after lowering that text. Every name is therefore lowercase and starts with a dash; a
 * name containing upper-case letters would never match. Each constant fills one property of the
 * parameter object.
 */
using System.Diagnostics.CodeAnalysis;

namespace PeldeRel.Pea.FileSystemWatcher
{
  [SuppressMessage(
    "StyleCop.CSharp.MaintainabilityRules",
    "SA1649:FileHeaderFileNameDocumentationMustMatchTypeName",
    Justification = "Reviewed.")]
  internal static class CommandLineArguments
  {
    #region public constants

    /// <summary>
    /// The value follows the colon. Text options keep their value as given, while boolean and
    /// integer options are converted with Convert, e.g. "-forcepolling:true" or
    /// "-pollinginterval:60".
    /// </summary>
    public const string ObservedDirectory               = "-observeddirectory";
    public const string ExcludedFileTypes               = "-excludedfiletypes";
    public const string IncludedFileTypes               = "-includedfiletypes";
    public const string FileMasks                       = "-filemasks";
    public const string RecognitionCategory             = "-recognitioncategory";
    public const string PreProcessor                    = "-preprocessor";
    public const string PreProcessorBreakOnError        = "-preprocessorbreakonerror";
    public const string Validator                       = "-validator";
    public const string ValidatorBreakOnError           = "-validatorbreakonerror";
    public const string Listener                        = "-listener";
    public const string ListenerBreakOnError            = "-listenerbreakonerror";
    public const string Username                        = "-username";
    public const string DatabaseFilename                = "-databasefilename";
    public const string MinFileAgeBeforeAnalyzing       = "-minfileagebeforeanalyzing";
    public const string MaxTriesBeforeBlacklisting      = "-maxtriesbeforeblacklisting";
    public const string WaitTimeAfterFailure            = "-waittimeafterfailure";
    public const string MaxWaitTimeAfterFailure         = "-maxwaittimeafterfailure";
    public const string WaitTimeBetweenDocuments        = "-waittimebetweendocuments";
    public const string ObserveSubDirectories           = "-observesubdirectories";
    public const string ExcludedSubDirectories          = "-excludedsubdirectories";
    public const string DeleteEmptySubDirectories       = "-deleteemptysubdirectories";
    public const string MinSubDirectoryAgeForDeleting   = "-minsubdirectoryagefordeleting";
    public const string ForcePolling                    = "-forcepolling";
    public const string PollingInterval                 = "-pollinginterval";
    public const string SplitTiffs                      = "-splittiffs";
    public const string CreateContainers                = "-createcontainers";
    /// <summary>
    /// The parent id and the check interval act together: observation starts only when neither is
    /// below 1, and the interval counts seconds.
    /// </summary>
    public const string ParentProcessId                 = "-parentprocessid";
    public const string ParentCheckInterval             = "-parentcheckinterval";
    public const string DocumentCurrentDate             = "-documentcurrentdate";
    public const string DocumentMaxTimeSpan             = "-documentmaxtimespan";
    public const string AnalyseFileTypes                = "-analysefiletypes";

    #endregion
  }
}

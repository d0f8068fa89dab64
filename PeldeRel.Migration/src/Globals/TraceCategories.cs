namespace PeldeRel.Migration.Globals
{
  /// <summary>
  /// Implements the logging trace category for a plugin. The DMS framework does not allow implicit use of trace categories,
  /// but explicit definition. To ensure collision free trace category definitions, every plugin has to define its own
  /// trace categories. This trace categories then can be used within workitems to write trace log entries into the trace log.
  /// </summary>
  public static class TraceCategories
  {
    /// <summary>
    /// Trace category for the data layer. The data layer encapsulates the access to data sources from for example databases
    /// or file system based data.
    /// </summary>
    public const string Data = "PeldeRel.Migration.Data";

    /// <summary>
    /// Trace category for the business layer. The business layer encapsulates the access to the data layer an implements the
    /// business logic for a plugin.
    /// </summary>
    public const string Business = "PeldeRel.Migration.Business";

    /// <summary>
    /// Trace category for the presentation layer. The presentation layer encapsulates the access to the business layer and
    /// presents the data and logic to the user.
    /// </summary>
    public const string Presentation = "PeldeRel.Migration.Presentation";

    /// <summary>
    /// Trace category for the workflow layer. The workflow layer encapsulates the execution and orchestration of the presentation
    /// layer and the business layer.
    /// </summary>
    public const string Workflow = "PeldeRel.Migration.Workflow";
  }
}

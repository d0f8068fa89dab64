namespace PeldeRel.Migration.Wizard.CreateDmsDataPath
{
  /// <summary>
  /// Categories for tracing
  /// </summary>
  internal static class TraceCategory
  {
    /// <summary>
    /// Category for tracing messages of this application.
    /// </summary>
    public const string Name = "PeldeRel.Migration.Wizard.CreateDmsDataPath";
  }
}

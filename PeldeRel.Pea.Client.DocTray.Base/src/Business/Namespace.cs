namespace PeldeRel.Pea.Client.DocTray.Base.Business
{
  /// <summary>
  /// Helfer um den Namespace zu ermitteln
  /// </summary>
  internal sealed class Namespace
  {
    /// <summary>
    /// Der TraceCategory-Name
    /// </summary>
    public static string TraceCategory = typeof(Namespace).Namespace;
  }
}

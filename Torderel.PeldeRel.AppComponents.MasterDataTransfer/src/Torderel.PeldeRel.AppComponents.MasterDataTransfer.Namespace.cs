/*
 * Yields this assembly's namespace through reflection, used as the trace category when errors are
 * handled.
 */
namespace Torderel.PeldeRel.AppComponents.MasterDataTransfer
{
  /// <summary>
  /// This class is only needed in order to obtain the correct namespace for traing purposes via reflection
  /// </summary>
  internal sealed class Namespace
  {
    public static string TraceCategory = typeof(Namespace).Namespace;
  }
}

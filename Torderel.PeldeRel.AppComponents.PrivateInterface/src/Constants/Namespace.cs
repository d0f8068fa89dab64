/*
 * The application components' constants (the resource keys the master-data transfer's pages read).
 */
namespace Torderel.PeldeRel.AppComponents.Constants
{
    internal sealed class Namespace
    {
        public static string TraceCategory = typeof(Namespace).Namespace;
    }
}

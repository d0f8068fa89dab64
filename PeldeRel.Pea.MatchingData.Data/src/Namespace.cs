/*
 * Supplies this namespace's name as the trace category for logging.
 */
namespace PeldeRel.Pea.MatchingData.Data
{
	internal sealed class Namespace
	{
		public static string TraceCategory = typeof(Namespace).Namespace;
	}
}

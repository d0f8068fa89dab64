/*
 * Provides the namespace name as the trace category for every class here.
 */
namespace PeldeRel.Pea.Client.Dms.Business
{
	internal sealed class Namespace
	{
		public static string TraceCategory = typeof(Namespace).Namespace;
	}
}

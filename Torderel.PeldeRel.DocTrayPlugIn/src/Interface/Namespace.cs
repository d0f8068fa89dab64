/*
 * Supplies the tracing category: the namespace name of the Namespace class.
 */
namespace Torderel.PeldeRel.DocTrayPlugIn.Interface
{
	internal sealed class Namespace
	{
		public static string TraceCategory = typeof(Namespace).Namespace;
	}
}

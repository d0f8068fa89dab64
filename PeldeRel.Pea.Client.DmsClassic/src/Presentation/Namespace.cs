/*
 * Exposes this namespace's name as a static trace category string.
 */
namespace PeldeRel.Pea.Client.DmsClassic.Presentation
{
	internal sealed class Namespace
	{
		public static string TraceCategory = typeof(Namespace).Namespace;
	}
}

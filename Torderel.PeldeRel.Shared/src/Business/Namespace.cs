namespace Torderel.PeldeRel.Shared.Business
{
	/// <summary>
	/// Provides the trace category of this namespace.
	/// </summary>
	internal sealed class Namespace
	{
		/// <summary>
		/// The trace category, taken from the namespace of this type.
		/// </summary>
		public static string TraceCategory = typeof(Namespace).Namespace;
	}
}

/*
 * Supplies the trace category used by CheckSystemManager, taken from this class's namespace name.
 */
namespace PeldeRel.Pea.PlugIn.Sdd.Business
{
	/// <summary>
	/// Summary description for Namespace.
	/// </summary>
	internal sealed class Namespace
	{
		public Namespace()
		{
		}

		#region Public Static Fields

		public static string TraceCategory = typeof(Namespace).Namespace;

		#endregion
	}
}

/*
 * Holds the trace category names for the diagnostic screens as one public static string per area.
 * Each name starts with the same namespace path, so traces from all areas can be grouped together.
 */
namespace PeldeRel.Pea.Diag
{
	/// <summary>
	/// Trace categories of the diagnostic presentation.
	/// </summary>
	internal sealed class Namespace
	{
		public static string TraceCategoryAnalyseResult = "PeldeRel.Pea.Diag.AnalyseResult";
		public static string TraceCategoryDdaConfig = "PeldeRel.Pea.Diag.DdaConfig";
		public static string TraceCategoryDdaQueue = "PeldeRel.Pea.Diag.DdaQueue";
		public static string TraceCategoryDiagnostic = "PeldeRel.Pea.Diag.SVDiagnostic";
		public static string TraceCategoryFileSystemWatcher = "PeldeRel.Pea.Diag.FileSystemWatcher";
		public static string TraceCategoryServiceAdmin = "PeldeRel.Pea.Diag.ServiceAdmin";
		public static string TraceCategorySubjectMapping = "PeldeRel.Pea.Diag.SubjectMapping";

		/// <summary>
		/// The constructor is private, so the class is never instantiated and its members are
		/// reached only through the type.
		/// </summary>
		private Namespace()
		{
		}
	}
}

/*
 * Holds the fixed trace category strings that diagnostic logging code reads by field name, so
 * every caller uses the same category text.
 */
namespace PeldeRel.Pea.Diag
{
    internal sealed class Namespace
    {
        private Namespace() { } // prevent instantiation
        public static string TraceCategoryAnalyseResult = "PeldeRel.Pea.Diag.AnalyseResult";
        public static string TraceCategoryDdaConfig = "PeldeRel.Pea.Diag.DdaConfig";
        public static string TraceCategoryDdaQueue = "PeldeRel.Pea.Diag.DdaQueue";
        /// <summary>
        /// The category text ends in SVDiagnostic rather than the field's name, so filters that
        /// match on the string must use that form.
        /// </summary>
        public static string TraceCategoryDiagnostic = "PeldeRel.Pea.Diag.SVDiagnostic";
        public static string TraceCategoryFileSystemWatcher = "PeldeRel.Pea.Diag.FileSystemWatcher";
        public static string TraceCategoryServiceAdmin = "PeldeRel.Pea.Diag.ServiceAdmin";
        public static string TraceCategorySubjectMapping = "PeldeRel.Pea.Diag.SubjectMapping";
    }
}

/*
 * Names the tool pages, one for each area of the diagnostics tool.
 */
using System;

namespace PeldeRel.Pea.Diag.Globals
{
    public static class ToolPageKeys
    {
        public const String ServiceAdmin = "PeldeRel.Pea.Diag.ServiceAdmin";
        /// <summary>
        /// The member is Diagnostic, but its value ends in SVDiagnostic; only the value acts as the
        /// key.
        /// </summary>
        public const String Diagnostic = "PeldeRel.Pea.Diag.SVDiagnostic";
        public const String FileSystemWatcher = "PeldeRel.Pea.Diag.FileSystemWatcher";
        public const String DdaConfig = "PeldeRel.Pea.Diag.DdaConfig";
        public const String DdaQueue = "PeldeRel.Pea.Diag.DdaQueue";
        public const String AnalyseResult = "PeldeRel.Pea.Diag.AnalyseResult";
        public const String SubjectMapping = "PeldeRel.Pea.Diag.SubjectMapping";
        public const String Datapaths = "PeldeRel.Pea.Diag.Datapaths";
    }
}

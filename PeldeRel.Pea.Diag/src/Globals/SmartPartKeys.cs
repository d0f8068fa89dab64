/*
 * Names the view shown for each area of the diagnostics tool.
 */
using System;

namespace PeldeRel.Pea.Diag.Globals
{
    public static class SmartPartKeys
    {
        /// <summary>
        /// Covers the same eight areas, in the same order, as EntryPointKeys and ToolPageKeys. Each
        /// value ends in View, so it never clashes with the WorkItem key of the same stem.
        /// </summary>
        public const String DiagnosticView = "PeldeRel.Pea.Diag.DiagnosticView";
        public const String ServiceAdminView = "PeldeRel.Pea.Diag.ServiceAdminView";
        public const String FileSystemWatcherView = "PeldeRel.Pea.Diag.FileSystemWatcherView";
        public const String DdaConfigView = "PeldeRel.Pea.Diag.DdaConfigView";
        public const String DdaQueueView = "PeldeRel.Pea.Diag.DdaQueueView";
        public const String AnalyseResultView = "PeldeRel.Pea.Diag.AnalyseResultView";
        public const String SubjectMappingView = "PeldeRel.Pea.Diag.SubjectMappingView";
        public const String DatapathsView = "PeldeRel.Pea.Diag.DatapathsView";
    }
}

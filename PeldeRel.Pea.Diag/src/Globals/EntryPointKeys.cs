/*
 * Names the work items behind each area of the diagnostics tool.
 */
using System;

namespace PeldeRel.Pea.Diag.Globals
{
    public static class EntryPointKeys
    {
        /// <summary>
        /// Each key shares its stem with one SmartPartKeys entry and one ToolPageKeys entry, for
        /// example ServiceAdminWorkItem, ServiceAdminView and ServiceAdmin. A new area needs all
        /// three kept in step.
        /// </summary>
        public const String DiagnosticWorkItem = "PeldeRel.Pea.Diag.DiagnosticWorkItem";
        public const String ServiceAdminWorkItem = "PeldeRel.Pea.Diag.ServiceAdminWorkItem";
        public const String FileSystemWatcherWorkItem = "PeldeRel.Pea.Diag.FileSystemWatcherWorkItem";
        public const String DdaConfigWorkItem = "PeldeRel.Pea.Diag.DdaConfigWorkItem";
        public const String DdaQueueWorkItem = "PeldeRel.Pea.Diag.DdaQueueWorkItem";
        public const String AnalyseResultWorkItem = "PeldeRel.Pea.Diag.AnalyseResultWorkItem";
        public const String SubjectMappingWorkItem = "PeldeRel.Pea.Diag.SubjectMappingWorkItem";
        public const String DatapathsWorkItem = "PeldeRel.Pea.Diag.DatapathsWorkItem";
    }
}

/*
 * Names the wizard's work items as strings under "PeldeRel.Migration.WorkItemKeys.", each
 * value being that prefix plus the member name. They cover the main item, communication, action
 * handling, one item per kind of report, and remote exception handling.
 */
using System.Diagnostics.CodeAnalysis;

namespace PeldeRel.Migration.Wizard.Interface
{
    /// <summary>
    /// WorkItemKeys used in Presentation Layer
    /// </summary>
    [ExcludeFromCodeCoverage]
    public static class WorkItemKeys
    {
        public const string MainWorkItem = "PeldeRel.Migration.WorkItemKeys.MainWorkItem";
        
        public const string CommunicationWorkItem = "PeldeRel.Migration.WorkItemKeys.CommunicationWorkItem";

        public const string ActionHandlerWorkItem = "PeldeRel.Migration.WorkItemKeys.ActionHandlerWorkItem";

        /// <summary>
        /// Seven report work items run from requirements through delta migration, export result and
        /// activation. Each has its own key, so reports of different kinds stay apart.
        /// </summary>
        public const string RequirementsReportWorkItem = "PeldeRel.Migration.WorkItemKeys.RequirementsReportWorkItem";
        public const string MigrationReportWorkItem = "PeldeRel.Migration.WorkItemKeys.MigrationReportWorkItem";
        public const string MigrationErrorReportWorkItem = "PeldeRel.Migration.WorkItemKeys.MigrationErrorReportWorkItem";
        public const string PostMigrationReportWorkItem = "PeldeRel.Migration.WorkItemKeys.PostMigrationReportWorkItem";
        public const string DeltaMigrationReportWorkItem = "PeldeRel.Migration.WorkItemKeys.DeltaMigrationReportWorkItem";
        public const string ExportResultReportWorkItem = "PeldeRel.Migration.WorkItemKeys.ExportResultReportWorkItem";
        public const string ActivationReportWorkItem = "PeldeRel.Migration.WorkItemKeys.ActivationReportWorkItem";

        public const string RemoteExceptionHandlerWorkItem = "PeldeRel.Migration.WorkItemKeys.RemoteExceptionHandlerWorkItem";
    }
}

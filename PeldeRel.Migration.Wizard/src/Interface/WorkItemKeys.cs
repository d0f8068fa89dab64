/*
 * Names the wizard's work items: a main one, one each for communication and action handling, one
 * per kind of report, and one for handling remote exceptions. All values share the prefix
 * PeldeRel.Migration.WorkItemKeys, which keeps them apart from the StateKeys strings.
 */
namespace PeldeRel.Migration.Wizard.Interface
{
    public static class WorkItemKeys
    {
        public const string MainWorkItem = "PeldeRel.Migration.WorkItemKeys.MainWorkItem";
        public const string CommunicationWorkItem = "PeldeRel.Migration.WorkItemKeys.CommunicationWorkItem";
        public const string ActionHandlerWorkItem = "PeldeRel.Migration.WorkItemKeys.ActionHandlerWorkItem";

        /// <summary>
        /// Six report work items cover requirements, migration, migration errors, post-migration
        /// work, delta migration and activation.
        /// </summary>
        public const string RequirementsReportWorkItem = "PeldeRel.Migration.WorkItemKeys.RequirementsReportWorkItem";
        public const string MigrationReportWorkItem = "PeldeRel.Migration.WorkItemKeys.MigrationReportWorkItem";
        public const string MigrationErrorReportWorkItem = "PeldeRel.Migration.WorkItemKeys.MigrationErrorReportWorkItem";
        public const string PostMigrationReportWorkItem = "PeldeRel.Migration.WorkItemKeys.PostMigrationReportWorkItem";
        public const string DeltaMigrationReportWorkItem = "PeldeRel.Migration.WorkItemKeys.DeltaMigrationReportWorkItem";
        public const string ActivationReportWorkItem = "PeldeRel.Migration.WorkItemKeys.ActivationReportWorkItem";

        public const string RemoteExceptionHandlerWorkItem = "PeldeRel.Migration.WorkItemKeys.RemoteExceptionHandlerWorkItem";
    }
}

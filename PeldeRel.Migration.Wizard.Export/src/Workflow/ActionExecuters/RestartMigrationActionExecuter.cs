/*
 * Restarts a migration from the actions chosen for each entry in the migration error report.
 * Execute reads the errors of the parent's MigrationErrorReportWorkItem and stops with message
 * DOK50004 when no error has an action set. Otherwise it first sends the errors marked
 * ExcludeFromMigration to exclusion, then passes the remaining errors that have an action to a new
 * migration run with requirements check. Each step runs inside its own DmsRecorder scope.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PeldeRel.Base.Business.ServiceWrappers;
using PeldeRel.OpCodes;
using PeldeRel.Migration.Wizard.Base.Workflow.ActionExecuters;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Export.Workflow.Extensions;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using PeldeRel.HelperLibrary.Interface.Recorder.Implementation;
using PeldeRel;
using PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects;
using PeldeRel.HelperLibrary.Interface.Recorder;

namespace PeldeRel.Migration.Wizard.Export.Workflow.ActionExecuters
{
    public class RestartMigrationActionExecuter : ActionExecuterBase
    {
        [ServiceDependency]
        public IDmsMessageManager MessageManager { get; set; }

        /// <summary>
        /// The UIWorkItem goes to the base class and is used as UiWorkItem when the message is
        /// shown.
        /// </summary>
        public RestartMigrationActionExecuter(UIWorkItem uiWorkItem) : base(uiWorkItem)
        {
        }

        /// <inheritdoc />
        public override void Execute(WorkItem parentWorkItem, object parameter)
        {
            using (DmsRecorder.RecordScope(Reasons.TorderelAuditLogScreenTask, ActionExecutersModule.RestartMigrationExecute, string.Empty))
            {
                Guard.ArgumentNotNull(parentWorkItem, nameof(parentWorkItem));

                var workItemBase = parentWorkItem.As<WorkItemBase>();
                var migrationErrorEntries = GetMigrationErrorList(workItemBase);
                // A null error list ends the run silently, with no message.
                if (migrationErrorEntries == null)
                {
                    return;
                }

                // All returns true for an empty list too, so an empty error report also shows
                // DOK50004 and starts nothing.
                if (migrationErrorEntries.All(x => x.Action == MigrationAction.None))
                {
                    MessageManager.Show(UiWorkItem, "DOK50004");
                    return;
                }

                // Errors with action None take part in neither call. Example: errors with actions
                // None, ExcludeFromMigration and any other value give one excluded document, one
                // retried document and one left as it is.
                ExcludeDocumentsWithExcludeAction(workItemBase, migrationErrorEntries);
                MigrateDocumentsWithMigrateAction(workItemBase, migrationErrorEntries);
            }
        }

        private static IList<MigrationError> GetMigrationErrorList(WorkItemBase parentWorkItem)
        {
            using (DmsRecorder.RecordScope(Reasons.TorderelAuditLogScreenTask, ActionExecutersModule.RestartMigrationGetMigrationErrorList, string.Empty))
            {
                return parentWorkItem.MigrationErrorReportWorkItem.Report.Errors;
            }
        }

        private static void ExcludeDocumentsWithExcludeAction(WorkItemBase parentWorkItem, IEnumerable<MigrationError> documents)
        {
            using (DmsRecorder.RecordScope(Reasons.TorderelAuditLogScreenTask, ActionExecutersModule.RestartMigrationExcludeDocumentsWithExcludeAction, string.Empty))
            {
                // ToList makes Any and the handover use the same list. The exclusion call is
                // skipped when nothing is marked.
                var documentsFromMigrationToExclude = documents.Where(x => x.Action == MigrationAction.ExcludeFromMigration).ToList();
                if (documentsFromMigrationToExclude.Any())
                {
                    parentWorkItem.CommunicationWorkItem.ExcludeDocumentsFromMigration(documentsFromMigrationToExclude);
                }
            }
        }

        private static void MigrateDocumentsWithMigrateAction(WorkItemBase parentWorkItem, IEnumerable<MigrationError> documents)
        {
            using (DmsRecorder.RecordScope(Reasons.TorderelAuditLogScreenTask, ActionExecutersModule.RestartMigrationMigrateDocumentsWithMigrateAction, string.Empty))
            {
                // Every action other than None and ExcludeFromMigration counts as a migrate
                // action, so any added MigrationAction value would also be retried here.
                var documentsWithMigrateAction = documents.Where(x => x.Action != MigrationAction.None && x.Action != MigrationAction.ExcludeFromMigration).ToList();
                if (documentsWithMigrateAction.Any())
                {
                    parentWorkItem.CommunicationWorkItem.StartMigrationWithRequirementsCheck(documentsWithMigrateAction);
                }
            }
        }
    }
}

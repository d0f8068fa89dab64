/*
 * Restarts the migration for the documents in the migration error report, following the action
 * chosen for each one. Execute reads the report's error list and returns silently if it is null.
 * If every entry has MigrationAction.None it shows message "DOK50004" and returns. Otherwise it
 * first excludes the documents marked ExcludeFromMigration, then sends all remaining documents
 * with an action to a migration run that checks requirements first. Each step records its own
 * scope inside the outer one.
 */
using System.Collections.Generic;
using System.Linq;

using PeldeRel.Base.Business.ServiceWrappers;
using PeldeRel.HelperLibrary.Interface.Recorder.Implementation;
using PeldeRel.Migration.Wizard.Base.Workflow.ActionExecuters;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Workflow.Extensions;
using PeldeRel.OpCodes;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.PresentationModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;


namespace PeldeRel.Migration.Wizard.Workflow.ActionExecuters
{
    public class RestartMigrationActionExecuter : ActionExecuterBase
    {
        #region Constructors

        /// <summary>
        /// The UI work item is kept to own the message shown when no action was chosen.
        /// </summary>
        public RestartMigrationActionExecuter(UIWorkItem uiWorkItem)
        {
            _uiWorkItem = uiWorkItem;
        }

        #endregion

        #region Public Properties

        [ServiceDependency]
        public IDmsMessageManager MessageManager { get; set; }

        #endregion

        #region Public Methods

        public override void Execute(WorkItem parentWorkItem, object parameter)
        {
            using (DmsRecorder.RecordScope(Reasons.User, ActionExecutersModule.RestartMigrationExecute))
            {
                Guard.ArgumentNotNull(parentWorkItem, "parentWorkItem");

                var parent = parentWorkItem.As<WorkItemBase>();
                var documents = GetMigrationErrorList(parent);
                if (documents == null)
                {
                    return;
                }

                // All is true for an empty list too, so an empty error report also shows the
                // message. Example: actions [None, None] show it; [None, ExcludeFromMigration] go
                // on to the steps below.
                if (documents.All(x => x.Action == MigrationAction.None))
                {
                    MessageManager.Show(_uiWorkItem, "DOK50004");
                    return;
                }

                // Exclusion runs before migration. Each helper filters the same list itself and
                // makes no call when its subset is empty.
                ExcludeDocumentsWithExcludeAction(parent, documents);
                MigrateDocumentsWithMigrateAction(parent, documents);
            }
        }

        #endregion

        #region Private Properties

        private readonly UIWorkItem _uiWorkItem;

        #endregion

        #region Private Methods

        private static IList<MigrationError> GetMigrationErrorList(WorkItemBase parentWorkItem)
        {
            using (DmsRecorder.RecordScope(Reasons.User, ActionExecutersModule.RestartMigrationGetMigrationErrorList))
            {
                return parentWorkItem.MigrationErrorReportWorkItem.Report.Errors;
            }
        }

        private static void ExcludeDocumentsWithExcludeAction(WorkItemBase parentWorkItem, IEnumerable<MigrationError> documents)
        {
            using (DmsRecorder.RecordScope(Reasons.User, ActionExecutersModule.RestartMigrationExcludeDocumentsWithExcludeAction))
            {
                var documentsToExclude = documents.Where(x => x.Action == MigrationAction.ExcludeFromMigration).ToList();
                if (documentsToExclude.Any())
                {
                    parentWorkItem.CommunicationWorkItem.ExcludeDocumentsFromMigration(documentsToExclude);
                }
            }
        }

        private static void MigrateDocumentsWithMigrateAction(WorkItemBase parentWorkItem, IEnumerable<MigrationError> documents)
        {
            using (DmsRecorder.RecordScope(Reasons.User, ActionExecutersModule.RestartMigrationMigrateDocumentsWithMigrateAction))
            {
                // Every action other than None and ExcludeFromMigration counts as migrate, so the
                // two filters never overlap; e.g. [None, ExcludeFromMigration, A] sends one
                // document to each call and skips the first.
                var documentsToMigrate = documents.Where(x => x.Action != MigrationAction.None && x.Action != MigrationAction.ExcludeFromMigration).ToList();
                if (documentsToMigrate.Any())
                {
                    parentWorkItem.CommunicationWorkItem.StartMigrationWithRequirementsCheck(documentsToMigrate);
                }
            }
        }

        #endregion
    }
}

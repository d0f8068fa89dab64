/*
 * Routes summary actions, by action key and parameter type, to the main work item, which opens the
 * matching document list.
 */
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using Torderel.Framework.PresentationModel;
using PeldeRel.Migration.CheckDmsMigrationResult.Interface.Workflow;

namespace PeldeRel.Migration.CheckDmsMigrationResult.Presentation {
    public class SummaryViewController : Controller {
        public void ExecuteAction( string actionKey, object parameter ) {
            // An action runs only when the key and the report type both match; any other
            // combination does nothing. The cast throws if the work item does not implement
            // IMainWorkItemHandler.
            if( parameter is RemoteCheckMigrationReport report ) {
                if( actionKey == "OpenNotMigratedDocumentList" ) {
                    ((IMainWorkItemHandler)WorkItem).ShowMissingDocuments(report);
                }

                if( actionKey == "OpenExcludedDocumentList" ) {
                    ((IMainWorkItemHandler)WorkItem).ShowExcludedDocuments(report);
                }
            }

            // The revisions action needs a revisions report, not a plain report.
            if( parameter is RemoteCheckMigrationRevisionsReport revisionsReport && actionKey == "OpenNotMigratedRevisionsList" ) {
                ((IMainWorkItemHandler)WorkItem).ShowDocumentsWithMissingRevisions(revisionsReport);
            }
        }
    }
}

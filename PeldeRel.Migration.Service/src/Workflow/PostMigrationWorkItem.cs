/*
 * Builds the report of follow-up work left after the move and records its sizes as telemetry.
 * GetPostMigrationReport reads the IsPeldeRelActivated confirmation and three flags from the
 * requirements report. It then asks the post-work item for ACL entries, documents with shortened
 * notes, documents with shortened Bemerkung, Frist documents and classic queries, and converts
 * each to its remote form. SendRttOfPostMigrationInformation builds the same report and records
 * three of its collection counts. The post-work item comes from the work item manager with this
 * instance as parent and is cached.
 */
using PeldeRel.HelperLibrary.Interface.Recorder.Implementation;
using PeldeRel.Migration.Data;
using PeldeRel.Migration.Interface.Workflow;
using PeldeRel.Migration.Service.Interface;
using PeldeRel.Migration.Service.Interface.Workflow;
using PeldeRel.Migration.Service.Workflow.Inspections.Dms;
using PeldeRel.Migration.ServiceContracts;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using PeldeRel.Migration.Service.Extensions;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Service.Workflow
{
    [Service(typeof(IPostMigrationWorkItem))]
    public class PostMigrationWorkItem : WorkItemBase, IPostMigrationWorkItem
    {
        #region Properties

        private IPostWorkWorkItem _postWorkWorkItem;
        private IPostWorkWorkItem PostWorkWorkItem
        {
            // On first access the item is created through CreatePostWorkWorkItem, and the same
            // item is reused afterwards.
            get { return _postWorkWorkItem ?? _postWorkWorkItem ?? (_postWorkWorkItem = CreatePostWorkWorkItem()); }
        }

        private IRequirementsReportWorkItem _requirementsReportWorkItem;
        protected IRequirementsReportWorkItem RequirementsReportWorkItem { get { return _requirementsReportWorkItem ?? (_requirementsReportWorkItem = Services.Get<IRequirementsReportWorkItem>(true)); } }

        #endregion

        #region Functions

        public RemotePostMigrationReport GetPostMigrationReport()
        {
            // This one flag goes into the report and into three of the post-work queries, so every
            // part of a single report sees the same activation state.
            bool eloArchiveAvailable = ConfirmationsManager.GetConfirmation("IsPeldeRelActivated").IsChecked;
            bool shouldMailsBeRetrieved = RequirementsReportWorkItem.ShouldMailsBeRetrieved();
            bool emaMailsExists = RequirementsReportWorkItem.AreEmaMailsArchived();
            bool securityAreasForBoExists = RequirementsReportWorkItem.SecurityAreasForBoExists();

            return new RemotePostMigrationReport(eloArchiveAvailable,
                PostWorkWorkItem.GetDocumentAclEntries(eloArchiveAvailable).ConvertToRemoteAclEntries(),
                PostWorkWorkItem.GetDocumentsWithShortenNotes(eloArchiveAvailable).ConvertToRemoteDocumentsWithShortenNote(),
                PostWorkWorkItem.GetDocumentsWithShortenBemerkung(eloArchiveAvailable).ConvertToRemoteDocumentsWithShortenBemerkung(),
                PostWorkWorkItem.GetFristDocumentsDms().ConvertToRemoteFristDocumentsDmsCollection(),
                PostWorkWorkItem.GetDmsClassicQueries().ConvertToRemoteDmsClassicQueryCollection(),
                shouldMailsBeRetrieved,
                emaMailsExists,
                securityAreasForBoExists);
        }

        public void SendRttOfPostMigrationInformation()
        {
            // A full report is built here even though only three of its collection counts are
            // recorded below.
            RemotePostMigrationReport postMigrationReport = GetPostMigrationReport();

            if (postMigrationReport != null)
            {
                var notesSize = postMigrationReport.DocumentsWithShortenNotes.Count;
                var remarksSize = postMigrationReport.DocumentsWithShortenBemerkung.Count;
                var dmsClassicQueriesSize = postMigrationReport.DmsClassicQueryCollection.Count;

                // The recorded values are the sizes of the collections the post-work item
                // returned. No extra filtering by length happens here.
                DmsRecorder.Record(Reasons.UICommand, OpCodes.ServiceTelemetryModule.UiInteraction, "PostMigrationWork.CountOfAdhesiveNotesWithMoreThan4000Char", notesSize);
                DmsRecorder.Record(Reasons.UICommand, OpCodes.ServiceTelemetryModule.UiInteraction, "PostMigrationWork.CountOfRemarksWithMoreThan4000Char", remarksSize);
                DmsRecorder.Record(Reasons.UICommand, OpCodes.ServiceTelemetryModule.UiInteraction, "PostMigrationWork.CountOfDmsClassicIndividualSystemFilter", dmsClassicQueriesSize);
            }
        }

        private IPostWorkWorkItem CreatePostWorkWorkItem()
        {
            // Passes this instance to GetWorkItem, and the property above keeps the returned item
            // for later calls.
            return WorkItemManager.GetWorkItem<IPostWorkWorkItem>(this);
        }
        #endregion
    }
}

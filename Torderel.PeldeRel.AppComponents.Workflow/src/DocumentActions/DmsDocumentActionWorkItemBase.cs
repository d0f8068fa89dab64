/*
 * Base of the recycle-bin work items: the documents of an archive (document context) through the work item's
 * data-model access service, the documents a mask request names (its ';'-separated selection of document handles
 * where only the selected count, else all documents in the given state), and the report rows the action leaves
 * for its report work item in the parent work item's state (ReportStateKey).
 */
namespace Torderel.PeldeRel.AppComponents.Workflow.DocumentActions
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.DocumentActions;
    using Torderel.PeldeRel.AppComponents.PrivateInterface.Workflow.DocumentActions;
    using Torderel.PeldeRel.AppComponents.Workflow.Microparts;
    using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
    using Torderel.PeldeRel.Shared.Interfaces.Services.Data;

    public abstract class DmsDocumentActionWorkItemBase : DmsBaseMicropartWorkItem
    {
        public const string ReportStateKey = "Torderel.PeldeRel.AppComponents.DocumentActions.ReportContext";

        /// <summary>The state of a document in the recycle bin (as the document persistence service moves it).</summary>
        protected const int RecyclebinIndexState = 65002;

        protected IDmsDataModelAccess<IDmsDocument> DocumentAccess(string archiveName)
        {
            return Services.Get<IDmsDataModelAccessService>(true).AsDataModelAccess<IDmsDocument>(
                new Dictionary<string, string> { { ContextInfo.DocumentContext, archiveName } });
        }

        protected static IList<IDmsDocument> RequestedDocuments(IDmsDataModelAccess<IDmsDocument> access, MultiIndexRequestData requestData, Expression<Func<IDmsDocument, bool>> inState)
        {
            var documents = access.Read(inState).ToList();
            if (!requestData.UseOnlySelected)
            {
                return documents;
            }

            var selected = new HashSet<string>((requestData.SelectedDocuments ?? string.Empty).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries), StringComparer.OrdinalIgnoreCase);
            return documents.Where(d => selected.Contains(d.XhDoc)).ToList();
        }

        protected ReportContextContainer NewReport(string title)
        {
            var report = new ReportContextContainer(3, 100, title);
            report.AddHeaderTextsForColumns("Dokument", "Ergebnis", "Meldung");
            Parent.State[ReportStateKey] = report;
            return report;
        }
    }
}

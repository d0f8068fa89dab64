/*
 * Prepares validation results for documents with a broken event reference. For each result it
 * registers the provider's ProvideProposedData as the callback that fills in proposed values. It
 * also adds the four event-table columns to the manual-cleansing drop-down of the event
 * abbreviation entry. One DeletedEreignisDataProvider is created per cleanser and shared by all
 * results.
 */
using System.Collections.Generic;

using Torderel.Framework.WorkItemModel;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.DeletedEreignisData.DataModel;
using Torderel.PeldeRel.DQTool.PlugIn.Interface;
using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.DeletedEreignisData.Business
{
    internal class DeletedEreignisCleanser
    {
		private IDQToolSystemManager _systemManager;
        private DeletedEreignisDataProvider _provider;

        private WorkItem WorkItem { get; set; }

        private IDQToolSystemManager SystemManager
        {
            // Resolved from the WorkItem's services on first access and cached afterwards.
            get { return _systemManager ?? (_systemManager = WorkItem.Services.Get<IDQToolSystemManager>()); }
        }

        public DeletedEreignisCleanser(WorkItem workItem)
        {
            WorkItem = workItem;
			_provider = new DeletedEreignisDataProvider(WorkItem);
		}

        /// <summary>
        /// Changes the given results in place and returns the same list instance.
        /// </summary>
        public IList<DQToolDocumentResult> AddValidationInformationToDocumentResults(IList<DQToolDocumentResult> issues)
        {
            // The recorder scope logs this call; the return value is reported to it before
            // returning.
            using (var scope = DmsRecorder.RecordScope(Reasons.Fine, () => AddValidationInformationToDocumentResults(issues)))
            {
                foreach (DQToolDocumentResult issue in issues)
                {
                    issue.Validation.ProposedDataProvider = _provider.ProvideProposedData;
					// These are the same four event column names that ProvideDmsData uses for the
					// columns of its drop-down table.
					issue.Validation.IncorrectData[OuterDataConstants.DOCUMENT_COLUMNNAME_EREIGNIS_KUERZEL].VisibleColumnsInManualCleansingDropDown.Add(OuterDataConstants.EREIGNIS_COLUMNNAME_VIRTP);
					issue.Validation.IncorrectData[OuterDataConstants.DOCUMENT_COLUMNNAME_EREIGNIS_KUERZEL].VisibleColumnsInManualCleansingDropDown.Add(OuterDataConstants.EREIGNIS_COLUMNNAME_FEREIGNIS_TYP);
					issue.Validation.IncorrectData[OuterDataConstants.DOCUMENT_COLUMNNAME_EREIGNIS_KUERZEL].VisibleColumnsInManualCleansingDropDown.Add(OuterDataConstants.EREIGNIS_COLUMNNAME_FEREIGNIS_GREMIUM);
					issue.Validation.IncorrectData[OuterDataConstants.DOCUMENT_COLUMNNAME_EREIGNIS_KUERZEL].VisibleColumnsInManualCleansingDropDown.Add(OuterDataConstants.EREIGNIS_COLUMNNAME_FEREIGNISJAHR);
				}
                scope.SetScopeReturnValue(issues);
                return issues;
            }
        }
	}
}

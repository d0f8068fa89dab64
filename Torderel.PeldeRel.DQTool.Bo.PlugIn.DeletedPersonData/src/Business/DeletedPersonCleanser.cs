/*
 * Prepares each reported document issue for cleansing its PERSON_ID: it attaches the provider's
 * proposed-data callback and chooses the columns the manual-cleansing dropdown shows. The provider
 * is built once per cleanser, so every issue shares it. The system manager is resolved from the
 * work item's services on first access and cached afterwards.
 */
using System.Collections.Generic;
using Torderel.PeldeRel.DQTool.PlugIn.Interface;
using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.Framework.WorkItemModel;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.DeletedPersonData.Business;

internal class DeletedPersonCleanser
{
    private IDQToolSystemManager _systemManager;
    private DeletedPersonDataProvider _provider;

    private WorkItem WorkItem { get; set; }

    private IDQToolSystemManager SystemManager
    {
        // The lookup runs only once, because the ?? assignment stores the resolved service for
        // later calls.
        get { return _systemManager ?? (_systemManager = WorkItem.Services.Get<IDQToolSystemManager>()); }
    }

    public DeletedPersonCleanser(WorkItem workItem)
    {
        WorkItem = workItem;
        _provider = new DeletedPersonDataProvider(WorkItem);
    }

    public IList<DQToolDocumentResult>
        AddValidationInformationToDocumentResults(IList<DQToolDocumentResult> issues)
    {
        using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.Info,
                   OpCodes.DeletedPersonCleanserModule.CleanDeletedPersonIssues, "",
                   "Torderel.PeldeRel.DQTool.PlugIn", this))
        {
            foreach (var issue in issues)
            {
                // After the user picks a person, this callback writes that person's data into the
                // document.
                issue.Validation.ProposedDataProvider = _provider.ProvideProposedData;
                // PERSON_ID is also the key that ProvideProposedData reads from chosenValues.
                issue.Validation.IncorrectData["PERSON_ID"].ValueColumn = "PERSON_ID";

                // Number and short name appear next to the ID; these are the same columns that
                // ProvideDmsData builds.
                issue.Validation.IncorrectData["PERSON_ID"]
                    .VisibleColumnsInManualCleansingDropDown.Add("PERSON_KENNUMMER");
                issue.Validation.IncorrectData["PERSON_ID"]
                    .VisibleColumnsInManualCleansingDropDown.Add("PERSON_KURZNAME");
            }

            // The same list instance is returned, with its issues changed in place.
            scope.SetScopeReturnValue(issues);
            return issues;
        }
    }
}

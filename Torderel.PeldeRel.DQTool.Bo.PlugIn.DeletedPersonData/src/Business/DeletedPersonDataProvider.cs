/*
 * Supplies the person data used to repair documents whose PERSON_ID points to a deleted person.
 * ProvideDmsData builds a three-column table of candidate persons. OnBrowsingRequested opens a
 * person search and returns the single chosen person as a DataSet. ProvideProposedData writes the
 * chosen PERSON_ID's data into an I_KAMMER document. The database access object and the person
 * service are created or resolved on first use and cached, and every method runs inside a recorder
 * scope.
 */
using System.Collections.Generic;
using System.Data;
using Torderel.PeldeRel.AppComponents.Interfaces.DataBrowseDialog;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.DeletedPersonData.Data;
using Torderel.PeldeRel.DQTool.Interface.Business;
using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.Framework.WorkItemModel;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.DeletedPersonData.Business;

internal class DeletedPersonDataProvider
{
    private DeletedPersonDataBaseAccess _dataBaseAccess;
    private IDQToolPersonSharedLayerAccess _PersonSharedLayerAccess;

    private DeletedPersonDataBaseAccess DataBaseAccess
    {
        get { return _dataBaseAccess ?? (_dataBaseAccess = new DeletedPersonDataBaseAccess(WorkItem)); }
    }

    private WorkItem WorkItem { get; }

    private IDQToolPersonSharedLayerAccess PersonSharedLayerAccessService
    {
        get { return _PersonSharedLayerAccess ?? (_PersonSharedLayerAccess = WorkItem.Services.Get<IDQToolPersonSharedLayerAccess>()); }
    }

    public DeletedPersonDataProvider(WorkItem workItem)
    {
        WorkItem = workItem;
    }

    /// <summary>
    /// Only the property "PERSON_ID" is filled; any other property returns an empty DataSet with no
    /// tables.
    /// </summary>
    internal DataSet ProvideDmsData(string property, string changedProperty, IDictionary<string, string> filledControls)
    {
        using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.Info,
                   OpCodes.DeletedPersonDataProviderModule.ProvideDmsData, "",
                   "Torderel.PeldeRel.DQTool.PlugIn", this))
        {
            var result = new DataSet();

            switch (property)
            {
                case "PERSON_ID":
                    // The table named Result is set up at index 0 with these three columns before
                    // FillPersonDataSetLinq receives the set.
                    result.Tables.Add("Result");
                    result.Tables[0].Columns.Add("PERSON_ID");
                    result.Tables[0].Columns.Add("PERSON_KENNUMMER");
                    result.Tables[0].Columns.Add("PERSON_KURZNAME");
                    DataBaseAccess.FillPersonDataSetLinq(result);
                    break;
            }

            scope.SetScopeReturnValue(result);
            return result;
        }
    }

    public void ProvideProposedData(DQToolDocumentResult result, IDictionary<string, string> chosenValues)
    {
        using (DmsRecorder.RecordScope(Reasons.Info,
                   OpCodes.DeletedPersonDataProviderModule.ProvideProposedData, "",
                   "Torderel.PeldeRel.DQTool.PlugIn", this))
        {
            // Documents from other index tables are left unchanged; returning inside the using
            // still disposes the recorder scope.
            if (result.DDCName != "I_KAMMER")
            {
                return;
            }

            // Without a chosen PERSON_ID nothing is written.
            if (!chosenValues.ContainsKey("PERSON_ID"))
            {
                return;
            }

            DataBaseAccess.FillDocumentValues(result, chosenValues["PERSON_ID"]);
        }
    }

    public DataSet OnBrowsingRequested(string property, IDictionary<string, string> filledControls)
    {
        using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.Info,
                   OpCodes.DeletedPersonDataProviderModule.OnBrowsingRequested, property ?? "",
                   "Torderel.PeldeRel.DQTool.PlugIn", this))
        {
            DataSet returnValue = null;

            IDataBrowseManager dataBrowseMgr = WorkItem.Services.Get<IDataBrowseManager>();
            // AllowMultiSelect is false, so at most one result is expected; the count threshold is
            // 1000.
            BrowseDialogContextInfo browseContext = new BrowseDialogContextInfo() { CountThreshold = 1000, AllowMultiSelect = false };

            // When the row already holds a PERSON_ID, that person becomes the filter for the
            // dialog.
            if (filledControls.ContainsKey("PERSON_ID"))
            {
                IPerson application = PersonSharedLayerAccessService.GetPersonByPersonId(filledControls["PERSON_ID"]);
                browseContext.FilterDto = application;
                browseContext.FilterDtoType = typeof(IPerson);
            }

            // The person search context and result type are set only for PERSON_ID.
            if (property == "PERSON_ID")
            {
                browseContext.SearchContext = AllowedContexts.Person;
                browseContext.ResultDtoType = typeof(IPerson);
            }

            // browseContext is passed by ref, and the selection is read back from its ResultDto.
            dataBrowseMgr.StartBrowsing(ref browseContext);

            // The method returns null when the property is not PERSON_ID or when the result is not
            // an IPerson.
            if (property == "PERSON_ID")
            {
                // The single selected person is wrapped in a list to match the FillPersonDataSet
                // signature.
                IList<IPerson> persons = new List<IPerson>();
                if (browseContext.ResultDto is IPerson person)
                {
                    persons.Add(person);
                    returnValue = PersonSharedLayerAccessService.FillPersonDataSet(persons);
                }
            }

            scope.SetScopeReturnValue(returnValue);
            return returnValue;
        }
    }
}

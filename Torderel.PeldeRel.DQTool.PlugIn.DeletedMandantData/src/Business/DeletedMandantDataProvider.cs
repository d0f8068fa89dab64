/*
 * Supplies the data used when flagged records are corrected by hand: the choices for each
 * correctable column, the values written back once a choice is made, and a browse dialog to search
 * for a client, order or case file. ProvideDmsData builds a one-table DataSet for a column key,
 * and for orders and case files it narrows the rows to the client already chosen.
 * ProvideProposedData is the callback the cleanser attaches to each result, and it copies the
 * chosen data in through DeletedMandantDataBaseAccess. OnBrowsingRequested runs the browse dialog
 * and turns its single selection into a DataSet.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Linq;
using System.Linq;
using Torderel.PeldeRel.DQTool.Interface.Business;
using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.Framework.WorkItemModel;
using Torderel.PeldeRel.AppComponents.Interfaces.DataBrowseDialog;
using Torderel.PeldeRel.DQTool.PlugIn.DeletedMandantData.OpCodes;
using Torderel.PeldeRel.DQTool.PlugIn.DeletedMandantData.Data;

namespace Torderel.PeldeRel.DQTool.PlugIn.DeletedMandantData.Business
{
    class DeletedMandantDataProvider
    {
        private WorkItem WorkItem { get; set; }
        private DeletedMandantDataBaseAccess _dataBaseAccess;
        /// <summary>
        /// Created on first use from the work item and reused for every later call.
        /// </summary>
        private DeletedMandantDataBaseAccess DataBaseAccess
        {
            get
            {
                if (null == _dataBaseAccess)
                {
                    _dataBaseAccess = new DeletedMandantDataBaseAccess(WorkItem);
                }
                return _dataBaseAccess;
            }
        }

        private IDQToolMandantSharedLayerAccess _mandantSharedLayerAccess;
        /// <summary>
        /// Fetched from the work item's services on first use, then cached for later calls.
        /// </summary>
        private IDQToolMandantSharedLayerAccess MandantSharedLayerAccessService
        {
            get
            {
                if (null == _mandantSharedLayerAccess)
                {
                    _mandantSharedLayerAccess = WorkItem.Services.Get<IDQToolMandantSharedLayerAccess>();
                }
                return _mandantSharedLayerAccess;
            }
        }

        public DeletedMandantDataProvider(WorkItem workItem)
        {
            WorkItem = workItem;
        }


        /// <summary>
        /// Provides Clients and orders and filecases.
        /// </summary>
        internal DataSet ProvideDmsData(string property, string changedProperty, IDictionary<string, string> filledControls)
        {
            using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.DataMining, DeletedMandantDataProviderModule.ProvideDmsData))
            {
                // For a property key other than the three handled below, the switch falls through,
                // and the caller gets an empty DataSet with no tables.
                DataSet dataSetToReturn = new DataSet();
                switch (property)
                {
                    case @"MANDANT_ID":
                        // Each case adds a single table named Result at index 0, and the database
                        // access then fills it with one row per choice.
                        dataSetToReturn.Tables.Add("Result");
                        dataSetToReturn.Tables[0].Columns.Add(@"MANDANT_ID");
                        dataSetToReturn.Tables[0].Columns.Add(@"MANDANT_NR");
                        dataSetToReturn.Tables[0].Columns.Add(@"MANDANT_BEZ");

                        DataBaseAccess.FillClientDataSetLinq(dataSetToReturn);
                        break;
                    case @"AUFTRAG_AJ_NR":
                        dataSetToReturn.Tables.Add("Result");
                        dataSetToReturn.Tables[0].Columns.Add(@"AUFTRAG_AJ_NR");
                        dataSetToReturn.Tables[0].Columns.Add(@"AUFTRAG_BEZ");
                        // Orders are filtered by the client already chosen. If no MANDANT_ID is
                        // filled yet, the table keeps its columns but gets no rows.
                        if (filledControls.Keys.Contains(@"MANDANT_ID"))
                        {
                            DataBaseAccess.FillOrderDataSetLinq(dataSetToReturn, filledControls[@"MANDANT_ID"]);
                        }

                        break;
                    case @"RA_AKTEN_NR":
                        dataSetToReturn.Tables.Add("Result");
                        dataSetToReturn.Tables[0].Columns.Add(@"RA_AKTEN_NR");
                        // Case files list their number and RA_RUBRUM and, like orders, are only
                        // filled once a client has been chosen.
                        dataSetToReturn.Tables[0].Columns.Add(@"RA_RUBRUM");
                        if (filledControls.Keys.Contains(@"MANDANT_ID"))
                        {
                            DataBaseAccess.FillCaseDataSetLinq(dataSetToReturn, filledControls[@"MANDANT_ID"]);
                        }
                        break;
                }

                scope.SetScopeReturnValue(dataSetToReturn);
                return dataSetToReturn;
            }
        }

        /// <summary>
        /// Order of steps for I_ARCHIV: the chosen client is written first, then exactly one of
        /// three branches runs. For example, choosing {MANDANT_ID, RA_AKTEN_NR} writes the client
        /// values, the case values and the order defaults used with a case relation. Choosing only
        /// MANDANT_ID writes the client values plus both sets of defaults.
        /// </summary>
        public void ProvideProposedData(DQToolDocumentResult result, IDictionary<string, string> chosenValues)
        {
            using (DmsRecorder.RecordScope(Reasons.DataMining, DeletedMandantDataProviderModule.ProvideProposedData))
            {
                // Handle doc
                if (result.DDCName == @"I_ARCHIV")
                {
                    // if Mandant is chosen, fill it
                    if (chosenValues.ContainsKey(@"MANDANT_ID"))
                    {
                        // A result without a chosen client keeps its old client values, but the
                        // order and case branches below still run.
                        DataBaseAccess.FillDocumentValues(result, chosenValues[@"MANDANT_ID"]);
                    }


                    // The order is checked before the case file, so if both were chosen, the case
                    // choice is ignored and the case is reset to defaults.
                    if (chosenValues.ContainsKey(@"AUFTRAG_AJ_NR"))
                    {
                        // fill order with data
                        DataBaseAccess.FillOrderValues(result, chosenValues[@"AUFTRAG_AJ_NR"]);
                        // fill case with default values
                        DataBaseAccess.FillCaseDefaultValues(result);
                    }
                    else if (chosenValues.ContainsKey(@"RA_AKTEN_NR"))
                    {
                        // fill case with data
                        DataBaseAccess.FillCaseValues(result, chosenValues[@"RA_AKTEN_NR"]);
                        // fill order with default values
                        DataBaseAccess.FillOrderDefaultValuesForAkteRelation(result);
                    }
                    else
                    {
                        // No table was chosen, fill default values
                        DataBaseAccess.FillOrderDefaultValues(result);
                        // With neither an order nor a case chosen, both are reset to defaults, so
                        // no stale order or case reference is left on the document.
                        DataBaseAccess.FillCaseDefaultValues(result);
                    }
                }

                // Handle Receipt
                if (result.DDCName == @"I_BELEG" && chosenValues.ContainsKey(@"MANDANT_ID"))
                {
                    // Receipts take only a client. Without MANDANT_ID nothing is written for them.
                    DataBaseAccess.FillDocumentValues(result, chosenValues[@"MANDANT_ID"]);
                }
            }
        }

        public DataSet OnBrowsingRequested(string property, IDictionary<string, string> filledControls)
        {
            using (IRecorderScope scope = DmsRecorder.RecordScope(Reasons.DataMining, DeletedMandantDataProviderModule.OnBrowsingRequested, property + @""))
            {
                // Stays null when the dialog returns no matching selection or the property is not
                // one of the three handled keys.
                DataSet dataSetToReturn = null;
                IDataBrowseManager browseManager = WorkItem.Services.Get<IDataBrowseManager>();
                // The dialog allows a single selection only, so at most one result object is read
                // back below.
                BrowseDialogContextInfo contextInfo = new BrowseDialogContextInfo { CountThreshold = 1000, AllowMultiSelect = false };
                // When a client is already chosen, it is looked up by its ID and passed to the
                // dialog as the filter object, whatever property is being browsed.
                if (filledControls.ContainsKey("MANDANT_ID"))
                {
                    // Mandant kann man direkt über die ID suchen
                    IClient mandant = MandantSharedLayerAccessService.GetClientByClientId(filledControls["MANDANT_ID"]);
                    contextInfo.FilterDto = mandant;
                    contextInfo.FilterDtoType = typeof(IClient);
                }

                switch (property)
                {
                    case @"MANDANT_ID":
                        contextInfo.SearchContext = AllowedContexts.Client;
                        contextInfo.ResultDtoType = typeof(IClient);
                        break;
                    case @"AUFTRAG_AJ_NR":
                        contextInfo.SearchContext = AllowedContexts.Order;
                        contextInfo.ResultDtoType = typeof(IOrder);
                        break;
                    case "RA_AKTEN_NR":
                        contextInfo.SearchContext = AllowedContexts.FileCase;
                        contextInfo.ResultDtoType = typeof(ICaseFile);
                        break;
                }
                // The context is passed by reference, so the selection is read from whatever
                // context object the dialog leaves behind.
                browseManager.StartBrowsing(ref contextInfo);
                switch (property)
                {
                    case @"MANDANT_ID":
                        IList<IClient> mandantList = new List<IClient>();
                        // The as-cast yields null both when nothing was selected and when the
                        // result is of another type. In either case no DataSet is built.
                        if (null != contextInfo.ResultDto as IClient)
                        {
                            mandantList.Add(contextInfo.ResultDto as IClient);
                            // The shared-layer service turns the one-element list into the DataSet
                            // the caller receives.
                            dataSetToReturn = MandantSharedLayerAccessService.FillClientDataSet(mandantList);
                        }

                        break;
                    case @"AUFTRAG_AJ_NR":
                        IList<IOrder> auftragList = new List<IOrder>();
                        if (null != contextInfo.ResultDto as IOrder)
                        {
                            auftragList.Add(contextInfo.ResultDto as IOrder);
                            dataSetToReturn = MandantSharedLayerAccessService.FillOrderDataSet(auftragList);
                        }
                        break;
                    case @"RA_AKTEN_NR":
                        IList<ICaseFile> caseList = new List<ICaseFile>();
                        if (null != contextInfo.ResultDto as ICaseFile)
                        {
                            caseList.Add(contextInfo.ResultDto as ICaseFile);
                            dataSetToReturn = MandantSharedLayerAccessService.FillFileCaseDataSet(caseList);
                        }

                        break;
                }

                // The recorder scope logs the returned DataSet, including null, before it is
                // handed back.
                scope.SetScopeReturnValue(dataSetToReturn);
                return dataSetToReturn;
            }
        }
    }
}

/*
 * Supplies client (Mandant) data to the quality-check tool for one document and its input fields,
 * resolving clients through the injected shared-layer access object. ProvideProposedData looks up
 * a client from the filled controls and writes its number, name and identifier into the document's
 * proposed data. ProvideDmsData, IsDmsProviderDataToLarge and OnBrowsingRequested answer
 * field-level requests keyed by property name and turn the chosen clients into a DataSet. Every
 * public step runs inside a DmsRecorder scope, and the services are taken lazily from the
 * WorkItem, so the WorkItem passed to the constructor must stay usable for the provider's
 * lifetime.
 */
using System.Collections.Generic;
using System.Data;

using Torderel.PeldeRel.AppComponents.Interfaces.DataBrowseDialog;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.Mandant.OpCodes;
using Torderel.PeldeRel.DQTool.Interface.Business;
using Torderel.PeldeRel.DQTool.PlugIn.Interface;
using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;

using Torderel.Framework.WorkItemModel;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.Mandant.Business
{
    public class MandantDataProvider
    {
        /// <summary>
        /// Service container; both lazy properties below read from it on first use.
        /// </summary>
        private WorkItem WorkItem { get; }

        private IDQToolConfigurationManager _configurationManager;
        private IDQToolConfigurationManager ConfigurationManager
        {
            // Looked up once on first access and cached in the backing field, so later calls reuse
            // the same manager.
            get { return _configurationManager ?? (_configurationManager = WorkItem.Services.Get<IDQToolConfigurationManager>()); }
        }

        /// <summary>
        /// Cache behind the DmsDataModelAccessService property, filled on first access.
        /// </summary>
        private IDmsDataModelAccessService _dmsDataModelAccessService;
        public IDQToolMandantSharedLayerAccess MandantSharedLayerAccess { get; set; }

        private IDmsDataModelAccessService DmsDataModelAccessService
        {
            get { return _dmsDataModelAccessService ?? (_dmsDataModelAccessService = WorkItem.Services.Get<IDmsDataModelAccessService>()); }
        }

        /// <summary>
        /// Both arguments are stored as given; neither is checked for null here, so a null only
        /// fails later when a client lookup or service lookup runs.
        /// </summary>
        public MandantDataProvider(IDQToolMandantSharedLayerAccess mandantSharedLayerAccess, WorkItem workItem)
        {
            MandantSharedLayerAccess = mandantSharedLayerAccess;
            WorkItem = workItem;
        }

        /// <summary>
        /// Rebuilds the proposal from scratch: clearing first means ProposedData holds only the
        /// three client entries written by this call. If no client can be found, the exception from
        /// the lookup escapes after the clear, leaving the proposal empty.
        /// </summary>
        public void ProvideProposedData(DQToolDocumentResult doc, IDictionary<string, string> filledControls)
        {
            using (DmsRecorder.RecordScope(OpCodes.MandantDataProviderModule.ProvideProposedData))
            {
                doc.Validation.ProposedData.Clear();
                var mandantValidationItem = GetValidationItem(doc, filledControls);

                FillIKammerData(doc, mandantValidationItem);
            }
        }

        /// <summary>
        /// Builds a validation item from the first client key found in the filled controls, with
        /// MANDANT_ID taking precedence over MANDANT_NR. Example: controls holding both MANDANT_ID
        /// and MANDANT_NR resolve by identifier only, and the number is ignored.
        /// </summary>
        private MandantValidationItem GetValidationItemForIKammer(DQToolDocumentResult document, IDictionary<string, string> filledControls)
        {
            using (var opCode = DmsRecorder.RecordScope(OpCodes.MandantSharedLayerAccessModule.GetValidationItemForIArchiv))
            {
                var validationItem = new MandantValidationItem();

                //Mandant holen
                IClient mandantDto = null;

                if (filledControls.ContainsKey("MANDANT_ID"))
                {
                    mandantDto = MandantSharedLayerAccess.GetClientByClientId(filledControls["MANDANT_ID"]);
                }
                else if (validationItem.MANDANT_ID != null)
                {
                    mandantDto = MandantSharedLayerAccess.GetClientByClientId(validationItem.MANDANT_ID);
                }
                else if(filledControls.ContainsKey("MANDANT_NR"))
                {
                    mandantDto = MandantSharedLayerAccess.GetClientByClientNumber(filledControls["MANDANT_NR"]);
                }

                // All three fields are overwritten from the resolved client, so the item always
                // reflects the stored client rather than what the user typed.
                if (mandantDto != null)
                {
                    validationItem.MANDANT_NR = mandantDto.Number;
                    validationItem.MANDANT_BEZ = mandantDto.Name;
                    validationItem.MANDANT_ID = mandantDto.Identifier;
                }
                else
                {
                    // Raised when no key was present or the lookup returned nothing, so callers
                    // never receive a half-filled item.
                    throw new MandantNotFoundException(string.Format("no client data to fill for document: {0}", document.DocumentNumber));
                }

                opCode.SetScopeReturnValue(validationItem);

                return validationItem;
            }
        }

        /// <summary>
        /// Thin recorded wrapper around the lookup; it passes the item or the
        /// MandantNotFoundException straight through.
        /// </summary>
        internal MandantValidationItem GetValidationItem(DQToolDocumentResult document, IDictionary<string, string> filledControls)
        {
            using (var opCode = DmsRecorder.RecordScope(OpCodes.MandantSharedLayerAccessModule.GetValidationItem))
            {
                var validationResult = GetValidationItemForIKammer(document, filledControls);

                opCode.SetScopeReturnValue(validationResult);
                return validationResult;
            }
        }

        /// <summary>
        /// Returns the rows offered for one field: for MANDANT_ID, the single matching client if an
        /// identifier is already filled, otherwise every client; for MANDANT_NR, only the client
        /// with the filled number. Any other property, or MANDANT_NR with no number filled, gives
        /// null.
        /// </summary>
        internal DataSet ProvideDmsData(string property, string changedProperty, IDictionary<string, string> filledControls)
        {
            using (var opCode = DmsRecorder.RecordScope(OpCodes.MandantDataProviderModule.ProvideDmsData, property + " - " + changedProperty, property, changedProperty))
            {
                DataSet result = null;

                #region Validate
                if (string.IsNullOrWhiteSpace(property))
                {
                    throw new DQPlugInException("property is <null> or empty");
                }

                if (filledControls == null)
                {
                    throw new DQPlugInException("filledControls is <null>");
                }
                #endregion

                switch (property)
                {
                    case "MANDANT_ID":
                        if (filledControls.ContainsKey("MANDANT_ID"))
                        {
                            var mandantDto = MandantSharedLayerAccess.GetClientByClientId(filledControls["MANDANT_ID"]);
                            // FillClientDataSet takes a list, so the single client is wrapped in a
                            // one-element list.
                            IList<IClient> mandantList = new List<IClient>();
                            mandantList.Add(mandantDto);
                            result = MandantSharedLayerAccess.FillClientDataSet(mandantList);
                        }
                        else
                        {
                            result = MandantSharedLayerAccess.GetAllClients();
                        }
                        break;

                    case "MANDANT_NR":
                        if (filledControls.ContainsKey("MANDANT_NR"))
                        {
                            var mandantDto = MandantSharedLayerAccess.GetClientByClientNumber(filledControls["MANDANT_NR"]);
                            IList<IClient> mandantList = new List<IClient>();
                            mandantList.Add(mandantDto);
                            result = MandantSharedLayerAccess.FillClientDataSet(mandantList);
                        }
                        break;
                }

                opCode.SetScopeReturnValue(result);
                return result;
            }
        }

        internal string GetPreallocationData(string property, string changedProperty, IDictionary<string, string> filledControls)
        {
            using (var opCode = DmsRecorder.RecordScope(OpCodes.MandantDataProviderModule.GetPreallocationData, property + " - " + changedProperty))
            {
                string result = null;

                #region Validate
                if (string.IsNullOrWhiteSpace(property))
                {
                    throw new DQPlugInException("property is <null> or empty");
                }

                if (filledControls == null)
                {
                    throw new DQPlugInException("filledControls is <null>");
                }
                #endregion

                opCode.SetScopeReturnValue(result);
                return result;
            }
        }

        /// <summary>
        /// Tells the caller whether the field's list would exceed the configured limit
        /// "DQ.ProviderMaxCount". Only MANDANT_ID counts clients; for other properties the count
        /// stays 0, so the answer is true only if the limit is negative.
        /// </summary>
        internal bool IsDmsProviderDataToLarge(string property, string changedProperty, IDictionary<string, string> filledControls)
        {
            using (var opCode = DmsRecorder.RecordScope(OpCodes.MandantDataProviderModule.IsDmsProviderDataToLarge, property + " - " + changedProperty))
            {
                bool result = false;

                #region Validate
                if (string.IsNullOrWhiteSpace(property))
                {
                    throw new DQPlugInException("property is <null> or empty");
                }

                if (filledControls == null)
                {
                    throw new DQPlugInException("filledControls is <null>");
                }
                #endregion

                int itemCount = 0;

                switch (property)
                {
                    case "MANDANT_ID":
                        itemCount = MandantSharedLayerAccess.GetAllClientsCount();
                        break;
                }

                // Strictly greater than the limit is too large. Example: limit 500 and 1200
                // clients gives true; exactly 500 clients gives false.
                if (ConfigurationManager.GetConfigurationValue("DQ.ProviderMaxCount") < itemCount)
                {
                    result = true;
                }

                opCode.SetScopeReturnValue(result);
                return result;
            }
        }

        /// <summary>
        /// Opens the browse dialog for a single client and turns the pick into a one-row DataSet.
        /// An already filled MANDANT_ID is handed to the dialog as a filter.
        /// </summary>
        internal DataSet OnBrowsingRequested(string property, IDictionary<string, string> filledControls)
        {
            using (var opCode = DmsRecorder.RecordScope(OpCodes.MandantDataProviderModule.OnBrowsingRequested, property ?? ""))
            {
                DataSet result = null;
                var browseDialogManager = WorkItem.Services.Get<IDataBrowseManager>();

                var browseDialogInfo = new BrowseDialogContextInfo
                {
                    CountThreshold = 1000,
                    AllowMultiSelect = false,
                };

                //Filter
                if (filledControls.ContainsKey("MANDANT_ID"))
                {
                    var mandantFilter = MandantSharedLayerAccess.GetClientByClientId(filledControls["MANDANT_ID"]);

                    browseDialogInfo.FilterDto = mandantFilter;
                    browseDialogInfo.FilterDtoType = typeof(IClient);
                }

                // Search context and result type are set only for MANDANT_ID; other properties
                // open the dialog without them and always return null.
                if (property == "MANDANT_ID")
                {
                    browseDialogInfo.SearchContext = AllowedContexts.Responsibility;
                    browseDialogInfo.ResultDtoType = typeof(IClient);
                }

                // Passed by ref because the manager writes the chosen client back into
                // browseDialogInfo, whose ResultDto is read afterwards.
                browseDialogManager.StartBrowsing(ref browseDialogInfo);

                //Result: Fill DataSet
                if (property == "MANDANT_ID")
                {
                    IList<IClient> singleItemList = new List<IClient>();
                    var mandantDto = browseDialogInfo.ResultDto as IClient;
                    // A result that is missing or is not an IClient leaves the method returning
                    // null.
                    if (mandantDto != null)
                    {
                        singleItemList.Add(mandantDto);
                        result = MandantSharedLayerAccess.FillClientDataSet(singleItemList);
                    }
                }

                opCode.SetScopeReturnValue(result);
                return result;
            }
        }

        /// <summary>
        /// Writes the three client values under fixed keys; ProvideProposedData clears the proposal
        /// just before, so these keys are not already present.
        /// </summary>
        private void FillIKammerData(DQToolDocumentResult doc, MandantValidationItem mandantValidationItem)
        {
            using (DmsRecorder.RecordScope(OpCodes.MandantDataProviderModule.FillIArchivData))
            {
                doc.Validation.ProposedData.Add("MANDANT_NR", mandantValidationItem.MANDANT_NR);
                doc.Validation.ProposedData.Add("MANDANT_BEZ", mandantValidationItem.MANDANT_BEZ);
                doc.Validation.ProposedData.Add("MANDANT_ID", mandantValidationItem.MANDANT_ID);
            }
        }
    }
}

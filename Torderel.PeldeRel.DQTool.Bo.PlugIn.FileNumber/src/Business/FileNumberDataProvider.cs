/*
 * Proposes case file reference values for a document and supplies reference data for lookups and a
 * browse dialog, all through the shared layer access object passed to the constructor.
 * ProvideProposedData resolves one file reference from the controls the user filled in, preferring
 * the full AKTENZEICHEN and falling back to area, number and year. It then writes six proposal
 * entries into the document's validation result. ProvideDmsData, IsDmsProviderDataToLarge and
 * OnBrowsingRequested serve list lookups, a size check against a configured limit, and interactive
 * selection. The WorkItem services container supplies the configuration manager and the browse
 * manager.
 */
using Torderel.PeldeRel.AppComponents.Interfaces.DataBrowseDialog;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.FileNumber.OpCodes;
using Torderel.PeldeRel.DQTool.Interface.Business;
using Torderel.PeldeRel.DQTool.PlugIn.Interface;
using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.Framework.WorkItemModel;
using System.Collections.Generic;
using System.Data;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.FileNumber.Business
{
    public class FileNumberDataProvider
    {
        private WorkItem WorkItem { get; }
        /// <summary>
        /// Backing field for the lazily resolved configuration manager; it stays null until the
        /// first size check.
        /// </summary>
        private IDQToolConfigurationManager _configurationManager;

        private IDQToolConfigurationManager ConfigurationManager
        {
            // Resolved from the WorkItem services on first access and cached, so later calls reuse
            // the same instance.
            get { return _configurationManager ?? (_configurationManager = WorkItem.Services.Get<IDQToolConfigurationManager>(true)); }
        }

        public IDQToolFileNumberSharedLayerAccess FileNumberSharedLayerAccess { get; set; }

        public FileNumberDataProvider(IDQToolFileNumberSharedLayerAccess fileNumberSharedLayerAccess, WorkItem workItem)
        {
            FileNumberSharedLayerAccess = fileNumberSharedLayerAccess;
            WorkItem = workItem;
        }

        #region Public Methods

        /// <summary>
        /// If no file reference can be resolved, the lookup throws FileNumberNotFoundException and
        /// nothing is proposed.
        /// </summary>
        public void ProvideProposedData(DQToolDocumentResult documentResult, IDictionary<string, string> filledControls)
        {
            using (DmsRecorder.RecordScope(OpCodes.FileNumberDataProviderModule.ProvideProposedData))
            {
                // Cleared before the lookup, so a failed lookup leaves no stale proposals from an
                // earlier call.
                documentResult.Validation.ProposedData.Clear();

                var validationItemResult = GetValidationItem(documentResult, filledControls);

                FillIKammerData(documentResult, validationItemResult);
            }
        }

        #endregion

        #region Internal Methods
        private FileNumberValidationItem GetValidationItemForIKammer(DQToolDocumentResult documentResult, IDictionary<string, string> filledControls)
        {
            using (DmsRecorder.RecordScope(OpCodes.FileNumberDataProviderModule.GetValidationItemForIKammer))
            {
                IFileNumber fileNumber = null;

                // A full AKTENZEICHEN entry takes precedence over the separate fields.
                if (filledControls.ContainsKey("AKTENZEICHEN") == true)
                {
                    fileNumber = FileNumberSharedLayerAccess.GetFileNumberByAktenzeichen(filledControls["AKTENZEICHEN"]);
                }

                // The fallback runs only when all three parts are present; AZ_ZUSATZ is not used
                // for the lookup.
                if (fileNumber == null &&
                    (filledControls.ContainsKey("AZ_BEREICH") == true && filledControls.ContainsKey("AZ_BEREICHNR") == true && filledControls.ContainsKey("AZ_JAHR") == true))
                {
                    fileNumber = FileNumberSharedLayerAccess
                        .GetFileNumberByFields(filledControls["AZ_BEREICH"], filledControls["AZ_BEREICHNR"], filledControls["AZ_JAHR"]);
                }

                // present data to result
                var result = new FileNumberValidationItem();
                if (fileNumber != null)
                {
                    result.FileNumber = fileNumber.Identifier;
                    result.Area = fileNumber.Area;
                    result.Number = fileNumber.Number;
                    result.Year = fileNumber.Year;
                    result.Addition = fileNumber.Addition;
                    result.Description = fileNumber.Description;
                }
                else
                {
                    // Thrown when neither lookup path finds a reference, including when none of
                    // the keys were filled in.
                    throw new FileNumberNotFoundException(string.Format("no file number data to fill for documentResult: {0}", documentResult.DocumentNumber));
                }

                return result;
            }
        }

        /// <summary>
        /// Delegates to the lookup by AKTENZEICHEN or area, number and year, and passes its
        /// exception through unchanged.
        /// </summary>
        internal FileNumberValidationItem GetValidationItem(DQToolDocumentResult document, IDictionary<string, string> filledControls)
        {
            using (DmsRecorder.RecordScope(OpCodes.FileNumberDataProviderModule.GetValidationItem))
            {
                return GetValidationItemForIKammer(document, filledControls);
            }
        }

        internal DataSet ProvideDmsData(string property, string changedProperty, IDictionary<string, string> filledControls)
        {
            using (DmsRecorder.RecordScope(OpCodes.FileNumberDataProviderModule.ProvideDmsData, $"{property} - {changedProperty}", property, changedProperty))
            {
                // A null or whitespace property is rejected before any data access.
                if (string.IsNullOrWhiteSpace(property) == true)
                {
                    throw new DQPlugInException("property is <null> or empty");
                }

                if (filledControls == null)
                {
                    throw new DQPlugInException("filledControls is <null>");
                }

                DataSet result = null;

                // Only the AKTENZEICHEN property produces data; any other property returns null.
                // changedProperty is used only for recording.
                if (property == "AKTENZEICHEN")
                {
                    if (filledControls.ContainsKey("AKTENZEICHEN"))
                    {
                        var fileNumber = FileNumberSharedLayerAccess.GetFileNumberByAktenzeichen(filledControls["AKTENZEICHEN"]);
                        // The single match is wrapped in a one-element array so the shared layer
                        // can build the same DataSet shape as for a full list.
                        result = FileNumberSharedLayerAccess.FillFileNumberDataSet(new IFileNumber[1] { fileNumber });
                    }
                    else
                    {
                        // With no entered reference, the full list of file references is returned.
                        result = FileNumberSharedLayerAccess.GetAllFileNumbers();
                    }
                }

                return result;
            }
        }

        internal bool IsDmsProviderDataToLarge(string property, string changedProperty, IDictionary<string, string> filledControls)
        {
            using (DmsRecorder.RecordScope(OpCodes.FileNumberDataProviderModule.IsDmsProviderDataToLarge, $"{property} - {changedProperty}"))
            {
                int anzahlAlleEintraege = FileNumberSharedLayerAccess.GetFileNumberCount();
                // The list counts as too large only when the total strictly exceeds the configured
                // maximum, for example 800 against a limit of 500 gives true, while 500 against
                // 500 gives false.
                return ConfigurationManager.GetConfigurationValue("DQ.ProviderMaxCount") < anzahlAlleEintraege;
            }
        }

        internal DataSet OnBrowsingRequested(string property, IDictionary<string, string> filledControls)
        {
            using (DmsRecorder.RecordScope(OpCodes.FileNumberDataProviderModule.OnBrowsingRequested, $"{property ?? ""}"))
            {
                DataSet result = null;
                var dataBrowseManager = WorkItem.Services.Get<IDataBrowseManager>(true);

                BrowseDialogContextInfo dialogContext = new BrowseDialogContextInfo();
                // This dialog threshold is fixed at 1000 and does not follow the
                // DQ.ProviderMaxCount setting.
                dialogContext.CountThreshold = 1000;
                dialogContext.AllowMultiSelect = false;

                // An already entered reference is passed to the dialog as its initial filter.
                if (filledControls.ContainsKey("AKTENZEICHEN"))
                {
                    var fileNumber = FileNumberSharedLayerAccess.GetFileNumberByAktenzeichen(filledControls["AKTENZEICHEN"]);

                    dialogContext.FilterDto = fileNumber;
                    dialogContext.FilterDtoType = typeof(IFileNumber);
                }

                if (property == "AKTENZEICHEN")
                {
                    dialogContext.SearchContext = AllowedContexts.Nummernkreise;
                    dialogContext.ResultDtoType = typeof(IFileNumber);
                }

                // The context is passed by reference, so the user's selection is read back from
                // dialogContext afterwards.
                dataBrowseManager.StartBrowsing(ref dialogContext);

                if (property == "AKTENZEICHEN")
                {
                    // The cast yields null when nothing was selected or the result is not an
                    // IFileNumber; the method then returns null.
                    var fileNumber = dialogContext.ResultDto as IFileNumber;
                    if (fileNumber != null)
                    {
                        var fileNumberDataSet = FileNumberSharedLayerAccess.FillFileNumberDataSet(new IFileNumber[1] { fileNumber });
                        result = fileNumberDataSet;
                    }
                }
                return result;
            }
        }
        #endregion

        #region private methods

        private void FillIKammerData(DQToolDocumentResult documentResult, FileNumberValidationItem fileNumberValidationItem)
        {
            using (DmsRecorder.RecordScope(OpCodes.FileNumberDataProviderModule.FillIKammerData))
            {
                // Each value falls back to an empty string, so a null item would still produce all
                // six keys with empty values. The shown lookup either returns an item or throws.
                documentResult.Validation.ProposedData.Add("AKTENZEICHEN", fileNumberValidationItem?.FileNumber ?? string.Empty);
                documentResult.Validation.ProposedData.Add("AZ_BEREICH", fileNumberValidationItem?.Area ?? string.Empty);
                documentResult.Validation.ProposedData.Add("AZ_BEREICHNR", fileNumberValidationItem?.Number.ToString() ?? string.Empty);
                documentResult.Validation.ProposedData.Add("AZ_JAHR", fileNumberValidationItem?.Year ?? string.Empty);
                documentResult.Validation.ProposedData.Add("AZ_ZUSATZ", fileNumberValidationItem?.Addition ?? string.Empty);
                documentResult.Validation.ProposedData.Add("AZ_BEZEICHNUNG", fileNumberValidationItem?.Description ?? string.Empty);
            }
        }
        #endregion
    }
}

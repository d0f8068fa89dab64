/*
 * Proposes course (seminar) metadata for a document and answers field-level requests from the
 * quality check tool: list values, a preallocation value, a "too large" check and a browse dialog.
 * Lookups go through SeminarSharedLayerAccess, which returns single ISeminar objects or seminar
 * DataSets. Single results are wrapped in one-element lists so every list answer has the same
 * DataSet shape. Every public and internal entry point runs inside a DmsRecorder scope and records
 * its return value. Other services are resolved lazily from the WorkItem on first use.
 */
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using System.Collections.Generic;
using System.Data;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.Seminar.OpCodes;
using Torderel.PeldeRel.DQTool.Interface.Business;
using Torderel.PeldeRel.Shared.Interfaces.Services.Data;
using Torderel.Framework.WorkItemModel;
using Torderel.PeldeRel.AppComponents.Interfaces.DataBrowseDialog;
using Torderel.PeldeRel.DQTool.PlugIn.Interface;
using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.Seminar.Business
{
    /// <summary>
    /// Holds no per-document state, so one instance can serve many documents; each call gets the
    /// document and the filled controls as arguments.
    /// </summary>
    public class SeminarDataProvider
    {
        /// <summary>
        /// Source of the configuration manager, the DMS data model service and the browse manager,
        /// all of which are looked up through WorkItem.Services.
        /// </summary>
        private WorkItem WorkItem { get; }
        private IDQToolConfigurationManager _configurationManager;
        /// <summary>
        /// Resolved on first access and cached afterwards, so WorkItem must be set before
        /// IsDmsProviderDataToLarge runs.
        /// </summary>
        private IDQToolConfigurationManager ConfigurationManager => _configurationManager ?? (_configurationManager = WorkItem.Services.Get<IDQToolConfigurationManager>());
        /// <summary>
        /// Public setter, so the lookup back end can be replaced after construction; every method
        /// reads it at call time.
        /// </summary>
        public IDQToolSeminarSharedLayerAccess SeminarSharedLayerAccess { get; set; }
        private IDmsDataModelAccessService _dmsDataModelAccessService;
        /// <summary>
        /// Lazy and cached like ConfigurationManager.
        /// </summary>
        private IDmsDataModelAccessService DmsDataModelAccessService => _dmsDataModelAccessService ?? (_dmsDataModelAccessService = WorkItem.Services.Get<IDmsDataModelAccessService>());

        public SeminarDataProvider(IDQToolSeminarSharedLayerAccess seminarSharedLayerAccess, WorkItem workItem)
        {
            SeminarSharedLayerAccess = seminarSharedLayerAccess;
            WorkItem = workItem;
        }

        /// <summary>
        /// Clears the proposed data first, then fills it with four course fields; if no course is
        /// found, the exception propagates and the proposed data stays empty.
        /// </summary>
        public void ProvideProposedData(DQToolDocumentResult doc, IDictionary<string, string> filledControls)
        {
            using (DmsRecorder.RecordScope(Reasons.DQTools, SeminarDataProviderModule.ProvideProposedData, string.Empty, "Torderel.PeldeRel.DQTool.PlugIn", this))
            {
                doc.Validation.ProposedData.Clear();
                var seminarValidationItem = GetValidationItem(doc, filledControls);
                FillIKammerData(doc, seminarValidationItem);
            }
        }
            
        /// <summary>
        /// Decides which course the document belongs to and copies its data into a new
        /// SeminarValidationItem; throws SeminarNotFoundException when nothing resolves.
        /// </summary>
        private SeminarValidationItem GetValidationItemForIKammer(DQToolDocumentResult document, IDictionary<string, string> filledControls)
        {
            using (var scope = DmsRecorder.RecordScope(Reasons.DQTools, SeminarSharedLayerAccessModule.GetValidationItemForIArchiv, string.Empty, "Torderel.PeldeRel.DQTool.PlugIn", this))
            {
                var informationSeminar = new SeminarValidationItem();

                ISeminar seminarInformation = null;

                // The course key wins over the id: when both controls are filled, only the key is
                // looked up.
                if (filledControls.ContainsKey("LEHRGANG_SCHLUESSEL"))
                {
                    seminarInformation =
                        SeminarSharedLayerAccess.GetSeminarByLehrgangSchluessel(filledControls["LEHRGANG_SCHLUESSEL"]);
                }
                else if (informationSeminar.LEHRGANG_SCHLUESSEL != null)
                {
                    seminarInformation =
                        SeminarSharedLayerAccess.GetSeminarByLehrgangSchluessel(informationSeminar.LEHRGANG_SCHLUESSEL);
                }
                else if (filledControls.ContainsKey("LEHRGANG_ID"))
                {
                    seminarInformation = SeminarSharedLayerAccess.GetSeminarByLehrgangId(filledControls["LEHRGANG_ID"]);
                }
                
                // The item's field names map onto ISeminar members as ID from Number, KURZNAME
                // from Name, SCHLUESSEL from Identifier and JAHR from Year.
                if (seminarInformation != null)
                {
                    informationSeminar.LEHRGANG_ID = seminarInformation.Number;
                    informationSeminar.LEHRGANG_KURZNAME = seminarInformation.Name;
                    informationSeminar.LEHRGANG_SCHLUESSEL = seminarInformation.Identifier;
                    informationSeminar.LEHRGANG_JAHR = seminarInformation.Year;
                }
                else
                {
                    // This also covers a document with neither LEHRGANG_SCHLUESSEL nor LEHRGANG_ID
                    // filled, because no lookup runs and seminarInformation stays null.
                    throw new SeminarNotFoundException($"no seminar data to fill for document: {document.DocumentNumber}");
                }

                scope.SetScopeReturnValue(informationSeminar);

                return informationSeminar;
            }
        }

        /// <summary>
        /// Records the resolved item in its own scope; callers depend on it throwing
        /// SeminarNotFoundException just as the inner method does.
        /// </summary>
        internal SeminarValidationItem GetValidationItem(DQToolDocumentResult document, IDictionary<string, string> filledControls)
        {
            using (var scope = DmsRecorder.RecordScope(Reasons.DQTools, SeminarSharedLayerAccessModule.GetValidationItem, string.Empty, "Torderel.PeldeRel.DQTool.PlugIn",
                this))
            {
                var result = GetValidationItemForIKammer(document, filledControls);

                scope.SetScopeReturnValue(result);

                return result;
            }
        }

        /// <summary>
        /// Supplies selection values for a field: a one-row DataSet when the field already holds a
        /// value, otherwise the full list (key field only) or null.
        /// </summary>
        internal DataSet ProvideDmsData(string property, string changedProperty, IDictionary<string, string> filledControls)
        {
            using (var recorderScope =
                DmsRecorder.RecordScope(Reasons.DQTools, SeminarDataProviderModule.ProvideDmsData, property + " - " + changedProperty,
                    "Torderel.PeldeRel.DQTool.PlugIn", this, property, changedProperty))
            {
                DataSet enumerationValues = null;
                // Both checks run before any lookup, so a bad argument throws DQPlugInException
                // even for property names this method does not handle.
                if (string.IsNullOrWhiteSpace(property)) throw new DQPlugInException("property is <null> or empty");
                if (filledControls == null) throw new DQPlugInException("filledControls is <null>");

                switch (property)
                {
                    // With a key filled, the result is limited to that one course; with no key,
                    // all courses are returned, which is the case IsDmsProviderDataToLarge guards.
                    case "LEHRGANG_SCHLUESSEL":
                        {
                            if (filledControls.ContainsKey("LEHRGANG_SCHLUESSEL"))
                            {
                                var seminarInformation = SeminarSharedLayerAccess.GetSeminarByLehrgangSchluessel(filledControls["LEHRGANG_SCHLUESSEL"]);
                                IList<ISeminar> seminarInformationLIst = new List<ISeminar>();
                                seminarInformationLIst.Add(seminarInformation);
                                enumerationValues = SeminarSharedLayerAccess.FillSeminarDataSet(seminarInformationLIst);
                            }
                            else
                            {
                                enumerationValues = SeminarSharedLayerAccess.GetAllSeminars();
                            }
                            break;
                        }
                    // Unlike the key field, an empty id field gives no list: enumerationValues
                    // stays null.
                    case "LEHRGANG_ID":
                        {
                            if (filledControls.ContainsKey("LEHRGANG_ID"))
                            {
                                var seminarInformation = SeminarSharedLayerAccess.GetSeminarByLehrgangId(filledControls["LEHRGANG_ID"]);
                                IList<ISeminar> seminarInformationList = new List<ISeminar>();
                                seminarInformationList.Add(seminarInformation);
                                enumerationValues = SeminarSharedLayerAccess.FillSeminarDataSet(seminarInformationList);
                            }
                            break;
                        }
                }

                recorderScope.SetScopeReturnValue(enumerationValues);
                return enumerationValues;
            }
        }

        /// <summary>
        /// Checks the same preconditions as ProvideDmsData, then returns null for every property,
        /// including LEHRGANG_SCHLUESSEL.
        /// </summary>
        internal string GetPreallocationData(string property, string changedProperty, IDictionary<string, string> filledControls)
        {
            using (var recorderScope =
                DmsRecorder.RecordScope(Reasons.DQTools, SeminarDataProviderModule.GetPreallocationData,
                    property + " - " + changedProperty, "Torderel.PeldeRel.DQTool.PlugIn", this))
            {
                string dmsData = null;
                if (string.IsNullOrWhiteSpace(property)) throw new DQPlugInException("property is <null> or empty");
                if (filledControls == null) throw new DQPlugInException("filledControls is <null>");

                switch (property)
                {
                    case "LEHRGANG_SCHLUESSEL":
                        {
                            break;
                        }
                }

                recorderScope.SetScopeReturnValue(dmsData);
                return dmsData;
            }
        }

        /// <summary>
        /// Reports whether the full course list would exceed the configured DQ.ProviderMaxCount, so
        /// the caller can choose between a list and browsing.
        /// </summary>
        internal bool IsDmsProviderDataToLarge(string property, string changedProperty, IDictionary<string, string> filledControls)
        {
            using (var recorderScope =
                DmsRecorder.RecordScope(Reasons.DQTools, SeminarDataProviderModule.IsDmsProviderDataToLarge, property + " - " + changedProperty, "Torderel.PeldeRel.DQTool.PlugIn", this))
            {
                bool dmsData = false;
                if (string.IsNullOrWhiteSpace(property)) throw new DQPlugInException("property is <null> or empty");
                if (filledControls == null) throw new DQPlugInException("filledControls is <null>");

                // Properties other than LEHRGANG_SCHLUESSEL keep a count of 0 and so never count
                // as too large unless the configured maximum is negative.
                int seminarCount = 0;
                switch (property)
                {
                    case "LEHRGANG_SCHLUESSEL":
                        {
                            seminarCount = SeminarSharedLayerAccess.GetAllSeminarsCount();
                            break;
                        }
                }

                // The comparison is strict. With a maximum of 500, a count of 1200 gives true,
                // while a count of exactly 500 gives false.
                if (ConfigurationManager.GetConfigurationValue("DQ.ProviderMaxCount") < seminarCount) dmsData = true;

                recorderScope.SetScopeReturnValue(dmsData);
                return dmsData;
            }
        }

        /// <summary>
        /// Opens the browse dialog for a single course and returns the chosen course as a one-row
        /// DataSet, or null if nothing usable was picked.
        /// </summary>
        internal DataSet OnBrowsingRequested(string property, IDictionary<string, string> filledControls)
        {
            using (var recorderScope = DmsRecorder.RecordScope(Reasons.DQTools, SeminarDataProviderModule.OnBrowsingRequested, property ?? string.Empty, "Torderel.PeldeRel.DQTool.PlugIn", this))
            {
                DataSet dmsData = null;
                // filledControls is used without a null check here, so callers must pass a
                // dictionary.
                var dataBrowseManager = WorkItem.Services.Get<IDataBrowseManager>();
                var browseDialogContextInfo = new BrowseDialogContextInfo();

                // These settings allow one selection only and pass a threshold of 1000 to the
                // dialog, independent of DQ.ProviderMaxCount.
                browseDialogContextInfo.CountThreshold = 1000;
                browseDialogContextInfo.AllowMultiSelect = false;

                // The filter is set from a filled key for any property, before the switch below,
                // so the dialog opens filtered on the current course.
                if (filledControls.ContainsKey("LEHRGANG_SCHLUESSEL"))
                {
                    var seminarInformation = SeminarSharedLayerAccess.GetSeminarByLehrgangSchluessel(
                        filledControls["LEHRGANG_SCHLUESSEL"]);
                    browseDialogContextInfo.FilterDto = seminarInformation;
                    browseDialogContextInfo.FilterDtoType = typeof(ISeminar);
                }

                // Search context and result type are set only for LEHRGANG_SCHLUESSEL; any other
                // property reaches StartBrowsing with just the filter and the selection settings.
                switch (property)
                {
                    case "LEHRGANG_SCHLUESSEL":
                        {
                            browseDialogContextInfo.SearchContext = AllowedContexts.AcDq;
                            browseDialogContextInfo.ResultDtoType = typeof(ISeminar);
                            break;
                        }
                }

                // Passed by ref, so the manager can replace the context object; ResultDto is read
                // from the variable after the call.
                dataBrowseManager.StartBrowsing(ref browseDialogContextInfo);

                switch (property)
                {
                    case "LEHRGANG_SCHLUESSEL":
                    {
                        // A cancelled dialog or a result of another type fails the pattern match
                        // and leaves dmsData null.
                        if (browseDialogContextInfo.ResultDto is ISeminar seminarInformation)
                        {
                            IList<ISeminar> seminarInformationLIst = new List<ISeminar>();
                            seminarInformationLIst.Add(seminarInformation);
                            dmsData = SeminarSharedLayerAccess.FillSeminarDataSet(seminarInformationLIst);
                        }

                        break;
                    }
                }

                recorderScope.SetScopeReturnValue(dmsData);
                return dmsData;
            }
        }

        /// <summary>
        /// Copies the four validated course values into the document's proposed data under the same
        /// keys the controls use.
        /// </summary>
        private void FillIKammerData(DQToolDocumentResult doc, SeminarValidationItem seminarValidationItem)
        {
            using (DmsRecorder.RecordScope(Reasons.DQTools, SeminarDataProviderModule.FillIArchivData, string.Empty, "Torderel.PeldeRel.DQTool.PlugIn", this))
            {
                // Runs right after ProvideProposedData has cleared ProposedData, so these entries
                // start from an empty collection.
                doc.Validation.ProposedData.Add("LEHRGANG_ID", seminarValidationItem.LEHRGANG_ID);
                doc.Validation.ProposedData.Add("LEHRGANG_KURZNAME", seminarValidationItem.LEHRGANG_KURZNAME);
                doc.Validation.ProposedData.Add("LEHRGANG_SCHLUESSEL", seminarValidationItem.LEHRGANG_SCHLUESSEL);
                doc.Validation.ProposedData.Add("LEHRGANG_JAHR", seminarValidationItem.LEHRGANG_JAHR);
            }
        }
    }
}

/*
 * Runs six file-number checks in a fixed order. Each check reads its affected documents as rows
 * keyed by column name and builds a document result holding the document identifiers, a validation
 * item, an error text, an issue key and the incorrect fields. It then hands the result to the
 * shared issue-document holder under the plug-in id. A row that fails while being mapped is
 * logged, and its exception is collected on the plug-in status, so the remaining rows still run.
 * Four checks call the proposed-data provider at once to attach a correction; the other two only
 * set the provider. Database access and the holder service are created on first use from the work
 * item.
 */
using System;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.FileNumber.Data;
using Torderel.PeldeRel.DQTool.Interface.Business;
using Torderel.PeldeRel.DQTool.PlugIn.Interface;
using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.FileNumber.OpCodes;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.Framework.WorkItemModel;
using System.Collections.Generic;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.FileNumber.Business
{
    /// <summary>
    /// Holds no per-run result state of its own: results go to the holder service and failures to
    /// the plug-in status, so running the scenarios twice adds every issue twice.
    /// </summary>
    public class FileNumberIssueManager
    {
        /// <summary>
        /// Created on first access and bound to WorkItem, so the constructor must have stored the
        /// work item before any scenario runs.
        /// </summary>
        private DataBaseAccess _dataBaseAccess;
        private DataBaseAccess DataBaseAccess
        {
            get
            {
                return _dataBaseAccess ?? (_dataBaseAccess = new DataBaseAccess(this.WorkItem));
            }
        }
        /// <summary>
        /// Used only by IsPreallocationValid to check whether a typed file number exists.
        /// </summary>
        private IDQToolFileNumberSharedLayerAccess FileNumberSharedLayerAccess { get; }
        private IDQToolIssueDocumentHolderService _issueDocumentHolderService;
        /// <summary>
        /// Resolved from the work item's services on the first call and cached afterwards, so every
        /// scenario adds to the same holder instance.
        /// </summary>
        private IDQToolIssueDocumentHolderService IssueDocumentHolderService
        {
            get
            {
                return _issueDocumentHolderService ?? (_issueDocumentHolderService = this.WorkItem.Services.Get<IDQToolIssueDocumentHolderService>(true));
            }
        }
        private WorkItem WorkItem { get; }
        /// <summary>
        /// Its ProvideProposedData method is assigned as the ProposedDataProvider delegate on every
        /// validation item built here.
        /// </summary>
        private FileNumberDataProvider FileNumberDataProvider { get; }
        /// <summary>
        /// Passed to every database read and collects the exceptions caught per row, so callers can
        /// inspect failures after the run.
        /// </summary>
        private DQToolPlugInStatus PlugInStatus { get; }


        /// <summary>
        /// Only stores its arguments; database access and the holder service are not touched until
        /// a scenario or property first needs them.
        /// </summary>
        public FileNumberIssueManager(WorkItem workItem, FileNumberDataProvider fileNumberDataProvider, IDQToolFileNumberSharedLayerAccess fileNumberSharedLayerAccess, DQToolPlugInStatus status)
        {
            this.WorkItem = workItem;
            this.FileNumberDataProvider = fileNumberDataProvider;
            this.FileNumberSharedLayerAccess = fileNumberSharedLayerAccess;
            this.PlugInStatus = status;
        }

        /// <summary>
        /// The six scenarios run one after another. Each read happens outside the per-row try, so
        /// an exception from a read ends this method and skips the scenarios that follow it.
        /// </summary>
        internal void ExecuteAllScenarios()
        {
            ExecuteAllSingleKeyFieldsAreEmptyScenario();
            ExecuteSomeSingleKeyFieldsAreEmptyScenario();
            ExecuteOnlyDescriptionIsDifferentScenario();
            ExecuteAdditionIsDifferentScenario();
            ExecuteSingleKeyFieldsAreDifferentToCombinedField();
            ExecuteFileNumberNotFoundScenario();
        }

        private void ExecuteAllSingleKeyFieldsAreEmptyScenario()
        {
            using (DmsRecorder.RecordScope(Reasons.MethodActivity, FileNumberIssueManagerModule.ExecuteAllSingleKeyFieldsAreEmptyScenario, string.Empty, "Torderel.PeldeRel.DQTool.PlugIn", this))
            {
                // Each row is a column-name-to-value map that must carry at least ERRORCODE,
                // AKTENZEICHEN and XXSYSID for mapping and texts to succeed.
                IList<IDictionary<string, string>> issues = this.DataBaseAccess.ReadAllSingleKeyFieldsAreEmptyDocuments(this.PlugInStatus);

                foreach (IDictionary<string, string> issue in issues)
                {
                    // Declared outside the try so the catch block can report which document
                    // failed; it stays null when MapStandardFields throws.
                    DQToolDocumentResult result = null;
                    try
                    {
                        result = MapStandardFields(issue);

                        // Validation must exist before AddIncorrectFields runs, because that
                        // method writes into Validation.IncorrectData.
                        result.Validation = new DQToolValidationItem() { ProposedDataProvider = FileNumberDataProvider.ProvideProposedData };

                        result = AddIncorrectFields(result, issue);

                        var errorCode = issue["ERRORCODE"];
                        // Three outcomes: TF1.1 is marked Matching and gets a proposal from the
                        // combined file number, TF1.2 is marked NotMatching with no proposal, and
                        // any other code gets the generic NotMatching text.
                        if (errorCode == "TF1.1")
                        {
                            result.Validation.ValidationType = DQToolValidationType.Matching;

                            result.Validation.ErrorText = "Die Einzelfelder des Aktenzeichens '" + issue["AKTENZEICHEN"] + "' sind leer, die Beschreibung stimmt überein.";
                            result.IssueKeys.Add("FileNumberAllKeysAreEmptyButDescriptionIsEqual");
                            // Calls the provider right away with the AKTENZEICHEN value, so the
                            // proposal is attached to the result before it is handed to the
                            // holder.
                            result.Validation.ProposedDataProvider(result, new Dictionary<string, string>() { { "AKTENZEICHEN", issue["AKTENZEICHEN"] } });
                        }
                        else if (errorCode == "TF1.2")
                        {
                            result.Validation.ValidationType = DQToolValidationType.NotMatching;
                            result.Validation.ErrorText = "Die Einzelfelder des Aktenzeichens '" + issue["AKTENZEICHEN"] + "' sind leer, die Beschreibung stimmt nicht überein.";
                            result.IssueKeys.Add("FileNumberAllKeysAreEmptyButDescriptionIsDifferent");
                        }
                        else
                        {
                            result.Validation.ValidationType = DQToolValidationType.NotMatching;
                            result.Validation.ErrorText = "Die Einzelfelder des Aktenzeichens '" + issue["AKTENZEICHEN"] + "' sind leer.";
                            result.IssueKeys.Add("FileNumberAllKeysAreEmpty");
                        }

                        // Reached only after every earlier step succeeded; a throw anywhere above
                        // means the document is logged as failed and never added.
                        this.IssueDocumentHolderService.AddIssueDocument(PlugInInfo.Id, result);
                    }
                    catch (Exception ex)
                    {
                        this.HandleSzenarioException(ex, FileNumberIssueManagerModule.ExecuteAllSingleKeyFieldsAreEmptyScenario, 1, result);
                    }
                }
            }
        }

        private void ExecuteSomeSingleKeyFieldsAreEmptyScenario()
        {
            using (DmsRecorder.RecordScope(Reasons.MethodActivity, FileNumberIssueManagerModule.ExecuteSomeSingleKeyFieldsAreEmptyScenario, string.Empty, "Torderel.PeldeRel.DQTool.PlugIn", this))
            {
                IList<IDictionary<string, string>> issues = this.DataBaseAccess.ReadSomeSingleKeyFieldsAreEmptyDocuments(this.PlugInStatus);

                foreach (IDictionary<string, string> issue in issues)
                {
                    DQToolDocumentResult result = null;
                    try
                    {
                        // Rows whose ERRORCODE is anything other than TF2 are skipped with no
                        // result and no logged error.
                        if (issue["ERRORCODE"] == "TF2")
                        {
                            result = MapStandardFields(issue);

                            result.Validation = new DQToolValidationItem() { ProposedDataProvider = FileNumberDataProvider.ProvideProposedData };

                            result = AddIncorrectFields(result, issue);

                            // Marked Matching, and a proposal derived from AKTENZEICHEN is
                            // attached just below, as in the TF1.1 branch.
                            result.Validation.ValidationType = DQToolValidationType.Matching;
                            result.Validation.ErrorText = "Einige Einzelfelder des Aktenzeichens '" + issue["AKTENZEICHEN"] + "' sind leer.";
                            result.IssueKeys.Add("FileNumberSomeKeysAreEmpty");
                            result.Validation.ProposedDataProvider(result, new Dictionary<string, string>() { { "AKTENZEICHEN", issue["AKTENZEICHEN"] } });

                            this.IssueDocumentHolderService.AddIssueDocument(PlugInInfo.Id, result);
                        }
                    }
                    catch (Exception ex)
                    {
                        // The result is null here when mapping failed, and it is always null for a
                        // skipped row, although a skipped row cannot throw.
                        this.HandleSzenarioException(ex, FileNumberIssueManagerModule.ExecuteSomeSingleKeyFieldsAreEmptyScenario, 2, result);
                    }
                }
            }
        }

        private void ExecuteOnlyDescriptionIsDifferentScenario()
        {
            using (DmsRecorder.RecordScope(Reasons.MethodActivity, FileNumberIssueManagerModule.ExecuteOnlyDescriptionIsDifferentScenario, string.Empty, "Torderel.PeldeRel.DQTool.PlugIn", this))
            {
                IList<IDictionary<string, string>> issues = this.DataBaseAccess.ReadOnlyDescriptionIsDifferentDocuments(this.PlugInStatus);

                foreach (IDictionary<string, string> issue in issues)
                {
                    DQToolDocumentResult result = null;
                    try
                    {
                        result = MapStandardFields(issue);

                        result.Validation = new DQToolValidationItem() { ProposedDataProvider = FileNumberDataProvider.ProvideProposedData };

                        result = AddIncorrectFields(result, issue);

                        // Only the description differs, so the combined file number is taken as
                        // the key for the proposed correction.
                        result.Validation.ValidationType = DQToolValidationType.Matching;
                        result.Validation.ErrorText = "Die Beschreibung des Aktenzeichens '" + issue["AKTENZEICHEN"] + "' stimmt nicht überein.";
                        result.IssueKeys.Add("FileNumberOnlyDescriptionIsDifferent");
                        result.Validation.ProposedDataProvider(result, new Dictionary<string, string>() { { "AKTENZEICHEN", issue["AKTENZEICHEN"] } });

                        this.IssueDocumentHolderService.AddIssueDocument(PlugInInfo.Id, result);
                    }
                    catch (Exception ex)
                    {
                        this.HandleSzenarioException(ex, FileNumberIssueManagerModule.ExecuteOnlyDescriptionIsDifferentScenario, 3, result);
                    }
                }
            }
        }

        private void ExecuteAdditionIsDifferentScenario()
        {
            using (DmsRecorder.RecordScope(Reasons.MethodActivity, FileNumberIssueManagerModule.ExecuteAdditionIsDifferentScenario, string.Empty, "Torderel.PeldeRel.DQTool.PlugIn", this))
            {
                IList<IDictionary<string, string>> issues = this.DataBaseAccess.ReadAdditionIsDifferentDocuments(this.PlugInStatus);

                foreach (IDictionary<string, string> issue in issues)
                {
                    DQToolDocumentResult result = null;
                    try
                    {
                        result = MapStandardFields(issue);

                        result.Validation = new DQToolValidationItem() { ProposedDataProvider = FileNumberDataProvider.ProvideProposedData };

                        result = AddIncorrectFields(result, issue);

                        // Here the correction is derived from the single fields rather than the
                        // combined number, because the difference lies in the addition.
                        result.Validation.ValidationType = DQToolValidationType.Matching;
                        result.Validation.ErrorText = "Der Zusatz des Aktenzeichens '" + issue["AKTENZEICHEN"] + "' stimmt nicht überein.";
                        result.IssueKeys.Add("FileNumberAdditionIsDifferent");
                        // AZ_BEREICH, AZ_BEREICHNR and AZ_JAHR must all be present in the row; a
                        // missing one makes the indexer throw, and the row is logged as failed.
                        result.Validation.ProposedDataProvider(result, new Dictionary<string, string>() { { "AZ_BEREICH", issue["AZ_BEREICH"] }, { "AZ_BEREICHNR", issue["AZ_BEREICHNR"] }, { "AZ_JAHR", issue["AZ_JAHR"] } });

                        this.IssueDocumentHolderService.AddIssueDocument(PlugInInfo.Id, result);
                    }
                    catch (Exception ex)
                    {
                        this.HandleSzenarioException(ex, FileNumberIssueManagerModule.ExecuteAdditionIsDifferentScenario, 4, result);
                    }
                }
            }
        }

        private void ExecuteSingleKeyFieldsAreDifferentToCombinedField()
        {
            using (DmsRecorder.RecordScope(Reasons.MethodActivity, FileNumberIssueManagerModule.ExecuteSingleKeyFieldsAreDifferentToCombinedField, string.Empty, "Torderel.PeldeRel.DQTool.PlugIn", this))
            {
                IList<IDictionary<string, string>> issueDocuments = DataBaseAccess.ReadSingleKeyFieldsAreDifferentToCombinedFieldDocuments(this.PlugInStatus);
                foreach (IDictionary<string, string> issueDocument in issueDocuments)
                {
                    DQToolDocumentResult documentResult = null;
                    try
                    {
                        // The validation item is built complete before mapping. It is NotMatching
                        // and its provider is never called, so no proposal is attached in this
                        // scenario.
                        var validationItem = new DQToolValidationItem
                        {
                            ValidationType = DQToolValidationType.NotMatching,
                            ErrorText = "Die Einzelfelder des Aktenzeichens '" + issueDocument["AKTENZEICHEN"] + "' sind inkonsistent zum Aktenzeichen.",
                            ProposedDataProvider = FileNumberDataProvider.ProvideProposedData,
                        };
                        documentResult = MapStandardFields(issueDocument);
                        documentResult.IssueKeys.Add("FileNumberKeysAreDifferent");
                        // Assigned before AddIncorrectFields, which needs Validation to be
                        // non-null to fill IncorrectData.
                        documentResult.Validation = validationItem;
                        documentResult = AddIncorrectFields(documentResult, issueDocument);
                        IssueDocumentHolderService.AddIssueDocument(PlugInInfo.Id, documentResult);
                    }
                    catch (Exception ex)
                    {
                        HandleSzenarioException(ex, FileNumberIssueManagerModule.ExecuteSingleKeyFieldsAreDifferentToCombinedField, 5, documentResult);
                    }
                }
            }
        }

        private void ExecuteFileNumberNotFoundScenario()
        {
            using (DmsRecorder.RecordScope(Reasons.MethodActivity, FileNumberIssueManagerModule.ExecuteFileNumberNotFoundScenario, string.Empty, "Torderel.PeldeRel.DQTool.PlugIn", this))
            {
                IList<IDictionary<string, string>> issueDocuments = DataBaseAccess.ReadNotFoundFileNumberDocuments(this.PlugInStatus);
                foreach (IDictionary<string, string> issueDocument in issueDocuments)
                {
                    DQToolDocumentResult documentResult = null;
                    try
                    {
                        // Same pattern as the inconsistent-fields scenario: NotMatching, the
                        // provider is only stored, and no proposal is computed.
                        var validationItem = new DQToolValidationItem
                        {
                            ValidationType = DQToolValidationType.NotMatching,
                            ErrorText = "Das Aktenzeichen '" + issueDocument["AKTENZEICHEN"] + "' konnte nicht gefunden werden.",
                            ProposedDataProvider = FileNumberDataProvider.ProvideProposedData,
                        };
                        documentResult = MapStandardFields(issueDocument);
                        documentResult.IssueKeys.Add("FileNumberNotFound");
                        documentResult.Validation = validationItem;
                        documentResult = AddIncorrectFields(documentResult, issueDocument);
                        IssueDocumentHolderService.AddIssueDocument(PlugInInfo.Id, documentResult);
                    }
                    catch (Exception ex)
                    {
                        HandleSzenarioException(ex, FileNumberIssueManagerModule.ExecuteFileNumberNotFoundScenario, 6, documentResult);
                    }
                }
            }

        }


        /// <summary>
        /// Returns true for any property other than AKTENZEICHEN. For AKTENZEICHEN it returns false
        /// only when the shared layer finds no file number; for example, ("AZ_JAHR", "abc") gives
        /// true, and ("AKTENZEICHEN", v) gives false when the lookup for v returns null.
        /// </summary>
        internal bool IsPreallocationValid(string propertyName, string value)
        {
            using (var ps = DmsRecorder.RecordScope(Reasons.MethodActivity, FileNumberIssueManagerModule.IsPreallocationValid, string.Empty, "Torderel.PeldeRel.DQTool.PlugIn", this))
            {
                var isValid = true;
                if (propertyName == "AKTENZEICHEN")
                {
                    if (this.FileNumberSharedLayerAccess.GetFileNumberByAktenzeichen(value) == null)
                    {
                        isValid = false;
                    }
                }

                // Records the result in the trace scope before returning.
                ps.SetScopeReturnValue(isValid);
                return isValid;
            }
        }
        #region Helper Methods

        /// <summary>
        /// Adds an editable property item for each file-number column the row actually contains, so
        /// a row without AZ_ZUSATZ gets no AZ_ZUSATZ entry. Returns the same result instance it was
        /// given.
        /// </summary>
        private DQToolDocumentResult AddIncorrectFields(DQToolDocumentResult documentResult, IDictionary<string, string> issues)
        {
            using (DmsRecorder.RecordScope(Reasons.MethodActivity, FileNumberIssueManagerModule.AddIncorrectFields, string.Empty, "Torderel.PeldeRel.DQTool.PlugIn", this))
            {
                if (issues.ContainsKey("AKTENZEICHEN"))
                {
                    // The file number alone is restricted to a specified set of values and is set
                    // up with a drop-down for manual cleansing.
                    var aktenzeichenPropertyItem = DQToolPropertyItem.CreatePropertyItem("Aktenzeichen:", issues["AKTENZEICHEN"], true, DQToolPreallocationMode.RequiresSpecifiedSetOfValues, true, 1, true, true, true);

                    //Add custom visible Column
                    aktenzeichenPropertyItem.VisibleColumnsInManualCleansingDropDown.Add("AKTENZEICHEN");
                    // Pairs with the visible column above, so the drop-down both shows and takes
                    // its value from the AKTENZEICHEN column.
                    aktenzeichenPropertyItem.ValueColumn = "AKTENZEICHEN";
                    documentResult.Validation.IncorrectData.Add("AKTENZEICHEN", aktenzeichenPropertyItem);
                }

                // The single fields accept any value, unlike the combined file number.
                if (issues.ContainsKey("AZ_BEREICH"))
                    documentResult.Validation.IncorrectData.Add("AZ_BEREICH", DQToolPropertyItem.CreatePropertyItem("AZ-Bereich:", issues["AZ_BEREICH"], false, DQToolPreallocationMode.RequiresAnyValue, false, 0, true, true, false));

                if (issues.ContainsKey("AZ_BEREICHNR"))
                    documentResult.Validation.IncorrectData.Add("AZ_BEREICHNR", DQToolPropertyItem.CreatePropertyItem("AZ-Nummer:", issues["AZ_BEREICHNR"], false, DQToolPreallocationMode.RequiresAnyValue, false, 0, true, true, false));

                if (issues.ContainsKey("AZ_JAHR"))
                    documentResult.Validation.IncorrectData.Add("AZ_JAHR", DQToolPropertyItem.CreatePropertyItem("AZ-Jahr:", issues["AZ_JAHR"], false, DQToolPreallocationMode.RequiresAnyValue, false, 0, true, true, false));

                if (issues.ContainsKey("AZ_ZUSATZ"))
                    documentResult.Validation.IncorrectData.Add("AZ_ZUSATZ", DQToolPropertyItem.CreatePropertyItem("AZ-Zusatz:", issues["AZ_ZUSATZ"], false, DQToolPreallocationMode.RequiresAnyValue, false, 0, true, true, false));

                if (issues.ContainsKey("AZ_BEZEICHNUNG"))
                    documentResult.Validation.IncorrectData.Add("AZ_BEZEICHNUNG", DQToolPropertyItem.CreatePropertyItem("AZ-Beschreibung:", issues["AZ_BEZEICHNUNG"], false, DQToolPreallocationMode.RequiresAnyValue, false, 0, true, true, false));

                return documentResult;
            }
        }

        /// <summary>
        /// Builds a fresh result on every call. Optional identifiers are copied only when their
        /// columns exist. DOKU_NR is kept only if it parses as an int, while XXSYSID is mandatory.
        /// </summary>
        private DQToolDocumentResult MapStandardFields(IDictionary<string, string> issueDocument)
        {
            using (var ps = DmsRecorder.RecordScope(Reasons.MethodActivity, FileNumberIssueManagerModule.MapStandardFields, string.Empty, "Torderel.PeldeRel.DQTool.PlugIn", this))
            {
                DQToolDocumentResult docResult = new DQToolDocumentResult();

                if (issueDocument.ContainsKey("DDCNAME"))
                {
                    docResult.DDCName = issueDocument["DDCNAME"];
                }

                // For example, "00042" gives 42; "A12" or a missing column leaves DocumentNumber
                // at its default, without raising an error.
                if (issueDocument.ContainsKey("DOKU_NR") && int.TryParse(issueDocument["DOKU_NR"], out int documentNumber))
                {
                    docResult.DocumentNumber = documentNumber;
                }

                if (issueDocument.ContainsKey("XHDOC"))
                {
                    docResult.XHDoc = issueDocument["XHDOC"];
                }

                if (issueDocument.ContainsKey("UNIQUE_DOK_ID"))
                {
                    docResult.UniqueDocId = issueDocument["UNIQUE_DOK_ID"];
                }

                // XXSYSID must be present and parse as an int; otherwise the row is rejected. For
                // "abc" the exception message names the document number parsed above, or its
                // default when DOKU_NR was unusable.
                if (issueDocument.ContainsKey("XXSYSID") && int.TryParse(issueDocument["XXSYSID"], out int xxsysid))
                {
                    docResult.XXSysId = xxsysid;
                }
                else
                {
                    throw new DQPlugInException(string.Format("Document '{0}' has no XXSYSID", docResult.DocumentNumber));
                }

                // Uses the same plug-in id under which the scenarios later add the result to the
                // holder.
                docResult.PlugInId = PlugInInfo.Id;

                ps.SetScopeReturnValue(docResult);

                return docResult;
            }
        }

        /// <summary>
        /// Collects the exception on the plug-in status and records an error line. For example,
        /// scenario 5, document 1234 and message "x" produce "Error in Szenario '5' on document:
        /// '1234' - x".
        /// </summary>
        private void HandleSzenarioException(Exception exception, OPCode opCode, int scenario, DQToolDocumentResult documentResult)
        {
            using (DmsRecorder.RecordScope(Reasons.MethodActivity, FileNumberIssueManagerModule.HandleSzenarioException, $"{scenario}", "Torderel.PeldeRel.DQTool.PlugIn", this))
            {
                this.PlugInStatus.PlugInExceptions.Add(exception);
                // A null documentResult, which happens when mapping threw, is reported with a
                // fixed placeholder instead of a document number.
                DmsRecorder.RecordError(opCode, $"Error in Szenario '{scenario}' on document: '{documentResult?.DocumentNumber.ToString() ?? "unkown"}' - {exception.Message}");
            }
        }
        #endregion
    }

    /// <summary>
    /// Carries only a message, which is passed straight to the base Exception.
    /// </summary>
    public class FileNumberNotFoundException : Exception
    {
        public FileNumberNotFoundException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// Holds one file number split into its parts; Number is an int, while Year and the other parts
    /// are strings.
    /// </summary>
    internal class FileNumberValidationItem
    {
        internal string FileNumber { get; set; }
        internal string Area { get; set; }
        internal int Number { get; set; }
        internal string Year { get; set; }
        internal string Addition { get; set; }
        internal string Description { get; set; }
    }
}

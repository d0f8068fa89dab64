/*
 * Turns rows that the database layer reports as client mismatches into issue documents for the
 * data-quality tool, and later fills in proposed client data for them. Four Execute methods each
 * read one scenario's rows and map the standard document fields. Each then attaches a validation
 * item holding the client fields and registers the result with the shared issue holder under this
 * plug-in's id. Rows judged Definite also get an entry in the caller's automationData dictionary,
 * naming the client number or id to use. SetProposedData must run after the Execute methods with
 * that same dictionary: it calls the stored provider for each Definite group's first document and
 * copies the outcome to the rest of the group. Errors go into the shared PlugInStatus instead of
 * stopping a run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Torderel.PeldeRel.DQTool.PlugIn.Interface;
using Torderel.PeldeRel.DQTool.PlugIn.Interface.Helper;
using Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation;
using DmsRecorder = Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.DmsRecorder;
using Torderel.PeldeRel.Shared.Interfaces.DomainModel;
using Torderel.Framework.WorkItemModel;
using Torderel.Framework.Diagnostics.RealTimeTracing;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.Mandant.OpCodes;
using Torderel.PeldeRel.DQTool.Interface.Business;
using Torderel.PeldeRel.DQTool.Bo.PlugIn.Mandant.Data;
using Torderel.PeldeRel.Shared.Saperion.Data;
using Torderel.PeldeRel.Shared.Interfaces;

namespace Torderel.PeldeRel.DQTool.Bo.PlugIn.Mandant.Business
{
  /// <summary>
  /// Holds no issue data of its own. Results go to the issue holder service and the caller's
  /// automation dictionary, and errors go to PlugInStatus, which the caller passes in and reads
  /// afterwards.
  /// </summary>
  public class MandantIssueManager
  {
    #region Datamember
    /// <summary>
    /// Backing caches for the lazily created properties below. Each stays null until its property
    /// is first read and is then reused for the life of this manager.
    /// </summary>
    private DataBaseAccess _dataBaseAccess;
    private IDQToolIssueDocumentHolderService _issueDocumentHolderService;
    private IDmsConfigurationHandler _dmsConfigurationHandler = null;
    private IDQToolSystemManager _systemManager;
    #endregion

    #region Properties

    /// <summary>
    /// Returns the right dataaccess object for this issue manager
    /// </summary>
    private DataBaseAccess DataBaseAccess
    {
      get
      {
        // Created on first use from WorkItem, so WorkItem must already be set; the constructor
        // stores it before any method can run.
        return _dataBaseAccess ?? (_dataBaseAccess = new DataBaseAccess(WorkItem));
      }
    }

    /// <summary>
    /// returns the documentstore for this plugin
    /// </summary>
    private IDQToolMandantSharedLayerAccess MandantSharedLayerAccess
    {
      get;
    }

    /// <summary>
    /// returns the issue check service
    /// </summary>
    private IDQToolIssueDocumentHolderService IssueDocumentHolderService
    {
      get
      {
        // Looked up from the work item's services once and then cached. All Execute methods and
        // SetProposedData share this one holder, keyed by the plug-in id from the resources.
        return _issueDocumentHolderService ?? (_issueDocumentHolderService = WorkItem.Services.Get<IDQToolIssueDocumentHolderService>());
      }
    }

    /// <summary>
    /// retuns the systemmanager for checking systemrelated dependencies
    /// </summary>
    private IDQToolSystemManager SystemManager
    {
      get
      {
        // Cached after the first lookup, because AddIncorrectFields queries it for every issue
        // row.
        return _systemManager ?? (_systemManager = WorkItem.Services.Get<IDQToolSystemManager>());
      }
    }

    /// <summary>
    /// Returns the dmsConfigurationHandler for the databaseaccess classes.
    /// </summary>
    private IDmsConfigurationHandler DmsConfigurationHandler
    {
      get
      {
        return _dmsConfigurationHandler ?? (_dmsConfigurationHandler = DmsServiceProvider.GetService<IDmsConfigurationHandler>((string)null));
      }
    }

    /// <summary>
    /// Provides the current workitem
    /// </summary>
    private WorkItem WorkItem
    {
      get;
    }

    /// <summary>
    /// the mandantdataprovider
    /// </summary>
    private MandantDataProvider MandantDataProvider
    {
      get;
    }

    /// <summary>
    /// provides the plugin status
    /// </summary>
    private DQToolPlugInStatus PlugInStatus
    {
      get;
    }

    #endregion

    #region C´tor

    /// <summary>
    /// creates a new instance of the <see cref="MandantIssueManager"/> class
    /// </summary>
    /// <param name="workItem"></param>
    /// <param name="status"></param>
    public MandantIssueManager(WorkItem workItem, MandantDataProvider mandantDataProvider, IDQToolMandantSharedLayerAccess mandantSharedLayerAccess, DQToolPlugInStatus status)
    {
      // Only stores the dependencies; nothing is read or queried until a method runs. PlugInStatus
      // is shared with the caller, who sees the exceptions and the HasErrors flag collected here.
      WorkItem = workItem;
      MandantDataProvider = mandantDataProvider;
      MandantSharedLayerAccess = mandantSharedLayerAccess;
      PlugInStatus = status;
    }
    #endregion
    #region Methods
    /// <summary>
    /// Szenario Mandant 7
    /// </summary>
    /// <param name="automationData"></param>
    internal void ExecuteSzenarioMandantFehlerNr7(ref IDictionary<DQToolDocumentResult, IDictionary<string, string>> automationData)
    {
      // The recorder scope wraps the whole run and is disposed when it ends, including when the
      // read below throws, which is not caught in this method.
      using (Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.IRecorderScope recordScope =
                DmsRecorder.RecordScope(Reasons.Technical,
                                           MandantIssueManagerModule.ExecuteSzenarioMandantFehlerNr7,
                                           "",
                                           "Torderel.PeldeRel.DQTool.PlugIn",
                                           this))
      {
        //get file and present issue
        var issues = DataBaseAccess.ReadSzenarionMandantFehlerNr7(PlugInStatus);
        // Each row is a column-name-to-value map. Its own try means a failing row is recorded and
        // skipped while later rows still run.
        foreach (var issue in issues)
        {
          //map standardfields
          DQToolDocumentResult docResult = null;
          try
          {
            // MapStandardFields throws when XXSYSID is missing. docResult then stays null, and the
            // handler below logs the document as unknown.
            docResult = MapStandardFields(issue);
            // Rows without FehlerNummer get no validation item, but they are still registered with
            // the holder service below.
            if (issue.ContainsKey("FehlerNummer"))
            {
              var fehlerNummer = issue["FehlerNummer"];
              var vali = new DQToolValidationItem();
              docResult.Validation = vali;
              // The provider is stored, not called here; SetProposedData invokes it later for the
              // first document of each Definite group.
              docResult.Validation.ProposedDataProvider = MandantDataProvider.ProvideProposedData;
              AddIncorrectFields(docResult, issue);

              // The issue key carries the error number, so rows with different numbers get
              // different keys. Numbers are compared as strings: "4", "5" and "6" are always
              // Specific, while any other value, even "04", is Definite only with a non-blank
              // Kammer_MandantNr. For example, "2" with an empty number is Specific.
              docResult.IssueKeys.Add("Torderel.PeldeRel.DQTool.Bo.PlugIn.Mandant.SzenarioMandant - FehlerNr: " + fehlerNummer);
              //set other values
              if (fehlerNummer != "4" &&
                  fehlerNummer != "5" &&
                  fehlerNummer != "6" &&
                  issue.ContainsKey("Kammer_MandantNr") &&
                  !string.IsNullOrWhiteSpace(issue["Kammer_MandantNr"]))
              {
                //this case is definitiv, because a number is given
                vali.ValidationType = DQToolValidationType.Definite;
                // Both branches read Kammer_MandantNr and Kammer_MandantBez with the indexer. A
                // row lacking either key throws KeyNotFoundException, is recorded by the catch,
                // and is not added to the holder.
                vali.ErrorText = $"Es bestehen Abweichungen zwischen Mandantennummer '{issue["Kammer_MandantNr"]}' - Mandantenbezeichnung '{issue["Kammer_MandantBez"]}'.";
                var data = new Dictionary<string, string>();
                data.Add("MANDANT_NR", issue["Kammer_MandantNr"]);
                // Only Definite results get an automation entry, holding the number to look up;
                // SetProposedData reads it back through this same result object. An exception
                // here, as on any line before AddIssueDocument, leaves the result unregistered.
                automationData.Add(docResult, data);
              }
              else
              {
                //this case is not definitiv, because no number is given
                vali.ValidationType = DQToolValidationType.Specific;
                vali.ErrorText = $"Es bestehen Abweichungen zwischen Mandantennummer '{issue["Kammer_MandantNr"]}' - Mandantenbezeichnung '{issue["Kammer_MandantBez"]}'.";
              }
            }

            // int.Parse throws FormatException if the resource PlugInId is not a whole number;
            // that exception also lands in the catch.
            IssueDocumentHolderService.AddIssueDocument(int.Parse(Properties.Resources.PlugInId), docResult);
          }
          catch (Exception ex)
          {
            // Adds the exception to PlugInStatus and records it, then the loop continues with the
            // next row.
            HandleSzenarioException(ex, MandantIssueManagerModule.ExecuteSzenarioMandantFehlerNr7, 7, docResult);
          }
        }
      }
    }

    /// <summary>
    /// Szenario Mandant 1-3
    /// </summary>
    /// <param name="automationData"></param>
    internal void ExecuteSzenarioJoinMandantNr(ref IDictionary<DQToolDocumentResult, IDictionary<string, string>> automationData)
    {
      using (Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.IRecorderScope recordScope =
                DmsRecorder.RecordScope(Reasons.Technical,
                                           MandantIssueManagerModule.ExecuteSzenarioJoinMandantNr,
                                           "",
                                           "Torderel.PeldeRel.DQTool.PlugIn",
                                           this))
      {
        //get file and present issue
        var issues = DataBaseAccess.ReadSzenarionJoinMandantNr(PlugInStatus);
        foreach (var issue in issues)
        {
          //map standardfields
          DQToolDocumentResult docResult = null;
          try
          {
            docResult = MapStandardFields(issue);
            if (issue.ContainsKey("FehlerNummer"))
            {
              var fehlerNummer = issue["FehlerNummer"];
              var vali = new DQToolValidationItem();
              docResult.Validation = vali;
              docResult.Validation.ProposedDataProvider = MandantDataProvider.ProvideProposedData;
              AddIncorrectFields(docResult, issue);

              // Same flow as scenario 7, but any error number other than "4", "5" and "6" is
              // Definite even when Kammer_MandantNr is blank. For example, "1" with an empty
              // number still yields a MANDANT_NR entry holding the empty string.
              docResult.IssueKeys.Add("Torderel.PeldeRel.DQTool.Bo.PlugIn.Mandant.SzenarioJoinMandantNr - FehlerNr: " + fehlerNummer);
              //set other values
              if (fehlerNummer != "4" &&
                  fehlerNummer != "5" &&
                  fehlerNummer != "6") 
              {
                //this case is definitiv, because a number is given
                vali.ValidationType = DQToolValidationType.Definite;
                vali.ErrorText = $"Es bestehen Abweichungen zwischen Mandantennummer '{issue["Kammer_MandantNr"]}' - Mandantenbezeichnung '{issue["Kammer_MandantBez"]}'.";
                var data = new Dictionary<string, string>();
                data.Add("MANDANT_NR", issue["Kammer_MandantNr"]);
                // The automation entry for this scenario is keyed MANDANT_NR; the Id and Bez
                // scenarios use MANDANT_ID instead.
                automationData.Add(docResult, data);
              }
              else
              {
                //this case is not definitiv, because no number is given
                vali.ValidationType = DQToolValidationType.Specific;
                vali.ErrorText = $"Es bestehen Abweichungen zwischen Mandantennummer '{issue["Kammer_MandantNr"]}' - Mandantenbezeichnung '{issue["Kammer_MandantBez"]}'.";
              }
            }

            IssueDocumentHolderService.AddIssueDocument(int.Parse(Properties.Resources.PlugInId), docResult);
          }
          catch (Exception ex)
          {
            HandleSzenarioException(ex, MandantIssueManagerModule.ExecuteSzenarioJoinMandantNr, 7, docResult);
          }
        }
      }
    }

    /// <summary>
    /// Szenario Mandant 4-6
    /// </summary>
    /// <param name="automationData"></param>
    internal void ExecuteSzenarioJoinMandantId(ref IDictionary<DQToolDocumentResult, IDictionary<string, string>> automationData)
    {
      using (Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.IRecorderScope recordScope =
                DmsRecorder.RecordScope(Reasons.Technical,
                                           MandantIssueManagerModule.ExecuteSzenarioJoinMandantId,
                                           "",
                                           "Torderel.PeldeRel.DQTool.PlugIn",
                                           this))
      {
        //get file and present issue
        var issues = DataBaseAccess.ReadSzenarionJoinMandantId(PlugInStatus);
        foreach (var issue in issues)
        {
          //map standardfields
          DQToolDocumentResult docResult = null;
          try
          {
            docResult = MapStandardFields(issue);
            if (issue.ContainsKey("FehlerNummer"))
            {
              var fehlerNummer = issue["FehlerNummer"];
              var vali = new DQToolValidationItem();
              docResult.Validation = vali;
              docResult.Validation.ProposedDataProvider = MandantDataProvider.ProvideProposedData;
              AddIncorrectFields(docResult, issue);

              // Same flow as ExecuteSzenarioJoinMandantNr; only the issue key text and the
              // automation entry differ.
              docResult.IssueKeys.Add("Torderel.PeldeRel.DQTool.Bo.PlugIn.Mandant.SzenarioJoinMandantId - FehlerNr: " + fehlerNummer);
              //set other values
              if (fehlerNummer != "4" &&
                  fehlerNummer != "5" &&
                  fehlerNummer != "6")
              {
                //this case is definitiv, because a number is given
                vali.ValidationType = DQToolValidationType.Definite;
                vali.ErrorText = $"Es bestehen Abweichungen zwischen Mandantennummer '{issue["Kammer_MandantNr"]}' - Mandantenbezeichnung '{issue["Kammer_MandantBez"]}'.";
                var data = new Dictionary<string, string>();
                // Here the proposal is driven by the client id from Kammer_MandantID. A row
                // without that column throws KeyNotFoundException and is recorded rather than
                // registered.
                data.Add("MANDANT_ID", issue["Kammer_MandantID"]);
                automationData.Add(docResult, data);
              }
              else
              {
                //this case is not definitiv, because no number is given
                vali.ValidationType = DQToolValidationType.Specific;
                vali.ErrorText = $"Es bestehen Abweichungen zwischen Mandantennummer '{issue["Kammer_MandantNr"]}' - Mandantenbezeichnung '{issue["Kammer_MandantBez"]}'.";
              }
            }

            IssueDocumentHolderService.AddIssueDocument(int.Parse(Properties.Resources.PlugInId), docResult);
          }
          catch (Exception ex)
          {
            HandleSzenarioException(ex, MandantIssueManagerModule.ExecuteSzenarioJoinMandantId, 7, docResult);
          }
        }
      }
    }

    /// <summary>
    /// Szenario Mandant 1-3
    /// </summary>
    /// <param name="automationData"></param>
    internal void ExecuteSzenarioJoinMandantBez(ref IDictionary<DQToolDocumentResult, IDictionary<string, string>> automationData)
    {
      using (Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.IRecorderScope recordScope =
                DmsRecorder.RecordScope(Reasons.Technical,
                                           MandantIssueManagerModule.ExecuteSzenarioJoinMandantId,
                                           "",
                                           "Torderel.PeldeRel.DQTool.PlugIn",
                                           this))
      {
        //get file and present issue
        var issues = DataBaseAccess.ReadSzenarionJoinMandantBez(PlugInStatus);
        foreach (var issue in issues)
        {
          //map standardfields
          DQToolDocumentResult docResult = null;
          try
          {
            docResult = MapStandardFields(issue);
            if (issue.ContainsKey("FehlerNummer"))
            {
              var fehlerNummer = issue["FehlerNummer"];
              var vali = new DQToolValidationItem();
              docResult.Validation = vali;
              docResult.Validation.ProposedDataProvider = MandantDataProvider.ProvideProposedData;
              AddIncorrectFields(docResult, issue);

              // Matches ExecuteSzenarioJoinMandantId apart from the rows read and the issue key
              // text; the automation entry is again the client id.
              docResult.IssueKeys.Add("Torderel.PeldeRel.DQTool.Bo.PlugIn.Mandant.SzenarioJoinMandantBez - FehlerNr: " + fehlerNummer);
              //set other values
              if (fehlerNummer != "4" &&
                  fehlerNummer != "5" &&
                  fehlerNummer != "6")
              {
                //this case is definitiv, because a number is given
                vali.ValidationType = DQToolValidationType.Definite;
                vali.ErrorText = $"Es bestehen Abweichungen zwischen Mandantennummer '{issue["Kammer_MandantNr"]}' - Mandantenbezeichnung '{issue["Kammer_MandantBez"]}'.";
                var data = new Dictionary<string, string>();
                data.Add("MANDANT_ID", issue["Kammer_MandantID"]);
                automationData.Add(docResult, data);
              }
              else
              {
                //this case is not definitiv, because no number is given
                vali.ValidationType = DQToolValidationType.Specific;
                vali.ErrorText = $"Es bestehen Abweichungen zwischen Mandantennummer '{issue["Kammer_MandantNr"]}' - Mandantenbezeichnung '{issue["Kammer_MandantBez"]}'.";
              }
            }

            IssueDocumentHolderService.AddIssueDocument(int.Parse(Properties.Resources.PlugInId), docResult);
          }
          catch (Exception ex)
          {
            HandleSzenarioException(ex, MandantIssueManagerModule.ExecuteSzenarioJoinMandantId, 7, docResult);
          }
        }
      }
    }


    /// <summary>
    /// Sets the proposed data for definite validation items
    /// </summary>
    internal void SetProposedData(IDictionary<DQToolDocumentResult, IDictionary<string, string>> automationData)
    {
      // Groups are chosen by the validation type of their first document and materialised with
      // ToList before the loop. The type changes made inside the loop therefore do not alter which
      // groups are visited.
      using (Torderel.PeldeRel.Shared.Interfaces.Recorder.Implementation.IRecorderScope recordScope =
                    DmsRecorder.RecordScope(Reasons.Technical,
                                               MandantIssueManagerModule.SetProposedData,
                                               "",
                                               "Torderel.PeldeRel.DQTool.PlugIn",
                                               this))
      {
        //Provide Proposeddata
        foreach (var group in IssueDocumentHolderService.GetIssueGroups(int.Parse(Properties.Resources.PlugInId)).Where(g => g.Documents[0].Validation.ValidationType == DQToolValidationType.Definite).ToList())
        {
          // Only the first document is sent to the provider; its outcome is then copied to the
          // rest of the group by SynchronizeGroupDocuments.
          var item = group.Documents[0];
          try
          {
            // The indexer needs an entry for this document, and the Execute methods add one for
            // every Definite result they register. A missing entry throws KeyNotFoundException,
            // which neither catch below handles.
            var entry = automationData[item];
            // The stored provider is called with the document and its automation entry; the two
            // exception types below decide how the group is treated.
            item.Validation.ProposedDataProvider(item,entry);
          }
          catch (MandantNotFoundException)
          {
            // When no client is found, every document in the group is reset to NoIssue with no
            // proposal and the group's document list is emptied. continue then skips synchronisation, since
            // nothing is left to copy to.
            foreach (var documentInGroup in group.Documents)
            {
              documentInGroup.Validation.ProposedData.Clear();
              documentInGroup.Validation.ValidationType = DQToolValidationType.NoIssue;
            }
            group.Documents.Clear();
            continue;
          }
          catch (DQPlugInException ex)
          {
            // A plug-in failure keeps the group but downgrades it to Specific with no proposal and
            // flags PlugInStatus. Execution then falls through to the synchronisation, which
            // spreads that downgrade to the other documents.
            item.Validation.ProposedData.Clear();
            item.Validation.ValidationType = DQToolValidationType.Specific;
            PlugInStatus.HasErrors = true;
            PlugInStatus.PlugInExceptions.Add(ex);
          }
          // Reached after success or after a DQPlugInException; copies the first document's type,
          // proposal and error text to the other documents.
          SynchronizeGroupDocuments(item, group);
        }
      }
    }

    /// <summary>
    /// Checks a manually entered value against the master data for the property it names; each
    /// check is a lookup that must return a non-null object. Names other than MANDANT_NR,
    /// AUFTRAG_AJ_NR and RA_AKTEN_NR are never looked up and return true. For example,
    /// ("MANDANT_NR", "123") returns false when no client has number 123, while ("MANDANT_BEZ",
    /// anything) returns true.
    /// </summary>
    internal bool IsPreallocationValid(string propertyName, string value)
    {
      using (var recordScope = DmsRecorder.RecordScope(Reasons.Technical,
                                                         MandantIssueManagerModule.IsPreallocationValid,
                                                         "",
                                                         "Torderel.PeldeRel.DQTool.PlugIn",
                                                         this))
      {
        // Starts valid. The three checks compare against distinct names, so at most one can match,
        // and a match can only turn the result to false.
        var isValid = true;

        // && short-circuits, so the lookup runs only for the matching property name.
        if (propertyName == "MANDANT_NR" && MandantSharedLayerAccess.GetClientByClientNumber(value) == null)
        {
          isValid = false;
        }

        if (propertyName == "AUFTRAG_AJ_NR" && MandantSharedLayerAccess.GetOrderByOrderNumber(value) == null)
        {
          isValid = false;
        }

        if (propertyName == "RA_AKTEN_NR" && MandantSharedLayerAccess.GetCaseFileByCaseFileNumber(value) == null)
        {
          isValid = false;
        }

        // The result is stored on the recorder scope before returning, so the trace shows the
        // outcome.
        recordScope.SetScopeReturnValue(isValid);
        return isValid;
      }
    }
    #endregion

    #region private helpers

    /// <summary>
    /// Adds the incorrect data to the validation item.
    /// </summary>
    /// <param name="docResult"></param>
    /// <param name="issues"></param>
    private void AddIncorrectFields(DQToolDocumentResult docResult, IDictionary<string, string> issues)
    {
      // Adds one property item for each client column present in the row, keyed MANDANT_NR,
      // MANDANT_BEZ and MANDANT_ID; columns missing from the row are not added.
      // docResult.Validation must already be set, as the Execute methods do just before calling
      // this.
      using (var recordScope = DmsRecorder.RecordScope(Reasons.Technical,
                                                           MandantIssueManagerModule.AddIncorrectFields,
                                                           "",
                                                           "Torderel.PeldeRel.DQTool.PlugIn",
                                                           this))
      {
        //ermitteln ob Eo.Comfort oder Phantasy installiert ist
        SystemManager.IsEoComfortInstalled();
        var newRemovable = SystemManager.IsEoComfortInstalled() ? false : SystemManager.IsPhantasyInstalled();
        //####### MANDANT_NR #########
        if (issues.ContainsKey("Kammer_MandantNr"))
        {
          // Only the number item is created with manual preallocation; MANDANT_NR is also the name
          // IsPreallocationValid checks as a client number.
          var mdNr = DQToolPropertyItem.CreatePropertyItem("Mandantennummer:",
                                                             issues["Kammer_MandantNr"],
                                                             true,
                                                             DQToolPreallocationMode.Manual,
                                                             true,
                                                             1,
                                                             true,
                                                             true,
                                                             true);
          // The manual drop-down lists the client number and name, while ValueColumn names
          // MANDANT_ID as the column taken from the chosen row.
          mdNr.VisibleColumnsInManualCleansingDropDown.Add("MANDANT_NR");
          mdNr.VisibleColumnsInManualCleansingDropDown.Add("MANDANT_BEZ");
          mdNr.ValueColumn = "MANDANT_ID";
          docResult.Validation.IncorrectData.Add("MANDANT_NR", mdNr);
        }

        //####### MANDANT_NAME #########
        if (issues.ContainsKey("Kammer_MandantBez"))
        {
          // Name and id are added with Unset preallocation; they only carry the values read from
          // the row.
          var mdName = DQToolPropertyItem.CreatePropertyItem("Mandantenbezeichnung:",
                                                              issues["Kammer_MandantBez"],
                                                              false,
                                                              DQToolPreallocationMode.Unset,
                                                              false,
                                                              0,
                                                              true,
                                                              true,
                                                              false);
          docResult.Validation.IncorrectData.Add("MANDANT_BEZ", mdName);
        }

        //####### MANDANT_ID #########
        if (issues.ContainsKey("Kammer_MandantID"))
        {
          var mdId = DQToolPropertyItem.CreatePropertyItem("Mandant-Id:",
                                                              issues["Kammer_MandantID"],
                                                              false,
                                                              DQToolPreallocationMode.Unset,
                                                              false,
                                                              0,
                                                              false,
                                                              false,
                                                              false);
          docResult.Validation.IncorrectData.Add("MANDANT_ID", mdId);
        }
      }
    }

    /// <summary>
    /// Maps the standard fields from document issue to docresult
    /// </summary>
    /// <param name="issueDocument"></param>
    /// <returns></returns>
    private DQToolDocumentResult MapStandardFields(IDictionary<string, string> issueDocument)
    {
      using (var recordScope = DmsRecorder.RecordScope(Reasons.Technical,
                                                           MandantIssueManagerModule.MapStandardFields,
                                                           "",
                                                           "Torderel.PeldeRel.DQTool.PlugIn",
                                                           this))
      {
        //create empty result
        var result = new DQToolDocumentResult();

        if (issueDocument.ContainsKey("DDCNAME"))
        {
          //ddc
          result.DDCName = issueDocument["DDCNAME"];
        }

        if (issueDocument.ContainsKey("Kammer_XHDoc"))
        {
          //eo.doc
          result.XHDoc = issueDocument["Kammer_XHDoc"];
        }

        if (issueDocument.ContainsKey("Kammer_UID"))
        {
          //Uid
          result.UniqueDocId = issueDocument["Kammer_UID"];
        }

        if (issueDocument.ContainsKey("Kammer_DokuNr"))
        {
          //doknr
          int documentnumber;
          // TryParse leaves 0 when the value is not an integer; for example, "A12" gives
          // DocumentNumber 0 with no error.
          int.TryParse(issueDocument["Kammer_DokuNr"], out documentnumber);
          result.DocumentNumber = documentnumber;
        }

        // PlugInId comes from the same resource used when registering with the holder service.
        result.PlugInId = int.Parse(Torderel.PeldeRel.DQTool.Bo.PlugIn.Mandant.Properties.Resources.PlugInId);

        if (issueDocument.ContainsKey("XXSYSID"))
        {
          //Uid
          int dsId;
          // A present but non-numeric XXSYSID likewise becomes 0 without error; only a missing
          // column throws.
          int.TryParse(issueDocument["XXSYSID"], out dsId);
          result.XXSysId = dsId;
        }
        else
        {
          // The message uses DocumentNumber, which is 0 if that column was absent or unparsable.
          // The throw happens before the Execute methods assign docResult, so their handler logs
          // the document as unknown.
          throw new DQPlugInException(string.Format("Document '{0}' has no xxsysid", result.DocumentNumber));
        }

        recordScope.SetScopeReturnValue(result);
        return result;
      }
    }

    /// <summary>
    /// Synchronizes the data of the valid document with all other docs in the group
    /// </summary>
    /// <param name="document"></param>
    /// <param name="group"></param>
    private void SynchronizeGroupDocuments(DQToolDocumentResult document, DQToolFailureGroup group)
    {
      // The document and group are passed to the scope as text through their ToString output.
      using (var recordScope = DmsRecorder.RecordScope(Reasons.Technical,
                                                           MandantIssueManagerModule.SynchronizeGroupDocuments,
                                                           $"{document} - {group}",
                                                           "Torderel.PeldeRel.DQTool.PlugIn",
                                                           this))
      {
        foreach (var groupDoc in group.Documents)
        {
          // The source document is skipped by Guid comparison, so the loop never clears it.
          if (groupDoc.Guid != document.Guid)
          {
            // Proposed data is cleared first so no stale values remain, and a Specific source
            // copies nothing back, leaving the others empty. For example, a Definite source with
            // one proposed entry gives each other document that single entry plus the source's
            // error text.
            groupDoc.Validation.ValidationType = document.Validation.ValidationType;
            //clear old propsed data if exists
            groupDoc.Validation.ProposedData.Clear();
            //copy proposed data
            if (document.Validation.ValidationType != DQToolValidationType.Specific)
            {
              foreach (var proposedItem in document.Validation.ProposedData)
              {
                // Entries are copied one by one into each document's own collection instead of
                // sharing the source's collection.
                groupDoc.Validation.ProposedData.Add(proposedItem.Key,proposedItem.Value);
              }
            }
            //copy errortext
            groupDoc.Validation.ErrorText = document.Validation.ErrorText;
          }
        }
      }
    }

    /// <summary>
    /// Handles the given exception in the ExecuteSzenario methods
    /// </summary>
    /// <param name="e"></param>
    /// <param name="opCode"></param>
    /// <param name="szenario"></param>
    /// <param name="documentResult"></param>
    private void HandleSzenarioException(Exception e, OPCode opCode, int szenario, DQToolDocumentResult documentResult)
    {
      using (var recordScope = DmsRecorder.RecordScope(Reasons.Technical,
                                                          MandantIssueManagerModule.HandleSzenarioException,
                                                          string.Format("{0}", szenario),
                                                          "Torderel.PeldeRel.DQTool.PlugIn",
                                                          this))
      {
        // The exception is kept in PlugInStatus for the caller before anything is recorded.
        PlugInStatus.PlugInExceptions.Add(e);
        // The recorded text names the scenario number and the document number, or "unknown" when
        // mapping failed before a result existed.
        if (documentResult != null)
        {
          DmsRecorder.RecordError(opCode,
                              string.Format("Error in Szenario{0} on document:{1} - {2}",
                              szenario,
                              documentResult.DocumentNumber,
                              e.Message));
        }
        else
        {
          DmsRecorder.RecordError(opCode,
                              string.Format("Error in Szenario{0} on document: unknown - {1}",
                              szenario,
                              e.Message));
        }

      }
    }
    #endregion
  }

  /// <summary>
  /// This exception can be used in change method steps, if no mandant informations where found a document.
  /// </summary>
  public class MandantNotFoundException : Exception
  {
    /// <summary>
    /// Passes the message to Exception. SetProposedData catches this type to treat a group as
    /// having no issue and empty it.
    /// </summary>
    public MandantNotFoundException(string message) : base(message) { }
  }

}

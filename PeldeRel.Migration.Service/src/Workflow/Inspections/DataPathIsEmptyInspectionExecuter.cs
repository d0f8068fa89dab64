/*
 * Decides whether the document data path can be used for the move and, when it cannot, builds a
 * Warning result whose text and single action tell the client how to prepare a path. Execute
 * counts documents on the active data path through IsDataPathEmpty. When documents exist and the
 * active path is not a STANDARD directory, it switches the platform to the configured STANDARD
 * directory, counts again and switches back. The switch state lives in _previousDataPath, so
 * SwitchToDataPath must run before SwitchBackToPreviousDataPath. Every non-success outcome carries
 * one of three action keys: CreateDmsDataPath, UpgradeDmsDataPath or NotAbleToCreateDataPath.
 */
namespace PeldeRel.Migration.Service.Workflow.Inspections
{
   using System;
   using System.Collections.ObjectModel;
   using System.IO;
   using System.Linq;

   using Torderel.ConfigDB;
   using PeldeRel.Base.Interface.Infrastructure.Environment;
   using PeldeRel.Business;
   using PeldeRel.Business.Indexing;
   using PeldeRel.Business.Retrieval;
   using PeldeRel.Data;
   using PeldeRel.FeatureToggle;
   using PeldeRel.Migration.Service.Interface.Workflow;
   using PeldeRel.Migration.ServiceContracts;
   using PeldeRel.Migration.ServiceContracts.BusinessObjects;
   using PeldeRel.OpCodes;
   using Torderel.Framework.Diagnostics.RealTimeTracing;
   using Torderel.Framework.ResourceDataModel;
   using Torderel.Framework.ServiceModel;

   /// <summary>
   /// Inspection executer checking if the data path is empty.
   /// </summary>
   public class DataPathIsEmptyInspectionExecuter : InspectionExecuter<RemoteInspectionDataPath>
   {
      /// <summary>
      /// Previous data path. This is used when we migrate to a new data path.
      /// </summary>
      private string _previousDataPath = string.Empty;

      #region Properties

      /// <summary>
      /// Key to identify this executer.
      /// </summary>
      public override string Key
      {
         // Every result built in this class writes the same literal into its Key, so a change here
         // must be made in those places too.
         get { return "DmsDatapathEmpty"; }
      }

      /// <summary>
      /// Requirements state in which this executer should be called.
      /// </summary>
      public override RemoteRequirementsState State
      {
         get { return RemoteRequirementsState.AtConfig; }
      }

      /// <summary>
      /// The Opcode to trace this executer.
      /// </summary>
      public override OPCode OpCodeExecuteMethod
      {
         get { return InspectionExecuterWorkItemModule.ExecuteDataPathIsEmptyInspection; }
      }

      /// <summary>
      /// Document manager service injected by the framework container.
      /// </summary>
      [ServiceDependency]
      public IDocumentManager DocumentManager
      {
         get;
         set;
      }

      /// <summary>
      /// Resource data manager service injected by the framework container.
      /// </summary>
      [ServiceDependency]
      public IResourceDataManager ResourceDataManager
      {
         get;
         set;
      }

      /// <summary>
      /// Query manager service injected by the framework container.
      /// </summary>
      [ServiceDependency]
      public IQueryManager QueryManager
      {
         get;
         set;
      }

      /// <summary>
      /// SystemManager service injected by the framework container.
      /// </summary>
      [ServiceDependency]
      public ISystemManager SystemManager
      {
         get;
         set;
      }

      /// <summary>
      /// ConfigDbManager service injected by the framework container.
      /// </summary>
      [ServiceDependency]
      public IConfigDBManager ConfigDbManager
      {
         get;
         set;
      }

      /// <summary>
      /// Connection controller.
      /// </summary>
      [ServiceDependency]
      public IConnectionController ConnectionController
      {
         get;
         set;
      }

      /// <summary>
      /// DataPathManager service injected by the framework container.
      /// </summary>
      [ServiceDependency]
      public IDataPathManager DataPathManager
      {
         get;
         set;
      }

      #endregion Properties

      #region Methods

      /// <summary>
      /// Determine whether this executer should be executed at the given point of time. The implementation should return true if the
      /// executer should be executed or false if not.
      /// </summary>
      /// <param name="alreadyExecutedInspections">Already executed inspection.</param>
      /// <returns>A value indicating whether this executer should be executed.</returns>
      public override bool ShouldBeExecuted(RemoteInspectionsCollection alreadyExecutedInspections)
      {
         // Once the migration log holds any state other than None, this check is skipped, so no
         // data path switch is started during a logged migration or export.
         if (IsMigrationOrExportStarted)
         {
            return false;
         }

         return true;
      }

      /// <summary>
      /// Method to execute this executer.
      /// </summary>
      /// <returns>The result of the inspection.</returns>
      public override RemoteInspection Execute()
      {
         // Always we have to reset the feature toggle (we cannot save this as a default setting for the client)
         Feature.Reset(WorkItem);

         // Outcomes: documents on a STANDARD path give the not-empty result for that path.
         // Documents elsewhere lead to a probe of the configured STANDARD directory, or to the
         // manual-creation result if none is configured. An empty path gives the upgrade result
         // unless the Reporting feature is active, in which case the check succeeds.
         if (IsDataPathEmpty() == false)
         {
            // Data path is not empty
            if (IsStandardDataPath())
            {
               // The active path is already STANDARD, so there is no other directory to probe, and
               // the result depends only on the Reporting feature.
               return GetRemoteInspectionForNotEmpyDataPath(SystemManager.ActiveDataPath);
            }

            // Switch to standard data path
            var availableStandardDirectory = GetAvailableStandardDirectory();
            // SwitchToDataPath returns false only when no configured directory ends with
            // \STANDARD. Nothing has been changed in that case, so no switch back is needed.
            if (SwitchToDataPath(availableStandardDirectory))
            {
               try
               {
                  // If we switch the platform then we need to reset the data path to retrieve the correct data path.
                  DataPathManager.ResetComponentActiveDataPath();
                  // IsDataPathEmpty resets the connections again, so this count runs against the
                  // STANDARD directory and not the original path. The result must be built before
                  // switching back, because the not-empty branch derives the backup folder name from
                  // the currently active path.
                  var result = IsDataPathEmpty()
                                  ? GetInspectionResultUpgradeStandardDataPath(availableStandardDirectory.Path)
                                  : GetRemoteInspectionForNotEmpyDataPath(availableStandardDirectory.Path);
                  return result;
               }
               finally
               {
                  // Restores the path saved in _previousDataPath. A second switch before this call
                  // would overwrite that saved value.
                  SwitchBackToPreviousDataPath();

                  // Don't forget to reset the data path because it is static inside the platform
                  DataPathManager.ResetComponentActiveDataPath();
               }
            }

            // Reached when the configuration has no STANDARD directory; the active data path is
            // left unchanged.
            return GetInspectionResultNotAbleToCreateDataPath();
         }

         // From here on the active path holds no documents.
         if (Feature.IsActive(DmsKnownFeature.Reporting) == false)
         {
            return GetInspectionResultUpgradeStandardDataPath(SystemManager.ActiveDataPath);
         }

         // Success result with no action text and no action configuration.
         return new RemoteInspectionDataPath
         {
            Key = "DmsDatapathEmpty",
            Result = ConvertConditionToResult(true),
         };
      }

      /// <summary>
      /// Gets the remote inspection for not empy data path.
      /// </summary>
      /// <param name="dataPath">The data path.</param>
      /// <returns>A remote inspection.</returns>
      private RemoteInspection GetRemoteInspectionForNotEmpyDataPath(string dataPath)
      {
         // With Reporting inactive, the result proposes backing up the existing data and reusing
         // the path. With Reporting active, only the manual-creation result is returned.
         if (Feature.IsActive(DmsKnownFeature.Reporting) == false)
         {
            return GetInspectionResultCreateNewDataPath(dataPath);
         }

         return GetInspectionResultNotAbleToCreateDataPath();
      }

      /// <summary>
      /// Determines whether the data path is empty by searching for exiting documents.
      /// </summary>
      /// <returns>A value indicating whether the data path is empty.</returns>
      private bool IsDataPathEmpty()
      {
         // Resetting first makes the count use connections for whatever ActiveDataPath is now,
         // which is what lets Execute recount after a switch.
         ConnectionController.ResetConnections();

         // Fresh query conditions with no criteria added, so the count covers the documents as a
         // whole; any count above zero makes the path not empty.
         var queryConditions = QueryManager.NewQueryConditions();
         var docCount = DocumentManager.GetDocumentCount(queryConditions, false);
         return docCount == 0;
      }

      /// <summary>
      /// Determines whether the standard data path is the current data path.
      /// </summary>
      /// <returns>A value indicating whether the current data path is the standard data path.</returns>
      private bool IsStandardDataPath()
      {
         // Uses a case-insensitive suffix match: D:\Daten\standard counts, but a trailing
         // backslash as in D:\Daten\STANDARD\ does not.
         return SystemManager.ActiveDataPath.EndsWith(@"\STANDARD", StringComparison.CurrentCultureIgnoreCase);
      }

      /// <summary>
      /// Switches to the given data path.
      /// </summary>
      /// <param name="availableDirectory">The available directory which should be switched to.</param>
      /// <returns>A value indicating whether the switch to the data path was successful.</returns>
      private bool SwitchToDataPath(IConfigAvailableDirectory availableDirectory)
      {
         // A null directory, as returned by GetAvailableStandardDirectory when none matches,
         // leaves all state untouched and reports failure.
         if (availableDirectory != null)
         {
            // Saved before ActiveDataPath is overwritten, so that SwitchBackToPreviousDataPath can
            // restore it.
            _previousDataPath = SystemManager.ActiveDataPath;

            availableDirectory.Activate();

            SystemManager.ActiveDataPath = availableDirectory.Path;

            // Resets after the new path is set, so that later queries, such as the recount in
            // Execute, use connections for the new path.
            ConnectionController.ResetConnections();

            return true;
         }

         return false;
      }

      /// <summary>
      /// Gets the available STANDARD directory.
      /// </summary>
      /// <returns>The available directory.</returns>
      private IConfigAvailableDirectory GetAvailableStandardDirectory()
      {
         // FirstOrDefault takes the first configured directory whose path ends with \STANDARD,
         // using the same case-insensitive rule as IsStandardDataPath. It yields null if there is
         // none.
         return
            ConfigDbManager.ConfigDB.GetAvailableDirectories(
                    "K0005100",
                    "DATA",
                    AvailableDirectorySearchRange.ConfigsAndBackendDirectory,
                    AvailableDirectoryVisibility.VisibleForAll).FirstOrDefault(c => c.Path.EndsWith(@"\STANDARD", StringComparison.CurrentCultureIgnoreCase));
      }

      /// <summary>
      /// Switches back to the data path that was active before the switch to the standard data path.
      /// </summary>
      private void SwitchBackToPreviousDataPath()
      {
         // ActiveDataPath is restored even when the configuration lookup below finds no matching
         // directory; only the Activate call depends on that lookup.
         SystemManager.ActiveDataPath = _previousDataPath;

         var availableDirectory = ConfigDbManager.ConfigDB.GetAvailableDirectory(_previousDataPath, "K0005100", "DATA");
         if (availableDirectory != null)
         {
            availableDirectory.Activate();
         }

         // Resets after the restore, so that later queries use the original data path.
         ConnectionController.ResetConnections();
      }

      /// <summary>
      /// Gets the name of new data path.
      /// </summary>
      /// <returns>The name of the new data path.</returns>
      private string GetNameOfNewDataPath()
      {
         // The backup folder is a sibling of the active path, so D:\Daten\STANDARD becomes
         // D:\Daten\SicherungDokAb. Because this reads ActiveDataPath, during a STANDARD probe it
         // uses the parent of the STANDARD directory.
         var nameOfNewDataPath = SystemManager.ActiveDataPath;
         var indexOfLastBackSlash = nameOfNewDataPath.LastIndexOf('\\');
         nameOfNewDataPath = Path.Combine(nameOfNewDataPath.Substring(0, indexOfLastBackSlash), "SicherungDokAb");

         // If that folder already exists, a numeric suffix is appended instead.
         if (Directory.Exists(nameOfNewDataPath))
         {
            nameOfNewDataPath = GetNotExistingNameOfNewDataPath(nameOfNewDataPath);
         }

         return nameOfNewDataPath;
      }

      /// <summary>
      /// Gets the not existing name of new data path by enumerating a path until no directory with the is path can be found.
      /// </summary>
      /// <param name="path">The path which should be enumerated until a path in which no directory can be found is constructed.</param>
      /// <returns>A not existing name of the path.</returns>
      private static string GetNotExistingNameOfNewDataPath(string path)
      {
         var nameOfNewDataPath = string.Empty;
         var count = 1;
         var shouldLoop = true;

         // The number is appended without a separator, starting at 1. Example: when both
         // ...\SicherungDokAb and ...\SicherungDokAb1 exist, 1 is skipped and ...\SicherungDokAb2
         // is returned. The base name without a number is never returned by this method.
         while (shouldLoop)
         {
            if (Directory.Exists(path + count) == false)
            {
               nameOfNewDataPath = path + count;
               shouldLoop = false;
            }

            // count is also incremented on the pass that finds a free name, but the loop ends on
            // that pass, so the extra increment is not used.
            count++;
         }

         return nameOfNewDataPath;
      }

      /// <summary>
      /// Gets the inspection result create new data path.
      /// </summary>
      /// <param name="standardPath">The standard path.</param>
      /// <returns>A RemoteInspection result describing current state of migration checks.</returns>
      private RemoteInspection GetInspectionResultCreateNewDataPath(string standardPath)
      {
         // The backup name is computed when the result is built. The same string appears in the
         // text and is passed as the action parameter.
         var nameOfNewDataPath = GetNameOfNewDataPath();
         var variableActionText = "Die Prüfung hat einen bereits verwendeten Standard-Datenpfad unter "
                                  + standardPath
                                  + " ermittelt. Ihre vorhandenen Daten werden unter "
                                  + nameOfNewDataPath
                                  + " gesichert und der ermittelte Standard-Datenpfad für die Datenübernahme verwendet. Die Datenpfad-Vorbereitung starten Sie hier: ";

         // ConvertConditionToResult(false) yields Warning.
         return new RemoteInspectionDataPath
         {
            Key = "DmsDatapathEmpty",
            Result = ConvertConditionToResult(false),
            VariableActionText = variableActionText,
            ActionConfigurations = GetActionConfigurations("CreateDmsDataPath", nameOfNewDataPath),
            Collapsed = false
         };
      }

      /// <summary>
      /// Gets the RemoteInspection describing the scenario that it is not possible to
      /// automatically create a data path.
      /// </summary>
      /// <returns>A RemoteInspection result describing current state of migration checks.</returns>
      private RemoteInspection GetInspectionResultNotAbleToCreateDataPath()
      {
         // Unlike the other results, no path can be proposed here, so the action parameter is the
         // empty string.
         var variableActionText = "Legen Sie vor dem Fortfahren manuell einen neuen Datenpfad in der Anwendung an und führen das Funktionsupgrade durch.<br>"
                                  + "Weitere Informationen zur Datenpfadanlage finden Sie hier: "
                                  + "<img src=\"FI_Datei_LEXinform_ImageIcon\"/> <a href=\"OpenLexInform(1006689)\">Dok.-Nr. 1006689</a><br>"
                                  + "Weitere Informationen zum Upgrade auf TORDEREL DMS finden Sie hier: <img src=\"FI_Datei_LEXinform_ImageIcon\"/> "
                                  + "<a href=\"OpenLexInform(1006711)\">Dok.-Nr. 1006711</a>";

         return new RemoteInspectionDataPath
         {
            Key = "DmsDatapathEmpty",
            Result = ConvertConditionToResult(false),
            VariableActionText = variableActionText,
            ActionConfigurations = GetActionConfigurations("NotAbleToCreateDataPath", string.Empty),
            Collapsed = false
         };
      }

      /// <summary>
      /// Gets the action configurations.
      /// </summary>
      /// <param name="key">The key of the configration.</param>
      /// <param name="dataPath">The data path.</param>
      /// <returns>A Collection of Action configurations.</returns>
      private static RemoteInspectionActionConfigurationCollection GetActionConfigurations(string key, string dataPath)
      {
         // Every result in this class carries exactly one visible action. The key selects the
         // action, and Parameter carries the path it works on or an empty string.
         var result = new RemoteInspectionActionConfigurationCollection();
         var item = new RemoteInspectionActionConfiguration
         {
            Key = key,
            Visible = true,
            Parameter = dataPath
         };

         result.Add(item);
         return result;
      }

      /// <summary>
      /// Gets the inspection result upgrade standard data path.
      /// </summary>
      /// <param name="dataPath">The data path.</param>
      /// <returns>A RemoteInspection result describing current state of migration checks.</returns>
      private static RemoteInspection GetInspectionResultUpgradeStandardDataPath(string dataPath)
      {
         // Used both for an empty active path and for an empty STANDARD directory found by the
         // probe. The given path appears in the text and is passed as the UpgradeDmsDataPath
         // parameter.
         var variableActionText = "Die Prüfung hat einen leeren Datenpfad unter "
                                  + dataPath + " ermittelt. "
                                  + "Dieser Datenpfad wird für die Umstellung auf TORDEREL DMS durch den Umstellungsassistenten verwendet und muss vorbereitet werden. Die Datenpfad-Vorbereitung starten Sie hier: ";

         return new RemoteInspectionDataPath
         {
            Key = "DmsDatapathEmpty",
            Result = ConvertConditionToResult(false),
            VariableActionText = variableActionText,
            ActionConfigurations = GetActionConfigurations("UpgradeDmsDataPath", dataPath),
            Collapsed = false
         };
      }

      #endregion Methods
   }
}

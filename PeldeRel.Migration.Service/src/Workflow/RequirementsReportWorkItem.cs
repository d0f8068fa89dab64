/*
 * Keeps one requirements report per service instance, built from the results of preflight
 * inspections, stored confirmations, access protection confirmations, hints and folder (area)
 * mappings, and decides from it whether migration or export may start. The report is created
 * lazily, loaded from the settings store on build-up, refreshed by UpdateRequirementsReport and
 * written back under a data-path-specific setting after every refresh. Inspections run through a
 * child InspectionWorkItem whose StateChanged event feeds progress and state back into the report,
 * which triggers a refresh and a message to the client. Most public methods that change the report
 * end in UpdateRequirementsReport(true), so the stored copy and the client stay in step.
 */
namespace PeldeRel.Migration.Service.Workflow
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.IO.Compression;
    using System.Linq;
    using System.Runtime.Serialization.Formatters.Binary;
    using PeldeRel.Base.Interface.Infrastructure.Environment;
    using PeldeRel.ExtensionTypes;
    using PeldeRel.HelperLibrary.Interface.Recorder.Implementation;
    using PeldeRel.Migration.Service.Extensions;
    using PeldeRel.Migration.Service.Interface.Business;
    using PeldeRel.Migration.Service.Interface.Helper;
    using PeldeRel.Migration.Service.Interface.Workflow;
    using PeldeRel.Migration.Service.Workflow.Inspections;
    using PeldeRel.Migration.ServiceContracts;
    using PeldeRel.Migration.ServiceContracts.BusinessObjects;
    using PeldeRel.OpCodes;
    using Torderel.Framework.Diagnostics;
    using Torderel.Framework.PlugInModel;

    /// <summary>
    /// Responsible for preparing the migration.
    /// </summary>
    [Service(typeof(IRequirementsReportWorkItem))]
    public class RequirementsReportWorkItem : WorkItemBase, IRequirementsReportWorkItem
    {
        #region --- Field ---

        /// <summary>
        /// The single report instance that every public method reads and changes. It is replaced on
        /// load from the settings store and created on first access when nothing has been loaded.
        /// </summary>
        private RemoteRequirementsReport _remoteRequirementsReport;

        private IReadOnlyModeManager _readOnlyModeManager;

        /// <summary>
        /// Stays null until first access through InspectionWorkItem. Reset clears it so the next
        /// access builds and loads a new child work item.
        /// </summary>
        private InspectionWorkItem _inspectionWorkItem;

        private IAccessProtectionWorkItem _accessProtectionWorkItem;

        private IHintsWorkItem _hintsWorkItem;

        private IMigrationSettingsManager _migrationSettingsManager;

        private IAreaMappingManager _areaMappingManager;

        private IPlatformManager _platformManager;

        private IDataPathManager _dataPathManager;

        #endregion

        #region --- Properties ---

        /// <summary>
        /// Gets or sets the requirements report.
        /// </summary>
        /// <value>
        /// The requirements report.
        /// </value>
        private RemoteRequirementsReport RemoteRequirementsReport
        {
            // Creating the report reads LastExecutedInspections, so the first access to the report
            // also creates the inspection work item, subscribes to its state changes and loads its
            // inspections from the store.
            get { return _remoteRequirementsReport ?? (_remoteRequirementsReport = CreateRemoteRequirementsReport()); }

            set { _remoteRequirementsReport = value; }
        }

        /// <summary>
        /// Gets the read only mode manager.
        /// </summary>
        /// <value>
        /// The read only mode manager.
        /// </value>
        private IReadOnlyModeManager ReadOnlyModeManager
        {
            // Each service accessor below resolves its service from Services on first use and
            // reuses the cached reference afterwards.
            get { return _readOnlyModeManager ?? (_readOnlyModeManager = Services.Get<IReadOnlyModeManager>(true)); }
        }

        /// <summary>
        /// Gets the inspection work item.
        /// </summary>
        /// <value>
        /// The inspection work item.
        /// </value>
        private InspectionWorkItem InspectionWorkItem
        {
            // Lazily built via CreateInspectionWorkItem; Dispose checks the field rather than this
            // property so that disposing never creates a work item just to unsubscribe it.
            get { return _inspectionWorkItem ?? (_inspectionWorkItem = CreateInspectionWorkItem()); }
        }

        /// <summary>
        /// Gets the access protection work item.
        /// </summary>
        /// <value>
        /// The access protection work item.
        /// </value>
        private IAccessProtectionWorkItem AccessProtectionWorkItem
        {
            get { return _accessProtectionWorkItem ?? (_accessProtectionWorkItem = Services.Get<IAccessProtectionWorkItem>(true)); }
        }

        /// <summary>
        /// Gets the hints work item.
        /// </summary>
        /// <value>
        /// The hints work item.
        /// </value>
        private IHintsWorkItem HintsWorkItem
        {
            get { return _hintsWorkItem ?? (_hintsWorkItem = Services.Get<IHintsWorkItem>(true)); }
        }

        /// <summary>
        /// Gets the migration settings manager.
        /// </summary>
        /// <value>
        /// The migration settings manager.
        /// </value>
        private IMigrationSettingsManager MigrationSettingsManager
        {
            get { return _migrationSettingsManager ?? (_migrationSettingsManager = Services.Get<IMigrationSettingsManager>(true)); }
        }

        /// <summary>
        /// Gets the area mapping manager.
        /// </summary>
        /// <value>
        /// The area mapping manager.
        /// </value>
        private IAreaMappingManager AreaMappingManager
        {
            get { return _areaMappingManager ?? (_areaMappingManager = Services.Get<IAreaMappingManager>(true)); }
        }

        /// <summary>
        /// Gets the platform manager.
        /// </summary>
        /// <value>
        /// The platform manager.
        /// </value>
        private IPlatformManager PlatformManager
        {
            get { return _platformManager ?? (_platformManager = Services.Get<IPlatformManager>(true)); }
        }

        /// <summary>
        /// Gets the data path manager.
        /// </summary>
        /// <value>
        /// The data path manager.
        /// </value>
        private IDataPathManager DataPathManager
        {
            get { return _dataPathManager ?? (_dataPathManager = Services.Get<IDataPathManager>(true)); }
        }

        /// <summary>
        /// Gets a copy of the last executed inspections.
        /// </summary>
        /// <value>
        /// A copy of the last executed inspections.
        /// </value>
        public IDictionary<string, RemoteInspection> LastExecutedInspections
        {
            // Reads through InspectionWorkItem, so the first read creates it and loads its
            // inspections from the store.
            get { return InspectionWorkItem.LastExecutedInspections; }
        }

        #endregion

        #region --- Methods ---
        /// <summary>
        /// Gets a copy of the requirements report.
        /// </summary>
        /// <returns>
        /// A copy of the requirements report.
        /// </returns>
        public RemoteRequirementsReport GetRequirementsReport()
        {
            using (DmsRecorder.RecordScope(Reasons.InterfaceCall, RequirementsReportWorkItemModule.GetRequirementsReport, string.Empty))
            {
                // Returns the instance held in the field, creating a fresh one from the loaded
                // inspections if none exists yet.
                return RemoteRequirementsReport;
            }
        }

        /// <summary>
        /// Gets the last executed requirements report from the db.
        /// </summary>
        /// <returns>
        /// The last executed requirements report.
        /// </returns>
        public RemoteRequirementsReport GetRequirementsReportFromDb(bool updateDatapath)
        {
            using (DmsRecorder.RecordScope(Reasons.InterfaceCall, RequirementsReportWorkItemModule.GetRequirementsReportFromDb, string.Empty))
            {
                // Reads the current key first. The report is always saved under this key by
                // SaveRequirementsReportToDb.
                var requirementsReportString = MigrationSettingsManager.GetSettingDataPathSpecific("LastRequirementsReportV2", updateDatapath);

                // there could be an older version of the requirementsReport saved in the DB - use this in that case as fallback
                if (string.IsNullOrWhiteSpace(requirementsReportString))
                {
                    requirementsReportString = MigrationSettingsManager.GetSettingDataPathSpecific("LastRequirementsReport", updateDatapath);
                }

                // If both keys are empty or whitespace, the report in memory is kept as it is, and
                // the getter below creates one if none existed.
                if (!string.IsNullOrWhiteSpace(requirementsReportString))
                {
                    RemoteRequirementsReport = SerializeHelper.Deserialize<RemoteRequirementsReport>(requirementsReportString);
                }

                return RemoteRequirementsReport;
            }
        }

        /// <summary>
        /// Executes the passed inspection.
        /// </summary>
        /// <typeparam name="T">The type of the <see cref="IInspectionExecuter"/>.</typeparam>
        /// <returns>If the inspection was successfull or not.</returns>
        public bool ExecuteInspection<T>()
            where T : class, IInspectionExecuter
        {
            using (DmsRecorder.RecordScope(Reasons.InterfaceCall, RequirementsReportWorkItemModule.ExecuteInspection, string.Empty))
            {
                // Runs only the inspection of type T and reports true only for an Ok result. Other
                // results give false. The requirements report is not refreshed here.
                return InspectionWorkItem.ExecuteInspection<T>().Result == RemoteInspectionResult.Ok;
            }
        }

        /// <summary>
        /// Executes all inspections and updates the requirements report.
        /// </summary>
        public void ExecuteInspectionsAndUpdateRequirementsReport()
        {
            using (DmsRecorder.RecordScope(Reasons.InterfaceCall, RequirementsReportWorkItemModule.ExecuteInspectionsAndUpdateRequirementsReport, string.Empty))
            {
                InspectionWorkItem.ExecuteInspections();

                // Replaces the report's inspections with the visible subset of all results and
                // saves, without notifying the client.
                UpdateRequirementsReport(false, LastExecutedInspections.Values.GetVisibleInspections());
            }
        }

        /// <summary>
        /// Gets an inspection.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns>An inspection.</returns>
        public RemoteInspection GetInspection(string key)
        {
            using (DmsRecorder.RecordScope(Reasons.InterfaceCall, RequirementsReportWorkItemModule.GetInspection, string.Empty))
            {
                // ACL rights get a separate path that returns a compressed transfer object instead
                // of the stored inspection.
                if (key == "AclRights")
                {
                    return HandleAclRights(key);
                }

                // An unknown key yields null rather than an exception.
                return LastExecutedInspections.TryGetValue(key, out var inspection) ? inspection : null;
            }
        }

        /// <summary>
        /// Updates the requirements report with its current inspections.
        /// </summary>
        /// <param name="sendMessageToClient">if set to <c>true</c> [send message to client].</param>
        public void UpdateRequirementsReport(bool sendMessageToClient)
        {
            // Keeps the inspections already in the report and refreshes only the other fields, the
            // area mapping and the fulfilment flag.
            UpdateRequirementsReport(sendMessageToClient, RemoteRequirementsReport.Inspections);
        }

        /// <summary>
        /// Updates the requirements report.
        /// </summary>
        /// <param name="sendMessageToClient">if set to <c>true</c> [send message to client].</param>
        /// <param name="inspections">The inspections.</param>
        public void UpdateRequirementsReport(bool sendMessageToClient, RemoteInspectionsCollection inspections)
        {
            using (DmsRecorder.RecordScope(Reasons.InterfaceCall, RequirementsReportWorkItemModule.UpdateRequirementsReport, string.Empty))
            {
                // Every field is reread from its source on each call, so the report reflects the
                // current confirmations and settings rather than earlier values.
                RemoteRequirementsReport.ReadOnlyMode = ReadOnlyModeManager.GetReadOnlyMode();
                RemoteRequirementsReport.Inspections = inspections;
                // ArpImported must be set before UpdateAreaMappingConfiguration runs, because that
                // method stops early when this confirmation is checked.
                RemoteRequirementsReport.ArpImported = ConfirmationsManager.GetConfirmation(nameof(RemoteRequirementsReport.ArpImported));
                RemoteRequirementsReport.DoNotShowInformationForAccessProtectionAgain = ConfirmationsManager.GetConfirmation(nameof(RemoteRequirementsReport.DoNotShowInformationForAccessProtectionAgain));
                RemoteRequirementsReport.IsDocumentProtectionVisible = !PlatformManager.IsBo;
                RemoteRequirementsReport.AccessProtectionConfirmations = AccessProtectionWorkItem.GetConfirmations();
                RemoteRequirementsReport.IsMittelstand = IsMittelstand();
                RemoteRequirementsReport.Hints = HintsWorkItem.GetHints();

                // This has to run before AreAllRequirementsFulfilled, which reads
                // AreaMappingConfiguration.IsValid for migration mode.
                UpdateAreaMappingConfiguration();

                // The flag is computed before saving so the stored report carries the same verdict
                // the client sees.
                RemoteRequirementsReport.AllRequirementsFulfilled = AreAllRequirementsFulfilled();
                SaveRequirementsReportToDb();

                if (sendMessageToClient)
                {
                    // Sent only after the save, so a client reloading on this message gets the
                    // saved state.
                    SendMessage("LAN:/torderel/dms/migration/requirements/update");
                }
            }
        }

        /// <summary>
        /// Performs the data quality check.
        /// </summary>
        public void UpdateDataQualityReport()
        {
            using (DmsRecorder.RecordScope(Reasons.InterfaceCall, RequirementsReportWorkItemModule.UpdateDataQualityReport, string.Empty))
            {
                try
                {
                    // Errors for which IsSystemException returns false are traced and swallowed,
                    // so a failing data quality run does not break the caller. Other exceptions
                    // propagate.
                    InspectionWorkItem.ExecuteInspectionWithStateChanges<DataQualityInspectionExecuter>();
                }
                catch (Exception ex) when (!ex.IsSystemException())
                {
                    Tracer.Error("PeldeRel.Migration.Service", ex);
                }
            }
        }

        /// <summary>
        /// Updates the area mapping choice.
        /// </summary>
        /// <param name="areaMappingChoice">The area mapping choice.</param>
        public void UpdateAreaMappingChoice(RemoteAreaMappingChoice areaMappingChoice)
        {
            using (DmsRecorder.RecordScope(Reasons.InterfaceCall, RequirementsReportWorkItemModule.UpdateAreaMappingChoice, string.Empty))
            {
                // Changes the mappings inside the current report, then refreshes, saves and
                // notifies the client.
                AreaMappingManager.UpdateAreaMappingChoice(RemoteRequirementsReport.AreaMappingConfiguration.AreaMappings, areaMappingChoice);
                UpdateRequirementsReport(true);
            }
        }

        /// <summary>
        /// Updates the area names.
        /// </summary>
        /// <param name="areaDmsCollection">The area DMS collection.</param>
        public void UpdateAreaNames(RemoteAreaDmsCollection areaDmsCollection)
        {
            using (DmsRecorder.RecordScope(Reasons.InterfaceCall, RequirementsReportWorkItemModule.UpdateAreaNames, string.Empty))
            {
                // Area names are written into the report's mapping configuration in place before
                // the refresh persists them.
                AreaMappingManager.UpdateAreaNames(RemoteRequirementsReport.AreaMappingConfiguration, areaDmsCollection);
                UpdateRequirementsReport(true);
            }
        }

        /// <summary>
        /// Determines whether [all requirements fulfilled].
        /// </summary>
        /// <returns>If all requirements are fulfilled or not.</returns>
        public bool AreAllRequirementsFulfilled()
        {
            using (DmsRecorder.RecordScope(Reasons.InterfaceCall, RequirementsReportWorkItemModule.AreAllRequirementsFulfilled, string.Empty))
            {
                // Export mode uses a shorter check list, without data quality, area mapping and
                // the ArpImported confirmation.
                if (MigrationSettingsManager.GetServiceMode() == RemoteServiceMode.Export)
                {
                    return AreAllRequirementsFulfilledForExport();
                }

                return AreAllRequirementsFulfilledForMigration();
            }
        }

        /// <summary>
        /// Sets the state.
        /// </summary>
        /// <param name="remoteRequirementsState">State of the remote requirements.</param>
        public void SetState(RemoteRequirementsState remoteRequirementsState)
        {
            using (DmsRecorder.RecordScope(Reasons.InterfaceCall, RequirementsReportWorkItemModule.SetState, string.Empty))
            {
                // Setting the state always saves the report and notifies the client through the
                // full refresh.
                RemoteRequirementsReport.State = remoteRequirementsState;
                UpdateRequirementsReport(true);
            }
        }

        /// <summary>
        /// Sets the progress.
        /// </summary>
        /// <param name="progress">The progress.</param>
        public void SetProgress(int progress)
        {
            using (DmsRecorder.RecordScope(Reasons.InterfaceCall, RequirementsReportWorkItemModule.SetProgress, string.Empty))
            {
                // Only the value in memory changes. It is stored and sent with the next
                // UpdateRequirementsReport, for example the one SetState triggers right after it
                // in OnInspectionStateChanged.
                RemoteRequirementsReport.Progress = progress;
            }
        }

        /// <summary>
        /// Determines whether [should mails be retrieved].
        /// </summary>
        /// <returns>
        /// If mails should be retrieved or not.
        /// </returns>
        public bool ShouldMailsBeRetrieved()
        {
            using (DmsRecorder.RecordScope(Reasons.InterfaceCall, RequirementsReportWorkItemModule.ShouldMailsBeRetrieved, string.Empty))
            {
                // True only when an EmaVersion inspection exists in the report and its result is
                // Ok.
                return RemoteRequirementsReport.Inspections.Any(x => x.Key == "EmaVersion" && x.Result == RemoteInspectionResult.Ok);
            }
        }

        /// <summary>
        /// Determines whether [is ema archived].
        /// </summary>
        /// <returns>
        /// True, if EMA is archived.
        /// </returns>
        public bool AreEmaMailsArchived()
        {
            using (DmsRecorder.RecordScope(Reasons.InterfaceCall, RequirementsReportWorkItemModule.EmaMailsArchived, string.Empty))
            {
                // Unlike ShouldMailsBeRetrieved, any result counts here. Only the presence of the
                // EmaVersion inspection in the report matters.
                return RemoteRequirementsReport.Inspections.Any(x => x.Key == "EmaVersion");
            }
        }

        /// <summary>
        /// Determines whether [is security areas for BO exists].
        /// </summary>
        /// <returns>True if exists otherwise false.</returns>
        public bool SecurityAreasForBoExists()
        {
            using (DmsRecorder.RecordScope(Reasons.InterfaceCall, RequirementsReportWorkItemModule.SecurityAreasForBoExists, string.Empty))
            {
                // Outside the Bo platform this is always false and the file system is not touched.
                if (!PlatformManager.IsBo)
                {
                    return false;
                }

                // Checks for a marker file in the Import folder under the data path, read without
                // updating the data path.
                return File.Exists(Path.Combine(DataPathManager.GetDataPath(false), "Import", "ShowBoSecurityAreaHint.txt"));
            }
        }

        /// <summary>
        /// Resets this instance.
        /// </summary>
        public void Reset()
        {
            using (DmsRecorder.RecordScope(Reasons.InterfaceCall, RequirementsReportWorkItemModule.Reset, string.Empty))
            {
                // Reloads the report with updateDatapath set to true, so it comes from the store
                // of the current data path.
                GetRequirementsReportFromDb(true);
                // Dropping the reference makes the next access build a new inspection work item
                // that loads its inspections from the store again.
                if (_inspectionWorkItem != null)
                {
                    _inspectionWorkItem.StateChanged -= OnInspectionStateChanged;
                }

                _inspectionWorkItem = null;
            }
        }

        #endregion

        #region --- IWorkItem ---

        /// <summary>
        /// Called when [built up].
        /// </summary>
        /// <param name="id">The id.</param>
        public override void OnBuiltUp(string id)
        {
            base.OnBuiltUp(id);

            // Loads the stored report without updating the data path. When nothing is stored, the
            // getter creates an empty report from the loaded inspections.
            GetRequirementsReportFromDb(false);

            // A stored state is overwritten with Ok on start-up before the first refresh, so the
            // check for fulfilled requirements starts from Ok.
            RemoteRequirementsReport.State = RemoteRequirementsState.Ok;
            UpdateRequirementsReport(false);
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources. Unsubscribes from inspection state changes if present.
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Uses the field so a work item is never created during disposal. When none was
            // created, there is no subscription to remove.
            if (_inspectionWorkItem != null)
            {
                _inspectionWorkItem.StateChanged -= OnInspectionStateChanged;
            }

            base.Dispose(disposing);
        }

        #endregion

        #region --- Private Methods ---

        /// <summary>
        /// Builds a transfer copy of the ACL rules instead of returning the stored inspection. The
        /// result holds only the compressed rule list and none of the stored inspection's other
        /// values.
        /// </summary>
        private RemoteInspection HandleAclRights(string key)
        {
            LastExecutedInspections.TryGetValue(key, out var inspection);
            var inspectionAclRights = new RemoteInspectionAclRights();
            // Without an executed AclRights inspection, an empty object with no compressed data is
            // returned.
            if (inspection == null)
            {
                return inspectionAclRights;
            }

            var aclEntries = new List<RemoteAclEntryTransfer>();
            // If the stored inspection is not a RemoteInspectionAclRights or has no rules, an
            // empty list is still compressed and returned.
            var aclRules = (inspection as RemoteInspectionAclRights)?.AclRules;
            if (aclRules != null)
            {
                foreach (var remoteAclEntry in aclRules)
                {
                    aclEntries.Add(new RemoteAclEntryTransfer
                    {
                        AclRights = remoteAclEntry.AclRights,
                        AclMember = remoteAclEntry.AclMember,
                        AdditionalInfos = remoteAclEntry.AdditionalInfos,
                        Description = remoteAclEntry.Description,
                        DestBrvDomain = remoteAclEntry.DestBrvDomain,
                        DestDmsDomain = remoteAclEntry.DestDmsDomain,
                        IsDomainChanger = remoteAclEntry.IsDomainChanger,
                        Name = remoteAclEntry.Name,
                        Rule = remoteAclEntry.Rule,
                        Type = remoteAclEntry.Type
                    });
                }
            }

            // The rules are copied into RemoteAclEntryTransfer items field by field and then sent
            // as one compressed byte array.
            var bytes = ObjectToCompressedByteArray(aclEntries);
            inspectionAclRights.CompressedBytesData = bytes;
            return inspectionAclRights;
        }
        /// <summary>
        /// Serializes the object with BinaryFormatter into a GZip stream and returns the compressed
        /// bytes. The receiver must decompress with GZip and deserialize with BinaryFormatter.
        /// </summary>
        private static byte[] ObjectToCompressedByteArray(object obj)
        {
            using (var mStream = new MemoryStream())
            {
                // The GZip stream has to be disposed before ToArray so its final compressed block
                // is written. MemoryStream.ToArray still works after the GZip stream has closed
                // it.
                using (var stream = new GZipStream(mStream, CompressionMode.Compress))
                {
                    var binaryFormatter = new BinaryFormatter();
                    binaryFormatter.Serialize(stream, obj);
                }

                return mStream.ToArray();
            }
        }

        /// <summary>
        /// Creates the remote requirements report.
        /// </summary>
        private RemoteRequirementsReport CreateRemoteRequirementsReport()
        {
            using (DmsRecorder.RecordScope(Reasons.InterfaceCall, RequirementsReportWorkItemModule.CreateRemoteRequirementsReport, string.Empty))
            {
                // State starts as Ok and the inspections are the visible subset of those loaded by
                // the inspection work item.
                return new RemoteRequirementsReport
                {
                    State = RemoteRequirementsState.Ok,
                    Inspections = LastExecutedInspections.Values.GetVisibleInspections()
                };
            }
        }

        /// <summary>
        /// Creates the inspection work item.
        /// </summary>
        private InspectionWorkItem CreateInspectionWorkItem()
        {
            using (DmsRecorder.RecordScope(Reasons.InterfaceCall, RequirementsReportWorkItemModule.CreateInspectionWorkItem, string.Empty))
            {
                // Subscribes before loading, so state changes raised while the stored inspections
                // load already reach OnInspectionStateChanged.
                var inspectionWorkItem = WorkItems.AddNew<InspectionWorkItem>();
                inspectionWorkItem.StateChanged += OnInspectionStateChanged;
                inspectionWorkItem.LoadInspectionsFromDb();

                return inspectionWorkItem;
            }
        }

        /// <summary>
        /// Called when [inspection state changed].
        /// </summary>
        private void OnInspectionStateChanged(object sender, RemoteRequirementsStateChangedEventArgs e)
        {
            using (DmsRecorder.RecordScope(Reasons.InterfaceCall, RequirementsReportWorkItemModule.OnInspectionStateChanged, string.Empty))
            {
                // Progress is set first so the refresh started by SetState saves and sends the new
                // progress together with the new state.
                SetProgress(e.Progress);
                SetState(e.State);
            }
        }

        /// <summary>
        /// Saves the requirements report to db.
        /// </summary>
        private void SaveRequirementsReportToDb()
        {
            using (DmsRecorder.RecordScope(Reasons.InterfaceCall, RequirementsReportWorkItemModule.SaveRequirementsReportToDb, string.Empty))
            {
                // Always writes the current key. The older key is only ever read as a fallback.
                MigrationSettingsManager.SaveSettingDataPathSpecific("LastRequirementsReportV2", SerializeHelper.Serialize(RemoteRequirementsReport));
            }
        }

        /// <summary>
        /// Updates the area mapping configuration.
        /// </summary>
        private void UpdateAreaMappingConfiguration()
        {
            using (DmsRecorder.RecordScope(Reasons.InterfaceCall, RequirementsReportWorkItemModule.UpdateAreaMappingConfiguration, string.Empty))
            {
                // Once ArpImported is checked, the stored mapping configuration is left unchanged
                // by every later refresh.
                if (RemoteRequirementsReport.ArpImported.IsChecked)
                {
                    return;
                }

                // The platform decides which classic areas inspection feeds the mapping.
                var keyInspectionAreasDmsClassic = PlatformManager.IsBo ? "BoAreasDmsClassic" : "AreasDmsClassic";
                InspectionWorkItem.LastExecutedInspections.TryGetValue(keyInspectionAreasDmsClassic, out var inspectionAreasDmsClassic);
                var classicAreas = inspectionAreasDmsClassic as RemoteInspectionAreasDmsClassic;
                // If that inspection has not run or has another type, the configuration stays as
                // it is.
                if (classicAreas == null)
                {
                    return;
                }

                InspectionWorkItem.LastExecutedInspections.TryGetValue("DocumentsWithAkte", out var inspectionEmaFolder);
                // True only when the DocumentsWithAkte inspection exists and its result is Ok or
                // NotExecuted. A missing inspection or any other result gives false.
                var emaFolderContainsDocumentsInAnotherFolder = inspectionEmaFolder != null && inspectionEmaFolder.Result == RemoteInspectionResult.Ok || (inspectionEmaFolder != null && inspectionEmaFolder.Result == RemoteInspectionResult.NotExecuted);

                // The confirmation is reread on every refresh so a change to it takes effect on
                // the next update.
                RemoteRequirementsReport.AreaMappingConfiguration.Confirmation = ConfirmationsManager.GetConfirmation("AreaMappingIsCorrect");
                AreaMappingManager.UpdateAreaMappingConfiguration(RemoteRequirementsReport.AreaMappingConfiguration, classicAreas, emaFolderContainsDocumentsInAnotherFolder);
            }
        }

        /// <summary>
        /// Determines whether [all requirements fulfilled].
        /// </summary>
        /// <returns>
        /// If all requirements are fulfilled or not.
        /// </returns>
        private bool AreAllRequirementsFulfilledForMigration()
        {
            // NotExecuted and NotExecutable both count as not run. For example, three inspections
            // with one NotExecutable make this false.
            var allInspectionsExcecuted = RemoteRequirementsReport.Inspections.All(x => x.Result != RemoteInspectionResult.NotExecuted && x.Result != RemoteInspectionResult.NotExecutable);
            var areaMappingIsValid = RemoteRequirementsReport.AreaMappingConfiguration.IsValid;
            var apcConfirmationsChecked = RemoteRequirementsReport.AccessProtectionConfirmations.All(x => x.IsChecked);
            var hintsChecked = RemoteRequirementsReport.Hints.All(x => x.IsChecked);

            // The data quality result comes from the inspection work item, not from the report's
            // visible inspections, and must exist and be Ok.
            InspectionWorkItem.LastExecutedInspections.TryGetValue("DataQuality", out var inspectionDataQuality);
            if (RemoteRequirementsReport.State == RemoteRequirementsState.Ok
                && inspectionDataQuality != null
                && inspectionDataQuality.Result == RemoteInspectionResult.Ok
                && RemoteRequirementsReport.Inspections.Any()
                && allInspectionsExcecuted
                && areaMappingIsValid
                && RemoteRequirementsReport.ArpImported.IsChecked
                && apcConfirmationsChecked
                && hintsChecked)
            {
                return true;
            }

            return false;
        }

        private bool AreAllRequirementsFulfilledForExport()
        {
            // Same rule for executed inspections as in migration mode, but area mapping, data
            // quality and the ArpImported confirmation are not checked.
            var allInspectionsExcecuted = RemoteRequirementsReport.Inspections.All(x => x.Result != RemoteInspectionResult.NotExecuted && x.Result != RemoteInspectionResult.NotExecutable);
            var apcConfirmationsChecked = RemoteRequirementsReport.AccessProtectionConfirmations.All(x => x.IsChecked);
            var hintsChecked = RemoteRequirementsReport.Hints.All(x => x.IsChecked);

            if (RemoteRequirementsReport.State == RemoteRequirementsState.Ok
                && RemoteRequirementsReport.Inspections.Any()
                && allInspectionsExcecuted
                && apcConfirmationsChecked
                && hintsChecked)
            {
                return true;
            }

            return false;
        }

        private bool IsMittelstand()
        {
            // True when either of the two component identifiers is reported as installed by the
            // platform manager.
            return PlatformManager.IsComponentInstalled("K0005035") || PlatformManager.IsComponentInstalled("AK000207");
        }

        #endregion
    }
}

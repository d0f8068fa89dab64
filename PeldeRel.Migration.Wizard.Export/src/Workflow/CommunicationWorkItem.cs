/*
 * Wraps every call the export wizard makes to the background migration service. Each public method
 * opens a recorder scope, converts wizard objects to their remote form or back, and forwards to
 * one of the services the communication manager exposes. In read-only mode, methods that would
 * change state return without calling the service, and most report getters switch to their FromDb
 * variants. Start-type calls remember themselves in _lastMethodCall so InvokeLastCallerMethod can
 * replay the latest one. Before a migration is started or continued, CheckForWindowsServiceUsage
 * may move the connection to a Windows Service, configuring it and re-running initialization
 * first.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.Serialization;
using System.Windows.Forms;
using PeldeRel.HelperLibrary.Interface.Recorder.Implementation;
using PeldeRel.Migration.ServiceContracts;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using PeldeRel.Migration.Wizard.Base.Interface.Business;
using PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Export.Interface;
using PeldeRel.Migration.Wizard.Export.Interface.Business;
using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Export.Interface.Workflow;
using PeldeRel.Migration.Wizard.Export.Workflow.Extensions;
using Torderel.Framework;
using Torderel.Framework.ApplicationModel;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.RemoteServiceModel;
using Torderel.Framework.ResourceDataModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Wizard.Export.Workflow
{
    /// <summary>
    /// CommunicationWorkItem.
    /// </summary>
    [Service(typeof(ICommunicationWorkItem))]
    public class CommunicationWorkItem : Torderel.Framework.WorkItemModel.WorkItem, ICommunicationWorkItem
    {
        #region Private properties

        // Communication
        private MigrationConfiguration _migrationConfiguration;
        /// <summary>
        /// These backing fields stay null until their property is first read, then hold the
        /// resolved instance; nothing in this class ever resets them.
        /// </summary>
        private ICommunicationManager _communicationManager;
        private IMigrationServiceManager _migrationServiceManager;
        private INavigationStateWorkItem _navigationStateWorkItem;
        private IInitializationWorkItem _initializationWorkItem;
        private IResourceDataManager _resourceDataManager;

        /// <summary>
        /// Holds the most recent retryable operation. Only CheckRequirements, both
        /// StartMigrationWithRequirementsCheck overloads, ContinueMigration and the two
        /// delta-migration starts set it, always after their early-return checks pass, so a call
        /// that returned early never replaces it. It starts null.
        /// </summary>
        private Action _lastMethodCall;

        /// <summary>
        /// Resolved from the work item's Services container on first access and cached; all the
        /// remote service properties below are read through this instance.
        /// </summary>
        private ICommunicationManager CommunicationManager
        {
            get { return this._communicationManager ?? (this._communicationManager = Services.Get<ICommunicationManager>(true)); }
        }

        /// <summary>
        /// The remote service properties are read from the communication manager on every access
        /// instead of being cached, so after SetUseWindowsService changes the connection, the next
        /// call uses whatever the manager now returns.
        /// </summary>
        private IMigrationControlService MigrationControlService
        {
            get { return CommunicationManager.MigrationControlService; }
        }

        private IRequirementsService RequirementsService
        {
            get { return CommunicationManager.RequirementsService; }
        }

        private IConfirmationService ConfirmationService
        {
            get { return CommunicationManager.ConfirmationService; }
        }

        private IPostMigrationService PostMigrationService
        {
            get { return CommunicationManager.PostMigrationService; }
        }

        private IActivationService ActivationService
        {
            get { return CommunicationManager.ActivationService; }
        }

        private IMigrationConfigurationService MigrationConfigurationService
        {
            get { return CommunicationManager.MigrationConfigurationService; }
        }

        private IMigrationServiceManager MigrationServiceManager
        {
            get { return this._migrationServiceManager ?? (this._migrationServiceManager = Services.Get<IMigrationServiceManager>(true)); }
        }

        private INavigationStateWorkItem NavigationStateWorkItem
        {
            get
            {
                return this._navigationStateWorkItem
                    ?? (this._navigationStateWorkItem = Services.Get<INavigationStateWorkItem>(true));
            }
        }

        private IInitializationWorkItem InitializationWorkItem
        {
            get { return this._initializationWorkItem ?? (this._initializationWorkItem = Services.Get<IInitializationWorkItem>(true)); }
        }

        private IResetMigrationService ResetMigrationService
        {
            get { return CommunicationManager.ResetMigrationService; }
        }

        private IResourceDataManager ResourceDataManager
        {
            get { return this._resourceDataManager ?? (this._resourceDataManager = Services.Get<IResourceDataManager>(true)); }
        }

        #endregion Private proeprties

        #region Public properties

        /// <summary>
        /// Gets or sets a value indicating whether this instance is in feature mode (supports Windows Service).
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is in feature mode; otherwise, <c>false</c>.
        /// </value>
        public bool IsFeatureWindowsServiceActive
        {
            get
            {
                return CommunicationManager.IsFeatureWindowsServiceActive;
            }
            set
            {
                CommunicationManager.IsFeatureWindowsServiceActive = value;
            }
        }

        /// <summary>
        /// Whether the migration uses Windows Service or not.
        /// </summary>
        public bool UseWindowsServiceForMigration
        {
            // CheckForWindowsServiceUsage treats true here as nothing left to set up.
            get { return CommunicationManager.UseWindowsService; }
        }

        /// <summary>
        /// Gets or sets the migration configuration.
        /// </summary>
        /// <value>The migration configuration.</value>
        public MigrationConfiguration MigrationConfiguration
        {
            get
            {
                // Never returns null: an empty configuration is created on first read and kept
                // until UpdateMigrationConfiguration replaces it with a conversion of the
                // service's copy.
                return this._migrationConfiguration ?? (this._migrationConfiguration = new MigrationConfiguration());
            }
            private set
            {
                this._migrationConfiguration = value;
            }
        }

        #endregion Public properties

        #region Public communication methods

        /// <summary>
        /// Sets the service mode.
        /// </summary>
        public void SetServiceMode()
        {
            using (new RecorderScope(Reasons.UiInteraction, OpCodes.CommunicationWorkItemModule.SetServiceMode, string.Empty))
            {
                // Unlike most methods here, this one has no read-only guard.
                MigrationControlService.SetServiceMode(RemoteServiceMode.MigrationProcedure);
            }
        }

        /// <summary>
        /// Starts service initialization.
        /// </summary>
        public void StartInitialization()
        {
            using (new RecorderScope(Reasons.UiInteraction, OpCodes.CommunicationWorkItemModule.StartInitialization, string.Empty))
            {
                // The current read-only flag is passed through to the service's initialization
                // call.
                MigrationControlService.StartInitialization(NavigationStateWorkItem.IsApplicationInReadOnlyMode);
            }
        }

        /// <summary>
        /// Migration service will check the current migration requirements.
        /// </summary>
        public void CheckRequirements()
        {
            using (new RecorderScope(Reasons.UiInteraction, OpCodes.CommunicationWorkItemModule.CheckRequirements, string.Empty))
            {
                // In read-only mode the requirements are not rechecked and _lastMethodCall keeps
                // its previous value.
                if (NavigationStateWorkItem.IsApplicationInReadOnlyMode)
                {
                    return;
                }

                // Stored as a method group, so a replay runs the whole method again, including the
                // read-only check.
                this._lastMethodCall = CheckRequirements;

                // Prepare -> Nothing from remote service -- Check current requirements.
                RequirementsService.CheckRequirements();
            }
        }

        /// <summary>
        /// Invokes the last caller method.
        /// </summary>
        public void InvokeLastCallerMethod()
        {
            // Replays through the public method, so its read-only and Windows Service checks run
            // again; with nothing remembered the null-conditional call does nothing.
            this._lastMethodCall?.Invoke();
        }

        /// <summary>
        /// Updates the data quality report.
        /// </summary>
        public void UpdateDataQualityReport()
        {
            using (new RecorderScope(Reasons.UiInteraction, OpCodes.CommunicationWorkItemModule.UpdateDataQualityReport, string.Empty))
            {
                RequirementsService.UpdateDataQualityReport();
            }
        }

        /// <summary>
        /// Excludes the documents from migration.
        /// </summary>
        /// <param name="documents">The documents.</param>
        public void ExcludeDocumentsFromMigration(IList<MigrationError> documents)
        {
            using (new RecorderScope(Reasons.UiInteraction, OpCodes.CommunicationWorkItemModule.ExcludeDocumentsFromMigration, string.Empty))
            {
                if (NavigationStateWorkItem.IsApplicationInReadOnlyMode)
                {
                    return;
                }

                MigrationControlService.ExcludeDocumentsFromMigration(documents.ConvertToRemoteDocumentNumberCollection());
            }
        }

        /// <summary>
        /// Includes the documents in migration (remove from exclude-list).
        /// </summary>
        /// <param name="documents">The documents.</param>
        public void IncludeDocumentsInMigration(IList<MigrationError> documents)
        {
            using (new RecorderScope(Reasons.UiInteraction, OpCodes.CommunicationWorkItemModule.IncludeDocumentsInMigration, string.Empty))
            {
                if (NavigationStateWorkItem.IsApplicationInReadOnlyMode)
                {
                    return;
                }

                // Reverse of ExcludeDocumentsFromMigration, with the same read-only early return
                // and the same conversion of the error list.
                MigrationControlService.IncludeDocumentsInMigration(documents.ConvertToRemoteDocumentNumberCollection());
            }
        }

        /// <summary>
        /// Starts the migration with requirements check.
        /// </summary>
        public bool StartMigrationWithRequirementsCheck()
        {
            using (new RecorderScope(Reasons.UiInteraction, OpCodes.CommunicationWorkItemModule.StartMigrationWithRequirementsCheck, string.Empty))
            {
                // Returns false without contacting the service when read-only, or when
                // CheckForWindowsServiceUsage could not configure the needed service. In either
                // case nothing is requested and nothing is remembered for replay.
                if (NavigationStateWorkItem.IsApplicationInReadOnlyMode || !CheckForWindowsServiceUsage())
                {
                    return false;
                }

                // Wrapped in a lambda because the method returns bool and Action needs void; the
                // result is discarded on replay.
                this._lastMethodCall = () => StartMigrationWithRequirementsCheck();

                MigrationControlService.StartMigrationWithRequirementsCheck();

                // True means only that the start was requested, not that the requirements check or
                // the migration succeeded.
                return true;
            }
        }

        /// <summary>
        /// Starts the migration with requirements check.
        /// </summary>
        public void StartMigrationWithRequirementsCheck(IList<MigrationError> migrationErrors)
        {
            using (new RecorderScope(Reasons.UiInteraction, OpCodes.CommunicationWorkItemModule.StartMigrationWithRequirementsCheckWithList, string.Empty))
            {
                if (NavigationStateWorkItem.IsApplicationInReadOnlyMode || !CheckForWindowsServiceUsage())
                {
                    return;
                }

                // The lambda captures the list reference, so a replay sends that same list object
                // with whatever it contains at replay time.
                this._lastMethodCall = () => StartMigrationWithRequirementsCheck(migrationErrors);

                // Starts a migration limited to the converted documents, still with a requirements
                // check on the service side.
                MigrationControlService.StartMigrationForDocumentListWithRequirementsCheck(migrationErrors.ConvertToRemoteDocumentNumberCollection());
            }
        }

        /// <summary>
        /// Pauses the migration.
        /// </summary>
        public void PauseMigration()
        {
            // Pausing needs only the read-only guard; no Windows Service check is made.
            using (new RecorderScope(Reasons.UiInteraction, OpCodes.CommunicationWorkItemModule.PauseMigration, string.Empty))
            {
                if (NavigationStateWorkItem.IsApplicationInReadOnlyMode)
                {
                    return;
                }

                // Queued -> Pause
                MigrationControlService.PauseMigration();
            }
        }

        /// <summary>
        /// Continues the migration from a failed task.
        /// </summary>
        public void ContinueMigration()
        {
            // Unlike PauseMigration, continuing may first have to set up the Windows Service and
            // reinitialize.
            using (new RecorderScope(Reasons.UiInteraction, OpCodes.CommunicationWorkItemModule.ContinueMigration, string.Empty))
            {
                if (NavigationStateWorkItem.IsApplicationInReadOnlyMode || !CheckForWindowsServiceUsage())
                {
                    return;
                }

                this._lastMethodCall = ContinueMigration;

                // A RemoteServiceException is written to the tracer and swallowed, so the caller
                // gets no sign of that failure; exceptions of other types propagate.
                try
                {
                    MigrationControlService.ContinueMigrationWithRequirementsCheck();
                }
                catch (RemoteServiceException ex)
                {
                    Tracer.Error("PeldeRel.Migration.Wizard", ex);
                }
            }
        }

        /// <summary>
        /// Gets the requirements report.
        /// </summary>
        /// <returns>The requirements report.</returns>
        public RequirementsReport GetRequirementsReport()
        {
            using (new RecorderScope(Reasons.UiInteraction, OpCodes.CommunicationWorkItemModule.GetRequirementsReport, string.Empty))
            {
                // In read-only mode the stored report is read from the database instead of having
                // the service produce a current one.
                var requirementsReport = NavigationStateWorkItem.IsApplicationInReadOnlyMode
                    ? RequirementsService.GetRequirementsReportFromDb()
                    : RequirementsService.GetRequirementsReport();

                // The data quality inspection is always fetched live by its key, even in read-only
                // mode. If the result is not a RemoteInspectionDataQuality, the as-cast gives null
                // and null is passed as the data quality report.
                var inspectionDataQuality = RequirementsService.GetInspection("DataQuality") as RemoteInspectionDataQuality;
                return requirementsReport.ConvertToRequirementsReport(inspectionDataQuality?.DataQualityReport);
            }
        }

        /// <summary>
        /// Gets the migration report.
        /// </summary>
        /// <returns>the migration report.</returns>
        public MigrationReport GetMigrationReport()
        {
            using (new RecorderScope(Reasons.UiInteraction, OpCodes.CommunicationWorkItemModule.GetMigrationReport, string.Empty))
            {
                // Same read-only switch as GetRequirementsReport: the database copy in read-only
                // mode, the live report otherwise, then one conversion for both.
                return (NavigationStateWorkItem.IsApplicationInReadOnlyMode
                    ? MigrationControlService.GetMigrationReportFromDb()
                    : MigrationControlService.GetMigrationReport())
                    .ConvertToMigrationReport();
            }
        }

        /// <summary>
        /// Gets the migration report errors.
        /// </summary>
        /// <returns>the migration errors report.</returns>
        public MigrationErrorReport GetMigrationErrorReport()
        {
            using (new RecorderScope(Reasons.UiInteraction, OpCodes.CommunicationWorkItemModule.GetMigrationErrorReport, string.Empty))
            {
                // The error report is read over a streaming pipe instead of a normal service call,
                // with the read-only flag passed to OpenStreamingPipe; the using block disposes
                // the stream once the object has been read.
                using (var remoteStream = CommunicationManager.OpenStreamingPipe(NavigationStateWorkItem.IsApplicationInReadOnlyMode))
                {
                    // The serializer expects a RemoteMigrationErrorReport as the root object of
                    // the stream.
                    var serializer = new DataContractSerializer(typeof(RemoteMigrationErrorReport));
                    return (serializer.ReadObject(remoteStream) as RemoteMigrationErrorReport).ConvertToMigrationErrorReport();
                }
            }
        }

        /// <summary>
        /// Gets the post migration report.
        /// </summary>
        /// <returns>The post migration report.</returns>
        public PostMigrationReport GetPostMigrationReport()
        {
            using (new RecorderScope(Reasons.UiInteraction, OpCodes.CommunicationWorkItemModule.GetPostMigrationReport, string.Empty))
            {
                // There is no read-only variant: the post-migration report always comes from the
                // live service.
                return PostMigrationService.GetPostMigrationReport().ConvertToPostMigrationReport();
            }
        }

        /// <summary>
        /// Gets the activation report.
        /// </summary>
        /// <returns>The activation report.</returns>
        public ActivationReport GetActivationReport()
        {
            using (new RecorderScope(Reasons.UiInteraction, OpCodes.CommunicationWorkItemModule.GetActivationReport, string.Empty))
            {
                // Read-only mode reads the stored activation report from the database; otherwise
                // the service's current report is converted.
                return (NavigationStateWorkItem.IsApplicationInReadOnlyMode
                    ? ActivationService.GetActivationReportFromDb()
                    : ActivationService.GetActivationReport()).ConvertToActivationReport();
            }
        }

        /// <summary>
        /// Updates the migration configuration depending on the current configuration in file.
        /// </summary>
        public void UpdateMigrationConfiguration()
        {
            using (new RecorderScope(Reasons.UiInteraction, OpCodes.CommunicationWorkItemModule.UpdateMigrationConfiguration, string.Empty))
            {
                var remoteMigrationServiceConfiguration = MigrationConfigurationService.GetMigrationConfiguration();

                // Replaces the cached object rather than updating it, so references taken earlier
                // from MigrationConfiguration keep the old values.
                MigrationConfiguration = remoteMigrationServiceConfiguration.ConvertToMigrationConfiguration();
            }
        }

        /// <summary>
        /// Sets the migration configuration.
        /// </summary>
        /// <param name="migrationConfiguration">The migration configuration.</param>
        public void SetMigrationConfiguration(MigrationConfiguration migrationConfiguration)
        {
            using (new RecorderScope(Reasons.UiInteraction, OpCodes.CommunicationWorkItemModule.SetMigrationConfiguration, string.Empty))
            {
                if (NavigationStateWorkItem.IsApplicationInReadOnlyMode)
                {
                    return;
                }

                // Only the service receives the new configuration; the local
                // MigrationConfiguration property keeps its old value until
                // UpdateMigrationConfiguration is called.
                var config = migrationConfiguration.ConvertToRemoteMigrationConfiguration();

                MigrationConfigurationService.SetMigrationConfiguration(config);
            }
        }

        /// <summary>
        /// Reset the migration configuration.
        /// </summary>
        public void ResetMigrationConfiguration()
        {
            using (new RecorderScope(Reasons.UiInteraction, OpCodes.CommunicationWorkItemModule.ResetMigrationConfiguration, string.Empty))
            {
                if (NavigationStateWorkItem.IsApplicationInReadOnlyMode)
                {
                    return;
                }

                // The service performs the reset; the local MigrationConfiguration is not
                // refreshed here.
                MigrationConfigurationService.ResetMigrationConfiguration();
            }
        }

        /// <summary>
        /// Saves the confirmation state.
        /// </summary>
        /// <param name="confirmationState">State of the confirmation.</param>
        public void SaveConfirmation(ConfirmationState confirmationState)
        {
            using (new RecorderScope(Reasons.UiInteraction, OpCodes.CommunicationWorkItemModule.SaveConfirmation, string.Empty))
            {
                if (NavigationStateWorkItem.IsApplicationInReadOnlyMode)
                {
                    return;
                }

                // The guard runs after the read-only check, so a null state in read-only mode
                // returns silently; otherwise Guard.ArgumentNotNull checks it before any remote
                // call.
                Guard.ArgumentNotNull(confirmationState, nameof(confirmationState));

                ConfirmationService.SaveConfirmation(confirmationState.Key, confirmationState.IsChecked);
            }
        }

        public ExtendedConfirmationState GetConfirmation(string key)
        {
            using (new RecorderScope(Reasons.UiInteraction, OpCodes.CommunicationWorkItemModule.GetConfirmation, string.Empty))
            {
                // Reads have no read-only guard; the key is passed to the service unchecked.
                return ConfirmationService.GetConfirmation(key).ConvertToExtendedConfirmationState();
            }
        }

        /// <summary>
        /// Saves the confirmation state.
        /// </summary>
        /// <param name="confirmationState">State of the confirmation.</param>
        public void SaveConfirmationUserSpecific(ConfirmationState confirmationState)
        {
            using (new RecorderScope(Reasons.UiInteraction, OpCodes.CommunicationWorkItemModule.SaveConfirmationUserSpecific, string.Empty))
            {
                if (NavigationStateWorkItem.IsApplicationInReadOnlyMode)
                {
                    return;
                }

                Guard.ArgumentNotNull(confirmationState, nameof(confirmationState));

                // Same guard order as SaveConfirmation; only the service call differs.
                ConfirmationService.SaveConfirmationUserSpecific(confirmationState.Key, confirmationState.IsChecked);
            }
        }

        public ExtendedConfirmationState GetConfirmationUserSpecific(string key)
        {
            using (new RecorderScope(Reasons.UiInteraction, OpCodes.CommunicationWorkItemModule.GetConfirmationUserSpecific, string.Empty))
            {
                return ConfirmationService.GetConfirmationUserSpecific(key).ConvertToExtendedConfirmationState();
            }
        }

        /// <summary>
        /// Sets the AreaMapping choice.
        /// </summary>
        public void UpdateAreaMappingChoice(AreaMappingChoice areaMappingChoice)
        {
            using (new RecorderScope(Reasons.UiInteraction, OpCodes.CommunicationWorkItemModule.UpdateAreaMappingChoice, string.Empty))
            {
                if (NavigationStateWorkItem.IsApplicationInReadOnlyMode)
                {
                    return;
                }

                Guard.ArgumentNotNull(areaMappingChoice, nameof(areaMappingChoice));
                // As in SaveConfirmation, a null choice passes unnoticed in read-only mode and is
                // checked only when the call would reach the service.
                RequirementsService.UpdateAreaMappingChoice(areaMappingChoice.ConvertToRemoteAreaMappingChoice());
            }
        }

        /// <summary>
        /// Updates the name of the picked AreaMapping DMS name and stores it to the persistence layer.
        /// </summary>
        /// <param name="areasDms">The areas DMS.</param>
        public void UpdateAreaNames(IList<AreaDms> areasDms)
        {
            using (new RecorderScope(Reasons.UiInteraction, OpCodes.CommunicationWorkItemModule.UpdateAreaNames, string.Empty))
            {
                if (NavigationStateWorkItem.IsApplicationInReadOnlyMode)
                {
                    return;
                }

                Guard.ArgumentNotNull(areasDms, nameof(areasDms));
                // The whole list is converted and sent in one call.
                RequirementsService.UpdateAreaNames(areasDms.ConvertToRemoteAreaDmsCollection());
            }
        }

        /// <summary>
        /// Adds documents to migration action list.
        /// </summary>
        /// <param name="documents">List of Documents to include in action list.</param>
        public void AddDocumentsToMigrationActionList(IList<MigrationDocument> documents)
        {
            using (new RecorderScope(Reasons.UiInteraction, OpCodes.CommunicationWorkItemModule.AddDocumentsToMigrationActionList, string.Empty))
            {
                if (NavigationStateWorkItem.IsApplicationInReadOnlyMode)
                {
                    return;
                }

                // Takes MigrationDocument items rather than MigrationError, but uses the same
                // document number conversion before the remote call.
                MigrationControlService.AddDocumentsToMigrationActionList(documents.ConvertToRemoteDocumentNumberCollection());
            }
        }

        /// <summary>
        /// Removes documents from migration action list.
        /// </summary>
        public void RemoveDocumentsFromMigrationActionList(IList<MigrationDocument> documentsToRemove)
        {
            using (new RecorderScope(Reasons.UiInteraction, OpCodes.CommunicationWorkItemModule.RemoveDocumentsFromMigrationActionList, string.Empty))
            {
                if (NavigationStateWorkItem.IsApplicationInReadOnlyMode)
                {
                    return;
                }

                MigrationControlService.RemoveDocumentsFromMigrationActionList(documentsToRemove.ConvertToRemoteDocumentNumberCollection());
            }
        }

        /// <summary>
        /// Determines whether the current user is valid for starting the migration task.
        /// </summary>
        /// <returns>A value indicating whether the current user is valid or not.</returns>
        public UserValidResult IsUserValid()
        {
            using (new RecorderScope(Reasons.UiInteraction, OpCodes.CommunicationWorkItemModule.IsStartAllowed, string.Empty))
            {
                // A RemoteServiceException whose inner exception is a TimeoutException is logged
                // and reported as OtherOperationsRunning instead of failing.
                try
                {
                    return MigrationConfigurationService.IsUserValid();
                }
                catch (RemoteServiceException ex)
                {
                    if (ex.InnerException is TimeoutException)
                    {
                        Tracer.Error("PeldeRel.Migration.Wizard", ex);
                        return UserValidResult.OtherOperationsRunning;
                    }
                    // Any other RemoteServiceException is rethrown with throw, which keeps its
                    // original stack trace.
                    throw;
                }
            }
        }

        /// <summary>
        /// Shutdown the migration service.
        /// </summary>
        public void ShutdownService()
        {
            using (new RecorderScope(Reasons.UiInteraction, OpCodes.CommunicationWorkItemModule.ShutdownService, string.Empty))
            {
                // Skipped unless initialization has completed and the application is not in
                // read-only mode.
                if (!InitializationWorkItem.IsInitialized || NavigationStateWorkItem.IsApplicationInReadOnlyMode)
                {
                    return;
                }

                MigrationConfigurationService.ShutdownService();
            }
        }

        /// <summary>
        /// Gets the active data path.
        /// </summary>
        /// <returns>the current data path.</returns>
        public string GetActiveDataPath()
        {
            using (new RecorderScope(Reasons.UiInteraction, OpCodes.CommunicationWorkItemModule.GetActiveDataPath, string.Empty))
            {
                return RequirementsService.GetActiveDataPath();
            }
        }

        /// <summary>
        /// Determines whether export path is defined.
        /// </summary>
        /// <returns>False if the export path is empty or not given; otherwise true.</returns>
        public bool IsExportPathDefined()
        {
            using (new RecorderScope(Reasons.UiInteraction, OpCodes.CommunicationWorkItemModule.IsExportPathDefined, string.Empty))
            {
                return RequirementsService.IsExportPathDefined();
            }
        }

        /// <summary>
        /// Gets the current export path excess the data service localy if online then server or user groups.
        /// </summary>
        /// <returns>the export path if available.</returns>
        public string GetExportPath()
        {
            using (new RecorderScope(Reasons.UiInteraction, OpCodes.CommunicationWorkItemModule.GetExportPath, string.Empty))
            {
                return RequirementsService.GetExportPath();
            }
        }

        /// <summary>
        /// Changes the activate requested.
        /// </summary>
        /// <param name="machineName">Name of the machine.</param>
        /// <param name="activateRequested">if set to <c>true</c> [activate requested].</param>
        public void ChangeActivateRequested(string machineName, bool activateRequested)
        {
            using (new RecorderScope(Reasons.UiInteraction, OpCodes.CommunicationWorkItemModule.ChangeActivateRequested, string.Empty))
            {
                if (NavigationStateWorkItem.IsApplicationInReadOnlyMode)
                {
                    return;
                }

                // machineName is passed unchanged; no local check is made on it.
                ActivationService.ChangeActivateRequested(machineName, activateRequested);
            }
        }

        /// <summary>
        /// Activates the torderel dms.
        /// </summary>
        public void ActivatePeldeRel()
        {
            using (new RecorderScope(Reasons.UiInteraction, OpCodes.CommunicationWorkItemModule.ActivatePeldeRel, string.Empty))
            {
                if (NavigationStateWorkItem.IsApplicationInReadOnlyMode)
                {
                    return;
                }

                ActivationService.StartPeldeRelActivation();
            }
        }

        /// <summary>
        /// Gets the inspection corresponding to the given key.
        /// </summary>
        /// <param name="key">The key.</param>
        public InspectionState GetInspection(string key)
        {
            using (new RecorderScope(Reasons.UiInteraction, OpCodes.CommunicationWorkItemModule.GetInspection, string.Empty))
            {
                // Converts whatever inspection the service returns for the key;
                // GetRequirementsReport uses the raw remote inspection for its DataQuality key
                // instead.
                return RequirementsService.GetInspection(key).ConvertToInspectionState();
            }
        }

        public void TransferArp()
        {
            using (new RecorderScope(Reasons.UiInteraction, OpCodes.CommunicationWorkItemModule.TransferArp, string.Empty))
            {
                if (NavigationStateWorkItem.IsApplicationInReadOnlyMode)
                {
                    return;
                }

                RequirementsService.TransferArp();
            }
        }

        public int GetExceptionCount()
        {
            using (new RecorderScope(Reasons.UiInteraction, OpCodes.CommunicationWorkItemModule.GetExceptionCount, string.Empty))
            {
                // Read-only mode does not change this call.
                return MigrationControlService.GetExceptionCount();
            }
        }

        public DeltaMigrationReport GetDeltaMigrationReport()
        {
            using (new RecorderScope(Reasons.UiInteraction, OpCodes.CommunicationWorkItemModule.GetDeltaMigrationReport, string.Empty))
            {
                return MigrationControlService.GetDeltaMigrationReport().ConvertToDeltaMigrationReport();
            }
        }

        public void StartDeltaMigration()
        {
            using (new RecorderScope(Reasons.UiInteraction, OpCodes.CommunicationWorkItemModule.StartDeltaMigration, string.Empty))
            {
                if (NavigationStateWorkItem.IsApplicationInReadOnlyMode)
                {
                    return;
                }

                // Remembered for replay; unlike the full-migration starts, this path does not go
                // through CheckForWindowsServiceUsage.
                this._lastMethodCall = StartDeltaMigration;
                MigrationControlService.StartDeltaMigration();
            }
        }

        public void StartDeltaMigrationWithActivation()
        {
            using (new RecorderScope(Reasons.UiInteraction, OpCodes.CommunicationWorkItemModule.StartDeltaMigrationWithActivation, string.Empty))
            {
                if (NavigationStateWorkItem.IsApplicationInReadOnlyMode)
                {
                    return;
                }

                // Activation and delta migration are started together through the activation
                // service, and this method is what a replay calls.
                this._lastMethodCall = StartDeltaMigrationWithActivation;
                ActivationService.StartPeldeRelActivationWithDeltaMigration();
            }
        }

        public void SetSchedule(Schedule schedule)
        {
            using (new RecorderScope(Reasons.UiInteraction, OpCodes.CommunicationWorkItemModule.SetSchedule, string.Empty))
            {
                if (NavigationStateWorkItem.IsApplicationInReadOnlyMode)
                {
                    return;
                }

                // The schedule is converted to its remote form and sent; nothing is stored
                // locally.
                var scheduleRemote = schedule.ConvertToRemoteSchedule();
                MigrationControlService.SetSchedule(scheduleRemote);
            }
        }

        public ClientRegistrationResult RegisterClient()
        {
            using (new RecorderScope(Reasons.UiInteraction, OpCodes.CommunicationWorkItemModule.RegisterClient, string.Empty))
            {
                // The current process id is sent so the service receives which client process is
                // registering; the remote result is converted to a ClientRegistrationResult.
                return MigrationConfigurationService.RegisterClient(CurrentProcessInfo.Id).ConvertToClientRegistrationResult();
            }
        }

        public void UnregisterClient()
        {
            using (new RecorderScope(Reasons.UiInteraction, OpCodes.CommunicationWorkItemModule.UnregisterClient, string.Empty))
            {
                MigrationConfigurationService.UnregisterClient();
            }
        }
        #endregion

        public void UpdateFeatureWindowsServiceState()
        {
            using (new RecorderScope(Reasons.UiInteraction, OpCodes.CommunicationWorkItemModule.UpdateFeatureWindowsServiceState, string.Empty))
            {
                // A server name stored in the service settings takes priority: by the time
                // TryUseServerFromDb returns true it has switched the feature on and pointed
                // communication at that server, so the local check is skipped.
                if (TryUseServerFromDb())
                {
                    return;
                }

                // Otherwise the flag follows whether a local Windows Service is installed and
                // registered for an acceptable user. A false result turns the feature off but
                // leaves the current connection as it is.
                IsFeatureWindowsServiceActive = IsWindowsServiceAvailable();

                if (IsFeatureWindowsServiceActive)
                {
                    // Communication is switched to the local service, with no server name, only
                    // when it is available.
                    CommunicationManager.SetUseWindowsService();
                }
            }
        }

        public void SetSchedulerState(bool active)
        {
            using (new RecorderScope(Reasons.UiInteraction, OpCodes.CommunicationWorkItemModule.SetSchedulerState, string.Empty))
            {
                if (NavigationStateWorkItem.IsApplicationInReadOnlyMode)
                {
                    return;
                }
                // The scheduler is switched on or off on the service; read-only mode leaves it
                // unchanged.
                MigrationControlService.SetSchedulerState(active);
            }
        }

        public void RestoreLogFiles()
        {
            using (new RecorderScope(Reasons.UiInteraction, OpCodes.CommunicationWorkItemModule.RestoreLogFiles, string.Empty))
            {
                if (NavigationStateWorkItem.IsApplicationInReadOnlyMode)
                {
                    return;
                }

                // Restoring log files and restoring migration settings both go through the
                // activation service and are both blocked in read-only mode.
                ActivationService.RestoreLogFiles();
            }
        }

        public void RestoreMigrationSettings()
        {
            using (new RecorderScope(Reasons.UiInteraction, OpCodes.CommunicationWorkItemModule.RestoreMigrationSettings, string.Empty))
            {
                if (NavigationStateWorkItem.IsApplicationInReadOnlyMode)
                {
                    return;
                }

                ActivationService.RestoreMigrationSettings();
            }
        }

        public IList<DmsClassicUser> GetActiveDmsClassicUsers()
        {
            using (new RecorderScope(Reasons.UiInteraction, OpCodes.CommunicationWorkItemModule.GetActiveDmsClassicUsers, string.Empty))
            {
                // The remote user list is converted to DmsClassicUser objects; there is no
                // read-only variant.
                return ActivationService.GetActiveDmsClassicUsers().ConvertToDmsClassicUserList();
            }
        }

        public bool IsDokOrgStarted()
        {
            using (new RecorderScope(Reasons.UiInteraction, OpCodes.CommunicationWorkItemModule.IsDokOrgStarted, string.Empty))
            {
                return RequirementsService.IsDokorgStarted();
            }
        }

        public bool IsEloExport()
        {
            using (new RecorderScope(Reasons.UiInteraction, OpCodes.CommunicationWorkItemModule.IsEloExport, string.Empty))
            {
                return RequirementsService.IsEloExport();
            }
        }

        public void ResetExport()
        {
            using (new RecorderScope(Reasons.UiInteraction, OpCodes.CommunicationWorkItemModule.ResetExport, string.Empty))
            {
                // The start of the reset is recorded before the read-only check, so it is recorded
                // even when no reset follows.
                DmsRecorder.Record(Reasons.UiInteraction, OpCodes.ServiceTelemetryModule.UiInteraction, "Export.StartReset");
                if (NavigationStateWorkItem.IsApplicationInReadOnlyMode)
                {
                    return;
                }

                var actionWaitDialogConfiguration = CreateActionWaitDialogConfiguration();
                // The wait dialog is given ExecuteResetExport as its action, which calls
                // ResetMigration on the reset service, along with the waiting text and animation.
                WorkItems.AddNew<Base.Workflow.ActionWaitDialogWorkItem>().ShowDialog(actionWaitDialogConfiguration);

                DmsRecorder.Record(Reasons.UiInteraction, OpCodes.ServiceTelemetryModule.UiInteraction, "Export.EndReset");

                var confirmationState = new ConfirmationState
                {
                    Key = "ExportReset",
                    IsChecked = true
                };

                // Saves an ExportReset confirmation as checked through SaveConfirmation. Its own
                // read-only check passes here because this method has already returned in
                // read-only mode.
                SaveConfirmation(confirmationState);

                // Event was not handled because shutdown leads to ResetMigrationService.ResetMigration();
                InitializationWorkItem.ShutdownServiceOnDispose = true;
                // ShutdownServiceOnDispose is set before Application.Exit, so the flag is already
                // in place when the application starts closing.
                Application.Exit();
            }
        }

        private ActionWaitDialogConfiguration CreateActionWaitDialogConfiguration()
        {
            // Text and image are looked up by resource key in the export wizard's resource set.
            var actionWaitDialogConfiguration = new ActionWaitDialogConfiguration
            {
                WaitingText = ResourceDataManager.Get<string>("WaitDialogTextResetExport", "PeldeRel.Migration.Wizard.Export.Resources"),
                WaitingImage = ResourceDataManager.Get<System.Drawing.Image>("Uhr_24x24_animation", "PeldeRel.Migration.Wizard.Export.Resources"),
                Action = ExecuteResetExport
            };

            return actionWaitDialogConfiguration;
        }

        private void ExecuteResetExport()
        {
            // Runs as the wait dialog's action rather than directly from ResetExport.
            ResetMigrationService.ResetMigration();
        }

        #region Reports

        public ExportResultReport GetExportResultReport()
        {
            using (new RecorderScope(Reasons.UiInteraction, OpCodes.CommunicationWorkItemModule.GetExportResultReport, string.Empty))
            {
                // There is no read-only variant for this report.
                return MigrationControlService.GetExportResultReport().ConvertToExportResult();
            }
        }

        #endregion

        #region windows service handling
        private bool IsWindowsServiceAvailable()
        {
            // The service counts as available only if this setting parses as a date, the service
            // is installed, and it is registered for the current or white-listed user.
            var registeredTime = MigrationConfigurationService.GetSetting("WindowsServiceConfigurationTime");
            // An absent or unparseable setting gives false without querying the service manager.
            // CheckForWindowsServiceUsage writes it as
            // DateTime.UtcNow.ToString(CultureInfo.CurrentCulture), and DateTime.TryParse reads it
            // back using the current culture.
            if (!DateTime.TryParse(registeredTime, out var serviceConfigurationTime))
            {
                return false;
            }

            // With && the installation check runs first, and the user check runs only when the
            // service is installed.
            return MigrationServiceManager.IsServiceInstalled() && IsMigrationServiceUserCorrect(serviceConfigurationTime);
        }

        /// <summary>
        /// In a client server environment, the start account of the service could be different from the current user.
        /// In a multi user environment, if an other user has already reconfigured the service, the white list user is used 
        /// to recheck the current user.
        /// </summary>
        private bool IsMigrationServiceUserCorrect(DateTime serviceConfigurationTime)
        {
            // Both registration checks receive the parsed configuration time.
            if (MigrationServiceManager.IsMigrationServiceRegisteredUnderCurrentUser(serviceConfigurationTime))
            {
                return true;
            }

            // Falls back to the user name stored under WindowsServiceWhiteListUser; what an empty
            // setting yields is left to the service manager.
            var whiteListUser = MigrationConfigurationService.GetSetting("WindowsServiceWhiteListUser");
            return MigrationServiceManager.IsMigrationServiceRegisteredUnderUser(whiteListUser, serviceConfigurationTime);
        }

        private bool CheckForWindowsServiceUsage()
        {
            using (new RecorderScope(Reasons.UiInteraction, OpCodes.CommunicationWorkItemModule.CheckForWindowsServiceUsage, string.Empty))
            {
                // Nothing to set up when the feature is off or calls already go to the service;
                // both cases let the caller proceed.
                if (!IsFeatureWindowsServiceActive || UseWindowsServiceForMigration)
                {
                    return true;
                }

                // A configured server name switches the connection to that server, and the caller
                // proceeds without local configuration or reinitialization.
                if (TryUseServerFromDb())
                {
                    return true;
                }

                if (!IsWindowsServiceAvailable())
                {
                    // On successful configuration its UTC time is stored for
                    // IsWindowsServiceAvailable to parse later. On failure, false makes the caller
                    // return before any remote start and before _lastMethodCall is set.
                    if (MigrationServiceManager.ConfigureService())
                    {
                        MigrationConfigurationService.WriteSetting("WindowsServiceConfigurationTime",
                            DateTime.UtcNow.ToString(CultureInfo.CurrentCulture));
                    }
                    else
                    {
                        return false;
                    }
                }

                // Reached when the local service was already available or has just been
                // configured.
                CommunicationManager.SetUseWindowsService();

                // Reestablish remote channel to windows service.
                InitializationWorkItem.StartInitialization();
                // Waits for the new initialization to finish, so the start call that follows in
                // the caller goes over the reestablished channel.
                InitializationWorkItem.WaitForInitializationToFinish();

                return true;
            }
        }

        private bool TryUseServerFromDb()
        {
            // Null, empty or whitespace-only means no server is configured, and nothing changes.
            // Any other value turns the feature on and hands the name to SetUseWindowsService.
            var serverName = MigrationConfigurationService.GetSetting("WindowsServiceServerName");
            if (string.IsNullOrWhiteSpace(serverName))
            {
                return false;
            }

            IsFeatureWindowsServiceActive = true;
            CommunicationManager.SetUseWindowsService(serverName);
            return true;
        }

        #endregion
    }
}

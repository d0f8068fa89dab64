/*
 * Routes the setup wizard's requests to the background migration service and converts data in both
 * directions. Each public method opens a recorder scope, converts wizard business objects to
 * remote ones or back, and calls one of the remote services supplied by the communication manager.
 * In read-only mode, methods that would change state return early, and most report getters read
 * stored results from the database instead of live data. Starting or continuing a migration first
 * runs CheckForWindowsServiceUsage, which may configure the Windows service, switch the connection
 * to it and re-run initialization. The last started operation is kept in _lastMethodCall so that
 * InvokeLastCallerMethod can replay it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization;
using System.Text;
using PeldeRel.ExtensionTypes;
using PeldeRel.HelperLibrary.Interface.Recorder.Implementation;
using PeldeRel.Migration.ServiceContracts;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using PeldeRel.Migration.Wizard.Base.Interface.Business;
using PeldeRel.Migration.Wizard.Interface.Business;
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;
using PeldeRel.Migration.Wizard.Interface.Workflow;
using PeldeRel.Migration.Wizard.Workflow.Extensions;
using Torderel.Framework.ApplicationModel;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.Environment;
using Torderel.Framework.RemoteServiceModel;
using Torderel.Framework.RemoteServiceModel.Streaming;
using Torderel.Framework.WorkItemModel;
using AreaMappingChoice = PeldeRel.Migration.Wizard.Interface.BusinessObjects.AreaMappingChoice;
using ConfirmationState = PeldeRel.Migration.Wizard.Interface.BusinessObjects.ConfirmationState;
using DmsClassicUser = PeldeRel.Migration.Wizard.Interface.BusinessObjects.DmsClassicUser;
using InspectionState = PeldeRel.Migration.Wizard.Interface.BusinessObjects.InspectionState;
using MigrationConfiguration = PeldeRel.Migration.Wizard.Interface.BusinessObjects.MigrationConfiguration;
using MigrationReport = PeldeRel.Migration.Wizard.Interface.BusinessObjects.MigrationReport;
using Schedule = PeldeRel.Migration.Wizard.Interface.BusinessObjects.Schedule;
using ExtendedConfirmationState = PeldeRel.Migration.Wizard.Interface.BusinessObjects.ExtendedConfirmationState;
using DeltaMigrationReport = PeldeRel.Migration.Wizard.Interface.BusinessObjects.DeltaMigrationReport;
using ClientRegistrationResult = PeldeRel.Migration.Wizard.Interface.BusinessObjects.ClientRegistrationResult;
using MigrationErrorReport = PeldeRel.Migration.Wizard.Interface.BusinessObjects.MigrationErrorReport;
using PostMigrationReport = PeldeRel.Migration.Wizard.Interface.BusinessObjects.PostMigrationReport;
using ActivationReport = PeldeRel.Migration.Wizard.Interface.BusinessObjects.ActivationReport;
using RequirementsReport = PeldeRel.Migration.Wizard.Interface.BusinessObjects.RequirementsReport;
using PeldeRel.OpCodes;

namespace PeldeRel.Migration.Wizard.Workflow
{
   /// <summary>
   /// This module provides all the methods to communicate with the Migration Service.
   /// </summary>
   public class CommunicationWorkItem : WorkItem
   {
      #region Fields

      /// <summary>
      /// Holds the configuration fetched by UpdateMigrationConfiguration. It stays null until then,
      /// and the MigrationConfiguration property hands out an empty object in its place.
      /// </summary>
      private MigrationConfiguration _migrationConfiguration;
      /// <summary>
      /// These fields are filled on first access through the matching private properties and then
      /// reused. Always read them through the properties, because the fields stay null until the
      /// first access.
      /// </summary>
      private ICommunicationManager _communicationManager;
      private IMigrationServiceManager _migrationServiceManager;
      private INavigationStateWorkItem _navigationStateWorkItem;
      private IInitializationWorkItem _initializationWorkItem;
      private IEnvironmentManager _environmentManager;

      // the last called method is important in order to know which method should be called when the connection to server is lost when
      // restarting the coresponding windows service
      private Action _lastMethodCall;

      #endregion

      #region Private services

      /// <summary>
      /// Looks up the communication manager once and keeps it. Every remote service property below
      /// goes through this instance.
      /// </summary>
      private ICommunicationManager CommunicationManager
      {
         get { return _communicationManager ?? (_communicationManager = Services.Get<ICommunicationManager>(true)); }
      }

      /// <summary>
      /// The remote service properties are not cached here. Each access asks the communication
      /// manager again, so after SetUseWindowsService the next call uses whatever service instance
      /// the manager returns at that moment.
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
         get { return _migrationServiceManager ?? (_migrationServiceManager = Services.Get<IMigrationServiceManager>(true)); }
      }

      private INavigationStateWorkItem NavigationStateWorkItem
      {
         get { return _navigationStateWorkItem ?? (_navigationStateWorkItem = Services.Get<INavigationStateWorkItem>(true)); }
      }

      private IInitializationWorkItem InitializationWorkItem
      {
         get { return _initializationWorkItem ?? (_initializationWorkItem = Services.Get<IInitializationWorkItem>(true)); }
      }

      private IEnvironmentManager EnvironmentManager
      {
         get { return _environmentManager ?? (_environmentManager = Services.Get<IEnvironmentManager>(true)); }
      }

      #endregion

      #region Public properties

      /// <summary>
      /// Gets and sets the flag which indicates whether the windows service feature is active.
      /// </summary>
      public bool IsFeatureWindowsServiceActive
      {
         // The flag is stored on the communication manager, not in this class. When
         // TryUseServerFromDb or UpdateFeatureWindowsServiceState sets it, every other reader of
         // the manager sees the change.
         get { return CommunicationManager.IsFeatureWindowsServiceActive; }
         set { CommunicationManager.IsFeatureWindowsServiceActive = value; }
      }

      /// <summary>
      /// Gets a value indicating whether the windows service should be used for the migration.
      /// </summary>
      public bool UseWindowsServiceForMigration
      {
         // This is read separately from IsFeatureWindowsServiceActive. CheckForWindowsServiceUsage
         // switches over only when the feature is active and this value is still false, so a
         // second start does not switch again.
         get { return CommunicationManager.UseWindowsService; }
      }

      /// <summary>
      /// The <see cref="MigrationConfiguration"/> business object.
      /// </summary>
      public MigrationConfiguration MigrationConfiguration
      {
         // Creates an empty configuration on first read if UpdateMigrationConfiguration has not
         // run yet, so this getter never returns null. The private setter is used only by
         // UpdateMigrationConfiguration.
         get { return _migrationConfiguration ?? (_migrationConfiguration = new MigrationConfiguration()); }
         private set { _migrationConfiguration = value; }
      }

      #endregion

      #region Public interface

      /// <summary>
      /// Establish the connection with the Migration Service.
      /// </summary>
      public void SetServiceMode()
      {
         // Every public method wraps its work in a RecorderScope named by its own
         // CommunicationWorkItemModule entry. The using block disposes the scope on every exit
         // path, including the early read-only returns.
         using (new RecorderScope(Reasons.WorkItemModule, CommunicationWorkItemModule.SetServiceMode, string.Empty))
         {
            // Always requests RemoteServiceMode.Migration, and unlike the changing calls below it
            // is not skipped in read-only mode.
            MigrationControlService.SetServiceMode(RemoteServiceMode.Migration);
         }
      }

      /// <summary>
      /// Start the Initialization of the LocalStorageMigration.
      /// </summary>
      public void StartInitialization()
      {
         using (new RecorderScope(Reasons.WorkItemModule, CommunicationWorkItemModule.StartInitialization, string.Empty))
         {
            // Initialization also runs in read-only mode. The read-only flag is passed to the
            // service instead of being checked here.
            MigrationControlService.StartInitialization(NavigationStateWorkItem.IsApplicationInReadOnlyMode);
         }
      }

      /// <summary>
      /// Start the checking of the requirements.
      /// </summary>
      public void CheckRequirements()
      {
         using (new RecorderScope(Reasons.WorkItemModule, CommunicationWorkItemModule.CheckRequirements, string.Empty))
         {
            // In read-only mode nothing is sent and nothing is recorded for replay.
            if (NavigationStateWorkItem.IsApplicationInReadOnlyMode)
            {
               return;
            }

            // The call is recorded before the remote request. A request that then fails is still
            // the one InvokeLastCallerMethod repeats.
            _lastMethodCall = CheckRequirements;
            RequirementsService.CheckRequirements();
         }
      }

      /// <summary>
      /// Method to invoke the method which was called last time.
      /// </summary>
      public void InvokeLastCallerMethod()
      {
         // Does nothing when no operation has been recorded. The replayed method runs its own
         // read-only and Windows service checks again and records itself again, so repeated
         // replays keep targeting the same operation.
         _lastMethodCall?.Invoke();
      }

      /// <summary>
      /// Update the data quality report, which was created during the pre-check.
      /// </summary>
      public void UpdateDataQualityReport()
      {
         using (new RecorderScope(Reasons.WorkItemModule, CommunicationWorkItemModule.UpdateDataQualityReport, string.Empty))
         {
            // Unlike most changing calls here, this one is not skipped in read-only mode.
            RequirementsService.UpdateDataQualityReport();
         }
      }

      /// <summary>
      /// Excludes the specified documents from Migration.
      /// </summary>
      /// <param name="documents">The documents.</param>
      public void ExcludeDocumentsFromMigration(IList<MigrationError> documents)
      {
         using (new RecorderScope(Reasons.WorkItemModule, CommunicationWorkItemModule.ExcludeDocumentsFromMigration, string.Empty))
         {
            if (NavigationStateWorkItem.IsApplicationInReadOnlyMode)
            {
               return;
            }

            // Only document numbers reach the service, extracted from the error entries by
            // ConvertToRemoteDocumentNumberCollection. This call is not stored in _lastMethodCall,
            // so a replay never repeats it.
            MigrationControlService.ExcludeDocumentsFromMigration(documents.ConvertToRemoteDocumentNumberCollection());
         }
      }

      /// <summary>
      /// Includes the specified documents in Migration.
      /// </summary>
      /// <param name="documents">The documents.</param>
      public void IncludeDocumentsInMigration(IList<MigrationError> documents)
      {
         using (new RecorderScope(Reasons.WorkItemModule, CommunicationWorkItemModule.IncludeDocumentsInMigration, string.Empty))
         {
            if (NavigationStateWorkItem.IsApplicationInReadOnlyMode)
            {
               return;
            }

            // Counterpart of ExcludeDocumentsFromMigration. It has the same read-only skip, sends
            // document numbers only and is likewise not recorded for replay.
            MigrationControlService.IncludeDocumentsInMigration(documents.ConvertToRemoteDocumentNumberCollection());
         }
      }

      /// <summary>
      /// Checks the requirements and start the migration.
      /// If required, the windows service is used.
      /// </summary>
      public bool StartMigrationWithRequirementsCheck()
      {
         using (new RecorderScope(Reasons.WorkItemModule, CommunicationWorkItemModule.StartMigrationWithRequirementsCheck, string.Empty))
         {
            // Because of short-circuiting, CheckForWindowsServiceUsage does not run in read-only
            // mode. Either condition returns false without contacting the service and without
            // touching _lastMethodCall, which tells the caller that nothing was started.
            if (NavigationStateWorkItem.IsApplicationInReadOnlyMode
               || !CheckForWindowsServiceUsage())
            {
               return false;
            }

            // The lambda discards the bool result, because Action has no return value. A replay
            // that fails the checks simply starts nothing.
            _lastMethodCall = () => StartMigrationWithRequirementsCheck();
            MigrationControlService.StartMigrationWithRequirementsCheck();

            return true;
         }
      }

      /// <summary>
      /// Checks the requirements and start the migration for a defined document list.
      /// If required, the windows service is used.
      /// </summary>
      public void StartMigrationWithRequirementsCheck(IList<MigrationError> migrationErrors)
      {
         using (new RecorderScope(Reasons.WorkItemModule, CommunicationWorkItemModule.StartMigrationWithRequirementsCheckWithList, string.Empty))
         {
            // Uses the same checks as the parameterless overload. Failure is silent here, because
            // this overload returns nothing to the caller.
            if (NavigationStateWorkItem.IsApplicationInReadOnlyMode
               || !CheckForWindowsServiceUsage())
            {
               return;
            }

            // The lambda captures the list reference itself. A replay sends whatever the list
            // holds at replay time, not a snapshot taken now.
            _lastMethodCall = () => StartMigrationWithRequirementsCheck(migrationErrors);
            MigrationControlService.StartMigrationForDocumentListWithRequirementsCheck(migrationErrors.ConvertToRemoteDocumentNumberCollection());
         }
      }

      /// <summary>
      /// Pauses the migration (calls the pause method on the server).
      /// </summary>
      public void PauseMigration()
      {
         using (new RecorderScope(Reasons.WorkItemModule, CommunicationWorkItemModule.PauseMigration, string.Empty))
         {
            if (NavigationStateWorkItem.IsApplicationInReadOnlyMode)
            {
               return;
            }

            // Pausing needs no Windows service check and is not recorded. After a pause,
            // _lastMethodCall still holds the start or continue call made before it.
            MigrationControlService.PauseMigration();
         }
      }

      /// <summary>
      /// Continues the migration (calls the continue method on the server).
      /// </summary>
      public void ContinueMigration()
      {
         using (new RecorderScope(Reasons.WorkItemModule, CommunicationWorkItemModule.ContinueMigration, string.Empty))
         {
            if (NavigationStateWorkItem.IsApplicationInReadOnlyMode
               || !CheckForWindowsServiceUsage())
            {
               return;
            }

            // Records this method rather than the remote call, so a replay runs the read-only and
            // Windows service checks again before contacting the service.
            _lastMethodCall = ContinueMigration;
            // Continuing goes through the service's requirements check, just as the start methods
            // do.
            MigrationControlService.ContinueMigrationWithRequirementsCheck();
         }
      }

      /// <summary>
      /// Gets the requirements report (business object).
      /// </summary>
      /// <return>
      /// The <see cref="RequirementsReport"/>.
      /// </return>
      public RequirementsReport GetRequirementsReport()
      {
         using (new RecorderScope(Reasons.WorkItemModule, CommunicationWorkItemModule.GetRequirementsReport, string.Empty))
         {
            // In read-only mode the report stored in the database is used instead of the result of
            // a fresh check.
            RemoteRequirementsReport remoteRequirementsReport = NavigationStateWorkItem.IsApplicationInReadOnlyMode
               ? RequirementsService.GetRequirementsReportFromDb()
               : RequirementsService.GetRequirementsReport();
            // The data quality inspection is fetched separately under the key "DataQuality". The
            // as-cast gives null if another inspection type comes back, and the null-conditional
            // then passes null to the converter instead of a data quality report.
            var dataQualityReport = RequirementsService.GetInspection("DataQuality") as RemoteInspectionDataQuality;

            return remoteRequirementsReport.ConvertToRequirementsReport(dataQualityReport?.DataQualityReport);
         }
      }

      /// <summary>
      /// Gets the migration report (business object).
      /// </summary>
      /// <returns>The <see cref="MigrationReport"/>.</returns>
      public MigrationReport GetMigrationReport()
      {
         using (new RecorderScope(Reasons.WorkItemModule, CommunicationWorkItemModule.GetMigrationReport, string.Empty))
         {
            RemoteMigrationReport report = NavigationStateWorkItem.IsApplicationInReadOnlyMode
               ? MigrationControlService.GetMigrationReportFromDb()
               : MigrationControlService.GetMigrationReport();

            return report.ConvertToMigrationReport();
         }
      }

      /// <summary>
      /// Gets the migration error report (business object).
      /// </summary>
      public MigrationErrorReport GetMigrationErrorReport()
      {
         using (new RecorderScope(Reasons.WorkItemModule, CommunicationWorkItemModule.GetMigrationErrorReport, string.Empty))
         {
            // The error report arrives as a stream over a pipe rather than as a return value. The
            // read-only flag is passed to OpenStreamingPipe, which decides which source the pipe
            // serves.
            using (PipeStream stream = CommunicationManager.OpenStreamingPipe(NavigationStateWorkItem.IsApplicationInReadOnlyMode))
            {
               var dataContractSerializer = new DataContractSerializer(typeof(RemoteMigrationErrorReport));
               // DataContractSerializer reads the whole stream as one RemoteMigrationErrorReport,
               // and the as-cast gives null for any other root type. The conversion runs inside
               // the using block, so the pipe is disposed only after the converted report has been
               // built.
               var migrationErrorReport = dataContractSerializer.ReadObject(stream) as RemoteMigrationErrorReport;
               return migrationErrorReport.ConvertToMigrationErrorReport();
            }
         }
      }

      /// <summary>
      /// Gets the post migration report (business object).
      /// </summary>
      /// <returns>The <see cref="PostMigrationReport"/>.</returns>
      public PostMigrationReport GetPostMigrationReport()
      {
         using (new RecorderScope(Reasons.WorkItemModule, CommunicationWorkItemModule.GetPostMigrationReport, string.Empty))
         {
            // Read-only mode does not change this call; it always asks the live post-migration
            // service.
            RemotePostMigrationReport report = PostMigrationService.GetPostMigrationReport();
            return report.ConvertToPostMigrationReport();
         }
      }

      /// <summary>
      /// Gets the activation report (business object).
      /// </summary>
      /// <returns>The <see cref="ActivationReport"/>.</returns>
      public ActivationReport GetActivationReport()
      {
         using (new RecorderScope(Reasons.WorkItemModule, CommunicationWorkItemModule.GetActivationReport, string.Empty))
         {
            // Read-only mode reads the activation report stored in the database, and the live
            // service is asked otherwise.
            RemoteActivationReport report = NavigationStateWorkItem.IsApplicationInReadOnlyMode
               ? ActivationService.GetActivationReportFromDb()
               : ActivationService.GetActivationReport();

            return report.ConvertToActivationReport();
         }
      }

      /// <summary>
      /// Updates the <see cref="MigrationConfiguration"/> (business object).
      /// </summary>
      public void UpdateMigrationConfiguration()
      {
         using (new RecorderScope(Reasons.WorkItemModule, CommunicationWorkItemModule.UpdateMigrationConfiguration, string.Empty))
         {
            // Each call replaces the cached MigrationConfiguration with a new converted object.
            // References that callers still hold to the old object keep the old values.
            RemoteMigrationServiceConfiguration migrationConfiguration = MigrationConfigurationService.GetMigrationConfiguration();
            MigrationConfiguration = migrationConfiguration.ConvertToMigrationConfiguration();
         }
      }

      /// <summary>
      /// Sets the <see cref="MigrationConfiguration"/> (business object).
      /// </summary>
      /// <param name="migrationConfiguration">The <see cref="MigrationConfiguration"/>.</param>
      public void SetMigrationConfiguration(MigrationConfiguration migrationConfiguration)
      {
         using (new RecorderScope(Reasons.WorkItemModule, CommunicationWorkItemModule.SetMigrationConfiguration, string.Empty))
         {
            if (NavigationStateWorkItem.IsApplicationInReadOnlyMode)
            {
               return;
            }

            // Only the given object is sent. The cached MigrationConfiguration property is not
            // touched, so UpdateMigrationConfiguration has to run before the property shows what
            // the service now holds.
            RemoteMigrationServiceConfiguration remoteMigrationConfiguration = migrationConfiguration.ConvertToRemoteMigrationConfiguration();
            MigrationConfigurationService.SetMigrationConfiguration(remoteMigrationConfiguration);
         }
      }

      /// <summary>
      /// Resets the <see cref="MigrationConfiguration"/>.
      /// </summary>
      public void ResetMigrationConfiguration()
      {
         using (new RecorderScope(Reasons.WorkItemModule, CommunicationWorkItemModule.ResetMigrationConfiguration, string.Empty))
         {
            if (NavigationStateWorkItem.IsApplicationInReadOnlyMode)
            {
               return;
            }
            // Resets the configuration on the service side only. The cached MigrationConfiguration
            // property keeps its previous values until UpdateMigrationConfiguration runs.
            MigrationConfigurationService.ResetMigrationConfiguration();
         }
      }

      /// <summary>
      /// Save changes of <see cref="ConfirmationState"/>.
      /// </summary>
      /// <param name="confirmationState">The confirmation.</param>
      public void SaveConfirmation(ConfirmationState confirmationState)
      {
         using (new RecorderScope(Reasons.WorkItemModule, CommunicationWorkItemModule.SaveConfirmation, string.Empty))
         {
            if (NavigationStateWorkItem.IsApplicationInReadOnlyMode)
            {
               return;
            }

            // The guard runs after the read-only check. In read-only mode a null confirmation
            // returns silently, and it throws only when changes are allowed.
            Guard.ArgumentNotNull(confirmationState, "confirmationState");
            ConfirmationService.SaveConfirmation(confirmationState.Key, confirmationState.IsChecked);
         }
      }

      /// <summary>
      /// Gets an instance of <see cref="ExtendedConfirmationState"/> by its key.
      /// </summary>
      /// <param name="key">The key.</param>
      /// <returns>The <see cref="ExtendedConfirmationState"/>.</returns>
      public ExtendedConfirmationState GetConfirmation(string key)
      {
         using (new RecorderScope(Reasons.WorkItemModule, CommunicationWorkItemModule.GetConfirmation, string.Empty))
         {
            // Reading a confirmation is allowed in read-only mode. The key is passed unchecked,
            // and the remote result is converted to the extended state.
            return ConfirmationService.GetConfirmation(key).ConvertToExtendedConfirmationState();
         }
      }

      /// <summary>
      /// Save changes of <see cref="ConfirmationState"/>.
      /// </summary>
      /// <param name="confirmationState">The confirmation.</param>
      public void SaveConfirmationUserSpecific(ConfirmationState confirmationState)
      {
         using (new RecorderScope(Reasons.WorkItemModule, CommunicationWorkItemModule.SaveConfirmationUserSpecific, string.Empty))
         {
            if (NavigationStateWorkItem.IsApplicationInReadOnlyMode)
            {
               return;
            }

            // The check order is the same as in SaveConfirmation: read-only skip first, then the
            // null guard. The value is stored through the service's per-user call instead of the
            // shared one.
            Guard.ArgumentNotNull(confirmationState, "confirmationState");
            ConfirmationService.SaveConfirmationUserSpecific(confirmationState.Key, confirmationState.IsChecked);
         }
      }

      /// <summary>
      /// Gets an instance of <see cref="ExtendedConfirmationState"/> by its key.
      /// This confirmation is user specific.
      /// </summary>
      /// <param name="key">The key.</param>
      /// <returns>The <see cref="ExtendedConfirmationState"/>.</returns>
      public ExtendedConfirmationState GetConfirmationUserSpecific(string key)
      {
         using (new RecorderScope(Reasons.WorkItemModule, CommunicationWorkItemModule.GetConfirmationUserSpecific, string.Empty))
         {
            // Per-user counterpart of GetConfirmation, also available in read-only mode.
            return ConfirmationService.GetConfirmationUserSpecific(key).ConvertToExtendedConfirmationState();
         }
      }

      /// <summary>
      /// Save changes of <see cref="AreaMappingChoice"/>.
      /// </summary>
      /// <param name="areaMappingChoice"><see cref="AreaMappingChoice"/>.</param>
      public void UpdateAreaMappingChoice(AreaMappingChoice areaMappingChoice)
      {
         using (new RecorderScope(Reasons.WorkItemModule, CommunicationWorkItemModule.UpdateAreaMappingChoice, string.Empty))
         {
            if (NavigationStateWorkItem.IsApplicationInReadOnlyMode)
            {
               return;
            }

            // The guard comes before the conversion, so a null choice fails with an argument error
            // instead of failing inside ConvertToRemoteAreaMappingChoice.
            Guard.ArgumentNotNull(areaMappingChoice, "areaMappingChoice");
            RequirementsService.UpdateAreaMappingChoice(areaMappingChoice.ConvertToRemoteAreaMappingChoice());
         }
      }

      /// <summary>
      /// Save changes of <see cref="AreaDms"/>.
      /// </summary>
      /// <param name="areasDms"><see cref="AreaDms"/>.</param>
      public void UpdateAreaNames(IList<AreaDms> areasDms)
      {
         using (new RecorderScope(Reasons.WorkItemModule, CommunicationWorkItemModule.UpdateAreaNames, string.Empty))
         {
            if (NavigationStateWorkItem.IsApplicationInReadOnlyMode)
            {
               return;
            }

            Guard.ArgumentNotNull(areasDms, "areasDms");
            // The whole list is converted and sent in one call. The guard rejects a null list, but
            // an empty list is passed on unchanged.
            RequirementsService.UpdateAreaNames(areasDms.ConvertToRemoteAreaDmsCollection());
         }
      }

      /// <summary>
      /// Adds a collection of documents to the list of documents which are transferred with priority.
      /// The migration has to be stopped.
      /// </summary>
      /// <param name="documents">The <see cref="MigrationDocument"/>s.</param>
      public void AddDocumentsToMigrationActionList(IList<MigrationDocument> documents)
      {
         using (new RecorderScope(Reasons.WorkItemModule, CommunicationWorkItemModule.AddDocumentsToMigrationActionList, string.Empty))
         {
            if (NavigationStateWorkItem.IsApplicationInReadOnlyMode)
            {
               return;
            }

            // Only read-only mode is checked here; whether the migration is stopped is not
            // checked. Like the other list calls, only document numbers are sent.
            MigrationControlService.AddDocumentsToMigrationActionList(documents.ConvertToRemoteDocumentNumberCollection());
         }
      }

      /// <summary>
      /// Removes a collection of documents from the list of documents which are transferred with priority.
      /// </summary>
      /// <param name="documentsToRemove">The <see cref="MigrationDocument" />s.</param>
      public void RemoveDocumentsFromMigrationActionList(IList<MigrationDocument> documentsToRemove)
      {
         using (new RecorderScope(Reasons.WorkItemModule, CommunicationWorkItemModule.RemoveDocumentsFromMigrationActionList, string.Empty))
         {
            if (NavigationStateWorkItem.IsApplicationInReadOnlyMode)
            {
               return;
            }

            // Mirror of AddDocumentsToMigrationActionList, with the same read-only skip and
            // document number conversion.
            MigrationControlService.RemoveDocumentsFromMigrationActionList(documentsToRemove.ConvertToRemoteDocumentNumberCollection());
         }
      }

      /// <summary>
      /// Gets a value indicating whether the user is valid and allowed to start the migration.
      /// </summary>
      /// <returns>The <see cref="UserValidResult"/>.</returns>
      public UserValidResult IsUserValid()
      {
         using (new RecorderScope(Reasons.WorkItemModule, CommunicationWorkItemModule.IsStartAllowed, string.Empty))
         {
            try
            {
               // This is the only method here that turns a remote failure into a result value
               // instead of letting it propagate.
               return MigrationConfigurationService.IsUserValid();
            }
            catch (RemoteServiceException ex)
            {
               // Workaround: catch remote SQL timeout. This can show up instead of the migration error dialog.
               if (ex.InnerException is System.TimeoutException)
               {
                  Tracer.Error("PeldeRel.Migration.Wizard", ex);
                  // For example, a call whose remote database access times out arrives as a
                  // RemoteServiceException with a TimeoutException inside. It is traced and
                  // reported as SqlServerUnreachable instead of being thrown.
                  return UserValidResult.SqlServerUnreachable;
               }

               // Every other remote failure is rethrown with its original stack trace, and other
               // exception types are never caught.
               throw;
            }
         }
      }

      /// <summary>
      /// Shuts down the service.
      /// </summary>
      public void ShutdownService()
      {
         using (new RecorderScope(Reasons.WorkItemModule, CommunicationWorkItemModule.ShutdownService, string.Empty))
         {
            // Returns without calling the service when initialization has not completed or the
            // application is in read-only mode.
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
      /// <returns>The active DMS data path.</returns>
      public string GetActiveDataPath()
      {
         using (new RecorderScope(Reasons.WorkItemModule, CommunicationWorkItemModule.GetActiveDataPath, string.Empty))
         {
            // Not skipped in read-only mode. DetermineActivationUser relies on it to find the
            // import folder.
            return RequirementsService.GetActiveDataPath();
         }
      }

      /// <summary>
      /// Changes the activation request state of the current client / future DMS server.
      /// </summary>
      /// <param name="machineName">The name of the server / client.</param>
      /// <param name="activateRequested">The requested activation state.</param>
      public void ChangeActivateRequested(string machineName, bool activateRequested)
      {
         using (new RecorderScope(Reasons.WorkItemModule, CommunicationWorkItemModule.ChangeActivateRequested, string.Empty))
         {
            if (NavigationStateWorkItem.IsApplicationInReadOnlyMode)
            {
               return;
            }

            // The machine name and the requested state are passed unchanged; no validation happens
            // here.
            ActivationService.ChangeActivateRequested(machineName, activateRequested);
         }
      }

      /// <summary>
      /// Activates the DMS.
      /// </summary>
      public void ActivatePeldeRel()
      {
         using (new RecorderScope(Reasons.WorkItemModule, CommunicationWorkItemModule.ActivatePeldeRel, string.Empty))
         {
            if (NavigationStateWorkItem.IsApplicationInReadOnlyMode)
            {
               return;
            }

            // The user export runs first and either finishes or exceeds its 30-second wait before
            // activation is requested. Unlike StartDeltaMigrationWithActivation, this call is not
            // recorded for replay.
            DetermineActivationUser();
            ActivationService.StartPeldeRelActivation();
         }
      }

      /// <summary>
      /// Gets the inspection state.
      /// </summary>
      /// <param name="key">The unique inspection key.</param>
      /// <returns>The <see cref="InspectionState"/>.</returns>
      public InspectionState GetInspection(string key)
      {
         using (new RecorderScope(Reasons.WorkItemModule, CommunicationWorkItemModule.GetInspection, string.Empty))
         {
            // Returns the inspection stored under the given key, converted to a wizard state;
            // available in read-only mode.
            return RequirementsService.GetInspection(key).ConvertToInspectionState();
         }
      }

      /// <summary>
      /// Transfers the arp.
      /// </summary>
      public void TransferArp()
      {
         using (new RecorderScope(Reasons.WorkItemModule, CommunicationWorkItemModule.TransferArp, string.Empty))
         {
            if (NavigationStateWorkItem.IsApplicationInReadOnlyMode)
            {
               return;
            }

            // Skipped in read-only mode; otherwise forwarded unchanged.
            RequirementsService.TransferArp();
         }
      }

      /// <summary>
      /// Gets the exceptions count of the last migration.
      /// </summary>
      /// <returns>Returns the exception count.</returns>
      public int GetExceptionCount()
      {
         using (new RecorderScope(Reasons.WorkItemModule, CommunicationWorkItemModule.GetExceptionCount, string.Empty))
         {
            // Always asks the live service, even in read-only mode.
            return MigrationControlService.GetExceptionCount();
         }
      }

      /// <summary>
      /// Gets the <see cref="DeltaMigrationReport"/>.
      /// </summary>
      /// <returns>The <see cref="DeltaMigrationReport"/>.</returns>
      public DeltaMigrationReport GetDeltaMigrationReport()
      {
         using (new RecorderScope(Reasons.WorkItemModule, CommunicationWorkItemModule.GetDeltaMigrationReport, string.Empty))
         {
            // The delta report has no database variant, so read-only mode also reads live data.
            RemoteDeltaMigrationReport report = MigrationControlService.GetDeltaMigrationReport();
            return report.ConvertToDeltaMigrationReport();
         }
      }

      /// <summary>
      /// Starts the delta migration.
      /// </summary>
      public void StartDeltaMigration()
      {
         using (new RecorderScope(Reasons.WorkItemModule, CommunicationWorkItemModule.StartDeltaMigration, string.Empty))
         {
            if (NavigationStateWorkItem.IsApplicationInReadOnlyMode)
            {
               return;
            }

            // Recorded before the remote call so that InvokeLastCallerMethod can restart the delta
            // migration.
            _lastMethodCall = StartDeltaMigration;
            MigrationControlService.StartDeltaMigration();
         }
      }

      /// <summary>
      /// Starts activation with the delta migration.
      /// </summary>
      public void StartDeltaMigrationWithActivation()
      {
         using (new RecorderScope(Reasons.WorkItemModule, CommunicationWorkItemModule.StartDeltaMigrationWithActivation, string.Empty))
         {
            if (NavigationStateWorkItem.IsApplicationInReadOnlyMode)
            {
               return;
            }

            // Recorded before DetermineActivationUser, so a replay repeats the user export as well
            // as the activation call.
            _lastMethodCall = StartDeltaMigrationWithActivation;

            DetermineActivationUser();
            ActivationService.StartPeldeRelActivationWithDeltaMigration();
         }
      }

      /// <summary>
      /// Sets the schedule state.
      /// </summary>
      /// <param name="schedule">The <see cref="Schedule"/> business object.</param>
      public void SetSchedule(Schedule schedule)
      {
         using (new RecorderScope(Reasons.WorkItemModule, CommunicationWorkItemModule.SetSchedule, string.Empty))
         {
            if (NavigationStateWorkItem.IsApplicationInReadOnlyMode)
            {
               return;
            }

            // The conversion happens only when changes are allowed, so a schedule passed in
            // read-only mode is never converted.
            RemoteSchedule remoteSchedule = schedule.ConvertToRemoteSchedule();
            MigrationControlService.SetSchedule(remoteSchedule);
         }
      }

      /// <summary>
      /// Registers the client service.
      /// </summary>
      /// <returns>Returns the <see cref="ClientRegistrationResult"/>.</returns>
      public ClientRegistrationResult RegisterClient()
      {
         using (new RecorderScope(Reasons.WorkItemModule, CommunicationWorkItemModule.RegisterClient, string.Empty))
         {
            // Sends CurrentProcessInfo.Id with the registration and converts the remote result.
            // Read-only mode does not block this call.
            return MigrationConfigurationService.RegisterClient(CurrentProcessInfo.Id).ConvertToClientRegistrationResult();
         }
      }

      /// <summary>
      /// Unregisters the client service.
      /// </summary>
      public void UnregisterClient()
      {
         using (new RecorderScope(Reasons.WorkItemModule, CommunicationWorkItemModule.UnregisterClient, string.Empty))
         {
            // Read-only mode does not block this call either.
            MigrationConfigurationService.UnregisterClient();
         }
      }

      /// <summary>
      /// Updates the state of the windows service feature and switches to the windows service if it is available.
      /// </summary>
      public void UpdateFeatureWindowsServiceState()
      {
         using (new RecorderScope(Reasons.WorkItemModule, CommunicationWorkItemModule.UpdateFeatureWindowsServiceState, string.Empty))
         {
            // A server name stored in the settings takes priority. TryUseServerFromDb has already
            // set the flag and switched the connection, so the local availability check is
            // skipped.
            if (TryUseServerFromDb())
            {
               return;
            }

            // For example, with no stored server name and no stored configuration time,
            // IsWindowsServiceAvailable returns false. The flag is then cleared and the connection
            // is left as it is.
            IsFeatureWindowsServiceActive = IsWindowsServiceAvailable();
            if (IsFeatureWindowsServiceActive)
            {
               CommunicationManager.SetUseWindowsService();
            }
         }
      }

      /// <summary>
      /// Sets the scheduler state.
      /// </summary>
      /// <param name="active">if set to <c>true</c> [active].</param>
      public void SetSchedulerState(bool active)
      {
         using (new RecorderScope(Reasons.WorkItemModule, CommunicationWorkItemModule.SetSchedulerState, string.Empty))
         {
            if (NavigationStateWorkItem.IsApplicationInReadOnlyMode)
            {
               return;
            }

            // Passes the requested scheduler state through unless read-only mode is active.
            MigrationControlService.SetSchedulerState(active);
         }
      }

      /// <summary>
      /// Restores the log files.
      /// </summary>
      public void RestoreLogFiles()
      {
         using (new RecorderScope(Reasons.WorkItemModule, CommunicationWorkItemModule.RestoreLogFiles, string.Empty))
         {
            if (NavigationStateWorkItem.IsApplicationInReadOnlyMode)
            {
               return;
            }
            // Skipped in read-only mode; otherwise the restore runs on the service side through
            // the activation service.
            ActivationService.RestoreLogFiles();
         }
      }

      /// <summary>
      /// Restores the migration settings.
      /// </summary>
      public void RestoreMigrationSettings()
      {
         using (new RecorderScope(Reasons.WorkItemModule, CommunicationWorkItemModule.RestoreMigrationSettings, string.Empty))
         {
            if (NavigationStateWorkItem.IsApplicationInReadOnlyMode)
            {
               return;
            }
            // Same pattern as RestoreLogFiles, for the stored migration settings.
            ActivationService.RestoreMigrationSettings();
         }
      }

      /// <summary>
      /// Gets the active dms classic users.
      /// </summary>
      /// <returns>List of <see cref="DmsClassicUser"/>.</returns>
      public IList<DmsClassicUser> GetActiveDmsClassicUsers()
      {
         using (new RecorderScope(Reasons.WorkItemModule, CommunicationWorkItemModule.GetActiveDmsClassicUsers, string.Empty))
         {
            // Read-only mode does not block this lookup. The remote user list is converted into
            // wizard objects.
            return ActivationService.GetActiveDmsClassicUsers().ConvertToDmsClassicUserList();
         }
      }

      /// <summary>
      /// Determines whether DokOrg is started.
      /// </summary>
      /// <returns>
      ///   <c>true</c> if DokOrg is started; otherwise, <c>false</c>.
      /// </returns>
      public bool IsDokOrgStarted()
      {
         using (new RecorderScope(Reasons.WorkItemModule, CommunicationWorkItemModule.IsDokOrgStarted, string.Empty))
         {
            // Not skipped in read-only mode; the result comes directly from the requirements
            // service.
            return RequirementsService.IsDokorgStarted();
         }
      }

      /// <summary>
      /// Determines whether the data directory path has been changed since the last check.
      /// </summary>
      /// <returns>
      ///   <c>true</c> if the data directory path has been changed; otherwise, <c>false</c>.
      /// </returns>
      public bool HasDataPathChanged()
      {
         // The only public method here without a recorder scope.
         return MigrationConfigurationService.HasDataPathChanged();
      }
      #endregion

      /// <summary>
      /// The time setting is written by CheckForWindowsServiceUsage after ConfigureService
      /// succeeds. A missing or unparseable value makes the service count as unavailable without
      /// asking the service manager at all.
      /// </summary>
      private bool IsWindowsServiceAvailable()
      {
         if (!DateTime.TryParse(MigrationConfigurationService.GetSetting("WindowsServiceConfigurationTime"),
            out DateTime serviceConfigurationTime))
         {
            return false;
         }

         // The && short-circuits, so the user checks run only when the service is installed. The
         // parsed configuration time is passed on to both user checks.
         return MigrationServiceManager.IsServiceInstalled() && IsMigrationServiceUserCorrect(serviceConfigurationTime);
      }

      private bool IsMigrationServiceUserCorrect(DateTime serviceConfigurationTime)
      {
         // The service counts as correctly registered if it runs under the current user. Only when
         // it does not is the account named in the WindowsServiceWhiteListUser setting tried.
         if (MigrationServiceManager.IsMigrationServiceRegisteredUnderCurrentUser(serviceConfigurationTime))
         {
            return true;
         }

         string serviceUserAccount = MigrationConfigurationService.GetSetting("WindowsServiceWhiteListUser");
         return MigrationServiceManager.IsMigrationServiceRegisteredUnderUser(serviceUserAccount, serviceConfigurationTime);
      }

      private bool CheckForWindowsServiceUsage()
      {
         using (new RecorderScope(Reasons.WorkItemModule, CommunicationWorkItemModule.CheckForWindowsServiceUsage, string.Empty))
         {
            // Returns true without switching when the feature is off, when the connection already
            // uses the Windows service, or when a stored server name is found. Because of
            // short-circuiting, TryUseServerFromDb, which switches the connection itself, runs
            // only when the first two conditions are false.
            if (!IsFeatureWindowsServiceActive || UseWindowsServiceForMigration || TryUseServerFromDb())
            {
               return true;
            }

            if (!IsWindowsServiceAvailable())
            {
               // A service that is not ready is configured now, and the configuration time is
               // stored only on success so that later availability checks pass. On failure the
               // method returns false, and the calling start or continue method skips its remote
               // call.
               if (MigrationServiceManager.ConfigureService())
               {
                  // The UTC time is written as text in the current culture.
                  // IsWindowsServiceAvailable parses it back with DateTime.TryParse, which also
                  // uses the current culture.
                  MigrationConfigurationService.WriteSetting("WindowsServiceConfigurationTime", DateTime.UtcNow.ToString(CultureInfo.CurrentCulture));
               }
               else
               {
                  return false;
               }
            }

            // The order matters: first the connection is switched, then initialization is started
            // again, and the call blocks until it finishes. Only then does the caller's following
            // remote call go to the Windows service.
            CommunicationManager.SetUseWindowsService();
            InitializationWorkItem.StartInitialization();
            InitializationWorkItem.WaitForInitializationToFinish();

            return true;
         }
      }

      /// <summary>
      /// A null, empty or whitespace-only setting means no stored server. Otherwise the feature
      /// flag is forced on and the connection is switched to that address, and true tells the
      /// caller that the switch is already done.
      /// </summary>
      private bool TryUseServerFromDb()
      {
         string serverAddress = MigrationConfigurationService.GetSetting("WindowsServiceServerName");
         if (string.IsNullOrWhiteSpace(serverAddress))
         {
            return false;
         }

         IsFeatureWindowsServiceActive = true;
         CommunicationManager.SetUseWindowsService(serverAddress);

         return true;
      }

      private void DetermineActivationUser()
      {
         using (DmsRecorder.RecordScope(Reasons.WorkItemModule, CommunicationWorkItemModule.DetermineActivationUser))
         {
            try
            {
               // The export runs with its working directory set to the import folder under the
               // active data path. GetActiveDataPath asks the service itself, so a failure there
               // is handled by the catch below.
               string activeDataPath = GetActiveDataPath();
               string importDir = Path.Combine(activeDataPath, "import");

               // The executable is taken from the ProgPath of the component the environment
               // manager returns for this identifier.
               var processStartInfo = new ProcessStartInfo(Path.Combine(EnvironmentManager.GetComponent("K0005100").ProgPath, "ExportXmlMetaData.exe"));
               processStartInfo.WorkingDirectory = importDir;
               processStartInfo.Arguments = "SynchronizedUser ActivationUser.xml";
               processStartInfo.RedirectStandardOutput = true;
               processStartInfo.StandardOutputEncoding = Encoding.UTF8;
               processStartInfo.UseShellExecute = false;
               processStartInfo.CreateNoWindow = true;

               // Process.Start can return null, in which case the wait is skipped.
               // WaitForExit(30000) waits up to 30 seconds and its result is ignored, so
               // activation continues even if the exporter is still running.
               using (Process process = Process.Start(processStartInfo))
               {
                  process?.WaitForExit(30000);
               }
            }
            catch (Exception ex) when (!ex.IsSystemException())
            {
               // Exceptions for which IsSystemException is false are recorded as information and
               // swallowed, so a failed export never stops the activation that follows. All other
               // exceptions propagate to the caller.
               DmsRecorder.RecordInformation(Reasons.WorkItemModule, CommunicationWorkItemModule.DetermineActivationUser, ex.Message);
            }
         }
      }
   }
}

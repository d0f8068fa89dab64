/*
 * Resets an export by clearing the import path, the file system state and the database through
 * lazily resolved work items. The reset is refused with NotSupportedException unless the stored
 * service mode is Export, and the steps run in a fixed order with no exception handling, so a
 * failure stops the sequence.
 */
using System;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.RemoteServiceModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;
using PeldeRel.ExtensionTypes;
using PeldeRel.HelperLibrary.Interface.Recorder.Implementation;
using PeldeRel.Migration.Service.Interface;
using PeldeRel.Migration.Service.Interface.Business;
using PeldeRel.OpCodes;
using PeldeRel.Migration.ServiceContracts;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;

namespace PeldeRel.Migration.Service.Services
{
    [RemoteService(typeof(IResetMigrationService))]
    public class ResetMigrationService : IResetMigrationService
    {
        ///<summary>
        /// Initializes a new instance of the <see cref="ResetMigrationService"/> class.
        /// This constructor is executed when the service is being called remote.
        ///</summary>
        [InjectionConstructor]
        public ResetMigrationService(
          [ServiceDependency]WorkItem workItem)
        {
            _workItem = workItem;
        }
        
        private readonly WorkItem _workItem;

        private IMigrationSettingsManager _migrationSettingsManager;
        private IMigrationSettingsManager MigrationSettingsManager
        {
            get { return _migrationSettingsManager ?? (_migrationSettingsManager = _workItem.Services.Get<IMigrationSettingsManager>(true)); }
        }

        private IMigrationExecutionWorkItem _migrationExecutionWorkItem;
        private IMigrationExecutionWorkItem MigrationExecutionWorkItem
        {
            get { return _migrationExecutionWorkItem ?? (_migrationExecutionWorkItem = _workItem.Services.Get<IMigrationExecutionWorkItem>(true)); }
        }

        private IResetMigrationWorkItem _resetMigrationWorkItem;
        private IResetMigrationWorkItem ResetMigrationWorkItem
        {
            get { return _resetMigrationWorkItem ?? (_resetMigrationWorkItem = _workItem.Services.Get<IResetMigrationWorkItem>(true)); }
        }

        public void ResetMigration()
        {
            var currentServiceMode = MigrationSettingsManager.GetServiceMode();

            // The mode is read from settings before anything is touched, so in any other mode
            // nothing is cleaned; the message names the enum and the current mode's value.
            if (currentServiceMode != RemoteServiceMode.Export)
            {
                throw new NotSupportedException(string.Format("resetting is not supported for {0}.{1}",
                    nameof(RemoteServiceMode), currentServiceMode));
            }

            // Cleaning the import path comes first, then the file system reset, then the database
            // reset; if one step throws, the later ones do not run.
            MigrationExecutionWorkItem.CleanImportPath(true);
            ResetMigrationWorkItem.ResetFileSystem();
            ResetMigrationWorkItem.ResetDatabase();
        }
    }
}

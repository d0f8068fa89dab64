/*
 * Decides whether the classic archive is read-only from two inputs, an activation confirmation and
 * the last migration state. A checked confirmation takes priority over the migration state.
 */
using PeldeRel.Migration.Service.Interface.Business;
using PeldeRel.Migration.ServiceContracts;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Service.Business
{
    [Torderel.Framework.PlugInModel.Service(typeof(IReadOnlyModeManager))]
    public class ReadOnlyModeManager : IReadOnlyModeManager
    {
        private readonly WorkItem _workItem;
        private IConfirmationsManager _confirmationsManager;
        private IMigrationLogManager _migrationLogManager;

        /// <summary>
        /// Resolved on first use and then cached.
        /// </summary>
        protected IConfirmationsManager ConfirmationsManager => _confirmationsManager ?? (_confirmationsManager = _workItem.Services.Get<IConfirmationsManager>(true));

        private IMigrationLogManager MigrationLogManager => _migrationLogManager ?? (_migrationLogManager = _workItem.Services.Get<IMigrationLogManager>(true));

        [InjectionConstructor]
        public ReadOnlyModeManager([ServiceDependency] WorkItem workItem)
        {
            _workItem = workItem;
        }

        public RemoteReadOnlyMode GetReadOnlyMode()
        {
            // The result is cast to RemoteConfirmation to read IsChecked.
            var peldeRelNotActivatedConfirmation = (RemoteConfirmation)ConfirmationsManager.GetConfirmation("IsPeldeRelActivated");

            // A checked confirmation returns ReadOnlyByEnvironment regardless of migration state.
            if (peldeRelNotActivatedConfirmation.IsChecked)
            {
                return RemoteReadOnlyMode.ReadOnlyByEnvironment;
            }

            RemoteMigrationState lastMigrationState = MigrationLogManager.GetLastMigrationState();

            // Any state other than MigrationFinished keeps ReadWrite; only a finished migration
            // with an unchecked confirmation gives NoneOrOnlyRead.
            if (lastMigrationState != RemoteMigrationState.MigrationFinished)
            {
                return RemoteReadOnlyMode.ReadWrite;
            }

            return RemoteReadOnlyMode.NoneOrOnlyRead;
        }
    }
}

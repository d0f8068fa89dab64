/*
 * Sets up the service's migration handling once by choosing an export, migration or read-only
 * adapter, and keeps the migration report in step with it. Each adapter is added as a child item
 * and initialized. Its step-finished event is hooked so every finished step refreshes the report,
 * and the report state is then initialized and updated once. The writable adapter type comes from
 * the service mode in the settings manager. The read-only adapter is made only when no adapter
 * exists yet. Every Init call ends by sending the initialization-finished message, and terminating
 * disposes the writable adapter.
 */
using System;
using System.ComponentModel;

using PeldeRel.Base.Interface.Business.Access;
using PeldeRel.ExtensionTypes;
using PeldeRel.HelperLibrary.Interface.Recorder.Implementation;
using PeldeRel.Migration.Service.Interface.Business;
using PeldeRel.Migration.Service.Interface.Workflow;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using PeldeRel.OpCodes;
using Torderel.Framework.Diagnostics;
using Torderel.Framework.PlugInModel;

namespace PeldeRel.Migration.Service.Workflow
{
    [Service(typeof(IInitializationWorkItem))] //Workaround until Logical Child not initialized in Bootstrapper for Port.
    public class InitializationWorkItem : WorkItemBase, IInitializationWorkItem
    {
        private IMigrationReportWorkItem _migrationReportWorkItem;
        private IMigrationSettingsManager _migrationSettingsManager;
        private IMigrationWorkItemAdapter _migrationWorkItemAdapter;
        private IMigrationWorkItemAdapter _migrationWorkItemReadOnlyAdapter;

        /// <summary>
        /// Both dependencies are resolved from Services on first use and cached in their fields for
        /// later calls.
        /// </summary>
        private IMigrationReportWorkItem MigrationReportWorkItem => _migrationReportWorkItem ?? (_migrationReportWorkItem = Services.Get<IMigrationReportWorkItem>(true));
        private IMigrationSettingsManager MigrationSettingsManager => _migrationSettingsManager ?? (_migrationSettingsManager = Services.Get<IMigrationSettingsManager>(true));

        /// <summary>
        /// Returns the writable adapter when one exists, otherwise the read-only one, and null
        /// before any Init call has created either.
        /// </summary>
        public IMigrationWorkItemAdapter MigrationWorkItemAdapter => _migrationWorkItemAdapter ?? _migrationWorkItemReadOnlyAdapter;

        //We need Nuko to be initialized for the Inspections.
        public void InitNuko()
        {
            try
            {
                // The returned manager is discarded; the call is made only so it gets created
                // before inspections need it.
                Services.Get<INukoManager>();
            }
            catch (Exception e) when (!e.IsSystemException())
            {
                // Non-system exceptions are only traced and swallowed, so a failure here does not
                // stop the service from going on.
                Tracer.Error("PeldeRel.Migration.Service", e);
            }
        }

        public void Init(bool readOnly)
        {
            using (DmsRecorder.RecordScope(Reasons.Work, InitializationWorkItemModule.Init, string.Empty))
            {
                // The null check makes repeated writable inits reuse the existing adapter; an
                // earlier read-only adapter does not block this, and once made the writable one
                // takes precedence in MigrationWorkItemAdapter.
                if (readOnly == false && _migrationWorkItemAdapter == null)
                {
                    var remoteServiceMode = MigrationSettingsManager.GetServiceMode();
                    _migrationWorkItemAdapter = remoteServiceMode == RemoteServiceMode.Export ? CreateMigrationWorkItemAdapter<MigrationWorkItemExportAdapter>() : CreateMigrationWorkItemAdapter<MigrationWorkItemAdapter>();
                    MigrationReportWorkItem.InitializeMigrationState();
                    MigrationReportWorkItem.UpdateMigrationReport(false);
                }

                // Skipped whenever any adapter already exists, so a read-only init after a
                // writable one changes nothing.
                if (readOnly && _migrationWorkItemAdapter == null && _migrationWorkItemReadOnlyAdapter == null)
                {
                    _migrationWorkItemReadOnlyAdapter = CreateMigrationWorkItemAdapter<MigrationWorkItemReadOnlyAdapter>();
                    MigrationReportWorkItem.InitializeMigrationState();
                    MigrationReportWorkItem.UpdateMigrationReport(false);
                }

                // Sent on every call, including calls that created nothing.
                SendMessage("LAN:/torderel/dms/migration/service/initializationFinished");
            }
        }

        protected override void OnTerminating(CancelEventArgs args)
        {
            _migrationWorkItemAdapter?.Dispose();
            base.OnTerminating(args);
        }

        private IMigrationWorkItemAdapter CreateMigrationWorkItemAdapter<T>() where T : IMigrationWorkItemAdapter
        {
            using (DmsRecorder.RecordScope(Reasons.Work, InitializationWorkItemModule.CreateMigrationWorkItemAdapter, string.Empty))
            {
                // The adapter is added to Items as a child before its own Init runs.
                var migrationWorkItemAdapter = (IMigrationWorkItemAdapter) Items.AddNew<T>();
                migrationWorkItemAdapter.Init();
                // Each finished step updates the report with true, while the first update in Init
                // passes false.
                migrationWorkItemAdapter.OnMigrationStepFinished += (_, __) =>
                {
                    using (DmsRecorder.RecordScope(Reasons.Work, InitializationWorkItemModule.OnMigrationStepFinished, string.Empty))
                    {
                        MigrationReportWorkItem.UpdateMigrationReport(true);
                    }
                };
                return migrationWorkItemAdapter;
            }
        }
    }
}

/*
 * Runs the service's readiness checks in a fixed order, reports progress through StateChanged and
 * keeps each result both in memory and in storage through the inspections manager. When built up,
 * it picks the migration list of 22 checks or the export list of 15 from the service mode. Each
 * check is wrapped in a Lazy, so executers are created only when first run or loaded.
 * ExecuteInspections walks the list, and each executer decides from earlier results whether to
 * run; single checks can also be run by type. Every path ends in ExecuteInspection, which turns
 * failures into Error results and stores each result by key.
 */
using System;
using System.Collections.Generic;

using PeldeRel.ExtensionTypes;
using PeldeRel.HelperLibrary.Interface.Recorder.Implementation;
using PeldeRel.Migration.Service.Interface.Business;
using PeldeRel.Migration.Service.Interface.Workflow;
using PeldeRel.Migration.Service.Workflow.Inspections;
using PeldeRel.Migration.ServiceContracts;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using PeldeRel.OpCodes;
using Torderel.Framework.Collections;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Service.Workflow
{
    public class InspectionWorkItem : WorkItem
    {
        private IInspectionsManager _inspectionsManager;
        private IMigrationSettingsManager _migrationSettingsManager;
        /// <summary>
        /// Percent added per list entry; the Create methods set it to 100 divided by the list count
        /// with integer division.
        /// </summary>
        private int _progressStepSize;

        private IInspectionsManager InspectionsManager => _inspectionsManager ?? (_inspectionsManager = Services.Get<IInspectionsManager>(true));
        private IMigrationSettingsManager MigrationSettingsManager => _migrationSettingsManager ?? (_migrationSettingsManager = Services.Get<IMigrationSettingsManager>(true));

        /// <summary>
        /// The list is built here from the service mode read at this moment.
        /// </summary>
        public override void OnBuiltUp(string id)
        {
            base.OnBuiltUp(id);
            if (MigrationSettingsManager.GetServiceMode() == RemoteServiceMode.Export)
            {
                CreateExportInspections();
            }
            else
            {
                CreateMigrationInspections();
            }
        }

        public RemoteInspectionsCollection ExecuteInspections()
        {
            using (DmsRecorder.RecordScope(Reasons.Work, InspectionExecuterWorkItemModule.ExecuteInspections, string.Empty))
            {
                var remoteInspectionsCollection = new RemoteInspectionsCollection();
                // Progress is passed before it is increased, so the first check reports 0, and
                // skipped checks still advance it; with 22 checks and a step of 4, the highest
                // value fired here is 84.
                int progress = 0;
                // Reading Value creates each executer on first use; list order is the order in
                // which checks run and see each other's results.
                foreach (var inspectionExecuter in _inspectionHandlers)
                {
                    Execute(inspectionExecuter.Value, remoteInspectionsCollection, progress);
                    progress += _progressStepSize;
                }
                return remoteInspectionsCollection;
            }
        }

        public event EventHandler<RemoteRequirementsStateChangedEventArgs> StateChanged;

        public RemoteInspection ExecuteInspectionWithStateChanges<T>() where T : class, IInspectionExecuter
        {
            var inspectionExecuter = GetInspectionExecuter<T>();
            // Reports the executer's own state at 50 before the run and None at 100 after it,
            // giving callers a start and an end for a single check.
            FireStateChanged(inspectionExecuter.State, 50);
            var result = ExecuteInspection(inspectionExecuter);
            FireStateChanged(RemoteRequirementsState.None, 100);
            return result;
        }

        public RemoteInspection ExecuteInspection<T>() where T : class, IInspectionExecuter
        {
            // Runs and stores the result the same way as the method above, but raises no
            // StateChanged events.
            var inspectionExecuter = GetInspectionExecuter<T>();
            return ExecuteInspection(inspectionExecuter);
        }

        /// <summary>
        /// Loads the last inspection result from PDB database and stores it in the list <see cref="LastExecutedInspections"/>
        /// </summary>
        public void LoadInspectionsFromDb()
        {
            using (DmsRecorder.RecordScope(Reasons.Work, InspectionExecuterWorkItemModule.LoadInspectionFromDb, string.Empty))
            {
                // Reading Value creates every executer that has not been created yet; each loaded
                // result replaces whatever entry its key held.
                foreach (var inspectionExecuter in _inspectionHandlers)
                {
                    var inspection = inspectionExecuter.Value;
                    LastExecutedInspections[inspection.Key] = inspection.LoadInspectionResult(inspection.Key);
                }
            }
        }

        private void FireStateChanged(RemoteRequirementsState remoteRequirementsState, int progress)
        {
            // The event is raised on the calling thread, so handlers run before the next check
            // starts.
            StateChanged?.Invoke(this, new RemoteRequirementsStateChangedEventArgs(remoteRequirementsState, progress));
        }

        #region Create

        /// <summary>
        /// Each Lazy calls GetInspectionExecuter only on its first Value, so check items are
        /// created on demand and are shared with the by-type methods.
        /// </summary>
        private readonly IList<Lazy<IInspectionExecuter>> _inspectionHandlers = new List<Lazy<IInspectionExecuter>>();

        /// <summary>
        /// Keyed by each executer's Key; ExecuteInspection overwrites entries, and Execute removes
        /// them when an old result must be deleted.
        /// </summary>
        public IDictionary<string, RemoteInspection> LastExecutedInspections { get; } = new Dictionary<string, RemoteInspection>();

        private void CreateMigrationInspections()
        {
            // Order matters because ShouldBeExecuted sees the results of the checks listed before
            // it.
            _inspectionHandlers.Add(new Lazy<IInspectionExecuter>(GetInspectionExecuter<DataPathIsEmptyInspectionExecuter>));
            _inspectionHandlers.Add(new Lazy<IInspectionExecuter>(GetInspectionExecuter<DokorgStartedInspectionExecuter>));
            _inspectionHandlers.Add(new Lazy<IInspectionExecuter>(GetInspectionExecuter<DmsClassicVersionInspectionExecuter>));
            _inspectionHandlers.Add(new Lazy<IInspectionExecuter>(GetInspectionExecuter<UserSynchronizedInspectionExecuter>));
            _inspectionHandlers.Add(new Lazy<IInspectionExecuter>(GetInspectionExecuter<CheckNirvanaDocumentsInspectionExecuter>));
            _inspectionHandlers.Add(new Lazy<IInspectionExecuter>(GetInspectionExecuter<SystemWideImportPathInspectionExecuter>));
            _inspectionHandlers.Add(new Lazy<IInspectionExecuter>(GetInspectionExecuter<MissingAclRightsInspectionExecuter>));
            _inspectionHandlers.Add(new Lazy<IInspectionExecuter>(GetInspectionExecuter<UserHasAdminRightsInspectionExecuter>));
            _inspectionHandlers.Add(new Lazy<IInspectionExecuter>(GetInspectionExecuter<UserIsBrvHauptadminInspectionExecuter>));
            _inspectionHandlers.Add(new Lazy<IInspectionExecuter>(GetInspectionExecuter<DefectMediasInspectionExecuter>));
            _inspectionHandlers.Add(new Lazy<IInspectionExecuter>(GetInspectionExecuter<MailDokIdInArchiveInspectionExecuter>));
            _inspectionHandlers.Add(new Lazy<IInspectionExecuter>(GetInspectionExecuter<EmaVersionInspectionExecuter>));
            _inspectionHandlers.Add(new Lazy<IInspectionExecuter>(GetInspectionExecuter<MailRetrieveServiceInspectionExecuter>));
            _inspectionHandlers.Add(new Lazy<IInspectionExecuter>(GetInspectionExecuter<DiskSpaceInspectionExecuter>));
            _inspectionHandlers.Add(new Lazy<IInspectionExecuter>(GetInspectionExecuter<HasDocumentWithAktenInspectionExecuter>));
            _inspectionHandlers.Add(new Lazy<IInspectionExecuter>(GetInspectionExecuter<AreasDmsClassicInspectionExecuter>));
            _inspectionHandlers.Add(new Lazy<IInspectionExecuter>(GetInspectionExecuter<BoAreasDmsClassicInspectionExecuter>));
            _inspectionHandlers.Add(new Lazy<IInspectionExecuter>(GetInspectionExecuter<AreasDmsClassicCountInspectionExecuter>));
            _inspectionHandlers.Add(new Lazy<IInspectionExecuter>(GetInspectionExecuter<CheckAclGroupsInspectionExecuter>));
            _inspectionHandlers.Add(new Lazy<IInspectionExecuter>(GetInspectionExecuter<CheckAclRightsInspectionExecuter>));
            _inspectionHandlers.Add(new Lazy<IInspectionExecuter>(GetInspectionExecuter<CheckDocumentAclsInspectionExecuter>));
            _inspectionHandlers.Add(new Lazy<IInspectionExecuter>(GetInspectionExecuter<DataQualityInspectionExecuter>));

            // 22 checks give 100 / 22 = 4 in integer arithmetic, so progress steps 0, 4, ... up to
            // 84; the list is never empty here, so the division is defined.
            _progressStepSize = 100 / _inspectionHandlers.Count;
        }

        private void CreateExportInspections()
        {
            _inspectionHandlers.Add(new Lazy<IInspectionExecuter>(GetInspectionExecuter<DokorgStartedInspectionExecuter>));
            _inspectionHandlers.Add(new Lazy<IInspectionExecuter>(GetInspectionExecuter<DmsClassicVersionInspectionExecuter>));
            _inspectionHandlers.Add(new Lazy<IInspectionExecuter>(GetInspectionExecuter<UserSynchronizedInspectionExecuter>));
            _inspectionHandlers.Add(new Lazy<IInspectionExecuter>(GetInspectionExecuter<CheckNirvanaDocumentsInspectionExecuter>));
            _inspectionHandlers.Add(new Lazy<IInspectionExecuter>(GetInspectionExecuter<MissingAclRightsInspectionExecuter>));
            _inspectionHandlers.Add(new Lazy<IInspectionExecuter>(GetInspectionExecuter<UserHasAdminRightsInspectionExecuter>));
            _inspectionHandlers.Add(new Lazy<IInspectionExecuter>(GetInspectionExecuter<UserIsBrvHauptadminInspectionExecuter>));
            _inspectionHandlers.Add(new Lazy<IInspectionExecuter>(GetInspectionExecuter<DefectMediasInspectionExecuter>));
            _inspectionHandlers.Add(new Lazy<IInspectionExecuter>(GetInspectionExecuter<MailDokIdInArchiveInspectionExecuter>));
            _inspectionHandlers.Add(new Lazy<IInspectionExecuter>(GetInspectionExecuter<EmaVersionInspectionExecuter>));
            _inspectionHandlers.Add(new Lazy<IInspectionExecuter>(GetInspectionExecuter<MailRetrieveServiceInspectionExecuter>));
            _inspectionHandlers.Add(new Lazy<IInspectionExecuter>(GetInspectionExecuter<DiskSpaceInspectionExecuter>));
            _inspectionHandlers.Add(new Lazy<IInspectionExecuter>(GetInspectionExecuter<CheckAclGroupsInspectionExecuter>));
            _inspectionHandlers.Add(new Lazy<IInspectionExecuter>(GetInspectionExecuter<CheckAclRightsInspectionExecuter>));
            _inspectionHandlers.Add(new Lazy<IInspectionExecuter>(GetInspectionExecuter<CheckDocumentAclsInspectionExecuter>));

            // 15 checks give 100 / 15 = 6, so progress steps 0, 6, ... up to 84.
            _progressStepSize = 100 / _inspectionHandlers.Count;
        }

        private void Execute(IInspectionExecuter inspectionExecuter, RemoteInspectionsCollection remoteInspectionsCollection, int progress)
        {
            // Both the stored and the in-memory old result are dropped before the run decision, so
            // a check that is then skipped leaves no old result behind.
            if (inspectionExecuter.ShouldDeleteOldResult)
            {
                InspectionsManager.DeleteInspectionResult(inspectionExecuter.Key);
                LastExecutedInspections.Remove(inspectionExecuter.Key);
            }
            // The collection holds only the results of checks that ran earlier in this run.
            if (!inspectionExecuter.ShouldBeExecuted(remoteInspectionsCollection))
            {
                return;
            }
            // Fired only for checks that run, with the progress value of this position in the
            // list.
            FireStateChanged(inspectionExecuter.State, progress);
            var remoteInspection = ExecuteInspection(inspectionExecuter);
            if (remoteInspection != null)
            {
                // The telemetry text joins Inspections, the key and the result with dots.
                DmsRecorder.Record(Reasons.Work, ServiceTelemetryModule.UiInteraction, "Inspections." + inspectionExecuter.Key + "." + remoteInspection.Result);
                remoteInspectionsCollection.Add(remoteInspection);
            }
        }

        private RemoteInspection ExecuteInspection(IInspectionExecuter inspectionExecuter)
        {
            // The recorder scope uses the executer's own op code, so each check is recorded under
            // its own entry.
            using (DmsRecorder.RecordScope(Reasons.Work, inspectionExecuter.OpCodeExecuteMethod, string.Empty))
            {
                RemoteInspection remoteInspection;
                try
                {
                    remoteInspection = inspectionExecuter.Execute();
                }
                catch (Exception e) when (!e.IsSystemException())
                {
                    // A non-system exception becomes a visible Error result under the executer's
                    // key, so a failing check still yields a stored result instead of stopping the
                    // run.
                    DmsRecorder.RecordError(Reasons.Error, inspectionExecuter.OpCodeExecuteMethod, "PeldeRel.Migration.Service", e);
                    remoteInspection = new RemoteInspection
                    // ReSharper disable once RedundantObjectOrCollectionInitializer
                                       {
                                           Key = inspectionExecuter.Key,
                                           Result = RemoteInspectionResult.Error,
                                           Visible = true
                                       };
                }
                // The in-memory map and the stored result are both updated on every run, whether
                // it succeeded or failed.
                LastExecutedInspections[remoteInspection.Key] = remoteInspection;
                InspectionsManager.SaveInspectionResult(remoteInspection.Key, remoteInspection);
                return remoteInspection;
            }
        }

        private IInspectionExecuter GetInspectionExecuter<T>() where T : class, IInspectionExecuter
        {
            // Items are keyed by the type's full name, so each check type has one instance, reused
            // across runs and shared by the lazy list and the by-type calls.
            var inspectionExecuter = Items.Get<T>(typeof(T).FullName);
            if (inspectionExecuter == null)
            {
                // The executer is created and registered under that name only on the first
                // request.
                inspectionExecuter = Items.AddNew<T>(typeof(T).FullName);
            }
            return inspectionExecuter;
        }

        #endregion Create
    }
}

/*
 * Reports activation status for the status view. GetStatusActivation passes through the overall
 * activation confirmation from the status confirmations manager. GetStatusMaschineActivations
 * fetches every machine activation state and groups the machines by state. It then adds the
 * failed, activated, manual-action and maintenance counts to counter fields and returns them with
 * the total, or null when there are no machines. Both services are resolved lazily from the work
 * item and cached.
 */
using System.Collections.Generic;
using System.Linq;
using PeldeRel.Migration.Service.Interface.Business;
using PeldeRel.Migration.ServiceContracts;
using PeldeRel.Migration.ServiceContracts.BusinessObjects;
using PeldeRel.Migration.Wizard.Status.Interface;
using PeldeRel.Migration.Wizard.Status.Interface.Business;
using Torderel.Framework.ObjectBuilder;
using Torderel.Framework.PlugInModel;
using Torderel.Framework.ServiceModel;
using Torderel.Framework.WorkItemModel;

namespace PeldeRel.Migration.Wizard.Status.Business
{
    /// <summary>
    /// Registered as IStatusActivationManager; both services it uses are fetched through the
    /// injected WorkItem on first access.
    /// </summary>
    [Service(typeof(IStatusActivationManager))]
    public class StatusActivationManager : IStatusActivationManager
    {
        private readonly WorkItem _workItem;

        [InjectionConstructor]
        public StatusActivationManager([ServiceDependency] WorkItem workItem)
        {
            _workItem = workItem;
        }

        private IStatusConfirmationsManager StatusConfirmationsManager => _statusConfirmationsManager ??
                                                                          (_statusConfirmationsManager =
                                                                              _workItem.Services
                                                                                  .Get<
                                                                                      IStatusConfirmationsManager>(true));


        private IActivateDmsManager ActivateDmsManager => _activateDmsManager ??
                                                          (_activateDmsManager =
                                                              _workItem.Services.Get<IActivateDmsManager>(true));

        private IStatusConfirmationsManager _statusConfirmationsManager;
        private IActivateDmsManager _activateDmsManager;
        /// <summary>
        /// Tallies filled by GetStatusMaschineActivations and copied into the object it returns.
        /// </summary>
        private int _totalCountOfActivationSystems;
        private int _countOfActivationFailedSystems;
        private int _countOfActivatedSystems;
        private int _countOfManualActivations;
        private int _countOfIgnoredSystems;

        /// <summary>
        /// Returns the activation confirmation unchanged.
        /// </summary>
        public Interface.BusinessObjects.Confirmation GetStatusActivation()
        {
            return StatusConfirmationsManager.GetPeldeRelActivationState();
        }

        public Interface.BusinessObjects.MaschineActivations GetStatusMaschineActivations()
        {
            // This must run first: besides grouping, it sets _totalCountOfActivationSystems, which
            // the check below depends on.
            var categorizedMaschineActivations = GetCategorizedMaschineActivations();
            _countOfActivationFailedSystems = _countOfActivatedSystems = _countOfManualActivations = _countOfIgnoredSystems = 0;

            foreach (KeyValuePair<RemoteActivationState, IList<RemoteMachineActivationState>> categorizedMaschineActivation in categorizedMaschineActivations)
            {
                // Each group holds machines of a single state, so each of these counts is either
                // the whole group or zero.
                int activationFailedCount = categorizedMaschineActivation.Value.Count(x => x.State == RemoteActivationState.Failed);
                _countOfActivationFailedSystems += activationFailedCount;

                int activatedCount = categorizedMaschineActivation.Value.Count(x => x.State == RemoteActivationState.Activated);
                _countOfActivatedSystems += activatedCount;

                int manualActivationCount = categorizedMaschineActivation.Value.Count(x => x.State == RemoteActivationState.ManualActionRequired);
                _countOfManualActivations += manualActivationCount;

                // Machines in the Maintenance state are reported as ignored.
                int ignoredCount = categorizedMaschineActivation.Value.Count(x => x.State == RemoteActivationState.Maintenance);
                _countOfIgnoredSystems += ignoredCount;
            }

            // Example: 5 machines, 3 Activated, 1 Failed and 1 in some other state, give total 5,
            // activated 3, failed 1, manual 0 and ignored 0; states other than these four show up
            // only in the total. With no machines at all, null is returned instead of an all-zero
            // object.
            if (_totalCountOfActivationSystems > 0)
            {
                return new Interface.BusinessObjects.MaschineActivations
                {
                    TotalCountOfActivationSystems = _totalCountOfActivationSystems,
                    CountOfActivationFailedSystems = _countOfActivationFailedSystems,
                    SystemsToActivateManual = _countOfManualActivations,
                    CountOfActivatedSystems = _countOfActivatedSystems,
                    CountOfIgnoredSystems = _countOfIgnoredSystems
                };
            }

            return null;
        }

        /// <summary>
        /// Fetches all machine activation states once and groups them by state; a state with no
        /// machines gets no key.
        /// </summary>
        private Dictionary<RemoteActivationState, IList<RemoteMachineActivationState>> GetCategorizedMaschineActivations()
        {
            var maschineActivations = ActivateDmsManager.GetMachineActivationStates(false);

            // The total counts every machine, whatever its state.
            _totalCountOfActivationSystems = maschineActivations.Count;

            var categorizedMaschineActivations = new Dictionary<RemoteActivationState, IList<RemoteMachineActivationState>>();

            foreach (var maschineActivation in maschineActivations)
            {
                // Creates the list the first time a state appears; within each list, machines keep
                // their source order.
                if (!categorizedMaschineActivations.ContainsKey(maschineActivation.State))
                {
                    categorizedMaschineActivations[maschineActivation.State] =
                        new List<RemoteMachineActivationState>();
                }

                categorizedMaschineActivations[maschineActivation.State].Add(maschineActivation);
            }

            return categorizedMaschineActivations;
        }
    }
}

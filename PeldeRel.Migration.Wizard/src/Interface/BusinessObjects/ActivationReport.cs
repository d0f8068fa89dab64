/*
 * Collects an activation's outcome: DMS confirmation, overall state, check report and per-machine
 * states. The machine list is created empty on first read, so reads never return null, and
 * assigning null makes the next read start a fresh list.
 */
using System.Collections.Generic;

namespace PeldeRel.Migration.Wizard.Interface.BusinessObjects
{
    public class ActivationReport
    {
        private IList<MachineActivationState> _machineActivationStates;

        public ExtendedConfirmationState DmsActivation { get; set; }

        public ActivationState ActivationState { get; set; }

        public CheckMigrationReport CheckMigrationReport { get; set; }

        public IList<MachineActivationState> MachineActivationStates
        {
            get { return _machineActivationStates ?? (_machineActivationStates = new List<MachineActivationState>()); }
            set { _machineActivationStates = value; }
        }
    }
}

/*
 * Bundles the outcome of the activation step: the DMS confirmation, the activation state, the
 * migration check report and the per-machine activation states.
 */
namespace PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects
{
    using System.Collections.Generic;

    /// <summary>
    /// ActivationReport class
    /// </summary>
    public class ActivationReport
    {
        private IList<MachineActivationState> _machineActivationStates;

        /// <summary>
        /// Gets or sets the DMS activation.
        /// </summary>
        /// <value>
        /// The DMS activation.
        /// </value>
        public ExtendedConfirmationState DmsActivation { get; set; }

        /// <summary>
        /// Gets or sets the state of the activation.
        /// </summary>
        /// <value>
        /// The state of the activation.
        /// </value>
        public ActivationState ActivationState { get; set; }

        /// <summary>
        /// Gets or sets the check migration report.
        /// </summary>
        /// <value>
        /// The check migration report.
        /// </value>
        public CheckMigrationReport CheckMigrationReport { get; set; }

        /// <summary>
        /// Gets or sets the machine activation states.
        /// </summary>
        /// <value>
        /// The machine activation states.
        /// </value>
        public IList<MachineActivationState> MachineActivationStates
        {
            // Creates an empty list on the first read and keeps it, so the getter never returns
            // null. Every later read returns the same instance, so items added through it persist.
            get { return _machineActivationStates ?? (_machineActivationStates = new List<MachineActivationState>()); }
            // Stores the given list reference as is; assigning null makes the next read create a
            // fresh empty list.
            set { _machineActivationStates = value; }
        }
    }
}

namespace PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects
{
    using System.Collections.Generic;

    /// <summary>
    /// ActivatePeldeRelGroupConfiguration class
    /// </summary>
    public class ActivatePeldeRelGroupConfiguration
    {
        /// <summary>
        /// Gets or sets the headline text.
        /// </summary>
        /// <value>
        /// The headline text.
        /// </value>
        public string HeadlineText { get; set; }

        /// <summary>
        /// Gets or sets the instruction text.
        /// </summary>
        /// <value>
        /// The instruction text.
        /// </value>
        public string InstructionText { get; set; }

        /// <summary>
        /// Gets or sets the machine activation states.
        /// </summary>
        /// <value>
        /// The machine activation states.
        /// </value>
        public IEnumerable<MachineActivationState> MachineActivationStates { get; set; }
    }
}

/*
 * Pairs a headline and instruction text with the activation states of the machines in a group.
 */
using System.Collections.Generic;

namespace PeldeRel.Migration.Wizard.Interface.BusinessObjects
{
    public class ActivatePeldeRelGroupConfiguration
    {
        public string HeadlineText { get; set; }

        public string InstructionText { get; set; }

        public IEnumerable<MachineActivationState> MachineActivationStates { get; set; }
    }
}

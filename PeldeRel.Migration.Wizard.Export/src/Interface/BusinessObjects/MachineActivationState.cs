// The export wizard's own copy of 028's MachineActivationState (each wizard builds with its own business objects).
/*
 * Holds a machine name with its current and original ActivationState, so a change shows by
 * comparing the two.
 */
namespace PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects
{
    public class MachineActivationState
    {
        public string Name { get; set; }
        public ActivationState State { get; set; }
        public ActivationState OriginalState { get; set; }
    }
}

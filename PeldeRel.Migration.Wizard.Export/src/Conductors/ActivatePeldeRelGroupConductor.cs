/*
 * The activation step's action names as its callers name them (nameof); the values are the ActionKeys the action handler runs.
 */
namespace PeldeRel.Migration.Wizard.Export.Conductors
{
    public static class ActivatePeldeRelGroupConductor
    {
        public enum ActivatePeldeRelGroupViewModelState
        {
            IncludeMachineInActivation,
            ExcludeMachineFromActivation,
        }
    }
}

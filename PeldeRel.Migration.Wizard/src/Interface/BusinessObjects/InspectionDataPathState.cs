/*
 * Adds a variable action text to the state of an inspection.
 */
namespace PeldeRel.Migration.Wizard.Interface.BusinessObjects
{
    public class InspectionDataPathState : InspectionState
    {
        public string VariableActionText { get; set; }
    }
}

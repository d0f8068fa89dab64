// The export wizard's own copy of 028's InspectionDataPathState (each wizard builds with its own business objects).
/*
 * Adds a variable action text to the state of an inspection.
 */
namespace PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects
{
    public class InspectionDataPathState : InspectionState
    {
        public string VariableActionText { get; set; }
    }
}

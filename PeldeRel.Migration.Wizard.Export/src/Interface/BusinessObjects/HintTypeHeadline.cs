// The export wizard's own copy of 028's HintTypeHeadline (each wizard builds with its own business objects).
/*
 * Pairs a HintType with the headline caption for hints of that type.
 */
using PeldeRel.Migration.Wizard.Export.Workflow;

namespace PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects
{
    public class HintTypeHeadline
    {
        public HintType Type { get; set; }

        public string Caption { get; set; }
    }
}

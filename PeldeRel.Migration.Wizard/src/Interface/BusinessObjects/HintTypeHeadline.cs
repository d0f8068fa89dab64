/*
 * Pairs a HintType with the headline caption for hints of that type.
 */
using PeldeRel.Migration.Wizard.Workflow;

namespace PeldeRel.Migration.Wizard.Interface.BusinessObjects
{
    public class HintTypeHeadline
    {
        public HintType Type { get; set; }

        public string Caption { get; set; }
    }
}

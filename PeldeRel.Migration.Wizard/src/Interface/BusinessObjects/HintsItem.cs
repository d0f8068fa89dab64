/*
 * Holds the texts of one hint from the hints XML file: key, caption, HintType, checkbox text,
 * instruction text and details text.
 */
using PeldeRel.Migration.Wizard.Workflow;

namespace PeldeRel.Migration.Wizard.Interface.BusinessObjects
{
    public class HintsItem
    {
        public string Key { get; set; }

        public string Caption { get; set; }

        public HintType Type { get; set; }

        public string CheckBoxText { get; set; }

        public string InstructionText { get; set; }

        public string DetailsText { get; set; }
    }
}

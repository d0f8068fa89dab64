// The export wizard's own copy of 028's HintsItem (each wizard builds with its own business objects).
/*
 * Holds the texts of one hint from the hints XML file: key, caption, HintType, checkbox text,
 * instruction text and details text.
 */
using PeldeRel.Migration.Wizard.Export.Workflow;

namespace PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects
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

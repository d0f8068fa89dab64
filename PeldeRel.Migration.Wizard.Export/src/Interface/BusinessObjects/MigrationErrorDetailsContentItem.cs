// The export wizard's own copy of 028's MigrationErrorDetailsContentItem (each wizard builds with its own business objects).
/*
 * Holds the window title, caption and instruction text of one error's details window.
 */
namespace PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects
{
    public class MigrationErrorDetailsContentItem
    {
        public string WindowTitle { get; set; }

        public string Caption { get; set; }

        public string InstructionText { get; set; }
    }
}

/*
 * Holds the window title, caption and instruction text of one error's details window.
 */
namespace PeldeRel.Migration.Wizard.Interface.BusinessObjects
{
    public class MigrationErrorDetailsContentItem
    {
        public string WindowTitle { get; set; }

        public string Caption { get; set; }

        public string InstructionText { get; set; }
    }
}

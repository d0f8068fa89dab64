/*
 * Holds one follow-up task's key and display texts; the view model toggles Visible to hide tasks
 * that don't apply.
 */
using PeldeRel.Migration.Wizard.Export.Presentation.Common;

namespace PeldeRel.Migration.Wizard.Export.Presentation.OptionalPostMigrationWork
{
    public class UiOptionalPostMigrationWork : UiCaptionBase
    {
        public string Key { get; set; }

        public string DescriptionText { get; set; }

        public string InstructionText { get; set; }

        public string ButtonText { get; set; }

        public bool Visible { get; set; }
    }
}

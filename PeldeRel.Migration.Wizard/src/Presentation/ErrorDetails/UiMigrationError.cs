/*
 * Plain data for one problem row: what MigrationErrorControl displays, the key its button reports,
 * and the error type attached to every click event from that row.
 */
using System.Drawing;

namespace PeldeRel.Migration.Wizard.Presentation.ErrorDetails
{
    public class UiMigrationError
    {
        public Image Icon { get; set; }
        public string Text { get; set; }
        public string ChosenActionsText { get; set; }
        public string ButtonText { get; set; }
        public string ButtonActionKey { get; set; }
        public Interface.BusinessObjects.MigrationErrorType ErrorType { get; set; }
    }
}

/*
 * Configures the error details view: whether the execute action button shows and its key, the row
 * item button key, whether row icons show, and whether excluded documents are listed.
 */
namespace PeldeRel.Migration.Wizard.Interface.BusinessObjects
{
    public class ErrorDetailsViewConfiguration
    {
        public bool ExecuteActionButtonVisible { get; set; }

        public string ExecuteActionButtonKey { get; set; }

        public string RowItemButtonKey { get; set; }

        public bool RowItemIconVisible { get; set; }

        public bool ShowExcludedDocuments { get; set; }
    }
}

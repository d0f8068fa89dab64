/*
 * Pairs a MigrationAction with the text shown for it.
 */
namespace PeldeRel.Migration.Wizard.Interface.BusinessObjects
{
    public class ListMicropartActionEntry
    {
        public MigrationAction Key { get; set; }

        public string Text { get; set; }
    }
}

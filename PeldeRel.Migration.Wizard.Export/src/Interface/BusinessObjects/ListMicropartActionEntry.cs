// The export wizard's own copy of 028's ListMicropartActionEntry (each wizard builds with its own business objects).
/*
 * Pairs a MigrationAction with the text shown for it.
 */
namespace PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects
{
    public class ListMicropartActionEntry
    {
        public MigrationAction Key { get; set; }

        public string Text { get; set; }
    }
}

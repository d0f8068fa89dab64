// The export wizard's own copy of 028's MigrationDocumentsConfiguration (each wizard builds with its own business objects).
/*
 * Bundles the headline and top hint texts with the error texts from the errors XML and the error
 * details view settings.
 */
namespace PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects
{
    public class MigrationDocumentsConfiguration
    {
        public string HeadlineText { get; set; }

        public string TopHintText { get; set; }

        public MigrationErrorsContent MigrationErrorsContent { get; set; }

        public ErrorDetailsViewConfiguration ErrorDetailsViewConfiguration { get; set; }
    }
}

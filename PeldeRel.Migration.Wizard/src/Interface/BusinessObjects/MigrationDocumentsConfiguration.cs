/*
 * Bundles the headline and top hint texts with the error texts from the errors XML and the error
 * details view settings.
 */
namespace PeldeRel.Migration.Wizard.Interface.BusinessObjects
{
    public class MigrationDocumentsConfiguration
    {
        public string HeadlineText { get; set; }

        public string TopHintText { get; set; }

        public MigrationErrorsContent MigrationErrorsContent { get; set; }

        public ErrorDetailsViewConfiguration ErrorDetailsViewConfiguration { get; set; }
    }
}

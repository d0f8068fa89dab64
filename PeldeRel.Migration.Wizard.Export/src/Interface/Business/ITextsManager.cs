/*
 * Contract returning the wizard's structured hint, inspection, migration error and post-migration
 * work texts, each as a deserialized content object.
 */
namespace PeldeRel.Migration.Wizard.Export.Interface.Business
{
    using PeldeRel.Migration.Wizard.Export.Interface.BusinessObjects;

    public interface ITextsManager
    {
        HintsContent GetHintsContent();

        InspectionsContent GetInspectionsContent();

        MigrationErrorsContent GetMigrationErrorsContent();

        RequiredPostMigrationWorkContent GetRequiredPostMigrationWorkContent();

        OptionalPostMigrationWorkContent GetOptionalPostMigrationWorkContent();
    }
}

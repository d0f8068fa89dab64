/*
 * Hands out the content objects for hints, inspections, migration errors, and required and
 * optional post-migration work. Each return type has a same-named key in StateKeys.
 */
using PeldeRel.Migration.Wizard.Interface.BusinessObjects;

namespace PeldeRel.Migration.Wizard.Interface.Business
{
    public interface ITextsManager
    {
        HintsContent GetHintsContent();

        InspectionsContent GetInspectionsContent();
        
        MigrationErrorsContent GetMigrationErrorsContent();

        RequiredPostMigrationWorkContent GetRequiredPostMigrationWorkContent();

        OptionalPostMigrationWorkContent GetOptionalPostMigrationWorkContent();
    }
}

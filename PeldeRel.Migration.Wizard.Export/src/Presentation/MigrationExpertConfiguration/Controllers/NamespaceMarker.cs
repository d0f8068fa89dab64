/*
 * The namespace PeldeRel.Migration.Wizard.Export.Presentation.MigrationExpertConfiguration.Controllers, which the wizard imports; no class of it is in the repository.
 */
namespace PeldeRel.Migration.Wizard.Export.Presentation.MigrationExpertConfiguration.Controllers
{
    internal static class NamespaceMarker
    {
    }
}

/*
 * The namespace PeldeRel.Migration.Wizard.Export.Properties, which the wizard imports; no class of it is in the repository.
 */
namespace PeldeRel.Migration.Wizard.Export.Properties
{
    internal static class NamespaceMarker
    {
    }
}

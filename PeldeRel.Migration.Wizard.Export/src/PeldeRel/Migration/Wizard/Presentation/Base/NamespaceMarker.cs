/*
 * The namespace PeldeRel.Migration.Wizard.Presentation.Base, which the wizard imports; no class of it is in the repository.
 */
namespace PeldeRel.Migration.Wizard.Presentation.Base
{
    internal static class NamespaceMarker
    {
    }
}

/*
 * The namespace PeldeRel.Migration.Wizard.Interface.Presentation.Common, which the wizard imports; no class of it is in the repository.
 */
namespace PeldeRel.Migration.Wizard.Interface.Presentation.Common
{
    internal static class NamespaceMarker
    {
    }
}

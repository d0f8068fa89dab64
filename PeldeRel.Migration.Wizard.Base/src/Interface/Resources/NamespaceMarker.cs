/*
 * The namespace PeldeRel.Migration.Wizard.Base.Interface.Resources, which the wizard imports; no class of it is in the repository.
 */
namespace PeldeRel.Migration.Wizard.Base.Interface.Resources
{
    internal static class NamespaceMarker
    {
    }
}

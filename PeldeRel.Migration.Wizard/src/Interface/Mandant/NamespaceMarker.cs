/*
 * The namespace PeldeRel.Migration.Wizard.Interface.Mandant, which the wizard imports; no class of it is in the repository.
 */
namespace PeldeRel.Migration.Wizard.Interface.Mandant
{
    internal static class NamespaceMarker
    {
    }
}

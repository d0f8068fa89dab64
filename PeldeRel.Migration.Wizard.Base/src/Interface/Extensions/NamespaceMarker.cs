/*
 * The namespace PeldeRel.Migration.Wizard.Base.Interface.Extensions, which the wizard imports; no class of it is in the repository.
 */
namespace PeldeRel.Migration.Wizard.Base.Interface.Extensions
{
    internal static class NamespaceMarker
    {
    }
}

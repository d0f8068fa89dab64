/*
 * The namespace PeldeRel.Migration.Wizard.Interface.Services, which the wizard imports; no class of it is in the repository.
 */
namespace PeldeRel.Migration.Wizard.Interface.Services
{
    internal static class NamespaceMarker
    {
    }
}

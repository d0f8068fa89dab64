/*
 * The namespace PeldeRel.Migration.Wizard.Base.Interface.PropertyDatabase, which the wizard imports; no class of it is in the repository.
 */
namespace PeldeRel.Migration.Wizard.Base.Interface.PropertyDatabase
{
    internal static class NamespaceMarker
    {
    }
}

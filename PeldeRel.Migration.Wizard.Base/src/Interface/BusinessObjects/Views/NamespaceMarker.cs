/*
 * The namespace PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects.Views, which the wizard imports; no class of it is in the repository.
 */
namespace PeldeRel.Migration.Wizard.Base.Interface.BusinessObjects.Views
{
    internal static class NamespaceMarker
    {
    }
}

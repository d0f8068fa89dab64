/*
 * The namespace PeldeRel.Migration.Wizard.Workflow.Components, which the wizard imports; no class of it is in the repository.
 */
namespace PeldeRel.Migration.Wizard.Workflow.Components
{
    internal static class NamespaceMarker
    {
    }
}

/*
 * The namespace PeldeRel.Migration.Wizard.Workflow.Implementation.Actions, which the wizard imports; no class of it is in the repository.
 */
namespace PeldeRel.Migration.Wizard.Workflow.Implementation.Actions
{
    internal static class NamespaceMarker
    {
    }
}

/*
 * The namespace PeldeRel.Migration.Wizard.Export.Workflow.Events, which the wizard imports; no class of it is in the repository.
 */
namespace PeldeRel.Migration.Wizard.Export.Workflow.Events
{
    internal static class NamespaceMarker
    {
    }
}

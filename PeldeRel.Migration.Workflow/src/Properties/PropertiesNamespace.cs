// Holds the namespace 031's migration work item imports (no type of it is used yet).
namespace PeldeRel.Migration.Workflow.Properties
{
    public static class PropertiesNamespace
    {
    }
}

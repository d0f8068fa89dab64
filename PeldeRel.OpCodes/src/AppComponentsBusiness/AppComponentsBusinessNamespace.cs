// Holds the namespace 031's migration work item imports (no type of it is used yet).
namespace PeldeRel.OpCodes.AppComponentsBusiness
{
    public static class AppComponentsBusinessNamespace
    {
    }
}

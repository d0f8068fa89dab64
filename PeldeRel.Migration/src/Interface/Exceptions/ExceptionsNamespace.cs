// Holds the namespace 031's migration work item imports (no type of it is used yet).
namespace PeldeRel.Migration.Interface.Exceptions
{
    public static class ExceptionsNamespace
    {
    }
}

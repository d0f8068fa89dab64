// Namespace of the engine's extension types; its services import it.
namespace PeldeRel.Migration.Service.Extensions.ExtensionTypes
{
    public static class ExtensionTypesNamespace
    {
    }
}

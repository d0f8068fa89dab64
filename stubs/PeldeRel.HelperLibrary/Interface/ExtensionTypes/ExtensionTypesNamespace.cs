// Stand-in for the helper library's extension types (imported by the migration engine).
namespace PeldeRel.HelperLibrary.Interface.ExtensionTypes
{
    public static class ExtensionTypesNamespace
    {
    }
}

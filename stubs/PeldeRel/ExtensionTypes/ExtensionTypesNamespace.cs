// Stand-in for the new DMS's extension types. The migration's parts import this namespace; the one extension they call
// on it, Exception.IsSystemException, comes from the framework stand-in (Torderel.Framework.Diagnostics), which they
// import as well.
namespace PeldeRel.ExtensionTypes
{
    public static class ExtensionTypesNamespace
    {
    }
}

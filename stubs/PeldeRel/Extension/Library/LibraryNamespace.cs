// Stand-in for the new DMS's extension library (namespace the migration imports).
namespace PeldeRel.Extension.Library
{
    public static class LibraryNamespace
    {
    }
}

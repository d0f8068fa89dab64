// Stand-in for the new DMS's base utilities (namespace the migration imports).
namespace PeldeRel.Base.Utilities
{
    public static class UtilitiesNamespace
    {
    }
}

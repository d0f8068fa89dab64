// Stand-in for the new DMS's plug-in interfaces (namespace the migration imports).
namespace PeldeRel.Interface.PlugIns.Security
{
    public static class SecurityNamespace
    {
    }
}

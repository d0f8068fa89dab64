// Stand-in for the new DMS's security business layer (namespace the migration imports).
namespace PeldeRel.Business.Security
{
    public static class SecurityNamespace
    {
    }
}

// Stand-in for the new DMS's migration-service op codes (namespace the migration imports).
namespace PeldeRel.Base.Interface.OpCodes.Migration.Service
{
    public static class ServiceNamespace
    {
    }
}

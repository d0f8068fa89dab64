// Stand-in for the new DMS's environment infrastructure (namespace the migration imports).
namespace PeldeRel.Base.Interface.Infrastructure.Environment
{
    public static class EnvironmentNamespace
    {
    }
}

// Stand-in for the new DMS's base interfaces (namespace the migration imports).
namespace PeldeRel.Base.Interface.Infrastructure.Logging.Exception
{
    public static class ExceptionNamespace
    {
    }
}

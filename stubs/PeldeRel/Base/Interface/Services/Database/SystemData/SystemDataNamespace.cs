// Stand-in for the new DMS's base interfaces (namespace the migration imports).
namespace PeldeRel.Base.Interface.Services.Database.SystemData
{
    public static class SystemDataNamespace
    {
    }
}
